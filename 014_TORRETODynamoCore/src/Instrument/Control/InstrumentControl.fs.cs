/*
 * Gives a three-case tagged message type its equality, ordering and hashing, and defines its case
 * classes, debugger views and a one-field record that holds an int index. Each case class passes a
 * fixed tag (1, 2 or 3) to the base constructor, and every comparison, equality and hash method
 * reads that shared _tag first. When two values have the same tag, the method casts both to the
 * matching case class and checks its fields in a fixed order. The comparer-taking overloads pass
 * their comparer down to every field, while the plain overloads use the default generic comparer
 * or equality. The debugger proxy classes expose the case fields, which are otherwise hidden from
 * the debugger.
 */
using static Akkling.ActorRefs;
using Microsoft.FSharp.Core;
using Akka.Actor;
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using static TORRETO.DynamoCore.Daemon.Control.DaemonControl;

namespace TORRETO.DynamoCore.Instrument.Control {
    public static partial class InstrumentControl {
        internal static partial class Internal {
            internal partial class InstrumentControlMsg : IEquatable<InstrumentControlMsg>, IComparable<InstrumentControlMsg>, IComparable, IStructuralEquatable, IStructuralComparable {
                /// <summary>
                /// Orders two messages: a non-null value sorts after null, different cases sort by
                /// tag, and values of the same case sort field by field, stopping at the first
                /// field that differs.
                /// </summary>
                public int CompareTo(InstrumentControlMsg obj) {
                    if (this is not null) {
                        if (((object)obj) is not null) {
                            // The raw tags are read directly so that values of different cases can
                            // be ranked by subtraction further down, without casting either side.
                            int num = this._tag;
                            int num2 = obj._tag;
                            if (num == num2) {
                                // Both tags are equal here, so switching on this value's Tag also
                                // picks the case class that obj can be safely cast to.
                                switch (Tag) {
                                    case 1: {
                                            AcquireLockout acquireLockout = (AcquireLockout)this;
                                            AcquireLockout acquireLockout2 = (AcquireLockout)obj;
                                            int num3;
                                            // The force flag is checked first and decides the
                                            // order by itself when the two flags differ;
                                            // bool.CompareTo puts false before true, so a
                                            // non-forced request sorts first.
                                            if (acquireLockout._force != acquireLockout2._force) {
                                                num3 = acquireLockout._force.CompareTo(acquireLockout2._force);
                                            }
                                            else {
                                                // Reached only when both force flags match; the
                                                // owners are then compared through the generic
                                                // comparer, and a zero result falls through to recv.
                                                num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, acquireLockout._owner, acquireLockout2._owner);
                                            }

                                            if (num3 != 0) {
                                                return num3;
                                            }

                                            // Last tie-breaker for this case; when force, owner
                                            // and recv all compare as zero, the two messages are
                                            // equal in order.
                                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, acquireLockout._recv, acquireLockout2._recv);
                                        }
                                    case 2: {
                                            ReleaseLockout releaseLockout = (ReleaseLockout)this;
                                            ReleaseLockout releaseLockout2 = (ReleaseLockout)obj;
                                            // This case has one field, so the owner comparison is
                                            // the whole result.
                                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, releaseLockout._owner, releaseLockout2._owner);
                                        }
                                    case 3: {
                                            DaemonCommand daemonCommand = (DaemonCommand)this;
                                            DaemonCommand daemonCommand2 = (DaemonCommand)obj;
                                            // The target reference is compared before the command,
                                            // so the command's own ordering is used only when the
                                            // targets tie.
                                            int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, daemonCommand.item1, daemonCommand2.item1);
                                            if (num3 != 0) {
                                                return num3;
                                            }

                                            IComparer genericComparer = LanguagePrimitives.GenericComparer;
                                            CommandMsg item = daemonCommand.item2;
                                            CommandMsg item2 = daemonCommand2.item2;
                                            // The command's structural CompareTo is given the
                                            // default generic comparer, so its nested fields are
                                            // ordered the same way as the fields at this level.
                                            return item.CompareTo(item2, genericComparer);
                                        }
                                }

