// Written new for the build: the start functions and receive steps of the DLS (single- and
// multi-daemon), MALS, HPLC Connect and camera data actors, which Dls.cs, Mals.cs, HplcConnect.cs
// and Camera.cs call or declare without their bodies. Each start spawns the actor and subscribes it
// to the data streams of the daemons it reads (an error lists the daemons that have no stream);
// each receive step turns the daemon's slices into readings for the reading receiver. ACF flags element: bit 0 set = a new
// integration started with this slice, bit 1 set = the integration is done (the ACF is final).
using System;
using Akka.Actor;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.FsUtilities;
using static Akkling.Actors;
using static TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal;
using static TORRETO.DynamoCore.Instrument.Data.Readings;
using DataMsg = TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg;
using SlicePayload = TORRETO.DynamoCore.Daemon.Streaming.Slices.SlicePayload;
using InstConsts = TORRETO.DynamoCore.Instrument.InstrumentConstants.InstrumentInfo;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using Subscriber = Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>;
using Subscribe = TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>;

namespace TORRETO.DynamoCore.Instrument.Data
{
  /// <summary>
  /// Helpers shared by the data actors for reading slice values and for spawning and subscribing an
  /// actor.
  /// </summary>
  internal static class ReceiveCommon
  {
    /// <summary>
    /// Reads the element at the mapping's inputIndex. An index past the slice length throws
    /// IndexOutOfRangeException.
    /// </summary>
    internal static double Value(SingleValueMapping m, double[] data) => MeasurementUnits.addUnits(data[m.inputIndex]);

    /// <summary>
    /// An absent mapping gives None (null), not zero.
    /// </summary>
    internal static FSharpOption<double> Value(FSharpOption<SingleValueMapping> m, double[] data) =>
      m == null ? null : FSharpOption<double>.Some(Value(m.Value, data));

    /// <summary>
    /// The flags are truncated to long before the bit test. For example, 3.0 gives 3, bit 1 is set,
    /// and the ACF is IntegrationDone. 1.0 gives Integrating.
    /// </summary>
    internal static Acf MakeAcf(double flags, double[] acf) =>
      (((long)flags) & 2L) != 0L ? Acf.NewIntegrationDone(acf) : Acf.NewIntegrating(acf);

    /// <summary>
    /// Bit 0 alone decides this, so flags 3.0 mark both a start and a finished integration.
    /// </summary>
    internal static bool IntegrationStart(double flags) => (((long)flags) & 1L) != 0L;

    /// <summary>
    /// Spawns the data actor and subscribes it to the stream of each needed daemon; when a daemon
    /// has no stream nothing is spawned and the missing daemons are returned.
    /// </summary>
    internal static FSharpResult<Akkling.ActorRefs.IActorRef<Unit>, E> start<E>(IActorRefFactory parent, FSharpList<DaemonType> needed, FSharpMap<DaemonType, Subscriber> daemons,
      FSharpFunc<Actor<DataMsg>, Effect<DataMsg>> body, Func<FSharpList<DaemonType>, E> missingDaemons)
    {
      // Each needed daemon becomes Ok(its subscriber), or Error(the daemon) when the map has no
      // entry for it.
      FSharpList<FSharpResult<Subscriber, DaemonType>> subs = ListModule.Map(FuncConvert.FromFunc<DaemonType, FSharpResult<Subscriber, DaemonType>>(d =>
        MapModule.TryFind(d, daemons) is FSharpOption<Subscriber> s ? FSharpResult<Subscriber, DaemonType>.NewOk(s.Value) : FSharpResult<Subscriber, DaemonType>.NewError(d)), needed);
      // The Error cases are collected as the list of missing daemons.
      FSharpList<DaemonType> missing = ListModule.Choose(Dls.MultiDaemon.ChooseMissingDaemon.Instance, subs);
      // Checking before spawning means a failed start leaves no actor behind and sends no
      // subscriptions.
      if (!missing.IsEmpty)
        return FSharpResult<Akkling.ActorRefs.IActorRef<Unit>, E>.NewError(missingDaemons(missing));
      // No name is given, so the actor system picks one.
      Akkling.ActorRefs.IActorRef<DataMsg> actor = Akkling.Spawn.spawn<DataMsg>(parent, null, Akkling.Props.Props<DataMsg>.Create<FunActor<DataMsg>, Actor<DataMsg>, DataMsg>(body));
      // The actor itself is the sender of each Subscribe.
      foreach (Subscriber sub in ListModule.Choose(Dls.MultiDaemon.ChooseSubscription.Instance, subs))
        sub.Tell(Subscribe.NewSubscribe(actor), actor.Underlying);
      // The caller gets the same actor typed as Unit. Its data arrives only through the
      // subscriptions.
      return FSharpResult<Akkling.ActorRefs.IActorRef<Unit>, E>.NewOk(actor.Retype<Unit>());
    }
  }

