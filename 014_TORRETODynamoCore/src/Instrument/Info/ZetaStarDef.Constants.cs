using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static Akkling.ActorRefs;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using DaemonActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;

namespace TORRETO.DynamoCore.Instrument.Info
{
  // Moved from ZetaStarDef.cs (left out of the build: the rest of it is another version's
  // InstState ordering). The found daemons are the ls record the constants steps read.
  using InstrumentConstantsResult = Types.InstrumentConstantsResult;

  [CompilationMapping(SourceConstructFlags.Module)]
  internal static partial class ZetaStarDef
  {
    /// <summary>
    /// Reads the frequency of DDS channel <paramref name="index"/> (0 or 1) of the Neon daemon
    /// ("GetDDSFrequency i", reply "DDS Frequency=&lt;Hz&gt;"). Called by the constants chain
    /// (ZetaStarDef.ResolveControlsAndElsConstants.cs) but written nowhere; the electrode distance is derived from the two values.
    /// </summary>
    internal static DaemonActionTypes.Action<double> getDdsFrequency(IActorRef<ControlMsg> daemon, int index)
    {
      return Internal.implementCmdAction<double>(daemon, $"GetDDSFrequency {index}",
          FuncConvert.FromFunc<string, FSharpResult<double, string>>(results =>
              Internal.getResult<string, double>(FuncConvert.FromFunc<string, FSharpOption<double>>(Internal.parseFloat), "DDS Frequency", "DDS Frequency", Internal.splitResults(results))));
    }

    internal static FSharpResult<ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult> requireWar(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons, IActorRef<ControlMsg> dls, IActorRef<ControlMsg> neon, IActorRef<ControlMsg> os)
    {
      // WAR is only checked for presence here. Its reference is not put into the returned tuple,
      // which stays (dls, neon, os).
      var war = Result.requireSome<InstrumentConstantsResult, IActorRef<ControlMsg>>(
          InstrumentConstantsResult.NewMissingDaemon(DaemonType.WAR),
          MapModule.TryFind<DaemonType, IActorRef<ControlMsg>>(DaemonType.WAR, daemons));
      if (war.IsError)
      {
        return FSharpResult<ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult>.NewError(war.ErrorValue);
      }
      return FSharpResult<ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult>.NewOk(
          new ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>(dls, neon, os));
    }

    /// <summary>
    /// Reached only after Dls and ZetaStarNeon were found. A missing OS stops the chain before WAR
    /// is checked.
    /// </summary>
    internal static FSharpResult<ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult> requireOs(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons, IActorRef<ControlMsg> dls, IActorRef<ControlMsg> neon)
    {
      var os = Result.requireSome<InstrumentConstantsResult, IActorRef<ControlMsg>>(
          InstrumentConstantsResult.NewMissingDaemon(DaemonType.OS),
          MapModule.TryFind<DaemonType, IActorRef<ControlMsg>>(DaemonType.OS, daemons));
      if (os.IsError)
      {
        return FSharpResult<ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult>.NewError(os.ErrorValue);
      }
      return requireWar(daemons, dls, neon, os.ResultValue);
    }


    /// <summary>
    /// The neon reference found here becomes Item2 of the tuple, which makeGetInfoProgram passes to
    /// getInstrumentInfo.
    /// </summary>
    internal static FSharpResult<ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult> requireNeon(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons, IActorRef<ControlMsg> dls)
    {
      var neon = Result.requireSome<InstrumentConstantsResult, IActorRef<ControlMsg>>(
          InstrumentConstantsResult.NewMissingDaemon(DaemonType.ZetaStarNeon),
          MapModule.TryFind<DaemonType, IActorRef<ControlMsg>>(DaemonType.ZetaStarNeon, daemons));
      if (neon.IsError)
      {
        return FSharpResult<ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult>.NewError(neon.ErrorValue);
      }
      return requireOs(daemons, dls, neon.ResultValue);
    }

    /// <summary>
    /// Looks up the controllers in a fixed order: Dls, ZetaStarNeon, OS, then WAR. The first one
    /// missing stops the chain, so the error and the log name only that one, even if later ones are
    /// missing too.
    /// </summary>
    internal static DaemonActionTypes.Action<InstrumentConstantsResult> makeGetInfoProgram(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons)
    {
      var dls = Result.requireSome<InstrumentConstantsResult, IActorRef<ControlMsg>>(
          InstrumentConstantsResult.NewMissingDaemon(DaemonType.Dls),
          MapModule.TryFind<DaemonType, IActorRef<ControlMsg>>(DaemonType.Dls, daemons));
      var found = dls.IsError
          ? FSharpResult<ls<IActorRef<ControlMsg>, IActorRef<ControlMsg>, IActorRef<ControlMsg>>, InstrumentConstantsResult>.NewError(dls.ErrorValue)
          : requireNeon(daemons, dls.ResultValue);
      // A missing controller ends the program at once as Done with the MissingDaemon error, so
      // nothing is sent to any controller.
      if (found.IsError)
      {
        var err = found.ErrorValue;
        Consts.log.Error($"Couldn't find daemon: {err}");
        return DaemonActionTypes.Action<InstrumentConstantsResult>.NewDone(err);
      }
      var consts = found.ResultValue;
      // Only Item2 (ZetaStarNeon) is queried for the instrument info. The whole tuple goes to jr,
      // which handles the result.
      return RunActions.bindAction<Common.InstrumentInfo, InstrumentConstantsResult>(new DetectorAngleQueryStep(consts), Common.getInstrumentInfo(consts.neon));
    }

  }
}
