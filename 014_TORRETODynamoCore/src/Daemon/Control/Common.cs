/*
 * Defines the immutable values exchanged by the daemon's connection and command control:
 * connection progress (ConnectionState holding a LastConnectionResult), command requests
 * (CommandMsg), their replies (CommandResult holding a CommandOutcome), and the internal queue
 * inputs (CmdQueueMsg, whose Results case carries a CmdRawResults). Every type is laid out as an
 * F# union or record for FSharp.Core, so each supplies structural equality, ordering and hashing.
 * Union values order first by case tag in declaration order, then by their fields, and records
 * order field by field, with strings always compared ordinally. Nullary union cases are shared
 * static instances, while cases with data are nested subclasses holding read-only fields.
 * CommandMsg.Make is the one builder that fills defaults: a missing timeout becomes
 * defaultCommandTimeout and a missing instrumentLocked becomes false.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using static Akkling.ActorRefs;
using EndPoint = TORRETO.FsUtilities.EndPoint.HostPort;

namespace TORRETO.DynamoCore.Daemon.Control
{
    public static partial class Common
    {
        /// <summary>
        /// Member kinds that the DynamicDependency attributes below ask the trimmer to keep: public
        /// and non-public fields and properties. The F# %A formatter used by ToString and the
        /// debugger display reads case fields by reflection, so these members have to survive
        /// trimming for that output to show the data.
        /// </summary>
        private const DynamicallyAccessedMemberTypes FieldsAndProperties = DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties;
        /// <summary>
        /// Widens the set with public and non-public nested types. Union base types use it because
        /// their case classes are nested inside them, and keeping the base alone would not keep
        /// those subclasses.
        /// </summary>
        private const DynamicallyAccessedMemberTypes FieldsPropertiesAndNestedTypes = FieldsAndProperties | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes;

        /// <summary>
        /// Read-only accessor that forwards defaultCommandTimeoutValue. CommandMsg.Make falls back
        /// to this when the caller passes no timeout, so changing that value changes the wait for
        /// every request built without an explicit timeout.
        /// </summary>
        internal static TimeSpan defaultCommandTimeout => defaultCommandTimeoutValue;

        /// <summary>
        /// Result of the previous connection attempt, as a union with three cases in tag order:
        /// FirstTry (0), ConnectionTimeout (1) and ConnectionError (2), which carries a message
        /// string. ConnectionState.Connecting holds one of these, so this type's ordering, hashing
        /// and equality feed directly into that type's.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class LastConnectionResult : IEquatable<LastConnectionResult>, IStructuralEquatable, IComparable<LastConnectionResult>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// FirstTry and ConnectionTimeout carry no data, so each has one shared instance. The
            /// static properties always hand back these same objects, yet equality below compares
            /// by tag, so it does not depend on reference identity.
            /// </summary>
            internal static readonly LastConnectionResult _unique_FirstTry = new LastConnectionResult._FirstTry();
            internal static readonly LastConnectionResult _unique_ConnectionTimeout = new LastConnectionResult._ConnectionTimeout();
            /// <summary>
            /// The constructor is internal, so code outside this assembly cannot add further cases.
            /// The DynamicDependency keeps the nested case classes and their members for
            /// reflection-based printing.
            /// </summary>
            [DynamicDependency(FieldsPropertiesAndNestedTypes, typeof(LastConnectionResult))]
            internal LastConnectionResult()
            {
            }
            /// <summary>
            /// CompilationMapping records this property as case 0, matching the number Tag reports
            /// for FirstTry.
            /// </summary>
            public static LastConnectionResult FirstTry { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_FirstTry; }
            /// <summary>
            /// Tests the runtime subclass rather than a stored tag, because this union keeps no tag
            /// field.
            /// </summary>
            public bool IsFirstTry
            {
                get
                {
                    return (this is LastConnectionResult._FirstTry);
                }
            }
            /// <summary>
            /// Shared instance for case 1; the getter returns the same object on every call.
            /// </summary>
            public static LastConnectionResult ConnectionTimeout { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => _unique_ConnectionTimeout; }
            /// <summary>
            /// True only for the _ConnectionTimeout subclass.
            /// </summary>
            public bool IsConnectionTimeout
            {
                get
                {
                    return (this is LastConnectionResult._ConnectionTimeout);
                }
            }
            /// <summary>
            /// Builds case 2 from the message as given; null is accepted, and the comparison,
            /// hashing and equality below all treat a null message without throwing.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static LastConnectionResult NewConnectionError(string item)
            {
                return new ConnectionError(item);
            }
            /// <summary>
            /// Type test against the public ConnectionError subclass, which is the only case with a
            /// payload.
            /// </summary>
            public bool IsConnectionError
            {
                get
                {
                    return (this is ConnectionError);
                }
            }
            /// <summary>
            /// Case number derived from the runtime type: ConnectionError gives 2,
            /// _ConnectionTimeout gives 1, and anything else, which here is FirstTry, gives 0.
            /// These numbers match the CompilationMapping indices, and Equals compares them, so
            /// they must stay in step with the case order.
            /// </summary>
            public int Tag
            {
                get
                {
                    return ((this is ConnectionError) ? 2 : (this is _ConnectionTimeout) ? 1 : 0);
                }
            }
            /// <summary>
            /// Hidden helper that DebuggerDisplay on this type and on each case calls to render the
            /// value as a single line.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal Object __DebugDisplay()
            {
                // Formats the value with FSharp.Core's structured formatter, using a format string
                // distinct from the one ToString uses.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LastConnectionResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Structured F# text of the value, showing the case name and, for ConnectionError, its
            /// message.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LastConnectionResult, string>, Unit, string, string, LastConnectionResult>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by case, then for two ConnectionError values by ordinal comparison of their
            /// messages. Example: FirstTry against ConnectionError gives 0 - 2 = -2, and
            /// ConnectionError "a" against ConnectionError "b" gives a negative ordinal result. A
            /// null argument sorts before any value, so the result is 1.
            /// </summary>
            public int CompareTo(LastConnectionResult obj)
            {
                if (this is null)
                {
                    return obj is null ? 0 : -1;
                }

                if (obj is null)
                {
                    return 1;
                }

                // Tags are worked out from the runtime types here with the same mapping as Tag, so
                // an unknown subclass would count as 0.
                var thisTag = this is ConnectionError ? 2 : this is _ConnectionTimeout ? 1 : 0;
                var objTag = obj is ConnectionError ? 2 : obj is _ConnectionTimeout ? 1 : 0;

                if (thisTag == objTag)
                {
                    // Equal tags mean both sides are the same case, so the cast of obj holds. Only
                    // ConnectionError has data to compare; two nullary values of one case are
                    // equal.
                    if (this is ConnectionError thisError)
                    {
                        var objError = (ConnectionError)obj;
                        return string.CompareOrdinal(thisError.item, objError.item);
                    }

                    return 0;
                }
                else
                {
                    // Tag difference, so any ConnectionTimeout sorts after every FirstTry and
                    // before every ConnectionError, and the result can be -2 to 2 rather than only
                    // -1, 0 or 1.
                    return thisTag - objTag;
                }
            }

            /// <summary>
            /// Non-generic IComparable entry. A null argument casts to a null LastConnectionResult
            /// and yields 1, while an object of another type throws InvalidCastException from the
            /// cast.
            /// </summary>
            public int CompareTo(Object obj)
            {
                return CompareTo((LastConnectionResult)obj);
            }

            /// <summary>
            /// Structural form that F# generic comparison calls. The comparer is accepted but never
            /// used, because the only payload is a string and it is compared ordinally either way.
            /// </summary>
            public int CompareTo(Object obj, IComparer comp)
            {
                var other = (LastConnectionResult)obj;

                if (this is null)
                {
                    return other is null ? 0 : -1;
                }

                if (other is null)
                {
                    return 1;
                }

                var thisTag = this is ConnectionError ? 2 : this is _ConnectionTimeout ? 1 : 0;
                var objTag = other is ConnectionError ? 2 : other is _ConnectionTimeout ? 1 : 0;

                if (thisTag == objTag)
                {
                    if (this is ConnectionError thisError)
                    {
                        var objError = (ConnectionError)other;
                        return string.CompareOrdinal(thisError.item, objError.item);
                    }

                    return 0;
                }
                else
                {
                    return thisTag - objTag;
                }
            }

            /// <summary>
            /// ConnectionError mixes tag 2 with the message hash using the combining step shared by
            /// every type here: constant + field hash + (tag &lt;&lt; 6) + (tag &gt;&gt; 2).
            /// Example with a null message: 2 &lt;&lt; 6 = 128 and 2 &gt;&gt; 2 = 0, giving
            /// -1640531527 + 0 + 128 = -1640531399. Nullary cases simply hash to their tag.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is ConnectionError thisError)
                {
                    var tag = 2;
                    // unchecked keeps the sum wrapping around on overflow instead of throwing if
                    // the assembly is built with overflow checking on.
                    tag = unchecked(-1640531527 + ((thisError.item == null) ? 0 : thisError.item.GetHashCode()) + ((tag << 6) + (tag >> 2)));
                    return tag;
                }
                else
                    return this is ConnectionError ? 2 : this is _ConnectionTimeout ? 1 : 0;
            }

            /// <summary>
            /// Routes to the structural hash with FSharp.Core's generic equality comparer, so
            /// GetHashCode and the IStructuralEquatable hash give the same number for the same
            /// value.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal when the tags match and, for two ConnectionError values, the messages are
            /// equal by string.Equals, which treats two nulls as equal. The comparer is not
            /// consulted.
            /// </summary>
            public bool Equals(LastConnectionResult obj, IEqualityComparer comp)
            {
                return (this is null) ? (obj is null) : (obj is not null && Tag == obj.Tag && (this is ConnectionError thisError && obj is ConnectionError objError ? string.Equals(thisError.item, objError.item) : true));
            }

            /// <summary>
            /// Object overload: anything that is not a LastConnectionResult becomes null through as
            /// and gives false.
            /// </summary>
            public bool Equals(Object obj, IEqualityComparer comp)
            {
                var other = obj as LastConnectionResult;
                return (this is null) ? (other is null) : (other is not null && Equals(other, comp));
            }

            /// <summary>
            /// Same rule as the structural overload: tag first, then the message for
            /// ConnectionError.
            /// </summary>
            public bool Equals(LastConnectionResult obj)
            {
                return (this is null) ? (obj is null) : (obj is not null && Tag == obj.Tag && (this is ConnectionError thisError && obj is ConnectionError objError ? string.Equals(thisError.item, objError.item) : true));
            }

            /// <summary>
            /// Sealed so no case subclass can replace value equality with reference equality; null
            /// or a foreign object gives false.
            /// </summary>
            public sealed override bool Equals(Object obj)
            {
                var other = obj as LastConnectionResult;
                return (other is not null && Equals(other));
            }

            /// <summary>
            /// Nullary case 0. The instance callers see is _unique_FirstTry, and its debugger proxy
            /// has no visible members beyond the case name.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(FirstTryDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class _FirstTry : LastConnectionResult
            {
                [DynamicDependency(FieldsAndProperties, typeof(LastConnectionResult))]
                internal _FirstTry()
                {
                }
            }

            /// <summary>
            /// Nullary case 1, shared through _unique_ConnectionTimeout.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(ConnectionTimeoutDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class _ConnectionTimeout : LastConnectionResult
            {
                [DynamicDependency(FieldsAndProperties, typeof(LastConnectionResult))]
                internal _ConnectionTimeout()
                {
                }
            }

            /// <summary>
            /// Case 2 and the only one made public, so callers can read the message through Item
            /// after a type test.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(ConnectionErrorDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ConnectionError : LastConnectionResult
            {
                /// <summary>
                /// Hidden from the debugger's raw view; the proxy exposes the message as Item
                /// instead, so it is not shown twice.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item;
                [DynamicDependency(FieldsAndProperties, typeof(LastConnectionResult))]
                internal ConnectionError(string item)
                {
                    this.item = item;
                }

                /// <summary>
                /// CompilationMapping marks this as field 0 of case 2, which lets F# reflection and
                /// printing pair the property with its case.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public string Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Debugger proxies stand in for case objects when they are inspected, so the debugger
            /// lists the proxy's public members. The nullary proxies keep only a hidden reference
            /// and therefore show no fields.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class FirstTryDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal LastConnectionResult._FirstTry _obj;
                [DynamicDependency(FieldsAndProperties, typeof(LastConnectionResult))]
                public FirstTryDebugTypeProxy(LastConnectionResult._FirstTry obj)
                {
                    _obj = obj;
                }
            }

            /// <summary>
            /// Proxy for the ConnectionTimeout case; like FirstTry's it exposes no data.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class ConnectionTimeoutDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal LastConnectionResult._ConnectionTimeout _obj;
                [DynamicDependency(FieldsAndProperties, typeof(LastConnectionResult))]
                public ConnectionTimeoutDebugTypeProxy(LastConnectionResult._ConnectionTimeout obj)
                {
                    _obj = obj;
                }
            }

            /// <summary>
            /// Proxy for ConnectionError, whose one public member shows the message.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class ConnectionErrorDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal LastConnectionResult.ConnectionError _obj;
                [DynamicDependency(FieldsAndProperties, typeof(LastConnectionResult))]
                public ConnectionErrorDebugTypeProxy(LastConnectionResult.ConnectionError obj)
                {
                    _obj = obj;
                }

                /// <summary>
                /// Reads the internal field directly, so the debugger shows the stored message even
                /// when it is null.
                /// </summary>
                public string Item
                {
                    get
                    {
                        return this._obj.item;
                    }
                }
            }
        }

        /// <summary>
        /// Connection progress as a two-case union: Connecting (tag 0) holds an endpoint plus a
        /// LastConnectionResult, and Connected (tag 1) holds an endpoint. Both cases carry data, so
        /// there are no shared instances, and every field comparison, hash and equality is handed
        /// to the field types' own structural methods.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class ConnectionState : IEquatable<ConnectionState>, IStructuralEquatable, IComparable<ConnectionState>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Internal constructor with DynamicDependency that keeps both nested case classes and
            /// their fields for reflection-based printing.
            /// </summary>
            [DynamicDependency(FieldsPropertiesAndNestedTypes, typeof(ConnectionState))]
            internal ConnectionState()
            {
            }
            /// <summary>
            /// Builds the Connecting case; the endpoint and result are stored as passed, with no
            /// null checks.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static ConnectionState NewConnecting(EndPoint item1, LastConnectionResult item2)
            {
                return new Connecting(item1, item2);
            }
            public bool IsConnecting
            {
                get
                {
                    return (this is Connecting);
                }
            }
            /// <summary>
            /// Builds the Connected case around the endpoint.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static ConnectionState NewConnected(EndPoint item)
            {
                return new Connected(item);
            }
            public bool IsConnected
            {
                get
                {
                    return (this is Connected);
                }
            }
            /// <summary>
            /// Connected gives 1 and every other instance gives 0, which here means Connecting.
            /// </summary>
            public int Tag
            {
                get
                {
                    return this is Connected ? 1 : 0;
                }
            }
            /// <summary>
            /// Single-line text the debugger shows for this value and its cases.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal Object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConnectionState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Structured F# text showing the case name and its endpoint and result fields.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ConnectionState, string>, Unit, string, string, ConnectionState>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders Connecting before Connected (0 - 1 = -1). Two Connecting values compare by
            /// endpoint first and only fall back to the LastConnectionResult when the endpoints are
            /// equal; two Connected values compare by endpoint. This overload supplies
            /// FSharp.Core's generic comparer to the field comparisons.
            /// </summary>
            public int CompareTo(ConnectionState obj)
            {
                if (this is null)
                {
                    return obj is null ? 0 : -1;
                }

                if (obj is null)
                {
                    return 1;
                }

                var thisTag = this is Connected ? 1 : 0;
                var objTag = obj is Connected ? 1 : 0;

                if (thisTag == objTag)
                {
                    if (this is Connecting thisConnecting)
                    {
                        var objConnecting = (Connecting)obj;
                        var comparer1 = LanguagePrimitives.GenericComparer;
                        // Either sign of a non-zero endpoint comparison decides the order and is
                        // returned unchanged; only zero moves on to the second field.
                        int comparison1 = thisConnecting.item1.CompareTo(objConnecting.item1, comparer1);
                        if (comparison1 < 0)
                        {
                            return comparison1;
                        }
                        else if (comparison1 > 0)
                        {
                            return comparison1;
                        }
                        else
                        {
                            var comparer2 = LanguagePrimitives.GenericComparer;
                            // Example: same endpoint, FirstTry against ConnectionTimeout, so the
                            // result is 0 - 1 = -1 from LastConnectionResult's tag difference.
                            return thisConnecting.item2.CompareTo(objConnecting.item2, comparer2);
                        }
                    }
                    else
                    {
                        // Equal tags and not Connecting leaves both sides Connected, so both casts
                        // hold.
                        var thisConnected = (Connected)this;
                        var objConnected = (Connected)obj;
                        var comparer = LanguagePrimitives.GenericComparer;
                        return thisConnected.item.CompareTo(objConnected.item, comparer);
                    }
                }
                else
                {
                    return thisTag - objTag;
                }
            }

            /// <summary>
            /// Non-generic entry; a wrong type throws InvalidCastException from the cast, and null
            /// yields 1.
            /// </summary>
            public int CompareTo(Object obj)
            {
                return CompareTo((ConnectionState)obj);
            }

            /// <summary>
            /// Structural form: identical ordering, but the caller's comparer is passed down to the
            /// endpoint and LastConnectionResult comparisons instead of the generic one.
            /// </summary>
            public int CompareTo(Object obj, IComparer comp)
            {
                var other = (ConnectionState)obj;

                if (this is null)
                {
                    return other is null ? 0 : -1;
                }

                if (other is null)
                {
                    return 1;
                }

                var thisTag = this is Connected ? 1 : 0;
                var objTag = other is Connected ? 1 : 0;

                if (thisTag == objTag)
                {
                    if (this is Connecting thisConnecting)
                    {
                        var thatConnecting = (Connecting)other;
                        int comparison1 = thisConnecting.item1.CompareTo(thatConnecting.item1, comp);
                        if (comparison1 < 0)
                        {
                            return comparison1;
                        }
                        else if (comparison1 > 0)
                        {
                            return comparison1;
                        }
                        else
                        {
                            return thisConnecting.item2.CompareTo(thatConnecting.item2, comp);
                        }
                    }
                    else
                    {
                        var thisConnected = (Connected)this;
                        var objConnected = (Connected)other;
                        return thisConnected.item.CompareTo(objConnected.item, comp);
                    }
                }
                else
                {
                    return thisTag - objTag;
                }
            }

            /// <summary>
            /// Connecting folds the LastConnectionResult hash in first and the endpoint hash
            /// second, each step adding (tag &lt;&lt; 6) + (tag &gt;&gt; 2) of the value so far.
            /// Starting from tag 0, the first step adds nothing from the tag. Swapping the two
            /// steps would change every Connecting hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is Connecting connecting)
                {
                    var tag = 0;
                    tag = unchecked(-1640531527 + (connecting.item2.GetHashCode(comp) + ((tag << 6) + (tag >> 2))));
                    tag = unchecked(-1640531527 + (connecting.item1.GetHashCode(comp) + ((tag << 6) + (tag >> 2))));
                    return tag;
                }
                else
                {
                    // Connected starts from tag 1, so (1 << 6) + (1 >> 2) = 64 is added to the
                    // endpoint hash plus the constant.
                    var connected = (Connected)this;
                    var tag = 1;
                    tag = unchecked(-1640531527 + (connected.item.GetHashCode(comp) + ((tag << 6) + (tag >> 2))));
                    return tag;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Same-case values are equal only when every field is equal under comp, endpoint
            /// checked before result; Connecting against Connected falls through to false.
            /// </summary>
            public bool Equals(ConnectionState obj, IEqualityComparer comp)
            {
                return (this is null) ? (obj is null) : (obj is not null && (this is Connecting thisConnecting && obj is Connecting objConnecting ? thisConnecting.item1.Equals(objConnecting.item1, comp) ? thisConnecting.item2.Equals(objConnecting.item2, comp) : false : this is Connected thisConnected && obj is Connected objConnected ? thisConnected.item.Equals(objConnected.item, comp) : false));
            }

            public bool Equals(Object obj, IEqualityComparer comp)
            {
                var other = obj as ConnectionState;
                return (this is null) ? (other is null) : (other is not null && Equals(other, comp));
            }

            /// <summary>
            /// IEquatable version: same shape, using each field's own Equals without a comparer.
            /// </summary>
            public bool Equals(ConnectionState obj)
            {
                return (this is null) ? (obj is null) : (obj is not null && (this is Connecting thisConnecting && obj is Connecting objConnecting ? thisConnecting.item1.Equals(objConnecting.item1) ? thisConnecting.item2.Equals(objConnecting.item2) : false : this is Connected thisConnected && obj is Connected objConnected ? thisConnected.item.Equals(objConnected.item) : false));
            }

            /// <summary>
            /// Sealed override; a null or non-ConnectionState argument gives false.
            /// </summary>
            public sealed override bool Equals(Object obj)
            {
                var other = obj as ConnectionState;
                return (other is not null && Equals(other));
            }

            /// <summary>
            /// Case 0, holding an endpoint in item1 and a LastConnectionResult in item2; both are
            /// read-only after construction.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(ConnectingDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Connecting : ConnectionState
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly EndPoint item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly LastConnectionResult item2;
                [DynamicDependency(FieldsAndProperties, typeof(ConnectionState))]
                internal Connecting(EndPoint item1, LastConnectionResult item2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public EndPoint Item1
                {
                    get
                    {
                        return item1;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                public LastConnectionResult Item2
                {
                    get
                    {
                        return item2;
                    }
                }
            }

            /// <summary>
            /// Case 1, holding only an endpoint.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(ConnectedDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Connected : ConnectionState
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly EndPoint item;
                [DynamicDependency(FieldsAndProperties, typeof(ConnectionState))]
                internal Connected(EndPoint item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public EndPoint Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy listing the endpoint and the LastConnectionResult of a Connecting
            /// value as Item1 and Item2.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class ConnectingDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ConnectionState.Connecting _obj;
                [DynamicDependency(FieldsAndProperties, typeof(ConnectionState))]
                public ConnectingDebugTypeProxy(ConnectionState.Connecting obj)
                {
                    _obj = obj;
                }

                public EndPoint Item1
                {
                    get
                    {
                        return _obj.item1;
                    }
                }

                public LastConnectionResult Item2
                {
                    get
                    {
                        return _obj.item2;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy listing the endpoint of a Connected value as Item.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class ConnectedDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal ConnectionState.Connected _obj;
                [DynamicDependency(FieldsAndProperties, typeof(ConnectionState))]
                public ConnectedDebugTypeProxy(ConnectionState.Connected obj)
                {
                    _obj = obj;
                }

                public EndPoint Item
                {
                    get
                    {
                        return this._obj.item;
                    }
                }
            }
        }

        /// <summary>
        /// Result kinds for one command exchange, internal to the assembly: RawResults (tag 0)
        /// holds a result string, while NotReadyForCommand (1), SendError (2) and Timeout (3) carry
        /// nothing. Unlike the abstract unions above, the tag is a stored field: nullary cases are
        /// plain CmdRawResults objects built with their number, and RawResults is a subclass
        /// passing 0 to the base constructor.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        internal class CmdRawResults : IEquatable<CmdRawResults>, IStructuralEquatable, IComparable<CmdRawResults>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Case number fixed at construction. Every Is* property, the ordering, hashing and
            /// equality read it, so RawResults must be built with 0 and each nullary instance with
            /// its own number.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// Shared nullary instances for tags 1 to 3; the static properties below always return
            /// these same objects.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CmdRawResults _unique_NotReadyForCommand = new CmdRawResults(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CmdRawResults _unique_SendError = new CmdRawResults(2);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CmdRawResults _unique_Timeout = new CmdRawResults(3);
            /// <summary>
            /// Takes the tag as given with no range check, so only 0 to 3 line up with the Is*
            /// properties.
            /// </summary>
            internal CmdRawResults(int _tag)
            {
                this._tag = _tag;
            }
            /// <summary>
            /// Builds case 0 with the result string as given, null included.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            internal static CmdRawResults NewRawResults(string _results)
            {
                return new RawResults(_results);
            }
            /// <summary>
            /// Read from the stored tag rather than a type test, so it agrees with how the object
            /// was constructed.
            /// </summary>
            internal bool IsRawResults
            {
                get
                {
                    return (Tag == 0);
                }
            }
            internal static CmdRawResults NotReadyForCommand { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => _unique_NotReadyForCommand; }
            internal bool IsNotReadyForCommand
            {
                get
                {
                    return (Tag == 1);
                }
            }
            internal static CmdRawResults SendError { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => _unique_SendError; }
            internal bool IsSendError
            {
                get
                {
                    return (Tag == 2);
                }
            }
            internal static CmdRawResults Timeout { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get => _unique_Timeout; }
            internal bool IsTimeout
            {
                get
                {
                    return (Tag == 3);
                }
            }
            /// <summary>
            /// Exposes the stored case number; 0 means RawResults.
            /// </summary>
            internal int Tag
            {
                get
                {
                    return this._tag;
                }
            }
            [System.Runtime.CompilerServices.SpecialName]
            internal Object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CmdRawResults, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CmdRawResults, string>, Unit, string, string, CmdRawResults>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by stored tag, then by ordinal comparison of the strings for two RawResults.
            /// Example: RawResults against Timeout gives 0 - 3 = -3; NotReadyForCommand against
            /// SendError gives -1.
            /// </summary>
            public int CompareTo(CmdRawResults obj)
            {
                if (this is null)
                {
                    return obj is null ? 0 : -1;
                }

                if (obj is null)
                {
                    return 1;
                }

                var thisTag = this._tag;
                var objTag = obj._tag;

                if (thisTag == objTag)
                {
                    // Equal tags with this being RawResults means obj also has tag 0; the cast
                    // relies on tag 0 being used only by RawResults.
                    if (this is RawResults thisRawResults)
                    {
                        var objRawResults = (RawResults)obj;
                        return string.CompareOrdinal(thisRawResults._results, objRawResults._results);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    // Tag difference places RawResults first and Timeout last.
                    return thisTag - objTag;
                }
            }

            public int CompareTo(Object obj)
            {
                return CompareTo((CmdRawResults)obj);
            }

            /// <summary>
            /// Structural form with the same ordering; the comparer is not needed because the only
            /// payload is a string.
            /// </summary>
            public int CompareTo(Object obj, IComparer comp)
            {
                var other = (CmdRawResults)obj;

                if (this is null)
                {
                    return other is null ? 0 : -1;
                }

                if (other is null)
                {
                    return 1;
                }

                var thisTag = this._tag;
                var objTag = other._tag;

                if (thisTag == objTag)
                {
                    if (this is RawResults thisRawResults)
                    {
                        var thatRawResults = (RawResults)other;
                        return string.CompareOrdinal(thisRawResults._results, thatRawResults._results);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return thisTag - objTag;
                }
            }

            /// <summary>
            /// RawResults starts from tag 0, so a null result hashes to -1640531527 + 0 + 0 =
            /// -1640531527; a non-null one adds the string's hash. Nullary cases hash to their
            /// stored tag 1, 2 or 3.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is RawResults rawResults)
                {
                    int tag = 0;
                    tag = unchecked(-1640531527 + ((rawResults._results == null) ? 0 : rawResults._results.GetHashCode()) + ((tag << 6) + (tag >> 2)));
                    return tag;
                }
                else
                {
                    return _tag;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal when tags match and, for two RawResults, the strings are equal; nullary values
            /// of one case are always equal.
            /// </summary>
            internal bool Equals(CmdRawResults obj, IEqualityComparer comp)
            {
                return (this is null) ? (obj is null) : (obj is not null && _tag == obj._tag && (this is RawResults thisRawResults && obj is RawResults objRawResults ? string.Equals(thisRawResults._results, objRawResults._results) : true));
            }

            public bool Equals(Object obj, IEqualityComparer comp)
            {
                var other = obj as CmdRawResults;
                return (this is null) ? (other is null) : (other is not null && Equals(other, comp));
            }

            /// <summary>
            /// IEquatable version with the same rule as the structural overload.
            /// </summary>
            public bool Equals(CmdRawResults obj)
            {
                return (this is null) ? (obj is null) : (obj is not null && _tag == obj._tag && (this is RawResults thisRawResults && obj is RawResults objRawResults ? string.Equals(thisRawResults._results, objRawResults._results) : true));
            }

            public sealed override bool Equals(Object obj)
            {
                var other = obj as CmdRawResults;
                return (other is not null && Equals(other));
            }

            /// <summary>
            /// Case 0 subclass; it passes tag 0 to the base so the stored tag and the type agree.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(RawResultsDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class RawResults : CmdRawResults
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string _results;
                internal RawResults(string _results) : base(0)
                {
                    this._results = _results;
                }

                /// <summary>
                /// Lowercase property name, read by F# reflection through the CompilationMapping as
                /// field 0 of case 0.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                internal string results
                {
                    get
                    {
                        return this._results;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy showing the stored result text.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class RawResultsDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal CmdRawResults.RawResults _obj;
                public RawResultsDebugTypeProxy(CmdRawResults.RawResults obj)
                {
                    _obj = obj;
                }

                public string results
                {
                    get
                    {
                        return this._obj._results;
                    }
                }
            }
        }

        /// <summary>
        /// Public outcome of a command, in tag order: CommandSuccess (0) with result text,
        /// CommandSendFailure (1), CommandTimeout (2), and CommandError (3) with an error message.
        /// Like CmdRawResults the tag is a stored field; the two data cases are subclasses passing
        /// 0 and 3 to the base constructor, and the two nullary cases are shared base instances.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public class CommandOutcome : IEquatable<CommandOutcome>, IStructuralEquatable, IComparable<CommandOutcome>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Stored case number; Tag, the Is* properties and every comparison read it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;
            /// <summary>
            /// Shared instances for the nullary cases 1 and 2; the static properties always return
            /// these objects.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CommandOutcome _unique_CommandSendFailure = new CommandOutcome(1);
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CommandOutcome _unique_CommandTimeout = new CommandOutcome(2);
            /// <summary>
            /// Internal constructor that records the case number; DynamicDependency keeps the
            /// nested case classes for reflection-based printing.
            /// </summary>
            [DynamicDependency(FieldsPropertiesAndNestedTypes, typeof(CommandOutcome))]
            internal CommandOutcome(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Builds case 0 around the result text, stored as given.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static CommandOutcome NewCommandSuccess(string _results)
            {
                return new CommandSuccess(_results);
            }

            public bool IsCommandSuccess
            {
                get
                {
                    return (Tag == 0);
                }
            }
            public static CommandOutcome CommandSendFailure { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => _unique_CommandSendFailure; }
            public bool IsCommandSendFailure
            {
                get
                {
                    return (Tag == 1);
                }
            }
            public static CommandOutcome CommandTimeout { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => _unique_CommandTimeout; }
            public bool IsCommandTimeout
            {
                get
                {
                    return (Tag == 2);
                }
            }
            /// <summary>
            /// Builds case 3 around the error message, stored as given, null included.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            public static CommandOutcome NewCommandError(string _errMsg)
            {
                return new CommandError(_errMsg);
            }
            public bool IsCommandError
            {
                get
                {
                    return (Tag == 3);
                }
            }
            /// <summary>
            /// Public case number, 0 to 3, matching the CompilationMapping indices.
            /// </summary>
            public int Tag
            {
                get
                {
                    return this._tag;
                }
            }
            [System.Runtime.CompilerServices.SpecialName]
            internal Object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CommandOutcome, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CommandOutcome, string>, Unit, string, string, CommandOutcome>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by tag, then ordinally by text in the two data cases. Example:
            /// CommandSendFailure against CommandError gives 1 - 3 = -2, and two CommandSuccess
            /// values compare their result strings ordinally.
            /// </summary>
            public int CompareTo(CommandOutcome obj)
            {
                if (this is null)
                {
                    return obj is null ? 0 : -1;
                }

                if (obj is null)
                {
                    return 1;
                }

                var thisTag = this.Tag;
                var objTag = obj.Tag;

                if (thisTag == objTag)
                {
                    // Only cases 0 and 3 carry text; equal tags guarantee obj is the same
                    // subclass, so both casts hold.
                    switch (this.Tag)
                    {
                        case 0:
                            var thisSuccess = (CommandSuccess)this;
                            var objSuccess = (CommandSuccess)obj;
                            return string.CompareOrdinal(thisSuccess._results, objSuccess._results);

                        case 3:
                            var thisError = (CommandError)this;
                            var objError = (CommandError)obj;
                            return string.CompareOrdinal(thisError._errMsg, objError._errMsg);

                        // The nullary cases 1 and 2 have nothing more to compare once the tags
                        // match.
                        default:
                            return 0;
                    }
                }
                else
                {
                    return thisTag - objTag;
                }
            }

            public int CompareTo(Object obj)
            {
                return CompareTo((CommandOutcome)obj);
            }

            /// <summary>
            /// Structural form with the same ordering; the comparer goes unused because both
            /// payloads are strings.
            /// </summary>
            public int CompareTo(Object obj, IComparer comp)
            {
                var other = (CommandOutcome)obj;

                if (this is null)
                {
                    return other is null ? 0 : -1;
                }

                if (other is null)
                {
                    return 1;
                }

                var thisTag = this.Tag;
                var objTag = other.Tag;

                if (thisTag == objTag)
                {
                    switch (this.Tag)
                    {
                        case 0:
                            var thisSuccess = (CommandSuccess)this;
                            var otherSuccess = (CommandSuccess)other;
                            return string.CompareOrdinal(thisSuccess._results, otherSuccess._results);

                        case 3:
                            var thisError = (CommandError)this;
                            var otherError = (CommandError)other;
                            return string.CompareOrdinal(thisError._errMsg, otherError._errMsg);

                        default:
                            return 0;
                    }
                }
                else
                {
                    return thisTag - objTag;
                }
            }

            /// <summary>
            /// CommandSuccess starts from tag 0 and CommandError from tag 3, so for an error 3
            /// &lt;&lt; 6 = 192 and 3 &gt;&gt; 2 = 0 add 192: a null message hashes to -1640531527
            /// + 192 = -1640531335. Nullary cases hash to their stored tag, 1 or 2.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                switch (this.Tag)
                {
                    case 0:
                        var thisSuccess = (CommandSuccess)this;
                        var tag = 0;
                        tag = unchecked(-1640531527 + ((thisSuccess._results == null) ? 0 : thisSuccess._results.GetHashCode()) + ((tag << 6) + (tag >> 2)));
                        return tag;

                    case 3:
                        var res = (CommandError)this;
                        // Reuses the tag variable declared in case 0; switch sections share one
                        // declaration space in C#, and the variable is assigned here before use.
                        tag = 3;
                        tag = unchecked(-1640531527 + ((res._errMsg == null) ? 0 : res._errMsg.GetHashCode()) + ((tag << 6) + (tag >> 2)));
                        return tag;

                    default:
                        return _tag;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal when tags match and the success or error text is equal; nullary values of one
            /// case are equal.
            /// </summary>
            public bool Equals(CommandOutcome obj, IEqualityComparer comp)
            {
                return (this is null) ? (obj is null) : (obj is not null && _tag == obj._tag && (this is CommandSuccess thisSuccess && obj is CommandSuccess objSuccess ? string.Equals(thisSuccess._results, objSuccess._results) : (this is CommandError thisError && obj is CommandError objError ? string.Equals(thisError._errMsg, objError._errMsg) : true)));
            }

            public bool Equals(Object obj, IEqualityComparer comp)
            {
                var other = obj as CommandOutcome;
                return (this is null) ? (other is null) : (other is not null && Equals(other, comp));
            }

            /// <summary>
            /// IEquatable version with the same rule.
            /// </summary>
            public bool Equals(CommandOutcome obj)
            {
                return (this is null) ? (obj is null) : (obj is not null && _tag == obj._tag && (this is CommandSuccess thisSuccess && obj is CommandSuccess objSuccess ? string.Equals(thisSuccess._results, objSuccess._results) : (this is CommandError thisError && obj is CommandError objError ? string.Equals(thisError._errMsg, objError._errMsg) : true)));
            }

            /// <summary>
            /// Sealed override; null or a foreign object gives false.
            /// </summary>
            public sealed override bool Equals(Object obj)
            {
                var other = obj as CommandOutcome;
                return (other is not null && Equals(other));
            }

            /// <summary>
            /// Case 0 subclass carrying the result text; passes tag 0 to the base.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(CommandSuccessDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class CommandSuccess : CommandOutcome
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string _results;
                [DynamicDependency(FieldsAndProperties, typeof(CommandOutcome))]
                internal CommandSuccess(string _results) : base(0)
                {
                    this._results = _results;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public string results
                {
                    get
                    {
                        return this._results;
                    }
                }
            }

            /// <summary>
            /// Case 3 subclass carrying the error message; passes tag 3 to the base so Tag and
            /// IsCommandError agree with the type.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(CommandErrorDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class CommandError : CommandOutcome
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string _errMsg;
                [DynamicDependency(FieldsAndProperties, typeof(CommandOutcome))]
                internal CommandError(string _errMsg) : base(3)
                {
                    this._errMsg = _errMsg;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                public string errMsg
                {
                    get
                    {
                        return this._errMsg;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy showing a success's result text.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class CommandSuccessDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal CommandOutcome.CommandSuccess _obj;
                [DynamicDependency(FieldsAndProperties, typeof(CommandOutcome))]
                public CommandSuccessDebugTypeProxy(CommandOutcome.CommandSuccess obj)
                {
                    _obj = obj;
                }

                public string results
                {
                    get
                    {
                        return this._obj._results;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy showing an error's message.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class CommandErrorDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal CommandOutcome.CommandError _obj;
                [DynamicDependency(FieldsAndProperties, typeof(CommandOutcome))]
                public CommandErrorDebugTypeProxy(CommandOutcome.CommandError obj)
                {
                    _obj = obj;
                }

                public string errMsg
                {
                    get
                    {
                        return this._obj._errMsg;
                    }
                }
            }
        }

        /// <summary>
        /// Record pairing the command text with its CommandOutcome; this is the type a CommandMsg's
        /// resultsReceiver accepts. Both fields are set in the constructor and exposed through
        /// lowercase read-only properties.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class CommandResult : IEquatable<CommandResult>, IStructuralEquatable, IComparable<CommandResult>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _command;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CommandOutcome _outcome;
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string command
            {
                get
                {
                    return this._command;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public CommandOutcome outcome
            {
                get
                {
                    return this._outcome;
                }
            }

            /// <summary>
            /// Stores both values without checks; a null command is handled by the ordinal
            /// comparison, string.Equals and the hash.
            /// </summary>
            public CommandResult(string command, CommandOutcome outcome)
            {
                this._command = command;
                this._outcome = outcome;
            }

            /// <summary>
            /// Structured F# text listing the command and the outcome.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CommandResult, string>, Unit, string, string, CommandResult>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by command text ordinally, then by outcome with FSharp.Core's generic
            /// comparer. Example: commands "A" and "B" give a negative result whatever the
            /// outcomes; equal commands fall through to the outcome's tag order.
            /// </summary>
            public int CompareTo(CommandResult obj)
            {
                if (this == null)
                {
                    return obj == null ? 0 : -1;
                }

                if (obj == null)
                {
                    return 1;
                }

                int comparison1 = string.CompareOrdinal(this._command, obj._command);
                if (comparison1 < 0)
                {
                    return comparison1;
                }

                if (comparison1 > 0)
                {
                    return comparison1;
                }

                // The outcome is compared through its structural overload so its own tag-then-text
                // rule applies.
                IComparer comparer = LanguagePrimitives.GenericComparer;
                return this._outcome.CompareTo(obj._outcome, comparer);
            }

            public int CompareTo(Object obj)
            {
                return CompareTo((CommandResult)obj);
            }

            /// <summary>
            /// Structural form: identical ordering, passing the caller's comparer to the outcome.
            /// </summary>
            public int CompareTo(Object obj, IComparer comp)
            {
                var other = (CommandResult)obj;

                if (this is null)
                {
                    return other is null ? 0 : -1;
                }

                if (other is null)
                {
                    return 1;
                }

                int comparison1 = string.CompareOrdinal(this._command, other._command);
                if (comparison1 < 0)
                {
                    return comparison1;
                }
                else if (comparison1 > 0)
                {
                    return comparison1;
                }
                else
                {
                    return this._outcome.CompareTo(other._outcome, comp);
                }
            }

            /// <summary>
            /// Hashes the outcome first and the command second, each step adding (tag &lt;&lt; 6) +
            /// (tag &gt;&gt; 2) of the value so far; a null command contributes 0 from its own
            /// hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                {
                    return 0;
                }

                int tag = 0;
                tag = unchecked(-1640531527 + (this._outcome.GetHashCode(comp) + ((tag << 6) + (tag >> 2))));
                tag = unchecked(-1640531527 + ((this._command == null) ? 0 : this._command.GetHashCode()) + ((tag << 6) + (tag >> 2)));
                return tag;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal when the commands are string-equal and the outcomes are equal under comp.
            /// </summary>
            public bool Equals(CommandResult obj, IEqualityComparer comp)
            {
                return this == null ? obj == null : obj != null && string.Equals(this._command, obj._command) && this._outcome.Equals(obj._outcome, comp);
            }

            public bool Equals(Object obj, IEqualityComparer comp)
            {
                var other = obj as CommandResult;
                return this == null ? other == null : other != null && this.Equals(other, comp);
            }

            /// <summary>
            /// IEquatable version: the same rule using the outcome's own Equals.
            /// </summary>
            public bool Equals(CommandResult obj)
            {
                return this == null ? obj == null : obj != null && string.Equals(this._command, obj._command) && this._outcome.Equals(obj._outcome);
            }

            public sealed override bool Equals(Object obj)
            {
                var other = obj as CommandResult;
                return other != null && this.Equals(other);
            }
        }

        /// <summary>
        /// Record for one command request: the command text, a timeout, the actor that receives the
        /// CommandResult, and an instrumentLocked flag. The constructor takes every field
        /// explicitly; Make is the builder that fills defaults.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class CommandMsg : IEquatable<CommandMsg>, IStructuralEquatable, IComparable<CommandMsg>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Text of the command; compared ordinally and hashed with string.GetHashCode.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _command;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal TimeSpan _timeout;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<CommandResult> _resultsReceiver;
            /// <summary>
            /// Flag carried with the request; ordering and hashing treat false as 0 and true as 1.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _instrumentLocked;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string command
            {
                get
                {
                    return this._command;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public TimeSpan timeout
            {
                get
                {
                    return this._timeout;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public IActorRef<CommandResult> resultsReceiver
            {
                get
                {
                    return this._resultsReceiver;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public bool instrumentLocked
            {
                get
                {
                    return this._instrumentLocked;
                }
            }

            /// <summary>
            /// Stores all four values as given, with no checks; DynamicDependency keeps the
            /// record's fields and properties for reflection-based printing.
            /// </summary>
            [DynamicDependency(FieldsAndProperties, typeof(CommandMsg))]
            public CommandMsg(string command, TimeSpan timeout, IActorRef<CommandResult> resultsReceiver, bool instrumentLocked)
            {
                this._command = command;
                this._timeout = timeout;
                this._resultsReceiver = resultsReceiver;
                this._instrumentLocked = instrumentLocked;
            }

            /// <summary>
            /// Structured F# text of all four fields, including the receiver reference.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CommandMsg, string>, Unit, string, string, CommandMsg>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders field by field in declaration order: command ordinally, then timeout, then
            /// receiver, then flag, returning at the first difference. Example: same command with
            /// timeouts of 1 s and 5 s sorts the 1 s request first.
            /// </summary>
            public int CompareTo(CommandMsg obj)
            {
                if (this == null)
                {
                    return obj == null ? 0 : -1;
                }

                if (obj == null)
                {
                    return 1;
                }

                int comparison1 = string.CompareOrdinal(this._command, obj._command);
                if (comparison1 < 0)
                {
                    return comparison1;
                }

                if (comparison1 > 0)
                {
                    return comparison1;
                }

                // Timeout is compared through FSharp.Core's generic comparison with its generic
                // comparer.
                int comparison2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TimeSpan>(LanguagePrimitives.GenericComparer, this._timeout, obj._timeout);
                if (comparison2 < 0)
                {
                    return comparison2;
                }

                if (comparison2 > 0)
                {
                    return comparison2;
                }

                // The receiver references go through the same generic comparison; only if they tie
                // does the flag decide.
                int comparison3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<CommandResult>>(LanguagePrimitives.GenericComparer, this._resultsReceiver, obj._resultsReceiver);
                if (comparison3 < 0)
                {
                    return comparison3;
                }

                if (comparison3 > 0)
                {
                    return comparison3;
                }

                bool thisLocked = this._instrumentLocked;
                bool objLocked = obj._instrumentLocked;
                // false against true gives 0 - 1 = -1, true against false gives 1, equal flags
                // give 0.
                return (thisLocked ? 1 : 0) - (objLocked ? 1 : 0);
            }

            public int CompareTo(Object obj)
            {
                return CompareTo((CommandMsg)obj);
            }

            /// <summary>
            /// Structural form: identical field order, but the caller's comparer is used for
            /// timeout and receiver.
            /// </summary>
            public int CompareTo(Object obj, IComparer comp)
            {
                var other = (CommandMsg)obj;

                if (this is null)
                {
                    return other is null ? 0 : -1;
                }

                if (other is null)
                {
                    return 1;
                }

                int comparison1 = string.CompareOrdinal(this._command, other._command);
                if (comparison1 < 0)
                {
                    return comparison1;
                }
                else if (comparison1 > 0)
                {
                    return comparison1;
                }

                int comparison2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<TimeSpan>(comp, this._timeout, other._timeout);
                if (comparison2 < 0)
                {
                    return comparison2;
                }
                else if (comparison2 > 0)
                {
                    return comparison2;
                }

                int comparison3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<CommandResult>>(comp, this._resultsReceiver, other._resultsReceiver);
                if (comparison3 < 0)
                {
                    return comparison3;
                }
                else if (comparison3 > 0)
                {
                    return comparison3;
                }
                else
                {
                    bool thisLocked = this._instrumentLocked;
                    bool otherLocked = other._instrumentLocked;
                    return (thisLocked ? 1 : 0) - (otherLocked ? 1 : 0);
                }
            }

            /// <summary>
            /// Folds the fields in reverse declaration order: flag, receiver, timeout, then
            /// command. First step with the flag true: -1640531527 + 1 + 0 = -1640531526; each
            /// later step adds (tag &lt;&lt; 6) + (tag &gt;&gt; 2) of that running value.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null)
                {
                    return 0;
                }

                int tag = 0;
                tag = unchecked(-1640531527 + ((this._instrumentLocked ? 1 : 0) + ((tag << 6) + (tag >> 2))));
                tag = unchecked(-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<CommandResult>>(comp, this._resultsReceiver) + ((tag << 6) + (tag >> 2))));
                tag = unchecked(-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TimeSpan>(comp, this._timeout) + ((tag << 6) + (tag >> 2))));
                tag = unchecked(-1640531527 + ((this._command == null) ? 0 : this._command.GetHashCode()) + ((tag << 6) + (tag >> 2)));
                return tag;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(CommandMsg obj, IEqualityComparer comp)
            {
                // Equal only when all four fields match: command by string.Equals, timeout and
                // receiver under comp, and the flag by value.
                return this == null ? obj == null : obj != null && string.Equals(this._command, obj._command) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TimeSpan>(comp, this._timeout, obj._timeout) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<CommandResult>>(comp, this._resultsReceiver, obj._resultsReceiver) && this._instrumentLocked == obj._instrumentLocked;
            }

            public bool Equals(Object obj, IEqualityComparer comp)
            {
                var other = obj as CommandMsg;
                return this == null ? other == null : other != null && this.Equals(other, comp);
            }

            /// <summary>
            /// Builder for callers that may omit the optional arguments: a missing timeout becomes
            /// defaultCommandTimeout and a missing instrumentLocked becomes false. The receiver is
            /// the second argument here but the third constructor parameter, so the two call shapes
            /// differ.
            /// </summary>
            public static CommandMsg Make(string cmd, IActorRef<CommandResult> recv, [OptionalArgument] FSharpOption<TimeSpan> timeout, [OptionalArgument] FSharpOption<bool> instrumentLocked)
            {
                // DefaultArg gives the option's value when present and the fallback when the
                // option is None.
                var timeout2 = Operators.DefaultArg<TimeSpan>(timeout, defaultCommandTimeout);
                bool instrumentLocked2 = Operators.DefaultArg<bool>(instrumentLocked, false);
                return new CommandMsg(cmd, timeout2, recv, instrumentLocked2);
            }

            public bool Equals(CommandMsg obj)
            {
                // IEquatable version: same four checks, using FSharp.Core generic equality for
                // timeout and receiver instead of a passed comparer.
                return this == null ? obj == null : obj != null && string.Equals(this._command, obj._command) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TimeSpan>(this._timeout, obj._timeout) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<CommandResult>>(this._resultsReceiver, obj._resultsReceiver) && this._instrumentLocked == obj._instrumentLocked;
            }

            /// <summary>
            /// Sealed override; null or a non-CommandMsg argument gives false.
            /// </summary>
            public sealed override bool Equals(Object obj)
            {
                var other = obj as CommandMsg;
                return other != null && this.Equals(other);
            }
        }

        /// <summary>
        /// Message union internal to the assembly with three data cases in tag order: NewConnection
        /// (0) carries an actor reference that accepts CommandMsg, Results (1) carries a
        /// CmdRawResults, and Cmd (2) carries a CommandMsg. As in ConnectionState, every case has
        /// data and the tag is recomputed from the runtime type.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        internal abstract class CmdQueueMsg : IEquatable<CmdQueueMsg>, IStructuralEquatable, IComparable<CmdQueueMsg>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Internal constructor; DynamicDependency keeps the three nested case classes for
            /// reflection-based printing.
            /// </summary>
            [DynamicDependency(FieldsPropertiesAndNestedTypes, typeof(CmdQueueMsg))]
            internal CmdQueueMsg()
            {
            }
            /// <summary>
            /// Wraps an actor reference that accepts CommandMsg as case 0.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            internal static CmdQueueMsg NewNewConnection(IActorRef<CommandMsg> item)
            {
                return new NewConnection(item);
            }
            internal bool IsNewConnection
            {
                get
                {
                    return (this is NewConnection);
                }
            }
            /// <summary>
            /// Wraps a CmdRawResults as case 1.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            internal static CmdQueueMsg NewResults(CmdRawResults item)
            {
                return new Results(item);
            }
            internal bool IsResults
            {
                get
                {
                    return (this is Results);
                }
            }
            /// <summary>
            /// Wraps a command request as case 2.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            internal static CmdQueueMsg NewCmd(CommandMsg item)
            {
                return new Cmd(item);
            }
            internal bool IsCmd
            {
                get
                {
                    return (this is Cmd);
                }
            }
            /// <summary>
            /// Cmd gives 2, Results gives 1, and every other instance gives 0, which here means
            /// NewConnection.
            /// </summary>
            internal int Tag
            {
                get
                {
                    return (this is Cmd) ? 2 : (this is Results) ? 1 : 0;
                }
            }
            [System.Runtime.CompilerServices.SpecialName]
            internal Object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CmdQueueMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CmdQueueMsg, string>, Unit, string, string, CmdQueueMsg>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders NewConnection before Results before Cmd, then compares the single payload:
            /// actor references through FSharp.Core generic comparison, CmdRawResults and
            /// CommandMsg through their structural CompareTo. Example: Results against Cmd gives 1
            /// - 2 = -1.
            /// </summary>
            public int CompareTo(CmdQueueMsg obj)
            {
                if (this is null)
                {
                    return obj is null ? 0 : -1;
                }

                if (obj is null)
                {
                    return 1;
                }

                var thisTag = this is Cmd ? 2 : this is Results ? 1 : 0;
                var objTag = obj is Cmd ? 2 : obj is Results ? 1 : 0;

                if (thisTag == objTag)
                {
                    // Equal tags mean both sides share the case, so each cast of obj holds.
                    if (this is NewConnection newConnection)
                    {
                        var objNewConnection = (NewConnection)obj;
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<CommandMsg>>(LanguagePrimitives.GenericComparer, newConnection.item, objNewConnection.item);
                    }
                    else if (this is Results results)
                    {
                        var objResults = (Results)obj;
                        var comparer = LanguagePrimitives.GenericComparer;
                        return results.item.CompareTo(objResults.item, comparer);
                    }
                    else
                    {
                        var command = (Cmd)this;
                        var objCommand = (Cmd)obj;
                        var comparer = LanguagePrimitives.GenericComparer;
                        return command.item.CompareTo(objCommand.item, comparer);
                    }
                }
                else
                {
                    return thisTag - objTag;
                }
            }

            public int CompareTo(Object obj)
            {
                return CompareTo((CmdQueueMsg)obj);
            }

            /// <summary>
            /// Structural form: identical ordering, passing the caller's comparer to each payload
            /// comparison.
            /// </summary>
            public int CompareTo(Object obj, IComparer comp)
            {
                var other = (CmdQueueMsg)obj;

                if (this is null)
                {
                    return other is null ? 0 : -1;
                }

                if (other is null)
                {
                    return 1;
                }

                var thisTag = this is Cmd ? 2 : this is Results ? 1 : 0;
                var objTag = other is Cmd ? 2 : other is Results ? 1 : 0;

                if (thisTag == objTag)
                {
                    if (this is NewConnection newConnection)
                    {
                        var objNewConnection = (NewConnection)other;
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<CommandMsg>>(comp, newConnection.item, objNewConnection.item);
                    }
                    else if (this is Results results)
                    {
                        var objResults = (Results)other;
                        return results.item.CompareTo(objResults.item, comp);
                    }
                    else
                    {
                        var command = (Cmd)this;
                        var objCommand = (Cmd)other;
                        return command.item.CompareTo(objCommand.item, comp);
                    }
                }
                else
                {
                    return thisTag - objTag;
                }
            }

            /// <summary>
            /// Each case folds its payload hash onto its tag: NewConnection adds nothing from tag
            /// 0, Results adds (1 &lt;&lt; 6) + 0 = 64, and Cmd adds (2 &lt;&lt; 6) + 0 = 128
            /// before the constant, so equal payload hashes in different cases still differ.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is NewConnection newConnection)
                {
                    var tag = 0;
                    tag = unchecked(-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<CommandMsg>>(comp, newConnection.item) + ((tag << 6) + (tag >> 2))));
                    return tag;
                }
                else if (this is Results results)
                {
                    var tag = 1;
                    tag = unchecked(-1640531527 + (results.item.GetHashCode(comp) + ((tag << 6) + (tag >> 2))));
                    return tag;
                }
                else
                {
                    var cmd = (Cmd)this;
                    var tag = 2;
                    tag = unchecked(-1640531527 + (cmd.item.GetHashCode(comp) + ((tag << 6) + (tag >> 2))));
                    return tag;
                }
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            internal bool Equals(CmdQueueMsg obj, IEqualityComparer comp)
            {
                // Same-case values compare their payload under comp; different cases fall through
                // to false.
                return (this is null) ? (obj is null) : (obj is not null && (this is NewConnection thisConnection && obj is NewConnection objConnection ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<CommandMsg>>(comp, thisConnection.item, objConnection.item) : this is Results thisResults && obj is Results objResults ? thisResults.item.Equals(objResults.item, comp) : this is Cmd thisCmd && obj is Cmd objCmd ? thisCmd.item.Equals(objCmd.item, comp) : false));
            }

            public bool Equals(Object obj, IEqualityComparer comp)
            {
                var other = obj as CmdQueueMsg;
                return (this is null) ? (other is null) : (other is not null && Equals(other, comp));
            }

            /// <summary>
            /// IEquatable version: generic equality for the actor reference and the payloads' own
            /// Equals for the other two cases.
            /// </summary>
            public bool Equals(CmdQueueMsg obj)
            {
                return (this is null) ? (obj is null) : (obj is not null && (this is NewConnection thisConnection && obj is NewConnection objConnection ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<CommandMsg>>(thisConnection.item, objConnection.item) : this is Results thisResults && obj is Results objResults ? thisResults.item.Equals(objResults.item) : this is Cmd thisCmd && obj is Cmd objCmd ? thisCmd.item.Equals(objCmd.item) : false));
            }

            /// <summary>
            /// Sealed override; null or a foreign object gives false.
            /// </summary>
            public sealed override bool Equals(Object obj)
            {
                var other = obj as CmdQueueMsg;
                return (other is not null && Equals(other));
            }

            /// <summary>
            /// Case 0, holding the actor reference that accepts CommandMsg; read-only after
            /// construction.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(NewConnectionDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class NewConnection : CmdQueueMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly IActorRef<CommandMsg> item;
                [DynamicDependency(FieldsAndProperties, typeof(CmdQueueMsg))]
                internal NewConnection(IActorRef<CommandMsg> item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                internal IActorRef<CommandMsg> Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 1, holding one CmdRawResults.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(ResultsDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class Results : CmdQueueMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly CmdRawResults item;
                [DynamicDependency(FieldsAndProperties, typeof(CmdQueueMsg))]
                internal Results(CmdRawResults item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                internal CmdRawResults Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 2, holding one command request.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [DebuggerTypeProxy(typeof(CmdDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class Cmd : CmdQueueMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly CommandMsg item;
                [DynamicDependency(FieldsAndProperties, typeof(CmdQueueMsg))]
                internal Cmd(CommandMsg item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                internal CommandMsg Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy exposing the actor reference of a NewConnection.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class NewConnectionDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal CmdQueueMsg.NewConnection _obj;
                [DynamicDependency(FieldsAndProperties, typeof(CmdQueueMsg))]
                public NewConnectionDebugTypeProxy(CmdQueueMsg.NewConnection obj)
                {
                    this._obj = obj;
                }

                public IActorRef<CommandMsg> Item
                {
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy exposing the CmdRawResults of a Results message.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class ResultsDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal CmdQueueMsg.Results _obj;
                [DynamicDependency(FieldsAndProperties, typeof(CmdQueueMsg))]
                public ResultsDebugTypeProxy(CmdQueueMsg.Results obj)
                {
                    _obj = obj;
                }

                public CmdRawResults Item
                {
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy exposing the CommandMsg of a Cmd message.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class CmdDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal CmdQueueMsg.Cmd _obj;
                [DynamicDependency(FieldsAndProperties, typeof(CmdQueueMsg))]
                public CmdDebugTypeProxy(CmdQueueMsg.Cmd obj)
                {
                    this._obj = obj;
                }

                public CommandMsg Item
                {
                    get
                    {
                        return this._obj.item;
                    }
                }
            }
        }
    }
}
