using System;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Instrument;
using WAkka.Common;
using static Akkling.ActorRefs;
using static WAkka.EventSourced;

namespace TORRETO.DynamoCore.Collection
{
    internal static partial class WorkflowActions
    {
        /// <summary>
        /// Written new from its callers (the workflows' start functions wrap each
        /// Context in it): the workflow actions of a program, each the module function of the
        /// step run on the workflow's Context.
        /// </summary>
        internal sealed class WorkflowActionsImpl<wfResult> : IWorkflowActions
        {
            /// <summary>
            /// Every action below is built against this one Context. The class keeps no state of
            /// its own, so each Context gets its own instance.
            /// </summary>
            private readonly WorkflowTypes.Context<wfResult> ctx;

            /// <summary>
            /// The Context is stored as given with no null check, so a null Context fails only when
            /// an action reaches for its fields.
            /// </summary>
            internal WorkflowActionsImpl(WorkflowTypes.Context<wfResult> ctx)
            {
                this.ctx = ctx;
            }

            /// <summary>
            /// These are the defaults for the settings-list overloads of SetState and
            /// SetStateWithError: DefaultError on error and DefaultRetry in both retry slots. A
            /// caller that needs another error or retry policy uses the overload that takes
            /// parameters.
            /// </summary>
            private static SetInstrumentState.SetInstrumentStateParameters defaultParameters(FSharpList<InstrumentSettings.Settings> settings) =>
                new SetInstrumentState.SetInstrumentStateParameters(settings, SetInstrumentState.OnErrorType.DefaultError, SetInstrumentState.RetryStrategy.DefaultRetry, SetInstrumentState.RetryStrategy.DefaultRetry);

            /// <summary>
            /// The stop action is bound to the result of SendError, so the error is reported before
            /// the workflow stops. TResult is left free because nothing runs after the stop.
            /// </summary>
            public CommonActions.ActionBase<TResult, EventSourcedExtra<NoSnapshotExtra>> TerminateWorkflow<TResult>(WorkflowTypes.WorkflowErrorType error) =>
                CommonActions.bindBase(StopActionFunc<TResult>.Instance, ctx.SendError<EventSourcedExtra<NoSnapshotExtra>>(error));

            public CommonActions.ActionBase<CalculationTypes.CalculationId, EventSourcedExtra<NoSnapshotExtra>> StartCalculationCalConst(double concentration, CalibrationTypes.CalibrationCollectionData collectionData) =>
                Calculations.CuvetteCalibration.startCalculationCalConst<NoSnapshotExtra>(ctx.calcActor, concentration, collectionData);

            public CommonActions.ActionBase<CalculationTypes.CalculationId, EventSourcedExtra<NoSnapshotExtra>> StartCalculationSolventOffset(CalibrationTypes.CalibrationCollectionData collectionData) =>
                Calculations.CuvetteCalibration.startCalculationSolventOffset<NoSnapshotExtra>(ctx.calcActor, collectionData);

            public CommonActions.ActionBase<CalculationTypes.CalculationResult<CalculationTypes.Cuvette.CalibrationResult>, EventSourcedExtra<NoSnapshotExtra>> GetResultCuvette(CalculationTypes.CalculationId calculationId) =>
                Calculations.CuvetteCalibration.getResults(ctx, calculationId);

            public CommonActions.ActionBase<CalculationTypes.CalculationId, EventSourcedExtra<NoSnapshotExtra>> StartCalculationMeasurement(CalculationTypes.Measurement.MeasurementInfo measurementInfo) =>
                Calculations.Measurement.startCalculation<NoSnapshotExtra>(ctx.calcActor, measurementInfo);

            public CommonActions.ActionBase<CalculationTypes.CalculationResult<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>>, EventSourcedExtra<NoSnapshotExtra>> GetResultMeasurement(CalculationTypes.CalculationId calculationId) =>
                Calculations.Measurement.getResults(ctx, calculationId);

            /// <summary>
            /// Here a failure is not returned to the caller: the result is Unit. Use
            /// SetStateWithError to get the failure back as a value.
            /// </summary>
            public CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> SetState(FSharpList<InstrumentSettings.Settings> settings) =>
                SetInstrumentState.setStateWithAbort(ctx, defaultParameters(settings));

            public CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> SetState(SetInstrumentState.SetInstrumentStateParameters parameters) =>
                SetInstrumentState.setStateWithAbort(ctx, parameters);

            /// <summary>
            /// The failure comes back as a WorkflowErrorType inside the result, and the caller
            /// decides whether to terminate.
            /// </summary>
            public CommonActions.ActionBase<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, EventSourcedExtra<NoSnapshotExtra>> SetStateWithError(FSharpList<InstrumentSettings.Settings> settings) =>
                SetInstrumentState.setStateWithError(ctx, defaultParameters(settings));

            public CommonActions.ActionBase<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, EventSourcedExtra<NoSnapshotExtra>> SetStateWithError(SetInstrumentState.SetInstrumentStateParameters parameters) =>
                SetInstrumentState.setStateWithError(ctx, parameters);

            /// <summary>
            /// The callback is a curried F# function of two doubles, passed on to waitForTempLock
            /// unchanged.
            /// </summary>
            public CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> WaitForTempLock(FSharpFunc<double, FSharpFunc<double, Unit>> callback) =>
                Collection.WaitForTempLock.waitForTempLock(ctx, callback);

            public CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult, EventSourcedExtra<NoSnapshotExtra>> RunLeakCheck(LeakCheckTypes.LeakCheckParameters parameters, LeakCheckTypes.LeakCheckIntrumentParameters instrumentParameters, IActorRef<LeakCheckTypes.LeakCheckMsg> aggregator) =>
                Collection.RunLeakCheck.runLeakCheck(ctx, parameters, instrumentParameters, aggregator);

