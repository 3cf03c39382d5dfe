/*
 * Continuation closures for an actor loop built from WAkka actions: each class captures the values
 * a later step needs and, in Invoke, returns the next ActionBase. A poll of control clients feeds
 * HandlePollResult, which works out who holds the lockout. It then either tries to regain control
 * through cwc or sends a LockoutStatus to ps.cwr, and failed polls go to LogPollError. The loop
 * classes re-enter cwg with either a captured State or one produced by the step before, which
 * keeps the actor cycling. ScheduleHeartbeatThenLoop also schedules a SendHeartbeat to self when
 * the lockout type is LockoutCommand. The lockoutCmd, forceCmd and releaseCmd cells are FSharpRef
 * objects shared by reference among every closure that captures them.
 */
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using WAkka.Common;
using static WAkka.Simple;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Types;

namespace TORRETO.DynamoCore.Instrument.Control
{
    public static partial class InstrumentControl
    {
        internal static partial class Internal
        {
            internal sealed partial class LogPollError : FSharpFunc<Logger, ActionBase<State, SimpleExtra>>
            {
                /// <summary>
                /// Logs the failed poll and then yields the unchanged state, so the caller carries
                /// on with the state it had before the poll.
                /// </summary>
                public override ActionBase<State, SimpleExtra> Invoke(Logger log)
                {
                    // %P() is the F# interpolated-string placeholder and the captured res is its
                    // only argument, so the logged text includes the formatted ActionResult.
                    log.Error(
                        PrintfModule.PrintFormatToStringThen<string>(
                            new PrintfFormat<string, Unit, string, string, ActionResult<ControlClient[]>>(
                                "Error polling control clients: %P()", new object[] { res }, (Type[])null)));
                    return WAkka.Simple.actor.Return<State, SimpleExtra>(this.state);
                }
            }

            /// <summary>
            /// Continuation run with the outcome of polling control clients. It captures everything
            /// needed to keep the current state, start a regain, or publish a new LockoutStatus.
            /// </summary>
            [Serializable]
            internal sealed class HandlePollResult : FSharpFunc<ActionResult<ControlClient[]>, ActionBase<State, SimpleExtra>>
            {
                /// <summary>
                /// Supplies cwo (compared with a client's eet), cwl (the lockout type tested below)
                /// and cwr (where the LockoutStatus is sent).
                /// </summary>
                public Parameters ps;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Logger log;

                /// <summary>
                /// Only passed on to cwc and aec; this class never calls it itself.
                /// </summary>
                public FSharpFunc<object, MessageAction> stashWithStopCheck;

                /// <summary>
                /// Shared mutable cell whose contents are read when the regain action is built. A
                /// later change to the cell affects the next regain, not one already handed to cwc.
                /// </summary>
                public FSharpRef<string> forceCmd;

                /// <summary>
                /// State as it stood before this poll; it is returned as is when the client list is
                /// unchanged or the poll failed.
                /// </summary>
                public State state;

                /// <summary>
                /// When true the equality shortcut is skipped, so the first poll is always
                /// processed even if the clients match what the state already holds.
                /// </summary>
                public bool firstTime;

                /// <summary>
                /// Enables the regain check below; when false the lockout owner is only published,
                /// never acted on.
                /// </summary>
                public bool regainControlIfLost;

                [DebuggerNonUserCode]
                internal HandlePollResult(Parameters ps, Logger log, FSharpFunc<object, MessageAction> stashWithStopCheck,
                    FSharpRef<string> forceCmd, State state, bool firstTime, bool regainControlIfLost)
                {
                    this.ps = ps;
                    this.log = log;
                    this.stashWithStopCheck = stashWithStopCheck;
                    this.forceCmd = forceCmd;
                    this.state = state;
                    this.firstTime = firstTime;
                    this.regainControlIfLost = regainControlIfLost;
                }

