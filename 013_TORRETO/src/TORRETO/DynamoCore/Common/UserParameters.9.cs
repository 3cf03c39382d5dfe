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
        /// Orders samples field by field in declaration order and returns the first non-zero
        /// result, so oo decides before op, op before oq, and so on down to ph. Strings compare
        /// ordinally, which is culture-independent and case-sensitive. Throws InvalidCastException
        /// when obj is not a Sample.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          Sample sample = (Sample)obj;
          if (this != null)
          {
            if (sample != null)
            {
              int num1 = string.CompareOrdinal(oo, sample.oo);
              if (num1 < 0)
                return num1;
              if (num1 > 0)
                return num1;
              int num2 = string.CompareOrdinal(op, sample.op);
              if (num2 < 0)
                return num2;
              if (num2 > 0)
                return num2;
              double num3 = oq;
              double num4 = sample.oq;
              // The comparer is consulted only when neither < nor > nor == holds, which for
              // doubles means at least one side is NaN. The comp passed in therefore decides where
              // NaN sorts; the same pattern repeats for every double field below.
              int num5 = num3 < num4 ? -1 : (num3 > num4 ? 1 : (num3 == num4 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num3, num4)));
              if (num5 < 0)
                return num5;
              if (num5 > 0)
                return num5;
              double num6 = os;
              double num7 = sample.os;
              int num8 = num6 < num7 ? -1 : (num6 > num7 ? 1 : (num6 == num7 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num6, num7)));
              if (num8 < 0)
                return num8;
              if (num8 > 0)
                return num8;
              double num9 = ot;
              double num10 = sample.ot;
              int num11 = num9 < num10 ? -1 : (num9 > num10 ? 1 : (num9 == num10 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num9, num10)));
              if (num11 < 0)
                return num11;
              if (num11 > 0)
                return num11;
              int num12 = string.CompareOrdinal(ou, sample.ou);
              if (num12 < 0)
                return num12;
              if (num12 > 0)
                return num12;
              double num13 = ov;
              double num14 = sample.ov;
              int num15 = num13 < num14 ? -1 : (num13 > num14 ? 1 : (num13 == num14 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num13, num14)));
              if (num15 < 0)
                return num15;
              if (num15 > 0)
                return num15;
              double num16 = ow;
              double num17 = sample.ow;
              int num18 = num16 < num17 ? -1 : (num16 > num17 ? 1 : (num16 == num17 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num16, num17)));
              if (num18 < 0)
                return num18;
              if (num18 > 0)
                return num18;
              // ox, oz, pb and ph are compared through their own structural CompareTo with the
              // same comparer, so nested values follow the same NaN rule.
              int num19 = ox.CompareTo((object)sample.ox, comp);
              if (num19 < 0)
                return num19;
              if (num19 > 0)
                return num19;
              double num20 = oy;
              double num21 = sample.oy;
              int num22 = num20 < num21 ? -1 : (num20 > num21 ? 1 : (num20 == num21 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num20, num21)));
              if (num22 < 0)
                return num22;
              if (num22 > 0)
                return num22;
              int num23 = oz.CompareTo((object)sample.oz, comp);
              if (num23 < 0)
                return num23;
              if (num23 > 0)
                return num23;
              double num24 = pa;
              double num25 = sample.pa;
              int num26 = num24 < num25 ? -1 : (num24 > num25 ? 1 : (num24 == num25 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num24, num25)));
              if (num26 < 0)
                return num26;
              if (num26 > 0)
                return num26;
              int num27 = pb.CompareTo((object)sample.pb, comp);
              if (num27 < 0)
                return num27;
              if (num27 > 0)
                return num27;
              // For bool, false sorts before true.
              if (pc != sample.pc)
                return Operators.Compare<bool>(pc, sample.pc);
              double num28 = pd;
              double num29 = sample.pd;
              int num30 = num28 < num29 ? -1 : (num28 > num29 ? 1 : (num28 == num29 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num28, num29)));
              if (num30 < 0)
                return num30;
              if (num30 > 0)
                return num30;
              double num31 = pe;
              double num32 = sample.pe;
              int num33 = num31 < num32 ? -1 : (num31 > num32 ? 1 : (num31 == num32 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num31, num32)));
              if (num33 < 0)
                return num33;
              if (num33 > 0)
                return num33;
              double num34 = pf;
              double num35 = sample.pf;
              int num36 = num34 < num35 ? -1 : (num34 > num35 ? 1 : (num34 == num35 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num34, num35)));
              if (num36 < 0)
                return num36;
              if (num36 > 0)
                return num36;
              return pg != sample.pg ? Operators.Compare<bool>(pg, sample.pg) : ph.CompareTo((object)sample.ph, comp);
            }
            else
              return 1;
          }
          else
            return sample == null ? 0 : -1;
        }

        /// <summary>
        /// Folds every field into one int, starting from 0 and working from ph back to oo, the
        /// reverse of the comparison order. Adding or removing a field means updating this method,
        /// both Equals overloads and CompareTo together, or equal samples could hash differently.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          if (this != null)
          {
            // Mixes the running hash with the next value: value + (current << 6) + (current >> 2),
            // plus a fixed offset. Overflow wraps silently because the code is unchecked by
            // default. From current 0 and value 5 the result is -1640531527 + 5 = -1640531522.
            static int Combine(int current, int value) => -1640531527 + (value + ((current << 6) + (current >> 2)));

            int hash = 0;
            hash = Combine(hash, ph.GetHashCode(comp));
            hash = Combine(hash, pg ? 1 : 0);
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, pf));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, pe));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, pd));
            hash = Combine(hash, pc ? 1 : 0);
            hash = Combine(hash, pb.GetHashCode(comp));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, pa));
            hash = Combine(hash, oz.GetHashCode(comp));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, oy));
            hash = Combine(hash, ox.GetHashCode(comp));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ow));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ov));
            // A null string contributes 0, so a null name and a string whose own hash is 0 mix in
            // the same way. String hashes are randomised per process, so this value must not be
            // persisted.
            hash = Combine(hash, ou == null ? 0 : ou.GetHashCode());
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, ot));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, os));
            hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, oq));
            hash = Combine(hash, op == null ? 0 : op.GetHashCode());
            hash = Combine(hash, oo == null ? 0 : oo.GetHashCode());
            return hash;
          }
          else
            return 0;
        }

        /// <summary>
        /// The default hash uses the F# generic equality comparer, which should stay in step with
        /// the default Equals(object).
        /// </summary>
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(object obj, IEqualityComparer comp)
        {
          // Structural equality: doubles use ==, so a NaN field makes two samples unequal, even a
          // sample compared with itself.
          if (this != null)
            return obj is Sample sample && string.Equals(oo, sample.oo) && (string.Equals(op, sample.op) && oq == sample.oq) && (os == sample.os && ot == sample.ot) && (string.Equals(ou, sample.ou) && ov == sample.ov && (ow == sample.ow && ox.Equals((object)sample.ox, comp))) && oy == sample.oy && (oz.Equals((object)sample.oz, comp) && pa == sample.pa && pb.Equals((object)sample.pb, comp) && pc == sample.pc) && (pd == sample.pd && pe == sample.pe && (pf == sample.pf && pg == sample.pg)) && ph.Equals((object)sample.ph, comp);
          else
            return !(obj != null);
        }

        public bool Equals(Sample obj)
        {
          if (this != null)
          {
            // Doubles here use double.Equals, which treats NaN as equal to NaN, unlike the == used
            // in Equals(object, IEqualityComparer). The two overloads therefore disagree on NaN
            // fields.
            if (obj != null)
              return string.Equals(oo, obj.oo) && string.Equals(op, obj.op) && (oq.Equals(obj.oq) && os.Equals(obj.os)) && ot.Equals(obj.ot) && (string.Equals(ou, obj.ou) && ov.Equals(obj.ov) && ow.Equals(obj.ow) && ox.Equals(obj.ox)) && (oy.Equals(obj.oy) && oz.Equals(obj.oz) && pa.Equals(obj.pa) && pb.Equals(obj.pb) && pc == obj.pc) && (pd.Equals(obj.pd) && pe.Equals(obj.pe) && pf.Equals(obj.pf) && pg == obj.pg) && ph.Equals(obj.ph);
            else
              return false;
          }
          else
            return obj == null;
        }

        /// <summary>
        /// Anything that is not a Sample, including null, is unequal.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is Sample obj1 && Equals(obj1);
      }
    }
  }

  internal static class UserParameterDefaults
  {
    /// <summary>
    /// The sample used when nothing else is chosen: id "&lt;default&gt;", water as solvent,
    /// "Protein", a globular-protein MwR model, a sphere Rg model and a sphere particle shape.
    /// Argument order must match the Sample constructor's parameter order.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly UserParameters.Samples.Sample DefaultSample 
      = new UserParameters.Samples.Sample("<default>", //default id 
      Solvents.water.rw, 0.0, 0.185, 0.0, "Protein", 
      1.58, 0.0, UserParameters.ZetaPotentialModel.Smoluchowski, 50.0, 
      Common.MwRModel.GlobularProteins, 0.0, Common.RgModel.SphereModel, 
      false, 50.0, 25.0, 1000.0, false, Common.ParticleShape.Sphere);
  }
}
