/*
 * Defines the router's immutable working state, a smaller record meant to be recovered after a
 * crash, and a three-case result type for handling server requests. State bundles the client
 * dispatch function, workflow and dispatcher counters, optional actor references for the selected
 * instrument, and cached cuvettes and solvents. State.Init builds a fresh state from a starting
 * workflow index with every option empty. RecoveryState keeps only the next workflow index, the
 * current workflow and the last DLS angle, and gives them structural equality, hashing and
 * ordering. HandleServerRequestResult reports whether a request was ignored, yielded an event to
 * persist, or yielded a new dispatch function with its Dispatchers.
 */
using System;
using System.Collections;
using Akka.Actor;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using ClientMsg = TORRETO.FablePoc.WebGateway.Shared.ClientMsg;
using DlsAngle = TORRETO.FablePoc.WebGateway.Shared.DlsAngle;
using SelectedInstrument = TORRETO.Dynamo.Management.Types.SelectedInstrument;
using CancelToken = TORRETO.Dynamo.ClientManagement.WorkflowManager.CancelToken;
using Cuvette = TORRETO.DynamoCore.Common.Cuvettes.Cuvette;
using Solvent = TORRETO.DynamoCore.Common.Solvents.Solvent;

namespace TORRETO.Dynamo.ClientManagement
{
    internal static partial class Router
    {
        internal static partial class Private
        {
            /// <summary>
            /// Every field is readonly, so a change to the router state means building a new State.
            /// Unlike RecoveryState, this record defines no custom equality or ordering. Where an
            /// option argument is null, the F# library reads it as None.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            internal sealed class State
            {
                //Client message dispatcher
                private readonly FSharpFunc<ClientMsg, Unit> _dispatch;
                /// <summary>
                /// Init seeds this from its index argument, not from a fixed start value.
                /// </summary>
                private readonly int _nextWorkflowIndex;
                /// <summary>
                /// Token for cancelling the running workflow. It is None in a fresh state.
                /// </summary>
                private readonly FSharpOption<CancelToken> _cancelWorkflow;
                /// <summary>
                /// Starts at 0 in Init.
                /// </summary>
                private readonly int _instIndex;
                private readonly FSharpOption<SelectedInstrument> _selectedInstrument;
                /// <summary>
                /// The actor references from here through _currentAlarms are all None until set.
                /// Code that reads them must handle the empty case.
                /// </summary>
                private readonly FSharpOption<IActorRef> _currentData;
                private readonly FSharpOption<IActorRef> _currentInstState;
                private readonly FSharpOption<IActorRef> _currentInstConn;
                private readonly FSharpOption<IActorRef> _currentAlarms;
                /// <summary>
                /// Starts at 1 in Init, while _instIndex starts at 0.
                /// </summary>
                private readonly int _nextDispatchersIndex;
                private readonly FSharpOption<Dispatchers> _dispatchers;
                /// <summary>
                /// Init starts with DlsAngle.Normal. RecoveryState keeps its own copy of this value
                /// for crash recovery.
                /// </summary>
                private readonly DlsAngle _lastDlsAngle;
                /// <summary>
                /// Init sets this to ExperimentStorageState.Default. It is printed by ToString, as
                /// the comment above ToString explains.
                /// </summary>
                private readonly ExperimentStorageState _experimentStorageState;
                //Storing these values since we sometimes need them outside of the initialization of a workflow
                //Otherwise we would have to pass them in to every subsequent workflow (Pellet Experiment for example)
                private readonly FSharpList<Cuvette> _cuvettes;
                private readonly FSharpList<Solvent> _solvents;

                /// <summary>
                /// The ordinal in each Field mapping gives the field's position in the record. %+A
                /// printing and F# reflection list the fields in this order, so keep the ordinals
                /// matching the constructor's parameter order.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal FSharpFunc<ClientMsg, Unit> dispatch => _dispatch;
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal int nextWorkflowIndex => _nextWorkflowIndex;
                [CompilationMapping(SourceConstructFlags.Field, 2)]
                internal FSharpOption<CancelToken> cancelWorkflow => _cancelWorkflow;
                [CompilationMapping(SourceConstructFlags.Field, 3)]
                internal int instIndex => _instIndex;
                [CompilationMapping(SourceConstructFlags.Field, 4)]
                internal FSharpOption<SelectedInstrument> selectedInstrument => _selectedInstrument;
                [CompilationMapping(SourceConstructFlags.Field, 5)]
                internal FSharpOption<IActorRef> currentData => _currentData;
                [CompilationMapping(SourceConstructFlags.Field, 6)]
                internal FSharpOption<IActorRef> currentInstState => _currentInstState;
                [CompilationMapping(SourceConstructFlags.Field, 7)]
                internal FSharpOption<IActorRef> currentInstConn => _currentInstConn;
                [CompilationMapping(SourceConstructFlags.Field, 8)]
                internal FSharpOption<IActorRef> currentAlarms => _currentAlarms;
                [CompilationMapping(SourceConstructFlags.Field, 9)]
                internal int nextDispatchersIndex => _nextDispatchersIndex;
                [CompilationMapping(SourceConstructFlags.Field, 10)]
                internal FSharpOption<Dispatchers> dispatchers => _dispatchers;
                [CompilationMapping(SourceConstructFlags.Field, 11)]
                internal DlsAngle lastDlsAngle => _lastDlsAngle;
                [CompilationMapping(SourceConstructFlags.Field, 12)]
                internal ExperimentStorageState experimentStorageState => _experimentStorageState;
                [CompilationMapping(SourceConstructFlags.Field, 13)]
                internal FSharpList<Cuvette> cuvettes => _cuvettes;
                [CompilationMapping(SourceConstructFlags.Field, 14)]
                internal FSharpList<Solvent> solvents => _solvents;

                /// <summary>
                /// Stores all fifteen arguments as given, with no checks. A null option argument is
                /// accepted and means None.
                /// </summary>
                internal State(
                    FSharpFunc<ClientMsg, Unit> dispatch,
                    int nextWorkflowIndex,
                    FSharpOption<CancelToken> cancelWorkflow,
                    int instIndex,
                    FSharpOption<SelectedInstrument> selectedInstrument,
                    FSharpOption<IActorRef> currentData,
                    FSharpOption<IActorRef> currentInstState,
                    FSharpOption<IActorRef> currentInstConn,
                    FSharpOption<IActorRef> currentAlarms,
                    int nextDispatchersIndex,
                    FSharpOption<Dispatchers> dispatchers,
                    DlsAngle lastDlsAngle,
                    ExperimentStorageState experimentStorageState,
                    FSharpList<Cuvette> cuvettes,
                    FSharpList<Solvent> solvents)
                {
                    _dispatch = dispatch;
                    _nextWorkflowIndex = nextWorkflowIndex;
                    _cancelWorkflow = cancelWorkflow;
                    _instIndex = instIndex;
                    _selectedInstrument = selectedInstrument;
                    _currentData = currentData;
                    _currentInstState = currentInstState;
                    _currentInstConn = currentInstConn;
                    _currentAlarms = currentAlarms;
                    _nextDispatchersIndex = nextDispatchersIndex;
                    _dispatchers = dispatchers;
                    _lastDlsAngle = lastDlsAngle;
                    _experimentStorageState = experimentStorageState;
                    _cuvettes = cuvettes;
                    _solvents = solvents;
                }

                //We currently need this override because "experimentStorage" is
                //copied to the crash report. If we move experimentStorage out
                //of the Router State we can remove this override.
                public override string ToString()
                {
                    // The %+A format prints the whole record with field names, including the
                    // cuvette and solvent lists and every actor reference.
                    return ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Example: Init(5, d) gives nextWorkflowIndex 5, instIndex 0, nextDispatchersIndex
                /// 1, the Normal angle, default experiment storage, empty lists, and None for every
                /// option.
                /// </summary>
                internal static State Init(int index, FSharpFunc<ClientMsg, Unit> dispatch)
                {
                    return new State(
                        dispatch,
                        index,
                        null,
                        0,
                        null,
                        null,
                        null,
                        null,
                        null,
                        1,
                        null,
                        DlsAngle.Normal,
                        ExperimentStorageState.Default,
                        FSharpList<Cuvette>.Empty,
                        FSharpList<Solvent>.Empty);
                }
            }

            //Persistent state, should be a value that can be recovered when Instrument Manager crashes
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            internal sealed class RecoveryState :
                IEquatable<RecoveryState>,
                IStructuralEquatable,
                IComparable<RecoveryState>,
                IComparable,
                IStructuralComparable
            {
                /// <summary>
                /// These three fields make up the record's identity. Equality, hashing and
                /// comparison below all use exactly these fields.
                /// </summary>
                private readonly int _nextWorkflowIndex;
                private readonly FSharpOption<WorkflowInfo> _currentWorkflow;
                //Storing this so that on a crash we will set DLS to the angle it is in during crash
                private readonly DlsAngle _lastDlsAngle;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal int nextWorkflowIndex => _nextWorkflowIndex;
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal FSharpOption<WorkflowInfo> currentWorkflow => _currentWorkflow;
                [CompilationMapping(SourceConstructFlags.Field, 2)]
                internal DlsAngle lastDlsAngle => _lastDlsAngle;

                /// <summary>
                /// Accepts null for currentWorkflow, which stands for None.
                /// </summary>
                internal RecoveryState(int nextWorkflowIndex, FSharpOption<WorkflowInfo> currentWorkflow, DlsAngle lastDlsAngle)
                {
                    _nextWorkflowIndex = nextWorkflowIndex;
                    _currentWorkflow = currentWorkflow;
                    _lastDlsAngle = lastDlsAngle;
                }

                /// <summary>
                /// The expression body builds a new instance on each access. The start values are
                /// workflow index 1, no current workflow and the Normal angle.
                /// </summary>
                internal static RecoveryState Init => new RecoveryState(1, null, DlsAngle.Normal);

                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat<FSharpFunc<RecoveryState, string>, Unit, string, string, RecoveryState>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Orders the records using the library's generic comparer for the nested fields.
                /// </summary>
                public int CompareTo(RecoveryState obj)
                {
                    return CompareTo(obj, LanguagePrimitives.GenericComparer);
                }

                /// <summary>
                /// The cast throws InvalidCastException for an object that is not a RecoveryState.
                /// A null argument passes the cast and ends up in the null check below.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return CompareTo((RecoveryState)obj);
                }

                /// <summary>
                /// Compares field by field and stops at the first difference: index, then workflow,
                /// then angle. Example: with indexes 2 and 3 the result is negative, and the
                /// workflows are never compared. A null other returns 1, so any instance sorts
                /// after null.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    var other = (RecoveryState)obj;
                    if (other == null)
                    {
                        return 1;
                    }

                    int result = _nextWorkflowIndex.CompareTo(other._nextWorkflowIndex);
                    if (result != 0)
                    {
                        return result;
                    }

                    // The generic comparison orders None before Some, so a record with no current
                    // workflow sorts before one with a workflow when the indexes are equal.
                    result = LanguagePrimitives.GenericComparisonWithComparer(comp, _currentWorkflow, other._currentWorkflow);
                    if (result != 0)
                    {
                        return result;
                    }

                    return LanguagePrimitives.GenericComparisonWithComparer(comp, _lastDlsAngle, other._lastDlsAngle);
                }

