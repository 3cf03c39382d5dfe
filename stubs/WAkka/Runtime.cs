// Stand-in for WAkka (the product maker's own library, not served by the registry), written from
// the project's call sites: the Akka actors that run actions. A simple actor runs its action at
// start until the action waits for a message, then hands each message to the waiting receive.
// An event-sourced actor (Akka.Persistence) first reads its snapshot and events, then runs its
// action, taking the results of persist steps from those events while they last; after that it
// runs each persist step's simple action and writes its result to the journal.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Akka.Actor;
using Akka.Event;
using Akka.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static WAkka.Common.CommonActions;
using AkkaRef = Akka.Actor.IActorRef;
using IActorContext = WAkka.Common.IActorContext;
using SimpleExtra = WAkka.Simple.SimpleExtra;

namespace WAkka.Runtime
{
    /// <summary>The timer message of a receive with a timeout, or of sleep.</summary>
    [Serializable]
    internal sealed class TimeoutToken : IEquatable<TimeoutToken>
    {
        private static long last;

        public TimeoutToken(long id)
        {
            Id = id;
        }

        public long Id { get; }

        internal static TimeoutToken Next() => new TimeoutToken(System.Threading.Interlocked.Increment(ref last));

        public bool Equals(TimeoutToken other) => other != null && other.Id == Id;

        public override bool Equals(object obj) => Equals(obj as TimeoutToken);

        public override int GetHashCode() => Id.GetHashCode();

        public override string ToString() => $"TimeoutToken {Id}";
    }

    /// <summary>An event of an event-sourced actor: the result of one persist step.</summary>
    [Serializable]
    public sealed class PersistedValue
    {
        public PersistedValue(object value)
        {
            Value = value;
        }

        public object Value { get; }

        public override string ToString() => $"PersistedValue {Value}";
    }

    /// <summary>What outlives an actor instance across Akka restarts (kept per actor cell).</summary>
    internal sealed class CellState
    {
        private static readonly ConditionalWeakTable<object, CellState> states = new ConditionalWeakTable<object, CellState>();

        internal int Restarts;

        /// <summary>The receive a checkpointed actor was waiting in when it crashed.</summary>
        internal object Checkpoint;

        internal static CellState Of(object cell) => states.GetValue(cell, _ => new CellState());
    }

    /// <summary>The context actions run with, over the Akka actor's context.</summary>
    internal sealed class WorkflowContext : IActorContext
    {
        private readonly Akka.Actor.IActorContext context;
        private readonly Func<IStash> stash;
        private Logger logger;

        internal WorkflowContext(Akka.Actor.IActorContext context, Func<IStash> stash)
        {
            this.context = context;
            this.stash = stash;
            Cell = CellState.Of(context);
        }

        internal CellState Cell { get; }

        internal List<FSharpFunc<Tuple<IActorContext, object, Exception>, Unit>> RestartHandlers { get; } =
            new List<FSharpFunc<Tuple<IActorContext, object, Exception>, Unit>>();

        public AkkaRef Self => context.Self;

        public Logger Logger => logger ??= Logging.LoggerAdapter.ofAkka(context.GetLogger());

        public IScheduler Scheduler => context.System.Scheduler;

        public IActorRefFactory ActorFactory => context;

        public void Watch(AkkaRef actor) => context.Watch(actor);

        internal void StashCurrent() => stash().Stash();

        internal void UnstashAll() => stash().UnstashAll();

        internal void Stop() => context.Stop(context.Self);

        internal void OnRestart(Exception reason, object message)
        {
            foreach (var handler in RestartHandlers)
                handler.Invoke(Tuple.Create<IActorContext, object, Exception>(this, message, reason));
        }
    }

    internal static class Loops
    {
        /// <summary>Runs the Simple steps of action until it is done, stops or waits.</summary>
        internal static ActionBase<T, TExtra> advance<T, TExtra>(ActionBase<T, TExtra> action, IActorContext ctx)
        {
            while (action is ActionBase<T, TExtra>.Simple step)
                action = step.Item.Invoke(ctx);
            return action;
        }

        internal static ActionBase<Unit, TExtra> forEach<T, TExtra>(IEnumerable<T> items, FSharpFunc<T, ActionBase<Unit, TExtra>> body) =>
            simple<Unit, TExtra>(_ => forFrom(new List<T>(items), 0, body));

        private static ActionBase<Unit, TExtra> forFrom<T, TExtra>(List<T> items, int index, FSharpFunc<T, ActionBase<Unit, TExtra>> body) =>
            index >= items.Count
                ? ActionBase<Unit, TExtra>.NewDone(null)
                : bindBase(FSharpFunc<Unit, ActionBase<Unit, TExtra>>.FromConverter(_ => forFrom(items, index + 1, body)), body.Invoke(items[index]));

        internal static ActionBase<FSharpList<TResult>, TExtra> mapList<T, TResult, TExtra>(FSharpFunc<T, ActionBase<TResult, TExtra>> f, FSharpList<T> items) =>
            simple<FSharpList<TResult>, TExtra>(_ => mapFrom(f, items, FSharpList<TResult>.Empty));

