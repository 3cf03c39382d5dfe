/*
 * Converts parameter values between back-end types from TORRETO.DynamoCore and front-end types
 * from the shared WebGateway module. Most methods come in ToFrontEnd and ToBackEnd pairs that test
 * union cases with Is properties in a fixed order and return the last case as the fallback, so the
 * two directions agree case by case. translateCuvetteParametersToFrontEnd assembles a whole
 * front-end cuvette record, calling the zeta potential, field strength and temperature lock
 * translators and filling ELS defaults when none exist. extractWorkflowFromCuvetteParameters
 * infers the workflow from that same record, and translateViscosityToBackend routes numbers
 * through convWithInfHandling.
 */
using System;
using Microsoft.FSharp.Core;
using CommonUserParameters = TORRETO.DynamoCore.Common.UserParameters;
using CommonCommon = TORRETO.DynamoCore.Common.Common;
using CommonInstrumentConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants;
using static TORRETO.FablePoc.WebGateway.Shared;
using S = TORRETO.FablePoc.WebGateway.Shared;
using SSamples = TORRETO.FablePoc.WebGateway.Shared.Samples;
using TORRETO.FsUtilities;
using TORRETO.DynamoCore.Instrument;
using CommonSolvents = TORRETO.DynamoCore.Common.Solvents;
using Calc = TORRETO.DynamoCore.Calculation;

namespace TORRETO.Dynamo.ClientManagement 
{
  using static Common;
  
  public static partial class ParametersHandlers
  {
    /// <summary>
    /// Tests five cases in order; everything else, PlateSls included, returns PlateSls, so a
    /// back-end case added later needs its own test here or it lands on PlateSls.
    /// </summary>
    public static Workflow translateWorkflowToFrontEnd(CommonUserParameters.Workflow workflow)
    {
      if (workflow.IsSize)
        return Workflow.Size;
      
      if (workflow.IsMolarMass)
        return Workflow.MolarMass;
      
      if (workflow.IsParticleConcentration)
        return Workflow.ParticleConcentration;
      
      if (workflow.IsEls)
        return Workflow.Els;
      
      if (workflow.IsElsAndParticleConcentration)
        return Workflow.ElsAndParticleConcentration;
      
      return Workflow.PlateSls;

    }

    /// <summary>
    /// Mirror of translateWorkflowToFrontEnd with the same order and fallback, so going front to
    /// back to front gives back the starting case for all six cases handled.
    /// </summary>
    public static CommonUserParameters.Workflow translateWorkflowToBackEnd(Workflow workflow)
    {
      if (workflow.IsSize)
        return CommonUserParameters.Workflow.Size;
      
      if (workflow.IsMolarMass)
        return CommonUserParameters.Workflow.MolarMass;
      
      if (workflow.IsParticleConcentration)
        return CommonUserParameters.Workflow.ParticleConcentration;
      
      if (workflow.IsEls)
        return CommonUserParameters.Workflow.Els;
      
      if (workflow.IsElsAndParticleConcentration)
        return CommonUserParameters.Workflow.ElsAndParticleConcentration;

      return CommonUserParameters.Workflow.PlateSls;

    }

    /// <summary>
    /// NanostarDefault, Nanostar2Default, ZetastarDefault and DawnDefault map by name; any other
    /// value returns WPRDefault.
    /// </summary>
    public static WavelengthClass translateWavelengthToFrontEnd(CommonInstrumentConstants.WavelengthClass wavelength)
    {
      if (wavelength.IsNanostarDefault)
        return WavelengthClass.NanostarDefault;
      
      if (wavelength.IsNanostar2Default)
        return WavelengthClass.Nanostar2Default;
      
      if (wavelength.IsZetastarDefault)
        return WavelengthClass.ZetastarDefault;
      
      if (wavelength.IsDawnDefault)
        return WavelengthClass.DawnDefault;
      
      return WavelengthClass.WPRDefault;
    }

