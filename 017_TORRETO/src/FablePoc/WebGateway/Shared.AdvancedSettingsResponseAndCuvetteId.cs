/*
 * Defines three F#-style union types: a two-case message carrying either a string array or a
 * single string, a closed set of eight cuvette kinds, and a three-case cuvette volume. Each case
 * object holds its payload or tag in a readonly field set once by an internal constructor, so
 * values are built only inside this assembly and then shared. Message equality first matches the
 * case, then compares payloads: arrays element by element through the F# structural helpers, and
 * strings by content. Cuvette kinds are identified purely by an integer tag, and equality,
 * hashing, ordering and the readable label all read that tag. The static case properties return
 * one shared instance per case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public abstract partial class AdvancedSettingsStoreResponseMsg : IEquatable<Shared.AdvancedSettingsStoreResponseMsg>, IStructuralEquatable, IComparable<Shared.AdvancedSettingsStoreResponseMsg>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Structural equality with a caller-supplied comparer, used through
            /// IStructuralEquatable. It maps each side to a case number and returns false when the
            /// numbers differ, so a CommandArguments never equals an Output. For two
            /// CommandArguments the comparer is passed to the F# generic equality helper. For two
            /// Outputs the strings are compared with string.Equals, and comp is ignored.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    // If obj is null or of another type, the cast yields null and the method
                    // returns false below.
                    AdvancedSettingsStoreResponseMsg that = obj as AdvancedSettingsStoreResponseMsg;
                    if (that != null)
                    {
                        int num;
                        // Output maps to 1 and any other subclass maps to 0. A mismatch means the
                        // cases differ.
                        if (!(this is AdvancedSettingsStoreResponseMsg.Output)) { num = 0; } else { num = 1; }
                        int num2;
                        if (!(that is AdvancedSettingsStoreResponseMsg.Output)) { num2 = 0; } else { num2 = 1; }
                        if (num == num2)
                        {
                            // Once the case numbers are equal, both sides are treated as the same
                            // case, and the casts below rely on that.
                            if (this is AdvancedSettingsStoreResponseMsg.CommandArguments)
                            {
                                AdvancedSettingsStoreResponseMsg.CommandArguments commandArguments = (AdvancedSettingsStoreResponseMsg.CommandArguments)this;
                                AdvancedSettingsStoreResponseMsg.CommandArguments commandArguments2 = (AdvancedSettingsStoreResponseMsg.CommandArguments)that;
                                // Example: two CommandArguments holding {"a","b"} in separate
                                // arrays compare equal here, because F# generic equality compares
                                // arrays element by element rather than by reference.
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, commandArguments.item, commandArguments2.item);
                            }
                            AdvancedSettingsStoreResponseMsg.Output output = (AdvancedSettingsStoreResponseMsg.Output)this;
                            AdvancedSettingsStoreResponseMsg.Output output2 = (AdvancedSettingsStoreResponseMsg.Output)that;
                            // string.Equals with two arguments compares ordinally and treats two
                            // null strings as equal.
                            return string.Equals(output.item, output2.item);
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Typed equality used by IEquatable and by Equals(object). It follows the same
            /// case-then-payload steps as the comparer overload. Array payloads go through the F#
            /// equivalence-relation helper, which takes no comparer.
            /// </summary>
            public bool Equals(AdvancedSettingsStoreResponseMsg obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num;
                        if (!(this is AdvancedSettingsStoreResponseMsg.Output)) { num = 0; } else { num = 1; }
                        int num2;
                        if (!(obj is AdvancedSettingsStoreResponseMsg.Output)) { num2 = 0; } else { num2 = 1; }
                        if (num == num2)
                        {
                            if (this is AdvancedSettingsStoreResponseMsg.CommandArguments)
                            {
                                AdvancedSettingsStoreResponseMsg.CommandArguments commandArguments = (AdvancedSettingsStoreResponseMsg.CommandArguments)this;
                                AdvancedSettingsStoreResponseMsg.CommandArguments commandArguments2 = (AdvancedSettingsStoreResponseMsg.CommandArguments)obj;
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(commandArguments.item, commandArguments2.item);
                            }
                            AdvancedSettingsStoreResponseMsg.Output output = (AdvancedSettingsStoreResponseMsg.Output)this;
                            AdvancedSettingsStoreResponseMsg.Output output2 = (AdvancedSettingsStoreResponseMsg.Output)obj;
                            // Uses the same ordinal, null-tolerant string comparison as the
                            // comparer overload.
                            return string.Equals(output.item, output2.item);
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Rejects null and unrelated types, then delegates to the typed overload, so the two
            /// overloads always agree.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                AdvancedSettingsStoreResponseMsg that = obj as AdvancedSettingsStoreResponseMsg;
                if (that != null)
                {
                    return Equals(that);
                }
                return false;
            }

            /// <summary>
            /// Case carrying an array of strings. The constructor stores the array reference it
            /// receives, and readonly only prevents reassigning the field. Changes made to the
            /// array after construction therefore show through Item and affect equality.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(AdvancedSettingsStoreResponseMsg.CommandArgumentsDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class CommandArguments : Shared.AdvancedSettingsStoreResponseMsg
            {
                /// <summary>
                /// Hidden in the debugger so the value appears once, through
                /// CommandArgumentsDebugTypeProxy.Item.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string[] item;

                [DebuggerNonUserCode]
                internal CommandArguments(string[] item)
                {
                    this.item = item;
                }

                /// <summary>
                /// CompilationMapping marks this as field 0 of case 0, which lets F# reflection map
                /// the property back to its union case.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public string[] Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Case carrying a single string, which may be null because the constructor does not
            /// check it. Equality compares the string by content.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(AdvancedSettingsStoreResponseMsg.OutputDebugTypeProxy))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Output : Shared.AdvancedSettingsStoreResponseMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item;

                [DebuggerNonUserCode]
                internal Output(string item)
                {
                    this.item = item;
                }

                /// <summary>
                /// Marks field 0 of case 1, matching the number that Output receives in the
                /// equality methods.
                /// </summary>
                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return item;
                    }
                }
            }

            /// <summary>
            /// Named in the DebuggerTypeProxy attribute on CommandArguments. The debugger
            /// constructs it with the inspected instance and displays its Item property in place of
            /// the raw fields.
            /// </summary>
            [SpecialName]
            internal class CommandArgumentsDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal CommandArguments _obj;

                [DebuggerNonUserCode]
                public CommandArgumentsDebugTypeProxy(CommandArguments obj)
                {
                    _obj = obj;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                public string[] Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }

            /// <summary>
            /// Plays the same role for Output: it wraps the instance and exposes its string as Item
            /// for the debugger.
            /// </summary>
            [SpecialName]
            internal class OutputDebugTypeProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Output _obj;

                [DebuggerNonUserCode]
                public OutputDebugTypeProxy(Output obj)
                {
                    _obj = obj;
                }

                [DebuggerNonUserCode]
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public string Item
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _obj.item;
                    }
                }
            }
        }

        /// <summary>
        /// Eight-case enumeration of cuvette kinds with no payload. Each value is an integer tag
        /// from 0 to 7, and each static case property returns one shared instance created in the
        /// static fields below. The internal constructor can still make further instances, so
        /// equality, hashing and ordering compare tags, never references.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public sealed class CuvetteId : IEquatable<Shared.CuvetteId>, IStructuralEquatable, IComparable<Shared.CuvetteId>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Case number, 0 to 7 for the shared instances. It is read by every Is property, Tag,
            /// equality, comparison, hashing and, through Tag, DisplayName.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// The static fields build one instance per case when the type initialises. The static
            /// properties below hand out these same objects.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CuvetteId _unique_NoCuvette = new CuvetteId(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CuvetteId _unique_PEEKZetaCell = new CuvetteId(1);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CuvetteId _unique_MelsaliaQuartz = new CuvetteId(2);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CuvetteId _unique_MelsaliaDisposable = new CuvetteId(3);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CuvetteId _unique_MelsaliaDisposableZetaCell = new CuvetteId(4);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CuvetteId _unique_DipCell = new CuvetteId(5);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CuvetteId _unique_GenericDlsEls = new CuvetteId(6);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CuvetteId _unique_GenericDlsOnly = new CuvetteId(7);

            /// <summary>
            /// Each case has a static accessor paired with an Is test, and both use the same tag
            /// number.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static CuvetteId NoCuvette
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NoCuvette;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsNoCuvette
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag == 0;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static CuvetteId PEEKZetaCell
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_PEEKZetaCell;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsPEEKZetaCell
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag == 1;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static CuvetteId MelsaliaQuartz
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_MelsaliaQuartz;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsMelsaliaQuartz
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag == 2;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static CuvetteId MelsaliaDisposable
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_MelsaliaDisposable;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsMelsaliaDisposable
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag == 3;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static CuvetteId MelsaliaDisposableZetaCell
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_MelsaliaDisposableZetaCell;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsMelsaliaDisposableZetaCell
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag == 4;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static CuvetteId DipCell
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_DipCell;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsDipCell
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag == 5;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static CuvetteId GenericDlsEls
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_GenericDlsEls;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsGenericDlsEls
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag == 6;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static CuvetteId GenericDlsOnly
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_GenericDlsOnly;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsGenericDlsOnly
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag == 7;
                }
            }

            /// <summary>
            /// Exposes the raw case number, which is also the sort key used by CompareTo.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return _tag;
                }
            }

            /// <summary>
            /// Internal, so only this assembly can create values. A tag outside 0 to 7 would
            /// produce a value that every Is property rejects and that DisplayName shows as No
            /// Cuvette.
            /// </summary>
            [DebuggerNonUserCode]
            internal CuvetteId(int tag)
            {
                _tag = tag;
            }

            /// <summary>
            /// Feeds the DebuggerDisplay attribute, using F# structured printing with the %+0.8A
            /// format to render the value for the debugger window.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CuvetteId, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Formats with F#'s %A structured printer, so a case without payload renders as its
            /// case name, for example DipCell.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CuvetteId, string>, Unit, string, string, Shared.CuvetteId>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by tag, so the case order 0 to 7 above is the sort order. Against a null
            /// argument it returns 1, so null sorts before any value.
            /// </summary>
            public int CompareTo(CuvetteId obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int tag = _tag;
                        int tag2 = obj._tag;
                        // Example: comparing DipCell (5) with MelsaliaQuartz (2) returns 3;
                        // callers should test only the sign.
                        if (tag != tag2)
                        {
                            return tag - tag2;
                        }
                        return 0;
                    }
                    // A non-null value is greater than null.
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Casts without a type check. An argument that is not a CuvetteId throws
            /// InvalidCastException, while null passes the cast and yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((CuvetteId)obj);
            }

            /// <summary>
            /// The comparer argument is never consulted. The body repeats the tag subtraction of
            /// CompareTo(CuvetteId).
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                CuvetteId cuvetteId = (CuvetteId)obj;
                if (this != null)
                {
                    if (cuvetteId != null)
                    {
                        int tag = _tag;
                        int tag2 = cuvetteId._tag;
                        if (tag != tag2)
                        {
                            return tag - tag2;
                        }
                        return 0;
                    }
                    return 1;
                }
                if (cuvetteId != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// The hash is the tag itself. Equal values share a tag and so always get equal hashes,
            /// and the eight shared cases hash to 0 through 7 without collision.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return _tag;
                }
                return 0;
            }

            /// <summary>
            /// Routes through the comparer overload so both hash paths return the same number.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares tags only and does not use the comparer. If obj is null or not a CuvetteId,
            /// the result is false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    CuvetteId cuvetteId = obj as CuvetteId;
                    if (cuvetteId != null)
                    {
                        int tag = _tag;
                        int tag2 = cuvetteId._tag;
                        return tag == tag2;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Maps the tag to a label for display. Example: MelsaliaQuartz has tag 2 and shows
            /// Quartz Cuvette, while PEEKZetaCell has tag 1 and shows Flow Cell.
            /// </summary>
            public string DisplayName
            {
                get
                {
                    switch (Tag)
                    {
                        case 1:
                            return "Flow Cell";
                        case 2:
                            return "Quartz Cuvette";
                        case 3:
                            return "DLS Disposable Cuvette";
                        // Tag 4 (MelsaliaDisposableZetaCell) is labelled as a zeta cell, while tag
                        // 3 gets the DLS disposable label.
                        case 4:
                            return "Zeta Disposable Cell";
                        case 5:
                            return "Dip Cell";
                        // Tag 7 (GenericDlsOnly) gets the DLS label and tag 6 (GenericDlsEls) gets
                        // the zeta label. The order of cases in the switch does not change the
                        // result.
                        case 7:
                            return "Generic DLS Cell";
                        case 6:
                            return "Generic Zeta Cell";
                        // Covers tag 0 (NoCuvette) and any tag outside 1 to 7.
                        default:
                            return "No Cuvette";
                    }
                }
            }

            /// <summary>
            /// Typed equality: two values are equal exactly when their tags match, whether or not
            /// they are the same shared instance.
            /// </summary>
            public bool Equals(CuvetteId obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int tag = _tag;
                        int tag2 = obj._tag;
                        return tag == tag2;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Filters out null and other types, then defers to the typed overload so every
            /// equality path gives the same answer.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                CuvetteId that = obj as CuvetteId;
                if (that != null)
                {
                    return Equals(that);
                }
                return false;
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public sealed partial class CuvetteVolume : IEquatable<Shared.CuvetteVolume>, IStructuralEquatable, IComparable<Shared.CuvetteVolume>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Three-case volume enumeration built the same way as CuvetteId: an integer tag from 0
            /// to 2 with one shared instance per case. Unlike CuvetteId, the Is tests here compare
            /// the Tag property rather than reading the field directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Created once when the type initialises. TwoMicroLiters, FourtyFiveMicroLiters and
            /// Unknown return these objects, with tags 0, 1 and 2.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CuvetteVolume _unique_TwoMicroLiters = new CuvetteVolume(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CuvetteVolume _unique_FourtyFiveMicroLiters = new CuvetteVolume(1);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly CuvetteVolume _unique_Unknown = new CuvetteVolume(2);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static CuvetteVolume TwoMicroLiters
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_TwoMicroLiters;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsTwoMicroLiters
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 0;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static CuvetteVolume FourtyFiveMicroLiters
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_FourtyFiveMicroLiters;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsFourtyFiveMicroLiters
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 1;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public static CuvetteVolume Unknown
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_Unknown;
                }
            }

            /// <summary>
            /// Internal like the CuvetteId constructor, so code outside the assembly obtains values
            /// only through the three static properties.
            /// </summary>
            [DebuggerNonUserCode]
            internal CuvetteVolume(int tag)
            {
                _tag = tag;
            }
        }
    }
}
