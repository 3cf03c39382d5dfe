/*
 * Defines data-quality rules as records that pair a violation, a severity, a name and details with
 * a predicate, along with a set of stateless predicate classes. Each predicate takes a
 * configuration and one measurement input and returns true when that input breaks a condition.
 * Every predicate class derives from the F# optimized two-argument closure, so it has the curried
 * config-then-input shape of Rule.checkForViolation and can still take both arguments in a single
 * Invoke. Each class keeps one shared instance, built in its static constructor, and holds no
 * per-call state, so that instance can be reused for any number of inputs. Most predicates first
 * narrow by instrument model, software or measurement type, return false for anything they do not
 * list, and then compare an input field against a configuration threshold.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DataQuality
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class Rules
  {
    /// <summary>
    /// Reads the rule array from Startup.Rules on every access; this module stores no array of its
    /// own.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    internal static Rule[] rules
    {
      get
      {
        return Startup.Rules.rules;
      }
    }

    /// <summary>
    /// Record of one rule. The five backing fields are set by the constructor and exposed through
    /// getter-only properties, and the index in each Field attribute (0 to 4) gives the record's
    /// field order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
    [Serializable]
    internal sealed class Rule
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Types.Violation violationField;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Types.Severity severityField;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string nameField;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string detailsField;
      /// <summary>
      /// Curried predicate: applied to a configuration, it yields a function of the input that
      /// returns true when the rule is violated. Every check class below has exactly this type.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpFunc<Configuration.configuration, FSharpFunc<Types.Input, bool>> checkForViolationField;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      internal Types.Violation violation
      {
        get
        {
          return this.violationField;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      internal Types.Severity severity
      {
        get
        {
          return this.severityField;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      internal string name
      {
        get
        {
          return this.nameField;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      internal string details
      {
        get
        {
          return this.detailsField;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      internal FSharpFunc<Configuration.configuration, FSharpFunc<Types.Input, bool>> checkForViolation
      {
        get
        {
          return this.checkForViolationField;
        }
      }

      /// <summary>
      /// Parameters come in record field order and are stored as given with no validation, so a
      /// null name, details or predicate is kept unchanged.
      /// </summary>
      internal Rule(Types.Violation violation, Types.Severity severity, string name, string details, FSharpFunc<Configuration.configuration, FSharpFunc<Types.Input, bool>> checkForViolation)
      {
        this.violationField = violation;
        this.severityField = severity;
        this.nameField = name;
        this.detailsField = details;
        this.checkForViolationField = checkForViolation;
      }

      public override string ToString()
      {
        // Renders the whole record through F# structured "%+A" formatting instead of a
        // hand-written layout.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Rule, string>>(new PrintfFormat<FSharpFunc<Rule, string>, Unit, string, string, Rule>("%+A")).Invoke(this);
      }
    }

    [Serializable]
    internal sealed class MolarMassLimitCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      /// <summary>
      /// Shared instance, set once by the static constructor. The same pattern repeats in every
      /// check class below.
      /// </summary>
      internal static readonly Rules.MolarMassLimitCheck Instance;

      [DebuggerNonUserCode]
      internal MolarMassLimitCheck()
      {
      }

      /// <summary>
      /// True only for NanoStar, NanoStar2 or ZetaStar inputs measured as MolarMassAndSize whose rh
      /// is strictly above dlsOnlyOnOffThreshold. With a threshold of 10, rh 10 gives false and rh
      /// 10.5 gives true. Any other model or measurement type returns false before rh is read.
      /// </summary>
      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        Types.InstrumentModel model = input.instrumentModel;
        switch (model)
        {
          case Types.InstrumentModel.NanoStar:
          case Types.InstrumentModel.NanoStar2:
          case Types.InstrumentModel.ZetaStar:
            switch (input.measType)
            {
              case Types.MeasurementType.MolarMassAndSize:
                return input.rh > config.dlsOnlyOnOffThreshold;
              default:
                return false;
            }
          default:
            return false;
        }
      }

      /// <summary>
      /// Runs once per type before Instance is first read, so callers never see a null Instance.
      /// </summary>
      static MolarMassLimitCheck()
      {
        Rules.MolarMassLimitCheck.Instance = new Rules.MolarMassLimitCheck();
      }
    }

    [Serializable]
    internal sealed class BelowRangeCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.BelowRangeCheck Instance;

      [DebuggerNonUserCode]
      internal BelowRangeCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Gate: the laser must be on, laserPower must be above forwardMonitorTooLowLaserPower, and
        // forwardMonitor must be strictly below forwardMonitorTooLowLaserMonitor. If any part
        // fails, the method returns false before the model is examined.
        if (input.laserOn == 0 || !(input.laserPower > config.forwardMonitorTooLowLaserPower & input.forwardMonitor < config.forwardMonitorTooLowLaserMonitor))
          return false;
        Types.InstrumentModel model = input.instrumentModel;
        switch (model)
        {
          case Types.InstrumentModel.NanoStar:
            return input.cuvetteIsDisposable == 0;
          case Types.InstrumentModel.NanoStar2:
          case Types.InstrumentModel.ZetaStar:
            if (input.cuvetteDetected != 0)
              return input.cuvetteIsDisposable == 0;
            return false;
          default:
            return false;
        }
      }

      static BelowRangeCheck()
      {
        Rules.BelowRangeCheck.Instance = new Rules.BelowRangeCheck();
      }
    }

    [Serializable]
    internal sealed class MinimumLimitCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.MinimumLimitCheck Instance;

      [DebuggerNonUserCode]
      internal MinimumLimitCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Inclusive bound: an acfBaseline exactly equal to acfBaselineHighThreshold already counts
        // as a violation. It is applied to every model and measurement type.
        return input.acfBaseline >= config.acfBaselineHighThreshold;
      }

      static MinimumLimitCheck()
      {
        Rules.MinimumLimitCheck.Instance = new Rules.MinimumLimitCheck();
      }
    }

    [Serializable]
    internal sealed class UpperLimitCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.UpperLimitCheck Instance;

      [DebuggerNonUserCode]
      internal UpperLimitCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Strict bound, unlike the baseline check: acfAmplitude equal to
        // acfAmplitudeTooHighThreshold does not flag.
        return input.acfAmplitude > config.acfAmplitudeTooHighThreshold;
      }

      static UpperLimitCheck()
      {
        Rules.UpperLimitCheck.Instance = new Rules.UpperLimitCheck();
      }
    }

    [Serializable]
    internal sealed class LowerLimitCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.LowerLimitCheck Instance;

      [DebuggerNonUserCode]
      internal LowerLimitCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Requires at least one acquisition, so an input with numAcqs 0 is never flagged even if
        // its acfAmplitude is 0 and below the threshold.
        if (input.numAcqs > 0)
          return input.acfAmplitude < config.acfAmplitudeTooLowThreshold;
        return false;
      }

      static LowerLimitCheck()
      {
        Rules.LowerLimitCheck.Instance = new Rules.LowerLimitCheck();
      }
    }

    [Serializable]
    internal sealed class UnflaggedSetupCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.UnflaggedSetupCheck Instance;

      [DebuggerNonUserCode]
      internal UnflaggedSetupCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // WPR3 is listed here but not WPR1 or WPR2, and a SizeOnly measurement never flags.
        Types.InstrumentModel model = input.instrumentModel;
        switch (model)
        {
          case Types.InstrumentModel.NanoStar:
          case Types.InstrumentModel.NanoStar2:
          case Types.InstrumentModel.WPR3:
          case Types.InstrumentModel.ZetaStar:
            // Fires when mwsNegative is set and normSlsIntensityOk is 0. FlaggedSetupCheck uses
            // the same models and test but needs normSlsIntensityOk non-zero, so for a given input
            // at most one of the two returns true.
            if (input.mwsNegative != 0 & input.normSlsIntensityOk == 0)
              return !(input.measType == Types.MeasurementType.SizeOnly);
            return false;
          default:
            return false;
        }
      }

      static UnflaggedSetupCheck()
      {
        Rules.UnflaggedSetupCheck.Instance = new Rules.UnflaggedSetupCheck();
      }
    }

    [Serializable]
    internal sealed class FlaggedSetupCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.FlaggedSetupCheck Instance;

      [DebuggerNonUserCode]
      internal FlaggedSetupCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        Types.InstrumentModel model = input.instrumentModel;
        switch (model)
        {
          case Types.InstrumentModel.NanoStar:
          case Types.InstrumentModel.NanoStar2:
          case Types.InstrumentModel.WPR3:
          case Types.InstrumentModel.ZetaStar:
            // Mirror of UnflaggedSetupCheck with the normSlsIntensityOk condition reversed. Both
            // use the non-short-circuit & on their flag tests.
            if (input.mwsNegative != 0 & input.normSlsIntensityOk != 0)
              return !(input.measType == Types.MeasurementType.SizeOnly);
            return false;
          default:
            return false;
        }
      }

      static FlaggedSetupCheck()
      {
        Rules.FlaggedSetupCheck.Instance = new Rules.FlaggedSetupCheck();
      }
    }

    [Serializable]
    internal sealed class MobiusLimitCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.MobiusLimitCheck Instance;

      [DebuggerNonUserCode]
      internal MobiusLimitCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Only InstrumentModel.Mobius is considered. countRate must be strictly above
        // countRateTooHighConfigMobiusThreshold and the measurement must be incomplete
        // (completeMeasurement 0), so a complete measurement with a high count rate is not
        // flagged.
        if (input.instrumentModel == Types.InstrumentModel.Mobius)
          return input.countRate > config.countRateTooHighConfigMobiusThreshold && input.completeMeasurement == 0;
        return false;
      }

      static MobiusLimitCheck()
      {
        Rules.MobiusLimitCheck.Instance = new Rules.MobiusLimitCheck();
      }
    }

    [Serializable]
    internal sealed class WithinRangeCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.WithinRangeCheck Instance;

      [DebuggerNonUserCode]
      internal WithinRangeCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Same shape as BelowRangeCheck, but forwardMonitor must lie inside the inclusive band
        // forwardMonitorLowLower..forwardMonitorLowUpper and the power threshold is
        // forwardMonitorLowLaserPower. Whether an input can satisfy both checks depends on how the
        // configured bounds relate.
        if (input.laserOn == 0 || !(input.laserPower > config.forwardMonitorLowLaserPower & input.forwardMonitor <= config.forwardMonitorLowUpper & input.forwardMonitor >= config.forwardMonitorLowLower))
          return false;
        Types.InstrumentModel model = input.instrumentModel;
        switch (model)
        {
          case Types.InstrumentModel.NanoStar:
            return input.cuvetteIsDisposable == 0;
          case Types.InstrumentModel.NanoStar2:
          case Types.InstrumentModel.ZetaStar:
            if (input.cuvetteDetected != 0)
              return input.cuvetteIsDisposable == 0;
            return false;
          default:
            return false;
        }
      }

      static WithinRangeCheck()
      {
        Rules.WithinRangeCheck.Instance = new Rules.WithinRangeCheck();
      }
    }

    [Serializable]
    internal sealed class ExcessCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.ExcessCheck Instance;

      [DebuggerNonUserCode]
      internal ExcessCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Applies to every model: polydispersity strictly above polydispersityHighThreshold flags.
        return input.polydispersity > config.polydispersityHighThreshold;
      }

      static ExcessCheck()
      {
        Rules.ExcessCheck.Instance = new Rules.ExcessCheck();
      }
    }

    [Serializable]
    internal sealed class UnflaggedExcessCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.UnflaggedExcessCheck Instance;

      [DebuggerNonUserCode]
      internal UnflaggedExcessCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        Types.InstrumentModel model = input.instrumentModel;
        switch (model)
        {
          // NanoStar compares slsIntensity to the DPN threshold and does not look at turbidity
          // calibration. NanoStar2 and ZetaStar use the NG threshold and only when
          // haveTurbidityCalibration is 0. A SizeOnly measurement never flags.
          case Types.InstrumentModel.NanoStar:
            if (input.slsIntensity > config.intensityTooHighThresholdDPN)
              return !(input.measType == Types.MeasurementType.SizeOnly);
            return false;
          case Types.InstrumentModel.NanoStar2:
          case Types.InstrumentModel.ZetaStar:
            if (input.haveTurbidityCalibration == 0 && input.slsIntensity > config.intensityTooHighThresholdNG)
              return !(input.measType == Types.MeasurementType.SizeOnly);
            return false;
          default:
            return false;
        }
      }

      static UnflaggedExcessCheck()
      {
        Rules.UnflaggedExcessCheck.Instance = new Rules.UnflaggedExcessCheck();
      }
    }

    [Serializable]
    internal sealed class FlaggedExcessCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.FlaggedExcessCheck Instance;

      [DebuggerNonUserCode]
      internal FlaggedExcessCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        Types.InstrumentModel model = input.instrumentModel;
        // haveTurbidityCalibration is read before the switch. Only NanoStar2 and ZetaStar can flag
        // here, so NanoStar always returns false. For those two models, this check and
        // UnflaggedExcessCheck split on the calibration flag with the same NG threshold, so at
        // most one of them fires.
        int haveTurbidityCalibration = input.haveTurbidityCalibration;
        switch (model)
        {
          case Types.InstrumentModel.NanoStar2:
          case Types.InstrumentModel.ZetaStar:
            if (haveTurbidityCalibration != 0 && input.slsIntensity > config.intensityTooHighThresholdNG)
              return !(input.measType == Types.MeasurementType.SizeOnly);
            return false;
          default:
            return false;
        }
      }

      static FlaggedExcessCheck()
      {
        Rules.FlaggedExcessCheck.Instance = new Rules.FlaggedExcessCheck();
      }
    }

    [Serializable]
    internal sealed class LimitWithoutSentinelCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.LimitWithoutSentinelCheck Instance;

      [DebuggerNonUserCode]
      internal LimitWithoutSentinelCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // A value above cumulantsFitErrorHighThreshold flags unless it equals exactly 1.0E+07,
        // which SentinelValueCheck reports instead. With a threshold of 5, sosError 6 gives true
        // here, and sosError 1.0E+07 gives false here but true in SentinelValueCheck.
        if (input.sosError > config.cumulantsFitErrorHighThreshold)
          return input.sosError != 1.0E+07;
        return false;
      }

      static LimitWithoutSentinelCheck()
      {
        Rules.LimitWithoutSentinelCheck.Instance = new Rules.LimitWithoutSentinelCheck();
      }
    }

    [Serializable]
    internal sealed class MobiusBelowLimitCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.MobiusBelowLimitCheck Instance;

      [DebuggerNonUserCode]
      internal MobiusBelowLimitCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Only Mobius inputs are considered. lowlaserMode 0 selects
        // forwardMonitorTooLowPALSThreshold, and any non-zero value selects
        // forwardMonitorTooLowPALSLowLaserThreshold.
        if (input.instrumentModel == Types.InstrumentModel.Mobius)
        {
          double limit;
          if (input.lowlaserMode == 0)
          {
            limit = config.forwardMonitorTooLowPALSThreshold;
          }
          else
          {
            limit = config.forwardMonitorTooLowPALSLowLaserThreshold;
          }
          // The reading must be strictly below the chosen limit and at least one PALS reading must
          // exist, so numPalsReadings 0 never flags.
          if (input.forwardMonitorPALS < limit)
            return input.numPalsReadings > 0;
        }
        return false;
      }

      static MobiusBelowLimitCheck()
      {
        Rules.MobiusBelowLimitCheck.Instance = new Rules.MobiusBelowLimitCheck();
      }
    }

    [Serializable]
    internal sealed class MobiusWithinRangeCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.MobiusWithinRangeCheck Instance;

      [DebuggerNonUserCode]
      internal MobiusWithinRangeCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        if (input.instrumentModel == Types.InstrumentModel.Mobius)
        {
          double lower;
          double upper;
          // lowlaserMode selects one of two band pairs in the same way as MobiusBelowLimitCheck.
          // Both band ends are inclusive, and numPalsReadings must be positive.
          if (input.lowlaserMode == 0)
          {
            lower = config.forwardMonitorLowPALSLower;
            upper = config.forwardMonitorLowPALSUpper;
          }
          else
          {
            lower = config.forwardMonitorLowPALSLowLaserLower;
            upper = config.forwardMonitorLowPALSLowLaserUpper;
          }
          if (input.forwardMonitorPALS <= upper && input.forwardMonitorPALS >= lower)
            return input.numPalsReadings > 0;
        }
        return false;
      }

      static MobiusWithinRangeCheck()
      {
        Rules.MobiusWithinRangeCheck.Instance = new Rules.MobiusWithinRangeCheck();
      }
    }

    [Serializable]
    internal sealed class SentinelValueCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.SentinelValueCheck Instance;

      [DebuggerNonUserCode]
      internal SentinelValueCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Exact equality on a double, so only the literal 1.0E+07 matches; a nearby value such as
        // 9999999.9 does not. This is the complement of the exclusion in
        // LimitWithoutSentinelCheck.
        return input.sosError == 1.0E+07;
      }

      static SentinelValueCheck()
      {
        Rules.SentinelValueCheck.Instance = new Rules.SentinelValueCheck();
      }
    }

    [Serializable]
    internal sealed class DynamicsLimitCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.DynamicsLimitCheck Instance;

      [DebuggerNonUserCode]
      internal DynamicsLimitCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        Types.Software software = input.software;
        Types.MeasurementType measurementType = input.measType;
        // All of the following must hold: software DYNAMICS, any measurement type except SizeOnly,
        // and model WPR3. Every other combination returns false.
        if (software == Types.Software.DYNAMICS)
        {
          if (measurementType != Types.MeasurementType.SizeOnly)
          {
            Types.InstrumentModel model = input.instrumentModel;
            switch (model)
            {
              case Types.InstrumentModel.WPR3:
                // rh must be strictly above cannotCalculateMwsWPRThreshold, and both
                // calibrationConstant and solventOffset must be non-zero.
                if (input.rh > config.cannotCalculateMwsWPRThreshold & input.calibrationConstant != 0)
                  return input.solventOffset != 0;
                return false;
              default:
                return false;
            }
          }
        }
        return false;
      }

      static DynamicsLimitCheck()
      {
        Rules.DynamicsLimitCheck.Instance = new Rules.DynamicsLimitCheck();
      }
    }

    [Serializable]
    internal sealed class DynamicsSecondLimitCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.DynamicsSecondLimitCheck Instance;

      [DebuggerNonUserCode]
      internal DynamicsSecondLimitCheck()
      {
      }

      /// <summary>
      /// Identical structure to DynamicsLimitCheck. The only difference is that rh is compared with
      /// cannotCalculateParticleConcWPRThreshold.
      /// </summary>
      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        Types.Software software = input.software;
        Types.MeasurementType measurementType = input.measType;
        if (software == Types.Software.DYNAMICS)
        {
          if (measurementType != Types.MeasurementType.SizeOnly)
          {
            Types.InstrumentModel model = input.instrumentModel;
            switch (model)
            {
              case Types.InstrumentModel.WPR3:
                if (input.rh > config.cannotCalculateParticleConcWPRThreshold & input.calibrationConstant != 0)
                  return input.solventOffset != 0;
                return false;
              default:
                return false;
            }
          }
        }
        return false;
      }

      static DynamicsSecondLimitCheck()
      {
        Rules.DynamicsSecondLimitCheck.Instance = new Rules.DynamicsSecondLimitCheck();
      }
    }

    [Serializable]
    internal sealed class MinimumOrFlagCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.MinimumOrFlagCheck Instance;

      [DebuggerNonUserCode]
      internal MinimumOrFlagCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // A non-zero attenuationFailed flags immediately for every model, including those that
        // would otherwise reach the default case and return false.
        if (input.attenuationFailed != 0)
          return true;
        Types.InstrumentModel model = input.instrumentModel;
        switch (model)
        {
          // NanoStar uses the DPN threshold and NanoStar2/ZetaStar the NG one.
          case Types.InstrumentModel.NanoStar:
            return input.countRate >= config.countRateHighThresholdDPN;
          case Types.InstrumentModel.NanoStar2:
          case Types.InstrumentModel.ZetaStar:
            return input.countRate >= config.countRateHighThresholdNG;
          // The three WPR models share countRateHighThresholdWPR and Mobius uses
          // countRateHighThresholdMOB. All comparisons are inclusive, so countRate equal to the
          // threshold flags.
          case Types.InstrumentModel.WPR1:
          case Types.InstrumentModel.WPR2:
          case Types.InstrumentModel.WPR3:
            return input.countRate >= config.countRateHighThresholdWPR;
          case Types.InstrumentModel.Mobius:
            return input.countRate >= config.countRateHighThresholdMOB;
          default:
            return false;
        }
      }

      static MinimumOrFlagCheck()
      {
        Rules.MinimumOrFlagCheck.Instance = new Rules.MinimumOrFlagCheck();
      }
    }

    [Serializable]
    internal sealed class BelowMinimumCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.BelowMinimumCheck Instance;

      [DebuggerNonUserCode]
      internal BelowMinimumCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Uses the normalised count rate and requires at least one acquisition. An input strictly
        // below countRateTooLowThreshold is reported here instead of by
        // WithinInstrumentRangeCheck.
        if (input.normCountRate < config.countRateTooLowThreshold)
          return input.numAcqs > 0;
        return false;
      }

      static BelowMinimumCheck()
      {
        Rules.BelowMinimumCheck.Instance = new Rules.BelowMinimumCheck();
      }
    }

    [Serializable]
    internal sealed class WithinInstrumentRangeCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.WithinInstrumentRangeCheck Instance;

      [DebuggerNonUserCode]
      internal WithinInstrumentRangeCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // The lower bound is inclusive where BelowMinimumCheck's is strict, so for inputs with
        // acquisitions the two checks never both fire. With a too-low threshold of 100 and a DPN
        // low threshold of 500, a NanoStar normCountRate of 99 goes to BelowMinimumCheck, 100
        // through 500 flags here, and 501 flags in neither.
        if (input.numAcqs > 0 & input.normCountRate >= config.countRateTooLowThreshold)
        {
          Types.InstrumentModel model = input.instrumentModel;
          // The switch has no default, so any model not listed falls through to the final return
          // false.
          switch (model)
          {
            case Types.InstrumentModel.NanoStar:
              return input.normCountRate <= config.countRateLowThresholdDPN;
            case Types.InstrumentModel.NanoStar2:
            case Types.InstrumentModel.ZetaStar:
              return input.normCountRate <= config.countRateLowThresholdNG;
            case Types.InstrumentModel.WPR1:
            case Types.InstrumentModel.WPR2:
            case Types.InstrumentModel.WPR3:
              return input.normCountRate <= config.countRateLowThresholdWPR;
            case Types.InstrumentModel.Mobius:
              return input.normCountRate <= config.countRateLowThresholdMOB;
          }
        }
        return false;
      }

      static WithinInstrumentRangeCheck()
      {
        Rules.WithinInstrumentRangeCheck.Instance = new Rules.WithinInstrumentRangeCheck();
      }
    }

    [Serializable]
    internal sealed class NonZeroFlagCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.NonZeroFlagCheck Instance;

      [DebuggerNonUserCode]
      internal NonZeroFlagCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Applies to every model: any non-zero allAcqsMarked flags, and the configuration is not
        // consulted.
        return input.allAcqsMarked != 0;
      }

      static NonZeroFlagCheck()
      {
        Rules.NonZeroFlagCheck.Instance = new Rules.NonZeroFlagCheck();
      }
    }

    [Serializable]
    internal sealed class NanoStarAndPlateReaderLimitCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.NanoStarAndPlateReaderLimitCheck Instance;

      [DebuggerNonUserCode]
      internal NanoStarAndPlateReaderLimitCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        Types.InstrumentModel model = input.instrumentModel;
        switch (model)
        {
          // NanoStar and the three WPR models share countRateTooHighConfigDPNWPRThreshold. The
          // input flags only when countRate is strictly above it and the measurement is
          // incomplete.
          case Types.InstrumentModel.NanoStar:
          case Types.InstrumentModel.WPR1:
          case Types.InstrumentModel.WPR2:
          case Types.InstrumentModel.WPR3:
            if (input.countRate > config.countRateTooHighConfigDPNWPRThreshold)
              return input.completeMeasurement == 0;
            return false;
          default:
            return false;
        }
      }

      static NanoStarAndPlateReaderLimitCheck()
      {
        Rules.NanoStarAndPlateReaderLimitCheck.Instance = new Rules.NanoStarAndPlateReaderLimitCheck();
      }
    }

    [Serializable]
    internal sealed class NanoStar2AndZetaStarLimitCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.NanoStar2AndZetaStarLimitCheck Instance;

      [DebuggerNonUserCode]
      internal NanoStar2AndZetaStarLimitCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        Types.InstrumentModel model = input.instrumentModel;
        switch (model)
        {
          // Together with this check, NanoStarAndPlateReaderLimitCheck and MobiusLimitCheck give
          // each listed model family its own too-high count-rate threshold.
          case Types.InstrumentModel.NanoStar2:
          case Types.InstrumentModel.ZetaStar:
            if (input.countRate > config.countRateTooHighConfigNGThreshold)
              return input.completeMeasurement == 0;
            return false;
          default:
            return false;
        }
      }

      static NanoStar2AndZetaStarLimitCheck()
      {
        Rules.NanoStar2AndZetaStarLimitCheck.Instance = new Rules.NanoStar2AndZetaStarLimitCheck();
      }
    }

    [Serializable]
    internal sealed class MissingValuesCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.MissingValuesCheck Instance;

      [DebuggerNonUserCode]
      internal MissingValuesCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Any incomplete measurement flags unless it was manually canceled; a canceled or complete
        // one returns false. The check applies to every model.
        if (input.completeMeasurement == 0)
          return input.manuallyCanceled == 0;
        return false;
      }

      static MissingValuesCheck()
      {
        Rules.MissingValuesCheck.Instance = new Rules.MissingValuesCheck();
      }
    }

    [Serializable]
    internal sealed class AdditionalConditionCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.AdditionalConditionCheck Instance;

      [DebuggerNonUserCode]
      internal AdditionalConditionCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        Types.InstrumentModel model = input.instrumentModel;
        switch (model)
        {
          case Types.InstrumentModel.NanoStar:
          case Types.InstrumentModel.NanoStar2:
          case Types.InstrumentModel.ZetaStar:
            // These three models defer to Rules.checkForAdditionalViolation with config, input and
            // null as its third argument. Every other model returns false without calling it.
            return Rules.checkForAdditionalViolation(config, input, null);
          default:
            return false;
        }
      }

      static AdditionalConditionCheck()
      {
        Rules.AdditionalConditionCheck.Instance = new Rules.AdditionalConditionCheck();
      }
    }

    [Serializable]
    internal sealed class SecondLimitWithoutSentinelCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.SecondLimitWithoutSentinelCheck Instance;

      [DebuggerNonUserCode]
      internal SecondLimitWithoutSentinelCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Same pattern as LimitWithoutSentinelCheck, applied to bimodalSosError and
        // bimodalFitErrorHighThreshold. An exact value of 1.0E+07 is excluded, and
        // SentinelValueCheck does not test this field.
        if (input.bimodalSosError > config.bimodalFitErrorHighThreshold)
          return input.bimodalSosError != 1.0E+07;
        return false;
      }

      static SecondLimitWithoutSentinelCheck()
      {
        Rules.SecondLimitWithoutSentinelCheck.Instance = new Rules.SecondLimitWithoutSentinelCheck();
      }
    }

    [Serializable]
    internal sealed class BelowFirstLimitCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.BelowFirstLimitCheck Instance;

      [DebuggerNonUserCode]
      internal BelowFirstLimitCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Strict comparison: an elsNumUnmarkedReadings count equal to
        // elsUnmarkedReadingsMinThreshold is not flagged. The check applies to every model.
        return input.elsNumUnmarkedReadings < config.elsUnmarkedReadingsMinThreshold;
      }

      static BelowFirstLimitCheck()
      {
        Rules.BelowFirstLimitCheck.Instance = new Rules.BelowFirstLimitCheck();
      }
    }

    [Serializable]
    internal sealed class BelowSecondLimitCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.BelowSecondLimitCheck Instance;

      [DebuggerNonUserCode]
      internal BelowSecondLimitCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Strict comparison on elsAvgShift against elsAvgShiftMinThreshold for every model.
        return input.elsAvgShift < config.elsAvgShiftMinThreshold;
      }

      static BelowSecondLimitCheck()
      {
        Rules.BelowSecondLimitCheck.Instance = new Rules.BelowSecondLimitCheck();
      }
    }

    [Serializable]
    internal sealed class ModeComparisonCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.ModeComparisonCheck Instance;

      [DebuggerNonUserCode]
      internal ModeComparisonCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Only cuvetteId 4 or 7 are considered. The threshold comes from the input's own
        // lowConductivityThreshold rather than from the configuration.
        bool flag1 = input.cuvetteId == 4;
        bool flag2 = input.cuvetteId == 7;
        if (flag1 || flag2)
          return input.conductivity < input.lowConductivityThreshold;
        return false;
      }

      static ModeComparisonCheck()
      {
        Rules.ModeComparisonCheck.Instance = new Rules.ModeComparisonCheck();
      }
    }

    [Serializable]
    internal sealed class FlaggedLimitCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.FlaggedLimitCheck Instance;

      [DebuggerNonUserCode]
      internal FlaggedLimitCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Only when isConstCurrentEField is non-zero; elsMeasuredVoltage must then be strictly
        // above elsVoltageMaxThreshold.
        if (input.isConstCurrentEField != 0)
          return input.elsMeasuredVoltage > config.elsVoltageMaxThreshold;
        return false;
      }

      static FlaggedLimitCheck()
      {
        Rules.FlaggedLimitCheck.Instance = new Rules.FlaggedLimitCheck();
      }
    }

    [Serializable]
    internal sealed class CombinedLowLimitCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.CombinedLowLimitCheck Instance;

      [DebuggerNonUserCode]
      internal CombinedLowLimitCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // Both averages must be strictly below their minimums. A low amplitude with a normal width
        // does not flag.
        if (input.elsAvgAmplitude < config.elsAvgAmpMinThreshold)
          return input.elsAvgWidth < config.elsAvgWidthMinThreshold;
        return false;
      }

      static CombinedLowLimitCheck()
      {
        Rules.CombinedLowLimitCheck.Instance = new Rules.CombinedLowLimitCheck();
      }
    }

    [Serializable]
    internal sealed class ZetaStarSizeModeCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.ZetaStarSizeModeCheck Instance;

      [DebuggerNonUserCode]
      internal ZetaStarSizeModeCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        // The ternary yields true only for a ZetaStar running ElsAndSize. Any other model or
        // measurement type makes the whole check false.
        bool isZetaStarElsAndSize = input.instrumentModel == Types.InstrumentModel.ZetaStar ? input.measType == Types.MeasurementType.ElsAndSize : false;
        // zetaModel is cast to int and compared with 2.
        bool isSecondMode = (int) input.zetaModel == 2;
        // Exact equality on a double, so only an rh of exactly 0.0 counts as having no value.
        bool hasNoValue = input.rh == 0.0;
        bool flagCondition;
        // This tests attenuationFailed == 1 exactly, unlike the non-zero test in
        // MinimumOrFlagCheck. An incomplete measurement also satisfies the condition.
        if (input.attenuationFailed == 1)
          flagCondition = true;
        else
          flagCondition = input.completeMeasurement == 0;
        // All of the following must hold: ZetaStar with ElsAndSize, zetaModel 2, the
        // failure-or-incomplete condition, and an rh of zero. For example, an incomplete ZetaStar
        // ElsAndSize run with zetaModel 2 and rh 0.0 flags, while the same run with rh 1.2 does
        // not.
        if (isZetaStarElsAndSize && isSecondMode && flagCondition)
          return hasNoValue;
        return false;
      }

      static ZetaStarSizeModeCheck()
      {
        Rules.ZetaStarSizeModeCheck.Instance = new Rules.ZetaStarSizeModeCheck();
      }
    }

    [Serializable]
    internal sealed class ZetaStarElsModeCheck : OptimizedClosures.FSharpFunc<Configuration.configuration, Types.Input, bool>
    {
      internal static readonly Rules.ZetaStarElsModeCheck Instance;

      [DebuggerNonUserCode]
      internal ZetaStarElsModeCheck()
      {
      }

      public override bool Invoke(Configuration.configuration config, Types.Input input)
      {
        if (input.instrumentModel == Types.InstrumentModel.ZetaStar)
        {
          Types.MeasurementType measurementType = input.measType;
          // Either ELS measurement type qualifies. The input flags only when elsDetectorSaturated
          // is exactly 1, and non-ZetaStar models always return false.
          bool isEls = measurementType == Types.MeasurementType.ElsAndSize || measurementType == Types.MeasurementType.ElsAndParticleConcentration;
          if (isEls)
            return input.elsDetectorSaturated == 1;
        }
        return false;
      }

      static ZetaStarElsModeCheck()
      {
        Rules.ZetaStarElsModeCheck.Instance = new Rules.ZetaStarElsModeCheck();
      }
    }
  }
}
