/*
 * Spawns a child actor named "slice-monitor" and defines the messages and data it works with.
 * sliceMonitor derives a wait period from the data rate, then builds Props whose actor body is
 * sliceMonitorActor. That actor receives the monitorTimeout flag, the connection monitor reference
 * and the derived TimeSpan. SliceMonitorMsg (TimerStarted, SliceTimeout) and
 * PauseTimeoutMonitoringState (Timeout) are F#-style unions with tag-based equality, ordering and
 * hashing. State and Timeout are F#-style records compared field by field. State holds the actor
 * context, two optional cancelable handles and an unsigned timer index; Timeout holds one unsigned
 * index.
 */
using System;
using System.Diagnostics;
using Akka.Actor;
using Akkling;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static TORRETO.FsUtilities.MeasurementUnits;

namespace TORRETO.DynamoCore.Daemon.Streaming
{
    public static partial class SliceMonitor
    {
        /// <summary>
        /// Returns the spawned actor's reference retyped to accept object messages. The timeout is
        /// fixed here from dataRate, so a different wait period needs a new actor. The child name
        /// is constant, and Akka requires child names to be unique under a parent, so only one live
        /// instance can exist per parent at a time.
        /// </summary>
        internal static IActorRef<object>
        sliceMonitor(IActorRefFactory parent, double dataRate, bool monitorTimeout, ICanTell<SliceMonitorMsg> connMonitor)
        {
            // Reciprocal of dataRate, e.g. dataRate 0.1 gives 10 and dataRate 2 gives 0.5. The
            // timeout below is five times this value when it is at least 5, otherwise a flat 5
            // seconds. For example, 10 gives 50 s, while 4 or 0.5 give 5 s. A dataRate of zero
            // yields infinity, which TimeSpan.FromSeconds rejects with an OverflowException, so
            // callers must pass a nonzero rate. A negative rate falls into the 5-second branch.
            var dataRateHertz = 1 / dataRate;

            /// configure how long to wait.
            var timeout = TimeSpan.FromSeconds(
                stripUnits(
                    dataRateHertz >= 5
                        ? 5 * dataRateHertz
                        : 5
                )
            );

            // The F# closure captures monitorTimeout, connMonitor and the computed timeout. Every
            // actor instance built from these Props therefore shares the same settings, and only
            // the actor context differs. FuncConvert adapts the C# lambda into the FSharpFunc that
            // Akkling's FunActor expects.
            return
                Spawn.spawn(
                    parent
                ,   "slice-monitor"
                ,   Akkling.Props.Props<object>.Create<FunActor<object>, Actor<object>, object>(
                        FuncConvert.FromFunc<Actor<object>, Effect<object>>(
                            ctx => sliceMonitorActor(ctx, monitorTimeout, connMonitor, timeout)
                        )
                    )
                )
                .Retype<object>()
                ;
        }

        /// <summary>
        /// Two-case union with no payload: TimerStarted has tag 0 and SliceTimeout has tag 1. Each
        /// case is a shared singleton, so identity and tag equality agree for instances obtained
        /// through the static properties.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        internal sealed class SliceMonitorMsg
        :   IEquatable<SliceMonitorMsg>
        ,   System.Collections.IStructuralEquatable
        ,   IComparable<SliceMonitorMsg>
        ,   IComparable
        ,   System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Shared instance for tag 0, returned every time TimerStarted is read.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SliceMonitorMsg _unique_TimerStarted =
                new SliceMonitorMsg(0);

            /// <summary>
            /// Case discriminator. Equality, ordering and hashing all read only this value, so two
            /// instances with the same tag are interchangeable.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Int32 _tag;

            /// <summary>
            /// Any Int32 is accepted; only 0 and 1 match a case-test property, so other values
            /// would satisfy neither IsTimerStarted nor IsSliceTimeout.
            /// </summary>
            [DebuggerNonUserCode]
            internal SliceMonitorMsg(Int32 _tag) { this._tag = _tag; }

