using Akkling;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Instrument;
using WorkflowActions;
using WorkflowTypes;
using WAkka.Common;
using Microsoft.FSharp.Collections;
using TORRETO.DynamoCore.Common.Measurements;
using PlateQuickMeasurementTypes;
using NLog;
using Logger = NLog.Logger;

namespace TORRETO.DynamoCore.Collection
{
    public static class PlateQuickMeasurementWorkflow
    {
        internal static Logger log { get; } = LogManager.GetLogger("TORRETO.DynamoCore.Collection.PlateQuickMeasurementWorkflow");

        /// <summary>
        /// The cancel check comes first, so a cancelled workflow reports Cancelled whatever else it
        /// carries. Each known error tag gets its own failure, and any tag not listed falls back to
        /// a generic "Workflow failed" error. Any terminated event that is neither cancelled nor an
        /// error counts as a finished measurement, and the measured data is not passed on in the
        /// message.
        /// </summary>
        internal static PlateQuickMeasurementMsg workflowToPlateQuickMeas(WorkflowTerminatedEvent<Measurement> wfTermEvent) =>
            wfTermEvent switch
            {
                { IsWorkflowCancelled: true } => PlateQuickMeasurementMsg.NewFailure(PlateQuickMeasurementError.Cancelled),
                WorkflowTerminatedEvent<Measurement>.WorkflowError wfErr => PlateQuickMeasurementMsg.NewFailure(wfErr.Item.Tag switch
                {
                    WorkflowErrorType.Tags.MoveToWellFailed => PlateQuickMeasurementError.MoveToWellFailed,
                    WorkflowErrorType.Tags.StageMovedDuringCollection => PlateQuickMeasurementError.StageMovedDuringCollection,
                    WorkflowErrorType.Tags.UnexpectedCollectionData => PlateQuickMeasurementError.NewWorkflowError("Received unexpected collection data type while running calculations."),
                    WorkflowErrorType.Tags.StateSetFailed => PlateQuickMeasurementError.StateSetError,
                    WorkflowErrorType.Tags.StateChangedFailed => PlateQuickMeasurementError.StateChangedError,
                    WorkflowErrorType.Tags.DoorOpen => PlateQuickMeasurementError.DoorOpen,
                    WorkflowErrorType.Tags.LockoutFailed => PlateQuickMeasurementError.LockoutFailed,
                    _ => PlateQuickMeasurementError.NewWorkflowError("Workflow failed")
                }),
                _ => PlateQuickMeasurementMsg.FinishedPlateQuickMeasurement
            };
    }
}
