/*
 * Keeps the latest update for each daemon and alarm id, and republishes the whole list after every
 * change. start wires a pub-sub system to a SimplePersist actor. InitialClosure gives that actor a
 * receive behavior bound to the pub-sub and the starting list. Each ReceiveClosure call replaces
 * the matching entry, publishes the result and returns a behavior holding the new list.
 */
using System;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.AkkaUtilities;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.AkkaUtilities.SimplePersist;
using static TORRETO.DynamoCore.Instrument.Info.Types;
using static Akkling.ActorRefs;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// Written for the build (the start function and the two closure bodies were missing): the
    /// aggregator keeps the latest update of each (daemon, alarm id) and publishes the whole list
    /// after every update, so a client that subscribes later gets the current alarm bits.
    /// </summary>
    public static partial class RawAlarmAggregator
    {
        public static Actors start(IActorRefFactory parent, int index)
        {
            // The pub-sub starts with an empty list as its initial state, before any update
            // arrives.
            var pubSub = PubSub.startPubSubSystem<string, FSharpList<RawAlarmUpdate>>(parent, FSharpOption<string>.Some($"raw-alarms-{index}"), FSharpOption<FSharpList<RawAlarmUpdate>>.Some(FSharpList<RawAlarmUpdate>.Empty));
            var recv = SimplePersist.Simple.Start<FSharpList<RawAlarmUpdate>, RawAlarmUpdate>(parent, $"raw-alarm-aggregator-{index}", FSharpList<RawAlarmUpdate>.Empty, InitialBehavior<SimplePersist.Context>(pubSub), null);
            // Callers get the subscribe side and the actor that takes updates.
            return new Actors(pubSub.sub, recv);
        }

        internal sealed partial class ReceiveClosure
        {
            public override BehaviorResult<FSharpList<RawAlarmUpdate>, RawAlarmUpdate> Invoke(RawAlarmUpdate update)
            {
                // Drops any earlier entry with the same daemon and alarm id; with state [A1, B2]
                // and update A1', others is [B2].
                var others = ListModule.Filter(FuncConvert.FromFunc((RawAlarmUpdate u) => !(u.daemon.Equals(update.daemon) && u.alarmId == update.alarmId)), this.state);
                // The update goes last, giving [B2, A1'].
                var newState = ListModule.Append(others, FSharpList<RawAlarmUpdate>.Cons(update, FSharpList<RawAlarmUpdate>.Empty));
                this.pubSub.pub.Tell(Tuple.Create(newState, InitMsgUpdate<FSharpList<RawAlarmUpdate>>.NewChange(FSharpOption<FSharpList<RawAlarmUpdate>>.Some(newState))), ActorRefs.NoSender);
                // The next behavior holds newState, so the next update is filtered against it.
                return BehaviorResult<FSharpList<RawAlarmUpdate>, RawAlarmUpdate>.NewNewBehavior(newState, ReceiveBehavior(this.pubSub, newState));
            }
        }

        internal sealed partial class InitialClosure<TContext>
        {
            public override Tuple<FSharpFunc<RawAlarmUpdate, BehaviorResult<FSharpList<RawAlarmUpdate>, RawAlarmUpdate>>, FSharpList<RawAlarmUpdate>> Invoke(TContext ctx, FSharpList<RawAlarmUpdate> initState)
            {
                return Tuple.Create(ReceiveBehavior(this.pubSub, initState), initState);
            }
        }
    }
}
