/*
 * Runs one ELS measurement as two actors: a supervisor, which creates and watches a collection
 * child, and the child, which turns the daemon's data stream into readings. The child subscribes
 * to the stream and waits for one matching message, which it discards. It then tells startRecv it
 * has started and sums slice values for each interval in a shared Data array, changing it in place
 * as its receive loop repeats. When a completed ELS task arrives for an interval, the child
 * decodes the blob, averages the E-field data over whole cycles and sends an ElsReading to
 * dataRecv. The supervisor stops on Cancel or when the child terminates, and it reports child
 * failures to errorRecv.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static WAkka.Simple;
using static Akkling.ActorRefs;
using DataStreamer = TORRETO.DynamoCore.Daemon.Streaming.DataStreamer;
using Slices = TORRETO.DynamoCore.Daemon.Streaming.Slices;
using PubSub = TORRETO.AkkaUtilities.PubSub;
using MeasurementUnits = TORRETO.FsUtilities.MeasurementUnits;

namespace TORRETO.DynamoCore.Instrument.Data
{
    public static class Els
    {
        /// <summary>
        /// Sent to startRecv with the measurement name after the subscription is in place and the
        /// first matching data message has been received.
        /// </summary>
        internal sealed record Started(string name);

        /// <summary>
        /// Carries the measurement name and exception that the supervisor strategy sends to
        /// errorRecv when the collection child fails.
        /// </summary>
        public sealed class CollectionError
        {
            internal CollectionError(string collectionName, Exception err)
            {
                this.collectionName = collectionName;
                this.err = err;
            }

            public static CollectionError NewCollectionError(string collectionName, Exception err) =>
                new CollectionError(collectionName, err);

            public string collectionName { get; }
            public Exception err { get; }
        }

        /// <summary>
        /// numIntervals sizes the Data array and sets the last interval, after which collection
        /// stops; sliceMapping supplies the daemon to filter on and the slice column indices.
        /// </summary>
        internal sealed record ActorParams(
            Akka.Actor.IActorRefFactory parent,
            string name,
            DataMapping.Internal.ElsMapping sliceMapping,
            int numIntervals,
            IActorRef<PubSub.Subscribe<DataStreamer.DataMsg>> dataSub,
            IActorRef<Started> startRecv,
            IActorRef<CollectionError> errorRecv,
            IActorRef<Readings.Reading> dataRecv);

        /// <summary>
        /// Single instance; when the supervisor receives it, the supervisor logs and stops, and its
        /// collection child stops with it.
        /// </summary>
        internal sealed record Cancel
        {
            internal static readonly Cancel Instance = new Cancel();
        }

        /// <summary>
        /// Running sums for one interval; sent marks an interval already reported, so later slices
        /// and repeated tasks for it are ignored.
        /// </summary>
        internal record struct Data(int numSlices, double temperature, double elsDetector, double palsAmplitude, bool sent);

        /// <summary>
        /// Sequential layout so the leading bytes of a task blob can be reinterpreted as this
        /// header: six uints and one ulong, 32 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal readonly record struct ElsTaskData(
            uint intervalIndex,
            uint numIntervals,
            uint numSpectraElementsPositive,
            uint numSpectraElementsNegative,
            uint numEFieldCurrentElements,
            uint numEFieldVoltageElements,
            ulong numElsDetectorElements);

        /// <summary>
        /// Adapts a C# continuation to the F# function bindBase expects; bindBase takes the
        /// continuation before the action.
        /// </summary>
        private static CommonActions.ActionBase<TResult, SimpleExtra> bind<T, TResult>(
            CommonActions.ActionBase<T, SimpleExtra> action,
            Func<T, CommonActions.ActionBase<TResult, SimpleExtra>> next) =>
            CommonActions.bindBase(FuncConvert.FromFunc(next), action);

        /// <summary>
        /// Returns 0.0 for an empty array because Enumerable.Average throws on an empty sequence.
        /// </summary>
        public static double safeArrayAverage(double[] data) =>
            data.Length > 0 ? data.Average() : 0.0;

        /// <summary>
        /// Completes only on a DataMsg whose daemon equals the mapping's daemon.
        /// </summary>
        internal static CommonActions.ActionBase<DataStreamer.DataMsg, SimpleExtra> receiveData(ActorParams ps) =>
            Actions.Receive.FilterOnly<DataStreamer.DataMsg>(
                FuncConvert.FromFunc<DataStreamer.DataMsg, bool>(msg => msg.daemon.Equals(ps.sliceMapping.daemon)),
                null);

        /// <summary>
        /// Splits data into chunks of dataPtPerCycle, sums only full chunks element by element,
        /// then divides by their count; e.g. 7 points with 3 per cycle gives ((a+d)/2, (b+e)/2,
        /// (c+f)/2) and 2, and the last point is dropped with a warning. With no full chunk it
        /// returns the zero array and 0.
        /// </summary>
        internal static (double[] average, int cycles) averageCycles(Logger log, double[] data, int dataPtPerCycle)
        {
            // Zeros passed through addUnits; used as the starting sum and also returned when no
            // full cycle exists.
            var zero = new double[dataPtPerCycle].Select(x => MeasurementUnits.addUnits(x)).ToArray();
            var sum = zero;
            var count = 0;
            foreach (var cycle in ArrayModule.ChunkBySize(dataPtPerCycle, data))
            {
                if (cycle.Length == dataPtPerCycle)
                {
                    sum = sum.Zip(cycle, (x, y) => x + y).ToArray();
                    count += 1;
                }
                else
                {
                    log.Warning("Received partial cycle data. This is not expected and partial cycle data are automatically dropped");
                }
            }
            if (count > 0)
            {
                return (sum.Select(x => x / count).ToArray(), count);
            }
            return (zero, 0);
        }

        /// <summary>
        /// One step of the receive loop: every handler in onDataMsg ends by returning collectData
        /// again or stop, so the loop runs by recursion through bind and shares the same data
        /// array.
        /// </summary>
        internal static CommonActions.ActionBase<Unit, SimpleExtra> collectData(ActorParams ps, Logger log, Data[] data, int dataPointsPerEFieldCycle) =>
            bind<DataStreamer.DataMsg, Unit>(receiveData(ps), msg => onDataMsg(ps, log, data, dataPointsPerEFieldCycle, msg));

        private static CommonActions.ActionBase<Unit, SimpleExtra> onDataMsg(ActorParams ps, Logger log, Data[] data, int dataPointsPerEFieldCycle, DataStreamer.DataMsg msg)
        {
            var payload = msg.slice.slicePayload;
            if (payload is Slices.SlicePayload.Data dataPayload)
            {
                var slice = dataPayload.item;
                // The interval index is read from a slice column and truncated to int; slices for
                // out-of-range or already sent intervals are not accumulated.
                var interval = (int)slice.sliceData[ps.sliceMapping.intervalIndex.inputIndex];
                if (interval >= 0 && interval < data.Length && !data[interval].sent)
                {
                    // A ref is needed because Data is a struct; changing a copy would drop the
                    // sums.
                    ref var entry = ref data[interval];
                    entry.numSlices += 1;
                    entry.temperature += MeasurementUnits.addUnits(slice.sliceData[ps.sliceMapping.temperature.inputIndex]);
                    entry.elsDetector += MeasurementUnits.addUnits(slice.sliceData[ps.sliceMapping.elsDetector.inputIndex]);
                    entry.palsAmplitude += MeasurementUnits.addUnits(slice.sliceData[ps.sliceMapping.palsAmplitude.inputIndex]);
                }
                return collectData(ps, log, data, dataPointsPerEFieldCycle);
            }

            if (payload is Slices.SlicePayload.Task taskPayload)
            {
                var task = taskPayload.item;
                if (task.taskType == Slices.TaskType.ElsData && task.status == Slices.TaskStatus.Complete)
                {
                    // Checking the blob length first keeps the cast from yielding an empty span,
                    // whose [0] would throw.
                    var headerSize = Unsafe.SizeOf<ElsTaskData>();
                    if (task.blob.Length >= headerSize)
                    {
                        var taskData = MemoryMarshal.Cast<byte, ElsTaskData>(task.blob.AsSpan())[0];
                        var interval = (int)taskData.intervalIndex;
                        log.Debug($"Received ELS data for interval {interval}");
                        if (interval >= 0 && interval < data.Length && !data[interval].sent)
                        {
                            var entry = data[interval];
                            // Held as double so the averages below use floating-point division;
                            // with no slices for the interval they come out as NaN.
                            double numSlices = entry.numSlices;

                            // Blob layout is header, positive spectrum, negative spectrum,
                            // current, voltage, each count × 8 bytes placed end to end; e.g.
                            // counts 2, 2, 4, 4 put them at 32, 48, 64 and 96 and need 128 bytes.
                            // Only the header length is checked, so AsSpan throws on a shorter
                            // blob, which fails the actor and reaches the supervisor strategy.
                            var positiveOffset = headerSize;
                            var positiveLength = (int)taskData.numSpectraElementsPositive * sizeof(double);
                            var negativeOffset = positiveOffset + positiveLength;
                            var negativeLength = (int)taskData.numSpectraElementsNegative * sizeof(double);
                            var currentOffset = negativeOffset + negativeLength;
                            var currentLength = (int)taskData.numEFieldCurrentElements * sizeof(double);
                            var voltageOffset = currentOffset + currentLength;
                            var voltageLength = (int)taskData.numEFieldVoltageElements * sizeof(double);

                            var spectraPositive = MemoryMarshal.Cast<byte, double>(task.blob.AsSpan(positiveOffset, positiveLength)).ToArray();
                            var spectraNegative = MemoryMarshal.Cast<byte, double>(task.blob.AsSpan(negativeOffset, negativeLength)).ToArray();
                            var currentRaw = MemoryMarshal.Cast<byte, double>(task.blob.AsSpan(currentOffset, currentLength)).ToArray();
                            var voltageRaw = MemoryMarshal.Cast<byte, double>(task.blob.AsSpan(voltageOffset, voltageLength)).ToArray();

                            // Each array is reduced to one averaged cycle; if the cycle counts
                            // differ, a warning is logged and the larger count is reported.
                            var (current, currentCycles) = averageCycles(log, currentRaw, dataPointsPerEFieldCycle);
                            var (voltage, voltageCycles) = averageCycles(log, voltageRaw, dataPointsPerEFieldCycle);
                            if (currentCycles != voltageCycles)
                            {
                                log.Warning($"Current # of cycles ({currentCycles}) does not match Voltage # of cycles ({voltageCycles})");
                            }
                            var numCycles = Math.Max(currentCycles, voltageCycles);

                            // Besides the averages, the reading gets numIntervals − intervalIndex
                            // − 1 and intervalIndex − 1 from the header; e.g. 10 and 3 give 6 and
                            // 2.
                            var reading = new Readings.ElsReading(
                                msg.slice.sliceTime,
                                entry.temperature / numSlices,
                                entry.elsDetector / numSlices,
                                safeArrayAverage(current),
                                safeArrayAverage(voltage.Select(x => Math.Abs(x)).ToArray()),
                                current,
                                voltage,
                                spectraPositive,
                                spectraNegative,
                                (int)(taskData.numIntervals - taskData.intervalIndex) - 1,
                                numCycles,
                                entry.palsAmplitude / numSlices,
                                (int)taskData.intervalIndex - 1);

                            // The reading is sent first; the interval check then compares against
                            // ps.numIntervals, not the header's count, and stops the actor at the
                            // last interval without marking it sent.
                            return bind<Unit, Unit>(
                                CommonActions.send<Readings.Reading, SimpleExtra>(ps.dataRecv, Readings.Reading.NewEls(reading)),
                                _ =>
                                {
                                    if (interval >= ps.numIntervals - 1)
                                    {
                                        log.Info("Finished collection");
                                        return CommonActions.stop<Unit, SimpleExtra>();
                                    }
                                    data[interval].sent = true;
                                    return collectData(ps, log, data, dataPointsPerEFieldCycle);
                                });
                        }
                    }
                    // A completed ELS task that is too short, out of range or already sent is
                    // skipped, and the loop keeps waiting.
                    return collectData(ps, log, data, dataPointsPerEFieldCycle);
                }

                // A completed conductivity task sends its first 8 bytes as a double and then stops
                // the actor, even if intervals remain; a shorter blob falls through to keep
                // waiting.
                if (task.taskType == Slices.TaskType.Conductivity && task.status == Slices.TaskStatus.Complete)
                {
                    if (task.blob.Length >= sizeof(double))
                    {
                        log.Debug("Received conductivity data");
                        var conductivity = MemoryMarshal.Cast<byte, double>(task.blob.AsSpan())[0];
                        return bind<Unit, Unit>(
                            CommonActions.send<Readings.Reading, SimpleExtra>(ps.dataRecv, Readings.Reading.NewConductivity(conductivity)),
                            _ => CommonActions.stop<Unit, SimpleExtra>());
                    }
                }
            }

            // Any other payload, task type or status leaves data unchanged and keeps waiting.
            return collectData(ps, log, data, dataPointsPerEFieldCycle);
        }

        /// <summary>
        /// Supervisor loop: the Terminated message arrives because start watches the child; the
        /// typed wrapper lets its untyped ref be compared with child, and any other message repeats
        /// the wait.
        /// </summary>
        internal static CommonActions.ActionBase<Unit, SimpleExtra> waitForCancel(IActorRef<object> child) =>
            bind<object, Unit>(Actions.Receive.Any(), msg =>
            {
                if (msg is Cancel)
                {
                    return bind<Logger, Unit>(CommonActions.getLogger<SimpleExtra>(), log =>
                    {
                        log.Info("Collection cancelled");
                        return CommonActions.stop<Unit, SimpleExtra>();
                    });
                }
                if (msg is Akka.Actor.Terminated terminated && Equals(typed<object>(terminated.ActorRef), child))
                {
                    return CommonActions.stop<Unit, SimpleExtra>();
                }
                return waitForCancel(child);
            });

        /// <summary>
        /// Returns the supervisor, which accepts Cancel; it is spawned under ps.parent and creates
        /// the collection child on start.
        /// </summary>
        internal static IActorRef<Cancel> start(ActorParams ps, FSharpOption<double> eFieldFreq)
        {
            // Order matters: subscribe self, consume the first matching DataMsg without
            // accumulating it, send Started, and only then allocate Data and enter the loop.
            var runCollection = WAkka.Spawn.notPersisted(
                bind<Logger, Unit>(CommonActions.getLogger<SimpleExtra>(), log =>
                {
                    log.Info($"Starting ELS data collection, {ps.numIntervals} intervals");
                    return bind<IActorRef<object>, Unit>(CommonActions.getActor<object, SimpleExtra>(), self =>
                        bind<Unit, Unit>(
                            CommonActions.send<PubSub.Subscribe<DataStreamer.DataMsg>, SimpleExtra>(
                                ps.dataSub,
                                PubSub.Subscribe<DataStreamer.DataMsg>.NewSubscribe(self.Retype<DataStreamer.DataMsg>())),
                            _ => bind<Unit, Unit>(
                                CommonActions.ignoreResult<DataStreamer.DataMsg, SimpleExtra>(receiveData(ps)),
                                _ => bind<Unit, Unit>(
                                    CommonActions.send<Started, SimpleExtra>(ps.startRecv, new Started(ps.name)),
                                    _ =>
                                    {
                                        log.Debug("Receiving data");
                                        var data = new Data[ps.numIntervals];
                                        // Points per E-field cycle are round(500 / frequency),
                                        // e.g. 50 Hz gives 10 and 60 Hz gives round(8.33) = 8;
                                        // with no frequency each point counts as one cycle.
                                        var dataPointsPerEFieldCycle = eFieldFreq == null ? 1 : (int)Math.Round(500.0 / eFieldFreq.Value);
                                        return collectData(ps, log, data, dataPointsPerEFieldCycle);
                                    }))));
                }));

            var name = $"ELS-measurement-{ps.name}-supervisor";
            var props = WAkka.Common.Props.Named(name);
            // On any child exception: log it, send a CollectionError to errorRecv, and stop the
            // child; its Terminated message then ends waitForCancel and the supervisor.
            var strategy = new Akka.Actor.OneForOneStrategy(new Func<Exception, Akka.Actor.Directive>(err =>
            {
                // NLog logger named from the parent factory and the supervisor name.
                var logger = NLog.LogManager.GetLogger($"{ps.parent}/{name}");
                logger.Error($"Error running ELS measurement actor: {err}");
                ps.errorRecv.Tell(CollectionError.NewCollectionError(ps.name, err), Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
                return Akka.Actor.Directive.Stop;
            }));

            // Props are copied field by field from the named props so that only the supervisor
            // strategy differs.
            return WAkka.Spawn.spawn<Cancel>(
                ps.parent,
                new WAkka.Common.Props(props.name, props.dispatcher, props.mailbox, props.deploy, props.router, FSharpOption<Akka.Actor.SupervisorStrategy>.Some(strategy)),
                WAkka.Spawn.notPersisted(
                    bind<IActorRef<object>, Unit>(
                        CommonActions.createChild<IActorRef<object>, SimpleExtra>(
                            FuncConvert.FromFunc<Akka.Actor.IActorRefFactory, IActorRef<object>>(parent =>
                                WAkka.Spawn.spawn<object>(parent, WAkka.Common.Props.Named($"ELS-measurement-{ps.name}"), runCollection))),
                        child => bind<Unit, Unit>(
                            CommonActions.ignoreResult<Unit, SimpleExtra>(CommonActions.watch<object, SimpleExtra>(child)),
                            _ => waitForCancel(child)))));
        }
    }
}
