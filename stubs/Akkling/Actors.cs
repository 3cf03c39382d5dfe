// Stand-in for Akkling (not served by the registry), written from the project's call sites:
// the function actors (module Akkling.Actors). A FunActor runs the behaviour function that
// the caller gives it, per message, on a real Akka actor; the Effect each call returns says
// what happens next (Become: new behaviour; Ignore; Unhandled; Stop).
using System;
using System.Collections;
using Akka.Actor;
using Akka.Event;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;

namespace Akkling
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Actors
    {
        /// <summary>What handling a message results in.</summary>
        public interface Effect<T>
        {
            bool WasHandled();

            void OnApplied(Actor<T> context, object message);
        }

        /// <summary>The answer of Receive(): stands for "the next message".</summary>
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class IO<T>
        {
            internal static readonly IO<T> _unique_Input = new IO<T>();

            internal IO()
            {
            }

            public static IO<T> Input => _unique_Input;

            public int Tag => 0;
        }

        /// <summary>The actor as its behaviour sees it.</summary>
        public interface Actor<T> : IActorRefFactory, ICanWatch
        {
            IO<T> Receive();

            IActorRef<T> Self { get; }

            IActorRef<U> Sender<U>();

            IActorRef<U> Parent<U>();

            ActorSystem System { get; }

            IActorContext UntypedContext { get; }

            Lazy<ILoggingAdapter> Log { get; }

            ActorBase Incarnation();

            void Stash();

            void Unstash();

            void UnstashAll();

            void Unhandled(object message);

            void SetReceiveTimeout(FSharpOption<TimeSpan> timeout);

            ICancelable Schedule<U>(TimeSpan delay, ICanTell<U> receiver, U message);

            ICancelable ScheduleRepeatedly<U>(TimeSpan delay, TimeSpan interval, ICanTell<U> receiver, U message);

            void Become(FSharpFunc<T, Effect<T>> next);
        }

        /// <summary>The built-in effects.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class ActorEffect<T> : Effect<T>, IEquatable<ActorEffect<T>>
        {
            public static class Tags
            {
                public const int Unhandled = 0;
                public const int Stop = 1;
                public const int Ignore = 2;
            }

            internal static readonly ActorEffect<T> _unique_Unhandled = new ActorEffect<T>(Tags.Unhandled);
            internal static readonly ActorEffect<T> _unique_Stop = new ActorEffect<T>(Tags.Stop);
            internal static readonly ActorEffect<T> _unique_Ignore = new ActorEffect<T>(Tags.Ignore);

            internal ActorEffect(int tag)
            {
                Tag = tag;
            }

            public int Tag { get; }

            public static ActorEffect<T> Unhandled => _unique_Unhandled;

            public static ActorEffect<T> Stop => _unique_Stop;

            public static ActorEffect<T> Ignore => _unique_Ignore;

            public bool IsUnhandled => Tag == Tags.Unhandled;

            public bool IsStop => Tag == Tags.Stop;

            public bool IsIgnore => Tag == Tags.Ignore;

            public bool WasHandled() => Tag != Tags.Unhandled;

            public void OnApplied(Actor<T> context, object message)
            {
                switch (Tag)
                {
                    case Tags.Unhandled:
                        context.Unhandled(message);
                        break;
                    case Tags.Stop:
                        context.UntypedContext.Stop(context.UntypedContext.Self);
                        break;
                }
            }

            public bool Equals(ActorEffect<T> other) => other != null && other.Tag == Tag;

            public override bool Equals(object obj) => Equals(obj as ActorEffect<T>);

            public override int GetHashCode() => Tag;

            public override string ToString() => Tag == Tags.Unhandled ? "Unhandled" : Tag == Tags.Stop ? "Stop" : "Ignore";
        }

        /// <summary>The effect that makes next the behaviour for the following messages.</summary>
        public sealed class Become<T> : Effect<T>
        {
            public Become(FSharpFunc<T, Effect<T>> next)
            {
                Next = next;
            }

            public FSharpFunc<T, Effect<T>> Next { get; }

            public bool WasHandled() => true;

            public void OnApplied(Actor<T> context, object message) => context.Become(Next);
        }

        /// <summary>Events of the actor's life, given to behaviours that take any object.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public class LifecycleEvent : IEquatable<LifecycleEvent>, IStructuralEquatable
        {
            public static class Tags
            {
                public const int PreStart = 0;
                public const int PostStop = 1;
                public const int PreRestart = 2;
                public const int PostRestart = 3;
            }

            internal static readonly LifecycleEvent _unique_PreStart = new LifecycleEvent(Tags.PreStart);
            internal static readonly LifecycleEvent _unique_PostStop = new LifecycleEvent(Tags.PostStop);

            internal LifecycleEvent(int tag)
            {
                Tag = tag;
            }

            public int Tag { get; }

            public static LifecycleEvent PreStart => _unique_PreStart;

            public static LifecycleEvent PostStop => _unique_PostStop;

            public static LifecycleEvent NewPreRestart(Exception cause, object message) => new PreRestart(cause, message);

            public static LifecycleEvent NewPostRestart(Exception cause) => new PostRestart(cause);

            public bool IsPreStart => Tag == Tags.PreStart;

            public bool IsPostStop => Tag == Tags.PostStop;

            public bool IsPreRestart => Tag == Tags.PreRestart;

            public bool IsPostRestart => Tag == Tags.PostRestart;

            public sealed class PreRestart : LifecycleEvent
            {
                internal PreRestart(Exception cause, object message) : base(Tags.PreRestart)
                {
                    this.cause = cause;
                    this.message = message;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public Exception cause { get; }

                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                public object message { get; }
            }

            public sealed class PostRestart : LifecycleEvent
            {
                internal PostRestart(Exception cause) : base(Tags.PostRestart)
                {
                    this.cause = cause;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                public Exception cause { get; }
            }

            public bool Equals(LifecycleEvent other) => Equals(other, LanguagePrimitives.GenericEqualityComparer);

            public override bool Equals(object obj) => Equals(obj as LifecycleEvent);

            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (!(obj is LifecycleEvent other) || other.Tag != Tag)
                    return false;
                switch (this)
                {
                    case PreRestart a:
                        var b = (PreRestart)other;
                        return comp.Equals(a.cause, b.cause) && comp.Equals(a.message, b.message);
                    case PostRestart c:
                        return comp.Equals(c.cause, ((PostRestart)other).cause);
                    default:
                        return true;
                }
            }

            /// <summary>
            /// The hash here is only the case tag, so two PreRestart or PostRestart events with
            /// different causes or messages get the same hash. The real Akkling LifecycleEvent is
            /// an F# union with generated structural hashing, which also mixes in the case fields.
            /// Equal events still hash alike here, so dictionaries and sets keep working, but
            /// hashes will not match the library's.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => Tag;

            public override int GetHashCode() => Tag;

            public override string ToString() => this switch
            {
                PreRestart a => $"PreRestart ({a.cause}, {a.message})",
                PostRestart c => $"PostRestart {c.cause}",
                _ => Tag == Tags.PreStart ? "PreStart" : "PostStop"
            };
        }

        /// <summary>Where the behaviour lives: the actor that runs it.</summary>
        internal interface IBehaviorHost<T>
        {
            ActorBase Actor { get; }

            IStash Stash { get; }

            void SetBehavior(FSharpFunc<T, Effect<T>> next);

            void Unhandled(object message);
        }

        /// <summary>The context given to behaviours: hands everything on to the Akka actor's context.</summary>
        internal class ActorContext<T> : Actor<T>
        {
            protected readonly IBehaviorHost<T> host;
            protected readonly IActorContext context;
            private readonly Lazy<ILoggingAdapter> log;

            internal ActorContext(IBehaviorHost<T> host, IActorContext context)
            {
                this.host = host;
                this.context = context;
                log = new Lazy<ILoggingAdapter>(() => Logging.GetLogger(context));
            }

            public IO<T> Receive() => IO<T>.Input;

            public IActorRef<T> Self => new TypedActorRef<T>(context.Self);

            public IActorRef<U> Sender<U>() => new TypedActorRef<U>(context.Sender);

            public IActorRef<U> Parent<U>() => new TypedActorRef<U>(context.Parent);

            public ActorSystem System => context.System;

            public IActorContext UntypedContext => context;

            public Lazy<ILoggingAdapter> Log => log;

            public ActorBase Incarnation() => host.Actor;

            public void Stash() => host.Stash.Stash();

            public void Unstash() => host.Stash.Unstash();

            public void UnstashAll() => host.Stash.UnstashAll();

            public void Unhandled(object message) => host.Unhandled(message);

            public void SetReceiveTimeout(FSharpOption<TimeSpan> timeout) =>
                context.SetReceiveTimeout(timeout == null ? (TimeSpan?)null : timeout.Value);

            public ICancelable Schedule<U>(TimeSpan delay, ICanTell<U> receiver, U message)
            {
                var self = context.Self;
                var cancelable = new Cancelable(context.System.Scheduler);
                context.System.Scheduler.Advanced.ScheduleOnce(delay, () => receiver.Tell(message, self), cancelable);
                return cancelable;
            }

            public ICancelable ScheduleRepeatedly<U>(TimeSpan delay, TimeSpan interval, ICanTell<U> receiver, U message)
            {
                var self = context.Self;
                var cancelable = new Cancelable(context.System.Scheduler);
                context.System.Scheduler.Advanced.ScheduleRepeatedly(delay, interval, () => receiver.Tell(message, self), cancelable);
                return cancelable;
            }

            public void Become(FSharpFunc<T, Effect<T>> next) => host.SetBehavior(next);

            public IActorRef ActorOf(Akka.Actor.Props props, string name = null) => context.ActorOf(props, name);

            public ActorSelection ActorSelection(ActorPath actorPath) => context.ActorSelection(actorPath);

            public ActorSelection ActorSelection(string actorPath) => context.ActorSelection(actorPath);

            public IActorRef Watch(IActorRef subject) => context.Watch(subject);

            public IActorRef WatchWith(IActorRef subject, object message) => context.WatchWith(subject, message);

            public IActorRef Unwatch(IActorRef subject) => context.Unwatch(subject);
        }

        /// <summary>Runs behaviours: the shared part of the plain and the persistent function actor.</summary>
        internal sealed class BehaviorRunner<T>
        {
            private readonly Actor<T> context;
            private FSharpFunc<T, Effect<T>> behavior;

            internal BehaviorRunner(Actor<T> context)
            {
                this.context = context;
            }

            internal void SetBehavior(FSharpFunc<T, Effect<T>> next) => behavior = next;

            /// <summary>Applies the first effect, the one the actor's start function returned.</summary>
            internal void Start(Effect<T> initial) => Apply(initial, null);

            /// <summary>Gives the message to the current behaviour and applies the effect; false when
            /// there is no behaviour for it (not a T, or no Become yet).</summary>
            internal bool Handle(object message, FSharpFunc<Effect<T>, bool> applyOther = null)
            {
                if (behavior == null || !(message is T typed))
                    return false;
                var effect = behavior.Invoke(typed);
                if (applyOther == null || !applyOther.Invoke(effect))
                    Apply(effect, message);
                return true;
            }

            internal void Apply(Effect<T> effect, object message)
            {
                if (effect == null)
                    return;
                effect.OnApplied(context, message);
            }
        }

        /// <summary>Akka actor that runs a behaviour function.</summary>
        public class FunActor<T> : ActorBase, IWithUnboundedStash, IBehaviorHost<T>
        {
            private readonly BehaviorRunner<T> runner;
            private readonly ActorContext<T> ctx;

            public FunActor(FSharpFunc<Actor<T>, Effect<T>> actor)
            {
                ctx = new ActorContext<T>(this, Context);
                runner = new BehaviorRunner<T>(ctx);
                runner.Start(actor.Invoke(ctx));
            }

            public IStash Stash { get; set; }

            ActorBase IBehaviorHost<T>.Actor => this;

            IStash IBehaviorHost<T>.Stash => Stash;

            void IBehaviorHost<T>.SetBehavior(FSharpFunc<T, Effect<T>> next) => runner.SetBehavior(next);

            void IBehaviorHost<T>.Unhandled(object message) => Unhandled(message);

            protected override bool Receive(object message)
            {
                if (!runner.Handle(message))
                    Unhandled(message);
                return true;
            }

            private void Lifecycle(LifecycleEvent evt)
            {
                if (evt is T)
                    runner.Handle(evt);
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
}
