/*
 * A closed set of actor actions: each case is a nested subclass that passes a fixed integer tag to
 * the base constructor and holds that case's payload in readonly fields. The static New* factories
 * and the Is* properties let other code build cases and test which case it has without type
 * checks. Ordering and equality look at the tag first, and only hand same-tag pairs to the shared
 * CompareActions, ActionsEqual and HashAction helpers. Both string forms go through FSharp.Core's
 * %A structural printer, so nested payloads such as batched lists print recursively.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.AkkaUtilities
{
    public static partial class ElmishActor
    {
        public partial class Action<internalMsg, externalMsg, createActor> :
            IEquatable<Action<internalMsg, externalMsg, createActor>>,
            IStructuralEquatable,
            IComparable<Action<internalMsg, externalMsg, createActor>>,
            IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// UnstashAll carries no data, so every caller gets the same cached instance instead of
            /// a new object.
            /// </summary>
            internal static Action<internalMsg, externalMsg, createActor> UnstashAll => _unique_UnstashAll;

            /// <summary>
            /// Tag values double as case identity, so each Is* check must match the number its case
            /// class passes to base(...).
            /// </summary>
            internal bool IsUnstashAll => Tag == 10;

            /// <summary>
            /// The third argument is an F# option; None is null at runtime, so omitting an id means
            /// passing null here.
            /// </summary>
            internal static Action<internalMsg, externalMsg, createActor> NewStartTimer(TimeSpan item1, internalMsg item2, FSharpOption<TimerId> item3) =>
                new StartTimer(item1, item2, item3);

            internal bool IsStartTimer => Tag == 11;

            internal static Action<internalMsg, externalMsg, createActor> NewCancelTimer(TimerId item) =>
                new CancelTimer(item);

            internal bool IsCancelTimer => Tag == 12;

            internal static Action<internalMsg, externalMsg, createActor> NewCreateActor(createActor item) =>
                new CreateActor(item);

            internal bool IsCreateActor => Tag == 13;

            internal static Action<internalMsg, externalMsg, createActor> NewOnStopSendMessage(ISendMessage item) =>
                new OnStopSendMessage(item);

            internal bool IsOnStopSendMessage => Tag == 14;

            /// <summary>
            /// The tag is fixed at construction by each subclass and never changes, which keeps
            /// comparisons and hashes stable for an instance's lifetime.
            /// </summary>
            internal int Tag => _tag;

            /// <summary>
            /// DebuggerDisplay on every case calls this with nq, so the debugger shows the %A
            /// rendering without surrounding quotes.
            /// </summary>
            internal object __DebugDisplay() =>
                ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<Action<internalMsg, externalMsg, createActor>, string>, Unit, string, string, string>("%+0.8A"))
                    .Invoke(this);

            /// <summary>
            /// %+A prints the case name and its fields recursively, including nested actions inside
            /// a Batch.
            /// </summary>
            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<Action<internalMsg, externalMsg, createActor>, string>, Unit, string, string, Action<internalMsg, externalMsg, createActor>>("%+A"))
                    .Invoke(this);

            /// <summary>
            /// Cases order by tag first, so any StartTimer (11) sorts before any CancelTimer (12),
            /// because 11 - 12 = -1.
            /// </summary>
            public int CompareTo(Action<internalMsg, externalMsg, createActor> obj)
            {
                // A non-null action always compares greater than null.
                if (obj == null)
                {
                    return 1;
                }

                int tag = _tag;
                int otherTag = obj._tag;
                // Payloads are compared only when both tags match; different tags never reach
                // CompareActions.
                return tag == otherTag
                    ? CompareActions<internalMsg, externalMsg, createActor>(this, obj, null)
                    : tag - otherTag;
            }

            /// <summary>
            /// The cast throws for a non-Action argument, while a null argument casts to null and
            /// yields 1 from the typed overload.
            /// </summary>
            public int CompareTo(object obj) =>
                CompareTo((Action<internalMsg, externalMsg, createActor>)obj);

            /// <summary>
            /// Same tag-first ordering as the typed CompareTo, but payload comparison goes through
            /// the caller's comparer so structural collections can control it.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                // A direct cast, not as, so a value of another type raises InvalidCastException
                // rather than comparing.
                var other = (Action<internalMsg, externalMsg, createActor>)obj;
                if (other == null)
                {
                    return 1;
                }

                int tag = _tag;
                int otherTag = other._tag;
                return tag == otherTag
                    ? CompareActionsWith<internalMsg, externalMsg, createActor>(comp, this, other, null)
                    : tag - otherTag;
            }

            /// <summary>
            /// HashAction receives the comparer, so hashes follow the same structural rules that
            /// Equals(object, IEqualityComparer) applies.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) =>
                HashAction<internalMsg, externalMsg, createActor>(comp, this, null);

            /// <summary>
            /// Hashing uses F#'s generic equality comparer, so Dictionary and HashSet keys hash by
            /// content, not by reference.
            /// </summary>
            public sealed override int GetHashCode() =>
                GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Unlike CompareTo(object, IComparer), this uses as, so a non-Action argument simply
            /// returns false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                var other = obj as Action<internalMsg, externalMsg, createActor>;
                // Different tags mean different cases, so payload equality is never checked
                // between cases.
                if (other == null || _tag != other._tag)
                {
                    return false;
                }

                return ActionsEqual<internalMsg, externalMsg, createActor>(this, other, comp, null);
            }

            public bool Equals(Action<internalMsg, externalMsg, createActor> obj)
            {
                if (obj == null || _tag != obj._tag)
                {
                    return false;
                }

                // Payload equality here runs without an external comparer, unlike the
                // IStructuralEquatable overload.
                return ActionCaseEquals<internalMsg, externalMsg, createActor>(this, obj, null);
            }

            /// <summary>
            /// Sealed so every case shares this content-based equality; it routes through the typed
            /// Equals above.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var other = obj as Action<internalMsg, externalMsg, createActor>;
                return other != null && Equals(other);
            }

            /// <summary>
            /// Batch nests a list of further actions, which can themselves be batches, so one
            /// result can carry many actions.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class Batch : Action<internalMsg, externalMsg, createActor>
            {
                /// <summary>
                /// An immutable F# list; an empty list is a valid Batch that holds no actions.
                /// </summary>
                internal readonly FSharpList<Action<internalMsg, externalMsg, createActor>> item;

                internal Batch(FSharpList<Action<internalMsg, externalMsg, createActor>> item) : base(1)
                {
                    this.item = item;
                }

                /// <summary>
                /// CompilationMapping records case 1, field 0 so F# reflection and %A printing can
                /// find this payload.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                internal FSharpList<Action<internalMsg, externalMsg, createActor>> Item => item;
            }

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class SendMessage : Action<internalMsg, externalMsg, createActor>
            {
                internal readonly ISendMessage item;

                /// <summary>
                /// Tag 3 must stay in step with any IsSendMessage check and with the ordering,
                /// which uses tag differences.
                /// </summary>
                internal SendMessage(ISendMessage item) : base(3)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                internal ISendMessage Item => item;
            }

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class SendInternalMessageToSelf : Action<internalMsg, externalMsg, createActor>
            {
                internal readonly internalMsg item;

                /// <summary>
                /// Holds an internal-message payload, as opposed to the external one in tag 5, so
                /// the two self-send cases stay distinct even for equal values.
                /// </summary>
                internal SendInternalMessageToSelf(internalMsg item) : base(4)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                internal internalMsg Item => item;
            }

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class SendExternalMessageToSelf : Action<internalMsg, externalMsg, createActor>
            {
                internal readonly externalMsg item;

                internal SendExternalMessageToSelf(externalMsg item) : base(5)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                internal externalMsg Item => item;
            }

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class Monitor : Action<internalMsg, externalMsg, createActor>
            {
                internal readonly Akka.Actor.IActorRef item;

                /// <summary>
                /// Monitor and Demonitor both wrap an Akka IActorRef but differ only by tag (6 vs
                /// 7), which is what keeps them unequal.
                /// </summary>
                internal Monitor(Akka.Actor.IActorRef item) : base(6)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
                internal Akka.Actor.IActorRef Item => item;
            }

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class Demonitor : Action<internalMsg, externalMsg, createActor>
            {
                internal readonly Akka.Actor.IActorRef item;

                internal Demonitor(Akka.Actor.IActorRef item) : base(7)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
                internal Akka.Actor.IActorRef Item => item;
            }

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class StartTimer : Action<internalMsg, externalMsg, createActor>
            {
                /// <summary>
                /// The three fields are the duration, the internal message and the optional timer
                /// id, in the order that NewStartTimer takes them.
                /// </summary>
                internal readonly TimeSpan item1;
                internal readonly internalMsg item2;
                /// <summary>
                /// Null here is F#'s None, meaning no id was supplied.
                /// </summary>
                internal readonly FSharpOption<TimerId> item3;

                internal StartTimer(TimeSpan item1, internalMsg item2, FSharpOption<TimerId> item3) : base(11)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                }

                /// <summary>
                /// Field indices 0, 1 and 2 under case 11 must match the constructor's parameter
                /// order for F# reflection to rebuild or print the case.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
                internal TimeSpan Item1 => item1;

                [CompilationMapping(SourceConstructFlags.Field, 11, 1)]
                internal internalMsg Item2 => item2;

                [CompilationMapping(SourceConstructFlags.Field, 11, 2)]
                internal FSharpOption<TimerId> Item3 => item3;
            }

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class CancelTimer : Action<internalMsg, externalMsg, createActor>
            {
                internal readonly TimerId item;

                internal CancelTimer(TimerId item) : base(12)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
                internal TimerId Item => item;
            }

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class CreateActor : Action<internalMsg, externalMsg, createActor>
            {
                /// <summary>
                /// The payload type is the class's third generic parameter, so this case carries
                /// whatever the enclosing action type is instantiated with.
                /// </summary>
                internal readonly createActor item;

                internal CreateActor(createActor item) : base(13)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
                internal createActor Item => item;
            }

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class OnStopSendMessage : Action<internalMsg, externalMsg, createActor>
            {
                internal readonly ISendMessage item;

                /// <summary>
                /// Holds an ISendMessage like SendMessage (tag 3), but tag 14 keeps the two cases
                /// apart in equality and ordering.
                /// </summary>
                internal OnStopSendMessage(ISendMessage item) : base(14)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
                internal ISendMessage Item => item;
            }
        }
    }
}
