/*
 * Checks auto attenuation during DLS collection and keeps the record types that collection state
 * is built from. checkAutoAttenuation creates a failure flag held in an FSharpRef together with a
 * setter for it. getAA reads the attenuation state from a StateUpdate and passes it to bag, which
 * turns it into a running or not-running result, a level change to 100.0, or an error, and raises
 * the flag on failure. bai waits for messages and either appends a DLS reading or decides whether
 * auto attenuation can be restarted, reading the same flag. resetRoutineForAutoLeveling zeroes the
 * laser and sets attenuation to 100.0, at most three times across calls. collectAcqs repeats one
 * receive step until the acquisition count equals numAcqs.
 */
namespace TORRETO.DynamoCore.Collection
{
    using Akkling;
    using Akka.Actor;
    using static TORRETO.DynamoCore.Common.Measurements;
    using Daemon;
    using FsToolkit.ErrorHandling;
    using Instrument.Control;
    using Instrument.State;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using NLog;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using static WAkka.EventSourced;
    using static WAkka.Simple;
    using static Instrument.State.State;
    using static MeasurementTypes;
    using static WAkka.Common.CommonActions;
    using static WorkflowTypes;
    using static TORRETO.DynamoCore.Collection.CollectDlsData.Private;
    using S = WAkka.Simple;
    using static ActionsCommon;
    using TORRETO.DynamoCore.Common;

    internal static partial class CollectDlsData
    {
        [AutoOpen]
        internal static partial class Private
        {
            /// <summary>
            /// Builds a result mapper that ignores whatever value the action produces and always
            /// yields Ok(unit). The action argument only fixes the type parameter T; its value is
            /// never read.
            /// </summary>
            private static FSharpFunc<T, FSharpResult<Unit, WorkflowErrorType>> unitResultOf<T>(Daemon.DaemonActions.Types.Action<T> action) =>
                FuncConvert.FromFunc<T, FSharpResult<Unit, WorkflowErrorType>>(value => FSharpResult<Unit, WorkflowErrorType>.NewOk(null));

            /// <summary>
            /// Runs attenuator.SetLevel(level) through runAction, mapping the returned double to
            /// Ok(unit), and wraps that in persistResult with ctx. The bound continuation ignores
            /// what it receives and returns unit, so this action's own value is always unit.
            /// </summary>
            internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> setAttenuationLevel<a>(
                Context<a> ctx,
                InstrumentActions.IAttenuationActions attenuator,
                double level) =>
                bindBase(
                    FuncConvert.FromFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>(done =>
                        WAkka.EventSourced.actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(null)),
                    persistResult(ctx, ActionsCommon.Private.runAction(
                        "set attenuation level",
                        attenuator.SetLevel(level),
                        FuncConvert.FromFunc<double, FSharpResult<Unit, WorkflowErrorType>>(value => FSharpResult<Unit, WorkflowErrorType>.NewOk(null)))));

