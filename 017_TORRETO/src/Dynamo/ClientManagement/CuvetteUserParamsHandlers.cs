using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static TORRETO.FablePoc.WebGateway.Shared;
using static TORRETO.Dynamo.Management.Types;
using TORRETO.DynamoCore.Common;
using UserParameters = TORRETO.DynamoCore.Common.UserParameters;

namespace TORRETO.Dynamo.ClientManagement
{
  /// <summary>
  /// Module to manage cuvette's userParameters in server side
  /// </summary>
  public static class CuvetteUserParamsHandlers
  {
    /// <summary>
    /// This function translate user params to be send to the back-end.
    /// Response to torreto.WebGateway.Shared.UserCuvetteParameter.
    /// </summary>
    /// <param name="ps">All paramenters need to create the measure.</param>
    /// <returns>Backend version of the cuvette user parameters.</returns>
    public static UserParameters.CuvetteUserParameters translateUserParamsToBackEnd(UserParamsTranslationInput ps) =>
        new UserParameters.CuvetteUserParameters(
          ps.userParams.numMeasurements,
          ps.userParams.numAcqs,
          Common.convWithInfHandling(ps.userParams.acqTime),
          Common.convWithInfHandling(ps.userParams.temperature),
          ParametersHandlers.translateTemperatureLockToBackEnd(ps.userParams.temperatureLock),
          ps.userParams.pressurize,
          Common.convWithInfHandling(ps.userParams.equilibrationTime),
          ps.solvent,
          ps.cuvette,
          ps.slsPs,
          ps.userParams.postCollectionSetPoint != null ? FSharpOption<double>.Some(Common.convWithInfHandling(ps.userParams.postCollectionSetPoint.Value)) : null,
          ps.userParams.disableLaser,
          ps.elsPs);
    
    /// <summary>
    /// This function translate user params to be send to the back-end.
    /// Response to torreto.WebGateway.Shared.UserCuvetteParameter.
    /// </summary>
    /// <param name="ps">All paramenters need to create the measure.</param>
    /// <param name="inst">The measurement instrument to extract SLS config parameters.</param>
    /// <returns>Backend version of the cuvette user parameters.</returns>
    internal static UserParameters.CuvetteUserParameters innerTranslateToBackEnd(PresetTranslationInput ps, SelectedInstrument inst)
    {
      // The instrument's SLS constants feed the SLS translation; the caller has already checked
      // that an instrument is selected.
      var slsConstants = inst.info.constants.slsConstants;
      // A failed SLS translation is not reported: its error text is dropped and the measure goes
      // ahead as NoSls.
      var slsPs =
        FsToolkit.ErrorHandling.Result.defaultValue<UserParameters.SlsParameters, string>(
          UserParameters.SlsParameters.NoSls,
          MeasurementCommon.translateSlsParams(slsConstants, ps.wavelengthClass, ps.workflow, ps.cuvetteParams.slsParameters));
      var elsPs =
        MeasurementCommon.translateElsParams(ps.workflow, ps.cuvetteParams.elsParameters);
      // Cuvette names are matched exactly and case-sensitively, and the first match in list order
      // wins. An unknown or null name falls back to the default quartz cuvette rather than
      // failing.
      var foundCuvette =
        ListModule.TryFind(
          FSharpFunc<Cuvettes.Cuvette, bool>.FromConverter(c => string.Equals(c.name, ps.cuvetteParams.cuvette)),
          ps.cuvettes);
      var cuvette = foundCuvette != null ? foundCuvette.Value : Cuvettes.defaultQuartz;
      // Solvents follow the same rule as cuvettes: exact name match, first hit wins, and water is
      // used when none matches.
      var foundSolvent =
        ListModule.TryFind(
          FSharpFunc<Solvents.Solvent, bool>.FromConverter(s => string.Equals(s.name, ps.cuvetteParams.solvent)),
          ps.solvents);
      var solvent = foundSolvent != null ? foundSolvent.Value : Solvents.water;
      return translateUserParamsToBackEnd(
        new UserParamsTranslationInput(cuvette, elsPs, slsPs, solvent, ps.cuvetteParams));
    }

    /// <summary>
    /// This function translate user params to be send to the back-end.
    /// Response to torreto.WebGateway.Shared.UserCuvetteParameter.
    /// </summary>
    /// <param name="ps">All paramenters need to create the measure.</param>
    /// <returns>Backend version of the cuvette user parameters or an error message.</returns>
    public static FSharpResult<UserParameters.CuvetteUserParameters, string> translateToBackEndForPreset(PresetTranslationInput ps)
    {
      // A missing instrument is the only failure here; it becomes this message, and no translation
      // is attempted.
      var inst = FsToolkit.ErrorHandling.Result.requireSome<string, SelectedInstrument>("No instrument was selected", ps.selectedInstrument);
      if (inst.IsError)
        return FSharpResult<UserParameters.CuvetteUserParameters, string>.NewError(inst.ErrorValue);
      return FSharpResult<UserParameters.CuvetteUserParameters, string>.NewOk(innerTranslateToBackEnd(ps, inst.ResultValue));
    }
  }
}
