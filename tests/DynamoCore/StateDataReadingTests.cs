using System;
using System.Linq;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.AkkaUtilities;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Daemon.Streaming;
using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Instrument.Data;
using Xunit;
using static Akkling.ActorRefs;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using SliceElement = TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement;
using Info = TORRETO.DynamoCore.Instrument.Data.DataMapping.MultiDaemonMappingInfo;

namespace TORRETO.Tests.DynamoCore
{
    /// <summary>
    /// Readings made from daemon data: the slice mapping of a ZetaStar (DLS aggregated from the Dls
    /// and ZetaStarNeon daemons, with SLS; ELS from ZetaStarNeon) is built from the daemons' slice
    /// descriptions, and the data actors turn the daemons' slices into DLS (with SLS) and ELS readings.
    /// </summary>
    public class StateDataReadingTests
    {
        private static readonly TimeSpan wait = TimeSpan.FromSeconds(15);
        private static readonly DaemonType neon = DaemonType.ZetaStarNeon, dls = DaemonType.Dls;

        /// <summary>
        /// Listed in slice order. The index of each name becomes its element position in the neon
        /// slice.
        /// </summary>
        private static readonly string[] neonNames =
        {
            "Cell Temperature", "System Temperature", "Heated Line Temperature", "Dry Gas Pressure", "LS Detector", "Forward Monitor",
            "Laser Monitor", "Fan Speed", "Laser Drive Current", "ELS Detector", "ELS Detector Beat Amplitude", "Electric Field Current",
            "Electric Field Voltage", "Interval Index",
        };

        private static readonly FSharpMap<DaemonType, SliceElement[]> sliceElements = MapModule.OfList(ListModule.OfSeq(new[]
        {
            Tuple.Create(neon, neonNames.Select((n, i) => new SliceElement(n, 1, 1, i)).ToArray()),
            Tuple.Create(dls, new[] { new SliceElement("Integration Time", 1, 1, 0), new SliceElement("Intensity", 1, 1, 1), new SliceElement("Flags", 1, 1, 2), new SliceElement("Correlation", 2, 1, 3) }),
        }));

        /// <summary>
        /// Shorthand for an optional value read from the neon daemon.
        /// </summary>
        private static FSharpOption<Info> Some(string name) => FSharpOption<Info>.Some(new Info(name, neon));

        /// <summary>
        /// Cell temperature can be renamed to one the daemon does not publish, to make the mapping
        /// fail.
        /// </summary>
        private static DataMapping.SliceMappingInfo ZetaStarMapping(string cellTemperature = "Cell Temperature") =>
            new DataMapping.SliceMappingInfo(
                DataMapping.DlsMappingInfo.NewMultiDaemonAggregation(new DataMapping.DlsMappingMultiDaemonAggregation(1.0, dls,
                    new DataMapping.DlsMappingInfo<Info>("Integration Time", "Correlation", "Flags", "Intensity", new Info(cellTemperature, neon),
                        Some("System Temperature"), Some("Heated Line Temperature"), new Info("Dry Gas Pressure", neon),
                        FSharpOption<DataMapping.SlsMappingInfo<Info>>.Some(new DataMapping.SlsMappingInfo<Info>(new Info("LS Detector", neon), new Info("Forward Monitor", neon), new Info("Laser Monitor", neon))),
                        Some("Fan Speed"), Some("Laser Drive Current"), Some("ELS Detector Beat Amplitude"), Some("Electric Field Current"), Some("Electric Field Voltage")))),
                null,
                FSharpOption<DataMapping.ElsMappingInfo>.Some(new DataMapping.ElsMappingInfo(neon, "Interval Index", "Cell Temperature", "ELS Detector",
                    "Electric Field Current", "Electric Field Voltage", "ELS Detector Beat Amplitude")),
                null, null, null, null);

        /// <summary>
        /// Mask 0, so these slices carry no alarm bits.
        /// </summary>
        private static DataStreamer.DataMsg Data(DaemonType daemon, double time, params double[] values) =>
            new DataStreamer.DataMsg(daemon, new Slices.Slice(time, 0UL, Slices.SlicePayload.NewData(new Slices.DataSlice(values))));

