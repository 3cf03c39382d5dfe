/*
 * Describes the image store. Images are raw binary records keyed by tagged object ids, with
 * generic item crud. A batch fetch takes an F# list of ids and returns the matching raw records,
 * or an exception.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.TouchPersistence.Persistence
{
    public static partial class Image
    {
        /// <summary>
        /// Type tag that keeps Image ids apart from other ids.
        /// </summary>
        public sealed class ImageIdTag
        {
        }

        public interface IDatabaseImage
        {
            IDatabaseCrud.IDatabaseItemCrud<IDatabaseCrud.RawBinaryData<ObjectId.Tag<ImageIdTag>>, ObjectId.Tag<ImageIdTag>> Crud { get; }
            Task<FSharpResult<FSharpList<IDatabaseCrud.RawBinaryData<ObjectId.Tag<ImageIdTag>>>, Exception>> FetchOrderedImages(FSharpList<ObjectId.Tag<ImageIdTag>> imageIds, CancellationToken cancel);
        }
    }
}