            /// <summary>
            /// Always returns the cached tag-0 instance rather than allocating a new one.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static SliceMonitorMsg TimerStarted { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get =>
                _unique_TimerStarted; }

            /// <summary>
            /// True when the tag is 0.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Boolean IsTimerStarted =>
                Tag == 0;

            /// <summary>
            /// Shared instance for tag 1, returned every time SliceTimeout is read.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly SliceMonitorMsg _unique_SliceTimeout =
                new SliceMonitorMsg(1);

            /// <summary>
            /// Always returns the cached tag-1 instance.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static SliceMonitorMsg SliceTimeout { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get =>
                _unique_SliceTimeout; }

            /// <summary>
            /// True when the tag is 1.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Boolean IsSliceTimeout =>
                Tag == 1;

            /// <summary>
            /// Exposes _tag unchanged; it is also used directly as the hash code.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Int32 Tag =>
                _tag;

            /// <summary>
            /// Feeds the DebuggerDisplay attribute using F#'s structured %A printing, with the
            /// flags and precision given in the format string.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerNonUserCode]
            internal Object __DebugDisplay() {
                return PrintFormatToString(
                    new PrintfFormat<FSharpFunc<SliceMonitorMsg, String>, Unit, String, String, String>(
                        "%+0.8A"
                    )
                ).Invoke(this);
            }

            /// <summary>
            /// Uses F#'s %A structured printing, so the output is the case name rather than the
            /// type name.
            /// </summary>
            public override String ToString() {
                return PrintFormatToString(
                    new PrintfFormat<FSharpFunc<SliceMonitorMsg, String>, Unit, String, String, SliceMonitorMsg>(
                        "%+A"
                    )
                ).Invoke(this);
            }

            /// <summary>
            /// Orders by tag. For TimerStarted compared with SliceTimeout, 0 - 1 gives -1, and the
            /// reverse gives 1. Equal tags give 0. Tags are only 0 or 1 through the static
            /// properties, so the subtraction cannot overflow.
            /// </summary>
            public Int32 CompareTo(SliceMonitorMsg obj) {
                // Within an instance method this is never null in C#, so in practice only the obj
                // null check chooses the branch.
                if ((Object)this != null) {
                    if (obj != null) {
                        var thisTag = _tag;

                        var objTag = obj._tag;

                        return
                            thisTag == objTag
                                ? 0
                                : thisTag - objTag;
                    }
                    else {
                        // Any instance sorts after null.
                        return 1;
                    }
                }
                else {
                    // Branch for a null receiver: null sorts before a non-null value and equals
                    // another null.
                    return
                        obj != null
                            ? -1
                            : 0;
                }
            }

            /// <summary>
            /// Casting throws InvalidCastException for an object of another type. A null argument
            /// becomes a null SliceMonitorMsg, which yields 1.
            /// </summary>
            public Int32 CompareTo(Object obj) {
                return
                    CompareTo(
                        (SliceMonitorMsg)obj);
            }

            /// <summary>
            /// The comparer is not consulted, because a tag comparison needs no custom comparison.
            /// The cast throws InvalidCastException for objects of another type.
            /// </summary>
            public Int32 CompareTo(Object obj, System.Collections.IComparer comp) {
                var tupledArg = (SliceMonitorMsg)obj;

                if ((Object)this != null) {
                    if ((SliceMonitorMsg)obj != null) {
                        var thisTag =
                            _tag;

                        var objTag =
                            tupledArg._tag;

                        return
                            thisTag == objTag
                                ? 0
                                : thisTag - objTag;
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    return
                        (SliceMonitorMsg)obj != null
                            ? -1
                            : 0;
                }
            }

            /// <summary>
            /// Hash is the tag itself, so TimerStarted hashes to 0 and SliceTimeout to 1.
            /// </summary>
            public Int32 GetHashCode(System.Collections.IEqualityComparer comp) {
                return
                    Tag;
            }

            /// <summary>
            /// Routes through the F# generic equality comparer so both hash paths give the same
            /// value.
            /// </summary>
            public sealed override Int32 GetHashCode() {
                return
                    GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The comparer parameter is unused; two messages are equal exactly when their tags
            /// match.
            /// </summary>
            internal Boolean Equals(SliceMonitorMsg obj, System.Collections.IEqualityComparer comp) {
                if ((Object)this != null) {
                    return
                        obj != null && (
                            _tag == obj._tag
                        );
                }
                else {
                    return
                        obj == null;
                }
            }

            /// <summary>
            /// Objects of any other type, and null, compare unequal rather than throwing.
            /// </summary>
            public Boolean Equals(Object obj, System.Collections.IEqualityComparer comp) {
                var tupledArg = (obj as SliceMonitorMsg);

                if (tupledArg != null) {
                    var obj1 = (SliceMonitorMsg)this;

                    var obj2 = (SliceMonitorMsg)tupledArg;

                    return
                        obj1.Equals(obj2, comp);
                }
                else {
                    return
                        false;
                }
            }

            /// <summary>
            /// Same tag test as the comparer overload, used by IEquatable consumers.
            /// </summary>
            public Boolean Equals(SliceMonitorMsg obj) {
                if ((Object)this != null) {
                    return
                        obj != null && (
                            _tag == obj._tag
                        );
                }
                else {
                    return
                        (Object)obj == null;
                }
            }

            /// <summary>
            /// Type-checks with as, so a foreign object or null returns false instead of throwing.
            /// </summary>
            public sealed override Boolean Equals(Object obj) {
                var obj0 = (obj as SliceMonitorMsg);

                if (obj0 != null) {
                    var obj1 =
                        (SliceMonitorMsg)obj0;

                    return
                        Equals(obj1);
                }
                else {
                    return
                        false;
                }
            }
        }

        /// <summary>
        /// Immutable record of the actor's working data. Any change means building a new instance
        /// through the constructor. Equality and hashing cover all four fields, but no ordering is
        /// defined.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        internal sealed class State :
            IEquatable<State>
        ,   System.Collections.IStructuralEquatable
        {
            /// <summary>
            /// Actor context the state belongs to; part of equality and hashing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Actor<object> _ctx;

            /// <summary>
            /// Optional cancelable handle; None means no handle is held.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<ICancelable> _cancelTimer;

            /// <summary>
            /// Unsigned counter carried with the state; part of equality and hashing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal UInt64 _timerIndex;

            /// <summary>
            /// Second optional cancelable handle, independent of _cancelTimer.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<ICancelable> _pauseTimeoutMonitoring;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal Actor<object> ctx =>
                _ctx;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal FSharpOption<ICancelable> cancelTimer =>
                _cancelTimer;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal UInt64 timerIndex =>
                _timerIndex;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal FSharpOption<ICancelable> pauseTimeoutMonitoring =>
                _pauseTimeoutMonitoring;

            /// <summary>
            /// Stores the arguments as given, with no checks; null options stand for F# None.
            /// </summary>
            internal State(Actor<object> ctx, FSharpOption<ICancelable> cancelTimer, UInt64 timerIndex, FSharpOption<ICancelable> pauseTimeoutMonitoring)
            {
                _ctx = ctx;
                _cancelTimer = cancelTimer;
                _timerIndex = timerIndex;
                _pauseTimeoutMonitoring = pauseTimeoutMonitoring;
            }

            public override string ToString()
            {
                return PrintFormatToString(
                    new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>(
                        "%+A"
                    )
                ).Invoke(this);
            }

            /// <summary>
            /// Mixes fields in reverse declaration order. Each step adds a constant, the field hash
            /// and a shifted copy of the running total, so field order matters. Equal records hash
            /// alike because each field uses the same comparer as Equals.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if ((object)this != null)
                {
                    var num = 0;
                    // num is still 0 here, so the shift term contributes nothing and the first
                    // field hash plus the constant seeds the value.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ICancelable>>(
                        comp, _pauseTimeoutMonitoring) + ((num << 6) + (num >> 2)));
                    var num2 = -1640531527;
                    var num3 = _timerIndex;
                    // Folds the 64-bit index into 32 bits by XORing its high and low halves. For
                    // example, 0x1_0000_0002 gives 1 ^ 2 = 3 before mixing.
                    num = num2 + ((int)num3 ^ (int)(num3 >> 32)) + ((num << 6) + (num >> 2));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ICancelable>>(
                        comp, _cancelTimer) + ((num << 6) + (num >> 2)));
                    // The context is mixed last; its hash comes from the F# generic hash with the
                    // supplied comparer.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Actor<object>>(
                        comp, _ctx) + ((num << 6) + (num >> 2)));
                    return num;
                }

                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Field-by-field equality with the supplied comparer, short-circuiting on the first
            /// mismatch. A null argument gives false.
            /// </summary>
            internal bool Equals(State obj, System.Collections.IEqualityComparer comp)
            {
                if ((object)this != null)
                {
                    if (obj != null)
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<
                            Actor<object>>(
                            comp, _ctx, obj._ctx) &&
                               LanguagePrimitives.HashCompare
                                   .GenericEqualityWithComparerIntrinsic<
                                       FSharpOption<ICancelable>>(
                                       comp, _cancelTimer, obj._cancelTimer) &&
                               _timerIndex ==
                               obj._timerIndex &&
                               LanguagePrimitives.HashCompare
                                   .GenericEqualityWithComparerIntrinsic<
                                       FSharpOption<ICancelable>>(
                                       comp, _pauseTimeoutMonitoring, obj._pauseTimeoutMonitoring);
                    return false;
                }

                return (object)obj == null;
            }

            /// <summary>
            /// Foreign types and null yield false instead of an exception.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                var obj2 = obj as State;
                if (obj2 != null)
                    return Equals(obj2, comp);
                return false;
            }

            /// <summary>
            /// Same field checks, but using F#'s equivalence-relation equality without a
            /// caller-supplied comparer.
            /// </summary>
            public bool Equals(State obj)
            {
                if ((object)this != null)
                {
                    if (obj != null)
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<
                            Actor<object>>(_ctx,
                            obj._ctx) &&
                               LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<
                                   FSharpOption<ICancelable>>(
                                   _cancelTimer, obj._cancelTimer) &&
                               _timerIndex ==
                               obj._timerIndex &&
                               LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<
                                   FSharpOption<ICancelable>>(
                                   _pauseTimeoutMonitoring, obj._pauseTimeoutMonitoring);
                    return false;
                }

                return (object)obj == null;
            }

            /// <summary>
            /// Type-tests with as, then delegates to the typed overload.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var y = obj as State;
                if (y != null)
                    return Equals(y);
                return false;
            }
        }

        /// <summary>
        /// Single-case union whose only case is Timeout, with no payload. Every non-null instance
        /// is equal to every other, compares as 0 and hashes to 0.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        internal sealed class PauseTimeoutMonitoringState
        :   System.IEquatable<PauseTimeoutMonitoringState>
        ,   System.Collections.IStructuralEquatable
        ,   System.IComparable<PauseTimeoutMonitoringState>
        ,   System.IComparable
        ,   System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Shared instance returned by the Timeout property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly PauseTimeoutMonitoringState
                _unique_Timeout =
                new PauseTimeoutMonitoringState();

            /// <summary>
            /// Holds no data; instances differ only by reference, which equality ignores.
            /// </summary>
            [DebuggerNonUserCode]
            internal PauseTimeoutMonitoringState()
            {
            }

            /// <summary>
            /// Always returns the cached instance.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static PauseTimeoutMonitoringState Timeout
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get { return _unique_Timeout; }
            }

            /// <summary>
            /// Constant 0, because only one case exists.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int Tag
            {
                get { return 0; }
            }

            /// <summary>
            /// Feeds DebuggerDisplay using F# structured printing.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return PrintFormatToString(
                    new PrintfFormat<FSharpFunc<PauseTimeoutMonitoringState, String>, Unit, String, String, String>(
                        "%+0.8A"
                    )
                ).Invoke(this);
            }

            /// <summary>
            /// Prints the case name via F#'s %A format.
            /// </summary>
            public override String ToString()
            {
                return PrintFormatToString(
                    new PrintfFormat<FSharpFunc<PauseTimeoutMonitoringState, String>, Unit, String, String, PauseTimeoutMonitoringState>(
                        "%+A"
                    )
                ).Invoke(this);
            }

            /// <summary>
            /// Any two non-null instances are equal in order. A non-null instance sorts after null,
            /// null sorts before a non-null value, and two nulls compare equal.
            /// </summary>
            public Int32 CompareTo(PauseTimeoutMonitoringState obj) {
                if ((Object)this != null) {
                    return
                        obj != null
                            ? 0
                            : 1;
                }
                else {
                    return
                        obj != null
                            ? -1
                            : 0;
                }
            }

            /// <summary>
            /// The cast throws InvalidCastException for objects of another type.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((PauseTimeoutMonitoringState) obj);
            }

            /// <summary>
            /// Ignores the comparer; the result depends only on whether obj is null.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                var tupledArg = (PauseTimeoutMonitoringState) obj;
                if ((object) this != null)
                    return (PauseTimeoutMonitoringState) obj != null ? 0 : 1;
                return (PauseTimeoutMonitoringState) obj != null ? -1 : 0;
            }

            /// <summary>
            /// Constant hash, consistent with every instance being equal.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) { return 0; }

            public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }

            /// <summary>
            /// Equal whenever the other value is non-null; no data is compared.
            /// </summary>
            internal bool Equals(PauseTimeoutMonitoringState obj, System.Collections.IEqualityComparer comp)
            {
                if ((object) this != null)
                    return obj != null;
                return (object) obj == null;
            }

            /// <summary>
            /// Non-matching types and null give false.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                var obj2 = obj as PauseTimeoutMonitoringState;
                if (obj2 != null)
                    return Equals(obj2, comp);
                return false;
            }

            /// <summary>
            /// Same null-only test as the comparer overload.
            /// </summary>
            public bool Equals(PauseTimeoutMonitoringState obj)
            {
                if ((object) this != null)
                    return obj != null;
                return (object) obj == null;
            }

            /// <summary>
            /// Type-tests with as, then delegates to the typed overload.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                var y = obj as PauseTimeoutMonitoringState;
                if (y != null)
                    return Equals(y);
                return false;
            }
        }

        /// <summary>
        /// Record wrapping one unsigned index. Equality, hashing and ordering all follow that index
        /// alone.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        internal sealed class Timeout
        :   IEquatable<Timeout>
        ,   System.Collections.IStructuralEquatable
        ,   IComparable<Timeout>
        ,   IComparable
        ,   System.Collections.IStructuralComparable
        {

            /// <summary>
            /// The only data field, read by every comparison and the hash.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal UInt64 _timeoutIndex;

            /// <summary>
            /// Stores the index unchanged; every ulong value is accepted.
            /// </summary>
            internal Timeout(UInt64 timeoutIndex)
            {
                _timeoutIndex = timeoutIndex;
            }

            /// <summary>
            /// Read-only view of _timeoutIndex.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal UInt64 timeoutIndex
            {
                get { return _timeoutIndex; }
            }

            /// <summary>
            /// Prints the record with its field name via F#'s %A format.
            /// </summary>
            public override String ToString() {
                return PrintFormatToString(
                    new PrintfFormat<FSharpFunc<Timeout, String>, Unit, String, String, Timeout>(
                        "%+A"
                    )
                ).Invoke(this);
            }

            /// <summary>
            /// Yields exactly -1, 0 or 1 from two boolean tests rather than subtracting.
            /// Subtracting ulong values would wrap and could not express a negative result. For
            /// example, 3 against 7 gives 0 - 1 = -1.
            /// </summary>
            public Int32 CompareTo(Timeout obj) {
                if ((Object)this != null) {
                    if (obj != null) {
                        return
                            (_timeoutIndex > obj._timeoutIndex ? 1 : 0)
                                - (_timeoutIndex < obj._timeoutIndex ? 1 : 0);
                    }
                    else {
                        // A non-null record sorts after null.
                        return 1;
                    }
                }
                else {
                    // Null receiver branch: -1 against a value, 0 against null.
                    return
                        obj != null ? -1 : 0;
                }
            }

            /// <summary>
            /// The cast throws InvalidCastException for objects of another type; null gives 1.
            /// </summary>
            public Int32 CompareTo(Object obj) {
                return
                    CompareTo((Timeout)obj);
            }

            /// <summary>
            /// The comparer is unused; ordering is the plain unsigned comparison of the indexes.
            /// </summary>
            public Int32 CompareTo(Object obj, System.Collections.IComparer comp) {
                var tupledArg = (Timeout)obj;

                if ((Object)this != null) {
                    if ((Timeout)obj != null) {
                        return
                            (_timeoutIndex > tupledArg._timeoutIndex ? 1 : 0)
                                - (_timeoutIndex < tupledArg._timeoutIndex ? 1 : 0);
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    return
                        (Timeout)obj != null ? -1 : 0;
                }
            }

            /// <summary>
            /// Adds a constant to the XOR of the index's high and low 32-bit halves. For example,
            /// index 5 gives the constant plus 5, and 0x1_0000_0001 gives the constant plus 0.
            /// Distinct indexes can therefore share a hash.
            /// </summary>
            public Int32 GetHashCode(System.Collections.IEqualityComparer comp) {
                return
                    -1640531527 + (
                        (int)_timeoutIndex ^ (int)(_timeoutIndex >> 32)
                    );
            }

            /// <summary>
            /// Delegates to the comparer overload so both hash paths agree.
            /// </summary>
            public sealed override Int32 GetHashCode() {
                return
                    GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal exactly when the indexes match; the comparer is not used.
            /// </summary>
            internal Boolean Equals(Timeout obj, System.Collections.IEqualityComparer comp) {
                if ((Object)this != null) {
                    return
                        obj != null && (
                            _timeoutIndex == obj._timeoutIndex
                        );
                }
                else {
                    return
                        obj == null;
                }
            }

            /// <summary>
            /// Foreign types and null give false without throwing.
            /// </summary>
            public Boolean Equals(Object obj, System.Collections.IEqualityComparer comp) {
                var tupledArg = (obj as Timeout);

                if (tupledArg != null) {
                    var obj1 = (Timeout)this;

                    var obj2 = (Timeout)tupledArg;

                    return
                        obj1.Equals(obj2, comp);
                }
                else {
                    return
                        false;
                }
            }

            /// <summary>
            /// Same index test, used through IEquatable.
            /// </summary>
            public Boolean Equals(Timeout obj) {
                if ((Object)this != null) {
                    return
                        obj != null && (
                            _timeoutIndex == obj._timeoutIndex
                        );
                }
                else {
                    return
                        (Object)obj == null;
                }
            }

            /// <summary>
            /// Type-tests with as, then delegates to the typed overload.
            /// </summary>
            public sealed override Boolean Equals(Object obj) {
                var obj0 = (obj as Timeout);

                if (obj0 != null) {
                    var obj1 =
                        (Timeout)obj0;

                    return
                        Equals(obj1);
                }
                else {
                    return
                        false;
                }
            }
        }
    }
}
