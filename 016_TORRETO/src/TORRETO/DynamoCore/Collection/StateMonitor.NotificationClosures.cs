/*
 * Function objects that the state monitor's actor code passes around as curried F# functions, each
 * keeping the values it needs in public fields set by its constructor. Each MaxNotification group
 * is a three-step chain: the outer object takes an element list and calls listCheckingStates with
 * its logger, the middle one supplies the receiver of bad-state messages, and the inner one
 * applies the result to an instrument state to get a list of events. Mapping objects wrap state
 * elements as monitoring or notification elements, or turn elements into stopped-monitoring
 * events. Predicates pick out elements or waiters. Effect objects produce persistence effects or
 * re-enter receiveLoop with an updated MonitorState. Objects that capture nothing are shared
 * through a static Instance field.
 */
namespace TORRETO.DynamoCore.Collection
{
    using Akka.Actor;
    using static Akkling.ActorRefs;
    using static Akkling.Actors;
    using Akkling.Persistence;
    using static InstrumentSettings;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using static Microsoft.FSharp.Core.LanguagePrimitives;
    using NLog;
    using IState = TORRETO.DynamoCore.Instrument.State.State.IState;
    using StateUpdate = TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate;

    internal static partial class StateMonitor
    {
        /// <summary>
        /// Last step of the first max-notification chain. It holds the state check already bound to
        /// a logger, an element list and a receiver, and returns whatever events that check gives
        /// for the state passed in.
        /// </summary>
        internal sealed class MaxNotificationStateFunc1 : FSharpFunc<IState, FSharpList<object>>
        {
            public FSharpFunc<IState, FSharpList<object>> check;

            internal MaxNotificationStateFunc1(FSharpFunc<IState, FSharpList<object>> check)
            {
                this.check = check;
            }

            public override FSharpList<object> Invoke(IState state)
            {
                return check.Invoke(state);
            }
        }

        /// <summary>
        /// Middle step of the chain. It binds the bad-state receiver into the check and wraps the
        /// resulting state function in MaxNotificationStateFunc1.
        /// </summary>
        internal sealed class MaxNotificationRecvFunc1 : FSharpFunc<IActorRef<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>>
        {
            public FSharpFunc<ICanTell<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> check;

            internal MaxNotificationRecvFunc1(FSharpFunc<ICanTell<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> check)
            {
                this.check = check;
            }

            public override FSharpFunc<IState, FSharpList<object>> Invoke(IActorRef<StateBadMsg> recv)
            {
                // The receiver arrives as IActorRef, but the check built by listCheckingStates
                // takes ICanTell, so it is cast. Each call binds the receiver once, and the
                // returned wrapper then reuses that check for every state it is given.
                FSharpFunc<IState, FSharpList<object>> stateCheck = check.Invoke((ICanTell<StateBadMsg>)recv);
                return new MaxNotificationStateFunc1(stateCheck);
            }
        }

        /// <summary>
        /// First step of the chain. Callers apply elements, receiver and state one at a time:
        /// Invoke(elements).Invoke(recv).Invoke(state) yields the events for that state.
        /// </summary>
        internal sealed class MaxNotificationFunc1 : FSharpFunc<FSharpList<Private.ElementType>, FSharpFunc<IActorRef<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>>>
        {
            public Logger log;

            internal MaxNotificationFunc1(Logger log)
            {
                this.log = log;
            }

            public override FSharpFunc<IActorRef<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> Invoke(FSharpList<Private.ElementType> elements)
            {
                // The logger and the element list are bound here, as soon as the list is supplied.
                // The check built from them is then shared by every receiver and state applied
                // later.
                FSharpFunc<ICanTell<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> check = listCheckingStates(log, elements);
                return new MaxNotificationRecvFunc1(check);
            }
        }

        internal sealed partial class NotifyWaiterFunc : FSharpFunc<IActorRef<Private.WaiterMsg>, Effect<object>>
        {
            /// <summary>
            /// The state update this object carries to whichever waiter it is applied to.
            /// </summary>
            public StateUpdate update;

            internal NotifyWaiterFunc(StateUpdate update)
            {
                this.update = update;
            }
        }

