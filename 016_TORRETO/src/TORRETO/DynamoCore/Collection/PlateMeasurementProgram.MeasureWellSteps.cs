/*
 * Builds the event-sourced actor action that measures one plate well, as a chain of F#
 * continuation objects: move the stage to the well, send a progress message, apply the laser and
 * attenuation states, run plateMeasureWell, then finish with unit. Each class keeps the values
 * later steps need in public fields. Its Invoke calls CommonActions.bindBase with the action to
 * run first and the next object as the continuation, so control passes from MoveToWellStep down to
 * ReturnUnitStep. The same measurementId reference cell travels through every step. A second chain
 * handles one acquisition: MeasurementAcquisition turns off the camera light, and
 * MonitorStageAndMeasure then starts watching for the stage to stop before handing over to
 * MoveAndCalculate.
 */
using System;
using System.Diagnostics;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static WAkka.EventSourced;
using TORRETO.DynamoCore.Common;
using TORRETO.DynamoCore.Instrument;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class PlateMeasurementProgram
    {
        //Wait for stopped state, then move and measure
        [Serializable]
        internal sealed class MonitorStageAndMeasure<TIncrement> : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            /// <summary>
            /// Actor factory under which Invoke starts the state-monitoring actor; the other fields
            /// are not read here and only go on to MoveAndCalculate.
            /// </summary>
            public IActorRefFactory parent;

            public PlateMeasurementTypes.PlateMeasurementParameters parameters;

            /// <summary>
            /// Instrument workflow actions; this step uses them only to start state monitoring.
            /// </summary>
            public WorkflowActions.IWorkflowActions wfActions;

            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;

            public IActorRef<Progress.MeasProgress> progress;

            /// <summary>
            /// A reference cell, not a copied integer: the same FSharpRef instance is passed along,
            /// so an update made through it is seen by every object holding it.
            /// </summary>
            public FSharpRef<int> measurementId;

            public int scanNum;

            public PlateTypes.Position well;

            /// <summary>
            /// Value of the generic type TIncrement; it is never inspected in these steps, only
            /// passed on.
            /// </summary>
            public TIncrement tempIncrement;

            public int maxNumberOfMeas;

            /// <summary>
            /// Index of this acquisition within the well, as given to
            /// MeasurementAcquisition.Invoke.
            /// </summary>
            public int measNum;

            /// <summary>
            /// Set by MeasurementAcquisition: true only when measNum is 0 and the attenuation type
            /// is auto-leveling.
            /// </summary>
            public bool useAutoLeveling;

            /// <summary>
            /// Only stores its arguments; nothing runs on the instrument until Invoke is called and
            /// the returned action is executed.
            /// </summary>
            [DebuggerNonUserCode]
            internal MonitorStageAndMeasure(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, IActorRef<Progress.MeasProgress> progress, FSharpRef<int> measurementId, int scanNum, PlateTypes.Position well, TIncrement tempIncrement, int maxNumberOfMeas, int measNum, bool useAutoLeveling)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.progress = progress;
                this.measurementId = measurementId;
                this.scanNum = scanNum;
                this.well = well;
                this.tempIncrement = tempIncrement;
                this.maxNumberOfMeas = maxNumberOfMeas;
                this.measNum = measNum;
                this.useAutoLeveling = useAutoLeveling;
            }

            /// <summary>
            /// The unit argument carries no data; the captured fields alone decide the action.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unit)
            {
                // bindBase takes the continuation first and the action second.
                // StartMonitoringState runs first with a one-element list holding
                // StageMoving(false) as the state to watch, and the StateMonitoringActor it yields
                // becomes the input of MoveAndCalculate.
                return CommonActions.bindBase<StateMonitoring.StateMonitoringActor, Unit, EventSourcedExtra<NoSnapshotExtra>>(new MoveAndCalculate<TIncrement>(parameters, wfActions, collectionDataRecv, progress, measurementId, scanNum, well, tempIncrement, maxNumberOfMeas, measNum, useAutoLeveling), wfActions.StartMonitoringState(ListModule.OfArray(new InstrumentSettings.StateElement[1] { InstrumentSettings.StateElement.NewStageMoving(false) }), parent));
            }
        }

        /// <summary>
        /// Maps a measurement index to the action for one acquisition at the captured well. It
        /// takes an int rather than unit, so one instance can build the action for each index.
        /// </summary>
        [Serializable]
        internal sealed class MeasurementAcquisition<TIncrement> : FSharpFunc<int, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public IActorRefFactory parent;

            public PlateMeasurementTypes.PlateMeasurementParameters parameters;

            public WorkflowActions.IWorkflowActions wfActions;

            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;

            public LaserAndAttenuation.AttenuationType attenuationType;

            public IActorRef<Progress.MeasProgress> progress;

            /// <summary>
            /// An action value rather than a method; each action that Invoke builds runs it first.
            /// </summary>
            public ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight;

            public FSharpRef<int> measurementId;

            public int scanNum;

            public PlateTypes.Position well;

            public TIncrement tempIncrement;

            /// <summary>
            /// Not read in this class; passed on to MonitorStageAndMeasure.
            /// </summary>
            public int maxNumberOfMeas;

            [DebuggerNonUserCode]
            internal MeasurementAcquisition(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, LaserAndAttenuation.AttenuationType attenuationType, IActorRef<Progress.MeasProgress> progress, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight, FSharpRef<int> measurementId, int scanNum, PlateTypes.Position well, TIncrement tempIncrement, int maxNumberOfMeas)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.attenuationType = attenuationType;
                this.progress = progress;
                this.disableCameraLight = disableCameraLight;
                this.measurementId = measurementId;
                this.scanNum = scanNum;
                this.well = well;
                this.tempIncrement = tempIncrement;
                this.maxNumberOfMeas = maxNumberOfMeas;
            }

            /// <summary>
            /// The returned action differs by index only in the measNum and useAutoLeveling values
            /// handed on.
            /// </summary>
            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(int measNum)
            {
                // Example: with auto-leveling attenuation, measNum 0 gives true and measNum 1 or 2
                // gives false. With any other attenuation type it is false for every index, so
                // auto-leveling can only apply to the first acquisition.
                bool useAutoLeveling = measNum == 0 && attenuationType is LaserAndAttenuation.AttenuationType._AutoLeveling;
                // disableCameraLight runs first, and its unit result then invokes
                // MonitorStageAndMeasure, so the light is off before stage monitoring starts.
                return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<NoSnapshotExtra>>(new MonitorStageAndMeasure<TIncrement>(parent, parameters, wfActions, collectionDataRecv, progress, measurementId, scanNum, well, tempIncrement, maxNumberOfMeas, measNum, useAutoLeveling), disableCameraLight);
            }
        }

        /// <summary>
        /// Last continuation of the per-well chain: it ignores its input and completes with unit.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnitStep : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            [DebuggerNonUserCode]
            internal ReturnUnitStep()
            {
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unit)
            {
                // Compiled F# code represents the unit value as null, so null here means unit and
                // not a missing result.
                return actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(null);
            }

            /// <summary>
            /// The class has no fields, so one shared instance serves every well.
            /// </summary>
            internal static readonly ReturnUnitStep Instance = new ReturnUnitStep();
        }

        /// <summary>
        /// Runs after the laser and attenuation states are set and performs the well measurement
        /// through plateMeasureWell.
        /// </summary>
        [Serializable]
        internal sealed class MeasureWellAfterSetStates<TIncrement> : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            /// <summary>
            /// DebuggerBrowsable(Never) hides this field from debugger variable windows; it is
            /// still passed on normally.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRefFactory parent;

            public PlateMeasurementTypes.PlateMeasurementParameters parameters;

            public WorkflowActions.IWorkflowActions wfActions;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;

            public LaserAndAttenuation.AttenuationType attenuationType;

            public IActorRef<Progress.MeasProgress> progress;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<int> measurementId;

            public int scanNum;

            public TIncrement tempIncrement;

            /// <summary>
            /// Only wellParams.well is read in this step.
            /// </summary>
            public UserParameters.WellParameters wellParams;

            [DebuggerNonUserCode]
            internal MeasureWellAfterSetStates(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, LaserAndAttenuation.AttenuationType attenuationType, IActorRef<Progress.MeasProgress> progress, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight, FSharpRef<int> measurementId, int scanNum, TIncrement tempIncrement, UserParameters.WellParameters wellParams)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.attenuationType = attenuationType;
                this.progress = progress;
                this.disableCameraLight = disableCameraLight;
                this.measurementId = measurementId;
                this.scanNum = scanNum;
                this.tempIncrement = tempIncrement;
                this.wellParams = wellParams;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unit)
            {
                // plateMeasureWell yields a list of unit results. ignoreResult drops that list so
                // the action has the Unit type the chain expects, and ReturnUnitStep then ends it
                // with unit.
                return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<NoSnapshotExtra>>(ReturnUnitStep.Instance, CommonActions.ignoreResult<FSharpList<Unit>, EventSourcedExtra<NoSnapshotExtra>>(plateMeasureWell<TIncrement>(parent, parameters, wfActions, collectionDataRecv, attenuationType, progress, disableCameraLight, measurementId, scanNum, wellParams.well, tempIncrement)));
            }
        }

        /// <summary>
        /// Applies the instrument states for attenuationType, then hands the same captured values
        /// to MeasureWellAfterSetStates.
        /// </summary>
        [Serializable]
        internal sealed class SetLaserAndAttenuation<TIncrement> : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRefFactory parent;

            public PlateMeasurementTypes.PlateMeasurementParameters parameters;

            public WorkflowActions.IWorkflowActions wfActions;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;

            /// <summary>
            /// Passed to setStates here and on to plateMeasureWell in the next step.
            /// </summary>
            public LaserAndAttenuation.AttenuationType attenuationType;

            public IActorRef<Progress.MeasProgress> progress;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<int> measurementId;

            public int scanNum;

            public TIncrement tempIncrement;

            public UserParameters.WellParameters wellParams;

            [DebuggerNonUserCode]
            internal SetLaserAndAttenuation(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, LaserAndAttenuation.AttenuationType attenuationType, IActorRef<Progress.MeasProgress> progress, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight, FSharpRef<int> measurementId, int scanNum, TIncrement tempIncrement, UserParameters.WellParameters wellParams)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.attenuationType = attenuationType;
                this.progress = progress;
                this.disableCameraLight = disableCameraLight;
                this.measurementId = measurementId;
                this.scanNum = scanNum;
                this.tempIncrement = tempIncrement;
                this.wellParams = wellParams;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unit)
            {
                // setStates is the action and MeasureWellAfterSetStates is the continuation, so
                // plateMeasureWell is only reached after the states have been applied.
                return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<NoSnapshotExtra>>(new MeasureWellAfterSetStates<TIncrement>(parent, parameters, wfActions, collectionDataRecv, attenuationType, progress, disableCameraLight, measurementId, scanNum, tempIncrement, wellParams), LaserAndAttenuation.setStates(wfActions, attenuationType));
            }
        }

        /// <summary>
        /// Sends a progress message before the laser and attenuation states are changed.
        /// </summary>
        [Serializable]
        internal sealed class ReportSettingLaserAndAttenuation<TIncrement> : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRefFactory parent;

            public PlateMeasurementTypes.PlateMeasurementParameters parameters;

            public WorkflowActions.IWorkflowActions wfActions;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;

            public LaserAndAttenuation.AttenuationType attenuationType;

            /// <summary>
            /// Progress actor that receives the SettingLaserAndAttenuation message.
            /// </summary>
            public IActorRef<Progress.MeasProgress> progress;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<int> measurementId;

            public int scanNum;

            public TIncrement tempIncrement;

            public UserParameters.WellParameters wellParams;

            [DebuggerNonUserCode]
            internal ReportSettingLaserAndAttenuation(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, LaserAndAttenuation.AttenuationType attenuationType, IActorRef<Progress.MeasProgress> progress, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight, FSharpRef<int> measurementId, int scanNum, TIncrement tempIncrement, UserParameters.WellParameters wellParams)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.attenuationType = attenuationType;
                this.progress = progress;
                this.disableCameraLight = disableCameraLight;
                this.measurementId = measurementId;
                this.scanNum = scanNum;
                this.tempIncrement = tempIncrement;
                this.wellParams = wellParams;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unit)
            {
                // send posts SettingLaserAndAttenuation to the progress actor.
                // SetLaserAndAttenuation is the continuation, so the message goes out before
                // setStates is started.
                return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<NoSnapshotExtra>>(new SetLaserAndAttenuation<TIncrement>(parent, parameters, wfActions, collectionDataRecv, attenuationType, progress, disableCameraLight, measurementId, scanNum, tempIncrement, wellParams), CommonActions.send<Progress.MeasProgress, EventSourcedExtra<NoSnapshotExtra>>(progress, Progress.MeasProgress.SettingLaserAndAttenuation));
            }
        }

        /// <summary>
        /// Head of the per-well chain: it moves the stage to the target well and then continues
        /// with progress, states and measurement.
        /// </summary>
        [Serializable]
        internal sealed class MoveToWellStep<TIncrement> : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRefFactory parent;

            public PlateMeasurementTypes.PlateMeasurementParameters parameters;

            public WorkflowActions.IWorkflowActions wfActions;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;

            public LaserAndAttenuation.AttenuationType attenuationType;

            public IActorRef<Progress.MeasProgress> progress;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<int> measurementId;

            public int scanNum;

            public TIncrement tempIncrement;

            /// <summary>
            /// Supplies the target well for MoveToWell and the later steps.
            /// </summary>
            public UserParameters.WellParameters wellParams;

            [DebuggerNonUserCode]
            internal MoveToWellStep(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, LaserAndAttenuation.AttenuationType attenuationType, IActorRef<Progress.MeasProgress> progress, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight, FSharpRef<int> measurementId, int scanNum, TIncrement tempIncrement, UserParameters.WellParameters wellParams)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.attenuationType = attenuationType;
                this.progress = progress;
                this.disableCameraLight = disableCameraLight;
                this.measurementId = measurementId;
                this.scanNum = scanNum;
                this.tempIncrement = tempIncrement;
                this.wellParams = wellParams;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unit)
            {
                // MoveToWell receives the plate's well count from parameters.bhu together with the
                // target well. The continuation runs only after the move action completes, so
                // nothing later in the chain starts while the stage is still on its way.
                return CommonActions.bindBase<Unit, Unit, EventSourcedExtra<NoSnapshotExtra>>(new ReportSettingLaserAndAttenuation<TIncrement>(parent, parameters, wfActions, collectionDataRecv, attenuationType, progress, disableCameraLight, measurementId, scanNum, tempIncrement, wellParams), wfActions.MoveToWell(parameters.bhu.wellCount, wellParams.well));
            }
        }

        [Serializable]
        internal sealed partial class MeasureWell<TIncrement> : FSharpFunc<UserParameters.WellParameters, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            /// <summary>
            /// MeasureWell maps a well's parameters to the action for that well. It holds the same
            /// captured values as MoveToWellStep except wellParams, which it receives as its
            /// argument.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRefFactory parent;

            public PlateMeasurementTypes.PlateMeasurementParameters parameters;

            public WorkflowActions.IWorkflowActions wfActions;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;

            /// <summary>
            /// The attenuation type that the later steps use for setStates and for the
            /// auto-leveling choice.
            /// </summary>
            public LaserAndAttenuation.AttenuationType attenuationType;

            public IActorRef<Progress.MeasProgress> progress;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight;

            /// <summary>
            /// Same shared reference cell that the per-well steps hold.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpRef<int> measurementId;

            public int scanNum;

            public TIncrement tempIncrement;

            /// <summary>
            /// Only stores its arguments; the well to measure is supplied later as the function
            /// argument.
            /// </summary>
            [DebuggerNonUserCode]
            internal MeasureWell(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, LaserAndAttenuation.AttenuationType attenuationType, IActorRef<Progress.MeasProgress> progress, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> disableCameraLight, FSharpRef<int> measurementId, int scanNum, TIncrement tempIncrement)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.attenuationType = attenuationType;
                this.progress = progress;
                this.disableCameraLight = disableCameraLight;
                this.measurementId = measurementId;
                this.scanNum = scanNum;
                this.tempIncrement = tempIncrement;
            }
        }

        [Serializable]
        internal sealed partial class CompletionStep : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            /// <summary>
            /// CompletionStep is a stateless continuation that takes unit; its constructor stores
            /// nothing.
            /// </summary>
            [DebuggerNonUserCode]
            internal CompletionStep()
            {
            }
        }
    }
}
