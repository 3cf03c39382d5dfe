/*
 * Builds the WAkka actions that drive the instrument-control actor, written as F# function objects
 * so that each step can be passed to `CommonActions.bindBase`. Throughout the file, `bindBase`
 * takes the continuation first and the action to run second. Start-up runs as a chain of these
 * objects. `StartClients` schedules the first `UpdateClients` tick, then `AcquireInitialLockout`
 * changes the lockout from `State.Start`, then `LoopFromState` passes the resulting `State` into
 * `loop`. `HandleMessage` turns each received message into an action and a continuation object
 * that carries the same captured values. The three `FSharpRef<string>` command cells are shared by
 * reference, so every object reads the current `Value` when it runs.
 */
namespace TORRETO.DynamoCore.Instrument.Control
{
    using Akka.Actor;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using System;
    using static Akkling.ActorRefs;
    using static WAkka.Common.CommonActions;
    using static WAkka.Simple;
    using ActionResult = TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Microsoft.FSharp.Core.Unit>;
    using CommonActions = WAkka.Common.CommonActions;
    using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
    using DaemonCommandMsg = TORRETO.DynamoCore.Daemon.Control.Common.CommandMsg;
    using Logger = WAkka.Common.Logger;
    using MessageAction = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction;

    public static partial class InstrumentControl
    {
        internal static partial class Internal
        {
            /// <summary>
            /// Continuation that ignores its unit input and finishes with a unit result; in C# the
            /// F# unit value is `null`. It holds no state, so the single `Instance` is reused
            /// everywhere.
            /// </summary>
            internal sealed class ReturnUnit : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
            {
                internal static readonly ReturnUnit Instance = new ReturnUnit();

                internal ReturnUnit()
                {
                }

                public override ActionBase<Unit, SimpleExtra> Invoke(Unit _) =>
                    actor.Return<Unit, SimpleExtra>(null);
            }

            /// <summary>
            /// Continuation run after a heartbeat command has been sent. It schedules the same
            /// `hbMsg` to arrive again after `refreshTime`, which keeps the heartbeat cycle going,
            /// and then ends through `ReturnUnit`.
            /// </summary>
            internal sealed class RescheduleHeartbeat : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
            {
                private readonly TimeSpan refreshTime;
                private readonly IActorRef<UpdateClients> self;
                private readonly SendHeartbeat hbMsg;

                internal RescheduleHeartbeat(TimeSpan refreshTime, IActorRef<UpdateClients> self, SendHeartbeat hbMsg)
                {
                    this.refreshTime = refreshTime;
                    this.self = self;
                    this.hbMsg = hbMsg;
                }

                /// <summary>
                /// `self` is typed for `UpdateClients`, so it is retyped to send `SendHeartbeat` to
                /// the same actor. The schedule result is discarded.
                /// </summary>
                public override ActionBase<Unit, SimpleExtra> Invoke(Unit _) =>
                    CommonActions.bindBase(
                        ReturnUnit.Instance,
                        CommonActions.ignoreResult(
                            CommonActions.schedule<SendHeartbeat, SimpleExtra>(refreshTime, self.Retype<SendHeartbeat>(), hbMsg)));
            }

            /// <summary>
            /// Receive handler for one message. It matches the message by type, builds the action
            /// for it, and binds a continuation that receives every captured value. The
            /// continuation also receives `state`, or an updated value derived from it. `T` is the
            /// result type of the surrounding loop.
            /// </summary>
            internal sealed class HandleMessage<T> : FSharpFunc<object, ActionBase<T, SimpleExtra>>
            {
                private readonly Parameters ps;
                private readonly TimeSpan refreshTime;
                private readonly IActorRef<UpdateClients> self;
                private readonly Logger log;
                private readonly FSharpFunc<object, MessageAction> stashWithStopCheck;
                /// <summary>
                /// Shared mutable cells holding the lockout, forced-lockout and release command
                /// strings. The handler reads `.Value` each time a message is handled, never at
                /// construction.
                /// </summary>
                private readonly FSharpRef<string> lockoutCmd;
                private readonly FSharpRef<string> forceCmd;
                private readonly FSharpRef<string> releaseCmd;
                private readonly State state;

                internal HandleMessage(
                    Parameters ps, TimeSpan refreshTime, IActorRef<UpdateClients> self,
                    Logger log, FSharpFunc<object, MessageAction> stashWithStopCheck,
                    FSharpRef<string> lockoutCmd, FSharpRef<string> forceCmd, FSharpRef<string> releaseCmd, State state)
                {
                    this.ps = ps;
                    this.refreshTime = refreshTime;
                    this.self = self;
                    this.log = log;
                    this.stashWithStopCheck = stashWithStopCheck;
                    this.lockoutCmd = lockoutCmd;
                    this.forceCmd = forceCmd;
                    this.releaseCmd = releaseCmd;
                    this.state = state;
                }

