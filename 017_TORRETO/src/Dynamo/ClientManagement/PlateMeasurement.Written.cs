using System;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using Logger = WAkka.Common.Logger;
using CommonActions = WAkka.Common.CommonActions;
using SimpleActions = WAkka.Simple.Actions;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using PubSub = TORRETO.AkkaUtilities.PubSub;
using SavingActor = TORRETO.Dynamo.Management.Storage.ExperimentSavingActor;
using MeasTypes = TORRETO.DynamoCore.Collection.PlateMeasurementTypes;
using CollectionWorkflow = TORRETO.DynamoCore.Collection.Workflow;
using WorkflowTypes = TORRETO.DynamoCore.Collection.WorkflowTypes;
using CollectionInfo = TORRETO.DynamoCore.Common.Plates.CollectionInfo;
using Shared = TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.Dynamo.ClientManagement;

/// <summary>
/// Written for the build: the plate run's main actor and its dispatchers, whose start function
/// and message handlers were missing. Main (named plate-meas-{clientId}-{index}) receives the 016
/// plate workflow's CollectionMsg and hands them to its current dispatcher; a new client dispatch
/// gets a new dispatcher (the old one is told Stop). A dispatcher turns collection messages into
/// client messages, sends each measurement to the experiment saving actor, and after Finished (or
/// a Failure) tells the saving actor AllDone and waits (20 s at most) for SavingDone. When the
/// current dispatcher ends, main stops, which the workflow manager watches.
/// </summary>
public static partial class PlateMeasurement
{
    /// <summary>
    /// Main watches each dispatcher it starts. When the current dispatcher ends, its Terminated
    /// reaches main, and main then stops.
    /// </summary>
    internal static IActorRef<a> startMainActor<a>(
        Args args,
        Types.Instrument inst,
        MeasTypes.PlateMeasurementParameters calPs,
        PubSub.PubSubSystem<CollectionWorkflow.Cancel> ps,
        PubSub.PubSubSystem<SavingActor.ExperimentSavingActorResponseMsg> savingStatusPs,
        DateTime measTimeStamp,
        string filePath,
        IActorRef<SavingActor.ExperimentSavingActorRequestMsg> expSavingActor)
    {
        // The first dispatcher gets index 1. MainActorBody keeps these parameters, and every
        // replacement copies them, changing only the index and dispatch.
        var dispatcherPs = new Private.DispatcherParameters(1, args, args.dispatch, calPs.userParameters, filePath, expSavingActor,
            savingStatusPs.sub, measTimeStamp, inst.selected.info.instrumentType, args.workflowAlarmPub);
        // The callback's arguments are not used. startDispatcher is called and watched from inside
        // main's processing, so the watch belongs to main.
        var main = WorkflowActors.spawnMain<MeasTypes.CollectionMsg>(args.parent, $"plate-meas-{args.clientId}-{args.index}", ps,
            (self, f) => Private.watched(Private.startDispatcher<MeasTypes.CollectionMsg>(dispatcherPs)),
            recv => FSharpFunc<Akka.Actor.IActorRefFactory, MeasTypes.PlateMeasurementParameters>.InvokeFast(args.startMeasurement, args.parent, calPs, recv),
            first => new MainActorBody(args, ps, measTimeStamp, filePath, expSavingActor, dispatcherPs, first));
        return main.Retype<a>();
    }

