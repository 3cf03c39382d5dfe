/*
 * Builds the start-up chain of a measurement collection as nested F# function objects. Each one is
 * a Step whose Invoke returns a WAkka event-sourced action. bindBase takes the continuation first
 * and the action second, so each class runs its action and then hands control to the next class.
 * The order is: door-closed monitoring, optional pressurization monitoring of the cuvette,
 * applying the makeSettings state, watching those settings for change, an optional
 * temperature-lock wait, and then pressurize-and-collect. The same parameters, receiver, workflow
 * actions and doCollection step are passed unchanged down the chain.
 */
using Akkling;
using Microsoft.FSharp.Collections;
using WAkka.Common;
using Unit = Microsoft.FSharp.Core.Unit;
using Extra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using StepAction = WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>;
using Step = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>;

namespace TORRETO.DynamoCore.Collection {
  public static partial class MeasurementProgram {

    internal static partial class Common {

      // ---------- key start functions ----------

      /// <summary>
      /// Waits for the temperature lock when requested, then runs the collection.
      /// </summary>
      internal sealed partial class SetInstrumentStateAndStartMonitoring : Step {
        /// <summary>
        /// This log line is written only after the state-change monitoring action has completed,
        /// because this step is that action's continuation.
        /// </summary>
        public override StepAction Invoke(Unit unitVar) {
          log.Info("Set instrument state and started monitoring");
          // Wrapped as an F# function so it runs as the continuation of whichever temperature-lock
          // action is built below; doCollection is passed through to it.
          var collect = Microsoft.FSharp.Core.FuncConvert.FromFunc((Unit _) => acPressurizeAndCollect(parameters, recv, wfActions, doCollection));
          StepAction tempLock;
          // Only the SetAndWait mode waits; every other temperature-lock setting goes straight to
          // collection through a Zero action.
          if (parameters.userParameters.temperatureLock.Equals(TORRETO.DynamoCore.Common.UserParameters.TemperatureLock.SetAndWait)) {
            // WaitForTempLock runs first and reports progress to recv through tempLockProgress;
            // acEquilibrateAndWaitForLock then runs as its continuation.
            var waited = CommonActions.bindBase<Unit, Unit, Extra>(
              Microsoft.FSharp.Core.FuncConvert.FromFunc((Unit _) => acEquilibrateAndWaitForLock(parameters, recv, wfActions)),
              wfActions.WaitForTempLock(tempLockProgress(parameters, recv)));
            // Ends the wait with a Zero, so both branches give a Unit action to which collect is
            // bound.
            tempLock = CommonActions.bindBase<Unit, Unit, Extra>(Microsoft.FSharp.Core.FuncConvert.FromFunc((Unit _) => WAkka.EventSourced.actor.Zero<Extra>()), waited);
          } else {
            tempLock = WAkka.EventSourced.actor.Zero<Extra>();
          }
          // collect runs after tempLock in both branches.
          return CommonActions.bindBase<Unit, Unit, Extra>(collect, tempLock);
        }
      }

      /// <summary>
      /// Watches the instrument for leaving the settings that were just applied, and raises
      /// StateChangeError if it does, before moving on to the temperature lock and collection.
      /// </summary>
      internal sealed class StartMonitoringStateChanges : Step {
        private readonly MeasurementTypes.MeasurementParameters parameters;
        private readonly ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
        private readonly WorkflowActions.IWorkflowActions wfActions;
        private readonly Step doCollection;
        private readonly FSharpList<InstrumentSettings.Settings> settings;

        internal StartMonitoringStateChanges(MeasurementTypes.MeasurementParameters parameters, ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, Step doCollection, FSharpList<InstrumentSettings.Settings> settings) {
          this.parameters = parameters;
          this.recv = recv;
          this.wfActions = wfActions;
          this.doCollection = doCollection;
          this.settings = settings;
        }

        public override StepAction Invoke(Unit unitVar) {
          // Choose keeps only the settings that SettingToElement maps to a state element, so
          // settings that map to none are not monitored. An empty settings list gives an empty
          // list.
          var stateErrors = ListModule.Choose(SettingToElement.Instance, settings);
          return CommonActions.bindBase<Unit, Unit, Extra>(
            new SetInstrumentStateAndStartMonitoring(parameters, recv, wfActions, doCollection),
            wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.StateChangeError, stateErrors));
        }
      }

