/*
 * Process-wide shared state for reading Els data: a logger, a fixed fit configuration and a
 * counter.
 */
using System.Diagnostics;
using Microsoft.FSharp.Core;
using NLog;
using static TORRETO.Analysis.Els;

namespace TORRETO.DynamoCore.Collection
{
    internal static class ElsReadingSettings
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Logger logger = LogManager.GetLogger("TORRETO.DynamoCore.Collection.ElsReadingActor");
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FitSettings fitSettings = new FitSettings(10000, 1000, 650.0, FSharpOption<double>.Some(1.0), FSharpOption<int>.Some(2));
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int measurementCount;
    }
}
