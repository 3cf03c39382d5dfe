/*
 * Turns one Change message into the next instrument state. The explicit IState.Update switches on
 * the message's Tag, casts the message to the matching case type and reads its payload. It then
 * builds a new InstState in which one of the 49 constructor arguments is replaced and every other
 * argument is passed through from this instance. Several tags give back a null FSharpOption, which
 * F# callers see as None, and one tag returns this same instance wrapped in Some. Update assigns
 * no field of the current instance, so a caller holding the old state still sees the old values.
 */
namespace TORRETO.DynamoCore.Instrument.Info;

using System;
using System.Collections;
using Microsoft.FSharp.Core;

internal static partial class ZetaStarDef
  {
  internal sealed partial class InstState
    : IEquatable<InstState>
    , IStructuralEquatable
    , IComparable<InstState>
    , IComparable
    , IStructuralComparable 
    , TORRETO.DynamoCore.Instrument.State.State.IAlarmOutSwitchState
    , TORRETO.DynamoCore.Instrument.State.State.IFwCommunicationError
    , TORRETO.DynamoCore.Instrument.State.State.IElsDetectorState
    , TORRETO.DynamoCore.Instrument.State.State.IAutoInjectionState
    , TORRETO.DynamoCore.Instrument.State.State.IPressurizationState
    , TORRETO.DynamoCore.Instrument.State.State.IElectrodeState
    , TORRETO.DynamoCore.Instrument.State.State.IDlsAngleState
    , TORRETO.DynamoCore.Instrument.State.State.IVaporState
    , TORRETO.DynamoCore.Instrument.State.State.IConfigurationState
    , TORRETO.DynamoCore.Instrument.State.State.ISPModeSettingsState
    , TORRETO.DynamoCore.Instrument.State.State.INetworkState
    , TORRETO.DynamoCore.Instrument.State.State.IPowerButtonState
    , TORRETO.DynamoCore.Instrument.State.State.IControlState
    , TORRETO.DynamoCore.Instrument.State.State.ICuvetteState
    , TORRETO.DynamoCore.Instrument.State.State.IDoorState
    , TORRETO.DynamoCore.Instrument.State.State.ICorrelatorState
    , TORRETO.DynamoCore.Instrument.State.State.ITemperatureState
    , TORRETO.DynamoCore.Instrument.State.State.IAttenuationState
    , TORRETO.DynamoCore.Instrument.State.State.ILaserState
    , TORRETO.DynamoCore.Instrument.State.State.IStartupState
    , TORRETO.DynamoCore.Instrument.State.State.IState
    {
    // This is an explicit interface implementation, so it can only be called through an IState
    // reference, not through an InstState variable. It has three outcomes: Some with a new
    // InstState for a handled change, Some(this) for tag 65, or null (None) for tags this state
    // ignores. A null msg fails with NullReferenceException at the Tag read, before any branch
    // runs.
    FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState> TORRETO.DynamoCore.Instrument.State.State.IState.Update(TORRETO.DynamoCore.Instrument.State.Messages.Change msg)
      {
      // Each branch casts msg to the case type its Tag identifies, so the numbers here and the
      // Change case types must stay in step. Tag numbers do not equal constructor positions. For
      // example, tag 5 fills the seventh argument, and tag 36 fills the sixth.
      switch (msg.Tag) {
        // The default label shares this body, so any Tag not listed below also reaches the
        // StartingUp cast. The starting value fills the first constructor argument, which is the
        // slot bsa holds on this instance.
        case 0: /* StartingUp */
        default:
          {
          // The cast relies on Tag 0 meaning the StartingUp case type. The payload is then read
          // from its _starting field.
          var _c1 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.StartingUp)msg);
          var starting = _c1._starting;
          // All 49 arguments follow the constructor's positional order, bsa through btw. Putting a
          // field in the wrong position still compiles whenever the neighbouring types match, and
          // would silently move a value into another property.
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(starting, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // StartupFailed writes the second argument (bsb). bsa is passed through unchanged, so
        // reporting a failure leaves the stored starting value as it was.
        case 1: /* StartupFailed */
          {
          var _c2 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.StartupFailed)msg);
          var failed = _c2._failed;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, failed, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // LaserEnabled writes the third argument (bsc). It shares the _enabled field name with the
        // dither, DHCP, collection and USB export cases, but each of those writes a different
        // slot.
        case 2: /* LaserEnabled */
          {
          var _c3 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserEnabled)msg);
          var enabled = _c3._enabled;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, enabled, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // LaserPower writes the fourth argument (bsd). Unlike the named-field cases, its payload
        // is read from a field called item.
        case 3: /* LaserPower */
          {
          var _c4 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserPower)msg);
          // Cases that use x read their payload from item. Cases with a named local read a named
          // field such as _enabled or _locked.
          var x = _c4.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, x, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // LaserDitherEnabled writes the fifth argument (bse). The sixth argument (bsf) is not set
        // by the next tag; ConstantCurrentMode, tag 36, is the only case that replaces it.
        case 4: /* LaserDitherEnabled */
          {
          var _c5 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserDitherEnabled)msg);
          var enabled = _c5._enabled;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, enabled, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // AttenuationAutoState writes the seventh argument (bsg). From tag 5 through tag 18 the
        // written position is tag plus two. For example, tag 10 lands in position 12, which is
        // bsl.
        case 5: /* AttenuationAutoState */
          {
          var _c6 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationAutoState)msg);
          var x = _c6.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, x, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // AttenuationLevel writes the eighth argument (bsh). The value in item is stored as given,
        // with no range check in this branch.
        case 6: /* AttenuationLevel */
          {
          var _c7 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLevel)msg);
          var x = _c7.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, x, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // AttenuationLowerTarget writes the ninth argument (bsi). It is set independently of the
        // upper target in bsk, and this branch does not compare the two.
        case 7: /* AttenuationLowerTarget */
          {
          var _c8 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerTarget)msg);
          var x = _c8.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, x, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // AttenuationLowerThreshold writes the tenth argument (bsj), again without reference to
        // the upper threshold in bsl.
        case 8: /* AttenuationLowerThreshold */
          {
          var _c9 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerThreshold)msg);
          var x = _c9.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, x, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // AttenuationUpperTarget writes the eleventh argument (bsk). The lower target in bsi is
        // carried over untouched.
        case 9: /* AttenuationUpperTarget */
          {
          var _c10 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperTarget)msg);
          var x = _c10.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, x, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // AttenuationUpperThreshold writes the twelfth argument (bsl). With this tag 10 the
        // tag-plus-two rule gives 12, as traced above.
        case 10: /* AttenuationUpperThreshold */
          {
          var _c11 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperThreshold)msg);
          var x = _c11.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, x, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // TemperatureTarget writes the thirteenth argument (bsm). This branch does not compare it
        // with the minimum and maximum held in bsp and bsq.
        case 11: /* TemperatureTarget */
          {
          var _c12 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureTarget)msg);
          var x = _c12.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, x, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // TemperatureRampRate writes the fourteenth argument (bsn). Only this slot changes; the
        // target in bsm stays as it was.
        case 12: /* TemperatureRampRate */
          {
          var _c13 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureRampRate)msg);
          var x = _c13.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, x, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // TemperatureLocked writes the fifteenth argument (bso) from the _locked field.
        // PressureLocked, tag 57, uses the same field name but writes bts instead.
        case 13: /* TemperatureLocked */
          {
          var _c14 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLocked)msg);
          var locked = _c14._locked;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, locked, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // MinimumTemperature writes the sixteenth argument (bsp). The target in bsm and the
        // maximum in bsq are passed through unchanged.
        case 14: /* MinimumTemperature */
          {
          var _c16 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.MinimumTemperature)msg);
          var x = _c16.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, x, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // MaximumTemperature writes the seventeenth argument (bsq). It is applied on its own, so a
        // minimum message and a maximum message arrive as two separate updates.
        case 15: /* MaximumTemperature */
          {
          var _c17 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.MaximumTemperature)msg);
          var x = _c17.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, x, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // TemperatureLockRange writes the eighteenth argument (bsr). Tag 16 plus two gives 18,
        // which is consistent with the rule above.
        case 16: /* TemperatureLockRange */
          {
          var _c15 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLockRange)msg);
          var x = _c15.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, x, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // CorrelatorIntegrationTime writes the nineteenth argument (bss).
        case 17: /* CorrelatorIntegrationTime */
          {
          var _c18 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.CorrelatorIntegrationTime)msg);
          var x = _c18.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, x, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // DoorClosed writes the twentieth argument (bst), the last slot covered by the
        // tag-plus-two rule.
        case 18: /* DoorClosed */
          {
          var _c19 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.DoorClosed)msg);
          var closed = _c19._closed;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, closed, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // Tag 19 produces no new state. Returning null is how an FSharpOption None is represented,
        // so F# callers read it as None. Because tag 19 is skipped, the following tags shift: from
        // tag 20 to tag 29 the written position is tag plus one.
        case 19:
          {
          return null;
          }
        // PowerButtonReleased writes the twenty-first argument (bsu) from _released. This is tag
        // 20 plus one.
        case 20: /* PowerButtonReleased */
          {
          var _c20 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.PowerButtonReleased)msg);
          var released = _c20._released;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, released, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // CuvetteId writes the twenty-second argument (bsv).
        case 21: /* CuvetteId */
          {
          var _c21 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.CuvetteId)msg);
          var x = _c21.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, x, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // ControlClients writes the twenty-third argument (bsw). Whatever item holds replaces the
        // previous value outright; nothing is merged with the old bsw.
        case 22: /* ControlClients */
          {
          var _c22 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.ControlClients)msg);
          var x = _c22.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, x, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // IPAddress writes the twenty-fourth argument (bsx).
        case 23: /* IPAddress */
          {
          var _c23 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.IPAddress)msg);
          var x = _c23.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, x, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // SubnetMask writes the twenty-fifth argument (bsy). It arrives separately from the
        // address in bsx, so each message changes only one of the two.
        case 24: /* SubnetMask */
          {
          var _c24 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.SubnetMask)msg);
          var x = _c24.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, x, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // DHCPEnabled writes the twenty-sixth argument (bsz). The address and mask slots are
        // passed through whatever this flag is.
        case 25: /* DHCPEnabled */
          {
          var _c25 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.DHCPEnabled)msg);
          var enabled = _c25._enabled;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, enabled, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // Port writes the twenty-seventh argument (bta).
        case 26: /* Port */
          {
          var _c26 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.Port)msg);
          var x = _c26.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, x, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // CollectionEnabled writes the twenty-eighth argument (btb).
        case 27: /* CollectionEnabled */
          {
          var _c27 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.CollectionEnabled)msg);
          var enabled = _c27._enabled;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, enabled, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // USBExportEnabled writes the twenty-ninth argument (btc).
        case 28: /* USBExportEnabled */
          {
          var _c28 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.USBExportEnabled)msg);
          var enabled = _c28._enabled;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, enabled, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // Configuration is the only case that reads two payload fields, daemon and config. It is
        // also the only one whose new value is derived from the old slot (btd, the thirtieth
        // argument) instead of replacing it outright.
        case 29: /* Configuration */
          {
          var _c29 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.Configuration)msg);
          var daemon = _c29._daemon;
          var config = _c29._config;
          // The result of Add goes into the new state, and this instance keeps its own btd
          // reference. What Add does with a daemon key that is already present depends on the type
          // of btd.
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd.Add(daemon, config), bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // Tag 30 is another case that yields None.
        case 30:
          {
          return null;
          }
        // AlarmOutSwitchState writes the forty-ninth and final argument (btw), far from its tag
        // position. Tag order and argument order diverge most here.
        case 31: /* AlarmOutSwitchState */
          {
          var _c37 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.AlarmOutSwitchState)msg);
          var x = _c37.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, x)));
          }
        // VaporSensitivityLevel, tag 32, writes the thirty-first argument (bte). It fills the
        // position right after the configuration slot.
        case 32: /* VaporSensitivityLevel */
          {
          var _c30 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporSensitivityLevel)msg);
          var x = _c30.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, x, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // VaporDetected writes the thirty-second argument (btf) from _detected.
        case 33: /* VaporDetected */
          {
          var _c31 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporDetected)msg);
          var detected = _c31._detected;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, detected, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // Tag 34 yields None, leaving the caller with no new state.
        case 34:
          {
          return null;
          }
        // AAOverride, tag 35, writes the thirty-third argument (btg).
        case 35: /* AAOverride */
          {
          var _c32 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.AAOverride)msg);
          var x = _c32.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, x, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // ConstantCurrentMode reaches back to the sixth argument (bsf), the slot skipped between
        // the dither flag and the auto-attenuation state.
        case 36: /* ConstantCurrentMode */
          {
          var _c33 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.ConstantCurrentMode)msg);
          var constantCurrent = _c33._constantCurrent;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, constantCurrent, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // Tags 37 to 45 all yield None. A tag is added here only if this state keeps nothing for
        // that change.
        case 37:
        case 38:
        case 39:
        case 40:
        case 41:
        case 42:
        case 43:
        case 44:
        case 45:
          {
          return null;
          }
        // DlsAngleSwitch writes the thirty-fourth argument (bth). From tag 46 to tag 60 the
        // written position is tag minus twelve. For example, tag 52 lands in position 40, which is
        // btn.
        case 46: /* DlsAngleSwitch */
          {
          var _c34 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.DlsAngleSwitch)msg);
          var x = _c34.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, x, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // ElectrodeDistance writes the thirty-fifth argument (bti). This is 47 minus 12.
        case 47: /* ElectrodeDistance */
          {
          var _c38 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeDistance)msg);
          var x = _c38.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, x, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // ElectrodeArea writes the thirty-sixth argument (btj). The distance in bti is left as it
        // was.
        case 48: /* ElectrodeArea */
          {
          var _c39 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeArea)msg);
          var x = _c39.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, x, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // ElsPhaseFactor writes the thirty-seventh argument (btk).
        case 49: /* ElsPhaseFactor */
          {
          var _c40 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsPhaseFactor)msg);
          var x = _c40.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, x, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // PressurizationState writes the thirty-eighth argument (btl).
        case 50: /* PressurizationState */
          {
          var _c41 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationState)msg);
          var x = _c41.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, x, btm, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // PressurizationHardwarePresent writes the thirty-ninth argument (btm). The pressurization
        // state in btl is not touched here.
        case 51: /* PressurizationHardwarePresent */
        {
          var _c42 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationHardwarePresent)msg);
          var x = _c42.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, x, btn, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
        }
        // PressurizationDuration writes the fortieth argument (btn), matching the tag-minus-twelve
        // example.
        case 52: /* PressurizationDuration */
          {
          var _c43 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationDuration)msg);
          var x = _c43.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, x, bto, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // EquilibrationDuration writes the forty-first argument (bto).
        case 53: /* EquilibrationDuration */
          {
          var _c44 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.EquilibrationDuration)msg);
          var x = _c44.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, x, btp, btq, btr, bts, btt, btu, btv, btw)));
          }
        // LeakCheckDuration writes the forty-second argument (btp).
        case 54: /* LeakCheckDuration */
          {
          var _c45 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.LeakCheckDuration)msg);
          var x = _c45.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, x, btq, btr, bts, btt, btu, btv, btw)));
          }
        // PressureDropThreshold writes the forty-third argument (btq).
        case 55: /* PressureDropThreshold */
          {
          var _c46 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureDropThreshold)msg);
          var x = _c46.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, x, btr, bts, btt, btu, btv, btw)));
          }
        // HiResBias writes the forty-fourth argument (btr).
        case 56: /* HiResBias */
          {
          var _c47 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.HiResBias)msg);
          var x = _c47.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, x, bts, btt, btu, btv, btw)));
          }
        // PressureLocked writes the forty-fifth argument (bts), separate from the temperature lock
        // kept in bso.
        case 57: /* PressureLocked */
          {
          var _c48 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureLocked)msg);
          var locked = _c48._locked;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, locked, btt, btu, btv, btw)));
          }
        // AutoInjectionCount writes the forty-sixth argument (btt). The count in item replaces the
        // old value and is not added to it.
        case 58: /* AutoInjectionCount */
          {
          var _c49 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.AutoInjectionCount)msg);
          var x = _c49.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, x, btu, btv, btw)));
          }
        // ElsDetectorSaturated writes the forty-seventh argument (btu).
        case 59: /* ElsDetectorSaturated */
          {
          var _c50 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsDetectorSaturated)msg);
          var x = _c50.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, x, btv, btw)));
          }
        // FwCommunicationError writes the forty-eighth argument (btv), the last slot under the
        // tag-minus-twelve rule. The final slot btw belongs to tag 31.
        case 60: /* FwCommunicationError */
          {
          var _c51 = ((TORRETO.DynamoCore.Instrument.State.Messages.Change.FwCommunicationError)msg);
          var x = _c51.item;
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)(new ZetaStarDef.InstState(bsa, bsb, bsc, bsd, bse, bsf, bsg, bsh, bsi, bsj, bsk, bsl, bsm, bsn, bso, bsp, bsq, bsr, bss, bst, bsu, bsv, bsw, bsx, bsy, bsz, bta, btb, btc, btd, bte, btf, btg, bth, bti, btj, btk, btl, btm, btn, bto, btp, btq, btr, bts, btt, btu, x, btw)));
          }
        // Tags 61 to 64 and 66 yield None. Tag 65 sits between them and is handled differently
        // below.
        case 61:
        case 62:
        case 63:
        case 64:
        case 66:
          {
          return null;
          }
        // Tag 65 returns Some wrapping this same object, with no new InstState built. Callers get
        // a state back, unlike the None tags, but it is the current instance itself.
        case 65:
          return FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IState>.Some((TORRETO.DynamoCore.Instrument.State.State.IState)this);
        }
      }
    }
  }
