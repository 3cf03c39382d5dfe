// Written for the build (see README): the bodies of the closures that Server.cs declares without
// Invoke (SessionInit, SessionUpdate, AnnounceClientIp, DataManagementRequest, StoreCuvette,
// ReceiveCuvettes, ReceivePreset) and badRequest, which parsePreset calls; from their names,
// fields and callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Suave.Http;
using static Akkling.ActorRefs;
using static TORRETO.Common.Directories;
using ClientMsg = TORRETO.FablePoc.WebGateway.Shared.ClientMsg;
using ServerMsg = TORRETO.FablePoc.WebGateway.Shared.ServerMsg;
using ClientManager = TORRETO.Dynamo.ClientManagement.ClientManager;
using Cuvette = TORRETO.DynamoCore.Common.Cuvettes.Cuvette;
using DynamoPreset = TORRETO.DynamoCore.Common.Presets.DynamoPreset;
using ItemStorageActor = TORRETO.Dynamo.Management.Database.ItemStorageActor;
using ManagementMsg = TORRETO.Dynamo.Management.DataManagement.DataManagementActor.ManagementMsg;
using ExportActorMsg = TORRETO.Dynamo.Management.Export.ExportActor.ExportActorMsg;
using CuvetteP2D = TORRETO.Dynamo.Management.Storage.Protobuffers.Cuvette.P2D;
using PresetP2D = TORRETO.Dynamo.Management.Storage.Protobuffers.Presets.P2D;
using PbCuvette = TORRETO.Dynamo.ProtocolBuffers.Cuvette.Cuvette;
using PbPreset = TORRETO.Dynamo.ProtocolBuffers.Presets.DynamoPreset;
using SlsConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants;
using WebPart = Microsoft.FSharp.Core.FSharpFunc<Suave.Http.HttpContext, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Suave.Http.HttpContext>>>;

namespace TORRETO.DynamicsTouch.ServerLib
{
    public static partial class Server
    {
        /// <summary>
        /// Answers 400 with the exception's message.
        /// </summary>
        internal static FSharpAsync<FSharpOption<HttpContext>> badRequest(HttpContext x, Exception ex) =>
            Suave.RequestErrors.BAD_REQUEST(ex.Message).Invoke(x);

        /// <summary>
        /// A new web-socket session: its dispatch goes to the client manager, which challenges the
        /// client through it. The session's model is unit.
        /// </summary>
        internal sealed partial class SessionInit<TArg, TMsg>
        {
            public override Tuple<Unit, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>> Invoke(FSharpFunc<ClientMsg, Unit> dispatch, TArg arg)
            {
                log.Info(textFormat).Invoke("New client session");
                op_LessBang(clientMgr, ClientManager.Cmd.NewNewClient(dispatch));
                return new Tuple<Unit, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>>(null, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>.Empty);
            }
        }

        /// <summary>
        /// Each server message goes to the client manager with the dispatch of the client it came
        /// from; the model is kept as it is.
        /// </summary>
        internal sealed partial class SessionUpdate<TModel, TMsg>
        {
            public override Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>> Invoke(FSharpFunc<ClientMsg, Unit> dispatch, ServerMsg msg, TModel model)
            {
                op_LessBang(clientMgr, ClientManager.Cmd.NewServer(dispatch, msg));
                return new Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>>(model, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>.Empty);
            }
        }

        /// <summary>
        /// Registers the requesting client's address (and its host name, where the address has
        /// one) for the session id.
        /// </summary>
        internal sealed partial class AnnounceClientIp
        {
            public override FSharpAsync<FSharpOption<HttpContext>> Invoke(Unit unitVar)
            {
                IPAddress ip = x.request.ipAddress;
                string hostName;
                try
                {
                    hostName = Dns.GetHostEntry(ip).HostName;
                }
                catch (SocketException)
                {
                    hostName = ip.ToString();
                }
                op_LessBang(clientMgr, ClientManager.Cmd.NewRegister(sessionId, new ClientManager.Registration(ip.ToString(), hostName)));
                return asyncBuilder.Return(FSharpOption<HttpContext>.Some(x));
            }
        }

        /// <summary>
        /// The mobile (QR code) download of an experiment's file: /datamanagement/id/client/name/folder/extension
        /// serves name.extension from the reports or experiments folder; once served, the export
        /// actor hears that the experiment went to a phone (for its auto-delete).
        /// </summary>
        internal sealed partial class DataManagementRequest
        {
            public override WebPart Invoke(Tuple<int, int, string, string, string> request)
            {
                int experimentId = request.Item1;
                int clientId = request.Item2;
                string name = request.Item3;
                string folder = request.Item4;
                string extension = request.Item5;
                log.Info(textFormat).Invoke($"Client {clientId} downloads {folder} file {name}.{extension} of experiment {experimentId}");
                string root = string.Equals(folder, "reports") ? directories.Reports : directories.Experiments;
                WebPart exported = FuncConvert.FromFunc((HttpContext ctx) =>
                {
                    op_LessBang(dataManagement.actor, ManagementMsg.NewExport(ExportActorMsg.NewMobileQRExported(experimentId)));
                    return asyncBuilder.Return(FSharpOption<HttpContext>.Some(ctx));
                });
                return compose(Suave.Files.browseFile(root, $"{name}.{extension}"), exported);
            }
        }

        internal sealed partial class StoreCuvette
        {
            public override FSharpAsync<Unit> Invoke(Cuvette cuvette)
            {
                op_LessBang(cuvetteActors.actor, ItemStorageActor.Msg<Cuvette>.NewAdd(cuvette));
                return asyncBuilder.Zero();
            }
        }

        /// <summary>
        /// The body holds the cuvettes as length-delimited protobuf Cuvette messages (the cuvette
        /// storage's own format); each is added to the cuvette storage.
        /// </summary>
        internal sealed partial class ReceiveCuvettes
        {
            public override FSharpAsync<Unit> Invoke(Unit unitVar)
            {
                MemoryStream body = new MemoryStream(x.request.rawForm);
                List<Cuvette> cuvettes = new List<Cuvette>();
                while (body.Position < body.Length)
                {
                    cuvettes.Add(CuvetteP2D.extractCuvette(PbCuvette.Parser.ParseDelimitedFrom(body)));
                }
                return asyncBuilder.For(cuvettes, new StoreCuvette(cuvetteActors));
            }
        }

        /// <summary>
        /// The body is one protobuf DynamoPreset (the preset storage's own format, read as the
        /// storage reads it, without an instrument's SLS constants); it is added to the preset
        /// storage. A body that is no preset throws, which parsePreset answers with 400.
        /// </summary>
        internal sealed partial class ReceivePreset
        {
            public override FSharpAsync<FSharpOption<HttpContext>> Invoke(Unit unitVar)
            {
                FSharpOption<DynamoPreset> preset = PresetP2D.extractDynamoPreset(PbPreset.Parser.ParseFrom(x.request.rawForm), new SlsConstants(0.0, 0.0));
                if (preset == null)
                {
                    throw new InvalidDataException("The body is not a preset.");
                }
                op_LessBang(presetActors.actor, ItemStorageActor.Msg<DynamoPreset>.NewAdd(preset.Value));
                return Suave.Successful.OK("Received preset.").Invoke(x);
            }
        }
    }
}
