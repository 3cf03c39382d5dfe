/*
 * Holds one shared NLog logger and one static counter for the assembly's calculation code.
 */
using NLog;

namespace DynamoCore.Calculation
{
    internal static class CalculationActor
    {
        internal static readonly Logger Logger = LogManager.GetLogger("TORRETO.DynamoCore.Calculation.CalculationActor");

        /// <summary>
        /// Starts at zero; one value shared by every caller.
        /// </summary>
        internal static int Counter;
    }
}
