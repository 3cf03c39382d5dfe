using NLog;

namespace g.m.DynamoCore.Collection;

/// <summary>
/// Module value of the plate quick measurement program (written new: read by
/// PlateQuickMeasurementProgram.Private.log, no copy of it was left).
/// </summary>
internal static class PlateQuickMeasurementProgram
{
    internal static readonly Logger ass = LogManager.GetLogger("TORRETO.DynamoCore.Collection.PlateQuickMeasurementProgram");
}
