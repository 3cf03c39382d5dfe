/*
 * Exposes one static NLog logger and one static integer counter, shared process-wide.
 */
using NLog;

namespace g.m.DynamoCore.Collection
{
    internal static class CollectMeasurement
    {
        internal static readonly Logger Logger = NLog.LogManager.GetLogger("TORRETO.DynamoCore.Collection.CollectMeasurement");
        /// <summary>
        /// Defaults to zero until assigned.
        /// </summary>
        internal static int NextId;

    }
}
