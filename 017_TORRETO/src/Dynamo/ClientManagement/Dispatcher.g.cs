using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static TORRETO.FablePoc.WebGateway.Shared;
using NLog;
using Cuvette = TORRETO.DynamoCore.Common.Cuvettes.Cuvette;
using Solvent = TORRETO.DynamoCore.Common.Solvents.Solvent;
using SelectedInstrument = TORRETO.Dynamo.Management.Types.SelectedInstrument;
using DynamoPreset = TORRETO.DynamoCore.Common.Presets.DynamoPreset;
using PresetUserParameters = TORRETO.DynamoCore.Common.Presets.PresetUserParameters;
using WellParameters = TORRETO.DynamoCore.Common.UserParameters.WellParameters;
using ExperimentStorageActor = TORRETO.Dynamo.Management.Storage.ExperimentStorageActor;
using MolarMass = TORRETO.DynamoCore.Calculation.MolarMass;

namespace TORRETO.Dynamo.ClientManagement
{
    internal static partial class Dispatcher
    {
        internal static readonly Logger logger = LogManager.GetLogger("TORRETO.Dynamo.ClientManagement.Dispatcher");
        internal static readonly TimeSpan timeout = TimeSpan.FromMilliseconds(1000.0);
        internal static int counter;
    }

    public static class PresetHandlers
    {
        internal static DynamoPreset translateToBackEnd(
            (FSharpList<Cuvette>
                cuvettes, Preset preset, FSharpOption<SelectedInstrument> selectedInstrument, FSharpList<Solvent> solvents)
                ps, PresetUserParameters userParams)
        {
            return new DynamoPreset(0, ps.preset.name, ps.preset.date.ToBinary(), userParams,
                ParametersHandlers.translateWavelengthToBackEnd(ps.preset.wavelengthClass));
        }

        public static FSharpResult<DynamoPreset, string> translatePresetToBackEnd(
            (FSharpList<Cuvette> cuvettes, Preset preset, FSharpOption<SelectedInstrument> selectedInstrument, FSharpList<Solvent> solvents)
                ps)
        {
            FSharpResult<PresetUserParameters, string> resultUpp = ps.preset.userParameters switch
            {
                UserParameters.UserCuvetteParams cp => CuvetteUserParamsHandlers.translateToBackEndForPreset(new PresetTranslationInput(
                        cp.item, ps.cuvettes, ps.selectedInstrument, ps.solvents, ps.preset.wavelengthClass,
                        ps.preset.workflow)) switch
                {
                    { IsOk: true } okCuvPars => FSharpResult<PresetUserParameters, string>.NewOk(
                        PresetUserParameters.NewCuvetteParameters(okCuvPars.ResultValue)),
                    var err => FSharpResult<PresetUserParameters, string>.NewError(err.ErrorValue)
                },
                UserParameters.UserPlateParams plate => FSharpResult<PresetUserParameters, string>.NewOk(
                    PresetUserParameters.NewPlateParameters(
                        PlateUserParamsHandlers.translatePlateParametersToBackEnd(ps.preset.workflow, plate.item,
                            FSharpList<WellParameters>.Empty))),
                _ => throw new Exception()
            };

            return resultUpp switch
            {
                { IsOk: true } okParams =>
                    FSharpResult<DynamoPreset, string>.NewOk(translateToBackEnd(ps, okParams.ResultValue)),
                var err => FSharpResult<DynamoPreset, string>.NewError(err.ErrorValue)
            };
        }