  internal static partial class Dls
  {
    internal static partial class SingleDaemon
    {
      /// <summary>
      /// The loop starts with the unit argument, passed as null.
      /// </summary>
      internal static Effect<DataMsg> run(InstConsts instConsts, DlsSingleDaemonMapping.DlsSliceMapping mapping, Akkling.ActorRefs.IActorRef<Reading> recv, Actor<DataMsg> ctx) =>
        loop(instConsts, mapping, recv, ctx, null);

      /// <summary>
      /// The single-daemon actor needs only the DLS daemon mapping.dic.
      /// </summary>
      internal static FSharpResult<Akkling.ActorRefs.IActorRef<Unit>, DlsError> start(IActorRefFactory parent, FSharpMap<DaemonType, Subscriber> daemons, InstConsts instConsts, DlsSingleDaemonMapping.DlsSliceMapping mapping, Akkling.ActorRefs.IActorRef<Reading> recv) =>
        ReceiveCommon.start(parent, FSharpList<DaemonType>.Cons(mapping.dic, FSharpList<DaemonType>.Empty), daemons, new SingleDaemonProps(instConsts, mapping, recv), DlsError.NewMissingDaemons);

      internal sealed partial class SingleDaemonReceive
      {
        /// <summary>Every data slice of the DLS daemon gives one DLS reading.</summary>
        public override Effect<DataMsg> Invoke(DataMsg msg)
        {
          // Non-data payloads and slices from other daemons are dropped, and the loop still
          // continues.
          if (msg.slice.slicePayload is SlicePayload.Data payload && msg.daemon.Equals(mapping.dic))
          {
            double[] data = payload.item.sliceData;
            double intTime = ReceiveCommon.Value(mapping.did, data);
            double flags = ReceiveCommon.Value(mapping.dif, data);
            // The slice is cut to end at the ACF element's last double before decoding from its
            // start index. Array.truncate returns the whole array when the slice is shorter.
            double[] acf = Private.trimAcf(instConsts, intTime, Private.decodeAcf(mapping.die.startIndex, ArrayModule.Truncate(mapping.die.startIndex + mapping.die.numDoubles, data)));
            // With no SLS mapping, the reading carries None for SLS.
            FSharpOption<SlsReading> sls = mapping.dim == null ? null : FSharpOption<SlsReading>.Some(new SlsReading(
              ReceiveCommon.Value(mapping.dim.Value.slsIntensity, data), ReceiveCommon.Value(mapping.dim.Value.forwardMonitor, data), ReceiveCommon.Value(mapping.dim.Value.laserMonitor, data)));
            FSharpOption<double[]> fanSpeed = mapping.din == null ? null : FSharpOption<double[]>.Some(Private.getSliceElementData(mapping.din.Value.startIndex, mapping.din.Value.numDoubles, data));
            DlsReading reading = new DlsReading(msg.slice.sliceTime, intTime, ReceiveCommon.Value(mapping.dig, data),
              ReceiveCommon.Value(mapping.dih, data), ReceiveCommon.Value(mapping.dii, data), ReceiveCommon.Value(mapping.dik, data), ReceiveCommon.Value(mapping.dil, data),
              ReceiveCommon.IntegrationStart(flags), ReceiveCommon.MakeAcf(flags, acf), sls, fanSpeed, ReceiveCommon.Value(mapping.dio, data),
              ReceiveCommon.Value(mapping.dij, data), ReceiveCommon.Value(mapping.diq, data), ReceiveCommon.Value(mapping.dip, data));
            recv.Tell(Reading.NewDls(reading), ctx.Self.Underlying);
          }
          // The actor keeps receiving whether or not a reading was sent.
          return loop(instConsts, mapping, recv, ctx, null);
        }
      }
    }

    internal static partial class MultiDaemon
    {
      /// <summary>
      /// Every daemon in NeededDaemons must have a stream, or nothing is spawned.
      /// </summary>
      internal static FSharpResult<Akkling.ActorRefs.IActorRef<Unit>, DlsError> start(IActorRefFactory parent, FSharpMap<DaemonType, Subscriber> daemons, InstConsts instConsts, DlsMultiDaemonMapping.DlsSliceMapping mapping, Akkling.ActorRefs.IActorRef<Reading> recv) =>
        ReceiveCommon.start(parent, mapping.NeededDaemons, daemons, new MultiDaemonProps(instConsts, mapping, recv), DlsError.NewMissingDaemons);

