/*
 * Checks instrument state snapshots against expected state elements and starts child actors that
 * wait for those elements, using Akkling actors over Akka.NET. StateMonitorStart is the start
 * function of an event-sourced actor: it watches the actor that receives bad-state messages, then
 * enters receiveLoop with no elements, a waiting-for-initial-state status and no waiters.
 * checkElement sends each monitoring or notification element to checkStateElement, which picks a
 * sub-state getter by the element's tag. checkState then compares the projected value with the
 * expected one and yields a StateBadMsg when they differ. startWaiter spawns one waiter actor per
 * request, and WaiterMsg is the union of Update, Timeout and StopWaiting messages those waiters
 * receive, with structural equality and hashing.
 */
using Akka.Actor;
using static Akkling.ActorRefs;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using IState = TORRETO.DynamoCore.Instrument.State.State.IState;
using InstrumentState = TORRETO.DynamoCore.Instrument.State.State;

namespace TORRETO{
    namespace DynamoCore{
        namespace Collection{
            /* Actor for waiting for a state.  */
            internal static partial class StateMonitor{
                internal sealed partial class WaiterPredicate: FSharpFunc<IActorRef<Private.WaiterMsg>, bool>{
                    /// <summary>
                    /// Returns false only for the waiter whose untyped actor ref equals the one
                    /// held in act, and true for every other waiter, so filtering a waiter list
                    /// with it keeps all waiters but that one. Both sides are unwrapped from
                    /// TypedActorRef first because w is typed for WaiterMsg and act for
                    /// StateBadMsg, so only the untyped refs can be compared.
                    /// </summary>
                    public override bool Invoke(IActorRef<Private.WaiterMsg> w){
                        // The cast throws InvalidCastException if w is any IActorRef<T>
                        // implementation other than TypedActorRef.
                        IActorRef waiterRef =
                            ((TypedActorRef<Private.WaiterMsg>)w)
                                .Underlying;

                        // act must also be a TypedActorRef, or this cast throws before any
                        // comparison happens.
                        IActorRef recipientRef =
                            ((TypedActorRef<StateBadMsg>)act)
                                .Underlying;

                        // F# generic equality defers to the refs' own Equals, so two different ref
                        // objects for the same actor still count as equal if that Equals says so.
                        return !LanguagePrimitives.HashCompare
                                    .GenericEqualityIntrinsic<IActorRef>(waiterRef, recipientRef);

                    }
                }

                [Serializable]
                internal sealed partial class StateMonitorReceive: FSharpFunc<object, Akkling.Actors.Effect<object>>{
                    /// <summary>
                    /// The fields capture the arguments of one receive step so the function object
                    /// can carry them from message to message. parent, name, recv and log match the
                    /// fields of StateMonitorStart, ctx is the event-sourced actor context, and
                    /// state is the MonitorState in force for this step.
                    /// </summary>
                    public IActorRefFactory parent;

                    public string name;

                    public IActorRef<StateBadMsg> recv;

                    public Logger log;

                    public Eventsourced<object> ctx;

                    public Private.MonitorState state;

                    /// <summary>
                    /// Only stores the captured values. Nothing is checked, so null arguments are
                    /// kept as given.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal StateMonitorReceive(IActorRefFactory parent, string name, IActorRef<StateBadMsg> recv, Logger log, Eventsourced<object> ctx, Private.MonitorState state){
                        this.parent = parent;
                        this.name = name;
                        this.recv = recv;
                        this.log = log;
                        this.ctx = ctx;
                        this.state = state;
                    }
                }

                /// <summary>
                /// Start function of the monitor actor: Akkling invokes it once with the actor
                /// context, and the Effect it returns becomes the actor's first behaviour. It holds
                /// the four values receiveLoop needs besides the context and the state.
                /// </summary>
                [Serializable]
                internal sealed class StateMonitorStart: FSharpFunc<Eventsourced<object>, Akkling.Actors.Effect<object>>{
                    public IActorRefFactory parent;

                    public string name;

                    public IActorRef<StateBadMsg> recv;

                    public Logger log;

