/*
 * Adapts persistence values for callers outside .NET: it turns optional byte arrays into results,
 * parses image id strings, and pulls the bytes, length and id text out of stored images. Each
 * converter is kept as an F# function value so it can be passed straight into F# pipelines, and
 * the warnings go to a per-thread logger.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using FsToolkit.ErrorHandling;
using NLog;

namespace TORRETO.TouchPersistence;

public static partial class Cpp
{
    /// <summary>
    /// Each thread that reads log gets its own Logger instance, created lazily on first use.
    /// </summary>
    static readonly ThreadLocal<Logger> logger = new ThreadLocal<Logger>(() => LogManager.GetLogger("TouchPersistence.Cpp"));

    internal static ThreadLocal<Logger> log => logger;

    /// <summary>
    /// Result.requireSome maps Some bytes to Ok bytes and None to Error "No ExperimentInfo found";
    /// the result is then rebuilt as FSharpResult&lt;byte[], string&gt;.
    /// </summary>
    internal static FSharpResult<byte[], string> resultOptionToOk(FSharpOption<byte[]> resultOption)
    {
        var result = Result.requireSome("No ExperimentInfo found", resultOption);

        if (result.IsError)
            return FSharpResult<byte[], string>.NewError(result.ErrorValue);

        return FSharpResult<byte[], string>.NewOk(result.ResultValue);
    }

    /// <summary>
    /// On a failed parse the converter logs a warning and returns null, which F# reads as None, so
    /// callers get Some id or None and no exception.
    /// </summary>
    static FSharpFunc<string, FSharpOption<Persistence.ObjectId.Tag<Persistence.Image.ImageIdTag>>> tryParseImageId = 
        FSharpFunc<string, FSharpOption<Persistence.ObjectId.Tag<Persistence.Image.ImageIdTag>>>.FromConverter(
        id =>
        {
            var imageId = Persistence.ObjectId.Tag<Persistence.Image.ImageIdTag>.TryParse(id);

            if (imageId != null)
                return FSharpOption<Persistence.ObjectId.Tag<Persistence.Image.ImageIdTag>>.Some(imageId.Value);

            log.Value.Warn($"Invalid ImageId: {id}");
            return null;
        });

    static FSharpFunc<Persistence.IDatabaseCrud.RawBinaryData<Persistence.ObjectId.Tag<Persistence.Image.ImageIdTag>>, byte[]> rawBinaryDataToData 
        = FSharpFunc<Persistence.IDatabaseCrud.RawBinaryData<Persistence.ObjectId.Tag<Persistence.Image.ImageIdTag>>, byte[]>.FromConverter(
            image => image.data);

    static FSharpFunc<byte[], int> array_length = FSharpFunc<byte[], int>.FromConverter(data => data.Length);

    static FSharpFunc<Persistence.IDatabaseCrud.RawBinaryData<Persistence.ObjectId.Tag<Persistence.Image.ImageIdTag>>, string> rawBinaryDataToIdString
        = FSharpFunc<Persistence.IDatabaseCrud.RawBinaryData<Persistence.ObjectId.Tag<Persistence.Image.ImageIdTag>>, string>.FromConverter(
            image => image.id.ToString());

    /// <summary>
    /// StringToCoTaskMemAnsi copies the string into unmanaged memory as ANSI text; whoever receives
    /// the pointer must release it with Marshal.FreeCoTaskMem.
    /// </summary>
    static FSharpFunc<string, IntPtr> alloc_idstring 
        = FSharpFunc<string, IntPtr>.FromConverter(
            Marshal.StringToCoTaskMemAnsi);
}
