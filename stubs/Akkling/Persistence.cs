// Stand-in for Akkling.Persistence (not served by the registry), written from the project's call
// sites: event-sourced function actors. A FunPersistentActor is a real Akka.Persistence actor
// (persistence id: the actor's path); its behaviour gets the replayed events while recovering,
// then the commands, and returns PersistentEffect.Persist/PersistAll to write events to the
// journal; each written event is then given to the behaviour (HasPersisted() is true then).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Akka.Actor;
using Akka.Persistence;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static Akkling.Actors;

namespace Akkling.Persistence
{
    /// <summary>The event-sourced actor as its behaviour sees it.</summary>
    public interface Eventsourced<T> : Actor<T>
    {
        /// <summary>True while the journal's events are replayed.</summary>
        bool IsRecovering();

        /// <summary>True while the behaviour handles an event just written to the journal.</summary>
        bool HasPersisted();

        long LastSequenceNr();

        string PersistenceId();
    }

    /// <summary>Effects that write events to the journal.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class PersistentEffect<T> : Effect<T>
    {
        public static class Tags
        {
            public const int Persist = 0;
            public const int PersistAll = 1;
            public const int Defer = 2;
        }

        internal PersistentEffect()
        {
        }

        public abstract int Tag { get; }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static PersistentEffect<T> NewPersist(T item) => new Persist(item);

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static PersistentEffect<T> NewPersistAll(IEnumerable<T> item) => new PersistAll(item);

        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static PersistentEffect<T> NewDefer(IEnumerable<T> item) => new Defer(item);

        public bool IsPersist => Tag == Tags.Persist;

        public bool IsPersistAll => Tag == Tags.PersistAll;

        public bool IsDefer => Tag == Tags.Defer;

        public bool WasHandled() => true;

        public void OnApplied(Actor<T> context, object message)
        {
            if (!(context is PersistentContext<T> persistent))
                throw new InvalidOperationException("A persistent effect can only be used by a persistent actor (FunPersistentActor).");
            persistent.Apply(this);
        }

        public sealed class Persist : PersistentEffect<T>
        {
            internal Persist(T item)
            {
                Item = item;
            }

            public override int Tag => Tags.Persist;

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public T Item { get; }
        }

        public sealed class PersistAll : PersistentEffect<T>
        {
            internal PersistAll(IEnumerable<T> item)
            {
                Item = item;
            }

            public override int Tag => Tags.PersistAll;

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public IEnumerable<T> Item { get; }
        }

        public sealed class Defer : PersistentEffect<T>
        {
            internal Defer(IEnumerable<T> item)
            {
                Item = item;
            }

            public override int Tag => Tags.Defer;

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public IEnumerable<T> Item { get; }
        }
    }

