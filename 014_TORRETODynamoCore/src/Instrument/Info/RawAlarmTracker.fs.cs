/*
 * Spawns a per-daemon actor that turns the daemon's data stream into raw alarm updates sent to a
 * receiver. HandleFirstMessage handles the first message, reporting every alarm whose bit is set
 * in the slice's alarm mask as on. That message and every later one then go through HandleMessage,
 * which forwards alarm-payload slices with their id and state. HandleMessage returns bhv to wait
 * for the next message, so the actor loops holding nothing but the daemon and the receiver.
 */
using System;
using Microsoft.FSharp.Core;
using Akka.Actor;
using Akka.Event;
using Akkling;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using FsToolkit.ErrorHandling;
using NLog;
using Newtonsoft.Json;
using WAkka;
using WAkka.Common;
using TORRETO.FsUtilities;
using TORRETO.DynamoCore;
using TORRETO.DynamoCore.Daemon;
using static TORRETO.DynamoCore.Daemon.Control.Common;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Daemon.Streaming.ConnectionState;
using static TORRETO.DynamoCore.Daemon.Streaming.DataStreamer;
using static TORRETO.DynamoCore.Daemon.Streaming.Types;

namespace TORRETO.DynamoCore.Instrument.Info
{
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    internal static class RawAlarmTracker
    {
        /// <summary>
        /// Waits for the next message and hands it to HandleMessage; the unit argument lets it be
        /// called afresh on each loop.
        /// </summary>
        internal static Effect<DataMsg> bhv(DaemonType daemon, IActorRef<Types.RawAlarmUpdate> recv, Actor<DataMsg> ctx, Unit unitVar0)
        {
            return Akkling.ComputationExpressions.actor.Bind<DataMsg>(ctx.Receive(), new HandleMessage(daemon, recv, ctx));
        }

        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        internal static IActorRef<DataMsg> start(IActorRefFactory parent, DaemonType daemon, IActorRef<Types.RawAlarmUpdate> recv)
        {
            // The actor name is "raw-alarm-tracking-" followed by the daemon name, so a daemon
            // named X gives raw-alarm-tracking-X; Akka names must be unique among siblings, so one
            // parent can hold only one tracker per daemon name.
            return Akkling.Spawn.spawn<DataMsg>(parent, PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, string>("raw-alarm-tracking-%s%P()", new object[] { daemon.Name }, null)), (Akkling.Props.Props<DataMsg>.Create<FunActor<DataMsg>, Actor<DataMsg>, DataMsg>(new TrackerBehavior(daemon, recv))));
        }

        [Serializable]
        internal sealed partial class HandleMessage : FSharpFunc<DataMsg, Effect<DataMsg>>
        {
            public DaemonType daemon;
            public IActorRef<Types.RawAlarmUpdate> recv;
            public Actor<DataMsg> ctx;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal HandleMessage(DaemonType daemon, IActorRef<Types.RawAlarmUpdate> recv, Actor<DataMsg> ctx)
            {
                this.daemon = daemon;
                this.recv = recv;
                this.ctx = ctx;
            }

            /// <summary>
            /// An alarm slice of the daemon's stream is passed on as a raw alarm update; then the
            /// next message is awaited (bhv). Written from its callers.
            /// </summary>
            public override Effect<DataMsg> Invoke(DataMsg msg)
            {
                if (msg.slice.slicePayload is Daemon.Streaming.Slices.SlicePayload.Alarm alarm)
                {
                    // Each alarm slice yields one update with the slice's own id and state, so
                    // both on and off changes are forwarded; any other payload sends nothing. The
                    // tracker's own ref is the sender.
                    recv.Tell(new Types.RawAlarmUpdate(daemon, alarm.Item.alarmId, alarm.Item.alarmState), ctx.Self.Underlying);
                }
                return bhv(daemon, recv, ctx, null);
            }
        }

        [Serializable]
        internal sealed partial class HandleFirstMessage : FSharpFunc<DataMsg, Effect<DataMsg>>
        {
            public DaemonType daemon;
            public IActorRef<Types.RawAlarmUpdate> recv;
            public Actor<DataMsg> ctx;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal HandleFirstMessage(DaemonType daemon, IActorRef<Types.RawAlarmUpdate> recv, Actor<DataMsg> ctx)
            {
                this.daemon = daemon;
                this.recv = recv;
                this.ctx = ctx;
            }

            /// <summary>
            /// The first message tells which alarms are already on (its alarm bits, bit i being
            /// alarm i); it is then handled like any other. Written from its callers.
            /// </summary>
            public override Effect<DataMsg> Invoke(DataMsg msg)
            {
                ulong alarms = msg.slice.sliceAlarms;
                // Covers all 64 bits of the ulong mask; for example, a mask of 5 (binary 101)
                // sends on-updates for alarms 0 and 2. Clear bits send nothing, so alarms that are
                // off are not reported here.
                for (int alarmId = 0; alarmId < 64; alarmId++)
                {
                    if ((alarms & (1UL << alarmId)) != 0UL)
                    {
                        recv.Tell(new Types.RawAlarmUpdate(daemon, alarmId, true), ctx.Self.Underlying);
                    }
                }
                // The first message is also checked for an alarm payload, so it can produce a
                // further update for an alarm its bit has already announced.
                return new HandleMessage(daemon, recv, ctx).Invoke(msg);
            }
        }

        [Serializable]
        internal sealed class TrackerBehavior : FSharpFunc<Actor<DataMsg>, Effect<DataMsg>>
        {
            public DaemonType daemon;
            public IActorRef<Types.RawAlarmUpdate> recv;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TrackerBehavior(DaemonType daemon, IActorRef<Types.RawAlarmUpdate> recv)
            {
                this.daemon = daemon;
                this.recv = recv;
            }

            /// <summary>
            /// Runs once when the actor starts: only the first receive goes to HandleFirstMessage,
            /// and later ones reach HandleMessage through bhv.
            /// </summary>
            public override Effect<DataMsg> Invoke(Actor<DataMsg> ctx)
            {
                return Akkling.ComputationExpressions.actor.Bind<DataMsg>(ctx.Receive(), new HandleFirstMessage(daemon, recv, ctx));
            }
        }
    }
}
