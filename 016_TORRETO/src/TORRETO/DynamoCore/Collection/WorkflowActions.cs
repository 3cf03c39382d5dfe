/*
 * Defines the building blocks for collection workflows that run in an event-sourced context with
 * no snapshot data. StopActionFunc wraps the library's stop action as an F# function from unit.
 * One shared instance exists per type argument. IWorkflowActions lists the calculation,
 * instrument-state, monitoring, data-collection and plate steps a workflow can request. Several of
 * its members come in pairs, where one variant returns a result value instead of plain unit.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static WAkka.EventSourced;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Instrument;
using static Akkling.ActorRefs;

namespace TORRETO.DynamoCore.Collection
{
    internal static partial class WorkflowActions
    {
        /// <summary>
        /// An F# function object of type unit -&gt; action. The type parameter is the action's
        /// result type, so a stop can fill any position in a workflow whatever value that position
        /// expects.
        /// </summary>
        [Serializable]
        internal sealed class StopActionFunc<a> : FSharpFunc<Unit, CommonActions.ActionBase<a, EventSourcedExtra<NoSnapshotExtra>>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal StopActionFunc() {
            }

            /// <summary>
            /// The unit argument carries no data and is ignored. Each call asks CommonActions.stop
            /// for the action rather than caching it.
            /// </summary>
            public override CommonActions.ActionBase<a, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit _arg1) {
                return CommonActions.stop<a, EventSourcedExtra<NoSnapshotExtra>>();
            }

            /// <summary>
            /// The class is generic, so there is one instance per closed type argument, such as one
            /// for StopActionFunc&lt;int&gt; and another for StopActionFunc&lt;string&gt;.
            /// </summary>
            internal static readonly StopActionFunc<a> Instance = new StopActionFunc<a>();
        }

        /// <summary>
        /// The first type argument of every ActionBase here is the value the workflow receives when
        /// that action completes.
        /// </summary>
        internal interface IWorkflowActions
        {
            /// <summary>
            /// Generic in its result, so it can end a workflow at any step whatever that step would
            /// have produced.
            /// </summary>
            CommonActions.ActionBase<TResult, EventSourcedExtra<NoSnapshotExtra>> TerminateWorkflow<TResult>(
                WorkflowTypes.WorkflowErrorType error);

            /// <summary>
            /// The returned CalculationId has the type GetResultCuvette takes to fetch the
            /// calibration result.
            /// </summary>
            CommonActions.ActionBase<CalculationTypes.CalculationId, EventSourcedExtra<NoSnapshotExtra>> StartCalculationCalConst(
                double concentration, CalibrationTypes.CalibrationCollectionData collectionData);

            CommonActions.ActionBase<CalculationTypes.CalculationId, EventSourcedExtra<NoSnapshotExtra>> StartCalculationSolventOffset(
                CalibrationTypes.CalibrationCollectionData collectionData);

            CommonActions.ActionBase<CalculationTypes.CalculationResult<CalculationTypes.Cuvette.CalibrationResult>, EventSourcedExtra<NoSnapshotExtra>> GetResultCuvette(
                CalculationTypes.CalculationId calculationId);

            /// <summary>
            /// The returned id has the type GetResultMeasurement takes. That result nests a
            /// possible CalculationError inside an FSharpResult.
            /// </summary>
            CommonActions.ActionBase<CalculationTypes.CalculationId, EventSourcedExtra<NoSnapshotExtra>> StartCalculationMeasurement(
                CalculationTypes.Measurement.MeasurementInfo measurementInfo);

            CommonActions.ActionBase<CalculationTypes.CalculationResult<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>>, EventSourcedExtra<NoSnapshotExtra>> GetResultMeasurement(
                CalculationTypes.CalculationId calculationId);

            CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> SetState(
                FSharpList<InstrumentSettings.Settings> settings);

            CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> SetState(
                SetInstrumentState.SetInstrumentStateParameters parameters);

            /// <summary>
            /// Unlike SetState, this variant reports failure as an Error value carrying a
            /// WorkflowErrorType, so the caller chooses how to continue.
            /// </summary>
            CommonActions.ActionBase<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, EventSourcedExtra<NoSnapshotExtra>> SetStateWithError(
                FSharpList<InstrumentSettings.Settings> settings);

            CommonActions.ActionBase<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, EventSourcedExtra<NoSnapshotExtra>> SetStateWithError(
                SetInstrumentState.SetInstrumentStateParameters parameters);

            CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> WaitForTempLock(
                FSharpFunc<double, FSharpFunc<double, Unit>> callback);

            CommonActions.ActionBase<LeakCheckTypes.LeakCheckResult, EventSourcedExtra<NoSnapshotExtra>> RunLeakCheck(
                LeakCheckTypes.LeakCheckParameters parameters,
                LeakCheckTypes.LeakCheckIntrumentParameters instrumentParameters,
                IActorRef<LeakCheckTypes.LeakCheckMsg> aggregator);

            CommonActions.ActionBase<ConductivityTypes.ConductivityResult, EventSourcedExtra<NoSnapshotExtra>> RunConductivity(
                CollectElsData.RunConductivity.RunConductivityParameters parameters);

            CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Delay(
                TimeSpan interval, FSharpFunc<TimeSpan, FSharpFunc<TimeSpan, Unit>> progress);

            CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> WaitForState(
                FSharpList<InstrumentSettings.StateElement> elements);

            /// <summary>
            /// With a timeout, the outcome is a result with unit on both sides, letting the caller
            /// tell a reached state from an expired wait. The overload without a timeout yields
            /// plain unit.
            /// </summary>
            CommonActions.ActionBase<FSharpResult<Unit, Unit>, EventSourcedExtra<NoSnapshotExtra>> WaitForState(
                FSharpList<InstrumentSettings.StateElement> elements, TimeSpan timeout);

            /// <summary>
            /// This variant takes an error together with the elements and yields unit. The next
            /// overload takes an actor factory and yields a StateMonitoringActor, which is the type
            /// StopMonitoringState(monitor) accepts.
            /// </summary>
            CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> StartMonitoringState(
                WorkflowTypes.WorkflowErrorType error, FSharpList<InstrumentSettings.StateElement> elements);

            CommonActions.ActionBase<StateMonitoring.StateMonitoringActor, EventSourcedExtra<NoSnapshotExtra>> StartMonitoringState(
                FSharpList<InstrumentSettings.StateElement> elements, Akka.Actor.IActorRefFactory factory);

            CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> StopMonitoringState(
                FSharpList<InstrumentSettings.StateElement> elements);

            CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> StopMonitoringState(
                StateMonitoring.StateMonitoringActor monitor);

            CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> StopMonitoringStateAll();

            /// <summary>
            /// The listener passed here has the same type StopNotificationState and
            /// StopNotificationStateAll take to detach it.
            /// </summary>
            CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> StartNotificationState(
                FSharpList<InstrumentSettings.StateElement> elements, IActorRef<StateMonitor.StateBadMsg> listener);

            CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> StopNotificationState(
                FSharpList<InstrumentSettings.StateElement> elements, IActorRef<StateMonitor.StateBadMsg> listener);

            CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> StopNotificationStateAll(
                IActorRef<StateMonitor.StateBadMsg> listener);

            CommonActions.ActionBase<TORRETO.DynamoCore.Instrument.State.State.IState, EventSourcedExtra<NoSnapshotExtra>> GetMonitoredState();

            CommonActions.ActionBase<CalibrationTypes.CalibrationCollectionData, EventSourcedExtra<NoSnapshotExtra>> CollectCuvetteData(
                CuvetteCalibrationTypes.CalibrationParameters parameters,
                IActorRef<CuvetteCalibrationTypes.CalibrationMsg> aggregator);

            CommonActions.ActionBase<MeasurementTypes.MeasurementData, EventSourcedExtra<NoSnapshotExtra>> CollectMeasurement(
                string name, CollectMeasurement.MeasurementParameters parameters);

            /// <summary>
            /// Takes an actor factory and yields a reference typed to accept any message.
            /// </summary>
            CommonActions.ActionBase<IActorRef<object>, EventSourcedExtra<NoSnapshotExtra>> PauseDataStreamTimeoutMonitoring(
                Akka.Actor.IActorRefFactory factory);

            CommonActions.ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> MoveToWell(
                PlateTypes.WellCount wellCount, PlateTypes.Position position);

            /// <summary>
            /// On success the image arrives as a raw byte array; on failure the result carries an
            /// AcquireImageError.
            /// </summary>
            CommonActions.ActionBase<FSharpResult<byte[], PlateMeasurementTypes.AcquireImageError>, EventSourcedExtra<NoSnapshotExtra>> AcquireImage(
                PlateTypes.WellCount wellCount, PlateTypes.Position position);

            CommonActions.ActionBase<bool, EventSourcedExtra<NoSnapshotExtra>> GetTemperatureLockState();
        }
    }
}
