using System;
using System.Linq;
using Akka.Event;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static TORRETO.Dynamo.ClientManagement.Router.Private;
using ClientMsg = TORRETO.FablePoc.WebGateway.Shared.ClientMsg;
using Shared = TORRETO.FablePoc.WebGateway.Shared;
using ItemStorageActor = TORRETO.Dynamo.Management.Database.ItemStorageActor;
using Cuvettes = TORRETO.DynamoCore.Common.Cuvettes;
using Solvents = TORRETO.DynamoCore.Common.Solvents;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// Written for the build: the body of the workflow store request handler. A request that
    /// starts a workflow asks the workflow manager to run it under the router's next workflow index
    /// and is persisted as WorkflowStarted (so it can be resumed after a restart); a cancel request
    /// cancels the running workflow; the cuvette and solvent requests go to their stores, whose
    /// subscriptions bring the new lists to the clients.
    /// </summary>
    internal static partial class Router
    {
        internal sealed partial class WorkflowRequestHandler
        {
            /// <summary>The workflow a request starts, if it starts one.</summary>
            internal static FSharpOption<WorkflowManager.WorkflowType> workflowTypeOf(Shared.WorkflowStoreRequestMsg request)
            {
                // A request maps to at most one workflow type; null means it starts none.
                switch (request)
                {
                    case Shared.WorkflowStoreRequestMsg.CalibrateCuvette c:
                        return FSharpOption<WorkflowManager.WorkflowType>.Some(WorkflowManager.WorkflowType.NewCuvetteCalibration(c.cuvPs));
                    case Shared.WorkflowStoreRequestMsg.StartCollection s:
                        // User parameters other than plate ones are taken as cuvette parameters;
                        // the cast throws for any other case.
                        return s.userParameters is Shared.UserParameters.UserPlateParams plate
                            ? FSharpOption<WorkflowManager.WorkflowType>.Some(WorkflowManager.WorkflowType.NewPlateMeasurement(plate.Item, s.workflow))
                            : FSharpOption<WorkflowManager.WorkflowType>.Some(WorkflowManager.WorkflowType.NewDlsMeasurement(((Shared.UserParameters.UserCuvetteParams)s.userParameters).Item, s.workflow));
                    case Shared.WorkflowStoreRequestMsg.PerformPlateQuickMeasurement q:
                        return FSharpOption<WorkflowManager.WorkflowType>.Some(WorkflowManager.WorkflowType.NewPerformPlateQuickMeasurement(q.Item));
                    default:
                        if (request.IsPerformLeakCheck)
                            return FSharpOption<WorkflowManager.WorkflowType>.Some(WorkflowManager.WorkflowType.PerformLeakCheck);
                        if (request.IsPerformConductivity)
                            return FSharpOption<WorkflowManager.WorkflowType>.Some(WorkflowManager.WorkflowType.PerformConductivity);
                        return null;
                }
            }

            /// <summary>
            /// The answer to a workflow request while another workflow runs: the WorkflowAlreadyRunning
            /// error of the request's own workflow, where its error type has one.
            /// </summary>
            internal static FSharpOption<ClientMsg> alreadyRunning(WorkflowManager.WorkflowType workflowType) =>
                workflowType.IsPerformLeakCheck ? FSharpOption<ClientMsg>.Some(ClientMsg.NewWorkflowStoreResponse(Shared.WorkflowStoreResponseMsg.NewLeakCheckState(
                    Shared.LeakCheckState.NewLeakCheckError(Shared.LeakCheckError.WorkflowAlreadyRunning))))
                : workflowType.IsCuvetteCalibration ? FSharpOption<ClientMsg>.Some(ClientMsg.NewWorkflowStoreResponse(Shared.WorkflowStoreResponseMsg.NewCuvetteCalibrationState(
                    Shared.CalibrationState.NewCalibrationError(Shared.CalibrationError.WorkflowAlreadyRunning))))
                : null;

            public override FSharpOption<Evt> Invoke(Shared.WorkflowStoreRequestMsg request)
            {
                var workflowType = workflowTypeOf(request);
                if (workflowType != null)
                {
                    // Only one workflow runs per router; a set cancelWorkflow means one is
                    // running.
                    if (state.cancelWorkflow != null)
                    {
                        ctx.Log.Value.Log(LogLevel.WarningLevel, $"A workflow is already running, ignoring {request.GetType().Name}");
                        // Only leak check and cuvette calibration have an error to send; for the
                        // other workflows the request is only logged.
                        var error = alreadyRunning(workflowType.Value);
                        if (error != null)
                            state.dispatch.Invoke(error.Value);
                        // No event is persisted for a refused request.
                        return null;
                    }
                    // The index sent to the workflow manager and the one in the persisted event
                    // are the same value.
                    int index = state.nextWorkflowIndex;
                    workflow.Tell(WorkflowManager.Cmd.NewRunWorkflow(clientId, index, workflowType.Value, ctx.Self.Retype<WorkflowManager.RunResult>()), ctx.Self.Underlying);
                    return FSharpOption<Evt>.Some(Evt.NewWorkflowStarted(new WorkflowInfo(request, index)));
                }
                var dispatch = state.dispatch;
                switch (request)
                {
                    default:
                        // Every cancel request cancels whatever workflow is running; with none
                        // running it is ignored without an answer.
                        if (request.IsCancelConductivity || request.IsCancelCuvetteCalibration || request.IsCancelLeakCheck || request.IsCancelPlateQuickMeasurement || request.IsDiscardCollection)
                        {
                            if (state.cancelWorkflow != null)
                                workflow.Tell(WorkflowManager.Cmd.NewCancelWorkflow(state.cancelWorkflow.Value, ctx.Self.Retype<WorkflowManager.Cancelled>()), ctx.Self.Underlying);
                        }
                        else if (request.IsResendCuvettes)
                            dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(Shared.WorkflowStoreResponseMsg.NewCuvettes(
                                ListModule.Map(Dispatcher.TranslateCuvette.Instance, ListModule.Filter(Dispatcher.IsValidCuvette.Instance, state.cuvettes)))));
                        else if (request.IsResendSolvents)
                            dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(Shared.WorkflowStoreResponseMsg.NewSolvents(
                                ListModule.Map(Dispatcher.TranslateSolvent.Instance, state.solvents))));
                        else
                            ctx.Log.Value.Log(LogLevel.WarningLevel, $"Workflow request not supported: {request.GetType().Name}");
                        break;
                }
                return null;
            }
        }

        /// <summary>
        /// The cuvette and solvent requests of the workflow store go to their stores (the handler
        /// above has no store parameters); false for any other request.
        /// </summary>
        internal static bool handleWorkflowStoreItems(Types.Parameters ps, Akkling.Persistence.Eventsourced<object> ctx, State state, Shared.WorkflowStoreRequestMsg request)
        {
            switch (request)
            {
                case Shared.WorkflowStoreRequestMsg.NewCuvette c:
                    // A new cuvette is added with id 0, no calibration constant, no solvent
                    // offsets, no turbidity and NoCuvette as its id.
                    ps.cuvette.actor.Tell(ItemStorageActor.Msg<Cuvettes.Cuvette>.NewAdd(new Cuvettes.Cuvette(0, c.Item.name, null, FSharpList<TORRETO.DynamoCore.Common.Common.SolventOffset>.Empty,
                        TORRETO.DynamoCore.Instrument.State.CuvetteId.yz.NoCuvette, translateCuvetteVolumeToBackEnd(c.Item.cuvetteVolume), null, c.Item.serialNumber)), ctx.Self.Underlying);
                    break;
                case Shared.WorkflowStoreRequestMsg.UpdateCuvette u:
                {
                    // The client edits the name and serial number; the calibration stays.
                    var cuvette = u.cuvette;
                    var existing = ListModule.TryFind(FuncConvert.FromFunc((Cuvettes.Cuvette c) => c.Id == cuvette.id), state.cuvettes);
                    // An id not in the router's list sends nothing.
                    if (existing != null)
                    {
                        var e = existing.Value;
                        // Calibration constant, solvent offsets, cuvette id and turbidity are
                        // copied from the stored cuvette.
                        ps.cuvette.actor.Tell(ItemStorageActor.Msg<Cuvettes.Cuvette>.NewUpdate(cuvette.id, new Cuvettes.Cuvette(e.Id, cuvette.name, e.calibrationConstant, e.solventOffsets, e.cuvetteId,
                            translateCuvetteVolumeToBackEnd(cuvette.cuvetteVolume), e.turbidity, cuvette.serialNumber)), ctx.Self.Underlying);
                    }
                    break;
                }
                case Shared.WorkflowStoreRequestMsg.RemoveCuvette r:
                    ps.cuvette.actor.Tell(ItemStorageActor.Msg<Cuvettes.Cuvette>.NewRemove(r.cuvetteId), ctx.Self.Underlying);
                    break;
                case Shared.WorkflowStoreRequestMsg.SaveSolvent s:
                    // A saved solvent is always added with id 0 and its temperature wrapped in
                    // Some.
                    ps.solvent.actor.Tell(ItemStorageActor.Msg<Solvents.Solvent>.NewAdd(ParametersHandlers.translateSolventToBackEnd(new Shared.Solvent(s.Item.name, 0, s.Item.temperatureModel, s.Item.refractiveIndex,
                        s.Item.viscosity, FSharpOption<double>.Some(s.Item.temperature), s.Item.dielectricConstantModel, s.Item.dielectricConstant))), ctx.Self.Underlying);
                    break;
                case Shared.WorkflowStoreRequestMsg.RemoveSolvent r:
                    ps.solvent.actor.Tell(ItemStorageActor.Msg<Solvents.Solvent>.NewRemove(r.solventId), ctx.Self.Underlying);
                    break;
                case Shared.WorkflowStoreRequestMsg.UpdateColorStore c:
                    // Color schemes are only updated under the client's id, never added.
                    ps.cStore.actor.Tell(ItemStorageActor.Msg<TORRETO.DynamoCore.Common.ColorStore.ColorScheme>.NewUpdate(c.Item.id, Dispatcher.translateColorStoreToBackEnd(c.Item)), ctx.Self.Underlying);
                    break;
                default:
                    // False tells the caller the request is not a store item request.
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Any volume other than TwoMicroLiters and Unknown becomes FourtyFiveMicroLiters.
        /// </summary>
        internal static Cuvettes.CuvetteVolume translateCuvetteVolumeToBackEnd(Shared.CuvetteVolume volume) =>
            volume.IsTwoMicroLiters ? Cuvettes.CuvetteVolume.TwoMicroLiters
            : volume.IsUnknown ? Cuvettes.CuvetteVolume.Unknown
            : Cuvettes.CuvetteVolume.FourtyFiveMicroLiters;
    }
}
