/*
 * Exposes calculation-manager creation to C# callers, forwarding the actor factory and name to
 * Exports.createCalculationManager and returning its task unchanged.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.FSharp.Core;
using System.Threading.Tasks;
using static TORRETO.DynamoCore.Calculation.CalculationTypes;
using Worker = Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg>;

namespace TORRETO.DynamoCore.Calculation
{
    public static class CrossDomainHelpers
    {
        public static Task<IActorRef> CreateCalculationManager(IActorRefFactory actorRefFactory, string name) =>
            Exports.createCalculationManager(actorRefFactory, name);
    }
}
