/*
 * Defines the immutable records and unions that describe an instrument's fixed configuration:
 * laser, fan and detector constants, firmware versions and back-panel outputs, all gathered into
 * InstrumentInfo. Each type implements F#-style structural comparison, equality and hashing by
 * hand. CompareTo walks the fields in declaration order and stops at the first non-zero result.
 * Equals checks fields in the same order. The record types' GetHashCode folds field hashes from
 * the last field back to the first with a shift-and-add mix. Where a type compares its own
 * doubles, the plain Equals treats NaN as equal to NaN, while the IEqualityComparer overload uses
 * == and does not.
 */
namespace TORRETO.DynamoCore.Instrument
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using TORRETO.DynamoCore.Daemon;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class InstrumentConstants
    {
        /// <summary>
        /// Finishes the plain InstrumentInfo.Equals after serial number, bench serial number,
        /// computer name and firmware versions have matched. It checks the production model number
        /// and then the remaining fields in declaration order, returning false at the first
        /// mismatch. The option-typed fields use F# generic equality, under which None equals None
        /// and a None differs from any Some. The last check, backPanelOutputs, supplies the result
        /// once every earlier field has matched.
        /// </summary>
        internal static bool EquamidaTecInfoTail(InstrumentConstants.InstrumentInfo @this, InstrumentConstants.InstrumentInfo obj, Unit unitVar)
        {
            // Static string.Equals is ordinal and case-sensitive, and two null model numbers count
            // as equal, so a missing model number on both sides does not stop the check.
            if (string.Equals(@this._productionModelNumber, obj._productionModelNumber))
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<InstrumentConstants.LaserConstants>>(@this._laser, obj._laser))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<InstrumentConstants.FanConstants>>(@this._fanControl, obj._fanControl))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<DaemonTypes.AutoAttenuationConfig>>(@this._attenuationDefaults, obj._attenuationDefaults))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<InstrumentConstants.DlsConstants>>(@this._dlsConstants, obj._dlsConstants))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<InstrumentConstants.SlsConstants>>(@this._slsConstants, obj._slsConstants))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<InstrumentConstants.MalsConstants>>(@this._malsConstants, obj._malsConstants))
                                    {
                                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<InstrumentConstants.ElsConstants>>(@this._elsConstants, obj._elsConstants))
                                        {
                                            // hasComet is a plain bool, so it is compared directly
                                            // between the optional ELS group and the optional
                                            // back-panel group.
                                            if (@this._hasComet == obj._hasComet)
                                            {
                                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<InstrumentConstants.BackPanelOutputs>>(@this._backPanelOutputs, obj._backPanelOutputs);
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
                return false;
            }
        }

        /// <summary>
        /// Two-case union for a DLS angle setting. Single holds one double. Multiple holds a map
        /// from DaemonTypes.DlsAngle keys to double values. The base constructor is internal, so
        /// instances come from NewSingle, NewMultiple or the nested case classes. The case is read
        /// from the runtime type, not from a stored tag. Ordering compares the case first, so a
        /// Single sorts before every Multiple, and payloads are compared only when both values are
        /// the same case.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class DlsAngles : IEquatable<DlsAngles>, IComparable<DlsAngles>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DlsAngles))]
            [DebuggerNonUserCode]
            internal DlsAngles()
            {
            }

            /// <summary>
            /// Wraps one double in the Single case. The value is stored as given, NaN and
            /// infinities included, with no range check.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0), DebuggerNonUserCode]
            public static DlsAngles NewSingle(double item)
            {
                return new DlsAngles.Single(item);
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSingle
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is DlsAngles.Single;
                }
            }

            /// <summary>
            /// Wraps a map in the Multiple case. The map is stored as given, with no check for an
            /// empty map. F# maps are immutable, so the payload cannot change after construction.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1), DebuggerNonUserCode]
            public static DlsAngles NewMultiple(FSharpMap<DaemonTypes.DlsAngle, double> item)
            {
                return new DlsAngles.Multiple(item);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            public bool IsMultiple
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is DlsAngles.Multiple;
                }
            }

            /// <summary>
            /// Derived from the runtime type rather than a field: anything that is not Multiple
            /// reports 0, the Single case, and Multiple reports 1. CompareTo and GetHashCode rely
            /// on this same 0/1 numbering.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return !(this is DlsAngles.Multiple) ? 0 : 1;
                }
            }

            /// <summary>
            /// Supplies the text for the DebuggerDisplay attribute, produced by the F# structured
            /// printer with the %+0.8A format specifier.
            /// </summary>
            [SpecialName, DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DlsAngles, string>>(new PrintfFormat<FSharpFunc<DlsAngles, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Uses the F# %+A structured printer, so the text shows the case name followed by its
            /// payload, as F# would print the union value.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DlsAngles, string>>(new PrintfFormat<FSharpFunc<DlsAngles, string>, Unit, string, string, DlsAngles>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by case tag first, so Single (0) sorts before Multiple (1) whatever the
            /// payloads. For example, Single 90.0 against any Multiple gives 0.CompareTo(1) = -1.
            /// With equal tags, Single payloads are compared numerically and Multiple maps by F#
            /// generic comparison. A null argument makes this instance the larger one, with result
            /// 1.
            /// </summary>
            public int CompareTo(DlsAngles obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = (!(this is DlsAngles.Multiple) ? 0 : 1).CompareTo(!(obj is DlsAngles.Multiple) ? 0 : 1);
                        if (num == 0)
                        {
                            if (this is DlsAngles.Single)
                            {
                                var _unique_Single = (DlsAngles.Single)this;
                                var _unique_Single2 = (DlsAngles.Single)obj;
                                var gencomp = LanguagePrimitives.GenericComparer;
                                double item = _unique_Single.item;
                                double item2 = _unique_Single2.item;
                                // The three direct tests settle all ordinary doubles, for example
                                // 10.0 against 20.0 gives -1. Only when at least one side is NaN
                                // do all three fail, and then GenericComparer decides how the NaN
                                // is ordered.
                                if (item < item2)
                                    return -1;
                                else if (item > item2)
                                    return 1;
                                else if (item == item2)
                                    return 0;
                                else
                                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(gencomp, item, item2);
                            }
                            else
                            {
                                var _unique_Multiple = (DlsAngles.Multiple)this;
                                var _unique_Multiple2 = (DlsAngles.Multiple)obj;
                                // Map payloads are ordered by F# generic comparison with the
                                // default GenericComparer, so the order depends on the maps'
                                // contents rather than their references.
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<DaemonTypes.DlsAngle, double>>(LanguagePrimitives.GenericComparer, _unique_Multiple.item, _unique_Multiple2.item);
                            }
                        }
                        else
                        {
                            return num;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return ((obj != null) ? -1 : 0);
                }
            }

            /// <summary>
            /// Casts and delegates to the typed overload. An argument of another type makes the
            /// cast throw InvalidCastException rather than returning a value, while null passes the
            /// cast and sorts below this instance.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((DlsAngles)obj);
            }

            /// <summary>
            /// Same ordering as the typed CompareTo, but the supplied comparer handles the NaN
            /// fallback and the Multiple map comparison. This lets an enclosing record's structural
            /// comparison pass its comparer down. The cast at the top throws InvalidCastException
            /// for a non-DlsAngles argument.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                DlsAngles DlsAngles = (DlsAngles)obj;
                if (this != null)
                {
                    if ((DlsAngles)obj != null)
                    {
                        int i = (!(this is DlsAngles.Multiple) ? 0 : 1).CompareTo(!(DlsAngles is DlsAngles.Multiple) ? 0 : 1);
                        if (i == 0)
                        {
                            if (this is DlsAngles.Single)
                            {
                                var _unique_Single = (DlsAngles.Single)this;
                                var _unique_Single2 = (DlsAngles.Single)DlsAngles;
                                var item = _unique_Single.item;
                                var item2 = _unique_Single2.item;
                                if (item < item2)
                                    return -1;
                                else if (item > item2)
                                    return 1;
                                else if (item == item2)
                                    return 0;
                                else
                                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, item, item2);
                            }
                            else
                            {
                                var _unique_Multiple = (DlsAngles.Multiple)this;
                                var _unique_Multiple2 = (DlsAngles.Multiple)DlsAngles;
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<DaemonTypes.DlsAngle, double>>(comp, _unique_Multiple.item, _unique_Multiple2.item);
                            }
                        }
                        else
                        {
                            return i;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return ((DlsAngles)obj != null) ? -1 : 0;
                }
            }

            /// <summary>
            /// Seeds the mix with the case tag so that the same payload hashes differently in the
            /// two cases. For Single the seed 0 adds nothing, giving -1640531527 plus the payload
            /// hash. For Multiple the seed 1 adds (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64 + 0, giving
            /// -1640531527 + mapHash + 64. The additions wrap under C#'s default unchecked
            /// arithmetic.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    if (this is DlsAngles.Single)
                    {
                        var _unique_Single = (DlsAngles.Single)this;
                        num = 0;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _unique_Single.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    else
                    {
                        var _unique_Multiple = (DlsAngles.Multiple)this;
                        num = 1;
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<DaemonTypes.DlsAngle, double>>(comp, _unique_Multiple.item) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Routes through the comparer overload with F#'s GenericEqualityComparer, so the hash
            /// is built from the payload contents, in step with the structural Equals overrides.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal only when both values are the same case with equal payloads. Single payloads
            /// use ==, so two NaN angles are unequal under this overload, unlike the plain Equals.
            /// Multiple maps are compared through the supplied comparer. A null argument is unequal
            /// to any instance.
            /// </summary>
            public bool Equals(DlsAngles obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int i = (!(this is DlsAngles.Multiple) ? 0 : 1).CompareTo(!(obj is DlsAngles.Multiple) ? 0 : 1);
                        if (i == 0)
                        {
                            if (this is DlsAngles.Single)
                            {
                                var _unique_Single = (DlsAngles.Single)this;
                                var _unique_Single2 = (DlsAngles.Single)obj;
                                return _unique_Single.item == _unique_Single2.item;
                            }
                            else
                            {
                                var _unique_Multiple = (DlsAngles.Multiple)this;
                                var _unique_Multiple2 = (DlsAngles.Multiple)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<DaemonTypes.DlsAngle, double>>(comp, _unique_Multiple.item, _unique_Multiple2.item);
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
                    return obj == null;
                }
            }

            /// <summary>
            /// The as-cast turns null or a value of another type into false instead of throwing,
            /// which is where this differs from CompareTo(object).
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                DlsAngles DlsAngles;
                return (DlsAngles = (obj as DlsAngles)) != null && this.Equals(DlsAngles, comp);
            }

            /// <summary>
            /// Structural equality with F#'s equivalence-relation semantics. Two Single values
            /// holding NaN are equal here, so a value equals itself even when its angle is NaN.
            /// This reflexivity is what dictionary and set lookups expect.
            /// </summary>
            public bool Equals(DlsAngles obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int i = (!(this is DlsAngles.Multiple) ? 0 : 1).CompareTo(!(obj is DlsAngles.Multiple) ? 0 : 1);
                        if (i == 0)
                        {
                            if (this is DlsAngles.Single)
                            {
                                var _unique_Single = (DlsAngles.Single)this;
                                var _unique_Single2 = (DlsAngles.Single)obj;
                                double item = _unique_Single.item;
                                double item2 = _unique_Single2.item;
                                // Example: item = NaN and item2 = NaN fail ==, then item != item
                                // holds and the result is item2 != item2, which is true. With item
                                // = NaN and item2 = 5.0 the result is false, and with 5.0 and NaN
                                // the final branch gives false.
                                if (item == item2)
                                    return true;
                                else if (item != item)
                                    return item2 != item2;
                                else
                                    return false;
                            }
                            else
                            {
                                var _unique_Multiple = (DlsAngles.Multiple)this;
                                var _unique_Multiple2 = (DlsAngles.Multiple)obj;
                                // Maps are compared with F# generic equality using
                                // equivalence-relation semantics, the same kind the plain Equals
                                // of the enclosing records applies to their option and array
                                // fields.
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<DaemonTypes.DlsAngle, double>>(_unique_Multiple.item, _unique_Multiple2.item);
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
                    return obj == null;
                }
            }

            /// <summary>
            /// A null or non-DlsAngles argument gives false. The override is sealed, so Single and
            /// Multiple share this one definition of equality and cannot redefine it.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                DlsAngles DlsAngles;
                return (DlsAngles = (obj as DlsAngles)) != null && this.Equals(DlsAngles);
            }

            /// <summary>
            /// Case 0 of the union. It holds one double in a readonly field set once by the
            /// internal constructor and exposed through Item.
            /// </summary>
            [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(DlsAngles.SingleDebugView))]
            public class Single : DlsAngles
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly double item;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DlsAngles)), DebuggerNonUserCode]
                internal Single(double item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
                public double Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 1 of the union. It holds a map keyed by DaemonTypes.DlsAngle with double
            /// values; the readonly field keeps the map reference fixed after construction.
            /// </summary>
            [Serializable, SpecialName, DebuggerDisplay("{__DebugDisplay(),nq}"), DebuggerTypeProxy(typeof(DlsAngles.MultipleDebugView))]
            public class Multiple : DlsAngles
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpMap<DaemonTypes.DlsAngle, double> item;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DlsAngles)), DebuggerNonUserCode]
                internal Multiple(FSharpMap<DaemonTypes.DlsAngle, double> item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
                public FSharpMap<DaemonTypes.DlsAngle, double> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Debugger type proxy for Single: it shows the payload as an Item property while the
            /// raw field stays hidden from the debugger.
            /// </summary>
            [SpecialName]
            internal class SingleDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DlsAngles.Single _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DlsAngles)), DebuggerNonUserCode]
                public SingleDebugView(DlsAngles.Single obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
                public double Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger type proxy for Multiple: it exposes the map payload as Item so the debugger
            /// shows the map rather than the hidden field.
            /// </summary>
            [SpecialName]
            internal class MultipleDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DlsAngles.Multiple _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DlsAngles)), DebuggerNonUserCode]
                public MultipleDebugView(DlsAngles.Multiple obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
                public FSharpMap<DaemonTypes.DlsAngle, double> Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }
        }

        /// <summary>
        /// Record of DLS settings: a DlsAngles value, an array of delay times and a collection
        /// interval. Fields are written only by the constructor. Equality, ordering and hashing
        /// treat delayTimes structurally, so two distinct arrays with the same elements in the same
        /// order make equal records.
        /// </summary>
        [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class DlsConstants : IEquatable<DlsConstants>, IComparable<DlsConstants>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DlsAngles _scatteringAngle;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double[] _delayTimes;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _collectionInterval;
            [CompilationMapping(SourceConstructFlags.Field, 0), DebuggerNonUserCode]
            public DlsAngles scatteringAngle
            {
                [DebuggerNonUserCode]
                get
                {
                    return _scatteringAngle;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1), DebuggerNonUserCode]
            public double[] delayTimes
            {
                [DebuggerNonUserCode]
                get
                {
                    return _delayTimes;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2), DebuggerNonUserCode]
            public double collectionInterval
            {
                [DebuggerNonUserCode]
                get
                {
                    return _collectionInterval;
                }
            }

            /// <summary>
            /// Stores the arguments as given. The array is kept by reference, not copied, and
            /// scatteringAngle is not checked. CompareTo, Equals and GetHashCode call methods on
            /// scatteringAngle, so it needs to be non-null for those to work.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DlsConstants))]
            public DlsConstants(DlsAngles scatteringAngle, double[] delayTimes, double collectionInterval)
            {
                _scatteringAngle = scatteringAngle;
                _delayTimes = delayTimes;
                _collectionInterval = collectionInterval;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DlsConstants, string>>(new PrintfFormat<FSharpFunc<DlsConstants, string>, Unit, string, string, DlsConstants>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Lexicographic order: scatteringAngle first, where a Single sorts before any
            /// Multiple, then delayTimes by F# generic array comparison, then collectionInterval
            /// numerically. For example, two records with equal angles and delays but intervals 0.5
            /// and 1.0 reach the last step and return -1.
            /// </summary>
            public int CompareTo(DlsConstants obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var gencomp = LanguagePrimitives.GenericComparer;
                        var a_ = _scatteringAngle;
                        var b = obj._scatteringAngle;
                        int num = a_.CompareTo(b, gencomp);
                        if (num < 0)
                            return num;
                        else if (num > 0)
                            return num;
                        else
                        {
                            var _unique_gencomp = LanguagePrimitives.GenericComparer;
                            // Arrays are compared structurally by F#, not by reference, so two
                            // distinct arrays with equal contents give 0 and the comparison moves
                            // on to the interval.
                            int num_ = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(_unique_gencomp, this._delayTimes, obj._delayTimes);
                            if (num_ < 0)
                                return num_;
                            else if (num_ > 0)
                                return num_;
                            else
                            {
                                _unique_gencomp = LanguagePrimitives.GenericComparer;
                                double num__ = _collectionInterval;
                                double test = obj._collectionInterval;
                                // Ordinary doubles are settled by the three tests. Only a NaN on
                                // either side reaches the GenericComparer fallback, the same
                                // scheme DlsAngles uses for its Single payload.
                                if (num__ < test)
                                    return -1;
                                else if (num__ > test)
                                    return 1;
                                else if (num__ == test)
                                    return 0;
                                else
                                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(_unique_gencomp, num__, test);
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((DlsConstants)obj);
            }

            /// <summary>
            /// Same field order as the typed CompareTo, but the caller's comparer is passed to the
            /// angle comparison, the array comparison and the NaN fallback. A non-DlsConstants
            /// argument makes the cast throw InvalidCastException.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                DlsConstants dlsConstants = (DlsConstants)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        var a_ = _scatteringAngle;
                        var b = dlsConstants._scatteringAngle;
                        int num = a_.CompareTo(b, comp);
                        if (num < 0)
                            return num;
                        else if (num > 0)
                            return num;
                        else
                        {
                            int num_ = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(comp, _delayTimes, dlsConstants._delayTimes);
                            if (num_ < 0)
                                return num_;
                            else if (num_ > 0)
                                return num_;
                            else
                            {
                                double num__ = _collectionInterval;
                                double test = dlsConstants._collectionInterval;
                                if (num__ < test)
                                    return -1;
                                else if (num__ > test)
                                    return 1;
                                else if (num__ == test)
                                    return 0;
                                else
                                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num__, test);
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return (DlsConstants)obj == null ? 0 : -1;
                }
            }

            /// <summary>
            /// Folds the fields from last to first: collectionInterval, then delayTimes, then
            /// scatteringAngle. Each step computes -1640531527 + (fieldHash + (num &lt;&lt; 6) +
            /// (num &gt;&gt; 2)). The first step starts from num = 0, so it reduces to -1640531527
            /// plus the interval's hash. Because the running value is shifted before each later
            /// field is added, swapping the values of two fields usually changes the result.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _collectionInterval) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, _delayTimes) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (_scatteringAngle.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks the angle and the delays through the supplied comparer, then the interval
            /// with ==. A record whose collectionInterval is NaN is therefore unequal to its own
            /// copy under this overload.
            /// </summary>
            public bool Equals(DlsConstants obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var a_ = _scatteringAngle;
                        var b = obj._scatteringAngle;
                        if (a_.Equals(b, comp))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, _delayTimes, obj._delayTimes))
                            {
                                return _collectionInterval == obj._collectionInterval;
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
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                DlsConstants dlsConstants = this;
                DlsConstants DlsConstants;
                return (DlsConstants = (obj as DlsConstants)) != null && dlsConstants.Equals(DlsConstants, comp);
            }

            /// <summary>
            /// Same field order as the comparer overload, but the interval test treats NaN as equal
            /// to NaN and the angle uses DlsAngles' plain Equals. A record whose interval or Single
            /// angle is NaN therefore still equals an identical copy.
            /// </summary>
            public bool Equals(DlsConstants obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_scatteringAngle.Equals(obj._scatteringAngle))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double[]>(_delayTimes, obj._delayTimes))
                            {
                                double a_ = this._collectionInterval;
                                double b = obj._collectionInterval;
                                if (a_ == b)
                                    return true;
                                else if (a_ != a_)
                                    return b != b;
                                else
                                    return false;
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
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj)
            {
                DlsConstants DlsConstants;
                return (DlsConstants = (obj as DlsConstants)) != null && this.Equals(DlsConstants);
            }
        }

        /// <summary>
        /// Record of SLS settings: a scattering angle and an intensity limit, both doubles stored
        /// exactly as constructed with no range checks.
        /// </summary>
        [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class SlsConstants : IEquatable<SlsConstants>, IComparable<SlsConstants>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _scatteringAngle;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _intensityLimit;
            [CompilationMapping(SourceConstructFlags.Field, 0), DebuggerNonUserCode]
            public double scatteringAngle
            {
                [DebuggerNonUserCode]
                get
                {
                    return _scatteringAngle;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1), DebuggerNonUserCode]
            public double intensityLimit
            {
                [DebuggerNonUserCode]
                get
                {
                    return _intensityLimit;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SlsConstants))]
            public SlsConstants(double scatteringAngle, double intensityLimit)
            {
                _scatteringAngle = scatteringAngle;
                _intensityLimit = intensityLimit;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SlsConstants, string>>(new PrintfFormat<FSharpFunc<SlsConstants, string>, Unit, string, string, SlsConstants>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by scatteringAngle, then intensityLimit. Each is tested with direct &lt;,
            /// &gt; and == and falls back to GenericComparer when a NaN is involved. For example,
            /// (90.0, 5.0) against (90.0, 7.5) ties on the angle, so the limit decides and the
            /// result is -1.
            /// </summary>
            public int CompareTo(SlsConstants obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var gencomp = LanguagePrimitives.GenericComparer;
                        double scatteringAngle_tx = this.scatteringAngle;
                        double scatteringAngle_ty = obj.scatteringAngle;
                        int a;
                        if (scatteringAngle_tx < scatteringAngle_ty)
                            a = -1;
                        else if (scatteringAngle_tx > scatteringAngle_ty)
                            a = 1;
                        else if (scatteringAngle_tx == scatteringAngle_ty)
                            a = 0;
                        else
                            a = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(gencomp, scatteringAngle_tx, scatteringAngle_ty);
                        // num carries the angle result, so the limit is consulted only on an exact
                        // tie and any non-zero angle result is returned unchanged.
                        int num = a;
                        if (num == 0)
                        {
                            var _unique_gencomp = LanguagePrimitives.GenericComparer;
                            double intensityLimit_tx = this.intensityLimit;
                            double intensityLimit_ty = obj.intensityLimit;
                            if (intensityLimit_tx < intensityLimit_ty)
                                return -1;
                            else if (intensityLimit_tx > intensityLimit_ty)
                                return 1;
                            else if (intensityLimit_tx == intensityLimit_ty)
                                return 0;
                            else
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(_unique_gencomp, intensityLimit_tx, intensityLimit_ty);
                        }
                        else
                        {
                            return num;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((SlsConstants)obj);
            }

            /// <summary>
            /// Same ordering as the typed overload, with the caller's comparer in both NaN
            /// fallbacks. The cast throws InvalidCastException for an argument of another type.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                SlsConstants slsConstants = (SlsConstants)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        double scatteringAngle_tx = this.scatteringAngle;
                        double scatteringAngle_ty = slsConstants.scatteringAngle;
                        int a;
                        if (scatteringAngle_tx < scatteringAngle_ty)
                            a = -1;
                        else if (scatteringAngle_tx > scatteringAngle_ty)
                            a = 1;
                        else if (scatteringAngle_tx == scatteringAngle_ty)
                            a = 0;
                        else
                            a = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, scatteringAngle_tx, scatteringAngle_ty);
                        int b = a;
                        if (b == 0)
                        {
                            double intensityLimit_tx = this.intensityLimit;
                            double intensityLimit_ty = slsConstants.intensityLimit;
                            if (intensityLimit_tx < intensityLimit_ty)
                                return -1;
                            else if (intensityLimit_tx > intensityLimit_ty)
                                return 1;
                            else if (intensityLimit_tx == intensityLimit_ty)
                                return 0;
                            else
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, intensityLimit_tx, intensityLimit_ty);
                        }
                        else
                        {
                            return b;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            /// <summary>
            /// Two-step fold. First, h1 = -1640531527 + hash(intensityLimit), since num starts at
            /// 0. Then the result is -1640531527 + hash(scatteringAngle) + (h1 &lt;&lt; 6) + (h1
            /// &gt;&gt; 2). The &gt;&gt; is an arithmetic shift, and the sums wrap on overflow.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _intensityLimit) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _scatteringAngle) + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Plain == on both doubles, so a record with a NaN in either field is unequal to its
            /// own copy under this overload.
            /// </summary>
            public bool Equals(SlsConstants obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_scatteringAngle == obj._scatteringAngle)
                        {
                            return _intensityLimit == obj._intensityLimit;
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
                    return obj == null;
                }
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                SlsConstants slsConstants = this;
                SlsConstants SlsConstants;
                return (SlsConstants = (obj as SlsConstants)) != null && slsConstants.Equals(SlsConstants, comp);
            }

            /// <summary>
            /// Each double passes if == holds or if both sides are NaN, tested as x != x. For
            /// example, angles NaN and NaN set flag to true, and the limits are then tested the
            /// same way; angles NaN and 1.0 return false straight away.
            /// </summary>
            public bool Equals(SlsConstants obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var a_ = _scatteringAngle;
                        var b = obj._scatteringAngle;
                        bool flag;
                        if (a_ == b)
                            flag = true;
                        else
                            flag = a_ != a_ ? b != b : false;
                        if (flag)
                        {
                            a_ = _intensityLimit;
                            b = obj._intensityLimit;
                            if (a_ == b)
                                return true;
                            else if (a_ != a_)
                                return b != b;
                            else
                                return false;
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
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj)
            {
                SlsConstants SlsConstants;
                return (SlsConstants = (obj as SlsConstants)) != null && this.Equals(SlsConstants);
            }
        }

        /// <summary>
        /// Record holding one array of scattering angles. Comparison, equality and hashing all work
        /// on the array's contents through F# generic operations, not on its reference.
        /// </summary>
        [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class MalsConstants : IEquatable<MalsConstants>, IComparable<MalsConstants>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double[] _scatteringAngles;
            [CompilationMapping(SourceConstructFlags.Field, 0), DebuggerNonUserCode]
            public double[] scatteringAngles
            {
                [DebuggerNonUserCode]
                get
                {
                    return _scatteringAngles;
                }
            }

            /// <summary>
            /// Keeps the array reference as given and does not copy it. A null or empty array is
            /// accepted.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MalsConstants))]
            public MalsConstants(double[] scatteringAngles)
            {
                _scatteringAngles = scatteringAngles;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MalsConstants, string>>(new PrintfFormat<FSharpFunc<MalsConstants, string>, Unit, string, string, MalsConstants>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Delegates entirely to F# generic comparison of the two arrays with the default
            /// GenericComparer. A null argument sorts below this instance.
            /// </summary>
            public int CompareTo(MalsConstants obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(
                            LanguagePrimitives.GenericComparer,
                            _scatteringAngles,
                            obj._scatteringAngles);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((MalsConstants)obj);
            }

            /// <summary>
            /// Same as the typed overload but with the caller's comparer. The cast throws
            /// InvalidCastException for a non-MalsConstants argument.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                MalsConstants malsConstants = (MalsConstants)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(
                            comp, 
                            _scatteringAngles, 
                            malsConstants._scatteringAngles);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            /// <summary>
            /// A single fold step from num = 0, so the result is -1640531527 plus the array's
            /// structural hash. Arrays with equal contents therefore give equal hashes even when
            /// they are different objects.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, _scatteringAngles) + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Array equality goes through the supplied comparer, so how NaN elements are treated
            /// depends on that comparer.
            /// </summary>
            public bool Equals(MalsConstants obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, _scatteringAngles, obj._scatteringAngles);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                MalsConstants malsConstants;
                return (malsConstants = (obj as MalsConstants)) != null && Equals(malsConstants, comp);
            }

            /// <summary>
            /// Uses F# equivalence-relation equality on the arrays, comparing them element by
            /// element rather than by reference.
            /// </summary>
            public bool Equals(MalsConstants obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double[]>(_scatteringAngles, obj._scatteringAngles);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj)
            {
                MalsConstants malsConstants;
                return (malsConstants = obj as MalsConstants) != null && Equals(malsConstants);
            }
        }

        /// <summary>
        /// Record of four ELS doubles: pitch, yaw, center frequency and low-conductivity threshold.
        /// The typed CompareTo and the plain Equals do part or all of their field work in helpers
        /// on InstrumentConstants. The comparer overload of Equals and GetHashCode are written out
        /// here.
        /// </summary>
        [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ElsConstants : IEquatable<ElsConstants>, IComparable<ElsConstants>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _pitch;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _yaw;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _centerFrequency;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _lowConductivityThreshold;
            [CompilationMapping(SourceConstructFlags.Field, 0), DebuggerNonUserCode]
            public double pitch
            {
                [DebuggerNonUserCode]
                get
                {
                    return _pitch;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1), DebuggerNonUserCode]
            public double yaw
            {
                [DebuggerNonUserCode]
                get
                {
                    return _yaw;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2), DebuggerNonUserCode]
            public double centerFrequency
            {
                [DebuggerNonUserCode]
                get
                {
                    return _centerFrequency;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3), DebuggerNonUserCode]
            public double lowConductivityThreshold
            {
                [DebuggerNonUserCode]
                get
                {
                    return _lowConductivityThreshold;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ElsConstants))]
            public ElsConstants(double pitch, double yaw, double centerFrequency, double lowConductivityThreshold)
            {
                _pitch = pitch;
                _yaw = yaw;
                _centerFrequency = centerFrequency;
                _lowConductivityThreshold = lowConductivityThreshold;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ElsConstants, string>>(new PrintfFormat<FSharpFunc<ElsConstants, string>, Unit, string, string, ElsConstants>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Compares pitch here and, only on a tie, hands the rest of the ordering to
            /// CompareElsConstantsTail. A non-zero pitch result is returned at once. For example,
            /// pitch 1.0 against 2.0 returns -1 without calling the helper.
            /// </summary>
            public int CompareTo(ElsConstants obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var gencomp = LanguagePrimitives.GenericComparer;
                        double num = _pitch;
                        double test = obj._pitch;
                        int a;
                        if (num < test)
                            a = -1;
                        else if (num > test)
                            a = 1;
                        else if (num == test)
                            a = 0;
                        else
                            a = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(gencomp, num, test);
                        int num2 = a;
                        // (Unit)null is how the F# unit value is passed from C#, so the helper
                        // receives only the two records as real input.
                        return num2 == 0 ? InstrumentConstants.CompareElsConstantsTail(this, obj, (Unit)null) : num2;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((ElsConstants)obj);
            }

            /// <summary>
            /// Mirrors the typed overload, passing the caller's comparer both to the NaN fallback
            /// for pitch and to CompareElsConstantsTailWithComparer for the remaining fields.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ElsConstants elsConstants = (ElsConstants)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        double num = _pitch;
                        double test = elsConstants._pitch;
                        int a;
                        if (num < test)
                            a = -1;
                        else if (num > test)
                            a = 1;
                        else if (num == test)
                            a = 0;
                        else
                            a = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num, test);
                        int num2 = a;
                        return num2 == 0 ? InstrumentConstants.CompareElsConstantsTailWithComparer(comp, this, elsConstants, (Unit)null) : num2;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            /// <summary>
            /// Folds the four fields from lowConductivityThreshold back to pitch. pitch is mixed in
            /// last and its hash is added unshifted, while each earlier field's contribution is
            /// shifted again at every later step.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _lowConductivityThreshold) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _centerFrequency) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _yaw) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _pitch) + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks pitch, yaw, centerFrequency and lowConductivityThreshold in that order with
            /// ==, stopping at the first difference. A NaN in any field makes the result false.
            /// </summary>
            public bool Equals(ElsConstants obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_pitch == obj._pitch)
                        {
                            if (_yaw == obj._yaw)
                            {
                                if (_centerFrequency == obj._centerFrequency)
                                {
                                    return _lowConductivityThreshold == obj._lowConductivityThreshold;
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
                    return obj == null;
                }
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                ElsConstants elsConstants = this;
                ElsConstants ElsConstants;
                return (ElsConstants = (obj as ElsConstants)) != null && elsConstants.Equals(ElsConstants, comp);
            }

            /// <summary>
            /// Handles the null cases here and leaves all field checks to EqualsElsConstants.
            /// </summary>
            public bool Equals(ElsConstants obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return InstrumentConstants.EqualsElsConstants(this, obj, (Unit)null);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj)
            {
                ElsConstants ElsConstants;
                return (ElsConstants = (obj as ElsConstants)) != null && this.Equals(ElsConstants);
            }
        }

        /// <summary>
        /// Fieldless union of five cases, each a shared instance created once in a static field
        /// with tag 0 to 4: NanostarDefault, Nanostar2Default, ZetastarDefault, DawnDefault and
        /// WPRDefault. Comparison, equality and hashing use the tag alone, so two instances with
        /// the same tag behave as one value even if they are different objects.
        /// </summary>
        [Serializable, DebuggerDisplay("{__DebugDisplay(),nq}"), CompilationMapping(SourceConstructFlags.SumType), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public sealed class WavelengthClass : IEquatable<WavelengthClass>, IComparable<WavelengthClass>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            /// <summary>
            /// The case number fixed at construction; it is the whole identity of the value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// One cached instance per case, so each static case property returns the same object
            /// every time it is read.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WavelengthClass _unique_NanostarDefault = new WavelengthClass(0);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WavelengthClass _unique_Nanostar2Default = new WavelengthClass(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WavelengthClass _unique_ZetastarDefault = new WavelengthClass(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WavelengthClass _unique_DawnDefault = new WavelengthClass(3);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly WavelengthClass _unique_WPRDefault = new WavelengthClass(4);
            /// <summary>
            /// Internal, so code outside the assembly obtains cases only through the static
            /// properties.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WavelengthClass)), DebuggerNonUserCode]
            internal WavelengthClass(int _tag)
            {
                this._tag = _tag;
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static WavelengthClass NanostarDefault
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0), DebuggerNonUserCode]
                get
                {
                    return _unique_NanostarDefault;
                }
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsNanostarDefault
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 0;
                }
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static WavelengthClass Nanostar2Default
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1), DebuggerNonUserCode]
                get
                {
                    return _unique_Nanostar2Default;
                }
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsNanostar2Default
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static WavelengthClass ZetastarDefault
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2), DebuggerNonUserCode]
                get
                {
                    return _unique_ZetastarDefault;
                }
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsZetastarDefault
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static WavelengthClass DawnDefault
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3), DebuggerNonUserCode]
                get
                {
                    return _unique_DawnDefault;
                }
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsDawnDefault
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 3;
                }
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static WavelengthClass WPRDefault
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4), DebuggerNonUserCode]
                get
                {
                    return _unique_WPRDefault;
                }
            }

            [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsWPRDefault
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 4;
                }
            }

            /// <summary>
            /// Returns the stored case number that the Is... properties test against.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._tag;
                }
            }

            [SpecialName, DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WavelengthClass, string>>(new PrintfFormat<FSharpFunc<WavelengthClass, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WavelengthClass, string>>(new PrintfFormat<FSharpFunc<WavelengthClass, string>, Unit, string, string, WavelengthClass>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Returns the raw tag difference rather than -1, 0 or 1. For example, DawnDefault (3)
            /// against Nanostar2Default (1) gives 2, and the reverse gives -2. Callers should read
            /// only the sign. For the five cases, whose tags lie between 0 and 4, the subtraction
            /// stays small.
            /// </summary>
            public int CompareTo(WavelengthClass obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int tag = this._tag;
                        int tag2 = obj._tag;
                        if (tag == tag2)
                            return 0;
                        else
                            return tag - tag2;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((WavelengthClass)obj);
            }

            /// <summary>
            /// Same tag-difference ordering as the typed overload; the comparer plays no part, and
            /// the cast throws InvalidCastException for another type.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                WavelengthClass wavelengthClass = (WavelengthClass)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        var tag1 = this._tag;
                        var tag2 = wavelengthClass._tag;
                        if (tag1 == tag2)
                            return 0;
                        else
                            return tag1 - tag2;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            /// <summary>
            /// The hash is the tag itself, 0 to 4 for the five cases, so equal tags give equal
            /// hashes.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return this._tag;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal exactly when the tags match; reference identity is not required.
            /// </summary>
            public bool Equals(WavelengthClass obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var tag1 = this._tag;
                        var tag2 = obj._tag;
                        return tag1 == tag2;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                WavelengthClass WavelengthClass = this;
                WavelengthClass obj2;
                return (obj2 = (obj as WavelengthClass)) != null && WavelengthClass.Equals(obj2, comp);
            }

            public bool Equals(WavelengthClass obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var tag1 = this._tag;
                        var tag2 = obj._tag;
                        return tag1 == tag2;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj)
            {
                WavelengthClass WavelengthClass;
                return (WavelengthClass = (obj as WavelengthClass)) != null && Equals(WavelengthClass);
            }
        }

        /// <summary>
        /// Record pairing a wavelength value with its WavelengthClass case. Ordering and equality
        /// look at the wavelength first and the class second.
        /// </summary>
        [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class LaserConstants : IEquatable<LaserConstants>, IComparable<LaserConstants>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _wavelength;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal WavelengthClass _wavelengthClass;
            [CompilationMapping(SourceConstructFlags.Field, 0), DebuggerNonUserCode]
            public double wavelength
            {
                [DebuggerNonUserCode]
                get
                {
                    return _wavelength;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1), DebuggerNonUserCode]
            public WavelengthClass wavelengthClass
            {
                [DebuggerNonUserCode]
                get
                {
                    return _wavelengthClass;
                }
            }

            /// <summary>
            /// Stores both values unchecked. wavelengthClass is dereferenced by comparison, hashing
            /// and equality, so it needs to be non-null.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LaserConstants))]
            public LaserConstants(double wavelength, WavelengthClass wavelengthClass)
            {
                _wavelength = wavelength;
                _wavelengthClass = wavelengthClass;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LaserConstants, string>>(new PrintfFormat<FSharpFunc<LaserConstants, string>, Unit, string, string, LaserConstants>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Wavelengths are compared numerically, with a GenericComparer fallback for NaN. Only
            /// on a tie does the class decide, by tag difference. For example, two lasers at 600.0
            /// with classes NanostarDefault (0) and ZetastarDefault (2) return 0 - 2 = -2.
            /// </summary>
            public int CompareTo(LaserConstants obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var gencomp = LanguagePrimitives.GenericComparer;
                        double wavelength_tx = this.wavelength;
                        double wavelength_ty = obj.wavelength;
                        int a;
                        if (wavelength_tx < wavelength_ty)
                            a = -1;
                        else if (wavelength_tx > wavelength_ty)
                            a = 1;
                        else if (wavelength_tx == wavelength_ty)
                            a = 0;
                        else
                            a = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(gencomp, wavelength_tx, wavelength_ty);
                        int num = a;
                        if (num == 0)
                        {
                            var _unique_gencomp = LanguagePrimitives.GenericComparer;
                            return this.wavelengthClass.CompareTo(obj.wavelengthClass, _unique_gencomp);
                        }
                        else
                        {
                            return num;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((LaserConstants)obj);
            }

            /// <summary>
            /// Same ordering as the typed overload, with the caller's comparer passed to the NaN
            /// fallback and to the class comparison. The cast throws InvalidCastException for
            /// another type.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                LaserConstants laserConstants = (LaserConstants)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        var num = _wavelength;
                        var test = laserConstants._wavelength;
                        int a;
                        if (num < test)
                            a = -1;
                        else if (num > test)
                            a = 1;
                        else if (num == test)
                            a = 0;
                        else
                            a = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num, test);
                        int b = a;
                        if (b == 0)
                        {
                            return _wavelengthClass.CompareTo(((LaserConstants)obj)._wavelengthClass, comp);
                        }
                        else
                        {
                            return b;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return ((LaserConstants)obj) != null ? -1 : 0;
                }
            }

            /// <summary>
            /// Mixes the class's tag-based hash first and the wavelength's hash second, so the
            /// wavelength's contribution is added unshifted in the final step.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    num = -1640531527 + (_wavelengthClass.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _wavelength) + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The wavelength is compared with ==, so NaN wavelengths make the records unequal
            /// here. The class then decides by tag.
            /// </summary>
            public bool Equals(LaserConstants obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (this.wavelength == obj.wavelength)
                        {
                            return _wavelengthClass.Equals(obj._wavelengthClass, comp);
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
                    return obj == null;
                }
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                LaserConstants laserConstants = this;
                LaserConstants LaserConstants;
                return (LaserConstants = (obj as LaserConstants)) != null && laserConstants.Equals(LaserConstants, comp);
            }

            /// <summary>
            /// Treats two NaN wavelengths as equal, as the other plain Equals methods do, and then
            /// compares the classes by tag.
            /// </summary>
            public bool Equals(LaserConstants obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var wavelength1 = this.wavelength;
                        var wavelength2 = obj.wavelength;
                        bool flag;
                        if (wavelength1 == wavelength2)
                            flag = true;
                        else
                            flag = wavelength1 != wavelength1 ? wavelength2 != wavelength2 : false;
                        if (flag)
                        {
                            return _wavelengthClass.Equals(obj._wavelengthClass);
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
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj)
            {
                LaserConstants LaserConstants;
                return (LaserConstants = (obj as LaserConstants)) != null && Equals(LaserConstants);
            }
        }

        /// <summary>
        /// Record of two flags, fanControlEnabled and fanControlViewEnabled. It holds no doubles,
        /// so both Equals overloads give the same answers.
        /// </summary>
        [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class FanConstants : IEquatable<FanConstants>, IComparable<FanConstants>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _fanControlEnabled;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _fanControlViewEnabled;
            [CompilationMapping(SourceConstructFlags.Field, 0), DebuggerNonUserCode]
            public bool fanControlEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return _fanControlEnabled;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1), DebuggerNonUserCode]
            public bool fanControlViewEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return _fanControlViewEnabled;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FanConstants))]
            public FanConstants(bool fanControlEnabled, bool fanControlViewEnabled)
            {
                _fanControlEnabled = fanControlEnabled;
                _fanControlViewEnabled = fanControlViewEnabled;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FanConstants, string>>(new PrintfFormat<FSharpFunc<FanConstants, string>, Unit, string, string, FanConstants>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Maps each bool to 0 or 1 and subtracts, so false sorts before true and results are
            /// limited to -1, 0 and 1. For example, (true, false) against (true, true) ties on the
            /// first flag and returns 0 - 1 = -1.
            /// </summary>
            public int CompareTo(FanConstants obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var gencomp = LanguagePrimitives.GenericComparer;
                        var a = this.fanControlEnabled;
                        var b = obj.fanControlEnabled;
                        int num = (a ? 1 : 0) - (b ? 1 : 0);
                        if (num == 0)
                        {
                            var _unique_gencomp = LanguagePrimitives.GenericComparer;
                            var a_ = this.fanControlViewEnabled;
                            var b_ = obj.fanControlViewEnabled;
                            return (a_ ? 1 : 0) - (b_ ? 1 : 0);
                        }
                        else
                        {
                            return num;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((FanConstants)obj);
            }

            /// <summary>
            /// Same arithmetic as the typed overload. The comparer is not needed for bools, and the
            /// cast throws InvalidCastException for another type.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                FanConstants fanConstants = (FanConstants)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        var a = this.fanControlEnabled;
                        var b = fanConstants.fanControlEnabled;
                        int num = (a ? 1 : 0) - (b ? 1 : 0);
                        if (num == 0)
                        {
                            var a_ = this.fanControlViewEnabled;
                            var b_ = fanConstants.fanControlViewEnabled;
                            return (a_ ? 1 : 0) - (b_ ? 1 : 0);
                        }
                        else
                        {
                            return num;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            /// <summary>
            /// Folds fanControlViewEnabled, then fanControlEnabled, each as 0 or 1. For (false,
            /// true) the first step yields -1640531527 + 1 = -1640531526. That value is then
            /// shifted and mixed with the second flag's 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    num = -1640531527 + ((_fanControlViewEnabled ? 1 : 0) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((_fanControlEnabled ? 1 : 0) + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Both flags are compared directly and must match. A null argument is unequal to any
            /// instance.
            /// </summary>
            public bool Equals(FanConstants obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_fanControlEnabled == obj._fanControlEnabled)
                        {
                            return _fanControlViewEnabled == obj._fanControlViewEnabled;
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
                    return obj == null;
                }
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                FanConstants fanConstants = this;
                FanConstants FanConstants;
                return (FanConstants = (obj as FanConstants)) != null && fanConstants.Equals(FanConstants, comp);
            }

            public bool Equals(FanConstants obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_fanControlEnabled == obj._fanControlEnabled)
                        {
                            return _fanControlViewEnabled == obj._fanControlViewEnabled;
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
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj)
            {
                FanConstants FanConstants;
                return (FanConstants = obj as FanConstants) != null && this.Equals(FanConstants);
            }
        }

        /// <summary>
        /// Record of four integer settings: lower target, lower threshold, upper target and upper
        /// threshold. Equality and hashing compare the integers directly, while both CompareTo
        /// overloads hand the ordering of two instances to helpers on InstrumentConstants.
        /// </summary>
        [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class AutoAttenuationDefaults : IEquatable<AutoAttenuationDefaults>, IComparable<AutoAttenuationDefaults>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _lowerTarget;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _lowerThreshold;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _upperTarget;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _upperThreshold;
            [CompilationMapping(SourceConstructFlags.Field, 0), DebuggerNonUserCode]
            public int lowerTarget
            {
                [DebuggerNonUserCode]
                get
                {
                    return _lowerTarget;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1), DebuggerNonUserCode]
            public int lowerThreshold
            {
                [DebuggerNonUserCode]
                get
                {
                    return _lowerThreshold;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2), DebuggerNonUserCode]
            public int upperTarget
            {
                [DebuggerNonUserCode]
                get
                {
                    return _upperTarget;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3), DebuggerNonUserCode]
            public int upperThreshold
            {
                [DebuggerNonUserCode]
                get
                {
                    return _upperThreshold;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AutoAttenuationDefaults))]
            public AutoAttenuationDefaults(int lowerTarget, int lowerThreshold, int upperTarget, int upperThreshold)
            {
                _lowerTarget = lowerTarget;
                _lowerThreshold = lowerThreshold;
                _upperTarget = upperTarget;
                _upperThreshold = upperThreshold;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AutoAttenuationDefaults, string>>(new PrintfFormat<FSharpFunc<AutoAttenuationDefaults, string>, Unit, string, string, AutoAttenuationDefaults>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Handles the null cases here. With two instances, the order comes from
            /// CompareAutoAttenuationDefaults.
            /// </summary>
            public int CompareTo(AutoAttenuationDefaults obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return CompareAutoAttenuationDefaults(this, obj, (Unit)null);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((AutoAttenuationDefaults)obj);
            }

            /// <summary>
            /// The cast throws InvalidCastException for an argument of another type. The order of
            /// two instances comes from CompareAutoAttenuationDefaultsWithComparer.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                AutoAttenuationDefaults autoAttenuationDefaults = (AutoAttenuationDefaults)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        return InstrumentConstants.CompareAutoAttenuationDefaultsWithComparer(this, autoAttenuationDefaults, (Unit)null);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            /// <summary>
            /// Mixes the raw integers from upperThreshold back to lowerTarget. With all four zero,
            /// the first step gives -1640531527, and each later step shifts that running value
            /// before adding the next zero and the constant again.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    num = -1640531527 + (_upperThreshold + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (_upperTarget + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (_lowerThreshold + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (_lowerTarget + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares the four integers in declaration order and stops at the first mismatch.
            /// With no doubles involved, this agrees with the plain Equals.
            /// </summary>
            public bool Equals(AutoAttenuationDefaults obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_lowerTarget == obj._lowerTarget)
                        {
                            if (_lowerThreshold == obj._lowerThreshold)
                            {
                                if (_upperTarget == obj._upperTarget)
                                {
                                    return _upperThreshold == obj._upperThreshold;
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
                    return obj == null;
                }
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                AutoAttenuationDefaults autoAttenuationDefaults = this;
                AutoAttenuationDefaults obj2;
                return (obj2 = (obj as AutoAttenuationDefaults)) != null && autoAttenuationDefaults.Equals(obj2, comp);
            }

            public bool Equals(AutoAttenuationDefaults obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_lowerTarget == obj._lowerTarget)
                        {
                            if (_lowerThreshold == obj._lowerThreshold)
                            {
                                if (_upperTarget == obj._upperTarget)
                                {
                                    return _upperThreshold == obj._upperThreshold;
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
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj)
            {
                AutoAttenuationDefaults autoAttenuationDefaults;
                return (autoAttenuationDefaults = (obj as AutoAttenuationDefaults)) != null && this.Equals(autoAttenuationDefaults);
            }
        }

        /// <summary>
        /// Record linking a daemon index to a version string. Ordering is by index and then by
        /// ordinal string comparison, so versions order character by character, not numerically:
        /// "10" sorts before "9".
        /// </summary>
        [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class FirmwareVersion : IEquatable<FirmwareVersion>, IComparable<FirmwareVersion>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _daemonIndex;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _version;
            [CompilationMapping(SourceConstructFlags.Field, 0), DebuggerNonUserCode]
            public int daemonIndex
            {
                [DebuggerNonUserCode]
                get
                {
                    return _daemonIndex;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1), DebuggerNonUserCode]
            public string version
            {
                [DebuggerNonUserCode]
                get
                {
                    return _version;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FirmwareVersion))]
            public FirmwareVersion(int daemonIndex, string version)
            {
                _daemonIndex = daemonIndex;
                _version = version;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FirmwareVersion, string>>(new PrintfFormat<FSharpFunc<FirmwareVersion, string>, Unit, string, string, FirmwareVersion>("%+A")).Invoke(this);
            }

            public int CompareTo(FirmwareVersion obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var gencomp = LanguagePrimitives.GenericComparer;
                        int a = _daemonIndex;
                        int b = obj._daemonIndex;
                        // (a > b) - (a < b) yields exactly -1, 0 or 1 and cannot overflow. A plain
                        // a - b could overflow for indices far apart, such as int.MinValue and 1.
                        int num = (a > b ? 1 : 0) - (a < b ? 1 : 0);
                        if (num == 0)
                        {
                            var _unique_gencomp = LanguagePrimitives.GenericComparer;
                            // CompareOrdinal compares UTF-16 code units, so the order is
                            // culture-independent and case-sensitive, and a null version sorts
                            // before any non-null one.
                            return string.CompareOrdinal(_version, obj._version);
                        }
                        else
                        {
                            return num;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((FirmwareVersion)obj);
            }

            /// <summary>
            /// Same ordering as the typed overload; the strings stay ordinal whatever comparer is
            /// passed, and the cast throws InvalidCastException for another type.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                FirmwareVersion firmwareVersion = (FirmwareVersion)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        int a = _daemonIndex;
                        int b = firmwareVersion._daemonIndex;
                        int num = (a > b ? 1 : 0) - (a < b ? 1 : 0);
                        if (num == 0)
                        {
                            return string.CompareOrdinal(_version, firmwareVersion._version);
                        }
                        else
                        {
                            return num;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            /// <summary>
            /// Folds the version first, with a null version counting as 0, then the daemon index as
            /// its raw value. string.GetHashCode is randomized per process on .NET Core and later,
            /// so this hash is only stable within one run.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    num = -1640531527 + ((_version == null ? 0 : _version.GetHashCode()) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (_daemonIndex + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The index is compared with ==, and the version with static string.Equals, which is
            /// ordinal and case-sensitive and counts two null versions as equal.
            /// </summary>
            public bool Equals(FirmwareVersion obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_daemonIndex == obj._daemonIndex)
                        {
                            return string.Equals(_version, obj._version);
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
                    return obj == null;
                }
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                FirmwareVersion firmwareVersion = this;
                FirmwareVersion FirmwareVersion;
                return (FirmwareVersion = (obj as FirmwareVersion)) != null && firmwareVersion.Equals(FirmwareVersion, comp);
            }

            public bool Equals(FirmwareVersion obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_daemonIndex == obj._daemonIndex)
                        {
                            return String.Equals(_version, obj._version);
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
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj)
            {
                FirmwareVersion FirmwareVersion;
                return (FirmwareVersion = (obj as FirmwareVersion)) != null && this.Equals(FirmwareVersion);
            }
        }

        /// <summary>
        /// Record of the main daemon's FirmwareVersion plus an array of the other daemons'
        /// versions. The main entry is dereferenced by comparison, hashing, equality and
        /// GetVersion, so it needs to be non-null. The array is compared and hashed structurally.
        /// </summary>
        [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class FirmwareVersions : IEquatable<FirmwareVersions>, IComparable<FirmwareVersions>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FirmwareVersion _mainDaemon;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FirmwareVersion[] _otherDaemons;
            [CompilationMapping(SourceConstructFlags.Field, 0), DebuggerNonUserCode]
            public FirmwareVersion mainDaemon
            {
                [DebuggerNonUserCode]
                get
                {
                    return _mainDaemon;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1), DebuggerNonUserCode]
            public FirmwareVersion[] otherDaemons
            {
                [DebuggerNonUserCode]
                get
                {
                    return _otherDaemons;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(FirmwareVersions))]
            public FirmwareVersions(FirmwareVersion mainDaemon, FirmwareVersion[] otherDaemons)
            {
                _mainDaemon = mainDaemon;
                _otherDaemons = otherDaemons;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FirmwareVersions, string>>(new PrintfFormat<FSharpFunc<FirmwareVersions, string>, Unit, string, string, FirmwareVersions>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by mainDaemon, that is by index and then ordinal version. Only on a tie are
            /// the otherDaemons arrays compared, by F# generic comparison over their element
            /// records.
            /// </summary>
            public int CompareTo(FirmwareVersions obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var gencomp = LanguagePrimitives.GenericComparer;
                        var a = _mainDaemon;
                        var b = obj._mainDaemon;
                        int num = a.CompareTo(b, gencomp);
                        return num == 0 ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FirmwareVersion[]>(LanguagePrimitives.GenericComparer, _otherDaemons, obj._otherDaemons) : num;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((FirmwareVersions)obj);
            }

            /// <summary>
            /// Same order as the typed overload, with the caller's comparer passed to the main
            /// entry and to the array comparison. The cast throws InvalidCastException for another
            /// type.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                FirmwareVersions firmwareVersions = (FirmwareVersions)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        var a = _mainDaemon;
                        var b = firmwareVersions._mainDaemon;
                        int num = a.CompareTo(b, comp);
                        return num == 0 ? LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FirmwareVersion[]>(comp, _otherDaemons, firmwareVersions._otherDaemons) : num;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            /// <summary>
            /// Folds the otherDaemons array's structural hash first and the main daemon's hash
            /// last, so the main entry's contribution is the unshifted one.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num1 = 0;
                    num1 = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FirmwareVersion[]>(comp, _otherDaemons) + ((num1 << 6) + (num1 >> 2)));
                    num1 = -1640531527 + (_mainDaemon.GetHashCode(comp) + ((num1 << 6) + (num1 >> 2)));
                    return num1;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The main entries are compared through the comparer, then the arrays element by
            /// element in order, so the same versions listed in a different order make the records
            /// unequal.
            /// </summary>
            public bool Equals(FirmwareVersions obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var a = _mainDaemon;
                        var b = obj._mainDaemon;
                        if (a.Equals(b, comp))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FirmwareVersion[]>(comp, _otherDaemons, obj._otherDaemons);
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
                    return obj == null;
                }
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                FirmwareVersions firmwareVersions;
                return (firmwareVersions = (obj as FirmwareVersions)) != null && this.Equals(firmwareVersions, comp);
            }

            /// <summary>
            /// Looks up a daemon's version by index. The main daemon is checked first, then
            /// otherDaemons front to back. If the main daemon and an array entry share the index,
            /// the main one wins, and among duplicates in the array the first wins. Returns Some of
            /// the stored string, which is Some null when the version itself is null, or None when
            /// nothing matches.
            /// </summary>
            public FSharpOption<string> GetVersion(int daemonIndex)
            {
                if (_mainDaemon._daemonIndex == daemonIndex)
                {
                    return FSharpOption<string>.Some(_mainDaemon._version);
                }
                else
                {
                    // Example: with main index 0 and others [index 2 with "3.0"], GetVersion(2)
                    // finds the entry here and returns Some "3.0", while GetVersion(5) finds
                    // nothing and falls through to None.
                    var _unique_optionVar = ArrayModule.TryFind(new DaemonIndexMatches(daemonIndex), _otherDaemons);
                    if (_unique_optionVar != null)
                    {
                        return FSharpOption<string>.Some(_unique_optionVar.Value._version);
                    }
                    else
                    {
                        // null is how FSharpOption represents None, so callers test for null or
                        // use the option helpers rather than reading Value directly.
                        return null;
                    }
                }
            }

            /// <summary>
            /// The main entry uses its plain Equals, then the arrays use equivalence-relation
            /// generic equality, position by position.
            /// </summary>
            public bool Equals(FirmwareVersions obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_mainDaemon.Equals(obj._mainDaemon))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FirmwareVersion[]>(_otherDaemons, obj._otherDaemons);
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
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj)
            {
                FirmwareVersions firmwareVersions;
                return (firmwareVersions = obj as FirmwareVersions) != null && this.Equals(firmwareVersions);
            }
        }

        /// <summary>
        /// Closure object used as the Array.tryFind predicate in GetVersion. It captures the wanted
        /// index and matches a FirmwareVersion whose _daemonIndex equals it.
        /// </summary>
        [Serializable]
        internal sealed class DaemonIndexMatches : FSharpFunc<FirmwareVersion, bool>
        {
            public int daemonIndex;

            [DebuggerNonUserCode]
            internal DaemonIndexMatches(int daemonIndex)
            {
                this.daemonIndex = daemonIndex;
            }

            /// <summary>
            /// Reads v._daemonIndex directly, so a null element in otherDaemons met before a match
            /// throws NullReferenceException during the search.
            /// </summary>
            public sealed override bool Invoke(FirmwareVersion v)
            {
                return v._daemonIndex == daemonIndex;
            }
        }

        /// <summary>
        /// Record of back-panel features: a count of analog outputs and a hasInjectOut flag.
        /// Neither field is checked at construction, so a negative count is stored as given.
        /// </summary>
        [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class BackPanelOutputs : IEquatable<BackPanelOutputs>, IComparable<BackPanelOutputs>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _numAnalogOutputs;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _hasInjectOut;
            [CompilationMapping(SourceConstructFlags.Field, 0), DebuggerNonUserCode]
            public int numAnalogOutputs
            {
                [DebuggerNonUserCode]
                get
                {
                    return _numAnalogOutputs;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1), DebuggerNonUserCode]
            public bool hasInjectOut
            {
                [DebuggerNonUserCode]
                get
                {
                    return _hasInjectOut;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(BackPanelOutputs))]
            public BackPanelOutputs(int numAnalogOutputs, bool hasInjectOut)
            {
                _numAnalogOutputs = numAnalogOutputs;
                _hasInjectOut = hasInjectOut;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<BackPanelOutputs, string>>(new PrintfFormat<FSharpFunc<BackPanelOutputs, string>, Unit, string, string, BackPanelOutputs>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by numAnalogOutputs with the overflow-free (a &gt; b) - (a &lt; b) form, then
            /// by hasInjectOut with false before true. For example, (2, true) against (4, false)
            /// returns -1 on the count alone.
            /// </summary>
            public int CompareTo(BackPanelOutputs obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var gencomp = LanguagePrimitives.GenericComparer;
                        int a = _numAnalogOutputs;
                        int b = obj._numAnalogOutputs;
                        int num = (a > b ? 1 : 0) - (a < b ? 1 : 0);
                        if (num == 0)
                        {
                            var _unique_gencomp = LanguagePrimitives.GenericComparer;
                            var a_ = _hasInjectOut;
                            var b_ = obj._hasInjectOut;
                            return (a_ ? 1 : 0) - (b_ ? 1 : 0);
                        }
                        else
                        {
                            return num;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((BackPanelOutputs)obj);
            }

            /// <summary>
            /// Same ordering as the typed overload; the comparer is not needed for ints and bools,
            /// and the cast throws InvalidCastException for another type.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                BackPanelOutputs backPanelOutputs = (BackPanelOutputs)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        int a = _numAnalogOutputs;
                        int b = backPanelOutputs._numAnalogOutputs;
                        int num = (a > b ? 1 : 0) - (a < b ? 1 : 0);
                        if (num == 0)
                        {
                            var a_ = _hasInjectOut;
                            var b_ = backPanelOutputs._hasInjectOut;
                            return (a_ ? 1 : 0) - (b_ ? 1 : 0);
                        }
                        else
                        {
                            return num;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            /// <summary>
            /// Folds the flag as 0 or 1 first and the raw count last, so the count is added
            /// unshifted in the final step.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    num = -1640531527 + ((_hasInjectOut ? 1 : 0) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (_numAnalogOutputs + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The count and the flag must both match; with no doubles, this gives the same answers
            /// as the plain Equals.
            /// </summary>
            public bool Equals(BackPanelOutputs obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_numAnalogOutputs == obj._numAnalogOutputs)
                        {
                            return _hasInjectOut == obj._hasInjectOut;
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
                    return obj == null;
                }
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                BackPanelOutputs backPanelOutputs = this;
                BackPanelOutputs BackPanelOutputs;
                return (BackPanelOutputs = (obj as BackPanelOutputs)) != null && backPanelOutputs.Equals(BackPanelOutputs, comp);
            }

            public bool Equals(BackPanelOutputs obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_numAnalogOutputs == obj._numAnalogOutputs)
                        {
                            return _hasInjectOut == obj._hasInjectOut;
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
                    return obj == null;
                }
            }

            public sealed override bool Equals(object obj)
            {
                BackPanelOutputs BackPanelOutputs;
                return (BackPanelOutputs = (obj as BackPanelOutputs)) != null && this.Equals(BackPanelOutputs);
            }
        }

        /// <summary>
        /// Top-level description of one instrument. It holds three identifying strings, firmware
        /// versions, a production model number, optional constant records for laser, fan,
        /// attenuation, DLS, SLS, MALS and ELS, a hasComet flag and optional back-panel outputs.
        /// Optional records are FSharpOption values, where null means None. Comparison and equality
        /// run through the fields in declaration order, checking the first five inline and handing
        /// the rest to tail helpers on InstrumentConstants.
        /// </summary>
        [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class InstrumentInfo : IEquatable<InstrumentInfo>, IComparable<InstrumentInfo>, IComparable, IStructuralEquatable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _serialNumber;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _benchSerialNumber;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _computerName;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FirmwareVersions _firmwareVersions;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _productionModelNumber;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<LaserConstants> _laser;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<FanConstants> _fanControl;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<DaemonTypes.AutoAttenuationConfig> _attenuationDefaults;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<DlsConstants> _dlsConstants;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<SlsConstants> _slsConstants;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<MalsConstants> _malsConstants;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<ElsConstants> _elsConstants;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _hasComet;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<BackPanelOutputs> _backPanelOutputs;
            [CompilationMapping(SourceConstructFlags.Field, 0), DebuggerNonUserCode]
            public string serialNumber
            {
                [DebuggerNonUserCode]
                get
                {
                    return _serialNumber;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1), DebuggerNonUserCode]
            public string benchSerialNumber
            {
                [DebuggerNonUserCode]
                get
                {
                    return _benchSerialNumber;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2), DebuggerNonUserCode]
            public string computerName
            {
                [DebuggerNonUserCode]
                get
                {
                    return _computerName;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3), DebuggerNonUserCode]
            public FirmwareVersions firmwareVersions
            {
                [DebuggerNonUserCode]
                get
                {
                    return _firmwareVersions;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4), DebuggerNonUserCode]
            public string productionModelNumber
            {
                [DebuggerNonUserCode]
                get
                {
                    return _productionModelNumber;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5), DebuggerNonUserCode]
            public FSharpOption<LaserConstants> laser
            {
                [DebuggerNonUserCode]
                get
                {
                    return _laser;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6), DebuggerNonUserCode]
            public FSharpOption<FanConstants> fanControl
            {
                [DebuggerNonUserCode]
                get
                {
                    return _fanControl;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 7), DebuggerNonUserCode]
            public FSharpOption<DaemonTypes.AutoAttenuationConfig> attenuationDefaults
            {
                [DebuggerNonUserCode]
                get
                {
                    return _attenuationDefaults;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 8), DebuggerNonUserCode]
            public FSharpOption<DlsConstants> dlsConstants
            {
                [DebuggerNonUserCode]
                get
                {
                    return _dlsConstants;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 9), DebuggerNonUserCode]
            public FSharpOption<SlsConstants> slsConstants
            {
                [DebuggerNonUserCode]
                get
                {
                    return _slsConstants;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 10), DebuggerNonUserCode]
            public FSharpOption<MalsConstants> malsConstants
            {
                [DebuggerNonUserCode]
                get
                {
                    return _malsConstants;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 11), DebuggerNonUserCode]
            public FSharpOption<ElsConstants> elsConstants
            {
                [DebuggerNonUserCode]
                get
                {
                    return _elsConstants;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 12), DebuggerNonUserCode]
            public bool hasComet
            {
                [DebuggerNonUserCode]
                get
                {
                    return _hasComet;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 13), DebuggerNonUserCode]
            public FSharpOption<BackPanelOutputs> backPanelOutputs
            {
                [DebuggerNonUserCode]
                get
                {
                    return _backPanelOutputs;
                }
            }

            /// <summary>
            /// Stores all fourteen values unchecked. firmwareVersions must be non-null, because
            /// comparison, hashing and equality call methods on it. The strings may be null, since
            /// CompareOrdinal, the hash and string.Equals all accept null.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstrumentInfo))]
            public InstrumentInfo(string serialNumber, string benchSerialNumber, string computerName, FirmwareVersions firmwareVersions, string productionModelNumber, FSharpOption<LaserConstants> laser, FSharpOption<FanConstants> fanControl, FSharpOption<DaemonTypes.AutoAttenuationConfig> attenuationDefaults, FSharpOption<DlsConstants> dlsConstants, FSharpOption<SlsConstants> slsConstants, FSharpOption<MalsConstants> malsConstants, FSharpOption<ElsConstants> elsConstants, bool hasComet, FSharpOption<BackPanelOutputs> backPanelOutputs)
            {
                _serialNumber = serialNumber;
                _benchSerialNumber = benchSerialNumber;
                _computerName = computerName;
                _firmwareVersions = firmwareVersions;
                _productionModelNumber = productionModelNumber;
                _laser = laser;
                _fanControl = fanControl;
                _attenuationDefaults = attenuationDefaults;
                _dlsConstants = dlsConstants;
                _slsConstants = slsConstants;
                _malsConstants = malsConstants;
                _elsConstants = elsConstants;
                _hasComet = hasComet;
                _backPanelOutputs = backPanelOutputs;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InstrumentInfo, string>>(new PrintfFormat<FSharpFunc<InstrumentInfo, string>, Unit, string, string, InstrumentInfo>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Compares serialNumber, benchSerialNumber and computerName ordinally, then
            /// firmwareVersions, then productionModelNumber, returning the first non-zero result. A
            /// negative model-number result is returned here. A zero or positive one is passed into
            /// CompareInstrumentInfoTail with both records, so that helper decides both the tie
            /// case and what a positive result yields.
            /// </summary>
            public int CompareTo(InstrumentInfo obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var gencomp = LanguagePrimitives.GenericComparer;
                        // Ordinal comparison makes the order culture-independent and
                        // case-sensitive. For example, serial "A100" sorts before "a100" because
                        // 'A' has a lower code unit than 'a', and a null serial sorts before any
                        // non-null one.
                        int a_d = string.CompareOrdinal(_serialNumber, obj._serialNumber);
                        if (a_d < 0)
                            return a_d;
                        else if (a_d > 0)
                            return a_d;
                        else
                        {
                            var _unique_gencomp = LanguagePrimitives.GenericComparer;
                            var a_e = string.CompareOrdinal(_benchSerialNumber, obj._benchSerialNumber);
                            if (a_e < 0)
                                return a_e;
                            else if (a_e > 0)
                                return a_e;
                            else
                            {
                                _unique_gencomp = LanguagePrimitives.GenericComparer;
                                int a_f = string.CompareOrdinal(_computerName, obj._computerName);
                                if (a_f < 0)
                                    return a_f;
                                else if (a_f > 0)
                                    return a_f;
                                else
                                {
                                    _unique_gencomp = LanguagePrimitives.GenericComparer;
                                    var a_g = _firmwareVersions;
                                    var b_e = obj._firmwareVersions;
                                    int a_h = a_g.CompareTo(b_e, _unique_gencomp);
                                    if (a_h < 0)
                                        return a_h;
                                    else if (a_h > 0)
                                        return a_h;
                                    else
                                    {
                                        _unique_gencomp = LanguagePrimitives.GenericComparer;
                                        int num6 = string.CompareOrdinal(_productionModelNumber, obj._productionModelNumber);
                                        return num6 < 0 ? num6 : CompareInstrumentInfoTail(this, obj, num6, (Unit)null);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return obj != null ? -1 : 0;
                }
            }

            public int CompareTo(object obj)
            {
                return CompareTo((InstrumentInfo)obj);
            }

            /// <summary>
            /// Same field order as the typed CompareTo. The caller's comparer reaches
            /// firmwareVersions and CompareInstrumentInfoTailWithComparer, while the strings stay
            /// ordinal. The cast throws InvalidCastException for another type.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                InstrumentInfo instrumentInfo = (InstrumentInfo)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        int a_d = string.CompareOrdinal(_serialNumber, instrumentInfo._serialNumber);
                        if (a_d < 0)
                            return a_d;
                        else if (a_d > 0)
                            return a_d;
                        else
                        {
                            int a_e = string.CompareOrdinal(_benchSerialNumber, instrumentInfo._benchSerialNumber);
                            if (a_e < 0)
                                return a_e;
                            else if (a_e > 0)
                                return a_e;
                            else
                            {
                                int a_f = string.CompareOrdinal(_computerName, instrumentInfo._computerName);
                                if (a_f < 0)
                                    return a_f;
                                else if (a_f > 0)
                                    return a_f;
                                else
                                {
                                    var a_g = _firmwareVersions;
                                    var b_e = instrumentInfo._firmwareVersions;
                                    int a_h = a_g.CompareTo(b_e, comp);
                                    if (a_h < 0)
                                        return a_h;
                                    else if (a_h > 0)
                                        return a_h;
                                    else
                                    {
                                        var num6 = string.CompareOrdinal(_productionModelNumber, instrumentInfo._productionModelNumber);
                                        return num6 < 0 ? num6 : CompareInstrumentInfoTailWithComparer(comp, this, instrumentInfo, num6, (Unit)null);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return (InstrumentInfo)obj != null ? -1 : 0;
                }
            }

            /// <summary>
            /// Folds all fourteen fields from backPanelOutputs back to serialNumber, so
            /// serialNumber enters last and unshifted. Strings use string.GetHashCode with null as
            /// 0, which is randomized per process on .NET Core and later, so the hash is only
            /// meaningful within one run. Option fields hash through F# generic hashing.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    var num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<BackPanelOutputs>>(comp, _backPanelOutputs) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((_hasComet ? 1 : 0) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ElsConstants>>(comp, _elsConstants) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<MalsConstants>>(comp, _malsConstants) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<SlsConstants>>(comp, _slsConstants) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DlsConstants>>(comp, _dlsConstants) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<DaemonTypes.AutoAttenuationConfig>>(comp, _attenuationDefaults) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<FanConstants>>(comp, _fanControl) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<LaserConstants>>(comp, _laser) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((_productionModelNumber == null ? 0 : _productionModelNumber.GetHashCode()) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (_firmwareVersions.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((_computerName == null ? 0 : _computerName.GetHashCode()) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((_benchSerialNumber == null ? 0 : _benchSerialNumber.GetHashCode()) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((_serialNumber == null ? 0 : _serialNumber.GetHashCode()) + ((num << 6) + (num >> 2)));
                    return num;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks the three strings with ordinal string.Equals, firmwareVersions through the
            /// comparer, and then productionModelNumber. It then hands the optional records,
            /// hasComet and backPanelOutputs to EquamidaTecInfoTailWithComparer. The first mismatch
            /// returns false.
            /// </summary>
            public bool Equals(InstrumentInfo obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(_serialNumber, obj._serialNumber))
                        {
                            if (string.Equals(_benchSerialNumber, obj._benchSerialNumber))
                            {
                                if (string.Equals(_computerName, obj._computerName))
                                {
                                    var a = _firmwareVersions;
                                    var b = obj._firmwareVersions;
                                    if (a.Equals(b, comp))
                                    {
                                        if (string.Equals(_productionModelNumber, obj._productionModelNumber))
                                        {
                                            return EquamidaTecInfoTailWithComparer(this, obj, comp, (Unit)null);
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
                    return obj == null;
                }
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                InstrumentInfo instrumentInfo;
                return (instrumentInfo = (obj as InstrumentInfo)) != null && this.Equals(instrumentInfo, comp);
            }

            /// <summary>
            /// Plain structural equality: the strings use ordinal string.Equals and
            /// firmwareVersions its plain Equals. EquamidaTecInfoTail then settles the model
            /// number, the optional records and the flag, so NaN values inside those records do not
            /// break reflexivity.
            /// </summary>
            public bool Equals(InstrumentInfo obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(_serialNumber, obj._serialNumber))
                        {
                            if (string.Equals(_benchSerialNumber, obj._benchSerialNumber))
                            {
                                if (string.Equals(_computerName, obj._computerName))
                                {
                                    // The model number is not checked at this point.
                                    // EquamidaTecInfoTail checks it first.
                                    if (_firmwareVersions.Equals(obj._firmwareVersions))
                                    {
                                        return EquamidaTecInfoTail(this, obj, (Unit)null);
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
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// A null or non-InstrumentInfo argument gives false through the as-cast, and the
            /// sealed override keeps this the only object-level equality for the record.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                InstrumentInfo instrumentInfo;
                return (instrumentInfo = (obj as InstrumentInfo)) != null && this.Equals(instrumentInfo);
            }
        }
    }
}
