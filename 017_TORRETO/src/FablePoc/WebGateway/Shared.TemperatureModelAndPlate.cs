/*
 * Defines immutable value types for temperature settings and plate calibration data, each with
 * structural equality, ordering and hashing over its fields. A tag integer drives TemperatureModel
 * and TemperatureRamp: they compare by tag, and TemperatureRamp adds display labels and parsing
 * from full label text. SolventOffset and PlateCalibration compare their fields in declaration
 * order and mix per-field hashes through CombineHash, with CompareFloatValues and FloatValuesEqual
 * handling the doubles. Plate holds lists of calibrations and offsets, so its comparison, equality
 * and hashing recurse into each list element with the caller's comparer passed down.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TORRETO.FablePoc.WebGateway {

public static partial class Shared
{
  /// <summary>
  /// The three plain checks settle every pair of non-NaN doubles. Only when x or y is NaN do all
  /// three fail, and the result is then left to F# generic comparison with the supplied comparer.
  /// Example: 1.5 vs 2.0 returns -1 without touching comp.
  /// </summary>
  private static int CompareFloatValues(IComparer comp, double x, double y)
  {
    if (x < y) return -1;
    if (x > y) return 1;
    if (x == y) return 0;
    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
  }

  /// <summary>
  /// Unlike ==, this treats NaN as equal to NaN, so a record holding NaN still equals itself. 0.0
  /// and -0.0 count as equal because == says so.
  /// </summary>
  private static bool FloatValuesEqual(double x, double y)
  {
    return x == y || (double.IsNaN(x) && double.IsNaN(y));
  }

  /// <summary>
  /// Mixes one field hash into the running value. The sum is unchecked int arithmetic, so overflow
  /// wraps instead of throwing, and acc &gt;&gt; 2 is an arithmetic shift that keeps the sign.
  /// Example: with acc = 0 and hash = 5 both shifts give 0, so the result is -1640531527 + 5 =
  /// -1640531522. Because acc is shifted, the order in which fields are fed in changes the result.
  /// </summary>
  private static int CombineHash(int acc, int hash)
  {
    return -1640531527 + (hash + ((acc << 6) + (acc >> 2)));
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public sealed partial class TemperatureModel : IEquatable<TemperatureModel>, IStructuralEquatable, IComparable<TemperatureModel>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Tag and the comparison methods rely on Aqueous being 0 and Constant being 1.
    /// </summary>
    public static class Tags { public const int Aqueous = 0; public const int Constant = 1; }
    internal readonly int _tag;
    /// <summary>
    /// The public Aqueous and Constant properties return these shared instances, but equality below
    /// still compares tags, not references.
    /// </summary>
    internal static readonly TemperatureModel _unique_Aqueous = new TemperatureModel(0);
    internal static readonly TemperatureModel _unique_Constant = new TemperatureModel(1);

    internal TemperatureModel(int _tag)
    {
      this._tag = _tag;
    }

    public static TemperatureModel Aqueous
    {
      get { return _unique_Aqueous; }
    }

    public bool IsAqueous
    {
      get { return Tag == 0; }
    }

    public static TemperatureModel Constant
    {
      get { return _unique_Constant; }
    }

    public bool IsConstant
    {
      get { return Tag == 1; }
    }

    public int Tag
    {
      get { return _tag; }
    }

    /// <summary>
    /// Formats through the F# printf "%+A" structured printer.
    /// </summary>
    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TemperatureModel, string>>(
        new PrintfFormat<FSharpFunc<TemperatureModel, string>, Unit, string, string, TemperatureModel>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by tag, so Aqueous sorts before Constant, and for these two cases the subtraction
    /// gives -1 or 1. A null argument sorts first, giving 1.
    /// </summary>
    public int CompareTo(TemperatureModel obj)
    {
      if (obj == null) return 1;
      return _tag == obj._tag ? 0 : _tag - obj._tag;
    }

    /// <summary>
    /// The cast throws InvalidCastException for an object of another type. Null passes through to
    /// the typed overload and returns 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return CompareTo((TemperatureModel)obj);
    }

    /// <summary>
    /// Same tag ordering as the typed overload. comp is not used because a tag carries no nested
    /// values.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      TemperatureModel other = (TemperatureModel)obj;
      if (other == null) return 1;
      return _tag == other._tag ? 0 : _tag - other._tag;
    }

    /// <summary>
    /// The tag alone is the hash, so Aqueous hashes to 0 and Constant to 1 whatever comparer is
    /// given.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      return _tag;
    }

    public sealed override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// The as-cast makes null or an object of another type return false instead of throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      TemperatureModel other = obj as TemperatureModel;
      return other != null && _tag == other._tag;
    }

    public bool Equals(TemperatureModel obj)
    {
      return obj != null && _tag == obj._tag;
    }
  }

  public sealed partial class TemperatureRamp : IEquatable<TemperatureRamp>, IStructuralEquatable, IComparable<TemperatureRamp>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Tags 1 and 2 have their own labels, and any other tag, including 0, falls to "Fixed".
    /// </summary>
    public string ShortLabel
    {
      get
      {
        switch (Tag)
        {
          case 1:
            return "Continuous";
          case 2:
            return "Discrete increment";
          default:
            return "Fixed";
        }
      }
    }

    /// <summary>
    /// Parses the long label text back into a case. Matching is exact and ordinal, so differences
    /// in case or spacing, and null, give None. These long labels differ from the ShortLabel texts,
    /// so ShortLabel output does not round-trip: "Continuous" yields None, while "Continuous
    /// temperature ramp" yields Some ContinuousTempRamp.
    /// </summary>
    public static FSharpOption<TemperatureRamp> FromString(string label)
    {
      if (string.Equals(label, "Fixed temperature"))
        return FSharpOption<TemperatureRamp>.Some(FixedTemp);
      if (string.Equals(label, "Continuous temperature ramp"))
        return FSharpOption<TemperatureRamp>.Some(ContinuousTempRamp);
      if (string.Equals(label, "Discrete temperature increment"))
        return FSharpOption<TemperatureRamp>.Some(DiscreteTempIncrement);
      return FSharpOption<TemperatureRamp>.None;
    }

    /// <summary>
    /// Two ramps are equal exactly when their tags match; a null argument gives false.
    /// </summary>
    public bool Equals(TemperatureRamp obj)
    {
      return obj != null && _tag == obj._tag;
    }

    /// <summary>
    /// Routes any object through the typed Equals, so null and non-ramps give false.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      TemperatureRamp other = obj as TemperatureRamp;
      return other != null && Equals(other);
    }
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class SolventOffset : IEquatable<SolventOffset>, IStructuralEquatable, IComparable<SolventOffset>, IComparable, IStructuralComparable
  {
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string name { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public double offset { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public double temperature { get; }

    public SolventOffset (string name, double offset, double temperature)
    {
      this.name = name;
      this.offset = offset;
      this.temperature = temperature;
    }

    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SolventOffset, string>>(
        new PrintfFormat<FSharpFunc<SolventOffset, string>, Unit, string, string, SolventOffset>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Passes the F# generic comparer down to the double comparisons.
    /// </summary>
    public int CompareTo(SolventOffset obj)
    {
      return CompareTo(obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj)
    {
      return CompareTo((SolventOffset)obj);
    }

    /// <summary>
    /// Lexicographic order: name first by ordinal char codes, with null before any string, then
    /// offset, then temperature, stopping at the first difference. Example: ("A", 1, 20) vs ("A",
    /// 2, 10) returns -1 on offset before temperature is read. A null other returns 1, and a
    /// non-SolventOffset object throws on the cast.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      SolventOffset other = (SolventOffset)obj;
      if (other == null) return 1;
      int result = string.CompareOrdinal(name, other.name);
      if (result != 0) return result;
      result = CompareFloatValues(comp, offset, other.offset);
      if (result != 0) return result;
      return CompareFloatValues(comp, temperature, other.temperature);
    }

    /// <summary>
    /// Starts from 0 and feeds fields in reverse declaration order, temperature first, so
    /// reordering these lines changes every hash value. A null name contributes 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      int hash = 0;
      hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, temperature));
      hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, offset));
      hash = CombineHash(hash, name == null ? 0 : name.GetHashCode());
      return hash;
    }

    public sealed override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares the doubles with == and does not consult comp, so here a NaN field makes a record
    /// unequal even to itself. The typed Equals below treats NaN as equal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      SolventOffset other = obj as SolventOffset;
      if (other == null) return false;
      return string.Equals(name, other.name) && offset == other.offset && temperature == other.temperature;
    }

    /// <summary>
    /// Field-by-field equality in which FloatValuesEqual lets NaN match NaN, and names compare
    /// ordinally with null equal only to null.
    /// </summary>
    public bool Equals(SolventOffset obj)
    {
      if (obj == null) return false;
      return string.Equals(name, obj.name)
        && FloatValuesEqual(offset, obj.offset)
        && FloatValuesEqual(temperature, obj.temperature);
    }

    public sealed override bool Equals(object obj)
    {
      SolventOffset other = obj as SolventOffset;
      return other != null && Equals(other);
    }
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class PlateCalibration : IEquatable<PlateCalibration>, IStructuralEquatable, IComparable<PlateCalibration>, IComparable, IStructuralComparable
  {
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public double attenuationLevel { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public double calibrationConstant { get; }

    public PlateCalibration(double attenuationLevel, double calibrationConstant)
    {
      this.attenuationLevel = attenuationLevel;
      this.calibrationConstant = calibrationConstant;
    }

    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PlateCalibration, string>>(
        new PrintfFormat<FSharpFunc<PlateCalibration, string>, Unit, string, string, PlateCalibration>("%+A")).Invoke(this);
    }

    public int CompareTo(PlateCalibration obj)
    {
      return CompareTo(obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj)
    {
      return CompareTo((PlateCalibration)obj);
    }

    /// <summary>
    /// Orders by attenuationLevel, then calibrationConstant, with NaN cases resolved through comp
    /// in CompareFloatValues. Example: (3, 10) vs (3, 7) ties on the first field and returns 1 from
    /// the second.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      PlateCalibration other = (PlateCalibration)obj;
      if (other == null) return 1;
      int result = CompareFloatValues(comp, attenuationLevel, other.attenuationLevel);
      if (result != 0) return result;
      return CompareFloatValues(comp, calibrationConstant, other.calibrationConstant);
    }

    /// <summary>
    /// Same scheme as SolventOffset: start at 0 and take fields in reverse order, so swapping the
    /// two values generally changes the hash.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      int hash = 0;
      hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, calibrationConstant));
      hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, attenuationLevel));
      return hash;
    }

    public sealed override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Uses plain ==, so NaN fields never match here, while the typed overload below uses
    /// FloatValuesEqual.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      PlateCalibration other = obj as PlateCalibration;
      if (other == null) return false;
      return attenuationLevel == other.attenuationLevel && calibrationConstant == other.calibrationConstant;
    }

    public bool Equals(PlateCalibration obj)
    {
      if (obj == null) return false;
      return FloatValuesEqual(attenuationLevel, obj.attenuationLevel)
        && FloatValuesEqual(calibrationConstant, obj.calibrationConstant);
    }

    public sealed override bool Equals(object obj)
    {
      PlateCalibration other = obj as PlateCalibration;
      return other != null && Equals(other);
    }
  }

  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class Plate : IEquatable<Plate>, IStructuralEquatable, IComparable<Plate>, IComparable, IStructuralComparable
  {
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string name { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public FSharpList<PlateCalibration> calibrations { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpList<SolventOffset> solventOffsets { get; }

    /// <summary>
    /// Stores the list references as given; the lists are F# immutable lists.
    /// </summary>
    public Plate (string name, FSharpList<PlateCalibration> calibrations, FSharpList<SolventOffset> solventOffsets)
    {
      this.name = name;
      this.calibrations = calibrations;
      this.solventOffsets = solventOffsets;
    }

    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Plate, string>>(
        new PrintfFormat<FSharpFunc<Plate, string>, Unit, string, string, Plate>("%+A")).Invoke(this);
    }

    public int CompareTo(Plate obj)
    {
      return CompareTo(obj, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object obj)
    {
      return CompareTo((Plate)obj);
    }

    /// <summary>
    /// Compares name first by ordinal, then the calibration lists, then the offset lists. F# lists
    /// compare element by element with comp, and a list that is a prefix of a longer one sorts
    /// first. Example: equal names with calibrations [a] vs [a; b] give a negative result.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      Plate other = (Plate)obj;
      if (other == null) return 1;
      int result = string.CompareOrdinal(name, other.name);
      if (result != 0) return result;
      result = calibrations.CompareTo((object)other.calibrations, comp);
      if (result != 0) return result;
      return solventOffsets.CompareTo((object)other.solventOffsets, comp);
    }

    /// <summary>
    /// Hashes each list with comp, which folds in its element hashes, then the name, in reverse
    /// field order starting from 0.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      int hash = 0;
      hash = CombineHash(hash, solventOffsets.GetHashCode(comp));
      hash = CombineHash(hash, calibrations.GetHashCode(comp));
      hash = CombineHash(hash, name == null ? 0 : name.GetHashCode());
      return hash;
    }

    public sealed override int GetHashCode()
    {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Passes comp down to the list comparisons, so element equality goes through that comparer.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      Plate other = obj as Plate;
      if (other == null) return false;
      return string.Equals(name, other.name)
        && calibrations.Equals((object)other.calibrations, comp)
        && solventOffsets.Equals((object)other.solventOffsets, comp);
    }

    /// <summary>
    /// Uses F# equivalence-relation generic equality on the two lists, which compares them element
    /// by element. A null name equals only a null name.
    /// </summary>
    public bool Equals(Plate obj)
    {
      if (obj == null) return false;
      return string.Equals(name, obj.name)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<PlateCalibration>>(calibrations, obj.calibrations)
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<SolventOffset>>(solventOffsets, obj.solventOffsets);
    }

    public sealed override bool Equals(object obj)
    {
      Plate other = obj as Plate;
      return other != null && Equals(other);
    }
  }
}

}
