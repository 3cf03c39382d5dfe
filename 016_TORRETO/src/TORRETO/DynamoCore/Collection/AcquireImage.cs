/*
 * Drives one image capture at a well position as a chain of actor actions, each step bound to the
 * next with bindBase. acquireImage looks up the camera actions in the context, subscribes the
 * running actor to Reading publications, sends the AcquireWellImage command and maps its status to
 * a job number or an AcquireImageError. With a job number it waits up to 30 seconds for a
 * CameraImage reading carrying that task id. Only if an image arrived does it then wait for the
 * stage to start and then stop moving. The image bytes or the error are the final result, and the
 * stage wait never changes it.
 */
using System;
using Akka.Actor;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection
{
    using ActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
    using CommonActions = WAkka.Common.CommonActions;
    using Extra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
    using ImageResult = Microsoft.FSharp.Core.FSharpResult<byte[], PlateMeasurementTypes.AcquireImageError>;
    using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
    using JobResult = Microsoft.FSharp.Core.FSharpResult<int, PlateMeasurementTypes.AcquireImageError>;
    using PlateTypes = TORRETO.DynamoCore.Instrument.PlateTypes;
    using PubSub = TORRETO.AkkaUtilities.PubSub;
    using Readings = TORRETO.DynamoCore.Instrument.Data.Readings;
    using StatusResult = Microsoft.FSharp.Core.FSharpResult<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.AcquireImageStatus, WorkflowTypes.WorkflowErrorType>;

    internal static class AcquireImage
    {
        /// <summary>
        /// Wraps a .NET delegate as an F# function so lambdas can be passed to the F# action
        /// combinators below.
        /// </summary>
        private static FSharpFunc<T, TResult> Fun<T, TResult>(Func<T, TResult> func) =>
            FuncConvert.FromFunc(func);

        /// <summary>
        /// Builds the error callback for teeError: it runs only when a stage wait returned Error,
        /// and logs which stage transition timed out.
        /// </summary>
        internal static FSharpFunc<Unit, Unit> logStageTimeout<T>(T currentAction) =>
            FuncConvert.FromAction((Unit unitVar) =>
                Private.log.Error($"Timeout waiting for stage to {currentAction} after image acquisition"));

        /// <summary>
        /// Starts from the actor's own reference, which is needed to subscribe it to readings; each
        /// bindBase runs the action in its second argument and feeds that result to the function in
        /// its first.
        /// </summary>
        internal static CommonActions.ActionBase<ImageResult, Extra> acquireImage<T>(WorkflowTypes.Context<T> ctx, PlateTypes.WellCount wellCount, PlateTypes.Position position)
        {
            return CommonActions.bindBase(
                Fun((Akkling.ActorRefs.IActorRef<object> self) =>
                {
                    Private.log.Info($"Starting Move to well {position.ToInstrumentString(wellCount)}");

                    // Continuation after the image wait; whatever the stage waits report, it ends
                    // by returning the same img it received.
                    var waitForStage = Fun((ImageResult img) =>
                    {
                        CommonActions.ActionBase<Unit, Extra> stageWait;
                        if (img.IsOk)
                        {
                            // Each of the two stage waits gets its own 10 second limit, so the
                            // stage phase can take up to about 20 seconds.
                            var waitTimeOut = TimeSpan.FromSeconds(10.0);
                            stageWait = CommonActions.bindBase(
                                Fun((FSharpResult<Unit, Unit> waitForMovingRes) =>
                                {
                                    // A timeout here is only logged; the chain still goes on to
                                    // wait for the stage to stop.
                                    FsToolkit.ErrorHandling.Result.teeError(logStageTimeout("start moving"), waitForMovingRes);

                                    return CommonActions.bindBase(
                                        Fun((FSharpResult<Unit, Unit> waitForStoppedRes) =>
                                        {
                                            // This timeout is also only logged, so the following
                                            // debug line is written even when the stop was never
                                            // seen.
                                            FsToolkit.ErrorHandling.Result.teeError(logStageTimeout("stop moving"), waitForStoppedRes);

                                            Private.log.Debug("Confirmed stage stopped moving");
                                            return WAkka.EventSourced.actor.Zero<Extra>();
                                        }),
                                        ActionsCommon.waitForState(ctx, InstrumentSettings.StateElement.NewStageMoving(false), waitTimeOut));
                                }),
                                ActionsCommon.waitForState(ctx, InstrumentSettings.StateElement.NewStageMoving(true), waitTimeOut));
                        }
                        else
                        {
                            // After a failed or timed-out image wait there is no stage wait, and
                            // the error is passed through unchanged.
                            Private.log.Error($"Error while waiting for image: {img.ErrorValue}");
                            stageWait = WAkka.EventSourced.actor.Zero<Extra>();
                        }

                        return CommonActions.bindBase(
                            Fun((Unit waited) => WAkka.EventSourced.actor.Return<ImageResult, Extra>(img)),
                            stageWait);
                    });

                    // A job number from the instrument leads to the image wait keyed by that
                    // number; an error status skips both waits and becomes the final result.
                    var handleAcquireResult = Fun((JobResult acquireWellImageRes) =>
                        acquireWellImageRes.IsOk
                            ? CommonActions.bindBase(waitForStage, Private.waitForImage<WAkka.EventSourced.NoSnapshotExtra>(acquireWellImageRes.ResultValue))
                            : WAkka.EventSourced.actor.Return<ImageResult, Extra>(ImageResult.NewError(acquireWellImageRes.ErrorValue)));

                    // The subscription is sent before the command, so readings published once the
                    // command runs are delivered to this actor; self is retyped because the broker
                    // carries Reading messages.
                    var handle = Fun((InstrumentActions.ICameraActions camera) =>
                        CommonActions.bindBase(
                            Fun((Unit subscribed) =>
                                CommonActions.bindBase(handleAcquireResult, Private.runAcquireWellImageCmd(ctx, camera, wellCount, position))),
                            CommonActions.send<PubSub.Subscribe<Readings.Reading>, Extra>(
                                ctx.bgs,
                                PubSub.Subscribe<Readings.Reading>.NewSubscribe(self.Retype<Readings.Reading>()))));

                    // The camera entry is an F# option, where null means None.
                    var cameraActions = ctx.bgq.camera;
                    CommonActions.ActionBase<InstrumentActions.ICameraActions, Extra> getCamera;
                    if (cameraActions != null)
                    {
                        getCamera = WAkka.EventSourced.actor.Return<InstrumentActions.ICameraActions, Extra>(cameraActions.Value);
                    }
                    else
                    {
                        // Without camera actions the workflow is reported as terminated with
                        // NoActionsError on ctx.bgo, and the action stops instead of producing a
                        // result.
                        Private.log.Error("Missing camera actions");
                        getCamera = CommonActions.bindBase(
                            Fun((Unit sent) => CommonActions.stop<InstrumentActions.ICameraActions, Extra>()),
                            CommonActions.send<WorkflowTypes.WorkflowTerminatedEvent<T>, Extra>(
                                ctx.bgo,
                                WorkflowTypes.WorkflowTerminatedEvent<T>.NewWorkflowError(WorkflowTypes.WorkflowErrorType.NoActionsError)));
                    }

                    return CommonActions.bindBase(handle, getCamera);
                }),
                CommonActions.getActor<object, Extra>());
        }

        internal static class Private
        {
            internal static readonly NLog.Logger log = NLog.LogManager.GetLogger("AcquireImage");

            /// <summary>
            /// Turns a daemon action error into a log message: command and decode errors carry
            /// their own text, a send error gets a fixed text, and any remaining case is reported
            /// as a timeout.
            /// </summary>
            internal static string actionErrorToString(ActionTypes.ActionError err)
            {
                switch (err)
                {
                    case ActionTypes.ActionError.CommandError commandError:
                        return commandError.Item;
                    case ActionTypes.ActionError.DecodeError decodeError:
                        return decodeError.Item;
                }

                if (err.IsSendError)
                {
                    return "Internal communication error.";
                }

                return "An internal command timed out.";
            }

            /// <summary>
            /// Maps a successful command status to a job result. ResultValue is read without
            /// checking, so callers must pass only an Ok result, as runAcquireWellImageCmd does.
            /// Ready yields its number as the job number, and each refusal maps to the matching
            /// AcquireImageError.
            /// </summary>
            internal static CommonActions.ActionBase<JobResult, Extra> handleResponseError(StatusResult statusRes)
            {
                var status = statusRes.ResultValue;

                switch (status)
                {
                    case InstrumentActions.AcquireImageStatus.Ready ready:
                        log.Info($"AcquireWellImage started successfully, job number: {ready.Item}");
                        return WAkka.EventSourced.actor.Return<JobResult, Extra>(JobResult.NewOk(ready.Item));

                    case InstrumentActions.AcquireImageStatus.UnknownError unknownError:
                        log.Info($"Cannot acquire image: Unknown error code {unknownError.Item}");
                        return WAkka.EventSourced.actor.Return<JobResult, Extra>(
                            JobResult.NewError(PlateMeasurementTypes.AcquireImageError.NewUnknownError(unknownError.Item)));
                }

                if (status.IsCameraDisabled)
                {
                    log.Info("Cannot acquire image: Camera is disabled");
                    return WAkka.EventSourced.actor.Return<JobResult, Extra>(
                        JobResult.NewError(PlateMeasurementTypes.AcquireImageError.CameraDisabled));
                }

                if (status.IsCameraInactive)
                {
                    log.Info("Cannot acquire image: Camera is inactive");
                    return WAkka.EventSourced.actor.Return<JobResult, Extra>(
                        JobResult.NewError(PlateMeasurementTypes.AcquireImageError.CameraInactive));
                }

                if (status.IsImageAlreadyBeingAcquired)
                {
                    log.Info("Cannot acquire image: Another image is already being acquired");
                    return WAkka.EventSourced.actor.Return<JobResult, Extra>(
                        JobResult.NewError(PlateMeasurementTypes.AcquireImageError.ImageAlreadyBeingAcquired));
                }

                if (status.IsCameraMoving)
                {
                    log.Info("Cannot acquire image: Camera is moving");
                    return WAkka.EventSourced.actor.Return<JobResult, Extra>(
                        JobResult.NewError(PlateMeasurementTypes.AcquireImageError.CameraMoving));
                }

                if (status.IsDoorOpen)
                {
                    log.Info("Cannot acquire image: Door is open");
                    return WAkka.EventSourced.actor.Return<JobResult, Extra>(
                        JobResult.NewError(PlateMeasurementTypes.AcquireImageError.DoorOpen));
                }

                // Reached by every status not matched above, which is reported as
                // CameraStartingUp.
                log.Info("Cannot acquire image: Camera is starting up");
                return WAkka.EventSourced.actor.Return<JobResult, Extra>(
                    JobResult.NewError(PlateMeasurementTypes.AcquireImageError.CameraStartingUp));
            }

            /// <summary>
            /// Sends AcquireWellImage through the camera, runs it as the named action through
            /// persistAction on the context, and reduces the outcome to a job number or an error.
            /// </summary>
            internal static CommonActions.ActionBase<JobResult, Extra> runAcquireWellImageCmd<T>(WorkflowTypes.Context<T> ctx, InstrumentActions.ICameraActions camera, PlateTypes.WellCount wellCount, PlateTypes.Position position)
            {
                log.Info($"Running cmd `AcquireWellImage {position.ToInstrumentString(wellCount)}`");

                var acquireAction = camera.AcquireWellImage(wellCount, position);
                // runAction needs a conversion of the raw status; here the status is kept as it is
                // inside Ok.
                var toResult = Fun((InstrumentActions.AcquireImageStatus status) => StatusResult.NewOk(status));

                return CommonActions.bindBase(
                    Fun((StatusResult statusRes) =>
                    {
                        if (statusRes.IsOk)
                        {
                            return handleResponseError(statusRes);
                        }

                        // Failures with no instrument status have no error code, so two fixed
                        // codes mark their source: -1 for a daemon action error, whose text is
                        // only logged, and -2 for any other workflow error.
                        if (statusRes.ErrorValue is WorkflowTypes.WorkflowErrorType.ActionError actionError)
                        {
                            var errStr = actionErrorToString(actionError.Item);
                            log.Error($"AcquireWellImage failed: {errStr}");
                            return WAkka.EventSourced.actor.Return<JobResult, Extra>(
                                JobResult.NewError(PlateMeasurementTypes.AcquireImageError.NewUnknownError(-1)));
                        }

                        log.Error($"AcquireWellImage failed with unexpected workflow error: {statusRes.ErrorValue}");
                        return WAkka.EventSourced.actor.Return<JobResult, Extra>(
                            JobResult.NewError(PlateMeasurementTypes.AcquireImageError.NewUnknownError(-2)));
                    }),
                    WorkflowTypes.persistAction<T, StatusResult>(
                        ctx,
                        ActionsCommon.Private.runAction<string, InstrumentActions.AcquireImageStatus, InstrumentActions.AcquireImageStatus>("acquire well image", acquireAction, toResult)));
            }

            /// <summary>
            /// Marker message that the image wait schedules to its own actor as a deadline. All
            /// instances compare equal and hash to 0, so matching is by type alone; Instance is the
            /// only one created here.
            /// </summary>
            [Serializable]
            internal sealed class Stop : IEquatable<Stop>
            {
                internal static readonly Stop Instance = new Stop();

                private Stop()
                {
                }

                public bool Equals(Stop other) => other is not null;

                public override bool Equals(object obj) => obj is Stop;

                public override int GetHashCode() => 0;

                public override string ToString() => "Stop";
            }

            /// <summary>
            /// Message handler for the image wait. A CameraImage whose taskID equals taskId
            /// finishes the wait with its JPEG bytes and cancels the pending Stop. Readings for
            /// other tasks, readings with no task id and any other message leave the wait running,
            /// while a Stop ends it with Timeout. Example: waiting on task 7, an image tagged 8 is
            /// ignored and one tagged 7 ends the wait.
            /// </summary>
            internal static FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, ImageResult>> handleImageResponseMessages<TMsg>(int taskId, ICancelable cancel)
            {
                return Fun((object msg) =>
                {
                    if (msg is Readings.Reading reading)
                    {
                        if (reading is Readings.Reading.CameraImage cameraImage
                            && cameraImage.Item.taskID != null
                            && cameraImage.Item.taskID.Value == taskId)
                        {
                            log.Info($"Received image for task {taskId}");
                            cancel.Cancel();
                            return WAkka.Simple.Actions.HandleMessagesResult<TMsg, ImageResult>.NewIsDone(
                                ImageResult.NewOk(cameraImage.Item.jpegBytes));
                        }

                        return WAkka.Simple.Actions.HandleMessagesResult<TMsg, ImageResult>.Continue;
                    }

                    if (msg is Stop)
                    {
                        log.Info($"Timeout waiting for image for task {taskId}");
                        return WAkka.Simple.Actions.HandleMessagesResult<TMsg, ImageResult>.NewIsDone(
                            ImageResult.NewError(PlateMeasurementTypes.AcquireImageError.Timeout));
                    }

                    return WAkka.Simple.Actions.HandleMessagesResult<TMsg, ImageResult>.Continue;
                });
            }

            /// <summary>
            /// Gets the actor reference typed for Stop, schedules Stop to it after 30 seconds, then
            /// handles messages until the handler finishes. persistSimple wraps this message
            /// handling in the event-sourced actor. The cancelable returned by schedule is handed
            /// to the handler, so a matched image cancels the deadline.
            /// </summary>
            internal static CommonActions.ActionBase<ImageResult, WAkka.EventSourced.EventSourcedExtra<TExtra>> waitForImage<TExtra>(int taskId)
            {
                return CommonActions.bindBase(
                    Fun((Akkling.ActorRefs.IActorRef<Stop> self) =>
                        CommonActions.bindBase(
                            Fun((ICancelable cancel) =>
                                WAkka.EventSourced.Actions.persistSimple<ImageResult, TExtra>(
                                    WAkka.Simple.Actions.Receive.HandleMessages<object, ImageResult>(
                                        handleImageResponseMessages<object>(taskId, cancel)))),
                            CommonActions.schedule<Stop, WAkka.EventSourced.EventSourcedExtra<TExtra>>(
                                TimeSpan.FromSeconds(30.0),
                                self,
                                Stop.Instance))),
                    CommonActions.getActor<Stop, WAkka.EventSourced.EventSourcedExtra<TExtra>>());
            }
        }
    }
}
