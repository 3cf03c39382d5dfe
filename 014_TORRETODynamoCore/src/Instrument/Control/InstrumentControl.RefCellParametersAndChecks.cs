/*
 * Defines the records and function objects that the instrument lockout control logic passes
 * between WAkka actions. Parameters and State are immutable records with structural equality and
 * hashing, and State is also ordered by heartbeat index, then refs, then status. UpdateClients is
 * a one-case union with no fields. A lockout command result goes through CheckLockoutCommandResult
 * to a bool, and RunIfSucceeded turns that bool into either a call to Internal.cwd or the
 * unchanged State. ReturnWithStatus and StashWithStopCheck supply the State update and the
 * per-message stop-or-stash decision.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Akka.Actor;
using static Akkling.ActorRefs;
using TORRETO.DynamoCore.Daemon.Control;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static WAkka.Simple;
using static WAkka.Common.CommonActions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using Types = TORRETO.DynamoCore.Daemon.DaemonActions.Types;


namespace TORRETO.DynamoCore.Instrument.Control
{
    /// <summary>
    /// Manage lockout status.
    /// </summary>
    public static partial class InstrumentControl
    {
        internal static partial class Internal
        {
            internal sealed partial class Parameters : IEquatable<Parameters>, IStructuralEquatable
            {
                /// <summary>
                /// Folds the seven fields into one hash in reverse field order, from cwr down to
                /// cwl. Each step adds the field hash to the running value shifted left 6 and right
                /// 2, plus a fixed constant, so the same values in another order give a different
                /// hash. The actor references and the factory are hashed through the supplied
                /// comparer. The strings use their own GetHashCode, and a null string counts as 0.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if ((object)this == null)
                        return 0;
                    var hash = 0;
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<LockoutStatus>>(comp, cwr) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<DaemonControl.ControlMsg>>(comp, cwq) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + ((cwp == null ? 0 : cwp.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + ((cwo == null ? 0 : cwo.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + ((cwn == null ? 0 : cwn.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRefFactory>(comp, cwm) + ((hash << 6) + (hash >> 2)));
                    // cwl is hashed with its own comparer-aware GetHashCode, so cwl must not be
                    // null here.
                    hash = -1640531527 + (cwl.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                /// <summary>
                /// Uses the F# generic equality comparer, so the default hash agrees with
                /// Equals(Parameters) for equal records.
                /// </summary>
                public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                /// <summary>
                /// Compares fields in declaration order and stops at the first mismatch. Strings
                /// use string.Equals, which is ordinal and treats two nulls as equal. The actor
                /// references and the factory go through the supplied comparer.
                /// </summary>
                internal bool Equals(Parameters obj, IEqualityComparer comp)
                {
                    if ((object)this == null)
                        return (object)obj == null;
                    else if ((object)obj == null)
                        return false;
                    else
                        return cwl.Equals(obj.cwl, comp)
                               && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRefFactory>(comp, cwm, obj.cwm)
                               && string.Equals(cwn, obj.cwn)
                               && string.Equals(cwo, obj.cwo)
                               && string.Equals(cwp, obj.cwp)
                               && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<DaemonControl.ControlMsg>>(comp, cwq, obj.cwq)
                               && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<LockoutStatus>>(comp, cwr, obj.cwr);
                }
                /// <summary>
                /// The as-cast gives null for a non-Parameters argument, and the null branch then
                /// reports the two as unequal.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as Parameters, comp);
                /// <summary>
                /// Same field order as the comparer overload, but it uses cwl's own Equals and the
                /// ER form of F# generic equality for the factory and actor references.
                /// </summary>
                public bool Equals(Parameters obj)
                {
                    if ((object)this == null)
                        return (object)obj == null;
                    else if ((object)obj == null)
                        return false;
                    else
                        return cwl.Equals(obj.cwl)
                               && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRefFactory>(cwm, obj.cwm)
                               && string.Equals(cwn, obj.cwn)
                               && string.Equals(cwo, obj.cwo)
                               && string.Equals(cwp, obj.cwp)
                               && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<DaemonControl.ControlMsg>>(cwq, obj.cwq)
                               && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<LockoutStatus>>(cwr, obj.cwr);
                }
                public sealed override bool Equals(object obj) => Equals(obj as Parameters);
            }

            /// <summary>
            /// Immutable loop state: a change always builds a new instance, as ReturnWithStatus
            /// does, rather than changing one.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// First ordering key; Start sets it to 0.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _heartbeatIndex;
                /// <summary>
                /// Persistent F# map keyed by actor reference; Start supplies an empty map.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly FSharpMap<IActorRef, int> _refs;
                /// <summary>
                /// Current lockout status. Equals, CompareTo and GetHashCode call methods on it
                /// directly, so it must not be null.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly LockoutStatus _status;
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal int heartbeatIndex { [DebuggerNonUserCode] get { return _heartbeatIndex; } }
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal FSharpMap<IActorRef, int> refs { [DebuggerNonUserCode] get { return _refs; } }
                [CompilationMapping(SourceConstructFlags.Field, 2)]
                internal LockoutStatus status { [DebuggerNonUserCode] get { return _status; } }
                /// <summary>
                /// Stores the three values without checks; callers must pass a non-null refs map
                /// and status.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State))]
                internal State(int heartbeatIndex, FSharpMap<IActorRef, int> refs, LockoutStatus status)
                {
                    _heartbeatIndex = heartbeatIndex;
                    _refs = refs;
                    _status = status;
                }
                /// <summary>
                /// Formats with F#'s %+A pattern, which prints the record together with its field
                /// names.
                /// </summary>
                public override string ToString() =>
                    ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);
                /// <summary>
                /// Orders lexicographically. For example, heartbeat 3 against 5 returns -1 without
                /// looking further, and equal heartbeats fall through to the map and then to the
                /// status. A null this against a null argument gives 0, and non-null against null
                /// gives 1.
                /// </summary>
                public int CompareTo(State obj)
                {
                    if ((object)this != null)
                    {
                        if ((object)obj != null)
                        {
                            var compare_primitive = 0;
                            var compare_tupler = LanguagePrimitives.GenericComparer;
                            var compare_primitive_1 = _heartbeatIndex;
                            var compare_primitive_2 = obj._heartbeatIndex;
                            // Subtracting the two flags yields -1, 0 or 1 without integer
                            // subtraction. With int.MinValue against 1, a plain a - b would wrap
                            // to a positive number, while this form gives -1.
                            compare_primitive = (compare_primitive_1 > compare_primitive_2 ? 1 : 0) - (compare_primitive_1 < compare_primitive_2 ? 1 : 0);
                            if (compare_primitive < 0)
                                return compare_primitive;
                            else if (compare_primitive > 0)
                                return compare_primitive;
                            else
                            {
                                // Uses the global generic comparer, not a caller's, and reuses
                                // compare_primitive_1 to hold the map result.
                                compare_primitive_1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<IActorRef, int>>(LanguagePrimitives.GenericComparer, _refs, obj._refs);
                                if (compare_primitive_1 < 0)
                                    return compare_primitive_1;
                                else if (compare_primitive_1 > 0)
                                    return compare_primitive_1;
                                else
                                {
                                    compare_tupler = LanguagePrimitives.GenericComparer;
                                    // Status is the last tie-breaker, so its result is returned
                                    // whatever its sign.
                                    compare_primitive = _status.CompareTo(obj._status, compare_tupler);
                                    return compare_primitive;
                                }
                            }
                        }
                        else
                            return 1;
                    }
                    else
                        return (object)obj == null ? 0 : -1;
                }
                /// <summary>
                /// A non-State argument throws InvalidCastException. A null argument casts to null
                /// and compares as less, returning 1.
                /// </summary>
                public int CompareTo(object obj) => CompareTo((State)obj);
                /// <summary>
                /// Same three-step order as CompareTo(State), but it passes the caller's comparer
                /// down to the map and the status.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    State other = ((State)obj);
                    if ((object)this != null)
                    {
                        if ((object)other != null)
                        {
                            var compare_primitive = 0;
                            var compare_primitive_1 = _heartbeatIndex;
                            var compare_primitive_2 = other._heartbeatIndex;
                            compare_primitive = (compare_primitive_1 > compare_primitive_2 ? 1 : 0) - (compare_primitive_1 < compare_primitive_2 ? 1 : 0);
                            if (compare_primitive < 0)
                                return compare_primitive;
                            else if (compare_primitive > 0)
                                return compare_primitive;
                            else
                            {
                                compare_primitive = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<IActorRef, int>>(comp, _refs, other._refs);
                                if (compare_primitive < 0)
                                    return compare_primitive;
                                else if (compare_primitive > 0)
                                    return compare_primitive;
                                else
                                    return _status.CompareTo(other._status, comp);
                            }
                        }
                        else
                            return 1;
                    }
                    else
                        return (object)other == null ? 0 : -1;
                }
                /// <summary>
                /// Builds a fresh initial state on every read: heartbeat 0, no refs, and NoLockout
                /// with an empty client array.
                /// </summary>
                internal static State Start => new State(0,
                                                         MapModule.Empty<IActorRef, int>(),
                                                         new LockoutStatus(LockoutOwner.NoLockout, new ControlClient[]{}));
                /// <summary>
                /// Hashes the fields in reverse order, status then refs then heartbeat, and adds
                /// the heartbeat integer in directly as its own hash.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if ((object)this == null)
                        return 0;
                    var hash = 0;
                    hash = -1640531527 + (_status.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<IActorRef, int>>(comp, _refs) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (_heartbeatIndex + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                /// <summary>
                /// Checks the integer first because it is cheapest, then the map through the
                /// comparer, then the status.
                /// </summary>
                internal bool Equals(State obj, IEqualityComparer comp)
                {
                    if ((object)this == null)
                        return (object)obj == null;
                    else if ((object)obj == null)
                        return false;
                    else
                        return _heartbeatIndex == obj._heartbeatIndex
                               && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<IActorRef, int>>(comp, _refs, obj._refs)
                               && _status.Equals(obj._status, comp);
                }
                public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as State, comp);
                /// <summary>
                /// Same order as the comparer overload, using the ER form of generic equality for
                /// the map.
                /// </summary>
                public bool Equals(State obj)
                {
                    if ((object)this == null)
                        return (object)obj == null;
                    else if ((object)obj == null)
                        return false;
                    else
                        return _heartbeatIndex == obj._heartbeatIndex
                               && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<IActorRef, int>>(_refs, obj._refs)
                               && _status.Equals(obj._status);
                }
                public sealed override bool Equals(object obj) => Equals(obj as State);
            }


            /// <summary>
            /// Single-case union with no fields: every non-null instance is equal, hashes to 0 and
            /// compares as 0.
            /// </summary>
            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class UpdateClients : IEquatable<UpdateClients>, IStructuralEquatable, IComparable<UpdateClients>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Shared instance returned by Instance, so callers need not allocate one.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly UpdateClients _unique_UpdateClients = new UpdateClients();
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(UpdateClients))]
                [DebuggerNonUserCode]
                internal UpdateClients()
                {
                }
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static UpdateClients Instance
                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                    get
                    {
                        return _unique_UpdateClients;
                    }
                }
                /// <summary>
                /// Always 0, because the union has only this one case.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int Tag
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return 0;
                    }
                }
                [SpecialName]
                [DebuggerNonUserCode]
                internal object __DebugDisplay()
                {
                    // %+0.8A prints the value in F# structured format for the debugger view.
                    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateClients, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                }
                public override string ToString() =>
                    ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateClients, string>, Unit, string, string, UpdateClients>("%+A")).Invoke(this);
                /// <summary>
                /// Any two non-null values compare as 0, and a non-null value sorts after null.
                /// </summary>
                public int CompareTo(UpdateClients obj)
                {
                    if ((object)this != null)
                        return obj == null ? 1 : 0;
                    else
                        return obj == null ? 0 : -1;
                }
                public int CompareTo(object obj) => CompareTo((UpdateClients)obj);
                /// <summary>
                /// The cast throws for a non-UpdateClients argument, and the comparer is ignored
                /// because there are no fields to compare.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    UpdateClients other = ((UpdateClients)obj);
                    if ((object)this != null)
                        return other == null ? 1 : 0;
                    else
                        return other == null ? 0 : -1;
                }
                /// <summary>
                /// A constant 0 keeps the hash consistent with Equals, which treats every pair of
                /// non-null instances as equal.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if ((object)this == null)
                        return 0;
                    return 0;
                }
                public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                /// <summary>
                /// True whenever both sides are non-null, since the case has no fields.
                /// </summary>
                internal bool Equals(UpdateClients obj, IEqualityComparer comp)
                {
                    if ((object)this == null)
                        return (object)obj == null;
                    else if ((object)obj == null)
                        return false;
                    else
                        return true;
                }
                public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as UpdateClients, comp);
                public bool Equals(UpdateClients obj)
                {
                    if ((object)this == null)
                        return (object)obj == null;
                    else if ((object)obj == null)
                        return false;
                    else
                        return true;
                }
            public sealed override bool Equals(object obj) => Equals(obj as UpdateClients);
            }





            /// <summary>
            /// Message filter used while waiting: it returns Stop only for an InstrumentControlMsg
            /// whose Tag is 0. Every other message, whether another InstrumentControlMsg case or
            /// any other type, gets NewStash(true).
            /// </summary>
            [Serializable]
            internal sealed class StashWithStopCheck : FSharpFunc<object, MessageAction>
            {
                [DebuggerNonUserCode]
                internal StashWithStopCheck()
                {
                }
                public override MessageAction Invoke(object msg)
                {
                    if (msg is InstrumentControlMsg)
                    {
                        var matchValue0 = (InstrumentControlMsg)msg;
                        // Tag 0 is the first declared case of the InstrumentControlMsg union.
                        if (matchValue0.Tag == 0)
                            return MessageAction.Stop;
                        else
                            return MessageAction.NewStash(true);
                    }
                    else
                        return MessageAction.NewStash(true);
                }
                /// <summary>
                /// Has no captured state, so one shared instance serves every caller.
                /// </summary>
                internal static readonly StashWithStopCheck Instance = new StashWithStopCheck();
            }


            /// <summary>
            /// Turns a lockout command's ActionResult into an action yielding true on Success. Any
            /// other result is logged with the command text and yields false, and that bool is what
            /// RunIfSucceeded takes as input.
            /// </summary>
            [Serializable]
            internal sealed class CheckLockoutCommandResult : FSharpFunc<Types.ActionResult<Unit>, ActionBase<bool, SimpleExtra>>
            {
                public WAkka.Common.Logger log;
                /// <summary>
                /// Used only in the error message, to name which command failed.
                /// </summary>
                public string cmd;
                [DebuggerNonUserCode]
                internal CheckLockoutCommandResult(WAkka.Common.Logger log, string cmd)
                {
                    this.log = log;
                    this.cmd = cmd;
                }
                public override ActionBase<bool, SimpleExtra> Invoke(Types.ActionResult<Unit> res)
                {
                    // Only the Success case counts. Every other case falls through to the logged
                    // failure and false.
                    if (res is Types.ActionResult<Unit>.Success)
                        return actor.Return<bool, SimpleExtra>(true);
                    log.Error($"Got error in lockout command {cmd}: {res}");
                    return actor.Return<bool, SimpleExtra>(false);
                }
            }


            /// <summary>
            /// Predicate over a ControlClient: true when its eeu field is anything other than
            /// ClientControlLevel.NoControl, compared with F# generic equality.
            /// </summary>
            [Serializable]
            internal sealed class HasControl : FSharpFunc<ControlClient, bool>
            {
                [DebuggerNonUserCode]
                internal HasControl()
                {
                }
                public override bool Invoke(ControlClient c)
                {
                    return !c.eeu.Equals(ClientControlLevel.NoControl, LanguagePrimitives.GenericEqualityComparer);
                }
                /// <summary>
                /// Has no captured state, so one shared instance is reused.
                /// </summary>
                internal static readonly HasControl Instance = new HasControl();
            }


            /// <summary>
            /// Holds every argument Internal.cwd needs so the call can wait for the bool from a
            /// command check. On true it runs Internal.cwd with them, and on false it returns the
            /// captured state unchanged, so a failed command leaves the state as it was.
            /// </summary>
            [Serializable]
            internal sealed class RunIfSucceeded : FSharpFunc<bool, ActionBase<State, SimpleExtra>>
            {
                public Parameters ps;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public WAkka.Common.Logger log;
                public FSharpFunc<object, MessageAction> stashWithStopCheck;
                /// <summary>
                /// An F# ref cell: holders of the same cell see each other's writes, so this is
                /// shared rather than copied into the closure.
                /// </summary>
                public FSharpRef<string> forceCmd;
                /// <summary>
                /// The state as it stood when the closure was built. It is returned unchanged on
                /// failure and handed to Internal.cwd on success.
                /// </summary>
                public State state;
                public bool firstTime;
                public bool regainControlIfLost;
                [DebuggerNonUserCode]
                internal RunIfSucceeded(Parameters ps, WAkka.Common.Logger log, FSharpFunc<object, MessageAction> stashWithStopCheck, FSharpRef<string> forceCmd, State state, bool firstTime, bool regainControlIfLost)
                {
                    this.ps = ps;
                    this.log = log;
                    this.stashWithStopCheck = stashWithStopCheck;
                    this.forceCmd = forceCmd;
                    this.state = state;
                    this.firstTime = firstTime;
                    this.regainControlIfLost = regainControlIfLost;
                }
                public override ActionBase<State, SimpleExtra> Invoke(bool succeeded)
                {
                    if (succeeded)
                        return Internal.cwd(ps, log, stashWithStopCheck, forceCmd, state, firstTime, regainControlIfLost);
                    else
                        return actor.Return<State, SimpleExtra>(state);
                }
            }


            /// <summary>
            /// Ignores its unit input and yields a copy of state with the status replaced. For
            /// example, a state of heartbeat 4 with refs m and status s becomes heartbeat 4, refs m
            /// and newStatus.
            /// </summary>
            [Serializable]
            internal sealed class ReturnWithStatus : FSharpFunc<Unit, ActionBase<State, SimpleExtra>>
            {
                public State state;
                public LockoutStatus newStatus;
                [DebuggerNonUserCode]
                internal ReturnWithStatus(State state, LockoutStatus newStatus)
                {
                    this.state = state;
                    this.newStatus = newStatus;
                }
                public override ActionBase<State, SimpleExtra> Invoke(Unit _)
                {
                    // Keeps the heartbeat index and refs map of the captured state and swaps in
                    // only the status.
                    return actor.Return<State, SimpleExtra>(new State(state._heartbeatIndex, state._refs, newStatus));
                }
            }


            [Serializable]
            internal sealed partial class aee : FSharpFunc<WAkka.Common.Logger, ActionBase<State, SimpleExtra>>
            {
                /// <summary>
                /// Captured together with the ActionResult carrying a ControlClient array, so that
                /// once a logger is supplied the type can produce a State action from them.
                /// </summary>
                public State state;
                public Types.ActionResult<ControlClient[]> res;
                [DebuggerNonUserCode]
                internal aee(State state, Types.ActionResult<ControlClient[]> res)
                {
                    this.state = state;
                    this.res = res;
                }
            }
        }
    }
}
