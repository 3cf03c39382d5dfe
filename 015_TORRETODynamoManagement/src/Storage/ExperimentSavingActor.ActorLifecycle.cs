/*
 * Sets up, starts, resumes and tears down an actor that saves experiment results to a database.
 * The factory opens the database from the configured path and wraps it in an actor implementation,
 * returning an F# Result instead of throwing. On start the actor registers a snapshot result
 * handler and saves the experiment info if the snapshot says it is not yet saved. It then resumes
 * a measurement or image save that the snapshot recorded as in progress, or else enters the event
 * loop. The save helpers fetch the actor's own typed reference so that database work can report
 * back by message, and cleanup disposes the database, cancels the shared token and can delete the
 * experiment file.
 */
namespace TORRETO.Dynamo.Management.Storage {
    using Akka.Persistence;
    using Akkling;
    using static Akkling.ActorRefs;

    using Common;

    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Core.CompilerServices;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Reflection;

    using NLog;

    using System;
    using System.Data;
    using System.Threading.Tasks;
    using System.Linq;
    using System.Text;

    using TouchPersistence.Persistence;

    using WAkka;
    using WAkka.Common;
    using static WAkka.Common.CommonActions;
    using static WAkka.EventSourced;
    using static WAkka.Simple;
    
    using ExperimentInfoOid = TouchPersistence.Persistence.ObjectId.Tag<TouchPersistence.Persistence.ExperimentInfo.ExperimentInfoIdTag>;
    using MeasurementOid = TouchPersistence.Persistence.ObjectId.Tag<TouchPersistence.Persistence.Measurement.MeasurementIdTag>;
    using ImagesOid = TouchPersistence.Persistence.ObjectId.Tag<TouchPersistence.Persistence.Image.ImageIdTag>;
    using EsExtra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.SnapshotExtra<TORRETO.Dynamo.Management.Storage.ExperimentSavingActor.Private.SnapshotState>>;



    /// <summary>
    /// Actor responsible for saving experiment results to a database
    /// </summary>
    public static partial class ExperimentSavingActor {

        internal partial class ActorImpl {
            
            /// <summary>
            /// All three steps share one try, so if any step throws, the steps after it are skipped
            /// and the exception is logged rather than rethrown.
            /// </summary>
            internal void cleanUp() {
                try {
                    db.Dispose();
                    // Cancelling the shared token signals the experiment-info update started in
                    // startWithExpInfo, which was given this token.
                    cts.Cancel();
                    cts.Dispose();
                }
                catch (Exception e) {
                    logger.Error(e, "Error while cleaning up ExperimentSavingActor");
                }
            }

            internal void tryDeleteExpFile() {
                // Deletion is skipped for the path ":memory:" and for a path with no existing
                // file, and any I/O error is only logged.
                if (!String.Equals(filePath, ":memory:")) {
                    try {
                        if (System.IO.File.Exists(filePath)) {
                            System.IO.File.Delete(filePath);
                        }
                    }
                    catch (Exception e) {
                        logger.Error(e, "Error while deleting experiment file");
                    }
                }
            }
            
