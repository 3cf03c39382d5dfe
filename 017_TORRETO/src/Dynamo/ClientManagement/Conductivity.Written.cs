using System;
using Akka.Actor;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static WAkka.Simple;
using Simple = WAkka.Simple;
using static WAkka.Simple.Actions;
using TORRETO.DynamoCore.Collection;
using ClientMsg = TORRETO.FablePoc.WebGateway.Shared.ClientMsg;
using Workflow = TORRETO.DynamoCore.Collection.Workflow;
using PubSub = TORRETO.AkkaUtilities.PubSub;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// Written for the build: the conductivity measurement's start and its message loop step, in
    /// the shape of WorkflowActors.
    /// </summary>
    internal static partial class Conductivity
    {
        /// <summary>
        /// The name joins the client id and the index, so two conductivity workflows under the same
        /// parent get different actor names. The main actor, the cancel channel and every
        /// dispatcher are all given this name.
        /// </summary>
        internal static string actorName(Args args) => $"conductivity-{args.clientId}-{args.index}";

        internal static IActorRef<ConductivityTypes.ConductivityMsg> spawnDispatcher(IActorRefFactory parent, Args args, int index, FSharpFunc<ClientMsg, Unit> dispatch, IActorRef<object> main) =>
            WorkflowActors.spawnDispatcher<ConductivityTypes.ConductivityMsg>(parent, actorName(args), index,
                Simple.Actions.Receive.HandleMessages<ConductivityTypes.ConductivityMsg, Unit>(handleMessages(dispatch, NLog.LogManager.GetLogger("TORRETO.Dynamo.ClientManagement.Conductivity"), null)),
                FuncConvert.FromFunc((Unit _) =>
                {
                    // When the dispatcher finishes, the whole workflow is stopped through its main
                    // actor. The Stop is sent without a sender.
                    main.Tell(Types.WorkflowMsg.Stop, Akka.Actor.ActorRefs.NoSender);
                    return (Unit)null;
                }));

        internal static FSharpResult<IActorRef<Types.WorkflowMsg>, string> startConductivity(Args args)
        {
            var si = args.instrument.selected;
            var cPs = new ConductivityTypes.ConductivityParameters(actorName(args), si.actions, si.data, si.dataPub, args.calcActor, si.state, si.info.instrumentType, si.info.capabilities, si.info.constants.elsConstants);
            // The cancel channel is made before the main actor, so spawnMain and the behavior both
            // get the same channel.
            var ps = WorkflowActors.cancelChannel(args.parent, actorName(args));
            var main = WorkflowActors.spawnMain<ConductivityTypes.ConductivityMsg>(args.parent, actorName(args), ps,
                (self, f) => spawnDispatcher(f, args, 1, args.dispatch, self),
                recv => FSharpFunc<IActorRefFactory, ConductivityTypes.ConductivityParameters>.InvokeFast(args.startConductivity, args.parent, cPs, recv),
                first => FuncConvert.FromFunc((WAkka.Common.Logger logger) => behavior(args, ps, first, logger)));
            // This start never returns Error. The caller gets the main actor retyped to
            // WorkflowMsg.
            return FSharpResult<IActorRef<Types.WorkflowMsg>, string>.NewOk(main.Retype<Types.WorkflowMsg>());
        }

        internal static HandleMessagesResult<TMsg, Unit> handleMessage<TMsg>(Args args, PubSub.PubSubSystem<Workflow.Cancel> ps, WAkka.Common.Logger logger, int index,
            IActorRef<ConductivityTypes.ConductivityMsg> curDispatcher, object msg) =>
            WorkflowActors.step<ConductivityTypes.ConductivityMsg, TMsg>(msg, ps, curDispatcher, dispatch =>
            {
                // The replacement dispatcher is spawned with index + 1 before the current one is
                // stopped. The loop then continues with that index and that dispatcher, so the
                // next swap counts on from it.
                var next = spawnDispatcher(args.parent, args, index + 1, dispatch, WorkflowActors.currentMain());
                WorkflowActors.stopDispatcher(curDispatcher);
                return HandleMessagesResult<TMsg, Unit>.NewContinueWith(WorkflowActors.typed(handle<TMsg>(args, ps, logger, index + 1, next)));
            });
    }
}
