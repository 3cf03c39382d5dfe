// Stand-in for WAkka (the product maker's own library, not served by the registry), written from
// the project's call sites: module WAkka.Spawn, which starts actors that run actions: not
// persisted, checkpointed (restarted at the receive it crashed in) or event sourced
// (Akka.Persistence).
using System;
using Akka.Actor;
using TypedRefs = Akkling.ActorRefs;
using Microsoft.FSharp.Core;
using WAkka.Common;
using WAkka.Runtime;
using static WAkka.Common.CommonActions;
using SimpleExtra = WAkka.Simple.SimpleExtra;

namespace WAkka
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Spawn
    {
        /// <summary>The kind of actor and the action it runs: made by notPersisted, checkpointed or eventSourced.</summary>
        [Serializable]
        public sealed class ActorType
        {
            private readonly Func<Akka.Actor.Props> props;

            internal ActorType(Func<Akka.Actor.Props> props)
            {
                this.props = props;
            }

            internal Akka.Actor.Props MakeProps() => props();
        }

        /// <summary>An actor running action; a crash restarts action from its start.</summary>
        public static ActorType notPersisted(ActionBase<Unit, SimpleExtra> action) =>
            new ActorType(() => Akka.Actor.Props.Create(typeof(SimpleWorkflowActor), action, false));

        /// <summary>An actor running action; after a crash it goes on waiting where it waited before.</summary>
        public static ActorType checkpointed(ActionBase<Unit, SimpleExtra> action) =>
            new ActorType(() => Akka.Actor.Props.Create(typeof(SimpleWorkflowActor), action, true));

        /// <summary>An event-sourced actor running action (persistence id: the actor's path).</summary>
        public static ActorType eventSourced(ActionBase<Unit, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>> action) =>
            new ActorType(() => Akka.Actor.Props.Create(
                typeof(EventSourcedWorkflowActor<EventSourced.NoSnapshotExtra>),
                new Func<object, ActionBase<Unit, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>>(_ => action),
                (FSharpOption<string>)null));

        /// <summary>Starts the actor under parent; it is typed for messages of type TMsg.</summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static TypedRefs.IActorRef<TMsg> spawn<TMsg>(IActorRefFactory parent, Common.Props props, ActorType actorType) =>
            new TypedRefs.TypedActorRef<TMsg>(props.Spawn(parent, actorType.MakeProps()));

        /// <summary>
        /// Starts an event-sourced actor that takes snapshots: action gets the last saved snapshot
        /// (None when there is none) and the journal's later events are replayed into it.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static TypedRefs.IActorRef<TMsg> WithSnapshots<TSnapshot, TMsg>(IActorRefFactory parent, EventSourced.EventSourcedProps props, FSharpFunc<FSharpOption<TSnapshot>, ActionBase<Unit, EventSourced.EventSourcedExtra<EventSourced.SnapshotExtra<TSnapshot>>>> action)
        {
            var makeAction = new Func<object, ActionBase<Unit, EventSourced.EventSourcedExtra<EventSourced.SnapshotExtra<TSnapshot>>>>(snapshot =>
                action.Invoke(snapshot == null ? null : FSharpOption<TSnapshot>.Some((TSnapshot)snapshot)));
            var akkaProps = Akka.Actor.Props.Create(typeof(EventSourcedWorkflowActor<EventSourced.SnapshotExtra<TSnapshot>>), makeAction, props.persistenceId);
            return new TypedRefs.TypedActorRef<TMsg>(props.common.Spawn(parent, akkaProps));
        }
    }
}
