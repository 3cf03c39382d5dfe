/*
 * Provides a shared NLog logger, named by a fixed string, for measurement calculation code.
 */
using NLog;

namespace TORRETO.DynamoCore.Collection
{
    internal static class MeasurementCalculations
    {
        internal static readonly Logger log = LogManager.GetLogger("TORRETO.DynamoCore.Collection.MeasurementCalculations");
    }
}
