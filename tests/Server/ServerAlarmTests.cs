using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TORRETO.Tests.Server
{
    /// <summary>The instrument stand-in with the Atlas daemon on 127.0.0.1:25210-25219 and a server.</summary>
    public sealed class ServerWithAtlas : ServerWithInstrument
    {
        /// <summary>
        /// Its own port range and the Atlas daemon, which the SetLeakAlarm commands below are sent
        /// to.
        /// </summary>
        public ServerWithAtlas() : base(25210, "--atlas")
        {
        }
    }

    [Collection("Console output")]
    public class ServerAlarmTests : IClassFixture<ServerWithAtlas>
    {
        private readonly ServerWithAtlas fixture;

        public ServerAlarmTests(ServerWithAtlas fixture) => this.fixture = fixture;

        [Fact]
        public async Task AnAlarmTheInstrumentRaisesIsInTheAlarmStateUntilItIsCleared()
        {
            var (client, id) = await fixture.clients.register(fixture.server);
            await client.send(id, $"{{\"InstrumentStoreRequest\":{{\"ConnectToInstrument\":\"{fixture.address}\"}}}}");
            // The Atlas commands reach the instrument, so the test waits for Connected before
            // sending any.
            client.next(m => (string)m["InstrumentStoreResponse"]?["ConnectingState"] == "Connected");
            JToken leak(JToken alarms) => alarms.SingleOrDefault(alarm => (string)alarm["btn"] == "Leak");
            // This parses as (Leak present) == leaking, so it waits for an AlarmState that has the
            // Leak alarm when leaking and lacks it otherwise.
            JToken alarmState(bool leaking) =>
                client.next(m => ServerRouteTests.isStoreResponse(m, "InstrumentStoreResponse", "AlarmState") && leak(m["InstrumentStoreResponse"]["AlarmState"]) != null == leaking)["InstrumentStoreResponse"]["AlarmState"];

            await client.send(id, "{\"AdvancedSettingsStoreRequest\":{\"RunCommand\":[\"Atlas\",\"SetLeakAlarm 1\"]}}");
            alarmState(true);
            // Asks for the alarms again, so the Leak entry is checked in a direct answer as well
            // as in the pushed state.
            await client.send(id, "{\"AlarmStoreRequest\":\"GetAlarms\"}");
            var raised = leak(ServerStoreTests.answer(client, "InstrumentStoreResponse", "AlarmState"));
            await client.send(id, "{\"AdvancedSettingsStoreRequest\":{\"RunCommand\":[\"Atlas\",\"SetLeakAlarm 0\"]}}");
            alarmState(false);
            Assert.Equal("{\"btn\":\"Leak\",\"bto\":\"Informational\",\"btp\":\"Leak\"}", raised?.ToString(Newtonsoft.Json.Formatting.None));
        }
    }
}
