/*
 * Turns one measurement's DLS, SLS and ELS data into a full set of results. The entry method
 * computes cumulants first, because molar mass, particle concentration, the Henry-model ELS fit
 * and the data-quality check all take its result. The averaged ELS spectra are built before the
 * ELS fit and passed into it. Data quality is computed last, and it decides whether the
 * regularization result is kept or replaced by an error. Each optional step reports not
 * calculated, failed with a message, or succeeded, so one failing step does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Calculation
{
    using static CalculationTypes.Measurement;
    using TORRETO.Analysis;
    using static TORRETO.Analysis.Els;
    using static TORRETO.DataQuality.Types;
    using static TORRETO.DynamoCore.Common.Common;
    using static TORRETO.DynamoCore.Common.Cuvettes;
    using static TORRETO.DynamoCore.Common.Measurements;
    using static TORRETO.DynamoCore.Common.Solvents;
    using static TORRETO.DynamoCore.Common.UserParameters;
    using static TORRETO.DynamoCore.Instrument.Data.Readings;
    using static TORRETO.DynamoCore.Instrument.InstrumentConstants;
    using TORRETO.FsUtilities;

    public static partial class MeasurementCalculations
    {
        /// <summary>
        /// Runs every calculation for one measurement and packs the results. Particle concentration
        /// is skipped outright when skipParticleConcCalc says so; otherwise each optional step
        /// depends only on whether its own parameters are present in info.
        /// </summary>
        internal static MeasurementResults calculateMeasurement(MeasurementInfo info)
        {
            FSharpResult<CumulantsResults, string> cumulants = Private.calcCumulants(info);
            OptionalCalculation<double> molarMass = Private.calcMolarMass(info, cumulants);

            OptionalCalculation<double> particleConc = skipParticleConcCalc(info)
                ? OptionalCalculation<double>.NotCalculated
                : Private.calcParticleConc(info, cumulants);

            OptionalCalculation<double> turbidity = Private.calculateTurbidity(info);
            // The averaged spectra are computed without a fit, and then reused as the fit input
            // for the mobility calculation below.
            OptionalCalculation<ElsAveragedResults> elsAveraged = Private.calculateNoFitElsResults(info);

            double[] avgPos;
            double[] avgNeg;
            if (elsAveraged is OptionalCalculation<ElsAveragedResults>.CalculationSucceeded averagedSucceeded)
            {
                avgPos = averagedSucceeded.Item.positiveSpectrum;
                avgNeg = averagedSucceeded.Item.negativeSpectrum;
            }
            else
            {
                // With no averaged spectra, empty arrays are passed so that calculateEls still has
                // non-null input; its own ELS check decides the outcome.
                avgPos = new double[0];
                avgNeg = new double[0];
            }

            OptionalCalculation<ElsResults> els = Private.calculateEls(info, cumulants, avgPos, avgNeg);

            // Null is the F# None value seen from C#, so a failed or skipped ELS step reaches data
            // quality as None.
            FSharpOption<ElsResults> elsCalcResults =
                els is OptionalCalculation<ElsResults>.CalculationSucceeded elsSucceeded
                    ? FSharpOption<ElsResults>.Some(elsSucceeded.Item)
                    : null;

            FSharpOption<ElsAveragedResults> elsAveragedResults =
                elsAveraged is OptionalCalculation<ElsAveragedResults>.CalculationSucceeded succeeded
                    ? FSharpOption<ElsAveragedResults>.Some(succeeded.Item)
                    : null;

            ElsDataForDataQuality elsData = new ElsDataForDataQuality(elsCalcResults, elsAveragedResults);
            // Data quality must come before the result object is built, because filterReguResults
            // reads its violations.
            TORRETO.DynamoCore.Common.Measurements.DataQuality dataQuality = Private.calcDataQuality(info, cumulants, molarMass, elsData);

            return new MeasurementResults(
                cumulants,
                Private.filterReguResults(dataQuality, Private.calcRegularization(info)),
                molarMass,
                particleConc,
                dataQuality,
                info.dls.acquisitions,
                turbidity,
                els,
                elsAveraged);
        }

        internal static partial class Private
        {
            // Modify these cutoff values to control the range
            // of the delay times used for calculating cumulants and mw
            internal static double lowAcfCutoff => 180.0; // ns
            internal static double highAcfCutoff => 1e100; // Use very high value, but not double's max value

            internal static int calcFitOffset(double[] delayTimes)
            {
                // Index of the first delay time at or above lowAcfCutoff, or -1 when none reaches
                // it. For delays [100, 150, 200, 400] this gives 2.
                int index = Array.FindIndex(delayTimes, t => t >= lowAcfCutoff);
                return index < 0 ? -1 : index;
            }

            internal static double[] calcFitDelayTimes(double[] delayTimes)
            {
                // Drops the delay times below the low cutoff, then keeps everything up to the last
                // one at or below the high cutoff. For [100, 150, 200, 400] the offset is 2, so
                // the result is [200, 400].
                double[] lowCut = ArrayModule.Skip(calcFitOffset(delayTimes), delayTimes);

                int index = Array.FindLastIndex(lowCut, t => t <= highAcfCutoff);
                return index < 0 ? new double[0] : ArrayModule.Take(index + 1, lowCut);
            }

            internal static FSharpResult<CumulantsResults, string> calcCumulants(MeasurementInfo info)
            {
                // The offset and the fit delay times come from the same delay array, so entry
                // fitOffset of the ACF lines up with the first fit delay time.
                double[] fitDelayTimes = calcFitDelayTimes(info.dls.settings.delayTimes);
                int fitOffset = calcFitOffset(info.dls.settings.delayTimes);
                double[] acf = info.Acf;

                // The ACF must be non-empty and must hold at least as many samples past the offset as the
                // fit window has delay times. For example, with an ACF of length 10, offset 2 and
                // 8 fit delay times, 10 - 2 >= 8 holds; one ACF sample fewer is rejected.
                if (!(acf.Length > 0 && acf.Length - fitOffset >= fitDelayTimes.Length))
                    return FSharpResult<CumulantsResults, string>.NewError("Not enough data points in ACF");

                // The angle from the settings and the angle from the first acquisition's
                // instrument state are combined by getDlsAngle; a None result ends the calculation
                // with an error.
                FSharpOption<double> scatteringAngle = getDlsAngle(
                    info.dls.settings.scatteringAngle,
                    info.dls.acquisitions.Head.instState.dlsAngle);
                if (scatteringAngle == null)
                    return FSharpResult<CumulantsResults, string>.NewError("Unknown scattering angle");

                Cumulants.CumulantsInput input = new Cumulants.CumulantsInput(
                    scatteringAngle.Value, info.wavelength, info.solvent, fitDelayTimes);

                // Takes exactly as many ACF samples as there are fit delay times, starting at the
                // offset, so the ACF and the delay times stay paired index by index.
                double[] acfSubArray = ArrayModule.GetSubArray(acf, fitOffset, fitDelayTimes.Length);

                return Cumulants.CalculateCumulants(info.measIndex, input, info.Temperature, acfSubArray);
            }

            /// <summary>
            /// Prepares the fit window, the angle and the ACF slice the same way calcCumulants
            /// does, then adds the optional particle-concentration input for the regularization.
            /// </summary>
            internal static FSharpResult<RegularizationResults, string> calcRegularization(MeasurementInfo info)
            {
                double[] fitDelayTimes = calcFitDelayTimes(info.dls.settings.delayTimes);
                int fitOffset = calcFitOffset(info.dls.settings.delayTimes);
                double[] acf = info.Acf;

                // Same length rule as in calcCumulants: the ACF must be non-empty and hold enough
                // samples past the offset to cover the fit delay times.
                if (!(acf.Length > 0 && acf.Length - fitOffset >= fitDelayTimes.Length))
                    return FSharpResult<RegularizationResults, string>.NewError("Not enough data points in ACF");

                FSharpOption<double> scatteringAngle = getDlsAngle(
                    info.dls.settings.scatteringAngle,
                    info.dls.acquisitions.Head.instState.dlsAngle);
                if (scatteringAngle == null)
                    return FSharpResult<RegularizationResults, string>.NewError("Unknown scattering angle");

                Cumulants.CumulantsInput input = new Cumulants.CumulantsInput(
                    scatteringAngle.Value, info.wavelength, info.solvent, fitDelayTimes);

                double[] acfSubArray = ArrayModule.GetSubArray(acf, fitOffset, fitDelayTimes.Length);

                // Builds the particle-concentration input for the regularization. It checks the
                // calibration constant, then the solvent offset, then the SLS constants, and
                // returns an error naming the first one that is missing.
                FSharpResult<Cumulants.ReguParticleConcInput, string> reguParticleConcInput(ParticleConcParamaters pcParameters)
                {
                    FSharpOption<double> calibrationConstant = Private.sampleContainer(info).calibrationConstant;
                    if (calibrationConstant == null)
                        return FSharpResult<Cumulants.ReguParticleConcInput, string>.NewError("Missing calibration constant");

                    // The solvent offset is interpolated for this solvent at the measurement
                    // temperature, so a missing value can mean no data for that solvent or
                    // temperature.
                    FSharpOption<double> solventOffset = Private.sampleContainer(info).InterpolateSolventOffset(info.solvent.name, info.Temperature);
                    if (solventOffset == null)
                        return FSharpResult<Cumulants.ReguParticleConcInput, string>.NewError("Missing solvent offset");

                    FSharpOption<SlsConstants> slsConstants = info.sls.Constants;
                    if (slsConstants == null)
                        return FSharpResult<Cumulants.ReguParticleConcInput, string>.NewError("Missing sls constants");

                    return FSharpResult<Cumulants.ReguParticleConcInput, string>.NewOk(
                        new Cumulants.ReguParticleConcInput(
                            info.SlsIntensity,
                            info.NormalizedStaticIntensity,
                            slsConstants.Value.intensityLimit,
                            solventOffset.Value,
                            info.solvent.refractiveIndex,
                            pcParameters.sampleRealRi,
                            pcParameters.sampleImaginaryRi,
                            info.wavelength,
                            slsConstants.Value.scatteringAngle,
                            calibrationConstant.Value));
                }

                FSharpOption<ParticleConcParamaters> pcParams = info.sls.ParticleConcentrationParams;
                // Three outcomes go to the regularization: None when no particle-concentration
                // parameters are set, Some(Error) when they are set but an input is missing, and
                // Some(Ok) when all inputs are present.
                FSharpOption<FSharpResult<Cumulants.ReguParticleConcInput, string>> pcParameters =
                    pcParams == null
                        ? null
                        : FSharpOption<FSharpResult<Cumulants.ReguParticleConcInput, string>>.Some(reguParticleConcInput(pcParams.Value));

                return Cumulants.CalculateRegularization(
                    new Cumulants.RegularizationInput(
                        info.measIndex,
                        info.Temperature,
                        acfSubArray,
                        input,
                        pcParameters));
            }

            /// <summary>
            /// Turns an optional input and a calculation that can fail into the three-way
            /// OptionalCalculation. A None input gives NotCalculated without calling calc. An Error
            /// result gives CalculationFailed with its message. An Ok result gives
            /// CalculationSucceeded.
            /// </summary>
            internal static OptionalCalculation<TResult> tryCalculation<TInput, TResult>(
                Func<TInput, FSharpResult<TResult, string>> calc,
                FSharpOption<TInput> input)
            {
                if (input == null)
                    return OptionalCalculation<TResult>.NotCalculated;

                FSharpResult<TResult, string> result = calc(input.Value);
                if (result.IsError)
                    return OptionalCalculation<TResult>.NewCalculationFailed(result.ErrorValue);

                return OptionalCalculation<TResult>.NewCalculationSucceeded(result.ResultValue);
            }

            /// <summary>
            /// Molar mass is attempted only when molar-mass parameters are set. The calibration
            /// constant, solvent offset, SLS constants and a successful cumulants result are
            /// checked in that order, and the first missing one becomes the failure message.
            /// </summary>
            internal static OptionalCalculation<double> calcMolarMass(
                MeasurementInfo info,
                FSharpResult<CumulantsResults, string> cumulantsResults)
            {
                return tryCalculation((MolarMassParameters mwParameters) =>
                {
                    FSharpOption<double> calibrationConstant = Private.sampleContainer(info).calibrationConstant;
                    if (calibrationConstant == null)
                        return FSharpResult<double, string>.NewError("Missing calibration constant");

                    FSharpOption<double> solventOffset = Private.sampleContainer(info).InterpolateSolventOffset(info.solvent.name, info.Temperature);
                    if (solventOffset == null)
                        return FSharpResult<double, string>.NewError("Missing solvent offset");

                    FSharpOption<SlsConstants> slsConstants = info.sls.Constants;
                    if (slsConstants == null)
                        return FSharpResult<double, string>.NewError("Missing sls constants");

                    if (cumulantsResults.IsError)
                        return FSharpResult<double, string>.NewError("Missing cumulants results");

                    // The wavelength is converted with cmInNm and squared before it is passed on.
                    double internalWavelengthNm = info.wavelength * MeasurementUnits.cmInNm;

                    return MolarMass.CalcMwWithRh(
                        new MolarMass.MwWithRhInput(
                            calibrationConstant.Value,
                            internalWavelengthNm * internalWavelengthNm,
                            solventOffset.Value,
                            mwParameters.rgModel,
                            cumulantsResults.ResultValue.radius,
                            mwParameters.A2,
                            mwParameters.C / 1000.0,
                            info.solvent.refractiveIndex,
                            mwParameters.dndc,
                            info.SlsIntensity,
                            info.NormalizedStaticIntensity,
                            slsConstants.Value.intensityLimit));
                }, info.sls.MolarMassParams);
            }

            /// <summary>
            /// Follows the same pattern as calcMolarMass, but only when particle-concentration
            /// parameters are set. It feeds the cumulants radius and polydispersity into the
            /// Mie-sphere particle-concentration calculation.
            /// </summary>
            internal static OptionalCalculation<double> calcParticleConc(
                MeasurementInfo info,
                FSharpResult<CumulantsResults, string> cumulantsResults)
            {
                return tryCalculation((ParticleConcParamaters pcParams) =>
                {
                    FSharpOption<double> calibrationConstant = Private.sampleContainer(info).calibrationConstant;
                    if (calibrationConstant == null)
                        return FSharpResult<double, string>.NewError("Missing calibration constant");

                    FSharpOption<double> solventOffset = Private.sampleContainer(info).InterpolateSolventOffset(info.solvent.name, info.Temperature);
                    if (solventOffset == null)
                        return FSharpResult<double, string>.NewError("Missing solvent offset");

                    FSharpOption<SlsConstants> slsConstants = info.sls.Constants;
                    if (slsConstants == null)
                        return FSharpResult<double, string>.NewError("Missing sls constants");

                    if (cumulantsResults.IsError)
                        return FSharpResult<double, string>.NewError("Missing cumulants results");

                    CumulantsResults cumulants = cumulantsResults.ResultValue;

                    return ParticleConcentration.CalcParticleConcentrationMieSphere(
                        new ParticleConcentration.CalcParticleConcentrationMieSphereInput(
                            info.SlsIntensity,
                            info.NormalizedStaticIntensity,
                            solventOffset.Value,
                            info.solvent.refractiveIndex,
                            pcParams.sampleRealRi,
                            pcParams.sampleImaginaryRi,
                            info.wavelength,
                            cumulants.radius,
                            slsConstants.Value.scatteringAngle,
                            calibrationConstant.Value,
                            cumulants.percentPolyD,
                            slsConstants.Value.intensityLimit));
                }, info.sls.ParticleConcentrationParams);
            }

            /// <summary>
            /// Collects everything the data-quality check needs: the availability flags, the
            /// intensities, the ELS results and the measurement type. It then passes them on as one
            /// input.
            /// </summary>
            internal static TORRETO.DynamoCore.Common.Measurements.DataQuality calcDataQuality(
                MeasurementInfo info,
                FSharpResult<CumulantsResults, string> cumulants,
                OptionalCalculation<double> molarMass,
                ElsDataForDataQuality elsResult)
            {
                // Measurement type comes from the SLS mode (particle concentration, none, or
                // otherwise molar mass) combined with whether ELS data exists.
                bool hasEls = info.els != null;

                MeasurementType measurementType;
                if (info.sls.IsParticleConcentration)
                    measurementType = hasEls ? MeasurementType.ElsAndParticleConcentration : MeasurementType.ParticleConcentrationAndSize;
                else if (info.sls.IsNoSls)
                    measurementType = hasEls ? MeasurementType.ElsAndSize : MeasurementType.SizeOnly;
                else
                    measurementType = hasEls ? MeasurementType.ElsAndParticleConcentration : MeasurementType.MolarMassAndSize;

                FSharpOption<ElsAveragedResults> elsAveragedResults = elsResult.elsAveragedResults;
                // The ELS voltage passed to data quality is the averaged measured voltage, or None
                // when the averaged ELS step did not succeed.
                FSharpOption<double> elsVoltagePerChannel =
                    elsAveragedResults == null
                        ? null
                        : FSharpOption<double>.Some(elsAveragedResults.Value.measuredVoltage);

                // The solvent-offset lookup is run twice here: once as an availability flag and
                // once for its value.
                DataQuality.DataQualityInput input = new DataQuality.DataQualityInput(
                    info.dls.acquisitions,
                    cumulants,
                    molarMass.ToOptionResult,
                    info.ForwardMonitorPct,
                    info.DlsIntensity,
                    info.SlsIntensity,
                    info.NormalizedDLSIntensity,
                    Private.sampleContainer(info).calibrationConstant != null,
                    Private.sampleContainer(info).InterpolateSolventOffset(info.solvent.name, info.Temperature) != null,
                    Private.sampleContainer(info).cuvetteId,
                    measurementType,
                    Private.sampleContainer(info).turbidity != null,
                    Private.sampleContainer(info).InterpolateSolventOffset(info.solvent.name, info.Temperature),
                    info.dls.acquisitions.Any(elem => elem.autoAttenFailed),
                    info.els,
                    elsResult.elsCalcResults,
                    elsVoltagePerChannel);

                return DataQuality.CalculateDataQuality(input);
            }

            /// <summary>
            /// Turbidity is attempted only when the sample container has a turbidity calibration.
            /// </summary>
            internal static OptionalCalculation<double> calculateTurbidity(MeasurementInfo info)
            {
                return tryCalculation((TurbidityCalibration cal) =>
                {
                    // Each signal is one reading's SLS intensity divided by its laser monitor
                    // value, taken over all readings of all acquisitions in order.
                    double[] signals = info.dls.acquisitions
                        .SelectMany(acquisition => acquisition.dlsReadings)
                        .Select(reading => reading.slsIntensity / reading.laserMonitor)
                        .ToArray();

                    double v = TORRETO.Analysis.Turbidity.calculate(
                        new TORRETO.Analysis.Turbidity.Calibration(cal.offset, cal.slope),
                        75.0,
                        new ReadOnlySpan<double>(signals));

                    // A finite result below zero is clamped to 0 before units are added. Infinity
                    // or NaN becomes an error instead.
                    if (double.IsFinite(v))
                        return FSharpResult<double, string>.NewOk(MeasurementUnits.addUnits(Math.Max(0.0, v)));

                    return FSharpResult<double, string>.NewError("invalid turbidity");
                }, Private.sampleContainer(info).turbidity);
            }

            /// <summary>
            /// Average voltage across all ELS readings, or 0 when there is no mobility data. For
            /// voltages 10, 12 and 14 it returns 12. An empty reading list gives 0/0, which is NaN.
            /// </summary>
            internal static double calculateMeasuredVoltage(ElsInfo els)
            {
                if (els.mobilityData == null)
                    return 0.0;

                FSharpList<ElsReading> readings = els.mobilityData.Value.readings;

                double voltageAmplitude = 0.0;
                foreach (ElsReading reading in readings)
                    voltageAmplitude += reading.voltage;

                voltageAmplitude /= readings.Length;
                return voltageAmplitude;
            }

            /// <summary>
            /// Averages the positive and negative spectra over all readings, element by element.
            /// The output arrays are sized by the frequency count, so no reading's posData or
            /// negData may be longer than that count.
            /// </summary>
            internal static Tuple<double[], double[]> calculateSpectraData(ElsInfo els)
            {
                if (els.mobilityData == null)
                    return new Tuple<double[], double[]>(new double[0], new double[0]);

                ElsDataInfo data = els.mobilityData.Value;
                FSharpList<ElsReading> readings = data.readings;
                int count = data.frequencies.ToArray.Length;

                double[] avgPos = new double[count];
                double[] avgNeg = new double[count];

                foreach (ElsReading reading in readings)
                {
                    // Sums into the arrays. Any element a reading does not cover keeps its
                    // previous sum, and is still divided by the total reading count below.
                    for (int i = 0; i < reading.posData.Length; i++)
                        avgPos[i] += reading.posData[i];

                    for (int i = 0; i < reading.negData.Length; i++)
                        avgNeg[i] += reading.negData[i];
                }

                double readingCount = readings.Length;

                for (int i = 0; i < avgPos.Length; i++)
                    avgPos[i] /= readingCount;

                for (int i = 0; i < avgNeg.Length; i++)
                    avgNeg[i] /= readingCount;

                return new Tuple<double[], double[]>(avgPos, avgNeg);
            }

            /// <summary>
            /// Accepts any finite value and maps infinity or NaN to BadData.
            /// </summary>
            internal static FSharpResult<double, FitError> validateValue(double value)
            {
                if (double.IsPositiveInfinity(value) || double.IsNegativeInfinity(value) || double.IsNaN(value))
                    return FSharpResult<double, FitError>.NewError(FitError.BadData);

                return FSharpResult<double, FitError>.NewOk(value);
            }

            /// <summary>
            /// Runs the mobility fit on the averaged spectra. It first averages temperature,
            /// current and voltage over the readings, then builds the electric-field, sample and
            /// instrument parameters from them. Any missing data, a missing field mode or a
            /// non-finite average returns BadData.
            /// </summary>
            internal static FSharpResult<Els.MobilityResult, FitError> calculateElsMobility(
                int measIndex,
                ElsInfo els,
                Solvent solvent,
                double wavelength,
                double radius,
                double[] avgPos,
                double[] avgNeg)
            {
                FSharpResult<Els.MobilityResult, FitError> badData =
                    FSharpResult<Els.MobilityResult, FitError>.NewError(FitError.BadData);

                if (els.mobilityData == null)
                    return badData;

                ElsDataInfo data = els.mobilityData.Value;
                FSharpList<ElsReading> readings = data.readings;
                double[] freqs = data.frequencies.ToArray;

                double temperature = 0.0;
                double currentAmplitude = 0.0;
                double voltageAmplitude = 0.0;
                foreach (ElsReading reading in readings)
                {
                    temperature += reading.temperature;
                    currentAmplitude += reading.current;
                    voltageAmplitude += reading.voltage;
                }

                // With no readings the three averages are 0/0, which is NaN, so the validation
                // below returns BadData.
                double count = readings.Length;
                temperature /= count;
                currentAmplitude /= count;
                voltageAmplitude /= count;

                if (els.eFieldMode == null)
                    return badData;

                // Constant-voltage mode uses the mean voltage and electrode distance. Any other
                // mode uses the mean current, conductivity and electrode area.
                Els.EFieldParams effectParams = els.eFieldMode.Value.IsConstantVoltage
                    ? Els.EFieldParams.NewConstantVoltage(
                        new Els.ConstantVoltageParams(voltageAmplitude, els.electrodeDistance, els.phaseFactor))
                    : Els.EFieldParams.NewConstantCurrent(
                        new Els.ConstantCurrentParams(currentAmplitude, els.conductivity, els.electrodeArea, els.phaseFactor));

                FSharpResult<double, FitError> validTemperature = validateValue(temperature);
                FSharpResult<double, FitError> validVoltageAmplitude = validateValue(voltageAmplitude);
                FSharpResult<double, FitError> validCurrentAmplitude = validateValue(currentAmplitude);

                if (validTemperature.IsError || validVoltageAmplitude.IsError || validCurrentAmplitude.IsError)
                    return badData;

                Els.ZetaModel zetaModel;
                // Smoluchowski and Huckel map directly. Every other tag, including
                // Henry, falls back to Henry.
                switch (els.parameters.zetaPotentialModel.Tag)
                {
                    case 0: // ZetaPotentialModel.Smoluchowski
                        zetaModel = Els.ZetaModel.Smoluchowski;
                        break;
                    case 1: // ZetaPotentialModel.Huckel
                        zetaModel = Els.ZetaModel.Huckel;
                        break;
                    default:
                        zetaModel = Els.ZetaModel.Henry;
                        break;
                }

                // Viscosity and dielectric constant are looked up at the averaged temperature. The
                // radius is 0 unless the Henry model supplied one.
                Els.SampleParams sample = new Els.SampleParams(
                    validTemperature.ResultValue,
                    solvent.refractiveIndex,
                    solvent.viscosity.ForTemperature(temperature),
                    radius,
                    solvent.dielectricConstant.ForTemperature(temperature),
                    els.parameters.ionicStrength,
                    zetaModel);

                Els.InstParams inst = new Els.InstParams(wavelength, els.constants.yaw, els.constants.pitch);

                Els.FitSettings settings = Els.getFitSettings(-1); // Set it to -1 to turn off pre-averaging of positive frequencies

                double centerFreq = els.constants.centerFrequency;

                // The same frequency array is passed for both the positive and the negative
                // spectrum.
                return Els.calculateMobility(centerFreq, freqs, freqs, avgPos, avgNeg, effectParams, sample, inst, settings);
            }

            /// <summary>
            /// Builds the unfitted ELS results whenever ELS data exists. This never fails: missing
            /// mobility data simply yields empty spectra and frequencies and a voltage of 0.
            /// </summary>
            internal static OptionalCalculation<ElsAveragedResults> calculateNoFitElsResults(MeasurementInfo info)
            {
                return tryCalculation((ElsInfo els) =>
                {
                    Tuple<double[], double[]> spectraData = calculateSpectraData(els);
                    double[] positiveSpectrum = spectraData.Item1;
                    double[] negativeSpectrum = spectraData.Item2;
                    double measuredVoltage = calculateMeasuredVoltage(els);

                    double[] positiveSpectrumResults = Array.ConvertAll(positiveSpectrum, value => MeasurementUnits.addUnits(value));
                    double[] negativeSpectrumResults = Array.ConvertAll(negativeSpectrum, value => MeasurementUnits.addUnits(value));

                    double[] frequencies = els.mobilityData == null ? new double[0] : els.mobilityData.Value.frequencies.ToArray;

                    return FSharpResult<ElsAveragedResults, string>.NewOk(
                        new ElsAveragedResults(
                            els.conductivity,
                            positiveSpectrumResults,
                            negativeSpectrumResults,
                            frequencies,
                            els.constants.centerFrequency,
                            measuredVoltage));
                }, info.els);
            }

            /// <summary>
            /// Turns a successful mobility fit into display data. It merges the positive and
            /// negative Lorentzian peaks into one, samples it on a dense frequency grid, and scales
            /// the peak to 1. It reads ResultValue directly, so the caller must pass an Ok result,
            /// as calculateEls does.
            /// </summary>
            internal static FSharpResult<ElsResults, string> calcElsResults(
                ElsInfo els,
                FSharpResult<Els.MobilityResult, FitError> mobilityResults)
            {
                Els.MobilityResult mobilityCalc = mobilityResults.ResultValue;

                double centerFreqConstant = els.constants.centerFrequency;
                // Frequencies are shifted so that the center frequency becomes 0. For a center of
                // 1000, an entry of 1003 becomes 3.
                double[] frequencies = els.mobilityData == null
                    ? new double[0]
                    : Array.ConvertAll(els.mobilityData.Value.frequencies.ToArray, freq => freq - centerFreqConstant);

                double positiveOffset = calcLorentzianOffset(mobilityCalc.positive.Amplitude, mobilityCalc.positive.Offset);
                double negativeOffset = calcLorentzianOffset(mobilityCalc.negative.Amplitude, mobilityCalc.negative.Offset);

                double amplitude = (mobilityCalc.positive.Amplitude + mobilityCalc.negative.Amplitude) / 2.0;
                double width = (mobilityCalc.positive.Width + mobilityCalc.negative.Width) / 2.0;

                // The merged shift is half the distance between the negative and positive centers.
                // For a positive center at -3 and a negative one at 5 it is 4. Width, amplitude
                // and offset are plain averages of the two peaks.
                LorentzianParams ps = new LorentzianParams(
                    (mobilityCalc.negative.Center - mobilityCalc.positive.Center) / 2.0,
                    width,
                    amplitude,
                    (positiveOffset + negativeOffset) / 2.0);

                // The grid spans the min and max of the shifted measured frequencies, and is built
                // around the merged shift.
                double minFreq = frequencies.Min();
                double maxFreq = frequencies.Max();

                double[] denseFreqs = generateDenseFrequencies(ps.shift, minFreq, maxFreq);
                double[] fit = calculateFitFromLorentian(ps, denseFreqs);

                double mobility = mobilityCalc.calculationResults.mobility;
                double zetaPotential = mobilityCalc.calculationResults.zetaPotential;
                ZetaPotentialModel zetaPotentialModel = els.parameters.zetaPotentialModel;

                double[] strippedFreqs = Array.ConvertAll(denseFreqs, freq => MeasurementUnits.stripUnits(freq));

                return FSharpResult<ElsResults, string>.NewOk(
                    new ElsResults(
                        mobility,
                        zetaPotential,
                        zetaPotentialModel,
                        strippedFreqs,
                        scaleFitDataForMobilityGraph(fit),
                        MeasurementUnits.stripUnits(ps.shift),
                        MeasurementUnits.stripUnits(ps.width),
                        MeasurementUnits.stripUnits(ps.relativeAmplitude),
                        mobilityCalc.calculationResults.eFieldStrength));
            }

            /// <summary>
            /// Runs the ELS fit when ELS data exists. It picks the radius for the zeta model, runs
            /// the mobility calculation, and converts its result. A cumulants error or a fit error
            /// becomes the failure message.
            /// </summary>
            internal static OptionalCalculation<ElsResults> calculateEls(
                MeasurementInfo info,
                FSharpResult<CumulantsResults, string> cumulants,
                double[] avgPos,
                double[] avgNeg)
            {
                return tryCalculation((ElsInfo els) =>
                {
                    ZetaPotentialModel zetaPotentialModel = els.parameters.zetaPotentialModel;
                    bool useRhFromDlsMeasurement = els.parameters.useRhFromDlsMeasurement;

                    FSharpResult<double, string> translationalDiffusionCoefficient;
                    // Only Henry needs a radius. The other models pass 0.0 and do not
                    // depend on cumulants succeeding.
                    if (zetaPotentialModel.IsHenry)
                    {
                        // Use the DLS measured radius, else the value entered by the user in settings
                        if (useRhFromDlsMeasurement)
                            translationalDiffusionCoefficient = cumulants.IsError
                                ? FSharpResult<double, string>.NewError(cumulants.ErrorValue)
                                : FSharpResult<double, string>.NewOk(cumulants.ResultValue.radius);
                        else
                            translationalDiffusionCoefficient = FSharpResult<double, string>.NewOk(els.parameters.rH);
                    }
                    else
                    {
                        translationalDiffusionCoefficient = FSharpResult<double, string>.NewOk(0.0);
                    }

                    if (translationalDiffusionCoefficient.IsError)
                        return FSharpResult<ElsResults, string>.NewError(translationalDiffusionCoefficient.ErrorValue);

                    FSharpResult<Els.MobilityResult, FitError> mobilityResults = calculateElsMobility(
                        info.measIndex,
                        els,
                        info.solvent,
                        info.wavelength,
                        translationalDiffusionCoefficient.ResultValue,
                        avgPos,
                        avgNeg);

                    // FitError is formatted into the message through string interpolation.
                    if (mobilityResults.IsError)
                        return FSharpResult<ElsResults, string>.NewError(
                            $"Error in ELS Mobility calculations: {mobilityResults.ErrorValue}");

                    return calcElsResults(els, mobilityResults);
                }, info.els);
            }

            /// <summary>
            /// Reverses the given array in place by swapping mirror pairs, then copies it into an
            /// F# list. The caller's array is changed. For length 5 the loop swaps 0 with 4 and 1
            /// with 3, and leaves the middle element alone.
            /// </summary>
            internal static FSharpList<T> reverseArray<T>(T[] arr)
            {
                int length = ArrayModule.Length(arr);

                for (int index = 0; index <= length / 2 - 1; index++)
                {
                    T item = arr[index];
                    arr[index] = arr[length - index - 1];
                    arr[length - index - 1] = item;
                }

                return ArrayModule.ToList(arr);
            }

            /// <summary>
            /// Builds an ascending grid that is dense near center and sparser away from it. The
            /// step starts at 0.01 and grows by a constant factor at each point. Each side adds one
            /// point past its limit. For center 0 and a lower limit of -0.025, the lower side
            /// yields -0.01, -0.020074 and about -0.030223.
            /// </summary>
            internal static double[] generateDenseFrequencies(double center, double belowLim, double aboveLim)
            {
                List<double> below = new List<double>();
                double freq = center;
                double step = 0.01;
                while (freq >= belowLim)
                {
                    freq -= step;
                    below.Add(freq);
                    step *= 1.0074;
                }

                List<double> above = new List<double>();
                freq = center;
                step = 0.01;
                while (freq <= aboveLim)
                {
                    freq += step;
                    above.Add(freq);
                    step *= 1.0074;
                }

                // The lower side is generated moving outward, so it is reversed to keep the whole
                // grid ascending, with center between the two sides.
                return reverseArray(below.ToArray())
                    .Concat(new[] { center })
                    .Concat(above)
                    .ToArray();
            }

            /// <summary>
            /// Evaluates a Lorentzian with peak value relativeAmplitude at shift. At delta 0 the
            /// value is A*h²/h² = A, and at delta = ±width/2 it falls to A/2, so width is the full
            /// width at half maximum.
            /// </summary>
            internal static double[] calculateFitFromLorentian(LorentzianParams ps, double[] freqs)
            {
                double[] fit = new double[freqs.Length];
                double halfWidth = ps.width / 2.0;
                double halfWidthSquared = halfWidth * halfWidth;
                double scaledAmplitude = ps.relativeAmplitude * halfWidthSquared;

                for (int index = 0; index < freqs.Length; index++)
                {
                    double delta = freqs[index] - ps.shift;
                    fit[index] = scaledAmplitude / (delta * delta + halfWidthSquared);
                }

                return fit;
            }

            /// <summary>
            /// Divides every value by the largest one, so the peak becomes 1. For [2, 4, 1] this
            /// gives [0.5, 1, 0.25]. A maximum of exactly 0 returns the data unchanged, which
            /// avoids dividing by zero.
            /// </summary>
            internal static double[] scaleFitDataForMobilityGraph(double[] data)
            {
                double maxValue = data.Max();

                if (maxValue != 0.0)
                    return data.Select(value => value / maxValue).ToArray();

                return data;
            }

            internal static FSharpResult<RegularizationResults, string> filterReguResults(
                TORRETO.DynamoCore.Common.Measurements.DataQuality dataQuality,
                FSharpResult<RegularizationResults, string> regularizationResults)
            {
                // Violations are matched on the text of their result, so renaming that result case
                // would stop the match.
                bool noAutoAttenDetected = !dataQuality.violations
                    .Any(violation => violation.result.ToString() == "DLSHardwareIssueSuspectedAAFailed");

                // Any violation of that kind replaces the regularization result with an error,
                // even when the regularization succeeded.
                if (noAutoAttenDetected)
                    return regularizationResults;

                return FSharpResult<RegularizationResults, string>.NewError(
                    "Something is wrong with the DLS hardware. Please contact Melsalia Technical Support");
            }
        }
    }
}
