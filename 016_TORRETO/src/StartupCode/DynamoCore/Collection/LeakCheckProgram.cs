using Akka.Actor;
using Akkling;
using Akkling.Persistence;
using WAkka.Common;
using static WAkka.EventSourced;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Collection;
using Microsoft.FSharp.Core;
using NLog;
using Logger = NLog.Logger;
using static TORRETO.DynamoCore.Calculation.CalculationTypes.Cuvette;

namespace StartupCode.DynamoCore.Collection {
    /// <summary>
    /// Module-level values of the Leak Check program.
    /// </summary>
    internal static class LeakCheckProgram
    {
        
        /// <summary>
        /// NLog logger instance.
        /// </summary>
        internal static readonly Logger log = LogManager.GetLogger("TORRETO.DynamoCore.Collection.LeakCheckWorkflow");
    }
}
