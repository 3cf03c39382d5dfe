/*
 * Builds the configuration for one instrument: which daemons it needs, its start state, its
 * command actions, its state monitors and how daemon data channels map onto a data slice. The
 * configuration object hands a daemon control reference to each monitor class here. When a
 * monitor's alarm fires, its Handler runs a fixed list of trigger handlers against that control.
 * CommandActions and StateMonitors both need the Dls daemon control to be present and return a
 * MissingDaemonControl error without it. DataMap only adds a pressurization mapping when an Atlas
 * daemon is in the map.
 */
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Daemon.Control;
using static Akkling.ActorRefs;

namespace TORRETO.DynamoCore.Instrument.Info
{
    using static DefUtils.Triggers;

    internal static partial class ZetaStarDef
    {
        /// <summary>
        /// Monitor for the Atlas state that raises a "Parameters updated" alarm and then refreshes
        /// presence and pressurization parameters through the control actor.
        /// </summary>
        internal sealed class AtlasParametersMonitor<T1, T2> : State.Monitors.IAlarmTriggerMonitor<T1, InternalStateAtlas, T2>
        {
            /// <summary>
            /// Must be assigned before Handler is read, because each read of Handler captures
            /// whatever reference the field holds at that moment.
            /// </summary>
            public IActorRef<DaemonControl.ControlMsg> control = default;

            /// <summary>
            /// The alarm name is fixed, so this monitor always raises the same trigger whatever
            /// data arrives.
            /// </summary>
            State.Monitors.Trigger State.Monitors.IAlarmTriggerMonitor<T1, InternalStateAtlas, T2>.Trigger
            {
                get
                {
                    return State.Monitors.Trigger.NewAlarm("Parameters updated");
                }
            }

            /// <summary>
            /// A new action is built on every read, so changing control later affects only handlers
            /// built after the change.
            /// </summary>
            Daemon.DaemonActions.Types.Action<State.Monitors.ITriggerResult<InternalStateAtlas>> State.Monitors.IAlarmTriggerMonitor<T1, InternalStateAtlas, T2>.Handler
            {
                get
                {
                    // The presence check is listed before the pressurization fetch, and
                    // runTriggerHandlers receives them in that order as an F# list.
                    return runTriggerHandlers(ListModule.OfArray(new[]
                    {
                        getAtlasIsPresentState<InternalStateAtlas>(control),
                        getPressurizationParams<InternalStateAtlas>(control)
                    }));
                }
            }
        }
        
        /// <summary>
        /// Atlas monitor whose alarm name is supplied by the caller, so one class can serve several
        /// pressure-related triggers.
        /// </summary>
        internal sealed class AtlasPressureMonitor<T1, T2> : State.Monitors.IAlarmTriggerMonitor<T1, InternalStateAtlas, T2>
        {
            /// <summary>
            /// Same rule as the other monitors: set this before Handler is read, or the pressure
            /// handler is built around the default value.
            /// </summary>
            public IActorRef<DaemonControl.ControlMsg> control = default;
            /// <summary>
            /// Used as the alarm name as is; a default value is passed straight to
            /// Trigger.NewAlarm.
            /// </summary>
            public string trig = default;

            /// <summary>
            /// Unlike the parameter monitors, the alarm name comes from trig and not from a fixed
            /// string.
            /// </summary>
            State.Monitors.Trigger State.Monitors.IAlarmTriggerMonitor<T1, InternalStateAtlas, T2>.Trigger
            {
                get
                {
                    return State.Monitors.Trigger.NewAlarm(trig);
                }
            }

            /// <summary>
            /// Runs a single handler that reads the pressure state through the captured control
            /// reference.
            /// </summary>
            Daemon.DaemonActions.Types.Action<State.Monitors.ITriggerResult<InternalStateAtlas>> State.Monitors.IAlarmTriggerMonitor<T1, InternalStateAtlas, T2>.Handler
            {
                get
                {
                    return runTriggerHandlers(ListModule.OfArray(new[]
                    {
                        getPressureState<InternalStateAtlas>(control)
                    }));
                }
            }
        }
        
        /// <summary>
        /// Monitor for the Dls state that refreshes integration time and the Dls configuration when
        /// parameters change.
        /// </summary>
        internal sealed class DlsParametersMonitor<T1, T2> : State.Monitors.IAlarmTriggerMonitor<T1, InternalStateDls, T2>
        {
            public IActorRef<DaemonControl.ControlMsg> control = default;

            State.Monitors.Trigger State.Monitors.IAlarmTriggerMonitor<T1, InternalStateDls, T2>.Trigger
            {
                get
                {
                    return State.Monitors.Trigger.NewAlarm("Parameters updated");
                }
            }

