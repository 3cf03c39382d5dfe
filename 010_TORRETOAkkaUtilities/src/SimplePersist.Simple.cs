/*
 * Runs an Akka actor through a startup phase before its real behavior takes over. Start spawns an
 * untyped actor whose first behavior hands every message to starting, then sends it a Start
 * message. While it waits for Start, messages of the actor's message type are stashed and
 * lifecycle events and Kill are ignored. On Start, or on a RestartSimple carrying a prior state,
 * exception and message, initBehavior is applied to a Context and a state, and the actor switches
 * via start. RestartSimple is a record with structural equality and hashing over those three
 * values.
 */
using System;
using System.Collections;
using Akka.Event;
using Microsoft.FSharp.Core;

namespace TORRETO.AkkaUtilities
{
    public static partial class SimplePersist
    {
        internal sealed partial class RestartSimple<TState> : IEquatable<RestartSimple<TState>>, IStructuralEquatable
        {
            /// <summary>
            /// Field position 1 in the record's F# structural layout, which F# printing and
            /// reflection use.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal Exception exc => mn;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal object msg => mo;

            /// <summary>
            /// Stores state, exception and message; equality and hashing read all three.
            /// </summary>
            internal RestartSimple(TState state, Exception exc, object msg)
            {
                mm = state;
                mn = exc;
                mo = msg;
            }

            /// <summary>
            /// The %+A format prints the record with its field names and values.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<RestartSimple<TState>, string>, Unit, string, string, RestartSimple<TState>>("%+A"))
                    .Invoke(this);
            }

            /// <summary>
            /// Folds the hashes of message, exception and state, in that order, into one running
            /// value. Each step adds the field's hash to the previous value shifted left 6 plus the
            /// previous value shifted right 2, then adds a fixed constant. Starting from 0, the
            /// first step gives the constant plus the message's hash. Swapping the order changes
            /// the result.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, mo) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, mn) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, mm) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer, so the default hash matches the comparer-based
            /// overload.
            /// </summary>
            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Anything that is not a RestartSimple of the same TState, null included, is unequal.
            /// Otherwise state, exception and message are compared in turn, stopping at the first
            /// mismatch.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (!(obj is RestartSimple<TState> other))
                {
                    return false;
                }

                return LanguagePrimitives.GenericEqualityWithComparer(comp, mm, other.mm)
                    && LanguagePrimitives.GenericEqualityWithComparer(comp, mn, other.mn)
                    && LanguagePrimitives.GenericEqualityWithComparer(comp, mo, other.mo);
            }

            /// <summary>
            /// ER equality treats NaN as equal to itself, unlike the comparer-driven overload given
            /// a PER comparer.
            /// </summary>
            public bool Equals(RestartSimple<TState> obj)
            {
                if ((object)obj == null)
                {
                    return false;
                }

                return LanguagePrimitives.GenericEqualityER(mm, obj.mm)
                    && LanguagePrimitives.GenericEqualityER(mn, obj.mn)
                    && LanguagePrimitives.GenericEqualityER(mo, obj.mo);
            }

            /// <summary>
            /// A RestartSimple with a different TState fails the type test and returns false.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is RestartSimple<TState> other)
                {
                    return Equals(other);
                }

