/*
 * Models the stages of loading an experiment as a closed set of cases, each identified by an
 * integer tag from 0 to 9. Cases that carry no data are shared static instances. Cases 3, 5 and 9
 * are nested subclasses that carry counters or a raw percentage and are built through the New...
 * factory methods. Every member switches on the tag and casts to the matching subclass to reach
 * its fields. ToProgress turns any case into a percentage on a 0–100 scale, so a caller can drive
 * a progress indicator from whichever stage it receives.
 */
using System;
using System.Collections;
using System.Globalization;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public partial class ExperimentLoadingProgress : IEquatable<ExperimentLoadingProgress>, IStructuralEquatable, IComparable<ExperimentLoadingProgress>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Single shared instances for the data-less cases; the tag numbers skip 3 and 5, which
            /// belong to subclasses, so tags follow declaration order.
            /// </summary>
            internal static readonly ExperimentLoadingProgress _unique_ExpLoadingStart = new ExperimentLoadingProgress(0);
            internal static readonly ExperimentLoadingProgress _unique_ExpLoadingDetailsDone = new ExperimentLoadingProgress(1);
            internal static readonly ExperimentLoadingProgress _unique_ExpLoadingMigratingDone = new ExperimentLoadingProgress(2);
            internal static readonly ExperimentLoadingProgress _unique_ExpLoadingUpdateMeasDone = new ExperimentLoadingProgress(4);
            internal static readonly ExperimentLoadingProgress _unique_ExpLoadingTranslateScansDone = new ExperimentLoadingProgress(6);
            internal static readonly ExperimentLoadingProgress _unique_ExpLoadingProcessingDone = new ExperimentLoadingProgress(7);
            internal static readonly ExperimentLoadingProgress _unique_ExpLoadingFinish = new ExperimentLoadingProgress(8);

            /// <summary>
            /// Internal, so outside code gets instances only through the static properties and the
            /// New... factories, and every tag comes from this class.
            /// </summary>
            internal ExperimentLoadingProgress(int tag)
            {
                _tag = tag;
            }

            public static ExperimentLoadingProgress ExpLoadingStart => _unique_ExpLoadingStart;

            public bool IsExpLoadingStart => Tag == 0;

            public static ExperimentLoadingProgress ExpLoadingDetailsDone => _unique_ExpLoadingDetailsDone;

            public bool IsExpLoadingDetailsDone => Tag == 1;

            public static ExperimentLoadingProgress ExpLoadingMigratingDone => _unique_ExpLoadingMigratingDone;

            public bool IsExpLoadingMigratingDone => Tag == 2;

            /// <summary>
            /// Creates a fresh instance on each call, unlike the data-less cases, which always
            /// return the same object.
            /// </summary>
            public static ExperimentLoadingProgress NewExpLoadingUpdateMeas(int _measIdx, int _measTotal)
            {
                return new ExpLoadingUpdateMeas(_measIdx, _measTotal);
            }

            public bool IsExpLoadingUpdateMeas => Tag == 3;

            public static ExperimentLoadingProgress ExpLoadingUpdateMeasDone => _unique_ExpLoadingUpdateMeasDone;

            public bool IsExpLoadingUpdateMeasDone => Tag == 4;

            public static ExperimentLoadingProgress NewExpLoadingTranslateScans(int _scanIdx, int _scanTotal)
            {
                return new ExpLoadingTranslateScans(_scanIdx, _scanTotal);
            }

            public bool IsExpLoadingTranslateScans => Tag == 5;

            public static ExperimentLoadingProgress ExpLoadingTranslateScansDone => _unique_ExpLoadingTranslateScansDone;

            public bool IsExpLoadingTranslateScansDone => Tag == 6;

            public static ExperimentLoadingProgress ExpLoadingProcessingDone => _unique_ExpLoadingProcessingDone;

            public bool IsExpLoadingProcessingDone => Tag == 7;

            public static ExperimentLoadingProgress ExpLoadingFinish => _unique_ExpLoadingFinish;

            public bool IsExpLoadingFinish => Tag == 8;

            // overall %
            public static ExperimentLoadingProgress NewExpLoadingInProgress(double _progress)
            {
                return new ExpLoadingInProgress(_progress);
            }

            public bool IsExpLoadingInProgress => Tag == 9;

            public int Tag => _tag;

            /// <summary>
            /// The data cases render their fields with the invariant culture, e.g. index 3 of 10
            /// gives "ExpLoadingUpdateMeas (3, 10)", so the text does not change with the thread's
            /// culture.
            /// </summary>
            public override string ToString()
            {
                switch (Tag)
                {
                    case 0:
                        return "ExpLoadingStart";
                    case 1:
                        return "ExpLoadingDetailsDone";
                    case 2:
                        return "ExpLoadingMigratingDone";
                    case 3:
                    {
                        var meas = (ExpLoadingUpdateMeas)this;
                        return "ExpLoadingUpdateMeas (" + meas._measIdx.ToString(CultureInfo.InvariantCulture) + ", " + meas._measTotal.ToString(CultureInfo.InvariantCulture) + ")";
                    }
                    case 4:
                        return "ExpLoadingUpdateMeasDone";
                    case 5:
                    {
                        var scans = (ExpLoadingTranslateScans)this;
                        return "ExpLoadingTranslateScans (" + scans._scanIdx.ToString(CultureInfo.InvariantCulture) + ", " + scans._scanTotal.ToString(CultureInfo.InvariantCulture) + ")";
                    }
                    case 6:
                        return "ExpLoadingTranslateScansDone";
                    case 7:
                        return "ExpLoadingProcessingDone";
                    case 8:
                        return "ExpLoadingFinish";
                    default:
                        // The default branch is reached for tag 9 and casts to
                        // ExpLoadingInProgress; "R" prints the double in a form that parses back
                        // to the same value.
                        return "ExpLoadingInProgress " + ((ExpLoadingInProgress)this)._progress.ToString("R", CultureInfo.InvariantCulture);
                }
            }

            /// <summary>
            /// Orders different cases by the difference of their tags, so Start sorts before
            /// DetailsDone and so on up to Finish. InProgress, tag 9, sorts after Finish whatever
            /// its value. A null argument counts as smaller.
            /// </summary>
            public int CompareTo(ExperimentLoadingProgress obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                int thisTag = _tag;
                int otherTag = obj._tag;
                if (thisTag == otherTag)
                {
                    // Only cases that share a tag reach this call, which compares their payloads.
                    return Shared.CompareExperimentLoadingProgress(this, obj, null);
                }
                return thisTag - otherTag;
            }

            /// <summary>
            /// The cast throws InvalidCastException for an object of another type, while a null
            /// argument passes through and yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((ExperimentLoadingProgress)obj);
            }

            /// <summary>
            /// Follows the same tag-first ordering as the typed CompareTo, but passes the supplied
            /// comparer along when the tags match.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (ExperimentLoadingProgress)obj;
                if (other == null)
                {
                    return 1;
                }
                int thisTag = _tag;
                int otherTag = other._tag;
                if (thisTag == otherTag)
                {
                    return Shared.CompareExperimentLoadingProgressWith(comp, this, other, null);
                }
                return thisTag - otherTag;
            }

            /// <summary>
            /// Mixes a value into a running hash by adding it to shifted copies of the hash and a
            /// constant; integer overflow wraps instead of throwing.
            /// </summary>
            private static int CombineHash(int hash, int value)
            {
                return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
            }

            /// <summary>
            /// Data-less cases hash to their tag alone, so equal cases give equal hashes. Data
            /// cases seed with their tag and fold in the total before the index. The comparer is
            /// used only to hash the double in case 9.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash;
                switch (Tag)
                {
                    case 3:
                    {
                        var meas = (ExpLoadingUpdateMeas)this;
                        hash = 3;
                        hash = CombineHash(hash, meas._measTotal);
                        hash = CombineHash(hash, meas._measIdx);
                        return hash;
                    }
                    case 5:
                    {
                        var scans = (ExpLoadingTranslateScans)this;
                        hash = 5;
                        hash = CombineHash(hash, scans._scanTotal);
                        hash = CombineHash(hash, scans._scanIdx);
                        return hash;
                    }
                    case 9:
                    {
                        var inProgress = (ExpLoadingInProgress)this;
                        hash = 9;
                        hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, inProgress._progress));
                        return hash;
                    }
                    default:
                        return _tag;
                }
            }

            public sealed override int GetHashCode()
            {
                // Routes the parameterless hash through the generic equality comparer, so it
                // matches GetHashCode(comp) called with that comparer.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Instances with different tags are unequal before any field is read, which makes each
            /// cast in the switch safe. Data-less cases with the same tag are equal without any
            /// further check.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                var other = obj as ExperimentLoadingProgress;
                if (other == null)
                {
                    return false;
                }
                if (_tag != other._tag)
                {
                    return false;
                }
                switch (Tag)
                {
                    case 3:
                    {
                        var thisMeas = (ExpLoadingUpdateMeas)this;
                        var otherMeas = (ExpLoadingUpdateMeas)other;
                        if (thisMeas._measIdx == otherMeas._measIdx)
                        {
                            return thisMeas._measTotal == otherMeas._measTotal;
                        }
                        return false;
                    }
                    case 5:
                    {
                        var thisScans = (ExpLoadingTranslateScans)this;
                        var otherScans = (ExpLoadingTranslateScans)other;
                        if (thisScans._scanIdx == otherScans._scanIdx)
                        {
                            return thisScans._scanTotal == otherScans._scanTotal;
                        }
                        return false;
                    }
                    case 9:
                        // Plain double equality, so a NaN progress is not equal to itself here.
                        return ((ExpLoadingInProgress)this)._progress == ((ExpLoadingInProgress)other)._progress;
                    default:
                        return true;
                }
            }

            /// <summary>
            /// Maps each stage to a fixed percentage. The two counted stages are placed linearly
            /// between their neighbouring fixed stages, so the value rises through the sequence.
            /// ExpLoadingStart, tag 0, falls to the default and reports 0.
            /// </summary>
            public double ToProgress()
            {
                switch (Tag)
                {
                    case 1:
                        return 1d;
                    case 2:
                        return 15d;
                    case 3:
                    {
                        var meas = (ExpLoadingUpdateMeas)this;
                        // The endpoints come from the neighbouring fixed cases, so changing the 15
                        // or 80 constants moves this range as well. For example, index 13 of 20
                        // gives 13/20 × (80 − 15) + 15 = 57.25.
                        double start = ExpLoadingMigratingDone.ToProgress();
                        double finish = ExpLoadingUpdateMeasDone.ToProgress();
                        // The division is in double, so a total of zero produces infinity, or NaN
                        // when the index is also zero, rather than an exception. An index above
                        // its total yields a value past 80.
                        return (double)meas._measIdx / (double)meas._measTotal * (finish - start) + start;
                    }
                    case 4:
                        return 80d;
                    case 5:
                    {
                        var scans = (ExpLoadingTranslateScans)this;
                        double start = ExpLoadingUpdateMeasDone.ToProgress();
                        double finish = ExpLoadingTranslateScansDone.ToProgress();
                        // Places scans between 80 and 95. For example, index 3 of 4 gives 0.75 ×
                        // 15 + 80 = 91.25.
                        return (double)scans._scanIdx / (double)scans._scanTotal * (finish - start) + start;
                    }
                    case 6:
                        return 95d;
                    case 7:
                        return 99d;
                    case 8:
                        return 100d;
                    case 9:
                        // Returned as stored, with no clamping to 0–100.
                        return ((ExpLoadingInProgress)this)._progress;
                    default:
                        return 0d;
                }
            }

            /// <summary>
            /// Delegates to a shared helper. Equals(object) below routes here only after a type
            /// check, so it never passes a non-matching object.
            /// </summary>
            public bool Equals(ExperimentLoadingProgress obj)
            {
                return Shared.EqualsExperimentLoadingProgress(this, obj, null);
            }

            /// <summary>
            /// Objects of any other type, and null, are unequal.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var other = obj as ExperimentLoadingProgress;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }

            /// <summary>
            /// Carries the index and total of the measurement update stage; the base call fixes its
            /// tag at 3, which every switch above relies on before casting.
            /// </summary>
            [Serializable]
            public class ExpLoadingUpdateMeas : ExperimentLoadingProgress
            {
                internal readonly int _measIdx;
                internal readonly int _measTotal;

                internal ExpLoadingUpdateMeas(int _measIdx, int _measTotal) : base(3)
                {
                    this._measIdx = _measIdx;
                    this._measTotal = _measTotal;
                }

                public int measIdx => _measIdx;

                public int measTotal => _measTotal;
            }

            /// <summary>
            /// Carries the index and total of the scan translation stage, with tag 5; its
            /// ToProgress value lies between 80 and 95.
            /// </summary>
            [Serializable]
            public class ExpLoadingTranslateScans : ExperimentLoadingProgress
            {
                internal readonly int _scanIdx;
                internal readonly int _scanTotal;

                internal ExpLoadingTranslateScans(int _scanIdx, int _scanTotal) : base(5)
                {
                    this._scanIdx = _scanIdx;
                    this._scanTotal = _scanTotal;
                }

                public int scanIdx => _scanIdx;

                public int scanTotal => _scanTotal;
            }

            /// <summary>
            /// Carries a raw overall percentage under tag 9, which ToProgress returns unchanged
            /// instead of deriving it from a stage.
            /// </summary>
            [Serializable]
            public class ExpLoadingInProgress : ExperimentLoadingProgress
            {
                internal readonly double _progress;

                internal ExpLoadingInProgress(double _progress) : base(9)
                {
                    this._progress = _progress;
                }

                public double progress => _progress;
            }
        }
    }
}
