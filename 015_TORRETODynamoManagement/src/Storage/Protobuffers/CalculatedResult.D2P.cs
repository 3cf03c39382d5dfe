/*
 * Converts F# measurement results into protocol buffer messages for storage. Each F# Result input
 * becomes a message whose ResultType records the outcome. On Ok the fields are copied, with
 * unit-carrying values passed through stripUnits. On Error only ErrorMessage is set. Larger
 * messages are built from smaller ones: regularization results reuse makePeakValue, peak values
 * reuse makeParticleConcentrationResult, and ELS data-and-results hands electrode, field-mode and
 * raw ELS data to Reading.D2P and its results to makeElsResults. Optional F# fields are written
 * only when present; otherwise the message field keeps its default.
 */
using System.Collections.Generic;
using System.Linq;
using TORRETO.Dynamo.ProtocolBuffers;
using PB = TORRETO.Dynamo.ProtocolBuffers;
using R = TORRETO.Dynamo.ProtocolBuffers.CalculatedResult;
using D = TORRETO.DynamoCore.Common.Measurements;
using TORRETO.FsUtilities;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    public static partial class CalculatedResult
    {
        public static partial class D2P
        {
            /// <summary>
            /// Ok yields an OkResult message holding all seven cumulant values. Error yields an
            /// ErrorResult message carrying only the error text, so the numeric fields stay at
            /// their defaults and ResultType must be checked before they are read.
            /// </summary>
            public static R.CumulantsResult makeCumulantsResult(
                FSharpResult<D.CumulantsResults, string> cumulants)
            {
                if (cumulants.IsOk)
                {
                    var c = cumulants.ResultValue;
                    return new R.CumulantsResult
                    {
                        ResultType = PB.Common.ResultType.OkResult,
                        DecayTime = c.decayTime.stripUnits(),
                        PercentPolyD = c.percentPolyD.stripUnits(),
                        Radius = c.radius.stripUnits(),
                        DiffCoeff = c.diffCoeff.stripUnits(),
                        Baseline = c.baseline,
                        Amplitude = c.amplitude,
                        SosError = c.sosError.stripUnits()
                    };
                }
                // Reached only when the Result is an Error, so ErrorValue is the failure text
                // rather than a missing value.
                return new R.CumulantsResult
                {
                    ResultType = PB.Common.ResultType.ErrorResult,
                    ErrorMessage = cumulants.ErrorValue
                };
            }

            /// <summary>
            /// Uses the same Ok/Error split as makeCumulantsResult for a single concentration
            /// value; Pc is set only on success.
            /// </summary>
            public static R.ParticleConcentrationResult
                        makeParticleConcentrationResult(
                            FSharpResult<double, string> pc)
            {
                if (pc.IsOk)
                {
                    return new R.ParticleConcentrationResult
                    {
                        ResultType = PB.Common.ResultType.OkResult,
                        Pc = pc.ResultValue.stripUnits()
                    };
                }
                return new R.ParticleConcentrationResult
                {
                    ResultType = PB.Common.ResultType.ErrorResult,
                    ErrorMessage = pc.ErrorValue
                };
            }

            /// <summary>
            /// Copies every peak field, passing the unit values through stripUnits. The raw-data
            /// index and point count are copied as they are, so they still refer to positions in
            /// the raw data series.
            /// </summary>
            public static R.PeakValue makePeakValue(D.PeakValue peak)
            {
                var peakValue = new R.PeakValue
                {
                    PctIntensity = peak.pctIntensity.stripUnits(),
                    PctMass = peak.pctMass.stripUnits(),
                    PctNumber = peak.pctNumber.stripUnits(),
                    DecayTime = peak.decayTime.stripUnits(),
                    Radius = peak.radius.stripUnits(),
                    FirstRawDataIndex = peak.firstRawDataIndex,
                    NumRawDataPoints = peak.numRawDataPoints,
                    PctPolyDisp = peak.pctPolyDisp.stripUnits()
                };
                // An F# None option is represented as null, so this type test fails for None and
                // ParticleConcentration stays unset. For Some, the inner Result is converted and
                // keeps its own Ok or Error status.
                if (peak.particleConcentration is FSharpOption<FSharpResult<double, string>> p)
                {
                    peakValue.ParticleConcentration = makeParticleConcentrationResult(p.Value);
                }
                return peakValue;
            }

            /// <summary>
            /// On success, fills all five repeated fields from the F# record. On failure it returns
            /// only the error text, with every list left empty.
            /// </summary>
            public static R.RegularizationResults makeRegularizationResults(
                            FSharpResult<D.RegularizationResults, string> regularizationResult)
            {
                if (regularizationResult.IsOk)
                {
                    var r = regularizationResult.ResultValue;
                    var results = new R.RegularizationResults
                    {
                        ResultType = PB.Common.ResultType.OkResult,
                    };
                    // Each list is converted element by element and appended in source order. An
                    // input with three intensity peaks therefore yields three IntensityPeaks
                    // entries at indexes 0 to 2, matching the originals. An empty list leaves its
                    // repeated field empty.
                    results.RawResults.AddRange(
                                    r.rawResults.Select(x => makeRawResultDataPoint(x)));
                    results.IntensityPeaks.AddRange(
                                    r.intensityPeaks.Select(x => makePeakValue(x)));
                    results.MassPeaks.AddRange(
                                    r.massPeaks.Select(x => makePeakValue(x)));
                    results.NumberPeaks.AddRange(
                                    r.numberPeaks.Select(x => makePeakValue(x)));
                    // Fit values are plain unit values, so they are stripped directly rather than
                    // wrapped in a message.
                    results.FitValues.AddRange(
                                    r.fitValues.Select(x => x.stripUnits()));
                    return results;
                }
                return new R.RegularizationResults
                {
                    ResultType = PB.Common.ResultType.ErrorResult,
                    ErrorMessage = regularizationResult.ErrorValue
                };
            }

			/// <summary>
			/// The zeta potential model union is mapped case by case, and any case other than
			/// Smoluchowski, Huckel or Henry falls back to Smoluchowski. Shift, width and amplitude
			/// are copied without unit conversion.
			/// </summary>
			public static R.ElsResults makeElsResults(
                                FSharpResult<D.ElsResults,string> elsResults)
            {
                if (elsResults.IsOk)
                {
                    var e = elsResults.ResultValue;
                    var results = new R.ElsResults
                    {
                        ResultType = PB.Common.ResultType.OkResult,
                        Mobility = e.mobility.stripUnits(),
                        ZetaPotential = e.zetaPotential.stripUnits(),
                        ZetaPotentialModel =
                                    e.zetaPotentialModel.IsSmoluchowski
                                        ? PB.Parameters.ZetaPotentialModel.Smoluchowski :
                                    e.zetaPotentialModel.IsHuckel
                                        ? PB.Parameters.ZetaPotentialModel.Huckel :
                                    e.zetaPotentialModel.IsHenry
                                        ? PB.Parameters.ZetaPotentialModel.Henry
                                        : PB.Parameters.ZetaPotentialModel.Smoluchowski,
                        Shift = e.shift,
                        Width = e.width,
                        Amplitude = e.amplitude,
                        ElectricFieldStrength = e.eFieldStrength.stripUnits()
                    };
                    // Repeated fields cannot be assigned in an object initializer, so the two
                    // series are appended after construction, keeping their order and length.
                    results.DopplerShift.AddRange(e.dopplerShift.Select(x => x.stripUnits()));
                    results.MobilityGraphData.AddRange(e.mobilityGraphData.Select(x => x.stripUnits()));
                    return results;
                }
                return new R.ElsResults
                {
                    ResultType = PB.Common.ResultType.ErrorResult,
                    ErrorMessage = elsResults.ErrorValue
                };
            }

			/// <summary>
			/// Conductivity, centre frequency, saturation flag and electrode info are always
			/// written. The field mode and the radius and mobility ELS data are optional and are
			/// written only when Some, each converted through Reading.D2P.
			/// </summary>
			public static R.ElsDataAndResults makeElsDataAndResults(
                                        D.ElsDataAndResults elsDataAndResults)
            {
                var results = new R.ElsDataAndResults
                {
                    Conductivity = elsDataAndResults.conductivity.stripUnits(),
                    CenterFrequency = elsDataAndResults.centerFrequency.stripUnits(),
                    ElsDetectorIsSaturated = elsDataAndResults.elsDetectorIsSaturated,
                    ElectrodeInfo = Reading.D2P.makeElectrodeInfo(elsDataAndResults.electrodeInfo)
                };
                // As with other F# options, None arrives as null and fails the type test, so the
                // message field keeps its default.
                if (elsDataAndResults.eFieldMode is FSharpOption<D.ElsEFieldMode> eFieldMode)
                {
                    results.EFieldMode = Reading.D2P.makeEFieldMode(eFieldMode.Value);
                }
                if (elsDataAndResults.radiusData is FSharpOption<D.ElsData> radiusData)
                {
                    results.RadiusData = Reading.D2P.makeElsData(radiusData.Value);
                }
                if (elsDataAndResults.mobilityData is FSharpOption<D.ElsData> mobilityData)
                {
                    results.MobilityData = Reading.D2P.makeElsData(mobilityData.Value);
                }
                // The nested results keep their own Ok/Error status, so a failed calculation still
                // stores the surrounding measurement data.
                results.Results = makeElsResults(elsDataAndResults.results);
                return results;
            }

            /// <summary>
            /// Builds the averaged ELS message from three scalars and three spectra. Each spectrum
            /// is converted per element and keeps its order, and the output matches the P2D member
            /// of the same name.
            /// </summary>
            public static R.ElsAveragedResults makeElsAveragedResults(D.ElsAveragedResults elsAveragedResults)
            {
                var imports = new R.ElsAveragedResults
                {
                    Conductivity = elsAveragedResults.conductivity.stripUnits(),
                    CentralFrequency = elsAveragedResults.centralFrequency.stripUnits(),
                    MeasuredVoltage = elsAveragedResults.measuredVoltage.stripUnits()
                };
                imports.PositiveSpectrum.AddRange(elsAveragedResults.positiveSpectrum.Select(x => x.stripUnits()));
                imports.NegativeSpectrum.AddRange(elsAveragedResults.negativeSpectrum.Select(x => x.stripUnits()));
                imports.ElsFrequencies.AddRange(elsAveragedResults.elsFrequencies.Select(x => x.stripUnits()));
                return imports;
            }
        }
    }
}
