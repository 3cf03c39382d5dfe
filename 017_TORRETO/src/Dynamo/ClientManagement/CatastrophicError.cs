/*
 * Defines an error value that carries a single details string, and a Reporter that holds a
 * publish–subscribe system typed to those error values. Equality, ordering and hashing of an error
 * all come from its details string alone. So two errors with the same details are equal, hash
 * alike and compare as zero, which lets them serve as dictionary keys or be sorted by their text.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static TORRETO.AkkaUtilities.PubSub;

namespace TORRETO.Dynamo.ClientManagement;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class CatastrophicError
{
    /// <summary>
    /// Single-case union type: it has one case, so Tag is always 0 and no case dispatch is needed
    /// anywhere below.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class Error : IEquatable<CatastrophicError.Error>, IStructuralEquatable, IComparable<CatastrophicError.Error>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The only state of an error, set once in the constructor; null is stored as given.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _details;

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string details
        {
            [DebuggerNonUserCode] get { return this._details; }
        }

        /// <summary>
        /// Public way to build an error, since the constructor is internal; it passes the string
        /// through unchanged.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static CatastrophicError.Error NewCatastrophicError(string _details)
        {
            return new CatastrophicError.Error(_details);
        }

        [DebuggerNonUserCode]
        internal Error(string _details)
        {
            this._details = _details;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get { return 0; }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Debugger view uses F# structured formatting, with the 0.8 flags limiting how deep
            // and wide the printed value goes.
            return ExtraTopLevelOperators
                .PrintFormatToString(
                    new PrintfFormat<FSharpFunc<CatastrophicError.Error, string>, Unit, string, string,
                        string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators
                .PrintFormatToString(
                    new PrintfFormat<FSharpFunc<CatastrophicError.Error, string>, Unit, string, string,
                        CatastrophicError.Error>("%+A")).Invoke(this);
        }

        /// <summary>
        /// A null error sorts before any non-null one. Otherwise the details are compared by
        /// ordinal character codes, so "B" (66) sorts before "a" (97), with no culture or case
        /// folding.
        /// </summary>
        public int CompareTo(CatastrophicError.Error obj)
        {
            if ((object)this != null)
            {
                if ((object)obj != null)
                {
                    CatastrophicError.Error x = this;
                    CatastrophicError.Error y = obj;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    return string.CompareOrdinal(x._details, y._details);
                }

                return 1;
            }

            if ((object)obj != null)
                return -1;
            return 0;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException when obj is non-null but not an Error.
            return this.CompareTo((CatastrophicError.Error)obj);
        }

        /// <summary>
        /// Gives the same ordinal order as CompareTo(Error) whatever comparer is passed in.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            CatastrophicError.Error x = (CatastrophicError.Error)obj;
            if ((object)this != null)
            {
                if ((object)(CatastrophicError.Error)obj != null)
                {
                    CatastrophicError.Error x1 = this;
                    CatastrophicError.Error y = x;
                    return string.CompareOrdinal(x1._details, y._details);
                }

                return 1;
            }

            if ((object)(CatastrophicError.Error)obj != null)
                return -1;
            return 0;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if ((object)this == null)
                return 0;
            int num = 0;
            CatastrophicError.Error error = this;
            num = 0;
            // The hash is this constant plus the details hash; num stays 0, so the shift terms add
            // nothing. Null details therefore hash to exactly -1640531527.
            int num1 = -1640531527;
            string str = error._details;
            return num1 + ((object)str != null ? ((object)str).GetHashCode() : 0) + (num << 6) + (num >> 2);
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if ((object)this != null)
            {
                if (obj is CatastrophicError.Error error)
                {
                    CatastrophicError.Error x = this;
                    CatastrophicError.Error y = error;
                    // An ordinal, case-sensitive test that agrees with CompareTo: "a" and "A" are
                    // unequal and also compare as non-zero.
                    return string.Equals(x._details, y._details);
                }

                return false;
            }

            return (object)obj == null;
        }

        public bool Equals(CatastrophicError.Error obj)
        {
            if ((object)this != null)
            {
                if ((object)obj != null)
                {
                    CatastrophicError.Error x = this;
                    CatastrophicError.Error y = obj;
                    return string.Equals(x._details, y._details);
                }

                return false;
            }

            return (object)obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            // Any object that is not an Error, including null, is unequal to this error.
            if (obj is CatastrophicError.Error error)
                return this.Equals(error);
            return false;
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public partial class Reporter
    {
        /// <summary>
        /// Publish–subscribe system whose messages are Error values.
        /// </summary>
        internal PubSubSystem<CatastrophicError.Error> ps;
    }
}
