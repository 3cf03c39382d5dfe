using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Microsoft.Data.Sqlite;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Newtonsoft.Json.Linq;
using Xunit;
using static TORRETO.Common.Directories;
using ServerLib = TORRETO.DynamicsTouch.ServerLib.Server;
using Cuvettes = TORRETO.DynamoCore.Common.Cuvettes;
using CuvetteD2P = TORRETO.Dynamo.Management.Storage.Protobuffers.Cuvette.D2P;
using PbPresets = TORRETO.Dynamo.ProtocolBuffers.Presets;

namespace TORRETO.Tests.Server
{
    /// <summary>makeServer on a free loopback port, running until disposed.</summary>
    public sealed class RunningServer : IDisposable
    {
        private readonly ServerLib.StartedServer started;
        private readonly Task running;
        internal readonly HttpClient http = new HttpClient();

        /// <summary>
        /// Each instance gets its own session guid, so each has its own journal.
        /// </summary>
        public RunningServer() : this(false, $"test-routes-{Guid.NewGuid():N}")
        {
        }

        internal RunningServer(bool isWatched, string guid)
        {
            // GetTempFileName creates the file empty. The server writes its port into it once it
            // listens.
            var portFile = Path.GetTempFileName();
            started = ServerLib.makeServer(isWatched, guid, null, null, null, FSharpOption<string>.Some(portFile));
            running = FSharpAsync.StartAsTask(started.server, null, null);
            var deadline = DateTime.UtcNow.AddSeconds(30);
            // After 30 s it goes on regardless. started.port is used for the base address either
            // way.
            while (File.ReadAllText(portFile) == "" && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(50);
            }
            File.Delete(portFile);
            http.BaseAddress = new Uri($"http://127.0.0.1:{started.port}/");
        }

        internal Task<TouchClient> connect() => TouchClient.connect(started.port);

        public void Dispose()
        {
            // Cancel first, then block until the server's async ends. Otherwise the next fixture
            // could start while this one still runs.
            started.cancel.Cancel();
            running.Wait();
            // The chart renderer the server started (a test host is killed, not exited).
            TORRETO.Dynamo.ReportGenerator.Highcharts.stopHighcharts();
        }
    }

    /// <summary>A touch client on the bridge web socket: the JSON of each ClientMsg it gets.</summary>
    internal sealed class TouchClient : IDisposable
    {
        private readonly ClientWebSocket socket = new ClientWebSocket();
        /// <summary>
        /// Unbounded. Messages stay here until next takes them, and next discards each one that
        /// doesn't match.
        /// </summary>
        private readonly BlockingCollection<JToken> received = new BlockingCollection<JToken>();
        /// <summary>
        /// ClientWebSocket allows one SendAsync at a time. The read loop's Pong and a test's send
        /// can overlap, so they queue here.
        /// </summary>
        private readonly SemaphoreSlim sending = new SemaphoreSlim(1);
        /// <summary>
        /// Zero until answerChallenge sets it. Pings that arrive before then get no Pong.
        /// </summary>
        private int id;

        internal static async Task<TouchClient> connect(int port)
        {
            var client = new TouchClient();
            await client.socket.ConnectAsync(new Uri($"ws://127.0.0.1:{port}/socket"), CancellationToken.None);
            // The read loop runs in the background for the socket's whole life. It is not awaited.
            _ = Task.Run(client.read);
            return client;
        }

        private async Task read()
        {
            // A message larger than 64 KiB arrives in several parts, which are joined in message
            // until EndOfMessage.
            var buffer = new byte[1 << 16];
            var message = new MemoryStream();
            try
            {
                while (true)
                {
                    var part = await socket.ReceiveAsync(buffer, CancellationToken.None);
                    // On Close the loop ends. Messages already received stay in received.
                    if (part.MessageType == WebSocketMessageType.Close)
                    {
                        return;
                    }
                    message.Write(buffer, 0, part.Count);
                    if (part.EndOfMessage)
                    {
                        var token = JToken.Parse(Encoding.UTF8.GetString(message.ToArray()));
                        // A client that doesn't answer each Ping is dropped after about 20 s.
                        if (token.Type == JTokenType.String && (string)token == "Ping" && id != 0)
                        {
                            // Not awaited, so reading goes on. The sending semaphore orders this
                            // send against the test's own sends.
                            _ = send(id, $"{{\"Pong\":{id}}}");
                        }
                        // Ping is queued as well. next skips it because it is not a JObject.
                        received.Add(token);
                        // Empties the stream so the next message starts from offset zero.
                        message.SetLength(0);
                    }
                }
            }
            catch (WebSocketException)
            {
            }
        }

