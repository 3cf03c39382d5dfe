/*
 * Holds an instrument state record and a chain of function objects that read detector angles from
 * a daemon. InstState is an F# record carrying laser, attenuation, temperature, door, cuvette,
 * network, configuration, vapor, electrode, pressure, injection, detector and alarm values, and
 * implements one state interface per area, so other code can work with it through narrow views.
 * The angle steps run in a fixed order: DetectorAngleQueryStep checks the wavelength and asks the
 * neon member of daemons for "DetectorAngle"; SlsAngleParseStep parses that reply as a float;
 * DlsAnglesQueryStep asks for "DLS Detector Angles"; DlsAnglesSplitStep splits that reply; and
 * NormalAngleStep parses the first angle before building WithNormalAngle. Each step receives the
 * values gathered so far through its constructor, and bindAction links each action to the next
 * step.
 */
using Akkling.Persistence;
using Akkling;
using Akka.Util;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Akka.Actor;
using Akka.Configuration;
using Newtonsoft.Json;
using FsToolkit.ErrorHandling;
using TORRETO.FsUtilities;
using Akka.Persistence;
using TORRETO.AkkaUtilities;
using NLog;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Daemon.Control;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using TORRETO.DynamoCore.Instrument.Info;
using TORRETO.DynamoCore.Instrument.State;
using static TORRETO.DynamoCore.Daemon.Control.DaemonControl;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common;
using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Instrument.Info.ZetaStarDef;
using static TORRETO.DynamoCore.Instrument.State.CuvetteId;
using static TORRETO.DynamoCore.Instrument.State.Messages;
using static TORRETO.DynamoCore.Instrument.State.State;

namespace TORRETO.DynamoCore.Instrument.Info;

