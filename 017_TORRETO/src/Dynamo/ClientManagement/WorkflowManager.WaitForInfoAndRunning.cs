/*
 * Provides helpers and two message handlers for an event-sourced workflow-manager actor.
 * HandleWaitForInfo gathers the selected instrument, cuvettes, solvents and leak-check results in
 * any order, passing the updated set to CheckInfo after each one; commands, dispatches, restarts
 * and terminations are stashed meanwhile. HandleRunning handles recovery replay: WorkflowStarted
 * and _WorkflowFinished rebuild the workflow state through IdleLoop, and on replay success it
 * unstashes and hands the rebuilt state to Illegal. CancelFunc adapts TryCancel's curried F#
 * function into nested C# delegates, and Describe renders values for the debug logs.
 */
using System.IO;
using Akka.Actor;
using Akka.Event;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.Dynamo.Management.Storage;
using TORRETO.DynamoCore.Common;

namespace TORRETO.Dynamo.ClientManagement
{
    /// Workflow instance. Manages the execution, cancellation and removal of a
    /// workflow type.
    internal static partial class WorkflowManager
    {
        /// Turns a file name into a fully qualified path for the work flow
        /// within the experiment directory.
        internal static string RelativeToDir(string fileName)
        {
            // The extension is always appended, so "run1" becomes "run1.dyno" inside the
            // experiments directory, and a name that already ends in ".dyno" gets a second one.
            return Path.Combine(TORRETO.Common.Directories.directories.Experiments, fileName + ".dyno");
        }

        internal static FSharpResult<IActorRef<ExperimentSavingActor.ExperimentSavingActorRequestMsg>, string> StartExperimentSavingActor(
            ExperimentSavingActor.ExperimentSavingActorProps ps)
        {
            // The F# result is either Ok with a ref to the started actor or Error with a message
            // string.
            return ExperimentSavingActor.startActor<ExperimentSavingActor.ExperimentSavingActorRequestMsg>(ps);
        }

        internal static Effect<object> IgnoreEffect()
        {
            // Lets callers end a handler branch without any effect on the actor.
            return ActorEffect<object>.Ignore;
        }

        /// Cancel function for a workflow state: takes the cancel token and the
        /// actor that should receive Cancelled.
        internal static System.Func<Private.WorkflowState, System.Func<CancelToken, System.Func<IActorRef<Cancelled>, bool>>> CancelFunc(
            Eventsourced<object> ctx)
        {
            return wfState =>
            {
                // TryCancel is applied to the state as soon as a state is supplied, so one partial
                // application serves every token passed in later.
                FSharpFunc<CancelToken, FSharpFunc<ICanTell<Cancelled>, bool>> cancel = TryCancel(ctx, wfState);
                return token =>
                {
                    FSharpFunc<ICanTell<Cancelled>, bool> cancelWithToken = cancel.Invoke(token);
                    // An IActorRef<Cancelled> is accepted here because Akkling's typed refs
                    // implement ICanTell<T>; the bool is whatever TryCancel reports for the cancel
                    // attempt.
                    return respond => cancelWithToken.Invoke(respond);
                };
            };
        }

        private static string Describe<T>(T value)
        {
            // Uses F#'s structured "%A" formatting, so records, options and lists print with their
            // contents.
            return PrintfModule.PrintFormatToStringThen(
                new PrintfFormat<FSharpFunc<T, string>, Unit, string, string>("%A")).Invoke(value);
        }