            /// <summary>
            /// Builds the startup action: register the snapshot handler, then save experiment info
            /// if needed, then resume an interrupted save or enter the event loop.
            /// </summary>
            internal ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> startingUp(Private.SnapshotState state) {
                var srh = new WAkka.EventSourced.Actions.SnapshotResultHandler(true, true, null);
                // The lambda unpacks the F# tuple into its two parts for srh.Handle and returns
                // its bool. ignoreResult turns the registration into a Unit action so it can be
                // chained.
                var addHandler =
                    CommonActions.ignoreResult(
                        WAkka.EventSourced.Actions.addSnapshotResultHandler<Private.SnapshotState>(
                            FSharpFunc<Tuple<ISnapshotControl, SnapshotResult>, bool>.FromConverter(
                                args => srh.Handle(args.Item1, args.Item2))));
                // bindBase takes the continuation first and the action second, so addHandler runs
                // before the continuation that picks the start action.
                return CommonActions.bindBase(
                    FSharpFunc<Unit, ActionBase<Unit, EsExtra>>.FromConverter(_ => {
                        // For example, when expInfoSavingDone is true the start action is an
                        // immediate Done and control passes straight to the recovery check.
                        var start = state.expInfoSavingDone
                            ? ActionBase<Unit, EsExtra>.NewDone(null)
                            : startWithExpInfo(state);
                        // This continuation runs only once start has completed.
                        return CommonActions.bindBase(
                            FSharpFunc<Unit, ActionBase<Unit, EsExtra>>.FromConverter(_1 => {
                                var inProgress = state.savingInProgress;
                                // savingInProgress is an F# option, and null is None, meaning no
                                // save was interrupted.
                                if (inProgress != null) {
                                    if (inProgress.Value is Private.SavingInProgressState.ImageSavingInProgress img) {
                                        return recoverSavingImage(state, img.item1, img._id, img.item3);
                                    }
                                    // Any state that is not an image save is cast as a measurement
                                    // save. A third case would make this cast throw
                                    // InvalidCastException.
                                    var meas = (Private.SavingInProgressState.MeasurementInProgress)inProgress.Value;
                                    return recoverSavingMeasurement(state, meas._id, meas.item2);
                                }
                                return evtLoop(state);
                            }),
                            start);
                    }),
                    addHandler);
            }
            
            /// <summary>
            /// Builds the experiment info from the instrument info, user parameters and current
            /// actor time, and starts saving it in the background.
            /// </summary>
            internal ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> startWithExpInfo(Private.SnapshotState state) {
                return CommonActions.bindBase(
                    FSharpFunc<IActorRef<Private.DatabaseStatus>, ActionBase<Unit, EsExtra>>.FromConverter(self =>
                        CommonActions.bindBase(
                            FSharpFunc<IActorContext, ActionBase<Unit, EsExtra>>.FromConverter(ei => {
                                var instrument = Protobuffers.Instrument.D2P.makeInstrumentFromInfo(instInfo);
                                var expInfo = Protobuffers.Experiment.D2P.makeExperimentInfo(
                                    new Protobuffers.Experiment.D2P.MakeExperimentInfoProps(userParameters, 
                                        instrument,
                                        instInfo.instrumentType, "", "",
                                        FSharpOption<DateTime>.Some(DynamoCore.Common.Utilities.getActorTime(ei)),
                                        4));
                     
                                // The task is not awaited, so the actor keeps handling messages
                                // while the update runs. Its result arrives later as a message to
                                // the actor itself.
                                var expInfoTask = 
                                    Task.Run(async () => {
                                        var newExpInfo =
                                            await db.ExperimentInfos.UpdateExperimentInfo(expInfo, cts.Token);
                            
                                        // The done message is sent only after the update returns
                                        // without throwing. It carries no sender.
                                        self.Tell(Private.DatabaseStatus.SavingExperimentInfoDone, Akka.Actor.ActorRefs.NoSender);
                                    });
                                // The event loop starts at once and does not wait for the update.
                                return evtLoop(state);
                            }),
                            CommonActions.unsafeGetActorCtx<EsExtra>())),
                    CommonActions.getActor<Private.DatabaseStatus, EsExtra>());
            }

            
            /// <summary>
            /// Obtains the actor's own reference so that resumeSavingMeasurement can report
            /// database status back to it.
            /// </summary>
            internal ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> recoverSavingMeasurement(
                Private.SnapshotState state, 
                MeasurementOid measId,
                MeasurementData measData) {
                return CommonActions.bindBase(
                    // The stored id is reused, so replaying the save overwrites the earlier row
                    // instead of adding a duplicate.
                    FSharpFunc<IActorRef<Private.DatabaseStatus>, ActionBase<Unit, EsExtra>>.FromConverter(self =>
                        resumeSavingMeasurement(state, measId, measData, self)),
                    CommonActions.getActor<Private.DatabaseStatus, EsExtra>());
            }

