/*
 * Completes a promise's task with a result or an exception. The Set versions throw if the task is
 * already completed, while the Try versions return false instead.
 */
namespace TORRETO.FsUtilities.Promises
{
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using FSharpAsync = Microsoft.FSharp.Control.FSharpAsync;

public static class Promise
{
  public static void setDone<r>(Promise<r> promise, r result)
  {
    promise.item.SetResult(result);
  }

  public static bool trySetDone<r>(Promise<r> promise, r result)
  {
    return promise.item.TrySetResult(result);
  }

  public static void setError<r>(Promise<r> promise, Exception error)
  {
    promise.item.SetException(error);
  }

  public static bool trySetError<r>(Promise<r> promise, Exception error)
  {
    return promise.item.TrySetException(error);
  }
}
}
