/*
 * Runs a cuvette calibration as an event-sourced WAkka workflow and later computes its result. The
 * program action chains its steps through Bind. It starts door and cuvette-type monitoring, then
 * applies instrument settings built from the parameters and monitors them. It waits for
 * temperature lock while reporting progress to recv, monitors the lock, collects cuvette data and
 * sends it to collectionDataRecv as a calibration collection result.
 * Calculations.performCalculations takes that collection data back, starts a solvent-offset or
 * calibration-constant calculation, and returns the cuvette result fetched for the calculation id.
 */
using System;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using Extra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using CalculationId = TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationId;
using CuvetteResult = TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationResult<TORRETO.DynamoCore.Calculation.CalculationTypes.Cuvette.CalibrationResult>;

namespace TORRETO.DynamoCore.Collection
{
    /// Module for Cuvette Callibration
    public static partial class CuvetteCalibrationProgram
    {
        internal static Logger log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Adapts WAkka's bindBase to C# lambdas. The continuation is converted to an F# function
        /// and passed first, and it receives the value that action produces once that step
        /// completes.
        /// </summary>
        private static ActionBase<TResult, Extra> Bind<TValue, TResult>(ActionBase<TValue, Extra> action, Func<TValue, ActionBase<TResult, Extra>> next) =>
            bindBase(FuncConvert.FromFunc(next), action);

