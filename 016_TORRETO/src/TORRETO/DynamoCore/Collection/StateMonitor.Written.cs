using System;
using System.Collections;
using Akka.Actor;
using Akkling;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using IState = TORRETO.DynamoCore.Instrument.State.State.IState;
using StateUpdate = TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate;

namespace TORRETO.DynamoCore.Collection
{
    /// <summary>
    /// Written new: the StateMonitor pieces that its files use and no file declares.
    /// </summary>
    internal static partial class StateMonitor
    {
        internal static partial class Private
        {
            /// <summary>
            /// A watched element and the actor told when the instrument leaves it (read as .state /
            /// .bnn and .bno / .Receiver).
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            internal sealed class NotificationElement : IEquatable<NotificationElement>, IStructuralEquatable, IComparable<NotificationElement>, IComparable, IStructuralComparable
            {
                internal readonly InstrumentSettings.StateElement bnn;
                internal readonly IActorRef<StateBadMsg> bno;

                internal NotificationElement(InstrumentSettings.StateElement state, IActorRef<StateBadMsg> recv)
                {
                    bnn = state;
                    bno = recv;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal InstrumentSettings.StateElement state => bnn;
                internal IActorRef<StateBadMsg> Receiver => bno;

                public override string ToString() => $"{{state = {bnn}; recv = {bno}}}";

                public int CompareTo(object obj, IComparer comp)
                {
                    var o = (NotificationElement)obj;
                    // Ordering is by element first, then by receiver. The same element with two
                    // receivers gives two distinct, ordered entries.
                    int c = bnn.CompareTo(o.bnn, comp);
                    return c != 0 ? c : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, bno, o.bno);
                }
                public int CompareTo(object obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
                public int CompareTo(NotificationElement obj) => CompareTo((object)obj, LanguagePrimitives.GenericComparer);
                /// <summary>
                /// Equality needs both the element and the receiver to be equal.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp) =>
                    obj is NotificationElement o && bnn.Equals(o.bnn, comp)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bno, o.bno);
                public bool Equals(NotificationElement obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);
                public override bool Equals(object obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);
                /// <summary>
                /// For example, hashes 2 and 5 give 2 * 31 + 5 = 67. Overflow wraps, because C#
                /// arithmetic is unchecked by default.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp) =>
                    bnn.GetHashCode(comp) * 31 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bno);
                public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// What the monitor knows of the instrument: nothing yet (with the GetState requests
            /// that wait for the first state), or the last state received.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.SumType)]
            internal abstract class StateOption
            {
                /// <summary>
                /// The list holds GetState requesters that arrived before any state. It is answered
                /// once and dropped when the first StateUpdate comes.
                /// </summary>
                internal sealed class WaitingForInitialState : StateOption
                {
                    internal readonly FSharpList<IActorRef<IState>> item;
                    internal WaitingForInitialState(FSharpList<IActorRef<IState>> item) { this.item = item; }
                }

                internal sealed class GotState : StateOption
                {
                    internal readonly IState item;
                    internal GotState(IState item) { this.item = item; }
                }

                internal static StateOption NewWaitingForInitialState(FSharpList<IActorRef<IState>> item) => new WaitingForInitialState(item);
                internal static StateOption NewGotState(IState item) => new GotState(item);
            }

            /// <summary>
            /// The monitor's state: the watched elements, the instrument state and the running
            /// waiters.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            internal sealed class MonitorState
            {
                /// <summary>
                /// Every change builds a new MonitorState. The lists are never changed in place.
                /// </summary>
                internal readonly FSharpList<ElementType> elements;
                internal readonly StateOption instrument;
                internal readonly FSharpList<IActorRef<WaiterMsg>> waiters;

                internal MonitorState(FSharpList<ElementType> elements, StateOption instrument, FSharpList<IActorRef<WaiterMsg>> waiters)
                {
                    this.elements = elements;
                    this.instrument = instrument;
                    this.waiters = waiters;
                }
            }

            /// <summary>The tag, the case constructors and the Stop case of the Evt union.</summary>
            internal partial class Evt
            {
                internal readonly int _tag;

                internal Evt(int tag) { _tag = tag; }

                internal int Tag => _tag;

                internal sealed class _StopEvent : Evt
                {
                    /// <summary>
                    /// The tag 6 here must match the check in StateMonitorReceive.Invoke, which
                    /// tests the tag rather than the type.
                    /// </summary>
                    internal _StopEvent() : base(6) { }
                }