            /// <summary>
            /// Same as recoverSavingMeasurement, but it resumes an image save along with its
            /// measurement data and image bytes.
            /// </summary>
            internal ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> recoverSavingImage(
                Private.SnapshotState state,
                MeasurementData data,
                ImagesOid imageId,
                byte[] image) {
                return CommonActions.bindBase(
                    // As with measurements, the stored image id is reused so that replaying
                    // the save overwrites the earlier row.
                    FSharpFunc<IActorRef<Private.DatabaseStatus>, ActionBase<Unit, EsExtra>>.FromConverter(self =>
                        resumeSavingImage(state, data, imageId, image, self)),
                    CommonActions.getActor<Private.DatabaseStatus, EsExtra>());
            }


            /// <summary>
            /// Accepts any message and hands it, with the current state, to handleOther, in the
            /// simple, non-persistent action context.
            /// </summary>
            internal ActionBase<Private.Evt, SimpleExtra> handleSimple(Private.SnapshotState state) =>
                CommonActions.bindBase(
                    FSharpFunc<object, ActionBase<Private.Evt, SimpleExtra>>.FromConverter(
                        msg => handleOther(state, msg)),
                    WAkka.Simple.Actions.Receive.Any());
            
            /// <summary>
            /// Fetches the self reference in the simple context so that startSavingImage can post
            /// status messages. rest carries the measurements still waiting after this one.
            /// </summary>
            internal ActionBase<Private.Evt, SimpleExtra> saveImage(Private.SnapshotState state, MeasurementData meas,
                FSharpList<MeasurementData> rest,
                byte[] image) {
                return CommonActions.bindBase(
                    FSharpFunc<IActorRef<Private.DatabaseStatus>, ActionBase<Private.Evt, SimpleExtra>>.FromConverter(self =>
                        startSavingImage(state, meas, rest, image, self)),
                    CommonActions.getActor<Private.DatabaseStatus, SimpleExtra>());
            }
            
            /// <summary>
            /// Like saveImage, it fetches the self reference in the simple context and passes it to
            /// startSavingMeasurement.
            /// </summary>
            internal ActionBase<Private.Evt, SimpleExtra> saveMeasurement(Private.SnapshotState state, 
                Private.RequestSavingMeasurementData data) {
                return CommonActions.bindBase(
                    FSharpFunc<IActorRef<Private.DatabaseStatus>, ActionBase<Private.Evt, SimpleExtra>>.FromConverter(self =>
                        startSavingMeasurement(state, data, self)),
                    CommonActions.getActor<Private.DatabaseStatus, SimpleExtra>());
            }
            
            /// <summary>
            /// Obtains a reference typed for internal messages, runs handleAny with it, and
            /// discards the result so the loop fits the Unit action type.
            /// </summary>
            internal ActionBase<Unit, EventSourcedExtra<SnapshotExtra<Private.SnapshotState>>> evtLoop(Private.SnapshotState state) =>
                CommonActions.bindBase(
                    FSharpFunc<IActorRef<Private.InternalMsg>, ActionBase<Unit, EsExtra>>.FromConverter(
                        selfInternal => CommonActions.ignoreResult(handleAny(selfInternal, state))),
                    CommonActions.getActor<Private.InternalMsg, EsExtra>());
        }
       
        

        /// <summary>
        /// Returns Ok with a new implementation, or Error with a message if opening the database or
        /// building the actor throws.
        /// </summary>
        internal static FSharpResult<ActorImpl, string> tryMakeExperimentSavingActor(ExperimentSavingActorProps ps) {
            try {
                logger.Info($"Creating ExperimentSavingActor with file path {ps.expFilePath}");
                // The database factory receives the raw experiment file path, which may also be
                // ":memory:".
                IDynamoDatabase.IDatabase db = ps.createDatabase.Invoke(ps.expFilePath);
                return FSharpResult<ActorImpl, string>.NewOk(
                    new ActorImpl(db, ps.userParameters, ps.instInfo, ps.expFilePath, ps.recv, ps.stopPubSub));
            }
            catch (Exception err) {
                // Only the exception message is kept, and the stack trace is dropped.
                return FSharpResult<ActorImpl, string>.NewError($"Error while creating database: {err.Message}");
            }
        }
    }
}
