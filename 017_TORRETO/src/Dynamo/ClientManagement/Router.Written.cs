using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using static TORRETO.Dynamo.ClientManagement.Router.Private;
using ClientMsg = TORRETO.FablePoc.WebGateway.Shared.ClientMsg;
using DaemonActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using DaemonTypes = TORRETO.DynamoCore.Daemon.DaemonTypes;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using RunActions = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using PlateTypes = TORRETO.DynamoCore.Instrument.PlateTypes;
using Shared = TORRETO.FablePoc.WebGateway.Shared;
using SelectedInstrument = TORRETO.Dynamo.Management.Types.SelectedInstrument;
using InfoTypes = TORRETO.DynamoCore.Instrument.Info.Types;
using PubSub = TORRETO.AkkaUtilities.PubSub;
using ManagementMsg = TORRETO.Dynamo.Management.DataManagement.DataManagementActor.ManagementMsg;
using AnalyticsStorageActor = TORRETO.Dynamo.Management.Storage.AnalyticsStorageActor;
using ExportSettingsActor = TORRETO.Dynamo.Management.Export.ExportSettingsActor;
using ExportActor = TORRETO.Dynamo.Management.Export.ExportActor;
using ResultsSettingsActor = TORRETO.Dynamo.Management.DataManagement.ResultsSettingsActor;
using TemperatureSettingsActor = TORRETO.Dynamo.Management.DataManagement.TemperatureSettingsActor;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// {| index; instrumentType; name; serialNumber; firmwareVersion |}, the instrument summary the
    /// info handlers carry (F# anonymous record, fields in alphabetical order of the source).
    /// </summary>
    [Serializable]
    internal sealed class agy<a, b, c, d, e> : TORRETO.Dynamo.Management.AnonymousRecord
    {
        internal agy(a index, b instrumentType, c name, d serialNumber, e firmwareVersion)
        {
            this.index = index; this.instrumentType = instrumentType; this.name = name; this.serialNumber = serialNumber; this.firmwareVersion = firmwareVersion;
        }
        internal a index { get; }
        internal b instrumentType { get; }
        internal c name { get; }
        internal d serialNumber { get; }
        internal e firmwareVersion { get; }
        /// <summary>
        /// Fields lists the values in the same order the constructor takes them.
        /// </summary>
        protected override object[] Fields => new object[] { index, instrumentType, name, serialNumber, firmwareVersion };
    }

    /// <summary>
    /// Written for the build. The router pieces call the module's functions both by their names
    /// (Router.fsx.cs) and by the compiled short names (Router.ReceiveMessage.cs,
    /// Router.Recovery.cs); the short names forward to the named ones. Missing were: the Evt cases with data, the instrument dispatchers' constructor
    /// and Stop, handleServerRequest (each store's requests), the test request, the workflow
    /// resume after recovery and start.
    /// </summary>
    internal static partial class Router
    {
        internal sealed partial class EnableTopLightOnCamera
        {
            /// <summary>The field its constructor sets (missing).</summary>
            internal readonly bool enable;
        }

        /// <summary>
        /// These forwarders pass their arguments on unchanged, in the same order, to the named
        /// functions.
        /// </summary>
        internal static Effect<object> ajh(IActorRefFactory parent, int clientId, Types.Parameters ps, IActorRef<WorkflowManager.Cmd> workflow, Eventsourced<object> ctx, State state) =>
            ready(parent, clientId, ps, workflow, ctx, state);

        internal static Effect<object> aji(IActorRefFactory parent, int clientId, Types.Parameters ps, IActorRef<WorkflowManager.Cmd> workflow, Eventsourced<object> ctx, State state, Cmd cmd) =>
            handleCmd(parent, clientId, ps, workflow, ctx, state, cmd);

        internal static Effect<object> ajj(IActorRefFactory parent, int clientId, Types.Parameters ps, IActorRef<WorkflowManager.Cmd> workflow, Eventsourced<object> ctx, State state, WorkflowManager.RunResult res) =>
            processRunResult(parent, clientId, ps, workflow, ctx, state, res);

        internal static Effect<object> ajk<a>(IActorRefFactory parent, int clientId, Types.Parameters ps, IActorRef<WorkflowManager.Cmd> workflow, Eventsourced<object> ctx, State state, IActorRef<a> act) =>
            processCancelFinished(parent, clientId, ps, workflow, ctx, state, act);

        internal static Effect<object> ajl(IActorRefFactory parent, int clientId, Types.Parameters ps, IActorRef<WorkflowManager.Cmd> workflow, Eventsourced<object> ctx, State state, Evt evt) =>
            processEvt(parent, clientId, ps, workflow, ctx, state, evt);

        internal static Effect<object> ajn(IActorRefFactory parent, int clientId, Types.Parameters ps, IActorRef<WorkflowManager.Cmd> workflow, Eventsourced<object> ctx, State state, ExperimentFileHandlers.ExperimentFileMsg msg) =>
            processExperimentFileMsg(parent, clientId, ps, workflow, ctx, state, msg);

        internal static State ajg(int clientId, Eventsourced<object> ctx, FSharpFunc<ClientMsg, Unit> dispatch, State state) =>
            createDispatchers(clientId, ctx, dispatch, state);

        internal static Effect<object> ajo(IActorRefFactory parent, int clientId, Types.Parameters ps, IActorRef<WorkflowManager.Cmd> workflow, FSharpFunc<ClientMsg, Unit> initDispatch, Eventsourced<object> ctx, RecoveryState state) =>
            create(parent, clientId, ps, workflow, initDispatch, ctx, state);

        internal static FSharpFunc<FSharpOption<a>, DaemonActionTypes.Action<Unit>> aix<a>(Eventsourced<object> ctx, FSharpFunc<a, DaemonActionTypes.Action<Unit>> f) =>
            optionReplyHandler(ctx, f);

        /// <summary>
        /// A test request tells the actor at path a TestResult with the code, this client's id and
        /// this router (the tests wait for it).
        /// </summary>
        internal static void aiq(IActorRefFactory parent, int clientId, Eventsourced<object> ctx, int code, string path)
        {
            ctx.Log.Value.Log(LogLevel.DebugLevel, $"Test request {code} for {path}");
            // The router is the sender, so the test actor can reply to it directly.
            ctx.System.ActorSelection(path).Tell(new TestResult(code, clientId, ctx.Self.Retype<Cmd>()), ctx.Self.Underlying);
        }

        /// <summary>
        /// A workflow that was started but not finished before the router stopped is asked for
        /// again after recovery, under the same index.
        /// </summary>
        internal static FSharpOption<Evt> aiv(int clientId, IActorRef<WorkflowManager.Cmd> workflow, Eventsourced<object> ctx, int id, Shared.WorkflowStoreRequestMsg request)
        {
            ctx.Log.Value.Log(LogLevel.InfoLevel, $"Resuming workflow {id}: {request.GetType().Name}");
            var workflowType = WorkflowRequestHandler.workflowTypeOf(request);
            // A request whose workflow type cannot be found is not resumed, and only the log line
            // records it.
            if (workflowType != null)
                workflow.Tell(WorkflowManager.Cmd.NewRunWorkflow(clientId, id, workflowType.Value, ctx.Self.Retype<WorkflowManager.RunResult>()), ctx.Self.Underlying);
            // Always None, so a resume never persists another event.
            return null;
        }

        internal static IActorRef<Cmd> start(IActorRefFactory parent, int clientId, Types.Parameters ps, IActorRef<WorkflowManager.Cmd> workflow, FSharpFunc<ClientMsg, Unit> dispatch)
        {
            // The name holds clientId, so the parent can have only one router per client at a
            // time.
            var router = Akkling.Spawn.spawn<object>(parent, $"router-{clientId}",
                Akkling.Props.Props<object>.Create<FunPersistentActor<object>, Eventsourced<object>, object>(new RecoveryStart(parent, clientId, ps, workflow, dispatch)));
            // The router follows the instrument selection, the experiment list and the solvents and
            // cuvettes (ReceiveMessage keeps them in its state).
            ps.instrumentDetectSub.Tell(PubSub.Subscribe<TORRETO.Dynamo.Management.Types.InstrumentMsg>.NewSubscribe(router.Retype<TORRETO.Dynamo.Management.Types.InstrumentMsg>()), router.Underlying);
            ps.dataManagement.experimentSubMgr.Tell(PubSub.Subscribe<FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment>>.NewSubscribe(router.Retype<FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment>>()), router.Underlying);
            ps.solvent.subscriptionManager.Tell(PubSub.Subscribe<FSharpList<TORRETO.DynamoCore.Common.Solvents.Solvent>>.NewSubscribe(router.Retype<FSharpList<TORRETO.DynamoCore.Common.Solvents.Solvent>>()), router.Underlying);
            ps.cuvette.subscriptionManager.Tell(PubSub.Subscribe<FSharpList<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>>.NewSubscribe(router.Retype<FSharpList<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>>()), router.Underlying);
            return router.Retype<Cmd>();
        }

        /// <summary>The daemon that takes an instrument's general commands (restart, date, parameters).</summary>
        internal static DaemonTypes.DaemonType mainDaemon(SelectedInstrument si)
        {
            // A map lists its keys in sorted order, so the fallback below takes the smallest
            // daemon key.
            var daemons = MapModule.ToList(si.info.commands).Select(t => t.Item1).ToList();
            // The first daemon of this list that the instrument has takes the general commands. If
            // it has none of them, its first daemon does. With no daemons at all, WPRControl is
            // returned.
            foreach (var main in new[] { DaemonTypes.DaemonType.NanostarControl, DaemonTypes.DaemonType.Nanostar2Neon, DaemonTypes.DaemonType.ZetaStarNeon, DaemonTypes.DaemonType.WPRControl })
                if (daemons.Contains(main))
                    return main;
            return daemons.Count > 0 ? daemons[0] : DaemonTypes.DaemonType.WPRControl;
        }

        /// <summary>Runs f on an optional action set of the instrument, logging when it has none.</summary>
        internal static FSharpFunc<InstrumentActions.Actions, DaemonActionTypes.Action<Unit>> optional<a>(Eventsourced<object> ctx, Func<InstrumentActions.Actions, FSharpOption<a>> get, Func<a, DaemonActionTypes.Action<Unit>> f) =>
            FuncConvert.FromFunc((InstrumentActions.Actions actions) => optionReplyHandler(ctx, FuncConvert.FromFunc(f)).Invoke(get(actions)));

        /// <summary>
        /// Row and column are passed in the same order.
        /// </summary>
        internal static PlateTypes.Position toPosition(Shared.Position p) => new PlateTypes.Position(p.row, p.col);

        internal static HandleServerRequestResult handleInstrumentStoreRequest(Types.Parameters ps, Eventsourced<object> ctx, State state, FSharpFunc<ClientMsg, Unit> dispatch, Shared.InstrumentStoreRequestMsg req)
        {
            void run(FSharpFunc<InstrumentActions.Actions, DaemonActionTypes.Action<Unit>> cmd) => send(ctx, state, cmd);
            switch (req)
            {
                case Shared.InstrumentStoreRequestMsg.ConnectToInstrument c:
                    // The client is told Connecting before the selection is sent. Nothing here
                    // waits for the outcome.
                    dispatch.Invoke(ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewConnectingState(Shared.ConnectingState.Connecting)));
                    ps.instrumentSelect.Tell(Types.SelectInstrument.NewSelect(c.Item), ctx.Self.Underlying);
                    break;
                case Shared.InstrumentStoreRequestMsg.EnableCameraLight c:
                    // When the instrument has no camera actions, optional logs that and sends
                    // nothing. The same holds for each optional action set below.
                    run(optional(ctx, a => a.camera, cam => cam.EnableCameraLight(c.Item)));
                    break;
                case Shared.InstrumentStoreRequestMsg.EnableTopLight c:
                    run(new EnableTopLightOnActions(ctx, c.Item));
                    break;
                case Shared.InstrumentStoreRequestMsg.MoveCameraToWell c:
                    // The client's well count is converted to the back end's value before the
                    // move.
                    run(optional(ctx, a => a.camera, cam => cam.MoveCameraToWell(PlateCommon.translateWellCountToBackEnd(c.Item.wellCount), toPosition(c.Item.position))));
                    break;
                case Shared.InstrumentStoreRequestMsg.MoveLaserToWell c:
                    run(optional(ctx, a => a.stageSystem, stage => stage.MoveToWell(PlateCommon.translateWellCountToBackEnd(c.Item.wellCount), toPosition(c.Item.position))));
                    break;
                case Shared.InstrumentStoreRequestMsg.SetAlarmOutPolarity c:
                    run(optional(ctx, a => a.alarmOut, o => o.SetAlarmOutActiveLow(c.Item)));
                    break;
                case Shared.InstrumentStoreRequestMsg.SetAttenuationLevel c:
                    run(optional(ctx, a => a.attenuation, att => DaemonActions.ignoreResult(att.SetLevel(c.Item))));
                    break;
                case Shared.InstrumentStoreRequestMsg.SetAttenuationParameters c:
                    // The binds run the steps in this order: lower target, lower threshold, upper
                    // target, upper threshold. The innermost step, SetUpperThreshold, runs last
                    // and gives the result. Changing the nesting changes the order in which the
                    // instrument receives the values.
                    run(optional(ctx, a => a.attenuation, att =>
                        RunActions.bindAction(FuncConvert.FromFunc((Unit _) =>
                            RunActions.bindAction(FuncConvert.FromFunc((Unit __) =>
                                RunActions.bindAction(FuncConvert.FromFunc((Unit ___) => att.SetUpperThreshold(c.Item.upperThreshold)),
                                    att.SetUpperTarget(c.Item.upperTarget))),
                                att.SetLowerThreshold(c.Item.lowerThreshold))),
                            att.SetLowerTarget(c.Item.lowerTarget))));
                    break;
                case Shared.InstrumentStoreRequestMsg.SetAutoAttenuationEnabled c:
                    run(optional(ctx, a => a.attenuation, att => DaemonActions.ignoreResult(att.EnableAuto(c.Item))));
                    break;
                case Shared.InstrumentStoreRequestMsg.SetDateTime c:
                    // Without a selected instrument the request is dropped, and no answer goes to
                    // the client.
                    if (state.selectedInstrument != null)
                        send(ctx, state, mainDaemon(state.selectedInstrument.Value), new SetDateTime(c.Item));
                    break;
                case Shared.InstrumentStoreRequestMsg.SetDlsAngle c:
                {
                    // An angle that has no server counterpart sends nothing and persists nothing.
                    var angle = getServerAngle(ctx, c.Item);
                    if (angle == null)
                        break;
                    sendDlsGetDeviceState(ctx, state, angle.Value);
                    // The persisted event stores the client's angle value (c.Item), not the
                    // converted server angle.
                    return HandleServerRequestResult.NewPersistEvt(Evt.NewUpdateLastUsedDlsAngle(c.Item));
                }
                case Shared.InstrumentStoreRequestMsg.SetLaserEnabled c:
                    run(optional(ctx, a => a.laser, l => l.Enable(c.Item)));
                    break;
                case Shared.InstrumentStoreRequestMsg.SetLaserPower c:
                    run(optional(ctx, a => a.laser, l => DaemonActions.ignoreResult(l.SetPower(c.Item))));
                    break;
                case Shared.InstrumentStoreRequestMsg.SetMotorDoor c:
                    // Any value other than OpenMotorDoor closes the door.
                    run(optional(ctx, a => a.motorDoor, door => c.Item.IsOpenMotorDoor ? door.OpenDoor() : door.CloseDoor()));
                    break;
                case Shared.InstrumentStoreRequestMsg.SetOpticalSwitchIsExternal c:
                    run(optional(ctx, a => a.opticalFiber, f => f.SetExternal(c.Item)));
                    break;
                case Shared.InstrumentStoreRequestMsg.SetPressurize c:
                    // True pressurizes and false switches to Load.
                    run(optional(ctx, a => a.pressurizationSystem, p => p.SetPressureState(c.Item ? DaemonTypes.PressureState.Pressurize : DaemonTypes.PressureState.Load)));
                    break;
                case Shared.InstrumentStoreRequestMsg.SetTemperatureTarget c:
                    // Both setPoint and rampRate must be present. A request that carries only one
                    // of them is dropped.
                    if (c.Item.setPoint != null && c.Item.rampRate != null)
                        run(optional(ctx, a => a.temperature, t => DaemonActions.ignoreResult(t.SetTemperatureAndRampRate(c.Item.setPoint.Value, c.Item.rampRate.Value))));
                    break;
                case Shared.InstrumentStoreRequestMsg.SetVaporSensitivity c:
                    // NotSupported sends nothing. Low and Medium map to their own levels, and any
                    // other value is sent as High.
                    if (!c.Item.IsNotSupported)
                        run(optional(ctx, a => a.vapor, v => v.SetSensitivityLevel(
                            c.Item.IsLow ? DaemonTypes.VaporSensitivity.Low : c.Item.IsMedium ? DaemonTypes.VaporSensitivity.Medium : DaemonTypes.VaporSensitivity.High)));
                    break;
                case Shared.InstrumentStoreRequestMsg.SetWellPlateCount c:
                    run(optional(ctx, a => a.stageSystem, stage => stage.SetWellPlateCount(PlateCommon.translateWellCountToBackEnd(c.Item))));
                    break;
                case Shared.InstrumentStoreRequestMsg.ValidateIPAddress c:
                    validateIPAddress(dispatch, c.Item);
                    break;
                default:
                    // The cases without data arrive here and are told apart by their Is
                    // properties. Restart and factory defaults need a selected instrument and are
                    // otherwise dropped silently.
                    if (req.IsOverrideLockout)
                        run(new OverrideLockout(ctx));
                    else if (req.IsRestartInstrument && state.selectedInstrument != null)
                        send(ctx, state, mainDaemon(state.selectedInstrument.Value), RestartInstrument.Instance);
                    else if (req.IsLoadFactoryDefaults && state.selectedInstrument != null)
                        send(ctx, state, mainDaemon(state.selectedInstrument.Value), LoadParametersThenRestart.Instance);
                    else
                        ctx.Log.Value.Log(LogLevel.WarningLevel, $"Instrument request not supported: {req.GetType().Name}");
                    break;
            }
            // Every case except SetDlsAngle persists nothing.
            return HandleServerRequestResult.MsgIgnored;
        }

        /// <summary>
        /// An address is available when nothing answers a ping to it; an address that does not
        /// parse is an error. The answer goes to the client when the ping is done.
        /// </summary>
        internal static void validateIPAddress(FSharpFunc<ClientMsg, Unit> dispatch, string ipAddress)
        {
            // The ping runs on the thread pool, so a wait of up to 1000 ms does not block the
            // actor. dispatch is therefore invoked from a pool thread, not from the actor.
            Task.Run(() =>
            {
                Shared.IPAddressValidationResponseMsg result;
                if (!System.Net.IPAddress.TryParse(ipAddress, out var address))
                    result = Shared.IPAddressValidationResponseMsg.Error;
                else
                {
                    try
                    {
                        using var ping = new Ping();
                        // A reply means another device already holds the address, so the address
                        // is reported as Unavailable. A timeout or any other non-success status
                        // counts as Available.
                        result = ping.Send(address, 1000).Status == IPStatus.Success
                            ? Shared.IPAddressValidationResponseMsg.Unavailable
                            : Shared.IPAddressValidationResponseMsg.Available;
                    }
                    catch (Exception)
                    {
                        // Any exception thrown by the ping is reported as Error, the same answer
                        // as an address that does not parse.
                        result = Shared.IPAddressValidationResponseMsg.Error;
                    }
                }
                // The response echoes the original string, so the client can match it to its
                // request.
                dispatch.Invoke(ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewIPAddressValidationResponse(ipAddress, result)));
            });
        }

        internal static HandleServerRequestResult handleAdvancedSettingsRequest(Eventsourced<object> ctx, State state, Shared.AdvancedSettingsStoreRequestMsg req)
        {
            // Request types other than RunCommand and GetCommandHelp send nothing.
            if (req is Shared.AdvancedSettingsStoreRequestMsg.RunCommand run)
                sendServerCmd(ctx, state, FuncConvert.FromFunc((InstrumentActions.Actions actions) =>
                    DaemonCommands.mapAction(FuncConvert.FromFunc<string, Shared.AdvancedSettingsStoreResponseMsg>(Shared.AdvancedSettingsStoreResponseMsg.NewOutput),
                        actions.daemons.SendCommand(mapToCoreDaemon(run.Item1), run.Item2))));
            else if (req is Shared.AdvancedSettingsStoreRequestMsg.GetCommandHelp help)
                sendServerCmd(ctx, state, FuncConvert.FromFunc((InstrumentActions.Actions actions) =>
                    DaemonCommands.mapAction(FuncConvert.FromFunc<string[], Shared.AdvancedSettingsStoreResponseMsg>(Shared.AdvancedSettingsStoreResponseMsg.NewCommandArguments),
                        actions.daemons.GetCommandParameters(mapToCoreDaemon(help.Item1), help.Item2))));
            return HandleServerRequestResult.MsgIgnored;
        }

        /// <summary>
        /// The case name of page (its static property), not page.ToString(): %A printing of Page
        /// recurses without end (Page lacks F#'s union attribute).
        /// </summary>
        internal static string pageName(Shared.Page page) =>
            typeof(Shared.Page).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(Shared.Page))
                .FirstOrDefault(p => ((Shared.Page)p.GetValue(null)).Tag == page.Tag)?.Name ?? $"Page{page.Tag}";

        internal static HandleServerRequestResult handleAnalyticsRequest(Types.Parameters ps, Eventsourced<object> ctx, State state, Shared.AnalyticsStoreRequestMsg req)
        {
            void tell(AnalyticsStorageActor.AnalyticsActorMsg msg) =>
                ps.dataManagement.actor.Tell(ManagementMsg.NewAnalytics(msg), ctx.Self.Underlying);
            // The replies of the Get requests come to a short-lived actor that answers the client
            // and stops.
            IActorRef<AnalyticsStorageActor.AnalyticsMsg> receiver() =>
                Akkling.Spawn.spawnAnonymous(ctx, Akkling.Props.Props<AnalyticsStorageActor.AnalyticsMsg>.Create<FunActor<AnalyticsStorageActor.AnalyticsMsg>, Actor<AnalyticsStorageActor.AnalyticsMsg>, AnalyticsStorageActor.AnalyticsMsg>(new AnalyticsReceiver(state)));
            // Cases other than these four are dropped without a log entry.
            switch (req)
            {
                case Shared.AnalyticsStoreRequestMsg.RecordClick click:
                    tell(new AnalyticsStorageActor.AnalyticsActorMsg.RecordClick(pageName(click.page), new AnalyticsStorageActor.HeatmapCoordinate(click.heatmapCoordinate.normalizedX, click.heatmapCoordinate.normalizedY), click.mobile));
                    break;
                case Shared.AnalyticsStoreRequestMsg.RecordPageChange change:
                    tell(new AnalyticsStorageActor.AnalyticsActorMsg.RecordPageChange(pageName(change.from), pageName(change.to), change.mobile));
                    break;
                case Shared.AnalyticsStoreRequestMsg.GetHeatmap heatmap:
                    tell(new AnalyticsStorageActor.AnalyticsActorMsg.GetHeatmap(pageName(heatmap.page), heatmap.mobile, receiver()));
                    break;
                case Shared.AnalyticsStoreRequestMsg.GetUserFlow flow:
                    tell(new AnalyticsStorageActor.AnalyticsActorMsg.GetUserFlow(flow.mobile, receiver()));
                    break;
            }
            return HandleServerRequestResult.MsgIgnored;
        }

        internal static HandleServerRequestResult handleTemperatureSettingsRequest(Types.Parameters ps, Eventsourced<object> ctx, Shared.TemperatureSettingsRequestMsg req)
        {
            // A Get makes the settings actor publish again; the client's temperature settings
            // dispatcher forwards the value.
            var msg = req is Shared.TemperatureSettingsRequestMsg.SetN2PurgeAlwaysOn set
                ? TemperatureSettingsActor.TemperatureSettingsActorMsg.NewN2PurgeAlwaysOn(set.Item)
                : TemperatureSettingsActor.TemperatureSettingsActorMsg.RePublishTemperatureSetting;
            ps.dataManagement.actor.Tell(ManagementMsg.NewTemperatureSettings(msg), ctx.Self.Underlying);
            return HandleServerRequestResult.MsgIgnored;
        }

        /// <summary>
        /// The alarms of the selected instrument are sent again by its alarm dispatcher (an empty
        /// update makes it send its current list); without an instrument the list is empty.
        /// </summary>
        internal static HandleServerRequestResult handleAlarmStoreRequest(Eventsourced<object> ctx, State state, FSharpFunc<ClientMsg, Unit> dispatch, Shared.AlarmStoreRequestMsg req)
        {
            // Without dispatchers no instrument is selected, so the client gets an empty list
            // right away.
            if (state.dispatchers != null)
                state.dispatchers.Value.ResendAlarms();
            else
                dispatch.Invoke(ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewAlarmState(FSharpList<Shared.Alarm>.Empty)));
            return HandleServerRequestResult.MsgIgnored;
        }

        internal static HandleServerRequestResult handleServerRequest(IActorRefFactory parent, int clientId, Types.Parameters ps, IActorRef<WorkflowManager.Cmd> workflow, Eventsourced<object> ctx, State state, FSharpFunc<ClientMsg, Unit> dispatch, Shared.ServerRequest serverRequest)
        {
            switch (serverRequest)
            {
                case Shared.ServerRequest.InstrumentStoreRequest r:
                    return handleInstrumentStoreRequest(ps, ctx, state, dispatch, r.Item);
                case Shared.ServerRequest.WorkflowStoreRequest r:
                {
                    // A request that handleWorkflowStoreItems handles never reaches the workflow
                    // handler.
                    if (handleWorkflowStoreItems(ps, ctx, state, r.Item))
                        return HandleServerRequestResult.MsgIgnored;
                    var evt = workflowStoreRequestHandler(clientId, workflow, ctx, state).Invoke(r.Item);
                    // A handler result of None (null) persists nothing.
                    return evt != null ? HandleServerRequestResult.NewPersistEvt(evt.Value) : HandleServerRequestResult.MsgIgnored;
                }
                case Shared.ServerRequest.ExperimentStoreRequest r:
                    return handleExperimentStoreRequest(ps, ctx, state, dispatch, r.Item);
                case Shared.ServerRequest.ResultStoreRequest r:
                    return handleResultStoreRequest(ps, ctx, state, dispatch, r.Item);
                case Shared.ServerRequest.PresetStoreRequest r:
                    return handlePresetStoreRequest(ps, ctx, state, dispatch, r.Item);
                case Shared.ServerRequest.ExportStoreRequest r:
                    return handleExportStoreRequest(ps, ctx, state, dispatch, r.Item);
                case Shared.ServerRequest.AnalyticsStoreRequest r:
                    return handleAnalyticsRequest(ps, ctx, state, r.Item);
                case Shared.ServerRequest.AdvancedSettingsStoreRequest r:
                    return handleAdvancedSettingsRequest(ctx, state, r.Item);
                case Shared.ServerRequest.TemperatureSettingsRequest r:
                    return handleTemperatureSettingsRequest(ps, ctx, r.Item);
                case Shared.ServerRequest.AlarmStoreRequest r:
                    return handleAlarmStoreRequest(ctx, state, dispatch, r.Item);
                case Shared.ServerRequest.TestRequest r:
                {
                    var (path, code, persist) = r.Item;
                    // When persist is set, nothing is told here; the request is only stored as a
                    // TestRequestReceived event.
                    if (persist)
                        return HandleServerRequestResult.NewPersistEvt(Evt.NewTestRequestReceived(code, path));
                    aiq(parent, clientId, ctx, code, path);
                    return HandleServerRequestResult.MsgIgnored;
                }
                default:
                    // Challenge responses and pongs belong to the client manager.
                    ctx.Log.Value.Log(LogLevel.DebugLevel, $"Router ignores {serverRequest.GetType().Name}");
                    return HandleServerRequestResult.MsgIgnored;
            }
        }

        internal sealed partial class SetDlsAngleInstrumentAction
        {
            /// <summary>
            /// The DLS angle action set is optional. Without it, optionReplyHandler handles the
            /// missing case.
            /// </summary>
            public override DaemonActionTypes.Action<Unit> Invoke(InstrumentActions.Actions actions) =>
                optionReplyHandler(ctx, new SetDlsAngleAction(angle)).Invoke(actions.dlsAngle);
        }

        internal sealed partial class InstrumentInfoHandler<a, b>
        {
            public override Unit Invoke(Tuple<a, b> tupledArg)
            {
                ctx.Log.Value.Log(LogLevel.DebugLevel, $"Instrument info {info}: {tupledArg.Item1}, {tupledArg.Item2}");
                // F# unit is represented as null.
                return null;
            }
        }

        internal sealed partial class InstrumentInfoRequest
        {
            public override Unit Invoke(Unit unitVar)
            {
                ctx.Log.Value.Log(LogLevel.DebugLevel, $"Instrument info requested: {info}");
                return null;
            }
        }

        internal static partial class Private
        {
            internal partial class Evt
            {
                [Serializable]
                internal class TestRequestReceived : Evt
                {
                    internal readonly int _code;
                    internal readonly string _path;
                    /// <summary>
                    /// The tag passed to the base class must equal the case number in
                    /// CompilationMapping. Equality compares tags before it looks at any fields.
                    /// </summary>
                    internal TestRequestReceived(int _code, string _path) : base(1) { this._code = _code; this._path = _path; }
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    internal int code => _code;
                    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                    internal string path => _path;
                }

                [Serializable]
                internal class UpdateLastUsedDlsAngle : Evt
                {
                    internal readonly Shared.DlsAngle item;
                    internal UpdateLastUsedDlsAngle(Shared.DlsAngle item) : base(2) { this.item = item; }
                    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                    internal Shared.DlsAngle Item => item;
                }

                [Serializable]
                internal class WorkflowStarted : Evt
                {
                    internal readonly WorkflowInfo item;
                    internal WorkflowStarted(WorkflowInfo item) : base(3) { this.item = item; }
                    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                    internal WorkflowInfo Item => item;
                }

                public bool Equals(Evt obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);

                public bool Equals(object obj, System.Collections.IEqualityComparer comp)
                {
                    // Two events with different tags are never equal, whatever their fields hold.
                    if (!(obj is Evt other) || other.Tag != Tag)
                        return false;
                    switch (this)
                    {
                        case TestRequestReceived t:
                            var o1 = (TestRequestReceived)other;
                            // string.Equals also accepts null paths; two null paths are equal.
                            return t._code == o1._code && string.Equals(t._path, o1._path);
                        case UpdateLastUsedDlsAngle u:
                            return u.item.Equals(((UpdateLastUsedDlsAngle)other).item, comp);
                        case WorkflowStarted w:
                            return w.item.Equals(((WorkflowStarted)other).item, comp);
                        // Cases without fields are equal once their tags match.
                        default:
                            return true;
                    }
                }
            }

            /// <summary>
            /// The dispatchers of one selected instrument for one client: a child actor of the
            /// router whose children forward the instrument's readings, state, connection and alarms
            /// to the client. Stop ends them all.
            /// </summary>
            internal partial class Dispatchers
            {
                /// <summary>Asks the alarm dispatcher to send the current alarms again.</summary>
                [Serializable]
                internal sealed class ResendAlarmsMsg
                {
                    internal static readonly ResendAlarmsMsg Instance = new ResendAlarmsMsg();
                }

                /// <summary>The alarm definitions of the instrument's daemons, read at start.</summary>
                [Serializable]
                internal sealed class GotAlarms
                {
                    internal GotAlarms(FSharpList<Tuple<DaemonTypes.DaemonType, Shared.Alarm[]>> alarms) { this.alarms = alarms; }
                    internal FSharpList<Tuple<DaemonTypes.DaemonType, Shared.Alarm[]>> alarms { get; }
                }

                internal Dispatchers(int index, int clientId, int instIndex, SelectedInstrument si, Eventsourced<object> ctx, FSharpFunc<ClientMsg, Unit> dispatch)
                {
                    // The name holds clientId and index. Akka names must be unique among the
                    // router's children, so the same client and index cannot be spawned twice
                    // while the previous actor is alive.
                    this.parent = Akkling.Spawn.spawn<object>(ctx, $"inst-dispatchers-{clientId}-{index}",
                        Akkling.Props.Props<object>.Create<FunActor<object>, Actor<object>, object>(FuncConvert.FromFunc((Actor<object> newCtx) =>
                        {
                            Dispatcher.startData(newCtx, instIndex, index, si.data, dispatch);
                            Dispatcher.startInstrumentState(newCtx, instIndex, index, si.state, dispatch);
                            Dispatcher.startInstConn(newCtx, instIndex, index, si.connection, dispatch);
                            // Self is read here, in the dispatchers actor. The callback runs in
                            // the actor that runActionsNewActor creates, and it sends its reply
                            // back through this reference.
                            var self = newCtx.Self;
                            RunActions.runActionsNewActor(newCtx, $"get-alarms-{instIndex}-{index}",
                                FuncConvert.FromFunc((DaemonActionTypes.ActionResult<FSharpList<Tuple<DaemonTypes.DaemonType, Shared.Alarm[]>>> res) =>
                                {
                                    // Only a Success result starts the alarm dispatcher. After any
                                    // other result the actor stays without one, and every resend
                                    // answers an empty alarm list.
                                    if (res is DaemonActionTypes.ActionResult<FSharpList<Tuple<DaemonTypes.DaemonType, Shared.Alarm[]>>>.Success ok)
                                        self.Tell(new GotAlarms(ok.Item), self.Underlying);
                                    return (Unit)null;
                                }),
                                alarmDefinitions(si));
                            // The actor starts with no alarm dispatcher (null), so a resend that
                            // arrives before GotAlarms still gets an answer.
                            return waiting(newCtx, instIndex, index, si, dispatch, null);
                        })));
                }

                /// <summary>Until the alarm dispatcher runs, a resend request is answered later.</summary>
                private static Effect<object> waiting(Actor<object> ctx, int instIndex, int index, SelectedInstrument si, FSharpFunc<ClientMsg, Unit> dispatch, IActorRef<FSharpList<InfoTypes.RawAlarmUpdate>> alarms) =>
                    Akkling.ComputationExpressions.actor.Bind(ctx.Receive(), FuncConvert.FromFunc((object msg) =>
                    {
                        // The null check means the alarm dispatcher starts at most once. A second
                        // GotAlarms falls through and is ignored.
                        if (msg is GotAlarms got && alarms == null)
                        {
                            var started = Dispatcher.startAlarms(ctx, instIndex, index, si.info.instrumentType, got.alarms, si.rawAlarms, dispatch);
                            // The next behaviour keeps the started dispatcher, so later resends go
                            // to it instead of sending an empty list.
                            return waiting(ctx, instIndex, index, si, dispatch, started);
                        }
                        if (msg is ResendAlarmsMsg)
                        {
                            // An empty update changes nothing in the alarm dispatcher but makes it
                            // send its current list.
                            if (alarms != null)
                                alarms.Tell(FSharpList<InfoTypes.RawAlarmUpdate>.Empty, ctx.Self.Underlying);
                            else
                                dispatch.Invoke(ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewAlarmState(FSharpList<Shared.Alarm>.Empty)));
                        }
                        // Every other message, including a duplicate GotAlarms, leaves the
                        // behaviour unchanged.
                        return (Effect<object>)ActorEffect<object>.Ignore;
                    }));

                /// <summary>
                /// The alarms each daemon of the instrument defines, with the descriptions of
                /// Alarms.alarmDescriptions (an alarm without one is described by its name).
                /// </summary>
                private static DaemonActionTypes.Action<FSharpList<Tuple<DaemonTypes.DaemonType, Shared.Alarm[]>>> alarmDefinitions(SelectedInstrument si)
                {
                    var daemons = MapModule.ToList(si.info.commands).Select(t => t.Item1).ToList();
                    // With no daemons the action only returns an empty list. GotAlarms then
                    // carries no definitions and the alarm dispatcher starts with none.
                    var result = RunActions.daemonActions.Return(FSharpList<Tuple<DaemonTypes.DaemonType, Shared.Alarm[]>>.Empty);
                    // The chain is built from the last daemon back to the first, so each new step
                    // wraps the steps already built. As a result the daemons are asked in the
                    // map's key order, and the list comes out in that same order. For daemons A
                    // and B, B's step is built first, then A's step wraps it: A is asked, then B,
                    // and the result is [(A, …); (B, …)].
                    foreach (var daemon in Enumerable.Reverse(daemons))
                    {
                        // Copies are taken before the closure is built. result is reassigned on
                        // every pass, so a closure that captured result directly would see only
                        // its final value and would refer to itself.
                        var d = daemon;
                        var rest = result;
                        result = RunActions.bindAction(FuncConvert.FromFunc((DaemonTypes.Alarm[] defs) =>
                                DaemonCommands.mapAction(FuncConvert.FromFunc((FSharpList<Tuple<DaemonTypes.DaemonType, Shared.Alarm[]>> others) =>
                                        FSharpList<Tuple<DaemonTypes.DaemonType, Shared.Alarm[]>>.Cons(Tuple.Create(d, defs.Select(a => translateAlarm(d, a)).ToArray()), others)),
                                    rest)),
                            si.actions.daemons.SendAction(d, FuncConvert.FromFunc((IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control) => DaemonActions.Common.getAlarms(control))));
                    }
                    return result;
                }

                internal static Shared.Alarm translateAlarm(DaemonTypes.DaemonType daemon, DaemonTypes.Alarm alarm)
                {
                    // TryFind returns None (null) when the alarm name has no description.
                    var describe = MapModule.TryFind(alarm.name, Alarms.alarmDescriptions);
                    // Tags 1 to 4 map to severities in ascending order. Any other tag gives Unset.
                    var severity = alarm.severity.Tag switch
                    {
                        1 => Shared.Severity.Informational,
                        2 => Shared.Severity.Minor,
                        3 => Shared.Severity.Major,
                        4 => Shared.Severity.Critical,
                        _ => Shared.Severity.Unset
                    };
                    // An alarm without a description uses its name as the description. A found
                    // description is built for this daemon.
                    return new Shared.Alarm(alarm.name, severity, describe != null ? describe.Value.Invoke(daemon) : alarm.name);
                }

                /// <summary>
                /// The message has no sender, because the alarm dispatcher answers the client
                /// through dispatch.
                /// </summary>
                internal void ResendAlarms() => this.parent.Tell(ResendAlarmsMsg.Instance, Akka.Actor.ActorRefs.NoSender);

                /// <summary>
                /// A PoisonPill is handled after the messages already queued. Stopping this actor
                /// also stops the data, state, connection and alarm dispatchers that are its
                /// children.
                /// </summary>
                internal void Stop() => ((TypedActorRef<object>)this.parent).Underlying.Tell(PoisonPill.Instance, Akka.Actor.ActorRefs.NoSender);
            }
        }
    }
}
