/*
 * Builds the event-sourced action chains for one scan of a plate measurement and for the wrap-up
 * after the final scan. Each chain is built with bindBase, which runs its second argument first
 * and passes that result to the function in its first argument, so the code reads in reverse of
 * execution order. A scan tells the progress actor that it is starting, runs plateMeasurementCore,
 * and may then pause before the next scan. The finish step may apply post-collection instrument
 * settings, then stops the same progress actor and waits for its ProgressStopped reply.
 */
using Akka.Actor;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static WAkka.Common.CommonActions;
using static TORRETO.DynamoCore.Collection.PlateMeasurementProgram.Progress;
using Extra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using SimpleExtra = WAkka.Simple.SimpleExtra;

namespace TORRETO.DynamoCore.Collection
{
  public static partial class PlateMeasurementProgram
  {
    /// Run one plate measurement at a particular scan number at a given temperature
    internal static ActionBase<Unit, Extra> plateMeasurement<TIncrement>
      (IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters
      , WorkflowActions.IWorkflowActions wfActions
      , IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, LaserAndAttenuation.AttenuationType attenuationType
      , IActorRef<MeasProgress> progress, ActionBase<Unit, Extra> disableCameraLight
      , FSharpRef<int> measurementId, TIncrement tempIncrement, int maxNumberOfScans, int scanNum)
    {
      // Execution order is: send StartNewScan with scanNum, then run plateMeasurementCore, then
      // the continuation below. The list of scan results is never inspected.
      return bindBase
        (FuncConvert.FromFunc<Unit, ActionBase<Unit, Extra>>
           (scanStarted =>
              bindBase
                (FuncConvert.FromFunc<FSharpList<Unit>, ActionBase<Unit, Extra>>
                   (scanResults =>
                    {
                      // scanNum is zero-based and maxNumberOfScans is the last scan index, hence
                      // the +1 on both: scanNum 0 with maxNumberOfScans 2 logs "scan 1 of 3".
                      Private.log.Info
                        ($"Done collecting scan {scanNum + 1} of {maxNumberOfScans + 1} at tempIncrement {tempIncrement}");
                      // The pause is skipped after the final scan, where scanNum equals
                      // maxNumberOfScans, and when timeBetweenScans is zero or negative. Otherwise
                      // delayWithProgress waits while reporting DelayingBetweenScans updates, and
                      // the log line follows.
                      ActionBase<Unit, Extra> delayBetweenScansAction =
                        parameters.settings.timeBetweenScans > 0 && scanNum < maxNumberOfScans
                          ? bindBase
                              (FuncConvert.FromFunc<Unit, ActionBase<Unit, Extra>>
                                 (delayed =>
                                  {
                                    Private.log.Info("Done delaying between scans");
                                    return WAkka.EventSourced.actor.Zero<Extra>();
                                  })
                             , delayWithProgress
                                 (wfActions, progress, parameters.settings.timeBetweenScans
                                , FuncConvert.FromFunc<double, MeasProgress>(MeasProgress.NewDelayingBetweenScans)))
                          : WAkka.EventSourced.actor.Zero<Extra>();
                      // Runs either the delay or the empty Zero action and discards its value, so
                      // every scan yields unit whichever branch was chosen.
                      return bindBase
                        (FuncConvert.FromFunc<Unit, ActionBase<Unit, Extra>>
                           (delayDone => WAkka.EventSourced.actor.Return<Unit, Extra>(null))
                       , delayBetweenScansAction);
                    })
               , plateMeasurementCore
                   (parent, parameters, wfActions, collectionDataRecv, attenuationType
                  , progress, disableCameraLight, measurementId, scanNum, tempIncrement)))
       , send<MeasProgress, Extra>(progress, MeasProgress.NewStartNewScan(scanNum)));
    }

    /// Set the post collection state, then stop the progress actor and wait until it reports that it stopped.
    /// Meant to be performed after the final scan.
    internal static ActionBase<Unit, Extra> plateMeasurementFinish
      (PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions
      , IActorRef<MeasProgress> progress)
    {
      // An empty settings list leaves the instrument state alone, which skips both the SetState
      // call and its log line.
      FSharpList<InstrumentSettings.Settings> postCollectionSettings = makePostCollectionSettings(parameters);
      ActionBase<Unit, Extra> setPostCollectionState =
        postCollectionSettings.Length > 0
          ? bindBase
              (FuncConvert.FromFunc<Unit, ActionBase<Unit, Extra>>
                 (stateSet =>
                  {
                    Private.log.Info($"Set post collection state: {postCollectionSettings}");
                    return WAkka.EventSourced.actor.Zero<Extra>();
                  })
             , bindBase
                 (FuncConvert.FromFunc<Unit, ActionBase<Unit, Extra>>
                    (stateResult => WAkka.EventSourced.actor.Return<Unit, Extra>(null))
                , wfActions.SetState(postCollectionSettings)))
          : WAkka.EventSourced.actor.Zero<Extra>();
      // Order is: post-collection state, then send StopProgress, then wait for ProgressStopped.
      // The wait is a simple receive wrapped in persistSimple, so its outcome is persisted through
      // the event-sourced actor. The received value is then dropped and unit returned.
      return bindBase
        (FuncConvert.FromFunc<Unit, ActionBase<Unit, Extra>>
           (stateDone =>
              bindBase
                (FuncConvert.FromFunc<Unit, ActionBase<Unit, Extra>>
                   (stopSent =>
                      bindBase
                        (FuncConvert.FromFunc<ProgressStopped, ActionBase<Unit, Extra>>
                           (stopped => WAkka.EventSourced.actor.Return<Unit, Extra>(null))
                       , WAkka.EventSourced.Actions.persistSimple<ProgressStopped, WAkka.EventSourced.NoSnapshotExtra>
                           (bindBase
                              (FuncConvert.FromFunc<ProgressStopped, ActionBase<ProgressStopped, SimpleExtra>>
                                 (received => WAkka.Simple.actor.Return<ProgressStopped, SimpleExtra>(ProgressStopped.Instance))
                             , WAkka.Simple.Actions.Receive.Only<ProgressStopped>(null)))))
               , send<MeasProgress, Extra>(progress, MeasProgress.StopProgress)))
       , setPostCollectionState);
    }
  }
}
