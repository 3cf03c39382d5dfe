/*
 * Builds the parts of a Suave web server that serves files, takes cuvette and preset uploads, and
 * links client sessions to an Akka client manager through Elmish.Bridge. Request handlers are F#
 * WebPart functions (context to an async optional context), built from delayed asyncs and closure
 * objects that capture actor references and the request context. MyLogger copies Suave's log
 * output into NLog. onPersistenceError and killHighchartsOnExit handle Akka persistence failures
 * and process shutdown.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Suave.Http;
using Suave.Logging;
using static TORRETO.Common.Directories;
using NLogger = NLog.FSharp.Logger;
using ClientMsg = TORRETO.FablePoc.WebGateway.Shared.ClientMsg;
using ServerMsg = TORRETO.FablePoc.WebGateway.Shared.ServerMsg;
using ClientManagerRef = Akkling.ActorRefs.IActorRef<TORRETO.Dynamo.ClientManagement.ClientManager.Cmd>;
using Reporter = TORRETO.Dynamo.ClientManagement.CatastrophicError.Reporter;
using Highcharts = TORRETO.Dynamo.ReportGenerator.Highcharts;
using Cuvette = TORRETO.DynamoCore.Common.Cuvettes.Cuvette;
using DataManagementActors = TORRETO.Dynamo.Management.DataManagement.DataManagementActor.DataManagementActors;
using CuvetteActors = TORRETO.Dynamo.Management.Database.ItemStorageActor.DatabaseActors<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>;
using PresetActors = TORRETO.Dynamo.Management.Database.ItemStorageActor.DatabaseActors<TORRETO.DynamoCore.Common.Presets.DynamoPreset>;
using WebPart = Microsoft.FSharp.Core.FSharpFunc<Suave.Http.HttpContext, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Suave.Http.HttpContext>>>;
using InboxCreator = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>, System.Tuple<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;

namespace TORRETO.DynamicsTouch.ServerLib
{
    public static partial class Server
    {
        /// <summary>
        /// Expression-bodied, so each use fetches the default F# async builder anew instead of
        /// storing it in a field.
        /// </summary>
        private static FSharpAsyncBuilder asyncBuilder => ExtraTopLevelOperators.DefaultAsyncBuilder;

        /// <summary>
        /// Gives the "%s" format that turns NLog's printf-style methods into plain string loggers,
        /// as in log.Debug(textFormat).Invoke(text).
        /// </summary>
        private static PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit> textFormat =>
            new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit>("%s");

        //
        // Mime types served besides Suave's defaults
        internal static FSharpOption<MimeType> mp3MimeType(string extension) =>
            string.Equals(extension, ".mp3") ? Suave.Writers.createMimeType("audio/mpeg", false) : FSharpOption<MimeType>.None;

        /// <summary>
        /// Comparison is ordinal and case-sensitive, so ".PDF" does not match; the same holds for
        /// the other extension checks.
        /// </summary>
        internal static FSharpOption<MimeType> pdfMimeType(string extension) =>
            string.Equals(extension, ".pdf") ? Suave.Writers.createMimeType("application/pdf", false) : FSharpOption<MimeType>.None;

        internal static FSharpOption<MimeType> zipMimeType(string extension) =>
            string.Equals(extension, ".zip") ? Suave.Writers.createMimeType("application/zip", false) : FSharpOption<MimeType>.None;

        /// <summary>
        /// At runtime F# None is null, so each ?? tries the next lookup only when the one before
        /// returned None. For ".zip", if the default map and the mp3 and pdf checks all give None,
        /// zipMimeType supplies application/zip. The first match always wins.
        /// </summary>
        internal static FSharpOption<MimeType> mimeTypes(string extension) =>
            Suave.Writers.defaultMimeTypesMap(extension)
            ?? mp3MimeType(extension)
            ?? pdfMimeType(extension)
            ?? zipMimeType(extension);

        internal static bool wouldBind(IPAddress ip) =>
            ip.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(ip);

        /// <summary>
        /// Returns a curried closure that takes the dispatcher for ClientMsg values, then the init
        /// argument. It yields a unit model and a command list, with the logger and client manager
        /// captured in SessionInit.
        /// </summary>
        internal static FSharpFunc<FSharpFunc<ClientMsg, Unit>, FSharpFunc<TArg, Tuple<Unit, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>>>> init<TArg, TMsg>(NLogger log, ClientManagerRef clientMgr) =>
            new SessionInit<TArg, TMsg>(log, clientMgr);

        /// <summary>
        /// Curried like init, but with a third step: dispatcher, then the incoming ServerMsg, then
        /// the current model. It returns the new model and commands, with the logger and client
        /// manager captured in SessionUpdate.
        /// </summary>
        internal static FSharpFunc<FSharpFunc<ClientMsg, Unit>, FSharpFunc<ServerMsg, FSharpFunc<TModel, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>>>>> update<TModel, TMsg>(NLogger log, ClientManagerRef clientMgr) =>
            new SessionUpdate<TModel, TMsg>(log, clientMgr);

        /// <summary>
        /// Passes the endpoint and inbox creator straight to Elmish.Bridge's Suave server.
        /// </summary>
        internal static WebPart bridgeServer(string endpoint, InboxCreator inboxCreator) =>
            Elmish.Bridge.Suave.server(endpoint, inboxCreator);

        /// <summary>
        /// Delay makes AnnounceClientIp run each time the returned async is started for a request,
        /// not when the WebPart is built. Each run sees that request's context and the captured
        /// session id.
        /// </summary>
        internal static WebPart setSessionId(ClientManagerRef clientMgr, int sessionId) =>
            FuncConvert.FromFunc((HttpContext x) => asyncBuilder.Delay(new AnnounceClientIp(clientMgr, sessionId, x)));

        /// <summary>
        /// compose runs setSessionId first; the OK text is sent only if that step yields Some.
        /// </summary>
        internal static WebPart clientIp(ClientManagerRef clientMgr, int sessionId) =>
            compose(setSessionId(clientMgr, sessionId), Suave.Successful.OK("Received client IP."));

        internal static FSharpAsync<FSharpOption<HttpContext>> testError(Reporter errorReporter, HttpContext ctx)
        {
            // The report happens before the 200 response, so each hit of this handler raises one
            // report.
            errorReporter.Report("Test error URL hit");
            return Suave.Successful.OK("error set").Invoke(ctx);
        }

        //
        // Download of generated reports
        internal static WebPart downloadReport(NLogger log, string filename)
        {
            // The filename is only logged here; browseFile resolves it under the reports
            // directory.
            log.Debug(textFormat).Invoke($"Request to download report {filename}");
            return Suave.Files.browseFile(directories.Reports, filename);
        }

        //
        // Cuvettes input endpoint
        internal static WebPart parseCuvettes(CuvetteActors cuvetteActors) =>
            FuncConvert.FromFunc((HttpContext x) => asyncBuilder.Delay(FuncConvert.FromFunc((Unit unit) =>
                asyncBuilder.TryWith(
                    asyncBuilder.Bind(
                        asyncBuilder.Delay(new ReceiveCuvettes(cuvetteActors, x)),
                        FuncConvert.FromFunc((Unit done) => Suave.Successful.OK("Received cuvettes.").Invoke(x))),
                    FuncConvert.FromFunc((Exception ex) => badRequest(x, ex))))));

        /// <summary>
        /// ReceivePreset produces the HTTP result itself. The cuvette handler is different: its
        /// receive step returns unit, and the OK response is bound after it. Here only exceptions
        /// from ReceivePreset reach badRequest.
        /// </summary>
        internal static WebPart parsePreset(PresetActors presetActors) =>
            FuncConvert.FromFunc((HttpContext x) => asyncBuilder.Delay(FuncConvert.FromFunc((Unit unit) =>
                asyncBuilder.TryWith(
                    asyncBuilder.Delay(new ReceivePreset(presetActors, x)),
                    FuncConvert.FromFunc((Exception ex) => badRequest(x, ex))))));

        /// <summary>
        /// Logs every persistence error first. What happens next depends on isWatched: either the
        /// actor system stops, or the whole process exits.
        /// </summary>
        internal static void onPersistenceError(bool isWatched, NLogger log, Akka.Actor.ActorSystem actorSys, Akkling.Persistence.PersistentLifecycleEvent err)
        {
            log.Error(textFormat).Invoke($"Got akka persistence error: {err}");
            if (isWatched)
            {
                // This exact marker text goes to standard output before shutdown, so anything
                // matching on it depends on the text as shown.
                Console.WriteLine($"##RESTART WITH NEW SESSION##: {err}");
                // Wait blocks the calling thread until the actor system has terminated.
                actorSys.Terminate().Wait();
            }
            else
            {
                Console.WriteLine($"Got persistence error: {err}");
                // Exit code 1 ends the process at once, without the actor system shutdown done in
                // the other branch.
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// The signature fits an EventHandler, so it can be attached to a process exit event.
        /// </summary>
        internal static void killHighchartsOnExit(object sender, EventArgs e)
        {
            // The manager's own kill first, so that its Exited handler doesn't start another.
            Highcharts.stopHighcharts();
            // Stops the Highcharts process using the information stored under the Highcharts info
            // directory entry.
            Highcharts.killHighcharts(directories.HighchartsInfo);
        }

        /// <summary>
        /// Suave.WebPart.bind passes first's result to second only when it is Some, so a None from
        /// first skips second and becomes the overall result.
        /// </summary>
        private static WebPart compose(WebPart first, WebPart second) =>
            FuncConvert.FromFunc((HttpContext ctx) => Suave.WebPart.bind(second, first.Invoke(ctx)));

        /// <summary>
        /// An F# record of file metadata with structural equality, ordering and hashing over the
        /// fields name, creationDate, extension and size.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class File : IEquatable<File>, IStructuralEquatable, IComparable<File>, IComparable, IStructuralComparable
        {
            public File(string name, string creationDate, string extension, long size)
            {
                this.name = name;
                this.creationDate = creationDate;
                this.extension = extension;
                this.size = size;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string name { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string creationDate { get; }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string extension { get; }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public long size { get; }

            /// <summary>
            /// "%+A" prints the record with its field names.
            /// </summary>
            public override string ToString() =>
                ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<File, string>, Unit, string, string>("%+A")).Invoke(this);

            /// <summary>
            /// Orders records field by field: ordinal name, then ordinal creationDate, then ordinal
            /// extension, then size. For example, "a" sorts before "b" whatever the sizes. Dates
            /// compare as text, not as times.
            /// </summary>
            public int CompareTo(File obj)
            {
                if (obj == null)
                {
                    // Any record sorts after null.
                    return 1;
                }

                int result = string.CompareOrdinal(name, obj.name);
                if (result != 0)
                {
                    return result;
                }

                result = string.CompareOrdinal(creationDate, obj.creationDate);
                if (result != 0)
                {
                    return result;
                }

                result = string.CompareOrdinal(extension, obj.extension);
                if (result != 0)
                {
                    return result;
                }

                return size.CompareTo(obj.size);
            }

            /// <summary>
            /// A non-File argument makes the cast throw InvalidCastException; a null argument
            /// becomes a null File and compares as 1.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((File)obj);

            /// <summary>
            /// The comparer is ignored; ordering always follows the typed CompareTo.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => CompareTo((File)obj);

            /// <summary>
            /// Folds the fields in reverse order (size, extension, creationDate, name) with hash =
            /// seed + field + (hash &lt;&lt; 6) + (hash &gt;&gt; 2). Overflow wraps because of
            /// unchecked. Null strings add 0. The comparer is not used.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                const int seed = -1640531527;
                unchecked
                {
                    int hash = 0;
                    // Splits the 64-bit size into two halves and XORs them together. Size 5 gives
                    // 5 ^ 0 = 5, so the first step is seed + 5.
                    hash = seed + (((int)size ^ (int)(size >> 32)) + ((hash << 6) + (hash >> 2)));
                    hash = seed + ((extension?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
                    hash = seed + ((creationDate?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
                    hash = seed + ((name?.GetHashCode() ?? 0) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
            }

            public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// as turns a non-File into null, so such an argument is never equal.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as File);

            /// <summary>
            /// String fields are compared ordinally, and a null argument gives false. Two records
            /// that are equal here also get equal hash codes, since both use the same four fields.
            /// </summary>
            public bool Equals(File obj) =>
                obj != null
                && string.Equals(name, obj.name)
                && string.Equals(creationDate, obj.creationDate)
                && string.Equals(extension, obj.extension)
                && size == obj.size;

            public override bool Equals(object obj) => Equals(obj as File);
        }

        [Serializable]
        internal sealed partial class SessionInit<TArg, TMsg> : OptimizedClosures.FSharpFunc<FSharpFunc<ClientMsg, Unit>, TArg, Tuple<Unit, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>>>
        {
            /// <summary>
            /// The session closures keep their captured values in public fields.
            /// </summary>
            public NLogger log;
            public ClientManagerRef clientMgr;

            internal SessionInit(NLogger log, ClientManagerRef clientMgr)
            {
                this.log = log;
                this.clientMgr = clientMgr;
            }
        }

        [Serializable]
        internal sealed partial class SessionUpdate<TModel, TMsg> : OptimizedClosures.FSharpFunc<FSharpFunc<ClientMsg, Unit>, ServerMsg, TModel, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>>>
        {
            public NLogger log;
            public ClientManagerRef clientMgr;

            internal SessionUpdate(NLogger log, ClientManagerRef clientMgr)
            {
                this.log = log;
                this.clientMgr = clientMgr;
            }
        }

        [Serializable]
        internal sealed partial class AnnounceClientIp : FSharpFunc<Unit, FSharpAsync<FSharpOption<HttpContext>>>
        {
            public ClientManagerRef clientMgr;
            public int sessionId;
            public HttpContext x;

            internal AnnounceClientIp(ClientManagerRef clientMgr, int sessionId, HttpContext x)
            {
                this.clientMgr = clientMgr;
                this.sessionId = sessionId;
                this.x = x;
            }
        }

        [Serializable]
        internal sealed partial class DataManagementRequest : FSharpFunc<Tuple<int, int, string, string, string>, WebPart>
        {
            /// <summary>
            /// Captures the logger and the data-management actors for a function that turns an
            /// (int, int, string, string, string) tuple into a WebPart.
            /// </summary>
            public NLogger log;
            public DataManagementActors dataManagement;

            internal DataManagementRequest(NLogger log, DataManagementActors dataManagement)
            {
                this.log = log;
                this.dataManagement = dataManagement;
            }
        }

        [Serializable]
        internal sealed partial class StoreCuvette : FSharpFunc<Cuvette, FSharpAsync<Unit>>
        {
            /// <summary>
            /// A function from one Cuvette to an async unit, holding the cuvette database actors.
            /// </summary>
            public CuvetteActors cuvetteActors;

            internal StoreCuvette(CuvetteActors cuvetteActors)
            {
                this.cuvetteActors = cuvetteActors;
            }
        }

        [Serializable]
        internal sealed partial class ReceiveCuvettes : FSharpFunc<Unit, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Captures the actors and the request context so the upload can be read when the
            /// delayed async runs.
            /// </summary>
            public CuvetteActors cuvetteActors;
            public HttpContext x;

            internal ReceiveCuvettes(CuvetteActors cuvetteActors, HttpContext x)
            {
                this.cuvetteActors = cuvetteActors;
                this.x = x;
            }
        }

        [Serializable]
        internal sealed partial class ReceivePreset : FSharpFunc<Unit, FSharpAsync<FSharpOption<HttpContext>>>
        {
            public PresetActors presetActors;
            public HttpContext x;

            internal ReceivePreset(PresetActors presetActors, HttpContext x)
            {
                this.presetActors = presetActors;
                this.x = x;
            }
        }

        public static class SuaveLogger
        {
            /// <summary>
            /// "%A" writes Suave's Message structurally into the NLog line.
            /// </summary>
            private static PrintfFormat<FSharpFunc<Message, Unit>, Unit, string, Unit> messageFormat =>
                new PrintfFormat<FSharpFunc<Message, Unit>, Unit, string, Unit>("%A");

            [Serializable]
            public partial class MyLogger : Logger
            {
                /// <summary>
                /// Both fields must be set before logging; a null here throws on the first message.
                /// </summary>
                internal Logger baseLogger;
                internal NLogger logger;

                void Logger.log(LogLevel level, FSharpFunc<LogLevel, Message> f)
                {
                    // Verbose and Debug both go to NLog Debug, and Info and Warn keep their level.
                    // Every other level, such as Error or Fatal, goes to NLog Error.
                    switch (level.Tag)
                    {
                        case LogLevel.Tags.Verbose:
                        case LogLevel.Tags.Debug:
                            // f builds the message for NLog here. baseLogger then receives f
                            // itself, so the message may be built again there.
                            logger.Debug(messageFormat).Invoke(f.Invoke(level));
                            break;
                        case LogLevel.Tags.Info:
                            logger.Info(messageFormat).Invoke(f.Invoke(level));
                            break;
                        case LogLevel.Tags.Warn:
                            logger.Warn(messageFormat).Invoke(f.Invoke(level));
                            break;
                        default:
                            logger.Error(messageFormat).Invoke(f.Invoke(level));
                            break;
                    }
                    // Every message also reaches the base logger after it has gone to NLog.
                    baseLogger.log(level, f);
                }

                FSharpAsync<Unit> Logger.logWithAck(LogLevel level, FSharpFunc<LogLevel, Message> f) =>
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit unit) =>
                    {
                        // Writes at NLog Info whatever the Suave level is, then returns the base
                        // logger's acknowledgement async. Because of Delay, nothing is logged
                        // until that async is started.
                        logger.Info(messageFormat).Invoke(f.Invoke(level));
                        return baseLogger.logWithAck(level, f);
                    }));
            }
        }
    }
}
