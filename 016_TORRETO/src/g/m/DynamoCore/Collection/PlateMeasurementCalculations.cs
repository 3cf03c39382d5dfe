/*
 * Holds one shared NLog logger and two process-wide integer counters, both starting at zero.
 */
using NLog;

namespace g.m.DynamoCore.Collection;

internal static class PlateMeasurementCalculations
{
    internal static readonly NLog.Logger log = NLog.LogManager.GetLogger("TORRETO.DynamoCore.Collection.PlateMeasurementCalculations");
    /// <summary>
    /// These are plain static fields, so every caller reads and writes the same value.
    /// </summary>
    internal static int achievedList = 0;
    internal static int requestedList = 0;
}