                public override ActionBase<T, SimpleExtra> Invoke(object msg)
                {
                    if (msg is InstrumentControlMsg instMsg)
                    {
                        switch (instMsg)
                        {
                            case InstrumentControlMsg.AcquireLockout acquire:
                            {
                                IActorRef<LockoutResult> recv = acquire.recv;
                                IActorRef owner = acquire.owner;
                                bool force = acquire.force;
                                // Who holds the instrument lockout right now decides which of the
                                // three branches below is taken.
                                LockoutOwner currentOwner = state.Lockout.Owner;

                                // Another client holds the lockout and this request is not forced.
                                // The requester gets `AlreadyHeld` and no instrument command is
                                // sent.
                                if (currentOwner is LockoutOwner.OtherClient && !force)
                                {
                                    return CommonActions.bindBase(
                                        new AfterLockoutRefused<T>(ps, refreshTime, self, log, stashWithStopCheck,
                                            lockoutCmd, forceCmd, releaseCmd, state),
                                        CommonActions.send<LockoutResult, SimpleExtra>(recv, LockoutResult.AlreadyHeld));
                                }

                                // The lockout is already held by this side, so `Obtained` is sent
                                // straight away without issuing a command. The requesting `owner`
                                // is handed to the continuation.
                                if (currentOwner.IsSelf)
                                {
                                    return CommonActions.bindBase(
                                        new AfterLockoutObtained<T>(ps, refreshTime, self, log, stashWithStopCheck,
                                            lockoutCmd, forceCmd, releaseCmd, state, owner),
                                        CommonActions.send<LockoutResult, SimpleExtra>(recv, LockoutResult.Obtained));
                                }

                                // Otherwise a command is needed: the forced variant when `force`
                                // is set, the normal lockout command otherwise. The reply target
                                // `recv` and `owner` go to `AfterLockoutCommand`, because the
                                // reply depends on the command's result.
                                string command = force ? forceCmd.Value : lockoutCmd.Value;

                                return CommonActions.bindBase(
                                    new AfterLockoutCommand<T>(ps, refreshTime, self, log, stashWithStopCheck,
                                        lockoutCmd, forceCmd, releaseCmd, state, recv, owner),
                                    sendCommand(ps, log, stashWithStopCheck, command));
                            }

                            case InstrumentControlMsg.ReleaseLockout release:
                            {
                                IActorRef owner = release.owner;
                                // `LockoutClients` keeps a per-owner count, so each release
                                // removes one hold. For example, a count of 3 becomes 2, and a
                                // count of 1 removes the owner. An owner not in the map leaves the
                                // map unchanged, so duplicate or unknown releases do no harm.
                                FSharpOption<int> count = state.LockoutClients.TryFind(owner);
                                FSharpMap<IActorRef, int> lce =
                                    count == null
                                        ? state.LockoutClients
                                        : count.Value > 1
                                            ? state.LockoutClients.Add(owner, count.Value - 1)
                                            : state.LockoutClients.Remove(owner);

                                // `updateLockoutClients` is given the new map together with the
                                // old `state`, along with the force and release commands.
                                return CommonActions.bindBase(
                                    new AfterRelease<T>(ps, refreshTime, self, log, stashWithStopCheck,
                                        lockoutCmd, forceCmd, releaseCmd),
                                    updateLockoutClients(ps, log, stashWithStopCheck, forceCmd, releaseCmd, state, lce));
                            }

                            // Forwards a daemon command to the actor in `Item1`, copying the name,
                            // password and arguments. The last flag is true while at least one
                            // client holds a lockout count.
                            case InstrumentControlMsg.DaemonCommand dc:
                                return CommonActions.bindBase(
                                    new AfterDaemonCommand<T>(ps, refreshTime, self, log, stashWithStopCheck,
                                        lockoutCmd, forceCmd, releaseCmd, state),
                                    CommonActions.send<ControlMsg, SimpleExtra>(dc.Item1, ControlMsg.NewCommand(new DaemonCommandMsg(
                                        dc.Item2.name, dc.Item2.password, dc.Item2.args, !state.LockoutClients.IsEmpty))));

                            // Every other `InstrumentControlMsg` case ends the actor. It logs,
                            // sends the current release command, discards that result, and then
                            // runs `StopActor`.
                            default:
                                log.Info("actor stopped");

                                return CommonActions.bindBase(
                                    StopActor<T>.Instance,
                                    CommonActions.ignoreResult(sendCommand(ps, log, stashWithStopCheck, releaseCmd.Value)));
                        }
                    }

                    if (msg is Terminated terminated)
                    {
                        // A watched client has terminated, so all of its holds are dropped at
                        // once, whatever its count. A count of 2 is removed outright and is not
                        // decremented.
                        FSharpMap<IActorRef, int> lce = state.LockoutClients.Remove(terminated.ActorRef);

                        return CommonActions.bindBase(
                            new AfterClientTerminated<T>(ps, refreshTime, self, log, stashWithStopCheck,
                                lockoutCmd, forceCmd, releaseCmd),
                            updateLockoutClients(ps, log, stashWithStopCheck, forceCmd, releaseCmd, state, lce));
                    }

                    // Each tick schedules the next tick one second later before the continuation
                    // runs. The ticks therefore keep coming only as long as each one is handled.
                    if (msg is UpdateClients)
                    {
                        return CommonActions.bindBase(
                            new AfterUpdateClients<T>(ps, refreshTime, self, log, stashWithStopCheck,
                                lockoutCmd, forceCmd, releaseCmd, state),
                            CommonActions.ignoreResult(
                                CommonActions.schedule<UpdateClients, SimpleExtra>(TimeSpan.FromSeconds(1), self, UpdateClients.Tick)));
                    }

                    if (msg is SendHeartbeat hbMsg)
                    {
                        AfterHeartbeat<T> next = new AfterHeartbeat<T>(ps, refreshTime, self, log, stashWithStopCheck,
                            lockoutCmd, forceCmd, releaseCmd, state);

                        // A heartbeat acts only when its `time` matches `state.Time`. In that case
                        // it resends the lockout command and reschedules itself. A heartbeat that
                        // does not match becomes `Zero`: no command is sent and no new heartbeat
                        // is scheduled, so that older cycle ends while the matching one continues.
                        ActionBase<Unit, SimpleExtra> beat =
                            hbMsg.time == state.Time
                                ? CommonActions.bindBase(
                                      new RescheduleHeartbeat(refreshTime, self, hbMsg),
                                      CommonActions.ignoreResult(sendCommand(ps, log, stashWithStopCheck, lockoutCmd.Value)))
                                : actor.Zero<SimpleExtra>();

                        return CommonActions.bindBase(next, beat);
                    }

                    // Messages of any other type are ignored, and the loop continues with the
                    // unchanged state.
                    return loop<T>(ps, refreshTime, self, log, stashWithStopCheck, lockoutCmd, forceCmd, releaseCmd, state);
                }
            }

