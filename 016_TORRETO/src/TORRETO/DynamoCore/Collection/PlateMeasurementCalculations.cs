/*
 * Runs the calculation for one collected plate-well measurement as a chain of event-sourced
 * workflow actions. It unpacks the collected data, finds the solvent set for that well, picks a
 * calculation id, starts the calculation and waits for its result. It then pairs the resulting
 * measurement with the collected image. Each step is joined with bindBase: the action in the
 * second argument runs first and its value feeds the lambda. Wrong collection data or a missing
 * solvent ends the workflow before any calculation starts. Common holds the id counter shared by
 * every call and builds the calculation input.
 */
using System;
using System.Threading;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using static TORRETO.DynamoCore.Common.Measurements;
using static TORRETO.DynamoCore.Common.Plates;
using static TORRETO.DynamoCore.Common.Solvents;
using static TORRETO.DynamoCore.Common.UserParameters;
using static WAkka.Common.CommonActions;
using Extra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using Position = TORRETO.DynamoCore.Instrument.PlateTypes.Position;
using SampleContainer = TORRETO.DynamoCore.Common.SampleContainer.Container;
using Severity = TORRETO.DataQuality.Types.Severity;
using ViolationInfo = TORRETO.DataQuality.Types.ViolationInfo;
using CalculationId = TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationId;
using MeasurementResults = TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement.MeasurementResults;
using MeasurementInfo = TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement.MeasurementInfo;
using DlsInfo = TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement.DlsInfo;
using CalculationResultMsg = TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationResult<Microsoft.FSharp.Core.FSharpResult<TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement.MeasurementResults, TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationError>>;

namespace TORRETO.DynamoCore.Collection;

public static class PlateMeasurementCalculations
{
    public static Logger log { get; } = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Fields unpacked from a PlateMeasurementCollectionResult so later binds can use them without
    /// casting again.
    /// </summary>
    internal sealed record Ms(
        CollectionInfo collectionInfo,
        FSharpOption<FSharpResult<byte[], PlateMeasurementTypes.AcquireImageError>> image,
        MeasurementTypes.MeasurementData measurement,
        PlateMeasurementTypes.PlateMeasurementParameters parameters,
        FSharpOption<Plate> plate);

    /// <summary>
    /// Inputs for Common.calcPs; measIndex receives the calculation id chosen in
    /// performCalculations.
    /// </summary>
    internal sealed record Ms2(
        FSharpList<DlsAcquisition> acqs,
        int measIndex,
        PlateMeasurementTypes.PlateMeasurementParameters parameters,
        FSharpOption<Plate> plate,
        Solvent solvent,
        Position well);

