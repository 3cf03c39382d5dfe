/*
 * Orders two Change values for sorting and ordered comparison. It first compares the integer tag
 * stored in each instance, which numbers its union case. When the cases match, it compares the
 * single payload that case carries, or both fields in order for Configuration. Booleans rank false
 * before true, ints and doubles rank numerically, and strings rank by ordinal character codes.
 * Nested message types, arrays and options go through their own CompareTo or the F# generic
 * comparer. Only the sign of the result is meaningful: for unlike cases the magnitude is the tag
 * distance, and a null argument ranks below an instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;

namespace TORRETO.DynamoCore.Instrument.State
{
	public static partial class Messages
	{
		public abstract partial class Change : global::System.IEquatable<Change>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Change>, global::System.IComparable, global::System.Collections.IStructuralComparable
		{
			/// <summary>
			/// Implements IComparable&lt;Change&gt; with no side effects on either value. Callers
			/// such as sorts, ordered sets or dictionaries keyed by Change should read only the
			/// sign of the result, because unlike cases return the raw difference of their tags and
			/// string cases return character differences.
			/// </summary>
			public int CompareTo(Change obj)
			{
				if (this != null)
				{
					// An instance compared with a null argument ranks above it and returns 1 at
					// the foot of the method. No payload is inspected in that case.
					if (obj != null)
					{
						// The raw tag fields are compared before any cast, so two values of
						// different cases are ordered without converting either one to a subclass.
						int num = this._tag;
						int num2 = obj._tag;
						// Payloads are only comparable when both values are the same case. A tag
						// matching none of the case labels leaves the switch and reaches the
						// subtraction below, which returns 0 because the two tags are equal.
						if (num == num2)
						{
							// The branches cast both values to one subclass, which works only
							// while each tag number belongs to exactly one subclass. Adding or
							// renumbering cases must keep each number paired with its subclass and
							// its branch here, or the casts throw InvalidCastException.
							switch (this.Tag)
							{
							// Case 0 carries one boolean, so within this case there are only two
							// distinct positions: a false flag and a true flag.
							case 0:
								{
									// Casting both sides to the same subclass is valid because the
									// tags were just found equal.
									Change.StartingUp startingUp = (Change.StartingUp)this;
									Change.StartingUp startingUp2 = (Change.StartingUp)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									bool starting = startingUp._starting;
									bool starting2 = startingUp2._starting;
									// Booleans order false before true: false against true gives
									// -1, true against false gives 1, and matching flags give 0.
									// Every boolean case below uses this same ranking.
									if (!starting && starting2)
									{
										return -1;
									}
									if (starting && !starting2)
									{
										return 1;
									}
									// Both flags true or both flags false count as equal.
									return 0;
								}
							case 1:
								{
									// Case 1 applies the same false-before-true rule to its
									// _failed field.
									Change.StartupFailed startupFailed = (Change.StartupFailed)this;
									Change.StartupFailed startupFailed2 = (Change.StartupFailed)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									bool failed = startupFailed._failed;
									bool failed2 = startupFailed2._failed;
									if (!failed && failed2)
									{
										return -1;
									}
									if (failed && !failed2)
									{
										return 1;
									}
									return 0;
								}
							case 2:
								{
									// Case 2 ranks a false _enabled flag before a true one,
									// matching case 0.
									Change.LaserEnabled laserEnabled = (Change.LaserEnabled)this;
									Change.LaserEnabled laserEnabled2 = (Change.LaserEnabled)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									bool enabled = laserEnabled._enabled;
									bool enabled2 = laserEnabled2._enabled;
									if (!enabled && enabled2)
									{
										return -1;
									}
									if (enabled && !enabled2)
									{
										return 1;
									}
									return 0;
								}
							case 3:
								{
									// Case 3 is the first double payload. Every double case below
									// repeats this three-test pattern.
									Change.LaserPower laserPower = (Change.LaserPower)this;
									Change.LaserPower laserPower2 = (Change.LaserPower)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									double item = laserPower.item;
									double item2 = laserPower2.item;
									// For example, 10.0 against 12.5 returns -1 here, and 12.5
									// against 10.0 returns 1 from the next test.
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									// Values that compare equal return 0 here, including 0.0
									// against -0.0, which the == operator treats as equal.
									if (item == item2)
									{
										return 0;
									}
									// This line is reached only when none of <, > or == holds,
									// which for doubles means at least one side is NaN. Ranking
									// that pair is left to the F# generic comparer.
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 4:
								{
									// Case 4 ranks its _enabled flag false before true, the same
									// as case 2, but against a separate case tag.
									Change.LaserDitherEnabled laserDitherEnabled = (Change.LaserDitherEnabled)this;
									Change.LaserDitherEnabled laserDitherEnabled2 = (Change.LaserDitherEnabled)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									bool enabled = laserDitherEnabled._enabled;
									bool enabled2 = laserDitherEnabled2._enabled;
									if (!enabled && enabled2)
									{
										return -1;
									}
									if (enabled && !enabled2)
									{
										return 1;
									}
									return 0;
								}
							case 5:
								{
									// Case 5 wraps a nested message type. Its order comes from
									// that type's own structural CompareTo, which takes the
									// generic comparer, not from anything decided in this method.
									Change.AttenuationAutoState attenuationAutoState = (Change.AttenuationAutoState)this;
									Change.AttenuationAutoState attenuationAutoState2 = (Change.AttenuationAutoState)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									Messages.AutoAttenuationState item3 = attenuationAutoState.item;
									Messages.AutoAttenuationState item4 = attenuationAutoState2.item;
									return item3.CompareTo(item4, genericComparer);
								}
							case 6:
								{
									// Case 6 repeats the double pattern. For example, 0.25 against
									// 0.25 returns 0 at the equality test and never reaches the
									// generic fallback.
									Change.AttenuationLevel attenuationLevel = (Change.AttenuationLevel)this;
									Change.AttenuationLevel attenuationLevel2 = (Change.AttenuationLevel)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									double item = attenuationLevel.item;
									double item2 = attenuationLevel2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 7:
								{
									// Cases 7 to 10 each carry a single int and share this
									// comparison. Only the value matters: the names of the cases
									// do not affect the ranking within a case.
									Change.AttenuationLowerTarget attenuationLowerTarget = (Change.AttenuationLowerTarget)this;
									Change.AttenuationLowerTarget attenuationLowerTarget2 = (Change.AttenuationLowerTarget)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									int item5 = attenuationLowerTarget.item;
									int item6 = attenuationLowerTarget2.item;
									// Explicit less-than and greater-than tests are used instead
									// of subtracting the values. Comparing int.MinValue with 1
									// therefore still gives -1, where a subtraction would overflow
									// to a positive number.
									if (item5 < item6)
									{
										return -1;
									}
									if (item5 > item6)
									{
										return 1;
									}
									// Equal ints return 0; for example, a target of 5 against 5.
									return 0;
								}
							case 8:
								{
									Change.AttenuationLowerThreshold attenuationLowerThreshold = (Change.AttenuationLowerThreshold)this;
									Change.AttenuationLowerThreshold attenuationLowerThreshold2 = (Change.AttenuationLowerThreshold)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									int item5 = attenuationLowerThreshold.item;
									int item6 = attenuationLowerThreshold2.item;
									if (item5 < item6)
									{
										return -1;
									}
									if (item5 > item6)
									{
										return 1;
									}
									return 0;
								}
							case 9:
								{
									Change.AttenuationUpperTarget attenuationUpperTarget = (Change.AttenuationUpperTarget)this;
									Change.AttenuationUpperTarget attenuationUpperTarget2 = (Change.AttenuationUpperTarget)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									int item5 = attenuationUpperTarget.item;
									int item6 = attenuationUpperTarget2.item;
									if (item5 < item6)
									{
										return -1;
									}
									if (item5 > item6)
									{
										return 1;
									}
									return 0;
								}
							case 10:
								{
									// Case 10 compares an int exactly like cases 7 to 9. For
									// example, 40 against 30 skips the < test and returns 1.
									Change.AttenuationUpperThreshold attenuationUpperThreshold = (Change.AttenuationUpperThreshold)this;
									Change.AttenuationUpperThreshold attenuationUpperThreshold2 = (Change.AttenuationUpperThreshold)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									int item5 = attenuationUpperThreshold.item;
									int item6 = attenuationUpperThreshold2.item;
									if (item5 < item6)
									{
										return -1;
									}
									if (item5 > item6)
									{
										return 1;
									}
									return 0;
								}
							case 11:
								{
									// Cases 11, 12 and 14 to 17 each compare one double
									// numerically and fall back to the generic comparer only for
									// NaN.
									Change.TemperatureTarget temperatureTarget = (Change.TemperatureTarget)this;
									Change.TemperatureTarget temperatureTarget2 = (Change.TemperatureTarget)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									double item = temperatureTarget.item;
									double item2 = temperatureTarget2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 12:
								{
									Change.TemperatureRampRate temperatureRampRate = (Change.TemperatureRampRate)this;
									Change.TemperatureRampRate temperatureRampRate2 = (Change.TemperatureRampRate)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// For example, a rate of 0.5 against 2.0 returns -1 at the
									// first test.
									double item = temperatureRampRate.item;
									double item2 = temperatureRampRate2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 13:
								{
									// Case 13 ranks a false _locked flag before a true one.
									Change.TemperatureLocked temperatureLocked = (Change.TemperatureLocked)this;
									Change.TemperatureLocked temperatureLocked2 = (Change.TemperatureLocked)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									bool locked = temperatureLocked._locked;
									bool locked2 = temperatureLocked2._locked;
									if (!locked && locked2)
									{
										return -1;
									}
									if (locked && !locked2)
									{
										return 1;
									}
									return 0;
								}
							case 14:
								{
									Change.MinimumTemperature minimumTemperature = (Change.MinimumTemperature)this;
									Change.MinimumTemperature minimumTemperature2 = (Change.MinimumTemperature)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 14 compares its double the same way; for example, -5.0
									// against 4.0 returns -1.
									double item = minimumTemperature.item;
									double item2 = minimumTemperature2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 15:
								{
									Change.MaximumTemperature maximumTemperature = (Change.MaximumTemperature)this;
									Change.MaximumTemperature maximumTemperature2 = (Change.MaximumTemperature)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 15 compares its double the same way; for example, 60.0
									// against 60.0 returns 0.
									double item = maximumTemperature.item;
									double item2 = maximumTemperature2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 16:
								{
									// For example, 0.1 against 0.05 fails the < test and returns 1
									// from the > test.
									Change.TemperatureLockRange temperatureLockRange = (Change.TemperatureLockRange)this;
									Change.TemperatureLockRange temperatureLockRange2 = (Change.TemperatureLockRange)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									double item = temperatureLockRange.item;
									double item2 = temperatureLockRange2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 17:
								{
									// Case 17 compares one double with the same numeric ordering
									// and NaN fallback as the other double cases.
									Change.CorrelatorIntegrationTime correlatorIntegrationTime = (Change.CorrelatorIntegrationTime)this;
									Change.CorrelatorIntegrationTime correlatorIntegrationTime2 = (Change.CorrelatorIntegrationTime)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									double item = correlatorIntegrationTime.item;
									double item2 = correlatorIntegrationTime2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 18:
								{
									// Case 18 ranks a false _closed flag before a true one.
									Change.DoorClosed doorClosed = (Change.DoorClosed)this;
									Change.DoorClosed doorClosed2 = (Change.DoorClosed)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									bool closed = doorClosed._closed;
									bool closed2 = doorClosed2._closed;
									if (!closed && closed2)
									{
										return -1;
									}
									if (closed && !closed2)
									{
										return 1;
									}
									return 0;
								}
							case 19:
								{
									// Case 19 ranks a false _released flag before a true one.
									Change.PowerButtonReleased powerButtonReleased = (Change.PowerButtonReleased)this;
									Change.PowerButtonReleased powerButtonReleased2 = (Change.PowerButtonReleased)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									bool released = powerButtonReleased._released;
									bool released2 = powerButtonReleased2._released;
									if (!released && released2)
									{
										return -1;
									}
									if (released && !released2)
									{
										return 1;
									}
									return 0;
								}
							case 20:
								{
									// Case 20 defers to the identifier type's own CompareTo with
									// the generic comparer, so ordering between identifiers is
									// defined by that type.
									Change.CuvetteId cuvetteId = (Change.CuvetteId)this;
									Change.CuvetteId cuvetteId2 = (Change.CuvetteId)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									global::TORRETO.DynamoCore.Instrument.State.CuvetteId.Identifier item7 = cuvetteId.item;
									global::TORRETO.DynamoCore.Instrument.State.CuvetteId.Identifier item8 = cuvetteId2.item;
									return item7.CompareTo(item8, genericComparer);
								}
							case 21:
								{
									Change.ControlClients controlClients = (Change.ControlClients)this;
									Change.ControlClients controlClients2 = (Change.ControlClients)obj;
									// Case 21 compares arrays through the F# generic comparer,
									// which compares arrays structurally by their contents rather
									// than by reference. Two separately built arrays holding equal
									// elements therefore compare as 0.
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ControlClient[]>(LanguagePrimitives.GenericComparer, controlClients.item, controlClients2.item);
								}
							case 22:
								{
									Change.IPAddress iPAddress = (Change.IPAddress)this;
									Change.IPAddress iPAddress2 = (Change.IPAddress)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									return string.CompareOrdinal(iPAddress.item, iPAddress2.item);
								}
							case 23:
								{
									Change.SubnetMask subnetMask = (Change.SubnetMask)this;
									Change.SubnetMask subnetMask2 = (Change.SubnetMask)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									return string.CompareOrdinal(subnetMask.item, subnetMask2.item);
								}
							case 24:
								{
									Change.DHCPEnabled dHCPEnabled = (Change.DHCPEnabled)this;
									Change.DHCPEnabled dHCPEnabled2 = (Change.DHCPEnabled)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 24 ranks a false _enabled flag before a true one.
									bool enabled = dHCPEnabled._enabled;
									bool enabled2 = dHCPEnabled2._enabled;
									if (!enabled && enabled2)
									{
										return -1;
									}
									if (enabled && !enabled2)
									{
										return 1;
									}
									return 0;
								}
							case 25:
								{
									Change.Port port = (Change.Port)this;
									Change.Port port2 = (Change.Port)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Port numbers compare as ints, so 80 sorts before 8080
									// regardless of how many digits each has.
									int item5 = port.item;
									int item6 = port2.item;
									if (item5 < item6)
									{
										return -1;
									}
									if (item5 > item6)
									{
										return 1;
									}
									return 0;
								}
							case 26:
								{
									Change.CollectionEnabled collectionEnabled = (Change.CollectionEnabled)this;
									Change.CollectionEnabled collectionEnabled2 = (Change.CollectionEnabled)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 26 ranks a false _enabled flag before a true one.
									bool enabled = collectionEnabled._enabled;
									bool enabled2 = collectionEnabled2._enabled;
									if (!enabled && enabled2)
									{
										return -1;
									}
									if (enabled && !enabled2)
									{
										return 1;
									}
									return 0;
								}
							case 27:
								{
									Change.USBExportEnabled uSBExportEnabled = (Change.USBExportEnabled)this;
									Change.USBExportEnabled uSBExportEnabled2 = (Change.USBExportEnabled)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 27 ranks a false _enabled flag before a true one.
									bool enabled = uSBExportEnabled._enabled;
									bool enabled2 = uSBExportEnabled2._enabled;
									if (!enabled && enabled2)
									{
										return -1;
									}
									if (enabled && !enabled2)
									{
										return 1;
									}
									return 0;
								}
							case 28:
								{
									Change.Configuration configuration = (Change.Configuration)this;
									Change.Configuration configuration2 = (Change.Configuration)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 28 carries two fields and compares them
									// lexicographically. The daemon type decides first, and the
									// config is consulted only when the daemon types compare
									// equal.
									DaemonType daemon = configuration._daemon;
									DaemonType daemon2 = configuration2._daemon;
									// A nonzero result from the daemon comparison is returned
									// unchanged, keeping its magnitude rather than clamping it to
									// -1 or 1.
									int num3 = daemon.CompareTo(daemon2, genericComparer);
									if (num3 < 0)
									{
										return num3;
									}
									if (num3 > 0)
									{
										return num3;
									}
									genericComparer = LanguagePrimitives.GenericComparer;
									// For example, two Configuration changes for equal daemon
									// types get their order entirely from DaemonConfig.CompareTo.
									DaemonConfig config = configuration._config;
									DaemonConfig config2 = configuration2._config;
									return config.CompareTo(config2, genericComparer);
								}
							case 29:
								{
									Change.OpticalFiberSwitch opticalFiberSwitch = (Change.OpticalFiberSwitch)this;
									Change.OpticalFiberSwitch opticalFiberSwitch2 = (Change.OpticalFiberSwitch)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 29 defers to OpticalFiberState's own comparison with
									// the generic comparer.
									OpticalFiberState item9 = opticalFiberSwitch.item;
									OpticalFiberState item10 = opticalFiberSwitch2.item;
									return item9.CompareTo(item10, genericComparer);
								}
							case 30:
								{
									Change.AlarmOutSwitchState alarmOutSwitchState = (Change.AlarmOutSwitchState)this;
									Change.AlarmOutSwitchState alarmOutSwitchState2 = (Change.AlarmOutSwitchState)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// The payload type is written as
									// DaemonTypes.AlarmOutSwitchState to tell it apart from the
									// Change.AlarmOutSwitchState case class that shares the name.
									DaemonTypes.AlarmOutSwitchState item11 = alarmOutSwitchState.item;
									DaemonTypes.AlarmOutSwitchState item12 = alarmOutSwitchState2.item;
									return item11.CompareTo(item12, genericComparer);
								}
							case 31:
								{
									Change.VaporSensitivityLevel vaporSensitivityLevel = (Change.VaporSensitivityLevel)this;
									Change.VaporSensitivityLevel vaporSensitivityLevel2 = (Change.VaporSensitivityLevel)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 31 defers to VaporSensitivity's own CompareTo, so the
									// ranking of sensitivity levels lives in that type.
									VaporSensitivity item13 = vaporSensitivityLevel.item;
									VaporSensitivity item14 = vaporSensitivityLevel2.item;
									return item13.CompareTo(item14, genericComparer);
								}
							case 32:
								{
									Change.VaporDetected vaporDetected = (Change.VaporDetected)this;
									Change.VaporDetected vaporDetected2 = (Change.VaporDetected)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 32 ranks a false _detected flag before a true one.
									bool detected = vaporDetected._detected;
									bool detected2 = vaporDetected2._detected;
									if (!detected && detected2)
									{
										return -1;
									}
									if (detected && !detected2)
									{
										return 1;
									}
									return 0;
								}
							case 33:
								{
									Change.IdleModeAllowed idleModeAllowed = (Change.IdleModeAllowed)this;
									Change.IdleModeAllowed idleModeAllowed2 = (Change.IdleModeAllowed)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 33 ranks a false _allowed flag before a true one.
									bool allowed = idleModeAllowed._allowed;
									bool allowed2 = idleModeAllowed2._allowed;
									if (!allowed && allowed2)
									{
										return -1;
									}
									if (allowed && !allowed2)
									{
										return 1;
									}
									return 0;
								}
							case 34:
								{
									Change.AAOverride aAOverride = (Change.AAOverride)this;
									Change.AAOverride aAOverride2 = (Change.AAOverride)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 34 defers to AutoAttenuationOverride's own structural
									// comparison.
									AutoAttenuationOverride item15 = aAOverride.item;
									AutoAttenuationOverride item16 = aAOverride2.item;
									return item15.CompareTo(item16, genericComparer);
								}
							case 35:
								{
									Change.ConstantCurrentMode constantCurrentMode = (Change.ConstantCurrentMode)this;
									Change.ConstantCurrentMode constantCurrentMode2 = (Change.ConstantCurrentMode)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 35 ranks a false _constantCurrent flag before a true
									// one.
									bool constantCurrent = constantCurrentMode._constantCurrent;
									bool constantCurrent2 = constantCurrentMode2._constantCurrent;
									if (!constantCurrent && constantCurrent2)
									{
										return -1;
									}
									if (constantCurrent && !constantCurrent2)
									{
										return 1;
									}
									return 0;
								}
							case 36:
								{
									Change.Leak leak = (Change.Leak)this;
									Change.Leak leak2 = (Change.Leak)obj;
									// Case 36 holds an optional LeaksDetected. Under F# generic
									// comparison None ranks before any Some, and two Some values
									// are ordered by the LeaksDetected values they contain.
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Messages.LeaksDetected>>(LanguagePrimitives.GenericComparer, leak.item, leak2.item);
								}
							case 37:
								{
									Change.Comet comet = (Change.Comet)this;
									Change.Comet comet2 = (Change.Comet)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Messages.Comet is written in full to tell the payload type
									// apart from the Change.Comet case class of the same name.
									Messages.Comet item17 = comet.item;
									Messages.Comet item18 = comet2.item;
									return item17.CompareTo(item18, genericComparer);
								}
							case 38:
								{
									Change.PumpConnected pumpConnected = (Change.PumpConnected)this;
									Change.PumpConnected pumpConnected2 = (Change.PumpConnected)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 38 ranks a false _connected flag before a true one.
									bool connected = pumpConnected._connected;
									bool connected2 = pumpConnected2._connected;
									if (!connected && connected2)
									{
										return -1;
									}
									if (connected && !connected2)
									{
										return 1;
									}
									return 0;
								}
							case 39:
								{
									Change.PumpInitialized pumpInitialized = (Change.PumpInitialized)this;
									Change.PumpInitialized pumpInitialized2 = (Change.PumpInitialized)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 39 ranks a false _initialized flag before a true one.
									bool initialized = pumpInitialized._initialized;
									bool initialized2 = pumpInitialized2._initialized;
									if (!initialized && initialized2)
									{
										return -1;
									}
									if (initialized && !initialized2)
									{
										return 1;
									}
									return 0;
								}
							case 40:
								{
									Change.PumpPower pumpPower = (Change.PumpPower)this;
									Change.PumpPower pumpPower2 = (Change.PumpPower)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// PumpPowerState is compared with the relational operators
									// rather than a CompareTo call, so the order follows those
									// operators for the type. States where neither operator holds
									// return 0.
									PumpPowerState item19 = pumpPower.item;
									PumpPowerState item20 = pumpPower2.item;
									if (item19 < item20)
									{
										return -1;
									}
									if (item19 > item20)
									{
										return 1;
									}
									return 0;
								}
							case 41:
								{
									Change.FlowRatios flowRatios = (Change.FlowRatios)this;
									Change.FlowRatios flowRatios2 = (Change.FlowRatios)obj;
									// Case 41 hands both double arrays to the F# generic comparer,
									// so both the array ordering and the handling of any NaN
									// elements are the comparer's, not this method's.
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(LanguagePrimitives.GenericComparer, flowRatios.item, flowRatios2.item);
								}
							case 42:
								{
									Change.FlowRate flowRate = (Change.FlowRate)this;
									Change.FlowRate flowRate2 = (Change.FlowRate)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 42 compares its double numerically; for example, 1.5
									// against 0.75 returns 1.
									double item = flowRate.item;
									double item2 = flowRate2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 43:
								{
									Change.HighPressureLimit highPressureLimit = (Change.HighPressureLimit)this;
									Change.HighPressureLimit highPressureLimit2 = (Change.HighPressureLimit)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 43 compares its double with the same numeric tests and
									// NaN fallback as the other double cases.
									double item = highPressureLimit.item;
									double item2 = highPressureLimit2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 44:
								{
									Change.LowPressureLimit lowPressureLimit = (Change.LowPressureLimit)this;
									Change.LowPressureLimit lowPressureLimit2 = (Change.LowPressureLimit)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 44 uses the same numeric comparison; the low and high
									// limits are separate cases, so they are never compared with
									// each other here.
									double item = lowPressureLimit.item;
									double item2 = lowPressureLimit2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 45:
								{
									Change.DlsAngleSwitch dlsAngleSwitch = (Change.DlsAngleSwitch)this;
									Change.DlsAngleSwitch dlsAngleSwitch2 = (Change.DlsAngleSwitch)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 45 defers to DlsAngle's own CompareTo with the generic
									// comparer.
									DlsAngle item21 = dlsAngleSwitch.item;
									DlsAngle item22 = dlsAngleSwitch2.item;
									return item21.CompareTo(item22, genericComparer);
								}
							case 46:
								{
									Change.ElectrodeDistance electrodeDistance = (Change.ElectrodeDistance)this;
									Change.ElectrodeDistance electrodeDistance2 = (Change.ElectrodeDistance)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 46 compares its double numerically; for example, 2.0
									// against 2.0 returns 0.
									double item = electrodeDistance.item;
									double item2 = electrodeDistance2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 47:
								{
									Change.ElectrodeArea electrodeArea = (Change.ElectrodeArea)this;
									Change.ElectrodeArea electrodeArea2 = (Change.ElectrodeArea)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 47 compares its double with the same numeric tests and
									// NaN fallback.
									double item = electrodeArea.item;
									double item2 = electrodeArea2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 48:
								{
									Change.ElsPhaseFactor elsPhaseFactor = (Change.ElsPhaseFactor)this;
									Change.ElsPhaseFactor elsPhaseFactor2 = (Change.ElsPhaseFactor)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 48 compares its double numerically; a negative factor
									// such as -0.3 ranks below 0.3.
									double item = elsPhaseFactor.item;
									double item2 = elsPhaseFactor2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 49:
								{
									Change.PressurizationState pressurizationState = (Change.PressurizationState)this;
									Change.PressurizationState pressurizationState2 = (Change.PressurizationState)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 49 defers to PressureState's own structural comparison.
									PressureState item23 = pressurizationState.item;
									PressureState item24 = pressurizationState2.item;
									return item23.CompareTo(item24, genericComparer);
								}
							case 50:
								{
									Change.PressurizationHardwarePresent pressurizationHardwarePresent = (Change.PressurizationHardwarePresent)this;
									Change.PressurizationHardwarePresent pressurizationHardwarePresent2 = (Change.PressurizationHardwarePresent)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 50 reads a plain item field and nests its tests, but
									// keeps the false-before-true order. True against false gives
									// 1, true against true gives 0, false against false gives 0,
									// and false against true gives -1.
									bool item25 = pressurizationHardwarePresent.item;
									bool item26 = pressurizationHardwarePresent2.item;
									if (item25)
									{
										if (!item26)
										{
											return 1;
										}
										return 0;
									}
									if (!item26)
									{
										return 0;
									}
									return -1;
								}
							case 51:
								{
									Change.PressurizationDuration pressurizationDuration = (Change.PressurizationDuration)this;
									Change.PressurizationDuration pressurizationDuration2 = (Change.PressurizationDuration)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Cases 51 to 55 each compare a single double numerically with
									// the NaN fallback.
									double item = pressurizationDuration.item;
									double item2 = pressurizationDuration2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 52:
								{
									Change.EquilibrationDuration equilibrationDuration = (Change.EquilibrationDuration)this;
									Change.EquilibrationDuration equilibrationDuration2 = (Change.EquilibrationDuration)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// For example, a duration of 30.0 against 45.0 returns -1.
									double item = equilibrationDuration.item;
									double item2 = equilibrationDuration2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 53:
								{
									Change.LeakCheckDuration leakCheckDuration = (Change.LeakCheckDuration)this;
									Change.LeakCheckDuration leakCheckDuration2 = (Change.LeakCheckDuration)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									double item = leakCheckDuration.item;
									double item2 = leakCheckDuration2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 54:
								{
									Change.PressureDropThreshold pressureDropThreshold = (Change.PressureDropThreshold)this;
									Change.PressureDropThreshold pressureDropThreshold2 = (Change.PressureDropThreshold)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// For example, a threshold of 0.02 against 0.01 returns 1.
									double item = pressureDropThreshold.item;
									double item2 = pressureDropThreshold2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 55:
								{
									Change.HiResBias hiResBias = (Change.HiResBias)this;
									Change.HiResBias hiResBias2 = (Change.HiResBias)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 55 compares its double numerically; for example, -1.0
									// against 0.0 returns -1.
									double item = hiResBias.item;
									double item2 = hiResBias2.item;
									if (item < item2)
									{
										return -1;
									}
									if (item > item2)
									{
										return 1;
									}
									if (item == item2)
									{
										return 0;
									}
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, item, item2);
								}
							case 56:
								{
									Change.PressureLocked pressureLocked = (Change.PressureLocked)this;
									Change.PressureLocked pressureLocked2 = (Change.PressureLocked)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 56 ranks a false _locked flag before a true one,
									// separately from the temperature lock in case 13.
									bool locked = pressureLocked._locked;
									bool locked2 = pressureLocked2._locked;
									if (!locked && locked2)
									{
										return -1;
									}
									if (locked && !locked2)
									{
										return 1;
									}
									return 0;
								}
							case 57:
								{
									Change.AutoInjectionCount autoInjectionCount = (Change.AutoInjectionCount)this;
									Change.AutoInjectionCount autoInjectionCount2 = (Change.AutoInjectionCount)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 57 compares counts as ints; for example, 3 against 10
									// returns -1.
									int item25 = autoInjectionCount.item;
									int item26 = autoInjectionCount2.item;
									if (item25 < item26)
									{
										return -1;
									}
									if (item25 > item26)
									{
										return 1;
									}
									return 0;
								}
							case 58:
								{
									Change.ElsDetectorSaturated elsDetectorSaturated = (Change.ElsDetectorSaturated)this;
									Change.ElsDetectorSaturated elsDetectorSaturated2 = (Change.ElsDetectorSaturated)obj;
									IComparer genericComparer = LanguagePrimitives.GenericComparer;
									// Case 58 tests the true-before-false branch first, but the
									// results match every other boolean case.
									bool item25 = elsDetectorSaturated.item;
									bool item26 = elsDetectorSaturated2.item;
									if (item25 && !item26)
									{
										return 1;
									}
									if (!item25 && item26)
									{
										return -1;
									}
									return 0;
								}
							case 59:
								{
									Change.FwCommunicationError fwCommunicationError = (Change.FwCommunicationError)this;
									Change.FwCommunicationError fwCommunicationError2 = (Change.FwCommunicationError)obj;
									// Case 59 holds an optional string. None ranks before any
									// Some, and two Some values compare their strings ordinally,
									// as F# generic comparison does for strings.
									return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, fwCommunicationError.item, fwCommunicationError2.item);
								}
							}
						}
						// Different cases order by tag distance. For example, LaserPower (tag 3)
						// against Port (tag 25) returns 3 - 25 = -22. For the tags handled above,
						// 0 to 59, the difference stays between -59 and 59.
						return num - num2;
					}
					// A non-null instance ranks above a null argument.
					return 1;
				}
				// Null ranks below any instance, and two nulls compare equal.
				if (obj != null)
				{
					return -1;
				}
				return 0;
			}
		}
	}
}
