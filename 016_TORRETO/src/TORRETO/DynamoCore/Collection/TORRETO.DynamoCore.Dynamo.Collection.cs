/*
 * Runs the steps of a measurement program that come after the acquisitions finish, chained as
 * continuation objects for the WAkka event-sourced actor workflow. Each step is an F# function
 * object that builds one workflow action and binds the next step to its result with bindBase. Once
 * progress reporting stops, the monitored instrument state is read and the cuvette checked. A
 * missing cuvette terminates the workflow. A cuvette other than the dip cell makes the user insert
 * electrodes, then waits for the dip cell with door closed and laser enabled and re-arms door
 * monitoring. Every branch ends by switching auto attenuation to ELS. Result forwarding and
 * progress notifiers are shared pieces used elsewhere in the program.
 */
using System;

namespace TORRETO.DynamoCore.Collection
{
    using Unit = Microsoft.FSharp.Core.Unit;
    using Extra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
    using UnitAction = WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>;
    using UnitStep = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>;

    static public partial class MeasurementProgram
    {
        /// <summary>
        /// Switches the auto attenuation mode to ELS and continues with the measurement.
        /// </summary>
        internal sealed class SetElsModeStep : UnitStep
        {
            /// <summary>
            /// The captured values are carried unchanged into ElsModeSetStep. Only wfActions is
            /// read here; parameters, recv, collectionDataRecv and elsPs are only forwarded.
            /// </summary>
            public MeasurementTypes.MeasurementParameters parameters;
            public Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
            public WorkflowActions.IWorkflowActions wfActions;
            public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public TORRETO.DynamoCore.Common.UserParameters.ElsParameters elsPs;

            internal SetElsModeStep(MeasurementTypes.MeasurementParameters parameters, Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, TORRETO.DynamoCore.Common.UserParameters.ElsParameters elsPs)
            {
                this.parameters = parameters;
                this.recv = recv;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.elsPs = elsPs;
            }

            /// <summary>
            /// Logs the switch, then builds the state-change action with the ELS continuation bound
            /// to it. No instrument call happens until the workflow runs the returned action.
            /// </summary>
            public override UnitAction Invoke(Unit unitVar)
            {
                MeasurementProgram.log.Info("Setting Auto Attenuation mode to ELS");
                // This is a one-element F# list, so only the auto attenuation mode is requested,
                // with the Els override.
                var settings = Microsoft.FSharp.Collections.ListModule.OfArray(new[]
                {
                    InstrumentSettings.Settings.NewAutoAttenuationMode(TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride.Els)
                });
                // bindBase runs SetState first and passes its unit result to ElsModeSetStep. The
                // ELS continuation therefore starts only after the state change action completes.
                return WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(
                    new ElsModeSetStep(parameters, recv, wfActions, collectionDataRecv, elsPs),
                    wfActions.SetState(settings));
            }
        }

        /// <summary>
        /// This is the last continuation of the electrode branch. By returning unit it ends the
        /// branch, so the bind in CheckCuvetteStep.Invoke moves on to SetElsModeStep.
        /// </summary>
        internal sealed class MonitoringStartedStep : UnitStep
        {
            /// <summary>
            /// The step holds no state, so one shared instance serves every bind.
            /// </summary>
            internal static readonly MonitoringStartedStep Instance = new MonitoringStartedStep();

            internal MonitoringStartedStep()
            {
            }

            public override UnitAction Invoke(Unit _)
            {
                // null is the compiled form of the F# unit value, so this returns unit without
                // side effects.
                return WAkka.EventSourced.actor.Return<Unit, Extra>(null);
            }
        }

        /// <summary>
        /// Starts monitoring that the door stays closed and the laser enabled.
        /// </summary>
        internal sealed class StartDoorMonitoringStep : UnitStep
        {
            /// <summary>
            /// This is the only dependency; the monitoring call is made through it.
            /// </summary>
            public WorkflowActions.IWorkflowActions wfActions;

            internal StartDoorMonitoringStep(WorkflowActions.IWorkflowActions wfActions)
            {
                this.wfActions = wfActions;
            }

            public override UnitAction Invoke(Unit _)
            {
                // These are the two conditions that must keep holding. Together with the DoorOpen
                // error type passed below, they define what counts as a monitoring violation.
                var monitored = Microsoft.FSharp.Collections.ListModule.OfArray(new[]
                {
                    InstrumentSettings.StateElement.NewDoorClosed(true),
                    InstrumentSettings.StateElement.NewLaserEnabled(true)
                });
                // Starts monitoring, then completes through the shared MonitoringStartedStep.
                return WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(
                    MonitoringStartedStep.Instance,
                    wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.DoorOpen, monitored));
            }
        }

