/*
 * Holds one shared NLog logger for this class.
 */
namespace g.m.DynamoCore.Collection
{
    using NLog;

    internal static class MoveToWell
    {
        internal static readonly Logger logger;
        internal static int init;

        static MoveToWell()
        {
            // Runs once, before any member is first used.
            logger = LogManager.GetLogger("TORRETO.DynamoCore.Collection.MoveToWell");
        }
    }
}
