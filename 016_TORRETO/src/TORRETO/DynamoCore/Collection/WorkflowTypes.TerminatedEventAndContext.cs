/*
 * Defines the termination events a workflow reports, the context record a workflow runs with, and
 * the union of collection results it can produce. A termination event's kind is held in an integer
 * Tag, and only the error kind carries a value. So its equality compares tags first and looks at
 * the payload only when both tags are 2. Context holds an action set and six actor references. Its
 * SendError wraps an error in a termination event and addresses it to the workflow monitor.
 * CollectionData is a six-case union where each New... factory builds one case and each Is...
 * property compares Tag with that case's index, 0 to 5.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static TORRETO.AkkaUtilities.PubSub;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Instrument.Control;
using static Akkling.ActorRefs;
using Reading = TORRETO.DynamoCore.Instrument.Data.Readings.Reading;
using StateUpdate = TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class WorkflowTypes
    {
        
        internal abstract partial class WorkflowTerminatedEvent<res> : IEquatable<WorkflowTypes.WorkflowTerminatedEvent<res>>, IStructuralEquatable
        {
            /// <summary>
            /// Returns false for null. Equal tags are enough for the cases without a payload. When
            /// both tags are 2, both sides are cast to WorkflowError and their items are compared
            /// with item.Equals. For example, two events built from different error types are
            /// unequal even though their tags match.
            /// </summary>
            public bool Equals(WorkflowTypes.WorkflowTerminatedEvent<res> obj)
            {
                return obj != null && this.Tag == obj.Tag && (this.Tag != 2 || ((WorkflowTypes.WorkflowTerminatedEvent<res>.WorkflowError)this).item.Equals(((WorkflowTypes.WorkflowTerminatedEvent<res>.WorkflowError)obj).item));
            }

            /// <summary>
            /// Works like the typed Equals, but the error payloads are compared through the
            /// supplied comparer. Any obj that is not a WorkflowTerminatedEvent of the same result
            /// type gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is WorkflowTypes.WorkflowTerminatedEvent<res> other && this.Tag == other.Tag && (this.Tag != 2 || ((WorkflowTypes.WorkflowTerminatedEvent<res>.WorkflowError)this).item.Equals((object)((WorkflowTypes.WorkflowTerminatedEvent<res>.WorkflowError)other).item, comp));
            }

            /// <summary>
            /// Routes through the typed Equals, so object equality and typed equality always agree.
            /// Being sealed, no case subclass can give itself a different rule.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return obj is WorkflowTypes.WorkflowTerminatedEvent<res> other && this.Equals(other);
            }

            /// <summary>
            /// Case with no fields of its own. Two instances of it compare equal through Tag alone.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxyAttribute(typeof(WorkflowTypes.WorkflowTerminatedEvent<>.WorkflowFinishedDebugTypeProxy))]
            [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
            internal class _WorkflowFinished : WorkflowTypes.WorkflowTerminatedEvent<res>
            {
                /// <summary>
                /// Internal, so only code in this assembly can create the case.
                /// </summary>
                [DebuggerNonUserCode]
                internal _WorkflowFinished()
                {
                }
            }

            /// <summary>
            /// Another case with no payload. Like the finished case, equality between two instances
            /// depends on Tag alone.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxyAttribute(typeof(WorkflowTypes.WorkflowTerminatedEvent<>.WorkflowCancelledDebugTypeProxy))]
            [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
            internal class _WorkflowCancelled : WorkflowTypes.WorkflowTerminatedEvent<res>
            {
                [DebuggerNonUserCode]
                internal _WorkflowCancelled()
                {
                }
            }

            /// <summary>
            /// Only case with a payload. Its tag value 2 is the one the Equals methods test before
            /// casting to this class.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxyAttribute(typeof(WorkflowTypes.WorkflowTerminatedEvent<>.WorkflowErrorDebugTypeProxy))]
            [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
            internal class WorkflowError : WorkflowTypes.WorkflowTerminatedEvent<res>
            {
                /// <summary>
                /// Read directly by the Equals methods and by the debug proxy. It is hidden from
                /// the debugger so only Item is shown.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly WorkflowTypes.WorkflowErrorType item;
                [DebuggerNonUserCode]
                internal WorkflowError(WorkflowTypes.WorkflowErrorType item)
                    : base()
                {
                    // Set once here and readonly afterwards, so the value used for equality cannot
                    // change once the event exists.
                    this.item = item;
                }

                /// <summary>
                /// Public read-only view of the payload. The mapping marks it as field 0 of union
                /// case 2.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                internal WorkflowTypes.WorkflowErrorType Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            [SpecialName]
            internal class WorkflowFinishedDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal WorkflowTypes.WorkflowTerminatedEvent<res>._WorkflowFinished _obj;

                [DebuggerNonUserCode]
                public WorkflowFinishedDebugTypeProxy(WorkflowTypes.WorkflowTerminatedEvent<res>._WorkflowFinished obj)
                {
                    this._obj = obj;
                }
            }

            [SpecialName]
            internal class WorkflowCancelledDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal WorkflowTypes.WorkflowTerminatedEvent<res>._WorkflowCancelled _obj;

                [DebuggerNonUserCode]
                public WorkflowCancelledDebugTypeProxy(WorkflowTypes.WorkflowTerminatedEvent<res>._WorkflowCancelled obj)
                {
                    this._obj = obj;
                }
            }

            [SpecialName]
            internal class WorkflowErrorDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal WorkflowTypes.WorkflowTerminatedEvent<res>.WorkflowError _obj;

                [DebuggerNonUserCode]
                public WorkflowErrorDebugTypeProxy(WorkflowTypes.WorkflowTerminatedEvent<res>.WorkflowError obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public WorkflowTypes.WorkflowErrorType Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        // Reads the private field of the wrapped event directly rather than going
                        // through its Item property.
                        return this._obj.item;
                    }
                }
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed partial class Context<wfResult> : IEquatable<WorkflowTypes.Context<wfResult>>, IStructuralEquatable
        {
            /// <summary>
            /// Receives the termination events. SendError always targets this reference.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<WorkflowTypes.WorkflowTerminatedEvent<wfResult>> _wfMonitor;
            /// <summary>
            /// Takes StateMonitor messages.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<StateMonitor.Msg> _stateMonitor;
            /// <summary>
            /// Compared through its own Equals in the typed Equals, unlike the actor references,
            /// which go through generic equality.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal InstrumentActions.Actions _actions;
            /// <summary>
            /// Takes calculation messages.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<CalculationTypes.CalculationMsg> _calcActor;
            /// <summary>
            /// Accepts subscription requests for readings. _dataPubActor, by contrast, is sent
            /// Reading values directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<Subscribe<Reading>> _dataActor;
            /// <summary>
            /// Takes Reading values themselves rather than Subscribe wrappers.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<Reading> _dataPubActor;
            /// <summary>
            /// Accepts subscription requests for state updates.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<Subscribe<StateUpdate>> _stateActor;

            /// <summary>
            /// The properties are read-only and the fields are set only by the constructor, so a
            /// Context does not change after it is built. Field indexes 0 to 6 follow the
            /// constructor's parameter order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal IActorRef<WorkflowTypes.WorkflowTerminatedEvent<wfResult>> wfMonitor
            {
                get
                {
                    return this._wfMonitor;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal IActorRef<StateMonitor.Msg> stateMonitor
            {
                get
                {
                    return this._stateMonitor;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal InstrumentActions.Actions actions
            {
                get
                {
                    return this._actions;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal IActorRef<CalculationTypes.CalculationMsg> calcActor
            {
                get
                {
                    return this._calcActor;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            internal IActorRef<Subscribe<Reading>> dataActor
            {
                get
                {
                    return this._dataActor;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            internal IActorRef<Reading> dataPubActor
            {
                get
                {
                    return this._dataPubActor;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            internal IActorRef<Subscribe<StateUpdate>> stateActor
            {
                get
                {
                    return this._stateActor;
                }
            }

            /// <summary>
            /// Stores each argument as given, in record field order, with no checks on any of them.
            /// </summary>
            internal Context(IActorRef<WorkflowTypes.WorkflowTerminatedEvent<wfResult>> wfMonitor, IActorRef<StateMonitor.Msg> stateMonitor, InstrumentActions.Actions actions, IActorRef<CalculationTypes.CalculationMsg> calcActor, IActorRef<Subscribe<Reading>> dataActor, IActorRef<Reading> dataPubActor, IActorRef<Subscribe<StateUpdate>> stateActor)
            {
                this._wfMonitor = wfMonitor;
                this._stateMonitor = stateMonitor;
                this._actions = actions;
                this._calcActor = calcActor;
                this._dataActor = dataActor;
                this._dataPubActor = dataPubActor;
                this._stateActor = stateActor;
            }

            public override string ToString()
            {
                // Renders the whole record, including every actor reference, using the F# %+A
                // structured format.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkflowTypes.Context<wfResult>, string>>(new PrintfFormat<FSharpFunc<WorkflowTypes.Context<wfResult>, string>, Unit, string, string, WorkflowTypes.Context<wfResult>>("%+A")).Invoke(this);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // Hashes through HashContext with the caller's comparer, passing null as the third
                // argument.
                return WorkflowTypes.HashContext<wfResult>(comp, this, null);
            }

            public sealed override int GetHashCode()
            {
                // Uses the F# generic equality comparer, so the hash matches the structural rules
                // used by Equals(object).
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Uses EqualsContext with the caller's comparer, rather than the field-by-field
                // chain in the typed Equals.
                return WorkflowTypes.EqualsContext<wfResult>(this, obj, comp, null);
            }

            /// <summary>
            /// Generic in a, so the same context can produce this action inside workflows of any
            /// result type. It returns what CommonActions.send gives for a new WorkflowError event
            /// carrying err, addressed to _wfMonitor.
            /// </summary>
            internal CommonActions.ActionBase<Unit, a> SendError<a>(WorkflowTypes.WorkflowErrorType err)
            {
                return CommonActions.send<WorkflowTerminatedEvent<wfResult>, a>(this._wfMonitor, WorkflowTypes.WorkflowTerminatedEvent<wfResult>.NewWorkflowError(err));
            }

            /// <summary>
            /// Compares the seven fields in declaration order and stops at the first mismatch. The
            /// actor references use F# generic equality and _actions uses its own Equals. A null
            /// obj gives false.
            /// </summary>
            public bool Equals(WorkflowTypes.Context<wfResult> obj)
            {
                return obj != null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<WorkflowTerminatedEvent<wfResult>>>(this._wfMonitor, obj._wfMonitor) && (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<StateMonitor.Msg>>(this._stateMonitor, obj._stateMonitor) && (this._actions.Equals(obj._actions) && (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<CalculationTypes.CalculationMsg>>(this._calcActor, obj._calcActor) && (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<Subscribe<Reading>>>(this._dataActor, obj._dataActor) && (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<Reading>>(this._dataPubActor, obj._dataPubActor) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<Subscribe<StateUpdate>>>(this._stateActor, obj._stateActor))))));
            }

            public sealed override bool Equals(object obj)
            {
                // Other types give false; a matching type goes through the field-by-field typed
                // Equals.
                return obj is WorkflowTypes.Context<wfResult> other && this.Equals(other);
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract partial class CollectionData : IEquatable<WorkflowTypes.CollectionData>, IStructuralEquatable
        {
            /// <summary>
            /// Holds the case index, 0 to 6 exclusive, given by the subclass that built the value.
            /// Tag, every Is... property and Equals read it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Internal, so only case classes in this assembly can supply a tag.
            /// </summary>
            [DebuggerNonUserCode]
            internal CollectionData(int _tag)
                : base()
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Builds case 0, which wraps a single-measurement collection result.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static WorkflowTypes.CollectionData NewMeasurementCollectionResult(MeasurementTypes.MeasurementCollectionResult item)
            {
                return new WorkflowTypes.CollectionData.MeasurementCollectionResult(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsMeasurementCollectionResult
            {
                [DebuggerNonUserCode]
                get
                {
                    // True only for case 0. For example, a value from
                    // NewConductivityCollectionResult has Tag 3, so this gives false.
                    return this.Tag == 0;
                }
            }

            /// <summary>
            /// Builds case 1, wrapping the plate measurement result type. That type shares its
            /// short name with case 0's type but comes from a different module.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static WorkflowTypes.CollectionData NewPlateMeasurementCollectionResult(PlateMeasurementTypes.MeasurementCollectionResult item)
            {
                return new WorkflowTypes.CollectionData.PlateMeasurementCollectionResult(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsPlateMeasurementCollectionResult
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 1;
                }
            }

            /// <summary>
            /// Builds case 2, which wraps a cuvette calibration collection result.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static WorkflowTypes.CollectionData NewCalibrationCollectionResult(CuvetteCalibrationTypes.CalibrationCollectionResult item)
            {
                return new WorkflowTypes.CollectionData.CalibrationCollectionResult(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsCalibrationCollectionResult
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 2;
                }
            }

            /// <summary>
            /// Builds case 3, which wraps a conductivity collection result.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            public static WorkflowTypes.CollectionData NewConductivityCollectionResult(ConductivityTypes.ConductivityCollectionResult item)
            {
                return new WorkflowTypes.CollectionData.ConductivityCollectionResult(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsConductivityCollectionResult
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 3;
                }
            }

            /// <summary>
            /// Builds case 4, which wraps a leak check collection result.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            public static WorkflowTypes.CollectionData NewLeakCheckCollectionResult(LeakCheckTypes.LeakCheckCollectionResult item)
            {
                return new WorkflowTypes.CollectionData.LeakCheckCollectionResult(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLeakCheckCollectionResult
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 4;
                }
            }

            /// <summary>
            /// Builds case 5, which wraps a quick plate measurement collection result.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            public static WorkflowTypes.CollectionData NewPlateQuickMeasurementCollectionResult(PlateQuickMeasurementTypes.PlateQuickMeasurementCollectionResult item)
            {
                return new WorkflowTypes.CollectionData.PlateQuickMeasurementCollectionResult(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsPlateQuickMeasurementCollectionResult
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.Tag == 5;
                }
            }

            /// <summary>
            /// Case index behind every Is... property. Pattern checks can use it in place of type
            /// tests.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._tag;
                }
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Used by the debugger display attribute. Its format string differs from the one
                // ToString uses.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkflowTypes.CollectionData, string>>((PrintfFormat<FSharpFunc<WorkflowTypes.CollectionData, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<WorkflowTypes.CollectionData, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                // Renders the value with the F# %+A structured format.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkflowTypes.CollectionData, string>>((PrintfFormat<FSharpFunc<WorkflowTypes.CollectionData, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<WorkflowTypes.CollectionData, string>, Unit, string, string, WorkflowTypes.CollectionData>("%+A")).Invoke(this);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // Hashes through HashCollectionData with the caller's comparer and a null third
                // argument.
                return WorkflowTypes.HashCollectionData(comp, this, null);
            }

            public sealed override int GetHashCode()
            {
                // Uses the F# generic equality comparer, keeping the hash in line with
                // Equals(object, comp).
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Rejects other types and different cases first, so EqualsCollectionData only ever
                // compares two values of the same case. For example, comparing a case 0 value with
                // a case 3 value returns false without calling it.
                if (!(obj is WorkflowTypes.CollectionData other) || this._tag != other._tag)
                    return false;
                else
                    return WorkflowTypes.EqualsCollectionData(this, other, comp, null);
            }
        }
    }
}
