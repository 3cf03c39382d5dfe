/*
 * Defines the message type an Elmish-style actor receives, which has three cases: an internal
 * message, an external message, or notice that an actor stopped. The type supplies structural
 * equality, ordering and hashing that check the case tag first and then the payload. It also holds
 * an equality helper for the Action cases, a `defaultProps` builder, and `start`. `start` rejects
 * `obj` as a message type and packs the init, update, createActor and mapMessage functions into
 * `Components`. It then spawns an untyped actor around `StartUpFunc` and retypes the returned
 * reference to the external message type.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Akkling;
using Akka.Actor;

namespace TORRETO.AkkaUtilities {
    public static partial class ElmishActor {
        internal static bool ActionCaseEquals<internalMsg,externalMsg,createActor>(Action<internalMsg,externalMsg,createActor> @this,Action<internalMsg,externalMsg,createActor> obj,Unit unitVar) {
            switch (@this.Tag) {
            case 1:
            {
                Action<internalMsg,externalMsg,createActor>.Batch elmishActorBatch = ((Action<internalMsg,externalMsg,createActor>.Batch)@this);
                Action<internalMsg,externalMsg,createActor>.Batch elmishActorBatch1 = ((Action<internalMsg,externalMsg,createActor>.Batch)obj);
                // The Batch lists are compared element by element with F# structural equality, so
                // two batches are equal only if they have the same length and the same actions in
                // the same order.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Action<internalMsg,externalMsg,createActor>>>(elmishActorBatch.item, elmishActorBatch1.item);
            }
            case 3:
            {
                Action<internalMsg,externalMsg,createActor>.SendMessage elmishActorSendMessage = ((Action<internalMsg,externalMsg,createActor>.SendMessage)@this);
                Action<internalMsg,externalMsg,createActor>.SendMessage elmishActorSendMessage1 = ((Action<internalMsg,externalMsg,createActor>.SendMessage)obj);
                // `ISendMessage` payloads are compared through generic equality, which defers to
                // the object's own `Equals` implementation.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ISendMessage>(elmishActorSendMessage.item, elmishActorSendMessage1.item);
            }
            case 4:
            {
                Action<internalMsg,externalMsg,createActor>.SendInternalMessageToSelf elmishActorSendInternalMessageToSelf = ((Action<internalMsg,externalMsg,createActor>.SendInternalMessageToSelf)@this);
                Action<internalMsg,externalMsg,createActor>.SendInternalMessageToSelf elmishActorSendInternalMessageToSelf1 = ((Action<internalMsg,externalMsg,createActor>.SendInternalMessageToSelf)obj);
                // The payload is copied into typed locals before the generic comparison; this
                // branch and the external one below follow the same pattern.
                internalMsg intMsg = elmishActorSendInternalMessageToSelf.item;
                internalMsg intMsg1 = elmishActorSendInternalMessageToSelf1.item;
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<internalMsg>(intMsg, intMsg1);
            }
            case 5:
            {
                Action<internalMsg,externalMsg,createActor>.SendExternalMessageToSelf elmishActorSendExternalMessageToSelf = ((Action<internalMsg,externalMsg,createActor>.SendExternalMessageToSelf)@this);
                Action<internalMsg,externalMsg,createActor>.SendExternalMessageToSelf elmishActorSendExternalMessageToSelf1 = ((Action<internalMsg,externalMsg,createActor>.SendExternalMessageToSelf)obj);
                externalMsg extMsg = elmishActorSendExternalMessageToSelf.item;
                externalMsg extMsg1 = elmishActorSendExternalMessageToSelf1.item;
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<externalMsg>(extMsg, extMsg1);
            }
            case 6:
            {
                Action<internalMsg,externalMsg,createActor>.Monitor elmishActorMonitor = ((Action<internalMsg,externalMsg,createActor>.Monitor)@this);
                Action<internalMsg,externalMsg,createActor>.Monitor elmishActorMonitor1 = ((Action<internalMsg,externalMsg,createActor>.Monitor)obj);
                // Monitor and Demonitor compare the actor reference they target, so equality
                // depends on how `IActorRef` defines equality.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef>(elmishActorMonitor.item, elmishActorMonitor1.item);
            }
            case 7:
            {
                Action<internalMsg,externalMsg,createActor>.Demonitor elmishActorDemonitor = ((Action<internalMsg,externalMsg,createActor>.Demonitor)@this);
                Action<internalMsg,externalMsg,createActor>.Demonitor elmishActorDemonitor1 = ((Action<internalMsg,externalMsg,createActor>.Demonitor)obj);
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef>(elmishActorDemonitor.item, elmishActorDemonitor1.item);
            }
            case 11:
            {
                Action<internalMsg,externalMsg,createActor>.StartTimer elmishActorStartTimer = ((Action<internalMsg,externalMsg,createActor>.StartTimer)@this);
                Action<internalMsg,externalMsg,createActor>.StartTimer elmishActorStartTimer1 = ((Action<internalMsg,externalMsg,createActor>.StartTimer)obj);
                // StartTimer compares its three fields in order and stops at the first mismatch.
                // For example, two timers with the same 5-second delay but different messages
                // return false without the optional `TimerId` being examined.
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TimeSpan>(elmishActorStartTimer.item1, elmishActorStartTimer1.item1)) {
                    internalMsg intMsg = elmishActorStartTimer.item2;
                    internalMsg intMsg1 = elmishActorStartTimer1.item2;
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<internalMsg>(intMsg, intMsg1)) {
                        // The optional id compares None equal to None and Some equal to Some only
                        // when the inner `TimerId` values are equal.
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<TimerId>>(elmishActorStartTimer.item3, elmishActorStartTimer1.item3);
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            case 12:
            {
                Action<internalMsg,externalMsg,createActor>.CancelTimer elmishActorCancelTimer = ((Action<internalMsg,externalMsg,createActor>.CancelTimer)@this);
                Action<internalMsg,externalMsg,createActor>.CancelTimer elmishActorCancelTimer1 = ((Action<internalMsg,externalMsg,createActor>.CancelTimer)obj);
                // CancelTimer is equal only when both values name the same `TimerId`.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TimerId>(elmishActorCancelTimer.item, elmishActorCancelTimer1.item);
            }
            case 13:
            {
                Action<internalMsg,externalMsg,createActor>.CreateActor elmishActorCreateActor = ((Action<internalMsg,externalMsg,createActor>.CreateActor)@this);
                Action<internalMsg,externalMsg,createActor>.CreateActor elmishActorCreateActor1 = ((Action<internalMsg,externalMsg,createActor>.CreateActor)obj);
                createActor createActorItem = elmishActorCreateActor.item;
                createActor createActorItem1 = elmishActorCreateActor1.item;
                // The generic `createActor` payload is compared with F# generic equality, so it
                // uses whatever equality that type argument provides.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<createActor>(createActorItem, createActorItem1);
            }
            case 14:
            {
                Action<internalMsg,externalMsg,createActor>.OnStopSendMessage elmishActorOnStopSendMessage = ((Action<internalMsg,externalMsg,createActor>.OnStopSendMessage)@this);
                Action<internalMsg,externalMsg,createActor>.OnStopSendMessage elmishActorOnStopSendMessage1 = ((Action<internalMsg,externalMsg,createActor>.OnStopSendMessage)obj);
                // OnStopSendMessage compares its `ISendMessage` payload in the same way as the
                // SendMessage case.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ISendMessage>(elmishActorOnStopSendMessage.item, elmishActorOnStopSendMessage1.item);
            }
            default:
                // Reached for tags 0, 2, 8, 9, 10 and any other tag not listed above. No payload
                // is examined, so any two actions with one of these tags are equal.
                return true;
            }
        }
        
        /// <summary>
        /// This attribute marks each of the four parameters as a separate curried argument for F#
        /// callers, so F# code can apply them one at a time.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        public static Props<a, b, c, d> defaultProps<a,b,c,d>(IActorRefFactory parent,string name,FSharpFunc<Akkling.ActorRefs.IActorRef<object>,Tuple<a,Action<b,c,d>>> init,FSharpFunc<a,FSharpFunc<Msg<b,c>,Tuple<a,Action<b,c,d>>>> update) {
            // The default function objects are passed for createActor and mapMessage, and `false`
            // for the last flag, which `start` reads as `debugMode`.
            return new Props<a,b,c,d>(parent, name, init, update, NoNewActorsFunc<b,c,d>.Instance, NoMapMessageFunc<b>.Instance, false);
        }
        
        /// <summary>
        /// Validates the message type arguments, builds the component bundle from `props`, and
        /// spawns the actor under `props.parent` with `props.name`. It returns a reference typed to
        /// the external message type.
        /// </summary>
        public static Akkling.ActorRefs.IActorRef<extMsg> start<state,intMsg,extMsg,createActor>(Props<state,intMsg,extMsg,createActor> props) {
            // The check compares `Type` objects exactly, so only `object` itself fails. Any other
            // type, including a class or interface, passes. A failure throws a plain `Exception`
            // before anything is spawned.
            if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(typeof(intMsg), typeof(object))) {
                throw new Exception("internal message type is obj");
            }
            
            if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Type>(typeof(extMsg), typeof(object))) {
                throw new Exception("external message type is obj");
            }
            
            // `Components` carries only the behaviour functions; `parent` and `name` are used
            // solely by the spawn call below.
            Private.Components<state,intMsg,extMsg,createActor> components = new Private.Components<state,intMsg,extMsg,createActor>(props.init, props.update, props.createActor, props.mapMessage);
            IActorRefFactory parent = props.parent;
            string name = props.name;
            // The `persist` field of `Props` is forwarded as the `debugMode` argument of
            // `StartUpFunc`.
            bool debugMode = props.persist;
            // The actor is created with `object` as its message type, with `StartUpFunc` as its
            // behaviour. `Retype` then narrows the returned reference, so callers can only pass
            // `extMsg` values at compile time while the running actor still takes `object`.
            return Spawn.spawn<object>(parent, name, Akkling.Props.Props<object>.Create<Akkling.Actors.FunActor<object>, Akkling.Actors.Actor<object>, object>(new StartUpFunc<state,intMsg,extMsg,createActor>(components, debugMode))).Retype<extMsg>();
        }
        
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract partial class Msg<internalMsg,externalMsg> : IEquatable<Msg<internalMsg,externalMsg>>, IStructuralEquatable, IComparable<Msg<internalMsg,externalMsg>>, IComparable, IStructuralComparable {
            /// <summary>
            /// These constants match the values returned by `Tag`. `CompareTo` subtracts tags, so
            /// ordering by case is Internal, then External, then ActorStopped.
            /// </summary>
            public static class Tags { public const int Internal = 0; public const int External = 1; public const int ActorStopped = 2; }
            /// <summary>
            /// The internal constructor keeps derivation inside this assembly, so outside code can
            /// only obtain the nested case classes through the `New*` factories.
            /// </summary>
            internal Msg() { }
            /// <summary>
            /// Each factory wraps its argument in the matching nested case class; `item` is stored
            /// as given, without any null check.
            /// </summary>
            public static Msg<internalMsg,externalMsg> NewInternal(internalMsg item) {
                return new Msg<internalMsg,externalMsg>.Internal(item);
            }
            
            /// <summary>
            /// Each `Is*` property is a type test, so for any of the three case classes exactly one
            /// of them is true.
            /// </summary>
            public bool IsInternal {
                [DebuggerNonUserCode]
                get {
                    return this is Msg<internalMsg,externalMsg>.Internal;
                }
            }
            public static Msg<internalMsg,externalMsg> NewExternal(externalMsg item) {
                return new Msg<internalMsg,externalMsg>.External(item);
            }
            
            public bool IsExternal {
                [DebuggerNonUserCode]
                get {
                    return this is Msg<internalMsg,externalMsg>.External;
                }
            }
            public static Msg<internalMsg,externalMsg> NewActorStopped(IActorRef item) {
                return new Msg<internalMsg,externalMsg>.ActorStopped(item);
            }
            
            public bool IsActorStopped {
                [DebuggerNonUserCode]
                get {
                    return this is Msg<internalMsg,externalMsg>.ActorStopped;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag {
                [DebuggerNonUserCode]
                get {
                    // The tag is derived from the runtime type, with ActorStopped tested first.
                    // Any instance that is neither ActorStopped nor External reports 0, and every
                    // comparison below then casts it to Internal.
                    if (this is Msg<internalMsg,externalMsg>.ActorStopped) {
                        return 2;
                    }
                    else if (this is Msg<internalMsg,externalMsg>.External) {
                        return 1;
                    }
                    else {
                        return 0;
                    }
                }
            }
            [DebuggerNonUserCode]
            internal object __DebugDisplay() {
                // The debugger display uses the `%+0.8A` structured format, which renders the case
                // name and its payload.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Msg<internalMsg,externalMsg>,string>>(new PrintfFormat<FSharpFunc<Msg<internalMsg,externalMsg>,string>,Unit,string,string,string>("%+0.8A")).Invoke(this);
            }
            
            public override string ToString() {
                // `ToString` uses the `%+A` structured format, so the text shows the case name and
                // its payload.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Msg<internalMsg,externalMsg>,string>>(new PrintfFormat<FSharpFunc<Msg<internalMsg,externalMsg>,string>,Unit,string,string,Msg<internalMsg,externalMsg>>("%+A")).Invoke(this);
            }
            /// <summary>
            /// A null argument returns 1, so a non-null message sorts after null. Different tags
            /// return the difference of their tags; for example, External (1) against ActorStopped
            /// (2) gives -1. Equal tags fall through to comparing the payloads.
            /// </summary>
            public int CompareTo(Msg<internalMsg,externalMsg> obj) {
                if (obj == null) {
                    return 1;
                }
                int num = this.Tag;
                int num1 = obj.Tag;
                if (num != num1) {
                    return num - num1;
                }
                switch (num) {
                case 2:
                {
                    Msg<internalMsg,externalMsg>.ActorStopped elmishActorActorStopped = ((Msg<internalMsg,externalMsg>.ActorStopped)this);
                    Msg<internalMsg,externalMsg>.ActorStopped elmishActorActorStopped1 = ((Msg<internalMsg,externalMsg>.ActorStopped)obj);
                    // Two ActorStopped values are ordered by their actor references through F#
                    // generic comparison.
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef>(LanguagePrimitives.GenericComparer, elmishActorActorStopped.item, elmishActorActorStopped1.item);
                }
                case 1:
                {
                    Msg<internalMsg,externalMsg>.External elmishActorExternal = ((Msg<internalMsg,externalMsg>.External)this);
                    Msg<internalMsg,externalMsg>.External elmishActorExternal1 = ((Msg<internalMsg,externalMsg>.External)obj);
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    externalMsg extMsg = elmishActorExternal.item;
                    externalMsg extMsg1 = elmishActorExternal1.item;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<externalMsg>(genericComparer, extMsg, extMsg1);
                }
                // Tag 0 is handled here, so both operands are cast to Internal and their payloads
                // compared with the generic comparer.
                default:
                {
                    Msg<internalMsg,externalMsg>.Internal ___internal = ((Msg<internalMsg,externalMsg>.Internal)this);
                    Msg<internalMsg,externalMsg>.Internal ___internal1 = ((Msg<internalMsg,externalMsg>.Internal)obj);
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    internalMsg intMsg = ___internal.item;
                    internalMsg intMsg1 = ___internal1.item;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<internalMsg>(genericComparer, intMsg, intMsg1);
                }
                }
            }
            /// <summary>
            /// A null argument casts to null and returns 1. A non-null object that is not a `Msg`
            /// of the same type arguments makes the cast throw `InvalidCastException`.
            /// </summary>
            public int CompareTo(object obj) {
                return CompareTo((Msg<internalMsg,externalMsg>)obj);
            }
            /// <summary>
            /// Follows the same tag-then-payload order as `CompareTo(Msg)`, but passes the caller's
            /// comparer into each payload comparison, so a custom comparer reaches nested values.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) {
                Msg<internalMsg,externalMsg> objMsg = ((Msg<internalMsg,externalMsg>)obj);
                if (objMsg == null) {
                    return 1;
                }
                int num = this.Tag;
                int num1 = objMsg.Tag;
                if (num != num1) {
                    return num - num1;
                }
                switch (num) {
                case 2:
                {
                    Msg<internalMsg,externalMsg>.ActorStopped elmishActorActorStopped = ((Msg<internalMsg,externalMsg>.ActorStopped)this);
                    Msg<internalMsg,externalMsg>.ActorStopped elmishActorActorStopped1 = ((Msg<internalMsg,externalMsg>.ActorStopped)objMsg);
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef>(comp, elmishActorActorStopped.item, elmishActorActorStopped1.item);
                }
                case 1:
                {
                    Msg<internalMsg,externalMsg>.External elmishActorExternal = ((Msg<internalMsg,externalMsg>.External)this);
                    Msg<internalMsg,externalMsg>.External elmishActorExternal1 = ((Msg<internalMsg,externalMsg>.External)objMsg);
                    externalMsg extMsg = elmishActorExternal.item;
                    externalMsg extMsg1 = elmishActorExternal1.item;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<externalMsg>(comp, extMsg, extMsg1);
                }
                default:
                {
                    Msg<internalMsg,externalMsg>.Internal ___internal = ((Msg<internalMsg,externalMsg>.Internal)this);
                    Msg<internalMsg,externalMsg>.Internal ___internal1 = ((Msg<internalMsg,externalMsg>.Internal)objMsg);
                    internalMsg intMsg = ___internal.item;
                    internalMsg intMsg1 = ___internal1.item;
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<internalMsg>(comp, intMsg, intMsg1);
                }
                }
            }
            /// <summary>
            /// The hash is the sum of a fixed constant, the payload hash and `(tag &lt;&lt; 6) +
            /// (tag &gt;&gt; 2)`. The tag term is 0 for Internal, 64 for External and 128 for
            /// ActorStopped, so the same payload hashes differently in different cases. Overflow
            /// wraps in C#'s default unchecked context.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                int num;
                switch (this.Tag) {
                case 2:
                {
                    Msg<internalMsg,externalMsg>.ActorStopped elmishActorActorStopped = ((Msg<internalMsg,externalMsg>.ActorStopped)this);
                    num = 2;
                    // For ActorStopped, the hash of the actor reference is taken through the
                    // comparer supplied by the caller.
                    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef>(comp, elmishActorActorStopped.item) + ((num << 6) + (num >> 2)));
                }
                case 1:
                {
                    Msg<internalMsg,externalMsg>.External elmishActorExternal = ((Msg<internalMsg,externalMsg>.External)this);
                    num = 1;
                    int num1 = -1640531527;
                    externalMsg extMsg = elmishActorExternal.item;
                    return num1 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<externalMsg>(comp, extMsg) + ((num << 6) + (num >> 2)));
                }
                default:
                {
                    Msg<internalMsg,externalMsg>.Internal ___internal = ((Msg<internalMsg,externalMsg>.Internal)this);
                    num = 0;
                    int num1 = -1640531527;
                    internalMsg intMsg = ___internal.item;
                    return num1 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<internalMsg>(comp, intMsg) + ((num << 6) + (num >> 2)));
                }
                }
            }
            /// <summary>
            /// Uses the same F# generic equality comparer that backs `Equals(Msg)`, so equal
            /// messages get equal hash codes. The method is sealed so the case classes cannot
            /// override it.
            /// </summary>
            public sealed override int GetHashCode() {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Unlike `CompareTo(object)`, this uses an `as` cast, so a null argument or an object
            /// of another type returns false instead of throwing.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) {
                Msg<internalMsg,externalMsg> objMsg = obj as Msg<internalMsg,externalMsg>;
                if (objMsg == null) {
                    return false;
                }
                int num = this.Tag;
                int num1 = objMsg.Tag;
                // A different tag means a different case, so the messages are unequal without the
                // payloads being read.
                if (num != num1) {
                    return false;
                }
                switch (num) {
                case 2:
                {
                    Msg<internalMsg,externalMsg>.ActorStopped elmishActorActorStopped = ((Msg<internalMsg,externalMsg>.ActorStopped)this);
                    Msg<internalMsg,externalMsg>.ActorStopped elmishActorActorStopped1 = ((Msg<internalMsg,externalMsg>.ActorStopped)objMsg);
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef>(comp, elmishActorActorStopped.item, elmishActorActorStopped1.item);
                }
                case 1:
                {
                    Msg<internalMsg,externalMsg>.External elmishActorExternal = ((Msg<internalMsg,externalMsg>.External)this);
                    Msg<internalMsg,externalMsg>.External elmishActorExternal1 = ((Msg<internalMsg,externalMsg>.External)objMsg);
                    externalMsg extMsg = elmishActorExternal.item;
                    externalMsg extMsg1 = elmishActorExternal1.item;
                    // External payloads are compared with the caller's `IEqualityComparer`, and
                    // Internal payloads below in the same way.
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<externalMsg>(comp, extMsg, extMsg1);
                }
                default:
                {
                    Msg<internalMsg,externalMsg>.Internal ___internal = ((Msg<internalMsg,externalMsg>.Internal)this);
                    Msg<internalMsg,externalMsg>.Internal ___internal1 = ((Msg<internalMsg,externalMsg>.Internal)objMsg);
                    internalMsg intMsg = ___internal.item;
                    internalMsg intMsg1 = ___internal1.item;
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<internalMsg>(comp, intMsg, intMsg1);
                }
                }
            }
            /// <summary>
            /// Typed equality: null returns false, and a tag mismatch returns false. Otherwise the
            /// payloads are compared with F# equivalence-relation equality instead of a
            /// caller-supplied comparer.
            /// </summary>
            public bool Equals(Msg<internalMsg,externalMsg> obj) {
                if (obj == null) {
                    return false;
                }
                int num = this.Tag;
                int num1 = obj.Tag;
                if (num != num1) {
                    return false;
                }
                switch (num) {
                case 2:
                {
                    Msg<internalMsg,externalMsg>.ActorStopped elmishActorActorStopped = ((Msg<internalMsg,externalMsg>.ActorStopped)this);
                    Msg<internalMsg,externalMsg>.ActorStopped elmishActorActorStopped1 = ((Msg<internalMsg,externalMsg>.ActorStopped)obj);
                    // ActorStopped messages are equal exactly when their `IActorRef` payloads are
                    // equal under generic equality.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef>(elmishActorActorStopped.item, elmishActorActorStopped1.item);
                }
                case 1:
                {
                    Msg<internalMsg,externalMsg>.External elmishActorExternal = ((Msg<internalMsg,externalMsg>.External)this);
                    Msg<internalMsg,externalMsg>.External elmishActorExternal1 = ((Msg<internalMsg,externalMsg>.External)obj);
                    externalMsg extMsg = elmishActorExternal.item;
                    externalMsg extMsg1 = elmishActorExternal1.item;
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<externalMsg>(extMsg, extMsg1);
                }
                default:
                {
                    Msg<internalMsg,externalMsg>.Internal ___internal = ((Msg<internalMsg,externalMsg>.Internal)this);
                    Msg<internalMsg,externalMsg>.Internal ___internal1 = ((Msg<internalMsg,externalMsg>.Internal)obj);
                    internalMsg intMsg = ___internal.item;
                    internalMsg intMsg1 = ___internal1.item;
                    // The Internal case has tag 0 and compares its `internalMsg` payloads with the
                    // same generic equality used for External.
                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<internalMsg>(intMsg, intMsg1);
                }
                }
            }
        }
    }
}
