using Microsoft.FSharp.Core;
using NLog;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.DynamoCore.Common.Measurements;
using TORRETO.DynamoCore.Instrument.State;
using WAkka.Common;
using static WAkka.EventSourced;
using Akka.Actor;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static TORRETO.DynamoCore.Collection.MeasurementTypes;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using static TORRETO.DynamoCore.Instrument.Data.Readings;
using TORRETO.DynamoCore.Instrument.Control;
using TORRETO.DynamoCore.Calculation;
using static TORRETO.DynamoCore.Collection.MeasurementCalculations;
using static TORRETO.DynamoCore.Collection.MeasurementProgram;
using static TORRETO.DynamoCore.Collection.WorkflowActions;
using Measurement = TORRETO.DynamoCore.Common.Measurements.Measurement;

namespace TORRETO.DynamoCore.Collection
{
    /// <summary>
    /// This file defines the entry-point for any measurement collection. 
    /// Collections must be run through the Workflow actor system, and this
    /// is therefore the main entry-point for collections from outside the system.
    /// 
    /// We define the set-up and perform workflow functions here and pass them
    /// to <see cref="Workflow.runWorkflow{a,b,c}"/> which takes care of managing 
    /// the workflow fail-over system and working as an intermediary between the results
    /// and the calling parent.
    /// 
    /// If you're adding a new type of workflow, 
    /// 1. Define it in <see cref="MeasurementProgram"/>, following the existing semantics. 
    /// 2. Write a pass-through function in this file.
    /// 3. Define any message translation for things specific to your workflow in this file.
    /// 
    /// If you're adding new calculations:
    /// 1. Define them in <see cref="MeasurementCalculations"/>, following the existing semantics.
    /// </summary>
    public static class MeasurementWorkflow
    {
        /// <summary>
        /// Logging interface
        /// </summary>
        internal static NLog.Logger log = LogManager.GetLogger("TORRETO.DynamoCore.Collection.Measurement");

