// Written for the build: Common.calcPs, which performCalculations calls and nothing defined.
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using CalcMeasurement = TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement;
using Measurements = TORRETO.DynamoCore.Common.Measurements;
using Plates = TORRETO.DynamoCore.Common.Plates;
using SampleContainer = TORRETO.DynamoCore.Common.SampleContainer.Container;
using SlsParameters = TORRETO.DynamoCore.Common.UserParameters.SlsParameters;

namespace TORRETO.DynamoCore.Collection;

public static partial class PlateQuickMeasurementCalculations
{
    internal static class Common
    {
        /// <summary>
        /// Calculation input for the quick measurement of one well: the collected DLS
        /// acquisitions with the instrument's DLS constants, the measured well (no plate
        /// definition) as container, the user's solvent, no SLS, no ELS, no pressurization.
        /// </summary>
        internal static CalcMeasurement.MeasurementInfo calcPs(FSharpList<Measurements.DlsAcquisition> acqs,
            PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters, Plates.CollectionInfo info)
        {
            var dlsInfo = new CalcMeasurement.DlsInfo(parameters.dlsConstants, acqs);
            var container = SampleContainer.NewWellType(new Plates.WellContainer(info.well, null, parameters.userParameters.wellCount));
            return new CalcMeasurement.MeasurementInfo(info.measNum, parameters.wavelength, container,
                parameters.userParameters.solvent, dlsInfo, SlsParameters.NoSls, null, null);
        }
    }
}
