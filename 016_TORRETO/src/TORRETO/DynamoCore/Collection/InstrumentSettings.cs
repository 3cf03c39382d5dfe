/*
 * Orders two values of the same case of the Settings union, or of the StateElement union, by the
 * payload they carry. Each compare method tests which case the left value is, then casts the right
 * value to that same case. So callers must pass two values of one case, or the cast throws
 * InvalidCastException. Payloads are compared through two shared helpers: CompareBools for flags
 * and CompareFloats for numbers. Other payload types go to their own CompareTo with F#'s
 * GenericComparer, or to F# generic comparison.
 */
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection
{
	public static partial class InstrumentSettings {
		/// <summary>
		/// Orders false before true by subtracting 0/1 values, so the result is always -1, 0 or 1;
		/// for example true vs false gives 1 - 0 = 1.
		/// </summary>
		private static int CompareBools(bool x, bool y) {
			return (x ? 1 : 0) - (y ? 1 : 0);
		}

		/// <summary>
		/// The three ordered tests settle every pair of ordinary doubles. Only when a NaN is
		/// involved do all three fail, and the pair goes to F# generic comparison with the given
		/// comparer.
		/// </summary>
		private static int CompareFloats(IComparer comparer, double x, double y) {
			if (x < y) {
				return -1;
			}
			if (x > y) {
				return 1;
			}
			if (x == y) {
				return 0;
			}
			return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, x, y);
		}

		/// <summary>
		/// The right operand is cast without a case check, so a pair of different cases throws
		/// rather than ordering by case.
		/// </summary>
		internal static int CompareSettings(Settings @this, Settings obj, Unit unitVar) {
			var comparer = LanguagePrimitives.GenericComparer;
			// The tests run in a fixed order, and the first case that matches decides the result.
			if (@this is Settings.AttenuationLevel attenuationLevel) {
				return CompareFloats(comparer, attenuationLevel.item, ((Settings.AttenuationLevel)obj).item);
			}
			if (@this is Settings.LaserEnabled laserEnabled) {
				return CompareBools(laserEnabled._enabled, ((Settings.LaserEnabled)obj)._enabled);
			}
			if (@this is Settings.LaserPower laserPower) {
				return CompareFloats(comparer, laserPower.item, ((Settings.LaserPower)obj).item);
			}
			// The dither payload is not a bool or a double, so it is ordered by its own CompareTo
			// with the shared comparer.
			if (@this is Settings.LaserDither laserDither) {
				var ditherState = ((Settings.LaserDither)obj)._ditherState;
				return laserDither._ditherState.CompareTo((object)ditherState, comparer);
			}
			if (@this is Settings.TemperatureTarget temperatureTarget) {
				return CompareFloats(comparer, temperatureTarget.item, ((Settings.TemperatureTarget)obj).item);
			}
			// The payload type is not shown here, so it goes straight to F# generic comparison
			// rather than CompareFloats.
			if (@this is Settings.TemperatureTargetWithLowN2TempCheck lowN2Target) {
				var other = ((Settings.TemperatureTargetWithLowN2TempCheck)obj).item;
				return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comparer, lowN2Target.item, other);
			}
			if (@this is Settings.DlsIntegrationTime integrationTime) {
				return CompareFloats(comparer, integrationTime.item, ((Settings.DlsIntegrationTime)obj).item);
			}
			// AutoAttenuationMode, DlsAngleState, PressurizationState, WellCount and SetOnly all
			// carry payloads that order themselves through CompareTo with the shared comparer.
			if (@this is Settings.AutoAttenuationMode attenuationMode) {
				var other = ((Settings.AutoAttenuationMode)obj).item;
				return attenuationMode.item.CompareTo((object)other, comparer);
			}
			if (@this is Settings.OpticalFiberExternal fiberExternal) {
				return CompareBools(fiberExternal.item, ((Settings.OpticalFiberExternal)obj).item);
			}
			if (@this is Settings.AlarmOutPolarity alarmOutPolarity) {
				return CompareBools(alarmOutPolarity.item, ((Settings.AlarmOutPolarity)obj).item);
			}
			if (@this is Settings.ConstantCurrentMode constantCurrent) {
				return CompareBools(constantCurrent.item, ((Settings.ConstantCurrentMode)obj).item);
			}
			if (@this is Settings.DlsAngleState angleState) {
				var other = ((Settings.DlsAngleState)obj).item;
				return angleState.item.CompareTo((object)other, comparer);
			}
			if (@this is Settings.PressurizationState pressurization) {
				var other = ((Settings.PressurizationState)obj).item;
				return pressurization.item.CompareTo((object)other, comparer);
			}
			if (@this is Settings.WellCount wellCount) {
				var other = ((Settings.WellCount)obj).item;
				return wellCount.item.CompareTo((object)other, comparer);
			}
			if (@this is Settings.DoorHeaterEnabled doorHeater) {
				return CompareBools(doorHeater.item, ((Settings.DoorHeaterEnabled)obj).item);
			}
			if (@this is Settings.EnableTopLight topLight) {
				return CompareBools(topLight.item, ((Settings.EnableTopLight)obj).item);
			}
			if (@this is Settings.EnableCameraLight cameraLight) {
				return CompareBools(cameraLight.item, ((Settings.EnableCameraLight)obj).item);
			}
			if (@this is Settings.EnableN2Purge n2Purge) {
				return CompareBools(n2Purge.item, ((Settings.EnableN2Purge)obj).item);
			}
			if (@this is Settings.SetOnly setOnly) {
				var setting = ((Settings.SetOnly)obj).item;
				return setOnly.item.CompareTo((object)setting, comparer);
			}
			// Any value that matched none of the cases above is cast to AutoAttenuationEnabled. A
			// case missing from the chain therefore throws InvalidCastException here instead of
			// falling through silently.
			var autoAttenuation = (Settings.AutoAttenuationEnabled)@this;
			return CompareBools(autoAttenuation.item, ((Settings.AutoAttenuationEnabled)obj).item);
		}

		/// <summary>
		/// Follows the same dispatch-and-cast pattern as CompareSettings, over the StateElement
		/// cases, and the right operand must be the same case as the left.
		/// </summary>
		internal static int CompareStateElements(StateElement @this, StateElement obj, Unit unitVar) {
			var comparer = LanguagePrimitives.GenericComparer;
			if (@this is StateElement.MotorDoorClosed motorDoorClosed) {
				return CompareBools(motorDoorClosed.item, ((StateElement.MotorDoorClosed)obj).item);
			}
			if (@this is StateElement.NonDisposableCuvette nonDisposable) {
				return CompareBools(nonDisposable.item, ((StateElement.NonDisposableCuvette)obj).item);
			}
			if (@this is StateElement.AutoAttenuationEnabled autoAttenuation) {
				return CompareBools(autoAttenuation.item, ((StateElement.AutoAttenuationEnabled)obj).item);
			}
			if (@this is StateElement.AutoAttenuationRunning attenuationRunning) {
				return CompareBools(attenuationRunning.item, ((StateElement.AutoAttenuationRunning)obj).item);
			}
			if (@this is StateElement.AttenuationLevel attenuationLevel) {
				return CompareFloats(comparer, attenuationLevel.item, ((StateElement.AttenuationLevel)obj).item);
			}
			if (@this is StateElement.LaserEnabled laserEnabled) {
				return CompareBools(laserEnabled._enabled, ((StateElement.LaserEnabled)obj)._enabled);
			}
			if (@this is StateElement.LaserPower laserPower) {
				return CompareFloats(comparer, laserPower.item, ((StateElement.LaserPower)obj).item);
			}
			// Unlike the Settings case of the same name, this LaserDither carries a flag, so it
			// uses CompareBools.
			if (@this is StateElement.LaserDither laserDither) {
				return CompareBools(laserDither._enabled, ((StateElement.LaserDither)obj)._enabled);
			}
			if (@this is StateElement.TemperatureTarget temperatureTarget) {
				return CompareFloats(comparer, temperatureTarget.item, ((StateElement.TemperatureTarget)obj).item);
			}
			// Orders first by target (item1) and only on a tie by ramp rate (item2). For example,
			// (20.0, 1.0) vs (20.0, 2.0) gives 0 for the targets and then -1 for the rates.
			if (@this is StateElement.TemperatureTargetWithRampRate rampTarget) {
				var other = (StateElement.TemperatureTargetWithRampRate)obj;
				var targetOrder = CompareFloats(comparer, rampTarget.item1, other.item1);
				if (targetOrder != 0) {
					return targetOrder;
				}
				return CompareFloats(comparer, rampTarget.item2, other.item2);
			}
			if (@this is StateElement.TemperatureLocked temperatureLocked) {
				return CompareBools(temperatureLocked.item, ((StateElement.TemperatureLocked)obj).item);
			}
			if (@this is StateElement.DlsIntegrationTime integrationTime) {
				return CompareFloats(comparer, integrationTime.item, ((StateElement.DlsIntegrationTime)obj).item);
			}
			if (@this is StateElement.OpticalFiberExternal fiberExternal) {
				return CompareBools(fiberExternal.item, ((StateElement.OpticalFiberExternal)obj).item);
			}
			if (@this is StateElement.AlarmOutPolarity alarmOutPolarity) {
				return CompareBools(alarmOutPolarity.item, ((StateElement.AlarmOutPolarity)obj).item);
			}
			if (@this is StateElement.ConstantCurrentMode constantCurrent) {
				return CompareBools(constantCurrent.item, ((StateElement.ConstantCurrentMode)obj).item);
			}
			if (@this is StateElement.DlsAngleState angleState) {
				var other = ((StateElement.DlsAngleState)obj).item;
				return angleState.item.CompareTo((object)other, comparer);
			}
			if (@this is StateElement.PressurizationState pressurization) {
				var other = ((StateElement.PressurizationState)obj).item;
				return pressurization.item.CompareTo((object)other, comparer);
			}
			// The cuvette payload is compared through its own CompareTo rather than a helper.
			if (@this is StateElement.Cuvette cuvette) {
				var other = ((StateElement.Cuvette)obj).item;
				return cuvette.item.CompareTo((object)other, comparer);
			}
			if (@this is StateElement.PressureLocked pressureLocked) {
				return CompareBools(pressureLocked.item, ((StateElement.PressureLocked)obj).item);
			}
			if (@this is StateElement.ElsDetectorSaturated detectorSaturated) {
				return CompareBools(detectorSaturated.item, ((StateElement.ElsDetectorSaturated)obj).item);
			}
			if (@this is StateElement.StageMoving stageMoving) {
				return CompareBools(stageMoving.item, ((StateElement.StageMoving)obj).item);
			}
			if (@this is StateElement.WellCount wellCount) {
				var other = ((StateElement.WellCount)obj).item;
				return wellCount.item.CompareTo((object)other, comparer);
			}
			// DoorClosed is the final fallback: a value of any case not tested above is cast to it
			// here and throws InvalidCastException.
			var doorClosed = (StateElement.DoorClosed)@this;
			return CompareBools(doorClosed.item, ((StateElement.DoorClosed)obj).item);
		}
	}
}
