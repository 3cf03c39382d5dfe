/*
 * Defines the values an Elmish-style actor works with: a message wrapper whose cases carry an
 * internal message, an external message or the reference of an actor that stopped; a timer
 * identity compared by reference; a record that pairs a typed Akkling receiver with a message and
 * tells it when ISendMessage.Send is called; and an action union tagged by integer.
 * SendMessageImpl is built with both fields and then only read, so its equality, ordering and hash
 * all come from receiver and message. Action cases without payload share one cached instance per
 * generic instantiation. Cases with payload are made by New* factories, and each Is* property
 * checks the stored tag against that case's number.
 */
using System;
using System.Collections;
using Akka.Actor;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;

namespace TORRETO.AkkaUtilities
{
    public static partial class ElmishActor
    {
        public abstract partial class Msg<internalMsg, externalMsg>
            : IEquatable<Msg<internalMsg, externalMsg>>,
                IStructuralEquatable,
                IComparable<Msg<internalMsg, externalMsg>>,
                IComparable,
                IStructuralComparable
        {
            /// <summary>
            /// Case wrapping a message of the internalMsg type; the item is set once in the
            /// constructor and afterwards only read through Item.
            /// </summary>
            [Serializable]
            public class Internal : Msg<internalMsg, externalMsg>
            {
                /// <summary>
                /// Readonly payload; because the constructor is internal, outside code can read the
                /// payload but cannot build the case directly.
                /// </summary>
                internal readonly internalMsg item;

                /// <summary>
                /// Asks trimming tools to keep the fields and properties of Msg&lt;,&gt; whenever
                /// this constructor is kept, so members reached by reflection survive trimming.
                /// </summary>
                [System.Diagnostics.CodeAnalysis.DynamicDependency(
                    System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
                        | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
                        | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
                        | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                    typeof(Msg<, >)
                )]
                internal Internal(internalMsg item)
                    : base()
                {
                    this.item = item;
                }

                /// <summary>
                /// CompilationMapping marks Item as field 0 of case 0, in line with the numbering
                /// used for External (1) and ActorStopped (2).
                /// </summary>
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public internalMsg Item => item;
            }

            /// <summary>
            /// Case wrapping a message of the externalMsg type, built and read the same way as
            /// Internal.
            /// </summary>
            [Serializable]
            public class External : Msg<internalMsg, externalMsg>
            {
                internal readonly externalMsg item;

                [System.Diagnostics.CodeAnalysis.DynamicDependency(
                    System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
                        | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
                        | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
                        | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                    typeof(Msg<, >)
                )]
                internal External(externalMsg item)
                    : base()
                {
                    this.item = item;
                }

                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public externalMsg Item => item;
            }

            /// <summary>
            /// Case carrying the untyped Akka reference of an actor that has stopped.
            /// </summary>
            [Serializable]
            public class ActorStopped : Msg<internalMsg, externalMsg>
            {
                internal readonly Akka.Actor.IActorRef item;

                [System.Diagnostics.CodeAnalysis.DynamicDependency(
                    System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
                        | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
                        | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
                        | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                    typeof(Msg<, >)
                )]
                internal ActorStopped(Akka.Actor.IActorRef item)
                    : base()
                {
                    this.item = item;
                }

                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public Akka.Actor.IActorRef Item => item;
            }

            /// <summary>
            /// Any object that is not a Msg with the same two type arguments compares unequal, null
            /// included; matching objects go to the typed Equals overload.
            /// </summary>
            public sealed override bool Equals(object obj) =>
                (
                    obj is Msg<internalMsg, externalMsg> objTyped
                        ? this.Equals(objTyped)
                        : false
                );
        }

        [Serializable]
        public partial class TimerId : IComparable
        {
            /// <summary>
            /// Equality is identity: two TimerId instances are equal only if they are the same
            /// object. A non-TimerId argument becomes null, which never matches this, so two
            /// separately created TimerIds with identical contents are still unequal.
            /// </summary>
            public override bool Equals(object other) =>
                object.ReferenceEquals(
                    this,
                    ((other is TimerId) ? ((TimerId)other) : ((TimerId)(object)null))
                );
        }

