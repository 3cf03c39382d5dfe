using System;
using System.Linq;
using System.Threading;
using Akka.Actor;
using Akka.Event;
using Akkling;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.Actors;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.FablePoc.WebGateway.Shared;
using ActorRefs = Akkling.ActorRefs;
using PubSub = TORRETO.AkkaUtilities.PubSub;

namespace TORRETO.Dynamo.ClientManagement;

/// <summary>
/// Written for the build: the client manager's receive step, its ping interval and start were
/// missing. A new web socket gets an id and the Challenge; its ChallengeResponse starts the
/// client's facade (ClientStarted) and asks it for its registration (the HTTP client-IP route sends
/// Register); every other request goes to the client's facade. Clients are pinged every
/// pingInterval and a client that misses maxPingsMissed pings in a row is timed out (its facade is
/// stopped), except the client running a workflow. The registered clients are published as the
/// connected users.
/// </summary>
public static partial class ClientManager {
    /// <summary>
    /// A property, so each read builds a 5 s TimeSpan. It is the delay between SendPing rounds.
    /// </summary>
    internal static TimeSpan pingInterval => TimeSpan.FromSeconds(5.0);

    /// <summary>Missed pings after which a client is timed out.</summary>
    internal const int maxPingsMissed = 3;

    /// <summary>
    /// Starts the client manager (a persistent actor under parent) and the workflow manager it
    /// hands to the clients.
    /// </summary>
    public static ActorRefs.IActorRef<Cmd> start(IActorRefFactory parent, Types.Parameters ps) {
        // The pub-subs and the workflow manager are started first, because the manager's props
        // capture them.
        var clientListPubSub = PubSub.startPubSubSystemAlwaysUpdateInitial<string, FSharpList<ConnectedUser>>(parent, FSharpOption<string>.Some("client-list"), FSharpOption<FSharpList<ConnectedUser>>.Some(FSharpList<ConnectedUser>.Empty));
        var clientPubSub = PubSub.startPubSubSystemNoInitStateChanges<string, Types.NewDispatch>(parent, FSharpOption<string>.Some("client-dispatch"), null);
        // The workflow manager subscribes to clientPubSub, which carries each client's
        // NewDispatch.
        var workflowMgr = WorkflowManager.start(parent, ps, clientPubSub.sub);
        // The child name "client-manager" is fixed, so start can run once per parent: Akka rejects
        // a second child with the same name.
        var manager = Akkling.Spawn.spawn<object>(parent, "client-manager",
            Akkling.Props.Props<object>.Create<FunPersistentActor<object>, Eventsourced<object>, object>(new StartClientManager(parent, ps, clientListPubSub, clientPubSub, workflowMgr)));
        // The client running a workflow is not timed out: the manager follows the workflow updates.
        workflowMgr.updates.Tell(Subscribe<WorkflowManager.WorkflowUpdate>.NewSubscribe(manager.Retype<WorkflowManager.WorkflowUpdate>()), manager.Underlying);
        // The actor receives object; Retype only changes the typed view of the same reference.
        return manager.Retype<Cmd>();
    }

    /// <summary>
    /// Only registered clients are listed, in ascending client id (the map's order), and each is
    /// marked Application.Dynamo.
    /// </summary>
    internal static FSharpList<ConnectedUser> connectedUsers(ClientManager.Private.State state) =>
        ListModule.OfSeq(MapModule.ToList(state.clients)
            .Where(c => c.Item2.registration != null)
            .Select(c => new ConnectedUser(c.Item2.registration.Value.ip, c.Item2.registration.Value.hostName, Application.Dynamo)));

    internal sealed partial class ServerMessageContinuation {
        /// <summary>Hands the request to the client's facade and goes on with the same state.</summary>
        public override Effect<object> Invoke(Unit unitVar) {
            // Sent with no sender. The state stays as it was.
            this.client.facade.Tell(new ClientFacade.Cmd.Server(this.dispatch, this.serverMsg.Request), Akka.Actor.ActorRefs.NoSender);
            return ClientManager.handle(this.parent, this.ps, this.clientListPubSub, this.clientPubSub, this.workflowMgr, this.ctx, this.state);
        }
    }

    internal sealed partial class HandleReceive {
        /// <summary>
        /// The state is never changed in place: every step re-enters handle with the state to keep.
        /// </summary>
        private Effect<object> next(ClientManager.Private.State newState) =>
            ClientManager.handle(this.parent, this.ps, this.clientListPubSub, this.clientPubSub, this.workflowMgr, this.ctx, newState);

        private ClientManager.Private.State withClients(FSharpMap<int, ClientManager.Private.Client> clients) =>
            new ClientManager.Private.State(this.state.nextClientId, clients, this.state.moribund, this.state.workflowClient);

