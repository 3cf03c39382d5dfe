/*
 * Represents the progress events of a plate measurement run as a tagged union, where an integer
 * Tag from 0 to 10 tells the cases apart. Cases that carry data are subclasses built through
 * New... factories or constructors: a scan number, a well position, an int pair, a measurement id
 * or a delay progress. Cases without data are static properties, each returning one stored
 * instance. The Is... properties test the Tag. Ordering and typed equality check the Tag first,
 * and field comparison, field equality and hashing go to Progress helper methods.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Instrument.PlateTypes;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class PlateMeasurementProgram
    {
        internal static partial class Progress
        {
            internal partial class MeasProgress : IEquatable<MeasProgress>, IStructuralEquatable, IComparable<MeasProgress>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// True only for the StartNewScan case, whose constructor passes tag 0 to the base.
                /// </summary>
                internal bool IsStartNewScan
                {
                    get { return Tag == 0; }
                }

                /// <summary>
                /// Wraps the given well position in a new MovingToWell instance with tag 1, so each
                /// call allocates a fresh object.
                /// </summary>
                internal static MeasProgress NewMovingToWell(Position well)
                {
                    return new MovingToWell(well);
                }

                internal bool IsMovingToWell
                {
                    get { return Tag == 1; }
                }

                /// <summary>
                /// Data-free case with tag 2. Every access returns the same stored instance rather
                /// than building a new one.
                /// </summary>
                internal static MeasProgress SettingLaserAndAttenuation
                {
                    get { return _unique_SettingLaserAndAttenuation; }
                }

                internal bool IsSettingLaserAndAttenuation
                {
                    get { return Tag == 2; }
                }

                internal static MeasProgress AcqDone
                {
                    get { return _unique_AcqDone; }
                }

                internal bool IsAcqDone
                {
                    get { return Tag == 3; }
                }

                /// <summary>
                /// Builds a MeasInfo (tag 4) that keeps the pair as given. Two MeasInfo values are
                /// compared and equated by this pair through the Progress helpers.
                /// </summary>
                internal static MeasProgress NewMeasInfo(Pair<int, int> item)
                {
                    return new MeasInfo(item);
                }

                internal bool IsMeasInfo
                {
                    get { return Tag == 4; }
                }

                internal static MeasProgress AcquiringImage
                {
                    get { return _unique_AcquiringImage; }
                }

                internal bool IsAcquiringImage
                {
                    get { return Tag == 5; }
                }

                internal static MeasProgress NewNextMeasurementId(int item)
                {
                    return new NextMeasurementId(item);
                }

                internal bool IsNextMeasurementId
                {
                    get { return Tag == 6; }
                }

                /// <summary>
                /// Builds a DelayingBetweenScans (tag 7) holding the progress value unchanged, with
                /// no range check on it.
                /// </summary>
                internal static MeasProgress NewDelayingBetweenScans(double progress)
                {
                    return new DelayingBetweenScans(progress);
                }

                internal bool IsDelayingBetweenScans
                {
                    get { return Tag == 7; }
                }

                internal static MeasProgress NewDelayingBetweenMeasurements(double progress)
                {
                    return new DelayingBetweenMeasurements(progress);
                }

                internal bool IsDelayingBetweenMeasurements
                {
                    get { return Tag == 8; }
                }

                /// <summary>
                /// StageMoved (tag 9) and StopProgress (tag 10) below are shared instances, like
                /// the other data-free cases.
                /// </summary>
                internal static MeasProgress StageMoved
                {
                    get { return _unique_StageMoved; }
                }

                internal bool IsStageMoved
                {
                    get { return Tag == 9; }
                }

                internal static MeasProgress StopProgress
                {
                    get { return _unique_StopProgress; }
                }

                internal bool IsStopProgress
                {
                    get { return Tag == 10; }
                }

                /// <summary>
                /// Holds the integer each case constructor passes to the base. Every Is... property
                /// and the tag checks in comparison and equality read it.
                /// </summary>
                internal int Tag
                {
                    get { return _tag; }
                }

                /// <summary>
                /// Formats this value with F# structured printing ("%+0.8A"), giving a text view of
                /// the case and its fields for debugger display.
                /// </summary>
                internal object __DebugDisplay()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MeasProgress, string>>(
                        new PrintfFormat<FSharpFunc<MeasProgress, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                }

                public override string ToString()
                {
                    return TORRETO.DynamoCore.Collection.Printing.show(this);
                }

                /// <summary>
                /// Orders by tag first, then by fields when the tags match; a null argument makes
                /// this value the greater one (returns 1). For example, StartNewScan (tag 0)
                /// against StageMoved (tag 9) gives 0 - 9 = -9, so StartNewScan sorts first. Tags
                /// stay within 0 to 10, so the subtraction cannot overflow.
                /// </summary>
                public int CompareTo(MeasProgress obj)
                {
                    if (obj == null)
                    {
                        return 1;
                    }
                    int thisTag = _tag;
                    int otherTag = obj._tag;
                    if (thisTag == otherTag)
                    {
                        return Progress.CompareMeasProgressFields(LanguagePrimitives.GenericComparer, this, obj);
                    }
                    return thisTag - otherTag;
                }

                /// <summary>
                /// The cast throws InvalidCastException for an argument that is not a MeasProgress.
                /// A null argument casts to null and yields 1 through the typed overload.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return CompareTo((MeasProgress)obj);
                }

                /// <summary>
                /// Follows the same ordering as the typed CompareTo, but same-tag fields are
                /// compared with the supplied comparer instead of the F# generic comparer.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    MeasProgress other = (MeasProgress)obj;
                    if (other == null)
                    {
                        return 1;
                    }
                    int thisTag = _tag;
                    int otherTag = other._tag;
                    if (thisTag == otherTag)
                    {
                        return Progress.CompareMeasProgressFields(comp, this, other);
                    }
                    return thisTag - otherTag;
                }

                /// <summary>
                /// Progress.HashMeasProgress computes the hash with the given comparer. The
                /// parameterless GetHashCode below passes the F# generic equality comparer.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    return Progress.HashMeasProgress(comp, this);
                }

                public sealed override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// A null or non-MeasProgress argument gives false. Otherwise no tag check is made
                /// here, and the whole decision goes to EqualsMeasProgress with the supplied
                /// comparer.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    MeasProgress other = obj as MeasProgress;
                    if (other != null)
                    {
                        return Progress.EqualsMeasProgress(this, other, comp);
                    }
                    return false;
                }

                /// <summary>
                /// Values with different tags are unequal without looking at their fields. Same-tag
                /// values go to EqualsMeasProgress, which receives a null comparer from this
                /// overload.
                /// </summary>
                public bool Equals(MeasProgress obj)
                {
                    if (obj == null)
                    {
                        return false;
                    }
                    int thisTag = _tag;
                    int otherTag = obj._tag;
                    if (thisTag == otherTag)
                    {
                        return Progress.EqualsMeasProgress(this, obj, null);
                    }
                    return false;
                }

                /// <summary>
                /// Routes through the typed Equals, so a null or foreign-typed object is never
                /// equal to this value.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    MeasProgress other = obj as MeasProgress;
                    if (other != null)
                    {
                        return Equals(other);
                    }
                    return false;
                }

                /// <summary>
                /// Tag 0 case carrying the scan number given to its constructor.
                /// </summary>
                [Serializable]
                internal class StartNewScan : MeasProgress
                {
                    internal readonly int _scanNum;

                    internal StartNewScan(int scanNum)
                        : base(0)
                    {
                        this._scanNum = scanNum;
                    }

                    internal int scanNum
                    {
                        get { return _scanNum; }
                    }
                }

                [Serializable]
                internal class MovingToWell : MeasProgress
                {
                    /// <summary>
                    /// Readonly, so the well position is fixed once the event is built.
                    /// </summary>
                    internal readonly Position _well;

                    internal MovingToWell(Position well)
                        : base(1)
                    {
                        this._well = well;
                    }

                    internal Position well
                    {
                        get { return _well; }
                    }
                }

                [Serializable]
                internal class MeasInfo : MeasProgress
                {
                    /// <summary>
                    /// Stores the pair passed in, and the Item property returns this same field.
                    /// </summary>
                    internal readonly Pair<int, int> item;

                    internal MeasInfo(Pair<int, int> item)
                        : base(4)
                    {
                        this.item = item;
                    }

                    internal Pair<int, int> Item
                    {
                        get { return item; }
                    }
                }

                [Serializable]
                internal class NextMeasurementId : MeasProgress
                {
                    /// <summary>
                    /// NextMeasurementId (tag 6) carries a single int, stored unchanged.
                    /// </summary>
                    internal readonly int item;

                    internal NextMeasurementId(int item)
                        : base(6)
                    {
                        this.item = item;
                    }

                    internal int Item
                    {
                        get { return item; }
                    }
                }

                [Serializable]
                internal class DelayingBetweenScans : MeasProgress
                {
                    /// <summary>
                    /// Progress value for the scan delay, kept exactly as passed to the
                    /// constructor.
                    /// </summary>
                    internal readonly double _progress;

                    internal DelayingBetweenScans(double progress)
                        : base(7)
                    {
                        this._progress = progress;
                    }

                    internal double progress
                    {
                        get { return _progress; }
                    }
                }

                /// <summary>
                /// Has the same shape as DelayingBetweenScans but tag 8. The two are therefore
                /// never equal, and DelayingBetweenScans sorts first even when both hold the same
                /// progress value.
                /// </summary>
                [Serializable]
                internal class DelayingBetweenMeasurements : MeasProgress
                {
                    internal readonly double _progress;

                    internal DelayingBetweenMeasurements(double progress)
                        : base(8)
                    {
                        this._progress = progress;
                    }

                    internal double progress
                    {
                        get { return _progress; }
                    }
                }
            }
        }
    }
}
