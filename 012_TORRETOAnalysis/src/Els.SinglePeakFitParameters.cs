/*
 * Supplies value equality, hashing and ordering for the single-peak fit parameter record of Els,
 * working over four values read through the aliases tx, ty, tz and ua, which return fa, fb, fw and
 * fd. Both CompareTo forms order by tx first and fall through to a tie-break only when tx matches
 * exactly: the typed form calls tu, and the comparer form calls tv with the caller's comparer.
 * Equality and hashing both use all four aliases. The file also declares the fit-result interface
 * and the zeta-potential model enum.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.Analysis
{
    public static partial class Els
    {
        internal static partial class Private
        {
            internal static partial class SinglePeak
            {
                internal sealed partial class FitParameters : IEquatable<FitParameters>, IStructuralEquatable, IComparable<FitParameters>, IComparable, IStructuralComparable
                {
                    // The other pieces of Els read the fields under these names.
                    internal double tx => fa;
                    internal double ty => fb;
                    internal double tz => fw;
                    internal double ua => fd;

                    /// <summary>
                    /// Orders records by tx alone first, so two records with equal tx but different
                    /// other values are ordered by whatever tu returns. A null argument sorts
                    /// before any record, which is why this method returns 1 for it.
                    /// </summary>
                    public int CompareTo(FitParameters obj)
                    {
                        if (this == null)
                        {
                            return (obj == null) ? 0 : -1;
                        }
                        else
                        {
                            if (obj != null)
                            {
                                int num;
                                double x = tx;
                                double y = obj.tx;
                                // The three explicit tests cover every pair of ordinary doubles.
                                // The final else is reached only when x or y is NaN, since every
                                // comparison with NaN is false, and that case goes to F# generic
                                // comparison with the default generic comparer. Example: a tx of
                                // 1.5 against 2.0 returns -1 without reaching the tie-break.
                                if (x < y)
                                {
                                    num = -1;
                                }
                                else if (x > y)
                                {
                                    num = 1;
                                }
                                else if (x == y)
                                {
                                    num = 0;
                                }
                                else
                                {
                                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(LanguagePrimitives.GenericComparer, x, y);
                                }
                                // Any nonzero result is returned as it is; only an exact tx match,
                                // with num at zero, goes on to the tie-break.
                                if (num < 0)
                                {
                                    return num;
                                }
                                else if (num > 0)
                                {
                                    return num;
                                }
                                else
                                {
                                    return tu(this, obj, null);
                                }
                            }
                            else
                            {
                                return 1;
                            }
                        }
                    }

                    public int CompareTo(object obj)
                    {
                        // The cast throws InvalidCastException for an object of another type,
                        // while a null argument casts to null and the typed overload then returns
                        // 1.
                        return CompareTo((FitParameters)obj);
                    }

                    /// <summary>
                    /// Follows the same ordering as the typed CompareTo, except that NaN tx values
                    /// and the tie-break both use the caller's comparer instead of the default one.
                    /// The cast at the start throws for an argument of another type.
                    /// </summary>
                    public int CompareTo(object obj, IComparer comp)
                    {
                        FitParameters fitParameters = (FitParameters)obj;
                        if (this == null)
                        {
                            if ((FitParameters)obj == null)
                            {
                                return 0;
                            }
                            else
                            {
                                return -1;
                            }
                        }
                        else
                        {
                            if ((FitParameters)obj != null)
                            {
                                int num;
                                double x = tx;
                                double y = fitParameters.tx;
                                if (x < y)
                                {
                                    num = -1;
                                }
                                else if (x > y)
                                {
                                    num = 1;
                                }
                                else if (x == y)
                                {
                                    num = 0;
                                }
                                else
                                {
                                    num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                                }
                                if (num < 0)
                                {
                                    return num;
                                }
                                else if (num > 0)
                                {
                                    return num;
                                }
                                else
                                {
                                    return tv(comp, this, fitParameters, null);
                                }
                            }
                            else
                            {
                                return 1;
                            }
                        }
                    }

                    /// <summary>
                    /// Folds the hashes of ua, tz, ty and tx into one int, in that order. Each step
                    /// takes the running value shifted left by 6 plus the running value shifted
                    /// right by 2, adds the field's hash under comp, then adds the constant.
                    /// Starting from zero, the first step gives the constant plus the hash of ua.
                    /// Reordering the steps changes the results.
                    /// </summary>
                    public int GetHashCode(IEqualityComparer comp)
                    {
                        if (this == null)
                        {
                            return 0;
                        }
                        else
                        {
                            int num = 0;
                            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ua) + ((num << 6) + (num >> 2)));
                            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, tz) + ((num << 6) + (num >> 2)));
                            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ty) + ((num << 6) + (num >> 2)));
                            return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, tx) + ((num << 6) + (num >> 2)));
                        }
                    }

                    /// <summary>
                    /// Defaults to F#'s generic equality comparer, so hashing without a comparer
                    /// goes through the same four-field mixing.
                    /// </summary>
                    public sealed override int GetHashCode()
                    {
                        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                    }

                    /// <summary>
                    /// Compares the four aliases with the double == operator rather than through
                    /// comp. A NaN in any field therefore makes the record unequal even to itself,
                    /// and an argument that is null or of another type gives false.
                    /// </summary>
                    public bool Equals(object obj, IEqualityComparer comp)
                    {
                        int result;
                        if (this == null)
                        {
                            result = ((obj == null) ? 1 : 0);
                        }
                        else
                        {
                            FitParameters fitParameters = obj as FitParameters;
                            if (fitParameters != null)
                            {
                                result = ((tx == fitParameters.tx && (ty == fitParameters.ty && (tz == fitParameters.tz && ua == fitParameters.ua))) ? 1 : 0);
                            }
                            else
                            {
                                result = 0;
                            }
                        }
                        return result != 0;
                    }

                    /// <summary>
                    /// A null argument gives false; otherwise the result is whatever tw returns for
                    /// the pair.
                    /// </summary>
                    public bool Equals(FitParameters obj)
                    {
                        bool result;
                        if (this == null)
                        {
                            result = (obj == null);
                        }
                        else
                        {
                            if (obj != null)
                            {
                                result = tw(this, obj, null);
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        return result;
                    }

                    public sealed override bool Equals(object obj)
                    {
                        // The as-cast turns both null and objects of other types into null, which
                        // gives false before the typed Equals is reached.
                        FitParameters fitParameters = obj as FitParameters;
                        return fitParameters != null && Equals(fitParameters);
                    }
                }
            }
        }

        /// Common interface for the result of a fit. Every result shares Residual and RSquared.
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface IFitResult
        {
            double Residual { get; }

            double RSquared { get; }
        }

        /// Physical model used to relate the measurement to zeta potential.
        [Serializable]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public enum ZetaModel
        {
            /// <summary>
            /// The explicit values 0, 1 and 2 are the integers the enum holds and serializes, so
            /// renaming or reordering members without keeping these numbers changes what stored
            /// values mean.
            /// </summary>
            Smoluchowski = 0,
            Huckel = 1,
            Henry = 2,
        }
    }
}