        internal sealed class PersistEventsFunc : FSharpFunc<Unit, Effect<object>>
        {
            /// <summary>
            /// Events to persist. The list may be empty.
            /// </summary>
            public FSharpList<object> events;

            internal PersistEventsFunc(FSharpList<object> events)
            {
                this.events = events;
            }

            public override Effect<object> Invoke(Unit unitVar)
            {
                // With no events there is nothing to write, so the step is ignored rather than
                // issuing an empty PersistAll. For example, a list of two events becomes one
                // PersistAll holding both, in list order.
                if (events.IsEmpty)
                {
                    return ActorEffect<object>.Ignore;
                }
                return PersistentEffect<object>.NewPersistAll(events);
            }
        }

        internal sealed partial class HandleUpdateFunc : FSharpFunc<Unit, Effect<object>>
        {
            /// <summary>
            /// These values are captured for handling one state update: the logger, the monitor
            /// state current at that point, the update itself, and the list of bad-state events
            /// that goes with it.
            /// </summary>
            public Logger log;
            public Private.MonitorState state;
            public StateUpdate update;
            public FSharpList<object> badStateEvents;

            internal HandleUpdateFunc(Logger log, Private.MonitorState state, StateUpdate update, FSharpList<object> badStateEvents)
            {
                this.log = log;
                this.state = state;
                this.update = update;
                this.badStateEvents = badStateEvents;
            }
        }

        /// <summary>
        /// Last step of the second max-notification chain. Like MaxNotificationStateFunc1, it
        /// forwards the state to the bound check and returns its event list unchanged.
        /// </summary>
        internal sealed class MaxNotificationStateFunc2 : FSharpFunc<IState, FSharpList<object>>
        {
            public FSharpFunc<IState, FSharpList<object>> check;

            internal MaxNotificationStateFunc2(FSharpFunc<IState, FSharpList<object>> check)
            {
                this.check = check;
            }

            public override FSharpList<object> Invoke(IState state)
            {
                return check.Invoke(state);
            }
        }

        /// <summary>
        /// Middle step of the second chain. It casts the receiver to ICanTell, binds it into the
        /// check, and wraps the result in MaxNotificationStateFunc2.
        /// </summary>
        internal sealed class MaxNotificationRecvFunc2 : FSharpFunc<IActorRef<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>>
        {
            public FSharpFunc<ICanTell<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> check;

            internal MaxNotificationRecvFunc2(FSharpFunc<ICanTell<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> check)
            {
                this.check = check;
            }

            public override FSharpFunc<IState, FSharpList<object>> Invoke(IActorRef<StateBadMsg> recv)
            {
                FSharpFunc<IState, FSharpList<object>> stateCheck = check.Invoke((ICanTell<StateBadMsg>)recv);
                return new MaxNotificationStateFunc2(stateCheck);
            }
        }

        /// <summary>
        /// First step of the second chain. It has the same behaviour as MaxNotificationFunc1,
        /// binding the logger and an element list through listCheckingStates.
        /// </summary>
        internal sealed class MaxNotificationFunc2 : FSharpFunc<FSharpList<Private.ElementType>, FSharpFunc<IActorRef<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>>>
        {
            public Logger log;

            internal MaxNotificationFunc2(Logger log)
            {
                this.log = log;
            }

            public override FSharpFunc<IActorRef<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> Invoke(FSharpList<Private.ElementType> elements)
            {
                FSharpFunc<ICanTell<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> check = listCheckingStates(log, elements);
                return new MaxNotificationRecvFunc2(check);
            }
        }

        /// <summary>
        /// Stateless mapping that wraps a state element as the MonitoringElement case, which
        /// carries no receiver. A single shared Instance serves every use.
        /// </summary>
        internal sealed class ToMonitoringElement1 : FSharpFunc<StateElement, Private.ElementType>
        {
            internal ToMonitoringElement1()
            {
            }

            public override Private.ElementType Invoke(StateElement element)
            {
                return Private.ElementType.NewMonitoringElement(element);
            }

            internal static readonly ToMonitoringElement1 Instance = new ToMonitoringElement1();
        }