                                // Any other tag has no field checks here, so equal tags alone make
                                // the two values equal in order.
                                return 0;
                            }

                            // Tags differ, so their difference is the result; for example, an
                            // AcquireLockout (tag 1) against a DaemonCommand (tag 3) gives 1 - 3 =
                            // -2, putting the lockout request first.
                            return num - num2;
                        }

                        // A non-null value always sorts after a null one.
                        return 1;
                    }

                    // Null sorts before any non-null message, and two nulls compare as equal
                    // below.
                    if (((object)obj) is not null) {
                        return -1;
                    }

                    return 0;
                }

                /// <summary>
                /// A plain cast is used, so passing an object that is not an InstrumentControlMsg
                /// throws InvalidCastException rather than returning a rank.
                /// </summary>
                public int CompareTo(object obj) {
                    return CompareTo((InstrumentControlMsg)obj);
                }

                /// <summary>
                /// Structural version of the ordering above: it follows the same tag and field
                /// sequence, but every field comparison goes through the supplied comparer instead
                /// of the default one.
                /// </summary>
                public int CompareTo(object obj, IComparer comp) {
                    InstrumentControlMsg instrumentControlMsg = (InstrumentControlMsg)obj;
                    if (this is not null) {
                        if (((InstrumentControlMsg)obj) is not null) {
                            int num = this._tag;
                            int num2 = instrumentControlMsg._tag;
                            if (num == num2) {
                                switch (Tag) {
                                    case 1: {
                                            AcquireLockout acquireLockout = (AcquireLockout)this;
                                            AcquireLockout acquireLockout2 = (AcquireLockout)instrumentControlMsg;
                                            int num3;
                                            if (acquireLockout._force != acquireLockout2._force) {
                                                num3 = acquireLockout._force.CompareTo(acquireLockout2._force);
                                            }
                                            else {
                                                // The supplied comparer decides owner order here, so
                                                // a caller's custom comparer can change how lockout
                                                // requests rank against each other.
                                                num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, acquireLockout._owner, acquireLockout2._owner);
                                            }

                                            if (num3 != 0) {
                                                return num3;
                                            }

                                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, acquireLockout._recv, acquireLockout2._recv);
                                        }
                                    case 2: {
                                            ReleaseLockout releaseLockout = (ReleaseLockout)this;
                                            ReleaseLockout releaseLockout2 = (ReleaseLockout)instrumentControlMsg;
                                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, releaseLockout._owner, releaseLockout2._owner);
                                        }
                                    case 3: {
                                            DaemonCommand daemonCommand = (DaemonCommand)this;
                                            DaemonCommand daemonCommand2 = (DaemonCommand)instrumentControlMsg;
                                            int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, daemonCommand.item1, daemonCommand2.item1);
                                            if (num3 != 0) {
                                                return num3;
                                            }

                                            CommandMsg item = daemonCommand.item2;
                                            CommandMsg item2 = daemonCommand2.item2;
                                            // The same comparer is passed into the command's own
                                            // comparison so that the whole nested value is ordered
                                            // under one set of rules.
                                            return item.CompareTo(item2, comp);
                                        }
                                }

                                return 0;
                            }

                            return num - num2;
                        }

                        return 1;
                    }

                    if (((InstrumentControlMsg)obj) is not null) {
                        return -1;
                    }

                    return 0;
                }

                /// <summary>
                /// Builds a hash by seeding with the case tag and folding in each field; Equals
                /// compares the same fields, so values it treats as equal under the same comparer
                /// get equal hashes.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp) {
                    if (((object)this) is not null) {
                        // Each step below replaces num with a fixed constant plus the field hash
                        // plus (num << 6) + (num >> 2), so both the field order and the earlier
                        // steps affect the result.
                        int num = 0;
                        switch (Tag) {
                            case 1: {
                                    AcquireLockout acquireLockout = (AcquireLockout)this;
                                    // Seeding with the tag keeps values from different cases apart
                                    // even when their field hashes match.
                                    num = 1;
                                    // Fields are folded in reverse of their declared order: recv
                                    // first, then owner, then force.
                                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, acquireLockout._recv) + ((num << 6) + (num >> 2)));
                                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, acquireLockout._owner) + ((num << 6) + (num >> 2)));
                                    // The force flag goes in through bool.GetHashCode and not
                                    // through the comparer, which matches how the equality methods
                                    // compare it directly with ==.
                                    num = -1640531527 + (acquireLockout._force.GetHashCode() + ((num << 6) + (num >> 2)));
                                    return num;
                                }
                            case 2: {
                                    ReleaseLockout releaseLockout = (ReleaseLockout)this;
                                    num = 2;
                                    // Worked example: with num = 2, (2 << 6) + (2 >> 2) = 128 + 0
                                    // = 128, so the result is -1640531527 + ownerHash + 128,
                                    // computed in wrapping int arithmetic.
                                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, releaseLockout._owner) + ((num << 6) + (num >> 2)));
                                    return num;
                                }
                            case 3: {
                                    DaemonCommand daemonCommand = (DaemonCommand)this;
                                    num = 3;
                                    // The command is hashed before the target reference, again the
                                    // reverse of field order, and it uses its own comparer-aware
                                    // hash so that nested fields follow the same rules.
                                    num = -1640531527 + (daemonCommand.item2.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, daemonCommand.item1) + ((num << 6) + (num >> 2)));
                                    return num;
                                }
                        }

                        // Any other tag has no fields to mix in, so the tag itself is the hash.
                        return _tag;
                    }

                    // A null value hashes to 0.
                    return 0;
                }

                /// <summary>
                /// The default hash uses the default generic equality comparer, matching the plain
                /// Equals(InstrumentControlMsg) overload.
                /// </summary>
                public sealed override int GetHashCode() {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Structural equality: true only when obj is an InstrumentControlMsg with the same
                /// tag and every field matches under the supplied comparer.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp) {
                    if (((object)this) is not null) {
                        // A non-message obj, including null, is never equal to a non-null message.
                        if (obj is InstrumentControlMsg) {
                            InstrumentControlMsg instrumentControlMsg = (InstrumentControlMsg)obj;
                            int num = this._tag;
                            int num2 = instrumentControlMsg._tag;
                            if (num == num2) {
                                switch (Tag) {
                                    case 1: {
                                            AcquireLockout acquireLockout = (AcquireLockout)this;
                                            AcquireLockout acquireLockout2 = (AcquireLockout)instrumentControlMsg;
                                            // Checks stop at the first mismatch; the flag is
                                            // compared with == before the owners are compared
                                            // through the comparer and then the receivers.
                                            if (acquireLockout._force == acquireLockout2._force) {
                                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, acquireLockout._owner, acquireLockout2._owner)) {
                                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, acquireLockout._recv, acquireLockout2._recv);
                                                }

                                                return false;
                                            }

                                            return false;
                                        }
                                    case 2: {
                                            ReleaseLockout releaseLockout = (ReleaseLockout)this;
                                            ReleaseLockout releaseLockout2 = (ReleaseLockout)instrumentControlMsg;
                                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, releaseLockout._owner, releaseLockout2._owner);
                                        }
                                    case 3: {
                                            DaemonCommand daemonCommand = (DaemonCommand)this;
                                            DaemonCommand daemonCommand2 = (DaemonCommand)instrumentControlMsg;
                                            // The command's comparer-aware Equals runs only after
                                            // the target references match.
                                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, daemonCommand.item1, daemonCommand2.item1)) {
                                                CommandMsg item = daemonCommand.item2;
                                                CommandMsg item2 = daemonCommand2.item2;
                                                return item.Equals(item2, comp);
                                            }

                                            return false;
                                        }
                                }

                                // Equal tags with no case fields count as equal.
                                return true;
                            }

                            return false;
                        }

                        return false;
                    }

                    // A null receiver is equal only to a null argument.
                    if (obj is null) {
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// Typed equality with the same tag and field rules, but with no comparer supplied;
                /// fields are compared with the default generic equality instead.
                /// </summary>
                public bool Equals(InstrumentControlMsg obj) {
                    if (this is not null) {
                        if (((object)obj) is not null) {
                            int num = this._tag;
                            int num2 = obj._tag;
                            if (num == num2) {
                                switch (Tag) {
                                    case 1: {
                                            AcquireLockout acquireLockout = (AcquireLockout)this;
                                            AcquireLockout acquireLockout2 = (AcquireLockout)obj;
                                            if (acquireLockout._force == acquireLockout2._force) {
                                                // Owner and receiver are compared in the same order
                                                // as the comparer-based overload, so both overloads
                                                // give the same verdict for these fields.
                                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(acquireLockout._owner, acquireLockout2._owner)) {
                                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(acquireLockout._recv, acquireLockout2._recv);
                                                }

                                                return false;
                                            }

                                            return false;
                                        }
                                    case 2: {
                                            ReleaseLockout releaseLockout = (ReleaseLockout)this;
                                            ReleaseLockout releaseLockout2 = (ReleaseLockout)obj;
                                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(releaseLockout._owner, releaseLockout2._owner);
                                        }
                                    case 3: {
                                            DaemonCommand daemonCommand = (DaemonCommand)this;
                                            DaemonCommand daemonCommand2 = (DaemonCommand)obj;
                                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(daemonCommand.item1, daemonCommand2.item1)) {
                                                // The command is compared with its own typed Equals
                                                // rather than through a comparer.
                                                return daemonCommand.item2.Equals(daemonCommand2.item2);
                                            }

                                            return false;
                                        }
                                }

                                return true;
                            }

                            return false;
                        }

                        return false;
                    }

                    // Two nulls are equal; null against a non-null message is not.
                    if (((object)obj) is null) {
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// Only another InstrumentControlMsg can be equal; any other type, or null, returns
                /// false without a cast.
                /// </summary>
                public sealed override bool Equals(object obj) {
                    if (obj is InstrumentControlMsg obj2) {
                        return Equals(obj2);
                    }

                    return false;
                }

                /// <summary>
                /// Case with tag 1; it holds a force flag, an owner reference and a typed receiver
                /// for a LockoutResult, all set once in the constructor.
                /// </summary>
                [Serializable]
                [SpecialName]
                [DebuggerTypeProxy(typeof(AcquireLockoutDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                internal class AcquireLockout : InstrumentControlMsg {
                    /// <summary>
                    /// The backing fields are hidden from the debugger, which shows them through
                    /// AcquireLockoutDebugTypeProxy instead.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly bool _force;

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly IActorRef _owner;

                    /// <summary>
                    /// Typed actor reference that accepts LockoutResult messages; it is the last
                    /// field checked in ordering and equality, and the first one mixed into the
                    /// hash.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly IActorRef<LockoutResult> _recv;

                    /// <summary>
                    /// Passes tag 1 to the base type; every tag-based switch above depends on this
                    /// value.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal AcquireLockout(bool _force, IActorRef _owner, IActorRef<LockoutResult> _recv)
                        : base(1) {
                        this._force = _force;
                        this._owner = _owner;
                        this._recv = _recv;
                    }

                    /// <summary>
                    /// The mapping attribute marks this as field 0 of case 1; owner and recv follow
                    /// as fields 1 and 2.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    [DebuggerNonUserCode]
                    internal bool force => _force;

                    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                    [DebuggerNonUserCode]
                    internal IActorRef owner => _owner;

                    [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
                    [DebuggerNonUserCode]
                    internal IActorRef<LockoutResult> recv => _recv;
                }

                /// <summary>
                /// Case with tag 2; its only field is the owner reference, so ordering, equality
                /// and hashing depend on that field alone.
                /// </summary>
                [Serializable]
                [SpecialName]
                [DebuggerTypeProxy(typeof(ReleaseLockoutDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                internal class ReleaseLockout : InstrumentControlMsg {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly IActorRef _owner;

                    /// <summary>
                    /// Passes tag 2, which the shared methods use to pick the owner-only field
                    /// checks.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal ReleaseLockout(IActorRef _owner)
                        : base(2) {
                        this._owner = _owner;
                    }

                    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                    [DebuggerNonUserCode]
                    internal IActorRef owner => _owner;
                }

                /// <summary>
                /// Case with tag 3; it pairs a typed ControlMsg actor reference with a CommandMsg,
                /// and the shared methods check the reference before the command.
                /// </summary>
                [Serializable]
                [SpecialName]
                [DebuggerTypeProxy(typeof(DaemonCommandDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                internal class DaemonCommand : InstrumentControlMsg {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly IActorRef<ControlMsg> item1;

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly CommandMsg item2;

                    /// <summary>
                    /// Passes tag 3 to the base type; item1 and item2 are stored as given.
                    /// </summary>
                    [DebuggerNonUserCode]
                    internal DaemonCommand(IActorRef<ControlMsg> item1, CommandMsg item2)
                        : base(3) {
                        this.item1 = item1;
                        this.item2 = item2;
                    }

                    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                    [DebuggerNonUserCode]
                    internal IActorRef<ControlMsg> Item1 => item1;

                    [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                    [DebuggerNonUserCode]
                    internal CommandMsg Item2 => item2;
                }

                /// <summary>
                /// Debugger view for AcquireLockout; it reads the hidden fields through the wrapped
                /// instance and keeps the same field order and numbering.
                /// </summary>
                [SpecialName]
                internal class AcquireLockoutDebugTypeProxy {
                    /// <summary>
                    /// The wrapped instance is hidden so the debugger lists only the named
                    /// properties below.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal AcquireLockout _obj;

                    [DebuggerNonUserCode]
                    public AcquireLockoutDebugTypeProxy(AcquireLockout obj) {
                        _obj = obj;
                    }

                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    [DebuggerNonUserCode]
                    public bool force => _obj._force;

                    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                    [DebuggerNonUserCode]
                    public IActorRef owner => _obj._owner;

                    [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
                    [DebuggerNonUserCode]
                    public IActorRef<LockoutResult> recv => _obj._recv;
                }

                /// <summary>
                /// Debugger view for ReleaseLockout; it shows only the owner.
                /// </summary>
                [SpecialName]
                internal class ReleaseLockoutDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal ReleaseLockout _obj;

                    [DebuggerNonUserCode]
                    public ReleaseLockoutDebugTypeProxy(ReleaseLockout obj) {
                        _obj = obj;
                    }

                    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                    [DebuggerNonUserCode]
                    public IActorRef owner => _obj._owner;
                }

                /// <summary>
                /// Debugger view for DaemonCommand; it shows the target reference and the command.
                /// </summary>
                [SpecialName]
                internal class DaemonCommandDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal DaemonCommand _obj;

                    [DebuggerNonUserCode]
                    public DaemonCommandDebugTypeProxy(DaemonCommand obj) {
                        _obj = obj;
                    }

                    [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                    [DebuggerNonUserCode]
                    public IActorRef<ControlMsg> Item1 => _obj.item1;

                    [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
                    [DebuggerNonUserCode]
                    public CommandMsg Item2 => _obj.item2;
                }
            }

            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed partial class SendHeartbeat : IEquatable<SendHeartbeat>, IComparable<SendHeartbeat>, IComparable, IStructuralEquatable, IStructuralComparable {
                /// <summary>
                /// The field is not readonly, so code inside this assembly can assign it after
                /// construction.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _index;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal int index => _index;

                /// <summary>
                /// Stores the given index as is; the constructor has no range check, so any int,
                /// including zero or a negative value, is accepted.
                /// </summary>
                internal SendHeartbeat(int index) {
                    _index = index;
                }
            }
        }
    }
}
