using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TORRETO.Tests.Server
{
    /// <summary>Connecting again to the instrument that is already selected (stand-in on 127.0.0.1:26600-26609).</summary>
    [Collection("Console output")]
    public class ServerReconnectTests
    {
        [Fact]
        public async Task AfterConnectingAgainAndAgainAClientConnectsAndCollects()
        {
            // The instrument process takes port..port+9, so this range keeps clear of the
            // 24130..24139 range that ServerWithInstrument uses by default.
            using var fixture = new ServerWithInstrument(26600);
            var (client, id) = await fixture.clients.register(fixture.server);
            await client.connectInstrument(id, fixture.address);
            // Each connect stops the instrument's actors and starts new ones, many while the last ones still stop.
            var connect = $"{{\"InstrumentStoreRequest\":{{\"ConnectToInstrument\":\"{fixture.address}\"}}}}";
            // Sends 100 connects 20 ms apart, about 2 s of them, so new actors keep starting while
            // earlier ones are still stopping.
            for (var i = 0; i < 100; i++)
            {
                await client.send(id, connect);
                await Task.Delay(20);
            }
            // Lets the stops and starts still under way finish before the second client registers.
            await Task.Delay(3000);
            // A client coming after that has the instrument's state, connects once more and collects.
            var (other, otherId) = await fixture.clients.register(fixture.server);
            // This is the state pushed on registration. It is taken here so that the doorOpen
            // awaited after Connected is a fresh one.
            other.next(m => (bool?)m.SelectToken("InstrumentStoreResponse.InstrumentState.doorOpen") == false);
            await other.send(otherId, connect);
            other.next(m => (string)m["InstrumentStoreResponse"]?["ConnectingState"] == "Connecting");
            other.next(m => (string)m["InstrumentStoreResponse"]?["ConnectingState"] == "Connected");
            other.next(m => (bool?)m.SelectToken("InstrumentStoreResponse.InstrumentState.doorOpen") == false);
            // A unique name per run, so a cuvette, solvent or experiment left by an earlier run
            // never matches.
            var name = $"dls-{Guid.NewGuid():N}";
            await other.send(otherId, $"{{\"WorkflowStoreRequest\":{{\"NewCuvette\":{{\"cuvetteVolume\":\"Unknown\",\"name\":\"{name}\",\"serialNumber\":null}}}}}}");
            other.next(m => m.SelectToken("WorkflowStoreResponse.Cuvettes") is JArray list && list.Any(c => (string)c["name"] == name));
            await other.send(otherId, $"{{\"WorkflowStoreRequest\":{{\"SaveSolvent\":{{\"name\":\"{name}\",\"temperatureModel\":\"Aqueous\","
                + "\"refractiveIndex\":1.33,\"viscosity\":0.89,\"temperature\":25.0,\"dielectricConstantModel\":\"Aqueous\",\"dielectricConstant\":78.5}}}");
            other.next(m => m.SelectToken("WorkflowStoreResponse.Solvents") is JArray list && list.Any(s => (string)s["name"] == name));
            await other.send(otherId, "{\"WorkflowStoreRequest\":{\"StartCollection\":[{\"UserCuvetteParams\":{\"numMeasurements\":1,\"numAcqs\":2,\"acqTime\":1.0,\"temperature\":25.0,"
                + $"\"temperatureLock\":\"CurrentTemperature\",\"pressurize\":false,\"equilibrationTime\":0.0,\"solvent\":\"{name}\",\"cuvette\":\"{name}\",\"slsParameters\":{{}},"
                + $"\"postCollectionSetPoint\":null,\"disableLaser\":false,\"resultName\":\"{name}\",\"elsParameters\":{{\"zetaPotentialModel\":\"Henry\",\"adaptiveFieldStrength\":\"Medium\"}}}}}},\"Size\"]}}}}");
            // A collection outlasts the 30 s default of next.
            other.next(m => ServerRouteTests.isStoreResponse(m, "ExperimentStoreResponse", "Experiments") && m["ExperimentStoreResponse"]["Experiments"].Any(e => (string)e["name"] == name), 120);
        }
    }
}
