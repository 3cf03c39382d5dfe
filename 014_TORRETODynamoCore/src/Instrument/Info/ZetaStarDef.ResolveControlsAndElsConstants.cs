/*
 * Resolves the daemon control handles a ZetaStar instrument needs, and builds the chain of
 * closures that reads its ELS settings from the neon daemon and assembles the instrument
 * constants. brt, resolveOsControl and resolveWarControl form a lookup chain. Each requires one
 * daemon type in the daemons map and passes the handle it finds along as an extra argument. The
 * first MissingDaemonControl error stops the chain, so brq is reached only when ZetaStarNeon, OS
 * and WAR are all present. The nested FSharpFunc classes are hand-written continuations: iv,
 * OnElsAnglesFunc, OnDds0Func and OnDds1Func each capture every value gathered so far, add the one
 * they receive, and bind the next neon query to the next class. The queries run in a fixed order
 * (scattering angles, DDS 0 frequency, DDS 1 frequency, then the LowConductivityThreshold
 * parameter), and OnLowConductivityThreshFunc packs everything into an InstrumentInfo.
 */
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using FsToolkit.ErrorHandling;
using TORRETO.AkkaUtilities;
using TORRETO.DynamoCore.Daemon.Streaming;
using TORRETO.DynamoCore.Daemon.Control;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Instrument.Info.Types;
using static TORRETO.DynamoCore.Instrument.InstrumentConstants;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Instrument.State.StateActor;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Internal;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Els;
using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using DlsAngle = TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle;
using Common = TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class ZetaStarDef
    {
        /// <summary>
        /// Last link of the lookup chain. It requires a WAR handle in daemons. On success it
        /// forwards the three earlier handles plus the WAR handle to brq; otherwise it returns
        /// MissingDaemonControl(WAR). The streams map is not checked here, only passed through.
        /// </summary>
        internal static FSharpResult<FSharpList<MonitorsWrapper>, ConfigError> resolveWarControl(FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons, FSharpMap<DaemonType, IActorRef<PubSub.Subscribe<DataStreamer.DataMsg>>> streams, IActorRef<DaemonControl.ControlMsg> dlsControl, IActorRef<DaemonControl.ControlMsg> neonControl, IActorRef<DaemonControl.ControlMsg> osControl)
        {
            {
                // requireSome turns the TryFind option into a Result, using the
                // MissingDaemonControl(WAR) error for the None case. The error value is built
                // before the lookup, even when the key exists.
                var matchValue = Result.requireSome<ConfigError, IActorRef<DaemonControl.ControlMsg>>(ConfigError.NewMissingDaemonControl(DaemonType.WAR), daemons.TryFind(DaemonType.WAR));
                // Tag 0 is the Ok case of an FSharpResult; tag 1 is Error.
                if (matchValue.Tag == 0)
                {
                    // The WAR handle is the final argument to brq, after the DLS, neon and OS
                    // handles.
                    return brq(daemons, streams, dlsControl, neonControl, osControl, matchValue.ResultValue);
                }
                else
                {
                    // Rewraps the error into the wider result type, passing the error value on
                    // unchanged.
                    return FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>.NewError(matchValue.ErrorValue);
                }
            }
        }
        /// <summary>
        /// Middle link of the chain: requires OS, then hands its handle to resolveWarControl as
        /// osControl. OS is checked before WAR, so a map missing both yields
        /// MissingDaemonControl(OS) and WAR is never looked up.
        /// </summary>
        internal static FSharpResult<FSharpList<MonitorsWrapper>, ConfigError> resolveOsControl(FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons, FSharpMap<DaemonType, IActorRef<PubSub.Subscribe<DataStreamer.DataMsg>>> streams, IActorRef<DaemonControl.ControlMsg> dlsControl, IActorRef<DaemonControl.ControlMsg> neonControl)
        {
            {
                // Same pattern as the WAR lookup, but keyed by DaemonType.OS with a matching
                // error.
                var matchValue = Result.requireSome<ConfigError, IActorRef<DaemonControl.ControlMsg>>(ConfigError.NewMissingDaemonControl(DaemonType.OS), daemons.TryFind(DaemonType.OS));
                if (matchValue.Tag == 0)
                {
                    return resolveWarControl(daemons, streams, dlsControl, neonControl, matchValue.ResultValue);
                }
                else
                {
                    return FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>.NewError(matchValue.ErrorValue);
                }
            }
        }
        /// <summary>
        /// Entry of the chain. The caller supplies dlsControl rather than it being looked up here;
        /// the ZetaStarNeon handle found in daemons becomes neonControl for the later steps.
        /// Example: a map holding ZetaStarNeon and WAR but not OS returns
        /// Error(MissingDaemonControl(OS)) and never reaches brq.
        /// </summary>
        internal static FSharpResult<FSharpList<MonitorsWrapper>, ConfigError> brt(FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons, FSharpMap<DaemonType, IActorRef<PubSub.Subscribe<DataStreamer.DataMsg>>> streams, IActorRef<DaemonControl.ControlMsg> dlsControl)
        {
            {
                // ZetaStarNeon is the first requirement, so a map with nothing in it reports that
                // type.
                var matchValue = Result.requireSome<ConfigError, IActorRef<DaemonControl.ControlMsg>>(ConfigError.NewMissingDaemonControl(DaemonType.ZetaStarNeon), daemons.TryFind(DaemonType.ZetaStarNeon));
                if (matchValue.Tag == 0)
                {
                    // The neon handle becomes the neonControl argument of resolveOsControl.
                    return resolveOsControl(daemons, streams, dlsControl, matchValue.ResultValue);
                }
                else
                {
                    return FSharpResult<FSharpList<MonitorsWrapper>, ConfigError>.NewError(matchValue.ErrorValue);
                }
            }
        }
        /// <summary>
        /// Final continuation of the constants chain. It holds every value gathered by earlier
        /// steps, including both DDS frequencies, and receives the parsed low-conductivity
        /// threshold. Invoke makes no further daemon query and returns a completed action.
        /// </summary>
        [System.Serializable]
        internal sealed class OnLowConductivityThreshFunc : FSharpFunc<double, Action<InstrumentConstantsResult>>
        {
            /// <summary>
            /// The constructor sets these fields and Invoke only reads them, so for the same
            /// threshold Invoke builds an equal InstrumentInfo each time.
            /// </summary>
            public double wavelength;
            public double slsAngle;
            public double normalAngle;
            public double backScatterAngle;
            /// <summary>
            /// The array reference is stored as is and later handed to DlsConstants, so that object
            /// shares this array instead of a copy.
            /// </summary>
            public double[] delayTimes;
            public double collectionInterval;
            public string serialNum;
            public string benchSerialNum;
            public string prodModelNum;
            public string neonFirmwareVersion;
            public string dlsFirmwareVersion;
            public string compName;
            public AutoAttenuationConfig attenuationDefaults;
            public bool fanControlEnabled;
            public bool fanControlViewEnabled;
            public ScatteringAngles elsAngles;
            /// <summary>
            /// Raw frequencies from DDS channels 0 and 1. Only their absolute difference reaches
            /// ElsConstants.
            /// </summary>
            public double dds0;
            public double dds1;

            internal OnLowConductivityThreshFunc(double wavelength, double slsAngle, double normalAngle, double backScatterAngle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum, string neonFirmwareVersion, string dlsFirmwareVersion, string compName, AutoAttenuationConfig attenuationDefaults, bool fanControlEnabled, bool fanControlViewEnabled, ScatteringAngles elsAngles, double dds0, double dds1)
            {
                this.wavelength = wavelength;
                this.slsAngle = slsAngle;
                this.normalAngle = normalAngle;
                this.backScatterAngle = backScatterAngle;
                this.delayTimes = delayTimes;
                this.collectionInterval = collectionInterval;
                this.serialNum = serialNum;
                this.benchSerialNum = benchSerialNum;
                this.prodModelNum = prodModelNum;
                this.neonFirmwareVersion = neonFirmwareVersion;
                this.dlsFirmwareVersion = dlsFirmwareVersion;
                this.compName = compName;
                this.attenuationDefaults = attenuationDefaults;
                this.fanControlEnabled = fanControlEnabled;
                this.fanControlViewEnabled = fanControlViewEnabled;
                this.elsAngles = elsAngles;
                this.dds0 = dds0;
                this.dds1 = dds1;
            }

            /// <summary>
            /// Builds one Some value for each subsystem (laser, fan, attenuation, DLS, SLS, ELS).
            /// It wraps the finished InstrumentInfo as a Done action carrying GotConstants, which
            /// ends the action chain.
            /// </summary>
            public override Action<InstrumentConstantsResult> Invoke(double lowConductivityThresh)
            {
                var serialNums = serialNum;
                var benchSerialNums = benchSerialNum;
                var compName = this.compName;
                // Neon firmware is the primary entry and DLS firmware the single extra one. Each
                // is keyed by daemonTypeToIndex of its daemon type.
                var firmwareVersions = new FirmwareVersions(new FirmwareVersion(daemonTypeToIndex(DaemonType.ZetaStarNeon), neonFirmwareVersion), new FirmwareVersion[] { new FirmwareVersion(daemonTypeToIndex(DaemonType.Dls), dlsFirmwareVersion) });
                string prodModelNum = this.prodModelNum;
                // The wavelength class is always ZetastarDefault, whatever the wavelength value.
                FSharpOption<LaserConstants> laser = FSharpOption<LaserConstants>.Some(new LaserConstants(wavelength, WavelengthClass.ZetastarDefault));
                FSharpOption<FanConstants> fan = FSharpOption<FanConstants>.Some(new FanConstants(fanControlEnabled, fanControlViewEnabled));
                // Copies the four target and threshold values of attenuationDefaults into a new
                // AutoAttenuationConfig instead of reusing the captured instance.
                FSharpOption<AutoAttenuationConfig> attenuation = FSharpOption<AutoAttenuationConfig>.Some(new AutoAttenuationConfig(attenuationDefaults.lowerTarget, attenuationDefaults.lowerThreshold, attenuationDefaults.upperTarget, attenuationDefaults.upperThreshold));
                // DLS angles use the Multiple case with a two-entry map, Normal to normalAngle and
                // Backscatter to backScatterAngle. The delay times and collection interval go in
                // unchanged.
                FSharpOption<DlsConstants> dls = FSharpOption<DlsConstants>.Some(new DlsConstants(DlsAngles.NewMultiple(MapModule.OfList<DlsAngle, double>(FSharpList<System.Tuple<DlsAngle, double>>.Cons(new System.Tuple<DlsAngle, double>(DlsAngle.Normal, normalAngle), FSharpList<System.Tuple<DlsAngle, double>>.Cons(new System.Tuple<DlsAngle, double>(DlsAngle.Backscatter, backScatterAngle), FSharpList<System.Tuple<DlsAngle, double>>.Empty)))), delayTimes, collectionInterval));
                // The second SlsConstants argument is a fixed 10.0, not taken from any captured
                // value.
                FSharpOption<SlsConstants> sls = FSharpOption<SlsConstants>.Some(new SlsConstants(slsAngle, 10.0));
                // ELS pitch and yaw come straight from the scattering angles OnElsAnglesFunc
                // received.
                double dsx = elsAngles.pitch;
                double dsy = elsAngles.yaw;
                double dds1 = this.dds1;
                double dds0 = this.dds0;
                // Abs makes the result independent of which channel reads higher. dds0 = 1000 and
                // dds1 = 1250 give 250, swapping them also gives 250, and equal frequencies give
                // 0.
                double distance = System.Math.Abs(dds1 - dds0);
                // The threshold passed to Invoke is the only value here that was not captured in a
                // field.
                FSharpOption<ElsConstants> els = FSharpOption<ElsConstants>.Some(new ElsConstants(dsx, dsy, distance, lowConductivityThresh));
                bool waiveConfigAcceptedSign = false;
                // The two null arguments are None for their FSharpOption slots, and
                // waiveConfigAcceptedSign is always false on this path.
                InstrumentConstants.InstrumentInfo constants = new InstrumentConstants.InstrumentInfo(serialNums, benchSerialNums, compName, firmwareVersions, prodModelNum, laser, fan, attenuation, dls, sls, null, els, waiveConfigAcceptedSign, null);
                return Action<InstrumentConstantsResult>.NewDone(InstrumentConstantsResult.NewGotConstants(constants));
            }
        }
        /// <summary>
        /// Converts the raw LowConductivityThreshold string to a double through the captured
        /// parser, with 0.05 as the default passed to parseWithDefault.
        /// </summary>
        [System.Serializable]
        internal sealed class ParseThresholdFunc : FSharpFunc<string, double>
        {
            /// <summary>
            /// Hidden from debugger views. It holds the option-returning float parser that
            /// OnDds1Func supplies.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpOption<double>> parser;

            internal ParseThresholdFunc(FSharpFunc<string, FSharpOption<double>> parser)
            {
                this.parser = parser;
            }

            public override double Invoke(string valueStr)
            {
                return parseWithDefault(parser, 0.05, valueStr);
            }
        }
        /// <summary>
        /// Fourth continuation: receives the DDS 1 frequency. It is the only step here that reads a
        /// named parameter rather than using a dedicated getter.
        /// </summary>
        [System.Serializable]
        internal sealed class OnDds1Func : FSharpFunc<double, Action<InstrumentConstantsResult>>
        {
            /// <summary>
            /// Holds the daemon handles; only its neon member is queried in this class and in the
            /// other continuations.
            /// </summary>
            public ls<IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>> daemons;
            public double wavelength;
            public double slsAngle;
            public double normalAngle;
            public double backScatterAngle;
            public double[] delayTimes;
            public double collectionInterval;
            public string serialNum;
            public string benchSerialNum;
            public string prodModelNum;
            public string neonFirmwareVersion;
            public string dlsFirmwareVersion;
            public string compName;
            public AutoAttenuationConfig attenuationDefaults;
            public bool fanControlEnabled;
            public bool fanControlViewEnabled;
            public ScatteringAngles elsAngles;
            public double dds0;

            internal OnDds1Func(ls<IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>> daemons, double wavelength, double slsAngle, double normalAngle, double backScatterAngle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum, string neonFirmwareVersion, string dlsFirmwareVersion, string compName, AutoAttenuationConfig attenuationDefaults, bool fanControlEnabled, bool fanControlViewEnabled, ScatteringAngles elsAngles, double dds0)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
                this.slsAngle = slsAngle;
                this.normalAngle = normalAngle;
                this.backScatterAngle = backScatterAngle;
                this.delayTimes = delayTimes;
                this.collectionInterval = collectionInterval;
                this.serialNum = serialNum;
                this.benchSerialNum = benchSerialNum;
                this.prodModelNum = prodModelNum;
                this.neonFirmwareVersion = neonFirmwareVersion;
                this.dlsFirmwareVersion = dlsFirmwareVersion;
                this.compName = compName;
                this.attenuationDefaults = attenuationDefaults;
                this.fanControlEnabled = fanControlEnabled;
                this.fanControlViewEnabled = fanControlViewEnabled;
                this.elsAngles = elsAngles;
                this.dds0 = dds0;
            }

            /// <summary>
            /// Pre-builds the final continuation with both DDS values. It then fetches the
            /// LowConductivityThreshold parameter from neon, maps the string through
            /// ParseThresholdFunc, and binds the resulting double into OnLowConductivityThreshFunc.
            /// </summary>
            public override Action<InstrumentConstantsResult> Invoke(double dds1)
            {
                var buildConstants = new OnLowConductivityThreshFunc(wavelength, slsAngle, normalAngle, backScatterAngle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum, neonFirmwareVersion, dlsFirmwareVersion, compName, attenuationDefaults, fanControlEnabled, fanControlViewEnabled, elsAngles, dds0, dds1);

                // ParseFloatFunc.Instance is a shared parser object, wrapped in a new
                // ParseThresholdFunc on each call.
                var parser = ParseFloatFunc.Instance;
                var parseThreshold = new ParseThresholdFunc(parser);

                // mapAction turns the string action into a double action before bindAction feeds
                // the value on, so the threshold is parsed only after the parameter read
                // completes.
                return bindAction<double, InstrumentConstantsResult>(buildConstants, mapAction(parseThreshold, Common.getParameter(daemons.neon, "LowConductivityThreshold")));
            }
        }
        /// <summary>
        /// Third continuation: receives the DDS 0 frequency and queries DDS channel 1 next.
        /// </summary>
        [System.Serializable]
        internal sealed class OnDds0Func : FSharpFunc<double, Action<InstrumentConstantsResult>>
        {
            public ls<IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>> daemons;
            public double wavelength;
            public double slsAngle;
            public double normalAngle;
            public double backScatterAngle;
            public double[] delayTimes;
            public double collectionInterval;
            public string serialNum;
            public string benchSerialNum;
            public string prodModelNum;
            public string neonFirmwareVersion;
            public string dlsFirmwareVersion;
            public string compName;
            public AutoAttenuationConfig attenuationDefaults;
            public bool fanControlEnabled;
            public bool fanControlViewEnabled;
            public ScatteringAngles elsAngles;

            internal OnDds0Func(ls<IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>> daemons, double wavelength, double slsAngle, double normalAngle, double backScatterAngle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum, string neonFirmwareVersion, string dlsFirmwareVersion, string compName, AutoAttenuationConfig attenuationDefaults, bool fanControlEnabled, bool fanControlViewEnabled, ScatteringAngles elsAngles)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
                this.slsAngle = slsAngle;
                this.normalAngle = normalAngle;
                this.backScatterAngle = backScatterAngle;
                this.delayTimes = delayTimes;
                this.collectionInterval = collectionInterval;
                this.serialNum = serialNum;
                this.benchSerialNum = benchSerialNum;
                this.prodModelNum = prodModelNum;
                this.neonFirmwareVersion = neonFirmwareVersion;
                this.dlsFirmwareVersion = dlsFirmwareVersion;
                this.compName = compName;
                this.attenuationDefaults = attenuationDefaults;
                this.fanControlEnabled = fanControlEnabled;
                this.fanControlViewEnabled = fanControlViewEnabled;
                this.elsAngles = elsAngles;
            }

            public override Action<InstrumentConstantsResult> Invoke(double dds0)
            {
                // Adds dds0 to the captured set so that OnDds1Func can hold both frequencies.
                var onDds1 = new OnDds1Func(daemons, wavelength, slsAngle, normalAngle, backScatterAngle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum, neonFirmwareVersion, dlsFirmwareVersion, compName, attenuationDefaults, fanControlEnabled, fanControlViewEnabled, elsAngles, dds0);

                // Channel index 1 pairs with index 0 in OnElsAnglesFunc; OnDds1Func receives this
                // frequency as dds1.
                return bindAction<double, InstrumentConstantsResult>(onDds1, getDdsFrequency(daemons.neon, 1));
            }
        }
        /// <summary>
        /// Second continuation: receives pitch and yaw as ScatteringAngles and starts the two DDS
        /// frequency reads.
        /// </summary>
        [System.Serializable]
        internal sealed class OnElsAnglesFunc : FSharpFunc<ScatteringAngles, Action<InstrumentConstantsResult>>
        {
            public ls<IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>> daemons;
            public double wavelength;
            public double slsAngle;
            public double normalAngle;
            public double backScatterAngle;
            public double[] delayTimes;
            public double collectionInterval;
            public string serialNum;
            public string benchSerialNum;
            public string prodModelNum;
            public string neonFirmwareVersion;
            public string dlsFirmwareVersion;
            public string compName;
            public AutoAttenuationConfig attenuationDefaults;
            public bool fanControlEnabled;
            public bool fanControlViewEnabled;

            internal OnElsAnglesFunc(ls<IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>> daemons, double wavelength, double slsAngle, double normalAngle, double backScatterAngle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum, string neonFirmwareVersion, string dlsFirmwareVersion, string compName, AutoAttenuationConfig attenuationDefaults, bool fanControlEnabled, bool fanControlViewEnabled)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
                this.slsAngle = slsAngle;
                this.normalAngle = normalAngle;
                this.backScatterAngle = backScatterAngle;
                this.delayTimes = delayTimes;
                this.collectionInterval = collectionInterval;
                this.serialNum = serialNum;
                this.benchSerialNum = benchSerialNum;
                this.prodModelNum = prodModelNum;
                this.neonFirmwareVersion = neonFirmwareVersion;
                this.dlsFirmwareVersion = dlsFirmwareVersion;
                this.compName = compName;
                this.attenuationDefaults = attenuationDefaults;
                this.fanControlEnabled = fanControlEnabled;
                this.fanControlViewEnabled = fanControlViewEnabled;
            }

            public override Action<InstrumentConstantsResult> Invoke(ScatteringAngles elsAngles)
            {
                // Adds elsAngles to the captured set before the first DDS read.
                var onDds0 = new OnDds0Func(daemons, wavelength, slsAngle, normalAngle, backScatterAngle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum, neonFirmwareVersion, dlsFirmwareVersion, compName, attenuationDefaults, fanControlEnabled, fanControlViewEnabled, elsAngles);

                // Channel 0 is read first, and its value becomes dds0 in OnDds0Func.
                return bindAction<double, InstrumentConstantsResult>(onDds0, getDdsFrequency(daemons.neon, 0));
            }
        }
        /// <summary>
        /// Earliest continuation of this chain: receives fanControlViewEnabled and starts the neon
        /// queries by asking for scattering angles. Its fields are the set that every later step
        /// copies forward and extends by one.
        /// </summary>
        [System.Serializable]
        internal sealed class iv : FSharpFunc<bool, Action<InstrumentConstantsResult>>
        {
            public ls<IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>> daemons;
            public double wavelength;
            public double slsAngle;
            public double normalAngle;
            public double backScatterAngle;
            public double[] delayTimes;
            public double collectionInterval;
            public string serialNum;
            public string benchSerialNum;
            public string prodModelNum;
            public string neonFirmwareVersion;
            public string dlsFirmwareVersion;
            public string compName;
            public AutoAttenuationConfig attenuationDefaults;
            public bool fanControlEnabled;

            internal iv(ls<IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>> daemons, double wavelength, double slsAngle, double normalAngle, double backScatterAngle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum, string neonFirmwareVersion, string dlsFirmwareVersion, string compName, AutoAttenuationConfig attenuationDefaults, bool fanControlEnabled)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
                this.slsAngle = slsAngle;
                this.normalAngle = normalAngle;
                this.backScatterAngle = backScatterAngle;
                this.delayTimes = delayTimes;
                this.collectionInterval = collectionInterval;
                this.serialNum = serialNum;
                this.benchSerialNum = benchSerialNum;
                this.prodModelNum = prodModelNum;
                this.neonFirmwareVersion = neonFirmwareVersion;
                this.dlsFirmwareVersion = dlsFirmwareVersion;
                this.compName = compName;
                this.attenuationDefaults = attenuationDefaults;
                this.fanControlEnabled = fanControlEnabled;
            }

            /// <summary>
            /// The received flag joins the captured fields in a new OnElsAnglesFunc, which waits
            /// for the angle query.
            /// </summary>
            public override Action<InstrumentConstantsResult> Invoke(bool fanControlViewEnabled)
            {
                var onElsAngles = new OnElsAnglesFunc(daemons, wavelength, slsAngle, normalAngle, backScatterAngle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum, neonFirmwareVersion, dlsFirmwareVersion, compName, attenuationDefaults, fanControlEnabled, fanControlViewEnabled);

                // getScatteringAngles on the neon handle supplies the value OnElsAnglesFunc
                // receives.
                return bindAction<ScatteringAngles, InstrumentConstantsResult>(onElsAngles, getScatteringAngles(daemons.neon));
            }
        }
        /// <summary>
        /// String-to-bool converter that uses parseBool, with false as the default passed to
        /// parseWithDefault.
        /// </summary>
        [System.Serializable]
        internal sealed class iw : FSharpFunc<string, bool>
        {
            internal iw()
            {
            }

            public override bool Invoke(string valueStr)
            {
                return parseWithDefault(parseBool, false, valueStr);
            }

            /// <summary>
            /// One shared instance is enough because the class has no fields.
            /// </summary>
            internal static readonly iw brv = new iw();
        }
        [System.Serializable]
        internal sealed partial class ix : FSharpFunc<bool, Action<InstrumentConstantsResult>>
        {
            /// <summary>
            /// Holds the same fields as iv except fanControlEnabled.
            /// </summary>
            public ls<IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>, IActorRef<DaemonControl.ControlMsg>> daemons;
            public double wavelength;
            public double slsAngle;
            public double normalAngle;
            public double backScatterAngle;
            public double[] delayTimes;
            public double collectionInterval;
            public string serialNum;
            public string benchSerialNum;
            public string prodModelNum;
            public string neonFirmwareVersion;
            public string dlsFirmwareVersion;
            public string compName;
            public AutoAttenuationConfig attenuationDefaults;
        }
    }
}
