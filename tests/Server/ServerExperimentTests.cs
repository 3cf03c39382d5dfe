using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TORRETO.Tests.Server
{
    /// <summary>
    /// The instrument stand-in on 127.0.0.1:25110-25119, a server connected to it, and a DLS size
    /// experiment collected there (written as a legacy experiment file).
    /// </summary>
    public sealed class ServerWithExperiment : ServerWithInstrument
    {
        internal readonly int experimentId;

        public ServerWithExperiment() : base(25110)
        {
            // A constructor cannot await, so the setup blocks on each task.
            var (client, id) = clients.register(server).Result;
            bool listed(JToken m, string store, string list, string name) =>
                ServerRouteTests.isStoreResponse(m, store, list) && m[store][list].Any(item => (string)item["name"] == name);
            client.connectInstrument(id, address).Wait();
            client.send(id, "{\"WorkflowStoreRequest\":{\"NewCuvette\":{\"cuvetteVolume\":\"FourtyFiveMicroLiters\",\"name\":\"Test cell\",\"serialNumber\":null}}}").Wait();
            // Waits until the cell is listed, so StartCollection can name it.
            client.next(m => listed(m, "WorkflowStoreResponse", "Cuvettes", "Test cell"));
            client.send(id, "{\"WorkflowStoreRequest\":{\"SaveSolvent\":{\"name\":\"Test water\",\"temperatureModel\":\"Aqueous\",\"refractiveIndex\":1.333,"
                + "\"viscosity\":0.89,\"temperature\":25.0,\"dielectricConstantModel\":\"Aqueous\",\"dielectricConstant\":78.5}}}").Wait();
            client.next(m => listed(m, "WorkflowStoreResponse", "Solvents", "Test water"));
            // A unique result name tells this experiment apart from experiments of earlier runs.
            var name = $"dls-{Guid.NewGuid():N}";
            client.send(id, "{\"WorkflowStoreRequest\":{\"StartCollection\":[{\"UserCuvetteParams\":{\"numMeasurements\":1,\"numAcqs\":2,\"acqTime\":1.0,\"temperature\":25.0,"
                + "\"temperatureLock\":\"CurrentTemperature\",\"pressurize\":false,\"equilibrationTime\":0.0,\"solvent\":\"Test water\",\"cuvette\":\"Test cell\",\"slsParameters\":{},"
                + $"\"postCollectionSetPoint\":null,\"disableLaser\":false,\"resultName\":\"{name}\",\"elsParameters\":{{\"zetaPotentialModel\":\"Henry\",\"adaptiveFieldStrength\":\"Medium\"}}}}}},\"Size\"]}}}}").Wait();
            // The longer wait covers the collection itself; the experiment's id is read from the
            // list that first names it.
            var experiments = client.next(m => listed(m, "ExperimentStoreResponse", "Experiments", name), 120)["ExperimentStoreResponse"]["Experiments"];
            experimentId = (int)experiments.Single(e => (string)e["name"] == name)["id"];
            // Waits for the report, so the tests start only once the collection has been fully
            // processed.
            ServerStoreTests.answer(client, "ResultStoreResponse", "ReportReady");
        }
    }

    /// <summary>A collected (legacy) experiment opened and edited through the Experiment and Result stores.</summary>
    [Collection("Console output")]
    public class ServerExperimentTests : IClassFixture<ServerWithExperiment>
    {
        private readonly ServerWithExperiment fixture;

        public ServerExperimentTests(ServerWithExperiment fixture) => this.fixture = fixture;

        [Fact]
        public async Task LoadExperimentSendsTheCollectedResults()
        {
            var (client, id) = await fixture.clients.register(fixture.server);
            // The last element is this client's id, so the results are sent to this client.
            await client.send(id, $"{{\"ExperimentStoreRequest\":{{\"LoadExperiment\":[{fixture.experimentId},\"ZetaStar\",{id}]}}}}");
            // One measurement, as the collection asked for numMeasurements 1.
            var measurement = ServerStoreTests.answer(client, "ResultStoreResponse", "Measurements").Single();
            // The stand-in's sample has a radius of 50 nm.
            Assert.InRange((double)measurement["cumulants"]["Fields"][0]["radius"], 45.0, 55.0);
        }

        [Fact]
        public async Task SaveExperimentAsRenamesTheExperimentAndMakesItsReportAgain()
        {
            var (client, id) = await fixture.clients.register(fixture.server);
            var name = $"renamed-{Guid.NewGuid():N}";
            await client.send(id, $"{{\"ResultStoreRequest\":{{\"SaveExperimentAs\":[{fixture.experimentId},\"ZetaStar\",\"{name}\",\"Alice\",\"checked\"]}}}}");
            // The id stays the same and only the name changes, so the wait matches both.
            client.next(m => ServerRouteTests.isStoreResponse(m, "ExperimentStoreResponse", "Experiments")
                && m["ExperimentStoreResponse"]["Experiments"].Any(e => (string)e["name"] == name && (int)e["id"] == fixture.experimentId));
            Assert.Equal(fixture.experimentId, (int)ServerStoreTests.answer(client, "ResultStoreResponse", "ReportReady"));
        }
    }
}
