/*
 * Provides the logger for the saving actor's module and a serializer that stores color schemes for
 * the item storage actor. Serializing maps a scheme to its protocol-buffer message and returns
 * that message's bytes. Deserializing parses the bytes and maps them back, then rebuilds the
 * scheme under the id the caller passes.
 */
using System;
using Akka.Actor;
using Akka.Util;
using TORRETO.AkkaUtilities;
using TORRETO.Common;
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Common.ColorStore;
using TORRETO.Dynamo.Management.Database;
using TORRETO.Dynamo.Management.Storage.Protobuffers.Color;
using ColorStore = TORRETO.DynamoCore.Common.ColorStore.ColorScheme;

namespace StartupCode.Dynamo.Management.Storage
{
    internal static class ExperimentSavingActor
    {
        internal static readonly NLog.Logger logger;

        static ExperimentSavingActor()
        {
            // The logger is created once, when the class is first used, under a fixed name rather
            // than one taken from a type.
            logger = NLog.LogManager.GetLogger("TORRETO.Dynamo.Management.Storage.ExperimentSavingActor");
        }
    }
}

namespace TORRETO.Dynamo.Management.Storage
{
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class ColorStoreStorageActor
    {
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        [Serializable]
        public class Serializer : ItemStorageActor.ISerializer<ColorStore>
        {
            byte[] ItemStorageActor.ISerializer<ColorStore>.Serialize(ColorStore item) => Google.Protobuf.MessageExtensions.ToByteArray(D2P.colorStoreToPb(item));

            /// <summary>
            /// Never throws: any parse or mapping failure comes back as an Error result instead of
            /// an exception.
            /// </summary>
            FSharpResult<ColorStore, string> ItemStorageActor.ISerializer<ColorStore>.Deserialize(int id,
                byte[] bytes)
            {
                try
                {
                    var asPb = Dynamo.TouchProtocolBuffers.ColorStore.Parser.ParseFrom(bytes);
                    var colorStore = P2D.colorStoreFromPb(asPb);

                    // Only the name and the three color sets come from the parsed value; the id is
                    // always the argument passed in.
                    return FSharpResult<ColorStore, string>.NewOk(new ColorStore(id,
                        colorStore.name,
                        colorStore.themeColors,
                        colorStore.wellSelectionColors,
                        colorStore.wellDataQualityColors
                    ));
                }
                catch (Exception e)
                {
                    // The error text is the exception's full string form, which includes its type,
                    // message and stack trace.
                    return FSharpResult<ColorStore, string>.NewError($"{e}");
                }
            }
        }
    }
}