                /// <summary>
                /// There is a single shared instance because the case has no fields.
                /// </summary>
                internal static readonly Evt _unique_StopEvent = new _StopEvent();
                internal static Evt StopEvent => _unique_StopEvent;
                internal static Evt NewStartedMonitoring(ElementType item) => new StartedMonitoring(item);
                internal static Evt NewStoppedMonitoring(ElementType item) => new StoppedMonitoring(item);
                internal static Evt NewInstrumentStateInitialized(IState item) => new InstrumentStateInitialized(item);
                internal static Evt NewInstrumentStateUpdated(FSharpList<TORRETO.DynamoCore.Instrument.State.Messages.Change> item) => new InstrumentStateUpdated(item);
                internal static Evt NewBadMonitoringStateReceived(StateBadMsg item) => new BadMonitoringStateReceived(item);
                internal static Evt NewBadNotificationStateReceived(StateBadMsg item1, NotificationElement item2) => new BadNotificationStateReceived(item1, item2);

                public override string ToString() => GetType().Name;
            }

            /// <summary>The case constructors of ElementType.</summary>
            internal abstract partial class ElementType
            {
                internal static ElementType NewMonitoringElement(InstrumentSettings.StateElement item) => new MonitoringElement(item);
                internal static ElementType NewNotificationElement(Private.NotificationElement item) => new NotificationElement(item);
            }

            /// <summary>The two field-less cases of WaiterMsg.</summary>
            internal abstract partial class WaiterMsg
            {
                internal sealed class _Timeout : WaiterMsg { }
                internal sealed class _StopWaiting : WaiterMsg { }
            }

            /// <summary>The cases and the equality of ElementCheckResult.</summary>
            internal abstract partial class ElementCheckResult
            {
                internal sealed class _StateIsGood : ElementCheckResult { }

                internal sealed class MonitorStateIsBad : ElementCheckResult
                {
                    internal readonly StateBadMsg item;
                    internal MonitorStateIsBad(StateBadMsg item) { this.item = item; }
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    internal StateBadMsg Item => item;
                }

                internal sealed class NotificationStateIsBad : ElementCheckResult
                {
                    internal readonly StateBadMsg item1;
                    internal readonly NotificationElement item2;
                    internal NotificationStateIsBad(StateBadMsg item1, NotificationElement item2) { this.item1 = item1; this.item2 = item2; }
                    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                    internal StateBadMsg Item1 => item1;
                    [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                    internal NotificationElement Item2 => item2;
                }

                /// <summary>
                /// Tags are compared first, so the casts in the switch are always to the same case
                /// as this one. Field-less cases are equal by tag alone.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp) =>
                    obj is ElementCheckResult o && o.Tag == Tag
                    && (this switch
                    {
                        MonitorStateIsBad m => m.item.Equals(((MonitorStateIsBad)o).item, comp),
                        NotificationStateIsBad n => n.item1.Equals(((NotificationStateIsBad)o).item1, comp) && n.item2.Equals(((NotificationStateIsBad)o).item2, comp),
                        _ => true
                    });

                public bool Equals(ElementCheckResult obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);

