/*
 * Drives the saving steps of an actor that stores experiment measurements and their images. The
 * start methods build the data to store, hand the database write to a background task and return
 * an event carrying the updated snapshot state. The resume methods relaunch a write already
 * recorded in that state and go back to the event loop. Each background task is given the actor's
 * own reference, typed for DatabaseStatus messages, and handleOther turns those messages, client
 * requests and internal messages into events. SnapshotState holds at most one save in progress in
 * its savingInProgress option, with further measurements waiting in a queued list.
 */
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static WAkka.Simple;
using CoreMeasurement = TORRETO.DynamoCore.Common.Measurements.Measurement;
using ImageId = TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>;
using MeasurementId = TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>;
using ImageBinaryData = TORRETO.TouchPersistence.Persistence.IDatabaseCrud.RawBinaryData<TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>>;
using MeasurementBinaryData = TORRETO.TouchPersistence.Persistence.IDatabaseCrud.TypedBinaryData<TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement, TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>>;

namespace TORRETO.Dynamo.Management.Storage
{
    /// <summary>
    /// Manages the persistence of experiment information and measurements
    /// </summary>
    public static partial class ExperimentSavingActor
    {
        partial class ActorImpl
        {
            /// <summary>
            /// Relaunches the measurement write for an id and data already held in the state,
            /// emitting no event; the state goes to evtLoop unchanged while the write runs.
            /// </summary>
            private ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.SnapshotExtra<Private.SnapshotState>>> resumeSavingMeasurement(
                Private.SnapshotState state, MeasurementId measId, MeasurementData measData, IActorRef<Private.DatabaseStatus> self)
            {
                // Task.Run returns at once and the task is not awaited, so the actor is not
                // blocked by the database write.
                Task.Run(() => saveMeasurementTask(measId, measData, self));
                return evtLoop(state);
            }

            /// <summary>
            /// Counterpart of resumeSavingMeasurement for images: the measurement, image id and
            /// bytes kept in the state go to updateImageTask, and the state returns to evtLoop
            /// unchanged.
            /// </summary>
            private ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.SnapshotExtra<Private.SnapshotState>>> resumeSavingImage(
                Private.SnapshotState state, MeasurementData data, ImageId imageId, byte[] image, IActorRef<Private.DatabaseStatus> self)
            {
                Task.Run(() => updateImageTask(data, imageId, image, self));
                return evtLoop(state);
            }

            /// <summary>
            /// Converts the finished measurement to its protobuf form, starts writing it in the
            /// background and returns a StartedSavingMeasurement event whose state marks that
            /// measurement as the save in progress.
            /// </summary>
            private ActionBase<Private.Evt, SimpleExtra> startSavingMeasurement(Private.SnapshotState state, Private.RequestSavingMeasurementData data, IActorRef<Private.DatabaseStatus> self)
            {
                var firmwareVersions = instInfo.constants.firmwareVersions;
                var results = data.meas.measurement;
                // With no image id, null (F# None) is passed, so the stored measurement has no
                // image reference; otherwise the id's string form is stored.
                FSharpOption<string> imageIdText = data.imageId == null
                    ? null
                    : FSharpOption<string>.Some(data.imageId.Value.ToString());
                // Firmware versions come from the instrument constants, and every result field is
                // copied one to one into the core measurement.
                var meas = Protobuffers.Measurement.D2P.makeMeasurement(firmwareVersions, new CoreMeasurement(
                    results.timestamp,
                    results.cumulants,
                    results.regularization,
                    results.molarMass,
                    results.particleConcentration,
                    results.dataQuality,
                    results.acqs,
                    results.turbidity,
                    results.els,
                    results.elsAveragedResults,
                    results.pressurization,
                    results.plateCollectionInfo,
                    imageIdText));

                // The id is generated here, before the write, so the same id is stored and also
                // recorded in the emitted state.
                var measId = new MeasurementId(LiteDB.ObjectId.NewObjectId());

                var measData = new MeasurementBinaryData(measId, meas);

                // The write runs off the actor thread; self is passed to the task.
                Task.Run(() => saveMeasurementDataTask(self, measData));

                // Takes the queue from the request data rather than from state, and copies the
                // flags and counters unchanged.
                return actor.Return<Private.Evt, SimpleExtra>(Private.Evt.NewStartedSavingMeasurement(
                    new Private.SnapshotState(
                        state.expInfoSavingDone, 
                        FSharpOption<Private.SavingInProgressState>.Some(Private.SavingInProgressState.NewMeasurementInProgress(measId, data.meas)), 
                        data.queuedMeas, 
                        state.allDoneReceived, 
                        state.finishedMeasCount, 
                        state.totalMeasCount)));
            }

            /// <summary>
            /// Starts writing the image bytes for meas under a fresh id and returns a
            /// StartedSavingImage event whose queue becomes rest.
            /// </summary>
            private ActionBase<Private.Evt, SimpleExtra> startSavingImage(Private.SnapshotState state, MeasurementData meas, FSharpList<MeasurementData> rest, byte[] image, IActorRef<Private.DatabaseStatus> self)
            {
                var imageData = new ImageBinaryData(new ImageId(LiteDB.ObjectId.NewObjectId()), image);

                Task.Run(() => saveImageTask(meas, self, imageData));

                // The state keeps the measurement, image id and bytes, which are exactly the
                // inputs that resumeSavingImage needs.
                var savingState = Private.SavingInProgressState.NewImageSavingInProgress(meas, imageData.id, image);
                return actor.Return<Private.Evt, SimpleExtra>(Private.Evt.NewStartedSavingImage(
                    new Private.SnapshotState(
                        state.expInfoSavingDone, 
                        FSharpOption<Private.SavingInProgressState>.Some(savingState), 
                        rest, 
                        state.allDoneReceived, 
                        state.finishedMeasCount, 
                        state.totalMeasCount)));
            }

