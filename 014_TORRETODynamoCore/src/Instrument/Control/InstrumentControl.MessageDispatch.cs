/*
 * Dispatches each incoming message to a step of the actor's workflow. Each branch builds the next
 * action by binding one immediate action to a continuation object with bindBase. The immediate
 * action is a reply, a send, an instrument command or a scheduled message. The continuation
 * carries the same configuration and the current or updated state forward. Lockout requests,
 * releases and actor terminations change the lockout owner or the per-client use counts in
 * state.refs, daemon commands are forwarded, and timer messages keep client updates and heartbeats
 * going.
 */
using System;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static WAkka.Simple;
using DaemonControl = TORRETO.DynamoCore.Daemon.Control.DaemonControl;
using DaemonCommandMsg = TORRETO.DynamoCore.Daemon.Control.Common.CommandMsg;

namespace TORRETO.DynamoCore.Instrument.Control
{
    public static partial class InstrumentControl
    {
        internal static partial class Internal
        {
            internal sealed partial class agi<a>
            {
                /// <summary>
                /// Returns the next action rather than acting directly. The continuation passed to
                /// bindBase decides what runs after the immediate action.
                /// </summary>
                public override CommonActions.ActionBase<a, SimpleExtra> Invoke(object message)
                {
                    var controlMsg = message as InstrumentControlMsg;
                    if (controlMsg != null)
                    {
                        var acquire = controlMsg as InstrumentControlMsg.AcquireLockout;
                        if (acquire != null)
                        {
                            var recv = acquire._recv;
                            IActorRef requester = acquire._owner;
                            bool force = acquire._force;
                            LockoutOwner currentOwner = state.status.owner;
                            // Another client holds the lockout and the request is not forced, so
                            // the requester gets AlreadyHeld and no command is sent to the
                            // instrument.
                            if (currentOwner is LockoutOwner.OtherClient && !force)
                            {
                                return CommonActions.bindBase<Unit, a, SimpleExtra>(
                                    new AwaitAfterLockoutRefused<a>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, state),
                                    CommonActions.send<LockoutResult, SimpleExtra>(recv, LockoutResult.AlreadyHeld));
                            }
                            // This actor already holds the lockout, so no command is needed: the
                            // requester is told Obtained and is passed on to UpdateOwnerThenPoll.
                            if (currentOwner is LockoutOwner._Self)
                            {
                                return CommonActions.bindBase<Unit, a, SimpleExtra>(
                                    new UpdateOwnerThenPoll<a>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, state, requester),
                                    CommonActions.send<LockoutResult, SimpleExtra>(recv, LockoutResult.Obtained));
                            }
                            // Otherwise the force or normal lockout command is run, and
                            // HandleLockoutRequest receives its bool result together with recv and
                            // the requester.
                            string command = force ? forceCmd : lockoutCmd;
                            return CommonActions.bindBase<bool, a, SimpleExtra>(
                                new HandleLockoutRequest<a>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, state, recv, requester),
                                runCommand(ps, _arg2, stashWithStopCheck, command));
                        }

                        var release = controlMsg as InstrumentControlMsg.ReleaseLockout;
                        if (release != null)
                        {
                            IActorRef releasing = release._owner;
                            // Use counts per client: an unknown client leaves the map unchanged, a
                            // count above one is decremented (3 becomes 2), and a count of one
                            // removes the entry. cue then continues from the new map.
                            FSharpOption<int> uses = state.refs.TryFind(releasing);
                            FSharpMap<IActorRef, int> numberOfUses;
                            if (uses == null)
                            {
                                numberOfUses = state.refs;
                            }
                            else if (uses.Value > 1)
                            {
                                numberOfUses = state.refs.Add(releasing, uses.Value - 1);
                            }
                            else
                            {
                                numberOfUses = state.refs.Remove(releasing);
                            }
                            return CommonActions.bindBase<State, a, SimpleExtra>(
                                new RunFromState<a>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck),
                                cue(ps, releaseCmd, forceCmd, _arg2, stashWithStopCheck, state, numberOfUses));
                        }

                        var daemonCommand = controlMsg as InstrumentControlMsg.DaemonCommand;
                        if (daemonCommand != null)
                        {
                            var recv = daemonCommand.item1;
                            // The forwarded daemon command also carries whether refs is non-empty,
                            // meaning at least one client still has a recorded use.
                            CommandMsg msg = daemonCommand.item2;
                            return CommonActions.bindBase<Unit, a, SimpleExtra>(
                                new RunWithStoredState<a>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, state),
                                CommonActions.send<DaemonControl.ControlMsg, SimpleExtra>(
                                    recv,
                                    DaemonControl.ControlMsg.NewCommand(new DaemonCommandMsg(msg.command, msg.timeout, msg.resultsReceiver, !state.refs.IsEmpty))));
                        }

                        // Any InstrumentControlMsg case not matched above runs the release
                        // command, ignores its bool result, and ends with StopStep.
                        _arg2.Info("actor stopped");
                        return CommonActions.bindBase<Unit, a, SimpleExtra>(
                            StopStep<a>.Instance,
                            CommonActions.ignoreResult<bool, SimpleExtra>(runCommand(ps, _arg2, stashWithStopCheck, releaseCmd)));
                    }

                    var terminated = message as Terminated;
                    if (terminated != null)
                    {
                        // A terminated actor loses its whole entry whatever its count, unlike
                        // ReleaseLockout, which lowers the count by one.
                        FSharpMap<IActorRef, int> numberOfUses = state.refs.Remove(terminated.ActorRef);
                        return CommonActions.bindBase<State, a, SimpleExtra>(
                            new RunFromNextState<a>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck),
                            cue(ps, releaseCmd, forceCmd, _arg2, stashWithStopCheck, state, numberOfUses));
                    }

                    if (message is UpdateClients)
                    {
                        // Schedules another UpdateClients to _arg1 one second later, so while this
                        // branch keeps handling it the message repeats every second.
                        return CommonActions.bindBase<Unit, a, SimpleExtra>(
                            new CheckThenRun<a>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, state),
                            CommonActions.ignoreResult<ICancelable, SimpleExtra>(
                                CommonActions.schedule<UpdateClients, SimpleExtra>(TimeSpan.FromSeconds(1.0), _arg1, UpdateClients.Value)));
                    }

                    var sendHeartbeat = message as SendHeartbeat;
                    if (sendHeartbeat != null)
                    {
                        var continuation = new RunOnUnit<a>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, state);
                        CommonActions.ActionBase<Unit, SimpleExtra> heartbeat;
                        // Only a heartbeat whose index equals state.heartbeatIndex does any work;
                        // one carrying a different index binds the empty action, so it sends
                        // nothing.
                        if (sendHeartbeat.index == state.heartbeatIndex)
                        {
                            // Re-sends the lockout command with its result ignored, then runs
                            // ScheduleHeartbeat with refreshTime, _arg1 and this message.
                            heartbeat = CommonActions.bindBase<Unit, Unit, SimpleExtra>(
                                new ScheduleHeartbeat(refreshTime, _arg1, sendHeartbeat),
                                CommonActions.ignoreResult<bool, SimpleExtra>(runCommand(ps, _arg2, stashWithStopCheck, lockoutCmd)));
                        }
                        else
                        {
                            heartbeat = WAkka.Simple.actor.Zero<SimpleExtra>();
                        }
                        return CommonActions.bindBase<Unit, a, SimpleExtra>(continuation, heartbeat);
                    }

                    // Messages of any other type are handed to receiveMessage with the unchanged
                    // state.
                    return receiveMessage<a>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, state);
                }
            }
        }
    }
}
