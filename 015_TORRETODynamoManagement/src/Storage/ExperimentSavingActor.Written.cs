// Members of the experiment saving actor that its callers use but no file of the repo holds,
// written from the callers (see README): the constructors of the closures, the actor's
// constructor and start action, the step that picks the next queued measurement, the database
// writes run off the actor thread, and the ordering helpers of SnapshotState.
using System;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.TouchPersistence.Persistence;
using WAkka.Common;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static WAkka.EventSourced;
using static WAkka.Simple;
using ImageId = TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>;
using MeasurementId = TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>;
using ImageBinaryData = TORRETO.TouchPersistence.Persistence.IDatabaseCrud.RawBinaryData<TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>>;
using MeasurementBinaryData = TORRETO.TouchPersistence.Persistence.IDatabaseCrud.TypedBinaryData<TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement, TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>>;
using EsExtra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.SnapshotExtra<TORRETO.Dynamo.Management.Storage.ExperimentSavingActor.Private.SnapshotState>>;

namespace TORRETO.Dynamo.Management.Storage
{
    public static partial class ExperimentSavingActor
    {
        internal partial class ActorImpl
        {
            internal ActorImpl(IDynamoDatabase.IDatabase db, TORRETO.DynamoCore.Common.UserParameters.MeasurementUserParameters userParameters, TORRETO.DynamoCore.Instrument.Info.Types.InstrumentInfo instInfo, string filePath, IActorRef<ExperimentSavingActorResponseMsg> recv, FSharpFunc<Unit, Unit> stopPubSub)
            {
                this.db = db;
                this.userParameters = userParameters;
                this.instInfo = instInfo;
                this.filePath = filePath;
                this.recv = recv;
                this.stopPubSub = stopPubSub;
                // One token source for every database write below, so cancelling it reaches all
                // writes in flight.
                this.cts = new System.Threading.CancellationTokenSource();
            }

            /// <summary>
            /// The action the actor runs: from the restored snapshot, or from an empty state when
            /// there is none yet.
            /// </summary>
            internal ActionBase<Unit, EsExtra> InitialAction(FSharpOption<Private.SnapshotState> snapshot) =>
                startingUp(snapshot != null
                    ? snapshot.Value
                    : new Private.SnapshotState(false, null, FSharpList<MeasurementData>.Empty, false, 0, 0));

            /// <summary>
            /// Every message, whatever its kind, goes through the same persisting step with the
            /// current state.
            /// </summary>
            internal ActionBase<Unit, EsExtra> handleAny(IActorRef<Private.InternalMsg> self, Private.SnapshotState state) =>
                new PersistEvt(this, state).Invoke(self);

            /// <summary>
            /// Starts saving the first queued measurement (its image first, when it has one) once
            /// the experiment information is written and nothing else is being saved. With an empty
            /// queue after AllDone the actor is done; otherwise it waits for the next message.
            /// </summary>
            internal ActionBase<Private.Evt, SimpleExtra> saveMeasIfAvailable(Private.SnapshotState state)
            {
                // Only one save runs at a time, and none starts before the experiment information
                // is written. Any other state just waits for the next message.
                if (!state.expInfoSavingDone || state.savingInProgress != null)
                {
                    return handleSimple(state);
                }
                if (state.queuedMeasurements.IsEmpty)
                {
                    // The actor finishes only when the queue is empty and AllDone has arrived. An
                    // empty queue without AllDone keeps it waiting.
                    return state.allDoneReceived ? WAkka.Simple.actor.Return<Private.Evt, SimpleExtra>(Private.Evt.DoneWithEverything) : handleSimple(state);
                }
                // The head is handed to the save and the rest of the queue travels with the
                // request. The state passed in is not changed here.
                MeasurementData meas = state.queuedMeasurements.Head;
                FSharpList<MeasurementData> rest = state.queuedMeasurements.Tail;
                // The actor's own reference, typed for DatabaseStatus, is what the writes running
                // off the actor thread report back to.
                return bindBase(
                    FSharpFunc<IActorRef<Private.DatabaseStatus>, ActionBase<Private.Evt, SimpleExtra>>.FromConverter(self =>
                        meas.image != null
                            ? startSavingImage(state, meas, rest, meas.image.Value, self)
                            : startSavingMeasurement(state, new Private.RequestSavingMeasurementData(meas, rest, null), self)),
                    getActor<Private.DatabaseStatus, SimpleExtra>());
            }