            /// <summary>
            /// Bridges start-up into the message loop. It takes the `State` produced by
            /// `changeLockout` and starts `loop` with it, fixing the loop's result type to `Unit`.
            /// </summary>
            internal sealed class LoopFromState : FSharpFunc<State, ActionBase<Unit, SimpleExtra>>
            {
                private readonly Parameters ps;
                private readonly TimeSpan refreshTime;
                private readonly FSharpRef<string> lockoutCmd;
                private readonly FSharpRef<string> forceCmd;
                private readonly FSharpRef<string> releaseCmd;
                private readonly IActorRef<UpdateClients> self;
                private readonly Logger log;
                private readonly FSharpFunc<object, MessageAction> stashWithStopCheck;

                internal LoopFromState(
                    Parameters ps, TimeSpan refreshTime,
                    FSharpRef<string> lockoutCmd, FSharpRef<string> forceCmd, FSharpRef<string> releaseCmd,
                    IActorRef<UpdateClients> self, Logger log, FSharpFunc<object, MessageAction> stashWithStopCheck)
                {
                    this.ps = ps;
                    this.refreshTime = refreshTime;
                    this.lockoutCmd = lockoutCmd;
                    this.forceCmd = forceCmd;
                    this.releaseCmd = releaseCmd;
                    this.self = self;
                    this.log = log;
                    this.stashWithStopCheck = stashWithStopCheck;
                }

                public override ActionBase<Unit, SimpleExtra> Invoke(State initState) =>
                    loop<Unit>(ps, refreshTime, self, log, stashWithStopCheck, lockoutCmd, forceCmd, releaseCmd, initState);
            }

            /// <summary>
            /// Second start-up step. It runs `changeLockout` from `State.Start` with the flags
            /// `true` and `false` and the force command cell, then hands the resulting state to
            /// `LoopFromState`.
            /// </summary>
            internal sealed class AcquireInitialLockout : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
            {
                private readonly Parameters ps;
                private readonly TimeSpan refreshTime;
                private readonly FSharpRef<string> lockoutCmd;
                private readonly FSharpRef<string> forceCmd;
                private readonly FSharpRef<string> releaseCmd;
                private readonly IActorRef<UpdateClients> self;
                private readonly Logger log;
                private readonly FSharpFunc<object, MessageAction> stashWithStopCheck;

