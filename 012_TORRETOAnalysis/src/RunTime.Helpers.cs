// Written from the callers: the compare and equality tails, the parameter translations and the
// run-time and ramp estimates that RunTime, RunTimeUtils, RampRate and TemperatureUtils call by
// name were missing from this part.
using System;
using System.Collections;
using System.Threading;
using Microsoft.FSharp.Core;
using NLog;

namespace TORRETO.Analysis
{
    public static partial class RunTime
    {
        /// <summary>
        /// The array order is the compare and hash order, starting with numScansValue.
        /// </summary>
        private static object[] fields(RunTimeParameters p) => new object[]
        {
            p.numScansValue, p.numWellsValue, p.numMeasurementsValue, p.numAcqsValue, p.acqTimeValue, p.timeBetweenMeasurementsValue, p.timeBetweenScansValue,
            p.startingTemperatureValue, p.endingTemperatureValue, p.deltaTPerScanValue, p.plateSlsValue, p.captureImageValue, p.autoAttenuationEnabledValue
        };

        /// <summary>
        /// Start 0 compares all 13 fields in array order.
        /// </summary>
        internal static int compareParameters(RunTimeParameters @this, RunTimeParameters obj, Unit unitVar) => RecordFields.compare(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 0);
        internal static int compareParametersWith(IComparer comp, RunTimeParameters @this, RunTimeParameters obj, Unit unitVar) => RecordFields.compare(comp, fields(@this), fields(obj), 0);
        internal static bool equalsParametersWith(RunTimeParameters @this, RunTimeParameters obj, Unit unitVar) => RecordFields.equalsPER(fields(@this), fields(obj), 4);
        internal static bool equalsParameters(RunTimeParameters @this, RunTimeParameters obj, Unit unitVar) => RecordFields.equalsER(fields(@this), fields(obj), 2);

        /// <summary>
        /// The native record's flags are ints (non-zero is on); an ending temperature or step that
        /// is not finite means there is none.
        /// </summary>
        internal static RunTimeUtils.RunTimeParameters translateParameters(RunTimeParameters p) =>
            new RunTimeUtils.RunTimeParameters(p.numScansValue, p.numWellsValue, p.numMeasurementsValue, p.numAcqsValue, p.acqTimeValue, p.timeBetweenMeasurementsValue, p.timeBetweenScansValue, p.startingTemperatureValue,
                double.IsFinite(p.endingTemperatureValue) ? FSharpOption<double>.Some(p.endingTemperatureValue) : null,
                double.IsFinite(p.deltaTPerScanValue) ? FSharpOption<double>.Some(p.deltaTPerScanValue) : null,
                p.plateSlsValue != 0, p.captureImageValue != 0, p.autoAttenuationEnabledValue != 0);
    }

    public static partial class RunTimeUtils
    {
        private static object[] fields(RunTimeParameters p) => new object[]
        {
            p._numScans, p._numWells, p._numMeasurements, p._numAcqs, p._acqTimeSec, p._timeBetweenMeasurementsMin, p._timeBetweenScansMin,
            p._startingTemperature, p._endingTemperature, p._deltaTPerScan, p._plateSls, p._captureImage, p._autoAttenuationEnabled
        };

        /// <summary>
        /// Start 3 leaves _numScans, _numWells and _numMeasurements out of the comparison.
        /// </summary>
        internal static int dt(RunTimeParameters @this, RunTimeParameters obj, Unit unitVar) => RecordFields.compare(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 3);
        internal static int dw(IComparer comp, RunTimeParameters @this, RunTimeParameters obj, Unit unitVar) => RecordFields.compare(comp, fields(@this), fields(obj), 3);
        internal static bool dy(RunTimeParameters @this, RunTimeParameters obj, IEqualityComparer comp, Unit unitVar) => RecordFields.equalsWith(comp, fields(@this), fields(obj), 4);
        internal static bool ea(RunTimeParameters @this, RunTimeParameters obj, Unit unitVar) => RecordFields.equalsER(fields(@this), fields(obj), 0);

        /// <summary>
        /// Gives Some only when the caller's check accepts the value. The null passed otherwise is
        /// F#'s representation of None.
        /// </summary>
        private static FSharpOption<double> valid(FSharpFunc<double, bool> isValueValid, double value) => isValueValid.Invoke(value) ? FSharpOption<double>.Some(value) : null;

        /// <summary>
        /// All scans of the plate at one temperature.
        /// </summary>
        public static FSharpOption<double> calculateFixedTemperatureSeconds(FSharpFunc<double, bool> isValueValid, RunTimeParameters expParams) =>
            valid(isValueValid, expParams._numScans * (expParams.OnePlateSeconds + expParams.ScansWaitSeconds));

        /// <summary>
        /// Plate reads at each temperature step from the start to the end; None without an ending
        /// temperature and step.
        /// </summary>
        public static FSharpOption<double> calculateDiscreteIncrementSeconds(FSharpFunc<double, bool> isValueValid, RunTimeParameters expParams) =>
            expParams._endingTemperature == null || expParams._deltaTPerScan == null ? null : RunSecondsForRamp(isValueValid, expParams, expParams._endingTemperature.Value, expParams._deltaTPerScan.Value);

