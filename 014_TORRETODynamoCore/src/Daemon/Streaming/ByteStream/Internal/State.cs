using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon.Streaming;

namespace TORRETO.DynamoCore.Daemon.Integration.Internal {
    /// <summary>
    /// Where the reading of a data daemon's byte stream stands (written from its caller,
    /// ByteStreamShared._zeroState): the header of the slice being read, None between slices, and
    /// the bytes received but not used yet.
    ///
    /// A slice on the stream, all numbers little-endian:
    ///   header (24 bytes): slice time (double), alarm bits (uint64), payload kind (uint32:
    ///     0 Data, 1 Alarm, 2 Task, 3 Blob), payload length in bytes (uint32);
    ///   payload: Data = doubles; Alarm = alarm id (int32), state (int32, non-zero = on);
    ///     Task = system id, user id, task type, status (uint32 each), then the blob; Blob = bytes.
    /// </summary>
    internal sealed class State {
        internal const int headerLength = 24;

        internal readonly FSharpOption<Tuple<double, ulong, uint, int>> header;
        internal readonly byte[] pending;

        internal State(FSharpOption<Tuple<double, ulong, uint, int>> header, byte[] pending) {
            this.header = header;
            this.pending = pending;
        }

        /// <summary>
        /// Reads the slices that data completes; the rest stays in the returned state.
        /// </summary>
        internal static Tuple<Slices.Slice[], State> read(State state, byte[] data) {
            byte[] buf = new byte[state.pending.Length + data.Length];
            Buffer.BlockCopy(state.pending, 0, buf, 0, state.pending.Length);
            Buffer.BlockCopy(data, 0, buf, state.pending.Length, data.Length);
            var slices = new List<Slices.Slice>();
            var header = state.header;
            int pos = 0;
            while (true) {
                if (header == null) {
                    if (buf.Length - pos < headerLength) break;
                    header = FSharpOption<Tuple<double, ulong, uint, int>>.Some(Tuple.Create(
                        BitConverter.ToDouble(buf, pos), BitConverter.ToUInt64(buf, pos + 8),
                        BitConverter.ToUInt32(buf, pos + 16), BitConverter.ToInt32(buf, pos + 20)));
                    pos += headerLength;
                }
                int length = header.Value.Item4;
                if (buf.Length - pos < length) break;
                var payload = new byte[length];
                Buffer.BlockCopy(buf, pos, payload, 0, length);
                pos += length;
                slices.Add(new Slices.Slice(header.Value.Item1, header.Value.Item2, toPayload(header.Value.Item3, payload)));
                header = null;
            }
            var rest = new byte[buf.Length - pos];
            Buffer.BlockCopy(buf, pos, rest, 0, rest.Length);
            return Tuple.Create(slices.ToArray(), new State(header, rest));
        }

        internal static Slices.SlicePayload toPayload(uint kind, byte[] payload) {
            switch (kind) {
                case 0u: {
                    var values = new double[payload.Length / sizeof(double)];
                    Buffer.BlockCopy(payload, 0, values, 0, values.Length * sizeof(double));
                    return Slices.SlicePayload.NewData(new Slices.DataSlice(values));
                }
                case 1u:
                    return Slices.SlicePayload.NewAlarm(new Slices.AlarmSlice(BitConverter.ToInt32(payload, 0), BitConverter.ToInt32(payload, 4) != 0));
                case 2u: {
                    var blob = new byte[payload.Length - 16];
                    Buffer.BlockCopy(payload, 16, blob, 0, blob.Length);
                    return Slices.SlicePayload.NewTask(new Slices.TaskSlice(BitConverter.ToUInt32(payload, 0), BitConverter.ToUInt32(payload, 4),
                        (Slices.TaskType)BitConverter.ToUInt32(payload, 8), (Slices.TaskStatus)BitConverter.ToUInt32(payload, 12), blob));
                }
                default:
                    return Slices.SlicePayload.NewBlob(new Slices.BlobSlice(payload));
            }
        }
    }
}
