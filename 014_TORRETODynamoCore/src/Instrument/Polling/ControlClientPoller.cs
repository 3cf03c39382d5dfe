/*
 * Polls the daemon for its list of control clients about once a second from a dedicated actor, and
 * passes the list on to a receiver only when it changes. start spawns the actor and begins the
 * loop with an empty array. Poll asks for the list, schedules a Countdown message to the actor
 * itself, and hands the outcome to HandleResults. HandleResults chooses which list to carry
 * forward, then waits for that Countdown before it calls Poll again. The last known list is the
 * only state, and it moves from one round to the next as an argument.
 */
using System;
using System.Collections;
using System.Diagnostics;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Core;
using WAkka;
using WAkka.Common;
using static WAkka.Simple;
using static WAkka.Common.CommonActions;
using static WAkka.Simple.Actions.Receive;
using static TORRETO.DynamoCore.Daemon.Control.DaemonControl;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common;

namespace TORRETO.DynamoCore.Instrument.Polling;

public static class ControlClientPoller
{
    /// <summary>
    /// Any other message that arrives while the request is pending is ignored. The one-second
    /// Countdown is scheduled as soon as the result comes back, before anything is sent, so the
    /// interval runs from the reply rather than from the end of handling. Each round ends by
    /// calling Poll again, so the action has no normal exit.
    /// </summary>
    internal static ActionBase<T, SimpleExtra> Poll<T>(
        IActorRef<ControlMsg> daemon,
        IActorRef<ControlClient[]> recv,
        Logger log,
        IActorRef<Private.Countdown> self,
        ControlClient[] clients) =>
            bindBase(
                FuncConvert.FromFunc<ActionResult<ControlClient[]>, ActionBase<T, SimpleExtra>>(results =>
                    bindBase(
                        FuncConvert.FromFunc<Unit, ActionBase<T, SimpleExtra>>(_ =>
                            HandleResults<T>(daemon, recv, log, self, clients, results)),
                        ignoreResult(schedule<Private.Countdown, SimpleExtra>(TimeSpan.FromSeconds(1), self, Private.Countdown.Instance)))),
                runActions<ControlClient[]>(
                    FuncConvert.FromFunc<object, MessageAction>(_ => MessageAction.Ignore),
                    getControlClients(daemon)));

    private static ActionBase<T, SimpleExtra> HandleResults<T>(
        IActorRef<ControlMsg> daemon,
        IActorRef<ControlClient[]> recv,
        Logger log,
        IActorRef<Private.Countdown> self,
        ControlClient[] clients,
        ActionResult<ControlClient[]> results)
    {
        ActionBase<ControlClient[], SimpleExtra> current;
        // Any result other than Success is treated as a failure.
        if (results is ActionResult<ControlClient[]>.Success success)
        {
            var newClients = success.Item;
            ActionBase<Unit, SimpleExtra> notify;
            // This is a structural comparison, so an array holding the same clients in the same
            // order counts as unchanged and recv is not sent anything. Because the loop starts
            // from an empty array, an empty first reply is not forwarded either.
            if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(newClients, clients))
            {
                notify = bindBase(
                    FuncConvert.FromFunc<Unit, ActionBase<Unit, SimpleExtra>>(_ => actor.Return<Unit, SimpleExtra>(null)),
                    send<ControlClient[], SimpleExtra>(recv, newClients));
            }
            else
            {
                notify = actor.Zero<SimpleExtra>();
            }
            //must return the new clients!
            current = bindBase(
                FuncConvert.FromFunc<Unit, ActionBase<ControlClient[], SimpleExtra>>(_ => actor.Return<ControlClient[], SimpleExtra>(newClients)),
                notify);
        }
        else
        {
            // On failure the previous list is kept, so the next round still compares against the
            // last list that was forwarded or the initial empty array.
            log.Error($"Got error while getting control clients: {results}");
            current = actor.Return<ControlClient[], SimpleExtra>(clients);
        }

        // Only<Countdown> waits for the tick scheduled in Poll, then starts the next round with
        // whatever list current produced.
        return bindBase(
            FuncConvert.FromFunc<ControlClient[], ActionBase<T, SimpleExtra>>(newClients =>
                bindBase(
                    FuncConvert.FromFunc<Unit, ActionBase<T, SimpleExtra>>(_ => Poll<T>(daemon, recv, log, self, newClients)),
                    ignoreResult(Only<Private.Countdown>(null)))),
            current);
    }

    /// <summary>
    /// The actor is spawned without persistence, and its own reference is taken typed for
    /// Countdown, the only message it schedules to itself. Polling starts from an empty list, so
    /// the first non-empty reply is always forwarded.
    /// </summary>
    public static IActorRef<TMsg> start<TMsg>(Akka.Actor.IActorRefFactory parent, IActorRef<ControlMsg> daemon, IActorRef<ControlClient[]> recv) =>
        Spawn.spawn<TMsg>(
            parent,
            Props.Named("control-client-poller"),
            Spawn.notPersisted(
                bindBase(
                    FuncConvert.FromFunc<Logger, ActionBase<Unit, SimpleExtra>>(log =>
                        bindBase(
                            FuncConvert.FromFunc<IActorRef<Private.Countdown>, ActionBase<Unit, SimpleExtra>>(self =>
                                Poll<Unit>(daemon, recv, log, self, Array.Empty<ControlClient>())),
                            getActor<Private.Countdown, SimpleExtra>())),
                    getLogger<SimpleExtra>())));

    internal static class Private
    {
        /// <summary>
        /// A single-case message with one shared instance. Every non-null Countdown is equal to
        /// every other, hashes to 0 and compares as 0, while a null compares as smaller.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        internal sealed class Countdown : IEquatable<Countdown>, IStructuralEquatable, IComparable<Countdown>, IComparable, IStructuralComparable
        {
            public static class Tags { public const int Countdown = 0; }
            internal static readonly Countdown UniqueCountdown = new Countdown();

            internal Countdown()
            {
            }

            /// <summary>
            /// Every scheduled tick uses this same object, which the equality members treat as
            /// equal to any other Countdown.
            /// </summary>
            internal static Countdown Instance => UniqueCountdown;

            internal int Tag => 0;

            internal object __DebugDisplay() =>
                ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<Countdown, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<Countdown, string>, Unit, string, string, Countdown>("%+A")).Invoke(this);

            public int CompareTo(Countdown obj) => obj != null ? 0 : 1;

            public int CompareTo(object obj) => CompareTo((Countdown)obj);

            public int CompareTo(object obj, IComparer comp) => CompareTo((Countdown)obj);

            public int GetHashCode(IEqualityComparer comp) => 0;

            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            internal bool Equals(Countdown obj, IEqualityComparer comp) => obj != null;

            public bool Equals(object obj, IEqualityComparer comp) =>
                obj is Countdown other && Equals(other, comp);

            public bool Equals(Countdown obj) => obj != null;

            public override bool Equals(object obj) =>
                obj is Countdown other && Equals(other);
        }
    }
}
