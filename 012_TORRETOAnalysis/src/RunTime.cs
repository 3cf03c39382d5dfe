/*
 * Computes experiment run times for unmanaged callers. A record of thirteen run parameters is
 * translated into the RunTimeUtils parameter type and passed, with a finiteness check, to one of
 * three calculators. The optional result in seconds is given units. The Cpp entry points then
 * round it and write it as a 32-bit integer through a caller-supplied pointer, writing -1 when no
 * time results. The record gets its structural equality, comparison and hashing from static
 * helpers, and a per-thread logger records failures to write the result.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.FSharp.Core;
using NLog;
using TORRETO.FsUtilities;

namespace TORRETO.Analysis
{
  public static partial class RunTime
  {
    /// <summary>
    /// Folds the fields into one hash, starting from 0, in reverse declaration order:
    /// autoAttenuationEnabled first, numScans last. Integers enter as their own value, and doubles
    /// enter through the F# generic hash with comp. Reordering the steps changes every hash value.
    /// </summary>
    internal static int hashParameters(IEqualityComparer comp, RunTimeParameters parameters)
    {
      // For example, with current 0 and value 1 the result is -1640531527 + (1 + 0 + 0) =
      // -1640531526. Sums that overflow wrap around in C#'s default unchecked context.
      int Combine(int current, int value) => -1640531527 + (value + ((current << 6) + (current >> 2)));
      // Doubles are hashed through comp so the hash agrees with the comparer the caller supplied;
      // the parameterless GetHashCode passes GenericEqualityComparer.
      int HashDouble(double value) => LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, value);

      int hash = 0;
      hash = Combine(hash, parameters.autoAttenuationEnabledValue);
      hash = Combine(hash, parameters.captureImageValue);
      hash = Combine(hash, parameters.plateSlsValue);
      hash = Combine(hash, HashDouble(parameters.deltaTPerScanValue));
      hash = Combine(hash, HashDouble(parameters.endingTemperatureValue));
      hash = Combine(hash, HashDouble(parameters.startingTemperatureValue));
      hash = Combine(hash, HashDouble(parameters.timeBetweenScansValue));
      hash = Combine(hash, HashDouble(parameters.timeBetweenMeasurementsValue));
      hash = Combine(hash, HashDouble(parameters.acqTimeValue));
      hash = Combine(hash, parameters.numAcqsValue);
      hash = Combine(hash, parameters.numMeasurementsValue);
      hash = Combine(hash, parameters.numWellsValue);
      hash = Combine(hash, parameters.numScansValue);
      return hash;
    }

    /// <summary>
    /// Immutable record of run settings: values are assigned only in the constructor, and the
    /// public properties have no setters. Its equality, ordering and hashing go through the static
    /// helpers of RunTime, so changing a field means updating the constructor, hashParameters and
    /// those helpers together.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class RunTimeParameters : IEquatable<RunTimeParameters>, IStructuralEquatable, IComparable<RunTimeParameters>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Backing fields are read directly by hashParameters and the Equals overloads, not through
      /// the properties.
      /// </summary>
      internal int numScansValue;

      internal int numWellsValue;

      internal int numMeasurementsValue;

      internal int numAcqsValue;

      internal double acqTimeValue;

      internal double timeBetweenMeasurementsValue;

      internal double timeBetweenScansValue;

      internal double startingTemperatureValue;

      internal double endingTemperatureValue;

      internal double deltaTPerScanValue;

      internal int plateSlsValue;

      internal int captureImageValue;

      internal int autoAttenuationEnabledValue;

      /// <summary>
      /// The Field index (0 to 12) records each property's position in the record and matches the
      /// constructor's parameter order.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int numScans
      {
        get
        {
          return numScansValue;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public int numWells
      {
        get
        {
          return numWellsValue;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public int numMeasurements
      {
        get
        {
          return numMeasurementsValue;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public int numAcqs
      {
        get
        {
          return numAcqsValue;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double acqTime
      {
        get
        {
          return acqTimeValue;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double timeBetweenMeasurements
      {
        get
        {
          return timeBetweenMeasurementsValue;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public double timeBetweenScans
      {
        get
        {
          return timeBetweenScansValue;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public double startingTemperature
      {
        get
        {
          return startingTemperatureValue;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 8)]
      public double endingTemperature
      {
        get
        {
          return endingTemperatureValue;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 9)]
      public double deltaTPerScan
      {
        get
        {
          return deltaTPerScanValue;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 10)]
      public int plateSls
      {
        get
        {
          return plateSlsValue;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 11)]
      public int captureImage
      {
        get
        {
          return captureImageValue;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 12)]
      public int autoAttenuationEnabled
      {
        get
        {
          return autoAttenuationEnabledValue;
        }
      }

      /// <summary>
      /// Arguments are stored unvalidated, so NaN, infinite or negative values are accepted here
      /// and only meet the finiteness check later, inside a calculator.
      /// </summary>
      public RunTimeParameters(int numScans, int numWells, int numMeasurements, int numAcqs, double acqTime, double timeBetweenMeasurements, double timeBetweenScans, double startingTemperature, double endingTemperature, double deltaTPerScan, int plateSls, int captureImage, int autoAttenuationEnabled)
      {
        numScansValue = numScans;
        numWellsValue = numWells;
        numMeasurementsValue = numMeasurements;
        numAcqsValue = numAcqs;
        acqTimeValue = acqTime;
        timeBetweenMeasurementsValue = timeBetweenMeasurements;
        timeBetweenScansValue = timeBetweenScans;
        startingTemperatureValue = startingTemperature;
        endingTemperatureValue = endingTemperature;
        deltaTPerScanValue = deltaTPerScan;
        plateSlsValue = plateSls;
        captureImageValue = captureImage;
        autoAttenuationEnabledValue = autoAttenuationEnabled;
      }

      public override string ToString()
      {
        // %+A prints the record in F# structured form, with field names and values.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RunTimeParameters, string>, Unit, string, string, RunTimeParameters>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Any instance ranks above null, because comparing against null returns 1.
      /// </summary>
      public int CompareTo(RunTimeParameters obj)
      {
        if (obj != null)
        {
          return RunTime.compareParameters(this, obj, null);
        }
        return 1;
      }

      /// <summary>
      /// The cast throws InvalidCastException for an object of another type; a null argument casts
      /// to null and yields 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((RunTimeParameters)obj);
      }

      public int CompareTo(object obj, IComparer comp)
      {
        // Same cast and null handling as the untyped overload, but the supplied comparer is passed
        // through to compareParametersWith.
        RunTimeParameters other = (RunTimeParameters)obj;
        if (other != null)
        {
          return RunTime.compareParametersWith(comp, this, other, null);
        }
        return 1;
      }

      public int GetHashCode(IEqualityComparer comp)
      {
        return RunTime.hashParameters(comp, this);
      }

      /// <summary>
      /// Uses GenericEqualityComparer so the result matches GetHashCode(IEqualityComparer) called
      /// with that comparer.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// The first four integer fields are compared inline as a quick rejection before
      /// equalsParametersWith is called. A null argument or one of another type gives false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        RunTimeParameters other = obj as RunTimeParameters;
        if (other != null)
        {
          if (numScansValue == other.numScansValue)
          {
            if (numWellsValue == other.numWellsValue)
            {
              if (numMeasurementsValue == other.numMeasurementsValue)
              {
                if (numAcqsValue == other.numAcqsValue)
                {
                  return RunTime.equalsParametersWith(this, other, null);
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return false;
      }

      /// <summary>
      /// Only numScans and numWells are compared inline; everything after that is left to
      /// equalsParameters.
      /// </summary>
      public bool Equals(RunTimeParameters obj)
      {
        if (obj != null)
        {
          if (numScansValue == obj.numScansValue)
          {
            if (numWellsValue == obj.numWellsValue)
            {
              return RunTime.equalsParameters(this, obj, null);
            }
            return false;
          }
          return false;
        }
        return false;
      }

      public sealed override bool Equals(object obj)
      {
        RunTimeParameters other = obj as RunTimeParameters;
        if (other != null)
        {
          // Routes through the typed overload, so both Equals(object) and
          // Equals(RunTimeParameters) give the same answer.
          return Equals(other);
        }
        return false;
      }
    }

    private static Logger createLogger()
    {
      return LogManager.GetLogger("TORRETO.Analysis.RunTime");
    }

    /// <summary>
    /// ThreadLocal calls createLogger lazily, once per thread, on that thread's first read of
    /// Value. All of these loggers share one name.
    /// </summary>
    private static readonly ThreadLocal<Logger> threadLogger = new ThreadLocal<Logger>(createLogger);

    internal static ThreadLocal<Logger> logger
    {
      get
      {
        return threadLogger;
      }
    }

    /// <summary>
    /// F# function that rejects NaN and both infinities; its single shared Instance is the
    /// isValueValid check handed to every calculator.
    /// </summary>
    [Serializable]
    internal sealed class IsFiniteValue : FSharpFunc<double, bool>
    {
      internal IsFiniteValue()
      {
      }

      public override bool Invoke(double value)
      {
        return double.IsFinite(value);
      }

      internal static readonly IsFiniteValue Instance = new IsFiniteValue();
    }

    /// <summary>
    /// Wraps RunTimeUtils.calculateFixedTemperatureSeconds as a curried F# function value so it can
    /// be passed as the calculator argument. The OptimizedClosures base class supplies the
    /// one-argument Invoke that calculateRunTime calls first.
    /// </summary>
    [Serializable]
    internal sealed class FixedTemperatureCalculator : OptimizedClosures.FSharpFunc<FSharpFunc<double, bool>, RunTimeUtils.RunTimeParameters, FSharpOption<double>>
    {
      internal FixedTemperatureCalculator()
      {
      }

      public override FSharpOption<double> Invoke(FSharpFunc<double, bool> isValueValid, RunTimeUtils.RunTimeParameters expParams)
      {
        return RunTimeUtils.calculateFixedTemperatureSeconds(isValueValid, expParams);
      }

      internal static readonly FixedTemperatureCalculator Instance = new FixedTemperatureCalculator();
    }

    /// <summary>
    /// Same wrapping as FixedTemperatureCalculator, for the discrete-increment calculation.
    /// </summary>
    [Serializable]
    internal sealed class DiscreteIncrementCalculator : OptimizedClosures.FSharpFunc<FSharpFunc<double, bool>, RunTimeUtils.RunTimeParameters, FSharpOption<double>>
    {
      internal DiscreteIncrementCalculator()
      {
      }

      public override FSharpOption<double> Invoke(FSharpFunc<double, bool> isValueValid, RunTimeUtils.RunTimeParameters expParams)
      {
        return RunTimeUtils.calculateDiscreteIncrementSeconds(isValueValid, expParams);
      }

      internal static readonly DiscreteIncrementCalculator Instance = new DiscreteIncrementCalculator();
    }

    /// <summary>
    /// Same wrapping as FixedTemperatureCalculator, for the continuous-ramp calculation.
    /// </summary>
    [Serializable]
    internal sealed class ContinuousRampCalculator : OptimizedClosures.FSharpFunc<FSharpFunc<double, bool>, RunTimeUtils.RunTimeParameters, FSharpOption<double>>
    {
      internal ContinuousRampCalculator()
      {
      }

      public override FSharpOption<double> Invoke(FSharpFunc<double, bool> isValueValid, RunTimeUtils.RunTimeParameters expParams)
      {
        return RunTimeUtils.calculateContinuousRampSeconds(isValueValid, expParams);
      }

      internal static readonly ContinuousRampCalculator Instance = new ContinuousRampCalculator();
    }

    /// <summary>
    /// Translates the record, applies the calculator first to the finiteness check and then to the
    /// translated parameters, and passes None through as null. A Some result in seconds has units
    /// attached by MeasurementUnits.addUnits.
    /// </summary>
    public static FSharpOption<double> calculateRunTime(FSharpFunc<FSharpFunc<double, bool>, FSharpFunc<RunTimeUtils.RunTimeParameters, FSharpOption<double>>> calculator, RunTimeParameters expParams)
    {
      RunTimeUtils.RunTimeParameters modifiedExpParams = translateParameters(expParams);
      FSharpOption<double> matchValue = calculator.Invoke(IsFiniteValue.Instance).Invoke(modifiedExpParams);
      if (matchValue == null)
      {
        return null;
      }
      double runTimeSeconds = matchValue.Value;
      return FSharpOption<double>.Some(MeasurementUnits.addUnits(runTimeSeconds));
    }

    /// <summary>
    /// timeSeconds must point to at least four writable bytes. The value written is the rounded
    /// number of seconds, or -1 when the calculator gave None.
    /// </summary>
    internal static unsafe void calculateRunTimeCpp(FSharpFunc<FSharpFunc<double, bool>, FSharpFunc<RunTimeUtils.RunTimeParameters, FSharpOption<double>>> calculator, RunTimeParameters expParams, void* timeSeconds)
    {
      FSharpOption<double> matchValue = calculateRunTime(calculator, expParams);
      int runTimeSecondsInt;
      if (matchValue != null)
      {
        double runTimeSeconds = matchValue.Value;
        // Math.Round defaults to rounding half to even. For example, 3599.6 becomes 3600, 2.5
        // becomes 2 and 3.5 becomes 4.
        runTimeSecondsInt = (int)Math.Round(MeasurementUnits.stripUnits(runTimeSeconds));
      }
      else
      {
        runTimeSecondsInt = -1;
      }
      // An exception during the write is logged on this thread's logger and not rethrown, so the
      // unmanaged caller gets no error signal.
      try
      {
        Marshal.WriteInt32(new IntPtr(timeSeconds), runTimeSecondsInt);
      }
      catch (Exception ex)
      {
        logger.Value.Error(ex, "Failed to marshal run time to unmanaged memory");
      }
    }

    /// <summary>
    /// Entry point for unmanaged code that selects the fixed-temperature calculator; the
    /// discrete-increment and continuous-ramp entry points below differ only in the calculator they
    /// pass.
    /// </summary>
    public static unsafe void calculateFixedTemperatureSecondsCpp(RunTimeParameters expParams, void* timeSeconds)
    {
      calculateRunTimeCpp(FixedTemperatureCalculator.Instance, expParams, timeSeconds);
    }

    public static unsafe void calculateDiscreteIncrementSecondsCpp(RunTimeParameters expParams, void* timeSeconds)
    {
      calculateRunTimeCpp(DiscreteIncrementCalculator.Instance, expParams, timeSeconds);
    }

    public static unsafe void calculateContinuousRampSecondsCpp(RunTimeParameters expParams, void* timeSeconds)
    {
      calculateRunTimeCpp(ContinuousRampCalculator.Instance, expParams, timeSeconds);
    }
  }
}