            /// <summary>
            /// Maps the attenuation state to Ok(running), Ok(false) after a handled DLS/ELS
            /// failure (once the level is set to 100.0), or an error.
            /// </summary>
            internal static ActionBase<FSharpResult<bool, WorkflowErrorType>, SimpleExtra> bag<a>(
                Context<a> ctx,
                InstrumentActions.IAttenuationActions attenuator,
                bool isDlsEls,
                FSharpFunc<bool, Unit> setAaFailed,
                IAttenuationState attenuation)
            {
                bool autoAttenRunning;
                bool autoAttenFailure;
                // Tags 2, 1 and 3 set the two flags as their case comments show. Any other tag
                // falls to default and is treated like NotRunning: neither running nor failed.
                switch (attenuation.AutoAttenuationState.Tag)
                {
                    case 2: // Running
                        autoAttenRunning = true;
                        autoAttenFailure = false;
                        break;
                    case 1: // NotRunning
                        autoAttenRunning = false;
                        autoAttenFailure = false;
                        break;
                    case 3: // Failed
                        autoAttenRunning = false;
                        autoAttenFailure = true;
                        break;
                    default:
                        autoAttenRunning = false;
                        autoAttenFailure = false;
                        break;
                }

                // Both failure branches raise the shared flag through setAaFailed. Only the
                // DLS/ELS branch changes the instrument, and only that branch can still end in Ok.
                if (autoAttenFailure && isDlsEls)
                {
                    // The level is set when the caller runs the returned action; an error setting it
                    // is passed on instead of Ok(false).
                    var setLevel = ActionsCommon.Private.runAction(
                        "set attenuation level",
                        attenuator.SetLevel(100.0),
                        FuncConvert.FromFunc<double, FSharpResult<bool, WorkflowErrorType>>(_ => FSharpResult<bool, WorkflowErrorType>.NewOk(false)));
                    // The flag is raised while the action is being built, not when it runs. It is
                    // therefore already true before the caller executes setLevel, and it stays
                    // true even if setting the level later fails.
                    setAaFailed.Invoke(true);
                    return setLevel;
                }
                else if (autoAttenFailure)
                {
                    // Outside DLS/ELS mode a failure changes no attenuator setting and is returned
                    // at once as AutoAttenuationFailedError.
                    setAaFailed.Invoke(true);
                    return S.actor.Return<FSharpResult<bool, WorkflowErrorType>, SimpleExtra>(FSharpResult<bool, WorkflowErrorType>.NewError(WorkflowErrorType.AutoAttenuationFailedError));
                }
                else
                {
                    // With no failure, the result carries only whether auto attenuation is
                    // running. For example, tag 2 gives Ok(true), while tag 1 or an unknown tag
                    // gives Ok(false).
                    return S.actor.Return<FSharpResult<bool, WorkflowErrorType>, SimpleExtra>(FSharpResult<bool, WorkflowErrorType>.NewOk(autoAttenRunning));
                }
            }

            /// <summary>
            /// Takes the attenuation part of the instrument state carried by the update and hands
            /// it to bag. If that part is absent, the result is
            /// Error(StateMissingError("attenuator")), and the flag and attenuator are not touched.
            /// </summary>
            internal static ActionBase<FSharpResult<bool, WorkflowErrorType>, SimpleExtra> getAA<a>(
                Context<a> ctx,
                InstrumentActions.IAttenuationActions attenuator,
                StateActor.StateUpdate update,
                bool isDlsEls,
                FSharpFunc<bool, Unit> setAaFailed)
            {
                // requireSome turns a None from getAttenuationState into an Error holding the
                // given StateMissingError, and turns Some into Ok.
                var attenuation = Result.requireSome(WorkflowErrorType.NewStateMissingError("attenuator"), getAttenuationState.Invoke(update.state));
                if (attenuation.IsError)
                {
                    // The lookup error is wrapped in an already-completed action, so both paths
                    // have the same return type as bag.
                    return S.actor.Return<FSharpResult<bool, WorkflowErrorType>, SimpleExtra>(FSharpResult<bool, WorkflowErrorType>.NewError(attenuation.ErrorValue));
                }
                return bag(ctx, attenuator, isDlsEls, setAaFailed, attenuation.ResultValue);
            }

            /// <summary>
            /// Waits for a StateUpdate message using Receive.Only and binds it to a continuation
            /// built from ctx, attenuator, isDlsEls and setAaFailed. The trailing unit parameter
            /// carries no data.
            /// </summary>
            internal static ActionBase<FSharpResult<Unit, WorkflowErrorType>, SimpleExtra> bah<a>(
                Context<a> ctx,
                InstrumentActions.IAttenuationActions attenuator,
                bool isDlsEls,
                FSharpFunc<bool, Unit> setAaFailed,
                Unit unitVar0) =>
                bindBase(
                    new vm<a>(ctx, attenuator, isDlsEls, setAaFailed),
                    S.Actions.Receive.Only<StateActor.StateUpdate>(null));

