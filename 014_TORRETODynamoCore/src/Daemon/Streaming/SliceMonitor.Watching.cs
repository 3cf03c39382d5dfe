using System;
using Akka.Actor;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static Akkling.Actors;

namespace TORRETO.DynamoCore.Daemon.Streaming
{
    /// <summary>
    /// The slice monitor's behaviour, written from its caller: every slice restarts a timer, and
    /// when the timer runs out first the connection monitor is told SliceTimeout. A pause stops
    /// the watch for the time it gives, or until it is resumed.
    /// </summary>
    public static partial class SliceMonitor
    {
        internal static Effect<object> sliceMonitorActor(Actor<object> ctx, bool monitorTimeout, ICanTell<SliceMonitorMsg> connMonitor, TimeSpan timeout)
        {
            // The monitor starts with no timer, index 0 and no pause, and the first timer starts
            // at once.
            var state = new State(ctx, null, 0UL, null);
            return new Become<object>(watching(monitorTimeout, connMonitor, timeout, startTimer(monitorTimeout, connMonitor, timeout, state)));
        }

        internal static State startTimer(bool monitorTimeout, ICanTell<SliceMonitorMsg> connMonitor, TimeSpan timeout, State state)
        {
            // Any running timer is cancelled first, so at most one live timer exists after this.
            if (state.cancelTimer != null)
                state.cancelTimer.Value.Cancel();
            // When monitoring is off or paused, no timer runs and the index stays as it was.
            if (!monitorTimeout || state.pauseTimeoutMonitoring != null)
                return new State(state.ctx, null, state.timerIndex, state.pauseTimeoutMonitoring);
            // Each timer gets a new index. A Timeout already queued from a cancelled timer carries
            // an older index and is ignored.
            ulong index = state.timerIndex + 1UL;
            ICancelable cancel = state.ctx.Schedule<object>(timeout, state.ctx.Self, new Timeout(index));
            // The connection monitor hears of every restart.
            connMonitor.Tell(SliceMonitorMsg.TimerStarted, state.ctx.Self.Underlying);
            return new State(state.ctx, FSharpOption<ICancelable>.Some(cancel), index, state.pauseTimeoutMonitoring);
        }

        internal static FSharpFunc<object, Effect<object>> watching(bool monitorTimeout, ICanTell<SliceMonitorMsg> connMonitor, TimeSpan timeout, State state) =>
            FuncConvert.FromFunc<object, Effect<object>>(msg =>
            {
                switch (msg)
                {
                    case Slices.Slice _:
                        return new Become<object>(watching(monitorTimeout, connMonitor, timeout, startTimer(monitorTimeout, connMonitor, timeout, state)));
                    // Only the newest timer counts, and only while it is still set, so a late
                    // duplicate can't report twice.
                    case Timeout t when t.timeoutIndex == state.timerIndex && state.cancelTimer != null:
                        connMonitor.Tell(SliceMonitorMsg.SliceTimeout, state.ctx.Self.Underlying);
                        // The timer is cleared and no new one starts until the next slice arrives.
                        return new Become<object>(watching(monitorTimeout, connMonitor, timeout, new State(state.ctx, null, state.timerIndex, state.pauseTimeoutMonitoring)));
                    case Types.TimeoutMonitoringPauseMsg.PauseMonitoring pause:
                    {
                        if (state.cancelTimer != null) state.cancelTimer.Value.Cancel();
                        if (state.pauseTimeoutMonitoring != null) state.pauseTimeoutMonitoring.Value.Cancel();
                        // pause.timeout is in seconds, so 30 gives a 30 s pause. A new pause
                        // replaces any earlier one.
                        ICancelable resume = state.ctx.Schedule<object>(TimeSpan.FromSeconds(pause.timeout), state.ctx.Self, PauseTimeoutMonitoringState.Timeout);
                        return new Become<object>(watching(monitorTimeout, connMonitor, timeout, new State(state.ctx, null, state.timerIndex, FSharpOption<ICancelable>.Some(resume))));
                    }
                    // Any pause message other than PauseMonitoring counts as a resume.
                    case Types.TimeoutMonitoringPauseMsg _:
                    case PauseTimeoutMonitoringState _:
                    {
                        // Resumed, or the pause ran out.
                        if (state.pauseTimeoutMonitoring != null) state.pauseTimeoutMonitoring.Value.Cancel();
                        // The pause is cleared before startTimer runs; otherwise startTimer would
                        // see it and start nothing.
                        var resumed = new State(state.ctx, state.cancelTimer, state.timerIndex, null);
                        return new Become<object>(watching(monitorTimeout, connMonitor, timeout, startTimer(monitorTimeout, connMonitor, timeout, resumed)));
                    }
                    default:
                        return ActorEffect<object>.Ignore;
                }
            });
    }
}