    internal sealed partial class CollectionMsgHandler<b>
    {
        /// <summary>
        /// Terminated is checked before step, so it is never handed to a dispatcher.
        /// </summary>
        public override SimpleActions.HandleMessagesResult<b, Unit> Invoke(object msg)
        {
            // The current dispatcher ended (saving done, failed or timed out): the run is over.
            if (msg is Terminated t && t.ActorRef.Equals(((TypedActorRef<MeasTypes.CollectionMsg>)this.curDispatcher).Underlying))
            {
                // Main is told Stop as a message. This handler returns Continue, and the stop
                // takes effect when that message is handled.
                new StopMainActor(this.args, WorkflowActors.currentMain()).Invoke(null);
                return SimpleActions.HandleMessagesResult<b, Unit>.Continue;
            }
            return WorkflowActors.step<MeasTypes.CollectionMsg, b>(msg, this.ps, this.curDispatcher, dispatch =>
            {
                var first = this.initialDispatcherPs;
                // The replacement is started and watched before the old dispatcher is told Stop.
                // The old one's Terminated then no longer matches curDispatcher and does not stop
                // main.
                var next = Private.watched(Private.startDispatcher<MeasTypes.CollectionMsg>(new Private.DispatcherParameters(this.index + 1, this.args, dispatch,
                    first.userPs, this.filePath, this.expSavingActor, first.savingActorSub, this.measTimeStamp, first.instType, first.workflowAlarmPub)));
                ((TypedActorRef<MeasTypes.CollectionMsg>)this.curDispatcher).Underlying.Tell(Private.DispatcherMsg.Stop, ActorRefs.NoSender);
                // The loop is rebuilt for the new index and dispatcher so that the Terminated
                // check follows the replacement.
                var handler = ((FSharpFunc<int, FSharpFunc<IActorRef<MeasTypes.CollectionMsg>, FSharpFunc<object, SimpleActions.HandleMessagesResult<b, Unit>>>>)this.handle.Specialize<b>())
                    .Invoke(this.index + 1).Invoke(next);
                return SimpleActions.HandleMessagesResult<b, Unit>.NewContinueWith(new TypedCollectionHandler<b>(handler));
            });
        }
    }

    internal sealed partial class StopMainActor
    {
        public override Unit Invoke(Unit unitVar0)
        {
            this.main.Tell(Types.WorkflowMsg.Stop, ActorRefs.NoSender);
            return null;
        }
    }

    internal static partial class Private
    {
        /// <summary>Main (the actor handling the current message) watches dispatcher.</summary>
        internal static IActorRef<m> watched<m>(IActorRef<m> dispatcher)
        {
            // Must run while an actor is handling a message: the watch is added on
            // InternalCurrentActorCellKeeper.Current, the actor currently running.
            Akka.Actor.Internal.InternalCurrentActorCellKeeper.Current.Watch(((TypedActorRef<m>)dispatcher).Underlying);
            return dispatcher;
        }

        /// <summary>First non-None value extract gives for the traits.</summary>
        internal static FSharpOption<t> tryGetTraitValue<t>(FSharpList<Shared.PlateTraitTemplate.Trait> traits, FSharpFunc<Shared.PlateTraitTemplate.Trait, FSharpOption<t>> extract)
        {
            // extract is called twice for the matching trait, once by TryFind and once here, so it
            // must give the same answer both times. An empty list, or no match, gives None.
            var trait = ListModule.TryFind(new HasTraitValue<t>(extract), traits);
            return trait == null ? null : extract.Invoke(trait.Value);
        }

        internal static Shared.PlateCollectionInfo translateCollectionInfo(CollectionInfo info) =>
            new Shared.PlateCollectionInfo(info.measId, info.measNum, info.scanNum, new Shared.Position(info.well.row, info.well.col));

        private static Shared.ClientMsg state(Shared.PlateMeasurementState s) =>
            Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewPlateMeasurementState(s));

        /// <summary>Tells the saving actor AllDone and schedules the 20 s wait for its SavingDone.</summary>
        private static ICancelable allDone(DispatcherParameters ps)
        {
            // Order: AllDone to the saving actor, the client told it is waiting, then the timeout
            // scheduled to this dispatcher. GetCurrentSelfOrNoSender only names the dispatcher
            // while it is handling a message.
            ps.savingActor.Tell(SavingActor.ExperimentSavingActorRequestMsg.AllDone, ActorRefs.NoSender);
            ps.dispatch.Invoke(state(Shared.PlateMeasurementState.WaitingForExpFileSavingDone));
            // After 20 seconds without SavingDone, TimedOutWaitingForSavingDone arrives. The
            // returned cancelable is kept in the AllDoneMsgSent state.
            return Akka.Actor.Internal.InternalCurrentActorCellKeeper.Current.System.Scheduler.ScheduleTellOnceCancelable(TimeSpan.FromSeconds(20.0),
                Akka.Actor.ActorCell.GetCurrentSelfOrNoSender(), DispatcherMsg.TimedOutWaitingForSavingDone, ActorRefs.NoSender);
        }

