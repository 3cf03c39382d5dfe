/*
 * Defines four daemon value types: a five-level Severity ordered by an integer tag, an Alarm that
 * pairs a name with a Severity, a SliceElement made of a name and three integers, and an
 * AutoAttenuationConfig of two targets and two thresholds. Severity, Alarm and SliceElement each
 * provide ordering, equality and hashing through both the generic interfaces and the structural
 * overloads that take a comparer. AutoAttenuationConfig provides ordering here. Alarm orders and
 * compares by name first, then passes the tie-break to Severity. Severity values are shared
 * instances created once when the type initializes, and each type's ToString uses F# structured
 * `%A` formatting.
 */
using System;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Daemon;

public static partial class DaemonTypes
{
    public sealed partial class Severity : IEquatable<Severity>, System.Collections.IStructuralEquatable, IComparable<Severity>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Each case is one shared instance, so code that uses the static properties gets the same
        /// object every time. The tags 0 to 4 set the sort order Unset &lt; Informational &lt;
        /// Minor &lt; Major &lt; Critical.
        /// </summary>
        internal static readonly Severity _unique_Unset = new Severity(0);

        internal static readonly Severity _unique_Informational = new Severity(1);

        internal static readonly Severity _unique_Minor = new Severity(2);

        internal static readonly Severity _unique_Major = new Severity(3);

        internal static readonly Severity _unique_Critical = new Severity(4);

        /// <summary>
        /// DynamicDependency tells the trimmer to keep this type's fields, nested types and
        /// properties, which reflection-based formatting such as `%A` reads at run time.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Severity))]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal Severity(int _tag)
        {
            // The tag is the only state a Severity has. Comparison, equality and hashing all read
            // this one integer.
            this._tag = _tag;
        }

        /// <summary>
        /// Returns the shared Unset instance. The CompilationMapping attributes mark it as union
        /// case 0 for F# tooling.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Severity Unset { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_Unset; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsUnset => _tag == 0;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Severity Informational { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => _unique_Informational; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsInformational => _tag == 1;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static Severity Minor { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => _unique_Minor; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsMinor => _tag == 2;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static Severity Major { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get => _unique_Major; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsMajor => _tag == 3;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        public static Severity Critical { [CompilationMapping(SourceConstructFlags.UnionCase, 4)] get => _unique_Critical; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool IsCritical => _tag == 4;

        /// <summary>
        /// Exposes the raw case number, 0 to 4 for the cases shown, so callers can switch on it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Tag => _tag;

        /// <summary>
        /// Builds the debugger display text with F# printf formatting of this value.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Severity, string>>(new PrintfFormat<FSharpFunc<Severity, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Renders the case through F# `%A` formatting. A new format object is built on each call.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Severity, string>>(new PrintfFormat<FSharpFunc<Severity, string>, Unit, string, string, Severity>("%+A")).Invoke(this);
        /// <summary>
        /// Orders by tag difference, so the result is not limited to -1, 0 or 1. For example,
        /// Critical (4) against Minor (2) returns 2, and Unset against Critical returns -4. Callers
        /// should test only the sign.
        /// </summary>
        public int CompareTo(Severity obj)
        {
            if(this != null)
            {
                if(obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    return (tag == tag2) ? 0 : (tag - tag2);
                }

                // A null argument sorts before any instance, so a non-null receiver compares
                // greater.
                return 1;
            }
            else if(obj != null)
            {
                return -1;
            }

            return 0;
        }
        /// <summary>
        /// The cast throws InvalidCastException when obj is not a Severity. A null obj passes the
        /// cast and reaches the null branch.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((Severity)obj);
        /// <summary>
        /// The comparer argument is never used. The result is the same tag difference as the
        /// generic overload, so Alarm gets identical ordering whichever comparer it passes.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            var severity = (Severity)obj;
            if(this != null)
            {
                if(severity != null)
                {
                    int tag = _tag;
                    int tag2 = severity._tag;
                    return (tag == tag2) ? 0 : (tag - tag2);
                }

                return 1;
            }
            else if(severity != null)
            {
                return -1;
            }