        internal async Task send(int clientId, string request)
        {
            await sending.WaitAsync();
            try
            {
                // The request is spliced in as raw text, so it must itself be valid JSON.
                await socket.SendAsync(Encoding.UTF8.GetBytes($"{{\"ClientId\":{clientId},\"Request\":{request}}}"), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            finally
            {
                sending.Release();
            }
        }

        /// <summary>The next message with fields (not Ping) that matches, within 30 s.</summary>
        internal JToken next(Func<JToken, bool> matches, int seconds = 30)
        {
            var deadline = DateTime.UtcNow.AddSeconds(seconds);
            // The remaining time is clamped at zero, because TryTake throws on a negative timeout
            // other than -1. A zero wait takes only what is already queued.
            while (received.TryTake(out var message, deadline - DateTime.UtcNow > TimeSpan.Zero ? deadline - DateTime.UtcNow : TimeSpan.Zero))
            {
                if (message is JObject && matches(message))
                {
                    return message;
                }
            }
            throw new TimeoutException("No such message from the server");
        }

        /// <summary>Answers the challenge; gives the client id.</summary>
        internal async Task<int> answerChallenge()
        {
            // The first element of Challenge is the client id. It is kept so the read loop can
            // answer Pings.
            id = (int)next(m => m["Challenge"] != null)["Challenge"][0];
            await send(id, $"{{\"ChallengeResponse\":{id}}}");
            return id;
        }

        /// <summary>Answers the challenge and waits for RegistrationNeeded; gives the client id.</summary>
        internal async Task<int> register()
        {
            var id = await answerChallenge();
            // Everything received before RegistrationNeeded is discarded, including the stores'
            // pushed state.
            next(m => m["RegistrationNeeded"] != null);
            return id;
        }

        /// <summary>Connects the server to the instrument at that address and waits until it knows the instrument's state.</summary>
        internal async Task connectInstrument(int id, string address)
        {
            await send(id, $"{{\"InstrumentStoreRequest\":{{\"ConnectToInstrument\":\"{address}\"}}}}");
            next(m => (string)m["InstrumentStoreResponse"]?["ConnectingState"] == "Connected");
            // A collection started before the instrument's state is known ends at once in DoorOpen.
            next(m => (bool?)m.SelectToken("InstrumentStoreResponse.InstrumentState.doorOpen") == false);
        }

        /// <summary>
        /// Abort skips the close handshake. The read loop ends through its WebSocketException.
        /// </summary>
        public void Dispose() => socket.Abort();
    }

    /// <summary>
    /// Every test class is in this one collection, so xunit runs them one at a time. Console.SetOut
    /// is process-wide, and the watched tests read console output.
    /// </summary>
    [Collection("Console output")]
    public class ServerRouteTests : IClassFixture<RunningServer>
    {
        private readonly RunningServer server;

        public ServerRouteTests(RunningServer server) => this.server = server;

        /// <summary>
        /// A message from the same store with a different response kind does not match.
        /// </summary>
        internal static bool isStoreResponse(JToken message, string store, string response) =>
            message[store] is JObject && message[store][response] != null;

        [Fact]
        public async Task ClientIpRouteRegistersTheSocketsClientAsAConnectedUser()
        {
            using var client = await server.connect();
            var id = await client.register();
            var response = await server.http.GetAsync($"clientip/{id}");
            Assert.Equal("Received client IP.", await response.Content.ReadAsStringAsync());
            client.next(m => isStoreResponse(m, "InstrumentStoreResponse", "ConnectedUsers")
                && m["InstrumentStoreResponse"]["ConnectedUsers"].Any(user => (string)user["ip"] == "127.0.0.1"));
        }

        [Fact]
        public async Task TestErrorRouteReachesTheClientsAsACatastrophicError()
        {
            using var client = await server.connect();
            await client.register();
            // The client's error dispatcher subscribes after the registration: a report before that is not its.
            for (int attempt = 0; ; attempt++)
            {
                var response = await server.http.GetAsync("testerror");
                Assert.Equal("error set", await response.Content.ReadAsStringAsync());
                try
                {
                    Assert.Equal("Test error URL hit", (string)client.next(m => m["CatastrophicError"] != null, 3)["CatastrophicError"]);
                    return;
                }
                catch (TimeoutException) when (attempt < 9)
                {
                }
            }
        }

        [Fact]
        public async Task CuvetteUploadAddsEachCuvetteToTheWorkflowStore()
        {
            using var client = await server.connect();
            await client.register();
            var names = new[] { $"Quartz {Guid.NewGuid():N}", $"Dip cell {Guid.NewGuid():N}" };
            var body = new MemoryStream();
            foreach (var (cuvette, name) in new[] { Cuvettes.defaultQuartz, Cuvettes.defaultDipcell }.Zip(names))
            {
                var pb = CuvetteD2P.makeCuvette(cuvette);
                pb.Name = name;
                // Each message is written length-delimited, so both cuvettes fit in one body.
                pb.WriteDelimitedTo(body);
            }
            var response = await server.http.PostAsync("cuvettes", new ByteArrayContent(body.ToArray()));
            Assert.Equal("Received cuvettes.", await response.Content.ReadAsStringAsync());
            client.next(m => isStoreResponse(m, "WorkflowStoreResponse", "Cuvettes")
                && names.All(name => m["WorkflowStoreResponse"]["Cuvettes"].Any(c => (string)c["name"] == name)));
        }

        [Fact]
        public async Task CuvetteUploadAnswers400ToABodyThatIsNoCuvettes()
        {
            var response = await server.http.PostAsync("cuvettes", new ByteArrayContent(Encoding.UTF8.GetBytes("not cuvettes")));
            Assert.Equal(400, (int)response.StatusCode);
        }

        [Fact]
        public async Task PresetUploadAddsThePresetToThePresetStore()
        {
            using var client = await server.connect();
            await client.register();
            var name = $"Uploaded {Guid.NewGuid():N}";
            var preset = new PbPresets.DynamoPreset { Name = name, CuvetteUserParametersPreset = new PbPresets.CuvetteUserParametersPreset() };
            var response = await server.http.PostAsync("preset", new ByteArrayContent(preset.ToByteArray()));
            Assert.Equal("Received preset.", await response.Content.ReadAsStringAsync());
            client.next(m => isStoreResponse(m, "PresetStoreResponse", "Presets")
                && m["PresetStoreResponse"]["Presets"].Any(p => (string)p["name"] == name));
        }

        [Fact]
        public async Task PresetUploadAnswers400ToABodyThatIsNoPreset()
        {
            var response = await server.http.PostAsync("preset", new ByteArrayContent(Encoding.UTF8.GetBytes("not a preset")));
            Assert.Equal(400, (int)response.StatusCode);
        }

        [Fact]
        public async Task DataManagementRouteServesAnExperimentsReportToAPhone()
        {
            var name = $"report-{Guid.NewGuid():N}";
            // The finally removes the report even when an assert fails.
            File.WriteAllText(Path.Combine(directories.Reports, name + ".pdf"), "%PDF-1.4 report");
            try
            {
                var response = await server.http.GetAsync($"datamanagement/7/1/{name}/reports/pdf");
                Assert.Equal("application/pdf", response.Content.Headers.ContentType.MediaType);
                Assert.Equal("%PDF-1.4 report", await response.Content.ReadAsStringAsync());
            }
            finally
            {
                File.Delete(Path.Combine(directories.Reports, name + ".pdf"));
            }
        }

        [Fact]
        public async Task StaticFilesAreServedWithTheExtraMimeTypes()
        {
            // This is a no-op when the directory exists.
            Directory.CreateDirectory(directories.QRDownloadApp);
            var name = $"download-{Guid.NewGuid():N}.zip";
            File.WriteAllBytes(Path.Combine(directories.QRDownloadApp, name), new byte[] { 0x50, 0x4b, 5, 6 });
            try
            {
                // The file is requested at the root path. Only the media type for the .zip
                // extension is checked, not the content.
                var response = await server.http.GetAsync(name);
                Assert.Equal("application/zip", response.Content.Headers.ContentType.MediaType);
            }
            finally
            {
                File.Delete(Path.Combine(directories.QRDownloadApp, name));
            }
        }
    }

    [Collection("Console output")]
    public class ServerPersistenceTests
    {
        [Fact]
        public async Task StateIsKeptUnderTheSessionGuidAcrossARestart()
        {
            // A unique guid gives a journal database of its own under directories.Persistence.
            // Both servers below share it.
            var guid = $"test-restart-{Guid.NewGuid():N}";
            int first;
            using (var server = new RunningServer(false, guid))
            using (var client = await server.connect())
            {
                // Answered, and the manager has written the new client (received, started) to its journal:
                // a write after this server stops would take the sequence number of the next server's first write.
                first = await client.register();
                waitForJournal(guid, "/user/client-manager", 2);
            }
            using (var server = new RunningServer(false, guid))
            using (var client = await server.connect())
            {
                // The client manager's next client id comes back from the journal.
                Assert.Equal(first + 1, (int)client.next(m => m["Challenge"] != null)["Challenge"][0]);
            }
        }

        [Fact]
        public async Task AWatchedServerAsksForANewSessionWhenItsJournalCannotBeRead()
        {
            var guid = $"test-broken-{Guid.NewGuid():N}";
            using (var server = new RunningServer(false, guid))
            using (var client = await server.connect())
            {
                var id = await client.register();
                // No instrument listens at that address. Only the change in the selection is
                // needed here.
                await client.send(id, "{\"InstrumentStoreRequest\":{\"ConnectToInstrument\":\"127.0.0.1\"}}");
                // Any ConnectingState will do, since it shows the request reached the instrument
                // store.
                client.next(m => m["InstrumentStoreResponse"]?["ConnectingState"] != null);
                // The selection is in the journal before this server stops.
                waitForJournal(guid, "/user/instrument-selection", 1);
            }
            using (var journal = new SqliteConnection($"Data Source={Path.Combine(directories.Persistence, guid + ".db")}"))
            {
                journal.Open();
                using var spoil = journal.CreateCommand();
                // Every stored event's message is replaced, so recovery from this journal fails.
                spoil.CommandText = "UPDATE journal SET message = X'FFFFFFFFFFFF'";
                spoil.ExecuteNonQuery();
            }
            // The action does nothing. Reading the journal on start is enough to give the restart
            // line.
            Assert.Contains("##RESTART WITH NEW SESSION##", await watchedOutput(guid, server => Task.FromResult<IDisposable>(null)));
        }

        [Fact]
        public async Task AWatchedServerAsksForANewSessionWhenItsJournalCannotBeWritten()
        {
            var guid = $"test-unwritable-{Guid.NewGuid():N}";
            Assert.Contains("##RESTART WITH NEW SESSION##", await watchedOutput(guid, async server =>
            {
                // Challenged, unanswered: the client manager has its journal; no client's router is started.
                using var first = await server.connect();
                // next consumes the challenge without answering it.
                first.next(m => m["Challenge"] != null);
                using (var journal = new SqliteConnection($"Data Source={Path.Combine(directories.Persistence, guid + ".db")}"))
                {
                    journal.Open();
                    using var drop = journal.CreateCommand();
                    // Without the table, the client manager's next journal write fails.
                    drop.CommandText = "DROP TABLE journal";
                    drop.ExecuteNonQuery();
                }
                // The client manager writes each new client to its journal; this one is held until the restart line.
                return await server.connect();
            }));
        }

        /// <summary>Waits (30 s at most) until the session's journal holds that many events of the persistent actor.</summary>
        private static void waitForJournal(string guid, string persistenceId, long events)
        {
            // A connection of its own, opened beside the server's.
            using var journal = new SqliteConnection($"Data Source={Path.Combine(directories.Persistence, guid + ".db")}");
            journal.Open();
            using var count = journal.CreateCommand();
            count.CommandText = "SELECT COUNT(*) FROM journal WHERE persistence_id = $id";
            count.Parameters.AddWithValue("$id", persistenceId);
            var deadline = DateTime.UtcNow.AddSeconds(30);
            // At the deadline it returns without failing. A short journal only shows up in a later
            // assert or in the next server.
            while ((long)count.ExecuteScalar() < events && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>The console output of a watched server on the session, after the action, until its restart line (30 s at most).</summary>
        private static async Task<string> watchedOutput(string guid, Func<RunningServer, Task<IDisposable>> act)
        {
            var output = new StringWriter();
            // The original writer is kept so the finally can restore it.
            var console = Console.Out;
            // Synchronized, because server threads write while the loop below calls ToString.
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                using var server = new RunningServer(true, guid);
                // held is disposed before server, the reverse of declaration order.
                using var held = await act(server);
                var deadline = DateTime.UtcNow.AddSeconds(30);
                while (!output.ToString().Contains("##RESTART WITH NEW SESSION##") && DateTime.UtcNow < deadline)
                {
                    Thread.Sleep(100);
                }
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }
    }
}
