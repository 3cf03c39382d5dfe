/*
 * Provides one static NLog logger under a fixed name, plus a shared static integer field.
 */
using NLog;

namespace g.m.DynamoCore.Collection
{
    internal static class SetInstrumentState
    {
        internal static readonly Logger log = LogManager.GetLogger("TORRETO.DynamoCore.Collection.SetInstrumentState");
        internal static int loggingDebug;
    }
}