                    [DebuggerNonUserCode]
                    internal StateMonitorStart(IActorRefFactory parent, string name, IActorRef<StateBadMsg> recv, Logger log){
                        this.parent = parent;
                        this.name = name;
                        this.recv = recv;
                        this.log = log;
                    }

                    /// <summary>
                    /// Watching recv before entering the loop means the actor is sent a Terminated
                    /// message when the recipient of StateBadMsg stops. The initial MonitorState
                    /// has an empty element list, waits for the first instrument state with an
                    /// empty list of IState refs, and has an empty waiter list.
                    /// </summary>
                    public override Akkling.Actors.Effect<object> Invoke(Eventsourced<object> ctx){
                        // Watch takes the untyped ref, so the typed wrapper is unwrapped here. The
                        // cast throws if recv is not a TypedActorRef.
                        IActorRef recipientRef =
                            ((TypedActorRef<StateBadMsg>)recv)
                                .Underlying;

                        ctx.Watch(recipientRef);
                        // The returned Effect is the actor's behaviour from now on, so later
                        // messages are handled by whatever receiveLoop builds from these values.
                        return receiveLoop(
                                        parent,
                                        name,
                                        recv,
                                        log,
                                        ctx,
                                        new Private.MonitorState(
                                            FSharpList<Private.ElementType>.Empty,
                                            Private.StateOption
                                                .NewWaitingForInitialState(
                                                    FSharpList<IActorRef<IState>>.Empty),
                                            FSharpList<IActorRef<Private.WaiterMsg>>.Empty));
                    }
                }

                [Microsoft.FSharp.Core.AutoOpen]
                internal static partial class Private{
                    /* checks the correctness of a sub state against the expected state element */
                    internal static FSharpOption<StateBadMsg>
                    checkState<TState,TSubState>(TState state, InstrumentSettings.StateElement expected,
                    FSharpFunc<TState,FSharpOption<TSubState>> subState, FSharpFunc<TSubState,InstrumentSettings.StateElement> actual){
                        // Projects a sub state out of the full state and compares it with
                        // expected. If subState returns None, there is nothing to check and the
                        // result is None, so a missing sub state counts as good. Otherwise actual
                        // turns the sub state into a StateElement. Any structural difference
                        // yields Some StateBadMsg holding both elements: with expected E and
                        // projected A where A differs from E, the result is Some(StateBadMsg(E,
                        // A)); if the projection gives E, the result is None.
                        FSharpOption<TSubState>
                            subStateValue = subState.Invoke(state);

                        // F# represents None as null, so this null test is the None test.
                        if(subStateValue is not null){
                            TSubState
                                value = subStateValue.Value;

                            InstrumentSettings.StateElement
                                actualElement =
                                    actual.Invoke(value);

                            // GenericEqualityComparer gives F# structural equality, so union
                            // values with equal fields match even when they are different
                            // instances.
                            return
                                !actualElement.Equals(expected, LanguagePrimitives.GenericEqualityComparer)
                                    ? new FSharpOption<StateBadMsg>(new StateBadMsg(expected, actualElement))
                                    : null;

                        }

                        else{
                            return
                                null;

                        }
                    }

