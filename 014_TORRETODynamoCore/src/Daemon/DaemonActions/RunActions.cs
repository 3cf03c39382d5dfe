/*
 * Interprets the daemon action monad as WAkka actor steps. bindAction chains steps by pushing a
 * continuation into each Send, SetTimeout and WithWAkka case until Done is reached, and
 * runActionsLoop walks the resulting chain. Each Send issues a command to a daemon actor with the
 * current timeout. awaitReply, through receiveReply, then waits for the matching CommandResult,
 * while a caller-supplied classifier decides whether other messages are ignored, stashed or end
 * the wait. runActionsNewActor hosts such a run in its own actor that reports the Success, Error
 * or Cancelled result through a callback such as the one sendResultTo builds.
 */
using System;
using Akka.Actor;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Daemon.DaemonActions
{
    public static partial class RunActions
    {
        /// <summary>
        /// Wraps a C# delegate as an F# function value, so lambdas can be passed where the F#
        /// library expects FSharpFunc.
        /// </summary>
        private static FSharpFunc<T, U> Fun<T, U>(Converter<T, U> f) => FSharpFunc<T, U>.FromConverter(f);

        /// <summary>
        /// Monadic bind, which keeps no state: it rebuilds the same case with a continuation that
        /// binds the rest, so f only runs once the chain reaches Done. For example, binding f onto
        /// Send(cmd, d, k) yields Send(cmd, d, x =&gt; bindAction(f, k(x))), with the command and
        /// target unchanged.
        /// </summary>
        public static Types.Action<b> bindAction<a, b>(FSharpFunc<a, Types.Action<b>> f, Types.Action<a> op)
        {
            switch (op)
            {
                case Types.Action<a>.Send sendAction:
                    return Types.Action<b>.NewSend(sendAction.Item1, sendAction.Item2, Fun((string x) => bindAction(f, sendAction.Item3.Invoke(x))));
                // An error short-circuits the chain: f is never invoked, and only the payload is
                // carried over into Action<b>.
                case Types.Action<a>.Error error:
                    return Types.Action<b>.NewError(error.Item);
                case Types.Action<a>.SetTimeout setTimeout:
                    return Types.Action<b>.NewSetTimeout(setTimeout.Item1, Fun((TimeSpan x) => bindAction(f, setTimeout.Item2.Invoke(x))));
                case Types.Action<a>.WithWAkka withWAkka:
                    return Types.Action<b>.NewWithWAkka(withWAkka.Item1, Fun((object x) => bindAction(f, withWAkka.Item2.Invoke(x))));
                default:
                    // Every remaining case is treated as Done, and its value becomes the input to
                    // f.
                    return f.Invoke(((Types.Action<a>.Done)op).Item);
            }
        }

        public static Builder daemonActions { get; } = new Builder();

        /// <summary>
        /// Five-second default command timeout, visible only within the assembly.
        /// </summary>
        internal static TimeSpan defaultTimeout { get; } = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Verdict a classifier returns for a message that arrives while a reply is awaited. Ignore
        /// drops it, Stop ends the wait with no reply, and Stash keeps it for later, with a flag
        /// asking for everything stashed to be replayed once the reply arrives.
        /// </summary>
        public abstract class MessageAction : IEquatable<MessageAction>, IComparable<MessageAction>, IComparable
        {
            internal MessageAction()
            {
            }

            public static MessageAction Ignore { get; } = new IgnoreCase();

            public static MessageAction NewStash(bool unstash) => new Stash(unstash);

            public static MessageAction Stop { get; } = new StopCase();

            public bool IsIgnore => this is IgnoreCase;

            public bool IsStash => this is Stash;

            public bool IsStop => this is StopCase;

            /// <summary>
            /// Ordinal used for ordering and equality: Ignore is 0, Stash is 1 and Stop is 2.
            /// </summary>
            public int Tag => this is StopCase ? 2 : this is Stash ? 1 : 0;

            /// <summary>
            /// Orders by tag first, then two Stash values compare by flag, so Stash false sorts
            /// before Stash true. A null argument sorts before any value.
            /// </summary>
            public int CompareTo(MessageAction obj)
            {
                if (obj == null)
                    return 1;
                if (Tag != obj.Tag)
                    return Tag - obj.Tag;
                if (this is Stash stash)
                    return (stash.unstash ? 1 : 0) - (((Stash)obj).unstash ? 1 : 0);
                return 0;
            }

            /// <summary>
            /// Throws InvalidCastException when obj is a non-null value of another type.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((MessageAction)obj);

            /// <summary>
            /// Values are equal when their tags match and, for Stash, their flags match too; the
            /// cast cannot fail because an equal tag means obj is also a Stash.
            /// </summary>
            public bool Equals(MessageAction obj) =>
                obj != null && Tag == obj.Tag && (!(this is Stash stash) || stash.unstash == ((Stash)obj).unstash);

            public sealed override bool Equals(object obj) => obj is MessageAction other && Equals(other);

            /// <summary>
            /// Stash values hash to a fixed constant plus their flag, so the two Stash values hash
            /// differently; the other cases hash to their tag.
            /// </summary>
            public sealed override int GetHashCode() =>
                this is Stash stash ? -1640531527 + 64 + (stash.unstash ? 1 : 0) : Tag;

            private sealed class IgnoreCase : MessageAction
            {
                public override string ToString() => "Ignore";
            }

            public class Stash : MessageAction
            {
                internal Stash(bool unstash)
                {
                    this.unstash = unstash;
                }

                public bool unstash { get; }

                public override string ToString() => unstash ? "Stash true" : "Stash false";
            }

            private sealed class StopCase : MessageAction
            {
                public override string ToString() => "Stop";
            }
        }

        /// Invoke the action monad to intepret the command messages.
        internal static WAkka.Common.CommonActions.ActionBase<Types.ActionResult<b>, WAkka.Simple.SimpleExtra> runActionsLoop<b>(FSharpFunc<object, MessageAction> msgAction, TimeSpan timeout, Types.Action<b> action)
        {
            // Loops only for SetTimeout, which needs no actor step. Every other case returns a
            // WAkka action, and interpretation resumes after a reply by re-entering through
            // awaitReply.
            while (true)
            {
                switch (action)
                {
                    case Types.Action<b>.Send sendAction:
                        var cmd = sendAction.Item1;
                        var daemon = sendAction.Item2;
                        var cont = sendAction.Item3;
                        // Fetches this actor's own reference first, so the daemon's CommandResult
                        // is delivered back here. It then sends the command tagged with the
                        // current timeout and waits for the reply; the command string is passed on
                        // so awaitReply can match results to it.
                        return WAkka.Common.CommonActions.bindBase<Akkling.ActorRefs.IActorRef<Control.Common.CommandResult>, Types.ActionResult<b>, WAkka.Simple.SimpleExtra>(
                            Fun((Akkling.ActorRefs.IActorRef<Control.Common.CommandResult> self) =>
                                WAkka.Common.CommonActions.bindBase<Unit, Types.ActionResult<b>, WAkka.Simple.SimpleExtra>(
                                    Fun((Unit sent) => awaitReply(msgAction, timeout, cmd, cont)),
                                    WAkka.Common.CommonActions.send<Control.DaemonControl.ControlMsg, WAkka.Simple.SimpleExtra>(
                                        daemon,
                                        Control.DaemonControl.ControlMsg.NewCommand(Control.Common.CommandMsg.Make(cmd, self, FSharpOption<TimeSpan>.Some(timeout), null))))),
                            WAkka.Common.CommonActions.getActor<Control.Common.CommandResult, WAkka.Simple.SimpleExtra>());
                    case Types.Action<b>.Error error:
                        return WAkka.Simple.actor.Return<Types.ActionResult<b>, WAkka.Simple.SimpleExtra>(Types.ActionResult<b>.NewError(error.Item));
                    case Types.Action<b>.SetTimeout setTimeout:
                        // The continuation receives the timeout that was in force before the
                        // change, and only afterwards is the new value adopted. For example, with
                        // 5 s current and SetTimeout(10 s, k), k gets 5 s and later sends use 10
                        // s.
                        action = setTimeout.Item2.Invoke(timeout);
                        timeout = setTimeout.Item1;
                        break;
                    case Types.Action<b>.WithWAkka withWAkka:
                        // Runs an arbitrary WAkka action and feeds its untyped result back into
                        // the loop, keeping the same timeout and classifier.
                        return WAkka.Common.CommonActions.bindBase<object, Types.ActionResult<b>, WAkka.Simple.SimpleExtra>(
                            Fun((object res) => runActionsLoop(msgAction, timeout, withWAkka.Item2.Invoke(res))),
                            withWAkka.Item1);
                    default:
                        return WAkka.Simple.actor.Return<Types.ActionResult<b>, WAkka.Simple.SimpleExtra>(Types.ActionResult<b>.NewSuccess(((Types.Action<b>.Done)action).Item));
                }
            }
        }

        /// <summary>
        /// Waits for one CommandResult and maps its outcome. Success resumes the interpreter with
        /// the command's results; send failure, timeout and command errors become Error results;
        /// and a wait ended by the classifier becomes Cancelled.
        /// </summary>
        internal static WAkka.Common.CommonActions.ActionBase<Types.ActionResult<b>, WAkka.Simple.SimpleExtra> awaitReply<b>(FSharpFunc<object, MessageAction> msgAction, TimeSpan timeout, string dcCmd, FSharpFunc<string, Types.Action<b>> cont)
        {
            return WAkka.Common.CommonActions.bindBase<FSharpOption<Control.Common.CommandResult>, Types.ActionResult<b>, WAkka.Simple.SimpleExtra>(
                Fun((FSharpOption<Control.Common.CommandResult> reply) =>
                {
                    // receiveReply signals a Stop verdict with None, which F# represents as null.
                    if (reply == null)
                        return WAkka.Simple.actor.Return<Types.ActionResult<b>, WAkka.Simple.SimpleExtra>(Types.ActionResult<b>.Cancelled);
                    var commandResult = reply.Value;
                    // Matching is by command text alone, so a late reply to an earlier identical
                    // command is accepted as the current one.
                    if (!string.Equals(commandResult.command, dcCmd))
                        /// Ignore results from previous commands when they finally turn up.
                        return awaitReply(msgAction, timeout, dcCmd, cont);
                    var outcome = commandResult.outcome;
                    if (outcome is Control.Common.CommandOutcome.CommandSuccess success)
                        return runActionsLoop(msgAction, timeout, cont.Invoke(success.results));
                    if (outcome.IsCommandSendFailure)
                        return WAkka.Simple.actor.Return<Types.ActionResult<b>, WAkka.Simple.SimpleExtra>(Types.ActionResult<b>.NewError(Types.ActionError.SendError));
                    if (outcome.IsCommandTimeout)
                        return WAkka.Simple.actor.Return<Types.ActionResult<b>, WAkka.Simple.SimpleExtra>(Types.ActionResult<b>.NewError(Types.ActionError.Timeout));
                    // Any outcome not handled above is taken to be CommandError; the cast throws
                    // for any other outcome case.
                    var commandError = (Control.Common.CommandOutcome.CommandError)outcome;
                    return WAkka.Simple.actor.Return<Types.ActionResult<b>, WAkka.Simple.SimpleExtra>(Types.ActionResult<b>.NewError(Types.ActionError.NewCommandError(commandError.errMsg)));
                }),
                receiveReply(msgAction, false));
        }

        /// <summary>
        /// Receives any message and returns Some on the first CommandResult, or None once the
        /// classifier says Stop. unstashRequested accumulates across recursive calls, so once any
        /// Stash verdict asked for an unstash, all stashed messages are replayed just before the
        /// result is returned.
        /// </summary>
        internal static WAkka.Common.CommonActions.ActionBase<FSharpOption<Control.Common.CommandResult>, WAkka.Simple.SimpleExtra> receiveReply(FSharpFunc<object, MessageAction> msgAction, bool unstashRequested)
        {
            return WAkka.Common.CommonActions.bindBase<object, FSharpOption<Control.Common.CommandResult>, WAkka.Simple.SimpleExtra>(
                Fun((object msg) =>
                {
                    // CommandResults bypass the classifier entirely, so it is never consulted
                    // about replies. Whether a result belongs to the current command is decided
                    // afterwards by awaitReply, which restarts with the flag cleared.
                    if (msg is Control.Common.CommandResult res)
                    {
                        WAkka.Common.CommonActions.ActionBase<Unit, WAkka.Simple.SimpleExtra> unstash =
                            unstashRequested
                                ? WAkka.Common.CommonActions.bindBase<Unit, Unit, WAkka.Simple.SimpleExtra>(
                                    Fun((Unit unstashed) => WAkka.Simple.actor.Return<Unit, WAkka.Simple.SimpleExtra>(null)),
                                    WAkka.Simple.Actions.unstashAll())
                                : WAkka.Simple.actor.Zero<WAkka.Simple.SimpleExtra>();
                        return WAkka.Common.CommonActions.bindBase<Unit, FSharpOption<Control.Common.CommandResult>, WAkka.Simple.SimpleExtra>(
                            Fun((Unit done) => WAkka.Simple.actor.Return<FSharpOption<Control.Common.CommandResult>, WAkka.Simple.SimpleExtra>(FSharpOption<Control.Common.CommandResult>.Some(res))),
                            unstash);
                    }
                    // An Ignore verdict falls through to the final recursion, which drops the
                    // message and keeps waiting.
                    var messageAction = msgAction.Invoke(msg);
                    // The message is stashed before waiting again, and a true flag here is ORed
                    // into the running request so it survives later Stash false verdicts.
                    if (messageAction is MessageAction.Stash stashAction)
                        return WAkka.Common.CommonActions.bindBase<Unit, FSharpOption<Control.Common.CommandResult>, WAkka.Simple.SimpleExtra>(
                            Fun((Unit stashed) => receiveReply(msgAction, unstashRequested || stashAction.unstash)),
                            WAkka.Simple.Actions.stash());
                    if (messageAction.IsStop)
                        return WAkka.Simple.actor.Return<FSharpOption<Control.Common.CommandResult>, WAkka.Simple.SimpleExtra>(null);
                    return receiveReply(msgAction, unstashRequested);
                }),
                WAkka.Simple.Actions.Receive.Any());
        }

        /// receive the result of the actions on a pre-existing actor running the action monad.
        public static FSharpFunc<Types.ActionResult<result>, Unit> sendResultTo<result>(Akkling.ActorRefs.IActorRef<Types.ActionResult<result>> recv)
        {
            // The callback tells recv the result, using the current actor as sender when called
            // inside one and no sender otherwise, and returns unit.
            return Fun<Types.ActionResult<result>, Unit>(msg =>
            {
                recv.Tell(msg, ActorCell.GetCurrentSelfOrNoSender());
                return null;
            });
        }

        /// <summary>
        /// Message type for cancelling a run started by runActionsNewActor. There is a single
        /// shared instance, and any two values compare and hash as equal.
        /// </summary>
        public sealed class CancelActions : IEquatable<CancelActions>, IComparable<CancelActions>, IComparable
        {
            internal CancelActions()
            {
            }

            public static CancelActions Instance { get; } = new CancelActions();

            public int Tag => 0;

            public override string ToString() => "CancelActions";

            /// <summary>
            /// Every non-null instance compares equal, and null sorts first.
            /// </summary>
            public int CompareTo(CancelActions obj) => obj != null ? 0 : 1;

            public int CompareTo(object obj) => CompareTo((CancelActions)obj);

            public bool Equals(CancelActions obj) => obj != null;

            public override bool Equals(object obj) => obj is CancelActions other && Equals(other);

            public override int GetHashCode() => 0;
        }

        /// <summary>
        /// Start signal the run actor waits for: Started begins the actions, and Restarted is sent
        /// to itself after a crash.
        /// </summary>
        internal sealed class Start : IEquatable<Start>, IComparable<Start>, IComparable
        {
            private readonly int _tag;

            private Start(int tag)
            {
                _tag = tag;
            }

            internal static Start Started { get; } = new Start(0);

            internal static Start Restarted { get; } = new Start(1);

            internal bool IsStarted => Tag == 0;

            internal bool IsRestarted => Tag == 1;

            internal int Tag => _tag;

            public override string ToString() => IsRestarted ? "Restarted" : "Started";

            /// <summary>
            /// Started orders before Restarted, and null sorts first.
            /// </summary>
            public int CompareTo(Start obj) => obj != null ? _tag - obj._tag : 1;

            public int CompareTo(object obj) => CompareTo((Start)obj);

            public bool Equals(Start obj) => obj != null && _tag == obj._tag;

            public override bool Equals(object obj) => obj is Start other && Equals(other);

            public override int GetHashCode() => _tag;
        }

        /// Run the action monad in a separate actor (that is not persisted and will stop when the command has finished.)
        public static Akkling.ActorRefs.IActorRef<CancelActions> runActionsNewActor<result>(IActorRefFactory parent, string name, FSharpFunc<Types.ActionResult<result>, Unit> recv, Types.Action<result> actions)
        {
            // Builds a non-persisted actor whose body fetches its own reference, installs a crash
            // handler, and then waits for a Start message before running anything. When the
            // actions finish, the result goes to recv.
            var runActor =
                WAkka.Spawn.spawn<Start>(
                    parent,
                    WAkka.Common.Props.Named(name),
                    WAkka.Spawn.notPersisted(
                        WAkka.Common.CommonActions.bindBase<Akkling.ActorRefs.IActorRef<Start>, Unit, WAkka.Simple.SimpleExtra>(
                            Fun((Akkling.ActorRefs.IActorRef<Start> self) =>
                                WAkka.Common.CommonActions.bindBase<int, Unit, WAkka.Simple.SimpleExtra>(
                                    Fun((int restarts) =>
                                        WAkka.Common.CommonActions.bindBase<Start, Unit, WAkka.Simple.SimpleExtra>(
                                            Fun((Start start) =>
                                                start.IsRestarted
                                                    ? WAkka.Simple.actor.Return<Unit, WAkka.Simple.SimpleExtra>(null)
                                                    : WAkka.Common.CommonActions.bindBase<Unit, Unit, WAkka.Simple.SimpleExtra>(
                                                        Fun((Unit unstashed) =>
                                                        {
                                                            // Classifier that ignores every message. stopOn
                                                            // below combines it with the CancelActions type to
                                                            // form the classifier for the whole run.
                                                            var ignoreOthers = Fun((object other) => MessageAction.Ignore);
                                                            return WAkka.Common.CommonActions.bindBase<Types.ActionResult<result>, Unit, WAkka.Simple.SimpleExtra>(
                                                                Fun((Types.ActionResult<result> res) =>
                                                                {
                                                                    // Hands the final result to the caller's callback,
                                                                    // after which the body ends with Zero.
                                                                    recv.Invoke(res);
                                                                    return WAkka.Simple.actor.Zero<WAkka.Simple.SimpleExtra>();
                                                                }),
                                                                runActions<result>(Fun((object msg) => stopOn<CancelActions>(ignoreOthers, msg)), actions));
                                                        }),
                                                        WAkka.Simple.Actions.unstashAll())),
                                            WAkka.Simple.Actions.Receive.Only<Start>(FSharpOption<WAkka.Simple.Actions.IOtherMsgStrategy>.Some(WAkka.Simple.Actions.stashOthers)))),
                                    WAkka.Common.CommonActions.setRestartHandler<WAkka.Simple.SimpleExtra>(
                                        Fun((Tuple<WAkka.Common.IActorContext, object, Exception> args) =>
                                        {
                                            // The restart handler receives the actor context, the
                                            // message being processed and the exception that was
                                            // thrown.
                                            var msg = args.Item2;
                                            var exn = args.Item3;
                                            // Reports the crash to the caller as a CommandError
                                            // naming the actor, the message being processed and
                                            // the exception text.
                                            recv.Invoke(Types.ActionResult<result>.NewError(Types.ActionError.NewCommandError($"Command actor {self} crashed processing message {msg}: {exn}")));
                                            // The self-sent Restarted is picked up by the
                                            // Receive.Only<Start> step when the body runs again.
                                            // That step then returns at once instead of rerunning
                                            // actions whose crash was already reported.
                                            self.Tell(Start.Restarted, ActorCell.GetCurrentSelfOrNoSender());
                                            return (Unit)null;
                                        })))),
                            WAkka.Common.CommonActions.getActor<Start, WAkka.Simple.SimpleExtra>())));
            // Kicks off the body. Other messages that reach the actor before Start, such as an
            // early cancel, are stashed by stashOthers and replayed by unstashAll once Start is
            // handled, so the run still sees them.
            runActor.Tell(Start.Started, ActorCell.GetCurrentSelfOrNoSender());
            // Retyped so that callers can only send CancelActions to the run actor.
            return runActor.Retype<CancelActions>();
        }
    }
}
