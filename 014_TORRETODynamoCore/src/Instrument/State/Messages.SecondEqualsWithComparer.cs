/*
 * Decides whether two Change messages are structurally equal, honouring a caller-supplied
 * IEqualityComparer as IStructuralEquatable requires. The argument is first cast to Change and its
 * tag is checked against this instance's tag. A switch on the tag then downcasts both sides to the
 * matching case subclass and compares their payload fields. Simple payloads use ==, strings use
 * string.Equals, and nested union or record payloads call their own Equals with the same comparer.
 * Arrays and options go through the F# generic equality helper, so the comparer reaches every
 * level of the payload.
 */
namespace TORRETO.DynamoCore.Instrument.State
{
  using Microsoft.FSharp.Core;
  using System;
  using System.Collections;

  public static partial class Messages
  {
    public partial class Change : IEquatable<Change>, IStructuralEquatable, IComparable<Change>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Deep structural equality.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        // This guards against a null receiver, which can only occur through unusual call paths.
        // The result is then equality only if obj is also null.
        if (this == null)
        {
          // Casting null to object makes this a plain reference comparison, so no overloaded
          // equality operator takes part here.
          return (object)null == obj;
        }
        else
        {
          // The as cast yields null when obj is null or is not a Change. Such inputs skip the
          // payload checks and end at the final return false.
          Change other = obj as Change;
          // Matching tags are required before any payload is compared. For example, LaserEnabled
          // carrying true and DoorClosed carrying true have tags 2 and 18, so they are unequal
          // even though both payloads are true.
          if (other != null && _tag == other._tag)
          {
            // Both tags are already known to be equal here, so each case can downcast this and
            // other to the same subclass. The casts rely on each tag value always matching its
            // subclass.
            switch (Tag)
            {
              case 0:
              {
                var y = (StartingUp)this;
                var y2 = (StartingUp)other;
                // Payload fields of simple types are compared directly with ==, without the
                // comparer. The comparer only influences the cases that hand it on.
                return ((y._starting) == (y2._starting));
              }

              case 1:
              {
                var y = (StartupFailed)this;
                var y2 = (StartupFailed)other;
                return ((y._failed) == (y2._failed));
              }

              case 2:
              {
                var y = (LaserEnabled)this;
                var y2 = (LaserEnabled)other;
                return ((y._enabled) == (y2._enabled));
              }

              case 3:
              {
                var y = (LaserPower)this;
                var y2 = (LaserPower)other;
                return ((y.item) == (y2.item));
              }

              case 4:
              {
                var y = (LaserDitherEnabled)this;
                var y2 = (LaserDitherEnabled)other;
                return ((y._enabled) == (y2._enabled));
              }

              case 5:
              {
                var y = (AttenuationAutoState)this;
                var y2 = (AttenuationAutoState)other;
                // The comparer is passed to the nested value's own structural Equals. This keeps
                // one equality policy across the whole object graph rather than falling back to
                // default equality at this level.
                return ((y.item).Equals((y2.item), comp));
              }

              case 6:
              {
                var y = (AttenuationLevel)this;
                var y2 = (AttenuationLevel)other;
                return ((y.item) == (y2.item));
              }

              case 7:
              {
                var y = (AttenuationLowerTarget)this;
                var y2 = (AttenuationLowerTarget)other;
                return ((y.item) == (y2.item));
              }

              case 8:
              {
                var y = (AttenuationLowerThreshold)this;
                var y2 = (AttenuationLowerThreshold)other;
                return ((y.item) == (y2.item));
              }

              case 9:
              {
                var y = (AttenuationUpperTarget)this;
                var y2 = (AttenuationUpperTarget)other;
                return ((y.item) == (y2.item));
              }

              case 10:
              {
                var y = (AttenuationUpperThreshold)this;
                var y2 = (AttenuationUpperThreshold)other;
                return ((y.item) == (y2.item));
              }

              case 11:
              {
                var y = (TemperatureTarget)this;
                var y2 = (TemperatureTarget)other;
                return ((y.item) == (y2.item));
              }

              case 12:
              {
                var y = (TemperatureRampRate)this;
                var y2 = (TemperatureRampRate)other;
                return ((y.item) == (y2.item));
              }

              case 13:
              {
                var y = (TemperatureLocked)this;
                var y2 = (TemperatureLocked)other;
                return ((y._locked) == (y2._locked));
              }

              case 14:
              {
                var y = (MinimumTemperature)this;
                var y2 = (MinimumTemperature)other;
                return ((y.item) == (y2.item));
              }

              case 15:
              {
                var y = (MaximumTemperature)this;
                var y2 = (MaximumTemperature)other;
                return ((y.item) == (y2.item));
              }

              case 16:
              {
                var y = (TemperatureLockRange)this;
                var y2 = (TemperatureLockRange)other;
                return ((y.item) == (y2.item));
              }

              case 17:
              {
                var y = (CorrelatorIntegrationTime)this;
                var y2 = (CorrelatorIntegrationTime)other;
                return ((y.item) == (y2.item));
              }

              case 18:
              {
                var y = (DoorClosed)this;
                var y2 = (DoorClosed)other;
                return ((y._closed) == (y2._closed));
              }

              case 19:
              {
                var y = (MotorDoorState)this;
                var y2 = (MotorDoorState)other;
                // As with the other delegating cases, y.item is dereferenced without a null check.
                // A null payload on this side would throw rather than compare.
                return (y.item.Equals(y2.item, comp));
              }

              case 20:
              {
                var y = (PowerButtonReleased)this;
                var y2 = (PowerButtonReleased)other;
                return ((y._released) == (y2._released));
              }

              case 21:
              {
                var y = (CuvetteId)this;
                var y2 = (CuvetteId)other;
                return (y.item.Equals(y2.item, comp));
              }

              case 22:
              {
                var y = (ControlClients)this;
                var y2 = (ControlClients)other;
                // The F# generic equality helper compares the two ControlClient arrays element by
                // element with the comparer. Two distinct array instances with equal contents
                // therefore count as equal, and arrays of different length do not.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[]>(comp, y.item, y2.item);
              }

              case 23:
              {
                var y = (IPAddress)this;
                var y2 = (IPAddress)other;
                // The static string.Equals accepts null on either side, with two nulls counting as
                // equal. It compares ordinally and case-sensitively, so texts differing only in
                // letter case or padding are unequal.
                return (string.Equals((y.item), (y2.item)));
              }

              case 24:
              {
                var y = (SubnetMask)this;
                var y2 = (SubnetMask)other;
                // The subnet mask is compared as text just like the address above, with no parsing
                // into a numeric form first.
                return (string.Equals((y.item), (y2.item)));
              }

              case 25:
              {
                var y = (DHCPEnabled)this;
                var y2 = (DHCPEnabled)other;
                return ((y._enabled) == (y2._enabled));
              }

              case 26:
              {
                var y = (Port)this;
                var y2 = (Port)other;
                return ((y.item) == (y2.item));
              }

              case 27:
              {
                var y = (CollectionEnabled)this;
                var y2 = (CollectionEnabled)other;
                return ((y._enabled) == (y2._enabled));
              }

              case 28:
              {
                var y = (USBExportEnabled)this;
                var y2 = (USBExportEnabled)other;
                return ((y._enabled) == (y2._enabled));
              }

              case 29:
              {
                var y = (Configuration)this;
                var y2 = (Configuration)other;
                // A Configuration matches only if both its daemon part and its config part match.
                // Because && short-circuits, _config is not examined once _daemon differs.
                return ((y._daemon.Equals(y2._daemon, comp)) && (y._config.Equals(y2._config, comp)));
              }

              case 30:
              {
                var y = (OpticalFiberSwitch)this;
                var y2 = (OpticalFiberSwitch)other;
                return (y.item.Equals(y2.item, comp));
              }

              case 31:
              {
                var y = (AlarmOutSwitchState)this;
                var y2 = (AlarmOutSwitchState)other;
                return (y.item.Equals(y2.item, comp));
              }

              case 32:
              {
                var y = (VaporSensitivityLevel)this;
                var y2 = (VaporSensitivityLevel)other;
                return (y.item.Equals(y2.item, comp));
              }

              case 33:
              {
                var y = (VaporDetected)this;
                var y2 = (VaporDetected)other;
                return ((y._detected) == (y2._detected));
              }

              case 34:
              {
                var y = (IdleModeAllowed)this;
                var y2 = (IdleModeAllowed)other;
                return ((y._allowed) == (y2._allowed));
              }

              case 35:
              {
                var y = (AAOverride)this;
                var y2 = (AAOverride)other;
                return (y.item.Equals(y2.item, comp));
              }

              case 36:
              {
                var y = (ConstantCurrentMode)this;
                var y2 = (ConstantCurrentMode)other;
                return ((y._constantCurrent) == (y2._constantCurrent));
              }

              case 37:
              {
                var y = (Leak)this;
                var y2 = (Leak)other;
                // For the option payload, two None values are equal, None never equals Some, and
                // two Some values compare their LeaksDetected contents using the comparer.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<LeaksDetected>>(comp, y.item, y2.item);
              }

              case 38:
              {
                var y = (Comet)this;
                var y2 = (Comet)other;
                return (y.item.Equals(y2.item, comp));
              }

              case 39:
              {
                var y = (PumpConnected)this;
                var y2 = (PumpConnected)other;
                return ((y._connected) == (y2._connected));
              }

              case 40:
              {
                var y = (PumpInitialized)this;
                var y2 = (PumpInitialized)other;
                return ((y._initialized) == (y2._initialized));
              }

              case 41:
              {
                var y = (PumpPower)this;
                var y2 = (PumpPower)other;
                return (y.item == y2.item);
              }

              case 42:
              {
                var y = (FlowRatios)this;
                var y2 = (FlowRatios)other;
                // The double arrays are compared element-wise by the F# helper rather than by
                // reference. How floating-point values such as NaN compare is decided by the
                // comparer passed in.
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, y.item, y2.item);
              }

              case 43:
              {
                var y = (FlowRate)this;
                var y2 = (FlowRate)other;
                return ((y.item) == (y2.item));
              }

              case 44:
              {
                var y = (HighPressureLimit)this;
                var y2 = (HighPressureLimit)other;
                return ((y.item) == (y2.item));
              }

              case 45:
              {
                var y = (LowPressureLimit)this;
                var y2 = (LowPressureLimit)other;
                return ((y.item) == (y2.item));
              }

              case 46:
              {
                var y = (DlsAngleSwitch)this;
                var y2 = (DlsAngleSwitch)other;
                return (y.item.Equals(y2.item, comp));
              }

              case 47:
              {
                var y = (ElectrodeDistance)this;
                var y2 = (ElectrodeDistance)other;
                return ((y.item) == (y2.item));
              }

              case 48:
              {
                var y = (ElectrodeArea)this;
                var y2 = (ElectrodeArea)other;
                return ((y.item) == (y2.item));
              }

              case 49:
              {
                var y = (ElsPhaseFactor)this;
                var y2 = (ElsPhaseFactor)other;
                return ((y.item) == (y2.item));
              }

              case 50:
              {
                var y = (PressurizationState)this;
                var y2 = (PressurizationState)other;
                return (y.item.Equals(y2.item, comp));
              }

              case 51:
              {
                var y = (PressurizationHardwarePresent)this;
                var y2 = (PressurizationHardwarePresent)other;
                return ((y.item) == (y2.item));
              }

              case 52:
              {
                var y = (PressurizationDuration)this;
                var y2 = (PressurizationDuration)other;
                return ((y.item) == (y2.item));
              }

              case 53:
              {
                var y = (EquilibrationDuration)this;
                var y2 = (EquilibrationDuration)other;
                return ((y.item) == (y2.item));
              }

              case 54:
              {
                var y = (LeakCheckDuration)this;
                var y2 = (LeakCheckDuration)other;
                return ((y.item) == (y2.item));
              }

              case 55:
              {
                var y = (PressureDropThreshold)this;
                var y2 = (PressureDropThreshold)other;
                return ((y.item) == (y2.item));
              }

              case 56:
              {
                var y = (HiResBias)this;
                var y2 = (HiResBias)other;
                return ((y.item) == (y2.item));
              }

              case 57:
              {
                var y = (PressureLocked)this;
                var y2 = (PressureLocked)other;
                return ((y._locked) == (y2._locked));
              }

              case 58:
              {
                var y = (AutoInjectionCount)this;
                var y2 = (AutoInjectionCount)other;
                return ((y.item) == (y2.item));
              }

              case 59:
              {
                var y = (ElsDetectorSaturated)this;
                var y2 = (ElsDetectorSaturated)other;
                return ((y.item) == (y2.item));
              }

              case 60:
              {
                var y = (FwCommunicationError)this;
                var y2 = (FwCommunicationError)other;
                // The optional error text follows the same option rules as Leak: None matches only
                // None, and two Some strings compare their contents.
                return (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, y.item, y2.item));
              }

              case 61:
              {
                var y = (HplcConnectRunningState)this;
                var y2 = (HplcConnectRunningState)other;
                return (y.item.Equals(y2.item, comp));
              }

              case 62:
              {
                var y = (WellPosition)this;
                var y2 = (WellPosition)other;
                return (y.item.Equals(y2.item, comp));
              }

              case 63:
              {
                var y = (WellCount)this;
                var y2 = (WellCount)other;
                return (y.item.Equals(y2.item, comp));
              }

              case 64:
              {
                var y = (StageMoving)this;
                var y2 = (StageMoving)other;
                return ((y.item) == (y2.item));
              }

              // Tag 64 jumps straight to 66 here. Any tag with no case in this switch leaves it
              // without comparing a payload and reaches the return true below.
              case 66:
              {
                var y = (CameraPosition)this;
                var y2 = (CameraPosition)other;
                return (y.item.Equals(y2.item, comp));
              }
            }

            // This is reached only when the tags matched and the switch had no case for that tag.
            // Such messages are therefore equal on the tag alone.
            return true;
          }

          // This covers obj being null, obj not being a Change, or the two tags differing.
          return false;
        }
      }
    }
  }
}