                    /// <summary>
                    /// Uses the union tag of elem to choose which sub state to extract and which
                    /// projection turns it into a StateElement; checkState does the comparison
                    /// itself. Several tags share one getter and differ only in the projection:
                    /// tags 3 to 5 read the attenuation state, 6 to 8 and 15 the laser state, 9 to
                    /// 11 the temperature state, 2 and 18 the cuvette state, 17 and 19 the
                    /// pressurization state, and 21 and 22 the stage state.
                    /// </summary>
                    internal static FSharpOption<StateBadMsg>
                    checkStateElement(IState state, InstrumentSettings.StateElement elem){
                        switch(elem.Tag){
                            case 0:
                            // Tag 0 and every tag outside 0 to 22 both run the door-state check,
                            // so a StateElement case with no branch of its own is compared against
                            // the door state.
                            default:
                                return checkState<IState, InstrumentState.IDoorState>(
                                        state, elem, InstrumentState.getDoorState, DoorClosedElement.Instance);

                            case 1:
                                return checkState<IState, InstrumentState.IMotorDoorState>(
                                        state, elem, InstrumentState.getMotorDoorState, MotorDoorClosedElement.Instance);

                            case 2:
                                return checkState<IState, InstrumentState.ICuvetteState>(
                                        state, elem, InstrumentState.getCuvetteState, aki.bnu);

                            case 3:
                                return checkState<IState, InstrumentState.IAttenuationState>(
                                        state, elem, InstrumentState.getAttenuationState, akj.bnv);

                            case 4:
                                return checkState<IState, InstrumentState.IAttenuationState>(
                                        state, elem, InstrumentState.getAttenuationState, akk.bnw);

                            case 5:
                                return checkState<IState, InstrumentState.IAttenuationState>(
                                        state, elem, InstrumentState.getAttenuationState, akl.bnx);

                            case 6:
                                return checkState<IState, InstrumentState.ILaserState>(
                                        state, elem, InstrumentState.getLaserState, akm.bny);

                            case 7:
                                return checkState<IState, InstrumentState.ILaserState>(
                                        state, elem, InstrumentState.getLaserState, akn.bnz);

                            case 8:
                                return checkState<IState, InstrumentState.ILaserState>(
                                        state, elem, InstrumentState.getLaserState, ako.boa);

                            case 9:
                                return checkState<IState, InstrumentState.ITemperatureState>(
                                        state, elem, InstrumentState.getTemperatureState, akp.bob);

                            case 10:
                                return checkState<IState, InstrumentState.ITemperatureState>(
                                        state, elem, InstrumentState.getTemperatureState, akq.boc);

                            case 11:
                                return checkState<IState, InstrumentState.ITemperatureState>(
                                        state, elem, InstrumentState.getTemperatureState, akr.bod);

                            case 12:
                                return checkState<IState, InstrumentState.ICorrelatorState>(
                                        state, elem, InstrumentState.getCorrelatorState, aks.boe);

                            case 13:
                                return checkState<IState, InstrumentState.IOpticalFiberState>(
                                        state, elem, InstrumentState.getOpticalFiberState, akt.bof);

                            case 14:
                                return checkState<IState, InstrumentState.IAlarmOutSwitchState>(
                                        state, elem, InstrumentState.getAlarmOutSwitchState, aku.bog);

                            case 15:
                                return checkState<IState, InstrumentState.ILaserState>(
                                        state, elem, InstrumentState.getLaserState, akv.boh);

                            case 16:
                                return checkState<IState, InstrumentState.IDlsAngleState>(
                                        state, elem, InstrumentState.getDlsAngleState, akw.boi);

                            case 17:
                                return checkState<IState, InstrumentState.IPressurizationState>(
                                        state, elem, InstrumentState.getPressurizationState, aky.bok);

                            case 18:
                                return checkState<IState, InstrumentState.ICuvetteState>(
                                        state, elem, InstrumentState.getCuvetteState, akx.boj);

                            case 19:
                                return checkState<IState, InstrumentState.IPressurizationState>(
                                        state, elem, InstrumentState.getPressurizationState, akz.bol);

                            case 20:
                                return checkState<IState, InstrumentState.IElsDetectorState>(
                                        state, elem, InstrumentState.getElsDetectorState, ala.bom);

                            case 21:
                                return checkState<IState, InstrumentState.IStageState>(
                                        state, elem, InstrumentState.getStageState, alb.bon);

                            case 22:
                                return checkState<IState, InstrumentState.IStageState>(
                                        state, elem, InstrumentState.getStageState, alc.boo);

                        }
                    }

