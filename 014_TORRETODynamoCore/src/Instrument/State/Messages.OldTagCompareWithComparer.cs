/*
 * Provides the structural ordering for Messages.Change values. CompareTo(object, IComparer) first
 * orders two changes by their case tag, and only when the tags match does it compare the payload
 * of that one case. Payloads are ordered by small local helpers for bools, ints and doubles, by
 * ordinal string comparison, or by the payload's own CompareTo or F# generic comparison. The
 * supplied IComparer is passed down to each of these, so a caller's comparer also reaches nested
 * values.
 */
namespace TORRETO.DynamoCore.Instrument.State {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using Akkling;
  using Akkling.Persistence;
  using Akka.Actor;
  using Akka.Event;
  using Microsoft.FSharp.Core;
  using Newtonsoft.Json;
  using TORRETO.FsUtilities;
  using TORRETO.DynamoCore.Daemon;

  public static partial class Messages {
    public abstract partial class Change {
      /// <summary>
      /// Returns a negative, zero or positive value, not only -1, 0 or 1. The hard cast throws
      /// InvalidCastException when obj is a non-null object that is not a Change.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        var other = (Messages.Change)obj;
        // A null argument is cast without error and then sorts below this instance.
        if (other == null) {
          return 1;
        }
        // Cases sort by tag first, with the payload ignored, so a tag 3 change against a tag 18
        // change returns 3 - 18 = -15.
        if (_tag != other._tag) {
          return _tag - other._tag;
        }

        // Orders false below true by mapping false to 0 and true to 1. For example, (false, true)
        // gives 0 < 1 and returns -1.
        int CompareBools(bool x, bool y) {
          if ((x ? 1 : 0) < (y ? 1 : 0)) {
            return -1;
          }
          return (x ? 1 : 0) > (y ? 1 : 0) ? 1 : 0;
        }

        // Returns only -1, 0 or 1. It uses explicit tests instead of subtraction, so values near
        // int.MinValue or int.MaxValue give the right sign.
        int CompareInts(int x, int y) {
          if (x < y) {
            return -1;
          }
          return x > y ? 1 : 0;
        }

        // The three tests cover every pair of ordinary doubles. Only when a NaN is involved do all
        // three fail, and then the result comes from F# generic comparison using the supplied
        // comparer.
        int CompareDoubles(double x, double y) {
          if (x < y) {
            return -1;
          }
          if (x > y) {
            return 1;
          }
          if (x == y) {
            return 0;
          }
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
        }