    /// <summary>
    /// Same order and WPRDefault fallback as the front-end direction, keeping the pair symmetric.
    /// </summary>
    public static CommonInstrumentConstants.WavelengthClass translateWavelengthToBackEnd(WavelengthClass wavelength)
    {
      if (wavelength.IsNanostarDefault)
        return CommonInstrumentConstants.WavelengthClass.NanostarDefault;
      
      if (wavelength.IsNanostar2Default)
        return CommonInstrumentConstants.WavelengthClass.Nanostar2Default;
      
      if (wavelength.IsZetastarDefault)
        return CommonInstrumentConstants.WavelengthClass.ZetastarDefault;
      
      if (wavelength.IsDawnDefault)
        return CommonInstrumentConstants.WavelengthClass.DawnDefault;
      
      return CommonInstrumentConstants.WavelengthClass.WPRDefault;
    }

    /// <summary>
    /// Smoluchowski and Huckel are tested; every other case, Henry included, returns Henry.
    /// </summary>
    public static ZetaPotentialModel translateZetaPotentialModelToFrontEnd(CommonUserParameters.ZetaPotentialModel model)
    {
      if (model.IsSmoluchowski)
        return ZetaPotentialModel.Smoluchowski;
      
      if (model.IsHuckel)
        return ZetaPotentialModel.Huckel;
      
      return ZetaPotentialModel.Henry;
    }

    /// <summary>
    /// Henry is again the fallback, matching the front-end direction.
    /// </summary>
    public static CommonUserParameters.ZetaPotentialModel translateZetaPotentialModelToBackEnd(ZetaPotentialModel model)
    {
      if (model.IsSmoluchowski)
        return CommonUserParameters.ZetaPotentialModel.Smoluchowski;
      
      if (model.IsHuckel)
        return CommonUserParameters.ZetaPotentialModel.Huckel;
      
      return CommonUserParameters.ZetaPotentialModel.Henry;
    }

    /// <summary>
    /// High, Medium and Low map directly and anything else returns VeryLow.
    /// </summary>
    public static S.ElsAdaptiveFieldStrength translateElsAdaptiveFieldStrengthToFrontEnd(CommonUserParameters.ElsAdaptiveFieldStrength adaptiveFieldStrength)
    {
      if (adaptiveFieldStrength.IsHigh)
        return S.ElsAdaptiveFieldStrength.High;
      
      if (adaptiveFieldStrength.IsMedium)
        return S.ElsAdaptiveFieldStrength.Medium;
      
      if (adaptiveFieldStrength.IsLow)
        return S.ElsAdaptiveFieldStrength.Low;

      return S.ElsAdaptiveFieldStrength.VeryLow;
    }

    /// <summary>
    /// Inverse of the method above with the same VeryLow fallback.
    /// </summary>
    public static CommonUserParameters.ElsAdaptiveFieldStrength translateElsAdaptiveFieldStrengthToBackEnd(S.ElsAdaptiveFieldStrength adaptiveFieldStrength)
    {
      if (adaptiveFieldStrength.IsHigh)
        return CommonUserParameters.ElsAdaptiveFieldStrength.High;
      
      if (adaptiveFieldStrength.IsMedium)
        return CommonUserParameters.ElsAdaptiveFieldStrength.Medium;
      
      if (adaptiveFieldStrength.IsLow)
        return CommonUserParameters.ElsAdaptiveFieldStrength.Low;

      return CommonUserParameters.ElsAdaptiveFieldStrength.VeryLow;
    }

    /// <summary>
    /// Three cases are tested and StarburstPolymers is returned for the rest.
    /// </summary>
    public static SSamples.MwRModel translateMwRModelToFrontEnd(CommonCommon.MwRModel mrwModel)
    {
      if (mrwModel.IsGlobularProteins)
        return SSamples.MwRModel.GlobularProteins;
      
      if (mrwModel.IsLinearPolymers)
        return SSamples.MwRModel.LinearPolymers;
      
      if (mrwModel.IsBranchedPolymers)
        return SSamples.MwRModel.BranchedPolymers;

      return SSamples.MwRModel.StarburstPolymers;
    }

