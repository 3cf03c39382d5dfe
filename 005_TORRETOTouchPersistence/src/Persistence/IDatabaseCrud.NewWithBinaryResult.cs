/*
 * Defines an orderable, hashable binary-data record and two result unions for insert and update,
 * with equality, hashing and ordering built on F# LanguagePrimitives so they follow F# structural
 * rules. TypedBinaryData compares and equates on gj first and falls back to gk only on a tie.
 * NewWithBinaryResult holds one of three cases, each carrying one payload. Its Tag picks the case,
 * and hashing and equality cast the other value to that case only after the tags match.
 * UpdateWithBinaryResult hands out one shared Success instance and builds UnknownId values on
 * request.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace TORRETO.TouchPersistence.Persistence;

public static partial class IDatabaseCrud
{
    /// <summary>
    /// Binary data tagged with its kind and identifier.
    /// Ordering and equality go by the identifier first, then by the kind.
    /// </summary>
    public sealed partial class TypedBinaryData<Type, Id> :
        IEquatable<TypedBinaryData<Type, Id>>,
        IStructuralEquatable,
        IComparable<TypedBinaryData<Type, Id>>,
        IComparable,
        IStructuralComparable
    {
        /// <summary>
        /// A non-null instance sorts after null, so comparing against null returns 1 rather than
        /// throwing.
        /// </summary>
        public int CompareTo(TypedBinaryData<Type, Id> obj)
        {
            if (obj is null)
                return 1;

            // The same generic comparer is used for both fields, so gj and gk are ordered by F#
            // structural comparison. This covers tuples, arrays and IComparable types alike.
            var comparer = LanguagePrimitives.GenericComparer;
            int byId = LanguagePrimitives.GenericComparisonWithComparer(comparer, gj, obj.gj);
            if (byId != 0)
                return byId;

            // This is reached only when gj ties, so gk decides the order only among equal gj
            // values.
            return LanguagePrimitives.GenericComparisonWithComparer(comparer, gk, obj.gk);
        }

        public int CompareTo(object obj)
        {
            // A null argument casts to null and gets 1 from the typed overload. An object of any
            // other type throws InvalidCastException on the cast.
            return CompareTo((TypedBinaryData<Type, Id>)obj);
        }

        /// <summary>
        /// This mirrors the typed CompareTo, but the caller-supplied comparer replaces the generic
        /// one, so nested structural comparisons use the caller's rules.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (TypedBinaryData<Type, Id>)obj;
            if (other is null)
                return 1;

            int byId = LanguagePrimitives.GenericComparisonWithComparer(comp, gj, other.gj);
            if (byId != 0)
                return byId;

            return LanguagePrimitives.GenericComparisonWithComparer(comp, gk, other.gk);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            unchecked
            {
                int hash = 0;
                // The hash starts at 0, so the shifts add nothing on this first step: hash becomes
                // the constant plus gk's hash. For example, if gk hashes to 10, hash is
                // -1640531517.
                hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, gk) + ((hash << 6) + (hash >> 2)));
                // The gk-based hash is shifted left by 6 and right by 2 before being mixed in, so
                // swapping gj and gk values usually changes the result. The unchecked block lets
                // the sums wrap instead of throwing on overflow.
                hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, gj) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is not TypedBinaryData<Type, Id> other)
                return false;

            // The && stops at the first mismatch, so gk is compared only when gj already matches.
            return LanguagePrimitives.GenericEqualityWithComparer(comp, gj, other.gj)
                && LanguagePrimitives.GenericEqualityWithComparer(comp, gk, other.gk);
        }

        public bool Equals(TypedBinaryData<Type, Id> obj)
        {
            if (obj is null)
                return false;

            // Unlike the comparer overload, this path uses the ER form of F# generic equality,
            // with no caller comparer involved.
            return LanguagePrimitives.GenericEqualityER(gj, obj.gj)
                && LanguagePrimitives.GenericEqualityER(gk, obj.gk);
        }

        public sealed override bool Equals(object obj)
        {
            return obj is TypedBinaryData<Type, Id> other && Equals(other);
        }
    }

    /// <summary>
    /// The outcome of inserting new binary data: the new ID, an ID that already existed,
    /// or an unexpected error.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class NewWithBinaryResult<Type, Id> :
        IEquatable<NewWithBinaryResult<Type, Id>>,
        IStructuralEquatable
    {
        public static class Tags { public const int Success = 0; public const int ExistingId = 1; public const int UnknownError = 2; }
        /// <summary>
        /// Only code in this assembly can derive from the union, and values are made through the
        /// New* factories.
        /// </summary>
        internal NewWithBinaryResult()
        {
        }

        public static NewWithBinaryResult<Type, Id> NewSuccess(Id _id)
        {
            return new Success(_id);
        }

        public bool IsSuccess => this is Success;

        public static NewWithBinaryResult<Type, Id> NewExistingId(Id _id)
        {
            return new ExistingId(_id);
        }

        public bool IsExistingId => this is ExistingId;

        public static NewWithBinaryResult<Type, Id> NewUnknownError(Exception item)
        {
            return new UnknownError(item);
        }

        public bool IsUnknownError => this is UnknownError;

        public int Tag
        {
            get
            {
                // UnknownError is tested first, then ExistingId, and anything else counts as
                // Success. This yields the same numbers as the Tags constants.
                if (this is UnknownError)
                    return 2;
                if (this is ExistingId)
                    return 1;
                return 0;
            }
        }

        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<NewWithBinaryResult<Type, Id>, string>, Unit, string, string, string>("%+0.8A"))
                .Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(
                new PrintfFormat<FSharpFunc<NewWithBinaryResult<Type, Id>, string>, Unit, string, string, NewWithBinaryResult<Type, Id>>("%+A"))
                .Invoke(this);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            unchecked
            {
                // The tag is mixed in so that different cases holding equal payloads usually hash
                // apart. For example, Success(5) and ExistingId(5) share a field hash but differ
                // in tag.
                int tag = Tag;
                int fieldHash = this switch
                {
                    ExistingId existing => LanguagePrimitives.GenericHashWithComparer(comp, existing._id),
                    UnknownError error => LanguagePrimitives.GenericHashWithComparer(comp, error.item),
                    _ => LanguagePrimitives.GenericHashWithComparer(comp, ((Success)this)._id)
                };
                // With tag 1, the mix adds (1 << 6) + (1 >> 2), which is 64, on top of the
                // constant and the field hash.
                return -1640531527 + (fieldHash + ((tag << 6) + (tag >> 2)));
            }
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is not NewWithBinaryResult<Type, Id> other)
                return false;
            // Checking the tags first is what makes the casts below safe. Once the tags match,
            // other is surely the same case as this.
            if (Tag != other.Tag)
                return false;

            return this switch
            {
                ExistingId existing =>
                    LanguagePrimitives.GenericEqualityWithComparer(comp, existing._id, ((ExistingId)other)._id),
                UnknownError error =>
                    LanguagePrimitives.GenericEqualityWithComparer(comp, error.item, ((UnknownError)other).item),
                _ =>
                    LanguagePrimitives.GenericEqualityWithComparer(comp, ((Success)this)._id, ((Success)other)._id)
            };
        }

        public bool Equals(NewWithBinaryResult<Type, Id> obj)
        {
            if (obj is null)
                return false;
            // As in the comparer overload, the tags must match before the payload casts below can
            // be made.
            if (Tag != obj.Tag)
                return false;

            return this switch
            {
                ExistingId existing =>
                    LanguagePrimitives.GenericEqualityER(existing._id, ((ExistingId)obj)._id),
                UnknownError error =>
                    LanguagePrimitives.GenericEqualityER(error.item, ((UnknownError)obj).item),
                _ =>
                    LanguagePrimitives.GenericEqualityER(((Success)this)._id, ((Success)obj)._id)
            };
        }

        public sealed override bool Equals(object obj)
        {
            // Any object that is not this union, null included, is unequal. Otherwise the typed
            // overload decides.
            return obj is NewWithBinaryResult<Type, Id> other && Equals(other);
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Success : NewWithBinaryResult<Type, Id>
        {
            /// <summary>
            /// This is the new ID produced by the insert. It is set once in the constructor and
            /// exposed through id.
            /// </summary>
            internal readonly Id _id;

            internal Success(Id _id)
            {
                this._id = _id;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public Id id => _id;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class ExistingId : NewWithBinaryResult<Type, Id>
        {
            /// <summary>
            /// This is the ID that was already present. It is set once and read through id.
            /// </summary>
            internal readonly Id _id;

            internal ExistingId(Id _id)
            {
                this._id = _id;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public Id id => _id;
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class UnknownError : NewWithBinaryResult<Type, Id>
        {
            /// <summary>
            /// This is the exception that ended the insert. Equality and hashing pass it to the
            /// generic F# primitives together with the comparer.
            /// </summary>
            internal readonly Exception item;

            internal UnknownError(Exception item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            public Exception Item => item;
        }
    }

    /// <summary>
    /// The outcome of updating binary data: success or an unknown ID.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class UpdateWithBinaryResult<Type, Id> :
        IEquatable<UpdateWithBinaryResult<Type, Id>>,
        IStructuralEquatable
    {
        public static class Tags { public const int Success = 0; public const int UnknownId = 1; public const int UnknownError = 2; }
        /// <summary>
        /// Created once per closed generic type, so Success returns the same object on every call.
        /// </summary>
        internal static readonly UpdateWithBinaryResult<Type, Id> _unique_Success = new _Success();

        internal UpdateWithBinaryResult()
        {
        }

        public static UpdateWithBinaryResult<Type, Id> Success => _unique_Success;

        /// <summary>
        /// Since every Success comes from the shared instance, the case is found by type test
        /// rather than by reference.
        /// </summary>
        public bool IsSuccess => this is _Success;

        public static UpdateWithBinaryResult<Type, Id> NewUnknownId(Id item)
        {
            // Each call builds a new UnknownId around the given item, unlike the shared Success
            // value.
            return new UnknownId(item);
        }
    }
}
