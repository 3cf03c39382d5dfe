using System;
using Akka.Actor;
using Akkling.Persistence;
using Microsoft.FSharp.Core;
using TORRETO.AkkaUtilities;
using Xunit;
using static Akkling.ActorRefs;

namespace TORRETO.Tests.AkkaUtilities
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own actor system. Dispose
    /// terminates it and waits at most Wait for shutdown.
    /// </summary>
    public sealed class AkkaUtilitiesTests : IDisposable
    {
        /// <summary>
        /// Upper bound for every blocking receive and for shutdown. A message that has not arrived
        /// within 5 s fails the test with a timeout instead of hanging it.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);
        private readonly ActorSystem sys = ActorSystem.Create("akka-utilities-tests", "akka.loglevel = WARNING");

        public void Dispose() => sys.Terminate().Wait(Wait);

        /// <summary>
        /// Gives a typed reference whose messages land in an inbox the test can read synchronously.
        /// </summary>
        private IActorRef<T> Probe<T>(out Inbox inbox)
        {
            inbox = Inbox.Create(sys);
            return typed<T>(inbox.Receiver);
        }

        [Fact]
        public void PubSub_delivers_a_published_message_to_a_subscriber()
        {
            var ps = PubSub.startPubSubSystem<string, string>(sys, FSharpOption<string>.Some("news"), null);
            var subscriber = Probe<string>(out var inbox);
            ps.sub.Tell(PubSub.Subscribe<string>.NewSubscribe(subscriber), ActorRefs.NoSender);
            // This system publishes a message paired with an InitMsgUpdate. NoChange is passed so
            // that only delivery is tested.
            ps.pub.Tell(Tuple.Create("hello", PubSub.InitMsgUpdate<string>.NoChange), ActorRefs.NoSender);
            Assert.Equal("hello", inbox.Receive(Wait));
        }

        [Fact]
        public void PubSub_gives_a_late_subscriber_the_latest_published_message()
        {
            var ps = PubSub.startPubSubSystemAlwaysUpdateInitial<string, string>(sys, FSharpOption<string>.Some("state"), FSharpOption<string>.Some("initial"));
            var early = Probe<string>(out var earlyInbox);
            ps.sub.Tell(PubSub.Subscribe<string>.NewSubscribe(early), ActorRefs.NoSender);
            // A subscriber is first sent the initial message given at start.
            Assert.Equal("initial", earlyInbox.Receive(Wait));
            // The AlwaysUpdateInitial variant takes the bare message and keeps it as the latest.
            // That is why the late subscriber gets "latest" and not "initial".
            ps.pub.Tell("latest", ActorRefs.NoSender);
            Assert.Equal("latest", earlyInbox.Receive(Wait));
            var late = Probe<string>(out var lateInbox);
            ps.sub.Tell(PubSub.Subscribe<string>.NewSubscribe(late), ActorRefs.NoSender);
            Assert.Equal("latest", lateInbox.Receive(Wait));
        }

        [Fact]
        public void PubSub_keeps_its_subscribers_after_a_restart()
        {
            // The first "crash" throws in the pub/sub actor while it updates the latest message.
            bool crashed = false;
            // Only the first "crash" throws. The flag stops a repeated "crash" from failing again,
            // so the actor can go on after its restart.
            var update = FuncConvert.FromFunc<FSharpOption<string>, string, FSharpOption<string>>((latest, m) =>
            {
                if (m == "crash" && !crashed)
                {
                    crashed = true;
                    throw new InvalidOperationException("crash");
                }
                return FSharpOption<string>.Some(m);
            });
            var ps = PubSub.startPubSubSystemAlwaysUpdateInitialWithFunction<string, string>(sys, FSharpOption<string>.Some("restarting"), null, update);
            var subscriber = Probe<string>(out var inbox);
            ps.sub.Tell(PubSub.Subscribe<string>.NewSubscribe(subscriber), ActorRefs.NoSender);
            ps.pub.Tell("crash", ActorRefs.NoSender);
            ps.pub.Tell("after", ActorRefs.NoSender);
            object got;
            // Any messages before "after" are skipped. Receiving "after" at all shows the
            // subscription outlived the crash. A lost subscription ends in a Receive timeout.
            do got = inbox.Receive(Wait); while (!"after".Equals(got));
            // Proves the crash really happened; without it the test would say nothing about
            // restarts.
            Assert.True(crashed);
        }

        /// <summary>Counter: "inc" adds one, "boom" throws, an int reference gets the count.</summary>
        private static FSharpFunc<object, SimplePersist.BehaviorResult<int, object>> Counter(int count) =>
            FuncConvert.FromFunc<object, SimplePersist.BehaviorResult<int, object>>(msg =>
            {
                // Each increment returns the new state together with a behaviour built around it,
                // so what is persisted and what is running stay in step.
                if ("inc".Equals(msg))
                    return SimplePersist.BehaviorResult<int, object>.NewNewBehavior(count + 1, Counter(count + 1));
                if ("boom".Equals(msg))
                    throw new InvalidOperationException("boom");
                // Any IActorRef<int> message is a query: it is answered with the count, and the
                // state stays as it is.
                if (msg is IActorRef<int> replyTo)
                    tell(replyTo, count);
                return SimplePersist.BehaviorResult<int, object>.NoChange;
            });

        [Fact]
        public void Simple_persisted_actor_gets_its_state_back_after_a_restart()
        {
            // The start function rebuilds the behaviour from the recovered count. After "boom"
            // restarts the actor, the count comes back as 2 and not the initial 0.
            var counter = SimplePersist.Simple.Start<int, object>(sys, "counter", 0,
                FuncConvert.FromFunc<SimplePersist.Context, int, Tuple<FSharpFunc<object, SimplePersist.BehaviorResult<int, object>>, int>>(
                    (ctx, count) => Tuple.Create(Counter(count), count)),
                null);
            var replyTo = Probe<int>(out var inbox);
            counter.Tell("inc", ActorRefs.NoSender);
            counter.Tell("inc", ActorRefs.NoSender);
            counter.Tell("boom", ActorRefs.NoSender);
            // Sent after "boom", so it is the restarted actor that answers.
            counter.Tell(replyTo, ActorRefs.NoSender);
            Assert.Equal(2, inbox.Receive(Wait));
        }

        [Fact]
        public void Persistence_error_reaches_the_error_handler_and_other_events_do_not_match()
        {
            var handled = Probe<PersistentLifecycleEvent>(out var inbox);
            PersistenceError.startErrorHandler(sys, FuncConvert.FromAction<PersistentLifecycleEvent>(err => tell(handled, err)));
            var failed = PersistentLifecycleEvent.NewPersistFailed(new Exception("journal"), "evt", 3L);
            // Only the failed persist is matched. A successful replay and a message that is not a
            // lifecycle event both give null.
            Assert.Null(PersistenceError.__na466c1886c6adcd87dfd251c(sys, PersistentLifecycleEvent.ReplaySucceed));
            Assert.Null(PersistenceError.__na466c1886c6adcd87dfd251c(sys, "not an event"));
            Assert.NotNull(PersistenceError.__na466c1886c6adcd87dfd251c(sys, failed));
            // The handler gets the very same event instance.
            Assert.Same(failed, inbox.Receive(Wait));
        }

        [Fact]
        public void Elmish_actor_applies_update_to_its_model()
        {
            var probe = Probe<int>(out var inbox);
            var init = FuncConvert.FromFunc<IActorRef<object>, Tuple<int, ElmishActor.Action<string, int, Unit>>>(
                self => Tuple.Create(0, ElmishActor.Action<string, int, Unit>.NoAction));
            // The model adds each external number; the new model is sent to the probe.
            var update = FuncConvert.FromFunc<int, ElmishActor.Msg<string, int>, Tuple<int, ElmishActor.Action<string, int, Unit>>>(
                (model, msg) =>
                {
                    // Messages other than External leave the model unchanged, but it is still
                    // sent.
                    int next = msg is ElmishActor.Msg<string, int>.External ext ? model + ext.Item : model;
                    return Tuple.Create(next, ElmishActor.Action<string, int, Unit>.NewSendMessage(new ElmishActor.SendMessageImpl<int>(probe, next)));
                });
            var actor = ElmishActor.start(ElmishActor.defaultProps(sys, "elmish", init, update));
            actor.Tell(2, ActorRefs.NoSender);
            actor.Tell(3, ActorRefs.NoSender);
            // Replies arrive in order: 0 + 2 = 2, then 2 + 3 = 5. Init returns NoAction, so the
            // starting model 0 is never sent.
            Assert.Equal(2, inbox.Receive(Wait));
            Assert.Equal(5, inbox.Receive(Wait));
        }
    }
}
