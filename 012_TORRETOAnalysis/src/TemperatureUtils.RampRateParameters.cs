/*
 * Defines two records around ramp estimation. RampRateParameters gathers the inputs: start and end
 * temperatures, acquisition time and count, selected wells, temperature step per scan, and an
 * OptimizationTime. EstimateResults holds the ramp rate, loop count, total time and time per well.
 * Both are filled only by their constructors and exposed through get-only properties. Each record
 * orders its fields lexicographically in declaration order and hashes them in reverse order, and
 * its typed Equals treats matching NaN fields as equal. EstimateResults passes tie-breaks and
 * typed equality on to fz, ga and gb.
 */
using System;

using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace TORRETO.Analysis;

public static partial class TemperatureUtils
{
    /// <summary>
    /// Holds the inputs to calculateEstimates. CompareTo, GetHashCode and both Equals overloads
    /// dereference the optimization time without a null test once they reach it, so that field must
    /// be set.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RampRateParameters : 
      IEquatable<TemperatureUtils.RampRateParameters>,
      IStructuralEquatable,
      IComparable<TemperatureUtils.RampRateParameters>,
      IComparable,
      IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _startingTemperature;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _endingTemperature;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _acqTime;
      /// <summary>
      /// Multiplied by acqTime in calculateEstimates; the optimization time is then added to give
      /// the per-well time.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _numAcqs;
      /// <summary>
      /// Scales the per-well time into the loop time in calculateEstimates; a value of 0 makes that
      /// loop time, the divisor of the ramp rate, zero.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _selectedWells;
      /// <summary>
      /// Divided by the loop time in calculateEstimates to give the ramp rate.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _deltaTPerScan;
      /// <summary>
      /// Resolved to a number through Get; it is also the last tie-breaker in ordering and the
      /// first field mixed into the hash.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal TemperatureUtils.OptimizationTime _optimizationTime;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double startingTemperature => this._startingTemperature;

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double endingTemperature => this._endingTemperature;

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double acqTime => this._acqTime;

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public int numAcqs => this._numAcqs;

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public int selectedWells => this._selectedWells;

      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double deltaTPerScan => this._deltaTPerScan;

      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public TemperatureUtils.OptimizationTime optimizationTime => this._optimizationTime;

      /// <summary>
      /// Copies each argument straight into its field with no range or null checks, so a negative
      /// well count or a NaN temperature is accepted.
      /// </summary>
      public RampRateParameters(
        double startingTemperature,
        double endingTemperature,
        double acqTime,
        int numAcqs,
        int selectedWells,
        double deltaTPerScan,
        TemperatureUtils.OptimizationTime optimizationTime)
      {
        this._startingTemperature = startingTemperature;
        this._endingTemperature = endingTemperature;
        this._acqTime = acqTime;
        this._numAcqs = numAcqs;
        this._selectedWells = selectedWells;
        this._deltaTPerScan = deltaTPerScan;
        this._optimizationTime = optimizationTime;
      }

      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TemperatureUtils.RampRateParameters, string>>(new PrintfFormat<FSharpFunc<TemperatureUtils.RampRateParameters, string>, Unit, string, string, TemperatureUtils.RampRateParameters>("%+A")).Invoke(this);

