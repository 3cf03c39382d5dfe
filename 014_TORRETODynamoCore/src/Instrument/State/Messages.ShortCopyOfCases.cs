/*
 * Defines a run of Change cases, each carrying exactly one value: an angle, a pressure state, a
 * distance, area, factor or duration as a double, a flag, a count, or an optional string. Every
 * case keeps its value in an internal readonly field and exposes it through a get-only property,
 * so a message cannot be altered after it is built. The CompilationMapping attributes give each
 * case its F# union tag, 45 through 59 in declaration order, and mark the property as field 0 of
 * that case, which F# reflection reads to map the class back to its union case.
 */
namespace TORRETO.DynamoCore.Instrument.State
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using Microsoft.FSharp.Core;
    using TORRETO.DynamoCore.Daemon;

    /// <summary>A module holding all the state machine message types</summary>
    public static partial class Messages
    {
        /// <summary>State machine change messages, defines events that trigger or indicate changes in the state machine. Returns from commands or errors.</summary>
        public abstract partial class Change : IEquatable<Change>, IStructuralEquatable, IComparable<Change>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The debugger shows the case through the instance's __DebugDisplay method, with nq
            /// dropping the quotes around the text; Serializable lets the case and its stored field
            /// take part in runtime serialization.
            /// </summary>
            [global::System.Serializable, DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class DlsAngleSwitch : Change
            {
                /// <summary>
                /// Readonly, so it can only be assigned when the case is constructed; internal
                /// access lets code in this assembly read it directly instead of through Item.
                /// </summary>
                internal readonly DaemonTypes.DlsAngle item;

                /// <summary>
                /// Variant number 45 and sequence number 0 say this property is the first and only
                /// field of union case 45.
                /// </summary>
                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 45, 0)]
                public DaemonTypes.DlsAngle Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            [global::System.Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class ElectrodeDistance : Change
            {
                internal readonly double item;

                /// <summary>
                /// Tag 46 follows directly after DlsAngleSwitch; keeping the tags in step with
                /// declaration order matters because F# reflection and comparison over Change use
                /// them to identify and order cases.
                /// </summary>
                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 46, 0)]
                public double Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            [global::System.Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class ElectrodeArea : Change
            {
                /// <summary>
                /// Stores the double exactly as supplied; nothing in this type bounds or converts
                /// it.
                /// </summary>
                internal readonly double item;

                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 47, 0)]
                public double Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            [global::System.Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class ElsPhaseFactor : Change
            {
                internal readonly double item;

                /// <summary>
                /// Tag 48, field 0.
                /// </summary>
                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 48, 0)]
                public double Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            [global::System.Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class PressurizationState : Change
            {
                /// <summary>
                /// Holds a DaemonTypes.PressureState value, so this case reports a pressure state
                /// rather than a number.
                /// </summary>
                internal readonly DaemonTypes.PressureState item;

                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 49, 0)]
                public DaemonTypes.PressureState Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            [global::System.Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class PressurizationHardwarePresent : Change
            {
                /// <summary>
                /// A plain bool; the case is the same shape as ElsDetectorSaturated but carries a
                /// different tag (50 against 58), which is what tells the two messages apart.
                /// </summary>
                internal readonly bool item;

                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 50, 0)]
                public bool Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            [global::System.Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class PressurizationDuration : Change
            {
                /// <summary>
                /// Like the other duration cases, this one carries a double; its tag, 51, is what
                /// tells it apart from EquilibrationDuration (52) and LeakCheckDuration (53).
                /// </summary>
                internal readonly double item;

                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 51, 0)]
                public double Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            [global::System.Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class EquilibrationDuration : Change
            {
                internal readonly double item;

                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 52, 0)]
                public double Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            [global::System.Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class LeakCheckDuration : Change
            {
                internal readonly double item;

                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 53, 0)]
                public double Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            [global::System.Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class PressureDropThreshold : Change
            {
                /// <summary>
                /// Tag 54; the double is carried as given, with no unit conversion here.
                /// </summary>
                internal readonly double item;

                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 54, 0)]
                public double Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            [global::System.Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class HiResBias : Change
            {
                internal readonly double item;

                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 55, 0)]
                public double Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            [global::System.Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class PressureLocked : Change
            {
                /// <summary>
                /// This case names its field _locked rather than item, so callers read it through
                /// the locked property instead of Item.
                /// </summary>
                internal readonly bool _locked;

                /// <summary>
                /// Despite the different property name, the mapping is still tag 56, field index 0,
                /// so F# reflection treats locked the same way it treats Item in the other cases.
                /// </summary>
                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 56, 0)]
                public bool locked
                {
                    [DebuggerNonUserCode] get { return this._locked; }
                }
            }

            [global::System.Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class AutoInjectionCount : Change
            {
                /// <summary>
                /// An int count; negative values are not rejected by this type.
                /// </summary>
                internal readonly int item;

                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 57, 0)]
                public int Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            [global::System.Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class ElsDetectorSaturated : Change
            {
                internal readonly bool item;

                /// <summary>
                /// Tag 58, field 0, for the saturation flag.
                /// </summary>
                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 58, 0)]
                public bool Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            [global::System.Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class FwCommunicationError : Change
            {
                /// <summary>
                /// FSharpOption represents None as null at runtime, so C# code reading Item must
                /// check for null, or use FSharpOption&lt;string&gt;.get_IsSome, before touching
                /// Value; Some wraps the string, which may itself be null or empty.
                /// </summary>
                internal readonly FSharpOption<string> item;

                /// <summary>
                /// Tag 59 is the highest tag of the cases in this file.
                /// </summary>
                [DebuggerNonUserCode, CompilationMapping(SourceConstructFlags.Field, 59, 0)]
                public FSharpOption<string> Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }
        }
    }
}
