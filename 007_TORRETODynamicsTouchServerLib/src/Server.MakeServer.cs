using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Suave.Http;
using static TORRETO.Common.Directories;
using NLogger = NLog.FSharp.Logger;
using WebPart = Microsoft.FSharp.Core.FSharpFunc<Suave.Http.HttpContext, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<Suave.Http.HttpContext>>>;

namespace TORRETO.DynamicsTouch.ServerLib
{
    public static partial class Server
    {
        /// <summary>
        /// What makeServer gives back: the web server's async, which runs until the server stops,
        /// the port it listens on, and the source that stops it.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class StartedServer
        {
            public StartedServer(FSharpAsync<Unit> server, int port, CancellationTokenSource cancel)
            {
                this.server = server;
                this.port = port;
                this.cancel = cancel;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpAsync<Unit> server { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public int port { get; }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public CancellationTokenSource cancel { get; }
        }

        /// <summary>
        /// Sets up the web server on 127.0.0.1: on the given port, else (with a port listener file)
        /// on a free port, else on 8081; the port listener file gets the port once the server
        /// listens. The server runs when the returned async is run.
        /// The actor system (client manager, stores, persistence under guid with
        /// onPersistenceError for isWatched, the instrument connection to instrument:daemonPort)
        /// and the routes of Server.cs join here with parts 015 and 017.
        /// </summary>
        public static StartedServer makeServer(bool isWatched, string guid, FSharpOption<int> port, FSharpOption<string> instrument, FSharpOption<int> daemonPort, FSharpOption<string> portFile)
        {
            var log = new NLogger("Server");
            int webPort;
            if (port != null)
            {
                webPort = port.Value;
            }
            else if (portFile != null)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                webPort = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            else
            {
                webPort = 8081;
            }

            var cancel = new CancellationTokenSource();
            var config = Suave.Web.defaultConfig with
            {
                bindings = FSharpList<HttpBinding>.Cons(HttpBinding.createSimple("127.0.0.1", webPort), FSharpList<HttpBinding>.Empty),
                cancellationToken = cancel.Token,
                // Until Server.cs's mimeTypes joins: Suave's types and the PDF of the reports.
                mimeTypesMap = FuncConvert.FromFunc((string extension) =>
                    Suave.Writers.defaultMimeTypesMap(extension)
                    ?? (string.Equals(extension, ".pdf") ? Suave.Writers.createMimeType("application/pdf", false) : FSharpOption<MimeType>.None)),
                homeFolder = FSharpOption<string>.Some(directories.QRDownloadApp)
            };
            var app = Suave.WebPart.choose(ListModule.OfArray(new WebPart[]
            {
                // Reports download from the reports folder (Server.cs's downloadReport once it joins).
                Suave.Filters.pathScan(
                    new PrintfFormat<FSharpFunc<string, WebPart>, Unit, string, WebPart, string>("/reports/%s"),
                    FuncConvert.FromFunc((string filename) => Suave.Files.browseFile(directories.Reports, filename))),
                Suave.Files.browseHome
            }));

            var (listening, server) = Suave.Web.startWebServerAsync(config, app);
            FSharpAsync.Start(ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(listening, FuncConvert.FromFunc((Unit unit) =>
            {
                log.Info(new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit>("Web server listening on port %d")).Invoke(webPort);
                if (portFile != null)
                {
                    File.WriteAllText(portFile.Value, webPort.ToString());
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            })), null);
            return new StartedServer(server, webPort, cancel);
        }
    }
}