                    /// <summary>
                    /// Classifies one element against a state snapshot. A monitoring element that
                    /// does not match becomes MonitorStateIsBad. A notification element that does
                    /// not match becomes NotificationStateIsBad, which also carries the
                    /// notification itself. A match, or a missing sub state, becomes StateIsGood.
                    /// </summary>
                    internal static ElementCheckResult
                    checkElement(IState state, ElementType element){
                        // Every element that is not a notification is cast to MonitoringElement,
                        // so an ElementType of any other case would throw InvalidCastException
                        // here.
                        if(element is not ElementType.NotificationElement){
                            ElementType.MonitoringElement
                                monitoringElement =
                                    (ElementType.MonitoringElement)element;

                            // item is the expected StateElement stored directly in the monitoring
                            // case.
                            FSharpOption<StateBadMsg>
                                badState =
                                    checkStateElement(state, monitoringElement.item);

                            // The option is built and then unwrapped straight away, so the net
                            // effect is a plain choice between the bad result and StateIsGood.
                            FSharpOption<ElementCheckResult>
                                result = badState is not null
                                        ? new FSharpOption<ElementCheckResult>
                                            (ElementCheckResult
                                                .NewMonitorStateIsBad(badState.Value))
                                        : null;

                            return
                                result == null
                                    ? ElementCheckResult.StateIsGood
                                    : result.Value;

                        }

                        ElementType.NotificationElement
                            notificationElement =
                                (ElementType.NotificationElement)element;

                        NotificationElement notification = notificationElement.item;

                        // For notifications the expected element sits in the notification's state
                        // field rather than directly in the union case.
                        FSharpOption<StateBadMsg>
                            notificationBadState =
                                checkStateElement(state, notification.state);

                        // The whole notification is stored next to the StateBadMsg, so the result
                        // names both the mismatch and the notification it belongs to.
                        FSharpOption<ElementCheckResult>
                            notificationResult = notificationBadState is not null
                                    ? new FSharpOption<ElementCheckResult>
                                        (ElementCheckResult
                                            .NewNotificationStateIsBad(notificationBadState.Value,
                                                                       notification))
                                    : null;

                        return
                            notificationResult == null
                                ? ElementCheckResult.StateIsGood
                                : notificationResult.Value;

                    }

                    /// <summary>
                    /// Returns a new list holding the elements of elems for which the ald
                    /// predicate, built around elemToRemove, returns true. elems itself is not
                    /// changed, since F# lists are immutable, and an empty input gives an empty
                    /// list.
                    /// </summary>
                    internal static FSharpList<ElementType>
                    removeElem(FSharpList<ElementType> elems, ElementType elemToRemove){
                        return
                            ListModule
                                .Filter<
                                    ElementType>(
                                    new ald(elemToRemove), elems);

                    }

                    /// <summary>
                    /// Turns each element into text through ale.bop and joins the pieces with a
                    /// comma and a space, so texts a, b and c give "a, b, c". An empty list gives
                    /// an empty result.
                    /// </summary>
                    internal static string printElems(FSharpList<ElementType> elements){
                        return
                            StringModule
                                .Concat(
                                    ", ",
                                    SeqModule
                                        .Map<
                                            ElementType,string>(
                                            ale.bop,
                                            elements));

                    }

                    /* waiter function */
                    internal static
                    FSharpFunc<WaiterMsg, Akkling.Actors.Effect<WaiterMsg>>
                    waiter(int index, FSharpList<ElementType> elements,
                    IActorRef<StateWaitResult> recv, Logger log,
                    FSharpOption<ICancelable> cancel, FSharpList<ElementType> badElems)
                        => new alg(index, elements, recv,
                                             log, cancel, badElems);

                    /* Start a state waiter. */
                    internal static IActorRef<WaiterMsg>
                    startWaiter(IActorRefFactory parent, string name, int index,
                                FSharpList<ElementType> elements, FSharpOption<TimeSpan> timeout,
                                IActorRef<StateWaitResult> recv){
                        // Spawns one waiter actor as a child of parent and returns its typed ref.
                        // The child's name is recv's actor name, then -state-wait-, then index, so
                        // a recipient named client with index 3 gives client-state-wait-3. Akka
                        // rejects a second child of the same name under one parent, so index must
                        // differ between live waiters for one recipient. The name argument is not
                        // part of the actor name; it goes to alh together with index, elements,
                        // timeout and recv, and alh builds the actor's behaviour.
                        return
                            Akkling.Spawn
                                .spawn<
                                    WaiterMsg>(
                                    parent,
                                    PrintfModule
                                        .PrintFormatToStringThen<string>(
                                            new PrintfFormat<string,Unit,string,string,Tuple<string,int>>(
                                                "%P()-state-wait-%P()",
                                                new object[]{
                                                    recv.Path.Name,
                                                    index},
                                                null)),
                                    Akkling.Props.Props<WaiterMsg>
                                        .Create<
                                            Akkling.Actors.FunActor<WaiterMsg>,
                                            Akkling.Actors.Actor<WaiterMsg>,
                                            WaiterMsg>(new alh(name, index, elements, timeout, recv)));
                    }