        /// <summary>Neon slice: cell temperature, LS detector and ELS detector as given, the rest fixed.</summary>
        private static DataStreamer.DataMsg NeonData(double time, double cellTemperature, double lsDetector, double elsDetector) =>
            Data(neon, time, cellTemperature, 30.0, 35.0, 2.0, lsDetector, 2.0, 1.5, 3000.0, 60.0, elsDetector, 5.0, 0.01, 10.0, 0.0);

        private static IActorRef<Readings.Reading> Typed(IActorRef r) => new TypedActorRef<Readings.Reading>(r);

        /// <summary>
        /// The data actor first subscribes to the stream. The test then sends slices straight to
        /// the subscriber that subscription names.
        /// </summary>
        private static IActorRef<DataStreamer.DataMsg> SubscriberOf(System.Collections.Concurrent.BlockingCollection<object> subscriptions) =>
            Assert.IsType<PubSub.Subscribe<DataStreamer.DataMsg>.SubscribeCase>(subscriptions.Take(wait)).Item;

        [Fact]
        public void Dls_and_sls_readings_are_averaged_from_both_daemons_over_a_reading_period()
        {
            using var system = ActorSystem.Create("dls-readings");
            var mapping = DataMapping.Internal.mapSlices(sliceElements, ZetaStarMapping());
            Assert.True(mapping.IsOk, mapping.IsOk ? "" : mapping.ErrorValue);
            var (dlsStreamRef, dlsStream) = Collector.Start(system);
            var (neonStreamRef, neonStream) = Collector.Start(system);
            var (readingsRef, readings) = Collector.Start(system);
            var streams = MapModule.OfList(ListModule.OfSeq(new[]
            {
                Tuple.Create(dls, (IActorRef<PubSub.Subscribe<DataStreamer.DataMsg>>)new TypedActorRef<PubSub.Subscribe<DataStreamer.DataMsg>>(dlsStreamRef)),
                Tuple.Create(neon, (IActorRef<PubSub.Subscribe<DataStreamer.DataMsg>>)new TypedActorRef<PubSub.Subscribe<DataStreamer.DataMsg>>(neonStreamRef)),
            }));
            var instConsts = new InstrumentConstants.InstrumentInfo("S1", "OB-S1", "pc", null, "ZetaStar", null, null, null, null, null, null, null, false, null);

            var started = Dls.create(system, instConsts, mapping.ResultValue.dls, Typed(readingsRef), streams);
            Assert.True(started.IsOk);
            // Both subscriptions must arrive before slices are sent, or the first slices would
            // reach no one.
            var fromDls = SubscriberOf(dlsStream);
            var fromNeon = SubscriberOf(neonStream);

            float[] acf = { 0.9f, 0.5f, 0.2f, 0.1f };
            // The four floats fill 16 bytes, split into two doubles of bytes 0–7 and 8–15, because
            // slice values are doubles. BitConverter packs and unpacks them in the same byte
            // order.
            double[] acfSlots = { BitConverter.ToDouble(acf.SelectMany(BitConverter.GetBytes).Take(8).ToArray()), BitConverter.ToDouble(acf.SelectMany(BitConverter.GetBytes).Skip(8).ToArray()) };
            fromDls.Tell(Data(dls, 100.0, 1.0, 500.0, 3.0, acfSlots[0], acfSlots[1]), ActorRefs.NoSender);   // starts the reading period
            fromNeon.Tell(NeonData(100.2, 25.0, 0.1, 100.0), ActorRefs.NoSender);
            fromNeon.Tell(NeonData(100.6, 27.0, 0.3, 100.0), ActorRefs.NoSender);
            // This slice closes the period at time 101. Its intensity of 1000 is reported, not the
            // mean of 750.
            fromDls.Tell(Data(dls, 101.0, 1.0, 1000.0, 3.0, acfSlots[0], acfSlots[1]), ActorRefs.NoSender);

            var reading = Assert.IsType<Readings.Reading.Dls>(readings.Take(wait)).Item;
            Assert.Equal(101.0, reading.time);
            // Mean of the neon slices inside the period: (25 + 27) / 2 = 26.
            Assert.Equal(26.0, reading.temperature, 9);
            Assert.Equal(1000.0, reading.dlsIntensity);
            Assert.True(reading.acfIntegrationStart);
            // Each float is widened to double, so the unpacked correlation must match exactly.
            Assert.Equal(acf.Select(x => (double)x), Assert.IsType<Readings.Acf.IntegrationDone>(reading.acf).Item);
            // Mean LS detector: (0.1 + 0.3) / 2 = 0.2. Forward and laser monitor are the fixed 2.0
            // and 1.5.
            Assert.Equal(0.2, reading.sls.Value.slsIntensity, 9);
            Assert.Equal(2.0, reading.sls.Value.forwardMonitor, 9);
            Assert.Equal(1.5, reading.sls.Value.laserMonitor, 9);
        }

