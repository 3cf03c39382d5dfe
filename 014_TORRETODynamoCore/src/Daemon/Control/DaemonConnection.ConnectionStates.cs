using System;
using System.Threading;
using Akka.Actor;
using Akka.Event;
using Akka.IO;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static Akkling.Actors;

namespace TORRETO.DynamoCore.Daemon.Control {
    /// <summary>
    /// The states of the connection actor that the other piece names but doesn't hold, written
    /// from their callers. The actor connects over Akka.IO TCP to the endpoint, waits for the
    /// daemon's prompt ("\r\n> "), sets its client name, tells the command queue it is ready and
    /// then sends one command at a time, each reply being the text up to the next prompt.
    /// </summary>
    public static partial class DaemonConnection {
        /// <summary>
        /// Time allowed for the TCP connection to be made.
        /// </summary>
        internal static readonly TimeSpan _connTimeout = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Also bounds the wait for the reply to SetClientName.
        /// </summary>
        internal static readonly TimeSpan _preambleTimeout = TimeSpan.FromSeconds(2);

        /// <summary>
        /// Numbers the connection actors, so that a new one never takes the name of one still
        /// stopping.
        /// </summary>
        internal static int _connectCount;

        /// <summary>
        /// A reply is complete only when the text gathered so far ends with this, so a prompt split
        /// over several reads still counts.
        /// </summary>
        internal const string prompt = "\r\n> ";

        /// <summary>
        /// Starts a connection actor under ps.parent; tcp gives the TCP manager to connect through.
        /// </summary>
        internal static IActorRef<Common.CommandMsg> instrumentConnection(FSharpFunc<Actor<object>, IActorRef<Tcp.Command>> tcp, DaemonConnectionProps ps) {
            // Interlocked keeps the names unique even when two connections start at once; the
            // first actor is connection-1.
            int count = Interlocked.Increment(ref _connectCount);
            ByteString lineEnd = ByteString.FromString("\r\n");
            return Akkling.Spawn.spawn<object>(ps.parent, $"connection-{count}",
                    Akkling.Props.Props<object>.Create<FunActor<object>, Actor<object>, object>(waitForIo<object>(tcp, ps, lineEnd)))
                .Retype<Common.CommandMsg>();
        }

        /// <summary>
        /// Each timer carries a new index, and only a Timeout with the current index acts, so one
        /// that fired just before being cancelled is dropped. From index 3 the new timer sends
        /// Timeout(4), and a late Timeout(3) is ignored.
        /// </summary>
        internal static State startTimer(Actor<object> ctx, State state, TimeSpan delay) {
            State cancelled = CancelTimer(state);
            ulong index = cancelled.timeoutIndex + 1UL;
            ICancelable cancel = ctx.Schedule<object>(delay, ctx.Self, new Timeout(index));
            return new State(index, FSharpOption<ICancelable>.Some(cancel), cancelled.ioSender);
        }

        internal static Effect<TMsg> become<TMsg>(FSharpFunc<object, Effect<TMsg>> next) =>
            new Become<TMsg>(FuncConvert.FromFunc((TMsg m) => next.Invoke(m)));

        /// <summary>
        /// ioSender is None until Tcp.Connected, so this is called only from the states after it.
        /// </summary>
        internal static void sendLine(Actor<object> ctx, State state, ByteString lineEnd, string line) =>
            SendIOMessage<ICanTell<Tcp.Command>, Tcp.Command>(ctx, state.ioSender, Tcp.Write.Create(ByteString.FromString(line).Concat(lineEnd)));

        internal static Effect<TMsg> long_runninginit<TMsg>(DaemonConnectionProps ps, ByteString lineEnd, FSharpFunc<Actor<object>, IActorRef<Tcp.Command>> tcp, Actor<object> ctx) {
            NLog.Logger logger = NLog.LogManager.GetLogger(ctx.Self.Path.ToString());
            ps.connStateReceiver.Tell(InstrumentConnState.NewStartingConnection(ps.endpoint), ctx.Self.Underlying);
            // Tcp.Connect has its own time-out, and the actor also starts a timer of the same
            // length; whichever fires first, CommandFailed or Timeout, stops the actor. This first
            // timer has index 1.
            tcp.Invoke(ctx).Tell(new Tcp.Connect(createEndpoint(ps.endpoint.hostname, ps.endpoint.port), timeout: connTimeout), ctx.Self.Underlying);
            State state = startTimer(ctx, new State(0UL, null, null), connTimeout);
            FSharpTypeFunc waitForCommand = new WaitForCommandFunc(ps, lineEnd, ctx, logger);
            FSharpTypeFunc waitForPreamble = new WaitForPreambleFunc(ps, lineEnd, ctx, logger, waitForCommand);
            return become(waitForConnection<TMsg>(ps, lineEnd, ctx, logger, waitForCommand, waitForPreamble, state));
        }

