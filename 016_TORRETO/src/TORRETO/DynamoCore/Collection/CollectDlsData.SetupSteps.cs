/*
 * Builds the opening steps of DLS data collection as a chain of continuation objects. Each one is
 * an FSharpFunc whose Invoke runs one action and binds the next step with CommonActions.bindBase.
 * Control runs through AttenuatorStep, LaserStep, WaitAttenuationStep, AfterAttenuationWaitStep,
 * SubscribeReadingsStep, SubscribeStateStep and SetIntegrationTimeStep, then passes to
 * GetInitialState. Each step copies the context, the parameters and the instrument actions
 * gathered so far into the next, adding the value it received as its argument. If the attenuator
 * or laser option is missing, the chain sends a NoActionsError WorkflowTerminatedEvent to ctx.bgo
 * and stops instead of going on.
 */
using System.Diagnostics;
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka;
using WAkka.Common;
using TORRETO.AkkaUtilities;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using static TORRETO.DynamoCore.Instrument.Control.InstrumentActions;

namespace TORRETO.DynamoCore.Collection {
  internal static partial class CollectDlsData {
    internal sealed partial class tw : FSharpFunc<double, FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>> {
      /// <summary>
      /// Serves as the result handler for the set-integration-time action in
      /// SetIntegrationTimeStep. It logs the value it receives followed by "s" and returns
      /// Ok(null), the compiled form of Ok of unit, so this handler never turns a value into an
      /// error.
      /// </summary>
      public override FSharpResult<Unit, WorkflowTypes.WorkflowErrorType> Invoke(double value) {
        Private.log.Info(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, double>("Set dls integration time to %P()s", new object[] { value }, null)));
        return FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>.NewOk(null);
      }

      /// <summary>
      /// The function keeps no state, so this one shared instance serves every workflow.
      /// </summary>
      internal static readonly CollectDlsData.tw Instance = new CollectDlsData.tw();
    }

    /// <summary>
    /// This is the last setup step. It passes the correlator's SetIntegrationTime action, created
    /// with parameters.bjr, to runAction under the label "set dls integration time". It then wraps
    /// that through ActionsCommon.persistResult with ctx and continues into GetInitialState with
    /// all the captured values.
    /// </summary>
    [System.Serializable]
    internal sealed class SetIntegrationTimeStep<wfResult> : FSharpFunc<Unit, CommonActions.ActionBase<FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>> {
      public WorkflowTypes.Context<wfResult> ctx;
      public MeasurementTypes.DlsCollectionParameters parameters;
      public ICorrelatorActions correlator;
      public IAttenuationActions attenuator;
      public ILaserActions laser;
      public IActorContext actorCtx;
      [DebuggerNonUserCode]
      internal SetIntegrationTimeStep(WorkflowTypes.Context<wfResult> ctx, MeasurementTypes.DlsCollectionParameters parameters, ICorrelatorActions correlator, IAttenuationActions attenuator, ILaserActions laser, IActorContext actorCtx) {
        this.ctx = ctx;
        this.parameters = parameters;
        this.correlator = correlator;
        this.attenuator = attenuator;
        this.laser = laser;
        this.actorCtx = actorCtx;
      }

      public override CommonActions.ActionBase<FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>> Invoke(Unit _arg11) {
        // The continuation is built first so it can take the correlator, attenuator, laser and
        // actor context gathered by the earlier steps.
        CollectDlsData.GetInitialState<wfResult> next = new CollectDlsData.GetInitialState<wfResult>(this.ctx, this.parameters, this.correlator, this.attenuator, this.laser, this.actorCtx);
        // SetIntegrationTime is called here with bjr only to obtain an Action<double>, which
        // runAction receives together with tw as its result handler.
        Action<double> setTime = this.correlator.SetIntegrationTime(this.parameters.bjr);
        FSharpFunc<double, FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>> logResult = CollectDlsData.tw.Instance;
        // bindBase takes the continuation first and the action second. The Unit type argument is
        // the action's result type, and that result is what GetInitialState is invoked with.
        return CommonActions.bindBase<Unit, FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(next, ActionsCommon.persistResult<wfResult, Unit>(this.ctx, ActionsCommon.Private.runAction<string, double, Unit>("set dls integration time", setTime, logResult)));
      }
    }