        /// <summary>
        ///  Translates a workflow termination message to a <see cref="CollectionMsg"/>
        /// </summary>
        internal static CollectionMsg workflowToDls<a>(WorkflowTypes.WorkflowTerminatedEvent<a> wfMsg)
        {
            // convert a DLS error to a measurement failure
            CollectionMsg DLSerrorToCollectionError(DlsError dlsError)
            {
                // Single place where DLS errors become collection failures, so every failure path
                // shares the same message shape.
                return CollectionMsg.NewFailure(dlsError);
            }

            // a workflow error may contain one of many things so we do our best to translate them here.
            CollectionMsg unpackWorkflowError(WorkflowTypes.WorkflowErrorType e)
            {
                //unpack the calcError string
                string calcErrorStr(CalculationTypes.CalculationError calcError)
                {
                    string errStr = $"Calculation Error: {calcError.ToString()}.";
                    log.Error(errStr);
                    return errStr;
                }

                //unpack the actionError string
                string actionErrorStr(ActionError actionError)
                {
                    // Stays null when the action error is none of the four handled kinds, or when
                    // the payload is not a string, so a null may be logged.
                    string errStr = null;
                    if (actionError.IsDecodeError)
                    {
                        ActionError.DecodeError decodeError = (ActionError.DecodeError)actionError;
                        // The "as string" cast yields null if the payload is not a string, rather
                        // than throwing.
                        errStr = decodeError.Item as string;
                    }
                    else if (actionError.IsCommandError)
                    {
                        ActionError.CommandError cmdError = (ActionError.CommandError)actionError;
                        errStr = cmdError.Item as string;
                    }
                    else if (actionError.IsSendError)
                    {
                        errStr = "Internal communication error.";
                    }
                    else if (actionError.IsTimeout)
                    {
                        errStr = "An internal command timed out.";
                    }
                    log.Error(errStr);
                    return errStr;
                }
                
                // Conductivity-too-low keeps its cuvette id and becomes a dedicated DlsError, so
                // it is handled before the chain below, which only produces generic workflow
                // errors with fixed text.
                if (e.IsConductivityTooLowForCuvette)
                {
                    WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvette errCondLow = (WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvette)e;
                    CuvetteId.yz tooLowCuv = errCondLow.Item;

                    return DLSerrorToCollectionError(DlsError.NewConductivityTooLowForCuvette(tooLowCuv));
                }
                else
                {
                    // Each branch gives a fixed, user-readable message; anything not listed,
                    // including error kinds added later, falls through to the final "unexpected
                    // internal error" text rather than throwing.
                    DlsError dlsError =
                        e.IsIncorrectCuvetteTypeForWorkflow ? DlsError.NewWorkflowError("Incorrect cuvette type for workflow.")
                        : e.IsNonPressurizableCuvette ? DlsError.NewWorkflowError("A Flow Cell must be used in a workflow with pressurization.")
                        : e.IsNonCalibratableCuvette ? DlsError.NewWorkflowError("An attempt was made to calibrate a cuvette that can't be calibrated.")
                        : e.IsSlsMissing ? DlsError.NewWorkflowError("This instrument doesn't support SLS.")
                        : e.IsCalculationError ? getDlsErrorFromCalculationError()
                        : e.IsCalculationFailed ? DlsError.NewWorkflowError("Encountered exception while running calculations.")
                        : e.IsUnexpectedCollectionDataType ? DlsError.NewWorkflowError("Received unexpected collection data type while running calculations.")
                        : e.IsCollectionFailed ? DlsError.NewWorkflowError("Encountered internal error.")
                        : e.IsActionError ? getDlsErrorFromActionError()
                        : e.IsStateMissingError ? DlsError.NewWorkflowError($"Unable to acquire {((WorkflowTypes.WorkflowErrorType.StateMissingError)e).Item} state information.")
                        : e.IsRecoveryError ? DlsError.NewWorkflowError("Could not recover state after internal error.")
                        : e.IsNoActionsError || e.IsInitialActionError || e.IsPersistentRejection ? DlsError.NewWorkflowError("An internal error occured.")
                        : DlsError.NewWorkflowError("Received unexpected internal error during collection.");

                    // the log message depends upon the type of calcError
                    DlsError getDlsErrorFromCalculationError()
                    {
                        // The calculation detail is only logged; the user sees a fixed message, so
                        // the detail is available in the log but never shown.
                        WorkflowTypes.WorkflowErrorType.CalculationError calcErrorType = (WorkflowTypes.WorkflowErrorType.CalculationError)e;
                        calcErrorStr(calcErrorType.Item);
                        return DlsError.NewWorkflowError("An internal error occurred while calculating results");
                    }

                    DlsError getDlsErrorFromActionError()
                    {
                        WorkflowTypes.WorkflowErrorType.ActionError actionErrorType = (WorkflowTypes.WorkflowErrorType.ActionError)e;
                        ActionError actionError = actionErrorType.Item;
                        // The decoded firmware text is only written to the log; the returned
                        // message is always the same generic communication text regardless of the
                        // action error kind.
                        string errStr = actionErrorStr(actionError);
                        string errProhibitedStr = "There was an issue communicating with the firmware";
                        return DlsError.NewWorkflowError(errProhibitedStr);
                    }

                    return CollectionMsg.NewFailure(dlsError);
                }
            }
            
            switch (wfMsg)
            {
                // DLS response
                case var cancelled when cancelled.IsWorkflowCancelled:
                    return CollectionMsg.NewFailure(DlsError.Cancelled);

                // DLS Responses
                case WorkflowTypes.WorkflowTerminatedEvent<a>.WorkflowError errType when errType.Item.IsSetStateError:
                    return DLSerrorToCollectionError(DlsError.StateSetError);
                case WorkflowTypes.WorkflowTerminatedEvent<a>.WorkflowError errType when errType.Item.IsStateChangeError:
                    return DLSerrorToCollectionError(DlsError.StateChangedError);
                case WorkflowTypes.WorkflowTerminatedEvent<a>.WorkflowError errType when errType.Item.IsDoorOpen:
                    return DLSerrorToCollectionError(DlsError.DoorOpen);
                case WorkflowTypes.WorkflowTerminatedEvent<a>.WorkflowError errType when errType.Item.IsLockoutFailedError:
                    return DLSerrorToCollectionError(DlsError.LockoutFailed);
                case WorkflowTypes.WorkflowTerminatedEvent<a>.WorkflowError errType when errType.Item.IsAutoAttenuationFailedError:
                    return DLSerrorToCollectionError(DlsError.AutoAttenuationFailedError);

                // The default arm is listed before the general WorkflowError arm, but C# tests
                // cases in order of their patterns, not text position, so any WorkflowError not
                // caught by the guarded arms above still reaches unpackWorkflowError; only
                // non-error, non-cancel terminations report Finished.
                default:
                    return CollectionMsg.Finished;
                    
                // Workflow error messages cases
                case WorkflowTypes.WorkflowTerminatedEvent<a>.WorkflowError errType:
                    return unpackWorkflowError(errType.Item);
            }
        }

