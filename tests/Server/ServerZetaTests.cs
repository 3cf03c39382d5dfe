using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TORRETO.Tests.Server
{
    /// <summary>A zeta (Els) collection through the server, against the stand-in's sample of -40 mV on 127.0.0.1:26110-26119.</summary>
    [Collection("Console output")]
    public class ServerZetaTests
    {
        /// <summary>
        /// With adaptive ELS on, the ELS reading handler's mobility calculator gets its fit settings and
        /// stops the measurement on the relative standard error (0.5 here) before maxElsCollectionPeriod (40 intervals).
        /// </summary>
        [Fact]
        public async Task AnAdaptiveZetaCollectionStopsOnItsStandardErrorBeforeItsLongestPeriod()
        {
            using var fixture = new ServerWithInstrument(26110, "--zeta-mv -40");
            var (client, id) = await fixture.clients.register(fixture.server);
            await client.connectInstrument(id, fixture.address);
            // A fresh name keeps the list checks below from matching a cuvette or solvent left in
            // the store by an earlier run.
            var name = $"zeta-{Guid.NewGuid():N}";
            await client.send(id, $"{{\"WorkflowStoreRequest\":{{\"NewCuvette\":{{\"cuvetteVolume\":\"Unknown\",\"name\":\"{name}\",\"serialNumber\":null}}}}}}");
            // The collection refers to the cuvette and solvent by name, so each must be in the
            // store before StartCollection is sent.
            client.next(m => m.SelectToken("WorkflowStoreResponse.Cuvettes") is JArray list && list.Any(c => (string)c["name"] == name));
            await client.send(id, $"{{\"WorkflowStoreRequest\":{{\"SaveSolvent\":{{\"name\":\"{name}\",\"temperatureModel\":\"Aqueous\","
                + "\"refractiveIndex\":1.33,\"viscosity\":0.89,\"temperature\":25.0,\"dielectricConstantModel\":\"Aqueous\",\"dielectricConstant\":0.0}}}");
            client.next(m => m.SelectToken("WorkflowStoreResponse.Solvents") is JArray list && list.Any(s => (string)s["name"] == name));
            await client.send(id, "{\"WorkflowStoreRequest\":{\"StartCollection\":[{\"UserCuvetteParams\":{\"numMeasurements\":1,\"numAcqs\":1,\"acqTime\":1.0,"
                + "\"temperature\":25.0,\"temperatureLock\":\"SetButDontWait\",\"pressurize\":false,\"equilibrationTime\":0.0,"
                + $"\"solvent\":\"{name}\",\"cuvette\":\"{name}\",\"slsParameters\":{{\"rgModel\":null,\"a2\":null,\"c\":null,\"dndc\":null,\"material\":null}},"
                + $"\"postCollectionSetPoint\":null,\"disableLaser\":false,\"resultName\":\"{name}\",\"elsParameters\":{{\"zetaPotentialModel\":\"Smoluchowski\","
                + "\"ionicStrength\":0.01,\"useRhFromDlsMeasurement\":false,\"rH\":1.0,\"electricFieldFrequency\":10.0,\"elsCollectionPeriod\":5.0,"
                + "\"adaptiveElsCollectionOn\":true,\"adaptiveRelStdErrorThreshold\":0.5,\"adaptiveAbsStdErrorThreshold\":0.0,\"adaptiveFieldStrength\":\"Default\","
                + "\"maxElsCollectionPeriod\":40.0,\"nominalFieldStrength\":1.0}}},\"Els\"]}}");
            // One ElsReading a conductivity or mobility interval, up to the measurement's results.
            var readings = 0;
            // The predicate sees each message until the results arrive, so it also counts the
            // readings that come before them.
            client.next(m =>
            {
                readings += m.SelectToken("InstrumentStoreResponse.ElsReading") != null ? 1 : 0;
                return m.SelectToken("ResultStoreResponse.Measurements") != null;
            }, 120);
            // Fewer than 40 readings means the run stopped on the standard error before reaching
            // maxElsCollectionPeriod. At least 2 means it ran for more than one interval.
            Assert.InRange(readings, 2, 39);
        }
    }
}