                return false;
            }
        }

        public abstract partial class Simple
        {
            public static Akkling.ActorRefs.IActorRef<msg> Start<state, msg>(
                Akka.Actor.IActorRefFactory parent,
                string name,
                state initState,
                FSharpFunc<Context, FSharpFunc<state, Tuple<FSharpFunc<msg, BehaviorResult<state, msg>>, state>>> initBehavior,
                [OptionalArgument] FSharpOption<FSharpFunc<RestartContext, FSharpFunc<state, FSharpFunc<Exception, FSharpFunc<object, RestartAction<state>>>>>> onRestart)
            {
                // An absent F# option arrives as null, so the default handler restarts with
                // whatever state it was given.
                FSharpFunc<RestartContext, FSharpFunc<state, FSharpFunc<Exception, FSharpFunc<object, RestartAction<state>>>>> restartHandler =
                    (object)onRestart == null
                        ? FuncConvert.FromFunc<RestartContext, state, Exception, object, RestartAction<state>>(
                            (_, s, _, _) => RestartAction<state>.NewRestart(s))
                        : onRestart.Value;

                // The actor is typed to object so that it can receive Start, RestartSimple and
                // lifecycle events as well as msg values.
                var props = Akkling.Props.Props<object>.Create<Akkling.Actors.FunActor<object>, Akkling.Actors.Actor<object>, object>(
                    FuncConvert.FromFunc<Akkling.Actors.Actor<object>, Akkling.Actors.Effect<object>>(ctx =>
                        new Akkling.Actors.Become<object>(
                            FuncConvert.FromFunc<object, Akkling.Actors.Effect<object>>(a =>
                                starting<state, msg, object>(ctx, restartHandler, initState, initBehavior, a)))));

                var actor = Akkling.Spawn.spawn<object>(parent, name, props);
                // Without this message the actor stays in startup and stashes every msg value it
                // receives. NoSender means replies to Start have nowhere to go.
                actor.Tell(SimplePersist.Start.Instance, Akka.Actor.ActorRefs.NoSender);
                // Callers get a reference typed to msg, while the actor underneath still accepts
                // any object.
                return actor.Retype<msg>();
            }

            /// <summary>
            /// Handles one message during startup. It returns a Become into the running behavior,
            /// Stop, or Ignore to stay in startup.
            /// </summary>
            internal static Akkling.Actors.Effect<TEffect> starting<state, msg, TEffect>(
                Akkling.Actors.Actor<object> ctx,
                FSharpFunc<RestartContext, FSharpFunc<state, FSharpFunc<Exception, FSharpFunc<object, RestartAction<state>>>>> onRestart,
                state initState,
                FSharpFunc<Context, FSharpFunc<state, Tuple<FSharpFunc<msg, BehaviorResult<state, msg>>, state>>> initBehavior,
                object a)
            {
                LogFormatted(ctx, "Ctx %A got message in start: %A", ctx.Self, a);

                if (a is SimplePersist.Start)
                {
                    ctx.Log.Value.Log(LogLevel.DebugLevel, "Got Start message");
                    // Unstashing returns the msg values stashed before Start to the mailbox as the
                    // behavior switches.
                    ctx.UnstashAll();
                    // initBehavior yields a tuple of handler (Item1) and state (Item2), both
                    // passed to start.
                    var initial = initBehavior.Invoke(new Context(ctx)).Invoke(initState);
                    return new Akkling.Actors.Become<TEffect>(start<state, msg, TEffect>(ctx, initial.Item2, initial.Item1));
                }

                if (a is RestartSimple<state> restart)
                {
                    LogFormatted(ctx, "Got Restart message: %A", restart);
                    ctx.Stash();
                    ctx.UnstashAll();

                    // The handler is called curried with a RestartContext, the saved state, the
                    // exception and the failing message.
                    var action = FSharpFunc<RestartContext, state>.InvokeFast<Exception, object, RestartAction<state>>(
                        onRestart, new RestartContext(ctx), restart.state, restart.exc, restart.msg);

                    // StartOver discards the saved state and rebuilds from initState.
                    if (action.IsStartOver)
                    {
                        LogFormatted(ctx, "Actor restarting with initial state: %A", initState);
                        var startOver = initBehavior.Invoke(new Context(ctx)).Invoke(initState);
                        return new Akkling.Actors.Become<TEffect>(start<state, msg, TEffect>(ctx, startOver.Item2, startOver.Item1));
                    }

                    if (action.IsStop)
                    {
                        ctx.Log.Value.Log(LogLevel.DebugLevel, "Actor stopping");
                        return Akkling.Actors.ActorEffect<TEffect>.Stop;
                    }

                    // Any remaining case is read as Restart, and the cast throws if it is a
                    // different case. The state carried by the action, not the saved one, seeds
                    // the behavior.
                    var restartState = ((RestartAction<state>.Restart)action).Item;
                    LogFormatted(ctx, "Actor restarting with state: %A", restartState);
                    var restarted = initBehavior.Invoke(new Context(ctx)).Invoke(restartState);
                    return new Akkling.Actors.Become<TEffect>(start<state, msg, TEffect>(ctx, restarted.Item2, restarted.Item1));
                }

                // A restart while still in startup only logs the cause, unstashes, and keeps
                // waiting for Start.
                if (a is Akkling.Actors.LifecycleEvent.PreRestart preRestart)
                {
                    object m = preRestart.message;
                    Exception s = preRestart.cause;
                    LogFormatted(ctx, "(restart during start) msg: %A", m);
                    LogFormatted(ctx, "(restart during start) exc: %A", s);
                    ctx.UnstashAll();
                    return Akkling.Actors.ActorEffect<TEffect>.Ignore;
                }

                // Other lifecycle events and Kill leave the actor in startup unchanged.
                if (a is Akkling.Actors.LifecycleEvent)
                {
                    return Akkling.Actors.ActorEffect<TEffect>.Ignore;
                }

                if (a is Akka.Actor.Kill)
                {
                    return Akkling.Actors.ActorEffect<TEffect>.Ignore;
                }

                // A value of type msg arriving before Start is kept for later rather than dropped.
                if (a is msg pending)
                {
                    LogFormatted(ctx, "Stashing msg: %A", pending);
                    ctx.Stash();
                    return Akkling.Actors.ActorEffect<TEffect>.Ignore;
                }

                // Messages of any other type are dropped.
                return Akkling.Actors.ActorEffect<TEffect>.Ignore;
            }

            /// <summary>
            /// The format string is parsed at run time and must hold exactly one placeholder
            /// matching T. The text is logged at debug level.
            /// </summary>
            private static void LogFormatted<T>(Akkling.Actors.Actor<object> ctx, string format, T value)
            {
                string text = ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<T, string>, Unit, string, string, T>(format))
                    .Invoke(value);
                ctx.Log.Value.Log(LogLevel.DebugLevel, text);
            }

            /// <summary>
            /// Same as the one-value form, but the format needs two placeholders, filled with first
            /// then second.
            /// </summary>
            private static void LogFormatted<T1, T2>(Akkling.Actors.Actor<object> ctx, string format, T1 first, T2 second)
            {
                string text = ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<T1, FSharpFunc<T2, string>>, Unit, string, string, Tuple<T1, T2>>(format))
                    .Invoke(first)
                    .Invoke(second);
                ctx.Log.Value.Log(LogLevel.DebugLevel, text);
            }
        }
    }
}
