/*
 * Moves the instrument stage to one well as a chain of event-sourced actor steps, where each step
 * is a serializable closure that binds the next one. moveToWell gets the actor's reference and
 * StartMoveToWell resolves the stage-system actions from the context. RunMoveCommand then issues
 * the move with retry, and OnMoveCommandDone and OnStageStartedMoving wait for the moving flag to
 * turn on and then off. OnStageStopped reads the well position back, persists it and passes it to
 * CheckWellPosition. Every step carries the same context, well count and target position. Wait
 * timeouts are only logged, while a missing stage system, a stage not at any position or a wrong
 * position sends a workflow error event to ctx.bgo and then stops the actor.
 */
using Microsoft.FSharp.Core;
using NLog;
using System;
using static WAkka.EventSourced;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using Result = FsToolkit.ErrorHandling.Result;
using WellCount = TORRETO.DynamoCore.Instrument.PlateTypes.WellCount;

namespace TORRETO.DynamoCore.Collection
{
    internal static class MoveToWell
    {
        /// <summary>
        /// Builds the side effect handed to Result.teeError after a state wait: when invoked it
        /// logs which wait timed out (currentAction, such as "start moving" or "stop moving")
        /// together with the target well written in instrument notation.
        /// </summary>
        internal static FSharpFunc<Unit, Unit> logTimeout<TAction>(WellCount wellCount, TORRETO.DynamoCore.Instrument.PlateTypes.Position position, TAction currentAction)
        {
            return new MoveToWell.LogTimeout<TAction>(wellCount, position, currentAction);
        }

        /// <summary>
        /// Entry point, compiled as a curried function of three arguments. bindBase runs its second
        /// argument first, so getActor yields the actor's own reference and that reference goes to
        /// StartMoveToWell. Nothing happens until the returned action is run by the actor.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> moveToWell<T>(WorkflowTypes.Context<T> ctx, WellCount wellCount, TORRETO.DynamoCore.Instrument.PlateTypes.Position position)
        {
            return bindBase<IActorRef<object>, Unit, EventSourcedExtra<NoSnapshotExtra>>(new MoveToWell.StartMoveToWell<T>(ctx, wellCount, position), getActor<object, EventSourcedExtra<NoSnapshotExtra>>());
        }

        [Serializable]
        internal sealed class LogTimeout<TAction> : FSharpFunc<Unit, Unit>
        {
            public WellCount wellCount;
            public TORRETO.DynamoCore.Instrument.PlateTypes.Position position;
            public TAction currentAction;

            internal LogTimeout(WellCount wellCount, TORRETO.DynamoCore.Instrument.PlateTypes.Position position, TAction currentAction)
            {
                this.wellCount = wellCount;
                this.position = position;
                this.currentAction = currentAction;
            }

            /// <summary>
            /// The Unit argument is the Error payload of the timed-out wait, and null is returned
            /// because that is how F# represents its unit value.
            /// </summary>
            public override Unit Invoke(Unit unitValue)
            {
                Private.log.Error(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<TAction, string>>("Timeout waiting for stage to %P() after calling move to well %P()", new object[] { currentAction, position.ToInstrumentString(wellCount) }, null)));
                return null;
            }
        }

        /// <summary>
        /// Stateless continuation that stops the actor after the error event for a stage that is
        /// not at any position has been sent; all callers share it through Instance.
        /// </summary>
        [Serializable]
        internal sealed class StopOnUnexpectedState : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            internal StopOnUnexpectedState()
            {
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitValue)
            {
                return stop<Unit, EventSourcedExtra<NoSnapshotExtra>>();
            }

