/*
 * Drives the instrument's temperature setpoint through chains of workflow actions, and orders two
 * measurement-progress values of the same case. setNewTempTarget takes one of two paths: it sets
 * the temperature without waiting, or it sets it, waits through waitForTempLockWithProgress, and
 * then monitors the state built from the configured settings. waitForTempLockWithProgress repeats
 * WaitForState until the returned element counts as temperature-locked, sending non-locked
 * temperature readings to the given actor as TempUpdate messages. Each chain is built with
 * CommonActions.bindBase, where the second argument runs first and the function receives its
 * result. compareSameCase compares the field of a shared case and returns 0 for any pair it has no
 * case for.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Akka;
using Akkling;
using WAkka.Common;
using static WAkka.Common.CommonActions;
using static WAkka.EventSourced;
using static Akkling.ActorRefs;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Common;

namespace TORRETO.DynamoCore.Collection
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class PlateMeasurementProgram
  {
    [CompilationMapping(SourceConstructFlags.Module)]
    [AutoOpen]
    internal static partial class Temperature
    {
      /// <summary>
      /// Only builds the action and does not run it. On both paths a completed action yields
      /// Some(targetTemp), so the result does not show whether a lock was reached.
      /// </summary>
      public static ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>> setNewTempTarget(
        WorkflowActions.IWorkflowActions wfActions,
        bool n2PurgeAlwaysOn,
        double targetTemp,
        IActorRef<PlateMeasurementTypes.CollectionMsg> recv
      )
      {
        if (n2PurgeAlwaysOn)
        {
          // The log line and the return happen after setNewTemperatureWithoutWaitingForLock has
          // run, because bindBase runs its action argument before the function. This path starts
          // no state monitoring.
          return CommonActions.bindBase<Unit, FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>(
            FuncConvert.FromFunc<Unit, ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>>((_arg6) =>
            {
              Private.log.Info($"Set temperature target to {targetTemp} without waiting for lock");
              return actor.Return<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>(FSharpOption<double>.Some(targetTemp));
            }),
            wfActions.setNewTemperatureWithoutWaitingForLock(targetTemp)
          );
        }
        else
        {
          // Run order is setNewTemperature, then WaitForState for TemperatureLocked(false) with
          // its result discarded, then waitForTempLockWithProgress, then StartMonitoringState, and
          // only then Some(targetTemp). The monitored list maps each setting through
          // settingToElement, and ListModule.Choose drops the settings that give None, so only
          // settings with a state element are watched.
          return CommonActions.bindBase<Unit, FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>(
            FuncConvert.FromFunc<Unit, ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>>((_arg1) =>
              CommonActions.bindBase<FSharpOption<InstrumentSettings.StateElement>, FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>(
                FuncConvert.FromFunc<FSharpOption<InstrumentSettings.StateElement>, ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>>((_arg2) =>
                  CommonActions.bindBase<FSharpOption<double>, FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>(
                    FuncConvert.FromFunc<FSharpOption<double>, ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>>((_arg3) =>
                      CommonActions.bindBase<Unit, FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>(
                        FuncConvert.FromFunc<Unit, ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>>((_arg4) =>
                          actor.Return<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>(FSharpOption<double>.Some(targetTemp))
                        ),
                        wfActions.StartMonitoringState(
                          WorkflowTypes.WorkflowErrorType.StateChangeError,
                          ListModule.Choose<FSharpOption<InstrumentSettings.StateElement>, InstrumentSettings.StateElement>(
                            FuncConvert.FromFunc<FSharpOption<InstrumentSettings.StateElement>, FSharpOption<InstrumentSettings.StateElement>>((x) => x),
                            ListModule.Map<InstrumentSettings.Settings, FSharpOption<InstrumentSettings.StateElement>>(
                              FuncConvert.FromFunc<InstrumentSettings.Settings, FSharpOption<InstrumentSettings.StateElement>>((setting) =>
                                InstrumentSettings.settingToElement(setting)),
                              wfActions.settings)))
                      )
                    ),
                    waitForTempLockWithProgress(
                      wfActions,
                      targetTemp,
                      recv
                      )
                  )
                ),
                wfActions.WaitForState(
                  FSharpList<InstrumentSettings.StateElement>.Cons(
                    InstrumentSettings.StateElement.NewTemperatureLocked(false),
                    FSharpList<InstrumentSettings.StateElement>.Empty
                    )
                  )
              )
            ),
            wfActions.setNewTemperature(targetTemp)
          );
        }
      }

      /// <summary>
      /// Each pass issues one WaitForState for TemperatureLocked(false) and branches on the element
      /// it returns. The recursion ends only when that element is temperature-locked, and this
      /// method sets no bound on the number of passes.
      /// </summary>
      public static ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>> waitForTempLockWithProgress(
              WorkflowActions.IWorkflowActions wfActions,
              double targetTemp,
              IActorRef<PlateMeasurementTypes.CollectionMsg> recv
              )
      {
        // Used when WaitForState returns no element. It re-sends the setpoint without waiting,
        // starts monitoring TemperatureLocked(true) under StateChangeError, and then begins a new
        // pass of the loop.
        ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>> BeforeLock()
        {
          Private.log.Info($"Waiting for initial temperature lock at {targetTemp}");
          return CommonActions.bindBase<Unit, FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>(
            FuncConvert.FromFunc<Unit, ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>>((_arg1) =>
              CommonActions.bindBase<Unit, FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>(
                FuncConvert.FromFunc<Unit, ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>>((_arg2) =>
                  waitForTempLockWithProgress(
                    wfActions,
                    targetTemp,
                    recv
                  )
                ),
                wfActions.StartMonitoringState(
                  WorkflowTypes.WorkflowErrorType.StateChangeError,
                  FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewTemperatureLocked(true), FSharpList<InstrumentSettings.StateElement>.Empty)
                )
              )
            ),
            wfActions.setNewTemperatureWithoutWaitingForLock(targetTemp)
          );
        }

        // This is the only exit from the loop, and it yields Some(targetTemp) as the action's
        // result.
        ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>> LockComplete()
        {
          Private.log.Info($"Set temperature to {targetTemp} and locked");
          return actor.Return<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>(FSharpOption<double>.Some(targetTemp));
        }

        // lastElement is the option that WaitForState returns. F#'s None appears in C# as null,
        // which is what the first test below relies on.
        return CommonActions.bindBase<FSharpOption<InstrumentSettings.StateElement>, FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>(
          FuncConvert.FromFunc<FSharpOption<InstrumentSettings.StateElement>, ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>>((lastElement) =>
          {
            if (lastElement == null)
            {
              return BeforeLock();
            }
            else if (InstrumentSettings.StateElementModule.isTemperatureLocked(lastElement.Value))
            {
              return LockComplete();
            }
            else // if we are here, then WaitForState has indicated our stop condition, but
                 // the targetTemp isn't actually locked. This can happen if the hardware flags
                 // a temperature lock, and then it unlocks after we receive the event. If that happens
                 // we send out the CurrentTemp msg the PlateManager will expect and we loop back 
                 // to wait for the hardware to lock again.
            {
              // A message goes out only when a receiver was given and the element is a Temperature
              // reading; other element kinds loop again silently. For example, a Temperature
              // element of 36.5 sends TempUpdate(Temp(now, 36.5)).
              if (recv != null && lastElement.Value.IsTemperature)
              {
                var curParam = ((InstrumentSettings.StateElement.Temperature)lastElement.Value).Item;
                // The message is sent with NoSender, so the receiver has no Sender to reply to.
                recv.Tell(
                  PlateMeasurementTypes.CollectionMsg.NewTempUpdate(PlateMeasurementTypes.TempReading.NewTemp(DateTime.Now, (double)curParam)),
                  Akka.Actor.ActorRefs.NoSender
                  );
              }

              return waitForTempLockWithProgress(
                wfActions,
                targetTemp,
                recv
              );
            }
          }),
          wfActions.WaitForState(FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewTemperatureLocked(false), FSharpList<InstrumentSettings.StateElement>.Empty))
        );
      }

      /// <summary>
      /// A single pass of the same wait, without a loop. Whatever WaitForState returns, whether no
      /// element or a non-locked one, the action still starts monitoring TemperatureLocked(true)
      /// and yields Some(targetTemp). It sends no setpoint and informs no receiver.
      /// </summary>
      public static ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>> waitForTempLockWithoutProgress(
        WorkflowActions.IWorkflowActions wfActions,
        double targetTemp
        )
      {
        // The WaitForState result is bound but never inspected, so a returned element that is not
        // locked does not cause a retry here.
        return CommonActions.bindBase<FSharpOption<InstrumentSettings.StateElement>, FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>(
            FuncConvert.FromFunc<FSharpOption<InstrumentSettings.StateElement>, ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>>((_arg1) =>
              CommonActions.bindBase<Unit, FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>(
                FuncConvert.FromFunc<Unit, ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>>((_arg2) =>
                {
                  Private.log.Info("Temperature locked");
                  return actor.Return<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>(FSharpOption<double>.Some(targetTemp));
                }),
                wfActions.StartMonitoringState(
                  WorkflowTypes.WorkflowErrorType.StateChangeError,
                  FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewTemperatureLocked(true), FSharpList<InstrumentSettings.StateElement>.Empty))
              )
            ),
            wfActions.WaitForState(FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewTemperatureLocked(false), FSharpList<InstrumentSettings.StateElement>.Empty))
        );
      }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    [AutoOpen]
    internal static partial class Progress
    {
      /// <summary>
      /// Orders two MeasProgress values that share a case, using only that case's field. A pair of
      /// different cases, or a case not listed below, falls to the default branch.
      /// </summary>
      internal static int compareSameCase(MeasProgress @this, MeasProgress obj, Unit unitVar)
      {
        // The F# generic comparer is passed down to the well and tuple comparisons so that their
        // nested values compare structurally.
        IComparer comp = LanguagePrimitives.GenericComparer;
        switch ((@this, obj))
        {
          case (MeasProgress.StartNewScan thisScan, MeasProgress.StartNewScan otherScan):
            {
              int _1 = thisScan._scanNum;
              int _2 = otherScan._scanNum;
              // (a > b) - (a < b) gives the sign without subtracting. Scan 3 against 5 gives 0 - 1
              // = -1, 5 against 3 gives 1 - 0 = 1, and equal numbers give 0.
              return (_1 > _2 ? 1 : 0) - (_1 < _2 ? 1 : 0);
            }
          case (MeasProgress.MovingToWell thisMove, MeasProgress.MovingToWell otherMove):
            {
              // The comparison is delegated to the well's own CompareTo, so the result is not
              // limited to -1, 0 and 1.
              return thisMove._well.CompareTo((object)otherMove._well, comp);
            }
          case (MeasProgress.MeasInfo thisInfo, MeasProgress.MeasInfo otherInfo):
            {
              Tuple<int, int> item16 = thisInfo.Item;
              Tuple<int, int> item17 = otherInfo.Item;
              // Tuples compare item by item. (2, 7) against (3, 0) is negative because the first
              // items differ, while (2, 7) against (2, 4) is positive on the second item.
              return HashCompare.GenericComparisonWithComparerIntrinsic<Tuple<int, int>>(comp, item16, item17);
            }
          case (MeasProgress.NextMeasurementId thisId, MeasProgress.NextMeasurementId otherId):
            {
              int _1 = thisId.Item;
              int _2 = otherId.Item;
              // Uses the same sign expression as scan numbers, so 4 against 4 gives 0.
              return (_1 > _2 ? 1 : 0) - (_1 < _2 ? 1 : 0);
            }
          case (MeasProgress.DelayingBetweenScans thisDelay, MeasProgress.DelayingBetweenScans otherDelay):
            {
              double _1 = thisDelay._progress;
              double _2 = otherDelay._progress;
              // The three tests cover every pair of ordinary doubles. The last branch is reached
              // only when at least one progress value is NaN, and that pair is handed to the
              // generic comparer.
              if (_1 < _2)
              {
                return -1;
              }
              else if (_1 > _2)
              {
                return 1;
              }
              else if (_1 == _2)
              {
                return 0;
              }
              else
              {
                return HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, _1, _2);
              }
            }
          // Compared exactly like DelayingBetweenScans, by its progress double, including the NaN
          // fallback.
          case (MeasProgress.DelayingBetweenMeasurements thisDelay, MeasProgress.DelayingBetweenMeasurements otherDelay):
            {
              double _1 = thisDelay._progress;
              double _2 = otherDelay._progress;
              if (_1 < _2)
              {
                return -1;
              }
              else if (_1 > _2)
              {
                return 1;
              }
              else if (_1 == _2)
              {
                return 0;
              }
              else
              {
                return HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, _1, _2);
              }
            }
          default:
            {
              // Pairs of different cases compare as equal here, so this method gives no order
              // between cases.
              return 0;
            }
        }
      }
    }
  }
}