    /// <summary>
    /// Read the nested binds from the inside out to get the run order: getActor, the Ms conversion,
    /// the solvent lookup, StartCalculationMeasurement, GetResultMeasurement, then the wrap into
    /// CalculatedMeasurement.
    /// </summary>
    internal static ActionBase<PlateMeasurementTypes.CalculatedMeasurement, Extra> performCalculations(IActorRefFactory _parent, FSharpOption<int> calcIdOpt, WorkflowActions.IWorkflowActions wfActions, WorkflowTypes.CollectionData collectionData) =>
        bindBase(FSharpFunc<Akkling.ActorRefs.IActorRef<object>, ActionBase<PlateMeasurementTypes.CalculatedMeasurement, Extra>>.FromConverter(_arg1 =>
        {
            ActionBase<Ms, Extra> res;
            // Only this case carries the fields Ms needs; any other case terminates the workflow,
            // so none of the later binds run.
            if (collectionData.IsPlateMeasurementCollectionResult)
            {
                var tmp = ((WorkflowTypes.CollectionData.PlateMeasurementCollectionResult) collectionData).item;
                res = WAkka.EventSourced.actor.Return<Ms, Extra>(new Ms( 
                    tmp.collectionInfo, 
                    tmp.image, 
                    tmp.data, 
                    tmp.parameters, 
                    tmp.plate));
            }
            else
            {
                res = wfActions.TerminateWorkflow<Ms>(WorkflowTypes.WorkflowErrorType.UnexpectedCollectionDataType);
            }

            return bindBase(FSharpFunc<Ms, ActionBase<PlateMeasurementTypes.CalculatedMeasurement, Extra>>.FromConverter(ms =>
            {
                FSharpOption<Solvent> tmp1;FSharpOption<WellParameters> tmp2;
                // TryFind returns the first wellsParameters entry whose well equals the collected
                // well, so with duplicate entries the first one wins; an F# None option is null,
                // hence the null checks below.
                tmp2 = ListModule.TryFind(
                    FSharpFunc<WellParameters, bool>.FromConverter(ps => ps.well.Equals(ms.collectionInfo.well)),
                    ms.parameters.userParameters.wellsParameters);
                if ((object)(tmp2) != null)
                {
                    tmp1 = FSharpOption<Solvent>.Some(tmp2.Value.solvent);
                }
                else
                {
                    tmp1 = null;
                }

                ActionBase<Solvent, Extra> solventAction;
                if ((object)(tmp1) != null)
                {
                    solventAction = WAkka.EventSourced.actor.Return<Solvent, Extra>(tmp1.Value);
                }
                else
                {
                    // Logs the well in instrument notation, which depends on wellCount, before
                    // terminating, since no calculation input can be built without a solvent.
                    log.Error("No solvent found for well {0} in parameters {1}", ms.collectionInfo.well.ToInstrumentString(ms.parameters.userParameters.wellCount), ms.parameters.userParameters.wellsParameters);
                    solventAction = wfActions.TerminateWorkflow<Solvent>(WorkflowTypes.WorkflowErrorType.UnexpectedCollectionDataType);
                }

                return bindBase(FSharpFunc<Solvent, ActionBase<PlateMeasurementTypes.CalculatedMeasurement, Extra>>.FromConverter(solvent =>
                {
                    int cId;
                    // A caller-supplied id is used as given and leaves the shared counter
                    // untouched.
                    if ((object)(calcIdOpt) != null)
                    {
                        cId = calcIdOpt.Value;
                    }
                    else{
                        // Interlocked.Increment gives concurrent calls distinct ids; with the
                        // counter at its initial 0, the first generated id is 1 and the next is 2.
                        cId = Interlocked.Increment(ref Common.calcId);

                    }

                    // calcKey is the CalculationId returned by StartCalculationMeasurement, and
                    // the same key is used to fetch the result.
                    return bindBase(FSharpFunc<CalculationId, ActionBase<PlateMeasurementTypes.CalculatedMeasurement, Extra>>.FromConverter(calcKey =>
                    {
                        log.Info("Getting calculation results for {0}", calcKey);
                        // The outer bind only wraps the final Measurement with the collection
                        // image; the inner bind turns the raw result message into that
                        // Measurement.
                        return bindBase(
                            FSharpFunc<Measurement, ActionBase<PlateMeasurementTypes.CalculatedMeasurement, Extra>>.FromConverter(result =>
                                WAkka.EventSourced.actor.Return<PlateMeasurementTypes.CalculatedMeasurement, Extra>(
                                    new PlateMeasurementTypes.CalculatedMeasurement(result, ms.image))),
                            bindBase(FSharpFunc<CalculationResultMsg, ActionBase<Measurement, Extra>>.FromConverter(
                                (resultMsg) =>
                                    {
                                        Measurement measurement;
                                        // There are three message cases: Failed carries an
                                        // exception, Cancelled has no payload, and Success carries
                                        // an F# Result whose Error case also counts as a failure.
                                        // Every outcome except Success with Ok leaves measurement
                                        // null for the fallback below.
                                        if (!resultMsg.IsFailed)
                                        {
                                            if (!resultMsg.IsCancelled)
                                            {
                                                var tmp_1 = (CalculationResultMsg.Success)resultMsg;
                                                var tmp_2 = tmp_1.Item;
                                                log.Info("Got result for {0}: {1}", calcKey, tmp_2);
                                                if (!tmp_2.IsError)
                                                {
                                                    var mr = tmp_2.ResultValue;
                                                    // The start time and DLS acquisitions come from the
                                                    // collected data and the calculated values from the
                                                    // results; the collection info is attached as Some.
                                                    measurement = new Measurement(
                                                        ms.measurement.measurementStart,
                                                        mr.cumulants,
                                                        mr.regularization,
                                                        mr.molarMass,
                                                        mr.particleConcentration,
                                                        mr.dataQuality,
                                                        ms.measurement.dlsAcqs,
                                                        mr.turbidity,
                                                        null,
                                                        null,
                                                        null,
                                                        FSharpOption<CollectionInfo>.Some(ms.collectionInfo),
                                                        null
                                                    );                                                
                                                }
                                                else
                                                {
                                                    measurement = null;
                                                }
                                            }
                                            else
                                            {
                                                log.Info("Calculation cancelled for {0}", calcKey);
                                                measurement = null;
                                            }
                                        }
                                        else
                                        {
                                            CalculationResultMsg.Failed tmp4 = (CalculationResultMsg.Failed)resultMsg;
                                            Exception e = tmp4.Item;
                                            log.Info("Calculation failed for {0}: {1}", calcKey, e);
                                            measurement = null;
                                        }

                                        // Every outcome except Ok gets the same placeholder
                                        // measurement. Cumulants and regularization are errors,
                                        // molar mass, particle concentration and turbidity are
                                        // NotCalculated, and data quality is Error with no
                                        // violations. The well therefore still yields a
                                        // Measurement rather than nothing.
                                        measurement ??= new Measurement(ms.measurement.measurementStart, FSharpResult<CumulantsResults, String>.NewError(
                                            "Error calculating DLS results"), FSharpResult<RegularizationResults, String>.NewError(
                                            "Error calculating DLS results"), OptionalCalculation<double>.NotCalculated,
                                            OptionalCalculation<double>.NotCalculated, 
                                            new TORRETO.DynamoCore.Common.Measurements.DataQuality(Severity.Error, Array.Empty<ViolationInfo>()), 
                                            ms.measurement.dlsAcqs,  OptionalCalculation<double>.NotCalculated,  
                                            null, null, null, FSharpOption<CollectionInfo>.Some(ms.collectionInfo),
                                            null);
                                        return WAkka.EventSourced.actor.Return<Measurement, Extra>(measurement);
                                    
                                    }),
                                        wfActions
                                            .GetResultMeasurement(calcKey)));
                    }),
                        wfActions
                            .StartCalculationMeasurement(
                                Common.calcPs(
                                    new Ms2(
                                        ms.measurement.dlsAcqs, 
                                        cId, 
                                        ms.parameters, 
                                        ms.plate, 
                                        solvent, 
                                        ms.collectionInfo.well)
                                )
                            )
                    );
                }), solventAction);
            }), res);
        }), getActor<object, Extra>());

