/*
 * Spawns a child actor that asks the instrument's lockout actions to acquire a lockout, reports
 * the outcome to a receiver, and stays alive until told to stop if the lockout was obtained. start
 * wires the chain: the actor fetches its own reference and hands it to AcquireLockoutAction. That
 * action runs the acquisition while stashing every incoming message, then passes the result to
 * HandleLockoutResult. A successful result is forwarded and then checked by WaitForStopIfObtained,
 * while an error is logged by ReportLockoutError and answered with Failed. The remaining
 * continuation classes just finish the action with unit.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Instrument.Control;
using static TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using WAkka.Common;
using Akka.Actor;
using Akkling;
using WAkka;
using TORRETO.AkkaUtilities;
using Actions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using Receive = WAkka.Simple.Actions.Receive;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static WAkka.Simple.Actions;
using static WAkka.Simple.Actions.Receive;
using static WAkka.Spawn;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;

namespace TORRETO.DynamoCore.Collection
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class HeartbeatActor
    {
        /// <summary>
        /// Single-case union with one shared value. Any two non-null instances are equal, hash to 0
        /// and sort as equal, because no other case exists to tell them apart.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class HeartbeatActorMessage : IEquatable<HeartbeatActorMessage>, IStructuralEquatable, IComparable<HeartbeatActorMessage>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Internal constructor plus this shared field means outside code reaches instances
            /// only through StopHeartbeat.
            /// </summary>
            internal static readonly HeartbeatActorMessage _unique_StopHeartbeat = new HeartbeatActorMessage();

            internal HeartbeatActorMessage()
            {
            }

            public static HeartbeatActorMessage StopHeartbeat
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return HeartbeatActorMessage._unique_StopHeartbeat;
                }
            }

            public int Tag
            {
                get
                {
                    return 0;
                }
            }

            public override string ToString()
            {
                return "StopHeartbeat";
            }

            public int CompareTo(HeartbeatActorMessage obj)
            {
                // Returns 0 for any non-null argument and 1 for null, so a null argument sorts
                // before a value.
                return obj != null ? 0 : 1;
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException when obj is some other type, instead of
                // returning a comparison result.
                return CompareTo((HeartbeatActorMessage)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                // The comparer is never used, since a single case needs no field-by-field
                // comparison.
                return (HeartbeatActorMessage)obj != null ? 0 : 1;
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                return 0;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Any HeartbeatActorMessage counts as equal, and the comparer is never used.
                return obj is HeartbeatActorMessage;
            }

            public bool Equals(HeartbeatActorMessage obj)
            {
                return obj != null;
            }

            public override bool Equals(object obj)
            {
                HeartbeatActorMessage other = obj as HeartbeatActorMessage;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }
        
        /// <summary>
        /// The child is named from instName's formatted text plus "-heartbeat", so instName "Spec1"
        /// yields "Spec1-heartbeat". Akka rejects a second live sibling with the same name.
        /// getActor supplies the child's own reference to AcquireLockoutAction, and the caller
        /// picks the reference type b.
        /// </summary>
        public static IActorRef<b> start<a, b>(IActorRefFactory parent, a instName, IActorRef<InstrumentControl.LockoutResult> recv, Actions actions)
        {
            WAkka.Common.Props named = WAkka.Common.Props.Named(string.Format("{0}-heartbeat", instName));
            return spawn<b>(parent, named, notPersisted(bindBase<IActorRef<object>, Unit, SimpleExtra>(new AcquireLockoutAction(recv, actions), getActor<object, SimpleExtra>())));
        }
        [Serializable]
        internal sealed class StoppedContinuation : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
        {
            /// <summary>
            /// Stateless, so one instance is shared by every actor.
            /// </summary>
            internal static readonly StoppedContinuation Instance = new StoppedContinuation();
            [DebuggerNonUserCode]
            internal StoppedContinuation() { }
            public override ActionBase<Unit, SimpleExtra> Invoke(Unit _arg4)
            {
                // Null is how compiled F# represents the unit value, so this simply ends the
                // action with unit.
                return WAkka.Simple.actor.Return<Unit, SimpleExtra>(null);
            }
        }
        [Serializable]
        internal sealed class WaitForStopIfObtained : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
        {
            public InstrumentControl.LockoutResult lockoutResult;
            [DebuggerNonUserCode]
            internal WaitForStopIfObtained(InstrumentControl.LockoutResult lockoutResult)
            {
                this.lockoutResult = lockoutResult;
            }
            public override ActionBase<Unit, SimpleExtra> Invoke(Unit _arg3)
            {
                // Only Obtained leads to waiting. Any other result returns Zero, so the actor's
                // work ends right after the result was sent.
                InstrumentControl.LockoutResult obj = InstrumentControl.LockoutResult.Obtained;
                if (!lockoutResult.Equals(obj, LanguagePrimitives.GenericEqualityComparer))
                {
                    return WAkka.Simple.actor.Zero<SimpleExtra>();
                }
                // Waits for one HeartbeatActorMessage, discards it, then finishes through
                // StoppedContinuation.
                return bindBase<Unit, Unit, SimpleExtra>(StoppedContinuation.Instance, ignoreResult<HeartbeatActorMessage, SimpleExtra>(Receive.Only<HeartbeatActorMessage>(null)));
            }
        }
        [Serializable]
        internal sealed class FailureSentContinuation : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
        {
            internal static readonly FailureSentContinuation Instance = new FailureSentContinuation();
            [DebuggerNonUserCode]
            internal FailureSentContinuation() { }
            public override ActionBase<Unit, SimpleExtra> Invoke(Unit _arg6)
            {
                return WAkka.Simple.actor.Return<Unit, SimpleExtra>(null);
            }
        }
        [Serializable]
        internal sealed class ReportLockoutError : FSharpFunc<Logger, ActionBase<Unit, SimpleExtra>>
        {
            public IActorRef<InstrumentControl.LockoutResult> recv;
            public ActionResult<InstrumentControl.LockoutResult> res;
            [DebuggerNonUserCode]
            internal ReportLockoutError(IActorRef<InstrumentControl.LockoutResult> recv, ActionResult<InstrumentControl.LockoutResult> res)
            {
                this.recv = recv;
                this.res = res;
            }
            public override ActionBase<Unit, SimpleExtra> Invoke(Logger log)
            {
                // The message embeds res's ToString text, so the log shows which non-success
                // result came back.
                log.Error(string.Format("Got error when acquiring lockout: {0}", res));
                // Sends Failed so the receiver still gets a LockoutResult when acquisition
                // errored, then ends through FailureSentContinuation.
                return bindBase<Unit, Unit, SimpleExtra>(FailureSentContinuation.Instance, send<InstrumentControl.LockoutResult, SimpleExtra>(recv, InstrumentControl.LockoutResult.Failed));
            }
        }
        [Serializable]
        internal sealed class HandleLockoutResult : FSharpFunc<ActionResult<InstrumentControl.LockoutResult>, ActionBase<Unit, SimpleExtra>>
        {
            public IActorRef<InstrumentControl.LockoutResult> recv;
            [DebuggerNonUserCode]
            internal HandleLockoutResult(IActorRef<InstrumentControl.LockoutResult> recv)
            {
                this.recv = recv;
            }
            public override ActionBase<Unit, SimpleExtra> Invoke(ActionResult<InstrumentControl.LockoutResult> res)
            {
                // Every ActionResult that is not Success takes the error path, whatever its other
                // case is.
                if (!(res is ActionResult<InstrumentControl.LockoutResult>.Success))
                {
                    return bindBase<Logger, Unit, SimpleExtra>(new ReportLockoutError(recv, res), getLogger<SimpleExtra>());
                }
                InstrumentControl.LockoutResult item = ((ActionResult<InstrumentControl.LockoutResult>.Success)(object)res).Item;
                // The result is sent before deciding whether to wait, so the receiver learns the
                // outcome even when the actor then stays alive.
                return bindBase<Unit, Unit, SimpleExtra>(new WaitForStopIfObtained(item), send<InstrumentControl.LockoutResult, SimpleExtra>(recv, item));
            }
        }
        [Serializable]
        internal sealed class StashAllMessages : FSharpFunc<object, MessageAction>
        {
            internal static readonly StashAllMessages Instance = new StashAllMessages();
            [DebuggerNonUserCode]
            internal StashAllMessages() { }
            public override MessageAction Invoke(object a)
            {
                // Every message arriving while acquisition runs is stashed rather than handled by
                // the acquisition steps. A StopHeartbeat that arrives early is therefore kept, not
                // consumed.
                return MessageAction.NewStash(true);
            }
        }
        [Serializable]
        internal sealed class AcquireLockoutAction : FSharpFunc<IActorRef<object>, ActionBase<Unit, SimpleExtra>>
        {
            public IActorRef<InstrumentControl.LockoutResult> recv;
            public Actions actions;
            [DebuggerNonUserCode]
            internal AcquireLockoutAction(IActorRef<InstrumentControl.LockoutResult> recv, Actions actions)
            {
                this.recv = recv;
                this.actions = actions;
            }
            public override ActionBase<Unit, SimpleExtra> Invoke(IActorRef<object> self)
            {
                FSharpFunc<ActionResult<InstrumentControl.LockoutResult>, ActionBase<Unit, SimpleExtra>> bind = new HandleLockoutResult(recv);
                FSharpFunc<object, MessageAction> next = StashAllMessages.Instance;
                ILockoutActions action = actions.lockout;
                // The cast assumes getActor's reference is a TypedActorRef and throws otherwise.
                // AcquireLockout receives its untyped Underlying reference.
                TypedActorRef<object> typedSelf = (TypedActorRef<object>)self;
                // runActions executes the lockout steps, using StashAllMessages for incoming
                // messages, and its ActionResult feeds HandleLockoutResult.
                return bindBase<ActionResult<InstrumentControl.LockoutResult>, Unit, SimpleExtra>(bind, runActions<InstrumentControl.LockoutResult>(next, action.AcquireLockout(typedSelf.Underlying, false)));
            }
        }
    }
}
