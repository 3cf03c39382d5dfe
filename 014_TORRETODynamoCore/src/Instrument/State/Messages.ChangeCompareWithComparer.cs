/*
 * Orders two Change messages structurally, first by which case they are and then by the payload of
 * that case. Null sorts before any non-null value. Cases of different kinds are ordered by tag
 * number. Matching cases compare their payloads: doubles go through CompareFloat, strings use
 * ordinal comparison, and arrays and options use F# generic comparison with the supplied comparer.
 * Payloads with their own structural comparison receive that comparer, and Configuration compares
 * its two parts in sequence through CompareConfiguration.
 */
using System.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;

namespace TORRETO.DynamoCore.Instrument.State
{
    public static partial class Messages
    {
        public partial class Change : IStructuralComparable
        {
            /// <summary>
            /// The result is a signed int whose sign alone carries meaning. Its magnitude can
            /// exceed 1, because a mismatch between cases returns the raw tag difference. For
            /// example, LaserPower (tag 3) against AttenuationLowerTarget (tag 7) returns -4.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                // A null obj casts to a null Change without error. An object of any other type
                // makes this cast throw InvalidCastException.
                Change other = (Change)obj;
                // Null is ordered first: null against non-null gives -1, and two nulls compare
                // equal.
                if (this == null)
                    return other != null ? -1 : 0;
                // A non-null Change always sorts after null.
                if (other == null)
                    return 1;
                // This check must run before the switch, because the case casts below assume that
                // both operands are the same case.
                if (_tag != other._tag)
                    return _tag - other._tag;