        private static ActionBase<FSharpList<TResult>, TExtra> mapFrom<T, TResult, TExtra>(FSharpFunc<T, ActionBase<TResult, TExtra>> f, FSharpList<T> rest, FSharpList<TResult> done) =>
            rest.IsEmpty
                ? ActionBase<FSharpList<TResult>, TExtra>.NewDone(ListModule.Reverse(done))
                : bindBase(FSharpFunc<TResult, ActionBase<FSharpList<TResult>, TExtra>>.FromConverter(r => mapFrom(f, rest.Tail, FSharpList<TResult>.Cons(r, done))), f.Invoke(rest.Head));

        /// <summary>
        /// A result read back from the journal as a T: a journal that serializes may give back a
        /// number of another width (a long for an int, say).
        /// </summary>
        internal static T coerce<T>(object value)
        {
            if (value == null || value is T)
                return (T)value;
            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                return (T)Convert.ChangeType(value, target);
            return (T)value;
        }
    }

    /// <summary>The actor of notPersisted and checkpointed.</summary>
    internal sealed class SimpleWorkflowActor : ActorBase, IWithUnboundedStash
    {
        private readonly ActionBase<Unit, SimpleExtra> action;
        private readonly bool checkpointed;
        private WorkflowContext ctx;
        private FSharpFunc<object, ActionBase<Unit, SimpleExtra>> waiting;
        private FSharpFunc<object, ActionBase<Unit, SimpleExtra>> handling;

        public SimpleWorkflowActor(ActionBase<Unit, SimpleExtra> action, bool checkpointed)
        {
            this.action = action;
            this.checkpointed = checkpointed;
        }

        public IStash Stash { get; set; }

        protected override void PreStart()
        {
            ctx = new WorkflowContext(Context, () => Stash);
            if (checkpointed && ctx.Cell.Checkpoint is FSharpFunc<object, ActionBase<Unit, SimpleExtra>> resume)
            {
                ctx.Cell.Checkpoint = null;
                waiting = resume;
                return;
            }
            Run(action);
        }

        protected override bool Receive(object message)
        {
            var next = waiting;
            // Nothing waits once the action has finished: the actor is stopping.
            if (next == null)
                return true;
            waiting = null;
            handling = next;
            Run(next.Invoke(message));
            handling = null;
            return true;
        }

        private void Run(ActionBase<Unit, SimpleExtra> next)
        {
            next = Loops.advance(next, ctx);
            if (next is ActionBase<Unit, SimpleExtra>.Extra wait)
            {
                waiting = wait.Item2;
                return;
            }
            // Done or Stop: the actor's work is over.
            ctx.Stop();
        }

        protected override void PreRestart(Exception reason, object message)
        {
            ctx?.OnRestart(reason, message);
            if (checkpointed)
            {
                // The children stay, so the action can go on with them from its checkpoint.
                ctx.Cell.Checkpoint = waiting ?? handling;
                PostStop();
            }
            else
                base.PreRestart(reason, message);
        }

        protected override void PostRestart(Exception reason)
        {
            CellState.Of(Context).Restarts++;
            base.PostRestart(reason);
        }
    }

    /// <summary>The actor of eventSourced and WithSnapshots (TSnapshot: their snapshot marker).</summary>
    internal sealed class EventSourcedWorkflowActor<TSnapshot> : UntypedPersistentActor, EventSourced.ISnapshotControl
    {
        /// <summary>Told to itself when recovery is over, to start the action.</summary>
        private sealed class StartAction
        {
            internal static readonly StartAction Instance = new StartAction();
        }

        private readonly Func<object, ActionBase<Unit, EventSourced.EventSourcedExtra<TSnapshot>>> makeAction;
        private readonly FSharpOption<string> persistenceId;
        private readonly Queue<object> replay = new Queue<object>();
        private readonly List<FSharpFunc<Tuple<EventSourced.ISnapshotControl, EventSourced.SnapshotResult>, bool>> snapshotHandlers =
            new List<FSharpFunc<Tuple<EventSourced.ISnapshotControl, EventSourced.SnapshotResult>, bool>>();
        private string id;
        private object snapshot;
        private bool replaying = true;
        private bool started;
        private bool finished;
        private WorkflowContext ctx;
        private EventSourced.PersistStep<TSnapshot> current;
        private FSharpFunc<object, ActionBase<Unit, EventSourced.EventSourcedExtra<TSnapshot>>> afterPersist;
        private FSharpFunc<object, ActionBase<object, SimpleExtra>> waiting;

        public EventSourcedWorkflowActor(Func<object, ActionBase<Unit, EventSourced.EventSourcedExtra<TSnapshot>>> makeAction, FSharpOption<string> persistenceId)
        {
            this.makeAction = makeAction;
            this.persistenceId = persistenceId;
        }

        public override string PersistenceId => id ??= persistenceId != null ? persistenceId.Value : Self.Path.ToStringWithoutAddress();