                /// <summary>
                /// Folds the fields in reverse order: the angle first, then the workflow, then the
                /// index. Each step adds a fixed constant, the field's hash and the running hash
                /// shifted left by 6 and right by 2. unchecked lets the sums wrap on overflow
                /// instead of throwing.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    unchecked
                    {
                        int hash = 0;
                        // Since hash starts at 0, the shift terms add nothing here. After this
                        // step hash is just the constant plus the angle's hash.
                        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, _lastDlsAngle) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, _currentWorkflow) + ((hash << 6) + (hash >> 2)));
                        // The index is added as its own value rather than through a comparer.
                        // Example: index 1 adds 1 before the final constant.
                        hash = -1640531527 + (_nextWorkflowIndex + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                }

                public override int GetHashCode()
                {
                    // Uses the library's generic equality comparer, which keeps the parameterless
                    // hash consistent with the parameterless Equals.
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// The 'as' cast returns null for other types, so this method returns false where
                /// CompareTo(object) would throw.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    var other = obj as RecoveryState;
                    if (other == null)
                    {
                        return false;
                    }

                    // The && chain stops at the first field that differs, so the index is checked
                    // before the costlier workflow comparison.
                    return _nextWorkflowIndex == other._nextWorkflowIndex
                        && LanguagePrimitives.GenericEqualityWithComparer(comp, _currentWorkflow, other._currentWorkflow)
                        && LanguagePrimitives.GenericEqualityWithComparer(comp, _lastDlsAngle, other._lastDlsAngle);
                }

