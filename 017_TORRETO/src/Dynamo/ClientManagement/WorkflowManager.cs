/*
 * Provides structural comparison, hashing and equality for WorkflowType values, the receive loops
 * of a persistent workflow actor, its startup wiring, and the RunResult union. The comparison
 * helpers switch on the tag and compare the payload fields of tags 0, 1, 2 and 5 in turn; every
 * other tag carries no data. Each loop function binds ctx.Receive() to a handler object that
 * captures all of the loop's arguments, so the actor's state is carried by arguments rather than
 * by mutable fields. start creates two pub-sub/publisher pairs, spawns the persistent actor with a
 * behavior built from them, and registers a cleanup for when that actor stops.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akka.Actor;
using Akkling;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using TORRETO.AkkaUtilities;
using TORRETO.DynamoCore.Collection;
using static Akkling.ActorRefs;

namespace TORRETO.Dynamo.ClientManagement
{
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class WorkflowManager
    {
        /// <summary>
        /// Uses the generic comparer for the payload fields; the result is otherwise the same as
        /// CompareWorkflowTypesWith.
        /// </summary>
        internal static int CompareWorkflowTypes(WorkflowType @this, WorkflowType obj, Unit unitVar)
        {
            return CompareWorkflowTypesWith(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
        }

        internal static int CompareWorkflowTypesWith(IComparer comp, WorkflowType @this, WorkflowType objTemp, Unit unitVar)
        {
            // Tags 3 and 4 have no branch and fall to the default, because only tags 0, 1, 2 and 5
            // carry fields.
            switch (@this.Tag)
            {
                case 0:
                    {
                        var self = (WorkflowType.CuvetteCalibration)@this;
                        var other = (WorkflowType.CuvetteCalibration)objTemp;
                        return self.item.CompareTo(other.item, comp);
                    }
                case 1:
                    {
                        var self = (WorkflowType.DlsMeasurement)@this;
                        var other = (WorkflowType.DlsMeasurement)objTemp;
                        // Fields are compared lexicographically, with item1 deciding first and
                        // item2 read only when item1 ties.
                        int result = self.item1.CompareTo(other.item1, comp);
                        if (result != 0)
                        {
                            return result;
                        }
                        return self.item2.CompareTo(other.item2, comp);
                    }
                case 2:
                    {
                        var self = (WorkflowType.PlateMeasurement)@this;
                        var other = (WorkflowType.PlateMeasurement)objTemp;
                        int result = self.item1.CompareTo(other.item1, comp);
                        if (result != 0)
                        {
                            return result;
                        }
                        return self.item2.CompareTo(other.item2, comp);
                    }
                // Quick-measurement values compare on their single item.
                case 5:
                    {
                        var self = (WorkflowType.PerformPlateQuickMeasurement)@this;
                        var other = (WorkflowType.PerformPlateQuickMeasurement)objTemp;
                        return self.item.CompareTo(other.item, comp);
                    }
                // Two values with any tag not handled above compare equal, since there are no
                // fields to order them by.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Mixes the tag and then the fields into a running hash with the step hash = -1640531527 +
        /// (field + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)). The sums can exceed the int range and
        /// wrap.
        /// </summary>
        internal static int HashWorkflowType(IEqualityComparer comp, WorkflowType @this, Unit unitVar)
        {
            int hash;
            switch (@this.Tag)
            {
                case 0:
                    {
                        var self = (WorkflowType.CuvetteCalibration)@this;
                        hash = 0;
                        // With a seed of 0 the shift terms are both 0, so the result is just
                        // -1640531527 plus the item's hash.
                        hash = -1640531527 + (self.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                case 1:
                    {
                        var self = (WorkflowType.DlsMeasurement)@this;
                        hash = 1;
                        // The seed 1 gives (1 << 6) + (1 >> 2) = 64, so this step yields item2's
                        // hash + 64 - 1640531527. That value then seeds the item1 step, so
                        // swapping the two fields changes the hash.
                        hash = -1640531527 + (self.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + (self.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                case 2:
                    {
                        var self = (WorkflowType.PlateMeasurement)@this;
                        hash = 2;
                        // Fields are folded in the same order as for DlsMeasurement (item2 first,
                        // then item1). Only the seed of 2 separates the two cases when their
                        // fields hash alike.
                        hash = -1640531527 + (self.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + (self.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                case 5:
                    {
                        var self = (WorkflowType.PerformPlateQuickMeasurement)@this;
                        hash = 5;
                        hash = -1640531527 + (self.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                default:
                    // Fieldless cases hash to their own tag number, so, for example, tag 3 hashes
                    // to 3.
                    return @this._tag;
            }
        }

        internal static bool WorkflowTypesEqual(WorkflowType @this, WorkflowType that, IEqualityComparer comp, Unit unitVar)
        {
            switch (@this.Tag)
            {
                case 0:
                    {
                        var self = (WorkflowType.CuvetteCalibration)@this;
                        var other = (WorkflowType.CuvetteCalibration)that;
                        return self.item.Equals(other.item, comp);
                    }
                case 1:
                    {
                        var self = (WorkflowType.DlsMeasurement)@this;
                        var other = (WorkflowType.DlsMeasurement)that;
                        return self.item1.Equals(other.item1, comp) && self.item2.Equals(other.item2, comp);
                    }
                case 2:
                    {
                        var self = (WorkflowType.PlateMeasurement)@this;
                        var other = (WorkflowType.PlateMeasurement)that;
                        return self.item1.Equals(other.item1, comp) && self.item2.Equals(other.item2, comp);
                    }
                case 5:
                    {
                        var self = (WorkflowType.PerformPlateQuickMeasurement)@this;
                        var other = (WorkflowType.PerformPlateQuickMeasurement)that;
                        return self.item.Equals(other.item, comp);
                    }
                default:
                    // Fieldless cases report equal without any check, which relies on the caller
                    // having matched tags first.
                    return true;
            }
        }

        /// <summary>
        /// Returns a curried function object that captures ctx and wfState. Given a CancelToken and
        /// then an ICanTell&lt;Cancelled&gt;, it produces a bool.
        /// </summary>
        internal static FSharpFunc<CancelToken, FSharpFunc<ICanTell<Cancelled>, bool>> TryCancel(Eventsourced<object> ctx, Private.WorkflowState wfState)
        {
            return new TryCancelFunc(ctx, wfState);
        }

        /// <summary>
        /// Waits for the next message and hands it to ItemsLoopHandler together with every
        /// argument. Whatever effect that handler returns becomes the actor's next behavior.
        /// </summary>
        internal static Akkling.Actors.Effect<object> ItemsLoop(IActorRefFactory parent, Types.Parameters ps, IActorRef<WorkflowUpdate> pub, IActorRef<WorkflowTypes.WorkflowAlarm> workflowAlarmPub, Eventsourced<object> ctx, Private.Items items, Private.WorkflowState wfState)
        {
            return ComputationExpressions.actor.Bind<object>(ctx.Receive(), new ItemsLoopHandler(parent, ps, pub, workflowAlarmPub, ctx, items, wfState));
        }

        /// <summary>
        /// Takes the same arguments as ItemsLoop but continues through ItemsLoopNextHandler, so the
        /// two states differ only in how the next message is handled.
        /// </summary>
        internal static Akkling.Actors.Effect<object> ItemsLoopNext(IActorRefFactory parent, Types.Parameters ps, IActorRef<WorkflowUpdate> pub, IActorRef<WorkflowTypes.WorkflowAlarm> workflowAlarmPub, Eventsourced<object> ctx, Private.Items items, Private.WorkflowState wfState)
        {
            return ComputationExpressions.actor.Bind<object>(ctx.Receive(), new ItemsLoopNextHandler(parent, ps, pub, workflowAlarmPub, ctx, items, wfState));
        }

        /// <summary>
        /// The four option values are threaded into ResourcesLoopHandler with the shared arguments.
        /// Changing any of them needs a new call that builds a fresh handler.
        /// </summary>
        internal static Akkling.Actors.Effect<object> ResourcesLoop(IActorRefFactory parent, Types.Parameters ps, IActorRef<WorkflowUpdate> pub, IActorRef<WorkflowTypes.WorkflowAlarm> workflowAlarmPub, Eventsourced<object> ctx, Private.WorkflowState wfState, FSharpOption<TORRETO.Dynamo.Management.Types.SelectedInstrument> inst, FSharpOption<FSharpList<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>> cuvettes, FSharpOption<FSharpList<TORRETO.DynamoCore.Common.Solvents.Solvent>> solvents, FSharpOption<FSharpList<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult>> leakChecks)
        {
            return ComputationExpressions.actor.Bind<object>(ctx.Receive(), new ResourcesLoopHandler(parent, ps, pub, workflowAlarmPub, ctx, wfState, inst, cuvettes, solvents, leakChecks));
        }

        /// <summary>
        /// The first state, while the journal is replayed: the events rebuild the workflow state
        /// (HandleRunning); no command is handled here.
        /// </summary>
        internal static Akkling.Actors.Effect<object> IdleLoop(IActorRefFactory parent, Types.Parameters ps, IActorRef<WorkflowUpdate> pub, IActorRef<WorkflowTypes.WorkflowAlarm> workflowAlarmPub, Eventsourced<object> ctx, Private.WorkflowState wfState)
        {
            // Binding to ctx.Receive() suspends the actor until a message or replayed event
            // arrives, and IdleLoopHandler then picks the continuation.
            return ComputationExpressions.actor.Bind<object>(ctx.Receive(), new IdleLoopHandler(parent, ps, pub, workflowAlarmPub, ctx, wfState));
        }

        /// <summary>
        /// Returns the command reference and the two subscribe-only references. All actor names
        /// below are fixed, so calling this twice under the same parent collides on names.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        internal static Actors start(IActorRefFactory parent, Types.Parameters ps, IActorRef<PubSub.Subscribe<Types.NewDispatch>> clientSub)
        {
            // The update pub-sub starts with WorkflowDone as its initial value.
            IActorRef<PubSub.PubSubMsg<WorkflowUpdate>> updatePubSub = PubSub.startPubSub<WorkflowUpdate>(parent, FSharpOption<string>.Some("workflow-mgr-ps"), FSharpOption<WorkflowUpdate>.Some(WorkflowUpdate.WorkflowDone));
            IActorRef<WorkflowUpdate> updatePublisher = PubSub.publisherAlwaysUpdateInitial<WorkflowUpdate>(parent, FSharpOption<string>.Some("workflow-mgr-pub"), updatePubSub);
            // The alarm pub-sub is given None, so it has no initial alarm.
            IActorRef<PubSub.PubSubMsg<WorkflowTypes.WorkflowAlarm>> alarmPubSub = PubSub.startPubSub<WorkflowTypes.WorkflowAlarm>(parent, FSharpOption<string>.Some("workflow-alarm-ps"), FSharpOption<WorkflowTypes.WorkflowAlarm>.None);
            IActorRef<WorkflowTypes.WorkflowAlarm> alarmPublisher = PubSub.publisherAlwaysUpdateInitial<WorkflowTypes.WorkflowAlarm>(parent, FSharpOption<string>.Some("workflow-alarm-pub"), alarmPubSub);
            // Retyping narrows the alarm pub-sub reference to its Subscribe messages, which is the
            // only alarm capability returned to callers.
            IActorRef<PubSub.Subscribe<WorkflowTypes.WorkflowAlarm>> alarmSubscribe = alarmPubSub.Retype<PubSub.Subscribe<WorkflowTypes.WorkflowAlarm>>();
            // The behavior captures the client dispatch subscription and both publishers, and it
            // is invoked with the persistent actor's Eventsourced context.
            FSharpFunc<Eventsourced<object>, Akkling.Actors.Effect<object>> behavior = new ActorBehavior(parent, ps, clientSub, updatePublisher, alarmPublisher);
            LogManager.GetLogger("Dynamo.ClientManagement.WorkflowManager").Debug("Spawning actor");
            // FunPersistentActor runs the behavior as an event-sourced actor under the name
            // "workflow-mgr". The reference is retyped to object so it can be watched and later
            // narrowed to Cmd.
            IActorRef<object> workflowActor = Spawn.spawn<object>(parent, "workflow-mgr", Akkling.Props.Props<object>.Create<FunPersistentActor<object>, Eventsourced<object>, object>(behavior)).Retype<object>();
            IActorRef<PubSub.Subscribe<WorkflowUpdate>> updateSubscribe = updatePubSub.Retype<PubSub.Subscribe<WorkflowUpdate>>();
            // OnStopCleanup receives every pub-sub, publisher and subscribe reference created
            // here, and onStop ties it to the lifetime of workflowActor.
            IActorRef<OnStop.Cancel> stopWatcher = OnStop.onStop<object>(parent, workflowActor, new OnStopCleanup(updatePubSub, updatePublisher, alarmPubSub, alarmPublisher, alarmSubscribe, updateSubscribe));
            // Callers can send only Cmd messages to the workflow actor and can only subscribe to
            // updates and alarms.
            return new Actors(workflowActor.Retype<Cmd>(), updateSubscribe, alarmSubscribe);
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal abstract partial class RunResult : IEquatable<RunResult>, IStructuralEquatable, IComparable<RunResult>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// RunResult has three cases: Running, which carries a CancelToken, and the fieldless
            /// AlreadyRunning and Failed. Each fieldless case is one shared instance, so a case
            /// test by type, as IsAlreadyRunning does, is enough.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly RunResult _unique_AlreadyRunning = new _AlreadyRunning();

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly RunResult _unique_Failed = new _Failed();

            [DebuggerNonUserCode]
            internal RunResult()
            {
            }

            /// <summary>
            /// Running is the only case that allocates; each call wraps the given token in a new
            /// instance.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            internal static RunResult NewRunning(CancelToken item)
            {
                return new Running(item);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            internal bool IsRunning
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is Running;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            internal static RunResult AlreadyRunning
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get
                {
                    return _unique_AlreadyRunning;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            internal bool IsAlreadyRunning
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is _AlreadyRunning;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            internal static RunResult Failed
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get
                {
                    return _unique_Failed;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            internal bool IsFailed
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is _Failed;
                }
            }

            /// <summary>
            /// Running is not tested directly but is the fallthrough, so Failed gives 2,
            /// AlreadyRunning gives 1 and anything else gives 0.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
            internal int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    if (this is _Failed)
                    {
                        return 2;
                    }
                    else if (this is _AlreadyRunning)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            [SpecialName, DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Gives the debugger display a structured printout of the value with width and
                // precision flags.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RunResult, string>>(new PrintfFormat<FSharpFunc<RunResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                // Prints the case name and, for Running, its token, using the %+A structured
                // format.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RunResult, string>>(new PrintfFormat<FSharpFunc<RunResult, string>, Unit, string, string, RunResult>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders first by case index and then, within Running, by token through the generic
            /// comparer. A null sorts before any value.
            /// </summary>
            public int CompareTo(RunResult obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // The index mirrors Tag: Failed is 2, AlreadyRunning is 1 and Running is
                        // 0.
                        int thisIdx = this is _Failed ? 2 :
                  this is _AlreadyRunning ? 1 : 0;
                        int thatIdx = obj is _Failed ? 2 :
                  obj is _AlreadyRunning ? 1 : 0;
                        // Different cases return the index difference; for example, Running
                        // against Failed gives 0 - 2 = -2. Equal fieldless cases give 0, and only
                        // two Running values reach the token comparison, where the cast of obj
                        // holds because the indices matched.
                        return thisIdx == thatIdx ? this is Running ?
                     ((Running)this).item.CompareTo(((Running)obj).item, LanguagePrimitives.GenericComparer) : 0 : thisIdx - thatIdx;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    // This branch can only be reached for a null receiver, so a null is treated as
                    // smaller than any value and equal to another null.
                    if (obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// Casts obj to RunResult, so an argument of any other type throws instead of returning
            /// a result.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((RunResult)obj);
            }

            /// <summary>
            /// Works the same way as the typed CompareTo, except that Running tokens are ordered by
            /// the supplied comparer rather than the generic one.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var source = (RunResult)obj;
                if (this != null)
                {
                    if ((RunResult)obj != null)
                    {
                        int thisIdx = this is _Failed ? 2 :
                  this is _AlreadyRunning ? 1 : 0;
                        int thatIdx = source is _Failed ? 2 :
                  source is _AlreadyRunning ? 1 : 0;
                        return thisIdx == thatIdx ? this is Running ?
                     ((Running)this).item.CompareTo(((Running)source).item, comp) : 0 : thisIdx - thatIdx;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((RunResult)obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// Uses the same case index as Tag. Only Running mixes in a field hash, and the
            /// fieldless cases hash to 1 or 2.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                {
                    return 0;
                }
                else
                {
                    int tag = this is Running ? 0 :
                  this is _Failed ? 2 :
                  this is _AlreadyRunning ? 1 : 0;
                    // For Running the tag is 0, so both shift terms vanish and the hash is
                    // -1640531527 plus the token's hash.
                    return tag == 0 ? -1640531527 + (((Running)this).item.GetHashCode(comp) + (tag << 6) + (tag >> 2)) : tag;
                }
            }

            /// <summary>
            /// Delegates to the generic equality comparer, so this hash matches GetHashCode(comp)
            /// when it is given that same comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
        }
    }
}
