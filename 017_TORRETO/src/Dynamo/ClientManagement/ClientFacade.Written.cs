using Akka.Actor;
using Akkling;
using Microsoft.FSharp.Core;
using static Akkling.Actors;
using static TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.Dynamo.ClientManagement {
    /// <summary>
    /// Written for the build: the constructor of the facade's Dispatchers (its child actor starts
    /// the client's store dispatchers with startDispatchers) and Stop.
    /// </summary>
    static partial class ClientFacade {
        internal partial class Dispatchers {
            internal Dispatchers(int index, int clientId, FacadeParameters facadePs, Types.Parameters ps, Actor<Cmd> ctx, FSharpFunc<ClientMsg, Unit> dispatch) {
                this.parent = Akkling.Spawn.spawn<object>(ctx, $"dispatchers-{clientId}-{index}",
                    Akkling.Props.Props<object>.Create<FunActor<object>, Actor<object>, object>(
                        FuncConvert.FromFunc((Actor<object> newCtx) => startDispatchers(index, clientId, facadePs, ps, dispatch, newCtx))));
            }

            internal void Stop() => ((Akkling.ActorRefs.TypedActorRef<object>)this.parent).Underlying.Tell(PoisonPill.Instance, Akka.Actor.ActorRefs.NoSender);
        }
    }
}
