/*
 * Converts cuvette records to and from protobuf bytes for the generic item storage. Serialize maps
 * the domain value through D2P and encodes it. Deserialize parses the bytes, maps them back
 * through P2D and rebuilds the record under the caller's id.
 */
using Akka.Actor;
using Akkling;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Common.Cuvettes;
using TORRETO.Dynamo.Management.Database;
using TORRETO.Dynamo.Management.Storage.Protobuffers.Cuvette;

namespace TORRETO.Dynamo.Management.Storage;

public static class CuvetteStorageActor
{
    [System.Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class Serializer : ItemStorageActor.ISerializer<Cuvette>
    {
        public byte[] Serialize(Cuvette item) => Google.Protobuf.MessageExtensions.ToByteArray(D2P.makeCuvette(item));

        public FSharpResult<Cuvette, string> Deserialize(int id, byte[] bytes)
        {
            FSharpResult<Cuvette, string> result;

            try
            {
                var pbCuvette = TORRETO.Dynamo.ProtocolBuffers.Cuvette.Cuvette.Parser.ParseFrom(bytes);

                Cuvette cuvette = P2D.extractCuvette(pbCuvette);

                // The record is rebuilt so that the id argument replaces any id the bytes carried,
                // and every other field is copied unchanged.
                result = FSharpResult<Cuvette, string>.NewOk(
                    new Cuvette(
                        id,
                        cuvette.name,
                        cuvette.calibrationConstant,
                        cuvette.solventOffsets,
                        cuvette.cuvetteId,
                        cuvette.cuvetteVolume,
                        cuvette.turbidity,
                        cuvette.serialNumber
                    )
                );
            }
            catch (System.Exception ex)
            {
                // Malformed bytes or a failing conversion come back as an Error holding the
                // exception text rather than propagating to the caller.
                result = FSharpResult<Cuvette, string>.NewError($"{ex}");
            }

            return result;
        }
    }
    
}