        // Get Instrument, Cuvettes, Solvents and leak checks from the workflow.
        // They can come in ANY order.
        internal static Effect<object> HandleWaitForInfo(
            IActorRefFactory parent,
            Types.Parameters ps,
            IActorRef<WorkflowUpdate> pub,
            IActorRef<TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowAlarm> workflowAlarmPub,
            Eventsourced<object> ctx,
            Private.WorkflowState wfState,
            FSharpOption<TORRETO.Dynamo.Management.Types.SelectedInstrument> inst,
            FSharpOption<FSharpList<Cuvettes.Cuvette>> cuvettes,
            FSharpOption<FSharpList<Solvents.Solvent>> solvents,
            FSharpOption<FSharpList<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult>> leakChecks,
            object msg)
        {
            if (msg is TORRETO.Dynamo.Management.Types.InstrumentMsg instMsg)
            {
                // Any other InstrumentMsg goes back to ResourcesLoop with the collected values
                // unchanged and no completeness check.
                if (instMsg is TORRETO.Dynamo.Management.Types.InstrumentMsg.InstrumentSelected selected)
                {
                    TORRETO.Dynamo.Management.Types.SelectedInstrument instrument = selected.Item;
                    ctx.Log.Value.Log(LogLevel.DebugLevel, "Got instrument: " + Describe(instrument));
                    // Each arrival replaces the previous value of its kind, so a second
                    // instrument, cuvette, solvent or leak-check message overwrites the first
                    // before CheckInfo sees the set.
                    return CheckInfo(parent, ps, pub, workflowAlarmPub, ctx, wfState,
                        FSharpOption<TORRETO.Dynamo.Management.Types.SelectedInstrument>.Some(instrument), cuvettes, solvents, leakChecks);
                }
                return ResourcesLoop(parent, ps, pub, workflowAlarmPub, ctx, wfState, inst, cuvettes, solvents, leakChecks);
            }
            if (msg is FSharpList<Cuvettes.Cuvette> newCuvettes)
            {
                ctx.Log.Value.Log(LogLevel.DebugLevel, "Got cuvettes: " + Describe(newCuvettes));
                return CheckInfo(parent, ps, pub, workflowAlarmPub, ctx, wfState, inst,
                    FSharpOption<FSharpList<Cuvettes.Cuvette>>.Some(newCuvettes), solvents, leakChecks);
            }
            if (msg is FSharpList<Solvents.Solvent> newSolvents)
            {
                ctx.Log.Value.Log(LogLevel.DebugLevel, "Got solvents: " + Describe(newSolvents));
                return CheckInfo(parent, ps, pub, workflowAlarmPub, ctx, wfState, inst, cuvettes,
                    FSharpOption<FSharpList<Solvents.Solvent>>.Some(newSolvents), leakChecks);
            }
            if (msg is FSharpList<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult> newLeakChecks)
            {
                ctx.Log.Value.Log(LogLevel.DebugLevel, "Got leak check: " + Describe(newLeakChecks));
                return CheckInfo(parent, ps, pub, workflowAlarmPub, ctx, wfState, inst, cuvettes, solvents,
                    FSharpOption<FSharpList<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult>>.Some(newLeakChecks));
            }
            if (msg is Cmd cmd)
            {
                if (cmd.IsStop)
                {
                    // The persisted Stopped event comes back to this handler as an Evt, where the
                    // IsStopped branch stops the actor.
                    return PersistentEffect<object>.NewPersist(Private.Evt.Stopped);
                }
                // Stash commands up in case if recovery is in progress
                ctx.Log.Value.Log(LogLevel.DebugLevel, "Got cmd during wait for info, stashing: " + cmd.GetType().Name);
                // The stashed command stays held in the actor's stash until it is unstashed, so it
                // is not lost while the info is incomplete.
                ctx.Stash();
                return ActorEffect<object>.Ignore;
            }
            if (msg is Types.NewDispatch || msg is Private.RestartWorkflow || msg is Terminated)
            {
                // Stash dispatches, restarts and terminations until the info is complete.
                ctx.Log.Value.Log(LogLevel.DebugLevel, "Got other message during wait for info, stashing: " + Describe(msg));
                ctx.Stash();
                return ActorEffect<object>.Ignore;
            }
            if (msg is Private.Evt evt)
            {
                if (evt.IsStopped)
                {
                    return ActorEffect<object>.Stop;
                }
                // Any event other than Stopped leaves the collected info untouched.
                ctx.Log.Value.Log(LogLevel.ErrorLevel, "Got unexpected Evt while waiting for info (ignored): " + evt.GetType().Name);
                return ActorEffect<object>.Ignore;
            }
            // A persistence failure stops the actor instead of leaving it waiting for info it can
            // no longer persist against.
            if (TORRETO.AkkaUtilities.PersistenceError.TryMatch(ctx.System, msg) != null)
            {
                return ActorEffect<object>.Stop;
            }
            // Any other message is dropped without logging.
            return ActorEffect<object>.Ignore;
        }

