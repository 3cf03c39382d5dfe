/*
 * Defines two tagged result types, each an abstract base with one nested subclass per case:
 * NewResult carries an id on success, an id in its ExistingId case, or an exception, and
 * UpdateResult is a data-free success, an unknown id or an exception. Callers build values through
 * the static factory members or the shared Success instance, then branch on Tag or the Is...
 * properties. Equality and hashing compare the case first and then the carried value through
 * FSharp.Core's generic comparison helpers. Text output goes through FSharp.Core structured printf
 * formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace TORRETO.TouchPersistence.Persistence
{
    public static partial class IDatabaseCrud
    {
        //Similar to FSharpResult but there are also successes with extra info in the bad cases:
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class NewResult<Type, Id> : IEquatable<NewResult<Type, Id>>, IStructuralEquatable
        {
            /// <summary>
            /// These constants mirror the values the Tag property returns, and hashing mixes the
            /// same numbers, so keep all three in step if a case is added or reordered.
            /// </summary>
            public static class Tags { public const int Success = 0; public const int ExistingId = 1; public const int UnknownError = 2; }
            /// <summary>
            /// The internal constructor keeps derivation inside the assembly, which lets Tag treat
            /// any instance that is neither ExistingId nor UnknownError as Success.
            /// </summary>
            internal NewResult()
            {
            }

            /// <summary>
            /// Factories return the base type, so callers tell the cases apart through Tag, the
            /// Is... properties or a type match on the nested classes.
            /// </summary>
            public static NewResult<Type, Id> NewSuccess(Id _id) => new Success(_id);

            public bool IsSuccess => this is Success;

            public static NewResult<Type, Id> NewExistingId(Id _id) => new ExistingId(_id);

            public bool IsExistingId => this is ExistingId;

            public static NewResult<Type, Id> NewUnknownError(Exception item) => new UnknownError(item);

            public bool IsUnknownError => this is UnknownError;

            public int Tag
            {
                // The tag is worked out from the runtime type rather than stored: UnknownError
                // gives 2, ExistingId gives 1, and anything else falls through to 0.
                get
                {
                    if (this is UnknownError)
                        return 2;
                    if (this is ExistingId)
                        return 1;
                    return 0;
                }
            }

            /// <summary>
            /// DebuggerDisplay calls this with the nq specifier, so the debugger shows
            /// FSharp.Core's %A rendering without surrounding quotes.
            /// </summary>
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<NewResult<Type, Id>, string>>(
                    new PrintfFormat<FSharpFunc<NewResult<Type, Id>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<NewResult<Type, Id>, string>>(
                    new PrintfFormat<FSharpFunc<NewResult<Type, Id>, string>, Unit, string, string, NewResult<Type, Id>>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Computes -1640531527 + valueHash + (tag &lt;&lt; 6) + (tag &gt;&gt; 2). For example,
            /// an ExistingId whose id hashes to 10 gets a tag term of 64, giving -1640531453, while
            /// a Success with the same id gets a tag term of 0, giving -1640531517, so equal ids in
            /// different cases hash apart.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int tag;
                int valueHash;
                switch (this)
                {
                    case ExistingId existing:
                        tag = 1;
                        valueHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Id>(comp, existing._id);
                        break;
                    case UnknownError error:
                        tag = 2;
                        valueHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, error.item);
                        break;
                    default:
                        tag = 0;
                        valueHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Id>(comp, ((Success)this)._id);
                        break;
                }
                return -1640531527 + (valueHash + ((tag << 6) + (tag >> 2)));
            }

            public sealed override int GetHashCode()
            {
                // This delegates to the comparer overload with FSharp.Core's default generic
                // equality comparer, so both hash paths give the same number.
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The Tag check runs before any cast, so the casts of other below cannot fail, and
            /// values of different cases are never equal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (!(obj is NewResult<Type, Id> other) || Tag != other.Tag)
                    return false;

                switch (this)
                {
                    case ExistingId existing:
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Id>(comp, existing._id, ((ExistingId)other)._id);
                    case UnknownError error:
                        // Exception does not override Equals, so two UnknownError values match
                        // only when they wrap the same exception object.
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, error.item, ((UnknownError)other).item);
                    default:
                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Id>(comp, ((Success)this)._id, ((Success)other)._id);
                }
            }

            /// <summary>
            /// This typed overload uses FSharp.Core's equivalence-relation equality helpers
            /// directly instead of a caller-supplied comparer, and it returns false for null.
            /// </summary>
            public bool Equals(NewResult<Type, Id> obj)
            {
                if (obj == null || Tag != obj.Tag)
                    return false;

                switch (this)
                {
                    case ExistingId existing:
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Id>(existing._id, ((ExistingId)obj)._id);
                    case UnknownError error:
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(error.item, ((UnknownError)obj).item);
                    default:
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Id>(((Success)this)._id, ((Success)obj)._id);
                }
            }

            /// <summary>
            /// It returns false for null or for any other type, and otherwise forwards to the typed
            /// Equals, so both overloads agree.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (obj is NewResult<Type, Id> other)
                    return Equals(other);
                return false;
            }

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Success : NewResult<Type, Id>
            {
                /// <summary>
                /// Equality and hashing read this internal field directly, and the public id
                /// property only exposes it.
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
            public class ExistingId : NewResult<Type, Id>
            {
                internal readonly Id _id;

                internal ExistingId(Id _id)
                {
                    this._id = _id;
                }

                /// <summary>
                /// The attribute's first number matches this case's tag and the second gives the
                /// field position within the case.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public Id id => _id;
            }

            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class UnknownError : NewResult<Type, Id>
            {
                /// <summary>
                /// The wrapped exception is kept as given, and equality and hashing in the base
                /// class compare it.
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

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract partial class UpdateResult<Type, Id> : IEquatable<UpdateResult<Type, Id>>, IStructuralEquatable
        {
            /// <summary>
            /// These constants must match UpdateResult's Tag property and the tag numbers its
            /// GetHashCode mixes in.
            /// </summary>
            public static class Tags { public const int Success = 0; public const int UnknownId = 1; public const int UnknownError = 2; }
            /// <summary>
            /// Success carries no data, so one instance is shared for each closed generic type and
            /// the Success property always returns it.
            /// </summary>
            internal static readonly UpdateResult<Type, Id> _unique_Success = new _Success();

            internal UpdateResult()
            {
            }

            public static UpdateResult<Type, Id> Success => _unique_Success;

            /// <summary>
            /// IsSuccess tests the runtime type, which holds for the shared instance.
            /// </summary>
            public bool IsSuccess => this is _Success;

            public static UpdateResult<Type, Id> NewUnknownId(Id item) => new UnknownId(item);

            public bool IsUnknownId => this is UnknownId;

            public static UpdateResult<Type, Id> NewUnknownError(Exception item) => new UnknownError(item);

            public bool IsUnknownError => this is UnknownError;

            public int Tag
            {
                get
                {
                    if (this is UnknownError)
                        return 2;
                    if (this is UnknownId)
                        return 1;
                    return 0;
                }
            }

            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UpdateResult<Type, Id>, string>>(
                    new PrintfFormat<FSharpFunc<UpdateResult<Type, Id>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UpdateResult<Type, Id>, string>>(
                    new PrintfFormat<FSharpFunc<UpdateResult<Type, Id>, string>, Unit, string, string, UpdateResult<Type, Id>>("%+A")).Invoke(this);
            }

            /// <summary>
            /// The data-carrying cases mix tag and value as NewResult does: an UnknownId whose id
            /// hashes to 10 gives -1640531527 + 10 + 64 = -1640531453, and UnknownError uses a tag
            /// term of 128. Success reaches the default branch and returns Tag, which is 0, so
            /// every success hashes alike.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                switch (this)
                {
                    case UnknownId unknownId:
                        {
                            const int tag = 1;
                            int valueHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Id>(comp, unknownId.item);
                            return -1640531527 + (valueHash + ((tag << 6) + (tag >> 2)));
                        }
                    case UnknownError error:
                        {
                            const int tag = 2;
                            int valueHash = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, error.item);
                            return -1640531527 + (valueHash + ((tag << 6) + (tag >> 2)));
                        }
                    default:
                        return Tag;
                }
            }

            /// <summary>
            /// This delegates to the comparer overload with FSharp.Core's default generic equality
            /// comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
        }
    }
}
