// Members the files of this part call but that no file of the repo holds, written from their
// callers (see README): readConfig's result record, the record comparison/equality continuations
// of configuration and Input, the intensity-fluctuation check and the violation filter chain.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static TORRETO.DataQuality.Types;

namespace TORRETO.DataQuality
{
    /// <summary>
    /// Result of readConfig: the record built and the messages gathered while reading.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class bw<c, e>
    {
        internal c _config;
        internal e _errors;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public c config => _config;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public e errors => _errors;

        public bw(c config, e errors)
        {
            this._config = config;
            this._errors = errors;
        }
    }

    public static partial class Configuration
    {
        /// <summary>
        /// Every field of the record in declaration order; the int field is exact as a double.
        /// </summary>
        private static double[] fieldValues(configuration c)
        {
            return new double[]
            {
                c._forwardMonitorTooLowLaserMonitor, c._forwardMonitorTooLowLaserPower, c._acfBaselineHighThreshold,
                c._acfAmplitudeTooHighThreshold, c._acfAmplitudeTooLowThreshold, c._countRateTooHighConfigMobiusThreshold,
                c._forwardMonitorLowLaserPower, c._forwardMonitorLowLower, c._forwardMonitorLowUpper,
                c._polydispersityHighThreshold, c._intensityTooHighThresholdDPN, c._intensityTooHighThresholdNG,
                c._cumulantsFitErrorHighThreshold, c._forwardMonitorTooLowPALSThreshold, c._forwardMonitorLowPALSLower,
                c._forwardMonitorLowPALSUpper, c._forwardMonitorTooLowPALSLowLaserThreshold,
                c._forwardMonitorLowPALSLowLaserLower, c._forwardMonitorLowPALSLowLaserUpper,
                c._cannotCalculateMwsDPNThreshold, c._cannotCalculateMwsWPRThreshold, c._cannotCalculateMwsNGThreshold,
                c._cannotCalculateParticleConcDPNThreshold, c._cannotCalculateParticleConcWPRThreshold,
                c._cannotCalculateParticleConcNGThreshold, c._countRateHighThresholdDPN, c._countRateHighThresholdNG,
                c._countRateHighThresholdMOB, c._countRateHighThresholdWPR, c._countRateTooLowThreshold,
                c._countRateLowThresholdDPN, c._countRateLowThresholdNG, c._countRateLowThresholdMOB,
                c._countRateLowThresholdWPR, c._dlsOnlyOnOffThreshold, c._countRateTooHighConfigDPNWPRThreshold,
                c._countRateTooHighConfigNGThreshold, c._intensityFluctuationTooHighThreshold,
                c._bimodalFitErrorHighThreshold, c._elsUnmarkedReadingsMinThreshold, c._elsAvgShiftMinThreshold,
                c._elsVoltageMaxThreshold, c._elsAvgAmpMinThreshold, c._elsAvgWidthMinThreshold
            };
        }

        /// <summary>
        /// CompareTo continuation: n is the first field's result; the second field onwards is
        /// compared with the generic comparer.
        /// </summary>
        internal static int hh(configuration @this, configuration obj, int n, Unit unitVar)
        {
            return hy(LanguagePrimitives.GenericComparer, @this, obj, n, unitVar);
        }

        internal static int hy(IComparer comp, configuration @this, configuration obj, int n, Unit unitVar)
        {
            if (n != 0)
            {
                return n;
            }
            double[] left = fieldValues(@this);
            double[] right = fieldValues(obj);
            for (int i = 1; i < left.Length; i++)
            {
                int c = left[i] < right[i] ? -1 :
                    left[i] > right[i] ? 1 :
                    left[i] == right[i] ? 0 :
                    LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, left[i], right[i]);
                if (c != 0)
                {
                    return c;
                }
            }
            return 0;
        }

