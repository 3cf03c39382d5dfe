// Written from its callers (publishing and handleRestart in PubSub.cs): the message handling of
// the pub/sub actor.
namespace TORRETO.AkkaUtilities
{
    using System;
    using Akka.Actor;
    using Akkling;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using static Akkling.Actors;
    using static Akkling.ActorRefs;

    public static partial class PubSub
    {
        internal static partial class Internal
        {
            /// <summary>
            /// Handles one message with the current state. Publish sends the message to every
            /// subscriber and updates the latest message; a subscriber gets the latest message
            /// (if any) when it subscribes and is dropped when it unsubscribes or stops.
            /// </summary>
            internal static Effect<object> handleMsg<msg>(Actor<object> ctx, State<msg> state, object received)
            {
                if (received is PubSubMsg<msg>.Publish publish)
                {
                    foreach (IActorRef<msg> subscriber in state.subscribers)
                        tell(subscriber, publish.Item1);
                    InitMsgUpdate<msg> update = publish.Item2;
                    FSharpOption<msg> initMsg =
                        update is InitMsgUpdate<msg>.Change change ? change.Item
                        : update is InitMsgUpdate<msg>.Update updateFn ? updateFn.Item.Invoke(state.initMsg)
                        : state.initMsg;
                    return becomeWith<msg>(ctx, new State<msg>(state.subscribers, initMsg));
                }
                if (received is PubSubMsg<msg>.Subscription subscription)
                    return handleMsg<msg>(ctx, state, subscription.Item);
                if (received is Subscribe<msg>.SubscribeCase subscribe)
                {
                    ctx.Watch(subscribe.Item.Underlying);
                    if (state.initMsg != null)
                        tell(subscribe.Item, state.initMsg.Value);
                    return becomeWith<msg>(ctx, new State<msg>(state.subscribers.Add(subscribe.Item), state.initMsg));
                }
                if (received is Subscribe<msg>.Unsubscribe unsubscribe)
                {
                    ctx.Unwatch(unsubscribe.Item.Underlying);
                    return becomeWith<msg>(ctx, new State<msg>(state.subscribers.Remove(unsubscribe.Item), state.initMsg));
                }
                var terminated = MessagePatterns.__n82f3c05996c55cb86bdd0193<object>(received);
                if (terminated != null)
                {
                    IActorRef stopped = terminated.Value.Item1.Underlying;
                    var subscribers = SetModule.Filter<IActorRef<msg>>(FSharpFunc<IActorRef<msg>, bool>.FromConverter((s) => !s.Underlying.Equals(stopped)), state.subscribers);
                    return becomeWith<msg>(ctx, new State<msg>(subscribers, state.initMsg));
                }
                // Lifecycle events and the "Killed" that handleRestart puts in place of a Kill.
                if (received is LifecycleEvent || "Killed".Equals(received))
                    return ActorEffect<object>.Ignore;
                return ActorEffect<object>.Unhandled;
            }

            internal static Effect<object> becomeWith<msg>(Actor<object> ctx, State<msg> state)
                => new Become<object>(FSharpFunc<object, Effect<object>>.FromConverter((message) => publishing<msg>(ctx, state, message)));
        }
    }
}
