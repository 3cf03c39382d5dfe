/*
 * Holds the types and receive handlers for an Akka actor that keeps a TCP text connection to an
 * instrument daemon and moves through connection phases by swapping its receive function.
 * InstrumentConnState is a tagged union of those phases, each carrying the target host and port,
 * and it is the message type that the connStateReceiver in DaemonConnectionProps accepts. Timeout
 * and CommandTimerStarted are value-equality message types, and State is an immutable record of a
 * timer index, an optional cancelable timer and an optional TCP connection reference.
 * waitForConnection, waitForPreamble, waitForClientName, waitForCommand and waitForResults each
 * build a receive function for one phase, and the small FSharpTypeFunc classes capture props, line
 * terminator, actor context and logger so that one phase can build another phase's handler for any
 * message type. No State is changed in place: helpers such as CancelTimer return a new State, and
 * that new value is the one the next handler must be given.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akka.Actor;
using Akka.IO;
using Akkling;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon.Control;
using Microsoft.FSharp.Control;
using Akka.Event;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using EndPoint = TORRETO.FsUtilities.EndPoint;

namespace TORRETO.DynamoCore.Daemon.Control {
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class DaemonConnection {

        #region Types

        /// <summary>
        /// State of the connection
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal abstract class InstrumentConnState : IEquatable<InstrumentConnState>, IStructuralEquatable, IComparable<InstrumentConnState>, IComparable, IStructuralComparable {

            /// <summary>
            /// Case number fixed by the subclass constructor: 0 StartingConnection, 1
            /// ConnectionTimeout, 2 ConnectionFailed, 3 WaitingForPreamble, 4 ReadyForCommands.
            /// Equality, hashing and ordering all switch on this value, and any cast to a case
            /// subclass relies on it matching the runtime type.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Base constructor reached only through the five case subclasses, each passing its own
            /// tag. The DynamicDependency attribute asks the .NET trimmer to keep the fields,
            /// properties and nested case types of InstrumentConnState whenever this constructor is
            /// kept, so reflection-based printing still finds them.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes, typeof(InstrumentConnState))]
            [DebuggerNonUserCode]
            internal InstrumentConnState(int _tag) {
                this._tag = _tag;
            }

            /// <summary>
            /// Factory for tag 0; callers build union values through these New* methods instead of
            /// the subclass constructors.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            internal static InstrumentConnState NewStartingConnection(EndPoint.HostPort item) {
                return new InstrumentConnState.StartingConnection(item);
            }

            /// <summary>
            /// True only for a value built by NewStartingConnection, since that is the one subclass
            /// passing tag 0.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal bool IsStartingConnection {
                [DebuggerNonUserCode]
                get => Tag == 0;
            }

            /// <summary>
            /// Factory for tag 1, a connection attempt to the given endpoint that ran out of time.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            internal static InstrumentConnState NewConnectionTimeout(EndPoint.HostPort item) {
                return new InstrumentConnState.ConnectionTimeout(item);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal bool IsConnectionTimeout {
                [DebuggerNonUserCode]
                get => Tag == 1;
            }

            /// <summary>
            /// Factory for tag 2; besides the endpoint it keeps a free-text message, which takes
            /// part in equality, hashing and ordering, so two failures to the same endpoint with
            /// different messages are distinct values.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            internal static InstrumentConnState NewConnectionFailed(EndPoint.HostPort item1, string _msg) {
                return new InstrumentConnState.ConnectionFailed(item1, _msg);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal bool IsConnectionFailed {
                [DebuggerNonUserCode]
                get => Tag == 2;
            }

            /// <summary>
            /// Factory for tag 3, the phase between connecting and seeing the daemon prompt.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            internal static InstrumentConnState NewWaitingForPreamble(EndPoint.HostPort item) {
                return new InstrumentConnState.WaitingForPreamble(item);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal bool IsWaitingForPreamble {
                [DebuggerNonUserCode]
                get => Tag == 3;
            }

            /// <summary>
            /// Factory for tag 4, the phase in which commands may be sent.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            internal static InstrumentConnState NewReadyForCommands(EndPoint.HostPort item) {
                return new InstrumentConnState.ReadyForCommands(item);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal bool IsReadyForCommands {
                [DebuggerNonUserCode]
                get => Tag == 4;
            }

            /// <summary>
            /// Reads the stored _tag; the Is* properties and every comparison path go through this
            /// value rather than type checks.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal int Tag {
                [DebuggerNonUserCode]
                get => _tag;
            }

            /// <summary>
            /// Text shown by the debugger through the DebuggerDisplay attribute, produced with F#
            /// structured printf formatting of the whole value.
            /// </summary>
            [CompilerGenerated]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InstrumentConnState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Formats the case name and its fields with the F# "%+A" structured format, so log
            /// lines show which phase and which endpoint.
            /// </summary>
            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<InstrumentConnState, string>, Unit, string, string, InstrumentConnState>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders two values already known to share a tag, using the F# generic comparer on the
            /// endpoint; calling it with different tags would throw InvalidCastException on the
            /// second cast.
            /// </summary>
            internal static int CompareSameCase(InstrumentConnState @this, InstrumentConnState obj) {
                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                switch (@this.Tag) {
                    case 1: {
                        InstrumentConnState.ConnectionTimeout connectionTimeout = (InstrumentConnState.ConnectionTimeout)@this;
                        InstrumentConnState.ConnectionTimeout connectionTimeout2 = (InstrumentConnState.ConnectionTimeout)obj;
                        return connectionTimeout.item.CompareTo(connectionTimeout2.item, genericComparer);
                    }
                    // ConnectionFailed orders by endpoint first and only falls back to the message
                    // when the endpoints compare equal.
                    case 2: {
                        InstrumentConnState.ConnectionFailed connectionFailed = (InstrumentConnState.ConnectionFailed)@this;
                        InstrumentConnState.ConnectionFailed connectionFailed2 = (InstrumentConnState.ConnectionFailed)obj;
                        int num = connectionFailed.item1.CompareTo(connectionFailed2.item1, genericComparer);
                        if (num != 0) {
                            return num;
                        }
                        // Ordinal comparison of the messages, so case and culture do not matter
                        // beyond raw char values; a null message sorts before any non-null one.
                        return string.CompareOrdinal(connectionFailed._msg, connectionFailed2._msg);
                    }
                    case 3: {
                        InstrumentConnState.WaitingForPreamble waitingForPreamble = (InstrumentConnState.WaitingForPreamble)@this;
                        InstrumentConnState.WaitingForPreamble waitingForPreamble2 = (InstrumentConnState.WaitingForPreamble)obj;
                        return waitingForPreamble.item.CompareTo(waitingForPreamble2.item, genericComparer);
                    }
                    case 4: {
                        InstrumentConnState.ReadyForCommands readyForCommands = (InstrumentConnState.ReadyForCommands)@this;
                        InstrumentConnState.ReadyForCommands readyForCommands2 = (InstrumentConnState.ReadyForCommands)obj;
                        return readyForCommands.item.CompareTo(readyForCommands2.item, genericComparer);
                    }
                    // Tag 0 falls to default, so StartingConnection is handled here rather than in
                    // an explicit case.
                    default: {
                        InstrumentConnState.StartingConnection startingConnection = (InstrumentConnState.StartingConnection)@this;
                        InstrumentConnState.StartingConnection startingConnection2 = (InstrumentConnState.StartingConnection)obj;
                        return startingConnection.item.CompareTo(startingConnection2.item, genericComparer);
                    }
                }
            }

            /// <summary>
            /// Same ordering as the overload above, but with the caller's IComparer passed down to
            /// the endpoint comparison; used by the IStructuralComparable path.
            /// </summary>
            internal static int CompareSameCase(IComparer comp, InstrumentConnState @this, InstrumentConnState objTemp) {
                switch (@this.Tag) {
                    case 1: {
                        InstrumentConnState.ConnectionTimeout connectionTimeout = (InstrumentConnState.ConnectionTimeout)@this;
                        InstrumentConnState.ConnectionTimeout connectionTimeout2 = (InstrumentConnState.ConnectionTimeout)objTemp;
                        return connectionTimeout.item.CompareTo(connectionTimeout2.item, comp);
                    }
                    case 2: {
                        InstrumentConnState.ConnectionFailed connectionFailed = (InstrumentConnState.ConnectionFailed)@this;
                        InstrumentConnState.ConnectionFailed connectionFailed2 = (InstrumentConnState.ConnectionFailed)objTemp;
                        int num = connectionFailed.item1.CompareTo(connectionFailed2.item1, comp);
                        if (num != 0) {
                            return num;
                        }
                        return string.CompareOrdinal(connectionFailed._msg, connectionFailed2._msg);
                    }
                    case 3: {
                        InstrumentConnState.WaitingForPreamble waitingForPreamble = (InstrumentConnState.WaitingForPreamble)@this;
                        InstrumentConnState.WaitingForPreamble waitingForPreamble2 = (InstrumentConnState.WaitingForPreamble)objTemp;
                        return waitingForPreamble.item.CompareTo(waitingForPreamble2.item, comp);
                    }
                    case 4: {
                        InstrumentConnState.ReadyForCommands readyForCommands = (InstrumentConnState.ReadyForCommands)@this;
                        InstrumentConnState.ReadyForCommands readyForCommands2 = (InstrumentConnState.ReadyForCommands)objTemp;
                        return readyForCommands.item.CompareTo(readyForCommands2.item, comp);
                    }
                    default: {
                        InstrumentConnState.StartingConnection startingConnection = (InstrumentConnState.StartingConnection)@this;
                        InstrumentConnState.StartingConnection startingConnection2 = (InstrumentConnState.StartingConnection)objTemp;
                        return startingConnection.item.CompareTo(startingConnection2.item, comp);
                    }
                }
            }

            /// <summary>
            /// Hashes a value by seeding with its tag and mixing in each field as seed + (fieldHash
            /// + (num &lt;&lt; 6) + (num &gt;&gt; 2)), with int arithmetic that may overflow and
            /// wrap. Tag mixing means the same endpoint hashes differently per phase: tag 0 adds 0,
            /// tag 1 adds 64, tag 3 adds 192, tag 4 adds 257 before the constant.
            /// </summary>
            internal static int HashSameCase(IEqualityComparer comp, InstrumentConnState @this) {
                int num;
                switch (@this.Tag) {
                    case 1: {
                        InstrumentConnState.ConnectionTimeout connectionTimeout = (InstrumentConnState.ConnectionTimeout)@this;
                        num = 1;
                        // Worked example for tag 1: num = 1 gives (1 << 6) + (1 >> 2) = 64 + 0 =
                        // 64, so the result is the constant plus the endpoint hash plus 64.
                        num = -1640531527 + (connectionTimeout.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    case 2: {
                        InstrumentConnState.ConnectionFailed connectionFailed = (InstrumentConnState.ConnectionFailed)@this;
                        // For tag 2 the message is mixed in first and the endpoint second: num = 2
                        // gives 128 + 0 = 128 added to the message hash, then that result is
                        // shifted and mixed with the endpoint hash.
                        num = 2;
                        string msg = connectionFailed._msg;
                        // A null message contributes 0; a non-null message uses
                        // string.GetHashCode, which in .NET Core differs between process runs, so
                        // these hashes must not be stored or compared across runs.
                        int hashCode = msg == null ? 0 : msg.GetHashCode();
                        num = -1640531527 + (hashCode + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (connectionFailed.item1.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    case 3: {
                        InstrumentConnState.WaitingForPreamble waitingForPreamble = (InstrumentConnState.WaitingForPreamble)@this;
                        num = 3;
                        num = -1640531527 + (waitingForPreamble.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    case 4: {
                        InstrumentConnState.ReadyForCommands readyForCommands = (InstrumentConnState.ReadyForCommands)@this;
                        num = 4;
                        num = -1640531527 + (readyForCommands.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    default: {
                        InstrumentConnState.StartingConnection startingConnection = (InstrumentConnState.StartingConnection)@this;
                        // Tag 0 seeds with 0, so both shift terms vanish and the hash is just the
                        // constant plus the endpoint hash.
                        num = 0;
                        num = -1640531527 + (startingConnection.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                }
            }

            /// <summary>
            /// Field-wise equality for two values with the same tag, passing the given comparer
            /// down to the endpoint; the tag check in the callers comes first so the casts here
            /// hold.
            /// </summary>
            internal static bool EqualsSameCase(InstrumentConnState @this, InstrumentConnState obj, IEqualityComparer comp) {
                switch (@this.Tag) {
                    case 1: {
                        InstrumentConnState.ConnectionTimeout connectionTimeout = (InstrumentConnState.ConnectionTimeout)@this;
                        InstrumentConnState.ConnectionTimeout connectionTimeout2 = (InstrumentConnState.ConnectionTimeout)obj;
                        return connectionTimeout.item.Equals(connectionTimeout2.item, comp);
                    }
                    case 2: {
                        InstrumentConnState.ConnectionFailed connectionFailed = (InstrumentConnState.ConnectionFailed)@this;
                        InstrumentConnState.ConnectionFailed connectionFailed2 = (InstrumentConnState.ConnectionFailed)obj;
                        if (connectionFailed.item1.Equals(connectionFailed2.item1, comp)) {
                            // string.Equals is ordinal and treats two null messages as equal.
                            return string.Equals(connectionFailed._msg, connectionFailed2._msg);
                        }
                        return false;
                    }
                    case 3: {
                        InstrumentConnState.WaitingForPreamble waitingForPreamble = (InstrumentConnState.WaitingForPreamble)@this;
                        InstrumentConnState.WaitingForPreamble waitingForPreamble2 = (InstrumentConnState.WaitingForPreamble)obj;
                        return waitingForPreamble.item.Equals(waitingForPreamble2.item, comp);
                    }
                    case 4: {
                        InstrumentConnState.ReadyForCommands readyForCommands = (InstrumentConnState.ReadyForCommands)@this;
                        InstrumentConnState.ReadyForCommands readyForCommands2 = (InstrumentConnState.ReadyForCommands)obj;
                        return readyForCommands.item.Equals(readyForCommands2.item, comp);
                    }
                    default: {
                        InstrumentConnState.StartingConnection startingConnection = (InstrumentConnState.StartingConnection)@this;
                        InstrumentConnState.StartingConnection startingConnection2 = (InstrumentConnState.StartingConnection)obj;
                        return startingConnection.item.Equals(startingConnection2.item, comp);
                    }
                }
            }

            /// <summary>
            /// Orders first by tag and then by fields: values in different phases compare by tag
            /// difference, values in the same phase go to CompareSameCase.
            /// </summary>
            public int CompareTo(InstrumentConnState obj) {
                if (this != null) {
                    if (obj != null) {
                        int tag = _tag;
                        int tag2 = obj._tag;
                        if (tag == tag2) {
                            return CompareSameCase(this, obj);
                        }
                        // Worked example: StartingConnection (tag 0) against ReadyForCommands (tag
                        // 4) returns 0 - 4 = -4, so earlier-declared phases sort first whatever
                        // their endpoints.
                        return tag - tag2;
                    }
                    // A non-null value sorts after null.
                    return 1;
                }

                if (obj != null) {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Casts the argument, so passing an object of another type throws InvalidCastException
            /// instead of returning a result.
            /// </summary>
            public int CompareTo(object obj) {
                return CompareTo((InstrumentConnState)obj);
            }

            /// <summary>
            /// Structural ordering with a caller-supplied comparer; as with the untyped overload,
            /// the cast means a foreign type throws, while a null argument yields 1.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) {
                InstrumentConnState instrumentConnState = (InstrumentConnState)obj;
                if (this != null) {
                    if ((InstrumentConnState)obj != null) {
                        int tag = _tag;
                        int tag2 = instrumentConnState._tag;
                        if (tag == tag2) {
                            return CompareSameCase(comp, this, instrumentConnState);
                        }
                        return tag - tag2;
                    }
                    return 1;
                }

                if ((InstrumentConnState)obj != null) {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Structural hash with the caller's comparer; both GetHashCode overloads end in
            /// HashSameCase.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (this != null) {
                    return HashSameCase(comp, this);
                }
                return 0;
            }

            /// <summary>
            /// Uses the F# generic equality comparer so this hash agrees with Equals for use in
            /// dictionaries and sets.
            /// </summary>
            public sealed override int GetHashCode() {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equality with a given comparer: different tags give false at once, the same tag
            /// defers to EqualsSameCase.
            /// </summary>
            internal bool Equals(InstrumentConnState obj, IEqualityComparer comp) {
                if (this != null) {
                    if (obj != null) {
                        int tag = _tag;
                        int tag2 = obj._tag;
                        if (tag == tag2) {
                            return EqualsSameCase(this, obj, comp);
                        }
                        return false;
                    }
                    return false;
                }

                return !(obj != null);
            }

            /// <summary>
            /// Untyped structural equality; an argument that is not an InstrumentConnState,
            /// including null, gives false rather than throwing.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) {
                InstrumentConnState instrumentConnState = this;
                InstrumentConnState instrumentConnState2 = obj as InstrumentConnState;
                if (instrumentConnState2 != null) {
                    return instrumentConnState.Equals(instrumentConnState2, comp);
                }
                return false;
            }

            /// <summary>
            /// Typed equality used by Equals(object) and IEquatable; it repeats the per-case field
            /// checks inline, using the endpoint's own Equals without a comparer.
            /// </summary>
            public bool Equals(InstrumentConnState obj) {
                if (this != null) {
                    if (obj != null) {
                        int tag = _tag;
                        int tag2 = obj._tag;
                        if (tag == tag2) {
                            // Both values share a tag here, so each cast below matches the runtime
                            // type.
                            switch (Tag) {
                                case 1: {
                                    InstrumentConnState.ConnectionTimeout connectionTimeout = (InstrumentConnState.ConnectionTimeout)this;
                                    InstrumentConnState.ConnectionTimeout connectionTimeout2 = (InstrumentConnState.ConnectionTimeout)obj;
                                    return connectionTimeout.item.Equals(connectionTimeout2.item);
                                }
                                case 2: {
                                    InstrumentConnState.ConnectionFailed connectionFailed = (InstrumentConnState.ConnectionFailed)this;
                                    InstrumentConnState.ConnectionFailed connectionFailed2 = (InstrumentConnState.ConnectionFailed)obj;
                                    if (connectionFailed.item1.Equals(connectionFailed2.item1)) {
                                        return string.Equals(connectionFailed._msg, connectionFailed2._msg);
                                    }
                                    return false;
                                }
                                case 3: {
                                    InstrumentConnState.WaitingForPreamble waitingForPreamble = (InstrumentConnState.WaitingForPreamble)this;
                                    InstrumentConnState.WaitingForPreamble waitingForPreamble2 = (InstrumentConnState.WaitingForPreamble)obj;
                                    return waitingForPreamble.item.Equals(waitingForPreamble2.item);
                                }
                                case 4: {
                                    InstrumentConnState.ReadyForCommands readyForCommands = (InstrumentConnState.ReadyForCommands)this;
                                    InstrumentConnState.ReadyForCommands readyForCommands2 = (InstrumentConnState.ReadyForCommands)obj;
                                    return readyForCommands.item.Equals(readyForCommands2.item);
                                }
                                default: {
                                    InstrumentConnState.StartingConnection startingConnection = (InstrumentConnState.StartingConnection)this;
                                    InstrumentConnState.StartingConnection startingConnection2 = (InstrumentConnState.StartingConnection)obj;
                                    return startingConnection.item.Equals(startingConnection2.item);
                                }
                            }
                        }

                        return false;
                    }
                    return false;
                }

                return !(obj != null);
            }

            /// <summary>
            /// Any non-InstrumentConnState argument, and null, compares unequal.
            /// </summary>
            public sealed override bool Equals(object obj) {
                InstrumentConnState instrumentConnState = obj as InstrumentConnState;
                if (instrumentConnState != null) {
                    return Equals(instrumentConnState);
                }
                return false;
            }

            /// <summary>
            /// Case for tag 0, holding the endpoint the actor is trying to reach.
            /// </summary>
            [Serializable]
            [CompilerGenerated]
            [DebuggerTypeProxy(typeof(StartingConnectionDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class StartingConnection : InstrumentConnState {
                /// <summary>
                /// Endpoint of this phase; readonly, so a phase change means building a new case
                /// value.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly EndPoint.HostPort item;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstrumentConnState))]
                [DebuggerNonUserCode]
                internal StartingConnection(EndPoint.HostPort item) : base(0) {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                internal EndPoint.HostPort Item {
                    [DebuggerNonUserCode]
                    get {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Case for tag 1, holding the endpoint whose connection attempt ran out of time.
            /// </summary>
            [Serializable]
            [CompilerGenerated]
            [DebuggerTypeProxy(typeof(ConnectionTimeoutDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class ConnectionTimeout : InstrumentConnState {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly EndPoint.HostPort item;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstrumentConnState))]
                [DebuggerNonUserCode]
                internal ConnectionTimeout(EndPoint.HostPort item) : base(1) {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                internal EndPoint.HostPort Item {
                    [DebuggerNonUserCode]
                    get {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Case for tag 2, holding the endpoint and a message describing the failure.
            /// </summary>
            [Serializable]
            [CompilerGenerated]
            [DebuggerTypeProxy(typeof(ConnectionFailedDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class ConnectionFailed : InstrumentConnState {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly EndPoint.HostPort item1;

                /// <summary>
                /// Failure text; it may be null, and every equality, hash and comparison path above
                /// handles a null value.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string _msg;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstrumentConnState))]
                [DebuggerNonUserCode]
                internal ConnectionFailed(EndPoint.HostPort item1, string _msg) : base(2) {
                    this.item1 = item1;
                    this._msg = _msg;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                internal EndPoint.HostPort Item1 {
                    [DebuggerNonUserCode]
                    get {
                        return item1;
                    }
                }

                /// <summary>
                /// Public-facing name for the failure text, reading the _msg field.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode]
                internal string msg {
                    [DebuggerNonUserCode]
                    get {
                        return _msg;
                    }
                }
            }

            /// <summary>
            /// Case for tag 3, holding the endpoint whose prompt is still awaited.
            /// </summary>
            [Serializable]
            [CompilerGenerated]
            [DebuggerTypeProxy(typeof(WaitingForPreambleDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class WaitingForPreamble : InstrumentConnState {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly EndPoint.HostPort item;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstrumentConnState))]
                [DebuggerNonUserCode]
                internal WaitingForPreamble(EndPoint.HostPort item) : base(3) {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                internal EndPoint.HostPort Item {
                    [DebuggerNonUserCode]
                    get {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Case for tag 4, holding the endpoint that is ready to accept commands.
            /// </summary>
            [Serializable]
            [CompilerGenerated]
            [DebuggerTypeProxy(typeof(ReadyForCommandsDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class ReadyForCommands : InstrumentConnState {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly EndPoint.HostPort item;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstrumentConnState))]
                [DebuggerNonUserCode]
                internal ReadyForCommands(EndPoint.HostPort item) : base(4) {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                internal EndPoint.HostPort Item {
                    [DebuggerNonUserCode]
                    get {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Object the debugger shows in place of a StartingConnection, exposing its endpoint as
            /// a plain Item property; the real field is hidden with DebuggerBrowsable.
            /// </summary>
            [CompilerGenerated]
            internal class StartingConnectionDebugTypeProxy {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal InstrumentConnState.StartingConnection _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstrumentConnState))]
                [DebuggerNonUserCode]
                public StartingConnectionDebugTypeProxy(InstrumentConnState.StartingConnection obj) {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public EndPoint.HostPort Item => _obj.item;
            }

            [CompilerGenerated]
            internal class ConnectionTimeoutDebugTypeProxy {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal InstrumentConnState.ConnectionTimeout _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstrumentConnState))]
                [DebuggerNonUserCode]
                public ConnectionTimeoutDebugTypeProxy(InstrumentConnState.ConnectionTimeout obj) {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public EndPoint.HostPort Item => _obj.item;
            }

            /// <summary>
            /// Debugger view of a failure, showing both the endpoint and the message.
            /// </summary>
            [CompilerGenerated]
            internal class ConnectionFailedDebugTypeProxy {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal InstrumentConnState.ConnectionFailed _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstrumentConnState))]
                [DebuggerNonUserCode]
                public ConnectionFailedDebugTypeProxy(InstrumentConnState.ConnectionFailed obj) {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public EndPoint.HostPort Item1 => _obj.item1;

                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode]
                public string msg => _obj._msg;
            }

            [CompilerGenerated]
            internal class WaitingForPreambleDebugTypeProxy {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal InstrumentConnState.WaitingForPreamble _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstrumentConnState))]
                [DebuggerNonUserCode]
                public WaitingForPreambleDebugTypeProxy(InstrumentConnState.WaitingForPreamble obj) {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public EndPoint.HostPort Item => _obj.item;
            }

            [CompilerGenerated]
            internal class ReadyForCommandsDebugTypeProxy {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal InstrumentConnState.ReadyForCommands _obj;

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstrumentConnState))]
                [DebuggerNonUserCode]
                public ReadyForCommandsDebugTypeProxy(InstrumentConnState.ReadyForCommands obj) {
                    _obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public EndPoint.HostPort Item => _obj.item;
            }
        }

        /// <summary>
        /// Record wrapping a single ulong index; equality, hashing and ordering all depend only on
        /// that index.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        [Serializable]
        internal sealed class Timeout : IEquatable<Timeout>, IStructuralEquatable, IComparable<Timeout>, IComparable, IStructuralComparable {
            /// <summary>
            /// Backing value of the index property; it is the only input to comparison and hashing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ulong _index;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal ulong index {
                [DebuggerNonUserCode]
                get {
                    return _index;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Timeout))]
            internal Timeout(ulong index) {
                this._index = index;
            }

            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Timeout, string>, Unit, string, string, Timeout>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by index as an unsigned number, so index 3 sorts before index 10; a non-null
            /// value sorts after null.
            /// </summary>
            public int CompareTo(Timeout obj) {
                if (this != null) {
                    if (obj != null) {
                        return ((IComparable<ulong>)_index).CompareTo(obj._index);
                    }
                    return 1;
                }

                if (obj != null) {
                    return -1;
                }
                return 0;
            }

            public int CompareTo(object obj) {
                return CompareTo((Timeout)obj);
            }

            /// <summary>
            /// Structural ordering ignores the supplied comparer and compares indexes directly; a
            /// non-Timeout argument throws on the cast.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) {
                Timeout timeout = (Timeout)obj;
                if (this != null) {
                    if ((Timeout)obj != null) {
                        return ((IComparable<ulong>)_index).CompareTo(timeout._index);
                    }
                    return 1;
                }

                if ((Timeout)obj != null) {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Folds the 64-bit index into 32 bits by XOR of its low and high halves, then mixes
            /// once from a zero seed.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (this != null) {
                    int num = 0;
                    int num2 = -1640531527;
                    ulong num3 = _index;
                    // Worked example: index 5 gives low half 5 XOR high half 0 = 5, and with num =
                    // 0 both shift terms are 0, so the hash is the constant plus 5; index 2^32
                    // gives 0 XOR 1 = 1.
                    num = num2 + (((int)num3 ^ (int)(num3 >> 32)) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }

            public sealed override int GetHashCode() {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The comparer is not used; two Timeouts are equal exactly when their indexes match.
            /// </summary>
            internal bool Equals(Timeout obj, IEqualityComparer comp) {
                if (this != null) {
                    if (obj != null) {
                        return _index == obj._index;
                    }
                    return false;
                }

                return !(obj != null);
            }

            public bool Equals(object obj, IEqualityComparer comp) {
                Timeout timeout = this;
                Timeout timeout2 = obj as Timeout;
                if (timeout2 != null) {
                    return timeout.Equals(timeout2, comp);
                }
                return false;
            }

            public bool Equals(Timeout obj) {
                if (this != null) {
                    if (obj != null) {
                        return _index == obj._index;
                    }
                    return false;
                }

                return !(obj != null);
            }

            public sealed override bool Equals(object obj) {
                Timeout timeout = obj as Timeout;
                if (timeout != null) {
                    return Equals(timeout);
                }
                return false;
            }
        }

        /// <summary>
        /// Message type with one case and no fields, so every non-null value is equal to every
        /// other and one shared instance is enough.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal sealed class CommandTimerStarted : IEquatable<CommandTimerStarted>, IStructuralEquatable, IComparable<CommandTimerStarted>, IComparable, IStructuralComparable {
            /// <summary>
            /// The single value handed out by Instance; the constructor is internal, so other code
            /// reaches it through Instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CommandTimerStarted _unique_CommandTimerStarted = new CommandTimerStarted();

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes, typeof(CommandTimerStarted))]
            [DebuggerNonUserCode]
            internal CommandTimerStarted() {

            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal static CommandTimerStarted Instance {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get {
                    return _unique_CommandTimerStarted;
                }
            }

            /// <summary>
            /// Fixed at 0, since this type has a single case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            internal int Tag {
                [DebuggerNonUserCode]
                get {
                    return 0;
                }
            }

            [CompilerGenerated]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CommandTimerStarted, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CommandTimerStarted, string>, Unit, string, string, CommandTimerStarted>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Any two non-null values compare as 0; only a null on one side changes the result.
            /// </summary>
            public int CompareTo(CommandTimerStarted obj) {
                if (this != null) {
                    if (obj != null) {
                        return 0;
                    }
                    return 1;
                }

                if (obj != null) {
                    return -1;
                }
                return 0;
            }

            public int CompareTo(object obj) {
                return CompareTo((CommandTimerStarted)obj);
            }

            public int CompareTo(object obj, IComparer comp) {
                CommandTimerStarted commandTimerStarted = (CommandTimerStarted)obj;
                if (this != null) {
                    if ((CommandTimerStarted)obj != null) {
                        return 0;
                    }
                    return 1;
                }

                if ((CommandTimerStarted)obj != null) {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Hash is 0 for every value, which agrees with all non-null values being equal.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (this != null) {
                    return 0;
                }
                return 0;
            }

            public sealed override int GetHashCode() {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal whenever both sides are non-null, as there are no fields to compare.
            /// </summary>
            internal bool Equals(CommandTimerStarted obj, IEqualityComparer comp) {
                if (this != null) {
                    return obj != null;
                }
                return !(obj != null);
            }

            public bool Equals(object obj, IEqualityComparer comp) {
                CommandTimerStarted commandTimerStarted = this;
                CommandTimerStarted commandTimerStarted2 = obj as CommandTimerStarted;
                if (commandTimerStarted2 != null) {
                    return commandTimerStarted.Equals(commandTimerStarted2, comp);
                }
                return false;
            }

            public bool Equals(CommandTimerStarted obj) {
                if (this != null) {
                    return obj != null;
                }
                return !(obj != null);
            }

            public sealed override bool Equals(object obj) {
                CommandTimerStarted commandTimerStarted = obj as CommandTimerStarted;
                if (commandTimerStarted != null) {
                    return Equals(commandTimerStarted);
                }
                return false;
            }
        }

        /// <summary>
        /// State holding IO communication infos
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        [Serializable]
        internal sealed class State : IEquatable<State>, IStructuralEquatable {
            /// <summary>
            /// Counter kept alongside the timer; it is carried unchanged by CancelTimer.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ulong _timeoutIndex;

            /// <summary>
            /// Handle of the currently scheduled timer, or None when no timer is running;
            /// CancelTimer cancels it and clears it to None.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<ICancelable> _cancelTimer;

            /// <summary>
            /// Reference to which TCP commands such as writes are told; None until a connection
            /// exists, and SendIOMessage logs instead of sending while it is None.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<ICanTell<Akka.IO.Tcp.Command>> _ioSender;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal ulong timeoutIndex {
                [DebuggerNonUserCode]
                get {
                    return _timeoutIndex;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal FSharpOption<ICancelable> cancelTimer {
                [DebuggerNonUserCode]
                get {
                    return _cancelTimer;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal FSharpOption<ICanTell<Akka.IO.Tcp.Command>> ioSender {
                [DebuggerNonUserCode]
                get {
                    return _ioSender;
                }
            }

            /// <summary>
            /// Takes all three fields at once; a changed State is made by building a new one from
            /// the old fields.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(State))]
            internal State(ulong timeoutIndex, FSharpOption<ICancelable> cancelTimer, FSharpOption<ICanTell<Akka.IO.Tcp.Command>> ioSender) {
                this._timeoutIndex = timeoutIndex;
                this._cancelTimer = cancelTimer;
                this._ioSender = ioSender;
            }

            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Mixes the fields in reverse order, the IO sender first and the index last, using the
            /// F# generic hash for the two option fields; the index is folded to 32 bits by XOR of
            /// its halves as in Timeout.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (this != null) {
                    int num = 0;
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _ioSender) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _cancelTimer) + ((num << 6) + (num >> 2)));
                    int num2 = -1640531527;
                    ulong num3 = _timeoutIndex;
                    num = num2 + (((int)num3 ^ (int)(num3 >> 32)) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }

            public sealed override int GetHashCode() {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares the index first, then the timer handle, then the IO sender, stopping at the
            /// first mismatch and using the supplied comparer for the option fields.
            /// </summary>
            internal bool Equals(State obj, IEqualityComparer comp) {
                if (this != null) {
                    if (obj != null) {
                        if (_timeoutIndex == obj._timeoutIndex) {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _cancelTimer, obj._cancelTimer)) {
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _ioSender, obj._ioSender);
                            }

                            return false;
                        }

                        return false;
                    }
                    return false;
                }

                return !(obj != null);
            }

            public bool Equals(object obj, IEqualityComparer comp) {
                State state = obj as State;
                if (state != null) {
                    return Equals(state, comp);
                }
                return false;
            }

            /// <summary>
            /// Same field order as above but with F# equivalence-relation equality for the option
            /// fields.
            /// </summary>
            public bool Equals(State obj) {
                if (this != null) {
                    if (obj != null) {
                        if (_timeoutIndex == obj._timeoutIndex) {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_cancelTimer, obj._cancelTimer)) {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_ioSender, obj._ioSender);
                            }

                            return false;
                        }

                        return false;
                    }
                    return false;
                }

                return !(obj != null);
            }

            public sealed override bool Equals(object obj) {
                State state = obj as State;
                if (state != null) {
                    return Equals(state);
                }
                return false;
            }
        }

        /// <summary>
        /// Settings record one connection actor is built from: the factory to create it under, the
        /// daemon endpoint, where results and connection state go, and the client identifier.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        [Serializable]
        internal sealed class DaemonConnectionProps : IEquatable<DaemonConnectionProps>, IStructuralEquatable {
            /// <summary>
            /// Actor factory given by the creator, so the connection actor can be created under it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly IActorRefFactory _parent;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly EndPoint.HostPort _endpoint;

            /// <summary>
            /// Actor that accepts CmdQueueMsg values, named as the receiver of command results.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly IActorRef<Common.CmdQueueMsg> _resultsReceiver;

            /// <summary>
            /// Actor typed to accept InstrumentConnState, the connection-phase values defined
            /// above.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly IActorRef<InstrumentConnState> _connStateReceiver;

            /// <summary>
            /// Client identifier string; it may be null, which hashing and equality handle.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string _clientId;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal IActorRefFactory parent {
                [DebuggerNonUserCode]
                get {
                    return _parent;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal EndPoint.HostPort endpoint {
                [DebuggerNonUserCode]
                get {
                    return _endpoint;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal IActorRef<Common.CmdQueueMsg> resultsReceiver {
                [DebuggerNonUserCode]
                get {
                    return _resultsReceiver;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal IActorRef<InstrumentConnState> connStateReceiver {
                [DebuggerNonUserCode]
                get {
                    return _connStateReceiver;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            internal string clientId {
                [DebuggerNonUserCode]
                get {
                    return _clientId;
                }
            }

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DaemonConnectionProps))]
            internal DaemonConnectionProps(IActorRefFactory parent, EndPoint.HostPort endpoint, IActorRef<Common.CmdQueueMsg> resultsReceiver, IActorRef<InstrumentConnState> connStateReceiver, string clientId) {
                this._parent = parent;
                this._endpoint = endpoint;
                this._resultsReceiver = resultsReceiver;
                this._connStateReceiver = connStateReceiver;
                this._clientId = clientId;
            }

            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DaemonConnectionProps, string>, Unit, string, string, DaemonConnectionProps>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Hashes clientId first and parent last, the reverse of the field order, with a null
            /// clientId contributing 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (this != null) {
                    int num = 0;
                    int num2 = -1640531527;
                    string str = _clientId;
                    int hashCode;
                    if (str == null) {
                        hashCode = 0;
                    } else {
                        hashCode = str.GetHashCode();
                    }
                    num = num2 + (hashCode + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _connStateReceiver) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _resultsReceiver) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (_endpoint.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _parent) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }

            public sealed override int GetHashCode() {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Field-by-field equality in declaration order, parent, endpoint, results receiver,
            /// state receiver, client id, returning false at the first field that differs.
            /// </summary>
            internal bool Equals(DaemonConnectionProps obj, IEqualityComparer comp) {
                if (this != null) {
                    if (obj != null) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _parent, obj._parent)) {
                            EndPoint.HostPort item = _endpoint;
                            EndPoint.HostPort item2 = obj._endpoint;
                            if (item.Equals(item2, comp)) {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _resultsReceiver, obj._resultsReceiver)) {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _connStateReceiver, obj._connStateReceiver)) {
                                        return string.Equals(_clientId, obj._clientId);
                                    }

                                    return false;
                                }

                                return false;
                            }

                            return false;
                        }

                        return false;
                    }
                    return false;
                }

                return !(obj != null);
            }

            public bool Equals(object obj, IEqualityComparer comp) {
                DaemonConnectionProps daemonConnectionProps = this;
                DaemonConnectionProps daemonConnectionProps2 = obj as DaemonConnectionProps;
                if (daemonConnectionProps2 != null) {
                    return daemonConnectionProps.Equals(daemonConnectionProps2, comp);
                }
                return false;
            }

            /// <summary>
            /// Same order as the comparer overload, using the endpoint's own Equals and F#
            /// equivalence-relation equality for the actor references.
            /// </summary>
            public bool Equals(DaemonConnectionProps obj) {
                if (this != null) {
                    if (obj != null) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_parent, obj._parent)) {
                            if (_endpoint.Equals(obj._endpoint)) {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_resultsReceiver, obj._resultsReceiver)) {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_connStateReceiver, obj._connStateReceiver)) {
                                        return string.Equals(_clientId, obj._clientId);
                                    }

                                    return false;
                                }

                                return false;
                            }

                            return false;
                        }

                        return false;
                    }
                    return false;
                }

                return !(obj != null);
            }

            public sealed override bool Equals(object obj) {
                DaemonConnectionProps daemonConnectionProps = obj as DaemonConnectionProps;
                if (daemonConnectionProps != null) {
                    return Equals(daemonConnectionProps);
                }
                return false;
            }
        }

        /// <summary>
        /// Generic-function object that, when specialized for a message type, yields a curried
        /// function from State to a receive function for the command phase. Storing it lets other
        /// phases reach the command phase for a later State without fixing the message type in
        /// advance.
        /// </summary>
        [Serializable]
        internal sealed class WaitForCommandFunc : FSharpTypeFunc {
            internal readonly DaemonConnectionProps ps;
            internal readonly ByteString lineEnd;
            internal readonly Actor<object> ctx;
            internal readonly NLog.Logger logger;

            internal WaitForCommandFunc(DaemonConnectionProps ps, ByteString lineEnd, Actor<object> ctx, NLog.Logger logger) {
                this.ps = ps;
                this.lineEnd = lineEnd;
                this.ctx = ctx;
                this.logger = logger;
            }

            /// <summary>
            /// FuncConvert.FromFunc turns the two-argument lambda into a curried F# function State
            /// -&gt; object -&gt; Effect, boxed as object, so callers must cast the result to that
            /// shape for the same TMsg.
            /// </summary>
            public override object Specialize<TMsg>() {
                return FuncConvert.FromFunc((State state, object msg) => waitForCommand<TMsg>(ps, lineEnd, ctx, logger, state).Invoke(msg));
            }
        }

        /// <summary>
        /// Generic-function object for the results phase; its specialized form is curried as State
        /// -&gt; accumulated results text -&gt; message -&gt; Effect.
        /// </summary>
        [Serializable]
        internal sealed class WaitForResultsFunc : FSharpTypeFunc {
            internal readonly DaemonConnectionProps ps;
            internal readonly ByteString lineEnd;
            internal readonly Actor<object> ctx;
            internal readonly NLog.Logger logger;

            internal WaitForResultsFunc(DaemonConnectionProps ps, ByteString lineEnd, Actor<object> ctx, NLog.Logger logger) {
                this.ps = ps;
                this.lineEnd = lineEnd;
                this.ctx = ctx;
                this.logger = logger;
            }

            public override object Specialize<TMsg>() {
                // Builds the results handler for the given State, then feeds it the results text
                // and the message in that order.
                return FuncConvert.FromFunc((State state, string curResults, object msg) => waitForResults<TMsg>(ps, lineEnd, ctx, logger, state).Invoke(curResults).Invoke(msg));
            }
        }

        /// <summary>
        /// Generic-function object for the client-name phase; it also carries the command-phase
        /// function so that phase can move on to commands.
        /// </summary>
        [Serializable]
        internal sealed class WaitForClientNameFunc : FSharpTypeFunc {
            internal readonly DaemonConnectionProps ps;
            internal readonly ByteString lineEnd;
            internal readonly Actor<object> ctx;
            internal readonly NLog.Logger logger;
            /// <summary>
            /// Command-phase generic function handed through so the client-name handler can build
            /// its successor without knowing TMsg ahead of time.
            /// </summary>
            internal readonly FSharpTypeFunc waitForCommand;

            internal WaitForClientNameFunc(DaemonConnectionProps ps, ByteString lineEnd, Actor<object> ctx, NLog.Logger logger, FSharpTypeFunc waitForCommand) {
                this.ps = ps;
                this.lineEnd = lineEnd;
                this.ctx = ctx;
                this.logger = logger;
                this.waitForCommand = waitForCommand;
            }

            public override object Specialize<TMsg>() {
                return FuncConvert.FromFunc((State state, string curResults, object msg) => waitForClientName<TMsg>(ps, lineEnd, ctx, logger, waitForCommand, state).Invoke(curResults).Invoke(msg));
            }
        }

        /// <summary>
        /// Generic-function object for the preamble phase, curried as State -&gt; message -&gt;
        /// Effect, carrying the command-phase function for use after the client name is set.
        /// </summary>
        [Serializable]
        internal sealed class WaitForPreambleFunc : FSharpTypeFunc {
            internal readonly DaemonConnectionProps ps;
            internal readonly ByteString lineEnd;
            internal readonly Actor<object> ctx;
            internal readonly NLog.Logger logger;
            internal readonly FSharpTypeFunc waitForCommand;

            internal WaitForPreambleFunc(DaemonConnectionProps ps, ByteString lineEnd, Actor<object> ctx, NLog.Logger logger, FSharpTypeFunc waitForCommand) {
                this.ps = ps;
                this.lineEnd = lineEnd;
                this.ctx = ctx;
                this.logger = logger;
                this.waitForCommand = waitForCommand;
            }

            public override object Specialize<TMsg>() {
                return FuncConvert.FromFunc((State state, object msg) => waitForPreamble<TMsg>(ps, lineEnd, ctx, logger, waitForCommand, state).Invoke(msg));
            }
        }

        /// <summary>
        /// Generic-function object for the connection phase; it carries both the preamble and
        /// command phase functions so the connection handler can hand over to either.
        /// </summary>
        [Serializable]
        internal sealed class WaitForConnectionFunc : FSharpTypeFunc {
            internal readonly DaemonConnectionProps ps;
            internal readonly Actor<object> ctx;
            internal readonly FSharpTypeFunc waitForPreamble;
            internal readonly ByteString lineEnd;
            internal readonly NLog.Logger logger;
            internal readonly FSharpTypeFunc waitForCommand;

            internal WaitForConnectionFunc(DaemonConnectionProps ps, Actor<object> ctx, FSharpTypeFunc waitForPreamble, ByteString lineEnd, NLog.Logger logger, FSharpTypeFunc waitForCommand) {
                this.ps = ps;
                this.ctx = ctx;
                this.waitForPreamble = waitForPreamble;
                this.lineEnd = lineEnd;
                this.logger = logger;
                this.waitForCommand = waitForCommand;
            }

            public override object Specialize<TMsg>() {
                // Passes the captured values to waitForConnection in its parameter order, which
                // differs from this constructor's order.
                return FuncConvert.FromFunc((State state, object msg) => waitForConnection<TMsg>(ps, lineEnd, ctx, logger, waitForCommand, waitForPreamble, state).Invoke(msg));
            }
        }

        #endregion // Types

        #region Util

        /// <summary>
        /// Send an IO message if there is an IO sender, otherwise log an error.
        /// </summary>
        internal static void SendIOMessage<TTo, TMsg>(Actor<object> ctx, FSharpOption<TTo> ioSender, TMsg msg)
            where TTo : ICanTell<TMsg> {

            // An F# None option is represented as null, so this property pattern matches only Some
            // and binds the target reference.
            if (ioSender is {
                Value: var value,
            }) {
                // Sends with the current actor as sender when called inside an actor, otherwise
                // with no sender, so replies from the TCP layer come back to this actor.
                value.Tell(msg, ActorCell.GetCurrentSelfOrNoSender());
            } else {
                // With no target the message is dropped and an error naming it is logged through
                // the actor's logger.
                ctx.Log.Value.Log(LogLevel.ErrorLevel, ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TMsg, string>, Unit, string, string, TMsg>("Attempt to send IO message when in wrong state: %A")).Invoke(msg));
            }
        }

        /// <summary>
        /// Create an <see cref="IPEndPoint"/> if host parses as an IP address, otherwise a <see cref="DnsEndPoint"/>.
        /// </summary>
        /// <returns>An <see cref="System.Net.EndPoint"/> appropriate to host.</returns>
        internal static System.Net.EndPoint createEndpoint(string host, int port) {
            if (IPAddress.TryParse(host, out IPAddress ip)) {
                return new IPEndPoint(ip, port);
            } else {
                // A port outside 0 to 65535 throws ArgumentOutOfRangeException in either
                // constructor.
                return new DnsEndPoint(host, port);
            }
        }

        #endregion // Util

        #region Time

        /// <summary>
        /// Read-only access to the connection timeout value held in the _connTimeout static field.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static TimeSpan connTimeout {
            get {
                return DaemonConnection._connTimeout;
            }
        }

        /// <summary>
        /// Time to wait for the preamble after connecting
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static TimeSpan preambleTimeout {
            // Returns the value of the _preambleTimeout static field.
            get {
                return DaemonConnection._preambleTimeout;
            }
        }

        #endregion // Time

        #region Lowlevel

        /// <summary>
        /// Cancels the current time-out timer
        /// </summary>
        internal static State CancelTimer(State curState) {
            // Cancels the scheduled timer if one exists; with no timer this step is skipped.
            FSharpOption<ICancelable> cancelTimer = curState.cancelTimer;
            if (cancelTimer is {
                Value: var value,
            }) {
                value.Cancel();
            }

            // Returns a new State with the timer cleared to None while the timeout index and IO
            // sender are kept; the old State is left as it was, so callers must continue with the
            // returned value.
            return new State(curState.timeoutIndex, null, curState.ioSender);
        }

        /// <summary>
        /// Builds the command-phase receive function for one State. A fresh results-phase generic
        /// function is created here and passed on, so onReceiveCommands can switch to results
        /// without this method calling itself.
        /// </summary>
        internal static FSharpFunc<object, Effect<TMsg>> waitForCommand<TMsg>(DaemonConnectionProps ps, ByteString lineEnd, Actor<object> ctx, NLog.Logger logger, State state) {
            FSharpTypeFunc waitForResults = new WaitForResultsFunc(ps, lineEnd, ctx, logger);
            return FuncConvert.FromFunc((object msg) => onReceiveCommands<TMsg>(ps, lineEnd, ctx, logger, state, waitForResults, msg));
        }

        /// <summary>
        /// Builds the results-phase receive function, curried over the accumulated results text.
        /// Both the command-phase and results-phase generic functions are created here, letting
        /// onReceiveResults either go back to commands or keep collecting text under a new State.
        /// </summary>
        internal static FSharpFunc<string, FSharpFunc<object, Effect<TMsg>>> waitForResults<TMsg>(DaemonConnectionProps ps, ByteString lineEnd, Actor<object> ctx, NLog.Logger logger, State state) {
            FSharpTypeFunc waitForCommand = new WaitForCommandFunc(ps, lineEnd, ctx, logger);
            FSharpTypeFunc waitForResults = new WaitForResultsFunc(ps, lineEnd, ctx, logger);
            return FuncConvert.FromFunc((string curResults, object msg) => onReceiveResults<TMsg>(ps, lineEnd, ctx, logger, state, waitForCommand, waitForResults, curResults, msg));
        }

        /// <summary>
        /// Builds the client-name receive function, curried over the text received so far. It
        /// creates its own generic function so onReceiveClientName can stay in this phase with
        /// updated text or state, and it passes on the command-phase function for the move onward.
        /// </summary>
        internal static FSharpFunc<string, FSharpFunc<object, Effect<TMsg>>> waitForClientName<TMsg>(DaemonConnectionProps ps, ByteString lineEnd, Actor<object> ctx, NLog.Logger logger, FSharpTypeFunc waitForCommand, State state) {
            FSharpTypeFunc waitForClientName = new WaitForClientNameFunc(ps, lineEnd, ctx, logger, waitForCommand);
            return FuncConvert.FromFunc((string curResults, object msg) => onReceiveClientName<TMsg>(ps, lineEnd, ctx, logger, waitForCommand, state, waitForClientName, curResults, msg));
        }

        /// <summary>
        /// Wait for the instrument prompt, then set the client name
        /// </summary>
        internal static FSharpFunc<object, Effect<TMsg>> waitForPreamble<TMsg>(DaemonConnectionProps ps, ByteString lineEnd, Actor<object> ctx, NLog.Logger logger, FSharpTypeFunc waitForCommand, State state) {
            // Received TCP data is tested for the prompt; any other message type goes to
            // handleOtherMessage with the same props, context and State.
            return FuncConvert.FromFunc<object, Effect<TMsg>>((object msg) => {
                if (msg is Akka.IO.Tcp.Received received) {
                    // Converts the received bytes to a string; each chunk is tested on its own and
                    // nothing is added to earlier chunks.
                    string str = received.Data.ToString();
                    logger.Trace($"Got bytes: {str}");
                    // A chunk counts as the prompt when it contains CR LF followed by "> " or
                    // begins with ">". Examples: "Welcome\r\n> " matches on the first test, "> "
                    // matches on the second, "Welcome\r\n" matches neither and the wait goes on.
                    if (str.Contains("\r\n> ") || str.StartsWith(">")) {
                        ctx.Log.Value.Log(LogLevel.DebugLevel, "Got preamble, setting client name");
                        // Once the prompt is seen the next step is setClientName, given the same
                        // State and the command-phase function for after the name is accepted.
                        return setClientName<TMsg>(ps, lineEnd, ctx, logger, waitForCommand, state);
                    }

                    ctx.Log.Value.Log(LogLevel.DebugLevel, "Didn't get preamble, continuing wait");
                    // Rebuilds this same handler with the unchanged State, so the timer handle and
                    // timeout index carry over while waiting for more data.
                    FSharpFunc<object, Effect<TMsg>> next = waitForPreamble<TMsg>(ps, lineEnd, ctx, logger, waitForCommand, state);
                    // Become replaces the actor's receive function for the next message; the
                    // lambda widens each TMsg to object, which is the type the handler takes.
                    return (Effect<TMsg>)new Become<TMsg>(FuncConvert.FromFunc((TMsg m) => next.Invoke(m)));
                }

                return handleOtherMessage<TMsg>(ps, ctx, state, msg);
            });
        }

        /// <summary>
        /// Builds the connection-phase receive function for one State; all handling is in
        /// onReceiveConnection, which is given both the preamble and command phase functions to
        /// move on to.
        /// </summary>
        internal static FSharpFunc<object, Effect<TMsg>> waitForConnection<TMsg>(DaemonConnectionProps ps, ByteString lineEnd, Actor<object> ctx, NLog.Logger logger, FSharpTypeFunc waitForCommand, FSharpTypeFunc waitForPreamble, State state) {
            return FuncConvert.FromFunc((object msg) => onReceiveConnection<TMsg>(ps, lineEnd, ctx, logger, waitForCommand, waitForPreamble, state, msg));
        }

        /// <summary>
        /// Returns the actor's start function: given the actor context it runs long_runninginit
        /// with the props, line terminator and a function that yields the TCP command reference for
        /// that context.
        /// </summary>
        internal static FSharpFunc<Actor<object>, Effect<TMsg>> waitForIo<TMsg>(FSharpFunc<Actor<object>, IActorRef<Akka.IO.Tcp.Command>> tcp, DaemonConnectionProps ps, ByteString lineEnd) {
            return FuncConvert.FromFunc((Actor<object> ctx) =>
                long_runninginit<TMsg>(ps, lineEnd, tcp, ctx)
            );
        }
        #endregion // Lowlevel

    }
}
