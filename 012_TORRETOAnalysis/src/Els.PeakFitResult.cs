/*
 * Holds the outcome of fitting one or two peaks to data. SinglePeakFitResult and DualPeakFitResult
 * carry the fitted amplitude, center, width and baseline offset, plus the IFitResult they came
 * from. PeakFitResult wraps either one as a two-case F# union. Callers build it through NewSingle
 * or NewDual and read it through shared properties such as Center, Width, Offset and RSquared,
 * which dispatch on the case. Equality and hashing compare the case tag first, then hand off to
 * the wrapped record, which compares field by field.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.Analysis;

public static partial class Els
{
  public sealed partial class SinglePeakFitResult : IEquatable<SinglePeakFitResult>, IStructuralEquatable
  {
    // The other pieces of Els read the fields under these names.
    internal IFitResult mg => _fitResult;
    /// <summary>
    /// mh to mk return amplitude, center, width and offset in that order; the equality methods
    /// below compare through these names rather than the backing fields.
    /// </summary>
    internal double mh => _amp;
    internal double mi => _center;
    internal double mj => _fwhm;
    internal double mk => _offset;
    /// <summary>
    /// fit returns the same object as mg; PeakFitResult reads Residual and RSquared for a single
    /// fit through it.
    /// </summary>
    internal IFitResult fit => _fitResult;

    /// <summary>
    /// The fit result goes through the supplied comparer, while the four doubles use ==, so a NaN
    /// in any of them makes two otherwise identical results unequal under this overload.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (obj is SinglePeakFitResult other)
      {
        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, mg, other.mg)
               && mh == other.mh
               && mi == other.mi
               && mj == other.mj
               && mk == other.mk;
      }

      return false;
    }

    public bool Equals(SinglePeakFitResult obj)
    {
      if (obj != null)
      {
        // Unlike the comparer overload, double.Equals treats NaN as equal to NaN, so a result with
        // a NaN field still equals itself here.
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(mg, obj.mg)
               && mh.Equals(obj.mh)
               && mi.Equals(obj.mi)
               && mj.Equals(obj.mj)
               && mk.Equals(obj.mk);
      }

      return false;
    }

    public override bool Equals(object obj)
    {
      // A null or an object of another type fails the pattern and yields false.
      return obj is SinglePeakFitResult other && Equals(other);
    }
  }

  /// <summary>
  /// Record for a two-peak fit: the first peak uses amp, center and fwhm, the second uses amp2,
  /// fwhm2 and center2, and fixedCenter records whether the fit held the center fixed.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class DualPeakFitResult : IEquatable<DualPeakFitResult>, IStructuralEquatable
  {
    /// <summary>
    /// The backing fields are read directly by the equality and hash code below; the public
    /// properties expose them under the record's field names.
    /// </summary>
    internal bool _fixedCenter;
    internal IFitResult _fitResult;
    internal double _amp;
    internal double _center;
    internal double _fwhm;
    internal double _amp2;
    internal double _fwhm2;
    internal double _center2;
    internal double _offset;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public bool fixedCenter => _fixedCenter;

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public IFitResult fitResult => _fitResult;

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public double amp => _amp;

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public double center => _center;

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public double fwhm => _fwhm;

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public double amp2 => _amp2;

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public double fwhm2 => _fwhm2;

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public double center2 => _center2;

    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public double offset => _offset;

    /// <summary>
    /// Arguments are positional, and the second peak takes width before center (amp2, fwhm2,
    /// center2), unlike the first peak's amp, center, fwhm; since all are doubles, swapping them
    /// compiles and silently mixes width and center.
    /// </summary>
    public DualPeakFitResult(bool fixedCenter, IFitResult fitResult, double amp, double center, double fwhm,
      double amp2, double fwhm2, double center2, double offset)
    {
      _fixedCenter = fixedCenter;
      _fitResult = fitResult;
      _amp = amp;
      _center = center;
      _fwhm = fwhm;
      _amp2 = amp2;
      _fwhm2 = fwhm2;
      _center2 = center2;
      _offset = offset;
    }

    public override string ToString()
    {
      // Uses F# %+A structured formatting, the same format PeakFitResult.ToString uses.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DualPeakFitResult, string>>(
        new PrintfFormat<FSharpFunc<DualPeakFitResult, string>, Unit, string, string, DualPeakFitResult>("%+A"))
        .Invoke(this);
    }

    /// <summary>
    /// Mixes one value into a running hash: the old hash shifted left by 6, plus the old hash
    /// shifted right by 2, plus the value, plus a fixed constant. For example, Combine(0, 5) gives
    /// -1640531527 + 5 = -1640531522.
    /// </summary>
    private static int Combine(int hash, int value)
    {
      return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
    }

    public int GetHashCode(IEqualityComparer comp)
    {
      int hash = 0;
      // Fields are folded in from last to first, offset through fixedCenter, so reordering these
      // lines changes every hash. All nine fields take part, matching what Equals compares, so
      // equal records hash alike.
      hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _offset));
      hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _center2));
      hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _fwhm2));
      hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _amp2));
      hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _fwhm));
      hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _center));
      hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _amp));
      hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _fitResult));
      // The bool contributes 1 or 0 directly rather than going through the comparer.
      hash = Combine(hash, _fixedCenter ? 1 : 0);
      return hash;
    }

    public override int GetHashCode()
    {
      // Passes the F# generic equality comparer so the plain hash agrees with the comparer-based
      // one.
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (obj is DualPeakFitResult other)
      {
        // Same NaN rule as SinglePeakFitResult: == on doubles makes NaN fields unequal under this
        // overload.
        return _fixedCenter == other._fixedCenter
               && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _fitResult, other._fitResult)
               && _amp == other._amp
               && _center == other._center
               && _fwhm == other._fwhm
               && _amp2 == other._amp2
               && _fwhm2 == other._fwhm2
               && _center2 == other._center2
               && _offset == other._offset;
      }

      return false;
    }

    public bool Equals(DualPeakFitResult obj)
    {
      if (obj != null)
      {
        // double.Equals here counts NaN as equal to NaN; fixedCenter is tested first and
        // short-circuits the rest on a mismatch.
        return _fixedCenter == obj._fixedCenter
               && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_fitResult, obj._fitResult)
               && _amp.Equals(obj._amp)
               && _center.Equals(obj._center)
               && _fwhm.Equals(obj._fwhm)
               && _amp2.Equals(obj._amp2)
               && _fwhm2.Equals(obj._fwhm2)
               && _center2.Equals(obj._center2)
               && _offset.Equals(obj._offset);
      }

      return false;
    }

    public override bool Equals(object obj)
    {
      return obj is DualPeakFitResult other && Equals(other);
    }
  }

  /// <summary>
  /// Fitting result discriminated union, one peak or two peaks
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class PeakFitResult : IEquatable<PeakFitResult>, IStructuralEquatable
  {
    /// <summary>
    /// The internal constructor keeps code outside the assembly from deriving new cases; values are
    /// made through NewSingle and NewDual.
    /// </summary>
    internal PeakFitResult()
    {
    }

    /// <summary>
    /// Constructs a single peak fitting result
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static PeakFitResult NewSingle(SinglePeakFitResult item)
    {
      // Stores the given record reference in the Single case without any checks.
      return new PeakFitResult.Single(item);
    }

    /// <summary>
    /// True when this is a single peak fit
    /// </summary>
    public bool IsSingle => this is PeakFitResult.Single;

    /// <summary>
    /// Constructs a dual peak fitting result
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static PeakFitResult NewDual(DualPeakFitResult item)
    {
      return new PeakFitResult.Dual(item);
    }

    /// <summary>
    /// True when this is a dual peak fit
    /// </summary>
    public bool IsDual => this is PeakFitResult.Dual;

    /// <summary>
    /// Tag is 0 for Single and 1 for Dual; both Equals overloads compare it before casting to a
    /// case.
    /// </summary>
    public int Tag => !(this is PeakFitResult.Dual) ? 0 : 1;

    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PeakFitResult, string>>(
        new PrintfFormat<FSharpFunc<PeakFitResult, string>, Unit, string, string, PeakFitResult>("%+A"))
        .Invoke(this);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
      int hashValue;
      // The tag is mixed into the payload hash with the same formula as Combine. For Single the
      // tag term is 0, so the result is the constant plus the item hash; for Dual, (1 << 6) + (1
      // >> 2) = 64 is added as well.
      if (this is PeakFitResult.Single single)
      {
        hashValue = 0;
        return -1640531527 + (single.item.GetHashCode(comp) + ((hashValue << 6) + (hashValue >> 2)));
      }

      // Anything that is not Single is cast to Dual, which assumes those are the only two cases.
      PeakFitResult.Dual dual = (PeakFitResult.Dual) this;
      hashValue = 1;
      return -1640531527 + (dual.item.GetHashCode(comp) + ((hashValue << 6) + (hashValue >> 2)));
    }

    public override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (obj is PeakFitResult x)
      {
        // Matching tags make the casts below succeed; results of different cases are never equal.
        if (this.Tag == x.Tag)
        {
          if (this is PeakFitResult.Single x1)
            return x1.item.Equals((object) ((PeakFitResult.Single) x).item, comp);

          PeakFitResult.Dual x2 = (PeakFitResult.Dual) this;
          return x2.item.Equals((object) ((PeakFitResult.Dual) x).item, comp);
        }

        return false;
      }

      return false;
    }

    /// <summary>
    /// Whether the fitting takes the center as a given.
    /// </summary>
    public bool FixedCenter => this is PeakFitResult.Dual dual && dual.item.fixedCenter;

    /// <summary>
    /// Number of peaks fit, either single or dual
    /// </summary>
    public int NumPeaks => !(this is PeakFitResult.Dual) ? 1 : 2;

    /// <summary>
    /// Central position of the peak
    /// </summary>
    public double Center
    {
      get
      {
        // Every case has a first peak, so Center, Amplitude, Width and Offset read it from
        // whichever record is wrapped. Center2, Amplitude2 and Width2 instead return 0.0 for a
        // single fit, so test IsDual or NumPeaks rather than checking for zero.
        if (!(this is PeakFitResult.Dual dual))
          return ((PeakFitResult.Single) this).item.center;
        return dual.item.center;
      }
    }

    /// <summary>
    /// Signal amplitude of the peak
    /// </summary>
    public double Amplitude
    {
      get
      {
        if (!(this is PeakFitResult.Dual dual))
          return ((PeakFitResult.Single) this).item.amp;
        return dual.item.amp;
      }
    }

    /// <summary>
    /// Full width at half-max of the peak
    /// </summary>
    public double Width
    {
      get
      {
        if (!(this is PeakFitResult.Dual dual))
          return ((PeakFitResult.Single) this).item.fwhm;
        return dual.item.fwhm;
      }
    }

    /// <summary>
    /// Central position of the second peak
    /// </summary>
    public double Center2 =>
      !(this is PeakFitResult.Dual dual) ? 0.0 : dual.item.center2;

    /// <summary>
    /// Signal amplitude of the second peak
    /// </summary>
    public double Amplitude2 =>
      !(this is PeakFitResult.Dual dual) ? 0.0 : dual.item.amp2;

    /// <summary>
    /// Full width at half-max of the second peak
    /// </summary>
    public double Width2 => !(this is PeakFitResult.Dual dual) ? 0.0 : dual.item.fwhm2;

    /// <summary>
    /// Baseline Y value the peaks sit on
    /// </summary>
    public double Offset
    {
      get
      {
        if (!(this is PeakFitResult.Dual dual))
          return ((PeakFitResult.Single) this).item.offset;
        return dual.item.offset;
      }
    }

    /// <summary>
    /// Residual and RSquared are not stored on the records but read from the underlying IFitResult,
    /// through fit for a single fit and fitResult for a dual one.
    /// </summary>
    public double Residual
    {
      get
      {
        if (!(this is PeakFitResult.Dual dual))
          return ((PeakFitResult.Single) this).item.fit.Residual;
        return dual.item.fitResult.Residual;
      }
    }

    public double RSquared
    {
      get
      {
        if (!(this is PeakFitResult.Dual dual))
          return ((PeakFitResult.Single) this).item.fit.RSquared;
        return dual.item.fitResult.RSquared;
      }
    }

    public bool Equals(PeakFitResult obj)
    {
      if (obj != null)
      {
        // Same tag-first scheme as the comparer overload, but delegates to the records' typed
        // Equals, which treats NaN fields as equal.
        if (this.Tag == obj.Tag)
        {
          if (this is PeakFitResult.Single single)
            return single.item.Equals(((PeakFitResult.Single) obj).item);

          PeakFitResult.Dual dual = (PeakFitResult.Dual) this;
          return dual.item.Equals(((PeakFitResult.Dual) obj).item);
        }

        return false;
      }

      return false;
    }

    public override bool Equals(object obj)
    {
      return obj is PeakFitResult other && Equals(other);
    }

    /// <summary>
    /// Case wrapper for a one-peak fit; its constructor is internal, so NewSingle is the way to
    /// create it.
    /// </summary>
    [Serializable]
    public class Single : PeakFitResult
    {
      internal readonly SinglePeakFitResult item;

      internal Single(SinglePeakFitResult item) { this.item = item; }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public SinglePeakFitResult Item => this.item;
    }

    /// <summary>
    /// Case wrapper for a two-peak fit, created through NewDual.
    /// </summary>
    [Serializable]
    public class Dual : PeakFitResult
    {
      internal readonly DualPeakFitResult item;

      internal Dual(DualPeakFitResult item) { this.item = item; }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public DualPeakFitResult Item => this.item;
    }
  }
}
