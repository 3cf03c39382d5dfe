/*
 * Defines value types that tie a named value to a daemon, plus the equality, ordering and hashing
 * they need to be compared, sorted and used as keys. SingleValueMappingWithDaemon compares its
 * fields dfo, dfp and dfq. MultiValueMappingWithDaemon is an immutable record of a daemon, a name,
 * a start index and a count of doubles. DlsMapping is a three-case union: a shared NoDls instance,
 * or a SingleDaemon or MultiDaemon case that wraps a slice mapping. In every type, equality,
 * comparison and hashing test the same fields in a fixed order, so two values that are equal also
 * hash alike and compare as 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akka.Actor;
using Akkling;
using Akkling.Persistence;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Data
{
    public static partial class DataMapping
    {
        internal static partial class Internal
        {
            internal partial struct SingleValueMappingWithDaemon : IEquatable<TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMappingWithDaemon>, IStructuralEquatable, IComparable<TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMappingWithDaemon>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Delegates to the comparer-taking overload with the F# generic equality comparer,
                /// so plain hashing and structural hashing give the same result.
                /// </summary>
                public override int GetHashCode() =>
                        GetHashCode(LanguagePrimitives.GenericEqualityComparer as System.Collections.IEqualityComparer);

                /// <summary>
                /// Short-circuits in field order: dfo is compared with the given comparer, then dfp
                /// by ordinal string equality (two nulls are equal), and only then dfq with ==. The
                /// comparer reaches dfo alone.
                /// </summary>
                internal bool Equals(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMappingWithDaemon obj, IEqualityComparer comp)
                {
                    // A false result here skips the string and dfq checks and falls to the default
                    // arm.
                    var dflags = dfo.Equals(obj.dfo, comp);
                    return dflags switch
                    {
                        true when string.Equals(this.dfp, obj.dfp) => this.dfq == obj.dfq,
                        _ => false
                    };
                }

                /// <summary>
                /// Anything that is not this struct type, including null, fails the type pattern
                /// and gives false instead of throwing.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp) =>
                        obj switch
                        {
                            TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMappingWithDaemon a => this.Equals(a, comp),
                            _ => false
                        };

                /// <summary>
                /// Same field order as the comparer overload, but dfo uses its own Equals without
                /// an external comparer.
                /// </summary>
                public bool Equals(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMappingWithDaemon obj)
                {
                    var dflags = this.dfo.Equals(obj.dfo);
                    return dflags switch
                    {
                        true when string.Equals(this.dfp, obj.dfp) => this.dfq == obj.dfq,
                        _ => false
                    };
                }

                /// <summary>
                /// A boxed struct of this type is unboxed by the pattern and compared field by
                /// field; null or any other type yields false.
                /// </summary>
                public override bool Equals(object obj) =>
                        obj switch
                        {
                            TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SingleValueMappingWithDaemon a => this.Equals(a),
                            _ => false
                        };
            }

            /// <summary>
            /// Immutable record struct: its four values are set once by the constructor and only
            /// read afterwards through the properties below.
            /// </summary>
            [Serializable]
            [Struct]
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal struct MultiValueMappingWithDaemon : IEquatable<TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMappingWithDaemon>, IStructuralEquatable, IComparable<TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMappingWithDaemon>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Backing fields are hidden from the debugger; the read-only properties below
                /// expose the same values in declaration order 0 to 3.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType _daemon;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal string _name;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _startIndex;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int _numDoubles;

                /// <summary>
                /// The CompilationMapping index gives each property's position in the record,
                /// matching the order in which the constructor takes its arguments.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal readonly TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon
                {
                    [DebuggerNonUserCode]
                    get => this._daemon;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal readonly string name
                {
                    [DebuggerNonUserCode]
                    get => this._name;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2)]
                internal readonly int startIndex
                {
                    [DebuggerNonUserCode]
                    get => this._startIndex;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3)]
                internal readonly int numDoubles
                {
                    [DebuggerNonUserCode]
                    get => this._numDoubles;
                }

                /// <summary>
                /// DynamicDependency keeps this type's fields and properties when the app is
                /// trimmed, so reflection-based printing and serialization can still find them.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMappingWithDaemon))]
                internal MultiValueMappingWithDaemon(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon, string name, int startIndex, int numDoubles)
                {
                    // Values are stored exactly as given; no range or null check is done, so a
                    // null name or negative counts are kept as they are.
                    this._daemon = daemon;
                    this._name = name;
                    this._startIndex = startIndex;
                    this._numDoubles = numDoubles;
                }

                /// <summary>
                /// Formats with the F# "%+A" specifier, which prints the record with its field
                /// names and values.
                /// </summary>
                public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMappingWithDaemon, string>, Unit, string, string, TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMappingWithDaemon>("%+A")).Invoke(this);

                /// <summary>
                /// Orders lexicographically by daemon, then name, then startIndex, then numDoubles;
                /// the first field that differs decides. Example: equal daemons and names,
                /// startIndex 5 against 2, gives 1 without looking at numDoubles.
                /// </summary>
                public int CompareTo(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMappingWithDaemon obj)
                {
                    IComparer gcomp = LanguagePrimitives.GenericComparer;
                    // The daemon comparison uses the F# generic comparer, so the daemon's own
                    // structural ordering applies.
                    var flag1 = this._daemon.CompareTo(obj._daemon, gcomp);
                    if (flag1 < 0)
                    {
                        return flag1;
                    }
                    if (flag1 > 0)
                    {
                        return flag1;
                    }
                    gcomp = LanguagePrimitives.GenericComparer;
                    // Ordinal comparison by character code. It can return any negative or positive
                    // number, not just -1 or 1, and a null name sorts before any non-null name.
                    var flag2 = string.CompareOrdinal(this._name, obj._name);
                    if (flag2 < 0)
                    {
                        return flag2;
                    }
                    if (flag2 > 0)
                    {
                        return flag2;
                    }
                    gcomp = LanguagePrimitives.GenericComparer;
                    int flag3;
                    var item31 = this._startIndex;
                    var other = obj._startIndex;
                    // Integers are compared with explicit greater and less tests that yield -1, 0
                    // or 1, instead of subtraction, which could overflow for far-apart values.
                    flag3 = ((item31, other) switch
                    {
                        var (val1, val2) when val1 > val2 => 1,
                        var (val1, val2) when val1 < val2 => -1,
                        _ => 0
                    });
                    if (flag3 < 0)
                    {
                        return flag3;
                    }
                    if (flag3 > 0)
                    {
                        return flag3;
                    }
                    gcomp = LanguagePrimitives.GenericComparer;
                    var item41 = this._numDoubles;
                    var other1 = obj._numDoubles;
                    return ((item41, other1) switch
                    {
                        var (val1, val2) when val1 > val2 => 1,
                        var (val1, val2) when val1 < val2 => -1,
                        _ => 0
                    });
                }

                /// <summary>
                /// Unboxes obj to this struct; a null obj throws NullReferenceException and an
                /// object of another type throws InvalidCastException.
                /// </summary>
                public int CompareTo(object obj) => this.CompareTo((TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMappingWithDaemon)obj);

                /// <summary>
                /// Same lexicographic order as the typed CompareTo, but the caller's comparer is
                /// used for the daemon field. The name and integer steps ignore it.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    // Same unboxing rule: null or a wrong type throws rather than returning a
                    // result.
                    TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMappingWithDaemon multiValueMappingWithDaemon = (TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMappingWithDaemon)obj;
                    var flag1 = this._daemon.CompareTo(multiValueMappingWithDaemon._daemon, comp);
                    if (flag1 < 0)
                    {
                        return flag1;
                    }
                    if (flag1 > 0)
                    {
                        return flag1;
                    }
                    var flag2 = string.CompareOrdinal(this._name, multiValueMappingWithDaemon._name);
                    if (flag2 < 0)
                    {
                        return flag2;
                    }
                    if (flag2 > 0)
                    {
                        return flag2;
                    }
                    int flag3;
                    var item31 = this._startIndex;
                    var other = multiValueMappingWithDaemon._startIndex;
                    flag3 = ((item31, other) switch
                    {
                        var (val11, val2) when val11 > val2 => 1,
                        var (val11, val2) when val11 < val2 => -1,
                        _ => 0
                    });
                    if (flag3 < 0)
                    {
                        return flag3;
                    }
                    if (flag3 > 0)
                    {
                        return flag3;
                    }
                    var item41 = this._numDoubles;
                    var other1 = multiValueMappingWithDaemon._numDoubles;
                    return ((item41, other1) switch
                    {
                        var (val1, val2) when val1 > val2 => 1,
                        var (val1, val2) when val1 < val2 => -1,
                        _ => 0
                    });
                }

                /// <summary>
                /// Folds the fields into one hash in reverse declaration order, from numDoubles to
                /// daemon. Each step adds a fixed constant, the field hash, and the previous hash
                /// shifted left by 6 plus shifted right by 2. Example: numDoubles 3 gives
                /// -1640531524 after the first step.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    var hash = 0;
                    // Additions may overflow; in the default unchecked context they wrap around
                    // instead of throwing.
                    hash = -1640531527 + (this._numDoubles + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (this._startIndex + ((hash << 6) + (hash >> 2)));
                    // A null name contributes 0. string.GetHashCode matches the ordinal
                    // string.Equals used by Equals, so equal names hash alike.
                    hash = -1640531527 + ((this._name == null ? 0 : this._name.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                    // The daemon is hashed with the passed comparer, so the hash stays consistent
                    // with Equals under the same comparer.
                    hash = -1640531527 + (this._daemon.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                /// <summary>
                /// Uses the F# generic equality comparer, the same one the plain Equals path relies
                /// on for structural types.
                /// </summary>
                public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

                /// <summary>
                /// Nested switches return false at the first field that differs, in the order
                /// daemon, name, startIndex, numDoubles. The comparer is used only for the daemon.
                /// </summary>
                internal bool Equals(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMappingWithDaemon obj, IEqualityComparer comp)
                {
                    var dflags = this._daemon.Equals(obj._daemon, comp);
                    return dflags switch
                    {
                        true => string.Equals(this._name, obj._name) switch
                        {
                            true => (this._startIndex == obj._startIndex) switch
                            {
                                true => this._numDoubles == obj._numDoubles,
                                _ => false
                            },
                            _ => false
                        },
                        _ => false
                    };
                }
                /// <summary>
                /// A null or foreign object fails the type pattern and gives false.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp) =>
                    obj switch
                    {
                        TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMappingWithDaemon a => this.Equals(a, comp),
                        _ => false
                    };
                /// <summary>
                /// Same field order as the comparer overload; the daemon uses its default Equals.
                /// </summary>
                public bool Equals(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMappingWithDaemon obj)
                {
                    var dflags = this._daemon.Equals(obj._daemon);
                    return dflags switch
                    {
                        true => string.Equals(this._name, obj._name) switch
                        {
                            true => (this._startIndex == obj._startIndex) switch
                            {
                                true => this._numDoubles == obj._numDoubles,
                                _ => false
                            },
                            _ => false
                        },
                        _ => false
                    };
                }

                /// <summary>
                /// Boxed values of this struct are compared by field; anything else is unequal.
                /// </summary>
                public override bool Equals(object obj) =>
                    obj switch
                    {
                        TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.MultiValueMappingWithDaemon a => this.Equals(a),
                        _ => false
                    };
            }

            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
            internal abstract partial class DlsMapping : IEquatable<TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping>, IStructuralEquatable, IComparable<TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Single shared instance of the NoDls case. NoDls returns it every time, so any
                /// two NoDls values are the same object.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly DlsMapping _unique_NoDls = new TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping._NoDls();

                /// <summary>
                /// DynamicDependency keeps the union's fields, nested case types and properties
                /// when trimming. The constructor is internal, so the case types are created only
                /// through NoDls, NewSingleDaemon and NewMultiDaemon.
                /// </summary>
                [DebuggerNonUserCode]
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping))]
                internal DlsMapping()
                {
                }

                /// <summary>
                /// Gets an instance of the <c>NoDls</c> case.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping NoDls
                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                    get
                    {
                        // Returns the shared singleton instead of allocating a new instance on
                        // each access.
                        return TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping._unique_NoDls;
                    }
                }

                /// <summary>
                /// Returns <c>true</c> if this is a <c>NoDls</c> value.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool IsNoDls
                {
                    [DebuggerNonUserCode]
                    get => (this is TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping._NoDls);
                }

                /// <summary>
                /// Creates a new instance of the <c>SingleDaemon</c> case.
                /// </summary>
                /// <param name="item">The value to assign to the new 'SingleDaemon' instance of the union case.</param>
                /// <returns>An instance of the <c>SingleDaemon</c> case.</returns>
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                internal static TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping NewSingleDaemon(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsSingleDaemonMapping.DlsSliceMapping item) => new TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.SingleDaemon(item);

                /// <summary>
                /// Returns <c>true</c> if this is a <c>SingleDaemon</c> value.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool IsSingleDaemon
                {
                    [DebuggerNonUserCode]
                    get => (this is TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.SingleDaemon);
                }

                /// <summary>
                /// Creates a new instance of the <c>MultiDaemon</c> case.
                /// </summary>
                /// <param name="item">The value to assign to the new 'MultiDaemon' instance of the union case.</param>
                /// <returns>An instance of the <c>MultiDaemon</c> case.</returns>
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                internal static TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping NewMultiDaemon(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMultiDaemonMapping.DlsSliceMapping item) => new TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.MultiDaemon(item);

                /// <summary>
                /// Returns <c>true</c> if this is a <c>MultiDaemon</c> value.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool IsMultiDaemon
                {
                    [DebuggerNonUserCode]
                    get => (this is TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.MultiDaemon);
                }

                /// <summary>
                /// Returns the tag of this value, where 0 = 'NoDls', 1 = 'SingleDaemon', 2 = 'MultiDaemon'
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int Tag
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        // Checks MultiDaemon and then SingleDaemon; any other case object, which
                        // is NoDls, falls through to 0. The comparison and hashing code below
                        // depends on these tag values.
                        var qual = this;
                        if (qual is TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.MultiDaemon)
                        {
                            return 2;
                        }
                        if (qual is TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.SingleDaemon)
                        {
                            return 1;
                        }
                        return 0;
                    }
                }

                /// <summary>
                /// Backs the DebuggerDisplay attribute. "%+0.8A" prints the case name and contents
                /// on one line and limits how deep nested values are shown.
                /// </summary>
                [SpecialName]
                [DebuggerNonUserCode]
                internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

                /// <summary>
                /// Prints the case name and, for the two daemon cases, the wrapped slice mapping,
                /// using F# "%+A".
                /// </summary>
                public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping, string>, Unit, string, string, TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping>("%+A")).Invoke(this);

                /// <summary>
                /// Different cases order by tag difference, so NoDls against MultiDaemon gives 0 -
                /// 2 = -2; callers should test only the sign. Same case: the wrapped items are
                /// compared with the F# generic comparer, and two NoDls values give 0. A null obj
                /// gives 1, so null sorts first.
                /// </summary>
                public int CompareTo(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping obj) => (this == null) ? ((!(obj == null) ? (-1) : 0)) : (((obj != null) ? ((this.Tag == obj.Tag) ? ((this is TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.SingleDaemon) ? (this as TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.SingleDaemon).item.CompareTo((obj as TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.SingleDaemon).item, LanguagePrimitives.GenericComparer) : ((this is TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.MultiDaemon) ? (this as TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.MultiDaemon).item.CompareTo((obj as TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.MultiDaemon).item, LanguagePrimitives.GenericComparer) : 0)) : (this.Tag - obj.Tag)) : 1));

                /// <summary>
                /// The cast turns null into a null DlsMapping, which then compares as 1. An object
                /// of another type throws InvalidCastException.
                /// </summary>
                public int CompareTo(object obj) => this.CompareTo((TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping)obj);

                /// <summary>
                /// Same ordering as the typed CompareTo, except that the caller's comparer is
                /// passed to the wrapped items.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    if (this == null)
                    {
                        if ((TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping)obj != null)
                        {
                            return -1;
                        }

                        return 0;
                    }

                    // A null obj skips to the end and returns 1, placing every case after null.
                    if ((TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping)obj != null)
                    {
                        // Equal tags mean both values are the same case, so the casts to
                        // SingleDaemon or MultiDaemon below cannot fail.
                        if (this.Tag == ((TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping)obj).Tag)
                        {
                            if (this is DlsMapping.SingleDaemon)
                            {
                                DlsMapping.SingleDaemon singleDaemon = (DlsMapping.SingleDaemon)this;
                                DlsMapping.SingleDaemon singleDaemon2 = (DlsMapping.SingleDaemon)(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping)obj;
                                IComparer comp2 = comp;
                                return singleDaemon.item.CompareTo(singleDaemon2.item, comp2);
                            }

                            if (this is DlsMapping.MultiDaemon)
                            {
                                DlsMapping.MultiDaemon multiDaemon = (DlsMapping.MultiDaemon)this;
                                DlsMapping.MultiDaemon multiDaemon2 = (DlsMapping.MultiDaemon)(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping)obj;
                                IComparer comp3 = comp;
                                return multiDaemon.item.CompareTo(multiDaemon2.item, comp3);
                            }

                            // Both values are NoDls, which has no payload, so they are equal in
                            // order.
                            return 0;
                        }

                        // Case order follows the tag: NoDls, then SingleDaemon, then MultiDaemon.
                        return this.Tag - ((TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping)obj).Tag;
                    }

                    // Reached only when obj is null.
                    return 1;
                }
                /// <summary>
                /// Mixes the case number into the item's hash so the two daemon cases hash apart
                /// even when their items hash alike. NoDls has no payload and returns its tag, 0.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        var flag = 0;
                        if (this is TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping.SingleDaemon)
                        {
                            DlsMapping.SingleDaemon singleDaemon = (DlsMapping.SingleDaemon)this;
                            flag = 1;
                            // With flag 1, (1 << 6) + (1 >> 2) is 64, so the result is the fixed
                            // constant plus the item hash plus 64.
                            return -1640531527 + (singleDaemon.item.GetHashCode(comp) + ((flag << 6) + (flag >> 2)));
                        }
                        if (this is DlsMapping.MultiDaemon)
                        {
                            DlsMapping.MultiDaemon multiDaemon = (DlsMapping.MultiDaemon)this;
                            flag = 2;
                            // With flag 2, (2 << 6) + (2 >> 2) is 128 + 0, so the result is the
                            // fixed constant plus the item hash plus 128.
                            return -1640531527 + (multiDaemon.item.GetHashCode(comp) + ((flag << 6) + (flag >> 2)));
                        }

                        // Only NoDls reaches this point, so the value returned is 0.
                        return this.Tag;
                    }

                    return 0;
                }

                /// <summary>
                /// Sealed so no case class can override hashing and break consistency with Equals.
                /// It delegates with the F# generic equality comparer.
                /// </summary>
                public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

                /// <summary>
                /// Values are equal only when both are the same case and their wrapped items are
                /// equal under the given comparer. A null obj gives false.
                /// </summary>
                internal bool Equals(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping obj, IEqualityComparer comp)
                {
                    if (this == null)
                    {
                        return obj == null;
                    }

                    if (obj != null)
                    {
                        // Tags are compared first, so values of different cases are never cast to
                        // each other's case type.
                        if (this.Tag == ((TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping)obj).Tag)
                        {
                            if (this is DlsMapping.SingleDaemon)
                            {
                                DlsMapping.SingleDaemon singleDaemon = (DlsMapping.SingleDaemon)this;
                                DlsMapping.SingleDaemon singleDaemon2 = (DlsMapping.SingleDaemon)(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping)obj;
                                IEqualityComparer comp2 = comp;
                                return singleDaemon.item.Equals(singleDaemon2.item, comp2);
                            }

                            if (this is DlsMapping.MultiDaemon)
                            {
                                DlsMapping.MultiDaemon multiDaemon = (DlsMapping.MultiDaemon)this;
                                DlsMapping.MultiDaemon multiDaemon2 = (DlsMapping.MultiDaemon)(TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping)obj;
                                IEqualityComparer comp3 = comp;
                                return multiDaemon.item.Equals(multiDaemon2.item, comp3);
                            }

                            // Both are NoDls, which carries no data; since NoDls is a singleton,
                            // these are in fact the same object.
                            return true;
                        }

                        return false;
                    }

                    return false;
                }

                /// <summary>
                /// Accepts any object: a DlsMapping of any case goes to the typed comparison, and
                /// null or another type gives false.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp) => obj switch { TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.DlsMapping a => this.Equals(a, comp), _ => false };
            }
        }
    }
}
