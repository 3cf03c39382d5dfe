/*
 * Defines a run of cases of the nested Change union inside Messages. Each case is a small class
 * deriving from Change that carries one or two payload values describing a change to attenuation,
 * temperature, door, power button, cuvette, network, export or daemon configuration state. Each
 * case constructor passes a fixed integer to the Change base constructor, and that integer equals
 * the case number in the case's CompilationMapping attributes, running from 7 for
 * AttenuationLowerTarget through 29 for Configuration. Payloads sit in readonly fields hidden from
 * the debugger and are read through get-only properties, so a case value never changes after
 * construction.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;

namespace TORRETO.DynamoCore.Instrument.State
{
    public static partial class Messages
    {
        public partial class Change : IEquatable<Change>, IStructuralEquatable, IComparable<Change>, IComparable,
            IStructuralComparable
        {
            public partial class AttenuationLevel : Change
            {
                /// <summary>
                /// CompilationMapping with SourceConstructFlags.Field marks Item as field 0 of
                /// union case 6. This places AttenuationLevel directly before
                /// AttenuationLowerTarget, which is case 7, in case order, and code that reads F#
                /// union metadata by reflection depends on these numbers.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                [DebuggerNonUserCode]
                public double Item
                {
                    // The getter only reads the stored double, so every call on the same instance
                    // returns the same value.
                    [DebuggerNonUserCode] get => item;
                }
            }

            /// <summary>
            /// SpecialName, Serializable and the two debugger attributes repeat on every case class
            /// below. DebuggerDisplay evaluates __DebugDisplay() with nq, so the debugger shows
            /// that string without surrounding quotes. DebuggerTypeProxy makes the debugger's
            /// expanded view use the named proxy type instead of the raw fields.
            /// </summary>
            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(AttenuationLowerTargetDebugTypeProxy))]
            public class AttenuationLowerTarget : Change
            {
                /// <summary>
                /// Marking the field never-browsable keeps it out of debugger views, so the payload
                /// shows only through the property or the proxy. Because it is readonly, only the
                /// constructor can assign it.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly int item;

                /// <summary>
                /// The constructor is internal, so code outside this assembly cannot build the case
                /// directly. The 7 passed to base must stay equal to the case number 7 in the
                /// CompilationMapping attribute below, because both identify this case and no other
                /// case in this file uses 7.
                /// </summary>
                [DebuggerNonUserCode]
                internal AttenuationLowerTarget(int item) : base(7)
                {
                    this.item = item;
                }

                /// <summary>
                /// Field 7, position 0 marks the int as the first and only field of case 7.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                [DebuggerNonUserCode]
                public int Item
                {
                    // Returns the int exactly as it was passed in. No range check happens in this
                    // class, so any int value, including a negative one, is carried through.
                    [DebuggerNonUserCode] get => item;
                }
            }

            /// <summary>
            /// Has the same shape as AttenuationLowerTarget, with an int payload, but uses tag 8.
            /// The two classes are distinct types, so a value of one is never an instance of the
            /// other.
            /// </summary>
            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(AttenuationLowerThresholdDebugTypeProxy))]
            public class AttenuationLowerThreshold : Change
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly int item;

                [DebuggerNonUserCode]
                internal AttenuationLowerThreshold(int item) : base(8)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
                [DebuggerNonUserCode]
                public int Item
                {
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(AttenuationUpperTargetDebugTypeProxy))]
            public class AttenuationUpperTarget : Change
            {
                /// <summary>
                /// Like the lower pair, the upper attenuation cases hold one int each. They use
                /// tags 9 and 10, in the same target-then-threshold order.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly int item;

                [DebuggerNonUserCode]
                internal AttenuationUpperTarget(int item) : base(9)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
                [DebuggerNonUserCode]
                public int Item
                {
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(AttenuationUpperThresholdDebugTypeProxy))]
            public class AttenuationUpperThreshold : Change
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly int item;

                /// <summary>
                /// Tag 10 follows 9 for AttenuationUpperTarget. The tags in this file run without
                /// gaps from 7 to 29.
                /// </summary>
                [DebuggerNonUserCode]
                internal AttenuationUpperThreshold(int item) : base(10)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
                [DebuggerNonUserCode]
                public int Item
                {
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(TemperatureTargetDebugTypeProxy))]
            public class TemperatureTarget : Change
            {
                /// <summary>
                /// From this case on, the temperature and timing payloads are doubles rather than
                /// ints. NaN and infinities are accepted here unchanged, because the constructor
                /// only assigns the value.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly double item;

                [DebuggerNonUserCode]
                internal TemperatureTarget(double item) : base(11)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
                [DebuggerNonUserCode]
                public double Item
                {
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(TemperatureRampRateDebugTypeProxy))]
            public class TemperatureRampRate : Change
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly double item;

                /// <summary>
                /// Tag 12 places the ramp-rate case right after TemperatureTarget in case order.
                /// </summary>
                [DebuggerNonUserCode]
                internal TemperatureRampRate(double item) : base(12)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
                [DebuggerNonUserCode]
                public double Item
                {
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(TemperatureLockedDebugTypeProxy))]
            public class TemperatureLocked : Change
            {
                /// <summary>
                /// The bool payload has its own field name, so the public property is called locked
                /// instead of Item. The constructor parameter and backing field keep the leading
                /// underscore.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly bool _locked;

                [DebuggerNonUserCode]
                internal TemperatureLocked(bool _locked) : base(13)
                {
                    this._locked = _locked;
                }

                /// <summary>
                /// The payload is reached through the property named locked, and its Field mapping
                /// still uses case 13, position 0, like the Item-based cases.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
                [DebuggerNonUserCode]
                public bool locked
                {
                    [DebuggerNonUserCode] get => _locked;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(MinimumTemperatureDebugTypeProxy))]
            public class MinimumTemperature : Change
            {
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly double item;

                /// <summary>
                /// DebuggerNonUserCodeAttribute is the same attribute as DebuggerNonUserCode
                /// written with its full name. Either way the debugger steps over this constructor
                /// unless Just My Code is turned off.
                /// </summary>
                [DebuggerNonUserCodeAttribute]
                internal MinimumTemperature(double item) : base(14)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
                [DebuggerNonUserCode]
                public double Item
                {
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(MaximumTemperatureDebugTypeProxy))]
            public class MaximumTemperature : Change
            {
                /// <summary>
                /// MaximumTemperature mirrors MinimumTemperature, with a double payload and the
                /// next tag, 15. No check here ensures that a minimum and a maximum sent separately
                /// are in order.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly double item;

                [DebuggerNonUserCodeAttribute]
                internal MaximumTemperature(double item) : base(15)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
                [DebuggerNonUserCode]
                public double Item
                {
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(TemperatureLockRangeDebugTypeProxy))]
            public class TemperatureLockRange : Change
            {
                /// <summary>
                /// TemperatureLockRange stores one double. It is not tied to TemperatureLocked in
                /// this class, so each can be sent without the other.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly double item;

                [DebuggerNonUserCodeAttribute]
                internal TemperatureLockRange(double item) : base(16)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
                [DebuggerNonUserCode]
                public double Item
                {
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(CorrelatorIntegrationTimeDebugTypeProxy))]
            public class CorrelatorIntegrationTime : Change
            {
                /// <summary>
                /// CorrelatorIntegrationTime holds a double with tag 17. The unit of the value is
                /// not fixed by anything in this class.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly double item;

                [DebuggerNonUserCodeAttribute]
                internal CorrelatorIntegrationTime(double item) : base(17)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
                [DebuggerNonUserCode]
                public double Item
                {
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(DoorClosedDebugTypeProxy))]
            public class DoorClosed : Change
            {
                /// <summary>
                /// Like TemperatureLocked, this named bool field becomes a property called closed.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly bool _closed;

                [DebuggerNonUserCodeAttribute]
                internal DoorClosed(bool _closed) : base(18)
                {
                    this._closed = _closed;
                }

                [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
                [DebuggerNonUserCode]
                public bool closed
                {
                    [DebuggerNonUserCode] get => _closed;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(MotorDoorStateDebugTypeProxy))]
            public class MotorDoorState : Change
            {
                /// <summary>
                /// The payload type is written as PlateTypes.MotorDoorState. Inside Change, the
                /// simple name MotorDoorState resolves to this nested case class itself, so a field
                /// of that name would point back at the case type.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly PlateTypes.MotorDoorState item;

                [DebuggerNonUserCodeAttribute]
                internal MotorDoorState(PlateTypes.MotorDoorState item) : base(19)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
                [DebuggerNonUserCode]
                public PlateTypes.MotorDoorState Item
                {
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(PowerButtonReleasedDebugTypeProxy))]
            public class PowerButtonReleased : Change
            {
                /// <summary>
                /// PowerButtonReleased carries a single bool with tag 20. A false payload is still
                /// a full change value, not a missing one.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly bool _released;

                [DebuggerNonUserCodeAttribute]
                internal PowerButtonReleased(bool _released) : base(20)
                {
                    this._released = _released;
                }

                [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
                [DebuggerNonUserCode]
                public bool released
                {
                    [DebuggerNonUserCode] get => _released;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(CuvetteIdDebugTypeProxy))]
            public class CuvetteId : Change
            {
                /// <summary>
                /// The full namespace path is needed here for the same reason as with
                /// MotorDoorState. Inside Change, the name CuvetteId refers to this case class, so
                /// the payload type TORRETO.DynamoCore.Instrument.State.CuvetteId.yz has to be
                /// named from the namespace root.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly TORRETO.DynamoCore.Instrument.State.CuvetteId.yz item;

                [DebuggerNonUserCode]
                internal CuvetteId(TORRETO.DynamoCore.Instrument.State.CuvetteId.yz item) : base(21)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 21, 0)]
                [DebuggerNonUserCode]
                public TORRETO.DynamoCore.Instrument.State.CuvetteId.yz Item
                {
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(ControlClientsDebugTypeProxy))]
            public class ControlClients : Change
            {
                /// <summary>
                /// The field holds the reference to the caller's array, and readonly fixes only
                /// that reference. Elements can still be changed through any other reference to the
                /// same array.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly DaemonTypes.ControlClient[] item;

                [DebuggerNonUserCodeAttribute]
                internal ControlClients(DaemonTypes.ControlClient[] item) : base(22)
                {
                    // No copy is made, so the case shares its array with whoever built it. An
                    // empty array is stored as given.
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
                [DebuggerNonUserCode]
                public DaemonTypes.ControlClient[] Item
                {
                    // The getter hands back the same array object that the constructor received,
                    // so a change made to its elements through this property is visible to every
                    // holder of the case.
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(IPAddressDebugTypeProxy))]
            public class IPAddress : Change
            {
                /// <summary>
                /// The address is kept as a plain string. It is not parsed or validated here, so
                /// malformed text or null passes through unchanged.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCodeAttribute]
                internal IPAddress(string item) : base(23)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 23, 0)]
                [DebuggerNonUserCode]
                public string Item
                {
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(SubnetMaskDebugTypeProxy))]
            public class SubnetMask : Change
            {
                /// <summary>
                /// SubnetMask also holds an unparsed string, and nothing in this class checks that
                /// it agrees with the IPAddress case.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly string item;

                [DebuggerNonUserCodeAttribute]
                internal SubnetMask(string item) : base(24)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 24, 0)]
                [DebuggerNonUserCode]
                public string Item
                {
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(DHCPEnabledDebugTypeProxy))]
            public class DHCPEnabled : Change
            {
                /// <summary>
                /// DHCPEnabled, CollectionEnabled and USBExportEnabled each name their bool
                /// enabled. They remain separate types, told apart by tags 25, 27 and 28.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly bool _enabled;

                [DebuggerNonUserCodeAttribute]
                internal DHCPEnabled(bool _enabled) : base(25)
                {
                    this._enabled = _enabled;
                }

                [CompilationMapping(SourceConstructFlags.Field, 25, 0)]
                [DebuggerNonUserCode]
                public bool enabled
                {
                    [DebuggerNonUserCode] get => _enabled;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(PortDebugTypeProxy))]
            public class Port : Change
            {
                /// <summary>
                /// Port keeps a raw int. Values outside the usual port range, such as 0, negatives
                /// or numbers above 65535, are not rejected here.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly int item;

                [DebuggerNonUserCodeAttribute]
                internal Port(int item) : base(26)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 26, 0)]
                [DebuggerNonUserCode]
                public int Item
                {
                    [DebuggerNonUserCode] get => item;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(CollectionEnabledDebugTypeProxy))]
            public class CollectionEnabled : Change
            {
                /// <summary>
                /// CollectionEnabled has the same shape as DHCPEnabled but a different tag, 27, so
                /// the two never compare as the same case.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly bool _enabled;

                [DebuggerNonUserCodeAttribute]
                internal CollectionEnabled(bool _enabled) : base(27)
                {
                    this._enabled = _enabled;
                }

                [CompilationMapping(SourceConstructFlags.Field, 27, 0)]
                [DebuggerNonUserCode]
                public bool enabled
                {
                    [DebuggerNonUserCode] get => _enabled;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(USBExportEnabledDebugTypeProxy))]
            public class USBExportEnabled : Change
            {
                /// <summary>
                /// USBExportEnabled uses tag 28, the last single-field case before Configuration.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)] internal readonly bool _enabled;

                [DebuggerNonUserCodeAttribute]
                internal USBExportEnabled(bool _enabled) : base(28)
                {
                    this._enabled = _enabled;
                }

                [CompilationMapping(SourceConstructFlags.Field, 28, 0)]
                [DebuggerNonUserCode]
                public bool enabled
                {
                    [DebuggerNonUserCode] get => _enabled;
                }
            }

            [SpecialName]
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [DebuggerTypeProxy(typeof(ConfigurationDebugTypeProxy))]
            public class Configuration : Change
            {
                /// <summary>
                /// Configuration is the only case in this file with two fields. The daemon
                /// identifies which daemon the config belongs to.
                /// </summary>
                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly DaemonTypes.DaemonType _daemon;

                [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                internal readonly DaemonTypes.DaemonConfig _config;

                /// <summary>
                /// Both values must be supplied together, and tag 29 is shared by both Field
                /// mappings below.
                /// </summary>
                [DebuggerNonUserCodeAttribute]
                internal Configuration(DaemonTypes.DaemonType _daemon, DaemonTypes.DaemonConfig _config) : base(29)
                {
                    // The two assignments are independent, and each readonly field is set exactly
                    // once here.
                    this._daemon = _daemon;
                    this._config = _config;
                }

                /// <summary>
                /// Position 0 of case 29 is the daemon, matching its first place in the
                /// constructor's parameter list.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 29, 0)]
                [DebuggerNonUserCode]
                public DaemonTypes.DaemonType daemon
                {
                    [DebuggerNonUserCode] get => _daemon;
                }

                /// <summary>
                /// Position 1 of case 29 is the config. Swapping the order of the fields would
                /// require changing these position numbers to match.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 29, 1)]
                [DebuggerNonUserCode]
                public DaemonTypes.DaemonConfig config
                {
                    // Returns the config that was stored alongside daemon. Like the other getters,
                    // it performs no lookup or transformation.
                    [DebuggerNonUserCode] get => _config;
                }
            }
        }
    }
}
