/*
 * Serializable F# function objects that carry the instrument controller's loop configuration
 * (parameters, refresh period, the release, lockout and force command strings, the client-update
 * actor, a logger and a stash-with-stop-check handler), so they can be passed as continuations to
 * WAkka's bind. Five of them re-enter receiveMessage with that configuration. The State-taking
 * ones use the state produced by the preceding action, while the Unit-taking ones use a state
 * captured when they were built. CheckThenRun first runs updateControlClients on its captured
 * state and then passes the resulting state to RunFromCheckedState. ScheduleHeartbeat schedules a
 * SendHeartbeat to the clients actor after refreshTime and then finishes with ReturnUnit.
 */
using System;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static WAkka.Simple;
using static WAkka.Common.CommonActions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;

namespace TORRETO.DynamoCore.Instrument.Control
{
    public static partial class InstrumentControl
    {
        internal static partial class Internal
        {
            /// <summary>
            /// Continuation that receives the State bound by the preceding action and loops back
            /// into receiveMessage with it. The captured configuration is passed through unchanged,
            /// so each pass of the loop sees the same settings.
            /// </summary>
            [Serializable]
            internal sealed class RunFromState<TResult> : FSharpFunc<State, ActionBase<TResult, SimpleExtra>>
            {
                /// <summary>
                /// The fields are public and mutable. The constructor sets them, and in this file
                /// only Invoke reads them.
                /// </summary>
                public Parameters ps;
                public TimeSpan refreshTime;
                public string releaseCmd;
                public string lockoutCmd;
                public string forceCmd;
                public IActorRef<UpdateClients> clients;
                public Logger logger;
                public FSharpFunc<object, MessageAction> stashWithStopCheck;

                /// <summary>
                /// Stores each argument in the field of the same name. No argument is checked here.
                /// </summary>
                internal RunFromState(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, IActorRef<UpdateClients> clients, Logger logger, FSharpFunc<object, MessageAction> stashWithStopCheck)
                {
                    this.ps = ps;
                    this.refreshTime = refreshTime;
                    this.releaseCmd = releaseCmd;
                    this.lockoutCmd = lockoutCmd;
                    this.forceCmd = forceCmd;
                    this.clients = clients;
                    this.logger = logger;
                    this.stashWithStopCheck = stashWithStopCheck;
                }

                /// <summary>
                /// The arguments must follow receiveMessage's parameter order exactly. The state
                /// comes last and is the value bound by the preceding action.
                /// </summary>
                public override ActionBase<TResult, SimpleExtra> Invoke(State state)
                {
                    return receiveMessage<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, clients, logger, stashWithStopCheck, state);
                }
            }

            /// <summary>
            /// Unit-taking variant. The preceding action yields only unit, so the state to continue
            /// with has to be captured here at construction.
            /// </summary>
            [Serializable]
            internal sealed class RunWithStoredState<TResult> : FSharpFunc<Unit, ActionBase<TResult, SimpleExtra>>
            {
                public Parameters ps;
                public TimeSpan refreshTime;
                public string releaseCmd;
                public string lockoutCmd;
                public string forceCmd;
                public IActorRef<UpdateClients> clients;
                public Logger logger;
                public FSharpFunc<object, MessageAction> stashWithStopCheck;
                /// <summary>
                /// Invoke ignores its unit argument, so this field alone decides which state the
                /// loop resumes with.
                /// </summary>
                public State state;

                internal RunWithStoredState(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, IActorRef<UpdateClients> clients, Logger logger, FSharpFunc<object, MessageAction> stashWithStopCheck, State state)
                {
                    this.ps = ps;
                    this.refreshTime = refreshTime;
                    this.releaseCmd = releaseCmd;
                    this.lockoutCmd = lockoutCmd;
                    this.forceCmd = forceCmd;
                    this.clients = clients;
                    this.logger = logger;
                    this.stashWithStopCheck = stashWithStopCheck;
                    this.state = state;
                }

                public override ActionBase<TResult, SimpleExtra> Invoke(Unit unitVar)
                {
                    return receiveMessage<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, clients, logger, stashWithStopCheck, state);
                }
            }

            /// <summary>
            /// Behaves the same as RunFromState: the bound State goes straight into receiveMessage
            /// together with the captured configuration.
            /// </summary>
            [Serializable]
            internal sealed class RunFromNextState<TResult> : FSharpFunc<State, ActionBase<TResult, SimpleExtra>>
            {
                public Parameters ps;
                public TimeSpan refreshTime;
                public string releaseCmd;
                public string lockoutCmd;
                public string forceCmd;
                public IActorRef<UpdateClients> clients;
                public Logger logger;
                public FSharpFunc<object, MessageAction> stashWithStopCheck;

