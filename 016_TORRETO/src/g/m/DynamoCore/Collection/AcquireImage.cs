namespace g.m.DynamoCore.Collection;
using System.Diagnostics;
using NLog;

/// <summary>
/// Static holder; the logger name is fixed, independent of this class's namespace.
/// </summary>
internal static class AcquireImage
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly NLog.Logger logger = NLog.LogManager.GetLogger("TORRETO.DynamoCore.Collection.AcquireImage");
    /// <summary>
    /// Hidden from debugger views like the logger; starts at zero.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static int initState;
}
