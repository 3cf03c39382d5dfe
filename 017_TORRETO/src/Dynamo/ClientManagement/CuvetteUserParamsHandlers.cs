using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static TORRETO.FablePoc.WebGateway.Shared;
using TORRETO.Dynamo.Management.Types;
using TORRETO.DynamoCore.Common;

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
          ps.userParams.boz,
          ps.userParams.bpa,
          Common.convWithInfHandling(ps.userParams.bpb),
          Common.convWithInfHandling(ps.userParams.bpc),
          ParametersHandlers.translateTemperatureLockToBackEnd(ps.userParams.bpd),
          ps.userParams.bpe,
          Common.convWithInfHandling(ps.userParams.bpf),
          ps.solvent,
          ps.cuvette,
          ps.slsPs,
          ps.userParams.bpj != null ? FSharpOption<double>.Some(Common.convWithInfHandling(ps.userParams.bpj.Value)) : null,
          ps.userParams.bpk,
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
          MeasurementCommon.translateSlsParams(slsConstants, ps.wavelengthClass, ps.workflow, ps.cuvetteParams.bpi));
      var elsPs =
        MeasurementCommon.translateElsParams(ps.workflow, ps.cuvetteParams.bpm);
      // Cuvette names are matched exactly and case-sensitively, and the first match in list order
      // wins. An unknown or null name falls back to the default quartz cuvette rather than
      // failing.
      var foundCuvette =
        ListModule.TryFind(
          FSharpFunc<Cuvettes.Cuvette, bool>.FromConverter(c => string.Equals(c.name, ps.cuvetteParams.bph)),
          ps.cuvettes);
      var cuvette = foundCuvette != null ? foundCuvette.Value : Cuvettes.defaultQuartz;
      // Solvents follow the same rule as cuvettes: exact name match, first hit wins, and water is
      // used when none matches.
      var foundSolvent =
        ListModule.TryFind(
          FSharpFunc<Solvents.Solvent, bool>.FromConverter(s => string.Equals(s.name, ps.cuvetteParams.bpg)),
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
