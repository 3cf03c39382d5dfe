using Microsoft.FSharp.Core;
using ActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// Written for the build from its caller: the router's send (Router.fsx.cs) reports an
    /// instrument command's outcome through CommandResult.result. As DaemonActionResultLogger
    /// beside it: an error (with the daemon's answer) or a cancellation is logged, a success is not.
    /// </summary>
    internal static class CommandResult
    {
        internal static readonly NLog.Logger log = NLog.LogManager.GetLogger("TORRETO.Dynamo.ClientManagement.CommandResult");

        internal static readonly FSharpFunc<ActionTypes.ActionResult<Unit>, Unit> result = FuncConvert.FromFunc((ActionTypes.ActionResult<Unit> res) =>
        {
            if (res is ActionTypes.ActionResult<Unit>.Error error)
                log.Error(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, ActionTypes.ActionError>("Instrument command got error: %P()", new object[] { error.Item }, null)));
            else if (res.IsCancelled)
                log.Error("Instrument command was cancelled");
            return (Unit)null;
        });
    }
}
