/*
 * Holds record types for measurement results. Values are set once in a constructor and read
 * through getter-only properties over internal backing fields. Typed Equals treats two NaN doubles
 * as equal, while Equals(object, IEqualityComparer) compares doubles with == and passes arrays and
 * nested values to the supplied comparer. Ordering tests the leading fields directly and stops at
 * the first nonzero result, and a null argument sorts before any instance. Hashes fold the fields
 * into one int with shifts and a fixed constant, and Measurement wraps its cumulant,
 * regularization, ELS and plate results in Result and Option values.
 */
namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public sealed partial class ElsResults : global::System.IEquatable<global::TORRETO.FablePoc.WebGateway.Shared.ElsResults>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.FablePoc.WebGateway.Shared.ElsResults>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Compares brs, then brt, then bru, and stops at the first mismatch. Only when all
            /// three agree does the answer come from Shared.bkv, called with both records and a
            /// null third argument. A null obj gives false.
            /// </summary>
            public bool Equals(global::TORRETO.FablePoc.WebGateway.Shared.ElsResults obj)
            {
                if ((this) != null)
                {
                    if ((obj) != null)
                    {
                        // Equal doubles match, and NaN matches only another NaN. Example: with brs
                        // NaN on both sides, left == left is false, so the second branch runs;
                        // right == right is also false, so sameFirst becomes true. NaN against 1.0
                        // gives false.
                        double left = brs;
                        double right = obj.brs;
                        bool sameFirst;

                        if (left == right)
                        {
                            sameFirst = true;
                        }
                        else if (left != left)
                        {
                            sameFirst = !(right == right);
                        }
                        else
                        {
                            sameFirst = false;
                        }

                        if (sameFirst)
                        {
                            // Reuses the same locals for brt, under the same NaN rule as brs.
                            left = brt;
                            right = obj.brt;
                            bool sameSecond;

                            if (left == right)
                            {
                                sameSecond = true;
                            }
                            else if (left != left)
                            {
                                sameSecond = !(right == right);
                            }
                            else
                            {
                                sameSecond = false;
                            }

                            if (sameSecond)
                            {
                                // EqualityComparer.Default uses ZetaPotentialModel's IEquatable
                                // implementation when there is one and Equals(object) otherwise,
                                // and it handles null on either side without throwing.
                                if (global::System.Collections.Generic.EqualityComparer<global::TORRETO.FablePoc.WebGateway.Shared.ZetaPotentialModel>.Default.Equals(bru, obj.bru))
                                {
                                    // The rest of the comparison is left to Shared.bkv, and its
                                    // answer becomes this method's answer.
                                    return global::TORRETO.FablePoc.WebGateway.Shared.bkv((this), (obj), null);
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
                    return !((obj) != null);
                }
            }

            /// <summary>
            /// The as cast turns null or any other type into null, which returns false before the
            /// typed overload runs.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                global::TORRETO.FablePoc.WebGateway.Shared.ElsResults other = obj as global::TORRETO.FablePoc.WebGateway.Shared.ElsResults;
                if (other != null)
                {
                    return Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Record of a conductivity, three double arrays and a central frequency. The constructor
        /// stores the array references as given. A caller who later writes into one of those arrays
        /// changes what this record reports, its hash and its equality.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class ElsAveragedResults : global::System.IEquatable<global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing fields are hidden from debugger views so that only the properties appear.
            /// They are internal, so the comparison and hashing code reads them directly rather
            /// than through the properties.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _conductivity;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double[] _positiveSpectrum;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double[] _negativeSpectrum;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double[] _elsFrequencies;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _centralFrequency;

            /// <summary>
            /// The Field indices 0 to 4 give each property's position in the record and follow the
            /// constructor's parameter order. Keep the two in step if fields are added or
            /// reordered.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public double conductivity { get { return _conductivity; } }

            /// <summary>
            /// Returns the stored array itself, not a copy, so writes through it reach the record.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public double[] positiveSpectrum { get { return _positiveSpectrum; } }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public double[] negativeSpectrum { get { return _negativeSpectrum; } }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            public double[] elsFrequencies { get { return _elsFrequencies; } }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
            public double centralFrequency { get { return _centralFrequency; } }
            /// <summary>
            /// Nothing is checked here: null arrays and NaN values are stored as they arrive.
            /// </summary>
            public ElsAveragedResults(double conductivity, double[] positiveSpectrum, double[] negativeSpectrum, double[] elsFrequencies, double centralFrequency)
            {
                _conductivity = conductivity;
                _positiveSpectrum = positiveSpectrum;
                _negativeSpectrum = negativeSpectrum;
                _elsFrequencies = elsFrequencies;
                _centralFrequency = centralFrequency;
            }

            /// <summary>
            /// Formats through F# printf with %+A, which prints the record structurally with its
            /// field names.
            /// </summary>
            public override string ToString()
            {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by conductivity first. Only on a conductivity tie does Shared.bkw decide,
            /// receiving both records and null. A null obj makes this record the greater, returning
            /// 1.
            /// </summary>
            public int CompareTo(global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults obj)
            {
                if ((this) != null)
                {
                    if ((obj) != null)
                    {
                        int result;
                        // This comparer is used only by the NaN fallback below.
                        System.Collections.IComparer comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        double left = _conductivity;
                        double right = obj._conductivity;

                        // These three tests settle every pair that has no NaN. A NaN on either
                        // side fails all three and falls through to FSharp.Core's generic
                        // comparison.
                        if (left < right)
                        {
                            result = -1;
                        }
                        else if (left > right)
                        {
                            result = 1;
                        }
                        else if (left == right)
                        {
                            result = 0;
                        }
                        else
                        {
                            // Example: left NaN and right 2.0 make <, > and == all false, so the
                            // generic comparer decides the order.
                            result = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, left, right);
                        }

                        // Any nonzero result ends the comparison here, and only zero passes the
                        // tie on.
                        if (result < 0)
                        {
                            return result;
                        }
                        else if (result > 0)
                        {
                            return result;
                        }
                        else
                        {
                            return global::TORRETO.FablePoc.WebGateway.Shared.bkw((this), (obj), null);
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((obj) != null)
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
            /// A direct cast: an argument of another type throws InvalidCastException. Null casts
            /// to null and returns 1 through the typed overload.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults)obj);
            }

            /// <summary>
            /// Follows the same order as the typed overload. Here the caller's comparer handles the
            /// NaN fallback and is passed on to Shared.bkx when the conductivities tie.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                // The cast runs before any check, so a foreign type throws here rather than
                // returning a value.
                global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults other = (global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults)obj;
                if ((this) != null)
                {
                    if (other != null)
                    {
                        int result;
                        double left = _conductivity;
                        double right = other._conductivity;

                        if (left < right)
                        {
                            result = -1;
                        }
                        else if (left > right)
                        {
                            result = 1;
                        }
                        else if (left == right)
                        {
                            result = 0;
                        }
                        else
                        {
                            result = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, left, right);
                        }

                        if (result < 0)
                        {
                            return result;
                        }
                        else if (result > 0)
                        {
                            return result;
                        }
                        else
                        {
                            return global::TORRETO.FablePoc.WebGateway.Shared.bkx(comp, (this), other, null);
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (other != null)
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
            /// Hashes the five fields from last to first. Each step adds the field hash to the
            /// running value shifted left 6 plus the running value shifted right 2, then adds a
            /// fixed constant. Example with a running value of 4: (4 &lt;&lt; 6) + (4 &gt;&gt; 2) =
            /// 256 + 1 = 257. Reordering the steps changes every hash.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if ((this) != null)
                {
                    int hash = 0;
                    // Because hash starts at 0, both shifts are 0 on this first step, so the
                    // result is the constant plus the centralFrequency hash.
                    hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _centralFrequency) + ((hash << 6) + (hash >> 2)));
                    // Array hashes come from the given comparer through FSharp.Core's generic
                    // hashing, so the comparer decides whether contents or references count.
                    hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, _elsFrequencies) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, _negativeSpectrum) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, _positiveSpectrum) + ((hash << 6) + (hash >> 2)));
                    // Additions that pass int.MaxValue wrap around under C#'s default unchecked
                    // arithmetic rather than throwing.
                    hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _conductivity) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// Uses GenericEqualityComparer so the default hash follows FSharp.Core's structural
            /// rules, in which arrays count by content rather than by reference.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks conductivity, positiveSpectrum, negativeSpectrum, elsFrequencies and
            /// centralFrequency in that order, stopping at the first mismatch. Doubles use ==, so
            /// unlike the typed Equals, two NaN conductivities are not equal here. Arrays go to the
            /// supplied comparer, and null or a foreign obj gives false.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if ((this) != null)
                {
                    global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults other = obj as global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults;
                    if (other != null)
                    {
                        // Plain == makes NaN == NaN false, so a NaN conductivity never matches on
                        // this path.
                        if (_conductivity == other._conductivity)
                        {
                            if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, _positiveSpectrum, other._positiveSpectrum))
                            {
                                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, _negativeSpectrum, other._negativeSpectrum))
                                {
                                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, _elsFrequencies, other._elsFrequencies))
                                    {
                                        // centralFrequency is compared last and with plain ==,
                                        // under the same NaN behaviour as conductivity.
                                        return _centralFrequency == other._centralFrequency;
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
                    return !((obj) != null);
                }
            }

            /// <summary>
            /// Uses the same field order as the comparer overload, but the doubles follow the rule
            /// that NaN equals NaN, and the arrays use FSharp.Core's ER equality element by
            /// element. Example: two records with NaN conductivity and all other fields equal
            /// return true here but false from Equals(object, comp).
            /// </summary>
            public bool Equals(global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults obj)
            {
                if ((this) != null)
                {
                    if ((obj) != null)
                    {
                        double left = _conductivity;
                        double right = obj._conductivity;
                        bool sameConductivity;

                        if (left == right)
                        {
                            sameConductivity = true;
                        }
                        else if (left != left)
                        {
                            // Only NaN fails left == left, so this branch makes two NaNs equal and
                            // NaN against a number unequal.
                            sameConductivity = !(right == right);
                        }
                        else
                        {
                            sameConductivity = false;
                        }

                        if (sameConductivity)
                        {
                            // Each array check must pass before the next one runs, and the first
                            // unequal array returns false.
                            if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double[]>(_positiveSpectrum, obj._positiveSpectrum))
                            {
                                if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double[]>(_negativeSpectrum, obj._negativeSpectrum))
                                {
                                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double[]>(_elsFrequencies, obj._elsFrequencies))
                                    {
                                        // centralFrequency reuses the locals under the same NaN
                                        // rule as conductivity.
                                        left = _centralFrequency;
                                        right = obj._centralFrequency;
                                        if (left == right)
                                        {
                                            return true;
                                        }
                                        else if (left != left)
                                        {
                                            return !(right == right);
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
                    return !((obj) != null);
                }
            }

            /// <summary>
            /// Null or another type returns false. Otherwise the typed overload decides, so NaN
            /// fields compare equal on this path too.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults other = obj as global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults;
                if (other != null)
                {
                    return Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Places a result by measId, measNum, scanNum and a well Position. Ordering, equality and
        /// hashing all use these four values, and ordering and equality walk them in that order.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class PlateCollectionInfo : global::System.IEquatable<global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Hidden from debugger views and internal, so the comparison methods read these fields
            /// directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int _measId;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int _measNum;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int _scanNum;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::TORRETO.FablePoc.WebGateway.Shared.Position _well;

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public int measId { get { return _measId; } }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public int measNum { get { return _measNum; } }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public int scanNum { get { return _scanNum; } }

            /// <summary>
            /// Position is a type declared elsewhere in Shared. Its own CompareTo, Equals,
            /// GetHashCode and ToString(WellCount) carry the well's part of every operation here.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            public global::TORRETO.FablePoc.WebGateway.Shared.Position well { get { return _well; } }
            /// <summary>
            /// The four values are stored unchecked, so negative ids are accepted.
            /// </summary>
            public PlateCollectionInfo(int measId, int measNum, int scanNum, global::TORRETO.FablePoc.WebGateway.Shared.Position well)
            {
                _measId = measId;
                _measNum = measNum;
                _scanNum = scanNum;
                _well = well;
            }

            public override string ToString()
            {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders lexicographically by measId, then measNum, then scanNum, then the well's own
            /// CompareTo. Example: measId 2 against 2 ties, and measNum 1 against 3 gives -1, so
            /// scanNum and well are never examined.
            /// </summary>
            public int CompareTo(global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo obj)
            {
                if ((this) != null)
                {
                    if ((obj) != null)
                    {
                        int result;
                        // comparer is assigned again at each step but is consumed only by the
                        // final well comparison.
                        System.Collections.IComparer comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                        int left = _measId;
                        int right = obj._measId;
                        // Produces -1, 0 or 1 without subtracting, so extreme values such as
                        // int.MinValue against 1 cannot overflow. Example: 3 against 5 gives 0 - 1
                        // = -1.
                        result = ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);

                        if (result < 0)
                        {
                            return result;
                        }
                        else if (result > 0)
                        {
                            return result;
                        }
                        else
                        {
                            comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                            left = _measNum;
                            right = obj._measNum;
                            result = ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);

                            if (result < 0)
                            {
                                return result;
                            }
                            else if (result > 0)
                            {
                                return result;
                            }
                            else
                            {
                                comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                left = _scanNum;
                                right = obj._scanNum;
                                result = ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);

                                if (result < 0)
                                {
                                    return result;
                                }
                                else if (result > 0)
                                {
                                    return result;
                                }
                                else
                                {
                                    comparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                                    global::TORRETO.FablePoc.WebGateway.Shared.Position thisWell = _well;
                                    global::TORRETO.FablePoc.WebGateway.Shared.Position otherWell = obj._well;
                                    // A tie on all three ints leaves the result to
                                    // Position.CompareTo with FSharp.Core's generic comparer.
                                    return thisWell.CompareTo(otherWell, comparer);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-null record compares greater than a null argument.
                        return 1;
                    }
                }
                else
                {
                    if ((obj) != null)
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
            /// A direct cast: another type throws InvalidCastException, and null reaches the typed
            /// overload, which returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo)obj);
            }

            /// <summary>
            /// Follows the same steps as the typed overload, but the caller's comparer, rather than
            /// the generic one, reaches Position.CompareTo.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                // The cast runs first, so a foreign type throws before any field is compared.
                global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo other = (global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo)obj;
                if ((this) != null)
                {
                    if (other != null)
                    {
                        int result;
                        int left = _measId;
                        int right = other._measId;
                        result = ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);

                        if (result < 0)
                        {
                            return result;
                        }
                        else if (result > 0)
                        {
                            return result;
                        }
                        else
                        {
                            left = _measNum;
                            right = other._measNum;
                            result = ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);

                            if (result < 0)
                            {
                                return result;
                            }
                            else if (result > 0)
                            {
                                return result;
                            }
                            else
                            {
                                left = _scanNum;
                                right = other._scanNum;
                                result = ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);

                                if (result < 0)
                                {
                                    return result;
                                }
                                else if (result > 0)
                                {
                                    return result;
                                }
                                else
                                {
                                    global::TORRETO.FablePoc.WebGateway.Shared.Position thisWell = _well;
                                    global::TORRETO.FablePoc.WebGateway.Shared.Position otherWell = other._well;
                                    // The comparer passed in decides how the wells order.
                                    return thisWell.CompareTo(otherWell, comp);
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
                    if (other != null)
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
            /// Folds well, scanNum, measNum and measId in that order, the reverse of declaration,
            /// using the same shift-and-constant step as ElsAveragedResults. The int fields enter
            /// as their own values. Example: with a well hash h, the first step gives the constant
            /// plus h, because the running value starts at 0.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if ((this) != null)
                {
                    int hash = 0;
                    // The comparer is handed to Position.GetHashCode so the well hashes under the
                    // same rules as the caller's equality.
                    hash = -1640531527 + (_well.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_scanNum + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_measNum + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_measId + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks measId, measNum and scanNum with ==, then passes the comparer to
            /// Position.Equals for the well. Null or a foreign obj gives false.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if ((this) != null)
                {
                    global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo other = obj as global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo;
                    if (other != null)
                    {
                        if (_measId == other._measId)
                        {
                            if (_measNum == other._measNum)
                            {
                                if (_scanNum == other._scanNum)
                                {
                                    global::TORRETO.FablePoc.WebGateway.Shared.Position thisWell = _well;
                                    global::TORRETO.FablePoc.WebGateway.Shared.Position otherWell = other._well;
                                    return thisWell.Equals(otherWell, comp);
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
                    return !((obj) != null);
                }
            }

            /// <summary>
            /// Builds a display label that shows scanNum and measId plus one, so a stored 0 prints
            /// as 1. The well text comes from Position.ToString(wellCount). Example: scanNum 0,
            /// measId 2 and includeScan true give "Scan 1, Well &lt;well text&gt;, Meas 3". measNum
            /// does not appear in either label.
            /// </summary>
            public string ToString(global::TORRETO.FablePoc.WebGateway.Shared.WellCount wellCount, bool includeScan)
            {
                if (includeScan)
                {
                    // PrintFormatToStringThen builds a curried function over an int, a string and
                    // an int, and InvokeFast applies all three arguments in one call.
                    global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, string>>> format = global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, string>>>>((new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, string>>>, global::Microsoft.FSharp.Core.Unit, string, string, global::System.Tuple<int, string, int>>("Scan %d, Well %s, Meas %d")));
                    return global::Microsoft.FSharp.Core.FSharpFunc<int, string>.InvokeFast<int, string>(format, _scanNum + 1, _well.ToString(wellCount), _measId + 1);
                }
                else
                {
                    global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, string>> format = global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, string>>>((new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<int, string>>, global::Microsoft.FSharp.Core.Unit, string, string, global::System.Tuple<string, int>>("Well %s, Meas %d")));
                    // Without the scan part the format takes only the well text and measId plus
                    // one, applied together by InvokeFast.
                    return global::Microsoft.FSharp.Core.FSharpFunc<string, int>.InvokeFast<string>(format, _well.ToString(wellCount), _measId + 1);
                }
            }

            /// <summary>
            /// Compares the three ints with ==, then defers to Position.Equals for the well.
            /// </summary>
            public bool Equals(global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo obj)
            {
                if ((this) != null)
                {
                    if ((obj) != null)
                    {
                        if (_measId == obj._measId)
                        {
                            if (_measNum == obj._measNum)
                            {
                                if (_scanNum == obj._scanNum)
                                {
                                    return _well.Equals(obj._well);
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
                    return !((obj) != null);
                }
            }

            /// <summary>
            /// Null or another type returns false before the typed overload runs.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo other = obj as global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo;
                if (other != null)
                {
                    return Equals(other);
                }
                else
                {
                    return false;
                }
            }
        }

        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed partial class Measurement : global::System.IEquatable<global::TORRETO.FablePoc.WebGateway.Shared.Measurement>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.FablePoc.WebGateway.Shared.Measurement>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Per-measurement record: a raw acf series, temperature and dlsIntensity, required
            /// cumulant and regularization results, and optional values for molar mass, particle
            /// concentration, ELS outputs and plate position. Each Result holds either an Ok value
            /// or an Error string. bsj backs acf, and the array is handed out without copying.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double[] bsj;
            /// <summary>
            /// Backs temperature.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double bsk;
            /// <summary>
            /// Backs dlsIntensity.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double bsl;
            /// <summary>
            /// Backs cumulants. The value is always present, but it is either Ok with
            /// CumulantsResults or Error with a message, so readers must match on the case before
            /// using it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.FablePoc.WebGateway.Shared.CumulantsResults, string> bsm;
            /// <summary>
            /// Backs regularization, with the same Ok-or-Error shape over RegularizationResults.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.FablePoc.WebGateway.Shared.RegularizationResults, string> bsn;
            /// <summary>
            /// Backs molarMass. It has two layers: None means no value is held, and Some wraps
            /// either Ok with a double or Error with a message.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpResult<double, string>> bso;
            /// <summary>
            /// Backs particleConcentration, with the same Option-over-Result shape as bso.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpResult<double, string>> bsp;
            /// <summary>
            /// Same Option-over-Result shape with a double. No property over this field appears
            /// here.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpResult<double, string>> bsq;
            /// <summary>
            /// Optional Result over ElsResults. It can be absent, or present as a success or an
            /// error message.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.FablePoc.WebGateway.Shared.ElsResults, string>> bsr;
            /// <summary>
            /// Optional Result over ElsAveragedResults, shaped like bsr.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.FablePoc.WebGateway.Shared.ElsAveragedResults, string>> bss;
            /// <summary>
            /// Optional PlateCollectionInfo with no Result layer, so it is either absent or a plain
            /// value.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo> bst;

            /// <summary>
            /// Field indices 0 to 6 give the property order of the record. Each property is a
            /// getter-only view of one bs field.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public double[] acf { get { return bsj; } }

            /// <summary>
            /// A plain double with no range check, so NaN or negative values pass through.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public double temperature { get { return bsk; } }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public double dlsIntensity { get { return bsl; } }

            /// <summary>
            /// Callers reach CumulantsResults only through the Ok case.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            public global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.FablePoc.WebGateway.Shared.CumulantsResults, string> cumulants { get { return bsm; } }

            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
            public global::Microsoft.FSharp.Core.FSharpResult<global::TORRETO.FablePoc.WebGateway.Shared.RegularizationResults, string> regularization { get { return bsn; } }

            /// <summary>
            /// Read the Option first, then the Result case, before using the double.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpResult<double, string>> molarMass { get { return bso; } }

            /// <summary>
            /// Reads exactly like molarMass: None, Some Ok or Some Error.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpResult<double, string>> particleConcentration { get { return bsp; } }
        }
    }
}