        /// <summary>
        /// The plate is read again and again while the temperature moves deltaTPerScan per read,
        /// until the span is covered: one read at least, the number of steps rounded up.
        /// </summary>
        public static FSharpOption<double> calculateContinuousRampSeconds(FSharpFunc<double, bool> isValueValid, RunTimeParameters expParams)
        {
            // Without both an ending temperature and a step there is no span to cover, so the
            // result is None.
            if (expParams._endingTemperature == null || expParams._deltaTPerScan == null)
                return null;
            // Example: start 25, end 60 and step 10 give ceil(3.5) = 4 reads. Equal start and end
            // give 0, which is raised to 1, and so does a negative step. A zero step gives
            // Infinity, or NaN when the span is also 0; Math.Max passes NaN through, and
            // isValueValid judges the result.
            double reads = Math.Max(1.0, Math.Ceiling(Math.Abs(expParams._endingTemperature.Value - expParams._startingTemperature) / expParams._deltaTPerScan.Value));
            // Example: 4 reads, 3 scans, a 100 s plate and a 20 s wait give 4 × 3 × 120 = 1440 s.
            return valid(isValueValid, reads * expParams._numScans * (expParams.OnePlateSeconds + expParams.ScansWaitSeconds));
        }
    }

    public static partial class RampRate
    {
        private static object[] fields(RampRateParameters p) => new object[]
        {
            p.startingTemperatureValue, p.endingTemperatureValue, p.acqTimeValue, p.numAcqsValue, p.selectedWellsValue,
            p.deltaTPerScanValue, p.captureImageValue, p.autoAttenuationEnabledValue, p.plateSlsValue, p.optimizationTimeValue
        };

        private static object[] fields(EstimateResults p) => new object[] { p.rampRateValue, p.totalLoopsValue, p.totalTimeValue, p.timePerWellValue };

        internal static int ew(RampRateParameters @this, RampRateParameters obj, Unit unitVar) => RecordFields.compare(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 1);
        internal static int ez(IComparer comp, RampRateParameters @this, RampRateParameters obj, int res, Unit unitVar) => RecordFields.compareAfter(comp, fields(@this), fields(obj), 1, res);
        internal static bool fb(RampRateParameters @this, RampRateParameters obj, Unit unitVar) => RecordFields.equalsPER(fields(@this), fields(obj), 1);
        /// <summary>
        /// ER equality from field 3, so NaN equals NaN and the first three fields are not read.
        /// </summary>
        internal static bool fc(RampRateParameters @this, RampRateParameters obj, Unit unitVar) => RecordFields.equalsER(fields(@this), fields(obj), 3);
        internal static int fd(EstimateResults @this, EstimateResults obj, Unit unitVar) => RecordFields.compare(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 1);
        internal static int fe(IComparer comp, EstimateResults @this, EstimateResults obj, Unit unitVar) => RecordFields.compare(comp, fields(@this), fields(obj), 1);
        /// <summary>
        /// obj is checked for null first, since fields(obj) reads its members.
        /// </summary>
        internal static bool ff(EstimateResults @this, EstimateResults obj, Unit unitVar) => obj != null && RecordFields.equalsER(fields(@this), fields(obj), 0);

        /// <summary>
        /// Each thread gets its own Logger, made by LoggerFactory the first time that thread reads
        /// Value.
        /// </summary>
        internal static readonly ThreadLocal<Logger> fv = new ThreadLocal<Logger>(LoggerFactory.Invoke);

        /// <summary>
        /// A negative optimization time means it is worked out from the three flags (non-zero is on).
        /// </summary>
        internal static TemperatureUtils.RampRateParameters translateParameters(RampRateParameters p) =>
            new TemperatureUtils.RampRateParameters(p.startingTemperatureValue, p.endingTemperatureValue, p.acqTimeValue, p.numAcqsValue, p.selectedWellsValue, p.deltaTPerScanValue,
                p.optimizationTimeValue >= 0.0
                    ? TemperatureUtils.OptimizationTime.NewManual(p.optimizationTimeValue)
                    : TemperatureUtils.OptimizationTime.NewParametrized(p.captureImageValue != 0, p.autoAttenuationEnabledValue != 0, p.plateSlsValue != 0));
    }

    public static partial class TemperatureUtils
    {
        private static object[] fields(EstimateResults p) => new object[] { p._rampRate, p._totalLoops, p._totalTime, p._timePerWell };

        internal static int fz(EstimateResults @this, EstimateResults obj, Unit unitVar) => RecordFields.compare(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 1);
        internal static int ga(IComparer comp, EstimateResults @this, EstimateResults obj, Unit unitVar) => RecordFields.compare(comp, fields(@this), fields(obj), 1);
        internal static bool gb(EstimateResults @this, EstimateResults obj, Unit unitVar) => obj != null && RecordFields.equalsER(fields(@this), fields(obj), 0);

        /// <summary>
        /// The loops needed to cover the temperature span at deltaTPerScan per loop, rounded up, and
        /// their total time in minutes; None when the caller's check rejects either.
        /// </summary>
        internal static FSharpOption<EstimateResults> gc(FSharpFunc<double, bool> isValueValid, RampRateParameters parameters, double timePerWell, double loopTime, double rampRate)
        {
            // Example: 20 to 85 at 5 per loop gives ceil(13) = 13 loops. There is no floor of one
            // here, so equal temperatures give 0 loops. A zero step yields Infinity or NaN, which
            // goes to isValueValid.
            double loops = Math.Ceiling(Math.Abs(parameters._endingTemperature - parameters._startingTemperature) / parameters._deltaTPerScan);
            if (!isValueValid.Invoke(loops))
                return null;
            // Example: 13 loops at a loopTime of 2.5 give 32.5.
            double totalTime = loops * loopTime;
            if (!isValueValid.Invoke(totalTime))
                return null;
            // The cast to int happens only after loops has passed the check.
            return FSharpOption<EstimateResults>.Some(new EstimateResults(rampRate, (int)loops, totalTime, timePerWell));
        }
    }
}
