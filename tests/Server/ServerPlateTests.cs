using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TORRETO.Tests.Server
{
    /// <summary>
    /// The instrument stand-in as a plate reader on 127.0.0.1:25810-25819 (well A2 holds 120 nm
    /// spheres, the others 50 nm) and a server connected to it, with the solvent Water saved.
    /// </summary>
    public class ServerWithPlateReader : ServerWithInstrument
    {
        public ServerWithPlateReader() : this(25810)
        {
        }

        internal ServerWithPlateReader(int port) : base(port, "--plate --well A2=120 --quiet")
        {
            var (client, id) = clients.register(server).GetAwaiter().GetResult();
            client.send(id, "{\"WorkflowStoreRequest\":{\"SaveSolvent\":{\"name\":\"Water\",\"temperatureModel\":\"Aqueous\",\"refractiveIndex\":1.333,"
                + "\"viscosity\":0.89,\"temperature\":25.0,\"dielectricConstantModel\":\"Aqueous\",\"dielectricConstant\":78.5}}}").Wait();
            client.next(m => m["WorkflowStoreResponse"]?["Solvents"] is JArray list && list.Any(s => (string)s["name"] == "Water"));
            client.send(id, $"{{\"InstrumentStoreRequest\":{{\"ConnectToInstrument\":\"{address}\"}}}}").Wait();
            // Connected, and the instrument's constants read (in either order).
            for (bool connected = false, loaded = false; !(connected && loaded);)
            {
                var m = client.next(x => x["InstrumentStoreResponse"]?["ConnectingState"] != null || x["InstrumentStoreResponse"]?["HardwareInfo"] != null, 60)["InstrumentStoreResponse"];
                connected |= (string)m["ConnectingState"] == "Connected";
                loaded |= (bool?)m["HardwareInfo"]?["loaded"] == true;
            }
        }
    }

    /// <summary>The plate workflows through the server's web socket, against the plate reader.</summary>
    [Collection("Console output")]
    public class ServerPlateTests : IClassFixture<ServerWithPlateReader>
    {
        private readonly ServerWithPlateReader fixture;

        public ServerPlateTests(ServerWithPlateReader fixture) => this.fixture = fixture;

        /// <summary>A plate measurement of the wells (each Water with its own sample), 2 acquisitions of 0.5 s a well.</summary>
        internal static string plateMeasurement(string name, string wells) =>
            "{\"WorkflowStoreRequest\":{\"StartCollection\":[{\"UserPlateParams\":{\"numScans\":1,\"numMeasurements\":1,\"numAcqs\":2,\"acqTime\":0.5,"
            + "\"timeBetweenScans\":0.0,\"timeBetweenMeasurements\":0.0,\"measurementsLabel\":null,\"temperatureRamp\":\"FixedTemp\",\"startingTemperature\":25.0,"
            + "\"endingTemperature\":null,\"deltaTPerScan\":null,\"waitForInitialTempLock\":false,\"postCollectionSetPoint\":null,\"n2PurgeAlwaysOn\":false,"
            + $"\"wellCount\":\"W96\",\"selectedWells\":[{wells}],\"disableLaser\":false,\"autoAttenuationEnabled\":true,\"laserPower\":null,\"attenuationLevel\":null,"
            + "\"plateTraitTemplate\":{\"name\":\"two samples\",\"wellCount\":\"W96\",\"wellTraits\":["
            + "{\"well\":{\"row\":0,\"col\":0},\"traits\":[{\"SampleTrait\":\"Small spheres\"},{\"SolventTrait\":\"Water\"}]},"
            + "{\"well\":{\"row\":0,\"col\":1},\"traits\":[{\"SampleTrait\":\"Large spheres\"},{\"SolventTrait\":\"Water\"}]}]},"
            + $"\"resultName\":\"{name}\",\"wellSealing\":\"NoSealant\",\"plate\":null,\"captureImage\":true,\"plates\":[],\"samples\":[],\"userSolvents\":[],"
            + "\"userDefinedParameters\":[]}},\"Size\"]}}";

        [Fact]
        public async Task PlateQuickMeasurementOfAWellEndsInItsResult()
        {
            var (client, id) = await fixture.clients.register(fixture.server);
            await client.send(id, "{\"WorkflowStoreRequest\":{\"PerformPlateQuickMeasurement\":{\"wellSelection\":{\"row\":1,\"col\":2},\"wellCount\":\"W96\","
                + "\"solvent\":\"Water\",\"acqTime\":0.5,\"numAcqs\":2,\"autoAttenuationEnabled\":true,\"laserPower\":null,\"attenuationLevel\":null,\"n2AlwaysOn\":false}}}");
            var state = client.next(m => m["WorkflowStoreResponse"]?["PlateQuickMeasurementState"] is JObject end
                && (end["PlateQuickMeasFinished"] != null || end["PlateQuickMeasError"] != null || end["PlateQuickMeasMissingInstrumentInfo"] != null), 90)
                ["WorkflowStoreResponse"]["PlateQuickMeasurementState"];
            var measurement = state["PlateQuickMeasFinished"]["measurement"];
            Assert.Equal(new JObject { ["row"] = 1, ["col"] = 2 }, measurement["plateCollectionInfo"]["well"]);
            Assert.NotEmpty(measurement["acf"]);
        }

        [Fact]
        public async Task PlateMeasurementOfTwoWellsEndsInAnExperimentThatLoadsWithEachWellsResults()
        {
            var (client, id) = await fixture.clients.register(fixture.server);
            var name = $"plate {Guid.NewGuid():N}";
            await client.send(id, plateMeasurement(name, "{\"row\":0,\"col\":0},{\"row\":0,\"col\":1}"));
            client.next(m => ServerRouteTests.isStoreResponse(m, "ResultStoreResponse", "Measurements"), 90);
            var experiment = client.next(m => m["ExperimentStoreResponse"]?["Experiments"] is JArray list && list.Any(e => (string)e["name"] == name), 90)
                ["ExperimentStoreResponse"]["Experiments"].Single(e => (string)e["name"] == name);

            await client.send(id, $"{{\"ExperimentStoreRequest\":{{\"LoadExperiment\":[{experiment["id"]},\"{experiment["instType"]}\",{id}]}}}}");
            var averages = ServerStoreTests.answer(client, "ResultStoreResponse", "PlateSpectralData")["perScanData"][0]["averages"];
            client.next(m => (string)m["ResultStoreResponse"]?["ExperimentLoadingProgress"] == "ExpLoadingFinish", 60);
            await client.send(id, $"{{\"ExperimentStoreRequest\":{{\"LoadMeasurements\":[{experiment["id"]},[{{\"scanNum\":0,\"well\":{{\"row\":0,\"col\":1}}}}]]}}}}");
            var measurements = ServerStoreTests.answer(client, "ResultStoreResponse", "Measurements");
            await client.send(id, $"{{\"ExperimentStoreRequest\":{{\"LoadWellImage\":[{experiment["id"]},{{\"scanNum\":0,\"well\":{{\"row\":0,\"col\":1}}}}]}}}}");
            var image = client.next(m => m["ResultStoreResponse"]?["Image"] is JArray i && (int)i[0]["col"] == 1)["ResultStoreResponse"]["Image"];

            double radius(int col) => (double)averages.Single(a => (int)a["well"]["col"] == col)["average"]["radius"];
            Assert.InRange(radius(0), 45, 55);
            Assert.InRange(radius(1), 110, 130);
            Assert.Equal(1, (int)measurements.Single()["plateCollectionInfo"]["well"]["col"]);
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, Convert.FromBase64String((string)image[1]).Take(2));
        }

        [Fact]
        public async Task PlateMeasurementWithNoWellsSelectedEndsNotCollecting()
        {
            var (client, id) = await fixture.clients.register(fixture.server);
            await client.send(id, plateMeasurement($"plate {Guid.NewGuid():N}", ""));
            Assert.Equal("NotCollecting", (string)ServerStoreTests.answer(client, "InstrumentStoreResponse", "PlateMeasurementState"));
        }
    }
}
