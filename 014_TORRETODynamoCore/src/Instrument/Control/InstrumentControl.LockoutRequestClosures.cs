/*
 * Continuation objects that carry an instrument control actor through a lockout request, each one
 * an F# function that builds the next WAkka action. HandleLockoutRequest starts the chain from a
 * permission flag. A refused request sends Failed to the requester and resumes receiveMessage with
 * the unchanged state. An allowed one runs updateControlClients and passes the resulting State to
 * CheckLockoutOwner. If that state names Self as owner, the requester gets Obtained, addOwner
 * records the requester, a heartbeat may be scheduled, and receiveMessage resumes with the updated
 * state; otherwise Failed is sent and the earlier state is kept.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Runtime.CompilerServices;

namespace TORRETO.DynamoCore.Instrument.Control{
  public static partial class InstrumentControl{
    internal static partial class Internal{
      internal sealed partial class afs<a> : FSharpFunc<Unit, WAkka.Common.CommonActions.ActionBase<a, WAkka.Simple.SimpleExtra>>{
        /// <summary>
        /// Captures the actor parameters and the State the loop should resume with.
        /// ScheduleHeartbeatThenAwait builds it with the state returned by addOwner, so the next
        /// receiveMessage sees the new owner.
        /// </summary>
        [DebuggerNonUserCode]
        internal afs(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, Akkling.ActorRefs.IActorRef<UpdateClients> _arg1, WAkka.Common.Logger _arg2, FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction> stashWithStopCheck, State _arg21){
          this.ps = ps;
          this.refreshTime = refreshTime;
          this.releaseCmd = releaseCmd;
          this.lockoutCmd = lockoutCmd;
          this.forceCmd = forceCmd;
          this._arg1 = _arg1;
          this._arg2 = _arg2;
          this.stashWithStopCheck = stashWithStopCheck;
          this._arg21 = _arg21;
        }

        /// <summary>
        /// Ignores its unit argument and re-enters receiveMessage with the captured state. It runs
        /// only after the heartbeat action bound ahead of it has finished.
        /// </summary>
        public override WAkka.Common.CommonActions.ActionBase<a, WAkka.Simple.SimpleExtra> Invoke(Unit unitVar){
          return InstrumentControl.Internal.receiveMessage<a>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, _arg21);
        }
      }
      /// <summary>
      /// Continuation that discards its unit input and yields unit. It turns the scheduling step,
      /// whose cancelable result ignoreResult drops, into a finished unit action.
      /// </summary>
      [Serializable]
      internal sealed class ReturnUnitAction : FSharpFunc<Unit, WAkka.Common.CommonActions.ActionBase<Unit, WAkka.Simple.SimpleExtra>>{
        [DebuggerNonUserCode]
        internal ReturnUnitAction(){}

        public override WAkka.Common.CommonActions.ActionBase<Unit, WAkka.Simple.SimpleExtra> Invoke(Unit unitVar){
          // F# represents unit as null, so Return(null) is a completed action whose value is unit.
          return WAkka.Simple.actor.Return<Unit, WAkka.Simple.SimpleExtra>(null);
        }

        /// <summary>
        /// The class holds no state, so one shared instance serves every bind that needs it.
        /// </summary>
        internal static readonly ReturnUnitAction Instance = new ReturnUnitAction();
      }
      /// <summary>
      /// Final step of a successful lockout: it receives the State returned by addOwner, optionally
      /// schedules a heartbeat, then resumes receiveMessage with that state.
      /// </summary>
      [Serializable]
      internal sealed class ScheduleHeartbeatThenAwait<TResult> : FSharpFunc<State, WAkka.Common.CommonActions.ActionBase<TResult, WAkka.Simple.SimpleExtra>>{
        /// <summary>
        /// The parameters below are copied unchanged from step to step so that receiveMessage can
        /// be called again at the end; ps also supplies lockoutType, which decides whether a
        /// heartbeat is scheduled.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Parameters ps;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TimeSpan refreshTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string releaseCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string lockoutCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string forceCmd;
        /// <summary>
        /// Client-update actor. The heartbeat is sent to this same reference after it is retyped to
        /// accept SendHeartbeat.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Akkling.ActorRefs.IActorRef<UpdateClients> _arg1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public WAkka.Common.Logger _arg2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction> stashWithStopCheck;
        /// <summary>
        /// State captured when the request arrived. Only its heartbeatIndex is read, for the
        /// scheduled SendHeartbeat; the loop continues with the newer state passed to Invoke.
        /// </summary>
        public State state;

        [DebuggerNonUserCode]
        internal ScheduleHeartbeatThenAwait(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, Akkling.ActorRefs.IActorRef<UpdateClients> _arg1, WAkka.Common.Logger _arg2, FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction> stashWithStopCheck, State state){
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

        public override WAkka.Common.CommonActions.ActionBase<TResult, WAkka.Simple.SimpleExtra> Invoke(State newState){
          // Built first but run last, because bindBase runs the heartbeat action and then this
          // continuation.
          afs<TResult> next = new afs<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, newState);
          LockoutType lockoutType = ps.lockoutType;
          LockoutType commandType = LockoutType.LockoutCommand;
          WAkka.Common.CommonActions.ActionBase<Unit, WAkka.Simple.SimpleExtra> heartbeat;
          // Heartbeats are scheduled only when lockoutType is LockoutCommand, compared with F#
          // structural equality; any other lockout type gets the no-op Zero action.
          if(lockoutType.Equals(commandType, LanguagePrimitives.GenericEqualityComparer)){
            // Schedules SendHeartbeat, carrying the heartbeatIndex of the captured state, to the
            // client-update actor after refreshTime. The returned ICancelable is discarded, so
            // this code keeps no handle to cancel it, and ReturnUnitAction makes the step yield
            // unit.
            heartbeat = WAkka.Common.CommonActions.bindBase<Unit, Unit, WAkka.Simple.SimpleExtra>(ReturnUnitAction.Instance, WAkka.Common.CommonActions.ignoreResult<Akka.Actor.ICancelable, WAkka.Simple.SimpleExtra>(WAkka.Common.CommonActions.schedule<SendHeartbeat, WAkka.Simple.SimpleExtra>(refreshTime, _arg1.Retype<SendHeartbeat>(), new SendHeartbeat(state.heartbeatIndex))));
          }
          else{
            heartbeat = WAkka.Simple.actor.Zero<WAkka.Simple.SimpleExtra>();
          }
          // Heartbeat first, then next. For example, with LockoutCommand and a refreshTime of 5
          // seconds, SendHeartbeat is scheduled for 5 seconds later and receiveMessage resumes
          // with newState without waiting for it.
          return WAkka.Common.CommonActions.bindBase<Unit, TResult, WAkka.Simple.SimpleExtra>(next, heartbeat);
        }
      }
      /// <summary>
      /// Runs after Obtained has been sent. It records the requester as owner on the updated state,
      /// then passes the result to ScheduleHeartbeatThenAwait.
      /// </summary>
      [Serializable]
      internal sealed class NotifyOwnerThenAwait<TResult> : FSharpFunc<Unit, WAkka.Common.CommonActions.ActionBase<TResult, WAkka.Simple.SimpleExtra>>{
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Parameters ps;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TimeSpan refreshTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string releaseCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string lockoutCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string forceCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Akkling.ActorRefs.IActorRef<UpdateClients> _arg1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public WAkka.Common.Logger _arg2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction> stashWithStopCheck;
        /// <summary>
        /// State from before the request. It is only forwarded to ScheduleHeartbeatThenAwait, which
        /// reads its heartbeatIndex.
        /// </summary>
        public State state;
        /// <summary>
        /// Untyped reference to the requester, recorded by addOwner.
        /// </summary>
        public Akka.Actor.IActorRef owner;
        /// <summary>
        /// State returned by updateControlClients, already showing Self as owner. addOwner works on
        /// this one rather than on state.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public State lockedState;

        [DebuggerNonUserCode]
        internal NotifyOwnerThenAwait(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, Akkling.ActorRefs.IActorRef<UpdateClients> _arg1, WAkka.Common.Logger _arg2, FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction> stashWithStopCheck, State state, Akka.Actor.IActorRef owner, State lockedState){
          this.ps = ps;
          this.refreshTime = refreshTime;
          this.releaseCmd = releaseCmd;
          this.lockoutCmd = lockoutCmd;
          this.forceCmd = forceCmd;
          this._arg1 = _arg1;
          this._arg2 = _arg2;
          this.stashWithStopCheck = stashWithStopCheck;
          this.state = state;
          this.owner = owner;
          this.lockedState = lockedState;
        }

        public override WAkka.Common.CommonActions.ActionBase<TResult, WAkka.Simple.SimpleExtra> Invoke(Unit unitVar){
          // addOwner runs first on lockedState and owner; its result becomes the newState that
          // ScheduleHeartbeatThenAwait resumes the loop with.
          return WAkka.Common.CommonActions.bindBase<State, TResult, WAkka.Simple.SimpleExtra>(new ScheduleHeartbeatThenAwait<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, state), InstrumentControl.Internal.addOwner(lockedState, owner));
        }
      }
      /// <summary>
      /// Resumes receiveMessage after Failed has been sent because the update did not leave Self as
      /// owner. It uses the state from before the update, so the State produced by
      /// updateControlClients is dropped.
      /// </summary>
      [Serializable]
      internal sealed class AwaitAfterLockoutFailed<TResult> : FSharpFunc<Unit, WAkka.Common.CommonActions.ActionBase<TResult, WAkka.Simple.SimpleExtra>>{
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Parameters ps;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TimeSpan refreshTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string releaseCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string lockoutCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string forceCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Akkling.ActorRefs.IActorRef<UpdateClients> _arg1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public WAkka.Common.Logger _arg2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction> stashWithStopCheck;
        public State state;

        [DebuggerNonUserCode]
        internal AwaitAfterLockoutFailed(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, Akkling.ActorRefs.IActorRef<UpdateClients> _arg1, WAkka.Common.Logger _arg2, FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction> stashWithStopCheck, State state){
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

        public override WAkka.Common.CommonActions.ActionBase<TResult, WAkka.Simple.SimpleExtra> Invoke(Unit unitVar){
          return InstrumentControl.Internal.receiveMessage<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, state);
        }
      }
      /// <summary>
      /// Decides the outcome of an allowed request from the State that updateControlClients
      /// returned.
      /// </summary>
      [Serializable]
      internal sealed class CheckLockoutOwner<TResult> : FSharpFunc<State, WAkka.Common.CommonActions.ActionBase<TResult, WAkka.Simple.SimpleExtra>>{
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Parameters ps;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TimeSpan refreshTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string releaseCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string lockoutCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string forceCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Akkling.ActorRefs.IActorRef<UpdateClients> _arg1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public WAkka.Common.Logger _arg2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction> stashWithStopCheck;
        public State state;
        /// <summary>
        /// Typed reply channel; Invoke sends it Obtained or Failed, one reply per call.
        /// </summary>
        public Akkling.ActorRefs.IActorRef<LockoutResult> recv;
        /// <summary>
        /// Untyped requester reference, passed on to addOwner only on success.
        /// </summary>
        public Akka.Actor.IActorRef owner;

        [DebuggerNonUserCode]
        internal CheckLockoutOwner(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, Akkling.ActorRefs.IActorRef<UpdateClients> _arg1, WAkka.Common.Logger _arg2, FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction> stashWithStopCheck, State state, Akkling.ActorRefs.IActorRef<LockoutResult> recv, Akka.Actor.IActorRef owner){
          this.ps = ps;
          this.refreshTime = refreshTime;
          this.releaseCmd = releaseCmd;
          this.lockoutCmd = lockoutCmd;
          this.forceCmd = forceCmd;
          this._arg1 = _arg1;
          this._arg2 = _arg2;
          this.stashWithStopCheck = stashWithStopCheck;
          this.state = state;
          this.recv = recv;
          this.owner = owner;
        }

        public override WAkka.Common.CommonActions.ActionBase<TResult, WAkka.Simple.SimpleExtra> Invoke(State newState){
          // The request counts as obtained only if the updated status names Self as owner; any
          // other owner value leads to Failed.
          LockoutOwner currentOwner = newState.status.owner;
          LockoutOwner self = LockoutOwner.Self;
          if(currentOwner.Equals(self, LanguagePrimitives.GenericEqualityComparer)){
            // Obtained is sent before the owner is recorded and the heartbeat scheduled. newState
            // becomes lockedState, while state goes on unchanged for its heartbeatIndex.
            return WAkka.Common.CommonActions.bindBase<Unit, TResult, WAkka.Simple.SimpleExtra>(new NotifyOwnerThenAwait<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, state, owner, newState), WAkka.Common.CommonActions.send<LockoutResult, WAkka.Simple.SimpleExtra>(recv, LockoutResult.Obtained));
          }
          // Owner is not Self: reply Failed and resume with the original state, discarding
          // newState.
          return WAkka.Common.CommonActions.bindBase<Unit, TResult, WAkka.Simple.SimpleExtra>(new AwaitAfterLockoutFailed<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, state), WAkka.Common.CommonActions.send<LockoutResult, WAkka.Simple.SimpleExtra>(recv, LockoutResult.Failed));
        }
      }
      /// <summary>
      /// Resumes receiveMessage with the state as it was before the request, once a refused request
      /// has been answered with Failed.
      /// </summary>
      [Serializable]
      internal sealed class AwaitAfterLockoutRefused<TResult> : FSharpFunc<Unit, WAkka.Common.CommonActions.ActionBase<TResult, WAkka.Simple.SimpleExtra>>{
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Parameters ps;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TimeSpan refreshTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string releaseCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string lockoutCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string forceCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Akkling.ActorRefs.IActorRef<UpdateClients> _arg1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public WAkka.Common.Logger _arg2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction> stashWithStopCheck;
        public State state;

        [DebuggerNonUserCode]
        internal AwaitAfterLockoutRefused(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, Akkling.ActorRefs.IActorRef<UpdateClients> _arg1, WAkka.Common.Logger _arg2, FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction> stashWithStopCheck, State state){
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

        public override WAkka.Common.CommonActions.ActionBase<TResult, WAkka.Simple.SimpleExtra> Invoke(Unit unitVar){
          return InstrumentControl.Internal.receiveMessage<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, state);
        }
      }
      /// <summary>
      /// Entry of the chain, invoked with whether the lockout request is allowed. recv receives the
      /// LockoutResult and owner is the reference recorded if the lockout is obtained.
      /// </summary>
      [Serializable]
      internal sealed class HandleLockoutRequest<TResult> : FSharpFunc<bool, WAkka.Common.CommonActions.ActionBase<TResult, WAkka.Simple.SimpleExtra>>{
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Parameters ps;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public TimeSpan refreshTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string releaseCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string lockoutCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string forceCmd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Akkling.ActorRefs.IActorRef<UpdateClients> _arg1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public WAkka.Common.Logger _arg2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction> stashWithStopCheck;
        public State state;
        public Akkling.ActorRefs.IActorRef<LockoutResult> recv;
        public Akka.Actor.IActorRef owner;

        [DebuggerNonUserCode]
        internal HandleLockoutRequest(Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, Akkling.ActorRefs.IActorRef<UpdateClients> _arg1, WAkka.Common.Logger _arg2, FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction> stashWithStopCheck, State state, Akkling.ActorRefs.IActorRef<LockoutResult> recv, Akka.Actor.IActorRef owner){
          this.ps = ps;
          this.refreshTime = refreshTime;
          this.releaseCmd = releaseCmd;
          this.lockoutCmd = lockoutCmd;
          this.forceCmd = forceCmd;
          this._arg1 = _arg1;
          this._arg2 = _arg2;
          this.stashWithStopCheck = stashWithStopCheck;
          this.state = state;
          this.recv = recv;
          this.owner = owner;
        }

        public override WAkka.Common.CommonActions.ActionBase<TResult, WAkka.Simple.SimpleExtra> Invoke(bool allowed){
          if(allowed){
            // Allowed: run updateControlClients with both boolean arguments false, and hand the
            // State it produces to CheckLockoutOwner, which carries recv and owner forward.
            return WAkka.Common.CommonActions.bindBase<State, TResult, WAkka.Simple.SimpleExtra>(new CheckLockoutOwner<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, state, recv, owner), InstrumentControl.Internal.updateControlClients(ps, forceCmd, _arg2, stashWithStopCheck, state, false, false));
          }
          // Refused: updateControlClients is never called, the requester gets Failed at once, and
          // the actor continues with its current state.
          return WAkka.Common.CommonActions.bindBase<Unit, TResult, WAkka.Simple.SimpleExtra>(new AwaitAfterLockoutRefused<TResult>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, _arg1, _arg2, stashWithStopCheck, state), WAkka.Common.CommonActions.send<LockoutResult, WAkka.Simple.SimpleExtra>(recv, LockoutResult.Failed));
        }
      }
    }
  }
}
