/*
 * Converts plate settings between the F# domain types and their protobuf messages: well sealant in
 * both directions, and solvent offsets and instrument calibrations outward only. Unit-of-measure
 * quantities are stripped to plain numbers for the messages. The list converters return lazy
 * sequences that keep list order.
 */
using System.Linq;
using Microsoft.FSharp.Collections;
using static TORRETO.DynamoCore.Common.Common;
using static TORRETO.DynamoCore.Common.Plates;
using static TORRETO.DynamoCore.Common.UserParameters;
using ProtoPlateSolventOffset = TORRETO.Dynamo.ProtocolBuffers.Plate.PlateSolventOffset;
using ProtoPlateCalibration = TORRETO.Dynamo.ProtocolBuffers.Plate.PlateInstrumentCalibration;
using TORRETO.FsUtilities;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    public static partial class Plate
    {
        public static partial class P2D
        {
            public static WellSealant extractWellSealant(ProtocolBuffers.Plate.WellSealant wellSealing)
            {
                // Any protobuf value other than SealingTape or Oil, including NoSealant and
                // unrecognised codes, reads as NoSealant.
                return wellSealing switch
                {
                    ProtocolBuffers.Plate.WellSealant.SealingTape => WellSealant.SealingTape,
                    ProtocolBuffers.Plate.WellSealant.Oil => WellSealant.Oil,
                    _ => WellSealant.NoSealant
                };
            }
        }

        public static partial class D2P
        {
            public static ProtocolBuffers.Plate.WellSealant makeWellSealant(WellSealant wellSealing)
            {
                // Matches on the union tag, so any case other than SealingTape and Oil is stored
                // as NoSealant.
                return wellSealing.Tag switch
                {
                    1 => ProtocolBuffers.Plate.WellSealant.SealingTape,
                    2 => ProtocolBuffers.Plate.WellSealant.Oil,
                    _ => ProtocolBuffers.Plate.WellSealant.NoSealant
                };
            }

            public static System.Collections.Generic.IEnumerable<ProtoPlateSolventOffset> makePlateSolventOffsets(FSharpList<SolventOffset> solventOffsets)
            {
                static ProtoPlateSolventOffset f(SolventOffset solventOffset) => new()
                    { SolventName = solventOffset.name, Offset = MeasurementUnits.stripUnits(solventOffset.offset) };
                // Select is deferred, so each offset is converted only when the result is
                // enumerated, for example when it is added to a repeated field. An empty list
                // gives an empty sequence.
                return solventOffsets.Select(f);
            }

            public static System.Collections.Generic.IEnumerable<ProtoPlateCalibration> makePlateCalConstant(FSharpList<PlateCalibration> plateCalibrations)
            {
                // Both attenuation level and calibration constant lose their units, so the message
                // holds only the numeric values.
                static ProtoPlateCalibration f(PlateCalibration calibration) => new()
                    { AttenuationLevel = MeasurementUnits.stripUnits(calibration.attenuationLevel), CalibrationConstant = MeasurementUnits.stripUnits(calibration.calibrationConstant) };
                return plateCalibrations.Select(f);
            }
        }
    }
}
