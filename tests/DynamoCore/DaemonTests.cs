/*
 * Drives the daemon layer over loopback and in memory: the control connection against a FakeDaemon
 * that answers text commands, the command queue fed by hand, the data streamer against a
 * FakeDataDaemon that writes chunks, and the byte-stream reader called directly on raw frames.
 * Actor replies land in Collector actors, whose BlockingCollections the tests drain in order with
 * Take, each bounded by the shared wait. The slice and frame helpers build the binary layout the
 * readers parse: a 24-byte header (time, alarm bits, payload kind, payload length) followed by the
 * payload.
 */
using System;
using System.Linq;
using Akka.Actor;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Daemon.Control;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using TORRETO.DynamoCore.Daemon.Streaming;
using TORRETO.FsUtilities;
using Xunit;
using Types = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using StreamerTypes = TORRETO.DynamoCore.Daemon.Streaming.Types;
using static Akkling.ActorRefs;

namespace TORRETO.Tests.DynamoCore
{
    using Common = TORRETO.DynamoCore.Daemon.Control.Common;

    public class DaemonTests
    {
        /// <summary>
        /// Upper bound for every Take; it is generous so a slow run does not fail, while a passing
        /// run returns as soon as the message arrives.
        /// </summary>
        private static readonly TimeSpan wait = TimeSpan.FromSeconds(15);

        [Fact]
        public void CommandOverTheConnectionGetsItsAnswerParsed()
        {
            // The connection sends help before the first command, as the admin test's recorded
            // lines show, so the fake answers it with a listing that names GetInstrumentInfo; any
            // other line gets an empty answer.
            using var daemon = new FakeDaemon(line => line switch
            {
                "help" => "GetInstrumentInfo 0 reads the instrument info",
                "GetInstrumentInfo" => "type=3\r\nFrequency (Hz)=10\r\nData Port=1234\r\nNext Command Port=24\r\nModel=Test model",
                _ => "",
            });
            using var system = ActorSystem.Create("daemon-control");
            var (states, _) = Collector.Start(system);
            var (resultsRef, results) = Collector.Start(system);
            // The states collector only absorbs connection-state messages; this test never reads
            // them.
            var control = DaemonControl.start(system, new EndPoint.HostPort("127.0.0.1", daemon.Port), "tests", new TypedActorRef<Common.ConnectionState>(states));

            RunActions.runActionsNewActor(system, "get-info",
                RunActions.sendResultTo(new TypedActorRef<Types.ActionResult<Actions.Common.InstrumentInfo>>(resultsRef)),
                Actions.Common.getInstrumentInfo(control));

            var result = Assert.IsType<Types.ActionResult<Actions.Common.InstrumentInfo>.Success>(results.Take(wait));
            // Traced from the answer: type=3, Frequency (Hz)=10 gives 10.0, Data Port=1234, Next
            // Command Port=24, then Model; the two nulls are fields the answer leaves out.
            Assert.Equal(new Actions.Common.InstrumentInfo(3, 10.0, 1234, null, 24, null, "Test model"), result.Item);
        }

        [Fact]
        public void AdminCommandIsSentWithControlTakenAndAdvancedModeSetThenControlGivenBack()
        {
            // Every line the fake receives, in arrival order; it is a concurrent queue because the
            // fake serves each connection on its own thread.
            var lines = new System.Collections.Concurrent.ConcurrentQueue<string>();
            using var daemon = new FakeDaemon(line =>
            {
                lines.Enqueue(line);
                // Every line other than help, including the control and advanced-mode lines, gets
                // Success=1.
                return line == "help" ? "ResetCounters 2 resets the counters" : "Success=1";
            });
            using var system = ActorSystem.Create("daemon-control-admin");
            var (states, _) = Collector.Start(system);
            var (resultsRef, results) = Collector.Start(system);
            var control = DaemonControl.start(system, new EndPoint.HostPort("127.0.0.1", daemon.Port), "tests", new TypedActorRef<Common.ConnectionState>(states));

            // The command goes straight to the control actor, and its CommandResult is sent to the
            // results collector.
            control.Tell(DaemonControl.ControlMsg.NewCommand(Common.CommandMsg.Make("ResetCounters", new TypedActorRef<Common.CommandResult>(resultsRef), null, null)), ActorRefs.NoSender);

            // The outcome carries the answer text without the trailing prompt.
            Assert.Equal(new Common.CommandResult("ResetCounters", Common.CommandOutcome.NewCommandSuccess("Success=1")), results.Take(wait));
            // The result can reach the collector before control 0 is sent, so the test polls for
            // it; at the deadline it stops waiting and lets the assertion below fail.
            var deadline = DateTime.UtcNow + wait;
            while (!lines.Contains("control 0") && DateTime.UtcNow < deadline) System.Threading.Thread.Sleep(50);
            // Lines before the first help are dropped, and the setAdvancedMode line is cut to its
            // first word because the test does not pin its arguments.
            var sent = lines.SkipWhile(line => line != "help").Select(line => line.Split(' ')[0] == "setAdvancedMode" ? "setAdvancedMode" : line).ToArray();
            Assert.Equal(new[] { "help", "control 1", "setAdvancedMode", "ResetCounters", "control 0" }, sent);
        }

