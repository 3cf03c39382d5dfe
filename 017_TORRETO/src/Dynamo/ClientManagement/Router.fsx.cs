/*
 * Runs one client's router as an Akkling persistent actor. Commands received in the ready state go
 * to handleCmd, which persists an event, ignores the message or swaps in new dispatchers.
 * processEvt folds events into the state. Each handler builds a fresh State and re-enters the
 * receive loop through ready, so the actor's state lives only in those arguments. Instrument and
 * daemon commands run in new child actors named from a shared counter, and only when an instrument
 * is selected. A running workflow is tracked by watching its cancel actor, and experiment-file
 * messages replace or stop the monitor token kept in the state.
 */
using System;
using System.Threading;
using Akka.Actor;
using Akka.Event;
using Akkling.Persistence;
using Microsoft.FSharp.Core;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using static Akkling.ComputationExpressions;
using static TORRETO.Dynamo.ClientManagement.Router.Private;
using ClientMsg = TORRETO.FablePoc.WebGateway.Shared.ClientMsg;
using DaemonActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using DaemonControl = TORRETO.DynamoCore.Daemon.Control.DaemonControl;
using DaemonTypes = TORRETO.DynamoCore.Daemon.DaemonTypes;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using RunActions = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using Shared = TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.Dynamo.ClientManagement
{
    internal static partial class Router
    {
        /// <summary>
        /// Shared by every router in the process. Interlocked.Increment gives concurrent actors
        /// distinct numbers: from 0 the first call returns 1, giving the child name
        /// "router-inst-cmd-1". After int.MaxValue increments the value wraps to int.MinValue, and
        /// the names then carry a minus sign.
        /// </summary>
        internal static int commandIndex;

        /// <summary>
        /// Translates the shared daemon case to the core DaemonType. The tests run in order and the
        /// first true one wins. Any case not matched by the eight tests falls through to
        /// WPRControl.
        /// </summary>
        internal static TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType mapToCoreDaemon(TORRETO.FablePoc.WebGateway.Shared.Daemon daemon)
        {
            if (daemon.IsNanostarControl) return TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.NanostarControl;
            if (daemon.IsNanostarEos) return TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.NanostarEos;
            if (daemon.IsDls) return TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.Dls;
            if (daemon.IsNanostar2Neon) return TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.Nanostar2Neon;
            if (daemon.IsZetaStarNeon) return TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.ZetaStarNeon;
            if (daemon.IsOS) return TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.OS;
            if (daemon.IsWAR) return TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.WAR;
            if (daemon.IsAtlas) return TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.Atlas;
            return TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.WPRControl;
        }

        /// <summary>
        /// Runs the instrument action that cmd builds from the selected instrument's actions in a
        /// new child actor, and reports its outcome to CommandResult.result. With no selected
        /// instrument nothing runs and only an error is logged, so the caller gets no failure back.
        /// </summary>
        internal static void send(Eventsourced<object> ctx, State state, FSharpFunc<InstrumentActions.Actions, DaemonActionTypes.Action<Unit>> cmd)
        {
            // selectedInstrument is an F# option whose None is null, so this is the Some test.
            if (state.selectedInstrument != null)
            {
                var si = state.selectedInstrument.Value;
                // Drawing a fresh number for each command keeps child names distinct; Akka refuses
                // to create two children with the same name under one parent.
                int ci = Interlocked.Increment(ref commandIndex);
                var actions = si.actions;
                // cmd is invoked only now, so the action is built against the actions of the
                // instrument selected at the time of sending.
                var cancel = RunActions.runActionsNewActor(
                    ctx,
                    string.Format("router-inst-cmd-{0}", ci),
                    CommandResult.result,
                    cmd.Invoke(actions));
            }
            else
            {
                var ctx_ = ctx;
                // The command is dropped; the log entry is the only trace of it.
                ctx_.Log.Value.Log(LogLevel.ErrorLevel, "Attempt to send command before connected to instrument");
            }
        }

        /// <summary>
        /// Follows the same flow as send, but the action yields an advanced-settings store
        /// response. AdvancedSettingsResultHandler receives that response together with the State
        /// instance passed to this call.
        /// </summary>
        internal static void sendServerCmd(Eventsourced<object> ctx,
            State state,
            FSharpFunc<InstrumentActions.Actions, DaemonActionTypes.Action<Shared.AdvancedSettingsStoreResponseMsg>> makeAction)
        {
            if (state.selectedInstrument != null)
            {
                var si = state.selectedInstrument.Value;
                int ci = Interlocked.Increment(ref commandIndex);
                var actions = si.actions;
                FSharpFunc<DaemonActionTypes.ActionResult<Shared.AdvancedSettingsStoreResponseMsg>, Unit> responseHandler =
                    new AdvancedSettingsResultHandler(ctx, state);
                // This prefix is shared with the daemon overload of send, so the shared counter is
                // what keeps the names apart.
                var cancel = RunActions.runActionsNewActor(
                    ctx,
                    string.Format("router-command-{0}", ci),
                    responseHandler,
                    makeAction.Invoke(actions));
            }
            else
            {
                var ctx_ = ctx;
                ctx_.Log.Value.Log(LogLevel.ErrorLevel, "Attempt to send command when not connected to instrument");
            }
        }

        /// <summary>
        /// Sends a daemon control action. The selected instrument's daemons.SendAction routes
        /// makeAction to the given daemon, and DaemonActionResultLogger only logs the outcome.
        /// </summary>
        internal static void send(Eventsourced<object> ctx, State state, DaemonTypes.DaemonType daemon, FSharpFunc<IActorRef<DaemonControl.ControlMsg>, DaemonActionTypes.Action<Unit>> makeAction)
        {
            if (state.selectedInstrument != null)
            {
                var si = state.selectedInstrument.Value;
                int ci = Interlocked.Increment(ref commandIndex);
                var actions = si.actions;
                FSharpFunc<DaemonActionTypes.ActionResult<Unit>, Unit> resultHandler = new DaemonActionResultLogger(ctx);
                var cancel = RunActions.runActionsNewActor(
                    ctx,
                    string.Format("router-command-{0}", ci),
                    resultHandler,
                    actions.daemons.SendAction<Unit>(daemon, makeAction));
            }
            else
            {
                var ctx_ = ctx;
                ctx_.Log.Value.Log(LogLevel.ErrorLevel, "Attempt to send command when not connected to instrument");
            }
        }

        /// <summary>
        /// Returns a function that turns a workflow store request into an optional event. It
        /// captures clientId, the workflow manager, the context and this state.
        /// </summary>
        internal static FSharpFunc<Shared.WorkflowStoreRequestMsg, FSharpOption<Evt>> workflowStoreRequestHandler(int clientId, IActorRef<WorkflowManager.Cmd> workflow, Eventsourced<object> ctx, State state)
        {
            return new WorkflowRequestHandler(clientId, workflow, ctx, state);
        }

        /// <summary>
        /// Adapts f to take an option value, with the binding done by BindAfterWorkflowCompletes
        /// using the actor context.
        /// </summary>
        internal static FSharpFunc<FSharpOption<a>, DaemonActionTypes.Action<Unit>> optionReplyHandler<a>(Eventsourced<object> ctx, FSharpFunc<a, DaemonActionTypes.Action<Unit>> f)
        {
            return new BindAfterWorkflowCompletes<a>(ctx, f);
        }

        /// <summary>
        /// The three known angle cases give Some of the matching core angle. Any other case is
        /// logged as an error and gives None, the null value of FSharpOption.
        /// </summary>
        internal static FSharpOption<DaemonTypes.DlsAngle> getServerAngle(Eventsourced<object> ctx, Shared.DlsAngle angle)
        {
            if (angle.IsExternalFiber) return FSharpOption<DaemonTypes.DlsAngle>.Some(DaemonTypes.DlsAngle.ExternalFiber);
            if (angle.IsBackscatter) return FSharpOption<DaemonTypes.DlsAngle>.Some(DaemonTypes.DlsAngle.Backscatter);
            if (angle.IsNormal) return FSharpOption<DaemonTypes.DlsAngle>.Some(DaemonTypes.DlsAngle.Normal);

            var ctx_ = ctx;
            ctx_.Log.Value.Log(LogLevel.ErrorLevel, "client sent Other for dlg angle");
            return null;
        }

        /// <summary>
        /// Goes through the instrument-action overload of send, so with no selected instrument
        /// nothing is sent and an error is logged. The action comes from
        /// SetDlsAngleInstrumentAction with the given angle.
        /// </summary>
        internal static void sendDlsGetDeviceState(Eventsourced<object> ctx, State state, DaemonTypes.DlsAngle angle)
        {
            send(ctx, state, new SetDlsAngleInstrumentAction(ctx, angle));
        }

        /// <summary>
        /// Returns an InstrumentInfoHandler that holds the context and the five-part info value.
        /// </summary>
        internal static FSharpFunc<Tuple<a, b>, Unit> instrumentInfoHandler<a, b>(Eventsourced<object> ctx, agy<int, Shared.InstrumentType, string, string, string> info)
        {
            return new InstrumentInfoHandler<a, b>(ctx, info);
        }

        /// <summary>
        /// Any existing dispatchers are stopped first, even when no instrument is selected, so old
        /// and new dispatchers never run side by side. With an instrument, a new set is built from
        /// nextDispatchersIndex and the index advances: index 3 builds dispatchers 3 and stores 4.
        /// Without one, the index stays and no dispatchers are kept.
        /// </summary>
        internal static State createDispatchers(int clientId, Eventsourced<object> ctx, FSharpFunc<ClientMsg, Unit> dispatch, State state)
        {
            if (state.dispatchers != null)
            {
                var dispatchers = state.dispatchers;
                dispatchers.Value.Stop();
            }

            if (state.selectedInstrument != null)
            {
                var si = state.selectedInstrument.Value;

                var dispatchers = new Dispatchers(
                    state.nextDispatchersIndex,
                    clientId,
                    state.instIndex,
                    si,
                    ctx,
                    dispatch);

                // State is rebuilt positionally from fifteen arguments, and only the tenth
                // (nextDispatchersIndex) and eleventh (dispatchers) differ here. Swapping two
                // arguments of the same type would put a value into the wrong field without any
                // compile error.
                return new State(
                    state.dispatch,
                    state.nextWorkflowIndex,
                    state.cancelWorkflow,
                    state.instIndex,
                    state.selectedInstrument,
                    state.currentData,
                    state.currentInstState,
                    state.currentInstConn,
                    state.currentAlarms,
                    state.nextDispatchersIndex + 1,
                    FSharpOption<Dispatchers>.Some(dispatchers),
                    state.lastDlsAngle,
                    state.experimentStorageState,
                    state.cuvettes,
                    state.solvents);
            }

            // The dispatchers stopped above must not remain in the state, so this slot becomes
            // None.
            return new State(
                state.dispatch,
                state.nextWorkflowIndex,
                state.cancelWorkflow,
                state.instIndex,
                state.selectedInstrument,
                state.currentData,
                state.currentInstState,
                state.currentInstConn,
                state.currentAlarms,
                state.nextDispatchersIndex,
                null,
                state.lastDlsAngle,
                state.experimentStorageState,
                state.cuvettes,
                state.solvents);
        }

        /// <summary>
        /// Waits for the next message and passes it, with the given state, to ReceiveMessage.
        /// Handlers that keep the actor running return through here with their new state.
        /// </summary>
        internal static Effect<object> ready
        (
            Akka.Actor.IActorRefFactory parent,
            int clientId,
            Types.Parameters ps,
            IActorRef<WorkflowManager.Cmd> workflow,
            Eventsourced<object> ctx,
            State state)
        {
            return actor.Bind<object>(ctx.Receive(), new ReceiveMessage(parent, clientId, ps, workflow, ctx, state));
        }

        /// <summary>
        /// Only Stop is tested, and every other command is cast to Cmd.Server, so the code treats
        /// those two as the only cases.
        /// </summary>
        internal static Effect<object> handleCmd
        (
            Akka.Actor.IActorRefFactory parent,
            int clientId,
            Types.Parameters ps,
            IActorRef<WorkflowManager.Cmd> workflow,
            Eventsourced<object> ctx,
            State state,
            Cmd cmd)
        {
            // Stop does not halt the actor directly. It persists Stopped, and processEvt turns
            // that event into ActorEffect.Stop.
            if (cmd.IsStop)
                return PersistentEffect<object>.NewPersist(Evt.Stopped);

            // Item1 is the client's dispatch function and Item2 the request; both go to
            // handleServerRequest with the current state.
            var dispatch = ((Cmd.Server)cmd).Item1;
            var serverRequest = ((Cmd.Server)cmd).Item2;

            var handleResult = handleServerRequest(
                parent,
                clientId,
                ps,
                workflow,
                ctx,
                state,
                dispatch,
                serverRequest);

            // New dispatchers change only the in-memory state; no event is persisted for them.
            if (handleResult is HandleServerRequestResult.NewDispatcher d)
            {
                var dispatch_ = d.Item1;
                var dispatchers = d.Item2;

                // The request's dispatch function replaces the old one, and the dispatchers index
                // advances by one, as in createDispatchers.
                var newState = new State(
                    dispatch_,
                    state.nextWorkflowIndex,
                    state.cancelWorkflow,
                    state.instIndex,
                    state.selectedInstrument,
                    state.currentData,
                    state.currentInstState,
                    state.currentInstConn,
                    state.currentAlarms,
                    state.nextDispatchersIndex + 1,
                    FSharpOption<Dispatchers>.Some(dispatchers),
                    state.lastDlsAngle,
                    state.experimentStorageState,
                    state.cuvettes,
                    state.solvents);

                return ready(
                    parent,
                    clientId,
                    ps,
                    workflow,
                    ctx,
                    newState);
            }

            if (handleResult.IsMsgIgnored)
                return ActorEffect<object>.Ignore;

            // The remaining result is PersistEvt. Its event is persisted, and the matching state
            // change is left to processEvt.
            var evt = ((HandleServerRequestResult.PersistEvt)handleResult).Item;

            return PersistentEffect<object>.NewPersist(evt);
        }

        /// <summary>
        /// Handles the workflow manager's reply to a run request. AlreadyRunning and Failed both
        /// persist WorkflowFinished, which processEvt turns into a cleared cancelWorkflow. Running
        /// keeps the cancel token in memory and watches its third item.
        /// </summary>
        internal static Effect<object> processRunResult
        (
            Akka.Actor.IActorRefFactory parent,
            int clientId,
            Types.Parameters ps,
            IActorRef<WorkflowManager.Cmd> workflow,
            Eventsourced<object> ctx,
            State state,
            WorkflowManager.RunResult result_)
        {
            switch (result_.Tag)
            {
                case WorkflowManager.RunResult.Tags.AlreadyRunning:
                    ctx.Log.Value.Log(LogLevel.DebugLevel, "Got already running");
                    return PersistentEffect<object>.NewPersist(Evt.WorkflowFinished);
                case WorkflowManager.RunResult.Tags.Failed:
                    ctx.Log.Value.Log(LogLevel.DebugLevel, "Got failed");
                    return PersistentEffect<object>.NewPersist(Evt.WorkflowFinished);
                default:
                {
                    var running = (WorkflowManager.RunResult.Running)result_;
                    var result = running.Item;
                    ctx.Log.Value.Log(LogLevel.DebugLevel, string.Format("Got running result: {0}", result));
                    var cancelRef = result.Item3;
                    // Watching makes Akka send a Terminated message when this actor stops.
                    // processCancelFinished compares a given actor with this same Item3.
                    var watched = ctx.Watch(cancelRef);
                    // Nothing is persisted for a running workflow; the token is held only in the
                    // new state.
                    return ready(
                        parent,
                        clientId,
                        ps,
                        workflow,
                        ctx,
                        new State(
                            state.dispatch,
                            state.nextWorkflowIndex,
                            FSharpOption<WorkflowManager.CancelToken>.Some(result),
                            state.instIndex,
                            state.selectedInstrument,
                            state.currentData,
                            state.currentInstState,
                            state.currentInstConn,
                            state.currentAlarms,
                            state.nextDispatchersIndex,
                            state.dispatchers,
                            state.lastDlsAngle,
                            state.experimentStorageState,
                            state.cuvettes,
                            state.solvents));
                }
            }
        }

        /// <summary>
        /// Ends the tracked workflow only when act is the actor stored as Item3 of cancelWorkflow,
        /// compared through its untyped Underlying reference. When no workflow is tracked, or the
        /// actor differs, the message is ignored.
        /// </summary>
        internal static Effect<object> processCancelFinished<a>
        (
            Akka.Actor.IActorRefFactory parent,
            int clientId,
            Types.Parameters ps,
            IActorRef<WorkflowManager.Cmd> workflow,
            Eventsourced<object> ctx,
            State state,
            IActorRef<a> act)
        {
            if (state.cancelWorkflow != null)
            {
                var c = state.cancelWorkflow.Value;

                if (object.Equals(c.Item3, ((TypedActorRef<a>)act).Underlying))
                {
                    ctx.Log.Value.Log(LogLevel.DebugLevel, string.Format("Got finished: {0}", state.cancelWorkflow));
                    // Stashed messages are released before WorkflowFinished is persisted, so they
                    // are handled again once the workflow has ended.
                    ctx.UnstashAll();
                    return PersistentEffect<object>.NewPersist(Evt.WorkflowFinished);
                }
            }

            return ActorEffect<object>.Ignore;
        }

        internal static Effect<object> processEvt
        (
            Akka.Actor.IActorRefFactory parent,
            int clientId,
            Types.Parameters ps,
            IActorRef<WorkflowManager.Cmd> workflow,
            Eventsourced<object> ctx,
            State state,
            Evt evt)
        {
            // Stopped ends the actor; TestRequestReceived causes no state change at this point.
            if (evt.IsStopped) return ActorEffect<object>.Stop;

            else if (evt.IsTestRequestReceived) return ActorEffect<object>.Ignore;

            else if (evt.IsUpdateLastUsedDlsAngle)
            {
                // The event's angle becomes lastDlsAngle, the twelfth State argument; every other
                // field is copied.
                var updateLastUsedDlsAngle = (Evt.UpdateLastUsedDlsAngle)evt;
                var angle = updateLastUsedDlsAngle.Item;
                return ready(
                    parent,
                    clientId,
                    ps,
                    workflow,
                    ctx,
                    new State(
                        state.dispatch,
                        state.nextWorkflowIndex,
                        state.cancelWorkflow,
                        state.instIndex,
                        state.selectedInstrument,
                        state.currentData,
                        state.currentInstState,
                        state.currentInstConn,
                        state.currentAlarms,
                        state.nextDispatchersIndex,
                        state.dispatchers,
                        angle,
                        state.experimentStorageState,
                        state.cuvettes,
                        state.solvents));
            }

            else if (evt.IsWorkflowStarted)
            {
                // Each WorkflowStarted event adds one to nextWorkflowIndex, so after recovery the count equals
                // the number of persisted workflow starts.
                return ready(
                    parent,
                    clientId,
                    ps,
                    workflow,
                    ctx,
                    new State(
                        state.dispatch,
                        state.nextWorkflowIndex + 1,
                        state.cancelWorkflow,
                        state.instIndex,
                        state.selectedInstrument,
                        state.currentData,
                        state.currentInstState,
                        state.currentInstConn,
                        state.currentAlarms,
                        state.nextDispatchersIndex,
                        state.dispatchers,
                        state.lastDlsAngle,
                        state.experimentStorageState,
                        state.cuvettes,
                        state.solvents));
            }

            else
            {
                // Every event not matched above (WorkflowFinished) clears cancelWorkflow, and the actor no longer
                // tracks a running workflow.
                return ready(
                    parent,
                    clientId,
                    ps,
                    workflow,
                    ctx,
                    new State(
                        state.dispatch,
                        state.nextWorkflowIndex,
                        null,
                        state.instIndex,
                        state.selectedInstrument,
                        state.currentData,
                        state.currentInstState,
                        state.currentInstConn,
                        state.currentAlarms,
                        state.nextDispatchersIndex,
                        state.dispatchers,
                        state.lastDlsAngle,
                        state.experimentStorageState,
                        state.cuvettes,
                        state.solvents));
            }
        }

        /// <summary>
        /// Cancels and then disposes the current monitor token, if there is one. Exceptions are
        /// swallowed, so a token that was already disposed, whose Cancel throws
        /// ObjectDisposedException, does not reach the caller. The state is not changed here, so
        /// callers must replace or clear monitor themselves; unitVar0 is not read.
        /// </summary>
        internal static void stopMonitor(State state, Unit unitVar0)
        {
            if (state.experimentStorageState.monitor != null)
            {
                var monitor = state.experimentStorageState.monitor.Value;
                try
                {
                    monitor.Cancel();
                    monitor.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Keeps at most one monitor alive. A new token first stops the one in the state, a
        /// measurement id map replaces only idMap, and any other message stops the monitor and
        /// clears it.
        /// </summary>
        internal static Effect<object> processExperimentFileMsg
        (
            Akka.Actor.IActorRefFactory parent,
            int clientId,
            Types.Parameters ps,
            IActorRef<WorkflowManager.Cmd> workflow,
            Eventsourced<object> ctx,
            State state,
            ExperimentFileHandlers.ExperimentFileMsg expFileMsg)
        {
            if (expFileMsg is ExperimentFileHandlers.ExperimentFileMsg.GotNewCancellationToken got1)
            {
                var monitor = got1.Item;
                // stopMonitor reads the old state, so the previous token is the one cancelled, not
                // the one just received.
                stopMonitor(state, null);
                return ready(
                    parent,
                    clientId,
                    ps,
                    workflow,
                    ctx,
                    new State(
                        state.dispatch,
                        state.nextWorkflowIndex,
                        state.cancelWorkflow,
                        state.instIndex,
                        state.selectedInstrument,
                        state.currentData,
                        state.currentInstState,
                        state.currentInstConn,
                        state.currentAlarms,
                        state.nextDispatchersIndex,
                        state.dispatchers,
                        state.lastDlsAngle,
                        new ExperimentStorageState(
                            state.experimentStorageState.experiments,
                            FSharpOption<CancellationTokenSource>.Some(monitor),
                            state.experimentStorageState.idMap),
                        state.cuvettes,
                        state.solvents));
            }

            // The map is stored as Some; the current monitor and experiments are copied unchanged.
            if (expFileMsg is ExperimentFileHandlers.ExperimentFileMsg.AddMeasurementIdMap got2)
            {
                var imap = got2.Item;
                return ready(
                    parent,
                    clientId,
                    ps,
                    workflow,
                    ctx,
                    new State(
                        state.dispatch,
                        state.nextWorkflowIndex,
                        state.cancelWorkflow,
                        state.instIndex,
                        state.selectedInstrument,
                        state.currentData,
                        state.currentInstState,
                        state.currentInstConn,
                        state.currentAlarms,
                        state.nextDispatchersIndex,
                        state.dispatchers,
                        state.lastDlsAngle,
                        new ExperimentStorageState(
                            state.experimentStorageState.experiments,
                            state.experimentStorageState.monitor,
                            FSharpOption<Microsoft.FSharp.Collections.FSharpMap<TORRETO.DynamoCore.Common.Plates.CollectionInfo, TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>>>.Some(imap)),
                        state.cuvettes,
                        state.solvents));
            }

            // Any other message stops the monitor and sets it to None, so a disposed token is not
            // left in the state.
            stopMonitor(state, null);
            return ready(
                parent,
                clientId,
                ps,
                workflow,
                ctx,
                new State(
                    state.dispatch,
                    state.nextWorkflowIndex,
                    state.cancelWorkflow,
                    state.instIndex,
                    state.selectedInstrument,
                    state.currentData,
                    state.currentInstState,
                    state.currentInstConn,
                    state.currentAlarms,
                    state.nextDispatchersIndex,
                    state.dispatchers,
                    state.lastDlsAngle,
                    new ExperimentStorageState(
                        state.experimentStorageState.experiments,
                        null,
                        state.experimentStorageState.idMap),
                    state.cuvettes,
                    state.solvents));
        }

        /// <summary>
        /// The first receive goes to RecoveryReceive, which gets the recovery state and the initial
        /// dispatch function instead of the ready-state handlers.
        /// </summary>
        internal static Effect<object> create
        (
            Akka.Actor.IActorRefFactory parent,
            int clientId,
            Types.Parameters ps,
            IActorRef<WorkflowManager.Cmd> workflow,
            FSharpFunc<ClientMsg, Unit> initDispatch,
            Eventsourced<object> ctx,
            RecoveryState state)
        {
            return actor.Bind<object>(ctx.Receive(), new RecoveryReceive(parent, clientId, ps, workflow, initDispatch, ctx, state));
        }
    }
}
