/*
 * Builds one chained daemon action that collects instrument constants by querying the neon and dls
 * daemons one value at a time. Each closure class takes the value produced by the previous action,
 * stores it alongside everything gathered so far, and passes itself to bindAction together with
 * the next query. The chain starts at WithNormalAngle, which parses the back scatter angle from a
 * string array, and goes on through delay times, collection interval, serial numbers, model, both
 * firmware versions, computer name, attenuation defaults and the fan control flags. At the end, ix
 * hands fifteen collected values to the final step. The order of the queries is fixed by which
 * class each Invoke constructs, so moving a query means changing two adjacent classes.
 */
namespace TORRETO.DynamoCore.Instrument.Info;

using Microsoft.FSharp.Core;
using global::TORRETO.DynamoCore.Daemon;
using DaemonActions = global::TORRETO.DynamoCore.Daemon.DaemonActions;
using AutoAttenuationConfig = global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationConfig;
using Daemons = ls<global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>, global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>, global::Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>>;
using InfoAction = global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult>;

internal static partial class ZetaStarDef
{
    internal sealed partial class ix : FSharpFunc<bool, InfoAction>
    {
        /// <summary>
        /// Captures daemons plus the thirteen values collected by the earlier links and the
        /// attenuation defaults, fourteen in all, so that Invoke can pass them on unchanged.
        /// </summary>
        internal ix(Daemons daemons, double wavelength, double slsAngle, double normalAngle, double backScatterAngle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum, string neonFirmwareVersion, string dlsFirmwareVersion, string compName, AutoAttenuationConfig attenuationDefaults)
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
        }

