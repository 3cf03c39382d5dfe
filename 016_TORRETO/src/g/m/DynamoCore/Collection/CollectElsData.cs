/*
 * Shared static state: a named NLog logger and three internal counters.
 */
namespace g.m.DynamoCore.Collection;

static class CollectElsData
{
    internal static readonly NLog.Logger Logger = NLog.LogManager.GetLogger("TORRETO.DynamoCore.Collection.CollectElsData");
    internal static int FirstCounter = 0;
    internal static int SecondCounter = 0;
    /// <summary>
    /// Defaults to zero without an initializer.
    /// </summary>
    internal static int ThirdCounter;
}
