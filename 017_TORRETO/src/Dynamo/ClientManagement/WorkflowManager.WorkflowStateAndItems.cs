/*
 * Holds the Workflow Manager's private record types, and starts instrument commands as uniquely
 * named child actors of a parent. runInstAction wraps a daemon action with createInstAction, so
 * its outcome is logged as Ok or Error. handleCancelledWorkflow uses runInstAction to stop
 * measurement, then may request a pressure Load, depending on the kind of workflow that was
 * running. WorkflowInfo and WorkflowState compare, hash and test equality field by field, and
 * WorkflowState.Init is the empty starting state. The static index counter is shared by every call
 * of runInstAction, on any thread.
 */
using System;
using System.Collections;
using System.Threading;
using Akka.Event;
using Akka.Actor;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka;
using WAkka.Common;
using static WAkka.Simple;
using ActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using RunActions = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using PressureState = TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState;
using ClientMsg = TORRETO.FablePoc.WebGateway.Shared.ClientMsg;
using Cuvette = TORRETO.DynamoCore.Common.Cuvettes.Cuvette;
using Solvent = TORRETO.DynamoCore.Common.Solvents.Solvent;
using LeakCheckRecord = TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult;

namespace TORRETO.Dynamo.ClientManagement;

/// <summary>
/// Workflow Manager.
/// Responsible for starting/cancelling workflows and pushing workflow state updates to subscribers.
/// </summary>
internal static partial class WorkflowManager
{
    /// <summary>
    /// Contains code not meant to be exposed by this module.
    /// </summary>
    internal static partial class Private
    {
        /// <summary>
        /// Mutable index for assigning unique names to running actions.
        /// </summary>
        internal static int index = 0;

        /// <summary>
        /// Run a long-running/blocking action as a child within its own actor.
        /// The child is named from the given name plus a unique index.
        /// </summary>
        internal static void runInstAction<a, b>(IActorRefFactory parent, Actor<a> ctx, ActionTypes.Action<b> action,
            string name)
        {
            // Interlocked.Increment makes the counter safe across threads and returns the new
            // value, so the first call yields 1 and the name "stop-measurement" becomes
            // "stop-measurement-1". Unique names matter because Akka rejects a second child with
            // the same name under one parent. Past int.MaxValue the counter wraps to int.MinValue
            // and gives negative suffixes.
            int n = Interlocked.Increment(ref index);
            // The child is spawned and left to run: runInstAction returns nothing and keeps no
            // reference to it, so the caller learns the outcome only through the log lines written
            // in createInstAction.
            Spawn.spawn<object>(
                parent,
                WAkka.Common.Props.Named($"{name}-{n}"),
                Spawn.notPersisted(CommonActions.ignoreResult(createInstAction(ctx, name, action))));
        }

        /// <summary>
        /// Runs the daemon action through RunActions.runActions, then maps its ActionResult to an
        /// F# Result and ends with that value.
        /// </summary>
        internal static CommonActions.ActionBase<FSharpResult<c, string>, SimpleExtra> createInstAction<a, b, c>(
            Actor<a> ctx,
            b name, ActionTypes.Action<c> action)
        {
            // bindBase takes the continuation first and the action it follows second, so the
            // lambda below runs only after the daemon action has produced its ActionResult.
            return
                CommonActions.bindBase(
                    FSharpFunc<ActionTypes.ActionResult<c>, CommonActions.ActionBase<FSharpResult<c, string>, SimpleExtra>>.FromConverter(
                        result =>
                        {
                            // The raw result is logged before it is converted, so even failure
                            // cases leave their full value in the log.
                            ctx.Log.Value.Info($"{name} action result out of control daemon:  {result}");
                            // Only the Success case becomes Ok. Every other ActionResult case
                            // becomes Error, holding just its ToString text, so the caller can no
                            // longer tell which failure case it was.
                            var res = result is ActionTypes.ActionResult<c>.Success success
                                ? FSharpResult<c, string>.NewOk(success.Item)
                                : FSharpResult<c, string>.NewError(result.ToString());
                            if (res.IsOk)
                            {
                                ctx.Log.Value.Info($"{name} completed");
                            }
                            else
                            {
                                ctx.Log.Value.Error($"{name} fault: {res.ErrorValue}");
                            }
                            // NewDone ends the action at once with the converted result. No
                            // further steps run.
                            return CommonActions.ActionBase<FSharpResult<c, string>, SimpleExtra>.NewDone(res);
                        }),
                    // Ignore extras, hopefully they don't get used
                    RunActions.runActions(
                        FSharpFunc<object, RunActions.MessageAction>.FromConverter(_ => RunActions.MessageAction.Ignore),
                        action));
        }

