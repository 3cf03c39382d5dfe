/*
 * Defines the values the database CRUD layer passes around. DeleteResult is a closed three-case
 * union: Success is one shared instance, UnknownId carries the id, and UnknownError carries the
 * exception. Callers tell the cases apart through the Is* properties, Tag or type tests.
 * RawBinaryData and TypedBinaryData are mutable records that pair a LiteDB document id with a byte
 * array or with a typed value. Equality, hashing, comparison and printing all go through F# core
 * library helpers, so results are structural over the fields. Nested debug view classes show each
 * case's payload in the debugger.
 */
using LiteDB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Unit = Microsoft.FSharp.Core.Unit;
using FSharpFunc = Microsoft.FSharp.Core.FSharpFunc<object, string>;
using LanguagePrimitives = Microsoft.FSharp.Core.LanguagePrimitives;
using HashCompare = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;
using ExtraTopLevelOperators = Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace TORRETO.TouchPersistence.Persistence
{
    public static partial class IDatabaseCrud
    {
        public abstract partial class UpdateOrNewResult<Type, Id>
        {
            /// <summary>
            /// Debugger proxy that shows the wrapped exception as Item, read straight from the
            /// case's internal field.
            /// </summary>
            internal class UnknownErrorDebugView
            {
                public UnknownErrorDebugView(UnknownError obj)
                {
                    _obj = obj;
                }
                internal UnknownError _obj;

                public Exception Item => _obj.item;
            }
        }

        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public abstract class DeleteResult<Type, Id> : IEquatable<DeleteResult<Type, Id>>, IStructuralEquatable
        {
            /// <summary>
            /// These constants must stay in step with the values the Tag property returns.
            /// </summary>
            public static class Tags { public const int Success = 0; public const int UnknownId = 1; public const int UnknownError = 2; }
            /// <summary>
            /// Every Success value is this one instance, so Success cases are also reference-equal,
            /// and Success needs no allocation.
            /// </summary>
            internal static readonly DeleteResult<Type, Id> _unique_Success = new _Success();

            /// <summary>
            /// The internal constructor stops code outside the assembly from deriving new cases,
            /// which keeps the set of cases closed for Tag and Equals.
            /// </summary>
            internal DeleteResult() { }
            public static DeleteResult<Type, Id> Success
            {
                get
                {
                    return _unique_Success;
                }
            }
            public bool IsSuccess
            {
                get
                {
                    // A type test against the private case class, so no tag lookup is needed.
                    return this is _Success;
                }
            }

            [Serializable]
            [DebuggerTypeProxy(typeof(DeleteResult<,>.SuccessDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class _Success : DeleteResult<Type, Id>
            {
                internal _Success() { }
            }
            internal class SuccessDebugView
            {
                public SuccessDebugView(_Success obj)
                {
                    _obj = obj;
                }
                internal _Success _obj;
            }
            /// <summary>
            /// Each call allocates a new case object, so two UnknownId results for the same id are
            /// equal through Equals but are not the same reference.
            /// </summary>
            public static DeleteResult<Type, Id> NewUnknownId(Id item)
            {
                return new UnknownId(item);
            }
            public bool IsUnknownId
            {
                get
                {
                    return this is UnknownId;
                }
            }
            [Serializable]
            [DebuggerTypeProxy(typeof(DeleteResult<,>.UnknownIdDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class UnknownId : DeleteResult<Type, Id>
            {
                /// <summary>
                /// The id that the delete could not find; it is fixed at construction.
                /// </summary>
                internal readonly Id item;

                internal UnknownId(Id item)
                {
                    this.item = item;
                }
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                public Id Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }
            internal class UnknownIdDebugView
            {
                public UnknownIdDebugView(UnknownId obj)
                {
                    _obj = obj;
                }
                internal UnknownId _obj;


                public Id Item
                {
                    get
                    {
                        return this._obj.item;
                    }
                }
            }
            /// <summary>
            /// Wraps the exception without inspecting it; a null exception is stored as given.
            /// </summary>
            public static DeleteResult<Type, Id> NewUnknownError(Exception item)
            {
                return new UnknownError(item);
            }
            public bool IsUnknownError
            {
                get
                {
                    return this is UnknownError;
                }
            }
            [Serializable]
            [DebuggerTypeProxy(typeof(DeleteResult<,>.UnknownErrorDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class UnknownError : DeleteResult<Type, Id>
            {
                internal readonly Exception item;

                internal UnknownError(Exception item)
                {
                    this.item = item;
                }
                [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
                public Exception Item
                {
                    get
                    {
                        return this.item;
                    }
                }
            }

            internal class UnknownErrorDebugView
            {
                public UnknownErrorDebugView(UnknownError obj)
                {
                    _obj = obj;
                }
                internal UnknownError _obj;

                public Exception Item => _obj.item;
            }

            /// <summary>
            /// Tests UnknownError first, then UnknownId, and falls through to 0, so _Success, the
            /// only other case here, gets the Success tag.
            /// </summary>
            public int Tag
            {
                get
                {
                    if (this is UnknownError)
                    {
                        return 2;
                    }
                    if (this is UnknownId)
                    {
                        return 1;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Called by the DebuggerDisplay attributes, where "nq" drops the surrounding quotes.
            /// It uses the F# structured "%+0.8A" format, whereas ToString uses "%+A".
            /// </summary>
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DeleteResult<Type, Id>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<DeleteResult<Type, Id>, string>, Unit, string, string, DeleteResult<Type, Id>>("%+A")).Invoke(this);
            }

            /// <summary>
            /// For a payload case, the hash mixes the payload hash with the tag. For example,
            /// UnknownId has tag 1, and (1&lt;&lt;6)+(1&gt;&gt;2) is 64, so the hash is -1640531527
            /// + h(id) + 64. UnknownError has tag 2, which adds 128. Success has no payload and
            /// returns its tag, 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is UnknownId unknownId)
                {
                    int tag = 1;
                    return -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<Id>(comp, unknownId.item) + ((tag << 6) + (tag >> 2)));
                }
                if (this is UnknownError unknownError)
                {
                    int tag = 2;
                    return -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, unknownError.item) + ((tag << 6) + (tag >> 2)));
                }
                return Tag;
            }

            /// <summary>
            /// Uses the F# generic equality comparer so the hash agrees with the structural Equals
            /// below.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Tags are compared first, so the casts to the other object's case class cannot fail
            /// once the tags match. Two Success values are equal with no further check.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (obj is DeleteResult<Type, Id> other && Tag == other.Tag)
                {
                    if (this is UnknownId unknownId)
                    {
                        // Ids are compared with the caller's comparer, so a custom comparer passed
                        // through IStructuralEquatable decides id equality.
                        return HashCompare.GenericEqualityWithComparerIntrinsic<Id>(comp, unknownId.item, ((UnknownId)other).item);
                    }
                    if (this is UnknownError unknownError)
                    {
                        // System.Exception does not override Equals, so unless comp does something
                        // special this amounts to comparing exception references.
                        return HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, unknownError.item, ((UnknownError)other).item);
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Same case-by-case logic as the comparer overload, but it uses the F# ER equality
            /// helpers instead of a supplied comparer. A null argument gives false.
            /// </summary>
            public bool Equals(DeleteResult<Type, Id> obj)
            {
                if (obj != null && Tag == obj.Tag)
                {
                    if (this is UnknownId unknownId)
                    {
                        return HashCompare.GenericEqualityERIntrinsic<Id>(unknownId.item, ((UnknownId)obj).item);
                    }
                    if (this is UnknownError unknownError)
                    {
                        return HashCompare.GenericEqualityERIntrinsic<Exception>(unknownError.item, ((UnknownError)obj).item);
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Sealed so that no case class can bring in a different equality. Non-DeleteResult
            /// objects and null give false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return obj is DeleteResult<Type, Id> other && Equals(other);
            }
        }

        /// <summary>
        /// CLIMutable gives the record a parameterless constructor and property setters, which lets
        /// LiteDB build it from a document. BsonId marks the id property as the document key.
        /// </summary>
        [Serializable]
        [Microsoft.FSharp.Core.CLIMutableAttribute]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class RawBinaryData<Id> : IEquatable<RawBinaryData<Id>>, IStructuralEquatable, IComparable<RawBinaryData<Id>>, IComparable, IStructuralComparable
        {
            internal Id _id;
            internal byte[] _data;
            /// <summary>
            /// Stores the array reference as given, so later changes to the caller's array show up
            /// in this record.
            /// </summary>
            public RawBinaryData(Id id, byte[] data)
            {
                this._id = id;
                this._data = data;
            }
            /// <summary>
            /// Leaves the id at its default and data as null until the setters run.
            /// </summary>
            public RawBinaryData()
            {
            }

            [LiteDB.BsonIdAttribute()]
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public Id id
            {
                get { return _id; }
                set { _id = value; }
            }
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public byte[] data
            {
                get { return _data; }
                set { _data = value; }
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<RawBinaryData<Id>, string>, Unit, string, string, RawBinaryData<Id>>("%+A")).Invoke(this);
            }

            /// <summary>
            /// A null argument sorts below any instance. Otherwise the ids decide the order, and
            /// the byte arrays are compared only when the ids tie.
            /// </summary>
            public int CompareTo(RawBinaryData<Id> obj)
            {
                if (obj == null)
                {
                    return 1;
                }
                int result = HashCompare.GenericComparisonWithComparerIntrinsic<Id>(LanguagePrimitives.GenericComparer, _id, obj._id);
                if (result != 0)
                {
                    return result;
                }
                return HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(LanguagePrimitives.GenericComparer, _data, obj._data);
            }

            /// <summary>
            /// The cast throws InvalidCastException for a non-RawBinaryData argument. Null casts
            /// through and returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((RawBinaryData<Id>)obj);
            }

            /// <summary>
            /// Same ordering as the typed CompareTo, but it uses the supplied comparer for both
            /// fields.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                RawBinaryData<Id> other = (RawBinaryData<Id>)obj;
                if (other == null)
                {
                    return 1;
                }
                int result = HashCompare.GenericComparisonWithComparerIntrinsic<Id>(comp, _id, other._id);
                if (result != 0)
                {
                    return result;
                }
                return HashCompare.GenericComparisonWithComparerIntrinsic<byte[]>(comp, _data, other._data);
            }

            /// <summary>
            /// Hashes data first and then id, the reverse of the field order. On the first step
            /// hash is 0, so the shift terms add nothing and the result is -1640531527 + h(data).
            /// The second step shifts that value and mixes in h(id).
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<byte[]>(comp, _data) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<Id>(comp, _id) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The ids are checked first, and the arrays are compared only when the ids match; any
            /// non-RawBinaryData object is unequal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (obj is RawBinaryData<Id> other)
                {
                    return HashCompare.GenericEqualityWithComparerIntrinsic<Id>(comp, _id, other._id)
                        && HashCompare.GenericEqualityWithComparerIntrinsic<byte[]>(comp, _data, other._data);
                }
                return false;
            }

            /// <summary>
            /// Uses the F# ER equality helpers on both fields, so byte arrays are compared by
            /// content and not by reference.
            /// </summary>
            public bool Equals(RawBinaryData<Id> obj)
            {
                if (obj != null)
                {
                    return HashCompare.GenericEqualityERIntrinsic<Id>(_id, obj._id)
                        && HashCompare.GenericEqualityERIntrinsic<byte[]>(_data, obj._data);
                }
                return false;
            }

            /// <summary>
            /// Sealed, and routes through the typed Equals so both overloads give the same answer.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return obj is RawBinaryData<Id> other && Equals(other);
            }
        }

        [Serializable]
        [Microsoft.FSharp.Core.CLIMutableAttribute]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed partial class TypedBinaryData<Type, Id> : IEquatable<TypedBinaryData<Type, Id>>, IStructuralEquatable, IComparable<TypedBinaryData<Type, Id>>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// These fields back the id and data properties below, and the constructor writes them
            /// directly.
            /// </summary>
            internal Id gj;
            internal Type gk;
            /// <summary>
            /// Stores the id and the typed value as given; data is held by reference when Type is a
            /// reference type.
            /// </summary>
            public TypedBinaryData(Id id, Type data)
            {
                this.gj = id;
                this.gk = data;
            }
            /// <summary>
            /// Leaves both fields at their defaults until the setters run, as CLIMutable
            /// construction needs.
            /// </summary>
            public TypedBinaryData()
            {
            }

            /// <summary>
            /// Marks id as the LiteDB document key, the same as in RawBinaryData.
            /// </summary>
            [LiteDB.BsonIdAttribute()]
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public Id id
            {
                get { return gj; }
                set { gj = value; }
            }
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public Type data
            {
                get { return gk; }
                set { gk = value; }
            }

            /// <summary>
            /// Prints the record with the F# "%+A" structured format, showing both fields by name.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<TypedBinaryData<Type, Id>, string>, Unit, string, string, TypedBinaryData<Type, Id>>("%+A")).Invoke(this);
            }
        }
    }
}