            /// <summary>
            /// Rebuilt on each read around the current control reference, like the Atlas handlers.
            /// </summary>
            Daemon.DaemonActions.Types.Action<State.Monitors.ITriggerResult<InternalStateDls>> State.Monitors.IAlarmTriggerMonitor<T1, InternalStateDls, T2>.Handler
            {
                get
                {
                    // Integration time is fetched first, then the configuration for the Dls daemon
                    // type, and both results feed the InternalStateDls state.
                    return runTriggerHandlers(ListModule.OfArray(new[]
                    {
                        getDlsIntegrationTime<InternalStateDls>(control),
                        getConfiguration<InternalStateDls>(control, DaemonTypes.DaemonType.Dls)
                    }));
                }
            }
        }
        
        /// <summary>
        /// Monitor for the OS state that only reloads the OS daemon configuration when parameters
        /// change.
        /// </summary>
        internal sealed class OsParametersMonitor<T1, T2> : State.Monitors.IAlarmTriggerMonitor<T1, InternalStateOs, T2>
        {
            public IActorRef<DaemonControl.ControlMsg> control = default;

            State.Monitors.Trigger State.Monitors.IAlarmTriggerMonitor<T1, InternalStateOs, T2>.Trigger
            {
                get
                {
                    return State.Monitors.Trigger.NewAlarm("Parameters updated");
                }
            }

            /// <summary>
            /// Passing DaemonType.OS keeps the configuration request tied to the OS daemon even
            /// though control is set from outside.
            /// </summary>
            Daemon.DaemonActions.Types.Action<State.Monitors.ITriggerResult<InternalStateOs>> State.Monitors.IAlarmTriggerMonitor<T1, InternalStateOs, T2>.Handler
            {
                get
                {
                    return runTriggerHandlers(ListModule.OfArray(new[]
                    {
                        getConfiguration<InternalStateOs>(control, DaemonTypes.DaemonType.OS)
                    }));
                }
            }
        }
        
        /// <summary>
        /// Monitor for the WAR state that reloads the WAR daemon configuration on a "Parameters
        /// updated" alarm.
        /// </summary>
        internal sealed class WarParametersMonitor<T1, T2> : State.Monitors.IAlarmTriggerMonitor<T1, InternalStateWAR, T2>
        {
            public IActorRef<DaemonControl.ControlMsg> control = default;

            State.Monitors.Trigger State.Monitors.IAlarmTriggerMonitor<T1, InternalStateWAR, T2>.Trigger
            {
                get
                {
                    return State.Monitors.Trigger.NewAlarm("Parameters updated");
                }
            }

            /// <summary>
            /// Same single-handler shape as the OS monitor, with only the state type and daemon
            /// type changed.
            /// </summary>
            Daemon.DaemonActions.Types.Action<State.Monitors.ITriggerResult<InternalStateWAR>> State.Monitors.IAlarmTriggerMonitor<T1, InternalStateWAR, T2>.Handler
            {
                get
                {
                    return runTriggerHandlers(ListModule.OfArray(new[]
                    {
                        getConfiguration<InternalStateWAR>(control, DaemonTypes.DaemonType.WAR)
                    }));
                }
            }
        }
        
        /// <summary>
        /// One logger shared by this partial class, named with the full namespace path so its log
        /// output can be filtered on that name.
        /// </summary>
        internal static readonly Logger loggerInstance = LogManager.GetLogger("TORRETO.DynamoCore.Instrument.Info.ZetaStarDef");

        /// <summary>
        /// A single shared configuration instance, created once when the class is first used.
        /// </summary>
        internal static readonly Types.IInstrumentConfig configInstance = new ZetaStarConfig();

        internal static class Consts
        {
            /// <summary>
            /// Returns the shared logger, so logging through Consts and through loggerInstance
            /// writes to the same target.
            /// </summary>
            internal static Logger log => loggerInstance;
        }

        // Types.IInstrumentConfig functions
        internal sealed class ZetaStarConfig : Types.IInstrumentConfig
        {
            /// <summary>
            /// Identifies this configuration as the ZetaStar instrument type.
            /// </summary>
            Types.InstrumentType Types.IInstrumentConfig.InstrumentType => Types.InstrumentType.ZetaStar;
            
            /// <summary>
            /// A new capabilities value is built on each read from 22 positional flags, so their
            /// order must match the InstrumentCapabilities constructor exactly.
            /// </summary>
            Types.InstrumentCapabilities Types.IInstrumentConfig.Capabilities => new Types.InstrumentCapabilities(true, true, true, true, true, true, true,
                                                                                                                 false, true, true, false, false, true, true,
                                                                                                                 false, false, false, false, false, true, false,
                                                                                                                 false);

