/*
 * Defines several data-carrying cases of the workflow error union, plus the union of ways a
 * workflow can end. Each WorkflowErrorType case is a nested subclass that sets its payload in
 * readonly fields once in its constructor, passes its case number to the base constructor and
 * exposes the payload through Item properties. The DebugView classes each wrap one case object and
 * expose its payload as public properties; the DebuggerTypeProxy attributes on the cases point the
 * debugger at them. WorkflowTerminatedEvent<res> tells its three cases apart by runtime type
 * tests, and its Tag, Is properties and hashing all build on those tests.
 */
using System;
using System.Numerics;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TORRETO.DynamoCore.Collection
{
  /// <summary>
  /// Module containing common types for the collecting workflow
  /// </summary>
  public static partial class WorkflowTypes
  {
    internal partial class WorkflowErrorType : IEquatable<WorkflowTypes.WorkflowErrorType>, System.Collections.IStructuralEquatable
    {
      /// <summary>
      /// Case 15. DebuggerDisplay shows the result of __DebugDisplay without quotes (nq), and the
      /// type proxy makes the debugger show ActionErrorDebugView's Item instead of the hidden raw
      /// field.
      /// </summary>
      [Serializable]
      [System.Runtime.CompilerServices.SpecialName]
      [DebuggerTypeProxy(typeof(WorkflowTypes.WorkflowErrorType.ActionErrorDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class ActionError : WorkflowErrorType
      {
        /// <summary>
        /// Hidden from the debugger so the payload appears once, through the proxy, rather than
        /// twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError item;
        /// <summary>
        /// The 15 passed to the base constructor also appears in the CompilationMapping on Item and
        /// in ActionErrorDebugView; change all three together or they disagree about which case
        /// this is.
        /// </summary>
        internal ActionError(TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError item) : base(15) => this.item = item;
        /// <summary>
        /// Field, 15, 0 marks Item as payload field index 0 of union case 15.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        internal TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError Item => this.item;
      }
      [Serializable]
      [System.Runtime.CompilerServices.SpecialName]
      [DebuggerTypeProxy(typeof(WorkflowTypes.WorkflowErrorType.StateMissingErrorDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class StateMissingError : WorkflowErrorType
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string item;
        /// <summary>
        /// Case 16 carries only a string, stored as given; nothing here rejects null or empty text.
        /// </summary>
        internal StateMissingError(string item) : base(16) => this.item = item;
        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        internal string Item => this.item;
      }
      [Serializable]
      [System.Runtime.CompilerServices.SpecialName]
      [DebuggerTypeProxy(typeof(WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvetteDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class ConductivityTooLowForCuvette : WorkflowErrorType
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TORRETO.DynamoCore.Instrument.State.CuvetteId.yz item;
        /// <summary>
        /// Case 17 stores its CuvetteId.yz payload unchanged.
        /// </summary>
        internal ConductivityTooLowForCuvette(TORRETO.DynamoCore.Instrument.State.CuvetteId.yz item) : base(17) => this.item = item;
        [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
        internal TORRETO.DynamoCore.Instrument.State.CuvetteId.yz Item => this.item;
      }
      [Serializable]
      [System.Runtime.CompilerServices.SpecialName]
      [DebuggerTypeProxy(typeof(WorkflowTypes.WorkflowErrorType.MoveToWellFailedDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class MoveToWellFailed : WorkflowErrorType
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TORRETO.DynamoCore.Instrument.PlateTypes.WellCount item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly TORRETO.DynamoCore.Instrument.PlateTypes.Position item2;
        /// <summary>
        /// Case 20 has two payload fields; the parameter order fixes them as indices 0 and 1, which
        /// the mapping attributes on Item1 and Item2 and MoveToWellFailedDebugView rely on.
        /// </summary>
        internal MoveToWellFailed(TORRETO.DynamoCore.Instrument.PlateTypes.WellCount item1, TORRETO.DynamoCore.Instrument.PlateTypes.Position item2) : base(20) { this.item1 = item1; this.item2 = item2; }
        [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
        internal TORRETO.DynamoCore.Instrument.PlateTypes.WellCount Item1 => this.item1;
        /// <summary>
        /// Index 1 is the second payload field, the Position.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 20, 1)]
        internal TORRETO.DynamoCore.Instrument.PlateTypes.Position Item2 => this.item2;
      }

      [Serializable]
      [System.Runtime.CompilerServices.SpecialName]
      [DebuggerTypeProxy(typeof(WorkflowTypes.WorkflowErrorType.LowN2TemperatureDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class LowN2Temperature : WorkflowErrorType
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double _target;
        /// <summary>
        /// Case 22 stores a double in _target so the property can use the plain name target; no
        /// range check is made, so NaN or a negative value is kept as given.
        /// </summary>
        internal LowN2Temperature(double _target) : base(22) => this._target = _target;
        [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
        internal double target => this._target;
      }
      /// <summary>
      /// Debugger view for case 7, CollectionFailed; it reads the case's item field directly, so
      /// that field must stay internal for this class to compile.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal class CollectionFailedDebugView
      {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkflowTypes.WorkflowErrorType.CollectionFailed _obj;
        /// <summary>
        /// Keeps a reference to the case object rather than copies of its fields, and every
        /// property reads through that reference.
        /// </summary>
        public CollectionFailedDebugView(WorkflowTypes.WorkflowErrorType.CollectionFailed obj) => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        public System.Exception Item => this._obj.item;
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal class CalculationErrorDebugView
      {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkflowTypes.WorkflowErrorType.CalculationError _obj;
        public CalculationErrorDebugView(WorkflowTypes.WorkflowErrorType.CalculationError obj) => this._obj = obj;
        /// <summary>
        /// Case 8 carries a CalculationTypes.CalculationError, shown here at field index 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        public TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError Item => this._obj.item;
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal class CalculationFailedDebugView
      {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkflowTypes.WorkflowErrorType.CalculationFailed _obj;
        public CalculationFailedDebugView(WorkflowTypes.WorkflowErrorType.CalculationFailed obj) => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        public System.Exception Item => this._obj.item;
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal class RecoveryErrorDebugView
      {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkflowTypes.WorkflowErrorType.RecoveryError _obj;
        public RecoveryErrorDebugView(WorkflowTypes.WorkflowErrorType.RecoveryError obj) => this._obj = obj;
        /// <summary>
        /// Case 13 has two payload fields, reason at index 0 and message at index 1, with message
        /// typed as object here.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
        public System.Exception reason => this._obj._reason;
        [CompilationMapping(SourceConstructFlags.Field, 13, 1)]
        public object message => this._obj._message;
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal class PersistentRejectionDebugView
      {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkflowTypes.WorkflowErrorType.PersistentRejection _obj;
        public PersistentRejectionDebugView(WorkflowTypes.WorkflowErrorType.PersistentRejection obj) => this._obj = obj;
        /// <summary>
        /// Case 14 also has two fields: reason at index 0 and result at index 1.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
        public System.Exception reason => this._obj._reason;
        [CompilationMapping(SourceConstructFlags.Field, 14, 1)]
        public object result => this._obj._result;
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal class ActionErrorDebugView
      {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkflowTypes.WorkflowErrorType.ActionError _obj;
        public ActionErrorDebugView(WorkflowTypes.WorkflowErrorType.ActionError obj) => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
        public TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError Item => this._obj.item;
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal class StateMissingErrorDebugView
      {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkflowTypes.WorkflowErrorType.StateMissingError _obj;
        public StateMissingErrorDebugView(WorkflowTypes.WorkflowErrorType.StateMissingError obj) => this._obj = obj;
        [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
        public string Item => this._obj.item;
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal class ConductivityTooLowForCuvetteDebugView
      {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvette _obj;
        public ConductivityTooLowForCuvetteDebugView(WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvette obj) => this._obj = obj;
        /// <summary>
        /// Mirrors ConductivityTooLowForCuvette.Item, case 17, index 0.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
        public TORRETO.DynamoCore.Instrument.State.CuvetteId.yz Item => this._obj.item;
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal class MoveToWellFailedDebugView
      {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkflowTypes.WorkflowErrorType.MoveToWellFailed _obj;
        public MoveToWellFailedDebugView(WorkflowTypes.WorkflowErrorType.MoveToWellFailed obj) => this._obj = obj;
        /// <summary>
        /// Item1 and Item2 match MoveToWellFailed's field indices 0 and 1.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
        public TORRETO.DynamoCore.Instrument.PlateTypes.WellCount Item1 => this._obj.item1;
        [CompilationMapping(SourceConstructFlags.Field, 20, 1)]
        public TORRETO.DynamoCore.Instrument.PlateTypes.Position Item2 => this._obj.item2;
      }

      [System.Runtime.CompilerServices.SpecialName]
      internal class LowN2TemperatureDebugView
      {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkflowTypes.WorkflowErrorType.LowN2Temperature _obj;
        public LowN2TemperatureDebugView(WorkflowTypes.WorkflowErrorType.LowN2Temperature obj) => this._obj = obj;
        /// <summary>
        /// Shows _target under the name target, the same name the case's own property uses.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
        public double target => this._obj._target;
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal abstract partial class WorkflowTerminatedEvent<res> : IEquatable<WorkflowTerminatedEvent<res>>, System.Collections.IStructuralEquatable
    {
      /// <summary>
      /// WorkflowFinished and WorkflowCancelled carry no data, so one instance per res is created
      /// here and handed out by the static properties. Code that builds another instance of these
      /// nested types bypasses that sharing.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WorkflowTerminatedEvent<res> _unique_WorkflowFinished = new WorkflowTerminatedEvent<res>._WorkflowFinished();
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly WorkflowTerminatedEvent<res> _unique_WorkflowCancelled = new WorkflowTerminatedEvent<res>._WorkflowCancelled();
      /// <summary>
      /// Internal constructor on an abstract class, so code outside this assembly cannot derive new
      /// cases.
      /// </summary>
      internal WorkflowTerminatedEvent()
      {
      }
      /// <summary>
      /// Returns the shared instance, so every call for a given res yields the same reference.
      /// </summary>
      internal static WorkflowTerminatedEvent<res> WorkflowFinished { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_WorkflowFinished; }
      /// <summary>
      /// Uses a type test rather than a reference comparison, so any _WorkflowFinished instance
      /// counts, shared or not.
      /// </summary>
      internal bool IsWorkflowFinished => this is WorkflowTerminatedEvent<res>._WorkflowFinished;
      internal static WorkflowTerminatedEvent<res> WorkflowCancelled { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => _unique_WorkflowCancelled; }
      internal bool IsWorkflowCancelled => this is WorkflowTerminatedEvent<res>._WorkflowCancelled;
      /// <summary>
      /// Case 2 allocates a new object on each call; two calls with the same item give two distinct
      /// instances.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      internal static WorkflowTerminatedEvent<res> NewWorkflowError(WorkflowErrorType item) => new WorkflowTerminatedEvent<res>.WorkflowError(item);
      internal bool IsWorkflowError => this is WorkflowTerminatedEvent<res>.WorkflowError;
      /// <summary>
      /// Derived by type tests in order: WorkflowError gives 2, _WorkflowCancelled gives 1, and
      /// anything else falls through to 0, so finished is the default. For example,
      /// WorkflowCancelled.Tag is 1.
      /// </summary>
      internal int Tag => this is WorkflowTerminatedEvent<res>.WorkflowError ? 2 : this is WorkflowTerminatedEvent<res>._WorkflowCancelled ? 1 : 0;
      /// <summary>
      /// Used by the DebuggerDisplay attribute on the class; formats this value with the
      /// FSharp.Core structured %A printer using the %+0.8A format.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkflowTerminatedEvent<res>, string>>(new PrintfFormat<FSharpFunc<WorkflowTerminatedEvent<res>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      /// <summary>
      /// Uses the same structured printer with the plain %+A format.
      /// </summary>
      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkflowTerminatedEvent<res>, string>>(new PrintfFormat<FSharpFunc<WorkflowTerminatedEvent<res>, string>, Unit, string, string, WorkflowTerminatedEvent<res>>("%+A")).Invoke(this);
      public int GetHashCode(IEqualityComparer comp)
      {
        if ((object)this != null)
        {
          // The cast yields the WorkflowError case or null; null means one of the two data-less
          // cases.
          switch (this is WorkflowTerminatedEvent<res>.WorkflowError ? (WorkflowTerminatedEvent<res>.WorkflowError)this : null)
          {
            case null:
              var thisTag = this;
              // Data-less cases hash to their case number, so finished gives 0 and cancelled gives
              // 1; the type tests repeat the shape of Tag.
              return thisTag is WorkflowTerminatedEvent<res>.WorkflowError ? 2 :
                     thisTag is WorkflowTerminatedEvent<res>._WorkflowCancelled ? 1 : 0;
            default:
              // The error case hashes as -1640531527 plus the item's hash plus 128, since 2 << 6
              // is 128 and 2 >> 2 is 0. For example, an item hash of 5 gives -1640531394. Passing
              // comp on lets the caller's comparer reach the payload, and a null item throws
              // NullReferenceException here.
              return -1640531527 +
                ((this is WorkflowTerminatedEvent<res>.WorkflowError ? (WorkflowTerminatedEvent<res>.WorkflowError)this : null).item.GetHashCode(comp) + ((2 << 6) + (2 >> 2)));
          }
        }
        else return 0;
      }
      /// <summary>
      /// Hashes with the FSharp.Core generic equality comparer; sealed so the nested cases share
      /// this one implementation and cannot override it.
      /// </summary>
      public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }
  }
}