            /// <summary>
            /// Runs a database write and tells self its outcome: the success message, or SavingError
            /// with the failure.
            /// </summary>
            private async Task reportWrite(IActorRef<Private.DatabaseStatus> self, Func<Task<Exception>> write, Private.DatabaseStatus done)
            {
                Exception error;
                try
                {
                    // A null from write means success. A returned exception and a thrown one are
                    // reported the same way.
                    error = await write();
                }
                catch (Exception e)
                {
                    error = e;
                }
                // Exactly one status message is sent per write, success or failure, so the actor
                // always hears back. There is no sender to pass, because this runs outside the
                // actor's message handling.
                self.Tell(error == null ? done : Private.DatabaseStatus.NewSavingError(error), Akka.Actor.ActorRefs.NoSender);
            }

            /// <summary>
            /// UnknownError gives its own exception and EmptyId gives a new one. Every other result
            /// counts as success and yields null.
            /// </summary>
            private static Exception failure<T, Id>(IDatabaseCrud.UpdateOrNewWithBinaryResult<T, Id> result) =>
                result is IDatabaseCrud.UpdateOrNewWithBinaryResult<T, Id>.UnknownError error ? error.Item
                : result.IsEmptyId ? new Exception("The record has no id") : null;

            /// <summary>
            /// Same mapping as the overload above, for results that carry no binary data.
            /// </summary>
            private static Exception failure<T, Id>(IDatabaseCrud.UpdateOrNewResult<T, Id> result) =>
                result is IDatabaseCrud.UpdateOrNewResult<T, Id>.UnknownError error ? error.Item
                : result.IsEmptyId ? new Exception("The record has no id") : null;

            /// <summary>
            /// Writes again a measurement whose save was under way when the actor stopped, under the
            /// id it was given then.
            /// </summary>
            private Task saveMeasurementTask(MeasurementId measId, MeasurementData measData, IActorRef<Private.DatabaseStatus> self) =>
                reportWrite(self, async () => failure(await db.Measurements.Crud.UpdateOrNew(
                        new MeasurementBinaryData(measId, Protobuffers.Measurement.D2P.makeMeasurement(instInfo.constants.firmwareVersions, measData.measurement)), cts.Token)),
                    Private.DatabaseStatus.NewSavingMeasurementDone(measId));

            /// <summary>
            /// UpdateOrNew, so an image already stored under imageId is replaced rather than
            /// rejected.
            /// </summary>
            private Task updateImageTask(MeasurementData data, ImageId imageId, byte[] image, IActorRef<Private.DatabaseStatus> self) =>
                reportWrite(self, async () => failure(await db.Images.Crud.UpdateOrNew(new ImageBinaryData(imageId, image), cts.Token)),
                    Private.DatabaseStatus.NewSavingImageDone(imageId, data));

            private Task saveMeasurementDataTask(IActorRef<Private.DatabaseStatus> self, MeasurementBinaryData measData) =>
                reportWrite(self, async () =>
                    {
                        // New rather than UpdateOrNew, so a measurement that already exists under
                        // this id is reported as a failure and never overwritten. A rewrite after
                        // a stop goes through saveMeasurementTask instead.
                        var result = await db.Measurements.Crud.New(measData, cts.Token);
                        return result is IDatabaseCrud.NewWithBinaryResult<TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement, MeasurementId>.UnknownError error ? error.Item
                            : result is IDatabaseCrud.NewWithBinaryResult<TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement, MeasurementId>.ExistingId ? new Exception($"Measurement {measData.id} exists already") : null;
                    },
                    Private.DatabaseStatus.NewSavingMeasurementDone(measData.id));

            /// <summary>
            /// The done message carries the measurement, so the save that waited on this image can
            /// go on from the reply alone.
            /// </summary>
            private Task saveImageTask(MeasurementData meas, IActorRef<Private.DatabaseStatus> self, ImageBinaryData imageData) =>
                reportWrite(self, async () =>
                    {
                        // An image id that already exists is a failure here, as with measurements.
                        // updateImageTask is the path that may overwrite.
                        var result = await db.Images.Crud.New(imageData, cts.Token);
                        return result is IDatabaseCrud.NewResult<ImageBinaryData, ImageId>.UnknownError error ? error.Item
                            : result is IDatabaseCrud.NewResult<ImageBinaryData, ImageId>.ExistingId ? new Exception($"Image {imageData.id} exists already") : null;
                    },
                    Private.DatabaseStatus.NewSavingImageDone(imageData.id, meas));
        }

