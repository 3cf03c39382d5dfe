using Akka.Actor;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static Akkling.ActorRefs;
using static WAkka.EventSourced;
using CalculationTypes = TORRETO.DynamoCore.Calculation.CalculationTypes;
using Measurement = TORRETO.DynamoCore.Common.Measurements.Measurement;
using UnitAction = WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>;

namespace TORRETO.DynamoCore.Collection
{
    /// <summary>
    /// Written new from their caller (017 ClientManagement's start hooks): the start
    /// functions of the workflows other than the DLS measurement (MeasurementWorkflow.start), each
    /// running its program and calculations through Workflow.runWorkflow, the way
    /// MeasurementWorkflow.start does. A cancel ends each of them with WorkflowCancelled (as the conductivity workflow's own closures do).
    /// </summary>
    internal static class WorkflowStart
    {
        /// <summary>
        /// Adapts a C# delegate to the curried F# function runWorkflow takes: the context first,
        /// then the receiver of collection data. Each context gets its own new
        /// WorkflowActionsImpl&lt;res&gt;, built only when the outer function is applied, so the
        /// delegate gets the actions of the run it belongs to. res must be the result type of the
        /// RunWorkflowParameters this is passed to, because both the context and the actions are
        /// typed by it.
        /// </summary>
        internal static FSharpFunc<WorkflowTypes.Context<res>, FSharpFunc<IActorRef<WorkflowTypes.WorkflowData>, UnitAction>> program<res>(
            System.Func<WorkflowActions.IWorkflowActions, IActorRef<WorkflowTypes.WorkflowData>, UnitAction> program) =>
            FSharpFunc<WorkflowTypes.Context<res>, FSharpFunc<IActorRef<WorkflowTypes.WorkflowData>, UnitAction>>.FromConverter(ctx =>
                FSharpFunc<IActorRef<WorkflowTypes.WorkflowData>, UnitAction>.FromConverter(collectionDataRecv =>
                    program(new WorkflowActions.WorkflowActionsImpl<res>(ctx), collectionDataRecv)));

        /// <summary>
        /// Same shape as program, for the calculations step: a context, then the collected data,
        /// giving an action whose result is res. The calculations get their own
        /// WorkflowActionsImpl&lt;res&gt;, separate from the one the program got, even for the same
        /// context.
        /// </summary>
        internal static FSharpFunc<WorkflowTypes.Context<res>, FSharpFunc<WorkflowTypes.CollectionData, CommonActions.ActionBase<res, EventSourcedExtra<NoSnapshotExtra>>>> calculations<res>(
            System.Func<WorkflowActions.IWorkflowActions, WorkflowTypes.CollectionData, CommonActions.ActionBase<res, EventSourcedExtra<NoSnapshotExtra>>> calculations) =>
            FSharpFunc<WorkflowTypes.Context<res>, FSharpFunc<WorkflowTypes.CollectionData, CommonActions.ActionBase<res, EventSourcedExtra<NoSnapshotExtra>>>>.FromConverter(ctx =>
                FSharpFunc<WorkflowTypes.CollectionData, CommonActions.ActionBase<res, EventSourcedExtra<NoSnapshotExtra>>>.FromConverter(collectionData =>
                    calculations(new WorkflowActions.WorkflowActionsImpl<res>(ctx), collectionData)));

        /// <summary>
        /// The Unit argument is ignored, so every call gives WorkflowCancelled, a case with no
        /// result attached. Each call makes a new function, but all of them return that same case.
        /// </summary>
        internal static FSharpFunc<Unit, WorkflowTypes.WorkflowTerminatedEvent<res>> cancelled<res>() =>
            FSharpFunc<Unit, WorkflowTypes.WorkflowTerminatedEvent<res>>.FromConverter(_ => WorkflowTypes.WorkflowTerminatedEvent<res>.WorkflowCancelled);
    }

    public static partial class ConductivityWorkflow
    {
        internal sealed partial class ConductivityWorkflowBody
        {
            /// <summary>
            /// Uses the parameters and recv this body was built with, so one body belongs to one
            /// start call. The actions and the collection-data receiver come from runWorkflow when
            /// it invokes the body.
            /// </summary>
            public override UnitAction Invoke(WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv) =>
                ConductivityProgram.program(parameters, recv, wfActions, collectionDataRecv);
        }

        internal sealed partial class ConductivityWorkflowAdapter
        {
            /// <summary>
            /// Wraps the context in a new WorkflowActionsImpl and applies func2 to that alone. The
            /// result still waits for the collection-data receiver, the same shape
            /// WorkflowStart.program returns.
            /// </summary>
            public override FSharpFunc<IActorRef<WorkflowTypes.WorkflowData>, UnitAction> Invoke(WorkflowTypes.Context<ConductivityTypes.ConductivityResult> x) =>
                func2.Invoke(new WorkflowActions.WorkflowActionsImpl<ConductivityTypes.ConductivityResult>(x));
        }

        internal sealed partial class CalculationStep
        {
            /// <summary>
            /// Passes the parent given to start, not the workflow context, to performCalculations,
            /// as the other workflows' calculation steps do.
            /// </summary>
            public override CommonActions.ActionBase<ConductivityTypes.ConductivityResult, EventSourcedExtra<NoSnapshotExtra>> Invoke(WorkflowActions.IWorkflowActions wfActions, WorkflowTypes.CollectionData collectionData) =>
                ConductivityProgram.Calculations.performCalculations(parent, wfActions, collectionData);
        }

