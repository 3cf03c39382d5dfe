using System;
using Akka.Actor;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static WAkka.Simple;
using Simple = WAkka.Simple;
using static TORRETO.FablePoc.WebGateway.Shared;
using TORRETO.DynamoCore.Collection;
using ItemStorageActor = TORRETO.Dynamo.Management.Database.ItemStorageActor;
using LeakCheckRecord = TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// Written for the build: the leak check's start, the body of its message handler (the 016
    /// leak check's progress as LeakCheckState for the client; a successful result is stored),
    /// its message loop and main callback, in the shape of WorkflowActors.
    /// </summary>
    internal static partial class LeakCheck
    {
        /// <summary>
        /// The same name goes to the cancel channel, to main and to every dispatcher of this run,
        /// so clientId and index together must be unique among running leak checks.
        /// </summary>
        internal static string actorName(Args args) => $"leak-check-{args.clientId}-{args.index}";

        /// <summary>
        /// Each dispatcher's handler starts with no stored result. MainAction tells main to stop
        /// once that handler is done.
        /// </summary>
        internal static IActorRef<LeakCheckTypes.LeakCheckMsg> spawnDispatcher(IActorRefFactory parent, Args args, int index, FSharpFunc<ClientMsg, Unit> dispatch, IActorRef<object> main) =>
            WorkflowActors.spawnDispatcher<LeakCheckTypes.LeakCheckMsg>(parent, actorName(args), index,
                Simple.Actions.Receive.HandleMessages<LeakCheckTypes.LeakCheckMsg, Unit>(resultHandler(args, dispatch, NLog.LogManager.GetLogger("TORRETO.Dynamo.ClientManagement.LeakCheck"), null)),
                new MainAction(main));

        /// <summary>
        /// This code only returns Ok. A Result is returned anyway, so callers handle it like any
        /// other workflow start.
        /// </summary>
        internal static FSharpResult<IActorRef<Types.WorkflowMsg>, string> startLeakCheck(Args args)
        {
            var si = args.instrument.selected;
            // The leak check runs under the same name as main and its dispatchers, using the
            // selected instrument's actions, data, state and instrument type.
            var lcPs = new LeakCheckTypes.LeakCheckParameters(actorName(args), si.actions, si.data, si.dataPub, args.calcActor, si.state, si.info.instrumentType);
            var ps = WorkflowActors.cancelChannel(args.parent, actorName(args));
            // The first dispatcher gets index 1. Replacements in HandleBody count up from there.
            var main = WorkflowActors.spawnMain<LeakCheckTypes.LeakCheckMsg>(args.parent, actorName(args), ps,
                (self, f) => spawnDispatcher(f, args, 1, args.dispatch, self),
                recv => FSharpFunc<IActorRefFactory, LeakCheckTypes.LeakCheckParameters>.InvokeFast(args.startLeakCheck, args.parent, lcPs, recv),
                first => new StartActor(args, ps, first));
            // Main is spawned for LeakCheckMsg but is handed out as a WorkflowMsg reference, the
            // type the workflow manager sends (Stop among them).
            return FSharpResult<IActorRef<Types.WorkflowMsg>, string>.NewOk(main.Retype<Types.WorkflowMsg>());
        }

        internal sealed partial class ResultHandler
        {
            /// <summary>
            /// Each progress update is sent to the client as a LeakCheckState, and the loop keeps
            /// going.
            /// </summary>
            private Simple.Actions.HandleMessagesResult<LeakCheckTypes.LeakCheckMsg, Unit> state(LeakCheckState s)
            {
                this.dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(WorkflowStoreResponseMsg.NewLeakCheckState(s)));
                return Simple.Actions.HandleMessagesResult<LeakCheckTypes.LeakCheckMsg, Unit>.Continue;
            }

            public override Simple.Actions.HandleMessagesResult<LeakCheckTypes.LeakCheckMsg, Unit> Invoke(LeakCheckTypes.LeakCheckMsg msg)
            {
                switch (msg)
                {
                    case LeakCheckTypes.LeakCheckMsg.PressurizationProgress p:
                        // The incoming values can be non-finite. convWithInfHandling makes them
                        // serializable before they reach the client.
                        return state(LeakCheckState.NewWaitingForPressurization(Common.convWithInfHandling(p.Item)));
                    case LeakCheckTypes.LeakCheckMsg.ThermalEquilibrationProgress p:
                        return state(LeakCheckState.NewWaitingForThermalEquilibration(Common.convWithInfHandling(p.Item)));
                    case LeakCheckTypes.LeakCheckMsg.FlushProgress p:
                        return state(LeakCheckState.NewWaitingForFlush(Common.convWithInfHandling(p.Item)));
                    case LeakCheckTypes.LeakCheckMsg.RunningLeakCheck r:
                        return state(LeakCheckState.NewRunningLeakCheck(new LeakCheckData(Common.convWithInfHandling(r.Item.progress), Common.convWithInfHandling(r.Item.startingPressure), Common.convWithInfHandling(r.Item.currentPressure))));
                    case LeakCheckTypes.LeakCheckMsg.GotLeakCheck got:
                        // A result does not reach the client yet. It is kept in a new handler and
                        // is only reported on FinishedLeakCheck. A later GotLeakCheck replaces the
                        // one kept before.
                        return Simple.Actions.HandleMessagesResult<LeakCheckTypes.LeakCheckMsg, Unit>.NewContinueWith(resultHandler(this.args, this.dispatch, this.logger, new SomeResult(got.Item).Invoke(null)));
                    case LeakCheckTypes.LeakCheckMsg.Failure failure:
                        // A failure ends the handler right away. The dispatcher is then done, and
                        // MainAction stops main.
                        this.logger.Error($"Leak check failed: {failure.Item}");
                        this.dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(WorkflowStoreResponseMsg.NewLeakCheckState(LeakCheckState.NewLeakCheckError(translateLeakCheckError(failure.Item)))));
                        return Simple.Actions.HandleMessagesResult<LeakCheckTypes.LeakCheckMsg, Unit>.NewIsDone(null);
                    default:
                        if (msg.IsWaitForValidCuvette)
                            return state(LeakCheckState.WaitForValidCuvette);
                        // FinishedLeakCheck: the result goes to the client; a successful one is stored.
                        if (this.result != null)
                        {
                            // If FinishedLeakCheck arrives without a prior GotLeakCheck, nothing
                            // goes to the client, but the handler still ends below.
                            var r = this.result.Value;
                            this.dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(WorkflowStoreResponseMsg.NewLeakCheckState(LeakCheckState.NewLeakCheckFinished(translateLeakCheckResult(r)))));
                            // Only a Success is stored. Other results are reported to the client
                            // only.
                            if (r is LeakCheckTypes.LeakCheckResult.Success success)
                                this.args.lcRecv.Tell(ItemStorageActor.Msg<LeakCheckRecord>.NewAdd(new LeakCheckRecord(0, "Leak Check", success.Item.timestamp, success.Item.startPressure, success.Item.endPressure)), Akka.Actor.ActorRefs.NoSender);
                        }
                        // FinishedLeakCheck always ends the handler, whether or not a result was
                        // kept.
                        return Simple.Actions.HandleMessagesResult<LeakCheckTypes.LeakCheckMsg, Unit>.NewIsDone(null);
                }
            }
        }

        internal sealed partial class HandleBody<TMsg>
        {
            public override Simple.Actions.HandleMessagesResult<TMsg, Unit> Invoke(object msg) =>
                WorkflowActors.step<LeakCheckTypes.LeakCheckMsg, TMsg>(msg, this.ps, this.curDispatcher, dispatch =>
                {
                    // The replacement is spawned, with the new dispatch and index + 1, before the
                    // current dispatcher is stopped. Main then always has a dispatcher to hand
                    // messages to.
                    var next = spawnDispatcher(this.args.parent, this.args, this.index + 1, dispatch, WorkflowActors.currentMain());
                    WorkflowActors.stopDispatcher(this.curDispatcher);
                    // The loop goes on with the handler bound to the new index and dispatcher, so
                    // the next replacement counts from there.
                    return Simple.Actions.HandleMessagesResult<TMsg, Unit>.NewContinueWith(WorkflowActors.typed(
                        ((FSharpFunc<int, FSharpFunc<IActorRef<LeakCheckTypes.LeakCheckMsg>, FSharpFunc<object, Simple.Actions.HandleMessagesResult<TMsg, Unit>>>>)this.handle.Specialize<TMsg>()).Invoke(this.index + 1).Invoke(next)));
                });
        }

        internal sealed partial class MainAction
        {
            /// <summary>
            /// Runs when a dispatcher's handler is done. Stopping main ends the whole leak check
            /// run.
            /// </summary>
            public override Unit Invoke(Unit unitVar)
            {
                this.main.Tell(Types.WorkflowMsg.Stop, Akka.Actor.ActorRefs.NoSender);
                return null;
            }
        }

        /// <summary>Leak check data for the client; non-finite pressures are made serializable.</summary>
        internal static LeakCheckResultData translateLeakCheckResultData(LeakCheckTypes.LeakCheckResultData data) =>
            new LeakCheckResultData(Common.convWithInfHandling(data.startPressure), Common.convWithInfHandling(data.endPressure),
                Common.convWithInfHandling(data.percentChange), data.timestamp);
    }
}