      internal sealed class StartMonitoringDoor : Step {
        private readonly MeasurementTypes.MeasurementParameters parameters;
        private readonly ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
        private readonly WorkflowActions.IWorkflowActions wfActions;
        private readonly Step doCollection;

        internal StartMonitoringDoor(MeasurementTypes.MeasurementParameters parameters, ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, Step doCollection) {
          this.parameters = parameters;
          this.recv = recv;
          this.wfActions = wfActions;
          this.doCollection = doCollection;
        }

        public override StepAction Invoke(Unit unitVar) {
          log.Info("Started monitoring door");

          // Computed once, so the same list both sets the instrument state here and defines what
          // the next step monitors.
          var settings = makeSettings(parameters);

          // SetState runs first; monitoring of the settings starts only after it completes.
          return CommonActions.bindBase<Unit, Unit, Extra>(
            new StartMonitoringStateChanges(parameters, recv, wfActions, doCollection, settings),
            wfActions.SetState(settings));
        }
      }

      internal sealed class LogPressurizationMonitoring : Step {
        /// <summary>
        /// The step holds no state, so one shared instance serves every run.
        /// </summary>
        internal static readonly LogPressurizationMonitoring Instance = new LogPressurizationMonitoring();

        internal LogPressurizationMonitoring() {
        }

        public override StepAction Invoke(Unit unitVar) {
          log.Info("Started monitoring Flow Cell cuvette for pressurization");
          return WAkka.EventSourced.actor.Zero<Extra>();
        }
      }

      internal sealed class StartMonitoringPressurization : Step {
        private readonly MeasurementTypes.MeasurementParameters parameters;
        private readonly ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
        private readonly WorkflowActions.IWorkflowActions wfActions;
        private readonly Step doCollection;

        internal StartMonitoringPressurization(MeasurementTypes.MeasurementParameters parameters, ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, Step doCollection) {
          this.parameters = parameters;
          this.recv = recv;
          this.wfActions = wfActions;
          this.doCollection = doCollection;
        }

        public override StepAction Invoke(Unit unitVar) {
          var monitorDoor = new StartMonitoringDoor(parameters, recv, wfActions, doCollection);
          StepAction pressurization;
          // When pressurize is false, no cuvette monitoring is started and the chain goes directly
          // to the door step.
          if (parameters.userParameters.pressurize) {
            pressurization = CommonActions.bindBase<Unit, Unit, Extra>(
              LogPressurizationMonitoring.Instance,
              wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.NonPressurizableCuvette,
                FSharpList<InstrumentSettings.StateElement>.Cons(
                  InstrumentSettings.StateElement.NewCuvette(TORRETO.DynamoCore.Instrument.State.CuvetteId.yz.PEEKZetaCell),    // Pressure reading on the Flow Cell check non-pressurizable cuvette
                  FSharpList<InstrumentSettings.StateElement>.Empty)));
          } else {
            pressurization = WAkka.EventSourced.actor.Zero<Extra>();
          }
          // The door step is bound after pressurization monitoring in both branches.
          return CommonActions.bindBase<Unit, Unit, Extra>(monitorDoor, pressurization);
        }
      }

      /// <summary>
      /// Entry point of the chain: an F# function that takes the actor's own reference and returns
      /// the first action.
      /// </summary>
      internal sealed class StartMeasCollection : Microsoft.FSharp.Core.FSharpFunc<ActorRefs.IActorRef<object>, StepAction> {
        private readonly MeasurementTypes.MeasurementParameters parameters;
        private readonly ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
        private readonly WorkflowActions.IWorkflowActions wfActions;
        private readonly Step doCollection;

        internal StartMeasCollection(MeasurementTypes.MeasurementParameters parameters, ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, Step doCollection) {
          this.parameters = parameters;
          this.recv = recv;
          this.wfActions = wfActions;
          this.doCollection = doCollection;
        }

        public override StepAction Invoke(ActorRefs.IActorRef<object> self) {
          log.Info($"Starting measurement collection: {parameters.id}");
          // Door monitoring is the first action started, and every later step runs as a
          // continuation behind it.
          return CommonActions.bindBase<Unit, Unit, Extra>(
            new StartMonitoringPressurization(parameters, recv, wfActions, doCollection),
            wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.DoorOpen,
              FSharpList<InstrumentSettings.StateElement>.Cons(
                InstrumentSettings.StateElement.NewDoorClosed(true),  // require door to be closed for measurement
                FSharpList<InstrumentSettings.StateElement>.Empty)));
        }
      }
    }
  }
}