        protected override void PreStart()
        {
            ctx = new WorkflowContext(Context, () => Stash);
            base.PreStart();
        }

        protected override void OnRecover(object message)
        {
            switch (message)
            {
                case SnapshotOffer offer:
                    snapshot = offer.Snapshot;
                    replay.Clear();
                    break;
                case PersistedValue evt:
                    replay.Enqueue(evt.Value);
                    break;
                case RecoveryCompleted _:
                    Self.Tell(StartAction.Instance, ActorRefs.NoSender);
                    break;
            }
        }

        protected override void OnCommand(object message)
        {
            if (message is StartAction)
            {
                if (started)
                    return;
                started = true;
                RunAction(makeAction(snapshot));
                Stash.UnstashAll();
                return;
            }
            // Messages that came before the action started wait for it.
            if (!started)
            {
                Stash.Stash();
                return;
            }
            var snapshotResult = EventSourced.SnapshotResult.FromAkka(message);
            if (snapshotResult != null)
            {
                var args = Tuple.Create<EventSourced.ISnapshotControl, EventSourced.SnapshotResult>(this, snapshotResult);
                foreach (var handler in snapshotHandlers)
                    if (handler.Invoke(args))
                        break;
                return;
            }
            var next = waiting;
            if (finished || next == null)
                return;
            waiting = null;
            RunStep(next.Invoke(message));
        }

        /// <summary>Runs the event-sourced action until it is over or a persist step waits.</summary>
        private void RunAction(ActionBase<Unit, EventSourced.EventSourcedExtra<TSnapshot>> action)
        {
            while (true)
            {
                action = Loops.advance(action, ctx);
                if (!(action is ActionBase<Unit, EventSourced.EventSourcedExtra<TSnapshot>>.Extra extra))
                {
                    Finish();
                    return;
                }
                switch (extra.Item1)
                {
                    case EventSourced.SaveSnapshotStep<TSnapshot> save:
                        // While older events are replayed the snapshot would claim the newest
                        // sequence number for an older state.
                        if (replay.Count == 0)
                            SaveSnapshot(save.State);
                        action = extra.Item2.Invoke(null);
                        break;
                    case EventSourced.AddSnapshotHandlerStep<TSnapshot> add:
                        snapshotHandlers.Add(add.Handler);
                        action = extra.Item2.Invoke(null);
                        break;
                    case EventSourced.PersistStep<TSnapshot> step:
                        if (replay.Count > 0)
                        {
                            action = extra.Item2.Invoke(step.OnResult(replay.Dequeue()));
                            break;
                        }
                        if (replaying)
                        {
                            replaying = false;
                            if (!step.IsSimple)
                            {
                                action = extra.Item2.Invoke(step.RecoveryDone);
                                break;
                            }
                        }
                        current = step;
                        afterPersist = extra.Item2;
                        RunStep(step.Action);
                        return;
                    default:
                        throw new InvalidOperationException($"Unknown event-sourced step {extra.Item1}");
                }
            }
        }

        /// <summary>Runs the simple action of the current persist step; writes its result when it is done.</summary>
        private void RunStep(ActionBase<object, SimpleExtra> action)
        {
            action = Loops.advance(action, ctx);
            switch (action)
            {
                case ActionBase<object, SimpleExtra>.Extra wait:
                    waiting = wait.Item2;
                    return;
                case ActionBase<object, SimpleExtra>.Done done:
                    var value = done.Item;
                    var step = current;
                    var next = afterPersist;
                    Persist(new PersistedValue(value), _ =>
                    {
                        current = null;
                        afterPersist = null;
                        RunAction(next.Invoke(step.OnResult(value)));
                    });
                    return;
                default:
                    Finish();
                    return;
            }
        }

        private void Finish()
        {
            finished = true;
            waiting = null;
            ctx.Stop();
        }

        protected override void OnPersistRejected(Exception cause, object @event, long sequenceNr)
        {
            var step = current;
            var next = afterPersist;
            current = null;
            afterPersist = null;
            if (step != null && !step.IsSimple && @event is PersistedValue rejected)
            {
                RunAction(next.Invoke(step.OnRejected(rejected.Value, cause)));
                return;
            }
            base.OnPersistRejected(cause, @event, sequenceNr);
            ctx.Logger.Error(cause, $"Persisting {@event} was rejected, stopping");
            Finish();
        }

        protected override void PreRestart(Exception reason, object message)
        {
            ctx?.OnRestart(reason, message);
            base.PreRestart(reason, message);
        }

        protected override void PostRestart(Exception reason)
        {
            CellState.Of(Context).Restarts++;
            base.PostRestart(reason);
        }

        void EventSourced.ISnapshotControl.DeleteMessages(long toSequenceNr) => DeleteMessages(toSequenceNr);

        void EventSourced.ISnapshotControl.DeleteSnapshots(SnapshotSelectionCriteria criteria) => DeleteSnapshots(criteria);
    }
}
