/*
 * Turns paired lsData and lmData readings into a cuvette calibration constant or a solvent offset.
 * Both entry points divide each reading by its matching lmData value, despike the ratios, average
 * them and check the mean with validateValue. The steps are chained with F# Result binding, so the
 * first error becomes the result. The calibration path also looks up a toluene constant for the
 * wavelength and divides it by the mean.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Core;
using e.k.DynamoCore;
using TORRETO.Analysis;

namespace TORRETO.DynamoCore.Calculation
{
    public static partial class CuvetteCalculations
    {
        /// <summary>
        /// Example: a toluene constant of 2.0 and a despiked mean of 0.5 give 4.0. A mean of zero
        /// gives infinity or NaN, which validateValue rejects.
        /// </summary>
        internal static CalculationTypes.Cuvette.CalibrationResult calculateCuvetteCalibration(CalculationTypes.Cuvette.CalibrationInfo info)
        {
            return CalculationTypes.Cuvette.CalibrationResult.NewCalibrationConstant(
                ResultModule.Bind(
                    FSharpFunc<double[], FSharpResult<double, CalculationTypes.CalculationError>>.FromConverter(data =>
                    {
                        var despiked = Private.despikeData(info.despikingLevel, data);
                        // An empty despiked array gives 0/0 = NaN, which validateValue reports as
                        // InvalidValue.
                        var avgd = despiked.Sum() / despiked.Length;
                        return ResultModule.Bind(
                            FSharpFunc<double, FSharpResult<double, CalculationTypes.CalculationError>>.FromConverter(tolueneConst =>
                                Private.validateValue(tolueneConst / avgd)),
                            Private.getTolueneConst(info.wavelength));
                    }),
                    Private.normalizeData(info.lsData, info.lmData)));
        }

        /// <summary>
        /// Returns the despiked mean of the normalized ratios itself, with no toluene scaling.
        /// </summary>
        internal static CalculationTypes.Cuvette.CalibrationResult calculateSolventOffset(CalculationTypes.Cuvette.CalibrationInfo info)
        {
            return CalculationTypes.Cuvette.CalibrationResult.NewSolventOffset(
                ResultModule.Bind(
                    FSharpFunc<double[], FSharpResult<double, CalculationTypes.CalculationError>>.FromConverter(data =>
                    {
                        var despiked = Private.despikeData(info.despikingLevel, data);
                        return Private.validateValue(despiked.Sum() / despiked.Length);
                    }),
                    Private.normalizeData(info.lsData, info.lmData)));
        }

        internal static partial class Private
        {
            internal static FSharpResult<double[], CalculationTypes.CalculationError> normalizeData(double[] lsData, double[] lmData)
            {
                // The length check runs first, so one empty and one non-empty array give
                // SizeMismatch, not NoData.
                if (lsData.Length != lmData.Length)
                    return FSharpResult<double[], CalculationTypes.CalculationError>.NewError(CalculationTypes.CalculationError.SizeMismatch);
                if (lsData.Length == 0)
                    return FSharpResult<double[], CalculationTypes.CalculationError>.NewError(CalculationTypes.CalculationError.NoData);

                try
                {
                    // The lmData value must be strictly greater than zero. Zero, negative or NaN
                    // values throw here, and the catch below reports any exception as
                    // ZeroLaserMonitor.
                    var normalized = lsData
                        .Zip(lmData, (ls, lm) => lm > 0.0 ? ls / lm : throw new Exception("Zero laser monitor value"))
                        .ToArray();
                    return FSharpResult<double[], CalculationTypes.CalculationError>.NewOk(normalized);
                }
                catch (Exception)
                {
                    return FSharpResult<double[], CalculationTypes.CalculationError>.NewError(CalculationTypes.CalculationError.ZeroLaserMonitor);
                }
            }

            internal static FSharpResult<double, CalculationTypes.CalculationError> validateValue(double value)
            {
                // Infinities and NaN are rejected. Finite values, including zero and negatives,
                // pass unchanged.
                if (double.IsInfinity(value) || double.IsNegativeInfinity(value) || double.IsNaN(value))
                    return FSharpResult<double, CalculationTypes.CalculationError>.NewError(CalculationTypes.CalculationError.InvalidValue);
                return FSharpResult<double, CalculationTypes.CalculationError>.NewOk(value);
            }
        }
    }
}
