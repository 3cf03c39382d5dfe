/*
 * Defines a solvent record and the two property types it carries. The viscosity is either a fixed
 * number or an aqueous value tied to a reference and a reference temperature. The dielectric
 * constant is either a fixed number or computed from a polynomial in temperature. Each type
 * implements structural equality, hashing and ordering: Solvent walks its fields in declaration
 * order and hands the last two to the Viscosity and DielectricConstant comparers, which order by
 * case first and then by their stored doubles. ForTemperature on each property type maps a
 * temperature to a value, the aqueous dielectric one through the evaluator that evalPoly builds
 * and folds with Horner's rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.FsUtilities;

namespace TORRETO.DynamoCore.Common
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class Solvents
    {
        /// <summary>
        /// Orders two viscosities of the same case, using F#'s generic comparer only as the NaN
        /// fallback. The Unit argument is not read. Callers must already know that both values are
        /// Aqueous or both are Constant, because the comparison it calls casts the second argument
        /// to the first one's case.
        /// </summary>
        internal static int CompareViscosity(Viscosity @this, Viscosity obj, Unit unitVar)
        {
            return Solvents.CompareViscosityWithComparer(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
        }

        internal static int CompareViscosityWithComparer(IComparer comp, Viscosity @this, Viscosity objTemp, Unit unitVar)
        {
            // left and right are reused. For Aqueous they first hold the references and then the
            // reference temperatures, so the shared tail at the end of the method handles both the
            // second Aqueous field and the Constant value.
            double left;
            double right;
            if (@this is Viscosity.Aqueous)
            {
                Viscosity.Aqueous aqueous = (Viscosity.Aqueous)@this;
                Viscosity.Aqueous aqueous2 = (Viscosity.Aqueous)objTemp;
                left = aqueous._reference;
                right = aqueous2._reference;
                int num;
                // The three ordered tests settle every pair of ordinary doubles; all three fail
                // only when either side is NaN.
                if (left < right)
                {
                    num = -1;
                }
                else if (left > right)
                {
                    num = 1;
                }
                else if (left == right)
                {
                    num = 0;
                }
                else
                {
                    // Reached only with a NaN on at least one side, where <, > and == are all
                    // false, so the comparer passed in decides the order.
                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, left, right);
                }
                // A nonzero result from the references settles the order; for example, references
                // 0.89 and 1.0 give -1 without the temperatures being read.
                if (num != 0)
                {
                    return num;
                }
                // The references tie, so the reference temperatures decide, through the same tail
                // the Constant case uses.
                left = aqueous._referenceTemperature;
                right = aqueous2._referenceTemperature;
            }
            else
            {
                left = ((Viscosity.Constant)@this)._value;
                right = ((Viscosity.Constant)objTemp)._value;
            }
            // Shared tail: compares whichever pair was loaded last into left and right.
            if (left < right)
            {
                return -1;
            }
            if (left > right)
            {
                return 1;
            }
            if (left == right)
            {
                return 0;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, left, right);
        }

        /// <summary>
        /// Structural equality for viscosities. Unlike ==, it treats two NaN fields as equal, so
        /// NewConstant(double.NaN) equals another NewConstant(double.NaN). Differing cases are
        /// rejected first, which guarantees that the casts below match the actual case of both
        /// values.
        /// </summary>
        internal static bool ViscosityEquals(Viscosity @this, Viscosity obj, Unit unitVar)
        {
            // Differing IsConstant values mean one Aqueous and one Constant, and these never
            // compare equal.
            if (@this.IsConstant != obj.IsConstant)
            {
                return false;
            }
            if (@this is Viscosity.Aqueous)
            {
                Viscosity.Aqueous aqueous = (Viscosity.Aqueous)@this;
                Viscosity.Aqueous aqueous2 = (Viscosity.Aqueous)obj;
                double reference = aqueous._reference;
                double reference2 = aqueous2._reference;
                // x != x holds only for NaN, so this test accepts equal numbers or a NaN on both
                // sides, and rejects a NaN paired with a number.
                if (!(reference == reference2 || (reference != reference && reference2 != reference2)))
                {
                    return false;
                }
                double temperature = aqueous._referenceTemperature;
                double temperature2 = aqueous2._referenceTemperature;
                // Aqueous values must match on both fields; the reference temperatures are read
                // only after the references agree.
                return temperature == temperature2 || (temperature != temperature && temperature2 != temperature2);
            }
            double value = ((Viscosity.Constant)@this)._value;
            double value2 = ((Viscosity.Constant)obj)._value;
            return value == value2 || (value != value && value2 != value2);
        }

        /// <summary>
        /// Module value for the water solvent; the getter returns the stored Water value as it is.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Solvent water
        {
            get
            {
                return b.k.DynamoCore.Common.Solvents.Water;
            }
        }

        /// <summary>
        /// Module value for the default solvent list, an immutable F# list returned as stored.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static FSharpList<Solvent> defaultSolvents
        {
            get
            {
                return b.k.DynamoCore.Common.Solvents.Compendium;
            }
        }

        /// <summary>
        /// F# union with two cases, Aqueous (a reference plus a reference temperature) and Constant
        /// (one value), each a nested subclass. The internal constructor keeps code outside this
        /// assembly from deriving new cases. Ordering puts Aqueous before Constant, matching Tag
        /// values 0 and 1, and only then compares the case's doubles.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class Viscosity : IEquatable<Viscosity>, IStructuralEquatable, IComparable<Viscosity>, IComparable, IStructuralComparable
        {
            [DebuggerNonUserCode]
            internal Viscosity()
            {
            }

            /// <summary>
            /// Factory for the Aqueous case; the arguments are the reference first, then the
            /// reference temperature.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static Viscosity NewAqueous(double _reference, double _referenceTemperature)
            {
                return new Viscosity.Aqueous(_reference, _referenceTemperature);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAqueous
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is Viscosity.Aqueous;
                }
            }

            /// <summary>
            /// Factory for the Constant case, holding one value that ForTemperature returns at
            /// every temperature.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static Viscosity NewConstant(double _value)
            {
                return new Viscosity.Constant(_value);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsConstant
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is Viscosity.Constant;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    // Aqueous is 0 and Constant is 1, the same order CompareTo uses between cases.
                    return (this is Viscosity.Constant) ? 1 : 0;
                }
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // F# structured printing with the %+0.8A format, called by the DebuggerDisplay
                // attribute to show the value in the debugger.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Viscosity, string>>(new PrintfFormat<FSharpFunc<Viscosity, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                // Formats the whole union value with F# %+A printing, so the output shows the case
                // name and its fields.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Viscosity, string>>(new PrintfFormat<FSharpFunc<Viscosity, string>, Unit, string, string, Viscosity>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by case first, Aqueous before Constant, then by the stored doubles through
            /// CompareViscosity. A null argument sorts before any instance, so x.CompareTo(null)
            /// returns 1.
            /// </summary>
            public int CompareTo(Viscosity obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        bool flag = this is Viscosity.Constant;
                        bool flag2 = obj is Viscosity.Constant;
                        if (flag == flag2)
                        {
                            return Solvents.CompareViscosity(this, obj, null);
                        }
                        // The cases differ here: Constant against Aqueous gives 1 - 0 = 1, and
                        // Aqueous against Constant gives 0 - 1 = -1.
                        return (flag ? 1 : 0) - (flag2 ? 1 : 0);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Non-generic IComparable entry. An argument that is not a Viscosity makes the cast
            /// throw InvalidCastException, while null passes through as a null Viscosity.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((Viscosity)obj);
            }

            /// <summary>
            /// Same ordering as CompareTo(Viscosity), but it hands the given comparer down, where
            /// it only matters for NaN fields. obj is cast first, so an argument of the wrong type
            /// throws before any comparison.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Viscosity viscosity = (Viscosity)obj;
                if (this != null)
                {
                    if ((Viscosity)obj != null)
                    {
                        bool flag = this is Viscosity.Constant;
                        bool flag2 = viscosity is Viscosity.Constant;
                        if (flag == flag2)
                        {
                            return Solvents.CompareViscosityWithComparer(comp, this, viscosity, null);
                        }
                        return (flag ? 1 : 0) - (flag2 ? 1 : 0);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((Viscosity)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Folds the case's fields into num, each step adding a constant, the field's hash and
            /// num shifted left by 6 and right by 2. The seed differs by case, 0 for Aqueous and 1
            /// for Constant. Aqueous mixes _referenceTemperature before _reference, and swapping
            /// those lines changes every Aqueous hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                {
                    return 0;
                }
                int num = 0;
                if (this is Viscosity.Aqueous)
                {
                    Viscosity.Aqueous aqueous = (Viscosity.Aqueous)this;
                    num = 0;
                    // With num = 0 the shift terms vanish, so this step yields the constant plus
                    // the temperature's hash. The next step shifts that result, adds the
                    // reference's hash and adds the constant again.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, aqueous._referenceTemperature) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, aqueous._reference) + ((num << 6) + (num >> 2)));
                }
                else
                {
                    Viscosity.Constant constant = (Viscosity.Constant)this;
                    // Seed 1 for the Constant case gives (1 << 6) + (1 >> 2) = 64, so the hash is
                    // the constant plus the value's hash plus 64, unlike the Aqueous steps that
                    // start from 0.
                    num = 1;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, constant._value) + ((num << 6) + (num >> 2)));
                }
                return num;
            }

            /// <summary>
            /// The default hash passes F#'s generic equality comparer to
            /// GetHashCode(IEqualityComparer).
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality for IStructuralEquatable. The argument must be a Viscosity of
            /// the same case with equal fields, compared with ==. The comparer parameter is not
            /// used for the doubles.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    Viscosity viscosity = obj as Viscosity;
                    if (viscosity != null)
                    {
                        bool flag = this is Viscosity.Constant;
                        bool flag2 = viscosity is Viscosity.Constant;
                        if (flag == flag2)
                        {
                            if (this is Viscosity.Aqueous)
                            {
                                Viscosity.Aqueous aqueous = (Viscosity.Aqueous)this;
                                Viscosity.Aqueous aqueous2 = (Viscosity.Aqueous)viscosity;
                                return aqueous._reference == aqueous2._reference && aqueous._referenceTemperature == aqueous2._referenceTemperature;
                            }
                            Viscosity.Constant constant = (Viscosity.Constant)this;
                            Viscosity.Constant constant2 = (Viscosity.Constant)viscosity;
                            return constant._value == constant2._value;
                        }
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                return obj == null;
            }

            /// <summary>
            /// Viscosity at the given temperature. A Constant returns its value for any
            /// temperature. An Aqueous value builds a function from its reference and reference
            /// temperature through Internal.correctVisc and applies that function to the
            /// temperature.
            /// </summary>
            public double ForTemperature(double temperature)
            {
                if (this is Viscosity.Constant)
                {
                    return ((Viscosity.Constant)this)._value;
                }
                Viscosity.Aqueous aqueous = (Viscosity.Aqueous)this;
                // correctVisc is called with the reference first and the reference temperature
                // second, and its result is invoked straight away.
                return Solvents.Internal.correctVisc(aqueous._reference, aqueous._referenceTemperature).Invoke(temperature);
            }

            /// <summary>
            /// Typed equality: null equals only null, and anything else goes to ViscosityEquals,
            /// where NaN fields count as equal.
            /// </summary>
            public bool Equals(Viscosity obj)
            {
                if (this != null)
                {
                    return obj != null && Solvents.ViscosityEquals(this, obj, null);
                }
                return obj == null;
            }

            /// <summary>
            /// Returns false for null or any object that is not a Viscosity, then defers to the
            /// typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                Viscosity viscosity = obj as Viscosity;
                return viscosity != null && this.Equals(viscosity);
            }

            /// <summary>
            /// Aqueous case, holding a reference and its reference temperature in readonly fields
            /// exposed through getter-only properties.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(Viscosity.AqueousDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Aqueous : Viscosity
            {
                /// <summary>
                /// First field: ordering compares it before _referenceTemperature, while the hash
                /// mixes it in after.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly double _reference;
                /// <summary>
                /// Temperature paired with _reference, and passed to correctVisc as its second
                /// argument.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly double _referenceTemperature;

                [DebuggerNonUserCode]
                internal Aqueous(double _reference, double _referenceTemperature)
                {
                    this._reference = _reference;
                    this._referenceTemperature = _referenceTemperature;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public double reference
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._reference;
                    }
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                public double referenceTemperature
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._referenceTemperature;
                    }
                }
            }

            /// <summary>
            /// Constant case, holding one readonly value that ForTemperature returns regardless of
            /// temperature.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(Viscosity.ConstantDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Constant : Viscosity
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly double _value;

                [DebuggerNonUserCode]
                internal Constant(double _value)
                {
                    this._value = _value;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public double value
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._value;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy named by the DebuggerTypeProxy attribute on Aqueous; it shows the two
            /// hidden backing fields as plain properties.
            /// </summary>
            [SpecialName]
            internal class AqueousDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Viscosity.Aqueous _obj;

                [DebuggerNonUserCode]
                public AqueousDebugView(Viscosity.Aqueous obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public double reference
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj._reference;
                    }
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                public double referenceTemperature
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj._referenceTemperature;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy for the Constant case; it shows the hidden _value field as a
            /// property.
            /// </summary>
            [SpecialName]
            internal class ConstantDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Viscosity.Constant _obj;

                [DebuggerNonUserCode]
                public ConstantDebugView(Viscosity.Constant obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public double value
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj._value;
                    }
                }
            }
        }

        /// <summary>
        /// F# union with a FixedDielectricConstant case carrying one value and a field-less aqueous
        /// case served through the shared instance _unique_AqueousDielectricConstant. Ordering and
        /// Tag put Fixed (0) before aqueous (1). Any two aqueous values compare as 0 and are equal.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class DielectricConstant : IEquatable<DielectricConstant>, IStructuralEquatable, IComparable<DielectricConstant>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Shared instance returned by AqueousDielectricConstant. It carries no data, and
            /// equality tests the case by type rather than by reference, so any aqueous instance
            /// equals it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly DielectricConstant _unique_AqueousDielectricConstant = new DielectricConstant._AqueousDielectricConstant();

            [DebuggerNonUserCode]
            internal DielectricConstant()
            {
            }

            /// <summary>
            /// Factory for the fixed case; the value is stored as given and returned by
            /// ForTemperature at every temperature.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static DielectricConstant NewFixedDielectricConstant(double _value)
            {
                return new DielectricConstant.FixedDielectricConstant(_value);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsFixedDielectricConstant
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is DielectricConstant.FixedDielectricConstant;
                }
            }

            /// <summary>
            /// Returns the shared aqueous instance instead of allocating a new one on each call.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static DielectricConstant AqueousDielectricConstant
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get
                {
                    return DielectricConstant._unique_AqueousDielectricConstant;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAqueousDielectricConstant
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is DielectricConstant._AqueousDielectricConstant;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    // Fixed is 0 and aqueous is 1, which matches the order CompareTo uses between
                    // cases.
                    return (this is DielectricConstant._AqueousDielectricConstant) ? 1 : 0;
                }
            }

            [DebuggerNonUserCode]
            [SpecialName]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DielectricConstant, string>>(new PrintfFormat<FSharpFunc<DielectricConstant, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DielectricConstant, string>>(new PrintfFormat<FSharpFunc<DielectricConstant, string>, Unit, string, string, DielectricConstant>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by case first, Fixed before aqueous, then compares fixed values, with F#'s
            /// generic comparer as the NaN fallback. Two aqueous values return 0, and a null
            /// argument sorts first.
            /// </summary>
            public int CompareTo(DielectricConstant obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // flag tests for the aqueous case, so the subtraction below gives aqueous
                        // against fixed as 1 - 0 = 1, which places aqueous last.
                        bool flag = this is DielectricConstant._AqueousDielectricConstant;
                        bool flag2 = obj is DielectricConstant._AqueousDielectricConstant;
                        if (flag == flag2)
                        {
                            if (this is DielectricConstant.FixedDielectricConstant)
                            {
                                DielectricConstant.FixedDielectricConstant fixedDielectricConstant = (DielectricConstant.FixedDielectricConstant)this;
                                DielectricConstant.FixedDielectricConstant fixedDielectricConstant2 = (DielectricConstant.FixedDielectricConstant)obj;
                                // This comparer is read only when a NaN makes <, > and == all
                                // false.
                                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                double value = fixedDielectricConstant._value;
                                double value2 = fixedDielectricConstant2._value;
                                if (value < value2)
                                {
                                    return -1;
                                }
                                if (value > value2)
                                {
                                    return 1;
                                }
                                if (value == value2)
                                {
                                    return 0;
                                }
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, value, value2);
                            }
                            else
                            {
                                // Both values are aqueous and have no fields, so they tie.
                                return 0;
                            }
                        }
                        return (flag ? 1 : 0) - (flag2 ? 1 : 0);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((DielectricConstant)obj);
            }

            /// <summary>
            /// Works like CompareTo(DielectricConstant) but forwards comp for the NaN fallback. obj
            /// is cast first, so an argument of the wrong type throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                DielectricConstant dielectricConstant = (DielectricConstant)obj;
                if (this != null)
                {
                    if ((DielectricConstant)obj != null)
                    {
                        bool flag = this is DielectricConstant._AqueousDielectricConstant;
                        bool flag2 = dielectricConstant is DielectricConstant._AqueousDielectricConstant;
                        if (flag == flag2)
                        {
                            if (this is DielectricConstant.FixedDielectricConstant)
                            {
                                DielectricConstant.FixedDielectricConstant fixedDielectricConstant = (DielectricConstant.FixedDielectricConstant)this;
                                DielectricConstant.FixedDielectricConstant fixedDielectricConstant2 = (DielectricConstant.FixedDielectricConstant)dielectricConstant;
                                double value = fixedDielectricConstant._value;
                                double value2 = fixedDielectricConstant2._value;
                                if (value < value2)
                                {
                                    return -1;
                                }
                                if (value > value2)
                                {
                                    return 1;
                                }
                                if (value == value2)
                                {
                                    return 0;
                                }
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, value, value2);
                            }
                            else
                            {
                                return 0;
                            }
                        }
                        return (flag ? 1 : 0) - (flag2 ? 1 : 0);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((DielectricConstant)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// A fixed value hashes to the constant plus its value's hash, because the seed 0 makes
            /// the shift terms zero. Every aqueous value hashes to 1.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                {
                    return 0;
                }
                if (this is DielectricConstant.FixedDielectricConstant)
                {
                    DielectricConstant.FixedDielectricConstant fixedDielectricConstant = (DielectricConstant.FixedDielectricConstant)this;
                    int num = 0;
                    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, fixedDielectricConstant._value) + ((num << 6) + (num >> 2)));
                }
                // Only the aqueous case reaches this line, so it returns 1.
                return (this is DielectricConstant._AqueousDielectricConstant) ? 1 : 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// IStructuralEquatable equality: both values must have the same case. Fixed values
            /// compare with ==, and aqueous values are always equal to each other.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    DielectricConstant dielectricConstant = obj as DielectricConstant;
                    if (dielectricConstant != null)
                    {
                        bool flag = this is DielectricConstant._AqueousDielectricConstant;
                        bool flag2 = dielectricConstant is DielectricConstant._AqueousDielectricConstant;
                        if (flag == flag2)
                        {
                            if (this is DielectricConstant.FixedDielectricConstant)
                            {
                                DielectricConstant.FixedDielectricConstant fixedDielectricConstant = (DielectricConstant.FixedDielectricConstant)this;
                                DielectricConstant.FixedDielectricConstant fixedDielectricConstant2 = (DielectricConstant.FixedDielectricConstant)dielectricConstant;
                                return fixedDielectricConstant._value == fixedDielectricConstant2._value;
                            }
                            return true;
                        }
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                return obj == null;
            }

            /// <summary>
            /// Fixed values return their stored value. The aqueous case strips units from the
            /// temperature and evaluates aqueousDielectricConstantCoeffs at that point with
            /// evalPoly, whose coefficients run from the constant term upward.
            /// </summary>
            public double ForTemperature(double temperature)
            {
                if (this is DielectricConstant.FixedDielectricConstant)
                {
                    return ((DielectricConstant.FixedDielectricConstant)this)._value;
                }
                // evalPoly builds a new evaluator on every call to this method.
                double[] coefficients = Solvents.Internal.aqueousDielectricConstantCoeffs;
                double temperature2 = MeasurementUnits.stripUnits(temperature);
                return Solvents.Internal.evalPoly(coefficients).Invoke(temperature2);
            }

            /// <summary>
            /// Typed equality: both values must have the same case. Fixed values are equal when ==
            /// holds or both are NaN, aqueous values are always equal, and null equals only null.
            /// </summary>
            public bool Equals(DielectricConstant obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        bool flag = this is DielectricConstant._AqueousDielectricConstant;
                        bool flag2 = obj is DielectricConstant._AqueousDielectricConstant;
                        if (flag == flag2)
                        {
                            if (this is DielectricConstant.FixedDielectricConstant)
                            {
                                DielectricConstant.FixedDielectricConstant fixedDielectricConstant = (DielectricConstant.FixedDielectricConstant)this;
                                DielectricConstant.FixedDielectricConstant fixedDielectricConstant2 = (DielectricConstant.FixedDielectricConstant)obj;
                                double value = fixedDielectricConstant._value;
                                double value2 = fixedDielectricConstant2._value;
                                return value == value2 || (value != value && value2 != value2);
                            }
                            return true;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Returns false for null or any object that is not a DielectricConstant, then defers
            /// to the typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                DielectricConstant dielectricConstant = obj as DielectricConstant;
                return dielectricConstant != null && this.Equals(dielectricConstant);
            }

            /// <summary>
            /// Fixed case: a single readonly value returned by ForTemperature for every
            /// temperature.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(DielectricConstant.FixedDielectricConstantDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class FixedDielectricConstant : DielectricConstant
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly double _value;

                [DebuggerNonUserCode]
                internal FixedDielectricConstant(double _value)
                {
                    this._value = _value;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public double value
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._value;
                    }
                }
            }

            /// <summary>
            /// Internal, field-less aqueous case; code outside this assembly reaches it only
            /// through the AqueousDielectricConstant property.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(DielectricConstant.AqueousDielectricConstantDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class _AqueousDielectricConstant : DielectricConstant
            {
                [DebuggerNonUserCode]
                internal _AqueousDielectricConstant()
                {
                }
            }

            /// <summary>
            /// Debugger proxy for the fixed case; it shows the hidden _value field as a property.
            /// </summary>
            [SpecialName]
            internal class FixedDielectricConstantDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DielectricConstant.FixedDielectricConstant _obj;

                [DebuggerNonUserCode]
                public FixedDielectricConstantDebugView(DielectricConstant.FixedDielectricConstant obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public double value
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj._value;
                    }
                }
            }

            /// <summary>
            /// Proxy for the aqueous case; it holds the instance but exposes no properties, because
            /// the case has no fields.
            /// </summary>
            [SpecialName]
            internal class AqueousDielectricConstantDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DielectricConstant._AqueousDielectricConstant _obj;

                [DebuggerNonUserCode]
                public AqueousDielectricConstantDebugView(DielectricConstant._AqueousDielectricConstant obj)
                {
                    this._obj = obj;
                }
            }
        }

        /// <summary>
        /// F# record for a solvent: an integer id, a name, a refractive index, a viscosity and a
        /// dielectric constant. Equality, hashing and ordering all cover the five fields. Ordering
        /// is lexicographic in declaration order, so the id decides first and later fields only
        /// break ties.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Solvent : IEquatable<Solvent>, IStructuralEquatable, IComparable<Solvent>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The shown code sets these fields only in the constructor. GetHashCode and Equals
            /// read all five, so they must stay unchanged while a Solvent sits in a hashed
            /// collection.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _id;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _name;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _refractiveIndex;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Viscosity _viscosity;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DielectricConstant _dielectricConstant;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public int Id
            {
                get
                {
                    return this._id;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string name
            {
                get
                {
                    return this._name;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double refractiveIndex
            {
                get
                {
                    return this._refractiveIndex;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public Viscosity viscosity
            {
                get
                {
                    return this._viscosity;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public DielectricConstant dielectricConstant
            {
                get
                {
                    return this._dielectricConstant;
                }
            }

            /// <summary>
            /// Stores the arguments as given, with no checks. The viscosity and dielectric constant
            /// must be non-null, because CompareTo, GetHashCode and the IStructuralEquatable Equals
            /// call instance methods on them.
            /// </summary>
            public Solvent(int id, string name, double refractiveIndex, Viscosity viscosity, DielectricConstant dielectricConstant)
            {
                this._id = id;
                this._name = name;
                this._refractiveIndex = refractiveIndex;
                this._viscosity = viscosity;
                this._dielectricConstant = dielectricConstant;
            }

            /// <summary>
            /// F# record printing with %+A, listing every field by name.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Solvent, string>>(new PrintfFormat<FSharpFunc<Solvent, string>, Unit, string, string, Solvent>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Returns the first nonzero step of a field-by-field comparison: id, then name by
            /// ordinal character codes, then refractive index, then viscosity and dielectric
            /// constant through their comparer-taking CompareTo with F#'s generic comparer. A null
            /// argument gives 1.
            /// </summary>
            public int CompareTo(Solvent obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        int num = this._id;
                        int num2 = obj._id;
                        // Sign of the id difference computed without subtracting, so extreme ids
                        // such as int.MinValue against int.MaxValue give -1 rather than an
                        // overflowed value; for example, 3 against 7 yields 0 - 1 = -1.
                        int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
                        if (num3 < 0)
                        {
                            return num3;
                        }
                        if (num3 > 0)
                        {
                            return num3;
                        }
                        genericComparer = LanguagePrimitives.GenericComparer;
                        // Ordinal comparison by character codes, not culture rules, so "Water"
                        // sorts before "water". The result may be any negative or positive number,
                        // not just -1 or 1, and a null name sorts before any string.
                        int num4 = string.CompareOrdinal(this._name, obj._name);
                        if (num4 < 0)
                        {
                            return num4;
                        }
                        if (num4 > 0)
                        {
                            return num4;
                        }
                        genericComparer = LanguagePrimitives.GenericComparer;
                        double num5 = this._refractiveIndex;
                        double num6 = obj._refractiveIndex;
                        int num7;
                        // A NaN refractive index fails all three tests and falls to the generic
                        // comparer below.
                        if (num5 < num6)
                        {
                            num7 = -1;
                        }
                        else if (num5 > num6)
                        {
                            num7 = 1;
                        }
                        else if (num5 == num6)
                        {
                            num7 = 0;
                        }
                        else
                        {
                            num7 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, num5, num6);
                        }
                        int num8 = num7;
                        if (num8 < 0)
                        {
                            return num8;
                        }
                        if (num8 > 0)
                        {
                            return num8;
                        }
                        genericComparer = LanguagePrimitives.GenericComparer;
                        Viscosity viscosity = this._viscosity;
                        Viscosity obj2 = obj._viscosity;
                        // Viscosity decides next: Aqueous before Constant, then their fields.
                        int num9 = viscosity.CompareTo(obj2, genericComparer);
                        if (num9 < 0)
                        {
                            return num9;
                        }
                        if (num9 > 0)
                        {
                            return num9;
                        }
                        genericComparer = LanguagePrimitives.GenericComparer;
                        DielectricConstant dielectricConstant = this._dielectricConstant;
                        DielectricConstant obj3 = obj._dielectricConstant;
                        // The dielectric constant is the last tie-breaker, and its result is
                        // returned as it is, so two solvents equal in every field give 0.
                        return dielectricConstant.CompareTo(obj3, genericComparer);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Non-generic IComparable entry; an argument that is not a Solvent makes the cast
            /// throw InvalidCastException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((Solvent)obj);
            }

            /// <summary>
            /// Same field order as CompareTo(Solvent), but it threads comp into the NaN fallback
            /// for the refractive index and into the nested viscosity and dielectric comparisons.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Solvent solvent = (Solvent)obj;
                if (this != null)
                {
                    if ((Solvent)obj != null)
                    {
                        int num = this._id;
                        int id = solvent._id;
                        int num2 = ((num > id) ? 1 : 0) - ((num < id) ? 1 : 0);
                        if (num2 < 0)
                        {
                            return num2;
                        }
                        if (num2 > 0)
                        {
                            return num2;
                        }
                        int num3 = string.CompareOrdinal(this._name, solvent._name);
                        if (num3 < 0)
                        {
                            return num3;
                        }
                        if (num3 > 0)
                        {
                            return num3;
                        }
                        double num4 = this._refractiveIndex;
                        double num5 = solvent._refractiveIndex;
                        int num6;
                        if (num4 < num5)
                        {
                            num6 = -1;
                        }
                        else if (num4 > num5)
                        {
                            num6 = 1;
                        }
                        else if (num4 == num5)
                        {
                            num6 = 0;
                        }
                        else
                        {
                            num6 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num4, num5);
                        }
                        int num7 = num6;
                        if (num7 < 0)
                        {
                            return num7;
                        }
                        if (num7 > 0)
                        {
                            return num7;
                        }
                        Viscosity viscosity = this._viscosity;
                        Viscosity obj2 = solvent._viscosity;
                        int num8 = viscosity.CompareTo(obj2, comp);
                        if (num8 < 0)
                        {
                            return num8;
                        }
                        if (num8 > 0)
                        {
                            return num8;
                        }
                        DielectricConstant dielectricConstant = this._dielectricConstant;
                        DielectricConstant obj3 = solvent._dielectricConstant;
                        return dielectricConstant.CompareTo(obj3, comp);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((Solvent)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Mixes the fields in reverse declaration order: dielectric constant, viscosity,
            /// refractive index, name, then id. Each step computes constant + fieldHash + (num
            /// &lt;&lt; 6) + (num &gt;&gt; 2), so the fields mixed early are shifted the most. The
            /// name uses string.GetHashCode rather than comp, and a null name contributes 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                {
                    return 0;
                }
                int num = 0;
                // num starts at 0, so this first step is just the constant plus the dielectric
                // constant's hash.
                num = -1640531527 + (this._dielectricConstant.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this._viscosity.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._refractiveIndex) + ((num << 6) + (num >> 2)));
                string text = this._name;
                num = -1640531527 + (((text != null) ? ((object)text).GetHashCode() : 0) + ((num << 6) + (num >> 2)));
                // The id is added as its own value rather than hashed through comp.
                return -1640531527 + (this._id + ((num << 6) + (num >> 2)));
            }

            /// <summary>
            /// The default hash passes F#'s generic equality comparer to
            /// GetHashCode(IEqualityComparer).
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// IStructuralEquatable equality: checks the id, the name with string.Equals, the
            /// refractive index with ==, then the viscosity and dielectric constant with comp, and
            /// stops at the first mismatch.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    Solvent solvent = obj as Solvent;
                    if (solvent != null)
                    {
                        if (this._id == solvent._id)
                        {
                            if (string.Equals(this._name, solvent._name))
                            {
                                if (this._refractiveIndex == solvent._refractiveIndex)
                                {
                                    Viscosity viscosity = this._viscosity;
                                    Viscosity obj2 = solvent._viscosity;
                                    if (viscosity.Equals(obj2, comp))
                                    {
                                        DielectricConstant dielectricConstant = this._dielectricConstant;
                                        DielectricConstant obj3 = solvent._dielectricConstant;
                                        return dielectricConstant.Equals(obj3, comp);
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Typed equality in the same field order, except that the refractive index test counts
            /// two NaNs as equal and the nested fields use their typed Equals.
            /// </summary>
            public bool Equals(Solvent obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (this._id == obj._id)
                        {
                            if (string.Equals(this._name, obj._name))
                            {
                                double num = this._refractiveIndex;
                                double num2 = obj._refractiveIndex;
                                bool flag;
                                // Equal numbers pass. Otherwise the test passes only when both
                                // sides are NaN, since x != x is true only for NaN.
                                if (num == num2)
                                {
                                    flag = true;
                                }
                                else if (num != num)
                                {
                                    flag = (num2 != num2);
                                }
                                else
                                {
                                    flag = false;
                                }
                                if (flag)
                                {
                                    if (this._viscosity.Equals(obj._viscosity))
                                    {
                                        return this._dielectricConstant.Equals(obj._dielectricConstant);
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Returns false for null or any object that is not a Solvent, then defers to the typed
            /// Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                Solvent solvent = obj as Solvent;
                return solvent != null && this.Equals(solvent);
            }
        }

        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.Module)]
        internal static partial class Internal
        {
            /// <summary>
            /// Builds a function that evaluates, by Horner's rule, the polynomial whose
            /// coefficients run from the constant term up. The highest-power coefficient seeds the
            /// accumulator, and the rest are folded in highest first. Example: coefficients [1, 2,
            /// 3] at x = 2 start at 3, then give 2 + 2*3 = 8, then 1 + 2*8 = 17, which equals 1 +
            /// 2*2 + 3*4. An empty array throws ArgumentException, and a single coefficient gives a
            /// constant function.
            /// </summary>
            internal static FSharpFunc<double, double> evalPoly(double[] coeffs)
            {
                // Reversing puts the highest power first, and Skip(1) drops it because it becomes
                // initAcc; [c0, c1, c2] becomes [c1, c0].
                double[] revCoeffs = ArrayModule.Skip<double>(1, ArrayModule.Reverse<double>(coeffs));
                if (coeffs == null)
                {
                    throw new ArgumentNullException("array");
                }
                if (coeffs.Length == 0)
                {
                    throw new ArgumentException(LanguagePrimitives.ErrorStrings.InputArrayEmptyString, "array");
                }
                // Highest-power coefficient; the Length check above guarantees that this index
                // exists.
                double initAcc = coeffs[coeffs.Length - 1];
                return new Solvents.Internal.PolynomialEvaluator(revCoeffs, initAcc);
            }

            /// <summary>
            /// Coefficient array exposed as a module value; the getter returns the array held in
            /// the static member named in its body.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Value)]
            internal static double[] viscCorrectionCoeffs
            {
                get
                {
                    return b.k.DynamoCore.Common.Solvents.InverseSqrtViscosity;
                }
            }

            /// <summary>
            /// Module value of F# function type from double to double, returned as stored.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Value)]
            internal static FSharpFunc<double, double> evalCorrectionPoly
            {
                get
                {
                    return b.k.DynamoCore.Common.Solvents.ViscCorrectionPolyCoeff;
                }
            }

            /// <summary>
            /// Coefficients read by DielectricConstant.ForTemperature for the aqueous case and
            /// passed to evalPoly, so they must be ordered from the constant term up.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Value)]
            internal static double[] aqueousDielectricConstantCoeffs
            {
                get
                {
                    return b.k.DynamoCore.Common.Solvents.PlasticDishPermittivity;
                }
            }

            /// <summary>
            /// One Horner step as an F# two-argument closure over x: given the running value acc
            /// and the next lower coefficient a, it returns a + x * acc.
            /// </summary>
            [Serializable]
            internal sealed class HornerStep : OptimizedClosures.FSharpFunc<double, double, double>
            {
                /// <summary>
                /// Point at which the polynomial is evaluated, fixed for one fold.
                /// </summary>
                public double x;

                [DebuggerNonUserCode]
                internal HornerStep(double x)
                {
                    this.x = x;
                }

                public override double Invoke(double acc, double a)
                {
                    return a + this.x * acc;
                }
            }

            /// <summary>
            /// Closure returned by evalPoly. Each Invoke folds revCoeffs with a HornerStep for that
            /// x, starting from initAcc.
            /// </summary>
            [Serializable]
            internal sealed class PolynomialEvaluator : FSharpFunc<double, double>
            {
                /// <summary>
                /// Coefficients below the highest power, ordered highest first. When this array is
                /// empty, Invoke returns initAcc for any x.
                /// </summary>
                public double[] revCoeffs;

                /// <summary>
                /// Highest-power coefficient, used as the starting value of the fold.
                /// </summary>
                public double initAcc;

                [DebuggerNonUserCode]
                internal PolynomialEvaluator(double[] revCoeffs, double initAcc)
                {
                    this.revCoeffs = revCoeffs;
                    this.initAcc = initAcc;
                }

                public override double Invoke(double x)
                {
                    // A new HornerStep carries x for this call only, so the evaluator itself holds
                    // no per-call state and can be invoked repeatedly with different x values.
                    return ArrayModule.Fold<double, double>(new Solvents.Internal.HornerStep(x), this.initAcc, this.revCoeffs);
                }
            }

            [Serializable]
            internal sealed partial class Multiplier : FSharpFunc<double, double>
            {
                /// <summary>
                /// Factor captured at construction by this F# function object from double to
                /// double.
                /// </summary>
                public double mult;

                [DebuggerNonUserCode]
                internal Multiplier(double mult)
                {
                    this.mult = mult;
                }
            }
        }
    }
}
