/*
 * Computes structural hash codes for the Change message union, whose cases are subclasses of
 * Change told apart by an integer _tag. The comparer overload switches on _tag, casts the instance
 * to the matching case class, seeds an accumulator with the tag number and folds each payload
 * field into it with a shift-and-add step, so the result depends on both the case and its data.
 * Booleans count as 1 or 0 and ints are added directly. Doubles, arrays and options go through the
 * F# generic hash helper, nested values use GetHashCode(comp), and the two network-address
 * payloads use their own GetHashCode. The parameterless override delegates to the comparer
 * overload.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.State
{
    public static partial class Messages
    {
        public partial class Change : global::System.IEquatable<Messages.Change>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Messages.Change>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Implements IStructuralEquatable.GetHashCode. comp is passed down to the F# helper
            /// and to nested GetHashCode(comp) calls, so a caller-supplied comparer shapes how
            /// doubles, arrays, options and nested payloads hash. Bools, ints and the IPAddress and
            /// SubnetMask payloads are hashed without it. Values that compare equal must land on
            /// the same number here, so any change to which fields are mixed, or in what order, has
            /// to be matched by the type's equality logic.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                // Inside an instance method called the normal way, this is not null, so the switch
                // below runs. The trailing return 0 is used only if this test fails.
                if (this != null)
                {
                    // Every labelled case overwrites hash with its own tag before reading it, so
                    // this initial 0 never reaches a result.
                    int hash = 0;
                    // _tag is read once into a local. It must agree with the runtime subclass of
                    // this, because each case below casts this to the class for that tag, and a
                    // mismatch would throw InvalidCastException.
                    int tag = _tag;
                    switch (tag)
                    {
                        // Tags without a case label, such as 65 or any value above 66, fall here
                        // and hash as the bare tag number. Nothing of the instance's contents is
                        // mixed in, so all instances of such a case share one hash; tag 65, for
                        // example, returns 65.
                        default:
                            {
                                return this._tag;
                            }
                        // Every labelled case follows one pattern: cast this to its case class to
                        // reach the payload, seed hash with the tag, apply hash = -1640531527 +
                        // (field + ((hash << 6) + (hash >> 2))) and return. Seeding with the tag
                        // keeps identical payloads in different cases apart.
                        case 0:
                            {
                                // The cast succeeds only while _tag 0 really belongs to a
                                // StartingUp instance; the payload field _starting is read from
                                // the cast reference.
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StartingUp startingUp = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StartingUp)(object)this;
                                hash = 0;
                                // With seed 0 both shift terms are 0, so only the boolean and the
                                // constant decide the value. _starting true gives -1640531527 + 1
                                // = -1640531526, and false gives -1640531527.
                                hash = -1640531527 + ((startingUp._starting ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 1:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StartupFailed startupFailed = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StartupFailed)(object)this;
                                hash = 1;
                                // Seed 1 contributes (1 << 6) + (1 >> 2) = 64 + 0 = 64. So _failed
                                // true yields -1640531527 + 65 = -1640531462 and false yields
                                // -1640531463, distinct from both StartingUp results.
                                hash = -1640531527 + ((startupFailed._failed ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 2:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserEnabled laserEnabled = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserEnabled)(object)this;
                                hash = 2;
                                // Seed 2 adds 128 + 0, so LaserEnabled true gives 129 and
                                // -1640531398. DoorClosed true at tag 18 adds 1152 + 4 + 1 = 1157
                                // and gives -1640530370, which shows how the seed separates cases
                                // that carry the same bool.
                                hash = -1640531527 + ((laserEnabled._enabled ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 3:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserPower laserPower = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserPower)(object)this;
                                hash = 3;
                                // A double payload is hashed by the F# generic helper with comp,
                                // not by double.GetHashCode directly, so the comparer passed in
                                // governs it. Seed 3 adds 192 + 0, making the result -1640531335
                                // plus the helper's value.
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, laserPower.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 4:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserDitherEnabled laserDitherEnabled = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserDitherEnabled)(object)this;
                                hash = 4;
                                // Seed 4 adds 256 + 1 = 257. LaserDitherEnabled true therefore
                                // gives 258 and -1640531269, while false gives -1640531270.
                                hash = -1640531527 + ((laserDitherEnabled._enabled ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 5:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationAutoState attenuationAutoState = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationAutoState)(object)this;
                                hash = 5;
                                // A nested payload of a structural type calls its own
                                // GetHashCode(comp), so the comparer flows down through the whole
                                // value. No null check precedes the call, so a null item would
                                // throw NullReferenceException here, unlike the handling at tags
                                // 23 and 24.
                                hash = -1640531527 + (attenuationAutoState.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 6:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLevel attenuationLevel = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLevel)(object)this;
                                hash = 6;
                                // Same double pattern as LaserPower, with seed 6 contributing 384
                                // + 1 = 385 before the helper's hash of the level is added.
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, attenuationLevel.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 7:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerTarget attenuationLowerTarget = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerTarget)(object)this;
                                hash = 7;
                                // An int payload is added as is. Seed 7 gives shift terms 448 + 1
                                // = 449, so an item of 5 gives -1640531527 + 454 = -1640531073. A
                                // large item can push the sum past int range; in C#'s default
                                // unchecked context that wraps instead of throwing, and the
                                // wrapped value is still a usable hash.
                                hash = -1640531527 + (attenuationLowerTarget.item + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 8:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerThreshold attenuationLowerThreshold = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerThreshold)(object)this;
                                hash = 8;
                                hash = -1640531527 + (attenuationLowerThreshold.item + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 9:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperTarget attenuationUpperTarget = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperTarget)(object)this;
                                hash = 9;
                                // Tags 7 through 10 share this int pattern and differ only in
                                // seed. An upper target and an upper threshold holding the same
                                // number still hash apart, because seed 9 adds 576 + 2 = 578 and
                                // seed 10 adds 640 + 2 = 642.
                                hash = -1640531527 + (attenuationUpperTarget.item + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 10:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperThreshold attenuationUpperThreshold = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperThreshold)(object)this;
                                hash = 10;
                                hash = -1640531527 + (attenuationUpperThreshold.item + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 11:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureTarget temperatureTarget = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureTarget)(object)this;
                                hash = 11;
                                // Temperature doubles from tag 11 onward use the helper with comp.
                                // Seed 11 adds 704 + 2 = 706 before the helper's value.
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, temperatureTarget.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 12:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureRampRate temperatureRampRate = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureRampRate)(object)this;
                                hash = 12;
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, temperatureRampRate.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 13:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLocked temperatureLocked = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLocked)(object)this;
                                hash = 13;
                                // Seed 13 adds 832 + 3 = 835, so _locked true yields 836 and
                                // -1640530691.
                                hash = -1640531527 + ((temperatureLocked._locked ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 14:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MinimumTemperature minimumTemperature = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MinimumTemperature)(object)this;
                                hash = 14;
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, minimumTemperature.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 15:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MaximumTemperature maximumTemperature = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MaximumTemperature)(object)this;
                                hash = 15;
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, maximumTemperature.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 16:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLockRange temperatureLockRange = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLockRange)(object)this;
                                hash = 16;
                                // Seed 16 adds 1024 + 4 = 1028. The lock range double is hashed
                                // like the other temperature values, so the seed alone separates
                                // it from a minimum or maximum temperature with the same number.
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, temperatureLockRange.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 17:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CorrelatorIntegrationTime correlatorIntegrationTime = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CorrelatorIntegrationTime)(object)this;
                                hash = 17;
                                // Seed 17 adds 1088 + 4 = 1092 to the helper's hash of the
                                // integration time.
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, correlatorIntegrationTime.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 18:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DoorClosed doorClosed = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DoorClosed)(object)this;
                                hash = 18;
                                hash = -1640531527 + ((doorClosed._closed ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 19:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MotorDoorState motorDoorState = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MotorDoorState)(object)this;
                                hash = 19;
                                hash = -1640531527 + (motorDoorState.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 20:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PowerButtonReleased powerButtonReleased = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PowerButtonReleased)(object)this;
                                hash = 20;
                                // Seed 20 adds 1280 + 5 = 1285, so _released true gives 1286 and
                                // -1640530241.
                                hash = -1640531527 + ((powerButtonReleased._released ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 21:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CuvetteId cuvetteId = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CuvetteId)(object)this;
                                hash = 21;
                                hash = -1640531527 + (cuvetteId.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 22:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ControlClients controlClients = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ControlClients)(object)this;
                                hash = 22;
                                // The ControlClient array is handed whole to the F# generic helper
                                // with comp, which hashes arrays by their elements rather than by
                                // reference. Two arrays listing equal clients therefore hash
                                // alike, and the array is not dereferenced in this method.
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[]>(comp, controlClients.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 23:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IPAddress ipAddress = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IPAddress)(object)this;
                                hash = 23;
                                // This payload is hashed with its own parameterless GetHashCode,
                                // not through comp, and a null item counts as 0. A null IPAddress
                                // with seed 23 adds 1472 + 5 = 1477, giving -1640530050.
                                hash = -1640531527 + (((ipAddress.item == null) ? 0 : ipAddress.item.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 24:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.SubnetMask subnetMask = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.SubnetMask)(object)this;
                                hash = 24;
                                // Same null-as-0 rule as IPAddress. Seed 24 adds 1536 + 6 = 1542,
                                // so a null mask gives -1640529985.
                                hash = -1640531527 + (((subnetMask.item == null) ? 0 : subnetMask.item.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 25:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DHCPEnabled dhcpEnabled = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DHCPEnabled)(object)this;
                                hash = 25;
                                // Seed 25 adds 1600 + 6 = 1606, so DHCP enabled gives 1607 and
                                // -1640529920.
                                hash = -1640531527 + ((dhcpEnabled._enabled ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 26:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Port port = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Port)(object)this;
                                hash = 26;
                                // The port int is added directly. With item 100 the sum is 1664 +
                                // 6 + 100 = 1770, giving -1640529757.
                                hash = -1640531527 + (port.item + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 27:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CollectionEnabled collectionEnabled = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CollectionEnabled)(object)this;
                                hash = 27;
                                // Seed 27 adds 1728 + 6 = 1734, so collection enabled gives 1735
                                // and -1640529792.
                                hash = -1640531527 + ((collectionEnabled._enabled ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 28:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.USBExportEnabled usbExportEnabled = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.USBExportEnabled)(object)this;
                                hash = 28;
                                // Seed 28 adds 1792 + 7 = 1799 before the 1 or 0 of _enabled.
                                hash = -1640531527 + ((usbExportEnabled._enabled ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 29:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Configuration configuration = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Configuration)(object)this;
                                hash = 29;
                                // Configuration is the one case with two fields. The first step
                                // uses seed 29, adding 1856 + 7 = 1863 plus the hash of _config.
                                hash = -1640531527 + (configuration._config.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                // The second step runs the first step's full, usually negative,
                                // result through the shifts before adding _daemon's hash. << drops
                                // high bits and >> keeps the sign bit. The order matters: swapping
                                // these two lines would change the hash for the same value.
                                hash = -1640531527 + (configuration._daemon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 30:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.OpticalFiberSwitch opticalFiberSwitch = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.OpticalFiberSwitch)(object)this;
                                hash = 30;
                                hash = -1640531527 + (opticalFiberSwitch.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 31:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AlarmOutSwitchState alarmOutSwitchState = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AlarmOutSwitchState)(object)this;
                                hash = 31;
                                hash = -1640531527 + (alarmOutSwitchState.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 32:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporSensitivityLevel vaporSensitivityLevel = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporSensitivityLevel)(object)this;
                                hash = 32;
                                hash = -1640531527 + (vaporSensitivityLevel.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 33:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporDetected vaporDetected = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporDetected)(object)this;
                                hash = 33;
                                // Seed 33 adds 2112 + 8 = 2120, so vapor detected gives 2121 and
                                // -1640529406.
                                hash = -1640531527 + ((vaporDetected._detected ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 34:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IdleModeAllowed idleModeAllowed = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IdleModeAllowed)(object)this;
                                hash = 34;
                                hash = -1640531527 + ((idleModeAllowed._allowed ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 35:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AAOverride aaOverride = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AAOverride)(object)this;
                                hash = 35;
                                hash = -1640531527 + (aaOverride.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 36:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ConstantCurrentMode constantCurrentMode = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ConstantCurrentMode)(object)this;
                                hash = 36;
                                // The payload is the _constantCurrent boolean. Seed 36 adds 2304 +
                                // 9 = 2313.
                                hash = -1640531527 + ((constantCurrentMode._constantCurrent ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 37:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Leak leak = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Leak)(object)this;
                                hash = 37;
                                // F# represents None as null, so the option goes whole to the
                                // generic helper with comp instead of having a method called on
                                // it. A Some value is hashed through its LeaksDetected contents.
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected>>(comp, leak.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 38:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Comet comet = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Comet)(object)this;
                                hash = 38;
                                hash = -1640531527 + (comet.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 39:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpConnected pumpConnected = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpConnected)(object)this;
                                hash = 39;
                                // Seed 39 adds 2496 + 9 = 2505 before the 1 or 0 of _connected.
                                hash = -1640531527 + ((pumpConnected._connected ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 40:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpInitialized pumpInitialized = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpInitialized)(object)this;
                                hash = 40;
                                hash = -1640531527 + ((pumpInitialized._initialized ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 41:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpPower pumpPower = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PumpPower)(object)this;
                                hash = 41;
                                // The payload is converted to int by an explicit cast before
                                // mixing, so only what the cast yields counts. Seed 41 adds 2624 +
                                // 10 = 2634.
                                hash = -1640531527 + ((int)pumpPower.item + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 42:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FlowRatios flowRatios = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FlowRatios)(object)this;
                                hash = 42;
                                // The double array goes to the helper with comp, so flow ratio
                                // arrays hash by their element values. Seed 42 adds 2688 + 10 =
                                // 2698.
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, flowRatios.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 43:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FlowRate flowRate = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FlowRate)(object)this;
                                hash = 43;
                                // Seed 43 adds 2752 + 10 = 2762 to the helper's hash of the flow
                                // rate.
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, flowRate.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 44:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HighPressureLimit highPressureLimit = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HighPressureLimit)(object)this;
                                hash = 44;
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, highPressureLimit.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 45:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LowPressureLimit lowPressureLimit = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LowPressureLimit)(object)this;
                                hash = 45;
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, lowPressureLimit.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 46:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DlsAngleSwitch dlsAngleSwitch = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DlsAngleSwitch)(object)this;
                                hash = 46;
                                hash = -1640531527 + (dlsAngleSwitch.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 47:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeDistance electrodeDistance = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeDistance)(object)this;
                                hash = 47;
                                // Seed 47 adds 3008 + 11 = 3019. Electrode distance, area and
                                // phase factor share the double pattern and differ only by seed.
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, electrodeDistance.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 48:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeArea electrodeArea = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeArea)(object)this;
                                hash = 48;
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, electrodeArea.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 49:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsPhaseFactor elsPhaseFactor = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsPhaseFactor)(object)this;
                                hash = 49;
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, elsPhaseFactor.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 50:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationState pressurizationState = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationState)(object)this;
                                hash = 50;
                                hash = -1640531527 + (pressurizationState.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 51:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationHardwarePresent pressurizationHardwarePresent = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationHardwarePresent)(object)this;
                                hash = 51;
                                // This case reads a field named item rather than a named boolean
                                // such as _enabled, but maps it the same way to 1 or 0. Seed 51
                                // adds 3264 + 12 = 3276, so true gives 3277 and -1640528250.
                                hash = -1640531527 + ((pressurizationHardwarePresent.item ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 52:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationDuration pressurizationDuration = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationDuration)(object)this;
                                hash = 52;
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, pressurizationDuration.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 53:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.EquilibrationDuration equilibrationDuration = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.EquilibrationDuration)(object)this;
                                hash = 53;
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, equilibrationDuration.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 54:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LeakCheckDuration leakCheckDuration = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LeakCheckDuration)(object)this;
                                hash = 54;
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, leakCheckDuration.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 55:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureDropThreshold pressureDropThreshold = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureDropThreshold)(object)this;
                                hash = 55;
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, pressureDropThreshold.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 56:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HiResBias hiResBias = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HiResBias)(object)this;
                                hash = 56;
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, hiResBias.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 57:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureLocked pressureLocked = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureLocked)(object)this;
                                hash = 57;
                                // Seed 57 adds 3648 + 14 = 3662, so pressure locked gives 3663 and
                                // -1640527864.
                                hash = -1640531527 + ((pressureLocked._locked ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 58:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AutoInjectionCount autoInjectionCount = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AutoInjectionCount)(object)this;
                                hash = 58;
                                // The count is added as an int. With item 3 the sum is 3712 + 14 +
                                // 3 = 3729, giving -1640527798.
                                hash = -1640531527 + (autoInjectionCount.item + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 59:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsDetectorSaturated elsDetectorSaturated = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsDetectorSaturated)(object)this;
                                hash = 59;
                                // Seed 59 adds 3776 + 14 = 3790, so saturated gives 3791 and
                                // -1640527736.
                                hash = -1640531527 + ((elsDetectorSaturated.item ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 60:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FwCommunicationError fwCommunicationError = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FwCommunicationError)(object)this;
                                hash = 60;
                                // The optional string goes whole to the helper with comp, so None,
                                // which is null, needs no check here. Seed 60 adds 3840 + 15 =
                                // 3855.
                                hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, fwCommunicationError.item) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 61:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HplcConnectRunningState hplcConnectRunningState = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HplcConnectRunningState)(object)this;
                                hash = 61;
                                hash = -1640531527 + (hplcConnectRunningState.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 62:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellPosition wellPosition = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellPosition)(object)this;
                                hash = 62;
                                // Well position is hashed through its own GetHashCode(comp), like
                                // the other nested payloads. Seed 62 adds 3968 + 15 = 3983.
                                hash = -1640531527 + (wellPosition.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 63:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellCount wellCount = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellCount)(object)this;
                                hash = 63;
                                // The well count is hashed through GetHashCode(comp) rather than
                                // added as an int like AutoInjectionCount. Seed 63 adds 4032 + 15
                                // = 4047.
                                hash = -1640531527 + (wellCount.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        case 64:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StageMoving stageMoving = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StageMoving)(object)this;
                                hash = 64;
                                // Seed 64 adds 4096 + 16 = 4112, so stage moving gives 4113 and
                                // -1640527414.
                                hash = -1640531527 + ((stageMoving.item ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        // Tag 66 is the highest labelled case. Tag 65 has no label and is hashed
                        // by the default branch as the bare number 65.
                        case 66:
                            {
                                global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CameraPosition cameraPosition = (global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CameraPosition)(object)this;
                                hash = 66;
                                // Seed 66 adds 4224 + 16 = 4240 before the camera position's
                                // GetHashCode(comp) result.
                                hash = -1640531527 + (cameraPosition.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                    }
                }
                // Every path inside the null test returns before this point, so 0 results only
                // when that test fails.
                return 0;
            }
            /// <summary>
            /// Sealed override of Object.GetHashCode, so the case subclasses cannot replace it, and
            /// every instance, whatever its case, is hashed by the tag switch above. Dictionary,
            /// HashSet and other callers of the parameterless form get the same value as the
            /// comparer overload.
            /// </summary>
            public sealed override int GetHashCode()
            {
                // LanguagePrimitives.GenericEqualityComparer is F#'s structural equality comparer.
                // Passing it makes doubles, arrays, options and nested payloads hash by F#'s
                // generic rules.
                return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
        }
    }
}
