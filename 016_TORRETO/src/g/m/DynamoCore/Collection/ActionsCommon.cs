/*
 * Holds a shared NLog logger, named by a fixed string, plus a mutable static integer.
 */
using NLog;

namespace g.m.DynamoCore.Collection;

internal static class ActionsCommon {
  internal static readonly Logger LOG = LogManager.GetLogger("TORRETO.DynamoCore.Collection.ActionsCommon");

  internal static int KKLimit;
}
