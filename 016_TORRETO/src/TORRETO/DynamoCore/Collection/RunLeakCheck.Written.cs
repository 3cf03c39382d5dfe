// Written for the build: avl, the per-reading step monitorPressure calls and nothing defined.
using System;
using Microsoft.FSharp.Core;
using Readings = TORRETO.DynamoCore.Instrument.Data.Readings;

namespace TORRETO.DynamoCore.Collection {
  internal static partial class RunLeakCheck {
    /// <summary>
    /// One pressurization reading of the leak check. Before targetDuration seconds have passed
    /// since startTime it reports progress (percent of the duration) to progressRecv and returns
    /// Ongoing. After that it compares the high-resolution pressure with startPressure: a
    /// relative change beyond -pressureDropThreshold is PressureLow, beyond +threshold
    /// PressureHigh, otherwise Success (the threshold is a fraction, the default 0.05 is 5 %).
    /// The result's percent change is the percent of start pressure lost, as 013's GetPercentChange.
    /// </summary>
    internal static WAkka.Common.CommonActions.ActionBase<LeakCheckStatus, WAkka.Simple.SimpleExtra> avl(
        Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> progressRecv, LeakCheckTypes.LeakCheckIntrumentParameters instParams,
        double startPressure, double startTime, double targetDuration, double progress, Readings.Reading reading, Unit unused) {
      var p = ((Readings.Reading.Pressurization)reading).Item;
      double elapsed = p.time - startTime;
      double current = p.highResolutionPressure;
      if (elapsed < targetDuration) {
        double pct = targetDuration > 0.0 ? Math.Max(0.0, elapsed) / targetDuration * 100.0 : 100.0;
        return WAkka.Common.CommonActions.bindBase<Unit, LeakCheckStatus, WAkka.Simple.SimpleExtra>(
          FuncConvert.FromFunc((Unit sent) => WAkka.Simple.actor.Return<LeakCheckStatus, WAkka.Simple.SimpleExtra>(LeakCheckStatus.NewOngoing(pct))),
          WAkka.Common.CommonActions.send<LeakCheckTypes.LeakCheckMsg, WAkka.Simple.SimpleExtra>(progressRecv,
            LeakCheckTypes.LeakCheckMsg.NewRunningLeakCheck(new LeakCheckTypes.LeakCheckData(pct, startPressure, current))));
      }
      double change = startPressure != 0.0 ? (current - startPressure) / startPressure : 0.0;
      var data = new LeakCheckTypes.LeakCheckResultData(startPressure, current, startPressure != 0.0 ? (startPressure - current) / startPressure * 100.0 : 0.0, DateTime.Now);
      var result = change < -instParams.pressureDropThreshold ? LeakCheckTypes.LeakCheckResult.NewPressureLow(data)
        : change > instParams.pressureDropThreshold ? LeakCheckTypes.LeakCheckResult.NewPressureHigh(data)
        : LeakCheckTypes.LeakCheckResult.NewSuccess(data);
      Private.log.Info($"Leak check done after {elapsed} s: {startPressure} -> {current} ({data.percentChange} % lost)");
      return WAkka.Simple.actor.Return<LeakCheckStatus, WAkka.Simple.SimpleExtra>(LeakCheckStatus.NewCompleted(result));
    }
  }
}
