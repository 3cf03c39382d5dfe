/*
 * Runs one plate measurement step as a chain of event-sourced actor actions, where each bindBase
 * runs the action in its second argument and passes that action's value to the lambda in its
 * first. The measurement action yields MeasurementData first. Then stage movement during
 * collection is handled and the stage monitor is stopped, and an image is optionally captured. The
 * result is sent to the collection receiver, an optional pause follows, and last the shared
 * measurement counter is advanced and announced to the progress actor. The counter is a mutable
 * reference that outlives this call, so its value when the result is sent is the id that tags this
 * result.
 */
using System;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;

namespace TORRETO.DynamoCore.Collection
{
    using Extra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
    using AcquiredImage = Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpResult<byte[], PlateMeasurementTypes.AcquireImageError>>;

    public static partial class PlateMeasurementProgram
    {
        /// <summary>
        /// The lambdas nest from the inside out: the aok call in the last argument executes first,
        /// and every enclosing bindBase waits for its inner action before entering its lambda, so
        /// the steps run in the reverse of their textual nesting.
        /// </summary>
        private static ActionBase<Unit, Extra> doCollection<TTempIncrement>(
            PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions,
            FSharpRef<int> measurementId,
            IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, IActorRef<Progress.MeasProgress> progress, int maxNumberOfMeas, int measNum,
            int scanNum,
            TORRETO.DynamoCore.Instrument.PlateTypes.Position well,
            TTempIncrement tempIncrement,
            bool useAutoLeveling,
            StateMonitoring.StateMonitoringActor stageMovingMonitor)
            => bindBase(
                FuncConvert.FromFunc<MeasurementTypes.MeasurementData, ActionBase<Unit, Extra>>(result =>
                    bindBase(
                        FuncConvert.FromFunc<Unit, ActionBase<Unit, Extra>>(stageHandled =>
                            bindBase(
                                FuncConvert.FromFunc<Unit, ActionBase<Unit, Extra>>(monitoringStopped =>
                                {
                                    // Capture happens only when captureImage is set: the
                                    // AcquiringImage progress message goes out before
                                    // AcquireImage, and its outcome, either bytes or an
                                    // AcquireImageError, is wrapped in Some. Otherwise None is
                                    // passed on, so the result always has an image value, possibly
                                    // empty.
                                    ActionBase<AcquiredImage, Extra> acquireImage = parameters.bhu.captureImage
                                        ? bindBase(
                                            FuncConvert.FromFunc<Unit, ActionBase<AcquiredImage, Extra>>(progressSent =>
                                                bindBase(
                                                    FuncConvert.FromFunc<FSharpResult<byte[], PlateMeasurementTypes.AcquireImageError>, ActionBase<AcquiredImage, Extra>>(image =>
                                                        WAkka.EventSourced.actor.Return<AcquiredImage, Extra>(AcquiredImage.Some(image))),
                                                    wfActions.AcquireImage(parameters.bhu.wellCount, well))),
                                            send<Progress.MeasProgress, Extra>(progress, Progress.MeasProgress.AcquiringImage))
                                        : WAkka.EventSourced.actor.Return<AcquiredImage, Extra>(AcquiredImage.None);

                                    // The collection result is sent after the image step so it can
                                    // include the image. It is sent before the delay and the
                                    // counter increment, so CollectionInfo carries the id in use
                                    // for this measurement rather than the next one.
                                    return bindBase(
                                        FuncConvert.FromFunc<AcquiredImage, ActionBase<Unit, Extra>>(image =>
                                            bindBase(
                                                FuncConvert.FromFunc<Unit, ActionBase<Unit, Extra>>(sent =>
                                                {
                                                    // No pause follows the final measurement. With
                                                    // timeBetweenMeasurements 30 and maxNumberOfMeas 3,
                                                    // measurements 1 and 2 wait, while measurement 3
                                                    // goes straight to the counter step. A zero or
                                                    // negative time skips the pause as well.
                                                    ActionBase<Unit, Extra> delay = parameters.bhu.timeBetweenMeasurements > 0.0 && measNum < maxNumberOfMeas
                                                        ? bindBase(
                                                            FuncConvert.FromFunc<Unit, ActionBase<Unit, Extra>>(delayed =>
                                                            {
                                                                Private.log.Info("Done delaying between measurements");
                                                                return WAkka.EventSourced.actor.Zero<Extra>();
                                                            }),
                                                            Progress.delayWithProgress<Progress.MeasProgress>(wfActions, progress, parameters.bhu.timeBetweenMeasurements,
                                                                FuncConvert.FromFunc<double, Progress.MeasProgress>(Progress.MeasProgress.NewDelayingBetweenMeasurements)))
                                                        : WAkka.EventSourced.actor.Zero<Extra>();

                                                    // This runs only once the optional delay has
                                                    // finished, so the next id is announced after the
                                                    // pause is over.
                                                    return bindBase(
                                                        FuncConvert.FromFunc<Unit, ActionBase<Unit, Extra>>(delayDone =>
                                                        {
                                                            // The increment comes only after the result was
                                                            // sent. If the reference holds 4, this measurement
                                                            // was reported with id 4 and progress is now told 5.
                                                            measurementId.contents += 1; // I am using a variable outside the actor system here but it is only being used by the actor, if I used actor saved state I would have to return that at the end of stepping this event which I am trying not to do right now

                                                            // Sending the next id is the last step of the chain,
                                                            // and this action finishes with Unit once that send
                                                            // completes.
                                                            return bindBase(ReturnUnit.Instance, send<Progress.MeasProgress, Extra>(progress, Progress.MeasProgress.NewNextMeasurementId(measurementId.contents)));
                                                        }),
                                                        delay);
                                                }),
                                                send<WorkflowTypes.WorkflowData, Extra>(collectionDataRecv, WorkflowTypes.WorkflowData.NewCollectionData(
                                                    WorkflowTypes.CollectionData.NewPlateMeasurementCollectionResult(
                                                        new PlateMeasurementTypes.MeasurementCollectionResult(parameters, result, parameters.bhu.plate,
                                                            new TORRETO.DynamoCore.Common.Plates.CollectionInfo(measurementId.contents, measNum, scanNum, well), image)))))),
                                        acquireImage);
                                }),
                                wfActions.StopMonitoringState(stageMovingMonitor))),
                        handleStageMovingDuringCollection<WAkka.EventSourced.NoSnapshotExtra>(stageMovingMonitor, progress))),
                aok<int, TTempIncrement>(parameters, wfActions, progress, measurementId, well, measNum, scanNum, useAutoLeveling, tempIncrement));
    }
}