                public override ActionBase<State, SimpleExtra> Invoke(ActionResult<ControlClient[]> res)
                {
                    // Only Success carries a client array; any other ActionResult case falls
                    // through to the logging path at the end.
                    if (res is ActionResult<ControlClient[]>.Success success)
                    {
                        ControlClient[] clients = success.item;
                        // F# structural equality compares the arrays element by element. An
                        // identical poll, with the same clients in the same order, returns the
                        // state untouched and sends nothing.
                        if (!this.firstTime &&
                            LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(clients, this.state.cwu.cwb))
                        {
                            return WAkka.Simple.actor.Return<State, SimpleExtra>(this.state);
                        }

                        // The first client matching aeb.cww is taken as the lockout holder. None,
                        // which is null in C#, means no client matched.
                        FSharpOption<ControlClient> lockoutClient =
                            SeqModule.TryFind<ControlClient>(aeb.cww, clients);
                        LockoutOwner owner;
                        // Three outcomes: no match gives NoLockout. A match whose eet equals
                        // ps.cwo (string.Equals is ordinal and case-sensitive) gives Self. Any
                        // other match records that client as OtherClient.
                        if (lockoutClient == null)
                        {
                            owner = LockoutOwner.NoLockout;
                        }
                        else if (string.Equals(lockoutClient.Value.eet, ps.cwo))
                        {
                            owner = LockoutOwner.Self;
                        }
                        else
                        {
                            owner = LockoutOwner.NewOtherClient(lockoutClient.Value);
                        }

                        if (this.regainControlIfLost)
                        {
                            // Under ControlCommand a regain is wanted whenever this instance is
                            // not the owner, including when nobody is. Under LockoutCommand it is
                            // wanted only when there is no lockout at all, so another client's
                            // lockout is left alone. Example: LockoutCommand with OtherClient
                            // gives false, while ControlCommand with NoLockout gives true.
                            bool regain =
                                (ps.cwl.Equals(LockoutType.ControlCommand, LanguagePrimitives.GenericEqualityComparer) &&
                                 !owner.Equals(LockoutOwner.Self, LanguagePrimitives.GenericEqualityComparer)) ||
                                (ps.cwl.Equals(LockoutType.LockoutCommand, LanguagePrimitives.GenericEqualityComparer) &&
                                 owner.Equals(LockoutOwner.NoLockout, LanguagePrimitives.GenericEqualityComparer));

                            if (regain)
                            {
                                // cwc runs first with the current forceCmd contents and yields a
                                // bool, which aec receives together with all the captured values.
                                // This path returns early and skips the LockoutStatus send below.
                                return WAkka.Common.CommonActions.bindBase<bool, State, SimpleExtra>(
                                    new aec(ps, this.log, this.stashWithStopCheck, this.forceCmd,
                                        this.state, this.firstTime, this.regainControlIfLost),
                                    cwc(ps, this.log, this.stashWithStopCheck, this.forceCmd.contents));
                            }
                        }

                        // The status carries both the resolved owner and the full client list.
                        LockoutStatus status = new LockoutStatus(owner, clients);
                        // The send to ps.cwr runs first, and aed then receives the state and the
                        // same status.
                        return WAkka.Common.CommonActions.bindBase<Unit, State, SimpleExtra>(
                            new aed(this.state, status),
                            WAkka.Common.CommonActions.send<LockoutStatus, SimpleExtra>(ps.cwr, status));
                    }

                    // Failure path: the logger is fetched from the actor context and handed to
                    // LogPollError along with the state and the raw result.
                    return WAkka.Common.CommonActions.bindBase<Logger, State, SimpleExtra>(
                        new LogPollError(this.state, res),
                        WAkka.Common.CommonActions.getLogger<SimpleExtra>());
                }
            }

            /// <summary>
            /// Continuation that records newCount for owner in the cwt map of a new State, leaving
            /// cws and cwu as they were.
            /// </summary>
            [Serializable]
            internal sealed class StoreRefCount : FSharpFunc<Unit, ActionBase<State, SimpleExtra>>
            {
                public State state;

                public IActorRef owner;

                public int newCount;

                [DebuggerNonUserCode]
                internal StoreRefCount(State state, IActorRef owner, int newCount)
                {
                    this.state = state;
                    this.owner = owner;
                    this.newCount = newCount;
                }

                public override ActionBase<State, SimpleExtra> Invoke(Unit unit)
                {
                    // FSharpMap.Add replaces any existing entry for the key, so an owner already
                    // present gets its count overwritten rather than duplicated.
                    return WAkka.Simple.actor.Return<State, SimpleExtra>(new State(this.state.cws,
                        this.state.cwt.Add(this.owner, this.newCount), this.state.cwu));
                }
            }

            /// <summary>
            /// Ends an action chain with unit. It captures nothing, so one shared instance serves
            /// every use.
            /// </summary>
            [Serializable]
            internal sealed class CompleteUnit : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
            {
                [DebuggerNonUserCode]
                internal CompleteUnit()
                {
                }

