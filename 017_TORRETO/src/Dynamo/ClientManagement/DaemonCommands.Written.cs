using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using ActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using RunActions = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;

namespace TORRETO.Dynamo.ClientManagement
{
  /// <summary>
  /// Written for the build: the daemon actions the router's instrument store requests call as
  /// DaemonActions.Actions.Common.restartInstrument / loadParameter / setDateTime and
  /// RunActions.mapAction, which exist nowhere (014 has no owner; written here over
  /// Actions.Common.sendCommand as the lead said). The command texts are guesses in the style of
  /// the daemon's other commands (GetParameter name, SetSwitch "name" 0|1); the instrument
  /// stand-in answers all three.
  /// </summary>
  internal static class DaemonCommands
  {
    /// <summary>The action's result passed through f.</summary>
    internal static ActionTypes.Action<b> mapAction<a, b>(FSharpFunc<a, b> f, ActionTypes.Action<a> op) =>
      RunActions.bindAction(FuncConvert.FromFunc((a x) => ActionTypes.Action<b>.NewDone(f.Invoke(x))), op);

    private static ActionTypes.Action<Unit> ignoreReply(ActionTypes.Action<string> op) =>
      mapAction(FuncConvert.FromFunc((string _) => (Unit)null), op);

    /// <summary>"RestartInstrument code": restarts the instrument (the code confirms it).</summary>
    internal static ActionTypes.Action<Unit> restartInstrument(IActorRef<ControlMsg> daemon, string code) =>
      ignoreReply(DaemonActions.Common.sendCommand(daemon, $"RestartInstrument {code}"));

    /// <summary>"LoadParameter name" ("*": all of them, the factory defaults); true when the daemon accepted it.</summary>
    internal static ActionTypes.Action<bool> loadParameter(IActorRef<ControlMsg> daemon, string name) =>
      mapAction(FuncConvert.FromFunc((string _) => true), DaemonActions.Common.sendCommand(daemon, $"LoadParameter {name}"));

    /// <summary>"SetDateTime "dateTime"": sets the instrument's clock.</summary>
    internal static ActionTypes.Action<Unit> setDateTime(IActorRef<ControlMsg> daemon, string dateTime) =>
      ignoreReply(DaemonActions.Common.sendCommand(daemon, $"SetDateTime \"{dateTime}\""));
  }
}
