/*
 * Two immutable input holders for translating a user's cuvette parameters. PresetTranslationInput
 * carries the raw choices: the user parameters, lists of available cuvettes and solvents, an
 * optional selected instrument, a wavelength class and a workflow. UserParamsTranslationInput
 * carries values that are already resolved: one cuvette, one solvent, SLS parameters and optional
 * ELS parameters, beside the same user parameters.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static TORRETO.FablePoc.WebGateway.Shared;
using static TORRETO.Dynamo.Management.Types;
using TORRETO.DynamoCore.Common;
using UserParameters = TORRETO.DynamoCore.Common.UserParameters;

namespace TORRETO.Dynamo.ClientManagement
{
  /// <summary>
  /// Values needed to translate the user cuvette parameters.
  /// </summary>
  public sealed class UserParamsTranslationInput
  {
    /// <summary>
    /// Each argument is stored unchanged in a get-only property, so no property can be reassigned
    /// after construction.
    /// </summary>
    public UserParamsTranslationInput(
      Cuvettes.Cuvette cuvette,
      FSharpOption<UserParameters.ElsParameters> elsPs,
      UserParameters.SlsParameters slsPs,
      Solvents.Solvent solvent,
      UserCuvetteParameters userParams)
    {
      this.cuvette = cuvette;
      this.elsPs = elsPs;
      this.slsPs = slsPs;
      this.solvent = solvent;
      this.userParams = userParams;
    }

    public Cuvettes.Cuvette cuvette { get; }
    /// <summary>
    /// An empty option means no ELS parameters are supplied.
    /// </summary>
    public FSharpOption<UserParameters.ElsParameters> elsPs { get; }
    public UserParameters.SlsParameters slsPs { get; }
    public Solvents.Solvent solvent { get; }
    public UserCuvetteParameters userParams { get; }
  }

  /// <summary>
  /// Values needed to translate the user cuvette parameters of a preset.
  /// </summary>
  public sealed class PresetTranslationInput
  {
    /// <summary>
    /// Cuvettes and solvents come as lists to pick from, unlike the single resolved values held by
    /// UserParamsTranslationInput.
    /// </summary>
    public PresetTranslationInput(
      UserCuvetteParameters cuvetteParams,
      FSharpList<Cuvettes.Cuvette> cuvettes,
      FSharpOption<SelectedInstrument> selectedInstrument,
      FSharpList<Solvents.Solvent> solvents,
      WavelengthClass wavelengthClass,
      Workflow workflow)
    {
      this.cuvetteParams = cuvetteParams;
      this.cuvettes = cuvettes;
      this.selectedInstrument = selectedInstrument;
      this.solvents = solvents;
      this.wavelengthClass = wavelengthClass;
      this.workflow = workflow;
    }

    public UserCuvetteParameters cuvetteParams { get; }
    public FSharpList<Cuvettes.Cuvette> cuvettes { get; }
    /// <summary>
    /// Empty when no instrument has been selected.
    /// </summary>
    public FSharpOption<SelectedInstrument> selectedInstrument { get; }
    public FSharpList<Solvents.Solvent> solvents { get; }
    public WavelengthClass wavelengthClass { get; }
    public Workflow workflow { get; }
  }
}