                public sealed override bool Equals(object obj) => Equals(obj, LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Tells the receiver about a bad check result and gives the event that records it: the
            /// workflow (recv) for a monitored element, the element's own receiver for a
            /// notification.
            /// </summary>
            internal static FSharpOption<FSharpList<object>> notifyBadStateImpl_(Logger log, ICanTell<StateBadMsg> recv, ElementCheckResult result)
            {
                // Each bad result goes to one actor only. A monitored element goes to recv, and a
                // notification goes to the receiver stored in the element. A good result gives
                // null (no events).
                switch (result)
                {
                    case ElementCheckResult.MonitorStateIsBad bad:
                        log.Warn($"Monitored state is bad: {bad.item}");
                        recv.Tell(bad.item, Akka.Actor.ActorRefs.NoSender);
                        return FSharpOption<FSharpList<object>>.Some(FSharpList<object>.Cons(Evt.NewBadMonitoringStateReceived(bad.item), FSharpList<object>.Empty));
                    case ElementCheckResult.NotificationStateIsBad bad:
                        log.Info($"Notified state is bad: {bad.item1}");
                        // The notification receiver is told, not recv, so the workflow does not
                        // hear about notified elements.
                        bad.item2.bno.Tell(bad.item1, Akka.Actor.ActorRefs.NoSender);
                        return FSharpOption<FSharpList<object>>.Some(FSharpList<object>.Cons(Evt.NewBadNotificationStateReceived(bad.item1, bad.item2), FSharpList<object>.Empty));
                    default:
                        return null;
                }
            }

            /// <summary>The monitor's state after a persisted (or replayed) event.</summary>
            internal static MonitorState applyEvent(MonitorState state, Evt evt)
            {
                switch (evt)
                {
                    case Evt.StartedMonitoring started:
                        // Appending keeps the elements in start order. Starting the same element
                        // twice adds it twice.
                        return new MonitorState(ListModule.Append(state.elements, FSharpList<ElementType>.Cons(started.item, FSharpList<ElementType>.Empty)), state.instrument, state.waiters);
                    case Evt.StoppedMonitoring stopped:
                        return new MonitorState(removeElem(state.elements, stopped.item), state.instrument, state.waiters);
                    case Evt.BadMonitoringStateReceived bad:
                        // A bad monitored element is removed by way of the monitoring element
                        // built from its expected value.
                        return new MonitorState(removeElem(state.elements, ElementType.NewMonitoringElement(bad.item.expected)), state.instrument, state.waiters);
                    case Evt.BadNotificationStateReceived bad:
                        return new MonitorState(removeElem(state.elements, ElementType.NewNotificationElement(bad.item2)), state.instrument, state.waiters);
                    case Evt.InstrumentStateInitialized initialized:
                        // InstrumentStateUpdated and StopEvent fall to the default case and leave
                        // the state as it is. The live state after an update is set by the
                        // StateUpdate handler.
                        return new MonitorState(state.elements, StateOption.NewGotState(initialized.item), state.waiters);
                    default:
                        return state;
                }
            }

            /// <summary>
            /// Waiting step of a waiter: each instrument state is checked against all requested
            /// elements; when none is bad the requester gets StateIsCorrect and the waiter stops. A
            /// timeout reports the elements still bad.
            /// </summary>
            internal partial class alg
            {
                public override Effect<WaiterMsg> Invoke(WaiterMsg msg)
                {
                    switch (msg)
                    {
                        case WaiterMsg.Update update:
                        {
                            // Every update rechecks all requested elements, not just those still
                            // bad. An element that was good before and is bad now counts again.
                            FSharpList<ElementType> stillBad = ListModule.Filter(
                                FSharpFunc<ElementType, bool>.FromConverter(e => !checkElement(update.item, e).IsStateIsGood), elements);
                            if (stillBad.IsEmpty)
                            {
                                log.Debug($"State is correct: {index}");
                                // A null cancel means no timeout was scheduled. Cancelling keeps a
                                // late _Timeout from reaching a stopped waiter.
                                if (cancel != null)
                                    cancel.Value.Cancel();
                                recv.Tell(StateWaitResult.NewStateIsCorrect(index), Akka.Actor.ActorRefs.NoSender);
                                return ActorEffect<WaiterMsg>.Stop;
                            }
                            // The elements still bad are kept only for the timeout report.
                            return new Become<WaiterMsg>(waiter(index, elements, recv, log, cancel, stillBad));
                        }
                        // The timeout has fired, so there is nothing to cancel. The requester gets
                        // the elements bad at the last update, or all of them if no update came.
                        case WaiterMsg._Timeout _:
                            log.Warn($"Timed out waiting for: {printElems(badElems)}");
                            recv.Tell(StateWaitResult.NewWaitTimeout(index, ListModule.Map(alf.boq, badElems)), Akka.Actor.ActorRefs.NoSender);
                            return ActorEffect<WaiterMsg>.Stop;
                        // _StopWaiting and any other message stop the waiter without answering the
                        // requester.
                        default:
                            if (cancel != null)
                                cancel.Value.Cancel();
                            return ActorEffect<WaiterMsg>.Stop;
                    }
                }
            }
        }

        internal static FSharpOption<FSharpList<object>> notifyBadState(Logger log, ICanTell<StateBadMsg> recv, Private.ElementCheckResult result) =>
            Private.notifyBadStateImpl_(log, recv, result);

