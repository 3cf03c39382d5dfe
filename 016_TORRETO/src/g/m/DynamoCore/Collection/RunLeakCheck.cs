/*
 * Exposes one named NLog logger and a shared, writable integer as static state.
 */
using NLog;
namespace g.m.DynamoCore.Collection;

internal static class RunLeakCheck
{
    internal static readonly Logger Logger = LogManager.GetLogger("TORRETO.DynamoCore.Collection.RunLeakCheck");
    internal static int LogIdx = 0;
}
