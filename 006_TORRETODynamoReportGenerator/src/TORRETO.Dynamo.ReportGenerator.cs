/*
 * Defines the report's data types as F# union and record classes, along with the equality, hashing
 * and ordering helpers they rely on. CuvetteId is a union with eight field-less cases, each held
 * as one shared instance, so equality, hashing and ordering all reduce to comparing the integer
 * tag. The static helpers fold fields into hash codes, compare fields one by one, and order
 * ElectricFieldMode values first by case and then by amplitude. The option helpers turn strings
 * and lists of optional strings into the single optional value a report field shows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TORRETO.Dynamo.ReportGenerator
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class ReportTypes
  {
    /// <summary>
    /// Each case is identified only by _tag (0 to 7). The public case properties always return the
    /// same cached instance, so two values of the same case are also reference-equal.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class CuvetteId : IEquatable<CuvetteId>, IStructuralEquatable, IComparable<CuvetteId>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// The case number that every Is*, CompareTo, Equals and GetHashCode member reads. It is set
      /// once in the constructor.
      /// </summary>
      internal readonly int _tag;

      /// <summary>
      /// One preallocated instance per case, with tags 0 to 7 in declaration order. That order is
      /// the sort order CompareTo uses.
      /// </summary>
      internal readonly static CuvetteId _unique_NoCuvette = new CuvetteId(0);

      internal readonly static CuvetteId _unique_PEEKZetaCell = new CuvetteId(1);

      internal readonly static CuvetteId _unique_MelsaliaQuartz = new CuvetteId(2);

      internal readonly static CuvetteId _unique_MelsaliaDisposable = new CuvetteId(3);

      internal readonly static CuvetteId _unique_MelsaliaDisposableZetaCell = new CuvetteId(4);

      internal readonly static CuvetteId _unique_DipCell = new CuvetteId(5);

      internal readonly static CuvetteId _unique_GenericDlsEls = new CuvetteId(6);

      internal readonly static CuvetteId _unique_GenericDlsOnly = new CuvetteId(7);

      /// <summary>
      /// The constructor is internal, so outside code can only get the eight cached cases and never
      /// an arbitrary tag.
      /// </summary>
      internal CuvetteId(int _tag)
      {
        this._tag = _tag;
      }

      /// <summary>
      /// Returns the shared tag-0 instance instead of allocating a new one, and the other case
      /// properties below do the same for their tags.
      /// </summary>
      public static CuvetteId NoCuvette
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get
        {
          return CuvetteId._unique_NoCuvette;
        }
      }

      /// <summary>
      /// Tests the tag rather than the reference, so it also holds for a deserialized copy that is
      /// not the cached instance.
      /// </summary>
      public bool IsNoCuvette
      {
        get
        {
          return Tag == 0;
        }
      }

      public static CuvetteId PEEKZetaCell
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get
        {
          return CuvetteId._unique_PEEKZetaCell;
        }
      }

      public bool IsPEEKZetaCell
      {
        get
        {
          return Tag == 1;
        }
      }

      public static CuvetteId MelsaliaQuartz
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get
        {
          return CuvetteId._unique_MelsaliaQuartz;
        }
      }

      public bool IsMelsaliaQuartz
      {
        get
        {
          return Tag == 2;
        }
      }

      public static CuvetteId MelsaliaDisposable
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get
        {
          return CuvetteId._unique_MelsaliaDisposable;
        }
      }

      public bool IsMelsaliaDisposable
      {
        get
        {
          return Tag == 3;
        }
      }

      public static CuvetteId MelsaliaDisposableZetaCell
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        get
        {
          return CuvetteId._unique_MelsaliaDisposableZetaCell;
        }
      }

      public bool IsMelsaliaDisposableZetaCell
      {
        get
        {
          return Tag == 4;
        }
      }

      public static CuvetteId DipCell
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        get
        {
          return CuvetteId._unique_DipCell;
        }
      }

      public bool IsDipCell
      {
        get
        {
          return Tag == 5;
        }
      }

      public static CuvetteId GenericDlsEls
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        get
        {
          return CuvetteId._unique_GenericDlsEls;
        }
      }

      public bool IsGenericDlsEls
      {
        get
        {
          return Tag == 6;
        }
      }

      public static CuvetteId GenericDlsOnly
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
        get
        {
          return CuvetteId._unique_GenericDlsOnly;
        }
      }

      public bool IsGenericDlsOnly
      {
        get
        {
          return Tag == 7;
        }
      }

      public int Tag
      {
        get
        {
          return _tag;
        }
      }

      /// <summary>
      /// Shown by the debugger through the DebuggerDisplay attribute. It uses the F# structured
      /// "%+0.8A" format.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CuvetteId, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// Formats through the F# "%+A" printer, which prints the case name rather than DisplayName.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CuvetteId, string>, Unit, string, string, CuvetteId>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders cases by tag, so NoCuvette (0) sorts before PEEKZetaCell (1), and so on up to
      /// GenericDlsOnly (7). A null argument sorts first: x.CompareTo(null) gives 1.
      /// </summary>
      public int CompareTo(CuvetteId obj)
      {
        if (this == null)
        {
          return (obj != null ? -1 : 0);
        }
        else
        {
          if (obj == null)
          {
            return 1;
          }
          else
          {
            int tag1 = _tag;
            int tag2 = obj._tag;
            // Example: comparing MelsaliaQuartz (2) with DipCell (5) gives tag1 < tag2, so the
            // result is -1.
            return tag1 == tag2 ? 0 : tag1 < tag2 ? -1 : 1;
          }
        }
      }

      /// <summary>
      /// The cast throws InvalidCastException when obj is not a CuvetteId, while a null obj passes
      /// through and gives 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((CuvetteId)obj);
      }

      /// <summary>
      /// The comparer argument is not used, because field-less cases are ordered by tag alone.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        CuvetteId c0 = (CuvetteId)obj;
        if (this == null)
        {
          return ((CuvetteId)obj != null ? -1 : 0);
        }
        else
        {
          if ((CuvetteId)obj == null)
          {
            return 1;
          }
          else
          {
            int tag1 = _tag;
            int tag2 = c0._tag;
            return tag1 == tag2 ? 0 : tag1 < tag2 ? -1 : 1;
          }
        }
      }

      /// <summary>
      /// The hash is the tag itself, so equal cases hash equally no matter which comparer is
      /// passed.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        return this == null ? 0 : _tag;
      }

      public override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Equal exactly when obj is a CuvetteId with the same tag, and false for any other type.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        return this == null ? obj == null : obj is CuvetteId && _tag == ((CuvetteId)obj)._tag;
      }

      /// <summary>
      /// Maps tags to user-facing labels. Tag 6 (GenericDlsEls) has no arm of its own and takes the
      /// default arm, as would any unlisted tag.
      /// </summary>
      public string DisplayName => Tag switch
      {
          0 => "No Cuvette",
          1 => "Flow Cell",
          2 => "Quartz Cuvette",
          3 => "DLS Disposable Cuvette",
          4 => "Zeta Disposable Cell",
          5 => "Dip Cell",
          7 => "Generic DLS Cell",
          _ => "Generic Zeta Cell",
      };

      /// <summary>
      /// The "is" test also rejects null, so Equals(null) is false for any non-null instance.
      /// </summary>
      public bool Equals(CuvetteId obj)
      {
        return this == null ? obj == null : obj is CuvetteId && _tag == obj._tag;
      }

      /// <summary>
      /// The "as" cast makes a non-CuvetteId argument arrive as null, and that call then returns
      /// false.
      /// </summary>
      public override bool Equals(object obj)
      {
        return this.Equals(obj as CuvetteId);
      }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class ReguDataPoint : IEquatable<ReguDataPoint>, IStructuralEquatable, IComparable<ReguDataPoint>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Backing store for radius. It is hidden from the debugger so only the public property is
      /// shown.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _radius;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _percentIntensity;

      /// <summary>
      /// Read-only, because the record offers no setter and only internal code can assign the
      /// backing field.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double radius
      {
        get
        {
          return this._radius;
        }
      }

      /// <summary>
      /// Percent intensity paired with radius in one data point, also read-only.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double percent_intensity
      {
        get
        {
          return this._percentIntensity;
        }
      }
    }

    /// <summary>
    /// Combines the hashes of Range's fields into one value. Each step adds a fixed constant, the
    /// field's hash, and the running value shifted left by 6 and right by 2, so the order of the
    /// fields changes the result.
    /// </summary>
    internal static int hashRange(IEqualityComparer comp, Range @this, Unit unitVar)
    {
      int num = 0;
      // With num still 0, the first step is just the constant plus the hash of aaj. Later steps
      // mix in the previous num through the shifts.
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.aaj) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.aai) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.aah) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.aag) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.aaf) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.aae) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.aad) + ((num << 6) + (num >> 2)));
      // aac is added directly with no hashing call, so its own integer value enters the mix.
      num = -1640531527 + (@this.aac + ((num << 6) + (num >> 2)));
      return num;
    }
    /// 
    /// Equals
    /// 
    internal static bool equalsRange(Range @this, object obj, IEqualityComparer comp, Unit unitVar)
    {
      // A non-Range obj, null included, skips this block and gives false.
      if (obj is Range)
      {
        Range range = (Range)obj;
        // Fields aac to aai are compared with == and stop at the first mismatch, so the comparer
        // runs only when all seven match.
        if (@this.aac == range.aac && @this.aad == range.aad && @this.aae == range.aae && @this.aaf == range.aaf && @this.aag == range.aag && @this.aah == range.aah && @this.aai == range.aai)
        {
          // aaj alone goes through the supplied comparer, so the caller's equality rules apply
          // only to that field.
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.aaj, range.aaj);
        }
      }
      return false;
    }
    /// 
    /// GetHashCode
    /// 
    internal static int hashSample(IEqualityComparer comp, Sample @this, Unit unitVar)
    {
      // Uses the same shift-and-add mixing as hashRange, folding the Sample fields from _zetaRh
      // through _ri in a fixed order. A change to that order changes every hash.
      int num = 0;
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._zetaRh) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._zetaPotentialModel) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._imaginaryRI) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._realRI) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._materialName) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._name) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._ionicStrength) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._dielectricConstantModel) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._dielectricConstant) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._dndc) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._concentration) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._viscosity) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._ri) + ((num << 6) + (num >> 2)));
      // _solvent is hashed last with string.GetHashCode, and null counts as 0 so that a missing
      // solvent does not throw.
      string text = @this._solvent;
      return -1640531527 + ((text == null ? 0 : text.GetHashCode()) + ((num << 6) + (num >> 2)));
    }

    /// <summary>
    /// Orders two ElectricFieldMode values. A non-ConstantVoltage value sorts before
    /// ConstantVoltage, and values of the same case compare by amplitude.
    /// </summary>
    internal static int compareElectricFieldMode(ElectricFieldMode @this, ElectricFieldMode obj, Unit unitVar)
    {
      if (obj != null)
      {
        // A 1/0 flag for the case, so that num - num2 can give the cross-case order directly.
        int num = (@this is ElectricFieldMode.ConstantVoltage ? 1 : 0);
        int num2 = (obj is ElectricFieldMode.ConstantVoltage ? 1 : 0);
        if (num == num2)
        {
          // Both values share a case here, so casting obj to the same case cannot fail.
          if (@this is ElectricFieldMode.ConstantCurrent)
          {
            ElectricFieldMode.ConstantCurrent constantCurrent = (ElectricFieldMode.ConstantCurrent)@this;
            ElectricFieldMode.ConstantCurrent constantCurrent2 = (ElectricFieldMode.ConstantCurrent)obj;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            double currentAmplitude = constantCurrent._currentAmplitude;
            double currentAmplitude2 = constantCurrent2._currentAmplitude;
            // Ordinary numbers are settled by <, > or ==. For example, 2.0 against 3.5 gives -1.
            if (currentAmplitude < currentAmplitude2)
            {
              return -1;
            }
            if (currentAmplitude2 < currentAmplitude)
            {
              return 1;
            }
            if (currentAmplitude == currentAmplitude2)
            {
              return 0;
            }
            // Reached only when a NaN makes all three tests false, and the generic comparer then
            // decides the order.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, currentAmplitude, currentAmplitude2);
          }
          ElectricFieldMode.ConstantVoltage constantVoltage = (ElectricFieldMode.ConstantVoltage)@this;
          ElectricFieldMode.ConstantVoltage constantVoltage2 = (ElectricFieldMode.ConstantVoltage)obj;
          IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
          double voltageAmplitude = constantVoltage._voltageAmplitude;
          double voltageAmplitude2 = constantVoltage2._voltageAmplitude;
          if (voltageAmplitude < voltageAmplitude2)
          {
            return -1;
          }
          if (voltageAmplitude2 < voltageAmplitude)
          {
            return 1;
          }
          if (voltageAmplitude == voltageAmplitude2)
          {
            return 0;
          }
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer2, voltageAmplitude, voltageAmplitude2);
        }
        // Different cases: ConstantVoltage against another case gives 1 - 0 = 1, and the reverse
        // gives -1.
        return num - num2;
      }
      // A null obj sorts before any non-null value, so the result is 1.
      return 1;
    }

    /// <summary>
    /// Works like compareElectricFieldMode, but reads the other value from objTemp and passes the
    /// caller's comparer to the NaN fallback. obj is used only for the null test.
    /// </summary>
    internal static int compareElectricFieldModeWith(IComparer comp, ElectricFieldMode @this, object obj, ElectricFieldMode objTemp, Unit unitVar)
    {
      if ((ElectricFieldMode)obj != null)
      {
        int num = (@this is ElectricFieldMode.ConstantVoltage ? 1 : 0);
        int num2 = (objTemp is ElectricFieldMode.ConstantVoltage ? 1 : 0);
        if (num == num2)
        {
          if (@this is ElectricFieldMode.ConstantCurrent)
          {
            ElectricFieldMode.ConstantCurrent constantCurrent = (ElectricFieldMode.ConstantCurrent)@this;
            ElectricFieldMode.ConstantCurrent constantCurrent2 = (ElectricFieldMode.ConstantCurrent)objTemp;
            double currentAmplitude = constantCurrent._currentAmplitude;
            double currentAmplitude2 = constantCurrent2._currentAmplitude;
            if (currentAmplitude < currentAmplitude2)
            {
              return -1;
            }
            if (currentAmplitude2 < currentAmplitude)
            {
              return 1;
            }
            if (currentAmplitude == currentAmplitude2)
            {
              return 0;
            }
            // This fallback uses comp instead of the default GenericComparer, so structural
            // comparison settings reach NaN amplitudes.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, currentAmplitude, currentAmplitude2);
          }
          ElectricFieldMode.ConstantVoltage constantVoltage = (ElectricFieldMode.ConstantVoltage)@this;
          ElectricFieldMode.ConstantVoltage constantVoltage2 = (ElectricFieldMode.ConstantVoltage)objTemp;
          double voltageAmplitude = constantVoltage._voltageAmplitude;
          double voltageAmplitude2 = constantVoltage2._voltageAmplitude;
          if (voltageAmplitude < voltageAmplitude2)
          {
            return -1;
          }
          if (voltageAmplitude2 < voltageAmplitude)
          {
            return 1;
          }
          if (voltageAmplitude == voltageAmplitude2)
          {
            return 0;
          }
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, voltageAmplitude, voltageAmplitude2);
        }
        return num - num2;
      }
      return 1;
    }

    /// <summary>
    /// Turns an empty string into None (null), and wraps any other string, a null input included,
    /// in Some.
    /// </summary>
    public static FSharpOption<string> mapStringToOption(string input)
    {
      if (input == "")
      {
        return null;
      }
      return FSharpOption<string>.Some(input);
    }

    /// <summary>
    /// Reduces many optional values to one. No items gives None, one distinct value gives that
    /// value, and more than one gives "Multiple".
    /// </summary>
    public static FSharpOption<string> makeUniqueOptionalField(FSharpList<FSharpOption<string>> items)
    {
      // None is mapped to "" before Distinct, so a missing value and an empty string count as the
      // same entry. For example, [Some "a"; None] becomes ["a"; ""].
      FSharpList<string> tmp = ListModule.Distinct(ListModule.OfSeq(items.Select((item) => { return item == null ? "" : item.Value; })));
      // TailOrNull is null only on the empty list, so an empty items list returns None.
      if (tmp.TailOrNull == null)
      {
        return null;
      }
      // The tail of the tail is null, so exactly one distinct value remains. For [None; None] that
      // value is "", giving Some "".
      if (tmp.TailOrNull.TailOrNull == null)
      {
        string val = tmp.HeadOrDefault;
        return FSharpOption<string>.Some(val);
      }
      // Two or more distinct values, for example ["a"; ""] or ["a"; "b"], collapse into the fixed
      // label.
      return FSharpOption<string>.Some("Multiple");
    }

    /// <summary>
    /// Wraps a formatter for plain values in an OptionFormatter&lt;t&gt;, which is returned as a
    /// function from FSharpOption&lt;t&gt; to string.
    /// </summary>
    internal static FSharpFunc<FSharpOption<t>, string> formatOptional<t>(FSharpFunc<t, string> formatter)
    {
      return new OptionFormatter<t>(formatter);
    }
  }
}