        internal static partial class Private
        {
            /// <summary>
            /// Orders two snapshots by the fields after savingInProgress: the queue, the AllDone
            /// flag and the two counts.
            /// </summary>
            internal static int qn(SnapshotState @this, SnapshotState obj, Unit unitVar) =>
                qo(LanguagePrimitives.GenericComparer, @this, obj, 0, unitVar);

            internal static int qo(System.Collections.IComparer comp, SnapshotState @this, SnapshotState obj, int n, Unit unitVar)
            {
                // A positive n is returned as it stands and no fields are compared. Otherwise the
                // comparison starts from the fields.
                if (n > 0)
                {
                    return n;
                }
                // qr is compared with the comparer passed in. qn passes the generic structural
                // comparer.
                int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.qr, obj.qr);
                if (result != 0) return result;
                // false orders before true, giving -1, 0 or 1.
                result = (@this.qs ? 1 : 0) - (obj.qs ? 1 : 0);
                if (result != 0) return result;
                // qt decides only when everything before it is equal, and qu only when qt is equal
                // too.
                result = @this.qt.CompareTo(obj.qt);
                if (result != 0) return result;
                return @this.qu.CompareTo(obj.qu);
            }
        }

        internal sealed partial class SendAfterStartSnapshot
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ActorImpl @this;

            public IActorRef<Private.InternalMsg> self;

            public Private.SnapshotState newState;

            internal SendAfterStartSnapshot(ActorImpl @this, IActorRef<Private.InternalMsg> self, Private.SnapshotState newState)
            {
                this.@this = @this;
                this.self = self;
                this.newState = newState;
            }
        }

        [Serializable]
        internal sealed class ContinueAfterStart : FSharpFunc<Unit, ActionBase<Unit, EsExtra>>
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ActorImpl @this;

            public Private.SnapshotState newState;

            internal ContinueAfterStart(ActorImpl @this, Private.SnapshotState newState)
            {
                this.@this = @this;
                this.newState = newState;
            }

            public override ActionBase<Unit, EsExtra> Invoke(Unit unitVar)
            {
                // Invoking the closure resumes the event loop from the state captured when it was
                // built. The unit argument is ignored.
                return this.@this.evtLoop(newState);
            }
        }

        internal sealed partial class ContinueAfterNewMeasurement
        {
            internal ContinueAfterNewMeasurement(ActorImpl @this, Private.SnapshotState newState) { this.@this = @this; this.newState = newState; }
        }

        internal sealed partial class ContinueAfterStartedSaving
        {
            internal ContinueAfterStartedSaving(ActorImpl @this, Private.SnapshotState newState) { this.@this = @this; this.newState = newState; }
        }

        internal sealed partial class ContinueAfterImageSaved
        {
            internal ContinueAfterImageSaved(ActorImpl @this, Private.SnapshotState state) { this.@this = @this; this.state = state; }
        }

        internal sealed partial class ContinueAfterMeasurementSaved
        {
            internal ContinueAfterMeasurementSaved(ActorImpl @this, Private.SnapshotState newState) { this.@this = @this; this.newState = newState; }
        }

        internal sealed partial class SendAfterMeasurementSavedSnapshot
        {
            internal SendAfterMeasurementSavedSnapshot(ActorImpl @this, IActorRef<Private.InternalMsg> self, Private.SnapshotState newState) { this.@this = @this; this.self = self; this.newState = newState; }
        }

        internal sealed partial class StopAfterError
        {
            internal StopAfterError(ActorImpl @this) { this.@this = @this; }
        }

        internal sealed partial class StopAfterDone
        {
            internal StopAfterDone(ActorImpl @this) { this.@this = @this; }
        }

        internal sealed partial class StopAfterCancel
        {
            internal StopAfterCancel(ActorImpl @this) { this.@this = @this; }
        }

        internal sealed partial class HandleEvt
        {
            internal HandleEvt(ActorImpl @this, Private.SnapshotState state, IActorRef<Private.InternalMsg> self) { this.@this = @this; this.state = state; this.self = self; }
        }

        internal sealed partial class PersistEvt
        {
            internal PersistEvt(ActorImpl @this, Private.SnapshotState state) { this.@this = @this; this.state = state; }
        }
    }
}
