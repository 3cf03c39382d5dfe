/*
 * Holds one full instrument state as InstState, nested in ZetaStarDef: the constructor takes every
 * value, from the startup and laser flags through the network, pressure and alarm settings, and
 * stores each in its own backing field. The properties here expose record fields 21 to 48.
 * Ordering, equality and hashing check a few leading fields inline, then hand the remaining work
 * to the ZetaStarDef helpers bpb, bpp, bpv and bpq. Both comparison paths use the same leading
 * order: startingUp, then startupFailed, then laserEnabled. Default builds a fresh starting-up
 * state, and ToString renders any instance with F# structured formatting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using StateMsg = TORRETO.DynamoCore.Instrument.State.Messages;
using Daemon = TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Instrument.State;

namespace TORRETO.DynamoCore.Instrument.Info {
    static partial class ZetaStarDef {
        internal sealed partial class InstState: 
          IEquatable<InstState>, System.Collections.IStructuralEquatable, 
          IComparable<InstState>, IComparable, 
          System.Collections.IStructuralComparable, 
          State.State.IAlarmOutSwitchState,
          State.State.IFwCommunicationError,
          State.State.IElsDetectorState, 
          State.State.IAutoInjectionState,
          State.State.IPressurizationState,
          State.State.IElectrodeState, State.State.IDlsAngleState,
          State.State.IVaporState,
          State.State.IConfigurationState, State.State.ISPModeSettingsState,
          State.State.INetworkState,
          State.State.IPowerButtonState,
          State.State.IControlState,
          State.State.ICuvetteState, State.State.IDoorState,
          State.State.ICorrelatorState,
          State.State.ITemperatureState, State.State.IAttenuationState,
          State.State.ILaserState,
          State.State.IStartupState, State.State.IState {
            /// <summary>
            /// The CompilationMapping field index gives this property's position among the record
            /// fields. The indices here run without gaps from 21 to 48, in the same order as the
            /// matching constructor parameters and assignments.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 21)]
            internal TORRETO.DynamoCore.Instrument.State.CuvetteId.yz cuvetteId { [DebuggerNonUserCode]get { return bsv; } }
            /// <summary>
            /// Returns the stored array itself, not a copy. A caller that writes into it changes
            /// what every holder of this instance sees through controlClients.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 22)]
            internal TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[] controlClients { [DebuggerNonUserCode]get { return bsw; } }
            [CompilationMapping(SourceConstructFlags.Field, 23)]
            internal string ipAddress { [DebuggerNonUserCode]get { return bsx; } }
            [CompilationMapping(SourceConstructFlags.Field, 24)]
            internal string subnetMask { [DebuggerNonUserCode]get { return bsy; } }
            [CompilationMapping(SourceConstructFlags.Field, 25)]
            internal bool dhcpEnabled { [DebuggerNonUserCode]get { return bsz; } }
            [CompilationMapping(SourceConstructFlags.Field, 26)]
            internal int port { [DebuggerNonUserCode]get { return bta; } }
            [CompilationMapping(SourceConstructFlags.Field, 27)]
            internal bool collectionEnabled { [DebuggerNonUserCode]get { return btb; } }
            [CompilationMapping(SourceConstructFlags.Field, 28)]
            internal bool usbExportEnabled { [DebuggerNonUserCode]get { return btc; } }
            /// <summary>
            /// FSharpMap is an immutable map, so returning the stored reference does not let a
            /// caller add, remove or replace configuration entries.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 29)]
            internal Microsoft.FSharp.Collections.FSharpMap<Daemon.DaemonTypes.DaemonType, Daemon.DaemonTypes.DaemonConfig> configuration { [DebuggerNonUserCode]get { return btd; } }
            [CompilationMapping(SourceConstructFlags.Field, 30)]
            internal Daemon.DaemonTypes.VaporSensitivity vaporSensitivity { [DebuggerNonUserCode]get { return bte; } }
            [CompilationMapping(SourceConstructFlags.Field, 31)]
            internal bool vaporDetected { [DebuggerNonUserCode]get { return btf; } }
            [CompilationMapping(SourceConstructFlags.Field, 32)]
            internal Daemon.DaemonTypes.AutoAttenuationOverride aaOverride { [DebuggerNonUserCode]get { return btg; } }
            [CompilationMapping(SourceConstructFlags.Field, 33)]
            internal Daemon.DaemonTypes.DlsAngle dlsAngle { [DebuggerNonUserCode]get { return bth; } }
            [CompilationMapping(SourceConstructFlags.Field, 34)]
            internal double electrodeDistance { [DebuggerNonUserCode]get { return bti; } }
            [CompilationMapping(SourceConstructFlags.Field, 35)]
            internal double electrodeArea { [DebuggerNonUserCode]get { return btj; } }
            [CompilationMapping(SourceConstructFlags.Field, 36)]
            internal double elsPhaseFactor { [DebuggerNonUserCode]get { return btk; } }
            [CompilationMapping(SourceConstructFlags.Field, 37)]
            internal Daemon.DaemonTypes.PressureState pressureState { [DebuggerNonUserCode]get { return btl; } }
            [CompilationMapping(SourceConstructFlags.Field, 38)]
            internal bool atlasIsPresent { [DebuggerNonUserCode]get { return btm; } }
            [CompilationMapping(SourceConstructFlags.Field, 39)]
            internal double pressurizeDuration { [DebuggerNonUserCode]get { return btn; } }
            [CompilationMapping(SourceConstructFlags.Field, 40)]
            internal double equilibrationDuration { [DebuggerNonUserCode]get { return bto; } }
            [CompilationMapping(SourceConstructFlags.Field, 41)]
            internal double leakCheckDuration { [DebuggerNonUserCode]get { return btp; } }
            [CompilationMapping(SourceConstructFlags.Field, 42)]
            internal double pressureDropThreshold { [DebuggerNonUserCode]get { return btq; } }
            [CompilationMapping(SourceConstructFlags.Field, 43)]
            internal double hiResBias { [DebuggerNonUserCode]get { return btr; } }
            [CompilationMapping(SourceConstructFlags.Field, 44)]
            internal bool pressureLocked { [DebuggerNonUserCode]get { return bts; } }
            [CompilationMapping(SourceConstructFlags.Field, 45)]
            internal int autoInjectionCount { [DebuggerNonUserCode]get { return btt; } }
            [CompilationMapping(SourceConstructFlags.Field, 46)]
            internal bool elsDetectorSaturated { [DebuggerNonUserCode]get { return btu; } }
            /// <summary>
            /// In FSharp.Core the None case of FSharpOption is represented by null. So null here,
            /// which is what Default supplies, means no error is recorded, and Some carries a
            /// string.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 47)]
            internal Microsoft.FSharp.Core.FSharpOption<string> fwCommunicationError { [DebuggerNonUserCode]get { return btv; } }
            [CompilationMapping(SourceConstructFlags.Field, 48)]
            internal Daemon.DaemonTypes.AlarmOutSwitchState alarmOutSwitchState { [DebuggerNonUserCode]get { return btw; } }
            /// <summary>
            /// DynamicDependency tells the .NET trimmer to keep every public and non-public field
            /// and property of InstState whenever this constructor is kept. The %+A formatting in
            /// ToString reads those members through reflection.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ZetaStarDef.InstState))]
            internal InstState(bool startingUp, bool startupFailed, bool laserEnabled, double laserPower,
                             bool laserDitherEnabled, bool constantCurrentMode,
                             StateMsg.AutoAttenuationState attenuationAutoState, double attenuationLevel,
                             int attenuationLowerTarget, int attenuationLowerThreshold,
                             int attenuationUpperTarget, int attenuationUpperThreshold,
                             double temperatureTarget, double temperatureRampRate,
                             bool temperatureLocked, double minimumTemperature, double maximumTemperature,
                             double temperatureLockRange, double correlatorIntegrationTime,
                             bool doorClosed, bool powerButtonReleased, TORRETO.DynamoCore.Instrument.State.CuvetteId.yz cuvetteId,
                             TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[] controlClients, string ipAddress, string subnetMask, bool dhcpEnabled, int port,
                             bool collectionEnabled, bool usbExportEnabled,
                             Microsoft.FSharp.Collections.FSharpMap<Daemon.DaemonTypes.DaemonType, Daemon.DaemonTypes.DaemonConfig> configuration,
                             TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity vaporSensitivity,
                             bool vaporDetected,
                             TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride aaOverride,
                             Daemon.DaemonTypes.DlsAngle dlsAngle,
                             double electrodeDistance, double electrodeArea,
                             double elsPhaseFactor, TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState pressureState, bool atlasIsPresent, 
                             double pressurizeDuration, double equilibrationDuration, double leakCheckDuration, 
                             double pressureDropThreshold, double hiResBias, bool pressureLocked, int autoInjectionCount,
                             bool elsDetectorSaturated, Microsoft.FSharp.Core.FSharpOption<string> fwCommunicationError,
                             Daemon.DaemonTypes.AlarmOutSwitchState alarmOutSwitchState) {
                // Each parameter goes into its own backing field, in the order the parameters are
                // declared, from bsa for startingUp to btw for alarmOutSwitchState. Nothing is
                // validated: null references and out-of-range numbers are stored exactly as given.
                this.bsa = startingUp;
                this.bsb = startupFailed;
                this.bsc = laserEnabled;
                this.bsd = laserPower;
                this.bse = laserDitherEnabled;
                this.bsf = constantCurrentMode;
                this.bsg = attenuationAutoState;
                this.bsh = attenuationLevel;
                this.bsi = attenuationLowerTarget;
                this.bsj = attenuationLowerThreshold;
                this.bsk = attenuationUpperTarget;
                this.bsl = attenuationUpperThreshold;
                this.bsm = temperatureTarget;
                this.bsn = temperatureRampRate;
                this.bso = temperatureLocked;
                this.bsp = minimumTemperature;
                this.bsq = maximumTemperature;
                this.bsr = temperatureLockRange;
                this.bss = correlatorIntegrationTime;
                this.bst = doorClosed;
                this.bsu = powerButtonReleased;
                this.bsv = cuvetteId;
                // Only the caller's array reference is stored. Later writes by the caller into
                // that array show through controlClients.
                this.bsw = controlClients;
                this.bsx = ipAddress;
                this.bsy = subnetMask;
                this.bsz = dhcpEnabled;
                this.bta = port;
                this.btb = collectionEnabled;
                this.btc = usbExportEnabled;
                this.btd = configuration;
                this.bte = vaporSensitivity;
                this.btf = vaporDetected;
                this.btg = aaOverride;
                this.bth = dlsAngle;
                this.bti = electrodeDistance;
                this.btj = electrodeArea;
                this.btk = elsPhaseFactor;
                this.btl = pressureState;
                this.btm = atlasIsPresent;
                this.btn = pressurizeDuration;
                this.bto = equilibrationDuration;
                this.btp = leakCheckDuration;
                this.btq = pressureDropThreshold;
                this.btr = hiResBias;
                this.bts = pressureLocked;
                this.btt = autoInjectionCount;
                this.btu = elsDetectorSaturated;
                this.btv = fwCommunicationError;
                this.btw = alarmOutSwitchState;
            }
            /// <summary>
            /// Each call builds a new PrintfFormat for "%+A" and applies it to this instance. The
            /// result is F# structured text of the record rather than the type name.
            /// </summary>
            public override string ToString() {
                return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InstState, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<InstState, string>, Unit, string, string, InstState>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Orders states by startingUp, then startupFailed, then laserEnabled. Each flag is
            /// mapped to 0 or 1, so each difference is -1, 0 or 1, and the method returns at the
            /// first flag that differs. For example, Default (startingUp true) compared with a
            /// state whose startingUp is false gives 1 - 0 = 1, so Default sorts after it.
            /// </summary>
            public int CompareTo(InstState obj) {
                // Any non-null state sorts after null, so comparing with a null argument gives 1
                // instead of throwing.
                if ((object)obj == null) {
                    return 1;
                }
                var _0 = this.bsa ? 1 : 0;
                var _1 = obj.bsa ? 1 : 0;;
                var _2 = _0 - _1;
                if (_2 < 0) {
                    return _2;
                }
                if (_2 > 0) {
                    return _2;
                }
                var _3 = this.bsb ? 1 : 0;
                var _4 = obj.bsb ? 1 : 0;;
                var _5 = _3 - _4;
                if (_5 < 0) {
                    return _5;
                }
                if (_5 > 0) {
                    return _5;
                }
                var _6 = this.bsc ? 1 : 0;
                var _7 = obj.bsc ? 1 : 0;;
                var _8 = _6 - _7;
                if (_8 < 0) {
                    return _8;
                }
                if (_8 > 0) {
                    return _8;
                }
                // Reached only when all three flags match. The result then comes entirely from
                // bpb, which receives both states and null. No comparer is passed on this path.
                return ZetaStarDef.bpb(this, obj, null);
            }
            /// <summary>
            /// A null argument casts to a null InstState and so yields 1 through the typed
            /// overload. An object of any other type makes the cast throw InvalidCastException.
            /// </summary>
            public int CompareTo(object obj) {
                return this.CompareTo((InstState)obj);
            }
            /// <summary>
            /// Structural comparison repeats the typed overload's three-flag order, so both
            /// overloads agree on those fields. Only the comparison handed to bpp receives the
            /// caller's comparer.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
                // The cast happens before the null test. A non-InstState argument throws
                // InvalidCastException here, while null passes the cast and then returns 1.
                InstState _1 = (InstState)obj;
                if ((InstState)obj == null) {
                    return 1;
                }
                var _2 = this.bsa ? 1 : 0;;
                var _3 = _1.bsa ? 1 : 0;;
                var _4 = _2 - _3;
                if (_4 < 0) {
                    return _4;
                }
                if (_4 > 0) {
                    return _4;
                }
                var _5 = this.bsb ? 1 : 0;;
                var _6 = _1.bsb ? 1 : 0;;
                var _7 = _5 - _6;
                if (_7 < 0) {
                    return _7;
                }
                if (_7 > 0) {
                    return _7;
                }
                var _8 = this.bsc ? 1 : 0;;
                var _9 = _1.bsc ? 1 : 0;;
                var _10 = _8 - _9;
                if (_10 < 0) {
                    return _10;
                }
                if (_10 > 0) {
                    return _10;
                }
                // bpp gets the comparer first, then this state, the cast argument, and null. Its
                // value is returned unchanged as the ordering result.
                return ZetaStarDef.bpp(comp, this, _1, null);
            }
            /// <summary>
            /// The whole hash comes from bpq with the caller's comparer; no field is mixed in here.
            /// Any change to which fields affect the hash belongs in bpq.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                if ((object)this == null) {
                    return 0;
                }
                return ZetaStarDef.bpq(comp, this, null);
            }
            /// <summary>
            /// Passes FSharp.Core's GenericEqualityComparer into the comparer overload. That way
            /// the plain hash and the structural hash share one path through bpq.
            /// </summary>
            public sealed override int GetHashCode() {
                return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Compares fields in a fixed order and stops at the first mismatch. The six leading
            /// values, bsa to bsf, use == and ignore comp. The attenuation auto state, bsg, uses
            /// its own Equals with comp. Only if all of these match does bpv decide. A null obj
            /// returns false.
            /// </summary>
            internal bool Equals(InstState obj, System.Collections.IEqualityComparer comp) {
                if ((object)this == null) {
                    return (object)obj == null;
                }
                else if ((object)obj == null) {
                    return false;
                }
                else if (!(this.bsa == obj.bsa)) {
                    return false;
                }
                else if (!(this.bsb == obj.bsb)) {
                    return false;
                }
                else if (!(this.bsc == obj.bsc)) {
                    return false;
                }
                else if (!(this.bsd == obj.bsd)) {
                    return false;
                }
                else if (!(this.bse == obj.bse)) {
                    return false;
                }
                else if (!(this.bsf == obj.bsf)) {
                    return false;
                }
                else {
                    // bsg holds attenuationAutoState. It is the only inline field whose test
                    // receives comp, so a comparer-specific rule can affect it but not the six
                    // fields above.
                    StateMsg.AutoAttenuationState _0 = this.bsg;
                    StateMsg.AutoAttenuationState _1 = obj.bsg;
                    if (_0.Equals(_1, comp)) {
                        // bpv receives both states, the comparer and null. Its answer becomes the
                        // overall result, so all fields after bsg are settled there.
                        return ZetaStarDef.bpv(this, obj, comp, null);
                    }
                    else {
                        return false;
                    }
                }
            }
            /// <summary>
            /// Uses "as", so a null or non-InstState argument gives false rather than throwing.
            /// CompareTo(object, comp), by contrast, casts and throws for another type.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
                var _obj1193 = this;
                var _1 = obj as InstState;
                if (_1 != null) {
                    return _obj1193.Equals(_1, comp);
                }
                return false;
            }
            /// <summary>
            /// Each read builds a new instance, so every caller gets its own empty controlClients
            /// array and its own object. startingUp is true, and collectionEnabled and
            /// usbExportEnabled are also true. The other flags are false.
            /// </summary>
            internal static InstState Default {
                get {
                    // Arguments are positional and follow the constructor's parameter order, each
                    // labelled with its parameter name. Some values are not zero: port 9004,
                    // temperatureLockRange 0.5, elsPhaseFactor 1.0, pressurizeDuration 300.0,
                    // equilibrationDuration 5.0, leakCheckDuration 30.0, pressureDropThreshold
                    // 0.25 and hiResBias 0.5. configuration starts as an empty map, and
                    // fwCommunicationError as null, meaning None.
                    return new InstState(
                              true, /* startingUp */
                              false, /* startupFailed */
                              false, /* laserEnabled */
                              0.0, /* laserPower */
                              false, /* laserDitherEnabled */
                              false, /* constantCurrentMode */
                              StateMsg.AutoAttenuationState.Disabled, /* attenuationAutoState */
                              0.0, /* attenuationLevel */
                              0, /* attenuationLowerTarget */
                              0, /* attenuationLowerThreshold */
                              0, /* attenuationUpperTarget */
                              0, /* attenuationUpperThreshold */
                              0.0, /* temperatureTarget */
                              0.0, /* temperatureRampRate */
                              false, /* temperatureLocked */
                              0.0, /* minimumTemperature */
                              0.0, /* maximumTemperature */
                              0.5, /* temperatureLockRange */
                              0.0, /* correlatorIntegrationTime */
                              false, /* doorClosed */
                              false, /* powerButtonReleased */
                              TORRETO.DynamoCore.Instrument.State.CuvetteId.yz.NoCuvette, /* cuvetteId */
                              new TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[0], /* controlClients */
                              "", /* ipAddress */
                              "", /* subnetMask */
                              false, /* dhcpEnabled */
                              9004, /* port */
                              true, /* collectionEnabled */
                              true, /* usbExportEnabled */
                              MapModule.Empty<Daemon.DaemonTypes.DaemonType, Daemon.DaemonTypes.DaemonConfig>(), /* configuration */
                              TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity.Medium, /* vaporSensitivity */
                              false, /* vaporDetected */
                              TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride.NoOverride, /* aaOverride */
                              TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle.Normal, /* dlsAngle */
                              0.0, /* electrodeDistance */
                              0.0, /* electrodeArea */
                              1.0, /* elsPhaseFactor */
                              TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState.Load, /* pressureState */
                              false, /* atlasIsPresent */
                              300.0, /* pressurizeDuration */
                              5.0, /* equilibrationDuration */
                              30.0, /* leakCheckDuration */
                              0.25, /* pressureDropThreshold */
                              0.5, /* hiResBias */
                              false, /* pressureLocked */
                              0, /* autoInjectionCount */
                              false, /* elsDetectorSaturated */
                              null, /* fwCommunicationError */
                              TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState.NotSwitchable /* alarmOutSwitchState */
                           );
                }
            }
        }
    }
}