            /// <summary>
            /// Maps every message not handled elsewhere to an actor action, usually one returning a
            /// single event; snapshot notices and unknown messages go to handleSimple with the
            /// state unchanged.
            /// </summary>
            private ActionBase<Private.Evt, SimpleExtra> handleOther(Private.SnapshotState state, object other)
            {
                switch (other)
                {
                    case ExperimentSavingActorRequestMsg req:
                        switch (req)
                        {
                            case ExperimentSavingActorRequestMsg.SaveMeasurement save:
                                return actor.Return<Private.Evt, SimpleExtra>(Private.Evt.NewGotNewMeasurement(save.Item));
                            // savingInProgress null means the F# option is None; only with no save
                            // running and an empty queue does the actor finish at once, otherwise
                            // it records AllDoneReceived and keeps saving.
                            case var _ when req.IsAllDone:
                                if (state.savingInProgress == null && state.queuedMeasurements.IsEmpty){
                                    logger.Info("All done message received and nothing left to save");
                                    return actor.Return<Private.Evt, SimpleExtra>(Private.Evt.DoneWithEverything);
                                }
                                else
                                {
                                    logger.Info("All done message received, waiting for remaining measurements to be saved");
                                    return actor.Return<Private.Evt, SimpleExtra>(Private.Evt.AllDoneReceived);
                                }
                            // Any request case other than SaveMeasurement or AllDone is treated as
                            // a stop.
                            default:
                                logger.Info("Stop message received");
                                return actor.Return<Private.Evt, SimpleExtra>(Private.Evt.StopReceived);
                        }
                    // The when clause binds msg to the RequestSavingMeasurement case; every other
                    // InternalMsg case falls to the next branch.
                    case Private.InternalMsg _ when other is Private.InternalMsg.RequestSavingMeasurement msg:
                        return saveMeasurement(state, msg.Item);
                    case Private.InternalMsg _:
                        return saveMeasIfAvailable(state);
                    case Private.DatabaseStatus msg:
                        switch (msg)
                        {
                            case Private.DatabaseStatus.SavingImageDone data:
                                var meas = data.meas;
                                var imageId = data.id;
                                return actor.Return<Private.Evt, SimpleExtra>(Private.Evt.NewImageSaved(imageId, meas));
                            case Private.DatabaseStatus.SavingMeasurementDone _:
                                // Example: with finishedMeasCount 2 and totalMeasCount 5, recv is
                                // sent SavingMeasurementDone(3, 5), then MeasurementSaved(3) is
                                // emitted.
                                var newFinishedMeasCount = state.finishedMeasCount + 1;
                                // bindBase runs the send first and then the function that returns
                                // the event.
                                return bindBase(
                                    FuncConvert.FromFunc<Unit, ActionBase<Private.Evt, SimpleExtra>>(_ => actor.Return<Private.Evt, SimpleExtra>(Private.Evt.NewMeasurementSaved(newFinishedMeasCount))),
                                    send<ExperimentSavingActorResponseMsg, SimpleExtra>(recv, ExperimentSavingActorResponseMsg.NewSavingMeasurementDone(newFinishedMeasCount, state.totalMeasCount)));
                            case Private.DatabaseStatus.SavingError data:
                                var err = data.Item;
                                return actor.Return<Private.Evt, SimpleExtra>(Private.Evt.NewFailedToSave(err));
                            default:
                                // Any other DatabaseStatus case is taken as the experiment info
                                // being saved: recv is told SavingExperimentInfoDone, then
                                // MeasurementInfoSaved is emitted.
                                return bindBase(
                                    FuncConvert.FromFunc<Unit, ActionBase<Private.Evt, SimpleExtra>>(_ => actor.Return<Private.Evt, SimpleExtra>(Private.Evt.MeasurementInfoSaved)),
                                    send<ExperimentSavingActorResponseMsg, SimpleExtra>(recv, ExperimentSavingActorResponseMsg.SavingExperimentInfoDone));
                        }
                    // Snapshot results are only logged; a failed snapshot does not stop the actor.
                    case Akka.Persistence.SaveSnapshotSuccess msg:
                        logger.Info($"Snapshot saved successfully with sequence number {msg.Metadata.SequenceNr}");
                        return handleSimple(state);
                    case Akka.Persistence.SaveSnapshotFailure msg:
                        logger.Debug(msg.Cause, $"Error while saving snapshot with sequence number {msg.Metadata.SequenceNr}");
                        return handleSimple(state);
                    case Akka.Persistence.DeleteSnapshotsSuccess _:
                    case Akka.Persistence.DeleteMessagesSuccess _:
                        return handleSimple(state);
                    // Unknown messages are logged at debug level and otherwise ignored.
                    default:
                        logger.Debug($"got unexpected message {other}");
                        return handleSimple(state);
                }
            }
        }
    }
}
