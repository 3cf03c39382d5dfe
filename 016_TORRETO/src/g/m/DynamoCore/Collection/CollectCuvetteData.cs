/*
 * Holds an NLog logger under a fixed name and a static int field, both hidden from debugger
 * variable views.
 */
using global::System.Diagnostics;
using global::NLog;
namespace g.m.DynamoCore.Collection
{
    
        internal static class CollectCuvetteData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Logger logger = NLog.LogManager.GetLogger("TORRETO.DynamoCore.Collection.CollectCuvetteData");
        /// <summary>
        /// As a static int, this starts at zero.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int initialized;
    }
}