            public CommonActions.ActionBase<ConductivityTypes.ConductivityResult, EventSourcedExtra<NoSnapshotExtra>> RunConductivity(CollectElsData.RunConductivity.RunConductivityParameters parameters) =>
                CollectElsData.RunConductivity.start(ctx, parameters);

            public CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Delay(TimeSpan interval, FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progress) =>
                Collection.Delay.delay(ctx, interval, progress);

            public CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> WaitForState(FSharpList<InstrumentSettings.StateElement> elements) =>
                StateMonitoring.waitForState(ctx, elements);

            /// <summary>
            /// Unlike the overload above, this one returns a Result whose error side is Unit, so it
            /// carries no detail beyond the fact that it failed.
            /// </summary>
            public CommonActions.ActionBase<FSharpResult<Unit, Unit>, EventSourcedExtra<NoSnapshotExtra>> WaitForState(FSharpList<InstrumentSettings.StateElement> elements, TimeSpan timeout) =>
                StateMonitoring.waitForStateWithTimeout(ctx, elements, timeout);

            public CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> StartMonitoringState(WorkflowTypes.WorkflowErrorType error, FSharpList<InstrumentSettings.StateElement> elements) =>
                StateMonitoring.startMonitoring(ctx, error, elements);

            /// <summary>
            /// This overload creates a separate monitoring actor from the given factory and returns
            /// it. Stop it with the StopMonitoringState(monitor) overload, not by element list.
            /// </summary>
            public CommonActions.ActionBase<StateMonitoring.StateMonitoringActor, EventSourcedExtra<NoSnapshotExtra>> StartMonitoringState(FSharpList<InstrumentSettings.StateElement> elements, IActorRefFactory factory) =>
                StateMonitoring.startStateMonitoringActor<wfResult, NoSnapshotExtra>(ctx, factory, elements);

            public CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> StopMonitoringState(FSharpList<InstrumentSettings.StateElement> elements) =>
                StateMonitoring.stopMonitoring(ctx, elements);

            /// <summary>
            /// This action is built only from the monitor handle and never touches ctx. The null
            /// passed to Invoke is the F# Unit value.
            /// </summary>
            public CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> StopMonitoringState(StateMonitoring.StateMonitoringActor monitor) =>
                new StateMonitoring.StopStateMonitoringActor<NoSnapshotExtra>(monitor).Invoke(null);

            public CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> StopMonitoringStateAll() =>
                StateMonitoring.stopMonitoringAll(ctx);

            public CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> StartNotificationState(FSharpList<InstrumentSettings.StateElement> elements, IActorRef<StateMonitor.StateBadMsg> listener) =>
                StateMonitoring.startNotification(ctx, elements, listener);

            public CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> StopNotificationState(FSharpList<InstrumentSettings.StateElement> elements, IActorRef<StateMonitor.StateBadMsg> listener) =>
                StateMonitoring.stopNotification(ctx, elements, listener);

            public CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> StopNotificationStateAll(IActorRef<StateMonitor.StateBadMsg> listener) =>
                StateMonitoring.stopNotificationAll(ctx, listener);

            public CommonActions.ActionBase<TORRETO.DynamoCore.Instrument.State.State.IState, EventSourcedExtra<NoSnapshotExtra>> GetMonitoredState() =>
                StateMonitoring.getState(ctx);

            public CommonActions.ActionBase<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>> CollectCuvetteData(CuvetteCalibrationTypes.CalibrationParameters parameters, IActorRef<CuvetteCalibrationTypes.CalibrationMsg> aggregator) =>
                Collection.CollectCuvetteData.collectData(ctx, parameters, aggregator);

            public CommonActions.ActionBase<MeasurementTypes.MeasurementData, EventSourcedExtra<NoSnapshotExtra>> CollectMeasurement(string name, CollectMeasurement.MeasurementParameters parameters) =>
                Collection.CollectMeasurement.collectMeasurement(ctx, name, parameters);

            /// <summary>
            /// This goes through the daemons in ctx.actions rather than through ctx. The returned
            /// reference is typed object.
            /// </summary>
            public CommonActions.ActionBase<IActorRef<object>, EventSourcedExtra<NoSnapshotExtra>> PauseDataStreamTimeoutMonitoring(IActorRefFactory factory) =>
                InstrumentDaemonControls.pauseDataStreamTimeoutMonitoring<object, NoSnapshotExtra>(ctx.actions.daemons, factory);

            public CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> MoveToWell(PlateTypes.WellCount wellCount, PlateTypes.Position position) =>
                Collection.MoveToWell.moveToWell(ctx, wellCount, position);

            public CommonActions.ActionBase<FSharpResult<byte[], PlateMeasurementTypes.AcquireImageError>, EventSourcedExtra<NoSnapshotExtra>> AcquireImage(PlateTypes.WellCount wellCount, PlateTypes.Position position) =>
                Collection.AcquireImage.acquireImage(ctx, wellCount, position);

            /// <summary>
            /// The type arguments are spelled out to match this Context's wfResult and the
            /// NoSnapshotExtra used by every other action.
            /// </summary>
            public CommonActions.ActionBase<bool, EventSourcedExtra<NoSnapshotExtra>> GetTemperatureLockState() =>
                TORRETO.DynamoCore.Collection.GetTemperatureLockState.getTemperatureLockState<wfResult, NoSnapshotExtra>(ctx);
        }
    }
}
