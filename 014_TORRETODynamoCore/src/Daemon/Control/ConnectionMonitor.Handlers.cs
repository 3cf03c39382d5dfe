using System;
using Akka.Actor;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using static TORRETO.DynamoCore.Daemon.Control.Common;
using static TORRETO.DynamoCore.Daemon.Control.DaemonConnection;

namespace TORRETO.DynamoCore.Daemon.Control {
    /// <summary>
    /// The handlers of the connection monitor, written from their callers: it starts a connection,
    /// watches it, publishes its state as a Common.ConnectionState, and starts a new one some time
    /// after the connection actor stops.
    /// </summary>
    public static partial class ConnectionMonitor {
        /// <summary>
        /// Wait before a lost or failed connection is tried again.
        /// </summary>
        internal static readonly TimeSpan retryInterval = TimeSpan.FromSeconds(2);

        /// <summary>
        /// Watching the new connection is what delivers the Terminated message that schedules a
        /// retry; without it the monitor would stay on a dead connection.
        /// </summary>
        internal static IActorRef<CommandMsg> startConnection(ConnectionMonitorProps ps, Actor<object> ctx) {
            IActorRef<CommandMsg> conn = ps.instrumentConn.Invoke(new DaemonConnectionProps(ctx, ps.endpoint, ps.receiver, ctx.Self.Retype<InstrumentConnState>(), ps.clientId));
            ctx.Watch(conn.Underlying);
            return conn;
        }

        /// <summary>
        /// Publishes what a connection reports about itself. The last failure goes with the next
        /// Connecting state.
        /// </summary>
        internal static void publish(ConnectionMonitorProps ps, Actor<object> ctx, InstrumentConnState state) {
            ConnectionState pub;
            // Only these four states are published; WaitingForPreamble and any other state return
            // without a message, so subscribers keep seeing the last Connecting state until the
            // connection is ready.
            if (state.IsStartingConnection)
                pub = ConnectionState.NewConnecting(ps.endpoint, LastConnectionResult.FirstTry);
            else if (state.IsConnectionTimeout)
                pub = ConnectionState.NewConnecting(ps.endpoint, LastConnectionResult.ConnectionTimeout);
            else if (state is InstrumentConnState.ConnectionFailed failed)
                pub = ConnectionState.NewConnecting(ps.endpoint, LastConnectionResult.NewConnectionError(failed._msg));
            else if (state.IsReadyForCommands)
                pub = ConnectionState.NewConnected(ps.endpoint);
            else
                return;
            ps.connStatePub.Tell(pub, ctx.Self.Underlying);
        }

        internal sealed partial class WatchConnectionHandler<T> {
            public override Effect<T> Invoke(object msg) {
                switch (msg) {
                    case StartConnection _ when conn == null: {
                        FSharpFunc<object, Effect<T>> watching = watchConnection.Invoke(startConnection(ps, ctx));
                        return new Become<T>(FuncConvert.FromFunc((T m) => watching.Invoke(m)));
                    }
                    case StartConnection _:
                        // A connection is already there: stop it and start anew once it is gone.
                        ctx.UntypedContext.Stop(conn.Underlying);
                        // Another StartConnection arriving while waiting is ignored, since the
                        // waiting handler has no case for it.
                        FSharpFunc<object, Effect<T>> waiting = waitForTermination.Invoke(conn);
                        return new Become<T>(FuncConvert.FromFunc((T m) => waiting.Invoke(m)));
                    case InstrumentConnState state:
                        publish(ps, ctx, state);
                        return ActorEffect<T>.Ignore;
                    // Terminated for an earlier connection is ignored, so only the current one
                    // leads to a retry.
                    case Terminated terminated when conn != null && terminated.ActorRef.Equals(conn.Underlying):
                        // The retry arrives two seconds later in the state with no connection,
                        // where StartConnection takes the first case and starts one.
                        ctx.Schedule<object>(retryInterval, ctx.Self, StartConnection.Instance);
                        FSharpFunc<object, Effect<T>> unconnected = WatchConnection<T>(ps, ctx, null);
                        return new Become<T>(FuncConvert.FromFunc((T m) => unconnected.Invoke(m)));
                    default:
                        return ActorEffect<T>.Ignore;
                }
            }
        }

        internal sealed partial class WaitForTerminationHandler<T> {
            public override Effect<T> Invoke(object msg) {
                switch (msg) {
                    case Terminated terminated when terminated.ActorRef.Equals(conn.Underlying):
                        // Unlike a lost connection, a replaced one is started again at once,
                        // without the retry interval.
                        FSharpFunc<object, Effect<T>> next = WatchConnection<T>(ps, ctx, startConnection(ps, ctx));
                        return new Become<T>(FuncConvert.FromFunc((T m) => next.Invoke(m)));
                    case InstrumentConnState state:
                        publish(ps, ctx, state);
                        return ActorEffect<T>.Ignore;
                    default:
                        return ActorEffect<T>.Ignore;
                }
            }
        }

        internal sealed partial class ConnectionMonitorActor {
            public override Effect<object> Invoke(Actor<object> ctx) {
                // The first connection goes through the same StartConnection case as a retry; the
                // message is handled only after the Become below takes effect.
                ctx.Self.Tell(StartConnection.Instance, ctx.Self.Underlying);
                return new Become<object>(WatchConnection<object>(ps, ctx, null));
            }
        }
    }
}
