using Akkling;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static Akkling.ActorRefs;

namespace TORRETO.DynamoCore.Collection;

/// <summary>
/// Written new from its callers (waitForData): tells the pressurization collection,
/// when one runs, that a part of the measurement is done.
/// </summary>
internal static partial class CollectMeasurement
{
    internal static CommonActions.ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<e>> sendIfPresent<e>(FSharpOption<IActorRef<CollectPressurizationData.MeasurementDone>> recv, CollectPressurizationData.MeasurementDone msg) =>
        recv == null
            ? WAkka.EventSourced.actor.Zero<WAkka.EventSourced.EventSourcedExtra<e>>()
            : CommonActions.send<CollectPressurizationData.MeasurementDone, WAkka.EventSourced.EventSourcedExtra<e>>(recv.Value, msg);
}
