/*
 * Runs a leak check as an event-sourced workflow. The actor subscribes to instrument readings,
 * prepares the pressurization system, records the first pressurization reading, and then loops
 * over further readings until a status other than Ongoing or Ignore comes back. Each instrument
 * command is wrapped in persistResult with ctx, and each reading step in persistAction. When
 * monitoring ends, the hi-res bias is set back, the leak alarm is raised for a low- or
 * high-pressure result, and the final LeakCheckStatus becomes a LeakCheckResult. If the
 * pressurization system is missing, an error event is sent and the workflow stops instead.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;

namespace TORRETO.DynamoCore.Collection {
  internal static partial class RunLeakCheck {
    /// <summary>
    /// A Completed status passes its result on, rebuilt as the same case with the same payload.
    /// Ongoing, and any status that is neither Ongoing nor Completed such as Ignore, becomes Failed
    /// with the message "Workflow exited without completing".
    /// </summary>
    internal static LeakCheckTypes.LeakCheckResult mapLeakCheckStatusToResult(RunLeakCheck.LeakCheckStatus wfStatus) {
      if (wfStatus is RunLeakCheck.LeakCheckStatus.Ongoing) return LeakCheckTypes.LeakCheckResult.NewFailed("Workflow exited without completing");
      else if (wfStatus is RunLeakCheck.LeakCheckStatus.Completed) {
        LeakCheckTypes.LeakCheckResult item = ((RunLeakCheck.LeakCheckStatus.Completed)wfStatus).item;
        if (item is LeakCheckTypes.LeakCheckResult.Success) {
          var res = ((LeakCheckTypes.LeakCheckResult.Success)item).item;
          return LeakCheckTypes.LeakCheckResult.NewSuccess(res);
        } else if (item is LeakCheckTypes.LeakCheckResult.PressureLow) {
          var res = ((LeakCheckTypes.LeakCheckResult.PressureLow)item).item;
          return LeakCheckTypes.LeakCheckResult.NewPressureLow(res);
        } else if (item is LeakCheckTypes.LeakCheckResult.PressureHigh) {
          var res = ((LeakCheckTypes.LeakCheckResult.PressureHigh)item).item;
          return LeakCheckTypes.LeakCheckResult.NewPressureHigh(res);
        } else {
          var errorMsg = ((LeakCheckTypes.LeakCheckResult.Failed)item).item;
          return LeakCheckTypes.LeakCheckResult.NewFailed(errorMsg);
        }
      } else return LeakCheckTypes.LeakCheckResult.NewFailed("Workflow exited without completing");
    }

    /// <summary>
    /// Only PressureLow and PressureHigh results act. Each one runs SetLeakAlarm(true) under its
    /// own label, persists the outcome through persistResult with ctx, and then returns unit.
    /// Ongoing, Ignore, Success and Failed all give Zero, an action that does nothing.
    /// </summary>
    internal static WAkka.Common.CommonActions.ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> handleLeakAlarm<a>(WorkflowTypes.Context<a> ctx, RunLeakCheck.LeakCheckStatus wfStatus, TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IPressurizationSystemActions pressurizationSystem) {
      if (wfStatus is RunLeakCheck.LeakCheckStatus.Ongoing) return WAkka.EventSourced.actor.Zero<WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>();
      else if (wfStatus is RunLeakCheck.LeakCheckStatus._Ignore) return WAkka.EventSourced.actor.Zero<WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>();
      else if (wfStatus is RunLeakCheck.LeakCheckStatus.Completed) {
        LeakCheckTypes.LeakCheckResult item = ((RunLeakCheck.LeakCheckStatus.Completed)wfStatus).item;
        if (item is LeakCheckTypes.LeakCheckResult.PressureLow) {
          // The unit from setting the alarm is discarded, so the caller sees only that the step
          // finished.
          return WAkka.Common.CommonActions.bindBase<Unit, Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(FuncConvert.FromFunc((Unit alarmSet) => WAkka.EventSourced.actor.Return<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>((Unit)null)), ActionsCommon.persistResult<a, Unit>(ctx, ActionsCommon.Private.runAction<string, Unit, Unit>("Set leak alarm due to low pressure", pressurizationSystem.SetLeakAlarm(true), FuncConvert.FromFunc((Unit result) => FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>.NewOk(result)))));
        } else if (item is LeakCheckTypes.LeakCheckResult.PressureHigh) {
          return WAkka.Common.CommonActions.bindBase<Unit, Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(FuncConvert.FromFunc((Unit alarmSet) => WAkka.EventSourced.actor.Return<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>((Unit)null)), ActionsCommon.persistResult<a, Unit>(ctx, ActionsCommon.Private.runAction<string, Unit, Unit>("Set leak alarm due to high pressure", pressurizationSystem.SetLeakAlarm(true), FuncConvert.FromFunc((Unit result) => FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>.NewOk(result)))));
        } else return WAkka.EventSourced.actor.Zero<WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>();
      } else return WAkka.EventSourced.actor.Zero<WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>();
    }

    /// <summary>
    /// Takes the next Reading from the mailbox. Any reading that is not a Pressurization reading is
    /// dropped by calling this method again, so it finishes only on a pressurization reading. It
    /// then returns that reading's time and highResolutionPressure. It is a Simple action;
    /// runLeakCheck wraps it in persistAction.
    /// </summary>
    internal static WAkka.Common.CommonActions.ActionBase<RunLeakCheck.LeakCheckInitialData, WAkka.Simple.SimpleExtra> waitForFirstPressureReading(Unit unused) {
      return WAkka.Common.CommonActions.bindBase<TORRETO.DynamoCore.Instrument.Data.Readings.Reading, RunLeakCheck.LeakCheckInitialData, WAkka.Simple.SimpleExtra>(FuncConvert.FromFunc((TORRETO.DynamoCore.Instrument.Data.Readings.Reading reading) => {
        if (reading.IsPressurization) {
          var pressure = ((TORRETO.DynamoCore.Instrument.Data.Readings.Reading.Pressurization)reading).Item;
          return WAkka.Simple.actor.Return<RunLeakCheck.LeakCheckInitialData, WAkka.Simple.SimpleExtra>(new RunLeakCheck.LeakCheckInitialData(pressure.time, pressure.highResolutionPressure));
        } else return waitForFirstPressureReading((Unit)null);
      }), WAkka.Simple.Actions.Receive.Only<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>(null));
    }

    /// <summary>
    /// One step of the monitoring loop, with fixed start pressure, start time and target duration
    /// and a progress value that changes. A pressurization reading goes to avl with those values
    /// and the current progress, while any other reading yields Ignore. The receive step is wrapped
    /// in persistAction before the loop decides what to do next.
    /// </summary>
    internal static WAkka.Common.CommonActions.ActionBase<RunLeakCheck.LeakCheckStatus, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> monitorPressure<a>(Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> progressRecv, LeakCheckTypes.LeakCheckIntrumentParameters instParams, WorkflowTypes.Context<a> ctx, double startPressure, double startTime, double targetDuration, double progress) {
      return WAkka.Common.CommonActions.bindBase<RunLeakCheck.LeakCheckStatus, RunLeakCheck.LeakCheckStatus, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(FuncConvert.FromFunc((RunLeakCheck.LeakCheckStatus res) => {
        // Ongoing(t) loops again with progress t, Ignore loops again with progress unchanged, and
        // anything else ends the loop. For example, if progress is 0 and avl returns
        // Ongoing(0.25), the next step gets 0.25; a non-pressure reading after that keeps it at
        // 0.25.
        if (res is RunLeakCheck.LeakCheckStatus.Ongoing) {
          var updateTime = ((RunLeakCheck.LeakCheckStatus.Ongoing)res).item;
          return monitorPressure(progressRecv, instParams, ctx, startPressure, startTime, targetDuration, updateTime);
        } else if (res is RunLeakCheck.LeakCheckStatus._Ignore) {
          return monitorPressure(progressRecv, instParams, ctx, startPressure, startTime, targetDuration, progress);
        } else return WAkka.EventSourced.actor.Return<RunLeakCheck.LeakCheckStatus, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(res);
      }), WorkflowTypes.persistAction<a, RunLeakCheck.LeakCheckStatus>(ctx, WAkka.Common.CommonActions.bindBase<TORRETO.DynamoCore.Instrument.Data.Readings.Reading, RunLeakCheck.LeakCheckStatus, WAkka.Simple.SimpleExtra>(FuncConvert.FromFunc((TORRETO.DynamoCore.Instrument.Data.Readings.Reading reading) => {
        if (reading.IsPressurization) {
          return avl(progressRecv, instParams, startPressure, startTime, targetDuration, progress, reading, null);
        } else return WAkka.Simple.actor.Return<RunLeakCheck.LeakCheckStatus, WAkka.Simple.SimpleExtra>(RunLeakCheck.LeakCheckStatus.Ignore);
      }), WAkka.Simple.Actions.Receive.Only<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>(null))));
    }

    /// <summary>
    /// Steps run in this order: subscribe, resolve the pressurization system, clear the alarm, set
    /// the bias to 0.9, wait for the first reading, monitor, set the bias back to 0.5, handle the
    /// alarm, and map the result.
    /// </summary>
    internal static WAkka.Common.CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> runLeakCheck<a>(WorkflowTypes.Context<a> ctx, LeakCheckTypes.LeakCheckParameters parameters, LeakCheckTypes.LeakCheckIntrumentParameters instParams, Akkling.ActorRefs.IActorRef<LeakCheckTypes.LeakCheckMsg> progressRecv) {
      return WAkka.Common.CommonActions.bindBase<Akkling.ActorRefs.IActorRef<object>, LeakCheckTypes.LeakCheckResult, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(FuncConvert.FromFunc((Akkling.ActorRefs.IActorRef<object> self) => {
        // self, from getActor, is retyped as a Reading receiver in the Subscribe sent to
        // parameters.data. This puts readings into the mailbox where the Receive.Only calls read
        // them, so the subscription has to come before any waiting.
        Private.log.Info("Starting leak check data reading");
        return WAkka.Common.CommonActions.bindBase<Unit, LeakCheckTypes.LeakCheckResult, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(FuncConvert.FromFunc((Unit subscribed) => {
          // pressurizationSystem is an F# option, where null is None.
          var pressurizationActions = ctx.bgq.pressurizationSystem;
          WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IPressurizationSystemActions, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> resource;
          if (pressurizationActions == null) {
            // When it is missing, a WorkflowError(NoActionsError) event goes to ctx.bgo and the
            // actor stops, so none of the later steps run.
            Private.log.Error("Missing pressurization actions");
            resource = WAkka.Common.CommonActions.bindBase<Unit, TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IPressurizationSystemActions, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(FuncConvert.FromFunc((Unit errorSent) => WAkka.Common.CommonActions.stop<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IPressurizationSystemActions, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>()), WAkka.Common.CommonActions.send<WorkflowTypes.WorkflowTerminatedEvent<a>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(ctx.bgo, WorkflowTypes.WorkflowTerminatedEvent<a>.NewWorkflowError(WorkflowTypes.WorkflowErrorType.NoActionsError)));
          } else {
            resource = WAkka.EventSourced.actor.Return<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IPressurizationSystemActions, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(pressurizationActions.Value);
          }
          return WAkka.Common.CommonActions.bindBase<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IPressurizationSystemActions, LeakCheckTypes.LeakCheckResult, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(FuncConvert.FromFunc((TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IPressurizationSystemActions pressurizationSystem) => {
            // Clearing the alarm first means that, after the check, the alarm is set only if this
            // run's result is PressureLow or PressureHigh.
            var clearLeakAlarm = ActionsCommon.Private.runAction<string, Unit, Unit>("Clear leak alarm before running leak check", pressurizationSystem.SetLeakAlarm(false), FuncConvert.FromFunc((Unit result) => FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>.NewOk(result)));
            return WAkka.Common.CommonActions.bindBase<Unit, LeakCheckTypes.LeakCheckResult, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(FuncConvert.FromFunc((Unit alarmCleared) => {
              // The bias is 0.9 only while monitoring; it is set back to 0.5 after monitorPressure
              // returns.
              var sendHighBias = ActionsCommon.Private.runAction<string, Unit, Unit>("Set Hi Res Bias to 0.9 before monitoring pressure data", pressurizationSystem.SetHiResBias(0.9), FuncConvert.FromFunc((Unit result) => FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>.NewOk(result)));
              // This continuation is defined here but runs only after the 0.9 bias step completes,
              // as wired on the return below.
              var handlePressureTransition = FuncConvert.FromFunc((Unit biasSet) => WAkka.Common.CommonActions.bindBase<RunLeakCheck.LeakCheckInitialData, LeakCheckTypes.LeakCheckResult, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(FuncConvert.FromFunc((RunLeakCheck.LeakCheckInitialData firstSliceRes) => {
                var firstTime = firstSliceRes.startTime;
                var firstPressureMbar = firstSliceRes.startPressure;
                // leakCheckDuration is multiplied by 60 into the value named durationSecs, so 5
                // becomes 300. Monitoring starts with progress 0.
                var durationSecs = instParams.leakCheckDuration * 60d;
                Private.log.Debug($"Got first pressure reading at {firstSliceRes}");
                return WAkka.Common.CommonActions.bindBase<RunLeakCheck.LeakCheckStatus, LeakCheckTypes.LeakCheckResult, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(FuncConvert.FromFunc((RunLeakCheck.LeakCheckStatus res) => {
                  // This runs for every status monitorPressure returns. The bias reset is
                  // persisted first, then handleLeakAlarm runs, and only then is the status mapped
                  // to a result.
                  var clearHighBias = ActionsCommon.Private.runAction<string, Unit, Unit>("Set Hi Res Bias back to 0.5 after leak check", pressurizationSystem.SetHiResBias(0.5), FuncConvert.FromFunc((Unit result) => FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>.NewOk(result)));
                  return WAkka.Common.CommonActions.bindBase<Unit, LeakCheckTypes.LeakCheckResult, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(FuncConvert.FromFunc((Unit biasCleared) => WAkka.Common.CommonActions.bindBase<Unit, LeakCheckTypes.LeakCheckResult, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(FuncConvert.FromFunc((Unit alarmHandled) => WAkka.EventSourced.actor.Return<LeakCheckTypes.LeakCheckResult, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(mapLeakCheckStatusToResult(res))), handleLeakAlarm(ctx, res, pressurizationSystem))), ActionsCommon.persistResult<a, Unit>(ctx, clearHighBias));
                }), monitorPressure(progressRecv, instParams, ctx, firstPressureMbar, firstTime, durationSecs, 0d));
              }), WorkflowTypes.persistAction<a, RunLeakCheck.LeakCheckInitialData>(ctx, WAkka.Common.CommonActions.bindBase<RunLeakCheck.LeakCheckInitialData, RunLeakCheck.LeakCheckInitialData, WAkka.Simple.SimpleExtra>(FuncConvert.FromFunc((RunLeakCheck.LeakCheckInitialData ret) => WAkka.Simple.actor.Return<RunLeakCheck.LeakCheckInitialData, WAkka.Simple.SimpleExtra>(ret)), waitForFirstPressureReading((Unit)null)))));
              // Starts the chain: the persisted 0.9 bias step feeds its unit into
              // handlePressureTransition.
              return WAkka.Common.CommonActions.bindBase<Unit, LeakCheckTypes.LeakCheckResult, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(handlePressureTransition, ActionsCommon.persistResult<a, Unit>(ctx, sendHighBias));
            }), ActionsCommon.persistResult<a, Unit>(ctx, clearLeakAlarm));
          }), resource);
        }), WAkka.Common.CommonActions.send<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(parameters.data, TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>.NewSubscribe(self.Retype<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>())));
      }), WAkka.Common.CommonActions.getActor<object, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>());
    }

    /// <summary>
    /// Holds the NLog logger for this class, obtained once through GetCurrentClassLogger and
    /// exposed as log.
    /// </summary>
    internal static class Private {
      private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

      internal static NLog.Logger log {
        get {
          return logger;
        }
      }
    }
  }
}