            /// <summary>
            /// ZetaStarNeon is the main daemon, and most channels in DataMap are read from it.
            /// </summary>
            DaemonTypes.DaemonType Types.IInstrumentConfig.MainDaemon => DaemonTypes.DaemonType.ZetaStarNeon; 

            /// <summary>
            /// All four of these streams are required. The Atlas stream is kept separate under
            /// StreamsOptional, so the instrument can run without it.
            /// </summary>
            Types.StreamType[] Types.IInstrumentConfig.StreamsNeeded => 
                new []
                {   new Types.StreamType(DaemonTypes.DaemonType.ZetaStarNeon, false)
                    , new Types.StreamType(DaemonTypes.DaemonType.Dls, false)
                    , new Types.StreamType(DaemonTypes.DaemonType.WAR, false) 
                    , new Types.StreamType(DaemonTypes.DaemonType.OS, false)
                }; 

            /// <summary>
            /// Atlas is optional here, which is why DataMap and the Atlas monitors must handle a
            /// missing Atlas daemon.
            /// </summary>
            Types.StreamType[] Types.IInstrumentConfig.StreamsOptional => 
                new []
                {   new Types.StreamType(DaemonTypes.DaemonType.Atlas, false)
                }; 

            /// <summary>
            /// Uses command-based lockout for instrument control.
            /// </summary>
            Control.InstrumentControl.Internal.LockoutType Types.IInstrumentConfig.LockoutType => Control.InstrumentControl.Internal.LockoutType.LockoutCommand;

            /// <summary>
            /// Every instrument session starts from InstState.Default.
            /// </summary>
            State.State.IState Types.IInstrumentConfig.StartState => InstState.Default;
            
            /// <summary>
            /// Constant retrieval is delegated to makeGetInfoProgram, using the same daemon map the
            /// other members receive.
            /// </summary>
            Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult> Types.IInstrumentConfig.GetConstants(FSharpMap<DaemonTypes.DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons) => makeGetInfoProgram(daemons);
            
            /// <summary>
            /// Needs the Dls control from args.ckb. With it, the actions come from brl; without it,
            /// the error is returned and brl is never called.
            /// </summary>
            FSharpResult<Control.InstrumentActions.Actions, Types.ConfigError> Types.IInstrumentConfig.CommandActions(Types.CommandActionsArgs args)
            {
                var dlsType = DaemonTypes.DaemonType.Dls;
                // Result.requireSome turns a missing map entry (None) into an Error holding the
                // MissingDaemonControl value built for the Dls type.
                var result =
                    Result.requireSome(Types.ConfigError.NewMissingDaemonControl(dlsType),
                                       args.ckb.TryFind(dlsType));

                // On success the Ok value is unwrapped. On failure the error is rewrapped, because
                // the Ok type here differs from the one requireSome produced.
                if (result.IsOk)
                {
                    var control = result.ResultValue;
                    // Both the full args and the extracted Dls control are passed, so brl gets the
                    // control without looking it up again.
                    return brl(args, control);
                }
                else
                    return FSharpResult<Control.InstrumentActions.Actions, Types.ConfigError>.NewError(result.ErrorValue);
            }
            
            /// <summary>
            /// Builds the state monitors only when a Dls control is in the daemon map; otherwise it
            /// returns MissingDaemonControl for Dls.
            /// </summary>
            FSharpResult<FSharpList<State.StateActor.MonitorsWrapper>, Types.ConfigError> Types.IInstrumentConfig.StateMonitors(FSharpMap<DaemonTypes.DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons, FSharpMap<DaemonTypes.DaemonType, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>> streams)
            {
                var dlsType = DaemonTypes.DaemonType.Dls;
                // The same lookup and error as CommandActions, but against the daemons map and not
                // args.ckb.
                var result =
                    Result.requireSome(Types.ConfigError.NewMissingDaemonControl(dlsType),
                                       daemons.TryFind(dlsType));

                if (result.IsOk)
                {
                    var control = result.ResultValue;
                    // The full daemon and stream maps go to brt along with the resolved Dls
                    // control.
                    return brt(daemons, streams, control);
                }
                else
                    return FSharpResult<FSharpList<State.StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(result.ErrorValue);
            }
            