    /// <summary>
    /// Subscribes this actor to instrument state updates by sending to ctx.bgu, then continues into
    /// SetIntegrationTimeStep. Readings are already subscribed by the time this step runs.
    /// </summary>
    [System.Serializable]
    internal sealed class SubscribeStateStep<wfResult> : FSharpFunc<Unit, CommonActions.ActionBase<FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>> {
      public WorkflowTypes.Context<wfResult> ctx;
      public MeasurementTypes.DlsCollectionParameters parameters;
      public Akkling.ActorRefs.IActorRef<object> self;
      public ICorrelatorActions correlator;
      public IAttenuationActions attenuator;
      public ILaserActions laser;
      public IActorContext actorCtx;
      [DebuggerNonUserCode]
      internal SubscribeStateStep(WorkflowTypes.Context<wfResult> ctx, MeasurementTypes.DlsCollectionParameters parameters, Akkling.ActorRefs.IActorRef<object> self, ICorrelatorActions correlator, IAttenuationActions attenuator, ILaserActions laser, IActorContext actorCtx) {
        this.ctx = ctx;
        this.parameters = parameters;
        this.self = self;
        this.correlator = correlator;
        this.attenuator = attenuator;
        this.laser = laser;
        this.actorCtx = actorCtx;
      }

      /// <summary>
      /// The unit argument is the result of the readings subscription send.
      /// </summary>
      public override CommonActions.ActionBase<FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>> Invoke(Unit _arg10) {
        // Retype gives a StateUpdate-typed reference to the same actor as self, which matches the
        // type argument of PubSub.Subscribe. The fields pass through unchanged, because the
        // integration-time step needs the correlator and parameters and the later GetInitialState
        // needs the rest.
        return CommonActions.bindBase<Unit, FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(new CollectDlsData.SetIntegrationTimeStep<wfResult>(this.ctx, this.parameters, this.correlator, this.attenuator, this.laser, this.actorCtx), CommonActions.send<PubSub.Subscribe<Instrument.State.StateActor.StateUpdate>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(this.ctx.bgu, PubSub.Subscribe<Instrument.State.StateActor.StateUpdate>.NewSubscribe(this.self.Retype<Instrument.State.StateActor.StateUpdate>())));
      }
    }

    /// <summary>
    /// Receives the actor context produced in AfterAttenuationWaitStep. It subscribes self to
    /// instrument readings through ctx.bgs and hands the context on unchanged, since this step only
    /// forwards it.
    /// </summary>
    [System.Serializable]
    internal sealed class SubscribeReadingsStep<wfResult> : FSharpFunc<IActorContext, CommonActions.ActionBase<FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>> {
      public WorkflowTypes.Context<wfResult> ctx;
      public MeasurementTypes.DlsCollectionParameters parameters;
      public Akkling.ActorRefs.IActorRef<object> self;
      public ICorrelatorActions correlator;
      public IAttenuationActions attenuator;
      public ILaserActions laser;
      [DebuggerNonUserCode]
      internal SubscribeReadingsStep(WorkflowTypes.Context<wfResult> ctx, MeasurementTypes.DlsCollectionParameters parameters, Akkling.ActorRefs.IActorRef<object> self, ICorrelatorActions correlator, IAttenuationActions attenuator, ILaserActions laser) {
        this.ctx = ctx;
        this.parameters = parameters;
        this.self = self;
        this.correlator = correlator;
        this.attenuator = attenuator;
        this.laser = laser;
      }

      /// <summary>
      /// The actorCtx argument is first stored in SubscribeStateStep, so it reaches
      /// SetIntegrationTimeStep and GetInitialState through the chain.
      /// </summary>
      public override CommonActions.ActionBase<FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>> Invoke(IActorContext actorCtx) {
        // The readings subscription is sent before the state subscription, so that order is fixed
        // by how these steps nest.
        return CommonActions.bindBase<Unit, FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(new CollectDlsData.SubscribeStateStep<wfResult>(this.ctx, this.parameters, this.self, this.correlator, this.attenuator, this.laser, actorCtx), CommonActions.send<PubSub.Subscribe<Instrument.Data.Readings.Reading>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(this.ctx.bgs, PubSub.Subscribe<Instrument.Data.Readings.Reading>.NewSubscribe(this.self.Retype<Instrument.Data.Readings.Reading>())));
      }
    }

