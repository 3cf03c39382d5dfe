/*
 * Defines three F#-style tagged unions with their factories, case tests, structural equality,
 * ordering, hashing and debugger display. ActionError lists four failure kinds: two carry a
 * message string and two are shared singletons. Action<result> describes one step: either a
 * finished value, an error, or a request (timeout, send to an actor, run a WAkka action) paired
 * with a continuation that builds the next Action from the reply, so steps chain into a sequence.
 * ActionResult<result> holds the final outcome as Success, Error or Cancelled. Its comparison,
 * equality and hashing of the Error case defer to the matching ActionError members, so the two
 * types must agree on those rules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Daemon.DaemonActions;

/// <summary>
/// Static module container; it holds no state of its own, only the three nested union types and
/// their case classes.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class Types
{
    /// <summary>
    /// Four-case union of failure kinds, told apart by the integer tag rather than by runtime type.
    /// CommandError (0) and DecodeError (1) are subclasses that carry a string. SendError (2) and
    /// Timeout (3) are plain ActionError instances that carry no payload. Equality, ordering and
    /// hashing are all structural: tag first, then the payload string.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class ActionError: IEquatable<ActionError>, IStructuralEquatable, IComparable<ActionError>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case number fixed by the constructor: 0 CommandError, 1 DecodeError, 2 SendError, 3
        /// Timeout. Every Is* test, CompareTo, Equals and GetHashCode reads it, so the numbers must
        /// stay in step with the case subclasses' base calls and the singletons below.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// The one instance handed out by the SendError property, built with tag 2. Repeated reads
        /// return the same reference, but Equals compares by tag and does not rely on that sharing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Types.ActionError _unique_SendError = new Types.ActionError(2);

        /// <summary>
        /// The one instance handed out by the Timeout property, built with tag 3. Like SendError it
        /// carries no payload, so any two Timeout values compare equal and hash to 3.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Types.ActionError _unique_Timeout = new Types.ActionError(3);

        /// <summary>
        /// Tells the trimmer to keep this type's fields, nested case types and properties.
        /// Reflection-based printing such as the %A formatter in ToString needs them to still be
        /// present at run time.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActionError))]
        [DebuggerNonUserCode]
        internal ActionError(int _tag)

        {
            this._tag = _tag;
        }

        /// <summary>
        /// Builds a new CommandError (tag 0) on every call; nothing is cached or interned. A null
        /// message is stored as given, and the comparison and hashing members below handle a null
        /// payload without throwing.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Types.ActionError NewCommandError(string item)

        {
            return new Types.ActionError.CommandError(item);
        }

        /// <summary>
        /// Tests the stored tag, not the runtime type. A plain ActionError built internally with
        /// tag 0 would also report true here, even though it is not a CommandError.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCommandError

        {
            [DebuggerNonUserCode]
            get

            {
                return Tag == 0;
            }
        }

        /// <summary>
        /// Builds a new DecodeError (tag 1) on every call. The message is kept as given, including
        /// null or an empty string; two DecodeErrors are equal only when their messages are
        /// ordinally equal.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Types.ActionError NewDecodeError(string item)

        {
            return new Types.ActionError.DecodeError(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsDecodeError

        {
            [DebuggerNonUserCode]
            get

            {
                return Tag == 1;
            }
        }

        /// <summary>
        /// Returns the shared SendError instance instead of allocating, because the case carries no
        /// data to tell one value from another.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static Types.ActionError SendError

        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get

            {
                return _unique_SendError;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSendError

        {
            [DebuggerNonUserCode]
            get

            {
                return Tag == 2;
            }
        }

        /// <summary>
        /// Returns the shared Timeout instance; no allocation and no payload.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static Types.ActionError Timeout

        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get

            {
                return _unique_Timeout;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTimeout

        {
            [DebuggerNonUserCode]
            get

            {
                return Tag == 3;
            }
        }

        /// <summary>
        /// Public case number, 0 to 3 in declaration order. CompareTo subtracts tags, so this order
        /// also sets how mixed cases sort.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag

        {
            [DebuggerNonUserCode]
            get

            {
                return _tag;
            }
        }

        /// <summary>
        /// Called by the DebuggerDisplay attribute on this class and its case classes; "nq" drops
        /// the surrounding quotes from the returned string in the debugger.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()

        {
            // Formats the value with F#'s %A structured printer, using the flags and precision
            // given in the format string, so the debugger shows the case name and payload.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Types.ActionError, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Prints with "%+A"; the '+' flag asks the F# printer to include non-public
        /// representation, so the case name and message both appear.
        /// </summary>
        public override string ToString()

        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Types.ActionError, string>, Unit, string, string, Types.ActionError>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders first by tag, then by payload for the two string-carrying cases. Example:
        /// CommandError "b" against CommandError "a" compares the strings ordinally and returns a
        /// positive number. CommandError against Timeout returns 0 - 3 = -3. A null argument sorts
        /// below any value.
        /// </summary>
        public int CompareTo(Types.ActionError obj)

        {
            if ((Object)this != null)
            {
                if ((Object)obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    // Equal tags mean both values are the same case, which makes the casts to the
                    // matching subclass below valid.
                    if (num == num2)
                    {
                        switch (Tag)
                        {
                            case 0:
                                {
                                    Types.ActionError.CommandError commandError = (Types.ActionError.CommandError)(Object)this;
                                    Types.ActionError.CommandError item = (Types.ActionError.CommandError)(Object)obj;
                                    // Ordinal comparison looks only at UTF-16 code units, with no
                                    // culture rules. A null message sorts before any non-null one,
                                    // and two nulls compare equal.
                                    return string.CompareOrdinal(commandError.item, item.item);
                                }
                            case 1:
                                {
                                    Types.ActionError.DecodeError decodeError = (Types.ActionError.DecodeError)(Object)this;
                                    Types.ActionError.DecodeError item2 = (Types.ActionError.DecodeError)(Object)obj;
                                    return string.CompareOrdinal(decodeError.item, item2.item);
                                }
                        }
                        // SendError and Timeout carry no payload, so two values of the same one of
                        // these cases always compare equal.
                        return 0;
                    }

                    // Different cases order by tag difference. Example: DecodeError (1) against
                    // SendError (2) gives -1. Only the sign is meaningful to callers. Tags stay
                    // within 0 to 3, so the subtraction cannot overflow.
                    return num - num2;
                }

                // A non-null value sorts after null.
                return 1;
            }

            if ((Object)obj != null)
            {
                // Reached only when the receiver reference is null and the argument is not, giving
                // the usual rule that null sorts first.
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// A direct cast, so an argument of any other type throws InvalidCastException. A null
        /// argument passes the cast and ends up sorting below this value.
        /// </summary>
        public int CompareTo(object obj)

        {
            return CompareTo((Types.ActionError)obj);
        }

        /// <summary>
        /// Comparer-taking overload used by F# structural comparison, for example when this value
        /// sits inside an ActionResult. It follows the same rules as the typed CompareTo: payload
        /// strings are still compared with CompareOrdinal.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)

        {
            // Cast before any null checks, so a non-ActionError argument fails here, before any
            // comparing starts.
            Types.ActionError actionError = (Types.ActionError)obj;
            if ((Object)this != null)
            {
                if ((Types.ActionError)obj != null)
                {
                    int num = _tag;
                    int num2 = actionError._tag;
                    if (num == num2)
                    {
                        switch (Tag)
                        {
                            case 0:
                                {
                                    Types.ActionError.CommandError commandError = (Types.ActionError.CommandError)(Object)this;
                                    Types.ActionError.CommandError item = (Types.ActionError.CommandError)(Object)actionError;
                                    return string.CompareOrdinal(commandError.item, item.item);
                                }
                            case 1:
                                {
                                    Types.ActionError.DecodeError decodeError = (Types.ActionError.DecodeError)(Object)this;
                                    Types.ActionError.DecodeError item2 = (Types.ActionError.DecodeError)(Object)actionError;
                                    return string.CompareOrdinal(decodeError.item, item2.item);
                                }
                        }
                        return 0;
                    }

                    return num - num2;
                }

                return 1;
            }

            if ((Types.ActionError)obj != null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Structural hash built from the tag and the message. The seed is the tag, mixed as
        /// seed&lt;&lt;6 plus seed&gt;&gt;2, then added to the constant and the string's hash.
        /// Example: CommandError with a null message gives 0 + 0 + (-1640531527) = -1640531527.
        /// DecodeError with a null message adds (1&lt;&lt;6)+(1&gt;&gt;2) = 64 and gives
        /// -1640531463. Addition wraps on overflow in unchecked arithmetic.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)

        {
            if ((Object)this != null)
            {
                int num = 0;
                switch (Tag)
                {
                    case 0:
                        {
                            Types.ActionError.CommandError commandError = (Types.ActionError.CommandError)(Object)this;
                            num = 0;
                            int newValue = -1640531527;
                            string item = commandError.item;
                            // A null message counts as hash 0, so an error built with a null
                            // message can still be hashed.
                            int num2 = (item == null) ? 0 : item.GetHashCode();
                            // Mixing in the tag keeps CommandError and DecodeError with the same
                            // text from landing on the same hash. Non-null string hashes are
                            // randomized per process on modern .NET, so these values must not be
                            // stored or compared across runs.
                            num = newValue + (num2 + ((num << 6) + (num >> 2)));
                            return num;
                        }
                    case 1:
                        {
                            Types.ActionError.DecodeError decodeError = (Types.ActionError.DecodeError)(Object)this;
                            num = 1;
                            int newValue2 = -1640531527;
                            string item2 = decodeError.item;
                            int num3 = (item2 == null) ? 0 : item2.GetHashCode();
                            num = newValue2 + (num3 + ((num << 6) + (num >> 2)));
                            return num;
                        }
                }

                // Payload-free cases hash to their tag alone: SendError gives 2 and Timeout gives
                // 3. This matches Equals, which treats all values of those cases as equal.
                return _tag;
            }

            return 0;
        }

        /// <summary>
        /// Sealed so case subclasses cannot change hashing. It uses F#'s generic equality comparer,
        /// which keeps it consistent with the comparer-based Equals.
        /// </summary>
        public override sealed int GetHashCode()

        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality: same tag, and for tags 0 and 1 the same message. The comparer
        /// argument is accepted for the IStructuralEquatable contract, but the messages are
        /// compared with string.Equals.
        /// </summary>
        public bool Equals(Types.ActionError obj, IEqualityComparer comp)

        {
            if ((Object)this != null)
            {
                if ((Object)obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        switch (Tag)
                        {
                            case 0:
                                {
                                    Types.ActionError.CommandError commandError = (Types.ActionError.CommandError)(Object)this;
                                    Types.ActionError.CommandError item = (Types.ActionError.CommandError)(Object)obj;
                                    // string.Equals is ordinal and case-sensitive, and treats two
                                    // null messages as equal while null against text is unequal.
                                    return string.Equals(commandError.item, item.item);
                                }
                            case 1:
                                {
                                    Types.ActionError.DecodeError decodeError = (Types.ActionError.DecodeError)(Object)this;
                                    Types.ActionError.DecodeError item2 = (Types.ActionError.DecodeError)(Object)obj;
                                    return string.Equals(decodeError.item, item2.item);
                                }
                        }
                        // Same payload-free case (SendError or Timeout), so the two values are
                        // equal.
                        return true;
                    }

                    return false;
                }

                return false;
            }

            // Reached only for a null receiver; two nulls count as equal.
            return (Object)obj == null;
        }

        /// <summary>
        /// Uses an "as" test instead of a cast, so null or a value of another type gives false
        /// rather than throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)

        {
            ActionError next = this;
            Types.ActionError actionError = obj as Types.ActionError;
            if (actionError != null)
            {
                return next.Equals(actionError, comp);
            }

            return false;
        }

        /// <summary>
        /// Typed equality that List&lt;T&gt;, Dictionary keys and other IEquatable&lt;T&gt; users
        /// call. It applies the same tag-then-message rule as the comparer overload, so it stays in
        /// step with GetHashCode.
        /// </summary>
        public bool Equals(Types.ActionError obj)

        {
            if ((Object)this != null)
            {
                if ((Object)obj != null)
                {
                    int num = _tag;
                    int num2 = obj._tag;
                    if (num == num2)
                    {
                        switch (Tag)
                        {
                            case 0:
                                {
                                    Types.ActionError.CommandError commandError = (Types.ActionError.CommandError)(Object)this;
                                    Types.ActionError.CommandError item = (Types.ActionError.CommandError)(Object)obj;
                                    return string.Equals(commandError.item, item.item);
                                }
                            case 1:
                                {
                                    Types.ActionError.DecodeError decodeError = (Types.ActionError.DecodeError)(Object)this;
                                    Types.ActionError.DecodeError item2 = (Types.ActionError.DecodeError)(Object)obj;
                                    return string.Equals(decodeError.item, item2.item);
                                }
                        }
                        return true;
                    }

                    return false;
                }

                return false;
            }

            return (Object)obj == null;
        }

        /// <summary>
        /// Sealed object override; it routes to the typed Equals after an "as" test, so a value of
        /// another type is simply unequal.
        /// </summary>
        public override sealed bool Equals(object obj)

        {
            Types.ActionError actionError = obj as Types.ActionError;
            if (actionError != null)
            {
                return Equals(actionError);
            }

            return false;
        }

        /// <summary>
        /// Case 0, a command failure carrying a message. Only the NewCommandError factory builds it
        /// from outside this type, and it passes tag 0 up so Tag and IsCommandError recognise it.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Types.ActionError.CommandErrorDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CommandError : Types.ActionError
        {
            /// <summary>
            /// The message; it can be null. CompareTo, Equals and GetHashCode read this field
            /// directly from the parent class, bypassing the Item property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base(0) call ties this subclass to tag 0. Changing it would break every
            /// tag-based switch in the parent.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActionError))]
            [DebuggerNonUserCode]
            internal CommandError(string item)
                : base(0)

            {
                this.item = item;
            }

            /// <summary>
            /// Public read-only view of the message. The mapping attribute records it as field 0 of
            /// case 0 for F# reflection and printing.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public string Item

            {
                [DebuggerNonUserCode]
                get

                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 1, a decoding failure carrying a message. It is built only through NewDecodeError,
        /// which passes tag 1.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Types.ActionError.DecodeErrorDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class DecodeError : Types.ActionError
        {
            /// <summary>
            /// The message; it can be null. It is compared ordinally and hashed together with the
            /// tag seed 1.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;

            /// <summary>
            /// The base(1) call marks this object as the DecodeError case for every tag check.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActionError))]
            [DebuggerNonUserCode]
            internal DecodeError(string item)
                : base(1)

            {
                this.item = item;
            }

            /// <summary>
            /// Public read-only view of the message, recorded as field 0 of case 1.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public string Item

            {
                [DebuggerNonUserCode]
                get

                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Debugger view for CommandError values. The raw field is hidden by DebuggerBrowsable, so
        /// the debugger shows only the Item row taken from this proxy.
        /// </summary>
        [SpecialName]
        internal class CommandErrorDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Types.ActionError.CommandError _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActionError))]
            [DebuggerNonUserCode]
            public CommandErrorDebugTypeProxy(Types.ActionError.CommandError obj)
            {
                // Holds the inspected value; the proxy copies nothing and reads the message live
                // through Item.
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public string Item

            {
                [DebuggerNonUserCode]
                get

                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for DecodeError values; it exposes the message as a single Item row.
        /// </summary>
        [SpecialName]
        internal class DecodeErrorDebugTypeProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Types.ActionError.DecodeError _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActionError))]
            [DebuggerNonUserCode]
            public DecodeErrorDebugTypeProxy(Types.ActionError.DecodeError obj)
            {
                // Keeps the inspected DecodeError so Item can read its message on demand.
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public string Item

            {
                [DebuggerNonUserCode]
                get

                {
                    return _obj.item;
                }
            }
        }
    }

    /// <summary>
    /// Abstract step union whose five cases are all internal, so code outside this assembly cannot
    /// build or take apart steps directly. Done and Error end a chain. SetTimeout, Send and
    /// WithWAkka each pair a request with a function that turns its reply into the next Action. The
    /// class defines no Equals or CompareTo, so values compare by reference, which fits cases that
    /// hold functions.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    public abstract class Action<result>

    {
        /// <summary>
        /// Case number set by each subclass constructor: 0 Done, 1 SetTimeout, 2 Send, 3 Error, 4
        /// WithWAkka.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Internal and abstract-only, so every instance is one of the five nested case classes.
        /// </summary>
        [DebuggerNonUserCode]
        internal Action(int _tag)

        {
            this._tag = _tag;
        }

        /// <summary>
        /// Wraps a finished value as the final step; the value can be any result, including null
        /// for reference types.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        internal static Types.Action<result> NewDone(result item)

        {
            return new Types.Action<result>.Done(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsDone

        {
            [DebuggerNonUserCode]
            get

            {
                return Tag == 0;
            }
        }

        /// <summary>
        /// Pairs a duration with a continuation that receives a TimeSpan and returns the next step.
        /// Nothing here checks the duration, so zero or negative spans are stored as given.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        internal static Types.Action<result> NewSetTimeout(TimeSpan item1, FSharpFunc<TimeSpan, Types.Action<result>> item2)

        {
            return new Types.Action<result>.SetTimeout(item1, item2);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsSetTimeout

        {
            [DebuggerNonUserCode]
            get

            {
                return Tag == 1;
            }
        }

        /// <summary>
        /// Pairs a string message and a typed actor reference to a ControlMsg receiver with a
        /// continuation that maps a string reply to the next step. All three arguments are stored
        /// unchecked.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        internal static Types.Action<result> NewSend(string item1, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> item2, FSharpFunc<string, Types.Action<result>> item3)

        {
            return new Types.Action<result>.Send(item1, item2, item3);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsSend

        {
            [DebuggerNonUserCode]
            get

            {
                return Tag == 2;
            }
        }

        /// <summary>
        /// Ends a chain with an ActionError. It reuses the same ActionError type that
        /// ActionResult's Error case carries.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        internal static Types.Action<result> NewError(Types.ActionError item)

        {
            return new Types.Action<result>.Error(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsError

        {
            [DebuggerNonUserCode]
            get

            {
                return Tag == 3;
            }
        }

        /// <summary>
        /// Wraps a WAkka ActionBase that produces an untyped object, with a continuation that takes
        /// that object and yields the next step. The continuation must cast the object back to the
        /// expected type itself.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        internal static Types.Action<result> NewWithWAkka(WAkka.Common.CommonActions.ActionBase<object, WAkka.Simple.SimpleExtra> item1, FSharpFunc<object, Types.Action<result>> item2)

        {
            return new Types.Action<result>.WithWAkka(item1, item2);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool IsWithWAkka

        {
            [DebuggerNonUserCode]
            get

            {
                return Tag == 4;
            }
        }

        /// <summary>
        /// Internal, unlike ActionError.Tag; the Is* properties read it to tell the cases apart.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int Tag

        {
            [DebuggerNonUserCode]
            get

            {
                return _tag;
            }
        }

        /// <summary>
        /// Debugger display text for any step, using the F# %A printer on the whole value.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()

        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Types.Action<result>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Printing a step shows function-valued fields only in the form the F# printer gives
        /// closures, not their code.
        /// </summary>
        public override string ToString()

        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Types.Action<result>, string>, Unit, string, string, Types.Action<result>>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Terminal case 0 holding the finished value.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Types.Action<>.DoneDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Done : Types.Action<result>
        {
            /// <summary>
            /// The finished value, exposed through Item and the debugger proxy.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly result item;

            [DebuggerNonUserCode]
            internal Done(result item)
                : base(0)

            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            internal result Item

            {
                [DebuggerNonUserCode]
                get

                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 1: a timeout request and what to do next.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Types.Action<>.SetTimeoutDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class SetTimeout : Types.Action<result>
        {
            /// <summary>
            /// Requested duration, stored without validation.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly TimeSpan item1;

            /// <summary>
            /// Continuation called with a TimeSpan to produce the next step.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<TimeSpan, Types.Action<result>> item2;

            [DebuggerNonUserCode]
            internal SetTimeout(TimeSpan item1, FSharpFunc<TimeSpan, Types.Action<result>> item2)
                : base(1)

            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            internal TimeSpan Item1

            {
                [DebuggerNonUserCode]
                get

                {
                    return item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode]
            internal FSharpFunc<TimeSpan, Types.Action<result>> Item2

            {
                [DebuggerNonUserCode]
                get

                {
                    return item2;
                }
            }
        }

        /// <summary>
        /// Case 2: a string sent to a control actor, with a continuation for the string reply.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Types.Action<>.SendDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Send : Types.Action<result>
        {
            /// <summary>
            /// Message text to send; null and empty strings are stored as given.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item1;

            /// <summary>
            /// Typed actor reference that accepts ControlMsg values.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> item2;

            /// <summary>
            /// Continuation called with a string to produce the next step.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<string, Types.Action<result>> item3;

            [DebuggerNonUserCode]
            internal Send(string item1, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> item2, FSharpFunc<string, Types.Action<result>> item3)
                : base(2)

            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            internal string Item1

            {
                [DebuggerNonUserCode]
                get

                {
                    return item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            [DebuggerNonUserCode]
            internal Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> Item2

            {
                [DebuggerNonUserCode]
                get

                {
                    return item2;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
            [DebuggerNonUserCode]
            internal FSharpFunc<string, Types.Action<result>> Item3

            {
                [DebuggerNonUserCode]
                get

                {
                    return item3;
                }
            }
        }

        /// <summary>
        /// Terminal case 3 that carries an ActionError. It has the same name as ActionResult's
        /// Error case but is a different nested class.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Types.Action<>.ErrorDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class Error : Types.Action<result>
        {
            /// <summary>
            /// The failure; it can be any ActionError case, including the shared SendError or
            /// Timeout instances.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Types.ActionError item;

            [DebuggerNonUserCode]
            internal Error(Types.ActionError item)
                : base(3)

            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            internal Types.ActionError Item

            {
                [DebuggerNonUserCode]
                get

                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 4: runs a WAkka action and continues with its untyped result.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Types.Action<>.WithWAkkaDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class WithWAkka : Types.Action<result>
        {
            /// <summary>
            /// The WAkka action whose object result is passed to item2.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly WAkka.Common.CommonActions.ActionBase<object, WAkka.Simple.SimpleExtra> item1;

            /// <summary>
            /// Continuation given the WAkka result as object; it must downcast, because the type is
            /// erased here.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<object, Types.Action<result>> item2;

            [DebuggerNonUserCode]
            internal WithWAkka(WAkka.Common.CommonActions.ActionBase<object, WAkka.Simple.SimpleExtra> item1, FSharpFunc<object, Types.Action<result>> item2)
                : base(4)

            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            internal WAkka.Common.CommonActions.ActionBase<object, WAkka.Simple.SimpleExtra> Item1

            {
                [DebuggerNonUserCode]
                get

                {
                    return item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
            [DebuggerNonUserCode]
            internal FSharpFunc<object, Types.Action<result>> Item2

            {
                [DebuggerNonUserCode]
                get

                {
                    return item2;
                }
            }
        }

        /// <summary>
        /// Debugger proxy that shows Done's value as a single Item.
        /// </summary>
        [SpecialName]
        internal class DoneDebugTypeProxy
        {
            /// <summary>
            /// The inspected Done value, read live by Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Types.Action<result>.Done _obj;

            [DebuggerNonUserCode]
            public DoneDebugTypeProxy(Types.Action<result>.Done obj)

            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public result Item

            {
                [DebuggerNonUserCode]
                get

                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy that shows SetTimeout's duration and continuation as Item1 and Item2.
        /// </summary>
        [SpecialName]
        internal class SetTimeoutDebugTypeProxy
        {
            /// <summary>
            /// The inspected SetTimeout value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Types.Action<result>.SetTimeout _obj;

            [DebuggerNonUserCode]
            public SetTimeoutDebugTypeProxy(Types.Action<result>.SetTimeout obj)

            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public TimeSpan Item1

            {
                [DebuggerNonUserCode]
                get

                {
                    return _obj.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode]
            public FSharpFunc<TimeSpan, Types.Action<result>> Item2

            {
                [DebuggerNonUserCode]
                get

                {
                    return _obj.item2;
                }
            }
        }

        /// <summary>
        /// Debugger proxy that shows Send's text, actor reference and continuation as three items.
        /// </summary>
        [SpecialName]
        internal class SendDebugTypeProxy
        {
            /// <summary>
            /// The inspected Send value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Types.Action<result>.Send _obj;

            [DebuggerNonUserCode]
            public SendDebugTypeProxy(Types.Action<result>.Send obj)

            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public string Item1

            {
                [DebuggerNonUserCode]
                get

                {
                    return _obj.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            [DebuggerNonUserCode]
            public Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> Item2

            {
                [DebuggerNonUserCode]
                get

                {
                    return _obj.item2;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
            [DebuggerNonUserCode]
            public FSharpFunc<string, Types.Action<result>> Item3

            {
                [DebuggerNonUserCode]
                get

                {
                    return _obj.item3;
                }
            }
        }

        /// <summary>
        /// Debugger proxy that shows the wrapped ActionError as Item.
        /// </summary>
        [SpecialName]
        internal class ErrorDebugTypeProxy
        {
            /// <summary>
            /// The inspected Error step.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Types.Action<result>.Error _obj;

            [DebuggerNonUserCode]
            public ErrorDebugTypeProxy(Types.Action<result>.Error obj)

            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public ActionError Item

            {
                [DebuggerNonUserCode]
                get

                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy that shows WithWAkka's action and continuation.
        /// </summary>
        [SpecialName]
        internal class WithWAkkaDebugTypeProxy
        {
            /// <summary>
            /// The inspected WithWAkka step.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Types.Action<result>.WithWAkka _obj;

            [DebuggerNonUserCode]
            public WithWAkkaDebugTypeProxy(Types.Action<result>.WithWAkka obj)

            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public WAkka.Common.CommonActions.ActionBase<object, WAkka.Simple.SimpleExtra> Item1

            {
                [DebuggerNonUserCode]
                get

                {
                    return _obj.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
            [DebuggerNonUserCode]
            public FSharpFunc<object, Types.Action<result>> Item2

            {
                [DebuggerNonUserCode]
                get

                {
                    return _obj.item2;
                }
            }
        }
    }

    /// <summary>
    /// Three-case outcome: Success with a value (tag 0), Error with an ActionError (tag 1), or
    /// Cancelled (tag 2). Unlike ActionError it stores no tag field; the case is found by runtime
    /// type tests every time. Equality, ordering and hashing are structural and defer to F#'s
    /// generic helpers for the value and to ActionError for the error.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ActionResult<result> : IEquatable<ActionResult<result>>, IStructuralEquatable, IComparable<ActionResult<result>>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The only Cancelled instance for each closed generic type, so every
        /// ActionResult&lt;T&gt;.Cancelled read returns the same object. A different T gives a
        /// different static field and a different instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Types.ActionResult<result> _unique_Cancelled = new Types.ActionResult<result>._Cancelled(); 

        /// <summary>
        /// The base constructor takes no tag, because Tag is worked out from the subclass type.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActionResult<>))]
        [DebuggerNonUserCode]
        internal ActionResult()

        { }

        /// <summary>
        /// Wraps a value as a successful outcome; a new object on each call.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Types.ActionResult<result> NewSuccess(result item)

        {
            return new Types.ActionResult<result>.Success(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSuccess

        {
            [DebuggerNonUserCode]
            get

            {
                // Type test instead of a tag comparison, in keeping with this union's tagless
                // layout.
                return (Object)this is Types.ActionResult<result>.Success;
            }
        }

        /// <summary>
        /// Wraps an ActionError as a failed outcome. A null error is stored unchecked.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Types.ActionResult<result> NewError(Types.ActionError item)

        {
            return new Types.ActionResult<result>.Error(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsError

        {
            [DebuggerNonUserCode]
            get

            {
                return (Object)this is Types.ActionResult<result>.Error;
            }
        }

        /// <summary>
        /// Returns the shared cancelled singleton; there is no payload to tell instances apart.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static Types.ActionResult<result> Cancelled

        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get

            {
                return _unique_Cancelled;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCancelled

        {
            [DebuggerNonUserCode]
            get

            {
                return (Object)this is Types.ActionResult<result>._Cancelled;
            }
        }

        /// <summary>
        /// Worked out on every read by testing the runtime type: _Cancelled gives 2, Error gives 1,
        /// and anything else gives 0. Any subclass that is neither of the first two counts as
        /// Success.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag

        {
            [DebuggerNonUserCode]
            get

            {
                int tag;
                // Cancelled is tested first and Success is the fallback, so Success needs no test
                // of its own. Adding a new case requires a new branch here and in each copy of
                // this chain below.
                if ((Object)this is _Cancelled)
                {
                    tag = 2;
                }
                else if ((Object)this is Types.ActionResult<result>.Error)
                {
                    tag = 1;
                }
                else
                {
                    tag = 0;
                }
                return tag;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()

        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Types.ActionResult<result>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()

        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Types.ActionResult<result>, string>, Unit, string, string, Types.ActionResult<result>>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by tag, then by payload. Example: Success against Cancelled gives 0 - 2 = -2. Two
        /// Successes compare their values with F#'s generic comparison. Two Errors defer to
        /// ActionError's comparer overload. Two Cancelled values compare equal. Null sorts lowest.
        /// </summary>
        public int CompareTo(Types.ActionResult<result> obj)

        {
            if ((Object)this != null)
            {
                if ((Object)obj != null)
                {
                    Types.ActionResult<result> actionResult = this;
                    // Same type-test chain as Tag, repeated inline for the receiver.
                    int tag;
                    if ((Object)actionResult is _Cancelled)
                    {
                        tag = 2;
                    }
                    else if ((Object)actionResult is Types.ActionResult<result>.Error)
                    {
                        tag = 1;
                    }
                    else
                    {
                        tag = 0;
                    }
                    int num = tag;
                    Types.ActionResult<result> actionResult2 = obj;
                    // Same chain for the argument. After this, num and num2 hold the two case
                    // numbers.
                    int tag2;
                    if ((Object)actionResult2 is _Cancelled)
                    {
                        tag2 = 2;
                    }
                    else if ((Object)actionResult2 is Types.ActionResult<result>.Error)
                    {
                        tag2 = 1;
                    }
                    else
                    {
                        tag2 = 0;
                    }
                    int num2 = tag2;
                    if (num == num2)
                    {
                        Types.ActionResult<result> actionResult3 = this;
                        if ((Object)actionResult3 is Types.ActionResult<result>.Success)
                        {
                            Types.ActionResult<result>.Success success = (Types.ActionResult<result>.Success)(Object)this;
                            Types.ActionResult<result>.Success success2 = (Types.ActionResult<result>.Success)(Object)obj;
                            // The generic comparer used for the value follows F# structural
                            // comparison rules, including ordering of nested records, unions and
                            // tuples.
                            IComparer genericComparer = LanguagePrimitives.GenericComparer;
                            result item = success.item;
                            result item2 = success2.item;
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, item, item2);
                        }

                        if ((Object)actionResult3 is Types.ActionResult<result>.Error)
                        {
                            Types.ActionResult<result>.Error error = (Types.ActionResult<result>.Error)(Object)this;
                            Types.ActionResult<result>.Error error2 = (Types.ActionResult<result>.Error)(Object)obj;
                            IComparer genericComparer = LanguagePrimitives.GenericComparer;
                            Types.ActionError item3 = error.item;
                            Types.ActionError item4 = error2.item;
                            // Error payloads are ordered by ActionError's comparer overload, which
                            // puts the error tag first and then the message.
                            return item3.CompareTo(item4, genericComparer);
                        }

                        // Both values are Cancelled, so they are equal.
                        return 0;
                    }

                    // Case numbers lie between 0 and 2, so the difference lies between -2 and 2
                    // and cannot overflow.
                    return num - num2;
                }

                return 1;
            }

            if ((Object)obj != null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Direct cast, so any other type throws InvalidCastException; a null argument sorts below
        /// this value.
        /// </summary>
        public int CompareTo(object obj)

        {
            return CompareTo((Types.ActionResult<result>)obj);
        }

        /// <summary>
        /// Same ordering as the typed CompareTo, except that the caller's comparer is passed
        /// through to the Success value and the Error payload. Nested structures then follow the
        /// comparer of the outer comparison.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)

        {
            // The cast happens before the null checks, so an argument of the wrong type throws
            // before any comparing.
            Types.ActionResult<result> actionResult = (Types.ActionResult<result>)obj;
            if ((Object)this != null)
            {
                if ((Types.ActionResult<result>)obj != null)
                {
                    Types.ActionResult<result> actionResult2 = this;
                    int tag;
                    if ((Object)actionResult2 is _Cancelled)
                    {
                        tag = 2;
                    }
                    else if ((Object)actionResult2 is Types.ActionResult<result>.Error)
                    {
                        tag = 1;
                    }
                    else
                    {
                        tag = 0;
                    }
                    int num = tag;
                    Types.ActionResult<result> actionResult3 = actionResult;
                    int tag2;
                    if ((Object)actionResult3 is _Cancelled)
                    {
                        tag2 = 2;
                    }
                    else if ((Object)actionResult3 is Types.ActionResult<result>.Error)
                    {
                        tag2 = 1;
                    }
                    else
                    {
                        tag2 = 0;
                    }
                    int num2 = tag2;
                    if (num == num2)
                    {
                        Types.ActionResult<result> actionResult4 = this;
                        if ((Object)actionResult4 is Types.ActionResult<result>.Success)
                        {
                            Types.ActionResult<result>.Success success = (Types.ActionResult<result>.Success)(Object)this;
                            Types.ActionResult<result>.Success success2 = (Types.ActionResult<result>.Success)(Object)actionResult;
                            result item = success.item;
                            result item2 = success2.item;
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, item, item2);
                        }

                        if ((Object)actionResult4 is Types.ActionResult<result>.Error)
                        {
                            Types.ActionResult<result>.Error error = (Types.ActionResult<result>.Error)(Object)this;
                            Types.ActionResult<result>.Error error2 = (Types.ActionResult<result>.Error)(Object)actionResult;
                            Types.ActionError item3 = error.item;
                            Types.ActionError item4 = error2.item;
                            return item3.CompareTo(item4, comp);
                        }

                        return 0;
                    }

                    return num - num2;
                }

                return 1;
            }

            if ((Types.ActionResult<result>)obj != null)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Hashes Success as constant + hash(value) + 0, Error as constant + errorHash + 64, and
        /// Cancelled as its tag, 2. Example: an Error holding a CommandError with a null message
        /// has errorHash -1640531527. So -1640531527 + (-1640531527 + 64) = -3281062990, which
        /// wraps by 2^32 to 1013904306.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)

        {
            if ((Object)this != null)
            {
                int num = 0;
                Types.ActionResult<result> actionResult = this;
                if ((Object)actionResult is Types.ActionResult<result>.Success)
                {
                    Types.ActionResult<result>.Success success = (Types.ActionResult<result>.Success)(Object)this;
                    num = 0;
                    int newValue = -1640531527;
                    result item = success.item;
                    // The seed is 0 for Success, so the shift terms add nothing. The value's hash
                    // comes from the supplied comparer, following F#'s structural hashing.
                    num = newValue + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, item) + ((num << 6) + (num >> 2)));
                    return num;
                }

                if ((Object)actionResult is Types.ActionResult<result>.Error)
                {
                    Types.ActionResult<result>.Error error = (Types.ActionResult<result>.Error)(Object)this;
                    num = 1;
                    // Seed 1 contributes (1<<6)+(1>>2) = 64, which keeps an Error's hash apart
                    // from that of a Success whose value hashes the same as the error.
                    num = -1640531527 + (error.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num;
                }

                // Only Cancelled reaches this point, so the chain always yields 2 here.
                Types.ActionResult<result> actionResult2 = this;
                int tag;
                if ((Object)actionResult2 is _Cancelled)
                {
                    tag = 2;
                }
                else if ((Object)actionResult2 is Types.ActionResult<result>.Error)
                {
                    tag = 1;
                }
                else
                {
                    tag = 0;
                }

                return tag;
            }

            return 0;
        }

        /// <summary>
        /// Sealed parameterless hash that uses F#'s generic equality comparer, matching what the
        /// typed Equals checks.
        /// </summary>
        public override sealed int GetHashCode()

        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal when the case numbers match and the payloads agree under the given comparer.
        /// Success values go through F#'s comparer-based equality; Errors use ActionError's
        /// comparer overload. Two Cancelled values are always equal.
        /// </summary>
        public bool Equals(Types.ActionResult<result> obj, IEqualityComparer comp)

        {
            if ((Object)this != null)
            {
                if ((Object)obj != null)
                {
                    Types.ActionResult<result> actionResult = this;
                    int tag;
                    if ((Object)actionResult is _Cancelled)
                    {
                        tag = 2;
                    }
                    else if ((Object)actionResult is Types.ActionResult<result>.Error)
                    {
                        tag = 1;
                    }
                    else
                    {
                        tag = 0;
                    }
                    int num = tag;
                    Types.ActionResult<result> actionResult2 = obj;
                    int tag2;
                    if ((Object)actionResult2 is _Cancelled)
                    {
                        tag2 = 2;
                    }
                    else if ((Object)actionResult2 is Types.ActionResult<result>.Error)
                    {
                        tag2 = 1;
                    }
                    else
                    {
                        tag2 = 0;
                    }
                    int num2 = tag2;
                    if (num == num2)
                    {
                        Types.ActionResult<result> actionResult3 = this;
                        if ((Object)actionResult3 is Types.ActionResult<result>.Success)
                        {
                            Types.ActionResult<result>.Success success = (Types.ActionResult<result>.Success)(Object)this;
                            Types.ActionResult<result>.Success success2 = (Types.ActionResult<result>.Success)(Object)obj;
                            result item = success.item;
                            result item2 = success2.item;
                            // Uses the caller's comparer, so nested floating-point NaN handling
                            // follows whatever comparer was passed.
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, item, item2);
                        }

                        if ((Object)actionResult3 is Types.ActionResult<result>.Error)
                        {
                            Types.ActionResult<result>.Error error = (Types.ActionResult<result>.Error)(Object)this;
                            Types.ActionResult<result>.Error error2 = (Types.ActionResult<result>.Error)(Object)obj;
                            Types.ActionError item3 = error.item;
                            Types.ActionError item4 = error2.item;
                            // Errors are equal when ActionError reports the same tag and an
                            // ordinally equal message.
                            return item3.Equals(item4, comp);
                        }

                        return true;
                    }

                    return false;
                }

                return false;
            }

            return (Object)obj == null;
        }

        /// <summary>
        /// "as" test, so null or another type gives false rather than throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)

        {
            Types.ActionResult<result> actionResult = obj as Types.ActionResult<result>;
            if (actionResult != null)
            {
                return Equals(actionResult, comp);
            }

            return false;
        }

        /// <summary>
        /// Typed equality used by IEquatable&lt;T&gt; consumers such as dictionaries. Success
        /// values are checked with F#'s ER (equivalence relation) equality, under which NaN equals
        /// itself. That keeps Equals consistent with GetHashCode when used as a key.
        /// </summary>
        public bool Equals(Types.ActionResult<result> obj)

        {
            if ((Object)this != null)
            {
                if ((Object)obj != null)
                {
                    Types.ActionResult<result> actionResult = this;
                    int tag;
                    if ((Object)actionResult is _Cancelled)
                    {
                        tag = 2;
                    }
                    else if ((Object)actionResult is Types.ActionResult<result>.Error)
                    {
                        tag = 1;
                    }
                    else
                    {
                        tag = 0;
                    }
                    int num = tag;
                    Types.ActionResult<result> actionResult2 = obj;
                    int tag2;
                    if ((Object)actionResult2 is _Cancelled)
                    {
                        tag2 = 2;
                    }
                    else if ((Object)actionResult2 is Types.ActionResult<result>.Error)
                    {
                        tag2 = 1;
                    }
                    else
                    {
                        tag2 = 0;
                    }
                    int num2 = tag2;
                    if (num == num2)
                    {
                        Types.ActionResult<result> actionResult3 = this;
                        if ((Object)actionResult3 is Types.ActionResult<result>.Success)
                        {
                            Types.ActionResult<result>.Success success = (Types.ActionResult<result>.Success)(Object)this;
                            Types.ActionResult<result>.Success success2 = (Types.ActionResult<result>.Success)(Object)obj;
                            result item = success.item;
                            result item2 = success2.item;
                            // ER semantics make two Successes that both hold NaN equal here, even
                            // though IEEE comparison says NaN is never equal to itself.
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(item, item2);
                        }

                        if ((Object)actionResult3 is Types.ActionResult<result>.Error)
                        {
                            Types.ActionResult<result>.Error error = (Types.ActionResult<result>.Error)(Object)this;
                            Types.ActionResult<result>.Error error2 = (Types.ActionResult<result>.Error)(Object)obj;
                            // Typed ActionError.Equals applies the same tag and message rule as
                            // its comparer overload.
                            return error.item.Equals(error2.item);
                        }

                        return true;
                    }

                    return false;
                }

                return false;
            }

            return (Object)obj == null;
        }

        /// <summary>
        /// Sealed object override that routes to the typed Equals; values of other types are
        /// unequal.
        /// </summary>
        public override sealed bool Equals(object obj)

        {
            Types.ActionResult<result> actionResult = obj as Types.ActionResult<result>;
            if (actionResult != null)
            {
                return Equals(actionResult);
            }

            return false;
        }

        /// <summary>
        /// Case 0, a finished outcome. Its constructor relies on the implicit base call, because
        /// case membership comes from this type and not from a stored tag.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Types.ActionResult<>.SuccessDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Success : Types.ActionResult<result>
        {
            /// <summary>
            /// The successful value; a null reference-type value is allowed and hashed and compared
            /// by F#'s generic helpers.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly result item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActionResult<>))]
            [DebuggerNonUserCode]
            internal Success(result item)

            {
                this.item = item;
            }

            /// <summary>
            /// Public accessor recorded as field 0 of case 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public result Item

            {
                [DebuggerNonUserCode]
                get

                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 1, a failed outcome carrying an ActionError, identified by its runtime type.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Types.ActionResult<>.ErrorDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Error : Types.ActionResult<result>
        {
            /// <summary>
            /// The error. Ordering and hashing call methods on it, so those members expect it to be
            /// non-null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Types.ActionError item;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActionResult<>))]
            [DebuggerNonUserCode]
            internal Error(Types.ActionError item)

            {
                this.item = item;
            }

            /// <summary>
            /// Public accessor recorded as field 0 of case 1.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Types.ActionError Item

            {
                [DebuggerNonUserCode]
                get

                {
                    return item;
                }
            }
        }

        /// <summary>
        /// Case 2, with no payload. It is internal, so code outside this assembly reaches it only
        /// through the Cancelled property and IsCancelled.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(Types.ActionResult<>.CancelledDebugTypeProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Cancelled : Types.ActionResult<result>
        {
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActionResult<>))]
            [DebuggerNonUserCode]
            internal _Cancelled()
            {
            }
        }

        /// <summary>
        /// Debugger proxy that shows Success's value as Item.
        /// </summary>
        [SpecialName]
        internal class SuccessDebugTypeProxy
        {
            /// <summary>
            /// The inspected Success value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Types.ActionResult<result>.Success _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActionResult<>))]
            [DebuggerNonUserCode]
            public SuccessDebugTypeProxy(Types.ActionResult<result>.Success obj)

            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public result Item

            {
                [DebuggerNonUserCode]
                get

                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy that shows the wrapped ActionError as Item.
        /// </summary>
        [SpecialName]
        internal class ErrorDebugTypeProxy
        {
            /// <summary>
            /// The inspected Error outcome.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Types.ActionResult<result>.Error _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActionResult<>))]
            [DebuggerNonUserCode]
            public ErrorDebugTypeProxy(Types.ActionResult<result>.Error obj)

            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Types.ActionError Item

            {
                [DebuggerNonUserCode]
                get

                {
                    return _obj.item;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for Cancelled. It exposes no properties, so the debugger shows no child
        /// rows for it.
        /// </summary>
        [SpecialName]
        internal class CancelledDebugTypeProxy
        {
            /// <summary>
            /// The inspected Cancelled instance, held only so the proxy has the constructor shape
            /// the debugger expects.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal _Cancelled _obj;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActionResult<>))]
            [DebuggerNonUserCode]
            public CancelledDebugTypeProxy(_Cancelled obj)

            {
                _obj = obj;
            }
        }
    }
}
