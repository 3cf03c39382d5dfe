/*
 * Holds a process-wide NLog logger and an integer counter for the collection code, both hidden
 * from debugger variable views.
 */
using Akka;
using Akka.Actor;
using Akka.Persistence;
using Akkling;
using Akkling.Persistence;
using TORRETO.AkkaUtilities;
using g.m.DynamoCore.Instrument;
using Microsoft.FSharp.Core;
using NLog;
using System.Diagnostics;
using WAkka;
using static NLog.LogLevel;

namespace g.m.DynamoCore.Collection;

internal static class WaitForTempLock
{
    /// <summary>
    /// The logger is fetched by a fixed name string, so log rules must match that name.
    /// </summary>
    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal static readonly Logger Log
        = LogManager.GetLogger("TORRETO.DynamoCore.Collection.WaitForTempLock");

    /// <summary>
    /// Starts at zero.
    /// </summary>
    [DebuggerBrowsable (DebuggerBrowsableState.Never)]
    internal static int counter = 0;
}
