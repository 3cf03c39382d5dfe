/*
 * Builds one instrument configuration. A static holder creates a shared logger and a single config
 * object. The config answers two requests that other code makes through IInstrumentConfig.
 * StateMonitors looks for a control actor for the Dls daemon in the daemon map; if it finds one,
 * it passes the daemons, the streams and that actor to createNeonMonitors, and otherwise it
 * returns a configuration error. DataMap describes where each measured quantity comes from:
 * correlation data from the Dls daemon, and the temperature, pressure, light-scattering, fan and
 * laser channels from the Nanostar2Neon daemon.
 */
using Microsoft.FSharp.Core;
using NLog;
using TORRETO.DynamoCore.Instrument.Data;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using FSharpResult2 = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Instrument.State.StateActor.MonitorsWrapper>, TORRETO.DynamoCore.Instrument.Info.Types.ConfigError>;
using FSharpResult = Microsoft.FSharp.Core.FSharpResult<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>, TORRETO.DynamoCore.Instrument.Info.Types.ConfigError>;
using ConfigError = TORRETO.DynamoCore.Instrument.Info.Types.ConfigError;
using FSharpMap = Microsoft.FSharp.Collections.FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>>;
using FSharpMap2 = Microsoft.FSharp.Collections.FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>;
using Result = FsToolkit.ErrorHandling.Result;
using DlsMappingInfo = TORRETO.DynamoCore.Instrument.Data.DataMapping.DlsMappingInfo;
using DlsMappingMultiDaemonAggregation = TORRETO.DynamoCore.Instrument.Data.DataMapping.DlsMappingMultiDaemonAggregation;
using MultiDaemonMappingInfo = TORRETO.DynamoCore.Instrument.Data.DataMapping.MultiDaemonMappingInfo;
using IInstrumentConfig = TORRETO.DynamoCore.Instrument.Info.Types.IInstrumentConfig;

namespace TORRETO.DynamoCore.Instrument.Info {
    /// <summary>
    /// The static constructor runs once, before the first access to either field, so Logger and
    /// Config are assigned before anyone reads them through this class.
    /// </summary>
    internal static class Nanostar2DefValues {
        internal static readonly Logger Logger;
        
        internal static readonly IInstrumentConfig Config;
        
        static Nanostar2DefValues() {
            Nanostar2DefValues.Logger = LogManager.GetLogger("TORRETO.DynamoCore.Instrument.Info.Nanostar2Def");
            // Config is one shared instance, so every caller of Nanostar2DefValues.Config gets the
            // same object.
            Nanostar2DefValues.Config = new Nanostar2Def.Nanostar2Config();
        }
    }

    internal static partial class Nanostar2Def {
        internal sealed partial class Nanostar2Config : IInstrumentConfig {
            FSharpResult2 IInstrumentConfig.StateMonitors(FSharpMap daemons, FSharpMap2 streams) {
                // requireSome turns the optional map lookup into a Result. A missing Dls entry
                // becomes MissingDaemonControl(Dls), which names the daemon that was absent.
                FSharpResult daemonControl = Result.requireSome<ConfigError, Akkling.ActorRefs.IActorRef<ControlMsg>>(ConfigError.NewMissingDaemonControl(DaemonType.Dls), daemons.TryFind(DaemonType.Dls));
                // Tag 0 is the Ok case of an F# Result, so ResultValue holds the actor reference
                // only in this branch.
                if (daemonControl.Tag == 0) {
                    return Nanostar2Def.createNeonMonitors(daemons, streams, daemonControl.ResultValue);
                } else {
                    // The error is wrapped again because the success type differs between the two
                    // Results; the ConfigError itself passes through unchanged.
                    return FSharpResult2.NewError(daemonControl.ErrorValue);
                }
            }