        /// <summary>
        /// Run the Dls measurement logic. This is the main entry-point for collections.
        /// </summary>
        /// <param name="parent">Parent context</param>
        /// <param name="parameters">Measurement parameters - see <see cref="MeasurementParameters"/></param>
        /// <param name="recv">Dls message recv</param>
        /// <returns>Returns a reference to the workflow to cancel data acquisition.</returns>
        public static IActorRef<Workflow.Cancel> start(IActorRefFactory parent, MeasurementParameters parameters, IActorRef<CollectionMsg> recv)
        {
            // Select the correct measurement program to run. This sets up the full series of collection
            // events for the measurement taking care of the program for handling crossovers.
            bool hasElsParameters = parameters.userParameters.elsParameters != null;
            // Both flags decide the program below: only when ELS and SLS parameters are both
            // present does the collection run dlsElsSeparate; every other combination, including
            // neither, runs dlsElsSimultanous.
            bool hasSlsParameters = parameters.userParameters.slsParameters.HasParameters;
            FSharpFunc<IWorkflowActions, FSharpFunc<IActorRef<WorkflowTypes.WorkflowData>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>> makeProgram =
                  hasElsParameters && hasSlsParameters
                    ? FuncConvert.FromFunc<IWorkflowActions, IActorRef<WorkflowTypes.WorkflowData>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>(
                        (wfActions, collectionDataRecv) => dlsElsSeparate(parent, parameters, recv, wfActions, collectionDataRecv))
                    : FuncConvert.FromFunc<IWorkflowActions, IActorRef<WorkflowTypes.WorkflowData>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>(
                        (wfActions, collectionDataRecv) => dlsElsSimultanous(parent, parameters, recv, wfActions, collectionDataRecv));

            // Select the correct calculations to run on completion - calculations maybe be ELS, SLS or both, and
            // the instrument may have one of many engines.
            string parentActName = parameters.ActorName("main");

            IActorRef<CalculationTypes.CalculationMsg> calculationRecv = parameters.calculation;
            IActorRef<Subscribe<Reading>> readingTaskRecv = parameters.data;
            IActorRef<Reading> instReadingRecv = parameters.dataPub;
            IActorRef<Subscribe<StateActor.StateUpdate>> stateTaskRecv = parameters.state;
            Instrument.Control.InstrumentActions.Actions instrument = parameters.actions;

            // Wraps each workflow context in WorkflowActionsImpl before building the program, so
            // the program code only sees IWorkflowActions.
            FSharpFunc<WorkflowTypes.Context<Measurement>, FSharpFunc<IActorRef<WorkflowTypes.WorkflowData>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>> makeLoggedProgram =
                FuncConvert.FromFunc<WorkflowTypes.Context<Measurement>, FSharpFunc<IActorRef<WorkflowTypes.WorkflowData>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>>(
                    x => makeProgram.Invoke(new WorkflowActionsImpl<Measurement>(x)));

            // The message - this is the message to send on a returned collection, or error conditions.
            FSharpFunc<Measurement, CollectionMsg> collectMsg = FuncConvert.FromFunc<Measurement, CollectionMsg>(CollectionMsg.NewGotMeasurement);
            // Every termination of this workflow is routed through workflowToDls, so recv always
            // gets a CollectionMsg, either Finished, a failure or cancellation.
            FSharpFunc<WorkflowTypes.WorkflowTerminatedEvent<Measurement>, CollectionMsg> wfMsgConverter =
                FuncConvert.FromFunc<WorkflowTypes.WorkflowTerminatedEvent<Measurement>, CollectionMsg>(x => workflowToDls(x));

            FSharpFunc<IWorkflowActions, FSharpFunc<WorkflowTypes.CollectionData, ActionBase<Measurement, EventSourcedExtra<NoSnapshotExtra>>>> func2 =
                FuncConvert.FromFunc<IWorkflowActions, WorkflowTypes.CollectionData, ActionBase<Measurement, EventSourcedExtra<NoSnapshotExtra>>>(
                    (wfActions, collectionData) => performCalculations(parent, wfActions, collectionData));
            // Same wrapping as for the program: calculations receive an IWorkflowActions built
            // from the context and produce the Measurement that collectMsg turns into
            // GotMeasurement.
            FSharpFunc<WorkflowTypes.Context<Measurement>, FSharpFunc<WorkflowTypes.CollectionData, ActionBase<Measurement, EventSourcedExtra<NoSnapshotExtra>>>> mkCalcFxn =
                FuncConvert.FromFunc<WorkflowTypes.Context<Measurement>, FSharpFunc<WorkflowTypes.CollectionData, ActionBase<Measurement, EventSourcedExtra<NoSnapshotExtra>>>>(
                    x => func2.Invoke(new WorkflowActionsImpl<Measurement>(x)));

            // The order of these arguments is positional and must match RunWorkflowParameters; the
            // null slot and the unit-to-WorkflowFinished function are passed as given.
            var runWorkflowParams = new Workflow.RunWorkflowParameters<Measurement, CollectionMsg, object>(
                parentActName,
                parent,
                calculationRecv,
                readingTaskRecv,
                instReadingRecv,
                stateTaskRecv,
                instrument,
                makeLoggedProgram,
                collectMsg,
                wfMsgConverter,
                mkCalcFxn,
                null,
                FuncConvert.FromFunc<Unit, WorkflowTypes.WorkflowTerminatedEvent<Measurement>>(_ => WorkflowTypes.WorkflowTerminatedEvent<Measurement>.WorkflowFinished),
                recv);
            
            // The returned reference is the only handle the caller has to cancel the running
            // collection.
            return Workflow.runWorkflow(runWorkflowParams);
        }
    }
}