                public override ActionBase<Unit, SimpleExtra> Invoke(Unit unit)
                {
                    return WAkka.Simple.actor.Return<Unit, SimpleExtra>((Unit)null);
                }

                internal static readonly CompleteUnit Instance = new CompleteUnit();
            }

            [Serializable]
            internal sealed partial class ApplyNewRefs : FSharpFunc<Unit, ActionBase<State, SimpleExtra>>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)] public Parameters ps;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)] public Logger log;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<object, MessageAction> stashWithStopCheck;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpRef<string> forceCmd;

                public State state;

                /// <summary>
                /// Map keyed by actor reference with an int per key, the same shape as State.cwt.
                /// </summary>
                public FSharpMap<IActorRef, int> newRefs;

                [DebuggerNonUserCode]
                internal ApplyNewRefs(Parameters ps, Logger log, FSharpFunc<object, MessageAction> stashWithStopCheck,
                    FSharpRef<string> forceCmd, State state, FSharpMap<IActorRef, int> newRefs)
                {
                    this.ps = ps;
                    this.log = log;
                    this.stashWithStopCheck = stashWithStopCheck;
                    this.forceCmd = forceCmd;
                    this.state = state;
                    this.newRefs = newRefs;
                }
            }

            /// <summary>
            /// Continuation that ends the actor through WAkka's stop action once the preceding step
            /// completes. It is generic so it fits any result type, with one cached instance per
            /// TResult.
            /// </summary>
            [Serializable]
            internal sealed class StopActor<TResult> : FSharpFunc<Unit, ActionBase<TResult, SimpleExtra>>
            {
                [DebuggerNonUserCode]
                internal StopActor()
                {
                }

                public override ActionBase<TResult, SimpleExtra> Invoke(Unit unit)
                {
                    return WAkka.Common.CommonActions.stop<TResult, SimpleExtra>();
                }

                internal static readonly StopActor<TResult> Instance = new StopActor<TResult>();
            }

            /// <summary>
            /// Re-enters the loop through cwg with the state captured at construction and ignores
            /// the unit result of the step before it.
            /// </summary>
            [Serializable]
            internal sealed class LoopAgain<TResult> : FSharpFunc<Unit, ActionBase<TResult, SimpleExtra>>
            {
                public Parameters ps;

                /// <summary>
                /// Passed to cwg on each pass; ScheduleHeartbeatThenLoop also uses it as the
                /// heartbeat delay.
                /// </summary>
                public TimeSpan refreshTime;

                /// <summary>
                /// Typed for UpdateClients; the heartbeat path retypes it so SendHeartbeat goes to
                /// the same actor.
                /// </summary>
                public IActorRef<UpdateClients> self;

                public Logger log;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<object, MessageAction> stashWithStopCheck;

                /// <summary>
                /// lockoutCmd, forceCmd and releaseCmd are reference cells, so every loop pass
                /// shares the same three cells rather than copies of their strings.
                /// </summary>
                public FSharpRef<string> lockoutCmd;

                public FSharpRef<string> forceCmd;

                public FSharpRef<string> releaseCmd;

                public State state;

                [DebuggerNonUserCode]
                internal LoopAgain(Parameters ps, TimeSpan refreshTime, IActorRef<UpdateClients> self, Logger log,
                    FSharpFunc<object, MessageAction> stashWithStopCheck, FSharpRef<string> lockoutCmd,
                    FSharpRef<string> forceCmd, FSharpRef<string> releaseCmd, State state)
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

                public override ActionBase<TResult, SimpleExtra> Invoke(Unit unit)
                {
                    return cwg<TResult>(ps, this.refreshTime, this.self,
                        this.log, this.stashWithStopCheck, this.lockoutCmd, this.forceCmd, this.releaseCmd,
                        this.state);
                }
            }

            /// <summary>
            /// Like LoopAgain, except the State comes from the result of the preceding action, so
            /// the loop continues with whatever that step produced.
            /// </summary>
            [Serializable]
            internal sealed class LoopWithState<TResult> : FSharpFunc<State, ActionBase<TResult, SimpleExtra>>
            {
                public Parameters ps;

                public TimeSpan refreshTime;

                public IActorRef<UpdateClients> self;

                public Logger log;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<object, MessageAction> stashWithStopCheck;

                public FSharpRef<string> lockoutCmd;

                public FSharpRef<string> forceCmd;

                public FSharpRef<string> releaseCmd;

                [DebuggerNonUserCode]
                internal LoopWithState(Parameters ps, TimeSpan refreshTime, IActorRef<UpdateClients> self, Logger log,
                    FSharpFunc<object, MessageAction> stashWithStopCheck, FSharpRef<string> lockoutCmd,
                    FSharpRef<string> forceCmd, FSharpRef<string> releaseCmd)
                {
                    this.ps = ps;
                    this.refreshTime = refreshTime;
                    this.self = self;
                    this.log = log;
                    this.stashWithStopCheck = stashWithStopCheck;
                    this.lockoutCmd = lockoutCmd;
                    this.forceCmd = forceCmd;
                    this.releaseCmd = releaseCmd;
                }

                public override ActionBase<TResult, SimpleExtra> Invoke(State newState)
                {
                    return cwg<TResult>(ps,
                        this.refreshTime,
                        this.self, this.log, this.stashWithStopCheck, this.lockoutCmd, this.forceCmd, this.releaseCmd,
                        newState);
                }
            }

            /// <summary>
            /// Runs cwe with the captured state and owner, then feeds the State it returns into
            /// LoopWithState, so the loop resumes with the state cwe produced.
            /// </summary>
            [Serializable]
            internal sealed class UpdateOwnerThenLoop<TResult> : FSharpFunc<Unit, ActionBase<TResult, SimpleExtra>>
            {
                public Parameters ps;

                public TimeSpan refreshTime;

                public IActorRef<UpdateClients> self;

                public Logger log;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<object, MessageAction> stashWithStopCheck;

                public FSharpRef<string> lockoutCmd;

                public FSharpRef<string> forceCmd;

                public FSharpRef<string> releaseCmd;

                public State state;

                public IActorRef owner;

                [DebuggerNonUserCode]
                internal UpdateOwnerThenLoop(Parameters ps, TimeSpan refreshTime, IActorRef<UpdateClients> self, Logger log,
                    FSharpFunc<object, MessageAction> stashWithStopCheck, FSharpRef<string> lockoutCmd,
                    FSharpRef<string> forceCmd, FSharpRef<string> releaseCmd, State state, IActorRef owner)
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
                    this.owner = owner;
                }

                public override ActionBase<TResult, SimpleExtra> Invoke(Unit unit)
                {
                    return WAkka.Common.CommonActions.bindBase<State, TResult, SimpleExtra>(
                        new LoopWithState<TResult>(ps, this.refreshTime, this.self, this.log,
                            this.stashWithStopCheck, this.lockoutCmd, this.forceCmd, this.releaseCmd),
                        cwe(this.state, this.owner));
                }
            }

            /// <summary>
            /// Unit continuation that resumes cwg with a State fixed at construction.
            /// ScheduleHeartbeatThenLoop builds it so the loop can run after the heartbeat step.
            /// </summary>
            [Serializable]
            internal sealed class LoopWithUpdatedState<TResult> : FSharpFunc<Unit, ActionBase<TResult, SimpleExtra>>
            {
                public Parameters ps;

                public TimeSpan refreshTime;

                public IActorRef<UpdateClients> self;

                public Logger log;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<object, MessageAction> stashWithStopCheck;

                public FSharpRef<string> lockoutCmd;

                public FSharpRef<string> forceCmd;

                public FSharpRef<string> releaseCmd;

                public State newState;

                [DebuggerNonUserCode]
                internal LoopWithUpdatedState(Parameters ps, TimeSpan refreshTime, IActorRef<UpdateClients> self, Logger log,
                    FSharpFunc<object, MessageAction> stashWithStopCheck, FSharpRef<string> lockoutCmd,
                    FSharpRef<string> forceCmd, FSharpRef<string> releaseCmd, State newState)
                {
                    this.ps = ps;
                    this.refreshTime = refreshTime;
                    this.self = self;
                    this.log = log;
                    this.stashWithStopCheck = stashWithStopCheck;
                    this.lockoutCmd = lockoutCmd;
                    this.forceCmd = forceCmd;
                    this.releaseCmd = releaseCmd;
                    this.newState = newState;
                }

                public override ActionBase<TResult, SimpleExtra> Invoke(Unit unit)
                {
                    return cwg<TResult>(ps, this.refreshTime, this.self,
                        this.log, this.stashWithStopCheck, this.lockoutCmd, this.forceCmd, this.releaseCmd,
                        this.newState);
                }
            }

            /// <summary>
            /// Turns the scheduling step into a unit result once the ICancelable has been ignored.
            /// It captures nothing, so one shared instance is used.
            /// </summary>
            [Serializable]
            internal sealed class CompleteHeartbeatSchedule : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
            {
                [DebuggerNonUserCode]
                internal CompleteHeartbeatSchedule()
                {
                }

                public override ActionBase<Unit, SimpleExtra> Invoke(Unit unit)
                {
                    return WAkka.Simple.actor.Return<Unit, SimpleExtra>((Unit)null);
                }

                internal static readonly CompleteHeartbeatSchedule Instance =
                    new CompleteHeartbeatSchedule();
            }

            /// <summary>
            /// Receives the State from the previous step, schedules a heartbeat to self if needed,
            /// and then continues the loop with that State.
            /// </summary>
            [Serializable]
            internal sealed class ScheduleHeartbeatThenLoop<TResult> : FSharpFunc<State, ActionBase<TResult, SimpleExtra>>
            {
                public Parameters ps;

                public TimeSpan refreshTime;

                public IActorRef<UpdateClients> self;

                public Logger log;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<object, MessageAction> stashWithStopCheck;

                public FSharpRef<string> lockoutCmd;

                public FSharpRef<string> forceCmd;

                public FSharpRef<string> releaseCmd;

                /// <summary>
                /// Captured state whose cws goes into the heartbeat message; the loop itself
                /// continues with the newState passed to Invoke.
                /// </summary>
                public State state;

                [DebuggerNonUserCode]
                internal ScheduleHeartbeatThenLoop(Parameters ps, TimeSpan refreshTime, IActorRef<UpdateClients> self, Logger log,
                    FSharpFunc<object, MessageAction> stashWithStopCheck, FSharpRef<string> lockoutCmd,
                    FSharpRef<string> forceCmd, FSharpRef<string> releaseCmd, State state)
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

                public override ActionBase<TResult, SimpleExtra> Invoke(State newState)
                {
                    // Built with newState rather than the captured state, so any change made by
                    // the previous step carries into the next loop pass.
                    LoopWithUpdatedState<TResult> continuation =
                        new LoopWithUpdatedState<TResult>(ps, this.refreshTime, this.self,
                            this.log, this.stashWithStopCheck, this.lockoutCmd, this.forceCmd,
                            this.releaseCmd, newState);
                    ActionBase<Unit, SimpleExtra> heartbeat;
                    // Heartbeats are scheduled only for LockoutCommand. Other lockout types get a
                    // no-op Zero action, so the loop still continues.
                    if (this.ps.cwl.Equals(LockoutType.LockoutCommand, LanguagePrimitives.GenericEqualityComparer))
                    {
                        // A single message is scheduled refreshTime ahead to self, retyped to
                        // accept SendHeartbeat. The returned ICancelable is discarded, so nothing
                        // here can cancel that send.
                        heartbeat = WAkka.Common.CommonActions.bindBase<Unit, Unit, SimpleExtra>(
                            CompleteHeartbeatSchedule.Instance,
                            WAkka.Common.CommonActions.ignoreResult<ICancelable, SimpleExtra>(
                                WAkka.Common.CommonActions.schedule<SendHeartbeat, SimpleExtra>(this.refreshTime,
                                    this.self.Retype<SendHeartbeat>(),
                                    new SendHeartbeat(this.state.cws))));
                    }
                    else
                    {
                        heartbeat = WAkka.Simple.actor.Zero<SimpleExtra>();
                    }

                    // The heartbeat step runs first, and the continuation then re-enters cwg.
                    return WAkka.Common.CommonActions.bindBase<Unit, TResult, SimpleExtra>(continuation, heartbeat);
                }
            }

            [Serializable]
            internal sealed partial class HandleOwnerUpdate<TResult> : FSharpFunc<Unit, ActionBase<TResult, SimpleExtra>>
            {
                public Parameters ps;

                public TimeSpan refreshTime;

                public IActorRef<UpdateClients> self;

                public Logger log;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<object, MessageAction> stashWithStopCheck;

                public FSharpRef<string> lockoutCmd;

                public FSharpRef<string> forceCmd;

                public FSharpRef<string> releaseCmd;

                public State state;

                /// <summary>
                /// Owner reference captured together with the two State values, state and
                /// updatedClients, for use when this continuation runs.
                /// </summary>
                public IActorRef owner;

                public State updatedClients;
            }
        }
    }
}
