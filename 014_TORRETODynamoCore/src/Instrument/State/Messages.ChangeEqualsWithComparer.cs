/*
 * Decides whether two Change values are equal under a caller-supplied IEqualityComparer, by first
 * matching the union tag and then comparing the payload stored in the subclass for that tag.
 * Scalar fields such as flags and numbers are compared with ==, strings with string.Equals, and
 * arrays and options with F# generic structural equality. Nested payload types get their own
 * comparer-aware Equals, so the same comparer is passed down through every level. The object
 * overload is the entry point for non-generic callers and narrows to the typed overload.
 */
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.State
{
    public static partial class Messages
    {
        public partial class Change
        {
            /// <summary>
            /// Typed overload. It returns false for a null argument or a different tag, and
            /// otherwise compares only the payload of the shared case. For example, two
            /// LaserEnabled values with the same _enabled flag are equal even if they are different
            /// instances.
            /// </summary>
            public bool Equals(Change obj, IEqualityComparer comp)
            {
                // A null argument can never equal this instance, which is itself non-null.
                if (obj == null)
                {
                    return false;
                }
                // This tag check must come before the switch, because every case below casts both
                // this and obj to the same subclass. A mismatched tag would otherwise make the
                // cast of obj throw InvalidCastException.
                if (_tag != obj._tag)
                {
                    return false;
                }

                // Once the tags match, Tag picks which subclass both values belong to and which
                // field holds the payload.
                switch (Tag)
                {
                    case 0:
                        // Cases that compare with == use the operator of the field's own type. The
                        // comparer is not consulted for these fields.
                        return ((StartingUp)this)._starting == ((StartingUp)obj)._starting;
                    case 1:
                        return ((StartupFailed)this)._failed == ((StartupFailed)obj)._failed;
                    case 2:
                        return ((LaserEnabled)this)._enabled == ((LaserEnabled)obj)._enabled;
                    case 3:
                        return ((LaserPower)this).item == ((LaserPower)obj).item;
                    case 4:
                        return ((LaserDitherEnabled)this)._enabled == ((LaserDitherEnabled)obj)._enabled;
                    case 5:
                        // The payload here is itself a structured value, so its Equals(other,
                        // comp) is called with the same comparer, which keeps nested comparisons
                        // consistent with the outer one.
                        return ((AttenuationAutoState)this).item.Equals(((AttenuationAutoState)obj).item, comp);
                    case 6:
                        return ((AttenuationLevel)this).item == ((AttenuationLevel)obj).item;
                    case 7:
                        return ((AttenuationLowerTarget)this).item == ((AttenuationLowerTarget)obj).item;
                    case 8:
                        return ((AttenuationLowerThreshold)this).item == ((AttenuationLowerThreshold)obj).item;
                    case 9:
                        return ((AttenuationUpperTarget)this).item == ((AttenuationUpperTarget)obj).item;
                    case 10:
                        return ((AttenuationUpperThreshold)this).item == ((AttenuationUpperThreshold)obj).item;
                    case 11:
                        return ((TemperatureTarget)this).item == ((TemperatureTarget)obj).item;
                    case 12:
                        return ((TemperatureRampRate)this).item == ((TemperatureRampRate)obj).item;
                    case 13:
                        return ((TemperatureLocked)this)._locked == ((TemperatureLocked)obj)._locked;
                    case 14:
                        return ((MinimumTemperature)this).item == ((MinimumTemperature)obj).item;
                    case 15:
                        return ((MaximumTemperature)this).item == ((MaximumTemperature)obj).item;
                    case 16:
                        return ((TemperatureLockRange)this).item == ((TemperatureLockRange)obj).item;
                    case 17:
                        return ((CorrelatorIntegrationTime)this).item == ((CorrelatorIntegrationTime)obj).item;
                    case 18:
                        return ((DoorClosed)this)._closed == ((DoorClosed)obj)._closed;
                    case 19:
                        return ((MotorDoorState)this).item.Equals(((MotorDoorState)obj).item, comp);
                    case 20:
                        return ((PowerButtonReleased)this)._released == ((PowerButtonReleased)obj)._released;
                    case 21:
                        return ((CuvetteId)this).item.Equals(((CuvetteId)obj).item, comp);
                    case 22:
                        // F# generic equality with a comparer compares arrays element by element
                        // rather than by reference. Two distinct arrays of ControlClient therefore
                        // count as equal when they have the same length and each pair of elements
                        // is equal under comp.
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[]>(
                            comp, ((ControlClients)this).item, ((ControlClients)obj).item);
                    case 23:
                        // string.Equals is an ordinal comparison that accepts null, so two null
                        // strings are equal and a null compared with a non-null string is not.
                        return string.Equals(((IPAddress)this).item, ((IPAddress)obj).item);
                    case 24:
                        return string.Equals(((SubnetMask)this).item, ((SubnetMask)obj).item);
                    case 25:
                        return ((DHCPEnabled)this)._enabled == ((DHCPEnabled)obj)._enabled;
                    case 26:
                        return ((Port)this).item == ((Port)obj).item;
                    case 27:
                        return ((CollectionEnabled)this)._enabled == ((CollectionEnabled)obj)._enabled;
                    case 28:
                        return ((USBExportEnabled)this)._enabled == ((USBExportEnabled)obj)._enabled;
                    case 29:
                    {
                        // Configuration is the one case with two payload fields, so it reads both
                        // subclasses into locals before comparing.
                        Configuration self = (Configuration)this;
                        Configuration other = (Configuration)obj;
                        // Both parts must match. The && stops after _daemon if it differs, so
                        // _config is only compared when the daemons are equal.
                        return self._daemon.Equals(other._daemon, comp)
                            && self._config.Equals(other._config, comp);
                    }
                    case 30:
                        return ((OpticalFiberSwitch)this).item.Equals(((OpticalFiberSwitch)obj).item, comp);
                    case 31:
                        return ((AlarmOutSwitchState)this).item.Equals(((AlarmOutSwitchState)obj).item, comp);
                    case 32:
                        return ((VaporSensitivityLevel)this).item.Equals(((VaporSensitivityLevel)obj).item, comp);
                    case 33:
                        return ((VaporDetected)this)._detected == ((VaporDetected)obj)._detected;
                    case 34:
                        return ((IdleModeAllowed)this)._allowed == ((IdleModeAllowed)obj)._allowed;
                    case 35:
                        return ((AAOverride)this).item.Equals(((AAOverride)obj).item, comp);
                    case 36:
                        return ((ConstantCurrentMode)this)._constantCurrent == ((ConstantCurrentMode)obj)._constantCurrent;
                    case 37:
                        // An F# option may hold None, so comparing through generic equality lets
                        // None match None and lets a Some payload be compared structurally under
                        // comp.
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Messages.LeaksDetected>>(
                            comp, ((Leak)this).item, ((Leak)obj).item);
                    case 38:
                        return ((Comet)this).item.Equals(((Comet)obj).item, comp);
                    case 39:
                        return ((PumpConnected)this)._connected == ((PumpConnected)obj)._connected;
                    case 40:
                        return ((PumpInitialized)this)._initialized == ((PumpInitialized)obj)._initialized;
                    case 41:
                        return ((PumpPower)this).item == ((PumpPower)obj).item;
                    case 42:
                        // Flow ratios are compared element by element as a double array, so two
                        // arrays with the same values in the same order are equal even if they are
                        // separate instances.
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(
                            comp, ((FlowRatios)this).item, ((FlowRatios)obj).item);
                    case 43:
                        return ((FlowRate)this).item == ((FlowRate)obj).item;
                    case 44:
                        return ((HighPressureLimit)this).item == ((HighPressureLimit)obj).item;
                    case 45:
                        return ((LowPressureLimit)this).item == ((LowPressureLimit)obj).item;
                    case 46:
                        return ((DlsAngleSwitch)this).item.Equals(((DlsAngleSwitch)obj).item, comp);
                    case 47:
                        return ((ElectrodeDistance)this).item == ((ElectrodeDistance)obj).item;
                    case 48:
                        return ((ElectrodeArea)this).item == ((ElectrodeArea)obj).item;
                    case 49:
                        return ((ElsPhaseFactor)this).item == ((ElsPhaseFactor)obj).item;
                    case 50:
                        return ((PressurizationState)this).item.Equals(((PressurizationState)obj).item, comp);
                    case 51:
                        return ((PressurizationHardwarePresent)this).item == ((PressurizationHardwarePresent)obj).item;
                    case 52:
                        return ((PressurizationDuration)this).item == ((PressurizationDuration)obj).item;
                    case 53:
                        return ((EquilibrationDuration)this).item == ((EquilibrationDuration)obj).item;
                    case 54:
                        return ((LeakCheckDuration)this).item == ((LeakCheckDuration)obj).item;
                    case 55:
                        return ((PressureDropThreshold)this).item == ((PressureDropThreshold)obj).item;
                    case 56:
                        return ((HiResBias)this).item == ((HiResBias)obj).item;
                    case 57:
                        return ((PressureLocked)this)._locked == ((PressureLocked)obj)._locked;
                    case 58:
                        return ((AutoInjectionCount)this).item == ((AutoInjectionCount)obj).item;
                    case 59:
                        return ((ElsDetectorSaturated)this).item == ((ElsDetectorSaturated)obj).item;
                    case 60:
                        // Optional error text. None equals None, and two Some values compare their
                        // strings.
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(
                            comp, ((FwCommunicationError)this).item, ((FwCommunicationError)obj).item);
                    case 61:
                        return ((HplcConnectRunningState)this).item.Equals(((HplcConnectRunningState)obj).item, comp);
                    case 62:
                        // Like the other nested payloads, the well position delegates to its own
                        // comparer-aware Equals.
                        return ((WellPosition)this).item.Equals(((WellPosition)obj).item, comp);
                    case 63:
                        return ((WellCount)this).item.Equals(((WellCount)obj).item, comp);
                    case 64:
                        return ((StageMoving)this).item == ((StageMoving)obj).item;
                    case 66:
                        return ((CameraPosition)this).item.Equals(((CameraPosition)obj).item, comp);
                    // Any tag with no case above reaches this default. For such tags, the earlier
                    // tag match alone makes the two values equal, and no payload is examined.
                    default:
                        return true;
                }
            }

            /// <summary>
            /// Untyped overload for callers that hold only an object, such as non-generic
            /// structural-equality code. It narrows the argument and hands off to the typed
            /// overload.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                // The as cast yields null both for a null argument and for an object that is not a
                // Change, so a single null check covers both cases.
                Change other = obj as Change;
                if (other != null)
                {
                    // The comparer is forwarded unchanged, so nested payload comparisons use the
                    // same rules as a direct call to the typed overload.
                    return Equals(other, comp);
                }
                // Any object that is not a Change is unequal, and so is null.
                return false;
            }
        }
    }
}