        /// <summary>
        /// Run close-of-workflow instrument call-backs.
        /// </summary>
        internal static void handleCancelledWorkflow<a>(IActorRefFactory parent, Actor<a> ctx, Items items,
            WorkflowState wfState)
        {
            // els is an F# option, and None is represented as null, so the null test is the "no
            // such instrument actions" check.
            var els = items.instrument.selected.actions.els;
            if (els != null)
            {
                // Stop-measurement is spawned before any pressure handling and without waiting for
                // it. It is requested whether or not a workflow is current.
                runInstAction(parent, ctx, els.Value.StopMeasurement(), "stop-measurement");
            }
            else
            {
                ctx.Log.Value.Debug("StopMeasurement was not called on Workflow Cancel.");
            }

            // With no current workflow nothing else is done. Only the stop-measurement attempt
            // above has happened.
            if (wfState.currentWorkflow == null)
            {
                return;
            }

            // Special case for pressure reset at end of current workflow.
            WorkflowType wfType = wfState.currentWorkflow.Value.wfType;
            // A DLS measurement needs a pressure Load only when its pressurize flag is set. A leak
            // check (the pressure workflow; no PVT workflow exists) always needs one. Every other
            // workflow type gets no pressure reset.
            if (wfType is WorkflowType.DlsMeasurement dls)
            {
                if (dls.item1.pressurize)
                {
                    runState(parent, ctx, items, PressureState.Load);
                }
            }
            else if (wfType.IsPerformLeakCheck)
            {
                runState(parent, ctx, items, PressureState.Load);
            }
        }

        /// <summary>
        /// Information about a currently running workflow.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        internal sealed class WorkflowInfo : IEquatable<WorkflowInfo>, IStructuralEquatable, IComparable<WorkflowInfo>,
            IComparable, IStructuralComparable
        {
            /// <summary>
            /// Holds the owning client id, the workflow id, its type and the actor ref that
            /// receives the workflow's messages.
            /// </summary>
            internal WorkflowInfo(int clientId, int workflowId, WorkflowType wfType, IActorRef<Types.WorkflowMsg> act)
            {
                this.clientId = clientId;
                this.workflowId = workflowId;
                this.wfType = wfType;
                this.act = act;
            }

            /// <summary>
            /// The index in CompilationMapping fixes each field's position, which F# reflection and
            /// printing use.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal int clientId { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal int workflowId { get; }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal WorkflowType wfType { get; }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal IActorRef<Types.WorkflowMsg> act { get; }

            /// <summary>
            /// "%+A" prints the record in F# structured form, including field names.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<WorkflowInfo, string>, Unit, string, string>("%+A")).Invoke(this);
            }

            public int CompareTo(WorkflowInfo obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                // The cast throws InvalidCastException for a value of another type. A null
                // argument passes through as null and sorts this instance after it.
                return CompareTo((WorkflowInfo)obj);
            }

            /// <summary>
            /// Fields are compared in declared order, and the first difference decides. For
            /// example, clientId 1 against clientId 2 gives a negative result, however the
            /// workflowIds compare.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                var other = (WorkflowInfo)obj;
                if (other == null)
                {
                    return 1;
                }

                int result = clientId.CompareTo(other.clientId);
                if (result != 0)
                {
                    return result;
                }

                result = workflowId.CompareTo(other.workflowId);
                if (result != 0)
                {
                    return result;
                }

                result = wfType.CompareTo(other.wfType, comp);
                if (result != 0)
                {
                    return result;
                }

