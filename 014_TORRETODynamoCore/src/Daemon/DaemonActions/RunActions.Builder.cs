using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Daemon.DaemonActions
{
    public static partial class RunActions
    {
        /// <summary>
        /// Runs the actions in the current WAkka actor with the default reply timeout; msgAction
        /// says what to do with any other message that arrives while a reply is awaited.
        /// </summary>
        public static WAkka.Common.CommonActions.ActionBase<Types.ActionResult<b>, WAkka.Simple.SimpleExtra> runActions<b>(FSharpFunc<object, MessageAction> msgAction, Types.Action<b> action) =>
            runActionsLoop(msgAction, defaultTimeout, action);

        /// <summary>
        /// Stop for a message of type T, otherwise whatever other says.
        /// </summary>
        public static MessageAction stopOn<T>(FSharpFunc<object, MessageAction> other, object msg) =>
            msg is T ? MessageAction.Stop : other.Invoke(msg);

        /// <summary>
        /// Builder of the daemonActions computation expression (written from its callers): Bind
        /// goes through bindAction, so a step runs only after the Done of the step before.
        /// </summary>
        public sealed class Builder
        {
            public Types.Action<a> Return<a>(a x) => Types.Action<a>.NewDone(x);

            public Types.Action<a> ReturnFrom<a>(Types.Action<a> x) => x;

            public Types.Action<b> Bind<a, b>(Types.Action<a> op, FSharpFunc<a, Types.Action<b>> f) => bindAction(f, op);

            public Types.Action<Unit> Zero() => Types.Action<Unit>.NewDone(null);

            public FSharpFunc<Unit, Types.Action<a>> Delay<a>(FSharpFunc<Unit, Types.Action<a>> f) => f;

            public Types.Action<a> Run<a>(FSharpFunc<Unit, Types.Action<a>> f) => f.Invoke(null);

            public Types.Action<Unit> For<a>(IEnumerable<a> items, FSharpFunc<a, Types.Action<Unit>> body)
            {
                // Each item's action starts after the action of the item before is done.
                var acc = Zero();
                foreach (var item in items)
                {
                    var x = item;
                    acc = bindAction(FuncConvert.FromFunc<Unit, Types.Action<Unit>>(_ => body.Invoke(x)), acc);
                }
                return acc;
            }
        }
    }
}
