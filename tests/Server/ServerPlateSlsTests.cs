using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TORRETO.Tests.Server
{
    /// <summary>A plate reader of its own (on 127.0.0.1:26400-26409) for the plate SLS measurement.</summary>
    public sealed class ServerWithPlateReaderForSls : ServerWithPlateReader
    {
        public ServerWithPlateReaderForSls() : base(26400)
        {
        }
    }

    /// <summary>The plate SLS workflow through the server's web socket, against the plate reader.</summary>
    [Collection("Console output")]
    public class ServerPlateSlsTests : IClassFixture<ServerWithPlateReaderForSls>
    {
        private readonly ServerWithPlateReaderForSls fixture;

        public ServerPlateSlsTests(ServerWithPlateReaderForSls fixture) => this.fixture = fixture;

        /// <summary>
        /// PlateSls levels each well's intensity (attenuation, laser power) before its DLS data, and calculates the
        /// molar mass (each well given its shape, A2, concentration and dn/dc) with the plate reader's SLS constants:
        /// here it names the input the well lacks.
        /// </summary>
        [Fact]
        public async Task PlateSlsMeasurementLevelsEachWellAndCalculatesItsMolarMass()
        {
            var (client, id) = await fixture.clients.register(fixture.server);
            var name = $"plate sls {Guid.NewGuid():N}";
            await client.send(id, ServerPlateTests.plateMeasurement(name, "{\"row\":0,\"col\":0},{\"row\":0,\"col\":1}").Replace("\"Size\"]", "\"PlateSls\"]")
                .Replace("{\"SolventTrait\":\"Water\"}", "{\"SolventTrait\":\"Water\"},{\"ParticleShapeTrait\":\"Sphere\"},{\"A2Trait\":0.0},{\"ConcentrationTrait\":1.0},{\"DnDcTrait\":0.185}"));
            var experiment = client.next(m => m["ExperimentStoreResponse"]?["Experiments"] is JArray list && list.Any(e => (string)e["name"] == name), 180)
                ["ExperimentStoreResponse"]["Experiments"].Single(e => (string)e["name"] == name);

            await client.send(id, $"{{\"ExperimentStoreRequest\":{{\"LoadExperiment\":[{experiment["id"]},\"{experiment["instType"]}\",{id}]}}}}");
            var averages = ServerStoreTests.answer(client, "ResultStoreResponse", "PlateSpectralData")["perScanData"][0]["averages"];
            client.next(m => (string)m["ResultStoreResponse"]?["ExperimentLoadingProgress"] == "ExpLoadingFinish", 60);
            await client.send(id, $"{{\"ExperimentStoreRequest\":{{\"LoadMeasurements\":[{experiment["id"]},[{{\"scanNum\":0,\"well\":{{\"row\":0,\"col\":1}}}}]]}}}}");
            var molarMass = ServerStoreTests.answer(client, "ResultStoreResponse", "Measurements").Single()["molarMass"];

            double radius(int col) => (double)averages.Single(a => (int)a["well"]["col"] == col)["average"]["radius"];
            Assert.InRange(radius(0), 45, 55);
            Assert.InRange(radius(1), 110, 130);
            Assert.Equal("Missing calibration constant", (string)molarMass["Fields"][0]);
        }
    }
}
