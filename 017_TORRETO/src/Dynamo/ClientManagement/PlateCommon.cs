/*
 * Converts plate-experiment data between the web gateway's shared front-end types and the
 * instrument back-end's F# types, covering well counts, well positions, temperature ramps,
 * sealants, plates, full user plate parameters and spectral scan results. Most translators are
 * pure, case-by-case mappings, and several fall back to a default such as W96, FixedTemp or
 * NoSealant when no case matches. Floating-point measurement values pass through
 * Common.convWithInfHandling in both directions. The plate-parameter translator relies on the
 * smaller translators, and the spectral translator also reports per-scan progress through a
 * caller-supplied callback.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using WellCountFrontEnd = TORRETO.FablePoc.WebGateway.Shared.WellCount;
using WellPositionFrontEnd = TORRETO.FablePoc.WebGateway.Shared.WellPosition;

namespace TORRETO.Dynamo.ClientManagement
{
    public static partial class PlateCommon
    {
        /// <summary>
        /// Shared logger for this class; here it records when a requested temperature ramp cannot
        /// be built and is downgraded to a fixed temperature.
        /// </summary>
        internal static NLog.Logger log = NLog.LogManager.GetLogger("TORRETO.Dynamo.ClientManagement");

        /// <summary>
        /// Matches on the front-end union's Tag. For example, a W1536 tag becomes back-end W1536.
        /// Any tag other than the three listed falls through to W96 instead of throwing.
        /// </summary>
        public static TORRETO.DynamoCore.Instrument.PlateTypes.WellCount translateWellCountToBackEnd(WellCountFrontEnd wellCount) => wellCount switch
        {
            { Tag: TORRETO.FablePoc.WebGateway.Shared.WellCount.Tags.W96 } => TORRETO.DynamoCore.Instrument.PlateTypes.WellCount.W96,
            { Tag: TORRETO.FablePoc.WebGateway.Shared.WellCount.Tags.W384 } => TORRETO.DynamoCore.Instrument.PlateTypes.WellCount.W384,
            { Tag: TORRETO.FablePoc.WebGateway.Shared.WellCount.Tags.W1536 } => TORRETO.DynamoCore.Instrument.PlateTypes.WellCount.W1536,
            _ => TORRETO.DynamoCore.Instrument.PlateTypes.WellCount.W96
        };

        /// <summary>
        /// Reverse of translateWellCountToBackEnd, tested through the F# union's IsX properties. A
        /// value matching none of them becomes W96, so a round trip can never produce an unknown
        /// count.
        /// </summary>
        public static WellCountFrontEnd translateWellCountToFrontEnd(TORRETO.DynamoCore.Instrument.PlateTypes.WellCount wellCount) => wellCount switch
        {
            {IsW96: true} => WellCountFrontEnd.W96,
            {IsW384: true} => WellCountFrontEnd.W384,
            {IsW1536: true} => WellCountFrontEnd.W1536,
            _ => WellCountFrontEnd.W96
        };

        /// <summary>
        /// The three parameterless cases are checked first, and AtPosition copies row and col into
        /// a new front-end Position. There is no discard arm, so a value matching none of the four
        /// arms makes the switch expression throw SwitchExpressionException.
        /// </summary>
        public static WellPositionFrontEnd translateWellPositionToFrontEnd(TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition wellPosition) => wellPosition switch
        {
            {IsLoadEject: true} => WellPositionFrontEnd.LoadEject,
            {IsOutOfBound: true} => WellPositionFrontEnd.OutOfBound,
            {IsWellPositionError: true} => WellPositionFrontEnd.WellPositionError,
            TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition.AtPosition wp => 
                WellPositionFrontEnd.NewAtPosition(new TORRETO.FablePoc.WebGateway.Shared.Position(wp.Item.row, wp.Item.col))
        };

        /// <summary>
        /// Mirror of translateWellPositionToFrontEnd: front-end AtPosition with row 2 and col 5
        /// becomes back-end AtPosition(Position(2, 5)), with no offset applied. As in the other
        /// direction, an unmatched value throws rather than defaulting.
        /// </summary>
        public static TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition translateWellPositionToBackEnd(WellPositionFrontEnd wellPosition) => wellPosition switch
        {
            {Tag: TORRETO.FablePoc.WebGateway.Shared.WellPosition.Tags.LoadEject} => TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition.LoadEject,
            {Tag: TORRETO.FablePoc.WebGateway.Shared.WellPosition.Tags.OutOfBound} => TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition.OutOfBound,
            {Tag: TORRETO.FablePoc.WebGateway.Shared.WellPosition.Tags.WellPositionError} => TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition.WellPositionError,
            TORRETO.FablePoc.WebGateway.Shared.WellPosition.AtPosition wp => 
                TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition.NewAtPosition(new TORRETO.DynamoCore.Instrument.PlateTypes.Position(wp.Item.row, wp.Item.col))
        };

        /// <summary>
        /// Only the two ramp kinds take an ending temperature and a delta per scan. Both are
        /// resolved through tryGetTemperatureTarget with a null third argument. When that helper
        /// yields nothing, the ramp is silently downgraded to FixedTemp and only a debug message is
        /// logged, so callers never get an error for incomplete ramp input.
        /// </summary>
        public static TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp translateTempRampToBackEnd(TORRETO.FablePoc.WebGateway.Shared.TemperatureRamp ramp, FSharpOption<double> endingTemperature, FSharpOption<double> deltaTPerScan)
        {
            switch (ramp.Tag)
            {
                case TORRETO.FablePoc.WebGateway.Shared.TemperatureRamp.Tags.ContinuousTempRamp:
                    // F# None is represented as null, so the empty property pattern matches only
                    // Some; continuousTarget.Value is the unwrapped target.
                    if (tryGetTemperatureTarget(endingTemperature, deltaTPerScan, null) is {} continuousTarget)
                        return TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp.NewContinuousTempRamp(continuousTarget.Value);
                    log.Debug("Failed to get ending temperature or deltaTPerScan for ContinuousTempRamp, defaulting to FixedTemp");
                    return TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp.FixedTemp;
                case TORRETO.FablePoc.WebGateway.Shared.TemperatureRamp.Tags.DiscreteTempIncrement:
                    // Same test as the continuous case, so a missing ending temperature or delta
                    // turns a discrete ramp into FixedTemp as well.
                    if (tryGetTemperatureTarget(endingTemperature, deltaTPerScan, null) is {} discreteTarget)
                        return TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp.NewDiscreteTempIncrement(discreteTarget.Value);
                    log.Debug("Failed to get ending temperature or deltaTPerScan for DiscreteTempIncrement, defaulting to FixedTemp");
                    return TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp.FixedTemp;
                // An explicit FixedTemp tag and any unrecognised tag share this fallback.
                case TORRETO.FablePoc.WebGateway.Shared.TemperatureRamp.Tags.FixedTemp:
                default:
                    return TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp.FixedTemp;
            }
        }

        /// <summary>
        /// Oil and SealingTape map one to one; NoSealant and any other tag both end up as
        /// NoSealant.
        /// </summary>
        public static TORRETO.DynamoCore.Common.UserParameters.WellSealant translateWellSealantToBackEnd(TORRETO.FablePoc.WebGateway.Shared.WellSealant wellSealing) => wellSealing switch
        {
            {Tag: TORRETO.FablePoc.WebGateway.Shared.WellSealant.Tags.Oil } => TORRETO.DynamoCore.Common.UserParameters.WellSealant.Oil,
            {Tag: TORRETO.FablePoc.WebGateway.Shared.WellSealant.Tags.SealingTape } => TORRETO.DynamoCore.Common.UserParameters.WellSealant.SealingTape,
            _ => TORRETO.DynamoCore.Common.UserParameters.WellSealant.NoSealant
        };

        /// <summary>
        /// Reverse of translateWellSealantToBackEnd using the Is properties, with the same
        /// NoSealant fallback.
        /// </summary>
        public static TORRETO.FablePoc.WebGateway.Shared.WellSealant translateWellSealantToFrontEnd(TORRETO.DynamoCore.Common.UserParameters.WellSealant wellSealing) => wellSealing switch
        {
            {IsOil: true } => TORRETO.FablePoc.WebGateway.Shared.WellSealant.Oil,
            {IsSealingTape: true } => TORRETO.FablePoc.WebGateway.Shared.WellSealant.SealingTape,
            _ => TORRETO.FablePoc.WebGateway.Shared.WellSealant.NoSealant
        };

        /// <summary>
        /// The name is copied as is, and the calibration and solvent-offset lists are mapped
        /// element by element with their order kept. FuncConvert.FromFunc wraps each C# lambda as
        /// an F# function so ListModule.Map can apply it. Every double goes through
        /// Common.convWithInfHandling.
        /// </summary>
        public static TORRETO.FablePoc.WebGateway.Shared.Plate translatePlateToFrontEnd(TORRETO.DynamoCore.Common.Plates.Plate plate) =>
            new TORRETO.FablePoc.WebGateway.Shared.Plate(
                plate.name,
                ListModule.Map(FuncConvert.FromFunc((TORRETO.DynamoCore.Common.Plates.PlateCalibration calibration) => new TORRETO.FablePoc.WebGateway.Shared.PlateCalibration(Common.convWithInfHandling(calibration.attenuationLevel),Common.convWithInfHandling(calibration.calibrationConstant))),plate.calibrations),
                ListModule.Map(FuncConvert.FromFunc((TORRETO.DynamoCore.Common.Common.SolventOffset solventOffset) => new TORRETO.FablePoc.WebGateway.Shared.SolventOffset(solventOffset.name,Common.convWithInfHandling(solventOffset.offset),Common.convWithInfHandling(solventOffset.temperature))),plate.solventOffsets)
            );

        /// <summary>
        /// Mirror of translatePlateToFrontEnd; both directions apply the same convWithInfHandling
        /// to each double field.
        /// </summary>
        public static TORRETO.DynamoCore.Common.Plates.Plate translatePlateToBackEnd(TORRETO.FablePoc.WebGateway.Shared.Plate plate) =>
            new TORRETO.DynamoCore.Common.Plates.Plate(
                plate.name,
              ListModule.Map(FuncConvert.FromFunc((TORRETO.FablePoc.WebGateway.Shared.PlateCalibration calibration) => new TORRETO.DynamoCore.Common.Plates.PlateCalibration(Common.convWithInfHandling(calibration.attenuationLevel),Common.convWithInfHandling(calibration.calibrationConstant))),plate.calibrations),
                ListModule.Map(FuncConvert.FromFunc((TORRETO.FablePoc.WebGateway.Shared.SolventOffset solventOffset) => new TORRETO.DynamoCore.Common.Common.SolventOffset(solventOffset.name,Common.convWithInfHandling(solventOffset.offset),Common.convWithInfHandling(solventOffset.temperature))),plate.solventOffsets)
            );

        /// <summary>
        /// Arguments are positional, so their order must match the front-end constructor exactly.
        /// Each "* 1.0" yields a plain double. Both time-between values are divided by 60, so 120
        /// becomes 2.0. Ending temperature and delta per scan exist only for Discrete or Continuous
        /// ramps; any other ramp yields null, meaning None, and empty back-end options also stay
        /// None. A stored well-plate CSV becomes a template with an empty name, parsed by
        /// translateWellPlateCsvToWellTraits for the front-end well count. Plates, samples,
        /// solvents and user-defined parameters are mapped list by list.
        /// </summary>
        public static TORRETO.FablePoc.WebGateway.Shared.UserPlateParameters translatePlateParametersToFrontEnd(TORRETO.DynamoCore.Common.UserParameters.PlateUserParameters backendPlateParameters) =>
            new TORRETO.FablePoc.WebGateway.Shared.UserPlateParameters(
                backendPlateParameters.numberOfScans,
                backendPlateParameters.numberOfMeasurements,
                backendPlateParameters.numberOfAcquisitions,
                backendPlateParameters.acquisitionTime*1.0,
                backendPlateParameters.timeBetweenScans*1.0/60.0,
                backendPlateParameters.timeBetweenMeasurements*1.0/60.0,
                backendPlateParameters.measurementsLabel,
                translateTempRampToFrontEnd(backendPlateParameters.temperatureRamp),
                backendPlateParameters.startingTemperature*1.0,
                // the ending temp
                backendPlateParameters.temperatureRamp switch
                {
                    TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp.DiscreteTempIncrement d => FSharpOption<double>.Some(d.Item.endingTemperature*1.0),
                    TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp.ContinuousTempRamp c => FSharpOption<double>.Some(c.Item.endingTemperature*1.0),
                    _ => null
                },
                // delta T per scan
                backendPlateParameters.temperatureRamp switch
                {
                    TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp.DiscreteTempIncrement d => FSharpOption<double>.Some(d.Item.deltaTPerScan*1.0),
                    TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp.ContinuousTempRamp c => FSharpOption<double>.Some(c.Item.deltaTPerScan*1.0),
                    _ => null
                },
                backendPlateParameters.waitForInitialTempLock,
                (backendPlateParameters.postCollectionSetPoint is {} sp ? FSharpOption<double>.Some(sp.Value * 1.0) : null),
                backendPlateParameters.n2PurgeAlwaysOn,
                translateWellCountToFrontEnd(backendPlateParameters.wellCount),
                ListModule.Map(FuncConvert.FromFunc((TORRETO.DynamoCore.Instrument.PlateTypes.Position position) => new TORRETO.FablePoc.WebGateway.Shared.Position(position.row, position.col)), backendPlateParameters.selectedWells),
                backendPlateParameters.disableLaser,
                backendPlateParameters.autoAttenuationEnabled,
                (backendPlateParameters.laserPower is {} la ? FSharpOption<double>.Some(la.Value*1.0) : null),
                (backendPlateParameters.attenuationLevel is {} al ? FSharpOption<double>.Some(al.Value*1.0) : null),
                backendPlateParameters.wellPlateCsv is {} csv ? FSharpOption<TORRETO.FablePoc.WebGateway.Shared.PlateTraitTemplate.Template>.Some(new TORRETO.FablePoc.WebGateway.Shared.PlateTraitTemplate.Template("", translateWellCountToFrontEnd(backendPlateParameters.wellCount),FSharpFunc<WellCountFrontEnd, string>.InvokeFast(PlateTemplateHandlers.translateWellPlateCsvToWellTraits, translateWellCountToFrontEnd(backendPlateParameters.wellCount),csv.Value)))
                : null,
                string.Empty,
                translateWellSealantToFrontEnd(backendPlateParameters.wellSealing),
                backendPlateParameters.plate is {} p ? FSharpOption<TORRETO.FablePoc.WebGateway.Shared.Plate>.Some(translatePlateToFrontEnd(p.Value)) : null,
                backendPlateParameters.captureImage,
                ListModule.Map(FuncConvert.FromFunc((TORRETO.DynamoCore.Common.Plates.Plate plate) => translatePlateToFrontEnd(plate)), backendPlateParameters.plates),
                ListModule.Map(FuncConvert.FromFunc((TORRETO.DynamoCore.Common.UserParameters.Samples.Sample sample) => ParametersHandlers.translateSampleToFrontEnd(sample)), backendPlateParameters.samples),
                ListModule.Map(FuncConvert.FromFunc((TORRETO.DynamoCore.Common.Solvents.Solvent solvent) => ParametersHandlers.translateSolventToFrontEnd(solvent)), backendPlateParameters.userSolvents),
                ListModule.Map(FuncConvert.FromFunc((TORRETO.DynamoCore.Common.UserParameters.UserDefinedParam param) => ParametersHandlers.translateUserDefinedParamToFrontEnd(param)), backendPlateParameters.userDefinedParameters)
            );

        /// <summary>
        /// Converts every scan in data.perScanData into a front-end SpectralScanData and returns
        /// them together as one SpectralData. ListModule.Map is eager, so onScanDone fires once per
        /// scan before this method returns.
        /// </summary>
        public static TORRETO.FablePoc.WebGateway.Shared.SpectralData translatePlateSpectralData(Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.Unit> onScanDone, TORRETO.DynamoCore.Common.SpectralData.SpectralDataSet data)
        {
            // MapModule.ToList orders scans by key ascending, and ListModule.Indexed pairs each
            // with a zero-based position. That position, not the map key, drives the progress
            // count.
            return new TORRETO.FablePoc.WebGateway.Shared.SpectralData(
                ListModule.Map(FuncConvert.FromFunc((Tuple<int, Tuple<int, TORRETO.DynamoCore.Common.SpectralData.SpectralScanData>> input) =>
                {
                    // Discards the map key and keeps the running position and the scan's data.
                    var (scanNum,(_, scanData)) = input;
                    // Per-well averages come from the scan's averages map, turned into a list
                    // ordered by the Position key.
                    var spectralRunningAveragesList = ListModule.Map(
                        FuncConvert.FromFunc((Tuple<TORRETO.DynamoCore.Instrument.PlateTypes.Position, TORRETO.DynamoCore.Common.SpectralData.SpectralRunningAverages> tuple) =>
                        {
                            var (position, spectralRunningAverages) = tuple;
                            // For each of the six quantities, an average that is present is passed
                            // through convWithInfHandling and wrapped again as Some; an absent
                            // average stays None.
                            return new TORRETO.FablePoc.WebGateway.Shared.WellSpectralAverage(new TORRETO.FablePoc.WebGateway.Shared.Position(position.row, position.col),
                                new TORRETO.FablePoc.WebGateway.Shared.SpectralAverage(spectralRunningAverages.radius.ToAverage() is {} w1 ? FSharpOption<double>.Some(Common.convWithInfHandling(w1.Value)) : null,
                                    spectralRunningAverages.percentPolyD.ToAverage() is {} w2 ? FSharpOption<double>.Some(Common.convWithInfHandling(w2.Value)) : null,
                                    spectralRunningAverages.diffCoeff.ToAverage() is  {} w3 ? FSharpOption<double>.Some(Common.convWithInfHandling(w3.Value)) : null,
                                    spectralRunningAverages.particleConcentration.ToAverage() is  {} w4 ? FSharpOption<double>.Some(Common.convWithInfHandling(w4.Value)) : null,
                                    spectralRunningAverages.molarMass.ToAverage() is  {} w5 ? FSharpOption<double>.Some(Common.convWithInfHandling(w5.Value)) : null,
                                    spectralRunningAverages.dataQuality.ToAverage() is  {} w6 ? FSharpOption<double>.Some(Common.convWithInfHandling(w6.Value)) : null)
                            );
                        }),
                        MapModule.ToList(scanData.averages));
                    
                    // Each min/max field is optional. An absent one stays null; a present one goes
                    // to tryTranslateMinMaxToFrontEnd, whose result is passed on unchanged.
                    var scanSummary = new TORRETO.FablePoc.WebGateway.Shared.SpectralScanData(spectralRunningAveragesList,
                        new TORRETO.FablePoc.WebGateway.Shared.SpectralMinMax(scanData.minMax.radius is {} x1 ? tryTranslateMinMaxToFrontEnd(x1.Value) : null,
                            scanData.minMax.percentPolyD is {} x2 ? tryTranslateMinMaxToFrontEnd(x2.Value) : null,
                            scanData.minMax.diffCoeff is  {} x3 ? tryTranslateMinMaxToFrontEnd(x3.Value) : null,
                            scanData.minMax.particleConcentration is  {} x4 ? tryTranslateMinMaxToFrontEnd(x4.Value) : null,
                            scanData.minMax.molarMass is  {} x5 ? tryTranslateMinMaxToFrontEnd(x5.Value) : null,
                            scanData.minMax.dataQuality is  {} x6 ? tryTranslateMinMaxToFrontEnd(x6.Value) : null)
                        );
                    // Reports a one-based count: the third scan in key order calls onScanDone with
                    // 3.
                    onScanDone.Invoke(scanNum + 1);
                    return scanSummary;
                }),ListModule.Indexed(MapModule.ToList(data.perScanData)))
            );
        }

        /// <summary>
        /// True for positive or negative infinity and for NaN. For example, 1.0 / 0.0 gives true
        /// and 3.5 gives false.
        /// </summary>
        internal static bool isInfinityOrNaN(double value) => Double.IsInfinity(value) || Double.IsNaN(value);

    }
}
