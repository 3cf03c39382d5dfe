/*
 * Holds state shared across the assembly: one NLog logger for the class and one per operation,
 * each named under the class logger's name so that a wildcard rule on that prefix matches all of
 * them, plus three integer counters.
 */
using NLog;

namespace g.m.DynamoCore.Collection;

static class StateMonitoring
{
    static internal readonly Logger logger = LogManager.GetLogger("TORRETO.DynamoCore.Collection.StateMonitoring");
    static internal readonly Logger waitForStateLogger = LogManager.GetLogger("TORRETO.DynamoCore.Collection.StateMonitoring.WaitForState");
    static internal int waitCounter = 0;
    static internal readonly Logger startMonitoringStateLogger = LogManager.GetLogger("TORRETO.DynamoCore.Collection.StateMonitoring.StartMonitoringState");
    static internal readonly Logger stopMonitoringStateLogger = LogManager.GetLogger("TORRETO.DynamoCore.Collection.StateMonitoring.StopMonitoringState");
    static internal readonly Logger getStateLogger = LogManager.GetLogger("TORRETO.DynamoCore.Collection.StateMonitoring.GetState");
    static internal int monitorCounter = 0;
    /// <summary>
    /// It has no initializer, but a static int field defaults to zero, so it starts at zero like
    /// the other two counters.
    /// </summary>
    static internal int stateCounter;

}
