/*
 * Builds the workflow actions that let a collection workflow talk to the state monitor reached
 * through ctx.bgp. The actions can wait until instrument state elements are correct, with or
 * without a timeout, start and stop monitoring or bad-state notification, and read the current
 * state. They can also spawn a child actor that records whether a bad state was ever reported.
 * Each entry point binds a small function object to getActor, which gives the action its own actor
 * reference; that reference goes out in a StateMonitor.Msg as the reply target and the reply is
 * then received. The send and receive steps are simple actions, lifted into the event-sourced
 * workflow with persistAction. Each wait request is tagged with a number from a shared counter so
 * that replies can be matched to the wait that asked for them.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using NLog;
using Logger = NLog.Logger;
using WAkka.Common;
using static WAkka.Simple;
using static WAkka.EventSourced;
using static WAkka.Common.CommonActions;
using static Akkling.ActorRefs;
using IState = TORRETO.DynamoCore.Instrument.State.State.IState;

namespace TORRETO.DynamoCore.Collection
{
    using static WorkflowTypes;
    using static StateMonitor;

    internal static partial class StateMonitoring
    {
        /// <summary>
        /// Logger for general and notification messages. It is read from the shared static holder
        /// on every access, not cached here.
        /// </summary>
        internal static Logger log => g.m.DynamoCore.Collection.StateMonitoring.logger;
        /// <summary>
        /// Logger used by both plain and timed waits.
        /// </summary>
        internal static Logger logWait => g.m.DynamoCore.Collection.StateMonitoring.waitForStateLogger;
        /// <summary>
        /// Reads and writes the shared wait counter. The wait builders below bump the underlying
        /// field with Interlocked.Increment instead of going through this property, so two
        /// concurrent waits never draw the same number.
        /// </summary>
        internal static int waitIndex { get{ return g.m.DynamoCore.Collection.StateMonitoring.waitCounter; }set{ g.m.DynamoCore.Collection.StateMonitoring.waitCounter = value; } }
        
        /// <summary>
        /// Returns an action that completes with unit once the state monitor reports StateIsCorrect
        /// for this wait. Once the matching reply arrives, monitoring of the same elements is
        /// stopped before the action finishes. There is no timeout, so the action keeps receiving
        /// until that reply comes.
        /// </summary>
        internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> waitForState<a>(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements) {
            // getActor runs first and yields this actor's own reference typed for StateWaitResult
            // replies; bindBase hands that reference to StartWait, which uses it as the reply
            // target.
            return bindBase(new StartWait<a>(ctx, elements), getActor<StateMonitor.StateWaitResult, EventSourcedExtra<NoSnapshotExtra>>());
                   
        }

        /// <summary>
        /// Factory for the message handler of a timed wait. index is the number sent with the wait
        /// request, and cancel is the handle of the scheduled Timeout, which the handler cancels on
        /// success.
        /// </summary>
        internal static FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<b, FSharpResult<Unit, Unit>>> waitResultHandler<b>(int index, Akka.Actor.ICancelable cancel) {
            return new WaitResultHandler<b>(index, cancel);
        }

        /// <summary>
        /// Bounded form of waitForState. The result is Ok when the monitor reports the elements
        /// correct before timeout elapses, and Error when the scheduled Timeout message arrives
        /// first. On both outcomes StopMonitoring for the same elements is sent before the result
        /// is returned. Example: with a 5 second timeout and a matching reply after 2 seconds, the
        /// timer is cancelled and Ok is returned.
        /// </summary>
        internal static ActionBase<FSharpResult<Unit, Unit>, EventSourcedExtra<NoSnapshotExtra>> waitForStateWithTimeout<a>(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements, TimeSpan timeout) {
            return bindBase(new StartTimedWait<a>(ctx, elements, timeout), getActor<StateMonitor.StateWaitResult, EventSourcedExtra<NoSnapshotExtra>>());

        }
        /// <summary>
        /// Logger used when monitoring starts, for the check result, and for state requests.
        /// </summary>
        internal static Logger logStart => g.m.DynamoCore.Collection.StateMonitoring.startMonitoringStateLogger;

        /// <summary>
        /// Returns an action that asks the monitor to begin watching the elements and to report
        /// their current state once. A good state lets the workflow continue. A bad state sends a
        /// WorkflowError carrying error to ctx.bgo, and the action still completes with unit, so
        /// ending the workflow is left to whoever receives that event.
        /// </summary>
        internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> startMonitoring<a>(Context<a> ctx, WorkflowErrorType error, FSharpList<InstrumentSettings.StateElement> elements) {
            // The reply target here is typed for StateCheckResult, the only reply
            // StartMonitoringAndCheck waits for.
            return bindBase(new StartMonitoringAndCheck<a>(ctx, error, elements), 
                            getActor<StateCheckResult, EventSourcedExtra<NoSnapshotExtra>>());
            
        }
        /// <summary>
        /// Logger for the stop requests of both monitoring and notification.
        /// </summary>
        internal static Logger logStop => g.m.DynamoCore.Collection.StateMonitoring.stopMonitoringStateLogger;

        /// <summary>
        /// Shared body of stopMonitoring and stopMonitoringAll. It sends StopMonitoring with msg to
        /// the monitor, then StopMonitoringSent logs and yields StageDone, which ignoreResult
        /// discards. No acknowledgement is awaited, so the action finishes as soon as the message
        /// has been sent.
        /// </summary>
        internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> stopMonitoringImpl<a>(Context<a> ctx, StateMonitor.StopMonitoringMsg msg) {
            return 
            ignoreResult(
                persistAction(ctx,
                bindBase(StopMonitoringSent.Instance, 
                                send<StateMonitor.Msg, SimpleExtra>(ctx.bgp, StateMonitor.Msg.NewStopMonitoring(msg))))
            );
        }
        /// <summary>
        /// Stops monitoring only the listed elements. The reference obtained from getActor is not
        /// used, since no reply is expected.
        /// </summary>
        internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> stopMonitoring<a>(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements) {
            return bindBase(new StopMonitoringElements<a>(ctx, elements), getActor<object, EventSourcedExtra<NoSnapshotExtra>>());
        }
        /// <summary>
        /// Stops monitoring of every element by sending StopMonitoringMsg.All.
        /// </summary>
        internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> stopMonitoringAll<a>(Context<a> ctx) {
            return bindBase(new StopMonitoringAllElements<a>(ctx), getActor<object, EventSourcedExtra<NoSnapshotExtra>>());
        }
        /// <summary>
        /// Asks the monitor to send StateBadMsg notifications about the elements to resRecv rather
        /// than to this actor. Only the send is performed; nothing is awaited from the monitor.
        /// </summary>
        internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> startNotification<a>(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements, IActorRef<StateMonitor.StateBadMsg> resRecv) {
            return bindBase(new StartNotificationElements<a>(ctx, elements, resRecv), getActor<object, EventSourcedExtra<NoSnapshotExtra>>());
        }
        
        /// <summary>
        /// Counterpart of stopMonitoringImpl for notifications. The stop message also carries
        /// resRecv, so the request names whose notifications are to end.
        /// </summary>
        internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> stopNotificationImpl<a>(Context<a> ctx, StateMonitor.StopMonitoringMsg msg, IActorRef<StateMonitor.StateBadMsg> resRecv) {
            return 
            ignoreResult(
                persistAction(ctx,
                bindBase(NotificationStopSent.Instance, 
                                send<StateMonitor.Msg, SimpleExtra>(ctx.bgp, StateMonitor.Msg.NewStopNotification(msg, resRecv))))
            );
        }
        /// <summary>
        /// Stops notifications about the listed elements towards resRecv.
        /// </summary>
        internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> stopNotification<a>(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements, IActorRef<StateMonitor.StateBadMsg> resRecv) {
            return bindBase(new StopNotificationElements<a>(ctx, elements, resRecv), getActor<object, EventSourcedExtra<NoSnapshotExtra>>());
        }
        /// <summary>
        /// Stops notifications about every element towards resRecv.
        /// </summary>
        internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> stopNotificationAll<a>(Context<a> ctx, IActorRef<StateMonitor.StateBadMsg> resRecv) {
            return bindBase(new StopNotificationAllElements<a>(ctx, resRecv), getActor<object, EventSourcedExtra<NoSnapshotExtra>>());
        }

        /// <summary>
        /// Logger read from the shared holder; getState and its helpers write through logStart
        /// instead.
        /// </summary>
        internal static Logger logGet => g.m.DynamoCore.Collection.StateMonitoring.getStateLogger;

        /// <summary>
        /// Sends GetState with this actor's reference and returns the first IState reply. Here
        /// persistAction wraps the whole bind including getActor, and the persisted IState is
        /// returned directly instead of being replaced by unit.
        /// </summary>
        internal static ActionBase<IState, EventSourcedExtra<NoSnapshotExtra>> getState<a>(Context<a> ctx) {
            return persistAction(ctx, bindBase(new RequestState<a>(ctx), getActor<IState, SimpleExtra>()));
        }

        /// <summary>
        /// Reads and writes the counter used to name spawned state-monitoring actors.
        /// startStateMonitoringActor bumps the field itself with Interlocked.Increment.
        /// </summary>
        internal static int stateMonitoringActorIndex { get{ return g.m.DynamoCore.Collection.StateMonitoring.monitorCounter; }set{ g.m.DynamoCore.Collection.StateMonitoring.monitorCounter = value; } }
        
        /// <summary>
        /// Handle returned by startStateMonitoringActor. act is the spawned child, which accepts a
        /// reply reference and answers with its recorded StateCheckResult, and elements are the
        /// state elements it was created for. Equality, ordering and hashing are structural over
        /// both fields, with act checked first and elements second.
        /// </summary>
        [System.Serializable]
        internal sealed class StateMonitoringActor : IEquatable<StateMonitoringActor>, IStructuralEquatable, IComparable<StateMonitoringActor>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing field for act, hidden from the debugger view just like _elements.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal IActorRef<IActorRef<StateCheckResult>> _act;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpList<InstrumentSettings.StateElement> _elements;
            [CompilationMappingAttribute(SourceConstructFlags.Field, 0)]
            internal IActorRef<IActorRef<StateCheckResult>> act { get { return this._act; } }
            [CompilationMappingAttribute(SourceConstructFlags.Field, 1)]
            internal FSharpList<InstrumentSettings.StateElement> elements { get { return this._elements; } }
            /// <summary>
            /// Stores both values as given, with no null checks.
            /// </summary>
            internal StateMonitoringActor(IActorRef<IActorRef<StateCheckResult>> act, FSharpList<InstrumentSettings.StateElement> elements) { this._act = act; this._elements = elements;}
            public override string ToString() {
                return TORRETO.DynamoCore.Collection.Printing.show(this);
            }
            /// <summary>
            /// Orders by act using F# generic comparison. Only when the two act values compare
            /// equal does it fall back to comparing the element lists with the same generic
            /// comparer. A null argument sorts before this instance, so the method returns 1.
            /// </summary>
            public int CompareTo(StateMonitoringActor obj) {
                if (object.ReferenceEquals(this, null)) {
                    if (object.ReferenceEquals(obj, null)) { return 0; }
                    else {
                        return -1; }
                }
                else {
                    if (object.ReferenceEquals(obj, null)) { return 1; }
                    else {
                        // index is just the result of comparing the two actor references. A
                        // negative or positive value is returned as it is, and zero moves on to
                        // the elements.
                        int index = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<IActorRef<StateCheckResult>>>(LanguagePrimitives.GenericComparer, this._act, obj._act);
                        if (index < 0) { return index; }
                        else {
                            if (index > 0) { return index; }
                            else {
                                IComparer comp = LanguagePrimitives.GenericComparer;
                                FSharpList<InstrumentSettings.StateElement> thisVal = this._elements;
                                FSharpList<InstrumentSettings.StateElement> thisValue = obj._elements;
                                return thisVal.CompareTo(thisValue, comp);
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// The cast throws InvalidCastException for an argument that is not a
            /// StateMonitoringActor.
            /// </summary>
            public int CompareTo(object obj) {
                return CompareTo((StateMonitoringActor)obj);
            }
            /// <summary>
            /// Same order as CompareTo(StateMonitoringActor), except that both the actor and the
            /// list comparison go through comp instead of the generic comparer.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) {
                StateMonitoringActor thisValue = (StateMonitoringActor)obj;
                if (object.ReferenceEquals(this, null)) {
                    if (ReferenceEquals(thisValue, null)) { return 0; }
                    else {
                        return -1; }
                }
                else {
                    if (object.ReferenceEquals(thisValue, null)) { return 1; }
                    else {
                        int index = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<IActorRef<StateCheckResult>>>(comp, this._act, thisValue._act);
                        if (index < 0) { return index; }
                        else {
                            if (index > 0) { return index; }
                            else {
                                FSharpList<InstrumentSettings.StateElement> thisVal = this._elements;
                                FSharpList<InstrumentSettings.StateElement> thisValue_2 = thisValue._elements;
                                return thisVal.CompareTo(thisValue_2, comp);
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Combines the hashes in two rounds. res starts at 0 and becomes the constant plus the
            /// element-list hash, because 0 shifted left by 6 or right by 2 adds nothing. The
            /// result is then the constant plus the actor hash plus res shifted left by 6 and right
            /// by 2. Both parts use comp, so values that comp treats as equal hash alike.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (object.ReferenceEquals(this, null)) { return 0; }
                else {
                    int res = 0;
                    res = -1640531527 + (this._elements.GetHashCode(comp) + ((res << 6) + (res >> 2)));
                    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<IActorRef<StateCheckResult>>>(comp, this._act) + ((res << 6) + (res >> 2)));
                }
            }
            /// <summary>
            /// Uses the F# generic equality comparer, so the hash agrees with structural Equals.
            /// </summary>
            public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
            /// <summary>
            /// Structural equality with an external comparer. It returns false for null or for
            /// another type; otherwise it compares act and then elements, both through comp,
            /// stopping at the first mismatch.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) {
                if (object.ReferenceEquals(this, null)) { return object.ReferenceEquals(obj, null); }
                else {
                    StateMonitoringActor thisValue = obj as StateMonitoringActor;
                    if (thisValue != null) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<IActorRef<StateCheckResult>>>(comp, this._act, thisValue._act)) {
                            FSharpList<InstrumentSettings.StateElement> thisVal = this._elements;
                            FSharpList<InstrumentSettings.StateElement> thisValue_2 = thisValue._elements;
                            return thisVal.Equals(thisValue_2, comp);
                        }
                        else { return false; }
                    }
                    else { return false; }
                }
            }
            /// <summary>
            /// Typed equality using F# equivalence-relation generic equality. It compares act
            /// before elements and returns false as soon as one differs or obj is null.
            /// </summary>
            public bool Equals(StateMonitoringActor obj) {
                if (object.ReferenceEquals(this, null)) { return object.ReferenceEquals(obj, null); }
                else {
                    if (!object.ReferenceEquals(obj, null)) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<IActorRef<StateCheckResult>>>(this._act, obj._act)) {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<InstrumentSettings.StateElement>>(this._elements, obj._elements);
                        }
                        else { return false; }
                    }
                    else { return false; }
                }
            }
            /// <summary>
            /// Forwards to the typed Equals for StateMonitoringActor arguments; anything else,
            /// including null, is unequal.
            /// </summary>
            public sealed override bool Equals(object obj) {
                StateMonitoringActor thisValue = obj as StateMonitoringActor;
                if (thisValue != null) { return Equals(thisValue); }
                else { return false; }
            }
        }
        
        /// <summary>
        /// Endless loop run inside a state-monitoring child actor; badState is the value recorded
        /// so far. Each pass receives any message and turns it into the next value with
        /// HandleBadStateMsg. It persists that value with persistSimple and calls itself again
        /// through ContinueWaitForBadState, so the action never completes by itself. Example:
        /// starting from StateGood, a query is answered StateGood. After one StateBadMsg the value
        /// is StateBad, and every later query is answered StateBad, since no message turns it back.
        /// </summary>
        internal static ActionBase<b, EventSourcedExtra<c>> waitForBadState<b, c>(StateMonitor.StateCheckResult badState) {
            return bindBase(ContinueWaitForBadState<b, c>.Instance,
                            WAkka.EventSourced.Actions.persistSimple<StateMonitor.StateCheckResult, c>(
                                bindBase(new HandleBadStateMsg(badState), WAkka.Simple.Actions.Receive.Any())));
        }
        


        /// <summary>
        /// Spawns a child of parent that asks the monitor to send it bad-state notifications for
        /// the elements, and then records whether one ever arrived. The handle is returned at once;
        /// nothing here waits for the child to register with the monitor.
        /// </summary>
        internal static ActionBase<StateMonitoringActor, EventSourcedExtra<T1>> 
                startStateMonitoringActor<T, T1>(Context<T> ctx, Akka.Actor.IActorRefFactory parent, FSharpList<InstrumentSettings.StateElement> elements) {
            // gets the next index
            int index = System.Threading.Interlocked.Increment(ref g.m.DynamoCore.Collection.StateMonitoring.monitorCounter);
            // The name includes the counter value, so each spawned child has a distinct name, as
            // Akka requires among children of one parent. Example: if the counter was 2, Increment
            // returns 3 and the child is named state-monitoring-3. The counter is one static
            // field, so names stay distinct across parents too.
            var act = 
            WAkka.Spawn.spawn<IActorRef<StateCheckResult>>(
                parent,
                WAkka.Common.Props.Named($"state-monitoring-{index}"),
                            WAkka.Spawn.eventSourced(bindBase(new StartStateMonitoringActorBody<T>(ctx, elements), getActor<StateMonitor.StateBadMsg, EventSourcedExtra<NoSnapshotExtra>>())));

            // Wraps the child reference and the elements in the handle. act is typed for messages
            // that are reply references, which HandleBadStateMsg answers with the recorded value.
            return WAkka.EventSourced.actor.Return<StateMonitoringActor, EventSourcedExtra<T1>>(
                        new StateMonitoringActor(act, elements));
        }

        [System.Serializable]
        internal sealed partial class ElementNameForWait : FSharpFunc<InstrumentSettings.StateElement, string> {
            /// <summary>
            /// Singleton element-to-text function, used only to build the log line listing the
            /// elements of a plain wait.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ElementNameForWait() { }
            internal static readonly StateMonitoring.ElementNameForWait Instance = new StateMonitoring.ElementNameForWait();
        }

        [System.Serializable]
        internal sealed class ReturnUnitAfterWait : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnUnitAfterWait() { }
            /// <summary>
            /// Final step of StartWait: returns unit once the persisted wait action has finished.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitVar) {
                return WAkka.EventSourced.actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(unitVar);
            }
            internal static readonly StateMonitoring.ReturnUnitAfterWait Instance = new StateMonitoring.ReturnUnitAfterWait();
        }

        [System.Serializable]
        internal sealed class ReturnWaitResult : FSharpFunc<Unit, ActionBase<StateWaitResult, SimpleExtra>> {
            /// <summary>
            /// The matching wait reply, handed back after the stop message has been sent.
            /// </summary>
            public StateWaitResult res;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnWaitResult(StateWaitResult res) { this.res = res; }
            public override ActionBase<StateWaitResult, SimpleExtra> Invoke(Unit unitVar) {
                return WAkka.Simple.actor.Return<StateWaitResult, SimpleExtra>(res);
            }
        }

        [System.Serializable]
        internal sealed class StopMonitoringAfterWait<a> : FSharpFunc<StateWaitResult, ActionBase<StateWaitResult, SimpleExtra>> {
            public Context<a> ctx;
            public FSharpList<InstrumentSettings.StateElement> elements;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StopMonitoringAfterWait(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements) { this.ctx = ctx; this.elements = elements; }
            /// <summary>
            /// Runs after the matching reply. It sends StopMonitoring for the same elements to
            /// ctx.bgp, then returns the reply unchanged through ReturnWaitResult, so the wait only
            /// ends after the stop request is out.
            /// </summary>
            public override ActionBase<StateWaitResult, SimpleExtra> Invoke(StateWaitResult res) {
                return bindBase(new ReturnWaitResult(res),
                                send<StateMonitor.Msg, SimpleExtra>(ctx.bgp,
                                            StateMonitor.Msg.NewStopMonitoring(StateMonitor.StopMonitoringMsg.NewElements(elements))));
            }
        }

        [System.Serializable]
        internal sealed class IsStateCorrectForIndex : FSharpFunc<StateWaitResult, bool> {
            public int index;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal IsStateCorrectForIndex(int index) { this.index = index; }
            /// <summary>
            /// Accepts only a StateIsCorrect whose number equals this wait's index. With index 7,
            /// StateIsCorrect 7 passes, while StateIsCorrect 6 and every other StateWaitResult case
            /// are rejected.
            /// </summary>
            public override bool Invoke(StateWaitResult msg) {
                if (msg is StateWaitResult.StateIsCorrect) {
                    StateWaitResult.StateIsCorrect correct = (StateWaitResult.StateIsCorrect)msg;
                    if (correct.Item == this.index) { return true; }
                }
                return false;
            }
        }

        [System.Serializable]
        internal sealed class ReceiveWaitResult<a> : FSharpFunc<Unit, ActionBase<StateWaitResult, SimpleExtra>> {
            public Context<a> ctx;
            public FSharpList<InstrumentSettings.StateElement> elements;
            public int index;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReceiveWaitResult(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements, int index) { this.ctx = ctx; this.elements = elements; this.index = index; }
            /// <summary>
            /// Runs right after WaitForState is sent. Receive.FilterOnly keeps receiving until a
            /// StateWaitResult passes IsStateCorrectForIndex, and that reply then goes on to
            /// StopMonitoringAfterWait.
            /// </summary>
            public override ActionBase<StateWaitResult, SimpleExtra> Invoke(Unit unitVar) {
                StateMonitoring.logWait.Debug("Sent wait message");
                return bindBase(new StopMonitoringAfterWait<a>(ctx, elements), WAkka.Simple.Actions.Receive.FilterOnly<StateWaitResult>(new IsStateCorrectForIndex(index), null));
            }
        }

        [System.Serializable]
        internal sealed class StartWait<a> : FSharpFunc<IActorRef<StateWaitResult>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            public Context<a> ctx;
            public FSharpList<InstrumentSettings.StateElement> elements;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StartWait(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements) { this.ctx = ctx; this.elements = elements; }
            /// <summary>
            /// Body of waitForState once self is known. It logs the elements, takes a fresh wait
            /// number and sends WaitForState with that number and self as the reply target. It then
            /// waits for the matching reply, stops monitoring, and returns unit. The number is
            /// drawn here at invoke time, so each run of the action gets its own.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorRef<StateWaitResult> self) {
                string elemStr = StringModule.Concat(",", ListModule.Map<InstrumentSettings.StateElement, string>(ElementNameForWait.Instance, this.elements));
                StateMonitoring.logWait.Info($"Starting wait for: {elemStr}");
                // Interlocked.Increment returns the new value. If the counter was 4, this wait is
                // number 5, and only StateIsCorrect 5 ends it.
                int index = System.Threading.Interlocked.Increment(ref g.m.DynamoCore.Collection.StateMonitoring.waitCounter);
                ActionBase<StateWaitResult, SimpleExtra> waitAction =
                        bindBase(
                                new ReceiveWaitResult<a>(ctx, this.elements, index),
                                send<StateMonitor.Msg, SimpleExtra>(
                                                    ctx.bgp,
                                                    StateMonitor.Msg.NewWaitForState(index, this.elements, null, self)));
                // The StateWaitResult from the persisted action is discarded; callers only learn
                // that the wait has ended.
                return bindBase(StateMonitoring.ReturnUnitAfterWait.Instance, ignoreResult(persistAction(ctx, waitAction)));
            }
        }

        /// <summary>
        /// Message the timed wait schedules to itself. It carries no data, so every instance
        /// compares equal with hash 0, and the shared Instance is the one sent.
        /// </summary>
        [System.Serializable]
        internal sealed class Timeout : IEquatable<Timeout>, IStructuralEquatable, IComparable<Timeout>, IComparable, IStructuralComparable
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly Timeout _unique_Timeout = new Timeout();
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal Timeout() { }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static StateMonitoring.Timeout Instance {
                [CompilationMappingAttribute(SourceConstructFlags.Value, 0)]
                get { return _unique_Timeout; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int Tag {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return 0; }
            }
            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal object __DebugDisplay() {
                // Formats the value with F# %A printing for the debugger display.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StateMonitoring.Timeout, string>>(new PrintfFormat<FSharpFunc<StateMonitoring.Timeout, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            /// <summary>
            /// The text form comes from Printing.show, not from the %A debugger format.
            /// </summary>
            public override string ToString() {
                return TORRETO.DynamoCore.Collection.Printing.show(this);
            }
            /// <summary>
            /// Any two non-null Timeout values compare 0; a null argument makes this one greater.
            /// </summary>
            public int CompareTo(StateMonitoring.Timeout obj) {
                if (object.ReferenceEquals(this, null)) {
                    if (object.ReferenceEquals(obj, null)) { return 0; }
                    else { return -1; }
                }
                else {
                    if (object.ReferenceEquals(obj, null)) { return 1; }
                    else { return 0; }
                }
            }
            public int CompareTo(object obj) {
                return CompareTo((StateMonitoring.Timeout)obj);
            }
            public int CompareTo(object obj, IComparer comp) {
                StateMonitoring.Timeout x = (StateMonitoring.Timeout)obj;
                if (object.ReferenceEquals(this, null)) {
                    if (object.ReferenceEquals(x, null)) { return 0; }
                    else { return -1; }
                }
                else {
                    if (object.ReferenceEquals(x, null)) { return 1; }
                    else { return 0; }
                }
            }
            /// <summary>
            /// Always 0, which is consistent with every instance being equal.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (object.ReferenceEquals(this, null)) { return 0; }
                else { return 0; }
            }
            public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
            public bool Equals(object obj, IEqualityComparer comp) {
                if (object.ReferenceEquals(this, null)) { return object.ReferenceEquals(obj, null); }
                else {
                    StateMonitoring.Timeout y = obj as StateMonitoring.Timeout;
                    if (y != null) { return true; }
                    else { return false; }
                }
            }
            public bool Equals(StateMonitoring.Timeout obj) {
                if (object.ReferenceEquals(this, null)) { return object.ReferenceEquals(obj, null); }
                else {
                    if (!object.ReferenceEquals(obj, null)) { return true; }
                    else { return false; }
                }
            }
            public sealed override bool Equals(object obj) {
                StateMonitoring.Timeout y = obj as StateMonitoring.Timeout;
                if (y != null) { return Equals(y); }
                else { return false; }
            }
        }

        [System.Serializable]
        internal sealed partial class ElementNameForTimedWait : FSharpFunc<InstrumentSettings.StateElement, string> {
            /// <summary>
            /// Same role as ElementNameForWait, here for the log line of a timed wait.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ElementNameForTimedWait() { }
            internal static readonly StateMonitoring.ElementNameForTimedWait Instance = new StateMonitoring.ElementNameForTimedWait();
        }

        [System.Serializable]
        internal sealed class WaitResultHandler<b> : FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<b, FSharpResult<Unit, Unit>>> {
            public int index;
            public Akka.Actor.ICancelable cancel;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal WaitResultHandler(int index, Akka.Actor.ICancelable cancel) { this.index = index; this.cancel = cancel; }
            /// <summary>
            /// Decides, message by message, whether the timed wait ends. A StateIsCorrect with this
            /// wait's index cancels the timer and ends with Ok. Any other StateWaitResult, such as
            /// a reply to another wait, is passed over with Continue. A Timeout ends with Error;
            /// the timer has already fired, so nothing is cancelled. Every other message also
            /// continues.
            /// </summary>
            public override WAkka.Simple.Actions.HandleMessagesResult<b, FSharpResult<Unit, Unit>> Invoke(object msg) {
                if (msg is StateWaitResult result) {
                    if (result is StateWaitResult.StateIsCorrect correct && correct.Item == this.index) {
                        // Cancelling before returning stops the scheduled Timeout from being
                        // delivered, if it has not fired yet.
                        this.cancel.Cancel();
                        // Ok carries null, which is how the F# unit value is represented.
                        return WAkka.Simple.Actions.HandleMessagesResult<b, FSharpResult<Unit, Unit>>.NewIsDone(FSharpResult<Unit, Unit>.NewOk(null));
                    }
                    return WAkka.Simple.Actions.HandleMessagesResult<b, FSharpResult<Unit, Unit>>.Continue;
                }
                // Timeout holds no wait number, so any Timeout received while this handler runs
                // ends the wait with Error, whichever schedule sent it.
                if (msg is StateMonitoring.Timeout) {
                    return WAkka.Simple.Actions.HandleMessagesResult<b, FSharpResult<Unit, Unit>>.NewIsDone(FSharpResult<Unit, Unit>.NewError(null));
                }
                return WAkka.Simple.Actions.HandleMessagesResult<b, FSharpResult<Unit, Unit>>.Continue;
            }
        }

        [System.Serializable]
        internal sealed class ReturnTimedWaitResult : FSharpFunc<Unit, ActionBase<FSharpResult<Unit, Unit>, SimpleExtra>> {
            /// <summary>
            /// Outcome of the timed wait, passed through after the stop message.
            /// </summary>
            public FSharpResult<Unit, Unit> res;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnTimedWaitResult(FSharpResult<Unit, Unit> res) { this.res = res; }
            public override ActionBase<FSharpResult<Unit, Unit>, SimpleExtra> Invoke(Unit unitVar) {
                return WAkka.Simple.actor.Return<FSharpResult<Unit, Unit>, SimpleExtra>(res);
            }
        }

        [System.Serializable]
        internal sealed class StopMonitoringAfterTimedWait<a> : FSharpFunc<FSharpResult<Unit, Unit>, ActionBase<FSharpResult<Unit, Unit>, SimpleExtra>> {
            public Context<a> ctx;
            public FSharpList<InstrumentSettings.StateElement> elements;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StopMonitoringAfterTimedWait(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements) { this.ctx = ctx; this.elements = elements; }
            /// <summary>
            /// Sends StopMonitoring for the waited elements on both outcomes, Ok and Error, then
            /// returns the result unchanged.
            /// </summary>
            public override ActionBase<FSharpResult<Unit, Unit>, SimpleExtra> Invoke(FSharpResult<Unit, Unit> res) {
                return bindBase(new ReturnTimedWaitResult(res),
                                send<StateMonitor.Msg, SimpleExtra>(ctx.bgp,
                                            StateMonitor.Msg.NewStopMonitoring(StateMonitor.StopMonitoringMsg.NewElements(elements))));
            }
        }

        [System.Serializable]
        internal sealed class ReceiveTimedWaitResult<a> : FSharpFunc<Akka.Actor.ICancelable, ActionBase<FSharpResult<Unit, Unit>, SimpleExtra>> {
            public Context<a> ctx;
            public FSharpList<InstrumentSettings.StateElement> elements;
            public int index;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReceiveTimedWaitResult(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements, int index) { this.ctx = ctx; this.elements = elements; this.index = index; }
            /// <summary>
            /// Receives the cancel handle from schedule and runs the message handler with it until
            /// the handler reports done. The handler's Result then goes to
            /// StopMonitoringAfterTimedWait.
            /// </summary>
            public override ActionBase<FSharpResult<Unit, Unit>, SimpleExtra> Invoke(Akka.Actor.ICancelable cancel) {
                return bindBase(new StopMonitoringAfterTimedWait<a>(ctx, elements),
                                WAkka.Simple.Actions.Receive.HandleMessages<object, FSharpResult<Unit, Unit>>(waitResultHandler<object>(index, cancel)));
            }
        }

        [System.Serializable]
        internal sealed class ScheduleTimeout<a> : FSharpFunc<Unit, ActionBase<FSharpResult<Unit, Unit>, SimpleExtra>> {
            public Context<a> ctx;
            public FSharpList<InstrumentSettings.StateElement> elements;
            public TimeSpan timeout;
            public IActorRef<StateWaitResult> self;
            public int index;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ScheduleTimeout(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements, TimeSpan timeout, IActorRef<StateWaitResult> self, int index) { this.ctx = ctx; this.elements = elements; this.timeout = timeout; this.self = self; this.index = index; }
            /// <summary>
            /// Runs after WaitForState has been sent. It schedules Timeout.Instance to this actor
            /// after timeout, then hands the cancel handle to ReceiveTimedWaitResult.
            /// </summary>
            public override ActionBase<FSharpResult<Unit, Unit>, SimpleExtra> Invoke(Unit unitVar) {
                StateMonitoring.logWait.Debug("Sent wait message with timeout");
                // self is typed for StateWaitResult, so Retype gives the scheduler a reference it
                // can deliver a Timeout to; it is still the same actor.
                return bindBase(new ReceiveTimedWaitResult<a>(ctx, elements, index), schedule<StateMonitoring.Timeout, SimpleExtra>(timeout, self.Retype<StateMonitoring.Timeout>(), StateMonitoring.Timeout.Instance));
            }
        }

        [System.Serializable]
        internal sealed class StartTimedWait<a> : FSharpFunc<IActorRef<StateWaitResult>, ActionBase<FSharpResult<Unit, Unit>, EventSourcedExtra<NoSnapshotExtra>>> {
            public Context<a> ctx;
            public FSharpList<InstrumentSettings.StateElement> elements;
            public TimeSpan timeout;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StartTimedWait(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements, TimeSpan timeout) { this.ctx = ctx; this.elements = elements; this.timeout = timeout; }
            /// <summary>
            /// Same opening as StartWait, but the whole chain of send, schedule, receive and stop
            /// is persisted, and its Result is returned instead of unit. The request is sent before
            /// the timer is scheduled, so the timeout is counted from just after the send.
            /// </summary>
            public override ActionBase<FSharpResult<Unit, Unit>, EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorRef<StateWaitResult> self) {
                string elemStr = StringModule.Concat(",", ListModule.Map<InstrumentSettings.StateElement, string>(ElementNameForTimedWait.Instance, this.elements));
                StateMonitoring.logWait.Info($"Starting wait for: {elemStr}");
                int index = System.Threading.Interlocked.Increment(ref g.m.DynamoCore.Collection.StateMonitoring.waitCounter);
                return persistAction(ctx,
                        bindBase(
                                new ScheduleTimeout<a>(ctx, this.elements, this.timeout, self, index),
                                send<StateMonitor.Msg, SimpleExtra>(
                                                    ctx.bgp,
                                                    StateMonitor.Msg.NewWaitForState(index, this.elements, null, self))
                            )
                                    
                );
            }
        }

        [System.Serializable]
        internal sealed partial class ElementNameForMonitoring : FSharpFunc<InstrumentSettings.StateElement, string> {
            /// <summary>
            /// Element-to-text function for the log line written when monitoring starts.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ElementNameForMonitoring() { }
            internal static readonly StateMonitoring.ElementNameForMonitoring Instance = new StateMonitoring.ElementNameForMonitoring();
        }

        [System.Serializable]
        internal sealed class ReturnUnitAfterCheck : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnUnitAfterCheck() { }
            /// <summary>
            /// Last step of HandleCheckResult; it turns either branch into unit.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitVar) {
                return WAkka.EventSourced.actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(unitVar);
            }
            internal static readonly StateMonitoring.ReturnUnitAfterCheck Instance = new StateMonitoring.ReturnUnitAfterCheck();
        }

        [System.Serializable]
        internal sealed class ReturnUnitAfterTerminate : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnUnitAfterTerminate() { }
            /// <summary>
            /// Runs after the WorkflowError event has been sent and returns unit.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitVar) {
                return WAkka.EventSourced.actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(unitVar);
            }
            internal static readonly StateMonitoring.ReturnUnitAfterTerminate Instance = new StateMonitoring.ReturnUnitAfterTerminate();
        }

        [System.Serializable]
        internal sealed class HandleCheckResult<a> : FSharpFunc<StateCheckResult, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            public Context<a> ctx;
            public WorkflowErrorType error;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal HandleCheckResult(Context<a> ctx, WorkflowErrorType error) { this.ctx = ctx; this.error = error; }
            /// <summary>
            /// Branches on IsStateBad of the persisted check reply. A good state is logged at Info
            /// and uses Zero, which finishes without effects. A bad state is logged at Error and
            /// sends WorkflowTerminatedEvent.WorkflowError, carrying the error given to
            /// startMonitoring, to ctx.bgo. No stop message is sent on either branch.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(StateCheckResult res) {
                StateMonitoring.ReturnUnitAfterCheck fn = StateMonitoring.ReturnUnitAfterCheck.Instance;
                ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> act;
                if (!res.IsStateBad) {
                    StateMonitoring.logStart.Info("Got good state");
                    act = WAkka.EventSourced.actor.Zero<EventSourcedExtra<NoSnapshotExtra>>();
                }
                else {
                    StateMonitoring.logStart.Error("Got bad state");
                    act = bindBase(StateMonitoring.ReturnUnitAfterTerminate.Instance, send<WorkflowTerminatedEvent<a>, EventSourcedExtra<NoSnapshotExtra>>(ctx.bgo, WorkflowTerminatedEvent<a>.NewWorkflowError(error)));
                }
                return bindBase(fn, act);
            }
        }

        [System.Serializable]
        internal sealed class ReceiveCheckResult : FSharpFunc<Unit, ActionBase<StateCheckResult, SimpleExtra>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReceiveCheckResult() { }
            /// <summary>
            /// Runs after StartMonitoringAndCheck is sent and takes the first StateCheckResult
            /// reply through Receive.Only.
            /// </summary>
            public override ActionBase<StateCheckResult, SimpleExtra> Invoke(Unit unitVar) {
                StateMonitoring.logStart.Debug("Sent start monitoring message");
                return WAkka.Simple.Actions.Receive.Only<StateCheckResult>(null);
            }
            internal static readonly StateMonitoring.ReceiveCheckResult Instance = new StateMonitoring.ReceiveCheckResult();
        }

        [System.Serializable]
        internal sealed class StartMonitoringAndCheck<a> : FSharpFunc<IActorRef<StateCheckResult>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            public Context<a> ctx;
            public WorkflowErrorType error;
            public FSharpList<InstrumentSettings.StateElement> elements;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StartMonitoringAndCheck(Context<a> ctx, WorkflowErrorType error, FSharpList<InstrumentSettings.StateElement> elements) { this.ctx = ctx; this.error = error; this.elements = elements; }
            /// <summary>
            /// Builds the send-then-receive pair as a simple action and persists it, so
            /// HandleCheckResult works on the value that persistAction produces. self is the reply
            /// target for the one check result.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorRef<StateCheckResult> self) {
                string elemStr = StringModule.Concat(",", ListModule.Map<InstrumentSettings.StateElement, string>(ElementNameForMonitoring.Instance, this.elements));
                StateMonitoring.logStart.Info($"Starting monitoring of: {elemStr}");
                ActionBase<StateCheckResult, SimpleExtra> initRes = bindBase(StateMonitoring.ReceiveCheckResult.Instance, send<StateMonitor.Msg, SimpleExtra>(ctx.bgp, StateMonitor.Msg.NewStartMonitoringAndCheck(this.elements, self)));
                return 
                        bindBase(
                                new HandleCheckResult<a>(ctx, error),
                                persistAction(ctx, initRes)
                        );
            }
        }

        /// <summary>
        /// Dataless marker yielded by the send-confirmation steps StopMonitoringSent,
        /// NotificationStartSent and NotificationStopSent. As with Timeout, every instance is equal
        /// and hashes to 0.
        /// </summary>
        [System.Serializable]
        internal sealed class StageDone : IEquatable<StageDone>, IStructuralEquatable, IComparable<StageDone>, IComparable, IStructuralComparable
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly StageDone _unique_StageDone = new StageDone();
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StageDone() { }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static StageDone Instance {
                [CompilationMappingAttribute(SourceConstructFlags.Value, 0)]
                get { return _unique_StageDone; }
            }
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int Tag {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get { return 0; }
            }
            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal object __DebugDisplay() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StateMonitoring.StageDone, string>>(new PrintfFormat<FSharpFunc<StateMonitoring.StageDone, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            public override string ToString() {
                return TORRETO.DynamoCore.Collection.Printing.show(this);
            }
            public int CompareTo(StateMonitoring.StageDone obj) {
                if (object.ReferenceEquals(this, null)) {
                    if (object.ReferenceEquals(obj, null)) { return 0; }
                    else { return -1; }
                }
                else {
                    if (object.ReferenceEquals(obj, null)) { return 1; }
                    else { return 0; }
                }
            }
            public int CompareTo(object obj) {
                return CompareTo((StateMonitoring.StageDone)obj);
            }
            /// <summary>
            /// comp is not consulted, since there are no fields to compare.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) {
                StateMonitoring.StageDone x = (StateMonitoring.StageDone)obj;
                if (object.ReferenceEquals(this, null)) {
                    if (object.ReferenceEquals(x, null)) { return 0; }
                    else { return -1; }
                }
                else {
                    if (object.ReferenceEquals(x, null)) { return 1; }
                    else { return 0; }
                }
            }
            public int GetHashCode(IEqualityComparer comp) {
                if (object.ReferenceEquals(this, null)) { return 0; }
                else { return 0; }
            }
            public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
            public bool Equals(object obj, IEqualityComparer comp) {
                if (object.ReferenceEquals(this, null)) { return object.ReferenceEquals(obj, null); }
                else {
                    StateMonitoring.StageDone y = obj as StateMonitoring.StageDone;
                    if (y != null) { return true; }
                    else { return false; }
                }
            }
            public bool Equals(StateMonitoring.StageDone obj) {
                if (object.ReferenceEquals(this, null)) { return object.ReferenceEquals(obj, null); }
                else {
                    if (!object.ReferenceEquals(obj, null)) { return true; }
                    else { return false; }
                }
            }
            public sealed override bool Equals(object obj) {
                StateMonitoring.StageDone y = obj as StateMonitoring.StageDone;
                if (y != null) { return Equals(y); }
                else { return false; }
            }
        }

        [System.Serializable]
        internal sealed class StopMonitoringSent : FSharpFunc<Unit, ActionBase<StateMonitoring.StageDone, SimpleExtra>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StopMonitoringSent() { }
            /// <summary>
            /// Runs after StopMonitoring is sent. It logs and yields StageDone, so the persisted
            /// step has a value.
            /// </summary>
            public override ActionBase<StateMonitoring.StageDone, SimpleExtra> Invoke(Unit unitVar) {
                StateMonitoring.logStop.Info("Sent stop message to state monitor");
                return WAkka.Simple.actor.Return<StateMonitoring.StageDone, SimpleExtra>(StateMonitoring.StageDone.Instance);
            }
            internal static readonly StateMonitoring.StopMonitoringSent Instance = new StateMonitoring.StopMonitoringSent();
        }

        [System.Serializable]
        internal sealed partial class ElementNameForStop : FSharpFunc<InstrumentSettings.StateElement, string> {
            /// <summary>
            /// Element-to-text function for the log line written when monitoring of specific
            /// elements stops.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ElementNameForStop() { }
            internal static readonly StateMonitoring.ElementNameForStop Instance = new StateMonitoring.ElementNameForStop();
        }

        [System.Serializable]
        internal sealed class ReturnUnitAfterStop : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnUnitAfterStop() { }
            /// <summary>
            /// Returns unit after stopMonitoringImpl completes.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitVar) {
                return WAkka.EventSourced.actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(unitVar);
            }
            internal static readonly StateMonitoring.ReturnUnitAfterStop Instance = new StateMonitoring.ReturnUnitAfterStop();
        }

        [System.Serializable]
        internal sealed class StopMonitoringElements<a> : FSharpFunc<IActorRef<object>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            public Context<a> ctx;
            public FSharpList<InstrumentSettings.StateElement> elements;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StopMonitoringElements(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements) { this.ctx = ctx; this.elements = elements; }
            /// <summary>
            /// Logs the elements, then delegates to stopMonitoringImpl with
            /// StopMonitoringMsg.Elements for exactly this list.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorRef<object> _) {
                string elemStr = StringModule.Concat(",", ListModule.Map<InstrumentSettings.StateElement, string>(ElementNameForStop.Instance, this.elements));
                StateMonitoring.logStop.Info($"Stopping monitoring of: {elemStr}");
                return bindBase(StateMonitoring.ReturnUnitAfterStop.Instance, stopMonitoringImpl<a>(ctx, StateMonitor.StopMonitoringMsg.NewElements(elements)));
            }
        }

        [System.Serializable]
        internal sealed class ReturnUnitAfterStopAll : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnUnitAfterStopAll() { }
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitVar) {
                return WAkka.EventSourced.actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(unitVar);
            }
            internal static readonly StateMonitoring.ReturnUnitAfterStopAll Instance = new StateMonitoring.ReturnUnitAfterStopAll();
        }

        [System.Serializable]
        internal sealed class StopMonitoringAllElements<a> : FSharpFunc<IActorRef<object>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            public Context<a> ctx;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StopMonitoringAllElements(Context<a> ctx) { this.ctx = ctx; }
            /// <summary>
            /// Like StopMonitoringElements, but with StopMonitoringMsg.All, so there is no element
            /// list to log.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorRef<object> _) {
                StateMonitoring.logStop.Info("Stopping monitoring of all elements");
                return bindBase(StateMonitoring.ReturnUnitAfterStopAll.Instance, stopMonitoringImpl<a>(ctx, StateMonitor.StopMonitoringMsg.All));
            }
        }

        [System.Serializable]
        internal sealed partial class ElementNameForNotification : FSharpFunc<InstrumentSettings.StateElement, string> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ElementNameForNotification() { }
            internal static readonly StateMonitoring.ElementNameForNotification Instance = new StateMonitoring.ElementNameForNotification();
        }

        [System.Serializable]
        internal sealed class ReturnUnitAfterNotificationStart : FSharpFunc<StateMonitoring.StageDone, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnUnitAfterNotificationStart() { }
            /// <summary>
            /// Drops the StageDone from the persisted send and returns unit, written as null.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(StateMonitoring.StageDone stageDone) {
                return WAkka.EventSourced.actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(null);
            }
            internal static readonly StateMonitoring.ReturnUnitAfterNotificationStart Instance = new StateMonitoring.ReturnUnitAfterNotificationStart();
        }

        [System.Serializable]
        internal sealed class NotificationStartSent : FSharpFunc<Unit, ActionBase<StateMonitoring.StageDone, SimpleExtra>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal NotificationStartSent() { }
            /// <summary>
            /// Logs at Debug through log, not logStart, and yields StageDone.
            /// </summary>
            public override ActionBase<StateMonitoring.StageDone, SimpleExtra> Invoke(Unit unitVar) {
                StateMonitoring.log.Debug("Sent start notification message");
                return WAkka.Simple.actor.Return<StateMonitoring.StageDone, SimpleExtra>(StateMonitoring.StageDone.Instance);
            }
            internal static readonly StateMonitoring.NotificationStartSent Instance = new StateMonitoring.NotificationStartSent();
        }

        [System.Serializable]
        internal sealed class StartNotificationElements<a> : FSharpFunc<IActorRef<object>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            public Context<a> ctx;
            public FSharpList<InstrumentSettings.StateElement> elements;
            public IActorRef<StateMonitor.StateBadMsg> resRecv;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StartNotificationElements(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements, IActorRef<StateMonitor.StateBadMsg> resRecv) { this.ctx = ctx; this.elements = elements; this.resRecv = resRecv; }
            /// <summary>
            /// Logs the elements, sends StartNotification with the elements and resRecv to ctx.bgp,
            /// persists that send, and returns unit. resRecv, not this actor, is the receiver for
            /// later StateBadMsg notifications; in startStateMonitoringActor it is the spawned
            /// child.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorRef<object> _) {
                string elemStr = StringModule.Concat(",", ListModule.Map<InstrumentSettings.StateElement, string>(ElementNameForNotification.Instance, this.elements));
                StateMonitoring.log.Info($"Starting notification of: {elemStr}");
                ActionBase<StateMonitoring.StageDone, SimpleExtra> startF = bindBase(StateMonitoring.NotificationStartSent.Instance, send<StateMonitor.Msg, SimpleExtra>(ctx.bgp, StateMonitor.Msg.NewStartNotification(this.elements, this.resRecv)));
                return bindBase(StateMonitoring.ReturnUnitAfterNotificationStart.Instance, persistAction(ctx, startF));
            }
        }

        [System.Serializable]
        internal sealed class NotificationStopSent : FSharpFunc<Unit, ActionBase<StateMonitoring.StageDone, SimpleExtra>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal NotificationStopSent() { }
            /// <summary>
            /// Logs through logStop that the notification stop went out, and yields StageDone.
            /// </summary>
            public override ActionBase<StateMonitoring.StageDone, SimpleExtra> Invoke(Unit unitVar) {
                StateMonitoring.logStop.Info("Sent stop message to state notification");
                return WAkka.Simple.actor.Return<StateMonitoring.StageDone, SimpleExtra>(StateMonitoring.StageDone.Instance);
            }
            internal static readonly StateMonitoring.NotificationStopSent Instance = new StateMonitoring.NotificationStopSent();
        }

        [System.Serializable]
        internal sealed partial class ElementNameForNotificationStop : FSharpFunc<InstrumentSettings.StateElement, string> {
            /// <summary>
            /// Element-to-text function for the log line written when notification of specific
            /// elements stops.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ElementNameForNotificationStop() { }
            internal static readonly StateMonitoring.ElementNameForNotificationStop Instance = new StateMonitoring.ElementNameForNotificationStop();
        }

        [System.Serializable]
        internal sealed class ReturnUnitAfterNotificationStop : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnUnitAfterNotificationStop() { }
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitVar) {
                // Returns unit, written as null, after stopNotificationImpl completes.
                return WAkka.EventSourced.actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(null);
            }
            internal static readonly StateMonitoring.ReturnUnitAfterNotificationStop Instance = new StateMonitoring.ReturnUnitAfterNotificationStop();
        }

        [System.Serializable]
        internal sealed class StopNotificationElements<a> : FSharpFunc<IActorRef<object>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            public Context<a> ctx;
            public FSharpList<InstrumentSettings.StateElement> elements;
            public IActorRef<StateMonitor.StateBadMsg> resRecv;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StopNotificationElements(Context<a> ctx, FSharpList<InstrumentSettings.StateElement> elements, IActorRef<StateMonitor.StateBadMsg> resRecv) { this.ctx = ctx; this.elements = elements; this.resRecv = resRecv; }
            /// <summary>
            /// Logs the elements and delegates to stopNotificationImpl with
            /// StopMonitoringMsg.Elements. The same StopMonitoringMsg type serves both monitoring
            /// and notification stops.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorRef<object> _) {
                string elemStr = StringModule.Concat(",", ListModule.Map<InstrumentSettings.StateElement, string>(ElementNameForNotificationStop.Instance, this.elements));
                StateMonitoring.log.Info($"Stopping notification of: {elemStr}");
                return bindBase(StateMonitoring.ReturnUnitAfterNotificationStop.Instance, stopNotificationImpl<a>(ctx, StateMonitor.StopMonitoringMsg.NewElements(elements), resRecv));
            }
        }

        [System.Serializable]
        internal sealed class ReturnUnitAfterNotificationStopAll : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnUnitAfterNotificationStopAll() { }
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitVar) {
                return WAkka.EventSourced.actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(null);
            }
            internal static readonly StateMonitoring.ReturnUnitAfterNotificationStopAll Instance = new StateMonitoring.ReturnUnitAfterNotificationStopAll();
        }

        [System.Serializable]
        internal sealed class StopNotificationAllElements<a> : FSharpFunc<IActorRef<object>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            public Context<a> ctx;
            public IActorRef<StateMonitor.StateBadMsg> resRecv;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StopNotificationAllElements(Context<a> ctx, IActorRef<StateMonitor.StateBadMsg> resRecv) { this.ctx = ctx; this.resRecv = resRecv; }
            /// <summary>
            /// Sends StopNotification with StopMonitoringMsg.All for resRecv. Its log line reads
            /// the same as the one for stopping all monitoring, but it is written through log.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorRef<object> _) {
                StateMonitoring.log.Info("Stopping monitoring of all elements");
                return bindBase(StateMonitoring.ReturnUnitAfterNotificationStopAll.Instance, stopNotificationImpl<a>(ctx, StateMonitor.StopMonitoringMsg.All, resRecv));
            }
        }

        [System.Serializable]
        internal sealed class ReceiveState : FSharpFunc<Unit, ActionBase<IState, SimpleExtra>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReceiveState() { }
            /// <summary>
            /// Takes the first IState message after GetState has been sent, logging through
            /// logStart.
            /// </summary>
            public override ActionBase<IState, SimpleExtra> Invoke(Unit unitVar) {
                StateMonitoring.logStart.Debug("Sent get state message");
                return WAkka.Simple.Actions.Receive.Only<IState>(null);
            }
            internal static readonly StateMonitoring.ReceiveState Instance = new StateMonitoring.ReceiveState();
        }

        [System.Serializable]
        internal sealed class RequestState<a> : FSharpFunc<IActorRef<IState>, ActionBase<IState, SimpleExtra>> {
            public Context<a> ctx;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal RequestState(Context<a> ctx) { this.ctx = ctx; }
            /// <summary>
            /// Sends GetState with self so that the monitor can reply directly to this actor.
            /// </summary>
            public override ActionBase<IState, SimpleExtra> Invoke(IActorRef<IState> self) {
                StateMonitoring.logStart.Info("Getting state");
                return bindBase(StateMonitoring.ReceiveState.Instance, send<StateMonitor.Msg, SimpleExtra>(ctx.bgp, StateMonitor.Msg.NewGetState(self)));
            }
        }

        [System.Serializable]
        internal sealed class ContinueWaitForBadState<b, c> : FSharpFunc<StateMonitor.StateCheckResult, ActionBase<b, EventSourcedExtra<c>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ContinueWaitForBadState() { }
            /// <summary>
            /// Feeds the persisted value back into waitForBadState, which closes the loop; each
            /// message received adds one more persisted step.
            /// </summary>
            public override ActionBase<b, EventSourcedExtra<c>> Invoke(StateMonitor.StateCheckResult newBadState) {
                return StateMonitoring.waitForBadState<b, c>(newBadState);
            }
            internal static readonly StateMonitoring.ContinueWaitForBadState<b, c> Instance = new StateMonitoring.ContinueWaitForBadState<b, c>();
        }

        [System.Serializable]
        internal sealed class ReturnBadState : FSharpFunc<Unit, ActionBase<StateMonitor.StateCheckResult, SimpleExtra>> {
            public StateMonitor.StateCheckResult badState;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnBadState(StateMonitor.StateCheckResult badState) { this.badState = badState; }
            /// <summary>
            /// Returns the recorded value unchanged after a query has been answered.
            /// </summary>
            public override ActionBase<StateMonitor.StateCheckResult, SimpleExtra> Invoke(Unit unitVar) {
                return WAkka.Simple.actor.Return<StateMonitor.StateCheckResult, SimpleExtra>(badState);
            }
        }

        [System.Serializable]
        internal sealed class HandleBadStateMsg : FSharpFunc<object, ActionBase<StateMonitor.StateCheckResult, SimpleExtra>> {
            public StateMonitor.StateCheckResult badState;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal HandleBadStateMsg(StateMonitor.StateCheckResult badState) { this.badState = badState; }
            /// <summary>
            /// Maps one received message to the next recorded value. A StateBadMsg always gives
            /// StateBad and is logged at Warn. A reply reference typed for StateCheckResult is sent
            /// the current value, which is kept. Any other message leaves the value unchanged.
            /// </summary>
            public override ActionBase<StateMonitor.StateCheckResult, SimpleExtra> Invoke(object msg) {
                if (msg is StateMonitor.StateBadMsg badMsg) {
                    StateMonitoring.log.Warn($"Received bad state message: {badMsg}");
                    return WAkka.Simple.actor.Return<StateMonitor.StateCheckResult, SimpleExtra>(StateMonitor.StateCheckResult.StateBad);
                }
                // A reference arriving as a message is a query, the kind StateMonitoringActor.act
                // is typed to accept. The reply is sent before the unchanged value is returned.
                if (msg is IActorRef<StateMonitor.StateCheckResult> r) {
                    return bindBase(new ReturnBadState(this.badState), send<StateMonitor.StateCheckResult, SimpleExtra>(r, this.badState));
                }
                return WAkka.Simple.actor.Return<StateMonitor.StateCheckResult, SimpleExtra>(this.badState);
            }
        }

        [System.Serializable]
        internal sealed class StartWaitForBadState : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StartWaitForBadState() { }
            /// <summary>
            /// Starts the loop with StateGood, so a child that has never received a StateBadMsg
            /// reports a good state.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitVar) {
                return StateMonitoring.waitForBadState<Unit, NoSnapshotExtra>(StateMonitor.StateCheckResult.StateGood);
            }
            internal static readonly StateMonitoring.StartWaitForBadState Instance = new StateMonitoring.StartWaitForBadState();
        }

        [System.Serializable]
        internal sealed class StartStateMonitoringActorBody<T> : FSharpFunc<IActorRef<StateMonitor.StateBadMsg>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>> {
            public Context<T> ctx;
            public FSharpList<InstrumentSettings.StateElement> elements;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StartStateMonitoringActorBody(Context<T> ctx, FSharpList<InstrumentSettings.StateElement> elements) { this.ctx = ctx; this.elements = elements; }
            /// <summary>
            /// Startup of the spawned child. It registers self with the monitor through
            /// startNotification as the receiver of notifications for the elements, and only after
            /// that send does it enter the wait loop. self is typed for StateBadMsg, the
            /// notification type.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorRef<StateMonitor.StateBadMsg> self) {
                return bindBase(StateMonitoring.StartWaitForBadState.Instance, startNotification<T>(ctx, this.elements, self));
            }
        }

        [System.Serializable]
        internal sealed class ReturnUnitAfterStopActor<b> : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<b>>> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ReturnUnitAfterStopActor() { }
            /// <summary>
            /// Returns unit; it is generic over b so that it fits workflows with any snapshot extra
            /// type.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<b>> Invoke(Unit unitVar) {
                return WAkka.EventSourced.actor.Return<Unit, EventSourcedExtra<b>>(unitVar);
            }
            internal static readonly StateMonitoring.ReturnUnitAfterStopActor<b> Instance = new StateMonitoring.ReturnUnitAfterStopActor<b>();
        }

        [System.Serializable]
        internal sealed partial class StopStateMonitoringActor<b> : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<b>>> {
            /// <summary>
            /// The state-monitoring handle given at construction.
            /// </summary>
            public StateMonitoring.StateMonitoringActor stateMonitoringActor;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StopStateMonitoringActor(StateMonitoring.StateMonitoringActor stateMonitoringActor) { this.stateMonitoringActor = stateMonitoringActor; }
        }
    }
}