                    /* The message a waiter would receive. */
                    [Serializable]
                    [DebuggerDisplay("{__DebugDisplay(),nq}")]
                    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
                    internal abstract partial class WaiterMsg: IEquatable<WaiterMsg>, IStructuralEquatable{
                        [Serializable]
                        [DebuggerDisplay("{__DebugDisplay(),nq}")]
                        internal partial class Update: WaiterMsg{
                            /// <summary>
                            /// The state snapshot this message delivers. It is readonly, so an
                            /// Update cannot change once built.
                            /// </summary>
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            internal readonly IState item;

                            [DebuggerNonUserCode]
                            internal Update(IState item){
                                this.item = item;
                            }
                        }

                        /// <summary>
                        /// Timeout and StopWaiting carry no data, so each has one shared instance,
                        /// and every Timeout message is this same object.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        internal static readonly WaiterMsg _unique_Timeout =
                            new _Timeout();

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        internal static readonly WaiterMsg _unique_StopWaiting =
                            new _StopWaiting();

                        [DebuggerNonUserCode]
                        internal WaiterMsg(){
                        }

                        /// <summary>
                        /// Each call allocates a new Update; unlike the two cases without data,
                        /// updates are never shared.
                        /// </summary>
                        internal static WaiterMsg
                        NewUpdate(IState item){
                            return
                                new Update(
                                    item);

                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        [DebuggerNonUserCode]
                        internal bool IsUpdate{

                            [DebuggerNonUserCode]
                            get{
                                return this is Update;

                            }
                        }

                        /// <summary>
                        /// Returns the shared instance, so two Timeout values are also equal by
                        /// reference.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        [DebuggerNonUserCode]
                        internal static WaiterMsg Timeout{

                            get{
                                return _unique_Timeout;

                            }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        [DebuggerNonUserCode]
                        internal bool IsTimeout{

                            [DebuggerNonUserCode]
                            get{
                                return this is _Timeout;

                            }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        [DebuggerNonUserCode]
                        internal static WaiterMsg StopWaiting{

                            get{
                                return _unique_StopWaiting;

                            }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        [DebuggerNonUserCode]
                        internal bool IsStopWaiting{
                            [DebuggerNonUserCode]
                            get{
                                return this is _StopWaiting;
                            }
                        }

                        /// <summary>
                        /// Case number: Update is 0, Timeout 1 and StopWaiting 2. Anything that is
                        /// neither of the last two counts as 0, which is why the equality and hash
                        /// code below treat tag 0 as Update.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        [DebuggerNonUserCode]
                        internal int Tag{
                            [DebuggerNonUserCode]
                            get{
                                return this is _StopWaiting
                                            ? 2
                                            : this is _Timeout
                                                ? 1
                                                : 0;
                            }
                        }

                        /// <summary>
                        /// Debugger text built with F# %+0.8A structured formatting; the nq flag on
                        /// the DebuggerDisplay attribute shows it without quotes.
                        /// </summary>
                        [SpecialName]
                        [DebuggerNonUserCode]
                        internal object __DebugDisplay(){
                            return
                                ExtraTopLevelOperators
                                    .PrintFormatToString<FSharpFunc<WaiterMsg, string>>(
                                        new PrintfFormat<FSharpFunc<WaiterMsg,string>,Unit,string,string,string>
                                            ("%+0.8A"))
                                    .Invoke(this);
                        }

                        /// <summary>
                        /// ToString goes through Printing.show rather than the %A format used for
                        /// the debugger, so the two texts need not match.
                        /// </summary>
                        public override string ToString(){
                            return
                                TORRETO.DynamoCore.Collection.Printing.show(this);
                        }

                        /// <summary>
                        /// Hash under a comparer chosen by the caller. For an Update the seed is 0,
                        /// so both shift terms are 0 and the result is -1640531527 plus the item's
                        /// hash, wrapping on overflow in an unchecked context; an item hash of
                        /// 1640531527 gives 0. Timeout hashes to 1 and StopWaiting to 2, their
                        /// tags, so messages that Equals treats as equal get equal hashes.
                        /// </summary>
                        public int GetHashCode(IEqualityComparer comp){
                            if(this != null){
                                int combinedHash =
                                    0;

                                if(this is Update){
                                    Update matchValue =
                                        (Update)this;

                                    combinedHash =
                                        -1640531527 +
                                            (LanguagePrimitives.HashCompare
                                                .GenericHashWithComparerIntrinsic<IState>(
                                                    comp,
                                                    matchValue.item) +
                                                ((combinedHash << 6) + (combinedHash >> 2)));

                                    return combinedHash;
                                }

                                return this is _StopWaiting
                                            ? 2
                                            : this is _Timeout
                                                ? 1
                                                : 0;
                            }

                            return 0;
                        }

                        /// <summary>
                        /// The parameterless hash uses the F# generic equality comparer, so equal
                        /// messages hash alike when stored in ordinary dictionaries and sets.
                        /// </summary>
                        public sealed override int GetHashCode(){
                            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                        }

                        /// <summary>
                        /// Structural equality under comp: the tags must match, and for two Updates
                        /// the items must also be equal under comp. Timeout and StopWaiting equal
                        /// any message of the same case. An obj that is not a WaiterMsg gives
                        /// false.
                        /// </summary>
                        public bool Equals(object obj, IEqualityComparer comp){
                            if(this != null){
                                WaiterMsg un = obj as WaiterMsg;

                                if(un != null){
                                    int thisTag =
                                        this is _StopWaiting
                                            ? 2
                                            : this is _Timeout
                                                ? 1
                                                : 0;

                                    int objTag =
                                        un is _StopWaiting
                                            ? 2
                                            : un is _Timeout
                                                ? 1
                                                : 0;

                                    // When this is an Update and the tags match, un also has tag 0
                                    // and is cast to Update. The cast holds only while Update is
                                    // the one case with tag 0.
                                    return
                                        thisTag ==
                                            objTag &&
                                            (this is not Update
                                                ? true
                                                : LanguagePrimitives.HashCompare
                                                    .GenericEqualityWithComparerIntrinsic<IState>(
                                                        comp,
                                                        ((Update)this).item,
                                                        ((Update)un).item));

                                }

                                return false;
                            }

                            return obj is null;
                        }

                        /// <summary>
                        /// Same test of tag and then item as above, but the items are compared with
                        /// F# ER equality, under which NaN equals NaN, instead of with a comparer
                        /// supplied by the caller.
                        /// </summary>
                        public bool Equals(WaiterMsg obj){
                            if(this != null){
                                if(obj != null){
                                    int thisTag =
                                        this is _StopWaiting
                                            ? 2
                                            : this is _Timeout
                                                ? 1
                                                : 0;

                                    int objTag =
                                        obj is _StopWaiting
                                            ? 2
                                            : obj is _Timeout
                                                ? 1
                                                : 0;

                                    return
                                        thisTag ==
                                            objTag &&
                                            (this is not Update
                                                ? true
                                                : LanguagePrimitives.HashCompare
                                                    .GenericEqualityERIntrinsic<IState>(
                                                        ((Update)this).item,
                                                        ((Update)obj).item));

                                }

                                return false;
                            }

                            return obj is null;
                        }

                        /// <summary>
                        /// A null argument, or one that is not a WaiterMsg, gives false; anything
                        /// else goes through Equals(WaiterMsg).
                        /// </summary>
                        public sealed override bool Equals(object obj){
                            WaiterMsg un = obj as WaiterMsg;

                            return un is not null && Equals(un);
                        }
                    }
                }
            }
        }
    }
}
