/*
 * Builds an internal description of where each named value sits in the assembled output of several
 * daemons. Three immutable record structs carry these positions: one input index, a run of doubles
 * starting at an index, or one index tied to a daemon. Each struct orders by name first and then
 * by its integers, and has structural equality and hashing. `mapSlices` drives a fixed pipeline:
 * DLS is resolved first, then `withMals`, `withEls` and `withHplc` each add an optional mapping,
 * and `dff` assembles the result. The first error string stops the chain and is returned
 * unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace TORRETO.DynamoCore.Instrument.Data
{
    /// <summary>
    /// A slice is the assembled, relevant output of several daemons.
    /// </summary>
    public static partial class DataMapping
    {
        internal static partial class Internal
        {
            /// <summary>
            /// F#-style record holding a name and one input index. Equality, ordering and hashing
            /// use both fields, so two mappings with the same name but different indices are
            /// distinct keys.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal readonly struct SingleValueMapping : IEquatable<Internal.SingleValueMapping>,
                                                          IComparable<Internal.SingleValueMapping>, IComparable,
                                                          IStructuralEquatable, IStructuralComparable
            {
                /// <summary>
                /// Backing fields are hidden from the debugger so only the record properties below
                /// are shown. The constructor is the only place they are written.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string _name;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _inputIndex;

                /// <summary>
                /// DynamicDependency keeps this struct's fields and properties when the constructor
                /// survives trimming. Reflection-based formatting in `ToString` and serialization
                /// depend on seeing them.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                                   DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                    typeof(SingleValueMapping))]
                internal SingleValueMapping(string name, int inputIndex)
                {
                    _name = name;
                    _inputIndex = inputIndex;
                }

                /// <summary>
                /// The CompilationMapping index gives this property's position among the record
                /// fields, so F# reflection and printing list `name` before `inputIndex`.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal string name
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _name;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal int inputIndex
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _inputIndex;
                    }
                }
                /// <summary>
                /// Returns the same value as `inputIndex`, read directly from the backing field.
                /// </summary>
                internal int dfk => _inputIndex;

                /// <summary>
                /// Builds an F# format on every call and applies it to this value. The `+` flag in
                /// `%+A` lets F# structured printing show members of a non-public record
                /// representation, which plain `%A` would hide.
                /// </summary>
                public override string ToString()
                {
                    var clo1 = new PrintfFormat<FSharpFunc<SingleValueMapping, string>,
                        Unit, string, string, SingleValueMapping>("%+A");
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SingleValueMapping, string>>(clo1).Invoke(this);
                }

                /// <summary>
                /// Orders by name using ordinal character codes, not culture rules, and only then
                /// by input index. A name difference returns the raw `CompareOrdinal` result, which
                /// can be any negative or positive number, not just -1 or 1.
                /// </summary>
                public int CompareTo(SingleValueMapping obj)
                {
                    var comparer = LanguagePrimitives.GenericComparer;
                    // With ordinal comparison a null name sorts before any non-null name, and two
                    // null names compare equal, so the index then decides.
                    var cmp = string.CompareOrdinal(name, obj.name);
                    if (cmp < 0)
                        return cmp;
                    else if (cmp > 0)
                        return cmp;
                    comparer = LanguagePrimitives.GenericComparer;
                    var x = inputIndex;
                    var y = obj.inputIndex;
                    // This yields -1, 0 or 1 without subtracting the indices, so extreme values
                    // cannot overflow. For example, x = 3 and y = 7 gives 0 - 1 = -1, and x = 7
                    // and y = 3 gives 1 - 0 = 1.
                    return (x > y ? 1 : 0) - (x < y ? 1 : 0);
                }

                /// <summary>
                /// The unboxing cast throws if `obj` is null or is not a `SingleValueMapping`.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return CompareTo((SingleValueMapping)obj);
                }

                /// <summary>
                /// Structural comparison uses the same name-then-index order as the typed
                /// `CompareTo`. The supplied comparer is not consulted, because both fields are
                /// primitive.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    var objTyped = (SingleValueMapping)obj;
                    var cmp = string.CompareOrdinal(name, objTyped.name);
                    if (cmp < 0) return cmp;
                    if (cmp > 0) return cmp;
                    var x = inputIndex;
                    var y = objTyped.inputIndex;
                    return (x > y ? 1 : 0) - (x < y ? 1 : 0);
                }

                /// <summary>
                /// Folds the fields into one hash, starting from 0, with the index first and the
                /// name last. With inputIndex = 5, the first step gives -1640531527 + (5 + 0) =
                /// -1640531522. That value is shifted and mixed with the name's hash. `comp` is not
                /// used.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    var num = 0;
                    num = -1640531527 + (inputIndex + ((num << 6) + (num >> 2)));
                    // A null name contributes 0. On .NET Core, string hash codes differ between
                    // processes, so this hash must not be stored or compared across runs.
                    var num2 = -1640531527 + ((name == null ? 0 : ((object)name).GetHashCode()) + ((num << 6) + (num >> 2)));
                    return num2;
                }

                /// <summary>
                /// Delegates to the structural overload so both hash paths always agree.
                /// </summary>
                public override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Name equality here is ordinal and case-sensitive. The comparer argument is
                /// ignored, so this gives the same answer as the typed `Equals`.
                /// </summary>
                internal bool Equals(SingleValueMapping obj, IEqualityComparer comp)
                {
                    return string.Equals(name, obj.name) && inputIndex == obj.inputIndex;
                }

                /// <summary>
                /// Returns false for null or any other type instead of throwing, unlike
                /// `CompareTo(object)`.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    return obj is SingleValueMapping && Equals((SingleValueMapping)obj, comp);
                }

                /// <summary>
                /// Must stay consistent with `GetHashCode` and `CompareTo`: all three look at
                /// exactly `name` and `inputIndex`.
                /// </summary>
                public bool Equals(SingleValueMapping obj)
                {
                    return string.Equals(name, obj.name) && inputIndex == obj.inputIndex;
                }

                /// <summary>
                /// Boxed comparisons go through the type check first, so a non-matching object
                /// gives false.
                /// </summary>
                public override bool Equals(object obj)
                {
                    return obj is SingleValueMapping && Equals((SingleValueMapping)obj);
                }
            }

            /// <summary>
            /// F# record naming a contiguous block of `numDoubles` values that begins at
            /// `startIndex`. All three fields take part in equality, ordering and hashing.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal readonly struct MultiValueMapping : IEquatable<Internal.MultiValueMapping>,
                                                         IComparable<Internal.MultiValueMapping>, IComparable,
                                                         IStructuralEquatable, IStructuralComparable
            {
                /// <summary>
                /// Backing fields are set once in the constructor and exposed through the record
                /// properties below.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string _name;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _startIndex;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _numDoubles;

                /// <summary>
                /// Keeps this struct's fields and properties through trimming so reflection-based
                /// printing and serialization can still read them.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                                   DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                    typeof(MultiValueMapping))]
                internal MultiValueMapping(string name, int startIndex, int numDoubles)
                {
                    _name = name;
                    _startIndex = startIndex;
                    _numDoubles = numDoubles;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal string name
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _name;
                    }
                }

                /// <summary>
                /// The record field index orders `startIndex` after `name` and before `numDoubles`
                /// for F# reflection and printing.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal int startIndex
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _startIndex;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2)]
                internal int numDoubles
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _numDoubles;
                    }
                }
                /// <summary>
                /// The same values as `startIndex` and `numDoubles`, read straight from the backing
                /// fields.
                /// </summary>
                internal int dfm => _startIndex;
                internal int dfn => _numDoubles;

                /// <summary>
                /// Prints the record with F# structured formatting. `%+A` is needed to show the
                /// non-public representation.
                /// </summary>
                public override string ToString()
                {
                    var clo1 = new PrintfFormat<FSharpFunc<MultiValueMapping, string>,
                        Unit, string, string, MultiValueMapping>("%+A");
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MultiValueMapping, string>>(clo1).Invoke(this);
                }

                /// <summary>
                /// Orders by name (ordinal), then start index, then count. Two blocks with the same
                /// name and start are therefore ordered by length, shorter first.
                /// </summary>
                public int CompareTo(MultiValueMapping obj)
                {
                    var comparer = LanguagePrimitives.GenericComparer;
                    var cmp = string.CompareOrdinal(name, obj.name);
                    if (cmp < 0)
                        return cmp;

                    else if (cmp > 0)
                        return cmp;
                    comparer = LanguagePrimitives.GenericComparer;
                    var x = startIndex;
                    var y = obj.startIndex;
                    // Integer keys yield only -1, 0 or 1, computed without subtraction so large
                    // indices cannot overflow. For example, startIndex 10 against 4 gives 1 - 0 =
                    // 1.
                    cmp = (x > y ? 1 : 0) - (x < y ? 1 : 0);

                    if (cmp < 0)
                        return cmp;
                    else if (cmp > 0)
                        return cmp;
                    comparer = LanguagePrimitives.GenericComparer;
                    x = numDoubles;
                    y = obj.numDoubles;
                    return (x > y ? 1 : 0) - (x < y ? 1 : 0);
                }

                /// <summary>
                /// Casting throws for null or a value of another type.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return CompareTo((MultiValueMapping)obj);
                }

                /// <summary>
                /// Same three-key order as the typed `CompareTo`. The `comp` argument is not used.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    var objTyped = (MultiValueMapping)obj;
                    var cmp = string.CompareOrdinal(name, objTyped.name);
                    if (cmp < 0) return cmp;
                    if (cmp > 0) return cmp;

                    var x = startIndex;
                    var y = objTyped.startIndex;
                    cmp = (x > y ? 1 : 0) - (x < y ? 1 : 0);

                    if (cmp < 0) return cmp;
                    if (cmp > 0) return cmp;
                    x = numDoubles;
                    y = objTyped.numDoubles;
                    return (x > y ? 1 : 0) - (x < y ? 1 : 0);
                }

                /// <summary>
                /// Mixes fields in reverse declaration order: `numDoubles` first, then
                /// `startIndex`, then the name's hash, each step reusing the previous result. With
                /// numDoubles = 2, the first step gives -1640531527 + 2 = -1640531525 before
                /// startIndex is mixed in.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    var num = 0;
                    num = -1640531527 + (numDoubles + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (startIndex + ((num << 6) + (num >> 2)));
                    var num2 = -1640531527 + ((name == null ? 0 : ((object)name).GetHashCode()) + ((num << 6) + (num >> 2)));
                    return num2;
                }

                public override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Short-circuits on the name, then the start index, then the count. The comparer
                /// argument is not consulted.
                /// </summary>
                internal bool Equals(MultiValueMapping obj, IEqualityComparer comp)
                {
                    if (string.Equals(name, obj.name))
                    {
                        if (startIndex == obj.startIndex)
                        {
                            return numDoubles == obj.numDoubles;
                        }

                        return false;
                    }

                    return false;
                }

                public bool Equals(object obj, IEqualityComparer comp)
                {
                    return obj is MultiValueMapping && Equals((MultiValueMapping)obj, comp);
                }

                /// <summary>
                /// Must agree with `GetHashCode` and `CompareTo`, which all use the same three
                /// fields.
                /// </summary>
                public bool Equals(MultiValueMapping obj)
                {
                    if (!string.Equals(name, obj.name))
                        return false;
                    return startIndex == obj.startIndex && numDoubles == obj.numDoubles;
                }

                /// <summary>
                /// A null or foreign object yields false rather than an exception.
                /// </summary>
                public override bool Equals(object obj)
                {
                    return obj is MultiValueMapping && Equals((MultiValueMapping)obj);
                }
            }

            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal partial struct SingleValueMappingWithDaemon : IEquatable<Internal.SingleValueMappingWithDaemon>,
                                                                   IComparable<Internal.SingleValueMappingWithDaemon>,
                                                                   IComparable, IStructuralEquatable,
                                                                   IStructuralComparable
            {
                /// <summary>
                /// The daemon comes first among the record fields, so it is the primary sort key
                /// ahead of name and index.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly DaemonTypes.DaemonType _daemon;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string _name;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _inputIndex;

                /// <summary>
                /// DynamicDependency keeps fields and properties of this struct through trimming
                /// for reflection-based printing and serialization.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                                   DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                    typeof(SingleValueMappingWithDaemon))]
                internal SingleValueMappingWithDaemon(DaemonTypes.DaemonType daemon, string name, int inputIndex)
                {
                    _daemon = daemon;
                    _name = name;
                    _inputIndex = inputIndex;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal DaemonTypes.DaemonType daemon
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _daemon;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal string name
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _name;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2)]
                internal int inputIndex
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _inputIndex;
                    }
                }
                /// <summary>
                /// These return the daemon, name and input index directly from the backing fields.
                /// </summary>
                internal DaemonTypes.DaemonType dfo => _daemon;
                internal string dfp => _name;
                internal int dfq => _inputIndex;

                /// <summary>
                /// Formats the whole record, including the daemon, with F# `%+A` structured
                /// printing.
                /// </summary>
                public override string ToString()
                {
                    var clo1 = new PrintfFormat<FSharpFunc<SingleValueMappingWithDaemon, string>, Unit,
                        string, string, SingleValueMappingWithDaemon>("%+A");
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SingleValueMappingWithDaemon, string>>(clo1).Invoke(this);
                }

                /// <summary>
                /// Orders by daemon first, then by name (ordinal), then by input index. Mappings
                /// from different daemons never interleave when sorted.
                /// </summary>
                public int CompareTo(SingleValueMappingWithDaemon obj)
                {
                    var comparer = LanguagePrimitives.GenericComparer;
                    // The daemon is compared structurally with the F# generic comparer, so the
                    // daemon type's own ordering decides here.
                    var cmp = daemon.CompareTo((object)obj.daemon, comparer);
                    if (cmp < 0)
                        return cmp;
                    else if (cmp > 0)
                        return cmp;
                    comparer = LanguagePrimitives.GenericComparer;
                    cmp = string.CompareOrdinal(name, obj.name);
                    if (cmp < 0)
                        return cmp;
                    else if (cmp > 0)
                        return cmp;
                    comparer = LanguagePrimitives.GenericComparer;
                    var x = inputIndex;
                    var y = obj.inputIndex;
                    // Yields -1, 0 or 1; for example, inputIndex 0 against 0 gives 0 - 0 = 0,
                    // meaning the two mappings rank the same.
                    return (x > y ? 1 : 0) - (x < y ? 1 : 0);
                }

                public int CompareTo(object obj)
                {
                    return CompareTo((SingleValueMappingWithDaemon)obj);
                }

                /// <summary>
                /// Unlike the other two structs, this overload forwards the supplied comparer to
                /// the daemon comparison. The name and index are still compared directly.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    var objTyped = (SingleValueMappingWithDaemon)obj;
                    var cmp = daemon.CompareTo((object)objTyped.daemon, comp);
                    if (cmp < 0) return cmp;
                    if (cmp > 0) return cmp;
                    cmp = string.CompareOrdinal(name, objTyped.name);
                    if (cmp < 0) return cmp;
                    if (cmp > 0) return cmp;
                    var x = inputIndex;
                    var y = objTyped.inputIndex;
                    return (x > y ? 1 : 0) - (x < y ? 1 : 0);
                }

                /// <summary>
                /// Folds the index, then the name, then the daemon's structural hash computed with
                /// the supplied comparer. This is the reverse of declaration order, with each step
                /// feeding the next.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    var num = 0;
                    num = -1640531527 + (inputIndex + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((name == null ? 0 : ((object)name).GetHashCode()) + ((num << 6) + (num >> 2)));
                    var num2 = -1640531527 + (daemon.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    return num2;
                }
            }

            /// <summary>
            /// Last optional stage before assembly. It resolves the HPLC mapping if the info has
            /// one, then passes every earlier mapping and this one to `dff`.
            /// </summary>
            internal static FSharpResult<Internal.SliceMapping, string> withHplc(
                FSharpMap<DaemonTypes.DaemonType, DaemonTypes.SliceElement[]> sliceElements,
                DataMapping.SliceMappingInfo mappingInfo,
                FSharpFunc<string, FSharpFunc<int, Internal.SingleValueMapping>> single,
                Internal.DlsMapping dlsMapping, FSharpOption<Internal.MalsMapping> malsMapping,
                FSharpOption<Internal.ElsMapping> elsMapping)
            {
                // Holds either an optional HPLC mapping or an error message. `null` stands for F#
                // `None`.
                FSharpResult<FSharpOption<Internal.HplcMapping>, string> tmp;
                var hplcInfo = mappingInfo.hplc;
                // An absent HPLC entry is F# `None`, represented as null, and is not an error; the
                // pipeline continues without it.
                if (hplcInfo != null)
                {
                    var hplcValue = hplcInfo.Value;
                    var tmpResult = DataMapping.Internal.dcr<Internal.SingleValueMapping>(sliceElements,
                        hplcValue.dbm, hplcValue.dbn, single);
                    // Tag 0 is the `Ok` case of `FSharpResult`. Only then is the lookup result
                    // handed to `det` together with the HPLC info.
                    if (tmpResult.Tag == 0)
                    {
                        tmp = DataMapping.Internal.det(sliceElements,
                            single, hplcValue, tmpResult.ResultValue);
                    }
                    else
                    {
                        // The error from `dcr` is re-wrapped under this stage's result type so the
                        // message reaches the caller unchanged.
                        tmp = FSharpResult<FSharpOption<Internal.HplcMapping>, string>.NewError(tmpResult.ErrorValue);
                    }
                }
                else
                {
                    // `NewOk(null)` is `Ok None`: no HPLC mapping, but no failure either.
                    tmp = FSharpResult<FSharpOption<Internal.HplcMapping>, string>.NewOk(null);
                }

                // `hplcMapping` may be None here. `dff` receives the DLS, MALS, ELS and HPLC
                // mappings all at once.
                if (tmp.Tag == 0)
                {
                    var hplcMapping = tmp.ResultValue;
                    return DataMapping.Internal.dff(sliceElements, mappingInfo, single,
                        dlsMapping, malsMapping, elsMapping, hplcMapping);
                }

                // Any failure in this stage replaces the whole slice mapping with the error
                // string.
                return FSharpResult<Internal.SliceMapping, string>.NewError(tmp.ErrorValue);
            }

            /// <summary>
            /// Third stage. It resolves the optional ELS mapping, then hands everything built so
            /// far to `withHplc`.
            /// </summary>
            internal static FSharpResult<Internal.SliceMapping, string> withEls(
                FSharpMap<DaemonTypes.DaemonType, DaemonTypes.SliceElement[]> sliceElements,
                DataMapping.SliceMappingInfo mappingInfo,
                FSharpFunc<string, FSharpFunc<int, Internal.SingleValueMapping>> single,
                Internal.DlsMapping dlsMapping, FSharpOption<Internal.MalsMapping> malsMapping)
            {
                FSharpResult<FSharpOption<Internal.ElsMapping>, string> tmp;
                var elsInfo = mappingInfo.els;
                // Missing ELS info is treated as None and does not fail the pipeline.
                if (elsInfo != null)
                {
                    var elsValue = elsInfo.Value;
                    // The lookup uses the ELS daemon and its interval index, with `single` to
                    // build the mapping value.
                    var tmpResult = DataMapping.Internal.dcr<Internal.SingleValueMapping>(sliceElements,
                        elsValue.daemon, elsValue.intervalIndex, single);
                    if (tmpResult.Tag == 0)
                    {
                        // On success, `den` builds the ELS mapping from the lookup result. Any
                        // error it returns flows through `tmp` like the other stages.
                        tmp = DataMapping.Internal.den(sliceElements,
                            single, elsValue, tmpResult.ResultValue);
                    }
                    else
                    {
                        tmp = FSharpResult<FSharpOption<Internal.ElsMapping>, string>.NewError(tmpResult.ErrorValue);
                    }
                }
                else
                {
                    // `Ok None` lets `withHplc` run with no ELS mapping.
                    tmp = FSharpResult<FSharpOption<Internal.ElsMapping>, string>.NewOk(null);
                }

                if (tmp.Tag == 0)
                {
                    // Passing `elsMapping` forward is what makes the ELS result available to the
                    // final assembly in `dff`.
                    var elsMapping = tmp.ResultValue;
                    return DataMapping.Internal.withHplc(sliceElements, mappingInfo, single, dlsMapping,
                        malsMapping, elsMapping);
                }

                // An ELS failure stops the chain before HPLC is examined.
                return FSharpResult<Internal.SliceMapping, string>.NewError(tmp.ErrorValue);
            }

            /// <summary>
            /// Second stage. It resolves the optional MALS mapping from its daemon and temperature
            /// entry, then continues with `withEls`.
            /// </summary>
            internal static FSharpResult<Internal.SliceMapping, string> withMals(
                FSharpMap<DaemonTypes.DaemonType, DaemonTypes.SliceElement[]> sliceElements,
                DataMapping.SliceMappingInfo mappingInfo,
                FSharpFunc<string, FSharpFunc<int, Internal.SingleValueMapping>> single,
                Internal.DlsMapping dlsMapping)
            {
                FSharpResult<FSharpOption<Internal.MalsMapping>, string> tmp;
                var malsInfo = mappingInfo.mals;
                // Absent MALS info becomes `Ok None` instead of an error.
                if (malsInfo != null)
                {
                    var malsValue = malsInfo.Value;
                    // `dcr` looks up the temperature entry for the MALS daemon; its `Ok` value is
                    // passed to `deh` to build the full MALS mapping.
                    var tmpResult = DataMapping.Internal.dcr<Internal.SingleValueMapping>(sliceElements,
                        malsValue.daemon, malsValue.temperature, single);
                    if (tmpResult.Tag == 0)
                    {
                        tmp = DataMapping.Internal.deh(sliceElements,
                            single, malsValue, tmpResult.ResultValue);
                    }
                    else
                    {
                        tmp = FSharpResult<FSharpOption<Internal.MalsMapping>, string>.NewError(tmpResult.ErrorValue);
                    }
                }
                else
                {
                    // A MALS-less slice still proceeds to the ELS and HPLC stages.
                    tmp = FSharpResult<FSharpOption<Internal.MalsMapping>, string>.NewOk(null);
                }

                if (tmp.Tag == 0)
                {
                    // The MALS mapping, which may be None, is threaded forward with the DLS
                    // mapping already resolved.
                    var malsMapping = tmp.ResultValue;
                    return DataMapping.Internal.withEls(sliceElements, mappingInfo, single, dlsMapping,
                        malsMapping);
                }

                // A MALS error is returned as is, and the later stages never run.
                return FSharpResult<Internal.SliceMapping, string>.NewError(tmp.ErrorValue);
            }

            /// <summary>
            /// Entry point. The argument counts mark two curried parameter groups for F# callers.
            /// It resolves the DLS part first, because each later stage receives the mappings built
            /// before it.
            /// </summary>
            [CompilationArgumentCounts(new[] { 1, 1 })]
            internal static FSharpResult<Internal.SliceMapping, string> mapSlices(
                FSharpMap<DaemonTypes.DaemonType, DaemonTypes.SliceElement[]> sliceElements,
                DataMapping.SliceMappingInfo mappingInfo)
            {
                // Curried F# constructor for `SingleValueMapping`, shared by every stage so all
                // single-value lookups build the same record.
                var single = FuncConvert.FromFunc<string, int, Internal.SingleValueMapping>(
                    (name, inputIndex) => new Internal.SingleValueMapping(name, inputIndex));
                FSharpResult<Internal.DlsMapping, string> tmp;
                // Branches on the DLS info case: a single daemon, an aggregation over several
                // daemons, or anything else.
                switch (mappingInfo.dls)
                {
                    case DataMapping.DlsMappingInfo.SingleDaemon dlsMappingInfoSingleDaemonValue:
                    {
                        var dlsMappingInfoSingleDaemon = dlsMappingInfoSingleDaemonValue.item;
                        // The single-daemon case first looks up the integration-time entry on that
                        // daemon. Its result feeds `MapSingleDaemonAcf`.
                        var tmpResult = DataMapping.Internal.dcr<Internal.SingleValueMapping>(
                            sliceElements, dlsMappingInfoSingleDaemon.daemon,
                            dlsMappingInfoSingleDaemon.info.integrationTime,
                            single);
                        if (tmpResult.Tag == 0)
                        {
                            tmp = DataMapping.Internal.MapSingleDaemonAcf(sliceElements, single,
                                dlsMappingInfoSingleDaemon, tmpResult.ResultValue);
                        }
                        else
                        {
                            tmp = FSharpResult<Internal.DlsMapping, string>.NewError(tmpResult.ErrorValue);
                        }

                        break;
                    }

                    // The aggregation case looks up the integration time on `dlsDaemon`, using the
                    // shared `elements` info, and then builds the mapping with `dea`.
                    case DataMapping.DlsMappingInfo.MultiDaemonAggregation dlsMappingInfoMultiDaemonAggregationValue:
                    {
                        var dlsMappingInfoMultiDaemonAggregation = dlsMappingInfoMultiDaemonAggregationValue.item;
                        var dlsMappingInfo =
                            dlsMappingInfoMultiDaemonAggregation.elements;
                        var tmpResult = DataMapping.Internal.dcr<Internal.SingleValueMapping>(
                            sliceElements,
                            dlsMappingInfoMultiDaemonAggregation.dlsDaemon, dlsMappingInfo.integrationTime,
                            single);
                        if (tmpResult.Tag == 0)
                        {
                            tmp = DataMapping.Internal.dea(
                                sliceElements, single, dlsMappingInfoMultiDaemonAggregation,
                                dlsMappingInfo, tmpResult.ResultValue);
                        }
                        else
                        {
                            tmp = FSharpResult<Internal.DlsMapping, string>.NewError(tmpResult.ErrorValue);
                        }

                        break;
                    }

                    // Any other DLS case yields `NoDls` rather than an error, so slices without
                    // DLS still map.
                    default:
                        tmp = FSharpResult<Internal.DlsMapping, string>.NewOk(Internal.DlsMapping.NoDls);
                        break;
                }

                // Only a successful DLS result lets the MALS, ELS and HPLC stages run, in that
                // order.
                if (tmp.Tag == 0)
                {
                    var dlsMapping = tmp.ResultValue;
                    return withMals(sliceElements, mappingInfo, single,
                        dlsMapping);
                }

                // A DLS failure ends `mapSlices` immediately with its error message.
                return FSharpResult<Internal.SliceMapping, string>.NewError(tmp.ErrorValue);
            }
        }
    }
}
