/*
 * Runs the event loop of an event-sourced actor that saves an experiment's measurements and
 * images, one save at a time. PersistEvt starts each round: it persists the event that
 * handleSimple derives from the current SnapshotState, then hands that event to HandleEvt.
 * HandleEvt builds the next SnapshotState, often saves it as a snapshot, may send an internal
 * message to its own actor, and then binds a continuation class that re-enters evtLoop with the
 * new state. The error, done and cancel events instead send a response to recv, then clean up,
 * stop the pub-sub link and stop the actor, and cancel also tries to delete the experiment file.
 * InitialActionFunc passes the optional restored snapshot to the actor's InitialAction.
 */
namespace TORRETO.Dynamo.Management.Storage
{
    using Akka.Persistence;
    using Akkling;
    using static Akkling.ActorRefs;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    using NLog;
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using WAkka;
    using WAkka.Common;
    using static WAkka.EventSourced;
    using TORRETO.TouchPersistence;
    using static TORRETO.TouchPersistence.Persistence.ObjectId;
    using static TORRETO.TouchPersistence.Persistence.Image;
    using static TORRETO.TouchPersistence.Persistence.Measurement;
    using static WAkka.Common.CommonActions;
    using TORRETO.TouchPersistence.Persistence;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class ExperimentSavingActor
    {
        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.Module)]
        internal static partial class Private
        {
            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
            internal abstract partial class SavingInProgressState : IEquatable<SavingInProgressState>, IStructuralEquatable, IComparable<SavingInProgressState>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// The constructor is internal, so only the nested case types built by the two
                /// factories below derive from this base; a value is either an image save in
                /// progress or a measurement save in progress.
                /// </summary>
                [DebuggerNonUserCode]
                internal SavingInProgressState()
                { }

                /// <summary>
                /// Case 0 holds the measurement whose image is being written, the image id reserved
                /// for it and the image bytes to store.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                internal static SavingInProgressState NewImageSavingInProgress(MeasurementData item1, Tag<ImageIdTag> _id, byte[] item3)
                {
                    return new SavingInProgressState.ImageSavingInProgress(item1, _id, item3);
                }

                /// <summary>
                /// This is a plain type test on the runtime case, so it is true exactly when the
                /// value was built by NewImageSavingInProgress.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool IsImageSavingInProgress
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this is SavingInProgressState.ImageSavingInProgress;
                    }
                }

                /// <summary>
                /// Case 1 holds the measurement id and the measurement data being written, used
                /// once any image for that measurement is already stored.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                internal static SavingInProgressState NewMeasurementInProgress(Tag<MeasurementIdTag> _id, MeasurementData item2)
                {
                    return new SavingInProgressState.MeasurementInProgress(_id, item2);
                }

                /// <summary>
                /// This is true exactly when the value was built by NewMeasurementInProgress.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool IsMeasurementInProgress
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this is SavingInProgressState.MeasurementInProgress;
                    }
                }
            }
        }

        internal sealed partial class SendAfterStartSnapshot : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>>
        {
            /// <summary>
            /// bindBase runs its second argument first and then feeds its Unit result to the first,
            /// so SaveMeasurementIfAvailable is queued to self before ContinueAfterStart resumes
            /// the loop with newState; that message lets a measurement that was queued during the
            /// start phase begin saving.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> Invoke(Unit unitVar)
            {
                return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(new ExperimentSavingActor.ContinueAfterStart(this.@this, newState), CommonActions.send<Private.InternalMsg, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(self, Private.InternalMsg.SaveMeasurementIfAvailable));
            }
        }

        [Serializable]
        internal sealed partial class ContinueAfterNewMeasurement : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>>
        {
            /// <summary>
            /// The actor implementation that owns evtLoop, cleanUp, stopPubSub, tryDeleteExpFile
            /// and recv; every continuation class here captures it the same way.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExperimentSavingActor.ActorImpl @this;

            /// <summary>
            /// The state already built by HandleEvt when the new measurement was queued; the loop
            /// resumes with it unchanged.
            /// </summary>
            public Private.SnapshotState newState;

            /// <summary>
            /// Runs after SaveMeasurementIfAvailable has been sent, so the next round sees the
            /// appended queue and the higher totalMeasCount.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> Invoke(Unit unitVar)
            {
                return this.@this.evtLoop(newState);
            }
        }

        [Serializable]
        internal sealed partial class ContinueAfterStartedSaving : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExperimentSavingActor.ActorImpl @this;

            public Private.SnapshotState newState;

            /// <summary>
            /// Shared by the image and measurement start events and runs after their snapshot is
            /// saved, so evtLoop continues only once savingInProgress is stored in the snapshot.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> Invoke(Unit unitVar)
            {
                return this.@this.evtLoop(newState);
            }
        }

        [Serializable]
        internal sealed partial class ContinueAfterImageSaved : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExperimentSavingActor.ActorImpl @this;

            /// <summary>
            /// The unchanged state from before ImageSaved; the event itself changes nothing, and
            /// the measurement save that follows is requested by message.
            /// </summary>
            public Private.SnapshotState state;

            /// <summary>
            /// Resumes after the measurement save request has been sent to self, which keeps the
            /// image step and the measurement step as two separate rounds of the loop.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> Invoke(Unit unitVar)
            {
                return this.@this.evtLoop(state);
            }
        }

        [Serializable]
        internal sealed partial class ContinueAfterMeasurementSaved : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExperimentSavingActor.ActorImpl @this;

            public Private.SnapshotState newState;

            /// <summary>
            /// Resumes with the state whose savingInProgress was cleared, after the
            /// next-measurement check was sent.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> Invoke(Unit unitVar)
            {
                return this.@this.evtLoop(newState);
            }
        }

        [Serializable]
        internal sealed partial class SendAfterMeasurementSavedSnapshot : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExperimentSavingActor.ActorImpl @this;

            /// <summary>
            /// The actor's own reference, used to send SaveMeasurementIfAvailable back to itself.
            /// </summary>
            public IActorRef<Private.InternalMsg> self;

            public Private.SnapshotState newState;

            /// <summary>
            /// Runs once the snapshot with no save in progress is stored; only then is
            /// SaveMeasurementIfAvailable sent, so the next queued measurement cannot start before
            /// the finished one is cleared in the snapshot.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> Invoke(Unit unitVar)
            {
                return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(new ExperimentSavingActor.ContinueAfterMeasurementSaved(this.@this, newState), CommonActions.send<Private.InternalMsg, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(self, Private.InternalMsg.SaveMeasurementIfAvailable));
            }
        }

        [Serializable]
        internal sealed partial class StopAfterError : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExperimentSavingActor.ActorImpl @this;

            /// <summary>
            /// Runs after StoppingDueToError has reached recv. Clean-up comes first, the pub-sub
            /// link is stopped next with F#'s null unit value, and stop is returned last, so this
            /// path never re-enters evtLoop.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> Invoke(Unit unitVar)
            {
                this.@this.cleanUp();
                this.@this.stopPubSub.Invoke((Unit)null);
                return CommonActions.stop<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>();
            }
        }

        [Serializable]
        internal sealed partial class StopAfterDone : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExperimentSavingActor.ActorImpl @this;

            /// <summary>
            /// Same shutdown order as the error path, run after DoneSaving has been sent; the
            /// experiment file is kept.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> Invoke(Unit unitVar)
            {
                this.@this.cleanUp();
                this.@this.stopPubSub.Invoke((Unit)null);
                return CommonActions.stop<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>();
            }
        }

        [Serializable]
        internal sealed partial class StopAfterCancel : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExperimentSavingActor.ActorImpl @this;

            /// <summary>
            /// Unlike the done and error paths, this also tries to delete the experiment file,
            /// between clean-up and stopping pub-sub, after CancelSaving has been sent.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> Invoke(Unit unitVar)
            {
                this.@this.cleanUp();
                this.@this.tryDeleteExpFile();
                this.@this.stopPubSub.Invoke((Unit)null);
                return CommonActions.stop<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>();
            }
        }

        [Serializable]
        internal sealed partial class HandleEvt : FSharpFunc<Private.Evt, ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExperimentSavingActor.ActorImpl @this;

            /// <summary>
            /// The state from before the event; each case derives its next state from it or takes
            /// one carried by the event.
            /// </summary>
            public Private.SnapshotState state;

            public IActorRef<Private.InternalMsg> self;

            /// <summary>
            /// Dispatches on the event's tag number. Cases that change stored progress save a
            /// snapshot before continuing, cases that need further work send an internal message to
            /// self, and the terminal cases reply to recv and stop.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> Invoke(Private.Evt evt)
            {
                switch (evt.Tag)
                {
                    // Tag 0, and any tag not matched below, marks the experiment info as saved:
                    // expInfoSavingDone becomes true, savingInProgress is cleared to null, and the
                    // queue and counters are kept before the snapshot is saved.
                    case 0:
                    default:
                        {
                            Private.SnapshotState newState = new Private.SnapshotState(true, null, state.queuedMeasurements, state.allDoneReceived, state.finishedMeasCount, state.totalMeasCount);
                            return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(new ExperimentSavingActor.SendAfterStartSnapshot(this.@this, self, newState), Actions.saveSnapshot<Private.SnapshotState>(newState));
                        }
                    // A new measurement goes on the end of the queue by appending a one-item list,
                    // so saves keep arrival order; for example queue [a] with totalMeasCount 3
                    // becomes [a; m] with 4. No snapshot is saved here, and
                    // SaveMeasurementIfAvailable is sent before looping.
                    case 1:
                        {
                            Private.Evt.GotNewMeasurement _gotNewMeasurement = (Private.Evt.GotNewMeasurement)evt;
                            MeasurementData _meas = _gotNewMeasurement._meas;
                            Private.SnapshotState newState = new Private.SnapshotState(state.expInfoSavingDone, state.savingInProgress, Microsoft.FSharp.Core.Operators.op_Append<MeasurementData>(state.queuedMeasurements, FSharpList<MeasurementData>.Cons(_meas, FSharpList<MeasurementData>.Empty)), state.allDoneReceived, state.finishedMeasCount, state.totalMeasCount + 1);
                            return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(new ExperimentSavingActor.ContinueAfterNewMeasurement(this.@this, newState), CommonActions.send<Private.InternalMsg, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(self, Private.InternalMsg.SaveMeasurementIfAvailable));
                        }
                    // The event already carries the complete next state, which is snapshotted as
                    // it is before looping.
                    case 2:
                        {
                            Private.Evt.StartedSavingImage _startedSavingImage = (Private.Evt.StartedSavingImage)evt;
                            Private.SnapshotState newState = _startedSavingImage._newState;
                            return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(new ExperimentSavingActor.ContinueAfterStartedSaving(this.@this, newState), Actions.saveSnapshot<Private.SnapshotState>(newState));
                        }
                    // Handled the same way as an image save starting: the state carried by the
                    // event is snapshotted and the loop resumes with it.
                    case 3:
                        {
                            Private.Evt.StartedSavingMeasurement _startedSavingMeasurement = (Private.Evt.StartedSavingMeasurement)evt;
                            Private.SnapshotState newState = _startedSavingMeasurement._newState;
                            return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(new ExperimentSavingActor.ContinueAfterStartedSaving(this.@this, newState), Actions.saveSnapshot<Private.SnapshotState>(newState));
                        }
                    // Once the image is stored, the actor asks itself to save the measurement,
                    // passing the measurement, the current queue and Some of the new image id; the
                    // state itself stays as it was for this round.
                    case 4:
                        {
                            Private.Evt.ImageSaved _imageSaved = (Private.Evt.ImageSaved)evt;
                            MeasurementData _meas = _imageSaved._meas;
                            Tag<ImageIdTag> _id = _imageSaved._id;
                            return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(new ExperimentSavingActor.ContinueAfterImageSaved(this.@this, state), CommonActions.send<Private.InternalMsg, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(self, Private.InternalMsg.NewRequestSavingMeasurement(new Private.RequestSavingMeasurementData(_meas, state.queuedMeasurements, FSharpOption<Tag<ImageIdTag>>.Some(_id)))));
                        }
                    // The finished count is taken from the event rather than incremented here, and
                    // savingInProgress is cleared to null; for example finishedMeasCount 2 with an
                    // event value of 3 becomes 3. The snapshot is saved before the next
                    // measurement is requested.
                    case 5:
                        {
                            Private.Evt.MeasurementSaved _measurementSaved = (Private.Evt.MeasurementSaved)evt;
                            int _finishedMeasCount = _measurementSaved._finishedMeasCount;
                            Private.SnapshotState newState = new Private.SnapshotState(state.expInfoSavingDone, null, state.queuedMeasurements, state.allDoneReceived, _finishedMeasCount, state.totalMeasCount);
                            return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(new ExperimentSavingActor.SendAfterMeasurementSavedSnapshot(this.@this, self, newState), Actions.saveSnapshot<Private.SnapshotState>(newState));
                        }
                    // Only sets allDoneReceived; there is no snapshot and no message, and the loop
                    // resumes at once with the updated state.
                    case 6:
                        {
                            return this.@this.evtLoop(new Private.SnapshotState(state.expInfoSavingDone, state.savingInProgress, state.queuedMeasurements, true, state.finishedMeasCount, state.totalMeasCount));
                        }
                    // The failure is logged with its exception, which is also sent to recv as
                    // StoppingDueToError before the error shutdown.
                    case 7:
                        {
                            Private.Evt.FailedToSave _failedToSave = (Private.Evt.FailedToSave)evt;
                            Exception item = _failedToSave.item;
                            ExperimentSavingActor.logger.Error(item, "Error while saving measurement");
                            return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(new ExperimentSavingActor.StopAfterError(this.@this), CommonActions.send<ExperimentSavingActorResponseMsg, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(this.@this.recv, ExperimentSavingActorResponseMsg.NewStoppingDueToError(item)));
                        }
                    // DoneSaving is sent to recv first; the shutdown without file deletion follows
                    // in StopAfterDone.
                    case 8:
                        {
                            ExperimentSavingActor.logger.Info("Done saving experiment file");
                            return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(new ExperimentSavingActor.StopAfterDone(this.@this), CommonActions.send<ExperimentSavingActorResponseMsg, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(this.@this.recv, ExperimentSavingActor.ExperimentSavingActorResponseMsg.DoneSaving));
                        }
                    // A cancel request is ignored once allDoneReceived is set, so the loop carries
                    // on with the same state; before that point it sends CancelSaving and shuts
                    // down, deleting the experiment file.
                    case 9:
                        {
                            if (state.allDoneReceived)
                            {
                                return this.@this.evtLoop(state);
                            }
                            else
                            {
                                ExperimentSavingActor.logger.Info("Canceling saving experiment file");
                                return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(new ExperimentSavingActor.StopAfterCancel(this.@this), CommonActions.send<ExperimentSavingActorResponseMsg, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(this.@this.recv, ExperimentSavingActor.ExperimentSavingActorResponseMsg.CancelSaving));
                            }
                        }
                }
            }
        }

        [Serializable]
        internal sealed partial class PersistEvt : FSharpFunc<IActorRef<Private.InternalMsg>, ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ExperimentSavingActor.ActorImpl @this;

            public Private.SnapshotState state;

            /// <summary>
            /// handleSimple(state) yields the step that picks the event for this round;
            /// persistSimple stores that event, and HandleEvt then receives it together with the
            /// same state and self reference.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> Invoke(IActorRef<Private.InternalMsg> self)
            {
                return CommonActions.bindBase<Private.Evt, Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>(new ExperimentSavingActor.HandleEvt(this.@this, state, self), Actions.persistSimple<Private.Evt, SnapshotExtra<Private.SnapshotState>>(this.@this.handleSimple(state)));
            }
        }

        /// <summary>
        /// Wraps the actor implementation as a function value, so the event-sourced runner can call
        /// InitialAction with the optional snapshot it restored.
        /// </summary>
        [Serializable]
        internal sealed class InitialActionFunc : FSharpFunc<FSharpOption<Private.SnapshotState>, ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>>>
        {
            public ExperimentSavingActor.ActorImpl impl;

            [DebuggerNonUserCode]
            internal InitialActionFunc(ExperimentSavingActor.ActorImpl impl)
            {
                this.impl = impl;
            }

            /// <summary>
            /// The optional snapshot is passed on unchanged, and InitialAction decides how to start
            /// from a restored snapshot or from none.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> Invoke(FSharpOption<Private.SnapshotState> arg00)
            {
                return impl.InitialAction(arg00);
            }
        }
    }
}