            internal static readonly MoveToWell.StopOnUnexpectedState Instance = new MoveToWell.StopOnUnexpectedState();
        }

        /// <summary>
        /// Stateless continuation that stops the actor after the error event for a stage at the
        /// wrong well has been sent.
        /// </summary>
        [Serializable]
        internal sealed class StopOnWrongPosition : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            internal StopOnWrongPosition()
            {
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitValue)
            {
                return stop<Unit, EventSourcedExtra<NoSnapshotExtra>>();
            }

            internal static readonly MoveToWell.StopOnWrongPosition Instance = new MoveToWell.StopOnWrongPosition();
        }

        /// <summary>
        /// Final step: judges the read-back WellPosition. A match ends the whole action with unit;
        /// any other outcome reports MoveToWellFailed and stops.
        /// </summary>
        [Serializable]
        internal sealed class CheckWellPosition<T> : FSharpFunc<TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            /// <summary>
            /// Captured so errors can be sent to ctx.bgo and so log lines and errors can name the
            /// requested well.
            /// </summary>
            public WorkflowTypes.Context<T> ctx;
            public WellCount wellCount;
            public TORRETO.DynamoCore.Instrument.PlateTypes.Position position;

            internal CheckWellPosition(WorkflowTypes.Context<T> ctx, WellCount wellCount, TORRETO.DynamoCore.Instrument.PlateTypes.Position position)
            {
                this.ctx = ctx;
                this.wellCount = wellCount;
                this.position = position;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition newWellState)
            {
                // Any case other than AtPosition counts as a failure, and the whole reported state
                // is logged.
                if (!(newWellState is TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition.AtPosition atPosition))
                {
                    Private.log.Error(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition>("Stage is in %P()", new object[] { newWellState }, null)));
                    StopOnUnexpectedState stopAction = StopOnUnexpectedState.Instance;
                    WorkflowTypes.WorkflowErrorType stateError = WorkflowTypes.WorkflowErrorType.NewMoveToWellFailed(wellCount, position);
                    // bindBase runs send first and stop second, so the WorkflowError reaches
                    // ctx.bgo before the actor is stopped.
                    return bindBase<Unit, Unit, EventSourcedExtra<NoSnapshotExtra>>(stopAction, send<WorkflowTypes.WorkflowTerminatedEvent<T>, EventSourcedExtra<NoSnapshotExtra>>(ctx.bgo, WorkflowTypes.WorkflowTerminatedEvent<T>.NewWorkflowError(stateError)));
                }

                TORRETO.DynamoCore.Instrument.PlateTypes.Position actualPosition;
                // Structural F# equality on Position using the generic comparer. Only an exact
                // match succeeds, so a neighbouring well is still a failure.
                if (atPosition.Item.Equals(position, LanguagePrimitives.GenericEqualityComparer))
                {
                    actualPosition = atPosition.Item;
                    Private.log.Info(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, string>("Stage is at the expected well position %P()", new object[] { position.ToInstrumentString(wellCount) }, null)));
                    // Success returns unit, which lets the workflow that called moveToWell
                    // continue.
                    return WAkka.EventSourced.actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(null);
                }
                actualPosition = atPosition.Item;
                // Both the expected and the actual positions are printed in instrument notation
                // with the same well count.
                Private.log.Error(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, string>>("Stage is not at the expected well position %P(), but at %P()", new object[] { position.ToInstrumentString(wellCount), actualPosition.ToInstrumentString(wellCount) }, null)));
                StopOnWrongPosition stopOnWrongPosition = StopOnWrongPosition.Instance;
                // The error records the requested position, not the actual one; the actual
                // position appears only in the log line above.
                WorkflowTypes.WorkflowErrorType positionError = WorkflowTypes.WorkflowErrorType.NewMoveToWellFailed(wellCount, position);
                return bindBase<Unit, Unit, EventSourcedExtra<NoSnapshotExtra>>(stopOnWrongPosition, send<WorkflowTypes.WorkflowTerminatedEvent<T>, EventSourcedExtra<NoSnapshotExtra>>(ctx.bgo, WorkflowTypes.WorkflowTerminatedEvent<T>.NewWorkflowError(positionError)));
            }
        }

        /// <summary>
        /// Converter for runAction that wraps any read position in Ok. It never yields Error, so
        /// judging the position is left entirely to CheckWellPosition.
        /// </summary>
        [Serializable]
        internal sealed class WellPositionOk : FSharpFunc<TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition, FSharpResult<TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition, WorkflowTypes.WorkflowErrorType>>
        {
            internal WellPositionOk()
            {
            }

            public override FSharpResult<TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition, WorkflowTypes.WorkflowErrorType> Invoke(TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition value)
            {
                return FSharpResult<TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition, WorkflowTypes.WorkflowErrorType>.NewOk(value);
            }

            internal static readonly MoveToWell.WellPositionOk Instance = new MoveToWell.WellPositionOk();
        }

        /// <summary>
        /// Runs after the wait for the stage to stop; it reads the well position and hands it to
        /// CheckWellPosition.
        /// </summary>
        [Serializable]
        internal sealed class OnStageStopped<T> : FSharpFunc<FSharpResult<Unit, Unit>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<T> ctx;
            public WellCount wellCount;
            public TORRETO.DynamoCore.Instrument.PlateTypes.Position position;
            /// <summary>
            /// Needed here to call GetWellPosition with the same well count the move used.
            /// </summary>
            public IStageSystemActions stageSystem;
            internal OnStageStopped(WorkflowTypes.Context<T> ctx, WellCount wellCount, TORRETO.DynamoCore.Instrument.PlateTypes.Position position, IStageSystemActions stageSystem)
            {
                this.ctx = ctx;
                this.wellCount = wellCount;
                this.position = position;
                this.stageSystem = stageSystem;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(FSharpResult<Unit, Unit> waitForStopRes)
            {
                // teeError calls the LogTimeout closure only when the wait returned Error, and the
                // code then carries on as if the stage had stopped. A timed-out stop therefore
                // fails the move only if the read position is wrong or not AtPosition.
                FSharpResult<Unit, Unit> okOrTeeError = Result.teeError<Unit, Unit>(MoveToWell.logTimeout<string>(wellCount, position, "stop moving"), waitForStopRes);
                Private.log.Info("Confirmed stage stopped moving");

                CheckWellPosition<T> checkPosition = new CheckWellPosition<T>(ctx, wellCount, position);
                TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition> getPosition = stageSystem.GetWellPosition(wellCount);
                FSharpFunc<TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition, FSharpResult<TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition, WorkflowTypes.WorkflowErrorType>> toResult = MoveToWell.WellPositionOk.Instance;
                // Read from inner to outer: runAction runs GetWellPosition for this well count
                // under the label "Get Well Position" and maps the reply through WellPositionOk.
                // persistResult then takes that result with the context, and bindBase passes the
                // resulting WellPosition to checkPosition.
                return bindBase<TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition, Unit, EventSourcedExtra<NoSnapshotExtra>>(checkPosition, ActionsCommon.persistResult<T, TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition>(ctx, ActionsCommon.Private.runAction<string, TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition, TORRETO.DynamoCore.Instrument.PlateTypes.WellPosition>("Get Well Position", getPosition, toResult)));
            }
        }

        /// <summary>
        /// Runs after the wait for the stage to start moving and begins the wait for it to stop,
        /// reusing the timeout it was given.
        /// </summary>
        [Serializable]
        internal sealed class OnStageStartedMoving<T> : FSharpFunc<FSharpResult<Unit, Unit>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<T> ctx;
            public WellCount wellCount;
            public TORRETO.DynamoCore.Instrument.PlateTypes.Position position;
            public IStageSystemActions stageSystem;
            public TimeSpan timeout;
            internal OnStageStartedMoving(WorkflowTypes.Context<T> ctx, WellCount wellCount, TORRETO.DynamoCore.Instrument.PlateTypes.Position position, IStageSystemActions stageSystem, TimeSpan timeout)
            {
                this.ctx = ctx;
                this.wellCount = wellCount;
                this.position = position;
                this.stageSystem = stageSystem;
                this.timeout = timeout;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(FSharpResult<Unit, Unit> waitForMovingRes)
            {
                // A start-moving timeout is only logged, and the stop wait follows either way.
                FSharpResult<Unit, Unit> okOrTeeError = Result.teeError<Unit, Unit>(MoveToWell.logTimeout<string>(wellCount, position, "start moving"), waitForMovingRes);
                Private.log.Info("Waiting for stage to stop moving");

                // Waits for StageMoving(false) with the same 30-second span. The two waits
                // together can therefore take up to about 60 seconds before the position is read.
                return bindBase<FSharpResult<Unit, Unit>, Unit, EventSourcedExtra<NoSnapshotExtra>>(new OnStageStopped<T>(ctx, wellCount, position, stageSystem), ActionsCommon.waitForState<T>(ctx, InstrumentSettings.StateElement.NewStageMoving(false), timeout));
            }
        }

        /// <summary>
        /// Runs once the move command has completed and starts the first of the two state waits.
        /// </summary>
        [Serializable]
        internal sealed class OnMoveCommandDone<T> : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<T> ctx;
            public WellCount wellCount;
            public TORRETO.DynamoCore.Instrument.PlateTypes.Position position;
            public IStageSystemActions stageSystem;

            internal OnMoveCommandDone(WorkflowTypes.Context<T> ctx, WellCount wellCount, TORRETO.DynamoCore.Instrument.PlateTypes.Position position, IStageSystemActions stageSystem)
            {
                this.ctx = ctx;
                this.wellCount = wellCount;
                this.position = position;
                this.stageSystem = stageSystem;
            }


            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitValue)
            {
                // One 30-second span is created here and carried into OnStageStartedMoving so it
                // also serves as the second wait's limit.
                TimeSpan timeout = TimeSpan.FromSeconds(30);
                Private.log.Info("Waiting for stage to start moving");

                // Waits for StageMoving(true), then hands the Result (Ok, or Error on timeout) to
                // OnStageStartedMoving.
                return bindBase<FSharpResult<Unit, Unit>, Unit, EventSourcedExtra<NoSnapshotExtra>>(new OnStageStartedMoving<T>(ctx, wellCount, position, stageSystem, timeout), ActionsCommon.waitForState<T>(ctx, InstrumentSettings.StateElement.NewStageMoving(true), timeout));
            }
        }

        /// <summary>
        /// Converter that maps the move command's unit reply to Ok for runInstActionWithRetry; it
        /// never yields Error.
        /// </summary>
        [Serializable]
        internal sealed class MoveCommandOk : FSharpFunc<Unit, FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>>
        {
            internal MoveCommandOk()
            {
            }

            public override FSharpResult<Unit, WorkflowTypes.WorkflowErrorType> Invoke(Unit value)
            {
                return FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>.NewOk(value);
            }

            internal static readonly MoveToWell.MoveCommandOk Instance = new MoveToWell.MoveCommandOk();
        }

        /// <summary>
        /// Receives the resolved stage-system actions and issues the move command for the captured
        /// well count and position.
        /// </summary>
        [Serializable]
        internal sealed class RunMoveCommand<T> : FSharpFunc<IStageSystemActions, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<T> ctx;
            public WellCount wellCount;
            public TORRETO.DynamoCore.Instrument.PlateTypes.Position position;

            internal RunMoveCommand(WorkflowTypes.Context<T> ctx, WellCount wellCount, TORRETO.DynamoCore.Instrument.PlateTypes.Position position)
            {
                this.ctx = ctx;
                this.wellCount = wellCount;
                this.position = position;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(IStageSystemActions stageSystem)
            {
                Private.log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, string>("Running cmd `MoveToWell %P()`", new object[] { position.ToInstrumentString(wellCount) }, null)));
                // runInstActionWithRetry gets the context, the label "move to well", the
                // MoveToWell action built from the well count and position, the Ok converter and a
                // 10-second span. Once it completes with unit, OnMoveCommandDone starts the state
                // waits, passing the same stage system along.
                return bindBase<Unit, Unit, EventSourcedExtra<NoSnapshotExtra>>(new OnMoveCommandDone<T>(ctx, wellCount, position, stageSystem), ActionsCommon.runInstActionWithRetry<T, string, Unit, Unit>(ctx, "move to well", stageSystem.MoveToWell(wellCount, position), MoveCommandOk.Instance, TimeSpan.FromSeconds(10)));
            }
        }

        /// <summary>
        /// Stateless continuation used when the context has no stage system. Its result type is
        /// IStageSystemActions only so that it fits the same bind as the found case.
        /// </summary>
        [Serializable]
        internal sealed class StopOnMissingStageSystem : FSharpFunc<Unit, ActionBase<IStageSystemActions, EventSourcedExtra<NoSnapshotExtra>>>
        {
            internal StopOnMissingStageSystem()
            {
            }

            public override ActionBase<IStageSystemActions, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitValue)
            {
                return stop<IStageSystemActions, EventSourcedExtra<NoSnapshotExtra>>();
            }

            internal static readonly MoveToWell.StopOnMissingStageSystem Instance = new MoveToWell.StopOnMissingStageSystem();
        }

        /// <summary>
        /// Second step of the chain, invoked with the actor's own reference; it resolves the stage
        /// system and starts the move.
        /// </summary>
        [Serializable]
        internal sealed class StartMoveToWell<T> : FSharpFunc<IActorRef<object>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<T> ctx;
            public WellCount wellCount;
            public TORRETO.DynamoCore.Instrument.PlateTypes.Position position;

            internal StartMoveToWell(WorkflowTypes.Context<T> ctx, WellCount wellCount, TORRETO.DynamoCore.Instrument.PlateTypes.Position position)
            {
                this.ctx = ctx;
                this.wellCount = wellCount;
                this.position = position;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorRef<object> self)
            {
                Private.log.Info(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, string>("Starting Move to well %P()", new object[] { position.ToInstrumentString(wellCount) }, null)));

                RunMoveCommand<T> runCommand = new RunMoveCommand<T>(ctx, wellCount, position);
                // stageSystem is an F# option whose None is represented as null, which the check
                // below relies on.
                FSharpOption<IStageSystemActions> stageSystemOption = ctx.bgq.stageSystem;
                ActionBase<IStageSystemActions, EventSourcedExtra<NoSnapshotExtra>> getStageSystem;

                if (stageSystemOption != null)
                {
                    // Found case: wraps the actions in an action that returns them at once.
                    getStageSystem = WAkka.EventSourced.actor.Return<IStageSystemActions, EventSourcedExtra<NoSnapshotExtra>>(stageSystemOption.Value);
                }
                else
                {
                    Private.log.Error("Missing stage system actions");
                    StopOnMissingStageSystem stopAction = StopOnMissingStageSystem.Instance;
                    WorkflowTypes.WorkflowErrorType error = WorkflowTypes.WorkflowErrorType.NoActionsError;
                    // Missing case: sends a NoActionsError WorkflowError to ctx.bgo and then
                    // stops, so runCommand below is never reached.
                    getStageSystem = bindBase<Unit, IStageSystemActions, EventSourcedExtra<NoSnapshotExtra>>(stopAction, send<WorkflowTypes.WorkflowTerminatedEvent<T>, EventSourcedExtra<NoSnapshotExtra>>(ctx.bgo, WorkflowTypes.WorkflowTerminatedEvent<T>.NewWorkflowError(error)));
                }

                // Both branches feed the same bind, and runCommand only runs when getStageSystem
                // yields a value.
                return bindBase<IStageSystemActions, Unit, EventSourcedExtra<NoSnapshotExtra>>(runCommand, getStageSystem);
            }
        }

        /// <summary>
        /// F# module holding the logger that every step in this file writes to.
        /// </summary>
        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.Module)]
        internal static class Private
        {
            /// <summary>
            /// Created once at type initialization through NLog's GetCurrentClassLogger and exposed
            /// through log.
            /// </summary>
            private static readonly Logger logger = LogManager.GetCurrentClassLogger();

            [CompilationMapping(SourceConstructFlags.Value)]
            internal static Logger log
            {
                get
                {
                    return logger;
                }
            }
        }
    }
}