        /// <summary>
        /// Waits until the dip cell is in place, the door is closed and the laser is enabled.
        /// </summary>
        internal sealed class WaitForDipCellStep : UnitStep
        {
            /// <summary>
            /// This is the only dependency; it is passed on to StartDoorMonitoringStep.
            /// </summary>
            public WorkflowActions.IWorkflowActions wfActions;

            internal WaitForDipCellStep(WorkflowActions.IWorkflowActions wfActions)
            {
                this.wfActions = wfActions;
            }

            public override UnitAction Invoke(Unit _)
            {
                // All three elements are passed together to WaitForState: dip cell in place, door
                // closed and laser enabled.
                var wanted = Microsoft.FSharp.Collections.ListModule.OfArray(new[]
                {
                    InstrumentSettings.StateElement.NewCuvette(TORRETO.DynamoCore.Instrument.State.CuvetteId.yz.DipCell),
                    InstrumentSettings.StateElement.NewDoorClosed(true),
                    InstrumentSettings.StateElement.NewLaserEnabled(true)
                });
                // Monitoring is started only after WaitForState has completed. While the door may
                // still be opened to swap the cuvette, no door check is active.
                return WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(
                    new StartDoorMonitoringStep(wfActions),
                    wfActions.WaitForState(wanted));
            }
        }

        /// <summary>
        /// Asks the user to insert the electrodes.
        /// </summary>
        internal sealed class InsertElectrodesStep : UnitStep
        {
            /// <summary>
            /// recv receives the InsertElectrodes prompt. wfActions is handed on to the waiting and
            /// monitoring steps.
            /// </summary>
            public Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
            public WorkflowActions.IWorkflowActions wfActions;

            internal InsertElectrodesStep(Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions)
            {
                this.recv = recv;
                this.wfActions = wfActions;
            }

            public override UnitAction Invoke(Unit _)
            {
                // The InsertElectrodes message goes to recv first. Only then does the wait for the
                // dip cell state begin.
                return WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(
                    new WaitForDipCellStep(wfActions),
                    WAkka.Common.CommonActions.send<MeasurementTypes.CollectionMsg, Extra>(recv, MeasurementTypes.CollectionMsg.InsertElectrodes));
            }
        }

        /// <summary>
        /// This is the continuation after TerminateWorkflow. It returns unit, so it fits the same
        /// bind shape as the other branches.
        /// </summary>
        internal sealed class WorkflowTerminatedStep : UnitStep
        {
            /// <summary>
            /// The step is stateless and shared, like MonitoringStartedStep.
            /// </summary>
            internal static readonly WorkflowTerminatedStep Instance = new WorkflowTerminatedStep();

            internal WorkflowTerminatedStep()
            {
            }

            public override UnitAction Invoke(Unit _)
            {
                // Returns the unit value (null in compiled F#).
                return WAkka.EventSourced.actor.Return<Unit, Extra>(null);
            }
        }

        /// <summary>
        /// Checks the cuvette in the instrument; a cuvette other than the dip cell
        /// requires the electrodes to be inserted first.
        /// </summary>
        internal sealed class CheckCuvetteStep : Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.State.State.IState, UnitAction>
        {
            /// <summary>
            /// These are the same five captured values as SetElsModeStep; they are used to build
            /// that step as the continuation after the check.
            /// </summary>
            public MeasurementTypes.MeasurementParameters parameters;
            public Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
            public WorkflowActions.IWorkflowActions wfActions;
            public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public TORRETO.DynamoCore.Common.UserParameters.ElsParameters elsPs;

            internal CheckCuvetteStep(MeasurementTypes.MeasurementParameters parameters, Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, TORRETO.DynamoCore.Common.UserParameters.ElsParameters elsPs)
            {
                this.parameters = parameters;
                this.recv = recv;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.elsPs = elsPs;
            }

