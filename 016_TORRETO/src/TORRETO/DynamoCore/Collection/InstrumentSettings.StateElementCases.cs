/*
 * Defines the payload-carrying cases of the StateElement union, numbered 2 through 22, and the
 * debugger proxy classes for DoorClosed and MotorDoorClosed. Each case class takes its values
 * through an internal constructor, passes its case number to the StateElement base constructor,
 * and keeps the values in readonly fields that a getter returns unchanged. The CompilationMapping
 * attribute on each getter records that same case number together with the field's position, and
 * FSharp.Core reflection uses those numbers to build a case or take one apart. Debugger attributes
 * hide the raw fields, take the one-line summary from __DebugDisplay and name a proxy type for the
 * expanded view.
 */
using System;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection;

#nullable enable
public static partial class InstrumentSettings
{
    public abstract partial class StateElement : global::System.IEquatable<StateElement>, global::System.Collections.IStructuralEquatable, global::System.IComparable<StateElement>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Case 2, holding a single bool. Serializable allows the runtime serializers to copy it
        /// field by field. DebuggerDisplay shows the text returned by __DebugDisplay without
        /// surrounding quotes, because of the nq specifier. DebuggerTypeProxy makes the debugger
        /// expand the named proxy class instead of this object's own members.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.NonDisposableCuvetteDebugTypeProxy))]
        public class NonDisposableCuvette : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            /// <summary>
            /// Hidden from the debugger so the value is listed once, through Item or the proxy, and
            /// not a second time as a raw field. It is internal so that proxy classes in this
            /// assembly can read it directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool item;

            /// <summary>
            /// Internal, so only code inside this assembly can create this case. Apart from the
            /// case number passed to the base, nothing here checks or changes the value, so either
            /// bool is accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NonDisposableCuvette(bool item) : base(2)
            {
                // The field is readonly, so this is the only place its value is set, and the
                // instance returns the same flag for its whole life.
                this.item = item;
            }