    /// <summary>Events of a persistent actor's journal work, given to behaviours that take any object.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class PersistentLifecycleEvent : IEquatable<PersistentLifecycleEvent>, IStructuralEquatable
    {
        public static class Tags
        {
            public const int ReplaySucceed = 0;
            public const int ReplayFailed = 1;
            public const int PersistRejected = 2;
            public const int PersistFailed = 3;
        }

        internal static readonly PersistentLifecycleEvent _unique_ReplaySucceed = new PersistentLifecycleEvent(Tags.ReplaySucceed);

        internal PersistentLifecycleEvent(int tag)
        {
            Tag = tag;
        }

        public int Tag { get; }

        public static PersistentLifecycleEvent ReplaySucceed => _unique_ReplaySucceed;

        public static PersistentLifecycleEvent NewReplayFailed(Exception cause, object message) => new ReplayFailed(cause, message);

        public static PersistentLifecycleEvent NewPersistRejected(Exception cause, object @event, long sequenceNr) =>
            new PersistRejected(cause, @event, sequenceNr);

        public static PersistentLifecycleEvent NewPersistFailed(Exception cause, object @event, long sequenceNr) =>
            new PersistFailed(cause, @event, sequenceNr);

        public bool IsReplaySucceed => Tag == Tags.ReplaySucceed;

        public bool IsReplayFailed => Tag == Tags.ReplayFailed;

        public bool IsPersistRejected => Tag == Tags.PersistRejected;

        public bool IsPersistFailed => Tag == Tags.PersistFailed;

        public sealed class ReplayFailed : PersistentLifecycleEvent
        {
            internal ReplayFailed(Exception cause, object message) : base(Tags.ReplayFailed)
            {
                this.cause = cause;
                this.message = message;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public Exception cause { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            public object message { get; }
        }

        public sealed class PersistRejected : PersistentLifecycleEvent
        {
            internal PersistRejected(Exception cause, object @event, long sequenceNr) : base(Tags.PersistRejected)
            {
                this.cause = cause;
                this.@event = @event;
                this.sequenceNr = sequenceNr;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public Exception cause { get; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            public object @event { get; }

            [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
            public long sequenceNr { get; }
        }

        public sealed class PersistFailed : PersistentLifecycleEvent
        {
            internal PersistFailed(Exception cause, object @event, long sequenceNr) : base(Tags.PersistFailed)
            {
                this.cause = cause;
                this.@event = @event;
                this.sequenceNr = sequenceNr;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            public Exception cause { get; }

            [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
            public object @event { get; }

            [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
            public long sequenceNr { get; }
        }

        private object[] Fields() => this switch
        {
            ReplayFailed r => new object[] { r.cause, r.message },
            PersistRejected r => new object[] { r.cause, r.@event, r.sequenceNr },
            PersistFailed f => new object[] { f.cause, f.@event, f.sequenceNr },
            _ => Array.Empty<object>()
        };

        public bool Equals(PersistentLifecycleEvent other) => Equals(other, LanguagePrimitives.GenericEqualityComparer);

        public override bool Equals(object obj) => Equals(obj as PersistentLifecycleEvent);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is PersistentLifecycleEvent other && other.Tag == Tag
            && Fields().Zip(other.Fields(), (a, b) => comp.Equals(a, b)).All(same => same);

        /// <summary>
        /// Only the tag goes into the hash here, while F#'s generated union hash also folds in the
        /// fields. Equal events still hash alike, but events of the same case always share one
        /// hash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => Tag;

        public override int GetHashCode() => Tag;

        public override string ToString() => this switch
        {
            ReplayFailed r => $"ReplayFailed ({r.cause}, {r.message})",
            PersistRejected r => $"PersistRejected ({r.cause}, {r.@event}, {r.sequenceNr})",
            PersistFailed f => $"PersistFailed ({f.cause}, {f.@event}, {f.sequenceNr})",
            _ => "ReplaySucceed"
        };
    }

    /// <summary>Active patterns over persistence messages, under the compiled names the callers use.</summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Patterns
    {
        /// <summary>(|PersistentLifecycleEvent|_|): Some event when the message is one.</summary>
        [CompilationSourceName("|PersistentLifecycleEvent|_|")]
        public static FSharpOption<PersistentLifecycleEvent> __n0e05521cc58e6dd7c8f1ec68(object message) =>
            message is PersistentLifecycleEvent evt ? FSharpOption<PersistentLifecycleEvent>.Some(evt) : null;
    }

    /// <summary>The context of a persistent behaviour: the plain one plus the journal.</summary>
    internal sealed class PersistentContext<T> : ActorContext<T>, Eventsourced<T>
    {
        private readonly FunPersistentActor<T> actor;

        internal PersistentContext(FunPersistentActor<T> actor, IActorContext context) : base(actor, context)
        {
            this.actor = actor;
        }

        public bool IsRecovering() => actor.IsRecovering;

        public bool HasPersisted() => actor.InPersistCallback;

        public long LastSequenceNr() => actor.LastSequenceNr;

        public string PersistenceId() => actor.PersistenceId;

        internal void Apply(PersistentEffect<T> effect) => actor.ApplyPersistentEffect(effect);
    }

    /// <summary>Akka persistent actor that runs a behaviour function.</summary>
    public class FunPersistentActor<T> : UntypedPersistentActor, IBehaviorHost<T>
    {
        private readonly BehaviorRunner<T> runner;
        private readonly PersistentContext<T> ctx;
        private readonly string persistenceId;

        public FunPersistentActor(FSharpFunc<Eventsourced<T>, Effect<T>> actor)
        {
            persistenceId = Context.Self.Path.ToStringWithoutAddress();
            ctx = new PersistentContext<T>(this, Context);
            runner = new BehaviorRunner<T>(ctx);
            runner.Start(actor.Invoke(ctx));
        }

        public override string PersistenceId => persistenceId;

        internal bool InPersistCallback { get; private set; }

        ActorBase IBehaviorHost<T>.Actor => this;

        IStash IBehaviorHost<T>.Stash => Stash;

        void IBehaviorHost<T>.SetBehavior(FSharpFunc<T, Effect<T>> next) => runner.SetBehavior(next);

        void IBehaviorHost<T>.Unhandled(object message) => Unhandled(message);

        private void Handle(object message)
        {
            if (!runner.Handle(message))
                Unhandled(message);
        }

        /// <summary>Gives a persistence event to the behaviour when it takes objects.</summary>
        private void Lifecycle(object evt)
        {
            if (evt is T)
                runner.Handle(evt);
        }

        protected override void OnCommand(object message) => Handle(message);

        protected override void OnRecover(object message)
        {
            if (message is RecoveryCompleted)
                Lifecycle(PersistentLifecycleEvent.ReplaySucceed);
            else
                runner.Handle(message);
        }

        private void Persisted(object evt)
        {
            InPersistCallback = true;
            try
            {
                Handle(evt);
            }
            finally
            {
                InPersistCallback = false;
            }
        }

        internal void ApplyPersistentEffect(PersistentEffect<T> effect)
        {
            switch (effect)
            {
                case PersistentEffect<T>.Persist persist:
                    Persist((object)persist.Item, Persisted);
                    break;
                case PersistentEffect<T>.PersistAll all:
                    PersistAll(all.Item.Cast<object>().ToList(), Persisted);
                    break;
                case PersistentEffect<T>.Defer defer:
                    foreach (var evt in defer.Item)
                        DeferAsync((object)evt, Persisted);
                    break;
            }
        }

        protected override void OnPersistFailure(Exception cause, object @event, long sequenceNr)
        {
            Lifecycle(PersistentLifecycleEvent.NewPersistFailed(cause, @event, sequenceNr));
            base.OnPersistFailure(cause, @event, sequenceNr);
        }

        protected override void OnPersistRejected(Exception cause, object @event, long sequenceNr)
        {
            Lifecycle(PersistentLifecycleEvent.NewPersistRejected(cause, @event, sequenceNr));
            base.OnPersistRejected(cause, @event, sequenceNr);
        }

        protected override void OnRecoveryFailure(Exception reason, object message = null)
        {
            Lifecycle(PersistentLifecycleEvent.NewReplayFailed(reason, message));
            base.OnRecoveryFailure(reason, message);
        }

        protected override void PreStart()
        {
            Lifecycle(LifecycleEvent.PreStart);
            base.PreStart();
        }

        protected override void PostStop()
        {
            Lifecycle(LifecycleEvent.PostStop);
            base.PostStop();
        }

        protected override void PreRestart(Exception reason, object message)
        {
            Lifecycle(LifecycleEvent.NewPreRestart(reason, message));
            base.PreRestart(reason, message);
        }

        protected override void PostRestart(Exception reason)
        {
            Lifecycle(LifecycleEvent.NewPostRestart(reason));
            base.PostRestart(reason);
        }
    }
}
