/*
 * Models the outcomes of two update-style operations as F#-style tagged unions. Each abstract base
 * has one nested subclass per case, and an integer tag worked out by type tests ranks the cases.
 * UpdateResult has a payload-free success, an unknown-id case carrying the id, and an error case
 * carrying an exception. UpdateOrNewResult has a success carrying a wasNew flag, a payload-free
 * empty-id case and an error carrying an exception. Outside the assembly, UpdateOrNewResult values
 * come only from its static factories and the shared EmptyId instance. Equality and hashing
 * compare the tag first, then the case's payload, using either F# generic equality or a
 * caller-supplied comparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using LiteDB;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace TORRETO.TouchPersistence.Persistence {
public static partial class IDatabaseCrud {
public abstract partial class UpdateResult<Type, Id> : IEquatable<IDatabaseCrud.UpdateResult<Type, Id>>, IStructuralEquatable {
  /// <summary>
  /// Comparer-driven structural equality. Both values are reduced to a tag (UnknownError 2,
  /// UnknownId 1, anything else 0), different tags give false, and matching tags compare only the
  /// case payload through comp. An obj that is not an UpdateResult with the same type arguments
  /// gives false.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp) {
    if (this != null) {
      IDatabaseCrud.UpdateResult<Type, Id> other = obj as IDatabaseCrud.UpdateResult<Type, Id>;
      if (other != null) {
        int thisTag;
        if (this is IDatabaseCrud.UpdateResult<Type, Id>.UnknownError) {
          thisTag = 2;
        }
        else if (this is IDatabaseCrud.UpdateResult<Type, Id>.UnknownId) {
          thisTag = 1;
        }
        else {
          thisTag = 0;
        }
        int otherTag;
        if (other is IDatabaseCrud.UpdateResult<Type, Id>.UnknownError) {
          otherTag = 2;
        }
        else if (other is IDatabaseCrud.UpdateResult<Type, Id>.UnknownId) {
          otherTag = 1;
        }
        else {
          otherTag = 0;
        }
        // Equal tags prove both values are the same nested case, so the casts of other below
        // cannot fail.
        if (thisTag == otherTag) {
          if (this is IDatabaseCrud.UpdateResult<Type, Id>.UnknownId) {
            IDatabaseCrud.UpdateResult<Type, Id>.UnknownId thisCase = (IDatabaseCrud.UpdateResult<Type, Id>.UnknownId)this;
            IDatabaseCrud.UpdateResult<Type, Id>.UnknownId otherCase = (IDatabaseCrud.UpdateResult<Type, Id>.UnknownId)other;
            // The id payload goes through comp, so the caller's comparer also decides how Id
            // values are matched, not just the outer union.
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Id>(comp, thisCase.item, otherCase.item);
          }
          if (this is IDatabaseCrud.UpdateResult<Type, Id>.UnknownError) {
            IDatabaseCrud.UpdateResult<Type, Id>.UnknownError thisCase = (IDatabaseCrud.UpdateResult<Type, Id>.UnknownError)this;
            IDatabaseCrud.UpdateResult<Type, Id>.UnknownError otherCase = (IDatabaseCrud.UpdateResult<Type, Id>.UnknownError)other;
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Exception>(comp, thisCase.item, otherCase.item);
          }
          // Tag 0 carries no payload to compare here, so two tag-0 values are equal.
          return true;
        }
        else {
          return false;
        }
      }
      else {
        return false;
      }
    }
    else {
      return obj == null;
    }
  }
  /// <summary>
  /// Typed equality used by the object override and by IEquatable. It uses the same tag scheme as
  /// the comparer overload, but payloads go through F# generic equality in equivalence-relation
  /// mode instead of a supplied comparer.
  /// </summary>
  public bool Equals(IDatabaseCrud.UpdateResult<Type, Id> obj) {
    if (this != null) {
      if (obj != null) {
        int thisTag;
        if (this is IDatabaseCrud.UpdateResult<Type, Id>.UnknownError) {
          thisTag = 2;
        }
        else if (this is IDatabaseCrud.UpdateResult<Type, Id>.UnknownId) {
          thisTag = 1;
        }
        else {
          thisTag = 0;
        }
        int otherTag;
        if (obj is IDatabaseCrud.UpdateResult<Type, Id>.UnknownError) {
          otherTag = 2;
        }
        else if (obj is IDatabaseCrud.UpdateResult<Type, Id>.UnknownId) {
          otherTag = 1;
        }
        else {
          otherTag = 0;
        }
        if (thisTag == otherTag) {
          if (this is IDatabaseCrud.UpdateResult<Type, Id>.UnknownId) {
            IDatabaseCrud.UpdateResult<Type, Id>.UnknownId thisCase = (IDatabaseCrud.UpdateResult<Type, Id>.UnknownId)this;
            IDatabaseCrud.UpdateResult<Type, Id>.UnknownId otherCase = (IDatabaseCrud.UpdateResult<Type, Id>.UnknownId)obj;
            // In equivalence-relation mode a floating-point Id of NaN equals another NaN, whereas
            // the comparer overload leaves that to comp.
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Id>(thisCase.item, otherCase.item);
          }
          if (this is IDatabaseCrud.UpdateResult<Type, Id>.UnknownError) {
            IDatabaseCrud.UpdateResult<Type, Id>.UnknownError thisCase = (IDatabaseCrud.UpdateResult<Type, Id>.UnknownError)this;
            IDatabaseCrud.UpdateResult<Type, Id>.UnknownError otherCase = (IDatabaseCrud.UpdateResult<Type, Id>.UnknownError)obj;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Exception>(thisCase.item, otherCase.item);
          }
          return true;
        }
        else {
          return false;
        }
      }
      else {
        return false;
      }
    }
    else {
      return obj == null;
    }
  }
  /// <summary>
  /// Only the same closed generic type is accepted. Null, an UpdateOrNewResult, or an UpdateResult
  /// with other type arguments yields false before any tag is computed.
  /// </summary>
  public sealed override bool Equals(object obj) {
    IDatabaseCrud.UpdateResult<Type, Id> tmp = obj as IDatabaseCrud.UpdateResult<Type, Id>;
    if (tmp != null) {
      return Equals(tmp);
    }
    return false;
  }
/// <summary>
/// Payload-free success case of UpdateResult; its internal constructor keeps creation inside the
/// assembly.
/// </summary>
[Serializable]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
internal class _Success : IDatabaseCrud.UpdateResult<Type, Id> {
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal _Success() {
  }
}
/// <summary>
/// Case carrying the id that the operation reported as unknown; Item exposes the readonly field
/// that equality compares.
/// </summary>
[Serializable]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
public class UnknownId : IDatabaseCrud.UpdateResult<Type, Id> {
  [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal readonly Id item;
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal UnknownId(Id item) {
    this.item = item;
  }
  [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Id Item {
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return item;
    }
  }
}
/// <summary>
/// Case wrapping an exception; both Equals overloads compare the stored exception object as the
/// payload.
/// </summary>
[Serializable]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
public class UnknownError : IDatabaseCrud.UpdateResult<Type, Id> {
  [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal readonly System.Exception item;
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal UnknownError(System.Exception item) {
    this.item = item;
  }
  [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public System.Exception Item {
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return item;
    }
  }
}
}
[System.Serializable]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public abstract partial class UpdateOrNewResult<Type, Id> : System.IEquatable<IDatabaseCrud.UpdateOrNewResult<Type,Id>>, System.Collections.IStructuralEquatable
{
    /// <summary>
    /// Builds the Success case, tag 0; the flag passed in becomes the wasNew property and takes
    /// part in equality and hashing.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        public static IDatabaseCrud.UpdateOrNewResult<Type, Id> NewSuccess(bool _wasNew) {
            return new IDatabaseCrud.UpdateOrNewResult<Type,Id>.Success(_wasNew);
        }
        
/// <summary>
/// Case tests are plain type checks, so exactly one of IsSuccess, IsEmptyId and IsUnknownError
/// holds for any value built by the factories.
/// </summary>
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsSuccess {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                get {
                return (object)this is IDatabaseCrud.UpdateOrNewResult<Type,Id>.Success;
                }
        }
        
        /// <summary>
        /// Single shared _EmptyId instance returned by EmptyId; the case has no payload, so callers
        /// need no fresh object.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly IDatabaseCrud.UpdateOrNewResult<Type,Id> _unique_EmptyId = new IDatabaseCrud.UpdateOrNewResult<Type,Id>._EmptyId();
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static IDatabaseCrud.UpdateOrNewResult<Type,Id> EmptyId {
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
                get {
                return IDatabaseCrud.UpdateOrNewResult<Type,Id>._unique_EmptyId;
                }
        }
        
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsEmptyId {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                get {
                return (object)this is IDatabaseCrud.UpdateOrNewResult<Type,Id>._EmptyId;
                }
        }
        
/// <summary>
/// Builds the error case, tag 2, keeping the exception as the payload that Item returns.
/// </summary>
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        public static IDatabaseCrud.UpdateOrNewResult<Type, Id> NewUnknownError(System.Exception item) {
            return new IDatabaseCrud.UpdateOrNewResult<Type,Id>.UnknownError(item);
        }
        
[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsUnknownError {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                get {
                return (object)this is IDatabaseCrud.UpdateOrNewResult<Type,Id>.UnknownError;
                }
        }
            /// <summary>
            /// Numeric case index: UnknownError 2, _EmptyId 1, and 0 otherwise, which covers
            /// Success; the equality methods below derive tags with the same tests.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Tag {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
                get {
                return (object)this is IDatabaseCrud.UpdateOrNewResult<Type,Id>.UnknownError ? 2 : ((object)this is IDatabaseCrud.UpdateOrNewResult<Type,Id>._EmptyId ? 1 : 0);
                }
        }
            /// <summary>
            /// Text shown by the DebuggerDisplay attributes, built with F# structured formatting
            /// %+0.8A of this value.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName()]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal object __DebugDisplay() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IDatabaseCrud.UpdateOrNewResult<Type, Id>, string>>(new PrintfFormat<FSharpFunc<IDatabaseCrud.UpdateOrNewResult<Type, Id>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    /// <summary>
    /// Formats the value with F# %+A structured printing, giving the case and its payload.
    /// </summary>
    public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IDatabaseCrud.UpdateOrNewResult<Type, Id>, string>>(new PrintfFormat<FSharpFunc<IDatabaseCrud.UpdateOrNewResult<Type, Id>, string>, Unit, string, string, IDatabaseCrud.UpdateOrNewResult<Type, Id>>("%+A")).Invoke(this);
    }
  /// <summary>
  /// Hash consistent with Equals: each case's payload is mixed into a seed equal to its tag.
  /// Success with wasNew true gives -1640531527 + (1 + ((0 &lt;&lt; 6) + (0 &gt;&gt; 2))) =
  /// -1640531526, with false -1640531527, and _EmptyId hashes to the constant 1.
  /// </summary>
  public int GetHashCode(IEqualityComparer comp) {
    if (this != null) {
      int num = 0;
      if (this is IDatabaseCrud.UpdateOrNewResult<Type, Id>.Success) {
        IDatabaseCrud.UpdateOrNewResult<Type, Id>.Success successCase = (IDatabaseCrud.UpdateOrNewResult<Type, Id>.Success)this;
        num = 0;
        num = -1640531527 + ((successCase._wasNew ? 1 : 0) + ((num << 6) + (num >> 2)));
        return num;
      }
      if (this is IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError) {
        IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError errorCase = (IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError)this;
        num = 2;
        // With seed 2 the shift terms add (2 << 6) + (2 >> 2) = 128 + 0 = 128 to the exception's
        // hash from comp. The sum then gets the constant added and wraps on overflow in the
        // default unchecked context.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Exception>(comp, errorCase.item) + ((num << 6) + (num >> 2)));
        return num;
      }
      if (this is IDatabaseCrud.UpdateOrNewResult<Type, Id>._EmptyId) {
        return 1;
      }
      else {
        return 0;
      }
    }
    else {
      return 0;
    }
  }
  /// <summary>
  /// Uses F# generic equality comparer, so the parameterless hash matches the comparer-based Equals
  /// when that same comparer is passed.
  /// </summary>
  public sealed override int GetHashCode() {
    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
  }
  /// <summary>
  /// Comparer-driven equality for UpdateOrNewResult, with tags derived by the same tests as Tag.
  /// Unequal tags give false; Success compares its flag, UnknownError compares exceptions through
  /// comp, and two _EmptyId values are equal.
  /// </summary>
  public bool Equals(object obj, IEqualityComparer comp) {
    if (this != null) {
      IDatabaseCrud.UpdateOrNewResult<Type, Id> other = obj as IDatabaseCrud.UpdateOrNewResult<Type, Id>;
      if (other != null) {
        int thisTag;
        if (this is IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError) {
          thisTag = 2;
        }
        else if (this is IDatabaseCrud.UpdateOrNewResult<Type, Id>._EmptyId) {
          thisTag = 1;
        }
        else {
          thisTag = 0;
        }
        int otherTag;
        if (other is IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError) {
          otherTag = 2;
        }
        else if (other is IDatabaseCrud.UpdateOrNewResult<Type, Id>._EmptyId) {
          otherTag = 1;
        }
        else {
          otherTag = 0;
        }
        // Matching tags guarantee other is the same case as this, so the casts below cannot fail.
        if (thisTag == otherTag) {
          if (this is IDatabaseCrud.UpdateOrNewResult<Type, Id>.Success) {
            IDatabaseCrud.UpdateOrNewResult<Type, Id>.Success thisCase = (IDatabaseCrud.UpdateOrNewResult<Type, Id>.Success)this;
            IDatabaseCrud.UpdateOrNewResult<Type, Id>.Success otherCase = (IDatabaseCrud.UpdateOrNewResult<Type, Id>.Success)other;
            // Only the flag is compared: NewSuccess(true) equals any other NewSuccess(true) but
            // not NewSuccess(false).
            return thisCase._wasNew == otherCase._wasNew;
          }
          if (this is IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError) {
            IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError thisCase = (IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError)this;
            IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError otherCase = (IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError)other;
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Exception>(comp, thisCase.item, otherCase.item);
          }
          return true;
        }
        else {
          return false;
        }
      }
      else {
        return false;
      }
    }
    else {
      return obj == null;
    }
  }
  /// <summary>
  /// Typed overload used by Equals(object) and IEquatable. It differs from the comparer overload
  /// only in comparing UnknownError payloads with F# generic equality in equivalence-relation mode.
  /// </summary>
  public bool Equals(IDatabaseCrud.UpdateOrNewResult<Type, Id> obj) {
    if (this != null) {
      if (obj != null) {
        int thisTag;
        if (this is IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError) {
          thisTag = 2;
        }
        else if (this is IDatabaseCrud.UpdateOrNewResult<Type, Id>._EmptyId) {
          thisTag = 1;
        }
        else {
          thisTag = 0;
        }
        int otherTag;
        if (obj is IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError) {
          otherTag = 2;
        }
        else if (obj is IDatabaseCrud.UpdateOrNewResult<Type, Id>._EmptyId) {
          otherTag = 1;
        }
        else {
          otherTag = 0;
        }
        if (thisTag == otherTag) {
          if (this is IDatabaseCrud.UpdateOrNewResult<Type, Id>.Success) {
            IDatabaseCrud.UpdateOrNewResult<Type, Id>.Success thisCase = (IDatabaseCrud.UpdateOrNewResult<Type, Id>.Success)this;
            IDatabaseCrud.UpdateOrNewResult<Type, Id>.Success otherCase = (IDatabaseCrud.UpdateOrNewResult<Type, Id>.Success)obj;
            return thisCase._wasNew == otherCase._wasNew;
          }
          if (this is IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError) {
            IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError thisCase = (IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError)this;
            IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError otherCase = (IDatabaseCrud.UpdateOrNewResult<Type, Id>.UnknownError)obj;
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Exception>(thisCase.item, otherCase.item);
          }
          return true;
        }
        else {
          return false;
        }
      }
      else {
        return false;
      }
    }
    else {
      return obj == null;
    }
  }
  /// <summary>
  /// Null or any other type gives false; an UpdateOrNewResult with matching type arguments goes to
  /// the typed overload.
  /// </summary>
  public sealed override bool Equals(object obj) {
    IDatabaseCrud.UpdateOrNewResult<Type, Id> other = obj as IDatabaseCrud.UpdateOrNewResult<Type, Id>;
    if (other != null) {
      return Equals(other);
    }
    return false;
  }
  /// <summary>
  /// Success case: _wasNew is its only payload, set once by the internal constructor and read
  /// through wasNew.
  /// </summary>
  [System.Serializable]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  public class Success : IDatabaseCrud.UpdateOrNewResult<Type, Id>
{
  [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal readonly bool _wasNew;
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal Success(bool _wasNew) {
    this._wasNew = _wasNew;
  }
  [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool wasNew {
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return _wasNew;
    }
  }
}
  /// <summary>
  /// Payload-free case behind IsEmptyId. Callers reach it through the shared EmptyId instance, but
  /// equality matches any _EmptyId by type, not by reference.
  /// </summary>
  [System.Serializable]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  internal class _EmptyId : IDatabaseCrud.UpdateOrNewResult<Type, Id> {
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal _EmptyId() {
    }
  }
  /// <summary>
  /// Error case separate from UpdateResult.UnknownError; the exception stored here is what Item
  /// returns and what equality and hashing use.
  /// </summary>
  [System.Serializable]
  [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
public class UnknownError : IDatabaseCrud.UpdateOrNewResult<Type, Id> {
  [System.Diagnostics.DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
  internal readonly System.Exception item;
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal UnknownError(System.Exception item) {
    this.item = item;
  }
  [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  public System.Exception Item {
    [System.Diagnostics.DebuggerNonUserCodeAttribute]
    get {
      return item;
    }
  }
}
/// <summary>
/// Internal base constructor restricts subclasses of UpdateOrNewResult to this assembly, keeping
/// the set of cases that Tag and equality recognise closed to outside code.
/// </summary>
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal UpdateOrNewResult() {
        }
        
    }
}
}
