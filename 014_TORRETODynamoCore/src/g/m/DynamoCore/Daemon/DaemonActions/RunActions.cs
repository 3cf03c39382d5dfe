/*
 * Holds static state shared across the process: one Builder created once, a fixed five-second
 * interval and a writable counter.
 */
namespace g.m.DynamoCore.Daemon.DaemonActions {
    using System;

    using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;

    internal static class RunActions {

        /// <summary>
        ///     Builder
        /// </summary>
        internal static readonly Builder builder = new();

        /// <summary>
        /// Readonly, so it stays five seconds for the process's lifetime.
        /// </summary>
        internal static readonly TimeSpan interval = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Starts at zero and is writable by any code in the assembly.
        /// </summary>
        internal static int counter = 0;
    }
}
