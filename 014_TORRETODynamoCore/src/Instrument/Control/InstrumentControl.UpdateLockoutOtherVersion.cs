/*
 * Builds the lockout step of an actor workflow as chained WAkka actions, where each `bindBase(k,
 * m)` runs action `m` and passes its result to continuation `k`. A lockout request first refreshes
 * the force clients, then checks whether the refreshed state names this instance as the active
 * lockout owner. It replies Obtained or Failed to the requester and loops back into
 * `updateLockout`. Every helper threads the same parameters, logger, self reference and the three
 * shared command refs through unchanged, so the next cycle sees the same values.
 */
using Akkling;
using WAkka.Common;
using static WAkka.Simple;
using Akka.Actor;
using Microsoft.FSharp.Core;
using System;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;

namespace TORRETO.DynamoCore.Instrument.Control
{
    public static partial class InstrumentControl
    {
        internal static partial class Internal
        {
            /// <summary>
            /// Wraps `updateLockout` as a State-to-action continuation, so an action that produces
            /// a new State can hand it straight back into the main loop.
            /// </summary>
            public static FSharpFunc<State, ActionBase<a, SimpleExtra>> updateClients<a>(Parameters ps, TimeSpan refreshTime,
                IActorRef<UpdateClients> self, Logger log, FSharpFunc<Object, MessageAction> stashWithStopCheck,
                FSharpRef<String> lockoutCmd, FSharpRef<String> forceCmd, FSharpRef<String> releaseCmd)
            {
                return FSharpFunc<State, ActionBase<a, SimpleExtra>>.FromConverter(newState => updateLockout<a>(ps, refreshTime, self, log,
                    stashWithStopCheck, lockoutCmd, forceCmd, releaseCmd, newState));
            }

            /// <summary>
            /// Runs after the force-client refresh; `updatedClients` is the state that refresh
            /// produced, while `state` is the one captured before it.
            /// </summary>
            public static ActionBase<a, SimpleExtra> updateLockoutAux_lockingOut<a>(Parameters ps, TimeSpan refreshTime,
                IActorRef<UpdateClients> self, Logger log, FSharpFunc<Object, MessageAction> stashWithStopCheck,
                FSharpRef<String> lockoutCmd, FSharpRef<String> forceCmd, FSharpRef<String> releaseCmd, State state,
                IActorRef<LockoutResult> recv, IActorRef owner, State updatedClients)
            {
                // Success depends only on whether the refreshed state reports `LockoutOwner.Self`
                // as the active owner.
                if (updatedClients.activeLockout.owner.Equals(LockoutOwner.Self))
                {
                    // Runs after Obtained has been sent: it records `owner` in the refreshed
                    // state, then passes the resulting State to `updateLockoutAux_obtained`.
                    ActionBase<a, SimpleExtra> lambda(Unit _) => bindBase<State, a, SimpleExtra>(updateLockoutAux_obtained<a>(ps, refreshTime, self, log,
                        stashWithStopCheck, lockoutCmd, forceCmd, releaseCmd, state),
                        setLockoutOwner(updatedClients, owner));
                    return bindBase<Unit, a, SimpleExtra>(FSharpFunc<Unit, ActionBase<a, SimpleExtra>>.FromConverter(lambda),
                        send<LockoutResult, SimpleExtra>(recv, LockoutResult.Obtained));
                }

                // When the lockout is not held by Self, the requester is told Failed and the loop
                // resumes from `state`, the state captured before the refresh.
                return bindBase<Unit, a, SimpleExtra>(updateLockoutAux_continue<a>(ps, refreshTime, self, log, stashWithStopCheck, lockoutCmd, forceCmd, releaseCmd, state),
                    send<LockoutResult, SimpleExtra>(recv, LockoutResult.Failed));
            }

            /// <summary>
            /// Returns a continuation over a permission flag, so it can be bound directly after
            /// whatever action decides whether a lockout may be attempted.
            /// </summary>
            public static FSharpFunc<bool, ActionBase<a, SimpleExtra>> updateLockoutAux<a>(Parameters ps, TimeSpan refreshTime, IActorRef<UpdateClients> self,
                Logger log, FSharpFunc<Object, MessageAction> stashWithStopCheck, FSharpRef<String> lockoutCmd, FSharpRef<String> forceCmd,
                FSharpRef<String> releaseCmd, State state, IActorRef<LockoutResult> recv, IActorRef owner)
            {
                return FSharpFunc<bool, ActionBase<a, SimpleExtra>>.FromConverter(mayLockout =>
                {
                    // Only when lockout is permitted are the force clients refreshed; both flags
                    // are passed as false here.
                    if (mayLockout)
                    {
                        return bindBase<State, a, SimpleExtra>(FSharpFunc<State, ActionBase<a, SimpleExtra>>.FromConverter(updatedClients =>
                            updateLockoutAux_lockingOut<a>(ps, refreshTime, self, log, stashWithStopCheck, lockoutCmd, forceCmd,
                                releaseCmd, state, recv, owner, updatedClients)),
                            updateForceClients(ps, log, stashWithStopCheck, forceCmd, state, false, false));
                    }

                    // A refused request gets the same Failed reply and resume path as a failed
                    // ownership check.
                    return bindBase<Unit, a, SimpleExtra>(updateLockoutAux_continue<a>(ps, refreshTime, self, log, stashWithStopCheck, lockoutCmd, forceCmd, releaseCmd, state),
                        send<LockoutResult, SimpleExtra>(recv, LockoutResult.Failed));
                });
            }

            /// <summary>
            /// Unit continuation that refreshes the force clients and then re-enters the loop with
            /// the refreshed state.
            /// </summary>
            public static FSharpFunc<Unit, ActionBase<a, SimpleExtra>> updateLockoutAux_forcingOut<a>(Parameters ps, TimeSpan refreshTime,
            IActorRef<UpdateClients> self, Logger log, FSharpFunc<Object, MessageAction> stashWithStopCheck,
                FSharpRef<String> lockoutCmd, FSharpRef<String> forceCmd, FSharpRef<String> releaseCmd, State state)
            {
                // The last flag is true exactly when `state.forceClients` is non-empty, for
                // example when one force client is registered.
                return FSharpFunc<Unit, ActionBase<a, SimpleExtra>>.FromConverter(_ => bindBase<State, a, SimpleExtra>(
                    updateClients<a>(ps, refreshTime, self, log, stashWithStopCheck, lockoutCmd, forceCmd, releaseCmd),
                    updateForceClients(ps, log, stashWithStopCheck, forceCmd, state, false, !state.forceClients.IsEmpty)));
            }

            /// <summary>
            /// Unit continuation used after a reply has been sent; it re-enters `updateLockout`
            /// with the captured state unchanged.
            /// </summary>
            public static FSharpFunc<Unit, ActionBase<a, SimpleExtra>> updateLockoutAux_continue<a>(Parameters ps, TimeSpan refreshTime,
                IActorRef<UpdateClients> self, Logger log, FSharpFunc<Object, MessageAction> stashWithStopCheck,
                FSharpRef<String> lockoutCmd, FSharpRef<String> forceCmd, FSharpRef<String> releaseCmd, State state)
            {
                return FSharpFunc<Unit, ActionBase<a, SimpleExtra>>.FromConverter(_ => updateLockout<a>(ps, refreshTime, self, log,
                    stashWithStopCheck, lockoutCmd, forceCmd, releaseCmd, state));
            }
        }
    }
}
