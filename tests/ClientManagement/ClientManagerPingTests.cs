using System;
using System.Collections.Concurrent;
using Microsoft.FSharp.Core;
using TORRETO.Dynamo.ClientManagement;
using Xunit;
using static Akkling.ActorRefs;
using S = TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.Tests.ClientManagement
{
    /// The client manager pings its clients (every 5 s, through each client's facade): a client
    /// that answers Pong stays; one that misses more than 3 pings in a row is timed out (its facade
    /// stopped), so its next request is challenged again.
    [Collection("ClientManager")]
    public class ClientManagerPingTests : IClassFixture<ClientManagerFixture>
    {
        readonly ClientManagerFixture f;
        public ClientManagerPingTests(ClientManagerFixture f) => this.f = f;

        static S.ClientMsg Take(BlockingCollection<S.ClientMsg> from, Func<S.ClientMsg, bool> matches, double seconds)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (from.TryTake(out var msg, until - DateTime.Now > TimeSpan.Zero ? until - DateTime.Now : TimeSpan.Zero))
                if (matches(msg))
                    return msg;
            return null;
        }

        [Fact]
        public void AClientThatAnswersPingsStaysAndASilentOneIsChallengedAgain()
        {
            // A second client, which answers each Ping with Pong; the fixture's client never answers.
            var toClient = new BlockingCollection<S.ClientMsg>();
            int id = 0;
            FSharpFunc<S.ClientMsg, Unit> dispatch = null;
            dispatch = FuncConvert.FromAction<S.ClientMsg>(msg =>
            {
                if (msg.IsPing)
                    f.Manager.Tell(ClientManager.Cmd.NewServer(dispatch, new S.ServerMsg(id, S.ServerRequest.NewPong(id))), Akka.Actor.ActorRefs.NoSender);
                toClient.Add(msg);
            });
            f.Manager.Tell(ClientManager.Cmd.NewNewClient(dispatch), Akka.Actor.ActorRefs.NoSender);
            id = ((S.ClientMsg.Challenge)Take(toClient, m => m.IsChallenge, 10)).index;
            f.Manager.Tell(ClientManager.Cmd.NewServer(dispatch, new S.ServerMsg(id, S.ServerRequest.NewChallengeResponse(id))), Akka.Actor.ActorRefs.NoSender);
            Assert.NotNull(Take(toClient, m => m.IsRegistrationNeeded, 10));
            Assert.NotNull(Take(toClient, m => m.IsPing, 10));

            // The silent client is timed out after its fourth missed ping (about 20 s from its start).
            S.ClientMsg challenge = null;
            for (var until = DateTime.Now.AddSeconds(40); challenge == null && DateTime.Now < until; )
            {
                f.Send(S.ServerRequest.IgnoredRequest);
                challenge = Take(f.ToClient, m => m.IsChallenge, 2);
            }
            Assert.Equal(f.ClientId, Assert.IsType<S.ClientMsg.Challenge>(challenge).index);

            // The answering client is still served by its facade.
            f.Manager.Tell(ClientManager.Cmd.NewServer(dispatch, new S.ServerMsg(id, S.ServerRequest.NewInstrumentStoreRequest(
                S.InstrumentStoreRequestMsg.NewConnectToInstrument("10.0.0.9")))), Akka.Actor.ActorRefs.NoSender);
            var answer = Take(toClient, m => m.IsChallenge || m is S.ClientMsg.InstrumentStoreResponse r && r.Item is S.InstrumentStoreResponseMsg.ConnectingState, 10);
            Assert.IsType<S.ClientMsg.InstrumentStoreResponse>(answer);
        }
    }
}
