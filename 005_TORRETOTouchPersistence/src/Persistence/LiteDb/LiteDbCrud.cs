/*
 * Puts LiteDB collections behind the IDatabaseCrud item and binary interfaces, and reports each
 * outcome as an F# result or union case. LiteDbItemCrud stores items directly as documents.
 * LiteDbWithBinaryCrud stores each item as a RawBinaryData record whose bytes come from an
 * ICrudWithBinaryStorage. Both adapters take the empty id, new ids, id extraction and the
 * BsonValue used as the _id key from their ICrud object. The interface methods and GetItems run
 * their LiteDB work through handleError, so an exception becomes the error case of that method's
 * own result. The work runs synchronously and is handed back as an already completed Task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LiteDB;
using Microsoft.FSharp.Core;

namespace TORRETO.TouchPersistence.Persistence.LiteDb;

public static class LiteDbCrud
{
    /// <summary>
    /// Runs f and returns its value, or errWrap applied to any exception. The await sits inside the
    /// try, so an exception thrown while f builds its task and a faulted task both end in the
    /// catch. For example, a LiteDB error inside FindAll becomes FSharpResult.NewError(ex) instead
    /// of propagating.
    /// </summary>
    internal static async Task<A> handleError<A>(FSharpFunc<Exception, A> errWrap, FSharpFunc<Unit, Task<A>> f)
    {
        try
        {
            // F# represents the unit value as null, so null is the argument that f expects.
            return await f.Invoke(null);
        }
        catch (Exception e)
        {
            return errWrap.Invoke(e);
        }
    }

    /// <summary>
    /// Item adapter: each item is a LiteDB document, and crudItem decides what counts as an empty
    /// id, how new ids are made and how an id maps to the _id key.
    /// </summary>
    [Serializable]
    public class LiteDbItemCrud<Type, Id> : IDatabaseCrud.IDatabaseItemCrud<Type, Id>
    {
        /// <summary>
        /// The collection that every method of this adapter reads and writes.
        /// </summary>
        internal ILiteCollection<Type> items;
        /// <summary>
        /// Supplies the id rules: the empty id, new ids, GetId, WithNewId and the Bson conversion.
        /// </summary>
        internal ICrud<Type, Id> crudItem;

        public LiteDbItemCrud(ILiteCollection<Type> items, ICrud<Type, Id> crudItem)
        {
            this.items = items;
            this.crudItem = crudItem;
        }

        Task<FSharpResult<List<Type>, Exception>> IDatabaseCrud.IDatabaseItemCrud<Type, Id>.
            GetAll(CancellationToken _cancel)
        {
            // ToList runs inside the wrapped function, so errors raised while the query is
            // enumerated are also turned into Error.
            return LiteDbCrud.handleError(FSharpFunc<Exception, FSharpResult<List<Type>, Exception>>.FromConverter(
                ex
                    => FSharpResult<List<Type>, Exception>.NewError(ex)),
                FSharpFunc<Unit, Task<FSharpResult<List<Type>, Exception>>>.FromConverter(
                    _ => Task.FromResult(
                        FSharpResult<List<Type>, Exception>.NewOk(items.FindAll().ToList()))));
        }

        Task<FSharpResult<FSharpOption<Type>, Exception>> IDatabaseCrud.IDatabaseItemCrud<Type, Id>.
            Get(Id id, CancellationToken _cancel)
        {
            // The id is converted with IdToBson before the lookup, so it matches the _id key that
            // LiteDB stores. The option comes from Extensions.fy and is returned as Ok.
            return LiteDbCrud.handleError(FSharpFunc<Exception, FSharpResult<FSharpOption<Type>, Exception>>.FromConverter(
                ex
                    => FSharpResult<FSharpOption<Type>, Exception>.NewError(ex)),
                FSharpFunc<Unit, Task<FSharpResult<FSharpOption<Type>, Exception>>>.FromConverter(
                    _ => Task.FromResult(
                        FSharpResult<FSharpOption<Type>, Exception>.NewOk(
                            Extensions.fy<Type>(items, crudItem.IdToBson(id))))));
        }

        /// <summary>
        /// An item with the empty id gets a new id; an item whose id is already stored is left as
        /// it is and reported as ExistingId.
        /// </summary>
        Task<IDatabaseCrud.NewResult<Type, Id>> IDatabaseCrud.IDatabaseItemCrud<Type, Id>.New(Type newItem,
            CancellationToken _cancel)
        {
            return LiteDbCrud.handleError(FSharpFunc<Exception, IDatabaseCrud.NewResult<Type, Id>>.FromConverter(
                    ex
                        => IDatabaseCrud.NewResult<Type, Id>.NewUnknownError(ex)),
                FSharpFunc<Unit, Task<IDatabaseCrud.NewResult<Type, Id>>>.FromConverter(_ =>
                {
                    // The id is read from the item, so the caller never passes it separately.
                    var id = crudItem.GetId(newItem);
                    // The static object.Equals also copes with null ids and boxed value ids, where
                    // calling Equals on id itself could fail.
                    if (Equals(id, crudItem.EmptyId))
                    {
                        id = crudItem.GenerateNewId();
                        // WithNewId returns the item carrying the generated id, and it is
                        // reassigned so the inserted document and the Success result agree on the
                        // id.
                        newItem = crudItem.WithNewId(newItem, id);
                    }
                    else if (items.FindById(crudItem.IdToBson(id)) != null)
                        return Task.FromResult(IDatabaseCrud.NewResult<Type, Id>.NewExistingId(id));
                    // Runs only for a fresh id or one with no stored document. For example, an
                    // item with id 7 while record 7 exists returns ExistingId(7) above and writes
                    // nothing. Any Insert exception becomes UnknownError.
                    items.Insert(newItem);
                    return Task.FromResult(IDatabaseCrud.NewResult<Type, Id>.NewSuccess(id));
                }));
        }

        /// <summary>
        /// The items stored under the given ids, in storage order; unknown ids are left out.
        /// </summary>
        public Task<FSharpResult<List<Type>, Exception>> GetItems(IEnumerable<Id> ids, CancellationToken _cancel)
        {
            // The ids are converted to Bson values and collected into a list for one Query.In on
            // _id, so a single query fetches them all.
            return LiteDbCrud.handleError(FSharpFunc<Exception, FSharpResult<List<Type>, Exception>>.FromConverter(
                    ex
                        => FSharpResult<List<Type>, Exception>.NewError(ex)),
                FSharpFunc<Unit, Task<FSharpResult<List<Type>, Exception>>>.FromConverter(
                    _ => Task.FromResult(
                        FSharpResult<List<Type>, Exception>.NewOk(
                            items.Find(Query.In("_id", ids.Select(id => crudItem.IdToBson(id)).ToList())).ToList()))));
        }

        Task<IDatabaseCrud.UpdateResult<Type, Id>> IDatabaseCrud.IDatabaseItemCrud<Type, Id>.Update(Type item,
            CancellationToken _cancel)
        {
            return LiteDbCrud.handleError(FSharpFunc<Exception, IDatabaseCrud.UpdateResult<Type, Id>>.FromConverter(
                    ex
                        => IDatabaseCrud.UpdateResult<Type, Id>.NewUnknownError(ex)),
                FSharpFunc<Unit, Task<IDatabaseCrud.UpdateResult<Type, Id>>>.FromConverter(_ =>
                {
                    // LiteDB Update returns false when no document has the item's _id, and that
                    // case is reported as UnknownId with the id read back from the item.
                    return Task.FromResult(items.Update(item)
                        ? IDatabaseCrud.UpdateResult<Type, Id>.Success
                        : IDatabaseCrud.UpdateResult<Type, Id>.NewUnknownId(crudItem.GetId(item)));
                }));
        }

        Task<IDatabaseCrud.UpdateOrNewResult<Type, Id>> IDatabaseCrud.IDatabaseItemCrud<Type, Id>.UpdateOrNew(Type item,
            CancellationToken _cancel)
        {
            return LiteDbCrud.handleError(FSharpFunc<Exception, IDatabaseCrud.UpdateOrNewResult<Type, Id>>.FromConverter(
                    ex
                        => IDatabaseCrud.UpdateOrNewResult<Type, Id>.NewUnknownError(ex)),
                FSharpFunc<Unit, Task<IDatabaseCrud.UpdateOrNewResult<Type, Id>>>.FromConverter(_ =>
                {
                    // An item with the empty id is rejected as EmptyId instead of being given a
                    // new id, and nothing is written. Otherwise Success carries the bool from
                    // LiteDB Upsert, which is true when the document was inserted and false when
                    // it replaced a stored one.
                    return Task.FromResult(!Equals(crudItem.GetId(item), crudItem.EmptyId)
                        ? IDatabaseCrud.UpdateOrNewResult<Type, Id>.NewSuccess(items.Upsert(item))
                        : IDatabaseCrud.UpdateOrNewResult<Type, Id>.EmptyId);
                }));
        }

        Task<IDatabaseCrud.DeleteResult<Type, Id>> IDatabaseCrud.IDatabaseItemCrud<Type, Id>.Delete(Id id,
            CancellationToken _cancel)
        {
            return LiteDbCrud.handleError(FSharpFunc<Exception, IDatabaseCrud.DeleteResult<Type, Id>>.FromConverter(
                    ex =>
                    {
                        return IDatabaseCrud.DeleteResult<Type, Id>.NewUnknownError(ex);
                    }),
                FSharpFunc<Unit, Task<IDatabaseCrud.DeleteResult<Type, Id>>>.FromConverter(_ =>
                {
                    // LiteDB Delete returns false when nothing has that key, and that case is
                    // reported as UnknownId carrying the id the caller passed.
                    return Task.FromResult(items.Delete(crudItem.IdToBson(id))
                        ? IDatabaseCrud.DeleteResult<Type, Id>.Success
                        : IDatabaseCrud.DeleteResult<Type, Id>.NewUnknownId(id));
                }));
        }
    }

    /// <summary>
    /// Binary adapter: each item is serialized by crudItem into a RawBinaryData record, which holds
    /// an id and a byte array, so only raw records reach the collection.
    /// </summary>
    [Serializable]
    public class LiteDbWithBinaryCrud<Type, Id> : IDatabaseCrud.IDatabaseWithBinaryCrud<Type, Id>
    {
        /// <summary>
        /// Serializes and deserializes items, and applies the ICrud id rules to RawBinaryData
        /// records rather than to the items themselves.
        /// </summary>
        internal ICrudWithBinaryStorage<Type, Id> crudItem;
        /// <summary>
        /// Holds raw records only; typed values exist only in memory after FromByteArray.
        /// </summary>
        internal ILiteCollection<IDatabaseCrud.RawBinaryData<Id>> collection;

        public LiteDbWithBinaryCrud(ILiteCollection<IDatabaseCrud.RawBinaryData<Id>> collection, ICrudWithBinaryStorage<Type, Id> crudItem)
        {
            this.collection = collection;
            this.crudItem = crudItem;
        }

        Task<FSharpResult<List<IDatabaseCrud.TypedBinaryData<Type, Id>>, Exception>>
            IDatabaseCrud.IDatabaseWithBinaryCrud<Type, Id>.GetAll(CancellationToken _cancel)
        {
            // Every record is deserialized with FromByteArray, so one record that fails to decode
            // turns the whole call into Error rather than leaving it out.
            return LiteDbCrud.handleError(FSharpFunc<Exception, FSharpResult<List<IDatabaseCrud.TypedBinaryData<Type, Id>>, Exception>>.FromConverter(
                    ex
                        => FSharpResult<List<IDatabaseCrud.TypedBinaryData<Type, Id>>, Exception>.
                            NewError(ex)),
                FSharpFunc<Unit, Task<FSharpResult<List<IDatabaseCrud.TypedBinaryData<Type, Id>>, Exception>>>.FromConverter(
                    _ => Task.FromResult(
                        FSharpResult<List<IDatabaseCrud.TypedBinaryData<Type, Id>>, Exception>.
                            NewOk(collection.FindAll()
                                .Select(raw => new IDatabaseCrud.TypedBinaryData<Type, Id>(raw.id,
                                    crudItem.FromByteArray(raw.data)))
                                .ToList()))));
        }

        Task<FSharpResult<List<IDatabaseCrud.RawBinaryData<Id>>, Exception>> IDatabaseCrud.IDatabaseWithBinaryCrud<Type, Id>.
            GetAllAsBinary(CancellationToken _cancel)
        {
            // Returns the stored records without decoding them, so bytes that FromByteArray cannot
            // read still come back.
            return LiteDbCrud.handleError(FSharpFunc<Exception, FSharpResult<List<IDatabaseCrud.RawBinaryData<Id>>, Exception>>.FromConverter(
                    ex
                        => FSharpResult<List<IDatabaseCrud.RawBinaryData<Id>>, Exception>.NewError(ex)),
                FSharpFunc<Unit, Task<FSharpResult<List<IDatabaseCrud.RawBinaryData<Id>>, Exception>>>.FromConverter(
                    _
                        => Task.FromResult(FSharpResult<List<IDatabaseCrud.RawBinaryData<Id>>, Exception>.
                            NewOk(collection.FindAll().ToList()))));
        }

        Task<FSharpResult<FSharpOption<IDatabaseCrud.TypedBinaryData<Type, Id>>, Exception>>
            IDatabaseCrud.IDatabaseWithBinaryCrud<Type, Id>.Get(Id id, CancellationToken _cancel)
        {
            return LiteDbCrud.handleError(FSharpFunc<Exception, FSharpResult<FSharpOption<IDatabaseCrud.TypedBinaryData<Type, Id>>, Exception>>.FromConverter(
                    ex
                        => FSharpResult<FSharpOption<IDatabaseCrud.TypedBinaryData<Type, Id>>, Exception>.
                            NewError(ex)),
                FSharpFunc<Unit, Task<FSharpResult<FSharpOption<IDatabaseCrud.TypedBinaryData<Type, Id>>, Exception>>>.FromConverter(
                    _ =>
                    {
                        // An absent record arrives as None, which F# represents as null, so the
                        // null check below is the None test.
                        var raw = Extensions.fy<IDatabaseCrud.RawBinaryData<Id>>(
                            collection, crudItem.IdToBson(id));
                        // Only a found record is decoded, and the typed value keeps the stored id
                        // together with the decoded object.
                        var typed = raw == null
                            ? FSharpOption<IDatabaseCrud.TypedBinaryData<Type, Id>>.None
                            : FSharpOption<IDatabaseCrud.TypedBinaryData<Type, Id>>.Some(
                                new IDatabaseCrud.TypedBinaryData<Type, Id>(raw.Value.id,
                                    crudItem.FromByteArray(raw.Value.data)));
                        return Task.FromResult(
                            FSharpResult<FSharpOption<IDatabaseCrud.TypedBinaryData<Type, Id>>, Exception>
                                .NewOk(typed));
                    }));
        }

        Task<FSharpResult<FSharpOption<IDatabaseCrud.RawBinaryData<Id>>, Exception>>
            IDatabaseCrud.IDatabaseWithBinaryCrud<Type, Id>.GetAsBinary(Id id,
                CancellationToken _cancel)
        {
            // Same lookup as Get, but the record is returned without calling FromByteArray.
            return LiteDbCrud.handleError(FSharpFunc<Exception, FSharpResult<FSharpOption<IDatabaseCrud.RawBinaryData<Id>>, Exception>>.FromConverter(
                    ex
                        => FSharpResult<FSharpOption<IDatabaseCrud.RawBinaryData<Id>>, Exception>.NewError(ex)),
                FSharpFunc<Unit, Task<FSharpResult<FSharpOption<IDatabaseCrud.RawBinaryData<Id>>, Exception>>>.FromConverter(
                    _ => Task.FromResult(
                        FSharpResult<FSharpOption<IDatabaseCrud.RawBinaryData<Id>>, Exception>.NewOk(
                            Extensions.fy<IDatabaseCrud.RawBinaryData<Id>>(
                                collection, crudItem.IdToBson(id))))));
        }

        /// <summary>
        /// Same rules as the typed New: the empty id gets a new id, a stored id gives ExistingId.
        /// </summary>
        Task<IDatabaseCrud.NewWithBinaryResult<Type, Id>> IDatabaseCrud.IDatabaseWithBinaryCrud<Type, Id>.New(
            IDatabaseCrud.TypedBinaryData<Type, Id> newItem, CancellationToken _cancel)
        {
            return LiteDbCrud.handleError(FSharpFunc<Exception, IDatabaseCrud.NewWithBinaryResult<Type, Id>>.FromConverter(
                    ex
                        => IDatabaseCrud.NewWithBinaryResult<Type, Id>.NewUnknownError(ex)),
                FSharpFunc<Unit, Task<IDatabaseCrud.NewWithBinaryResult<Type, Id>>>.FromConverter(_ =>
                {
                    // Serializes the item first, because the id rules in crudItem work on
                    // RawBinaryData records.
                    var raw = new IDatabaseCrud.RawBinaryData<Id>(newItem.gj,
                        crudItem.GetByteArray(newItem.gk));
                    // The id is read from the raw record, so the check below sees the same id that
                    // will be stored.
                    var id = crudItem.GetId(raw);
                    if (Equals(id, crudItem.EmptyId))
                    {
                        id = crudItem.GenerateNewId();
                        // WithNewId returns a raw record carrying the generated id, and that
                        // record is the one inserted.
                        raw = crudItem.WithNewId(raw, id);
                    }
                    else if (collection.FindById(crudItem.IdToBson(id)) != null)
                        return Task.FromResult(IDatabaseCrud.NewWithBinaryResult<Type, Id>.NewExistingId(id));
                    // Any insert or serialization exception becomes UnknownError through
                    // handleError.
                    collection.Insert(raw);
                    return Task.FromResult(IDatabaseCrud.NewWithBinaryResult<Type, Id>.NewSuccess(id));
                }));
        }

        /// <summary>
        /// The stored bytes of the first record, for a collection that holds a single record.
        /// </summary>
        public FSharpOption<byte[]> GetBinaryFunc()
        {
            // FindAll().FirstOrDefault() gives null on an empty collection. Returning null there
            // means None to F#, and otherwise the bytes are returned undecoded.
            var raw = collection.FindAll().FirstOrDefault();
            return raw == null ? null : FSharpOption<byte[]>.Some(raw.data);
        }

        /// <summary>
        /// Like GetBinaryFunc, but decodes the bytes with FromByteArray. Exceptions are not caught
        /// here.
        /// </summary>
        public FSharpOption<Type> GetFunc()
        {
            var raw = collection.FindAll().FirstOrDefault();
            return raw == null ? null : FSharpOption<Type>.Some(crudItem.FromByteArray(raw.data));
        }

        /// <summary>
        /// Writes item as the single record: over the first stored record, or as a new one with a
        /// new id when there is none. Exceptions are left to the caller.
        /// </summary>
        public IDatabaseCrud.UpdateOrNewWithBinaryResult<Type, Id> UpdateOrNew(Type item)
        {
            // The first stored record decides the id.
            var raw = collection.FindAll().FirstOrDefault();
            // With an empty collection a fresh id is generated, and Upsert inserts, giving
            // Success(true). With a stored record its id is reused, so Upsert replaces it, giving
            // Success(false).
            var id = raw == null ? crudItem.GenerateNewId() : crudItem.GetId(raw);
            return IDatabaseCrud.UpdateOrNewWithBinaryResult<Type, Id>.NewSuccess(
                collection.Upsert(new IDatabaseCrud.RawBinaryData<Id>(id, crudItem.GetByteArray(item))));
        }

        Task<IDatabaseCrud.UpdateWithBinaryResult<Type, Id>> IDatabaseCrud.IDatabaseWithBinaryCrud<Type, Id>.Update(
            IDatabaseCrud.TypedBinaryData<Type, Id> item, CancellationToken _cancel)
        {
            return LiteDbCrud.handleError(FSharpFunc<Exception, IDatabaseCrud.UpdateWithBinaryResult<Type, Id>>.FromConverter(
                    ex =>
                    {
                        return IDatabaseCrud.UpdateWithBinaryResult<Type, Id>.NewUnknownError(ex);
                    }),
                FSharpFunc<Unit, Task<IDatabaseCrud.UpdateWithBinaryResult<Type, Id>>>.FromConverter(
                    _ =>
                    {
                        // The record is built from item.gj and the serialized item.gk, in the same
                        // layout that New inserts.
                        var idk = new IDatabaseCrud.RawBinaryData<Id>(item.gj,
                            crudItem.GetByteArray(item.gk));
                        // LiteDB Update matches on _id and returns false when no record has it,
                        // which is reported as UnknownId with the id read from the raw record.
                        return Task.FromResult(collection.Update(idk)
                            ? IDatabaseCrud.UpdateWithBinaryResult<Type, Id>.Success
                            : IDatabaseCrud.UpdateWithBinaryResult<Type, Id>.NewUnknownId(
                                crudItem.GetId(idk)));
                    }
                ));
        }

        Task<IDatabaseCrud.UpdateMultiplesWithBinaryResult<Type, Id>>
            IDatabaseCrud.IDatabaseWithBinaryCrud<Type, Id>.UpdateMultiples(IEnumerable<IDatabaseCrud.TypedBinaryData<Type, Id>> items,
                CancellationToken _cancel)
        {
            return LiteDbCrud.handleError(FSharpFunc<Exception, IDatabaseCrud.UpdateMultiplesWithBinaryResult<Type, Id>>.FromConverter(
                    ex =>
                    {
                        return IDatabaseCrud.UpdateMultiplesWithBinaryResult<Type, Id>.NewUnknownError(
                            ex);
                    }),
                FSharpFunc<Unit, Task<IDatabaseCrud.UpdateMultiplesWithBinaryResult<Type, Id>>>.FromConverter(
                    _ =>
                    {
                        // Every typed item is mapped to a raw record with its bytes, so the batch
                        // update works on the stored shape.
                        var rawItems = Microsoft.FSharp.Collections.SeqModule.Map<
                            IDatabaseCrud.TypedBinaryData<Type, Id>, IDatabaseCrud.RawBinaryData<Id>>(
                            FSharpFunc<IDatabaseCrud.TypedBinaryData<Type, Id>,
                                IDatabaseCrud.RawBinaryData<Id>>.FromConverter(
                                (c) => new IDatabaseCrud.RawBinaryData<Id>(c.gj,
                                    crudItem.GetByteArray(c.gk))), items);
                        // LiteDB's batch Update returns how many records it found and replaced.
                        int updated = collection.Update(rawItems);
                        // Any shortfall is reported as IncompleteUpdate carrying the count. For
                        // example, three items of which two exist give updated = 2 against a
                        // length of 3, so the result is IncompleteUpdate(2).
                        if (updated == Microsoft.FSharp.Collections.SeqModule.Length(rawItems))
                            return
                                Task.FromResult(
                                    IDatabaseCrud.UpdateMultiplesWithBinaryResult<Type,
                                        Id>.Success);
                        return
                            Task.FromResult(
                                IDatabaseCrud.UpdateMultiplesWithBinaryResult<Type,
                                    Id>.NewIncompleteUpdate(updated));
                    }
                ));
        }

        Task<IDatabaseCrud.UpdateOrNewWithBinaryResult<Type, Id>>
            IDatabaseCrud.IDatabaseWithBinaryCrud<Type, Id>.UpdateOrNew(IDatabaseCrud.TypedBinaryData<Type, Id> item,
                CancellationToken _cancel)
        {
            return LiteDbCrud.handleError(FSharpFunc<Exception, IDatabaseCrud.UpdateOrNewWithBinaryResult<Type, Id>>.FromConverter(
                    ex =>
                    {
                        return IDatabaseCrud.UpdateOrNewWithBinaryResult<Type, Id>.NewUnknownError(
                            ex);
                    }),
                FSharpFunc<Unit, Task<IDatabaseCrud.UpdateOrNewWithBinaryResult<Type, Id>>>.FromConverter(
                    _ =>
                    {
                        // Serializes the item and reads its id from the raw record, as the other
                        // binary writes do.
                        var idk = new IDatabaseCrud.RawBinaryData<Id>(item.gj,
                            this.crudItem.GetByteArray(item.gk));
                        var id = this.crudItem.GetId(idk);
                        var emptyId = this.crudItem.EmptyId;
                        // An empty id gives EmptyId with no write. Otherwise Success carries the
                        // Upsert flag, which is true when inserted and false when replaced.
                        return
                            Task.FromResult(
                                !Equals(id, emptyId)
                                    ? IDatabaseCrud.UpdateOrNewWithBinaryResult<Type, Id>.NewSuccess(
                                        collection.Upsert(idk))
                                    : IDatabaseCrud.UpdateOrNewWithBinaryResult<Type, Id>.EmptyId);
                    }
                ));
        }

        Task<IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>>
            IDatabaseCrud.IDatabaseWithBinaryCrud<Type, Id>.UpdateOrNewMultiples(IEnumerable<IDatabaseCrud.TypedBinaryData<Type, Id>> items,
                CancellationToken _cancel)
        {
            return LiteDbCrud.handleError(FSharpFunc<Exception, IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>>.FromConverter(
                    ex =>
                    {
                        return
                            IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.
                                NewUnknownError(ex);
                    }),
                FSharpFunc<Unit, Task<IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>>>.FromConverter(
                    _ =>
                    {
                        // Maps each typed item to a raw record before checking ids and writing.
                        var rawItems = Microsoft.FSharp.Collections.SeqModule.Map<
                            IDatabaseCrud.TypedBinaryData<Type, Id>, IDatabaseCrud.RawBinaryData<Id>>(
                            FSharpFunc<IDatabaseCrud.TypedBinaryData<Type, Id>,
                                IDatabaseCrud.RawBinaryData<Id>>.FromConverter(
                                (c) => new IDatabaseCrud.RawBinaryData<Id>(c.gj,
                                    this.crudItem.GetByteArray(c.gk))), items);
                        // All ids are checked before anything is written, so one empty id makes
                        // the whole batch return EmptyId and stores nothing. ForAll stops at the
                        // first empty id. Otherwise Success carries the count that Upsert returns,
                        // which is the number of records inserted rather than replaced.
                        return Microsoft.FSharp.Collections.SeqModule.ForAll(
                            FSharpFunc<IDatabaseCrud.RawBinaryData<Id>, bool>.FromConverter((item) =>
                            {
                                var id = this.crudItem.GetId(item);
                                var emptyId = this.crudItem.EmptyId;
                                return !Equals(id, emptyId);
                            }), rawItems)
                            ? Task.FromResult(
                                IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type,
                                    Id>.NewSuccess(collection.Upsert(rawItems)))
                            : Task.FromResult(
                                IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<Type, Id>.
                                    EmptyId);
                    }
                ));
        }

        Task<IDatabaseCrud.DeleteWithBinaryResult<Type, Id>>
            IDatabaseCrud.IDatabaseWithBinaryCrud<Type, Id>.Delete(Id id,
                CancellationToken _cancel)
        {
            // Deletes by Bson key, and reports UnknownId with the caller's id when LiteDB finds no
            // such record.
            return LiteDbCrud.handleError(FSharpFunc<Exception, IDatabaseCrud.DeleteWithBinaryResult<Type, Id>>.FromConverter(
                    ex =>
                    {
                        return IDatabaseCrud.DeleteWithBinaryResult<Type, Id>.NewUnknownError(ex);
                    }),
                FSharpFunc<Unit, Task<IDatabaseCrud.DeleteWithBinaryResult<Type, Id>>>.FromConverter(
                    _ => Task.FromResult(
                        collection.Delete(crudItem.IdToBson(id))
                            ? IDatabaseCrud.DeleteWithBinaryResult<Type, Id>.Success
                            : IDatabaseCrud.DeleteWithBinaryResult<Type, Id>.NewUnknownId(id))));
        }
    }

    /// <summary>
    /// Binary storage rules: the inherited ICrud members act on RawBinaryData records, and the
    /// members here convert items to and from their byte arrays.
    /// </summary>
    public interface ICrudWithBinaryStorage<Type, Id> : ICrud<IDatabaseCrud.RawBinaryData<Id>, Id>
    {
        /// <summary>
        /// Serializes an item into the bytes stored in a RawBinaryData record.
        /// </summary>
        byte[] GetByteArray(Type p0);
        /// <summary>
        /// Rebuilds an item from stored bytes, and is used by every typed read.
        /// </summary>
        Type FromByteArray(byte[] p0);
        Id GetTypedId(IDatabaseCrud.TypedBinaryData<Type, Id> p0);
    }

    /// <summary>
    /// Id rules shared by both adapters for the records they store.
    /// </summary>
    public interface ICrud<Type, Id>
    {
        /// <summary>
        /// The id that means "none assigned yet". It is compared with object.Equals before inserts
        /// and upserts.
        /// </summary>
        Id EmptyId { get; }
        /// <summary>
        /// Called only when an id is needed: an empty id on New, or an empty collection in the
        /// single-record UpdateOrNew.
        /// </summary>
        Id GenerateNewId();
        /// <summary>
        /// Reads the id of a record so the adapters can check it and report it.
        /// </summary>
        Id GetId(Type p0);
        /// <summary>
        /// Returns the record carrying the given id, and the adapters store the returned value
        /// rather than the original.
        /// </summary>
        Type WithNewId(Type p0, Id p1);
        /// <summary>
        /// Converts an id to the BsonValue that LiteDB uses for _id in every lookup, delete and In
        /// query.
        /// </summary>
        BsonValue IdToBson(Id p0);
    }
}
