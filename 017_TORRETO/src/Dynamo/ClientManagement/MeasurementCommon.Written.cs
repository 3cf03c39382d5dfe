using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ElsReading = TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// Written for the build: the averaged ELS spectra translateElsAveragedResults reads
    /// (ElsAveragedData, averageElsData) were missing. The positive and negative spectra of the
    /// readings are summed bin by bin (accumulateAverages) and divided by the number of readings;
    /// the frequencies are the data's start + i * increment.
    /// </summary>
    public static partial class MeasurementCommon
    {
        [Serializable]
        internal sealed class ElsAveragedData
        {
            internal ElsAveragedData(double[] freqs, double[] avgPos, double[] avgNeg)
            {
                this.freqs = freqs;
                this.avgPos = avgPos;
                this.avgNeg = avgNeg;
            }

            internal double[] freqs { get; }
            internal double[] avgPos { get; }
            internal double[] avgNeg { get; }
        }

        /// <summary>Argument order of translateSlsParamsToMolarMassParameters; the record's is (constants, rgModel, A2, C, dn/dc).</summary>
        internal static TORRETO.DynamoCore.Common.UserParameters.MolarMassParameters createMolarMassParameters(int rgModel, double dndc, double a2, double c, TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants constants) =>
            new TORRETO.DynamoCore.Common.UserParameters.MolarMassParameters(constants, rgModel, a2, c, dndc);

        internal static FSharpOption<ElsAveragedData> averageElsData(TORRETO.DynamoCore.Common.Measurements.ElsData data)
        {
            FSharpList<ElsReading> readings = data.readings;
            if (readings.IsEmpty)
                return null;
            var avgPos = new double[readings.Head.posData.Length];
            var avgNeg = new double[readings.Head.negData.Length];
            double readingCount = readings.Length;
            var frequencies = data.frequencies;
            var freqs = Enumerable.Range(0, frequencies.number).Select(i => frequencies.start + i * frequencies.increment).ToArray();
            var done =
                OptionModule.Bind(FSharpFunc<Unit, FSharpOption<Unit>>.FromConverter(_ =>
                    OptionModule.Bind(FSharpFunc<Unit, FSharpOption<Unit>>.FromConverter(__ =>
                            avgNegativeFrequencies(avgNeg, readingCount, Enumerable.Range(0, avgNeg.Length).GetEnumerator())),
                        avgPositiveFrequencies(avgPos, readingCount, Enumerable.Range(0, avgPos.Length).GetEnumerator()))),
                    accumulateAverages(avgPos, avgNeg, ((IEnumerable<ElsReading>)readings).GetEnumerator()));
            return done != null ? FSharpOption<ElsAveragedData>.Some(new ElsAveragedData(freqs, avgPos, avgNeg)) : null;
        }

        // The measurement-level values translateMeasurements shows: the means over the
        // measurement's DLS acquisitions (013's Measurement has them per acquisition only).
        // No acquisitions give an empty ACF and NaN.

        /// <summary>Element-wise mean of the acquisitions' ACFs (as long as the shortest one).</summary>
        internal static double[] measurementAcf(TORRETO.DynamoCore.Common.Measurements.Measurement meas)
        {
            var acfs = meas.acqs.Select(a => a.Acf).ToArray();
            if (acfs.Length == 0) return Array.Empty<double>();
            int n = acfs.Min(a => a.Length);
            return Enumerable.Range(0, n).Select(i => acfs.Average(a => a[i])).ToArray();
        }

        internal static double measurementTemperature(TORRETO.DynamoCore.Common.Measurements.Measurement meas) =>
            meas.acqs.IsEmpty ? double.NaN : meas.acqs.Average(a => a.Temperature);

        internal static double measurementDlsIntensity(TORRETO.DynamoCore.Common.Measurements.Measurement meas) =>
            meas.acqs.IsEmpty ? double.NaN : meas.acqs.Average(a => a.DlsIntensity);
    }
}
