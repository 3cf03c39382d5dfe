/*
 * Turns leak-check outcomes into LeakCheckMsg values. processResult takes a computed result and
 * wraps it for delivery. workflowToLeakCheck maps the way a workflow terminated onto a failure or
 * a finished message. Pressure-low and pressure-high results travel as GotLeakCheck, just like
 * success, so only a Failed result becomes a Failure message. The two methods share no state and
 * can be called in any order.
 */
using TORRETO.DynamoCore.Common;
using TORRETO.DynamoCore.Instrument;
using static TORRETO.DynamoCore.Collection.WorkflowTypes;
using NLog;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class LeakCheckWorkflow
    {
        internal static readonly NLog.Logger log = LogManager.GetLogger("TORRETO.DynamoCore.Collection.LeakCheckWorkflow");

        /// <summary>
        /// Rebuilds the matched case with the same data inside GotLeakCheck. A PressureHigh result,
        /// for example, comes back as GotLeakCheck(PressureHigh(sameData)).
        /// </summary>
        public static LeakCheckTypes.LeakCheckMsg processResult(LeakCheckTypes.LeakCheckResult res)
        {
            switch (res)
            {

                case LeakCheckTypes.LeakCheckResult.Success success:
                    {
                        var leakCheckResultData = success.item;
                        return LeakCheckTypes.LeakCheckMsg.NewGotLeakCheck(LeakCheckTypes.LeakCheckResult.NewSuccess(leakCheckResultData));
                    }

                case LeakCheckTypes.LeakCheckResult.PressureLow pressureLow:
                    {
                        var leakCheckResultData = pressureLow.item;
                        return LeakCheckTypes.LeakCheckMsg.NewGotLeakCheck(LeakCheckTypes.LeakCheckResult.NewPressureLow(leakCheckResultData));
                    }

                case LeakCheckTypes.LeakCheckResult.PressureHigh pressureHigh:
                    {
                        var leakCheckResultData = pressureHigh.item;
                        return LeakCheckTypes.LeakCheckMsg.NewGotLeakCheck(LeakCheckTypes.LeakCheckResult.NewPressureHigh(leakCheckResultData));
                    }

                // Every case not matched above is treated as Failed. A result of any other type
                // would make the cast throw InvalidCastException.
                default:
                    {
                        var message = ((LeakCheckTypes.LeakCheckResult.Failed)res).item;
                        // The Failed message text becomes a WorkflowError, so callers see it as a
                        // failure rather than as a leak-check reading.
                        return LeakCheckTypes.LeakCheckMsg.NewFailure(LeakCheckTypes.LeakCheckError.NewWorkflowError(message));
                    }
            }
        }

        /// <summary>
        /// Cancellation and workflow errors become Failure messages. Any other terminated event
        /// yields FinishedLeakCheck.
        /// </summary>
        internal static LeakCheckTypes.LeakCheckMsg workflowToLeakCheck(WorkflowTerminatedEvent<LeakCheckTypes.LeakCheckResult> wfTermEvent)
        {
            switch (wfTermEvent)
            {
                case WorkflowTerminatedEvent<LeakCheckTypes.LeakCheckResult>._WorkflowCancelled:
                    return LeakCheckTypes.LeakCheckMsg.NewFailure(LeakCheckTypes.LeakCheckError.Cancelled);

                case WorkflowTerminatedEvent<LeakCheckTypes.LeakCheckResult>.WorkflowError workflowError:
                    switch (workflowError.item)
                    {
                        // The guards are tested in order, and the first true Is-flag decides the
                        // error.
                        case WorkflowErrorType e when e.IsSetStateError:
                            return LeakCheckTypes.LeakCheckMsg.NewFailure(LeakCheckTypes.LeakCheckError.StateSetError);

                        case WorkflowErrorType e when e.IsStateChangeError:
                            return LeakCheckTypes.LeakCheckMsg.NewFailure(LeakCheckTypes.LeakCheckError.StateChangedError);

                        case WorkflowErrorType e when e.IsDoorOpen:
                            return LeakCheckTypes.LeakCheckMsg.NewFailure(LeakCheckTypes.LeakCheckError.DoorOpen);

                        case WorkflowErrorType e when e.IsLockoutFailedError:
                            return LeakCheckTypes.LeakCheckMsg.NewFailure(LeakCheckTypes.LeakCheckError.LockoutFailed);

                        case WorkflowErrorType e when e.IsUnexpectedCollectionDataType:
                            return LeakCheckTypes.LeakCheckMsg.NewFailure(LeakCheckTypes.LeakCheckError.NewWorkflowError("Received unexpected collection data type while running calculations."));

                        // Error kinds without their own LeakCheckError collapse into a generic
                        // WorkflowError carrying fixed text.
                        default:
                            return LeakCheckTypes.LeakCheckMsg.NewFailure(LeakCheckTypes.LeakCheckError.NewWorkflowError("Workflow failed"));
                    }

                // Reached for every termination that is neither a cancellation nor an error.
                default:
                    return LeakCheckTypes.LeakCheckMsg.FinishedLeakCheck;

            }
        }

    }
}
