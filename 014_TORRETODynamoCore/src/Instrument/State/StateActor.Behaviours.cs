// Written new for the build: the Invoke bodies of the state actor's closures (StateActor.cs
// declares the closures with their captured values but not what they do). Written from their
// callers: start spawns the actor with StartFunc, created/active bind one receive each, monitors
// send change lists to the actor, PrivatePer.Event is what it journals.
using System;
using Akka.Actor;
using Akkling;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Instrument.State.State;
using ControlClient = TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using CommandSent = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.CommandSent;
using M = TORRETO.DynamoCore.Instrument.State.Messages;

namespace TORRETO.DynamoCore.Instrument.State
{
    public static partial class StateActor
    {
        /// <summary>
        /// Applies a batch of changes in order. A change the state does not take (Update gives
        /// None) leaves the state as it is.
        /// </summary>
        internal static IState applyChanges(IState state, FSharpList<M.Change> changes)
        {
            foreach (M.Change change in changes)
            {
                FSharpOption<IState> next = state.Update(change);
                if (next != null)
                    state = next.Value;
            }
            return state;
        }

        internal sealed partial class SendToActorFunc
        {
            /// <summary>Hands the sent command on to one daemon tracker.</summary>
            public override Effect<object> Invoke(IActorRef<object> actor)
            {
                actor.Tell(this.sent, Akka.Actor.ActorRefs.NoSender);
                return ActorEffect<object>.Ignore;
            }
        }

        internal sealed partial class StartFunc
        {
            /// <summary>
            /// Spawns every monitor as a child, each sending its change lists to this actor, and
            /// starts in the created (replaying) behaviour with the start state.
            /// </summary>
            public override Effect<object> Invoke(Eventsourced<object> ctx)
            {
                IActorRef<FSharpList<M.Change>> receiver = ctx.Self.Retype<FSharpList<M.Change>>();
                FSharpList<IActorRef<object>> actors = FSharpList<IActorRef<object>>.Empty;
                foreach (MonitorsWrapper wrapper in ListModule.Reverse(this.monitors))
                {
                    Tuple<IActorRef<CommandSent>, DaemonType> started = new MakeMonitorFunc(wrapper.Item).Invoke(ctx).Invoke(receiver);
                    actors = FSharpList<IActorRef<object>>.Cons(started.Item1.Retype<object>(), actors);
                }
                return StateActor.created(this.stateRecv, ctx, actors, this.startState);
            }
        }

        internal sealed partial class CreatedReceiveFunc
        {
            /// <summary>
            /// While the journal replays, journaled change lists are applied to the state. When the
            /// replay is done the whole state goes to the listener once and the actor turns active.
            /// </summary>
            public override Effect<object> Invoke(object msg)
            {
                if (msg is PrivatePer.Event.StateChangeEvent replayed)
                    return StateActor.created(this.stateRecv, this.ctx, this.actors, applyChanges(this.state, replayed.item));
                if (msg is PersistentLifecycleEvent lifecycle && lifecycle.IsReplaySucceed)
                {
                    this.stateRecv.Tell(new StateUpdate(getAllChanges(this.state), this.state), this.ctx.Self.Underlying);
                    return StateActor.active(this.stateRecv, this.ctx, this.actors, this.state);
                }
                if (msg is PrivatePer.Event || msg is PersistentLifecycleEvent || msg is LifecycleEvent)
                    return StateActor.created(this.stateRecv, this.ctx, this.actors, this.state);
                // Commands that come before the replay has ended wait for the active behaviour.
                this.ctx.Stash();
                return StateActor.created(this.stateRecv, this.ctx, this.actors, this.state);
            }
        }

        internal sealed partial class ActiveReceiveFunc
        {
            /// <summary>
            /// Change lists from the monitors (and control-client lists) are journaled first; once
            /// a change list is journaled it is applied and the listener gets the changes with the
            /// new state. Sent commands go to every daemon tracker; Stop is journaled and stops the
            /// actor.
            /// </summary>
            public override Effect<object> Invoke(object msg)
            {
                this.ctx.UnstashAll();
                switch (msg)
                {
                    case PrivatePer.Event.StateChangeEvent persisted:
                    {
                        IState next = applyChanges(this.state, persisted.item);
                        this.stateRecv.Tell(new StateUpdate(persisted.item, next), this.ctx.Self.Underlying);
                        return StateActor.active(this.stateRecv, this.ctx, this.actors, next);
                    }
                    case PrivatePer.Event ev when ev.IsStopEvent:
                        return ActorEffect<object>.Stop;
                    case FSharpList<M.Change> changes:
                        return changes.IsEmpty
                            ? StateActor.active(this.stateRecv, this.ctx, this.actors, this.state)
                            : PersistentEffect<object>.NewPersist(PrivatePer.Event.NewStateChangeEvent(changes));
                    case ControlClient[] clients:
                        return PersistentEffect<object>.NewPersist(PrivatePer.Event.NewStateChangeEvent(FSharpList<M.Change>.Cons(M.Change.NewControlClients(clients), FSharpList<M.Change>.Empty)));
                    case CommandSent sent:
                    {
                        SendToActorFunc send = new SendToActorFunc(sent);
                        foreach (IActorRef<object> actor in this.actors)
                            send.Invoke(actor);
                        return StateActor.active(this.stateRecv, this.ctx, this.actors, this.state);
                    }
                    case Stop _:
                        return PersistentEffect<object>.NewPersist(PrivatePer.Event.StopEvent);
                    default:
                        return StateActor.active(this.stateRecv, this.ctx, this.actors, this.state);
                }
            }
        }
    }
}
