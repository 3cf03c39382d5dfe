using System;
using System.Threading;
using Akka.Actor;
using Akka.Event;
using Akka.IO;
using Microsoft.FSharp.Core;
using TORRETO.AkkaUtilities;
using TORRETO.DynamoCore.Daemon.Integration.Internal;
using TORRETO.DynamoCore.Daemon.Streaming.ByteStream.Internal;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using EndPoint = TORRETO.FsUtilities.EndPoint.HostPort;

namespace TORRETO.DynamoCore.Daemon.Streaming {
    /// <summary>
    /// The actor that reads a data daemon's stream (its short form stands in g/m; this full form is
    /// written from its callers in ConnectionMonitor). It connects over Akka.IO TCP, tells its
    /// monitor Tcp.Connected, publishes every slice it reads to slices, and on a failure tells the
    /// monitor a LastConnectionResult and stops.
    /// </summary>
    internal static class DataReader {
        /// <summary>
        /// Time allowed for the connection to be made.
        /// </summary>
        internal static readonly TimeSpan tick = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Numbers the readers, so a new one never takes the name of one still stopping.
        /// </summary>
        internal static int counter = 0;

        /// <summary>
        /// The actor sends this to itself when tick passes without a connection.
        /// </summary>
        internal sealed class ConnectTimeout {
            internal static readonly ConnectTimeout Instance = new ConnectTimeout();
        }

        internal static IActorRef<object> dataReader(IActorRefFactory parent, EndPoint endpoint, IActorRef<PubSub.PubSubMsg<Slices.Slice>> slices, IActorRef<object> monitor) {
            // Interlocked keeps the numbers unique when readers are spawned from more than one
            // thread.
            int index = Interlocked.Increment(ref counter);
            return Akkling.Spawn.spawn<object>(parent, $"data-reader-{index}",
                Akkling.Props.Props<object>.Create<FunActor<object>, Actor<object>, object>(
                    FuncConvert.FromFunc<Actor<object>, Effect<object>>(ctx => {
                        // The actor itself is the sender, so Connected or CommandFailed comes back
                        // to it.
                        Tcp.Manager(ctx.System).Tell(new Tcp.Connect(Control.DaemonConnection.createEndpoint(endpoint.hostname, endpoint.port), timeout: tick), ctx.Self.Underlying);
                        // This timer runs alongside the Connect timeout, and whichever reply
                        // arrives first ends the attempt.
                        ICancelable timer = ctx.Schedule<object>(tick, ctx.Self, ConnectTimeout.Instance);
                        return new Become<object>(connecting(ctx, endpoint, slices, monitor, timer));
                    })));
        }

        internal static FSharpFunc<object, Effect<object>> connecting(Actor<object> ctx, EndPoint endpoint, IActorRef<PubSub.PubSubMsg<Slices.Slice>> slices, IActorRef<object> monitor, ICancelable timer) =>
            FuncConvert.FromFunc<object, Effect<object>>(msg => {
                switch (msg) {
                    case Tcp.Connected connected:
                        timer.Cancel();
                        // Akka.IO delivers no Received data until a handler registers with the
                        // connection that sent Connected.
                        ctx.UntypedContext.Sender.Tell(new Tcp.Register(ctx.Self.Underlying), ctx.Self.Underlying);
                        monitor.Tell(connected, ctx.Self.Underlying);
                        // Each connection starts from the zero byte state, so nothing read on an
                        // earlier connection carries over.
                        return new Become<object>(reading(ctx, slices, monitor, ByteStreamShared._zeroState));
                    // This timer has already fired, so there is nothing to cancel.
                    case ConnectTimeout _:
                        monitor.Tell(ConnectionState.LastConnectionResult.ConnectionTimeout, ctx.Self.Underlying);
                        return ActorEffect<object>.Stop;
                    case Tcp.CommandFailed failed:
                        timer.Cancel();
                        monitor.Tell(ConnectionState.LastConnectionResult.NewConnectionError(failed.ToString()), ctx.Self.Underlying);
                        return ActorEffect<object>.Stop;
                    // Anything else is ignored while connecting.
                    default:
                        return ActorEffect<object>.Ignore;
                }
            });

        internal static FSharpFunc<object, Effect<object>> reading(Actor<object> ctx, IActorRef<PubSub.PubSubMsg<Slices.Slice>> slices, IActorRef<object> monitor, State state) =>
            FuncConvert.FromFunc<object, Effect<object>>(msg => {
                switch (msg) {
                    case Tcp.Received received: {
                        // read returns the slices completed so far and the state to use for the
                        // next Received. Keeping the old state instead would lose what the new one
                        // holds.
                        var read = State.read(state, received.Data.ToArray());
                        // Slices are published in the order they were read.
                        foreach (var slice in read.Item1)
                            slices.Tell(PubSub.PubSubMsg<Slices.Slice>.NewPublish(slice, PubSub.InitMsgUpdate<Slices.Slice>.NoChange), ctx.Self.Underlying);
                        return new Become<object>(reading(ctx, slices, monitor, read.Item2));
                    }
                    // Any close, a normal one included, reaches the monitor as a connection error
                    // before the actor stops.
                    case Tcp.ConnectionClosed closed:
                        ByteStreamShared._log.Debug($"Data stream closed: {closed}");
                        monitor.Tell(ConnectionState.LastConnectionResult.NewConnectionError(closed.ToString()), ctx.Self.Underlying);
                        return ActorEffect<object>.Stop;
                    default:
                        return ActorEffect<object>.Ignore;
                }
            });
    }
}
