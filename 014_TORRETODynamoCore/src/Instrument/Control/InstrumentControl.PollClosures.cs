/*
 * Closures that form the steps of the instrument-control actor: polling the daemon's control
 * clients, working out who holds the lockout, retrying a control command when control is lost,
 * keeping per-actor holder counts, and returning to message handling. Each class is an F# function
 * object that stores the values it needs in fields. CommonActions.bindBase runs one action and
 * passes its result to the next closure's Invoke. State is never changed in place; each step
 * builds a new State from heartbeatIndex, refs and status and hands it on with actor.Return.
 */
using System;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static WAkka.Simple;
using ControlClient = TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient;
using ClientsResult = TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[]>;
using MessageAction = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction;

namespace TORRETO.DynamoCore.Instrument.Control
{
    public static partial class InstrumentControl
    {
    internal static partial class Internal
    {
    internal sealed partial class RegainControlStep : FSharpFunc<bool, CommonActions.ActionBase<State, SimpleExtra>>
    {
        /// <summary>
        /// Receives the bool produced by runCommand in ProcessPolledClients.
        /// </summary>
        public override CommonActions.ActionBase<State, SimpleExtra> Invoke(bool controlLost)
        {
            // After a control command, the clients are polled again with the same settings,
            // including regainControlIfLost. If control is still missing, that poll can start
            // another regain attempt.
            if (controlLost)
            {
                return updateControlClients(ps, forceCmd, logger, stashWithStopCheck, state, firstTime, regainControlIfLost);
            }
            // The state is returned unchanged, and no status is stored or sent on this path.
            return actor.Return<State, SimpleExtra>(state);
        }
    }

    /// <summary>
    /// Replaces only the status of the state, keeping heartbeatIndex and refs. It runs after the
    /// new status has been sent.
    /// </summary>
    [Serializable]
    internal sealed class StoreLockoutStatus : FSharpFunc<Unit, CommonActions.ActionBase<State, SimpleExtra>>
    {
        public State state;
        public InstrumentControl.LockoutStatus newStatus;

        internal StoreLockoutStatus(State state, InstrumentControl.LockoutStatus newStatus)
        {
            this.state = state;
            this.newStatus = newStatus;
        }

        public override CommonActions.ActionBase<State, SimpleExtra> Invoke(Unit _)
        {
            return actor.Return<State, SimpleExtra>(new State(state.heartbeatIndex, state.refs, newStatus));
        }
    }

    /// <summary>
    /// Handles every poll result that is not Success. The state, including the old status, is kept
    /// as it was, so a failed poll publishes nothing.
    /// </summary>
    [Serializable]
    internal sealed class LogPollError : FSharpFunc<Logger, CommonActions.ActionBase<State, SimpleExtra>>
    {
        public State state;
        public ClientsResult result;

        internal LogPollError(State state, ClientsResult result)
        {
            this.state = state;
            this.result = result;
        }

        public override CommonActions.ActionBase<State, SimpleExtra> Invoke(Logger logger)
        {
            // The logger comes from CommonActions.getLogger through bindBase, not from a stored
            // field.
            logger.Error($"Error polling control clients: {result}");
            return actor.Return<State, SimpleExtra>(state);
        }
    }

    /// <summary>
    /// Takes the result of polling the daemon for control clients and turns it into a
    /// LockoutStatus. Depending on the flags and the lockout type, it either publishes that status
    /// or tries to regain control.
    /// </summary>
    [Serializable]
    internal sealed class ProcessPolledClients : FSharpFunc<ClientsResult, CommonActions.ActionBase<State, SimpleExtra>>
    {
        public Parameters ps;
        public string forceCmd;
        public Logger logger;
        public FSharpFunc<object, MessageAction> stashWithStopCheck;
        public State state;
        /// <summary>
        /// When true, the status is published even if the client list equals the stored one.
        /// </summary>
        public bool firstTime;
        /// <summary>
        /// When false, a lost lockout is only reported and never retried.
        /// </summary>
        public bool regainControlIfLost;

