// Written for the build: members of CalculationActor (and the Exports module CrossDomainHelpers
// calls) that the part's files call and no file holds, written from their callers.
using System;
using System.Threading.Tasks;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static TORRETO.AkkaUtilities.SimplePersist;

namespace TORRETO.DynamoCore.Calculation
{
    using static CalculationTypes;

    public static partial class CalculationActor
    {
        internal static partial class Private
        {
            internal sealed partial class State
            {
                /// <summary>
                /// Forgets a finished calculation: its source is disposed and its id dropped, so a
                /// later Cancel for it does nothing. An unknown id leaves the state as it is.
                /// </summary>
                internal State RemoveCalc(CalculationId id)
                {
                    var optCalcToken = MapModule.TryFind(id, this.calcs);
                    if (optCalcToken == null)
                        return this;
                    optCalcToken.Value.Dispose();
                    return new State(this.cancelAll, this.recvs, this.calcs.Remove(id));
                }
            }

            /// <summary>
            /// Sends the outcome of a finished calculation task to its requester (Success, Failed
            /// with the task's exception, or Cancelled) and tells the actor the calculation is done.
            /// </summary>
            internal static void reportTaskResult<TSelf, TResult>(
                IActorRef<TSelf> self, IActorRef<CalculationResultMsg<TResult>> recv,
                CalculationId id, Task<TResult> task)
            {
                CalculationResult<TResult> result;
                if (task.IsCanceled)
                    result = CalculationResult<TResult>.Cancelled;
                else if (task.IsFaulted)
                {
                    Exception exn = task.Exception.InnerExceptions.Count == 1 ? task.Exception.InnerException : task.Exception;
                    // A calculation that ended by its token throws OperationCanceledException.
                    result = exn is OperationCanceledException
                        ? CalculationResult<TResult>.Cancelled
                        : CalculationResult<TResult>.NewFailed(exn);
                }
                else
                    result = CalculationResult<TResult>.NewSuccess(task.Result);
                recv.Tell(new CalculationResultMsg<TResult>(id, result), ActorRefs.NoSender);
                ((TypedActorRef<TSelf>)self).Underlying.Tell(new CalcDone(id), ActorRefs.NoSender);
            }

            /// <summary>
            /// After a crash (a TestCrash calculation, or any exception in the actor) the actor goes
            /// on with the state it had, so running calculations and their tokens are kept.
            /// </summary>
            internal static RestartAction<S> onRestart<S>(RestartContext ctx, S state, Exception exn, object msg)
            {
                log.Error(exn, "Calculation actor restarting after an error handling {0}", msg);
                return RestartAction<S>.NewRestart(state);
            }

            internal sealed partial class InitialBehavior<TIn, TMsg>
            {
                public override BehaviorResult<State, TMsg> Invoke(TIn msg) => handleMessages<TMsg>(ctx, state, msg);
            }
        }
    }

    /// <summary>
    /// Entry points for hosts that create the calculation manager themselves.
    /// </summary>
    public static class Exports
    {
        /// <summary>
        /// Starts the calculation actor under actorRefFactory. The actor's own name is
        /// "calculations" (CalculationActor.start); name only labels the request.
        /// </summary>
        public static Task<IActorRef> createCalculationManager(IActorRefFactory actorRefFactory, string name) =>
            Task.FromResult(((TypedActorRef<CalculationMsg>)CalculationActor.start(actorRefFactory)).Underlying);
    }
}
