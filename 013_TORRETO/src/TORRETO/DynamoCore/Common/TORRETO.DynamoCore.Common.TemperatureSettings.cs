/*
 * Gives the temperature settings of the UserParameters class value equality, hashing and ordering,
 * and adds static helpers that compare ParticleConcParamaters and hash
 * PlateQuickMeasurementParameters. TemperatureLock is a choice of three cases held as an integer
 * tag, with one shared instance per case. TemperatureTarget pairs an ending temperature with a
 * per-scan step. TemperatureRamp is either a fixed temperature or one of two cases that wrap a
 * TemperatureTarget. Ordering puts cases in tag order first and then compares the wrapped target,
 * ending temperature before step. Hashing folds the fields through one shared mixing step.
 */
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Runtime.InteropServices;
using global::System.Runtime.CompilerServices;
using global::System.Diagnostics;
using global::Microsoft.FSharp.Collections;
using global::Microsoft.FSharp.Reflection;
using global::Microsoft.FSharp.Core;
namespace TORRETO.DynamoCore.Common
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class UserParameters
  {
    /// <summary>
    /// Orders two ParticleConcParamaters by three keys in turn: material, then the real Ri field,
    /// then the imaginary Ri field. The first nonzero result is returned. Example: equal materials
    /// with real values 1.5 and 1.6 give -1, and the imaginary field is never read.
    /// </summary>
    internal static int CompareParticleConcParamaters(UserParameters.ParticleConcParamaters @this, UserParameters.ParticleConcParamaters obj, Unit unitVar)
    {
      int num;
      IComparer comparer1 = LanguagePrimitives.GenericComparer;
      // The ordinal comparison works on character codes, so "B" sorts before "a". Its result can
      // be any negative or positive number, not only -1 or 1, and it is passed back unchanged.
      num = string.CompareOrdinal(@this.materialField, obj.materialField);
      if (num < 0)
        return num;
      else if (num > 0)
        return num;
      IComparer comparer2 = LanguagePrimitives.GenericComparer;
      int num1;
      double ll1 = @this.sampleRealRiField;
      double ll2 = obj.sampleRealRiField;
      // Every pair of doubles that are not NaN meets one of these three tests. The generic
      // comparer below is reached only when at least one value is NaN.
      if (ll1 < ll2)
        num1 = -1;
      else if (ll1 > ll2)
        num1 = 1;
      else if (ll1 == ll2)
      {
        num1 = 0;
      }
      else
      {
        num1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer2, ll1, ll2);
      }
      num = num1;
      if (num < 0)
        return num;
      if (num > 0)
        return num;
      // The third key decides only when material and the real field both tie, and its result is
      // returned directly as the final answer.
      IComparer comparer4 = LanguagePrimitives.GenericComparer;
      double lm1 = @this.sampleImaginaryRiField;
      double lm2 = obj.sampleImaginaryRiField;
      if (lm1 < lm2)
        return -1;
      else if (lm1 > lm2)
        return 1;
      else if (lm1 == lm2)
      {
        return 0;
      }
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer4, lm1, lm2);
    }

    /// <summary>
    /// Uses the same key order as CompareParticleConcParamaters. The difference is that the NaN
    /// fallback goes to the supplied comp and not to the generic comparer. Material is still
    /// compared ordinally, whatever comp is.
    /// </summary>
    internal static int CompareParticleConcParamatersWithComparer(IComparer comp, UserParameters.ParticleConcParamaters @this, UserParameters.ParticleConcParamaters particleConcParamaters, Unit unitVar)
    {
      int num;
      num = string.CompareOrdinal(@this.materialField, particleConcParamaters.materialField);
      if (num < 0)
        return num;
      else if (num > 0)
        return num;
      int num1;
      double ll1 = @this.sampleRealRiField;
      double ll2 = particleConcParamaters.sampleRealRiField;
      int num2;
      if (ll1 < ll2)
        num2 = -1;
      else if (ll1 > ll2)
        num2 = 1;
      else if (ll1 == ll2)
      {
        num2 = 0;
      }
      else
      {
        // Reached only when ll1 or ll2 is NaN, because the three tests above settle every other
        // pair.
        num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, ll1, ll2);
      }
      num1 = num2;
      if (num1 < 0)
        return num1;
      if (num1 > 0)
        return num1;
      double lm1 = @this.sampleImaginaryRiField;
      double lm2 = particleConcParamaters.sampleImaginaryRiField;
      if (lm1 < lm2)
        return -1;
      else if (lm1 > lm2)
        return 1;
      else if (lm1 == lm2)
      {
        return 0;
      }
      else
      {
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, lm1, lm2);
      }
    }

    /// <summary>
    /// Folds nine fields into one hash, each step computing num = -1640531527 + (fieldHash + (num
    /// &lt;&lt; 6) + (num &gt;&gt; 2)). The order of the steps is part of the result, so reordering
    /// them changes the hash of every value.
    /// </summary>
    internal static int HashPlateQuickMeasurementParameters(IEqualityComparer comp, UserParameters.PlateQuickMeasurementParameters @this, Unit unitVar)
    {
      int num = 0;
      // Starting from num = 0 both shifts add nothing. A true _n2AlwaysOn therefore gives
      // -1640531527 + 1 = -1640531526, and false gives -1640531527.
      num = -1640531527 + ((@this._n2AlwaysOn ? 1 : 0) + ((num << 6) + (num >> 2)));
      // Both optional doubles go through the structural hash with comp, so the option as a whole
      // is hashed, whether or not it holds a value.
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, @this._attenuationLevel) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, @this._laserPower) + ((num << 6) + (num >> 2)));
      num = -1640531527 + ((@this._autoAttenuationEnabled ? 1 : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (@this._numberOfAcquisitions + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._acquisitionTime) + ((num << 6) + (num >> 2)));
      // _solvent, _wellSelection and _wellCount supply their own structural hashes under the same
      // comp. This keeps the choice of comparer consistent through nested values.
      num = -1640531527 + (@this._solvent.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (@this._wellSelection.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (@this._wellCount.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      return num;
    }

    /// <summary>
    /// The three cases carry no data. A value is identified only by _tag, which decides equality,
    /// hashing and ordering.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class TemperatureLock : IEquatable<UserParameters.TemperatureLock>, IStructuralEquatable, IComparable<UserParameters.TemperatureLock>, IComparable, IStructuralComparable

    {
      /// <summary>
      /// 0 means SetAndWait, 1 SetButDontWait and 2 CurrentTemperature. These numbers fix the sort
      /// order of the cases.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// Each case property returns one of these shared instances, so repeated reads of a case give
      /// the same object.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly UserParameters.TemperatureLock _unique_SetAndWait = new TemperatureLock(0);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly UserParameters.TemperatureLock _unique_SetButDontWait = new TemperatureLock(1);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly UserParameters.TemperatureLock _unique_CurrentTemperature = new TemperatureLock(2);
      /// <summary>
      /// The tag is stored as given, without any range check.
      /// </summary>
      [DebuggerNonUserCode]
      internal TemperatureLock(int _tag)
      {
        this._tag = _tag;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static UserParameters.TemperatureLock SetAndWait
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get
        {
          return UserParameters.TemperatureLock._unique_SetAndWait;
        }
      }

      /// <summary>
      /// The Is properties test Tag against the numbers that the static instances were built with.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsSetAndWait
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 0;
        }
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static UserParameters.TemperatureLock SetButDontWait
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get
        {
          return UserParameters.TemperatureLock._unique_SetButDontWait;
        }
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsSetButDontWait
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 1;
        }
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static UserParameters.TemperatureLock CurrentTemperature
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get
        {
          return UserParameters.TemperatureLock._unique_CurrentTemperature;
        }
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsCurrentTemperature
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 2;
        }
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          return this._tag;
        }
      }
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        // Feeds the DebuggerDisplay attribute. It formats the value with F# structured printing at
        // a limited depth.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UserParameters.TemperatureLock, string>>(new PrintfFormat<FSharpFunc<UserParameters.TemperatureLock, string>, Unit, string, string, string>("%+0.8A")).Invoke(
            this);
      }

      /// <summary>
      /// Uses F# "%+A" structured formatting, which prints the case name.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UserParameters.TemperatureLock, string>>((PrintfFormat<FSharpFunc<UserParameters.TemperatureLock, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<UserParameters.TemperatureLock, string>, Unit, string, string, UserParameters.TemperatureLock>("%+A")).Invoke(this);
      }
      /// <summary>
      /// A null argument sorts before any value. Otherwise the result is the tag difference, so
      /// SetAndWait compared with CurrentTemperature gives 0 - 2 = -2, not -1.
      /// </summary>
      public int CompareTo(UserParameters.TemperatureLock obj)
      {
        if (this == null)
        {
          if (obj == null)
            return 0;
          else
            return -1;
        }
        else if (obj == null)
          return 1;
        int num = this._tag;
        int objTag = obj._tag;
        if (num == objTag)
          return 0;
        else
          return num - objTag;
      }


      /// <summary>
      /// The cast throws InvalidCastException for an object of another type. A null argument casts
      /// to null and gives 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((UserParameters.TemperatureLock) obj);
      }


      /// <summary>
      /// Gives the same tag-difference ordering as CompareTo(TemperatureLock), after casting obj.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        UserParameters.TemperatureLock obj1 = (UserParameters.TemperatureLock) obj;
        if (this == null)
        {
          if (obj1 == null)
            return 0;
          else
            return -1;
        }
        else if (obj1 == null)
          return 1;
        int num = this._tag;
        int objTag = obj1._tag;
        if (num == objTag)
          return 0;
        else
          return num - objTag;
      }
      /// <summary>
      /// The hash is the tag itself, 0, 1 or 2, so the three cases never collide.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
          return 0;
        else
          return this._tag;
      }
      public override int GetHashCode()
      {
        return this.GetHashCode((IEqualityComparer) LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// True only when obj is a TemperatureLock with the same tag. Any other type, or null, gives
      /// false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this == null)
          return obj == null;
        UserParameters.TemperatureLock temperatureLock = obj as UserParameters.TemperatureLock;
        if (temperatureLock != null)
        {
          int num = this._tag;
          return num == temperatureLock._tag;
        }
        else
          return false;
      }
      public bool Equals(UserParameters.TemperatureLock obj)
      {
        if (this == null)
          return obj == null;
        if (obj != null)
        {
          int num = this._tag;
          return num == obj._tag;
        }
        else
          return false;
      }

      /// <summary>
      /// Passes to the typed Equals once obj is a TemperatureLock, and returns false for anything
      /// else.
      /// </summary>
      public override bool Equals(object obj)
      {
        UserParameters.TemperatureLock temperatureLock = obj as UserParameters.TemperatureLock;
        if (temperatureLock != null)
          return this.Equals(temperatureLock);
        else
          return false;
      }
    }
    /// <summary>
    /// Fields are set only in the constructor and are read through get-only properties. Equality,
    /// hashing and ordering all work on the two doubles.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    [Serializable]
    public sealed class TemperatureTarget : IEquatable<UserParameters.TemperatureTarget>, IStructuralEquatable, IComparable<UserParameters.TemperatureTarget>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _endingTemperature;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _deltaTPerScan;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double endingTemperature
      {
        get
        {
          return this._endingTemperature;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double deltaTPerScan
      {
        get
        {
          return this._deltaTPerScan;
        }
      }
      public TemperatureTarget(double endingTemperature, double deltaTPerScan)
      {
        this._endingTemperature = endingTemperature;
        this._deltaTPerScan = deltaTPerScan;
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UserParameters.TemperatureTarget, string>>((PrintfFormat<FSharpFunc<UserParameters.TemperatureTarget, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<UserParameters.TemperatureTarget, string>, Unit, string, string, UserParameters.TemperatureTarget>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Compares endingTemperature first and deltaTPerScan only on a tie. Example: (50, 1) against
      /// (50, 2) gives -1, and (40, 5) against (50, 1) also gives -1, because 40 &lt; 50 decides
      /// it.
      /// </summary>
      public int CompareTo(UserParameters.TemperatureTarget obj)
      {
        if (this == null)
        {
          if (obj == null)
            return 0;
          else
            return -1;
        }
        else if (obj == null)
          return 1;
        int num;
        IComparer comparer1 = LanguagePrimitives.GenericComparer;
        double lc1 = this._endingTemperature;
        double lc2 = obj._endingTemperature;
        int num1;
        if (lc1 < lc2)
          num1 = -1;
        else if (lc1 > lc2)
          num1 = 1;
        else if (lc1 == lc2)
        {
          num1 = 0;
        }
        else
        {
          // Reached only when an ending temperature is NaN, because every other pair has already
          // been settled by <, > or ==.
          num1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer1, lc1, lc2);
        }
        num = num1;
        if (num < 0)
          return num;
        else if (num > 0)
          return num;

        IComparer comparer3 = LanguagePrimitives.GenericComparer;
        double ld1 = this._deltaTPerScan;
        double ld2 = obj._deltaTPerScan;
        if (ld1 < ld2)
          return -1;
        else if (ld1 > ld2)
          return 1;
        else if (ld1 == ld2)
        {
          return 0;
        }
        else
        {
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comparer3, ld1, ld2);
        }
      }
      /// <summary>
      /// The cast throws for an object that is not a TemperatureTarget.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((UserParameters.TemperatureTarget) obj);
      }
      /// <summary>
      /// TemperatureRamp.CompareTo calls this overload to order the targets held by its data cases.
      /// The key order matches the typed CompareTo, but the NaN fallback uses comp.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        UserParameters.TemperatureTarget obj1 = (UserParameters.TemperatureTarget) obj;
        if (this == null)
        {
          if (obj1 == null)
            return 0;
          else
            return -1;
        }
        else if (obj1 == null)
          return 1;
        int num;
        double lc1 = this._endingTemperature;
        double lc2 = obj1._endingTemperature;
        int num1;
        if (lc1 < lc2)
          num1 = -1;
        else if (lc1 > lc2)
          num1 = 1;
        else if (lc1 == lc2)
        {
          num1 = 0;
        }
        else
        {
          num1 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, lc1, lc2);
        }
        num = num1;
        if (num < 0)
          return num;
        else if (num > 0)
          return num;
        double ld1 = this._deltaTPerScan;
        double ld2 = obj1._deltaTPerScan;
        if (ld1 < ld2)
          return -1;
        else if (ld1 > ld2)
          return 1;
        else if (ld1 == ld2)
        {
          return 0;
        }
        else
        {
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, ld1, ld2);
        }
      }
      /// <summary>
      /// Combines deltaTPerScan first and endingTemperature second, the reverse of the comparison
      /// order. The mixing step is the same one used by HashPlateQuickMeasurementParameters.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
        {
          return 0;
        }
        else
        {
          int num = 0;
          // With num still 0 both shift terms are zero, so num becomes -1640531527 plus the hash
          // of deltaTPerScan.
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._deltaTPerScan) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._endingTemperature) + ((num << 6) + (num >> 2)));
          return num;
        }
      }
      public override int GetHashCode()
      {
        return this.GetHashCode((IEqualityComparer) LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Compares with plain ==. A NaN in either field therefore makes two targets unequal here,
      /// even though the typed Equals below treats them as equal.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this == null)
          return obj == null;
        UserParameters.TemperatureTarget temperatureTarget = obj as UserParameters.TemperatureTarget;
        if (temperatureTarget != null)
        {
          if (this._endingTemperature == temperatureTarget._endingTemperature)
            return this._deltaTPerScan == temperatureTarget._deltaTPerScan;
          else
            return false;
        }
        else
          return false;
      }
      /// <summary>
      /// x != x is true only for NaN, so two NaN fields count as equal. A target holding NaN is
      /// therefore equal to itself under this overload.
      /// </summary>
      public bool Equals(UserParameters.TemperatureTarget obj)
      {
        if (this == null)
          return obj == null;
        if (obj != null)
        {
          double num = this._endingTemperature;
          double lc = obj._endingTemperature;
          if (num == lc || num != num && lc != lc)
          {
            double ld = this._deltaTPerScan;
            double otherLd = obj._deltaTPerScan;
            if (ld == otherLd || ld != ld && otherLd != otherLd)
              return true;
            else
              return false;
          }
          else
            return false;
        }
        else
          return false;
      }

      /// <summary>
      /// Any object that is not a TemperatureTarget, null included, gives false before the typed
      /// Equals is reached.
      /// </summary>
      public override bool Equals(object obj)
      {
        UserParameters.TemperatureTarget temperatureTarget = obj as UserParameters.TemperatureTarget;
        if (temperatureTarget != null)
          return this.Equals(temperatureTarget);
        else
          return false;
      }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class TemperatureRamp : IEquatable<UserParameters.TemperatureRamp>, IStructuralEquatable, IComparable<UserParameters.TemperatureRamp>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// FixedTemp carries no data, so one shared instance serves every FixedTemp value.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly UserParameters.TemperatureRamp _unique_FixedTemp = new TemperatureRamp._FixedTemp();
      [DebuggerNonUserCode]
      internal TemperatureRamp()
      { }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public static UserParameters.TemperatureRamp FixedTemp
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get
        {
          return UserParameters.TemperatureRamp._unique_FixedTemp;
        }
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsFixedTemp
      {
        [DebuggerNonUserCode]
        get
        {
          return this is TemperatureRamp._FixedTemp;
        }
      }
      /// <summary>
      /// Each call builds a new object. Two ramps made from equal targets are still distinct
      /// references, and equality between them relies on the structural Equals.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      [DebuggerNonUserCode]
      public static UserParameters.TemperatureRamp NewContinuousTempRamp(UserParameters.TemperatureTarget item)
      {
        return new UserParameters.TemperatureRamp.ContinuousTempRamp(item);
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsContinuousTempRamp
      {
        [DebuggerNonUserCode]
        get
        {
          return this is UserParameters.TemperatureRamp.ContinuousTempRamp;
        }
      }
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      [DebuggerNonUserCode]
      public static UserParameters.TemperatureRamp NewDiscreteTempIncrement(UserParameters.TemperatureTarget item)
      {
        return new UserParameters.TemperatureRamp.DiscreteTempIncrement(item);
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public bool IsDiscreteTempIncrement
      {
        [DebuggerNonUserCode]
        get
        {
          return this is UserParameters.TemperatureRamp.DiscreteTempIncrement;
        }
      }
      /// <summary>
      /// Tag is worked out from the runtime type. Any value that is neither of the two data cases
      /// reports 0, the FixedTemp case.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          if (this is UserParameters.TemperatureRamp.DiscreteTempIncrement)
            return 2;
          if (this is UserParameters.TemperatureRamp.ContinuousTempRamp)
            return 1;
          return 0;
        }
      }
      [DebuggerNonUserCode]
      [SpecialName]
      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UserParameters.TemperatureRamp, string>>((PrintfFormat<FSharpFunc<UserParameters.TemperatureRamp, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<UserParameters.TemperatureRamp, string>, Unit, string, string, string>("%+0.8A")).Invoke(
            this);
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<UserParameters.TemperatureRamp, string>>((PrintfFormat<FSharpFunc<UserParameters.TemperatureRamp, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<UserParameters.TemperatureRamp, string>, Unit, string, string, UserParameters.TemperatureRamp>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders FixedTemp before ContinuousTempRamp, and ContinuousTempRamp before
      /// DiscreteTempIncrement. Different cases give the tag difference, so FixedTemp against
      /// DiscreteTempIncrement is 0 - 2 = -2. The same data case compares the wrapped targets.
      /// </summary>
      public int CompareTo(UserParameters.TemperatureRamp obj)
      {
        if (this == null)
        {
          if (obj == null)
            return 0;
          else
            return -1;
        }
        else if (obj == null)
          return 1;
        int thisTag = this is UserParameters.TemperatureRamp.DiscreteTempIncrement ? 2 : (this is UserParameters.TemperatureRamp.ContinuousTempRamp ? 1 : 0);
        int objTag = obj is UserParameters.TemperatureRamp.DiscreteTempIncrement ? 2 : (obj is UserParameters.TemperatureRamp.ContinuousTempRamp ? 1 : 0);
        if (thisTag == objTag)
        {
          // Equal tags mean obj is the same case as this, so the cast of obj matches its type. The
          // targets are then ordered by ending temperature, then step.
          if (this is UserParameters.TemperatureRamp.ContinuousTempRamp)
            return ((UserParameters.TemperatureRamp.ContinuousTempRamp) this).item.CompareTo((object) ((UserParameters.TemperatureRamp.ContinuousTempRamp) obj).item, LanguagePrimitives.GenericComparer);
          if (this is UserParameters.TemperatureRamp.DiscreteTempIncrement)
            return ((UserParameters.TemperatureRamp.DiscreteTempIncrement) this).item.CompareTo((object) ((UserParameters.TemperatureRamp.DiscreteTempIncrement) obj).item, LanguagePrimitives.GenericComparer);
          // Two FixedTemp values hold no data and always compare equal.
          return 0;
        }
        return thisTag - objTag;
      }
      /// <summary>
      /// The cast throws for an object that is not a TemperatureRamp. Null goes through and sorts
      /// this value after it.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((UserParameters.TemperatureRamp) obj);
      }
    }
  }

}
