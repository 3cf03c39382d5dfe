/*
 * Gives the partial ConductivityProgram class one shared, named NLog logger instance.
 */
using NLog;

namespace TORRETO.DynamoCore.Collection
{
    static partial class ConductivityProgram
    {
        internal static readonly NLog.Logger log = LogManager.GetLogger("TORRETO.DynamoCore.Collection.ConductivityProgram");
    }
}
