/*
 * Declares a per-thread NLog logger slot and a shared log id counter.
 */
using System.Threading;
using NLog;

namespace TORRETO.TouchPersistence
{
    public static partial class Cpp
    {
        internal static readonly ThreadLocal<Logger> Log;
        internal static int NextLogId;
    }
}