                internal RunFromNextState(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, IActorRef<UpdateClients> clients, Logger logger, FSharpFunc<object, MessageAction> stashWithStopCheck)
                {
                    this.ps = ps;
                    this.refreshTime = refreshTime;
                    this.releaseCmd = releaseCmd;
                    this.lockoutCmd = lockoutCmd;
                    this.forceCmd = forceCmd;
                    this.clients = clients;
                    this.logger = logger;
                    this.stashWithStopCheck = stashWithStopCheck;
                }

                public override ActionBase<TResult, SimpleExtra> Invoke(State state)
                {
                    return receiveMessage<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, clients, logger, stashWithStopCheck, state);
                }
            }

            /// <summary>
            /// CheckThenRun uses this as the continuation after updateControlClients, so the state
            /// it receives is the one that step returns.
            /// </summary>
            [Serializable]
            internal sealed class RunFromCheckedState<TResult> : FSharpFunc<State, ActionBase<TResult, SimpleExtra>>
            {
                public Parameters ps;
                public TimeSpan refreshTime;
                public string releaseCmd;
                public string lockoutCmd;
                public string forceCmd;
                public IActorRef<UpdateClients> clients;
                public Logger logger;
                public FSharpFunc<object, MessageAction> stashWithStopCheck;

                internal RunFromCheckedState(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, IActorRef<UpdateClients> clients, Logger logger, FSharpFunc<object, MessageAction> stashWithStopCheck)
                {
                    this.ps = ps;
                    this.refreshTime = refreshTime;
                    this.releaseCmd = releaseCmd;
                    this.lockoutCmd = lockoutCmd;
                    this.forceCmd = forceCmd;
                    this.clients = clients;
                    this.logger = logger;
                    this.stashWithStopCheck = stashWithStopCheck;
                }

                public override ActionBase<TResult, SimpleExtra> Invoke(State state)
                {
                    return receiveMessage<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, clients, logger, stashWithStopCheck, state);
                }
            }

            /// <summary>
            /// Runs the client-update step before resuming the loop. It takes unit and works from
            /// the state captured at construction.
            /// </summary>
            [Serializable]
            internal sealed class CheckThenRun<TResult> : FSharpFunc<Unit, ActionBase<TResult, SimpleExtra>>
            {
                public Parameters ps;
                public TimeSpan refreshTime;
                public string releaseCmd;
                public string lockoutCmd;
                public string forceCmd;
                public IActorRef<UpdateClients> clients;
                public Logger logger;
                public FSharpFunc<object, MessageAction> stashWithStopCheck;
                public State state;

                /// <summary>
                /// Like the others, it only stores its arguments. The work happens in Invoke.
                /// </summary>
                internal CheckThenRun(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, IActorRef<UpdateClients> clients, Logger logger, FSharpFunc<object, MessageAction> stashWithStopCheck, State state)
                {
                    this.ps = ps;
                    this.refreshTime = refreshTime;
                    this.releaseCmd = releaseCmd;
                    this.lockoutCmd = lockoutCmd;
                    this.forceCmd = forceCmd;
                    this.clients = clients;
                    this.logger = logger;
                    this.stashWithStopCheck = stashWithStopCheck;
                    this.state = state;
                }

                public override ActionBase<TResult, SimpleExtra> Invoke(Unit unitVar)
                {
                    // bindBase takes the continuation first and the action second.
                    // updateControlClients runs on the captured state, and its resulting State is
                    // then handed to RunFromCheckedState. The last argument is true when
                    // state.refs holds any entry, so an empty refs gives false. The preceding
                    // false is a fixed literal.
                    return bindBase<State, TResult, SimpleExtra>(new RunFromCheckedState<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, clients, logger, stashWithStopCheck), updateControlClients(ps, forceCmd, logger, stashWithStopCheck, state, false, !state.refs.IsEmpty));
                }
            }

            /// <summary>
            /// Behaves like RunWithStoredState: it ignores its unit input and resumes
            /// receiveMessage with the captured state.
            /// </summary>
            [Serializable]
            internal sealed class RunOnUnit<TResult> : FSharpFunc<Unit, ActionBase<TResult, SimpleExtra>>
            {
                public Parameters ps;
                public TimeSpan refreshTime;
                public string releaseCmd;
                public string lockoutCmd;
                public string forceCmd;
                public IActorRef<UpdateClients> clients;
                public Logger logger;
                public FSharpFunc<object, MessageAction> stashWithStopCheck;
                public State state;

                internal RunOnUnit(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, IActorRef<UpdateClients> clients, Logger logger, FSharpFunc<object, MessageAction> stashWithStopCheck, State state)
                {
                    this.ps = ps;
                    this.refreshTime = refreshTime;
                    this.releaseCmd = releaseCmd;
                    this.lockoutCmd = lockoutCmd;
                    this.forceCmd = forceCmd;
                    this.clients = clients;
                    this.logger = logger;
                    this.stashWithStopCheck = stashWithStopCheck;
                    this.state = state;
                }

                public override ActionBase<TResult, SimpleExtra> Invoke(Unit unitVar)
                {
                    return receiveMessage<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, clients, logger, stashWithStopCheck, state);
                }
            }

            /// <summary>
            /// Terminal continuation that ends an action chain with the unit result. It captures
            /// nothing, so one shared Instance serves every use.
            /// </summary>
            [Serializable]
            internal sealed class ReturnUnit : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
            {
                internal static readonly ReturnUnit Instance = new ReturnUnit();

                internal ReturnUnit()
                {
                }

                public override ActionBase<Unit, SimpleExtra> Invoke(Unit unitVar)
                {
                    // F# represents the unit value as null, so this returns unit rather than a
                    // missing result.
                    return actor.Return<Unit, SimpleExtra>(null);
                }
            }

            /// <summary>
            /// Heartbeat step: each invocation schedules a single delayed SendHeartbeat to the
            /// clients actor and then yields unit.
            /// </summary>
            [Serializable]
            internal sealed class ScheduleHeartbeat : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
            {
                public TimeSpan refreshTime;
                public IActorRef<UpdateClients> clients;
                /// <summary>
                /// The message that is scheduled. The same instance is sent each time Invoke runs.
                /// </summary>
                public SendHeartbeat hbMsg;

                internal ScheduleHeartbeat(TimeSpan refreshTime, IActorRef<UpdateClients> clients, SendHeartbeat hbMsg)
                {
                    this.refreshTime = refreshTime;
                    this.clients = clients;
                    this.hbMsg = hbMsg;
                }

                public override ActionBase<Unit, SimpleExtra> Invoke(Unit unitVar)
                {
                    // Reading from the inside out: schedule arranges delivery of hbMsg after
                    // refreshTime to clients, retyped to accept SendHeartbeat. ignoreResult drops
                    // the ICancelable that schedule returns, so the pending send cannot be
                    // cancelled through this path. bindBase then continues with ReturnUnit, so the
                    // whole action yields unit. For example, with a refreshTime of five seconds,
                    // one heartbeat arrives five seconds after each invocation.
                    return bindBase<Unit, Unit, SimpleExtra>(ReturnUnit.Instance, ignoreResult<Akka.Actor.ICancelable, SimpleExtra>(schedule<SendHeartbeat, SimpleExtra>(refreshTime, clients.Retype<SendHeartbeat>(), hbMsg)));
                }
            }

            [Serializable]
            internal sealed partial class agi<a> : FSharpFunc<object, ActionBase<a, SimpleExtra>>
            {
                /// <summary>
                /// Holds the same configuration as the receiveMessage continuations plus a State.
                /// The client-update actor is held in _arg1 and the logger in _arg2.
                /// </summary>
                public Parameters ps;
                public TimeSpan refreshTime;
                public string releaseCmd;
                public string lockoutCmd;
                public string forceCmd;
                public IActorRef<UpdateClients> _arg1;
                public Logger _arg2;
                public FSharpFunc<object, MessageAction> stashWithStopCheck;
                public State state;

                /// <summary>
                /// Copies each constructor argument into the field of the same name, with no
                /// checks.
                /// </summary>
                internal agi(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, IActorRef<UpdateClients> _arg1, Logger _arg2, FSharpFunc<object, MessageAction> stashWithStopCheck, State state)
                {
                    this.ps = ps;
                    this.refreshTime = refreshTime;
                    this.releaseCmd = releaseCmd;
                    this.lockoutCmd = lockoutCmd;
                    this.forceCmd = forceCmd;
                    this._arg1 = _arg1;
                    this._arg2 = _arg2;
                    this.stashWithStopCheck = stashWithStopCheck;
                    this.state = state;
                }
            }
        }
    }
}