    /// <summary>
    /// Back-end twin with the same StarburstPolymers fallback.
    /// </summary>
    public static CommonCommon.MwRModel translateMwRModelToBackEnd(SSamples.MwRModel mrwModel)
    {
      if (mrwModel.IsGlobularProteins)
        return CommonCommon.MwRModel.GlobularProteins;
      
      if (mrwModel.IsLinearPolymers)
        return CommonCommon.MwRModel.LinearPolymers;
      
      if (mrwModel.IsBranchedPolymers)
        return CommonCommon.MwRModel.BranchedPolymers;

      return CommonCommon.MwRModel.StarburstPolymers;

    }

    /// <summary>
    /// Six cases are tested in order; RegularStar5Arms is the fallback, so any case added later
    /// must be tested before the final return or it becomes RegularStar5Arms.
    /// </summary>
    public static SSamples.RgModel translateRgModelToFrontEnd(CommonCommon.RgModel rgModel)
    {
      if (rgModel.IsHollowSphere)
        return SSamples.RgModel.HollowSphere;
      
      if (rgModel.IsSphereModel)
        return SSamples.RgModel.SphereModel;
      
      if (rgModel.IsRandomCoil)
        return SSamples.RgModel.RandomCoil;
      
      if (rgModel.IsRegularStar2Arms)
        return SSamples.RgModel.RegularStar2Arms;
      
      if (rgModel.IsRegularStar3Arms)
        return SSamples.RgModel.RegularStar3Arms;
      
      if (rgModel.IsRegularStar4Arms)
        return SSamples.RgModel.RegularStar4Arms;

      return SSamples.RgModel.RegularStar5Arms;
    }

    /// <summary>
    /// Same six tests and RegularStar5Arms fallback in the back-end direction.
    /// </summary>
    public static CommonCommon.RgModel translateRgModelToBackEnd(SSamples.RgModel rgModel)
    {
      if (rgModel.IsHollowSphere)
        return CommonCommon.RgModel.HollowSphere;
      
      if (rgModel.IsSphereModel)
        return CommonCommon.RgModel.SphereModel;
      
      if (rgModel.IsRandomCoil)
        return CommonCommon.RgModel.RandomCoil;
      
      if (rgModel.IsRegularStar2Arms)
        return CommonCommon.RgModel.RegularStar2Arms;
      
      if (rgModel.IsRegularStar3Arms)
        return CommonCommon.RgModel.RegularStar3Arms;
      
      if (rgModel.IsRegularStar4Arms)
        return CommonCommon.RgModel.RegularStar4Arms;

      return CommonCommon.RgModel.RegularStar5Arms;
    }

    /// <summary>
    /// SetAndWait and SetButDontWait map directly; CurrentTemperature is the fallback.
    /// </summary>
    public static TemperatureLock translateTemperatureLockToFrontEnd(CommonUserParameters.TemperatureLock temperatureLock)
    {
      if (temperatureLock.IsSetAndWait)
        return TemperatureLock.SetAndWait;
      
      if(temperatureLock.IsSetButDontWait)
        return TemperatureLock.SetButDontWait;
      
      return TemperatureLock.CurrentTemperature;
    }

    /// <summary>
    /// Mirror of the front-end direction with CurrentTemperature as fallback.
    /// </summary>
    public static CommonUserParameters.TemperatureLock translateTemperatureLockToBackEnd(TemperatureLock temperatureLock)
    {
      if (temperatureLock.IsSetAndWait)
        return CommonUserParameters.TemperatureLock.SetAndWait;
      
      if(temperatureLock.IsSetButDontWait)
        return CommonUserParameters.TemperatureLock.SetButDontWait;
      
      return CommonUserParameters.TemperatureLock.CurrentTemperature;
    }