                return Tag switch
                {
                    0 => ((StartingUp)this)._starting.CompareTo(((StartingUp)other)._starting),
                    1 => ((StartupFailed)this)._failed.CompareTo(((StartupFailed)other)._failed),
                    2 => ((LaserEnabled)this)._enabled.CompareTo(((LaserEnabled)other)._enabled),
                    3 => CompareFloat(((LaserPower)this).item, ((LaserPower)other).item, comp),
                    4 => ((LaserDitherEnabled)this)._enabled.CompareTo(((LaserDitherEnabled)other)._enabled),
                    5 => ((AttenuationAutoState)this).item.CompareTo(((AttenuationAutoState)other).item, comp),
                    6 => CompareFloat(((AttenuationLevel)this).item, ((AttenuationLevel)other).item, comp),
                    7 => ((AttenuationLowerTarget)this).item.CompareTo(((AttenuationLowerTarget)other).item),
                    8 => ((AttenuationLowerThreshold)this).item.CompareTo(((AttenuationLowerThreshold)other).item),
                    9 => ((AttenuationUpperTarget)this).item.CompareTo(((AttenuationUpperTarget)other).item),
                    10 => ((AttenuationUpperThreshold)this).item.CompareTo(((AttenuationUpperThreshold)other).item),
                    11 => CompareFloat(((TemperatureTarget)this).item, ((TemperatureTarget)other).item, comp),
                    12 => CompareFloat(((TemperatureRampRate)this).item, ((TemperatureRampRate)other).item, comp),
                    13 => ((TemperatureLocked)this)._locked.CompareTo(((TemperatureLocked)other)._locked),
                    14 => CompareFloat(((MinimumTemperature)this).item, ((MinimumTemperature)other).item, comp),
                    15 => CompareFloat(((MaximumTemperature)this).item, ((MaximumTemperature)other).item, comp),
                    16 => CompareFloat(((TemperatureLockRange)this).item, ((TemperatureLockRange)other).item, comp),
                    17 => CompareFloat(((CorrelatorIntegrationTime)this).item, ((CorrelatorIntegrationTime)other).item, comp),
                    18 => ((DoorClosed)this)._closed.CompareTo(((DoorClosed)other)._closed),
                    19 => ((MotorDoorState)this).item.CompareTo(((MotorDoorState)other).item, comp),
                    20 => ((PowerButtonReleased)this)._released.CompareTo(((PowerButtonReleased)other)._released),
                    21 => ((CuvetteId)this).item.CompareTo(((CuvetteId)other).item, comp),
                    22 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<DaemonTypes.ControlClient[]>(comp, ((ControlClients)this).item, ((ControlClients)other).item),
                    23 => string.CompareOrdinal(((IPAddress)this).item, ((IPAddress)other).item),
                    24 => string.CompareOrdinal(((SubnetMask)this).item, ((SubnetMask)other).item),
                    25 => ((DHCPEnabled)this)._enabled.CompareTo(((DHCPEnabled)other)._enabled),
                    26 => ((Port)this).item.CompareTo(((Port)other).item),
                    27 => ((CollectionEnabled)this)._enabled.CompareTo(((CollectionEnabled)other)._enabled),
                    28 => ((USBExportEnabled)this)._enabled.CompareTo(((USBExportEnabled)other)._enabled),
                    29 => CompareConfiguration((Configuration)this, (Configuration)other, comp),
                    30 => ((OpticalFiberSwitch)this).item.CompareTo(((OpticalFiberSwitch)other).item, comp),
                    31 => ((AlarmOutSwitchState)this).item.CompareTo(((AlarmOutSwitchState)other).item, comp),
                    32 => ((VaporSensitivityLevel)this).item.CompareTo(((VaporSensitivityLevel)other).item, comp),
                    33 => ((VaporDetected)this)._detected.CompareTo(((VaporDetected)other)._detected),
                    34 => ((IdleModeAllowed)this)._allowed.CompareTo(((IdleModeAllowed)other)._allowed),
                    35 => ((AAOverride)this).item.CompareTo(((AAOverride)other).item, comp),
                    36 => ((ConstantCurrentMode)this)._constantCurrent.CompareTo(((ConstantCurrentMode)other)._constantCurrent),
                    37 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<LeaksDetected>>(comp, ((Leak)this).item, ((Leak)other).item),
                    38 => ((Comet)this).item.CompareTo(((Comet)other).item, comp),
                    39 => ((PumpConnected)this)._connected.CompareTo(((PumpConnected)other)._connected),
                    40 => ((PumpInitialized)this)._initialized.CompareTo(((PumpInitialized)other)._initialized),
                    41 => ((PumpPower)this).item.CompareTo(((PumpPower)other).item),
                    42 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(comp, ((FlowRatios)this).item, ((FlowRatios)other).item),
                    43 => CompareFloat(((FlowRate)this).item, ((FlowRate)other).item, comp),
                    44 => CompareFloat(((HighPressureLimit)this).item, ((HighPressureLimit)other).item, comp),
                    45 => CompareFloat(((LowPressureLimit)this).item, ((LowPressureLimit)other).item, comp),
                    46 => ((DlsAngleSwitch)this).item.CompareTo(((DlsAngleSwitch)other).item, comp),
                    47 => CompareFloat(((ElectrodeDistance)this).item, ((ElectrodeDistance)other).item, comp),
                    48 => CompareFloat(((ElectrodeArea)this).item, ((ElectrodeArea)other).item, comp),
                    49 => CompareFloat(((ElsPhaseFactor)this).item, ((ElsPhaseFactor)other).item, comp),
                    50 => ((PressurizationState)this).item.CompareTo(((PressurizationState)other).item, comp),
                    51 => ((PressurizationHardwarePresent)this).item.CompareTo(((PressurizationHardwarePresent)other).item),
                    52 => CompareFloat(((PressurizationDuration)this).item, ((PressurizationDuration)other).item, comp),
                    53 => CompareFloat(((EquilibrationDuration)this).item, ((EquilibrationDuration)other).item, comp),
                    54 => CompareFloat(((LeakCheckDuration)this).item, ((LeakCheckDuration)other).item, comp),
                    55 => CompareFloat(((PressureDropThreshold)this).item, ((PressureDropThreshold)other).item, comp),
                    56 => CompareFloat(((HiResBias)this).item, ((HiResBias)other).item, comp),
                    57 => ((PressureLocked)this)._locked.CompareTo(((PressureLocked)other)._locked),
                    58 => ((AutoInjectionCount)this).item.CompareTo(((AutoInjectionCount)other).item),
                    59 => ((ElsDetectorSaturated)this).item.CompareTo(((ElsDetectorSaturated)other).item),
                    60 => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, ((FwCommunicationError)this).item, ((FwCommunicationError)other).item),
                    61 => ((HplcConnectRunningState)this).item.CompareTo(((HplcConnectRunningState)other).item, comp),
                    62 => ((WellPosition)this).item.CompareTo(((WellPosition)other).item, comp),
                    63 => ((WellCount)this).item.CompareTo(((WellCount)other).item, comp),
                    64 => ((StageMoving)this).item.CompareTo(((StageMoving)other).item),
                    66 => ((CameraPosition)this).item.CompareTo(((CameraPosition)other).item, comp),
                    _ => 0
                };
            }

            /// <summary>
            /// Compares a Configuration lexicographically. The daemon part decides the order, and
            /// the config part is consulted only when the daemon parts tie.
            /// </summary>
            private static int CompareConfiguration(Configuration left, Configuration right, IComparer comp)
            {
                // The comparer is forwarded so that nested structural comparison follows the same
                // rules as the outer call.
                int result = left._daemon.CompareTo(right._daemon, comp);
                // A nonzero daemon result is final. Two configurations with different daemons
                // never reach the config comparison.
                if (result != 0)
                    return result;
                // Reached only when the daemon parts compare equal, so this result is the overall
                // result.
                return left._config.CompareTo(right._config, comp);
            }

            /// <summary>
            /// Gives doubles a total ordering for ordinary numbers. For example, 1.5 against 2.0
            /// returns -1 from the first test. Positive and negative zero compare equal because ==
            /// treats them as equal.
            /// </summary>
            private static int CompareFloat(double x, double y, IComparer comp)
            {
                // Every ordered comparison with NaN is false. A NaN operand therefore skips this
                // test and the next two.
                if (x < y)
                    return -1;
                if (x > y)
                    return 1;
                // This test passes for every pair of equal non-NaN values, so the line below
                // handles only pairs that include at least one NaN.
                if (x == y)
                    return 0;
                // Pairs involving NaN are handed to F# generic comparison with the caller's
                // comparer. The outcome for NaN therefore depends on comp rather than on fixed -1,
                // 0 or 1 values here.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
            }
        }
    }
}
