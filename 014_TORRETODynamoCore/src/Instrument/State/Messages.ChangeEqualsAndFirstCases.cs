/*
 * Gives the Change message cases value equality and declares the first several case classes, each
 * holding one payload field and a fixed integer tag that its constructor passes to the base.
 * Equals(object) narrows its argument to Change and hands off to the typed Equals. The typed
 * Equals compares the two tags first; when they match, it switches on the tag, casts both sides to
 * the matching case class and compares their payloads. Double payloads are compared so that two
 * NaN values count as equal. Arrays and options go through FSharp.Core's structural equality,
 * strings through ordinal string.Equals, and other payloads through their own Equals. The
 * comparison depends on each tag belonging to exactly one case class, which the case constructors
 * shown here set up by passing their own number to the base.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Reflection;
using static Microsoft.FSharp.Core.Operators.Checked;
using static Microsoft.FSharp.Core.Operators;
using static Microsoft.FSharp.Core.ByRefKinds;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;
using static Microsoft.FSharp.Core.LanguagePrimitives.ErrorStrings;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Collections.ArrayModule.Parallel;
using static Microsoft.FSharp.Core.OptimizedClosures;
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace TORRETO.DynamoCore.Instrument.State
{
  public static partial class Messages
  {
    public partial class Change : IEquatable<Change>, IStructuralEquatable, IComparable<Change>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Returns true for null against null and false for null against non-null. It returns false
      /// when the tags differ; otherwise the result is the per-tag payload comparison, or true for
      /// a tag the switch does not list.
      /// </summary>
      public bool Equals(Change obj)
      {
        // Handles a null receiver, so the result then depends only on whether obj is also null.
        if (this == null)
        {
          return obj == null;
        }
        else
        {
          // A non-null receiver never equals a null argument; that path ends in the else branch at
          // the bottom, which returns false.
          if (obj != null)
          {
            // The raw tag fields are read and compared before any cast. A mismatch such as
            // LaserPower (tag 3) against AttenuationLevel (tag 6) therefore returns false without
            // touching either payload.
            int _tag = this._tag;
            int _tag1 = obj._tag;
            if (_tag == _tag1)
            {
              // Each case casts both this and obj to the same case class. The casts hold only
              // because the tags were just found equal and each tag belongs to a single case
              // class.
              switch (this.Tag)
              {
                case 0:
                {
                  Messages.Change.StartingUp _tagStartingUp4 = (Messages.Change.StartingUp) this;
                  Messages.Change.StartingUp _tagStartingUp5 = (Messages.Change.StartingUp) obj;
                  // Bool payloads compare with plain ==, so StartingUp(true) equals
                  // StartingUp(true) and differs from StartingUp(false).
                  return _tagStartingUp4._starting == _tagStartingUp5._starting;
                }
                case 1:
                {
                  Messages.Change.StartupFailed _tagStartupFailed4 = (Messages.Change.StartupFailed) this;
                  Messages.Change.StartupFailed _tagStartupFailed5 = (Messages.Change.StartupFailed) obj;
                  // The tag, not the payload, is what separates StartupFailed(true) from
                  // StartingUp(true): both hold true, but their tags 1 and 0 fail the earlier
                  // check.
                  return _tagStartupFailed4._failed == _tagStartupFailed5._failed;
                }
                case 2:
                {
                  Messages.Change.LaserEnabled _tagLaserEnabled4 = (Messages.Change.LaserEnabled) this;
                  Messages.Change.LaserEnabled _tagLaserEnabled5 = (Messages.Change.LaserEnabled) obj;
                  // Reads the _enabled field directly rather than the enabled property; the
                  // property only returns this field, so both give the same value.
                  return _tagLaserEnabled4._enabled == _tagLaserEnabled5._enabled;
                }
                case 3:
                {
                  Messages.Change.LaserPower _tagLaserPower4 = (Messages.Change.LaserPower) this;
                  Messages.Change.LaserPower _tagLaserPower5 = (Messages.Change.LaserPower) obj;
                  // Reads the payload through the Item property, which returns the readonly item
                  // field set by the LaserPower constructor.
                  double item2 = _tagLaserPower4.Item;
                  double item3 = _tagLaserPower5.Item;
                  // Plain == settles every pair without a NaN. That includes 0.0 against -0.0,
                  // which IEEE comparison treats as equal, so that pair returns true here.
                  if (item2 == item3)
                  {
                    return true;
                  }
                  // Reached only when == failed. x != x is true only for NaN, so this returns true
                  // when both payloads are NaN and false otherwise. For example, NaN vs NaN gives
                  // true, NaN vs 1.0 gives false, and 1.0 vs 2.0 gives false. This keeps equality
                  // reflexive for NaN payloads, which plain double == does not.
                  return item2 != item2 && item3 != item3;
                }
                case 4:
                {
                  Messages.Change.LaserDitherEnabled _tagLaserDitherEnabled4 = (Messages.Change.LaserDitherEnabled) this;
                  Messages.Change.LaserDitherEnabled _tagLaserDitherEnabled5 = (Messages.Change.LaserDitherEnabled) obj;
                  return _tagLaserDitherEnabled4._enabled == _tagLaserDitherEnabled5._enabled;
                }
                case 5:
                {
                  Messages.Change.AttenuationAutoState attenuationAutoState = (Messages.Change.AttenuationAutoState) this;
                  Messages.Change.AttenuationAutoState attenuationAutoState1 = (Messages.Change.AttenuationAutoState) obj;
                  // Delegates to the payload's own Equals, so what counts as an equal auto state
                  // is decided by AutoAttenuationState.
                  return attenuationAutoState.Item.Equals(attenuationAutoState1.Item);
                }
                case 6:
                {
                  Messages.Change.AttenuationLevel attenuationLevel = (Messages.Change.AttenuationLevel) this;
                  Messages.Change.AttenuationLevel attenuationLevel1 = (Messages.Change.AttenuationLevel) obj;
                  // Same NaN-aware rule as LaserPower: an AttenuationLevel holding NaN equals
                  // another holding NaN.
                  double item4 = attenuationLevel.Item;
                  double item5 = attenuationLevel1.Item;
                  if (item4 == item5)
                  {
                    return true;
                  }
                  return item4 != item4 && item5 != item5;
                }
                case 7:
                {
                  Messages.Change.AttenuationLowerTarget attenuationLowerTarget = (Messages.Change.AttenuationLowerTarget) this;
                  Messages.Change.AttenuationLowerTarget attenuationLowerTarget1 = (Messages.Change.AttenuationLowerTarget) obj;
                  // Uses == alone, without the NaN branch the double cases use, so the result is
                  // whatever == gives for this payload's type.
                  return attenuationLowerTarget.Item == attenuationLowerTarget1.Item;
                }
                case 8:
                {
                  Messages.Change.AttenuationLowerThreshold _tagAttenuationLowerThreshold4 = (Messages.Change.AttenuationLowerThreshold) this;
                  Messages.Change.AttenuationLowerThreshold _tagAttenuationLowerThreshold5 = (Messages.Change.AttenuationLowerThreshold) obj;
                  return _tagAttenuationLowerThreshold4.Item == _tagAttenuationLowerThreshold5.Item;
                }
                case 9:
                {
                  Messages.Change.AttenuationUpperTarget attenuationUpperTarget = (Messages.Change.AttenuationUpperTarget) this;
                  Messages.Change.AttenuationUpperTarget attenuationUpperTarget1 = (Messages.Change.AttenuationUpperTarget) obj;
                  // Same bare == rule as the lower target, applied to the upper target payload.
                  return attenuationUpperTarget.Item == attenuationUpperTarget1.Item;
                }
                case 10:
                {
                  Messages.Change.AttenuationUpperThreshold _tagAttenuationUpperThreshold4 = (Messages.Change.AttenuationUpperThreshold) this;
                  Messages.Change.AttenuationUpperThreshold _tagAttenuationUpperThreshold5 = (Messages.Change.AttenuationUpperThreshold) obj;
                  return _tagAttenuationUpperThreshold4.Item == _tagAttenuationUpperThreshold5.Item;
                }
                case 11:
                {
                  Messages.Change.TemperatureTarget temperatureTarget = (Messages.Change.TemperatureTarget) this;
                  Messages.Change.TemperatureTarget temperatureTarget1 = (Messages.Change.TemperatureTarget) obj;
                  double item6 = temperatureTarget.Item;
                  double item7 = temperatureTarget1.Item;
                  if (item6 == item7)
                  {
                    return true;
                  }
                  // Example: 25.0 vs 25.0 returns true at the == check above, while NaN vs NaN
                  // fails == but passes here.
                  return item6 != item6 && item7 != item7;
                }
                case 12:
                {
                  Messages.Change.TemperatureRampRate temperatureRampRate = (Messages.Change.TemperatureRampRate) this;
                  Messages.Change.TemperatureRampRate temperatureRampRate1 = (Messages.Change.TemperatureRampRate) obj;
                  double item8 = temperatureRampRate.Item;
                  double item9 = temperatureRampRate1.Item;
                  if (item8 == item9)
                  {
                    return true;
                  }
                  // The ramp rate follows the same rule, so two changes both carrying NaN compare
                  // equal rather than unequal.
                  return item8 != item8 && item9 != item9;
                }
                case 13:
                {
                  Messages.Change.TemperatureLocked _tagTemperatureLocked4 = (Messages.Change.TemperatureLocked) this;
                  Messages.Change.TemperatureLocked _tagTemperatureLocked5 = (Messages.Change.TemperatureLocked) obj;
                  // Compares the _locked field directly, like the other bool flag cases.
                  return _tagTemperatureLocked4._locked == _tagTemperatureLocked5._locked;
                }
                case 14:
                {
                  Messages.Change.MinimumTemperature minimumTemperature = (Messages.Change.MinimumTemperature) this;
                  Messages.Change.MinimumTemperature minimumTemperature1 = (Messages.Change.MinimumTemperature) obj;
                  double item10 = minimumTemperature.Item;
                  double item11 = minimumTemperature1.Item;
                  if (item10 == item11)
                  {
                    return true;
                  }
                  // The minimum temperature uses the NaN-aware rule, as does the maximum
                  // temperature in the next case.
                  return item10 != item10 && item11 != item11;
                }
                case 15:
                {
                  Messages.Change.MaximumTemperature maximumTemperature = (Messages.Change.MaximumTemperature) this;
                  Messages.Change.MaximumTemperature maximumTemperature1 = (Messages.Change.MaximumTemperature) obj;
                  double item12 = maximumTemperature.Item;
                  double item13 = maximumTemperature1.Item;
                  if (item12 == item13)
                  {
                    return true;
                  }
                  return item12 != item12 && item13 != item13;
                }
                case 16:
                {
                  Messages.Change.TemperatureLockRange temperatureLockRange = (Messages.Change.TemperatureLockRange) this;
                  Messages.Change.TemperatureLockRange temperatureLockRange1 = (Messages.Change.TemperatureLockRange) obj;
                  double item14 = temperatureLockRange.Item;
                  double item15 = temperatureLockRange1.Item;
                  if (item14 == item15)
                  {
                    return true;
                  }
                  // The lock range follows the double rule: == first, then equal only when both
                  // sides are NaN.
                  return item14 != item14 && item15 != item15;
                }
                case 17:
                {
                  Messages.Change.CorrelatorIntegrationTime correlatorIntegrationTime = (Messages.Change.CorrelatorIntegrationTime) this;
                  Messages.Change.CorrelatorIntegrationTime correlatorIntegrationTime1 = (Messages.Change.CorrelatorIntegrationTime) obj;
                  double item16 = correlatorIntegrationTime.Item;
                  double item17 = correlatorIntegrationTime1.Item;
                  if (item16 == item17)
                  {
                    return true;
                  }
                  // The integration time uses the same double rule. Example: 1.0 vs 1.0000001 is
                  // false, because no tolerance is applied.
                  return item16 != item16 && item17 != item17;
                }
                case 18:
                {
                  Messages.Change.DoorClosed _tagDoorClosed4 = (Messages.Change.DoorClosed) this;
                  Messages.Change.DoorClosed _tagDoorClosed5 = (Messages.Change.DoorClosed) obj;
                  // Compares the _closed flag with ==.
                  return _tagDoorClosed4._closed == _tagDoorClosed5._closed;
                }
                case 19:
                {
                  Messages.Change.MotorDoorState motorDoorState = (Messages.Change.MotorDoorState) this;
                  Messages.Change.MotorDoorState motorDoorState1 = (Messages.Change.MotorDoorState) obj;
                  // The door state is compared through its own Equals, not with ==.
                  return motorDoorState.Item.Equals(motorDoorState1.Item);
                }
                case 20:
                {
                  Messages.Change.PowerButtonReleased _tagPowerButtonReleased4 = (Messages.Change.PowerButtonReleased) this;
                  Messages.Change.PowerButtonReleased _tagPowerButtonReleased5 = (Messages.Change.PowerButtonReleased) obj;
                  return _tagPowerButtonReleased4._released == _tagPowerButtonReleased5._released;
                }
                case 21:
                {
                  Messages.Change.CuvetteId cuvetteId = (Messages.Change.CuvetteId) this;
                  Messages.Change.CuvetteId cuvetteId1 = (Messages.Change.CuvetteId) obj;
                  // The cuvette identifier is compared through Equals called on this side's
                  // payload.
                  return cuvetteId.Item.Equals(cuvetteId1.Item);
                }
                case 22:
                {
                  Messages.Change.ControlClients controlClients = (Messages.Change.ControlClients) this;
                  Messages.Change.ControlClients controlClients1 = (Messages.Change.ControlClients) obj;
                  // FSharp.Core's ER generic equality compares the two arrays element by element
                  // using each element's equality. Two distinct arrays with equal contents are
                  // equal, arrays of different lengths are not, and two null arrays are equal.
                  return HashCompare.GenericEqualityERIntrinsic<TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[]>(controlClients.Item, controlClients1.Item);
                }
                case 23:
                {
                  Messages.Change.IPAddress _tagIPAddress4 = (Messages.Change.IPAddress) this;
                  Messages.Change.IPAddress _tagIPAddress5 = (Messages.Change.IPAddress) obj;
                  // Static string.Equals is ordinal and case-sensitive and accepts nulls. Two null
                  // strings are equal, a null and a non-null are not, and text that differs only
                  // in letter case counts as different, because the value is not parsed.
                  return string.Equals(_tagIPAddress4.Item, _tagIPAddress5.Item);
                }
                case 24:
                {
                  Messages.Change.SubnetMask _tagSubnetMask4 = (Messages.Change.SubnetMask) this;
                  Messages.Change.SubnetMask _tagSubnetMask5 = (Messages.Change.SubnetMask) obj;
                  // The subnet mask text follows the same ordinal string rule as the address
                  // above.
                  return string.Equals(_tagSubnetMask4.Item, _tagSubnetMask5.Item);
                }
                case 25:
                {
                  Messages.Change.DHCPEnabled _tagDHCPEnabled4 = (Messages.Change.DHCPEnabled) this;
                  Messages.Change.DHCPEnabled _tagDHCPEnabled5 = (Messages.Change.DHCPEnabled) obj;
                  // Compares the DHCP flag with ==.
                  return _tagDHCPEnabled4._enabled == _tagDHCPEnabled5._enabled;
                }
                case 26:
                {
                  Messages.Change.Port _tagPort4 = (Messages.Change.Port) this;
                  Messages.Change.Port _tagPort5 = (Messages.Change.Port) obj;
                  // The port is compared with == and no normalisation.
                  return _tagPort4.Item == _tagPort5.Item;
                }
                case 27:
                {
                  Messages.Change.CollectionEnabled _tagCollectionEnabled4 = (Messages.Change.CollectionEnabled) this;
                  Messages.Change.CollectionEnabled _tagCollectionEnabled5 = (Messages.Change.CollectionEnabled) obj;
                  return _tagCollectionEnabled4._enabled == _tagCollectionEnabled5._enabled;
                }
                case 28:
                {
                  Messages.Change.USBExportEnabled _tagUSBExportEnabled4 = (Messages.Change.USBExportEnabled) this;
                  Messages.Change.USBExportEnabled _tagUSBExportEnabled5 = (Messages.Change.USBExportEnabled) obj;
                  // The USB export flag is compared like the collection flag above it.
                  return _tagUSBExportEnabled4._enabled == _tagUSBExportEnabled5._enabled;
                }
                case 29:
                {
                  Messages.Change.Configuration _tagConfiguration4 = (Messages.Change.Configuration) this;
                  Messages.Change.Configuration _tagConfiguration5 = (Messages.Change.Configuration) obj;
                  // Compares the daemon part first and the config only if the daemon parts match,
                  // so both must be equal. A daemon mismatch returns false without calling the
                  // config's Equals.
                  if (_tagConfiguration4._daemon.Equals(_tagConfiguration5._daemon))
                  {
                    return _tagConfiguration4._config.Equals(_tagConfiguration5._config);
                  }
                  return false;
                }
                case 30:
                {
                  Messages.Change.OpticalFiberSwitch opticalFiberSwitch = (Messages.Change.OpticalFiberSwitch) this;
                  Messages.Change.OpticalFiberSwitch opticalFiberSwitch1 = (Messages.Change.OpticalFiberSwitch) obj;
                  return opticalFiberSwitch.Item.Equals(opticalFiberSwitch1.Item);
                }
                case 31:
                {
                  Messages.Change.AlarmOutSwitchState alarmOutSwitchState = (Messages.Change.AlarmOutSwitchState) this;
                  Messages.Change.AlarmOutSwitchState alarmOutSwitchState1 = (Messages.Change.AlarmOutSwitchState) obj;
                  // The alarm output state is compared through its own Equals.
                  return alarmOutSwitchState.Item.Equals(alarmOutSwitchState1.Item);
                }
                case 32:
                {
                  Messages.Change.VaporSensitivityLevel vaporSensitivityLevel = (Messages.Change.VaporSensitivityLevel) this;
                  Messages.Change.VaporSensitivityLevel vaporSensitivityLevel1 = (Messages.Change.VaporSensitivityLevel) obj;
                  return vaporSensitivityLevel.Item.Equals(vaporSensitivityLevel1.Item);
                }
                case 33:
                {
                  Messages.Change.VaporDetected _tagVaporDetected4 = (Messages.Change.VaporDetected) this;
                  Messages.Change.VaporDetected _tagVaporDetected5 = (Messages.Change.VaporDetected) obj;
                  // Compares the _detected flag with ==.
                  return _tagVaporDetected4._detected == _tagVaporDetected5._detected;
                }
                case 34:
                {
                  Messages.Change.IdleModeAllowed _tagIdleModeAllowed4 = (Messages.Change.IdleModeAllowed) this;
                  Messages.Change.IdleModeAllowed _tagIdleModeAllowed5 = (Messages.Change.IdleModeAllowed) obj;
                  return _tagIdleModeAllowed4._allowed == _tagIdleModeAllowed5._allowed;
                }
                case 35:
                {
                  Messages.Change.AAOverride _tagAAOverride4 = (Messages.Change.AAOverride) this;
                  Messages.Change.AAOverride _tagAAOverride5 = (Messages.Change.AAOverride) obj;
                  // The override payload is compared through its own Equals, not with ==.
                  return _tagAAOverride4.Item.Equals(_tagAAOverride5.Item);
                }
                case 36:
                {
                  Messages.Change.ConstantCurrentMode _tagConstantCurrentMode4 = (Messages.Change.ConstantCurrentMode) this;
                  Messages.Change.ConstantCurrentMode _tagConstantCurrentMode5 = (Messages.Change.ConstantCurrentMode) obj;
                  return _tagConstantCurrentMode4._constantCurrent == _tagConstantCurrentMode5._constantCurrent;
                }
                case 37:
                {
                  Messages.Change.Leak _tagLeak4 = (Messages.Change.Leak) this;
                  Messages.Change.Leak _tagLeak5 = (Messages.Change.Leak) obj;
                  // Compares an option payload with ER equality. None equals None and Some never
                  // equals None. Two Some values are equal when their LeaksDetected contents are
                  // equal under the same structural rule.
                  return HashCompare.GenericEqualityERIntrinsic<FSharpOption<Messages.LeaksDetected>>(_tagLeak4.Item, _tagLeak5.Item);
                }
                case 38:
                {
                  Messages.Change.Comet comet = (Messages.Change.Comet) this;
                  Messages.Change.Comet comet1 = (Messages.Change.Comet) obj;
                  // The Comet payload is compared through its own Equals.
                  return comet.Item.Equals(comet1.Item);
                }
                case 39:
                {
                  Messages.Change.PumpConnected _tagPumpConnected4 = (Messages.Change.PumpConnected) this;
                  Messages.Change.PumpConnected _tagPumpConnected5 = (Messages.Change.PumpConnected) obj;
                  // Compares the _connected flag; the initialized flag in the next case is handled
                  // the same way.
                  return _tagPumpConnected4._connected == _tagPumpConnected5._connected;
                }
                case 40:
                {
                  Messages.Change.PumpInitialized _tagPumpInitialized4 = (Messages.Change.PumpInitialized) this;
                  Messages.Change.PumpInitialized _tagPumpInitialized5 = (Messages.Change.PumpInitialized) obj;
                  return _tagPumpInitialized4._initialized == _tagPumpInitialized5._initialized;
                }
                case 41:
                {
                  Messages.Change.PumpPower _tagPumpPower4 = (Messages.Change.PumpPower) this;
                  Messages.Change.PumpPower _tagPumpPower5 = (Messages.Change.PumpPower) obj;
                  // The pump power is compared with == alone, with no NaN branch.
                  return _tagPumpPower4.Item == _tagPumpPower5.Item;
                }
                case 42:
                {
                  Messages.Change.FlowRatios flowRatios = (Messages.Change.FlowRatios) this;
                  Messages.Change.FlowRatios flowRatios1 = (Messages.Change.FlowRatios) obj;
                  // Compares double arrays with ER equality, element by element. Under ER rules a
                  // NaN element equals a NaN element, so arrays {1.0, NaN} and {1.0, NaN} are
                  // equal, matching the single-double cases.
                  return HashCompare.GenericEqualityERIntrinsic<double[]>(flowRatios.Item, flowRatios1.Item);
                }
                case 43:
                {
                  Messages.Change.FlowRate flowRate = (Messages.Change.FlowRate) this;
                  Messages.Change.FlowRate flowRate1 = (Messages.Change.FlowRate) obj;
                  double item18 = flowRate.Item;
                  double item19 = flowRate1.Item;
                  if (item18 == item19)
                  {
                    return true;
                  }
                  // Example: 0.5 vs 0.5 is true at ==, and 0.5 vs NaN is false here because only
                  // one side is NaN.
                  return item18 != item18 && item19 != item19;
                }
                case 44:
                {
                  Messages.Change.HighPressureLimit highPressureLimit = (Messages.Change.HighPressureLimit) this;
                  Messages.Change.HighPressureLimit highPressureLimit1 = (Messages.Change.HighPressureLimit) obj;
                  double item20 = highPressureLimit.Item;
                  double item21 = highPressureLimit1.Item;
                  if (item20 == item21)
                  {
                    return true;
                  }
                  // The high and low pressure limits each use the NaN-aware double rule
                  // independently of one another.
                  return item20 != item20 && item21 != item21;
                }
                case 45:
                {
                  Messages.Change.LowPressureLimit lowPressureLimit = (Messages.Change.LowPressureLimit) this;
                  Messages.Change.LowPressureLimit lowPressureLimit1 = (Messages.Change.LowPressureLimit) obj;
                  double item22 = lowPressureLimit.Item;
                  double item23 = lowPressureLimit1.Item;
                  if (item22 == item23)
                  {
                    return true;
                  }
                  return item22 != item22 && item23 != item23;
                }
                case 46:
                {
                  Messages.Change.DlsAngleSwitch dlsAngleSwitch = (Messages.Change.DlsAngleSwitch) this;
                  Messages.Change.DlsAngleSwitch dlsAngleSwitch1 = (Messages.Change.DlsAngleSwitch) obj;
                  // The angle switch payload is compared through its own Equals.
                  return dlsAngleSwitch.Item.Equals(dlsAngleSwitch1.Item);
                }
                case 47:
                {
                  Messages.Change.ElectrodeDistance electrodeDistance = (Messages.Change.ElectrodeDistance) this;
                  Messages.Change.ElectrodeDistance electrodeDistance1 = (Messages.Change.ElectrodeDistance) obj;
                  double item24 = electrodeDistance.Item;
                  double item25 = electrodeDistance1.Item;
                  if (item24 == item25)
                  {
                    return true;
                  }
                  // The electrode distance, the electrode area in the next case and the phase
                  // factor after it all follow the double rule.
                  return item24 != item24 && item25 != item25;
                }
                case 48:
                {
                  Messages.Change.ElectrodeArea electrodeArea = (Messages.Change.ElectrodeArea) this;
                  Messages.Change.ElectrodeArea electrodeArea1 = (Messages.Change.ElectrodeArea) obj;
                  double item26 = electrodeArea.Item;
                  double item27 = electrodeArea1.Item;
                  if (item26 == item27)
                  {
                    return true;
                  }
                  return item26 != item26 && item27 != item27;
                }
                case 49:
                {
                  Messages.Change.ElsPhaseFactor elsPhaseFactor = (Messages.Change.ElsPhaseFactor) this;
                  Messages.Change.ElsPhaseFactor elsPhaseFactor1 = (Messages.Change.ElsPhaseFactor) obj;
                  double item28 = elsPhaseFactor.Item;
                  double item29 = elsPhaseFactor1.Item;
                  if (item28 == item29)
                  {
                    return true;
                  }
                  return item28 != item28 && item29 != item29;
                }
                case 50:
                {
                  Messages.Change.PressurizationState pressurizationState = (Messages.Change.PressurizationState) this;
                  Messages.Change.PressurizationState pressurizationState1 = (Messages.Change.PressurizationState) obj;
                  // The pressurization state is compared through its own Equals.
                  return pressurizationState.Item.Equals(pressurizationState1.Item);
                }
                case 51:
                {
                  Messages.Change.PressurizationHardwarePresent pressurizationHardwarePresent = (Messages.Change.PressurizationHardwarePresent) this;
                  Messages.Change.PressurizationHardwarePresent pressurizationHardwarePresent1 = (Messages.Change.PressurizationHardwarePresent) obj;
                  // The hardware-present payload is compared with == alone.
                  return pressurizationHardwarePresent.Item == pressurizationHardwarePresent1.Item;
                }
                case 52:
                {
                  Messages.Change.PressurizationDuration pressurizationDuration = (Messages.Change.PressurizationDuration) this;
                  Messages.Change.PressurizationDuration pressurizationDuration1 = (Messages.Change.PressurizationDuration) obj;
                  double item30 = pressurizationDuration.Item;
                  double item31 = pressurizationDuration1.Item;
                  if (item30 == item31)
                  {
                    return true;
                  }
                  // The pressurization, equilibration and leak-check durations each use the double
                  // rule, so a NaN duration equals only another NaN duration.
                  return item30 != item30 && item31 != item31;
                }
                case 53:
                {
                  Messages.Change.EquilibrationDuration equilibrationDuration = (Messages.Change.EquilibrationDuration) this;
                  Messages.Change.EquilibrationDuration equilibrationDuration1 = (Messages.Change.EquilibrationDuration) obj;
                  double item32 = equilibrationDuration.Item;
                  double item33 = equilibrationDuration1.Item;
                  if (item32 == item33)
                  {
                    return true;
                  }
                  return item32 != item32 && item33 != item33;
                }
                case 54:
                {
                  Messages.Change.LeakCheckDuration leakCheckDuration = (Messages.Change.LeakCheckDuration) this;
                  Messages.Change.LeakCheckDuration leakCheckDuration1 = (Messages.Change.LeakCheckDuration) obj;
                  double item34 = leakCheckDuration.Item;
                  double item35 = leakCheckDuration1.Item;
                  if (item34 == item35)
                  {
                    return true;
                  }
                  return item34 != item34 && item35 != item35;
                }
                case 55:
                {
                  Messages.Change.PressureDropThreshold pressureDropThreshold = (Messages.Change.PressureDropThreshold) this;
                  Messages.Change.PressureDropThreshold pressureDropThreshold1 = (Messages.Change.PressureDropThreshold) obj;
                  double item36 = pressureDropThreshold.Item;
                  double item37 = pressureDropThreshold1.Item;
                  if (item36 == item37)
                  {
                    return true;
                  }
                  // The drop threshold follows the double rule, with no tolerance: 0.1 vs
                  // 0.10000000000000002 is false.
                  return item36 != item36 && item37 != item37;
                }
                case 56:
                {
                  Messages.Change.HiResBias hiResBias4 = (Messages.Change.HiResBias) this;
                  Messages.Change.HiResBias hiResBias5 = (Messages.Change.HiResBias) obj;
                  double item38 = hiResBias4.Item;
                  double item39 = hiResBias5.Item;
                  if (item38 == item39)
                  {
                    return true;
                  }
                  // The bias value is compared with the same double rule.
                  return item38 != item38 && item39 != item39;
                }
                case 57:
                {
                  Messages.Change.PressureLocked _tagPressureLocked4 = (Messages.Change.PressureLocked) this;
                  Messages.Change.PressureLocked _tagPressureLocked5 = (Messages.Change.PressureLocked) obj;
                  // Compares the _locked field of the pressure case with ==.
                  return _tagPressureLocked4._locked == _tagPressureLocked5._locked;
                }
                case 58:
                {
                  Messages.Change.AutoInjectionCount autoInjectionCount = (Messages.Change.AutoInjectionCount) this;
                  Messages.Change.AutoInjectionCount autoInjectionCount1 = (Messages.Change.AutoInjectionCount) obj;
                  // The injection count is compared with == alone.
                  return autoInjectionCount.Item == autoInjectionCount1.Item;
                }
                case 59:
                {
                  Messages.Change.ElsDetectorSaturated elsDetectorSaturated = (Messages.Change.ElsDetectorSaturated) this;
                  Messages.Change.ElsDetectorSaturated elsDetectorSaturated1 = (Messages.Change.ElsDetectorSaturated) obj;
                  // The saturation payload is compared with == alone.
                  return elsDetectorSaturated.Item == elsDetectorSaturated1.Item;
                }
                case 60:
                {
                  Messages.Change.FwCommunicationError fwCommunicationError = (Messages.Change.FwCommunicationError) this;
                  Messages.Change.FwCommunicationError fwCommunicationError1 = (Messages.Change.FwCommunicationError) obj;
                  // An optional string under ER equality: None equals None, and two Some values
                  // are equal when their strings match ordinally.
                  return HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(fwCommunicationError.Item, fwCommunicationError1.Item);
                }
                case 61:
                {
                  Messages.Change.HplcConnectRunningState hplcConnectRunningState = (Messages.Change.HplcConnectRunningState) this;
                  Messages.Change.HplcConnectRunningState hplcConnectRunningState1 = (Messages.Change.HplcConnectRunningState) obj;
                  // The running state is compared through its own Equals.
                  return hplcConnectRunningState.Item.Equals(hplcConnectRunningState1.Item);
                }
                case 62:
                {
                  Messages.Change.WellPosition wellPosition = (Messages.Change.WellPosition) this;
                  Messages.Change.WellPosition wellPosition1 = (Messages.Change.WellPosition) obj;
                  // The well position is compared through its own Equals, as is the well count in
                  // the next case.
                  return wellPosition.Item.Equals(wellPosition1.Item);
                }
                case 63:
                {
                  Messages.Change.WellCount wellCount = (Messages.Change.WellCount) this;
                  Messages.Change.WellCount wellCount1 = (Messages.Change.WellCount) obj;
                  return wellCount.Item.Equals(wellCount1.Item);
                }
                case 64:
                {
                  Messages.Change.StageMoving _tagStageMoving4 = (Messages.Change.StageMoving) this;
                  Messages.Change.StageMoving _tagStageMoving5 = (Messages.Change.StageMoving) obj;
                  // The moving flag payload is compared with ==.
                  return _tagStageMoving4.Item == _tagStageMoving5.Item;
                }
                // No case for tag 65, or for any tag above 66, appears in this switch, so values
                // with such tags fall through to the true below.
                case 66:
                {
                  Messages.Change.CameraPosition cameraPosition = (Messages.Change.CameraPosition) this;
                  Messages.Change.CameraPosition cameraPosition1 = (Messages.Change.CameraPosition) obj;
                  // The camera position is compared through its own Equals.
                  return cameraPosition.Item.Equals(cameraPosition1.Item);
                }
              }
              // Reached for tags that have no case in the switch. Equal tags alone decide the
              // result, so any payload such a case carries is not compared.
              return true;
            }
            // The tags differ, so the values are unequal whatever their payloads.
            return false;
          }
          else
          {
            // obj is null while this is not.
            return false;
          }
        }
      }

      /// <summary>
      /// Sealed override, so no case subclass can replace it; every case shares this
      /// tag-then-payload comparison.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        // The as cast yields null for a null argument and also for an object that is not a Change;
        // either way the result is false.
        Messages.Change change = obj as Messages.Change;
        if (change != null)
        {
          // Forwards to the typed overload, which compares tags before payloads.
          return this.Equals(change);
        }
        return false;
      }

      /// <summary>
      /// Tag 0 case carrying one bool. Only the internal constructor creates it, so code outside
      /// this assembly cannot build one directly. Debugger views go through __DebugDisplay and a
      /// proxy type.
      /// </summary>
      [SpecialName]
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(Messages.Change.StartingUpDebugTypeProxy))]
      public class StartingUp : Messages.Change
      {
        /// <summary>
        /// Hidden from debugger views. The public starting property exposes the same value, and the
        /// typed Equals reads this field directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _starting;

        /// <summary>
        /// DynamicDependency tells the .NET trimmer to keep Change's public and non-public fields
        /// and properties whenever this constructor is kept, so members reached only by reflection
        /// survive trimming.
        /// </summary>
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (Messages.Change))]
        internal StartingUp(bool _starting) : base(0)
        {
          // Stores the payload once. The base(0) call fixes the tag that Equals uses to choose the
          // bool comparison for this case.
          this._starting = _starting;
        }

        /// <summary>
        /// CompilationMapping marks this property as field 0 of case 0. FSharp.Core reflection uses
        /// that mark to map the property back to its case and position.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public bool starting
        {
          [DebuggerNonUserCode] get => this._starting;
        }
      }

      /// <summary>
      /// Tag 1 case with one bool, built like StartingUp and told apart from it only by the tag.
      /// </summary>
      [SpecialName]
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(Messages.Change.StartupFailedDebugTypeProxy))]
      public class StartupFailed : Messages.Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _failed;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (Messages.Change))]
        internal StartupFailed(bool _failed) : base(1)
        {
          // The tag 1 passed to the base must match case 1 in Equals; otherwise the cast there
          // would not apply to this class.
          this._failed = _failed;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public bool failed
        {
          [DebuggerNonUserCode] get => this._failed;
        }
      }

      /// <summary>
      /// Tag 2 case holding the laser enabled flag, with the same debugger and trimming attributes
      /// as the cases above.
      /// </summary>
      [SpecialName]
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(Messages.Change.LaserEnabledDebugTypeProxy))]
      public class LaserEnabled : Messages.Change
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _enabled;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (Messages.Change))]
        internal LaserEnabled(bool _enabled) : base(2)
        {
          this._enabled = _enabled;
        }

        /// <summary>
        /// Marks the property as field 0 of case 2 for FSharp.Core reflection.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public bool enabled
        {
          [DebuggerNonUserCode] get => this._enabled;
        }
      }

      /// <summary>
      /// Tag 3 case holding a double; Equals treats two NaN powers as equal.
      /// </summary>
      [SpecialName]
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(Messages.Change.LaserPowerDebugTypeProxy))]
      public class LaserPower : Messages.Change
      {
        /// <summary>
        /// Readonly payload set once in the constructor; Equals reads it through Item.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (Messages.Change))]
        internal LaserPower(double item) : base(3)
        {
          this.item = item;
        }

        /// <summary>
        /// Marks Item as field 0 of case 3; Item is the accessor the equality switch reads for this
        /// case.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public double Item
        {
          [DebuggerNonUserCode] get => this.item;
        }
      }

      [SpecialName]
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(Messages.Change.LaserDitherEnabledDebugTypeProxy))]
      public partial class LaserDitherEnabled : Messages.Change
      {
        /// <summary>
        /// Payload for tag 4. This class is partial, and its enabled property is an
        /// expression-bodied getter over this field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _enabled;

        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (Messages.Change))]
        internal LaserDitherEnabled(bool _enabled) : base(4)
        {
          // Tag 4 is set by base(4); Equals compares this _enabled field directly.
          this._enabled = _enabled;
        }

        /// <summary>
        /// Marks enabled as field 0 of case 4. Unlike the earlier cases, the getter has no
        /// DebuggerNonUserCode attribute.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public bool enabled => _enabled;
      }

      /// <summary>
      /// Tag 5 case holding an AutoAttenuationState. It carries none of the debugger display or
      /// trimming attributes the earlier cases have.
      /// </summary>
      [Serializable]
      public class AttenuationAutoState : Change
      {
        /// <summary>
        /// Compared in Equals through Item, which hands the work to AutoAttenuationState's Equals.
        /// </summary>
        internal readonly AutoAttenuationState item;

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public AutoAttenuationState Item => item;

        /// <summary>
        /// Internal constructor; base(5) links this class to case 5 of the equality switch.
        /// </summary>
        internal AttenuationAutoState(AutoAttenuationState item) : base(5)
        {
          this.item = item;
        }
      }

      [Serializable]
      public partial class AttenuationLevel : Change
      {
        /// <summary>
        /// Double payload for tag 6. Equals reads it through Item and treats NaN as equal to NaN.
        /// </summary>
        internal readonly double item;

        /// <summary>
        /// base(6) assigns the tag, and 6 must stay unique to this class for the cast in Equals to
        /// hold.
        /// </summary>
        internal AttenuationLevel(double item) : base(6)
        {
          this.item = item;
        }
      }
    }
  }
}
