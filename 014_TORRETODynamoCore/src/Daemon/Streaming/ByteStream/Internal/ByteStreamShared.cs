/*
 * Holds static values shared by the byte-stream code: a named logger, a fixed read size, one
 * prebuilt State made from null and an empty byte array, and a writable integer.
 */
using System;
using NLog;
using System.Collections.Immutable;
using TORRETO.FsUtilities;
//using TORRETO.FsUtilities.Data.ByteStream.Fs;
using TORRETO.DynamoCore.Daemon.Integration.Internal;

namespace TORRETO.DynamoCore.Daemon.Streaming.ByteStream.Internal {
    internal static class ByteStreamShared {
        static internal readonly Logger _log = NLog.LogManager.GetLogger ("InstrumentStreamService.BytStream");
        /// <summary>
        /// Evaluates to 16 / 8 = 2, because sizeof(double) is 8 bytes.
        /// </summary>
        static internal readonly int _buf_readsize = 16/sizeof(double);
        static internal readonly State _zeroState = new State (null, Array.Empty<byte> ());
        static internal int _dx = 0;
    }
}
