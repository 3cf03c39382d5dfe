using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using Akka.Actor;
using Akka.Configuration;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Suave.Http;
using TORRETO.AkkaUtilities;
using static TORRETO.Common.Directories;
using NLogger = NLog.FSharp.Logger;
using ServerMsg = TORRETO.FablePoc.WebGateway.Shared.ServerMsg;
using ClientManager = TORRETO.Dynamo.ClientManagement.ClientManager;
using ClientTypes = TORRETO.Dynamo.ClientManagement.Types;
using InstrumentSelection = TORRETO.Dynamo.ClientManagement.InstrumentSelection;
using CatastrophicError = TORRETO.Dynamo.ClientManagement.CatastrophicError;
using DataManagementActor = TORRETO.Dynamo.Management.DataManagement.DataManagementActor;
using ItemStorageActor = TORRETO.Dynamo.Management.Database.ItemStorageActor;
using CuvetteStorageActor = TORRETO.Dynamo.Management.Storage.CuvetteStorageActor;
using SolventStorageActor = TORRETO.Dynamo.Management.Storage.SolventStorageActor;
using PresetStorageActor = TORRETO.Dynamo.Management.Storage.PresetStorageActor;
using LeakCheckStorageActor = TORRETO.Dynamo.Management.Storage.LeakCheckStorageActor;
using ColorStoreStorageActor = TORRETO.Dynamo.Management.Storage.ColorStoreStorageActor;
using ColorStore = TORRETO.DynamoCore.Common.ColorStore;
using PollingActor = TORRETO.Dynamo.Management.Polling.PollingActor;
using FwCommunicationMonitor = TORRETO.Dynamo.Management.ConnectionMonitor.FwCommunicationMonitor;
using CalculationActor = TORRETO.DynamoCore.Calculation.CalculationActor;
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
        /// The actor system's configuration: F#-shaped messages and events are serialized with
        /// Hyperion, and the persistence journal and snapshots are kept in a SQLite file of the
        /// session guid under the persistence folder, so a restart with the same guid gets the
        /// state back.
        /// </summary>
        internal static Akka.Configuration.Config actorConfig(string guid)
        {
            // The path goes inside a quoted HOCON string, where a backslash starts an escape, so
            // each one is doubled to survive parsing as a literal backslash.
            string db = Path.Combine(directories.Persistence, guid + ".db").Replace("\\", "\\\\");
            return ConfigurationFactory.ParseString($@"
akka.loglevel = INFO
akka.actor.serializers.hyperion = ""Akka.Serialization.HyperionSerializer, Akka.Serialization.Hyperion""
akka.actor.serialization-bindings {{ ""System.Object"" = hyperion }}
akka.persistence.journal.plugin = ""akka.persistence.journal.sql""
akka.persistence.journal.sql {{ connection-string = ""Data Source={db}"", provider-name = ""SQLite.MS"", auto-initialize = true }}
akka.persistence.snapshot-store.plugin = ""akka.persistence.snapshot-store.sql""
akka.persistence.snapshot-store.sql {{ connection-string = ""Data Source={db}"", provider-name = ""SQLite.MS"", auto-initialize = true }}
");
        }

        /// <summary>
        /// The host's own addresses that pass wouldBind: the web server listens on them besides
        /// 127.0.0.1, and the first is the address the clients are told (127.0.0.1 without one).
        /// </summary>
        internal static IPAddress[] hostAddresses() =>
            NetworkInterface.GetAllNetworkInterfaces()
                .Where(nic => nic.OperationalStatus == OperationalStatus.Up)
                .SelectMany(nic => nic.GetIPProperties().UnicastAddresses.Select(a => a.Address))
                .Where(wouldBind)
                .Distinct()
                .ToArray();

        /// <summary>
        /// Starts the actor system (the client manager with its instrument selection, the
        /// storage, data management, export and report actors, persistence under guid with
        /// onPersistenceError for isWatched, the instrument connection to instrument:daemonPort)
        /// and sets up the web server on 127.0.0.1 and the host's addresses: on the given port,
        /// else (with a port listener file) on a free port, else on 8081; the port listener file
        /// gets the port once the server listens. The server runs when the returned async is run.
        /// </summary>
        public static StartedServer makeServer(bool isWatched, string guid, FSharpOption<int> port, FSharpOption<string> instrument, FSharpOption<int> daemonPort, FSharpOption<string> portFile)
        {
            var log = new NLogger("Server");
            int webPort;
            // An F# None option arrives here as null, so a given port always wins over the port
            // file.
            if (port != null)
            {
                webPort = port.Value;
            }
            else if (portFile != null)
            {
                // Binding to port 0 makes the OS choose a free loopback port. The probe is stopped
                // again so the web server can bind that port itself.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                webPort = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            else
            {
                // With neither a port nor a port file there is no way to report a chosen port, so
                // the fixed 8081 is used.
                webPort = 8081;
            }
            IPAddress[] addresses = hostAddresses();
            // This address is handed to the clients in the parameters below, so it must be one the
            // server also binds.
            string serverIp = addresses.Length > 0 ? addresses[0].ToString() : "127.0.0.1";

            // The handler is hooked before the renderer is started, so there is no moment in which
            // the renderer runs without an exit handler.
            AppDomain.CurrentDomain.ProcessExit += killHighchartsOnExit;
            // The chart renderer the reports draw with; killed again on exit.
            TORRETO.Dynamo.ReportGenerator.Cpp.startHighchartsServer("highcharts", directories.HighchartsInfo);
            ActorSystem actorSys = ActorSystem.Create("dynamo", actorConfig(guid));
            // Loads the SQL persistence extension on the new system before any persistent actor
            // starts, so the journal and snapshot plugins named in actorConfig are available.
            Akka.Persistence.Sql.SqlPersistence.Get(actorSys);
            // The handler is installed before any persistent actor is spawned, so a failure during
            // their first recovery is already caught.
            PersistenceError.startErrorHandler(actorSys, FuncConvert.FromAction((PersistentLifecycleEvent err) => onPersistenceError(isWatched, log, actorSys, err)));

            // Created first because the instrument selection and the /testerror route both report
            // through it.
            var errorReporter = new CatastrophicError.Reporter(actorSys);
            var calculation = CalculationActor.start(actorSys);
            var instrumentSelection = InstrumentSelection.start(actorSys, guid, instrument, daemonPort, errorReporter);
            var polling = PollingActor.start(actorSys);
            var cuvettes = ItemStorageActor.start(actorSys, "cuvettes", Path.Combine(directories.Cuvettes, "Cuvettes.db"), new CuvetteStorageActor.Serializer());
            var solvents = ItemStorageActor.start(actorSys, "solvents", Path.Combine(directories.Solvents, "Solvents.db"), new SolventStorageActor.Serializer());
            var presets = ItemStorageActor.start(actorSys, "presets", Path.Combine(directories.Presets, "Presets.db"), new PresetStorageActor.Serializer());
            // Leak checks are the only store started with latestFirst.
            var leakChecks = ItemStorageActor.start(actorSys, "leakChecks", Path.Combine(directories.LeakCheck, "LeakCheck.db"), new LeakCheckStorageActor.Serializer(), latestFirst: true);
            var colors = ItemStorageActor.start(actorSys, "colors", Path.Combine(directories.ColorStore, "Colors.db"), new ColorStoreStorageActor.Serializer());
            // Colors, solvents and cuvettes receive their default items through Initialize;
            // presets and leak checks receive none. NoSender means no reply is expected.
            colors.actor.Tell(ItemStorageActor.Msg<ColorStore.ColorScheme>.NewInitialize(ListModule.Singleton(ColorStore.defaultColorStore)), ActorRefs.NoSender);
            solvents.actor.Tell(ItemStorageActor.Msg<TORRETO.DynamoCore.Common.Solvents.Solvent>.NewInitialize(TORRETO.DynamoCore.Common.Solvents.defaultSolvents), ActorRefs.NoSender);
            cuvettes.actor.Tell(ItemStorageActor.Msg<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>.NewInitialize(TORRETO.DynamoCore.Common.Cuvettes.defaultCuvettes), ActorRefs.NoSender);
            // Depends on the calculation actor and the instrument subscription, so it has to start
            // after both.
            var dataManagement = DataManagementActor.start(actorSys, calculation, instrumentSelection.sub);
            // The initial NoError gives subscribers a value before the monitor has published
            // anything.
            var fwCommunication = PubSub.startPubSubSystemAlwaysUpdateInitial<string, FwCommunicationMonitor.FwCommunicationMonitorMsg>(actorSys, FSharpOption<string>.Some("fw-communication"), FSharpOption<FwCommunicationMonitor.FwCommunicationMonitorMsg>.Some(FwCommunicationMonitor.FwCommunicationMonitorMsg.NoError));
            // The monitor publishes on fwCommunication.pub, and clients read it through
            // fwCommunication.sub, which is passed in the parameters below.
            Akkling.Spawn.spawn(actorSys, "fw-communication-monitor", Akkling.Props.Props<object>.Create<Akkling.Actors.FunActor<object>, Akkling.Actors.Actor<object>, object>(FwCommunicationMonitor.spawn(fwCommunication.pub)));
            // The arguments are positional, so this order has to match Parameters.Make.
            var ps = ClientTypes.Parameters.Make(guid, serverIp, webPort, calculation, instrumentSelection.sub, instrumentSelection.select, polling,
                cuvettes, solvents, presets, leakChecks, colors, dataManagement, errorReporter, fwCommunication.sub);
            var clientMgr = ClientManager.start(actorSys, ps);

            var cancel = new CancellationTokenSource();
            // One token stops both things: Suave gets it through the config below, and this
            // registration terminates the actor system when it is cancelled.
            cancel.Token.Register(() => actorSys.Terminate());
            var defaultConfig = Suave.Web.defaultConfig;
            var config = defaultConfig with
            {
                bindings = ListModule.OfSeq(new[] { IPAddress.Loopback }.Concat(addresses).Select(ip => new HttpBinding(ip, webPort))),
                cancellationToken = cancel.Token,
                logger = new SuaveLogger.MyLogger { baseLogger = defaultConfig.logger, logger = new NLogger("Suave") },
                mimeTypesMap = FuncConvert.FromFunc<string, FSharpOption<MimeType>>(mimeTypes),
                homeFolder = FSharpOption<string>.Some(directories.QRDownloadApp)
            };
            // choose tries these in order and the first part that answers wins. browseHome comes
            // last, serving files from the QRDownloadApp home folder only when no route matched.
            var app = Suave.WebPart.choose(ListModule.OfArray(new WebPart[]
            {
                bridgeServer("/socket", Elmish.Bridge.Bridge.mkServer(init<Unit, ServerMsg>(log, clientMgr), update<Unit, ServerMsg>(log, clientMgr))),
                Suave.Filters.pathScan(
                    new PrintfFormat<FSharpFunc<int, WebPart>, Unit, string, WebPart, int>("/clientip/%d"),
                    FuncConvert.FromFunc((int sessionId) => clientIp(clientMgr, sessionId))),
                compose(Suave.Filters.path("/testerror"), FuncConvert.FromFunc((HttpContext ctx) => testError(errorReporter, ctx))),
                Suave.Filters.pathScan(
                    new PrintfFormat<FSharpFunc<string, WebPart>, Unit, string, WebPart, string>("/reports/%s"),
                    FuncConvert.FromFunc((string filename) => downloadReport(log, filename))),
                compose(compose(Suave.Filters.POST, Suave.Filters.path("/cuvettes")), parseCuvettes(cuvettes)),
                compose(compose(Suave.Filters.POST, Suave.Filters.path("/preset")), parsePreset(presets)),
                Suave.Filters.pathScan(
                    new PrintfFormat<FSharpFunc<Tuple<int, int, string, string, string>, WebPart>, Unit, string, WebPart, Tuple<int, int, string, string, string>>("/datamanagement/%d/%d/%s/%s/%s"),
                    new DataManagementRequest(log, dataManagement)),
                Suave.Files.browseHome
            }));

            // Neither async runs yet. listening completes only once the server async has been run
            // and is accepting connections.
            var (listening, server) = Suave.Web.startWebServerAsync(config, app);
            // Only the listening continuation is started here. The server itself runs when the
            // caller runs StartedServer.server.
            FSharpAsync.Start(ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(listening, FuncConvert.FromFunc((Unit unit) =>
            {
                log.Info(new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit>("Web server listening on port %d")).Invoke(webPort);
                if (portFile != null)
                {
                    // Written only after listening completes, so a reader of the file never sees a
                    // port that is not yet accepting connections. The content is the bare decimal
                    // number, for example "8081".
                    System.IO.File.WriteAllText(portFile.Value, webPort.ToString());
                }
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            })), null);
            // Cancelling cancel stops the web server and terminates the actor system.
            return new StartedServer(server, webPort, cancel);
        }
    }
}