            /// <summary>
            /// Picks one of three check actions from the cuvette in instState and binds
            /// SetElsModeStep after whichever was chosen. The ELS step is therefore bound in every
            /// branch, including the terminate branch.
            /// </summary>
            public override UnitAction Invoke(TORRETO.DynamoCore.Instrument.State.State.IState instState)
            {
                var next = new SetElsModeStep(parameters, recv, wfActions, collectionDataRecv, elsPs);
                // getCuvetteState yields an F# option, and its None value is null at runtime. A
                // null here means the state has no cuvette entry.
                var cuvette = TORRETO.DynamoCore.Instrument.State.State.getCuvetteState.Invoke(instState);
                UnitAction check;
                if (cuvette == null)
                {
                    // With no cuvette, the workflow is terminated with a StateMissingError naming
                    // "cuvette", followed by WorkflowTerminatedStep.
                    check = WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(
                        WorkflowTerminatedStep.Instance,
                        wfActions.TerminateWorkflow<Unit>(WorkflowTypes.WorkflowErrorType.NewStateMissingError("cuvette")));
                }
                else if (!cuvette.Value.CuvetteId.Equals(TORRETO.DynamoCore.Instrument.State.CuvetteId.yz.DipCell, Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer))
                {
                    // These three elements have their monitoring stopped: door closed, laser
                    // enabled and temperature locked. Only door and laser are started again later,
                    // in StartDoorMonitoringStep.
                    var unmonitored = Microsoft.FSharp.Collections.ListModule.OfArray(new[]
                    {
                        InstrumentSettings.StateElement.NewDoorClosed(true),
                        InstrumentSettings.StateElement.NewLaserEnabled(true),
                        InstrumentSettings.StateElement.NewTemperatureLocked(true)
                    });
                    // Monitoring is stopped first, then the electrode prompt, the wait and the
                    // re-arming follow as chained continuations.
                    check = WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(
                        new InsertElectrodesStep(recv, wfActions),
                        wfActions.StopMonitoringState(unmonitored));
                }
                else
                {
                    // When the dip cell is already in place, Zero is a no-op unit action, so the
                    // flow goes straight to SetElsModeStep.
                    check = WAkka.EventSourced.actor.Zero<Extra>();
                }
                // Whatever check was chosen runs first; its unit result then feeds SetElsModeStep.
                return WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(next, check);
            }
        }

        /// <summary>
        /// Reads the monitored instrument state and checks the cuvette.
        /// </summary>
        internal sealed class GetMonitoredStateStep : UnitStep
        {
            /// <summary>
            /// These values are only passed on to CheckCuvetteStep.
            /// </summary>
            public MeasurementTypes.MeasurementParameters parameters;
            public Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
            public WorkflowActions.IWorkflowActions wfActions;
            public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public TORRETO.DynamoCore.Common.UserParameters.ElsParameters elsPs;

            internal GetMonitoredStateStep(MeasurementTypes.MeasurementParameters parameters, Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, TORRETO.DynamoCore.Common.UserParameters.ElsParameters elsPs)
            {
                this.parameters = parameters;
                this.recv = recv;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.elsPs = elsPs;
            }

            public override UnitAction Invoke(Unit _)
            {
                // This is the one bind in this chain that carries an instrument state rather than
                // unit. GetMonitoredState's IState result becomes the argument of
                // CheckCuvetteStep.Invoke.
                return WAkka.Common.CommonActions.bindBase<TORRETO.DynamoCore.Instrument.State.State.IState, Unit, Extra>(
                    new CheckCuvetteStep(parameters, recv, wfActions, collectionDataRecv, elsPs),
                    wfActions.GetMonitoredState());
            }
        }

        /// <summary>
        /// Stops the progress reporting once all acquisitions are done.
        /// </summary>
        internal sealed class StopProgressStep : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Unit>, UnitAction>
        {
            /// <summary>
            /// These are the five pass-through values for the later steps plus the progress actor,
            /// which is used only here.
            /// </summary>
            public MeasurementTypes.MeasurementParameters parameters;
            public Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
            public WorkflowActions.IWorkflowActions wfActions;
            public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public TORRETO.DynamoCore.Common.UserParameters.ElsParameters elsPs;
            public Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress;

            internal StopProgressStep(MeasurementTypes.MeasurementParameters parameters, Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, TORRETO.DynamoCore.Common.UserParameters.ElsParameters elsPs, Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress)
            {
                this.parameters = parameters;
                this.recv = recv;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.elsPs = elsPs;
                this.progress = progress;
            }

            /// <summary>
            /// The argument is a list of unit results, one per completed acquisition. Its contents
            /// are ignored; only its arrival matters.
            /// </summary>
            public override UnitAction Invoke(Microsoft.FSharp.Collections.FSharpList<Unit> _)
            {
                // Progress reporting is stopped before the instrument state is read, so no
                // progress updates are sent during the cuvette check.
                return WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(
                    new GetMonitoredStateStep(parameters, recv, wfActions, collectionDataRecv, elsPs),
                    WAkka.Common.CommonActions.send<MeasurementProgram.Progress.MeasProgress, Extra>(progress, MeasurementProgram.Progress.MeasProgress.StopProgress));
            }
        }

