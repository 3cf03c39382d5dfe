/*
 * Builds and orders messages of the CollectionMsg tagged union, covering here the progress,
 * image-acquisition, scan-delay, measurement, stage-moved, finished and failure cases numbered 5
 * to 11. Each New* factory wraps its arguments in a nested case subclass, and each Is* property
 * tests the integer Tag read from _tag. Finished takes no data and returns one shared instance.
 * CompareTo orders messages first by tag and then by the payload of the matching case, sending
 * doubles through CompareFloatValues and other payloads to their own comparer-taking CompareTo.
 */
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class PlateMeasurementTypes
    {
        public partial class CollectionMsg : IEquatable<CollectionMsg>, global::System.Collections.IStructuralEquatable, global::System.IComparable<CollectionMsg>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The number in the mapping attribute is the case's tag, so MeasurementProgress always
            /// reports Tag 5 and sorts after tags 0 to 4.
            /// </summary>
            [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
            public static CollectionMsg NewMeasurementProgress(global::TORRETO.DynamoCore.Common.Plates.CollectionInfo item1, double _totalProgress)
            {
                return new CollectionMsg.MeasurementProgress(item1, _totalProgress);
            }

            /// <summary>
            /// The Is* properties read only the tag and never cast, so they work on any
            /// CollectionMsg regardless of which subclass it is.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMeasurementProgress
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 5;
                }
            }

            [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
            public static CollectionMsg NewAcquiringImage(global::TORRETO.DynamoCore.Common.Plates.CollectionInfo item)
            {
                return new CollectionMsg.AcquiringImage(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAcquiringImage
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 6;
                }
            }

            /// <summary>
            /// The scan number comes first and the double second, and CompareTo orders this case in
            /// that same order.
            /// </summary>
            [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
            public static CollectionMsg NewBetweenScansDelayProgress(int _scanNum, double item2)
            {
                return new CollectionMsg.BetweenScansDelayProgress(_scanNum, item2);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsBetweenScansDelayProgress
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 7;
                }
            }

            [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
            public static CollectionMsg NewGotMeasurement(global::TORRETO.DynamoCore.Collection.PlateMeasurementTypes.CalculatedMeasurement item)
            {
                return new CollectionMsg.GotMeasurement(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGotMeasurement
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 8;
                }
            }

            [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
            public static CollectionMsg NewStageMovedDuringCollection(global::TORRETO.DynamoCore.Common.Plates.CollectionInfo item)
            {
                return new CollectionMsg.StageMovedDuringCollection(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStageMovedDuringCollection
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 9;
                }
            }

            /// <summary>
            /// Every read returns the same _unique_Finished object, so two Finished values are the
            /// same reference and compare equal by tag alone.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static CollectionMsg Finished
            {
                [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
                get
                {
                    return _unique_Finished;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsFinished
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 10;
                }
            }

            [CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)]
            public static CollectionMsg NewFailure(global::TORRETO.DynamoCore.Collection.PlateMeasurementTypes.PlateDlsError item)
            {
                return new CollectionMsg.Failure(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsFailure
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 11;
                }
            }

            /// <summary>
            /// _tag holds the case number 0 to 11, and every Is* property and every branch of
            /// CompareTo relies on it.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }

            /// <summary>
            /// "%+0.8A" prints the value in the structured format, including its case name and
            /// payload, for debugger display.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<CollectionMsg, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<CollectionMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Printing goes through Printing.show rather than the structured format that
            /// __DebugDisplay uses.
            /// </summary>
            public override string ToString()
            {
                return TORRETO.DynamoCore.Collection.Printing.show(this);
            }

            /// <summary>
            /// The three ordinary tests settle every pair of numbers. Only a pair involving NaN
            /// fails all three, because NaN is neither less than, greater than nor equal to
            /// anything. For 0.5 against NaN the result is therefore left to comp.
            /// </summary>
            private static int CompareFloatValues(double left, double right, global::System.Collections.IComparer comp)
            {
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
            /// The typed overload supplies LanguagePrimitives.GenericComparer as the comparer, so
            /// plain sorting and structural comparison share one path.
            /// </summary>
            public int CompareTo(CollectionMsg obj)
            {
                return this.CompareTo((object)obj, LanguagePrimitives.GenericComparer);
            }

            /// <summary>
            /// The cast throws InvalidCastException when obj is not a CollectionMsg. A null obj
            /// passes the cast and reaches the null check in the comparer overload.
            /// </summary>
            public int CompareTo(object obj) { return this.CompareTo((CollectionMsg)obj); }

            /// <summary>
            /// obj is cast once up front, so later branches can use that while still reading the
            /// payload from each side's own subclass.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp)
            {
                var that = (CollectionMsg)obj;
                if (this == null)
                {
                    return -(obj == null ? 0 : 1);
                }
                if (obj == null)
                {
                    return 1;
                }
                // Messages of different cases order by case number alone, without looking at any
                // payload. The tags are small, so the subtraction cannot overflow: Finished (10)
                // against Failure (11) gives -1.
                if (this._tag != that._tag)
                {
                    return this._tag - that._tag;

                }
                // Past this point both tags are equal, so casting that to the same case subclass
                // as this is valid.
                if (this.Tag == 0)
                {
                    return CompareFloatValues(((StartingTemperatureIncrement)this).item, ((StartingTemperatureIncrement)that).item, comp);

                }
                if (this.Tag == 1)
                {
                    return CompareFloatValues(((TempLockProgress)this).item, ((TempLockProgress)that).item, comp);

                }
                if (this.Tag == 2)
                {
                    return ((MovingToWell)this).item.CompareTo(((MovingToWell)that).item, comp);

                }
                if (this.Tag == 3)
                {
                    return ((SettingLaserAndAttenuation)this).item.CompareTo(((SettingLaserAndAttenuation)that).item, comp);

                }
                // Two-field cases compare the CollectionInfo first. The double breaks the tie only
                // when the infos compare equal.
                if (this.Tag == 4)
                {
                    int infoComparison = ((BetweenMeasurementsDelayProgress)this).item1.CompareTo(((BetweenMeasurementsDelayProgress)that).item1, comp);
                    if (infoComparison != 0)
                    {
                        return infoComparison;

                    }
                    return CompareFloatValues(((BetweenMeasurementsDelayProgress)this).item2, ((BetweenMeasurementsDelayProgress)that).item2, comp);

                }
                if (this.Tag == 5)
                {
                    int infoComparison = ((MeasurementProgress)this).item1.CompareTo(((MeasurementProgress)that).item1, comp);
                    if (infoComparison != 0)
                    {
                        return infoComparison;

                    }
                    return CompareFloatValues(((MeasurementProgress)this)._totalProgress, ((MeasurementProgress)that)._totalProgress, comp);

                }
                if (this.Tag == 6)
                {
                    return ((AcquiringImage)this).item.CompareTo(((AcquiringImage)that).item, comp);

                }
                if (this.Tag == 7)
                {
                    // Scan numbers are compared before the delay value, so scan 2 at 0.9 sorts
                    // before scan 3 at 0.1.
                    int thisScanNum = ((BetweenScansDelayProgress)this)._scanNum;
                    int thatScanNum = ((BetweenScansDelayProgress)that)._scanNum;
                    // Subtracting two booleans as 0 or 1 gives the sign without subtracting the
                    // ints themselves, which could overflow. For 3 against 5 this is 0 - 1 = -1.
                    int scanComparison = (thisScanNum > thatScanNum ? 1 : 0) - (thisScanNum < thatScanNum ? 1 : 0);
                    if (scanComparison != 0)
                    {
                        return scanComparison;

                    }
                    return CompareFloatValues(((BetweenScansDelayProgress)this).item2, ((BetweenScansDelayProgress)that).item2, comp);

                }
                if (this.Tag == 8)
                {
                    return ((GotMeasurement)this).item.CompareTo(((GotMeasurement)that).item, comp);

                }
                if (this.Tag == 9)
                {
                    return ((StageMovedDuringCollection)this).item.CompareTo(((StageMovedDuringCollection)that).item, comp);

                }
                // Of the tags not handled above, only Finished (10) and Failure (11) remain.
                // Finished has no payload, so two Finished messages are equal.
                if (this.Tag != 11)
                {
                    return 0;
                }
                // Failure messages order by their PlateDlsError using the same comparer.
                return ((Failure)this).item.CompareTo(((CollectionMsg.Failure)obj).item, comp);
            }
        }
    }
}
