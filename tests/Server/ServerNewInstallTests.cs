using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TORRETO.Tests.Server
{
    /// <summary>A new install: DynamoServer as its own process on fresh data and documents folders, and the instrument stand-in on 127.0.0.1:26210-26219.</summary>
    [Collection("Console output")]
    public class ServerNewInstallTests
    {
        /// <summary>
        /// Starts a dll under dotnet with stdout redirected; with a home, the XDG data and
        /// documents folders point into it, so the server sees empty ones.
        /// </summary>
        private static Process start(string dll, string args, string home = null)
        {
            var info = new ProcessStartInfo("dotnet", $"{dll} {args}") { WorkingDirectory = Path.GetDirectoryName(dll), RedirectStandardOutput = true };
            if (home != null)
            {
                info.Environment["XDG_DATA_HOME"] = Path.Combine(home, "data");
                info.Environment["XDG_DOCUMENTS_DIR"] = Path.Combine(home, "documents");
            }
            return Process.Start(info);
        }

        [Fact]
        public async Task NewInstallListsTheDefaultSolventsAndCuvettesAndCollectsOnThem()
        {
            // A fresh temporary folder makes this a new install with no saved solvents, cuvettes
            // or experiments.
            var home = Directory.CreateTempSubdirectory("dynamo-new-install-").FullName;
            var portFile = Path.Combine(home, "port");
            var standIn = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/instrument/bin/Debug/net10.0/instrument-standin.dll"));
            using var instrument = start(standIn, "--port 26210 --udp-port 26210");
            using var server = start(Path.Combine(AppContext.BaseDirectory, "DynamoServer.dll"), $"--port 26260 --portlistenerfile {portFile}", home);
            // Reading the redirected output keeps a full pipe from blocking either process.
            instrument.BeginOutputReadLine();
            server.BeginOutputReadLine();
            try
            {
                // The port file appears once the server is listening; after 60 s the test goes on
                // and the connect fails instead.
                for (var deadline = DateTime.UtcNow.AddSeconds(60); !File.Exists(portFile) && DateTime.UtcNow < deadline;)
                {
                    Thread.Sleep(100);
                }
                using var client = await TouchClient.connect(26260);
                var id = await client.answerChallenge();
                JToken list(JToken m, string name) => ServerRouteTests.isStoreResponse(m, "WorkflowStoreResponse", name) ? m["WorkflowStoreResponse"][name] : null;
                JToken solvents = null, cuvettes = null;
                // The non-short-circuit & looks for both lists in every message; ??= keeps each
                // list from the first message that has it.
                client.next(m => (solvents ??= list(m, "Solvents")) != null & (cuvettes ??= list(m, "Cuvettes")) != null);
                Assert.Equal("Water", (string)solvents.FirstOrDefault()?["name"]);
                Assert.Contains("Quartz Cuvette", cuvettes.Select(c => (string)c["name"]));
                await client.connectInstrument(id, "127.0.0.1:26210");
                var name = $"dls-{Guid.NewGuid():N}";
                await client.send(id, "{\"WorkflowStoreRequest\":{\"StartCollection\":[{\"UserCuvetteParams\":{\"numMeasurements\":1,\"numAcqs\":2,\"acqTime\":1.0,\"temperature\":25.0,"
                    + "\"temperatureLock\":\"CurrentTemperature\",\"pressurize\":false,\"equilibrationTime\":0.0,\"solvent\":\"Water\",\"cuvette\":\"Quartz Cuvette\",\"slsParameters\":{},"
                    + $"\"postCollectionSetPoint\":null,\"disableLaser\":false,\"resultName\":\"{name}\",\"elsParameters\":{{\"zetaPotentialModel\":\"Henry\",\"adaptiveFieldStrength\":\"Medium\"}}}}}},\"Size\"]}}}}");
                client.next(m => ServerRouteTests.isStoreResponse(m, "ExperimentStoreResponse", "Experiments") && m["ExperimentStoreResponse"]["Experiments"].Any(e => (string)e["name"] == name), 120);
            }
            finally
            {
                // The server's whole process tree is killed, and both exits are awaited before the
                // folder the server may still hold is deleted.
                server.Kill(true);
                instrument.Kill();
                server.WaitForExit();
                instrument.WaitForExit();
                Directory.Delete(home, true);
            }
        }
    }
}
