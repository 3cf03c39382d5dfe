/*
 * Turns the data gathered by a plate quick measurement into a Measurement record through a chain
 * of event-sourced actor actions. Each bindBase runs its second argument first and passes that
 * result to the function given as its first. The collected parameters, DLS acquisitions and
 * collection info go to the workflow actions to start a calculation, and the returned id is then
 * used to fetch its result. Whatever the calculation yields, the chain ends with a Measurement
 * carrying the measurement start time, the acquisitions and the collection info. Only a
 * successful, Ok result supplies computed values; every other case gets an error placeholder.
 */
using System;
using Akka.Actor;
using Microsoft.FSharp.Core;
using NLog;
using static WAkka.Common.CommonActions;
using static WAkka.EventSourced;
using static TORRETO.DynamoCore.Common.Measurements;
using static TORRETO.DynamoCore.Common.Plates;
using CalculationId = TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationId;
using MeasurementCalculationResult = TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationResult<Microsoft.FSharp.Core.FSharpResult<TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement.MeasurementResults, TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError>>;
using MeasurementCalculationOutcome = Microsoft.FSharp.Core.FSharpResult<TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement.MeasurementResults, TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError>;
using Extra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;

namespace TORRETO.DynamoCore.Collection;

public static partial class PlateQuickMeasurementCalculations
{
    /// <summary>
    /// Shared logger for the calculation steps below, each of which logs the calculation id at Info
    /// level.
    /// </summary>
    public static Logger log { get; } = LogManager.GetLogger("TORRETO.DynamoCore.Collection.PlateQuickMeasurementCalculations");

