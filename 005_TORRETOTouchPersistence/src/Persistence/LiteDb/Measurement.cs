/*
 * Stores protobuf Measurement messages in a LiteDB collection as raw binary records keyed by a
 * tagged ObjectId. DatabaseMeasurement opens the collection and creates one LiteDbMeasurement
 * converter. It hands both to a generic binary CRUD wrapper, which it exposes as Crud. Its query
 * methods read the same collection directly and decode each record's bytes with that converter.
 * The handler passed to handleError turns an exception into an Error result. registerDefaults
 * gives the mapper a default record built with an empty ObjectId.
 */
using static TORRETO.TouchPersistence.Persistence.LiteDb.FSharpTypes;
using System;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using TORRETO.Dynamo.ProtocolBuffers.Measurement;
using static TORRETO.TouchPersistence.Persistence.LiteDb.LiteDbCrud;
using LiteDB;
using MeasurementId = TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>;
using IDatabaseMeasurement = TORRETO.TouchPersistence.Persistence.Measurement.IDatabaseMeasurement;

namespace TORRETO.TouchPersistence.Persistence.LiteDb
{
    public static class Measurement
    {

        /// <summary>
        /// Registers with the FSharpTypes mapper a default raw binary record holding an empty LiteDB ObjectId
        /// </summary>
        /// <param name="mapper">The mapper to register the default with</param>
        internal static void registerDefaults(Mapper mapper)
        {
            // The lambda ignores its argument and returns a fresh record with ObjectId.Empty as id
            // and a zero-length byte array as data.
            mapper.RegisterDefaults<IDatabaseCrud.RawBinaryData<MeasurementId>>(FuncConvert.FromFunc<IDatabaseCrud.RawBinaryData<MeasurementId>, IDatabaseCrud.RawBinaryData<MeasurementId>>(id => new IDatabaseCrud.RawBinaryData<MeasurementId>(new MeasurementId(LiteDB.ObjectId.Empty), new byte[] { })));
        }

        [Serializable]
        public class DatabaseMeasurement : IDatabaseMeasurement
        {
            public DatabaseMeasurement(LiteDatabase db)
            {
                // The CRUD wrapper and the query methods below share this one collection instance,
                // so records written through Crud are the ones GetFirst, GetMeasurementCount and
                // FetchOrderedMeasurements read.
                measurements = db.GetCollection<IDatabaseCrud.RawBinaryData<MeasurementId>>("measurements");

                // The converter holds no state. The same instance serves the wrapper and the
                // decoding in the queries, so both use one protobuf encoding and one id scheme.
                crudItem = new LiteDbMeasurement();
                crud = new LiteDbCrud.LiteDbWithBinaryCrud<Dynamo.ProtocolBuffers.Measurement.Measurement, MeasurementId>(measurements, crudItem);
            }

            internal LiteDB.ILiteCollection<IDatabaseCrud.RawBinaryData<MeasurementId>> measurements;

            internal ICrudWithBinaryStorage<Dynamo.ProtocolBuffers.Measurement.Measurement, MeasurementId> crudItem;

            internal LiteDbWithBinaryCrud<Dynamo.ProtocolBuffers.Measurement.Measurement, MeasurementId> crud;

            IDatabaseCrud.IDatabaseWithBinaryCrud<Dynamo.ProtocolBuffers.Measurement.Measurement, MeasurementId> IDatabaseMeasurement.Crud => crud;
            /// <summary>
            /// Success is Ok wrapping an option, so an empty collection is an Ok None result rather
            /// than an Error.
            /// </summary>
            async Task<FSharpResult<FSharpOption<Dynamo.ProtocolBuffers.Measurement.Measurement>, Exception>> IDatabaseMeasurement.GetFirst(System.Threading.CancellationToken _cancel) =>
                await LiteDbCrud.handleError(
                    FuncConvert.FromFunc<Exception, FSharpResult<FSharpOption<Dynamo.ProtocolBuffers.Measurement.Measurement>, Exception>>(
                        e => FSharpResult<FSharpOption<Dynamo.ProtocolBuffers.Measurement.Measurement>, Exception>.NewError(e)),
                    FuncConvert.FromFunc<Unit, Task<FSharpResult<FSharpOption<Dynamo.ProtocolBuffers.Measurement.Measurement>, Exception>>>(
                        async u =>
                        {
                            // FindAll enumerates every document, and FirstOrDefault takes
                            // whichever comes first in LiteDB's enumeration order. It yields null
                            // when the collection holds no records.
                            var x = measurements.FindAll().FirstOrDefault();
                            if (x != null)
                                return FSharpResult<FSharpOption<Dynamo.ProtocolBuffers.Measurement.Measurement>, Exception>.NewOk(FSharpOption<Dynamo.ProtocolBuffers.Measurement.Measurement>.Some(crudItem.FromByteArray(x.data)));
                            else
                                return FSharpResult<FSharpOption<Dynamo.ProtocolBuffers.Measurement.Measurement>, Exception>.NewOk(FSharpOption<Dynamo.ProtocolBuffers.Measurement.Measurement>.None);
                        }));

