/*
 * Builds the case values of the Change message type and tests which case a value holds. Each case
 * has a static New factory that builds the matching nested case object around its payload. Most
 * cases also have an Is property, which compares the shared Tag with a fixed number. The
 * CompilationMapping attribute on each factory gives it a FSharp.Core union case index, and that
 * index equals the number its Is property tests, running from 0 for StartingUp up to 38. The base
 * constructor is internal, so code outside the assembly gets values only through the factories or
 * the one shared static instance.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.State
{
    public static partial class Messages
    {
        public partial class Change : IEquatable<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>, global::System.Collections.IStructuralEquatable, IComparable<global::TORRETO.DynamoCore.Instrument.State.Messages.Change>, IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// One shared instance stands for the IgnoreChange case, built with tag 65, so every
            /// use of that case refers to this same object instead of allocating a new one. It is
            /// static readonly, so it is created once with the class and can never be replaced. The
            /// debugger attribute keeps it out of variable windows.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly global::TORRETO.DynamoCore.Instrument.State.Messages.Change _unique_IgnoreChange = new global::TORRETO.DynamoCore.Instrument.State.Messages.Change(65);

            /// <summary>
            /// DynamicDependency tells the .NET trimmer that whenever this constructor is kept, the
            /// public and non-public fields, properties and nested types of Change must be kept
            /// too. Without it, trimming could remove the nested case types that the factories
            /// below instantiate and that reflection over the union depends on.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
            [DebuggerNonUserCode]
            internal Change(int _tag)
            {
                // The tag is stored once at construction and is what every Is property below reads
                // back through Tag. A wrong value here would make a value answer true to the wrong
                // Is test. The number 65 used for the shared instance above is one such stored
                // tag.
                this._tag = _tag;
            }

            /// <summary>
            /// Index 0 in CompilationMapping and the Tag == 0 test in IsStartingUp below use the
            /// same number. If the case order is changed, both must move together, or FSharp.Core
            /// reflection and the Is property will disagree about which case a value is.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewStartingUp(bool _starting)
            {
                // The flag is handed straight to the StartingUp case object. Either boolean value
                // is accepted, and no check is made here.
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StartingUp(_starting);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStartingUp
            {
                // DebuggerNonUserCode on the getter makes the debugger step over it, and
                // DebuggerBrowsable Never on the property hides it from watch windows. This
                // pattern is repeated on every Is property in this class.
                [DebuggerNonUserCode]
                get
                {
                    // The test is a plain integer comparison with no type check or cast. A value
                    // built through NewStartingUp answers true here, and every other case answers
                    // false, as long as the stored tag matches the case index.
                    return Tag == 0;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewStartupFailed(bool _failed)
            {
                // Case 1 wraps a flag named for failure. The factory passes the flag on unchanged,
                // so false as well as true produces a StartupFailed value. Callers must therefore
                // read the payload, not just IsStartupFailed, to know whether a failure happened.
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.StartupFailed(_failed);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStartupFailed
            {
                [DebuggerNonUserCode]
                get
                {
                    // True only for tag 1. Being a StartupFailed value says nothing about the flag
                    // it carries.
                    return Tag == 1;
                }
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewLaserEnabled(bool _enabled)
            {
                // Case 2 carries the enabled flag as its only payload. As with every bool case
                // here, both values produce the same case; only the payload differs.
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserEnabled(_enabled);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLaserEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }

            /// <summary>
            /// Case 3 carries a double. The factory does no range check, so negative values, NaN or
            /// infinities reach the case object as given.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewLaserPower(double item)
            {
                // Builds the LaserPower case around the given power value without any conversion
                // or rounding.
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserPower(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLaserPower
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 3;
                }
            }

            /// <summary>
            /// Case 4 is a bool case for dither. It is kept separate from LaserEnabled at case 2,
            /// so each has its own tag and its own Is test.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewLaserDitherEnabled(bool _enabled)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LaserDitherEnabled(_enabled);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLaserDitherEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 4;
                }
            }

            /// <summary>
            /// Case 5 takes an AutoAttenuationState value from this same Messages class rather than
            /// a primitive. Whatever that type allows, including null if it is a reference type, is
            /// passed on unchecked.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewAttenuationAutoState(global::TORRETO.DynamoCore.Instrument.State.Messages.AutoAttenuationState item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationAutoState(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAttenuationAutoState
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tag 5 identifies the auto state case, which is a different case from the
                    // attenuation level at tag 6 even though both concern attenuation.
                    return Tag == 5;
                }
            }

            /// <summary>
            /// Case 6 carries the attenuation level as a double. Cases 7 to 10 that follow carry
            /// ints instead.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewAttenuationLevel(double item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLevel(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAttenuationLevel
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 6;
                }
            }

            /// <summary>
            /// Cases 7 through 10 each carry one int: lower target, lower threshold, upper target
            /// and upper threshold. They share a payload type and differ only in tag, so the Is
            /// properties are the only way to tell them apart without type tests.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewAttenuationLowerTarget(int item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerTarget(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAttenuationLowerTarget
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 7;
                }
            }

            /// <summary>
            /// Case 8 takes the lower threshold as an int. Any int, including negative values, is
            /// accepted unchanged.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewAttenuationLowerThreshold(int item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationLowerThreshold(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAttenuationLowerThreshold
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 8;
                }
            }

            /// <summary>
            /// Case 9 is the upper counterpart of case 7. The factory does not compare it with the
            /// lower target, so a value lower than the lower target can still be built.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewAttenuationUpperTarget(int item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperTarget(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAttenuationUpperTarget
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 9;
                }
            }

            /// <summary>
            /// Case 10 is the upper counterpart of case 8. There is no ordering check against the
            /// lower threshold at this point.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewAttenuationUpperThreshold(int item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AttenuationUpperThreshold(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAttenuationUpperThreshold
            {
                [DebuggerNonUserCode]
                get
                {
                    // Checks for tag 10, the last of the four int attenuation cases.
                    return Tag == 10;
                }
            }

            /// <summary>
            /// Case 11 takes a temperature target as a double. No check against the minimum and
            /// maximum temperature cases at 14 and 15 happens here.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewTemperatureTarget(double item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureTarget(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTemperatureTarget
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 11;
                }
            }

            /// <summary>
            /// Case 12 carries the ramp rate as a double. Zero or negative rates are not rejected
            /// by the factory.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewTemperatureRampRate(double item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureRampRate(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTemperatureRampRate
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 12;
                }
            }

            /// <summary>
            /// Case 13 carries a lock flag for temperature, a bool payload like the other flag
            /// cases.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewTemperatureLocked(bool _locked)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLocked(_locked);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTemperatureLocked
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 13;
                }
            }

            /// <summary>
            /// Case 14 carries a minimum temperature. It is a separate message from the maximum at
            /// case 15, so a single Change value never holds both bounds.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewMinimumTemperature(double item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MinimumTemperature(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMinimumTemperature
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 14;
                }
            }

            /// <summary>
            /// Case 15 carries the maximum temperature as a double, with no check against the
            /// minimum.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewMaximumTemperature(double item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MaximumTemperature(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMaximumTemperature
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 15;
                }
            }

            /// <summary>
            /// Case 16 carries the lock range as a double, passed on as given.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewTemperatureLockRange(double item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.TemperatureLockRange(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTemperatureLockRange
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 16;
                }
            }

            /// <summary>
            /// Case 17 carries the correlator integration time as a double. A zero or negative time
            /// is not filtered out here.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewCorrelatorIntegrationTime(double item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CorrelatorIntegrationTime(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsCorrelatorIntegrationTime
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 17;
                }
            }

            /// <summary>
            /// Case 18 carries a closed flag for the door. The motorised door's state is a separate
            /// case at 19 with its own type.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewDoorClosed(bool _closed)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DoorClosed(_closed);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsDoorClosed
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 18;
                }
            }

            /// <summary>
            /// Case 19 takes a MotorDoorState from the PlateTypes namespace, not from Messages. Its
            /// payload type lives outside this namespace, unlike most cases here.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewMotorDoorState(global::TORRETO.DynamoCore.Instrument.PlateTypes.MotorDoorState item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.MotorDoorState(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMotorDoorState
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 19;
                }
            }

            /// <summary>
            /// Case 20 carries a released flag for the power button.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewPowerButtonReleased(bool _released)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PowerButtonReleased(_released);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsPowerButtonReleased
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 20;
                }
            }

            /// <summary>
            /// Case 21 takes a value of the type yz nested in CuvetteId. The factory forwards it
            /// unchanged to the CuvetteId case object.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewCuvetteId(global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CuvetteId(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsCuvetteId
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 21;
                }
            }

            /// <summary>
            /// Case 22 takes an array of ControlClient. The factory accepts any array, including an
            /// empty one or null, and passes the reference to the case constructor without
            /// inspecting it.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewControlClients(global::TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[] item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ControlClients(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsControlClients
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 22;
                }
            }

            /// <summary>
            /// Case 23 carries the address as a plain string. No parsing or format check happens in
            /// the factory, so an empty or malformed string is accepted.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewIPAddress(string item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IPAddress(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsIPAddress
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 23;
                }
            }

            /// <summary>
            /// Case 24 carries the subnet mask as a string, also without validation. Callers that
            /// need a well-formed mask must check it before building this case.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 24)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewSubnetMask(string item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.SubnetMask(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSubnetMask
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 24;
                }
            }

            /// <summary>
            /// Case 25 carries the DHCP flag as a bool payload.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 25)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewDHCPEnabled(bool _enabled)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DHCPEnabled(_enabled);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsDHCPEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 25;
                }
            }

            /// <summary>
            /// Case 26 carries the port as an int. The factory does not restrict it to the 0 to
            /// 65535 range used for TCP and UDP ports.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 26)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewPort(int item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Port(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsPort
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 26;
                }
            }

            /// <summary>
            /// Case 27 carries the collection enabled flag.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 27)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewCollectionEnabled(bool _enabled)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.CollectionEnabled(_enabled);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsCollectionEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 27;
                }
            }

            /// <summary>
            /// Case 28 carries the USB export enabled flag.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 28)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewUSBExportEnabled(bool _enabled)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.USBExportEnabled(_enabled);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsUSBExportEnabled
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 28;
                }
            }

            /// <summary>
            /// Case 29 is the only factory in this class with two payload values. It pairs a
            /// DaemonType with its DaemonConfig, and both are forwarded in that order to the
            /// Configuration case constructor.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 29)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewConfiguration(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType _daemon, global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig _config)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Configuration(_daemon, _config);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsConfiguration
            {
                [DebuggerNonUserCode]
                get
                {
                    // The test checks only the tag. It does not tell which daemon the
                    // configuration is for; that is in the first payload value.
                    return Tag == 29;
                }
            }

            /// <summary>
            /// Case 30 takes an OpticalFiberState from DaemonTypes, forwarded unchanged.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 30)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewOpticalFiberSwitch(global::TORRETO.DynamoCore.Daemon.DaemonTypes.OpticalFiberState item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.OpticalFiberSwitch(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsOpticalFiberSwitch
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 30;
                }
            }

            /// <summary>
            /// Case 31 takes an AlarmOutSwitchState from DaemonTypes.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 31)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewAlarmOutSwitchState(global::TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AlarmOutSwitchState(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAlarmOutSwitchState
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 31;
                }
            }

            /// <summary>
            /// Case 32 takes a VaporSensitivity level. Case 33 then reports whether vapor was
            /// detected, as a separate message.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 32)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewVaporSensitivityLevel(global::TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporSensitivityLevel(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsVaporSensitivityLevel
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 32;
                }
            }

            /// <summary>
            /// Case 33 carries the vapor detected flag. A false payload still yields a
            /// VaporDetected case, so consumers must read the payload to learn whether vapor was
            /// actually detected.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 33)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewVaporDetected(bool _detected)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.VaporDetected(_detected);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsVaporDetected
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 33;
                }
            }

            /// <summary>
            /// Case 34 carries the idle mode allowed flag.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 34)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewIdleModeAllowed(bool _allowed)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.IdleModeAllowed(_allowed);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsIdleModeAllowed
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 34;
                }
            }

            /// <summary>
            /// Case 35 takes an AutoAttenuationOverride from DaemonTypes. This case is separate
            /// from the auto state case at tag 5.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 35)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewAAOverride(global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AAOverride(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAAOverride
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 35;
                }
            }

            /// <summary>
            /// Case 36 carries the constant current flag. False selects the other mode while
            /// keeping the same case.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 36)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewConstantCurrentMode(bool _constantCurrent)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ConstantCurrentMode(_constantCurrent);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsConstantCurrentMode
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 36;
                }
            }

            /// <summary>
            /// Case 37 takes an FSharpOption of LeaksDetected. In FSharp.Core the None option is
            /// represented by null, so passing null here builds a Leak case that holds no leak
            /// details rather than failing.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 37)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewLeak(FSharpOption<global::TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected> item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Leak(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLeak
            {
                [DebuggerNonUserCode]
                get
                {
                    // Tag 37 marks a Leak value whether its option holds LeaksDetected or is None.
                    // IsLeak alone therefore does not mean a leak was found.
                    return Tag == 37;
                }
            }

            /// <summary>
            /// Case 38 takes a Comet value from this same Messages class, forwarding it as the
            /// single payload of the Comet case object.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 38)]
            public static global::TORRETO.DynamoCore.Instrument.State.Messages.Change NewComet(global::TORRETO.DynamoCore.Instrument.State.Messages.Comet item)
            {
                return new global::TORRETO.DynamoCore.Instrument.State.Messages.Change.Comet(item);
            }
        }
    }
}