            DataMapping.SliceMappingInfo IInstrumentConfig.DataMap(FSharpMap daemons) {
                DataMapping.SliceMappingInfo defaults = DataMapping.SliceMappingInfo.Default;
                // A scale of 1 leaves values from the Dls daemon at their original size.
                double scale = 1d;
                DaemonType dlsDaemon = DaemonType.Dls;
                MultiDaemonMappingInfo cellTemperature = new MultiDaemonMappingInfo("Cell Temperature", DaemonType.Nanostar2Neon);
                MultiDaemonMappingInfo systemTemperature = new MultiDaemonMappingInfo("System Temperature", DaemonType.Nanostar2Neon);
                FSharpOption<MultiDaemonMappingInfo> systemTemperatureOption = FSharpOption<MultiDaemonMappingInfo>.Some(systemTemperature);
                // In F#, null is the None value of an option, so these two monitor slots have no
                // source.
                FSharpOption<MultiDaemonMappingInfo> unmappedMonitor = null;
                FSharpOption<MultiDaemonMappingInfo> unmappedExtraMonitor = null;
                MultiDaemonMappingInfo dryGasPressure = new MultiDaemonMappingInfo("Dry Gas Pressure", DaemonType.Nanostar2Neon);
                // The three light-scattering channels are grouped into one mapping, and each of
                // them comes from the Nanostar2Neon daemon.
                DataMapping.SlsMappingInfo<MultiDaemonMappingInfo> slsMapping = new DataMapping.SlsMappingInfo<MultiDaemonMappingInfo>(new MultiDaemonMappingInfo("LS Detector", DaemonType.Nanostar2Neon), new MultiDaemonMappingInfo("Forward Monitor", DaemonType.Nanostar2Neon), new MultiDaemonMappingInfo("Laser Monitor", DaemonType.Nanostar2Neon));
                FSharpOption<DataMapping.SlsMappingInfo<MultiDaemonMappingInfo>> slsMappingOption = FSharpOption<DataMapping.SlsMappingInfo<MultiDaemonMappingInfo>>.Some(slsMapping);
                MultiDaemonMappingInfo fanSpeed = new MultiDaemonMappingInfo("Fan Speed", DaemonType.Nanostar2Neon);
                FSharpOption<MultiDaemonMappingInfo> fanSpeedOption = FSharpOption<MultiDaemonMappingInfo>.Some(fanSpeed);
                MultiDaemonMappingInfo laserDriveCurrent = new MultiDaemonMappingInfo("Laser Drive Current", DaemonType.Nanostar2Neon);
                FSharpOption<MultiDaemonMappingInfo> laserDriveCurrentOption = FSharpOption<MultiDaemonMappingInfo>.Some(laserDriveCurrent);
                // The aggregation pairs the Dls daemon and the scale with a DLS mapping whose
                // monitor entries each name their own source daemon, so one slice draws on both
                // daemons. The two trailing nulls are None options.
                DlsMappingMultiDaemonAggregation aggregation = new DlsMappingMultiDaemonAggregation(scale, dlsDaemon, new DataMapping.DlsMappingInfo<MultiDaemonMappingInfo>("Integration Time", "Correlation", "Flags", "Intensity", cellTemperature, systemTemperatureOption, unmappedMonitor, dryGasPressure, slsMappingOption, fanSpeedOption, laserDriveCurrentOption, unmappedExtraMonitor, null, null));
                // Only the DLS part is set here; every other field is copied from
                // SliceMappingInfo.Default.
                return new DataMapping.SliceMappingInfo(DlsMappingInfo.NewMultiDaemonAggregation(aggregation), defaults.dcg, defaults.dch, defaults.dci, defaults.dcj, defaults.dck, defaults.dcl);
            }
        }

        [AutoOpen]
        internal static class Consts {
            /// <summary>
            /// Returns the shared logger, so code in Nanostar2Def can log without naming the holder
            /// class.
            /// </summary>
            internal static Logger log {
                get {
                    return Nanostar2DefValues.Logger;
                }
            }
        }
    }
}