        /// <summary>
        /// Last step of the third max-notification chain. It forwards each state to the bound check
        /// and returns the events it produces.
        /// </summary>
        internal sealed class MaxNotificationStateFunc3 : FSharpFunc<IState, FSharpList<object>>
        {
            public FSharpFunc<IState, FSharpList<object>> check;

            internal MaxNotificationStateFunc3(FSharpFunc<IState, FSharpList<object>> check)
            {
                this.check = check;
            }

            public override FSharpList<object> Invoke(IState state)
            {
                return check.Invoke(state);
            }
        }

        /// <summary>
        /// Middle step of the third chain. It casts the receiver to ICanTell, applies it to the
        /// check, and wraps the resulting function.
        /// </summary>
        internal sealed class MaxNotificationRecvFunc3 : FSharpFunc<IActorRef<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>>
        {
            public FSharpFunc<ICanTell<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> check;

            internal MaxNotificationRecvFunc3(FSharpFunc<ICanTell<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> check)
            {
                this.check = check;
            }

            public override FSharpFunc<IState, FSharpList<object>> Invoke(IActorRef<StateBadMsg> recv)
            {
                FSharpFunc<IState, FSharpList<object>> stateCheck = check.Invoke((ICanTell<StateBadMsg>)recv);
                return new MaxNotificationStateFunc3(stateCheck);
            }
        }

        /// <summary>
        /// First step of the third chain. It binds its logger and the given elements through
        /// listCheckingStates, then returns the step that waits for a receiver.
        /// </summary>
        internal sealed class MaxNotificationFunc3 : FSharpFunc<FSharpList<Private.ElementType>, FSharpFunc<IActorRef<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>>>
        {
            public Logger log;

            internal MaxNotificationFunc3(Logger log)
            {
                this.log = log;
            }

            public override FSharpFunc<IActorRef<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> Invoke(FSharpList<Private.ElementType> elements)
            {
                FSharpFunc<ICanTell<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> check = listCheckingStates(log, elements);
                return new MaxNotificationRecvFunc3(check);
            }
        }

        /// <summary>
        /// Wraps each state element together with the fixed receiver resRecv as a
        /// NotificationElement. Every element mapped through one instance therefore points at the
        /// same receiver.
        /// </summary>
        internal sealed class ToNotificationElement1 : FSharpFunc<StateElement, Private.ElementType>
        {
            public IActorRef<StateBadMsg> resRecv;

            internal ToNotificationElement1(IActorRef<StateBadMsg> resRecv)
            {
                this.resRecv = resRecv;
            }

            public override Private.ElementType Invoke(StateElement elem)
            {
                return Private.ElementType.NewNotificationElement(new Private.NotificationElement(elem, resRecv));
            }
        }

        /// <summary>
        /// Last step of the fourth max-notification chain. It applies the bound check to a state
        /// and returns the resulting events.
        /// </summary>
        internal sealed class MaxNotificationStateFunc4 : FSharpFunc<IState, FSharpList<object>>
        {
            public FSharpFunc<IState, FSharpList<object>> check;

            internal MaxNotificationStateFunc4(FSharpFunc<IState, FSharpList<object>> check)
            {
                this.check = check;
            }

            public override FSharpList<object> Invoke(IState state)
            {
                return check.Invoke(state);
            }
        }

        /// <summary>
        /// Middle step of the fourth chain. It casts the receiver to ICanTell, binds it, and wraps
        /// the function that still needs a state.
        /// </summary>
        internal sealed class MaxNotificationRecvFunc4 : FSharpFunc<IActorRef<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>>
        {
            public FSharpFunc<ICanTell<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> check;

            internal MaxNotificationRecvFunc4(FSharpFunc<ICanTell<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> check)
            {
                this.check = check;
            }

            public override FSharpFunc<IState, FSharpList<object>> Invoke(IActorRef<StateBadMsg> recv)
            {
                FSharpFunc<IState, FSharpList<object>> stateCheck = check.Invoke((ICanTell<StateBadMsg>)recv);
                return new MaxNotificationStateFunc4(stateCheck);
            }
        }

