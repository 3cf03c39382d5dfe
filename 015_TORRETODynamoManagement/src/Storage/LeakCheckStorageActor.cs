/*
 * Gives the generic item storage a byte format for leak check results, encoded as protobuf through
 * D2P and decoded through P2D. Deserialize reports problems as an Error result rather than
 * throwing.
 */
using Akka.Actor;
using Akkling;
using Microsoft.FSharp.Core;
using LeakCheck = TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult;
using TORRETO.Dynamo.Management.Database;
using static TORRETO.Dynamo.Management.Storage.Protobuffers.LeakCheck;

namespace TORRETO.Dynamo.Management.Storage;

public static class LeakCheckStorageActor
{
    [System.Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class Serializer : ItemStorageActor.ISerializer<LeakCheck>
    {
        public byte[] Serialize(LeakCheck item) => Google.Protobuf.MessageExtensions.ToByteArray(D2P.makeLeakCheck(item));

        public FSharpResult<LeakCheck, string> Deserialize(int id, byte[] bytes)
        {
            FSharpResult<LeakCheck, string> result;

            try
            {
                // Parsed with the TouchProtocolBuffers message type, which has to match what
                // D2P.makeLeakCheck writes for a round trip to work.
                var pbLeakCheck = TORRETO.Dynamo.TouchProtocolBuffers.LeakCheck.Parser.ParseFrom(bytes);

                LeakCheck leakCheck = P2D.extractLeakCheck(pbLeakCheck);

                // The caller's id replaces the decoded one, while name, date and both pressures
                // are copied as decoded.
                result = FSharpResult<LeakCheck, string>.NewOk(
                    new LeakCheck(
                        id, 
                        leakCheck.name, 
                        leakCheck.date, 
                        leakCheck.startPressure, 
                        leakCheck.endPressure
                    )
                );
            }
            catch (System.Exception ex)
            {
                // The Error text is the exception's full string form.
                result = FSharpResult<LeakCheck, string>.NewError($"{ex}");
            }

            return result;
        }
    }
    
}
