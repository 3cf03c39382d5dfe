/*
 * Gives saved samples value semantics over nineteen fields: a field-by-field ordering, a hash that
 * folds in every one of those fields, and two equality checks. A shared default sample is defined
 * alongside. Comparison walks the fields from name to particle shape and returns at the first
 * difference, while the hash folds the same fields in reverse order. The comparer-taking equality
 * tests doubles with ==, but the typed Equals uses double.Equals, so for the double fields the two
 * disagree only when a value is NaN.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Common
{
  public static partial class UserParameters
  {
    /// <summary>
    /// DEFINITIONS FOR SAVED SAMPLES
    /// </summary>
    public static partial class Samples
    {
      /// <summary>Saved Sample reference type</summary>
      public sealed partial class Sample :
        IEquatable<Sample>,
        IStructuralEquatable,
        IComparable<Sample>,
        IComparable,
        IStructuralComparable
      {
        /// <summary>
        /// Lexicographic order over the fields in the sequence below; the first nonzero step result
        /// is returned unchanged, so callers should rely only on its sign. A null argument gives 1,
        /// so null sorts first.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          // Throws InvalidCastException when obj is not a Sample; a null obj passes the cast and
          // is handled below.
          Sample sample = (Sample)obj;
          if (this != null)
          {
            if (sample != null)
            {
              // Ordinal comparison can return any negative or positive number, not just -1 or 1,
              // and a null string sorts before a non-null one.
              int num1 = string.CompareOrdinal(_name, sample._name);
              if (num1 < 0)
                return num1;
              if (num1 > 0)
                return num1;
              int num2 = string.CompareOrdinal(_solvent, sample._solvent);
              if (num2 < 0)
                return num2;
              if (num2 > 0)
                return num2;
              double num3 = _concentration;
              double num4 = sample._concentration;
              // Doubles are first tested with < and >; the comparer is consulted only when neither
              // holds and they are not ==, which happens only when at least one value is NaN.
              // Every double field below repeats this pattern.
              int num5 = num3 < num4 ? -1 : (num3 > num4 ? 1 : (num3 == num4 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num3, num4)));
              if (num5 < 0)
                return num5;
              if (num5 > 0)
                return num5;
              double num6 = _dndc;
              double num7 = sample._dndc;
              int num8 = num6 < num7 ? -1 : (num6 > num7 ? 1 : (num6 == num7 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num6, num7)));
              if (num8 < 0)
                return num8;
              if (num8 > 0)
                return num8;
              double num9 = _ionicStrength;
              double num10 = sample._ionicStrength;
              int num11 = num9 < num10 ? -1 : (num9 > num10 ? 1 : (num9 == num10 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num9, num10)));
              if (num11 < 0)
                return num11;
              if (num11 > 0)
                return num11;
              int num12 = string.CompareOrdinal(_materialName, sample._materialName);
              if (num12 < 0)
                return num12;
              if (num12 > 0)
                return num12;
              double num13 = _realRi;
              double num14 = sample._realRi;
              int num15 = num13 < num14 ? -1 : (num13 > num14 ? 1 : (num13 == num14 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num13, num14)));
              if (num15 < 0)
                return num15;
              if (num15 > 0)
                return num15;
              double num16 = _imaginaryRi;
              double num17 = sample._imaginaryRi;
              int num18 = num16 < num17 ? -1 : (num16 > num17 ? 1 : (num16 == num17 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num16, num17)));
              if (num18 < 0)
                return num18;
              if (num18 > 0)
                return num18;
              int num19 = _zetaPotentialModel.CompareTo((object)sample._zetaPotentialModel, comp);
              if (num19 < 0)
                return num19;
              if (num19 > 0)
                return num19;
              double num20 = _zetaRH;
              double num21 = sample._zetaRH;
              int num22 = num20 < num21 ? -1 : (num20 > num21 ? 1 : (num20 == num21 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num20, num21)));
              if (num22 < 0)
                return num22;
              if (num22 > 0)
                return num22;
              int num23 = _mwRModel.CompareTo((object)sample._mwRModel, comp);
              if (num23 < 0)
                return num23;
              if (num23 > 0)
                return num23;
              double num24 = _a2;
              double num25 = sample._a2;
              int num26 = num24 < num25 ? -1 : (num24 > num25 ? 1 : (num24 == num25 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num24, num25)));
              if (num26 < 0)
                return num26;
              if (num26 > 0)
                return num26;
              int num27 = _rgModel.CompareTo((object)sample._rgModel, comp);
              if (num27 < 0)
                return num27;
              if (num27 > 0)
                return num27;
              // The booleans are compared only when they differ, with false ordered before true.
              if (_useInternalStandard != sample._useInternalStandard)
                return Operators.Compare<bool>(_useInternalStandard, sample._useInternalStandard);
              double num28 = _internalStandardRh;
              double num29 = sample._internalStandardRh;
              int num30 = num28 < num29 ? -1 : (num28 > num29 ? 1 : (num28 == num29 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num28, num29)));
              if (num30 < 0)
                return num30;
              if (num30 > 0)
                return num30;
              double num31 = _internalStandardRhMin;
              double num32 = sample._internalStandardRhMin;
              int num33 = num31 < num32 ? -1 : (num31 > num32 ? 1 : (num31 == num32 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num31, num32)));
              if (num33 < 0)
                return num33;
              if (num33 > 0)
                return num33;
              double num34 = _internalStandardRhMax;
              double num35 = sample._internalStandardRhMax;
              int num36 = num34 < num35 ? -1 : (num34 > num35 ? 1 : (num34 == num35 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num34, num35)));
              if (num36 < 0)
                return num36;
              if (num36 > 0)
                return num36;
              // The last two keys: the particle-concentration flag, then the particle shape
              // through its own comparer-aware CompareTo.
              return _particleConcentrationCalculation != sample._particleConcentrationCalculation ? Operators.Compare<bool>(_particleConcentrationCalculation, sample._particleConcentrationCalculation) : _particleShape.CompareTo((object)sample._particleShape, comp);
            }
            else
              return 1;
          }
          else
            return sample == null ? 0 : -1;
        }

        /// <summary>
        /// Folds the nineteen field hashes into an accumulator that starts at 0, going from
        /// particle shape back to name. If particle shape hashes to 5, the first step gives
        /// -1640531527 + 5 + ((0 &lt;&lt; 6) + (0 &gt;&gt; 2)) = -1640531522.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            // Each step adds the new value plus a shifted mix of the running hash, (current << 6)
            // + (current >> 2), to a fixed constant, so the result depends on field order.
            static int Combine(int current, int value) => -1640531527 + (value + ((current << 6) + (current >> 2)));

            int hash = 0;
            // Model-type fields hash through their own comparer-aware GetHashCode, using the same
            // comparer.
            hash = Combine(hash, _particleShape.GetHashCode(comp));
            hash = Combine(hash, _particleConcentrationCalculation ? 1 : 0);
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _internalStandardRhMax));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _internalStandardRhMin));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _internalStandardRh));
            hash = Combine(hash, _useInternalStandard ? 1 : 0);
            hash = Combine(hash, _rgModel.GetHashCode(comp));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _a2));
            hash = Combine(hash, _mwRModel.GetHashCode(comp));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _zetaRH));
            hash = Combine(hash, _zetaPotentialModel.GetHashCode(comp));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _imaginaryRi));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _realRi));
            // Strings use their own GetHashCode rather than comp, and a null string hashes as 0,
            // matching the ordinal string.Equals used by both equality methods.
            hash = Combine(hash, _materialName == null ? 0 : _materialName.GetHashCode());
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _ionicStrength));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _dndc));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _concentration));
            hash = Combine(hash, _solvent == null ? 0 : _solvent.GetHashCode());
            hash = Combine(hash, _name == null ? 0 : _name.GetHashCode());
            return hash;
          }
          else
            return 0;
        }

        /// <summary>
        /// Default hash using the F# generic equality comparer.
        /// </summary>
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Comparer-aware equality that stops at the first mismatched field. Doubles use ==, so a
        /// NaN field never equals itself here, and a non-Sample obj gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this != null)
            return obj is Sample sample && string.Equals(_name, sample._name) && (string.Equals(_solvent, sample._solvent) && _concentration == sample._concentration) && (_dndc == sample._dndc && _ionicStrength == sample._ionicStrength) && (string.Equals(_materialName, sample._materialName) && _realRi == sample._realRi && (_imaginaryRi == sample._imaginaryRi && _zetaPotentialModel.Equals((object)sample._zetaPotentialModel, comp))) && _zetaRH == sample._zetaRH && (_mwRModel.Equals((object)sample._mwRModel, comp) && _a2 == sample._a2 && _rgModel.Equals((object)sample._rgModel, comp) && _useInternalStandard == sample._useInternalStandard) && (_internalStandardRh == sample._internalStandardRh && _internalStandardRhMin == sample._internalStandardRhMin && (_internalStandardRhMax == sample._internalStandardRhMax && _particleConcentrationCalculation == sample._particleConcentrationCalculation)) && _particleShape.Equals((object)sample._particleShape, comp);
          else
            return !(obj != null);
        }

        /// <summary>
        /// Typed equality over the same fields, where doubles use double.Equals, so NaN fields do
        /// count as equal. A null argument on a non-null instance gives false.
        /// </summary>
        public bool Equals(Sample obj)
        {
          if (this != null)
          {
            if (obj != null)
              return string.Equals(_name, obj._name) && string.Equals(_solvent, obj._solvent) && (_concentration.Equals(obj._concentration) && _dndc.Equals(obj._dndc)) && _ionicStrength.Equals(obj._ionicStrength) && (string.Equals(_materialName, obj._materialName) && _realRi.Equals(obj._realRi) && _imaginaryRi.Equals(obj._imaginaryRi) && _zetaPotentialModel.Equals(obj._zetaPotentialModel)) && (_zetaRH.Equals(obj._zetaRH) && _mwRModel.Equals(obj._mwRModel) && _a2.Equals(obj._a2) && _rgModel.Equals(obj._rgModel) && _useInternalStandard == obj._useInternalStandard) && (_internalStandardRh.Equals(obj._internalStandardRh) && _internalStandardRhMin.Equals(obj._internalStandardRhMin) && _internalStandardRhMax.Equals(obj._internalStandardRhMax) && _particleConcentrationCalculation == obj._particleConcentrationCalculation) && _particleShape.Equals(obj._particleShape);
            else
              return false;
          }
          else
            return obj == null;
        }

        /// <summary>
        /// Object equality goes through Equals(Sample), so a null or non-Sample argument gives
        /// false.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is Sample obj1 && Equals(obj1);
      }
    }
  }

  /// <summary>
  /// Holds shared default values for user parameters.
  /// </summary>
  internal static class UserParameterDefaults
  {
    /// <summary>
    /// A single Sample built once at type initialization and shared by every reader; it is hidden
    /// from the debugger. Its first argument is the "&lt;default&gt;" id, and it is also given
    /// water from Solvents, the Smoluchowski zeta model, the globular-protein MwR model, the sphere
    /// Rg model and the sphere particle shape.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly UserParameters.Samples.Sample DefaultSample 
      = new UserParameters.Samples.Sample("<default>", //default id 
      Solvents.water._name, 0.0, 0.185, 0.0, "Protein", 
      1.58, 0.0, UserParameters.ZetaPotentialModel.Smoluchowski, 50.0, 
      Common.MwRModel.GlobularProteins, 0.0, Common.RgModel.SphereModel, 
      false, 50.0, 25.0, 1000.0, false, Common.ParticleShape.Sphere);
  }
}
