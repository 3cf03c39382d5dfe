/*
 * Defines two result types for database write operations, each a closed set of cases that callers
 * tell apart by type tests, the Is* properties or the integer Tag.
 * UpdateOrNewMultiplesWithBinaryResult has three cases: Success, carrying an int; EmptyId, a
 * single shared instance; and UnknownError, carrying an Exception. Values are built only through
 * the static New* factories and the EmptyId property, because every constructor is internal.
 * Equality and hashing first compare the case and then compare the payload, so two results are
 * equal when both the case and the carried value match. DeleteWithBinaryResult follows the same
 * pattern, with a shared Success instance and cases for an unknown Id and an unknown error.
 */
namespace TORRETO.TouchPersistence.Persistence
{
    using System;
    using Microsoft.FSharp.Core;

    public static partial class IDatabaseCrud
    {
        public abstract partial class UpdateOrNewWithBinaryResult<Type, Id> : System.IEquatable<IDatabaseCrud.UpdateOrNewWithBinaryResult<Type, Id>>, System.Collections.IStructuralEquatable
        {
            internal partial class eg
            {
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [System.Diagnostics.DebuggerNonUserCode]
                public System.Exception Item
                {
                    [System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }
        }

        /// <summary>
        /// Abstract base of a three-case F# union (SumType mapping); the concrete cases are the
        /// nested Success, _EmptyId and UnknownError classes, and Tag numbers them 0, 1 and 2.
        /// </summary>
        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class UpdateOrNewMultiplesWithBinaryResult<Type, Id> : System.IEquatable<IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>>, System.Collections.IStructuralEquatable
        {
            /// <summary>
            /// Holds the one _EmptyId instance for each closed generic type, so every EmptyId read
            /// for a given Type and Id hands out the same object.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id> _unique_EmptyId;

            /// <summary>
            /// Runs once per closed generic type before first use and creates the shared EmptyId
            /// instance that the EmptyId getter returns.
            /// </summary>
            static UpdateOrNewMultiplesWithBinaryResult()
            {
                _unique_EmptyId = new IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>._EmptyId();
            }

            /// <summary>
            /// Internal so that code outside this assembly cannot derive new cases; the type tests
            /// in Tag, Equals and GetHashCode rely on only the nested cases existing.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal UpdateOrNewMultiplesWithBinaryResult()
            {
            }

            /// <summary>
            /// Factory for case 0; each call allocates a new Success that holds the given count, so
            /// equality of two Success values rests on the int and not on reference.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id> NewSuccess(int item)
            {
                return new IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.Success(item);
            }

            /// <summary>
            /// Type test against the nested Success class; it is true for exactly the values that
            /// Tag reports as 0.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsSuccess
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this is IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.Success;
                }
            }

            /// <summary>
            /// Case 1 carries no data, so instead of a factory it exposes the shared instance built
            /// in the static constructor.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id> EmptyId
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get
                {
                    return IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>._unique_EmptyId;
                }
            }

