/*
 * Provides structural comparison, hashing and equality for the MeasProgress union and the
 * ProgressStopped marker, and builds the actor actions that turn progress messages into
 * CollectionMsg updates. Each MeasProgress case is identified by its _tag; the comparison and
 * field-equality helpers switch on the concrete case and cast the other value to that same case.
 * ReportMeasurementProgress turns a measurement count into a percentage, tells the receiver, and
 * returns the next ProgressState. ProgressLoop, delayWithProgress and setupWorkflow chain WAkka
 * actions with bindBase, where the second argument runs first and its result feeds the first.
 */
using System;
using System.Collections;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static WAkka.EventSourced;
using static WAkka.Simple;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Collection.PlateMeasurementTypes;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class PlateMeasurementProgram
    {
        internal static partial class Progress
        {
            internal static int CompareMeasProgressFields(IComparer comp, MeasProgress @this, MeasProgress other)
            {
                switch (@this)
                {
                    case MeasProgress.StartNewScan scan:
                        return scan._scanNum.CompareTo(((MeasProgress.StartNewScan)other)._scanNum);
                    case MeasProgress.MovingToWell moving:
                        return moving._well.CompareTo(((MeasProgress.MovingToWell)other)._well, comp);
                    case MeasProgress.MeasInfo info:
                        // The MeasInfo payload is compared through the supplied comparer rather
                        // than a typed CompareTo.
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, info.item, ((MeasProgress.MeasInfo)other).item);
                    case MeasProgress.NextMeasurementId next:
                        return next.item.CompareTo(((MeasProgress.NextMeasurementId)other).item);
                    case MeasProgress.DelayingBetweenScans scans:
                        return CompareProgress(comp, scans._progress, ((MeasProgress.DelayingBetweenScans)other)._progress);
                    case MeasProgress.DelayingBetweenMeasurements measurements:
                        return CompareProgress(comp, measurements._progress, ((MeasProgress.DelayingBetweenMeasurements)other)._progress);
                    default:
                        return 0;
                }
            }

            /// <summary>
            /// Orders two progress doubles with plain operators first, giving -1, 1 or 0 for
            /// ordinary numbers, for example 0.2 against 0.5 gives -1.
            /// </summary>
            private static int CompareProgress(IComparer comp, double x, double y)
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
                // Reached only when none of the three tests hold, which happens when either value
                // is NaN; the comparer then decides the order.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x, y);
            }

            /// <summary>
            /// Hashes a value by mixing a fixed per-case number with the hash of its payload, so
            /// equal payloads in different cases still hash differently.
            /// </summary>
            internal static int HashMeasProgress(IEqualityComparer comp, MeasProgress @this)
            {
                switch (@this)
                {
                    case MeasProgress.StartNewScan scan:
                        return CombineHash(0, scan._scanNum);
                    case MeasProgress.MovingToWell moving:
                        return CombineHash(1, moving._well.GetHashCode(comp));
                    case MeasProgress.MeasInfo info:
                        return CombineHash(4, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, info.item));
                    case MeasProgress.NextMeasurementId next:
                        return CombineHash(6, next.item);
                    case MeasProgress.DelayingBetweenScans scans:
                        return CombineHash(7, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, scans._progress));
                    case MeasProgress.DelayingBetweenMeasurements measurements:
                        return CombineHash(8, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, measurements._progress));
                    default:
                        // Field-less singletons (tags 2, 3, 5, 9 and 10) hash to their tag alone.
                        return @this._tag;
                }
            }

            /// <summary>
            /// Spreads the case number into the field hash and adds a fixed constant. For example,
            /// tag 4 adds (4 &lt;&lt; 6) + (4 &gt;&gt; 2) = 257 to the field hash, and tag 0 adds
            /// nothing beyond the constant.
            /// </summary>
            private static int CombineHash(int tag, int fieldHash)
            {
                return -1640531527 + (fieldHash + ((tag << 6) + (tag >> 2)));
            }

            /// <summary>
            /// Checks the tags first, so every cast below is to the correct case. Two field-less
            /// values with equal tags fall through to true.
            /// </summary>
            internal static bool EqualsMeasProgress(MeasProgress @this, MeasProgress that, IEqualityComparer comp)
            {
                if (@this._tag != that._tag)
                {
                    return false;
                }
                switch (@this)
                {
                    case MeasProgress.StartNewScan scan:
                        return scan._scanNum == ((MeasProgress.StartNewScan)that)._scanNum;
                    case MeasProgress.MovingToWell moving:
                        return moving._well.Equals(((MeasProgress.MovingToWell)that)._well, comp);
                    case MeasProgress.MeasInfo info:
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, info.item, ((MeasProgress.MeasInfo)that).item);
                    case MeasProgress.NextMeasurementId next:
                        return next.item == ((MeasProgress.NextMeasurementId)that).item;
                    case MeasProgress.DelayingBetweenScans scans:
                        // Plain == is used here, so two NaN progress values count as unequal under
                        // this comparer-based equality.
                        return scans._progress == ((MeasProgress.DelayingBetweenScans)that)._progress;
                    case MeasProgress.DelayingBetweenMeasurements measurements:
                        return measurements._progress == ((MeasProgress.DelayingBetweenMeasurements)that)._progress;
                    default:
                        return true;
                }
            }

            /// <summary>
            /// Unlike EqualsMeasProgress, this does no tag check, so the caller must already know
            /// obj is the same case or the cast throws.
            /// </summary>
            internal static bool EqualsMeasProgressFields(MeasProgress @this, MeasProgress obj)
            {
                switch (@this)
                {
                    case MeasProgress.StartNewScan scan:
                        return scan._scanNum == ((MeasProgress.StartNewScan)obj)._scanNum;
                    case MeasProgress.MovingToWell moving:
                        return moving._well.Equals(((MeasProgress.MovingToWell)obj)._well);
                    case MeasProgress.MeasInfo info:
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(info.item, ((MeasProgress.MeasInfo)obj).item);
                    case MeasProgress.NextMeasurementId next:
                        return next.item == ((MeasProgress.NextMeasurementId)obj).item;
                    case MeasProgress.DelayingBetweenScans scans:
                        return ProgressEquals(scans._progress, ((MeasProgress.DelayingBetweenScans)obj)._progress);
                    case MeasProgress.DelayingBetweenMeasurements measurements:
                        return ProgressEquals(measurements._progress, ((MeasProgress.DelayingBetweenMeasurements)obj)._progress);
                    default:
                        return true;
                }
            }

            /// <summary>
            /// Treats NaN as equal to NaN, which == alone does not, so two values that both carry
            /// NaN progress compare equal here.
            /// </summary>
            private static bool ProgressEquals(double x, double y)
            {
                return x == y || (double.IsNaN(x) && double.IsNaN(y));
            }

            /// <summary>
            /// Computes the completion percentage for the current well, notifies the receiver
            /// unless progress would go backwards, and returns a new state holding the new
            /// percentage.
            /// </summary>
            internal static ProgressState ReportMeasurementProgress(IActorRef<CollectionMsg> recv, double totalItemsPerWell, ProgressState state, int measId, int measNum, int numItems)
            {
                // The int sum is divided as a double, so measNum 2 and numItems 3 with
                // totalItemsPerWell 10 gives (5 / 10) * 100 = 50. A totalItemsPerWell of zero
                // yields infinity, or NaN when the sum is also zero.
                double percent = (measNum + numItems) / totalItemsPerWell * 100d;
                var current = state.collectionInfo;
                // Scan number and well carry over from the previous collection info; only the
                // measurement id and number change.
                var info = new TORRETO.DynamoCore.Common.Plates.CollectionInfo(measId, measNum, current.scanNum, current.well);
                FSharpOption<double> lastProgress = state.lastProgress;
                // A null option means no percentage has been sent yet. An equal or larger
                // percentage is still sent; only a drop below the last value is suppressed.
                if (lastProgress == null || !(lastProgress.Value > percent))
                {
                    // The sender is the current actor when called inside an actor, otherwise no
                    // sender.
                    recv.Tell(CollectionMsg.NewMeasurementProgress(info, percent), ActorCell.GetCurrentSelfOrNoSender());
                }
                // The percentage is recorded even when the message was suppressed, so a later
                // lower value is compared against it.
                return new ProgressState(info, numItems, measId, FSharpOption<double>.Some(percent));
            }

            /// <summary>
            /// Waits for one MeasProgress message, handles it against the current state, persists
            /// the resulting ProgressState, and then continues through ContinueWithState with that
            /// state.
            /// </summary>
            internal static CommonActions.ActionBase<TResult, EventSourcedExtra<TSnapshot>> ProgressLoop<TResult, TSnapshot>(IActorRef<ProgressStopped> parentRcv, IActorRef<CollectionMsg> recv, double totalItemsPerWell, ProgressState state)
            {
                // Only MeasProgress messages are taken by the receive. persistSimple wraps the
                // handled step so that its ProgressState result is persisted through the
                // event-sourced actor.
                var nextState = WAkka.EventSourced.Actions.persistSimple<ProgressState, TSnapshot>(
                    CommonActions.bindBase<MeasProgress, ProgressState, SimpleExtra>(
                        new HandleProgress(parentRcv, recv, totalItemsPerWell, state),
                        WAkka.Simple.Actions.Receive.Only<MeasProgress>(null)));
                return CommonActions.bindBase<ProgressState, TResult, EventSourcedExtra<TSnapshot>>(
                    new ContinueWithState<TResult, TSnapshot>(parentRcv, recv, totalItemsPerWell),
                    nextState);
            }

            /// <summary>
            /// Sends toMsg(0) to recv immediately, marking the start of the delay at zero progress,
            /// and then hands control to DelayThenNotify with the same duration and message
            /// builder.
            /// </summary>
            internal static CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> delayWithProgress<T>(WorkflowActions.IWorkflowActions wfActions, IActorRef<T> recv, double duration, FSharpFunc<double, T> toMsg)
            {
                return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<NoSnapshotExtra>>(
                    new DelayThenNotify<T>(wfActions, recv, duration, toMsg),
                    CommonActions.send<T, EventSourcedExtra<NoSnapshotExtra>>(recv, toMsg.Invoke(0d)));
            }

            /// <summary>
            /// Logs the collection id, starts monitoring the instrument for a DoorOpen error
            /// against the expected state, then continues into SetStateAndMonitor with the
            /// parameters.
            /// </summary>
            internal static CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> setupWorkflow(PlateMeasurementParameters parameters, IActorRef<CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions)
            {
                Private.log.Info($"Starting measurement collection: {parameters.id}");
                // A one-element list: the expected state is just the motor door being closed.
                var doorClosed = FSharpList<InstrumentSettings.StateElement>.Cons(
                    InstrumentSettings.StateElement.NewMotorDoorClosed(true),
                    FSharpList<InstrumentSettings.StateElement>.Empty);
                return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<NoSnapshotExtra>>(
                    new SetStateAndMonitor(parameters, wfActions),
                    wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.DoorOpen, doorClosed));
            }

            /// <summary>
            /// A field-less marker with a single shared instance: every instance is equal to every
            /// other, hashes to 0 and compares as 0, so only its type carries meaning.
            /// </summary>
            [Serializable]
            internal sealed class ProgressStopped : IEquatable<ProgressStopped>, IStructuralEquatable, IComparable<ProgressStopped>, IComparable, IStructuralComparable
            {
                internal static readonly ProgressStopped _unique_ProgressStopped = new ProgressStopped();

                internal ProgressStopped()
                {
                }

                internal static ProgressStopped Instance
                {
                    get { return _unique_ProgressStopped; }
                }

                internal int Tag
                {
                    get { return 0; }
                }

                public override string ToString()
                {
                    return "ProgressStopped";
                }

                /// <summary>
                /// Any non-null ProgressStopped compares equal; a null argument sorts this instance
                /// after it.
                /// </summary>
                public int CompareTo(ProgressStopped obj)
                {
                    return obj != null ? 0 : 1;
                }

                public int CompareTo(object obj)
                {
                    // A non-ProgressStopped argument throws InvalidCastException, while null casts
                    // to null and yields 1.
                    return CompareTo((ProgressStopped)obj);
                }

                public int CompareTo(object obj, IComparer comp)
                {
                    return CompareTo((ProgressStopped)obj);
                }

                public int GetHashCode(IEqualityComparer comp)
                {
                    return 0;
                }

                public override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                public bool Equals(object obj, IEqualityComparer comp)
                {
                    return obj is ProgressStopped;
                }

                /// <summary>
                /// Equality only requires a non-null argument, since all instances are
                /// interchangeable.
                /// </summary>
                public bool Equals(ProgressStopped obj)
                {
                    return obj != null;
                }

                public override bool Equals(object obj)
                {
                    return obj is ProgressStopped other && Equals(other);
                }
            }

            [Serializable]
            internal partial class MeasProgress : IEquatable<MeasProgress>, IStructuralEquatable, IComparable<MeasProgress>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Identifies the case. The field-less cases share the singletons below, and the
                /// cases with fields are subclasses whose tags the hash and equality code rely on.
                /// </summary>
                internal readonly int _tag;
                /// <summary>
                /// Each field-less case has a single preallocated instance, so its tag alone
                /// identifies it.
                /// </summary>
                internal static readonly MeasProgress _unique_SettingLaserAndAttenuation = new MeasProgress(2);
                internal static readonly MeasProgress _unique_AcqDone = new MeasProgress(3);
                internal static readonly MeasProgress _unique_AcquiringImage = new MeasProgress(5);
                internal static readonly MeasProgress _unique_StageMoved = new MeasProgress(9);
                internal static readonly MeasProgress _unique_StopProgress = new MeasProgress(10);

                internal MeasProgress(int _tag)
                {
                    this._tag = _tag;
                }

                /// <summary>
                /// Creates the StartNewScan case carrying the scan number that comparison, hashing
                /// and equality read from _scanNum.
                /// </summary>
                internal static MeasProgress NewStartNewScan(int _scanNum)
                {
                    return new StartNewScan(_scanNum);
                }
            }
        }
    }
}