                // The actor refs are compared only when every other field is equal.
                return LanguagePrimitives.GenericComparisonWithComparer(comp, act, other.act);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // Fields are folded in reverse order (act, wfType, workflowId, clientId). Each
                // step mixes the shifted previous hash into the new field's hash, and the two int
                // fields serve as their own hashes. Records with equal fields therefore hash
                // alike.
                hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, act) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (wfType.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (workflowId + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (clientId + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                // Checks the same four fields as CompareTo, so records equal here compare as 0.
                return obj is WorkflowInfo other
                       && clientId == other.clientId
                       && workflowId == other.workflowId
                       && wfType.Equals(other.wfType, comp)
                       && LanguagePrimitives.GenericEqualityWithComparer(comp, act, other.act);
            }

            public bool Equals(WorkflowInfo obj)
            {
                // A null argument returns false. Otherwise this matches the comparer overload,
                // using the default comparison for wfType and act.
                return obj != null
                       && clientId == obj.clientId
                       && workflowId == obj.workflowId
                       && wfType.Equals(obj.wfType)
                       && LanguagePrimitives.GenericEqualityER(act, obj.act);
            }

            public override bool Equals(object obj)
            {
                return obj is WorkflowInfo other && Equals(other);
            }
        }

        /// <summary>
        /// Workflow Manager actor state.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        internal sealed class WorkflowState : IEquatable<WorkflowState>, IStructuralEquatable, IComparable<WorkflowState>,
            IComparable, IStructuralComparable
        {
            /// <summary>
            /// currentWorkflow is None when no workflow is running. gotRestart is a flag carried
            /// alongside it.
            /// </summary>
            internal WorkflowState(FSharpOption<WorkflowInfo> currentWorkflow, bool gotRestart)
            {
                this.currentWorkflow = currentWorkflow;
                this.gotRestart = gotRestart;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal FSharpOption<WorkflowInfo> currentWorkflow { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal bool gotRestart { get; }

            /// <summary>
            /// A new instance is built on every access: no workflow, gotRestart false.
            /// </summary>
            internal static WorkflowState Init => new WorkflowState(null, false);

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<WorkflowState, string>, Unit, string, string>("%+A")).Invoke(this);
            }

            public int CompareTo(WorkflowState obj)
            {
                return CompareTo(obj, LanguagePrimitives.GenericComparer);
            }

            public int CompareTo(object obj)
            {
                return CompareTo((WorkflowState)obj);
            }

            public int CompareTo(object obj, IComparer comp)
            {
                var other = (WorkflowState)obj;
                if (other == null)
                {
                    return 1;
                }

                // In F# generic comparison a null None orders before any Some, so a state without
                // a workflow sorts first.
                int result = LanguagePrimitives.GenericComparisonWithComparer(comp, currentWorkflow, other.currentWorkflow);
                if (result != 0)
                {
                    return result;
                }

                // A false flag orders before a true one. true against false gives 1, false against
                // true gives -1.
                return (gotRestart ? 1 : 0) - (other.gotRestart ? 1 : 0);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                // gotRestart adds 1 or 0 before currentWorkflow is mixed in.
                hash = -1640531527 + ((gotRestart ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, currentWorkflow) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            public override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                return obj is WorkflowState other
                       && LanguagePrimitives.GenericEqualityWithComparer(comp, currentWorkflow, other.currentWorkflow)
                       && gotRestart == other.gotRestart;
            }

            public bool Equals(WorkflowState obj)
            {
                return obj != null
                       && LanguagePrimitives.GenericEqualityER(currentWorkflow, obj.currentWorkflow)
                       && gotRestart == obj.gotRestart;
            }

            public override bool Equals(object obj)
            {
                return obj is WorkflowState other && Equals(other);
            }
        }

        /// <summary>
        /// Workflow Manager state from last persisted update, plus Instrument Control Daemon behaviour for instrument commands.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        internal sealed class Items
        {
            /// <summary>
            /// Bundles the instrument, cuvette, solvent and leak-check lists, and a map from int
            /// keys to ClientMsg callbacks.
            /// </summary>
            internal Items(Types.Instrument instrument, FSharpList<Cuvette> cuvettes, FSharpList<Solvent> solvents,
                FSharpList<LeakCheckRecord> leakCheck, FSharpMap<int, FSharpFunc<ClientMsg, Unit>> clients)
            {
                this.instrument = instrument;
                this.cuvettes = cuvettes;
                this.solvents = solvents;
                this.leakCheck = leakCheck;
                this.clients = clients;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal Types.Instrument instrument { get; }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal FSharpList<Cuvette> cuvettes { get; }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal FSharpList<Solvent> solvents { get; }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal FSharpList<LeakCheckRecord> leakCheck { get; }

            /// <summary>
            /// FSharpMap is immutable, so changing the set of callbacks means building a new map
            /// and a new Items.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            internal FSharpMap<int, FSharpFunc<ClientMsg, Unit>> clients { get; }

            /// <summary>
            /// Items defines no Equals or GetHashCode, so two instances are equal only if they are
            /// the same object, unlike the two records above.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<Items, string>, Unit, string, string>("%+A")).Invoke(this);
            }
        }
    }
}
