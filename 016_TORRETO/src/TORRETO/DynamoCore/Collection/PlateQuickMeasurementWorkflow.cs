/*
 * Turns the final event of a measurement workflow into the message the plate quick-measurement
 * side consumes, either a finished signal or a failure with a reason. Each known workflow error
 * tag maps to its own failure reason, and unknown tags collapse into a generic failure.
 */
using Akkling;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Instrument;
using static TORRETO.DynamoCore.Collection.WorkflowActions;
using static TORRETO.DynamoCore.Collection.WorkflowTypes;
using WAkka.Common;
using Microsoft.FSharp.Collections;
using static TORRETO.DynamoCore.Common.Measurements;
using static TORRETO.DynamoCore.Collection.PlateQuickMeasurementTypes;
using NLog;
using Logger = NLog.Logger;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class PlateQuickMeasurementWorkflow
    {
        /// <summary>
        /// The logger is created once and stored in the getter-only static property, under an
        /// explicit name string.
        /// </summary>
        internal static Logger log { get; } = LogManager.GetLogger("TORRETO.DynamoCore.Collection.PlateQuickMeasurementWorkflow");

        /// <summary>
        /// Cancellation is tested first, so a cancelled event gives Cancelled even if it is also an
        /// error. Error tags not listed fall to the "Workflow failed" reason. Any other event, such
        /// as a successful one, becomes FinishedPlateQuickMeasurement.
        /// </summary>
        internal static PlateQuickMeasurementMsg workflowToPlateQuickMeas(WorkflowTerminatedEvent<Measurement> wfTermEvent) =>
            wfTermEvent switch
            {
                { IsWorkflowCancelled: true } => PlateQuickMeasurementMsg.NewFailure(PlateQuickMeasurementError.Cancelled),
                WorkflowTerminatedEvent<Measurement>.WorkflowError wfErr => PlateQuickMeasurementMsg.NewFailure(wfErr.Item.Tag switch
                {
                    WorkflowErrorType.Tags.MoveToWellFailed => PlateQuickMeasurementError.MoveToWellFailed,
                    WorkflowErrorType.Tags.StageMovedDuringCollection => PlateQuickMeasurementError.StageMovedDuringCollection,
                    WorkflowErrorType.Tags.UnexpectedCollectionDataType => PlateQuickMeasurementError.NewWorkflowError("Received unexpected collection data type while running calculations."),
                    WorkflowErrorType.Tags.SetStateError => PlateQuickMeasurementError.StateSetError,
                    WorkflowErrorType.Tags.StateChangeError => PlateQuickMeasurementError.StateChangedError,
                    WorkflowErrorType.Tags.DoorOpen => PlateQuickMeasurementError.DoorOpen,
                    WorkflowErrorType.Tags.LockoutFailedError => PlateQuickMeasurementError.LockoutFailed,
                    _ => PlateQuickMeasurementError.NewWorkflowError("Workflow failed")
                }),
                _ => PlateQuickMeasurementMsg.FinishedPlateQuickMeasurement
            };
    }
}
