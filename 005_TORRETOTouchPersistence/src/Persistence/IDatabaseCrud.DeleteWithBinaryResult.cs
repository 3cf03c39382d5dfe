/*
 * Defines the outcome of a delete by id, plus the item-based and binary-based store contracts
 * whose operations return such outcomes. Success carries nothing, UnknownId carries the requested
 * id and UnknownError carries the exception. Equality and hashing first compare a case number from
 * CaseNumber and then the payload, so two results are equal only when they are the same case with
 * equal payloads. Case constructors are internal, so code outside the assembly receives these
 * results but cannot build them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;

namespace TORRETO.TouchPersistence.Persistence
{
    public static partial class IDatabaseCrud
    {
        public abstract partial class DeleteWithBinaryResult<Type, Id> : IEquatable<DeleteWithBinaryResult<Type, Id>>, IStructuralEquatable
        {
            /// <summary>
            /// Starting value added to each payload-carrying hash; the success case does not use
            /// it.
            /// </summary>
            private const int HashSeed = -1640531527;

            /// <summary>
            /// Maps success to 0, UnknownId to 1 and UnknownError to 2; any other subclass also
            /// falls through to 0.
            /// </summary>
            private static int CaseNumber(DeleteWithBinaryResult<Type, Id> result)
            {
                if (result is UnknownError)
                {
                    return 2;
                }
                if (result is UnknownId)
                {
                    return 1;
                }
                return 0;
            }

            /// <summary>
            /// Adds the seed, the payload hash from the given comparer and a mix of the case
            /// number: for UnknownId (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, for UnknownError (2
            /// &lt;&lt; 6) + (2 &gt;&gt; 2) = 128, so equal payload hashes in different cases still
            /// differ. Success has no payload and hashes to its case number, 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is UnknownId unknownId)
                {
                    int hash = 1;
                    return HashSeed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Id>(comp, unknownId.item) + ((hash << 6) + (hash >> 2)));
                }
                if (this is UnknownError unknownError)
                {
                    int hash = 2;
                    return HashSeed + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, unknownError.item) + ((hash << 6) + (hash >> 2)));
                }
                return CaseNumber(this);
            }

            public sealed override int GetHashCode()
            {
                // Uses F#'s generic equality comparer, so the default hash agrees with the
                // comparer-based overload.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (!(obj is DeleteWithBinaryResult<Type, Id> other))
                {
                    return false;
                }
                // Matching case numbers here is what lets the casts of other in the switch
                // succeed.
                if (CaseNumber(this) != CaseNumber(other))
                {
                    return false;
                }
                switch (this)
                {
                    case UnknownId unknownId:
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Id>(comp, unknownId.item, ((UnknownId)other).item);
                    case UnknownError unknownError:
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, unknownError.item, ((UnknownError)other).item);
                    default:
                        return true;
                }
            }

            /// <summary>
            /// Follows the same case-then-payload order, but compares payloads with F#'s generic
            /// equality instead of a supplied comparer.
            /// </summary>
            public bool Equals(DeleteWithBinaryResult<Type, Id> obj)
            {
                if (obj is null)
                {
                    return false;
                }
                if (CaseNumber(this) != CaseNumber(obj))
                {
                    return false;
                }
                switch (this)
                {
                    case UnknownId unknownId:
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Id>(unknownId.item, ((UnknownId)obj).item);
                    case UnknownError unknownError:
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(unknownError.item, ((UnknownError)obj).item);
                    default:
                        return true;
                }
            }

            /// <summary>
            /// Anything that is not a DeleteWithBinaryResult, including null, is unequal; otherwise
            /// the typed overload decides.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return obj is DeleteWithBinaryResult<Type, Id> other && Equals(other);
            }

            [Serializable]
            internal class _Success : DeleteWithBinaryResult<Type, Id>
            {
                /// <summary>
                /// Internal constructor, so the success value can only be created inside this
                /// assembly.
                /// </summary>
                internal _Success()
                {
                }
            }

            [Serializable]
            public class UnknownId : DeleteWithBinaryResult<Type, Id>
            {
                internal readonly Id item;

                internal UnknownId(Id item)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public Id Item => item;
            }

            [Serializable]
            public class UnknownError : DeleteWithBinaryResult<Type, Id>
            {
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
        /// Store contract over bare typed items; each operation reports through its own result type
        /// or through an F# result carrying an exception.
        /// </summary>
        public interface IDatabaseItemCrud<Type, Id>
        {
            Task<FSharpResult<List<Type>, Exception>> GetAll(CancellationToken cancel);
            Task<FSharpResult<FSharpOption<Type>, Exception>> Get(Id id, CancellationToken cancel);
            Task<NewResult<Type, Id>> New(Type newItem, CancellationToken cancel);
            Task<UpdateResult<Type, Id>> Update(Type item, CancellationToken cancel);
            Task<UpdateOrNewResult<Type, Id>> UpdateOrNew(Type item, CancellationToken cancel);
            Task<DeleteResult<Type, Id>> Delete(Id id, CancellationToken cancel);
        }

        /// <summary>
        /// Store contract over TypedBinaryData wrappers; it adds raw reads through RawBinaryData
        /// and multi-item update and update-or-new, and its Delete returns the result type above.
        /// </summary>
        public interface IDatabaseWithBinaryCrud<Type, Id>
        {
            Task<FSharpResult<List<TypedBinaryData<Type, Id>>, Exception>> GetAll(CancellationToken cancel);
            Task<FSharpResult<List<RawBinaryData<Id>>, Exception>> GetAllAsBinary(CancellationToken cancel);
            Task<FSharpResult<FSharpOption<TypedBinaryData<Type, Id>>, Exception>> Get(Id id, CancellationToken cancel);
            Task<FSharpResult<FSharpOption<RawBinaryData<Id>>, Exception>> GetAsBinary(Id id, CancellationToken cancel);
            Task<NewWithBinaryResult<Type, Id>> New(TypedBinaryData<Type, Id> newItem, CancellationToken cancel);
            Task<UpdateWithBinaryResult<Type, Id>> Update(TypedBinaryData<Type, Id> item, CancellationToken cancel);
            Task<UpdateMultiplesWithBinaryResult<Type, Id>> UpdateMultiples(IEnumerable<TypedBinaryData<Type, Id>> items, CancellationToken cancel);
            Task<UpdateOrNewWithBinaryResult<Type, Id>> UpdateOrNew(TypedBinaryData<Type, Id> item, CancellationToken cancel);
            Task<UpdateOrNewMultiplesWithBinaryResult<Type, Id>> UpdateOrNewMultiples(IEnumerable<TypedBinaryData<Type, Id>> items, CancellationToken cancel);
            Task<DeleteWithBinaryResult<Type, Id>> Delete(Id id, CancellationToken cancel);
        }
    }
}
