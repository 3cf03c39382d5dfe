/*
 * Holds shared Highcharts state that the static initializer sets once: a named logger, the running
 * assembly's directory, a highcharts subfolder path and a started mailbox agent that runs
 * managerBody over HighchartsManagerMsg messages.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using System.Threading;
using HighchartsManagerMsg = TORRETO.Dynamo.ReportGenerator.Highcharts.Private.HighchartsManagerMsg;
using HighchartsPrivate = TORRETO.Dynamo.ReportGenerator.Highcharts.Private;

namespace e.l.Dynamo.ReportGenerator
{
  internal static class Highcharts
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly NLog.FSharp.Logger logger;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly string assemblyDir;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly string highchartsDir;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly FSharpMailboxProcessor<HighchartsManagerMsg> manager;
    /// <summary>
    /// Mutable static with no initializer, so it starts at 0.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int counter;
    static Highcharts()
    {
      logger = new NLog.FSharp.Logger("TORRETO.Dynamo.ReportGenerator.Highcharts");
      assemblyDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      // Combined from the private module's assemblyDir, not from the field set just above.
      highchartsDir = Path.Combine(HighchartsPrivate.assemblyDir, "highcharts");
      // Start creates and launches the agent at once; the null option passes no cancellation
      // token.
      manager = FSharpMailboxProcessor<HighchartsManagerMsg>.Start(FSharpFunc<FSharpMailboxProcessor<HighchartsManagerMsg>, FSharpAsync<Unit>>.FromConverter(HighchartsPrivate.managerBody), (FSharpOption<CancellationToken>)null);
    }
  }
}