        internal ProcessPolledClients(Parameters ps, string forceCmd, Logger logger, FSharpFunc<object, MessageAction> stashWithStopCheck, State state, bool firstTime, bool regainControlIfLost)
        {
            this.ps = ps;
            this.forceCmd = forceCmd;
            this.logger = logger;
            this.stashWithStopCheck = stashWithStopCheck;
            this.state = state;
            this.firstTime = firstTime;
            this.regainControlIfLost = regainControlIfLost;
        }

        public override CommonActions.ActionBase<State, SimpleExtra> Invoke(ClientsResult result)
        {
            if (result is ClientsResult.Success success)
            {
                ControlClient[] clients = success.Item;
                // The comparison is structural, element by element. A list that is unchanged after
                // the first poll therefore ends the step with no send and no new state.
                if (!firstTime && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(clients, state.status.clients))
                {
                    return actor.Return<State, SimpleExtra>(state);
                }

                // Only the first client accepted by HasAnyControl counts as the holder. Any later
                // matching clients are ignored when choosing the owner.
                FSharpOption<ControlClient> holder = SeqModule.TryFind(HasAnyControl.Instance, clients);
                InstrumentControl.LockoutOwner owner;
                // A null F# option means no client matched, which is the same as None.
                if (holder == null)
                {
                    owner = InstrumentControl.LockoutOwner.NoLockout;
                }
                else if (string.Equals(holder.Value.name, ps.clientId))
                {
                    owner = InstrumentControl.LockoutOwner.Self;
                }
                else
                {
                    owner = InstrumentControl.LockoutOwner.NewOtherClient(holder.Value);
                }

                if (regainControlIfLost)
                {
                    // What counts as lost depends on the lockout type. For example, with
                    // ControlCommand, another client holding control counts as lost. With
                    // LockoutCommand, another holder does not count; only NoLockout does.
                    bool controlLost =
                        (ps.lockoutType.Equals(LockoutType.ControlCommand, LanguagePrimitives.GenericEqualityComparer)
                            && !owner.Equals(InstrumentControl.LockoutOwner.Self, LanguagePrimitives.GenericEqualityComparer))
                        || (ps.lockoutType.Equals(LockoutType.LockoutCommand, LanguagePrimitives.GenericEqualityComparer)
                            && owner.Equals(InstrumentControl.LockoutOwner.NoLockout, LanguagePrimitives.GenericEqualityComparer));
                    if (controlLost)
                    {
                        // On this path runCommand sends forceCmd and its bool result goes to
                        // RegainControlStep. The freshly computed status is neither stored nor
                        // sent, because the follow-up poll will produce it.
                        return CommonActions.bindBase<bool, State, SimpleExtra>(
                            new RegainControlStep(ps, forceCmd, logger, stashWithStopCheck, state, firstTime, regainControlIfLost),
                            runCommand(ps, logger, stashWithStopCheck, forceCmd));
                    }
                }

                var newStatus = new InstrumentControl.LockoutStatus(owner, clients);
                // The status is sent to ps.recv first, and only then stored through
                // StoreLockoutStatus.
                return CommonActions.bindBase<Unit, State, SimpleExtra>(
                    new StoreLockoutStatus(state, newStatus),
                    CommonActions.send<InstrumentControl.LockoutStatus, SimpleExtra>(ps.recv, newStatus));
            }
            return CommonActions.bindBase<Logger, State, SimpleExtra>(new LogPollError(state, result), CommonActions.getLogger<SimpleExtra>());
        }
    }

    [Serializable]
    internal sealed partial class OwnerUpdateStep : FSharpFunc<Unit, CommonActions.ActionBase<State, SimpleExtra>>
    {
        public State state;
        public IActorRef owner;
        /// <summary>
        /// The count to record for the owner. FSharpMap.Add replaces any count already held for
        /// that actor.
        /// </summary>
        public int newCount;

        internal OwnerUpdateStep(State state, IActorRef owner, int newCount)
        {
            this.state = state;
            this.owner = owner;
            this.newCount = newCount;
        }

