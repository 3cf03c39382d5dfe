/*
 * Turns client requests into ActionM values for the router, mostly commands aimed at one of the
 * instrument's subsystems. Nine of the methods first resolve an instrument context from the given
 * persistent actor context through IInstrumentContext, and return ActionM.none when there is none.
 * Otherwise they wrap an InstrumentAction that picks one subsystem from Actions (DLS angle,
 * attenuation, laser, stage system or camera) and passes it to setSome together with the resolved
 * context. The two advanced-settings queries skip that lookup, run under a new
 * SenderActionContext, and map the daemon's reply into an AdvancedSettingsStoreResponseMsg case.
 */
using Akkling.Persistence;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon.DaemonTypes;
using WAkkaCoreDaemon.EntityMessages;
using WAkkaCoreDaemon.Management;
using TORRETO.DynamoCore.Instrument.PlateTypes;
using static TORRETO.FablePoc.WebGateway.Shared;
using static TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using static TORRETO.Dynamo.Management.Router;
using DaemonAction = TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Microsoft.FSharp.Core.Unit>;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// This module contains the router logic relating to
    /// (WebGateway) client specific messages/ order of operations.
    /// </summary>
    internal static partial class Router
    {
        /// <summary>
        /// Builds the action that sets the DLS angle, or returns ActionM.none instead when ctx
        /// yields no instrument context.
        /// </summary>
        internal static ActionM<Unit> angleCommand(Eventsourced<object> ctx, DlsAngle angle)
        {
            // The F# option's None case reaches C# as null, which is why the check below compares
            // with null rather than reading IsNone.
            FSharpOption<Eventsourced<object>> instrument = IInstrumentContext(ctx);
            if (instrument == null)
                return ActionM.none;
            // Value is read only after the null check, because reading it on None would
            // dereference null.
            Eventsourced<object> context = instrument.Value;
            // The resolved context is handed both to InstrumentAction and to setSome, and the
            // lambda selects actions.dlsAngle and builds SetAngle with the captured angle.
            return new ActionM<Unit>(InstrumentAction(context, FuncConvert.FromFunc((Actions actions) =>
                setSome(context, FuncConvert.FromFunc((IDlsAngleActions a) => a.SetAngle(angle)))
                    .Invoke(actions.dlsAngle))));
        }

        /// <summary>
        /// Sends a raw command string to the given daemon and wraps the text it returns in the
        /// Output case; no instrument lookup is made, so there is no ActionM.none path here.
        /// </summary>
        internal static ActionM<AdvancedSettingsStoreResponseMsg> getAdvancedSettingsStore(Daemon daemon, string command)
        {
            // mapToCoreDaemon converts the gateway Daemon into the form SendCommand takes, and
            // mapAction applies NewOutput to the string result, so a reply of "ok" becomes Output
            // "ok".
            return new ActionM<AdvancedSettingsStoreResponseMsg>(
                InstrumentAction(new SenderActionContext(), FuncConvert.FromFunc((Actions actions) =>
                    mapAction(FuncConvert.FromFunc<string, AdvancedSettingsStoreResponseMsg>(AdvancedSettingsStoreResponseMsg.NewOutput),
                              actions.daemons.SendCommand(mapToCoreDaemon(daemon), command)))));
        }

        /// <summary>
        /// Same shape as getAdvancedSettingsStore, but asks the daemon for the parameter list of
        /// command and wraps the string array in the CommandArguments case.
        /// </summary>
        internal static ActionM<AdvancedSettingsStoreResponseMsg> getAdvancedSettingsCommandParameters(Daemon daemon, string command)
        {
            return new ActionM<AdvancedSettingsStoreResponseMsg>(
                InstrumentAction(new SenderActionContext(), FuncConvert.FromFunc((Actions actions) =>
                    mapAction(FuncConvert.FromFunc<string[], AdvancedSettingsStoreResponseMsg>(AdvancedSettingsStoreResponseMsg.NewCommandArguments),
                              actions.daemons.GetCommandParameters(mapToCoreDaemon(daemon), command)))));
        }

        /// <summary>
        /// Switches automatic attenuation on or off; ignoreResult drops whatever EnableAuto yields
        /// so the command stays typed as ActionM&lt;Unit&gt;.
        /// </summary>
        internal static ActionM<Unit> enableAutoAttenuationCommand(Eventsourced<object> ctx, bool enabled)
        {
            FSharpOption<Eventsourced<object>> instrument = IInstrumentContext(ctx);
            if (instrument == null)
                return ActionM.none;
            Eventsourced<object> context = instrument.Value;
            return new ActionM<Unit>(InstrumentAction(context, FuncConvert.FromFunc((Actions actions) =>
                setSome(context, FuncConvert.FromFunc((IAttenuationActions a) => ignoreResult(a.EnableAuto(enabled))))
                    .Invoke(actions.attenuation))));
        }

        /// <summary>
        /// Sets a fixed attenuation level; the attenuation action receives the value returned by
        /// Common.convWithInfHandling, not the raw double.
        /// </summary>
        internal static ActionM<Unit> setAttenuationLevelCommand(Eventsourced<object> ctx, double level)
        {
            FSharpOption<Eventsourced<object>> instrument = IInstrumentContext(ctx);
            if (instrument == null)
                return ActionM.none;
            Eventsourced<object> context = instrument.Value;
            return new ActionM<Unit>(InstrumentAction(context, FuncConvert.FromFunc((Actions actions) =>
                setSome(context, FuncConvert.FromFunc((IAttenuationActions a) => ignoreResult(a.SetLevel(Common.convWithInfHandling(level)))))
                    .Invoke(actions.attenuation))));
        }

        /// <summary>
        /// Writes the four continuous attenuation parameters and then triggers automatic
        /// attenuation, all as one chained action.
        /// </summary>
        internal static ActionM<Unit> attenSetContinuousParametersCommand(Eventsourced<object> ctx, AttenuationParametersArgs<int, int, int, int> parameters)
        {
            FSharpOption<Eventsourced<object>> instrument = IInstrumentContext(ctx);
            if (instrument == null)
                return ActionM.none;
            Eventsourced<object> context = instrument.Value;

            // bindAction takes the continuation first and the action second, so the outermost call
            // holds SetLowerTarget and the nesting unfolds as lower target, lower threshold, upper
            // target, upper threshold, TriggerAuto, then Return of null, which is F# unit in C#;
            // each continuation discards the previous result, and reordering the nesting reorders
            // the writes.
            DaemonAction adjustAttenAction(IAttenuationActions a) =>
                bindAction(FuncConvert.FromFunc((Unit _) =>
                    bindAction(FuncConvert.FromFunc((Unit _) =>
                        bindAction(FuncConvert.FromFunc((Unit _) =>
                            bindAction(FuncConvert.FromFunc((Unit _) =>
                                bindAction(FuncConvert.FromFunc((Unit _) => daemonActions.Return<Unit>(null)),
                                    a.TriggerAuto())),
                                a.SetUpperThreshold(parameters.upperThreshold))),
                            a.SetUpperTarget(parameters.upperTarget))),
                        a.SetLowerThreshold(parameters.lowerThreshold))),
                    a.SetLowerTarget(parameters.lowerTarget));

            // The FromFunc type arguments are written out because they cannot be inferred from the
            // local-function method group.
            return new ActionM<Unit>(InstrumentAction(context, FuncConvert.FromFunc((Actions actions) =>
                setSome(context, FuncConvert.FromFunc<IAttenuationActions, DaemonAction>(adjustAttenAction))
                    .Invoke(actions.attenuation))));
        }

        /// <summary>
        /// Turns the laser on or off; unlike the attenuation commands, Enable's action is passed
        /// through without ignoreResult.
        /// </summary>
        internal static ActionM<Unit> laserEnableCommand(Eventsourced<object> ctx, bool enabled)
        {
            FSharpOption<Eventsourced<object>> instrument = IInstrumentContext(ctx);
            if (instrument == null)
                return ActionM.none;
            Eventsourced<object> context = instrument.Value;
            return new ActionM<Unit>(InstrumentAction(context, FuncConvert.FromFunc((Actions actions) =>
                setSome(context, FuncConvert.FromFunc((ILaserActions l) => l.Enable(enabled)))
                    .Invoke(actions.laser))));
        }

        /// <summary>
        /// Sets the well plate count through the stage system's SetWellPlateCount.
        /// </summary>
        internal static ActionM<Unit> setWellPlateCountCommand(Eventsourced<object> ctx, WellCount count)
        {
            FSharpOption<Eventsourced<object>> instrument = IInstrumentContext(ctx);
            if (instrument == null)
                return ActionM.none;
            Eventsourced<object> context = instrument.Value;
            return new ActionM<Unit>(InstrumentAction(context, FuncConvert.FromFunc((Actions actions) =>
                setSome(context, FuncConvert.FromFunc((IStageSystemActions s) => s.SetWellPlateCount(count)))
                    .Invoke(actions.stageSystem))));
        }

        /// <summary>
        /// Builds the same stage-system SetWellPlateCount action as setWellPlateCountCommand.
        /// </summary>
        internal static ActionM<Unit> setStageWellCount(Eventsourced<object> ctx, WellCount wellCount)
        {
            FSharpOption<Eventsourced<object>> instrument = IInstrumentContext(ctx);
            if (instrument == null)
                return ActionM.none;
            Eventsourced<object> context = instrument.Value;
            return new ActionM<Unit>(InstrumentAction(context, FuncConvert.FromFunc((Actions actions) =>
                setSome(context, FuncConvert.FromFunc((IStageSystemActions s) => s.SetWellPlateCount(wellCount)))
                    .Invoke(actions.stageSystem))));
        }

        /// <summary>
        /// Does not change the stage's well count itself; wellCount is only passed with
        /// cameraPosition to the camera's MoveCameraToWell.
        /// </summary>
        internal static ActionM<Unit> setCameraPosition(Eventsourced<object> ctx, WellCount wellCount, Position cameraPosition)
        {
            FSharpOption<Eventsourced<object>> instrument = IInstrumentContext(ctx);
            if (instrument == null)
                return ActionM.none;
            Eventsourced<object> context = instrument.Value;
            return new ActionM<Unit>(InstrumentAction(context, FuncConvert.FromFunc((Actions actions) =>
                setSome(context, FuncConvert.FromFunc((ICameraActions l) => l.MoveCameraToWell(wellCount, cameraPosition)))
                    .Invoke(actions.camera))));
        }

        /// <summary>
        /// Despite the camera in its name, this builds the same stage-system SetWellPlateCount
        /// action as setStageWellCount and does not touch actions.camera.
        /// </summary>
        internal static ActionM<Unit> setStageWellCountForCamera(Eventsourced<object> ctx, WellCount wellCount)
        {
            FSharpOption<Eventsourced<object>> instrument = IInstrumentContext(ctx);
            if (instrument == null)
                return ActionM.none;
            Eventsourced<object> context = instrument.Value;
            return new ActionM<Unit>(InstrumentAction(context, FuncConvert.FromFunc((Actions actions) =>
                setSome(context, FuncConvert.FromFunc((IStageSystemActions s) => s.SetWellPlateCount(wellCount)))
                    .Invoke(actions.stageSystem))));
        }
    }
}
