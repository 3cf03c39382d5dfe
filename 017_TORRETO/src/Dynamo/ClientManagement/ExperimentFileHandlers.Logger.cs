/*
 * Gives this partial class one shared NLog logger, created once by its static constructor, under a
 * fixed name.
 */
namespace TORRETO.Dynamo.ClientManagement;
static partial class ExperimentFileHandlers
{
    internal static readonly NLog.Logger Logger;
    static ExperimentFileHandlers()
    {
        Logger = NLog.LogManager.GetLogger("TORRETO.Dynamo.ClientManagement.ExperimentFileHandlers");
    }
}
