using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using TORRETO.FablePoc.WebGateway;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed partial class InstrumentState : 
      IEquatable<InstrumentState>,
      IStructuralEquatable,
      IComparable<InstrumentState>,
      IComparable,
      IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _starting;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _startupChecksFailed;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _temperatureLocked;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _temperatureSetPoint;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _temperatureMinimum;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _temperatureMaximum;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _temperatureLockRange;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.CuvetteId _cuvetteId;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _autoAttenuationEnabled;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _attenuationLevel;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _attenuationLowerTarget;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _attenuationLowerThreshold;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _attenuationUpperTarget;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _attenuationUpperThreshold;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _laserEnabled;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _laserPower;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _integrationTime;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _powerButtonReleased;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _doorOpen;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.MotorDoorState _motorDoorState;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _ipAddress;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _subnetMask;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _dhcpEnabled;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _port;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _collectionEnabled;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _usbExportEnabled;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _opticalFiberHasSwitch;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _opticalFiberSwitchIsExternal;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _alarmOutHasSwitch;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _alarmOutIsActiveLow;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.VaporSensitivity _vaporSensitivity;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _hasSwitchableDlsAngle;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.DlsAngle _dlsAngle;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _pressurizationHardwarePresent;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.PressureState _pressurizationState;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _autoInjectionCount;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _lastIpValidated;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.IPAddressValidationResponseMsg _lastIpValidationResult;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpMap<Shared.Daemon, ConfigurationItem<string, string>[]> _configuration;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<string> _fwCommunicationError;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.WellCount _wellCount;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.WellPosition _wellPosition;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.WellPosition _cameraPosition;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _stageMoving;

      /// <summary>
      /// Field indices 0 to 43 follow declaration order. Structural equality, comparison and
      /// printing of the record walk the fields in this order, so reordering them changes how two
      /// states sort.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public bool starting => this._starting;

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public bool startupChecksFailed => this._startupChecksFailed;

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public bool temperatureLocked => this._temperatureLocked;

      /// <summary>
      /// The set point, minimum, maximum and lock range are plain doubles with no checks here;
      /// nothing in this type keeps minimum at or below maximum, or the set point inside that
      /// range.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double temperatureSetPoint => this._temperatureSetPoint;

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double temperatureMinimum => this._temperatureMinimum;

      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double temperatureMaximum => this._temperatureMaximum;

      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public double temperatureLockRange => this._temperatureLockRange;

      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public Shared.CuvetteId cuvetteId => this._cuvetteId;

      [CompilationMapping(SourceConstructFlags.Field, 8)]
      public bool autoAttenuationEnabled => this._autoAttenuationEnabled;

      [CompilationMapping(SourceConstructFlags.Field, 9)]
      public double attenuationLevel => this._attenuationLevel;

      /// <summary>
      /// The attenuation targets and thresholds are ints, while attenuationLevel is a double; any
      /// comparison between them mixes the two types.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 10)]
      public int attenuationLowerTarget => this._attenuationLowerTarget;

      [CompilationMapping(SourceConstructFlags.Field, 11)]
      public int attenuationLowerThreshold => this._attenuationLowerThreshold;

      [CompilationMapping(SourceConstructFlags.Field, 12)]
      public int attenuationUpperTarget => this._attenuationUpperTarget;

      [CompilationMapping(SourceConstructFlags.Field, 13)]
      public int attenuationUpperThreshold => this._attenuationUpperThreshold;

      [CompilationMapping(SourceConstructFlags.Field, 14)]
      public bool laserEnabled => this._laserEnabled;

      [CompilationMapping(SourceConstructFlags.Field, 15)]
      public double laserPower => this._laserPower;

      [CompilationMapping(SourceConstructFlags.Field, 16)]
      public double integrationTime => this._integrationTime;

      [CompilationMapping(SourceConstructFlags.Field, 17)]
      public bool powerButtonReleased => this._powerButtonReleased;

      /// <summary>
      /// doorOpen and motorDoorState are stored separately, so nothing here keeps them in step.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 18)]
      public bool doorOpen => this._doorOpen;

      [CompilationMapping(SourceConstructFlags.Field, 19)]
      public Shared.MotorDoorState motorDoorState => this._motorDoorState;

      /// <summary>
      /// The IP address, subnet mask and lastIpValidated are raw strings and may be null; nothing
      /// in this type parses or checks them.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 20)]
      public string ipAddress => this._ipAddress;

      [CompilationMapping(SourceConstructFlags.Field, 21)]
      public string subnetMask => this._subnetMask;

      [CompilationMapping(SourceConstructFlags.Field, 22)]
      public bool dhcpEnabled => this._dhcpEnabled;

      /// <summary>
      /// The port is an int with no range check, so values outside 0 to 65535 can be held.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 23)]
      public int port => this._port;

      [CompilationMapping(SourceConstructFlags.Field, 24)]
      public bool collectionEnabled => this._collectionEnabled;

      [CompilationMapping(SourceConstructFlags.Field, 25)]
      public bool usbExportEnabled => this._usbExportEnabled;

      [CompilationMapping(SourceConstructFlags.Field, 26)]
      public bool opticalFiberHasSwitch => this._opticalFiberHasSwitch;

      [CompilationMapping(SourceConstructFlags.Field, 27)]
      public bool opticalFiberSwitchIsExternal => this._opticalFiberSwitchIsExternal;

      [CompilationMapping(SourceConstructFlags.Field, 28)]
      public bool alarmOutHasSwitch => this._alarmOutHasSwitch;

      [CompilationMapping(SourceConstructFlags.Field, 29)]
      public bool alarmOutIsActiveLow => this._alarmOutIsActiveLow;

      [CompilationMapping(SourceConstructFlags.Field, 30)]
      public Shared.VaporSensitivity vaporSensitivity => this._vaporSensitivity;

      [CompilationMapping(SourceConstructFlags.Field, 31)]
      public bool hasSwitchableDlsAngle => this._hasSwitchableDlsAngle;

      [CompilationMapping(SourceConstructFlags.Field, 32)]
      public Shared.DlsAngle dlsAngle => this._dlsAngle;

      [CompilationMapping(SourceConstructFlags.Field, 33)]
      public bool pressurizationHardwarePresent => this._pressurizationHardwarePresent;

      [CompilationMapping(SourceConstructFlags.Field, 34)]
      public Shared.PressureState pressurizationState => this._pressurizationState;

      [CompilationMapping(SourceConstructFlags.Field, 35)]
      public int autoInjectionCount => this._autoInjectionCount;

      /// <summary>
      /// lastIpValidated pairs with lastIpValidationResult: the result applies only to the string
      /// stored next to it.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 36)]
      public string lastIpValidated => this._lastIpValidated;

      [CompilationMapping(SourceConstructFlags.Field, 37)]
      public Shared.IPAddressValidationResponseMsg lastIpValidationResult => this._lastIpValidationResult;

      /// <summary>
      /// An immutable F# map keyed by Daemon. Comparing two states compares these maps, and the
      /// arrays inside them, structurally.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 38)]
      public FSharpMap<Shared.Daemon, ConfigurationItem<string, string>[]> configuration => this._configuration;

      /// <summary>
      /// None means no firmware communication error is recorded; Some holds the message.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 39)]
      public FSharpOption<string> fwCommunicationError => this._fwCommunicationError;

      [CompilationMapping(SourceConstructFlags.Field, 40)]
      public Shared.WellCount wellCount => this._wellCount;

      /// <summary>
      /// wellPosition and cameraPosition share a type but are separate fields.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 41)]
      public Shared.WellPosition wellPosition => this._wellPosition;

      [CompilationMapping(SourceConstructFlags.Field, 42)]
      public Shared.WellPosition cameraPosition => this._cameraPosition;

      [CompilationMapping(SourceConstructFlags.Field, 43)]
      public bool stageMoving => this._stageMoving;
    }
  }
}
