/*
 * Gives the Change union value equality: each case is a nested subclass that hands a fixed tag to
 * the base constructor, and Equals(Change) checks that the tags match before comparing the payload
 * fields of the case class for that tag. Equals(object) forwards to the typed overload, so both
 * paths give the same result. Payloads are compared with ==, Equals, string.Equals or F#
 * structural equality, depending on the case. Each case class shown keeps its payload in a
 * readonly field set once by an internal constructor.
 */
using System;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.State
{
    public static partial class Messages
    {
        public abstract partial class Change : IEquatable<Change>
        {
            /// <summary>
            /// Two values are equal only when they have the same tag and their payload fields
            /// compare equal under the rule that tag's switch arm uses.
            /// </summary>
            public bool Equals(Change obj)
            {
                // Covers a call made with a null receiver: the result is true only when obj is
                // also null, so two nulls count as equal.
                if (this is null)
                    return obj is null;

                // With a non-null receiver, a null argument can never match.
                if (obj is null)
                    return false;

                // The && stops before the switch when the tags differ, so both operands are cast
                // only when they share a tag. For example, LaserPower(1.5) against
                // LaserEnabled(true) gives tags 3 and 2 and returns false without any cast. Double
                // payloads use Equals rather than ==, so two NaN values compare equal here where
                // == would report false. The LanguagePrimitives call applies F# structural
                // equality to the payload. string.Equals returns true when both strings are null.
                // Configuration must match on both of its fields. Any tag with no arm falls to
                // false.
                return _tag == obj._tag && Tag switch
                {
                    0 => ((StartingUp)this)._starting == ((StartingUp)obj)._starting,
                    1 => ((StartupFailed)this)._failed == ((StartupFailed)obj)._failed,
                    2 => ((LaserEnabled)this)._enabled == ((LaserEnabled)obj)._enabled,
                    3 => ((LaserPower)this).item.Equals(((LaserPower)obj).item),
                    4 => ((LaserDitherEnabled)this)._enabled == ((LaserDitherEnabled)obj)._enabled,
                    5 => ((AttenuationAutoState)this).item.Equals(((AttenuationAutoState)obj).item),
                    6 => ((AttenuationLevel)this).item.Equals(((AttenuationLevel)obj).item),
                    7 => ((AttenuationLowerTarget)this).item == ((AttenuationLowerTarget)obj).item,
                    8 => ((AttenuationLowerThreshold)this).item == ((AttenuationLowerThreshold)obj).item,
                    9 => ((AttenuationUpperTarget)this).item == ((AttenuationUpperTarget)obj).item,
                    10 => ((AttenuationUpperThreshold)this).item == ((AttenuationUpperThreshold)obj).item,
                    11 => ((TemperatureTarget)this).item.Equals(((TemperatureTarget)obj).item),
                    12 => ((TemperatureRampRate)this).item.Equals(((TemperatureRampRate)obj).item),
                    13 => ((TemperatureLocked)this)._locked == ((TemperatureLocked)obj)._locked,
                    14 => ((MinimumTemperature)this).item.Equals(((MinimumTemperature)obj).item),
                    15 => ((MaximumTemperature)this).item.Equals(((MaximumTemperature)obj).item),
                    16 => ((TemperatureLockRange)this).item.Equals(((TemperatureLockRange)obj).item),
                    17 => ((CorrelatorIntegrationTime)this).item.Equals(((CorrelatorIntegrationTime)obj).item),
                    18 => ((DoorClosed)this)._closed == ((DoorClosed)obj)._closed,
                    19 => ((PowerButtonReleased)this)._released == ((PowerButtonReleased)obj)._released,
                    20 => ((CuvetteId)this).item.Equals(((CuvetteId)obj).item),
                    21 => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((ControlClients)this).item, ((ControlClients)obj).item),
                    22 => string.Equals(((IPAddress)this).item, ((IPAddress)obj).item),
                    23 => string.Equals(((SubnetMask)this).item, ((SubnetMask)obj).item),
                    24 => ((DHCPEnabled)this)._enabled == ((DHCPEnabled)obj)._enabled,
                    25 => ((Port)this).item == ((Port)obj).item,
                    26 => ((CollectionEnabled)this)._enabled == ((CollectionEnabled)obj)._enabled,
                    27 => ((USBExportEnabled)this)._enabled == ((USBExportEnabled)obj)._enabled,
                    28 => ((Configuration)this)._daemon.Equals(((Configuration)obj)._daemon) && ((Configuration)this)._config.Equals(((Configuration)obj)._config),
                    29 => ((OpticalFiberSwitch)this).item.Equals(((OpticalFiberSwitch)obj).item),
                    30 => ((AlarmOutSwitchState)this).item.Equals(((AlarmOutSwitchState)obj).item),
                    31 => ((VaporSensitivityLevel)this).item.Equals(((VaporSensitivityLevel)obj).item),
                    32 => ((VaporDetected)this)._detected == ((VaporDetected)obj)._detected,
                    33 => ((IdleModeAllowed)this)._allowed == ((IdleModeAllowed)obj)._allowed,
                    34 => ((AAOverride)this).item.Equals(((AAOverride)obj).item),
                    35 => ((ConstantCurrentMode)this)._constantCurrent == ((ConstantCurrentMode)obj)._constantCurrent,
                    36 => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((Leak)this).item, ((Leak)obj).item),
                    37 => ((Comet)this).item.Equals(((Comet)obj).item),
                    38 => ((PumpConnected)this)._connected == ((PumpConnected)obj)._connected,
                    39 => ((PumpInitialized)this)._initialized == ((PumpInitialized)obj)._initialized,
                    40 => ((PumpPower)this).item == ((PumpPower)obj).item,
                    41 => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((FlowRatios)this).item, ((FlowRatios)obj).item),
                    42 => ((FlowRate)this).item.Equals(((FlowRate)obj).item),
                    43 => ((HighPressureLimit)this).item.Equals(((HighPressureLimit)obj).item),
                    44 => ((LowPressureLimit)this).item.Equals(((LowPressureLimit)obj).item),
                    45 => ((DlsAngleSwitch)this).item.Equals(((DlsAngleSwitch)obj).item),
                    46 => ((ElectrodeDistance)this).item.Equals(((ElectrodeDistance)obj).item),
                    47 => ((ElectrodeArea)this).item.Equals(((ElectrodeArea)obj).item),
                    48 => ((ElsPhaseFactor)this).item.Equals(((ElsPhaseFactor)obj).item),
                    49 => ((PressurizationState)this).item.Equals(((PressurizationState)obj).item),
                    50 => ((PressurizationHardwarePresent)this).item == ((PressurizationHardwarePresent)obj).item,
                    51 => ((PressurizationDuration)this).item.Equals(((PressurizationDuration)obj).item),
                    52 => ((EquilibrationDuration)this).item.Equals(((EquilibrationDuration)obj).item),
                    53 => ((LeakCheckDuration)this).item.Equals(((LeakCheckDuration)obj).item),
                    54 => ((PressureDropThreshold)this).item.Equals(((PressureDropThreshold)obj).item),
                    55 => ((HiResBias)this).item.Equals(((HiResBias)obj).item),
                    56 => ((PressureLocked)this)._locked == ((PressureLocked)obj)._locked,
                    57 => ((AutoInjectionCount)this).item == ((AutoInjectionCount)obj).item,
                    58 => ((ElsDetectorSaturated)this).item == ((ElsDetectorSaturated)obj).item,
                    59 => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(((FwCommunicationError)this).item, ((FwCommunicationError)obj).item),
                    _ => false
                };
            }

            /// <summary>
            /// Sealed so every subclass uses this one path. Null or any object that is not a Change
            /// returns false, and otherwise the typed overload decides.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return obj is Change ch && Equals(ch);
            }

            /// <summary>
            /// Case for tag 0, holding a single flag. Its constructor is internal, so instances can
            /// only be created inside this assembly.
            /// </summary>
            [Serializable]
            public class StartingUp : Change
            {
                /// <summary>
                /// Read by the tag 0 switch arm and compared there with ==.
                /// </summary>
                internal readonly bool _starting;

                public bool starting => _starting;

                /// <summary>
                /// Passing 0 to the base sets the tag that Equals switches on. Each case must pass
                /// its own distinct number, or the casts in Equals could fail.
                /// </summary>
                internal StartingUp(bool _starting) : base(0)
                {
                    this._starting = _starting;
                }
            }
            /// <summary>
            /// Case for tag 1. It has the same shape as StartingUp, and its flag is compared with
            /// == in Equals.
            /// </summary>
            [Serializable]
            public class StartupFailed : Change
            {
                internal readonly bool _failed;

                public bool failed => _failed;

                internal StartupFailed(bool _failed) : base(1)
                {
                    this._failed = _failed;
                }
            }
            /// <summary>
            /// Case for tag 2. Its flag is compared with == in Equals.
            /// </summary>
            [Serializable]
            public class LaserEnabled : Change
            {
                internal readonly bool _enabled;

                public bool enabled => _enabled;

                internal LaserEnabled(bool _enabled) : base(2)
                {
                    this._enabled = _enabled;
                }
            }
            /// <summary>
            /// Case for tag 3, carrying a double.
            /// </summary>
            [Serializable]
            public class LaserPower : Change
            {
                /// <summary>
                /// Compared with double.Equals in Equals, so NaN matches NaN.
                /// </summary>
                internal readonly double item;

                public double Item => item;

                /// <summary>
                /// Tag 3 ties this class to the LaserPower switch arm.
                /// </summary>
                internal LaserPower(double item) : base(3)
                {
                    this.item = item;
                }
            }
            /// <summary>
            /// Case for tag 4. It has the same bool shape as LaserEnabled but a different tag, so
            /// the two are never equal even when their flags match.
            /// </summary>
            [Serializable]
            public class LaserDitherEnabled : Change
            {
                internal readonly bool _enabled;

                public bool enabled => _enabled;

                internal LaserDitherEnabled(bool _enabled) : base(4)
                {
                    this._enabled = _enabled;
                }
            }
            /// <summary>
            /// Case for tag 5, carrying an AutoAttenuationState value.
            /// </summary>
            [Serializable]
            public class AttenuationAutoState : Change
            {
                /// <summary>
                /// Compared with its own Equals in the tag 5 arm.
                /// </summary>
                internal readonly AutoAttenuationState item;

                public AutoAttenuationState Item => item;

                /// <summary>
                /// The base tag 5 must stay in step with the switch arm that casts to
                /// AttenuationAutoState.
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
                /// The double payload for tag 6, compared with double.Equals in Equals.
                /// </summary>
                internal readonly double item;

                /// <summary>
                /// Tag 6 selects the AttenuationLevel arm in Equals.
                /// </summary>
                internal AttenuationLevel(double item) : base(6)
                {
                    this.item = item;
                }
            }
        }
    }
}
