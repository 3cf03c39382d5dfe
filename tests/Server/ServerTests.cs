using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xunit;
using static TORRETO.Common.Directories;
using ServerLib = TORRETO.DynamicsTouch.ServerLib.Server;
using ProgramMain = TORRETO.DynamicsTouch.Server.Main;

namespace TORRETO.Tests.Server
{
    [Collection("Console output")]
    public class ServerTests
    {
        [Fact]
        public void MainPrintsArgusParseErrorForAnUnknownOption()
        {
            var output = new StringWriter();
            var console = Console.Out;
            // Not synchronized: main runs on this thread and nothing else writes here.
            Console.SetOut(output);
            int exitCode;
            try
            {
                exitCode = ProgramMain.main(new[] { "127.0.0.1", "--bogus" });
            }
            finally
            {
                Console.SetOut(console);
            }

            // A parse error still gives exit code 0.
            Assert.Equal(0, exitCode);
            Assert.Contains("ERROR: unrecognized argument: '--bogus'.", output.ToString());
            Assert.Contains("USAGE: DynamoServer.exe", output.ToString());
        }

        [Fact]
        public async Task MakeServerWritesItsPortAndServesReportsOnLoopback()
        {
            var portFile = Path.GetTempFileName();
            var report = $"test-{Guid.NewGuid():N}.pdf";
            File.WriteAllText(Path.Combine(directories.Reports, report), "%PDF-1.4 report");
            // A fixed session guid, so each run reuses the same journal.
            var started = ServerLib.makeServer(false, "test-session", null, null, null, FSharpOption<string>.Some(portFile));
            var running = FSharpAsync.StartAsTask(started.server, null, null);
            try
            {
                var deadline = DateTime.UtcNow.AddSeconds(30);
                // The port file is polled, with Task.Delay because the test is async.
                while (File.ReadAllText(portFile) == "" && DateTime.UtcNow < deadline)
                {
                    await Task.Delay(50);
                }
                // The file holds only the port's digits.
                Assert.Equal(started.port.ToString(), File.ReadAllText(portFile));

                using var client = new HttpClient();
                var response = await client.GetAsync($"http://127.0.0.1:{started.port}/reports/{report}");
                Assert.Equal(200, (int)response.StatusCode);
                Assert.Equal("application/pdf", response.Content.Headers.ContentType.MediaType);
                Assert.Equal("%PDF-1.4 report", await response.Content.ReadAsStringAsync());
            }
            finally
            {
                started.cancel.Cancel();
                // Awaited so the server has ended before the chart renderer stops and the files
                // are removed.
                await running;
                TORRETO.Dynamo.ReportGenerator.Highcharts.stopHighcharts();
                File.Delete(portFile);
                File.Delete(Path.Combine(directories.Reports, report));
            }
        }
    }
}