                internal AcquireInitialLockout(
                    Parameters ps, TimeSpan refreshTime,
                    FSharpRef<string> lockoutCmd, FSharpRef<string> forceCmd, FSharpRef<string> releaseCmd,
                    IActorRef<UpdateClients> self, Logger log, FSharpFunc<object, MessageAction> stashWithStopCheck)
                {
                    this.ps = ps;
                    this.refreshTime = refreshTime;
                    this.lockoutCmd = lockoutCmd;
                    this.forceCmd = forceCmd;
                    this.releaseCmd = releaseCmd;
                    this.self = self;
                    this.log = log;
                    this.stashWithStopCheck = stashWithStopCheck;
                }

                /// <summary>
                /// The lockout is changed before the loop begins, so the first message is handled
                /// with the state produced by `changeLockout` rather than with `State.Start`.
                /// </summary>
                public override ActionBase<Unit, SimpleExtra> Invoke(Unit _) =>
                    CommonActions.bindBase(
                        new LoopFromState(ps, refreshTime, lockoutCmd, forceCmd, releaseCmd, self, log, stashWithStopCheck),
                        changeLockout(ps, log, stashWithStopCheck, forceCmd, State.Start, true, false));
            }

            /// <summary>
            /// First start-up step. It schedules the initial `UpdateClients` tick one second ahead
            /// and only then moves on to acquiring the initial lockout. The tick is sent to `self`,
            /// so it is handled like any later tick.
            /// </summary>
            internal sealed class StartClients : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
            {
                private readonly Parameters ps;
                private readonly TimeSpan refreshTime;
                private readonly FSharpRef<string> lockoutCmd;
                private readonly FSharpRef<string> forceCmd;
                private readonly FSharpRef<string> releaseCmd;
                private readonly IActorRef<UpdateClients> self;
                private readonly Logger log;
                private readonly FSharpFunc<object, MessageAction> stashWithStopCheck;

                internal StartClients(
                    Parameters ps, TimeSpan refreshTime,
                    FSharpRef<string> lockoutCmd, FSharpRef<string> forceCmd, FSharpRef<string> releaseCmd,
                    IActorRef<UpdateClients> self, Logger log, FSharpFunc<object, MessageAction> stashWithStopCheck)
                {
                    this.ps = ps;
                    this.refreshTime = refreshTime;
                    this.lockoutCmd = lockoutCmd;
                    this.forceCmd = forceCmd;
                    this.releaseCmd = releaseCmd;
                    this.self = self;
                    this.log = log;
                    this.stashWithStopCheck = stashWithStopCheck;
                }

                public override ActionBase<Unit, SimpleExtra> Invoke(Unit _) =>
                    CommonActions.bindBase(
                        new AcquireInitialLockout(ps, refreshTime, lockoutCmd, forceCmd, releaseCmd, self, log, stashWithStopCheck),
                        CommonActions.ignoreResult(
                            CommonActions.schedule<UpdateClients, SimpleExtra>(TimeSpan.FromSeconds(1), self, UpdateClients.Tick)));
            }

            /// <summary>
            /// Checks the result of setting the client name. `Success` continues with a unit value;
            /// any other result is logged with its contents, and the actor stops.
            /// </summary>
            internal sealed class HandleSetNameResult : FSharpFunc<ActionResult, ActionBase<Unit, SimpleExtra>>
            {
                private readonly Logger log;

                internal HandleSetNameResult(Logger log)
                {
                    this.log = log;
                }

                public override ActionBase<Unit, SimpleExtra> Invoke(ActionResult other)
                {
                    if (other is ActionResult.Success)
                    {
                        return actor.Return<Unit, SimpleExtra>(null);
                    }

                    log.Error($"Error setting client name: {other}");
                    return CommonActions.stop<Unit, SimpleExtra>();
                }
            }

            internal sealed partial class RunWithLogger : FSharpFunc<Logger, ActionBase<Unit, SimpleExtra>>
            {
                /// <summary>
                /// Settings and shared command cells captured for the run. The logger is the
                /// function's argument rather than a field, so only these six values are stored.
                /// </summary>
                private readonly Parameters ps;
                private readonly TimeSpan refreshTime;
                private readonly FSharpRef<string> lockoutCmd;
                private readonly FSharpRef<string> forceCmd;
                private readonly FSharpRef<string> releaseCmd;
                private readonly IActorRef<UpdateClients> self;

                /// <summary>
                /// Copies the values unchanged. The three command cells are kept as references, so
                /// whatever builds this object shares the cells with every step created from it.
                /// </summary>
                internal RunWithLogger(
                    Parameters ps, TimeSpan refreshTime,
                    FSharpRef<string> lockoutCmd, FSharpRef<string> forceCmd, FSharpRef<string> releaseCmd,
                    IActorRef<UpdateClients> self)
                {
                    this.ps = ps;
                    this.refreshTime = refreshTime;
                    this.lockoutCmd = lockoutCmd;
                    this.forceCmd = forceCmd;
                    this.releaseCmd = releaseCmd;
                    this.self = self;
                }
            }
        }
    }
}
