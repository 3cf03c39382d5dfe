/*
 * Defines immutable F# record types that hold optional numeric ranges for spectral results and
 * group them per scan, plus part of a Workflow union whose cases carry no data. MinMax tests a
 * value against an inclusive range bounded by btc and btd. SpectralMinMax holds six optional
 * MinMax ranges, SpectralScanData pairs a list of WellSpectralAverage values with one
 * SpectralMinMax, and SpectralData holds a list of SpectralScanData. Equality, hashing and
 * ordering are structural and nest: each outer type delegates to the methods of the lists and
 * records it contains, so two values match when their fields match in order. Typed Equals
 * overloads use ER equality, where NaN equals NaN, while the overloads that take a comparer follow
 * the comparer passed in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway {
  public static partial class Shared {
    public sealed partial class MinMax : IEquatable<Shared.MinMax>, IStructuralEquatable, IComparable<Shared.MinMax>, IComparable, IStructuralComparable {
      /// <summary>
      /// Hashes through the comparer overload with F#'s generic equality comparer, so this call and
      /// that overload agree when given that comparer.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Compares both bounds with plain double ==, so a MinMax whose btc or btd is NaN is not
      /// equal to itself here, unlike in Equals(MinMax). The comp argument is not used, and an obj
      /// that is null or of another type gives false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this != null) {
          Shared.MinMax other = obj as Shared.MinMax;
          if (other != null) {
            if (btc == other.btc) {
              return btd == other.btd;
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return !(obj != null);
        }
      }

      /// <summary>
      /// Inclusive range check: the value passes only if btc &lt;= value &lt;= btd. With btc = 1
      /// and btd = 5, both 1 and 5 pass and 5.1 fails. Any comparison with NaN is false, so a NaN
      /// value or a NaN bound yields false, and if btc &gt; btd no value can pass.
      /// </summary>
      public bool InBounds(double value) {
        if (value >= btc) {
          return value <= btd;
        } else {
          return false;
        }
      }

      /// <summary>
      /// Exact negation of InBounds, so a NaN input counts as out of bounds. Casting this to its
      /// own type does not change the result.
      /// </summary>
      public bool OutOfBounds(double value) {
        Shared.MinMax bounds = (Shared.MinMax)this;
        return !bounds.InBounds(value);
      }

      /// <summary>
      /// Equality in which NaN matches NaN. For each bound, if the two values are not ==, the test
      /// mine != mine detects a NaN on this side, and the bound counts as equal only if the other
      /// side is NaN too. Example: btc = NaN on both sides gives minEqual = true, and btd is then
      /// checked the same way. btc = NaN against 0 gives false.
      /// </summary>
      public bool Equals(Shared.MinMax obj) {
        if (this != null) {
          if (obj != null) {
            double mine = btc;
            double theirs = obj.btc;
            bool minEqual;
            if (mine == theirs) {
              minEqual = true;
            } else if (mine != mine) {
              minEqual = !(theirs == theirs);
            } else {
              minEqual = false;
            }
            if (minEqual) {
              mine = btd;
              theirs = obj.btd;
              if (mine == theirs) {
                return true;
              } else {
                if (mine != mine) {
                  return !(theirs == theirs);
                } else {
                  return false;
                }
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return !(obj != null);
        }
      }

      /// <summary>
      /// Routes to the typed Equals, so object equality inherits its NaN-equals-NaN rule. A null
      /// obj, or one of another type, gives false.
      /// </summary>
      public sealed override bool Equals(object obj) {
        Shared.MinMax other = obj as Shared.MinMax;
        if (other != null) {
          return Equals(other);
        } else {
          return false;
        }
      }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SpectralMinMax : IEquatable<Shared.SpectralMinMax>, IStructuralEquatable, IComparable<Shared.SpectralMinMax>, IComparable, IStructuralComparable {
      /// <summary>
      /// Each of the six backing fields holds an optional range. A null FSharpOption is the None
      /// case, which means no range is set for that quantity.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<Shared.MinMax> _radius;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<Shared.MinMax> _percentPolyD;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<Shared.MinMax> _diffCoeff;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<Shared.MinMax> _particleConcentration;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<Shared.MinMax> _molarMass;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<Shared.MinMax> _dataQuality;

      /// <summary>
      /// Read-only accessor. The CompilationMapping index gives the field's position (0 to 5) in
      /// the record, and both Equals overloads visit the fields in this order.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public FSharpOption<Shared.MinMax> radius {
        get {
            return _radius;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public FSharpOption<Shared.MinMax> percentPolyD {
        get {
            return _percentPolyD;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public FSharpOption<Shared.MinMax> diffCoeff {
        get {
            return _diffCoeff;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public FSharpOption<Shared.MinMax> particleConcentration {
        get {
            return _particleConcentration;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public FSharpOption<Shared.MinMax> molarMass {
        get {
            return _molarMass;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public FSharpOption<Shared.MinMax> dataQuality {
        get {
            return _dataQuality;
        }
      }

      /// <summary>
      /// Stores the six options as given, with no checks. Pass null for any quantity that has no
      /// range.
      /// </summary>
      public SpectralMinMax(FSharpOption<Shared.MinMax> radius, FSharpOption<Shared.MinMax> percentPolyD, FSharpOption<Shared.MinMax> diffCoeff, FSharpOption<Shared.MinMax> particleConcentration, FSharpOption<Shared.MinMax> molarMass, FSharpOption<Shared.MinMax> dataQuality) {
        _radius = radius;
        _percentPolyD = percentPolyD;
        _diffCoeff = diffCoeff;
        _particleConcentration = particleConcentration;
        _molarMass = molarMass;
        _dataQuality = dataQuality;
      }

      /// <summary>
      /// Formats the whole record with F#'s "%+A" structured printer, which shows field names and
      /// their values.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Shared.SpectralMinMax, string>>(new PrintfFormat<FSharpFunc<Shared.SpectralMinMax, string>, Unit, string, string, Shared.SpectralMinMax>("%+A")).Invoke(this);
      }

      /// <summary>
      /// A null record sorts before any instance. Otherwise radius is compared first with F#'s
      /// generic comparison, where None sorts before Some. Only when the radius values tie is the
      /// decision passed to Shared.blh, along with both records and a null third argument.
      /// </summary>
      public int CompareTo(Shared.SpectralMinMax obj) {
        if (this != null) {
          if (obj != null) {
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Shared.MinMax>>(LanguagePrimitives.GenericComparer, _radius, obj._radius);
            if (result < 0) {
              return result;
            } else {
              if (result > 0) {
                return result;
              } else {
                return Shared.blh(this, obj, null);
              }
            }
          } else {
            return 1;
          }
        } else {
          if (obj != null) {
            return -1;
          } else {
            return 0;
          }
        }
      }

      /// <summary>
      /// obj must be a SpectralMinMax or null; for any other type the cast throws
      /// InvalidCastException.
      /// </summary>
      public int CompareTo(object obj) {
        return CompareTo((SpectralMinMax)obj);
      }

      /// <summary>
      /// Same ordering as CompareTo(SpectralMinMax), except that radius is compared with the
      /// caller's comparer and a tie is handed to Shared.bli along with comp. The cast at the top
      /// throws InvalidCastException if obj is of another type.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        Shared.SpectralMinMax other = (Shared.SpectralMinMax)(object)obj;
        if (this != null) {
          if ((Shared.SpectralMinMax)obj != null) {
            int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Shared.MinMax>>(comp, _radius, other._radius);
            if (result < 0) {
              return result;
            } else {
              if (result > 0) {
                return result;
              } else {
                return Shared.bli(comp, this, other, null);
              }
            }
          } else {
            return 1;
          }
        } else {
          if ((Shared.SpectralMinMax)(object)obj != null) {
            return -1;
          } else {
            return 0;
          }
        }
      }

      /// <summary>
      /// Folds the six field hashes into one int. It starts from 0 and takes the fields in reverse
      /// order, dataQuality first and radius last, and each step computes C + (fieldHash + (hash
      /// &lt;&lt; 6) + (hash &gt;&gt; 2)), where C is the constant shown. The first step reduces to
      /// C + hash(dataQuality) because hash is still 0. Every field is hashed through comp, the
      /// same comparer that Equals(object, IEqualityComparer) takes.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          int hash = 0;
          // The shift terms carry the previous result into each step, so every earlier field's
          // hash is spread into later steps rather than simply added.
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Shared.MinMax>>(comp, _dataQuality) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Shared.MinMax>>(comp, _molarMass) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Shared.MinMax>>(comp, _particleConcentration) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Shared.MinMax>>(comp, _diffCoeff) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Shared.MinMax>>(comp, _percentPolyD) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Shared.MinMax>>(comp, _radius) + ((hash << 6) + (hash >> 2)));
          return hash;
        } else {
          return 0;
        }
      }

      /// <summary>
      /// The parameterless hash is the comparer overload called with F#'s generic equality
      /// comparer.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Compares field by field in record order and stops at the first mismatch. Each optional
      /// range is compared with the comp passed in, and an obj that is not a SpectralMinMax gives
      /// false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this != null) {
          Shared.SpectralMinMax other = obj as Shared.SpectralMinMax;
          if (other != null) {
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Shared.MinMax>>(comp, _radius, other._radius)) {
              if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Shared.MinMax>>(comp, _percentPolyD, other._percentPolyD)) {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Shared.MinMax>>(comp, _diffCoeff, other._diffCoeff)) {
                  if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Shared.MinMax>>(comp, _particleConcentration, other._particleConcentration)) {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Shared.MinMax>>(comp, _molarMass, other._molarMass)) {
                      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Shared.MinMax>>(comp, _dataQuality, other._dataQuality);
                    } else {
                      return false;
                    }
                  } else {
                    return false;
                  }
                } else {
                  return false;
                }
              } else {
                return false;
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return !(obj != null);
        }
      }

      /// <summary>
      /// Builds a new record on every call, with every range set to None, so callers get distinct
      /// instances that are equal by value.
      /// </summary>
      public static Shared.SpectralMinMax Default {
        get {
          return new Shared.SpectralMinMax(null, null, null, null, null, null);
        }
      }

      /// <summary>
      /// Visits fields in the same order as Equals(object, IEqualityComparer) but uses ER equality,
      /// which counts NaN as equal to NaN. The object Equals override below relies on this method.
      /// </summary>
      public bool Equals(Shared.SpectralMinMax obj) {
        if (this != null) {
          if (obj != null) {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Shared.MinMax>>(_radius, obj._radius)) {
              if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Shared.MinMax>>(_percentPolyD, obj._percentPolyD)) {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Shared.MinMax>>(_diffCoeff, obj._diffCoeff)) {
                  if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Shared.MinMax>>(_particleConcentration, obj._particleConcentration)) {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Shared.MinMax>>(_molarMass, obj._molarMass)) {
                      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Shared.MinMax>>(_dataQuality, obj._dataQuality);
                    } else {
                      return false;
                    }
                  } else {
                    return false;
                  }
                } else {
                  return false;
                }
              } else {
                return false;
              }
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return !(obj != null);
        }
      }

      /// <summary>
      /// Typed path; a null obj, or one of another type, gives false.
      /// </summary>
      public sealed override bool Equals(object obj) {
        Shared.SpectralMinMax other = obj as Shared.SpectralMinMax;
        if (other != null) {
          return Equals(other);
        } else {
          return false;
        }
      }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SpectralScanData : IEquatable<Shared.SpectralScanData>, IStructuralEquatable, IComparable<Shared.SpectralScanData>, IComparable, IStructuralComparable {
      /// <summary>
      /// List of WellSpectralAverage values for this record; Default uses an empty list.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpList<Shared.WellSpectralAverage> _averages;

      /// <summary>
      /// The ranges paired with the averages. The comparison, hash and Equals methods below call
      /// methods on this field directly, so they expect it to be non-null.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Shared.SpectralMinMax _minMax;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public FSharpList<Shared.WellSpectralAverage> averages {
        get {
            return _averages;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public Shared.SpectralMinMax minMax {
        get {
            return _minMax;
        }
      }

      /// <summary>
      /// Stores both references as given.
      /// </summary>
      public SpectralScanData(FSharpList<Shared.WellSpectralAverage> averages, Shared.SpectralMinMax minMax) {
        _averages = averages;
        _minMax = minMax;
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Shared.SpectralScanData, string>>(new PrintfFormat<FSharpFunc<Shared.SpectralScanData, string>, Unit, string, string, Shared.SpectralScanData>("%+A")).Invoke(this);
      }

      /// <summary>
      /// A null record sorts first. Otherwise averages are compared lexicographically through the
      /// list's structural CompareTo with F#'s generic comparer, and minMax is compared the same
      /// way only on a tie. Example: if one list is a prefix of the other, the shorter one sorts
      /// first whatever the ranges hold.
      /// </summary>
      public int CompareTo(Shared.SpectralScanData obj) {
        if (this != null) {
          if (obj != null) {
            int result;
            IComparer comparer = LanguagePrimitives.GenericComparer;
            FSharpList<Shared.WellSpectralAverage> myAverages = _averages;
            FSharpList<Shared.WellSpectralAverage> theirAverages = obj._averages;
            result = myAverages.CompareTo((object)theirAverages, comparer);
            if (result < 0) {
              return result;
            } else {
              if (result > 0) {
                return result;
              } else {
                // Fetched again for the second comparison; it is the same generic comparer as
                // before.
                comparer = LanguagePrimitives.GenericComparer;
                Shared.SpectralMinMax myMinMax = _minMax;
                Shared.SpectralMinMax theirMinMax = obj._minMax;
                return myMinMax.CompareTo((object)theirMinMax, comparer);
              }
            }
          } else {
            return 1;
          }
        } else {
          if (obj != null) {
            return -1;
          } else {
            return 0;
          }
        }
      }

      /// <summary>
      /// obj must be a SpectralScanData or null; any other type throws InvalidCastException.
      /// </summary>
      public int CompareTo(object obj) {
        return CompareTo((SpectralScanData)obj);
      }

      /// <summary>
      /// Same two-level ordering as the typed CompareTo, but the list and the ranges are both
      /// compared with the caller's comparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        Shared.SpectralScanData other = (Shared.SpectralScanData)(object)obj;
        if (this != null) {
          if ((Shared.SpectralScanData)obj != null) {
            int result;
            FSharpList<Shared.WellSpectralAverage> myAverages = _averages;
            FSharpList<Shared.WellSpectralAverage> theirAverages = other._averages;
            result = myAverages.CompareTo((object)theirAverages, comp);
            if (result < 0) {
              return result;
            } else {
              if (result > 0) {
                return result;
              } else {
                Shared.SpectralMinMax myMinMax = _minMax;
                Shared.SpectralMinMax theirMinMax = other._minMax;
                return myMinMax.CompareTo((object)theirMinMax, comp);
              }
            }
          } else {
            return 1;
          }
        } else {
          if ((Shared.SpectralScanData)(object)obj != null) {
            return -1;
          } else {
            return 0;
          }
        }
      }

      /// <summary>
      /// Mixes in the minMax hash first and the averages hash second, using the same step as
      /// SpectralMinMax: starting from 0, each step computes hash = C + (fieldHash + (hash &lt;&lt;
      /// 6) + (hash &gt;&gt; 2)).
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          int hash = 0;
          hash = -1640531527 + (_minMax.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (_averages.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        } else {
          return 0;
        }
      }

      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Compares averages first and minMax second, both with the comp passed in. A mismatch in the
      /// list returns false without examining the ranges.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this != null) {
          Shared.SpectralScanData other = obj as Shared.SpectralScanData;
          if (other != null) {
            FSharpList<Shared.WellSpectralAverage> myAverages = _averages;
            FSharpList<Shared.WellSpectralAverage> theirAverages = other._averages;
            if (myAverages.Equals((object)theirAverages, comp)) {
              Shared.SpectralMinMax myMinMax = _minMax;
              Shared.SpectralMinMax theirMinMax = other._minMax;
              return myMinMax.Equals((object)theirMinMax, comp);
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return !(obj != null);
        }
      }

      /// <summary>
      /// Returns a fresh value on every get, with an empty list and a fresh SpectralMinMax.Default.
      /// </summary>
      public static Shared.SpectralScanData Default {
        get {
          return new Shared.SpectralScanData(FSharpList<Shared.WellSpectralAverage>.Empty, Shared.SpectralMinMax.Default);
        }
      }

      /// <summary>
      /// Uses ER equality for the averages list, then the typed SpectralMinMax.Equals, which also
      /// uses ER equality for its fields.
      /// </summary>
      public bool Equals(Shared.SpectralScanData obj) {
        if (this != null) {
          if (obj != null) {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Shared.WellSpectralAverage>>(_averages, obj._averages)) {
              return _minMax.Equals(obj._minMax);
            } else {
              return false;
            }
          } else {
            return false;
          }
        } else {
          return !(obj != null);
        }
      }

      /// <summary>
      /// Delegates to the typed Equals; a null obj, or one of another type, gives false.
      /// </summary>
      public sealed override bool Equals(object obj) {
        Shared.SpectralScanData other = obj as Shared.SpectralScanData;
        if (other != null) {
          return Equals(other);
        } else {
          return false;
        }
      }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SpectralData : IEquatable<Shared.SpectralData>, IStructuralEquatable, IComparable<Shared.SpectralData>, IComparable, IStructuralComparable {
      /// <summary>
      /// Scan records in list order. That order counts for equality, hashing and comparison.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpList<Shared.SpectralScanData> _perScanData;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public FSharpList<Shared.SpectralScanData> perScanData {
        get {
            return _perScanData;
        }
      }

      /// <summary>
      /// Stores the list reference as given.
      /// </summary>
      public SpectralData(FSharpList<Shared.SpectralScanData> perScanData) {
        _perScanData = perScanData;
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Shared.SpectralData, string>>(new PrintfFormat<FSharpFunc<Shared.SpectralData, string>, Unit, string, string, Shared.SpectralData>("%+A")).Invoke(this);
      }

      /// <summary>
      /// A null record sorts first. Otherwise the result is the list's lexicographic order, which
      /// compares SpectralScanData elements one by one with F#'s generic comparer.
      /// </summary>
      public int CompareTo(Shared.SpectralData obj) {
        if (this != null) {
          if (obj != null) {
            IComparer comparer = LanguagePrimitives.GenericComparer;
            FSharpList<Shared.SpectralScanData> myScans = _perScanData;
            FSharpList<Shared.SpectralScanData> theirScans = obj._perScanData;
            return myScans.CompareTo((object)theirScans, comparer);
          } else {
            return 1;
          }
        } else {
          if (obj != null) {
            return -1;
          } else {
            return 0;
          }
        }
      }

      public int CompareTo(object obj) {
        return CompareTo((SpectralData)obj);
      }

      /// <summary>
      /// Same as the typed CompareTo but with the caller's comparer. An obj of another type throws
      /// InvalidCastException.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        Shared.SpectralData other = (Shared.SpectralData)(object)obj;
        if (this != null) {
          if ((Shared.SpectralData)obj != null) {
            FSharpList<Shared.SpectralScanData> myScans = _perScanData;
            FSharpList<Shared.SpectralScanData> theirScans = other._perScanData;
            return myScans.CompareTo((object)theirScans, comp);
          } else {
            return 1;
          }
        } else {
          if ((Shared.SpectralData)(object)obj != null) {
            return -1;
          } else {
            return 0;
          }
        }
      }

      /// <summary>
      /// A single mixing step from 0, so the result is C plus the list's hash under comp.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          int hash = 0;
          hash = -1640531527 + (_perScanData.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        } else {
          return 0;
        }
      }

      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Structural list equality with the comp passed in; lists of different lengths, or any
      /// unequal element, give false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this != null) {
          Shared.SpectralData other = obj as Shared.SpectralData;
          if (other != null) {
            FSharpList<Shared.SpectralScanData> myScans = _perScanData;
            FSharpList<Shared.SpectralScanData> theirScans = other._perScanData;
            return myScans.Equals((object)theirScans, comp);
          } else {
            return false;
          }
        } else {
          return !(obj != null);
        }
      }

      /// <summary>
      /// Returns a fresh record with an empty scan list on every get.
      /// </summary>
      public static Shared.SpectralData Default {
        get {
          return new Shared.SpectralData(FSharpList<Shared.SpectralScanData>.Empty);
        }
      }

      /// <summary>
      /// ER structural equality on the scan list; the object Equals override uses this method.
      /// </summary>
      public bool Equals(Shared.SpectralData obj) {
        if (this != null) {
          if (obj != null) {
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Shared.SpectralScanData>>(_perScanData, obj._perScanData);
          } else {
            return false;
          }
        } else {
          return !(obj != null);
        }
      }

      /// <summary>
      /// Delegates to the typed Equals; a null obj, or one of another type, gives false.
      /// </summary>
      public sealed override bool Equals(object obj) {
        Shared.SpectralData other = obj as Shared.SpectralData;
        if (other != null) {
          return Equals(other);
        } else {
          return false;
        }
      }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public sealed partial class Workflow : IEquatable<Shared.Workflow>, IStructuralEquatable, IComparable<Shared.Workflow>, IComparable, IStructuralComparable {
      /// <summary>
      /// Case number of this Workflow value. The static fields below assign tags 0 to 5, and the
      /// Is... properties test the value through Tag.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// <summary>
      /// Cases carry no data, so each case gets one shared instance, created when the type
      /// initializes and returned by the matching static property.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.Workflow _unique_Size = new Shared.Workflow(0);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.Workflow _unique_MolarMass = new Shared.Workflow(1);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.Workflow _unique_ParticleConcentration = new Shared.Workflow(2);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.Workflow _unique_Els = new Shared.Workflow(3);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.Workflow _unique_ElsAndParticleConcentration = new Shared.Workflow(4);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Shared.Workflow _unique_PlateSls = new Shared.Workflow(5);

      /// <summary>
      /// Internal, so code outside the assembly can obtain cases only through the static
      /// properties.
      /// </summary>
      [DebuggerNonUserCode]
      internal Workflow(int _tag) {
        this._tag = _tag;
      }

      /// <summary>
      /// Returns the shared tag-0 instance each time instead of allocating a new one.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Shared.Workflow Size {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get {
          return _unique_Size;
        }
      }

      /// <summary>
      /// True only for the Size case, tag 0.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSize {
        [DebuggerNonUserCode]
        get {
          return Tag == 0;
        }
      }

      /// <summary>
      /// Returns the shared tag-1 instance.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Shared.Workflow MolarMass {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get {
          return _unique_MolarMass;
        }
      }

      /// <summary>
      /// True only for the MolarMass case, tag 1.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsMolarMass {
        [DebuggerNonUserCode]
        get {
          return Tag == 1;
        }
      }
    }
  }
}
