/*
 * Defines a single-case alarm type that wraps the collection info of a collection during which the
 * stage moved, plus the helper functions that run a workflow action under event-sourced
 * persistence. PersistActionBinder receives a logger, asks WAkka's persist to record the action,
 * and hands the outcome to PersistResultHandler. The handler then does one of three things. It
 * restarts through bgn once recovery is done. It reports a rejected persist to ctx.bgo and then
 * stops the actor through StopAction. For an accepted persist it returns the stored result. The
 * alarm type takes its equality, ordering and hashing entirely from its CollectionInfo.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static WAkka.Simple;
using static WAkka.Common.CommonActions;
using static WAkka.EventSourced.Actions;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class WorkflowTypes
    {
        /// <summary>
        /// Shaped as an F# union with one case, so any two alarms differ only by their
        /// CollectionInfo, and every comparison, equality and hash below passes straight through to
        /// that value.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class WorkflowAlarm : IEquatable<WorkflowAlarm>, global::System.Collections.IStructuralEquatable, IComparable<WorkflowAlarm>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The only state of the alarm, set once by the constructor and readable through Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly global::TORRETO.DynamoCore.Common.Plates.CollectionInfo item;
            
            /// <summary>
            /// The public way to build the stage-moved alarm; it simply passes the info to the
            /// internal constructor.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static global::TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowAlarm NewStageMovedDuringCollectionAlarm(global::TORRETO.DynamoCore.Common.Plates.CollectionInfo item)
            {
                return new global::TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowAlarm(item);
            }
            
            [DebuggerNonUserCode]
            internal WorkflowAlarm(global::TORRETO.DynamoCore.Common.Plates.CollectionInfo item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public global::TORRETO.DynamoCore.Common.Plates.CollectionInfo Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }

            /// <summary>
            /// There is only one case, so the tag is 0 for every instance.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return 0;
                }
            }

            /// <summary>
            /// Feeds the DebuggerDisplay attribute, formatting the alarm with F# structured
            /// printing so the debugger shows the case and its CollectionInfo.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkflowAlarm, string>>(new PrintfFormat<FSharpFunc<WorkflowAlarm, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Uses the same F# %A structured printing as the debugger view, without the width
            /// setting used there.
            /// </summary>
            public override string ToString()
            {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WorkflowAlarm, string>>(new PrintfFormat<FSharpFunc<WorkflowAlarm, string>, Unit, string, string, WorkflowAlarm>("%+A")).Invoke(this);
            }
            
            /// <summary>
            /// A null argument sorts before any alarm, so a non-null alarm compared with null
            /// returns 1. Otherwise the order is decided by the CollectionInfo values alone.
            /// </summary>
            public int CompareTo(WorkflowAlarm obj)
            {
                if (this == ((object)null))
                {
                    if (((object)obj == null))
                    {
                        return 0;
                    }

                    return -1;
                }
                else
                {
                    if (((object)obj == null))
                    {
                        return 1;
                    }

                    WorkflowAlarm a = this;
                    WorkflowAlarm b = obj;
                    // The F# generic comparer makes the structural comparison of CollectionInfo
                    // follow F# comparison rules, for example for nested records or unions.
                    global::System.Collections.IComparer c = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                    global::TORRETO.DynamoCore.Common.Plates.CollectionInfo d = a.item;
                    global::TORRETO.DynamoCore.Common.Plates.CollectionInfo e = b.item;
                    global::TORRETO.DynamoCore.Common.Plates.CollectionInfo thisInfo = d;
                    return thisInfo.CompareTo((object)e, (global::System.Collections.IComparer)c);
                }
            }
            
            /// <summary>
            /// The cast throws InvalidCastException for a non-alarm argument. A null argument casts
            /// to null and so returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return ((int) (CompareTo((WorkflowAlarm) obj)));
            }
            
            /// <summary>
            /// Same as the typed CompareTo, but the caller's comparer is passed down to
            /// CollectionInfo in place of the F# generic comparer; a non-alarm argument fails the
            /// cast.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp)
            {
                WorkflowAlarm objTyped = ((WorkflowAlarm) obj);
                if (this == ((object)null))
                {
                    if (((object)objTyped == null))
                    {
                        return 0;
                    }

                    return -1;
                }
                else
                {
                    if (((object)objTyped == null))
                    {
                        return 1;
                    }

                    WorkflowAlarm thatShadow = this;
                    WorkflowAlarm objTypedShadow = objTyped;
                    global::TORRETO.DynamoCore.Common.Plates.CollectionInfo c = thatShadow.item;
                    global::TORRETO.DynamoCore.Common.Plates.CollectionInfo d = objTypedShadow.item;
                    global::TORRETO.DynamoCore.Common.Plates.CollectionInfo thisInfo = c;
                    return thisInfo.CompareTo((object)d, (global::System.Collections.IComparer)comp);
                }
            }
            
            /// <summary>
            /// The hash mixes a running value into a fixed constant, and that value stays 0
            /// throughout, so the shift terms add nothing.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                if (this == ((object)null))
                {
                    return 0;
                }
                else
                {
                    const int tmp = -1640531527;
                    int tup = (0);
                    WorkflowAlarm thisShadow = this;
                    {
                        tup = (0);
                        // Traced: if the CollectionInfo hashes to 5 under comp, the result is
                        // -1640531527 + 5 + ((0 << 6) + (0 >> 2)) = -1640531522, so equal infos
                        // always give equal hashes.
                        return tmp + (thisShadow.item.GetHashCode(comp) + ((tup << 6) + (tup >> 2)));
                    }
                }
            }
            
            /// <summary>
            /// Routes through the structural hash with the F# generic equality comparer, so this
            /// hash agrees with Equals(object).
            /// </summary>
            public sealed override int GetHashCode()
            {
                return ((int) (((IStructuralEquatable) this).GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer)));
            }

            /// <summary>
            /// Uses a soft cast, so any object that is not an alarm, null included, gives false
            /// instead of throwing; matching alarms compare their infos with the supplied comparer.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                if (this == ((object)null))
                {
                    return (object)obj == null;
                }
                else
                {
                    WorkflowAlarm objTyped = obj as WorkflowAlarm;
                    if (((object)objTyped == null))
                    {
                        return false;
                    }
                    else
                    {
                        WorkflowAlarm thatShadow = this;
                        WorkflowAlarm objTypedShadow = objTyped;
                        global::TORRETO.DynamoCore.Common.Plates.CollectionInfo c = thatShadow.item;
                        global::TORRETO.DynamoCore.Common.Plates.CollectionInfo d = objTypedShadow.item;
                        global::TORRETO.DynamoCore.Common.Plates.CollectionInfo thisInfo = c;
                        return thisInfo.Equals((object)d, (global::System.Collections.IEqualityComparer)comp);
                    }
                }
            }
            
            /// <summary>
            /// Typed equality compares the two CollectionInfo values with their own Equals; a null
            /// argument is never equal to an existing alarm.
            /// </summary>
            public bool Equals(WorkflowAlarm obj)
            {
                if (this == ((object)null))
                {
                    return ((object)obj == null);
                }
                else
                {
                    if (((object)obj == null))
                    {
                        return false;
                    }

                    WorkflowAlarm a = this;
                    WorkflowAlarm b = obj;
                    global::TORRETO.DynamoCore.Common.Plates.CollectionInfo c = a.item;
                    global::TORRETO.DynamoCore.Common.Plates.CollectionInfo d = b.item;
                    return c.Equals(d);
                }
            }
            
            /// <summary>
            /// A soft cast turns null or a foreign type into false before delegating to the typed
            /// Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                WorkflowAlarm objTyped = obj as WorkflowAlarm;
                if (((object)objTyped == null))
                {
                    return false;
                }

                return Equals(objTyped);
            }
        }
        
        internal abstract partial class CalculationResult<res, intermediateRes> : IEquatable<CalculationResult<res, intermediateRes>>, global::System.Collections.IStructuralEquatable, IComparable<CalculationResult<res, intermediateRes>>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Debugger proxy for the CalculationFinished case; it exposes that case's stored
            /// result as Item in the watch window.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class CalculationFinishedDebugView
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CalculationResult<res, intermediateRes>.CalculationFinished _obj;
                [global::System.Diagnostics.DebuggerNonUserCode]
                public CalculationFinishedDebugView(CalculationResult<res, intermediateRes>.CalculationFinished obj)
                {
                    this._obj = obj;
                }
                
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public res Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        res cast = this._obj.item;
                        return cast;
                    }
                }
            }
            
            /// <summary>
            /// Debugger proxy for the IntermediateCalcFinished case; it shows the intermediate
            /// result the case holds.
            /// </summary>
            [global::System.Runtime.CompilerServices.SpecialName]
            internal class IntermediateCalcFinishedDebugView
            {
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal CalculationResult<res, intermediateRes>.IntermediateCalcFinished _obj;
                [global::System.Diagnostics.DebuggerNonUserCode]
                public IntermediateCalcFinishedDebugView(CalculationResult<res, intermediateRes>.IntermediateCalcFinished obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public intermediateRes Item
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        intermediateRes cast = this._obj.item;
                        return cast;
                    }
                }
            }
        }
        
        /// <summary>
        /// A function that ignores its unit argument and yields WAkka's stop action. It is used as
        /// the continuation run after the rejection notice has been sent.
        /// </summary>
        [Serializable]
        internal sealed class StopAction<result, a> : FSharpFunc<global::Microsoft.FSharp.Core.Unit, ActionBase<result, WAkka.EventSourced.EventSourcedExtra<a>>>
        {
            /// <summary>
            /// One shared instance for each pair of generic arguments; the class has no fields, so
            /// sharing it is enough.
            /// </summary>
            internal static readonly global::TORRETO.DynamoCore.Collection.WorkflowTypes.StopAction<result, a> Instance = new global::TORRETO.DynamoCore.Collection.WorkflowTypes.StopAction<result, a>();
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal StopAction()
            {
            }
            
            /// <summary>
            /// Produces the action that stops the running actor, typed to fit the event-sourced
            /// extra of the workflow.
            /// </summary>
            public override ActionBase<result, WAkka.EventSourced.EventSourcedExtra<a>> Invoke(global::Microsoft.FSharp.Core.Unit unitValue)
            {
                return global::WAkka.Common.CommonActions.stop<result, WAkka.EventSourced.EventSourcedExtra<a>>();
            }
        }
        
        /// <summary>
        /// Continuation that reads the outcome of persisting a workflow action and picks the next
        /// event-sourced step; it holds the context, the original action and the logger captured by
        /// PersistActionBinder.
        /// </summary>
        [Serializable]
        internal sealed class PersistResultHandler<wfResult, result, a> : FSharpFunc<PersistResult<result>, ActionBase<result, WAkka.EventSourced.EventSourcedExtra<a>>>
        {
            public WorkflowTypes.Context<wfResult> ctx;
            public ActionBase<result, SimpleExtra> action;
            public WAkka.Common.Logger log;
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PersistResultHandler(WorkflowTypes.Context<wfResult> ctx, ActionBase<result, SimpleExtra> action, WAkka.Common.Logger log)
            {
                this.ctx = ctx;
                this.action = action;
                this.log = log;
            }
            
            public override ActionBase<result, WAkka.EventSourced.EventSourcedExtra<a>> Invoke(PersistResult<result> persistResult)
            {
                // Once the journal replay is over, the workflow is started again through bgn with
                // the same context and action and a null third argument, instead of returning a
                // value.
                if (persistResult.IsRecoveryDone)
                {
                    return global::TORRETO.DynamoCore.Collection.WorkflowTypes.bgn<wfResult, result, a>(ctx, action, null);
                }

                // The journal refused to store the result: the failure is logged, the workflow's
                // owner is told, and the actor then stops.
                if (persistResult is PersistResult<result>.ActionResultRejected rejected)
                {
                    result res = rejected.result;
                    Exception reason = rejected.reason;
                    
                    log.Error(string.Format("Got persistence rejection failure when processing {0}: {1}", (object) res, reason));
                    global::TORRETO.DynamoCore.Collection.WorkflowTypes.StopAction<result, a> stopAction = global::TORRETO.DynamoCore.Collection.WorkflowTypes.StopAction<result, a>.Instance;
                    global::TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowErrorType i = global::TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowErrorType.NewPersistentRejection(reason, (object) res);
                    // The send of the WorkflowError event, carrying a PersistentRejection with the
                    // reason and the rejected result, to ctx.bgo runs first, and StopAction is
                    // bound after it, so the notice goes out before the actor stops.
                    return global::WAkka.Common.CommonActions.bindBase<global::Microsoft.FSharp.Core.Unit, result, WAkka.EventSourced.EventSourcedExtra<a>>(stopAction, global::WAkka.Common.CommonActions.send<global::TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowTerminatedEvent<wfResult>, WAkka.EventSourced.EventSourcedExtra<a>>(ctx.bgo, global::TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowTerminatedEvent<wfResult>.NewWorkflowError(i)));
                }

                // Any outcome that is neither recovery-done nor rejected is taken to be
                // ActionResult. Another case would make this cast throw InvalidCastException.
                PersistResult<result>.ActionResult obj = ((PersistResult<result>.ActionResult) (persistResult));
                return global::WAkka.EventSourced.actor.Return<result, WAkka.EventSourced.EventSourcedExtra<a>>(obj.Item);
            }
        }
        
        /// <summary>
        /// Holds the workflow context and the action to persist until a logger is supplied, and
        /// then builds the persisting step.
        /// </summary>
        [Serializable]
        internal sealed class PersistActionBinder<wfResult, result, a> : FSharpFunc<WAkka.Common.Logger, ActionBase<result, WAkka.EventSourced.EventSourcedExtra<a>>>
        {
            public WorkflowTypes.Context<wfResult> ctx;
            
            public ActionBase<result, SimpleExtra> action;
            
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PersistActionBinder(WorkflowTypes.Context<wfResult> ctx, ActionBase<result, SimpleExtra> action)
            {
                this.ctx = ctx;
                this.action = action;
            }
            
            /// <summary>
            /// The logger given here is captured in the handler so that a rejection can be logged
            /// from inside the continuation.
            /// </summary>
            public override ActionBase<result, WAkka.EventSourced.EventSourcedExtra<a>> Invoke(WAkka.Common.Logger log)
            {
                global::TORRETO.DynamoCore.Collection.WorkflowTypes.PersistResultHandler<wfResult, result, a> obj = new global::TORRETO.DynamoCore.Collection.WorkflowTypes.PersistResultHandler<wfResult, result, a>(ctx, action, log);
                // persist wraps the simple action so that its result is recorded by event
                // sourcing; bindBase then passes that PersistResult to the handler, which decides
                // the action returned.
                return global::WAkka.Common.CommonActions.bindBase<PersistResult<result>, result, WAkka.EventSourced.EventSourcedExtra<a>>((FSharpFunc<PersistResult<result>, ActionBase<result, WAkka.EventSourced.EventSourcedExtra<a>>>) obj, WAkka.EventSourced.Actions.persist<result, a>(action));
            }
        }
    }
}
