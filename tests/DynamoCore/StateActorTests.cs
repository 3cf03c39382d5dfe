using System;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Instrument.State;
using Xunit;
using static Akkling.ActorRefs;

namespace TORRETO.Tests.DynamoCore
{
    public class StateActorTests
    {
        private static readonly TimeSpan wait = TimeSpan.FromSeconds(15);

        /// <summary>An instrument state that holds only its control clients.</summary>
        private sealed class ClientsState : State.IState, State.IControlState
        {
            public ClientsState(DaemonTypes.ControlClient[] clients) => ControlClients = clients;

            public DaemonTypes.ControlClient[] ControlClients { get; }

            public FSharpOption<State.IState> Update(Messages.Change change) =>
                change is Messages.Change.ControlClients c ? FSharpOption<State.IState>.Some(new ClientsState(c.Item)) : null;
        }

        private static readonly DaemonTypes.ControlClient[] touchClient =
            { new DaemonTypes.ControlClient("touch", DaemonTypes.ClientControlLevel.HasControl, "127.0.0.1") };

        private static Tuple<IActorRef<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.CommandSent>, IActorRef<DaemonTypes.ControlClient[]>, IActorRef<StateActor.Stop>>
            Start(ActorSystem system, IActorRef subscriber) =>
            StateActor.start(system, "inst1", new ClientsState(new DaemonTypes.ControlClient[0]), FSharpList<StateActor.MonitorsWrapper>.Empty,
                new TypedActorRef<StateActor.StateUpdate>(subscriber));

        /// <summary>
        /// The subscriber first gets the whole start state; a control-client list sent to the
        /// state actor is applied and comes to the subscriber as the change with the new state.
        /// </summary>
        [Fact]
        public void Update_sent_to_the_state_actor_reaches_the_subscriber_with_the_new_state()
        {
            using var system = ActorSystem.Create("state-actor");
            var (subscriber, updates) = Collector.Start(system);
            var refs = Start(system, subscriber);

            var first = Assert.IsType<StateActor.StateUpdate>(updates.Take(wait));
            Assert.Empty(((State.IControlState)first.state).ControlClients);

            refs.Item2.Tell(touchClient, ActorRefs.NoSender);
            var update = Assert.IsType<StateActor.StateUpdate>(updates.Take(wait));
            Assert.Equal(touchClient, Assert.IsType<Messages.Change.ControlClients>(Assert.Single(update.changes)).Item);
            Assert.Equal(touchClient, ((State.IControlState)update.state).ControlClients);
        }

        /// <summary>
        /// The state actor journals its changes: stopped and started again under the same
        /// instrument name, it starts from the state it had, not from the start state.
        /// </summary>
        [Fact]
        public void State_actor_started_again_replays_its_changes()
        {
            using var system = ActorSystem.Create("state-actor-replay");
            var (subscriber, updates) = Collector.Start(system);
            var refs = Start(system, subscriber);
            updates.Take(wait);
            refs.Item2.Tell(touchClient, ActorRefs.NoSender);
            updates.Take(wait);
            refs.Item3.Tell(StateActor.Stop.Instance, ActorRefs.NoSender);

            // The name is free again once the stopped actor is gone.
            var deadline = DateTime.UtcNow + wait;
            while (true)
            {
                try { Start(system, subscriber); break; }
                catch (InvalidActorNameException) when (DateTime.UtcNow < deadline) { System.Threading.Thread.Sleep(50); }
            }
            var replayed = Assert.IsType<StateActor.StateUpdate>(updates.Take(wait));
            Assert.Equal(touchClient, ((State.IControlState)replayed.state).ControlClients);
        }
    }
}
