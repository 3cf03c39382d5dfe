/*
 * Static holder for a named NLog logger and one shared integer.
 */
using NLog;

namespace g.m.DynamoCore.Collection;
internal static class Delay
{
    internal static readonly Logger Logger = NLog.LogManager.GetLogger("TORRETO.DynamoCore.Collection.Delay");
    /// <summary>
    /// Mutable and unsynchronized; starts at zero until assigned.
    /// </summary>
    internal static int RevisionId;
}
