/*
 * Holds a named NLog logger and a shared integer status field for cuvette calibration.
 */
using NLog;

namespace g.m.DynamoCore.Collection
{
    internal static class CuvetteCalibrationProgram
    {
        internal static readonly Logger Logger =
            LogManager.GetLogger("TORRETO.DynamoCore.Collection.CuvetteCalibrationWorkflow");

        internal static int _status;
    }
}