    /// <summary>
    /// Returns the whole chain as one action rather than running it. Nothing happens until the
    /// workflow executes it, and the steps then run in order: get actor, unpack collection data,
    /// start calculation, fetch result, build Measurement.
    /// </summary>
    internal static ActionBase<Measurement, Extra> performCalculations(IActorRefFactory _parent, WorkflowActions.IWorkflowActions wfActions, WorkflowTypes.CollectionData collectionData) => bindBase(FuncConvert.FromFunc<Akkling.ActorRefs.IActorRef<object>, ActionBase<Measurement, Extra>>(_ => {
        // Only PlateQuickMeasurementCollectionResult carries what the calculation needs. Any other
        // collection data type ends the workflow with UnexpectedCollectionDataType, so no later
        // step runs for it.
        ActionBase<Tuple<PlateQuickMeasurementTypes.PlateQuickMeasurementParameters, MeasurementTypes.MeasurementData, CollectionInfo>, Extra> collected =
            collectionData is WorkflowTypes.CollectionData.PlateQuickMeasurementCollectionResult { item: var result }
                ? actor.Return<Tuple<PlateQuickMeasurementTypes.PlateQuickMeasurementParameters, MeasurementTypes.MeasurementData, CollectionInfo>, Extra>(new Tuple<PlateQuickMeasurementTypes.PlateQuickMeasurementParameters, MeasurementTypes.MeasurementData, CollectionInfo>(result.parameters, result.data, result.collectionInfo))
                : wfActions.TerminateWorkflow<Tuple<PlateQuickMeasurementTypes.PlateQuickMeasurementParameters, MeasurementTypes.MeasurementData, CollectionInfo>>(WorkflowTypes.WorkflowErrorType.UnexpectedCollectionDataType);
        // Unpacks the tuple into the parameters, the raw measurement data and the collection info,
        // which every later step closes over.
        return bindBase(FuncConvert.FromFunc<Tuple<PlateQuickMeasurementTypes.PlateQuickMeasurementParameters, MeasurementTypes.MeasurementData, CollectionInfo>, ActionBase<Measurement, Extra>>(collectionResult => {
            PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters = collectionResult.Item1;
            MeasurementTypes.MeasurementData measurement = collectionResult.Item2;
            CollectionInfo info = collectionResult.Item3;
            // Receives the id returned by StartCalculationMeasurement, which is bound at the end
            // of this call. The id is used both for logging and to ask for that calculation's
            // result.
            return bindBase(FuncConvert.FromFunc<CalculationId, ActionBase<Measurement, Extra>>(calcKey => {
                log.Info(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, CalculationId>("Getting calculation results for %P()", new object[] { calcKey }, null)));
                // The outer bind returns the Measurement built by the inner one unchanged.
                return bindBase(
                    FuncConvert.FromFunc<Measurement, ActionBase<Measurement, Extra>>(result => actor.Return<Measurement, Extra>(result)),
                    bindBase(FuncConvert.FromFunc<MeasurementCalculationResult, ActionBase<Measurement, Extra>>(resultMsg => {
                        // Null here means no usable result. The Failed, Cancelled and non-Ok
                        // branches all leave it null, so the single fallback below covers all
                        // three.
                        FSharpOption<Measurement> measure;
                        if (resultMsg is MeasurementCalculationResult.Failed { Item: var exn }) {
                            log.Info(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<CalculationId, Exception>>("Calculation failed for %P(): %P()", new object[] { calcKey, exn }, null)));
                            measure = null;
                        } else if (resultMsg.IsCancelled) {
                            log.Info(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, CalculationId>("Calculation cancelled for %P()", new object[] { calcKey }, null)));
                            measure = null;
                        } else {
                            // By this point the result is neither Failed nor Cancelled, so the
                            // cast treats Success as the only remaining case.
                            MeasurementCalculationOutcome result = ((MeasurementCalculationResult.Success)resultMsg).Item;
                            log.Info(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<CalculationId, MeasurementCalculationOutcome>>("Got result for %P(): %P()", new object[] { calcKey, result }, null)));
                            // An Ok outcome copies each computed field from the results. An Error
                            // outcome is logged above but yields null, so it ends up as the same
                            // placeholder as a failure. The ELS, pressurization and image fields
                            // stay empty in both cases.
                            measure = result.IsOk ? FSharpOption<Measurement>.Some(new Measurement(
                                timestamp: measurement.measurementStart,
                                cumulants: result.ResultValue.cumulants,
                                regularization: result.ResultValue.regularization,
                                molarMass: result.ResultValue.molarMass,
                                particleConcentration: result.ResultValue.particleConcentration,
                                dataQuality: result.ResultValue.dataQuality,
                                acqs: measurement.dlsAcqs,
                                turbidity: result.ResultValue.turbidity,
                                els: null,
                                elsAveragedResults: null,
                                pressurization: null,
                                plateCollectionInfo: FSharpOption<CollectionInfo>.Some(info),
                                imageId: null)) : null;
                        }
                        // Fallback for every unusable result: cumulants and regularization hold
                        // the error text, the optional values are NotCalculated, and data quality
                        // is Severity.Error with no violations. Timestamp, acquisitions and
                        // collection info still come from the collected data.
                        return actor.Return<Measurement, Extra>(measure != null ? measure.Value : new Measurement(
                            timestamp: measurement.measurementStart,
                            cumulants: FSharpResult<CumulantsResults, string>.NewError("Error calculating DLS results"),
                            regularization: FSharpResult<RegularizationResults, string>.NewError("Error calculating DLS results"),
                            molarMass: OptionalCalculation<double>.NotCalculated,
                            particleConcentration: OptionalCalculation<double>.NotCalculated,
                            dataQuality: new TORRETO.DynamoCore.Common.Measurements.DataQuality(TORRETO.DataQuality.Types.Severity.Error, Array.Empty<TORRETO.DataQuality.Types.ViolationInfo>()),
                            acqs: measurement.dlsAcqs,
                            turbidity: OptionalCalculation<double>.NotCalculated,
                            els: null,
                            elsAveragedResults: null,
                            pressurization: null,
                            plateCollectionInfo: FSharpOption<CollectionInfo>.Some(info),
                            imageId: null));
                    }), wfActions.GetResultMeasurement(calcKey)));
            }), wfActions.StartCalculationMeasurement(Common.calcPs(measurement.dlsAcqs, parameters, info)));
        }), collected);
    }), getActor<object, Extra>());
}