        /// <summary>
        /// Record of a typed receiver and a message, kept so the send can happen later when
        /// ISendMessage.Send is called. Equality, comparison and hashing all work structurally over
        /// these two fields.
        /// </summary>
        [Serializable, StructuralComparison, StructuralEquality]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        internal sealed class SendMessageImpl<T0>
            : IEquatable<SendMessageImpl<T0>>,
                IStructuralEquatable,
                IComparable<SendMessageImpl<T0>>,
                IComparable,
                IStructuralComparable,
                ISendMessage
        {
            /// <summary>
            /// Backing fields are written only by the constructor; the internal properties below
            /// just return them.
            /// </summary>
            internal Akkling.ActorRefs.IActorRef<T0> _receiver;

            internal T0 _msg;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal Akkling.ActorRefs.IActorRef<T0> receiver
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get => _receiver;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal T0 msg
            {
                [System.Diagnostics.DebuggerNonUserCodeAttribute]
                get => _msg;
            }

            /// <summary>
            /// Stores receiver and message as given, with no checks, so a null receiver is not
            /// rejected here.
            /// </summary>
            [System.Diagnostics.CodeAnalysis.DynamicDependency(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
                    | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
                    | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
                    | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(SendMessageImpl<>)
            )]
            internal SendMessageImpl(Akkling.ActorRefs.IActorRef<T0> receiver, T0 msg)
            {
                _receiver = receiver;
                _msg = msg;
            }

            /// <summary>
            /// Tells the message to the receiver, with the current actor (if any) as sender.
            /// </summary>
            void ISendMessage.Send() => Akkling.ActorRefs.tell<T0>(_receiver, _msg);

            /// <summary>
            /// Renders the record with F#'s structured %+A format applied to this instance, so the
            /// text shows both fields.
            /// </summary>
            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SendMessageImpl<T0>, string>>(
                    new Microsoft.FSharp.Core.PrintfFormat<
                        Microsoft.FSharp.Core.FSharpFunc<SendMessageImpl<T0>, string>,
                        Microsoft.FSharp.Core.Unit,
                        string,
                        string,
                        SendMessageImpl<T0>
                    >("%+A")
                ).Invoke(this);

            /// <summary>
            /// Delegates to the comparer overload with F#'s generic equality comparer, which keeps
            /// GetHashCode consistent with structural Equals.
            /// </summary>
            public sealed override int GetHashCode() =>
                GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Orders first by receiver and then by message, using F#'s generic comparer.
            /// </summary>
            public int CompareTo(SendMessageImpl<T0> obj)
            {
                // A null argument makes this instance sort after it.
                if (obj is null)
                    return 1;
                int receiverComparison =
                    LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<
                        Akkling.ActorRefs.IActorRef<T0>
                    >(LanguagePrimitives.GenericComparer, _receiver, obj._receiver);
                // The message is compared only when the receivers tie. For example, the same
                // receiver with messages 1 and 2 gives a negative result, while differing
                // receivers decide the order whatever the messages are.
                return receiverComparison != 0
                    ? receiverComparison
                    : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T0>(
                        LanguagePrimitives.GenericComparer,
                        _msg,
                        obj._msg
                    );
            }

            /// <summary>
            /// Casts the argument: null reaches the typed overload and yields 1, while an object of
            /// another type throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((SendMessageImpl<T0>)obj);

            /// <summary>
            /// Uses the same receiver-then-message ordering as the typed overload, but applies the
            /// caller's comparer to both fields.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                // The cast throws for a non-SendMessageImpl argument; null passes the cast and is
                // handled on the next line.
                var other = (SendMessageImpl<T0>)obj;
                if (other is null)
                    return 1;
                int receiverComparison =
                    LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<
                        Akkling.ActorRefs.IActorRef<T0>
                    >(comp, _receiver, other._receiver);
                return receiverComparison != 0
                    ? receiverComparison
                    : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T0>(
                        comp,
                        _msg,
                        other._msg
                    );
            }

