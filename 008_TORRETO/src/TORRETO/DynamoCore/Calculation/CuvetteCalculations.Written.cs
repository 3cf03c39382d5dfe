// Written for the build: members of CuvetteCalculations that the part's files call and no file
// holds, written from their callers.
using System;
using System.Linq;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Calculation
{
    public static partial class CuvetteCalculations
    {
        internal static partial class Private
        {
            /// <summary>
            /// Drops the readings further from the median than despikingLevel robust standard
            /// deviations (1.4826 times the median absolute deviation). A level of 0 or less, or
            /// data with no spread, keeps every reading.
            /// </summary>
            internal static double[] despikeData(double despikingLevel, double[] data)
            {
                if (!(despikingLevel > 0.0) || data.Length == 0)
                    return data;
                double median = medianOf(data);
                double sigma = 1.4826 * medianOf(data.Select(x => Math.Abs(x - median)).ToArray());
                if (!(sigma > 0.0))
                    return data;
                return data.Where(x => Math.Abs(x - median) <= despikingLevel * sigma).ToArray();
            }

            internal static double medianOf(double[] data)
            {
                double[] sorted = data.OrderBy(x => x).ToArray();
                int mid = sorted.Length / 2;
                return sorted.Length % 2 == 1 ? sorted[mid] : (sorted[mid - 1] + sorted[mid]) / 2.0;
            }

            /// <summary>
            /// Rayleigh ratio of toluene (1/cm) at the laser wavelength in nm: 1.3522e-5 at 633 nm,
            /// scaling as lambda^-4.17. Wavelengths outside 400 to 1100 nm are outside the limit.
            /// </summary>
            internal static FSharpResult<double, CalculationTypes.CalculationError> getTolueneConst(double wavelength)
            {
                if (!(wavelength >= 400.0 && wavelength <= 1100.0))
                    return FSharpResult<double, CalculationTypes.CalculationError>.NewError(CalculationTypes.CalculationError.OutOfTolueneLimit);
                return FSharpResult<double, CalculationTypes.CalculationError>.NewOk(1.3522e-5 * Math.Pow(633.0 / wavelength, 4.17));
            }
        }
    }
}
