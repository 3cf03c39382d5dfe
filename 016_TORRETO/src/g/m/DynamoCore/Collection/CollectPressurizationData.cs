/*
 * Exposes one shared NLog logger, created once by the static initializer, under a fixed name.
 */
#nullable disable
namespace g.m.DynamoCore.Collection {
   static class CollectPressurizationData {
      internal static readonly NLog.Logger Logger = NLog.LogManager.GetLogger("TORRETO.DynamoCore.Collection.CollectPressurizationData");
   }
}
