/*
 * Defines immutable settings types for ELS and the structural equality, ordering and hashing they
 * expose to .NET callers. ELSParameters holds twelve values that its constructor sets and matching
 * read-only properties return. Its CompareTo and Equals overloads walk those fields in a fixed
 * order and stop at the first difference, while GetHashCode mixes all of them. The two nested
 * values, the zeta potential model and the adaptive field strength, are handed to their own
 * comparison and equality methods. ElsAdaptiveFieldStrength equality depends only on its case tag,
 * FieldStrengthToString wraps its ToString as an F# function value, and CuvetteCalMode is a
 * two-case union whose CalibrationConstant case is one shared instance.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    public sealed partial class ElsAdaptiveFieldStrength : IEquatable<ElsAdaptiveFieldStrength>, IStructuralEquatable, IComparable<ElsAdaptiveFieldStrength>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Two instances are equal exactly when their _tag values match, so any data a case might
      /// carry plays no part. A null argument gives false because the obj is object test fails.
      /// </summary>
      public bool Equals(ElsAdaptiveFieldStrength obj) => (this == null) ? (obj == null) : (obj is object && this._tag == obj._tag);
      /// <summary>
      /// Only an ElsAdaptiveFieldStrength argument reaches the typed overload; any other type, or
      /// null, fails the type test and gives false.
      /// </summary>
      public sealed override bool Equals(object obj) => obj is ElsAdaptiveFieldStrength && Equals((ElsAdaptiveFieldStrength)obj);
    }

    /// <summary>
    /// Function object that maps a field strength to its ToString text, so F# code can pass it
    /// wherever a string-producing function is expected. It holds no state, which lets the single
    /// shared Instance serve every caller.
    /// </summary>
    [Serializable]
    internal sealed class FieldStrengthToString : FSharpFunc<ElsAdaptiveFieldStrength, string>
    {
      /// <summary>
      /// The constructor is internal, so code outside the assembly must use Instance.
      /// </summary>
      [DebuggerNonUserCode]
      internal FieldStrengthToString()
      {
      }

      /// <summary>
      /// ToString is called directly on the argument, so a null field strength raises
      /// NullReferenceException instead of producing text.
      /// </summary>
      public override string Invoke(ElsAdaptiveFieldStrength fieldStrength)
      {
        return fieldStrength.ToString();
      }

      /// <summary>
      /// Created once during type initialization and reused for every call.
      /// </summary>
      internal static readonly FieldStrengthToString Instance = new FieldStrengthToString();
    }

    /// <summary>
    /// Record of ELS settings. The fields are internal and have no setters, so code outside the
    /// assembly cannot change a record after construction. Equality, ordering and hashing are
    /// structural over all twelve fields.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class ELSParameters : IEquatable<ELSParameters>, IStructuralEquatable, IComparable<ELSParameters>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Backing store for zetaPotentialModel. It is compared, tested for equality and hashed
      /// through its own structural methods, never with value operators.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ZetaPotentialModel zp;
      /// <summary>
      /// Backing store for ionicStrength. Like every double field here, NaN matches NaN in
      /// Equals(ELSParameters) but not in Equals(object, IEqualityComparer), which uses plain ==.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double ion;
      /// <summary>
      /// Read back as useRhFromDlsMeasurement. In both CompareTo overloads false sorts before true.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool use_rh;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double rh;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double efield_freq;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double els_cl_period;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool adap_els_on;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double rel_std_err;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double abs_std_err;
      /// <summary>
      /// Backing store for adaptiveFieldStrength. In Equals(ELSParameters) only its case tag
      /// matters, so two targets of the same case count as equal.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ElsAdaptiveFieldStrength adap_target;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double max_els_cl_period;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double nominal_field_strength;

      /// <summary>
      /// Field index 0 makes this the first record field, and it is also the first key in CompareTo
      /// and Equals.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public ZetaPotentialModel zetaPotentialModel
      {
        get
        {
          return this.zp;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double ionicStrength
      {
        get
        {
          return this.ion;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public bool useRhFromDlsMeasurement
      {
        get
        {
          return this.use_rh;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double rH
      {
        get
        {
          return this.rh;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double electricFieldFrequency
      {
        get
        {
          return this.efield_freq;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double elsCollectionPeriod
      {
        get
        {
          return this.els_cl_period;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public bool adaptiveElsCollectionOn
      {
        get
        {
          return this.adap_els_on;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public double adaptiveRelStdErrorThreshold
      {
        get
        {
          return this.rel_std_err;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 8)]
      public double adaptiveAbsStdErrorThreshold
      {
        get
        {
          return this.abs_std_err;
        }
      }

      /// <summary>
      /// Index 9 places the adaptive target between the absolute error threshold and the maximum
      /// collection period in every comparison.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 9)]
      public ElsAdaptiveFieldStrength adaptiveFieldStrength
      {
        get
        {
          return this.adap_target;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 10)]
      public double maxElsCollectionPeriod
      {
        get
        {
          return this.max_els_cl_period;
        }
      }

      /// <summary>
      /// Index 11 is the last field. It is the final tie-breaker in ordering and the first value
      /// mixed into the hash.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 11)]
      public double nominalFieldStrength
      {
        get
        {
          return this.nominal_field_strength;
        }
      }

      /// <summary>
      /// Each argument is stored unchanged, with no range or null checks. A null zetaPotentialModel
      /// or adaptiveFieldStrength is accepted here and only throws later, when CompareTo, Equals or
      /// GetHashCode call a method on it.
      /// </summary>
      public ELSParameters(ZetaPotentialModel zetaPotentialModel, double ionicStrength, bool useRhFromDlsMeasurement, double rH, double electricFieldFrequency, double elsCollectionPeriod, bool adaptiveElsCollectionOn, double adaptiveRelStdErrorThreshold, double adaptiveAbsStdErrorThreshold, ElsAdaptiveFieldStrength adaptiveFieldStrength, double maxElsCollectionPeriod, double nominalFieldStrength)
      {
        this.zp = zetaPotentialModel;
        this.ion = ionicStrength;
        this.use_rh = useRhFromDlsMeasurement;
        this.rh = rH;
        this.efield_freq = electricFieldFrequency;
        this.els_cl_period = elsCollectionPeriod;
        this.adap_els_on = adaptiveElsCollectionOn;
        this.rel_std_err = adaptiveRelStdErrorThreshold;
        this.abs_std_err = adaptiveAbsStdErrorThreshold;
        this.adap_target = adaptiveFieldStrength;
        this.max_els_cl_period = maxElsCollectionPeriod;
        this.nominal_field_strength = nominalFieldStrength;
      }

      /// <summary>
      /// Builds a one-argument formatter from the F# "%+A" structured format and applies it to this
      /// record, so the text layout comes from that printer and not from code here.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ELSParameters, string>>(new PrintfFormat<FSharpFunc<ELSParameters, string>, Unit, string, string, ELSParameters>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders field by field in declaration order and returns the first nonzero result, so
      /// zetaPotentialModel is the primary key and nominalFieldStrength the last tie-breaker. A
      /// null argument sorts below this instance and gives 1.
      /// </summary>
      public int CompareTo(ELSParameters obj)
      {
        if (this == null)
          return obj != null ? -1 : 0;
        if (obj != null)
        {
          ZetaPotentialModel zetaPotentialModel1 = this.zp;
          ZetaPotentialModel zetaPotentialModel2 = obj.zp;
          // The nested model is compared through its comparer-taking CompareTo with F#'s generic
          // comparer, not through its plain IComparable.
          IComparer genericComparer1 = LanguagePrimitives.GenericComparer;
          int num1 = zetaPotentialModel1.CompareTo(zetaPotentialModel2, genericComparer1);
          if (num1 < 0)
            return num1;
          if (num1 > 0)
            return num1;
          IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
          double ion1 = this.ion;
          double ion2 = obj.ion;
          // The operators are tried first. Only when none of <, > or == holds, which happens only
          // if at least one value is NaN, does the generic comparison decide. Example: ion 0.01
          // against 0.02 gives -1 at once, and no later field is examined.
          int num2 = ion1 < ion2 ? -1 : (ion1 > ion2 ? 1 : (ion1 == ion2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer2, ion1, ion2)));
          int num3 = num2;
          if (num2 < 0)
            return num3;
          if (num3 > 0)
            return num3;
          // Each boolean becomes 1 or 0 and the two are subtracted, giving -1, 0 or 1. For
          // example, this true and obj false gives 1 - 0 = 1.
          int num4 = this.use_rh ? 1 : 0;
          int num5 = obj.use_rh ? 1 : 0;
          int num7 = num4 - num5;
          int num8 = num7;
          if (num7 < 0)
            return num8;
          if (num8 > 0)
            return num8;
          IComparer genericComparer4 = LanguagePrimitives.GenericComparer;
          double rh1 = this.rh;
          double rh2 = obj.rh;
          int num9 = rh1 < rh2 ? -1 : (rh1 > rh2 ? 1 : (rh1 == rh2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer4, rh1, rh2)));
          int num10 = num9;
          if (num9 < 0)
            return num10;
          if (num10 > 0)
            return num10;
          IComparer genericComparer5 = LanguagePrimitives.GenericComparer;
          double efieldFreq1 = this.efield_freq;
          double efieldFreq2 = obj.efield_freq;
          int num11 = efieldFreq1 < efieldFreq2 ? -1 : (efieldFreq1 > efieldFreq2 ? 1 : (efieldFreq1 == efieldFreq2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer5, efieldFreq1, efieldFreq2)));
          int num12 = num11;
          if (num11 < 0)
            return num12;
          if (num12 > 0)
            return num12;
          IComparer genericComparer6 = LanguagePrimitives.GenericComparer;
          double elsClPeriod1 = this.els_cl_period;
          double elsClPeriod2 = obj.els_cl_period;
          int num13 = elsClPeriod1 < elsClPeriod2 ? -1 : (elsClPeriod1 > elsClPeriod2 ? 1 : (elsClPeriod1 == elsClPeriod2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer6, elsClPeriod1, elsClPeriod2)));
          int num14 = num13;
          if (num13 < 0)
            return num14;
          if (num14 > 0)
            return num14;
          int num15 = this.adap_els_on ? 1 : 0;
          int num16 = obj.adap_els_on ? 1 : 0;
          int num18 = num15 - num16;
          int num19 = num18;
          if (num18 < 0)
            return num19;
          if (num19 > 0)
            return num19;
          IComparer genericComparer8 = LanguagePrimitives.GenericComparer;
          double relStdErr1 = this.rel_std_err;
          double relStdErr2 = obj.rel_std_err;
          int num20 = relStdErr1 < relStdErr2 ? -1 : (relStdErr1 > relStdErr2 ? 1 : (relStdErr1 == relStdErr2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer8, relStdErr1, relStdErr2)));
          int num21 = num20;
          if (num20 < 0)
            return num21;
          if (num21 > 0)
            return num21;
          IComparer genericComparer9 = LanguagePrimitives.GenericComparer;
          double absStdErr1 = this.abs_std_err;
          double absStdErr2 = obj.abs_std_err;
          int num22 = absStdErr1 < absStdErr2 ? -1 : (absStdErr1 > absStdErr2 ? 1 : (absStdErr1 == absStdErr2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer9, absStdErr1, absStdErr2)));
          int num23 = num22;
          if (num22 < 0)
            return num23;
          if (num23 > 0)
            return num23;
          IComparer genericComparer10 = LanguagePrimitives.GenericComparer;
          ElsAdaptiveFieldStrength adapTarget1 = this.adap_target;
          ElsAdaptiveFieldStrength adapTarget2 = obj.adap_target;
          // The adaptive target is compared with the generic comparer through its own structural
          // CompareTo.
          int num24 = adapTarget1.CompareTo(adapTarget2, genericComparer10);
          if (num24 < 0)
            return num24;
          if (num24 > 0)
            return num24;
          IComparer genericComparer11 = LanguagePrimitives.GenericComparer;
          double maxElsClPeriod1 = this.max_els_cl_period;
          double maxElsClPeriod2 = obj.max_els_cl_period;
          int num25 = maxElsClPeriod1 < maxElsClPeriod2 ? -1 : (maxElsClPeriod1 > maxElsClPeriod2 ? 1 : (maxElsClPeriod1 == maxElsClPeriod2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer11, maxElsClPeriod1, maxElsClPeriod2)));
          int num26 = num25;
          if (num25 < 0)
            return num26;
          if (num26 > 0)
            return num26;
          IComparer genericComparer12 = LanguagePrimitives.GenericComparer;
          double nominalFieldStrength1 = this.nominal_field_strength;
          double nominalFieldStrength2 = obj.nominal_field_strength;
          // The last field returns its result directly, so the method yields 0 only after every
          // earlier field has tied.
          if (nominalFieldStrength1 < nominalFieldStrength2)
            return -1;
          if (nominalFieldStrength1 > nominalFieldStrength2)
            return 1;
          return nominalFieldStrength1 == nominalFieldStrength2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer12, nominalFieldStrength1, nominalFieldStrength2);
        }
        else
          return 1;
      }

      /// <summary>
      /// The argument is cast before delegating. A non-ELSParameters argument throws
      /// InvalidCastException, while null passes through and gives 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((ELSParameters) obj);
      }

      /// <summary>
      /// Uses the same field order and double rules as CompareTo(ELSParameters), but the caller's
      /// comparer replaces the generic comparer for the nested values and for the NaN fallback. The
      /// leading cast throws for any argument that is not ELSParameters.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        ELSParameters other = (ELSParameters) obj;
        if (this == null)
          return other != null ? -1 : 0;
        if (other != null)
        {
          // comp is passed on so the nested model is ordered by the same comparer as the rest of
          // the record.
          int num1 = this.zp.CompareTo(other.zp, comp);
          int num2 = num1;
          if (num1 < 0)
            return num2;
          if (num2 > 0)
            return num2;
          double ion1 = this.ion;
          double ion2 = other.ion;
          int num3 = ion1 < ion2 ? -1 : (ion1 > ion2 ? 1 : (ion1 == ion2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, ion1, ion2)));
          int num4 = num3;
          if (num3 < 0)
            return num4;
          if (num4 > 0)
            return num4;
          // Booleans are ordered as in the typed overload: false is below true, and the
          // subtraction never leaves the range -1 to 1.
          int num5 = this.use_rh ? 1 : 0;
          int num6 = other.use_rh ? 1 : 0;
          int num8 = num5 - num6;
          int num9 = num8;
          if (num8 < 0)
            return num9;
          if (num9 > 0)
            return num9;
          double rh1 = this.rh;
          double rh2 = other.rh;
          int num10 = rh1 < rh2 ? -1 : (rh1 > rh2 ? 1 : (rh1 == rh2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, rh1, rh2)));
          int num11 = num10;
          if (num10 < 0)
            return num11;
          if (num11 > 0)
            return num11;
          double num12 = this.efield_freq;
          double num13 = other.efield_freq;
          int num14 = num12 < num13 ? -1 : (num12 > num13 ? 1 : (num12 == num13 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num12, num13)));
          int num15 = num14;
          if (num14 < 0)
            return num15;
          if (num15 > 0)
            return num15;
          double num16 = this.els_cl_period;
          double num17 = other.els_cl_period;
          int num18 = num16 < num17 ? -1 : (num16 > num17 ? 1 : (num16 == num17 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num16, num17)));
          int num19 = num18;
          if (num18 < 0)
            return num19;
          if (num19 > 0)
            return num19;
          int num20 = this.adap_els_on ? 1 : 0;
          int num21 = other.adap_els_on ? 1 : 0;
          int num23 = num20 - num21;
          int num24 = num23;
          if (num23 < 0)
            return num24;
          if (num24 > 0)
            return num24;
          double rel_std_err1 = this.rel_std_err;
          double rel_std_err2 = other.rel_std_err;
          int num25 = rel_std_err1 < rel_std_err2 ? -1 : (rel_std_err1 > rel_std_err2 ? 1 : (rel_std_err1 == rel_std_err2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, rel_std_err1, rel_std_err2)));
          int num26 = num25;
          if (num25 < 0)
            return num26;
          if (num26 > 0)
            return num26;
          double num27 = this.abs_std_err;
          double num28 = other.abs_std_err;
          int num29 = num27 < num28 ? -1 : (num27 > num28 ? 1 : (num27 == num28 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num27, num28)));
          int num30 = num29;
          if (num29 < 0)
            return num30;
          if (num30 > 0)
            return num30;
          // The adaptive target also receives comp, which keeps the whole comparison under one
          // comparer.
          int num31 = this.adap_target.CompareTo(other.adap_target, comp);
          int num32 = num31;
          if (num31 < 0)
            return num32;
          if (num32 > 0)
            return num32;
          double num33 = this.max_els_cl_period;
          double num34 = other.max_els_cl_period;
          int num35 = num33 < num34 ? -1 : (num33 > num34 ? 1 : (num33 == num34 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num33, num34)));
          int num36 = num35;
          if (num35 < 0)
            return num36;
          if (num36 > 0)
            return num36;
          double num37 = this.nominal_field_strength;
          double num38 = other.nominal_field_strength;
          if (num37 < num38)
            return -1;
          if (num37 > num38)
            return 1;
          return num37 == num38 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num37, num38);
        }
        else
          return 1;
      }

      /// <summary>
      /// Mixes the fields from last to first. Each step adds a fixed constant, the field's hash and
      /// (num &lt;&lt; 6) + (num &gt;&gt; 2) of the running value, so both the value of a field and
      /// its position affect the result. The sums are left to wrap on int overflow under the
      /// default unchecked arithmetic.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
          return 0;
        int num = 0;
        // Starting from num = 0 the shift term is 0, so after this line num is the constant plus
        // the hash of nominal_field_strength. Every later line then shifts that running value
        // before adding the next field.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.nominal_field_strength) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.max_els_cl_period) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (this.adap_target.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.abs_std_err) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.rel_std_err) + ((num << 6) + (num >> 2)));
        // Booleans add 1 or 0 directly instead of calling a hash function.
        num = -1640531527 + ((this.adap_els_on ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.els_cl_period) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.efield_freq) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.rh) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((this.use_rh ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.ion) + ((num << 6) + (num >> 2)));
        // zetaPotentialModel is mixed last through its own comparer-taking GetHashCode, so it goes
        // through no later shifts.
        num = -1640531527 + (this.zp.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        return num;
      }

      /// <summary>
      /// Delegates to the comparer-taking overload with F#'s generic equality comparer, so both
      /// overloads use the same mixing.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Checks the fields in declaration order with short-circuit &amp;&amp;. The doubles use
      /// plain ==, so a NaN in any double field makes two otherwise identical records unequal here.
      /// Both nested values use their comparer-taking Equals, and a null or non-ELSParameters obj
      /// gives false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          ELSParameters elsParameters = obj as ELSParameters;
          if (elsParameters != null)
          {
            if (this.zp.Equals(elsParameters.zp, comp) && this.ion == elsParameters.ion && (this.use_rh == elsParameters.use_rh && this.rh == elsParameters.rh) && (this.efield_freq == elsParameters.efield_freq && this.els_cl_period == elsParameters.els_cl_period && (this.adap_els_on == elsParameters.adap_els_on && this.rel_std_err == elsParameters.rel_std_err)) && (this.abs_std_err == elsParameters.abs_std_err && this.adap_target.Equals(elsParameters.adap_target, comp) && (this.max_els_cl_period == elsParameters.max_els_cl_period && this.nominal_field_strength == elsParameters.nominal_field_strength)))
              return true;
            return false;
          }
          return false;
        }
        else
          return obj == null;
      }

      /// <summary>
      /// Returns false at the first field that differs. Unlike the comparer overload, a pair of
      /// doubles counts as equal when both are NaN, and the nested model and target use their typed
      /// Equals.
      /// </summary>
      public bool Equals(ELSParameters obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (!this.zp.Equals(obj.zp))
              return false;
            double ion1 = this.ion;
            double ion2 = obj.ion;
            bool flag1 = ion1 == ion2;
            // Passes when the two values are ==, or when ion1 is NaN (x != x holds only for NaN)
            // and ion2 is NaN as well. For example, 0.1 against 0.1 passes, NaN against NaN
            // passes, and NaN against 0.1 fails.
            if (!(flag1 ? true : ion1 != ion1 ? ion2 != ion2 : false))
              return false;
            bool flag3 = this.use_rh == obj.use_rh;
            if (!flag3)
              return false;
            double rh1 = this.rh;
            double rh2 = obj.rh;
            bool flag4 = rh1 == rh2;
            if (!(flag4 ? true : rh1 != rh1 ? rh2 != rh2 : false))
              return false;
            double efieldFreq1 = this.efield_freq;
            double efieldFreq2 = obj.efield_freq;
            bool flag6 = efieldFreq1 == efieldFreq2;
            if (!(flag6 ? true : efieldFreq1 != efieldFreq1 ? efieldFreq2 != efieldFreq2 : false))
              return false;
            double elsClPeriod1 = this.els_cl_period;
            double elsClPeriod2 = obj.els_cl_period;
            bool flag8 = elsClPeriod1 == elsClPeriod2;
            if (!(flag8 ? true : elsClPeriod1 != elsClPeriod1 ? elsClPeriod2 != elsClPeriod2 : false))
              return false;
            bool flag10 = this.adap_els_on == obj.adap_els_on;
            if (!flag10)
              return false;
            double relStdErr1 = this.rel_std_err;
            double relStdErr2 = obj.rel_std_err;
            bool flag11 = relStdErr1 == relStdErr2;
            if (!(flag11 ? true : relStdErr1 != relStdErr1 ? relStdErr2 != relStdErr2 : false))
              return false;
            double absStdErr1 = this.abs_std_err;
            double absStdErr2 = obj.abs_std_err;
            bool flag13 = absStdErr1 == absStdErr2;
            if (!(flag13 ? true : absStdErr1 != absStdErr1 ? absStdErr2 != absStdErr2 : false))
              return false;
            ElsAdaptiveFieldStrength adapTarget1 = this.adap_target;
            ElsAdaptiveFieldStrength adapTarget2 = obj.adap_target;
            // This is a tag-only comparison, so any two targets of the same case match here.
            if (!adapTarget1.Equals(adapTarget2))
              return false;
            // nominalFieldStrength is checked before maxElsCollectionPeriod, the reverse of
            // declaration order. The outcome is the same and only the point of early exit changes.
            double nominalFieldStrength1 = this.nominal_field_strength;
            double nominalFieldStrength2 = obj.nominal_field_strength;
            bool flag15 = nominalFieldStrength1 == nominalFieldStrength2;
            if (!(flag15 ? true : nominalFieldStrength1 != nominalFieldStrength1 ? nominalFieldStrength2 != nominalFieldStrength2 : false))
              return false;
            double maxElsClPeriod1 = this.max_els_cl_period;
            double maxElsClPeriod2 = obj.max_els_cl_period;
            bool flag17 = maxElsClPeriod1 == maxElsClPeriod2;
            // The final field repeats the NaN rule inline: equal values give true, two NaNs give
            // true, and any other mix gives false.
            if (flag17)
              return true;
            if (maxElsClPeriod1 != maxElsClPeriod1)
              return maxElsClPeriod2 != maxElsClPeriod2;
            return false;
          }
          return false;
        }
        else
          return obj == null;
      }

      /// <summary>
      /// Any ELSParameters goes to the typed Equals with its NaN-tolerant rule; null and other
      /// types give false.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        ELSParameters obj1 = obj as ELSParameters;
        if (obj1 != null)
          return this.Equals(obj1);
        return false;
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class CuvetteCalMode : IEquatable<CuvetteCalMode>, IStructuralEquatable, IComparable<CuvetteCalMode>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// CuvetteCalMode is a two-case union in which Tag 0 is CalibrationConstant and Tag 1 is
      /// SolventOffset, which carries a solvent name. CalibrationConstant holds no data, so one
      /// instance is created at type initialization and shared by all callers.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly CuvetteCalMode _unique_CalibrationConstant = new CuvetteCalMode._CalibrationConstant();

      /// <summary>
      /// The constructor is internal, which keeps subclassing, and so the set of cases, inside this
      /// assembly.
      /// </summary>
      [DebuggerNonUserCode]
      internal CuvetteCalMode()
      {
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static CuvetteCalMode CalibrationConstant
      {
        // The getter returns the same static instance every time, so a reference comparison
        // against CalibrationConstant is meaningful.
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get
        {
          return CuvetteCalMode._unique_CalibrationConstant;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCalibrationConstant
      {
        [DebuggerNonUserCode] get
        {
          // A type test on the nested case class, so it holds for the shared instance and for any
          // other _CalibrationConstant object.
          return this is CuvetteCalMode._CalibrationConstant;
        }
      }

      /// <summary>
      /// Creates a new SolventOffset object on each call and passes the name through as given. This
      /// method itself does no check on the name.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static CuvetteCalMode NewSolventOffset(string _solventName)
      {
        return new CuvetteCalMode.SolventOffset(_solventName);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSolventOffset
      {
        [DebuggerNonUserCode] get
        {
          return this is CuvetteCalMode.SolventOffset;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode] get
        {
          // Any instance that is not a SolventOffset reports 0, the CalibrationConstant tag.
          if (this is CuvetteCalMode.SolventOffset)
            return 1;
          return 0;
        }
      }
    }
  }
}
