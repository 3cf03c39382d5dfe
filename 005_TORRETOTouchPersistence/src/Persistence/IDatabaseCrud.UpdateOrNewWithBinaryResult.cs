/*
 * Defines two result types for persistence writes, each an abstract base whose cases are nested
 * subclasses told apart by an integer Tag. UpdateOrNewWithBinaryResult has three cases: a success
 * carrying a wasNew flag, a payload-free empty-id case, and a case wrapping an Exception. The
 * UpdateMultiplesWithBinaryResult part adds a payload-free success, an incomplete update carrying
 * an int, and its own exception case. Equality and hashing check the Tag first and then the case's
 * payload. The debugger shows each case through a proxy class and a display string built with
 * FSharp.Core printf formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
namespace TORRETO.TouchPersistence.Persistence{
public static partial class IDatabaseCrud {
public abstract partial class UpdateMultiplesWithBinaryResult<Type,Id>: IEquatable<UpdateMultiplesWithBinaryResult<Type,Id>>, IStructuralEquatable {
/// <summary>
/// Two values are equal only when their Tags match and the payloads match: the int item for
/// IncompleteUpdate, or the exceptions under F# generic equality for UnknownError. Any other case
/// has no payload, so matching tags are enough. A null argument returns false. The casts of obj
/// rely on the tag check running first, so both sides are known to be the same case class.
/// </summary>
public bool Equals(UpdateMultiplesWithBinaryResult<Type,Id> obj) =>
 obj is null ? false :
 this.Tag == obj.Tag ? (this is IncompleteUpdate ? ((IncompleteUpdate)this).item == ((IncompleteUpdate)obj).item : this is UnknownError ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(((UnknownError)this).item, ((UnknownError)obj).item) : true) : false;
/// <summary>
/// An argument of any other type becomes null through as, so it compares unequal instead of
/// throwing.
/// </summary>
public sealed override bool Equals(object obj) => this.Equals(obj as UpdateMultiplesWithBinaryResult<Type,Id>);
/// <summary>
/// Success case with no fields, so any two instances are equal once their tags match.
/// </summary>
[Serializable]
[SpecialName]
[DebuggerTypeProxy(typeof(UpdateMultiplesWithBinaryResult<,>.SuccessDebugView))]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
internal class _Success: UpdateMultiplesWithBinaryResult<Type,Id> {
[DebuggerNonUserCode]
internal _Success() : base() {}
}
[Serializable]
[SpecialName]
[DebuggerTypeProxy(typeof(UpdateMultiplesWithBinaryResult<,>.IncompleteUpdateDebugView))]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public class IncompleteUpdate: UpdateMultiplesWithBinaryResult<Type,Id> {
/// <summary>
/// Hidden from the debugger's field list; it is shown through Item on the case and on its debug
/// view.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal readonly int item;
[DebuggerNonUserCode]
internal IncompleteUpdate(int item) : base() {
this.item = item;
}
[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
[DebuggerNonUserCode]
public int Item {
[DebuggerNonUserCode]
get {
return this.item;
}
}
}
[Serializable]
[SpecialName]
[DebuggerTypeProxy(typeof(UpdateMultiplesWithBinaryResult<,>.UnknownErrorDebugView))]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public class UnknownError: UpdateMultiplesWithBinaryResult<Type,Id> {
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal readonly Exception item;
[DebuggerNonUserCode]
internal UnknownError(Exception item) : base() {
this.item = item;
}
[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
[DebuggerNonUserCode]
public Exception Item {
[DebuggerNonUserCode]
get {
return this.item;
}
}
}
/// <summary>
/// The DebuggerTypeProxy attributes on the cases point to these views. Each view wraps the case
/// passed in and exposes its payload through a public getter. The Success view has no payload, so
/// it exposes nothing more.
/// </summary>
[SpecialName]
internal class SuccessDebugView {
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal UpdateMultiplesWithBinaryResult<Type,Id>._Success _obj;
[DebuggerNonUserCode]
public SuccessDebugView(UpdateMultiplesWithBinaryResult<Type,Id>._Success obj) : base() {
this._obj = obj;
}
}
[SpecialName]
internal class IncompleteUpdateDebugView {
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal UpdateMultiplesWithBinaryResult<Type,Id>.IncompleteUpdate _obj;
[DebuggerNonUserCode]
public IncompleteUpdateDebugView(UpdateMultiplesWithBinaryResult<Type,Id>.IncompleteUpdate obj) : base() {
this._obj = obj;
}
[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
[DebuggerNonUserCode]
public int Item {
[DebuggerNonUserCode]
get {
return this._obj.item;
}
}
}
[SpecialName]
internal class UnknownErrorDebugView {
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal UpdateMultiplesWithBinaryResult<Type,Id>.UnknownError _obj;
[DebuggerNonUserCode]
public UnknownErrorDebugView(UpdateMultiplesWithBinaryResult<Type,Id>.UnknownError obj) : base() {
this._obj = obj;
}
[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
[DebuggerNonUserCode]
public Exception Item {
[DebuggerNonUserCode]
get {
return this._obj.item;
}
}
}
}
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract partial class UpdateOrNewWithBinaryResult<Type,Id>: IEquatable<UpdateOrNewWithBinaryResult<Type,Id>>, IStructuralEquatable {
/// <summary>
/// One instance per closed generic type, since each Type and Id pair gets its own static field.
/// EmptyId returns that instance on every call.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal static readonly UpdateOrNewWithBinaryResult<Type,Id> _unique_EmptyId = new UpdateOrNewWithBinaryResult<Type,Id>._EmptyId();
[DebuggerNonUserCode]
internal UpdateOrNewWithBinaryResult() : base() {
}
/// <summary>
/// Stores the flag unchanged; callers read it back through wasNew on the Success case.
/// </summary>
[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
public static UpdateOrNewWithBinaryResult<Type,Id> NewSuccess(bool _wasNew) {
return new UpdateOrNewWithBinaryResult<Type,Id>.Success(_wasNew);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsSuccess {
[DebuggerNonUserCode]
get {
return this is UpdateOrNewWithBinaryResult<Type,Id>.Success;
}
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public static UpdateOrNewWithBinaryResult<Type,Id> EmptyId {
[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
get {
return UpdateOrNewWithBinaryResult<Type,Id>._unique_EmptyId;
}
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsEmptyId {
[DebuggerNonUserCode]
get {
return this is UpdateOrNewWithBinaryResult<Type,Id>._EmptyId;
}
}
/// <summary>
/// No null check is made here, so a null item still yields an UnknownError.
/// </summary>
[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
public static UpdateOrNewWithBinaryResult<Type,Id> NewUnknownError(Exception item) {
return new UpdateOrNewWithBinaryResult<Type,Id>.UnknownError(item);
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public bool IsUnknownError {
[DebuggerNonUserCode]
get {
return this is UpdateOrNewWithBinaryResult<Type,Id>.UnknownError;
}
}
[DebuggerNonUserCode]
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
public int Tag {
[DebuggerNonUserCode]
get {
int tag;
UpdateOrNewWithBinaryResult<Type,Id> current = this;
if (current is UpdateOrNewWithBinaryResult<Type,Id>.UnknownError) {
tag = 2;
}
else if (current is UpdateOrNewWithBinaryResult<Type,Id>._EmptyId) {
tag = 1;
}
else {
tag = 0;
}
return tag;
}
}
[SpecialName]
[DebuggerNonUserCode]
internal object __DebugDisplay() {
// Uses its own format string, "%+0.8A", rather than ToString's "%+A", so debugger text can differ
// from ToString output.
return PrintFormatToString<FSharpFunc<UpdateOrNewWithBinaryResult<Type,Id>,string>>(new PrintfFormat<FSharpFunc<UpdateOrNewWithBinaryResult<Type,Id>,string>,Unit,string,string,string>("%+0.8A")).Invoke(this);
}
/// <summary>
/// The text comes from FSharp.Core's structured printing of the case and its fields, not from
/// per-case overrides.
/// </summary>
public override string ToString() {
return PrintFormatToString<FSharpFunc<UpdateOrNewWithBinaryResult<Type,Id>,string>>(new PrintfFormat<FSharpFunc<UpdateOrNewWithBinaryResult<Type,Id>,string>,Unit,string,string,UpdateOrNewWithBinaryResult<Type,Id>>("%+A")).Invoke(this);
}
/// <summary>
/// Each hash adds the case's payload to the seed -1640531527. For Success, wasNew true gives
/// -1640531526 and false gives -1640531527. UnknownError adds the comparer's hash of the exception
/// plus 128, from (2 &lt;&lt; 6) + (2 &gt;&gt; 2). EmptyId falls back to its Tag, 1. The sums wrap
/// silently in C#'s default unchecked context.
/// </summary>
public int GetHashCode(IEqualityComparer comp) =>
this is UpdateOrNewWithBinaryResult<Type,Id>.Success i ? -1640531527 + ((i._wasNew ? 1 : 0) + ((0 << 6) + (0 >> 2))) : this is UpdateOrNewWithBinaryResult<Type,Id>.UnknownError k ? -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, k.item) + ((2 << 6) + (2 >> 2))) : this.Tag;
/// <summary>
/// Passes the default generic comparer, so this hash matches the comparer overload when that
/// comparer is used.
/// </summary>
public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
/// <summary>
/// A non-union argument, including null, fails the pattern test and returns false. Otherwise the
/// tags must match, and then wasNew for Success or the supplied comparer for UnknownError's
/// exceptions.
/// </summary>
public bool Equals(object obj, IEqualityComparer comp) => obj is UpdateOrNewWithBinaryResult<Type,Id> other && this.Tag == other.Tag && (this is UpdateOrNewWithBinaryResult<Type,Id>.Success ? ((UpdateOrNewWithBinaryResult<Type,Id>.Success)this)._wasNew == ((UpdateOrNewWithBinaryResult<Type,Id>.Success)other)._wasNew : this is UpdateOrNewWithBinaryResult<Type,Id>.UnknownError ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, ((UpdateOrNewWithBinaryResult<Type,Id>.UnknownError)this).item, ((UpdateOrNewWithBinaryResult<Type,Id>.UnknownError)other).item) : true);
/// <summary>
/// Follows the same tag-then-payload order as the overload above, but compares exceptions with F#
/// generic equality instead of a supplied comparer. Results can therefore differ when a custom
/// comparer treats exceptions differently.
/// </summary>
public bool Equals(UpdateOrNewWithBinaryResult<Type,Id> obj) => obj is not null && this.Tag == obj.Tag && (this is UpdateOrNewWithBinaryResult<Type,Id>.Success ? ((UpdateOrNewWithBinaryResult<Type,Id>.Success)this)._wasNew == ((UpdateOrNewWithBinaryResult<Type,Id>.Success)obj)._wasNew : this is UpdateOrNewWithBinaryResult<Type,Id>.UnknownError ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(((UpdateOrNewWithBinaryResult<Type,Id>.UnknownError)this).item, ((UpdateOrNewWithBinaryResult<Type,Id>.UnknownError)obj).item) : true);
public sealed override bool Equals(object obj) => this.Equals(obj as UpdateOrNewWithBinaryResult<Type,Id>);
[Serializable]
[SpecialName]
[DebuggerTypeProxy(typeof(UpdateOrNewWithBinaryResult<,>.SuccessDebugView))]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public class Success: UpdateOrNewWithBinaryResult<Type,Id> {
/// <summary>
/// Exposed read-only through wasNew, which is marked as field 0 of case 0.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal readonly bool _wasNew;
[DebuggerNonUserCode]
internal Success(bool _wasNew) : base() {
this._wasNew = _wasNew;
}
[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
[DebuggerNonUserCode]
public bool wasNew {
[DebuggerNonUserCode]
get {
return this._wasNew;
}
}
}
[Serializable]
[SpecialName]
[DebuggerTypeProxy(typeof(UpdateOrNewWithBinaryResult<,>.EmptyIdDebugView))]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
internal class _EmptyId: UpdateOrNewWithBinaryResult<Type,Id> {
[DebuggerNonUserCode]
internal _EmptyId() : base() {
}
}
/// <summary>
/// This UnknownError is a separate class from the one nested in UpdateMultiplesWithBinaryResult,
/// despite the shared name. Equality tests the argument against this union's own type, so values of
/// the two types never compare equal.
/// </summary>
[Serializable]
[SpecialName]
[DebuggerTypeProxy(typeof(UpdateOrNewWithBinaryResult<,>.eg))]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public class UnknownError: UpdateOrNewWithBinaryResult<Type,Id> {
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal readonly Exception item;
[DebuggerNonUserCode]
internal UnknownError(Exception item) : base() {
this.item = item;
}
[CompilationMapping(SourceConstructFlags.Field, 2, 0)]
[DebuggerNonUserCode]
public Exception Item {
[DebuggerNonUserCode]
get {
return this.item;
}
}
}
/// <summary>
/// Lets the debugger show the Success case's flag through wasNew, since the raw _wasNew field is
/// hidden.
/// </summary>
[SpecialName]
internal class SuccessDebugView {
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal UpdateOrNewWithBinaryResult<Type,Id>.Success _obj;
[DebuggerNonUserCode]
public SuccessDebugView(UpdateOrNewWithBinaryResult<Type,Id>.Success obj) : base() {
this._obj = obj;
}
[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
[DebuggerNonUserCode]
public bool wasNew {
[DebuggerNonUserCode]
get {
return this._obj._wasNew;
}
}
}
[SpecialName]
internal class EmptyIdDebugView {
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal UpdateOrNewWithBinaryResult<Type,Id>._EmptyId _obj;
[DebuggerNonUserCode]
public EmptyIdDebugView(UpdateOrNewWithBinaryResult<Type,Id>._EmptyId obj) : base() {
this._obj = obj;
}
}
[SpecialName]
internal partial class eg {
/// <summary>
/// eg is the proxy named by UnknownError's DebuggerTypeProxy, and this field holds the case handed
/// to its constructor.
/// </summary>
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
internal UpdateOrNewWithBinaryResult<Type,Id>.UnknownError _obj;
[DebuggerNonUserCode]
public eg(UpdateOrNewWithBinaryResult<Type,Id>.UnknownError obj) : base() {
this._obj = obj;
}
}
}
}
}