            /// <summary>
            /// These numbers mean case 2, field 0. FSharp.Core reflection uses them to pair this
            /// property with the case and with the constructor argument, so they stay equal to the
            /// value given to base and to the field's position.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool Item
            {
                // DebuggerNonUserCode makes the debugger step over this getter instead of stopping
                // inside it.
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 3, another single bool, laid out like case 2. Only the case number separates the
        /// two, so an instance of each holding true still belongs to a different case.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.AutoAttenuationEnabledDebugTypeProxy))]
        public class AutoAttenuationEnabled : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool item;

            /// <summary>
            /// Passes 3 to the base, the same number the attribute on Item records. Cases 2, 3 and
            /// 4 all carry one bool, so the payload type alone does not tell them apart.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AutoAttenuationEnabled(bool item) : base(3)
            {
                this.item = item;
            }

            /// <summary>
            /// Case 3, field 0. It is the only field of this case.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 4, holding a single bool, built and read in the same way as cases 2 and 3.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.AutoAttenuationRunningDebugTypeProxy))]
        public class AutoAttenuationRunning : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool item;

            /// <summary>
            /// Passes 4 to the base. If this number and the 4 in the attribute on Item were changed
            /// separately, reflection and the base class would disagree about which case this is.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AutoAttenuationRunning(bool item) : base(4)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 5, the first case in this file whose payload is a double and not a flag.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.AttenuationLevelDebugTypeProxy))]
        public class AttenuationLevel : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            /// <summary>
            /// The attribute is written here with its full Attribute suffix. C# treats this as the
            /// same DebuggerBrowsable attribute the other cases use, so the field is hidden in the
            /// same way.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly double item;

            /// <summary>
            /// The double is stored as given. NaN, infinities and negative numbers are kept,
            /// because neither this body nor the base call looks at the value. For example, -1.0 is
            /// stored and Item returns -1.0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AttenuationLevel(double item) : base(5)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public double Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 6 stores its bool in _enabled and exposes it as the lowercase property enabled, not
        /// Item, so callers read .enabled on this case.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.LaserEnabledDebugTypeProxy))]
        public class LaserEnabled : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool _enabled;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LaserEnabled(bool _enabled) : base(6)
            {
                // The parameter has the same name as the field, so this. is needed. Without it the
                // parameter would be assigned to itself, and the field would stay false for every
                // instance.
                this._enabled = _enabled;
            }

            /// <summary>
            /// Case 6, field 0. Reflection finds the property by these numbers and not by its name,
            /// so the name enabled makes no difference there.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool enabled
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _enabled;
                }
            }
        }

        /// <summary>
        /// Case 7, holding a single double. Like case 5, the value is not range-checked here.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.LaserPowerDebugTypeProxy))]
        public class LaserPower : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly double item;

            /// <summary>
            /// Passes 7 to the base, matching the attribute on Item below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LaserPower(double item) : base(7)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public double Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 8 uses the same _enabled and enabled naming as case 6, so code that reads the flag
        /// from either case uses .enabled in both.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.LaserDitherDebugTypeProxy))]
        public class LaserDither : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool _enabled;

            /// <summary>
            /// As in case 6, the parameter name hides the field inside this constructor, which is
            /// why the assignment goes through this.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LaserDither(bool _enabled) : base(8)
            {
                this._enabled = _enabled;
            }

            /// <summary>
            /// Case 8, field 0.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool enabled
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return _enabled;
                }
            }
        }

        /// <summary>
        /// Case 9, holding a single double, with the same layout as cases 5 and 7.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.TemperatureTargetDebugTypeProxy))]
        public class TemperatureTarget : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly double item;

            /// <summary>
            /// Passes 9 to the base. Any double is accepted, including NaN.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TemperatureTarget(double item) : base(9)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public double Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 10 is the only case in this file with two payload values, and both are doubles.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.TemperatureTargetWithRampRateDebugTypeProxy))]
        public class TemperatureTargetWithRampRate : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly double item1;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly double item2;

            /// <summary>
            /// Both arguments are positional and of the same type, so passing them in swapped order
            /// compiles and stores each value in the other field. Calling it with (a, b) makes
            /// Item1 return a and Item2 return b.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TemperatureTargetWithRampRate(double item1, double item2) : base(10)
            {
                // Each field is set from its own parameter, and neither depends on the other, so
                // the order of these two assignments does not affect the result.
                this.item1 = item1;
                this.item2 = item2;
            }

            /// <summary>
            /// Case 10, field 0. Reflection passes constructor arguments in this field order, so
            /// Item1 lines up with the first argument.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public double Item1
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item1;
                }
            }

            /// <summary>
            /// Case 10, field 1. This index places Item2 after Item1 when reflection takes the case
            /// apart or rebuilds it.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10, 1)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public double Item2
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item2;
                }
            }
        }

        /// <summary>
        /// Case 11, holding a single bool.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.TemperatureLockedDebugTypeProxy))]
        public class TemperatureLocked : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool item;

            /// <summary>
            /// Passes 11 to the base. The flag is stored unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TemperatureLocked(bool item) : base(11)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 11, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 12, holding a single double. Whatever value the caller gives is kept without
        /// conversion or rounding.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.DlsIntegrationTimeDebugTypeProxy))]
        public class DlsIntegrationTime : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly double item;

            /// <summary>
            /// Passes 12 to the base, matching the attribute on Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DlsIntegrationTime(double item) : base(12)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 12, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public double Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 13, holding a single bool.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.OpticalFiberExternalDebugTypeProxy))]
        public class OpticalFiberExternal : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool item;

            /// <summary>
            /// Passes 13 to the base, matching the attribute on Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal OpticalFiberExternal(bool item) : base(13)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 13, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 14, holding a single bool. Item returns exactly the flag the constructor received.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.AlarmOutPolarityDebugTypeProxy))]
        public class AlarmOutPolarity : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool item;

            /// <summary>
            /// Passes 14 to the base, matching the attribute on Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AlarmOutPolarity(bool item) : base(14)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 14, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 15, holding a single bool.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.ConstantCurrentModeDebugTypeProxy))]
        public class ConstantCurrentMode : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool item;

            /// <summary>
            /// Passes 15 to the base, matching the attribute on Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ConstantCurrentMode(bool item) : base(15)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 15, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 16 holds a DaemonTypes.DlsAngle instead of a primitive. The field keeps whatever
        /// was passed to the constructor, and Item returns it as it is.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.DlsAngleStateDebugTypeProxy))]
        public class DlsAngleState : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle item;

            /// <summary>
            /// Passes 16 to the base. The payload is not inspected here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DlsAngleState(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle item) : base(16)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 16, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 17 holds a DaemonTypes.PressureState. Its class name differs from the payload
        /// type's name, so the two do not clash inside this class.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.PressurizationStateDebugTypeProxy))]
        public class PressurizationState : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState item;

            /// <summary>
            /// Passes 17 to the base, matching the attribute on Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PressurizationState(global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState item) : base(17)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 17, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 18 carries one CuvetteId.yz value, which is stored and returned as passed.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.CuvetteDebugTypeProxy))]
        public class Cuvette : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz item;

            /// <summary>
            /// Passes 18 to the base, matching the attribute on Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal Cuvette(global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz item) : base(18)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 18, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 19, holding a single bool.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.PressureLockedDebugTypeProxy))]
        public class PressureLocked : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool item;

            /// <summary>
            /// Passes 19 to the base, matching the attribute on Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PressureLocked(bool item) : base(19)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 19, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 20, holding a single bool.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.ElsDetectorSaturatedDebugTypeProxy))]
        public class ElsDetectorSaturated : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool item;

            /// <summary>
            /// Passes 20 to the base, matching the attribute on Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ElsDetectorSaturated(bool item) : base(20)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 20, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 21, holding a single bool.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.StageMovingDebugTypeProxy))]
        public class StageMoving : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool item;

            /// <summary>
            /// Passes 21 to the base, matching the attribute on Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StageMoving(bool item) : base(21)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 21, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 22 has the same name as its payload type, PlateTypes.WellCount. Inside this class
        /// the short name WellCount would resolve to the case class itself, so the payload type is
        /// written with its full global:: path.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.WellCountDebugTypeProxy))]
        public class WellCount : global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly global::TORRETO.DynamoCore.Instrument.PlateTypes.WellCount item;

            /// <summary>
            /// Passes 22, the highest case number in this file, to the base.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal WellCount(global::TORRETO.DynamoCore.Instrument.PlateTypes.WellCount item) : base(22)
            {
                this.item = item;
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 22, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public global::TORRETO.DynamoCore.Instrument.PlateTypes.WellCount Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Debugger view for DoorClosed. The debugger builds one of these from the instance being
        /// inspected and lists its public members, so the expanded view shows a single Item entry.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class DoorClosedDebugTypeProxy
        {
            /// <summary>
            /// Hidden so the expanded view does not list the wrapped instance again next to Item.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.DoorClosed _obj;

            /// <summary>
            /// A public constructor that takes the inspected type is the shape the debugger needs
            /// in order to create a proxy named by DebuggerTypeProxy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public DoorClosedDebugTypeProxy(global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.DoorClosed obj)
            {
                _obj = obj;
            }

            /// <summary>
            /// Case 0, field 0, the numbers of the DoorClosed payload this property mirrors.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            public bool Item
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // Reads the internal item field of DoorClosed directly. This compiles because
                    // the proxy is in the same assembly.
                    return _obj.item;
                }
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal partial class MotorDoorClosedDebugTypeProxy
        {
            /// <summary>
            /// Holds the MotorDoorClosed instance being viewed. It is hidden, so the debugger lists
            /// only the proxy's own visible members.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::TORRETO.DynamoCore.Collection.InstrumentSettings.StateElement.MotorDoorClosed _obj;
        }
    }
}