        internal static SimpleActions.HandleMessagesResult<b, Unit> handleCollectionMsg<b>(DispatcherParameters ps, NLog.Logger logger, DispatcherState st, MeasTypes.CollectionMsg msg)
        {
            // Every progress message only updates the client, and the dispatcher keeps running.
            var cont = SimpleActions.HandleMessagesResult<b, Unit>.Continue;
            switch (msg)
            {
                case MeasTypes.CollectionMsg.StartingTemperatureIncrement m:
                    ps.dispatch.Invoke(state(Shared.PlateMeasurementState.NewStartingTemperatureIncrement(m.Item)));
                    return cont;
                case MeasTypes.CollectionMsg.TempLockProgress m:
                    ps.dispatch.Invoke(state(Shared.PlateMeasurementState.NewWaitingForTempLock(m.Item)));
                    return cont;
                case MeasTypes.CollectionMsg.MovingToWell m:
                    ps.dispatch.Invoke(state(Shared.PlateMeasurementState.NewMovingToWell(translateCollectionInfo(m.Item))));
                    return cont;
                case MeasTypes.CollectionMsg.SettingLaserAndAttenuation m:
                    ps.dispatch.Invoke(state(Shared.PlateMeasurementState.NewSettingLaserAndAttenuation(translateCollectionInfo(m.Item))));
                    return cont;
                case MeasTypes.CollectionMsg.BetweenMeasurementsDelayProgress m:
                    ps.dispatch.Invoke(state(Shared.PlateMeasurementState.NewBetweenMeasurementsDelayProgress(translateCollectionInfo(m.Item1), m.Item2)));
                    return cont;
                case MeasTypes.CollectionMsg.MeasurementProgress m:
                    ps.dispatch.Invoke(state(Shared.PlateMeasurementState.NewCollecting(translateCollectionInfo(m.Item1), m.totalProgress)));
                    return cont;
                case MeasTypes.CollectionMsg.AcquiringImage m:
                    ps.dispatch.Invoke(state(Shared.PlateMeasurementState.NewAcquiringImage(translateCollectionInfo(m.Item))));
                    return cont;
                case MeasTypes.CollectionMsg.BetweenScansDelayProgress m:
                    ps.dispatch.Invoke(state(Shared.PlateMeasurementState.NewBetweenScansDelayProgress(m.scanNum, m.Item2)));
                    return cont;
                case MeasTypes.CollectionMsg.GotMeasurement m:
                {
                    var meas = m.Item.measurement;
                    var image = m.Item.image;
                    // No image, or a failed one, saves the measurement without bytes. A failure is
                    // logged only as a warning, and the run goes on.
                    FSharpOption<byte[]> bytes = image != null && image.Value.IsOk ? FSharpOption<byte[]>.Some(image.Value.ResultValue) : null;
                    if (image != null && image.Value.IsError)
                        logger.Warn($"Could not acquire the well image: {image.Value.ErrorValue}");
                    // The measurement is sent to the saving actor before the client gets it, as a
                    // one-item list.
                    ps.savingActor.Tell(SavingActor.ExperimentSavingActorRequestMsg.NewSaveMeasurement(new SavingActor.MeasurementData(meas, bytes)), ActorRefs.NoSender);
                    ps.dispatch.Invoke(Shared.ClientMsg.NewResultStoreResponse(Shared.ResultStoreResponseMsg.NewMeasurements(
                        MeasurementCommon.translateMeasurements(FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement>.Cons(meas, FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement>.Empty)))));
                    // An image is sent only when bytes exist. Its position is None when the
                    // measurement has no plateCollectionInfo.
                    if (bytes != null)
                    {
                        var info = meas.plateCollectionInfo;
                        ps.dispatch.Invoke(Shared.ClientMsg.NewResultStoreResponse(Shared.ResultStoreResponseMsg.NewImage(
                            info != null ? FSharpOption<Shared.Position>.Some(new Shared.Position(info.Value.well.row, info.Value.well.col)) : null, bytes)));
                    }
                    return cont;
                }
                case MeasTypes.CollectionMsg.StageMovedDuringCollection m:
                    logger.Warn($"Stage moved during collection of well ({m.Item.well.row}, {m.Item.well.col})");
                    // A stage move raises a workflow alarm, but collection continues.
                    ps.workflowAlarmPub.Tell(WorkflowTypes.WorkflowAlarm.NewStageMovedDuringCollectionAlarm(m.Item), ActorRefs.NoSender);
                    return cont;
                case MeasTypes.CollectionMsg.Failure m:
                {
                    // The client's error is not sent now. It is kept as errorStatus while the
                    // dispatcher waits for the saving actor; the timeout path sends it in place of
                    // the save error.
                    logger.Error($"Plate measurement failed: {m.Item.GetType().Name}");
                    var cancel = allDone(ps);
                    var newState = new DispatcherState(FSharpOption<Shared.ClientMsg>.Some(translateError(m.Item)), ExpSavingState.NewAllDoneMsgSent(cancel));
                    return SimpleActions.HandleMessagesResult<b, Unit>.NewContinueWith(new ErrorWaitingHandler<b>(dispatcherLoop<b>(ps, logger, newState)));
                }
                default:
                    if (msg.IsFinished)
                    {
                        logger.Info("Plate measurement finished");
                        var cancel = allDone(ps);
                        // Finished keeps any earlier errorStatus rather than clearing it.
                        var newState = new DispatcherState(st.errorStatus, ExpSavingState.NewAllDoneMsgSent(cancel));
                        return SimpleActions.HandleMessagesResult<b, Unit>.NewContinueWith(new AllDoneHandler<b>(dispatcherLoop<b>(ps, logger, newState)));
                    }
                    // Collection messages not listed above are ignored.
                    return cont;
            }
        }

