/*
 * Holds the parameters of an electric field as immutable values: one record for a constant-current
 * setup (current, conductivity, electrode area, phase factor), one for a constant-voltage setup
 * (voltage, electrode distance, phase factor), and a two-case union, EFieldParams, that wraps
 * exactly one of them. Values are fixed at construction and read through getter-only properties.
 * Equality, hashing and ordering are all structural: the union first compares its case tag and
 * then hands the comparison to the wrapped record, which compares its doubles one field at a time
 * in declaration order. Text output for ToString and the debugger comes from the F# printf "%A"
 * formatter.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.Analysis
{
    public static partial class Els
    {
        /// <summary>
        /// Immutable record of four doubles; two instances are equal or ordered by their field
        /// values, not by reference, so it can be used as a dictionary key or sorted directly.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType)]
        [Serializable]
        public sealed class ConstantCurrentParams : IEquatable<ConstantCurrentParams>, IStructuralEquatable, IComparable<ConstantCurrentParams>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing fields are internal so the union and the comparison helpers read them
            /// without the properties; they are written only by the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _current;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _conductivity;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _electrodeArea;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _phaseFactor;

            /// <summary>
            /// The CompilationMapping index gives this field's position in the record (0 to 3),
            /// matching the constructor's parameter order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double current
            {
                get
                {
                    return this._current;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double conductivity
            {
                get
                {
                    return this._conductivity;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double electrodeArea
            {
                get
                {
                    return this._electrodeArea;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public double phaseFactor
            {
                get
                {
                    return this._phaseFactor;
                }
            }

            /// <summary>
            /// No range checks: zero, negative, infinite or NaN values are all stored as given.
            /// </summary>
            public ConstantCurrentParams(double current, double conductivity, double electrodeArea, double phaseFactor)
            {
                this._current = current;
                this._conductivity = conductivity;
                this._electrodeArea = electrodeArea;
                this._phaseFactor = phaseFactor;
            }

            /// <summary>
            /// Uses the F# structured "%+A" format, which prints the record's fields with their
            /// names and values.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConstantCurrentParams, string>, Unit, string, string, ConstantCurrentParams>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Plain &lt; and &gt; settle every ordinary pair, and == catches equal values
            /// including 0.0 against -0.0; the comparer is reached only when none of these holds,
            /// which for doubles means at least one side is NaN, so NaN ordering depends entirely
            /// on the comparer passed in.
            /// </summary>
            private static int CompareField(double x, double y, IComparer comp)
            {
                if (x < y)
                {
                    return -1;
                }
                if (x > y)
                {
                    return 1;
                }
                if (x == y)
                {
                    return 0;
                }
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
            }

            /// <summary>
            /// Treats two NaNs as equal so that typed equality is reflexive even for NaN fields;
            /// for example FieldEquals(NaN, NaN) is true, while 0.0 and -0.0 are equal through ==.
            /// </summary>
            private static bool FieldEquals(double x, double y)
            {
                return x == y || (double.IsNaN(x) && double.IsNaN(y));
            }

            /// <summary>
            /// Lexicographic order: a later field is looked at only when all earlier ones tie, so
            /// current 1.0 against 2.0 yields -1 whatever the conductivity, area or phase factor.
            /// </summary>
            private int CompareFields(ConstantCurrentParams obj, IComparer comp)
            {
                int result = CompareField(this._current, obj._current, comp);
                if (result != 0)
                {
                    return result;
                }
                result = CompareField(this._conductivity, obj._conductivity, comp);
                if (result != 0)
                {
                    return result;
                }
                result = CompareField(this._electrodeArea, obj._electrodeArea, comp);
                if (result != 0)
                {
                    return result;
                }
                return CompareField(this._phaseFactor, obj._phaseFactor, comp);
            }

            /// <summary>
            /// A null argument returns 1, so every instance sorts after null.
            /// </summary>
            public int CompareTo(ConstantCurrentParams obj)
            {
                if (obj != null)
                {
                    return this.CompareFields(obj, LanguagePrimitives.GenericComparer);
                }
                return 1;
            }

            /// <summary>
            /// The cast throws InvalidCastException for an object of another type; null passes the
            /// cast and yields 1 through the typed overload.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((ConstantCurrentParams)obj);
            }

            /// <summary>
            /// Same ordering as the typed overload, but with the caller's comparer, which only
            /// affects fields where a NaN is involved.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ConstantCurrentParams constantCurrentParams = (ConstantCurrentParams)obj;
                if (constantCurrentParams != null)
                {
                    return this.CompareFields(constantCurrentParams, comp);
                }
                return 1;
            }

            /// <summary>
            /// Mixes the field hashes from last field to first: each step sets num to the fixed
            /// constant plus the field hash plus (num &lt;&lt; 6) + (num &gt;&gt; 2). The first
            /// step starts from num = 0, so the shifts add nothing; had num been 8, they would add
            /// 512 + 2 = 514.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._phaseFactor) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._electrodeArea) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._conductivity) + ((num << 6) + (num >> 2)));
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._current) + ((num << 6) + (num >> 2)));
            }

            /// <summary>
            /// Uses the F# generic equality comparer, so hashing follows the same rules as the
            /// default structural equality.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares with plain ==, so a record holding NaN is not equal to an identical copy
            /// here, unlike Equals(ConstantCurrentParams), which uses FieldEquals; a non-record or
            /// null argument gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                ConstantCurrentParams constantCurrentParams = (obj as ConstantCurrentParams);
                if (constantCurrentParams != null)
                {
                    return this._current == constantCurrentParams._current && this._conductivity == constantCurrentParams._conductivity && this._electrodeArea == constantCurrentParams._electrodeArea && this._phaseFactor == constantCurrentParams._phaseFactor;
                }
                return false;
            }

            /// <summary>
            /// Each field must match under FieldEquals; the &amp;&amp; chain stops at the first
            /// differing field, and null gives false.
            /// </summary>
            public bool Equals(ConstantCurrentParams obj)
            {
                if (obj != null)
                {
                    return FieldEquals(this._current, obj._current) && FieldEquals(this._conductivity, obj._conductivity) && FieldEquals(this._electrodeArea, obj._electrodeArea) && FieldEquals(this._phaseFactor, obj._phaseFactor);
                }
                return false;
            }

            /// <summary>
            /// Routes through the typed overload, so the NaN-equals-NaN rule also applies to
            /// object.Equals and therefore to hash-based collections.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                ConstantCurrentParams constantCurrentParams = (obj as ConstantCurrentParams);
                if (constantCurrentParams != null)
                {
                    return this.Equals(constantCurrentParams);
                }
                return false;
            }
        }

        /// <summary>
        /// Immutable three-field record with the same structural equality, hashing and ordering
        /// scheme as ConstantCurrentParams.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType)]
        [Serializable]
        public sealed class ConstantVoltageParams : IEquatable<ConstantVoltageParams>, IStructuralEquatable, IComparable<ConstantVoltageParams>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Internal backing fields, written only by the constructor and read directly by the
            /// comparison and hashing members.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _voltage;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _electrodeDistance;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _phaseFactor;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double voltage
            {
                get
                {
                    return this._voltage;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double electrodeDistance
            {
                get
                {
                    return this._electrodeDistance;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double phaseFactor
            {
                get
                {
                    return this._phaseFactor;
                }
            }

            /// <summary>
            /// Stores the values unchecked; a zero or negative electrode distance is accepted as
            /// is.
            /// </summary>
            public ConstantVoltageParams(double voltage, double electrodeDistance, double phaseFactor)
            {
                this._voltage = voltage;
                this._electrodeDistance = electrodeDistance;
                this._phaseFactor = phaseFactor;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConstantVoltageParams, string>, Unit, string, string, ConstantVoltageParams>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Ordinary values are settled by &lt;, &gt; and ==; only a NaN on either side makes
            /// the result depend on the supplied comparer.
            /// </summary>
            private static int CompareField(double x, double y, IComparer comp)
            {
                if (x < y)
                {
                    return -1;
                }
                if (x > y)
                {
                    return 1;
                }
                if (x == y)
                {
                    return 0;
                }
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
            }

            /// <summary>
            /// NaN matches NaN so the typed Equals is reflexive for every stored value.
            /// </summary>
            private static bool FieldEquals(double x, double y)
            {
                return x == y || (double.IsNaN(x) && double.IsNaN(y));
            }

            /// <summary>
            /// Orders by voltage, then electrode distance, then phase factor, stopping at the first
            /// field that differs.
            /// </summary>
            private int CompareFields(ConstantVoltageParams obj, IComparer comp)
            {
                int result = CompareField(this._voltage, obj._voltage, comp);
                if (result != 0)
                {
                    return result;
                }
                result = CompareField(this._electrodeDistance, obj._electrodeDistance, comp);
                if (result != 0)
                {
                    return result;
                }
                return CompareField(this._phaseFactor, obj._phaseFactor, comp);
            }

            /// <summary>
            /// Null sorts before any instance, giving 1.
            /// </summary>
            public int CompareTo(ConstantVoltageParams obj)
            {
                if (obj != null)
                {
                    return this.CompareFields(obj, LanguagePrimitives.GenericComparer);
                }
                return 1;
            }

            /// <summary>
            /// Throws InvalidCastException for a non-ConstantVoltageParams argument; null yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((ConstantVoltageParams)obj);
            }

            /// <summary>
            /// Used by structural comparison when an outer value supplies its comparer; the
            /// comparer matters only for NaN fields.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ConstantVoltageParams constantVoltageParams = (ConstantVoltageParams)obj;
                if (constantVoltageParams != null)
                {
                    return this.CompareFields(constantVoltageParams, comp);
                }
                return 1;
            }

            /// <summary>
            /// Same combining step as the other record, applied to phaseFactor, then
            /// electrodeDistance, then voltage, so changing any one field changes the input to
            /// every later step.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._phaseFactor) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._electrodeDistance) + ((num << 6) + (num >> 2)));
                return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._voltage) + ((num << 6) + (num >> 2)));
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Plain == means NaN fields make this return false even against an identical record,
            /// while the typed Equals would return true.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                ConstantVoltageParams constantVoltageParams = (obj as ConstantVoltageParams);
                if (constantVoltageParams != null)
                {
                    return this._voltage == constantVoltageParams._voltage && this._electrodeDistance == constantVoltageParams._electrodeDistance && this._phaseFactor == constantVoltageParams._phaseFactor;
                }
                return false;
            }

            /// <summary>
            /// Field-by-field FieldEquals in declaration order; null gives false.
            /// </summary>
            public bool Equals(ConstantVoltageParams obj)
            {
                if (obj != null)
                {
                    return FieldEquals(this._voltage, obj._voltage) && FieldEquals(this._electrodeDistance, obj._electrodeDistance) && FieldEquals(this._phaseFactor, obj._phaseFactor);
                }
                return false;
            }

            /// <summary>
            /// Delegates to the typed overload, keeping NaN-equals-NaN semantics for object
            /// equality.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                ConstantVoltageParams constantVoltageParams = (obj as ConstantVoltageParams);
                if (constantVoltageParams != null)
                {
                    return this.Equals(constantVoltageParams);
                }
                return false;
            }
        }

        /// Electric field parameters.
        [CompilationMapping(SourceConstructFlags.SumType)]
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public abstract partial class EFieldParams : IEquatable<EFieldParams>, IStructuralEquatable, IComparable<EFieldParams>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The internal constructor stops code outside the assembly from adding cases, so
            /// callers there build values only through NewConstantCurrent or NewConstantVoltage.
            /// </summary>
            [DebuggerNonUserCode]
            internal EFieldParams()
            {
            }

            /// <summary>
            /// Wraps the record in the ConstantCurrent case; the record is stored as given, without
            /// checks.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static EFieldParams NewConstantCurrent(ConstantCurrentParams item)
            {
                return new EFieldParams.ConstantCurrent(item);
            }

            /// <summary>
            /// A type test on the concrete case class.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsConstantCurrent
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is EFieldParams.ConstantCurrent;
                }
            }

            /// <summary>
            /// Wraps the record in the ConstantVoltage case.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static EFieldParams NewConstantVoltage(ConstantVoltageParams item)
            {
                return new EFieldParams.ConstantVoltage(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsConstantVoltage
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is EFieldParams.ConstantVoltage;
                }
            }

            /// <summary>
            /// Case number used for ordering and hashing: 1 for ConstantVoltage and 0 otherwise,
            /// which among the two cases declared here means ConstantCurrent.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    int result;
                    if (this is EFieldParams.ConstantVoltage)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = 0;
                    }
                    return result;
                }
            }

            /// <summary>
            /// Feeds the DebuggerDisplay attributes on the union and its cases, so debugger windows
            /// show the formatted value.
            /// </summary>
            [DebuggerNonUserCode]
            [SpecialName]
            internal string __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EFieldParams, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name together with its wrapped record through the F# "%+A"
            /// formatter.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<EFieldParams, string>, Unit, string, string, EFieldParams>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Ordering compares tags first, so any ConstantCurrent sorts before any
            /// ConstantVoltage; the record fields are looked at only when both sides are the same
            /// case.
            /// </summary>
            public int CompareTo(EFieldParams obj)
            {
                if (obj != null)
                {
                    int num = this.Tag;
                    int num2 = obj.Tag;
                    if (num == num2)
                    {
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        if (this is EFieldParams.ConstantCurrent)
                        {
                            EFieldParams.ConstantCurrent constantCurrent = (EFieldParams.ConstantCurrent)this;
                            EFieldParams.ConstantCurrent constantCurrent2 = (EFieldParams.ConstantCurrent)obj;
                            // Both casts succeed because the equal tags already ensured that both
                            // values are the same case.
                            return constantCurrent.item.CompareTo(constantCurrent2.item, genericComparer);
                        }
                        EFieldParams.ConstantVoltage constantVoltage = (EFieldParams.ConstantVoltage)this;
                        EFieldParams.ConstantVoltage constantVoltage2 = (EFieldParams.ConstantVoltage)obj;
                        return constantVoltage.item.CompareTo(constantVoltage2.item, genericComparer);
                    }
                    // Tag difference: ConstantCurrent against ConstantVoltage gives 0 - 1 = -1,
                    // and the reverse gives 1.
                    return num - num2;
                }
                return 1;
            }

            /// <summary>
            /// A non-EFieldParams argument throws InvalidCastException; null yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((EFieldParams)obj);
            }

            /// <summary>
            /// Same tag-first ordering, passing the caller's comparer down to the record.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                EFieldParams other = (EFieldParams)obj;
                if (other != null)
                {
                    int num = this.Tag;
                    int num2 = other.Tag;
                    if (num == num2)
                    {
                        if (this is EFieldParams.ConstantCurrent)
                        {
                            EFieldParams.ConstantCurrent constantCurrent = (EFieldParams.ConstantCurrent)this;
                            EFieldParams.ConstantCurrent constantCurrent2 = (EFieldParams.ConstantCurrent)other;
                            return constantCurrent.item.CompareTo(constantCurrent2.item, comp);
                        }
                        EFieldParams.ConstantVoltage constantVoltage = (EFieldParams.ConstantVoltage)this;
                        EFieldParams.ConstantVoltage constantVoltage2 = (EFieldParams.ConstantVoltage)other;
                        return constantVoltage.item.CompareTo(constantVoltage2.item, comp);
                    }
                    return num - num2;
                }
                return 1;
            }

            /// <summary>
            /// Adds the tag's shifted mix to the record hash: tag 0 contributes (0 &lt;&lt; 6) + (0
            /// &gt;&gt; 2) = 0, tag 1 contributes 64 + 0 = 64, so the two cases hash differently
            /// even when their records happen to hash the same.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int tag;
                if (this is EFieldParams.ConstantCurrent)
                {
                    EFieldParams.ConstantCurrent constantCurrent = (EFieldParams.ConstantCurrent)this;
                    tag = 0;
                    return -1640531527 + (constantCurrent.item.GetHashCode(comp) + ((tag << 6) + (tag >> 2)));
                }
                EFieldParams.ConstantVoltage constantVoltage = (EFieldParams.ConstantVoltage)this;
                tag = 1;
                return -1640531527 + (constantVoltage.item.GetHashCode(comp) + ((tag << 6) + (tag >> 2)));
            }

            /// <summary>
            /// Uses the F# generic equality comparer, matching the default Equals.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Different cases are never equal; for the same case the records are compared with the
            /// caller's comparer, which at record level uses plain == on doubles.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                EFieldParams other = obj as EFieldParams;
                if (other != null)
                {
                    if (this.Tag == other.Tag)
                    {
                        if (this is EFieldParams.ConstantCurrent)
                        {
                            EFieldParams.ConstantCurrent constantCurrent = (EFieldParams.ConstantCurrent)this;
                            EFieldParams.ConstantCurrent constantCurrent2 = (EFieldParams.ConstantCurrent)other;
                            return constantCurrent.item.Equals(constantCurrent2.item, comp);
                        }
                        EFieldParams.ConstantVoltage constantVoltage = (EFieldParams.ConstantVoltage)this;
                        EFieldParams.ConstantVoltage constantVoltage2 = (EFieldParams.ConstantVoltage)other;
                        return constantVoltage.item.Equals(constantVoltage2.item, comp);
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Typed equality: tags must match, then the records are compared by their typed
            /// Equals, so NaN fields compare equal here.
            /// </summary>
            public bool Equals(EFieldParams obj)
            {
                if (obj != null)
                {
                    if (this.Tag == obj.Tag)
                    {
                        if (this is EFieldParams.ConstantCurrent)
                        {
                            EFieldParams.ConstantCurrent constantCurrent = (EFieldParams.ConstantCurrent)this;
                            EFieldParams.ConstantCurrent constantCurrent2 = (EFieldParams.ConstantCurrent)obj;
                            return constantCurrent.item.Equals(constantCurrent2.item);
                        }
                        EFieldParams.ConstantVoltage constantVoltage = (EFieldParams.ConstantVoltage)this;
                        EFieldParams.ConstantVoltage constantVoltage2 = (EFieldParams.ConstantVoltage)obj;
                        return constantVoltage.item.Equals(constantVoltage2.item);
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Delegates to the typed overload; a null argument or one of another type gives false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                EFieldParams other = obj as EFieldParams;
                if (other != null)
                {
                    return this.Equals(other);
                }
                return false;
            }

            /// Parameters for a constant current e-field.
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ConstantCurrent : EFieldParams
            {
                /// <summary>
                /// The wrapped record, fixed at construction and exposed through Item.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly ConstantCurrentParams item;

                [DebuggerNonUserCode]
                internal ConstantCurrent(ConstantCurrentParams item)
                {
                    this.item = item;
                }

                /// <summary>
                /// The CompilationMapping attribute marks this as field 0 of union case 0.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public ConstantCurrentParams Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// Parameters for a constant voltage e-field.
            [Serializable]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ConstantVoltage : EFieldParams
            {
                /// <summary>
                /// The wrapped record for this case; readonly, so the case object never changes
                /// which record it holds.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly ConstantVoltageParams item;

                [DebuggerNonUserCode]
                internal ConstantVoltage(ConstantVoltageParams item)
                {
                    this.item = item;
                }

                /// <summary>
                /// The CompilationMapping attribute marks this as field 0 of union case 1.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public ConstantVoltageParams Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }
        }
    }
}
