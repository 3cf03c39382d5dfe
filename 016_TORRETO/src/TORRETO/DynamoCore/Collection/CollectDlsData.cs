/*
 * Builds the workflow that runs a DLS data collection as a chain of actor actions, and converts
 * raw instrument DLS readings into the measurement form used by results. Each nested class is a
 * serializable F# closure that captures the workflow context, the collection parameters and the
 * correlator, attenuator and laser action interfaces, then hands them to the next closure through
 * bindBase. The chain reads an initial instrument state update, optionally runs plate
 * auto-leveling, builds the private collection state, and checks auto-attenuation. It then
 * collects acquisitions and finally returns them reversed. An error result from auto-leveling
 * short-circuits the chain to an empty acquisition list.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static WAkka.EventSourced;
using static TORRETO.FsUtilities.MeasurementUnits;
using CommonActions = WAkka.Common.CommonActions;
using IActorContext = WAkka.Common.IActorContext;
using Utilities = TORRETO.DynamoCore.Common.Utilities;
using DlsReading = TORRETO.DynamoCore.Common.Measurements.DlsReading;
using DlsAcquisition = TORRETO.DynamoCore.Common.Measurements.DlsAcquisition;
using SlsReading = TORRETO.DynamoCore.Instrument.Data.Readings.SlsReading;
using StateUpdate = TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate;
using ICorrelatorActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ICorrelatorActions;
using IAttenuationActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IAttenuationActions;
using ILaserActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ILaserActions;
using DlsCollectionParameters = TORRETO.DynamoCore.Collection.MeasurementTypes.DlsCollectionParameters;

namespace TORRETO.DynamoCore.Collection
{
    internal static partial class CollectDlsData
    {
        /// <summary>
        /// Flattens an instrument DLS reading into the measurement record: time, temperature and
        /// DLS intensity are copied unchanged, and N2 pressure is divided by psiInBar. The optional
        /// SLS sub-reading is read three times, once for each of intensity, forward monitor and
        /// back monitor. When it is None, all three fields become 0.0, so a reading with no SLS
        /// part cannot be told from a real zero SLS value downstream.
        /// </summary>
        internal static DlsReading translateDlsReading(DynamoCore.Instrument.Data.Readings.DlsReading dls)
        {
            double time, temp;
            double dlsIntensity;
            double n2Pressure;
            double slsIntensity, fwdMon, backMon;
            {
                var reading = dls;
                time = reading.time;
                temp = reading.temperature;
                dlsIntensity = reading.dlsIntensity;
                // Unit conversion happens only here; the other numeric fields pass through with
                // their instrument units.
                n2Pressure = reading.n2Pressure / psiInBar;
                var slsOption = reading.sls;
                SlsReading sls;
                // An F# option of None is represented as null in compiled code, so this null test
                // is the None case.
                if (slsOption == null)
                {
                    sls = null;
                }
                else
                {
                    var some = slsOption;
                    sls = some.Value;
                }
                double intensityValue;
                if (sls == null)
                {
                    intensityValue = 0.0;
                }
                else
                {
                    var value = (sls);
                    intensityValue = value.slsIntensity;
                }
                // With an SLS reading carrying slsIntensity 120.5, this becomes 120.5; without one
                // it is 0.0.
                slsIntensity = intensityValue;
                var slsOptionFwd = reading.sls;
                SlsReading slsFwd;
                if (slsOptionFwd == null)
                {
                    slsFwd = null;
                }
                else
                {
                    var some = slsOptionFwd;
                    slsFwd = some.Value;
                }
                double fwdValue;
                if (slsFwd == null)
                {
                    fwdValue = 0.0;
                }
                else
                {
                    var value = (slsFwd);
                    fwdValue = value.forwardMonitor;
                }
                fwdMon = fwdValue;
                var slsOptionBack = reading.sls;
                SlsReading slsBack;
                if (slsOptionBack == null)
                {
                    slsBack = null;
                }
                else
                {
                    var some = slsOptionBack;
                    slsBack = some.Value;
                }
                double backValue;
                if (slsBack == null)
                {
                    backValue = 0.0;
                }
                else
                {
                    var value = (slsBack);
                    // The back monitor slot is filled from the SLS laserMonitor value, not from a
                    // field with a matching name.
                    backValue = value.laserMonitor;
                }
                backMon = backValue;
            }
            // Argument order matters to the DlsReading constructor: time, temperature, DLS
            // intensity, pressure, SLS intensity, forward monitor, back monitor.
            return new DlsReading(time, temp, dlsIntensity, n2Pressure, slsIntensity, fwdMon, backMon);
        }

        /// <summary>
        /// Entry point of the collection: it obtains the running actor's own reference via getActor
        /// and binds it into StartCollection, which continues the workflow with ctx and parameters.
        /// The result is an event-sourced action that yields the acquisitions when the whole chain
        /// finishes.
        /// </summary>
        internal static ActionBase<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>> collectDls<wfResult>(WorkflowTypes.Context<wfResult> ctx, DlsCollectionParameters parameters)
        {
            return CommonActions.bindBase<IActorRef<object>, FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>>(new StartCollection<wfResult>(ctx, parameters), CommonActions.getActor<object, EventSourcedExtra<NoSnapshotExtra>>());
        }

        /// <summary>
        /// Continuation that only logs an auto-attenuation stop timeout at error level. It has no
        /// state, so one shared Instance is enough.
        /// </summary>
        [Serializable]
        internal sealed class LogAttenuationTimeout : FSharpFunc<Unit, Unit>
        {
            public override Unit Invoke(Unit _arg15)
            {
                Private.log.Error("Timeout waiting for auto attenuation to stop running");
                // Null is the compiled representation of the F# unit value, so this is the normal
                // return, not a missing result.
                return null;
            }

            public LogAttenuationTimeout()
            {
            }

            internal static readonly LogAttenuationTimeout Instance = new LogAttenuationTimeout();
        }

        /// <summary>
        /// Final step of the chain; it receives the finished private state and turns its
        /// accumulated acquisitions into the workflow result.
        /// </summary>
        [Serializable]
        internal sealed class ReturnAcquisitions : FSharpFunc<Private.State, ActionBase<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public override ActionBase<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>> Invoke(Private.State finalState)
            {
                Private.log.Info(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, FSharpList<DlsAcquisition>>("Done with DLS data collection: %P()", new object[] { finalState.bas }, null)));
                // The acquisition list in state field bas is reversed before returning, so callers
                // get it in the opposite order from how the list is stored; an empty list stays
                // empty.
                return actor.Return<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>>(ListModule.Reverse<DlsAcquisition>(finalState.bas));
            }

            public ReturnAcquisitions()
            {
            }

            internal static readonly ReturnAcquisitions Instance = new ReturnAcquisitions();
        }

        /// <summary>
        /// Closure run after auto-attenuation has been checked; it captures everything collectAcqs
        /// needs besides the state passed in.
        /// </summary>
        [Serializable]
        internal sealed class CollectAcquisitions<wfResult> : FSharpFunc<Private.State, ActionBase<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>>>
        {
            /// <summary>
            /// Workflow context shared by every step of the chain; the same instance is passed down
            /// from GetInitialState onward.
            /// </summary>
            public WorkflowTypes.Context<wfResult> ctx;

            public DlsCollectionParameters parameters;

            public ICorrelatorActions correlator;

            public IAttenuationActions attenuator;

            public ILaserActions laser;

            public CollectAcquisitions(WorkflowTypes.Context<wfResult> ctx, DlsCollectionParameters parameters, ICorrelatorActions correlator, IAttenuationActions attenuator, ILaserActions laser)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.correlator = correlator;
                this.attenuator = attenuator;
                this.laser = laser;
            }

            /// <summary>
            /// Binds the acquisition loop to ReturnAcquisitions, so that the state collectAcqs ends
            /// with is what the result is taken from.
            /// </summary>
            public override ActionBase<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>> Invoke(Private.State state)
            {
                Private.log.Debug("Checked auto-attenuation, collecting acquisitions");
                return CommonActions.bindBase<Private.State, FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>>(ReturnAcquisitions.Instance, Private.collectAcqs<wfResult>(ctx, parameters, correlator, attenuator, laser, state));
            }
        }

        /// <summary>
        /// Closure that receives the instrument state result and runs the auto-attenuation check
        /// before collecting. It carries the auto-leveling outcome so that outcome can be stored in
        /// the state.
        /// </summary>
        [Serializable]
        internal sealed class CheckAttenuation<wfResult> : FSharpFunc<Private.GetInstStateResult, ActionBase<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<wfResult> ctx;

            public DlsCollectionParameters parameters;

            public ICorrelatorActions correlator;

            public IAttenuationActions attenuator;

            public ILaserActions laser;

            /// <summary>
            /// None when auto-leveling was skipped, Some when it ran and succeeded; it is never
            /// reached after an auto-leveling error.
            /// </summary>
            public FSharpOption<Private.AutoLevelingFinalState> autoLevelingFinalState;

            public CheckAttenuation(WorkflowTypes.Context<wfResult> ctx, DlsCollectionParameters parameters, ICorrelatorActions correlator, IAttenuationActions attenuator, ILaserActions laser, FSharpOption<Private.AutoLevelingFinalState> autoLevelingFinalState)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.correlator = correlator;
                this.attenuator = attenuator;
                this.laser = laser;
                this.autoLevelingFinalState = autoLevelingFinalState;
            }

            public override ActionBase<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>> Invoke(Private.GetInstStateResult instRes)
            {
                CollectAcquisitions<wfResult> wfImpl = new CollectAcquisitions<wfResult>(ctx, parameters, correlator, attenuator, laser);
                Private.State state = instRes.state;
                // Rebuilds the state with its first six fields copied and the seventh replaced by
                // the auto-leveling outcome, because getInstState was started from a default state
                // that does not know it.
                Private.State stateWithLeveling = new Private.State(state.bao, state.bap, state.baq, state.bar, state.bas, state.bat, autoLevelingFinalState);
                // The literal true and the instrument state update from getInstState are passed
                // along with the captured interfaces into the wj bundle consumed by
                // checkAutoAttenuation. Its resulting state is then fed to CollectAcquisitions.
                return CommonActions.bindBase<Private.State, FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>>(wfImpl, Private.checkAutoAttenuation<wfResult>(new wj<IAttenuationActions, ICorrelatorActions, WorkflowTypes.Context<wfResult>, bool, ILaserActions, DlsCollectionParameters, Private.State, StateUpdate>(attenuator, correlator, ctx, true, laser, parameters, stateWithLeveling, instRes.update)));
            }
        }

        /// <summary>
        /// Closure that decides, from the auto-leveling result, whether collection proceeds; it
        /// also captures the actor context to read the actor's clock.
        /// </summary>
        [Serializable]
        internal sealed class AfterAutoLeveling<wfResult> : FSharpFunc<FSharpResult<Tuple<FSharpOption<Private.AutoLevelingFinalState>, StateUpdate>, string>, ActionBase<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<wfResult> ctx;

            public DlsCollectionParameters parameters;

            public ICorrelatorActions correlator;

            public IAttenuationActions attenuator;

            public ILaserActions laser;

            public IActorContext actorCtx;

            public AfterAutoLeveling(WorkflowTypes.Context<wfResult> ctx, DlsCollectionParameters parameters, ICorrelatorActions correlator, IAttenuationActions attenuator, ILaserActions laser, IActorContext actorCtx)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.correlator = correlator;
                this.attenuator = attenuator;
                this.laser = laser;
                this.actorCtx = actorCtx;
            }

            public override ActionBase<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>> Invoke(FSharpResult<Tuple<FSharpOption<Private.AutoLevelingFinalState>, StateUpdate>, string> autoLevelingRes)
            {
                // Tag 1 is the Error case of FSharpResult; the error text is dropped and the
                // workflow returns an empty acquisition list instead of failing.
                if (autoLevelingRes.Tag == 1)
                {
                    return actor.Return<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>>(FSharpList<DlsAcquisition>.Empty);
                }

                // In the Ok case the tuple holds the auto-leveling outcome first and the latest
                // state update second; the update may differ from the initial one if leveling ran.
                StateUpdate initialStateUpdate = autoLevelingRes.ResultValue.Item2;
                FSharpOption<Private.AutoLevelingFinalState> autoLevelingFinalState = autoLevelingRes.ResultValue.Item1;
                // The third argument is true exactly when auto-leveling parameters are present,
                // even if useAutoLeveling is false. The default state is stamped with the current
                // actor time from actorCtx.
                return CommonActions.bindBase<Private.GetInstStateResult, FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>>(new CheckAttenuation<wfResult>(ctx, parameters, correlator, attenuator, laser, autoLevelingFinalState), Private.getInstState<wfResult>(ctx, initialStateUpdate, parameters.bju != null, Private.defaultState(Utilities.getActorTime(actorCtx))));
            }
        }

        /// <summary>
        /// Adapts the auto-leveling result to the shape used when leveling is skipped, by wrapping
        /// the final state in Some. Stateless, so a single Instance is shared.
        /// </summary>
        [Serializable]
        internal sealed class WrapAutoLevelingResult : FSharpFunc<FSharpResult<Tuple<Private.AutoLevelingFinalState, StateUpdate>, string>, ActionBase<FSharpResult<Tuple<FSharpOption<Private.AutoLevelingFinalState>, StateUpdate>, string>, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public override ActionBase<FSharpResult<Tuple<FSharpOption<Private.AutoLevelingFinalState>, StateUpdate>, string>, EventSourcedExtra<NoSnapshotExtra>> Invoke(FSharpResult<Tuple<Private.AutoLevelingFinalState, StateUpdate>, string> res)
            {
                ActorBuilder builder = actor;
                // Error passes through with the same message. Ok (finalState, update) becomes Ok
                // (Some finalState, update), with the update kept as is.
                return builder.Return<FSharpResult<Tuple<FSharpOption<Private.AutoLevelingFinalState>, StateUpdate>, string>, EventSourcedExtra<NoSnapshotExtra>>(res.Tag == 1 ? FSharpResult<Tuple<FSharpOption<Private.AutoLevelingFinalState>, StateUpdate>, string>.NewError(res.ErrorValue) : FSharpResult<Tuple<FSharpOption<Private.AutoLevelingFinalState>, StateUpdate>, string>.NewOk(new Tuple<FSharpOption<Private.AutoLevelingFinalState>, StateUpdate>(FSharpOption<Private.AutoLevelingFinalState>.Some(res.ResultValue.Item1), res.ResultValue.Item2)));
            }

            public WrapAutoLevelingResult()
            {
            }

            internal static readonly WrapAutoLevelingResult Instance = new WrapAutoLevelingResult();
        }

        /// <summary>
        /// Closure that receives the initial state update and either performs plate auto-leveling
        /// or skips it. Both paths produce the same result type, so AfterAutoLeveling handles them
        /// alike.
        /// </summary>
        [Serializable]
        internal sealed class StartAutoLeveling<wfResult> : FSharpFunc<StateUpdate, ActionBase<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<wfResult> ctx;

            public DlsCollectionParameters parameters;

            public ICorrelatorActions correlator;

            public IAttenuationActions attenuator;

            public ILaserActions laser;

            public IActorContext actorCtx;

            public StartAutoLeveling(WorkflowTypes.Context<wfResult> ctx, DlsCollectionParameters parameters, ICorrelatorActions correlator, IAttenuationActions attenuator, ILaserActions laser, IActorContext actorCtx)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.correlator = correlator;
                this.attenuator = attenuator;
                this.laser = laser;
                this.actorCtx = actorCtx;
            }

            public override ActionBase<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>> Invoke(StateUpdate initialStateUpdate)
            {
                bool autoLevelingEnabled = true;
                Private.log.Debug("Got init instrument state");
                AfterAutoLeveling<wfResult> wfImpl = new AfterAutoLeveling<wfResult>(ctx, parameters, correlator, attenuator, laser, actorCtx);
                DlsCollectionParameters parameter = parameters;
                FSharpOption<ags<bool>> autoLevelingParams = parameter.bju;
                // Leveling runs only when the optional parameters are present and their
                // useAutoLeveling flag equals true; a missing parameter block means no leveling.
                bool useAutoLeveling = autoLevelingParams != null ? (autoLevelingParams.Value.useAutoLeveling == autoLevelingEnabled) : false;
                ActionBase<FSharpResult<Tuple<FSharpOption<Private.AutoLevelingFinalState>, StateUpdate>, string>, EventSourcedExtra<NoSnapshotExtra>> autoLevelingAction;
                if (useAutoLeveling)
                {
                    // Only the laser, attenuator and initial update are given to auto-leveling;
                    // the correlator is not involved in this step.
                    ActionBase<FSharpResult<Tuple<Private.AutoLevelingFinalState, StateUpdate>, string>, EventSourcedExtra<NoSnapshotExtra>> actionResult = PlateAutoLeveling.performAutoLeveling<wfResult>(ctx, laser, attenuator, initialStateUpdate);
                    autoLevelingAction = CommonActions.bindBase<FSharpResult<Tuple<Private.AutoLevelingFinalState, StateUpdate>, string>, FSharpResult<Tuple<FSharpOption<Private.AutoLevelingFinalState>, StateUpdate>, string>, EventSourcedExtra<NoSnapshotExtra>>(WrapAutoLevelingResult.Instance, actionResult);
                }
                else
                {
                    // Skipping leveling is reported as success with no final state and the
                    // unchanged initial update, so AfterAutoLeveling never sees an error on this
                    // path.
                    FSharpOption<Private.AutoLevelingFinalState> _autoLevelingFinalState = null;
                    autoLevelingAction = actor.Return<FSharpResult<Tuple<FSharpOption<Private.AutoLevelingFinalState>, StateUpdate>, string>, EventSourcedExtra<NoSnapshotExtra>>(FSharpResult<Tuple<FSharpOption<Private.AutoLevelingFinalState>, StateUpdate>, string>.NewOk(new Tuple<FSharpOption<Private.AutoLevelingFinalState>, StateUpdate>(_autoLevelingFinalState, initialStateUpdate)));
                }
                // Whatever path was taken, AfterAutoLeveling receives the result next.
                return CommonActions.bindBase<FSharpResult<Tuple<FSharpOption<Private.AutoLevelingFinalState>, StateUpdate>, string>, FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>>(wfImpl, autoLevelingAction);
            }
        }

        /// <summary>
        /// First closure of the chain after startup; it ignores its unit argument and asks for a
        /// state update that includes correlator state.
        /// </summary>
        [Serializable]
        internal sealed class GetInitialState<wfResult> : FSharpFunc<Unit, ActionBase<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public WorkflowTypes.Context<wfResult> ctx;

            public DlsCollectionParameters parameters;

            public ICorrelatorActions correlator;

            public IAttenuationActions attenuator;

            public ILaserActions laser;

            public IActorContext actorCtx;

            public GetInitialState(WorkflowTypes.Context<wfResult> ctx, DlsCollectionParameters parameters, ICorrelatorActions correlator, IAttenuationActions attenuator, ILaserActions laser, IActorContext actorCtx)
            {
                this.ctx = ctx;
                this.parameters = parameters;
                this.correlator = correlator;
                this.attenuator = attenuator;
                this.laser = laser;
                this.actorCtx = actorCtx;
            }

            public override ActionBase<FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit _arg12)
            {
                // The correlator-related part of the parameters (bjr) goes to
                // getStateUpdateWithCorrelatorState. The update that call yields becomes the
                // initial update for StartAutoLeveling.
                return CommonActions.bindBase<StateUpdate, FSharpList<DlsAcquisition>, EventSourcedExtra<NoSnapshotExtra>>(new StartAutoLeveling<wfResult>(ctx, parameters, correlator, attenuator, laser, actorCtx), Private.getStateUpdateWithCorrelatorState<wfResult>(ctx, parameters.bjr));
            }
        }

        [Serializable]
        internal sealed partial class tw : FSharpFunc<double, FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>>
        {
            public tw()
            {
            }
        }
    }
}
