using System;

namespace TORRETO.DynamoCore.Daemon.Control
{
    public static partial class Common
    {
        /// <summary>
        /// Reply timeout of a command made without one (written from its caller).
        /// </summary>
        internal static readonly TimeSpan defaultCommandTimeoutValue = TimeSpan.FromSeconds(5);
    }
}