        internal sealed partial class SavingResponseLoop<b>
        {
            /// <summary>Subscribes the dispatcher to the saving actor's responses, then runs its loop.</summary>
            public override CommonActions.ActionBase<Unit, SimpleExtra> Invoke(IActorRef<SavingActor.ExperimentSavingActorResponseMsg> self)
            {
                // The dispatcher subscribes itself to the saving actor's responses. It uses its
                // own reference, so SavingDone comes to this dispatcher.
                this.ps.savingActorSub.Tell(PubSub.Subscribe<SavingActor.ExperimentSavingActorResponseMsg>.NewSubscribe(self), ActorRefs.NoSender);
                return SimpleActions.Receive.HandleMessages<b, Unit>(new ResponseHandler<b>(dispatcherLoop<b>(this.ps, this.logger, this.state)));
            }
        }

        internal sealed partial class DispatcherMessageHandler<b>
        {
            public override SimpleActions.HandleMessagesResult<b, Unit> Invoke(object msg)
            {
                switch (msg)
                {
                    case SavingActor.ExperimentSavingActorResponseMsg _:
                        // The trailing null is passed for the last argument of
                        // handleSavingResponse.
                        return handleSavingResponse<b>(this.ps, this.logger, this.state, msg, null);
                    case MeasTypes.CollectionMsg collectionMsg:
                        return handleCollectionMsg<b>(this.ps, this.logger, this.state, collectionMsg);
                    case DispatcherMsg d when d.IsStop:
                        // Replaced by a new client dispatch: the new dispatcher takes over.
                        handleExpSavingState(this.state.expSavingState);
                        return SimpleActions.HandleMessagesResult<b, Unit>.NewIsDone(null);
                    // Any DispatcherMsg other than Stop is taken to be the saving timeout. A
                    // stored error is preferred over the save error.
                    case DispatcherMsg _:
                        this.logger.Error("Timed out waiting for the experiment file to be saved");
                        this.ps.dispatch.Invoke(this.state.errorStatus != null
                            ? this.state.errorStatus.Value
                            : state(Shared.PlateMeasurementState.NewMeasurementError(Shared.PlateMeasurementError.FailedToSaveExperimentFile)));
                        // The saving actor is stopped and the dispatcher ends. Main sees the
                        // Terminated and stops the run.
                        this.ps.savingActor.Tell(SavingActor.ExperimentSavingActorRequestMsg.Stop, ActorRefs.NoSender);
                        return SimpleActions.HandleMessagesResult<b, Unit>.NewIsDone(null);
                    default:
                        // Messages of any other type are dropped, and the loop keeps going.
                        return SimpleActions.HandleMessagesResult<b, Unit>.Continue;
                }
            }
        }

        internal sealed partial class DispatcherBody
        {
            /// <summary>
            /// A dispatcher starts with no error and with saving in progress.
            /// </summary>
            public override CommonActions.ActionBase<Unit, SimpleExtra> Invoke(IActorRef<SavingActor.ExperimentSavingActorResponseMsg> self) =>
                new SavingResponseLoop<object>(this.ps, this.logger, new DispatcherState(null, ExpSavingState.SavingInProgress), new DispatcherLoopTypeFunc(this.ps, this.logger))
                    .Invoke(self);
        }

        internal sealed partial class HasTraitValue<t>
        {
            public override bool Invoke(Shared.PlateTraitTemplate.Trait trait) => this.extractFunc.Invoke(trait) != null;
        }
    }
}
