/*
 * Defines an F# style tagged union of analytics store responses with three cases: an enabled flag,
 * a list of heatmap coordinates, and an array of user-flow branches. Each case is a nested
 * subclass built only through the static New* factories, and Tag numbers them 0, 1 and 2.
 * Equality, hashing and ordering are structural: they compare the case numbers first and look at
 * payloads only when the cases match. The nested aey, aez and afa classes are debugger views that
 * wrap one request message case each and read its private fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway{
  public static partial class Shared{
    public abstract partial class AnalyticsStoreRequestMsg : IEquatable<AnalyticsStoreRequestMsg>, IStructuralEquatable, IComparable<AnalyticsStoreRequestMsg>, IComparable, IStructuralComparable{
      [global::System.Runtime.CompilerServices.SpecialName]
      internal partial class RecordClickProxy{
        /// <summary>
        /// The mapping arguments are the case index and the field position, so this is the third
        /// field of request case 0.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool mobile{
          [global::System.Diagnostics.DebuggerNonUserCode]
          get{
{ return _obj._mobile; }
}
}
}
      /// <summary>
      /// Debugger view of a RecordPageChange request; it keeps the wrapped message and reads its
      /// fields on each property access, so the view always shows the message's current state.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class aey{
        /// <summary>
        /// Hidden from the debugger so that only the named properties below appear in the view.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AnalyticsStoreRequestMsg.RecordPageChange _obj;
        /// <summary>
        /// Stores the reference it is given; the view holds no values of its own.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        public aey(AnalyticsStoreRequestMsg.RecordPageChange obj){
{ _obj=obj; }
}
        /// <summary>
        /// Case 1, field 0 of the request union: the page the change starts from.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::TORRETO.FablePoc.WebGateway.Shared.Page from{
          [global::System.Diagnostics.DebuggerNonUserCode]
          get{
{ return _obj._from; }
}
}
        /// <summary>
        /// Field 1 of case 1: the page the change goes to.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::TORRETO.FablePoc.WebGateway.Shared.Page to{
          [global::System.Diagnostics.DebuggerNonUserCode]
          get{
{ return _obj._to; }
}
}
        /// <summary>
        /// Field 2 of case 1, the last field of this case.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool mobile{
          [global::System.Diagnostics.DebuggerNonUserCode]
          get{
{ return _obj._mobile; }
}
}
}
      /// <summary>
      /// Debugger view of a GetHeatmap request, exposing its page, mobile flag and client id in
      /// field order.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class aez{
        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AnalyticsStoreRequestMsg.GetHeatmap _obj;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public aez(AnalyticsStoreRequestMsg.GetHeatmap obj){
{ _obj=obj; }
}
        /// <summary>
        /// Field 0 of request case 2.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::TORRETO.FablePoc.WebGateway.Shared.Page page{
          [global::System.Diagnostics.DebuggerNonUserCode]
          get{
{ return _obj._page; }
}
}
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool mobile{
          [global::System.Diagnostics.DebuggerNonUserCode]
          get{
{ return _obj._mobile; }
}
}
        /// <summary>
        /// Field 2 of request case 2; it is returned exactly as stored in the message.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 2)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int clientId{
          [global::System.Diagnostics.DebuggerNonUserCode]
          get{
{ return _obj._clientId; }
}
}
}
      /// <summary>
      /// Debugger view of a GetUserFlow request, which has no page field, only the mobile flag and
      /// client id.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class afa{
        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal AnalyticsStoreRequestMsg.GetUserFlow _obj;
        [global::System.Diagnostics.DebuggerNonUserCode]
        public afa(AnalyticsStoreRequestMsg.GetUserFlow obj){
{ _obj=obj; }
}
        /// <summary>
        /// Field 0 of request case 3.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool mobile{
          [global::System.Diagnostics.DebuggerNonUserCode]
          get{
{ return _obj._mobile; }
}
}
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 1)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public int clientId{
          [global::System.Diagnostics.DebuggerNonUserCode]
          get{
{ return _obj._clientId; }
}
}
}
}
    [Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public abstract partial class AnalyticsStoreResponseMsg : IEquatable<AnalyticsStoreResponseMsg>, IStructuralEquatable, IComparable<AnalyticsStoreResponseMsg>, IComparable, IStructuralComparable{
      /// <summary>
      /// Internal so that no type outside the assembly can add a case; the three New* factories are
      /// the public way to create values.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal AnalyticsStoreResponseMsg(){
{}
}
      /// <summary>
      /// Case 0, holding a single bool; its Tag is 0.
      /// </summary>
      [Serializable]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(afb))]
      [global::System.Runtime.CompilerServices.SpecialName]
      public class AnalyticsEnabled : AnalyticsStoreResponseMsg{
        /// <summary>
        /// Read-only, so an instance's payload, and therefore its hash and equality, cannot change
        /// after construction.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly bool item;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal AnalyticsEnabled(bool item){
{ this.item=item; }
}
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public bool Item{
          [global::System.Diagnostics.DebuggerNonUserCode]
          get{
{ return item; }
}
}
}
      /// <summary>
      /// Case 1, holding an immutable F# list of coordinates; its Tag is 1.
      /// </summary>
      [Serializable]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(afc))]
      [global::System.Runtime.CompilerServices.SpecialName]
      public class Heatmap : AnalyticsStoreResponseMsg{
        [System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly FSharpList<global::TORRETO.FablePoc.WebGateway.Shared.HeatmapCoordinate> item;
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal Heatmap(FSharpList<global::TORRETO.FablePoc.WebGateway.Shared.HeatmapCoordinate> item){
{ this.item=item; }
}
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public FSharpList<global::TORRETO.FablePoc.WebGateway.Shared.HeatmapCoordinate> Item{
          [global::System.Diagnostics.DebuggerNonUserCode]
          get{
{ return item; }
}
}
}
      /// <summary>
      /// Returns the base type, so callers match on Tag or the Is* properties rather than on the
      /// concrete subclass.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
      public static AnalyticsStoreResponseMsg NewAnalyticsEnabled(bool item){
{ return new AnalyticsEnabled(item); }
}
      /// <summary>
      /// Plain type test, the same check that Tag and the comparison methods perform.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsAnalyticsEnabled{
        [global::System.Diagnostics.DebuggerNonUserCode]
        get{
{ return this is AnalyticsEnabled; }
}
}
      /// <summary>
      /// Wraps the list as given; an empty list is a valid payload and yields a Heatmap with no
      /// coordinates.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
      public static AnalyticsStoreResponseMsg NewHeatmap(FSharpList<global::TORRETO.FablePoc.WebGateway.Shared.HeatmapCoordinate> item){
{ return new Heatmap(item); }
}
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsHeatmap{
        [global::System.Diagnostics.DebuggerNonUserCode]
        get{
{ return this is Heatmap; }
}
}
      /// <summary>
      /// Builds case 2 from an array; equality and hashing later treat the array's elements
      /// structurally, not by reference.
      /// </summary>
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
      public static AnalyticsStoreResponseMsg NewUserFlow(global::TORRETO.FablePoc.WebGateway.Shared.SankeyBranch[] item){
{ return new UserFlow(item); }
}
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool IsUserFlow{
        [global::System.Diagnostics.DebuggerNonUserCode]
        get{
{ return this is UserFlow; }
}
}
      /// <summary>
      /// Derived by elimination: anything that is neither UserFlow nor Heatmap counts as 0. The
      /// comparison, equality and hash methods repeat this same test inline, so adding a case means
      /// updating all of them together.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      [global::System.Diagnostics.DebuggerNonUserCode]
      public int Tag{
        [global::System.Diagnostics.DebuggerNonUserCode]
        get{
{ return (this is UserFlow)? (2) : ((this is Heatmap)? (1) : (0)); }
}
}
      /// <summary>
      /// Target of the DebuggerDisplay attribute on the type and its cases; it formats the value
      /// with the F# structured printer.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCode]
      [global::System.Runtime.CompilerServices.SpecialName]
      internal object __DebugDisplay(){
{ return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AnalyticsStoreResponseMsg, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<AnalyticsStoreResponseMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this); }
}
      /// <summary>
      /// Uses the same structured printer as the debugger display, with a different format string.
      /// </summary>
      public override string ToString(){
{ return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AnalyticsStoreResponseMsg, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<AnalyticsStoreResponseMsg, string>, Unit, string, string, AnalyticsStoreResponseMsg>("%+A")).Invoke(this); }
}
      /// <summary>
      /// Orders first by case number and then by payload; a null argument sorts before any
      /// instance, giving 1.
      /// </summary>
      public int CompareTo(AnalyticsStoreResponseMsg obj){
{ if(this!=null){
{ if(((object)obj)!=null){
{ var tag = (this is UserFlow)? (2) : ((this is Heatmap)? (1) : (0)); var tag2 = (obj is UserFlow)? (2) : ((obj is Heatmap)? (1) : (0));
  // Payloads are compared only when both values are the same case, so the casts below cannot fail.
  if(tag==tag2){
    if(this is Heatmap){
      // F# lists compare element by element using the generic comparer.
      return ((Heatmap)this).item.CompareTo((object)((Heatmap)obj).item, LanguagePrimitives.GenericComparer);
    }
    if(this is UserFlow){
      // Arrays are compared structurally with the generic comparer rather than by reference.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::TORRETO.FablePoc.WebGateway.Shared.SankeyBranch[]>(LanguagePrimitives.GenericComparer, ((UserFlow)this).item, ((UserFlow)obj).item);
    }
    // Maps false to 0 and true to 1, so true versus false gives 1 and equal flags give 0.
    return (((AnalyticsEnabled)this).item? 1 : 0) - (((AnalyticsEnabled)obj).item? 1 : 0);
  }
  // Different cases order by case number: Heatmap against UserFlow gives 1 - 2 = -1.
  return tag - tag2; }
}
{ return 1; }
}
}
{ return (((object)obj)!=null)? (-1) : (0); }
}
}
      /// <summary>
      /// Direct cast: a non-null argument of another type throws instead of returning a result.
      /// </summary>
      public int CompareTo(object obj){
{ return CompareTo((AnalyticsStoreResponseMsg) obj); }
}
      /// <summary>
      /// Same ordering as the typed overload, but payloads are compared with the supplied comparer;
      /// a non-null argument of another type makes the cast throw.
      /// </summary>
      public int CompareTo(object obj, IComparer comp){
{ var source = (AnalyticsStoreResponseMsg) obj; if(this!=null){
{ if(((object)source)!=null){
{ var tag = (this is UserFlow)? (2) : ((this is Heatmap)? (1) : (0)); var tag2 = (source is UserFlow)? (2) : ((source is Heatmap)? (1) : (0));
  if(tag==tag2){
    if(this is Heatmap){
      return ((Heatmap)this).item.CompareTo((object)((Heatmap)source).item, comp);
    }
    if(this is UserFlow){
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::TORRETO.FablePoc.WebGateway.Shared.SankeyBranch[]>(comp, ((UserFlow)this).item, ((UserFlow)source).item);
    }
    return (((AnalyticsEnabled)this).item? 1 : 0) - (((AnalyticsEnabled)source).item? 1 : 0);
  }
  return tag - tag2; }
}
{ return 1; }
}
}
{ return (((object)source)!=null)? (-1) : (0); }
}
}
      /// <summary>
      /// Mixes the case number into the payload hash, so the same payload under different cases
      /// hashes differently.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp){
{ if(this!=null){
{ int hash;
  if(this is Heatmap){
    // For case 1, (1 << 6) + (1 >> 2) adds 64 to the list hash.
    hash = 1;
    return -1640531527 + (((Heatmap)this).item.GetHashCode(comp) + ((hash<<6) + (hash>>2)));
  }
  if(this is UserFlow){
    // For case 2 the added term is (2 << 6) + (2 >> 2) = 128.
    hash = 2;
    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::TORRETO.FablePoc.WebGateway.Shared.SankeyBranch[]>(comp, ((UserFlow)this).item) + ((hash<<6) + (hash>>2)));
  }
  // For case 0 the added term is 0, so AnalyticsEnabled(true) hashes to -1640531527 + 1 =
  // -1640531526.
  hash = 0;
  return -1640531527 + ((((AnalyticsEnabled)this).item? 1 : 0) + ((hash<<6) + (hash>>2))); }
}
{ return 0; }
}
}
      /// <summary>
      /// Sealed, so cases cannot diverge from Equals; uses the generic comparer, which matches the
      /// structural Equals below.
      /// </summary>
      public sealed override int GetHashCode(){
{ return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
}
      /// <summary>
      /// An argument that is not a response message fails the as-cast and yields false rather than
      /// throwing.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp){
{ if(this!=null){
{ var source = (obj as AnalyticsStoreResponseMsg); if(source!=null){
{ var tag = (this is UserFlow)? (2) : ((this is Heatmap)? (1) : (0)); var tag2 = (source is UserFlow)? (2) : ((source is Heatmap)? (1) : (0));
  if(tag==tag2){
    if(this is Heatmap){
      // List equality with the supplied comparer applied to each coordinate.
      return ((Heatmap)this).item.Equals((object)((Heatmap)source).item, comp);
    }
    if(this is UserFlow){
      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::TORRETO.FablePoc.WebGateway.Shared.SankeyBranch[]>(comp, ((UserFlow)this).item, ((UserFlow)source).item);
    }
    return ((AnalyticsEnabled)this).item==((AnalyticsEnabled)source).item;
  }
  // Values of different cases are never equal, whatever their payloads.
  return false; }
}
{ return false; }
}
}
{ return obj==null; }
}
}
      /// <summary>
      /// Same shape as the comparer overload, but payloads use F# equivalence-relation equality
      /// instead of a supplied comparer.
      /// </summary>
      public bool Equals(AnalyticsStoreResponseMsg obj){
{ if(this!=null){
{ if(((object)obj)!=null){
{ var tag = (this is UserFlow)? (2) : ((this is Heatmap)? (1) : (0)); var tag2 = (obj is UserFlow)? (2) : ((obj is Heatmap)? (1) : (0));
  if(tag==tag2){
    if(this is Heatmap){
      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<global::TORRETO.FablePoc.WebGateway.Shared.HeatmapCoordinate>>(((Heatmap)this).item, ((Heatmap)obj).item);
    }
    if(this is UserFlow){
      // Arrays are equal when they have equal elements, even if they are distinct array objects.
      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::TORRETO.FablePoc.WebGateway.Shared.SankeyBranch[]>(((UserFlow)this).item, ((UserFlow)obj).item);
    }
    return ((AnalyticsEnabled)this).item==((AnalyticsEnabled)obj).item;
  }
  return false; }
}
{ return false; }
}
}
{ return ((object)obj)==null; }
}
}
      /// <summary>
      /// Sealed so that every case shares this equality; any non-message, including null, gives
      /// false before the typed overload is reached.
      /// </summary>
      public sealed override bool Equals(object obj){
{ var source = (obj as AnalyticsStoreResponseMsg); if(source!=null){
{ return Equals(source); }
}
{ return false; }
}
}
}
}
}