      /// <summary>
      /// Uses lexicographic order: starting temperature, ending temperature, acqTime, numAcqs,
      /// selectedWells, deltaTPerScan, then optimizationTime, returning at the first field that
      /// differs. For example, a start of 20 against 25 gives -1 at once, whatever the later fields
      /// hold. A null argument makes this record sort after it.
      /// </summary>
      public int CompareTo(TemperatureUtils.RampRateParameters obj)
      {
        if (this == null)
          return obj == null ? 0 : -1;
        if (obj == null)
          return 1;
        // The generic comparer is consulted only for NaN doubles, where <, > and == all report
        // false.
        IComparer genericComparer = LanguagePrimitives.GenericComparer;
        double thisValue = this._startingTemperature;
        double objValue = obj._startingTemperature;
        int result = thisValue < objValue ? -1 : (thisValue > objValue ? 1 : (thisValue == objValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, objValue)));
        if (result < 0)
          return result;
        if (result > 0)
          return result;
        thisValue = this._endingTemperature;
        objValue = obj._endingTemperature;
        result = thisValue < objValue ? -1 : (thisValue > objValue ? 1 : (thisValue == objValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, objValue)));
        if (result < 0)
          return result;
        if (result > 0)
          return result;
        thisValue = this._acqTime;
        objValue = obj._acqTime;
        result = thisValue < objValue ? -1 : (thisValue > objValue ? 1 : (thisValue == objValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, objValue)));
        if (result < 0)
          return result;
        if (result > 0)
          return result;
        int thisCount = this._numAcqs;
        int objCount = obj._numAcqs;
        // Computes -1, 0 or 1 from two comparisons rather than by subtracting, so int.MinValue
        // against 1 cannot overflow into a wrong sign.
        result = (thisCount > objCount ? 1 : 0) - (thisCount < objCount ? 1 : 0);
        if (result < 0)
          return result;
        if (result > 0)
          return result;
        thisCount = this._selectedWells;
        objCount = obj._selectedWells;
        result = (thisCount > objCount ? 1 : 0) - (thisCount < objCount ? 1 : 0);
        if (result < 0)
          return result;
        if (result > 0)
          return result;
        thisValue = this._deltaTPerScan;
        objValue = obj._deltaTPerScan;
        result = thisValue < objValue ? -1 : (thisValue > objValue ? 1 : (thisValue == objValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisValue, objValue)));
        if (result < 0)
          return result;
        if (result > 0)
          return result;
        // Reached only when all six earlier fields tie. The optimization time then decides: Manual
        // before Parametrized, and within a case by number or by flags.
        return ((IStructuralComparable) this._optimizationTime).CompareTo((object) obj._optimizationTime, genericComparer);
      }

      /// <summary>
      /// The explicit cast throws InvalidCastException for a non-record argument, and a null
      /// argument yields 1.
      /// </summary>
      public int CompareTo(object obj) => this.CompareTo((TemperatureUtils.RampRateParameters) obj);

      /// <summary>
      /// Same order as the typed overload. The supplied comparer settles NaN doubles and is
      /// forwarded to the optimization time's own comparison.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        TemperatureUtils.RampRateParameters rampRateParameters = (TemperatureUtils.RampRateParameters) obj;
        if (this == null)
          return rampRateParameters == null ? 0 : -1;
        if (rampRateParameters == null)
          return 1;
        double thisValue = this._startingTemperature;
        double objValue = rampRateParameters._startingTemperature;
        int result = thisValue < objValue ? -1 : (thisValue > objValue ? 1 : (thisValue == objValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, objValue)));
        if (result < 0)
          return result;
        if (result > 0)
          return result;
        thisValue = this._endingTemperature;
        objValue = rampRateParameters._endingTemperature;
        result = thisValue < objValue ? -1 : (thisValue > objValue ? 1 : (thisValue == objValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, objValue)));
        if (result < 0)
          return result;
        if (result > 0)
          return result;
        thisValue = this._acqTime;
        objValue = rampRateParameters._acqTime;
        result = thisValue < objValue ? -1 : (thisValue > objValue ? 1 : (thisValue == objValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, objValue)));
        if (result < 0)
          return result;
        if (result > 0)
          return result;
        int thisCount = this._numAcqs;
        int objCount = rampRateParameters._numAcqs;
        result = (thisCount > objCount ? 1 : 0) - (thisCount < objCount ? 1 : 0);
        if (result < 0)
          return result;
        if (result > 0)
          return result;
        thisCount = this._selectedWells;
        objCount = rampRateParameters._selectedWells;
        result = (thisCount > objCount ? 1 : 0) - (thisCount < objCount ? 1 : 0);
        if (result < 0)
          return result;
        if (result > 0)
          return result;
        thisValue = this._deltaTPerScan;
        objValue = rampRateParameters._deltaTPerScan;
        result = thisValue < objValue ? -1 : (thisValue > objValue ? 1 : (thisValue == objValue ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisValue, objValue)));
        if (result < 0)
          return result;
        if (result > 0)
          return result;
        return ((IStructuralComparable) this._optimizationTime).CompareTo((object) rampRateParameters._optimizationTime, comp);
      }

      /// <summary>
      /// Mixes fields in reverse declaration order, optimizationTime first and startingTemperature
      /// last. Each step adds the field hash plus shifted copies of the running hash to the same
      /// constant OptimizationTime uses; the two ints add their own value as their hash.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
          return 0;
        int hash = 0;
        // The cast to IStructuralEquatable reaches OptimizationTime.GetHashCode(comp), which seeds
        // by case, so a Manual and a Parametrized with similar content still mix differently.
        hash = -1640531527 + (((IStructuralEquatable) this._optimizationTime).GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._deltaTPerScan) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._selectedWells + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._numAcqs + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._acqTime) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._endingTemperature) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._startingTemperature) + ((hash << 6) + (hash >> 2)));
        return hash;
      }

      public sealed override int GetHashCode() => this.GetHashCode((IEqualityComparer) LanguagePrimitives.GenericEqualityComparer);

      /// <summary>
      /// Needs a RampRateParameters argument and compares the doubles and ints with ==; comp
      /// reaches only the optimization time's structural equality.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this == null)
          return obj == null;
        return obj is TemperatureUtils.RampRateParameters rampRateParameters && this._startingTemperature == rampRateParameters._startingTemperature && this._endingTemperature == rampRateParameters._endingTemperature && this._acqTime == rampRateParameters._acqTime && this._numAcqs == rampRateParameters._numAcqs && this._selectedWells == rampRateParameters._selectedWells && this._deltaTPerScan == rampRateParameters._deltaTPerScan && this._optimizationTime.Equals((object) rampRateParameters._optimizationTime, comp);
      }

      /// <summary>
      /// A pair of NaN values in the same field counts as a match here, so a record with a NaN
      /// temperature still equals itself; the two ints and the optimization time use their own
      /// equality.
      /// </summary>
      public bool Equals(TemperatureUtils.RampRateParameters obj)
      {
        if (this == null)
          return obj == null;
        return obj != null
          && (this._startingTemperature == obj._startingTemperature || (double.IsNaN(this._startingTemperature) && double.IsNaN(obj._startingTemperature)))
          && (this._endingTemperature == obj._endingTemperature || (double.IsNaN(this._endingTemperature) && double.IsNaN(obj._endingTemperature)))
          && (this._acqTime == obj._acqTime || (double.IsNaN(this._acqTime) && double.IsNaN(obj._acqTime)))
          && this._numAcqs == obj._numAcqs
          && this._selectedWells == obj._selectedWells
          && (this._deltaTPerScan == obj._deltaTPerScan || (double.IsNaN(this._deltaTPerScan) && double.IsNaN(obj._deltaTPerScan)))
          && this._optimizationTime.Equals(obj._optimizationTime);
      }

      /// <summary>
      /// A null or a value of another type returns false before the typed check.
      /// </summary>
      public sealed override bool Equals(object obj) => obj is TemperatureUtils.RampRateParameters && this.Equals((TemperatureUtils.RampRateParameters) obj);
    }

    /// <summary>
    /// Holds the output of ramp estimation: rate, loop count, total time and time per well.
    /// Ordering and equality split between the inline code here and the helpers fz, ga and gb.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class EstimateResults : 
      IEquatable<TemperatureUtils.EstimateResults>,
      IStructuralEquatable,
      IComparable<TemperatureUtils.EstimateResults>,
      IComparable,
      IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _rampRate;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _totalLoops;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _totalTime;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _timePerWell;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double rampRate => this._rampRate;

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public int totalLoops => this._totalLoops;

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double totalTime => this._totalTime;

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double timePerWell => this._timePerWell;

      /// <summary>
      /// Stores the four values unchecked, in the order they are declared.
      /// </summary>
      public EstimateResults(
        double rampRate,
        int totalLoops,
        double totalTime,
        double timePerWell)
      {
        this._rampRate = rampRate;
        this._totalLoops = totalLoops;
        this._totalTime = totalTime;
        this._timePerWell = timePerWell;
      }

      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TemperatureUtils.EstimateResults, string>>(new PrintfFormat<FSharpFunc<TemperatureUtils.EstimateResults, string>, Unit, string, string, TemperatureUtils.EstimateResults>("%+A")).Invoke(this);

      /// <summary>
      /// Orders by rampRate first, and a null argument sorts before this record. A tie on rampRate,
      /// including two equal rates such as 0.5 and 0.5, is handed to fz with both records.
      /// </summary>
      public int CompareTo(TemperatureUtils.EstimateResults obj)
      {
        if (this == null)
          return obj == null ? 0 : -1;
        if (obj == null)
          return 1;
        // As in RampRateParameters, the generic comparer matters only when a rate is NaN.
        IComparer genericComparer = LanguagePrimitives.GenericComparer;
        double thisRate = this._rampRate;
        double objRate = obj._rampRate;
        int result = thisRate < objRate ? -1 : (thisRate > objRate ? 1 : (thisRate == objRate ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, thisRate, objRate)));
        if (result < 0)
          return result;
        return result > 0 ? result : TemperatureUtils.fz(this, obj, (Unit) null);
      }

      public int CompareTo(object obj) => this.CompareTo((TemperatureUtils.EstimateResults) obj);

      /// <summary>
      /// Comparer-taking twin of the typed overload. The cast throws on a foreign type, a null
      /// argument gives 1, NaN rates go to comp, and ties go to ga.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        TemperatureUtils.EstimateResults estimateResults = (TemperatureUtils.EstimateResults) obj;
        if (this == null)
          return estimateResults == null ? 0 : -1;
        if (estimateResults == null)
          return 1;
        double thisRate = this._rampRate;
        double objRate = estimateResults._rampRate;
        int result = thisRate < objRate ? -1 : (thisRate > objRate ? 1 : (thisRate == objRate ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, thisRate, objRate)));
        if (result < 0)
          return result;
        return result > 0 ? result : TemperatureUtils.ga(comp, this, estimateResults, (Unit) null);
      }

      /// <summary>
      /// Mixes timePerWell, totalTime, totalLoops and rampRate in that order, the reverse of
      /// declaration, using the same step as RampRateParameters; totalLoops adds its own int value.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
          return 0;
        int hash = 0;
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._timePerWell) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._totalTime) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (this._totalLoops + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._rampRate) + ((hash << 6) + (hash >> 2)));
        return hash;
      }

      public sealed override int GetHashCode() => this.GetHashCode((IEqualityComparer) LanguagePrimitives.GenericEqualityComparer);

      /// <summary>
      /// All four fields must match by ==, and an argument that is not an EstimateResults gives
      /// false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this == null)
          return obj == null;
        return obj is TemperatureUtils.EstimateResults estimateResults && this._rampRate == estimateResults._rampRate && this._totalLoops == estimateResults._totalLoops && this._totalTime == estimateResults._totalTime && this._timePerWell == estimateResults._timePerWell;
      }

      /// <summary>
      /// A non-null instance hands the field test to gb with both records; a null instance equals
      /// only null.
      /// </summary>
      public bool Equals(TemperatureUtils.EstimateResults obj) => this != null ? TemperatureUtils.gb(this, obj, (Unit) null) : obj == null;

      /// <summary>
      /// A null or foreign argument returns false before the typed overload runs.
      /// </summary>
      public sealed override bool Equals(object obj) => obj is TemperatureUtils.EstimateResults && this.Equals((TemperatureUtils.EstimateResults) obj);
    }
}
