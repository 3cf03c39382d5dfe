/*
 * Represents the kind of a column in a plate trait template CSV as a closed set of seventeen
 * cases, tagged 0 to 16. Sixteen of them are fixed cases, each a shared instance reached through a
 * static property. The last is Other, tag 16, which carries a free-form string and is built with
 * NewOther. Callers branch on Tag or on the IsX properties. Equality, hashing and ordering all
 * work from the tag first, and they look at the carried string only when both values are Other.
 */
namespace TORRETO.FablePoc.WebGateway {
public static partial class Shared {
	public static partial class PlateTraitTemplate {
		[System.Serializable]
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
		[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
		public partial class CsvTraitType : System.IEquatable<Shared.PlateTraitTemplate.CsvTraitType>, System.Collections.IStructuralEquatable, System.IComparable<Shared.PlateTraitTemplate.CsvTraitType>, System.IComparable, System.Collections.IStructuralComparable{
			/// <summary>
			/// Integer codes for each case. They match the values passed to the shared instances
			/// below and the values the IsX properties test, so code switching on Tag can use
			/// Tags.Other (16) to find the string-carrying case.
			/// </summary>
			public static class Tags { public const int Well = 0; public const int Sample = 1; public const int Concentration = 2; public const int DnDc = 3; public const int SolventName = 4; public const int UseInternalStandard = 5; public const int InternalStandardRh = 6; public const int InternalStandardRhRange = 7; public const int MwRModel = 8; public const int A2 = 9; public const int ParticleConcentrationCalculation = 10; public const int ParticleShape = 11; public const int Material = 12; public const int ParticleCoreRealRI = 13; public const int ParticleCoreImaginaryRI = 14; public const int ConformationModelForSLS = 15; public const int Other = 16; }
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			internal readonly int _tag;

			[System.Diagnostics.DebuggerNonUserCode]
			internal CsvTraitType(int _tag) {
				this._tag = _tag;
			}

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
			public static Shared.PlateTraitTemplate.CsvTraitType Well => _unique_Well;

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsWell => Tag == 0;

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
			public static Shared.PlateTraitTemplate.CsvTraitType Sample=> _unique_Sample;

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsSample => Tag == 1;

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
			public static Shared.PlateTraitTemplate.CsvTraitType Concentration=> _unique_Concentration;

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsConcentration => Tag == 2;

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
			public static Shared.PlateTraitTemplate.CsvTraitType DnDc => _unique_DnDc;

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsDnDc => Tag == 3;

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
			public static Shared.PlateTraitTemplate.CsvTraitType SolventName => _unique_SolventName;

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsSolventName => Tag == 4;

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 5)]
			public static Shared.PlateTraitTemplate.CsvTraitType UseInternalStandard => _unique_UseInternalStandard;

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsUseInternalStandard => Tag == 5;

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 6)]
			public static Shared.PlateTraitTemplate.CsvTraitType InternalStandardRh => _unique_InternalStandardRh;

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsInternalStandardRh => Tag == 6;

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 7)]
			public static Shared.PlateTraitTemplate.CsvTraitType InternalStandardRhRange => _unique_InternalStandardRhRange;

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsInternalStandardRhRange => Tag == 7;

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 8)]
			public static Shared.PlateTraitTemplate.CsvTraitType MwRModel => _unique_MwRModel;

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsMwRModel => Tag == 8;

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 9)]
			public static Shared.PlateTraitTemplate.CsvTraitType A2 => _unique_A2;

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsA2 {
				[System.Diagnostics.DebuggerNonUserCode]
				get {
					return (Tag == 9);
				}
			}

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 10)]
			public static Shared.PlateTraitTemplate.CsvTraitType ParticleConcentrationCalculation {
				get {
					return _unique_ParticleConcentrationCalculation;
				}
			}

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsParticleConcentrationCalculation {
				[System.Diagnostics.DebuggerNonUserCode]
				get {
					return (Tag == 10);
				}
			}

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 11)]
			public static Shared.PlateTraitTemplate.CsvTraitType ParticleShape {
				get {
					return _unique_ParticleShape;
				}
			}

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsParticleShape {
				[System.Diagnostics.DebuggerNonUserCode]
				get {
					return (Tag == 11);
				}
			}

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 12)]
			public static Shared.PlateTraitTemplate.CsvTraitType Material {
				get {
					return _unique_Material;
				}
			}

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsMaterial {
				[System.Diagnostics.DebuggerNonUserCode]
				get {
					return (Tag == 12);
				}
			}

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 13)]
			public static Shared.PlateTraitTemplate.CsvTraitType ParticleCoreRealRI {
				get {
					return _unique_ParticleCoreRealRI;
				}
			}

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsParticleCoreRealRI {
				[System.Diagnostics.DebuggerNonUserCode]
				get {
					return (Tag == 13);
				}
			}

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 14)]
			public static Shared.PlateTraitTemplate.CsvTraitType ParticleCoreImaginaryRI {
				get {
					return _unique_ParticleCoreImaginaryRI;
				}
			}

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsParticleCoreImaginaryRI {
				[System.Diagnostics.DebuggerNonUserCode]
				get {
					return (Tag == 14);
				}
			}

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 15)]
			public static Shared.PlateTraitTemplate.CsvTraitType ConformationModelForSLS => _unique_ConformationModelForSLS;

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsConformationModelForSLS => (Tag == 15);

			[Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 16)]
			public static Shared.PlateTraitTemplate.CsvTraitType NewOther(string item) {
				return new Shared.PlateTraitTemplate.CsvTraitType.Other(item);
			}

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			public bool IsOther => (Tag == 16);

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.Diagnostics.DebuggerNonUserCode]
			public int Tag => _tag;

			[System.Runtime.CompilerServices.SpecialName]
			[System.Diagnostics.DebuggerNonUserCode]
			internal object __DebugDisplay() {
				return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Shared.PlateTraitTemplate.CsvTraitType,string>,Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
			}

			public override string ToString() {
				// Formats the value with FSharp.Core's "%+A" structured printing, which shows the
				// case name and, for Other, its string.
				return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Shared.PlateTraitTemplate.CsvTraitType,string>,Microsoft.FSharp.Core.Unit,string,string,Shared.PlateTraitTemplate.CsvTraitType>("%+A")).Invoke(this);
			}

			/// <summary>
			/// Orders values first by tag, in the order the cases are declared. When both values
			/// are Other, it orders them by ordinal comparison of their strings. A null argument
			/// sorts before any instance.
			/// </summary>
			public int CompareTo(Shared.PlateTraitTemplate.CsvTraitType obj) {
				if (this != null) {
					if (obj != null) {
						int tag = _tag;
						int tag2 = obj._tag;
						if (tag == tag2) {
							// Both tags are 16 at this point, and the casts rely on every tag 16
							// instance being an Other. Ordinal comparison means "b" sorts after
							// "B" and no culture rules apply.
							if (Tag == 16) {
								CsvTraitType.Other other = (CsvTraitType.Other)(object)this;
								CsvTraitType.Other other2 = (CsvTraitType.Other)(object)obj;
								return string.CompareOrdinal(other.item, other2.item);
							}
							return 0;
						}
						// Tags lie between 0 and 16, so the difference stays between -16 and 16
						// and cannot overflow. For example, ParticleShape (11) compared with Well
						// (0) gives 11, a positive result.
						return tag - tag2;
					}
					// Any instance sorts after null.
					return 1;
				}
				if (obj != null) {
					return -1;
				}
				return 0;
			}

			public int CompareTo(object obj) {
				// A non-null argument that is not a CsvTraitType throws InvalidCastException here.
				// A null argument casts to null and reaches the typed overload, which returns 1.
				return CompareTo((CsvTraitType)obj);
			}

			public int CompareTo(object obj, System.Collections.IComparer comp) {
				// Follows the same steps as the typed CompareTo, so both overloads give the same
				// order for the same pair of values.
				CsvTraitType other = (CsvTraitType)obj;
				if (this != null) {
					if ((CsvTraitType)obj != null) {
						int tag = _tag;
						int tag2 = other._tag;
						if (tag == tag2) {
							if (Tag == 16) {
								CsvTraitType.Other obj2 = (CsvTraitType.Other)(object)this;
								CsvTraitType.Other other2 = (CsvTraitType.Other)(object)other;
								return string.CompareOrdinal(obj2.item, other2.item);
							}
							return 0;
						}
						return tag - tag2;
					}
					return 1;
				}
				if ((CsvTraitType)obj != null) {
					return -1;
				}
				return 0;
			}

			/// <summary>
			/// Fixed cases hash to their tag alone, which agrees with Equals treating all instances
			/// of a fixed case as equal. Other mixes a constant, its tag and the string's hash, so
			/// Other values with equal text hash alike.
			/// </summary>
			public int GetHashCode(System.Collections.IEqualityComparer comp) {
				if (this != null) {
					int num = 0;
					if (Tag == 16) {
						CsvTraitType.Other other = (CsvTraitType.Other)(object)this;
						num = 16;
						int num2 = -1640531527;
						string s = other.item;
						int num3;
						// A null item hashes as 0 instead of throwing.
						if (s == null) {
							num3 = 0;
						} else {
							num3 = s.GetHashCode();
						}
						// With num at 16, the shifts give 1024 and 4, so the result is -1640531527
						// + hash + 1028. For a null item that is -1640530499. The addition wraps
						// on overflow in C#'s default unchecked context.
						num = num2 + (num3 + ((num << 6) + (num >> 2)));
						return num;
					}
					return _tag;
				}
				return 0;
			}

			public override sealed int GetHashCode() {
				// Delegates to the comparer overload so both hashing paths give the same value.
				// The method is sealed, so subclasses such as Other cannot change it and break
				// that agreement.
				return GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Values are equal exactly when their tags match and, for Other, their strings are
			/// ordinal-equal. This matches the cases where CompareTo returns 0, including two Other
			/// values whose strings are both null.
			/// </summary>
			public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
				if (this != null) {
					// The as cast yields null for objects of other types, so a mismatched argument
					// returns false instead of throwing.
					CsvTraitType csvTraitType = obj as CsvTraitType;
					if (csvTraitType != null) {
						int tag = _tag;
						int tag2 = csvTraitType._tag;
						if (tag == tag2) {
							if (Tag == 16) {
								CsvTraitType.Other obj2 = (CsvTraitType.Other)(object)this;
								CsvTraitType.Other other = (CsvTraitType.Other)(object)csvTraitType;
								// Uses the static string.Equals, which is ordinal and returns true
								// when both strings are null, in line with CompareOrdinal treating
								// two nulls as equal.
								return string.Equals(obj2.item, other.item);
							}
							return true;
						}
						return false;
					}
					return false;
				}
				return obj == null;
			}

			/// <summary>
			/// Each fixed case has one instance, created at type initialisation with its Tags value
			/// and returned by the matching static property. Other has no entry here because each
			/// value carries its own string.
			/// </summary>
			internal static readonly CsvTraitType _unique_Well = new CsvTraitType(0);

			internal static readonly CsvTraitType _unique_Sample = new CsvTraitType(1);

			internal static readonly CsvTraitType _unique_Concentration = new CsvTraitType(2);

			internal static readonly CsvTraitType _unique_DnDc = new CsvTraitType(3);

			internal static readonly CsvTraitType _unique_SolventName = new CsvTraitType(4);

			internal static readonly CsvTraitType _unique_UseInternalStandard = new CsvTraitType(5);

			internal static readonly CsvTraitType _unique_InternalStandardRh = new CsvTraitType(6);

			internal static readonly CsvTraitType _unique_InternalStandardRhRange = new CsvTraitType(7);

			internal static readonly CsvTraitType _unique_MwRModel = new CsvTraitType(8);

			internal static readonly CsvTraitType _unique_A2 = new CsvTraitType(9);

			internal static readonly CsvTraitType _unique_ParticleConcentrationCalculation = new CsvTraitType(10);

			internal static readonly CsvTraitType _unique_ParticleShape = new CsvTraitType(11);

			internal static readonly CsvTraitType _unique_Material = new CsvTraitType(12);

			internal static readonly CsvTraitType _unique_ParticleCoreRealRI = new CsvTraitType(13);

			internal static readonly CsvTraitType _unique_ParticleCoreImaginaryRI = new CsvTraitType(14);

			internal static readonly CsvTraitType _unique_ConformationModelForSLS = new CsvTraitType(15);
		}
	}
}
}