    /// <summary>
    /// Builds a back-end viscosity from the front-end temperature model and numbers. Only the
    /// Constant model ignores temperature; every other model is treated as aqueous and needs one.
    /// </summary>
    public static CommonSolvents.Viscosity translateViscosityToBackend(TemperatureModel temperatureModel,
      double viscosity, FSharpOption<double> temperature)
    {
      // convWithInfHandling turns a non-finite viscosity into 0.0, so for example a viscosity of
      // NaN becomes Constant 0.0 instead of being passed on.
      if (temperatureModel.IsConstant) return CommonSolvents.Viscosity.NewConstant(convWithInfHandling(viscosity));
      
      // aqueous
      if (temperature == null)
        throw new Exception("Viscosity temperature must be provided for Aqueous temperature model");
      
      // F# None is null at runtime, which is why the null check above protects .Value; a Some
      // temperature that is infinite still passes and is converted to 0.0.
      var temp = temperature.Value;
      return CommonSolvents.Viscosity.NewAqueous(convWithInfHandling(viscosity), convWithInfHandling(temp));
    }

    /// <summary>
    /// Flattens back-end cuvette parameters into the front-end record, turning nested options into
    /// nulls or defaults and translating union values through the paired methods above.
    /// </summary>
    public static S.UserCuvetteParameters translateCuvetteParametersToFrontEnd(CommonUserParameters.CuvetteUserParameters cuvetteParameters)
    {

      // ParticleConcentrationParams being None (null) leaves particleMaterial null; otherwise
      // ParticleMaterial.Make gets the material plus the sampleRealRi and sampleImaginaryRi
      // values.
      var particleMaterial = cuvetteParameters.slsParameters.ParticleConcentrationParams == null
        ? null
        : ParticleMaterial.Make(cuvetteParameters.slsParameters.ParticleConcentrationParams.Value.material,
          cuvetteParameters.slsParameters.ParticleConcentrationParams.Value.sampleRealRi,
          cuvetteParameters.slsParameters.ParticleConcentrationParams.Value.sampleImaginaryRi);

      // With no MolarMassParams the four molar-mass slots are null (None) and only
      // particleMaterial carries over; otherwise rgModel goes through
      // Calc.MolarMass.rgModelValueToName and A2, C and dndc are each wrapped in Some.
      var slsParameters = cuvetteParameters.slsParameters.MolarMassParams == null
        ? new S.SLSParameters(null, null, null, null, particleMaterial)
        : new S.SLSParameters(
          Calc.MolarMass.rgModelValueToName(cuvetteParameters.slsParameters.MolarMassParams.Value.rgModel),
          FSharpOption<double>.Some(cuvetteParameters.slsParameters.MolarMassParams.Value.A2),
          FSharpOption<double>.Some(cuvetteParameters.slsParameters.MolarMassParams.Value.C),
          FSharpOption<double>.Some(cuvetteParameters.slsParameters.MolarMassParams.Value.dndc), particleMaterial);

      // When elsParameters is None, fixed defaults are sent in the same field order as the other
      // branch: Henry, ionicStrength 0, useRhFromDlsMeasurement true, rH 0, electricFieldFrequency
      // 10, elsCollectionPeriod 15, adaptive collection on, relative and absolute thresholds 20
      // and 0.5, Medium field strength, maxElsCollectionPeriod 180, and nominalFieldStrength from
      // Medium.ToFloat().
      var elsParameters = cuvetteParameters.elsParameters == null
        ? new S.ELSParameters(
            S.ZetaPotentialModel.Henry, 
            0.0,
            true,
            0.0, 
            10.0, 
            15.0,
            true, 
            20.0,
            0.5,
            S.ElsAdaptiveFieldStrength.Medium, 
            180.0, 
            S.ElsAdaptiveFieldStrength.Medium.ToFloat()
            )
        : new S.ELSParameters(translateZetaPotentialModelToFrontEnd(cuvetteParameters.elsParameters.Value.zetaPotentialModel),
          cuvetteParameters.elsParameters.Value.ionicStrength,
          cuvetteParameters.elsParameters.Value.useRhFromDlsMeasurement,
          cuvetteParameters.elsParameters.Value.rH,
          cuvetteParameters.elsParameters.Value.electricFieldFrequency,
          cuvetteParameters.elsParameters.Value.elsCollectionPeriod,
          cuvetteParameters.elsParameters.Value.adaptiveElsCollectionOn,
          cuvetteParameters.elsParameters.Value.adaptiveRelStdErrorThreshold,
          cuvetteParameters.elsParameters.Value.adaptiveAbsStdErrorThreshold,
          translateElsAdaptiveFieldStrengthToFrontEnd(cuvetteParameters.elsParameters.Value
            .adaptiveFieldStrength),
          cuvetteParameters.elsParameters.Value.maxElsCollectionPeriod,
          cuvetteParameters.elsParameters.Value.nominalFieldStrength
        );

      // Solvent and cuvette travel by name only. For postCollectionSetPoint the type test is false
      // when the option is None (null), yielding null, and true for Some, which is rebuilt as an
      // equal Some. The string argument after disableLaser is always empty.
      return new S.UserCuvetteParameters(
        cuvetteParameters.numberOfMeasurements,
        cuvetteParameters.numberOfAcquisitions,
        cuvetteParameters.acquisitionTime,
        cuvetteParameters.temperature,
        translateTemperatureLockToFrontEnd(cuvetteParameters.temperatureLock),
        cuvetteParameters.pressurize,
        cuvetteParameters.equilibrationTime,
        cuvetteParameters.solvent.name,
        cuvetteParameters.cuvette.name,
        slsParameters,
        (cuvetteParameters.postCollectionSetPoint is FSharpOption<double> ? 
          FSharpOption<double>.Some(cuvetteParameters.postCollectionSetPoint.Value) :
          (FSharpOption<double>)null),
        cuvetteParameters.disableLaser,
        "",
        elsParameters
      );
    }

