/*
 * Holds one immutable snapshot of instrument status and settings as an F# record nested in Shared.
 * It covers temperature control, attenuation, laser, door, network, hardware options, per-daemon
 * configuration, firmware error and well stage positions. Each of its 44 values sits in an
 * internal field that only code in this assembly can assign. A matching public read-only property
 * returns that field unchanged. The CompilationMapping index on each property gives its place in
 * the record, and F# reflection uses those indices to order the fields when it builds or reads a
 * record.
 */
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
      /// <summary>
      /// The backing fields follow the property order: buk backs index 0 (starting), each next
      /// field backs the next index, and bwb backs index 43. Record order comes from the property
      /// indices, not from the field names or their order here, so renaming a field leaves the
      /// record layout unchanged.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool buk;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bul;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bum;
      /// <summary>
      /// bun through buq hold the temperature set point, minimum, maximum and lock range as plain
      /// doubles, and this type does not relate the set point to the minimum or maximum.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double bun;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double buo;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double bup;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double buq;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.CuvetteId bur;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bus;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double but;
      /// <summary>
      /// buu to bux are the lower and upper attenuation targets and thresholds as ints, while the
      /// attenuation level in but is a double, so any comparison between them promotes the int to
      /// double first.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int buu;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int buv;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int buw;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int bux;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool buy;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double buz;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double bva;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bvb;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bvc;
      /// <summary>
      /// The motor door state is a union reference; its comparison and IsClosed check read only its
      /// tag.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.MotorDoorState bvd;
      /// <summary>
      /// bve and bvf are ordinary .NET strings, so either can be null unless every constructor
      /// supplies a value.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string bve;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string bvf;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bvg;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int bvh;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bvi;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bvj;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bvk;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bvl;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bvm;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bvn;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.VaporSensitivity bvo;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bvp;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.DlsAngle bvq;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bvr;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.PressureState bvs;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int bvt;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string bvu;
      /// <summary>
      /// bvv is the validation result that goes with the address text kept in bvu; the two are read
      /// as a pair through lastIpValidated and lastIpValidationResult.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.IPAddressValidationResponseMsg bvv;
      /// <summary>
      /// The F# Map is kept sorted by comparing its keys, so Shared.Daemon must support comparison,
      /// and each key maps to an array of agx&lt;string, string&gt; entries.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpMap<Shared.Daemon, agx<string, string>[]> bvw;
      /// <summary>
      /// FSharp.Core stores None as null, so this field is null whenever there is no value.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<string> bvx;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.WellCount bvy;
      /// <summary>
      /// bvz and bwa share the WellPosition type and differ only by the property that exposes them
      /// (wellPosition at index 41, cameraPosition at 42), so the compiler will not catch the two
      /// being swapped.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.WellPosition bvz;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.WellPosition bwa;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool bwb;

      /// <summary>
      /// Indices run from 0 to 43 without gaps and must match the order of the record's constructor
      /// arguments.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public bool starting => this.buk;

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public bool startupChecksFailed => this.bul;

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public bool temperatureLocked => this.bum;

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double temperatureSetPoint => this.bun;

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double temperatureMinimum => this.buo;

      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double temperatureMaximum => this.bup;

      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public double temperatureLockRange => this.buq;

      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public Shared.CuvetteId cuvetteId => this.bur;

      [CompilationMapping(SourceConstructFlags.Field, 8)]
      public bool autoAttenuationEnabled => this.bus;

      [CompilationMapping(SourceConstructFlags.Field, 9)]
      public double attenuationLevel => this.but;

      [CompilationMapping(SourceConstructFlags.Field, 10)]
      public int attenuationLowerTarget => this.buu;

      [CompilationMapping(SourceConstructFlags.Field, 11)]
      public int attenuationLowerThreshold => this.buv;

      [CompilationMapping(SourceConstructFlags.Field, 12)]
      public int attenuationUpperTarget => this.buw;

      [CompilationMapping(SourceConstructFlags.Field, 13)]
      public int attenuationUpperThreshold => this.bux;

      [CompilationMapping(SourceConstructFlags.Field, 14)]
      public bool laserEnabled => this.buy;

      [CompilationMapping(SourceConstructFlags.Field, 15)]
      public double laserPower => this.buz;

      [CompilationMapping(SourceConstructFlags.Field, 16)]
      public double integrationTime => this.bva;

      [CompilationMapping(SourceConstructFlags.Field, 17)]
      public bool powerButtonReleased => this.bvb;

      [CompilationMapping(SourceConstructFlags.Field, 18)]
      public bool doorOpen => this.bvc;

      [CompilationMapping(SourceConstructFlags.Field, 19)]
      public Shared.MotorDoorState motorDoorState => this.bvd;

      [CompilationMapping(SourceConstructFlags.Field, 20)]
      public string ipAddress => this.bve;

      [CompilationMapping(SourceConstructFlags.Field, 21)]
      public string subnetMask => this.bvf;

      [CompilationMapping(SourceConstructFlags.Field, 22)]
      public bool dhcpEnabled => this.bvg;

      [CompilationMapping(SourceConstructFlags.Field, 23)]
      public int port => this.bvh;

      [CompilationMapping(SourceConstructFlags.Field, 24)]
      public bool collectionEnabled => this.bvi;

      [CompilationMapping(SourceConstructFlags.Field, 25)]
      public bool usbExportEnabled => this.bvj;

      [CompilationMapping(SourceConstructFlags.Field, 26)]
      public bool opticalFiberHasSwitch => this.bvk;

      [CompilationMapping(SourceConstructFlags.Field, 27)]
      public bool opticalFiberSwitchIsExternal => this.bvl;

      [CompilationMapping(SourceConstructFlags.Field, 28)]
      public bool alarmOutHasSwitch => this.bvm;

      [CompilationMapping(SourceConstructFlags.Field, 29)]
      public bool alarmOutIsActiveLow => this.bvn;

      [CompilationMapping(SourceConstructFlags.Field, 30)]
      public Shared.VaporSensitivity vaporSensitivity => this.bvo;

      [CompilationMapping(SourceConstructFlags.Field, 31)]
      public bool hasSwitchableDlsAngle => this.bvp;

      [CompilationMapping(SourceConstructFlags.Field, 32)]
      public Shared.DlsAngle dlsAngle => this.bvq;

      [CompilationMapping(SourceConstructFlags.Field, 33)]
      public bool pressurizationHardwarePresent => this.bvr;

      [CompilationMapping(SourceConstructFlags.Field, 34)]
      public Shared.PressureState pressurizationState => this.bvs;

      [CompilationMapping(SourceConstructFlags.Field, 35)]
      public int autoInjectionCount => this.bvt;

      [CompilationMapping(SourceConstructFlags.Field, 36)]
      public string lastIpValidated => this.bvu;

      [CompilationMapping(SourceConstructFlags.Field, 37)]
      public Shared.IPAddressValidationResponseMsg lastIpValidationResult => this.bvv;

      /// <summary>
      /// The stored map instance is returned as is; the map itself cannot change, but the arrays
      /// inside it are mutable and shared with every reader.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 38)]
      public FSharpMap<Shared.Daemon, agx<string, string>[]> configuration => this.bvw;

      /// <summary>
      /// For None this property returns null, so test it with FSharpOption&lt;string&gt;.get_IsSome
      /// or a null check before reading Value.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 39)]
      public FSharpOption<string> fwCommunicationError => this.bvx;

      [CompilationMapping(SourceConstructFlags.Field, 40)]
      public Shared.WellCount wellCount => this.bvy;

      [CompilationMapping(SourceConstructFlags.Field, 41)]
      public Shared.WellPosition wellPosition => this.bvz;

      [CompilationMapping(SourceConstructFlags.Field, 42)]
      public Shared.WellPosition cameraPosition => this.bwa;

      /// <summary>
      /// stageMoving holds the last index, 43, so a new record field would take index 44.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 43)]
      public bool stageMoving => this.bwb;
    }
  }
}