        /// <summary>
        /// equalsWithComparer continuation from forwardMonitorLowUpper on, with == (NaN unequal).
        /// </summary>
        internal static bool id(configuration @this, configuration other, Unit unitVar)
        {
            double[] left = fieldValues(@this);
            double[] right = fieldValues(other);
            for (int i = 8; i < left.Length; i++)
            {
                if (!(left[i] == right[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Equals(configuration) continuation from acfAmplitudeTooHighThreshold on; NaN equals NaN.
        /// </summary>
        internal static bool iq(configuration @this, configuration obj, Unit unitVar)
        {
            double[] left = fieldValues(@this);
            double[] right = fieldValues(obj);
            for (int i = 3; i < left.Length; i++)
            {
                if (!left[i].Equals(right[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }

    public static partial class Types
    {
        /// <summary>
        /// Equals(object, comparer) continuation from forwardMonitor on; doubles with == (NaN
        /// unequal).
        /// </summary>
        internal static bool EqualsInputFromForwardMonitor(Input a, Input b, IEqualityComparer comp, Unit unitVar)
        {
            return EqualsInputFields(a, b, (x, y) => x == y);
        }

        /// <summary>
        /// Equals(Input) continuation from laserOn on; doubles with Equals (NaN equals NaN).
        /// </summary>
        internal static bool EqualsInputFromLaserOn(Input a, Input b, Unit unitVar)
        {
            return a.laserOn == b.laserOn && a.lowlaserMode == b.lowlaserMode && a.cuvetteDetected == b.cuvetteDetected
                && a.cuvetteIsDisposable == b.cuvetteIsDisposable && a.laserPower.Equals(b.laserPower)
                && EqualsInputFields(a, b, (x, y) => x.Equals(y));
        }

        private static bool EqualsInputFields(Input a, Input b, Func<double, double, bool> eq)
        {
            return eq(a.forwardMonitor, b.forwardMonitor) && eq(a.acfBaseline, b.acfBaseline)
                && eq(a.acfAmplitude, b.acfAmplitude) && eq(a.countRate, b.countRate)
                && eq(a.polydispersity, b.polydispersity) && eq(a.slsIntensity, b.slsIntensity)
                && eq(a.sosError, b.sosError) && eq(a.forwardMonitorPALS, b.forwardMonitorPALS) && eq(a.rh, b.rh)
                && eq(a.normCountRate, b.normCountRate) && a.measType == b.measType
                && a.allAcqsMarked == b.allAcqsMarked && a.numAcqs == b.numAcqs && a.numPalsReadings == b.numPalsReadings
                && a.completeMeasurement == b.completeMeasurement && a.manuallyCanceled == b.manuallyCanceled
                && a.mwsNegative == b.mwsNegative && a.slsIntensityFluctuationsPtr == b.slsIntensityFluctuationsPtr
                && a.numSlsIntensityFluctuations == b.numSlsIntensityFluctuations && eq(a.bimodalSosError, b.bimodalSosError)
                && a.calibrationConstant == b.calibrationConstant && a.solventOffset == b.solventOffset
                && a.haveTurbidityCalibration == b.haveTurbidityCalibration && a.normSlsIntensityOk == b.normSlsIntensityOk
                && a.attenuationFailed == b.attenuationFailed && a.elsNumUnmarkedReadings == b.elsNumUnmarkedReadings
                && eq(a.elsAvgShift, b.elsAvgShift) && eq(a.elsAvgAmplitude, b.elsAvgAmplitude)
                && eq(a.elsMeasuredVoltage, b.elsMeasuredVoltage) && a.cuvetteId == b.cuvetteId
                && eq(a.conductivity, b.conductivity) && eq(a.lowConductivityThreshold, b.lowConductivityThreshold)
                && a.isConstCurrentEField == b.isConstCurrentEField && eq(a.elsAvgWidth, b.elsAvgWidth)
                && a.zetaModel == b.zetaModel && a.elsDetectorSaturated == b.elsDetectorSaturated;
        }
    }

    public static partial class Rules
    {
        /// <summary>
        /// IntensityFluctuationTooHigh: one of the numSlsIntensityFluctuations values at
        /// slsIntensityFluctuationsPtr is above intensityFluctuationTooHighThreshold. No values
        /// (a zero pointer or a count of 0 or less) never fires.
        /// </summary>
        internal static bool checkForAdditionalViolation(Configuration.configuration config, Input input, Unit unitVar)
        {
            if (input.slsIntensityFluctuationsPtr == IntPtr.Zero || input.numSlsIntensityFluctuations <= 0)
            {
                return false;
            }
            double[] fluctuations = new double[input.numSlsIntensityFluctuations];
            Marshal.Copy(input.slsIntensityFluctuationsPtr, fluctuations, 0, fluctuations.Length);
            return Array.Exists(fluctuations, f => f > config.intensityFluctuationTooHighThreshold);
        }
    }

    public static partial class Main
    {
        internal static partial class Filters
        {
            /// <summary>
            /// The filter chain applied to the broken rules, in the order the filters are declared:
            /// incomplete measurement, all acquisitions marked, no particles, ELS, then sorting.
            /// </summary>
            internal static FSharpFunc<Violation[], Violation[]> filterViolations(Input input)
            {
                return FuncConvert.FromFunc<Violation[], Violation[]>(violations =>
                    sortViolations(elsFilter(input, noParticlesDetectedFilter(allAcqsMarkedFilter(checkIncompleteMeasurement(input, violations))))));
            }
        }
    }
}
