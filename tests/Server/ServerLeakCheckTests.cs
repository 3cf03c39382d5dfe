using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TORRETO.Tests.Server
{
    /// <summary>
    /// Leak checks through the server against the instrument stand-in with the pressurization
    /// daemon (--atlas) on 127.0.0.1:25310-25319, its durations shortened through the Advanced settings store.
    /// </summary>
    [Collection("Console output")]
    public class ServerLeakCheckTests
    {
        private static string source([CallerFilePath] string path = null) => path;

        /// <summary>A successful leak check's live result, once the client's request was taken (one runs at a time).</summary>
        private static async Task<JToken> leakCheck(TouchClient client, int id)
        {
            bool state(JToken m, string s) => m["WorkflowStoreResponse"]?["LeakCheckState"]?[s] != null;
            for (int attempt = 0; ; attempt++)
            {
                await client.send(id, "{\"WorkflowStoreRequest\":\"PerformLeakCheck\"}");
                try
                {
                    client.next(m => m["WorkflowStoreResponse"]?["LeakCheckState"] != null && !state(m, "LeakCheckFinished"), 3);
                    return client.next(m => state(m, "LeakCheckFinished"), 120)["WorkflowStoreResponse"]["LeakCheckState"]["LeakCheckFinished"]["Success"];
                }
                catch (System.TimeoutException) when (attempt < 20)
                {
                }
            }
        }

        [Fact]
        public async Task AClientThatRegistersAfterTwoLeakChecksGetsTheSecondAsTheLiveResultShowedIt()
        {
            var standIn = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source()), "../../stubs/instrument/bin/Debug/net10.0/instrument-standin.dll"));
            using var instrument = Process.Start(new ProcessStartInfo("dotnet", $"{standIn} --port 25310 --udp-port 25310 --atlas --quiet") { RedirectStandardOutput = true });
            instrument.StandardOutput.ReadLine(); // its banner: listening
            try
            {
                using var server = new RunningServer();
                using var clients = new StoreClients();
                var (client, id) = await clients.register(server);
                await client.send(id, "{\"InstrumentStoreRequest\":{\"ConnectToInstrument\":\"127.0.0.1:25310\"}}");
                client.next(m => (string)m["InstrumentStoreResponse"]?["ConnectingState"] == "Connected");
                foreach (var setting in new[] { "PressurizationDuration 0.05", "EquilibrationDuration 0.15", "LeakCheckDuration 0.05" })
                {
                    await client.send(id, $"{{\"AdvancedSettingsStoreRequest\":{{\"RunCommand\":[\"Atlas\",\"SetParameter {setting}\"]}}}}");
                    ServerStoreTests.answer(client, "AdvancedSettingsStoreResponse", "Output");
                }
                await Task.Delay(3000); // the server reads the settings again on the daemon's "Parameters updated"
                await leakCheck(client, id);
                var second = await leakCheck(client, id);
                ServerStoreTests.answer(client, "WorkflowStoreResponse", "LeakCheck"); // stored: the store sent it

                var (late, _) = await clients.register(server);
                var stored = ServerStoreTests.answer(late, "WorkflowStoreResponse", "LeakCheck");
                Assert.Equal((double)second["startPressure"], (double)stored["startPressure"]);
                Assert.Equal((double)second["percentChange"], (double)stored["percentChange"]);
            }
            finally
            {
                instrument.Kill();
                instrument.WaitForExit();
            }
        }
    }
}
