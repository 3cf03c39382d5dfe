/*
 * Wraps signal-state checks and the monitoring actor's receive step into F# function objects, and
 * defines the messages and results they exchange. transformFrom and listCheckingStates capture
 * their arguments in function objects that the caller invokes later: one per element type, the
 * other first with a receiver of StateBadMsg and then with a state. receiveLoop waits for the
 * event-sourced actor's next message and hands it, together with the current MonitorState, to the
 * StateMonitorReceive continuation. StateBadMsg is a record pairing an expected and an actual
 * StateElement. StateCheckResult and StateWaitResult are unions whose equality, ordering and
 * hashing are structural over the case and its values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akka.Actor;
using Akka.Event;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using NLog;
using IState = TORRETO.DynamoCore.Instrument.State.State.IState;

namespace TORRETO.DynamoCore.Collection
{
    /// <summary>
    /// Provides monitoring capabilities for signal states within the collection system.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class StateMonitor
    {
        /// <summary>
        /// Transforms the signal state of the current moment into a checkable format.
        /// </summary>
        /// <param name="state">The signal state to transform.</param>
        /// <returns>A function that transforms element types into element check results.</returns>
        internal static FSharpFunc<StateMonitor.Private.ElementType, FSharpOption<StateMonitor.Private.ElementCheckResult>> transformFrom(IState state)
        {
            // Return a function that transforms signal state elements based on their type
            return new StateMonitor.CheckElementFunc(state);
        }

        /// <summary>
        /// Creates the state check for the given elements.
        /// </summary>
        /// <param name="log">Logger to use.</param>
        /// <param name="elements">List of elements to check.</param>
        /// <returns>Function that, given the receiver of bad state messages and a state, yields the list of state elements.</returns>
        internal static FSharpFunc<Akkling.ActorRefs.ICanTell<StateBadMsg>, FSharpFunc<IState, FSharpList<object>>> listCheckingStates(Logger log, FSharpList<StateMonitor.Private.ElementType> elements)
        {
            // The logger and element list are captured once here; the returned object is curried,
            // so a receiver can be applied ahead of time and the resulting function reused for
            // many states.
            return new StateMonitor.CheckStateAndNotifyFunc(log, elements);
        }

        /// <summary>
        /// Waits for the next message of the actor and handles it in the given state.
        /// </summary>
        /// <param name="parent">Factory used to create child actors.</param>
        /// <param name="name">Name of the actor.</param>
        /// <param name="recv">Receiver of bad state messages.</param>
        /// <param name="log">Logger to use.</param>
        /// <param name="ctx">Context of the event sourced actor.</param>
        /// <param name="state">Current state of the actor.</param>
        /// <returns>Effect of the actor.</returns>
        internal static Akkling.Actors.Effect<object> receiveLoop(IActorRefFactory parent, string name, Akkling.ActorRefs.IActorRef<StateBadMsg> recv, Logger log, Akkling.Persistence.Eventsourced<object> ctx, StateMonitor.Private.MonitorState state)
        {
            // ctx.Receive() yields an effect that suspends until a message arrives; Bind then
            // passes that message to the continuation. The continuation gets all six arguments, so
            // the MonitorState it works on is the one given to this call rather than any shared
            // field.
            return Akkling.ComputationExpressions.actor.Bind<object>(ctx.Receive(), new StateMonitor.StateMonitorReceive(parent, name, recv, log, ctx, state));
        }

        /// <summary>
        /// Message sent when the expected state element differs from the actual one.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class StateBadMsg : IEquatable<StateBadMsg>, IStructuralEquatable, IComparable<StateBadMsg>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing field for expected; comparison and equality check it before actual, so two
            /// messages with different expected elements are ordered by expected alone.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal InstrumentSettings.StateElement _expected;

            /// <summary>
            /// Backing field for actual, consulted by comparison only when the expected elements
            /// compare equal.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal InstrumentSettings.StateElement _actual;

            // Expected state element
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal InstrumentSettings.StateElement expected => _expected;

            // Actual state element
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal InstrumentSettings.StateElement actual => _actual;

            /// <summary>
            /// Both elements are stored as given, without null checks, and are not reassigned
            /// anywhere in this class.
            /// </summary>
            internal StateBadMsg(InstrumentSettings.StateElement expected, InstrumentSettings.StateElement actual)
            {
                _expected = expected;
                _actual = actual;
            }

            public override string ToString()
            {
                // Formats the record with F# structured printing, so both fields appear in the
                // text rather than only the type name.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StateMonitor.StateBadMsg, string>, Unit, string, string, StateMonitor.StateBadMsg>("%+A")).Invoke(this);
            }

            // Compares the expected elements first, then the actual ones
            public int CompareTo(StateBadMsg obj)
            {
                // A null argument sorts before any message, so a non-null message compared with
                // null returns 1.
                if (obj == null)
                    return 1;

                // The expected element decides the order first, using F# generic comparison.
                int result = _expected.CompareTo(obj._expected, LanguagePrimitives.GenericComparer);
                if (result != 0)
                    return result;

                // Reached only when the expected elements tie, so actual acts as the tie-breaker.
                return _actual.CompareTo(obj._actual, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException for a non-StateBadMsg argument; a null
                // argument casts to null and returns 1.
                return CompareTo((StateBadMsg)obj);
            }

            /// <summary>
            /// Same ordering as the typed overload, but the supplied comparer is passed to both
            /// element comparisons instead of the generic one.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                StateBadMsg other = (StateBadMsg)obj;
                if (other == null)
                    return 1;

                int result = _expected.CompareTo(other._expected, comp);
                if (result != 0)
                    return result;

                return _actual.CompareTo(other._actual, comp);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // Mixes actual first and then expected into the hash; e.g. the first step from 0
                // gives -1640531527 plus actual's hash, and that sum is shifted and added into the
                // second step. Overflow wraps silently, since the arithmetic is unchecked.
                int hash = 0;
                hash = -1640531527 + (_actual.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (_expected.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public sealed override int GetHashCode()
            {
                // Hashes through the F# generic equality comparer, matching the comparer-based
                // Equals so equal messages get equal hashes.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Type test, then both elements compared with the given comparer; a null or
                // differently typed object yields false.
                return obj is StateBadMsg other
                    && _expected.Equals(other._expected, comp)
                    && _actual.Equals(other._actual, comp);
            }

            public bool Equals(StateBadMsg obj)
            {
                // Uses each element's own Equals rather than a supplied comparer; a null argument
                // yields false.
                return obj != null
                    && _expected.Equals(obj._expected)
                    && _actual.Equals(obj._actual);
            }

            public sealed override bool Equals(object obj)
            {
                // Delegates to the typed Equals after a type test, so a null or differently typed
                // object is unequal.
                return obj is StateBadMsg other && Equals(other);
            }
        }

        /// <summary>
        /// Result of a state check.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class StateCheckResult : IEquatable<StateCheckResult>, IStructuralEquatable, IComparable<StateCheckResult>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Case tag: 0 for StateGood, 1 for StateBad; ordering, hashing and equality all rest
            /// on this value alone.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Shared instance returned by StateGood, so every result obtained through that
            /// property is the same object.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly StateCheckResult _unique_StateGood = new StateCheckResult(0);

            /// <summary>
            /// Shared instance returned by StateBad.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly StateCheckResult _unique_StateBad = new StateCheckResult(1);

            [DebuggerNonUserCode]
            internal StateCheckResult(int _tag)
            {
                // The constructor only stores the tag; values other than 0 and 1 would fall
                // outside both Is* properties.
                this._tag = _tag;
            }

            // The state is correct
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static StateCheckResult StateGood
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get => _unique_StateGood;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsStateGood
            {
                // True only for tag 0.
                [DebuggerNonUserCode]
                get => Tag == 0;
            }

            // The state is not correct
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static StateCheckResult StateBad
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get => _unique_StateBad;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsStateBad
            {
                // True only for tag 1.
                [DebuggerNonUserCode]
                get => Tag == 1;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int Tag
            {
                [DebuggerNonUserCode]
                get => _tag;
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Used by the DebuggerDisplay attribute to show the case in the debugger.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StateMonitor.StateCheckResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StateMonitor.StateCheckResult, string>, Unit, string, string, StateMonitor.StateCheckResult>("%+A")).Invoke(this);
            }

            public int CompareTo(StateCheckResult obj)
            {
                if (obj == null)
                    return 1;

                // Orders by tag difference, so StateGood (0) compared with StateBad (1) gives -1
                // and good results sort first.
                return _tag == obj._tag ? 0 : _tag - obj._tag;
            }

            public int CompareTo(object obj)
            {
                return CompareTo((StateCheckResult)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The cast throws for a non-StateCheckResult argument; the comparer is unused
                // because the cases carry no values.
                StateCheckResult other = (StateCheckResult)obj;
                if (other == null)
                    return 1;

                return _tag == other._tag ? 0 : _tag - other._tag;
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                // The hash is the tag itself, 0 or 1, whatever the comparer.
                return _tag;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Equal exactly when the tags match, so a separately constructed instance with tag
                // 0 still equals StateGood.
                return obj is StateCheckResult other && _tag == other._tag;
            }

            public bool Equals(StateCheckResult obj)
            {
                return obj != null && _tag == obj._tag;
            }

            public sealed override bool Equals(object obj)
            {
                return obj is StateCheckResult other && Equals(other);
            }
        }

        /// <summary>
        /// Result of waiting for a state.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal abstract partial class StateWaitResult : IEquatable<StateWaitResult>, IStructuralEquatable, IComparable<StateWaitResult>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Only the nested case classes derive from this base, and each result is built through
            /// NewStateIsCorrect or NewWaitTimeout.
            /// </summary>
            [DebuggerNonUserCode]
            internal StateWaitResult()
            {
            }

            // Creates the case where the state is correct
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            internal static StateWaitResult NewStateIsCorrect(int item)
            {
                // Wraps the index in the StateIsCorrect case.
                return new StateWaitResult.StateIsCorrect(item);
            }
            
            // Whether this is the case where the state is correct
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsStateIsCorrect
            {
                [DebuggerNonUserCode]
                get => this is StateWaitResult.StateIsCorrect;
            }
            
            // Creates the case where the wait timed out
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            internal static StateWaitResult NewWaitTimeout(int item1, FSharpList<InstrumentSettings.StateElement> item2)
            {
                // Wraps the index and the list of state elements in the WaitTimeout case.
                return new StateWaitResult.WaitTimeout(item1, item2);
            }
            
            // Whether this is the case where the wait timed out
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool IsWaitTimeout
            {
                [DebuggerNonUserCode]
                get => this is StateWaitResult.WaitTimeout;
            }
            
            // Tag of the case
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int Tag
            {
                // WaitTimeout maps to 1 and everything else to 0, which is where StateIsCorrect
                // belongs.
                [DebuggerNonUserCode]
                get => this switch
                {
                    StateMonitor.StateWaitResult s when s is StateMonitor.StateWaitResult.WaitTimeout => 1,
                    _ => 0
                };
            }
            
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StateMonitor.StateWaitResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<StateMonitor.StateWaitResult, string>, Unit, string, string, StateMonitor.StateWaitResult>("%+A")).Invoke(this);
            }
            
            // Compares the case first, then the values of the case
            public int CompareTo(StateWaitResult? obj)
            {
                if (obj == null)
                    return 1;

                // Different cases are ordered by tag difference, so StateIsCorrect sorts before
                // WaitTimeout whatever the carried values.
                int thisTag = Tag;
                int otherTag = obj.Tag;
                if (thisTag != otherTag)
                    return thisTag - otherTag;

                // With equal tags, both sides are StateIsCorrect here, so the downcast of obj
                // succeeds and the indices decide.
                if (this is StateWaitResult.StateIsCorrect correct)
                {
                    StateWaitResult.StateIsCorrect otherCorrect = (StateWaitResult.StateIsCorrect)obj;
                    return correct.item.CompareTo(otherCorrect.item);
                }

                // Both sides are WaitTimeout here; the index is compared first and the element
                // list only breaks ties.
                StateWaitResult.WaitTimeout timeout = (StateWaitResult.WaitTimeout)this;
                StateWaitResult.WaitTimeout otherTimeout = (StateWaitResult.WaitTimeout)obj;
                int result = timeout.item1.CompareTo(otherTimeout.item1);
                if (result != 0)
                    return result;

                // Compares the lists with F# generic comparison, element by element.
                return timeout.item2.CompareTo(otherTimeout.item2, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object? obj)
            {
                return CompareTo((StateWaitResult?)obj);
            }

            public int CompareTo(object? obj, IComparer comp)
            {
                // The cast throws for a non-StateWaitResult argument; a null argument returns 1.
                StateWaitResult other = (StateWaitResult)obj;
                if (other == null)
                    return 1;

                int thisTag = Tag;
                int otherTag = other.Tag;
                if (thisTag != otherTag)
                    return thisTag - otherTag;

                if (this is StateWaitResult.StateIsCorrect correct)
                {
                    StateWaitResult.StateIsCorrect otherCorrect = (StateWaitResult.StateIsCorrect)other;
                    return correct.item.CompareTo(otherCorrect.item);
                }

                StateWaitResult.WaitTimeout timeout = (StateWaitResult.WaitTimeout)this;
                StateWaitResult.WaitTimeout otherTimeout = (StateWaitResult.WaitTimeout)other;
                int result = timeout.item1.CompareTo(otherTimeout.item1);
                if (result != 0)
                    return result;

                // Same as the typed overload, except that the supplied comparer orders the element
                // lists.
                return timeout.item2.CompareTo(otherTimeout.item2, comp);
            }

            public int GetHashCode(IEqualityComparer? comp)
            {
                // Each case starts from its own seed (0 or 1), so the two cases with the same
                // index usually hash differently.
                int hash;
                if (this is StateWaitResult.StateIsCorrect correct)
                {
                    hash = 0;
                    // From seed 0 the shift terms vanish, so an index of 5 hashes to -1640531527 +
                    // 5 = -1640531522.
                    hash = -1640531527 + (correct.item + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                StateWaitResult.WaitTimeout timeout = (StateWaitResult.WaitTimeout)this;
                // From seed 1, (1 << 6) + (1 >> 2) is 64, so the first step yields -1640531527 +
                // list hash + 64; the index is then mixed into that result.
                hash = 1;
                hash = -1640531527 + (timeout.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (timeout.item1 + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public sealed override int GetHashCode()
            {
                // Hashes through the F# generic equality comparer, consistent with the
                // comparer-based Equals.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object? obj, IEqualityComparer comp)
            {
                // Objects of another type, and results of different cases, are never equal.
                if (!(obj is StateWaitResult other) || Tag != other.Tag)
                    return false;

                // For StateIsCorrect only the integer index matters.
                if (this is StateIsCorrect correct)
                    return correct.item == ((StateIsCorrect)other).item;

                WaitTimeout timeout = (WaitTimeout)this;
                WaitTimeout otherTimeout = (WaitTimeout)other;
                // For WaitTimeout the index must match and the element lists must be equal under
                // the supplied comparer.
                return timeout.item1 == otherTimeout.item1 && timeout.item2.Equals(otherTimeout.item2, comp);
            }

            // Index carried by the case
            internal int Index => this switch
            {
                StateWaitResult.WaitTimeout w => w.item1,
                _ => ((StateWaitResult.StateIsCorrect)this).item
            };

            /// <summary>
            /// A null argument or a different case gives false before any cast is attempted.
            /// </summary>
            public bool Equals(StateWaitResult? obj)
            {
                if (obj == null || Tag != obj.Tag)
                    return false;

                if (this is StateIsCorrect o)
                    return o.item == ((StateIsCorrect)obj).item;

                // Both sides are WaitTimeout here, since the tags matched and the StateIsCorrect
                // branch was skipped.
                WaitTimeout wto1 = (WaitTimeout)this;
                WaitTimeout woto = (WaitTimeout)obj;
                // The element lists are compared with F# generic equality in its
                // equivalence-relation mode, rather than with a caller-supplied comparer.
                return wto1.item1 == woto.item1
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(wto1.item2, woto.item2);
            }

            public sealed override bool Equals(object? obj)
            {
                // A type test guards the call, so non-StateWaitResult objects compare unequal
                // without throwing.
                return obj is StateWaitResult other && Equals(other);
            }

            // The state is correct at the given index
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal partial class StateIsCorrect : StateMonitor.StateWaitResult
            {
                /// <summary>
                /// Set once through NewStateIsCorrect; read by comparison, hashing, equality and
                /// the Index property.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int item;
            }
        }
    }
}
