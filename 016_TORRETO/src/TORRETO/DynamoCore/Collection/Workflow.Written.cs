using System;
using System.Collections;
using System.Threading;
using Akka.Actor;
using Akkling;
using Microsoft.FSharp.Core;
using NLog;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Instrument.Control;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using static TORRETO.AkkaUtilities.PubSub;
using static WAkka.Common.CommonActions;
using static WAkka.EventSourced;
using Reading = TORRETO.DynamoCore.Instrument.Data.Readings.Reading;
using StateUpdate = TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate;

namespace TORRETO.DynamoCore.Collection
{
    /// <summary>
    /// Written new from its callers (MeasurementWorkflow.start, the other workflows'
    /// start functions, 017 ClientManagement): runs one workflow. The runner actor starts a state
    /// monitor for the workflow and the program (an event-sourced actor running the program's
    /// action on a Context whose termination receiver is the runner). Every collection the
    /// program hands in (WorkflowData) is calculated in its own event-sourced actor and its result
    /// goes to recv (resultMsg); when the program has ended and every calculation is done, recv
    /// gets terminatedMsg(WorkflowFinished). An error (sent by the program or a calculation to the
    /// Context's termination receiver, or a bad monitored state), or a Cancel, ends the workflow at
    /// once: recv gets terminatedMsg of the event (of cancelled() for a Cancel: the conductivity
    /// workflow passes WorkflowCancelled, the DLS measurement WorkflowFinished) and the runner
    /// stops with all its children.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Workflow
    {
        internal static Logger logger { get; } = LogManager.GetLogger("TORRETO.DynamoCore.Collection.Workflow");

        /// <summary>The message that cancels a running workflow (sent to the ref start returns).</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class Cancel : IEquatable<Cancel>, IStructuralEquatable
        {
            public static class Tags { public const int Cancel = 0; }
            private Cancel()
            {
            }

            public static Cancel Instance { get; } = new Cancel();

            public int Tag => 0;

            public override string ToString() => "Cancel";

            public bool Equals(Cancel obj) => obj != null;

            public override bool Equals(object obj) => obj is Cancel;

            public bool Equals(object obj, IEqualityComparer comp) => obj is Cancel;

            public override int GetHashCode() => 0;

            public int GetHashCode(IEqualityComparer comp) => 0;
        }

        /// <summary>What runWorkflow needs: where and under which name to run, the instrument's
        /// actors, the program, its calculations and how results and the end reach recv.</summary>
        internal sealed class RunWorkflowParameters<res, msg, intermediateRes>
        {
            internal readonly string name;
            internal readonly IActorRefFactory parent;
            internal readonly IActorRef<CalculationTypes.CalculationMsg> calculation;
            internal readonly IActorRef<Subscribe<Reading>> readings;
            internal readonly IActorRef<Reading> readingsPub;
            internal readonly IActorRef<Subscribe<StateUpdate>> state;
            internal readonly InstrumentActions.Actions instrument;
            internal readonly FSharpFunc<WorkflowTypes.Context<res>, FSharpFunc<IActorRef<WorkflowTypes.WorkflowData>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>> program;
            internal readonly FSharpFunc<res, msg> resultMsg;
            internal readonly FSharpFunc<WorkflowTypes.WorkflowTerminatedEvent<res>, msg> terminatedMsg;
            internal readonly FSharpFunc<WorkflowTypes.Context<res>, FSharpFunc<WorkflowTypes.CollectionData, ActionBase<res, EventSourcedExtra<NoSnapshotExtra>>>> calculations;
            internal readonly FSharpFunc<intermediateRes, msg> intermediateMsg;
            internal readonly FSharpFunc<Unit, WorkflowTypes.WorkflowTerminatedEvent<res>> cancelled;
            internal readonly IActorRef<msg> recv;

            internal RunWorkflowParameters(
                string name,
                IActorRefFactory parent,
                IActorRef<CalculationTypes.CalculationMsg> calculation,
                IActorRef<Subscribe<Reading>> readings,
                IActorRef<Reading> readingsPub,
                IActorRef<Subscribe<StateUpdate>> state,
                InstrumentActions.Actions instrument,
                FSharpFunc<WorkflowTypes.Context<res>, FSharpFunc<IActorRef<WorkflowTypes.WorkflowData>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>> program,
                FSharpFunc<res, msg> resultMsg,
                FSharpFunc<WorkflowTypes.WorkflowTerminatedEvent<res>, msg> terminatedMsg,
                FSharpFunc<WorkflowTypes.Context<res>, FSharpFunc<WorkflowTypes.CollectionData, ActionBase<res, EventSourcedExtra<NoSnapshotExtra>>>> calculations,
                FSharpFunc<intermediateRes, msg> intermediateMsg,
                FSharpFunc<Unit, WorkflowTypes.WorkflowTerminatedEvent<res>> cancelled,
                IActorRef<msg> recv)
            {
                this.name = name;
                this.parent = parent;
                this.calculation = calculation;
                this.readings = readings;
                this.readingsPub = readingsPub;
                this.state = state;
                this.instrument = instrument;
                this.program = program;
                this.resultMsg = resultMsg;
                this.terminatedMsg = terminatedMsg;
                this.calculations = calculations;
                this.intermediateMsg = intermediateMsg;
                this.cancelled = cancelled;
                this.recv = recv;
            }
        }

        /// <summary>Numbers the program and calculation actors, so that a new run never
        /// replays the journal of an earlier one.</summary>
        private static int runIndex;

        /// <summary>
        /// The workflow error for a monitored element that went bad: the errors the programs give
        /// when they start monitoring these elements.
        /// </summary>
        internal static WorkflowTypes.WorkflowErrorType monitoringError(InstrumentSettings.StateElement expected)
        {
            switch (expected)
            {
                case InstrumentSettings.StateElement.DoorClosed _:
                case InstrumentSettings.StateElement.MotorDoorClosed _:
                    return WorkflowTypes.WorkflowErrorType.DoorOpen;
                case InstrumentSettings.StateElement.NonDisposableCuvette _:
                    return WorkflowTypes.WorkflowErrorType.NonCalibratableCuvette;
                case InstrumentSettings.StateElement.Cuvette _:
                    return WorkflowTypes.WorkflowErrorType.NonPressurizableCuvette;
                case InstrumentSettings.StateElement.StageMoving _:
                    return WorkflowTypes.WorkflowErrorType.StageMovedDuringCollection;
                default:
                    return WorkflowTypes.WorkflowErrorType.StateChangeError;
            }
        }

        private sealed class Runner<res, msg, intermediateRes>
        {
            private readonly RunWorkflowParameters<res, msg, intermediateRes> ps;
            private readonly Actor<object> ctx;
            private WorkflowTypes.Context<res> wfCtx;
            private IActorRef program;
            private bool programDone;
            private int pendingCalculations;

            internal Runner(RunWorkflowParameters<res, msg, intermediateRes> ps, Actor<object> ctx)
            {
                this.ps = ps;
                this.ctx = ctx;
            }

            private IActorRef<T> Self<T>() => ctx.Self.Retype<T>();

            internal Effect<object> Start()
            {
                int index = Interlocked.Increment(ref runIndex);
                logger.Info($"Starting workflow {ps.name}");
                IActorRef<StateMonitor.Msg> monitor = StateMonitor.start(ctx, $"state-monitor-{index}", Self<StateMonitor.StateBadMsg>());
                ps.state.Tell(Subscribe<StateUpdate>.NewSubscribe(monitor.Retype<StateUpdate>()), Akka.Actor.ActorRefs.NoSender);
                wfCtx = new WorkflowTypes.Context<res>(Self<WorkflowTypes.WorkflowTerminatedEvent<res>>(), monitor, ps.instrument, ps.calculation, ps.readings, ps.readingsPub, ps.state);
                ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> action = ps.program.Invoke(wfCtx).Invoke(Self<WorkflowTypes.WorkflowData>());
                program = ((TypedActorRef<object>)WAkka.Spawn.spawn<object>(ctx, WAkka.Common.Props.Named($"program-{index}"), WAkka.Spawn.eventSourced(action))).Underlying;
                ctx.Watch(program);
                return new Become<object>(FSharpFunc<object, Effect<object>>.FromConverter(Handle));
            }

            private Effect<object> Finish(WorkflowTypes.WorkflowTerminatedEvent<res> evt)
            {
                logger.Info($"Workflow {ps.name} ended: {evt}");
                ps.recv.Tell(ps.terminatedMsg.Invoke(evt), Akka.Actor.ActorRefs.NoSender);
                return ActorEffect<object>.Stop;
            }

            private Effect<object> FinishIfDone() =>
                programDone && pendingCalculations == 0
                    ? Finish(WorkflowTypes.WorkflowTerminatedEvent<res>.WorkflowFinished)
                    : ActorEffect<object>.Ignore;

            private Effect<object> StartCalculation(WorkflowTypes.CollectionData data)
            {
                int index = Interlocked.Increment(ref runIndex);
                IActorRef<object> self = Self<object>();
                ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> calc = bindBase(
                    FSharpFunc<res, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>.FromConverter(result =>
                        send<object, EventSourcedExtra<NoSnapshotExtra>>(self, WorkflowTypes.CalculationResult<res, intermediateRes>.NewCalculationFinished(result))),
                    ps.calculations.Invoke(wfCtx).Invoke(data));
                WAkka.Spawn.spawn<object>(ctx, WAkka.Common.Props.Named($"calculation-{index}"), WAkka.Spawn.eventSourced(calc));
                pendingCalculations++;
                return ActorEffect<object>.Ignore;
            }

            private Effect<object> Handle(object message)
            {
                switch (message)
                {
                    case Cancel _:
                        logger.Info($"Workflow {ps.name} cancelled");
                        return Finish(ps.cancelled.Invoke(null));
                    case WorkflowTypes.WorkflowTerminatedEvent<res> evt:
                        return Finish(evt);
                    case StateMonitor.StateBadMsg bad:
                        logger.Warn($"Workflow {ps.name}: monitored state went bad: {bad}");
                        return Finish(WorkflowTypes.WorkflowTerminatedEvent<res>.NewWorkflowError(monitoringError(bad.expected)));
                    case WorkflowTypes.WorkflowData.CollectionData collected:
                        return StartCalculation(collected.Item);
                    case WorkflowTypes.WorkflowData.IntermediateCollectionData intermediate:
                        logger.Warn($"Workflow {ps.name}: no calculation for intermediate data {intermediate.Item}");
                        return ActorEffect<object>.Ignore;
                    case WorkflowTypes.CalculationResult<res, intermediateRes>.CalculationFinished finished:
                        ps.recv.Tell(ps.resultMsg.Invoke(finished.Item), Akka.Actor.ActorRefs.NoSender);
                        pendingCalculations--;
                        return FinishIfDone();
                    case WorkflowTypes.CalculationResult<res, intermediateRes>.IntermediateCalcFinished intermediateFinished:
                        if (ps.intermediateMsg != null)
                            ps.recv.Tell(ps.intermediateMsg.Invoke(intermediateFinished.Item), Akka.Actor.ActorRefs.NoSender);
                        return ActorEffect<object>.Ignore;
                    case Terminated terminated when terminated.ActorRef.Equals(program):
                        // Terminated is a system message and can overtake the program's last
                        // WorkflowData; ProgramDone queues behind it.
                        ctx.Self.Tell(ProgramDone.Instance, Akka.Actor.ActorRefs.NoSender);
                        return ActorEffect<object>.Ignore;
                    case ProgramDone _:
                        logger.Info($"Workflow {ps.name}: program done");
                        programDone = true;
                        return FinishIfDone();
                    case LifecycleEvent _:
                        return ActorEffect<object>.Ignore;
                    default:
                        return ActorEffect<object>.Unhandled;
                }
            }
        }

        /// <summary>The runner's note to itself that the program actor has stopped.</summary>
        internal sealed class ProgramDone
        {
            internal static readonly ProgramDone Instance = new ProgramDone();
        }

        /// <summary>
        /// Starts the workflow under ps.parent (named ps.name) and returns the ref that cancels it.
        /// </summary>
        internal static IActorRef<Cancel> runWorkflow<res, msg, intermediateRes>(RunWorkflowParameters<res, msg, intermediateRes> ps)
        {
            var props = Akkling.Props.Props<object>.Create<FunActor<object>, Actor<object>, object>(
                FSharpFunc<Actor<object>, Effect<object>>.FromConverter(ctx => new Runner<res, msg, intermediateRes>(ps, ctx).Start()));
            return Akkling.Spawn.spawn<object>(ps.parent, ps.name, props).Retype<Cancel>();
        }
    }
}
