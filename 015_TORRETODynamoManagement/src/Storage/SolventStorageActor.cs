/*
 * Stores solvents as protobuf bytes for the generic item storage. Serialize encodes the D2P
 * message, and Deserialize parses it back, converts it through P2D and returns an Ok or Error
 * result instead of throwing.
 */
using Akka.Actor;
using Akkling;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Common.Solvents;
using TORRETO.Dynamo.Management.Database;
using static TORRETO.Dynamo.Management.Storage.Protobuffers.Solvent;

namespace TORRETO.Dynamo.Management.Storage;

public static class SolventStorageActor
{
    [System.Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class Serializer : ItemStorageActor.ISerializer<Solvent>
    {
        public byte[] Serialize(Solvent item) => Google.Protobuf.MessageExtensions.ToByteArray(D2P.makeSolvent(item));

        public FSharpResult<Solvent, string> Deserialize(int id, byte[] bytes)
        {
            FSharpResult<Solvent, string> result;

            try
            {
                var pbSolvent = TORRETO.Dynamo.ProtocolBuffers.Solvent.Solvent.Parser.ParseFrom(bytes);

                Solvent solvent = P2D.extractSolvent(pbSolvent);

                // Only the id comes from the argument, while refractive index, viscosity and
                // dielectric constant keep their decoded values.
                result = FSharpResult<Solvent, string>.NewOk(
                    new Solvent(
                        id, 
                        solvent.name, 
                        solvent.refractiveIndex,
                        solvent.viscosity,
                        solvent.dielectricConstant
                    )
                );
            }
            catch (System.Exception ex)
            {
                // Corrupt bytes or a failing P2D conversion land here, with the exception text as
                // the error message.
                result = FSharpResult<Solvent, string>.NewError($"{ex}");
            }

            return result;
        }
    }
    
}