    /// <summary>
    /// Carries everything gathered so far except the actor context, which it fetches itself before
    /// subscribing to readings.
    /// </summary>
    [System.Serializable]
    internal sealed class AfterAttenuationWaitStep<wfResult> : FSharpFunc<FSharpResult<Unit, Unit>, CommonActions.ActionBase<FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>> {
      public WorkflowTypes.Context<wfResult> ctx;
      public MeasurementTypes.DlsCollectionParameters parameters;
      public Akkling.ActorRefs.IActorRef<object> self;
      public ICorrelatorActions correlator;
      public IAttenuationActions attenuator;
      public ILaserActions laser;
      [DebuggerNonUserCode]
      internal AfterAttenuationWaitStep(WorkflowTypes.Context<wfResult> ctx, MeasurementTypes.DlsCollectionParameters parameters, Akkling.ActorRefs.IActorRef<object> self, ICorrelatorActions correlator, IAttenuationActions attenuator, ILaserActions laser) {
        this.ctx = ctx;
        this.parameters = parameters;
        this.self = self;
        this.correlator = correlator;
        this.attenuator = attenuator;
        this.laser = laser;
      }

      /// <summary>
      /// Takes the outcome of waiting for auto-attenuation to stop. A timeout or failure does not
      /// halt the workflow. The error side is only passed to CollectDlsData.LogAttenuationTimeout.Instance through
      /// teeError, and the workflow then goes on to subscribe to readings exactly as it does on
      /// success.
      /// </summary>
      public override CommonActions.ActionBase<FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>> Invoke(FSharpResult<Unit, Unit> waitForAAStop) {
        FSharpResult<Unit, Unit> waitResult = Result.teeError<Unit, Unit>(CollectDlsData.LogAttenuationTimeout.Instance, waitForAAStop);
        // This message is logged after both a successful wait and a timed-out one.
        Private.log.Info("Done waiting for auto attenuation to stop running");
        // unsafeGetActorCtx yields the actor context as an action result, and bindBase feeds that
        // context to SubscribeReadingsStep as its Invoke argument.
        return CommonActions.bindBase<IActorContext, FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(new CollectDlsData.SubscribeReadingsStep<wfResult>(this.ctx, this.parameters, this.self, this.correlator, this.attenuator, this.laser), CommonActions.unsafeGetActorCtx<EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>());
      }
    }

    /// <summary>
    /// Receives the laser actions and waits for the AutoAttenuationRunning state element to become
    /// false, giving it up to 10 seconds. The Result&lt;unit, unit&gt; outcome goes to
    /// AfterAttenuationWaitStep, which continues whichever case it gets.
    /// </summary>
    [System.Serializable]
    internal sealed class WaitAttenuationStep<wfResult> : FSharpFunc<ILaserActions, CommonActions.ActionBase<FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>> {
      public WorkflowTypes.Context<wfResult> ctx;
      public MeasurementTypes.DlsCollectionParameters parameters;
      public Akkling.ActorRefs.IActorRef<object> self;
      public ICorrelatorActions correlator;
      public IAttenuationActions attenuator;
      [DebuggerNonUserCode]
      internal WaitAttenuationStep(WorkflowTypes.Context<wfResult> ctx, MeasurementTypes.DlsCollectionParameters parameters, Akkling.ActorRefs.IActorRef<object> self, ICorrelatorActions correlator, IAttenuationActions attenuator) {
        this.ctx = ctx;
        this.parameters = parameters;
        this.self = self;
        this.correlator = correlator;
        this.attenuator = attenuator;
      }

      public override CommonActions.ActionBase<FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>> Invoke(ILaserActions laser) {
        // The laser argument is placed into AfterAttenuationWaitStep here, which completes the set
        // of instrument actions the later steps need.
        return CommonActions.bindBase<FSharpResult<Unit, Unit>, FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(new CollectDlsData.AfterAttenuationWaitStep<wfResult>(this.ctx, this.parameters, this.self, this.correlator, this.attenuator, laser), ActionsCommon.waitForState<wfResult>(this.ctx, InstrumentSettings.StateElement.NewAutoAttenuationRunning(false), System.TimeSpan.FromSeconds(10.0)));
      }
    }

