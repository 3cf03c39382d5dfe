/*
 * Converts the plate settings sent from the web gateway into the back-end plate parameter record
 * that the instrument layer uses. One expression builds the record. Numbers go through the shared
 * infinity-aware conversion, absent values become F# None, and collections are rebuilt as F#
 * lists. Nested items are translated one by one by the shared plate and parameter helpers.
 */
namespace TORRETO.Dynamo.ClientManagement;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Common.UserParameters;
using static TORRETO.FablePoc.WebGateway.Shared.PlateTraitTemplate;
using static TORRETO.FablePoc.WebGateway.Shared;
using Workflow = TORRETO.FablePoc.WebGateway.Shared.Workflow;
using PlateTypes = TORRETO.DynamoCore.Instrument.PlateTypes;


/// <summary>
/// Stateless translation helpers, so the method can be called from any context without setup.
/// </summary>
public static class PlateUserParamsHandlers
{
    /// <summary>
    /// Arguments are positional, so their order must match the record's constructor; swapping two
    /// doubles would compile silently and put values in the wrong fields. The two interval values
    /// are multiplied by 60 after conversion; a converted 2.5 becomes 150.0. Null optional values
    /// (set point, laser power, attenuation, trait template, plate) become None rather than failing
    /// on Value. Selected wells are copied into back-end positions by row and column. The trait
    /// template is flattened to a CSV string using its own well count. The wellParameters list is
    /// passed through unchanged.
    /// </summary>
    public static PlateUserParameters translatePlateParametersToBackEnd (
        Workflow workflow,
        UserPlateParameters plateParameters,
        FSharpList<WellParameters> wellParameters
        ) =>
        new (
            plateParameters.numMeasurements,
            plateParameters.numAcqs,
            plateParameters.numScans,
            Common.convWithInfHandling ( plateParameters.acqTime ),
            PlateCommon.translateTempRampToBackEnd ( plateParameters.temperatureRamp,
                                                     plateParameters.endingTemperature,
                                                     plateParameters.deltaTPerScan ),
            Common.convWithInfHandling ( plateParameters.startingTemperature ),
            plateParameters.waitForInitialTempLock,
            plateParameters.n2PurgeAlwaysOn,
            plateParameters.captureImage,
            Common.convWithInfHandling ( plateParameters.timeBetweenMeasurements ) * 60.0,
            Common.convWithInfHandling ( plateParameters.timeBetweenScans ) * 60.0,
            plateParameters.measurementsLabel,
            plateParameters.postCollectionSetPoint is not null
                                     ? FSharpOption<double>.Some ( Common.convWithInfHandling ( plateParameters.postCollectionSetPoint.Value ) )
                                     : FSharpOption<double>.None,
            plateParameters.disableLaser,
            plateParameters.autoAttenuationEnabled,
            plateParameters.laserPower is not null
                                     ? FSharpOption<double>.Some ( Common.convWithInfHandling ( plateParameters.laserPower.Value ) )
                                     : FSharpOption<double>.None,
            plateParameters.attenuationLevel is not null
                                     ? FSharpOption<double>.Some ( Common.convWithInfHandling ( plateParameters.attenuationLevel.Value ) )
                                     : FSharpOption<double>.None,
            PlateCommon.translateWellCountToBackEnd ( plateParameters.wellCount ),
            ListModule.OfSeq ( plateParameters.selectedWells.Select ( position => new PlateTypes.Position ( position.row, position.col ) ) ),
            wellParameters,
            plateParameters.plateTraitTemplate is not null ? FSharpOption<string>.Some ( PlateTemplateHandlers.TraitTemplatesToCsv.wellTraitsToCsv ( plateParameters.plateTraitTemplate.Value.wellCount, plateParameters.plateTraitTemplate.Value.wellTraits ) ) : FSharpOption<string>.None,
            ParametersHandlers.translateWorkflowToBackEnd ( workflow ),
            PlateCommon.translateWellSealantToBackEnd ( plateParameters.wellSealing ),
            plateParameters.plate is not null ? FSharpOption<TORRETO.DynamoCore.Common.Plates.Plate>.Some ( PlateCommon.translatePlateToBackEnd ( plateParameters.plate.Value ) ) : FSharpOption<TORRETO.DynamoCore.Common.Plates.Plate>.None,
            ListModule.OfSeq ( plateParameters.plates.Select ( plate => PlateCommon.translatePlateToBackEnd ( plate ) ) ),
            ListModule.OfSeq ( plateParameters.samples.Select ( sample => ParametersHandlers.translateSampleToBackEnd ( sample ) ) ),
            ListModule.OfSeq ( plateParameters.userSolvents.Select ( solvent => ParametersHandlers.translateSolventToBackEnd ( solvent ) ) ),
            ListModule.OfSeq ( plateParameters.userDefinedParameters.Select ( userDefinedParam => ParametersHandlers.translateUserDefinedParamToBackEnd ( userDefinedParam ) ) ) );
}
