/*
 * Models a collection step's outcome as either a dynamic light scattering reading or an instrument
 * state update, with structural equality, hashing and printing. It also builds an auto-leveling
 * stage of an event-sourced actor workflow from chained function objects. wd picks an action that
 * yields an optional AutoLevelingFinalState and binds it into ContinueAfterAutoLeveling, which
 * either returns a new State or hands on to Private.baj. OnAutoLevelingReset sets the shared
 * FSharpRef<bool> aaFailed when the laser and attenuator reset fails, and
 * ContinueAfterAutoLeveling reads that flag afterwards. vz logs, restarts correlator integration
 * through a persisted action and continues with vx.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akkling;
using Akkling.Persistence;
using TORRETO.AkkaUtilities;
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Core;
using WAkka;
using WAkka.Common;
using TORRETO.DataQuality;
using TORRETO.DynamoCore.Common;
using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Instrument.Control;
using static TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using static TORRETO.DynamoCore.Instrument.Data.Readings;
using static TORRETO.DynamoCore.Instrument.State.StateActor;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static WAkka.EventSourced;
using CollectAcqsRes = TORRETO.DynamoCore.Collection.CollectDlsData.Private.CollectAcqsRes;
using State = TORRETO.DynamoCore.Collection.CollectDlsData.Private.State;


namespace TORRETO.DynamoCore.Collection
{
    internal static partial class CollectDlsData
    {
        internal static partial class Private
        {
            /// <summary>
/// In certain parts of the collection we collect either dynamic light scattering readings or
/// instrument state updates. This data type handles both possibilities.
/// </summary>

            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
            internal abstract partial class CollectAcqsRes : IEquatable<CollectAcqsRes>, IStructuralEquatable
            {
                /// <summary>
/// Successfully collected a reading
/// </summary>

                [Serializable]
                [SpecialName]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                internal class GotReading : CollectAcqsRes
                {
                    /// <summary>
                    /// The wrapped reading; equality and hashing of this case compare and hash this
                    /// field directly.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly DlsReading item;

                    [DebuggerNonUserCode]
                    internal GotReading(DlsReading item)
                    {
                        this.item = item;
                    }

                    /// <summary>
                    /// Read-only accessor for the reading, since the field itself is hidden from
                    /// the debugger.
                    /// </summary>
                    [DebuggerNonUserCode]
                    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                    internal DlsReading Item
                    {
                        [DebuggerNonUserCode]
                        get
                        {
                            return item;
                        }
                    }
                }

                /// <summary>
/// Successfully collected an instrument status update
/// </summary>

                [Serializable]
                [SpecialName]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                internal partial class GotStateUpdate : CollectAcqsRes
                {
                    /// <summary>
                    /// The wrapped state update; equality and hashing of this case read this field
                    /// directly.
                    /// </summary>
                    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
                    internal readonly StateUpdate item;

                    [DebuggerNonUserCode]
                    internal GotStateUpdate(StateUpdate item)
                    {
                        this.item = item;
                    }

                }

                /// <summary>
                /// Empty base constructor; values are normally built through NewGotReading and
                /// NewGotStateUpdate.
                /// </summary>
                [DebuggerNonUserCode]
                internal CollectAcqsRes()
                {
                }

                /// <summary>
                /// Factory for case 0, returned as the base type so callers hold a CollectAcqsRes.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                internal static CollectAcqsRes NewGotReading(DlsReading item)
                {
                    return new GotReading(item);
                }

                /// <summary>
                /// Type test against GotReading; false for a GotStateUpdate.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                [DebuggerNonUserCode]
                internal bool IsGotReading
                {
                    [DebuggerNonUserCode]
                    get { return this is GotReading; }
                }

                /// <summary>
                /// Factory for case 1, the state-update case.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                internal static CollectAcqsRes NewGotStateUpdate(StateUpdate item)
                {
                    return new GotStateUpdate(item);
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                [DebuggerNonUserCode]
                internal bool IsGotStateUpdate
                {
                    [DebuggerNonUserCode]
                    get { return this is GotStateUpdate; }
                }

                /// <summary>
                /// Case number used by equality: 1 for GotStateUpdate and 0 otherwise, so a
                /// GotReading gives 0.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                [DebuggerNonUserCode]
                internal int Tag
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        var obj = (object)this;
                        return (obj is GotStateUpdate) ? 1 : 0;
                    }
                }

                [SpecialName]
                [DebuggerNonUserCode]
                internal object __DebugDisplay()
                {
                    // Formats the value with F# structured %A printing for the DebuggerDisplay
                    // attributes on these types.
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CollectAcqsRes, string>>(new PrintfFormat<FSharpFunc<CollectAcqsRes, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                }

                public override string ToString()
                {
                    // Prints with F# structured %A formatting, which writes the case name followed
                    // by its payload.
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CollectAcqsRes, string>>(new PrintfFormat<FSharpFunc<CollectAcqsRes, string>, Unit, string, string, CollectAcqsRes>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Hashes the payload with the given comparer and mixes in the case number, so
                /// equal payloads under different cases hash apart.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this == null)
                    {
                        return 0;
                    }

                    int num = 0;
                    if (this is GotReading gotReading)
                    {
                        num = 0;
                        // Case number 0 makes both shifts add nothing, so the hash is the fixed
                        // constant plus the reading's hash.
                        return -1640531527 + gotReading.item.GetHashCode(comp) + (num << 6) + (num >> 2);
                    }

                    GotStateUpdate gotStateUpdate = (GotStateUpdate)this;
                    num = 1;
                    // For case 1, (1 << 6) adds 64 and (1 >> 2) adds 0, so a state update hashes
                    // to the constant plus its item's hash plus 64.
                    return -1640531527 + gotStateUpdate.item.GetHashCode(comp) + (num << 6) + (num >> 2);
                }

                public sealed override int GetHashCode()
                {
                    // Delegates to the comparer overload with F#'s generic equality comparer,
                    // which is then passed to the payload's GetHashCode.
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Structural equality under a caller-supplied comparer, as used through
                /// IStructuralEquatable; any object that is not a CollectAcqsRes, including null,
                /// is unequal.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        if (!(obj is CollectAcqsRes))
                        {
                            return false;
                        }

                        // Cases are compared by Tag first, so a reading against a state update
                        // returns false without touching either payload.
                        int tag = Tag;
                        CollectAcqsRes collectAcqsRes = (CollectAcqsRes)obj;
                        int tag2 = collectAcqsRes.Tag;
                        if (tag == tag2)
                        {
                            // Equal tags put obj in the same case as this, which the casts below
                            // rely on.
                            if (this is GotReading gotReading)
                            {
                                GotReading gotReading2 = (GotReading)collectAcqsRes;
                                return gotReading.item.Equals((object)gotReading2.item, comp);
                            }

                            GotStateUpdate gotStateUpdate = (GotStateUpdate)this;
                            GotStateUpdate gotStateUpdate2 = (GotStateUpdate)collectAcqsRes;
                            return gotStateUpdate.item.Equals((object)gotStateUpdate2.item, comp);
                        }

                        return false;
                    }

                    return obj == null;
                }

                /// <summary>
                /// Typed equality without a comparer: a null argument gives false, differing cases
                /// give false, and matching cases compare payloads with their own Equals.
                /// </summary>
                public bool Equals(CollectAcqsRes obj)
                {
                    if (this != null)
                    {
                        if (obj == null)
                        {
                            return false;
                        }

                        int tag = Tag;
                        CollectAcqsRes collectAcqsRes = obj;
                        int tag2 = collectAcqsRes.Tag;
                        if (tag == tag2)
                        {
                            if (this is GotReading)
                            {
                                GotReading gotReading = (GotReading)this;
                                GotReading gotReading2 = (GotReading)obj;
                                return gotReading.item.Equals(gotReading2.item);
                            }

                            GotStateUpdate gotStateUpdate = (GotStateUpdate)this;
                            GotStateUpdate gotStateUpdate2 = (GotStateUpdate)obj;
                            return gotStateUpdate.item.Equals(gotStateUpdate2.item);
                        }

                        return false;
                    }

                    return obj == null;
                }

                /// <summary>
                /// Routes any CollectAcqsRes to the typed overload; null and other types give false
                /// because the as cast yields null.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    CollectAcqsRes collectAcqsRes = obj as CollectAcqsRes;
                    if (collectAcqsRes != null)
                    {
                        return Equals(collectAcqsRes);
                    }

                    return false;
                }
            }

            internal sealed partial class vz<wfResult> : FSharpFunc<IActorRef<object>, ActionBase<State, EventSourcedExtra<NoSnapshotExtra>>>
            {
                /// <summary>
                /// Captures the values the next step, vx, needs, so they carry over once the
                /// restart action finishes.
                /// </summary>
                [DebuggerNonUserCode]
                internal vz(wj<IAttenuationActions, ICorrelatorActions, WorkflowTypes.Context<wfResult>, bool, ILaserActions, MeasurementTypes.DlsCollectionParameters, State, StateUpdate> ps, FSharpFunc<bool, Unit> setAAFailed, FSharpOption<AutoLevelingFinalState> newAutoLevelingFinalState, FSharpRef<bool> aaFailed)
                {
                    this.ps = ps;
                    this.setAAFailed = setAAFailed;
                    this.newAutoLevelingFinalState = newAutoLevelingFinalState;
                    this.aaFailed = aaFailed;
                }

                /// <summary>
                /// The actorRef argument is not read; the method logs and returns an action for the
                /// workflow to run.
                /// </summary>
                public override ActionBase<State, EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorRef<object> actorRef)
                {
                    log.Debug("Restarting ACF integration");
                    // Runs the correlator's RestartIntegration as an action named "restart
                    // integration" with vy.bbe, wraps it with ActionsCommon.persistResult on
                    // ps.ctx, and binds its Unit result into a vx built from the same four
                    // captured values.
                    return CommonActions.bindBase<Unit, State, EventSourcedExtra<NoSnapshotExtra>>(new vx<wfResult>(ps, setAAFailed, newAutoLevelingFinalState, aaFailed), ActionsCommon.persistResult<wfResult, Unit>(ps.ctx, ActionsCommon.Private.runAction<string, bool, Unit>("restart integration", ps.correlator.RestartIntegration(), vy.bbe)));
                }
            }

            /// <summary>
            /// Continuation after the auto-leveling step: receives the optional final state and
            /// decides whether the workflow ends with an updated State or goes on through
            /// Private.baj.
            /// </summary>
            [Serializable]
            internal sealed class ContinueAfterAutoLeveling<wfResult> : FSharpFunc<FSharpOption<AutoLevelingFinalState>, ActionBase<State, EventSourcedExtra<NoSnapshotExtra>>>
            {
                public wj<IAttenuationActions, ICorrelatorActions, WorkflowTypes.Context<wfResult>, bool, ILaserActions, MeasurementTypes.DlsCollectionParameters, State, StateUpdate> ps;

                /// <summary>
                /// Shared mutable flag; when built by wd, OnAutoLevelingReset holds the same
                /// reference and may set it before this object's Invoke runs.
                /// </summary>
                public FSharpRef<bool> aaFailed;

                public FSharpFunc<bool, Unit> setAAFailed;

                /// <summary>
                /// Whether auto attenuation was running when wd chose the auto-leveling action.
                /// </summary>
                public bool autoAttenuating;

                [DebuggerNonUserCode]
                internal ContinueAfterAutoLeveling(wj<IAttenuationActions, ICorrelatorActions, WorkflowTypes.Context<wfResult>, bool, ILaserActions, MeasurementTypes.DlsCollectionParameters, State, StateUpdate> ps, FSharpRef<bool> aaFailed, FSharpFunc<bool, Unit> setAAFailed, bool autoAttenuating)
                {
                    this.ps = ps;
                    this.aaFailed = aaFailed;
                    this.setAAFailed = setAAFailed;
                    this.autoAttenuating = autoAttenuating;
                }

                public override ActionBase<State, EventSourcedExtra<NoSnapshotExtra>> Invoke(FSharpOption<AutoLevelingFinalState> newAutoLevelingFinalState)
                {
                    // A set failure flag together with an existing final state in ps.state.bau
                    // ends the stage here without calling Private.baj. Example: a failed reset
                    // sets aaFailed and passes back the previous state, so this branch returns a
                    // State recording both.
                    if (aaFailed.contents && ps.state.bau != null)
                    {
                        return actor.Return<State, EventSourcedExtra<NoSnapshotExtra>>(new State(ps.state.bao, ps.state.bap, ps.state.baq, ps.state.bar, ps.state.bas, aaFailed.contents, newAutoLevelingFinalState));
                    }

                    // Otherwise the next stage runs if auto attenuation was active or
                    // ps.forceRestart is set, passing the captured values plus the new final
                    // state.
                    if (autoAttenuating || ps.forceRestart)
                    {
                        return Private.baj<wfResult>(ps, setAAFailed, newAutoLevelingFinalState, aaFailed, null);
                    }

                    // Neither applies, so the step ends with a State that copies the first five
                    // fields of ps.state and stores the current flag and the new final state.
                    return actor.Return<State, EventSourcedExtra<NoSnapshotExtra>>(new State(ps.state.bao, ps.state.bap, ps.state.baq, ps.state.bar, ps.state.bas, aaFailed.contents, newAutoLevelingFinalState));
                }
            }

            /// <summary>
            /// Turns the result of resetting the laser and attenuator into Some final state on
            /// either outcome, so the continuation always receives a value.
            /// </summary>
            [Serializable]
            internal sealed class OnAutoLevelingReset : FSharpFunc<FSharpResult<AutoLevelingFinalState, string>, ActionBase<FSharpOption<AutoLevelingFinalState>, EventSourcedExtra<NoSnapshotExtra>>>
            {
                public FSharpRef<bool> aaFailed;

                /// <summary>
                /// Final state from before the reset, returned when the reset fails.
                /// </summary>
                public AutoLevelingFinalState prevState;

                [DebuggerNonUserCode]
                internal OnAutoLevelingReset(FSharpRef<bool> aaFailed, AutoLevelingFinalState prevState)
                {
                    this.aaFailed = aaFailed;
                    this.prevState = prevState;
                }

                public override ActionBase<FSharpOption<AutoLevelingFinalState>, EventSourcedExtra<NoSnapshotExtra>> Invoke(FSharpResult<AutoLevelingFinalState, string> resetResult)
                {
                    AutoLevelingFinalState resultValue;
                    // F# Result uses Tag 1 for Error, so any other tag is Ok and its value becomes
                    // the new final state.
                    if (resetResult.Tag != 1)
                    {
                        resultValue = resetResult.ResultValue;
                        return actor.Return<FSharpOption<AutoLevelingFinalState>, EventSourcedExtra<NoSnapshotExtra>>(FSharpOption<AutoLevelingFinalState>.Some(resultValue));
                    }

                    string errorValue = resetResult.ErrorValue;
                    log.Info(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, string>("Failed to reset laser and attenuator after auto attenuation started running: %P()", new object[1] { errorValue }, null)));
                    // Records the failure in the shared flag so ContinueAfterAutoLeveling takes
                    // its early-return branch.
                    aaFailed.contents = true;
                    // Falls back to the state held before the reset instead of None, so the new
                    // State still carries a final state.
                    return actor.Return<FSharpOption<AutoLevelingFinalState>, EventSourcedExtra<NoSnapshotExtra>>(FSharpOption<AutoLevelingFinalState>.Some(prevState));
                }
            }

            /// <summary>
            /// Continuation that discards its Unit input and yields None, used after waiting for
            /// auto attenuation when no earlier final state exists.
            /// </summary>
            [Serializable]
            internal sealed class NoAutoLevelingState : FSharpFunc<Unit, ActionBase<FSharpOption<AutoLevelingFinalState>, EventSourcedExtra<NoSnapshotExtra>>>
            {
                /// <summary>
                /// The object holds no fields, so one shared instance serves every use.
                /// </summary>
                internal static readonly NoAutoLevelingState Instance = new NoAutoLevelingState();

                [DebuggerNonUserCode]
                internal NoAutoLevelingState()
                {
                }

                public override ActionBase<FSharpOption<AutoLevelingFinalState>, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unit)
                {
                    // null is how F# represents None for an option value.
                    return actor.Return<FSharpOption<AutoLevelingFinalState>, EventSourcedExtra<NoSnapshotExtra>>(null);
                }
            }

            /// <summary>
            /// Entry to the auto-leveling stage; Invoke receives whether auto attenuation is
            /// running and chooses how to obtain the optional final state.
            /// </summary>
            [Serializable]
            internal sealed class wd<wfResult> : FSharpFunc<bool, ActionBase<State, EventSourcedExtra<NoSnapshotExtra>>>
            {
                public wj<IAttenuationActions, ICorrelatorActions, WorkflowTypes.Context<wfResult>, bool, ILaserActions, MeasurementTypes.DlsCollectionParameters, State, StateUpdate> ps;

                public FSharpRef<bool> aaFailed;

                public FSharpFunc<bool, Unit> setAAFailed;

                [DebuggerNonUserCode]
                internal wd(wj<IAttenuationActions, ICorrelatorActions, WorkflowTypes.Context<wfResult>, bool, ILaserActions, MeasurementTypes.DlsCollectionParameters, State, StateUpdate> ps, FSharpRef<bool> aaFailed, FSharpFunc<bool, Unit> setAAFailed)
                {
                    this.ps = ps;
                    this.aaFailed = aaFailed;
                    this.setAAFailed = setAAFailed;
                }

                /// <summary>
                /// Three cases, each yielding FSharpOption&lt;AutoLevelingFinalState&gt; for
                /// ContinueAfterAutoLeveling; for example, autoAttenuating true with ps.state.bau
                /// holding a value takes the reset path.
                /// </summary>
                public override ActionBase<State, EventSourcedExtra<NoSnapshotExtra>> Invoke(bool autoAttenuating)
                {
                    ActionBase<FSharpOption<AutoLevelingFinalState>, EventSourcedExtra<NoSnapshotExtra>> autoLevelingAction;
                    if (!autoAttenuating)
                    {
                        // Not auto attenuating: the existing ps.state.bau passes through
                        // unchanged, whether Some or None.
                        autoLevelingAction = actor.Return<FSharpOption<AutoLevelingFinalState>, EventSourcedExtra<NoSnapshotExtra>>(ps.state.bau);
                    }
                    else if (ps.state.bau == null)
                    {
                        // Auto attenuating with no earlier final state: waits for auto attenuation
                        // to finish using ps.parameters.bjt and setAAFailed, ignores that wait's
                        // result, then yields None through NoAutoLevelingState.
                        autoLevelingAction = CommonActions.bindBase<Unit, FSharpOption<AutoLevelingFinalState>, EventSourcedExtra<NoSnapshotExtra>>(NoAutoLevelingState.Instance, CommonActions.ignoreResult<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, EventSourcedExtra<NoSnapshotExtra>>(waitForAutoAttenuationDone<wfResult, NoSnapshotExtra>(ps.ctx, ps.attenuator, ps.parameters.bjt, setAAFailed)));
                    }
                    else
                    {
                        // Value is read only after the check above has ruled out None.
                        AutoLevelingFinalState prevState = ps.state.bau.Value;
                        // Resets laser and attenuator from the previous final state;
                        // OnAutoLevelingReset turns success into the new state and failure into
                        // the previous one with aaFailed set.
                        autoLevelingAction = CommonActions.bindBase<FSharpResult<AutoLevelingFinalState, string>, FSharpOption<AutoLevelingFinalState>, EventSourcedExtra<NoSnapshotExtra>>(new OnAutoLevelingReset(aaFailed, prevState), resetRoutineForAutoLeveling<wfResult>(ps.ctx, ps.laser, ps.attenuator, prevState));
                    }

                    // Every branch feeds the same continuation, which also gets autoAttenuating so
                    // it can decide whether Private.baj runs.
                    return CommonActions.bindBase<FSharpOption<AutoLevelingFinalState>, State, EventSourcedExtra<NoSnapshotExtra>>(new ContinueAfterAutoLeveling<wfResult>(ps, aaFailed, setAAFailed, autoAttenuating), autoLevelingAction);
                }
            }
        }
    }
}