      internal sealed partial class HandleSlicesReceive
      {
        /// <summary>
        /// Every data slice is added to the aggregators of its daemon. A slice of the DLS daemon
        /// carries the ACF; once a reading's duration has passed since the reading started, the
        /// averages of all channels and that ACF make one DLS reading, and the next reading starts.
        /// </summary>
        public override Effect<DataMsg> Invoke(DataMsg msg)
        {
          // Data slices from every subscribed daemon feed the aggregators, and each aggregator is
          // given the slice's daemon along with the data.
          if (msg.slice.slicePayload is SlicePayload.Data payload)
          {
            double[] data = payload.item.sliceData;
            DaemonType daemon = msg.daemon;
            foreach (Aggregator agg in new[] { dlsIntensity, temperature, systemTemperature, benchTemperature, palsAmplitude, n2Pressure, slsIntensity, forwardMonitor, laserMonitor, fanSpeed, laserDriveCurrent, eFieldCurrent, eFieldVoltage })
              agg.Add(daemon, data);
            // Only DLS daemon slices read the ACF flags and can close a reading. Slices from other
            // daemons only accumulate.
            if (daemon.Equals(mapping.dhn))
            {
              double flags = ReceiveCommon.Value(mapping.dhq, data);
              // acfStart is sticky. Once any slice in the window starts an integration, it stays
              // true until the reading is sent.
              if (ReceiveCommon.IntegrationStart(flags))
                acfStart.contents = true;
              // With a start time of 10.0 and a duration of 1.0, a slice at 10.9 only accumulates,
              // while a slice at 11.0 closes the reading.
              if (msg.slice.sliceTime - readingStartTime.contents >= readingDuration)
              {
                double intTime = ReceiveCommon.Value(mapping.dho, data);
                double[] acf = Private.trimAcf(instConsts, intTime, Private.decodeAcf(mapping.dhp.startIndex, ArrayModule.Truncate(mapping.dhp.startIndex + mapping.dhp.numDoubles, data)));
                // Optional channels whose has-flag is false become None rather than an average.
                FSharpOption<double> opt(bool has, Aggregator a) => has ? FSharpOption<double>.Some(first(a)) : null;
                DlsReading reading = new DlsReading(msg.slice.sliceTime, intTime, first(temperature), opt(hasSystemTemperature, systemTemperature), opt(hasBenchTemp, benchTemperature),
                  first(dlsIntensity), first(n2Pressure), acfStart.contents, ReceiveCommon.MakeAcf(flags, acf),
                  hasSls ? FSharpOption<SlsReading>.Some(new SlsReading(first(slsIntensity), first(forwardMonitor), first(laserMonitor))) : null,
                  hasFanSpeed ? FSharpOption<double[]>.Some(fanSpeed.Avg) : null, opt(hasLaserDriveCurrent, laserDriveCurrent), opt(hasPalsAmplitude, palsAmplitude),
                  opt(hasEFieldCurrent, eFieldCurrent), opt(hasEFieldVoltage, eFieldVoltage));
                recv.Tell(Reading.NewDls(reading), ctx.Self.Underlying);
                // The reading is built before clearing, so the closing slice's data counts toward
                // the reading just sent, not the next one.
                foreach (Aggregator agg in new[] { dlsIntensity, temperature, systemTemperature, benchTemperature, palsAmplitude, n2Pressure, slsIntensity, forwardMonitor, laserMonitor, fanSpeed, laserDriveCurrent, eFieldCurrent, eFieldVoltage })
                  agg.Clear();
                // The next window starts at the closing slice's time, not at the time of the next
                // slice.
                readingStartTime.contents = msg.slice.sliceTime;
                acfStart.contents = false;
              }
            }
          }
          // The same ref cells and aggregators carry on into the next step. acqStart is the cell
          // that acfStart reads.
          return new HandleSlicesDelay(instConsts, mapping, recv, ctx, readingDuration, dlsIntensity, temperature, hasSystemTemperature, systemTemperature, hasBenchTemp, benchTemperature, hasPalsAmplitude, palsAmplitude, n2Pressure, hasSls, slsIntensity, forwardMonitor, laserMonitor, hasFanSpeed, fanSpeed, hasLaserDriveCurrent, laserDriveCurrent, hasEFieldCurrent, eFieldCurrent, hasEFieldVoltage, eFieldVoltage, readingStartTime, acqStart).Invoke(null);
        }

        /// <summary>
        /// An aggregator with no samples gives an empty average, so its channel reads 0.0.
        /// </summary>
        private static double first(Aggregator a)
        {
          double[] avg = a.Avg;
          return avg.Length > 0 ? avg[0] : 0.0;
        }

