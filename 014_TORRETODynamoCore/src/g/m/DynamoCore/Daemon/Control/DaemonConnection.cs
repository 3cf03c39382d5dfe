/*
 * Shared connection timing values and a mutable counter, kept as static members of one internal
 * class.
 */
namespace g.m.DynamoCore.Daemon.Control;

using System;

internal static class DaemonConnection
{
    internal static readonly TimeSpan ConnectionRetryInterval =
        TimeSpan.FromSeconds(5);

    internal static readonly TimeSpan ConnectionConfirmationTimeout =
        TimeSpan.FromSeconds(2);

    /// <summary>
    /// Not readonly, so any code in the assembly can change it; it starts at zero.
    /// </summary>
    internal static int _connectCount;
}