        public override CommonActions.ActionBase<State, SimpleExtra> Invoke(Unit _)
        {
            // Only refs changes; heartbeatIndex and status are copied over.
            return actor.Return<State, SimpleExtra>(new State(state.heartbeatIndex, state.refs.Add(owner, newCount), state.status));
        }
    }

    [Serializable]
    internal sealed partial class ClientRefsUpdateStep : FSharpFunc<Unit, CommonActions.ActionBase<State, SimpleExtra>>
    {
        public Parameters ps;
        public string forceCmd;
        public Logger logger;
        public FSharpFunc<object, MessageAction> stashWithStopCheck;
        public State state;
        /// <summary>
        /// The holder counts to keep after this step. An empty map means no actor holds the lockout
        /// any more.
        /// </summary>
        public FSharpMap<IActorRef, int> newRefs;

        internal ClientRefsUpdateStep(Parameters ps, string forceCmd, Logger logger, FSharpFunc<object, MessageAction> stashWithStopCheck, State state, FSharpMap<IActorRef, int> newRefs)
        {
            this.ps = ps;
            this.forceCmd = forceCmd;
            this.logger = logger;
            this.stashWithStopCheck = stashWithStopCheck;
            this.state = state;
            this.newRefs = newRefs;
        }

        /// <summary>
        /// Written from its caller cue: keeps the new holder counts and refreshes the client list.
        /// When the last holder is gone the heartbeat index moves on, so the heartbeat chain of the
        /// released lockout stops.
        /// </summary>
        public override CommonActions.ActionBase<State, SimpleExtra> Invoke(Unit _)
        {
            // Example: refs held {a: 1} at index 4 and newRefs is empty, so the index becomes 5.
            // If refs was already empty, the index stays at 4 so it does not move on every time.
            int heartbeatIndex = (newRefs.IsEmpty && !state.refs.IsEmpty) ? state.heartbeatIndex + 1 : state.heartbeatIndex;
            // Regaining control is asked for only while some holder remains. The false argument
            // means an unchanged client list is not sent again.
            return updateControlClients(ps, forceCmd, logger, stashWithStopCheck, new State(heartbeatIndex, newRefs, state.status), false, !newRefs.IsEmpty);
        }
    }

    /// <summary>
    /// Holds no data, so one shared instance per T is enough. Invoke ignores its unit input and
    /// returns the stop action.
    /// </summary>
    [Serializable]
    internal sealed class StopStep<T> : FSharpFunc<Unit, CommonActions.ActionBase<T, SimpleExtra>>
    {
        internal StopStep()
        {
        }

        public override CommonActions.ActionBase<T, SimpleExtra> Invoke(Unit _)
        {
            return CommonActions.stop<T, SimpleExtra>();
        }

        internal static readonly StopStep<T> Instance = new StopStep<T>();
    }

    /// <summary>
    /// Resumes message handling with a state captured when the closure was built, ignoring the unit
    /// result of the previous action.
    /// </summary>
    [Serializable]
    internal sealed class PollWithState<T> : FSharpFunc<Unit, CommonActions.ActionBase<T, SimpleExtra>>
    {
        public Parameters ps;
        public TimeSpan refreshTime;
        public string releaseCmd;
        public string lockoutCmd;
        public string forceCmd;
        public Akkling.ActorRefs.IActorRef<UpdateClients> updateClientsRef;
        public Logger logger;
        public FSharpFunc<object, MessageAction> stashWithStopCheck;
        public State state;

        internal PollWithState(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, Akkling.ActorRefs.IActorRef<UpdateClients> updateClientsRef, Logger logger, FSharpFunc<object, MessageAction> stashWithStopCheck, State state)
        {
            this.ps = ps;
            this.refreshTime = refreshTime;
            this.releaseCmd = releaseCmd;
            this.lockoutCmd = lockoutCmd;
            this.forceCmd = forceCmd;
            this.updateClientsRef = updateClientsRef;
            this.logger = logger;
            this.stashWithStopCheck = stashWithStopCheck;
            this.state = state;
        }