        /// <summary>
        /// This is the same ref cell as acqStart, so a write through either name is seen by both.
        /// </summary>
        private FSharpRef<bool> acfStart => acqStart;
      }
    }
  }

  internal static partial class Mals
  {
    internal static partial class MalsDaemon
    {
      internal static Effect<DataMsg> run(MalsMapping mapping, Akkling.ActorRefs.IActorRef<Reading> recv, Actor<DataMsg> ctx) =>
        receiveMessage(mapping, recv, ctx, null);

      /// <summary>
      /// The MALS actor needs only mapping.daemon.
      /// </summary>
      internal static FSharpResult<Akkling.ActorRefs.IActorRef<Unit>, MalsError> start(IActorRefFactory parent, FSharpMap<DaemonType, Subscriber> daemons, MalsMapping mapping, Akkling.ActorRefs.IActorRef<Reading> recv) =>
        ReceiveCommon.start(parent, FSharpList<DaemonType>.Cons(mapping.daemon, FSharpList<DaemonType>.Empty), daemons, new ActorBody(mapping, recv), MalsError.NewMissingDaemons);

      internal sealed partial class MessageHandler
      {
        /// <summary>Every data slice of the MALS daemon gives one MALS reading.</summary>
        public override Effect<DataMsg> Invoke(DataMsg msg)
        {
          // Only data slices of the mapping's daemon make readings. Everything else is ignored.
          if (msg.slice.slicePayload is SlicePayload.Data payload && msg.daemon.Equals(mapping._daemon))
          {
            double[] data = payload.item.sliceData;
            // A missing auto-inject counter reads 0. When present, its raw slice value is
            // truncated to int without addUnits.
            MalsReading reading = new MalsReading(msg.slice.sliceTime, ReceiveCommon.Value(mapping._temperature, data),
              Private.getSliceElementData(mapping._lsDetectors, data), ReceiveCommon.Value(mapping._laserMonitor, data), ReceiveCommon.Value(mapping._forwardMonitor, data),
              Private.getSliceElementData(mapping._auxInputs, data), mapping._autoInjectCounter == null ? 0 : (int)data[mapping._autoInjectCounter.Value.inputIndex]);
            recv.Tell(Reading.NewMals(reading), ctx.Self.Underlying);
          }
          return receiveMessage(mapping, recv, ctx, null);
        }
      }
    }
  }

  public static partial class Camera
  {
    internal static partial class CameraDaemon
    {
      /// <summary>
      /// The loop starts with the unit argument, passed as null.
      /// </summary>
      internal static Effect<DataMsg> run(Akkling.ActorRefs.IActorRef<Reading> recv, Actor<DataMsg> ctx) => receiveLoop(recv, ctx, null);

      /// <summary>The camera reads the additional (high resolution) stream of its daemon when there is one.</summary>
      internal static FSharpResult<Akkling.ActorRefs.IActorRef<Unit>, CameraError> start(IActorRefFactory parent, DaemonType requiredDaemon, FSharpMap<DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<Subscriber>> daemons, Akkling.ActorRefs.IActorRef<Reading> recv) =>
        ReceiveCommon.start(parent, FSharpList<DaemonType>.Cons(requiredDaemon, FSharpList<DaemonType>.Empty),
          MapModule.Map(FuncConvert.FromFunc<DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<Subscriber>, Subscriber>((d, s) => s.additionalStream != null ? s.additionalStream.Value : s.mainStream), daemons),
          new RunActor(recv), CameraError.NewMissingDaemons);

      internal sealed partial class ReceiveHandler
      {
        /// <summary>
        /// A camera task slice carrying an image gives a camera reading with the task's id; a bare
        /// blob slice gives one without an id.
        /// </summary>
        public override Effect<DataMsg> Invoke(DataMsg msg)
        {
          // Task slices with a null or empty blob are dropped, as are all other payload kinds.
          switch (msg.slice.slicePayload)
          {
            case SlicePayload.Task task when task.item.blob != null && task.item.blob.Length > 0:
              // systemId is cast to int to become the reading's id.
              recv.Tell(Reading.NewCameraImage(new CameraReading(FSharpOption<int>.Some((int)task.item.systemId), task.item.blob)), ctx.Self.Underlying);
              break;
            case SlicePayload.Blob blob:
              recv.Tell(Reading.NewCameraImage(new CameraReading(null, blob.item.blob)), ctx.Self.Underlying);
              break;
          }
          return receiveLoop(recv, ctx, null);
        }
      }
    }
  }

