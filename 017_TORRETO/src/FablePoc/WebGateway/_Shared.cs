/*
 * Describes the columns of a plate trait CSV template as a closed set of header kinds, plus an
 * open "Other" kind that carries its own header text. Each kind's tag number selects its bare
 * name, units, input kind and default value, and HeaderName joins the name and units into the
 * column title. FromString turns a header back into a kind by exact match, and FromPlateTrait
 * turns a plate Trait into a (kind, cell text) pair. An Fable-style MwRModel union keeps one
 * shared instance per case.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;

namespace TORRETO.FablePoc.WebGateway {
public static partial class Shared {
public static partial class PlateTraitTemplate {
public partial class CsvTraitType : IEquatable<CsvTraitType>, IStructuralEquatable, IComparable<CsvTraitType>, IComparable, IStructuralComparable {
/// <summary>
/// Tags 0 to 15 map to fixed names; any other tag is treated as an Other and returns the text it
/// was built with, so the cast assumes only Other uses tag 16 and above.
/// </summary>
public string UnitlessName { get { 
string unitlessName = this.Tag switch {
0 => "Well",
1 => "Sample",
2 => "Concentration",
3 => "dn/dc",
4 => "Solvent Name",
5 => "Use Internal Standard",
6 => "Internal Standard Rh",
7 => "Internal Standard Rh Range [min:max]",
8 => "Mw-R Model",
9 => "A2",
10 => "Particle Concentration Calculation",
11 => "Particle Shape",
12 => "Material",
13 => "Particle Core Real RI",
14 => "Particle Core Imaginary RI",
15 => "Conformation Model for SLS",
_ => ((Other)this).item
};
return unitlessName;
}}
public string UnitsText { get { 
// Only tags 2, 3, 6, 7 and 9 carry units; every other tag, Other included, gets an empty string,
// which HeaderName reads as "no units".
string unitsText = this.Tag switch {
0 or 1 or 4 or 5 or 8 or 10 or 11 or 12 or 13 or 14 or 15 or 16 => "",
2 => "mg/mL",
3 => "mL/g",
6 or 7 => "nm",
9 => "mol mL/g^2",
_ => ""
};
return unitsText;
}}
/// <summary>
/// Appends the units in parentheses only when there are units, e.g. Concentration gives
/// "Concentration (mg/mL)" while Well stays "Well"; these strings are the ones FromString and
/// FromPlateTrait compare against, so a change here must match them.
/// </summary>
public string HeaderName { get { 
CsvTraitType trait = this;
string unitlessName = $$"""{{trait.UnitlessName}}""";
string units = $$"""{{trait.UnitsText}}""";
string matchValue = $$"""{{units}}""";
string headerName;
// The comparison is against the empty string, so any nonempty unit text, even whitespace, adds a
// suffix.
if ((matchValue).Equals("")) {
headerName = trait.UnitlessName;
} else {
headerName = $"{unitlessName} ({units})";
}
return headerName;
}}
public TraitSelectionType SelectionType { get { 
// Well (0) and Other (16) are Invalid, so they are not offered as editable sample values; tag 6
// needs a strictly positive number, tag 7 a min:max range of positive numbers, and tags 2, 13 and
// 14 allow zero.
TraitSelectionType selectionType = this.Tag switch {
0 or 16 => TraitSelectionType.Invalid,
1 or 4 or 8 or 11 or 12 or 15 => TraitSelectionType.PickString,
2 or 13 or 14 => TraitSelectionType.ZeroOrPositiveNumber,
3 or 9 => TraitSelectionType.Number,
5 or 10 => TraitSelectionType.PickBool,
6 => TraitSelectionType.PositiveNumber,
7 => TraitSelectionType.PositiveNumberRange,
_ => TraitSelectionType.PickString
};
return selectionType;
}}
public string DefaultSampleValue { get { 
// Defaults are text in the same form a cell would hold, e.g. the range default "[25.0:1000.0]" and
// the bools as "No" rather than "False".
string defaultSampleValue = this.Tag switch {
0 or 16 => "",
1 => "<default>",
2 => "0.0",
3 => "0.185",
4 => "Water",
5 => "No",
6 => "50.0",
7 => "[25.0:1000.0]",
8 => "Globular Proteins",
9 => "0.0",
10 => "No",
11 => "Sphere",
12 => "Protein",
13 => "1.58",
14 => "0.0",
15 => "Sphere",
_ => ""
};
return defaultSampleValue;
}}
/// <summary>
/// Trims the input and then compares it with each full header name using ordinal, case-sensitive
/// equality, so "concentration (mg/mL)" or a header without its unit suffix falls through to Other;
/// for tags 0 to 15, FromString(x.HeaderName) returns x again.
/// </summary>
public static CsvTraitType FromString(string name) {
string trimmedName = name.Trim();
CsvTraitType traitType;
if (("""Well""").Equals(trimmedName)) {
traitType = Well;
} else {
CsvTraitType notWell;
if (("""Sample""").Equals(trimmedName)) {
notWell = Sample;
} else {
CsvTraitType notSample;
if (("""Concentration (mg/mL)""").Equals(trimmedName)) {
notSample = Concentration;
} else {
CsvTraitType notConcentration;
if (("""dn/dc (mL/g)""").Equals(trimmedName)) {
notConcentration = DnDc;
} else {
CsvTraitType notDnDc;
if (("""Solvent Name""").Equals(trimmedName)) {
notDnDc = SolventName;
} else {
CsvTraitType notSolventName;
if (("""Use Internal Standard""").Equals(trimmedName)) {
notSolventName = UseInternalStandard;
} else {
CsvTraitType notUseInternalStandard;
if (("""Internal Standard Rh (nm)""").Equals(trimmedName)) {
notUseInternalStandard = InternalStandardRh;
} else {
CsvTraitType notInternalStandardRh;
if (("""Internal Standard Rh Range [min:max] (nm)""").Equals(trimmedName)) {
notInternalStandardRh = InternalStandardRhRange;
} else {
CsvTraitType notInternalStandardRhRange;
if (("""Mw-R Model""").Equals(trimmedName)) {
notInternalStandardRhRange = MwRModel;
} else {
CsvTraitType notMwRModel;
if (("""A2 (mol mL/g^2)""").Equals(trimmedName)) {
notMwRModel = A2;
} else {
CsvTraitType notA2;
if (("""Particle Concentration Calculation""").Equals(trimmedName)) {
notA2 = ParticleConcentrationCalculation;
} else {
CsvTraitType notParticleConcentrationCalculation;
if (("""Particle Shape""").Equals(trimmedName)) {
notParticleConcentrationCalculation = ParticleShape;
} else {
CsvTraitType notParticleShape;
if (("""Material""").Equals(trimmedName)) {
notParticleShape = Material;
} else {
CsvTraitType notMaterial;
if (("""Particle Core Real RI""").Equals(trimmedName)) {
notMaterial = ParticleCoreRealRI;
} else {
CsvTraitType notParticleCoreRealRI;
if (("""Particle Core Imaginary RI""").Equals(trimmedName)) {
notParticleCoreRealRI = ParticleCoreImaginaryRI;
} else {
CsvTraitType notParticleCoreImaginaryRI;
if (("""Conformation Model for SLS""").Equals(trimmedName)) {
notParticleCoreImaginaryRI = ConformationModelForSLS;
} else {
// Any unmatched header becomes an Other holding the trimmed text, so this method never fails on
// unknown input.
notParticleCoreImaginaryRI = NewOther(trimmedName);
}
notParticleCoreRealRI = notParticleCoreImaginaryRI;
}
notMaterial = notParticleCoreRealRI;
}
notParticleShape = notMaterial;
}
notParticleConcentrationCalculation = notParticleShape;
}
notA2 = notParticleConcentrationCalculation;
}
notMwRModel = notA2;
}
notInternalStandardRhRange = notMwRModel;
}
notInternalStandardRh = notInternalStandardRhRange;
}
notUseInternalStandard = notInternalStandardRh;
}
notSolventName = notUseInternalStandard;
}
notDnDc = notSolventName;
}
notConcentration = notDnDc;
}
notSample = notConcentration;
}
notWell = notSample;
}
traitType = notWell;
}
return traitType;
}
/// <summary>
/// Always yields a one-element list; typed traits map straight to their kind, while an OtherTrait
/// is matched by its name against the header names of the kinds that have no typed trait.
/// </summary>
public static FSharpList<Tuple<CsvTraitType, string>> FromPlateTrait(Trait trt) {
FSharpList<Tuple<CsvTraitType, string>> result;
switch (trt) {
case Trait.SampleTrait sampleTrait:
{
string sample = sampleTrait.item;
result = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(Sample, sample), FSharpList<Tuple<CsvTraitType, string>>.Empty);
break;
}
case Trait.ConcentrationTrait concentrationTrait:
{
double concentration = concentrationTrait.item;
// Interpolating a double formats it with the current culture, so the cell text, e.g. "0.5" or
// "0,5", depends on the culture this runs under.
result = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(Concentration, $$"""{{concentration}}"""), FSharpList<Tuple<CsvTraitType, string>>.Empty);
break;
}
case Trait.DnDcTrait dnDcTrait:
{
double dnDc = dnDcTrait.item;
result = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(DnDc, $$"""{{dnDc}}"""), FSharpList<Tuple<CsvTraitType, string>>.Empty);
break;
}
case Trait.SolventTrait solventTrait:
{
string solvent = solventTrait.item;
result = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(SolventName, solvent), FSharpList<Tuple<CsvTraitType, string>>.Empty);
break;
}
case Trait.A2Trait a2Trait:
{
double a2 = a2Trait.item;
result = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(A2, $$"""{{a2}}"""), FSharpList<Tuple<CsvTraitType, string>>.Empty);
break;
}
case Trait.PcCalculationTrait pcCalculationTrait:
{
bool pcCalculation = pcCalculationTrait.item;
// Writes "Yes"/"No" to match the bool spelling used by DefaultSampleValue.
string strBool = pcCalculation ? "Yes" : "No";
result = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(ParticleConcentrationCalculation, strBool), FSharpList<Tuple<CsvTraitType, string>>.Empty);
break;
}
case Trait.ParticleShapeTrait particleShapeTrait:
{
string particleShape = particleShapeTrait.item;
result = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(ParticleShape, particleShape), FSharpList<Tuple<CsvTraitType, string>>.Empty);
break;
}
case Trait.MaterialNameTrait materialNameTrait:
{
string material = materialNameTrait.item;
result = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(Material, material), FSharpList<Tuple<CsvTraitType, string>>.Empty);
break;
}
case Trait.RealRiTrait realRiTrait:
{
double realRi = realRiTrait.item;
result = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(ParticleCoreRealRI, $$"""{{realRi}}"""), FSharpList<Tuple<CsvTraitType, string>>.Empty);
break;
}
case Trait.ImaginaryRiTrait imaginaryRiTrait:
{
double imaginaryRi = imaginaryRiTrait.item;
result = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(ParticleCoreImaginaryRI, $$"""{{imaginaryRi}}"""), FSharpList<Tuple<CsvTraitType, string>>.Empty);
break;
}
default:
{
// Every trait not handled above is cast to OtherTrait.
Trait.OtherTrait otherTrait = (Trait.OtherTrait)trt;
string value = otherTrait._value;
string name = otherTrait._name;
// Compares the untrimmed name with HeaderName exactly, so a trailing space makes the name miss
// here and end up as an Other kind.
bool isSample = $$"""{{name}}""".Equals(Sample.HeaderName);
FSharpList<Tuple<CsvTraitType, string>> otherResult;
if (isSample) {
otherResult = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(Sample, value), FSharpList<Tuple<CsvTraitType, string>>.Empty);
} else {
FSharpList<Tuple<CsvTraitType, string>> notSample;
if (($$"""{{name}}""").Equals(UseInternalStandard.HeaderName)) {
notSample = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(UseInternalStandard, value), FSharpList<Tuple<CsvTraitType, string>>.Empty);
} else {
FSharpList<Tuple<CsvTraitType, string>> notUseInternalStandard;
if (($$"""{{name}}""").Equals(InternalStandardRh.HeaderName)) {
notUseInternalStandard = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(InternalStandardRh, value), FSharpList<Tuple<CsvTraitType, string>>.Empty);
} else {
FSharpList<Tuple<CsvTraitType, string>> notInternalStandardRh;
if (($$"""{{name}}""").Equals(InternalStandardRhRange.HeaderName)) {
notInternalStandardRh = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(InternalStandardRhRange, value), FSharpList<Tuple<CsvTraitType, string>>.Empty);
} else {
FSharpList<Tuple<CsvTraitType, string>> notInternalStandardRhRange;
if (($$"""{{name}}""").Equals(MwRModel.HeaderName)) {
notInternalStandardRhRange = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(MwRModel, value), FSharpList<Tuple<CsvTraitType, string>>.Empty);
} else {
FSharpList<Tuple<CsvTraitType, string>> notMwRModel;
bool isConformationModel = $$"""{{name}}""".Equals(ConformationModelForSLS.HeaderName);
if (isConformationModel) {
notMwRModel = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(ConformationModelForSLS, value), FSharpList<Tuple<CsvTraitType, string>>.Empty);
} else {
// A name matching none of the checked headers becomes an Other kind, keeping the name as its
// header text.
notMwRModel = FSharpList<Tuple<CsvTraitType, string>>.Cons(new Tuple<CsvTraitType, string>(NewOther(name), value), FSharpList<Tuple<CsvTraitType, string>>.Empty);
}
notInternalStandardRhRange = notMwRModel;
}
notInternalStandardRh = notInternalStandardRhRange;
}
notUseInternalStandard = notInternalStandardRh;
}
notSample = notUseInternalStandard;
}
otherResult = notSample;
}
// Returns from inside the switch instead of breaking, so this path skips the shared return below.
return otherResult;
}
}
return result;
}
/// <summary>
/// Two kinds are equal when their tags match; for Other (tag 16) the carried text must also match
/// by ordinal comparison, so Other("A") and Other("a") differ.
/// </summary>
public bool Equals(CsvTraitType obj) {
if (!(this is null)) {
if (!(obj is null)) {
int thisTag = this._tag;
int objTag = obj._tag;
bool sameTag = thisTag == objTag;
bool equal;
if (sameTag) {
if (this.Tag == 16) {
Other thisOther = (Other)this;
Other objOther = (Other)obj;
equal = string.Equals(thisOther.item, objOther.item);
} else {
equal = true;
}
} else {
equal = false;
}
return equal;
}
return false;
}
// The first branch is taken whenever this method is called on an instance, so this line only gives
// a result when this is null, which is equal only to another null.
return obj is null;
}
/// <summary>
/// A non-CsvTraitType argument becomes null through "as" and so compares unequal.
/// </summary>
public sealed override bool Equals(object obj) {
return this.Equals(obj as CsvTraitType);
}
[Serializable]
public class Other : CsvTraitType {
internal readonly string item;
internal Other(string item) : base(16) {
{
this.item = item;
}
}
/// <summary>
/// The mapping attribute marks this property as field 0 of union case 16 for F# reflection.
/// </summary>
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 16, 0)]
public string Item { get {
return this.item;
}}
}
}
}
public static partial class Samples {
[Serializable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed partial class MwRModel : IEquatable<MwRModel>, IStructuralEquatable, IComparable<MwRModel>, IComparable, IStructuralComparable {
    /// <summary>
    /// These constants match the tag numbers given to the shared instances below.
    /// </summary>
    public static class Tags { public const int GlobularProteins = 0; public const int LinearPolymers = 1; public const int BranchedPolymers = 2; public const int StarburstPolymers = 3; }
internal readonly int _tag;
/// <summary>
/// One instance exists per case and the constructor is internal, so each case's instance is shared
/// and comparing tags is enough to tell cases apart.
/// </summary>
internal static readonly MwRModel _unique_GlobularProteins = new(0);
internal static readonly MwRModel _unique_LinearPolymers = new(1);
internal static readonly MwRModel _unique_BranchedPolymers = new(2);
internal static readonly MwRModel _unique_StarburstPolymers = new(3);
internal MwRModel(int _tag) {
{
this._tag = _tag;
}
}
public static MwRModel GlobularProteins { get {
return _unique_GlobularProteins;
}}
public bool IsGlobularProteins { get {
// Tests the tag rather than the reference, so it stays correct for any instance built with tag 0.
return this._tag == 0;
}}
public static MwRModel LinearPolymers { get {
return _unique_LinearPolymers;
}}
}
}
}
}