        /// <summary>Gives a new instrument state to one waiter.</summary>
        internal sealed partial class NotifyWaiterFunc
        {
            public override Effect<object> Invoke(IActorRef<Private.WaiterMsg> waiter)
            {
                waiter.Tell(Private.WaiterMsg.NewUpdate(update.state), Akka.Actor.ActorRefs.NoSender);
                return ActorEffect<object>.Ignore;
            }
        }

        /// <summary>Tells one waiter to stop (the monitor stops).</summary>
        internal sealed partial class WaiterEffectFunc
        {
            public override Effect<object> Invoke(IActorRef<Private.WaiterMsg> waiter)
            {
                waiter.Tell(Private.WaiterMsg.StopWaiting, Akka.Actor.ActorRefs.NoSender);
                return ActorEffect<object>.Ignore;
            }
        }

        /// <summary>
        /// An instrument state update: answers the GetState requests that waited for the first
        /// state, hands the state to every waiter and persists the bad-state events of the check.
        /// </summary>
        internal sealed partial class HandleUpdateFunc
        {
            public override Effect<object> Invoke(Unit unitVar)
            {
                // The requesters are answered only on the first update. The state set after this
                // is GotState, so later GetState requests are answered directly.
                if (state.instrument is Private.StateOption.WaitingForInitialState waiting)
                {
                    log.Debug("Got initial instrument state");
                    foreach (IActorRef<IState> requester in waiting.item)
                        requester.Tell(update.state, Akka.Actor.ActorRefs.NoSender);
                }
                // One NotifyWaiterFunc is built for the update and reused for each waiter.
                NotifyWaiterFunc notify = new NotifyWaiterFunc(update);
                foreach (IActorRef<Private.WaiterMsg> waiter in state.waiters)
                    notify.Invoke(waiter);
                // The waiters are handed the new state before the events are persisted.
                return new PersistEventsFunc(badStateEvents).Invoke(null);
            }
        }

        /// <summary>
        /// The monitor's message handling (the closure receiveLoop builds): commands change the
        /// watched elements through persisted events, which are applied when they come back.
        /// </summary>
        internal sealed partial class StateMonitorReceive
        {
            /// <summary>
            /// Every message ends in a new receive loop with the same parent, name, recv, log and
            /// ctx.
            /// </summary>
            private Effect<object> Loop(Private.MonitorState newState) => receiveLoop(parent, name, recv, log, ctx, newState);

            private Effect<object> ThenLoop(Effect<object> first, Private.MonitorState newState) =>
                Akkling.ComputationExpressions.actor.Combine(first, FSharpFunc<Unit, Effect<object>>.FromConverter(_ => Loop(newState)));

            /// <summary>
            /// Null means no state has been received yet.
            /// </summary>
            private FSharpOption<IState> CurrentState =>
                state.instrument is Private.StateOption.GotState got ? FSharpOption<IState>.Some(got.item) : null;

            /// <summary>Starts watching elements: the check against the known state (if any) is
            /// made now, its bad results are told and recorded with the start events.</summary>
            private Effect<object> StartElements(FSharpList<Private.ElementType> newElems)
            {
                // Each new element gets one StartedMonitoring event, in the order given.
                FSharpList<object> events = ListModule.Map(FSharpFunc<Private.ElementType, object>.FromConverter(e => Private.Evt.NewStartedMonitoring(e)), newElems);
                FSharpOption<IState> current = CurrentState;
                // With no state yet, the new elements are first checked at the next StateUpdate.
                // Start events come before the bad events, so when they are applied the element is
                // added and then removed again.
                if (current != null)
                    events = ListModule.Append(events, listCheckingStates(log, newElems).Invoke(recv).Invoke(current.Value));
                return new PersistEventsFunc(events).Invoke(null);
            }