    /// <summary>
    /// Stands in for the laser value when ctx.bgq.laser is absent. CommonActions.stop is typed as
    /// an ILaserActions action, so both branches in LaserStep have the same type.
    /// </summary>
    [System.Serializable]
    internal sealed class StopWithoutLaser : FSharpFunc<Unit, CommonActions.ActionBase<ILaserActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>> {
      [DebuggerNonUserCode]
      internal StopWithoutLaser() {
      }

      public override CommonActions.ActionBase<ILaserActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>> Invoke(Unit _arg6) {
        return CommonActions.stop<ILaserActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>();
      }

      /// <summary>
      /// The function holds no fields, so one instance is shared.
      /// </summary>
      internal static readonly CollectDlsData.StopWithoutLaser Instance = new CollectDlsData.StopWithoutLaser();
    }

    /// <summary>
    /// Receives the attenuator actions and resolves the laser actions from ctx.bgq.laser before
    /// waiting on auto-attenuation.
    /// </summary>
    [System.Serializable]
    internal sealed class LaserStep<wfResult> : FSharpFunc<IAttenuationActions, CommonActions.ActionBase<FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>> {
      public WorkflowTypes.Context<wfResult> ctx;
      public MeasurementTypes.DlsCollectionParameters parameters;
      public Akkling.ActorRefs.IActorRef<object> self;
      public ICorrelatorActions correlator;
      [DebuggerNonUserCode]
      internal LaserStep(WorkflowTypes.Context<wfResult> ctx, MeasurementTypes.DlsCollectionParameters parameters, Akkling.ActorRefs.IActorRef<object> self, ICorrelatorActions correlator) {
        this.ctx = ctx;
        this.parameters = parameters;
        this.self = self;
        this.correlator = correlator;
      }

      public override CommonActions.ActionBase<FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>> Invoke(IAttenuationActions attenuator) {
        // The continuation is built before the branch so that both outcomes bind to the same
        // WaitAttenuationStep.
        CollectDlsData.WaitAttenuationStep<wfResult> fun = new CollectDlsData.WaitAttenuationStep<wfResult>(this.ctx, this.parameters, this.self, this.correlator, attenuator);
        // ctx.bgq.laser is an F# option, and None is represented as null at runtime, so the null
        // test below is the None case.
        FSharpOption<ILaserActions> laserOption = this.ctx.bgq.laser;
        CommonActions.ActionBase<ILaserActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>> tmp;
        if (laserOption == null) {
          Private.log.Error("Missing laser actions");
          CollectDlsData.StopWithoutLaser stop = CollectDlsData.StopWithoutLaser.Instance;
          WorkflowTypes.WorkflowErrorType error = WorkflowTypes.WorkflowErrorType.NoActionsError;
          // The terminated event is sent first and stop is bound after it, so ctx.bgo receives the
          // NoActionsError before the workflow reaches the stop.
          tmp = CommonActions.bindBase<Unit, ILaserActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(stop, CommonActions.send<WorkflowTypes.WorkflowTerminatedEvent<wfResult>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(this.ctx.bgo, WorkflowTypes.WorkflowTerminatedEvent<wfResult>.NewWorkflowError(error)));
        } else {
          // Return wraps the present laser so this branch has the same ActionBase<ILaserActions>
          // type as the stop branch.
          tmp = EventSourced.actor.Return<ILaserActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(laserOption.Value);
        }
        // WaitAttenuationStep only receives a laser when the option held one.
        return CommonActions.bindBase<ILaserActions, FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(fun, tmp);
      }
    }

    /// <summary>
    /// Stands in for the attenuator value when ctx.bgq.attenuation is absent. stop is typed as an
    /// IAttenuationActions action so that both branches in AttenuatorStep line up.
    /// </summary>
    [System.Serializable]
    internal sealed class StopWithoutAttenuator : FSharpFunc<Unit, CommonActions.ActionBase<IAttenuationActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>> {
      [DebuggerNonUserCode]
      internal StopWithoutAttenuator() {
      }

