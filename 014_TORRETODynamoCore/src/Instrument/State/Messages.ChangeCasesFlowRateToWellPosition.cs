/*
 * Defines twenty cases of the F# union Messages.Change, each a nested subclass of Change that
 * carries exactly one immutable value: a double, bool, int, optional string, or a type from the
 * Daemon, Messages or PlateTypes namespaces. Each case takes its value through an internal
 * constructor, keeps it in a read-only field, and hands it out through a get-only property. Every
 * constructor passes a fixed case number to the Change base, running 43 to 62 in declaration
 * order, and the property carries the same number in its CompilationMapping attribute, which is
 * how F# reflection finds field 0 of that case. Debugger attributes hide the raw field and route
 * display through __DebugDisplay and a per-case proxy type, while DynamicDependency keeps Change's
 * fields and properties from being trimmed away. Because the constructors are internal, code
 * outside this assembly can read these values but cannot create cases directly.
 */
namespace TORRETO.DynamoCore.Instrument.State {
    using System;
    using Microsoft.FSharp.Core;

    public static partial class Messages {

        public partial class Change : global::System.IEquatable<Change>, global::System.Collections.IStructuralEquatable, global::System.IComparable<Change>, global::System.IComparable, global::System.Collections.IStructuralComparable {

    /// <summary>
    /// FlowRate case: a single double with nothing else attached. Serializable marks the type for
    /// formatters that check that flag, alongside its Change base. In the debugger the case is
    /// shown through FlowRateDebugTypeProxy, and its one-line summary is whatever __DebugDisplay
    /// returns for the instance; the ,nq suffix drops the quotation marks the debugger would
    /// otherwise put around that string.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FlowRateDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class FlowRate : Messages.Change {

