/*
 * Runs one actor per connected client that sits between that client's messages and the server.
 * start spawns it as client-{clientId}, pushes the server's Dynamo version to the client through
 * facadePs.dispatch, starts a Router child and passes both to aim. aim then forwards server
 * requests to that router, answers pings itself and stops on Stop. startDispatchers subscribes a
 * client, under a given actor context, to the server's stores and monitors, and gives every
 * dispatcher it starts the same dispatch function so their updates go back to the client.
 */
using System;
using Akkling;
using Akka.Actor;
using Akkling.Persistence;
using Microsoft.FSharp.Core;
using TORRETO.Dynamo.ClientManagement;
using TORRETO.Dynamo.Management;
using static TORRETO.Dynamo.ClientManagement.ClientFacade;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Collections; 
using static TORRETO.FablePoc.WebGateway.Shared;
using static TORRETO.AkkaUtilities.PubSub;
namespace TORRETO.Dynamo.ClientManagement {
    static partial class ClientFacade {
        /// <summary>
        /// Shared inputs for a client facade. dispatch sends ClientMsg values to the client.
        /// clientListSub is where the connected-user list is subscribed to. workflow supplies the
        /// command channel handed to the router, plus the update and alarm feeds that
        /// startDispatchers reads.
        /// </summary>
        internal sealed record FacadeParameters(FSharpFunc < ClientMsg, Unit> dispatch,
                                 IActorRef<Subscribe<FSharpList<ConnectedUser>>> clientListSub,
                                 WorkflowManager.Actors workflow
            );
        /// <summary>
        /// Commands the facade actor accepts. Server carries its own dispatch as item1, so a reply
        /// can go to a channel other than facadePs.dispatch; SendPing and Stop carry no data.
        /// </summary>
        internal abstract record Cmd {
            internal sealed record Server(
                FSharpFunc<ClientMsg, Unit> item1,
                ServerRequest item2
            ) : Cmd;
            internal sealed record SendPing : Cmd;
            internal sealed record Stop : Cmd;
        }
        /// <summary>
        /// Handles the facade's commands; Ignore keeps this behaviour for the next message. The
        /// clientId, ps, facadePs, ctx and dispatchers arguments are not read here.
        /// </summary>
        internal static Effect<Cmd> aim(int clientId,
                    Types.Parameters ps, 
                    FacadeParameters facadePs, 
                    Actor<Cmd> ctx, 
                    IActorRef<Router.Cmd> router, int index,
                    FSharpFunc<ClientMsg, Unit> dispatch,
                    Dispatchers dispatchers) =>
            Akkling.ComputationExpressions.actor.Bind(ctx.Receive(), FuncConvert.FromFunc<Cmd, Effect<Cmd>>(msg => {
                switch (msg) {
                    // Every request of the client goes to this client's router, with the dispatch
                    // the reply goes back through.
                    case Cmd.Server server:
                        // The router gets NoSender as sender, so it can't answer by replying to
                        // the sender; item1 is its only way back to the client.
                        router.Tell(Router.Cmd.NewServer(server.item1, server.item2), Akka.Actor.ActorRefs.NoSender);
                        return ActorEffect<Cmd>.Ignore;
                    case Cmd.SendPing:
                        // A ping is answered here through the shared dispatch and never reaches
                        // the router.
                        dispatch.Invoke(ClientMsg.Ping);
                        return ActorEffect<Cmd>.Ignore;
                    // Stop ends the router (a child of this actor) and then this actor.
                    default:
                        // Any Cmd that is neither Server nor SendPing lands here; of the three
                        // declared cases, that leaves Stop.
                        router.Tell(Router.Cmd.Stop, Akka.Actor.ActorRefs.NoSender);
                        return ActorEffect<Cmd>.Stop;
                }
            }));
        /// <summary>
        /// Akka requires child names to be unique under one parent, so a second facade for the same
        /// clientId under the same parent can't be spawned while the first still exists.
        /// </summary>
        internal static IActorRef<Cmd> start(IActorRefFactory parent, int clientId, 
                    Types.Parameters ps, 
                    FacadeParameters facadePs) =>
            Akkling.Spawn.spawn(parent, $"client-{clientId}", Akkling.Props.Props<Cmd>.Create<FunActor<Cmd>, Actor<Cmd>, Cmd>(FuncConvert.FromFunc<Actor<Cmd>, Effect<Cmd>>(ctx => {
                // Runs once when the actor is set up; the version goes out before the router is
                // started.
                facadePs.dispatch.Invoke(ClientMsg.NewClientStoreResponse(
                    ClientStoreResponseMsg.NewDynamoVersion(TORRETO.DynamoCore.Common.Version.DynamoVersion)));

                var dispatchers = new Dispatchers(0, clientId, facadePs, ps, ctx, facadePs.dispatch);

                // The router is spawned with ctx as its factory, so it lives under this facade; it
                // receives the workflow command channel and the shared dispatch.
                var router = Router.start(ctx, clientId, ps, facadePs.workflow.cmds, facadePs.dispatch);
                
                return aim(clientId, ps, facadePs, ctx, router, 1, facadePs.dispatch, dispatchers);
            })));

