/*
 * Translates measurement results from the core measurement types into the shared gateway types,
 * and builds back-end SLS and ELS parameter records from user parameters according to the chosen
 * workflow. translateMeasurements maps each measurement through the cumulants, regularization, ELS
 * and averaged-ELS translators, and the regularization translator in turn calls the peak and
 * raw-result translators; DataQualityCalculation does the same for data-quality lists. In the
 * result translators an F# None (held as null) stays None, and an Error keeps its message while
 * only the Ok type changes. The accumulate and average helpers change arrays supplied by the
 * caller in place, looping with the option computation expression's While. Their bodies always
 * return Some, so each loop runs to the end of its enumerator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DataQuality.Types;
using TORRETO.DynamoCore.Common;
using Severity = TORRETO.DataQuality.Types.Severity;
using static TORRETO.DynamoCore.Common.UserParameters;
using TORRETO.DynamoCore.Instrument;
using static TORRETO.DynamoCore.Instrument.Data.Readings;
using static TORRETO.DynamoCore.Instrument.InstrumentConstants;
using static TORRETO.FablePoc.WebGateway.Shared;
using Workflow = TORRETO.FablePoc.WebGateway.Shared.Workflow;
using WavelengthClass = TORRETO.FablePoc.WebGateway.Shared.WavelengthClass;
using ElsReading = TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading;
using TORRETO.FsUtilities;

namespace TORRETO.Dynamo.ClientManagement
{
    public static partial class MeasurementCommon
    {
        /// <summary>
        /// Passes the radius, diffusion coefficient and percent polydispersity each through
        /// Common.convWithInfHandling and wraps them in the shared CumulantsResults.
        /// </summary>
        public static FSharpResult<CumulantsResults, string> translateCumulants(
            FSharpResult<TORRETO.DynamoCore.Common.Measurements.CumulantsResults, string> cumulants)
        {
            // The error is rebuilt rather than returned as is because the two Result types differ
            // in their Ok type; the message string is carried over unchanged.
            if (cumulants.IsError) return FSharpResult<CumulantsResults, string>.NewError(cumulants.ErrorValue);
            var result = cumulants.ResultValue;

            return FSharpResult<CumulantsResults, string>.NewOk(
                new CumulantsResults(
                    Common.convWithInfHandling(result.radius),
                    Common.convWithInfHandling(result.diffCoeff),
                    Common.convWithInfHandling(result.percentPolyD)
                ));
        }

        /// <summary>
        /// Result is three-layered: None when the measurement has no ELS data, Some(Error) when the
        /// ELS calculation failed with its message kept, or Some(Ok) with converted values and
        /// graph bounds.
        /// </summary>
        public static FSharpOption<FSharpResult<ElsResults, string>> translateElsResults(
            FSharpOption<TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults> els)
        {
            // F# represents None as null, so a null option means no ELS data and the method
            // returns None.
            if (els == null) return null;
            var wts = els.Value;
            var unconvertedElsResults = wts.results;
            FSharpResult<ElsResults, string> translatedResults;
            if (unconvertedElsResults.IsError)
            {
                translatedResults =
                    FSharpResult<ElsResults, string>.NewError(unconvertedElsResults.ErrorValue);
            }
            else
            {
                var eles = unconvertedElsResults.ResultValue;
                var mobility = Common.convWithInfHandling(eles.mobility);
                var zetaPotential = Common.convWithInfHandling(eles.zetaPotential);
                // The zeta-potential model is mapped to its front-end form by ParametersHandlers,
                // while dopplerShift and mobilityGraphData are passed on without conversion.
                var zetaPotentialModel =
                    ParametersHandlers.translateZetaPotentialModelToFrontEnd(eles.zetaPotentialModel);
                var dopplerShift = eles.dopplerShift;
                var mobilityGraphData = eles.mobilityGraphData;
                // The lower plot bound starts five widths below the shift. For shift 2 and width 3
                // this gives 2 - 15 = -13; adding |-13| % 5 = 3 gives -10, so a negative bound
                // moves toward zero to a multiple of 5.
                var graphMinPlotPt = eles.shift - eles.width * 5;
                graphMinPlotPt = graphMinPlotPt + Math.Abs(graphMinPlotPt) % 5;
                // The upper bound starts five widths above the shift and has its remainder modulo
                // 5 removed. For shift 2 and width 3 this gives 17 - 17 % 5 = 15. Because C# %
                // keeps the sign of the dividend, -7 becomes -7 - (-2) = -5, so this bound also
                // truncates toward zero.
                var graphMaxPlotPt = eles.shift + eles.width * 5;
                graphMaxPlotPt = graphMaxPlotPt - graphMaxPlotPt % 5;

                // The raw shift is passed last, next to the two rounded plot bounds that were
                // derived from it.
                translatedResults = FSharpResult<ElsResults, string>.NewOk(
                    new ElsResults(
                        mobility,
                        zetaPotential,
                        zetaPotentialModel,
                        dopplerShift,
                        mobilityGraphData,
                        graphMinPlotPt,
                        graphMaxPlotPt,
                        eles.shift
                    ));
            }

            // An ELS error is still wrapped in Some here, so callers can tell a failed ELS
            // calculation apart from a measurement that had no ELS data.
            return FSharpOption<FSharpResult<ElsResults, string>>.Some(translatedResults);
        }

        /// <summary>
        /// Adds one value into bin i of the positive sum array. It returns Some so the enclosing
        /// While loop keeps going. An index past the end of avgPos throws IndexOutOfRangeException.
        /// </summary>
        internal static FSharpOption<Unit> accumulateAveragePos(
            double[] avgPos, int i, double v)
        {
            avgPos[i] += v;
            return FSharpOption<Unit>.Some(null);
        }

        /// <summary>
        /// Drains an enumerator of (index, value) pairs into avgPos, calling the enumerator's
        /// MoveNext as the loop guard. Since the body never returns None, the result is Some once
        /// the enumerator is exhausted.
        /// </summary>
        internal static FSharpOption<Unit> accumulateAveragesPos(
            double[] avgPos,
            IEnumerator<Tuple<int, double>> enum1) =>
            FsToolkit.ErrorHandling.OptionCE.option.While(
                FSharpFunc<Unit, bool>.FromConverter(unitVar => enum1.MoveNext()),
                FSharpFunc<Unit, FSharpOption<Unit>>.FromConverter(unitVar =>
                    accumulateAveragePos(avgPos, enum1.Current.Item1, enum1.Current.Item2)));

        /// <summary>
        /// Same in-place addition as the positive case, applied to the negative sum array.
        /// </summary>
        internal static FSharpOption<Unit> accumulateAverageNeg(
            double[] avgNeg, int i, double v)
        {
            avgNeg[i] += v;
            return FSharpOption<Unit>.Some(null);
        }

        /// <summary>
        /// Same loop as the positive version, filling avgNeg from (index, value) pairs.
        /// </summary>
        internal static FSharpOption<Unit> accumulateAveragesNeg(
            double[] avgNeg,
            IEnumerator<Tuple<int, double>> enum1) =>
            FsToolkit.ErrorHandling.OptionCE.option.While(
                FSharpFunc<Unit, bool>.FromConverter(unitVar => enum1.MoveNext()),
                FSharpFunc<Unit, FSharpOption<Unit>>.FromConverter(unitVar =>
                    accumulateAverageNeg(avgNeg, enum1.Current.Item1, enum1.Current.Item2)));

        /// <summary>
        /// Walks every ElsReading and adds its posData and negData element by element into avgPos
        /// and avgNeg, so that afterwards bin i holds the sum over all readings. Both arrays must
        /// be at least as long as the longest data series of any reading.
        /// </summary>
        internal static FSharpOption<Unit> accumulateAverages(
            double[] avgPos, double[] avgNeg,
            IEnumerator<ElsReading> enum1) =>
            FsToolkit.ErrorHandling.OptionCE.option.While(
                FSharpFunc<Unit, bool>.FromConverter(unitVar => enum1.MoveNext()),
                FSharpFunc<Unit, FSharpOption<Unit>>.FromConverter(unitVar =>
                {
                    var reading = enum1.Current;
                    // SeqModule.Indexed pairs each value with its zero-based position.
                    // OptionModule.Bind runs the negative accumulation only after the positive one
                    // has returned Some, so for each reading posData is summed first.
                    return OptionModule.Bind(FSharpFunc<Unit, FSharpOption<Unit>>.FromConverter(_ => accumulateAveragesNeg(avgNeg, SeqModule.Indexed(reading.negData).GetEnumerator())),
                        accumulateAveragesPos(avgPos, SeqModule.Indexed(reading.posData).GetEnumerator()));
                }));

        /// <summary>
        /// Turns the summed bin i into an average in place. It is meant to run after
        /// accumulateAverages has finished summing.
        /// </summary>
        internal static FSharpOption<Unit> avgPositiveFrequency(
            double[] avgPos, double readingCount, int i)
        {
            avgPos[i] /= readingCount;
            return FSharpOption<Unit>.Some(null);
        }

        /// <summary>
        /// Divides each listed bin by readingCount to turn the sums into averages. A readingCount of
        /// zero makes the bins infinite, or NaN for a zero sum, instead of throwing.
        /// </summary>
        internal static FSharpOption<Unit> avgPositiveFrequencies(
            double[] avgPos, double readingCount,
            IEnumerator<int> enum1) =>
            FsToolkit.ErrorHandling.OptionCE.option.While(
                FSharpFunc<Unit, bool>.FromConverter(unitVar => enum1.MoveNext()),
                FSharpFunc<Unit, FSharpOption<Unit>>.FromConverter(unitVar =>
                    avgPositiveFrequency(avgPos, readingCount, enum1.Current)));

        /// <summary>
        /// Negative counterpart of avgPositiveFrequency. Dividing by a zero readingCount gives
        /// infinity or NaN rather than throwing.
        /// </summary>
        internal static FSharpOption<Unit> avgNegativeFrequency(
            double[] avgNeg, double readingCount, int i)
        {
            avgNeg[i] /= readingCount;
            return FSharpOption<Unit>.Some(null);
        }

        /// <summary>
        /// Runs avgNegativeFrequency over every index the enumerator yields. Bins whose index is
        /// not listed keep their summed value.
        /// </summary>
        internal static FSharpOption<Unit> avgNegativeFrequencies(
            double[] avgNeg, double readingCount,
            IEnumerator<int> enum1) =>
            FsToolkit.ErrorHandling.OptionCE.option.While(
                FSharpFunc<Unit, bool>.FromConverter(unitVar => enum1.MoveNext()),
                FSharpFunc<Unit, FSharpOption<Unit>>.FromConverter(unitVar =>
                    avgNegativeFrequency(avgNeg, readingCount, enum1.Current)));

        /// <summary>
        /// Builds the averaged ELS view of a measurement. When the option is Some the result is
        /// always Ok, because no error path exists here. The Unit parameter is not read.
        /// </summary>
        internal static FSharpOption<FSharpResult<ElsAveragedResults, string>> translateElsAveragedResults(
            FSharpOption<TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults> option, Unit unitVar)
        {
            // A measurement without ELS data (DLS only) has no averaged ELS results.
            if (option == null) return null;
            var els = option.Value;
            var mobDataOpt = els.mobilityData;
            // averageElsData runs only when mobility data is present. A missing input, or a None
            // from averageElsData, both fall back to three empty arrays, which yields empty
            // frequency and average arrays rather than None.
            var averagedDataOpt = mobDataOpt != null ? averageElsData(mobDataOpt.Value) : null;
            var mobilityData =
                averagedDataOpt != null
                    ? averagedDataOpt.Value
                    : new ElsAveragedData(new double[] { }, new double[] { }, new double[] { });

            var conductivity = Common.convWithInfHandling(els.conductivity);
            // Frequencies are converted with the same infinity handling as the scalar values,
            // whereas the positive and negative averages are passed through
            // MeasurementUnits.addUnits. Array order and length are kept.
            var freqs = mobilityData.freqs.Select(d => Common.convWithInfHandling(d)).ToArray();
            var avgPos = mobilityData.avgPos.Select(d => MeasurementUnits.addUnits(d)).ToArray();
            var avgNeg = mobilityData.avgNeg.Select(d => MeasurementUnits.addUnits(d)).ToArray();

            // Conductivity and center frequency come from the ELS record itself, not from the
            // averaged mobility data, so they are present even when the arrays are empty.
            return FSharpOption<FSharpResult<ElsAveragedResults, string>>.Some(
                FSharpResult<ElsAveragedResults, string>.NewOk(
                    new ElsAveragedResults(conductivity, avgPos, avgNeg, freqs,
                        Common.convWithInfHandling(els.centerFrequency))
                ));
        }

        /// <summary>
        /// Converts each peak field by field into a new array of the same length and order. A null
        /// array throws ArgumentNullException, and an empty one gives an empty result.
        /// </summary>
        public static PeakValue[] translatePeaks(TORRETO.DynamoCore.Common.Measurements.PeakValue[] peaks)
        {
            if (peaks == null) throw new ArgumentNullException(nameof(peaks));
            PeakValue[] resultPeaks = new PeakValue[peaks.Length];
            for (var i = 0; i < resultPeaks.Length; i++)
            {
                var peak = peaks[i];
                // The percentages, decay time, radius and polydispersity pass through
                // convWithInfHandling. firstRawDataIndex and numRawDataPoints are copied
                // unchanged, so they still index into the raw results that translateRawResults
                // produces in the same order.
                resultPeaks[i] = new PeakValue(
                    Common.convWithInfHandling(peak.pctIntensity),
                    Common.convWithInfHandling(peak.pctMass),
                    Common.convWithInfHandling(peak.pctNumber),
                    Common.convWithInfHandling(peak.decayTime),
                    Common.convWithInfHandling(peak.radius),
                    peak.firstRawDataIndex,
                    peak.numRawDataPoints,
                    Common.convWithInfHandling(peak.pctPolyDisp)
                );
            }

            return resultPeaks;
        }

        /// <summary>
        /// Converts each raw data point the same way as translatePeaks, keeping order and length. A
        /// null array throws rather than returning an Error.
        /// </summary>
        public static RawResultDataPoint[] translateRawResults(TORRETO.DynamoCore.Common.Measurements.RawResultDataPoint[] rawResults)
        {
            if (rawResults == null) throw new ArgumentNullException(nameof(rawResults));
            RawResultDataPoint[] events = new RawResultDataPoint[rawResults.Length];
            for (var i = 0; i < events.Length; i++)
            {
                var trace = rawResults[i];
                events[i] = new RawResultDataPoint(
                    Common.convWithInfHandling(trace.pctIntensity),
                    Common.convWithInfHandling(trace.pctMass),
                    Common.convWithInfHandling(trace.pctNumber),
                    Common.convWithInfHandling(trace.decayTime),
                    Common.convWithInfHandling(trace.radius)
                );
            }

            return events;
        }

        /// <summary>
        /// Re-wraps an Error with its message. For Ok it translates the raw results and the
        /// intensity, mass and number peak lists. Because the helpers throw on a null array, a null
        /// inside an Ok value surfaces as an exception, not as an Error.
        /// </summary>
        public static FSharpResult<RegularizationResults, string> translateRegularization(
            FSharpResult<TORRETO.DynamoCore.Common.Measurements.RegularizationResults, string> regu)
        {
            if (regu.IsError) return FSharpResult<RegularizationResults, string>.NewError(regu.ErrorValue);
            var resu = regu.ResultValue;

            // fitValues is passed to the front-end record without conversion, unlike every other
            // field.
            return FSharpResult<RegularizationResults, string>.NewOk(
                new RegularizationResults(
                    translateRawResults(resu.rawResults),
                    translatePeaks(resu.intensityPeaks),
                    translatePeaks(resu.massPeaks),
                    translatePeaks(resu.numberPeaks),
                    resu.fitValues
                ));
        }

        /// <summary>
        /// Translates back-end measurement objects to front-end measurement objects by translating all of the TORRETO.DynamoCore.Common.Measurements
        ///   data points to TORRETO.FablePoc.WebGateway.Shared.Measurement data points.
        /// </summary>
        /// <returns>An F# list of shared Measurements with front-end compatible data points</returns>
        public static FSharpList<TORRETO.FablePoc.WebGateway.Shared.Measurement> translateMeasurements(
            FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement> measurements) =>
            ListModule.Map(
                FSharpFunc<TORRETO.DynamoCore.Common.Measurements.Measurement, TORRETO.FablePoc.WebGateway.Shared.Measurement>.FromConverter(meas =>
                {
                    // Applies convWithInfHandling to an optional Ok value: None stays None, Ok(x)
                    // becomes Ok of the converted x, and Error keeps its message.
                    FSharpOption<FSharpResult<double, string>> convOptionalResult(
                        FSharpOption<FSharpResult<double, string>> optionalResult)
                    {
                        if (optionalResult == null) return null;
                        var mmr = optionalResult.Value;
                        return FSharpOption<FSharpResult<double, string>>.Some(
                            mmr.IsOk
                                ? FSharpResult<double, string>.NewOk(Common.convWithInfHandling(mmr.ResultValue))
                                : FSharpResult<double, string>.NewError(mmr.ErrorValue));
                    }

                    // ACF data, temperature and DLS intensity come from helper functions of the
                    // readings module, applied to the whole measurement rather than read from
                    // fields.
                    var acfs = measurementAcf(meas);
                    var temperature = Common.convWithInfHandling(measurementTemperature(meas));
                    var cumulants = translateCumulants(meas.cumulants);
                    var regularization = translateRegularization(meas.regularization);
                    // Molar mass, particle concentration and turbidity are each first turned into
                    // an option of result by ToOptionResult, so all three share the same local
                    // converter.
                    var molarMass = convOptionalResult(meas.molarMass.ToOptionResult);
                    var particleConcentration = convOptionalResult(meas.particleConcentration.ToOptionResult);
                    var dlsIntensity = Common.convWithInfHandling(measurementDlsIntensity(meas));
                    var turbidity = convOptionalResult(meas.turbidity.ToOptionResult);
                    // The same meas.els feeds both ELS translators. A measurement without ELS
                    // therefore gets None for both, and a failed ELS result still yields Ok
                    // averaged results.
                    var els = MeasurementCommon.translateElsResults(meas.els);
                    var elsAveragedResults = translateElsAveragedResults(meas.els, null);
                    var plateCollectionInfo = meas.plateCollectionInfo;
                    FSharpOption<TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo> translatedPlateCollectionInfo;

                    // A null option means the measurement was not taken from a plate, and None is
                    // passed on.
                    if (plateCollectionInfo == null)
                    {
                        translatedPlateCollectionInfo = null;
                    }
                    else
                    {
                        var collectionInfo = plateCollectionInfo.Value;
                        var measId = collectionInfo.measId;
                        var measNum = collectionInfo.measNum;
                        var scanNum = collectionInfo.scanNum;
                        var well = collectionInfo.well;
                        // The well's row and column are copied into the shared Position type,
                        // while measId, measNum and scanNum are copied as is.
                        translatedPlateCollectionInfo = FSharpOption<TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo>.Some(
                            new TORRETO.FablePoc.WebGateway.Shared.PlateCollectionInfo
                            (measId, measNum, scanNum, new TORRETO.FablePoc.WebGateway.Shared.Position(well.row, well.col)));
                    }

                    return new TORRETO.FablePoc.WebGateway.Shared.Measurement(
                        acfs,
                        temperature,
                        dlsIntensity,
                        cumulants,
                        regularization,
                        molarMass,
                        particleConcentration,
                        turbidity,
                        els,
                        elsAveragedResults,
                        translatedPlateCollectionInfo);
                }),
                measurements);

        /// <summary>
        /// Groups the data-quality translation: the severity mapping and the per-measurement list
        /// conversion that uses it.
        /// </summary>
        public static class DataQualityCalculation
        {
            /// <summary>
            /// Caution and Error map to their shared equivalents, and any other severity value
            /// falls into the default arm and becomes Good.
            /// </summary>
            public static TORRETO.FablePoc.WebGateway.Shared.DataQualitySeverity translateDataQualitySeverity(Severity severity)
            {
                return severity switch
                {
                    Severity.Caution => TORRETO.FablePoc.WebGateway.Shared.DataQualitySeverity.Caution,
                    Severity.Error => TORRETO.FablePoc.WebGateway.Shared.DataQualitySeverity.Error,
                    _ => TORRETO.FablePoc.WebGateway.Shared.DataQualitySeverity.Good,
                };
            }

            /// <summary>
            /// Maps each data-quality entry to the shared type, translating the overall severity
            /// and every violation. Violation order is kept, and name and details are copied
            /// unchanged.
            /// </summary>
            public static FSharpList<TORRETO.FablePoc.WebGateway.Shared.DataQuality> translateDataQuality(FSharpList<TORRETO.DynamoCore.Common.Measurements.DataQuality> dataQuality) =>
                ListModule.Map(
                    FSharpFunc<TORRETO.DynamoCore.Common.Measurements.DataQuality, TORRETO.FablePoc.WebGateway.Shared.DataQuality>.FromConverter(dataQualityEntry =>
                    {
                        var translatedSeverity =
                            translateDataQualitySeverity(dataQualityEntry.severity);
                        var violationsList = dataQualityEntry.violations;
                        // A null violations array throws here, which aborts the whole list
                        // mapping. An empty array gives an entry with no violations.
                        if (violationsList == null) throw new ArgumentNullException(nameof(violationsList));
                        TORRETO.FablePoc.WebGateway.Shared.DataQualityViolation[] translatedViolationsList =
                            new TORRETO.FablePoc.WebGateway.Shared.DataQualityViolation[violationsList.Length];
                        for (var i = 0; i < translatedViolationsList.Length; i++)
                        {
                            var violation = violationsList[i];
                            translatedViolationsList[i] = new TORRETO.FablePoc.WebGateway.Shared.DataQualityViolation(
                                translateDataQualitySeverity(violation.severity),
                                    violation.name,
                                    violation.details
                                );
                        }
                        return new TORRETO.FablePoc.WebGateway.Shared.DataQuality(translatedSeverity, translatedViolationsList);
                    }),
                    dataQuality);
        }

        /// <summary>
        /// Checks in a fixed order: RG model present, RG model known, dn/dc, A2, concentration,
        /// then SLS constants. The first failed check returns its own message, and later checks are
        /// not reached.
        /// </summary>
        internal static FSharpResult<MolarMassParameters, string> translateSlsParamsToMolarMassParameters(
            FSharpOption<SlsConstants> slsConstants, SLSParameters slsParams)
        {
            var rgModelVal = FsToolkit.ErrorHandling.Result.requireSome("Missing RG model", slsParams.rgModel);
            if (rgModelVal.IsError) return FSharpResult<MolarMassParameters, string>.NewError(rgModelVal.ErrorValue);

            // rgModelNameToValue returns None for a name it does not recognise, which requireSome
            // turns into the unknown-model error.
            var rgModel = FsToolkit.ErrorHandling.Result.requireSome(
                $"Unknown RG model {slsParams.rgModel}",
                TORRETO.DynamoCore.Calculation.MolarMass.rgModelNameToValue(rgModelVal.ResultValue));
            if (rgModel.IsError) return FSharpResult<MolarMassParameters, string>.NewError(rgModel.ErrorValue);

            var dndc = FsToolkit.ErrorHandling.Result.requireSome("Missing dn/dc", slsParams.dndc);
            if (dndc.IsError) return FSharpResult<MolarMassParameters, string>.NewError(dndc.ErrorValue);

            var a2 = FsToolkit.ErrorHandling.Result.requireSome("Missing A2", slsParams.A2);
            if (a2.IsError) return FSharpResult<MolarMassParameters, string>.NewError(a2.ErrorValue);

            var conc = FsToolkit.ErrorHandling.Result.requireSome("Missing concentration", slsParams.C);
            if (conc.IsError) return FSharpResult<MolarMassParameters, string>.NewError(conc.ErrorValue);

            var constants = FsToolkit.ErrorHandling.Result.requireSome("Missing SLS constants", slsConstants);
            if (constants.IsError) return FSharpResult<MolarMassParameters, string>.NewError(constants.ErrorValue);

            // All five checked values are unwrapped only here, after every check has passed.
            return FSharpResult<MolarMassParameters, string>.NewOk(
                createMolarMassParameters(rgModel.ResultValue, dndc.ResultValue, a2.ResultValue, conc.ResultValue,
                    constants.ResultValue));
        }
        
        /// <summary>
        /// Needs only the particle material and the SLS constants. The material is checked first,
        /// so when both are missing the error names the material.
        /// </summary>
        internal static FSharpResult<ParticleConcParamaters, string> translateSlsParamsToParticleConcParameters(
            FSharpOption<SlsConstants> slsConstants, SLSParameters slsParams, WavelengthClass wavelengthClass)
        {
            var material = FsToolkit.ErrorHandling.Result.requireSome("Missing particle material", slsParams.material);
            if (material.IsError) return FSharpResult<ParticleConcParamaters, string>.NewError(material.ErrorValue);

            var constants = FsToolkit.ErrorHandling.Result.requireSome("Missing SLS constants", slsConstants);
            if (constants.IsError) return FSharpResult<ParticleConcParamaters, string>.NewError(constants.ErrorValue);

            var particleMaterial = material.ResultValue;
            // The refractive index, both its real and its imaginary part, is taken from the
            // material for the given wavelength class, so the same material can give different
            // parameters on different instruments.
            return FSharpResult<ParticleConcParamaters, string>.NewOk(new ParticleConcParamaters(
                constants.ResultValue,
                particleMaterial.Name,
                particleMaterial.RealRi(wavelengthClass), particleMaterial.ImaginaryRi(wavelengthClass)));
        }

        /// <summary>
        /// Chooses the SLS parameter form by workflow. The checks run in this order, and the first
        /// one that matches decides the result.
        /// </summary>
        public static FSharpResult<SlsParameters, string> translateSlsParams(
            FSharpOption<SlsConstants> slsConstants, WavelengthClass wavelengthClass,
            Workflow workflow, SLSParameters slsParams)
        {
            if (workflow.IsMolarMass)
            {
                var molarMassParameters = translateSlsParamsToMolarMassParameters(slsConstants, slsParams);
                return molarMassParameters.IsError
                    ? FSharpResult<SlsParameters, string>.NewError(molarMassParameters.ErrorValue)
                    : FSharpResult<SlsParameters, string>.NewOk(SlsParameters.NewMolarMass(molarMassParameters.ResultValue));
            }
            // Both the plain particle-concentration workflow and the combined ELS and
            // particle-concentration workflow build particle-concentration parameters.
            if (workflow.IsParticleConcentration || workflow.IsElsAndParticleConcentration)
            {
                var particleConcParameters = translateSlsParamsToParticleConcParameters(slsConstants, slsParams, wavelengthClass);
                return particleConcParameters.IsError
                    ? FSharpResult<SlsParameters, string>.NewError(particleConcParameters.ErrorValue)
                    : FSharpResult<SlsParameters, string>.NewOk(SlsParameters.NewParticleConcentration(particleConcParameters.ResultValue));
            }
            // Plate SLS builds both parameter sets and never fails: a set whose translation
            // returns Error becomes None and its message is dropped, so the result is Ok even when
            // both are missing.
            if (workflow.IsPlateSls)
            {
                var molarMassParameters = translateSlsParamsToMolarMassParameters(slsConstants, slsParams);
                var particleConcParameters = translateSlsParamsToParticleConcParameters(slsConstants, slsParams, wavelengthClass);
                return FSharpResult<SlsParameters, string>.NewOk(
                    SlsParameters.NewMolarMassAndParticleConcentration(
                        new MolarMassAndParticleConcParameters(
                            molarMassParameters.IsOk
                                ? FSharpOption<MolarMassParameters>.Some(molarMassParameters.ResultValue)
                                : null,
                            particleConcParameters.IsOk
                                ? FSharpOption<ParticleConcParamaters>.Some(particleConcParameters.ResultValue)
                                : null)));
            }

            // Any workflow not matched above carries no SLS parameters, and this is an Ok result,
            // not an error.
            return FSharpResult<SlsParameters, string>.NewOk(SlsParameters.NoSls);
        }

        /// <summary>
        /// Returns None unless the workflow is ELS or ELS with particle concentration; for those
        /// workflows every ELS parameter is translated.
        /// </summary>
        public static FSharpOption<ElsParameters> translateElsParams(Workflow workflow, ELSParameters elsParams)
        {
            if (!workflow.IsEls && !workflow.IsElsAndParticleConcentration)
                return null;

            // Multiplying by 1.0 yields a double whatever numeric type each field has. The
            // zeta-potential model and the adaptive field strength are mapped to their back-end
            // forms by ParametersHandlers.
            return FSharpOption<ElsParameters>.Some(
                new ElsParameters((ParametersHandlers.translateZetaPotentialModelToBackEnd(elsParams.zetaPotentialModel)),
                    elsParams.ionicStrength * 1.0,
                    elsParams.useRhFromDlsMeasurement,
                    elsParams.rH * 1.0,
                    elsParams.electricFieldFrequency * 1.0,
                    elsParams.elsCollectionPeriod * 1.0,
                    elsParams.adaptiveElsCollectionOn,
                    elsParams.adaptiveRelStdErrorThreshold * 1.0,
                    elsParams.adaptiveAbsStdErrorThreshold * 1.0,
                    ParametersHandlers.translateElsAdaptiveFieldStrengthToBackEnd(elsParams.adaptiveFieldStrength),
                    elsParams.maxElsCollectionPeriod * 1.0,
                    elsParams.nominalFieldStrength * 1.0)
            );
        }
    }
}