        /// <summary>
        /// Backing store for Item, written once by the constructor and never again because it is
        /// readonly. It is hidden from debugger views so the value appears only through the proxy
        /// and Item. It is internal rather than private, so other code in this assembly can read it
        /// directly without going through the property.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double item;
        /// <summary>
        /// DynamicDependency tells the trimmer to keep every public and non-public field and
        /// property of Change whenever this constructor is kept. Reflection over a union value,
        /// such as printing or generic serialization, then still finds the base members in a
        /// trimmed build. DebuggerNonUserCode makes the debugger step over the constructor when
        /// only user code is being debugged.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal FlowRate(double item) : base(43){
          // The constructor has already passed 43 to the Change base as this case's number, and
          // that number must match the 43 in the CompilationMapping attribute on Item below. The
          // double is stored without any check, so NaN, infinities, zero and negative values all
          // pass through exactly as given.
          this.item = item;
        }
        /// <summary>
        /// CompilationMapping with Field, 43, 0 marks Item as field 0 of union case 43, and F#
        /// reflection uses this to pair the property with its case. Each case in this file has a
        /// single field, so the last argument is 0 everywhere. If a case is renumbered, the base
        /// call and this attribute have to change together.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 43, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Item{
          // Item has a getter and no setter. Together with the readonly field, this means a
          // FlowRate keeps the value it was built with for its whole lifetime.
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              // Returns the stored double exactly as passed in, with no conversion or rounding.
              return this.item;
            }
        }
    }

    /// <summary>
    /// HighPressureLimit case, number 44, with the same single-double shape as FlowRate and its own
    /// debugger proxy.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HighPressureLimitDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class HighPressureLimit : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal HighPressureLimit(double item) : base(44){
          // Stored unchecked. Neither this constructor nor LowPressureLimit's compares its value
          // with the other limit, so a HighPressureLimit of 10.0 and a LowPressureLimit of 20.0
          // are both accepted. Any ordering rule between the two limits has to be enforced by
          // whoever builds or consumes these messages.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 44. The 44 here is the same number passed to the base constructor above.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 44, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// LowPressureLimit case, number 45. It is a separate case from HighPressureLimit, so a
    /// consumer tells the two limits apart only by the case class or its number, never by the
    /// value.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LowPressureLimitDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class LowPressureLimit : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal LowPressureLimit(double item) : base(45){
          // Kept as given. A negative or NaN limit is not rejected here.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 45. It follows directly after HighPressureLimit's 44, keeping the case
        /// numbers contiguous.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 45, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// DlsAngleSwitch case, number 46. It wraps a DlsAngle value from
    /// TORRETO.DynamoCore.Daemon.DaemonTypes rather than a primitive, so what the value can hold is
    /// set by that type, not by this class.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.DlsAngleSwitchDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class DlsAngleSwitch : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal DlsAngleSwitch(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle item) : base(46){
          // Stored without inspection. Whatever rules DlsAngle itself keeps are the only
          // constraints on this case's value.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 46. The property type is written fully qualified because these cases sit
        /// inside nested classes of the same namespace tree.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 46, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// ElectrodeDistance case, number 47, carrying one double.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeDistanceDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class ElectrodeDistance : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ElectrodeDistance(double item) : base(47){
          // Every double-carrying case has the same shape, so only the case class, and its number
          // 47, tells an ElectrodeDistance of 2.0 apart from an ElectrodeArea of 2.0. No unit or
          // range is checked.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 47.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 47, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// ElectrodeArea case, number 48, carrying one double and shown in the debugger through
    /// ElectrodeAreaDebugTypeProxy.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElectrodeAreaDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class ElectrodeArea : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ElectrodeArea(double item) : base(48){
          // Kept as passed. A zero or negative area is accepted, so any later division by this
          // value is the consumer's concern.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 48, directly after ElectrodeDistance's 47.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 48, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// ElsPhaseFactor case, number 49, a single double.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsPhaseFactorDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class ElsPhaseFactor : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ElsPhaseFactor(double item) : base(49){
          // Stored unchanged, with no clamping to any range.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 49.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 49, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// PressurizationState case, number 50. It carries a PressureState from
    /// TORRETO.DynamoCore.Daemon.DaemonTypes, so the states it can report are exactly those that
    /// type defines.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationStateDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class PressurizationState : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal PressurizationState(global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState item) : base(50){
          // Assigned as received. This case adds no mapping or validation on top of PressureState.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 50.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 50, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// PressurizationHardwarePresent case, number 51. It carries one bool, so a single case reports
    /// both the true and the false condition rather than having two separate cases.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationHardwarePresentDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class PressurizationHardwarePresent : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal PressurizationHardwarePresent(bool item) : base(51){
          // Both true and false are stored as given, and neither value is treated as a default.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 51.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 51, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// PressurizationDuration case, number 52, one double. It is the first of three duration cases,
    /// 52 to 54, that share this shape.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressurizationDurationDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class PressurizationDuration : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal PressurizationDuration(double item) : base(52){
          // No unit is attached and no check is made, so a zero or negative duration is stored
          // unchanged.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 52.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 52, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// EquilibrationDuration case, number 53, one double with the same shape as
    /// PressurizationDuration.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.EquilibrationDurationDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class EquilibrationDuration : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal EquilibrationDuration(double item) : base(53){
          // Stored as given. Only the case class separates this duration from the other two.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 53.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 53, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// LeakCheckDuration case, number 54, the last of the three double-valued duration cases.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.LeakCheckDurationDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class LeakCheckDuration : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal LeakCheckDuration(double item) : base(54){
          // Kept without bounds or unit conversion.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 54.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 54, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// PressureDropThreshold case, number 55, one double.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureDropThresholdDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class PressureDropThreshold : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal PressureDropThreshold(double item) : base(55){
          // Stored unchecked. Whether the threshold is meant as positive or as a signed drop is
          // not settled here, so the sign is kept exactly as passed.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 55.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 55, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// HiResBias case, number 56, carrying one double.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HiResBiasDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class HiResBias : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal HiResBias(double item) : base(56){
          // Any double, negative values included, is accepted and stored unchanged.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 56.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 56, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// PressureLocked case, number 57. Unlike the other cases in this file, its field has a name,
    /// so the value is exposed as locked and backed by _locked instead of Item and item. Callers
    /// must use that name.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.PressureLockedDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class PressureLocked : Messages.Change {

        /// <summary>
        /// Named backing field for the bool, with the same debugger hiding and internal access as
        /// the other cases' item fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool _locked;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal PressureLocked(bool locked) : base(57){
          // The parameter locked is copied into _locked. The underscore keeps the field distinct
          // from the property, which has the same name without it.
          this._locked = locked;
        }
        /// <summary>
        /// Still field 0 of its case, here 57. The property name comes from the case's field name
        /// rather than the default Item.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 57, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool locked{
          // The getter's property is named in lower case, so code written against the other cases
          // that reads .Item will not compile against this one.
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this._locked;
            }
        }
    }

    /// <summary>
    /// AutoInjectionCount case, number 58. It is the only case in this file carrying an int.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.AutoInjectionCountDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class AutoInjectionCount : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal AutoInjectionCount(int item) : base(58){
          // The int is stored as given. No range is enforced, so zero and negative counts pass
          // through unchanged.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 58.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 58, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// ElsDetectorSaturated case, number 59, one bool.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.ElsDetectorSaturatedDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class ElsDetectorSaturated : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ElsDetectorSaturated(bool item) : base(59){
          // Stored as passed. A false value is an ordinary message of this case, not the absence
          // of one.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 59.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 59, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// FwCommunicationError case, number 60. It carries an optional string, so the error can arrive
    /// with or without text.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.FwCommunicationErrorDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class FwCommunicationError : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::Microsoft.FSharp.Core.FSharpOption<string> item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal FwCommunicationError(global::Microsoft.FSharp.Core.FSharpOption<string> item) : base(60){
          // Stored as received. Some of an empty string and None are kept as two different values.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 60.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 60, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::Microsoft.FSharp.Core.FSharpOption<string> Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// HplcConnectRunningState case, number 61. It wraps an HplcConnectRunningStatus declared
    /// inside Messages itself, not one of the Daemon types.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.HplcConnectRunningStateDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class HplcConnectRunningState : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Instrument.State.Messages.HplcConnectRunningStatus item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal HplcConnectRunningState(global::TORRETO.DynamoCore.Instrument.State.Messages.HplcConnectRunningStatus item) : base(61){
          // Kept without conversion, so this case reports whatever status value it was given.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 61.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 61, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::TORRETO.DynamoCore.Instrument.State.Messages.HplcConnectRunningStatus Item{
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              return this.item;
            }
        }
    }

    /// <summary>
    /// WellPosition case, number 62, the last case in this file. The case class has the same simple
    /// name as the PlateTypes.WellPosition type it carries.
    /// </summary>
    [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change.WellPositionDebugTypeProxy))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class WellPosition : Messages.Change {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition item;
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Instrument.State.Messages.Change))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal WellPosition(global::TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition item) : base(62){
          // Stores the plate position as received. No check against any plate layout is made here.
          this.item = item;
        }
        /// <summary>
        /// Field 0 of case 62, the highest number used by the cases in this file.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 62, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition Item{
          // The returned type is again fully qualified for the same shadowing reason as the field.
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get{
              // Hands back the same value the case was built with, without copying or checking it.
              return this.item;
            }
        }
    }
        }
    }
}
