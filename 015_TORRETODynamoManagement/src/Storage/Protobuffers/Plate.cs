using System.Linq;
using Microsoft.FSharp.Collections;
using TORRETO.DynamoCore.Common.Common;
using TORRETO.DynamoCore.Common.Plates;
using TORRETO.DynamoCore.Common.UserParameters;
using ProtoPlateSolventOffset = TORRETO.Dynamo.ProtocolBuffers.Plate.PlateSolventOffset;
using ProtoPlateCalibration = TORRETO.Dynamo.ProtocolBuffers.Plate.PlateInstrumentCalibration;
using TORRETO.FsUtilities;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    public static class Plate
    {
        public static class P2D
        {
            /// <summary>
            /// Unknown or unset protobuf values read as NoSealant, so newer sealant kinds degrade
            /// instead of throwing.
            /// </summary>
            public static WellSealant extractWellSealant(ProtocolBuffers.Plate.WellSealant wellSealing)
            {
                return wellSealing switch
                {
                    ProtocolBuffers.Plate.WellSealant.WsSealingTape => WellSealant.SealingTape,
                    ProtocolBuffers.Plate.WellSealant.WsOil => WellSealant.Oil,
                    _ => WellSealant.NoSealant
                };
            }
        }

        public static class D2P
        {
            public static ProtocolBuffers.Plate.WellSealant makeWellSealant(WellSealant wellSealing)
            {
                // Matches on the union tag, so any case other than SealingTape and Oil is stored
                // as WsNone.
                return wellSealing.Tag switch
                {
                    WellSealant.Tags.SealingTape => ProtocolBuffers.Plate.WellSealant.WsSealingTape,
                    WellSealant.Tags.Oil => ProtocolBuffers.Plate.WellSealant.WsOil,
                    _ => ProtocolBuffers.Plate.WellSealant.WsNone
                };
            }

            /// <summary>
            /// Offsets are stored without units, so the reader must assume the same unit the domain
            /// type carries. The sequence is lazy and builds new messages on each enumeration.
            /// </summary>
            public static System.Collections.Generic.IEnumerable<ProtoPlateSolventOffset> makePlateSolventOffsets(FSharpList<SolventOffset> solventOffsets)
            {
                static ProtoPlateSolventOffset f(SolventOffset solventOffset) => new()
                    { SolventName = solventOffset.name, Offset = MeasurementUnits.stripUnits(solventOffset.offset) };
                return solventOffsets.Select(f);
            }

            /// <summary>
            /// Attenuation level and calibration constant both lose their units here. Order follows
            /// the input list, and an empty list gives an empty sequence.
            /// </summary>
            public static System.Collections.Generic.IEnumerable<ProtoPlateCalibration> makePlateCalConstant(FSharpList<PlateCalibration> plateCalibrations)
            {
                static ProtoPlateCalibration f(PlateCalibration calibration) => new()
                    { AttenuationLevel = MeasurementUnits.stripUnits(calibration.attenuationLevel), CalibrationConstant = MeasurementUnits.stripUnits(calibration.calibrationConstant) };
                return plateCalibrations.Select(f);
            }
        }
    }
}
