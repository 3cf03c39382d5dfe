/*
 * Builds the per-daemon monitor bundles for a Nanostar2 instrument and resolves the daemon control
 * and stream actor refs those bundles need. Four factories each pack a daemon type, its control
 * and stream refs, an initial state, alarm slice monitors, alarm trigger monitors and data
 * monitoring into a `ub`. Only the Neon bundle adds data element factories, and the DLS and WAR
 * bundles have no slice monitors. The createNeonMonitors overloads form a chain entered with the
 * daemon and stream maps. Each link looks up one ref and calls the next overload with it appended,
 * until all eight refs reach createMonitorList, and the first key not found stops the chain with
 * its ConfigError.
 */
using System;
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.DynamoCore.Instrument.State.Monitors;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Instrument.Info.DefUtils.DataMonitoring;
using AlarmSliceMonitors = TORRETO.DynamoCore.Instrument.Info.DefUtils.AlarmSliceMonitors;
using DataMonitoring = TORRETO.DynamoCore.Instrument.Info.DefUtils.DataMonitoring;
using Actions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions;
using CommandActionsArgs = TORRETO.DynamoCore.Instrument.Info.Types.CommandActionsArgs;
using ConfigError = TORRETO.DynamoCore.Instrument.Info.Types.ConfigError;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using DaemonConfig = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using DataMsg = TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg;
using IInstrumentConfig = TORRETO.DynamoCore.Instrument.Info.Types.IInstrumentConfig;
using MonitorsWrapper = TORRETO.DynamoCore.Instrument.State.StateActor.MonitorsWrapper;
using ParameterValue = TORRETO.DynamoCore.Daemon.DaemonTypes.ParameterValue;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class Nanostar2Def
    {
        /// <summary>
        /// Builds the Neon bundle with six alarm slice monitors, two alarm trigger monitors and
        /// five data element factories. The same control ref goes to both trigger monitors, to the
        /// cellId factory's helper and to ub itself. TA and TB are only passed through to the
        /// trigger monitors and to ub.
        /// </summary>
        internal static ub<TA, InternalStateNeon, TB>
            monitorsNeon<TA, TB>(IActorRef<ControlMsg>         control,
                                 IActorRef<Subscribe<DataMsg>> stream)
        {
            // Each slice monitor is typed on InternalStateNeon, so it can only be placed in a
            // bundle whose state type is InternalStateNeon.
            IAlarmSliceMonitor<InternalStateNeon> startupCheckError = AlarmSliceMonitors
                                                                 .startupCheckError<
                                                                      InternalStateNeon>();

            IAlarmSliceMonitor<InternalStateNeon> startupCheckRunning =
                AlarmSliceMonitors.startupCheckRunning<InternalStateNeon>();

            // laserEnabled and temperatureLock both receive false, as does n2Pressure further
            // down; the flag is passed unchanged to the shared factories in AlarmSliceMonitors and
            // DataMonitoring.
            IAlarmSliceMonitor<InternalStateNeon> laserEnabled =
                AlarmSliceMonitors.laserEnabled<InternalStateNeon>(false);

            IAlarmSliceMonitor<InternalStateNeon> temperatureLock =
                AlarmSliceMonitors.temperatureLock<InternalStateNeon>(false);

            IAlarmSliceMonitor<InternalStateNeon> doorOpen =
                AlarmSliceMonitors.doorOpen<InternalStateNeon>();

            IAlarmSliceMonitor<InternalStateNeon> vaporDetected =
                AlarmSliceMonitors.vaporDetected<InternalStateNeon>();

            // Despite the variable name, this slot holds a NeonParametersMonitor. It and the
            // monitor below get the control ref through an object initializer, so control is set
            // after construction rather than through a constructor argument.
            IAlarmTriggerMonitor<TA, InternalStateNeon, TB> warResultsOkOrNoData =
                new NeonParametersMonitor<TA, TB> { control = control };

            // Likewise this slot holds a NeonNetworkMonitor, the second trigger monitor of the
            // Neon bundle, bound to the same Neon control ref.
            IAlarmTriggerMonitor<TA, InternalStateNeon, TB> warResultsAreNotOk =
                new NeonNetworkMonitor<TA, TB> { control = control };

            // The list puts startupCheckRunning ahead of startupCheckError, unlike the declaration
            // order above. ub receives the monitors in this list order, so reordering the array
            // changes the order they are handed over in.
            FSharpList<IAlarmSliceMonitor<InternalStateNeon>> alarmSliceMonitors =
                ListModule.OfArray(new IAlarmSliceMonitor<InternalStateNeon>[]
                                   {
                                        startupCheckRunning,startupCheckError,laserEnabled,
                                        temperatureLock,doorOpen,vaporDetected
                                   });

            // Both trigger monitors are typed on TA and TB as well as the Neon state, so the
            // bundle's generic arguments must match theirs.
            FSharpList<IAlarmTriggerMonitor<TA, InternalStateNeon, TB>> alarmTriggerMonitors =
                ListModule.OfArray(
                 new IAlarmTriggerMonitor<TA, InternalStateNeon, TB>[]
                 {
                      warResultsOkOrNoData, warResultsAreNotOk
                 });
            // The data element factories created here are combined below by monitorDataElements
            // into the single data monitoring argument that ub takes.
            IDataSliceElementFactory<InternalStateNeon> autoAttenuationState =
                DataMonitoring.autoAttenuationState<InternalStateNeon>();

            IDataSliceElementFactory<InternalStateNeon> laserPower =
                DataMonitoring.laserPower<InternalStateNeon>();

            IDataSliceElementFactory<InternalStateNeon> attenuationLevel =
                DataMonitoring.attenuationLevel<InternalStateNeon>();

            IDataSliceElementFactory<InternalStateNeon> n2Pressure =
                DataMonitoring.n2Pressure<InternalStateNeon>(false);

            // cellId is the only factory given an extra object: a CellMaxTemperatureUpdate built
            // over the Neon control ref, the same actor the trigger monitors hold.
            IDataSliceElementFactory<InternalStateNeon> cellId =
                DataMonitoring.cellId<InternalStateNeon>(new CellMaxTemperatureUpdate(control));

            // Arguments are positional: daemon type, control ref, stream ref, initial state, slice
            // monitors, trigger monitors, data monitoring. InternalStateNeon.Default seeds the
            // state, and the data factories are listed in the order autoAttenuationState,
            // laserPower, attenuationLevel, n2Pressure, cellId.
            ub<TA, InternalStateNeon, TB> monitors = new ub<TA, InternalStateNeon, TB>(DaemonType.Nanostar2Neon,
                                                                                     control,
                                                                                     stream,
                                                                                     InternalStateNeon.Default,
                                                                                     alarmSliceMonitors,
                                                                                     alarmTriggerMonitors,
                                                                                     DataMonitoring
                                                                                        .monitorDataElements(
                                                                                          ListModule
                                                                                             .OfArray(new
                                                                                                  IDataSliceElementFactory
                                                                                                  <
                                                                                                      InternalStateNeon
                                                                                                  >[]
                                                                                                  {
                                                                                                        autoAttenuationState,
                                                                                                        laserPower,
                                                                                                        attenuationLevel,
                                                                                                        n2Pressure,
                                                                                                        cellId
                                                                                                  })));
            // The bundle is returned as built; this method neither sends to control nor subscribes
            // to stream itself.
            return monitors;
        }

        /// <summary>
        /// Builds the DLS bundle with one trigger monitor, no slice monitors and noDataMonitoring,
        /// so no data elements are tracked for this daemon.
        /// </summary>
        internal static ub<TA, InternalStateDls, TB>
            monitorsDls<TA, TB>(IActorRef<ControlMsg>         control,
                                IActorRef<Subscribe<DataMsg>> stream)
        {
            // The DlsParametersMonitor receives the same DLS control ref that is also passed to ub
            // below.
            FSharpList<IAlarmTriggerMonitor<TA, InternalStateDls, TB>> alarmTriggerMonitors =
                ListModule.OfArray(
                 new IAlarmTriggerMonitor<TA, InternalStateDls, TB>[]
                 {
                      new DlsParametersMonitor<TA, TB> { control = control }
                 });

            // The initial state is built inline from 0d and a DaemonConfig with no parameter
            // values, rather than from a Default member as in the Neon bundle. FSharpList.Empty is
            // passed where the slice monitors go.
            ub<TA, InternalStateDls, TB> monitors = new ub<TA, InternalStateDls, TB>(DaemonType.Dls,
                                                                                   control,
                                                                                   stream,
                                                                                   new InternalStateDls
                                                                                   (0d,
                                                                                    new DaemonConfig("", Array.Empty<ParameterValue>())),
                                                                                   FSharpList<IAlarmSliceMonitor<InternalStateDls>>.Empty,
                                                                                   alarmTriggerMonitors,
                                                                                   DataMonitoring.noDataMonitoring<InternalStateDls>());
            return monitors;
        }

        /// <summary>
        /// Builds the OS bundle with one slice monitor, powerButtonReleased, and one
        /// OsParametersMonitor trigger. Like the DLS and WAR bundles it has no data monitoring.
        /// </summary>
        internal static ub<TA, InternalStateOs, TB>
            monitorsOs<TA, TB>(IActorRef<ControlMsg>         control,
                               IActorRef<Subscribe<DataMsg>> stream)
        {
            FSharpList<IAlarmSliceMonitor<InternalStateOs>> alarmSliceMonitors =
                ListModule.OfArray(new IAlarmSliceMonitor<InternalStateOs>[]
                                   {
                                        AlarmSliceMonitors.powerButtonReleased<InternalStateOs>()
                                   });

            FSharpList<IAlarmTriggerMonitor<TA, InternalStateOs, TB>> alarmTriggerMonitors =
                ListModule.OfArray(
                 new IAlarmTriggerMonitor<TA, InternalStateOs, TB>[]
                 {
                      new OsParametersMonitor<TA, TB> { control = control }
                 });

            // The OS state starts from false as its first constructor argument and a DaemonConfig
            // with no parameter values.
            ub<TA, InternalStateOs, TB> monitors = new ub<TA, InternalStateOs, TB>(DaemonType.OS,
                                                                                  control,
                                                                                  stream,
                                                                                  new InternalStateOs
                                                                                  (false,
                                                                                   new DaemonConfig("", Array.Empty<ParameterValue>())),
                                                                                  alarmSliceMonitors,
                                                                                  alarmTriggerMonitors,
                                                                                  DataMonitoring.noDataMonitoring<InternalStateOs>());
            return monitors;
        }

        /// <summary>
        /// Builds the WAR bundle with a single WarParametersMonitor trigger, no slice monitors and
        /// no data monitoring.
        /// </summary>
        internal static ub<TA, InternalStateWAR, TB>
            monitorsWAR<TA, TB>(IActorRef<ControlMsg>         control,
                                IActorRef<Subscribe<DataMsg>> stream)
        {
            FSharpList<IAlarmTriggerMonitor<TA, InternalStateWAR, TB>> alarmTriggerMonitors =
                ListModule.OfArray(
                 new IAlarmTriggerMonitor<TA, InternalStateWAR, TB>[]
                 {
                      new WarParametersMonitor<TA, TB> { control = control }
                 });

            // InternalStateWAR takes only a DaemonConfig, seeded here with no parameter values.
            ub<TA, InternalStateWAR, TB> monitors = new ub<TA, InternalStateWAR, TB>(DaemonType.WAR,
                                                                                   control,
                                                                                   stream,
                                                                                   new InternalStateWAR
                                                                                   (new DaemonConfig("", Array.Empty<ParameterValue>())),
                                                                                   FSharpList<IAlarmSliceMonitor<InternalStateWAR>>.Empty,
                                                                                   alarmTriggerMonitors,
                                                                                   DataMonitoring.noDataMonitoring<InternalStateWAR>());
            return monitors;
        }

        /// <summary>
        /// This forwards to Nanostar2DefValues.Config on every access; no value is cached here.
        /// </summary>
        internal static IInstrumentConfig nanostar2 => Nanostar2DefValues.Config;

        /// <summary>
        /// Looks up the Neon control ref in args.ckb. If found, it passes that ref with args and
        /// the DLS ref to the three-argument assignNeonActions overload and wraps the result in Ok.
        /// If there is no Neon entry, the result is Error MissingDaemonControl(Nanostar2Neon) and
        /// the overload is not called.
        /// </summary>
        internal static FSharpResult<Actions, ConfigError>
            assignNeonActions(CommandActionsArgs args, IActorRef<ControlMsg> dls)
        {
            // Result.requireSome turns the option from TryFind into Ok with the ref or Error with
            // the given ConfigError. The error value is built before the call even when the key
            // exists.
            FSharpResult<IActorRef<ControlMsg>, ConfigError> tmp7 =
                   Result.requireSome(ConfigError.NewMissingDaemonControl(DaemonType.Nanostar2Neon),
                                      args.ckb.TryFind(DaemonType.Nanostar2Neon));

            // This placeholder is always replaced: the Ok branch returns directly, and the other
            // branch assigns before breaking.
            FSharpResult<Actions, ConfigError> tmp7Tag = default;
            // Tag 0 is the Ok case of FSharpResult and tag 1 is Error, so default handles only
            // Error.
            switch (tmp7.Tag)
            {
                case 0:
                    var control = tmp7.ResultValue;
                    return FSharpResult<Actions, ConfigError>.NewOk(assignNeonActions(args, dls, control));
                default:
                    // The ConfigError must be rewrapped because the Ok type changes from a control
                    // ref to Actions; the error value itself is reused.
                    tmp7Tag = FSharpResult<Actions, ConfigError>.NewError(tmp7.ErrorValue);
                    break;
            }
            return tmp7Tag;
        }

        /// <summary>
        /// Last link of the chain: with seven refs already resolved, it only needs the WAR stream.
        /// It then calls createMonitorList with the four control refs followed by the four stream
        /// refs, each group in DLS, Neon, OS, WAR order.
        /// </summary>
        internal static FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>
            createNeonMonitors(FSharpMap<DaemonType, IActorRef<Subscribe<DataMsg>>> streams,
                               IActorRef<ControlMsg>                                dlsControl,
                               IActorRef<ControlMsg>                                neonControl,
                               IActorRef<ControlMsg>                                osControl,
                               IActorRef<ControlMsg>                                warControl,
                               IActorRef<Subscribe<DataMsg>>                        dlsStream,
                               IActorRef<Subscribe<DataMsg>>                        neonStream,
                               IActorRef<Subscribe<DataMsg>>                        osStream)
        {
            // For example, if streams holds DLS, Neon and OS but no WAR entry, this yields Error
            // MissingDaemonStream(WAR) and createMonitorList is never called.
            FSharpResult<IActorRef<Subscribe<DataMsg>>, ConfigError> tmp8 =
                   Result.requireSome(ConfigError.NewMissingDaemonStream(DaemonType.WAR),
                                      streams.TryFind(DaemonType.WAR));

            FSharpResult<FSharpList<MonitorsWrapper>, ConfigError> tmp8Tag = default;
            switch (tmp8.Tag)
            {
                case 0:
                    var warStream = tmp8.ResultValue;
                    // createMonitorList returns a plain list, so the Ok wrapper is added here.
                    tmp8Tag = FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>
                       .NewOk(createMonitorList(dlsControl,
                                                neonControl,
                                                osControl,
                                                warControl,
                                                dlsStream,
                                                neonStream,
                                                osStream,
                                                warStream));
                    break;
                default:
                    tmp8Tag = FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>.NewError(tmp8.ErrorValue);
                    break;
            }

            return tmp8Tag;
        }

        /// <summary>
        /// Looks up the OS stream and forwards to the eight-argument overload. Overloads are told
        /// apart by parameter count and by the type of the first map, so changing one signature can
        /// make a call bind to a different link.
        /// </summary>
        internal static FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>
            createNeonMonitors(FSharpMap<DaemonType, IActorRef<Subscribe<DataMsg>>> streams,
                               IActorRef<ControlMsg>                                dlsControl,
                               IActorRef<ControlMsg>                                neonControl,
                               IActorRef<ControlMsg>                                osControl,
                               IActorRef<ControlMsg>                                warControl,
                               IActorRef<Subscribe<DataMsg>>                        dlsStream,
                               IActorRef<Subscribe<DataMsg>>                        neonStream)
        {
            // Errors name the daemon whose stream is absent: with no OS entry the result is
            // MissingDaemonStream(OS), even if WAR is also absent, because WAR is looked up later.
            FSharpResult<IActorRef<Subscribe<DataMsg>>, ConfigError> tmp10 =
                   Result.requireSome(ConfigError.NewMissingDaemonStream(DaemonType.OS),
                                      streams.TryFind(DaemonType.OS));

            FSharpResult<FSharpList<MonitorsWrapper>, ConfigError> tmp10Tag = default;
            switch (tmp10.Tag)
            {
                case 0:
                    var osStream = tmp10.ResultValue;
                    tmp10Tag = createNeonMonitors(streams,
                                                  dlsControl,
                                                  neonControl,
                                                  osControl,
                                                  warControl,
                                                  dlsStream,
                                                  neonStream,
                                                  osStream);
                    break;
                default:
                    tmp10Tag = FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>.NewError(tmp10.ErrorValue);
                    break;
            }

            return tmp10Tag;
        }

        /// <summary>
        /// Looks up the Neon stream and forwards to the seven-argument overload, appending it after
        /// dlsStream.
        /// </summary>
        internal static FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>
            createNeonMonitors(FSharpMap<DaemonType, IActorRef<Subscribe<DataMsg>>> streams,
                               IActorRef<ControlMsg>                                dlsControl,
                               IActorRef<ControlMsg>                                neonControl,
                               IActorRef<ControlMsg>                                osControl,
                               IActorRef<ControlMsg>                                warControl,
                               IActorRef<Subscribe<DataMsg>>                        dlsStream)
        {
            FSharpResult<IActorRef<Subscribe<DataMsg>>, ConfigError> tmp9 =
                   Result.requireSome(ConfigError.NewMissingDaemonStream(DaemonType.Nanostar2Neon),
                                      streams.TryFind(DaemonType.Nanostar2Neon));

            FSharpResult<FSharpList<MonitorsWrapper>, ConfigError> tmp9Tag = default;
            switch (tmp9.Tag)
            {
                case 0:
                    var neonStream = tmp9.ResultValue;
                    tmp9Tag = createNeonMonitors(streams,
                                                 dlsControl,
                                                 neonControl,
                                                 osControl,
                                                 warControl,
                                                 dlsStream,
                                                 neonStream);
                    break;
                default:
                    tmp9Tag = FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>.NewError(tmp9.ErrorValue);
                    break;
            }

            return tmp9Tag;
        }

        /// <summary>
        /// First stream link, reached once all four control refs are found; it looks up the DLS
        /// stream. Its parameter count equals that of the five-argument daemons overload. C# picks
        /// this one because the first argument is a map of stream refs rather than control refs.
        /// </summary>
        internal static FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>
            createNeonMonitors(FSharpMap<DaemonType, IActorRef<Subscribe<DataMsg>>> streams,
                               IActorRef<ControlMsg>                                dlsControl,
                               IActorRef<ControlMsg>                                neonControl,
                               IActorRef<ControlMsg>                                osControl,
                               IActorRef<ControlMsg>                                warControl)
        {
            FSharpResult<IActorRef<Subscribe<DataMsg>>, ConfigError> tmp11 =
                   Result.requireSome(ConfigError.NewMissingDaemonStream(DaemonType.Dls),
                                      streams.TryFind(DaemonType.Dls));

            FSharpResult<FSharpList<MonitorsWrapper>, ConfigError> tmp11Tag = default;
            switch (tmp11.Tag)
            {
                case 0:
                    var dlsStream = tmp11.ResultValue;
                    tmp11Tag = createNeonMonitors(streams,
                                                  dlsControl,
                                                  neonControl,
                                                  osControl,
                                                  warControl,
                                                  dlsStream);
                    break;
                default:
                    tmp11Tag = FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>.NewError(tmp11.ErrorValue);
                    break;
            }

            return tmp11Tag;
        }

        /// <summary>
        /// Finds the WAR control ref, then drops the daemons map and moves on to the stream
        /// lookups, passing the four control refs in DLS, Neon, OS, WAR order.
        /// </summary>
        internal static FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>
            createNeonMonitors(FSharpMap<DaemonType, IActorRef<ControlMsg>>  daemons,
                               FSharpMap<DaemonType, IActorRef<Subscribe<DataMsg>>> streams,
                               IActorRef<ControlMsg>                             dlsControl,
                               IActorRef<ControlMsg>                             neonControl,
                               IActorRef<ControlMsg>                             osControl)
        {
            // Control lookups report MissingDaemonControl and stream lookups report
            // MissingDaemonStream, so the error case shows which map lacked the key.
            FSharpResult<IActorRef<ControlMsg>, ConfigError> tmp5 =
                   Result.requireSome(ConfigError.NewMissingDaemonControl(DaemonType.WAR),
                                      daemons.TryFind(DaemonType.WAR));

            FSharpResult<FSharpList<MonitorsWrapper>, ConfigError> tmp5Tag = default;
            switch (tmp5.Tag)
            {
                case 0:
                    var warControl = tmp5.ResultValue;
                    tmp5Tag = createNeonMonitors(streams,
                                                 dlsControl,
                                                 neonControl,
                                                 osControl,
                                                 warControl);
                    break;
                default:
                    tmp5Tag = FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>.NewError(tmp5.ErrorValue);
                    break;
            }

            return tmp5Tag;
        }

        /// <summary>
        /// Finds the OS control ref and forwards it, keeping both maps because the WAR control
        /// lookup still needs daemons.
        /// </summary>
        internal static FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>
            createNeonMonitors(FSharpMap<DaemonType, IActorRef<ControlMsg>>      daemons,
                               FSharpMap<DaemonType, IActorRef<Subscribe<DataMsg>>> streams,
                               IActorRef<ControlMsg>                             dlsControl,
                               IActorRef<ControlMsg>                             neonControl)
        {
            FSharpResult<IActorRef<ControlMsg>, ConfigError> tmp4 =
                   Result.requireSome(ConfigError.NewMissingDaemonControl(DaemonType.OS),
                                      daemons.TryFind(DaemonType.OS));

            FSharpResult<FSharpList<MonitorsWrapper>, ConfigError> tmp4Tag = default;
            switch (tmp4.Tag)
            {
                case 0:
                    var osControl = tmp4.ResultValue;
                    tmp4Tag =
                        createNeonMonitors(daemons, streams, dlsControl, neonControl, osControl);
                    break;
                default:
                    tmp4Tag = FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>.NewError(tmp4.ErrorValue);
                    break;
            }

            return tmp4Tag;
        }

        /// <summary>
        /// Entry point of the chain: the caller supplies the two maps and the DLS control ref,
        /// which is not looked up here. Lookups then run in the order Neon control, OS control, WAR
        /// control, DLS stream, Neon stream, OS stream, WAR stream, and the first key not found
        /// decides the error.
        /// </summary>
        internal static FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>
            createNeonMonitors(FSharpMap<DaemonType, IActorRef<ControlMsg>>      daemons,
                               FSharpMap<DaemonType, IActorRef<Subscribe<DataMsg>>> streams,
                               IActorRef<ControlMsg>                             dlsControl)
        {
            // Example: a daemons map with only DLS and OS entries fails here with
            // MissingDaemonControl(Nanostar2Neon), and the OS entry is never read.
            FSharpResult<IActorRef<ControlMsg>, ConfigError> tmp3 =
                   Result.requireSome(ConfigError.NewMissingDaemonControl(DaemonType.Nanostar2Neon),
                                      daemons.TryFind(DaemonType.Nanostar2Neon));

            FSharpResult<FSharpList<MonitorsWrapper>, ConfigError> tmp3Tag = default;
            switch (tmp3.Tag)
            {
                case 0:
                    var neonControl = tmp3.ResultValue;
                    tmp3Tag = createNeonMonitors(daemons, streams, dlsControl, neonControl);
                    break;
                default:
                    tmp3Tag = FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>.NewError(tmp3.ErrorValue);
                    break;
            }

            return tmp3Tag;
        }
    }
}
