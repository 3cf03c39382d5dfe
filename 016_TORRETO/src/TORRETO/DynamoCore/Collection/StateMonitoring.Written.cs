using Microsoft.FSharp.Core;
using static WAkka.Common.CommonActions;
using static WAkka.EventSourced;

namespace TORRETO.DynamoCore.Collection
{
    /// <summary>
    /// Written new: the bodies of the StateMonitoring closures whose Invoke no file has.
    /// </summary>
    internal static partial class StateMonitoring
    {
        internal sealed partial class ElementNameForWait { public override string Invoke(InstrumentSettings.StateElement elem) => elem.ToString(); }

        internal sealed partial class ElementNameForTimedWait { public override string Invoke(InstrumentSettings.StateElement elem) => elem.ToString(); }

        internal sealed partial class ElementNameForMonitoring { public override string Invoke(InstrumentSettings.StateElement elem) => elem.ToString(); }

        internal sealed partial class ElementNameForStop { public override string Invoke(InstrumentSettings.StateElement elem) => elem.ToString(); }

        internal sealed partial class ElementNameForNotification { public override string Invoke(InstrumentSettings.StateElement elem) => elem.ToString(); }

        internal sealed partial class ElementNameForNotificationStop { public override string Invoke(InstrumentSettings.StateElement elem) => elem.ToString(); }

        /// <summary>
        /// Stops a state monitoring actor (the child made by startStateMonitoringActor): its
        /// notification registration ends with it, since the monitor drops the elements of a
        /// receiver that stops.
        /// </summary>
        internal sealed partial class StopStateMonitoringActor<b>
        {
            public override ActionBase<Unit, EventSourcedExtra<b>> Invoke(Unit unitVar)
            {
                log.Info($"Stopping state monitoring actor for: {stateMonitoringActor.elements}");
                return bindBase(ReturnUnitAfterStopActor<b>.Instance,
                    send<object, EventSourcedExtra<b>>(stateMonitoringActor.act.Retype<object>(), Akka.Actor.PoisonPill.Instance));
            }
        }
    }
}