            /// <summary>
            /// Makes at most three reset attempts across calls. Each call below the limit sets
            /// laser power to 0.0, then sets attenuation to 100.0, and returns a new state with the
            /// reset count raised by one. Example: a count of 2 logs attempt #3 and returns a count
            /// of 3; a later call with a count of 3 returns the error without touching the laser or
            /// attenuator.
            /// </summary>
            internal static ActionBase<FSharpResult<AutoLevelingFinalState, string>, EventSourcedExtra<NoSnapshotExtra>> resetRoutineForAutoLeveling<a>(
                Context<a> ctx,
                InstrumentActions.ILaserActions laser,
                InstrumentActions.IAttenuationActions attenuator,
                AutoLevelingFinalState autoLevelingFinalState)
            {
                // The count is read from the caller's state, so the limit holds only if callers
                // pass back the state this method returned.
                if (autoLevelingFinalState.noOfAAReset < 3)
                {
                    log.Info($"Resetting laser and attenuator due to auto attenuation entered running state while auto attenuation is off. Attempt # {autoLevelingFinalState.noOfAAReset + 1}");
                    return bindBase(
                        FuncConvert.FromFunc<Unit, ActionBase<FSharpResult<AutoLevelingFinalState, string>, EventSourcedExtra<NoSnapshotExtra>>>(laserSet =>
                        {
                            // The attenuation step is built inside the laser continuation, so it
                            // runs only after setLaserPower completes. resetAttenuation is passed
                            // to runAction as the command, and to unitResultOf only for its type.
                            var resetAttenuation = attenuator.SetLevel(100.0);
                            return bindBase(
                                FuncConvert.FromFunc<Unit, ActionBase<FSharpResult<AutoLevelingFinalState, string>, EventSourcedExtra<NoSnapshotExtra>>>(attenuationReset =>
                                {
                                    // The new state holds the values just commanded, laser 0.0 and
                                    // attenuation 100.0, not values read back from the instrument.
                                    // The attenuationReset input is not inspected.
                                    var newAutoLevelingFinalState = new AutoLevelingFinalState(0.0, 100.0, autoLevelingFinalState.noOfAAReset + 1);
                                    // One reset is made per call; the raised count is returned so
                                    // the next call knows how many attempts were made.
                                    return WAkka.EventSourced.actor.Return<FSharpResult<AutoLevelingFinalState, string>, EventSourcedExtra<NoSnapshotExtra>>(
                                        FSharpResult<AutoLevelingFinalState, string>.NewOk(newAutoLevelingFinalState));
                                }),
                                persistResult(ctx, ActionsCommon.Private.runAction("set attenuation level", resetAttenuation, unitResultOf(resetAttenuation))));
                        }),
                        setLaserPower(ctx, laser, 0.0));
                }
                // Reached when noOfAAReset is 3 or more. The failure is reported as a plain string
                // error rather than a WorkflowErrorType.
                return WAkka.EventSourced.actor.Return<FSharpResult<AutoLevelingFinalState, string>, EventSourcedExtra<NoSnapshotExtra>>(
                    FSharpResult<AutoLevelingFinalState, string>.NewError("Failed to reset laser and attenuator after 3 attempts"));
            }

