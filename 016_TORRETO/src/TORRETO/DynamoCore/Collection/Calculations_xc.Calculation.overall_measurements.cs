/*
 * Builds the event-sourced workflow action that turns one collected measurement into a stored
 * Measurements.Measurement. performCalculations, calculateCollection, startCalculation,
 * getCalculationResults and measurementFromResult run as a chain, and each step is joined to the
 * next with CommonActions.bindBase. Control passes from unpacking the collection data, to starting
 * a calculation through the workflow actions, to waiting for that calculation's result by its
 * CalculationId, to building the measurement. A failed, cancelled or erroneous calculation does
 * not stop the workflow. It yields a fallback measurement whose DLS results are errors and whose
 * data quality is Error. elsDataAndResults converts the collected ELS data and the calculated ELS
 * outcome into the stored form.
 */
using System;
using Akka.Actor;
using Microsoft.FSharp.Core;
using NLog;
using ActorRefs = Akkling.ActorRefs;
using CommonActions = WAkka.Common.CommonActions;
using EventSourced = WAkka.EventSourced;
using ES = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using CalculationTypes = TORRETO.DynamoCore.Calculation.CalculationTypes;
using CalcMeasurement = TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement;
using Measurements = TORRETO.DynamoCore.Common.Measurements;
using InstrumentConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants;
using State = TORRETO.DynamoCore.Instrument.State.State;
using DataQualityTypes = TORRETO.DataQuality.Types;
using MeasurementAction = WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Common.Measurements.Measurement, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>;
using MeasurementCalculationResult = TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationResult<Microsoft.FSharp.Core.FSharpResult<TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement.MeasurementResults, TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError>>;
using CollectedMeasurement = System.Tuple<TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementParameters, TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementData, int, Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.State.State.IElectrodeState>>;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class MeasurementCalculations
    {
        /// <summary>
        /// Exposes the class-wide logger that the calculation steps use to record calculation ids
        /// and outcomes.
        /// </summary>
        public static Logger log { get { return _logger; } }

        /// <summary>
        /// This applies the same two-case mapping as Common.toCalculationEFieldMode but targets the
        /// stored Measurements union, and any case other than ConstantVoltage is treated as
        /// ConstantCurrent.
        /// </summary>
        internal static FSharpOption<Measurements.ElsEFieldMode> toEFieldMode(MeasurementTypes.ElsCollectionEFieldMode fieldMode)
        {
            if (fieldMode is MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)
                return FSharpOption<Measurements.ElsEFieldMode>.Some(Measurements.ElsEFieldMode.NewConstantVoltage(((MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)fieldMode)._voltageAmplitude));

            var currentAmplitude = ((MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent)fieldMode)._currentAmplitude;

            return FSharpOption<Measurements.ElsEFieldMode>.Some(Measurements.ElsEFieldMode.NewConstantCurrent(currentAmplitude));
        }

        /// <summary>
        /// The unitVar argument is not read, and the result is always Some.
        /// </summary>
        internal static FSharpOption<Measurements.ElsDataAndResults> elsDataAndResults(MeasurementTypes.MeasurementParameters parameters, CalcMeasurement.MeasurementResults calcResults, State.IElectrodeState es, MeasurementTypes.ElsCollectionResults elsData, Unit unitVar)
        {
            var cycleTime = elsData.bka;
            FSharpOption<Measurements.ElsEFieldMode> eFieldMode = null;
            FSharpOption<MeasurementTypes.ElsCollectionEFieldMode> collectionEFieldMode = elsData.bjz;
            if (collectionEFieldMode != null)
            {
                eFieldMode = toEFieldMode(collectionEFieldMode.Value);
            }

            FSharpOption<Measurements.ElsData> postData = null;
            FSharpOption<MeasurementTypes.ElsCollectionData> collectedPostData = elsData.bkc;
            if (collectedPostData != null)
            {
                MeasurementTypes.ElsCollectionData v = collectedPostData.Value;
                postData = FSharpOption<Measurements.ElsData>.Some(new Measurements.ElsData(v.bjx, v.bjy));
            }

            FSharpOption<Measurements.ElsData> preData = null;
            FSharpOption<MeasurementTypes.ElsCollectionData> collectedPreData = elsData.bkb;
            if (collectedPreData != null)
            {
                MeasurementTypes.ElsCollectionData v = collectedPreData.Value;
                preData = FSharpOption<Measurements.ElsData>.Some(new Measurements.ElsData(v.bjx, v.bjy));
            }
            var electrodeInfo = new Measurements.ElectrodeInfo(es.Distance, es.Area, es.PhaseFactor);
            // The center frequency comes from the ELS constants in parameters.bji when they are
            // present. For example, if bji is None, centerFrequency stays null,
            // centerFrequency?.Value is null, and centerFreq becomes 8300.
            FSharpOption<double> centerFrequency = null;
            FSharpOption<InstrumentConstants.ElsConstants> elsConstants = parameters.bji;
            if (elsConstants != null)
            {
                var value = elsConstants.Value;
                centerFrequency = FSharpOption<double>.Some(value.centerFrequency);
            }

            var centerFreq = centerFrequency?.Value ?? 8300;
            var cancelProlongedExp = elsData.bkd;
            FSharpResult<Measurements.ElsResults, string> elsResult;
            // CalculationSucceeded becomes Ok, and CalculationFailed becomes Error with its
            // message. Any other case, such as a calculation that never ran, becomes Error with a
            // fixed message.
            switch (calcResults.els)
            {
                case Measurements.OptionalCalculation<Measurements.ElsResults>.CalculationSucceeded succeeded:
                    elsResult = FSharpResult<Measurements.ElsResults, string>.NewOk(succeeded.Item);
                    break;
                case Measurements.OptionalCalculation<Measurements.ElsResults>.CalculationFailed failed:
                    elsResult = FSharpResult<Measurements.ElsResults, string>.NewError(failed.Item);
                    break;
                default:
                    elsResult = FSharpResult<Measurements.ElsResults, string>.NewError("ELS was not calculated");
                    break;
            }

            return FSharpOption<Measurements.ElsDataAndResults>.Some(new Measurements.ElsDataAndResults(cycleTime, eFieldMode, preData, postData, electrodeInfo, centerFreq, cancelProlongedExp, elsResult));
        }

        /// <summary>
        /// _parent is not used. The first bind fetches the current actor ref and ignores it, then
        /// continues with calculateCollection.
        /// </summary>
        internal static MeasurementAction performCalculations(IActorRefFactory _parent, WorkflowActions.IWorkflowActions wfActions, WorkflowTypes.CollectionData collectionData)
        {
            return CommonActions.bindBase(
                FSharpFunc<ActorRefs.IActorRef<object>, MeasurementAction>.FromConverter(_ => calculateCollection(wfActions, collectionData)),
                CommonActions.getActor<object, ES>());
        }

        private static MeasurementAction calculateCollection(WorkflowActions.IWorkflowActions wfActions, WorkflowTypes.CollectionData collectionData)
        {
            CommonActions.ActionBase<CollectedMeasurement, ES> collected;
            // Only MeasurementCollectionResult continues. Any other collection data terminates the
            // workflow with UnexpectedCollectionDataType, typed as a CollectedMeasurement action
            // so that the bind below still applies.
            if (collectionData is WorkflowTypes.CollectionData.MeasurementCollectionResult measurementCollection)
            {
                MeasurementTypes.MeasurementCollectionResult result = measurementCollection.Item;
                collected = EventSourced.actor.Return<CollectedMeasurement, ES>(new CollectedMeasurement(result.parameters, result.data, result.measNum, result.electrodeInfo));
            }
            else
            {
                collected = wfActions.TerminateWorkflow<CollectedMeasurement>(WorkflowTypes.WorkflowErrorType.UnexpectedCollectionDataType);
            }

            return CommonActions.bindBase(
                FSharpFunc<CollectedMeasurement, MeasurementAction>.FromConverter(collectedMeasurement => startCalculation(wfActions, collectedMeasurement)),
                collected);
        }

        private static MeasurementAction startCalculation(WorkflowActions.IWorkflowActions wfActions, CollectedMeasurement collected)
        {
            // The tuple holds parameters, data, measurement number and electrode state in that
            // order, so the index is Item3 even though it is read after Item1.
            MeasurementTypes.MeasurementParameters parameters = collected.Item1;
            int index = collected.Item3;
            MeasurementTypes.MeasurementData measurement = collected.Item2;
            FSharpOption<State.IElectrodeState> electrodeInfo = collected.Item4;

            // The MeasurementInfo from calcPs starts the calculation, with bkf as the DLS
            // acquisitions, bkg as the optional ELS results and bkh as the pressurization data.
            // The returned CalculationId is then passed on to fetch the result.
            return CommonActions.bindBase(
                FSharpFunc<CalculationTypes.CalculationId, MeasurementAction>.FromConverter(calcKey => getCalculationResults(wfActions, parameters, measurement, electrodeInfo, calcKey)),
                wfActions.StartCalculationMeasurement(Common.calcPs(index, measurement.bkf, measurement.bkg, measurement.bkh, parameters, electrodeInfo)));
        }

        private static MeasurementAction getCalculationResults(WorkflowActions.IWorkflowActions wfActions, MeasurementTypes.MeasurementParameters parameters, MeasurementTypes.MeasurementData measurement, FSharpOption<State.IElectrodeState> electrodeInfo, CalculationTypes.CalculationId calcKey)
        {
            log.Info($"Getting calculation results for {calcKey}");

            // The inner bind waits for the result of calcKey and converts it. The outer bind only
            // returns that same measurement again.
            return CommonActions.bindBase(
                FSharpFunc<Measurements.Measurement, MeasurementAction>.FromConverter(result => EventSourced.actor.Return<Measurements.Measurement, ES>(result)),
                CommonActions.bindBase(
                    FSharpFunc<MeasurementCalculationResult, MeasurementAction>.FromConverter(resultMsg => measurementFromResult(parameters, measurement, electrodeInfo, calcKey, resultMsg)),
                    wfActions.GetResultMeasurement(calcKey)));
        }

        private static MeasurementAction measurementFromResult(MeasurementTypes.MeasurementParameters parameters, MeasurementTypes.MeasurementData measurement, FSharpOption<State.IElectrodeState> electrodeInfo, CalculationTypes.CalculationId calcKey, MeasurementCalculationResult resultMsg)
        {
            FSharpOption<Measurements.Measurement> calculated;
            // A failed or cancelled calculation is logged and leaves calculated as None, which
            // selects the fallback record below.
            if (resultMsg is MeasurementCalculationResult.Failed failed)
            {
                log.Info($"Calculation failed for {calcKey}: {failed.Item}");
                calculated = null;
            }
            else if (resultMsg.IsCancelled)
            {
                log.Info($"Calculation cancelled for {calcKey}");
                calculated = null;
            }
            else
            {
                // Anything that is neither Failed nor Cancelled is cast to Success.
                var result = ((MeasurementCalculationResult.Success)resultMsg).Item;
                log.Info($"Got result for {calcKey}: {result}");
                // An error result was already logged above and also falls through to the fallback
                // record.
                if (result.IsError)
                {
                    calculated = null;
                }
                else
                {
                    var calcResults = result.ResultValue;

                    FSharpOption<Measurements.ElsDataAndResults> els = null;
                    // ELS data is stored only when both the collected ELS results in bkg and an
                    // electrode state are present. Otherwise els stays None even if the ELS
                    // calculation succeeded.
                    if (measurement.bkg != null && electrodeInfo != null)
                    {
                        els = elsDataAndResults(parameters, calcResults, electrodeInfo.Value, measurement.bkg.Value, null);
                    }

                    FSharpOption<Measurements.ElsAveragedResults> elsAveraged = null;
                    // Only a successful averaged ELS calculation is kept, and a failed or missing
                    // one becomes None.
                    if (calcResults.elsAveragedResults is Measurements.OptionalCalculation<Measurements.ElsAveragedResults>.CalculationSucceeded averaged)
                    {
                        elsAveraged = FSharpOption<Measurements.ElsAveragedResults>.Some(averaged.Item);
                    }

                    calculated = FSharpOption<Measurements.Measurement>.Some(new Measurements.Measurement(
                        measurement.bke, calcResults.cumulants, calcResults.regularization,
                        calcResults.molarMass, calcResults.particleConcentration, calcResults.dataQuality,
                        measurement.bkf, calcResults.turbidity, els, elsAveraged, measurement.bkh,
                        null, null));
                }
            }

            // The fallback still keeps bke and bkf from the collected data. Cumulants and
            // regularization become errors, and molar mass, particle concentration and turbidity
            // become NotCalculated. Data quality is Error with an empty violation list, and the
            // remaining optional fields are None.
            Measurements.Measurement measurementResult = calculated != null
                ? calculated.Value
                : new Measurements.Measurement(
                    measurement.bke,
                    FSharpResult<Measurements.CumulantsResults, string>.NewError("Error calculating DLS results"),
                    FSharpResult<Measurements.RegularizationResults, string>.NewError("Error calculating DLS results"),
                    Measurements.OptionalCalculation<double>.NotCalculated,
                    Measurements.OptionalCalculation<double>.NotCalculated,
                    new Measurements.DataQuality(DataQualityTypes.Severity.Error, Array.Empty<DataQualityTypes.ViolationInfo>()),
                    measurement.bkf,
                    Measurements.OptionalCalculation<double>.NotCalculated,
                    null, null, null, null, null);

            // Both the success path and the fallback path end with a measurement that becomes the
            // workflow action's result.
            return EventSourced.actor.Return<Measurements.Measurement, ES>(measurementResult);
        }

        /// <summary>
        /// The logger is named after the enclosing class.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
    }
}
