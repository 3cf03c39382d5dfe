using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TORRETO.Tests.Server
{
    /// <summary>The touch clients of a test class, kept connected until the class is done.</summary>
    public sealed class StoreClients : IDisposable
    {
        /// <summary>
        /// Clients are held until the class fixture is disposed, so each stays connected for the
        /// rest of the class.
        /// </summary>
        private readonly ConcurrentBag<TouchClient> clients = new ConcurrentBag<TouchClient>();

        /// <summary>
        /// A client that answered its challenge, and its id. Unlike TouchClient.register it keeps
        /// the messages that come before RegistrationNeeded (the stores send their state on registration).
        /// </summary>
        internal async Task<(TouchClient client, int id)> register(RunningServer server)
        {
            var client = await server.connect();
            clients.Add(client);
            // answerChallenge rather than register, so the pushed state stays queued for the
            // caller.
            return (client, await client.answerChallenge());
        }

        public void Dispose()
        {
            foreach (var client in clients)
            {
                client.Dispose();
            }
        }
    }

    /// <summary>One request to each store of the client manager, through the server's web socket.</summary>
    [Collection("Console output")]
    public class ServerStoreTests : IClassFixture<RunningServer>, IClassFixture<StoreClients>
    {
        private readonly RunningServer server;
        private readonly StoreClients clients;

        public ServerStoreTests(RunningServer server, StoreClients clients)
        {
            this.server = server;
            this.clients = clients;
        }

        /// <summary>The content of the client's next response of that store and kind.</summary>
        internal static JToken answer(TouchClient client, string store, string response) =>
            client.next(m => ServerRouteTests.isStoreResponse(m, store, response))[store][response];

        /// <summary>
        /// A new client sends the request ($ID: its id) and gets the answer: the store's next
        /// response of that kind; pushed: after the one the store sends on registration.
        /// </summary>
        private async Task<JToken> ask(string request, string store, string response, bool pushed = false)
        {
            // A fresh client for each request, so nothing another test received can match.
            var (client, id) = await clients.register(server);
            if (pushed)
            {
                // Discards the registration push, so the value returned is the reply to the
                // request.
                answer(client, store, response);
            }
            await client.send(id, request.Replace("$ID", id.ToString()));
            return answer(client, store, response);
        }

        [Fact]
        public async Task InstrumentStoreAnswersAnAddressThatIsNoneAsAnError() =>
            Assert.Equal("[\"no address\",\"Error\"]", (await ask("{\"InstrumentStoreRequest\":{\"ValidateIPAddress\":\"no address\"}}",
                "InstrumentStoreResponse", "IPAddressValidationResponse")).ToString(Newtonsoft.Json.Formatting.None));

        [Fact]
        public async Task WorkflowStoreAnswersASavedSolventWithTheSolventList()
        {
            var (client, id) = await clients.register(server);
            var name = $"Solvent {Guid.NewGuid():N}";
            await client.send(id, $"{{\"WorkflowStoreRequest\":{{\"SaveSolvent\":{{\"name\":\"{name}\",\"temperatureModel\":\"Aqueous\","
                + "\"refractiveIndex\":1.4,\"viscosity\":1.2,\"temperature\":25.0,\"dielectricConstantModel\":\"Aqueous\",\"dielectricConstant\":0.0}}}");
            // Each call returns the first queued Solvents list meeting the condition. Lists before
            // it are discarded.
            JToken solvents(Func<JToken, bool> have) => client.next(m => m["WorkflowStoreResponse"]?["Solvents"] is JArray list && have(list))["WorkflowStoreResponse"]["Solvents"];
            var saved = solvents(list => list.Any(s => (string)s["name"] == name)).Single(s => (string)s["name"] == name);
            // The solvent is removed again, and the removal is awaited before the assert, so a
            // failing assert leaves nothing behind.
            await client.send(id, $"{{\"WorkflowStoreRequest\":{{\"RemoveSolvent\":{saved["id"]}}}}}");
            solvents(list => list.All(s => (string)s["name"] != name));
            Assert.Equal(1.4, (double)saved["refractiveIndex"]);
        }

        [Fact]
        public async Task ExperimentStoreAnswersADeletionWithTheExperimentList() =>
            Assert.IsType<JArray>(await ask("{\"ExperimentStoreRequest\":{\"DeleteExperiments\":[]}}", "ExperimentStoreResponse", "Experiments", pushed: true));

        [Fact]
        public async Task ResultStoreAnswersANewGraphTraceLimitWithTheResultSettings()
        {
            var (client, id) = await clients.register(server);
            var limit = (int)answer(client, "ResultStoreResponse", "ResultsSettings")["maxNumberOfGraphTraces"];
            // Raised by one and then set back, so later tests see the original limit. The assert
            // comes after the reset.
            await client.send(id, $"{{\"ResultStoreRequest\":{{\"SetMaxNumberOfGraphTraces\":{limit + 1}}}}}");
            var changed = answer(client, "ResultStoreResponse", "ResultsSettings");
            await client.send(id, $"{{\"ResultStoreRequest\":{{\"SetMaxNumberOfGraphTraces\":{limit}}}}}");
            answer(client, "ResultStoreResponse", "ResultsSettings");
            Assert.Equal(limit + 1, (int)changed["maxNumberOfGraphTraces"]);
        }

        [Fact]
        public async Task PresetStoreAnswersADeletionWithThePresetList() =>
            Assert.IsType<JArray>(await ask("{\"PresetStoreRequest\":{\"DeletePresets\":[-1]}}", "PresetStoreResponse", "Presets", pushed: true));

        [Fact]
        public async Task ExportStoreFindsAnExistingNetworkExportLocationValid() =>
            Assert.Equal("Success", (string)await ask($"{{\"ExportStoreRequest\":{{\"ValidateNetworkExportLocation\":[{Newtonsoft.Json.JsonConvert.ToString(Path.GetTempPath())},null]}}}}",
                "ExportStoreResponse", "NetworkExportValidationResponse"));

        [Fact]
        public async Task AnalyticsStoreAnswersTheUserFlow() =>
            Assert.IsType<JArray>(await ask("{\"AnalyticsStoreRequest\":{\"GetUserFlow\":[false,$ID]}}", "AnalyticsStoreResponse", "UserFlow"));

        [Fact]
        public async Task TemperatureSettingsAnswerTheN2PurgeSetting() =>
            Assert.Equal(JTokenType.Boolean, (await ask("{\"TemperatureSettingsRequest\":\"GetN2PurgeAlwaysOn\"}", "WorkflowStoreResponse", "N2PurgeAlwaysOnUpdate", pushed: true)).Type);

        [Fact]
        public async Task AlarmStoreAnswersNoAlarmsWithoutAnInstrument() =>
            Assert.Empty(await ask("{\"AlarmStoreRequest\":\"GetAlarms\"}", "InstrumentStoreResponse", "AlarmState"));
    }

    /// <summary>The instrument stand-in (stubs/instrument) on 127.0.0.1:port..port+9 (24130 unless given) and a server.</summary>
    public class ServerWithInstrument : IDisposable
    {
        internal readonly string address;
        private readonly Process instrument;
        /// <summary>
        /// Field initializers run before the constructor body, so the server starts before the
        /// instrument process.
        /// </summary>
        internal readonly RunningServer server = new RunningServer();
        internal readonly StoreClients clients = new StoreClients();

        public ServerWithInstrument() : this(24130)
        {
        }

        /// <summary>extra: more options of the stand-in (e.g. --atlas).</summary>
        internal ServerWithInstrument(int port, string extra = "")
        {
            address = $"127.0.0.1:{port}";
            // CallerFilePath gives the source file's path at compile time. The dll is found
            // relative to the source tree.
            var standIn = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source()), "../../stubs/instrument/bin/Debug/net10.0/instrument-standin.dll"));
            // The same port serves TCP and UDP.
            instrument = Process.Start(new ProcessStartInfo("dotnet", $"{standIn} --port {port} --udp-port {port} {extra}") { RedirectStandardOutput = true });
            instrument.StandardOutput.ReadLine(); // its banner: listening
            _ = instrument.StandardOutput.BaseStream.CopyToAsync(Stream.Null); // then its command log, which would fill the pipe and stop it
        }

        private static string source([CallerFilePath] string path = null) => path;

        public void Dispose()
        {
            // Clients first, then the server, then the instrument process, so nothing is still
            // talking to a process that has gone.
            clients.Dispose();
            server.Dispose();
            instrument.Kill();
            instrument.WaitForExit();
        }
    }

    [Collection("Console output")]
    public class ServerAdvancedSettingsTests : IClassFixture<ServerWithInstrument>
    {
        private readonly ServerWithInstrument fixture;

        public ServerAdvancedSettingsTests(ServerWithInstrument fixture) => this.fixture = fixture;

        [Fact]
        public async Task AdvancedSettingsStoreAnswersADaemonsCommandHelp()
        {
            var (client, id) = await fixture.clients.register(fixture.server);
            await client.send(id, $"{{\"InstrumentStoreRequest\":{{\"ConnectToInstrument\":\"{fixture.address}\"}}}}");
            // The command help is asked only once the instrument is Connected.
            client.next(m => (string)m["InstrumentStoreResponse"]?["ConnectingState"] == "Connected");
            await client.send(id, "{\"AdvancedSettingsStoreRequest\":{\"GetCommandHelp\":[\"ZetaStarNeon\",\"SetLaserPower\"]}}");
            Assert.Contains("Description=Sets the laser power as a fraction", ServerStoreTests.answer(client, "AdvancedSettingsStoreResponse", "CommandArguments").Values<string>());
        }
    }
}
