/*
 * Provides value equality for the collection State, a check that a state update reports the
 * expected integration time, conversion of an optional state update into a result, and the step
 * that records a finished acquisition. A state update is first screened by getState against the
 * expected acquisition time; onStateUpdate turns a received or missing update into Ok or Error for
 * the actor workflow. When an acquisition ends, acqDone reads the current State and start time
 * through their refs and returns a new State with the acquisition prepended, leaving the refs
 * themselves unchanged.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka;
using WAkka.Common;
using static TORRETO.DynamoCore.Common.Measurements;
using InstState = TORRETO.DynamoCore.Instrument.State.State;
using StateUpdate = TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate;
using InstrumentReading = TORRETO.DynamoCore.Instrument.Data.Readings.DlsReading;
using WorkflowErrorType = TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowErrorType;
using DlsCollectionParameters = TORRETO.DynamoCore.Collection.MeasurementTypes.DlsCollectionParameters;

namespace TORRETO.DynamoCore.Collection
{
    internal static partial class CollectDlsData
    {
        internal static partial class Private
        {
            internal sealed partial class State : IEquatable<State>
            {
                /// <summary>
                /// Two states are equal only when all seven fields match; the list and option
                /// fields go through default comparers, so F# structural equality decides them
                /// element by element.
                /// </summary>
                public bool Equals(State other)
                {
                    // Equals(object) routes any non-State argument here as null, so such
                    // comparisons yield false.
                    if (other == null)
                    {
                        return false;
                    }
                    return DateTime.Equals(bao, other.bao)
                        && EqualityComparer<FSharpOption<DateTime>>.Default.Equals(bap, other.bap)
                        && EqualityComparer<FSharpList<DlsReading>>.Default.Equals(baq, other.baq)
                        && bar.Equals(other.bar)
                        && EqualityComparer<FSharpList<DlsAcquisition>>.Default.Equals(bas, other.bas)
                        && bat == other.bat
                        && EqualityComparer<FSharpOption<AutoLevelingFinalState>>.Default.Equals(bau, other.bau);
                }

                public override bool Equals(object obj)
                {
                    return Equals(obj as State);
                }

                public override int GetHashCode()
                {
                    // Hashes the same seven fields that Equals compares, so equal states always
                    // produce equal hash codes.
                    return HashCode.Combine(bao, bap, baq, bar, bas, bat, bau);
                }
            }

            internal enum Update
            {
                NoEvent,
                AutoAttenuationStarted,
                AcqDone
            }

            /// <summary>
            /// True only when the update carries correlator state whose integration time lies
            /// strictly within 0.1 of the expected value; for example, expected 10 with 10.05
            /// passes, but 10.1 fails.
            /// </summary>
            internal static bool getState(double expectedAcqTime, StateUpdate update)
            {
                FSharpOption<InstState.ICorrelatorState> correlatorState = InstState.getCorrelatorState.Invoke(update.state);
                // F# represents None as null, so this catches an update that carries no correlator
                // state.
                if (correlatorState == null)
                {
                    return false;
                }
                return Math.Abs(correlatorState.Value.IntegrationTime - expectedAcqTime) < 0.1;
            }

            /// <summary>
            /// A missing message becomes Error SetStateError and is logged as a timeout; a present
            /// one becomes Ok with the same update, wrapped as an actor action.
            /// </summary>
            internal static CommonActions.ActionBase<FSharpResult<StateUpdate, WorkflowErrorType>, Simple.SimpleExtra> onStateUpdate(double expectedAcqTime, FSharpOption<StateUpdate> msg)
            {
                FSharpResult<StateUpdate, WorkflowErrorType> checkedMsg =
                    FsToolkit.ErrorHandling.Result.requireSome<WorkflowErrorType, StateUpdate>(WorkflowErrorType.SetStateError, msg);
                FSharpResult<StateUpdate, WorkflowErrorType> result;
                if (checkedMsg.IsError)
                {
                    log.Error($"Timed out waiting for state update with acq time = {expectedAcqTime}");
                    result = FSharpResult<StateUpdate, WorkflowErrorType>.NewError(checkedMsg.ErrorValue);
                }
                else
                {
                    result = FSharpResult<StateUpdate, WorkflowErrorType>.NewOk(checkedMsg.ResultValue);
                }
                return Simple.actor.Return<FSharpResult<StateUpdate, WorkflowErrorType>, Simple.SimpleExtra>(result);
            }

            internal sealed record GetInstStateResult(StateUpdate update, State state);

            /// <summary>
            /// Fires the acquisition-done callback, then builds the acquisition from the start
            /// time, an instrument snapshot, the readings and the ACF, and returns the updated
            /// State.
            /// </summary>
            internal static CommonActions.ActionBase<State, Simple.SimpleExtra> acqDone(
                DlsCollectionParameters parameters,
                InstrumentReading reading,
                bool aaFailed,
                FSharpRef<State> state,
                FSharpRef<DateTime> acqStartTime,
                FSharpList<DlsReading> newReadings,
                double[] acf,
                int acqNum,
                Logger log)
            {
                log.Debug($"Acq {acqNum} done");
                parameters.onAcqDone.Invoke(acqNum);
                DateTime startTime = acqStartTime.Value;
                // The previous instrument state supplies every field of the snapshot except
                // temperature, which comes from the final reading.
                InstrumentState prev = state.Value.bar;
                DlsAcquisition acquisition = new DlsAcquisition(
                    startTime,
                    new InstrumentState(
                        prev.temperatureSetPoint,
                        prev.temperatureRampRate,
                        reading.temperature,
                        prev.laserPower,
                        prev.dlsAcqPeriod,
                        prev.attenuationLevel,
                        prev.cuvetteId,
                        prev.daemonConfigs,
                        prev.aaOverride,
                        prev.dlsAngle,
                        prev.temperatureLock,
                        prev.disableLaser),
                    ListModule.Reverse(newReadings),
                    acf,
                    aaFailed);
                // Prepending keeps the acquisition list newest first.
                FSharpList<DlsAcquisition> acquisitions = FSharpList<DlsAcquisition>.Cons(acquisition, state.Value.bas);
                // The optional time field bap is reset to None; all other fields carry over from
                // the current state.
                return Simple.actor.Return<State, Simple.SimpleExtra>(
                    new State(state.Value.bao, FSharpOption<DateTime>.None, state.Value.baq, state.Value.bar, acquisitions, state.Value.bat, state.Value.bau));
            }

            [Serializable]
            internal sealed partial class ReadingAction : FSharpFunc<IActorContext, CommonActions.ActionBase<State, Simple.SimpleExtra>>
            {
                public DlsCollectionParameters parameters;
                public State state;
                public InstrumentReading reading;
                public bool aaFailed;

                /// <summary>
                /// Captures the parameters, a State value, the reading and the auto-attenuation
                /// failure flag as public fields.
                /// </summary>
                internal ReadingAction(DlsCollectionParameters parameters, State state, InstrumentReading reading, bool aaFailed)
                {
                    this.parameters = parameters;
                    this.state = state;
                    this.reading = reading;
                    this.aaFailed = aaFailed;
                }
            }
        }
    }
}
