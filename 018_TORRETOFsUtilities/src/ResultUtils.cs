/*
 * Small helpers over F# Result values: iter runs the callback only for Ok and iterError only for
 * Error, each doing nothing in the other case, while isOk and isError report which case a result
 * holds.
 */
using Microsoft.FSharp.Core;

namespace TORRETO.FsUtilities
{
    public static class ResultUtils
    {
        public static void iter<res, err>(FSharpFunc<res, Unit> func, FSharpResult<res, err> result)
        {
            if (result.IsOk)
            {
                func.Invoke(result.ResultValue);
                return;
            }
        }

        /// <summary>
        /// The type parameters list the error type first, the reverse of the result's own order.
        /// </summary>
        public static void iterError<err, res>(FSharpFunc<err, Unit> func, FSharpResult<res, err> result)
        {
            if (result.IsError)
            {
                func.Invoke(result.ErrorValue);
                return;
            }
        }

        /// Return true if result is an ok
        public static bool isOk<a, b>(FSharpResult<a, b> result)
        {
            return result.IsOk;
        }

        /// Return true if result is an error
        public static bool isError<a, b>(FSharpResult<a, b> result)
        {
            return result.IsError;
        }
    }
}