        /// <summary>
        /// Receives the bool produced from the FanControlEnabled parameter. It then asks the neon
        /// daemon for FanControlViewEnabled, turns that text into a bool through
        /// mapAction&lt;string, bool&gt;, and binds the result into iv. Together with
        /// fanControlEnabled, iv receives fifteen values.
        /// </summary>
        public override InfoAction Invoke(bool fanControlEnabled)
        {
            return DaemonActions.RunActions.bindAction<bool, Types.InstrumentConstantsResult>(
                new iv(daemons, wavelength, slsAngle, normalAngle, backScatterAngle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum, neonFirmwareVersion, dlsFirmwareVersion, compName, attenuationDefaults, fanControlEnabled),
                DaemonActions.Actions.mapAction<string, bool>(
                    iw.brv,
                    DaemonActions.Actions.Common.getParameter(daemons.neon, "FanControlViewEnabled")));
        }
    }

    /// <summary>
    /// Turns the raw FanControlEnabled parameter text from the neon daemon into the bool that
    /// WithAttenuationDefaults binds into ix.
    /// </summary>
    [System.Serializable]
    internal sealed class FanControlEnabledParser : FSharpFunc<string, bool>
    {
        internal FanControlEnabledParser()
        {
        }

        public override bool Invoke(string valueStr)
        {
            // Passes parseBool as the parser and false as the default to parseWithDefault, so the
            // flag has a defined value even when the text does not parse as a bool.
            return DaemonActions.Actions.Internal.parseWithDefault<string, bool>(DaemonActions.Actions.Internal.parseBool, false, valueStr);
        }

        /// <summary>
        /// Holds no state, so a single shared instance is reused for every chain instead of
        /// allocating one per query.
        /// </summary>
        internal static readonly FanControlEnabledParser Instance = new FanControlEnabledParser();
    }

    /// <summary>
    /// Link that receives the auto attenuation defaults from the neon daemon and goes on to query
    /// the FanControlEnabled parameter. This is the last link before ix.
    /// </summary>
    [System.Serializable]
    internal sealed class WithAttenuationDefaults : FSharpFunc<AutoAttenuationConfig, InfoAction>
    {
        /// <summary>
        /// The constructor fills these public fields once. Invoke reads them only to forward them
        /// to the next link.
        /// </summary>
        public Daemons daemons;
        public double wavelength;
        public double slsAngle;
        public double normalAngle;
        public double backScatterAngle;
        /// <summary>
        /// Holds the same array reference returned by the delay times query, passed along rather
        /// than copied at every link. A change to its elements would therefore show in every later
        /// link.
        /// </summary>
        public double[] delayTimes;
        public double collectionInterval;
        public string serialNum;
        public string benchSerialNum;
        public string prodModelNum;
        public string neonFirmwareVersion;
        public string dlsFirmwareVersion;
        public string compName;

        internal WithAttenuationDefaults(Daemons daemons, double wavelength, double slsAngle, double normalAngle, double backScatterAngle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum, string neonFirmwareVersion, string dlsFirmwareVersion, string compName)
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
        }

        /// <summary>
        /// The query result is plain text, so it goes through mapAction with
        /// FanControlEnabledParser before bindAction passes it as a bool to ix along with the
        /// attenuation defaults.
        /// </summary>
        public override InfoAction Invoke(AutoAttenuationConfig attenuationDefaults)
        {
            return DaemonActions.RunActions.bindAction<bool, Types.InstrumentConstantsResult>(
                new ix(daemons, wavelength, slsAngle, normalAngle, backScatterAngle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum, neonFirmwareVersion, dlsFirmwareVersion, compName, attenuationDefaults),
                DaemonActions.Actions.mapAction<string, bool>(
                    FanControlEnabledParser.Instance,
                    DaemonActions.Actions.Common.getParameter(daemons.neon, "FanControlEnabled")));
        }
    }

    /// <summary>
    /// Link that receives the computer name reported by the neon daemon and then requests the neon
    /// daemon's auto attenuation defaults.
    /// </summary>
    [System.Serializable]
    internal sealed class WithComputerName : FSharpFunc<string, InfoAction>
    {
        public Daemons daemons;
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

        internal WithComputerName(Daemons daemons, double wavelength, double slsAngle, double normalAngle, double backScatterAngle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum, string neonFirmwareVersion, string dlsFirmwareVersion)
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
        }

        /// <summary>
        /// Here bindAction is typed on AutoAttenuationConfig rather than string, because
        /// getAutoAttenuationDefaults yields a structured config rather than parameter text.
        /// </summary>
        public override InfoAction Invoke(string compName)
        {
            return DaemonActions.RunActions.bindAction<AutoAttenuationConfig, Types.InstrumentConstantsResult>(
                new WithAttenuationDefaults(daemons, wavelength, slsAngle, normalAngle, backScatterAngle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum, neonFirmwareVersion, dlsFirmwareVersion, compName),
                DaemonActions.Actions.Attenuation.getAutoAttenuationDefaults(daemons.neon));
        }
    }

    /// <summary>
    /// Link that receives the dls firmware version and then asks the neon daemon for the computer
    /// name.
    /// </summary>
    [System.Serializable]
    internal sealed class WithDlsFirmwareVersion : FSharpFunc<string, InfoAction>
    {
        public Daemons daemons;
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

        internal WithDlsFirmwareVersion(Daemons daemons, double wavelength, double slsAngle, double normalAngle, double backScatterAngle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum, string neonFirmwareVersion)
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
        }

        /// <summary>
        /// After this link, dlsFirmwareVersion is fixed in the captured state. Only the computer
        /// name, attenuation defaults and fan flags remain to be fetched.
        /// </summary>
        public override InfoAction Invoke(string dlsFirmwareVersion)
        {
            return DaemonActions.RunActions.bindAction<string, Types.InstrumentConstantsResult>(
                new WithComputerName(daemons, wavelength, slsAngle, normalAngle, backScatterAngle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum, neonFirmwareVersion, dlsFirmwareVersion),
                DaemonActions.Actions.Common.getComputerName(daemons.neon));
        }
    }

    /// <summary>
    /// Link that receives the neon firmware version and then queries the firmware version of the
    /// other daemon, dls.
    /// </summary>
    [System.Serializable]
    internal sealed class WithNeonFirmwareVersion : FSharpFunc<string, InfoAction>
    {
        public Daemons daemons;
        public double wavelength;
        public double slsAngle;
        public double normalAngle;
        public double backScatterAngle;
        public double[] delayTimes;
        public double collectionInterval;
        public string serialNum;
        public string benchSerialNum;
        public string prodModelNum;

        internal WithNeonFirmwareVersion(Daemons daemons, double wavelength, double slsAngle, double normalAngle, double backScatterAngle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum, string prodModelNum)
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
        }

        /// <summary>
        /// The same getFirmwareVersion query is issued against daemons.dls here, whereas the
        /// previous link issued it against daemons.neon. Swapping the two targets would swap which
        /// version lands in neonFirmwareVersion and dlsFirmwareVersion.
        /// </summary>
        public override InfoAction Invoke(string neonFirmwareVersion)
        {
            return DaemonActions.RunActions.bindAction<string, Types.InstrumentConstantsResult>(
                new WithDlsFirmwareVersion(daemons, wavelength, slsAngle, normalAngle, backScatterAngle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum, neonFirmwareVersion),
                DaemonActions.Actions.Common.getFirmwareVersion(daemons.dls));
        }
    }

    /// <summary>
    /// Link that receives the production model text and then asks the neon daemon for its firmware
    /// version.
    /// </summary>
    [System.Serializable]
    internal sealed class WithProdModelNum : FSharpFunc<string, InfoAction>
    {
        public Daemons daemons;
        public double wavelength;
        public double slsAngle;
        public double normalAngle;
        public double backScatterAngle;
        public double[] delayTimes;
        public double collectionInterval;
        public string serialNum;
        public string benchSerialNum;

        internal WithProdModelNum(Daemons daemons, double wavelength, double slsAngle, double normalAngle, double backScatterAngle, double[] delayTimes, double collectionInterval, string serialNum, string benchSerialNum)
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
        }

        /// <summary>
        /// WithNeonFirmwareVersion takes the result of this getFirmwareVersion(daemons.neon) call
        /// as its argument, so the daemon chosen here determines what that field holds.
        /// </summary>
        public override InfoAction Invoke(string prodModelNum)
        {
            return DaemonActions.RunActions.bindAction<string, Types.InstrumentConstantsResult>(
                new WithNeonFirmwareVersion(daemons, wavelength, slsAngle, normalAngle, backScatterAngle, delayTimes, collectionInterval, serialNum, benchSerialNum, prodModelNum),
                DaemonActions.Actions.Common.getFirmwareVersion(daemons.neon));
        }
    }

    /// <summary>
    /// Link that receives the optical bench serial number and then reads the neon parameter named
    /// "Production Model".
    /// </summary>
    [System.Serializable]
    internal sealed class WithBenchSerialNum : FSharpFunc<string, InfoAction>
    {
        public Daemons daemons;
        public double wavelength;
        public double slsAngle;
        public double normalAngle;
        public double backScatterAngle;
        public double[] delayTimes;
        public double collectionInterval;
        public string serialNum;

        internal WithBenchSerialNum(Daemons daemons, double wavelength, double slsAngle, double normalAngle, double backScatterAngle, double[] delayTimes, double collectionInterval, string serialNum)
        {
            this.daemons = daemons;
            this.wavelength = wavelength;
            this.slsAngle = slsAngle;
            this.normalAngle = normalAngle;
            this.backScatterAngle = backScatterAngle;
            this.delayTimes = delayTimes;
            this.collectionInterval = collectionInterval;
            this.serialNum = serialNum;
        }

        /// <summary>
        /// Parameter names are passed as literal keys and differ in style: "Production Model" and
        /// "Optical Bench Serial Number" contain spaces, while "SerialNumber" and
        /// "FanControlEnabled" do not. Each key must match its name exactly.
        /// </summary>
        public override InfoAction Invoke(string benchSerialNum)
        {
            return DaemonActions.RunActions.bindAction<string, Types.InstrumentConstantsResult>(
                new WithProdModelNum(daemons, wavelength, slsAngle, normalAngle, backScatterAngle, delayTimes, collectionInterval, serialNum, benchSerialNum),
                DaemonActions.Actions.Common.getParameter(daemons.neon, "Production Model"));
        }
    }

    /// <summary>
    /// Link that receives the value of the neon "SerialNumber" parameter and then reads "Optical
    /// Bench Serial Number" from the same daemon.
    /// </summary>
    [System.Serializable]
    internal sealed class WithSerialNum : FSharpFunc<string, InfoAction>
    {
        public Daemons daemons;
        public double wavelength;
        public double slsAngle;
        public double normalAngle;
        public double backScatterAngle;
        public double[] delayTimes;
        public double collectionInterval;

        internal WithSerialNum(Daemons daemons, double wavelength, double slsAngle, double normalAngle, double backScatterAngle, double[] delayTimes, double collectionInterval)
        {
            this.daemons = daemons;
            this.wavelength = wavelength;
            this.slsAngle = slsAngle;
            this.normalAngle = normalAngle;
            this.backScatterAngle = backScatterAngle;
            this.delayTimes = delayTimes;
            this.collectionInterval = collectionInterval;
        }

        /// <summary>
        /// The string passed in here becomes serialNum for every later link. None of the links in
        /// this file changes it after capture.
        /// </summary>
        public override InfoAction Invoke(string serialNum)
        {
            return DaemonActions.RunActions.bindAction<string, Types.InstrumentConstantsResult>(
                new WithBenchSerialNum(daemons, wavelength, slsAngle, normalAngle, backScatterAngle, delayTimes, collectionInterval, serialNum),
                DaemonActions.Actions.Common.getParameter(daemons.neon, "Optical Bench Serial Number"));
        }
    }

    /// <summary>
    /// Link that receives the collection interval reported by the dls daemon and then starts the
    /// run of neon parameter reads with "SerialNumber".
    /// </summary>
    [System.Serializable]
    internal sealed class WithCollectionInterval : FSharpFunc<double, InfoAction>
    {
        public Daemons daemons;
        public double wavelength;
        public double slsAngle;
        public double normalAngle;
        public double backScatterAngle;
        public double[] delayTimes;

        internal WithCollectionInterval(Daemons daemons, double wavelength, double slsAngle, double normalAngle, double backScatterAngle, double[] delayTimes)
        {
            this.daemons = daemons;
            this.wavelength = wavelength;
            this.slsAngle = slsAngle;
            this.normalAngle = normalAngle;
            this.backScatterAngle = backScatterAngle;
            this.delayTimes = delayTimes;
        }

        /// <summary>
        /// From this link onward the chain switches from dls queries to neon queries, except for
        /// the dls firmware version read two links before the computer name.
        /// </summary>
        public override InfoAction Invoke(double collectionInterval)
        {
            return DaemonActions.RunActions.bindAction<string, Types.InstrumentConstantsResult>(
                new WithSerialNum(daemons, wavelength, slsAngle, normalAngle, backScatterAngle, delayTimes, collectionInterval),
                DaemonActions.Actions.Common.getParameter(daemons.neon, "SerialNumber"));
        }
    }

    /// <summary>
    /// Link that receives the delay times array from the dls daemon and then requests the dls
    /// collection interval.
    /// </summary>
    [System.Serializable]
    internal sealed class WithDelayTimes : FSharpFunc<double[], InfoAction>
    {
        public Daemons daemons;
        public double wavelength;
        public double slsAngle;
        public double normalAngle;
        public double backScatterAngle;

        internal WithDelayTimes(Daemons daemons, double wavelength, double slsAngle, double normalAngle, double backScatterAngle)
        {
            this.daemons = daemons;
            this.wavelength = wavelength;
            this.slsAngle = slsAngle;
            this.normalAngle = normalAngle;
            this.backScatterAngle = backScatterAngle;
        }

        /// <summary>
        /// getCollectionInterval yields a double directly, so no parsing step sits between the
        /// query and WithCollectionInterval.
        /// </summary>
        public override InfoAction Invoke(double[] delayTimes)
        {
            return DaemonActions.RunActions.bindAction<double, Types.InstrumentConstantsResult>(
                new WithCollectionInterval(daemons, wavelength, slsAngle, normalAngle, backScatterAngle, delayTimes),
                DaemonActions.Actions.Common.getCollectionInterval(daemons.dls));
        }
    }

    /// <summary>
    /// Link that holds the parsed back scatter angle and then requests the delay times from the dls
    /// daemon.
    /// </summary>
    [System.Serializable]
    internal sealed class WithBackScatterAngle : FSharpFunc<double, InfoAction>
    {
        public Daemons daemons;
        public double wavelength;
        public double slsAngle;
        public double normalAngle;

        internal WithBackScatterAngle(Daemons daemons, double wavelength, double slsAngle, double normalAngle)
        {
            this.daemons = daemons;
            this.wavelength = wavelength;
            this.slsAngle = slsAngle;
            this.normalAngle = normalAngle;
        }

        /// <summary>
        /// The result type switches to double[] here, which is why bindAction is instantiated with
        /// double[] and the next link is an FSharpFunc&lt;double[], InfoAction&gt;.
        /// </summary>
        public override InfoAction Invoke(double backScatterAngle)
        {
            return DaemonActions.RunActions.bindAction<double[], Types.InstrumentConstantsResult>(
                new WithDelayTimes(daemons, wavelength, slsAngle, normalAngle, backScatterAngle),
                DaemonActions.Actions.Dls.getDelayTimes(daemons.dls));
        }
    }

    /// <summary>
    /// Converts the back scatter angle string into an optional double for parseValueAction in
    /// WithNormalAngle.
    /// </summary>
    [System.Serializable]
    internal sealed class BackScatterAngleParser : FSharpFunc<string, FSharpOption<double>>
    {
        internal BackScatterAngleParser()
        {
        }

        public override FSharpOption<double> Invoke(string s)
        {
            // Returns an FSharpOption instead of throwing. This lets parseValueAction tell a
            // number apart from text parseFloat rejects, and the "back scatter angle" label is
            // supplied there.
            return DaemonActions.Actions.Internal.parseFloat(s);
        }

        /// <summary>
        /// Stateless, so one shared instance serves every chain.
        /// </summary>
        internal static readonly BackScatterAngleParser Instance = new BackScatterAngleParser();
    }

    /// <summary>
    /// First link shown here: it receives the normal angle and then derives the back scatter angle
    /// from the captured string array, without asking a daemon.
    /// </summary>
    [System.Serializable]
    internal sealed class WithNormalAngle : FSharpFunc<double, InfoAction>
    {
        public Daemons daemons;
        public double wavelength;
        public double slsAngle;
        /// <summary>
        /// Angle strings reported for the dls daemon. Only index 1 is read in this class.
        /// </summary>
        public string[] dlsAngleStrings;

        internal WithNormalAngle(Daemons daemons, double wavelength, double slsAngle, string[] dlsAngleStrings)
        {
            this.daemons = daemons;
            this.wavelength = wavelength;
            this.slsAngle = slsAngle;
            this.dlsAngleStrings = dlsAngleStrings;
        }

        /// <summary>
        /// dlsAngleStrings[1] is read when Invoke runs, before any action is built. If the array
        /// holds fewer than two elements, C# throws an IndexOutOfRangeException here instead of
        /// producing a failed action. For example, with the array ["90", "173"], the string "173"
        /// goes to BackScatterAngleParser, and the "back scatter angle" label travels with it into
        /// parseValueAction.
        /// </summary>
        public override InfoAction Invoke(double normalAngle)
        {
            return DaemonActions.RunActions.bindAction<double, Types.InstrumentConstantsResult>(
                new WithBackScatterAngle(daemons, wavelength, slsAngle, normalAngle),
                DaemonActions.Actions.parseValueAction<string, string, double>(
                    "back scatter angle",
                    BackScatterAngleParser.Instance,
                    dlsAngleStrings[1]));
        }
    }

    /// <summary>
    /// Has the same body as BackScatterAngleParser: it turns an angle string into an optional
    /// double through parseFloat.
    /// </summary>
    [System.Serializable]
    internal sealed class AngleParser : FSharpFunc<string, FSharpOption<double>>
    {
        internal AngleParser()
        {
        }

        public override FSharpOption<double> Invoke(string s)
        {
            return DaemonActions.Actions.Internal.parseFloat(s);
        }

        /// <summary>
        /// Stateless, so a single shared instance is kept instead of allocating a new one for each
        /// use.
        /// </summary>
        internal static readonly AngleParser Instance = new AngleParser();
    }
}