            /// <summary>
            /// Waits for any message and reacts by its type. A DLS reading ends the wait with a
            /// restarted state, a RestartAfterAAErr may start auto attenuation, and any other
            /// message is skipped by waiting again.
            /// </summary>
            internal static ActionBase<FSharpResult<RestartResult, WorkflowErrorType>, SimpleExtra> bai<wfResult>(
                wj<InstrumentActions.IAttenuationActions, InstrumentActions.ICorrelatorActions, Context<wfResult>, bool, InstrumentActions.ILaserActions, DlsCollectionParameters, State, StateActor.StateUpdate> ps,
                FSharpFunc<bool, Unit> setAAFailed,
                FSharpRef<bool> aaFailed,
                Unit unitVar0) =>
                bindBase(
                    FuncConvert.FromFunc<object, ActionBase<FSharpResult<RestartResult, WorkflowErrorType>, SimpleExtra>>(msg =>
                    {
                        switch (msg)
                        {
                            case GetDlsReadingsRes res:
                            {
                                // Copies the state with only readings changed. Appending keeps
                                // readings in arrival order, with the newest reading last.
                                var newState = new State(
                                    ps.state.measurementStartTime,
                                    ps.state.acquisitionStartTime,
                                    ListModule.Append(ps.state.readings, ListModule.Singleton(res.reading)),
                                    ps.state.instState,
                                    ps.state.acquisitions,
                                    ps.state.autoAttenFailed,
                                    ps.state.autoLevelingFinalState);
                                var r = RestartResult.NewRestarted(newState);
                                return S.actor.Return<FSharpResult<RestartResult, WorkflowErrorType>, SimpleExtra>(
                                    FSharpResult<RestartResult, WorkflowErrorType>.NewOk(r));
                            }
                            case RestartAfterAAErr _:
                                // Auto attenuation is started only when autoAttenRunning reports
                                // false for the readings and the shared aaFailed flag is unset. If
                                // either condition fails, the result is
                                // AutoAttenuationFailedError.
                                if (!autoAttenRunning(ps.parameters.isDlsEls, ps.state.readings) && !aaFailed.Value)
                                {
                                    var started = setAutoAttenuation(ps.ctx, ps.parameters.isDlsEls, ps.attenuator);
                                    // A successful start is reported as AutoAttenuationStarted and
                                    // carries no new state. A start error is passed on unchanged.
                                    if (started.IsOk)
                                    {
                                        return S.actor.Return<FSharpResult<RestartResult, WorkflowErrorType>, SimpleExtra>(
                                            FSharpResult<RestartResult, WorkflowErrorType>.NewOk(RestartResult.AutoAttenuationStarted));
                                    }
                                    return S.actor.Return<FSharpResult<RestartResult, WorkflowErrorType>, SimpleExtra>(
                                        FSharpResult<RestartResult, WorkflowErrorType>.NewError(started.ErrorValue));
                                }
                                return S.actor.Return<FSharpResult<RestartResult, WorkflowErrorType>, SimpleExtra>(
                                    FSharpResult<RestartResult, WorkflowErrorType>.NewError(WorkflowErrorType.AutoAttenuationFailedError));
                            default:
                                // An unrecognised message is dropped and the receive repeats with
                                // the same arguments. The wait therefore ends only on one of the
                                // two expected message types.
                                return bai(ps, setAAFailed, aaFailed, null);
                        }
                    }),
                    (ActionBase<object, SimpleExtra>)S.Actions.Receive.Any());

            /// <summary>
            /// Gets the current actor via getActor and binds it to a continuation built from ps,
            /// the flag setter, the optional auto-leveling state and the shared flag. The unit
            /// parameter carries no data.
            /// </summary>
            internal static ActionBase<State, EventSourcedExtra<NoSnapshotExtra>> baj<wfResult>(
                wj<InstrumentActions.IAttenuationActions, InstrumentActions.ICorrelatorActions, Context<wfResult>, bool, InstrumentActions.ILaserActions, DlsCollectionParameters, State, StateActor.StateUpdate> ps,
                FSharpFunc<bool, Unit> setAAFailed,
                FSharpOption<AutoLevelingFinalState> newAutoLevelingFinalState,
                FSharpRef<bool> aaFailed,
                Unit unitVar0) =>
                bindBase(
                    new vz<wfResult>(ps, setAAFailed, newAutoLevelingFinalState, aaFailed),
                    getActor<object, EventSourcedExtra<NoSnapshotExtra>>());

            /// <summary>
            /// Each call starts a fresh flag set to false, so a failure seen in an earlier check
            /// does not carry over. getAA runs on ps.update under persistResult, and its outcome
            /// goes to the continuation together with the flag and its setter. A failure recorded
            /// by bag is therefore visible through the same FSharpRef.
            /// </summary>
            internal static ActionBase<State, EventSourcedExtra<NoSnapshotExtra>> checkAutoAttenuation<wfResult>(
                wj<InstrumentActions.IAttenuationActions, InstrumentActions.ICorrelatorActions, Context<wfResult>, bool, InstrumentActions.ILaserActions, DlsCollectionParameters, State, StateActor.StateUpdate> ps)
            {
                var aaFailed = new FSharpRef<bool>(false);
                var setAAFailed = FuncConvert.FromFunc<bool, Unit>(x =>
                {
                    // The setter writes into the shared reference and returns unit (null) to fit
                    // FSharpFunc<bool, Unit>.
                    aaFailed.Value = x;
                    return null;
                });
                return bindBase(
                    new wd<wfResult>(ps, aaFailed, setAAFailed),
                    persistResult(ps.ctx, getAA(ps.ctx, ps.attenuator, ps.update, ps.parameters.isDlsEls, setAAFailed)));
            }