            /// <summary>
            /// Count covers every document in the collection, with no filter applied.
            /// </summary>
            async Task<FSharpResult<int, Exception>> IDatabaseMeasurement.GetMeasurementCount(System.Threading.CancellationToken _cancel) =>
                await LiteDbCrud.handleError(
                    FuncConvert.FromFunc<Exception, FSharpResult<int, Exception>>(
                        e => FSharpResult<int, Exception>.NewError(e)),
                    FuncConvert.FromFunc<Unit, Task<FSharpResult<int, Exception>>>(
                        async u => FSharpResult<int, Exception>.NewOk(measurements.Count())));

            /// <summary>
            /// All requested ids go into a single Query.In lookup on "_id". The results are keyed
            /// by id in a map, and idList is then walked to rebuild the caller's order. Example:
            /// for idList [b, a, c] with c not stored, the result is [measurement b, measurement
            /// a]. Missing ids are dropped, and an id repeated in idList appears twice in the
            /// result.
            /// </summary>
            async Task<FSharpResult<FSharpList<Dynamo.ProtocolBuffers.Measurement.Measurement>, Exception>> IDatabaseMeasurement.FetchOrderedMeasurements(FSharpList<MeasurementId> idList, System.Threading.CancellationToken _cancel) =>
                await LiteDbCrud.handleError(
                    FuncConvert.FromFunc<Exception, FSharpResult<FSharpList<Dynamo.ProtocolBuffers.Measurement.Measurement>, Exception>>(
                        e => FSharpResult<FSharpList<Dynamo.ProtocolBuffers.Measurement.Measurement>, Exception>.NewError(e)),
                    FuncConvert.FromFunc<Unit, Task<FSharpResult<FSharpList<Dynamo.ProtocolBuffers.Measurement.Measurement>, Exception>>>(
                        async u =>
                        {
                            // Get the LiteDBIds from the Ids
                            var rawItems = from rbd in measurements.Find(Query.In("_id", idList.Select(id => crudItem.IdToBson(id)).ToList()))
                                           select new Tuple<MeasurementId, Dynamo.ProtocolBuffers.Measurement.Measurement>(rbd._id, crudItem.FromByteArray(rbd.data));

                            // The F# map turns each lookup during reordering into a keyed search,
                            // so results need not come back from LiteDB in request order.
                            var typedDataMap = MapModule.OfSeq(rawItems);
                            // Order the measurements by their ids
                            return FSharpResult<FSharpList<Dynamo.ProtocolBuffers.Measurement.Measurement>, Exception>.NewOk(ListModule.Choose(FuncConvert.FromFunc<MeasurementId, FSharpOption<Dynamo.ProtocolBuffers.Measurement.Measurement>>(id => MapModule.TryFind(id, typedDataMap)), idList));
                        }));
        }

        /// <summary>
        /// Maps between the stored record shape (id plus protobuf bytes) and the Measurement
        /// message, and supplies the id operations the CRUD wrapper calls.
        /// </summary>
        [Serializable]
        internal sealed class LiteDbMeasurement : ICrudWithBinaryStorage<Dynamo.ProtocolBuffers.Measurement.Measurement, MeasurementId>
        {
            MeasurementId LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<MeasurementId>, MeasurementId>.GetId(IDatabaseCrud.RawBinaryData<MeasurementId> item) =>
                item._id;

            /// <summary>
            /// Builds a new record with the given id around the same data array and leaves the
            /// input record unchanged.
            /// </summary>
            IDatabaseCrud.RawBinaryData<MeasurementId> LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<MeasurementId>, MeasurementId>.WithNewId(IDatabaseCrud.RawBinaryData<MeasurementId> item, MeasurementId id) =>
                new IDatabaseCrud.RawBinaryData<MeasurementId>(id, item.data);

            /// <summary>
            /// Uses ObjectId.Empty, the same value registerDefaults puts in the default record.
            /// </summary>
            MeasurementId LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<MeasurementId>, MeasurementId>.EmptyId =>
                new MeasurementId(LiteDB.ObjectId.Empty);

            /// <summary>
            /// Each call wraps a newly generated LiteDB ObjectId.
            /// </summary>
            MeasurementId LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<MeasurementId>, MeasurementId>.GenerateNewId() =>
                new MeasurementId(LiteDB.ObjectId.NewObjectId());

            /// <summary>
            /// Wraps the inner objId as a BsonValue so it compares equal to the stored "_id" key in
            /// queries such as Query.In.
            /// </summary>
            BsonValue LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<MeasurementId>, MeasurementId>.IdToBson(MeasurementId id) =>
                new BsonValue(id.objId);

            /// <summary>
            /// Protobuf serialization. FromByteArray below parses these bytes back, so stored data
            /// round-trips through this pair.
            /// </summary>
            byte[] ICrudWithBinaryStorage<Dynamo.ProtocolBuffers.Measurement.Measurement, MeasurementId>.GetByteArray(Dynamo.ProtocolBuffers.Measurement.Measurement data) =>
                data.ToByteArray();

            Dynamo.ProtocolBuffers.Measurement.Measurement ICrudWithBinaryStorage<Dynamo.ProtocolBuffers.Measurement.Measurement, MeasurementId>.FromByteArray(byte[] bytes) =>
                Dynamo.ProtocolBuffers.Measurement.Measurement.Parser.ParseFrom(bytes);

            MeasurementId ICrudWithBinaryStorage<Dynamo.ProtocolBuffers.Measurement.Measurement, MeasurementId>.GetTypedId(IDatabaseCrud.TypedBinaryData<Dynamo.ProtocolBuffers.Measurement.Measurement, MeasurementId> data) =>
                data.id;
        }
    }
}