        internal static Effect<TMsg> onReceiveConnection<TMsg>(DaemonConnectionProps ps, ByteString lineEnd, Actor<object> ctx, NLog.Logger logger, FSharpTypeFunc waitForCommand, FSharpTypeFunc waitForPreamble, State state, object msg) {
            if (msg is Tcp.Connected connected) {
                ctx.Log.Value.Log(LogLevel.DebugLevel, $"Connected to {connected.RemoteAddress}, waiting for the preamble");
                // The sender of Connected is the connection actor; Register makes it deliver
                // Received and closing messages to this actor.
                IActorRef connection = ctx.UntypedContext.Sender;
                connection.Tell(new Tcp.Register(ctx.Self.Underlying), ctx.Self.Underlying);
                State connState = new State(state.timeoutIndex, state.cancelTimer, FSharpOption<ICanTell<Tcp.Command>>.Some(new TypedActorRef<Tcp.Command>(connection)));
                // Replaces the connect timer, so the preamble gets its own two seconds.
                State next = startTimer(ctx, connState, preambleTimeout);
                ps.connStateReceiver.Tell(InstrumentConnState.NewWaitingForPreamble(ps.endpoint), ctx.Self.Underlying);
                var preamble = (FSharpFunc<State, FSharpFunc<object, Effect<TMsg>>>)waitForPreamble.Specialize<TMsg>();
                return become(preamble.Invoke(next));
            }
            return handleOtherMessage<TMsg>(ps, ctx, state, msg);
        }

        /// <summary>
        /// Sends the client name and waits for its prompt; with no client name the connection is
        /// ready at once.
        /// </summary>
        internal static Effect<TMsg> setClientName<TMsg>(DaemonConnectionProps ps, ByteString lineEnd, Actor<object> ctx, NLog.Logger logger, FSharpTypeFunc waitForCommand, State state) {
            // With no client name, the timer is cancelled and the connection becomes ready without
            // sending anything.
            if (string.IsNullOrEmpty(ps.clientId))
                return ready<TMsg>(ps, ctx, waitForCommand, CancelTimer(state));
            sendLine(ctx, state, lineEnd, $"SetClientName \"{ps.clientId}\"");
            State next = startTimer(ctx, state, preambleTimeout);
            // The reply starts from empty text and is gathered across reads.
            return become(waitForClientName<TMsg>(ps, lineEnd, ctx, logger, waitForCommand, next).Invoke(""));
        }

        /// <summary>
        /// Tells the monitor the connection is ready and hands the command queue this actor as the
        /// one to send commands to.
        /// </summary>
        internal static Effect<TMsg> ready<TMsg>(DaemonConnectionProps ps, Actor<object> ctx, FSharpTypeFunc waitForCommand, State state) {
            ps.connStateReceiver.Tell(InstrumentConnState.NewReadyForCommands(ps.endpoint), ctx.Self.Underlying);
            ps.resultsReceiver.Tell(Common.CmdQueueMsg.NewNewConnection(ctx.Self.Retype<Common.CommandMsg>()), ctx.Self.Underlying);
            var commands = (FSharpFunc<State, FSharpFunc<object, Effect<TMsg>>>)waitForCommand.Specialize<TMsg>();
            return become(commands.Invoke(state));
        }

        internal static Effect<TMsg> onReceiveClientName<TMsg>(DaemonConnectionProps ps, ByteString lineEnd, Actor<object> ctx, NLog.Logger logger, FSharpTypeFunc waitForCommand, State state, FSharpTypeFunc waitForClientName, string curResults, object msg) {
            if (msg is Tcp.Received received) {
                string results = curResults + received.Data.ToString();
                if (results.EndsWith(prompt)) {
                    // An error reply only logs a warning; the connection still becomes ready.
                    if (results.Contains("!ERR"))
                        ctx.Log.Value.Log(LogLevel.WarningLevel, $"Setting the client name failed: {results}");
                    // Cancelled so that no timer runs while no command waits.
                    return ready<TMsg>(ps, ctx, waitForCommand, CancelTimer(state));
                }
                var next = (FSharpFunc<State, FSharpFunc<string, FSharpFunc<object, Effect<TMsg>>>>)waitForClientName.Specialize<TMsg>();
                return become(next.Invoke(state).Invoke(results));
            }
            return handleOtherMessage<TMsg>(ps, ctx, state, msg);
        }

        internal static Effect<TMsg> onReceiveCommands<TMsg>(DaemonConnectionProps ps, ByteString lineEnd, Actor<object> ctx, NLog.Logger logger, State state, FSharpTypeFunc waitForResults, object msg) {
            if (msg is Common.CommandMsg cmd) {
                logger.Trace($"Sending command: {cmd.command}");
                sendLine(ctx, state, lineEnd, cmd.command);
                // Each command brings its own time-out.
                State next = startTimer(ctx, state, cmd.timeout);
                var results = (FSharpFunc<State, FSharpFunc<string, FSharpFunc<object, Effect<TMsg>>>>)waitForResults.Specialize<TMsg>();
                return become(results.Invoke(next).Invoke(""));
            }
            if (msg is Timeout)
                // No timer runs while no command waits; this is one that fired as it was cancelled.
                return ActorEffect<TMsg>.Ignore;
            if (msg is Tcp.Received received) {
                // Text with no command waiting, such as a late reply after a time-out.
                logger.Trace($"Dropping bytes with no command waiting: {received.Data}");
                return ActorEffect<TMsg>.Ignore;
            }
            return handleOtherMessage<TMsg>(ps, ctx, state, msg);
        }

