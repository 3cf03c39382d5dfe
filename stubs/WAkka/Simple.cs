// Stand-in for WAkka (the product maker's own library, not served by the registry), written from
// the project's call sites: module WAkka.Simple, the actions of actors that are not persisted.
// A receive waits for the next message its filter takes; the other messages are stashed or
// dropped as its IOtherMsgStrategy says (dropped when none is given); stashed ones are put back
// when the receive ends. Timeouts and sleep use Akka's scheduler.
using System;
using System.Collections.Generic;
using Akka.Actor;
using TypedRefs = Akkling.ActorRefs;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka.Common;
using WAkka.Runtime;
using static WAkka.Common.CommonActions;

namespace WAkka
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Simple
    {
        /// <summary>
        /// What a simple actor's action waits for: the next message (the continuation gets it).
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class SimpleExtra
        {
            private SimpleExtra()
            {
            }

            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static SimpleExtra WaitForMessage { get; } = new SimpleExtra();

            public int Tag => 0;

            public override string ToString() => "WaitForMessage";
        }

        /// <summary>The computation builder of simple actions (value <c>actor</c>).</summary>
        public sealed class ActorBuilder
        {
            internal ActorBuilder()
            {
            }

            public ActionBase<T, TExtra> Return<T, TExtra>(T value) => ActionBase<T, TExtra>.NewDone(value);

            public ActionBase<Unit, TExtra> Zero<TExtra>() => ActionBase<Unit, TExtra>.NewDone(null);

            public ActionBase<TNext, TExtra> Bind<T, TNext, TExtra>(ActionBase<T, TExtra> action, FSharpFunc<T, ActionBase<TNext, TExtra>> f) =>
                bindBase(f, action);

            /// <summary>Runs body for each item, one after the other.</summary>
            public ActionBase<Unit, SimpleExtra> For<T>(IEnumerable<T> items, FSharpFunc<T, ActionBase<Unit, SimpleExtra>> body) =>
                Loops.forEach(items, body);
        }

        public static ActorBuilder actor { get; } = new ActorBuilder();

        /// <summary>Runs f on each item, one after the other, and gives the results in order.</summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static ActionBase<FSharpList<TResult>, SimpleExtra> mapList<T, TResult>(FSharpFunc<T, ActionBase<TResult, SimpleExtra>> f, FSharpList<T> items) =>
            Loops.mapList(f, items);

        /// <summary>Starts a not persisted actor running action under parent.</summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static TypedRefs.IActorRef<TMsg> spawnNotPersisted<TMsg>(IActorRefFactory parent, Common.Props props, ActionBase<Unit, SimpleExtra> action) =>
            Spawn.spawn<TMsg>(parent, props, Spawn.notPersisted(action));

        [CompilationMapping(SourceConstructFlags.Module)]
        public static class Actions
        {
            /// <summary>What a receive does with a message its filter does not take.</summary>
            public interface IOtherMsgStrategy
            {
                ActionBase<Unit, SimpleExtra> OtherMsg(object msg);
            }

            private sealed class StashOthers : IOtherMsgStrategy
            {
                public ActionBase<Unit, SimpleExtra> OtherMsg(object msg) => stash();
            }

            private sealed class IgnoreOthers : IOtherMsgStrategy
            {
                public ActionBase<Unit, SimpleExtra> OtherMsg(object msg) => ActionBase<Unit, SimpleExtra>.NewDone(null);
            }

            /// <summary>Other messages are stashed; they are put back when the receive ends.</summary>
            public static IOtherMsgStrategy stashOthers { get; } = new StashOthers();

            /// <summary>Other messages are dropped.</summary>
            public static IOtherMsgStrategy ignoreOthers { get; } = new IgnoreOthers();

            /// <summary>Stashes the message just received.</summary>
            public static ActionBase<Unit, SimpleExtra> stash() =>
                effect<Unit, SimpleExtra>(ctx =>
                {
                    ((WorkflowContext)ctx).StashCurrent();
                    return null;
                });

            /// <summary>Puts the stashed messages back in front of the mailbox.</summary>
            public static ActionBase<Unit, SimpleExtra> unstashAll() =>
                effect<Unit, SimpleExtra>(ctx =>
                {
                    ((WorkflowContext)ctx).UnstashAll();
                    return null;
                });

            /// <summary>Waits for duration (Akka's scheduler); messages meanwhile go to other.</summary>
            [CompilationArgumentCounts(new int[] { 1, 1 })]
            public static ActionBase<Unit, SimpleExtra> sleep(TimeSpan duration, IOtherMsgStrategy other) =>
                bindBase(
                    FSharpFunc<FSharpOption<Unit>, ActionBase<Unit, SimpleExtra>>.FromConverter(_ => ActionBase<Unit, SimpleExtra>.NewDone(null)),
                    Receiving.receiveWithin<Unit>(duration, _ => null, FSharpOption<IOtherMsgStrategy>.Some(other)));

            /// <summary>What a message handler of Receive.HandleMessages says after a message.</summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.SumType)]
            public abstract class HandleMessagesResult<TMsg, TResult>
            {
                public static class Tags
                {
                    public const int Continue = 0;
                    public const int ContinueWith = 1;
                    public const int IsDone = 2;
                }

                internal HandleMessagesResult()
                {
                }

                public abstract int Tag { get; }

                /// <summary>Keep handling messages with the same handler.</summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                public static HandleMessagesResult<TMsg, TResult> Continue { get; } = new _Continue();

                /// <summary>Handle the next messages with another handler.</summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                public static HandleMessagesResult<TMsg, TResult> NewContinueWith(FSharpFunc<TMsg, HandleMessagesResult<TMsg, TResult>> item) => new ContinueWith(item);

                /// <summary>Stop handling messages; the receive gives item.</summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                public static HandleMessagesResult<TMsg, TResult> NewIsDone(TResult item) => new IsDone(item);

                public bool IsContinue => Tag == Tags.Continue;

                public bool IsContinueWith => Tag == Tags.ContinueWith;

                public bool IsIsDone => Tag == Tags.IsDone;

                [Serializable]
                internal sealed class _Continue : HandleMessagesResult<TMsg, TResult>
                {
                    public override int Tag => Tags.Continue;
                }

                [Serializable]
                public sealed class ContinueWith : HandleMessagesResult<TMsg, TResult>
                {
                    internal ContinueWith(FSharpFunc<TMsg, HandleMessagesResult<TMsg, TResult>> item)
                    {
                        Item = item;
                    }

                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    public FSharpFunc<TMsg, HandleMessagesResult<TMsg, TResult>> Item { get; }

                    public override int Tag => Tags.ContinueWith;
                }

                [Serializable]
                public sealed class IsDone : HandleMessagesResult<TMsg, TResult>
                {
                    internal IsDone(TResult item)
                    {
                        Item = item;
                    }

                    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                    public TResult Item { get; }

                    public override int Tag => Tags.IsDone;
                }
            }

            /// <summary>The receives: each waits for the next message it takes.</summary>
            public static class Receive
            {
                /// <summary>The next message, whatever it is.</summary>
                public static ActionBase<object, SimpleExtra> Any() =>
                    Receiving.receive<object>(msg => FSharpOption<object>.Some(msg), null);

                /// <summary>The next message of type TMsg.</summary>
                public static ActionBase<TMsg, SimpleExtra> Only<TMsg>(FSharpOption<IOtherMsgStrategy> otherMsg = null) =>
                    Receiving.receive<TMsg>(msg => msg is TMsg m ? FSharpOption<TMsg>.Some(m) : null, otherMsg);

                /// <summary>The next message of type TMsg, or None when none came within timeout.</summary>
                public static ActionBase<FSharpOption<TMsg>, SimpleExtra> Only<TMsg>(TimeSpan timeout, FSharpOption<IOtherMsgStrategy> otherMsg = null) =>
                    Receiving.receiveWithin<TMsg>(timeout, msg => msg is TMsg m ? FSharpOption<TMsg>.Some(m) : null, otherMsg);

                /// <summary>The next message of type TMsg that filter accepts.</summary>
                public static ActionBase<TMsg, SimpleExtra> FilterOnly<TMsg>(FSharpFunc<TMsg, bool> filter, FSharpOption<IOtherMsgStrategy> otherMsg = null) =>
                    Receiving.receive<TMsg>(msg => msg is TMsg m && filter.Invoke(m) ? FSharpOption<TMsg>.Some(m) : null, otherMsg);

                /// <summary>The next message of type TMsg that filter accepts, or None after timeout.</summary>
                public static ActionBase<FSharpOption<TMsg>, SimpleExtra> FilterOnly<TMsg>(TimeSpan timeout, FSharpFunc<TMsg, bool> filter, FSharpOption<IOtherMsgStrategy> otherMsg = null) =>
                    Receiving.receiveWithin<TMsg>(timeout, msg => msg is TMsg m && filter.Invoke(m) ? FSharpOption<TMsg>.Some(m) : null, otherMsg);

                /// <summary>What filter makes of the next message it gives Some for.</summary>
                public static ActionBase<TResult, SimpleExtra> Filter<TResult>(FSharpFunc<object, FSharpOption<TResult>> filter, FSharpOption<IOtherMsgStrategy> otherMsg = null) =>
                    Receiving.receive<TResult>(msg => filter.Invoke(msg), otherMsg);

                /// <summary>
                /// Gives each message of type TMsg to handler until it says IsDone; other messages
                /// are dropped.
                /// </summary>
                public static ActionBase<TResult, SimpleExtra> HandleMessages<TMsg, TResult>(FSharpFunc<TMsg, HandleMessagesResult<TMsg, TResult>> handler) =>
                    Receiving.handle(handler);
            }
        }

        /// <summary>The receive loops behind Actions.Receive and sleep.</summary>
        internal static class Receiving
        {
            private static ActionBase<T, SimpleExtra> waitMessage<T>(Func<object, ActionBase<T, SimpleExtra>> onMsg) =>
                ActionBase<T, SimpleExtra>.NewExtra(SimpleExtra.WaitForMessage, FSharpFunc<object, ActionBase<T, SimpleExtra>>.FromConverter(msg => onMsg(msg)));

            private static ActionBase<Unit, SimpleExtra> otherMessage(FSharpOption<Actions.IOtherMsgStrategy> other, object msg) =>
                (other == null ? Actions.ignoreOthers : other.Value).OtherMsg(msg);

            /// <summary>The end of a receive: under stashOthers the messages it stashed are put back.</summary>
            private static ActionBase<T, SimpleExtra> done<T>(FSharpOption<Actions.IOtherMsgStrategy> other, T value) =>
                other != null && other.Value == Actions.stashOthers
                    ? bindBase(FSharpFunc<Unit, ActionBase<T, SimpleExtra>>.FromConverter(_ => ActionBase<T, SimpleExtra>.NewDone(value)), Actions.unstashAll())
                    : ActionBase<T, SimpleExtra>.NewDone(value);

            /// <summary>Waits for a message choose gives Some for; others go to other.</summary>
            internal static ActionBase<T, SimpleExtra> receive<T>(Func<object, FSharpOption<T>> choose, FSharpOption<Actions.IOtherMsgStrategy> other)
            {
                ActionBase<T, SimpleExtra> loop = null;
                var again = FSharpFunc<Unit, ActionBase<T, SimpleExtra>>.FromConverter(_ => loop);
                loop = waitMessage<T>(msg =>
                {
                    // A timer of an earlier receive that was not cancelled in time.
                    if (msg is TimeoutToken)
                        return loop;
                    var picked = choose(msg);
                    return picked != null ? done(other, picked.Value) : bindBase(again, otherMessage(other, msg));
                });
                return loop;
            }

            /// <summary>As receive, but gives None when nothing was picked within timeout.</summary>
            internal static ActionBase<FSharpOption<T>, SimpleExtra> receiveWithin<T>(TimeSpan timeout, Func<object, FSharpOption<T>> choose, FSharpOption<Actions.IOtherMsgStrategy> other) =>
                simple<FSharpOption<T>, SimpleExtra>(ctx =>
                {
                    var token = TimeoutToken.Next();
                    var timer = ctx.Scheduler.ScheduleTellOnceCancelable(timeout, ctx.Self, token, ActorRefs.NoSender);
                    ActionBase<FSharpOption<T>, SimpleExtra> loop = null;
                    var again = FSharpFunc<Unit, ActionBase<FSharpOption<T>, SimpleExtra>>.FromConverter(_ => loop);
                    loop = waitMessage<FSharpOption<T>>(msg =>
                    {
                        if (token.Equals(msg))
                            return done<FSharpOption<T>>(other, null);
                        if (msg is TimeoutToken)
                            return loop;
                        var picked = choose(msg);
                        if (picked != null)
                        {
                            timer.Cancel();
                            return done(other, picked);
                        }
                        return bindBase(again, otherMessage(other, msg));
                    });
                    return loop;
                });

            internal static ActionBase<TResult, SimpleExtra> handle<TMsg, TResult>(FSharpFunc<TMsg, Actions.HandleMessagesResult<TMsg, TResult>> handler) =>
                waitMessage<TResult>(msg =>
                {
                    if (msg is TimeoutToken || !(msg is TMsg m))
                        return handle(handler);
                    var res = handler.Invoke(m);
                    if (res is Actions.HandleMessagesResult<TMsg, TResult>.IsDone done)
                        return ActionBase<TResult, SimpleExtra>.NewDone(done.Item);
                    if (res is Actions.HandleMessagesResult<TMsg, TResult>.ContinueWith next)
                        return handle(next.Item);
                    return handle(handler);
                });
        }
    }
}
