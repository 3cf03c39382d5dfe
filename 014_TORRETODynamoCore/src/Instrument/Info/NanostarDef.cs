/*
 * Defines one instrument configuration, the one whose type is reported as Nanostar, for the daemon
 * layer. NanostarConfig is the entry point, and callers reach it through the nanostar property.
 * Its members call the static helpers here to build three things: a chained program that reads the
 * instrument constants, the command actions, and a monitor set that watches the NanostarControl
 * daemon. Two immutable records hold state. InstState is rebuilt on every Change message.
 * InternalState is rebuilt by monitor trigger handlers and data elements through small typed
 * getter and updater interfaces. Both records are only ever copied with "with" and never changed
 * in place.
 */
using System;
using System.Collections;

using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;

using AlarmSliceMonitors = TORRETO.DynamoCore.Instrument.Info.DefUtils.AlarmSliceMonitors;
using DataMonitoring = TORRETO.DynamoCore.Instrument.Info.DefUtils.DataMonitoring;
using StateElements = TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements;
using Triggers = TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers;
using AutoAttenuationConfig = TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationConfig;
using AutoAttenuationOverride = TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride;
using ControlClient = TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient;
using DaemonConfig = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using DaemonTypes = TORRETO.DynamoCore.Daemon.DaemonTypes;
using NetworkConfig = TORRETO.DynamoCore.Daemon.DaemonTypes.NetworkConfig;
using ParameterValue = TORRETO.DynamoCore.Daemon.DaemonTypes.ParameterValue;
using TempCtrlInfo = TORRETO.DynamoCore.Daemon.DaemonTypes.TempCtrlInfo;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using DaemonActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using RunActions = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using ControlRef = Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>;
using StreamRef = Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using LockoutType = TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal.LockoutType;
using DataMapping = TORRETO.DynamoCore.Instrument.Data.DataMapping;
using Cuvette = TORRETO.DynamoCore.Instrument.State.CuvetteId.yz;
using AutoAttenuationState = TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState;
using Change = TORRETO.DynamoCore.Instrument.State.Messages.Change;
using Monitors = TORRETO.DynamoCore.Instrument.State.Monitors;
using StateActor = TORRETO.DynamoCore.Instrument.State.StateActor;
using IState = TORRETO.DynamoCore.Instrument.State.State.IState;
using ILaserState = TORRETO.DynamoCore.Instrument.State.State.ILaserState;
using IAttenuationState = TORRETO.DynamoCore.Instrument.State.State.IAttenuationState;
using ITemperatureState = TORRETO.DynamoCore.Instrument.State.State.ITemperatureState;
using ICorrelatorState = TORRETO.DynamoCore.Instrument.State.State.ICorrelatorState;
using IDoorState = TORRETO.DynamoCore.Instrument.State.State.IDoorState;
using ICuvetteState = TORRETO.DynamoCore.Instrument.State.State.ICuvetteState;
using IControlState = TORRETO.DynamoCore.Instrument.State.State.IControlState;
using INetworkState = TORRETO.DynamoCore.Instrument.State.State.INetworkState;
using IConfigurationState = TORRETO.DynamoCore.Instrument.State.State.IConfigurationState;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class NanostarDef
    {
        /// <summary>
        /// Shared NLog logger for the whole static class. It is used to report which daemon is
        /// missing before the constants program gives up.
        /// </summary>
        internal static Logger log { get; } = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Built once by the property initializer, so every read returns the same NanostarConfig
        /// instance. This is how the rest of the program reaches this definition.
        /// </summary>
        internal static Types.IInstrumentConfig nanostar { get; } = new NanostarConfig();

        /// <summary>
        /// Turns C# params into an F# list and keeps the argument order. The monitor lists below
        /// are built with it, so their order is the order written here.
        /// </summary>
        private static FSharpList<T> listOf<T>(params T[] items) => ListModule.OfArray(items);

        /// <summary>
        /// Adapter around RunActions.bindAction. It swaps the arguments into action-first order and
        /// converts the C# lambda into an FSharpFunc. This lets the constants program below read as
        /// a nested chain in which each step receives the value produced by the step before it.
        /// </summary>
        private static DaemonActionTypes.Action<Types.InstrumentConstantsResult> andThen<T>(
            DaemonActionTypes.Action<T> action,
            Func<T, DaemonActionTypes.Action<Types.InstrumentConstantsResult>> next) =>
            RunActions.bindAction<T, Types.InstrumentConstantsResult>(FuncConvert.FromFunc(next), action);

        /// <summary>
        /// Builds, without running, an action program that produces InstrumentConstantsResult.
        /// Missing daemons and a missing wavelength end the program early as Done results rather
        /// than exceptions. Otherwise the program ends in GotConstants, which carries the assembled
        /// InstrumentInfo.
        /// </summary>
        internal static DaemonActionTypes.Action<Types.InstrumentConstantsResult> makeGetInfoProgram(FSharpMap<DaemonType, ControlRef> daemons)
        {
            // TryFind returns an F# option, and None is represented as null. That is why the
            // checks below compare against null.
            FSharpOption<ControlRef> controlDaemon = daemons.TryFind(DaemonType.NanostarControl);
            FSharpOption<ControlRef> dlsDaemon = daemons.TryFind(DaemonType.Dls);
            // Control is checked first. If both daemons are absent, the result reports
            // NanostarControl as the missing one, never Dls.
            if (controlDaemon == null)
            {
                log.Error("Couldn't find NanostarControl daemon");
                return DaemonActionTypes.Action<Types.InstrumentConstantsResult>.NewDone(Types.InstrumentConstantsResult.NewMissingDaemon(DaemonType.NanostarControl));
            }
            if (dlsDaemon == null)
            {
                log.Error("Couldn't find DLS daemon");
                return DaemonActionTypes.Action<Types.InstrumentConstantsResult>.NewDone(Types.InstrumentConstantsResult.NewMissingDaemon(DaemonType.Dls));
            }
            // Both options are known to be Some at this point, so reading Value cannot hit None.
            ControlRef dls = dlsDaemon.Value;
            ControlRef control = controlDaemon.Value;
            // Wraps the float parser as an FSharpFunc so it can be handed to parseValueAction for
            // the DetectorAngle text.
            FSharpFunc<string, FSharpOption<double>> parseFloat = FuncConvert.FromFunc<string, FSharpOption<double>>(DaemonActions.Internal.parseFloat);

            // The first step reads instrument info from the control daemon. Its wavelength decides
            // whether the rest of the chain runs at all.
            return andThen(DaemonActions.Common.getInstrumentInfo(control), info =>
            {
                // A None wavelength is again null here. In that case the program finishes at once
                // with MissingWavelength, and no parameter or firmware reads are queued.
                if (info.wavelength == null)
                {
                    return DaemonActionTypes.Action<Types.InstrumentConstantsResult>.NewDone(Types.InstrumentConstantsResult.MissingWavelength);
                }
                double wavelength = info.wavelength.Value;
                // Each andThen binds the next step to the previous result, so the reads are
                // chained in the order written. The chain reads the detector angle (parsed to a
                // double under the label "angle"), the DLS delay times, the collection interval,
                // three text parameters, the firmware of both daemons, the computer name and the
                // auto-attenuation defaults. The one parsed angle feeds both the single-angle DLS
                // constants and the SLS constants, next to the fixed 11.35. The control daemon's
                // firmware is the primary entry and the DLS firmware is the only extra entry. The
                // null arguments are F# None for the optional fields this instrument does not
                // fill.
                return andThen(DaemonActions.Common.getParameter(control, "DetectorAngle"), angleStr =>
                    andThen(DaemonActions.parseValueAction<string, string, double>("angle", parseFloat, angleStr), angle =>
                    andThen(DaemonActions.Dls.getDelayTimes(dls), delayTimes =>
                    andThen(DaemonActions.Common.getCollectionInterval(control), collectionInterval =>
                    andThen(DaemonActions.Common.getParameter(control, "SerialNumber"), serialNum =>
                    andThen(DaemonActions.Common.getParameter(control, "Optical Bench Serial Number"), benchSerialNum =>
                    andThen(DaemonActions.Common.getParameter(control, "Model Number"), prodModelNum =>
                    andThen(DaemonActions.Common.getFirmwareVersion(control), controlFirmwareVersion =>
                    andThen(DaemonActions.Common.getFirmwareVersion(dls), dlsFirmwareVersion =>
                    andThen(DaemonActions.Common.getComputerName(control), compName =>
                    andThen(DaemonActions.Attenuation.getAutoAttenuationDefaults(control), attenuationDefaults =>
                        DaemonActionTypes.Action<Types.InstrumentConstantsResult>.NewDone(
                            Types.InstrumentConstantsResult.NewGotConstants(
                                new InstrumentConstants.InstrumentInfo(
                                    serialNum,
                                    benchSerialNum,
                                    compName,
                                    new InstrumentConstants.FirmwareVersions(
                                        new InstrumentConstants.FirmwareVersion(DaemonTypes.daemonTypeToIndex(DaemonType.NanostarControl), controlFirmwareVersion),
                                        new[] { new InstrumentConstants.FirmwareVersion(DaemonTypes.daemonTypeToIndex(DaemonType.Dls), dlsFirmwareVersion) }),
                                    prodModelNum,
                                    FSharpOption<InstrumentConstants.LaserConstants>.Some(new InstrumentConstants.LaserConstants(wavelength, InstrumentConstants.WavelengthClass.NanostarDefault)),
                                    null,
                                    FSharpOption<AutoAttenuationConfig>.Some(attenuationDefaults),
                                    FSharpOption<InstrumentConstants.DlsConstants>.Some(new InstrumentConstants.DlsConstants(InstrumentConstants.DlsAngles.NewSingle(angle), delayTimes, collectionInterval)),
                                    FSharpOption<InstrumentConstants.SlsConstants>.Some(new InstrumentConstants.SlsConstants(angle, 11.35)),
                                    null,
                                    null,
                                    false,
                                    null))))))))))))));
            });
        }

        /// <summary>
        /// Builds the argument set passed to Monitors.ub for the NanostarControl daemon. Monitoring
        /// starts from InternalState.Default. It adds four alarm-slice monitors (laser enabled,
        /// temperature lock, door open, disposable cuvette), three trigger monitors that share the
        /// same control reference, and four data-slice elements. The lists keep their written order
        /// because listOf preserves it. T1 and T2 are left open here and are fixed by
        /// stateMonitors.
        /// </summary>
        internal static Monitors.ub<T1, InternalState, T2> monitors<T1, T2>(ControlRef control, StreamRef stream) =>
            new Monitors.ub<T1, InternalState, T2>(
                DaemonType.NanostarControl,
                control,
                stream,
                InternalState.Default,
                listOf<Monitors.IAlarmSliceMonitor<InternalState>>(
                    AlarmSliceMonitors.laserEnabled<InternalState>(false),
                    AlarmSliceMonitors.temperatureLock<InternalState>(false),
                    AlarmSliceMonitors.doorOpen<InternalState>(),
                    AlarmSliceMonitors.disposableCuvette<InternalState>()),
                listOf<Monitors.IAlarmTriggerMonitor<T1, InternalState, T2>>(
                    new ParametersUpdatedMonitor<T1, T2>(control),
                    new AutoAttenuationConfigMonitor<T1, T2>(control),
                    new DisposableCuvetteMonitor<T1, T2>(control)),
                DataMonitoring.monitorDataElements<InternalState>(
                    listOf<DataMonitoring.IDataSliceElementFactory<InternalState>>(
                        DataMonitoring.autoAttenuationState<InternalState>(),
                        DataMonitoring.laserPower<InternalState>(),
                        DataMonitoring.attenuationLevel<InternalState>(),
                        DataMonitoring.n2Pressure<InternalState>(true))));

        /// <summary>
        /// Resolves the NanostarControl stream and wraps one monitor set for the state actor. The
        /// result is a one-element list on success, or MissingDaemonStream if the stream map has no
        /// entry for that daemon.
        /// </summary>
        internal static FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError> stateMonitors(FSharpMap<DaemonType, StreamRef> streams, ControlRef control)
        {
            // requireSome from FsToolkit turns the option into a Result and uses the given error
            // for None. This is why a missing stream becomes a ConfigError instead of a null.
            FSharpResult<StreamRef, Types.ConfigError> stream = Result.requireSome<Types.ConfigError, StreamRef>(
                Types.ConfigError.NewMissingDaemonStream(DaemonType.NanostarControl),
                streams.TryFind(DaemonType.NanostarControl));
            if (stream.IsError)
            {
                return FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(stream.ErrorValue);
            }
            // The generic parameters are fixed to object here, so the trigger monitors are built
            // as ParametersUpdatedMonitor<object, object> and so on.
            return FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError>.NewOk(
                listOf(StateActor.wrapMonitors<object, InternalState, object>(monitors<object, object>(control, stream.ResultValue))));
        }

        /// <summary>
        /// Predicate used as the command trigger for AutoAttenuationConfigMonitor. It matches only
        /// when the sent command equals the AutoAttenuationConfigChange case; every other command
        /// returns false.
        /// </summary>
        internal static readonly FSharpFunc<InstrumentActions.CommandSent, bool> isAutoAttenuationConfigChange =
            FuncConvert.FromFunc<InstrumentActions.CommandSent, bool>(command => command.Equals(InstrumentActions.CommandSent.AutoAttenuationConfigChange));

        /// <summary>
        /// Externally visible instrument state. It implements every state view interface the rest
        /// of the program reads. IState.Update returns a new copy for each recognised Change. Port
        /// has no Change case, so it keeps whatever value the instance was built with, 9004 for
        /// Default.
        /// </summary>
        internal sealed record InstState(
            bool laserEnabled,
            double laserPower,
            bool laserDitherEnabled,
            bool constantCurrentMode,
            AutoAttenuationState attenuationAutoState,
            double attenuationLevel,
            int attenuationLowerTarget,
            int attenuationLowerThreshold,
            int attenuationUpperTarget,
            int attenuationUpperThreshold,
            double temperatureTarget,
            double temperatureRampRate,
            bool temperatureLocked,
            double minimumTemperature,
            double maximumTemperature,
            double temperatureLockRange,
            double correlatorIntegrationTime,
            bool doorClosed,
            bool disposableCuvette,
            ControlClient[] controlClients,
            string ipAddress,
            string subnetMask,
            bool dhcpEnabled,
            int port,
            FSharpMap<DaemonType, DaemonConfig> configuration,
            AutoAttenuationOverride aaOverride)
            : IConfigurationState, INetworkState, IControlState, ICuvetteState, IDoorState, ICorrelatorState, ITemperatureState, IAttenuationState, ILaserState, IState
        {
            /// <summary>
            /// A fresh instance is built on each read. Everything starts off, zero or empty, except
            /// maximumTemperature at 80, temperatureLockRange at 0.5 and port at 9004. The maximum
            /// of 80 matches the default maximum that DisposableCuvetteMonitor passes when it reads
            /// the limits.
            /// </summary>
            internal static InstState Default =>
                new InstState(false, 0d, false, false, AutoAttenuationState.Disabled, 0d, 0, 0, 0, 0, 0d, 0d, false, 0d, 80d, 0.5, 0d, false, false,
                    Array.Empty<ControlClient>(), "", "", false, 9004, MapModule.Empty<DaemonType, DaemonConfig>(), AutoAttenuationOverride.NoOverride);

            /// <summary>
            /// Wraps a state in Some. Update uses it to tell "handled, here is the new state" apart
            /// from the null (None) it returns for an unhandled change.
            /// </summary>
            private static FSharpOption<IState> updated(InstState state) => FSharpOption<IState>.Some(state);

            /// <summary>
            /// Each case copies this record with one field replaced and leaves the original
            /// untouched. The returned option is how the caller learns whether the message applied
            /// to this instrument at all.
            /// </summary>
            FSharpOption<IState> IState.Update(Change msg)
            {
                switch (msg)
                {
                    case Change.LaserEnabled change:
                        return updated(this with { laserEnabled = change.enabled });
                    case Change.LaserPower change:
                        return updated(this with { laserPower = change.Item });
                    case Change.LaserDitherEnabled change:
                        return updated(this with { laserDitherEnabled = change.enabled });
                    case Change.AttenuationAutoState change:
                        return updated(this with { attenuationAutoState = change.Item });
                    case Change.AttenuationLevel change:
                        return updated(this with { attenuationLevel = change.Item });
                    case Change.AttenuationLowerTarget change:
                        return updated(this with { attenuationLowerTarget = change.Item });
                    case Change.AttenuationLowerThreshold change:
                        return updated(this with { attenuationLowerThreshold = change.Item });
                    case Change.AttenuationUpperTarget change:
                        return updated(this with { attenuationUpperTarget = change.Item });
                    case Change.AttenuationUpperThreshold change:
                        return updated(this with { attenuationUpperThreshold = change.Item });
                    case Change.TemperatureTarget change:
                        return updated(this with { temperatureTarget = change.Item });
                    case Change.TemperatureRampRate change:
                        return updated(this with { temperatureRampRate = change.Item });
                    case Change.TemperatureLocked change:
                        return updated(this with { temperatureLocked = change.locked });
                    case Change.MinimumTemperature change:
                        return updated(this with { minimumTemperature = change.Item });
                    case Change.MaximumTemperature change:
                        return updated(this with { maximumTemperature = change.Item });
                    case Change.TemperatureLockRange change:
                        return updated(this with { temperatureLockRange = change.Item });
                    case Change.CorrelatorIntegrationTime change:
                        return updated(this with { correlatorIntegrationTime = change.Item });
                    case Change.DoorClosed change:
                        return updated(this with { doorClosed = change.closed });
                    case Change.CuvetteId change:
                        // Only MelsaliaQuartz counts as non-disposable; every other cuvette id
                        // sets the flag. CuvetteId reads the flag back as MelsaliaDisposable, so
                        // any other non-quartz id is not kept as reported.
                        return updated(this with { disposableCuvette = !change.Item.Equals(Cuvette.MelsaliaQuartz) });
                    case Change.ControlClients change:
                        return updated(this with { controlClients = change.Item });
                    case Change.IPAddress change:
                        return updated(this with { ipAddress = change.Item });
                    case Change.SubnetMask change:
                        return updated(this with { subnetMask = change.Item });
                    case Change.DHCPEnabled change:
                        return updated(this with { dhcpEnabled = change.enabled });
                    case Change.Configuration change:
                        // F# Map.Add replaces an existing key. If two Configuration changes arrive
                        // for Dls, only the second config is kept, and entries for other daemons
                        // stay as they were.
                        return updated(this with { configuration = configuration.Add(change.daemon, change.config) });
                    case Change.AAOverride change:
                        return updated(this with { aaOverride = change.Item });
                    case Change.ConstantCurrentMode change:
                        return updated(this with { constantCurrentMode = change.constantCurrent });
                    default:
                        // Any change not matched above returns null, which is None, except a
                        // message whose Tag is 65. That one yields the current state unchanged but
                        // wrapped in Some.
                        return msg.Tag == 65 ? updated(this) : null;
                }
            }

            /// <summary>
            /// Explicit interface members map the record fields onto the per-area views. Callers
            /// holding only an interface see these names, not the field names.
            /// </summary>
            bool ILaserState.Enabled => laserEnabled;
            double ILaserState.Power => laserPower;
            bool ILaserState.DitherEnabled => laserDitherEnabled;
            bool ILaserState.ConstantCurrentMode => constantCurrentMode;

            /// <summary>
            /// AAOverride is exposed through the attenuation view, even though the field sits at
            /// the end of the record.
            /// </summary>
            AutoAttenuationState IAttenuationState.AutoAttenuationState => attenuationAutoState;
            double IAttenuationState.Level => attenuationLevel;
            int IAttenuationState.LowerTarget => attenuationLowerTarget;
            int IAttenuationState.LowerThreshold => attenuationLowerThreshold;
            int IAttenuationState.UpperTarget => attenuationUpperTarget;
            int IAttenuationState.UpperThreshold => attenuationUpperThreshold;
            AutoAttenuationOverride IAttenuationState.AAOverride => aaOverride;

            /// <summary>
            /// Minimum and Maximum come from the minimumTemperature and maximumTemperature fields
            /// that the MinimumTemperature and MaximumTemperature changes set.
            /// </summary>
            double ITemperatureState.Target => temperatureTarget;
            double ITemperatureState.RampRate => temperatureRampRate;
            bool ITemperatureState.Locked => temperatureLocked;
            double ITemperatureState.Minimum => minimumTemperature;
            double ITemperatureState.Maximum => maximumTemperature;
            double ITemperatureState.LockRange => temperatureLockRange;

            double ICorrelatorState.IntegrationTime => correlatorIntegrationTime;

            bool IDoorState.Closed => doorClosed;

            /// <summary>
            /// Derived from the flag set in Update, so only two ids can come out here:
            /// MelsaliaDisposable when true, MelsaliaQuartz when false.
            /// </summary>
            Cuvette ICuvetteState.CuvetteId => disposableCuvette ? Cuvette.MelsaliaDisposable : Cuvette.MelsaliaQuartz;

            /// <summary>
            /// The array is returned as stored. Equality and hashing treat it by content (see
            /// Equals below), while this getter hands out the same array reference.
            /// </summary>
            ControlClient[] IControlState.ControlClients => controlClients;

            string INetworkState.IPAddress => ipAddress;
            string INetworkState.SubnetMask => subnetMask;
            bool INetworkState.DHCPEnabled => dhcpEnabled;
            int INetworkState.Port => port;

            /// <summary>
            /// The view exposes the whole per-daemon map that Configuration changes build up.
            /// </summary>
            FSharpMap<DaemonType, DaemonConfig> IConfigurationState.Configuration => configuration;

            /// <summary>
            /// Replaces the record's generated equality so that controlClients is compared element
            /// by element through StructuralEqualityComparer. The generated version would compare
            /// array references, so two states with equal clients in new arrays would count as
            /// different.
            /// </summary>
            public bool Equals(InstState other) =>
                other is not null &&
                laserEnabled == other.laserEnabled &&
                laserPower.Equals(other.laserPower) &&
                laserDitherEnabled == other.laserDitherEnabled &&
                constantCurrentMode == other.constantCurrentMode &&
                object.Equals(attenuationAutoState, other.attenuationAutoState) &&
                attenuationLevel.Equals(other.attenuationLevel) &&
                attenuationLowerTarget == other.attenuationLowerTarget &&
                attenuationLowerThreshold == other.attenuationLowerThreshold &&
                attenuationUpperTarget == other.attenuationUpperTarget &&
                attenuationUpperThreshold == other.attenuationUpperThreshold &&
                temperatureTarget.Equals(other.temperatureTarget) &&
                temperatureRampRate.Equals(other.temperatureRampRate) &&
                temperatureLocked == other.temperatureLocked &&
                minimumTemperature.Equals(other.minimumTemperature) &&
                maximumTemperature.Equals(other.maximumTemperature) &&
                temperatureLockRange.Equals(other.temperatureLockRange) &&
                correlatorIntegrationTime.Equals(other.correlatorIntegrationTime) &&
                doorClosed == other.doorClosed &&
                disposableCuvette == other.disposableCuvette &&
                StructuralComparisons.StructuralEqualityComparer.Equals(controlClients, other.controlClients) &&
                ipAddress == other.ipAddress &&
                subnetMask == other.subnetMask &&
                dhcpEnabled == other.dhcpEnabled &&
                port == other.port &&
                object.Equals(configuration, other.configuration) &&
                object.Equals(aaOverride, other.aaOverride);

            /// <summary>
            /// Must stay in step with Equals. Every field compared there is added here, and the
            /// array is hashed structurally. Two states that are equal therefore get the same hash.
            /// </summary>
            public override int GetHashCode()
            {
                var hash = new HashCode();
                hash.Add(laserEnabled);
                hash.Add(laserPower);
                hash.Add(laserDitherEnabled);
                hash.Add(constantCurrentMode);
                hash.Add(attenuationAutoState);
                hash.Add(attenuationLevel);
                hash.Add(attenuationLowerTarget);
                hash.Add(attenuationLowerThreshold);
                hash.Add(attenuationUpperTarget);
                hash.Add(attenuationUpperThreshold);
                hash.Add(temperatureTarget);
                hash.Add(temperatureRampRate);
                hash.Add(temperatureLocked);
                hash.Add(minimumTemperature);
                hash.Add(maximumTemperature);
                hash.Add(temperatureLockRange);
                hash.Add(correlatorIntegrationTime);
                hash.Add(doorClosed);
                hash.Add(disposableCuvette);
                // Hashes the array by its elements to match the structural comparison in Equals.
                // Adding the array itself would hash by reference.
                hash.Add(StructuralComparisons.StructuralEqualityComparer.GetHashCode(controlClients));
                hash.Add(ipAddress);
                hash.Add(subnetMask);
                hash.Add(dhcpEnabled);
                hash.Add(port);
                hash.Add(configuration);
                hash.Add(aaOverride);
                return hash.ToHashCode();
            }
        }

        /// <summary>
        /// Private working state of the monitors. Each explicit interface pairs a getter with an
        /// updater that returns a modified copy. Generic trigger and data helpers can then read and
        /// replace one element, such as laser power or network config, without knowing this
        /// record's shape.
        /// </summary>
        internal sealed record InternalState(
            double temperatureTarget,
            double temperatureRampRate,
            TempCtrlInfo tempInfo,
            AutoAttenuationState aaState,
            double laserPower,
            bool laserDither,
            bool constantCurrentMode,
            double attenuationLevel,
            double integrationTime,
            AutoAttenuationConfig autoAttenuationConfig,
            double n2Pressure,
            double n2PressureLimit,
            bool coldRoom,
            NetworkConfig network,
            DaemonConfig configuration,
            AutoAttenuationOverride aaOverride)
            : StateElements.ITemperatureStateElements<InternalState>,
              StateElements.IAutoAttenuationConfigElement<InternalState>,
              StateElements.IAutoAttenuationOverrideElement<InternalState>,
              StateElements.IConfigurationElement<InternalState>,
              StateElements.INetworkConfigElement<InternalState>,
              StateElements.IDlsIntegrationTimeElement<InternalState>,
              StateElements.IAttenuationLevelElement<InternalState>,
              StateElements.ILaserConstantCurrentStateElement<InternalState>,
              StateElements.ILaserDitherStateElement<InternalState>,
              StateElements.ILaserPowerStateElement<InternalState>,
              StateElements.IAutoAttenuationStateElement<InternalState>
        {
            /// <summary>
            /// The starting state passed to Monitors.ub. Values are zeroed and empty, except that
            /// the N2 pressure limit is 20 and the network config's port is 9004, the same port as
            /// InstState.Default. The TempCtrlInfo is built with 0.5 as its last argument.
            /// </summary>
            internal static InternalState Default =>
                new InternalState(
                    0d,
                    0d,
                    new TempCtrlInfo(0d, 0d, 0d, 0d, 0.5),
                    AutoAttenuationState.Disabled,
                    0d,
                    false,
                    false,
                    0d,
                    0d,
                    new AutoAttenuationConfig(0, 0, 0, 0),
                    0d,
                    20d,
                    false,
                    new NetworkConfig("", "", false, 9004),
                    new DaemonConfig("", Array.Empty<ParameterValue>()),
                    AutoAttenuationOverride.NoOverride);

            /// <summary>
            /// Each IStateElement pair is keyed by a tag type, so elements with the same value type
            /// stay apart. LaserPower and AttenuationLevel are both doubles, but each tag reaches
            /// only its own field.
            /// </summary>
            AutoAttenuationState StateElements.IStateElement<StateElements.AutoAttenuationStateElementTag, InternalState, AutoAttenuationState>.Value => aaState;
            InternalState StateElements.IStateElement<StateElements.AutoAttenuationStateElementTag, InternalState, AutoAttenuationState>.Update(AutoAttenuationState value) => this with { aaState = value };

            double StateElements.IStateElement<StateElements.LaserPowerStateElementTag, InternalState, double>.Value => laserPower;
            InternalState StateElements.IStateElement<StateElements.LaserPowerStateElementTag, InternalState, double>.Update(double value) => this with { laserPower = value };

            bool StateElements.IStateElement<StateElements.LaserDitherStateElementTag, InternalState, bool>.Value => laserDither;
            InternalState StateElements.IStateElement<StateElements.LaserDitherStateElementTag, InternalState, bool>.Update(bool value) => this with { laserDither = value };

            bool StateElements.IStateElement<StateElements.LaserConstantCurrentStateElementTag, InternalState, bool>.Value => constantCurrentMode;
            InternalState StateElements.IStateElement<StateElements.LaserConstantCurrentStateElementTag, InternalState, bool>.Update(bool value) => this with { constantCurrentMode = value };

            double StateElements.IStateElement<StateElements.AttenuationLevelStateElementTag, InternalState, double>.Value => attenuationLevel;
            InternalState StateElements.IStateElement<StateElements.AttenuationLevelStateElementTag, InternalState, double>.Update(double value) => this with { attenuationLevel = value };

            double StateElements.IStateElement<StateElements.DlsIntegrationTimeStateElementTag, InternalState, double>.Value => integrationTime;
            InternalState StateElements.IStateElement<StateElements.DlsIntegrationTimeStateElementTag, InternalState, double>.Update(double value) => this with { integrationTime = value };

            NetworkConfig StateElements.IStateElement<StateElements.NetworkConfigStateElementTag, InternalState, NetworkConfig>.Value => network;
            InternalState StateElements.IStateElement<StateElements.NetworkConfigStateElementTag, InternalState, NetworkConfig>.Update(NetworkConfig value) => this with { network = value };

            DaemonConfig StateElements.IStateElement<StateElements.ConfigurationStateElementTag, InternalState, DaemonConfig>.Value => configuration;
            InternalState StateElements.IStateElement<StateElements.ConfigurationStateElementTag, InternalState, DaemonConfig>.Update(DaemonConfig value) => this with { configuration = value };

            AutoAttenuationOverride StateElements.IStateElement<StateElements.AutoAttenuationOverrideStateElementTag, InternalState, AutoAttenuationOverride>.Value => aaOverride;
            InternalState StateElements.IStateElement<StateElements.AutoAttenuationOverrideStateElementTag, InternalState, AutoAttenuationOverride>.Update(AutoAttenuationOverride value) => this with { aaOverride = value };

            AutoAttenuationConfig StateElements.IStateElement<StateElements.AutoAttenuationConfigStateElementTag, InternalState, AutoAttenuationConfig>.Value => autoAttenuationConfig;
            InternalState StateElements.IStateElement<StateElements.AutoAttenuationConfigStateElementTag, InternalState, AutoAttenuationConfig>.Update(AutoAttenuationConfig value) => this with { autoAttenuationConfig = value };

            /// <summary>
            /// MinTemperatureWithoutN2 and DefaultN2PressureLimit are fixed at 20 for this
            /// instrument. They are not stored fields, so updates cannot change them.
            /// </summary>
            double StateElements.ITemperatureStateElements<InternalState>.MinTemperatureWithoutN2 => 20d;
            TempCtrlInfo StateElements.ITemperatureStateElements<InternalState>.TempInfo => tempInfo;
            InternalState StateElements.ITemperatureStateElements<InternalState>.UpdateTempInfo(TempCtrlInfo value) => this with { tempInfo = value };
            double StateElements.ITemperatureStateElements<InternalState>.Target => temperatureTarget;
            InternalState StateElements.ITemperatureStateElements<InternalState>.UpdateTarget(double target) => this with { temperatureTarget = target };
            double StateElements.ITemperatureStateElements<InternalState>.RampRate => temperatureRampRate;
            InternalState StateElements.ITemperatureStateElements<InternalState>.UpdateRampRate(double rampRate) => this with { temperatureRampRate = rampRate };
            double StateElements.ITemperatureStateElements<InternalState>.N2Pressure => n2Pressure;
            InternalState StateElements.ITemperatureStateElements<InternalState>.UpdateN2Pressure(double value) => this with { n2Pressure = value };
            /// <summary>
            /// The default limit is constant, while N2PressureLimit below is a stored field that
            /// starts at the same 20 in Default and can be replaced through UpdateN2PressureLimit.
            /// </summary>
            double StateElements.ITemperatureStateElements<InternalState>.DefaultN2PressureLimit => 20d;
            double StateElements.ITemperatureStateElements<InternalState>.N2PressureLimit => n2PressureLimit;
            InternalState StateElements.ITemperatureStateElements<InternalState>.UpdateN2PressureLimit(double value) => this with { n2PressureLimit = value };
            bool StateElements.ITemperatureStateElements<InternalState>.ColdRoom => coldRoom;
            InternalState StateElements.ITemperatureStateElements<InternalState>.UpdateColdRoom(bool value) => this with { coldRoom = value };
        }

        /// <summary>
        /// Trigger monitor that fires on the "Parameters updated" alarm. It re-reads a batch of
        /// control-daemon settings into InternalState.
        /// </summary>
        internal sealed class ParametersUpdatedMonitor<T1, T2> : Monitors.IAlarmTriggerMonitor<T1, InternalState, T2>
        {
            public readonly ControlRef control;

            internal ParametersUpdatedMonitor(ControlRef control)
            {
                this.control = control;
            }

            /// <summary>
            /// The alarm text is what links this monitor to its alarm, so it has to match the text
            /// the monitor system compares against.
            /// </summary>
            Monitors.Trigger Monitors.IAlarmTriggerMonitor<T1, InternalState, T2>.Trigger => Monitors.Trigger.NewAlarm("Parameters updated");

            /// <summary>
            /// The handlers are listed in the order given to runTriggerHandlers. Temperature set
            /// point and limits use index 0, and 20 is passed to the limits reader. Network,
            /// configuration and auto-attenuation override are read here as well, so one alarm
            /// refreshes all of them.
            /// </summary>
            DaemonActionTypes.Action<Monitors.ITriggerResult<InternalState>> Monitors.IAlarmTriggerMonitor<T1, InternalState, T2>.Handler =>
                Triggers.runTriggerHandlers<InternalState>(listOf(
                    Triggers.getTemperatureSetPoint<InternalState>(control, 0),
                    Triggers.getDlsIntegrationTime<InternalState>(control),
                    Triggers.getLaserDither<InternalState>(control),
                    Triggers.getLaserConstantCurrent<InternalState>(control),
                    Triggers.getTempLimits<InternalState>(control, 0, 20d),
                    Triggers.getNetworkConfig<InternalState>(control),
                    Triggers.getConfiguration<InternalState>(control, DaemonType.NanostarControl),
                    Triggers.getAutoAttenuationOverride<InternalState>(control)));
        }

        /// <summary>
        /// Trigger monitor driven by a sent command rather than an alarm. It refreshes only the
        /// auto-attenuation config element.
        /// </summary>
        internal sealed class AutoAttenuationConfigMonitor<T1, T2> : Monitors.IAlarmTriggerMonitor<T1, InternalState, T2>
        {
            public readonly ControlRef control;

            internal AutoAttenuationConfigMonitor(ControlRef control)
            {
                this.control = control;
            }

            /// <summary>
            /// Fires only for commands that match isAutoAttenuationConfigChange.
            /// </summary>
            Monitors.Trigger Monitors.IAlarmTriggerMonitor<T1, InternalState, T2>.Trigger => Monitors.Trigger.NewCommand(isAutoAttenuationConfigChange);

            DaemonActionTypes.Action<Monitors.ITriggerResult<InternalState>> Monitors.IAlarmTriggerMonitor<T1, InternalState, T2>.Handler =>
                Triggers.runTriggerHandlers<InternalState>(listOf(
                    Triggers.getAutoAttenuationConfig<InternalState>(control)));
        }

        /// <summary>
        /// Reacts to the "Disposable Cuvette" alarm. Its handler re-reads the index-0 temperature
        /// limits, falling back to 0 and 80, which are the same minimum and maximum
        /// InstState.Default starts with.
        /// </summary>
        internal sealed class DisposableCuvetteMonitor<T1, T2> : Monitors.IAlarmTriggerMonitor<T1, InternalState, T2>
        {
            public readonly ControlRef control;

            internal DisposableCuvetteMonitor(ControlRef control)
            {
                this.control = control;
            }

            Monitors.Trigger Monitors.IAlarmTriggerMonitor<T1, InternalState, T2>.Trigger => Monitors.Trigger.NewAlarm("Disposable Cuvette");

            DaemonActionTypes.Action<Monitors.ITriggerResult<InternalState>> Monitors.IAlarmTriggerMonitor<T1, InternalState, T2>.Handler =>
                Triggers.runTriggerHandlers<InternalState>(listOf(
                    MonitorInternal.getDisposableCuvette<InternalState>(control, 0, 0d, 80d)));
        }

        /// <summary>
        /// Implements the instrument contract for this device. Its members mostly hand off to the
        /// static builders above after resolving the NanostarControl daemon.
        /// </summary>
        internal sealed class NanostarConfig : Types.IInstrumentConfig
        {
            Types.InstrumentType Types.IInstrumentConfig.InstrumentType => Types.InstrumentType.Nanostar;

            /// <summary>
            /// A fixed capability set: the leading flags are true and all the rest false. A new
            /// instance is built on each read.
            /// </summary>
            Types.InstrumentCapabilities Types.IInstrumentConfig.Capabilities =>
                new Types.InstrumentCapabilities(true, true, true, true, true, true, true, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);

            /// <summary>
            /// NanostarControl is both the main daemon and the only daemon whose stream is needed.
            /// stateMonitors fails with MissingDaemonStream without that stream.
            /// </summary>
            DaemonType Types.IInstrumentConfig.MainDaemon => DaemonType.NanostarControl;

            Types.StreamType[] Types.IInstrumentConfig.StreamsNeeded => new[] { new Types.StreamType(DaemonType.NanostarControl, false) };

            Types.StreamType[] Types.IInstrumentConfig.StreamsOptional => Array.Empty<Types.StreamType>();

            /// <summary>
            /// Lockout is by control command for this instrument.
            /// </summary>
            LockoutType Types.IInstrumentConfig.LockoutType => LockoutType.ControlCommand;

            /// <summary>
            /// Each read builds a fresh InstState.Default, so callers never share a start state
            /// they could confuse with a live one.
            /// </summary>
            IState Types.IInstrumentConfig.StartState => InstState.Default;

            /// <summary>
            /// Only builds the constants program; nothing is sent to a daemon until the returned
            /// action is run.
            /// </summary>
            DaemonActionTypes.Action<Types.InstrumentConstantsResult> Types.IInstrumentConfig.GetConstants(FSharpMap<DaemonType, ControlRef> daemons) =>
                makeGetInfoProgram(daemons);

            /// <summary>
            /// Resolves the control daemon from args.ckb and returns MissingDaemonControl if that
            /// entry is absent. Otherwise it builds the actions from the args and the resolved
            /// reference.
            /// </summary>
            FSharpResult<InstrumentActions.Actions, Types.ConfigError> Types.IInstrumentConfig.CommandActions(Types.CommandActionsArgs args)
            {
                FSharpResult<ControlRef, Types.ConfigError> control = Result.requireSome<Types.ConfigError, ControlRef>(
                    Types.ConfigError.NewMissingDaemonControl(DaemonType.NanostarControl),
                    args.ckb.TryFind(DaemonType.NanostarControl));
                if (control.IsError)
                {
                    return FSharpResult<InstrumentActions.Actions, Types.ConfigError>.NewError(control.ErrorValue);
                }
                return FSharpResult<InstrumentActions.Actions, Types.ConfigError>.NewOk(makeCommandActions(args, control.ResultValue));
            }

            /// <summary>
            /// Resolves the control reference first and the stream second. A missing control daemon
            /// is reported before a missing stream is even looked up.
            /// </summary>
            FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError> Types.IInstrumentConfig.StateMonitors(FSharpMap<DaemonType, ControlRef> daemons, FSharpMap<DaemonType, StreamRef> streams)
            {
                FSharpResult<ControlRef, Types.ConfigError> control = Result.requireSome<Types.ConfigError, ControlRef>(
                    Types.ConfigError.NewMissingDaemonControl(DaemonType.NanostarControl),
                    daemons.TryFind(DaemonType.NanostarControl));
                if (control.IsError)
                {
                    return FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(control.ErrorValue);
                }
                return stateMonitors(streams, control.ResultValue);
            }

            /// <summary>
            /// Names the channels that data slices are read from. All DLS data comes from the
            /// single NanostarControl daemon, with the SLS channel names nested inside the DLS
            /// mapping. The null arguments are None for channels this instrument lacks, and the
            /// remaining slice fields are copied from SliceMappingInfo.Default.
            /// </summary>
            DataMapping.SliceMappingInfo Types.IInstrumentConfig.DataMap(FSharpMap<DaemonType, ControlRef> daemons)
            {
                DataMapping.SliceMappingInfo defaults = DataMapping.SliceMappingInfo.Default;
                // The three SLS channel names, passed in the order the constructor takes them.
                DataMapping.SlsMappingInfo<string> sls = new DataMapping.SlsMappingInfo<string>("LS Detector", "Forward Monitor", "Laser Monitor");
                DataMapping.DlsMappingInfo<string> dls = new DataMapping.DlsMappingInfo<string>(
                    "Integration Time",
                    "Correlation",
                    "Flags",
                    "Intensity",
                    "Cell Temperature",
                    FSharpOption<string>.Some("Temperature"),
                    null,
                    "N2 Pressure",
                    FSharpOption<DataMapping.SlsMappingInfo<string>>.Some(sls),
                    null,
                    FSharpOption<string>.Some("Laser Drive Current"),
                    null,
                    null,
                    null);
                // Only the DLS part differs from the defaults; dcg through dcl are passed through
                // unchanged.
                return new DataMapping.SliceMappingInfo(
                    DataMapping.DlsMappingInfo.NewSingleDaemon(new DataMapping.DlsMappingSingleDaemon(DaemonType.NanostarControl, dls)),
                    defaults.dcg,
                    defaults.dch,
                    defaults.dci,
                    defaults.dcj,
                    defaults.dck,
                    defaults.dcl);
            }
        }

        internal static partial class MonitorInternal
        {
            /// <summary>
            /// Builds an action that reads two control parameters in turn, TempCtrl_{index}_Min and
            /// then TempCtrl_{index}_Max, and yields a TemperatureLimitsUpdate. With
            /// cellTemperatureIndex 0 the names are "TempCtrl_0_Min" and "TempCtrl_0_Max". The
            /// maximum read is only set up inside the bind on the minimum, so the two reads cannot
            /// reorder.
            /// </summary>
            internal static DaemonActionTypes.Action<Triggers.ITriggerUpdate<State>> getDisposableCuvette<State>(ControlRef daemon, int cellTemperatureIndex, double defaultMinTemp, double defaultMaxTemp)
                where State : StateElements.ITemperatureStateElements<State>
            {
                // One parser is shared by both reads.
                FSharpFunc<string, FSharpOption<double>> parser = FuncConvert.FromFunc<string, FSharpOption<double>>(DaemonActions.Internal.parseFloat);
                // The parameter text goes to parseWithDefault with defaultMinTemp as the default.
                // DisposableCuvetteMonitor passes 0 here.
                DaemonActionTypes.Action<double> readMinimum = DaemonActions.mapAction<string, double>(
                    FuncConvert.FromFunc<string, double>(valueStr => DaemonActions.Internal.parseWithDefault<string, double>(parser, defaultMinTemp, valueStr)),
                    DaemonActions.Common.getParameter(daemon, $"TempCtrl_{cellTemperatureIndex}_Min"));

                // Binding on readMinimum makes the minimum the first value in hand. The nested
                // bind keeps it in scope so that both values reach the update together.
                return RunActions.bindAction<double, Triggers.ITriggerUpdate<State>>(
                    FuncConvert.FromFunc<double, DaemonActionTypes.Action<Triggers.ITriggerUpdate<State>>>(minimumTemperature =>
                    {
                        // Same pattern as the minimum, using defaultMaxTemp, which
                        // DisposableCuvetteMonitor sets to 80.
                        DaemonActionTypes.Action<double> readMaximum = DaemonActions.mapAction<string, double>(
                            FuncConvert.FromFunc<string, double>(valueStr => DaemonActions.Internal.parseWithDefault<string, double>(parser, defaultMaxTemp, valueStr)),
                            DaemonActions.Common.getParameter(daemon, $"TempCtrl_{cellTemperatureIndex}_Max"));
                        return RunActions.bindAction<double, Triggers.ITriggerUpdate<State>>(
                            FuncConvert.FromFunc<double, DaemonActionTypes.Action<Triggers.ITriggerUpdate<State>>>(maximumTemperature =>
                                DaemonActionTypes.Action<Triggers.ITriggerUpdate<State>>.NewDone(new TemperatureLimitsUpdate<State>(minimumTemperature, maximumTemperature))),
                            readMaximum);
                    }),
                    readMinimum);
            }

            internal sealed partial class TemperatureLimitsUpdate<State> : Triggers.ITriggerUpdate<State>
                where State : StateElements.ITemperatureStateElements<State>
            {
                /// <summary>
                /// The two limits in the order they were read, minimum then maximum.
                /// </summary>
                public readonly double minimumTemperature;
                public readonly double maximumTemperature;

                /// <summary>
                /// Built only by getDisposableCuvette, after both parameter reads have produced
                /// their values.
                /// </summary>
                internal TemperatureLimitsUpdate(double minimumTemperature, double maximumTemperature)
                {
                    this.minimumTemperature = minimumTemperature;
                    this.maximumTemperature = maximumTemperature;
                }
            }
        }
    }
}
