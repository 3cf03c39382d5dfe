using System.IO;
using TORRETO.Common;
using Xunit;

namespace TORRETO.Tests.CommonPart
{
    public class DirectoriesTests
    {
        [Fact]
        public void DirectoryPropertyCreatesItsFolder()
        {
            var dirs = Directories.directories;
            string path = dirs.Test;
            // The folder is deleted and the property read again. This shows the getter recreates
            // the folder on every read, not only on first use.
            Directory.Delete(path, true);
            Assert.Equal(path, dirs.Test);
            Assert.True(Directory.Exists(path));
        }
    }

    public class LoggingTests
    {
        [Fact]
        public void SetupLoadsXmlAndLogsToFileUnderLogdir()
        {
            Logging.setupLogging("CommonTest");
            new NLog.FSharp.Logger("CommonTest").Info(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, string, Microsoft.FSharp.Core.Unit>("hello from test"));
            // Without the flush, buffered log writes may not have reached the file when it is
            // read.
            NLog.LogManager.Flush();
            string file = Path.Combine(Directories.directories.Logs, "CommonTest.log");
            Assert.Contains("hello from test", File.ReadAllText(file));
        }
    }
}
