using System;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// Written for the build: the two front-end translations PlateCommon calls but that were
    /// missing. A ramp keeps only its kind (the target goes in the ending temperature and
    /// deltaTPerScan fields); a min/max whose bounds are not finite numbers is left out.
    /// </summary>
    public static partial class PlateCommon
    {
        public static TORRETO.FablePoc.WebGateway.Shared.TemperatureRamp translateTempRampToFrontEnd(TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp ramp) => ramp switch
        {
            TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp.ContinuousTempRamp => TORRETO.FablePoc.WebGateway.Shared.TemperatureRamp.ContinuousTempRamp,
            TORRETO.DynamoCore.Common.UserParameters.TemperatureRamp.DiscreteTempIncrement => TORRETO.FablePoc.WebGateway.Shared.TemperatureRamp.DiscreteTempIncrement,
            _ => TORRETO.FablePoc.WebGateway.Shared.TemperatureRamp.FixedTemp
        };

        /// <summary>A ramp target needs both the ending temperature and the step per scan.</summary>
        public static FSharpOption<TORRETO.DynamoCore.Common.UserParameters.TemperatureTarget> tryGetTemperatureTarget(FSharpOption<double> endingTemperature, FSharpOption<double> deltaTPerScan, Unit unitVar) =>
            endingTemperature != null && deltaTPerScan != null
                ? FSharpOption<TORRETO.DynamoCore.Common.UserParameters.TemperatureTarget>.Some(new TORRETO.DynamoCore.Common.UserParameters.TemperatureTarget(Common.convWithInfHandling(endingTemperature.Value), Common.convWithInfHandling(deltaTPerScan.Value)))
                : null;

        public static FSharpOption<TORRETO.FablePoc.WebGateway.Shared.MinMax> tryTranslateMinMaxToFrontEnd(TORRETO.DynamoCore.Common.SpectralData.MinMax minMax) =>
            double.IsFinite(minMax.min) && double.IsFinite(minMax.max)
                ? FSharpOption<TORRETO.FablePoc.WebGateway.Shared.MinMax>.Some(new TORRETO.FablePoc.WebGateway.Shared.MinMax(minMax.min, minMax.max))
                : null;
    }
}