        internal static Effect<TMsg> onReceiveResults<TMsg>(DaemonConnectionProps ps, ByteString lineEnd, Actor<object> ctx, NLog.Logger logger, State state, FSharpTypeFunc waitForCommand, FSharpTypeFunc waitForResults, string curResults, object msg) {
            var commands = (FSharpFunc<State, FSharpFunc<object, Effect<TMsg>>>)waitForCommand.Specialize<TMsg>();
            switch (msg) {
                case Tcp.Received received: {
                    string results = curResults + received.Data.ToString();
                    logger.Trace($"Got bytes: {received.Data}");
                    if (results.EndsWith(prompt)) {
                        ps.resultsReceiver.Tell(Common.CmdQueueMsg.NewResults(Common.CmdRawResults.NewRawResults(results)), ctx.Self.Underlying);
                        // Commands stashed while this reply was awaited are replayed to the
                        // waiting-for-command state.
                        ctx.UnstashAll();
                        return become(commands.Invoke(CancelTimer(state)));
                    }
                    var next = (FSharpFunc<State, FSharpFunc<string, FSharpFunc<object, Effect<TMsg>>>>)waitForResults.Specialize<TMsg>();
                    return become(next.Invoke(state).Invoke(results));
                }
                // A Timeout with an older index falls to the default case, which ignores it.
                case Timeout timeout when timeout.index == state.timeoutIndex:
                    ps.resultsReceiver.Tell(Common.CmdQueueMsg.NewResults(Common.CmdRawResults.Timeout), ctx.Self.Underlying);
                    ctx.UnstashAll();
                    // After a time-out the connection is kept; a late reply is dropped in the
                    // waiting-for-command state.
                    return become(commands.Invoke(CancelTimer(state)));
                case Common.CommandMsg _:
                    // One command at a time: the next waits for this one's reply.
                    ctx.Stash();
                    return ActorEffect<TMsg>.Ignore;
                case Tcp.ConnectionClosed _:
                case Tcp.CommandFailed _:
                    // The queue gets SendError for the pending command, and then the failure is
                    // published and the actor stops.
                    ps.resultsReceiver.Tell(Common.CmdQueueMsg.NewResults(Common.CmdRawResults.SendError), ctx.Self.Underlying);
                    return handleOtherMessage<TMsg>(ps, ctx, state, msg);
                default:
                    return handleOtherMessage<TMsg>(ps, ctx, state, msg);
            }
        }

        /// <summary>
        /// What every state does with time-outs, TCP failures and commands it can't take yet. A
        /// failure stops the actor; its monitor starts a new connection.
        /// </summary>
        internal static Effect<TMsg> handleOtherMessage<TMsg>(DaemonConnectionProps ps, Actor<object> ctx, State state, object msg) {
            switch (msg) {
                case Timeout timeout:
                    // This Timeout belongs to a timer that was replaced or cancelled.
                    if (timeout.index != state.timeoutIndex)
                        return ActorEffect<TMsg>.Ignore;
                    ctx.Log.Value.Log(LogLevel.WarningLevel, $"Timed out connecting to {ps.endpoint.hostname}:{ps.endpoint.port}");
                    ps.connStateReceiver.Tell(InstrumentConnState.NewConnectionTimeout(ps.endpoint), ctx.Self.Underlying);
                    return ActorEffect<TMsg>.Stop;
                case Tcp.CommandFailed failed:
                    ps.connStateReceiver.Tell(InstrumentConnState.NewConnectionFailed(ps.endpoint, failed.ToString()), ctx.Self.Underlying);
                    return ActorEffect<TMsg>.Stop;
                case Tcp.ConnectionClosed closed:
                    ps.connStateReceiver.Tell(InstrumentConnState.NewConnectionFailed(ps.endpoint, closed.ToString()), ctx.Self.Underlying);
                    return ActorEffect<TMsg>.Stop;
                // A command that arrives before the connection is ready is refused rather than
                // stashed.
                case Common.CommandMsg _:
                    ps.resultsReceiver.Tell(Common.CmdQueueMsg.NewResults(Common.CmdRawResults.NotReadyForCommand), ctx.Self.Underlying);
                    return ActorEffect<TMsg>.Ignore;
                // Lifecycle messages neither stop nor fail the actor.
                case LifecycleEvent _:
                    return ActorEffect<TMsg>.Ignore;
                default:
                    return ActorEffect<TMsg>.Unhandled;
            }
        }
    }
}
