/*
 * Declares the message and data types grouped under Shared. These are two debugger views for
 * ExperimentStoreRequestMsg cases, a one-case response that carries a list of Experiment values,
 * two record types (HeatmapCoordinate and SankeyBranch), and a four-case AnalyticsStoreRequestMsg
 * union. The attributes come from FSharp.Core. Each record and the response implement structural
 * equality, hashing and ordering by walking their fields in a fixed order, with nulls sorting
 * first. Text output for ToString and the debugger goes through FSharp.Core's printf-style %A
 * formatting rather than through per-field code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway;

public static partial class Shared
{
    public abstract partial class ExperimentStoreRequestMsg : IEquatable<ExperimentStoreRequestMsg>, IStructuralEquatable, IComparable<ExperimentStoreRequestMsg>, IComparable, IStructuralComparable
    {
        internal partial class LoadWellImageDebugTypeProxy
        {
            /// <summary>
            /// Marks query as field 1 of union case 4 for FSharp.Core reflection. The getter reads
            /// _query straight off the wrapped case object, so the debugger shows the case payload
            /// as one named property instead of the case's internal fields.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public MeasurementsQuery query
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj._query;
                }
            }
        }

        /// <summary>
        /// Debugger view for the CancelExperimentLoad case. It wraps a single case instance and
        /// surfaces its one field, instType.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class CancelExperimentLoadDebugTypeProxy
        {
            /// <summary>
            /// Hidden from the debugger so that expanding the proxy shows only instType and not the
            /// wrapper field itself.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal ExperimentStoreRequestMsg.CancelExperimentLoad _obj;

            [global::System.Diagnostics.DebuggerNonUserCode]
            public CancelExperimentLoadDebugTypeProxy(ExperimentStoreRequestMsg.CancelExperimentLoad obj)
            {
                // Stores the case instance as given, with no null check. A null here only shows up
                // when instType is read, and the getter then throws.
                this._obj = obj;
            }

            /// <summary>
            /// Marks instType as field 0 of union case 5, which tells FSharp.Core reflection where
            /// this value sits in the union.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public InstrumentType instType
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj._instType;
                }
            }
        }
    }

    /// <summary>
    /// One-case union that wraps an FSharpList of Experiment. Because there is only one case, Tag
    /// is fixed at 0, and equality, hashing and ordering all depend on the list alone.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class ExperimentStoreResponseMsg : IEquatable<ExperimentStoreResponseMsg>, IStructuralEquatable, IComparable<ExperimentStoreResponseMsg>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Readonly and written only by the constructor, so an instance's list reference cannot
        /// change after creation. Its hash therefore stays stable as long as the list's elements
        /// do.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpList<Experiment> item;

        /// <summary>
        /// Public factory for the only case. The constructor is internal, so code outside the
        /// assembly builds instances through this method.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static ExperimentStoreResponseMsg NewExperiments(FSharpList<Experiment> item)
        {
            return new ExperimentStoreResponseMsg(item);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        internal ExperimentStoreResponseMsg(FSharpList<Experiment> item)
        {
            this.item = item;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public FSharpList<Experiment> Item
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.item;
            }
        }

        /// <summary>
        /// Always 0 because there is just one case, so any switch on Tag only ever sees this value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Target of the DebuggerDisplay attribute on the class. The nq specifier there makes the
        /// debugger show the returned text without surrounding quotes.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExperimentStoreResponseMsg, string>>((PrintfFormat<FSharpFunc<ExperimentStoreResponseMsg, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<ExperimentStoreResponseMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats the whole value with FSharp.Core's %A structured printing using the + flag. The
        /// exact text depends on FSharp.Core and on Experiment's own formatting.
        /// </summary>
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExperimentStoreResponseMsg, string>>((PrintfFormat<FSharpFunc<ExperimentStoreResponseMsg, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<ExperimentStoreResponseMsg, string>, Unit, string, string, ExperimentStoreResponseMsg>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders two responses by comparing their lists structurally through FSharp.Core's
        /// GenericComparer. Experiment elements are therefore compared by that comparer as well.
        /// </summary>
        public int CompareTo(ExperimentStoreResponseMsg obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    IComparer comp = LanguagePrimitives.GenericComparer;
                    return this.item.CompareTo((object)obj.item, comp);
                }

                // A null argument sorts before any instance, so this returns 1. The else branch
                // mirrors this case: null against an instance gives -1, and two nulls tie at 0.
                return 1;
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
        /// The cast throws InvalidCastException for a non-null object of another type. A null
        /// argument passes through the cast and yields 1 from the typed overload.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((ExperimentStoreResponseMsg)obj);
        }

        /// <summary>
        /// Same ordering rule as the typed overload, but the caller's comparer is passed down to
        /// the list. That comparer then decides how the Experiment elements are ordered.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ExperimentStoreResponseMsg other = (ExperimentStoreResponseMsg)obj;
            if (this != null)
            {
                if (other != null)
                {
                    return this.item.CompareTo((object)other.item, comp);
                }

                return 1;
            }
            else
            {
                if (other != null)
                {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Starts from 0 and mixes in the list hash once. With num at 0 both shifts add nothing, so
        /// the result is -1640531527 plus the list's hash under comp.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (this.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }

            return 0;
        }

        /// <summary>
        /// Uses GenericEqualityComparer so that the plain hash agrees with the structural Equals
        /// overloads. Equal responses then land in the same dictionary bucket.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for null or for objects of another type instead of throwing. Otherwise it
        /// compares the two lists element by element with the supplied comparer.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                ExperimentStoreResponseMsg other = obj as ExperimentStoreResponseMsg;
                if (other != null)
                {
                    return this.item.Equals((object)other.item, comp);
                }

                return false;
            }
            else
            {
                return obj == null;
            }
        }

        /// <summary>
        /// Compares the lists through GenericEqualityERIntrinsic. A null argument is never equal to
        /// an instance.
        /// </summary>
        public bool Equals(ExperimentStoreResponseMsg obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Experiment>>(this.item, obj.item);
                }

                return false;
            }
            else
            {
                return obj == null;
            }
        }

        /// <summary>
        /// Other types and null give false. Everything else is handed to the typed Equals, so both
        /// entry points share one equality rule.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            ExperimentStoreResponseMsg other = obj as ExperimentStoreResponseMsg;
            if (other != null)
            {
                return this.Equals(other);
            }

            return false;
        }
    }

    /// <summary>
    /// Record holding two double coordinates. Ordering is lexicographic, X first and then Y, and
    /// hashing mixes both fields so the pairs (a,b) and (b,a) generally hash differently.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class HeatmapCoordinate : IEquatable<HeatmapCoordinate>, IStructuralEquatable, IComparable<HeatmapCoordinate>, IComparable, IStructuralComparable
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _normalizedX;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _normalizedY;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public double normalizedX
        {
            get
            {
                return this._normalizedX;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public double normalizedY
        {
            get
            {
                return this._normalizedY;
            }
        }

        /// <summary>
        /// Stores both values unchecked. NaN, infinities and values outside any particular range
        /// are accepted as given.
        /// </summary>
        public HeatmapCoordinate(double normalizedX, double normalizedY)
        {
            this._normalizedX = normalizedX;
            this._normalizedY = normalizedY;
        }

        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<HeatmapCoordinate, string>>((PrintfFormat<FSharpFunc<HeatmapCoordinate, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<HeatmapCoordinate, string>, Unit, string, string, HeatmapCoordinate>("%+A")).Invoke(this);
        }

        /// <summary>
        /// X decides the order unless the two X values are equal; only then is Y consulted.
        /// Example: (0.2, 0.9) against (0.3, 0.1) returns -1 from X alone, without reading Y.
        /// </summary>
        public int CompareTo(HeatmapCoordinate obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    IComparer comp = LanguagePrimitives.GenericComparer;
                    double num2 = this._normalizedX;
                    double num3 = obj._normalizedX;
                    // The <, > and == chain settles all ordinary values. Only when a NaN is
                    // involved does every test fail, and then FSharp.Core's generic comparison
                    // with comp decides.
                    int num = (num2 < num3) ? (-1) : ((num2 > num3) ? 1 : ((num2 == num3) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num2, num3)));
                    if (num != 0)
                    {
                        return num;
                    }

                    // Repeats the X step for Y, with the same fallback to FSharp.Core when a NaN
                    // defeats all three tests.
                    comp = LanguagePrimitives.GenericComparer;
                    num2 = this._normalizedY;
                    num3 = obj._normalizedY;
                    if (num2 < num3)
                    {
                        return -1;
                    }

                    if (num2 > num3)
                    {
                        return 1;
                    }

                    if (num2 == num3)
                    {
                        return 0;
                    }

                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num2, num3);
                }

                return 1;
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
            return this.CompareTo((HeatmapCoordinate)obj);
        }

        /// <summary>
        /// Same lexicographic rule as the typed CompareTo. The difference is that NaN cases use the
        /// caller's comparer instead of GenericComparer.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            HeatmapCoordinate other = (HeatmapCoordinate)obj;
            if (this != null)
            {
                if (other != null)
                {
                    double num2 = this._normalizedX;
                    double num3 = other._normalizedX;
                    int num = (num2 < num3) ? (-1) : ((num2 > num3) ? 1 : ((num2 == num3) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num2, num3)));
                    if (num != 0)
                    {
                        return num;
                    }

                    num2 = this._normalizedY;
                    num3 = other._normalizedY;
                    if (num2 < num3)
                    {
                        return -1;
                    }

                    if (num2 > num3)
                    {
                        return 1;
                    }

                    if (num2 == num3)
                    {
                        return 0;
                    }

                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num2, num3);
                }

                return 1;
            }
            else
            {
                if (other != null)
                {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Hashes Y first and then X, each through FSharp.Core generic hashing with comp. After Y,
        /// num is -1640531527 plus the Y hash; the X step then also adds num shifted left 6 and
        /// right 2. Because of that, swapping the two values generally changes the result.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._normalizedY) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._normalizedX) + ((num << 6) + (num >> 2)));
                return num;
            }

            return 0;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses plain == on both fields and does not use comp. A NaN in either field makes this
        /// return false, even when the object is compared with itself.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                HeatmapCoordinate other = obj as HeatmapCoordinate;
                if (other != null)
                {
                    if (this._normalizedX == other._normalizedX)
                    {
                        return this._normalizedY == other._normalizedY;
                    }

                    return false;
                }

                return false;
            }
            else
            {
                return obj == null;
            }
        }

        /// <summary>
        /// A field counts as matching when the values are == or when both are NaN, since x != x
        /// holds only for NaN. For example, (NaN, 0.5) equals (NaN, 0.5) through this overload.
        /// </summary>
        public bool Equals(HeatmapCoordinate obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    double num = this._normalizedX;
                    double num2 = obj._normalizedX;
                    if (((num == num2) ? true : ((num != num) && (num2 != num2))) && (((num = this._normalizedY) == (num2 = obj._normalizedY)) ? true : ((num != num) && (num2 != num2))))
                    {
                        return true;
                    }

                    return false;
                }

                return false;
            }
            else
            {
                return obj == null;
            }
        }

        /// <summary>
        /// Routes object equality through the typed Equals, so Equals(object) follows the rule that
        /// treats two NaN values as equal.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            HeatmapCoordinate other = obj as HeatmapCoordinate;
            if (other != null)
            {
                return this.Equals(other);
            }

            return false;
        }
    }

    /// <summary>
    /// Record holding from, to and weight. It is ordered by from, then by to (both ordinal), then
    /// by weight, and two branches are equal only when all three fields match.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SankeyBranch : IEquatable<SankeyBranch>, IStructuralEquatable, IComparable<SankeyBranch>, IComparable, IStructuralComparable
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string _from;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string _to;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int _weight;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string from
        {
            get
            {
                return this._from;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string to
        {
            get
            {
                return this._to;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int weight
        {
            get
            {
                return this._weight;
            }
        }

        /// <summary>
        /// Stores the values as given. Null strings and zero or negative weights are all accepted.
        /// </summary>
        public SankeyBranch(string from, string to, int weight)
        {
            this._from = from;
            this._to = to;
            this._weight = weight;
        }

        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SankeyBranch, string>>((PrintfFormat<FSharpFunc<SankeyBranch, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<SankeyBranch, string>, Unit, string, string, SankeyBranch>("%+A")).Invoke(this);
        }

        /// <summary>
        /// String order is ordinal, by UTF-16 code unit, so culture and case rules play no part:
        /// "B" sorts before "a". string.CompareOrdinal also places a null string before any
        /// non-null one.
        /// </summary>
        public int CompareTo(SankeyBranch obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int num = string.CompareOrdinal(this._from, obj._from);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = string.CompareOrdinal(this._to, obj._to);
                    if (num != 0)
                    {
                        return num;
                    }

                    int num2 = this._weight;
                    int num3 = obj._weight;
                    // Yields -1, 0 or 1 without subtracting the weights. For example, 3 against 7
                    // gives 0 - 1 = -1, and extreme pairs such as int.MinValue against 1 cannot
                    // overflow into the wrong sign.
                    return ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
                }

                return 1;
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
            return this.CompareTo((SankeyBranch)obj);
        }

        /// <summary>
        /// The comp argument is not used. The ordering here is the same ordinal-then-weight rule as
        /// the typed overload.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SankeyBranch other = (SankeyBranch)obj;
            if (this != null)
            {
                if (other != null)
                {
                    int num = string.CompareOrdinal(this._from, other._from);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = string.CompareOrdinal(this._to, other._to);
                    if (num != 0)
                    {
                        return num;
                    }

                    int num2 = this._weight;
                    int num3 = other._weight;
                    return ((num2 > num3) ? 1 : 0) - ((num2 < num3) ? 1 : 0);
                }

                return 1;
            }
            else
            {
                if (other != null)
                {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Folds in weight, then to, then from. Starting from 0, the first step is -1640531527 plus
        /// the weight, so a weight of 5 gives -1640531522 before the strings are mixed in.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (this._weight + ((num << 6) + (num >> 2)));
                string text = this._to;
                // String hashes come from string.GetHashCode rather than from comp, and a null
                // string contributes 0.
                int toHash = (text != null) ? text.GetHashCode() : 0;
                num = -1640531527 + (toHash + ((num << 6) + (num >> 2)));
                text = this._from;
                int fromHash = (text != null) ? text.GetHashCode() : 0;
                num = -1640531527 + (fromHash + ((num << 6) + (num >> 2)));
                return num;
            }

            return 0;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// string.Equals here is ordinal and treats two nulls as equal. The checks stop at the
        /// first field that differs, and a weight mismatch alone is enough to give false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this != null)
            {
                SankeyBranch other = obj as SankeyBranch;
                if (other != null)
                {
                    if (string.Equals(this._from, other._from))
                    {
                        if (string.Equals(this._to, other._to))
                        {
                            return this._weight == other._weight;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }
            else
            {
                return obj == null;
            }
        }

        /// <summary>
        /// Applies the same field-by-field rule as the structural overload, so the typed and the
        /// object-based equality always agree for SankeyBranch.
        /// </summary>
        public bool Equals(SankeyBranch obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    if (string.Equals(this._from, obj._from))
                    {
                        if (string.Equals(this._to, obj._to))
                        {
                            return this._weight == obj._weight;
                        }

                        return false;
                    }

                    return false;
                }

                return false;
            }
            else
            {
                return obj == null;
            }
        }

        public sealed override bool Equals(object obj)
        {
            SankeyBranch other = obj as SankeyBranch;
            if (other != null)
            {
                return this.Equals(other);
            }

            return false;
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class AnalyticsStoreRequestMsg : IEquatable<AnalyticsStoreRequestMsg>, IStructuralEquatable, IComparable<AnalyticsStoreRequestMsg>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case number shared by every case: 0 is RecordClick, 1 RecordPageChange, 2 GetHeatmap and
        /// 3 GetUserFlow, matching the UnionCase numbers on the factories. Tag and all Is*
        /// properties read only this field.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// The internal constructor keeps the set of cases closed to code outside the assembly.
        /// Each case object must pass its own number, because the Is* properties trust _tag.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AnalyticsStoreRequestMsg(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Each factory returns a nested case object typed as the base class. Callers check Tag or
        /// an Is* property before downcasting to reach the case fields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static AnalyticsStoreRequestMsg NewRecordClick(Page _page, HeatmapCoordinate _heatmapCoordinate, bool _mobile)
        {
            return new RecordClick(_page, _heatmapCoordinate, _mobile);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsRecordClick
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 0;
            }
        }

        /// <summary>
        /// Takes the source Page, then the target Page, then the mobile flag, in that order.
        /// Swapping the two pages records the opposite transition.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static AnalyticsStoreRequestMsg NewRecordPageChange(Page _from, Page to, bool _mobile)
        {
            return new RecordPageChange(_from, to, _mobile);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsRecordPageChange
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 1;
            }
        }

        /// <summary>
        /// Both query cases, this one and GetUserFlow, carry a client id; only GetHeatmap also
        /// takes a Page.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static AnalyticsStoreRequestMsg NewGetHeatmap(Page _page, bool _mobile, int _clientId)
        {
            return new GetHeatmap(_page, _mobile, _clientId);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsGetHeatmap
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 2;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static AnalyticsStoreRequestMsg NewGetUserFlow(bool _mobile, int _clientId)
        {
            return new GetUserFlow(_mobile, _clientId);
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsGetUserFlow
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.Tag == 3;
            }
        }

        /// <summary>
        /// This is the value to switch on when handling a request. It cannot change after
        /// construction because _tag is readonly.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._tag;
            }
        }

        /// <summary>
        /// Target of the DebuggerDisplay attribute on the class, using FSharp.Core %A formatting in
        /// the same way as the response type.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AnalyticsStoreRequestMsg, string>>((PrintfFormat<FSharpFunc<AnalyticsStoreRequestMsg, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<AnalyticsStoreRequestMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Formats through FSharp.Core's %A printing, so the printed form of each case, including
        /// its Page and HeatmapCoordinate fields, comes from FSharp.Core.
        /// </summary>
        public override string ToString()
        {
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AnalyticsStoreRequestMsg, string>>((PrintfFormat<FSharpFunc<AnalyticsStoreRequestMsg, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<AnalyticsStoreRequestMsg, string>, Unit, string, string, AnalyticsStoreRequestMsg>("%+A")).Invoke(this);
        }
    }
}