        /// <summary>
        /// Publishes the whole list of registered users each time, not the change.
        /// </summary>
        private void publishClients(ClientManager.Private.State newState) =>
            this.clientListPubSub.pub.Tell(connectedUsers(newState), Akka.Actor.ActorRefs.NoSender);

        public override Effect<object> Invoke(object message) {
            var log = this.ctx.Log.Value;
            switch (message) {
                // The challenge carries nextClientId as it is now. The id advances only when
                // NewClientReceived comes back through the Evt case. AliveClients rises here and
                // is decremented when a client times out.
                case Cmd.NewClient newClient:
                    Interlocked.Increment(ref ClientManager.AliveClients);
                    newClient.Item.Invoke(ClientMsg.NewChallenge(this.state.nextClientId, this.ps.sessionGuid, this.ps.serverIp, this.ps.port));
                    return PersistentEffect<object>.NewPersist(ClientManager.Private.Evt.NewClientReceived);

                case Cmd.Register register: {
                    var client = MapModule.TryFind(register.Item1, this.state.clients);
                    // Unknown ids are logged and dropped: nothing is persisted and no client is
                    // created.
                    if (client == null) {
                        log.Log(LogLevel.WarningLevel, $"Registration of unknown client {register.Item1} ({register.Item2})");
                        return ActorEffect<object>.Ignore;
                    }
                    var c = client.Value;
                    // The facade and the missed-ping count are kept; only the registration is set.
                    return PersistentEffect<object>.NewPersist(ClientManager.Private.Evt.NewRegistered(register.Item1, register.Item2,
                        new ClientManager.Private.Client(c.facade, FSharpOption<Registration>.Some(register.Item2), c.numPingsMissed)));
                }

                case Cmd.Server server: {
                    var dispatch = server.Item1;
                    var serverMsg = server.Item2;
                    var clientId = new FSharpRef<int>(serverMsg.ClientId);
                    var client = MapModule.TryFind(clientId.contents, this.state.clients);
                    // ChallengeResponse is checked before the unknown-client test, because
                    // answering the challenge is how a client becomes known.
                    if (serverMsg.Request is ServerRequest.ChallengeResponse) {
                        // A known client gets no second facade and nothing is persisted. Only its
                        // dispatch is republished.
                        if (client != null) {
                            // The client answered again (its socket came back): its workflow
                            // messages go to the new dispatch.
                            this.clientPubSub.pub.Tell(new Types.NewDispatch(clientId.contents, dispatch), Akka.Actor.ActorRefs.NoSender);
                            return ActorEffect<object>.Ignore;
                        }
                        // The facade is started before ClientStarted is persisted. It is watched
                        // only when that event comes back through the Evt case. The new dispatch
                        // is published before RegistrationNeeded is sent to the client.
                        var facade = ClientFacade.start(this.parent, clientId.contents, this.ps,
                            new ClientFacade.FacadeParameters(dispatch, this.clientListPubSub.sub, this.workflowMgr));
                        this.clientPubSub.pub.Tell(new Types.NewDispatch(clientId.contents, dispatch), Akka.Actor.ActorRefs.NoSender);
                        dispatch.Invoke(ClientMsg.NewRegistrationNeeded(this.ps.serverIp, this.ps.port));
                        // A new client starts with no registration and no missed pings. The
                        // registration is set later by Register.
                        return PersistentEffect<object>.NewPersist(ClientManager.Private.Evt.NewClientStarted(clientId.contents,
                            new ClientManager.Private.Client(facade, null, 0)));
                    }
                    // The client keeps the id it sent. nextClientId is not advanced, and the
                    // client is not added until its ChallengeResponse arrives.
                    if (client == null) {
                        // A request from a client this manager does not know (for example after a
                        // restart): it is challenged again.
                        log.Log(LogLevel.DebugLevel, $"Request from unknown client {clientId.contents}: {serverMsg.GetType().Name}");
                        dispatch.Invoke(ClientMsg.NewChallenge(clientId.contents, this.ps.sessionGuid, this.ps.serverIp, this.ps.port));
                        return ActorEffect<object>.Ignore;
                    }
                    // A Pong resets the client's missed count to 0. The reset is not persisted:
                    // only next() holds it.
                    if (serverMsg.Request is ServerRequest.Pong) {
                        var c = client.Value;
                        return next(withClients(MapModule.Add(clientId.contents, new ClientManager.Private.Client(c.facade, c.registration, 0), this.state.clients)));
                    }
                    return new ServerMessageContinuation(this.parent, this.ps, this.clientListPubSub, this.clientPubSub, this.workflowMgr, this.ctx, this.state, serverMsg, dispatch, clientId, client.Value).Invoke(null);
                }

                case ClientManager.Private.InternalCmd cmd:
                    // Each SendPing schedules the next one pingInterval later, so the rounds go on
                    // only while every SendPing is handled. IncrementNumPings is sent to self
                    // right after the pings go out, so counting happens once per round, after
                    // every facade was told to ping.
                    if (cmd.IsSendPing) {
                        foreach (var client in MapModule.ToList(this.state.clients))
                            client.Item2.facade.Tell(new ClientFacade.Cmd.SendPing(), Akka.Actor.ActorRefs.NoSender);
                        this.ctx.Schedule(pingInterval, this.ctx.Self.Retype<ClientManager.Private.InternalCmd>(), ClientManager.Private.InternalCmd.SendPing);
                        this.ctx.Self.Tell(ClientManager.Private.InternalCmd.IncrementNumPings, this.ctx.Self.Underlying);
                        return ActorEffect<object>.Ignore;
                    }
                    if (cmd.IsIncrementNumPings) {
                        var counted = MapModule.OfSeq(new ClientManager.IncrementPingsSequence(this.state, null, 0, null));
                        // A client is timed out only when its count is strictly above
                        // maxPingsMissed. With 3, a count of 3 keeps the client and a count of 4
                        // times it out.
                        var timedOut = ListModule.OfSeq(MapModule.ToList(counted)
                            .Where(c => c.Item2.numPingsMissed > maxPingsMissed)
                            .Select(c => Tuple.Create(c.Item1, c.Item2.facade)));
                        // Only the ids and facades of the timed-out clients go into the event.
                        if (!timedOut.IsEmpty)
                            return PersistentEffect<object>.NewPersist(ClientManager.Private.Evt.NewClientsTimedOut(timedOut));
                        // With no timeouts, the counted map becomes the state and no event is
                        // persisted.
                        return next(withClients(counted));
                    }
                    if (cmd.IsPublishClientList) {
                        publishClients(this.state);
                        return ActorEffect<object>.Ignore;
                    }
                    // ClearClients: the facades of the journal are gone (after a restart).
                    return next(new ClientManager.Private.State(this.state.nextClientId, MapModule.Empty<int, ClientManager.Private.Client>(), FSharpList<Tuple<int, ActorRefs.IActorRef<ClientFacade.Cmd>>>.Empty, this.state.workflowClient));

                // Events arrive here both on replay and after each Persist, so each case works
                // from the event and this.state alone.
                case ClientManager.Private.Evt evt:
                    switch (evt) {
                        case ClientManager.Private.Evt.Registered registered: {
                            var newState = withClients(MapModule.Add(registered.Item1, registered.Item3, this.state.clients));
                            publishClients(newState);
                            return next(newState);
                        }
                        // Watched so that the facade's termination reaches the default case, which
                        // removes the client. The cast throws InvalidCastException if facade is
                        // not a TypedActorRef.
                        case ClientManager.Private.Evt.ClientStarted started:
                            ((ICanWatch)this.ctx).Watch(((ActorRefs.TypedActorRef<ClientFacade.Cmd>)started.Item2.facade).Underlying);
                            return next(withClients(MapModule.Add(started.Item1, started.Item2, this.state.clients)));
                        case ClientManager.Private.Evt.ClientsTimedOut timedOut: {
                            log.Log(LogLevel.InfoLevel, $"Clients timed out: {string.Join(", ", timedOut.Item.Select(c => c.Item1))}");
                            // An FSharpRef, so that RemoveTimedOutClient can replace the map it
                            // holds.
                            var newClients = new FSharpRef<FSharpMap<int, ClientManager.Private.Client>>(this.state.clients);
                            foreach (var c in timedOut.Item) {
                                // For each timed-out client, its facade gets Stop, the client
                                // leaves the map, and AliveClients drops by one.
                                c.Item2.Tell(new ClientFacade.Cmd.Stop(), Akka.Actor.ActorRefs.NoSender);
                                new ClientManager.RemoveTimedOutClient(newClients).Invoke(c);
                                Interlocked.Decrement(ref ClientManager.AliveClients);
                            }
                            // The list is published from the reduced map before HandleContinuation
                            // runs. HandleContinuation gets both the old state and newClients.
                            publishClients(new ClientManager.Private.State(this.state.nextClientId, newClients.contents, this.state.moribund, this.state.workflowClient));
                            return new ClientManager.HandleContinuation(this.parent, this.ps, this.clientListPubSub, this.clientPubSub, this.workflowMgr, this.ctx, this.state, timedOut.Item, newClients).Invoke(null);
                        }
                        case ClientManager.Private.Evt.WorkflowClientChanged changed:
                            return next(new ClientManager.Private.State(this.state.nextClientId, this.state.clients, this.state.moribund, changed.Item));
                        // Every Evt case not matched above lands here and also advances
                        // nextClientId by one.
                        default:
                            // NewClientReceived: the id is taken.
                            return next(new ClientManager.Private.State(this.state.nextClientId + 1, this.state.clients, this.state.moribund, this.state.workflowClient));
                    }

                case WorkflowManager.WorkflowUpdate update: {
                    // Any update other than WorkflowRunning maps to 0, which stands for no
                    // workflow client.
                    int workflowClient = update is WorkflowManager.WorkflowUpdate.WorkflowRunning running ? running.Item : 0;
                    // An unchanged workflow client persists nothing, so repeated updates add no
                    // events.
                    if (workflowClient == this.state.workflowClient)
                        return ActorEffect<object>.Ignore;
                    return PersistentEffect<object>.NewPersist(ClientManager.Private.Evt.NewWorkflowClientChanged(workflowClient));
                }

                // The failures go on to the persistence-error check below.
                case PersistentLifecycleEvent lifecycle when lifecycle.IsReplaySucceed:
                    // Replayed ClientStarted events leave facades from before the restart in the
                    // state. ClearClients, sent to self, drops them together with moribund and
                    // keeps nextClientId and workflowClient.
                    this.ctx.Self.Tell(ClientManager.Private.InternalCmd.ClearClients, this.ctx.Self.Underlying);
                    return ActorEffect<object>.Ignore;

                case TestStop _: {
                    log.Log(LogLevel.ErrorLevel, "Got TestStop");
                    var facades = MapModule.ToList(this.state.clients).Select(c => ((ActorRefs.TypedActorRef<ClientFacade.Cmd>)c.Item2.facade).Underlying).ToList();
                    foreach (var f in facades)
                        f.Tell(new ClientFacade.Cmd.Stop(), Akka.Actor.ActorRefs.NoSender);
                    // A set, so a facade listed twice is watched only once. With no facades the
                    // manager stops at once.
                    var actors = new FSharpSet<IActorRef>(facades);
                    if (actors.IsEmpty)
                        return ActorEffect<object>.Stop;
                    // Watches each facade, then hands the set to WatchingContinuation.
                    return Akkling.ComputationExpressions.actor.Combine<object>(
                        Akkling.ComputationExpressions.actor.For<IActorRef, object>(actors, new ClientManager.WatchActor(this.ctx)),
                        new ClientManager.WatchingContinuation(this.ctx, actors));
                }

                default: {
                    // When this returns a value, its Item1 is the actor removed below from
                    // clients, matched through the underlying references, and from moribund.
                    var terminated = Akkling.MessagePatterns.__n82f3c05996c55cb86bdd0193<object>(message);
                    if (terminated != null) {
                        var act = terminated.Value.Item1;
                        var gone = MapModule.ToList(this.state.clients).Where(c => ((ActorRefs.TypedActorRef<ClientFacade.Cmd>)c.Item2.facade).Underlying.Equals(((ActorRefs.TypedActorRef<object>)act).Underlying)).Select(c => c.Item1).ToList();
                        var clients = this.state.clients;
                        foreach (var id in gone)
                            clients = MapModule.Remove(id, clients);
                        var facade = act.Retype<ClientFacade.Cmd>();
                        return next(new ClientManager.Private.State(this.state.nextClientId, clients,
                            ListModule.Filter(new ClientManager.ExcludeActorFilter(facade), this.state.moribund), this.state.workflowClient));
                    }
                    // A message the persistence-error check recognises stops the manager; any
                    // other message is ignored.
                    if (TORRETO.AkkaUtilities.PersistenceError.__na466c1886c6adcd87dfd251c(this.ctx.System, message) != null)
                        return ActorEffect<object>.Stop;
                    return ActorEffect<object>.Ignore;
                }
            }
        }
    }

    internal static partial class Private
    {
        /// <summary>Record order of State: nextClientId, clients, moribund, workflowClient.</summary>
        internal static int compareStates(Private.State a, Private.State b, System.Collections.IComparer comp) =>
            compareStatesWithComparer(comp ?? LanguagePrimitives.GenericComparer, a, b, b, null);

        /// <summary>
        /// Compares field by field in record order, and the first difference decides. A null b
        /// sorts before a. obj and the last comparer are not read. nextClientId 3 against 5 gives a
        /// negative result without looking at the clients.
        /// </summary>
        internal static int compareStatesWithComparer(System.Collections.IComparer comp, Private.State a, object obj, Private.State b, System.Collections.IComparer unused)
        {
            if (b == null) return 1;
            int c = a.nextClientId.CompareTo(b.nextClientId);
            if (c == 0) c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.clients, b.clients);
            if (c == 0) c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.moribund, b.moribund);
            return c != 0 ? c : a.workflowClient.CompareTo(b.workflowClient);
        }
    }
}