  internal static partial class HplcConnect
  {
    internal static class HplcConnectDaemon
    {
      /// <summary>
      /// The HPLC Connect actor needs only mapping.daemon.
      /// </summary>
      internal static FSharpResult<Akkling.ActorRefs.IActorRef<Unit>, HplcConnectError> start(IActorRefFactory parent, FSharpMap<DaemonType, Subscriber> daemons, HplcConnectMapping mapping, Akkling.ActorRefs.IActorRef<Reading> recv) =>
        ReceiveCommon.start(parent, FSharpList<DaemonType>.Cons(mapping.daemon, FSharpList<DaemonType>.Empty), daemons,
          FuncConvert.FromFunc<Actor<DataMsg>, Effect<DataMsg>>(ctx => receive(mapping, recv, ctx)), HplcConnectError.NewMissingDaemons);

      /// <summary>Every data slice of the HPLC Connect daemon gives one HPLC Connect reading.</summary>
      internal static Effect<DataMsg> receive(HplcConnectMapping mapping, Akkling.ActorRefs.IActorRef<Reading> recv, Actor<DataMsg> ctx) =>
        Akkling.ComputationExpressions.actor.Bind<DataMsg>(ctx.Receive(), FuncConvert.FromFunc<DataMsg, Effect<DataMsg>>(msg =>
        {
          // Only data slices of the mapping's daemon make readings.
          if (msg.slice.slicePayload is SlicePayload.Data payload && msg.daemon.Equals(mapping.daemon))
          {
            double[] data = payload.item.sliceData;
            recv.Tell(Reading.NewHplcConnect(new HplcConnectReading(msg.slice.sliceTime, ReceiveCommon.Value(mapping.pressure, data), ReceiveCommon.Value(mapping.ripple, data),
              ReceiveCommon.Value(mapping.flowRate, data), Private.getSliceElementData(mapping.uv, data))), ctx.Self.Underlying);
          }
          // The handler re-arms itself after every message, whether or not a reading was sent.
          return receive(mapping, recv, ctx);
        }));
    }
  }

  /// <summary>The pressurization (Atlas) data actor: every data slice of its daemon gives one pressurization reading.</summary>
  internal static class Pressurization
  {
    /// <summary>
    /// The error type here is a plain string, unlike the typed errors of the other actors.
    /// </summary>
    internal static FSharpResult<Akkling.ActorRefs.IActorRef<Unit>, string> create(IActorRefFactory parent, FSharpOption<PressurizationMapping> mapping, Akkling.ActorRefs.IActorRef<Reading> recv, FSharpMap<DaemonType, Subscriber> daemons)
    {
      // With no mapping, no actor is spawned and no subscription is made.
      if (mapping == null)
        return FSharpResult<Akkling.ActorRefs.IActorRef<Unit>, string>.NewError("Pressurization not supported");
      PressurizationMapping m = mapping.Value;
      // The missing daemons are formatted with %A into the error text.
      return ReceiveCommon.start(parent, FSharpList<DaemonType>.Cons(m.daemon, FSharpList<DaemonType>.Empty), daemons,
        FuncConvert.FromFunc<Actor<DataMsg>, Effect<DataMsg>>(ctx => receive(m, recv, ctx)),
        missing => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FSharpList<DaemonType>, string>, Unit, string, string, FSharpList<DaemonType>>("Missing daemons %A")).Invoke(missing));
    }

    internal static Effect<DataMsg> receive(PressurizationMapping mapping, Akkling.ActorRefs.IActorRef<Reading> recv, Actor<DataMsg> ctx) =>
      Akkling.ComputationExpressions.actor.Bind<DataMsg>(ctx.Receive(), FuncConvert.FromFunc<DataMsg, Effect<DataMsg>>(msg =>
      {
        // Only data slices of the mapping's daemon make readings.
        if (msg.slice.slicePayload is SlicePayload.Data payload && msg.daemon.Equals(mapping.daemon))
        {
          double[] data = payload.item.sliceData;
          // Valve temperatures are read through the HPLC Connect slice helper.
          recv.Tell(Reading.NewPressurization(new PressurizationReading(msg.slice.sliceTime, ReceiveCommon.Value(mapping.pressure, data), ReceiveCommon.Value(mapping.highResolutionPressure, data),
            ReceiveCommon.Value(mapping.chassisTemperature, data), ReceiveCommon.Value(mapping.electronicsTemperature, data), HplcConnect.Private.getSliceElementData(mapping.valveTemperatures, data),
            ReceiveCommon.Value(mapping.valveTempControlPower, data))), ctx.Self.Underlying);
        }
        return receive(mapping, recv, ctx);
      }));
  }
}