        /// Calibration program job
        internal static ActionBase<Unit, Extra> program(CuvetteCalibrationTypes.CalibrationParameters parameters,
                                                        IActorRef<CuvetteCalibrationTypes.CalibrationMsg> recv,
                                                        WorkflowActions.IWorkflowActions wfActions,
                                                        IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv) =>
            Bind(getActor<object, Extra>(), _parent =>
            {
                log.Info($"Starting cuvette workflow: {parameters.bmp}");

                // Door and cuvette-type monitoring begin before any settings are applied, so an
                // open door or a non-calibratable cuvette is reported with its own error type from
                // this point on.
                return Bind(wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.DoorOpen, ListModule.Singleton(InstrumentSettings.StateElement.NewDoorClosed(true))), doorMonitored =>
                    Bind(wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.NonCalibratableCuvette, ListModule.Singleton(InstrumentSettings.StateElement.NewNonDisposableCuvette(true))), cuvetteMonitored =>
                    {
                        log.Info("Started monitoring door and cuvette type");
                        // Built once and reused, both for SetState and for deriving the list of
                        // elements to monitor.
                        var settings = makeSettings(parameters);
                        return Bind(wfActions.SetState(settings), stateSet =>
                        {
                            log.Info("Set instrument state");
                            // Keeps only the settings that settingToElement maps to Some, so
                            // settings without a state element are not monitored, and the list can
                            // be empty.
                            var resultElements =
                                ListModule.Choose(FuncConvert.FromFunc<InstrumentSettings.Settings, FSharpOption<InstrumentSettings.StateElement>>(InstrumentSettings.settingToElement), settings);
                            // Started after SetState, so the watched elements are the values just
                            // applied.
                            return Bind(wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.StateChangeError, resultElements), otherMonitored =>
                            {
                                log.Info("Started monitoring other state");
                                // Temperature-lock monitoring is registered only after this wait
                                // completes.
                                return Bind(wfActions.WaitForTempLock(FuncConvert.FromFunc<double, double, Unit>((init, cur) =>
                                                                {
                                                                    // Progress is the share of the initial distance to
                                                                    // parameters.bmi already covered. For example, bmi
                                                                    // 37, init 25 and cur 31 give a numerator of 6 and a
                                                                    // denominator of 12.
                                                                    var numer = Math.Abs(parameters.bmi - cur);
                                                                    var denom = Math.Abs(parameters.bmi - init);
                                                                    // That example gives 100 - 50 = 50 percent. A zero
                                                                    // denominator means the start value already equals
                                                                    // bmi, and it is reported as 100 rather than divided
                                                                    // by zero.
                                                                    var percent = denom == 0.0 ? 100.0 : 100.0 - (numer / denom) * 100.0;
                                                                    // Moving away from bmi makes percent negative, so
                                                                    // cur 19 gives -50, which is clamped to 0. Percent
                                                                    // cannot exceed 100, so no upper clamp is needed.
                                                                    var progress = Math.Max(0.0, percent);
                                                                    // The sender is the current actor when this runs
                                                                    // inside one, otherwise NoSender.
                                                                    recv.Tell(CuvetteCalibrationTypes.CalibrationMsg.NewTempLockProgress(progress), ActorCell.GetCurrentSelfOrNoSender());
                                                                    // null is the C# representation of F# unit.
                                                                    return null;
                                                                })), tempLocked =>
                                    Bind(wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.StateChangeError, ListModule.Singleton(InstrumentSettings.StateElement.NewTemperatureLocked(true))), tempMonitored =>
                                    {
                                        log.Info("Got temp lock and started monitoring");
                                        // The collected data is wrapped together with the original
                                        // parameters, so performCalculations can recover both from
                                        // a single CollectionData value.
                                        return Bind(wfActions.CollectCuvetteData(parameters, recv), data =>
                                            Bind(send<WorkflowTypes.WorkflowData, Extra>(collectionDataRecv, WorkflowTypes.WorkflowData.NewCollectionData(WorkflowTypes.CollectionData.NewCalibrationCollectionResult(new CuvetteCalibrationTypes.CalibrationCollectionResult(parameters, data)))), sent =>
                                                WAkka.EventSourced.actor.Return<Unit, Extra>(null)));
                                    }));
                            });
                        });
                    }));
            });

        public static class Calculations
        {
            internal static ActionBase<CuvetteResult, Extra> performCalculations(IActorRefFactory _parent,
                                                                                 WorkflowActions.IWorkflowActions wfActions,
                                                                                 WorkflowTypes.CollectionData collectionData) =>
                Bind(getActor<object, Extra>(), actorRef =>
                {
                    // Yields the parameters and collection data of a calibration collection result
                    // as a tuple. Any other CollectionData case terminates the workflow with
                    // UnexpectedCollectionDataType instead.
                    ActionBase<Tuple<CuvetteCalibrationTypes.CalibrationParameters, CalibrationTypes.CalibrationCollectionData>, Extra> getStateArgsAndCollectionResult(WorkflowTypes.CollectionData data)
                    {
                        if (data is WorkflowTypes.CollectionData.CalibrationCollectionResult calibrationData)
                        {
                            var result = calibrationData.Item;
                            return WAkka.EventSourced.actor.Return<Tuple<CuvetteCalibrationTypes.CalibrationParameters, CalibrationTypes.CalibrationCollectionData>, Extra>(Tuple.Create(result.bmr, result.bms));
                        }
                        return wfActions.TerminateWorkflow<Tuple<CuvetteCalibrationTypes.CalibrationParameters, CalibrationTypes.CalibrationCollectionData>>(WorkflowTypes.WorkflowErrorType.UnexpectedCollectionDataType);
                    }

                    return Bind(getStateArgsAndCollectionResult(collectionData), args =>
                    {
                        var param = args.Item1;
                        var data = args.Item2;

                        // Fetches the cuvette result for the calculation id and returns it
                        // unchanged as this action's result.
                        ActionBase<CuvetteResult, Extra> storeResults(CalculationId calcId) =>
                            Bind(wfActions.GetResultCuvette(calcId), res => WAkka.EventSourced.actor.Return<CuvetteResult, Extra>(res));

                        // param.bmp selects the calculation. Solvent offset needs only the
                        // collected data, while the calibration-constant path also passes
                        // param.bmh.
                        var calculation = param.bmp.IsSolventOffset
                            ? wfActions.StartCalculationSolventOffset(data)
                            : wfActions.StartCalculationCalConst(param.bmh, data);
                        return Bind(calculation, calcId =>
                            storeResults(calcId));
                    });
                });
        }
    }
}
