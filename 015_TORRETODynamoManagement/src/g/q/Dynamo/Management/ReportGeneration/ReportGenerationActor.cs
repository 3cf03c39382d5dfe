/*
 * Holds an NLog logger and a static integer status for this assembly, both hidden from debugger
 * variable views.
 */
using System.Diagnostics;
using NLog;

namespace g.q.Dynamo.Management.ReportGeneration;

internal static class ReportGenerationActor
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Logger Log = LogManager.GetLogger("TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor");
    /// <summary>
    /// Starts at zero and is written without locking.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int Status;
}