    /// <summary>
    /// Holds the shared calculation-id counter and builds the input passed to
    /// StartCalculationMeasurement.
    /// </summary>
    internal static class Common
    {
        /// <summary>
        /// Shared by every call and thread; performCalculations changes it only through
        /// Interlocked.Increment.
        /// </summary>
        internal static int calcId;

        /// <summary>
        /// Combines the DLS constants and acquisitions, the well as a sample container, the solvent
        /// and the well's SLS settings into one MeasurementInfo.
        /// </summary>
        internal static MeasurementInfo calcPs(Ms2 ps)
        {
            DlsInfo dlsInfo = new DlsInfo(ps.parameters.dlsConstants, ps.acqs);
            // The container pairs the well with the optional plate and the plate's well count.
            SampleContainer container = SampleContainer.NewWellType(new WellContainer(ps.well, ps.plate, ps.parameters.userParameters.wellCount));
            // This repeats the solvent lookup because Ms2 carries only the well and the full
            // parameters; a well with no entry gets SlsParameters.NoSls instead of failing.
            FSharpOption<WellParameters> wellParameters = ListModule.TryFind(
                FSharpFunc<WellParameters, bool>.FromConverter(wp => wp.well.Equals(ps.well)),
                ps.parameters.userParameters.wellsParameters);
            SlsParameters slsParameters = (object)(wellParameters) != null ? wellParameters.Value.slsParameters : SlsParameters.NoSls;
            // measIndex, which holds the calculation id, becomes the first argument, and the
            // wavelength comes from the plate parameters.
            return new MeasurementInfo(ps.measIndex, ps.parameters.wavelength, container, ps.solvent, dlsInfo, slsParameters, null, null);
        }
    }
}
