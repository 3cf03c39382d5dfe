/*
 * Defines the shared data types for solvent offsets, turbidity calibration and model choices, and
 * the lookups that pick or interpolate a solvent offset from a list. SolventOffset and
 * TurbidityCalibration are immutable records, and MwRModel, RgModel and ParticleShape are
 * data-free unions told apart only by an integer tag. Each type implements equality, hashing and
 * ordering by hand. The module-level helpers compareSolventOffsets, hashTurbidityCalibration and
 * equalsTurbidityCalibrationWithComparer do the field-by-field work that the types' interface
 * methods call into. getSolventOffset and interpolateSolventOffset pass small FSharpFunc
 * subclasses to F# list functions such as TryFind and Filter, and those subclasses test each entry
 * against the captured search values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Common
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class Common
    {
        /// <summary>
        /// Orders two SolventOffset records by name, then offset, then temperature, and returns the
        /// first nonzero result. Only the sign carries meaning: CompareOrdinal may return any
        /// positive or negative integer, and that value is returned unchanged. Example: ("Water",
        /// 0.5, 20.0) against ("Water", 0.5, 25.0) ties on name and offset, and 20.0 &lt; 25.0
        /// gives -1.
        /// </summary>
        internal static int compareSolventOffsets(Common.SolventOffset @this, Common.SolventOffset obj, Microsoft.FSharp.Core.Unit unitVar) {
          int a;
          System.Collections.IComparer c = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
          // Ordinal comparison uses character codes only, so "Water" sorts before "water" and no
          // culture rules apply. A null name sorts before any non-null name.
          a = string.CompareOrdinal(@this.nameValue, obj.nameValue);
          if (a < 0) {
            return a;
          } 
          else if (a > 0) {
            return a;
          } 
          else {
            c = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            int d;
            double f = @this.offsetValue;
            double i = obj.offsetValue;
            int n;
            // For any two ordinary doubles one of these three tests holds. All three fail only
            // when a NaN is involved, and that pair goes to the F# generic comparer in the last
            // branch.
            if (f < i) {
              n = -1;
            } else if (f > i) {
              n = 1;
            } else if (f == i) {
              n = 0;
            } else {
              n = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(c, f, i);
            }
            d = n;
            if (d < 0) {
              return d;
            } 
            else if (d > 0) {
              return d;
            } 
            else
            {
              // Temperature is the last key, so records that agree on all three fields compare as
              // 0.
              c = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
              f = @this.temperatureValue;
              i = obj.temperatureValue;
              // Same NaN handling as the offset step: ordinary values are settled by the three
              // tests, and a NaN falls through to the generic comparer.
              if (f < i) {
                return -1;
              } else if (f > i) {
                return 1;
              } else if (f == i) {
                return 0;
              } else {
                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(c, f, i);
              }
            }
          }
        }

        /// <summary>
        /// Uses the same three-key order as compareSolventOffsets, but a NaN pair is settled by the
        /// caller's comparer comp instead of the default generic comparer. The
        /// IStructuralComparable overload of SolventOffset.CompareTo reaches this method.
        /// </summary>
        internal static int compareSolventOffsetsWithComparer(System.Collections.IComparer comp, Common.SolventOffset @this, Common.SolventOffset objTemp, Microsoft.FSharp.Core.Unit unitVar) {
          int a = string.CompareOrdinal(@this.nameValue, objTemp.nameValue);
          int c;
          if (a < 0) {
            return a;
          } 
          else if (a > 0) {
            return a;
          } 
          else {
            double d = @this.offsetValue;
            double f = objTemp.offsetValue;
            int i;
            if (d < f) {
              i = -1;
            } else if (d > f) {
              i = 1;
            } else if (d == f) {
              i = 0;
            } else {
              // Reached only when offset d or f is NaN, so the outcome for NaN depends on which
              // comparer the caller passed.
              i = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, d, f);
            }
            c = i;
            if (c < 0) {
              return c;
            } 
            else if (c > 0) {
              return c;
            } 
            else
            {
              d = @this.temperatureValue;
              f = objTemp.temperatureValue;
              if (d < f) {
                return -1;
              } else if (d > f) {
                return 1;
              } else if (d == f) {
                return 0;
              } else {
                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, d, f);
              }
            }
          }
        }

        /// <summary>
        /// This property has no field of its own. Every read returns whatever
        /// KnownSolventCorrectionList holds at that moment.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static Microsoft.FSharp.Collections.FSharpList<Common.SolventOffset> defaultSolventOffsets => b.k.DynamoCore.Common.Common.KnownSolventCorrectionList;

        /// <summary>
        /// Folds all eight TurbidityCalibration fields into one hash, starting with goodData and
        /// ending with offset, which is the reverse of the declared order. Each step adds the
        /// field's hash to (a &lt;&lt; 6) + (a &gt;&gt; 2) and then the fixed constant, so swapping
        /// two fields changes the result. The arrays are hashed through comp too, so the hash
        /// depends on the comparer passed in. Under C#'s default unchecked arithmetic, overflow in
        /// these sums wraps instead of throwing.
        /// </summary>
        internal static int hashTurbidityCalibration(System.Collections.IEqualityComparer comp, Common.TurbidityCalibration @this, Microsoft.FSharp.Core.Unit unitVar) {
          int a = 0;
          // Since a starts at 0, both shift terms are 0 here, and after this line a is the
          // constant plus goodData's hash.
          a = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<bool[]>(comp, @this.goodDataValue) + ((a << 6) + (a >> 2)));
          a = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, @this.turbidityValue) + ((a << 6) + (a >> 2)));
          a = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, @this.normalizedVoltageValue) + ((a << 6) + (a >> 2)));
          a = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.rSquaredValue) + ((a << 6) + (a >> 2)));
          a = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.filterThresholdValue) + ((a << 6) + (a >> 2)));
          a = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.laserPowerValue) + ((a << 6) + (a >> 2)));
          a = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.slopeValue) + ((a << 6) + (a >> 2)));
          // Offset is folded in last. Two records that differ only in offset can therefore still
          // differ in the final hash even when the earlier steps agree.
          a = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.offsetValue) + ((a << 6) + (a >> 2)));
          return a;
        }

        /// <summary>
        /// Equality with a caller-supplied comparer. If obj is not a TurbidityCalibration,
        /// including null, the result is false. The five doubles are compared with plain ==, so a
        /// NaN in any of them makes two otherwise identical records unequal here.
        /// Equals(TurbidityCalibration) instead treats a NaN offset or slope as equal to NaN. The
        /// three arrays are compared last, through comp.
        /// </summary>
        internal static bool equalsTurbidityCalibrationWithComparer(Common.TurbidityCalibration @this, object obj, System.Collections.IEqualityComparer comp, Microsoft.FSharp.Core.Unit unitVar) {
          Common.TurbidityCalibration a = obj as Common.TurbidityCalibration;
          if (a != null) {
            // The scalar fields are checked before any array is handed to comp, and the first
            // mismatch returns false at once.
            if (@this.offsetValue == a.offsetValue) {
              if (@this.slopeValue == a.slopeValue) {
                if (@this.laserPowerValue == a.laserPowerValue) {
                  if (@this.filterThresholdValue == a.filterThresholdValue) {
                    if (@this.rSquaredValue == a.rSquaredValue) {
                      // The arrays are compared in the order normalizedVoltage, turbidity,
                      // goodData. The result of the goodData test is the overall answer.
                      if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, @this.normalizedVoltageValue, a.normalizedVoltageValue)) {
                        if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, @this.turbidityValue, a.turbidityValue)) {
                          return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<bool[]>(comp, @this.goodDataValue, a.goodDataValue);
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
              return false;
            }
          } else {
            return false;
          }
        }

        /// <summary>
        /// Returns the first entry, in list order, whose name equals solventName by ordinal,
        /// case-sensitive comparison and whose temperature equals the requested one with ==. If no
        /// entry matches, it returns None, which is null for FSharpOption. There is no tolerance:
        /// an entry at 25.0 is missed by a request for 25.0000001, and a NaN temperature never
        /// matches. The argument counts let F# call this as a curried function of three arguments.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static FSharpOption<Common.SolventOffset> getSolventOffset(string solventName, double temperature, FSharpList<Common.SolventOffset> solventOffsets)
            => ListModule.TryFind<Common.SolventOffset>(new Common.MatchesSolventAndTemperature(solventName, temperature), solventOffsets);

        /// <summary>
        /// Keeps the entries for solventName in their original order and passes them, with the
        /// requested temperature, to interpolateOffsetAt. Temperature plays no part in the
        /// filtering, so every temperature listed for that solvent reaches interpolateOffsetAt.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        public static FSharpOption<double> interpolateSolventOffset(string solventName, double temperature, FSharpList<Common.SolventOffset> solventOffsets)
        {
          // Matching uses ordinal, case-sensitive string.Equals, so "water" does not select
          // entries named "Water".
          FSharpList<Common.SolventOffset> matching = ListModule.Filter<Common.SolventOffset>(new Common.MatchesSolventName(solventName), solventOffsets);

          // An F# empty list is the only list with a null TailOrNull. This returns None when no
          // entry has the solvent name, including when solventOffsets itself is empty, so
          // interpolateOffsetAt only ever receives at least one entry.
          if ((object)matching.TailOrNull == null) {
            return null;
          }

          // The trailing null is passed as the F# unit value.
          return Common.interpolateOffsetAt(temperature, matching, null);
        }

        /// <summary>
        /// Immutable entry in a solvent table: a solvent name, an offset and the temperature it
        /// applies to. Equality, hashing and ordering all use these three fields. Ordering compares
        /// name, offset, temperature, while hashing folds them in the reverse order.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class SolventOffset : IEquatable<Common.SolventOffset>, IStructuralEquatable, IComparable<Common.SolventOffset>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// These backing fields are internal so that the module helpers and the predicate
            /// classes in this file can read them directly instead of going through the properties.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string nameValue;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double offsetValue;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double temperatureValue;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string name {
                get { return this.nameValue; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double offset
          {
                get { return this.offsetValue; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double temperature
          {
                get { return this.temperatureValue; }
            }

            /// <summary>
            /// Values are stored exactly as given, with no checks. A null name is allowed: hashing
            /// gives it 0, and string.Equals treats it as equal only to another null.
            /// </summary>
            public SolventOffset(string name, double offset, double temperature)
            {
                this.nameValue = name;
                this.offsetValue = offset;
                this.temperatureValue = temperature;
            }

            /// <summary>
            /// "%+A" prints the record in F# structured form with its field names, so the text
            /// follows the field layout.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Common.SolventOffset, string>, Unit, string, string, Common.SolventOffset>("%+A")).Invoke(this);

            /// <summary>
            /// A null argument sorts below any instance, so the method returns 1, and two nulls
            /// compare as 0. When both records are present, compareSolventOffsets decides using the
            /// default generic comparer for any NaN field.
            /// </summary>
            public int CompareTo(Common.SolventOffset obj) {
              if (this != null) {
                if (obj != null) {
                  Unit _unit = null;
                  return Common.compareSolventOffsets((Common.SolventOffset)this, (Common.SolventOffset)obj, _unit);
                } else {
                  return 1;
                }
              } 
              else {
                if (obj != null) {
                  return -1;
                } else {
                  return 0;
                }
              }
            }

            /// <summary>
            /// The cast throws InvalidCastException when obj is a non-null object of another type.
            /// A null obj passes the cast and sorts below this record.
            /// </summary>
            public int CompareTo(object obj) => this.CompareTo((Common.SolventOffset)obj);

            /// <summary>
            /// Structural overload. It has the same null rules as CompareTo(SolventOffset), but a
            /// NaN field is settled by comp through compareSolventOffsetsWithComparer. The cast of
            /// obj throws for a non-null object of another type.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
              Common.SolventOffset a = (Common.SolventOffset)obj;
              if (this != null) {
                if ((Common.SolventOffset)obj != null) {
                  Unit _unit = null;
                  return Common.compareSolventOffsetsWithComparer(comp, (Common.SolventOffset)this, a, _unit);
                } else {
                  return 1;
                }
              } 
              else {
                if ((Common.SolventOffset)obj != null) {
                  return -1;
                } else {
                  return 0;
                }
              }
            }

            /// <summary>
            /// Starting from 0, the hash folds temperature, then offset, then name, and each step
            /// computes a = constant + (fieldHash + (a &lt;&lt; 6) + (a &gt;&gt; 2)). comp hashes
            /// the two doubles, while the name uses its own GetHashCode. On runtimes that randomize
            /// string hashing, the result can differ between process runs and is not suitable for
            /// storage.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int a = 0;
                    // This is the first fold, so the shift terms are 0 and a becomes the constant
                    // plus the temperature's hash.
                    a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.temperatureValue) + ((a << 6) + (a >> 2)));
                    a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.offsetValue) + ((a << 6) + (a >> 2)));
                    int d = -1640531527;
                    string c = this.nameValue;
                    int f;
                    // A null name contributes 0 instead of throwing, which keeps null names
                    // hashable.
                    if (c == null)
                    {
                        f = 0;
                    } 
                    else
                    {
                        f = ((object)c).GetHashCode();
                    }
                    a = d + (f + ((a << 6) + (a >> 2)));
                    return a;
                }
                else {
                    return 0;
                }
            }

            /// <summary>
            /// Delegates to the comparer-taking overload with the F# generic equality comparer, so
            /// both hash paths give the same value.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality. comp is not consulted. The name is compared with ordinal
            /// string.Equals and both doubles with ==, so a record holding NaN in offset or
            /// temperature is not equal even to itself under this overload. A null or foreign obj
            /// gives false.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
              if (this != null) {
                Common.SolventOffset a = obj as Common.SolventOffset;
                if (a != null) {
                  if (string.Equals(this.nameValue, a.nameValue)) {
                    if (this.offsetValue == a.offsetValue) {
                      return this.temperatureValue == a.temperatureValue;
                    } else {
                      return false;
                    }
                  } else {
                    return false;
                  }
                } else {
                  return false;
                }
              } 
              else {
                return obj == null;
              }
            }

            /// <summary>
            /// Typed equality over the same three fields. A pair of doubles also counts as equal
            /// when both are NaN, so a record with a NaN offset equals an identical copy here. A
            /// null obj gives false.
            /// </summary>
            public bool Equals(Common.SolventOffset obj) {
              if (this != null) {
                if (obj != null) {
                  if (string.Equals(this.nameValue, obj.nameValue)) {
                    double a = this.offsetValue;
                    double c = obj.offsetValue;
                    bool d;
                    if (a == c) {
                      d = true;
                    } else {
                      // a != a is true only when a is NaN. In that case the pair matches only if c
                      // is also NaN, which is what !(c == c) tests.
                      if (a != a) {
                        d = !(c == c);
                      } else {
                        d = false;
                      }
                    }
                    if (d) {
                      a = this.temperatureValue;
                      c = obj.temperatureValue;
                      if (a == c) {
                        return true;
                      } else if (a != a) {
                        return !(c == c);
                      } else {
                        return false;
                      }
                    } else {
                      return false;
                    }
                  } else
                  {
                    return false;
                  }
                } else {
                  return false;
                }
              } else {
                return obj == null;
              }
            }

            /// <summary>
            /// Routes to the typed Equals, so NaN fields also count as equal through this override.
            /// An obj that is null or of another type gives false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
              Common.SolventOffset a = obj as Common.SolventOffset;
              if (a != null)
              {
                return this.Equals(a);
              } else
              {
                return false;
              }
            }
        }

        /// <summary>
        /// Immutable calibration record with five doubles (offset, slope, laser power, filter
        /// threshold, r squared) and three arrays. Ordering compares offset, then slope, and passes
        /// the rest to compareTurbidityCalibrationRemainder. Hashing and comparer-based equality
        /// cover every field.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class TurbidityCalibration : IEquatable<Common.TurbidityCalibration>, IStructuralEquatable, IComparable<Common.TurbidityCalibration>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double offsetValue;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double slopeValue;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double laserPowerValue;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double filterThresholdValue;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double rSquaredValue;

            /// <summary>
            /// The array fields hold references to the caller's arrays, not copies.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double[] normalizedVoltageValue;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double[] turbidityValue;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool[] goodDataValue;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double offset
          {
                get { return this.offsetValue; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double slope
          {
                get { return this.slopeValue; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double laserPower
          {
                get { return this.laserPowerValue; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public double filterThreshold
          {
                get { return this.filterThresholdValue; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public double rSquared
          {
                get { return this.rSquaredValue; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public double[] normalizedVoltage
          {
                get { return this.normalizedVoltageValue; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public double[] turbidity
          {
                get { return this.turbidityValue; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public bool[] goodData
          {
                get { return this.goodDataValue; }
            }

            /// <summary>
            /// Nothing is validated: the arrays may be null or of any length. Because the caller's
            /// array references are stored, later writes to those arrays change this record's
            /// contents, hash and equality.
            /// </summary>
            public TurbidityCalibration(double offset, double slope, double laserPower, double filterThreshold, double rSquared, double[] normalizedVoltage, double[] turbidity, bool[] goodData)
            {
                this.offsetValue = offset;
                this.slopeValue = slope;
                this.laserPowerValue = laserPower;
                this.filterThresholdValue = filterThreshold;
                this.rSquaredValue = rSquared;
                this.normalizedVoltageValue = normalizedVoltage;
                this.turbidityValue = turbidity;
                this.goodDataValue = goodData;
            }

            /// <summary>
            /// Structured F# print with field names. Array fields are printed through the same
            /// "%+A" formatting.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Common.TurbidityCalibration, string>, Unit, string, string, Common.TurbidityCalibration>("%+A")).Invoke(this);

            /// <summary>
            /// Orders by offset first and returns at once if the offsets differ, so offset 1.0
            /// against 2.0 gives -1. Otherwise it compares slope: a negative slope result is
            /// returned, and a zero or positive one is passed as i, with both records, to
            /// compareTurbidityCalibrationRemainder, which produces the final answer. A null
            /// argument sorts below any instance.
            /// </summary>
            public int CompareTo(Common.TurbidityCalibration obj) {
              if (this != null) {
                if (obj != null) {
                  int a;
                  System.Collections.IComparer c = LanguagePrimitives.GenericComparer;
                  double d = this.offsetValue;
                  double f = obj.offsetValue;
                  int n;
                  if (d < f) {
                    n = -1;
                  } else if (d > f) {
                    n = 1;
                  } else if (d == f) {
                    n = 0;
                  } else {
                    // Reached only when offset d or f is NaN. The F# generic comparer then
                    // decides.
                    n = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(c, d, f);
                  }
                  a = n;
                  if (a < 0) {
                    return a;
                  } else if (a > 0) {
                    return a;
                  } else {
                    c = LanguagePrimitives.GenericComparer;
                    d = this.slopeValue;
                    f = obj.slopeValue;
                    int x;
                    if (d < f) {
                      x = -1;
                    } else if (d > f) {
                      x = 1;
                    } else if (d == f) {
                      x = 0;
                    } else {
                      // Same NaN fallback for slope, also using the default generic comparer.
                      x = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(c, d, f);
                    }
                    int i = x;
                    if (i < 0) {
                      return i;
                    } else {
                      Unit _unit = null;
                      // Unlike the offset step, a positive slope result is not returned here. It
                      // is passed on as i.
                      return Common.compareTurbidityCalibrationRemainder((Common.TurbidityCalibration)this, (Common.TurbidityCalibration)obj, i, _unit);
                    }
                  }
                } else {
                  return 1;
                }
              } 
              else {
                if (obj != null) {
                  return -1;
                } else {
                  return 0;
                }
              }
            }

            /// <summary>
            /// The cast throws InvalidCastException for a non-null object of another type. Null
            /// sorts below this record.
            /// </summary>
            public int CompareTo(object obj) => this.CompareTo((Common.TurbidityCalibration)obj);

            /// <summary>
            /// Structural overload with the same steps and null rules as
            /// CompareTo(TurbidityCalibration). Any NaN fallback uses comp, and the remaining
            /// fields go to compareTurbidityCalibrationRemainderWithComparer.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp) {
              Common.TurbidityCalibration a = (Common.TurbidityCalibration)obj;
              if (this != null) {
                if ((Common.TurbidityCalibration)obj != null) {
                  int c;
                  double d = this.offsetValue;
                  double f = a.offsetValue;
                  int n;
                  if (d < f) {
                    n = -1;
                  } else if (d > f) {
                    n = 1;
                  } else if (d == f) {
                    n = 0;
                  } else {
                    n = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, d, f);
                  }
                  c = n;
                  if (c < 0) {
                    return c;
                  } else if (c > 0) {
                    return c;
                  } else {
                    d = this.slopeValue;
                    f = a.slopeValue;
                    int x;
                    if (d < f) {
                      x = -1;
                    } else if (d > f) {
                      x = 1;
                    } else if (d == f) {
                      x = 0;
                    } else {
                      x = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, d, f);
                    }
                    int i = x;
                    if (i < 0) {
                      return i;
                    } else {
                      Unit _unit = null;
                      // As in the typed overload, the slope result i, zero or positive here,
                      // travels with comp and both records to the helper that produces the final
                      // answer.
                      return Common.compareTurbidityCalibrationRemainderWithComparer(comp, (Common.TurbidityCalibration)this, a, i, _unit);
                    }
                  }
                } else {
                  return 1;
                }
              } 
              else {
                if ((Common.TurbidityCalibration)obj != null) {
                  return -1;
                } else {
                  return 0;
                }
              }
            }

            /// <summary>
            /// Delegates to hashTurbidityCalibration, so the hash covers every field, with the
            /// arrays hashed through comp.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    Unit _unit = null;
                    return Common.hashTurbidityCalibration((System.Collections.IEqualityComparer)comp, (Common.TurbidityCalibration)this, _unit);
                }
                return 0;
            }

            /// <summary>
            /// Uses the F# generic equality comparer. Two records therefore hash alike when that
            /// comparer hashes each of their fields alike.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Delegates to equalsTurbidityCalibrationWithComparer, where NaN scalars make records
            /// unequal and the arrays are compared through comp.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
              if (this != null) {
                Unit _unit = null;
                return Common.equalsTurbidityCalibrationWithComparer((Common.TurbidityCalibration)this, obj, comp, _unit);
              } else {
                return obj == null;
              }
            }

            /// <summary>
            /// Typed equality. It checks offset and then slope, with NaN treated as equal to NaN,
            /// and stops with false at the first mismatch. When both match,
            /// equalsTurbidityCalibrationRemainder decides on the remaining fields.
            /// </summary>
            public bool Equals(Common.TurbidityCalibration obj) {
              if (this != null) {
                if (obj != null) {
                  double a = this.offsetValue;
                  double c = obj.offsetValue;
                  bool d;
                  if (a == c) {
                    d = true;
                  } else {
                    // a != a holds only for NaN. Two NaN offsets count as equal, while NaN against
                    // a number does not.
                    if (a != a) {
                      d = !(c == c);
                    } else {
                      d = false;
                    }
                  }
                  if (d) {
                    a = this.slopeValue;
                    c = obj.slopeValue;
                    bool f;
                    if (a == c) {
                      f = true;
                    } else {
                      if (a != a) {
                        f = !(c == c);
                      } else {
                        f = false;
                      }
                    }
                    if (f) {
                      Unit _unit = null;
                      return Common.equalsTurbidityCalibrationRemainder((Common.TurbidityCalibration)this, (Common.TurbidityCalibration)obj, _unit);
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
                return obj == null;
              }
            }

            /// <summary>
            /// Uses the typed Equals for another TurbidityCalibration. An obj that is null or of
            /// another type gives false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
              Common.TurbidityCalibration a = obj as Common.TurbidityCalibration;
              if (a != null)
              {
                return this.Equals(a);
              } else
              {
                return false;
              }
            }
        }

        /// <summary>
        /// Four-case union with no data. Each case is a shared static instance marked only by _tag:
        /// 0 GlobularProteins, 1 LinearPolymers, 2 BranchedPolymers, 3 StarburstPolymers. Equality,
        /// hashing and ordering read only the tag, so ordering follows that case order and the hash
        /// code is the tag itself.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class MwRModel : IEquatable<MwRModel>, IStructuralEquatable, IComparable<MwRModel>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// This tag is the sole identity of a value. Every Is property, comparison and hash
            /// reads it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// The case instances are created once, at type initialization. The public case
            /// properties return these same objects, so values obtained through them are also
            /// reference-equal.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Common.MwRModel _unique_GlobularProteins = new Common.MwRModel(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Common.MwRModel _unique_LinearPolymers = new Common.MwRModel(1);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Common.MwRModel _unique_BranchedPolymers = new Common.MwRModel(2);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Common.MwRModel _unique_StarburstPolymers = new Common.MwRModel(3);

            /// <summary>
            /// The constructor is internal, so code outside the assembly cannot create new
            /// instances. Equality still goes by tag and would treat any extra instance with the
            /// same tag as that case.
            /// </summary>
            [DebuggerNonUserCode]
            internal MwRModel(int _tag)
            {
                this._tag = _tag;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Common.MwRModel GlobularProteins
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return Common.MwRModel._unique_GlobularProteins; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsGlobularProteins
          {
              [DebuggerNonUserCode]
              get
              {
                  return this._tag == 0;
              }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Common.MwRModel LinearPolymers
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return Common.MwRModel._unique_LinearPolymers; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLinearPolymers
          {
              [DebuggerNonUserCode]
              get {
                  return this._tag == 1;
              }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Common.MwRModel BranchedPolymers
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return Common.MwRModel._unique_BranchedPolymers; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsBranchedPolymers
          {
              [DebuggerNonUserCode]
              get
              {
                  return this._tag == 2;
              }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Common.MwRModel StarburstPolymers
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return Common.MwRModel._unique_StarburstPolymers; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsStarburstPolymers
          {
              [DebuggerNonUserCode]
              get
              {
                  return this._tag == 3;
              }
            }

            /// <summary>
            /// Raw case number, 0 to 3, for callers that switch on it. It matches the tag values
            /// listed on the class.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
          {
              [DebuggerNonUserCode]
              get
              {
                  return this._tag;
              }
            }

            /// <summary>
            /// The DebuggerDisplay attribute calls this method, and its ",nq" removes the quotes
            /// around the text. "%+0.8A" prints the case name in F# structured form.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Common.MwRModel, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Common.MwRModel, string>, Unit, string, string, Common.MwRModel>("%+A")).Invoke(this);

            /// <summary>
            /// The sign comes from subtracting tags. GlobularProteins (0) against StarburstPolymers
            /// (3) returns -3. Tags stay within 0 to 3, so the subtraction cannot overflow. A null
            /// argument sorts below any case.
            /// </summary>
            public int CompareTo(Common.MwRModel obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int a = this._tag;
                        int c = obj._tag;
                        if (a == c)
                        {
                            return 0;
                        }
                        return a - c;
                    }
                    else {
                        return 1;
                    }
                }
                else {
                    if (obj != null)
                    {
                        return -1;
                    }
                    else {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// The cast throws InvalidCastException for a non-null object of another type.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((Common.MwRModel)obj);
            }

            /// <summary>
            /// comp is not used: only the tags are subtracted, so this gives the same result as the
            /// typed CompareTo.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                Common.MwRModel a = (Common.MwRModel)obj;
                if (this != null)
                {
                    if ((Common.MwRModel)obj != null)
                    {
                        int c = this._tag;
                        int d = a._tag;
                        if (c == d)
                        {
                            return 0;
                        }
                        return c - d;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else {
                    if ((Common.MwRModel)obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// The hash is the tag, 0 to 3, regardless of comp. Distinct cases therefore never
            /// share a hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return this._tag;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares tags only. Any obj that is not an MwRModel, including null, gives false.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    Common.MwRModel a = obj as Common.MwRModel;
                    if (a != null)
                    {
                        int c = this._tag;
                        int d = a._tag;
                        return c == d;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// Tag equality. A null obj gives false.
            /// </summary>
            public bool Equals(Common.MwRModel obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int a = this._tag;
                        int c = obj._tag;
                        return a == c;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// Another MwRModel is compared by tag. Anything else gives false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                Common.MwRModel a = obj as Common.MwRModel;
                if (a != null)
                {
                    return this.Equals(a);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Seven-case union with no data, marked by _tag: 0 HollowSphere, 1 SphereModel, 2
        /// RandomCoil, then 3 to 6 for RegularStar2Arms through RegularStar5Arms. As with MwRModel,
        /// equality, hashing and ordering read only the tag, and the hash is the tag.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class RgModel : IEquatable<Common.RgModel>, IStructuralEquatable, IComparable<Common.RgModel>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Each case has one shared instance, built at type initialization and returned by its
            /// property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Common.RgModel _unique_HollowSphere = new Common.RgModel(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Common.RgModel _unique_SphereModel = new Common.RgModel(1);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Common.RgModel _unique_RandomCoil = new Common.RgModel(2);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Common.RgModel _unique_RegularStar2Arms = new Common.RgModel(3);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Common.RgModel _unique_RegularStar3Arms = new Common.RgModel(4);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Common.RgModel _unique_RegularStar4Arms = new Common.RgModel(5);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Common.RgModel _unique_RegularStar5Arms = new Common.RgModel(6);

            /// <summary>
            /// The constructor is internal. Equality compares tags, not references.
            /// </summary>
            [DebuggerNonUserCode]
            internal RgModel(int _tag)
            {
                this._tag = _tag;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Common.RgModel HollowSphere
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return Common.RgModel._unique_HollowSphere; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsHollowSphere
          {
              [DebuggerNonUserCode]
              get
              {
                  return this._tag == 0;
              }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Common.RgModel SphereModel
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return Common.RgModel._unique_SphereModel; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSphereModel
          {
              [DebuggerNonUserCode]
              get {
                  return this._tag == 1;
              }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Common.RgModel RandomCoil
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                get { return Common.RgModel._unique_RandomCoil; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsRandomCoil
          {
              [DebuggerNonUserCode]
              get
              {
                  return this._tag == 2;
              }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Common.RgModel RegularStar2Arms
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                get { return Common.RgModel._unique_RegularStar2Arms; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsRegularStar2Arms
          {
              [DebuggerNonUserCode]
              get
              {
                  return this._tag == 3;
              }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Common.RgModel RegularStar3Arms
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                get { return Common.RgModel._unique_RegularStar3Arms; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsRegularStar3Arms
          {
              [DebuggerNonUserCode]
              get
              {
                  return this._tag == 4;
              }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Common.RgModel RegularStar4Arms
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                get { return Common.RgModel._unique_RegularStar4Arms; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsRegularStar4Arms
          {
              [DebuggerNonUserCode]
              get
              {
                  return this._tag == 5;
              }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Common.RgModel RegularStar5Arms
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
                get { return Common.RgModel._unique_RegularStar5Arms; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsRegularStar5Arms
          {
              [DebuggerNonUserCode]
              get
              {
                  return this._tag == 6;
              }
            }

            /// <summary>
            /// Raw case number, 0 to 6, in the order the case properties list them.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
          {
              [DebuggerNonUserCode]
              get
              {
                  return this._tag;
              }
            }

            /// <summary>
            /// The DebuggerDisplay attribute shows this "%+0.8A" text without quotes.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Common.RgModel, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Common.RgModel, string>, Unit, string, string, Common.RgModel>("%+A")).Invoke(this);

            /// <summary>
            /// Subtracting tags gives the order. RegularStar5Arms (6) against HollowSphere (0)
            /// returns 6. Tags stay within 0 to 6, so there is no overflow. A null argument sorts
            /// below any case.
            /// </summary>
            public int CompareTo(Common.RgModel obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int a = this._tag;
                        int c = obj._tag;
                        if (a == c)
                        {
                            return 0;
                        }
                        return a - c;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// The cast throws InvalidCastException for a non-null object of another type.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((Common.RgModel)obj);
            }

            /// <summary>
            /// comp is not used, so the result matches the typed CompareTo.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                Common.RgModel a = (Common.RgModel)obj;
                if (this != null)
                {
                    if ((Common.RgModel)obj != null)
                    {
                        int c = this._tag;
                        int d = a._tag;
                        if (c == d)
                        {
                            return 0;
                        }
                        return c - d;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((Common.RgModel)obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// The hash is the tag, 0 to 6, regardless of comp.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return this._tag;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Tag comparison. An obj that is null or not an RgModel gives false.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    Common.RgModel a = obj as Common.RgModel;
                    if (a != null)
                    {
                        int c = this._tag;
                        int d = a._tag;
                        return c == d;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// Tag equality. A null obj gives false.
            /// </summary>
            public bool Equals(Common.RgModel obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int a = this._tag;
                        int c = obj._tag;
                        return a == c;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// Anything that is not an RgModel gives false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                Common.RgModel a = obj as Common.RgModel;
                if (a != null)
                {
                    return this.Equals(a);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Two-case union with no data: _tag 0 is Sphere and 1 is CoatedSphere. Equality, ordering
        /// and hashing read only the tag, so Sphere sorts before CoatedSphere.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class ParticleShape : IEquatable<Common.ParticleShape>, IStructuralEquatable, IComparable<Common.ParticleShape>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// The two shared case instances, created once and returned by the Sphere and
            /// CoatedSphere properties.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Common.ParticleShape _unique_Sphere = new Common.ParticleShape(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Common.ParticleShape _unique_CoatedSphere = new Common.ParticleShape(1);

            [DebuggerNonUserCode]
            internal ParticleShape(int _tag)
            {
                this._tag = _tag;
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Common.ParticleShape Sphere
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get { return Common.ParticleShape._unique_Sphere; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsSphere
          {
              [DebuggerNonUserCode]
              get
              {
                  return this._tag == 0;
              }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static Common.ParticleShape CoatedSphere
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get { return Common.ParticleShape._unique_CoatedSphere; }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsCoatedSphere
          {
              [DebuggerNonUserCode]
              get {
                  return this._tag == 1;
              }
            }

            /// <summary>
            /// Raw case number, 0 or 1.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
          {
              [DebuggerNonUserCode]
              get
              {
                  return this._tag;
              }
            }

            /// <summary>
            /// The DebuggerDisplay attribute shows this "%+0.8A" text without quotes.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Common.ParticleShape, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Common.ParticleShape, string>, Unit, string, string, Common.ParticleShape>("%+A")).Invoke(this);

            /// <summary>
            /// CoatedSphere (1) against Sphere (0) returns 1, and the reverse returns -1. A null
            /// argument sorts below either case.
            /// </summary>
            public int CompareTo(Common.ParticleShape obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int a = this._tag;
                        int c = obj._tag;
                        if (a == c)
                        {
                            return 0;
                        }
                        return a - c;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// The cast throws InvalidCastException for a non-null object of another type.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((Common.ParticleShape)obj);
            }

            /// <summary>
            /// comp is not used, so the result matches the typed CompareTo.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                Common.ParticleShape a = (Common.ParticleShape)obj;
                if (this != null)
                {
                    if ((Common.ParticleShape)obj != null)
                    {
                        int c = this._tag;
                        int d = a._tag;
                        if (c == d)
                        {
                            return 0;
                        }
                        return c - d;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if ((Common.ParticleShape)obj != null)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// The hash is the tag, 0 or 1.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return this._tag;
                }
                else
                {
                    return 0;
                }
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Tag comparison. An obj that is null or not a ParticleShape gives false.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    Common.ParticleShape a = obj as Common.ParticleShape;
                    if (a != null)
                    {
                        int c = this._tag;
                        int d = a._tag;
                        return c == d;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// Tag equality. A null obj gives false.
            /// </summary>
            public bool Equals(Common.ParticleShape obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int a = this._tag;
                        int c = obj._tag;
                        return a == c;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return obj == null;
                }
            }

            /// <summary>
            /// Anything that is not a ParticleShape gives false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                Common.ParticleShape a = obj as Common.ParticleShape;
                if (a != null)
                {
                    return this.Equals(a);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The predicate getSolventOffset passes to TryFind. It captures the requested name and
        /// temperature, and TryFind invokes it once per entry, in list order, until it returns
        /// true.
        /// </summary>
        [Serializable]
        internal sealed class MatchesSolventAndTemperature : FSharpFunc<Common.SolventOffset, bool>
        {
            public string solventName;

            public double temperature;

            [DebuggerNonUserCode]
            internal MatchesSolventAndTemperature(string solventName, double temperature)
            {
                this.solventName = solventName;
                this.temperature = temperature;
            }

            public override bool Invoke(Common.SolventOffset solventOffset)
            {
                // The name is checked first, with ordinal, case-sensitive string.Equals, and the
                // temperature only when the names agree. Temperature uses ==, so 20.0 against
                // 20.00001 fails and NaN never matches. A null entry in the list throws
                // NullReferenceException here.
                if (string.Equals(solventOffset.nameValue, this.solventName))
                {
                    return solventOffset.temperatureValue == this.temperature;
                }
                return false;
            }
        }

        /// <summary>
        /// The predicate interpolateSolventOffset passes to Filter. It keeps every entry whose name
        /// equals the captured solventName by ordinal, case-sensitive comparison, whatever its
        /// temperature.
        /// </summary>
        [Serializable]
        internal sealed class MatchesSolventName : FSharpFunc<Common.SolventOffset, bool>
        {
            public string solventName;
            [DebuggerNonUserCode]
            internal MatchesSolventName(string solventName) => this.solventName = solventName;
            public override bool Invoke(Common.SolventOffset solventOffset) => string.Equals(solventOffset.nameValue, this.solventName);
        }

        /// <summary>
        /// Projection from an entry to its temperature. It captures nothing, so the single shared
        /// Instance serves every caller.
        /// </summary>
        [Serializable]
        internal sealed class SelectTemperature : FSharpFunc<Common.SolventOffset, double>
        {
            [DebuggerNonUserCode]
            internal SelectTemperature()
            {
            }

            public override double Invoke(Common.SolventOffset solventOffset)
            {
                return solventOffset.temperatureValue;
            }

            /// <summary>
            /// Shared instance, created once when the class is first used.
            /// </summary>
            internal static readonly Common.SelectTemperature Instance = new Common.SelectTemperature();
        }

        [Serializable]
        internal sealed partial class TemperaturePredicate : FSharpFunc<Common.SolventOffset, bool>
        {
            /// <summary>
            /// Temperature captured when the predicate is built.
            /// </summary>
            public double temperature;

            [DebuggerNonUserCode]
            internal TemperaturePredicate(double temperature)
            {
                this.temperature = temperature;
            }
        }

        /// <summary>
        /// Contract for a sample container. Every member returns an F# option, so callers must
        /// handle None, which is null, for each value. Implementations decide when a value is
        /// absent.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public interface ISampleContainer
        {
            FSharpOption<double> CalibrationConstant(double p0);

            /// <summary>
            /// The argument counts let F# callers treat this as taking two curried arguments, while
            /// C# passes both at once.
            /// </summary>
            [CompilationArgumentCounts(new int[] { 1, 1 })]
            FSharpOption<double> InterpolateSolventOffset(string p0, double p1);

            /// <summary>
            /// An optional calibration record. When present, it holds the arrays and fit values of
            /// TurbidityCalibration.
            /// </summary>
            FSharpOption<Common.TurbidityCalibration> Turbidity { get; }

            FSharpOption<string> SerialNumber { get; }
        }
    }
}
