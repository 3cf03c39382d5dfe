using System;
using System.Collections;
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using DataMsg = TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg;
using ActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using RunActions = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using Implementations = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations;
using MonitorsWrapper = TORRETO.DynamoCore.Instrument.State.StateActor.MonitorsWrapper;
using StateActor = TORRETO.DynamoCore.Instrument.State.StateActor;
using InfoResult = TORRETO.DynamoCore.Instrument.Info.Types.InstrumentConstantsResult;

namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// Members of WPRDef that its pieces call (WPRDef.cs, .2, .4, .5) but that no piece writes,
    /// written from those callers: the ordering/equality tails, the constants program, the state
    /// monitors and the command actions of the plate reader (WPRControl, PR, Dls, OS, Camera).
    /// </summary>
    internal static partial class WPRDef
    {
        /// <summary>InternalStateControl ordering with the caller's comparer after constantCurrentMode: attenuationLevel, integrationTime, then bjl.</summary>
        internal static int bjm(IComparer comp, InternalStateControl @this, InternalStateControl objTemp, int n, Unit unitVar_)
        {
            if (n > 0) return n;
            // attenuationLevel decides first, then integrationTime. Equal pairs fall through to
            // bjl with a null unit argument.
            int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.attenuationLevel, objTemp.attenuationLevel);
            if (c != 0) return c;
            c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.integrationTime, objTemp.integrationTime);
            if (c != 0) return c;
            return bjl(comp, @this, objTemp, null);
        }

        /// <summary>InternalStatePR ordering after sampleTemp: baseTemp, tempCtrlInfo, tempCtrlTime, then bjr.</summary>
        internal static int bjs(InternalStatePR @this, InternalStatePR obj, Unit unitVar_)
        {
            // bjs uses the generic comparer, while bjv runs the same sequence with a supplied
            // comparer. The two must list fields in the same order or they will order states
            // differently.
            IComparer comp = LanguagePrimitives.GenericComparer;
            int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.baseTempValue, obj.baseTempValue);
            if (c != 0) return c;
            // tempCtrlInfoValue is compared through its own CompareTo with the same comparer, not
            // the generic intrinsic.
            c = @this.tempCtrlInfoValue.CompareTo(obj.tempCtrlInfoValue, comp);
            if (c != 0) return c;
            c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.tempCtrlTimeValue, obj.tempCtrlTimeValue);
            if (c != 0) return c;
            return bjr(@this, obj, null);
        }

        /// <summary>As bjs, with the caller's comparer, then bju.</summary>
        internal static int bjv(IComparer comp, InternalStatePR @this, InternalStatePR objTemp, Unit unitVar_)
        {
            int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.baseTempValue, objTemp.baseTempValue);
            if (c != 0) return c;
            c = @this.tempCtrlInfoValue.CompareTo(objTemp.tempCtrlInfoValue, comp);
            if (c != 0) return c;
            c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.tempCtrlTimeValue, objTemp.tempCtrlTimeValue);
            if (c != 0) return c;
            return bju(comp, @this, objTemp, null);
        }

        /// <summary>InternalStatePR ER equality after sampleTemp (NaN equals NaN).</summary>
        internal static bool bjz(InternalStatePR @this, InternalStatePR obj, Unit unitVar_)
        {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.baseTempValue, obj.baseTempValue)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.tempCtrlInfoValue, obj.tempCtrlInfoValue)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.tempCtrlTimeValue, obj.tempCtrlTimeValue)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.humidityValue, obj.humidityValue)
                && @this.airPressureValue == obj.airPressureValue
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.networkConfigValue, obj.networkConfigValue)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.motorDoorStateValue, obj.motorDoorStateValue);
        }

        /// <summary>
        /// The constants program (WPRConfig.GetConstants): the WPRControl daemon's instrument info
        /// (its wavelength is required), "SerialNumber", the firmware of WPRControl and Dls, the
        /// computer name and auto attenuation defaults, then the Dls delay times and collection
        /// interval and the "DetectorAngle" parameter of WPRControl, also the SLS angle (with the
        /// NanoStar's intensity limit, as DynaPro); a missing WPRControl or Dls daemon ends it as MissingDaemon.
        /// </summary>
        internal static ActionTypes.Action<InfoResult> makeGetInfoProgram(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons)
        {
            FSharpOption<IActorRef<ControlMsg>> wpr = daemons.TryFind(DaemonType.WPRControl);
            FSharpOption<IActorRef<ControlMsg>> dlsOpt = daemons.TryFind(DaemonType.Dls);
            // An F# option's None is null in C#, so these null checks test for a missing map
            // entry.
            if (wpr == null || dlsOpt == null)
            {
                // When both daemons are missing, WPRControl is reported, since it is tested first.
                InfoResult missing = InfoResult.NewMissingDaemon(wpr == null ? DaemonType.WPRControl : DaemonType.Dls);
                // The failure is logged and also returned as a Done action, so no daemon request
                // is made.
                global::Startup.DynamoCore.Instrument.Info.WPRDef.logger.Error($"Couldn't find daemon: {missing}");
                return ActionTypes.Action<InfoResult>.NewDone(missing);
            }
            IActorRef<ControlMsg> control = wpr.Value;
            IActorRef<ControlMsg> dls = dlsOpt.Value;
            // parseValueAction takes an F# function, so the C# method is wrapped here.
            FSharpFunc<string, FSharpOption<double>> parseFloat = FuncConvert.FromFunc<string, FSharpOption<double>>(DaemonActions.Internal.parseFloat);
            return then(DaemonActions.Common.getInstrumentInfo(control), info =>
            {
                // A missing wavelength ends the program before any further daemon request.
                // Otherwise it becomes the laser constants below.
                if (info.wavelength == null)
                    return ActionTypes.Action<InfoResult>.NewDone(InfoResult.MissingWavelength);
                double wavelength = info.wavelength.Value;
                // Each then builds its step from the previous result, so daemon requests go out in
                // the order written: WPRControl serial number, both firmware versions, computer
                // name, attenuation defaults, Dls delay times and collection interval, then
                // DetectorAngle. The parsed angle feeds both the single Dls angle and the SLS
                // constants, and a parse failure is labelled "angle".
                return then(DaemonActions.Common.getParameter(control, "SerialNumber"), serialNum =>
                       then(DaemonActions.Common.getFirmwareVersion(control), controlFirmware =>
                       then(DaemonActions.Common.getFirmwareVersion(dls), dlsFirmware =>
                       then(DaemonActions.Common.getComputerName(control), compName =>
                       then(DaemonActions.Attenuation.getAutoAttenuationDefaults(control), attenuationDefaults =>
                       then(DaemonActions.Dls.getDelayTimes(dls), delayTimes =>
                       then(DaemonActions.Common.getCollectionInterval(dls), collectionInterval =>
                       then(DaemonActions.Common.getParameter(control, "DetectorAngle"), angleStr =>
                       then(DaemonActions.parseValueAction<string, string, double>("angle", parseFloat, angleStr), angle =>
                           ActionTypes.Action<InfoResult>.NewDone(InfoResult.NewGotConstants(
                               new InstrumentConstants.InstrumentInfo(
                                   serialNum,
                                   "",
                                   compName,
                                   new InstrumentConstants.FirmwareVersions(
                                       new InstrumentConstants.FirmwareVersion(daemonTypeToIndex(DaemonType.WPRControl), controlFirmware),
                                       new[] { new InstrumentConstants.FirmwareVersion(daemonTypeToIndex(DaemonType.Dls), dlsFirmware) }),
                                   "",
                                   FSharpOption<InstrumentConstants.LaserConstants>.Some(new InstrumentConstants.LaserConstants(wavelength, InstrumentConstants.WavelengthClass.WPRDefault)),
                                   null,
                                   FSharpOption<AutoAttenuationConfig>.Some(attenuationDefaults),
                                   FSharpOption<InstrumentConstants.DlsConstants>.Some(new InstrumentConstants.DlsConstants(InstrumentConstants.DlsAngles.NewSingle(angle), delayTimes, collectionInterval)),
                                   FSharpOption<InstrumentConstants.SlsConstants>.Some(new InstrumentConstants.SlsConstants(angle, 11.35)),
                                   null,
                                   null,
                                   false,
                                   null))))))))))));
            });
        }

        /// <summary>
        /// Argument order is swapped for C# callers: the action comes first and the continuation
        /// second, while bindAction takes them the other way round.
        /// </summary>
        private static ActionTypes.Action<b> then<a, b>(ActionTypes.Action<a> first, Func<a, ActionTypes.Action<b>> next) =>
            RunActions.bindAction<a, b>(FuncConvert.FromFunc(next), first);

        /// <summary>
        /// The state monitors (WPRConfig.StateMonitors, with the WPRControl daemon found): the
        /// WPRControl stream is required, then the getMonitorsPrMainCtl chain (WPRDef.MonitorsAndActions.cs).
        /// </summary>
        internal static FSharpResult<FSharpList<MonitorsWrapper>, Types.ConfigError> bkj(
            FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons,
            FSharpMap<DaemonType, IActorRef<Subscribe<DataMsg>>> streams,
            IActorRef<ControlMsg> mainControl)
        {
            // The WPRControl stream is checked before the chain, so its absence is reported ahead
            // of any PR, Dls or OS gap. mainControl is taken as given.
            FSharpResult<IActorRef<Subscribe<DataMsg>>, Types.ConfigError> mainStream = Result.requireSome(
                Types.ConfigError.NewMissingDaemonStream(DaemonType.WPRControl), streams.TryFind(DaemonType.WPRControl));
            if (mainStream.IsError)
                return FSharpResult<FSharpList<MonitorsWrapper>, Types.ConfigError>.NewError(mainStream.ErrorValue);
            return getMonitorsPrMainCtl(daemons, streams, mainControl, mainStream.ResultValue);
        }

        /// <summary>The four monitor sets, wrapped (the end of the getMonitors* chain).</summary>
        internal static FSharpList<MonitorsWrapper> getMonitors(
            IActorRef<ControlMsg> mainControl, IActorRef<Subscribe<DataMsg>> mainStream,
            IActorRef<ControlMsg> prControl, IActorRef<Subscribe<DataMsg>> prStream,
            IActorRef<ControlMsg> dlsControl, IActorRef<Subscribe<DataMsg>> dlsStream,
            IActorRef<ControlMsg> osControl, IActorRef<Subscribe<DataMsg>> osStream)
        {
            // The list order is control, PR, Dls, OS. TTick and TData are fixed to object for
            // every set.
            return ListModule.OfArray(new[]
            {
                StateActor.wrapMonitors<object, InternalStateControl, object>(monitorsControl<object, object>(mainControl, mainStream)),
                StateActor.wrapMonitors<object, InternalStatePR, object>(monitorsPR<object, object>(prControl, prStream)),
                StateActor.wrapMonitors<object, InternalStateDls, object>(monitorsDls<object, object>(dlsControl, dlsStream)),
                StateActor.wrapMonitors<object, InternalStateOs, object>(monitorsOs<object, object>(osControl, osStream))
            });
        }

        /// <summary>
        /// The command actions (get3Actions, WPRDef.MonitorsAndActions.cs): the defaults with the plate reader's
        /// laser and attenuation on WPRControl, the Dls correlator, and, where their daemon is
        /// present, the temperature, stage and motor door of the PR daemon (whose state holds
        /// them) and the Camera daemon's camera.
        /// </summary>
        internal static InstrumentActions.Actions getActions(Types.CommandActionsArgs args, IActorRef<ControlMsg> control, IActorRef<ControlMsg> dls)
        {
            // Fields not replaced below are copied from these defaults. The Actions constructor is
            // positional, so every argument must stay in its field order.
            InstrumentActions.Actions defaults = InstrumentActions.defaultActions(
                new Implementations.DaemonDefault(args.cke, args.ckb, args.ckd),
                new Implementations.LockoutDefault(args.cke));
            // PR and Camera are optional. When absent, the default temperature, stage system,
            // motor door and camera actions are kept and no error is raised.
            FSharpOption<IActorRef<ControlMsg>> pr = args.ckb.TryFind(DaemonType.PR);
            FSharpOption<IActorRef<ControlMsg>> camera = args.ckb.TryFind(DaemonType.Camera);
            // Laser, attenuation and correlator always use the plate reader implementations. Laser
            // and attenuation go to control, the correlator to dls.
            return new InstrumentActions.Actions(
                defaults.daemons,
                defaults.lockout,
                FSharpOption<InstrumentActions.ILaserActions>.Some(new Implementations.LaserPlateReaderDefault(args.cke, control)),
                FSharpOption<InstrumentActions.IAttenuationActions>.Some(new Implementations.AttenuationPlateReaderDefault(args.cke, control, args.ckf)),
                pr == null ? defaults.temperature : FSharpOption<InstrumentActions.ITemperatureActions>.Some(new Implementations.TemperatureCommon(args.cke, pr.Value, 0, true, null)),
                FSharpOption<InstrumentActions.ICorrelatorActions>.Some(new Implementations.CorrelatorDefault(args.cke, dls)),
                defaults.opticalFiber, defaults.alarmOut, defaults.vapor, defaults.idleMode, defaults.comet,
                defaults.backPanelOutputs, defaults.autoInjectCounter, defaults.observerProgressDisplay, defaults.observerHplc,
                defaults.hplcConnect, defaults.dlsAngle, defaults.els, defaults.pressurizationSystem,
                pr == null ? defaults.stageSystem : FSharpOption<InstrumentActions.IStageSystemActions>.Some(new Implementations.StageSystemDefault(args.cke, pr.Value)),
                pr == null ? defaults.motorDoor : FSharpOption<InstrumentActions.IMotorDoorActions>.Some(new Implementations.MotorDoorDefault(args.cke, pr.Value)),
                camera == null ? defaults.camera : FSharpOption<InstrumentActions.ICameraActions>.Some(new Implementations.CameraSystemDefault(args.cke, camera.Value)),
                defaults.n2);
        }
    }
}