        // The tags are equal at this point, so casting other to the same case as this succeeds for
        // every branch below.
        switch (Tag) {
          case 1:
            return CompareBools(((StartupFailed)this)._failed, ((StartupFailed)other)._failed);
          case 2:
            return CompareBools(((LaserEnabled)this)._enabled, ((LaserEnabled)other)._enabled);
          case 3:
            return CompareDoubles(((LaserPower)this).item, ((LaserPower)other).item);
          case 4:
            return CompareBools(((LaserDitherEnabled)this)._enabled, ((LaserDitherEnabled)other)._enabled);
          case 5:
            // The comparer is passed on so that nested payloads are compared under the same rules
            // as the outer value.
            return ((AttenuationAutoState)this).item.CompareTo((object)((AttenuationAutoState)other).item, comp);
          case 6:
            return CompareDoubles(((AttenuationLevel)this).item, ((AttenuationLevel)other).item);
          case 7:
            return CompareInts(((AttenuationLowerTarget)this).item, ((AttenuationLowerTarget)other).item);
          case 8:
            return CompareInts(((AttenuationLowerThreshold)this).item, ((AttenuationLowerThreshold)other).item);
          case 9:
            return CompareInts(((AttenuationUpperTarget)this).item, ((AttenuationUpperTarget)other).item);
          case 10:
            return CompareInts(((AttenuationUpperThreshold)this).item, ((AttenuationUpperThreshold)other).item);
          case 11:
            return CompareDoubles(((TemperatureTarget)this).item, ((TemperatureTarget)other).item);
          case 12:
            return CompareDoubles(((TemperatureRampRate)this).item, ((TemperatureRampRate)other).item);
          case 13:
            return CompareBools(((TemperatureLocked)this)._locked, ((TemperatureLocked)other)._locked);
          case 14:
            return CompareDoubles(((MinimumTemperature)this).item, ((MinimumTemperature)other).item);
          case 15:
            return CompareDoubles(((MaximumTemperature)this).item, ((MaximumTemperature)other).item);
          case 16:
            return CompareDoubles(((TemperatureLockRange)this).item, ((TemperatureLockRange)other).item);
          case 17:
            return CompareDoubles(((CorrelatorIntegrationTime)this).item, ((CorrelatorIntegrationTime)other).item);
          case 18:
            return CompareBools(((DoorClosed)this)._closed, ((DoorClosed)other)._closed);
          case 19:
            return CompareBools(((PowerButtonReleased)this)._released, ((PowerButtonReleased)other)._released);
          case 20:
            return ((CuvetteId)this).item.CompareTo((object)((CuvetteId)other).item, comp);
          case 21:
            // The array is handed to F# generic comparison with the comparer, so the elements are
            // compared structurally and not by reference.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DaemonTypes.ControlClient[]>(
              comp, ((ControlClients)this).item, ((ControlClients)other).item);
          case 22:
            return string.CompareOrdinal(((IPAddress)this).item, ((IPAddress)other).item);
          case 23:
            return string.CompareOrdinal(((SubnetMask)this).item, ((SubnetMask)other).item);
          case 24:
            return CompareBools(((DHCPEnabled)this)._enabled, ((DHCPEnabled)other)._enabled);
          case 25:
            return CompareInts(((Port)this).item, ((Port)other).item);
          case 26:
            return CompareBools(((CollectionEnabled)this)._enabled, ((CollectionEnabled)other)._enabled);
          case 27:
            return CompareBools(((USBExportEnabled)this)._enabled, ((USBExportEnabled)other)._enabled);
          // Configuration compares its two fields in order. The daemon field decides the result,
          // and the config field only breaks ties.
          case 28: {
            var mine = (Configuration)this;
            var theirs = (Configuration)other;
            int daemonOrder = mine._daemon.CompareTo((object)theirs._daemon, comp);
            if (daemonOrder != 0) {
              return daemonOrder;
            }
            return mine._config.CompareTo((object)theirs._config, comp);
          }
          case 29:
            return ((OpticalFiberSwitch)this).item.CompareTo((object)((OpticalFiberSwitch)other).item, comp);
          case 30:
            return ((AlarmOutSwitchState)this).item.CompareTo((object)((AlarmOutSwitchState)other).item, comp);
          case 31:
            return ((VaporSensitivityLevel)this).item.CompareTo((object)((VaporSensitivityLevel)other).item, comp);
          case 32:
            return CompareBools(((VaporDetected)this)._detected, ((VaporDetected)other)._detected);
          case 33:
            return CompareBools(((IdleModeAllowed)this)._allowed, ((IdleModeAllowed)other)._allowed);
          case 34:
            return ((AAOverride)this).item.CompareTo((object)((AAOverride)other).item, comp);
          case 35:
            return CompareBools(((ConstantCurrentMode)this)._constantCurrent, ((ConstantCurrentMode)other)._constantCurrent);
          case 36:
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Messages.LeaksDetected>>(
              comp, ((Leak)this).item, ((Leak)other).item);
          case 37:
            return ((Comet)this).item.CompareTo((object)((Comet)other).item, comp);
          case 38:
            return CompareBools(((PumpConnected)this)._connected, ((PumpConnected)other)._connected);
          case 39:
            return CompareBools(((PumpInitialized)this)._initialized, ((PumpInitialized)other)._initialized);
          // The enum values are compared by their underlying numeric values, not by their names.
          case 40: {
            DaemonTypes.PumpPowerState mine = ((PumpPower)this).item;
            DaemonTypes.PumpPowerState theirs = ((PumpPower)other).item;
            if (mine < theirs) {
              return -1;
            }
            return mine > theirs ? 1 : 0;
          }
          case 41:
            // Flow ratio arrays go through F# generic comparison, the same as the control client
            // arrays above.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(
              comp, ((FlowRatios)this).item, ((FlowRatios)other).item);
          case 42:
            return CompareDoubles(((FlowRate)this).item, ((FlowRate)other).item);
          case 43:
            return CompareDoubles(((HighPressureLimit)this).item, ((HighPressureLimit)other).item);
          case 44:
            return CompareDoubles(((LowPressureLimit)this).item, ((LowPressureLimit)other).item);
          case 45:
            return ((DlsAngleSwitch)this).item.CompareTo((object)((DlsAngleSwitch)other).item, comp);
          case 46:
            return CompareDoubles(((ElectrodeDistance)this).item, ((ElectrodeDistance)other).item);
          case 47:
            return CompareDoubles(((ElectrodeArea)this).item, ((ElectrodeArea)other).item);
          case 48:
            return CompareDoubles(((ElsPhaseFactor)this).item, ((ElsPhaseFactor)other).item);
          case 49:
            return ((PressurizationState)this).item.CompareTo((object)((PressurizationState)other).item, comp);
          case 50:
            // Unlike most bool cases, this case reads an item field and not a named one, but it is
            // still ordered false before true.
            return CompareBools(((PressurizationHardwarePresent)this).item, ((PressurizationHardwarePresent)other).item);
          case 51:
            return CompareDoubles(((PressurizationDuration)this).item, ((PressurizationDuration)other).item);
          case 52:
            return CompareDoubles(((EquilibrationDuration)this).item, ((EquilibrationDuration)other).item);
          case 53:
            return CompareDoubles(((LeakCheckDuration)this).item, ((LeakCheckDuration)other).item);
          case 54:
            return CompareDoubles(((PressureDropThreshold)this).item, ((PressureDropThreshold)other).item);
          case 55:
            return CompareDoubles(((HiResBias)this).item, ((HiResBias)other).item);
          case 56:
            return CompareBools(((PressureLocked)this)._locked, ((PressureLocked)other)._locked);
          case 57:
            return CompareInts(((AutoInjectionCount)this).item, ((AutoInjectionCount)other).item);
          case 58:
            return CompareBools(((ElsDetectorSaturated)this).item, ((ElsDetectorSaturated)other).item);
          case 59:
            // The optional error text is compared by F# generic comparison, so the comparer
            // decides how the option cases and their strings are ordered.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(
              comp, ((FwCommunicationError)this).item, ((FwCommunicationError)other).item);
          // Tag 0 shares this branch with default, so any tag not listed above is also cast to
          // StartingUp. That cast throws if the value is not a StartingUp.
          case 0:
          default:
            return CompareBools(((StartingUp)this)._starting, ((StartingUp)other)._starting);
        }
      }
    }
  }
}
