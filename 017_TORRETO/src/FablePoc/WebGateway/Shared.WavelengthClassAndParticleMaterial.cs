/*
 * Defines two case-based value types: WavelengthClass, whose values are told apart only by an
 * integer Tag, and ParticleMaterial, whose seven fixed cases are shared instances while its Other
 * case carries two double values. Callers get a case through a static property or NewOther and
 * test it with the IsX properties. Equality and hashing for both types are driven by Tag, and
 * ParticleMaterial also compares the two doubles of Other. ParticleMaterial maps display strings
 * to cases through Make and MakeDefaultModel, and maps back through Name. Names lists the accepted
 * strings in tag order, so a string picked from Names can be fed back into Make.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
namespace TORRETO.FablePoc.WebGateway
{
    public static partial class Shared
    {
        public sealed partial class WavelengthClass : IEquatable<WavelengthClass>, System.Collections.IStructuralEquatable, IComparable<WavelengthClass>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Returns the instance held in _unique_Nanostar2Default rather than allocating one, so
            /// repeated reads give the same object for tag 1.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static WavelengthClass Nanostar2Default
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Nanostar2Default; }
            }

            /// <summary>
            /// Case tests read only Tag, so they always agree with Equals, GetHashCode and
            /// CompareTo, which also look at nothing but the tag.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsNanostar2Default
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return Tag == 1; }
            }

            /// <summary>
            /// Returns the stored instance for tag 2. It is the only case for which
            /// NominalWavelength gives 785.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static WavelengthClass ZetastarDefault
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_ZetastarDefault; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsZetastarDefault
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return Tag == 2; }
            }

            /// <summary>
            /// Returns the stored instance for tag 3.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static WavelengthClass DawnDefault
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_DawnDefault; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsDawnDefault
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return Tag == 3; }
            }

            /// <summary>
            /// Returns the stored instance for tag 4, the highest tag used by the case tests here.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static WavelengthClass WPRDefault
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                get { return _unique_WPRDefault; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsWPRDefault
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return Tag == 4; }
            }

            /// <summary>
            /// Tag is the whole state of a WavelengthClass value: it decides the case tests,
            /// equality, hash, ordering and NominalWavelength.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return _tag; }
            }

            /// <summary>
            /// Feeds the debugger display. It uses the F# structured format "%+0.8A", while
            /// ToString uses plain "%+A".
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WavelengthClass, string>>(new PrintfFormat<FSharpFunc<WavelengthClass, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WavelengthClass, string>>(new PrintfFormat<FSharpFunc<WavelengthClass, string>, Unit, string, string, WavelengthClass>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by tag difference. A null argument makes this value rank greater (1). The
            /// outer null check on this only matters if the method is reached without an instance.
            /// </summary>
            public int CompareTo(WavelengthClass obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = _tag;
                        int num2 = obj._tag;
                        if (num == num2)
                        {
                            return 0;
                        }

                        // Only the sign is meaningful. For example, DawnDefault (3) against
                        // Nanostar2Default (1) gives 2, and the reverse gives -2. Tags are small,
                        // so the subtraction cannot overflow.
                        return num - num2;
                    }

                    return 1;
                }

                if (obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// The cast throws InvalidCastException for any other type. A null argument passes
            /// through as null and yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((WavelengthClass)obj);
            }

            /// <summary>
            /// Gives the same tag-difference result as the typed overload, including 1 when obj is
            /// null and the same cast failure for a foreign type.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                WavelengthClass other = (WavelengthClass)obj;
                if (this != null)
                {
                    if ((WavelengthClass)obj != null)
                    {
                        int num = _tag;
                        int num2 = other._tag;
                        if (num == num2)
                        {
                            return 0;
                        }

                        return num - num2;
                    }

                    return 1;
                }

                if ((WavelengthClass)obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// The hash is the tag itself, so equal values hash equal; ZetastarDefault hashes to 2,
            /// for example.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    return _tag;
                }

                return 0;
            }

            /// <summary>
            /// Routes through the F# generic equality comparer so that both hash entry points give
            /// the same number.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The type test rejects both null and objects of other types before the tags are
            /// compared.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (!(obj is WavelengthClass wavelengthClass))
                    {
                        return false;
                    }

                    int num = _tag;
                    int num2 = wavelengthClass._tag;
                    return num == num2;
                }

                return (object)obj == null;
            }

            /// <summary>
            /// Only tag 2 (ZetastarDefault) gives 785; every other tag value gives 660.
            /// </summary>
            public double NominalWavelength
            {
                get
                {
                    if (Tag == 2)
                    {
                        return 785;
                    }

                    return 660;
                }
            }

            /// <summary>
            /// Same-tag values are equal even if they are distinct objects; a null argument is
            /// never equal.
            /// </summary>
            public bool Equals(WavelengthClass obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = _tag;
                        int num2 = obj._tag;
                        return num == num2;
                    }

                    return false;
                }

                return (object)obj == null;
            }

            /// <summary>
            /// A null or a non-WavelengthClass object fails the pattern and gives false; otherwise
            /// the typed Equals decides.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (!(obj is WavelengthClass wavelengthClass))
                {
                    return false;
                }

                return Equals(wavelengthClass);
            }
        }

        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public partial class ParticleMaterial : IEquatable<ParticleMaterial>, System.Collections.IStructuralEquatable, IComparable<ParticleMaterial>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Tags 0 to 6 are the fixed materials and 7 is Other. The value is set once in the
            /// constructor and never changes.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// The fixed cases carry no data, so a single instance each is created when the type
            /// initialises. Other values are allocated on every NewOther call.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly ParticleMaterial _unique_Protein = new ParticleMaterial(0);

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly ParticleMaterial _unique_Gold = new ParticleMaterial(1);

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly ParticleMaterial _unique_Polystyrene = new ParticleMaterial(2);

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly ParticleMaterial _unique_Lipid = new ParticleMaterial(3);

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly ParticleMaterial _unique_DnaRna = new ParticleMaterial(4);

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly ParticleMaterial _unique_ExtracellularVesicle = new ParticleMaterial(5);

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly ParticleMaterial _unique_AAV = new ParticleMaterial(6);

            /// <summary>
            /// Stores the tag. The shared instances above pass 0 to 6, and the Other case uses 7.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal ParticleMaterial(int _tag)
            {
                this._tag = _tag;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static ParticleMaterial Protein
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return _unique_Protein; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsProtein
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return Tag == 0; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static ParticleMaterial Gold
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return _unique_Gold; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsGold
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return Tag == 1; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static ParticleMaterial Polystyrene
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return _unique_Polystyrene; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsPolystyrene
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return Tag == 2; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static ParticleMaterial Lipid
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return _unique_Lipid; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsLipid
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return Tag == 3; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static ParticleMaterial DnaRna
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                get { return _unique_DnaRna; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsDnaRna
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return Tag == 4; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static ParticleMaterial ExtracellularVesicle
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                get { return _unique_ExtracellularVesicle; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsExtracellularVesicle
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return Tag == 5; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public static ParticleMaterial AAV
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
                get { return _unique_AAV; }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsAAV
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return Tag == 6; }
            }

            /// <summary>
            /// Each call allocates a new Other. Two calls with the same doubles give distinct
            /// objects that still compare equal through Equals.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
            public static ParticleMaterial NewOther(double _sampleRealRi, double _sampleImaginaryRi)
            {
                return new ParticleMaterial.Other(_sampleRealRi, _sampleImaginaryRi);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsOther
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return Tag == 7; }
            }

            /// <summary>
            /// Tag alone says which case a value is; the Other data lives in the nested Other type
            /// and is read only after checking Tag == 7.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public int Tag
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get { return _tag; }
            }

            /// <summary>
            /// Used by the DebuggerDisplay attribute on the class; "nq" there drops the surrounding
            /// quotes from the returned text.
            /// </summary>
            [System.Runtime.CompilerServices.SpecialName]
            [System.Diagnostics.DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ParticleMaterial, string>>(new PrintfFormat<FSharpFunc<ParticleMaterial, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Formats with F# "%+A", so an Other value shows its two doubles along with the case
            /// name.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ParticleMaterial, string>>(new PrintfFormat<FSharpFunc<ParticleMaterial, string>, Unit, string, string, ParticleMaterial>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Null handling is done here: a null argument ranks this value greater. Ordering
            /// between two non-null values comes from Shared.CompareParticleMaterials, called with
            /// null as its third argument.
            /// </summary>
            public int CompareTo(ParticleMaterial obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return Shared.CompareParticleMaterials(this, obj, null);
                    }

                    return 1;
                }

                if (obj != null)
                {
                    return -1;
                }

                return 0;
            }

            public int CompareTo(object obj)
            {
                return CompareTo((ParticleMaterial)obj);
            }

            /// <summary>
            /// Same null rules as the typed overload, but the supplied comparer is handed on to
            /// Shared.CompareParticleMaterialsWith for the non-null case.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                ParticleMaterial other = (ParticleMaterial)obj;
                if (this != null)
                {
                    if ((ParticleMaterial)obj != null)
                    {
                        return Shared.CompareParticleMaterialsWith(comp, this, other, null);
                    }

                    return 1;
                }

                if ((ParticleMaterial)obj != null)
                {
                    return -1;
                }

                return 0;
            }

            /// <summary>
            /// Fixed cases hash to their tag. Other mixes its two doubles into a seed of 7, so
            /// Other values that differ only in their doubles usually get different hashes.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    if (Tag == 7)
                    {
                        Other other = (Other)this;
                        num = 7;
                        // Each step adds the constant, the hash of one double and (num << 6) +
                        // (num >> 2). For the first step num is 7, giving 448 + 1 = 449 before the
                        // imaginary part's hash and the constant are added; the real part is then
                        // folded in the same way. Overflow wraps silently in the default unchecked
                        // context.
                        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, other._sampleImaginaryRi) + ((num << 6) + (num >> 2)));
                        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, other._sampleRealRi) + ((num << 6) + (num >> 2)));
                    }

                    // Tags 0 to 6 hash to themselves. For example, Gold hashes to 1, matching
                    // Equals, which treats every same-tag fixed case as equal.
                    return _tag;
                }

                return 0;
            }

            /// <summary>
            /// Uses the F# generic equality comparer, so the Other case hashes its doubles the same
            /// way as the comparer-taking overload does.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Null and foreign types are rejected first. Different tags are never equal, and
            /// same-tag fixed cases are always equal.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (!(obj is ParticleMaterial particleMaterial))
                    {
                        return false;
                    }

                    int num = _tag;
                    int num2 = particleMaterial._tag;
                    if (num == num2)
                    {
                        // Other values are equal only when both doubles match under ==. Because of
                        // that, NaN never equals itself, while 0.0 and -0.0 count as equal.
                        if (Tag == 7)
                        {
                            Other other = (Other)this;
                            // Equal tags mean the argument is also the Other case, so it is cast
                            // the same way as this.
                            ParticleMaterial particleMaterial2 = particleMaterial;
                            Other other2 = (Other)particleMaterial2;
                            if (other._sampleRealRi == other2._sampleRealRi)
                            {
                                return other._sampleImaginaryRi == other2._sampleImaginaryRi;
                            }

                            return false;
                        }

                        return true;
                    }

                    return false;
                }

                return (object)obj == null;
            }

            /// <summary>
            /// Builds a case from a display string with an exact, case-sensitive string.Equals
            /// match. The two doubles are used only when name is "Other". For example, Make("Gold",
            /// 1.0, 2.0) gives Some Gold and ignores both numbers, while Make("gold", ...) gives
            /// None.
            /// </summary>
            [CompilationArgumentCounts(new int[]
            {
                1,
                1,
                1
            })]
            public static FSharpOption<ParticleMaterial> Make(string name, double sampleRealRi, double sampleImaginaryRi)
            {
                if (string.Equals(name, "Protein"))
                {
                    return FSharpOption<ParticleMaterial>.Some(Protein);
                }

                if (string.Equals(name, "Gold"))
                {
                    return FSharpOption<ParticleMaterial>.Some(Gold);
                }

                if (string.Equals(name, "Polystyrene"))
                {
                    return FSharpOption<ParticleMaterial>.Some(Polystyrene);
                }

                if (string.Equals(name, "Lipid"))
                {
                    return FSharpOption<ParticleMaterial>.Some(Lipid);
                }

                // The match text has spaces around the slash, so "DNA/RNA" does not match and
                // falls through to None.
                if (string.Equals(name, "DNA / RNA"))
                {
                    return FSharpOption<ParticleMaterial>.Some(DnaRna);
                }

                if (string.Equals(name, "Extracellular Vesicle"))
                {
                    return FSharpOption<ParticleMaterial>.Some(ExtracellularVesicle);
                }

                if (string.Equals(name, "AAV"))
                {
                    return FSharpOption<ParticleMaterial>.Some(AAV);
                }

                // Only this branch reads sampleRealRi and sampleImaginaryRi; every call allocates
                // a fresh Other through NewOther.
                if (string.Equals(name, "Other"))
                {
                    return FSharpOption<ParticleMaterial>.Some(NewOther(sampleRealRi, sampleImaginaryRi));
                }

                // A null F# option is None, so an unknown or null name returns None rather than
                // throwing.
                return null;
            }

            /// <summary>
            /// Uses the same string table as Make but without "Other", so "Other" returns None
            /// here; it only ever yields one of the seven fixed instances.
            /// </summary>
            public static FSharpOption<ParticleMaterial> MakeDefaultModel(string name)
            {
                if (string.Equals(name, "Protein"))
                {
                    return FSharpOption<ParticleMaterial>.Some(Protein);
                }

                if (string.Equals(name, "Gold"))
                {
                    return FSharpOption<ParticleMaterial>.Some(Gold);
                }

                if (string.Equals(name, "Polystyrene"))
                {
                    return FSharpOption<ParticleMaterial>.Some(Polystyrene);
                }

                if (string.Equals(name, "Lipid"))
                {
                    return FSharpOption<ParticleMaterial>.Some(Lipid);
                }

                if (string.Equals(name, "DNA / RNA"))
                {
                    return FSharpOption<ParticleMaterial>.Some(DnaRna);
                }

                if (string.Equals(name, "Extracellular Vesicle"))
                {
                    return FSharpOption<ParticleMaterial>.Some(ExtracellularVesicle);
                }

                if (string.Equals(name, "AAV"))
                {
                    return FSharpOption<ParticleMaterial>.Some(AAV);
                }

                return null;
            }

            /// <summary>
            /// Builds a new eight-item list on each read, in tag order 0 to 7, with the same
            /// strings that Make accepts. The last entry, "Other", is not accepted by
            /// MakeDefaultModel.
            /// </summary>
            public static FSharpList<string> Names
            {
                get
                {
                    return FSharpList<string>.Cons("Protein", FSharpList<string>.Cons("Gold", FSharpList<string>.Cons("Polystyrene", FSharpList<string>.Cons("Lipid", FSharpList<string>.Cons("DNA / RNA", FSharpList<string>.Cons("Extracellular Vesicle", FSharpList<string>.Cons("AAV", FSharpList<string>.Cons("Other", FSharpList<string>.Empty))))))));
                }
            }

            /// <summary>
            /// Inverse of Make: maps Tag back to its display string. For example, Make("AAV", 0, 0)
            /// gives AAV, whose Name is "AAV" again. An Other value gives just "Other" and drops
            /// its doubles.
            /// </summary>
            public string Name
            {
                get
                {
                    if (Tag == 0)
                    {
                        return "Protein";
                    }

                    // Tag 1 skips this block and reaches the else branch, which returns "Gold".
                    if (Tag != 1)
                    {
                        if (Tag == 2)
                        {
                            return "Polystyrene";
                        }

                        if (Tag == 3)
                        {
                            return "Lipid";
                        }

                        if (Tag == 4)
                        {
                            return "DNA / RNA";
                        }

                        if (Tag == 5)
                        {
                            return "Extracellular Vesicle";
                        }

                        if (Tag == 6)
                        {
                            return "AAV";
                        }

                        // Tag 7 skips this return and falls through to "Other". Any tag outside 0
                        // to 7 gives "Protein", the same as tag 0.
                        if (Tag != 7)
                        {
                            return "Protein";
                        }
                    }
                    else
                    {
                        return "Gold";
                    }

                    // Reached only for tag 7. Make(m.Name, re, im) rebuilds an equal Other only if
                    // the caller passes the original doubles back in.
                    return "Other";
                }
            }
        }
    }
}
