/*
 * Holds two internal static values shared across the assembly: a fixed five-second interval and a
 * mutable counter.
 */
using System;
using Akkling;
using Akka.Actor;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using NLog;

namespace g.m.DynamoCore.Daemon.Streaming {
    static class DataReader {
        internal static readonly TimeSpan tick = TimeSpan.FromSeconds(5);
        /// <summary>
        /// Starts at zero and is writable by any code in the assembly.
        /// </summary>
        internal static int counter = 0;
    }
}