            /// <summary>
            /// Combines the two field hashes with the caller's comparer, message first and then
            /// receiver. Each step adds a fixed constant, the new field hash and shifted copies of
            /// the running hash.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                int hash = 0;
                // With hash still 0 the shift terms vanish, so after this step hash is the
                // constant plus the message hash.
                hash =
                    -1640531527
                    + (
                        LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T0>(comp, _msg)
                        + ((hash << 6) + (hash >> 2))
                    );
                // Here the running hash is mixed in. If the message step left h, the result is the
                // constant plus the receiver hash plus (h << 6) plus (h >> 2), so swapping which
                // field holds which value changes the outcome.
                hash =
                    -1640531527
                    + (
                        LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
                            Akkling.ActorRefs.IActorRef<T0>
                        >(comp, _receiver)
                        + ((hash << 6) + (hash >> 2))
                    );
                return hash;
            }

            /// <summary>
            /// False for null or a different type; otherwise the receivers must be equal under comp
            /// before the messages are checked.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) =>
                obj is SendMessageImpl<T0> other
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<
                    Akkling.ActorRefs.IActorRef<T0>
                >(comp, _receiver, other._receiver)
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T0>(
                    comp,
                    _msg,
                    other._msg
                );

            /// <summary>
            /// Typed equality used by Equals(object). The pattern test makes a null argument
            /// unequal, and both fields are checked with F#'s generic equality, receiver first.
            /// </summary>
            public bool Equals(SendMessageImpl<T0> obj) =>
                obj is SendMessageImpl<T0> other
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<
                    Akkling.ActorRefs.IActorRef<T0>
                >(_receiver, other._receiver)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T0>(
                    _msg,
                    other._msg
                );