        /// <summary>
        /// First step of the fourth chain. It behaves the same as the other three, binding the
        /// logger and the element list through listCheckingStates.
        /// </summary>
        internal sealed class MaxNotificationFunc4 : FSharpFunc<FSharpList<Private.ElementType>, FSharpFunc<IActorRef<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>>>
        {
            public Logger log;

            internal MaxNotificationFunc4(Logger log)
            {
                this.log = log;
            }

            public override FSharpFunc<IActorRef<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> Invoke(FSharpList<Private.ElementType> elements)
            {
                FSharpFunc<ICanTell<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> check = listCheckingStates(log, elements);
                return new MaxNotificationRecvFunc4(check);
            }
        }

        /// <summary>
        /// Another stateless MonitoringElement wrapper, shared through Instance. Its output matches
        /// ToMonitoringElement1 for the same element.
        /// </summary>
        internal sealed class ToMonitoringElement2 : FSharpFunc<StateElement, Private.ElementType>
        {
            internal ToMonitoringElement2()
            {
            }

            public override Private.ElementType Invoke(StateElement element)
            {
                return Private.ElementType.NewMonitoringElement(element);
            }

            internal static readonly ToMonitoringElement2 Instance = new ToMonitoringElement2();
        }

        /// <summary>
        /// Registers a waiter, then hands control back to the actor's receive loop with the updated
        /// state.
        /// </summary>
        internal sealed class AddWaiterFunc : FSharpFunc<Unit, Effect<object>>
        {
            public IActorRefFactory parent;
            public string name;
            public IActorRef<StateBadMsg> recv;
            public Logger log;
            public Eventsourced<object> ctx;
            public Private.MonitorState state;
            public IActorRef<Private.WaiterMsg> waiter;

            internal AddWaiterFunc(IActorRefFactory parent, string name, IActorRef<StateBadMsg> recv, Logger log, Eventsourced<object> ctx, Private.MonitorState state, IActorRef<Private.WaiterMsg> waiter)
            {
                this.parent = parent;
                this.name = name;
                this.recv = recv;
                this.log = log;
                this.ctx = ctx;
                this.state = state;
                this.waiter = waiter;
            }

            public override Effect<object> Invoke(Unit unitVar)
            {
                // MonitorState is rebuilt instead of changed in place. Elements and instrument are
                // carried over, and the waiter is placed at the head of the list, so the newest
                // waiter comes first: waiters [a] become [w; a]. Adding the same waiter twice
                // leaves two entries.
                Private.MonitorState newState = new Private.MonitorState(
                    state.elements,
                    state.instrument,
                    FSharpList<IActorRef<Private.WaiterMsg>>.Cons(waiter, state.waiters));
                // Returning receiveLoop's effect makes the actor handle its next message with the
                // new state. Parent, name, receiver, logger and context are passed through
                // unchanged.
                return receiveLoop(parent, name, recv, log, ctx, newState);
            }
        }

        /// <summary>
        /// Returns true for every element that is not the NotificationElement case. Used as a
        /// filter, it keeps only those elements and drops all notification elements, whatever their
        /// receiver.
        /// </summary>
        internal sealed class IsNotNotificationElement : FSharpFunc<Private.ElementType, bool>
        {
            internal IsNotNotificationElement()
            {
            }

            public override bool Invoke(Private.ElementType element)
            {
                return !(element is Private.ElementType.NotificationElement);
            }

            internal static readonly IsNotNotificationElement Instance = new IsNotNotificationElement();
        }

        /// <summary>
        /// Third stateless MonitoringElement wrapper. It captures nothing, so one shared Instance
        /// is enough.
        /// </summary>
        internal sealed class ToMonitoringElement3 : FSharpFunc<StateElement, Private.ElementType>
        {
            internal ToMonitoringElement3()
            {
            }

            public override Private.ElementType Invoke(StateElement element)
            {
                return Private.ElementType.NewMonitoringElement(element);
            }

            internal static readonly ToMonitoringElement3 Instance = new ToMonitoringElement3();
        }

