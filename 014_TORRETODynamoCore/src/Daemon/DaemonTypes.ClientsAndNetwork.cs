/*
 * Defines the daemon's client and network value types with F#-style structural equality, ordering
 * and hashing, plus the equality members of CommandDescription. ClientControlLevel is a closed set
 * of three shared instances told apart only by an integer tag, and FromInt maps raw integers onto
 * them. ControlClient and NetworkConfig are immutable records whose fields are set once by the
 * constructor. Their comparisons walk the fields in declaration order and stop at the first
 * difference, and ControlClient hands its level comparison to ClientControlLevel. Equality and
 * hashing read the same fields, so equal instances hash alike, and ToString goes through
 * FSharp.Core's printf formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Daemon;

public static partial
class DaemonTypes {
    public sealed partial class CommandDescription :
        IEquatable<DaemonTypes.CommandDescription>,
        IStructuralEquatable,
        IComparable<CommandDescription>,
        IComparable,
        IStructuralComparable {
        /// <summary>
        /// A null argument or one of another type fails the `as` cast and yields false; otherwise
        /// the work goes to the typed Equals(CommandDescription, IEqualityComparer) overload.
        /// </summary>
        public
        bool Equals(
            object obj,
            IEqualityComparer comp
        ) {
            DaemonTypes.CommandDescription objB = this;
            var objA = obj as CommandDescription;
            return objA is not null && objB.Equals(objA, comp);
        }

        /// <summary>
        /// Two descriptions are equal when both _cmd and _desc match under static string.Equals,
        /// which is ordinal and treats two nulls as equal. For example, ("stop", null) equals
        /// ("stop", null) but not ("Stop", null).
        /// </summary>
        public
        bool Equals(
            CommandDescription? obj
        ) => this is not null
             ? obj is not null && string.Equals(_cmd, obj._cmd) && string.Equals(_desc, obj._desc)
             : obj is null;

        /// <summary>
        /// Routes object.Equals through the typed overload, so a null or a different runtime type
        /// returns false.
        /// </summary>
        public sealed override
        bool Equals(
            object? obj
        ) {
            var objA = obj as CommandDescription;
            return objA is not null && Equals(objA);
        }
    }

    /// <summary>
    /// Three-case union of a client's permission level. Each case is one shared instance, so the
    /// constructor is internal and callers get values from NoControl, HasControl, HasAdmin or
    /// FromInt. DebuggerDisplay calls __DebugDisplay so the debugger shows the case.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class ClientControlLevel :
        IEquatable<DaemonTypes.ClientControlLevel>,
        IStructuralEquatable,
        IComparable<ClientControlLevel>,
        IComparable,
        IStructuralComparable {
        /// <summary>
        /// Case number 0, 1 or 2; this single value decides equality, ordering and the hash code.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Singletons built once at type initialisation. For values obtained through the static
        /// properties or FromInt, reference equality and tag equality agree.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ClientControlLevel _unique_NoControl = new(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ClientControlLevel _unique_HasControl = new(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ClientControlLevel _unique_HasAdmin = new(2);

        /// <summary>
        /// DynamicDependency tells the trimmer to keep this type's fields, properties and nested
        /// types, so reflection-based code such as the %A printing below still finds them.
        /// </summary>
        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields
          | DynamicallyAccessedMemberTypes.NonPublicFields
          | DynamicallyAccessedMemberTypes.PublicNestedTypes
          | DynamicallyAccessedMemberTypes.NonPublicNestedTypes
          | DynamicallyAccessedMemberTypes.PublicProperties
          | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(DaemonTypes.ClientControlLevel))]
        [DebuggerNonUserCode]
        internal
        ClientControlLevel(
            int _tag
        ) => this._tag = _tag;

        /// <summary>
        /// Returns the shared tag-0 instance instead of allocating, keeping one object per case.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DaemonTypes.ClientControlLevel NoControl {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_NoControl;
        }

        /// <summary>
        /// True only for the tag-0 case; IsHasControl and IsHasAdmin below test 1 and 2 the same
        /// way.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsNoControl {
            [DebuggerNonUserCode]
            get => Tag == 0;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DaemonTypes.ClientControlLevel HasControl {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => _unique_HasControl;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsHasControl {
            [DebuggerNonUserCode]
            get => Tag == 1;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static DaemonTypes.ClientControlLevel HasAdmin {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => _unique_HasAdmin;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsHasAdmin {
            [DebuggerNonUserCode]
            get => Tag == 2;
        }

        /// <summary>
        /// Exposes _tag for callers that switch on the case; its values line up with the UnionCase
        /// indices on the three static properties.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag {
            [DebuggerNonUserCode]
            get => _tag;
        }

        /// <summary>
        /// Backs the DebuggerDisplay attribute; FSharp.Core's %A structured printer renders the
        /// value with its case name rather than the bare type name.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal
        object? __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<
                FSharpFunc<DaemonTypes.ClientControlLevel, string>,
                Unit,
                string,
                string,
                string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Uses the same %A structured printer with the + flag, so the text shows the case name,
        /// for example for HasAdmin.
        /// </summary>
        public override
        string ToString() => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<
                FSharpFunc<DaemonTypes.ClientControlLevel, string>,
                Unit,
                string,
                string,
                DaemonTypes.ClientControlLevel>("%+A")).Invoke(this);

        /// <summary>
        /// Orders by tag, giving NoControl &lt; HasControl &lt; HasAdmin. The result is the raw tag
        /// difference: HasAdmin against NoControl gives 2 - 0 = 2, not 1. A null argument ranks
        /// below any instance (returns 1).
        /// </summary>
        public
        int CompareTo(
            ClientControlLevel? obj
        ) => this is not null
               ? obj is not null ? _tag == obj._tag ? 0 : _tag - obj._tag : 1
               : obj is null ? 0 : -1;

        /// <summary>
        /// Casts and delegates. A null argument compares as in the typed overload; a non-null
        /// argument of another type makes the cast throw InvalidCastException.
        /// </summary>
        public
        int CompareTo(
            object? obj
        ) => CompareTo((ClientControlLevel?)obj);

        /// <summary>
        /// Same ordering as the typed overload; comp goes unused because tags are plain ints
        /// needing no custom comparer.
        /// </summary>
        public
        int CompareTo(
            object? obj,
            IComparer comp
        ) {
            var objB = (DaemonTypes.ClientControlLevel?)obj;
            return this is not null ? objB is not null
                                      ? _tag == objB._tag ? 0 : _tag - objB._tag
                                      : 1
                 : objB is not null
                     ? -1
                     : 0;
        }

        /// <summary>
        /// The hash is the tag itself (0, 1 or 2), which keeps it consistent with Equals, since
        /// Equals also compares only tags.
        /// </summary>
        public
        int GetHashCode(
            IEqualityComparer comp
        ) => this is not null ? _tag : 0;

        /// <summary>
        /// Both GetHashCode overloads end up returning the tag, whatever comparer is passed.
        /// </summary>
        public sealed override
        int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Tag equality alone decides the result; comp plays no part.
        /// </summary>
        public
        bool Equals(
            ClientControlLevel? obj,
            IEqualityComparer comp
        ) => this is not null ? obj is not null && _tag == obj._tag : obj is null;

        public
        bool Equals(
            object? obj,
            IEqualityComparer comp
        ) {
            DaemonTypes.ClientControlLevel objB = this;
            var objA = obj as DaemonTypes.ClientControlLevel;
            return objA is not null && objB.Equals(objA, comp);
        }

        /// <summary>
        /// Maps a raw integer to a level: 1 and 3 both give HasControl, 2 gives HasAdmin, and every
        /// other value, including 0, negatives and numbers above 3, falls back to NoControl. For
        /// example, FromInt(3).Tag is 1, so FromInt(3).Equals(FromInt(1)) is true.
        /// FromInt(level.Tag) returns the same instance for each of the three cases.
        /// </summary>
        public static
        ClientControlLevel FromInt(
            int i
        ) {
            switch (i) {
                default:
                    return NoControl;
                case 1:
                case 3:
                    return HasControl;
                case 2:
                    return HasAdmin;
            }
        }

        /// <summary>
        /// Same tag test as the comparer overload, used by IEquatable callers such as generic
        /// collections.
        /// </summary>
        public
        bool Equals(
            DaemonTypes.ClientControlLevel? obj
        ) => this is not null ? obj is not null && _tag == obj._tag : obj is null;

        public sealed override
        bool Equals(
            object? obj
        ) {
            var objA = obj as DaemonTypes.ClientControlLevel;
            return objA is not null && Equals(objA);
        }
    }

    /// <summary>
    /// Immutable record of one client: its name, its ClientControlLevel and its ip address,
    /// readable through the lower-case properties below.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ControlClient :
        IEquatable<DaemonTypes.ControlClient>,
        IStructuralEquatable,
        IComparable<ControlClient>,
        IComparable,
        IStructuralComparable {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DaemonTypes.ClientControlLevel _controlLevel;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _ipAddress;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string name {
            [DebuggerNonUserCode]
            get => _name;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public DaemonTypes.ClientControlLevel controlLevel {
            [DebuggerNonUserCode]
            get => _controlLevel;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string ipAddress {
            [DebuggerNonUserCode]
            get => _ipAddress;
        }

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields
          | DynamicallyAccessedMemberTypes.NonPublicFields
          | DynamicallyAccessedMemberTypes.PublicProperties
          | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(DaemonTypes.ControlClient))]
        public
        ControlClient(
            string name,
            DaemonTypes.ClientControlLevel controlLevel,
            string ipAddress
        ) {
            // Values are stored exactly as given, with no validation. Null strings are tolerated
            // by the ordinal comparisons, string.Equals and the `?.` hash steps, but a null
            // controlLevel makes CompareTo, hashing and the comparer-based Equals throw when they
            // call into it.
            _name = name;
            _controlLevel = controlLevel;
            _ipAddress = ipAddress;
        }

        public override
        string ToString() => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<
                FSharpFunc<DaemonTypes.ControlClient, string>,
                Unit,
                string,
                string,
                DaemonTypes.ControlClient>("%+A")).Invoke(this);

        /// <summary>
        /// Lexicographic order: name first by case-sensitive ordinal comparison, then control
        /// level, then ip address. The first non-zero result is returned unchanged, so magnitudes
        /// other than ±1 can appear. For example, ("B", HasAdmin, …) sorts before ("a", NoControl,
        /// …) because 'B' precedes 'a' ordinally and the name decides first.
        /// </summary>
        public
        int CompareTo(
            ControlClient? obj
        ) {
            if (this is not null) {
                if (obj is not null) {
                    // This comparer only goes to the level comparison, which ignores it because
                    // levels compare by tag.
                    var c = LanguagePrimitives.GenericComparer;
                    var comparison = string.CompareOrdinal(_name, obj._name);
                    if (comparison is < 0)
                        return comparison;
                    if (comparison is > 0)
                        return comparison;
                    int num1 = _controlLevel.CompareTo(obj._controlLevel, c);
                    if (num1 < 0)
                        return num1;
                    if (num1 > 0)
                        return num1;
                    return string.CompareOrdinal(_ipAddress, obj._ipAddress);
                }

                return 1;
            }

            return obj is not null ? -1 : 0;
        }

        public
        int CompareTo(
            object? obj
        ) => CompareTo((ControlClient?)obj);

        /// <summary>
        /// Same field order as the typed overload, but it passes the caller's comparer on to the
        /// level comparison. A non-null object of another type throws at the cast.
        /// </summary>
        public
        int CompareTo(
            object? obj,
            IComparer comp
        ) {
            var controlClient = (DaemonTypes.ControlClient?)obj;
            if (this is not null) {
                if (controlClient is not null) {
                    var comparison = string.CompareOrdinal(_name, controlClient._name);
                    if (comparison is < 0)
                        return comparison;
                    if (comparison is > 0)
                        return comparison;
                    int num1 = _controlLevel.CompareTo(controlClient._controlLevel, comp);
                    if (num1 < 0)
                        return num1;
                    if (num1 > 0)
                        return num1;
                    return string.CompareOrdinal(_ipAddress, controlClient._ipAddress);
                }

                return 1;
            }

            return controlClient is not null ? -1 : 0;
        }

        /// <summary>
        /// Mixes the fields in reverse declaration order (ipAddress, controlLevel, name). Each step
        /// computes h = -1640531527 + (fieldHash + (h &lt;&lt; 6) + (h &gt;&gt; 2)), and overflow
        /// wraps in the default unchecked context. With a null ipAddress the first step gives
        /// -1640531527 + 0 + 0 = -1640531527. string.GetHashCode is randomized per process, so the
        /// result must not be persisted or compared across runs.
        /// </summary>
        public
        int GetHashCode(
            IEqualityComparer comp
        ) {
            if (this is not null) {
                var hashCode1 = 0;
                hashCode1 = -1640531527
                          + ((_ipAddress?.GetHashCode() ?? 0) + ((hashCode1 << 6) + (hashCode1 >> 2)));
                hashCode1 = -1640531527
                          + (_controlLevel.GetHashCode(comp) + ((hashCode1 << 6) + (hashCode1 >> 2)));
                return -1640531527
                     + ((_name?.GetHashCode() ?? 0) + ((hashCode1 << 6) + (hashCode1 >> 2)));
            }

            return 0;
        }

        public sealed override
        int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// All three fields must match: strings by ordinal string.Equals, the level by tag through
        /// the given comparer.
        /// </summary>
        public
        bool Equals(
            ControlClient? obj,
            IEqualityComparer comp
        ) => this is not null
               ? obj is not null
              && string.Equals(_name, obj._name)
              && _controlLevel.Equals(obj._controlLevel, comp)
              && string.Equals(_ipAddress, obj._ipAddress)
               : obj is null;

        public
        bool Equals(
            object? obj,
            IEqualityComparer comp
        ) {
            DaemonTypes.ControlClient objB = this;
            var objA = obj as DaemonTypes.ControlClient;
            return objA is not null && objB.Equals(objA, comp);
        }

        /// <summary>
        /// Same field checks as the comparer overload, with the level compared by its own typed
        /// Equals.
        /// </summary>
        public
        bool Equals(
            DaemonTypes.ControlClient? obj
        ) => this is not null
               ? obj is not null
              && string.Equals(_name, obj._name)
              && _controlLevel.Equals(obj._controlLevel)
              && string.Equals(_ipAddress, obj._ipAddress)
               : obj is null;

        public sealed override
        bool Equals(
            object? obj
        ) {
            var objA = obj as DaemonTypes.ControlClient;
            return objA is not null && Equals(objA);
        }
    }

    /// <summary>
    /// Immutable record of network settings: address, subnet mask, DHCP flag and port. The
    /// addresses are kept as text, so comparisons and equality treat them as strings, not parsed
    /// addresses.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class NetworkConfig :
        IEquatable<DaemonTypes.NetworkConfig>,
        IStructuralEquatable,
        IComparable<NetworkConfig>,
        IComparable,
        IStructuralComparable {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _ipAddress;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string _subnetMask;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool _dhcpEnabled;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int _port;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string ipAddress {
            [DebuggerNonUserCode]
            get => _ipAddress;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string subnetMask {
            [DebuggerNonUserCode]
            get => _subnetMask;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public bool dhcpEnabled {
            [DebuggerNonUserCode]
            get => _dhcpEnabled;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int port {
            [DebuggerNonUserCode]
            get => _port;
        }

        [DynamicDependency(
            DynamicallyAccessedMemberTypes.PublicFields
          | DynamicallyAccessedMemberTypes.NonPublicFields
          | DynamicallyAccessedMemberTypes.PublicProperties
          | DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(DaemonTypes.NetworkConfig))]
        public
        NetworkConfig(
            string ipAddress,
            string subnetMask,
            bool dhcpEnabled,
            int port
        ) {
            _ipAddress = ipAddress;
            _subnetMask = subnetMask;
            _dhcpEnabled = dhcpEnabled;
            _port = port;
        }

        public override
        string ToString() => ExtraTopLevelOperators.PrintFormatToString(
            new PrintfFormat<
                FSharpFunc<DaemonTypes.NetworkConfig, string>,
                Unit,
                string,
                string,
                DaemonTypes.NetworkConfig>("%+A")).Invoke(this);

        public
        int CompareTo(
            NetworkConfig? obj
        ) {
            if (this is not null) {
                if (obj is not null) {
                    var comparison = string.CompareOrdinal(_ipAddress, obj._ipAddress);
                    if (comparison is < 0)
                        return comparison;
                    if (comparison is > 0)
                        return comparison;
                    int num1 = string.CompareOrdinal(_subnetMask, obj._subnetMask);
                    if (num1 < 0)
                        return num1;
                    if (num1 > 0)
                        return num1;
                    // Maps the flags to 0/1 and subtracts, so a config with DHCP off sorts before
                    // one with it on: false against true gives 0 - 1 = -1.
                    int num2 = (_dhcpEnabled ? 1 : 0) - (obj._dhcpEnabled ? 1 : 0);
                    if (num2 < 0)
                        return num2;
                    if (num2 > 0)
                        return num2;
                    // Uses two sign tests instead of subtracting ports, so the result stays -1, 0
                    // or 1 and cannot wrap. Port 80 against 443 gives 0 - 1 = -1, whereas
                    // int.MinValue - 1 would have overflowed.
                    return (_port > obj._port ? 1 : 0) - (_port < obj._port ? 1 : 0);
                }

                return 1;
            }

            return obj is not null ? -1 : 0;
        }

        public
        int CompareTo(
            object? obj
        ) => CompareTo((NetworkConfig?)obj);

        /// <summary>
        /// Same ordering as the typed overload; the comparer is not needed since every field is a
        /// string, bool or int.
        /// </summary>
        public
        int CompareTo(
            object? obj,
            IComparer comp
        ) {
            var networkConfig = (DaemonTypes.NetworkConfig?)obj;
            if (this is not null) {
                if (networkConfig is not null) {
                    var comparison = string.CompareOrdinal(_ipAddress, networkConfig._ipAddress);
                    if (comparison is < 0)
                        return comparison;
                    if (comparison is > 0)
                        return comparison;
                    int num = string.CompareOrdinal(_subnetMask, networkConfig._subnetMask);
                    if (num is < 0)
                        return num;
                    if (num is > 0)
                        return num;
                    int num2 = (_dhcpEnabled ? 1 : 0) - (networkConfig._dhcpEnabled ? 1 : 0);
                    if (num2 < 0)
                        return num2;
                    if (num2 > 0)
                        return num2;
                    return (_port > networkConfig._port ? 1 : 0) - (_port < networkConfig._port ? 1 : 0);
                }

                return 1;
            }

            return networkConfig is not null ? -1 : 0;
        }

        /// <summary>
        /// Folds the fields in reverse order: port, DHCP flag as 0/1, subnetMask, ipAddress, each
        /// with the same shift-and-add step as ControlClient. Starting from 0 with port 8080, the
        /// first step gives -1640531527 + 8080 = -1640523447. A null string adds 0.
        /// </summary>
        public
        int GetHashCode(
            IEqualityComparer comp
        ) {
            if (this is not null) {
                var a = 0;
                a = -1640531527 + (_port + ((a << 6) + (a >> 2)));
                a = -1640531527 + ((_dhcpEnabled ? 1 : 0) + ((a << 6) + (a >> 2)));
                a = -1640531527 + ((_subnetMask?.GetHashCode() ?? 0) + ((a << 6) + (a >> 2)));
                return -1640531527 + ((_ipAddress?.GetHashCode() ?? 0) + ((a << 6) + (a >> 2)));
            }

            return 0;
        }

        public sealed override
        int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public
        bool Equals(
            NetworkConfig? obj,
            IEqualityComparer comp
        ) => this is not null
               ? obj is not null
              && string.Equals(_ipAddress, obj._ipAddress)
              && string.Equals(_subnetMask, obj._subnetMask)
              && _dhcpEnabled == obj._dhcpEnabled
              && _port == obj._port
               : obj is null;

        public
        bool Equals(
            object? obj,
            IEqualityComparer comp
        ) {
            DaemonTypes.NetworkConfig objB = this;
            var objA = obj as DaemonTypes.NetworkConfig;
            return objA is not null && objB.Equals(objA, comp);
        }

        /// <summary>
        /// Same four-field test as the comparer overload; the comparer was never needed because no
        /// field is itself a structural type.
        /// </summary>
        public
        bool Equals(
            DaemonTypes.NetworkConfig? obj
        ) => this is not null
               ? obj is not null
              && string.Equals(_ipAddress, obj._ipAddress)
              && string.Equals(_subnetMask, obj._subnetMask)
              && _dhcpEnabled == obj._dhcpEnabled
              && _port == obj._port
               : obj is null;

        public sealed override
        bool Equals(
            object? obj
        ) {
            var objA = obj as DaemonTypes.NetworkConfig;
            return objA is not null && Equals(objA);
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed partial class Severity :
        IEquatable<DaemonTypes.Severity>,
        IStructuralEquatable,
        IComparable<Severity>,
        IComparable,
        IStructuralComparable {
        /// <summary>
        /// Case number that tells Severity instances apart; it is readonly, so an instance's case
        /// never changes after construction.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
    }
}