        public static Preset translateLegacyPresetForExpActor(ExperimentStorageActor.LegacyPreset preset)
        {
            var id = preset.id;
            var name = preset.name;
            var date = preset.date;
            var workflow = ParametersHandlers.translateWorkflowToFrontEnd(preset.workflow);

            var numberOfMeasurements = preset.userParameters.numberOfMeasurements;
            var numberOfAcquisitions = preset.userParameters.numberOfAcquisitions;
            var acquisitionTime = (preset.userParameters.acquisitionTime * 1.0);
            var temperature = (preset.userParameters.temperature * 1.0);

            var postCollectionSetPoint = preset.userParameters.postCollectionSetPoint switch
            {
                { Value: var setPoint } => FSharpOption<double>.Some(setPoint * 1.0),
                _ => null
            };

            var temperatureLock = preset.userParameters.temperatureLock switch
            {
                { Tag: 0 } => TemperatureLock.SetAndWait,
                { Tag: 1 } => TemperatureLock.SetButDontWait,
                { Tag: 2 } => TemperatureLock.CurrentTemperature,
                _ => TemperatureLock.SetAndWait,
            };

            var pressurize = preset.userParameters.pressurize;
            var equilibrationTime = (preset.userParameters.equilibrationTime * 1.0);
            var solventName = preset.userParameters.solvent.name;
            var cuvetteName = preset.userParameters.cuvette.name;

            var slsParameters = preset.userParameters.slsParameters.ParticleConcentrationParams switch
            {
                { Value: { } particleConcParms } => ParticleMaterial.Make(particleConcParms.material,
                    particleConcParms.sampleRealRi, particleConcParms.sampleImaginaryRi),
                _ => null
            } switch
            {
                var particleMaterial =>
                    preset.userParameters.slsParameters.MolarMassParams switch
                    {
                        { Value: { } molarMassParams } => new SLSParameters(MolarMass.rgModelValueToName(molarMassParams.rgModel),
                            FSharpOption<double>.Some(molarMassParams.A2 * 1.0),
                            FSharpOption<double>.Some(molarMassParams.C * 1.0),
                            FSharpOption<double>.Some(molarMassParams.dndc * 1.0), particleMaterial),
                        _ => new SLSParameters(null, null, null, null, particleMaterial)
                    }
            };

            var elsParameters = preset.userParameters.elsParameters switch
            {
                { Value: { } elsParams } => new ELSParameters(
                    zetaPotentialModel: ParametersHandlers.translateZetaPotentialModelToFrontEnd(elsParams.zetaPotentialModel),
                    ionicStrength: elsParams.ionicStrength * 1.0,
                    useRhFromDlsMeasurement: elsParams.useRhFromDlsMeasurement,
                    rH: elsParams.rH * 1.0,
                    electricFieldFrequency: elsParams.electricFieldFrequency * 1.0,
                    elsCollectionPeriod: elsParams.elsCollectionPeriod * 1.0,
                    adaptiveElsCollectionOn: elsParams.adaptiveElsCollectionOn,
                    adaptiveRelStdErrorThreshold: elsParams.adaptiveRelStdErrorThreshold * 1.0,
                    adaptiveAbsStdErrorThreshold: elsParams.adaptiveAbsStdErrorThreshold * 1.0,
                    adaptiveFieldStrength:
                    ParametersHandlers.translateElsAdaptiveFieldStrengthToFrontEnd(elsParams.adaptiveFieldStrength),
                    maxElsCollectionPeriod: elsParams.maxElsCollectionPeriod * 1.0,
                    nominalFieldStrength: elsParams.nominalFieldStrength * 1.0
                ),
                _ => new ELSParameters(
                    zetaPotentialModel: ZetaPotentialModel.Henry,
                    ionicStrength: 0.0,
                    useRhFromDlsMeasurement: true,
                    rH: 0.0,
                    electricFieldFrequency: 10.0,
                    elsCollectionPeriod: 15.0,
                    adaptiveElsCollectionOn: true,
                    adaptiveRelStdErrorThreshold: 20.0,
                    adaptiveAbsStdErrorThreshold: 0.5,
                    adaptiveFieldStrength: ElsAdaptiveFieldStrength.Medium,
                    maxElsCollectionPeriod: 180.0,
                    nominalFieldStrength: ElsAdaptiveFieldStrength.Medium.ToFloat())
            };

            var userParameters = UserParameters.NewUserCuvetteParams(
                new UserCuvetteParameters(numberOfMeasurements, numberOfAcquisitions,
                    acquisitionTime, temperature, temperatureLock, pressurize, equilibrationTime, solventName,
                    cuvetteName, slsParameters, postCollectionSetPoint, preset.userParameters.disableLaser, string.Empty, elsParameters));

            var wavelengthClass = preset.wavelengthClass switch
            {
                { Tag: 0 } => WavelengthClass.NanostarDefault,
                { Tag: 1 } => WavelengthClass.Nanostar2Default,
                { Tag: 2 } => WavelengthClass.ZetastarDefault,
                { Tag: 3 } => WavelengthClass.DawnDefault,
                { Tag: 4 } => WavelengthClass.WPRDefault,
                _ => WavelengthClass.NanostarDefault,
            };

            return new Preset(id, name, date, workflow, userParameters, wavelengthClass);
        }

        public static Preset translateDynamoPresetForExpActor(DynamoPreset preset)
        {
            var id = preset.id;
            var name = preset.name;
            var date = DateTime.FromBinary(preset.date);

            var workflow =
                ParametersHandlers.translateWorkflowToFrontEnd(preset.userParameters switch
                {
                    PresetUserParameters.CuvetteParameters cpp => ParametersHandlers
                        .translateWorkflowFromSlsAndEls(cpp.Item.slsParameters, cpp.Item.elsParameters),
                    PresetUserParameters.PlateParameters plp => plp.Item.workflow,
                    _ => throw new Exception()
                });

            var userParameters = preset.userParameters switch
            {
                PresetUserParameters.CuvetteParameters cpp =>
                    UserParameters.NewUserCuvetteParams(
                        ParametersHandlers.translateCuvetteParametersToFrontEnd(cpp.Item)),
                PresetUserParameters.PlateParameters plp =>
                    UserParameters.NewUserPlateParams(PlateCommon.translatePlateParametersToFrontEnd(plp.Item)),
                _ => throw new Exception()
            };

            return new Preset(id, name, date, workflow, userParameters,
                ParametersHandlers.translateWavelengthToFrontEnd(preset.wavelengthClass));
        }
    }
}
