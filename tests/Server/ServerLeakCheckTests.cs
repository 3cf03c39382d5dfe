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
        /// <summary>A successful leak check's live result, started again while the previous workflow still ends (one runs at a time).</summary>
        private static async Task<JToken> leakCheck(TouchClient client, int id)
        {
            while (true)
            {
                await client.send(id, "{\"WorkflowStoreRequest\":\"PerformLeakCheck\"}");
                var state = client.next(m => m["WorkflowStoreResponse"]?["LeakCheckState"] != null)["WorkflowStoreResponse"]["LeakCheckState"];
                if ((string)state["LeakCheckError"] != "WorkflowAlreadyRunning")
                    return client.next(m => m.SelectToken("WorkflowStoreResponse.LeakCheckState.LeakCheckFinished") != null, 120)["WorkflowStoreResponse"]["LeakCheckState"]["LeakCheckFinished"]["Success"];
                await Task.Delay(500);
            }
        }

        [Fact]
        public async Task AClientThatRegistersAfterTwoLeakChecksGetsTheSecondAsTheLiveResultShowedIt()
        {
            using var fixture = new ServerWithInstrument(25310, "--atlas --quiet");
            var (client, id) = await fixture.clients.register(fixture.server);
            await client.connectInstrument(id, fixture.address);
            foreach (var setting in new[] { "PressurizationDuration 0.05", "EquilibrationDuration 0.15", "LeakCheckDuration 0.05" })
            {
                await client.send(id, $"{{\"AdvancedSettingsStoreRequest\":{{\"RunCommand\":[\"Atlas\",\"SetParameter {setting}\"]}}}}");
                ServerStoreTests.answer(client, "AdvancedSettingsStoreResponse", "Output");
            }
            await Task.Delay(3000); // the server reads the settings again on the daemon's "Parameters updated"
            await leakCheck(client, id);
            var second = await leakCheck(client, id);
            ServerStoreTests.answer(client, "WorkflowStoreResponse", "LeakCheck"); // stored: the store sent it

            var (late, _) = await fixture.clients.register(fixture.server);
            var stored = ServerStoreTests.answer(late, "WorkflowStoreResponse", "LeakCheck");
            Assert.Equal((double)second["startPressure"], (double)stored["startPressure"]);
            Assert.Equal((double)second["percentChange"], (double)stored["percentChange"]);
        }
    }
}