        [Fact]
        public void CommandQueueSendsOneCommandAtATimeInOrder()
        {
            using var system = ActorSystem.Create("command-queue");
            var (connectionRef, connection) = Collector.Start(system);
            var (resultsRef, results) = Collector.Start(system);
            var recv = new TypedActorRef<Common.CommandResult>(resultsRef);
            var queue = CommandQueue.commandQueue(system);

            // Commands sent before there is a connection wait for it.
            queue.Tell(Common.CmdQueueMsg.NewCmd(Common.CommandMsg.Make("first", recv, null, null)), ActorRefs.NoSender);
            queue.Tell(Common.CmdQueueMsg.NewCmd(Common.CommandMsg.Make("second", recv, null, null)), ActorRefs.NoSender);
            // The connection collector receives the CommandMsg values that the queue would
            // otherwise send over a daemon connection.
            queue.Tell(Common.CmdQueueMsg.NewNewConnection(new TypedActorRef<Common.CommandMsg>(connectionRef)), ActorRefs.NoSender);

            // Only the first command goes out; the 500 ms check shows that the second is held
            // until the first has its results.
            Assert.Equal("first", ((Common.CommandMsg)connection.Take(wait)).command);
            Assert.False(connection.TryTake(out _, TimeSpan.FromMilliseconds(500)));
            // Raw results end with the prompt, and the expected outcome for first is plain one, so
            // the prompt is stripped; these results also free the queue to send second.
            queue.Tell(Common.CmdQueueMsg.NewResults(Common.CmdRawResults.NewRawResults("one\r\n> ")), ActorRefs.NoSender);
            Assert.Equal("second", ((Common.CommandMsg)connection.Take(wait)).command);
            // An answer starting with !ERR becomes a CommandError that holds the whole line, minus
            // the prompt.
            queue.Tell(Common.CmdQueueMsg.NewResults(Common.CmdRawResults.NewRawResults("!ERR no such thing\r\n> ")), ActorRefs.NoSender);

            var first = (Common.CommandResult)results.Take(wait);
            var second = (Common.CommandResult)results.Take(wait);
            Assert.Equal(new Common.CommandResult("first", Common.CommandOutcome.NewCommandSuccess("one")), first);
            Assert.Equal(new Common.CommandResult("second", Common.CommandOutcome.NewCommandError("!ERR no such thing")), second);
        }

        /// <summary>
        /// Builds a data slice: time as a double, the alarm bits as a ulong, kind 0, the payload
        /// length in bytes as an int, then each value as a double, all in the machine's byte order.
        /// Three values give a 24-byte payload and a 48-byte slice.
        /// </summary>
        private static byte[] slice(double time, ulong alarms, params double[] values)
        {
            var payload = values.SelectMany(BitConverter.GetBytes).ToArray();
            return BitConverter.GetBytes(time).Concat(BitConverter.GetBytes(alarms)).Concat(BitConverter.GetBytes(0u))
                .Concat(BitConverter.GetBytes(payload.Length)).Concat(payload).ToArray();
        }

        [Fact]
        public void DataStreamerParsesTheStreamIntoSlices()
        {
            // The two slices are 48 and 32 bytes, 80 in all. Cutting at 30 leaves the first read
            // with the 24-byte header and 6 of the 24 payload bytes, and the second read with the
            // remaining 18 plus the whole second slice. The fake waits 100 ms between chunks.
            var bytes = slice(1.5, 4UL, 1.0, 2.0, 3.0).Concat(slice(2.5, 0UL, 7.0)).ToArray();
            // The first slice comes split over two reads, the second whole after it.
            using var daemon = new FakeDataDaemon(bytes.Take(30).ToArray(), bytes.Skip(30).ToArray());
            using var system = ActorSystem.Create("data-streamer");
            var (states, _) = Collector.Start(system);
            var (dataRef, data) = Collector.Start(system);

            DataStreamer.start(DaemonTypes.DaemonType.Dls, system, new EndPoint.HostPort("127.0.0.1", daemon.Port), 10.0, false,
                new TypedActorRef<ConnectionState.avn>(states), new TypedActorRef<DataStreamer.DataMsg>(dataRef));

            // Each DataMsg names the daemon type the streamer was started with and carries one
            // whole parsed slice, with its alarm bits as sent.
            var first = (DataStreamer.DataMsg)data.Take(wait);
            var second = (DataStreamer.DataMsg)data.Take(wait);
            Assert.Equal(DaemonTypes.DaemonType.Dls, first.daemon);
            Assert.Equal(new Slices.Slice(1.5, 4UL, Slices.SlicePayload.NewData(new Slices.DataSlice(new[] { 1.0, 2.0, 3.0 }))), first.slice);
            Assert.Equal(new Slices.Slice(2.5, 0UL, Slices.SlicePayload.NewData(new Slices.DataSlice(new[] { 7.0 }))), second.slice);
        }