        internal partial class Dispatchers {
            internal IActorRef<object> parent;

            /// <summary>
            /// Starts, under newCtx, the subscriptions a client needs. The two names built here
            /// combine clientId and index, so a second call with the same client and index under
            /// the same context would hit an actor name clash.
            /// </summary>
            internal static Effect<object> startDispatchers(int index, int clientId,
                        FacadeParameters facadePs,
                        Types.Parameters ps,
                        FSharpFunc<ClientMsg, Unit> dispatch,
                        Actor<object> newCtx) {
                Dispatcher.start<FSharpList<ConnectedUser>>(newCtx, $"client-list-dispatch-{clientId}-{index}", facadePs.clientListSub,
                    FuncConvert.FromAction<FSharpList<ConnectedUser>>(users =>
                        dispatch.Invoke(ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewConnectedUsers(users)))));
                Dispatcher.start<WorkflowManager.WorkflowUpdate>(newCtx, $"collecting-id-dispatch-{clientId}-{index}", facadePs.workflow.updates,
                    FuncConvert.FromAction<WorkflowManager.WorkflowUpdate>(update => {
                        // Only WorkflowRunning for this client passes, compared by value. With
                        // clientId 3, WorkflowRunning(3) sends CollectingId(3), while
                        // WorkflowRunning(5) or any other update case sends nothing.
                        if (update.Equals(WorkflowManager.WorkflowUpdate.NewWorkflowRunning(clientId))) {
                            dispatch.Invoke(ClientMsg.NewInstrumentStoreResponse(InstrumentStoreResponseMsg.NewCollectingId(clientId)));
                        }
                    }));
                Dispatcher.startCuvette(newCtx, index, ps.cuvette.subscriptionManager, dispatch);
                Dispatcher.startSolvent(newCtx, index, ps.solvent.subscriptionManager, dispatch);
                Dispatcher.startPreset(newCtx, index, ps.preset.subscriptionManager, dispatch);
                Dispatcher.startExperiment(newCtx, index, ps.dataManagement.experimentSubMgr, dispatch);
                Dispatcher.startExportSettings(newCtx, index, ps.dataManagement.exportSettingsSubMgr, dispatch);
                Dispatcher.startResultsSettings(newCtx, index, ps.dataManagement.resultsSettingsSubMgr, dispatch);
                Dispatcher.startTemperatureSettings(newCtx, index, ps.dataManagement.temperatureSettingsSubMgr, dispatch);
                // The analytics switch of the server configuration has no store of its own: it is read here.
                dispatch.Invoke(ClientMsg.NewAnalyticsStoreResponse(AnalyticsStoreResponseMsg.NewAnalyticsEnabled(
                    TORRETO.Dynamo.Management.XML.Config.DynamoConfig.FromXml(TORRETO.Common.Directories.directories.ConfigFile).AnalyticsSettings.Enabled)));
                Dispatcher.startPolling(newCtx, index, ps.polling, dispatch);
                Dispatcher.startHwInfo(newCtx, index, ps.instrumentDetectSub, dispatch);
                // The software-alarm dispatcher draws on four feeds at once: export results,
                // firmware communication, storage space and workflow alarms, each passed in as a
                // subscription actor.
                Dispatcher.startSoftwareAlarms(new pr<
                        FSharpFunc<ClientMsg, Unit>,
                        IActorRef<Subscribe<TORRETO.Dynamo.Management.Export.ExportActor.ExportResult>>,
                        IActorRef<Subscribe<TORRETO.Dynamo.Management.ConnectionMonitor.FwCommunicationMonitor.FwCommunicationMonitorMsg>>,
                        int,
                        IActorRefFactory,
                        IActorRef<Subscribe<TORRETO.Dynamo.Management.Storage.StorageSpaceMonitor.StorageSpaceMsg>>,
                        IActorRef<Subscribe<TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowAlarm>>>(
                    dispatch,
                    ps.dataManagement.exportSubMgr,
                    ps.fwCommunicationSub,
                    index,
                    newCtx,
                    ps.dataManagement.storageSpaceSubMgr,
                    facadePs.workflow.workflowAlarmsSub));
                Dispatcher.startErrorReporter(newCtx, index, ps.errorReporter, dispatch);
                Dispatcher.startLeakCheck(newCtx, index, ps.leakCheck.subscriptionManager, dispatch);
                Dispatcher.startColorStore(newCtx, index, ps.cStore.subscriptionManager, dispatch);
                // Reached only after every start call above, and the one-time analytics read, have
                // returned.
                return ActorEffect<object>.Ignore;
            }
        }
    }
}