            public override Effect<object> Invoke(object msg)
            {
                switch (msg)
                {
                    case Private.Evt evt:
                        // Tag 6 is the StopEvent case (see _StopEvent). When the persisted stop
                        // comes back live, the monitor stops. During replay it is ignored, so a
                        // recovering monitor does not stop on an old stop.
                        if (evt.Tag == 6)
                            return ctx.IsRecovering() ? ActorEffect<object>.Ignore : ActorEffect<object>.Stop;
                        return Loop(Private.applyEvent(state, evt));
                    case StateUpdate update:
                    {
                        // The check runs against the elements watched before this update. Its
                        // events are only built here; HandleUpdateFunc persists them.
                        FSharpList<object> badStateEvents = listCheckingStates(log, state.elements).Invoke(recv).Invoke(update.state);
                        Effect<object> handled = new HandleUpdateFunc(log, state, update, badStateEvents).Invoke(null);
                        // The persist effect runs first, then the loop continues with the update
                        // as the known state. The bad-state events change the elements only when
                        // they come back through applyEvent.
                        return ThenLoop(handled, new Private.MonitorState(state.elements, Private.StateOption.NewGotState(update.state), state.waiters));
                    }
                    case Msg.StartMonitoring start:
                        log.Info($"Start monitoring: {start.item}");
                        return StartElements(ListModule.Singleton(Private.ElementType.NewMonitoringElement(start.item)));
                    case Msg.StartMonitoringAndCheck startAndCheck:
                    {
                        FSharpList<Private.ElementType> newElems = ListModule.Map(ToMonitoringElement1.Instance, startAndCheck.item1);
                        FSharpOption<IState> current = CurrentState;
                        // With no state received yet, the reply is always StateGood. Bad results
                        // are only reported to item2. They are neither told to recv nor recorded,
                        // and the elements are watched anyway.
                        bool bad = current != null && ListModule.Exists(FSharpFunc<Private.ElementType, bool>.FromConverter(e => !Private.checkElement(current.Value, e).IsStateIsGood), newElems);
                        log.Info($"Start monitoring and check: {Private.printElems(newElems)} ({(bad ? "bad" : "good")})");
                        startAndCheck.item2.Tell(bad ? StateCheckResult.StateBad : StateCheckResult.StateGood, Akka.Actor.ActorRefs.NoSender);
                        FSharpList<object> events = ListModule.Map(FSharpFunc<Private.ElementType, object>.FromConverter(e => Private.Evt.NewStartedMonitoring(e)), newElems);
                        return new PersistEventsFunc(events).Invoke(null);
                    }
                    case Msg.StartNotification startNotification:
                        log.Info($"Start notification: {startNotification.item1} for {startNotification.item2}");
                        // Watching the receiver makes its Terminated drop its notification
                        // elements.
                        ctx.Watch(((TypedActorRef<StateBadMsg>)startNotification.item2).Underlying);
                        return StartElements(ListModule.Map(new ToNotificationElement1(startNotification.item2), startNotification.item1));
                    case Msg.StopMonitoring stop:
                    {
                        // Without an explicit element list, every monitoring element is stopped.
                        // Notification elements are left alone.
                        FSharpList<Private.ElementType> removed = stop.item is StopMonitoringMsg.Elements elems
                            ? ListModule.Map(ToMonitoringElement3.Instance, elems.item)
                            : ListModule.Filter(IsNotNotificationElement.Instance, state.elements);
                        return new PersistEventsFunc(ListModule.Map(ToStoppedMonitoring1.Instance, removed)).Invoke(null);
                    }
                    case Msg.StopNotification stop:
                    {
                        IsOtherNotificationElement isOther = new IsOtherNotificationElement(stop.item2);
                        // Without an explicit element list, the notification elements for which
                        // isOther is false are stopped. Monitoring elements are left alone.
                        FSharpList<Private.ElementType> removed = stop.item1 is StopMonitoringMsg.Elements elems
                            ? ListModule.Map(new ToNotificationElement2(stop.item2), elems.item)
                            : ListModule.Filter(FSharpFunc<Private.ElementType, bool>.FromConverter(e => e is Private.ElementType.NotificationElement && !isOther.Invoke(e)), state.elements);
                        return new PersistEventsFunc(ListModule.Map(ToStoppedMonitoring2.Instance, removed)).Invoke(null);
                    }
                    case Msg.WaitForState wait:
                    {
                        IActorRef<Private.WaiterMsg> waiter;
                        // The waiter of an earlier wait with this recipient and index can have answered and
                        // not yet stopped: its name stays taken until its Terminated, which unstashes this wait.
                        try { waiter = Private.startWaiter(ctx, name, wait.item1, ListModule.Map(ToMonitoringElement2.Instance, wait.item2), wait.item3, wait.item4); }
                        catch (InvalidActorNameException) { ctx.Stash(); return ActorEffect<object>.Ignore; }
                        // Watching the waiter makes its Terminated remove it from the list and
                        // unstash a wait that found its name taken.
                        ctx.Watch(((TypedActorRef<Private.WaiterMsg>)waiter).Underlying);
                        FSharpOption<IState> current = CurrentState;
                        // If a state is known, the waiter checks it at once. Otherwise its first
                        // check comes with the next StateUpdate.
                        if (current != null)
                            waiter.Tell(Private.WaiterMsg.NewUpdate(current.Value), Akka.Actor.ActorRefs.NoSender);
                        return new AddWaiterFunc(parent, name, recv, log, ctx, state, waiter).Invoke(null);
                    }
                    case Msg.GetState getState:
                    {
                        if (state.instrument is Private.StateOption.GotState got)
                        {
                            getState.item.Tell(got.item, Akka.Actor.ActorRefs.NoSender);
                            return Loop(state);
                        }
                        // This cast holds because StateOption has only these two cases.
                        FSharpList<IActorRef<IState>> requesters = ((Private.StateOption.WaitingForInitialState)state.instrument).item;
                        // Cons prepends, so the first state reaches the requesters latest-first.
                        return Loop(new Private.MonitorState(state.elements, Private.StateOption.NewWaitingForInitialState(FSharpList<IActorRef<IState>>.Cons(getState.item, requesters)), state.waiters));
                    }
                    // The waiters are told to stop before the stop event is persisted. The monitor
                    // stops only when that event comes back, with tag 6 and not recovering.
                    case Msg m when m.IsStop:
                        log.Info("Stopping state monitor");
                        foreach (IActorRef<Private.WaiterMsg> waiter in state.waiters)
                            WaiterEffectFunc.Instance.Invoke(waiter);
                        return PersistStopFunc.Instance.Invoke(null);
                    case Terminated terminated:
                    {
                        // The monitor stops with its recipient directly, without persisting a stop
                        // event.
                        if (terminated.ActorRef.Equals(((TypedActorRef<StateBadMsg>)recv).Underlying))
                        {
                            log.Info("Recipient stopped, stopping state monitor");
                            foreach (IActorRef<Private.WaiterMsg> waiter in state.waiters)
                                WaiterEffectFunc.Instance.Invoke(waiter);
                            return ActorEffect<object>.Stop;
                        }
                        // Every other Terminated retries the stashed waits, whether or not the
                        // stopped actor was a waiter.
                        ctx.UnstashAll();
                        // A stopped waiter leaves the waiter list; a stopped notification
                        // receiver loses its notifications.
                        IActorRef<StateBadMsg> gone = new TypedActorRef<StateBadMsg>(terminated.ActorRef);
                        IsOtherNotificationElement isOther = new IsOtherNotificationElement(gone);
                        // Monitoring elements are always kept. This change goes straight into the
                        // state, without a persisted event.
                        FSharpList<Private.ElementType> kept = ListModule.Filter(FSharpFunc<Private.ElementType, bool>.FromConverter(e => !(e is Private.ElementType.NotificationElement) || isOther.Invoke(e)), state.elements);
                        return Loop(new Private.MonitorState(kept, state.instrument, ListModule.Filter(new WaiterPredicate(gone), state.waiters)));
                    }
                    // Lifecycle events are ignored rather than reported as unhandled.
                    case PersistentLifecycleEvent _:
                    case LifecycleEvent _:
                        return ActorEffect<object>.Ignore;
                    default:
                        return ActorEffect<object>.Unhandled;
                }
            }
        }

        /// <summary>
        /// Starts a state monitor for the workflow recv: it answers the workflow's monitoring and
        /// waiting requests against the instrument states it is sent (StateUpdate), and tells recv
        /// (StateBadMsg) when a monitored element goes bad. It stops with recv.
        /// </summary>
        internal static IActorRef<Msg> start(IActorRefFactory parent, string name, IActorRef<StateBadMsg> recv)
        {
            // Each monitor gets its own logger, named after its actor name.
            Logger log = LogManager.GetLogger($"TORRETO.DynamoCore.Collection.StateMonitor.{name}");
            // The actor is typed on object so it can take Msg, StateUpdate, its own events and
            // Terminated. Only the Msg view is handed out.
            IActorRef<object> monitor = Akkling.Spawn.spawn<object>(parent, name,
                Akkling.Props.Props<object>.Create<FunPersistentActor<object>, Eventsourced<object>, object>(new StateMonitorStart(parent, name, recv, log)));
            // Callers get a Msg-typed reference. StateUpdate is still sent to the same actor by
            // other references.
            return monitor.Retype<Msg>();
        }
    }
}
