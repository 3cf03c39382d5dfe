/*
 * Defines the possible outcomes of starting a workflow, plus two actor helpers: one converts an
 * action's cancelled, success or error result into an F# Result and logs failures, and the other
 * stashes every incoming message.
 */
using Akka.Event;
using Microsoft.FSharp.Core;
using static WAkka.Simple;
using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using static WAkka.Common.CommonActions;

namespace TORRETO.Dynamo.ClientManagement {
  internal static partial class WorkflowManager {
    internal static partial class Private {

      internal abstract partial class StartRes {
        /// <summary>
        /// Only the started case carries data, the workflow info; the other two cases are bare
        /// markers.
        /// </summary>
        public class Started(WorkflowInfo item) : StartRes { public WorkflowInfo Item => item; }
        public class _FailedToStart : StartRes { }
        public class _NoClient : StartRes { }
      }

      internal static FSharpFunc<ActionResult<TRes>, ActionBase<FSharpResult<TRes, string>, SimpleExtra>> actionResToResF<TMsg, TName, TRes>(
          Akkling.Actors.Actor<TMsg> ctx, TName name) =>
            FSharpFunc<ActionResult<TRes>, ActionBase<FSharpResult<TRes, string>, SimpleExtra>>.FromConverter((cmdRes) => {
              // Cancellation is checked before the type test, and any result that is neither
              // cancelled nor a Success is handled as an Error.
              if (cmdRes.IsCancelled) {
                var msg = $"{name} was cancelled";
                ctx.Log.Value.Error(msg);
                return actor.Return<FSharpResult<TRes, string>, SimpleExtra>(FSharpResult<TRes, string>.NewError(msg));
              } else if (cmdRes is ActionResult<TRes>.Success success) {
                return actor.Return<FSharpResult<TRes, string>, SimpleExtra>(FSharpResult<TRes, string>.NewOk(success.Item));
              } else {
                var error = ((ActionResult<TRes>.Error) cmdRes).Item;
                ctx.Log.Value.Error($"Failed to {name}: {error}");
                // The detailed error is only logged; the returned text names the action alone, so
                // a name of "stop" yields "Failed to stop".
                return actor.Return<FSharpResult<TRes, string>, SimpleExtra>(FSharpResult<TRes, string>.NewError($"Failed to {name}"));
              }
            });

      /// <summary>
      /// Ignores the message content and passes true to NewStash for every message.
      /// </summary>
      internal static readonly FSharpFunc<object, MessageAction> stashAnyMessage =
          FSharpFunc<object, MessageAction>.FromConverter(_ => MessageAction.NewStash(true));
    }
  }
}
