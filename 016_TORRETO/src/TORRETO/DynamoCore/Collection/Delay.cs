/*
 * Runs a timed delay as an actor workflow and reports progress through a two-argument callback
 * that takes elapsed time and then total duration. delay gets the actor's own reference and
 * schedules a repeating one-second Tick to it, then the chain SelfReceived, TimerScheduled,
 * ActorContextReceived, ReportStart and StartTimeReceived records a start time and reports zero
 * progress. delayLoop then waits for each Tick and reports the elapsed time measured from that
 * start until the duration is reached. Last, DelayFinished cancels the repeating timer. Each step
 * is an FSharpFunc continuation that bindBase hands the result of the preceding action, and every
 * step copies the shared ctx, duration and callback into its own fields.
 */
using Microsoft.FSharp.Core;
using System;
using Akkling;
using WAkka.Common;
using static WAkka.Simple;
using static WAkka.EventSourced;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using ICancelable = Akka.Actor.ICancelable;
using IActorContext = WAkka.Common.IActorContext;

namespace TORRETO.DynamoCore.Collection {
    internal static class Delay
    {
        /// <summary>
        /// Shared by every nested continuation below, so each log line from a delay carries this
        /// class's logger name.
        /// </summary>
        internal static NLog.Logger log { get; } = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Single-case union used only as the result value of delayLoop, telling the caller that
        /// the loop reached the full duration. It has one value and no data, so every equality,
        /// hash and comparison member below treats any two non-null instances as identical.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class StageDone : IEquatable<StageDone>, System.Collections.IStructuralEquatable, IComparable<StageDone>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The one shared instance that Done hands out; the constructor is internal, so code
            /// elsewhere in the program still reaches this value through Done.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly StageDone _unique_StageDone = new StageDone();
            [System.Diagnostics.DebuggerNonUserCode()]
            internal StageDone() { }

