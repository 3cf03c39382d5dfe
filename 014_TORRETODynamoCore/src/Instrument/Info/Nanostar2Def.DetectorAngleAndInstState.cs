/*
 * Builds the daemon action that reads an instrument's detector angle and passes it on with the
 * instrument's wavelength, and declares a record holding a snapshot of instrument state.
 * GetAngleMotorPosition is the entry point: given an InstrumentInfo, it either stops with
 * MissingWavelength or asks the neon member of its daemons for the "DetectorAngle" parameter. The
 * string that comes back goes to ProcessDetectorAngle, which parses it as a double under the label
 * "angle" and gives the number to OnAngle. Both closures carry the same daemons value forward, and
 * the wavelength is fixed before the parameter is requested. InstState is an F# record of 35
 * fields, each set by its constructor and exposed through a getter.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Daemon.Control.DaemonControl;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using static TORRETO.DynamoCore.Instrument.State.State;
using InstrumentInfo = TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common.InstrumentInfo;
using AutoAttenuationState = TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState;
using CuvetteIdEntry = TORRETO.DynamoCore.Instrument.State.CuvetteId.yz;
using ControlClient = TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using DaemonConfig = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig;
using OpticalFiberState = TORRETO.DynamoCore.Daemon.DaemonTypes.OpticalFiberState;
using VaporSensitivity = TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity;
using AutoAttenuationOverride = TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class Nanostar2Def
    {
        /// <summary>
        /// F# function value from the raw angle string to the action that yields
        /// InstrumentConstantsResult. It is the second link of the chain and is only built by
        /// GetAngleMotorPosition once a wavelength is known, so it never has to deal with a missing
        /// wavelength.
        /// </summary>
        [Serializable]
        internal sealed class ProcessDetectorAngle : FSharpFunc<string, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult>>
        {
            /// <summary>
            /// Daemon references captured from GetAngleMotorPosition and handed on unchanged to
            /// OnAngle, so every step talks to the same actors.
            /// </summary>
            public ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>> daemons;

            /// <summary>
            /// Wavelength already taken out of InstrumentInfo.wavelength; it is a plain double here
            /// because the missing case returned earlier.
            /// </summary>
            public double wavelength;

            /// <summary>
            /// Stores both captured values; nothing is sent to any daemon until Invoke runs.
            /// </summary>
            [DebuggerNonUserCode]
            internal ProcessDetectorAngle(ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>> daemons, double wavelength)
            {
                this.daemons = daemons;
                this.wavelength = wavelength;
            }

            /// <summary>
            /// Receives the DetectorAngle parameter text produced by getParameter and turns it into
            /// the next action rather than a finished result.
            /// </summary>
            public override TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult> Invoke(string angleStr)
            {
                // parseValueAction is given the label "angle", the ParseDouble parser and the raw
                // text, and yields an action typed to produce a double; bindAction pairs it with
                // OnAngle, whose input type is that double. The parse step comes first, so OnAngle
                // only ever sees a number, and the "angle" label identifies which value was being
                // read.
                return bindAction<double, Types.InstrumentConstantsResult>(new OnAngle(daemons, wavelength), parseValueAction<string, string, double>("angle", ParseDouble.Instance, angleStr));
            }
        }

        /// <summary>
        /// First link of the chain: maps InstrumentInfo to an action. It checks the wavelength
        /// locally, then requests the detector angle and leaves the rest to ProcessDetectorAngle
        /// and OnAngle.
        /// </summary>
        [Serializable]
        internal sealed class GetAngleMotorPosition : FSharpFunc<InstrumentInfo, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult>>
        {
            /// <summary>
            /// Daemon references used both to request the parameter and to build
            /// ProcessDetectorAngle, which forwards them further.
            /// </summary>
            public ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>> daemons;

            /// <summary>
            /// Only captures the daemons; the InstrumentInfo arrives later through Invoke, so one
            /// instance can be reused for different infos.
            /// </summary>
            [DebuggerNonUserCode]
            internal GetAngleMotorPosition(ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>> daemons)
            {
                this.daemons = daemons;
            }

            /// <summary>
            /// Two outcomes: a finished action carrying MissingWavelength, or a bound action that
            /// first fetches DetectorAngle and then parses it.
            /// </summary>
            public override TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult> Invoke(InstrumentInfo info)
            {
                // F# represents an empty option as null, so the test below is the None check for
                // the wavelength.
                FSharpOption<double> dvm = info.wavelength;
                // Checked before any daemon request, so an instrument without a wavelength costs
                // no round trip and yields a result at once.
                if (dvm == null)
                {
                    // NewDone wraps a final result, so the chain ends here and neither
                    // ProcessDetectorAngle nor OnAngle runs.
                    return TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult>.NewDone(Types.InstrumentConstantsResult.MissingWavelength);
                }
                // Past the null check the option holds a value, so Value returns the wavelength,
                // for example 658.0 if the option held 658.0, and that number is what
                // ProcessDetectorAngle captures.
                FSharpOption<double> val = dvm;
                double value = val.Value;
                // getParameter is asked for "DetectorAngle" on the neon member of daemons; its
                // string result is typed to feed ProcessDetectorAngle, which was built with the
                // wavelength just read, so both values meet in OnAngle.
                return bindAction<string, Types.InstrumentConstantsResult>(new ProcessDetectorAngle(daemons, value), TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common.getParameter(daemons.neon, "DetectorAngle"));
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed partial class InstState : IEquatable<InstState>, IStructuralEquatable, IComparable<InstState>, IComparable, IStructuralComparable, IVaporState, IOpticalFiberState, IConfigurationState, ISPModeSettingsState, INetworkState, IPowerButtonState, IControlState, ICuvetteState, IDoorState, ICorrelatorState, ITemperatureState, IAttenuationState, ILaserState, IStartupState, IState
        {
            /// <summary>
            /// Each backing field is assigned in the constructor and read through the property of
            /// the same name without the underscore; DebuggerBrowsable Never hides the field so a
            /// debugger shows each value only once, through its property. The many state interfaces
            /// on the record let one snapshot be passed wherever any narrower state view is
            /// expected.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _startingUp;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _startupFailed;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _laserEnabled;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _laserPower;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _laserDitherEnabled;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _constantCurrentMode;

            /// <summary>
            /// Typed by the AutoAttenuationState message type, not a number, so it is compared and
            /// printed as that type's own cases.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AutoAttenuationState _attenuationAutoState;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _attenuationLevel;

            /// <summary>
            /// The four attenuation targets and thresholds are ints while attenuationLevel is a
            /// double; the constructor checks no order between them, so any ranges they should keep
            /// are up to whoever builds the record.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _attenuationLowerTarget;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _attenuationLowerThreshold;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _attenuationUpperTarget;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _attenuationUpperThreshold;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _temperatureTarget;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _temperatureRampRate;

            /// <summary>
            /// Stored flag, set only by the constructor; nothing here derives it from target, lock
            /// range or the temperature limits.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _temperatureLocked;

            /// <summary>
            /// Minimum and maximum are stored as given; no check that minimum is below maximum or
            /// that the target lies between them.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _minimumTemperature;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _maximumTemperature;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _temperatureLockRange;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _correlatorIntegrationTime;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _doorClosed;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _powerButtonReleased;

            /// <summary>
            /// Uses the CuvetteIdEntry alias, so changing that alias changes this field's type as
            /// well.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CuvetteIdEntry _cuvetteId;

            /// <summary>
            /// An array reference: the constructor stores the caller's array and the getter returns
            /// that same array, so changing its elements after construction changes what this
            /// snapshot reports.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ControlClient[] _controlClients;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _ipAddress;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _subnetMask;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _dhcpEnabled;

            /// <summary>
            /// Plain int; the constructor does not restrict it to any port range.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _port;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _collectionEnabled;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _usbExportEnabled;

            /// <summary>
            /// F# immutable map keyed by DaemonType; a daemon type without a key simply has no
            /// configuration in this snapshot.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpMap<DaemonType, DaemonConfig> _configuration;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal OpticalFiberState _opticalFiber;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal VaporSensitivity _vaporSensitivity;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _vaporDetected;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal AutoAttenuationOverride _aaOverride;

            /// <summary>
            /// Option string: null means no firmware communication error is recorded, Some carries
            /// the message.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<string> _fwCommunicationError;

            /// <summary>
            /// The index in each CompilationMapping Field attribute gives the record field order, 0
            /// to 34, matching the constructor parameter order; F# reflection and %A printing rely
            /// on it, so a new field must take the next index and the matching constructor slot.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal bool startingUp
            {
                [DebuggerNonUserCode]
                get
                {
                    return _startingUp;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal bool startupFailed
            {
                [DebuggerNonUserCode]
                get
                {
                    return _startupFailed;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal bool laserEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return _laserEnabled;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal double laserPower
            {
                [DebuggerNonUserCode]
                get
                {
                    return _laserPower;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            internal bool laserDitherEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return _laserDitherEnabled;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            internal bool constantCurrentMode
            {
                [DebuggerNonUserCode]
                get
                {
                    return _constantCurrentMode;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            internal AutoAttenuationState attenuationAutoState
            {
                [DebuggerNonUserCode]
                get
                {
                    return _attenuationAutoState;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            internal double attenuationLevel
            {
                [DebuggerNonUserCode]
                get
                {
                    return _attenuationLevel;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            internal int attenuationLowerTarget
            {
                [DebuggerNonUserCode]
                get
                {
                    return _attenuationLowerTarget;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 9)]
            internal int attenuationLowerThreshold
            {
                [DebuggerNonUserCode]
                get
                {
                    return _attenuationLowerThreshold;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 10)]
            internal int attenuationUpperTarget
            {
                [DebuggerNonUserCode]
                get
                {
                    return _attenuationUpperTarget;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 11)]
            internal int attenuationUpperThreshold
            {
                [DebuggerNonUserCode]
                get
                {
                    return _attenuationUpperThreshold;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 12)]
            internal double temperatureTarget
            {
                [DebuggerNonUserCode]
                get
                {
                    return _temperatureTarget;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 13)]
            internal double temperatureRampRate
            {
                [DebuggerNonUserCode]
                get
                {
                    return _temperatureRampRate;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 14)]
            internal bool temperatureLocked
            {
                [DebuggerNonUserCode]
                get
                {
                    return _temperatureLocked;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 15)]
            internal double minimumTemperature
            {
                [DebuggerNonUserCode]
                get
                {
                    return _minimumTemperature;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 16)]
            internal double maximumTemperature
            {
                [DebuggerNonUserCode]
                get
                {
                    return _maximumTemperature;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 17)]
            internal double temperatureLockRange
            {
                [DebuggerNonUserCode]
                get
                {
                    return _temperatureLockRange;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 18)]
            internal double correlatorIntegrationTime
            {
                [DebuggerNonUserCode]
                get
                {
                    return _correlatorIntegrationTime;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 19)]
            internal bool doorClosed
            {
                [DebuggerNonUserCode]
                get
                {
                    return _doorClosed;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 20)]
            internal bool powerButtonReleased
            {
                [DebuggerNonUserCode]
                get
                {
                    return _powerButtonReleased;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 21)]
            internal CuvetteIdEntry cuvetteId
            {
                [DebuggerNonUserCode]
                get
                {
                    return _cuvetteId;
                }
            }

            /// <summary>
            /// Returns the stored array itself, not a copy, so callers share it with every holder
            /// of this snapshot.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 22)]
            internal ControlClient[] controlClients
            {
                [DebuggerNonUserCode]
                get
                {
                    return _controlClients;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 23)]
            internal string ipAddress
            {
                [DebuggerNonUserCode]
                get
                {
                    return _ipAddress;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 24)]
            internal string subnetMask
            {
                [DebuggerNonUserCode]
                get
                {
                    return _subnetMask;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 25)]
            internal bool dhcpEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return _dhcpEnabled;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 26)]
            internal int port
            {
                [DebuggerNonUserCode]
                get
                {
                    return _port;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 27)]
            internal bool collectionEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return _collectionEnabled;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 28)]
            internal bool usbExportEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return _usbExportEnabled;
                }
            }

            /// <summary>
            /// Hands out the stored map; as an F# map it cannot be changed in place, so sharing it
            /// does not let callers alter this snapshot.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 29)]
            internal FSharpMap<DaemonType, DaemonConfig> configuration
            {
                [DebuggerNonUserCode]
                get
                {
                    return _configuration;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 30)]
            internal OpticalFiberState opticalFiber
            {
                [DebuggerNonUserCode]
                get
                {
                    return _opticalFiber;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 31)]
            internal VaporSensitivity vaporSensitivity
            {
                [DebuggerNonUserCode]
                get
                {
                    return _vaporSensitivity;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 32)]
            internal bool vaporDetected
            {
                [DebuggerNonUserCode]
                get
                {
                    return _vaporDetected;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 33)]
            internal AutoAttenuationOverride aaOverride
            {
                [DebuggerNonUserCode]
                get
                {
                    return _aaOverride;
                }
            }

            /// <summary>
            /// Callers must treat a null return as None rather than as a missing value, since that
            /// is how the empty option is stored.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 34)]
            internal FSharpOption<string> fwCommunicationError
            {
                [DebuggerNonUserCode]
                get
                {
                    return _fwCommunicationError;
                }
            }

            /// <summary>
            /// DynamicDependency keeps all fields and properties of InstState from being removed by
            /// trimming, because the %+A formatting in ToString reads them through reflection.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstState))]
            internal InstState(bool startingUp, bool startupFailed, bool laserEnabled, double laserPower, bool laserDitherEnabled, bool constantCurrentMode, AutoAttenuationState attenuationAutoState, double attenuationLevel, int attenuationLowerTarget, int attenuationLowerThreshold, int attenuationUpperTarget, int attenuationUpperThreshold, double temperatureTarget, double temperatureRampRate, bool temperatureLocked, double minimumTemperature, double maximumTemperature, double temperatureLockRange, double correlatorIntegrationTime, bool doorClosed, bool powerButtonReleased, CuvetteIdEntry cuvetteId, ControlClient[] controlClients, string ipAddress, string subnetMask, bool dhcpEnabled, int port, bool collectionEnabled, bool usbExportEnabled, FSharpMap<DaemonType, DaemonConfig> configuration, OpticalFiberState opticalFiber, VaporSensitivity vaporSensitivity, bool vaporDetected, AutoAttenuationOverride aaOverride, FSharpOption<string> fwCommunicationError)
            {
                // Assignments follow the same order as the Field indexes, which keeps the
                // constructor readable against the property list when fields are added.
                _startingUp = startingUp;
                _startupFailed = startupFailed;
                _laserEnabled = laserEnabled;
                _laserPower = laserPower;
                _laserDitherEnabled = laserDitherEnabled;
                _constantCurrentMode = constantCurrentMode;
                _attenuationAutoState = attenuationAutoState;
                _attenuationLevel = attenuationLevel;
                _attenuationLowerTarget = attenuationLowerTarget;
                _attenuationLowerThreshold = attenuationLowerThreshold;
                _attenuationUpperTarget = attenuationUpperTarget;
                _attenuationUpperThreshold = attenuationUpperThreshold;
                _temperatureTarget = temperatureTarget;
                _temperatureRampRate = temperatureRampRate;
                _temperatureLocked = temperatureLocked;
                _minimumTemperature = minimumTemperature;
                _maximumTemperature = maximumTemperature;
                _temperatureLockRange = temperatureLockRange;
                _correlatorIntegrationTime = correlatorIntegrationTime;
                _doorClosed = doorClosed;
                _powerButtonReleased = powerButtonReleased;
                _cuvetteId = cuvetteId;
                // Stores the reference only; the caller keeps access to the same array.
                _controlClients = controlClients;
                _ipAddress = ipAddress;
                _subnetMask = subnetMask;
                _dhcpEnabled = dhcpEnabled;
                _port = port;
                _collectionEnabled = collectionEnabled;
                _usbExportEnabled = usbExportEnabled;
                _configuration = configuration;
                _opticalFiber = opticalFiber;
                _vaporSensitivity = vaporSensitivity;
                _vaporDetected = vaporDetected;
                _aaOverride = aaOverride;
                // Last assignment, index 34; with no invariants checked, construction cannot fail
                // on any combination of inputs.
                _fwCommunicationError = fwCommunicationError;
            }

            /// <summary>
            /// Text comes from F# structured formatting of the whole record, so every field appears
            /// by name and the output grows with the record.
            /// </summary>
            public override string ToString()
            {
                // "%+A" builds a printer from InstState to string and applies it to this instance;
                // the + flag makes the formatter include non-public members, which the record
                // needs because its representation is declared non-public.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InstState, string>>(new PrintfFormat<FSharpFunc<InstState, string>, Unit, string, string, InstState>("%+A")).Invoke(this);
            }
        }
    }
}
