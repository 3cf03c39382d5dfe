using System;
using Akka.Actor;
using Akka.Event;
using Akkling;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using PubSub = TORRETO.AkkaUtilities.PubSub;
using Shared = TORRETO.FablePoc.WebGateway.Shared;
using ClientMsg = TORRETO.FablePoc.WebGateway.Shared.ClientMsg;
using WorkflowAlarm = TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowAlarm;
using InstrumentMsg = TORRETO.Dynamo.Management.Types.InstrumentMsg;
using SelectedInstrument = TORRETO.Dynamo.Management.Types.SelectedInstrument;
using Cuvette = TORRETO.DynamoCore.Common.Cuvettes.Cuvette;
using Solvent = TORRETO.DynamoCore.Common.Solvents.Solvent;
using LeakCheckRecord = TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult;
using MeasurementResult = TORRETO.DynamoCore.Common.Measurements.Measurement;
using CuvetteUserParameters = TORRETO.DynamoCore.Common.UserParameters.CuvetteUserParameters;
using BackEndWorkflow = TORRETO.DynamoCore.Common.UserParameters.Workflow;
using InstrumentType = TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType;
using InstrumentInfo = TORRETO.DynamoCore.Instrument.Info.Types.InstrumentInfo;
using CalibrationMode = TORRETO.DynamoCore.Collection.CalibrationTypes.CalibrationMode;
using ExperimentStorageActor = TORRETO.Dynamo.Management.Storage.ExperimentStorageActor;
using ExperimentSavingActor = TORRETO.Dynamo.Management.Storage.ExperimentSavingActor;
using ReportDoneMsg = TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportDoneMsg;
using ManagementMsg = TORRETO.Dynamo.Management.DataManagement.DataManagementActor.ManagementMsg;
using IDatabase = TORRETO.TouchPersistence.Persistence.IDynamoDatabase.IDatabase;
using SimpleActions = WAkka.Simple.Actions;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using CommonActions = WAkka.Common.CommonActions;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// Written for the build: the workflow manager's actor ("workflow-mgr"), whose behaviour,
    /// loop handlers, cancel function and stop cleanup were missing.
    /// Recovery (IdleLoop, HandleRunning) rebuilds the running workflow from the journal; then the
    /// manager waits for the instrument, cuvettes, solvents and leak checks (ResourcesLoop,
    /// HandleWaitForInfo, CheckInfo); from then on ItemsLoop (no workflow running) and
    /// ItemsLoopNext (a workflow running) start a client's workflow (RunWorkflow: the workflow
    /// module's start with its Args, answered Running with the cancel token, published as
    /// WorkflowRunning, persisted as WorkflowStarted), cancel it (CancelWorkflow), hand it a new
    /// client dispatch, and, when its actor ends, publish WorkflowDone and persist WorkflowFinished.
    /// A workflow found running in the journal after a restart is closed (handleCancelledWorkflow)
    /// once the instrument is known.
    /// </summary>
    internal static partial class WorkflowManager
    {
        internal abstract partial class RunResult
        {
            internal static class Tags
            {
                internal const int Running = 0;
                internal const int AlreadyRunning = 1;
                internal const int Failed = 2;
            }
        }

        /// <summary>
        /// Cancels the current workflow when token names it (client and workflow id): the
        /// workflow is told Cancel and respond gets Cancelled. False when token names no running
        /// workflow.
        /// </summary>
        [Serializable]
        internal sealed class TryCancelFunc : FSharpFunc<CancelToken, FSharpFunc<ICanTell<Cancelled>, bool>>
        {
            private readonly Eventsourced<object> ctx;
            private readonly Private.WorkflowState wfState;

            internal TryCancelFunc(Eventsourced<object> ctx, Private.WorkflowState wfState)
            {
                this.ctx = ctx;
                this.wfState = wfState;
            }

            public override FSharpFunc<ICanTell<Cancelled>, bool> Invoke(CancelToken token) =>
                FuncConvert.FromFunc((ICanTell<Cancelled> respond) =>
                {
                    var wf = this.wfState.currentWorkflow;
                    // The token must match both the client and the workflow id, so a token kept
                    // from an earlier workflow of the same client cannot cancel the one running
                    // now.
                    if (wf == null || wf.Value.clientId != token.Item1 || wf.Value.workflowId != token.Item2)
                    {
                        this.ctx.Log.Value.Warning($"Cancel of workflow {token.Item2} of client {token.Item1}, which is not running (ignored)");
                        return false;
                    }
                    // The workflow is told Cancel before respond hears Cancelled. The manager's
                    // own state is not changed here; the caller decides what happens after a true
                    // result.
                    wf.Value.act.Tell(Types.WorkflowMsg.Cancel, this.ctx.Self.Underlying);
                    respond.Tell(new Cancelled(token), this.ctx.Self.Underlying);
                    return true;
                });
        }

        /// <summary>
        /// The manager's start: it subscribes to the instrument, cuvettes, solvents, leak checks
        /// and client dispatches, then replays its journal.
        /// </summary>
        [Serializable]
        internal sealed class ActorBehavior : FSharpFunc<Eventsourced<object>, Effect<object>>
        {
            private readonly IActorRefFactory parent;
            private readonly Types.Parameters ps;
            private readonly IActorRef<PubSub.Subscribe<Types.NewDispatch>> clientSub;
            private readonly IActorRef<WorkflowUpdate> pub;
            private readonly IActorRef<WorkflowAlarm> workflowAlarmPub;

            internal ActorBehavior(IActorRefFactory parent, Types.Parameters ps, IActorRef<PubSub.Subscribe<Types.NewDispatch>> clientSub,
                IActorRef<WorkflowUpdate> pub, IActorRef<WorkflowAlarm> workflowAlarmPub)
            {
                this.parent = parent;
                this.ps = ps;
                this.clientSub = clientSub;
                this.pub = pub;
                this.workflowAlarmPub = workflowAlarmPub;
            }

            private static void subscribe<T>(IActorRef<PubSub.Subscribe<T>> source, IActorRef<object> self) =>
                source.Tell(PubSub.Subscribe<T>.NewSubscribe(self.Retype<T>()), self.Underlying);

            public override Effect<object> Invoke(Eventsourced<object> ctx)
            {
                var self = ctx.Self;
                // Every resource CheckInfo waits for comes through these subscriptions, so all of
                // them are made before the journal replay starts in IdleLoop.
                subscribe(this.ps.instrumentDetectSub, self);
                subscribe(this.ps.cuvette.subscriptionManager, self);
                subscribe(this.ps.solvent.subscriptionManager, self);
                subscribe(this.ps.leakCheck.subscriptionManager, self);
                subscribe(this.clientSub, self);
                return IdleLoop(this.parent, this.ps, this.pub, this.workflowAlarmPub, ctx, Private.WorkflowState.Init);
            }
        }

        /// <summary>When the manager stops: its pub-subs and publishers stop too.</summary>
        [Serializable]
        internal sealed class OnStopCleanup : FSharpFunc<Unit, Unit>
        {
            private readonly IInternalTypedActorRef[] actors;

            internal OnStopCleanup(IActorRef<PubSub.PubSubMsg<WorkflowUpdate>> updatePubSub, IActorRef<WorkflowUpdate> updatePublisher,
                IActorRef<PubSub.PubSubMsg<WorkflowAlarm>> alarmPubSub, IActorRef<WorkflowAlarm> alarmPublisher,
                IActorRef<PubSub.Subscribe<WorkflowAlarm>> alarmSubscribe, IActorRef<PubSub.Subscribe<WorkflowUpdate>> updateSubscribe)
            {
                // The subscribe refs are the pub-subs retyped, so stopping the pub-subs stops them.
                this.actors = new IInternalTypedActorRef[] { updatePubSub, updatePublisher, alarmPubSub, alarmPublisher };
            }

            public override Unit Invoke(Unit unitVar)
            {
                // PoisonPill is queued behind messages already in each mailbox, so those messages
                // are still handled before the actor stops. No sender is given because the manager
                // is stopping.
                foreach (var a in this.actors)
                    a.Underlying.Tell(PoisonPill.Instance, Akka.Actor.ActorRefs.NoSender);
                // F# unit is null in .NET, so null is the unit result.
                return null;
            }
        }

        /// <summary>
        /// While the journal replays, every message goes to HandleRunning with the workflow state
        /// rebuilt so far.
        /// </summary>
        [Serializable]
        internal sealed class IdleLoopHandler : FSharpFunc<object, Effect<object>>
        {
            private readonly IActorRefFactory parent;
            private readonly Types.Parameters ps;
            private readonly IActorRef<WorkflowUpdate> pub;
            private readonly IActorRef<WorkflowAlarm> workflowAlarmPub;
            private readonly Eventsourced<object> ctx;
            private readonly Private.WorkflowState wfState;

            internal IdleLoopHandler(IActorRefFactory parent, Types.Parameters ps, IActorRef<WorkflowUpdate> pub, IActorRef<WorkflowAlarm> workflowAlarmPub,
                Eventsourced<object> ctx, Private.WorkflowState wfState)
            {
                this.parent = parent;
                this.ps = ps;
                this.pub = pub;
                this.workflowAlarmPub = workflowAlarmPub;
                this.ctx = ctx;
                this.wfState = wfState;
            }

            public override Effect<object> Invoke(object msg) =>
                HandleRunning(this.parent, this.ps, this.pub, this.workflowAlarmPub, this.ctx, this.wfState, msg);
        }

        /// <summary>
        /// Holds the resources that have arrived so far. Each stays None (null) until its first
        /// message, and CheckInfo decides when the wait ends.
        /// </summary>
        [Serializable]
        internal sealed class ResourcesLoopHandler : FSharpFunc<object, Effect<object>>
        {
            private readonly IActorRefFactory parent;
            private readonly Types.Parameters ps;
            private readonly IActorRef<WorkflowUpdate> pub;
            private readonly IActorRef<WorkflowAlarm> workflowAlarmPub;
            private readonly Eventsourced<object> ctx;
            private readonly Private.WorkflowState wfState;
            private readonly FSharpOption<SelectedInstrument> inst;
            private readonly FSharpOption<FSharpList<Cuvette>> cuvettes;
            private readonly FSharpOption<FSharpList<Solvent>> solvents;
            private readonly FSharpOption<FSharpList<LeakCheckRecord>> leakChecks;

            internal ResourcesLoopHandler(IActorRefFactory parent, Types.Parameters ps, IActorRef<WorkflowUpdate> pub, IActorRef<WorkflowAlarm> workflowAlarmPub,
                Eventsourced<object> ctx, Private.WorkflowState wfState, FSharpOption<SelectedInstrument> inst, FSharpOption<FSharpList<Cuvette>> cuvettes,
                FSharpOption<FSharpList<Solvent>> solvents, FSharpOption<FSharpList<LeakCheckRecord>> leakChecks)
            {
                this.parent = parent;
                this.ps = ps;
                this.pub = pub;
                this.workflowAlarmPub = workflowAlarmPub;
                this.ctx = ctx;
                this.wfState = wfState;
                this.inst = inst;
                this.cuvettes = cuvettes;
                this.solvents = solvents;
                this.leakChecks = leakChecks;
            }

            public override Effect<object> Invoke(object msg) =>
                HandleWaitForInfo(this.parent, this.ps, this.pub, this.workflowAlarmPub, this.ctx, this.wfState, this.inst, this.cuvettes, this.solvents, this.leakChecks, msg);
        }

        /// <summary>The handler of ItemsLoop (no workflow running).</summary>
        [Serializable]
        internal sealed class ItemsLoopHandler : FSharpFunc<object, Effect<object>>
        {
            private readonly ItemsLoopArgs a;

            internal ItemsLoopHandler(IActorRefFactory parent, Types.Parameters ps, IActorRef<WorkflowUpdate> pub, IActorRef<WorkflowAlarm> workflowAlarmPub,
                Eventsourced<object> ctx, Private.Items items, Private.WorkflowState wfState) =>
                this.a = new ItemsLoopArgs(parent, ps, pub, workflowAlarmPub, ctx, items, wfState);

            public override Effect<object> Invoke(object msg) => HandleItems(this.a, msg);
        }

        /// <summary>The handler of ItemsLoopNext (a workflow running).</summary>
        [Serializable]
        internal sealed class ItemsLoopNextHandler : FSharpFunc<object, Effect<object>>
        {
            private readonly ItemsLoopArgs a;

            internal ItemsLoopNextHandler(IActorRefFactory parent, Types.Parameters ps, IActorRef<WorkflowUpdate> pub, IActorRef<WorkflowAlarm> workflowAlarmPub,
                Eventsourced<object> ctx, Private.Items items, Private.WorkflowState wfState) =>
                this.a = new ItemsLoopArgs(parent, ps, pub, workflowAlarmPub, ctx, items, wfState);

            public override Effect<object> Invoke(object msg) => HandleItems(this.a, msg);
        }

        /// <summary>What the items loops carry.</summary>
        internal sealed record ItemsLoopArgs(IActorRefFactory parent, Types.Parameters ps, IActorRef<WorkflowUpdate> pub, IActorRef<WorkflowAlarm> workflowAlarmPub,
            Eventsourced<object> ctx, Private.Items items, Private.WorkflowState wfState);

        /// <summary>ItemsLoop when no workflow runs, ItemsLoopNext when one does.</summary>
        private static Effect<object> Loop(ItemsLoopArgs a, Private.Items items, Private.WorkflowState wfState) =>
            wfState.currentWorkflow == null
                ? ItemsLoop(a.parent, a.ps, a.pub, a.workflowAlarmPub, a.ctx, items, wfState)
                : ItemsLoopNext(a.parent, a.ps, a.pub, a.workflowAlarmPub, a.ctx, items, wfState);

        /// <summary>
        /// All four resources there: the stashed messages come back and the items loop begins (a
        /// workflow left running by a restart is closed first); else the wait goes on.
        /// </summary>
        internal static Effect<object> CheckInfo(IActorRefFactory parent, Types.Parameters ps, IActorRef<WorkflowUpdate> pub, IActorRef<WorkflowAlarm> workflowAlarmPub,
            Eventsourced<object> ctx, Private.WorkflowState wfState, FSharpOption<SelectedInstrument> inst, FSharpOption<FSharpList<Cuvette>> cuvettes,
            FSharpOption<FSharpList<Solvent>> solvents, FSharpOption<FSharpList<LeakCheckRecord>> leakChecks)
        {
            // A null FSharpOption is None, so if any of the four is still missing the manager
            // keeps waiting with what it has.
            if (inst == null || cuvettes == null || solvents == null || leakChecks == null)
                return ResourcesLoop(parent, ps, pub, workflowAlarmPub, ctx, wfState, inst, cuvettes, solvents, leakChecks);
            ctx.Log.Value.Debug("Got instrument, cuvettes, solvents and leak checks");
            // Messages stashed while the resources were missing are delivered again, now to the
            // items loop.
            ctx.UnstashAll();
            // The close of a workflow left over from before the restart is sent to self rather
            // than done here, so it is handled by the items loop with items and the parent
            // available.
            if (wfState.gotRestart)
                ctx.Self.Tell(Private.RestartWorkflow.Instance, ctx.Self.Underlying);
            // The client map starts empty. Dispatches are added only by NewDispatch messages, so a
            // RunWorkflow before its client's dispatch fails with NoClient.
            var items = new Private.Items(new Types.Instrument(inst.Value), cuvettes.Value, solvents.Value, leakChecks.Value,
                MapModule.Empty<int, FSharpFunc<ClientMsg, Unit>>());
            return Loop(new ItemsLoopArgs(parent, ps, pub, workflowAlarmPub, ctx, items, wfState), items, wfState);
        }

        /// <summary>
        /// Recovery is over: a workflow the journal shows running did not survive the restart, so
        /// it is marked for closing; the manager then waits for its resources.
        /// </summary>
        internal static Effect<object> Illegal(IActorRefFactory parent, Types.Parameters ps, IActorRef<WorkflowUpdate> pub, IActorRef<WorkflowAlarm> workflowAlarmPub,
            Eventsourced<object> ctx, Private.WorkflowState wfState)
        {
            // gotRestart is true only when the replayed journal ends with a workflow started and
            // not finished. currentWorkflow is kept so handleCancelledWorkflow knows which
            // workflow to close.
            bool restart = wfState.currentWorkflow != null;
            if (restart)
                ctx.Log.Value.Warning($"Workflow {wfState.currentWorkflow.Value.workflowId} of client {wfState.currentWorkflow.Value.clientId} was running before the restart, it will be closed");
            // All four resources start as None. After a restart they must all arrive again before
            // any workflow can start.
            return ResourcesLoop(parent, ps, pub, workflowAlarmPub, ctx, new Private.WorkflowState(wfState.currentWorkflow, restart), null, null, null, null);
        }

        internal static Effect<object> HandleItems(ItemsLoopArgs a, object msg)
        {
            var ctx = a.ctx;
            var items = a.items;
            var wfState = a.wfState;
            var current = wfState.currentWorkflow;
            switch (msg)
            {
                case InstrumentMsg.InstrumentSelected selected:
                    // A resource update replaces just that one field. Loop keeps the same variant,
                    // running or idle, because wfState is unchanged.
                    return Loop(a, new Private.Items(new Types.Instrument(selected.Item), items.cuvettes, items.solvents, items.leakCheck, items.clients), wfState);
                // Any other instrument message leaves the items as they are.
                case InstrumentMsg _:
                    return ActorEffect<object>.Ignore;
                case FSharpList<Cuvette> cuvettes:
                    return Loop(a, new Private.Items(items.instrument, cuvettes, items.solvents, items.leakCheck, items.clients), wfState);
                case FSharpList<Solvent> solvents:
                    return Loop(a, new Private.Items(items.instrument, items.cuvettes, solvents, items.leakCheck, items.clients), wfState);
                case FSharpList<LeakCheckRecord> leakChecks:
                    return Loop(a, new Private.Items(items.instrument, items.cuvettes, items.solvents, leakChecks, items.clients), wfState);
                case Types.NewDispatch client:
                    // The running workflow of this client goes on with its new dispatch.
                    if (current != null && current.Value.clientId == client.clientId)
                        current.Value.act.Tell(Types.WorkflowMsg.NewNewWorkflowDispatch(client.dispatch), ctx.Self.Underlying);
                    return Loop(a, new Private.Items(items.instrument, items.cuvettes, items.solvents, items.leakCheck,
                        MapModule.Add(client.clientId, client.dispatch, items.clients)), wfState);
                case Cmd.RunWorkflow run:
                {
                    // Only one workflow runs at a time. A second request is answered
                    // AlreadyRunning and the state is unchanged.
                    if (current != null)
                    {
                        ctx.Log.Value.Info($"Workflow {run.Item2} of client {run.Item1} refused: workflow {current.Value.workflowId} of client {current.Value.clientId} is running");
                        run.Item4.Tell(RunResult.AlreadyRunning, ctx.Self.Underlying);
                        // alreadyRunning gives an option, and the client may have no dispatch yet,
                        // so the error reaches the client only when both are present.
                        var error = Router.WorkflowRequestHandler.alreadyRunning(run.Item3);
                        var dispatch = MapModule.TryFind(run.Item1, items.clients);
                        if (error != null && dispatch != null)
                            dispatch.Value.Invoke(error.Value);
                        return ActorEffect<object>.Ignore;
                    }
                    // currentWorkflow is not set here. It changes only when the persisted
                    // WorkflowStarted event comes back to this handler, as handled further down.
                    var res = StartWorkflow(a, run.Item1, run.Item2, run.Item3);
                    if (res is Private.StartRes.Started started)
                    {
                        var info = started.Item;
                        // Watched before replying, so the workflow actor's end arrives as
                        // Terminated and leads to WorkflowFinished.
                        ctx.Watch(info.act.Underlying);
                        run.Item4.Tell(RunResult.NewRunning(new CancelToken(info.clientId, info.workflowId, info.act.Underlying)), ctx.Self.Underlying);
                        a.pub.Tell(WorkflowUpdate.NewWorkflowRunning(info.clientId), ctx.Self.Underlying);
                        return PersistentEffect<object>.NewPersist(Private.Evt.NewWorkflowStarted(info));
                    }
                    // NoClient and FailedToStart are both answered as Failed. The reason appears
                    // only in the log.
                    run.Item4.Tell(RunResult.Failed, ctx.Self.Underlying);
                    return ActorEffect<object>.Ignore;
                }
                case Cmd.CancelWorkflow cancel:
                    // handleCancelledWorkflow runs only when TryCancel matched the running
                    // workflow. A stale or wrong token just logs a warning.
                    if (TryCancel(ctx, wfState).Invoke(cancel.Item1).Invoke(cancel.Item2))
                        Private.handleCancelledWorkflow(a.parent, ctx, items, wfState);
                    return ActorEffect<object>.Ignore;
                case Cmd cmd when cmd.IsStop:
                    // The running workflow is told Stop, but the manager stops only when the
                    // persisted Stopped event is handled, as done further down, not here.
                    if (current != null)
                        current.Value.act.Tell(Types.WorkflowMsg.Stop, ctx.Self.Underlying);
                    return PersistentEffect<object>.NewPersist(Private.Evt.Stopped);
                // Only the end of the current workflow's actor counts. Other Terminated messages
                // fall to the default case and are ignored.
                case Terminated terminated when current != null && terminated.ActorRef.Equals(current.Value.act.Underlying):
                    ctx.Log.Value.Info($"Workflow {current.Value.workflowId} of client {current.Value.clientId} finished");
                    a.pub.Tell(WorkflowUpdate.WorkflowDone, ctx.Self.Underlying);
                    return PersistentEffect<object>.NewPersist(Private.Evt.WorkflowFinished);
                case Private.RestartWorkflow _:
                    // Ignored unless the journal showed a workflow running at the restart, so a
                    // second or late RestartWorkflow closes nothing.
                    if (!wfState.gotRestart)
                        return ActorEffect<object>.Ignore;
                    // The workflow is closed and WorkflowDone published just as for a normal end,
                    // and WorkflowFinished clears it from the journal.
                    Private.handleCancelledWorkflow(a.parent, ctx, items, wfState);
                    a.pub.Tell(WorkflowUpdate.WorkflowDone, ctx.Self.Underlying);
                    return PersistentEffect<object>.NewPersist(Private.Evt.WorkflowFinished);
                case Private.Evt.WorkflowStarted evtStarted:
                    // Applying a persisted start also clears gotRestart, so a later
                    // RestartWorkflow is ignored.
                    return Loop(a, items, new Private.WorkflowState(FSharpOption<Private.WorkflowInfo>.Some(evtStarted.Item), false));
                case Private.Evt evt when evt.IsWorkflowFinished:
                    // Clearing the workflow switches Loop back to ItemsLoop.
                    return Loop(a, items, new Private.WorkflowState(null, false));
                case Private.Evt evt when evt.IsStopped:
                    return ActorEffect<object>.Stop;
                default:
                    // A persistence failure stops the manager instead of letting it go on with a
                    // journal that is out of step.
                    if (TORRETO.AkkaUtilities.PersistenceError.TryMatch(ctx.System, msg) != null)
                        return ActorEffect<object>.Stop;
                    return ActorEffect<object>.Ignore;
            }
        }

        /// <summary>Starts the workflow wfType for client clientId (with its current dispatch).</summary>
        private static Private.StartRes StartWorkflow(ItemsLoopArgs a, int clientId, int workflowId, WorkflowType wfType)
        {
            // Without a dispatch the workflow could not reach its client, so no actor is started.
            var dispatch = MapModule.TryFind(clientId, a.items.clients);
            if (dispatch == null)
            {
                a.ctx.Log.Value.Error($"Workflow {workflowId}: no dispatch for client {clientId}");
                return Private.StartRes.NoClient;
            }
            FSharpResult<IActorRef<Types.WorkflowMsg>, string> res;
            // An exception thrown while starting is turned into an Error with its message, so the
            // caller gets Failed rather than the manager crashing.
            try
            {
                res = StartWorkflowActor(a, clientId, workflowId, wfType, dispatch.Value);
            }
            catch (Exception e)
            {
                res = FSharpResult<IActorRef<Types.WorkflowMsg>, string>.NewError(e.Message);
            }
            if (res.IsError)
            {
                a.ctx.Log.Value.Error($"Workflow {workflowId} of client {clientId} failed to start: {res.ErrorValue}");
                return Private.StartRes.FailedToStart;
            }
            // WorkflowInfo holds the actor ref that the Terminated case and TryCancel compare
            // against.
            return Private.StartRes.NewStarted(new Private.WorkflowInfo(clientId, workflowId, wfType, res.ResultValue));
        }

        /// <summary>The workflow module's start, with the module's Args built from the manager's items.</summary>
        private static FSharpResult<IActorRef<Types.WorkflowMsg>, string> StartWorkflowActor(ItemsLoopArgs a, int clientId, int index, WorkflowType wfType,
            FSharpFunc<ClientMsg, Unit> dispatch)
        {
            var ctx = a.ctx;
            var ps = a.ps;
            var items = a.items;
            // Called from a workflow's own actors later, so they make their actors at the top.
            ActorSystem system = ctx.System;
            switch (wfType)
            {
                case WorkflowType.CuvetteCalibration cal:
                {
                    // index is the workflow id: StartWorkflow passes workflowId here.
                    var p = cal.item;
                    var args = new CuvetteCalibration.Args(ctx, clientId, index, items.instrument, items.cuvettes, p.cuvetteName, ps.calculation, dispatch,
                        ps.cuvette.actor, ps.startCuvetteCalibration, p.mode.IsSolventOffset ? CalibrationMode.SolventOffset : CalibrationMode.CalConst, p.temperature)
                    {
                        solventName = p.mode is Shared.CuvetteCalMode.SolventOffset offset ? offset.solventName : ""
                    };
                    return CuvetteCalibration.startCalibration(args);
                }
                case WorkflowType.DlsMeasurement dls:
                {
                    // The instrument is passed as Some here, while calibration, quick measurement,
                    // leak check and conductivity take it directly.
                    var args = new Measurement.Args(ctx, clientId, index, FSharpOption<Types.Instrument>.Some(items.instrument), items.cuvettes, dls.item1.cuvette,
                        items.solvents, dls.item1.solvent, dls.item1, dls.item2, StoreMeasurements(system, ps, items.instrument, dispatch), ps.calculation, dispatch,
                        ps.startDlsMeasurement);
                    return Measurement.startCuvetteWorkflow<Types.WorkflowMsg>(args, dls.item1);
                }
                case WorkflowType.PlateMeasurement plate:
                {
                    var args = new PlateMeasurement.Args(ctx, clientId, index, FSharpOption<Types.Instrument>.Some(items.instrument), items.solvents, plate.item1, plate.item2,
                        FuncConvert.FromFunc<string, IDatabase>(OpenDatabase), FuncConvert.FromFunc<string, string>(RelativeToDir),
                        PublishNewExpFile(system, ps, dispatch),
                        FuncConvert.FromFunc<ExperimentSavingActor.ExperimentSavingActorProps, FSharpResult<IActorRef<ExperimentSavingActor.ExperimentSavingActorRequestMsg>, string>>(StartExperimentSavingActor),
                        ps.calculation, dispatch, a.workflowAlarmPub, ps.startPlateMeasurement);
                    // The plate start gives a pair. Only its first item, the workflow actor, is
                    // kept as the result.
                    var started = PlateMeasurement.startPlateWorkflow<Types.WorkflowMsg>(args, plate.item1);
                    return started.IsOk
                        ? FSharpResult<IActorRef<Types.WorkflowMsg>, string>.NewOk(started.ResultValue.Item1)
                        : FSharpResult<IActorRef<Types.WorkflowMsg>, string>.NewError(started.ErrorValue);
                }
                case WorkflowType.PerformPlateQuickMeasurement quick:
                {
                    var p = quick.item;
                    var args = new PlateQuickMeasurement.Args(ctx, clientId, index, items.instrument, items.solvents, p.solvent, p.wellSelection, p.wellCount,
                        p.acqTime, p.numAcqs, p.autoAttenuationEnabled, p.laserPower, p.attenuationLevel, p.n2AlwaysOn, ps.calculation, dispatch, ps.cuvette.actor,
                        ps.startPlateQuickMeasurement);
                    return PlateQuickMeasurement.startPlateQuickMeasurement<Types.WorkflowMsg>(args);
                }
                default:
                    // Leak check and conductivity are matched by their Is flags instead of by type
                    // patterns, since only the flag is needed.
                    if (wfType.IsPerformLeakCheck)
                        return LeakCheck.startLeakCheck(new LeakCheck.Args(ctx, clientId, index, items.instrument, ps.calculation, ps.leakCheck.actor, dispatch, ps.startLeakCheck));
                    if (wfType.IsPerformConductivity)
                        return Conductivity.startConductivity(new Conductivity.Args(ctx, clientId, index, items.instrument, ps.calculation, dispatch, ps.startConductivity));
                    // Any other workflow type becomes an Error naming its tag, which StartWorkflow
                    // logs and reports as FailedToStart.
                    return FSharpResult<IActorRef<Types.WorkflowMsg>, string>.NewError($"Unknown workflow type {wfType.Tag}");
            }
        }

        /// <summary>
        /// An actor for one experiment's replies from the experiment storage: its id goes to the
        /// client (ForwardExperimentId), then its report's readiness, which ends it.
        /// </summary>
        internal static IActorRef<object> ExperimentReplies(ActorSystem system, FSharpFunc<ClientMsg, Unit> dispatch)
        {
            // Each ExperimentIdMsg is forwarded and the loop goes on. A ReportReady is sent to the
            // client and ends the actor. Any other ReportDoneMsg ends it silently. Unknown
            // messages are skipped.
            CommonActions.ActionBase<Unit, SimpleExtra> loop() =>
                CommonActions.bindBase(FuncConvert.FromFunc((object msg) =>
                {
                    switch (msg)
                    {
                        case ExperimentStorageActor.ExperimentIdMsg id:
                            return CommonActions.bindBase(FuncConvert.FromFunc((Unit _) => loop()), ForwardExperimentId(dispatch, id));
                        // This case must stay before ReportDoneMsg _, or ReportReady would end the
                        // actor without reaching the client.
                        case ReportDoneMsg.ReportReady ready:
                            dispatch.Invoke(ClientMsg.NewResultStoreResponse(Shared.ResultStoreResponseMsg.NewReportReady(ready.Item)));
                            return WAkka.Simple.actor.Return<Unit, SimpleExtra>(null);
                        case ReportDoneMsg _:
                            return WAkka.Simple.actor.Return<Unit, SimpleExtra>(null);
                        default:
                            return loop();
                    }
                }), SimpleActions.Receive.Any());
            // Not persisted and anonymous: a new one is spawned for each stored experiment and is
            // lost on a restart.
            return WAkka.Simple.spawnNotPersisted<object>(system, WAkka.Common.Props.Anonymous, loop());
        }

        /// <summary>A finished cuvette measurement becomes an experiment file (and its report).</summary>
        internal static FSharpFunc<string, FSharpFunc<CuvetteUserParameters, FSharpFunc<FSharpList<MeasurementResult>, Unit>>> StoreMeasurements(
            ActorSystem system, Types.Parameters ps, Types.Instrument instrument, FSharpFunc<ClientMsg, Unit> dispatch) =>
            FuncConvert.FromFunc((string name, CuvetteUserParameters userPs, FSharpList<MeasurementResult> measurements) =>
            {
                // One reply actor serves as both the id receiver and the report receiver, seen
                // through two retyped refs.
                var recv = ExperimentReplies(system, dispatch);
                ps.dataManagement.actor.Tell(ManagementMsg.NewExperimentStorage(ExperimentStorageActor.ExperimentStorageActorMsg.NewGenerateExperimentFile(
                    new GenerateExperimentFileArgs<IActorRef<ExperimentStorageActor.ExperimentIdMsg>, InstrumentInfo, FSharpList<MeasurementResult>, string, IActorRef<ReportDoneMsg>, CuvetteUserParameters>(
                        recv.Retype<ExperimentStorageActor.ExperimentIdMsg>(), instrument.selected.info, measurements, name, recv.Retype<ReportDoneMsg>(), userPs))),
                    Akka.Actor.ActorRefs.NoSender);
                // F# unit is null in .NET, so the cast null is the unit result.
                return (Unit)null;
            });

        /// <summary>A saved plate experiment file is added to the experiment list.</summary>
        internal static FSharpFunc<Tuple<DateTime, InstrumentType, string, BackEndWorkflow>, Unit> PublishNewExpFile(
            ActorSystem system, Types.Parameters ps, FSharpFunc<ClientMsg, Unit> dispatch) =>
            FuncConvert.FromFunc((Tuple<DateTime, InstrumentType, string, BackEndWorkflow> file) =>
            {
                // Only the id receiver is passed for an added file, so this reply actor sees no
                // report messages from this request.
                var recv = ExperimentReplies(system, dispatch);
                ps.dataManagement.actor.Tell(ManagementMsg.NewExperimentStorage(ExperimentStorageActor.ExperimentStorageActorMsg.NewAddExperimentFile(
                    new AddExperimentFileArgs<DateTime, IActorRef<ExperimentStorageActor.ExperimentIdMsg>, InstrumentType, string, BackEndWorkflow>(
                        file.Item1, recv.Retype<ExperimentStorageActor.ExperimentIdMsg>(), file.Item2, file.Item3, file.Item4))),
                    Akka.Actor.ActorRefs.NoSender);
                return (Unit)null;
            });

        internal static partial class Private
        {
            /// <summary>Sets the pressurization system's state (in a child, as runInstAction does).</summary>
            internal static void runState<a>(IActorRefFactory parent, Actor<a> ctx, Items items, TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState state)
            {
                // The pressurization system is optional. Without it the pressure state is skipped
                // with a debug message instead of failing the workflow end.
                var pressurization = items.instrument.selected.actions.pressurizationSystem;
                if (pressurization != null)
                    runInstAction(parent, ctx, pressurization.Value.SetPressureState(state), "set-pressure-state");
                else
                    ctx.Log.Value.Debug("No pressurization system: pressure state not set on workflow end.");
            }
        }
    }
}
