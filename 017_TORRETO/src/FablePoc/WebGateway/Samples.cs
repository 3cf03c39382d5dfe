/*
 * Defines three F# union types with no case data: ParticleShape with two cases, RgModel with
 * seven, and MwRModel, whose cases here carry tags 1 to 3. Each value holds only an integer tag.
 * Callers get a case from a static property that returns a stored static instance, and test it
 * through Tag or the matching Is property. Equality, hashing and ordering all compare tags alone,
 * so cases sort by tag and can serve as dictionary keys or set members. ToString and the debugger
 * view render values through F# structured printf formatting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public static partial class Samples
        {
            [Serializable]
            [CompilationMapping(SourceConstructFlags.SumType)]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed partial class ParticleShape : IEquatable<ParticleShape>, IStructuralEquatable, IComparable<ParticleShape>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// The case number and the only instance state: 0 for Sphere, 1 for CoatedSphere.
                /// Every comparison, equality test and hash below reads this field and nothing
                /// else.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _tag;

                /// <summary>
                /// Built once when the type initializes, so every read of Sphere returns this same
                /// object rather than a new allocation.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly ParticleShape _unique_Sphere = new ParticleShape(0);

                /// <summary>
                /// Shared instance for tag 1, handed out by CoatedSphere.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly ParticleShape _unique_CoatedSphere = new ParticleShape(1);

                /// <summary>
                /// The CompilationMapping on the getter records this as union case 0, which is how
                /// F# reflection and pattern matching link the property to its case.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public static ParticleShape Sphere
                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                    get
                    {
                        return _unique_Sphere;
                    }
                }

                /// <summary>
                /// Tests the tag, not the reference, so a separately constructed instance with tag
                /// 0 also reports true.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsSphere
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return Tag == 0;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public static ParticleShape CoatedSphere
                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                    get
                    {
                        return _unique_CoatedSphere;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsCoatedSphere
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return Tag == 1;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public int Tag
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _tag;
                    }
                }

                /// <summary>
                /// Accepts any int without checking that it is 0 or 1. Code in this assembly can
                /// therefore build extra instances, and they still compare and hash as the case
                /// whose tag they share.
                /// </summary>
                [DebuggerNonUserCode]
                internal ParticleShape(int _tag)
                {
                    this._tag = _tag;
                }

                /// <summary>
                /// Backs the DebuggerDisplay attribute on the class, so the debugger shows the F#
                /// rendering of the case instead of the type name.
                /// </summary>
                [DebuggerNonUserCode]
                [SpecialName]
                internal object __DebugDisplay()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ParticleShape, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                }

                /// <summary>
                /// Uses F# %A structured formatting, which prints the case name rather than the tag
                /// number.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ParticleShape, string>, Unit, string, string, ParticleShape>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Orders by tag, so cases sort in declaration order. A null reference sorts before
                /// any instance, and two nulls compare equal.
                /// </summary>
                public int CompareTo(ParticleShape obj)
                {
                    if ((object)this != null)
                    {
                        if ((object)obj != null)
                        {
                            int thisTag = _tag;
                            int tag = obj._tag;
                            if (thisTag == tag)
                            {
                                return 0;
                            }
                            // Example: Sphere (tag 0) compared with CoatedSphere (tag 1) gives 0 <
                            // 1 and returns -1. The reverse order returns 1.
                            return (thisTag < tag) ? (-1) : 1;
                        }
                        // Any instance sorts after a null argument.
                        return 1;
                    }
                    if ((object)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }

                /// <summary>
                /// The hard cast throws InvalidCastException when obj is a non-null object of
                /// another type. A null obj passes the cast and reaches the null branch of the
                /// typed overload.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return CompareTo((ParticleShape)obj);
                }

                /// <summary>
                /// Structural comparison used by F# generic comparison. It orders by tag alone,
                /// exactly as the typed CompareTo does.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    // The cast runs before any null check, so an argument of the wrong type throws
                    // here. A null argument falls through to the null branches below.
                    ParticleShape other = (ParticleShape)obj;
                    if ((object)this != null)
                    {
                        if ((object)(ParticleShape)obj != null)
                        {
                            int thisTag = _tag;
                            int tag = other._tag;
                            if (thisTag == tag)
                            {
                                return 0;
                            }
                            return (thisTag < tag) ? (-1) : 1;
                        }
                        return 1;
                    }
                    if ((object)(ParticleShape)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }

                /// <summary>
                /// The hash is the tag itself: Sphere hashes to 0 and CoatedSphere to 1. Equal
                /// values therefore always share a hash, which keeps this consistent with Equals.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if ((object)this != null)
                    {
                        return _tag;
                    }
                    return 0;
                }

                [SpecialName]
                public sealed override int GetHashCode()
                {
                    // Routes through the structural overload with F#'s generic equality comparer,
                    // so both hash paths yield the tag.
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Uses a soft cast. An argument of any other type, or null, returns false instead
                /// of throwing. Two ParticleShape values are equal exactly when their tags match.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if ((object)this != null)
                    {
                        ParticleShape particleShape = obj as ParticleShape;
                        if (particleShape != null)
                        {
                            int thisTag = _tag;
                            int tag = particleShape._tag;
                            return thisTag == tag;
                        }
                        return false;
                    }
                    // Reached only when this is null, where equality holds only if obj is null
                    // too.
                    return (object)obj == null;
                }
            }

            /// <summary>
            /// Seven cases, tagged 0 through 6 in declaration order. It supports the same tag-based
            /// equality, hashing and ordering as ParticleShape and also exposes typed and object
            /// Equals overrides.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.SumType)]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public sealed class RgModel : IEquatable<RgModel>, IStructuralEquatable, IComparable<RgModel>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Holds 0 to 6 for the predefined cases. Ordering follows this number, so
                /// HollowSphere sorts first and RegularStar5Arms sorts last.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _tag;

                /// <summary>
                /// Shared instance for tag 0. Each case property returns its static field, so
                /// repeated reads give the same object.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly RgModel _unique_HollowSphere = new RgModel(0);

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly RgModel _unique_SphereModel = new RgModel(1);

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly RgModel _unique_RandomCoil = new RgModel(2);

                /// <summary>
                /// The four star cases take tags 3 to 6 in rising arm count, so each tag is the arm
                /// count plus one. For example, RegularStar4Arms is tag 5.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly RgModel _unique_RegularStar2Arms = new RgModel(3);

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly RgModel _unique_RegularStar3Arms = new RgModel(4);

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly RgModel _unique_RegularStar4Arms = new RgModel(5);

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly RgModel _unique_RegularStar5Arms = new RgModel(6);

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public static RgModel HollowSphere
                {
                    // Marks this getter as union case 0 for F# metadata. The index matches the tag
                    // stored in the instance it returns.
                    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                    get
                    {
                        return _unique_HollowSphere;
                    }
                }

                /// <summary>
                /// Like the other Is properties, this compares Tag against one fixed case number.
                /// Exactly one of the seven is true for any predefined instance.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsHollowSphere
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return Tag == 0;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public static RgModel SphereModel
                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                    get
                    {
                        return _unique_SphereModel;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsSphereModel
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return Tag == 1;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public static RgModel RandomCoil
                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                    get
                    {
                        return _unique_RandomCoil;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsRandomCoil
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return Tag == 2;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public static RgModel RegularStar2Arms
                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                    get
                    {
                        return _unique_RegularStar2Arms;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsRegularStar2Arms
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return Tag == 3;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public static RgModel RegularStar3Arms
                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                    get
                    {
                        return _unique_RegularStar3Arms;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsRegularStar3Arms
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return Tag == 4;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public static RgModel RegularStar4Arms
                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                    get
                    {
                        return _unique_RegularStar4Arms;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsRegularStar4Arms
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return Tag == 5;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public static RgModel RegularStar5Arms
                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
                    get
                    {
                        return _unique_RegularStar5Arms;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsRegularStar5Arms
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return Tag == 6;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public int Tag
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _tag;
                    }
                }

                /// <summary>
                /// Stores any int unchecked. An instance built here with a tag outside 0 to 6
                /// matches none of the Is properties but still compares and hashes by that number.
                /// </summary>
                [DebuggerNonUserCode]
                internal RgModel(int _tag)
                {
                    this._tag = _tag;
                }

                /// <summary>
                /// Supplies the text the DebuggerDisplay attribute shows for a value.
                /// </summary>
                [DebuggerNonUserCode]
                [SpecialName]
                internal object __DebugDisplay()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RgModel, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                }

                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RgModel, string>, Unit, string, string, RgModel>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Example: RegularStar3Arms (tag 4) compared with RandomCoil (tag 2) finds 4 &gt;
                /// 2 and returns 1. Sorting a list of models therefore groups them in declaration
                /// order.
                /// </summary>
                public int CompareTo(RgModel obj)
                {
                    if ((object)this != null)
                    {
                        if ((object)obj != null)
                        {
                            int thisTag = _tag;
                            int tag = obj._tag;
                            if (thisTag == tag)
                            {
                                return 0;
                            }
                            // Only the sign matters: the result is always -1, 0 or 1, never the
                            // difference of the tags.
                            return (thisTag < tag) ? (-1) : 1;
                        }
                        return 1;
                    }
                    if ((object)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }

                public int CompareTo(object obj)
                {
                    // Throws InvalidCastException for a non-null argument of another type, which
                    // is the usual IComparable contract for mismatched types.
                    return CompareTo((RgModel)obj);
                }

                public int CompareTo(object obj, IComparer comp)
                {
                    // The hard cast means a wrong argument type throws before comparison starts.
                    // The comparer passed in does not alter the tag ordering.
                    RgModel other = (RgModel)obj;
                    if ((object)this != null)
                    {
                        if ((object)(RgModel)obj != null)
                        {
                            int thisTag = _tag;
                            int tag = other._tag;
                            if (thisTag == tag)
                            {
                                return 0;
                            }
                            return (thisTag < tag) ? (-1) : 1;
                        }
                        return 1;
                    }
                    if ((object)(RgModel)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }

                /// <summary>
                /// Returns the tag, so hashes range over 0 to 6 for the predefined cases and
                /// collide only for equal values.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if ((object)this != null)
                    {
                        return _tag;
                    }
                    return 0;
                }

                [SpecialName]
                public sealed override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Returns false rather than throwing when obj is not an RgModel, because of the
                /// soft cast.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if ((object)this != null)
                    {
                        RgModel rgModel = obj as RgModel;
                        if (rgModel != null)
                        {
                            int thisTag = _tag;
                            int tag = rgModel._tag;
                            return thisTag == tag;
                        }
                        return false;
                    }
                    return (object)obj == null;
                }

                /// <summary>
                /// Typed equality used by IEquatable consumers such as generic collections. It
                /// compares tags, so two distinct instances with the same tag are equal.
                /// </summary>
                [DebuggerNonUserCode]
                public bool Equals(RgModel obj)
                {
                    if ((object)this != null)
                    {
                        if ((object)obj != null)
                        {
                            int thisTag = _tag;
                            int tag = obj._tag;
                            return thisTag == tag;
                        }
                        return false;
                    }
                    return (object)obj == null;
                }

                /// <summary>
                /// A null or differently typed argument fails the soft cast and yields false.
                /// Otherwise the call is forwarded to the typed overload.
                /// </summary>
                [SpecialName]
                [DebuggerNonUserCode]
                public sealed override bool Equals(object obj)
                {
                    RgModel rgModel = obj as RgModel;
                    if (rgModel != null)
                    {
                        // The interface cast selects Equals(RgModel), so both the object and typed
                        // paths apply the same tag test.
                        return ((IEquatable<RgModel>)this).Equals(rgModel);
                    }
                    return false;
                }
            }

            public sealed partial class MwRModel : IEquatable<MwRModel>, IStructuralEquatable, IComparable<MwRModel>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Case number 1. Like the other tests in this type, it reads Tag, so any instance
                /// carrying tag 1 counts, whether or not it is the shared one.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsLinearPolymers
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return Tag == 1;
                    }
                }

                /// <summary>
                /// Returns the stored instance for union case 2, so every read yields the same
                /// object.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public static MwRModel BranchedPolymers
                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                    get
                    {
                        return _unique_BranchedPolymers;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsBranchedPolymers
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return Tag == 2;
                    }
                }

                /// <summary>
                /// Case 3 and the highest tag among the cases listed here, so StarburstPolymers
                /// sorts after BranchedPolymers and LinearPolymers.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public static MwRModel StarburstPolymers
                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                    get
                    {
                        return _unique_StarburstPolymers;
                    }
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsStarburstPolymers
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return Tag == 3;
                    }
                }

                /// <summary>
                /// Exposes the stored case number, which the Is properties and all comparison
                /// members read.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public int Tag
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _tag;
                    }
                }

                /// <summary>
                /// Backs the debugger display with the F# structured rendering of the value.
                /// </summary>
                [DebuggerNonUserCode]
                [SpecialName]
                internal object __DebugDisplay()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MwRModel, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                }

                /// <summary>
                /// Renders the case through F# %A formatting, so the output is the case name rather
                /// than the numeric tag.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<MwRModel, string>, Unit, string, string, MwRModel>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Example: StarburstPolymers (tag 3) against BranchedPolymers (tag 2) returns 1,
                /// and LinearPolymers (tag 1) against BranchedPolymers returns -1. A null argument
                /// sorts first.
                /// </summary>
                public int CompareTo(MwRModel obj)
                {
                    if ((object)this != null)
                    {
                        if ((object)obj != null)
                        {
                            int thisTag = _tag;
                            int tag = obj._tag;
                            if (thisTag == tag)
                            {
                                return 0;
                            }
                            return (thisTag < tag) ? (-1) : 1;
                        }
                        return 1;
                    }
                    if ((object)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }

                /// <summary>
                /// Unboxes with a hard cast. A non-MwRModel argument throws, while null compares as
                /// less than this instance.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return CompareTo((MwRModel)obj);
                }

                /// <summary>
                /// Structural comparison for F# generic comparison. The cast runs first, so a
                /// mismatched type throws before tags are read.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    MwRModel other = (MwRModel)obj;
                    if ((object)this != null)
                    {
                        if ((object)(MwRModel)obj != null)
                        {
                            int thisTag = _tag;
                            int tag = other._tag;
                            if (thisTag == tag)
                            {
                                return 0;
                            }
                            return (thisTag < tag) ? (-1) : 1;
                        }
                        return 1;
                    }
                    if ((object)(MwRModel)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }

                /// <summary>
                /// The hash is the tag, so LinearPolymers hashes to 1 and StarburstPolymers to 3.
                /// This matches the tag-only Equals.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if ((object)this != null)
                    {
                        return _tag;
                    }
                    return 0;
                }

                [SpecialName]
                public sealed override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Structural equality. Anything that is not an MwRModel compares unequal instead
                /// of raising an exception.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if ((object)this != null)
                    {
                        MwRModel mwRModel = obj as MwRModel;
                        if (mwRModel != null)
                        {
                            int thisTag = _tag;
                            int tag = mwRModel._tag;
                            return thisTag == tag;
                        }
                        return false;
                    }
                    return (object)obj == null;
                }

                /// <summary>
                /// Equal exactly when both tags match. A null argument gives false for a live
                /// instance.
                /// </summary>
                [DebuggerNonUserCode]
                public bool Equals(MwRModel obj)
                {
                    if ((object)this != null)
                    {
                        if ((object)obj != null)
                        {
                            int thisTag = _tag;
                            int tag = obj._tag;
                            return thisTag == tag;
                        }
                        return false;
                    }
                    return (object)obj == null;
                }

                /// <summary>
                /// Forwards to the typed Equals after a soft cast, so Equals(null) and arguments of
                /// other types return false.
                /// </summary>
                [DebuggerNonUserCode]
                [SpecialName]
                public sealed override bool Equals(object obj)
                {
                    MwRModel mwRModel = obj as MwRModel;
                    if (mwRModel != null)
                    {
                        return ((IEquatable<MwRModel>)this).Equals(mwRModel);
                    }
                    return false;
                }
            }
        }
    }
}