        internal sealed class ResultSentStep : UnitStep
        {
            /// <summary>
            /// The step is stateless and shared by every result send.
            /// </summary>
            internal static readonly ResultSentStep Instance = new ResultSentStep();

            internal ResultSentStep()
            {
            }

            public override UnitAction Invoke(Unit _)
            {
                return WAkka.EventSourced.actor.Return<Unit, Extra>(null);
            }
        }

        /// <summary>
        /// Forwards a measurement result as collection data.
        /// </summary>
        internal sealed class SendCollectionResultStep : Microsoft.FSharp.Core.FSharpFunc<MeasurementTypes.MeasurementData, UnitAction>
        {
            /// <summary>
            /// parameters and measNum are stamped onto every result this step forwards.
            /// collectionDataRecv is the actor that receives them.
            /// </summary>
            public MeasurementTypes.MeasurementParameters parameters;
            public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public int measNum;

            internal SendCollectionResultStep(MeasurementTypes.MeasurementParameters parameters, Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, int measNum)
            {
                this.parameters = parameters;
                this.collectionDataRecv = collectionDataRecv;
                this.measNum = measNum;
            }

            /// <summary>
            /// Wraps the result in three layers: MeasurementCollectionResult, then CollectionData,
            /// then WorkflowData. Measurement parameters and number go in alongside the data, with
            /// null as the fourth argument.
            /// </summary>
            public override UnitAction Invoke(MeasurementTypes.MeasurementData result)
            {
                var data = WorkflowTypes.WorkflowData.NewCollectionData(
                    WorkflowTypes.CollectionData.NewMeasurementCollectionResult(
                        new MeasurementTypes.MeasurementCollectionResult(parameters, result, measNum, null)));
                // The send happens first; ResultSentStep then yields unit so the caller can
                // continue.
                return WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(
                    ResultSentStep.Instance,
                    WAkka.Common.CommonActions.send<WorkflowTypes.WorkflowData, Extra>(collectionDataRecv, data));
            }
        }

        /// <summary>
        /// Reports a finished acquisition.
        /// </summary>
        internal sealed class AcqDoneNotifier : Microsoft.FSharp.Core.FSharpFunc<int, Unit>
        {
            /// <summary>
            /// progress is the actor that receives AcqDone for each finished acquisition.
            /// </summary>
            public Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress;

            internal AcqDoneNotifier(Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress)
            {
                this.progress = progress;
            }

            /// <summary>
            /// This is a plain function, not a workflow action. It sends its message immediately
            /// when called, and the acquisition number is not used.
            /// </summary>
            public override Unit Invoke(int _acqNum)
            {
                // Tell is fire-and-forget. The sender is the current actor when called inside one,
                // and no sender otherwise.
                progress.Tell(MeasurementProgram.Progress.MeasProgress.AcqDone, Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
                // Returns the unit value, as F# unit-returning functions do in compiled form.
                return null;
            }
        }

        /// <summary>
        /// Reports a finished pressurization reading.
        /// </summary>
        internal sealed class PressurizationReadingDoneNotifier : Microsoft.FSharp.Core.FSharpFunc<int, Unit>
        {
            /// <summary>
            /// progress is the actor that receives PressurizationReadingDone for each finished
            /// reading.
            /// </summary>
            public Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress;

            internal PressurizationReadingDoneNotifier(Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress)
            {
                this.progress = progress;
            }

            /// <summary>
            /// The reading number is ignored. Every call sends exactly one
            /// PressurizationReadingDone message, with the same sender rule as AcqDoneNotifier.
            /// </summary>
            public override Unit Invoke(int _)
            {
                progress.Tell(MeasurementProgram.Progress.MeasProgress.PressurizationReadingDone, Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
                return null;
            }
        }

        internal sealed partial class CollectNthMeasurement : Microsoft.FSharp.Core.FSharpFunc<int, UnitAction>
        {
            /// <summary>
            /// These values are captured at construction and stored unchanged; the class maps a
            /// measurement number to a unit workflow action.
            /// </summary>
            public MeasurementTypes.MeasurementParameters parameters;
            public WorkflowActions.IWorkflowActions wfActions;
            public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress;

            internal CollectNthMeasurement(MeasurementTypes.MeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress)
            {
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.progress = progress;
            }
        }
    }
}
