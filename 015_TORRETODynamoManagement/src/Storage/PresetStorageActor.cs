/*
 * Converts stored presets to and from protobuf bytes for the item storage actor, and keeps their
 * ELS settings in step with the current adaptive-ELS constants. Serialize picks an instrument type
 * from the preset's wavelength class before encoding it. Deserialize tries the current preset
 * format first and falls back to the legacy format if parsing throws or extraction yields nothing.
 * Both read paths pass their result through adaptElsParameters, so a loaded preset always carries
 * the current threshold and collection-period constants.
 */
using System;
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Core;
using TORRETO.Dynamo.Management.Database;
using TORRETO.DynamoCore.Common;
using static TORRETO.DynamoCore.Common.Presets;
using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Instrument.Info;
using Google.Protobuf;
using ProtoPresets = TORRETO.Dynamo.ProtocolBuffers.Presets;
namespace TORRETO.Dynamo.Management.Storage;
using Types = TORRETO.DynamoCore.Instrument.Info.Types;

public static class PresetStorageActor { 
    /// <summary>
    /// Returns the preset unchanged unless it holds cuvette parameters with ELS settings; otherwise
    /// it rebuilds the preset with refreshed ELS values and keeps id, name, date and wavelength
    /// class.
    /// </summary>
    internal static DynamoPreset adaptElsParameters(DynamoPreset preset) {
        switch(preset.userParameters) {
            case PresetUserParameters.CuvetteParameters cuvetteUserParameters_M0: {
                var cuvetteUserParameters = cuvetteUserParameters_M0.Item;
                switch(cuvetteUserParameters.elsParameters) {
                    // F# represents None as null, so this case matches only Some.
                    case FSharpOption<UserParameters.ElsParameters> oldElsParams when oldElsParams != null: {
                        // Keeps every user-chosen ELS field but always overwrites the relative and
                        // absolute standard error thresholds and the max collection period with
                        // the current adaptive-ELS constants.
                        var newElsParams = (new UserParameters.ElsParameters(oldElsParams.Value.zetaPotentialModel, oldElsParams.Value.ionicStrength, oldElsParams.Value.useRhFromDlsMeasurement, oldElsParams.Value.rH, oldElsParams.Value.electricFieldFrequency, oldElsParams.Value.elsCollectionPeriod, oldElsParams.Value.adaptiveElsCollectionOn, Protobuffers.Parameters.adaptiveElsConstants.relativeStandardErrorThreshold, Protobuffers.Parameters.adaptiveElsConstants.absoluteStandardErrorThreshold, oldElsParams.Value.adaptiveFieldStrength, Protobuffers.Parameters.adaptiveElsConstants.maxCollectionPeriod, oldElsParams.Value.nominalFieldStrength));
                        // Copies every cuvette field as it was and swaps in only the rebuilt ELS
                        // parameters.
                        var newUserParameters = (new UserParameters.CuvetteUserParameters(cuvetteUserParameters.numberOfMeasurements, cuvetteUserParameters.numberOfAcquisitions, cuvetteUserParameters.acquisitionTime, cuvetteUserParameters.temperature, cuvetteUserParameters.temperatureLock, cuvetteUserParameters.pressurize, cuvetteUserParameters.equilibrationTime, cuvetteUserParameters.solvent, cuvetteUserParameters.cuvette, cuvetteUserParameters.slsParameters, cuvetteUserParameters.postCollectionSetPoint, cuvetteUserParameters.disableLaser, FSharpOption<UserParameters.ElsParameters>.Some(newElsParams)));
                        return new DynamoPreset(preset.id, preset.name, preset.date, PresetUserParameters.NewCuvetteParameters(newUserParameters), preset.wavelengthClass);
                    }
                               
                    default: {
                        return preset;
                    }
                }
            }
                       
            default: {
                return preset;
            }
        }
    }

    /// <summary>
    /// Reads the bytes as a legacy preset and builds the cuvette parameters and wavelength class
    /// from its DLS section; any exception becomes an Error holding the exception's text.
    /// </summary>
    internal static FSharpResult<DynamoPreset, string> retryCheckLegacyPreset(InstrumentConstants.SlsConstants slsConstants, int id, byte[] bytes) {
        try {
            var legacyDynamoPreset = (ProtoPresets.LegacyDynamoPreset.Parser.ParseFrom(bytes));
            var cuvetteUserParameters = (Protobuffers.Presets.P2D.extractCuvettePreset(legacyDynamoPreset.Dls, slsConstants));
            var newDynamoPreset = (new DynamoPreset(id, legacyDynamoPreset.Name, legacyDynamoPreset.Date, PresetUserParameters.NewCuvetteParameters(cuvetteUserParameters), Protobuffers.Parameters.P2D.extractWavelengthClass(legacyDynamoPreset.Dls.WavelengthClass)));
            // Legacy presets also get their ELS constants refreshed.
            return FSharpResult<DynamoPreset, string>.NewOk(adaptElsParameters(newDynamoPreset));
        }
        catch (Exception e) {
            return FSharpResult<DynamoPreset, string>.NewError($"{e}");
        }
    }
    [Serializable]
    public class Serializer : ItemStorageActor.ISerializer<DynamoPreset> {
        byte[] ItemStorageActor.ISerializer<DynamoPreset>.Serialize(DynamoPreset item) {
            var wavelengthClass = item.wavelengthClass;
            // Each of the four default wavelength classes maps to its own instrument type; any
            // other class falls through to HplcDawn.
            var instrumentType =
                wavelengthClass.IsNanostarDefault ? Types.InstrumentType.Nanostar :
                wavelengthClass.IsNanostar2Default ? Types.InstrumentType.Nanostar2 :
                wavelengthClass.IsZetastarDefault ? Types.InstrumentType.ZetaStar :
                wavelengthClass.IsWPRDefault ? Types.InstrumentType.WPR3 :
                Types.InstrumentType.HplcDawn;
            var preset = Protobuffers.Presets.D2P.makeDynamoPreset(item, instrumentType);
            return preset.ToByteArray();
        }
        FSharpResult<DynamoPreset, string> ItemStorageActor.ISerializer<DynamoPreset>.Deserialize(int id, byte[] bytes) {
            // The same SLS constants go to both the current and legacy extraction paths.
            var slsConstants = (new InstrumentConstants.SlsConstants(0.0, 0.0));
            try {
                var preset = (ProtoPresets.DynamoPreset.Parser.ParseFrom(bytes));
                var extractedPreset = (Protobuffers.Presets.P2D.extractDynamoPreset(preset, slsConstants));
                // A null option means extraction gave None, so control drops to the legacy attempt
                // below.
                if (extractedPreset != null) {
                    var extractedPreset_value = extractedPreset.Value;
                    // The id comes from the storage key argument rather than from the decoded
                    // bytes.
                    return FSharpResult<DynamoPreset, string>.NewOk(adaptElsParameters(new DynamoPreset(id, extractedPreset_value.name, extractedPreset_value.date, extractedPreset_value.userParameters, extractedPreset_value.wavelengthClass)));
                }
                return retryCheckLegacyPreset(slsConstants, id, bytes);
            }
            catch (Exception) {
                // A parse failure in the current format is not reported; the bytes get a second
                // try as a legacy preset.
                return retryCheckLegacyPreset(slsConstants, id, bytes);
            }
        }
    }
}