internal static partial class ZetaStarDef
{
    [System.Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
    internal sealed partial class InstState : System.IEquatable<InstState>, System.Collections.IStructuralEquatable, System.IComparable<InstState>, System.IComparable, System.Collections.IStructuralComparable, IAlarmOutSwitchState, IFwCommunicationError, IElsDetectorState, IAutoInjectionState, IPressurizationState, IElectrodeState, IDlsAngleState, IVaporState, IConfigurationState, ISPModeSettingsState, INetworkState, IPowerButtonState, IControlState, ICuvetteState, IDoorState, ICorrelatorState, ITemperatureState, IAttenuationState, ILaserState, IStartupState, IState
    {
        /// <summary>
        /// Every backing field carries DebuggerBrowsable Never, so debugger windows hide it and
        /// show only the named properties below.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _startingUp;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _startupFailed;

        /// <summary>
        /// The laser fields hold an on/off flag, a power value, a dither flag and a
        /// constant-current flag, each taken as stored with no range check in this record.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _laserEnabled;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _laserPower;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _laserDitherEnabled;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _constantCurrentMode;

        /// <summary>
        /// The automatic attenuation mode is a Messages.AutoAttenuationState value, kept next to
        /// the numeric level and the four integer bounds that follow.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState _attenuationAutoState;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _attenuationLevel;

        /// <summary>
        /// The attenuation target and threshold values are plain ints and the record does not
        /// enforce any ordering between the lower and upper pairs.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int _attenuationLowerTarget;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int _attenuationLowerThreshold;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int _attenuationUpperTarget;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int _attenuationUpperThreshold;

        /// <summary>
        /// The temperature fields hold a target, a ramp rate, a lock flag, minimum and maximum
        /// bounds and a lock range; nothing here keeps the target inside the bounds.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _temperatureTarget;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _temperatureRampRate;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _temperatureLocked;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _minimumTemperature;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _maximumTemperature;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _temperatureLockRange;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _correlatorIntegrationTime;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _doorClosed;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _powerButtonReleased;

        /// <summary>
        /// The cuvette identifier keeps its type from State.CuvetteId as it stands.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal TORRETO.DynamoCore.Instrument.State.CuvetteId.yz _cuvetteId;

        /// <summary>
        /// The connected control clients are held in an array, and an array field is compared
        /// element by element when the record's structural equality is used.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[] _controlClients;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string _networkAddress;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string _networkHostName;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _spModeEnabled;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int _spModeSetting;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _configurationValid;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _configurationPending;

        /// <summary>
        /// FSharpMap is immutable, so a change to one daemon's config yields a new map for a new
        /// record instead of altering this one.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig> _daemonConfigs;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity _vaporSensitivity;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _vaporDetected;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride _autoAttenuationOverride;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle _dlsAngle;

        /// <summary>
        /// The three electrode values and the five auto-injection values below are unnamed doubles
        /// kept in a fixed order, so their positions must stay matched with the code that fills
        /// them.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _electrodeValue1;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _electrodeValue2;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _electrodeValue3;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState _pressureState;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _pressurized;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _autoInjectionValue1;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _autoInjectionValue2;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _autoInjectionValue3;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _autoInjectionValue4;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal double _autoInjectionValue5;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _elsDetectorEnabled;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int _elsDetectorSetting;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool _fwCommunicationError;

        /// <summary>
        /// An F# option where null stands for None, so a missing communication error message reads
        /// as null from C#; test for null before reading Value.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpOption<string> _fwCommunicationErrorMessage;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState _alarmOutSwitchState;

        /// <summary>
        /// Field index 0 in the record's F# field order; indexes 0 to 20 below follow the property
        /// order, and F# reflection reads and rebuilds the record by these numbers, so renumbering
        /// or reordering breaks that.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal bool startingUp
        {
            // DebuggerNonUserCode lets the debugger step over this getter by default, like every
            // other getter here.
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsa;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal bool startupFailed
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsb;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal bool laserEnabled
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsc;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        internal double laserPower
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsd;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        internal bool laserDitherEnabled
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bse;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        internal bool constantCurrentMode
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsf;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        internal TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState attenuationAutoState
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsg;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        internal double attenuationLevel
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsh;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        internal int attenuationLowerTarget
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsi;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        internal int attenuationLowerThreshold
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsj;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        internal int attenuationUpperTarget
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsk;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 11)]
        internal int attenuationUpperThreshold
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsl;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 12)]
        internal double temperatureTarget
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsm;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 13)]
        internal double temperatureRampRate
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsn;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 14)]
        internal bool temperatureLocked
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bso;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 15)]
        internal double minimumTemperature
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsp;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 16)]
        internal double maximumTemperature
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsq;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 17)]
        internal double temperatureLockRange
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsr;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 18)]
        internal double correlatorIntegrationTime
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bss;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 19)]
        internal bool doorClosed
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bst;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 20)]
        internal bool powerButtonReleased
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return bsu;
            }
        }
    }

    /// <summary>
    /// Last link of the angle chain: it takes the two DLS angle strings and the values already
    /// gathered and parses the normal angle.
    /// </summary>
    [System.Serializable]
    internal sealed class NormalAngleStep : FSharpFunc<string[], Action<Types.InstrumentConstantsResult>>
    {
        /// <summary>
        /// The three daemon references are held in one ls value and passed unchanged from step to
        /// step along the chain.
        /// </summary>
        public ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>> daemons;

        public double wavelength;

        public double slsAngle;

        [System.Diagnostics.DebuggerNonUserCode]
        internal NormalAngleStep(ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>> daemons, double wavelength, double slsAngle)
        {
            this.daemons = daemons;
            this.wavelength = wavelength;
            this.slsAngle = slsAngle;
        }

        /// <summary>
        /// Receives the array checked in DlsAnglesSplitStep, which always has exactly two entries
        /// when this step is reached through that step.
        /// </summary>
        public override Action<Types.InstrumentConstantsResult> Invoke(string[] dlsAngleStrings)
        {
            // Only the first entry is parsed here, with AngleParser and the label "normal angle";
            // the whole array, including the second string still unparsed, goes to WithNormalAngle
            // along with the wavelength and SLS angle.
            return bindAction(new WithNormalAngle(daemons, wavelength, slsAngle, dlsAngleStrings), parseValueAction("normal angle", AngleParser.Instance, dlsAngleStrings[0]));
        }
    }

    /// <summary>
    /// Splits the raw DLS detector angles reply into separate strings and requires exactly two of
    /// them before parsing starts.
    /// </summary>
    [System.Serializable]
    internal sealed class DlsAnglesSplitStep : FSharpFunc<string, Action<Types.InstrumentConstantsResult>>
    {
        public ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>> daemons;

        public double wavelength;

        public double slsAngle;

        [System.Diagnostics.DebuggerNonUserCode]
        internal DlsAnglesSplitStep(ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>> daemons, double wavelength, double slsAngle)
        {
            this.daemons = daemons;
            this.wavelength = wavelength;
            this.slsAngle = slsAngle;
        }

        /// <summary>
        /// The reply string is used as returned by getParameter; no trimming or null check is done
        /// here.
        /// </summary>
        public override Action<Types.InstrumentConstantsResult> Invoke(string dlsAnglesStr)
        {
            // The next step is built up front with the daemons, wavelength and SLS angle so it can
            // be bound to whichever split result comes out.
            NormalAngleStep parseAngles = new NormalAngleStep(daemons, wavelength, slsAngle);
            // StringSplitOptions.None keeps empty pieces and spaces: "30,90" gives ["30","90"],
            // "30," gives ["30",""], and "30, 90" gives ["30"," 90"] with a leading space.
            string[] dlsAngleStrings = dlsAnglesStr.Split(",", System.StringSplitOptions.None);
            // Any count other than two yields a CommandError: "30" gives length 1 and "10,20,30"
            // gives length 3, and both take the error branch with the same message.
            Action<string[]> splitResult = ((dlsAngleStrings.Length == 2) ? Action<string[]>.NewDone(dlsAngleStrings) : Action<string[]>.NewError(ActionError.NewCommandError("Not enough DLS angles")));
            // bindAction receives either the Done array or the Error value and links it to
            // NormalAngleStep.
            return bindAction(parseAngles, splitResult);
        }

    }

    /// <summary>
    /// Holds the daemons and wavelength while the SLS angle is parsed, then asks the daemon for the
    /// DLS detector angles.
    /// </summary>
    [System.Serializable]
    internal sealed class DlsAnglesQueryStep : FSharpFunc<double, Action<Types.InstrumentConstantsResult>>
    {
        public ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>> daemons;

        public double wavelength;

        [System.Diagnostics.DebuggerNonUserCode]
        internal DlsAnglesQueryStep(ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>> daemons, double wavelength)
        {
            this.daemons = daemons;
            this.wavelength = wavelength;
        }

        /// <summary>
        /// slsAngle is the value already parsed by SlsAngleParseStep from the "DetectorAngle"
        /// reply.
        /// </summary>
        public override Action<Types.InstrumentConstantsResult> Invoke(double slsAngle)
        {
            // The parameter name "DLS Detector Angles" must match the daemon's name exactly; its
            // reply is handed to DlsAnglesSplitStep with the SLS angle added.
            return bindAction(new DlsAnglesSplitStep(daemons, wavelength, slsAngle), getParameter(daemons.neon, "DLS Detector Angles"));
        }
    }

    /// <summary>
    /// A stateless wrapper that exposes Actions.Internal.parseFloat as an F# function value, so it
    /// can be given to parseValueAction.
    /// </summary>
    [System.Serializable]
    internal sealed class ParseFloatFunc : FSharpFunc<string, FSharpOption<double>>
    {
        [System.Diagnostics.DebuggerNonUserCode]
        internal ParseFloatFunc()
        {
        }

        /// <summary>
        /// Returns an F# option; a None result is handed to parseValueAction and tagged with its
        /// label there.
        /// </summary>
        public override FSharpOption<double> Invoke(string s)
        {
            return Actions.Internal.parseFloat(s);
        }

        /// <summary>
        /// One shared instance is enough because the function has no fields; callers use Instance
        /// instead of constructing new ones.
        /// </summary>
        internal static readonly ParseFloatFunc Instance = new ParseFloatFunc();
    }

    /// <summary>
    /// Parses the SLS angle from the "DetectorAngle" reply and moves the chain on to the DLS angle
    /// query.
    /// </summary>
    [System.Serializable]
    internal sealed class SlsAngleParseStep : FSharpFunc<string, Action<Types.InstrumentConstantsResult>>
    {
        public ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>> daemons;

        public double wavelength;

        [System.Diagnostics.DebuggerNonUserCode]
        internal SlsAngleParseStep(ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>> daemons, double wavelength)
        {
            this.daemons = daemons;
            this.wavelength = wavelength;
        }

        /// <summary>
        /// slsAngleStr is the raw reply text from getParameter for "DetectorAngle".
        /// </summary>
        public override Action<Types.InstrumentConstantsResult> Invoke(string slsAngleStr)
        {
            // The label "SLS angle" names this value in parseValueAction, and the parsed double
            // becomes the Invoke argument of DlsAnglesQueryStep.
            return bindAction(new DlsAnglesQueryStep(daemons, wavelength), parseValueAction("SLS angle", ParseFloatFunc.Instance, slsAngleStr));
        }
    }

    /// <summary>
    /// Entry step of the chain: it starts from InstrumentInfo and needs a known wavelength before
    /// any daemon is queried.
    /// </summary>
    [System.Serializable]
    internal sealed class DetectorAngleQueryStep : FSharpFunc<InstrumentInfo, Action<Types.InstrumentConstantsResult>>
    {
        public ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>> daemons;

        [System.Diagnostics.DebuggerNonUserCode]
        internal DetectorAngleQueryStep(ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>> daemons)
        {
            this.daemons = daemons;
        }

        /// <summary>
        /// The wavelength is read once here and then carried as a plain double by every later step.
        /// </summary>
        public override Action<Types.InstrumentConstantsResult> Invoke(InstrumentInfo info)
        {
            FSharpOption<double> wavelengthOption = info.wavelength;
            // A null FSharpOption means None, so an instrument with no wavelength stops here.
            if (wavelengthOption == null)
            {
                // A missing wavelength is a finished result, not an error: Done with
                // MissingWavelength, and neither daemon parameter is requested.
                return Action<Types.InstrumentConstantsResult>.NewDone(Types.InstrumentConstantsResult.MissingWavelength);
            }
            FSharpOption<double> someWavelength = wavelengthOption;
            // After the null check Value is safe to read; for example, a wavelength of 633.0 is
            // passed on as the double 633.0.
            double value = someWavelength.Value;
            // Asks the neon member of daemons for "DetectorAngle", and bindAction links that reply
            // to SlsAngleParseStep with the wavelength.
            return bindAction(new SlsAngleParseStep(daemons, value), getParameter(daemons.neon, "DetectorAngle"));
        }
    }
}
