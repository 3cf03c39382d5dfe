/*
 * A Promise is the writing side of a TaskCompletionSource, and a Future is the reading side
 * wrapping the same task. Completing the promise completes every future attached to it.
 */
using FSharpAsync = Microsoft.FSharp.Control.FSharpAsync;

namespace TORRETO.FsUtilities.Promises
{
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System.Threading.Tasks;

public static class Future
{
  public static Future<a> attach<a>(Promise<a> _arg1)
  {
    var tcs = _arg1.item;
    return Future<a>.NewFuture(tcs.Task);
  }
  
  /// <summary>
  /// Returns a linked pair whose future completes when the promise is set.
  /// </summary>
  public static Tuple<Promise<result>, Future<result>> createAndAttach<result>()
  {
    Promise<result> p = Promise<result>.NewPromise(new TaskCompletionSource<result>());
    Promise<result> pr = p;
    var tcs = p.item;
    return new Tuple<Promise<result>, Future<result>>(pr, Future<result>.NewFuture(tcs.Task));
  }

  public static FSharpAsync<r> asyncAwait<r>(Future<r> future)
  {
    return FSharpAsync.AwaitTask(future.item);
  }
  /// <summary>
  /// Shorthand for asyncAwait(attach(promise)).
  /// </summary>
  public static FSharpAsync<r> asyncAwaitPromise<r>(Promise<r> promise)
  {
    Future<r> future;
    var tcs = promise.item;
    future = Future<r>.NewFuture(tcs.Task);
    return FSharpAsync.AwaitTask(future.item);
  }

  /// <summary>
  /// Blocks the caller until the task finishes. It rethrows the task's exception if the promise was
  /// set to an error.
  /// </summary>
  public static r @await<r>(Future<r> future)
  {
    Task<r> asyncOp = future.item;
    var asyncVal = FSharpAsync.AwaitTask(asyncOp);
    return FSharpAsync.RunSynchronously(asyncVal, null, null);
  }

  public static r awaitPromise<r>(Promise<r> promise)
  {
    var tcs = promise.item;
    return @await(Future<r>.NewFuture(tcs.Task));
  }

  /// <summary>
  /// True once completed, whether with a result, an error or cancellation.
  /// </summary>
  public static bool isDone<r>(Future<r> future)
  {
    return future.item.IsCompleted;
  }
}
}
