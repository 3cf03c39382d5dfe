// Written from the callers in ElmishActor*.cs: the send-message interface, the timer id, the
// initial action state, and the running of actions and messages (handleAction and the closures
// startUp and handleMessages use).
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Akka.Actor;
using Akka.Event;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.Actors;

namespace TORRETO.AkkaUtilities;

public static partial class ElmishActor
{
    /// <summary>
    /// A message together with its receiver (SendMessageImpl), whatever the receiver's type.
    /// </summary>
    public interface ISendMessage
    {
        /// <summary>
        /// Delivers the carried message to its receiver. SendMessage actions and on-stop actions
        /// both go through this.
        /// </summary>
        void Send();
    }

    public partial class TimerId
    {
        /// <summary>
        /// A timer id is equal only to itself; distinct ids are ordered by their identity hash.
        /// </summary>
        public int CompareTo(object obj) =>
            object.ReferenceEquals(this, obj) ? 0 : RuntimeHelpers.GetHashCode(this).CompareTo(RuntimeHelpers.GetHashCode(obj));
    }

    /// <summary>
    /// The action state every actor starts from: no timers, no stop actions.
    /// </summary>
    internal static readonly Private.ActionState ld =
        new Private.ActionState(0UL, FSharpList<Tuple<TimerId, ulong, ICancelable>>.Empty, FSharpList<FSharpFunc<Unit, Unit>>.Empty);