        public override CommonActions.ActionBase<T, SimpleExtra> Invoke(Unit _)
        {
            return receiveMessage<T>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, updateClientsRef, logger, stashWithStopCheck, state);
        }
    }

    /// <summary>
    /// Unlike PollWithState, this takes the state as the output of the previous action. That lets
    /// it follow actions that produce a new State, such as addOwner.
    /// </summary>
    [Serializable]
    internal sealed class PollStep<T> : FSharpFunc<State, CommonActions.ActionBase<T, SimpleExtra>>
    {
        public Parameters ps;
        public TimeSpan refreshTime;
        public string releaseCmd;
        public string lockoutCmd;
        public string forceCmd;
        public Akkling.ActorRefs.IActorRef<UpdateClients> updateClientsRef;
        public Logger logger;
        public FSharpFunc<object, MessageAction> stashWithStopCheck;

        internal PollStep(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, Akkling.ActorRefs.IActorRef<UpdateClients> updateClientsRef, Logger logger, FSharpFunc<object, MessageAction> stashWithStopCheck)
        {
            this.ps = ps;
            this.refreshTime = refreshTime;
            this.releaseCmd = releaseCmd;
            this.lockoutCmd = lockoutCmd;
            this.forceCmd = forceCmd;
            this.updateClientsRef = updateClientsRef;
            this.logger = logger;
            this.stashWithStopCheck = stashWithStopCheck;
        }

        public override CommonActions.ActionBase<T, SimpleExtra> Invoke(State state)
        {
            return receiveMessage<T>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, updateClientsRef, logger, stashWithStopCheck, state);
        }
    }

    /// <summary>
    /// Records an owner through addOwner, then feeds the resulting State into PollStep, so
    /// receiveMessage always sees the updated refs.
    /// </summary>
    [Serializable]
    internal sealed class UpdateOwnerThenPoll<T> : FSharpFunc<Unit, CommonActions.ActionBase<T, SimpleExtra>>
    {
        public Parameters ps;
        public TimeSpan refreshTime;
        public string releaseCmd;
        public string lockoutCmd;
        public string forceCmd;
        public Akkling.ActorRefs.IActorRef<UpdateClients> updateClientsRef;
        public Logger logger;
        public FSharpFunc<object, MessageAction> stashWithStopCheck;
        public State state;
        public IActorRef owner;

        internal UpdateOwnerThenPoll(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, Akkling.ActorRefs.IActorRef<UpdateClients> updateClientsRef, Logger logger, FSharpFunc<object, MessageAction> stashWithStopCheck, State state, IActorRef owner)
        {
            this.ps = ps;
            this.refreshTime = refreshTime;
            this.releaseCmd = releaseCmd;
            this.lockoutCmd = lockoutCmd;
            this.forceCmd = forceCmd;
            this.updateClientsRef = updateClientsRef;
            this.logger = logger;
            this.stashWithStopCheck = stashWithStopCheck;
            this.state = state;
            this.owner = owner;
        }

        public override CommonActions.ActionBase<T, SimpleExtra> Invoke(Unit _)
        {
            // The order matters: addOwner must finish before receiveMessage runs, or the next
            // message would be handled with the old holder counts.
            return CommonActions.bindBase<State, T, SimpleExtra>(
                new PollStep<T>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, updateClientsRef, logger, stashWithStopCheck),
                addOwner(state, owner));
        }
    }

    [Serializable]
    internal sealed partial class afs<a> : FSharpFunc<Unit, CommonActions.ActionBase<a, SimpleExtra>>
    {
        /// <summary>
        /// Holds the same set of values as PollWithState. The update-clients reference, logger and
        /// state are stored under _arg1, _arg2 and _arg21.
        /// </summary>
        public Parameters ps;
        public TimeSpan refreshTime;
        public string releaseCmd;
        public string lockoutCmd;
        public string forceCmd;
        public Akkling.ActorRefs.IActorRef<UpdateClients> _arg1;
        public Logger _arg2;
        public FSharpFunc<object, MessageAction> stashWithStopCheck;
        public State _arg21;
    }
    }
    }
}
