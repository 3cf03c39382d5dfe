/*
 * Defines immutable records for peak values and for a bundle of raw points, three peak arrays and
 * fit values, plus a four-case severity type and a violation record that carries it. Each type
 * supports F# structural equality, hashing, ordering and %+A printing. Values are set once through
 * constructors and read through getter properties, and nothing in this file writes them
 * afterwards. Equality and ordering walk fields in declaration order and stop at the first
 * difference, while hashing folds the fields into one accumulator in reverse order. Severity cases
 * are shared instances told apart by an integer tag, and violations order first by that tag, then
 * ordinally by name and details.
 */
using Microsoft.FSharp.Core;
using System;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class PeakValue : IEquatable<PeakValue>, IComparable<PeakValue>, System.Collections.IStructuralEquatable, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Stores the eight arguments in bnk through bnr in argument order, without any
            /// validation. NaN, negative or out-of-range values, such as a negative
            /// firstRawDataIndex or numRawDataPoints, are kept exactly as given.
            /// </summary>
            public PeakValue(double pctIntensity, double pctMass, double pctNumber, double decayTime, double radius, int firstRawDataIndex, int numRawDataPoints, double pctPolyDisp)
            {
                this.bnk = pctIntensity;
                this.bnl = pctMass;
                this.bnm = pctNumber;
                this.bnn = decayTime;
                this.bno = radius;
                this.bnp = firstRawDataIndex;
                this.bnq = numRawDataPoints;
                this.bnr = pctPolyDisp;
            }

            /// <summary>
            /// Read-only access to the eighth constructor argument, which is field index 7 and the
            /// last field in the record's declaration order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public double pctPolyDisp
            {
                get
                {
                    return this.bnr;
                }
            }

            /// <summary>
            /// Uses F#'s %+A structured formatting, so the text shows the whole record with its
            /// field names rather than just the type name.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PeakValue, string>>(new PrintfFormat<FSharpFunc<PeakValue, string>, Unit, string, string, PeakValue>("%+A")).Invoke(this);
            }

            /// <summary>
            /// For any non-null receiver the result is whatever Shared.bkb returns, even when obj
            /// is null. The null-receiver branch ranks null before any value and equal to another
            /// null.
            /// </summary>
            public int CompareTo(PeakValue obj)
            {
                if (this != null)
                {
                    return Shared.bkb(this, obj, null);
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// Casts to PeakValue and forwards to the typed overload, so an argument of another
            /// type throws InvalidCastException at the cast.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((PeakValue)obj);
            }

            /// <summary>
            /// Orders by bnk, then by bnl, and hands any remaining decision to Shared.bkd. A
            /// non-null receiver against a null argument returns 1, and a null receiver against a
            /// non-null argument returns -1.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                // The cast runs before any null check, so a wrongly typed obj fails here before
                // any field is read.
                PeakValue other = (PeakValue)obj;
                if (this != null)
                {
                    if ((PeakValue)obj != null)
                    {
                        double left = this.bnk;
                        double right = other.bnk;
                        int intensityOrder;
                        // The <, > and == tests settle every ordinary pair of doubles, and only
                        // when one side is NaN do all three fail and comp decides. Example: 2.0 vs
                        // 5.0 gives -1 at once; 3.0 vs 3.0 gives 0 and moves on to bnl; 3.0 vs NaN
                        // falls through to comp.
                        if (left < right)
                        {
                            intensityOrder = -1;
                        }
                        else if (left > right)
                        {
                            intensityOrder = 1;
                        }
                        else
                        {
                            if (left == right)
                            {
                                intensityOrder = 0;
                            }
                            else
                            {
                                intensityOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, left, right);
                            }
                        }

                        // Any nonzero intensity order is final, so bnl is looked at only when bnk
                        // ties.
                        if (intensityOrder < 0)
                        {
                            return intensityOrder;
                        }
                        else
                        {
                            if (intensityOrder > 0)
                            {
                                return intensityOrder;
                            }
                            else
                            {
                                // On a bnk tie, the same three-way test is repeated on bnl,
                                // reusing the left and right locals.
                                left = this.bnl;
                                right = other.bnl;
                                int massOrder;
                                if (left < right)
                                {
                                    massOrder = -1;
                                }
                                else if (left > right)
                                {
                                    massOrder = 1;
                                }
                                else
                                {
                                    if (left == right)
                                    {
                                        massOrder = 0;
                                    }
                                    else
                                    {
                                        massOrder = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, left, right);
                                    }
                                }

                                // A negative mass order is returned at once. A zero or positive
                                // value is not returned here but is passed on.
                                if (massOrder < 0)
                                {
                                    return massOrder;
                                }
                                else
                                {
                                    // Shared.bkd receives comp, both records and massOrder, which
                                    // at this point is zero or greater: 0 on a tie and positive
                                    // when this record's bnl is larger.
                                    return Shared.bkd(comp, this, other, massOrder, null);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-null receiver ranks after a null argument.
                        return 1;
                    }
                }
                else
                {
                    if ((PeakValue)obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// The hash of a non-null record is left entirely to Shared.bke, which receives comp; a
            /// null receiver hashes to 0.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    return Shared.bke(comp, this, null);
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Passes F#'s generic equality comparer, so the parameterless hash equals the
            /// comparer-based hash computed with that default comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// comp is received but not passed on: only this and obj go to Shared.bkf, so this
            /// method's answer does not depend on comp.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    return Shared.bkf(this, obj, null);
                }
                else
                {
                    return (obj == null);
                }
            }

            /// <summary>
            /// Checks bnk, bnl and bnm here, in that order, and leaves the rest to Shared.bkg,
            /// returning false at the first field that differs. A null obj with a non-null receiver
            /// is false.
            /// </summary>
            public bool Equals(PeakValue obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        double left = this.bnk;
                        double right = obj.bnk;
                        bool intensityEqual;
                        // Two NaNs count as equal here. If left == right they match; otherwise
                        // left != left is true only when left is NaN, and then right must also be
                        // NaN. Example: NaN vs NaN gives true, 1.5 vs NaN gives false, 1.5 vs 1.5
                        // gives true.
                        if (left == right)
                        {
                            intensityEqual = true;
                        }
                        else if (left != left)
                        {
                            intensityEqual = (right != right);
                        }
                        else
                        {
                            intensityEqual = false;
                        }

                        if (intensityEqual)
                        {
                            // Reached only when the bnk values matched; bnl gets the same
                            // NaN-aware test.
                            left = this.bnl;
                            right = obj.bnl;
                            bool massEqual;
                            if (left == right)
                            {
                                massEqual = true;
                            }
                            else if (left != left)
                            {
                                massEqual = (right != right);
                            }
                            else
                            {
                                massEqual = false;
                            }

                            if (massEqual)
                            {
                                // Reached only after bnk and bnl matched; bnm is the third and
                                // last double tested in this method.
                                left = this.bnm;
                                right = obj.bnm;
                                bool numberEqual;
                                if (left == right)
                                {
                                    numberEqual = true;
                                }
                                else if (left != left)
                                {
                                    numberEqual = (right != right);
                                }
                                else
                                {
                                    numberEqual = false;
                                }

                                if (numberEqual)
                                {
                                    // Shared.bkg sees the pair only after the first three doubles
                                    // match, and its result is returned unchanged.
                                    return Shared.bkg(this, obj, null);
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

                // Reached only when the receiver is null: the result is true exactly when obj is
                // null too.
                return (obj == null);
            }

            /// <summary>
            /// A null obj, or one of another type, gives false without reaching the typed overload.
            /// Otherwise the typed Equals decides, including its NaN-equals-NaN rule.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                PeakValue other = obj as PeakValue;
                if (other != null)
                {
                    return this.Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Holds five arrays by reference exactly as passed. Writes to their elements, whether by
        /// the caller or through the getters, show up in this record's equality, ordering and hash.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class RegularizationResults : IEquatable<RegularizationResults>, IComparable<RegularizationResults>, System.Collections.IStructuralEquatable, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// bns through bnw hold the five constructor arguments in order. They are hidden from
            /// the debugger view, which shows the named properties instead.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal RawResultDataPoint[] bns;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal PeakValue[] bnt;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal PeakValue[] bnu;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal PeakValue[] bnv;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double[] bnw;

            /// <summary>
            /// Null arrays are accepted and stored unchanged, and no length relation between the
            /// arrays is checked.
            /// </summary>
            public RegularizationResults(RawResultDataPoint[] rawResults, PeakValue[] intensityPeaks, PeakValue[] massPeaks, PeakValue[] numberPeaks, double[] fitValues)
            {
                this.bns = rawResults;
                this.bnt = intensityPeaks;
                this.bnu = massPeaks;
                this.bnv = numberPeaks;
                this.bnw = fitValues;
            }

            /// <summary>
            /// Returns the stored array itself, not a copy, so element writes through it change
            /// this record.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public RawResultDataPoint[] rawResults
            {
                get
                {
                    return this.bns;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public PeakValue[] intensityPeaks
            {
                get
                {
                    return this.bnt;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public PeakValue[] massPeaks
            {
                get
                {
                    return this.bnu;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public PeakValue[] numberPeaks
            {
                get
                {
                    return this.bnv;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public double[] fitValues
            {
                get
                {
                    return this.bnw;
                }
            }

            /// <summary>
            /// Formats with %+A, which prints the contents of all five arrays with their field
            /// names.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RegularizationResults, string>>(new PrintfFormat<FSharpFunc<RegularizationResults, string>, Unit, string, string, RegularizationResults>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Between two non-null records the order comes from Shared.bkh. A null argument ranks
            /// below a non-null receiver, and a null receiver ranks below a non-null argument.
            /// </summary>
            public int CompareTo(RegularizationResults obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return Shared.bkh(this, obj, null);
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
                    else
                    {
                        return 0;
                    }
                }
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((RegularizationResults)obj);
            }

            /// <summary>
            /// Follows the same null rules as the typed overload, but the non-null case comes from
            /// Shared.bki, which also receives comp. A wrongly typed obj throws at the cast.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                RegularizationResults other = (RegularizationResults)obj;
                if (this != null)
                {
                    if ((RegularizationResults)obj != null)
                    {
                        return Shared.bki(comp, this, other, null);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((RegularizationResults)obj != null)
                    {
                        return -1;
                    }

                    return 0;
                }
            }

            /// <summary>
            /// Folds the five array hashes into acc from the last field back to the first, bnw down
            /// to bns. Each step computes -1640531527 + h + (acc &lt;&lt; 6) + (acc &gt;&gt; 2),
            /// where h is the comp-based hash of that field. Example: with acc = 0, the first step
            /// yields -1640531527 + hash(bnw); the next step shifts that value both ways before
            /// adding hash(bnv). Sums wrap on overflow in C#'s default unchecked context.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int acc = 0;
                    acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, this.bnw) + ((acc << 6) + (acc >> 2)));
                    acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PeakValue[]>(comp, this.bnv) + ((acc << 6) + (acc >> 2)));
                    acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PeakValue[]>(comp, this.bnu) + ((acc << 6) + (acc >> 2)));
                    acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<PeakValue[]>(comp, this.bnt) + ((acc << 6) + (acc >> 2)));
                    acc = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<RawResultDataPoint[]>(comp, this.bns) + ((acc << 6) + (acc >> 2)));
                    return acc;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Uses F#'s generic equality comparer, so the result matches the comparer overload
            /// called with that comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares the five arrays in declaration order through comp, as F# structural
            /// equality does for arrays, and returns false at the first mismatch. An obj that is
            /// not a RegularizationResults, or is null, gives false.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    RegularizationResults other = obj as RegularizationResults;
                    if (other != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<RawResultDataPoint[]>(comp, this.bns, other.bns))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PeakValue[]>(comp, this.bnt, other.bnt))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PeakValue[]>(comp, this.bnu, other.bnu))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<PeakValue[]>(comp, this.bnv, other.bnv))
                                    {
                                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, this.bnw, other.bnw);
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
                    return (obj == null);
                }
            }

            /// <summary>
            /// Uses the same field order as the comparer overload, but with the ER form of F#
            /// generic equality. Under that form a NaN equals another NaN when doubles such as the
            /// elements of bnw are compared.
            /// </summary>
            public bool Equals(RegularizationResults obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // bns is compared first, so a mismatch there skips all three peak arrays
                        // and the fit values.
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<RawResultDataPoint[]>(this.bns, obj.bns))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<PeakValue[]>(this.bnt, obj.bnt))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<PeakValue[]>(this.bnu, obj.bnu))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<PeakValue[]>(this.bnv, obj.bnv))
                                    {
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double[]>(this.bnw, obj.bnw);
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
                        // obj is null, this is not, therefore they are not equal
                        return false;
                    }
                }

                // reference compare, so obj is null iff this is null
                return (obj == null);
            }

            /// <summary>
            /// A null obj, or one of another type, gives false. Otherwise the typed overload
            /// decides with ER equality.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                RegularizationResults other = obj as RegularizationResults;
                if (other != null)
                {
                    return this.Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// A four-case union with no payload. Each case is one shared instance holding a tag, and
        /// every comparison, equality test and hash below uses only that tag.
        /// </summary>
        [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class DataQualitySeverity : IEquatable<DataQualitySeverity>, IComparable<DataQualitySeverity>, System.Collections.IStructuralEquatable, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Tag 0 is Good, 1 is Caution, 2 is Error and 3 is Unknown. It is readonly, so an
            /// instance never changes case.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// The case properties hand out these shared instances, so every read of Good returns
            /// the same object. Equality still goes by tag rather than by reference.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DataQualitySeverity _unique_Good = new DataQualitySeverity(0);

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DataQualitySeverity _unique_Caution = new DataQualitySeverity(1);

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DataQualitySeverity _unique_Error = new DataQualitySeverity(2);

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly DataQualitySeverity _unique_Unknown = new DataQualitySeverity(3);

            /// <summary>
            /// Callable only inside the assembly. The tag is stored without a range check, although
            /// the four shared instances use 0 to 3.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal DataQualitySeverity(int _tag)
            {
                this._tag = _tag;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static DataQualitySeverity Good
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_Good;
                }
            }

            /// <summary>
            /// Tests the tag rather than identity with the shared instance, so any instance whose
            /// tag is 0 counts as Good.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsGood
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 0;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static DataQualitySeverity Caution
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get
                {
                    return _unique_Caution;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsCaution
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 1;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static DataQualitySeverity Error
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get
                {
                    return _unique_Error;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsError
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 2;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static DataQualitySeverity Unknown
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get
                {
                    return _unique_Unknown;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsUnknown
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.Tag == 3;
                }
            }

            /// <summary>
            /// The raw tag, whose value the ordering and hashing below rely on.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._tag;
                }
            }

            /// <summary>
            /// Backs the DebuggerDisplay attribute on the type, using the %+0.8A format instead of
            /// ToString's %+A.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataQualitySeverity, string>>(new PrintfFormat<FSharpFunc<DataQualitySeverity, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataQualitySeverity, string>>(new PrintfFormat<FSharpFunc<DataQualitySeverity, string>, Unit, string, string, DataQualitySeverity>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by tag difference, so Good &lt; Caution &lt; Error &lt; Unknown. Example:
            /// Error (2) against Good (0) returns 2, and Good against Error returns -2. Callers
            /// should test only the sign, not expect -1, 0 or 1.
            /// </summary>
            public int CompareTo(DataQualitySeverity obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int tag1 = this._tag;
                        int tag2 = obj._tag;
                        if (tag1 == tag2)
                        {
                            return 0;
                        }
                        else
                        {
                            return tag1 - tag2;
                        }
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
                    else
                    {
                        return 0;
                    }
                }
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((DataQualitySeverity)obj);
            }

            /// <summary>
            /// comp is not consulted, so the result is the same tag difference as the typed
            /// overload. A wrongly typed obj throws at the cast before any null check.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                DataQualitySeverity other = (DataQualitySeverity)obj;
                if (this != null)
                {
                    if ((DataQualitySeverity)obj != null)
                    {
                        int thisTag = this._tag;
                        int otherTag = other._tag;
                        if (thisTag == otherTag)
                        {
                            return 0;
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
                    if ((DataQualitySeverity)obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// The hash is the tag itself, 0 to 3 for the shared instances, so Good and a null
            /// receiver both hash to 0. comp is ignored.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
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
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    // The same reference returns true at once. Otherwise obj must be a
                    // DataQualitySeverity with an equal tag, and comp plays no part.
                    return object.ReferenceEquals(this, obj) ? true : (obj is DataQualitySeverity ? this._tag == ((DataQualitySeverity)obj)._tag : false);
                }
                else
                {
                    return (obj == null);
                }
            }

            /// <summary>
            /// Maps the cases to 0 through 3, matching their tags. A tag outside that range falls
            /// through every test and returns 0, the same as Good.
            /// </summary>
            public int ToInt()
            {
                if (this.IsGood)
                {
                    return 0;
                }
                else if (this.IsCaution)
                {
                    return 1;
                }
                else if (this.IsError)
                {
                    return 2;
                }
                else if (this.IsUnknown)
                {
                    return 3;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Equal exactly when the tags match, for example Caution vs Caution. A non-null
            /// receiver against null is false.
            /// </summary>
            public bool Equals(DataQualitySeverity obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int tag1 = this._tag;
                        int tag2 = obj._tag;
                        return tag1 == tag2;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return (obj == null);
                }
            }

            /// <summary>
            /// A null obj, or one of another type, gives false before the tag comparison.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                DataQualitySeverity other = obj as DataQualitySeverity;
                if (other != null)
                {
                    return this.Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class DataQualityViolation : IEquatable<DataQualityViolation>, IComparable<DataQualityViolation>, System.Collections.IStructuralEquatable, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// bnx, bny and bnz hold severity, name and details as passed. Null strings are stored
            /// unchanged, and a null severity is not rejected.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal DataQualitySeverity bnx;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal string bny;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal string bnz;

            /// <summary>
            /// Stores the three arguments in order without checks.
            /// </summary>
            public DataQualityViolation(DataQualitySeverity severity, string name, string details)
            {
                this.bnx = severity;
                this.bny = name;
                this.bnz = details;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public DataQualitySeverity severity
            {
                get
                {
                    return this.bnx;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string name
            {
                get
                {
                    return this.bny;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string details
            {
                get
                {
                    return this.bnz;
                }
            }

            /// <summary>
            /// Formats with %+A, which prints the severity case and both strings with their field
            /// names.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataQualityViolation, string>>(new PrintfFormat<FSharpFunc<DataQualityViolation, string>, Unit, string, string, DataQualityViolation>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by severity tag, then by name, then by details, with the strings compared
            /// ordinally: case-sensitive, by character code, and independent of culture. Example:
            /// Caution vs Error returns -1 from the severity step. With equal severities, the names
            /// "Mass" and "mass" give a negative result because 'M' (77) is below 'm' (109).
            /// </summary>
            public int CompareTo(DataQualityViolation obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // The severity comparer overload ignores this comparer, so severity order
                        // is the plain tag difference.
                        System.Collections.IComparer comparer = LanguagePrimitives.GenericComparer;
                        DataQualitySeverity thisSeverity = this.bnx;
                        DataQualitySeverity otherSeverity = obj.bnx;
                        int severityOrder = thisSeverity.CompareTo(otherSeverity, comparer);
                        if (severityOrder < 0)
                        {
                            return severityOrder;
                        }
                        else
                        {
                            if (severityOrder > 0)
                            {
                                return severityOrder;
                            }
                            else
                            {
                                // string.CompareOrdinal ranks a null string before any non-null
                                // one and treats two nulls as equal, so null names order rather
                                // than throw.
                                int nameOrder = string.CompareOrdinal(this.bny, obj.bny);
                                if (nameOrder < 0)
                                {
                                    return nameOrder;
                                }
                                else
                                {
                                    if (nameOrder > 0)
                                    {
                                        return nameOrder;
                                    }
                                    else
                                    {
                                        // Details decide only when severity and name both tie, and
                                        // the ordinal result is returned as is.
                                        return string.CompareOrdinal(this.bnz, obj.bnz);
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
                    if (obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo((DataQualityViolation)obj);
            }

            /// <summary>
            /// Uses the same three-step order as the typed overload, with comp passed to the
            /// severity step, which does not use it. A wrongly typed obj throws at the cast.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                DataQualityViolation other = (DataQualityViolation)obj;
                if (this != null)
                {
                    if ((DataQualityViolation)obj != null)
                    {
                        DataQualitySeverity thisSeverity = this.bnx;
                        DataQualitySeverity otherSeverity = other.bnx;
                        int severityOrder = thisSeverity.CompareTo(otherSeverity, comp);
                        if (severityOrder < 0)
                        {
                            return severityOrder;
                        }
                        else
                        {
                            if (severityOrder > 0)
                            {
                                return severityOrder;
                            }
                            else
                            {
                                int nameOrder = string.CompareOrdinal(this.bny, other.bny);
                                if (nameOrder < 0)
                                {
                                    return nameOrder;
                                }
                                else
                                {
                                    if (nameOrder > 0)
                                    {
                                        return nameOrder;
                                    }
                                    else
                                    {
                                        return string.CompareOrdinal(this.bnz, other.bnz);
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
                    if ((DataQualityViolation)obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// Folds details, then name, then the severity hash, which is the tag, using the same
            /// step as RegularizationResults. Null strings contribute 0, and the strings use their
            /// own GetHashCode rather than comp. Example: with null details, the first step yields
            /// -1640531527.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int acc = 0;
                    acc = -1640531527 + ((((object)this.bnz) != null ? ((object)this.bnz).GetHashCode() : 0) + ((acc << 6) + (acc >> 2)));
                    acc = -1640531527 + ((((object)this.bny) != null ? ((object)this.bny).GetHashCode() : 0) + ((acc << 6) + (acc >> 2)));
                    acc = -1640531527 + (this.bnx.GetHashCode(comp) + ((acc << 6) + (acc >> 2)));
                    return acc;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Uses F#'s generic equality comparer, so the value matches the comparer overload with
            /// that comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
        }
    }
}