            /// <summary>
            /// Waits for any message and passes it, with the given state, to ReceiveAcqsMessage,
            /// whose result is a CollectAcqsRes.
            /// </summary>
            internal static ActionBase<CollectAcqsRes, SimpleExtra> bak<b>(b state) =>
                bindBase(new ReceiveAcqsMessage<b>(state), (ActionBase<object, SimpleExtra>)S.Actions.Receive.Any());

            /// <summary>
            /// Each call either finishes or handles one acquisition message. The receive step is
            /// persisted through persistAction, and the rest continues in HandleAcqsResult with the
            /// same arguments.
            /// </summary>
            internal static ActionBase<State, EventSourcedExtra<NoSnapshotExtra>> collectAcqs<a>(
                Context<a> ctx,
                DlsCollectionParameters parameters,
                InstrumentActions.ICorrelatorActions correlator,
                InstrumentActions.IAttenuationActions attenuator,
                InstrumentActions.ILaserActions laser,
                State state)
            {
                // Only an exact match ends collection here. With numAcqs 5, a state holding 5
                // acquisitions is returned unchanged, while one holding 4 waits for another
                // message.
                if (state.acquisitions.Length == parameters.numAcqs)
                {
                    return WAkka.EventSourced.actor.Return<State, EventSourcedExtra<NoSnapshotExtra>>(state);
                }
                return bindBase(new HandleAcqsResult<a>(ctx, parameters, correlator, attenuator, laser, state), persistAction(ctx, bak(state)));
            }

            [Serializable]
            internal sealed partial class AutoLevelingFinalState : IEquatable<AutoLevelingFinalState>, IStructuralEquatable, IComparable<AutoLevelingFinalState>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Laser power recorded for auto leveling; a reset stores 0.0.
                /// </summary>
                internal double laserPower { get; }

                /// <summary>
                /// Attenuation level recorded for auto leveling; a reset stores 100.0.
                /// </summary>
                internal double attenuationLevel { get; }

                /// <summary>
                /// Number of resets made so far; resetRoutineForAutoLeveling stops resetting once
                /// this reaches 3.
                /// </summary>
                internal int noOfAAReset { get; }

                internal AutoLevelingFinalState(double laserPower, double attenuationLevel, int noOfAAReset)
                {
                    this.laserPower = laserPower;
                    this.attenuationLevel = attenuationLevel;
                    this.noOfAAReset = noOfAAReset;
                }

                public override string ToString() =>
                    TORRETO.DynamoCore.Collection.Printing.show(this);

                /// <summary>
                /// Any instance orders after null, so a null argument returns 1. Otherwise the
                /// comparison is delegated to compareAutoLevelingFinalState.
                /// </summary>
                public int CompareTo(AutoLevelingFinalState obj)
                {
                    if (obj != null)
                    {
                        return compareAutoLevelingFinalState(this, obj, null);
                    }
                    return 1;
                }

                /// <summary>
                /// The cast throws InvalidCastException for a non-null object of another type, and
                /// a null argument takes the null case.
                /// </summary>
                public int CompareTo(object obj) => CompareTo((AutoLevelingFinalState)obj);

                public int CompareTo(object obj, IComparer comp)
                {
                    // The cast comes before the null check, so an object of the wrong type throws
                    // here, while null falls through to return 1.
                    var other = (AutoLevelingFinalState)obj;
                    if (other != null)
                    {
                        return compareAutoLevelingFinalStateWith(comp, this, other, null);
                    }
                    return 1;
                }

                /// <summary>
                /// Mixes the fields in reverse declaration order, starting with noOfAAReset. Each
                /// step adds the field's hash and shifted copies of the running hash to the same
                /// constant. The int field is added directly; the doubles are hashed through comp.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    int hash = 0;
                    hash = -1640531527 + (noOfAAReset + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, attenuationLevel) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, laserPower) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }

                /// <summary>
                /// Uses GenericEqualityComparer so the default hash agrees with structural
                /// equality.
                /// </summary>
                public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

