using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Microsoft.FSharp.Collections;
using TORRETO.TouchPersistence.Persistence;
using TORRETO.TouchPersistence.Persistence.LiteDb;
using Xunit;
using MeasurementMsg = TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement;
using ExperimentInfoMsg = TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo;
using MeasId = TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>;
using InfoId = TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.ExperimentInfo.ExperimentInfoIdTag>;
using ImageId = TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>;
using ImageData = TORRETO.TouchPersistence.Persistence.IDatabaseCrud.RawBinaryData<TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>>;
using MeasData = TORRETO.TouchPersistence.Persistence.IDatabaseCrud.TypedBinaryData<TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement, TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>>;

namespace TORRETO.Tests.TouchPersistence
{
    /// <summary>A database in a new temporary file, opened the way the program opens it.</summary>
    public sealed class TempDb : IDisposable
    {
        /// <summary>
        /// A new Guid file per instance keeps tests that run in parallel from sharing a database.
        /// </summary>
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".db");
        public IDynamoDatabase.IDatabase Db;
        public TempDb() { Db = Open(); }
        public IDynamoDatabase.IDatabase Open(bool readOnly = false) => new LiteDbDynamoDatabase.Database(new LiteDbDynamoDatabase.Config(Path, readOnly));
        /// <summary>
        /// The database is closed before the file is deleted, because an open LiteDB file cannot be
        /// removed. Db is read here, so a reopened database is the one closed.
        /// </summary>
        public void Dispose() { Db.Dispose(); File.Delete(Path); }
    }

    public class TouchPersistenceTests
    {
        static readonly CancellationToken None = CancellationToken.None;
        /// <summary>
        /// New takes the empty id and returns a freshly assigned one. The two ids differing below
        /// shows a new id for each call.
        /// </summary>
        static readonly MeasId EmptyMeasId = new MeasId(LiteDB.ObjectId.Empty);
        static MeasurementMsg Meas(string timestamp) => new MeasurementMsg { Timestamp = timestamp };

        /// <summary>
        /// The cast throws, and fails the test, if New returns anything other than Success.
        /// </summary>
        static async Task<MeasId> NewMeasurement(IDynamoDatabase.IDatabase db, string timestamp) =>
            ((IDatabaseCrud.NewWithBinaryResult<MeasurementMsg, MeasId>.Success)await db.Measurements.Crud.New(new MeasData(EmptyMeasId, Meas(timestamp)), None)).id;

        [Fact]
        public async Task Measurement_StoreReadQueryDelete_KeptAcrossReopen()
        {
            using var t = new TempDb();
            var id1 = await NewMeasurement(t.Db, "t1");
            var id2 = await NewMeasurement(t.Db, "t2");
            Assert.NotEqual(id1, id2);

            // Reopening shows the records were written to the file, not just held by the open
            // instance.
            t.Db.Dispose();
            t.Db = t.Open();
            var crud = t.Db.Measurements.Crud;
            Assert.Equal("t2", (await crud.Get(id2, None)).ResultValue.Value.data.Timestamp);
            Assert.Equal(2, (await t.Db.Measurements.GetMeasurementCount(None)).ResultValue);
            // The middle id was never stored. The result skips it and follows the list's order, so
            // t2 comes before t1 even though t1 was stored first.
            var ids = ListModule.OfSeq(new[] { id2, new MeasId(LiteDB.ObjectId.NewObjectId()), id1 });
            var ordered = (await t.Db.Measurements.FetchOrderedMeasurements(ids, None)).ResultValue;
            Assert.Equal(new[] { "t2", "t1" }, ordered.Select(m => m.Timestamp));

            Assert.True((await crud.Delete(id1, None)).IsSuccess);
            Assert.Null((await crud.Get(id1, None)).ResultValue);
            Assert.Equal("t2", (await t.Db.Measurements.GetFirst(None)).ResultValue.Value.Timestamp);
        }

        [Fact]
        public async Task ExperimentInfo_IsOneRecord_StoredReadAndDeleted()
        {
            using var t = new TempDb();
            var infos = t.Db.ExperimentInfos;
            Assert.Null((await infos.GetExperimentInfo(None)).ResultValue);

            var first = await infos.UpdateExperimentInfo(new ExperimentInfoMsg { Version = 1, DynamoVersion = "a" }, None);
            var second = await infos.UpdateExperimentInfo(new ExperimentInfoMsg { Version = 2, DynamoVersion = "b" }, None);
            // There is only one record: the second update replaces the first rather than adding a
            // new one.
            Assert.True(((IDatabaseCrud.UpdateOrNewWithBinaryResult<ExperimentInfoMsg, InfoId>.Success)first).wasNew);
            Assert.False(((IDatabaseCrud.UpdateOrNewWithBinaryResult<ExperimentInfoMsg, InfoId>.Success)second).wasNew);

            var info = (await infos.GetExperimentInfo(None)).ResultValue.Value;
            Assert.Equal("b", info.DynamoVersion);
            // The binary form equals the protobuf serialization of the parsed record.
            Assert.Equal(info.ToByteArray(), (await infos.GetExperimentInfoBinary(None)).ResultValue.Value);

            var stored = Assert.Single((await infos.Crud.GetAll(None)).ResultValue);
            Assert.True((await infos.Crud.Delete(stored.id, None)).IsSuccess);
            Assert.Null((await infos.GetExperimentInfoBinary(None)).ResultValue);
        }

        [Fact]
        public async Task Image_StoreReadFetchInOrderAndDelete()
        {
            using var t = new TempDb();
            var crud = t.Db.Images.Crud;
            var empty = new ImageId(LiteDB.ObjectId.Empty);
            var a = ((IDatabaseCrud.NewResult<ImageData, ImageId>.Success)await crud.New(new ImageData(empty, new byte[] { 1, 2 }), None)).id;
            var b = ((IDatabaseCrud.NewResult<ImageData, ImageId>.Success)await crud.New(new ImageData(empty, new byte[] { 3 }), None)).id;

            // An id turned into a string and parsed back finds the same record.
            var parsed = ImageId.TryParse(b.ToString()).Value;
            Assert.Equal(new byte[] { 3 }, (await crud.Get(parsed, None)).ResultValue.Value.data);
            // Repeated ids are not merged: asking for b, a, b returns three images in that order.
            var fetched = (await t.Db.Images.FetchOrderedImages(ListModule.OfSeq(new[] { b, a, b }), None)).ResultValue;
            Assert.Equal(new[] { b, a, b }, fetched.Select(i => i.id));

            Assert.True((await crud.Delete(a, None)).IsSuccess);
            var missing = await t.Db.Images.FetchOrderedImages(ListModule.OfSeq(new[] { a, b }), None);
            // Unlike measurements, a missing image fails the whole fetch instead of being skipped.
            Assert.Equal("Missing images.", missing.ErrorValue.Message);
            Assert.Null(ImageId.TryParse("not an id"));
        }

        [Fact]
        public async Task Crud_ReportsExistingUnknownAndEmptyIds()
        {
            using var t = new TempDb();
            var crud = t.Db.Measurements.Crud;
            var id = await NewMeasurement(t.Db, "t1");
            var unknown = new MeasId(LiteDB.ObjectId.NewObjectId());

            // New with an id that is already stored reports ExistingId and leaves the stored
            // record unchanged.
            Assert.True((await crud.New(new MeasData(id, Meas("t9")), None)).IsExistingId);
            Assert.Equal("t1", (await crud.Get(id, None)).ResultValue.Value.data.Timestamp);
            Assert.True((await crud.Update(new MeasData(unknown, Meas("x")), None)).IsUnknownId);
            Assert.True((await crud.UpdateOrNew(new MeasData(EmptyMeasId, Meas("x")), None)).IsEmptyId);
            var batch = new[] { new MeasData(unknown, Meas("x")), new MeasData(EmptyMeasId, Meas("y")) };
            // One empty id fails the whole batch. The count of 1 shows that the unknown-id entry
            // was not written either.
            Assert.True((await crud.UpdateOrNewMultiples(batch, None)).IsEmptyId);
            Assert.Equal(1, (await t.Db.Measurements.GetMeasurementCount(None)).ResultValue);
            Assert.True((await crud.Delete(unknown, None)).IsUnknownId);
            Assert.True((await t.Db.Images.Crud.Delete(new ImageId(LiteDB.ObjectId.NewObjectId()), None)).IsUnknownId);
        }

        [Fact]
        public async Task Crud_TurnsUnreadableDataAndReadOnlyWritesIntoErrors()
        {
            using var t = new TempDb();
            var bad = new MeasId(LiteDB.ObjectId.NewObjectId());
            // These bytes bypass the typed layer and are not a valid Measurement message.
            t.Db.Client.GetCollection<IDatabaseCrud.RawBinaryData<MeasId>>("measurements")
                .Insert(new IDatabaseCrud.RawBinaryData<MeasId>(bad, new byte[] { 0xFF, 0xFF, 0xFF }));
            Assert.True((await t.Db.Measurements.Crud.Get(bad, None)).IsError);
            Assert.True((await t.Db.Measurements.FetchOrderedMeasurements(ListModule.OfSeq(new[] { bad }), None)).IsError);
            // The binary read does not parse the data, so it still succeeds where Get and the
            // fetch fail.
            Assert.True((await t.Db.Measurements.Crud.GetAsBinary(bad, None)).IsOk);

            t.Db.Dispose();
            // In read-only mode, a write comes back as UnknownError instead of throwing.
            t.Db = t.Open(readOnly: true);
            Assert.True((await t.Db.ExperimentInfos.UpdateExperimentInfo(new ExperimentInfoMsg(), None)).IsUnknownError);
        }
    }
}