    /// <summary>
    /// Chooses the workflow from the SLS case and whether elsParameters is None (null): MolarMass
    /// or ParticleConcentration alone, Els for NoSls with ELS, ElsAndParticleConcentration for
    /// both, Size for neither. PlateSls is never returned here.
    /// </summary>
    public static Workflow extractWorkflowFromCuvetteParameters(CommonUserParameters.CuvetteUserParameters cuvetteParameters)
    {
      if (cuvetteParameters.slsParameters.IsMolarMass && cuvetteParameters.elsParameters == null)
      {
        return Workflow.MolarMass;
      }

      if (cuvetteParameters.slsParameters.IsParticleConcentration && cuvetteParameters.elsParameters == null)
      {
        return Workflow.ParticleConcentration;
      }

      if (cuvetteParameters.slsParameters.IsNoSls && cuvetteParameters.elsParameters != null)
      {
        return Workflow.Els;
      }
      
      if (cuvetteParameters.slsParameters.IsParticleConcentration && cuvetteParameters.elsParameters != null)
      {
        return Workflow.ElsAndParticleConcentration;
      }
      
      if (cuvetteParameters.slsParameters.IsNoSls && cuvetteParameters.elsParameters == null)
      {
        return Workflow.Size;
      }
      
      // Reached only when no test above matches, for example MolarMass together with ELS
      // parameters; the message embeds the parameters' string form.
      throw new System.Exception($"unknown workflow type for parameters {cuvetteParameters}");
    }

    /// <summary>
    /// Spreads the viscosity and dielectric constant tuples into the front-end Solvent; the second
    /// constructor argument is always 0.
    /// </summary>
    public static S.Solvent translateSolventToFrontEnd(CommonSolvents.Solvent solvent)
    {
      var viscosityParts = translateViscosityToFrontEnd(solvent.viscosity);
      var dielectricConstantParts = translateDielectricConstantModelToFrontEnd(solvent.dielectricConstant);

      // A None second dielectric item is null here and becomes 0, so a missing value and a real 0
      // look the same to the front end.
      return new Solvent(solvent.name, 0, viscosityParts.Item1, solvent.refractiveIndex, viscosityParts.Item2, viscosityParts.Item3,
        dielectricConstantParts.Item1, dielectricConstantParts.Item2 == null ? 0 : dielectricConstantParts.Item2.Value);
    }
  }
}
