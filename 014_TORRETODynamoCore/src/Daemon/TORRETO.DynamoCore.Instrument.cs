/*
 * Defines three types nested in DaemonTypes: PressureState, a closed set of four cases (Load,
 * Flush, LeakCheck, Pressurize) each held as one shared instance with an integer tag;
 * CreatedStreams<T>, a pair of a required main value and an optional additional value; and the
 * PumpPowerState enum. Both classes give typed and untyped equality, ordering and structural
 * hashing that agree with each other, which hash-based lookups and sorting rely on. PressureState
 * compares and hashes by tag alone, so case order 0 to 3 is its sort order. CreatedStreams<T>
 * hands field comparison, equality and hashing to FSharp.Core generic helpers, main value first.
 */
namespace TORRETO.DynamoCore.Daemon {
  public static partial class DaemonTypes {
    /// <summary>
    /// A union of four payload-free cases; the constructor is internal and the four static fields
    /// hold the instances, so each case is normally a single object that can also be matched
    /// through Tag or the IsX properties.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]

    public sealed class PressureState : global::System.IEquatable<global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Case number 0 to 3, set once in the constructor; every equality, ordering and hash member
      /// below reads only this field.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// One instance per case, created during type initialization, so Load, Flush, LeakCheck and
      /// Pressurize each always return the same reference and reference-equality shortcuts hit for
      /// matching cases.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState _unique_Load = new global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState(0);
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState _unique_Flush = new global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState(1);
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState _unique_LeakCheck = new global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState(2);
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal static readonly global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState _unique_Pressurize = new global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState(3);
      /// <summary>
      /// Only stores the tag; it does no range check, so an instance built inside this assembly
      /// with a tag outside 0 to 3 would match none of the IsX properties.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState))]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal PressureState(int _tag) {
        this._tag = _tag;
      }
      /// <summary>
      /// Returns the shared Load instance (tag 0) instead of allocating, and the same applies to
      /// Flush, LeakCheck and Pressurize below.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState Load {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        get { return global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState._unique_Load; }
      }
      /// <summary>
      /// Tests the tag, not the reference, so any instance carrying tag 0 counts as Load.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsLoad {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get { return this.Tag == 0; }
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState Flush {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        get { return global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState._unique_Flush; }
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsFlush {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get { return this.Tag == 1; }
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState LeakCheck {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        get { return global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState._unique_LeakCheck; }
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsLeakCheck {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get { return this.Tag == 2; }
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public static global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState Pressurize {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        get { return global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState._unique_Pressurize; }
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public bool IsPressurize {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get { return this.Tag == 3; }
      }
      /// <summary>
      /// Public read of the case number; callers can switch on it, with 0 for Load, 1 for Flush, 2
      /// for LeakCheck and 3 for Pressurize.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public int Tag {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get { return this._tag; }
      }
      /// <summary>
      /// Feeds the DebuggerDisplay attribute on the class, formatting this value with FSharp.Core
      /// printf using the "%+0.8A" pattern.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      internal object __DebugDisplay() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState,string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
      }
      /// <summary>
      /// Formats through FSharp.Core structured printing ("%+A"), so the text is produced by that
      /// library's formatter and not built by hand here.
      /// </summary>
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders by tag, so Load &lt; Flush &lt; LeakCheck &lt; Pressurize; a non-null instance
      /// always sorts after null.
      /// </summary>
      public int CompareTo(global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState obj) {
        if (object.ReferenceEquals(this, obj))
        {
          return 0;
        }
        else
        {
          // Null on the right yields 1, which places every case above null when sorting.
          if (obj is null)
          {
            return 1;
          }
          else
          {
            int tag1 = this._tag;
            int tag2 = obj._tag;
            if (tag1 == tag2)
            {
              return 0;
            }
            else
            {
              // Tags stay within 0 to 3, so the difference stays within -3 to 3 and cannot
              // overflow; for example, Flush compared with Pressurize gives 1 - 3 = -2, a negative
              // result meaning Flush sorts first.
              return tag1 - tag2;
            }
          }
        }
      }
      /// <summary>
      /// The cast throws InvalidCastException for an object of another type; null passes through
      /// and yields 1.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState)obj);
      }
      /// <summary>
      /// Same rules as the typed CompareTo; the supplied comparer is ignored because a bare tag
      /// needs no nested comparison.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState objTyped = (global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState)obj;
        if (object.ReferenceEquals(this, objTyped))
        {
          return 0;
        }
        else
        {
          if (objTyped is null)
          {
            return 1;
          }
          else
          {
            int tag1 = this._tag;
            int tag2 = objTyped._tag;
            if (tag1 == tag2)
            {
              return 0;
            }
            else
            {
              return tag1 - tag2;
            }
          }
        }
      }
      /// <summary>
      /// The tag is the hash, so the four cases hash to 0, 1, 2 and 3, and equal cases always share
      /// a hash.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        return this._tag;
      }
      /// <summary>
      /// Routes through the structural overload with FSharp.Core's generic equality comparer, so
      /// both hash entry points give the same value.
      /// </summary>
      sealed public override int GetHashCode() {
        return ((global::System.Collections.IStructuralEquatable)this).GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// True for the same reference or for equal tags; null gives false. The comparer argument is
      /// unused, as the tag is a plain int.
      /// </summary>
      public bool Equals(global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState obj, global::System.Collections.IEqualityComparer comp) {
        if (object.ReferenceEquals(this, obj))
        {
          return true;
        }
        else
        {
          if (obj is null)
          {
            return false;
          }
          else
          {
            int tag1 = this._tag;
            int tag2 = obj._tag;
            return tag1 == tag2;
          }
        }
      }
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        {
          // A null or an object of another type fails the "as" test and yields false without
          // throwing.
          var tmp = obj as global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState;
          if (tmp != null) {
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState objTyped = (global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState)tmp;
            return this.Equals(objTyped, comp);
          }
          else {
            return false;
          }
        }
      }
      /// <summary>
      /// Maps tags 1, 2 and 3 to themselves and every other tag to 0, so for the four defined cases
      /// Index equals Tag.
      /// </summary>
      public int Index {
        get {
          return ((this.Tag == 1) ? (((int)1)) : ((this.Tag == 2) ? (((int)2)) : ((this.Tag == 3) ? (((int)3)) : (((int)0)))));
        }
      }
      /// <summary>
      /// Typed equality used by IEquatable consumers; it gives the same answers as the comparer
      /// overload above, which keeps Equals consistent with GetHashCode.
      /// </summary>
      public bool Equals(global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState obj) {
        if (object.ReferenceEquals(this, obj))
        {
          return true;
        }
        else
        {
          if (obj is null)
          {
            return false;
          }
          else
          {
            int tag1 = this._tag;
            int tag2 = obj._tag;
            return tag1 == tag2;
          }
        }
      }
      /// <summary>
      /// Untyped entry point; it narrows with "as" and defers to the typed Equals, so mixed-type
      /// comparisons give false.
      /// </summary>
      sealed public override bool Equals(object obj) {
        {
          var tmp = obj as global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState;
          if (tmp != null) {
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState objTyped = (global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState)tmp;
            return this.Equals(objTyped);
          }
          else {
            return false;
          }
        }
      }
    }

    /// <summary>
    /// A record of a required main value and an optional additional one; equality, ordering and
    /// hashing cover both fields, main value first.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    [global::System.Serializable]
    public sealed class CreatedStreams<T> : global::System.IEquatable<global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T>>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T>>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      /// <summary>
      /// Backing field for mainStream; it is not readonly, so code inside this assembly could
      /// change it after construction, which would alter its hash.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal T _mainStream;
      /// <summary>
      /// FSharpOption&lt;T&gt;: None means no additional value was created, Some holds it.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal global::Microsoft.FSharp.Core.FSharpOption<T> _additionalStream;
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public T mainStream {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get { return this._mainStream; }
      }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public global::Microsoft.FSharp.Core.FSharpOption<T> additionalStream {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        get { return this._additionalStream; }
      }
      /// <summary>
      /// Stores both arguments exactly as given; nothing is checked or copied, so mainStream may be
      /// null when T is a reference type.
      /// </summary>
      public CreatedStreams(T mainStream, global::Microsoft.FSharp.Core.FSharpOption<T> additionalStream) {
        this._mainStream = mainStream;
        this._additionalStream = additionalStream;
      }
      /// <summary>
      /// Uses FSharp.Core structured printing, so both fields, including the option, appear in the
      /// text.
      /// </summary>
      public override string ToString() {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T>,string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T>,string>,global::Microsoft.FSharp.Core.Unit,string,string,global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T>>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Lexicographic order: mainStream decides unless the two are equal, and only then is
      /// additionalStream compared.
      /// </summary>
      public int CompareTo(global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T> obj) {
        if (object.ReferenceEquals(this, obj))
        {
          return 0;
        }
        else
        {
          if (obj is null)
          {
            return 1;
          }
          else
          {
            // Uses FSharp.Core's default generic comparer, so T must support that library's
            // comparison at run time or the call throws.
            int num = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this._mainStream, obj._mainStream);
            if (num < 0)
            {
              return num;
            }
            else
            {
              if (num > 0)
              {
                return num;
              }
              else
              {
                // Ordering of the options falls to FSharp.Core; under its rules None sorts before
                // any Some.
                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<T>>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this._additionalStream, obj._additionalStream);
              }
            }
          }
        }
      }
      /// <summary>
      /// The cast throws for an object of another type; null passes and returns 1.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T>)obj);
      }
      /// <summary>
      /// Same field order as the typed CompareTo, but the caller's comparer is passed down to both
      /// field comparisons, so nested values follow that comparer.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T> objTyped = (global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T>)obj;
        if (object.ReferenceEquals(this, objTyped))
        {
          return 0;
        }
        else
        {
          if (objTyped is null)
          {
            return 1;
          }
          else
          {
            // A nonzero result on the main value is returned unchanged, so its sign and size come
            // straight from the field comparison.
            int num = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<T>(comp, this._mainStream, objTyped._mainStream);
            if (num < 0)
            {
              return num;
            }
            else
            {
              if (num > 0)
              {
                return num;
              }
              else
              {
                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<T>>(comp, this._additionalStream, objTyped._additionalStream);
              }
            }
          }
        }
      }
      /// <summary>
      /// Folds the two field hashes into num, additional value first and then the main value, each
      /// step adding the constant, the field hash, and num shifted left by 6 plus num shifted right
      /// by 2.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        int num = 0;
        // With num still 0 the shifts add nothing, so after this step num is -1640531527 plus the
        // hash of additionalStream.
        num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<T>>(comp, this._additionalStream) + ((num << 6) + (num >> 2)));
        // This step mixes in the shifted previous result, so swapping the two field values
        // generally gives a different hash; int arithmetic wraps on overflow because the code is
        // unchecked by default.
        num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<T>(comp, this._mainStream) + ((num << 6) + (num >> 2)));
        return num;
      }
      /// <summary>
      /// Delegates to the structural overload with FSharp.Core's generic equality comparer, so both
      /// hash paths agree.
      /// </summary>
      sealed public override int GetHashCode() {
        return ((global::System.Collections.IStructuralEquatable)this).GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Both fields must be equal under the given comparer; the option is only checked when the
      /// main values already match.
      /// </summary>
      public bool Equals(global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T> obj, global::System.Collections.IEqualityComparer comp) {
        if (object.ReferenceEquals(this, obj))
        {
          return true;
        }
        else
        {
          if (obj is null)
          {
            return false;
          }
          else
          {
            // Short-circuits: a mismatch on mainStream returns false without touching
            // additionalStream.
            if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<T>(comp, this._mainStream, obj._mainStream))
            {
              return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<T>>(comp, this._additionalStream, obj._additionalStream);
            }
            else
            {
              return false;
            }
          }
        }
      }
      /// <summary>
      /// A null or an object of another type fails the "as" test and returns false rather than
      /// throwing.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        {
          var tmp = obj as global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T>;
          if (tmp != null) {
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T> objTyped = (global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T>)tmp;
            return this.Equals(objTyped, comp);
          }
          else {
            return false;
          }
        }
      }
      /// <summary>
      /// Typed equality with the same field order as the comparer overload, but each field goes
      /// through FSharp.Core's ER equality intrinsic in place of a supplied comparer.
      /// </summary>
      public bool Equals(global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T> obj) {
        if (object.ReferenceEquals(this, obj))
        {
          return true;
        }
        else
        {
          if (obj is null)
          {
            return false;
          }
          else
          {
            // ER equality treats a value as equal to itself (floating NaN included), which keeps
            // Equals reflexive for use in hashed collections.
            if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<T>(this._mainStream, obj._mainStream))
            {
              return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<T>>(this._additionalStream, obj._additionalStream);
            }
            else
            {
              return false;
            }
          }
        }
      }
      /// <summary>
      /// Untyped entry point; it narrows with "as" and defers to the typed Equals, so any other
      /// type gives false.
      /// </summary>
      sealed public override bool Equals(object obj) {
        {
          var tmp = obj as global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T>;
          if (tmp != null) {
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T> objTyped = (global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<T>)tmp;
            return this.Equals(objTyped);
          }
          else {
            return false;
          }
        }
      }
    }

    /// <summary>
    /// Plain int enum whose members start at 1, so default(PumpPowerState) is 0, which matches none
    /// of the named values.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [global::System.Serializable]
    public enum PumpPowerState : int {

      /// <summary>
      /// Numbering runs 1 to 4 in declaration order; casting any other int to this type still
      /// succeeds but names no member.
      /// </summary>
      On = 1,

      Off = 2,

      StandBy = 3,

      Initializing = 4,
    }
  }

}
