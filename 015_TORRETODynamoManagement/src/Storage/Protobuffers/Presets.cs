/*
 * Converts presets between protocol-buffer messages and the F# domain preset type, in both
 * directions. P2D reads the message's user-parameters oneof to build either cuvette or plate
 * parameters plus a wavelength class, and hands the field-level work to extract helpers in other
 * partial classes. D2P writes a domain preset back into a message and fills one branch of that
 * oneof through the matching make helper. The two directions share no state and can be called in
 * any order.
 */
using System;
using Microsoft.FSharp.Core;


namespace TORRETO.Dynamo.Management.Storage.Protobuffers{
  /// <summary>
  /// --------- Preset -----------------
  /// </summary>
  public static partial class Presets{

    public static partial class P2D{
      /// <summary>
      /// Returns null (F# None) when the oneof is unset, so callers must handle a missing result.
      /// slsConstants is only used by the cuvette branch.
      /// </summary>
      public static FSharpOption<TORRETO.DynamoCore.Common.Presets.DynamoPreset> extractDynamoPreset(TORRETO.Dynamo.ProtocolBuffers.Presets.DynamoPreset protoPreset, TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants slsConstants){
        FSharpOption<TORRETO.DynamoCore.Common.Presets.PresetUserParameters> userParameters;

        switch(protoPreset.UserParametersCase){
          case TORRETO.Dynamo.ProtocolBuffers.Presets.DynamoPreset.UserParametersOneofCase.CuvetteUserParametersPreset:
            userParameters = FSharpOption<TORRETO.DynamoCore.Common.Presets.PresetUserParameters>.Some(TORRETO.DynamoCore.Common.Presets.PresetUserParameters.NewCuvetteParameters(extractCuvettePreset(protoPreset.CuvetteUserParametersPreset, slsConstants)));
            break;
          case TORRETO.Dynamo.ProtocolBuffers.Presets.DynamoPreset.UserParametersOneofCase.PlateUserParametersPreset:
            userParameters = FSharpOption<TORRETO.DynamoCore.Common.Presets.PresetUserParameters>.Some(TORRETO.DynamoCore.Common.Presets.PresetUserParameters.NewPlateParameters(UserParameters.P2D.extractPlateUserParameters(protoPreset.PlateUserParametersPreset)));
            break;
          default:
            // Assigning null is how an F# option becomes None from C#.
            userParameters = null;
            break;
        }

        FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.WavelengthClass> wavelengthClass;

        // This switch reads the same oneof case as the first one, so for any message both options
        // are Some or both stay null. The wavelength class is taken from whichever branch message
        // is set.
        switch(protoPreset.UserParametersCase){
          case TORRETO.Dynamo.ProtocolBuffers.Presets.DynamoPreset.UserParametersOneofCase.CuvetteUserParametersPreset:
            wavelengthClass = FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.WavelengthClass>.Some(Parameters.P2D.extractWavelengthClass(protoPreset.CuvetteUserParametersPreset.WavelengthClass));
            break;
          case TORRETO.Dynamo.ProtocolBuffers.Presets.DynamoPreset.UserParametersOneofCase.PlateUserParametersPreset:
            wavelengthClass = FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.WavelengthClass>.Some(Parameters.P2D.extractWavelengthClass(protoPreset.PlateUserParametersPreset.WavelengthClass));
            break;
          default:
            wavelengthClass = null;
            break;
        }

        if (userParameters != null && wavelengthClass != null) {
          // The first constructor argument is fixed at 0 and not read from the message; name and
          // date are copied unchanged.
          return FSharpOption<TORRETO.DynamoCore.Common.Presets.DynamoPreset>.Some(new TORRETO.DynamoCore.Common.Presets.DynamoPreset(0, protoPreset.Name, protoPreset.Date, userParameters.Value, wavelengthClass.Value));
        } else {
          return null;
        }
      }
    }

    public static partial class D2P{
      public static TORRETO.Dynamo.ProtocolBuffers.Presets.DynamoPreset makeDynamoPreset(TORRETO.DynamoCore.Common.Presets.DynamoPreset preset, TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType instrumentType){
        var protoPreset = new TORRETO.Dynamo.ProtocolBuffers.Presets.DynamoPreset();
        protoPreset.Name = preset.name;
        protoPreset.Date = preset.date;
        // Version is always written as the constant 10, whatever the preset holds.
        protoPreset.Version = 10;

        var userParameters = preset.userParameters;

        // Any case that is not cuvette goes to the else branch, which casts to plate parameters.
        if (userParameters is TORRETO.DynamoCore.Common.Presets.PresetUserParameters.CuvetteParameters) {
          var _userParameters = (TORRETO.DynamoCore.Common.Presets.PresetUserParameters.CuvetteParameters)userParameters;
          var userParameter = _userParameters.Item;

          // In generated protobuf C# code, setting one oneof member clears the other, so the
          // message ends up with just this branch set.
          protoPreset.CuvetteUserParametersPreset = Storage.Protobuffers.Presets.D2P.makeCuvettePreset(userParameter, instrumentType);
        } else {
          var _userParameters = (TORRETO.DynamoCore.Common.Presets.PresetUserParameters.PlateParameters)userParameters;
          var userParameter = _userParameters.Item;

          protoPreset.PlateUserParametersPreset = UserParameters.D2P.makePlateUserParameter(userParameter, instrumentType);
        }

        return protoPreset;
      }
    }
  }
}
