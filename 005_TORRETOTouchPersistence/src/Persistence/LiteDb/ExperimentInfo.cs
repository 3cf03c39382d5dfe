/*
 * Keeps an experiment-info protobuf message in a LiteDB collection as raw bytes and exposes it
 * through async, result-returning operations. DatabaseExperimentInfo opens the "experimentInfos"
 * collection and builds a generic binary CRUD helper over it. That helper gets an
 * ExperimentInfoCrudItem, which tells it how to read, replace and create ids and how to turn the
 * message into bytes and back. Each interface operation passes LiteDbCrud.handleError two
 * functions: one that does the work, and one that turns an exception into that operation's error
 * value.
 */
using System;
using LiteDB;
using Microsoft.FSharp.Core;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;

using ExperimentInfoId = TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.ExperimentInfo.ExperimentInfoIdTag>;

namespace TORRETO.TouchPersistence.Persistence.LiteDb
{
  public static class ExperimentInfo
  {
    /// <summary>
    /// The factory ignores its argument and returns a record with the empty ObjectId and a
    /// zero-length byte array.
    /// </summary>
    internal static void registerDefaults(FSharpTypes.Mapper mapper)
    {
      mapper.RegisterDefaults<
          IDatabaseCrud.RawBinaryData<ExperimentInfoId>>(FuncConvert.FromFunc<IDatabaseCrud.RawBinaryData<ExperimentInfoId>, IDatabaseCrud.RawBinaryData<ExperimentInfoId>>(_ => new IDatabaseCrud.RawBinaryData<ExperimentInfoId>(new ExperimentInfoId(LiteDB.ObjectId.Empty), new byte[0])));
    }
    public class DatabaseExperimentInfo : TORRETO.TouchPersistence.Persistence.ExperimentInfo.IDatabaseExperimentInfo
    {
      /// <summary>
      /// Holds the stored records as id plus bytes. The same collection is handed to crud, so both
      /// refer to one store.
      /// </summary>
      internal ILiteCollection<IDatabaseCrud.RawBinaryData<ExperimentInfoId>> experimentInfos;
      internal LiteDbCrud.ICrudWithBinaryStorage<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, ExperimentInfoId> crudItem;
      /// <summary>
      /// All three interface operations go through this helper.
      /// </summary>
      internal LiteDbCrud.LiteDbWithBinaryCrud<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, ExperimentInfoId> crud;

      /// <summary>
      /// The order matters: the collection and crudItem are both passed to the helper's
      /// constructor, so they must exist before it is built.
      /// </summary>
      public DatabaseExperimentInfo(LiteDatabase db)
      {
        experimentInfos = db.GetCollection<IDatabaseCrud.RawBinaryData<ExperimentInfoId>>("experimentInfos");
        crudItem = new ExperimentInfoCrudItem();
        crud = new LiteDbCrud.LiteDbWithBinaryCrud<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, ExperimentInfoId>(experimentInfos, crudItem);
      }

      IDatabaseCrud.IDatabaseWithBinaryCrud<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, ExperimentInfoId> TORRETO.TouchPersistence.Persistence.ExperimentInfo.IDatabaseExperimentInfo.Crud
      {
        get
        {
          return crud;
        }
      }

      /// <summary>
      /// Returns the stored bytes without parsing them. The lambda contains no await, so
      /// GetBinaryFunc runs to completion synchronously whenever handleError invokes it.
      /// </summary>
      Task<FSharpResult<FSharpOption<byte[]>, Exception>> TORRETO.TouchPersistence.Persistence.ExperimentInfo.IDatabaseExperimentInfo.GetExperimentInfoBinary(CancellationToken _cancel)
      {
        return LiteDbCrud.handleError(
          FuncConvert.FromFunc<Exception, FSharpResult<FSharpOption<byte[]>, Exception>>(error => FSharpResult<FSharpOption<byte[]>, Exception>.NewError(error)),
          FuncConvert.FromFunc<Unit, Task<FSharpResult<FSharpOption<byte[]>, Exception>>>(async _ =>
        {
          FSharpOption<byte[]> ret = crud.GetBinaryFunc();
          return FSharpResult<FSharpOption<byte[]>, Exception>.NewOk(ret);
        }));

      }

