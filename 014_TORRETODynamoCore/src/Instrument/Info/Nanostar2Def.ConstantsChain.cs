/*
 * Collects a set of instrument constants by running daemon queries strictly one after another,
 * then assembles the answers into one InstrumentConstantsResult. Each class is a continuation:
 * Invoke takes one queried value and builds the next continuation. That continuation carries every
 * value gathered so far plus the new one, and RunActions.bindAction binds it to the next query.
 * From OnAngle the order is delay times and collection interval from the DLS daemon, then serial
 * number, bench serial number, production model and neon firmware from the neon daemon, then DLS
 * firmware, then computer name, attenuation defaults and two fan flags from neon.
 * OnFanControlViewEnabled ends the chain with a Done action, and the wavelength comes from whoever
 * constructs OnAngle.
 */
using System;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Dls;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Internal;
using ActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using DaemonRef = Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>;


namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class Nanostar2Def
    {
        /// <summary>
        /// Final link of the chain: it holds the twelve values gathered by the earlier steps and,
        /// once the FanControlViewEnabled flag arrives, builds the finished result without issuing
        /// any further daemon query.
        /// </summary>
        [Serializable]
        internal sealed class OnFanControlViewEnabled : FSharpFunc<bool, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {
            /// <summary>
            /// These fields are filled once by the constructor and only read by Invoke; delayTimes
            /// is the same array reference that was handed down through every earlier step.
            /// </summary>
            public double wavelength;
            public double angle;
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
            /// <summary>
            /// Called from OnFanControlEnabled.Invoke, which forwards its own eleven fields plus
            /// the parsed FanControlEnabled flag it was invoked with.
            /// </summary>
            internal OnFanControlViewEnabled(double wavelength, double angle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum, string neonFirmwareVersion, string dlsFirmwareVersion, string compName, AutoAttenuationConfig attenuationDefaults, bool fanControlEnabled)
            {
                this.wavelength = wavelength;
                this.angle = angle;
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
            /// Returns a Done action instead of binding another query, so the whole bind chain
            /// started at OnAngle resolves to this GotConstants value.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(bool fanControlViewEnabled)
            {
                // The neon firmware version becomes the primary entry, tagged with the neon daemon
                // type's index, and the DLS version is the single element of the extra array,
                // tagged with the DLS index. The same angle feeds both the single DLS angle and
                // the SLS constants. The attenuation config is rebuilt from its four fields into a
                // new instance, so the result does not hold the object returned by the attenuation
                // query.
                return ActionTypes.Action<Types.InstrumentConstantsResult>.NewDone(Types.InstrumentConstantsResult.NewGotConstants(new InstrumentConstants.InstrumentInfo(serialNum, benchSerialNum, compName, new InstrumentConstants.FirmwareVersions(new InstrumentConstants.FirmwareVersion(daemonTypeToIndex(DaemonTypes.DaemonType.Nanostar2Neon), neonFirmwareVersion), new InstrumentConstants.FirmwareVersion[1]
                {
                new InstrumentConstants.FirmwareVersion(daemonTypeToIndex(DaemonTypes.DaemonType.Dls), dlsFirmwareVersion)
                }), prodModelNum, FSharpOption<InstrumentConstants.LaserConstants>.Some(new InstrumentConstants.LaserConstants(wavelength, InstrumentConstants.WavelengthClass.Nanostar2Default)), FSharpOption<InstrumentConstants.FanConstants>.Some(new InstrumentConstants.FanConstants(fanControlEnabled, fanControlViewEnabled)), FSharpOption<AutoAttenuationConfig>.Some(new AutoAttenuationConfig(attenuationDefaults.lowerTarget, attenuationDefaults.lowerThreshold, attenuationDefaults.upperTarget, attenuationDefaults.upperThreshold)), FSharpOption<InstrumentConstants.DlsConstants>.Some(new InstrumentConstants.DlsConstants(InstrumentConstants.DlsAngles.NewSingle(angle), delayTimes, collectionInterval)), FSharpOption<InstrumentConstants.SlsConstants>.Some(new InstrumentConstants.SlsConstants(angle, 10.0)), null, null, false, null)));
            }
        }

        /// <summary>
        /// Converts the raw FanControlViewEnabled parameter text to a bool by calling
        /// parseWithDefault with parseBool and false as the default value.
        /// </summary>
        [Serializable]
        internal sealed class ParseFanControlViewEnabled : FSharpFunc<string, bool>
        {
            public override bool Invoke(string valueStr)
            {
                return parseWithDefault<string, bool>(parseBool, false, valueStr);
            }

            /// <summary>
            /// A single shared instance is enough because the class has no fields;
            /// OnFanControlEnabled reuses it on every run of the chain.
            /// </summary>
            internal static readonly ParseFanControlViewEnabled Instance = new ParseFanControlViewEnabled();
        }

        /// <summary>
        /// Second-to-last step: receives the parsed FanControlEnabled flag, then asks the neon
        /// daemon for the FanControlViewEnabled parameter.
        /// </summary>
        [Serializable]
        internal sealed class OnFanControlEnabled : FSharpFunc<bool, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {
            /// <summary>
            /// Daemon references shared by every step except the last; this class reads only the
            /// neon member.
            /// </summary>
            public ls<DaemonRef, DaemonRef, DaemonRef> daemons;

            public double wavelength;

            public double angle;

            public double[] delayTimes;

            public double collectionInterval;

            public string serialNum;

            public string benchSerialNum;

            public string prodModelNum;

            public string neonFirmwareVersion;

            public string dlsFirmwareVersion;

            public string compName;

            public AutoAttenuationConfig attenuationDefaults;
            internal OnFanControlEnabled(ls<DaemonRef, DaemonRef, DaemonRef> daemons, double wavelength, double angle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum, string neonFirmwareVersion, string dlsFirmwareVersion, string compName, AutoAttenuationConfig attenuationDefaults)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
                this.angle = angle;
                this.delayTimes = delayTimes;
                this.collectionInterval = collectionInterval;
                this.serialNum = serialNum;
                this.benchSerialNum = benchSerialNum;
                this.prodModelNum = prodModelNum;
                this.neonFirmwareVersion = neonFirmwareVersion;
                this.dlsFirmwareVersion = dlsFirmwareVersion;
                this.compName = compName;
                this.attenuationDefaults = attenuationDefaults;
            }
            /// <summary>
            /// The invoked flag is stored in the new OnFanControlViewEnabled rather than here, so
            /// both fan flags end up side by side in FanConstants.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(bool fanControlEnabled)
            {
                // The parameter query yields a string, so mapAction first runs it through
                // ParseFanControlViewEnabled, and bindAction then receives a bool-producing action
                // that matches the continuation's input type.
                return RunActions.bindAction(new OnFanControlViewEnabled(wavelength, angle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum, neonFirmwareVersion, dlsFirmwareVersion, compName, attenuationDefaults, fanControlEnabled), Actions.mapAction(ParseFanControlViewEnabled.Instance, Common.getParameter(daemons.neon, "FanControlViewEnabled")));
            }
        }

        /// <summary>
        /// Same parsing as ParseFanControlViewEnabled, also with false as the default, kept as its
        /// own stateless class for the FanControlEnabled parameter.
        /// </summary>
        [Serializable]
        internal sealed class ParseFanControlEnabled : FSharpFunc<string, bool>
        {
            public override bool Invoke(string valueStr)
            {
                return parseWithDefault<string, bool>(parseBool, false, valueStr);
            }

            /// <summary>
            /// Shared stateless instance used by OnAttenuationDefaults on each run.
            /// </summary>
            internal static readonly ParseFanControlEnabled Instance = new ParseFanControlEnabled();
        }

        /// <summary>
        /// Receives the automatic attenuation defaults and then reads the FanControlEnabled
        /// parameter from the neon daemon.
        /// </summary>
        [Serializable]
        internal sealed class OnAttenuationDefaults : FSharpFunc<AutoAttenuationConfig, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {
            public ls<DaemonRef, DaemonRef, DaemonRef> daemons;

            public double wavelength;

            public double angle;

            public double[] delayTimes;

            public double collectionInterval;

            public string serialNum;

            public string benchSerialNum;

            public string prodModelNum;

            public string neonFirmwareVersion;

            public string dlsFirmwareVersion;

            public string compName;
            internal OnAttenuationDefaults(ls<DaemonRef, DaemonRef, DaemonRef> daemons, double wavelength, double angle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum, string neonFirmwareVersion, string dlsFirmwareVersion, string compName)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
                this.angle = angle;
                this.delayTimes = delayTimes;
                this.collectionInterval = collectionInterval;
                this.serialNum = serialNum;
                this.benchSerialNum = benchSerialNum;
                this.prodModelNum = prodModelNum;
                this.neonFirmwareVersion = neonFirmwareVersion;
                this.dlsFirmwareVersion = dlsFirmwareVersion;
                this.compName = compName;
            }
            /// <summary>
            /// Passes the queried AutoAttenuationConfig unchanged into the next continuation; its
            /// four target and threshold fields are copied into a new config only at the end of the
            /// chain.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(AutoAttenuationConfig attenuationDefaults)
            {
                // As with the view flag, the string answer is mapped to a bool before binding; the
                // parameter key is passed verbatim, so changing it changes which neon parameter is
                // read.
                return RunActions.bindAction(new OnFanControlEnabled(daemons, wavelength, angle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum, neonFirmwareVersion, dlsFirmwareVersion, compName, attenuationDefaults), Actions.mapAction(ParseFanControlEnabled.Instance, Common.getParameter(daemons.neon, "FanControlEnabled")));
            }
        }

        /// <summary>
        /// Receives the computer name reported through the neon daemon, then requests the automatic
        /// attenuation defaults from that same daemon.
        /// </summary>
        [Serializable]
        internal sealed class OnComputerName : FSharpFunc<string, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {
            public ls<DaemonRef, DaemonRef, DaemonRef> daemons;

            public double wavelength;

            public double angle;

            public double[] delayTimes;

            public double collectionInterval;

            public string serialNum;

            public string benchSerialNum;

            public string prodModelNum;

            public string neonFirmwareVersion;

            public string dlsFirmwareVersion;

            internal OnComputerName(ls<DaemonRef, DaemonRef, DaemonRef> daemons, double wavelength, double angle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum, string neonFirmwareVersion, string dlsFirmwareVersion)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
                this.angle = angle;
                this.delayTimes = delayTimes;
                this.collectionInterval = collectionInterval;
                this.serialNum = serialNum;
                this.benchSerialNum = benchSerialNum;
                this.prodModelNum = prodModelNum;
                this.neonFirmwareVersion = neonFirmwareVersion;
                this.dlsFirmwareVersion = dlsFirmwareVersion;
            }
            /// <summary>
            /// Adds compName to the ten values it already holds and hands all eleven to
            /// OnAttenuationDefaults.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(string compName)
            {
                // The attenuation query already produces an AutoAttenuationConfig, so unlike the
                // two fan parameters no mapAction step is needed before binding.
                return RunActions.bindAction(new OnAttenuationDefaults(daemons, wavelength, angle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum, neonFirmwareVersion, dlsFirmwareVersion, compName), Actions.Attenuation.getAutoAttenuationDefaults(daemons.neon));
            }
        }

        /// <summary>
        /// Receives the DLS firmware version and then asks the neon daemon for the computer name.
        /// </summary>
        [Serializable]
        internal sealed class OnDlsFirmwareVersion : FSharpFunc<string, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {
            public ls<DaemonRef, DaemonRef, DaemonRef> daemons;

            public double wavelength;

            public double angle;

            public double[] delayTimes;

            public double collectionInterval;

            public string serialNum;

            public string benchSerialNum;

            public string prodModelNum;

            public string neonFirmwareVersion;

            internal OnDlsFirmwareVersion(ls<DaemonRef, DaemonRef, DaemonRef> daemons, double wavelength, double angle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum, string neonFirmwareVersion)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
                this.angle = angle;
                this.delayTimes = delayTimes;
                this.collectionInterval = collectionInterval;
                this.serialNum = serialNum;
                this.benchSerialNum = benchSerialNum;
                this.prodModelNum = prodModelNum;
                this.neonFirmwareVersion = neonFirmwareVersion;
            }
            /// <summary>
            /// By this point both firmware versions are known, so the next continuation carries
            /// nine queried values plus the daemon references.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(string dlsFirmwareVersion)
            {
                // The computer name is requested from the neon daemon, not the DLS one, even
                // though the previous query went to DLS.
                return RunActions.bindAction(new OnComputerName(daemons, wavelength, angle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum, neonFirmwareVersion, dlsFirmwareVersion), Common.getComputerName(daemons.neon));
            }
        }

        /// <summary>
        /// Receives the neon firmware version and then queries the DLS daemon for its firmware
        /// version; the two versions are kept in separate fields so the final step can tag each
        /// with its own daemon index.
        /// </summary>
        [Serializable]
        internal sealed class OnNeonFirmwareVersion : FSharpFunc<string, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {
            internal OnNeonFirmwareVersion(ls<DaemonRef, DaemonRef, DaemonRef> daemons, double wavelength, double angle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
                this.angle = angle;
                this.delayTimes = delayTimes;
                this.collectionInterval = collectionInterval;
                this.serialNum = serialNum;
                this.benchSerialNum = benchSerialNum;
                this.prodModelNum = prodModelNum;
            }
            /// <summary>
            /// Each step's query is issued only after the previous answer arrives, so the firmware
            /// requests go to neon first and DLS second.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(string neonFirmwareVersion)
            {
                return RunActions.bindAction(new OnDlsFirmwareVersion(daemons, wavelength, angle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum, neonFirmwareVersion), Common.getFirmwareVersion(daemons.dls));
            }

            /// <summary>
            /// Fields are declared after the methods in this class; their position has no effect on
            /// behaviour.
            /// </summary>
            public ls<DaemonRef, DaemonRef, DaemonRef> daemons;

            public double wavelength;

            public double angle;

            public double[] delayTimes;

            public double collectionInterval;

            public string serialNum;

            public string benchSerialNum;

            public string prodModelNum;
        }

        /// <summary>
        /// Receives the production model string read from the neon daemon's "Production Model"
        /// parameter, then asks neon for its firmware version.
        /// </summary>
        [Serializable]
        internal sealed class OnProductionModel : FSharpFunc<string, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {
            internal OnProductionModel(ls<DaemonRef, DaemonRef, DaemonRef> daemons, double wavelength, double angle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
                this.angle = angle;
                this.delayTimes = delayTimes;
                this.collectionInterval = collectionInterval;
                this.serialNum = serialNum;
                this.benchSerialNum = benchSerialNum;
            }
            /// <summary>
            /// prodModelNum is appended to the six values already held; the next step,
            /// OnNeonFirmwareVersion, takes all seven plus daemons.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(string prodModelNum)
            {
                return RunActions.bindAction(new OnNeonFirmwareVersion(daemons, wavelength, angle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum), Common.getFirmwareVersion(daemons.neon));
            }

            public ls<DaemonRef, DaemonRef, DaemonRef> daemons;

            public double wavelength;

            public double angle;

            public double[] delayTimes;

            public double collectionInterval;

            public string serialNum;

            public string benchSerialNum;
        }

        /// <summary>
        /// Receives the optical bench serial number and then reads the "Production Model" parameter
        /// from the neon daemon.
        /// </summary>
        [Serializable]
        internal sealed class OnBenchSerialNumber : FSharpFunc<string, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {
            internal OnBenchSerialNumber(ls<DaemonRef, DaemonRef, DaemonRef> daemons, double wavelength, double angle, double[] delayTimes, double collectionInterval, string serialNum)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
                this.angle = angle;
                this.delayTimes = delayTimes;
                this.collectionInterval = collectionInterval;
                this.serialNum = serialNum;
            }
            /// <summary>
            /// The key "Production Model" contains a space and is passed verbatim, so it differs in
            /// form from the "SerialNumber" key used two steps earlier.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(string benchSerialNum)
            {
                return RunActions.bindAction(new OnProductionModel(daemons, wavelength, angle, delayTimes, collectionInterval, serialNum, benchSerialNum), Common.getParameter(daemons.neon, "Production Model"));
            }

            public ls<DaemonRef, DaemonRef, DaemonRef> daemons;

            public double wavelength;

            public double angle;

            public double[] delayTimes;

            public double collectionInterval;

            public string serialNum;
        }

        /// <summary>
        /// Receives the instrument serial number and then reads the optical bench serial number
        /// parameter from the neon daemon.
        /// </summary>
        [Serializable]

        internal sealed class OnSerialNumber : FSharpFunc<string, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {

            internal OnSerialNumber(ls<DaemonRef, DaemonRef, DaemonRef> daemons, double wavelength, double angle, double[] delayTimes, double collectionInterval)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
                this.angle = angle;
                this.delayTimes = delayTimes;
                this.collectionInterval = collectionInterval;
            }
            /// <summary>
            /// Example of how values accumulate: built with daemons, wavelength, angle, delayTimes
            /// and collectionInterval, this step adds serialNum and builds OnBenchSerialNumber with
            /// all six.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(string serialNum)
            {
                return RunActions.bindAction(new OnBenchSerialNumber(daemons, wavelength, angle, delayTimes, collectionInterval, serialNum), Common.getParameter(daemons.neon, "Optical Bench Serial Number"));
            }

            public ls<DaemonRef, DaemonRef, DaemonRef> daemons;

            public double wavelength;

            public double angle;

            public double[] delayTimes;

            public double collectionInterval;
        }

        /// <summary>
        /// Receives the collection interval from the DLS daemon and switches to the neon daemon for
        /// the "SerialNumber" parameter.
        /// </summary>
        [Serializable]

        internal sealed class OnCollectionInterval : FSharpFunc<double, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {

            internal OnCollectionInterval(ls<DaemonRef, DaemonRef, DaemonRef> daemons, double wavelength, double angle, double[] delayTimes)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
                this.angle = angle;
                this.delayTimes = delayTimes;
            }
            /// <summary>
            /// This is the point where the chain moves from DLS queries to neon queries; the values
            /// gathered so far travel on unchanged.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(double collectionInterval)
            {
                return RunActions.bindAction(new OnSerialNumber(daemons, wavelength, angle, delayTimes, collectionInterval), Common.getParameter(daemons.neon, "SerialNumber"));
            }

            public ls<DaemonRef, DaemonRef, DaemonRef> daemons;

            public double wavelength;

            public double angle;

            public double[] delayTimes;
        }

        /// <summary>
        /// Receives the delay times array from the DLS daemon and then requests the collection
        /// interval from the same daemon.
        /// </summary>
        [Serializable]

        internal sealed class OnDelayTimes : FSharpFunc<double[], ActionTypes.Action<Types.InstrumentConstantsResult>>
        {

            internal OnDelayTimes(ls<DaemonRef, DaemonRef, DaemonRef> daemons, double wavelength, double angle)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
                this.angle = angle;
            }
            /// <summary>
            /// The delayTimes array is stored by reference in the next continuation, so whatever
            /// array getDelayTimes produced is the one finally passed to DlsConstants.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(double[] delayTimes)
            {
                return RunActions.bindAction(new OnCollectionInterval(daemons, wavelength, angle, delayTimes), Common.getCollectionInterval(daemons.dls));
            }

            public ls<DaemonRef, DaemonRef, DaemonRef> daemons;

            public double wavelength;

            public double angle;
        }

        /// <summary>
        /// Entry point of the chain: it is constructed with the daemon references and a wavelength,
        /// and it is invoked with the angle.
        /// </summary>
        [Serializable]

        internal sealed class OnAngle : FSharpFunc<double, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {

            internal OnAngle(ls<DaemonRef, DaemonRef, DaemonRef> daemons, double wavelength)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
            }
            /// <summary>
            /// Starts the query sequence by binding OnDelayTimes to getDelayTimes on the DLS
            /// daemon; the action returned here represents the whole chain down to the final Done.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(double angle)
            {
                return RunActions.bindAction(new OnDelayTimes(daemons, wavelength, angle), getDelayTimes(daemons.dls));
            }

            public ls<DaemonRef, DaemonRef, DaemonRef> daemons;

            public double wavelength;
        }

        /// <summary>
        /// Wraps parseFloat as an F# function object so it can be passed wherever an FSharpFunc
        /// from string to an optional double is expected.
        /// </summary>
        [Serializable]
        internal sealed class ParseDouble : FSharpFunc<string, FSharpOption<double>>
        {
            public override FSharpOption<double> Invoke(string s)
            {
                return parseFloat(s);
            }

            /// <summary>
            /// Shared stateless instance, so callers need not allocate a new parser each time.
            /// </summary>
            internal static readonly ParseDouble Instance = new ParseDouble();
        }
    }
}
