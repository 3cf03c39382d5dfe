/*
 * Supplies equality, ordering and hashing logic for several measurement result types. It also
 * defines two small types: a three-case temperature-lock choice and a daemon index/config record.
 * The hash helpers take a record and an IEqualityComparer and fold each field into a running int
 * with the same shift-and-add step. The ElsResults and field-mode compare helpers check fields in
 * a fixed priority, returning early once mobility, zeta potential or amplitude differ. Doubles are
 * ordered with <, > and == first, and a comparer is consulted only when none of those holds.
 * TemperatureLock and DaemonConfig implement IEquatable, IComparable and their structural forms
 * directly over their tag or fields.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Instrument; 

#nullable disable
namespace TORRETO.DynamoCore.Common
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class Measurements
  {
    /// <summary>
    /// Shared default state. The getter reads the value held in another static class on every
    /// access and keeps no copy of its own.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static Measurements.InstrumentState defaultInstrumentState
    {
      get
      {
        return b.k.DynamoCore.Common.Measurements.jf;
      }
    }

    /// <summary>
    /// Combines the seven DlsReading doubles into one int hash, hashing each through comp so the
    /// caller's notion of equality drives the result. Fields are folded in a fixed order, so
    /// swapping two lines changes the hash values even though the field set is the same.
    /// </summary>
    internal static int DlsReadingHashCode(
      IEqualityComparer comp,
      Measurements.DlsReading @this,
      Unit unitVar)
    {
      // Starts from zero. Each step shifts the running value left by six, adds it shifted right by
      // two, adds a fixed constant and then adds the field's hash. For example, a running value of
      // 4 contributes 256 + 1 before the constant and the next hash. In the default unchecked
      // context, overflow wraps instead of throwing.
      int num = 0;
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.LaserMonitorIndex);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.ForwardMonitorIndex);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.SlsIntensityIndex);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.N2PressureIndex);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.DlsIntensityIndex);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.TemperatureIndex);
      // The last field is folded in the return expression itself instead of being stored back into
      // num.
      return (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.TimeIndex);
    }

    /// <summary>
    /// Same fold as the DLS hash, applied to the seven cumulants values from _sosError through
    /// _decayTime.
    /// </summary>
    internal static int CumulantsResultsHashCode(
      IEqualityComparer comp,
      Measurements.CumulantsResults @this,
      Unit unitVar)
    {
      int num = 0;
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._sosError);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._amplitude);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._baseline);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._diffCoeff);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._radius);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._percentPolyD);
      return (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._decayTime);
    }

    /// <summary>
    /// Orders ElsResults by mobility, then zeta potential, then zeta potential model. F#'s generic
    /// comparer is used for any pair of doubles that is neither less, greater nor equal.
    /// </summary>
    internal static int CompareElsResults(
      Measurements.ElsResults @this,
      Measurements.ElsResults obj,
      Unit unitVar)
    {
      IComparer genericComparer = LanguagePrimitives.GenericComparer;
      double gm1 = @this.mobility;
      double gm2 = obj.mobility;
      // Three-way double compare: for 1.5 vs 2.0 the first test yields -1. For NaN against
      // anything, all three tests fail and the generic comparer decides.
      int num1 = gm1 < gm2 ? -1 : (gm1 > gm2 ? 1 : (gm1 == gm2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, gm1, gm2)));
      // Any nonzero result ends the comparison; only a tie on mobility moves on to zeta potential.
      if (num1 < 0)
        return num1;
      if (num1 > 0)
        return num1;
      IComparer genericComparer1 = LanguagePrimitives.GenericComparer;
      double gn1 = @this.zetaPotential;
      double gn2 = obj.zetaPotential;
      int num2 = gn1 < gn2 ? -1 : (gn1 > gn2 ? 1 : (gn1 == gn2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer1, gn1, gn2)));
      if (num2 < 0)
        return num2;
      if (num2 > 0)
        return num2;
      IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
      // Model values are compared through their own structural CompareTo, using the generic
      // comparer.
      int num3 = @this.zetaPotentialModel.CompareTo((object) obj.zetaPotentialModel, genericComparer2);
      // A negative model result is returned directly. Otherwise the model result and both records
      // are handed to dp, and its outcome is returned.
      if (num3 < 0)
        return num3;
      else 
        return dp(@this, obj, num3, null);
    }

    /// <summary>
    /// Same ordering as CompareElsResults, but every double fallback and the model compare use the
    /// caller's comp. A non-negative model result goes to ds instead of dp.
    /// </summary>
    internal static int CompareElsResultsWith(
      IComparer comp,
      Measurements.ElsResults @this,
      Measurements.ElsResults objTemp,
      Unit unitVar)
    {
      double gm1 = @this.mobility;
      double gm2 = objTemp.mobility;
      int num1 = gm1 < gm2 ? -1 : (gm1 > gm2 ? 1 : (gm1 == gm2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, gm1, gm2)));
      if (num1 < 0)
        return num1;
      if (num1 > 0)
        return num1;
      double gn1 = @this.zetaPotential;
      double gn2 = objTemp.zetaPotential;
      int num2 = gn1 < gn2 ? -1 : (gn1 > gn2 ? 1 : (gn1 == gn2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, gn1, gn2)));
      if (num2 < 0)
        return num2;
      if (num2 > 0)
        return num2;
      int num3 = @this.zetaPotentialModel.CompareTo((object) objTemp.zetaPotentialModel, comp);
      if (num3 < 0)
        return num3;
      else 
        return ds(comp, @this, objTemp, num3, null);
    }

    /// <summary>
    /// Hashes all nine ElsResults fields through comp, including the two double arrays and the
    /// model. This is the same field set that ElsResultsEquals checks, folded in reverse order.
    /// </summary>
    internal static int ElsResultsHashCode(
      IEqualityComparer comp,
      Measurements.ElsResults @this,
      Unit unitVar)
    {
      int num = 0;
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.eFieldStrength);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.amplitude);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.width);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.shift);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, @this.mobilityGraphData);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, @this.dopplerShift);
      // The model contributes its own structural hash computed under comp.
      num = (num << 6) + (num >> 2) + -1640531527 + @this.zetaPotentialModel.GetHashCode(comp);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.zetaPotential);
      return (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this.mobility);
    }

    /// <summary>
    /// Field-by-field equality that stops at the first mismatch, checking the double fields
    /// mobility and zeta potential before the model and the two arrays. Plain == on doubles means a
    /// record with a NaN field is not equal to itself here, while the arrays are compared through
    /// comp.
    /// </summary>
    internal static bool ElsResultsEquals(
      Measurements.ElsResults @this,
      Measurements.ElsResults that,
      IEqualityComparer comp,
      Unit unitVar)
    {
      return @this.mobility == that.mobility && @this.zetaPotential == that.zetaPotential && @this.zetaPotentialModel.Equals((object) that.zetaPotentialModel, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, @this.dopplerShift, that.dopplerShift) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, @this.mobilityGraphData, that.mobilityGraphData) && @this.shift == that.shift && @this.width == that.width && @this.amplitude == that.amplitude && @this.eFieldStrength == that.eFieldStrength;
    }

    /// <summary>
    /// Orders two field modes. A null obj sorts below this one; otherwise constant-current sorts
    /// before constant-voltage, and two values of the same case compare their single amplitude.
    /// </summary>
    internal static int CompareElsEFieldMode(
      Measurements.ElsEFieldMode @this,
      Measurements.ElsEFieldMode obj,
      Unit unitVar)
    {
      if ((object) obj == null)
        return 1;
      // Tag is 1 for ConstantVoltage and 0 otherwise, so current vs voltage gives 0 - 1 = -1 and
      // the reverse gives 1.
      int tag1 = @this is Measurements.ElsEFieldMode.ConstantVoltage ? 1 : 0;
      int tag2 = obj is Measurements.ElsEFieldMode.ConstantVoltage ? 1 : 0;
      if (tag1 != tag2)
        return tag1 - tag2;
      // Tags matched, so both values are the same case and the casts below are to the matching
      // type.
      if (@this is Measurements.ElsEFieldMode.ConstantCurrent)
      {
        Measurements.ElsEFieldMode.ConstantCurrent constantCurrent1 = (Measurements.ElsEFieldMode.ConstantCurrent) @this;
        Measurements.ElsEFieldMode.ConstantCurrent constantCurrent2 = (Measurements.ElsEFieldMode.ConstantCurrent) obj;
        IComparer genericComparer1 = LanguagePrimitives.GenericComparer;
        double currentAmplitude = constantCurrent1._currentAmplitude;
        double currentAmplitude1 = constantCurrent2._currentAmplitude;
        if (currentAmplitude < currentAmplitude1)
          return -1;
        if (currentAmplitude > currentAmplitude1)
          return 1;
        // Equal amplitudes give 0; an unordered pair such as NaN falls through to the generic
        // comparer.
        return currentAmplitude == currentAmplitude1 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer1, currentAmplitude, currentAmplitude1);
      }
      Measurements.ElsEFieldMode.ConstantVoltage constantVoltage1 = (Measurements.ElsEFieldMode.ConstantVoltage) @this;
      Measurements.ElsEFieldMode.ConstantVoltage constantVoltage2 = (Measurements.ElsEFieldMode.ConstantVoltage) obj;
      IComparer genericComparer = LanguagePrimitives.GenericComparer;
      double voltageAmplitude = constantVoltage1._voltageAmplitude;
      double voltageAmplitude1 = constantVoltage2._voltageAmplitude;
      if (voltageAmplitude < voltageAmplitude1)
        return -1;
      if (voltageAmplitude > voltageAmplitude1)
        return 1;
      return voltageAmplitude == voltageAmplitude1 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, voltageAmplitude, voltageAmplitude1);
    }

    /// <summary>
    /// Comparer-taking form of the field-mode compare. The null test uses obj, while the case tests
    /// and amplitudes use objTemp, and any unordered double pair is settled by comp.
    /// </summary>
    internal static int CompareElsEFieldModeWith(
      IComparer comp,
      Measurements.ElsEFieldMode @this,
      object obj,
      Measurements.ElsEFieldMode objTemp,
      Unit unitVar)
    {
      if ((object) (Measurements.ElsEFieldMode) obj == null)
        return 1;
      int tag1 = @this is Measurements.ElsEFieldMode.ConstantVoltage ? 1 : 0;
      int tag2 = objTemp is Measurements.ElsEFieldMode.ConstantVoltage ? 1 : 0;
      if (tag1 != tag2)
        return tag1 - tag2;
      if (@this is Measurements.ElsEFieldMode.ConstantCurrent)
      {
        Measurements.ElsEFieldMode.ConstantCurrent constantCurrent1 = (Measurements.ElsEFieldMode.ConstantCurrent) @this;
        Measurements.ElsEFieldMode.ConstantCurrent constantCurrent2 = (Measurements.ElsEFieldMode.ConstantCurrent) objTemp;
        double currentAmplitude = constantCurrent1._currentAmplitude;
        double currentAmplitude1 = constantCurrent2._currentAmplitude;
        if (currentAmplitude < currentAmplitude1)
          return -1;
        if (currentAmplitude > currentAmplitude1)
          return 1;
        return currentAmplitude == currentAmplitude1 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, currentAmplitude, currentAmplitude1);
      }
      Measurements.ElsEFieldMode.ConstantVoltage constantVoltage1 = (Measurements.ElsEFieldMode.ConstantVoltage) @this;
      Measurements.ElsEFieldMode.ConstantVoltage constantVoltage2 = (Measurements.ElsEFieldMode.ConstantVoltage) objTemp;
      double voltageAmplitude = constantVoltage1._voltageAmplitude;
      double voltageAmplitude1 = constantVoltage2._voltageAmplitude;
      if (voltageAmplitude < voltageAmplitude1)
        return -1;
      if (voltageAmplitude > voltageAmplitude1)
        return 1;
      return voltageAmplitude == voltageAmplitude1 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, voltageAmplitude, voltageAmplitude1);
    }

    /// <summary>
    /// Folds nine PeakValue fields into one hash. The two int fields are added as their own values,
    /// while the optional concentration result and the doubles are hashed through comp.
    /// </summary>
    internal static int PeakValueHashCode(
      IEqualityComparer comp,
      Measurements.PeakValue @this,
      Unit unitVar)
    {
      int num = 0;
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<FSharpResult<double, string>>>(comp, @this._particleConcentration);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._pctPolyDisp);
      // Int fields skip the hashing call: a count of 12 adds exactly 12 at this step.
      num = (num << 6) + (num >> 2) + -1640531527 + @this._numRawDataPoints;
      num = (num << 6) + (num >> 2) + -1640531527 + @this._firstRawDataIndex;
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._radius);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._decayTime);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._pctNumber);
      num = (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._pctMass);
      return (num << 6) + (num >> 2) + -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, @this._pctIntensity);
    }

    /// <summary>
    /// Three-case value with no payload. Each case is a single shared instance built once with tag
    /// 0, 1 or 2, and every comparison, hash and equality test here works on that tag alone.
    /// </summary>
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class TemperatureLock : IEquatable<Measurements.TemperatureLock>, IStructuralEquatable, IComparable<Measurements.TemperatureLock>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Case number: 0 is SetAndWait, 1 is SetButDontWait, 2 is CurrentTemperature.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Measurements.TemperatureLock _unique_SetAndWait = new Measurements.TemperatureLock(0);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Measurements.TemperatureLock _unique_SetButDontWait = new Measurements.TemperatureLock(1);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly Measurements.TemperatureLock _unique_CurrentTemperature = new Measurements.TemperatureLock(2);

      /// <summary>
      /// Internal, so code outside the assembly reaches cases only through the static properties
      /// below.
      /// </summary>
      [DebuggerNonUserCode]
      internal TemperatureLock(int _tag)
      {
        this._tag = _tag;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Measurements.TemperatureLock SetAndWait
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get
        {
          // Returns the shared instance, so repeated gets give the same reference.
          return Measurements.TemperatureLock._unique_SetAndWait;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSetAndWait
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 0;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Measurements.TemperatureLock SetButDontWait
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get
        {
          return Measurements.TemperatureLock._unique_SetButDontWait;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSetButDontWait
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 1;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static Measurements.TemperatureLock CurrentTemperature
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get
        {
          return Measurements.TemperatureLock._unique_CurrentTemperature;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCurrentTemperature
      {
        [DebuggerNonUserCode] get
        {
          return this.Tag == 2;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [DebuggerNonUserCode]
      public int Tag
      {
        [DebuggerNonUserCode] get
        {
          return this._tag;
        }
      }

      /// <summary>
      /// Text shown in the debugger through the DebuggerDisplay attribute on the class.
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        return (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Measurements.TemperatureLock, string>>((PrintfFormat<FSharpFunc<Measurements.TemperatureLock, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<Measurements.TemperatureLock, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// Formats the case with F#'s %+A structured printing.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Measurements.TemperatureLock, string>>((PrintfFormat<FSharpFunc<Measurements.TemperatureLock, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<Measurements.TemperatureLock, string>, Unit, string, string, Measurements.TemperatureLock>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Null sorts below any case; otherwise the result is the tag difference. For example,
      /// SetAndWait against CurrentTemperature gives 0 - 2 = -2, so callers should test only the
      /// sign.
      /// </summary>
      public int CompareTo(Measurements.TemperatureLock obj)
      {
        if (this == null)
          return obj != null ? -1 : 0;
        if (obj == null)
          return 1;
        int tag1 = this._tag;
        int tag2 = obj._tag;
        if (tag1 == tag2)
          return 0;
        return tag1 - tag2;
      }

      /// <summary>
      /// The cast throws InvalidCastException when obj is a non-null object of another type.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((Measurements.TemperatureLock) obj);
      }

      /// <summary>
      /// The comparer is not used; ordering is by tag, exactly as in the typed CompareTo.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        Measurements.TemperatureLock other = (Measurements.TemperatureLock) obj;
        if (this == null)
          return obj != null ? -1 : 0;
        if ((Measurements.TemperatureLock) obj == null)
          return 1;
        int tag1 = this._tag;
        int tag2 = other._tag;
        if (tag1 == tag2)
          return 0;
        return tag1 - tag2;
      }

      /// <summary>
      /// The tag itself is the hash, so the three cases hash to 0, 1 and 2, and comp plays no part.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
          return 0;
        return this._tag;
      }

      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Any object not of this type, null included, is unequal; matching tags mean equal.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this == null)
          return obj == null;
        if (!(obj is Measurements.TemperatureLock temperatureLock))
          return false;
        int tag1 = this._tag;
        int tag2 = temperatureLock._tag;
        return tag1 == tag2;
      }

      public bool Equals(Measurements.TemperatureLock obj)
      {
        if (this == null)
          return obj == null;
        if (obj == null)
          return false;
        int tag1 = this._tag;
        int tag2 = obj._tag;
        return tag1 == tag2;
      }

      /// <summary>
      /// A null obj or one of another type returns false before the typed Equals runs.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        return obj is Measurements.TemperatureLock temperatureLock && this.Equals(temperatureLock);
      }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class DaemonConfig : IEquatable<Measurements.DaemonConfig>, IStructuralEquatable, IComparable<Measurements.DaemonConfig>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Set only by the constructor; the index is the first ordering key.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _daemonIndex;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string _config;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int daemonIndex
      {
        get
        {
          return this._daemonIndex;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string config
      {
        get
        {
          return this._config;
        }
      }

      /// <summary>
      /// Stores both values as given. A null config is accepted, and the compare, hash and equality
      /// methods each handle it.
      /// </summary>
      public DaemonConfig(int daemonIndex, string config)
      {
        this._daemonIndex = daemonIndex;
        this._config = config;
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Measurements.DaemonConfig, string>>((PrintfFormat<FSharpFunc<Measurements.DaemonConfig, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<Measurements.DaemonConfig, string>, Unit, string, string, Measurements.DaemonConfig>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by daemon index, then by config using an ordinal string compare. So (2, "b") sorts
      /// before (3, "a"), and (3, "a") before (3, "b"). A null obj sorts below.
      /// </summary>
      public int CompareTo(Measurements.DaemonConfig obj)
      {
        if (this == null)
          return obj != null ? -1 : 0;
        if (obj == null)
          return 1;
        int num2 = this._daemonIndex;
        int num3 = obj._daemonIndex;
        // Builds -1, 0 or 1 from two comparisons instead of subtracting, so extreme index values
        // cannot overflow.
        int num4 = (num2 > num3 ? 1 : 0) - (num2 < num3 ? 1 : 0);
        if (num4 < 0)
          return num4;
        if (num4 > 0)
          return num4;
        // CompareOrdinal places a null config before any non-null one.
        return string.CompareOrdinal(this._config, obj._config);
      }

      public int CompareTo(object obj)
      {
        return this.CompareTo((Measurements.DaemonConfig) obj);
      }

      /// <summary>
      /// Same ordering as the typed CompareTo; comp is not consulted.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        Measurements.DaemonConfig other = (Measurements.DaemonConfig) obj;
        if (this == null)
          return obj != null ? -1 : 0;
        if ((Measurements.DaemonConfig) obj == null)
          return 1;
        int num2 = this._daemonIndex;
        int num3 = other._daemonIndex;
        int greater = num2 <= num3 ? 0 : 1;
        int num4 = num2 >= num3 ? 0 : 1;
        int num5 = greater - num4;
        if (num5 < 0)
          return num5;
        if (num5 > 0)
          return num5;
        return string.CompareOrdinal(this._config, other._config);
      }

      /// <summary>
      /// Folds the config's string hash, or 0 when it is null, and then the raw index into the same
      /// shift-and-add mix used by the helpers above; comp is ignored.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
          return 0;
        string config = this._config;
        // With a running value of 0 the shifts add nothing, so this is the constant plus the
        // string hash.
        int hash = (0 << 6) + (0 >> 2) + -1640531527 + (config == null ? 0 : config.GetHashCode());
        return (hash << 6) + (hash >> 2) + -1640531527 + this._daemonIndex;
      }

      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Equal when the indexes match and the configs are both null or equal strings by ordinal
      /// content; an object of another type is unequal.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this == null)
          return obj == null;
        if (!(obj is Measurements.DaemonConfig daemonConfig))
          return false;
        bool sameIndex = this._daemonIndex == daemonConfig._daemonIndex;
        string ownConfig = this._config;
        string otherConfig = daemonConfig._config;
        bool sameConfig;
        if (ownConfig == null)
          sameConfig = otherConfig == null;
        else
          sameConfig = ((object) ownConfig).Equals((object) otherConfig);
        // The non-short-circuit & combines two already computed checks and requires both to be
        // true.
        return sameIndex & sameConfig;
      }
    }
  }
}
