using System;
using Akka.Actor;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static WAkka.Simple;
using Simple = WAkka.Simple;
using ClientMsg = TORRETO.FablePoc.WebGateway.Shared.ClientMsg;
using Cancel = TORRETO.DynamoCore.Collection.Workflow.Cancel;
using PubSub = TORRETO.AkkaUtilities.PubSub;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// Written for the build: the shape every client workflow (measurement, plate measurement,
    /// cuvette calibration, leak check, conductivity, plate quick measurement) runs in, which their
    /// modules' start functions and message loops call but which was missing.
    /// The workflow's actor ("main", typed Types.WorkflowMsg for the workflow manager) receives the
    /// 016 workflow's messages and hands them to its current dispatcher, a child that turns them into
    /// ClientMsg for the client (index 1 first, a new one for each new client dispatch). Cancel is
    /// published to the 016 workflow's cancel ref; Stop, or the dispatcher finishing (it calls the
    /// module's main callback), ends main, which the workflow manager watches.
    /// </summary>
    internal static class WorkflowActors
    {
        /// <summary>
        /// The cancel channel of one workflow run: the cancel ref the 016 workflow returns is
        /// subscribed to it.
        /// </summary>
        internal static PubSub.PubSubSystem<Cancel> cancelChannel(IActorRefFactory parent, string name) =>
            PubSub.startPubSubSystemNoInitStateChanges<string, Cancel>(parent, FSharpOption<string>.Some($"{name}-cancel"), null);

        /// <summary>Spawns a dispatcher (child of the factory) running action; when it ends, done runs.</summary>
        internal static IActorRef<m> spawnDispatcher<m>(IActorRefFactory parent, string name, int index, ActionBase<Unit, SimpleExtra> action, FSharpFunc<Unit, Unit> done) =>
            Simple.spawnNotPersisted<m>(parent, WAkka.Common.Props.Named($"{name}-dispatch-{index}"),
                bindBase(FuncConvert.FromFunc((Unit _) =>
                {
                    done.Invoke(null);
                    return Simple.actor.Return<Unit, SimpleExtra>(null);
                }), action));

        /// <summary>
        /// Spawns main: its first dispatcher (dispatcher(self)), the 016 workflow started with main as
        /// its receiver (start), then body(first dispatcher)(logger) as main's loop.
        /// </summary>
        internal static IActorRef<object> spawnMain<wfMsg>(IActorRefFactory parent, string name, PubSub.PubSubSystem<Cancel> ps,
            Func<IActorRef<object>, IActorRefFactory, IActorRef<wfMsg>> dispatcher,
            Func<IActorRef<wfMsg>, IActorRef<Cancel>> start,
            Func<IActorRef<wfMsg>, FSharpFunc<Logger, ActionBase<Unit, SimpleExtra>>> body) =>
            Simple.spawnNotPersisted<object>(parent, WAkka.Common.Props.Named(name),
                bindBase(FuncConvert.FromFunc((IActorRef<object> self) =>
                    bindBase(FuncConvert.FromFunc((IActorRef<wfMsg> first) =>
                    {
                        var cancel = start(self.Retype<wfMsg>());
                        ps.sub.Tell(PubSub.Subscribe<Cancel>.NewSubscribe(cancel), self.Underlying);
                        return bindBase(body(first), getLogger<SimpleExtra>());
                    }), createChild<IActorRef<wfMsg>, SimpleExtra>(FuncConvert.FromFunc((IActorRefFactory f) => dispatcher(self, f))))),
                    getActor<object, SimpleExtra>()));

        /// <summary>The actor whose message is being handled (main, inside its loop).</summary>
        internal static IActorRef<object> currentMain() =>
            new TypedActorRef<object>(Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());

        internal static void stopDispatcher<m>(IActorRef<m> dispatcher) =>
            ((TypedActorRef<m>)dispatcher).Underlying.Tell(PoisonPill.Instance, Akka.Actor.ActorRefs.NoSender);

        /// <summary>
        /// One step of main's loop: a workflow message goes to the current dispatcher; Cancel goes
        /// to the workflow; a new client dispatch gets a new dispatcher (newDispatcher); Stop ends.
        /// </summary>
        internal static Simple.Actions.HandleMessagesResult<m, Unit> step<wfMsg, m>(object msg, PubSub.PubSubSystem<Cancel> ps, IActorRef<wfMsg> curDispatcher,
            Func<FSharpFunc<ClientMsg, Unit>, Simple.Actions.HandleMessagesResult<m, Unit>> newDispatcher)
        {
            switch (msg)
            {
                case wfMsg workflowMsg:
                    curDispatcher.Tell(workflowMsg, Akka.Actor.ActorRefs.NoSender);
                    return Simple.Actions.HandleMessagesResult<m, Unit>.Continue;
                case Types.WorkflowMsg.NewWorkflowDispatch newDispatch:
                    return newDispatcher(newDispatch.Item);
                case Types.WorkflowMsg w when w.IsCancel:
                    ps.pub.Tell(Cancel.Instance, Akka.Actor.ActorRefs.NoSender);
                    return Simple.Actions.HandleMessagesResult<m, Unit>.Continue;
                case Types.WorkflowMsg w when w.IsStop:
                    ps.stop.Invoke(null);
                    return Simple.Actions.HandleMessagesResult<m, Unit>.NewIsDone(null);
                default:
                    return Simple.Actions.HandleMessagesResult<m, Unit>.Continue;
            }
        }

        /// <summary>A handler of any message as the handler of the loop's message type m.</summary>
        internal static FSharpFunc<m, Simple.Actions.HandleMessagesResult<m, Unit>> typed<m>(FSharpFunc<object, Simple.Actions.HandleMessagesResult<m, Unit>> handler) =>
            FuncConvert.FromFunc((m msg) => handler.Invoke(msg));
    }
}