            /// <summary>
            /// Routes any same-type argument to the typed overload so both Equals forms agree;
            /// other types and null return false.
            /// </summary>
            public sealed override bool Equals(object obj) =>
                (
                    obj is SendMessageImpl<T0> objTyped
                        ? (Equals(objTyped))
                        : false);
        }

        [Serializable, StructuralComparison, StructuralEquality]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class Action<internalMsg, externalMsg, createActor>
            : IEquatable<Action<internalMsg, externalMsg, createActor>>,
                IStructuralEquatable,
                IComparable<Action<internalMsg, externalMsg, createActor>>,
                IComparable,
                IStructuralComparable
        {
            /// <summary>
            /// Case numbers 0 to 14 for the union. The constructors and Is* properties below repeat
            /// these numbers as literals, so renumbering a case means changing both places.
            /// </summary>
            public static class Tags { public const int NoAction = 0; public const int Batch = 1; public const int Stop = 2; public const int SendMessage = 3; public const int SendInternalMessageToSelf = 4; public const int SendExternalMessageToSelf = 5; public const int Monitor = 6; public const int Demonitor = 7; public const int Stash = 8; public const int UnstashOne = 9; public const int UnstashAll = 10; public const int StartTimer = 11; public const int CancelTimer = 12; public const int CreateActor = 13; public const int OnStopSendMessage = 14; }
            /// <summary>
            /// Stored case number, set once by the constructor and never changed.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal readonly int _tag;

            /// <summary>
            /// Cached instances for the payload-less cases (NoAction, Stop, Stash, UnstashOne,
            /// UnstashAll), one per closed generic type. These cases are handed out rather than
            /// allocated on each use.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal static readonly Action<internalMsg, externalMsg, createActor> _unique_NoAction =
                new Action<internalMsg, externalMsg, createActor>(0);

            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal static readonly Action<internalMsg, externalMsg, createActor> _unique_Stop =
                new Action<internalMsg, externalMsg, createActor>(2);

            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal static readonly Action<internalMsg, externalMsg, createActor> _unique_Stash =
                new Action<internalMsg, externalMsg, createActor>(8);

            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal static readonly Action<internalMsg, externalMsg, createActor> _unique_UnstashOne =
                new Action<internalMsg, externalMsg, createActor>(9);

            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal static readonly Action<internalMsg, externalMsg, createActor> _unique_UnstashAll =
                new Action<internalMsg, externalMsg, createActor>(10);

            /// <summary>
            /// Only records a tag; it directly builds the cached payload-less instances, while the
            /// New* factories return nested case types for cases with payloads.
            /// </summary>
            [System.Diagnostics.CodeAnalysis.DynamicDependency(
                System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
                    | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
                    | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes
                    | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes
                    | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
                    | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(Action<, , >)
            )]
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal Action(int _tag)
            { this._tag = _tag; }

            /// <summary>
            /// Returns the shared NoAction instance, so every NoAction with the same type arguments
            /// is the same object.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            internal static Action<internalMsg, externalMsg, createActor> NoAction =>
                _unique_NoAction;

            /// <summary>
            /// True only for tag 0, the NoAction case.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal bool IsNoAction => Tag == 0;

            /// <summary>
            /// Wraps a list of actions into one Batch case. The list is passed through unchanged,
            /// and an empty list is accepted.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            internal static Action<internalMsg, externalMsg, createActor> NewBatch(
                FSharpList<Action<internalMsg, externalMsg, createActor>> item
            ) => new Action<internalMsg, externalMsg, createActor>.Batch(item);

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal bool IsBatch => Tag == 1;

            /// <summary>
            /// Shared instance built with tag 2, so IsStop below is true only for it.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            internal static Action<internalMsg, externalMsg, createActor> Stop => _unique_Stop;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal bool IsStop => Tag == 2;

            /// <summary>
            /// Wraps any ISendMessage, such as a SendMessageImpl, so the pending send it holds can
            /// travel inside an action.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            internal static Action<internalMsg, externalMsg, createActor> NewSendMessage(
                ISendMessage item
            ) => new Action<internalMsg, externalMsg, createActor>.SendMessage(item);

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal bool IsSendMessage => Tag == 3;

            /// <summary>
            /// Carries a message of the internalMsg type addressed to the actor itself;
            /// NewSendExternalMessageToSelf is the counterpart for the external type, with tag 5
            /// instead of 4.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            internal static Action<internalMsg, externalMsg, createActor> NewSendInternalMessageToSelf(
                internalMsg item
            ) => new Action<internalMsg, externalMsg, createActor>.SendInternalMessageToSelf(item);

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal bool IsSendInternalMessageToSelf => Tag == 4;

            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            internal static Action<internalMsg, externalMsg, createActor> NewSendExternalMessageToSelf(
                externalMsg item
            ) => new Action<internalMsg, externalMsg, createActor>.SendExternalMessageToSelf(item);

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal bool IsSendExternalMessageToSelf => Tag == 5;

            /// <summary>
            /// Monitor and Demonitor both take an untyped Akka reference and differ only by case
            /// number, 6 versus 7.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
            internal static Action<internalMsg, externalMsg, createActor> NewMonitor(
                IActorRef item
            ) => new Action<internalMsg, externalMsg, createActor>.Monitor(item);

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal bool IsMonitor => Tag == 6;

            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            internal static Action<internalMsg, externalMsg, createActor> NewDemonitor(
                IActorRef item
            ) => new Action<internalMsg, externalMsg, createActor>.Demonitor(item);

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal bool IsDemonitor => Tag == 7;

            /// <summary>
            /// Shared Stash instance with tag 8; like the other payload-less cases it carries no
            /// data.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
            internal static Action<internalMsg, externalMsg, createActor> Stash => _unique_Stash;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal bool IsStash => Tag == 8;

            /// <summary>
            /// Shared UnstashOne instance with tag 9, distinct from UnstashAll, which uses tag 10.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
            internal static Action<internalMsg, externalMsg, createActor> UnstashOne =>
                _unique_UnstashOne;

            /// <summary>
            /// True only for tag 9, the UnstashOne case.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            [System.Diagnostics.DebuggerBrowsableAttribute(
                System.Diagnostics.DebuggerBrowsableState.Never
            )]
            internal bool IsUnstashOne => Tag == 9;
        }
    }
}