                /// <summary>
                /// Unlike the comparer overload, this compares the workflow with the library's ER
                /// equality and the angle with its own Equals. No comparer is passed in.
                /// </summary>
                public bool Equals(RecoveryState obj)
                {
                    if (obj == null)
                    {
                        return false;
                    }

                    return _nextWorkflowIndex == obj._nextWorkflowIndex
                        && LanguagePrimitives.GenericEqualityER(_currentWorkflow, obj._currentWorkflow)
                        && _lastDlsAngle.Equals(obj._lastDlsAngle);
                }

                /// <summary>
                /// Sends any RecoveryState to the typed Equals and returns false for null or other
                /// types.
                /// </summary>
                public override bool Equals(object obj)
                {
                    var other = obj as RecoveryState;
                    if (other != null)
                    {
                        return Equals(other);
                    }
                    return false;
                }
            }

            //Means that the actor handled the message
            //Perhaps it instructed the actor to change behaviour
            [Serializable]
            [CompilationMapping(SourceConstructFlags.SumType)]
            internal abstract partial class HandleServerRequestResult
            {
                /// <summary>
                /// These constants are the values the Tag property returns, one per case.
                /// </summary>
                public static class Tags { public const int MsgIgnored = 0; public const int PersistEvt = 1; public const int NewDispatcher = 2; }
                /// <summary>
                /// MsgIgnored carries no data, so one shared instance is used, and every MsgIgnored
                /// result is the same reference.
                /// </summary>
                private static readonly HandleServerRequestResult UniqueMsgIgnored = new _MsgIgnored();

                /// <summary>
                /// Only nested case classes can derive from this type, since the constructor is
                /// internal and the class is abstract.
                /// </summary>
                internal HandleServerRequestResult()
                {
                }

                internal static HandleServerRequestResult MsgIgnored => UniqueMsgIgnored;

                /// <summary>
                /// Checks the runtime type rather than comparing Tag. This works for both the
                /// shared instance and any other _MsgIgnored.
                /// </summary>
                internal bool IsMsgIgnored => this is _MsgIgnored;

                internal static HandleServerRequestResult NewPersistEvt(Evt item)
                {
                    return new PersistEvt(item);
                }

                internal bool IsPersistEvt => this is PersistEvt;

                /// <summary>
                /// Pairs a dispatch function with a Dispatchers value. These are the same types as
                /// State's dispatch and dispatchers fields.
                /// </summary>
                internal static HandleServerRequestResult NewNewDispatcher(FSharpFunc<ClientMsg, Unit> item1, Dispatchers item2)
                {
                    return new NewDispatcher(item1, item2);
                }

                internal bool IsNewDispatcher => this is NewDispatcher;

                /// <summary>
                /// Tests NewDispatcher, then PersistEvt, and falls back to 0 for anything else,
                /// which is the MsgIgnored tag in Tags.
                /// </summary>
                internal int Tag
                {
                    get
                    {
                        if (this is NewDispatcher)
                        {
                            return 2;
                        }
                        if (this is PersistEvt)
                        {
                            return 1;
                        }
                        return 0;
                    }
                }

                public override string ToString()
                {
                    // Prints the active case and its fields by name using %+A.
                    return ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat<FSharpFunc<HandleServerRequestResult, string>, Unit, string, string, HandleServerRequestResult>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Has no fields, so the static UniqueMsgIgnored instance is the only one this type
                /// creates.
                /// </summary>
                [Serializable]
                internal class _MsgIgnored : HandleServerRequestResult
                {
                    internal _MsgIgnored()
                    {
                    }
                }

                [Serializable]
                internal class PersistEvt : HandleServerRequestResult
                {
                    /// <summary>
                    /// The event this result asks the caller to persist.
                    /// </summary>
                    private readonly Evt _item;

                    internal PersistEvt(Evt item)
                    {
                        _item = item;
                    }

                    /// <summary>
                    /// The mapping names case tag 1 (PersistEvt) and field position 0 within that
                    /// case.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    internal Evt Item => _item;
                }

                [Serializable]
                internal class NewDispatcher : HandleServerRequestResult
                {
                    /// <summary>
                    /// The two fields are exposed as Item1 and Item2, which the mappings place at
                    /// positions 0 and 1 of case tag 2.
                    /// </summary>
                    private readonly FSharpFunc<ClientMsg, Unit> _item1;
                    private readonly Dispatchers _item2;

                    internal NewDispatcher(FSharpFunc<ClientMsg, Unit> item1, Dispatchers item2)
                    {
                        _item1 = item1;
                        _item2 = item2;
                    }

                    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                    internal FSharpFunc<ClientMsg, Unit> Item1 => _item1;

                    [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                    internal Dispatchers Item2 => _item2;
                }
            }
        }
    }
}