            /// <summary>
            /// Builds the slice mapping. It starts from the Default mapping and replaces only the
            /// DLS, ELS and pressurization entries; dcg, dci, dcj and dcl are copied from the
            /// default.
            /// </summary>
            Data.DataMapping.SliceMappingInfo Types.IInstrumentConfig.DataMap(FSharpMap<DaemonTypes.DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons)
            {
                // TryFind returns an F# option, and None is represented as null, which is what the
                // null check further down tests.
                var atlasControlOpt = daemons.TryFind(DaemonTypes.DaemonType.Atlas);

                var def = Data.DataMapping.SliceMappingInfo.Default;
                // A gain of 1.0 keeps the aggregated DLS values at their original scale.
                var gain = 1.0;
                // Integration Time, Correlation, Flags and Intensity come from the Dls daemon
                // named here. The other named channels each carry their own daemon, ZetaStarNeon,
                // so one slice combines data from two daemons.
                var dlsMap = Data.DataMapping.DlsMappingInfo.NewMultiDaemonAggregation(new(gain,
                                                                         DaemonTypes.DaemonType.Dls,
                                                                         new("Integration Time"
                                                                             , "Correlation"
                                                                             , "Flags"
                                                                             , "Intensity"
                                                                             , new("Cell Temperature", DaemonTypes.DaemonType.ZetaStarNeon)
                                                                             , FSharpOption<Data.DataMapping.MultiDaemonMappingInfo>.Some(new("System Temperature", DaemonTypes.DaemonType.ZetaStarNeon))
                                                                             , FSharpOption<Data.DataMapping.MultiDaemonMappingInfo>.Some(new("Heated Line Temperature", DaemonTypes.DaemonType.ZetaStarNeon))
                                                                             , new("Dry Gas Pressure", DaemonTypes.DaemonType.ZetaStarNeon)
                                                                             , FSharpOption<Data.DataMapping.SlsMappingInfo<Data.DataMapping.MultiDaemonMappingInfo>>.Some(new(new("LS Detector", DaemonTypes.DaemonType.ZetaStarNeon)
                                                                                                                                                                   , new("Forward Monitor", DaemonTypes.DaemonType.ZetaStarNeon)
                                                                                                                                                                   , new("Laser Monitor", DaemonTypes.DaemonType.ZetaStarNeon)
                                                                                                                                                                   ))
                                                                             , FSharpOption<Data.DataMapping.MultiDaemonMappingInfo>.Some(new("Fan Speed", DaemonTypes.DaemonType.ZetaStarNeon))
                                                                             , FSharpOption<Data.DataMapping.MultiDaemonMappingInfo>.Some(new("Laser Drive Current", DaemonTypes.DaemonType.ZetaStarNeon))
                                                                             , FSharpOption<Data.DataMapping.MultiDaemonMappingInfo>.Some(new("ELS Detector Beat Amplitude", DaemonTypes.DaemonType.ZetaStarNeon))
                                                                             , FSharpOption<Data.DataMapping.MultiDaemonMappingInfo>.Some(new("Electric Field Current", DaemonTypes.DaemonType.ZetaStarNeon))
                                                                             , FSharpOption<Data.DataMapping.MultiDaemonMappingInfo>.Some(new("Electric Field Voltage", DaemonTypes.DaemonType.ZetaStarNeon))
                                                                            )));
                // ELS channels are all read from ZetaStarNeon, from the interval index through the
                // beat amplitude. Cell Temperature, the field channels and the beat amplitude are
                // the same names used in the DLS mapping above.
                var elsMap = new Data.DataMapping.ElsMappingInfo(DaemonTypes.DaemonType.ZetaStarNeon,
                                 "Interval Index",
                                 "Cell Temperature",
                                 "ELS Detector",
                                 "Electric Field Current",
                                 "Electric Field Voltage",
                                 "ELS Detector Beat Amplitude");


                // The pressurization entry is None (null) when no Atlas control exists. Otherwise
                // it maps the Atlas pressure, high-resolution pressure, temperature and valve
                // power channels.
                return new(
                           dlsMap,
                           def.dcg,
                           FSharpOption<Data.DataMapping.ElsMappingInfo>.Some(elsMap),
                           def.dci,
                           def.dcj,
                           atlasControlOpt is null ? null
                                                   : new FSharpOption<Data.DataMapping.PressurizationMappingInfo>(new(DaemonTypes.DaemonType.Atlas
                                                                                                                 , "Pressure"
                                                                                                                 , "Pressure (High Resolution)"
                                                                                                                 , "Chassis Temperature"
                                                                                                                 , "Electronics Temperature"
                                                                                                                 , "Valve Temperature"
                                                                                                                 , "Valve Temp Control Power"
                                                                                                                 )) ,
                           def.dcl
                           );
            }
        }
    }
}