        /// <summary>Runs a conductivity measurement; recv gets its progress, the result and the end.</summary>
        public static IActorRef<Workflow.Cancel> start(IActorRefFactory parent, ConductivityTypes.ConductivityParameters parameters, IActorRef<ConductivityTypes.ConductivityMsg> recv) =>
            Workflow.runWorkflow(new Workflow.RunWorkflowParameters<ConductivityTypes.ConductivityResult, ConductivityTypes.ConductivityMsg, object>(
                parameters.ActorName("main"), parent, parameters.calculation, parameters.data, parameters.dataPub, parameters.state, parameters.actions,
                new ConductivityWorkflowAdapter(new ConductivityWorkflowBody(parameters, recv)),
                GotConductivity.Instance,
                TerminationHandler.Instance,
                new CalculationStepAdapter(new CalculationStep(parent)),
                null,
                CancelledHandler.Instance,
                recv));
    }

    public static partial class LeakCheckWorkflow
    {
        /// <summary>Runs a leak check; recv gets its progress, the result and the end.</summary>
        public static IActorRef<Workflow.Cancel> start(IActorRefFactory parent, LeakCheckTypes.LeakCheckParameters parameters, IActorRef<LeakCheckTypes.LeakCheckMsg> recv) =>
            Workflow.runWorkflow(new Workflow.RunWorkflowParameters<LeakCheckTypes.LeakCheckResult, LeakCheckTypes.LeakCheckMsg, object>(
                parameters.ActorName("main"), parent, parameters.calculation, parameters.data, parameters.dataPub, parameters.state, parameters.actions,
                WorkflowStart.program<LeakCheckTypes.LeakCheckResult>((wfActions, collectionDataRecv) => LeakCheckProgram.program(parameters, recv, wfActions, collectionDataRecv)),
                FSharpFunc<LeakCheckTypes.LeakCheckResult, LeakCheckTypes.LeakCheckMsg>.FromConverter(processResult),
                FSharpFunc<WorkflowTypes.WorkflowTerminatedEvent<LeakCheckTypes.LeakCheckResult>, LeakCheckTypes.LeakCheckMsg>.FromConverter(workflowToLeakCheck),
                WorkflowStart.calculations<LeakCheckTypes.LeakCheckResult>((wfActions, collectionData) => LeakCheckProgram.Calculations.performCalculations(parent, wfActions, collectionData)),
                null,
                WorkflowStart.cancelled<LeakCheckTypes.LeakCheckResult>(),
                recv));
    }

    public static partial class CuvetteCalibrationWorkflow
    {
        /// <summary>Runs a cuvette calibration; recv gets its progress, the result and the end.</summary>
        public static IActorRef<Workflow.Cancel> start(IActorRefFactory parent, CuvetteCalibrationTypes.CalibrationParameters parameters, IActorRef<CuvetteCalibrationTypes.CalibrationMsg> recv) =>
            Workflow.runWorkflow(new Workflow.RunWorkflowParameters<CalculationTypes.CalculationResult<CalculationTypes.Cuvette.CalibrationResult>, CuvetteCalibrationTypes.CalibrationMsg, object>(
                parameters.ActorName("main"), parent, parameters._calculation, parameters._data, parameters._dataPub, parameters._state, parameters._actions,
                WorkflowStart.program<CalculationTypes.CalculationResult<CalculationTypes.Cuvette.CalibrationResult>>((wfActions, collectionDataRecv) => CuvetteCalibrationProgram.program(parameters, recv, wfActions, collectionDataRecv)),
                FSharpFunc<CalculationTypes.CalculationResult<CalculationTypes.Cuvette.CalibrationResult>, CuvetteCalibrationTypes.CalibrationMsg>.FromConverter(res => processResult(parameters, res)),
                FSharpFunc<WorkflowTypes.WorkflowTerminatedEvent<CalculationTypes.CalculationResult<CalculationTypes.Cuvette.CalibrationResult>>, CuvetteCalibrationTypes.CalibrationMsg>.FromConverter(workflowToCalibration),
                WorkflowStart.calculations<CalculationTypes.CalculationResult<CalculationTypes.Cuvette.CalibrationResult>>((wfActions, collectionData) => CuvetteCalibrationProgram.Calculations.performCalculations(parent, wfActions, collectionData)),
                null,
                WorkflowStart.cancelled<CalculationTypes.CalculationResult<CalculationTypes.Cuvette.CalibrationResult>>(),
                recv));
    }

    public static partial class PlateQuickMeasurementWorkflow
    {
        /// <summary>Runs a plate quick measurement; recv gets its progress, the measurement and the end.</summary>
        public static IActorRef<Workflow.Cancel> start(IActorRefFactory parent, PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters, IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv) =>
            Workflow.runWorkflow(new Workflow.RunWorkflowParameters<Measurement, PlateQuickMeasurementTypes.PlateQuickMeasurementMsg, object>(
                parameters.ActorName("main"), parent, parameters.calculation, parameters.data, parameters.dataPub, parameters.state, parameters.actions,
                WorkflowStart.program<Measurement>((wfActions, collectionDataRecv) => PlateQuickMeasurementProgram.program(parent, parameters, recv, wfActions, collectionDataRecv)),
                FSharpFunc<Measurement, PlateQuickMeasurementTypes.PlateQuickMeasurementMsg>.FromConverter(PlateQuickMeasurementTypes.PlateQuickMeasurementMsg.NewGotMeasurement),
                FSharpFunc<WorkflowTypes.WorkflowTerminatedEvent<Measurement>, PlateQuickMeasurementTypes.PlateQuickMeasurementMsg>.FromConverter(workflowToPlateQuickMeas),
                WorkflowStart.calculations<Measurement>((wfActions, collectionData) => PlateQuickMeasurementCalculations.performCalculations(parent, wfActions, collectionData)),
                null,
                WorkflowStart.cancelled<Measurement>(),
                recv));
    }
}