        [Fact]
        public void Els_reading_comes_from_the_interval_slices_and_the_interval_task()
        {
            using var system = ActorSystem.Create("els-readings");
            var mapping = DataMapping.Internal.mapSlices(sliceElements, ZetaStarMapping());
            var (streamRef, stream) = Collector.Start(system);
            var (startRef, starts) = Collector.Start(system);
            var (errorRef, _) = Collector.Start(system);
            var (readingsRef, readings) = Collector.Start(system);
            Els.start(new Els.ActorParams(system, "test", mapping.ResultValue.els.Value, 1,
                new TypedActorRef<PubSub.Subscribe<DataStreamer.DataMsg>>(streamRef), new TypedActorRef<Els.Started>(startRef),
                new TypedActorRef<Els.CollectionError>(errorRef), Typed(readingsRef)), null);
            var fromNeon = SubscriberOf(stream);

            fromNeon.Tell(NeonData(100.0, 20.0, 0.1, 1.0), ActorRefs.NoSender);   // only starts the collection
            Assert.IsType<Els.Started>(starts.Take(wait));
            // Only slices after the starting one count. Including its 20 °C and 1.0 would give a
            // temperature of 24 and an intensity near 100.33.
            fromNeon.Tell(NeonData(100.1, 25.0, 0.1, 100.0), ActorRefs.NoSender);
            fromNeon.Tell(NeonData(100.2, 27.0, 0.1, 200.0), ActorRefs.NoSender);
            // Task of interval 0 of 1: header (interval, intervals, 2 positive, 2 negative spectra
            // points, no current or voltage points), then the spectra.
            var blob = new[] { 0u, 1u, 2u, 2u, 0u, 0u }.SelectMany(BitConverter.GetBytes).Concat(BitConverter.GetBytes(0UL))
                .Concat(new[] { 1.0, 2.0, 3.0, 4.0 }.SelectMany(BitConverter.GetBytes)).ToArray();
            // The completed task slice closes the interval and produces the reading.
            fromNeon.Tell(new DataStreamer.DataMsg(neon, new Slices.Slice(100.3, 0UL, Slices.SlicePayload.NewTask(
                new Slices.TaskSlice(1u, 0u, Slices.TaskType.ElsData, Slices.TaskStatus.Complete, blob)))), ActorRefs.NoSender);

            var reading = Assert.IsType<Readings.Reading.Els>(readings.Take(wait)).Item;
            Assert.Equal(26.0, reading.temperature, 9);
            // Mean ELS detector: (100 + 200) / 2 = 150. The amplitude is the fixed 5.0.
            Assert.Equal(150.0, reading.intensity, 9);
            Assert.Equal(5.0, reading.palsAmplitude, 9);
            // The first two spectra points are positive, the next two negative, as set in the
            // header.
            Assert.Equal(new[] { 1.0, 2.0 }, reading.posData);
            Assert.Equal(new[] { 3.0, 4.0 }, reading.negData);
        }

        /// <summary>
        /// A mapping that names a value the daemon does not publish, or a daemon that sent no slice
        /// description, fails with a message naming what is missing.
        /// </summary>
        [Theory]
        [InlineData("Cell Temp", "Cell Temp")]
        [InlineData(null, "Dls")]
        public void Mapping_fails_naming_the_missing_value_or_daemon(string cellTemperature, string named)
        {
            // Null drops the whole Dls entry, so the error must name the daemon "Dls".
            var elements = cellTemperature == null ? MapModule.Remove(dls, sliceElements) : sliceElements;
            // The correct name is kept when the daemon is dropped, so only one thing is missing.
            var mapping = DataMapping.Internal.mapSlices(elements, ZetaStarMapping(cellTemperature ?? "Cell Temperature"));
            Assert.True(mapping.IsError);
            Assert.Contains(named, mapping.ErrorValue);
        }
    }
}