        [Fact]
        public void DataStreamerPassesAPauseOnToItsMonitorAndEndsOnStop()
        {
            // One slice, then nothing: without a pause the monitor gives up on the stream after 5 s.
            using var daemon = new FakeDataDaemon(slice(1.5, 0UL, 1.0));
            using var system = ActorSystem.Create("data-streamer-commands");
            var (statesRef, states) = Collector.Start(system);
            var (dataRef, _) = Collector.Start(system);
            var streamer = DataStreamer.start(DaemonTypes.DaemonType.Dls, system, new EndPoint.HostPort("127.0.0.1", daemon.Port), 10.0, true,
                new TypedActorRef<ConnectionState.avn>(statesRef), new TypedActorRef<DataStreamer.DataMsg>(dataRef));
            // State messages are skipped until a Connected one arrives; Take throws if none
            // arrives within the wait.
            while (!(states.Take(wait) is ConnectionState.avn state && state.IsConnected)) { }

            // The pause is sent only after the connected state has arrived.
            streamer.Tell(StreamerTypes.DataStreamerCommand.NewPauseTimeoutMonitoring(StreamerTypes.TimeoutMonitoringPauseMsg.NewPauseMonitoring(30.0)), ActorRefs.NoSender);

            // Seven seconds outlasts the 5 s after which an unpaused monitor gives up; any state
            // message in that time fails the test and is shown in the message.
            Assert.False(states.TryTake(out var after, TimeSpan.FromSeconds(7)), $"the stream was given up: {after}");
            // An inbox watching the streamer turns its stop into a Terminated message that the
            // test can wait for.
            var inbox = Inbox.Create(system);
            inbox.Watch(streamer.Underlying);
            streamer.Tell(StreamerTypes.DataStreamerCommand.Stop, ActorRefs.NoSender);
            Assert.IsType<Terminated>(inbox.Receive(wait));
        }

        /// <summary>
        /// Like slice, but with no alarm bits and a chosen kind; the assertions below read kind 1
        /// as an alarm, 2 as a task and 3 as a blob.
        /// </summary>
        private static byte[] frame(double time, uint kind, byte[] payload) =>
            BitConverter.GetBytes(time).Concat(BitConverter.GetBytes(0UL)).Concat(BitConverter.GetBytes(kind))
                .Concat(BitConverter.GetBytes(payload.Length)).Concat(payload).ToArray();

        [Fact]
        public void StreamReadingKeepsPartsOfASliceAndReadsEveryPayloadKind()
        {
            // The alarm payload is two ints, 7 and 1, read as alarm 7 active; the frame is 24 + 8
            // = 32 bytes.
            var alarm = frame(1.0, 1u, BitConverter.GetBytes(7).Concat(BitConverter.GetBytes(1)).ToArray());
            // Four uints (3, 4, the type, the status) followed by two bytes that become the task's
            // data make 24 + 16 + 2 = 42 bytes. The blob is 24 + 3 = 27, so the stream holds 101
            // bytes.
            var task = frame(2.0, 2u, new[] { 3u, 4u, (uint)Slices.TaskType.Image, (uint)Slices.TaskStatus.Complete }.SelectMany(BitConverter.GetBytes).Concat(new byte[] { 9, 8 }).ToArray());
            var blob = frame(3.0, 3u, new byte[] { 1, 2, 3 });
            var bytes = alarm.Concat(task).Concat(blob).ToArray();

            // Cut inside the alarm's header and inside the task's payload.
            var first = TORRETO.DynamoCore.Daemon.Integration.Internal.State.read(TORRETO.DynamoCore.Daemon.Streaming.ByteStream.Internal.ByteStreamShared._zeroState, bytes.Take(10).ToArray());
            // Each read starts from the state the previous one returned. This read gets bytes 10
            // to 72: the rest of the alarm, which ends at 32, and 40 of the task's 42 bytes,
            // stopping just before the 9 and the 8.
            var second = TORRETO.DynamoCore.Daemon.Integration.Internal.State.read(first.Item2, bytes.Skip(10).Take(alarm.Length + 30).ToArray());
            // The last 29 bytes: the task's two data bytes and the whole blob.
            var third = TORRETO.DynamoCore.Daemon.Integration.Internal.State.read(second.Item2, bytes.Skip(alarm.Length + 40).ToArray());

            // Ten bytes cannot complete a 24-byte header, so nothing is emitted.
            Assert.Empty(first.Item1);
            Assert.Equal(new[] { Slices.SlicePayload.NewAlarm(new Slices.AlarmSlice(7, true)) }, second.Item1.Select(x => x.slicePayload));
            Assert.Equal(new[] {
                Slices.SlicePayload.NewTask(new Slices.TaskSlice(3u, 4u, Slices.TaskType.Image, Slices.TaskStatus.Complete, new byte[] { 9, 8 })),
                Slices.SlicePayload.NewBlob(new Slices.BlobSlice(new byte[] { 1, 2, 3 })) }, third.Item1.Select(x => x.slicePayload));
            // Although the cuts fall inside frames, nothing is left pending once the last frame
            // completes.
            Assert.Empty(third.Item2.pending);
        }
    }
}
