/*
 * Holds immutable record-shaped mappings for slice data and a few small function objects used with
 * them. SliceMapping pairs one required DLS mapping with five optional ones, and supplies
 * structural equality, hashing and ordering that read every field. The other classes are sealed
 * FSharpFunc subclasses: a predicate that matches slice elements by name, two factories that build
 * single-value mappings from a name and an index, and two handlers that share one Result output
 * type. DlsSliceMapping records a target frequency, a DLS daemon and the per-value mappings read
 * for that daemon. Every record field is readonly and set once in its constructor.
 */
using Microsoft.FSharp.Core;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using TORRETO.DynamoCore.Daemon;

namespace TORRETO.DynamoCore.Instrument.Data
{
    public static partial class DataMapping
    {
        internal static partial class Internal
        {
            /// <summary>
            /// Immutable record of one required DLS mapping and five optional mappings, each None
            /// when absent. All six fields are assigned only in the constructor, so the hash
            /// computed from them cannot change while an instance is a key in a dictionary or set.
            /// </summary>
            [Serializable]
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.RecordType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class SliceMapping : IEquatable<SliceMapping>, System.Collections.IStructuralEquatable, IComparable<SliceMapping>, IComparable, System.Collections.IStructuralComparable
            {
                /// <summary>
                /// Required mapping, read by every equality, hashing and ordering member. Ordering
                /// compares it before anything else, and equality checks it first so a mismatch
                /// here skips the optional fields.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly DlsMapping _dls;

                /// <summary>
                /// None means no such mapping. Two instances that both hold None count as equal on
                /// this field.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly FSharpOption<MalsMapping> _mals;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly FSharpOption<ElsMapping> _els;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly FSharpOption<HplcMapping> _hplc;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly FSharpOption<HplcConnectMapping> _hplcConnect;

                /// <summary>
                /// Last optional field. Hashing starts from it and folds back toward _dls, the
                /// reverse of the order equality uses.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly FSharpOption<PressurizationMapping> _pressurization;

                /// <summary>
                /// Read-only accessors for the six fields. The index in each mapping attribute, 0
                /// to 5, matches the field's position in the constructor's parameter list.
                /// </summary>
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
                internal DlsMapping dls { [System.Diagnostics.DebuggerNonUserCode] get { return this._dls; } }
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
                internal FSharpOption<MalsMapping> mals { [System.Diagnostics.DebuggerNonUserCode] get { return this._mals; } }
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
                internal FSharpOption<ElsMapping> els { [System.Diagnostics.DebuggerNonUserCode] get { return this._els; } }
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
                internal FSharpOption<HplcMapping> hplc { [System.Diagnostics.DebuggerNonUserCode] get { return this._hplc; } }
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
                internal FSharpOption<HplcConnectMapping> hplcConnect { [System.Diagnostics.DebuggerNonUserCode] get { return this._hplcConnect; } }
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
                internal FSharpOption<PressurizationMapping> pressurization { [System.Diagnostics.DebuggerNonUserCode] get { return this._pressurization; } }
                /// <summary>
                /// Stores its arguments without checks. A null dls is accepted here and only fails
                /// later, when equality, hashing or comparison call methods on it. The
                /// DynamicDependency attribute keeps this type's fields and properties from being
                /// trimmed whenever this constructor is kept.
                /// </summary>
                [System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(SliceMapping))]
                internal SliceMapping(DlsMapping dls, FSharpOption<MalsMapping> mals, FSharpOption<ElsMapping> els, FSharpOption<HplcMapping> hplc, FSharpOption<HplcConnectMapping> hplcConnect, FSharpOption<PressurizationMapping> pressurization)
                {
                    this._dls = dls;
                    this._mals = mals;
                    this._els = els;
                    this._hplc = hplc;
                    this._hplcConnect = hplcConnect;
                    this._pressurization = pressurization;
                }
                /// <summary>
                /// Uses the F# structured "%+A" layout, which also prints non-public record
                /// members.
                /// </summary>
                public override string ToString()
                {
                    return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<SliceMapping, string>>(new PrintfFormat<FSharpFunc<SliceMapping, string>, Unit, string, string, SliceMapping>("%+A")).Invoke(this);
                }
                /// <summary>
                /// Orders by dls first, using the F# generic comparer. On a tie it defers to dcm
                /// with both instances and null. A non-null instance sorts after null, so
                /// a.CompareTo(null) returns 1.
                /// </summary>
                public int CompareTo(SliceMapping obj)
                {
                    if (this != null)
                        if (obj != null)
                        {
                            int result;
                            // The same generic comparer is passed into the dls comparison, so
                            // nested fields use F# structural ordering rather than a
                            // caller-supplied one.
                            IComparer comp = LanguagePrimitives.GenericComparer;
                            DlsMapping thisDls = this._dls;
                            DlsMapping otherDls = obj._dls;
                            result = thisDls.CompareTo(otherDls, comp);
                            // A non-zero dls result decides the order outright. Only when it is
                            // zero are the remaining fields consulted, through dcm.
                            return result != 0 ? result : dcm(this, obj, null);
                        }
                        else
                            return 1;
                    else if (obj != null)
                        return -1;
                    else
                        return 0;
                }
                /// <summary>
                /// The cast throws InvalidCastException for any object that is not a SliceMapping.
                /// A null argument casts to null and yields 1.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return CompareTo((SliceMapping)obj);
                }
                /// <summary>
                /// Same flow as the typed CompareTo, except the caller's comparer is used for dls
                /// and forwarded to dcn. Custom comparers therefore reach the nested values.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    // The cast runs before the null checks, so a value of the wrong type throws
                    // before any comparison happens.
                    SliceMapping other = (SliceMapping)obj;
                    if (this != null)
                        if ((SliceMapping)obj != null)
                        {
                            int result;
                            DlsMapping thisDls = this._dls;
                            DlsMapping otherDls = other._dls;
                            result = thisDls.CompareTo(otherDls, comp);
                            // A tie on dls falls through to dcn with the comparer and both
                            // instances.
                            return result != 0 ? result : dcn(comp, this, other, null);
                        }
                        else
                            return 1;
                    else if ((SliceMapping)obj != null)
                        return -1;
                    else
                        return 0;
                }
                /// <summary>
                /// Folds the six field hashes into one int, starting with _pressurization and
                /// ending with _dls. Each step adds a constant, the field's hash and a shifted mix
                /// of the running value. Because the mix uses the running value, the same field
                /// hashes in a different order give a different result.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        // With a starting value of 0, the first step reduces to the constant plus
                        // the _pressurization hash, since (0 << 6) + (0 >> 2) is 0.
                        int hash = 0;
                        // Example of the mix: if the running hash were 4, then (4 << 6) + (4 >> 2)
                        // = 256 + 1 = 257. That value is added to the constant and the next
                        // field's hash.
                        hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<PressurizationMapping>>(comp, this._pressurization) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<HplcConnectMapping>>(comp, this._hplcConnect) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<HplcMapping>>(comp, this._hplc) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<ElsMapping>>(comp, this._els) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<MalsMapping>>(comp, this._mals) + ((hash << 6) + (hash >> 2)));
                        // _dls is hashed through its own GetHashCode(comp) instead of the generic
                        // helper, and the same comparer is passed down to it.
                        hash = -1640531527 + (this._dls.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    else
                        return 0;
                }
                /// <summary>
                /// Delegates to the comparer overload with the F# generic equality comparer, which
                /// keeps the default hash consistent with structural Equals.
                /// </summary>
                public sealed override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }
                /// <summary>
                /// Field-by-field equality with the caller's comparer. The &amp;&amp; chain stops
                /// at the first differing field, with dls checked first.
                /// </summary>
                internal bool Equals(SliceMapping obj, IEqualityComparer comp)
                {
                    if (this != null)
                        if (obj != null)
                        {
                            DlsMapping thisDls = this._dls;
                            DlsMapping otherDls = obj._dls;
                            // Each optional field is compared through the generic helper, so None
                            // against Some is unequal and Some against Some compares the contents
                            // with comp.
                            return thisDls.Equals(otherDls, comp) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<MalsMapping>>(comp, this._mals, obj._mals) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<ElsMapping>>(comp, this._els, obj._els) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<HplcMapping>>(comp, this._hplc, obj._hplc) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<HplcConnectMapping>>(comp, this._hplcConnect, obj._hplcConnect) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<PressurizationMapping>>(comp, this._pressurization, obj._pressurization)))));
                        }
                        else
                            return false;
                    else
                        return obj == null;
                }
                /// <summary>
                /// The as cast gives null for any object that is not a SliceMapping, including null
                /// itself. Such arguments return false without a field comparison.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    SliceMapping other = obj as SliceMapping;
                    return (object)other != null ? Equals(other, comp) : false;
                }
                /// <summary>
                /// Default equality uses the equivalence-relation form of F# generic equality on
                /// the optional fields, under which a NaN inside a nested value equals itself. dls
                /// is compared through its own Equals.
                /// </summary>
                public bool Equals(SliceMapping obj)
                {
                    if (this != null)
                        if (obj != null)
                        {
                            DlsMapping thisDls = this._dls;
                            DlsMapping otherDls = obj._dls;
                            // Evaluation order matches the comparer overload: dls first, then
                            // mals, els, hplc, hplcConnect and pressurization, each only if all
                            // earlier ones matched.
                            return thisDls.Equals(otherDls) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<MalsMapping>>(this._mals, obj._mals) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<ElsMapping>>(this._els, obj._els) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<HplcMapping>>(this._hplc, obj._hplc) && (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<HplcConnectMapping>>(this._hplcConnect, obj._hplcConnect) && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<PressurizationMapping>>(this._pressurization, obj._pressurization)))));
                        }
                        else
                            return false;
                    else
                        return obj == null;
                }
                /// <summary>
                /// Objects of any other type, and null, are never equal to a SliceMapping here.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    SliceMapping other = obj as SliceMapping;
                    return (object)other != null ? Equals(other) : false;
                }
            }
            /// <summary>
            /// Predicate over slice elements that holds the name to look for. It answers true when
            /// an element's name equals it.
            /// </summary>
            [Serializable]
            internal sealed class SliceElementNameMatches : FSharpFunc<DaemonTypes.SliceElement, bool>
            {
                /// <summary>
                /// Captured once at construction and read on every Invoke.
                /// </summary>
                public string name;

                [System.Diagnostics.DebuggerNonUserCode]
                internal SliceElementNameMatches(string name)
                {
                    this.name = name;
                }
                public override bool Invoke(DaemonTypes.SliceElement e)
                {
                    // The static string.Equals is ordinal and case-sensitive. It is true when both
                    // names are null and false when only one is.
                    return string.Equals(e.name, this.name);
                }
            }
            /// <summary>
            /// Stateless two-argument function that builds a SingleValueMapping from a name and an
            /// index, forwarding them to the constructor unchanged.
            /// </summary>
            [Serializable]
            internal sealed class CreateSingleValueMapping : OptimizedClosures.FSharpFunc<string, int, SingleValueMapping>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal CreateSingleValueMapping()
                {
                }
                /// <summary>
                /// Being an OptimizedClosures two-argument function, it can be invoked with both
                /// arguments at once instead of through an intermediate closure.
                /// </summary>
                public override SingleValueMapping Invoke(string name, int index)
                {
                    return new SingleValueMapping(name, index);
                }
                /// <summary>
                /// One shared instance is enough because the function holds no state.
                /// </summary>
                internal static readonly CreateSingleValueMapping Instance = new CreateSingleValueMapping();
            }
            /// <summary>
            /// Two-argument factory like CreateSingleValueMapping, but every mapping it builds
            /// carries the daemon captured at construction.
            /// </summary>
            [Serializable]
            internal sealed class CreateSingleValueMappingWithDaemon : OptimizedClosures.FSharpFunc<string, int, SingleValueMappingWithDaemon>
            {
                /// <summary>
                /// Fixed per instance, so all mappings built by one instance share this daemon.
                /// </summary>
                public DaemonTypes.DaemonType daemon;

                [System.Diagnostics.DebuggerNonUserCode]
                internal CreateSingleValueMappingWithDaemon(DaemonTypes.DaemonType daemon)
                {
                    this.daemon = daemon;
                }
                public override SingleValueMappingWithDaemon Invoke(string name, int index)
                {
                    // The captured daemon comes first in the constructor call, followed by the
                    // name and index as received.
                    return new SingleValueMappingWithDaemon(this.daemon, name, index);
                }
            }
            /// <summary>
            /// Wraps an optional mapping in Ok without looking at it, so None also becomes Ok(None)
            /// rather than an error.
            /// </summary>
            [Serializable]
            internal sealed class WrapOk : FSharpFunc<FSharpOption<SingleValueMapping>, FSharpResult<FSharpOption<SingleValueMapping>, string>>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal WrapOk()
                {
                }
                public override FSharpResult<FSharpOption<SingleValueMapping>, string> Invoke(FSharpOption<SingleValueMapping> arg0)
                {
                    return FSharpResult<FSharpOption<SingleValueMapping>, string>.NewOk(arg0);
                }
                /// <summary>
                /// Stateless, so a single shared instance serves every call.
                /// </summary>
                internal static readonly WrapOk Instance = new WrapOk();
            }
            /// <summary>
            /// Handler that maps an error message to a result fixed at construction. Its output
            /// type matches WrapOk's, so the two can serve as the success and error handlers of one
            /// Result.
            /// </summary>
            [Serializable]
            internal sealed class ConstIfError : FSharpFunc<string, FSharpResult<FSharpOption<SingleValueMapping>, string>>
            {
                /// <summary>
                /// The result returned for every error. It may itself be Ok or Error.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                public FSharpResult<FSharpOption<SingleValueMapping>, string> ifError;

                [System.Diagnostics.DebuggerNonUserCode]
                internal ConstIfError(FSharpResult<FSharpOption<SingleValueMapping>, string> ifError)
                {
                    this.ifError = ifError;
                }
                /// <summary>
                /// The message is deliberately unused, so it is lost at this point. Log it
                /// before this handler if it matters.
                /// </summary>
                public override FSharpResult<FSharpOption<SingleValueMapping>, string> Invoke(string message)
                {
                    // Returns the same stored result on every call, whatever message arrives.
                    return this.ifError;
                }
            }
            [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
            internal static partial class DlsMultiDaemonMapping
            {
                [Serializable]
                [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.RecordType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
                internal sealed partial class DlsSliceMapping : IEquatable<DlsSliceMapping>, System.Collections.IStructuralEquatable, IComparable<DlsSliceMapping>, IComparable, System.Collections.IStructuralComparable
                {
                    /// <summary>
                    /// Backs targetDataFrequency, a plain double with no range check here.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly double dhm;

                    /// <summary>
                    /// Backs dlsDaemon, the daemon this slice mapping is for.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly DaemonTypes.DaemonType dhn;

                    /// <summary>
                    /// The next four fields are plain mappings without a daemon and are always
                    /// present: integrationTime, acf, acfFlags and dlsIntensity.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly SingleValueMapping dho;

                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly MultiValueMapping dhp;

                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly SingleValueMapping dhq;

                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly SingleValueMapping dhr;

                    /// <summary>
                    /// Backs temperature, a required mapping that carries its own daemon.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly SingleValueMappingWithDaemon dhs;

                    /// <summary>
                    /// Optional daemon-carrying mappings: None means the slice has no such value.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly FSharpOption<SingleValueMappingWithDaemon> dht;

                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly FSharpOption<SingleValueMappingWithDaemon> dhu;

                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly FSharpOption<SingleValueMappingWithDaemon> dhv;

                    /// <summary>
                    /// Backs n2Pressure, required like temperature, unlike the optional fields
                    /// around it.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly SingleValueMappingWithDaemon dhw;

                    /// <summary>
                    /// Backs sls, an optional aia over three daemon-carrying mappings. The whole
                    /// group is either present or None.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly FSharpOption<aia<SingleValueMappingWithDaemon, SingleValueMappingWithDaemon, SingleValueMappingWithDaemon>> dhx;

                    /// <summary>
                    /// Backs fanSpeed, the only optional multi-value mapping that carries a daemon.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly FSharpOption<MultiValueMappingWithDaemon> dhy;

                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly FSharpOption<SingleValueMappingWithDaemon> dhz;

                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly FSharpOption<SingleValueMappingWithDaemon> dia;

                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    internal readonly FSharpOption<SingleValueMappingWithDaemon> dib;

                    /// <summary>
                    /// Read-only accessors numbered 0 to 14 in field order, from
                    /// targetDataFrequency through eFieldCurrent. Each returns its backing field
                    /// directly.
                    /// </summary>
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
                    internal double targetDataFrequency { [System.Diagnostics.DebuggerNonUserCode] get { return this.dhm; } }
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
                    internal DaemonTypes.DaemonType dlsDaemon { [System.Diagnostics.DebuggerNonUserCode] get { return this.dhn; } }
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
                    internal SingleValueMapping integrationTime { [System.Diagnostics.DebuggerNonUserCode] get { return this.dho; } }
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
                    internal MultiValueMapping acf { [System.Diagnostics.DebuggerNonUserCode] get { return this.dhp; } }
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
                    internal SingleValueMapping acfFlags { [System.Diagnostics.DebuggerNonUserCode] get { return this.dhq; } }
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
                    internal SingleValueMapping dlsIntensity { [System.Diagnostics.DebuggerNonUserCode] get { return this.dhr; } }
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
                    internal SingleValueMappingWithDaemon temperature { [System.Diagnostics.DebuggerNonUserCode] get { return this.dhs; } }
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
                    internal FSharpOption<SingleValueMappingWithDaemon> systemTemperature { [System.Diagnostics.DebuggerNonUserCode] get { return this.dht; } }
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
                    internal FSharpOption<SingleValueMappingWithDaemon> benchTemperature { [System.Diagnostics.DebuggerNonUserCode] get { return this.dhu; } }
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
                    internal FSharpOption<SingleValueMappingWithDaemon> palsAmplitude { [System.Diagnostics.DebuggerNonUserCode] get { return this.dhv; } }
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
                    internal SingleValueMappingWithDaemon n2Pressure { [System.Diagnostics.DebuggerNonUserCode] get { return this.dhw; } }
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
                    internal FSharpOption<aia<SingleValueMappingWithDaemon, SingleValueMappingWithDaemon, SingleValueMappingWithDaemon>> sls { [System.Diagnostics.DebuggerNonUserCode] get { return this.dhx; } }
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
                    internal FSharpOption<MultiValueMappingWithDaemon> fanSpeed { [System.Diagnostics.DebuggerNonUserCode] get { return this.dhy; } }
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
                    internal FSharpOption<SingleValueMappingWithDaemon> laserDriveCurrent { [System.Diagnostics.DebuggerNonUserCode] get { return this.dhz; } }
                    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 14)]
                    internal FSharpOption<SingleValueMappingWithDaemon> eFieldCurrent { [System.Diagnostics.DebuggerNonUserCode] get { return this.dia; } }
                }
            }
        }
    }
}
