/*
 * Holds a named NLog logger and a zero-initialised counter as shared static state.
 */
using NLog;

namespace h.q.Dynamo.ClientManagement {
    internal static class PlateMeasurement {
        internal static readonly Logger logger = LogManager.GetLogger("TORRETO.Dynamo.ClientManagement.PlateMeasurement");
        /// <summary>
        /// Any code in the assembly can change this.
        /// </summary>
        internal static int counter = 0;
    }
}
