using System;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Daemon.DaemonActions
{
    /// <summary>
    /// Members of Actions that the Instrument parts (Control, State) call but that no piece of
    /// Actions held, written from those callers by the Control helper (see /work/notes/014-control.md).
    /// </summary>
    public static partial class Actions
    {
        /// <summary>
        /// Runs a WAkka action as a step of a daemon action; its result is the action's result.
        /// </summary>
        public static Types.Action<T> withWAkka<T>(WAkka.Common.CommonActions.ActionBase<T, WAkka.Simple.SimpleExtra> action)
        {
            return Types.Action<T>.NewWithWAkka(
                WAkka.Common.CommonActions.mapResult<T, object, WAkka.Simple.SimpleExtra>(FuncConvert.FromFunc<T, object>(x => (object)x), action),
                FuncConvert.FromFunc<object, Types.Action<T>>(x => Types.Action<T>.NewDone((T)x)));
        }

        /// <summary>
        /// The action with its result dropped.
        /// </summary>
        public static Types.Action<Unit> ignoreResult<a>(Types.Action<a> action)
        {
            return mapAction<a, Unit>(FuncConvert.FromFunc<a, Unit>(_ => null), action);
        }

        public static partial class Common
        {
            /// <summary>
            /// Sends SetClientName "name" to the daemon; the reply is not inspected.
            /// </summary>
            public static Types.Action<Unit> setClientName<a>(Akkling.ActorRefs.IActorRef<Control.DaemonControl.ControlMsg> daemon, a name)
            {
                var cmd = PrintfModule.PrintFormatToStringThen<string>(
                    new PrintfFormat<string, Unit, string, string, a>("SetClientName \"%P()\"", new object[] { name }, null));
                return RunActions.bindAction<string, Unit>(Actions.Common.ignoreResults, Types.Action<string>.NewSend(cmd, daemon, Actions.Common.done));
            }
        }
    }
}
