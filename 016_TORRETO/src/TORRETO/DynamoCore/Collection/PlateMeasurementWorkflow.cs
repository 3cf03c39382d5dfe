/*
 * Turns the terminal event of a workflow run into a plate-measurement collection message. A
 * cancelled run becomes a Cancelled failure, a non-error termination becomes Finished, and each
 * workflow error kind becomes a failure carrying a plate error. Several error kinds map to a
 * dedicated plate error. The rest collapse into a generic workflow error with user-facing text.
 * For calculation and firmware action errors, the underlying detail is written to the log rather
 * than returned. The shared logger is the only state the code holds.
 */
using NLog;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class PlateMeasurementWorkflow
    {
        /// <summary>
        /// Receives the calculation and action error details that the returned messages leave out.
        /// </summary>
        internal static readonly Logger log = LogManager.GetLogger("TORRETO.DynamoCore.Collection.PlateMeasurementWorkflow");

        /// <summary>
        /// TResult only selects the event type; the workflow's result value is never read here.
        /// </summary>
        internal static PlateMeasurementTypes.CollectionMsg workflowToDls<TResult>(WorkflowTypes.WorkflowTerminatedEvent<TResult> wfMsg)
        {
            // Checked before the error test, so a cancelled run always yields Cancelled, even when
            // the event is also the WorkflowError case.
            if (wfMsg.IsWorkflowCancelled)
            {
                return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.Cancelled);
            }

            // Any termination that is not the WorkflowError case counts as success, and only
            // Finished is returned.
            if (!(wfMsg is WorkflowTypes.WorkflowTerminatedEvent<TResult>.WorkflowError wfErr))
            {
                return PlateMeasurementTypes.CollectionMsg.Finished;
            }

            WorkflowTypes.WorkflowErrorType error = wfErr.Item;
            // Dispatches on the union tag; any tag not listed here falls through to the default
            // message.
            switch (error.Tag)
            {
                // Both tags produce the same generic text, so the caller cannot tell these two
                // cases apart.
                case WorkflowTypes.WorkflowErrorType.Tags.NoActionsError:
                case WorkflowTypes.WorkflowErrorType.Tags.InitialActionError:
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.NewWorkflowError("An internal error occured."));
                case WorkflowTypes.WorkflowErrorType.Tags.SetStateError:
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.StateSetError);
                case WorkflowTypes.WorkflowErrorType.Tags.StateChangeError:
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.StateChangedError);
                case WorkflowTypes.WorkflowErrorType.Tags.DoorOpen:
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.DoorOpen);
                case WorkflowTypes.WorkflowErrorType.Tags.LockoutFailedError:
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.LockoutFailed);
                case WorkflowTypes.WorkflowErrorType.Tags.StageMovedDuringCollection:
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.StageMovedDuringCollection);
                case WorkflowTypes.WorkflowErrorType.Tags.MoveToWellFailed:
                {
                    // The cast is sound because the tag was just matched; the well count and
                    // position are forwarded unchanged so the failure can say which well could not
                    // be reached.
                    var moveError = (WorkflowTypes.WorkflowErrorType.MoveToWellFailed)error;
                    TORRETO.DynamoCore.Instrument.PlateTypes.WellCount wellCount = moveError.Item1;
                    TORRETO.DynamoCore.Instrument.PlateTypes.Position position = moveError.Item2;
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.NewMoveToWellFailed(wellCount, position));
                }
                case WorkflowTypes.WorkflowErrorType.Tags.LowN2Temperature:
                {
                    // Only the target value is carried into the plate error.
                    double t = ((WorkflowTypes.WorkflowErrorType.LowN2Temperature)error).target;
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.NewLowN2Temperature(t));
                }
                case WorkflowTypes.WorkflowErrorType.Tags.AutoAttenuationFailedError:
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.AutoAttenuationFailedError);
                case WorkflowTypes.WorkflowErrorType.Tags.SlsMissing:
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.NewWorkflowError("This instrument doesn't support SLS."));
                case WorkflowTypes.WorkflowErrorType.Tags.CalculationError:
                {
                    TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError calcError = ((WorkflowTypes.WorkflowErrorType.CalculationError)error).Item;
                    // The full calculation error goes to the log at Error level, while the caller
                    // receives only the generic text below.
                    log.Error($"Calculation Error: {calcError.ToString()}.");
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.NewWorkflowError("An internal error occurred while calculating results."));
                }
                case WorkflowTypes.WorkflowErrorType.Tags.CalculationFailed:
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.NewWorkflowError("Encountered exception while running calculations."));
                case WorkflowTypes.WorkflowErrorType.Tags.UnexpectedCollectionDataType:
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.NewWorkflowError("Received unexpected collection data type while running calculations."));
                case WorkflowTypes.WorkflowErrorType.Tags.CollectionFailed:
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.NewWorkflowError("Encountered internal error."));
                case WorkflowTypes.WorkflowErrorType.Tags.ActionError:
                {
                    TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError actErr = ((WorkflowTypes.WorkflowErrorType.ActionError)error).Item;
                    string msg;
                    // Cases are tried in order. Decode and command errors supply their own text.
                    // Send errors are matched by their IsSendError flag rather than by subtype.
                    // Anything else is logged with the timeout text.
                    switch (actErr)
                    {
                        case TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError.DecodeError decErr:
                            msg = decErr.Item;
                            break;
                        case TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError sendErr when sendErr.IsSendError:
                            msg = "Internal communication error.";
                            break;
                        case TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError.CommandError cmdErr:
                            msg = cmdErr.Item;
                            break;
                        default:
                            msg = "An internal command timed out.";
                            break;
                    }
                    // The specific action detail reaches only the log; every action error returns
                    // the same firmware-communication message.
                    log.Error(msg);
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.NewWorkflowError("There was an issue communicating with the firmware."));
                }
                case WorkflowTypes.WorkflowErrorType.Tags.StateMissingError:
                {
                    string state = ((WorkflowTypes.WorkflowErrorType.StateMissingError)error).Item;
                    // The state name is inserted into the text; for example, a name of "laser"
                    // gives "Unable to acquire laser state information."
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.NewWorkflowError($"Unable to acquire {state} state information."));
                }
                case WorkflowTypes.WorkflowErrorType.Tags.RecoveryError:
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.NewWorkflowError("Could not recover state after internal error."));
                // Covers any error tag not handled by the cases above, including tags added to the
                // union later.
                default:
                    return PlateMeasurementTypes.CollectionMsg.NewFailure(PlateMeasurementTypes.PlateDlsError.NewWorkflowError("Received unexpected internal error during collection."));
            }
        }
    }
}
