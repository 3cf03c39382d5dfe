/*
 * Lets native callers load a configuration, run the rules against an input and free the
 * configuration again. A loaded configuration is pinned in the managed heap by a GCHandle, and its
 * IntPtr is given out as an opaque handle. Callers must pass that handle to applyRules and later
 * to freeConfig. Failures come back as 0 or negative codes, and the message is kept in a
 * per-thread slot so that concurrent callers do not overwrite each other's errors.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.FSharp.Core;
using static System.Runtime.InteropServices.GCHandle;

namespace TORRETO.DataQuality;

using static Configuration;
using static Types;

public static class Cpp
{
    private static ThreadLocal<string> newErrorSlot()
    {
        var slot = new ThreadLocal<string>();
        slot.Value = "";
        return slot;
    }

    /// <summary>
    /// Holds the error text from the calling thread's most recent failed loadConfig.
    /// </summary>
    internal static readonly ThreadLocal<string> lastConfigError = newErrorSlot();

    public static nint loadConfig([MarshalAs(UnmanagedType.LPStr)] string path)
    {
        var res = Configuration.loadConfig(path);
        if (res.IsError)
        {
            lastConfigError.Value = res.ErrorValue;
            return 0;
        }

        // Alloc keeps the configuration alive until freeConfig releases this handle, so each
        // non-zero result needs exactly one freeConfig call.
        return ToIntPtr(Alloc(res.ResultValue));
    }

    public static void freeConfig(nint configPtr)
    {
        // A zero handle, which is what a failed loadConfig returns, is ignored.
        if (configPtr != 0)
        {
            var pointer = FromIntPtr(configPtr);
            pointer.Free();
        }
    }

    internal static readonly ThreadLocal<string> lastApplyError = newErrorSlot();

    public static unsafe int applyRules(nint configPtr, Input input, int resultsSize, void* results)
    {
        try
        {
            // Cleared first, so the slot only ever describes this call.
            lastApplyError.Value = "";
            if (configPtr == 0)
            {
                return -1;
            }

            // The caller's buffer must hold exactly numViolations entries; any other size returns
            // -2 and writes nothing.
            if (resultsSize != numViolations)
            {
                return -2;
            }

            var handle = (GCHandle)FromIntPtr(configPtr);
            var config = (configuration)handle.Target;
            var violations = Main.applyRules(config, input);
            // Only the first violations.Length slots of the buffer are written, and that count is
            // returned; for example, two violations give a return of 2.
            var target = new Span<Violation>(results, violations.Length);
            violations.CopyTo(target);
            return violations.Length;
        }
        catch (Exception e)
        {
            // Any exception becomes -3, with its full text kept for this thread.
            lastApplyError.Value = e.ToString();
            return -3;
        }
    }
}