            /// <summary>
            /// Returns the same shared instance on each call, so reference and structural equality
            /// both hold between two Done values.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static StageDone Done
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_StageDone;
                }
            }
            /// <summary>
            /// Always 0 because the union has exactly one case.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int Tag
            {
                [System.Diagnostics.DebuggerNonUserCode()]
                get
                {
                    return 0;
                }
            }
            /// <summary>
            /// Called by the DebuggerDisplay attribute on the class, and formats with FSharp.Core's
            /// structured "%+0.8A" printer.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StageDone, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Uses FSharp.Core's "%+A" structured printing, so the text is the case name rather
            /// than the .NET type name.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StageDone, string>, Unit, string, string, StageDone>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Two non-null instances compare as equal (0), a non-null instance ranks above null
            /// (1), and null against non-null gives -1.
            /// </summary>
            public int CompareTo(Delay.StageDone obj)
            {
                if (this != null)
                {
                    if(obj != null)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if(obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            public int CompareTo(object obj)
            {
                // An argument of any other type makes this cast throw InvalidCastException, while
                // a null argument casts to null and so yields 1.
                var obj2 = (Delay.StageDone)obj;
                return this.CompareTo(obj2);
            }

            /// <summary>
            /// The comparer argument is never consulted, because a case with no fields has nothing
            /// to pass to it.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                var obj2 = (Delay.StageDone)obj;
                if (this != null)
                {
                    if(obj2 != null)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if(obj2 != null)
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
            /// Returns 0 for every instance, which matches the rule above that all instances are
            /// equal.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    return 0;
                }
                else
                {
                    return 0;
                }
            }

            public override sealed int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Any StageDone counts as equal no matter which comparer is passed, and any other type
            /// counts as unequal.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj is Delay.StageDone)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if(obj != null)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            public bool Equals(Delay.StageDone obj)
            {
                if (this != null)
                {
                    if(obj != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if(obj != null)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            /// <summary>
            /// The "as" cast yields null for a foreign type, so this method returns false for it
            /// instead of throwing the way CompareTo(object) does.
            /// </summary>
            public override sealed bool Equals(object obj)
            {
                 Delay.StageDone a = (obj as Delay.StageDone);
                 if (a != null)
                 {
                     return this.Equals(a);
                 }
                 else
                 {
                     return false;
                 }
            }
        }

        /// <summary>
        /// One step of the progress loop. It blocks until the next Interval message arrives and
        /// then lets IntervalReceived decide whether to report progress and loop again or finish
        /// with StageDone.Done. start is the recorded start time, and lastElapsed is the elapsed
        /// time at the previous report, which is zero on the first call.
        /// </summary>
        internal static ActionBase<Delay.StageDone, SimpleExtra> delayLoop(FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate, TimeSpan duration, IActorContext actor, DateTime start, TimeSpan lastElapsed)
        {
            // The Tick itself carries no data, so its value is dropped with ignoreResult, and the
            // continuation reads the actor time itself.
            return WAkka.Common.CommonActions.bindBase(new Delay.IntervalReceived(progressUpdate, duration, actor, start, lastElapsed), WAkka.Common.CommonActions.ignoreResult(WAkka.Simple.Actions.Receive.Only<Delay.Interval>(null)));
        }

        /// <summary>
        /// Single-case union whose only value, Tick, is the message that the repeating timer sends
        /// to the actor. Its members behave exactly like those of StageDone: all instances are
        /// equal, hash to 0 and compare as 0.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class Interval : IEquatable<Delay.Interval>, System.Collections.IStructuralEquatable, IComparable<Delay.Interval>, IComparable, System.Collections.IStructuralComparable
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly Interval _unique_Interval = new Interval();
            [System.Diagnostics.DebuggerNonUserCode()]
            internal Interval() { }

            /// <summary>
            /// Returns the shared instance, so every scheduled send reuses one message object.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static Interval Tick
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_Interval;
                }
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int Tag
            {
                [System.Diagnostics.DebuggerNonUserCode()]
                get
                {
                    return 0;
                }
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.SpecialNameAttribute()]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Interval, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Interval, string>, Unit, string, string, Interval>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Non-null against non-null gives 0, non-null against null gives 1, and null against
            /// non-null gives -1.
            /// </summary>
            public int CompareTo(Delay.Interval obj)
            {
                if (this != null)
                {
                    if(obj != null)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if(obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            public int CompareTo(object obj)
            {
                // An argument that is not an Interval makes this cast throw InvalidCastException.
                var obj2 = (Delay.Interval)obj;
                return this.CompareTo(obj2);
            }

            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                var obj2 = (Delay.Interval)obj;
                if (this != null)
                {
                    if(obj2 != null)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if(obj2 != null)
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
            /// Returns 0 for every instance, in line with all instances being equal.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    return 0;
                }
                else
                {
                    return 0;
                }
            }

            public override sealed int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Returns true for any Interval and false for any other type; the comparer is ignored.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj is Delay.Interval)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if(obj != null)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            public bool Equals(Delay.Interval obj)
            {
                if (this != null)
                {
                    if(obj != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    if(obj != null)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            public override sealed bool Equals(object obj)
            {
                 // The "as" cast turns a foreign type into null, so such a call returns false
                 // rather than throwing.
                 Delay.Interval a = (obj as Delay.Interval);
                 if (a != null)
                 {
                     return this.Equals(a);
                 }
                 else
                 {
                     return false;
                 }
            }
        }

        /// <summary>
        /// Entry point. It delays for duration inside an event-sourced workflow and calls
        /// progressUpdate(elapsed, duration) at the start, on about every second of progress and
        /// once at the end. Finishing waits for the first one-second Tick at or after duration, so
        /// a zero duration still takes about one second.
        /// </summary>
        internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> delay<T>(WorkflowTypes.Context<T> ctx, TimeSpan duration, FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate)
        {
            // The actor's own reference is fetched first because the timer scheduled in
            // SelfReceived must send its Ticks to this same actor.
            return WAkka.Common.CommonActions.bindBase(new Delay.SelfReceived<T>(ctx, duration, progressUpdate), WAkka.Common.CommonActions.getActor<object, EventSourcedExtra<NoSnapshotExtra>>());
        }

        /// <summary>
        /// Last continuation of the chain, run after the progress loop returns. It holds the handle
        /// of the repeating timer so that it can stop it.
        /// </summary>
        [Serializable]
        internal sealed class DelayFinished : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public ICancelable cancel;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal DelayFinished(ICancelable cancel) {
                this.cancel = cancel;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitVar)
            {
                // Without this call the timer would keep sending a Tick to the actor every second
                // after the delay is over.
                cancel.Cancel();
                log.Info("delay is finished");
                // Zero gives delay its unit result.
                return WAkka.EventSourced.actor.Zero<EventSourcedExtra<NoSnapshotExtra>>();
            }
        }

        /// <summary>
        /// Continuation that starts the next pass of delayLoop, passing the just-measured elapsed
        /// as the new lastElapsed. Looping through this object rather than inside IntervalReceived
        /// makes each pass wait for a fresh Tick.
        /// </summary>
        [Serializable]
        internal sealed class NextInterval : FSharpFunc<Unit, ActionBase<Delay.StageDone, SimpleExtra>>
        {
            public FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate;
            public TimeSpan duration;
            public IActorContext actor;
            public DateTime start;
            public TimeSpan elapsed;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal NextInterval(FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate, TimeSpan duration, IActorContext actor, DateTime start, TimeSpan elapsed) {
                this.progressUpdate = progressUpdate;
                this.duration = duration;
                this.actor = actor;
                this.start = start;
                this.elapsed = elapsed;
            }

            public override ActionBase<Delay.StageDone, SimpleExtra> Invoke(Unit unitVar)
            {
                return Delay.delayLoop(this.progressUpdate, this.duration, this.actor, this.start, this.elapsed);
            }
        }

        /// <summary>
        /// Runs after each Tick. It works out how long the delay has been running and either
        /// reports progress and loops, or reports completion and returns Done.
        /// </summary>
        [Serializable]
        internal sealed class IntervalReceived : FSharpFunc<Unit, ActionBase<Delay.StageDone, SimpleExtra>>
        {
            public FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate;
            public TimeSpan duration;
            public IActorContext actor;
            public DateTime start;
            public TimeSpan lastElapsed;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal IntervalReceived(FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate, TimeSpan duration, IActorContext actor, DateTime start, TimeSpan lastElapsed) {
                this.progressUpdate = progressUpdate;
                this.duration = duration;
                this.actor = actor;
                this.start = start;
                this.lastElapsed = lastElapsed;
            }
            public override ActionBase<Delay.StageDone, SimpleExtra> Invoke(Unit unitVar)
            {
                // Elapsed time is measured from the recorded start rather than by counting Ticks,
                // so a late or missed Tick does not skew it. Example: start at 10:00:00 and a Tick
                // handled at 10:00:02.3 give an elapsed of 2.3 s.
                TimeSpan elapsed = TORRETO.DynamoCore.Common.Utilities.getActorTime(this.actor) - this.start;
                // Example with a duration of 3 s: Ticks at about 1 s and 2 s take this branch and
                // report (1 s, 3 s) and (2 s, 3 s). The Tick at about 3 s, where elapsed >=
                // duration, takes the else branch.
                if (elapsed < this.duration)
                {
                    var next = new Delay.NextInterval(this.progressUpdate, this.duration, this.actor, this.start, elapsed);
                    ActionBase<Unit, SimpleExtra> actionBase;
                    // Progress is reported only when elapsed has grown since the last report, so a
                    // Tick that arrives while the actor time has not advanced sends no repeated or
                    // backward update.
                    if (elapsed > this.lastElapsed)
                    {
                        FSharpFunc<TimeSpan, TimeSpan>.InvokeFast<Unit>(this.progressUpdate, elapsed, this.duration);
                        actionBase = WAkka.Simple.actor.Zero<SimpleExtra>();
                    }
                    else
                    {
                        actionBase = WAkka.Simple.actor.Zero<SimpleExtra>();
                    }
                    // Both branches end in Zero, so the loop goes on the same way whether or not a
                    // report was made. Only the side effect of the callback differs.
                    return WAkka.Common.CommonActions.bindBase(next, actionBase);
                }
                else
                {
                    // Reports duration as elapsed rather than the real elapsed time, so the final
                    // update always shows exactly full progress, for example (3 s, 3 s) even when
                    // the Tick came at 3.4 s.
                    FSharpFunc<TimeSpan, TimeSpan>.InvokeFast<Unit>(this.progressUpdate, this.duration, this.duration);
                    return WAkka.Simple.actor.Return<Delay.StageDone, SimpleExtra>(StageDone.Done);
                }
            }
        }

        /// <summary>
        /// Gets the recorded start time, runs the whole progress loop from it, and then hands off
        /// to DelayFinished. It carries the timer handle through, which DelayFinished needs to stop
        /// the timer.
        /// </summary>
        [Serializable]
        internal sealed class StartTimeReceived<T> : FSharpFunc<DateTime, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<T> ctx;
            public TimeSpan duration;
            public FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate;
            public ICancelable cancel;
            public IActorContext actor;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal StartTimeReceived(WorkflowTypes.Context<T> ctx, TimeSpan duration, FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate, ICancelable cancel, IActorContext actor) {
                this.ctx = ctx;
                this.duration = duration;
                this.progressUpdate = progressUpdate;
                this.cancel = cancel;
                this.actor = actor;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(DateTime start)
            {
                // Debug-level only, and it logs the start time that the loop measures elapsed time
                // against.
                log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, DateTime>("start time is %P()", new object[] { start }, null)));
                var finished = new Delay.DelayFinished(this.cancel);
                // The loop starts with a lastElapsed of zero, so the first Tick with a positive
                // elapsed time is reported. The loop's StageDone result is dropped, and
                // DelayFinished runs only after the loop has returned, so the timer keeps ticking
                // for as long as the loop needs it.
                return WAkka.Common.CommonActions.bindBase(finished, WAkka.Common.CommonActions.ignoreResult(WorkflowTypes.persistAction<T, Delay.StageDone>(this.ctx, Delay.delayLoop(this.progressUpdate, this.duration, this.actor, start, TimeSpan.FromSeconds(0.0)))));
            }
        }

        /// <summary>
        /// Makes the zero-progress report and yields the actor's current time, which becomes the
        /// start time for the rest of the delay. The actor reference it receives is not used.
        /// </summary>
        [Serializable]
        internal sealed class ReportStart : FSharpFunc<IActorRef<object>, ActionBase<DateTime, SimpleExtra>>
        {
            public TimeSpan duration;
            public FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate;
            public IActorContext actor;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal ReportStart(TimeSpan duration, FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate, IActorContext actor) {
                this.duration = duration;
                this.progressUpdate = progressUpdate;
                this.actor = actor;
            }
            public override ActionBase<DateTime, SimpleExtra> Invoke(IActorRef<object> self)
            {
                // Sends the (0, duration) report before any Tick arrives, so progress is shown
                // from the moment the delay begins.
                FSharpFunc<TimeSpan, TimeSpan>.InvokeFast<Unit>(this.progressUpdate, TimeSpan.FromSeconds(0.0), this.duration);
                // The start time comes from the same getActorTime source that IntervalReceived
                // uses later, so the subtraction there compares values of the same kind.
                return WAkka.Simple.actor.Return<DateTime, SimpleExtra>(TORRETO.DynamoCore.Common.Utilities.getActorTime(this.actor));
            }
        }

        /// <summary>
        /// Gets the actor context and builds the step that records the start time. That context is
        /// stored so that each later call to getActorTime in the loop reads from it.
        /// </summary>
        [Serializable]
        internal sealed class ActorContextReceived<T> : FSharpFunc<IActorContext, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<T> ctx;
            public TimeSpan duration;
            public FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate;
            public ICancelable cancel;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal ActorContextReceived(WorkflowTypes.Context<T> ctx, TimeSpan duration, FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate, ICancelable cancel) {
                this.ctx = ctx;
                this.duration = duration;
                this.progressUpdate = progressUpdate;
                this.cancel = cancel;
            }
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorContext actor)
            {
                var startTimeReceived = new Delay.StartTimeReceived<T>(this.ctx, this.duration, this.progressUpdate, this.cancel, actor);
                // Wraps the report-and-read-time action in WorkflowTypes.persistAction with ctx,
                // and its DateTime result is what StartTimeReceived is given.
                var tprint = WorkflowTypes.persistAction<T, DateTime>(this.ctx, WAkka.Common.CommonActions.bindBase(new Delay.ReportStart(this.duration, this.progressUpdate, actor), WAkka.Common.CommonActions.getActor<object, SimpleExtra>()));
                return WAkka.Common.CommonActions.bindBase(startTimeReceived, tprint);
            }
        }

        /// <summary>
        /// Runs once the repeating timer is set up and holds on to its cancel handle, which is
        /// passed down the chain until DelayFinished uses it.
        /// </summary>
        [Serializable]
        internal sealed class TimerScheduled<T> : FSharpFunc<ICancelable, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<T> ctx;
            public TimeSpan duration;
            public FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal TimerScheduled(WorkflowTypes.Context<T> ctx, TimeSpan duration, FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate) {
                this.ctx = ctx;
                this.duration = duration;
                this.progressUpdate = progressUpdate;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(ICancelable cancel)
            {
                var contextReceived = new Delay.ActorContextReceived<T>(this.ctx, this.duration, this.progressUpdate, cancel);
                // The IActorContext is needed by getActorTime in ReportStart and IntervalReceived,
                // so it is fetched here before any time is read.
                return WAkka.Common.CommonActions.bindBase(contextReceived, WAkka.Common.CommonActions.unsafeGetActorCtx<EventSourcedExtra<NoSnapshotExtra>>());
            }
        }

        /// <summary>
        /// Gets the actor's own reference, logs the requested duration and starts the repeating
        /// timer that drives delayLoop.
        /// </summary>
        [Serializable]
        internal sealed class SelfReceived<T> : FSharpFunc<IActorRef<object>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<T> ctx;
            public TimeSpan duration;
            public FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate;
            [System.Diagnostics.DebuggerNonUserCode()]
            internal SelfReceived(WorkflowTypes.Context<T> ctx, TimeSpan duration, FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progressUpdate) {
                this.ctx = ctx;
                this.duration = duration;
                this.progressUpdate = progressUpdate;
            }
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorRef<object> self)
            {
                log.Info(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, TimeSpan>("delaying for %P()", new object[] { this.duration }, null)));
                // Used as both the initial delay and the period, so the first Tick arrives about
                // one second after scheduling and the rest follow every second. This sets how
                // often progress is reported and how far the finish can overshoot the duration.
                TimeSpan t1 = TimeSpan.FromSeconds(1.0);
                var timerScheduled = new Delay.TimerScheduled<T>(this.ctx, this.duration, this.progressUpdate);
                // The reference is retyped to Interval so that the timer sends Interval.Tick
                // values, which are the messages that Receive.Only<Interval> in delayLoop waits
                // for.
                return WAkka.Common.CommonActions.bindBase(timerScheduled, WAkka.Common.CommonActions.scheduleRepeatedly<Delay.Interval, EventSourcedExtra<NoSnapshotExtra>>(t1, t1, self.Retype<Delay.Interval>(), Delay.Interval.Tick));
            }
        }
    }
}
