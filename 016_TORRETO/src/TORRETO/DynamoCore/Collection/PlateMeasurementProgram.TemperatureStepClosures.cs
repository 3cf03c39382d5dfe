/*
 * Holds the continuation steps of a plate measurement workflow written as WAkka event-sourced
 * actions: each class is a function object whose Invoke builds the next action, and
 * bindBase(continuation, action) runs the action and hands its result to the continuation. The
 * temperature path goes from RunDiscreteTemperatureStep, which announces the step and sets the
 * temperature, to CollectAtTargetTemperature, which collects and then advances the counter.
 * TemperatureIncrementDone logs and advances the counter, then asks for the temperature lock
 * state, and HandleTemperatureLockState either ends the step or ramps on. The classes share two
 * FSharpRef<int> cells, measurementId and temperatureIncrement, by reference, so an increment made
 * in one step is seen by every other step holding the same cell.
 */
using System;
using System.Diagnostics;
using Akka.Actor;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static WAkka.EventSourced;
using static WAkka.Common.CommonActions;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class PlateMeasurementProgram
    {
        internal sealed partial class StopMonitoringAndFinish : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            /// <summary>
            /// Builds the final action: stop all state monitoring first, then pass the result into
            /// FinishMeasurements, which uses the parameters, workflow actions and progress sink
            /// held by this class.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unit)
            {
                // The log line is written when Invoke builds the action, which can be before the
                // stop and finish actions have actually run.
                Private.log.Info("Done Collecting measurements");
                // bindBase takes the continuation first and the action second, so
                // StopMonitoringStateAll runs before FinishMeasurements is invoked.
                return bindBase(new FinishMeasurements(parameters, wfActions, progress),
                    wfActions.StopMonitoringStateAll());
            }
        }

        /// <summary>
        /// Logs the end of a temperature step and passes the scan results through unchanged. The
        /// type parameters let the caller store whatever values describe the target temperature and
        /// increment.
        /// </summary>
        internal sealed class LogTempStepDone<TTargetTemp, TTempIncrement> : FSharpFunc<FSharpList<Unit>, ActionBase<FSharpList<Unit>, EventSourcedExtra<NoSnapshotExtra>>>
        {
            /// <summary>
            /// Stored only for formatting into the log message; neither field affects the returned
            /// action.
            /// </summary>
            public TTargetTemp targetTemp;
            public TTempIncrement tempIncrement;

            internal LogTempStepDone(TTargetTemp targetTemp, TTempIncrement tempIncrement)
            {
                this.targetTemp = targetTemp;
                this.tempIncrement = tempIncrement;
            }

            /// <summary>
            /// The result holds one unit per completed scan and is handed back as is, so the next
            /// continuation still receives the full scan list.
            /// </summary>
            public override ActionBase<FSharpList<Unit>, EventSourcedExtra<NoSnapshotExtra>> Invoke(
                FSharpList<Unit> scanResult)
            {
                // Each %P() placeholder is filled from the object array in order, so targetTemp
                // fills the first and tempIncrement the second; changing the order of either
                // changes the text.
                var message = new PrintfFormat<string, Unit, string, string, Tuple<TTargetTemp, TTempIncrement>>(
                    "Done with temp step. TargetTemp %P(). TempIncrement %P()",
                    new object[] { targetTemp, tempIncrement }, null);
                Private.log.Info(PrintfModule.PrintFormatToStringThen<string>(message));
                // Return wraps the input as an action with no side effect, leaving the workflow's
                // result untouched by the logging.
                return actor.Return<FSharpList<Unit>, EventSourcedExtra<NoSnapshotExtra>>(scanResult);
            }
        }

        /// <summary>
        /// Starts collection at the first temperature: it receives the optional initial target
        /// temperature and collects once the temperature is locked, always using increment index 0.
        /// </summary>
        internal sealed class CollectAtInitialTemperature : FSharpFunc<FSharpOption<double>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public IActorRefFactory parent;
            public PlateMeasurementTypes.PlateMeasurementParameters parameters;
            public WorkflowActions.IWorkflowActions wfActions;
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public LaserAndAttenuation.AttenuationType attenuationType;
            /// <summary>
            /// Shared mutable counter; collectAfterTemperatureLock receives the cell itself, so
            /// updates it makes are visible to the other steps holding the same cell.
            /// </summary>
            public FSharpRef<int> measurementId;
            public IActorRef<Progress.MeasProgress> progress;
            /// <summary>
            /// Action passed through to the collection routine, which decides when to run it.
            /// </summary>
            public ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight;

            internal CollectAtInitialTemperature(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions,
                IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, LaserAndAttenuation.AttenuationType attenuationType,
                FSharpRef<int> measurementId, IActorRef<Progress.MeasProgress> progress,
                ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.attenuationType = attenuationType;
                this.measurementId = measurementId;
                this.progress = progress;
                this.disableCameraLight = disableCameraLight;
            }

            /// <summary>
            /// The collection result is dropped by ignoreResult so that this step yields unit,
            /// matching the other continuations. The literal 0 marks this as the first increment,
            /// whatever value temperatureIncrement holds.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(FSharpOption<double> initialTargetTemp) => ignoreResult(collectAfterTemperatureLock(
                this.parent, this.parameters, this.wfActions, this.collectionDataRecv, this.attenuationType, this.progress,
                this.disableCameraLight, this.measurementId, initialTargetTemp, 0));
        }

        /// <summary>
        /// Continuation that ignores its input and ends the chain with unit; the single shared
        /// Instance serves every use because the class holds no state.
        /// </summary>
        internal sealed class ReturnUnit : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            internal static readonly ReturnUnit Instance = new ReturnUnit();

            internal ReturnUnit()
            {
            }

            /// <summary>
            /// Returns null as the unit value, which is how F# represents unit at runtime.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unit) =>
                actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(null);
        }

        /// <summary>
        /// Continuation that advances the shared temperature increment counter by one and then
        /// yields unit.
        /// </summary>
        internal sealed class IncrementTemperatureCounter : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            /// <summary>
            /// The same cell object as the one held by the collection steps, so the increment is
            /// seen by all of them.
            /// </summary>
            public FSharpRef<int> temperatureIncrement;

            internal IncrementTemperatureCounter(FSharpRef<int> temperatureIncrement) => this.temperatureIncrement = temperatureIncrement;

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unit)
            {
                // The increment happens when this continuation runs, that is, after the action
                // bound before it has finished.
                ++temperatureIncrement.contents;
                return actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(null);
            }
        }

        /// <summary>
        /// Collects measurements at one target temperature, then advances the shared increment
        /// counter.
        /// </summary>
        internal sealed class CollectAtTargetTemperature :
            FSharpFunc<FSharpOption<double>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public IActorRefFactory parent;
            public PlateMeasurementTypes.PlateMeasurementParameters parameters;
            public WorkflowActions.IWorkflowActions wfActions;
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public LaserAndAttenuation.AttenuationType attenuationType;
            public FSharpRef<int> measurementId;
            public IActorRef<Progress.MeasProgress> progress;
            public ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight;
            /// <summary>
            /// Read once when Invoke builds the action and incremented afterwards by
            /// IncrementTemperatureCounter.
            /// </summary>
            public FSharpRef<int> temperatureIncrement;

            internal CollectAtTargetTemperature(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions,
                IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, LaserAndAttenuation.AttenuationType attenuationType,
                FSharpRef<int> measurementId, IActorRef<Progress.MeasProgress> progress,
                ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight,
                FSharpRef<int> temperatureIncrement)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.attenuationType = attenuationType;
                this.measurementId = measurementId;
                this.progress = progress;
                this.disableCameraLight = disableCameraLight;
                this.temperatureIncrement = temperatureIncrement;
            }

            /// <summary>
            /// The collection action is built with the counter value current at Invoke time and
            /// runs first; the counter is incremented only afterwards. For example, with the
            /// counter at 2, collection runs as increment 2 and the counter then becomes 3.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(FSharpOption<double> targetTemp) => bindBase(
                new IncrementTemperatureCounter(this.temperatureIncrement),
                ignoreResult(collectAfterTemperatureLock(this.parent, this.parameters, this.wfActions, this.collectionDataRecv, this.attenuationType, this.progress,
                    this.disableCameraLight, this.measurementId, targetTemp, this.temperatureIncrement.contents)));
        }

        /// <summary>
        /// Runs one discrete temperature step: it announces the step's increment to the collection
        /// receiver, sets up the step, then collects at the resulting target temperature.
        /// </summary>
        internal sealed class RunDiscreteTemperatureStep :
            FSharpFunc<Temperature.DiscreteTempStepType, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public IActorRefFactory parent;
            public PlateMeasurementTypes.PlateMeasurementParameters parameters;
            /// <summary>
            /// Receives the StartingTemperatureIncrement notice and is also passed to the step
            /// setup.
            /// </summary>
            public IActorRef<PlateMeasurementTypes.CollectionMsg> recv;
            public WorkflowActions.IWorkflowActions wfActions;
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public LaserAndAttenuation.AttenuationType attenuationType;
            public TORRETO.DynamoCore.Common.UserParameters.PlateUserParameters userParams;
            public FSharpRef<int> measurementId;
            public IActorRef<Progress.MeasProgress> progress;
            public ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight;
            public FSharpRef<int> temperatureIncrement;

            internal RunDiscreteTemperatureStep(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, IActorRef<PlateMeasurementTypes.CollectionMsg> recv,
                WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,
                LaserAndAttenuation.AttenuationType attenuationType, TORRETO.DynamoCore.Common.UserParameters.PlateUserParameters userParams,
                FSharpRef<int> measurementId, IActorRef<Progress.MeasProgress> progress,
                ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight,
                FSharpRef<int> temperatureIncrement)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.recv = recv;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.attenuationType = attenuationType;
                this.userParams = userParams;
                this.measurementId = measurementId;
                this.progress = progress;
                this.disableCameraLight = disableCameraLight;
                this.temperatureIncrement = temperatureIncrement;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Temperature.DiscreteTempStepType step)
            {
                // Uses the counter before CollectAtTargetTemperature increments it, so the
                // announced number matches the increment being collected. For example, a counter
                // of 1 sends StartingTemperatureIncrement(1).
                var collectionMsg = PlateMeasurementTypes.CollectionMsg.NewStartingTemperatureIncrement(this.temperatureIncrement.contents);
                // The notice is sent at once while the action is being built, ahead of the setup
                // action. The sender is the current actor if there is one, otherwise no sender.
                recv.Tell(collectionMsg, ActorCell.GetCurrentSelfOrNoSender());
                // The setup step gets the user's n2PurgeAlwaysOn flag, and its optional target
                // temperature becomes the input of CollectAtTargetTemperature.
                return bindBase(new CollectAtTargetTemperature(parent, parameters, wfActions, collectionDataRecv,
                        attenuationType, measurementId, progress, disableCameraLight, temperatureIncrement),
                        Temperature.setupDiscreteTemperatureStep(this.wfActions, this.recv, this.userParams.n2PurgeAlwaysOn,
                        step));
            }
        }

        /// <summary>
        /// Decides what follows an increment: if the temperature lock is held, the step ends with
        /// unit; if not, the temperature ramps on to the next increment.
        /// </summary>
        internal sealed class HandleTemperatureLockState : FSharpFunc<bool, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            /// <summary>
            /// DebuggerBrowsable Never hides these fields from debugger variable views; it has no
            /// effect at runtime.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRefFactory parent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PlateMeasurementTypes.PlateMeasurementParameters parameters;
            public WorkflowActions.IWorkflowActions wfActions;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LaserAndAttenuation.AttenuationType attenuationType;
            public IActorRef<Progress.MeasProgress> progress;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<int> measurementId;
            /// <summary>
            /// Already advanced by TemperatureIncrementDone before this step runs, so the ramp
            /// starts from the next increment number.
            /// </summary>
            public FSharpRef<int> temperatureIncrement;

            internal HandleTemperatureLockState(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions,
                IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, LaserAndAttenuation.AttenuationType attenuationType,
                IActorRef<Progress.MeasProgress> progress, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight,
                FSharpRef<int> measurementId, FSharpRef<int> temperatureIncrement)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.attenuationType = attenuationType;
                this.progress = progress;
                this.disableCameraLight = disableCameraLight;
                this.measurementId = measurementId;
                this.temperatureIncrement = temperatureIncrement;
            }

            /// <summary>
            /// The flag comes from GetTemperatureLockState through the bind in
            /// TemperatureIncrementDone.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(bool isTempLockAcquired)
            {
                // With the lock held, no further ramping is done and the chain returns unit.
                if (isTempLockAcquired)
                    return actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(null);
                // Without the lock, control goes on into rampToNextTemperature with the same
                // shared counters and null as the final argument.
                return rampToNextTemperature(this.parent, this.parameters, this.wfActions, this.collectionDataRecv, this.attenuationType, this.progress,
                this.disableCameraLight, this.measurementId, this.temperatureIncrement, null);
            }
        }

        /// <summary>
        /// Runs after the scans for one temperature increment finish: it logs the increment,
        /// advances the counter and branches on the temperature lock state.
        /// </summary>
        internal sealed class
            TemperatureIncrementDone : FSharpFunc<FSharpList<Unit>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRefFactory parent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PlateMeasurementTypes.PlateMeasurementParameters parameters;
            public WorkflowActions.IWorkflowActions wfActions;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LaserAndAttenuation.AttenuationType attenuationType;
            public IActorRef<Progress.MeasProgress> progress;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<int> measurementId;
            public FSharpRef<int> temperatureIncrement;

            internal TemperatureIncrementDone(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions,
                IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, LaserAndAttenuation.AttenuationType attenuationType,
                IActorRef<Progress.MeasProgress> progress, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight,
                FSharpRef<int> measurementId, FSharpRef<int> temperatureIncrement)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.attenuationType = attenuationType;
                this.progress = progress;
                this.disableCameraLight = disableCameraLight;
                this.measurementId = measurementId;
                this.temperatureIncrement = temperatureIncrement;
            }

            /// <summary>
            /// The scan results are used only as the trigger for this step and are not read.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(FSharpList<Unit> scanResult)
            {
                // The log shows the counter before the increment below, so it names the increment
                // just collected.
                var message = new PrintfFormat<string, Unit, string, string, int>(
                    "Done collecting temperatureIncrement %P()",
                    new object[] { this.temperatureIncrement.contents }, null);
                Private.log.Info(PrintfModule.PrintFormatToStringThen<string>(message));
                // Incremented here, when the action is built, before the lock state is queried.
                // For example, after increment 4 the log says 4 and the counter becomes 5 for the
                // ramp.
                ++this.temperatureIncrement.contents;
                // GetTemperatureLockState runs first, and its bool result chooses between ending
                // and ramping in HandleTemperatureLockState.
                return bindBase(new HandleTemperatureLockState(this.parent, this.parameters, this.wfActions, this.collectionDataRecv,
                        this.attenuationType, this.progress,
                    this.disableCameraLight, this.measurementId, this.temperatureIncrement),
                    this.wfActions.GetTemperatureLockState());
            }
        }

        internal sealed partial class TemperatureRampStep : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            /// <summary>
            /// These fields carry the same collection context as the other ramp-related steps so
            /// that the ramp step can build its next actions from them.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRefFactory parent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PlateMeasurementTypes.PlateMeasurementParameters parameters;
            public WorkflowActions.IWorkflowActions wfActions;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public LaserAndAttenuation.AttenuationType attenuationType;
            public IActorRef<Progress.MeasProgress> progress;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<int> measurementId;
            /// <summary>
            /// Shared with the other steps by reference, so the increment numbering carries on
            /// across ramp steps instead of restarting.
            /// </summary>
            public FSharpRef<int> temperatureIncrement;

            internal TemperatureRampStep(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions,
                IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, LaserAndAttenuation.AttenuationType attenuationType,
                IActorRef<Progress.MeasProgress> progress, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight,
                FSharpRef<int> measurementId, FSharpRef<int> temperatureIncrement)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.attenuationType = attenuationType;
                this.progress = progress;
                this.disableCameraLight = disableCameraLight;
                this.measurementId = measurementId;
                this.temperatureIncrement = temperatureIncrement;
            }
        }
    }
}
