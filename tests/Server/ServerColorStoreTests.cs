using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ColorStore = TORRETO.DynamoCore.Common.ColorStore;

namespace TORRETO.Tests.Server
{
    [Collection("Console output")]
    public class ServerColorStoreTests
    {
        /// <summary>A new client's colour scheme from a server of that session; with a background, updated to it first.</summary>
        private static async Task<JToken> scheme(string guid, JToken background = null)
        {
            // Server and clients are disposed on return, so a second call with the same guid is a
            // restart of that session.
            using var server = new RunningServer(false, guid);
            using var clients = new StoreClients();
            var (client, id) = await clients.register(server);
            var scheme = ServerStoreTests.answer(client, "WorkflowStoreResponse", "ColorStoreUpdate");
            if (background == null)
            {
                return scheme;
            }
            // Only the background changes; the rest of the scheme goes back as received, so the
            // other colours stay at their defaults.
            scheme["themeColors"]["background"] = background;
            await client.send(id, $"{{\"WorkflowStoreRequest\":{{\"UpdateColorStore\":{scheme.ToString(Formatting.None)}}}}}");
            return ServerStoreTests.answer(client, "WorkflowStoreResponse", "ColorStoreUpdate");
        }

        [Fact]
        public async Task ColorStoreStartsWithTheDefaultSchemeAndKeepsAnUpdateAcrossARestart()
        {
            // A fresh session per run, so no scheme saved by an earlier run is taken for the
            // default.
            var guid = $"test-colors-{Guid.NewGuid():N}";
            // Each channel is random in 0-255, so a background left over from another run is
            // unlikely to match.
            var background = JToken.FromObject(new { red = Random.Shared.Next(256), green = Random.Shared.Next(256), blue = Random.Shared.Next(256) });
            var updated = await scheme(guid, background);
            var good = ColorStore.defaultColorStore.wellDataQualityColors.good;
            Assert.Equal(new[] { good.red, good.green, good.blue }, new[] { "red", "green", "blue" }.Select(c => (int)updated["wellDataQualityColors"]["good"][c]));
            Assert.True(JToken.DeepEquals(background, updated["themeColors"]["background"]));
            // Without a background the scheme is read from a restarted server on the same session.
            Assert.True(JToken.DeepEquals(background, (await scheme(guid))["themeColors"]["background"]));
        }
    }
}