      public override CommonActions.ActionBase<IAttenuationActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>> Invoke(Unit _arg4) {
        return CommonActions.stop<IAttenuationActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>();
      }

      /// <summary>
      /// This stateless function needs only this single shared instance.
      /// </summary>
      internal static readonly CollectDlsData.StopWithoutAttenuator Instance = new CollectDlsData.StopWithoutAttenuator();
    }

    /// <summary>
    /// Receives the correlator actions and resolves the attenuator actions from
    /// ctx.bgq.attenuation, then continues into LaserStep. It is the first step of the chain shown
    /// here.
    /// </summary>
    [System.Serializable]
    internal sealed class AttenuatorStep<wfResult> : FSharpFunc<ICorrelatorActions, CommonActions.ActionBase<FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>> {
      public WorkflowTypes.Context<wfResult> ctx;
      public MeasurementTypes.DlsCollectionParameters parameters;
      public Akkling.ActorRefs.IActorRef<object> self;
      [DebuggerNonUserCode]
      internal AttenuatorStep(WorkflowTypes.Context<wfResult> ctx, MeasurementTypes.DlsCollectionParameters parameters, Akkling.ActorRefs.IActorRef<object> self) {
        this.ctx = ctx;
        this.parameters = parameters;
        this.self = self;
      }

      public override CommonActions.ActionBase<FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>> Invoke(ICorrelatorActions correlator) {
        CollectDlsData.LaserStep<wfResult> fun = new CollectDlsData.LaserStep<wfResult>(this.ctx, this.parameters, this.self, correlator);
        // This is an F# option, where a null reference means None.
        FSharpOption<IAttenuationActions> attenuatorOption = this.ctx.bgq.attenuation;
        CommonActions.ActionBase<IAttenuationActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>> tmp;
        if (attenuatorOption == null) {
          Private.log.Error("Missing attenuator actions");
          CollectDlsData.StopWithoutAttenuator stop = CollectDlsData.StopWithoutAttenuator.Instance;
          WorkflowTypes.WorkflowErrorType error = WorkflowTypes.WorkflowErrorType.NoActionsError;
          // The NoActionsError event is sent to ctx.bgo before the stop, matching the
          // missing-laser branch in LaserStep.
          tmp = CommonActions.bindBase<Unit, IAttenuationActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(stop, CommonActions.send<WorkflowTypes.WorkflowTerminatedEvent<wfResult>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(this.ctx.bgo, WorkflowTypes.WorkflowTerminatedEvent<wfResult>.NewWorkflowError(error)));
        } else {
          // Return lifts the attenuator into an action so both branches yield
          // ActionBase<IAttenuationActions>.
          tmp = EventSourced.actor.Return<IAttenuationActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(attenuatorOption.Value);
        }
        // LaserStep is invoked with the attenuator only when ctx.bgq.attenuation held one.
        return CommonActions.bindBase<IAttenuationActions, FSharpList<Common.Measurements.DlsAcquisition>, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>(fun, tmp);
      }
    }

    /// <summary>
    /// Plays the same role for correlator actions that StopWithoutAttenuator and StopWithoutLaser
    /// play for their instruments. It returns stop typed as an ICorrelatorActions action.
    /// </summary>
    [System.Serializable]
    internal sealed class StopWithoutCorrelator : FSharpFunc<Unit, CommonActions.ActionBase<ICorrelatorActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>> {
      [DebuggerNonUserCode]
      internal StopWithoutCorrelator() {
      }

      public override CommonActions.ActionBase<ICorrelatorActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>> Invoke(Unit _arg2) {
        return CommonActions.stop<ICorrelatorActions, EventSourced.EventSourcedExtra<EventSourced.NoSnapshotExtra>>();
      }

      /// <summary>
      /// This function has no fields, so one shared instance is enough.
      /// </summary>
      internal static readonly CollectDlsData.StopWithoutCorrelator Instance = new CollectDlsData.StopWithoutCorrelator();
    }
  }
}
