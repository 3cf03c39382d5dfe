using System;
using System.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements;
using AutoAttenuationState = TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState;

namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// The members of ZetaStarDef.InternalStateNeon that its declaration (ZetaStarDef.InstStateInterfacesAndNeon.cs)
    /// lists but no piece writes: the state elements (each update copies the record with one
    /// field replaced; the minimum temperature without N2 and the default N2 pressure limit are
    /// the fixed 20 of the other Neon states) and the structural equality, hashing and ordering
    /// that hand on to the helpers in ZetaStarDef.InstStateHashAndNeonCompare.cs / ZetaStarDef.HashesAndMonitors.cs.
    /// </summary>
    internal static partial class ZetaStarDef
    {
        // The record mapping lets the "%+A" ToString of ZetaStarDef.InstStateInterfacesAndNeon.cs print the record instead
        // of calling itself.
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed partial class InternalStateNeon
        {
            /// <summary>
            /// The start state of monitorsNeon (ZetaStarDef.HashesAndMonitors.cs), with the same values as
            /// Nanostar2Def.InternalStateNeon.Default (N2 limit 20, port 9004, collection and USB
            /// export on); the DLS angle starts Normal, no electrode is known, the alarm output
            /// is not switchable until the daemon says otherwise.
            /// </summary>
            internal static InternalStateNeon Default => new InternalStateNeon(0.0, 0.0, 0.0, false, false, 0, new TempCtrlInfo(0, 0, 0, 0, 0.5), 0.0, 20.0, false, AutoAttenuationState.Disabled, 0.0, new AutoAttenuationConfig(0, 0, 0, 0), new NetworkConfig("", "", false, 9004), true, true, DaemonConfig.Default, VaporSensitivity.Medium, AutoAttenuationOverride.NoOverride, DlsAngle.Normal, 0.0, 0.0, 0, AlarmOutSwitchState.NotSwitchable);

            /// <summary>
            /// Each Value returns one field, and the matching Update returns a new record with only
            /// that field replaced, leaving the receiver as it was. A caller must keep the returned
            /// instance, because discarding it discards the change.
            /// </summary>
            AlarmOutSwitchState IStateElement<AlarmOutSwitchStateElementTag, InternalStateNeon, AlarmOutSwitchState>.Value => buu;
            /// <summary>
            /// The new value goes in the last slot, buu.
            /// </summary>
            InternalStateNeon IStateElement<AlarmOutSwitchStateElementTag, InternalStateNeon, AlarmOutSwitchState>.Update(AlarmOutSwitchState value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, bue, buf, bug, buh, bui, buj, buk, bul, bum, bun, buo, bup, buq, bur, bus, but, value);
            int IStateElement<AutoInjectionCountStateElementTag, InternalStateNeon, int>.Value => but;
            /// <summary>
            /// The count goes in the twenty-third slot, but, and nothing here keeps it
            /// non-negative.
            /// </summary>
            InternalStateNeon IStateElement<AutoInjectionCountStateElementTag, InternalStateNeon, int>.Update(int value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, bue, buf, bug, buh, bui, buj, buk, bul, bum, bun, buo, bup, buq, bur, bus, value, buu);
            DlsAngle IStateElement<DlsAngleStateElementTag, InternalStateNeon, DlsAngle>.Value => buq;
            InternalStateNeon IStateElement<DlsAngleStateElementTag, InternalStateNeon, DlsAngle>.Update(DlsAngle value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, bue, buf, bug, buh, bui, buj, buk, bul, bum, bun, buo, bup, value, bur, bus, but, buu);
            VaporSensitivity IStateElement<VaporSensitivityStateElementTag, InternalStateNeon, VaporSensitivity>.Value => buo;
            InternalStateNeon IStateElement<VaporSensitivityStateElementTag, InternalStateNeon, VaporSensitivity>.Update(VaporSensitivity value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, bue, buf, bug, buh, bui, buj, buk, bul, bum, bun, value, bup, buq, bur, bus, but, buu);
            bool IStateElement<UsbExportStateElementTag, InternalStateNeon, bool>.Value => bum;
            InternalStateNeon IStateElement<UsbExportStateElementTag, InternalStateNeon, bool>.Update(bool value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, bue, buf, bug, buh, bui, buj, buk, bul, value, bun, buo, bup, buq, bur, bus, but, buu);
            bool IStateElement<CollectionEnabledStateElementTag, InternalStateNeon, bool>.Value => bul;
            InternalStateNeon IStateElement<CollectionEnabledStateElementTag, InternalStateNeon, bool>.Update(bool value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, bue, buf, bug, buh, bui, buj, buk, value, bum, bun, buo, bup, buq, bur, bus, but, buu);
            AutoAttenuationConfig IStateElement<AutoAttenuationConfigStateElementTag, InternalStateNeon, AutoAttenuationConfig>.Value => buj;
            InternalStateNeon IStateElement<AutoAttenuationConfigStateElementTag, InternalStateNeon, AutoAttenuationConfig>.Update(AutoAttenuationConfig value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, bue, buf, bug, buh, bui, value, buk, bul, bum, bun, buo, bup, buq, bur, bus, but, buu);
            AutoAttenuationOverride IStateElement<AutoAttenuationOverrideStateElementTag, InternalStateNeon, AutoAttenuationOverride>.Value => bup;
            InternalStateNeon IStateElement<AutoAttenuationOverrideStateElementTag, InternalStateNeon, AutoAttenuationOverride>.Update(AutoAttenuationOverride value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, bue, buf, bug, buh, bui, buj, buk, bul, bum, bun, buo, value, buq, bur, bus, but, buu);
            DaemonConfig IStateElement<ConfigurationStateElementTag, InternalStateNeon, DaemonConfig>.Value => bun;
            InternalStateNeon IStateElement<ConfigurationStateElementTag, InternalStateNeon, DaemonConfig>.Update(DaemonConfig value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, bue, buf, bug, buh, bui, buj, buk, bul, bum, value, buo, bup, buq, bur, bus, but, buu);
            NetworkConfig IStateElement<NetworkConfigStateElementTag, InternalStateNeon, NetworkConfig>.Value => buk;
            InternalStateNeon IStateElement<NetworkConfigStateElementTag, InternalStateNeon, NetworkConfig>.Update(NetworkConfig value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, bue, buf, bug, buh, bui, buj, value, bul, bum, bun, buo, bup, buq, bur, bus, but, buu);
            double IStateElement<AttenuationLevelStateElementTag, InternalStateNeon, double>.Value => bui;
            InternalStateNeon IStateElement<AttenuationLevelStateElementTag, InternalStateNeon, double>.Update(double value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, bue, buf, bug, buh, value, buj, buk, bul, bum, bun, buo, bup, buq, bur, bus, but, buu);
            int IStateElement<CellIdStateElementTag, InternalStateNeon, int>.Value => buc;
            /// <summary>
            /// The cell id occupies the sixth slot, buc. For example, updating Default with 3
            /// yields a record equal to Default except that buc is 3.
            /// </summary>
            InternalStateNeon IStateElement<CellIdStateElementTag, InternalStateNeon, int>.Update(int value) => new InternalStateNeon(btx, bty, btz, bua, bub, value, bud, bue, buf, bug, buh, bui, buj, buk, bul, bum, bun, buo, bup, buq, bur, bus, but, buu);
            bool IStateElement<LaserConstantCurrentStateElementTag, InternalStateNeon, bool>.Value => bub;
            InternalStateNeon IStateElement<LaserConstantCurrentStateElementTag, InternalStateNeon, bool>.Update(bool value) => new InternalStateNeon(btx, bty, btz, bua, value, buc, bud, bue, buf, bug, buh, bui, buj, buk, bul, bum, bun, buo, bup, buq, bur, bus, but, buu);
            bool IStateElement<LaserDitherStateElementTag, InternalStateNeon, bool>.Value => bua;
            InternalStateNeon IStateElement<LaserDitherStateElementTag, InternalStateNeon, bool>.Update(bool value) => new InternalStateNeon(btx, bty, btz, value, bub, buc, bud, bue, buf, bug, buh, bui, buj, buk, bul, bum, bun, buo, bup, buq, bur, bus, but, buu);
            double IStateElement<LaserPowerStateElementTag, InternalStateNeon, double>.Value => btz;
            InternalStateNeon IStateElement<LaserPowerStateElementTag, InternalStateNeon, double>.Update(double value) => new InternalStateNeon(btx, bty, value, bua, bub, buc, bud, bue, buf, bug, buh, bui, buj, buk, bul, bum, bun, buo, bup, buq, bur, bus, but, buu);
            AutoAttenuationState IStateElement<AutoAttenuationStateElementTag, InternalStateNeon, AutoAttenuationState>.Value => buh;
            InternalStateNeon IStateElement<AutoAttenuationStateElementTag, InternalStateNeon, AutoAttenuationState>.Update(AutoAttenuationState value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, bue, buf, bug, value, bui, buj, buk, bul, bum, bun, buo, bup, buq, bur, bus, but, buu);
            /// <summary>
            /// This is returned as a constant, not stored, so no Update changes it and two records
            /// never differ on it.
            /// </summary>
            double ITemperatureStateElements<InternalStateNeon>.MinTemperatureWithoutN2 => 20d;
            TempCtrlInfo ITemperatureStateElements<InternalStateNeon>.TempInfo => bud;
            /// <summary>
            /// Only bud is replaced, so the target, ramp rate and N2 fields keep their values even
            /// when the new TempCtrlInfo differs from them.
            /// </summary>
            InternalStateNeon ITemperatureStateElements<InternalStateNeon>.UpdateTempInfo(TempCtrlInfo value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, value, bue, buf, bug, buh, bui, buj, buk, bul, bum, bun, buo, bup, buq, bur, bus, but, buu);
            double ITemperatureStateElements<InternalStateNeon>.Target => btx;
            InternalStateNeon ITemperatureStateElements<InternalStateNeon>.UpdateTarget(double value) => new InternalStateNeon(value, bty, btz, bua, bub, buc, bud, bue, buf, bug, buh, bui, buj, buk, bul, bum, bun, buo, bup, buq, bur, bus, but, buu);
            double ITemperatureStateElements<InternalStateNeon>.RampRate => bty;
            InternalStateNeon ITemperatureStateElements<InternalStateNeon>.UpdateRampRate(double value) => new InternalStateNeon(btx, value, btz, bua, bub, buc, bud, bue, buf, bug, buh, bui, buj, buk, bul, bum, bun, buo, bup, buq, bur, bus, but, buu);
            /// <summary>
            /// This is also a constant 20, equal to buf in Default. UpdateN2PressureLimit changes
            /// N2PressureLimit but never this default, so the two can differ after an update.
            /// </summary>
            double ITemperatureStateElements<InternalStateNeon>.DefaultN2PressureLimit => 20d;
            double ITemperatureStateElements<InternalStateNeon>.N2PressureLimit => buf;
            InternalStateNeon ITemperatureStateElements<InternalStateNeon>.UpdateN2PressureLimit(double value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, bue, value, bug, buh, bui, buj, buk, bul, bum, bun, buo, bup, buq, bur, bus, but, buu);
            double ITemperatureStateElements<InternalStateNeon>.N2Pressure => bue;
            InternalStateNeon ITemperatureStateElements<InternalStateNeon>.UpdateN2Pressure(double value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, value, buf, bug, buh, bui, buj, buk, bul, bum, bun, buo, bup, buq, bur, bus, but, buu);
            bool ITemperatureStateElements<InternalStateNeon>.ColdRoom => bug;
            InternalStateNeon ITemperatureStateElements<InternalStateNeon>.UpdateColdRoom(bool value) => new InternalStateNeon(btx, bty, btz, bua, bub, buc, bud, bue, buf, value, buh, bui, buj, buk, bul, bum, bun, buo, bup, buq, bur, bus, but, buu);

            /// <summary>
            /// A null argument returns false without calling neonEquals, so the helper only ever
            /// receives two instances here.
            /// </summary>
            public bool Equals(InternalStateNeon obj) => obj == null ? false : neonEquals(this, obj, null);
            public sealed override bool Equals(object obj) => obj is InternalStateNeon other && Equals(other);
            /// <summary>
            /// Unlike the typed Equals, this passes the caller's comparer on, so equality under a
            /// custom comparer can differ from the default result.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) => obj is InternalStateNeon other && neonEqualsWith(this, other, comp, null);
            public int GetHashCode(IEqualityComparer comp) => hashNeon(comp, this, null);
            /// <summary>
            /// Hashing goes through GenericEqualityComparer. hashNeon has to stay in step with
            /// neonEquals so that equal records hash alike.
            /// </summary>
            public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            /// <summary>
            /// comp is not passed on, so the result is always that of the typed CompareTo. The cast
            /// throws InvalidCastException for any other type, and null reaches the typed overload,
            /// which returns 1.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => CompareTo((InternalStateNeon)obj);
        }
    }
}
