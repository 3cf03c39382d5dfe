/*
 * Holds static state shared across the assembly: a named NLog logger and a writable integer
 * counter that starts at zero.
 */
using System.Diagnostics;
using NLog;

namespace g.m.DynamoCore.Collection;

internal static class InstrumentDaemonControls 
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Logger m_log = LogManager.GetLogger("TORRETO.DynamoCore.Collection.InstrumentDaemonControls");

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int m_cntBroadcastPost = 0;
}