            /// <summary>
            /// Tests the runtime type rather than reference identity with _unique_EmptyId; either
            /// test gives the same answer because _EmptyId is internal and is constructed only in
            /// the static constructor.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsEmptyId
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this is IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>._EmptyId;
                }
            }

            /// <summary>
            /// Factory for case 2; the exception is stored as given, and its equality and hash
            /// later come from FSharp.Core's generic helpers rather than from a message comparison
            /// here.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id> NewUnknownError(System.Exception item)
            {
                return new IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.UnknownError(item);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsUnknownError
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this is IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.UnknownError;
                }
            }

            /// <summary>
            /// Maps the runtime case class to its union index: UnknownError gives 2, _EmptyId gives
            /// 1, and anything else falls through to 0, which is Success.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    int tag;
                    // Checks the highest index first; any value that is neither UnknownError nor
                    // _EmptyId is reported as Success by the final else.
                    if (this is IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.UnknownError)
                    {
                        tag = 2;
                    }
                    else
                    {
                        if (this is IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>._EmptyId)
                        {
                            tag = 1;
                        }
                        else
                        {
                            tag = 0;
                        }
                    }
                    return tag;
                }
            }

            /// <summary>
            /// The DebuggerDisplay attribute on the class calls this to render the value in a
            /// debugger, using the "%+0.8A" structured format.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>, string>>(new PrintfFormat<FSharpFunc<IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Formats the value with F#'s structured "%+A" printer, so the output shows the case
            /// name and its payload instead of a type name.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>, string>>(new PrintfFormat<FSharpFunc<IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>, string>, Unit, string, string, IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Mixes the case tag with the payload hash using a shift-and-add step. The
            /// payload-less EmptyId case returns its Tag, so it always hashes to 1.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    if (this is IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.Success success)
                    {
                        hash = 0;
                        // The seed is the Success tag 0, so the shifts add nothing; for example,
                        // Success(5) gives -1640531527 + (5 + 0) = -1640531522. The int addition
                        // wraps on overflow without throwing.
                        hash = -1640531527 + (success.item + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    if (this is IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.UnknownError unknownError)
                    {
                        hash = 2;
                        // The seed is the UnknownError tag 2, and (2 << 6) + (2 >> 2) = 128 + 0 =
                        // 128, so the result is -1640531527 + (hash of the exception under comp +
                        // 128).
                        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.Exception>(comp, unknownError.item) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    // Only EmptyId reaches this point, because both payload cases return above.
                    return this.Tag;
                }

                return 0;
            }

            /// <summary>
            /// Delegates to the comparer overload with FSharp.Core's generic equality comparer,
            /// which keeps this hash consistent with Equals(object).
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality used through IStructuralEquatable. A non-union object, or null,
            /// gives false; otherwise the tags must match before the payloads are compared under
            /// the given comparer.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id> other = obj as IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>;
                    if (other != null)
                    {
                        // Tags are compared first so that the casts below cannot fail: when the
                        // tags match, other is an instance of the same nested case class as this.
                        if (this.Tag == other.Tag)
                        {
                            if (this is IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.Success thisSuccess)
                            {
                                IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.Success otherSuccess = (IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.Success)other;
                                // Success payloads are compared as plain ints.
                                return thisSuccess.item == otherSuccess.item;
                            }
                            if (this is IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.UnknownError thisError)
                            {
                                IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.UnknownError otherError = (IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.UnknownError)other;
                                // Exceptions are compared through the supplied comparer, which
                                // keeps this result consistent with GetHashCode(comp) when both
                                // use the same comparer.
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<System.Exception>(comp, thisError.item, otherError.item);
                            }
                            // Reached only when both values are EmptyId; matching tags suffice
                            // because that case has no payload.
                            return true;
                        }
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return !(obj != null);
                }
            }

            /// <summary>
            /// Typed equality from IEquatable, with the same tag-then-payload order as the comparer
            /// overload. A null argument gives false.
            /// </summary>
            public bool Equals(IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id> obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (this.Tag == obj.Tag)
                        {
                            if (this is IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.Success thisSuccess)
                            {
                                IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.Success otherSuccess = (IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.Success)obj;
                                return thisSuccess.item == otherSuccess.item;
                            }
                            if (this is IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.UnknownError thisError)
                            {
                                IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.UnknownError otherError = (IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.UnknownError)obj;
                                // Unlike the comparer overload, this branch compares the
                                // exceptions with FSharp.Core's parameterless generic equality, so
                                // the result does not depend on any comparer passed in elsewhere.
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<System.Exception>(thisError.item, otherError.item);
                            }
                            return true;
                        }
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return !(obj != null);
                }
            }

            /// <summary>
            /// Sealed so that no case class can change equality; an argument that is null or of
            /// another type gives false, and any other argument goes to the typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id> other = obj as IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>;
                if (other != null)
                {
                    return this.Equals(other);
                }
                return false;
            }

            /// <summary>
            /// Case 0, which carries an int; its constructor is internal, so instances come only
            /// from NewSuccess.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerTypeProxy(typeof(IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<,>.SuccessDebugView))]
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Success : IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>
            {
                /// <summary>
                /// The count that Equals, GetHashCode and the debug view read directly; it is
                /// readonly, so a value's hash stays fixed after construction.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly int item;

                [System.Diagnostics.DebuggerNonUserCode]
                internal Success(int item)
                {
                    this.item = item;
                }

                /// <summary>
                /// Public read-only access to the int, mapped as field 0 of case 0 for F# pattern
                /// matching and reflection.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [System.Diagnostics.DebuggerNonUserCode]
                public int Item
                {
                    [System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Case 1. The class is internal, so outside code reaches this case only through the
            /// EmptyId property and the IsEmptyId or Tag checks.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerTypeProxy(typeof(IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<,>.EmptyIdDebugView))]
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            internal class _EmptyId : IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>
            {
                [System.Diagnostics.DebuggerNonUserCode]
                internal _EmptyId()
                {
                }
            }

            /// <summary>
            /// Case 2, which wraps an Exception; its field is readonly, but the exception object
            /// itself stays shared with whoever created it.
            /// </summary>
            [Serializable]
            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerTypeProxy(typeof(IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<,>.UnknownErrorDebugView))]
            [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class UnknownError : IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal readonly System.Exception item;

                [System.Diagnostics.DebuggerNonUserCode]
                internal UnknownError(System.Exception item)
                {
                    this.item = item;
                }

                /// <summary>
                /// Exposes the wrapped exception, mapped as field 0 of case 2.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [System.Diagnostics.DebuggerNonUserCode]
                public System.Exception Item
                {
                    [System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this.item;
                    }
                }
            }

            /// <summary>
            /// Named by DebuggerTypeProxy on Success, so a debugger inspecting a Success shows this
            /// class's public Item instead of the raw fields.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class SuccessDebugView
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.Success _obj;

                [System.Diagnostics.DebuggerNonUserCode]
                public SuccessDebugView(IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.Success obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [System.Diagnostics.DebuggerNonUserCode]
                public int Item
                {
                    [System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }

            /// <summary>
            /// Proxy for _EmptyId; it has no public members because that case carries no data.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class EmptyIdDebugView
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>._EmptyId _obj;

                [System.Diagnostics.DebuggerNonUserCode]
                public EmptyIdDebugView(IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>._EmptyId obj)
                {
                    this._obj = obj;
                }
            }

            /// <summary>
            /// Proxy for UnknownError; its Item reads the wrapped exception straight from the case
            /// object.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            internal class UnknownErrorDebugView
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.UnknownError _obj;

                [System.Diagnostics.DebuggerNonUserCode]
                public UnknownErrorDebugView(IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.UnknownError obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [System.Diagnostics.DebuggerNonUserCode]
                public System.Exception Item
                {
                    [System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item;
                    }
                }
            }
        }

        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract partial class DeleteWithBinaryResult<Type, Id> : System.IEquatable<IDatabaseCrud.DeleteWithBinaryResult<Type, Id>>, System.Collections.IStructuralEquatable
        {
            /// <summary>
            /// Shared payload-free Success instance for each closed generic type, built once in the
            /// static constructor.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly IDatabaseCrud.DeleteWithBinaryResult<Type, Id> _unique_Success;

            /// <summary>
            /// Runs before the first use of the type for a given Type and Id and fills the
            /// singleton that the Success property returns.
            /// </summary>
            static DeleteWithBinaryResult()
            {
                _unique_Success = new IDatabaseCrud.DeleteWithBinaryResult<Type, Id>._Success();
            }

            [System.Diagnostics.DebuggerNonUserCode]
            internal DeleteWithBinaryResult()
            {
            }

            /// <summary>
            /// Unlike the update result, the payload-free case here is index 0, so Success is a
            /// shared instance and not a factory.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static IDatabaseCrud.DeleteWithBinaryResult<Type, Id> Success
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return IDatabaseCrud.DeleteWithBinaryResult<Type, Id>._unique_Success;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsSuccess
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this is IDatabaseCrud.DeleteWithBinaryResult<Type, Id>._Success;
                }
            }

            /// <summary>
            /// Case 1 carries a value of the Id type parameter, so this is the case whose payload
            /// depends on the generic arguments.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static IDatabaseCrud.DeleteWithBinaryResult<Type, Id> NewUnknownId(Id item)
            {
                return new IDatabaseCrud.DeleteWithBinaryResult<Type, Id>.UnknownId(item);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsUnknownId
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this is IDatabaseCrud.DeleteWithBinaryResult<Type, Id>.UnknownId;
                }
            }

            /// <summary>
            /// Case 2 wraps an exception, with the same shape as the update result's UnknownError.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static IDatabaseCrud.DeleteWithBinaryResult<Type, Id> NewUnknownError(System.Exception item)
            {
                return new IDatabaseCrud.DeleteWithBinaryResult<Type, Id>.UnknownError(item);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsUnknownError
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this is IDatabaseCrud.DeleteWithBinaryResult<Type, Id>.UnknownError;
                }
            }

            /// <summary>
            /// Resolves the case index by type tests: UnknownError gives 2, UnknownId gives 1, and
            /// all other values, in effect the Success singleton, give 0.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    int tag;
                    if (this is IDatabaseCrud.DeleteWithBinaryResult<Type, Id>.UnknownError)
                    {
                        tag = 2;
                    }
                    else
                    {
                        if (this is IDatabaseCrud.DeleteWithBinaryResult<Type, Id>.UnknownId)
                        {
                            tag = 1;
                        }
                        else
                        {
                            tag = 0;
                        }
                    }
                    return tag;
                }
            }

            /// <summary>
            /// Same structured "%+0.8A" rendering as the update result, read by the DebuggerDisplay
            /// attribute on the class.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IDatabaseCrud.DeleteWithBinaryResult<Type, Id>, string>>(new PrintfFormat<FSharpFunc<IDatabaseCrud.DeleteWithBinaryResult<Type, Id>, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Renders the case name and any payload through F#'s "%+A" structured printer.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<IDatabaseCrud.DeleteWithBinaryResult<Type, Id>, string>>(new PrintfFormat<FSharpFunc<IDatabaseCrud.DeleteWithBinaryResult<Type, Id>, string>, Unit, string, string, IDatabaseCrud.DeleteWithBinaryResult<Type, Id>>("%+A")).Invoke(this);
            }
        }
    }
}
