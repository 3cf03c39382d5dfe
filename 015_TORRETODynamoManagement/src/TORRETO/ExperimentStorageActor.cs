/*
 * Defines the value types used around experiment storage: a preset's ordering and equality, a
 * record pairing an operator with comments, a record pairing a list of measurements with that meta
 * info, and a two-case preset message. Each type orders, compares and hashes its members in a
 * fixed field order. Comparison returns the first nonzero member result, and a null counterpart
 * always ranks below the instance. Hashes fold the members through one shared mixing step, and
 * equality and hashing cover the same members, which keeps hashed collections consistent. The
 * structural overloads pass a caller's comparer down to nested members, while the typed overloads
 * use the members' own defaults or F# generic comparers.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO
{
    namespace Dynamo
    {
        namespace Management
        {
            namespace Storage
            {
                public static partial class ExperimentStorageActor
                {
                    public sealed partial class LegacyPreset : IEquatable<LegacyPreset>, IStructuralEquatable, IComparable<LegacyPreset>, IComparable, IStructuralComparable
                    {
                        #region IComparableBlock

                        /// <summary>
                        /// A null argument sorts below this instance. Otherwise sy decides first,
                        /// and only a tie on sy moves on to sz.
                        /// </summary>
                        public int CompareTo(LegacyPreset obj)
                        {
                            if (obj == null)
                            {
                                return 1;
                            }

                            int c = sy.CompareTo(obj.sy);
                            if (c != 0)
                            {
                                return c;
                            }

                            // The ordinal comparison ranks strings by UTF-16 code unit with no
                            // culture rules, so "B" (66) sorts before "a" (97). A null string
                            // ranks below any non-null one, and two nulls tie.
                            c = string.CompareOrdinal(sz, obj.sz);
                            if (c < 0)
                            {
                                return c;
                            }

                            // This is reached only when c is zero or positive. Here this, obj and
                            // c are passed to sa with a null last argument, and sa's result is
                            // returned unchanged.
                            return sa(this, obj, c, null);
                        }

                        /// <summary>
                        /// A non-LegacyPreset argument throws InvalidCastException at the cast. A
                        /// null argument stays null and so returns 1.
                        /// </summary>
                        public int CompareTo(object obj)
                        {
                            return CompareTo((LegacyPreset)obj);
                        }

                        #endregion

                        #region IStructuralComparableBlock

                        /// <summary>
                        /// Applies the same null rule and sy tie-break as the typed overload. It
                        /// does not test sz itself: on a tie it hands comp and both instances to
                        /// sb, which decides the result.
                        /// </summary>
                        public int CompareTo(object obj, IComparer comp)
                        {
                            var other = (LegacyPreset)obj;
                            if (other == null)
                            {
                                return 1;
                            }

                            int c = sy.CompareTo(other.sy);
                            if (c != 0)
                            {
                                return c;
                            }

                            return sb(comp, this, other, null);
                        }

                        #endregion

                        #region IStructuralEquatableBlock

                        /// <summary>
                        /// Folds the members in reverse of equality order (td, tc, tb, ta, sz, then
                        /// sy). Each step adds a fixed constant to the member's hash plus the
                        /// running hash shifted left 6 and right 2, so a member's position changes
                        /// the result. The int arithmetic wraps in the default unchecked context.
                        /// Example: starting from 0, a td hash of 10 gives -1640531527 + 10 =
                        /// -1640531517.
                        /// </summary>
                        public int GetHashCode(IEqualityComparer comp)
                        {
                            int hash = 0;
                            hash = -1640531527 + (td.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            hash = -1640531527 + (tc.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            hash = -1640531527 + (tb.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            // The DateTime member goes through FSharp.Core's generic hashing with
                            // comp. tb, tc and td are called directly with comp.
                            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, ta) + ((hash << 6) + (hash >> 2)));
                            // sz uses the string's own hash and ignores comp, which matches the
                            // plain string.Equals used for it below. A null sz adds 0.
                            hash = -1640531527 + ((sz == null ? 0 : sz.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                            hash = -1640531527 + (sy + ((hash << 6) + (hash >> 2)));
                            return hash;
                        }

                        /// <summary>
                        /// The "as" cast returns false for null or a foreign type instead of
                        /// throwing. The checks short-circuit from sy to td, and only tb, tc and td
                        /// receive comp. Any member added here must also be folded into
                        /// GetHashCode, so that equal objects keep equal hashes.
                        /// </summary>
                        public bool Equals(object obj, IEqualityComparer comp)
                        {
                            var other = obj as LegacyPreset;
                            if (other == null)
                            {
                                return false;
                            }

                            return sy == other.sy
                                && string.Equals(sz, other.sz)
                                && DateTime.Equals(ta, other.ta)
                                && tb.Equals((object)other.tb, comp)
                                && tc.Equals((object)other.tc, comp)
                                && td.Equals((object)other.td, comp);
                        }

                        #endregion

                        /// <summary>
                        /// Uses F#'s generic equality comparer, so dictionary and set lookups hash
                        /// the same way as the structural overload.
                        /// </summary>
                        public override int GetHashCode()
                        {
                            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                        }

                        /// <summary>
                        /// Checks the same six members as the structural overload. tb, tc and td
                        /// use their own Equals without a comparer, so the result can differ from
                        /// the comp-based version only through those members' defaults.
                        /// </summary>
                        public bool Equals(LegacyPreset obj)
                        {
                            if (obj == null)
                            {
                                return false;
                            }

                            return sy == obj.sy
                                && string.Equals(sz, obj.sz)
                                && DateTime.Equals(ta, obj.ta)
                                && tb.Equals(obj.tb)
                                && tc.Equals(obj.tc)
                                && td.Equals(obj.td);
                        }

                        /// <summary>
                        /// Anything that is not a LegacyPreset, including null, is unequal.
                        /// </summary>
                        public override bool Equals(object obj)
                        {
                            var other = obj as LegacyPreset;
                            if (other != null)
                            {
                                return Equals(other);
                            }
                            return false;
                        }
                    }

                    /// <summary>
                    /// An immutable record of two strings, set once by the constructor. Either
                    /// string may be null, and every member below handles a null string.
                    /// </summary>
                    [Serializable]
                    [CompilationMapping(SourceConstructFlags.RecordType)]
                    public sealed class ExperimentMetaInfo : IEquatable<ExperimentMetaInfo>, IStructuralEquatable, IComparable<ExperimentMetaInfo>, IComparable, IStructuralComparable
                    {
                        /// <summary>
                        /// The ordering, equality and hashing below read these backing fields
                        /// directly. Writing one after the instance is stored in a hashed
                        /// collection would change its hash.
                        /// </summary>
                        internal string _operator;
                        internal string _comments;

                        /// <summary>
                        /// The CompilationMapping field indexes give the record order operator (0)
                        /// then comments (1). This is also the comparison order.
                        /// </summary>
                        [CompilationMapping(SourceConstructFlags.Field, 0)]
                        public string @operator
                        {
                            get { return _operator; }
                        }

                        [CompilationMapping(SourceConstructFlags.Field, 1)]
                        public string comments
                        {
                            get { return _comments; }
                        }

                        /// <summary>
                        /// Stores both references as given, with no null check.
                        /// </summary>
                        public ExperimentMetaInfo(string @operator, string comments)
                        {
                            _operator = @operator;
                            _comments = comments;
                        }

                        /// <summary>
                        /// Uses FSharp.Core's "%+A" structured formatting, which prints the record
                        /// with its field names.
                        /// </summary>
                        public override string ToString()
                        {
                            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExperimentMetaInfo, string>>(
                                new PrintfFormat<FSharpFunc<ExperimentMetaInfo, string>, Unit, string, string, ExperimentMetaInfo>("%+A")).Invoke(this);
                        }

                        #region IComparableBlock

                        /// <summary>
                        /// A null argument ranks below this instance. Otherwise operator decides by
                        /// ordinal order, and comments decide only on a tie. Example: "Ann" versus
                        /// "Bob" is negative whatever the comments hold.
                        /// </summary>
                        public int CompareTo(ExperimentMetaInfo obj)
                        {
                            if (obj == null)
                            {
                                return 1;
                            }

                            int c = string.CompareOrdinal(_operator, obj._operator);
                            if (c != 0)
                            {
                                return c;
                            }

                            return string.CompareOrdinal(_comments, obj._comments);
                        }

                        public int CompareTo(object obj)
                        {
                            return CompareTo((ExperimentMetaInfo)obj);
                        }

                        #endregion

                        #region IStructuralComparableBlock

                        /// <summary>
                        /// comp is not used. Both strings compare ordinally, exactly as in the
                        /// typed overload, so the two orderings always agree.
                        /// </summary>
                        public int CompareTo(object obj, IComparer comp)
                        {
                            var other = (ExperimentMetaInfo)obj;
                            if (other == null)
                            {
                                return 1;
                            }

                            int c = string.CompareOrdinal(_operator, other._operator);
                            if (c != 0)
                            {
                                return c;
                            }

                            return string.CompareOrdinal(_comments, other._comments);
                        }

                        #endregion

                        #region IStructuralEquatableBlock

                        /// <summary>
                        /// Folds comments first and then operator, using the same mixing step as
                        /// the other types. comp is ignored, and a null string adds 0.
                        /// </summary>
                        public int GetHashCode(IEqualityComparer comp)
                        {
                            int hash = 0;
                            hash = -1640531527 + ((_comments == null ? 0 : _comments.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                            hash = -1640531527 + ((_operator == null ? 0 : _operator.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                            return hash;
                        }

                        /// <summary>
                        /// Ordinal string equality on both fields, with comp unused. It matches the
                        /// typed Equals and the hash.
                        /// </summary>
                        public bool Equals(object obj, IEqualityComparer comp)
                        {
                            var other = obj as ExperimentMetaInfo;
                            if (other == null)
                            {
                                return false;
                            }

                            return string.Equals(_operator, other._operator) && string.Equals(_comments, other._comments);
                        }

                        #endregion

                        /// <summary>
                        /// Delegates with F#'s generic comparer, which the override above ignores.
                        /// </summary>
                        public override int GetHashCode()
                        {
                            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                        }

                        /// <summary>
                        /// Matches the structural overload, and a null argument is unequal.
                        /// </summary>
                        public bool Equals(ExperimentMetaInfo obj)
                        {
                            if (obj == null)
                            {
                                return false;
                            }

                            return string.Equals(_operator, obj._operator) && string.Equals(_comments, obj._comments);
                        }

                        public override bool Equals(object obj)
                        {
                            var other = obj as ExperimentMetaInfo;
                            if (other != null)
                            {
                                return Equals(other);
                            }
                            return false;
                        }
                    }

                    /// <summary>
                    /// An immutable record pairing an F# list of measurements with the experiment's
                    /// meta info.
                    /// </summary>
                    [Serializable]
                    [CompilationMapping(SourceConstructFlags.RecordType)]
                    public sealed class ExperimentLoadResult : IEquatable<ExperimentLoadResult>, IStructuralEquatable, IComparable<ExperimentLoadResult>, IComparable, IStructuralComparable
                    {
                        internal FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement> _measurements;
                        internal ExperimentMetaInfo _info;

                        [CompilationMapping(SourceConstructFlags.Field, 0)]
                        public FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement> measurements
                        {
                            get { return _measurements; }
                        }

                        [CompilationMapping(SourceConstructFlags.Field, 1)]
                        public ExperimentMetaInfo info
                        {
                            get { return _info; }
                        }

                        /// <summary>
                        /// Takes both references as given with no checks. Comparison and hashing
                        /// call members on both fields, and typed equality calls Equals on _info,
                        /// so those operations need non-null values.
                        /// </summary>
                        public ExperimentLoadResult(FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement> measurements, ExperimentMetaInfo info)
                        {
                            _measurements = measurements;
                            _info = info;
                        }

                        /// <summary>
                        /// The "%+A" output prints every element of the measurement list along with
                        /// the meta info.
                        /// </summary>
                        public override string ToString()
                        {
                            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExperimentLoadResult, string>>(
                                new PrintfFormat<FSharpFunc<ExperimentLoadResult, string>, Unit, string, string, ExperimentLoadResult>("%+A")).Invoke(this);
                        }

                        #region IComparableBlock

                        /// <summary>
                        /// Orders by the measurement lists first, using F#'s generic comparer,
                        /// which compares element by element. A list that is a prefix of the other
                        /// sorts first, so [m1] ranks before [m1; m2] without consulting info. Info
                        /// breaks a tie.
                        /// </summary>
                        public int CompareTo(ExperimentLoadResult obj)
                        {
                            if (obj == null)
                            {
                                return 1;
                            }

                            int c = _measurements.CompareTo((object)obj._measurements, LanguagePrimitives.GenericComparer);
                            if (c != 0)
                            {
                                return c;
                            }

                            return _info.CompareTo((object)obj._info, LanguagePrimitives.GenericComparer);
                        }

                        /// <summary>
                        /// A wrong type throws at the cast, and null returns 1 through the typed
                        /// overload.
                        /// </summary>
                        public int CompareTo(object obj)
                        {
                            return CompareTo((ExperimentLoadResult)obj);
                        }

                        #endregion

                        #region IStructuralComparableBlock

                        /// <summary>
                        /// Passes comp into the list comparison and into ExperimentMetaInfo's
                        /// structural CompareTo. The latter ignores comp and compares its strings
                        /// ordinally.
                        /// </summary>
                        public int CompareTo(object obj, IComparer comp)
                        {
                            var other = (ExperimentLoadResult)obj;
                            if (other == null)
                            {
                                return 1;
                            }

                            int c = _measurements.CompareTo((object)other._measurements, comp);
                            if (c != 0)
                            {
                                return c;
                            }

                            return _info.CompareTo((object)other._info, comp);
                        }

                        #endregion

                        #region IStructuralEquatableBlock

                        /// <summary>
                        /// Hashes info first and then the list, each with comp, through the same
                        /// mixing step.
                        /// </summary>
                        public int GetHashCode(IEqualityComparer comp)
                        {
                            int hash = 0;
                            hash = -1640531527 + (_info.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            hash = -1640531527 + (_measurements.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                            return hash;
                        }

                        /// <summary>
                        /// Passes comp to both members' structural equality. A null or foreign
                        /// argument is unequal.
                        /// </summary>
                        public bool Equals(object obj, IEqualityComparer comp)
                        {
                            var other = obj as ExperimentLoadResult;
                            if (other == null)
                            {
                                return false;
                            }

                            return _measurements.Equals((object)other._measurements, comp) && _info.Equals((object)other._info, comp);
                        }

                        #endregion

                        public override int GetHashCode()
                        {
                            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                        }

                        /// <summary>
                        /// The measurement lists go through F# generic equality with
                        /// equivalence-relation semantics, under which a floating NaN equals
                        /// itself, so an instance always equals itself. The meta info then uses its
                        /// typed ordinal equality.
                        /// </summary>
                        public bool Equals(ExperimentLoadResult obj)
                        {
                            if (obj == null)
                            {
                                return false;
                            }

                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_measurements, obj._measurements) && _info.Equals(obj._info);
                        }

                        /// <summary>
                        /// Anything that is not an ExperimentLoadResult, including null, is
                        /// unequal.
                        /// </summary>
                        public override bool Equals(object obj)
                        {
                            var other = obj as ExperimentLoadResult;
                            if (other != null)
                            {
                                return Equals(other);
                            }
                            return false;
                        }
                    }

                    [Serializable]
                    [DebuggerDisplay("{__DebugDisplay(),nq}")]
                    [CompilationMapping(SourceConstructFlags.SumType)]
                    public abstract partial class PresetMsg : IEquatable<PresetMsg>, IStructuralEquatable, IComparable<PresetMsg>, IComparable, IStructuralComparable
                    {
                        /// <summary>
                        /// The case tags of the two-case message: 0 is the legacy preset and 1 is
                        /// the Dynamo preset. The ordering below uses these numbers directly, so
                        /// legacy cases sort first.
                        /// </summary>
                        public static class Tags { public const int LegacyPreset = 0; public const int DynamoPreset = 1; }
                        /// <summary>
                        /// The internal constructor stops other assemblies from deriving their own
                        /// cases. Instances come from the factories below.
                        /// </summary>
                        [DebuggerNonUserCode]
                        internal PresetMsg()
                        {
                        }

                        /// <summary>
                        /// Inside PresetMsg the bare name LegacyPreset refers to the case subclass
                        /// created here. That is why the payload parameter names the outer
                        /// ExperimentStorageActor.LegacyPreset in full.
                        /// </summary>
                        public static PresetMsg NewLegacyPreset(ExperimentStorageActor.LegacyPreset item)
                        {
                            return new LegacyPreset(item);
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        public bool IsLegacyPreset
                        {
                            [DebuggerNonUserCode]
                            get => this is LegacyPreset;
                        }

                        /// <summary>
                        /// Wraps a DynamoCore preset in the second case.
                        /// </summary>
                        public static PresetMsg NewDynamoPreset(TORRETO.DynamoCore.Common.Presets.DynamoPreset item)
                        {
                            return new DynamoPreset(item);
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        public bool IsDynamoPreset
                        {
                            [DebuggerNonUserCode]
                            get => this is DynamoPreset;
                        }

                        /// <summary>
                        /// The tag comes from the runtime type: anything that is not the
                        /// DynamoPreset case reports 0. CompareTo and GetHashCode use the same
                        /// test.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        public int Tag
                        {
                            [DebuggerNonUserCode]
                            get
                            {
                                return this is DynamoPreset ? 1 : 0;
                            }
                        }

                        /// <summary>
                        /// The DebuggerDisplay attribute calls this with "nq", so the debugger
                        /// shows the formatted text without surrounding quotes.
                        /// </summary>
                        [System.Runtime.CompilerServices.SpecialName]
                        [DebuggerNonUserCode]
                        internal object __DebugDisplay()
                        {
                            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PresetMsg, string>>(
                                new PrintfFormat<FSharpFunc<PresetMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                        }

                        /// <summary>
                        /// Formats the case with FSharp.Core's "%+A" printing.
                        /// </summary>
                        public override string ToString()
                        {
                            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PresetMsg, string>>(
                                new PrintfFormat<FSharpFunc<PresetMsg, string>, Unit, string, string, PresetMsg>("%+A")).Invoke(this);
                        }

                        #region IComparableBlock

                        /// <summary>
                        /// A null argument ranks below this instance. Different cases are ordered
                        /// by tag difference: legacy against Dynamo gives 0 - 1 = -1. Within the
                        /// same case, the payloads are compared with F#'s generic comparer.
                        /// </summary>
                        public int CompareTo(PresetMsg obj)
                        {
                            if (obj == null)
                            {
                                return 1;
                            }

                            int tag = this is DynamoPreset ? 1 : 0;
                            int tag2 = obj is DynamoPreset ? 1 : 0;
                            if (tag == tag2)
                            {
                                // The tags are equal at this point, so both operands are the same
                                // case and casting obj to that case cannot fail.
                                if (this is LegacyPreset)
                                {
                                    var x = (LegacyPreset)this;
                                    var y = (LegacyPreset)obj;
                                    return x.item.CompareTo((object)y.item, LanguagePrimitives.GenericComparer);
                                }
                                else
                                {
                                    var x = (DynamoPreset)this;
                                    var y = (DynamoPreset)obj;
                                    return x.item.CompareTo((object)y.item, LanguagePrimitives.GenericComparer);
                                }
                            }
                            else
                            {
                                return tag - tag2;
                            }
                        }

                        /// <summary>
                        /// A non-PresetMsg argument throws at the cast, and null returns 1.
                        /// </summary>
                        public int CompareTo(object obj)
                        {
                            return CompareTo((PresetMsg)obj);
                        }

                        #endregion

                        #region IStructuralComparableBlock

                        /// <summary>
                        /// Uses the same case ordering as the typed overload, but passes comp into
                        /// the payload comparison.
                        /// </summary>
                        public int CompareTo(object obj, IComparer comp)
                        {
                            var other = (PresetMsg)obj;
                            if (other == null)
                            {
                                return 1;
                            }

                            int tag = this is DynamoPreset ? 1 : 0;
                            int tag2 = other is DynamoPreset ? 1 : 0;
                            if (tag == tag2)
                            {
                                if (this is LegacyPreset)
                                {
                                    var x = (LegacyPreset)this;
                                    var y = (LegacyPreset)other;
                                    return x.item.CompareTo((object)y.item, comp);
                                }
                                else
                                {
                                    var x = (DynamoPreset)this;
                                    var y = (DynamoPreset)other;
                                    return x.item.CompareTo((object)y.item, comp);
                                }
                            }
                            else
                            {
                                return tag - tag2;
                            }
                        }

                        #endregion

                        #region IStructuralEquatableBlock

                        /// <summary>
                        /// The running hash is seeded with the case tag, so the same payload hash
                        /// differs between cases. Example: with payload hash h, the legacy case
                        /// gives -1640531527 + h. The Dynamo case gives -1640531527 + h + 64,
                        /// because (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64.
                        /// </summary>
                        public int GetHashCode(IEqualityComparer comp)
                        {
                            if (this is LegacyPreset)
                            {
                                var x = (LegacyPreset)this;
                                int hash = 0;
                                hash = -1640531527 + (x.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                            else
                            {
                                var x = (DynamoPreset)this;
                                int hash = 1;
                                hash = -1640531527 + (x.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                                return hash;
                            }
                        }

                        #endregion

                        /// <summary>
                        /// Hashes with F#'s generic equality comparer, so it agrees with the
                        /// structural overload.
                        /// </summary>
                        public override int GetHashCode()
                        {
                            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                        }
                    }
                }
            }
        }
    }
}