                /// <summary>
                /// Compares the doubles with ==, under which NaN never equals NaN. The typed Equals
                /// below uses Double.Equals, under which NaN equals NaN.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (obj is AutoLevelingFinalState other)
                    {
                        return laserPower == other.laserPower
                            && attenuationLevel == other.attenuationLevel
                            && noOfAAReset == other.noOfAAReset;
                    }
                    return false;
                }

                /// <summary>
                /// A null argument gives false. The double fields are compared with Double.Equals
                /// and the count with ==.
                /// </summary>
                public bool Equals(AutoLevelingFinalState obj)
                {
                    if (obj != null)
                    {
                        return laserPower.Equals(obj.laserPower)
                            && attenuationLevel.Equals(obj.attenuationLevel)
                            && noOfAAReset == obj.noOfAAReset;
                    }
                    return false;
                }

                /// <summary>
                /// Non-matching types and null give false; everything else goes through the typed
                /// Equals.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    if (obj is AutoLevelingFinalState other)
                    {
                        return Equals(other);
                    }
                    return false;
                }
            }

            [Serializable]
            internal sealed partial class State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// When the measurement started; this is the first key in CompareTo.
                /// </summary>
                internal DateTime measurementStartTime { get; }

                /// <summary>
                /// Optional start time of the current acquisition; the second key in CompareTo,
                /// compared with F# generic comparison.
                /// </summary>
                internal FSharpOption<DateTime> acquisitionStartTime { get; }

                /// <summary>
                /// DLS readings in arrival order; bai appends each new reading at the end.
                /// </summary>
                internal FSharpList<DlsReading> readings { get; }

                internal InstrumentState instState { get; }

                /// <summary>
                /// Acquisitions gathered so far; collectAcqs compares their count with numAcqs to
                /// decide when to stop.
                /// </summary>
                internal FSharpList<DlsAcquisition> acquisitions { get; }

                /// <summary>
                /// Auto attenuation failure marker; bai copies it unchanged when it adds a reading.
                /// </summary>
                internal bool autoAttenFailed { get; }

                /// <summary>
                /// Optional auto-leveling result, including the reset count that limits
                /// resetRoutineForAutoLeveling.
                /// </summary>
                internal FSharpOption<AutoLevelingFinalState> autoLevelingFinalState { get; }

                internal State(
                    DateTime measurementStartTime,
                    FSharpOption<DateTime> acquisitionStartTime,
                    FSharpList<DlsReading> readings,
                    InstrumentState instState,
                    FSharpList<DlsAcquisition> acquisitions,
                    bool autoAttenFailed,
                    FSharpOption<AutoLevelingFinalState> autoLevelingFinalState)
                {
                    this.measurementStartTime = measurementStartTime;
                    this.acquisitionStartTime = acquisitionStartTime;
                    this.readings = readings;
                    this.instState = instState;
                    this.acquisitions = acquisitions;
                    this.autoAttenFailed = autoAttenFailed;
                    this.autoLevelingFinalState = autoLevelingFinalState;
                }

                public override string ToString() =>
                    TORRETO.DynamoCore.Collection.Printing.show(this);

                /// <summary>
                /// Orders by measurementStartTime, then by acquisitionStartTime, then by readings.
                /// A negative readings result is returned at once. A zero or positive result is
                /// passed, with both states, to compareRemainingState, which produces the final
                /// value.
                /// </summary>
                public int CompareTo(State obj)
                {
                    if (obj == null)
                    {
                        return 1;
                    }
                    // This comparer is used only for the readings step; the acquisitionStartTime
                    // step passes GenericComparer directly.
                    IComparer comparer = LanguagePrimitives.GenericComparer;
                    int result = DateTime.Compare(measurementStartTime, obj.measurementStartTime);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, acquisitionStartTime, obj.acquisitionStartTime);
                    if (result != 0)
                    {
                        return result;
                    }
                    result = readings.CompareTo((object)obj.readings, comparer);
                    if (result < 0)
                    {
                        return result;
                    }
                    return compareRemainingState(this, obj, result, null);
                }

                /// <summary>
                /// The cast throws for a non-null object of another type; null reaches the typed
                /// overload and gives 1.
                /// </summary>
                public int CompareTo(object obj) => CompareTo((State)obj);
            }
        }
    }
}