            return 0;
        }
        /// <summary>
        /// The hash is the tag itself, so Major hashes to 3. Equal severities therefore always hash
        /// alike, which matches Equals comparing tags.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) => this == null ? 0 : _tag;
        /// <summary>
        /// Sends the parameterless hash through the comparer overload so that both give the same
        /// value.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Equality compares tags rather than references. An instance built separately with the
        /// internal constructor still equals the shared case that has the same tag.
        /// </summary>
        public bool Equals(Severity obj, System.Collections.IEqualityComparer comp)
        {
            if(this != null)
            {
                if(obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }
                return false;
            }
            else
            {
                // Reached only when the receiver is null. Two nulls count as equal.
                return obj == null;
            }
        }

        /// <summary>
        /// The type pattern makes a null or non-Severity argument return false instead of throwing.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) => obj is Severity severity && Equals(severity, comp);

        public bool Equals(Severity obj)
        {
            if(this != null)
            {
                if(obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }
                return false;
            }
            else
            {
                return obj == null;
            }
        }
        public sealed override bool Equals(object obj) => obj is Severity severity && Equals(severity);
    }

    /// <summary>
    /// Alarm is an immutable record of a name and a Severity. Its ordering, equality and hashing
    /// cover both fields, with the name taking precedence in ordering.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Alarm : IEquatable<Alarm>, System.Collections.IStructuralEquatable, IComparable<Alarm>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// The name may be null. Hashing maps null to 0, and ordinal comparison places null names
        /// first.
        /// </summary>
        internal string _name;
        internal Severity _severity;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string name => _name;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public Severity severity => _severity;

        /// <summary>
        /// The constructor stores both values as given, without null checks. A null severity would
        /// make later CompareTo, Equals or GetHashCode calls throw when they reach `_severity`.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Alarm))]
        public Alarm(string name, Severity severity)
        {
            _name = name;
            _severity = severity;
        }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Alarm, string>>(new PrintfFormat<FSharpFunc<Alarm, string>, Unit, string, string, Alarm>("%+A")).Invoke(this);
        /// <summary>
        /// Compares names ordinally, by character code, so the order does not depend on culture.
        /// Severity is consulted only when the names tie. For example, ("pump", Minor) against
        /// ("pump", Critical) ties on name and returns 2 - 4 = -2.
        /// </summary>
        public int CompareTo(Alarm obj)
        {
            if(this != null)
            {
                if(obj != null)
                {
                    int num2;
                    System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    // CompareOrdinal can return any signed magnitude, and that value is passed
                    // straight back when the names differ.
                    num2 = string.CompareOrdinal(_name, obj._name);
                    if(num2 < 0)
                    {
                        return num2;
                    }
                    else if(num2 > 0)
                    {
                        return num2;
                    }
                    genericComparer = LanguagePrimitives.GenericComparer;
                    // The generic comparer passed here is ignored by Severity, so only the tags
                    // decide the tie.
                    return _severity.CompareTo(obj._severity, genericComparer);
                }
                return 1;
            }
            else if(obj != null)
            {
                return -1;
            }
            return 0;
        }
        public int CompareTo(object obj) => CompareTo((Alarm)obj);
        /// <summary>
        /// Follows the same name-then-severity order as the generic overload, but passes the
        /// caller's comparer through to Severity.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            var alarm = (Alarm)obj;
            if(this != null)
            {
                if(alarm != null)
                {
                    int num2 = string.CompareOrdinal(_name, alarm._name);
                    if(num2 < 0)
                    {
                        return num2;
                    }
                    else if(num2 > 0)
                    {
                        return num2;
                    }

                    return _severity.CompareTo(alarm._severity, comp);
                }
                return 1;
            }
            else if(alarm != null)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Mixes the severity hash first and then the name hash. Each step adds the constant
        /// -1640531527 plus shifted copies of the running value.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if(this == null) return 0;

            var num = 0;
            // With num still 0, the shifts contribute nothing. For Major (tag 3), num becomes
            // -1640531527 + 3 = -1640531524.
            num = -1640531527 + (_severity.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            // Shifts the previous value left by 6 and right by 2, then adds the name hash, using 0
            // for a null name, and the constant. This makes swapped inputs unlikely to collide.
            num = -1640531527 + (((_name == null) ? 0 : _name.GetHashCode()) + ((num << 6) + (num >> 2)));
            return num;
        }
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Name equality uses string.Equals, which is ordinal and case-sensitive. The severity
        /// check runs only if the names match.
        /// </summary>
        public bool Equals(Alarm obj, System.Collections.IEqualityComparer comp)
        {
            if(this != null)
            {
                if(obj != null)
                {
                    // The `&&` short-circuits, so a name mismatch returns false without touching
                    // `_severity`.
                    return (string.Equals(_name, obj._name) && _severity.Equals(obj._severity, comp));
                }
                return false;
            }
            else
            {
                return obj == null;
            }
        }
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) => obj is Alarm alarm && Equals(alarm, comp);
        public bool Equals(Alarm obj)
        {
            if(this != null)
            {
                if(obj != null)
                {
                    return (string.Equals(_name, obj._name) && _severity.Equals(obj._severity));
                }
                return false;
            }
            else
            {
                return obj == null;
            }
        }
        public sealed override bool Equals(object obj) => obj is Alarm alarm && Equals(alarm);
    }

    /// <summary>
    /// SliceElement is an immutable record of a name and three integers: count, size and index. All
    /// four fields take part in equality and hashing.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SliceElement : IEquatable<SliceElement>, System.Collections.IStructuralEquatable, IComparable<SliceElement>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// No range rules are enforced on these fields. Negative or zero counts, sizes and indexes
        /// are stored exactly as passed in.
        /// </summary>
        internal string _name;
        internal int _count;
        internal int _size;
        internal int _index;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string name => _name;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int count => _count;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int size => _size;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int index => _index;

        [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SliceElement))]
        public SliceElement(string name, int count, int size, int index)
        {
            _name = name;
            _count = count;
            _size = size;
            _index = index;
        }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SliceElement, string>>(new PrintfFormat<FSharpFunc<SliceElement, string>, Unit, string, string, SliceElement>("%+A")).Invoke(this);
        /// <summary>
        /// A non-null receiver always hands off to DaemonTypes.eeb with a null comparer, even when
        /// obj is null. A null receiver returns 0 against null and -1 otherwise.
        /// </summary>
        public int CompareTo(SliceElement obj) => (this != null) ? DaemonTypes.eeb(this, obj, null) : ((obj == null) ? 0 : -1);
        public int CompareTo(object obj) => CompareTo((SliceElement)obj);
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            SliceElement sliceElement = (SliceElement)obj;
            // Passes both the untyped obj and its cast form to DaemonTypes.eec. The caller's
            // comparer is not forwarded; null is passed instead.
            return (this != null) ? DaemonTypes.eec(this, obj, sliceElement, null) : ((sliceElement == null) ? 0 : (-1));
        }
        /// <summary>
        /// Combines the fields in reverse declaration order (index, size, count, name), so the name
        /// has the least-shifted influence on the final value.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if(this == null) return 0;

            var num = 0;
            // On this first step num is 0, so the hash becomes -1640531527 + index. For index 5,
            // that is -1640531522.
            num = -1640531527 + (_index + ((num << 6) + (num >> 2)));
            num = -1640531527 + (_size + ((num << 6) + (num >> 2)));
            num = -1640531527 + (_count + ((num << 6) + (num >> 2)));
            num = -1640531527 + (((_name == null) ? 0 : _name.GetHashCode()) + ((num << 6) + (num >> 2)));
            return num;
        }

        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Two slices are equal only when all four fields match, with the name compared ordinally.
        /// The comparer argument is not consulted.
        /// </summary>
        public bool Equals(SliceElement obj, System.Collections.IEqualityComparer comp) => (this != null) ? ((obj != null) ? (string.Equals(_name, obj._name) && (_count == obj._count) && (_size == obj._size) && (_index == obj._index)) : false) : (obj == null);
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) => obj is SliceElement sliceElement && Equals(sliceElement, comp);
        public bool Equals(SliceElement obj) => (this != null) ? ((obj != null) ? ((((string.Equals(_name, obj._name) && (_count == obj._count)) && (_size == obj._size)) && (_index == obj._index))) : false) : (obj == null);
        public sealed override bool Equals(object obj) => obj is SliceElement sliceElement && Equals(sliceElement);
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class AutoAttenuationConfig : IEquatable<AutoAttenuationConfig>, System.Collections.IStructuralEquatable, IComparable<AutoAttenuationConfig>, IComparable, System.Collections.IStructuralComparable
    {
        /// <summary>
        /// These four values hold a lower and an upper target, each with its own threshold. The
        /// code shown keeps no ordering rule between them.
        /// </summary>
        internal int _lowerTarget;
        internal int _lowerThreshold;
        internal int _upperTarget;
        internal int _upperThreshold;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public int lowerTarget => _lowerTarget;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int lowerThreshold => _lowerThreshold;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int upperTarget => _upperTarget;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int upperThreshold => _upperThreshold;

        /// <summary>
        /// Stores the four integers exactly as given, with no validation of their relative sizes.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AutoAttenuationConfig))]
        public AutoAttenuationConfig(int lowerTarget, int lowerThreshold, int upperTarget, int upperThreshold)
        {
            _lowerTarget = lowerTarget;
            _lowerThreshold = lowerThreshold;
            _upperTarget = upperTarget;
            _upperThreshold = upperThreshold;
        }

        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AutoAttenuationConfig, string>>(new PrintfFormat<FSharpFunc<AutoAttenuationConfig, string>, Unit, string, string, AutoAttenuationConfig>("%+A")).Invoke(this);
        /// <summary>
        /// Null handling happens here: a null argument returns 1, and two nulls return 0. Only two
        /// non-null configs reach DaemonTypes.eed, which receives a null comparer.
        /// </summary>
        public int CompareTo(AutoAttenuationConfig obj) => (this != null) ? (((obj != null) ? DaemonTypes.eed(this, obj, null) : 1)) : ((obj == null) ? 0 : (-1));
        public int CompareTo(object obj) => CompareTo((AutoAttenuationConfig)obj);
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
            var autoAttenuationConfig = (AutoAttenuationConfig)obj;
            // Mirrors the generic overload but calls DaemonTypes.eee. The caller's comparer is
            // replaced by null, and a non-config argument throws at the cast.
            return (this != null) ? (((autoAttenuationConfig != null) ? DaemonTypes.eee(this, autoAttenuationConfig, null) : 1)) : ((autoAttenuationConfig == null) ? 0 : (-1));
        }
    }
}
