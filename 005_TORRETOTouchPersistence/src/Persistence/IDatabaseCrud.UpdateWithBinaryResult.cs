/*
 * Defines two result types for update operations, each a closed set of cases told apart by the
 * runtime type of the instance and numbered by Tag. UpdateWithBinaryResult has the cases Success
 * (0), UnknownId carrying the Id that was not found (1) and UnknownError carrying an Exception
 * (2); UpdateMultiplesWithBinaryResult has Success, IncompleteUpdate carrying an int and
 * UnknownError. Callers get a case from a factory or the Success property and branch on the Is*
 * properties or Tag. Equality and hashing first compare the case number and only then the carried
 * value, so values of different cases are never equal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
namespace TORRETO.TouchPersistence.Persistence {
  public static partial class IDatabaseCrud {
    public abstract partial class UpdateWithBinaryResult<Type, Id> : IEquatable<UpdateWithBinaryResult<Type, Id>>, IStructuralEquatable {
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsUnknownId {
        [DebuggerNonUserCode]
        get {
          // A type test, not a stored flag: the case is the nested subclass the instance was built
          // as.
          return this is UnknownId;
        }
      }

      /// <summary>
      /// The 2 here matches the number Tag reports for UnknownError. A new instance is allocated on
      /// every call.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static UpdateWithBinaryResult<Type, Id> NewUnknownError(Exception item) {
        return new UnknownError(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsUnknownError {
        [DebuggerNonUserCode]
        get {
          return this is UnknownError;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag {
        [DebuggerNonUserCode]
        get {
          // UnknownError is tested first and UnknownId second; anything else falls through to 0,
          // which is the Success case.
          int num;
          if (this is UnknownError) {
            num = 2;
          } else {
            if (!(this is UnknownId)) {
              num = 0;
            } else {
              num = 1;
            }
          }
          return num;
        }
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() {
        // Backs the DebuggerDisplay text of the case classes; the width and precision flags keep
        // the debugger view shorter than ToString.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateWithBinaryResult<Type, Id>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString() {
        // Formats the value structurally, so the output shows the case name and its carried value.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateWithBinaryResult<Type, Id>, string>, Unit, string, string, UpdateWithBinaryResult<Type, Id>>("%+A")).Invoke(this);
      }

      public int GetHashCode(IEqualityComparer comp) {
        if (this == null) {
          return 0;
        }
        int num;
        // Mixes the case number into the hash of the carried value. For UnknownId, num is 1, so (1
        // << 6) + (1 >> 2) = 64, and the result is -1640531527 + (hash of item + 64).
        if (this is UnknownId unknownId) {
          num = 1;
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Id>(comp, unknownId.item) + ((num << 6) + (num >> 2)));
        }
        if (this is UnknownError unknownError) {
          // For UnknownError, (2 << 6) + (2 >> 2) = 128 is added to the hash the comparer gives
          // for the exception.
          num = 2;
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, unknownError.item) + ((num << 6) + (num >> 2)));
        }
        // Only the Success case reaches here, so its hash is its Tag, 0, and every Success value
        // hashes alike.
        return Tag;
      }

      public sealed override int GetHashCode() {
        // The parameterless form hashes with the library's default generic comparer, so
        // GetHashCode() stays consistent with Equals(object).
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      public bool Equals(object obj, IEqualityComparer comp) {
        if (this == null) {
          return obj == null;
        }
        UpdateWithBinaryResult<Type, Id> updateWithBinaryResult = obj as UpdateWithBinaryResult<Type, Id>;
        if (updateWithBinaryResult != null) {
          // Works out the case number of both sides with the same mapping as Tag; differing
          // numbers give false without looking at any payload.
          int num = updateWithBinaryResult switch {
            UnknownError _ => 2,
            UnknownId _ => 1,
            _ => 0,
          };
          int num2 = this switch {
            UnknownError _ => 2,
            UnknownId _ => 1,
            _ => 0,
          };
          if (num == num2) {
            if (this is UnknownId unknownId) {
              // The cast cannot fail because equal case numbers mean obj is also an UnknownId.
              UnknownId unknownId2 = (UnknownId)updateWithBinaryResult;
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Id>(comp, unknownId.item, unknownId2.item);
            }
            if (this is UnknownError unknownError) {
              UnknownError unknownError2 = (UnknownError)updateWithBinaryResult;
              // For exceptions that do not override Equals this comes down to reference identity,
              // so two UnknownError values made from separate exception objects are unequal.
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, unknownError.item, unknownError2.item);
            }
            // Both sides are Success, which has no payload, so they are equal.
            return true;
          }
        }
        return false;
      }

      public bool Equals(UpdateWithBinaryResult<Type, Id> obj) {
        if (this == null) {
          return obj == null;
        }
        if (obj != null) {
          int num = this switch {
            UnknownError _ => 2,
            UnknownId _ => 1,
            _ => 0,
          };
          int num2 = obj switch {
            UnknownError _ => 2,
            UnknownId _ => 1,
            _ => 0,
          };
          if (num == num2) {
            if (this is UnknownId unknownId) {
              UnknownId unknownId2 = (UnknownId)obj;
              // Unlike the comparer overload, this compares the payloads with the library's
              // generic equality and no caller-supplied comparer.
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Id>(unknownId.item, unknownId2.item);
            }
            if (this is UnknownError unknownError) {
              UnknownError unknownError2 = (UnknownError)obj;
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(unknownError.item, unknownError2.item);
            }
            return true;
          }
          return false;
        }
        return false;
      }

      public sealed override bool Equals(object obj) {
        UpdateWithBinaryResult<Type, Id> updateWithBinaryResult = obj as UpdateWithBinaryResult<Type, Id>;
        if (updateWithBinaryResult != null) {
          // Any object that is not an UpdateWithBinaryResult of the same type arguments, including
          // null, gives false.
          return Equals(updateWithBinaryResult);
        }
        return false;
      }

      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(UpdateWithBinaryResult<,>.SuccessDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class _Success : UpdateWithBinaryResult<Type, Id> {
        [DebuggerNonUserCode]
        internal _Success() {
        }
      }

      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(UpdateWithBinaryResult<,>.UnknownIdDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class UnknownId : UpdateWithBinaryResult<Type, Id> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Id item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public Id Item {
          [DebuggerNonUserCode]
          get {
            return item;
          }
        }

        /// <summary>
        /// Internal, so outside the assembly an UnknownId can only be made through the base type's
        /// factory.
        /// </summary>
        [DebuggerNonUserCode]
        internal UnknownId(Id item) {
          this.item = item;
        }
      }

      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(UpdateWithBinaryResult<,>.UnknownErrorDebugTypeProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class UnknownError : UpdateWithBinaryResult<Type, Id> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Exception item;

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public Exception Item {
          [DebuggerNonUserCode]
          get {
            return item;
          }
        }

        [DebuggerNonUserCode]
        internal UnknownError(Exception item) {
          this.item = item;
        }
      }

      [SpecialName]
      internal class SuccessDebugTypeProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal _Success _obj;

        [DebuggerNonUserCode]
        public SuccessDebugTypeProxy(_Success obj) {
          this._obj = obj;
        }
      }

      [SpecialName]
      internal class UnknownIdDebugTypeProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UnknownId _obj;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public Id Item {
          [DebuggerNonUserCode]
          get {
            return _obj.item;
          }
        }

        [DebuggerNonUserCode]
        public UnknownIdDebugTypeProxy(UnknownId obj) {
          this._obj = obj;
        }
      }

      [SpecialName]
      internal class UnknownErrorDebugTypeProxy {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UnknownError _obj;

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public Exception Item {
          [DebuggerNonUserCode]
          get {
            return _obj.item;
          }
        }

        [DebuggerNonUserCode]
        public UnknownErrorDebugTypeProxy(UnknownError obj) {
          this._obj = obj;
        }
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class UpdateMultiplesWithBinaryResult<Type, Id> : IEquatable<UpdateMultiplesWithBinaryResult<Type, Id>>, IStructuralEquatable {
      /// <summary>
      /// Success carries no data, so one shared instance is handed out and every Success value is
      /// this same object.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly UpdateMultiplesWithBinaryResult<Type, Id> _unique_Success = new _Success();

      [DebuggerNonUserCode]
      internal UpdateMultiplesWithBinaryResult() {
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static UpdateMultiplesWithBinaryResult<Type, Id> Success {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get {
          return _unique_Success;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSuccess {
        [DebuggerNonUserCode]
        get {
          // A type test, so it also holds for the shared instance returned by Success.
          return this is _Success;
        }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static UpdateMultiplesWithBinaryResult<Type, Id> NewIncompleteUpdate(int item) {
        return new IncompleteUpdate(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsIncompleteUpdate {
        [DebuggerNonUserCode]
        get {
          return this is IncompleteUpdate;
        }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static UpdateMultiplesWithBinaryResult<Type, Id> NewUnknownError(Exception item) {
        return new UnknownError(item);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsUnknownError {
        [DebuggerNonUserCode]
        get {
          return this is UnknownError;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag {
        [DebuggerNonUserCode]
        get {
          int num;
          // Same ordering as the single-item type: UnknownError, then IncompleteUpdate, otherwise
          // 0 for Success.
          if (this is UnknownError) {
            num = 2;
          } else {
            if (!(this is IncompleteUpdate)) {
              num = 0;
            } else {
              num = 1;
            }
          }
          return num;
        }
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateMultiplesWithBinaryResult<Type, Id>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<UpdateMultiplesWithBinaryResult<Type, Id>, string>, Unit, string, string, UpdateMultiplesWithBinaryResult<Type, Id>>("%+A")).Invoke(this);
      }

      public int GetHashCode(IEqualityComparer comp) {
        if (this == null) {
          return 0;
        }
        int num;
        if (this is IncompleteUpdate incompleteUpdate) {
          num = 1;
          // The int payload is used directly in place of a comparer hash. For an item of 5:
          // -1640531527 + (5 + 64) = -1640531458.
          return -1640531527 + (incompleteUpdate.item + ((num << 6) + (num >> 2)));
        }
        if (this is UnknownError unknownError) {
          num = 2;
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, unknownError.item) + ((num << 6) + (num >> 2)));
        }
        // Success hashes to 0.
        return Tag;
      }

      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      public bool Equals(object obj, IEqualityComparer comp) {
        if (this == null) {
          return obj == null;
        }
        UpdateMultiplesWithBinaryResult<Type, Id> updateMultiplesWithBinaryResult = obj as UpdateMultiplesWithBinaryResult<Type, Id>;
        if (updateMultiplesWithBinaryResult != null) {
          int num = updateMultiplesWithBinaryResult switch {
            UnknownError _ => 2,
            IncompleteUpdate _ => 1,
            _ => 0,
          };
          int num2 = this switch {
            UnknownError _ => 2,
            IncompleteUpdate _ => 1,
            _ => 0,
          };
          if (num == num2) {
            if (this is IncompleteUpdate incompleteUpdate) {
              IncompleteUpdate incompleteUpdate2 = (IncompleteUpdate)updateMultiplesWithBinaryResult;
              // Compares the two counts with plain integer equality; the comparer is not used for
              // this case.
              return incompleteUpdate.item == incompleteUpdate2.item;
            }
            if (this is UnknownError unknownError) {
              UnknownError unknownError2 = (UnknownError)updateMultiplesWithBinaryResult;
              // As in the single-item type, the exception comparison depends on the comparer and,
              // for exceptions without an Equals override, on identity.
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, unknownError.item, unknownError2.item);
            }
            // Both sides are Success, so they are equal.
            return true;
          }
        }
        return false;
      }
    }
  }
}
