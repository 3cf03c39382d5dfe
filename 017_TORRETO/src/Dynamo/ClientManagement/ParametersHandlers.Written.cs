using System;
using Microsoft.FSharp.Core;
using CommonUserParameters = TORRETO.DynamoCore.Common.UserParameters;
using CommonCommon = TORRETO.DynamoCore.Common.Common;
using CommonSolvents = TORRETO.DynamoCore.Common.Solvents;
using S = TORRETO.FablePoc.WebGateway.Shared;
using SSamples = TORRETO.FablePoc.WebGateway.Shared.Samples;

namespace TORRETO.Dynamo.ClientManagement
{
  /// <summary>
  /// Written for the build: the translations the other ParametersHandlers members and PlateCommon
  /// call but that were missing (solvent viscosity and dielectric constant to the front end,
  /// samples, particle shapes and user-defined parameters both ways). Each maps field by field;
  /// the two record shapes match.
  /// </summary>
  public static partial class ParametersHandlers
  {
    /// <summary>(temperature model, viscosity, reference temperature for the aqueous model)</summary>
    public static Tuple<S.TemperatureModel, double, FSharpOption<double>> translateViscosityToFrontEnd(CommonSolvents.Viscosity viscosity) =>
      viscosity is CommonSolvents.Viscosity.Aqueous aqueous
        ? Tuple.Create(S.TemperatureModel.Aqueous, aqueous.reference, FSharpOption<double>.Some(aqueous.referenceTemperature))
        : Tuple.Create(S.TemperatureModel.Constant, ((CommonSolvents.Viscosity.Constant)viscosity).value, (FSharpOption<double>)null);

    /// <summary>(dielectric constant model, the fixed value)</summary>
    public static Tuple<S.DielectricConstantModel, FSharpOption<double>> translateDielectricConstantModelToFrontEnd(CommonSolvents.DielectricConstant dielectricConstant) =>
      dielectricConstant is CommonSolvents.DielectricConstant.FixedDielectricConstant fixedValue
        ? Tuple.Create(S.DielectricConstantModel.Fixed, FSharpOption<double>.Some(fixedValue.value))
        : Tuple.Create(S.DielectricConstantModel.Aqueous, (FSharpOption<double>)null);

    public static SSamples.ParticleShape translateParticleShapeToFrontEnd(CommonCommon.ParticleShape shape) =>
      shape.IsCoatedSphere ? SSamples.ParticleShape.CoatedSphere : SSamples.ParticleShape.Sphere;

    public static CommonCommon.ParticleShape translateParticleShapeToBackEnd(SSamples.ParticleShape shape) =>
      shape.IsCoatedSphere ? CommonCommon.ParticleShape.CoatedSphere : CommonCommon.ParticleShape.Sphere;

    public static SSamples.Sample translateSampleToFrontEnd(CommonUserParameters.Samples.Sample sample) =>
      new SSamples.Sample(sample.name, sample.solvent, sample.concentration, sample.dndc, sample.ionicStrength,
        sample.materialName, sample.realRi, sample.imaginaryRi,
        translateZetaPotentialModelToFrontEnd(sample.zetaPotentialModel), sample.zetaRH,
        translateMwRModelToFrontEnd(sample.mwRModel), sample.a2, translateRgModelToFrontEnd(sample.rgModel),
        sample.useInternalStandard, sample.internalStandardRh, sample.internalStandardRhMin, sample.internalStandardRhMax,
        sample.particleConcentrationCalculation, translateParticleShapeToFrontEnd(sample.particleShape));

    public static CommonUserParameters.Samples.Sample translateSampleToBackEnd(SSamples.Sample sample) =>
      new CommonUserParameters.Samples.Sample(sample.name, sample.solvent, sample.concentration, sample.dndc, sample.ionicStrength,
        sample.materialName, sample.realRi, sample.imaginaryRi,
        translateZetaPotentialModelToBackEnd(sample.zetaPotentialModel), sample.zetaRH,
        translateMwRModelToBackEnd(sample.mwRModel), sample.a2, translateRgModelToBackEnd(sample.rgModel),
        sample.useInternalStandard, sample.internalStandardRh, sample.internalStandardRhMin, sample.internalStandardRhMax,
        sample.particleConcentrationCalculation, translateParticleShapeToBackEnd(sample.particleShape));

    /// <summary>The inverse of translateSolventToFrontEnd; the front end's id is not kept (0).</summary>
    public static CommonSolvents.Solvent translateSolventToBackEnd(S.Solvent solvent) =>
      new CommonSolvents.Solvent(0, solvent.name, Common.convWithInfHandling(solvent.refractiveIndex),
        translateViscosityToBackend(solvent.temperatureModel, solvent.viscosity, solvent.temperature),
        solvent.dielectricConstantModel.IsFixed
          ? CommonSolvents.DielectricConstant.NewFixedDielectricConstant(Common.convWithInfHandling(solvent.dielectricConstant))
          : CommonSolvents.DielectricConstant.AqueousDielectricConstant);

    public static S.UserDefinedParam translateUserDefinedParamToFrontEnd(CommonUserParameters.UserDefinedParam param) =>
      new S.UserDefinedParam(param.name, param.value, param.unit);

    public static CommonUserParameters.UserDefinedParam translateUserDefinedParamToBackEnd(S.UserDefinedParam param) =>
      new CommonUserParameters.UserDefinedParam(param.name, param.value, param.unit);

    /// <summary>
    /// The workflow a cuvette experiment or preset ran, from its SLS and ELS parameters (called
    /// TORRETO.DynamoCore.Common.Translate.translateWorkflowFromSlsAndEls, which exists nowhere):
    /// with ELS, Els or (with particle concentration) ElsAndParticleConcentration; without,
    /// NoSls: Size, MolarMass: MolarMass, ParticleConcentration: ParticleConcentration,
    /// MolarMassAndParticleConcentration: MolarMass.
    /// </summary>
    public static CommonUserParameters.Workflow translateWorkflowFromSlsAndEls<T>(CommonUserParameters.SlsParameters sls, FSharpOption<T> els)
    {
      if (els != null)
        return sls.IsParticleConcentration ? CommonUserParameters.Workflow.ElsAndParticleConcentration : CommonUserParameters.Workflow.Els;
      if (sls.IsParticleConcentration)
        return CommonUserParameters.Workflow.ParticleConcentration;
      if (sls.IsMolarMass || sls.IsMolarMassAndParticleConcentration)
        return CommonUserParameters.Workflow.MolarMass;
      return CommonUserParameters.Workflow.Size;
    }
  }
}
