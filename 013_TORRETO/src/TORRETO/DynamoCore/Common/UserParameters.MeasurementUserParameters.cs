/*
 * Gives value equality to plate measurement settings, and defines a two-case choice type that
 * holds either cuvette or plate settings, plus an immutable record of quick plate-measurement
 * settings. Outside this assembly, a MeasurementUserParameters value is made with NewCuvettePs or
 * NewPlatePs. Tag, IsCuvettePs and IsPlatePs read the case from the runtime subclass. Equality,
 * ordering and hashing compare Tag first, then pass the wrapped settings to their own Equals,
 * CompareTo or GetHashCode. So values of different cases are never equal and always sort by case.
 * PlateQuickMeasurementParameters stores its nine constructor arguments as given and only exposes
 * them through getters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Common;
using TORRETO.DynamoCore.Instrument;

namespace TORRETO.DynamoCore.Common
{
    public static partial class UserParameters
    {
        public sealed partial class PlateUserParameters : IEquatable<PlateUserParameters>, System.Collections.IStructuralEquatable, IComparable<PlateUserParameters>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Compares a fixed list of fields in order and stops at the first mismatch, so cheap
            /// scalar checks run before the option and list comparisons. Passing the same reference
            /// still walks every field. Any field added to the class must also be added here, or
            /// two objects that differ only in that field will count as equal.
            /// </summary>
            public bool Equals(PlateUserParameters obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // Plain doubles go through FloatEquals so that NaN matches NaN. Options
                        // and lists use F# generic equality, which compares them element by
                        // element. Two Some values are equal only when their contents are, and an
                        // empty list equals only another empty list.
                        return mu == obj.mu
                            && mv == obj.mv
                            && mw == obj.mw
                            && FloatEquals(mx, obj.mx)
                            && my.Equals(obj.my)
                            && FloatEquals(mz, obj.mz)
                            && na == obj.na
                            && nb == obj.nb
                            && nc == obj.nc
                            && FloatEquals(nd, obj.nd)
                            && FloatEquals(ne, obj.ne)
                            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(nf, obj.nf)
                            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(ng, obj.ng)
                            && nh == obj.nh
                            && ni == obj.ni
                            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(nj, obj.nj)
                            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(nk, obj.nk)
                            && nl.Equals(obj.nl)
                            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<PlateTypes.Position>>(nm, obj.nm)
                            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<UserParameters.WellParameters>>(nn, obj.nn)
                            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(no, obj.no)
                            && np.Equals(obj.np)
                            && nq.Equals(obj.nq)
                            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Plates.Plate>>(nr, obj.nr)
                            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Plates.Plate>>(ns, obj.ns)
                            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<UserParameters.Samples.Sample>>(nt, obj.nt)
                            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Solvents.Solvent>>(nu, obj.nu)
                            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<UserParameters.UserDefinedParam>>(nv, obj.nv);
                    }
                    else
                    {
                        // A null argument gives false rather than an exception, so callers can
                        // pass a possibly missing value directly.
                        return false;
                    }
                }
                else
                {
                    return (object)obj == null;
                }
            }
            /// <summary>
            /// The as cast turns both null and objects of any other type into false, so this never
            /// throws for a foreign argument before reaching the field-by-field check.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                PlateUserParameters a = obj as PlateUserParameters;
                if (a != null)
                {
                    return Equals(a);
                }
                return false;
            }

            /// <summary>
            /// Same as ==, except that two NaN values count as equal, so a field left as NaN does
            /// not make an object unequal to itself. For example, FloatEquals(NaN, NaN) is true and
            /// FloatEquals(1.5, 1.5) is true. FloatEquals(0.0, -0.0) is also true because == treats
            /// the zeros as equal.
            /// </summary>
            private static bool FloatEquals(double left, double right)
            {
                return left == right || (double.IsNaN(left) && double.IsNaN(right));
            }
        }


        /// <summary>
        /// Choice type with exactly two cases, CuvettePs (case 0) and PlatePs (case 1), each
        /// wrapping one settings object. The attributes mark it as a sum type for F# reflection and
        /// printing, and the debugger shows it through __DebugDisplay.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        [StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public abstract class MeasurementUserParameters : IEquatable<MeasurementUserParameters>, System.Collections.IStructuralEquatable, IComparable<MeasurementUserParameters>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Internal so that types outside this assembly cannot add a third case. Tag and the
            /// comparison code assume that every instance is either CuvettePs or PlatePs.
            /// </summary>
            [DebuggerNonUserCode]
            internal MeasurementUserParameters()
            { }
            /// <summary>
            /// Wraps the given cuvette settings without checking them. A null item is stored as is
            /// and only fails later, when comparison or hashing calls a method on it.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static MeasurementUserParameters NewCuvettePs(CuvetteUserParameters item)
            {
                return new MeasurementUserParameters.CuvettePs(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsCuvettePs
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is MeasurementUserParameters.CuvettePs;
                }
            }
            /// <summary>
            /// Plate counterpart of NewCuvettePs; the UnionCase index 1 here matches the value Tag
            /// returns for PlatePs.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static MeasurementUserParameters NewPlatePs(PlateUserParameters item)
            {
                return new MeasurementUserParameters.PlatePs(item);
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsPlatePs
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is MeasurementUserParameters.PlatePs;
                }
            }
            /// <summary>
            /// Returns 1 for PlatePs and 0 for anything else, matching the case indices on the two
            /// factories. Comparison and hashing rely on this number, so changing it changes sort
            /// order and hash values.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    int a;
                    if (this is MeasurementUserParameters.PlatePs)
                    {
                        a = 1;
                    }
                    else
                    {
                        a = 0;
                    }
                    return a;
                }
            }
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Feeds the value to the F# structured printf formatter, which prints the case
                // name and the wrapped item; DebuggerDisplay calls this for the debugger's summary
                // line.
                return ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat
                        <
                        FSharpFunc<MeasurementUserParameters, string>, Unit, string, string, string
                        >
                        ("%+0.8A")).Invoke(this);
            }
            /// <summary>
            /// Uses the same structured %A formatting as the debug display, so the string shows the
            /// case name followed by the printed fields of the wrapped settings.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat
                        <
                        FSharpFunc<MeasurementUserParameters, string>, Unit, string, string, MeasurementUserParameters
                        >
                        ("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders first by case, then by the wrapped settings. Cuvette values always sort
            /// before plate values, and within a case the item's own structural CompareTo decides.
            /// </summary>
            public int CompareTo(MeasurementUserParameters obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int thisTag = Tag;
                        int otherTag = obj.Tag;
                        if (thisTag == otherTag)
                        {
                            // The F# generic comparer is passed down so that nested options, lists
                            // and records inside the item are compared structurally rather than by
                            // reference.
                            IComparer comparer = LanguagePrimitives.GenericComparer;
                            if (this is MeasurementUserParameters.CuvettePs thisCuvette)
                            {
                                return thisCuvette.item.CompareTo(((MeasurementUserParameters.CuvettePs)obj).item, comparer);
                            }
                            else
                            {
                                // The cast is valid because the tags are equal and this is not
                                // CuvettePs, so both sides must be PlatePs.
                                return ((MeasurementUserParameters.PlatePs)this).item.CompareTo(((MeasurementUserParameters.PlatePs)obj).item, comparer);
                            }
                        }
                        else
                        {
                            // Tags are only 0 or 1, so the difference cannot overflow. For
                            // example, cuvette (0) against plate (1) gives -1, and plate against
                            // cuvette gives 1.
                            return thisTag - otherTag;
                        }
                    }
                    else
                    {
                        // A null argument sorts before any value, so this returns a positive
                        // number.
                        return 1;
                    }
                }
                else
                {
                    return (object)obj == null ? 0 : -1;
                }
            }
            /// <summary>
            /// The explicit cast throws InvalidCastException for an object of another type. Null
            /// casts to null and falls through to the null rule, giving 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((MeasurementUserParameters)obj);
            }
            /// <summary>
            /// Same ordering as CompareTo(MeasurementUserParameters), but the caller's comparer is
            /// handed to the item instead of the F# generic one. The cast at the top throws for
            /// arguments that are not MeasurementUserParameters.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                MeasurementUserParameters other = (MeasurementUserParameters)obj;
                if (this != null)
                {
                    if (other != null)
                    {
                        int thisTag = Tag;
                        int otherTag = other.Tag;
                        if (thisTag == otherTag)
                        {
                            if (this is MeasurementUserParameters.CuvettePs thisCuvette)
                            {
                                return thisCuvette.item.CompareTo(((MeasurementUserParameters.CuvettePs)other).item, comp);
                            }
                            else
                            {
                                return ((MeasurementUserParameters.PlatePs)this).item.CompareTo(((MeasurementUserParameters.PlatePs)other).item, comp);
                            }
                        }
                        else
                        {
                            return thisTag - otherTag;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return (object)other == null ? 0 : -1;
                }
            }
            /// <summary>
            /// Mixes the case tag into the item's hash so that cuvette and plate values with
            /// similar contents tend to hash differently; the comparer is passed through to the
            /// wrapped settings.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int tag = Tag;
                    int itemHash;
                    if (this is MeasurementUserParameters.CuvettePs thisCuvette)
                    {
                        itemHash = thisCuvette.item.GetHashCode(comp);
                    }
                    else
                    {
                        itemHash = ((MeasurementUserParameters.PlatePs)this).item.GetHashCode(comp);
                    }
                    // The tag is scrambled and added to the item hash and a fixed offset, with
                    // unchecked integer overflow wrapping around. For tag 1, (1 << 6) + (1 >> 2) =
                    // 64 + 0 = 64, so the result is -1640531527 + itemHash + 64. For tag 0 the
                    // result is -1640531527 + itemHash.
                    return -1640531527 + (itemHash + ((tag << 6) + (tag >> 2)));
                }
                else
                {
                    return 0;
                }
            }
            /// <summary>
            /// Uses the F# generic equality comparer, so hash-based collections hash this value by
            /// its contents; it must stay in step with Equals(object) when either changes.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Unlike CompareTo(object, IComparer), this uses an as cast, so an argument of another
            /// type or null gives false instead of throwing. Matching tags let the second cast pick
            /// the same subclass safely.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    MeasurementUserParameters other = obj as MeasurementUserParameters;
                    if (other != null)
                    {
                        if (Tag == other.Tag)
                        {
                            if (this is MeasurementUserParameters.CuvettePs thisCuvette)
                            {
                                return thisCuvette.item.Equals(((MeasurementUserParameters.CuvettePs)other).item, comp);
                            }
                            else
                            {
                                return ((MeasurementUserParameters.PlatePs)this).item.Equals(((MeasurementUserParameters.PlatePs)other).item, comp);
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return (object)obj == null;
                }
            }
            /// <summary>
            /// Typed equality that checks the tags match and then calls the item's own typed Equals
            /// without a comparer. For plate settings this is the NaN-aware field-by-field check
            /// above.
            /// </summary>
            public bool Equals(MeasurementUserParameters obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (Tag == obj.Tag)
                        {
                            if (this is MeasurementUserParameters.CuvettePs thisCuvette)
                            {
                                return thisCuvette.item.Equals(((MeasurementUserParameters.CuvettePs)obj).item);
                            }
                            else
                            {
                                return ((MeasurementUserParameters.PlatePs)this).item.Equals(((MeasurementUserParameters.PlatePs)obj).item);
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return (object)obj == null;
                }
            }
            public sealed override bool Equals(object obj)
            {
                MeasurementUserParameters a = obj as MeasurementUserParameters;
                if (a != null)
                {
                    return Equals(a);
                }
                return false;
            }

            /// <summary>
            /// Cuvette case; it holds one CuvetteUserParameters value that is fixed at construction
            /// and read back through Item.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(CuvettePsDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            public class CuvettePs : MeasurementUserParameters
            {
                /// <summary>
                /// Readonly and hidden from the debugger. The debugger shows the value through
                /// CuvettePsDebugView, and the comparison methods read this field directly.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly CuvetteUserParameters item;
                [DebuggerNonUserCode]
                internal CuvettePs(CuvetteUserParameters item)
                {
                    this.item = item;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public CuvetteUserParameters Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Plate case; it holds one PlateUserParameters value that is fixed at construction and
            /// read back through Item.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(PlatePsDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [SpecialName]
            public class PlatePs : MeasurementUserParameters
            {
                /// <summary>
                /// Hidden from the debugger for the same reason as CuvettePs.item. Equality,
                /// ordering and hashing in the base class read it directly.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly PlateUserParameters item;
                [DebuggerNonUserCode]
                internal PlatePs(PlateUserParameters item)
                {
                    this.item = item;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public PlateUserParameters Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }


            /// <summary>
            /// Debugger proxy that shows only the wrapped Item when a CuvettePs is expanded; it
            /// keeps the instance it was given and reads its field on each access.
            /// </summary>
            [SpecialName]
            internal class CuvettePsDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal CuvettePs _obj;
                [DebuggerNonUserCode]
                public CuvettePsDebugView(CuvettePs obj)
                {
                    _obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public CuvetteUserParameters Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy for PlatePs; it shows the wrapped plate settings as a single Item
            /// node.
            /// </summary>
            [SpecialName]
            internal class PlatePsDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal PlatePs _obj;
                [DebuggerNonUserCode]
                public PlatePsDebugView(PlatePs obj)
                {
                    _obj = obj;
                }
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public PlateUserParameters Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }
        }

        /// Necessary information about the well/plate format that the acquisition protocol is using
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class PlateQuickMeasurementParameters : IEquatable<PlateQuickMeasurementParameters>, System.Collections.IStructuralEquatable, IComparable<PlateQuickMeasurementParameters>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing fields are readonly and set only by the constructor, so an instance cannot
            /// change after it is created; the public getters below return them unchanged.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PlateTypes.WellCount _wellCount;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly PlateTypes.Position _wellSelection;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Solvents.Solvent _solvent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly double _acquisitionTime;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _numberOfAcquisitions;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly bool _autoAttenuationEnabled;
            /// <summary>
            /// Option values, where None means no value is set. Code that reads these must handle
            /// None instead of expecting a number.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<double> _laserPower;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<double> _attenuationLevel;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly bool _n2AlwaysOn;
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public PlateTypes.WellCount wellCount { get { return this._wellCount; } }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public PlateTypes.Position wellSelection { get { return this._wellSelection; } }
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public Solvents.Solvent solvent { get { return this._solvent; } }
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public double acquisitionTime { get { return this._acquisitionTime; } }
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public int numberOfAcquisitions { get { return this._numberOfAcquisitions; } }
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public bool autoAttenuationEnabled { get { return this._autoAttenuationEnabled; } }
            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public FSharpOption<double> laserPower { get { return this._laserPower; } }
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public FSharpOption<double> attenuationLevel { get { return this._attenuationLevel; } }
            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public bool n2AlwaysOn { get { return this._n2AlwaysOn; } }
            /// <summary>
            /// Stores each argument unchanged, with no range or null checks. For example, a zero or
            /// negative number of acquisitions is kept as passed, so callers must validate before
            /// constructing.
            /// </summary>
            public PlateQuickMeasurementParameters(PlateTypes.WellCount wellCount, PlateTypes.Position wellSelection, Solvents.Solvent solvent, double acquisitionTime, int numberOfAcquisitions, bool autoAttenuationEnabled, FSharpOption<double> laserPower, FSharpOption<double> attenuationLevel, bool n2AlwaysOn)
            {
                this._wellCount = wellCount;
                this._wellSelection = wellSelection;
                this._solvent = solvent;
                this._acquisitionTime = acquisitionTime;
                this._numberOfAcquisitions = numberOfAcquisitions;
                this._autoAttenuationEnabled = autoAttenuationEnabled;
                this._laserPower = laserPower;
                this._attenuationLevel = attenuationLevel;
                this._n2AlwaysOn = n2AlwaysOn;
            }
            /// <summary>
            /// Prints the record with F# structured %A formatting, which lists each named field and
            /// its value.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat
                        <
                        FSharpFunc<PlateQuickMeasurementParameters, string>, Unit, string, string, PlateQuickMeasurementParameters
                        >
                        ("%+A")).Invoke(this);
            }
        }
    }
}
