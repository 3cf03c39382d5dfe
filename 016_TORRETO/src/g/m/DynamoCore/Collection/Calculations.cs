/*
 * Holds assembly-wide static NLog loggers and mutable counters, one pair for cuvette calibration
 * and one for measurement.
 */
namespace g.m.DynamoCore.Collection
{
    internal static class Calculations
    {
        internal static readonly NLog.Logger cuvetteCalibrateLogger = NLog.LogManager.GetLogger("TORRETO.DynamoCore.Collection.Calculations.CuvetteCalibration");
        internal static int countCuvetteCalibrateBranch = 0;

        internal static readonly NLog.Logger measurementLogger = NLog.LogManager.GetLogger("TORRETO.DynamoCore.Collection.Calculations.Measurement");
        /// <summary>
        /// Without an initializer this still starts at zero, like the calibration counter.
        /// </summary>
        internal static int countMeasurementBranch;
    }
}