    public partial class Action<internalMsg, externalMsg, createActor>
    {
        internal partial class SendMessageDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal SendMessage _obj;
            [DebuggerNonUserCode()] public SendMessageDebugTypeProxy(SendMessage obj) { this._obj = obj; }
        }
    }

    /// <summary>
    /// The createActor function of actors that create no actors: a CreateActor action fails.
    /// </summary>
    internal static c noNewActors<a, b, c>(a parent, b self) =>
        throw new Exception("This actor does not create actors (no createActor function given)");

    internal static partial class Private
    {
        internal sealed partial class am
        {
            public override Unit Invoke(string msg)
            {
                actor.Log.Value.Log(LogLevel.ErrorLevel, msg);
                // F# unit is represented by null, so null is the Unit result.
                return null;
            }
        }

        /// <summary>
        /// Carries out one action. None means the actor is to stop.
        /// </summary>
        internal static FSharpOption<ActionState> handleAction<state, intMsg, extMsg, T3, T4>(Actor<object> actor, Components<state, intMsg, extMsg, T3> comps, bool isInit, ActionState curState, Action<intMsg, T4, T3> action)
        {
            // Tags not listed here, 0 included, fall through and keep the action state unchanged.
            switch (action.Tag)
            {
                case 1:
                    // The batch's own result is returned, so a Stop inside a batch still stops the
                    // actor.
                    return handleActions<state, intMsg, extMsg, T3, T4>(actor, comps, isInit, curState, ((Action<intMsg, T4, T3>.Batch)action).item);
                case 2:
                    // None makes runUpdate and initialize return the Stop effect.
                    return null;
                case 3:
                    ((Action<intMsg, T4, T3>.SendMessage)action).item.Send();
                    break;
                case 4:
                    // Self is passed as the sender, so the message arrives as if the actor sent it
                    // to itself.
                    actor.Self.Tell(((Action<intMsg, T4, T3>.SendInternalMessageToSelf)action).item, actor.Self.Underlying);
                    break;
                case 5:
                    actor.Self.Tell(((Action<intMsg, T4, T3>.SendExternalMessageToSelf)action).item, actor.Self.Underlying);
                    break;
                case 6:
                    // A watched actor's Terminated message later reaches update as ActorStopped.
                    actor.Watch(((Action<intMsg, T4, T3>.Monitor)action).item);
                    break;
                case 7:
                    actor.Unwatch(((Action<intMsg, T4, T3>.Demonitor)action).item);
                    break;
                case 8:
                    actor.Stash();
                    break;
                case 9:
                    actor.Unstash();
                    break;
                case 10:
                    actor.UnstashAll();
                    break;
                case 11:
                {
                    // A timer started again under the same id replaces the running one.
                    Action<intMsg, T4, T3>.StartTimer startTimer = (Action<intMsg, T4, T3>.StartTimer)action;
                    // With no id, a fresh TimerId is made. It is kept only in the action state, so
                    // no later StartTimer or CancelTimer can name it.
                    TimerId timerId = startTimer.item3 == null ? new TimerId() : startTimer.item3.Value;
                    // The index tags the scheduled message. ci delivers it only while the same
                    // (id, index) pair is still listed. Example: a timer started at index 4 and
                    // restarted at index 5 leaves its queued index-4 message unmatched.
                    ulong msgIndex = curState.nextTimerMsgIndex;
                    // The old timer under this id is cancelled and dropped before the new entry is
                    // added, so each id has at most one entry.
                    FSharpList<Tuple<TimerId, ulong, ICancelable>> timers = cancelTimers(timerId, curState.timerMsgs);
                    ICancelable cancelable = actor.Schedule<object>(startTimer.item1, actor.Self, new TimerMsg<intMsg>(timerId, msgIndex, startTimer.item2));
                    // Every StartTimer takes the next index, so no two schedules share one.
                    return FSharpOption<ActionState>.Some(new ActionState(msgIndex + 1UL, FSharpList<Tuple<TimerId, ulong, ICancelable>>.Cons(new Tuple<TimerId, ulong, ICancelable>(timerId, msgIndex, cancelable), timers), curState.stopActions));
                }
                case 12:
                    // An id with no running timer cancels nothing and leaves the list as it was.
                    return FSharpOption<ActionState>.Some(new ActionState(curState.nextTimerMsgIndex, cancelTimers(((Action<intMsg, T4, T3>.CancelTimer)action).item, curState.timerMsgs), curState.stopActions));
                case 13:
                {
                    // The new actor's message reaches update as an internal message.
                    intMsg created = comps.createActor.Invoke(actor).Invoke(actor.Self.Retype<extMsg>()).Invoke(((Action<intMsg, T4, T3>.CreateActor)action).item);
                    actor.Self.Tell(created, actor.Self.Underlying);
                    break;
                }
                case 14:
                {
                    ISendMessage onStop = ((Action<intMsg, T4, T3>.OnStopSendMessage)action).item;
                    // Stop actions are added at the head. They run on PostStop in reverse order of
                    // registration.
                    return FSharpOption<ActionState>.Some(new ActionState(curState.nextTimerMsgIndex, curState.timerMsgs, FSharpList<FSharpFunc<Unit, Unit>>.Cons(FuncConvert.FromAction(() => onStop.Send()), curState.stopActions)));
                }
            }
            // Actions that only have side effects keep the action state unchanged.
            return FSharpOption<ActionState>.Some(curState);
        }

        /// <summary>
        /// Every entry with this id is cancelled and then removed. An unknown id leaves the list
        /// unchanged.
        /// </summary>
        internal static FSharpList<Tuple<TimerId, ulong, ICancelable>> cancelTimers(TimerId timerId, FSharpList<Tuple<TimerId, ulong, ICancelable>> timers)
        {
            foreach (Tuple<TimerId, ulong, ICancelable> timer in timers)
                if (timer.Item1.Equals(timerId))
                    timer.Item3.Cancel();
            return ListModule.Filter<Tuple<TimerId, ulong, ICancelable>>(FSharpFunc<Tuple<TimerId, ulong, ICancelable>, bool>.FromConverter(timer => !timer.Item1.Equals(timerId)), timers);
        }

        /// <summary>
        /// Gives msg to update and carries out the action it returns.
        /// </summary>
        internal static Effect<object> runUpdate<state, intMsg, extMsg, T3>(Actor<object> actor, Components<state, intMsg, extMsg, T3> comps, state a, ActionState actionState, Msg<intMsg, extMsg> msg)
        {
            Tuple<state, Action<intMsg, extMsg, T3>> result = FSharpFunc<state, Msg<intMsg, extMsg>>.InvokeFast<Tuple<state, Action<intMsg, extMsg, T3>>>(comps.update, a, msg);
            // isInit is false for every action that comes from update.
            FSharpOption<ActionState> next = handleAction<state, intMsg, extMsg, T3, extMsg>(actor, comps, false, actionState, result.Item2);
            if (next == null)
                return ActorEffect<object>.Stop;
            return running<state, intMsg, extMsg, T3>(actor, comps, result.Item1, next.Value);
        }

        /// <summary>
        /// Each message builds the next behaviour from the new state, so state and action state are
        /// never changed in place.
        /// </summary>
        internal static Effect<object> running<state, intMsg, extMsg, T3>(Actor<object> actor, Components<state, intMsg, extMsg, T3> comps, state a, ActionState actionState) =>
            new Become<object>(FSharpFunc<object, Effect<object>>.FromConverter(msg => handleMessages<state, intMsg, extMsg, T3>(actor, comps, a, actionState, msg)));

        /// <summary>
        /// Starts from init: its state and the action state after its actions.
        /// </summary>
        internal static Effect<object> initialize<state, intMsg, extMsg, T3>(Actor<object> actor, Components<state, intMsg, extMsg, T3> comps)
        {
            Tuple<state, Action<intMsg, extMsg, T3>> init = comps.init.Invoke(actor.Self);
            // The init action runs against the initial action state. A Stop here stops the actor
            // before its first message.
            FSharpOption<ActionState> actionState = handleAction<state, intMsg, extMsg, T3, extMsg>(actor, comps, true, initActionState, init.Item2);
            if (actionState == null)
                return ActorEffect<object>.Stop;
            return running<state, intMsg, extMsg, T3>(actor, comps, init.Item1, actionState.Value);
        }

        /// <summary>
        /// Restart state of handleMessages: the state and action state as they were.
        /// </summary>
        [Serializable]
        internal sealed class cb<state> : OptimizedClosures.FSharpFunc<Tuple<state, ActionState>, Exception, object, Tuple<state, ActionState>>
        {
            /// <summary>
            /// One shared instance serves all uses, since the closure captures nothing.
            /// </summary>
            internal static readonly cb<state> ku = new cb<state>();

            [DebuggerNonUserCode]
            internal cb() { }

            /// <summary>
            /// Whatever the exception and the message, the state and action state from before the
            /// failure are kept.
            /// </summary>
            public override Tuple<state, ActionState> Invoke(Tuple<state, ActionState> current, Exception exn, object msg) => current;
        }

        /// <summary>
        /// Handles one message: timer messages of running timers, Terminated of monitored actors,
        /// internal, external and mapped messages go to update; on PostStop the timers are
        /// cancelled and the stop actions run.
        /// </summary>
        [Serializable]
        internal sealed class ci<state, intMsg, extMsg, T3> : FSharpFunc<object, Effect<object>>
        {
            public Actor<object> actor;
            public Components<state, intMsg, extMsg, T3> comps;
            public state a;
            public ActionState actionState;

            [DebuggerNonUserCode]
            internal ci(Actor<object> actor, Components<state, intMsg, extMsg, T3> comps, state a, ActionState actionState)
            {
                this.actor = actor;
                this.comps = comps;
                this.a = a;
                this.actionState = actionState;
            }

            public override Effect<object> Invoke(object msg)
            {
                // The order of these tests matters. A message whose type fits both intMsg and
                // extMsg goes to update as Internal.
                if (msg is TimerMsg<intMsg> timerMsg)
                {
                    FSharpFunc<Tuple<TimerId, ulong, ICancelable>, bool> isThisTimer = FSharpFunc<Tuple<TimerId, ulong, ICancelable>, bool>.FromConverter(timer => timer.Item1.Equals(timerMsg.timerId) && timer.Item2 == timerMsg.msgIndex);
                    // A cancelled or replaced timer's message is dropped.
                    if (!ListModule.Exists<Tuple<TimerId, ulong, ICancelable>>(isThisTimer, actionState.timerMsgs))
                        return ActorEffect<object>.Ignore;
                    // The fired timer's entry is removed before update runs. The message fires
                    // once, so a later CancelTimer for it finds nothing.
                    FSharpList<Tuple<TimerId, ulong, ICancelable>> timers = ListModule.Filter<Tuple<TimerId, ulong, ICancelable>>(FSharpFunc<Tuple<TimerId, ulong, ICancelable>, bool>.FromConverter(timer => !isThisTimer.Invoke(timer)), actionState.timerMsgs);
                    return runUpdate<state, intMsg, extMsg, T3>(actor, comps, a, new ActionState(actionState.nextTimerMsgIndex, timers, actionState.stopActions), Msg<intMsg, extMsg>.NewInternal(timerMsg.msg));
                }
                if (msg is Terminated terminated)
                    return runUpdate<state, intMsg, extMsg, T3>(actor, comps, a, actionState, Msg<intMsg, extMsg>.NewActorStopped(terminated.ActorRef));
                if (msg is intMsg internalMsg)
                    return runUpdate<state, intMsg, extMsg, T3>(actor, comps, a, actionState, Msg<intMsg, extMsg>.NewInternal(internalMsg));
                if (msg is extMsg externalMsg)
                    return runUpdate<state, intMsg, extMsg, T3>(actor, comps, a, actionState, Msg<intMsg, extMsg>.NewExternal(externalMsg));
                // mapMessage also sees lifecycle events before the PostStop branch. If it maps
                // PostStop, the timers and stop actions are not run here.
                FSharpOption<intMsg> mapped = comps.mapMessage.Invoke(msg);
                if (mapped != null)
                    return runUpdate<state, intMsg, extMsg, T3>(actor, comps, a, actionState, Msg<intMsg, extMsg>.NewInternal(mapped.Value));
                if (msg is LifecycleEvent lifecycle)
                {
                    if (lifecycle.IsPostStop)
                    {
                        // On PostStop all timers are cancelled first, then the stop actions run.
                        foreach (Tuple<TimerId, ulong, ICancelable> timer in actionState.timerMsgs)
                            timer.Item3.Cancel();
                        foreach (FSharpFunc<Unit, Unit> stopAction in actionState.stopActions)
                            stopAction.Invoke(null);
                    }
                    // Lifecycle events other than PostStop are ignored.
                    return ActorEffect<object>.Ignore;
                }
                // Anything left is logged at error level and reported as unhandled.
                new am(actor).Invoke(ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<object, string>, Unit, string, string, object>("Unhandled message: %A")).Invoke(msg));
                return ActorEffect<object>.Unhandled;
            }
        }

        /// <summary>
        /// Restart behaviour with persist: goes on from the state and action state kept.
        /// </summary>
        [Serializable]
        internal sealed class cl<state, intMsg, extMsg, T3> : FSharpFunc<Tuple<state, ActionState>, Effect<object>>
        {
            public Components<state, intMsg, extMsg, T3> comps;
            public Actor<object> actor;

            [DebuggerNonUserCode]
            internal cl(Components<state, intMsg, extMsg, T3> comps, Actor<object> actor)
            {
                this.comps = comps;
                this.actor = actor;
            }

            /// <summary>
            /// Continues with the kept state and action state. Their timers keep running, and the
            /// matching test in ci still accepts their messages.
            /// </summary>
            public override Effect<object> Invoke(Tuple<state, ActionState> kept) =>
                running<state, intMsg, extMsg, T3>(actor, comps, kept.Item1, kept.Item2);
        }

        /// <summary>
        /// Restart behaviour without persist: the kept state is dropped (its timers cancelled) and
        /// the actor starts over from init.
        /// </summary>
        [Serializable]
        internal sealed class cm<state, intMsg, extMsg, T3> : FSharpFunc<Tuple<state, ActionState>, Effect<object>>
        {
            public Components<state, intMsg, extMsg, T3> comps;
            public Actor<object> actor;

            [DebuggerNonUserCode]
            internal cm(Components<state, intMsg, extMsg, T3> comps, Actor<object> actor)
            {
                this.comps = comps;
                this.actor = actor;
            }

            public override Effect<object> Invoke(Tuple<state, ActionState> kept)
            {
                // The kept timers are cancelled so they stop firing. The kept stop actions are not
                // run here.
                foreach (Tuple<TimerId, ulong, ICancelable> timer in kept.Item2.timerMsgs)
                    timer.Item3.Cancel();
                return initialize<state, intMsg, extMsg, T3>(actor, comps);
            }
        }

        /// <summary>
        /// Start behaviour: goes on from the state and action state of init.
        /// </summary>
        [Serializable]
        internal sealed class cn<state, intMsg, extMsg, T3> : FSharpFunc<Unit, Effect<object>>
        {
            public Components<state, intMsg, extMsg, T3> comps;
            public Actor<object> actor;
            public state stateVal;
            public ActionState actionState;

            [DebuggerNonUserCode]
            internal cn(Components<state, intMsg, extMsg, T3> comps, Actor<object> actor, state stateVal, ActionState actionState)
            {
                this.comps = comps;
                this.actor = actor;
                this.stateVal = stateVal;
                this.actionState = actionState;
            }

            public override Effect<object> Invoke(Unit unitVar) =>
                running<state, intMsg, extMsg, T3>(actor, comps, stateVal, actionState);
        }

        [Serializable]
        internal sealed class co<state, intMsg, extMsg, T3> : FSharpFunc<object, bool>
        {
            public Components<state, intMsg, extMsg, T3> comps;

            [DebuggerNonUserCode]
            internal co(Components<state, intMsg, extMsg, T3> comps) => this.comps = comps;

            /// <summary>
            /// Whether a message may be stashed is left to stashable.
            /// </summary>
            public override bool Invoke(object msg) => stashable<state, intMsg, extMsg, T3>(comps, msg);
        }
    }
}
