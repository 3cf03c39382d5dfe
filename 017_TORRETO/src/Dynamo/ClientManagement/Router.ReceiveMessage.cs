/*
 * Routes every message that reaches a client's event-sourced router actor, and defines the small
 * function objects its daemon action chains use. ReceiveMessage.Invoke tests the runtime type of
 * each message and either forwards it, with the captured environment, to a Router helper or builds
 * a new immutable State that differs in one slot and passes that to ajh. The daemon closures are
 * chained with RunActions.bindAction: loading all parameters then restarting the instrument, and
 * acquiring a lockout then releasing it, with logging at each step. ExperimentStorageState bundles
 * the client's experiment list, the cancellation source of the running experiment-file task and
 * the loaded measurement id map.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Akka.Event;
using Akka.Actor;
using Akkling;
using Akkling.Persistence;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using TORRETO.Common;
using TORRETO.Dynamo.Management;
using TORRETO.Dynamo.Management.Storage;
using static TORRETO.Dynamo.Management.Storage.Experiments;
using static TORRETO.Dynamo.Management.Types;
using static TORRETO.DynamoCore.Common.Cuvettes;
using static TORRETO.DynamoCore.Common.Solvents;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Daemon.Control;
using static TORRETO.DynamoCore.Daemon.Control.DaemonControl;
using static TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using static TORRETO.DynamoCore.Instrument.Control.InstrumentControl;
using Experiment = TORRETO.Dynamo.Management.Storage.Experiments.Experiment;
using static TORRETO.FablePoc.WebGateway.Shared;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using RunActions = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using Persistence = TORRETO.TouchPersistence.Persistence;
using Solvent = TORRETO.DynamoCore.Common.Solvents.Solvent;
using Cuvette = TORRETO.DynamoCore.Common.Cuvettes.Cuvette;


// Handle incoming web messages
namespace TORRETO.Dynamo.ClientManagement
{
    internal static partial class Router
    {
        internal static partial class Private
        {
            #region Types

            /// <summary>
            /// Immutable holder for experiment storage. A change means building a new instance, as
            /// the experiment-list branch of ReceiveMessage does when it copies monitor and idMap
            /// across.
            /// </summary>
            public class ExperimentStorageState
            {
                /// <summary>
                /// Arguments are stored as given, without checks. For the two FSharpOption
                /// parameters a null reference is how F# represents None.
                /// </summary>
                public ExperimentStorageState(
                    FSharpList<Experiment> experiments,
                    FSharpOption<CancellationTokenSource> monitor,
                    FSharpOption<FSharpMap<TORRETO.DynamoCore.Common.Plates.CollectionInfo, Persistence.ObjectId.Tag<Persistence.Measurement.MeasurementIdTag>>> idMap)
                {
                    this.experiments = experiments;
                    this.monitor = monitor;
                    this.idMap = idMap;
                }

                /// <summary>
                /// Full list of experiments received from instrument
                /// </summary>
                public FSharpList<Experiment> experiments { get; }

                /// <summary>
                /// Cancels the experiment file task (load, update) that is running, if any
                /// </summary>
                public FSharpOption<CancellationTokenSource> monitor { get; }

                /// <summary>
                /// Measurement ids of the experiment the client has loaded
                /// </summary>
                public FSharpOption<FSharpMap<TORRETO.DynamoCore.Common.Plates.CollectionInfo, Persistence.ObjectId.Tag<Persistence.Measurement.MeasurementIdTag>>> idMap { get; }

                /// <summary>
                /// Starts with an empty experiment list and passes null for both options, which
                /// FSharpOption treats as None: no file task to cancel and no id map loaded. Being
                /// an expression-bodied property, every read builds a fresh instance.
                /// </summary>
                internal static ExperimentStorageState Default => new ExperimentStorageState(FSharpList<Experiment>.Empty, null, null);
            }

            #endregion
        }

        internal sealed partial class EnableTopLightOnCamera : FSharpFunc<ICameraActions, ActionTypes.Action<Unit>>
        {
            /// <summary>
            /// Per-camera step of the top-light chain. It holds only the on/off flag and turns it
            /// into the camera's own action when applied to an ICameraActions.
            /// </summary>
            [DebuggerNonUserCode]
            internal EnableTopLightOnCamera(bool enable)
            {
                this.enable = enable;
            }

            public override ActionTypes.Action<Unit> Invoke(ICameraActions l)
            {
                // The captured flag goes unchanged to EnableTopLight, so true and false both take
                // this path.
                return l.EnableTopLight(this.enable);
            }
        }

        /// <summary>
        /// Entry point of the top-light chain, applied to the full Actions set. It keeps the actor
        /// context for aix and the flag for the per-camera closure.
        /// </summary>
        [Serializable]
        internal sealed class EnableTopLightOnActions : FSharpFunc<Actions, ActionTypes.Action<Unit>>
        {
            public Eventsourced<object> ctx;

            public bool enable;

            [DebuggerNonUserCode]
            internal EnableTopLightOnActions(Eventsourced<object> ctx, bool enable)
            {
                this.ctx = ctx;
                this.enable = enable;
            }

            public override ActionTypes.Action<Unit> Invoke(Actions actions)
            {
                // The camera is optional in Actions. The option goes unchanged to aix, together
                // with the context and the per-camera closure, so handling of a missing camera is
                // left to aix.
                FSharpOption<ICameraActions> camera = actions.camera;
                return Router.aix<ICameraActions>(this.ctx, new EnableTopLightOnCamera(this.enable)).Invoke(camera);
            }
        }

        /// <summary>
        /// Final continuation that discards its input and yields a finished action whose value is
        /// unit. It holds no state, so a single shared instance is reused.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnit : FSharpFunc<Unit, ActionTypes.Action<Unit>>
        {
            [DebuggerNonUserCode]
            internal ReturnUnit()
            {
            }

            public override ActionTypes.Action<Unit> Invoke(Unit unit)
            {
                // F# represents the unit value as null in compiled code, so null here is the unit
                // result, not an absent value.
                return RunActions.daemonActions.Return<Unit>(null);
            }

            internal static readonly ReturnUnit Instance = new ReturnUnit();
        }

        /// <summary>
        /// Continuation run after the parameter load. It keeps the daemon reference so the restart
        /// goes to the same daemon that loaded the parameters.
        /// </summary>
        [Serializable]
        internal sealed class RestartInstrumentAfterLoad : FSharpFunc<Unit, ActionTypes.Action<Unit>>
        {
            public IActorRef<ControlMsg> d;

            [DebuggerNonUserCode]
            internal RestartInstrumentAfterLoad(IActorRef<ControlMsg> d)
            {
                this.d = d;
            }

            public override ActionTypes.Action<Unit> Invoke(Unit unit)
            {
                // Binding the restart to ReturnUnit ends the chain with a plain unit result. The
                // string argument is passed through as it stands.
                return RunActions.bindAction(Router.ReturnUnit.Instance, DaemonCommands.restartInstrument(d, "503734"));
            }
        }

        /// <summary>
        /// Builds the chain load parameters, then restart, then unit, for a given daemon. The
        /// restart is the bound continuation, so it only runs once the load action has produced a
        /// result.
        /// </summary>
        [Serializable]
        internal sealed class LoadParametersThenRestart : FSharpFunc<IActorRef<ControlMsg>, ActionTypes.Action<Unit>>
        {
            [DebuggerNonUserCode]
            internal LoadParametersThenRestart()
            {
            }

            public override ActionTypes.Action<Unit> Invoke(IActorRef<ControlMsg> d)
            {
                // loadParameter produces a bool that the chain does not use. ignoreResult turns it
                // into a unit action so it can bind to RestartInstrumentAfterLoad. The "*"
                // argument is passed unchanged to loadParameter.
                return RunActions.bindAction(new RestartInstrumentAfterLoad(d), DaemonActions.ignoreResult<bool>(DaemonCommands.loadParameter(d, "*")));
            }

            internal static readonly LoadParametersThenRestart Instance = new LoadParametersThenRestart();
        }

        /// <summary>
        /// Restarts the daemon's instrument directly, with no parameter load before it. It uses the
        /// same string argument as RestartInstrumentAfterLoad.
        /// </summary>
        [Serializable]
        internal sealed class RestartInstrument : FSharpFunc<IActorRef<ControlMsg>, ActionTypes.Action<Unit>>
        {
            [DebuggerNonUserCode]
            internal RestartInstrument()
            {
            }

            public override ActionTypes.Action<Unit> Invoke(IActorRef<ControlMsg> d)
            {
                return DaemonCommands.restartInstrument(d, "503734");
            }

            internal static readonly RestartInstrument Instance = new RestartInstrument();
        }

        /// <summary>
        /// Carries a date-time string that is passed as-is to DaemonCommands.setDateTime. No
        /// parsing or checking happens here.
        /// </summary>
        [Serializable]
        internal sealed class SetDateTime : FSharpFunc<IActorRef<ControlMsg>, ActionTypes.Action<Unit>>
        {
            public string dateTime;

            [DebuggerNonUserCode]
            internal SetDateTime(string dateTime)
            {
                this.dateTime = dateTime;
            }

            public override ActionTypes.Action<Unit> Invoke(IActorRef<ControlMsg> d)
            {
                return DaemonCommands.setDateTime(d, this.dateTime);
            }
        }

        /// <summary>
        /// Last step after a lockout release. It logs at debug level and returns Zero, an action
        /// that does nothing further.
        /// </summary>
        [Serializable]
        internal sealed class LogLockoutReleased : FSharpFunc<Unit, ActionTypes.Action<Unit>>
        {
            public Eventsourced<object> ctx;

            [DebuggerNonUserCode]
            internal LogLockoutReleased(Eventsourced<object> ctx)
            {
                this.ctx = ctx;
            }

            public override ActionTypes.Action<Unit> Invoke(Unit unit)
            {
                Eventsourced<object> actor = this.ctx;
                ILoggingAdapter log = actor.Log.Value;
                LoggingExtensions.Log(log, LogLevel.DebugLevel, "Lockout override released");
                return RunActions.daemonActions.Zero();
            }
        }

        /// <summary>
        /// Decides what to do after an attempt to acquire the lockout. It needs both the context,
        /// for logging and Self, and the Actions, to reach the lockout for the release.
        /// </summary>
        [Serializable]
        internal sealed class HandleLockoutResult : FSharpFunc<LockoutResult, ActionTypes.Action<Unit>>
        {
            public Eventsourced<object> ctx;

            public Actions actions;

            [DebuggerNonUserCode]
            internal HandleLockoutResult(Eventsourced<object> ctx, Actions actions)
            {
                this.ctx = ctx;
                this.actions = actions;
            }

            public override ActionTypes.Action<Unit> Invoke(LockoutResult res)
            {
                // On success the lockout is released straight away, so this chain holds it only
                // between acquire and release. The release is bound to LogLockoutReleased, so the
                // "released" log line comes after it.
                if (!res.IsFailed)
                {
                    Eventsourced<object> actor = this.ctx;
                    ILoggingAdapter log = actor.Log.Value;
                    LoggingExtensions.Log(log, LogLevel.DebugLevel, "Lockout obtained");
                    // ctx is cast to Actor<object> to get Self, whose Underlying untyped ref
                    // identifies the owner. It is built the same way as the ref given to
                    // AcquireLockout, so release and acquire name the same owner.
                    return RunActions.bindAction(new LogLockoutReleased(this.ctx), DaemonActions.ignoreResult<Unit>(this.actions.lockout.ReleaseLockout(((TypedActorRef<object>)((Actor<object>)this.ctx).Self).Underlying)));
                }
                // On failure nothing was acquired, so no release is attempted. The chain logs and
                // ends with Zero.
                Eventsourced<object> actor2 = this.ctx;
                ILoggingAdapter log2 = actor2.Log.Value;
                LoggingExtensions.Log(log2, LogLevel.DebugLevel, "Lockout failed");
                return RunActions.daemonActions.Zero();
            }
        }

        /// <summary>
        /// Starts the lockout override chain: log, acquire, then HandleLockoutResult. The Actions
        /// received here is passed into HandleLockoutResult so the release uses the same lockout.
        /// </summary>
        [Serializable]
        internal sealed class OverrideLockout : FSharpFunc<Actions, ActionTypes.Action<Unit>>
        {
            public Eventsourced<object> ctx;

            [DebuggerNonUserCode]
            internal OverrideLockout(Eventsourced<object> ctx)
            {
                this.ctx = ctx;
            }

            public override ActionTypes.Action<Unit> Invoke(Actions actions)
            {
                Eventsourced<object> actor = this.ctx;
                ILoggingAdapter log = actor.Log.Value;
                LoggingExtensions.Log(log, LogLevel.DebugLevel, "Overriding lockout");
                // The acquired result feeds HandleLockoutResult. Traced for a success: "Overriding
                // lockout" is logged, acquire succeeds, "Lockout obtained" is logged,
                // ReleaseLockout runs, then "Lockout override released" is logged and Zero ends
                // the chain.
                return RunActions.bindAction(new HandleLockoutResult(this.ctx, actions), actions.lockout.AcquireLockout(((TypedActorRef<object>)((Actor<object>)this.ctx).Self).Underlying, true));
            }
        }

        [Serializable]
        internal sealed partial class InstrumentInfoHandler<a, b> : FSharpFunc<Tuple<a, b>, Unit>
        {
            public Eventsourced<object> ctx;

            public agy<int, InstrumentType, string, string, string> info;

            [DebuggerNonUserCode]
            internal InstrumentInfoHandler(Eventsourced<object> ctx, agy<int, InstrumentType, string, string, string> info)
            {
                this.ctx = ctx;
                this.info = info;
            }
        }

        [Serializable]
        internal sealed partial class InstrumentInfoRequest : FSharpFunc<Unit, Unit>
        {
            public Eventsourced<object> ctx;

            public agy<int, InstrumentType, string, string, string> info;

            [DebuggerNonUserCode]
            internal InstrumentInfoRequest(Eventsourced<object> ctx, agy<int, InstrumentType, string, string, string> info)
            {
                this.ctx = ctx;
                this.info = info;
            }
        }

        /// <summary>
        /// Two-argument closure, an error message and a task factory taking a CancellationToken. It
        /// hands both, with the captured errWrap and onDone, to
        /// TaskUtilities.runTaskWithErrorHandling and returns the CancellationTokenSource that
        /// helper yields.
        /// </summary>
        [Serializable]
        internal sealed class RunTaskWithErrorHandling : OptimizedClosures.FSharpFunc<string, FSharpFunc<CancellationToken, Task<FSharpResult<Unit, Exception>>>, CancellationTokenSource>
        {
            /// <summary>
            /// Called by the task helper; this class stores it only.
            /// </summary>
            public FSharpFunc<Unit, Unit> onDone;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Tuple<string, string>, Unit> errWrap;

            [DebuggerNonUserCode]
            internal RunTaskWithErrorHandling(FSharpFunc<Unit, Unit> onDone, FSharpFunc<Tuple<string, string>, Unit> errWrap)
            {
                this.onDone = onDone;
                this.errWrap = errWrap;
            }

            public override CancellationTokenSource Invoke(string errMsg, FSharpFunc<CancellationToken, Task<FSharpResult<Unit, Exception>>> t)
            {
                return TaskUtilities.runTaskWithErrorHandling<Unit>(this.errWrap, this.onDone, errMsg, t);
            }
        }

        /// <summary>
        /// Maps an experiment name to its file in the experiments directory. For example "Run1"
        /// becomes Path.Combine(experiments directory, "Run1.dyno"). The name is used as given.
        /// </summary>
        [Serializable]
        internal sealed class ExperimentFilePath : FSharpFunc<string, string>
        {
            [DebuggerNonUserCode]
            internal ExperimentFilePath()
            {
            }

            public override string Invoke(string expName)
            {
                return Path.Combine(Directories.directories.Experiments, expName + ".dyno");
            }

            internal static readonly ExperimentFilePath Instance = new ExperimentFilePath();
        }

        /// <summary>
        /// Opens a LiteDB-backed experiment database at a file path. Each call builds a new
        /// database object, and no instance is cached here.
        /// </summary>
        [Serializable]
        internal sealed class OpenExperimentDatabase : FSharpFunc<string, Persistence.IDynamoDatabase.IDatabase>
        {
            [DebuggerNonUserCode]
            internal OpenExperimentDatabase()
            {
            }

            public override Persistence.IDynamoDatabase.IDatabase Invoke(string path)
            {
                // The second Config argument is passed as false, unchanged for every path.
                Persistence.LiteDb.LiteDbDynamoDatabase.Config cfg = new Persistence.LiteDb.LiteDbDynamoDatabase.Config(path, false);
                return new Persistence.LiteDb.LiteDbDynamoDatabase.Database(cfg);
            }

            internal static readonly OpenExperimentDatabase Instance = new OpenExperimentDatabase();
        }

        /// <summary>
        /// Supplies the Ignore effect lazily. It is the second argument to actor.Combine in the
        /// InstrumentMsg branch of ReceiveMessage.
        /// </summary>
        [Serializable]
        internal sealed class IgnoreEffect : FSharpFunc<Unit, Effect<object>>
        {
            [DebuggerNonUserCode]
            internal IgnoreEffect()
            {
            }

            public override Effect<object> Invoke(Unit unitVar)
            {
                return ActorEffect<object>.Ignore;
            }

            internal static readonly IgnoreEffect Instance = new IgnoreEffect();
        }

        /// <summary>
        /// The actor's receive function for one state snapshot. The fields are the environment
        /// every helper needs. state is read and never changed; any branch that alters state builds
        /// a new Private.State and passes it to ajh.
        /// </summary>
        [Serializable]
        internal sealed class ReceiveMessage : FSharpFunc<object, Effect<object>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRefFactory parent;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int clientId;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Types.Parameters ps;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRef<WorkflowManager.Cmd> workflow;

            public Eventsourced<object> ctx;

            /// <summary>
            /// Immutable for this call; a new State replaces it only through the value passed to
            /// ajh.
            /// </summary>
            public Private.State state;

            [DebuggerNonUserCode]
            internal ReceiveMessage(IActorRefFactory parent, int clientId, Types.Parameters ps, IActorRef<WorkflowManager.Cmd> workflow, Eventsourced<object> ctx, Private.State state)
            {
                this.parent = parent;
                this.clientId = clientId;
                this.ps = ps;
                this.workflow = workflow;
                this.ctx = ctx;
                this.state = state;
            }

            /// <summary>
            /// Tests the message type in order, and the first match wins. Commands, workflow
            /// results and experiment-file messages go to helpers with state unchanged. Lists of
            /// experiments, solvents or cuvettes replace one state slot. Instrument, termination,
            /// event, crash and stop messages are handled below. Anything left over is checked for
            /// a persistence error and otherwise ignored.
            /// </summary>
            public override Effect<object> Invoke(object msg)
            {
                FSharpOption<Tuple<IActorRef<object>, bool, bool>> terminated;
                if (msg is Router.Cmd)
                {
                    Cmd cmd = (Cmd)msg;
                    return Router.aji(this.parent, this.clientId, this.ps, this.workflow, this.ctx, this.state, cmd);
                }
                else if (msg is WorkflowManager.RunResult)
                {
                    WorkflowManager.RunResult res = (WorkflowManager.RunResult)msg;
                    return Router.ajj(this.parent, this.clientId, this.ps, this.workflow, this.ctx, this.state, res);
                }
                else if (msg is FSharpList<Experiment>)
                {
                    FSharpList<Experiment> experiments = (FSharpList<Experiment>)msg;
                    IActorRefFactory parent = this.parent;
                    int clientId = this.clientId;
                    Types.Parameters ps = this.ps;
                    IActorRef<WorkflowManager.Cmd> workflow = this.workflow;
                    Eventsourced<object> ctx = this.ctx;
                    // Each state field is copied into a local so the new State below can be built
                    // with only experimentStorageState differing.
                    FSharpFunc<ClientMsg, Unit> clientDispatch = this.state.dispatch;
                    int instrumentStoreResponseId = this.state.nextWorkflowIndex;
                    FSharpOption<WorkflowManager.CancelToken> launchedWorkflow = this.state.cancelWorkflow;
                    int instrumentCount = this.state.instIndex;
                    FSharpOption<SelectedInstrument> selectedInstrument = this.state.selectedInstrument;
                    FSharpOption<IActorRef> currentInstrumentEventSubscriber = this.state.currentData;
                    FSharpOption<IActorRef> currentInstrumentQuerySubscriber = this.state.currentInstState;
                    FSharpOption<IActorRef> currentFileEventSubscriber = this.state.currentInstConn;
                    FSharpOption<IActorRef> currentInstrumentSelectionSubscriber = this.state.currentAlarms;
                    int currentDispatcherKey = this.state.nextDispatchersIndex;
                    FSharpOption<Private.Dispatchers> dispatchers = this.state.dispatchers;
                    DlsAngle currentDlsAngle = this.state.lastDlsAngle;
                    Private.ExperimentStorageState experimentStorageState = this.state.experimentStorageState;
                    // Only the experiment list is replaced. The monitor and id map carry over
                    // unchanged, so the client's record of which experiments it has opened
                    // survives a refreshed list.
                    Private.ExperimentStorageState experimentStorageState2 = new Private.ExperimentStorageState(experiments, experimentStorageState.monitor, experimentStorageState.idMap);
                    return Router.ajh(parent, clientId, ps, workflow, ctx, new Private.State(clientDispatch, instrumentStoreResponseId, launchedWorkflow, instrumentCount, selectedInstrument, currentInstrumentEventSubscriber, currentInstrumentQuerySubscriber, currentFileEventSubscriber, currentInstrumentSelectionSubscriber, currentDispatcherKey, dispatchers, currentDlsAngle, experimentStorageState2, this.state.cuvettes, this.state.solvents));
                }
                else if (msg is FSharpList<Solvent>)
                {
                    FSharpList<Solvent> solvents = (FSharpList<Solvent>)msg;
                    // Only the last constructor argument, solvents, takes the new list. Every
                    // other slot, cuvettes included, is copied from the current state.
                    return Router.ajh(this.parent, this.clientId, this.ps, this.workflow, this.ctx, new Private.State(this.state.dispatch, this.state.nextWorkflowIndex, this.state.cancelWorkflow, this.state.instIndex, this.state.selectedInstrument, this.state.currentData, this.state.currentInstState, this.state.currentInstConn, this.state.currentAlarms, this.state.nextDispatchersIndex, this.state.dispatchers, this.state.lastDlsAngle, this.state.experimentStorageState, this.state.cuvettes, solvents));
                }
                else if (msg is FSharpList<Cuvette>)
                {
                    FSharpList<Cuvette> cuvettes = (FSharpList<Cuvette>)msg;
                    // Here the second-to-last argument, cuvettes, takes the new list and solvents
                    // is kept. The State constructor is positional, so argument order must match
                    // its parameters.
                    return Router.ajh(this.parent, this.clientId, this.ps, this.workflow, this.ctx, new Private.State(this.state.dispatch, this.state.nextWorkflowIndex, this.state.cancelWorkflow, this.state.instIndex, this.state.selectedInstrument, this.state.currentData, this.state.currentInstState, this.state.currentInstConn, this.state.currentAlarms, this.state.nextDispatchersIndex, this.state.dispatchers, this.state.lastDlsAngle, this.state.experimentStorageState, cuvettes, this.state.solvents));
                }
                else if (msg is ExperimentFileHandlers.ExperimentFileMsg)
                {
                    ExperimentFileHandlers.ExperimentFileMsg file = (ExperimentFileHandlers.ExperimentFileMsg)msg;
                    return Router.ajn(this.parent, this.clientId, this.ps, this.workflow, this.ctx, this.state, file);
                }
                else if (msg is InstrumentMsg)
                {
                    InstrumentMsg s = (InstrumentMsg)msg;
                    Effect<object> effect;
                    // A detection notice changes neither state nor client.
                    if (s.IsInstrumentDetected)
                    {
                        effect = ActorEffect<object>.Ignore;
                    }
                    else if (s.IsInstrumentConnectionFailed)
                    {
                        // The client is told FailedToConnect through its dispatch function; state
                        // is left as it was.
                        this.state.dispatch.Invoke(ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewConnectingState(ConnectingState.FailedToConnect)));
                        effect = ActorEffect<object>.Ignore;
                    }
                    else
                    {
                        // Any case other than the two tested above is taken as InstrumentSelected,
                        // and the cast throws InvalidCastException if it is not one.
                        InstrumentMsg.InstrumentSelected instrumentSelected = (InstrumentMsg.InstrumentSelected)s;
                        SelectedInstrument item = instrumentSelected.Item;
                        Eventsourced<object> actor = this.ctx;
                        ILoggingAdapter log = actor.Log.Value;
                        // The log shows instIndex before the increment. With instIndex 3 it logs
                        // "#3", and the new state carries 4 along with the selected instrument.
                        PrintfFormat<string, Unit, string, string, Tuple<int, SelectedInstrument>> format = new PrintfFormat<string, Unit, string, string, Tuple<int, SelectedInstrument>>("Got instrument selected #%P(): %P()", new object[] { this.state.instIndex, item }, null);
                        string str = PrintfModule.PrintFormatToStringThen<string>(format);
                        LoggingExtensions.Log(log, LogLevel.DebugLevel, str);
                        // The new State, with the incremented index and the selection set, first
                        // goes through ajg along with clientId, ctx and dispatch. ajg's result is
                        // the state handed to ajh.
                        effect = Router.ajh(this.parent, this.clientId, this.ps, this.workflow, this.ctx, Router.ajg(this.clientId, this.ctx, this.state.dispatch, new Private.State(this.state.dispatch, this.state.nextWorkflowIndex, this.state.cancelWorkflow, this.state.instIndex + 1, FSharpOption<SelectedInstrument>.Some(item), this.state.currentData, this.state.currentInstState, this.state.currentInstConn, this.state.currentAlarms, this.state.nextDispatchersIndex, this.state.dispatchers, this.state.lastDlsAngle, this.state.experimentStorageState, this.state.cuvettes, this.state.solvents)));
                    }
                    // All three instrument branches end here. Their effect is combined with
                    // IgnoreEffect rather than returned alone.
                    return Akkling.ComputationExpressions.actor.Combine<object>(effect, IgnoreEffect.Instance);
                }
                else
                {
                    // The pattern helper returns an option of a tuple, and non-null means Some.
                    // Only its first item, an actor ref, is used.
                    terminated = Akkling.MessagePatterns.__n82f3c05996c55cb86bdd0193<object>(msg);
                    if (terminated != null)
                    {
                        return Router.ajk<object>(this.parent, this.clientId, this.ps, this.workflow, this.ctx, this.state, terminated.Value.Item1);
                    }
                    else if (msg is Private.Evt)
                    {
                        // Private.Evt messages go to ajl with the current state.
                        Private.Evt saved = (Private.Evt)msg;
                        return Router.ajl(this.parent, this.clientId, this.ps, this.workflow, this.ctx, this.state, saved);
                    }
                    else if (msg is Crash)
                    {
                        Eventsourced<object> actor2 = this.ctx;
                        ILoggingAdapter log2 = actor2.Log.Value;
                        LoggingExtensions.Log(log2, LogLevel.ErrorLevel, "Got Crash message");
                        // Throwing inside receive fails the actor, so Akka's supervision of this
                        // actor decides what happens next.
                        throw new Exception("Crash message");
                    }
                    else if (msg is CrashAfterWorkflow)
                    {
                        Eventsourced<object> actor3 = this.ctx;
                        ILoggingAdapter log3 = actor3.Log.Value;
                        LoggingExtensions.Log(log3, LogLevel.ErrorLevel, "Got CrashAfterWorkflow message");
                        // With no workflow running (cancelWorkflow is None, i.e. null) the crash
                        // happens at once. Otherwise the message is stashed and produces no effect
                        // until the actor unstashes it.
                        if (this.state.cancelWorkflow == null)
                        {
                            throw new Exception("CrashAfterWorkflow message");
                        }
                        ((Actor<object>)this.ctx).Stash();
                        return ActorEffect<object>.Ignore;
                    }
                    else if (msg is TestStopAfterWorkflow)
                    {
                        Eventsourced<object> actor4 = this.ctx;
                        ILoggingAdapter log4 = actor4.Log.Value;
                        LoggingExtensions.Log(log4, LogLevel.ErrorLevel, "Got TestStopAfterWorkflow message");
                        // Same pattern as CrashAfterWorkflow, but the actor stops instead of
                        // throwing. While a workflow is running the message is stashed.
                        if (this.state.cancelWorkflow == null)
                        {
                            return ActorEffect<object>.Stop;
                        }
                        ((Actor<object>)this.ctx).Stash();
                        return ActorEffect<object>.Ignore;
                    }
                    else if (msg is TestStop)
                    {
                        Eventsourced<object> actor5 = this.ctx;
                        ILoggingAdapter log5 = actor5.Log.Value;
                        LoggingExtensions.Log(log5, LogLevel.ErrorLevel, "Got TestStop message");
                        // Stops at once, whether or not a workflow is running.
                        return ActorEffect<object>.Stop;
                    }
                    else
                    {
                        // Fallback for every unmatched message. If the helper recognises it as a
                        // persistence error for this actor system, the actor stops; any other
                        // message is ignored without logging.
                        FSharpOption<Unit> persistenceError = TORRETO.AkkaUtilities.PersistenceError.__na466c1886c6adcd87dfd251c(((Actor<object>)this.ctx).System, msg);
                        if (persistenceError != null)
                        {
                            return ActorEffect<object>.Stop;
                        }
                        else
                        {
                            return ActorEffect<object>.Ignore;
                        }
                    }
                }
            }
        }
    }
}