        /// <summary>
        /// Handles messages during recovery, before normal processing begins.
        /// </summary>
        internal static Effect<object> HandleRunning(
            IActorRefFactory parent,
            Types.Parameters ps,
            IActorRef<WorkflowUpdate> pub,
            IActorRef<TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowAlarm> workflowAlarmPub,
            Eventsourced<object> ctx,
            Private.WorkflowState wfState,
            object msg)
        {
            // While recovering, only WorkflowStarted and _WorkflowFinished rebuild the state. Any
            // other replayed Evt stops the actor. The restart flag is carried over unchanged.
            if (msg is Private.Evt evt)
            {
                if (evt is Private.Evt.WorkflowStarted started)
                {
                    // The replayed start event's payload becomes the current workflow, so after a
                    // start followed by a finish, the finish clears it back to None.
                    return IdleLoop(parent, ps, pub, workflowAlarmPub, ctx,
                        new Private.WorkflowState(FSharpOption<Private.WorkflowInfo>.Some(started.Item), wfState.gotRestart));
                }
                if (evt is Private.Evt._WorkflowFinished)
                {
                    return IdleLoop(parent, ps, pub, workflowAlarmPub, ctx,
                        new Private.WorkflowState(FSharpOption<Private.WorkflowInfo>.None, wfState.gotRestart));
                }
                return ActorEffect<object>.Stop;
            }
            // Recovery is complete at this point, so the Terminated messages stashed during replay
            // are released before switching to Illegal with the rebuilt state.
            if (msg is PersistentLifecycleEvent lifecycle && lifecycle.IsReplaySucceed)
            {
                ctx.UnstashAll();
                // F# represents None as null here, so a null currentWorkflow means no workflow was
                // running when the replayed events ended.
                ctx.Log.Value.Log(LogLevel.InfoLevel, "Recovery done: " + (wfState.currentWorkflow == null ? "no workflow running" : $"workflow {wfState.currentWorkflow.Value.workflowId} of client {wfState.currentWorkflow.Value.clientId} running"));
                return Illegal(parent, ps, pub, workflowAlarmPub, ctx, wfState);
            }
            if (TORRETO.AkkaUtilities.PersistenceError.TryMatch(ctx.System, msg) != null)
            {
                return ActorEffect<object>.Stop;
            }
            if (msg is Cmd cmd)
            {
                // Unlike in HandleWaitForInfo, commands arriving during recovery are dropped
                // rather than stashed, so a sender gets no later processing of them.
                ctx.Log.Value.Log(LogLevel.ErrorLevel, "Got Cmd during recovery (ignored): " + cmd.GetType().Name);
                return ActorEffect<object>.Ignore;
            }
            if (msg is Private.RestartWorkflow)
            {
                ctx.Log.Value.Log(LogLevel.ErrorLevel, "Got RestartWorkflow during recovery (ignored)");
                return ActorEffect<object>.Ignore;
            }
            if (msg is Terminated)
            {
                // Terminated is kept so the watch notification is still handled once replay
                // succeeds and the stash is emptied.
                ctx.Stash();
                return ActorEffect<object>.Ignore;
            }
            // Anything else received during recovery is discarded.
            return ActorEffect<object>.Ignore;
        }
    }
}
