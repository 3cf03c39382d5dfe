/*
 * Builds WAkka actor actions that run instrument commands with time-bounded retries and wait for
 * an instrument state under a timeout. runInstActionWithRetry takes the actor time once as the
 * start, then passes to run. run calls Private.runAction and calls itself on each failure until
 * the elapsed time reaches the timeout. persistResult wraps that simple action in persistAction,
 * sends a WorkflowError termination event on failure, and then stops the actor through
 * checkResult. waitForState registers with the state monitor, waits for a matching reply or a
 * scheduled Timeout message, and then always deregisters the element.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static WAkka.Simple;
using static WAkka.Common.CommonActions;
using static WAkka.Simple;
using static WAkka.EventSourced;
using static TORRETO.DynamoCore.Collection.WorkflowTypes;
using CommonActions = WAkka.Common.CommonActions;
using IActorContext = WAkka.Common.IActorContext;
using Types = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using RunActions = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using Utilities = TORRETO.DynamoCore.Common.Utilities;

namespace TORRETO.DynamoCore.Collection
{
    internal static class ActionsCommon
    {
        /// <summary>
        /// Adapts WAkka's bindBase to a C# Func so actions can be chained left to right; the
        /// continuation gets the value the action produced.
        /// </summary>
        internal static ActionBase<U, E> Bind<T, U, E>(this ActionBase<T, E> action, Func<T, ActionBase<U, E>> next) =>
            bindBase(FuncConvert.FromFunc(next), action);

        /// <summary>
        /// Turns a Result into an event-sourced action: an Error stops the actor, and an Ok
        /// continues with the wrapped value.
        /// </summary>
        internal static ActionBase<a,EventSourcedExtra<c>> checkResult<a,b,c>(FSharpResult<a,b> res)
        {
            if (res.IsError)
                return CommonActions.stop<a,EventSourcedExtra<c>>();
            else
                return WAkka.EventSourced.actor.Return<a,EventSourcedExtra<c>>(res.ResultValue);
        }
        
        /// <summary>
        /// Wraps the simple action in persistAction against ctx. On an Error result it first sends
        /// NewWorkflowError to ctx.ectx and then passes the unchanged result on. checkResult then
        /// stops the actor on that Error, so callers only ever continue with the Ok value.
        /// </summary>
        internal static ActionBase<b,EventSourcedExtra<NoSnapshotExtra>> persistResult<a,b>(Context<a> ctx, ActionBase<FSharpResult<b,WorkflowErrorType>, SimpleExtra> action) =>
            persistAction(ctx,
                          action.Bind(res => (res.IsError
                                                  ? CommonActions.send<WorkflowTerminatedEvent<a>,SimpleExtra>(ctx.ectx, WorkflowTerminatedEvent<a>.NewWorkflowError(res.ErrorValue))
                                                                 .Bind(_ => WAkka.Simple.actor.Return<Unit, SimpleExtra>(null))
                                                  : WAkka.Simple.actor.Zero<SimpleExtra>())
                                             .Bind(_ => WAkka.Simple.actor.Return<FSharpResult<b, WorkflowErrorType>, SimpleExtra>(res))))
                  .Bind(checkResult<b,WorkflowErrorType,NoSnapshotExtra>);

        /// <summary>
        /// Retries recursively with no delay between attempts, and keeps the start time it was
        /// first given so that every attempt is measured against one deadline.
        /// </summary>
        internal static ActionBase<FSharpResult<d, WorkflowErrorType>, SimpleExtra> run<b,c,d>(b name, Types.Action<c> action, FSharpFunc<c, FSharpResult<d, WorkflowErrorType>> successCheck, TimeSpan timeout, IActorContext actor, DateTime start, Unit unitVar0) =>
            Private.runAction(name, action, successCheck)
            .Bind(res =>
                      {
                          if (res.IsOk)
                          {
                              var resOfRunningCalculation = res.ResultValue;
                              return WAkka.Simple.actor.Return<FSharpResult<d, WorkflowErrorType>, SimpleExtra>(FSharpResult<d, WorkflowErrorType>.NewOk(resOfRunningCalculation)) ;
                          }

                          // Example: with timeout 30s, a failure 12s after start retries, but a
                          // failure 31s after start gives up and returns this last error.
                          var workflowError = res.ErrorValue;
                          var currentTime = Utilities.getActorTime(actor);
                          if (currentTime - start < timeout)
                          {
                              Private.log.Warn($"Retrying {name} after error: {workflowError}");

                              // The same start is passed again, so the retry window is never reset
                              // by a retry.
                              return run<b, c, d>(name: name, action: action, successCheck: successCheck, timeout: timeout, actor: actor, start: start, unitVar0: null);
                          }

                          // Reached once the elapsed time is equal to or greater than timeout; the
                          // last error goes back to the caller rather than being thrown.
                          Private.log.Error($"Timeout reached when retrying {name}");
                          return WAkka.Simple.actor.Return<FSharpResult<d, WorkflowErrorType>, SimpleExtra>(FSharpResult<d, WorkflowErrorType>.NewError(workflowError));
                          
                      });
                
        /// <summary>
        /// The start time is read once here, before any attempt, so the timeout bounds all attempts
        /// taken together rather than each one.
        /// </summary>
        internal static ActionBase<d,EventSourcedExtra<NoSnapshotExtra>> runInstActionWithRetry<a,b,c,d>(Context<a> ctx, b name, Types.Action<c> action, FSharpFunc<c, FSharpResult<d, WorkflowErrorType>> successCheck, TimeSpan timeout) =>
           CommonActions.unsafeGetActorCtx<EventSourcedExtra<NoSnapshotExtra>>()
                        .Bind(actor =>
                                  {
                                      var start = Utilities.getActorTime(actor);
                                      return persistResult(ctx, run(name: name,
                                                          action: action,
                                                          successCheck: successCheck,
                                                          timeout: timeout,
                                                          actor: actor,
                                                          start: start,
                                                          unitVar0: null));
                                  });


        /// <summary>
        /// Uses id 0 in WaitForState; cancelAndReturn only accepts a StateIsCorrect whose Item is
        /// 0, so both sides must keep the same id.
        /// </summary>
        internal static ActionBase<FSharpResult<Unit,Unit>,EventSourcedExtra<NoSnapshotExtra>>  waitForState<a>( Context<a> ctx, InstrumentSettings.StateElement state, TimeSpan timeout) =>
          CommonActions.getActor<StateMonitor.StateWaitResult,EventSourcedExtra<NoSnapshotExtra>>()
            .Bind(self => CommonActions.send<StateMonitor.Msg,EventSourcedExtra<NoSnapshotExtra>>(ctx.monitorer, StateMonitor.Msg.NewWaitForState(0, ListModule.Singleton(state), FSharpOption<TimeSpan>.Some(timeout), self))
                .Bind(_ => Private.verifyStateHasBeenReached(ctx, timeout))
                .Bind(res => CommonActions.send<StateMonitor.Msg,EventSourcedExtra<NoSnapshotExtra>>(ctx.monitorer, StateMonitor.Msg.NewStopMonitoring(StateMonitor.StopMonitoringMsg.NewElements(ListModule.Singleton(state))))
                    .Bind(_ => WAkka.EventSourced.actor.Return<FSharpResult<Unit,Unit>,EventSourcedExtra<NoSnapshotExtra>>(res))));
        
        [AutoOpen]
        internal static class Private
        {
            /// <summary>
            /// Class logger used by run and cancelAndReturn; runAction logs through the actor's own
            /// logger.
            /// </summary>
            internal static readonly NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();

            internal sealed record GotCorrectState;

            /// <summary>
            /// Message the actor schedules to itself to end a state wait.
            /// </summary>
            internal sealed record Timeout;
            
            
            /// <summary>
            /// Loops on any message until a result is decided. Cases are matched in order, so a
            /// StateIsCorrect with Item 0 is caught before the general StateWaitResult case. Other
            /// monitor replies are logged and waiting goes on. Any other message is consumed and
            /// dropped. On success the pending Timeout is cancelled; when Timeout arrives there is
            /// nothing left to cancel and Error is returned.
            /// </summary>
            internal static ActionBase<FSharpResult<Unit, Unit>, SimpleExtra> cancelAndReturn(Akka.Actor.ICancelable cancel, Unit unitVar0) =>
                WAkka.Simple.Actions.Receive.Any()
                       .Bind(msg =>
                       {
                           switch (msg)
                           {
                               case StateMonitor.StateWaitResult.StateIsCorrect s when s.Item == 0:
                                   cancel.Cancel();
                                   return WAkka.Simple.actor.Return<FSharpResult<Unit, Unit>, SimpleExtra>(FSharpResult<Unit, Unit>.NewOk(null));

                               case StateMonitor.StateWaitResult res:
                                   log.Info($"Expected StateIsCorrect, but got {res}");
                                   return cancelAndReturn(cancel, null);

                               case Timeout _:
                                   log.Error("Timeout waiting for correct state");
                                   return WAkka.Simple.actor.Return<FSharpResult<Unit, Unit>, SimpleExtra>(FSharpResult<Unit, Unit>.NewError(null));

                               default:
                                   return cancelAndReturn(cancel, null);
                           }
                       });
                           

            /// <summary>
            /// Schedules Timeout to this actor after timeout, then runs the receive loop inside
            /// persistAction, passing it the cancel handle so that a correct state can stop the
            /// pending Timeout.
            /// </summary>
            internal static ActionBase<FSharpResult<Unit, Unit>, EventSourcedExtra<NoSnapshotExtra>> verifyStateHasBeenReached<a>(Context<a> ctx, TimeSpan timeout) =>
                CommonActions.getActor<Timeout, EventSourcedExtra<NoSnapshotExtra>>()
                .Bind(self =>  
                   CommonActions.schedule<Timeout, EventSourcedExtra<NoSnapshotExtra>>(timeout, self, new Timeout())
                  .Bind(cancel =>
                      persistAction(ctx, cancelAndReturn(cancel, null)))
                           );

            /// <summary>
            /// Runs the command through RunActions.runActions, and the handler returns
            /// NewStash(true) for every message that arrives while the command runs. A Success is
            /// turned into the caller's own Result by successCheck. An Error is wrapped as an
            /// ActionError, and any other outcome becomes a CommandError saying "command
            /// cancelled".
            /// </summary>
            internal static ActionBase<FSharpResult<c, WorkflowErrorType>, SimpleExtra> runAction<a, b, c>(a name, Types.Action<b> action, FSharpFunc<b, FSharpResult<c, WorkflowErrorType>> successCheck) =>
                CommonActions.getLogger<SimpleExtra>()
                .Bind((log) => RunActions.runActions<b>(FuncConvert.FromFunc<object, RunActions.MessageAction>(_ => RunActions.MessageAction.NewStash(true)), action)
                               .Bind(cmdRes => {
                                            switch (cmdRes)
                                            {
                                                case Types.ActionResult<b>.Success { Item: var res}:
                                                    return WAkka.Simple.actor.Return<FSharpResult<c, WorkflowErrorType>, SimpleExtra>(successCheck.Invoke(res));
                                                
                                                case Types.ActionResult<b>.Error { Item: var error}:
                                                    // Here log is the actor logger from getLogger, which
                                                    // hides Private.log inside this lambda.
                                                    log.Error($"Failed to {name}: {error}");
                                                    return WAkka.Simple.actor.Return<FSharpResult<c, WorkflowErrorType>, SimpleExtra>(FSharpResult<c, WorkflowErrorType>.NewError(WorkflowErrorType.NewActionError(error)));
                                                
                                                default:
                                                    log.Error($"{name} was cancelled");
                                                    return WAkka.Simple.actor.Return<FSharpResult<c, WorkflowErrorType>, SimpleExtra>(FSharpResult<c, WorkflowErrorType>.NewError(WorkflowErrorType.NewActionError(Types.ActionError.NewCommandError("command cancelled"))));
                                            }
                                        }));
        }

    }
}
