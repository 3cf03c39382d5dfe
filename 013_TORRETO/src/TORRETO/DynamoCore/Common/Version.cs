// Written for the build: TORRETO.DynamoCore.Common.Version, named by 002, 015 and 017 and held nowhere.
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Common
{
    /// <summary>The program's version, shown at start and stored in experiment files.</summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Version
    {
        public static string DynamoVersion => typeof(Version).Assembly.GetName().Version.ToString();
    }
}
