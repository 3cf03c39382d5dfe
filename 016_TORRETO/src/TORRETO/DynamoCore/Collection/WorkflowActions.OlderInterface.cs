/*
 * Declares the workflow actions as an interface whose methods each return an ActionBase over
 * EventSourcedExtra, so each call yields a step for a WAkka event-sourced workflow. Beside it sits
 * a reusable function object that produces the common stop action. Calculations follow a
 * start-then-fetch order: each StartCalculation method yields a CalculationId that the matching
 * GetResult method takes back.
 */
using System;
using System.Diagnostics;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Calculation;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using CommonActions = WAkka.Common.CommonActions;
using EventSourcedExtra = WAkka.EventSourced.EventSourcedExtra;
using WorkflowErrorType = WorkflowTypes.WorkflowErrorType;

namespace TORRETO.DynamoCore.Collection
{
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static class WorkflowActions
    {
        /// <summary>
        /// Wraps the common stop action as a function from Unit, so it can be passed wherever such
        /// a continuation is expected without allocating a new closure each time.
        /// </summary>
        [Serializable]
        internal sealed class StopActionFunc<a> : FSharpFunc<Unit, ActionBase<a, EventSourcedExtra>>
        {
            [DebuggerNonUserCode]
            internal StopActionFunc() {
            }

            public override ActionBase<a, EventSourcedExtra> Invoke(Unit _arg1) {
                // The Unit argument is ignored; every call builds a fresh stop action for result
                // type a.
                return CommonActions.stop<a, EventSourcedExtra>();
            }

            /// <summary>
            /// Static readonly fields are per closed generic type, so
            /// StopActionFunc&lt;int&gt;.Instance and StopActionFunc&lt;string&gt;.Instance are two
            /// separate objects, each created once.
            /// </summary>
            internal static readonly StopActionFunc<a> Instance = new StopActionFunc<a>();
        }

        [CompilationMapping(SourceConstructFlags.ObjectType)]
        internal interface IWorkflowActions
        {
            /// <summary>
            /// Generic in its result so the terminating step can appear at any point of a workflow,
            /// whatever result type that position expects.
            /// </summary>
            ActionBase<result, EventSourcedExtra> TerminateWorkflow<result>(WorkflowErrorType error_type);

            ActionBase<CalculationTypes.CalculationId, EventSourcedExtra> StartCalculationCalConst(double shift, CuvetteCalibrationTypes.CuvetteData cuvette_data);

            ActionBase<CalculationTypes.CalculationId, EventSourcedExtra> StartCalculationSolventOffset(CuvetteCalibrationTypes.CuvetteData cuvette_data);

            /// <summary>
            /// Takes the CalculationId returned by StartCalculationCalConst or
            /// StartCalculationSolventOffset.
            /// </summary>
            ActionBase<CalculationTypes.CalculationResult<CalculationTypes.Cuvette.CalibrationResult>, EventSourcedExtra> GetResultCuvette(CalculationTypes.CalculationId calculation_id);

            ActionBase<CalculationTypes.CalculationId, EventSourcedExtra> StartCalculationMeasurement(CalculationTypes.Measurement.MeasurementInfo measurement_info);

            /// <summary>
            /// Takes the id from StartCalculationMeasurement; a failed measurement calculation
            /// arrives as the Error case holding a CalculationError rather than a separate failure
            /// path.
            /// </summary>
            ActionBase<CalculationTypes.CalculationResult<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>>, EventSourcedExtra> GetResultMeasurement(CalculationTypes.CalculationId calculation_id);

            ActionBase<Unit, EventSourcedExtra> SetState(FSharpList<InstrumentSettings.Settings> state);

            /// <summary>
            /// set_temperature is a curried callback taking two doubles and returning Unit.
            /// </summary>
            ActionBase<Unit, EventSourcedExtra> WaitForTempLock(FSharpFunc<double,FSharpFunc<double,Unit>> set_temperature);

            ActionBase<LeakCheckTypes.LeakCheckResult, EventSourcedExtra> RunLeakCheck(LeakCheckTypes.LeakCheckParameters leak_check_parameters, LeakCheckTypes.LeakCheckIntrumentParameters leak_check_instrument_parameters, IActorRef<LeakCheckTypes.LeakCheckMsg> parent);

            ActionBase<ConductivityTypes.ConductivityResult, EventSourcedExtra> RunConductivity(CollectElsData.RunConductivity.RunConductivityParameters conductivity_parameters);

            /// <summary>
            /// tick_event is a curried callback taking two TimeSpan values.
            /// </summary>
            ActionBase<Unit, EventSourcedExtra> Delay(TimeSpan timeSpan, FSharpFunc<TimeSpan,FSharpFunc<TimeSpan,Unit>> tick_event);

            ActionBase<Unit, EventSourcedExtra> WaitForState(FSharpList<InstrumentSettings.StateElement> state_q);

            ActionBase<Unit, EventSourcedExtra> StartMonitoringState(WorkflowErrorType error_type, FSharpList<InstrumentSettings.StateElement> state_q);

            ActionBase<Unit, EventSourcedExtra> StopMonitoringState(FSharpList<InstrumentSettings.StateElement> state);

            /// <summary>
            /// Unlike StopMonitoringState, takes no element list.
            /// </summary>
            ActionBase<Unit, EventSourcedExtra> StopMonitoringStateAll();

            /// <summary>
            /// The supplied actor is the one that receives StateBadMsg notifications for the listed
            /// state elements.
            /// </summary>
            ActionBase<Unit, EventSourcedExtra> StartNotificationState(FSharpList<InstrumentSettings.StateElement> state_q, IActorRef<StateMonitor.StateBadMsg> notificationCallback);

            ActionBase<Unit, EventSourcedExtra> StopNotificationState(FSharpList<InstrumentSettings.StateElement> state_q);

            ActionBase<Unit, EventSourcedExtra> StopNotificationStateAll();

            ActionBase<Instrument.State.State.IState, EventSourcedExtra> GetMonitoredState();

            ActionBase<CuvetteCalibrationTypes.CuvetteData, EventSourcedExtra> CollectCuvetteData(CuvetteCalibrationTypes.CalibrationParameters calibration_parameters, IActorRef<CuvetteCalibrationTypes.CalibrationMsg> send_to);

            ActionBase<MeasurementTypes.MeasurementData, EventSourcedExtra> CollectMeasurement(int labware_index, CollectMeasurement.MeasurementParameters measurement_parameters);

            /// <summary>
            /// Takes the factory it needs as a parameter and yields an untyped actor reference.
            /// </summary>
            ActionBase<IActorRef<object>, EventSourcedExtra> PauseDataStreamTimeoutMonitoring(IActorRefFactory actorfactory);
        }
    }
}
