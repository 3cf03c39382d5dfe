using System;
using System.IO;
using System.Linq;
using App.Sessions;
using Xunit;

namespace TORRETO.Tests.AppSessions
{
    public class DynamoStarterTests
    {
        [Fact]
        public void RestartLineStartsTheServerAgainWithANewSession()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            var server = Path.Combine(dir, "server.sh");
            // A server that asks for a new session on its first run and ends normally on its second.
            File.WriteAllText(server, "#!/bin/sh\necho \"$@\" >> \"$0.args\"\npwd > \"$0.dir\"\n"
                + "if [ ! -e \"$0.once\" ]; then touch \"$0.once\"; echo '##RESTART WITH NEW SESSION##: journal'; sleep 30; fi\necho done\n");
            // The script needs the execute bit to be started directly; UnixFileMode works only on
            // Unix.
            File.SetUnixFileMode(server, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            var before = SessionChannel.SessionNumber;

            // Returns only after the server stops without asking for a restart.
            DynamoStarter.run(server, new[] { "--maindaemonport", "2323", "inst" });

            // Each run appends its arguments: "--watch", this process's id, two more values, then
            // the caller's arguments. The fourth value must differ between runs.
            var runs = File.ReadAllLines(server + ".args").Select(l => l.Split(' ')).ToArray();
            Assert.Equal(2, runs.Length);
            Assert.All(runs, r => Assert.Equal(new[] { "--watch", Environment.ProcessId.ToString() }, r.Take(2)));
            Assert.All(runs, r => Assert.Equal(new[] { "--maindaemonport", "2323", "inst" }, r.Skip(4)));
            Assert.NotEqual(runs[0][3], runs[1][3]);
            // Raised exactly once, for the one restart.
            Assert.Equal(before + 1, SessionChannel.SessionNumber);
            // Run in its own folder, where it finds its Logging.xml.
            Assert.Equal(dir, File.ReadAllText(server + ".dir").Trim());
        }
    }
}