      /// <summary>
      /// Same pattern as the binary read, but GetFunc yields the parsed message. An empty option is
      /// still wrapped in Ok, so a missing record is not reported as an error.
      /// </summary>
      Task<FSharpResult<FSharpOption<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo>, Exception>> TORRETO.TouchPersistence.Persistence.ExperimentInfo.IDatabaseExperimentInfo.GetExperimentInfo(CancellationToken _cancel)
      {
        return LiteDbCrud.handleError(
          FuncConvert.FromFunc<Exception, FSharpResult<FSharpOption<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo>, Exception>>(error => FSharpResult<FSharpOption<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo>, Exception>.NewError(error)),
          FuncConvert.FromFunc<Unit, Task<FSharpResult<FSharpOption<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo>, Exception>>>(async _ =>
          {
            var ret = crud.GetFunc();
            return FSharpResult<FSharpOption<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo>, Exception>.NewOk(ret);
          }));
      }

      /// <summary>
      /// Exceptions are mapped to the UnknownError case of the update result rather than to an
      /// FSharpResult.
      /// </summary>
      Task<IDatabaseCrud.UpdateOrNewWithBinaryResult<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, ExperimentInfoId>> TORRETO.TouchPersistence.Persistence.ExperimentInfo.IDatabaseExperimentInfo.UpdateExperimentInfo(TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo experimentInfo, CancellationToken cancel)
      {
        return LiteDbCrud.handleError(
            FuncConvert.FromFunc<Exception, IDatabaseCrud.UpdateOrNewWithBinaryResult<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, ExperimentInfoId>>(error => IDatabaseCrud.UpdateOrNewWithBinaryResult<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, ExperimentInfoId>.NewUnknownError(error)),
          FuncConvert.FromFunc<Unit, Task<IDatabaseCrud.UpdateOrNewWithBinaryResult<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, ExperimentInfoId>>>(async _ =>
        {
          // UpdateOrNew runs on a separate task. The token only prevents the start: if it is
          // signaled before the task begins, the awaited task throws a cancellation exception, and
          // once the update is running it is not interrupted.
          return await Task.Factory.StartNew(() => crud.UpdateOrNew(experimentInfo), cancel);
        }));
      }
    }

    /// <summary>
    /// Adapter that the generic helper calls. Ids wrap LiteDB ObjectIds, and payloads are protobuf
    /// wire bytes.
    /// </summary>
    internal sealed class ExperimentInfoCrudItem : LiteDbCrud.ICrudWithBinaryStorage<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, ExperimentInfoId>
    {
      ExperimentInfoId LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<ExperimentInfoId>, ExperimentInfoId>.GetId(IDatabaseCrud.RawBinaryData<ExperimentInfoId> item)
      {
        return item.id;
      }

      /// <summary>
      /// Builds a new record that keeps the same byte array reference, leaving the input record
      /// unchanged.
      /// </summary>
      IDatabaseCrud.RawBinaryData<ExperimentInfoId> LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<ExperimentInfoId>, ExperimentInfoId>.WithNewId(IDatabaseCrud.RawBinaryData<ExperimentInfoId> item, ExperimentInfoId id)
      {
        return new IDatabaseCrud.RawBinaryData<ExperimentInfoId>(id, item.data);
      }

      ExperimentInfoId LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<ExperimentInfoId>, ExperimentInfoId>.EmptyId
      {
        // This is the same empty id that registerDefaults uses for its default record.
        get { return new ExperimentInfoId(LiteDB.ObjectId.Empty); }
      }

      ExperimentInfoId LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<ExperimentInfoId>, ExperimentInfoId>.GenerateNewId()
      {
        return new ExperimentInfoId(LiteDB.ObjectId.NewObjectId());
      }

      /// <summary>
      /// Unwraps the id so the helper can use it in LiteDB lookups.
      /// </summary>
      BsonValue LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<ExperimentInfoId>, ExperimentInfoId>.IdToBson(ExperimentInfoId id)
      {
        return new BsonValue(id.objId);
      }

      byte[] LiteDbCrud.ICrudWithBinaryStorage<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, ExperimentInfoId>.GetByteArray(TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo data)
      {
        // Protobuf serialization. FromByteArray below reverses it.
        return data.ToByteArray();
      }

      TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo LiteDbCrud.ICrudWithBinaryStorage<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, ExperimentInfoId>.FromByteArray(byte[] bytes)
      {
        // Throws InvalidProtocolBufferException if the bytes are not a valid encoding of this
        // message.
        return TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo.Parser.ParseFrom(bytes);

      }

      /// <summary>
      /// Takes the id from the typed record, which carries the parsed message alongside it.
      /// </summary>
      ExperimentInfoId LiteDbCrud.ICrudWithBinaryStorage<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, ExperimentInfoId>.GetTypedId(IDatabaseCrud.TypedBinaryData<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, ExperimentInfoId> data)
      {
        return data.id;
      }
    }
  }
}
