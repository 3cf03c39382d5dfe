using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;
using static TORRETO.Common.Directories;

namespace TORRETO.Tests.Server
{
    /// <summary>
    /// A server started under a configuration with very low disk-space thresholds and analytics on,
    /// with the instrument stand-in (and its pressurization daemon) on 127.0.0.1:25510-25519.
    /// </summary>
    public sealed class ServerWithConfig : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor, so this holds the config file as it was
        /// before the test's config replaces it; null means there was none.
        /// </summary>
        private readonly string saved = File.Exists(directories.ConfigFile) ? File.ReadAllText(directories.ConfigFile) : null;
        internal readonly ServerWithInstrument fixture;
        /// <summary>
        /// Shared by the tests of the class, which run one after another; only the first one that
        /// needs the instrument connects it.
        /// </summary>
        internal bool connected;

        public ServerWithConfig()
        {
            // Written before the server starts, so the server reads these thresholds and the
            // analytics switch.
            File.WriteAllText(directories.ConfigFile,
                "<DynamoConfig><StorageSpaceSettings AlmostFull=\"0.001\" Full=\"0.002\" /><AnalyticsSettings Enabled=\"true\" /></DynamoConfig>");
            fixture = new ServerWithInstrument(25510, "--atlas --quiet");
        }

        public void Dispose()
        {
            // The server stops before the config is restored; without a saved file the test's
            // config is deleted.
            fixture.Dispose();
            if (saved == null)
                File.Delete(directories.ConfigFile);
            else
                File.WriteAllText(directories.ConfigFile, saved);
        }
    }

    /// <summary>What the first commit provides and the server passes on: the storage-space check, the analytics setting, WorkflowAlreadyRunning.</summary>
    [Collection("Console output")]
    public class ServerPassedOnTests : IClassFixture<ServerWithConfig>
    {
        private readonly ServerWithConfig config;

        public ServerPassedOnTests(ServerWithConfig config) => this.config = config;

        /// <summary>
        /// A missing part of the path gives null, which matches no error name.
        /// </summary>
        private static bool isLeakCheckError(JToken m, string error) => (string)m.SelectToken("WorkflowStoreResponse.LeakCheckState.LeakCheckError") == error;

        /// <summary>The item of that name in the next list of the workflow store's kind that has it.</summary>
        private static JToken named(TouchClient client, string kind, string name) =>
            client.next(m => m.SelectToken($"WorkflowStoreResponse.{kind}") is JArray list && list.Any(i => (string)i["name"] == name))["WorkflowStoreResponse"][kind].First(i => (string)i["name"] == name);

        /// <summary>A new client, once the server is connected to the stand-in and knows its state (the first client connects it).</summary>
        private async Task<(TouchClient client, int id)> connectedClient()
        {
            var (client, id) = await config.fixture.clients.register(config.fixture.server);
            if (!config.connected)
            {
                await client.connectInstrument(id, config.fixture.address);
                config.connected = true;
            }
            return (client, id);
        }

        [Fact]
        public async Task ClientsAreToldTheConfiguredAnalyticsSwitch()
        {
            // No connection is needed, since the analytics switch is sent on registration.
            var (client, _) = await config.fixture.clients.register(config.fixture.server);
            Assert.True((bool)ServerStoreTests.answer(client, "AnalyticsStoreResponse", "AnalyticsEnabled"));
        }

        [Fact]
        public async Task ASavedExperimentRaisesTheStorageAlarmAboveTheFullThreshold()
        {
            var (client, id) = await connectedClient();
            // A unique name for the solvent, cuvette and experiment, so each can be found and then
            // removed.
            var name = $"i{Guid.NewGuid():N}";
            await client.send(id, $"{{\"WorkflowStoreRequest\":{{\"SaveSolvent\":{{\"name\":\"{name}\",\"temperatureModel\":\"Aqueous\","
                + "\"refractiveIndex\":1.33,\"viscosity\":0.89,\"temperature\":25.0,\"dielectricConstantModel\":\"Aqueous\",\"dielectricConstant\":0.0}}}");
            var solvent = named(client, "Solvents", name);
            await client.send(id, $"{{\"WorkflowStoreRequest\":{{\"NewCuvette\":{{\"cuvetteVolume\":\"Unknown\",\"name\":\"{name}\",\"serialNumber\":null}}}}}}");
            var cuvette = named(client, "Cuvettes", name);
            await client.send(id, "{\"WorkflowStoreRequest\":{\"StartCollection\":[{\"UserCuvetteParams\":{\"numMeasurements\":1,\"numAcqs\":1,\"acqTime\":1.0,"
                + "\"temperature\":25.0,\"temperatureLock\":\"SetButDontWait\",\"pressurize\":false,\"equilibrationTime\":0.0,"
                + $"\"solvent\":\"{name}\",\"cuvette\":\"{name}\",\"slsParameters\":{{\"rgModel\":null,\"a2\":null,\"c\":null,\"dndc\":null,\"material\":null}},"
                + $"\"postCollectionSetPoint\":null,\"disableLaser\":false,\"resultName\":\"{name}\",\"elsParameters\":{{\"zetaPotentialModel\":\"Smoluchowski\","
                + "\"ionicStrength\":0.01,\"useRhFromDlsMeasurement\":false,\"rH\":1.0,\"electricFieldFrequency\":10.0,\"elsCollectionPeriod\":5.0,"
                + "\"adaptiveElsCollectionOn\":false,\"adaptiveRelStdErrorThreshold\":0.1,\"adaptiveAbsStdErrorThreshold\":0.1,\"adaptiveFieldStrength\":\"Default\","
                + "\"maxElsCollectionPeriod\":10.0,\"nominalFieldStrength\":1.0}}},\"Size\"]}}");
            // The alarm states sent on registration come before the collection; the next one comes of the saved file.
            client.next(m => m.SelectToken("InstrumentStoreResponse.MeasurementState.Collecting") != null);
            // The alarm state and the experiment list may come in different messages; ??= keeps
            // the first of each.
            JToken alarms = null, experiment = null;
            client.next(m =>
            {
                alarms ??= m.SelectToken("InstrumentStoreResponse.SoftwareAlarmState");
                experiment ??= (m.SelectToken("ExperimentStoreResponse.Experiments") as JArray)?.FirstOrDefault(e => (string)e["name"] == name);
                return alarms != null && experiment != null;
            }, 60);
            // The cleanup comes before the assertion, so a missing alarm still removes the
            // experiment, solvent and cuvette.
            await client.send(id, $"{{\"ExperimentStoreRequest\":{{\"DeleteExperiments\":[{experiment["id"]}]}}}}");
            await client.send(id, $"{{\"WorkflowStoreRequest\":{{\"RemoveSolvent\":{solvent["id"]}}}}}");
            await client.send(id, $"{{\"WorkflowStoreRequest\":{{\"RemoveCuvette\":{cuvette["id"]}}}}}");
            // Usage above the configured Full threshold raises the full alarm.
            Assert.Contains("Disk Space Full", alarms.Select(a => (string)a["btn"]));
        }

        [Fact]
        public async Task AWorkflowStartWhileALeakCheckRunsIsAnsweredWorkflowAlreadyRunning()
        {
            var (client, id) = await connectedClient();
            await client.send(id, "{\"WorkflowStoreRequest\":\"PerformLeakCheck\"}");
            // Waiting for pressurization shows the leak check is running before the second start
            // is sent.
            client.next(m => m.SelectToken("WorkflowStoreResponse.LeakCheckState.WaitingForPressurization") != null);
            await client.send(id, "{\"WorkflowStoreRequest\":\"PerformLeakCheck\"}");
            client.next(m => isLeakCheckError(m, "WorkflowAlreadyRunning"));
            // Another client's start is refused by the workflow manager.
            var (other, otherId) = await config.fixture.clients.register(config.fixture.server);
            await other.send(otherId, "{\"WorkflowStoreRequest\":\"PerformLeakCheck\"}");
            other.next(m => isLeakCheckError(m, "WorkflowAlreadyRunning"));
            // Cancelling ends the leak check, so later tests find no workflow running.
            await client.send(id, "{\"WorkflowStoreRequest\":\"CancelLeakCheck\"}");
            client.next(m => isLeakCheckError(m, "Cancelled"));
        }
    }
}
