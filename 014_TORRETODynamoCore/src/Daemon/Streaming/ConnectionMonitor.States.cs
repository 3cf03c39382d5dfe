using System;
using System.Threading;
using Akka.IO;
using Microsoft.FSharp.Core;
using TORRETO.AkkaUtilities;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using EndPoint = TORRETO.FsUtilities.EndPoint.HostPort;

namespace TORRETO.DynamoCore.Daemon.Streaming
{
    /// <summary>
    /// The states of the streaming connection monitor that the other piece names but doesn't hold,
    /// written from their callers: connecting (a reader is started, at once on the first try and
    /// after a pause on a retry), waiting for the connection, monitoring the slices. Any failure
    /// leads to waitingForRestart, which restarts the actor with the failure as its issue.
    /// </summary>
    public static partial class ConnectionMonitor
    {
        /// <summary>
        /// Pause before a new try after a failure.
        /// </summary>
        internal static readonly TimeSpan retryInterval = TimeSpan.FromSeconds(2);

        internal static int slicesCount;

        /// <summary>
        /// Behaviour of the monitor from the issue of the last try: publishes Connecting and starts
        /// the next try.
        /// </summary>
        internal static FSharpFunc<object, Effect<object>> dyz<T>(EndPoint endpoint, double dataRate, bool monitorTimeout, IActorRef<Slices.Slice> sliceRecv, ICanTell<ConnectionState.avn> pub, Actor<object> ctx, ConnectionState.LastConnectionResult lastIssue)
        {
            pub.Tell(ConnectionState.avn.NewConnecting(endpoint, lastIssue), ctx.Self.Underlying);
            if (lastIssue.IsFirstTry)
                ctx.Self.Tell(lastIssue, ctx.Self.Underlying);
            else
                ctx.Schedule<object>(retryInterval, ctx.Self, lastIssue);
            return FuncConvert.FromFunc<object, Effect<object>>(msg => connecting(endpoint, dataRate, monitorTimeout, sliceRecv, pub, ctx, lastIssue, msg));
        }

        /// <summary>
        /// Fails the current try: the actor restarts and tries again with issue.
        /// </summary>
        internal static Effect<object> failed(EndPoint endpoint, double dataRate, bool monitorTimeout, IActorRef<Slices.Slice> sliceRecv, ICanTell<ConnectionState.avn> pub, Actor<object> ctx, ConnectionState.LastConnectionResult issue)
        {
            ctx.Self.Tell(RestartSelf.Instance, ctx.Self.Underlying);
            return new Become<object>(waitingForRestart(endpoint, dataRate, monitorTimeout, sliceRecv, pub, ctx, issue));
        }

        internal sealed partial class ConnectingHandler
        {
            /// <summary>
            /// The issue the monitor sends itself starts the try: the slices are published through
            /// a new pub-sub that sliceRecv is subscribed to, and a reader connects.
            /// </summary>
            public override Effect<object> Invoke(object msg)
            {
                if (!(msg is ConnectionState.LastConnectionResult))
                    return ActorEffect<object>.Ignore;
                int index = Interlocked.Increment(ref slicesCount);
                IActorRef<PubSub.PubSubMsg<Slices.Slice>> slices = PubSub.startPubSub<Slices.Slice>(ctx, FSharpOption<string>.Some($"slices-{index}"), null);
                slices.Tell(PubSub.PubSubMsg<Slices.Slice>.NewSubscription(PubSub.Subscribe<Slices.Slice>.NewSubscribe(sliceRecv)), ctx.Self.Underlying);
                IActorRef<object> reader = DataReader.dataReader(ctx, endpoint, slices, ctx.Self);
                return new Become<object>(waitingForConnection(endpoint, dataRate, monitorTimeout, sliceRecv, pub, ctx, issue, reader, slices));
            }
        }

        internal sealed partial class WaitingForConnectionHandler
        {
            public override Effect<object> Invoke(object msg)
            {
                switch (msg)
                {
                    case Tcp.Connected _:
                        pub.Tell(ConnectionState.avn.NewConnected(endpoint), ctx.Self.Underlying);
                        IActorRef<object> monitor = SliceMonitor.sliceMonitor(ctx, dataRate, monitorTimeout, ctx.Self.Retype<SliceMonitor.SliceMonitorMsg>());
                        slices.Tell(PubSub.PubSubMsg<Slices.Slice>.NewSubscription(PubSub.Subscribe<Slices.Slice>.NewSubscribe(monitor.Retype<Slices.Slice>())), ctx.Self.Underlying);
                        return new Become<object>(monitoringSlices(endpoint, dataRate, monitorTimeout, sliceRecv, pub, ctx, monitor));
                    case ConnectionState.LastConnectionResult issue:
                        return failed(endpoint, dataRate, monitorTimeout, sliceRecv, pub, ctx, issue);
                    default:
                        return ActorEffect<object>.Ignore;
                }
            }
        }

        internal sealed partial class MonitoringSlicesHandler
        {
            public override Effect<object> Invoke(object msg)
            {
                switch (msg)
                {
                    case SliceMonitor.SliceMonitorMsg monitorMsg when monitorMsg.IsSliceTimeout:
                        return failed(endpoint, dataRate, monitorTimeout, sliceRecv, pub, ctx, ConnectionState.LastConnectionResult.DataTimeout);
                    case ConnectionState.LastConnectionResult issue:
                        return failed(endpoint, dataRate, monitorTimeout, sliceRecv, pub, ctx, issue);
                    case Types.TimeoutMonitoringPauseMsg pause:
                        sliceMonitor.Tell(pause, ctx.Self.Underlying);
                        return ActorEffect<object>.Ignore;
                    default:
                        return ActorEffect<object>.Ignore;
                }
            }
        }
    }
}
