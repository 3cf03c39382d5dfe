using Microsoft.FSharp.Core;
using System;

namespace TORRETO.FsUtilities
{
    public static class ResultComputation
    {
        /// Return true if res is an ok
        public static bool isOk<ok, error>(FSharpResult<ok, error> res)
        {
            // Same test as ResultUtils.isOk, written as the negation of IsError.
            return !res.IsError;
        }

        [Serializable]
        public class ResultComputationBuilder<error>
        {
            /// Returns the error if comp is an error, else applies func to its value
            public FSharpResult<ok2, error> Bind<ok, ok2>(
                FSharpResult<ok, error> comp,
                FSharpFunc<ok, FSharpResult<ok2, error>> func)
            {
                // Short-circuits: func is never invoked for an error, and the error value is
                // carried over unchanged into the new ok type.
                return comp.IsError
                    ? FSharpResult<ok2, error>.NewError(comp.ErrorValue)
                    : func.Invoke(comp.ResultValue);

            }
        }
    }
}