        /// <summary>
        /// Turns an element of either case into a StoppedMonitoring event, typed as object so it
        /// fits the object-typed event lists that the effects here persist.
        /// </summary>
        internal sealed class ToStoppedMonitoring1 : FSharpFunc<Private.ElementType, object>
        {
            internal ToStoppedMonitoring1()
            {
            }

            public override object Invoke(Private.ElementType elem)
            {
                return Private.Evt.NewStoppedMonitoring(elem);
            }

            internal static readonly ToStoppedMonitoring1 Instance = new ToStoppedMonitoring1();
        }

        /// <summary>
        /// Returns true only for notification elements whose receiver is not resRecv.
        /// </summary>
        internal sealed class IsOtherNotificationElement : FSharpFunc<Private.ElementType, bool>
        {
            public IActorRef<StateBadMsg> resRecv;

            internal IsOtherNotificationElement(IActorRef<StateBadMsg> resRecv)
            {
                this.resRecv = resRecv;
            }

            public override bool Invoke(Private.ElementType element)
            {
                // Monitoring elements return false here, so a filter using this predicate drops
                // them along with the notification elements that belong to resRecv.
                if (!(element is Private.ElementType.NotificationElement notification))
                {
                    return false;
                }
                IActorRef<StateBadMsg> receiver = notification.Item.Receiver;
                // F# generic equality compares the two actor references. For example, an element
                // registered for receiver A gives true when resRecv is B and false when resRecv is
                // A.
                return !HashCompare.GenericEqualityIntrinsic<IActorRef<StateBadMsg>>(receiver, resRecv);
            }
        }

        internal sealed class ToNotificationElement2 : FSharpFunc<StateElement, Private.ElementType>
        {
            public IActorRef<StateBadMsg> resRecv;

            internal ToNotificationElement2(IActorRef<StateBadMsg> resRecv)
            {
                this.resRecv = resRecv;
            }

            /// <summary>
            /// Same mapping as ToNotificationElement1: the element is paired with the captured
            /// resRecv and wrapped as the NotificationElement case.
            /// </summary>
            public override Private.ElementType Invoke(StateElement elem)
            {
                return Private.ElementType.NewNotificationElement(new Private.NotificationElement(elem, resRecv));
            }
        }

        internal sealed class ToStoppedMonitoring2 : FSharpFunc<Private.ElementType, object>
        {
            internal ToStoppedMonitoring2()
            {
            }

            /// <summary>
            /// Same mapping as ToStoppedMonitoring1. Any element, monitoring or notification,
            /// becomes a StoppedMonitoring event.
            /// </summary>
            public override object Invoke(Private.ElementType elem)
            {
                return Private.Evt.NewStoppedMonitoring(elem);
            }

            internal static readonly ToStoppedMonitoring2 Instance = new ToStoppedMonitoring2();
        }

        internal sealed partial class WaiterEffectFunc : FSharpFunc<IActorRef<Private.WaiterMsg>, Effect<object>>
        {
            internal WaiterEffectFunc()
            {
            }

            /// <summary>
            /// One shared instance, since this object captures no values.
            /// </summary>
            internal static readonly WaiterEffectFunc Instance = new WaiterEffectFunc();
        }

        /// <summary>
        /// Persists the single StopEvent when invoked. Unlike PersistEventsFunc there is no empty
        /// case, so every call yields a Persist effect.
        /// </summary>
        internal sealed class PersistStopFunc : FSharpFunc<Unit, Effect<object>>
        {
            internal PersistStopFunc()
            {
            }

            public override Effect<object> Invoke(Unit unitVar)
            {
                return PersistentEffect<object>.NewPersist((object)Private.Evt.StopEvent);
            }

            internal static readonly PersistStopFunc Instance = new PersistStopFunc();
        }

        internal sealed partial class WaiterPredicate : FSharpFunc<IActorRef<Private.WaiterMsg>, bool>
        {
            /// <summary>
            /// The one value this predicate captures, a bad-state receiver reference set only by
            /// the constructor.
            /// </summary>
            public IActorRef<StateBadMsg> act;

            internal WaiterPredicate(IActorRef<StateBadMsg> act)
            {
                this.act = act;
            }
        }
    }
}
