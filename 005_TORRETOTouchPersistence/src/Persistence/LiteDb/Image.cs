/*
 * Stores images as raw binary records in the LiteDB collection "images" and returns them in the
 * order the caller asks for. registerDefaults gives the F# mapper a fallback record with an empty
 * id and no bytes. DatabaseImage opens the collection and wraps it in a generic LiteDbItemCrud.
 * That CRUD layer uses Crud to read, replace, generate and convert ids. FetchOrderedImages loads a
 * batch of ids through that CRUD layer and returns them in request order, or fails as a whole if
 * any image is absent.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using LiteDB;
using NLog;

namespace TORRETO.TouchPersistence.Persistence.LiteDb;

public static class Image
{
    /// <summary>
    /// The default record uses LiteDB.ObjectId.Empty, which is the same id that Crud.EmptyId
    /// reports.
    /// </summary>
    internal static void registerDefaults(FSharpTypes.Mapper mapper)
    {
        mapper.RegisterDefaults<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>>(
            FSharpFunc<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>, IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>>.FromConverter(
                value => new IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>(new ObjectId.Tag<Persistence.Image.ImageIdTag>(LiteDB.ObjectId.Empty), Array.Empty<byte>())));
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class DatabaseImage : Persistence.Image.IDatabaseImage
    {
        /// <summary>
        /// Typed handle to the "images" collection; crud wraps it and does all reads and writes.
        /// </summary>
        internal ILiteCollection<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>> images;
        internal LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>, ObjectId.Tag<Persistence.Image.ImageIdTag>> crudItem;

        /// <summary>
        /// Generic CRUD over images, built from the collection plus crudItem's id rules; the Crud
        /// property exposes it.
        /// </summary>
        internal LiteDbCrud.LiteDbItemCrud<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>, ObjectId.Tag<Persistence.Image.ImageIdTag>> crud;

        /// <summary>
        /// crudItem is assigned before crud, because the LiteDbItemCrud constructor takes it as an
        /// argument.
        /// </summary>
        public DatabaseImage(LiteDatabase db)
        {
            images = db.GetCollection<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>>("images");
            crudItem = new Crud();
            crud = new LiteDbCrud.LiteDbItemCrud<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>, ObjectId.Tag<Persistence.Image.ImageIdTag>>(images, crudItem);
        }

        IDatabaseCrud.IDatabaseItemCrud<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>, ObjectId.Tag<Persistence.Image.ImageIdTag>> Persistence.Image.IDatabaseImage.Crud => crud;

        /// <summary>
        /// Any exception thrown while fetching is passed through LiteDbCrud.handleError and comes
        /// back as Error, not as a thrown exception.
        /// </summary>
        Task<FSharpResult<FSharpList<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>>, Exception>> Persistence.Image.IDatabaseImage.FetchOrderedImages(FSharpList<ObjectId.Tag<Persistence.Image.ImageIdTag>> idList, CancellationToken _cancel)
        {
            return LiteDbCrud.handleError(
                FSharpFunc<Exception, FSharpResult<FSharpList<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>>, Exception>>.FromConverter(
                    error => FSharpResult<FSharpList<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>>, Exception>.NewError(error)),
                FSharpFunc<Unit, Task<FSharpResult<FSharpList<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>>, Exception>>>.FromConverter(async _ =>
            {
                // The cancellation token is forwarded to the batch lookup. Any error from GetItems
                // is returned unchanged.
                var result = await crud.GetItems(idList, _cancel);

                if (!result.IsOk)
                {
                    return FSharpResult<FSharpList<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>>, Exception>.NewError(result.ErrorValue);
                }
                else
                {
                    // Indexes the fetched records by their id so that each requested id can be
                    // looked up, whatever order the database returned them in.
                    var dataMap = new FSharpMap<ObjectId.Tag<Persistence.Image.ImageIdTag>, IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>>(
                        result.ResultValue.Select(d => new Tuple<ObjectId.Tag<Persistence.Image.ImageIdTag>, IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>>(d.id, d)));
                    
                    // Ordering follows idList: for ids [b, a, b] the lookups give [Some b, Some a,
                    // Some b], so a repeated id yields the same image again.
                    var resultList = idList.Select(id => dataMap.TryFind(id)).ToList();
                    
                    // A single unknown id fails the whole call with "Missing images."; no partial
                    // list is returned. An empty idList gives Ok with an empty list.
                    if (resultList.Any(i => OptionModule.IsNone(i)))
                        return FSharpResult<FSharpList<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>>, Exception>.NewError(new Exception("Missing images."));
                    else
                        return FSharpResult<FSharpList<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>>, Exception>.NewOk( ListModule.OfSeq(resultList.Select(d => d.Value)) );
                }
            }));
        }
    }

    /// <summary>
    /// Supplies the id operations that the generic LiteDbItemCrud cannot work out for images by
    /// itself.
    /// </summary>
    [Serializable]
    internal sealed class Crud : LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>, ObjectId.Tag<Persistence.Image.ImageIdTag>>
    {
        ObjectId.Tag<Persistence.Image.ImageIdTag> LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>, ObjectId.Tag<Persistence.Image.ImageIdTag>>.GetId(IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>> item) => item.id;

        /// <summary>
        /// Builds a new record with the given id and the same data array, leaving the input record
        /// untouched.
        /// </summary>
        IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>> LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>, ObjectId.Tag<Persistence.Image.ImageIdTag>>.WithNewId(IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>> item, ObjectId.Tag<Persistence.Image.ImageIdTag> id)
            => new (id, item.data);

        ObjectId.Tag<Persistence.Image.ImageIdTag> LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>, ObjectId.Tag<Persistence.Image.ImageIdTag>>.EmptyId => new ObjectId.Tag<Persistence.Image.ImageIdTag> ( LiteDB.ObjectId.Empty );

        /// <summary>
        /// Each call makes a fresh LiteDB ObjectId wrapped in the image id tag.
        /// </summary>
        ObjectId.Tag<Persistence.Image.ImageIdTag> LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>, ObjectId.Tag<Persistence.Image.ImageIdTag>>.GenerateNewId() => new (LiteDB.ObjectId.NewObjectId());

        /// <summary>
        /// Unwraps the tagged id to its underlying LiteDB ObjectId so that it can be used as a BSON
        /// key in collection queries.
        /// </summary>
        BsonValue LiteDbCrud.ICrud<IDatabaseCrud.RawBinaryData<ObjectId.Tag<Persistence.Image.ImageIdTag>>, ObjectId.Tag<Persistence.Image.ImageIdTag>>.IdToBson(ObjectId.Tag<Persistence.Image.ImageIdTag> id)
            => new BsonValue(id.objId);
    }
}
