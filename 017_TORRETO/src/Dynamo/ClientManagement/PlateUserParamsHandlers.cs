namespace TORRETO.Dynamo.ClientManagement;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Common.UserParameters;
using static TORRETO.FablePoc.WebGateway.Shared.PlateTraitTemplate;
using static TORRETO.FablePoc.WebGateway.Shared;
using Workflow = TORRETO.FablePoc.WebGateway.Shared.Workflow;
using PlateTypes = TORRETO.DynamoCore.Instrument.PlateTypes;


/// <summary>
/// Maps the plate run settings entered in the web front end onto the back-end PlateUserParameters
/// record, converting units and optional values on the way.
/// </summary>
public static class PlateUserParamsHandlers
{
    /// <summary>
    /// Arguments go to the constructor by position, so their order must match PlateUserParameters
    /// exactly. Camera open delay and total process time are multiplied by 60.0 after
    /// Common.convWithInfHandling, so an entry of 2.5 reaches the back end as 150.0. Nullable
    /// front-end fields (lid temperature, scan validation, outlier limit, trait template, plate)
    /// become FSharpOption None when null and Some of the converted value otherwise. Each
    /// collection (mixing positions, sample plates, samples, solvents, user-defined parameters) is
    /// translated element by element in input order and copied into an immutable F# list, so an
    /// empty input yields an empty list. Well parameters are passed through as given.
    /// </summary>
    public static PlateUserParameters translatePlateParametersToBackEnd (
        Workflow workflow,
        UserPlateParameters plateParameters,
        FSharpList<WellParameters> wellParameters
        ) =>
        new (
            plateParameters.numberOfReplicates,
            plateParameters.torretoStationId,
            plateParameters.torretoScriptId,
            Common.convWithInfHandling ( plateParameters.initialTemperature ),
            PlateCommon.translateTempRampToBackEnd ( plateParameters.rampTargetTemperature,
                                                     plateParameters.rampRate,
                                                     plateParameters.alwaysRampToNextTarget ),
            Common.convWithInfHandling ( plateParameters.temperatureInTolerance ),
            plateParameters.performWellTest,
            plateParameters.includeAmbientAirReference,
            plateParameters.cameraDoIt,
            Common.convWithInfHandling ( plateParameters.cameraOpenDelay ) * 60.0,
            Common.convWithInfHandling ( plateParameters.cameraTotalProcessTime ) * 60.0,
            plateParameters.emailAddressesString,
            plateParameters.lidTemperature is not null
                                     ? FSharpOption<double>.Some ( Common.convWithInfHandling ( plateParameters.lidTemperature.Value ) )
                                     : FSharpOption<double>.None,
            plateParameters.analyticalPrecision,
            plateParameters.lookForNonFlatLines,
            plateParameters.validateScans is not null
                                     ? FSharpOption<double>.Some ( Common.convWithInfHandling ( plateParameters.validateScans.Value ) )
                                     : FSharpOption<double>.None,
            plateParameters.maxPercentOutliers is not null
                                     ? FSharpOption<double>.Some ( Common.convWithInfHandling ( plateParameters.maxPercentOutliers.Value ) )
                                     : FSharpOption<double>.None,
            PlateCommon.translateWellCountToBackEnd ( plateParameters.wellCount ),
            ListModule.OfSeq ( plateParameters.mixingOperations.Select ( position => new PlateTypes.Position ( position.row, position.column ) ) ),
            wellParameters,
            plateParameters.userPlateTraitTemplateId is not null ? FSharpOption<string>.Some ( PlateTemplateHandlers.translateWellTemplateToCsv ( plateParameters.userPlateTraitTemplateId.Value ) ) : FSharpOption<string>.None,
            ParametersHandlers.translateWorkflowToBackEnd ( workflow ),
            PlateCommon.translateWellSealantToBackEnd ( plateParameters.wellSealant ),
            plateParameters.userPlateId is not null ? FSharpOption<TORRETO.DynamoCore.Common.Plates.Plate>.Some ( PlateCommon.translatePlateToBackEnd ( plateParameters.userPlateId.Value ) ) : FSharpOption<TORRETO.DynamoCore.Common.Plates.Plate>.None,
            ListModule.OfSeq ( plateParameters.userPlateSampleTemplateId.Select ( plate => PlateCommon.translatePlateToBackEnd ( plate ) ) ),
            ListModule.OfSeq ( plateParameters.samples.Select ( sample => ParametersHandlers.translateSampleToBackEnd ( sample ) ) ),
            ListModule.OfSeq ( plateParameters.solvents.Select ( solvent => ParametersHandlers.translateSolventToBackEnd ( solvent ) ) ),
            ListModule.OfSeq ( plateParameters.userDefinedParams.Select ( userDefinedParam => ParametersHandlers.translateUserDefinedParamToBackEnd ( userDefinedParam ) ) ) );
}
