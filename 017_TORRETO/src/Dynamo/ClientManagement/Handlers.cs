/*
 * Holds a shared NLog logger and an integer counter as internal statics.
 */
using NLog;

namespace TORRETO.Dynamo.ClientManagement;

static class Handlers {
    internal static readonly Logger log = LogManager.GetLogger("TORRETO.Dynamo.ClientManagement.Handlers");
    internal static int _badEnvelopeCount;
}
