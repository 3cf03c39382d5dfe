using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.ClientManagement
{
  /// <summary>
  /// Written for the build: runTaskWithErrorHandling, which the router's RunTaskWithErrorHandling
  /// calls. The task runs on the thread pool with a new cancellation source (returned, so the
  /// caller can cancel it); an Error result or an exception goes to errWrap with errMsg, a
  /// cancellation does not; onDone runs at the end in every case.
  /// </summary>
  public static partial class TaskUtilities {
    public static CancellationTokenSource runTaskWithErrorHandling<T>(
        FSharpFunc<Tuple<string, string>, Unit> errWrap, FSharpFunc<Unit, Unit> onDone, string errMsg,
        FSharpFunc<CancellationToken, Task<FSharpResult<T, Exception>>> t) {
      var cts = new CancellationTokenSource();
      var token = cts.Token;
      Task.Run(async () => {
        try {
          var result = await t.Invoke(token);
          if (result.IsError && !token.IsCancellationRequested)
            errWrap.Invoke(Tuple.Create(errMsg, result.ErrorValue.Message));
        } catch (OperationCanceledException) {
        } catch (Exception e) {
          logger.Error(e, errMsg);
          errWrap.Invoke(Tuple.Create(errMsg, e.Message));
        } finally {
          onDone.Invoke(null);
        }
      });
      return cts;
    }
  }
}
