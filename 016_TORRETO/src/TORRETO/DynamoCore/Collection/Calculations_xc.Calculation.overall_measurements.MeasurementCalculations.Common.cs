/*
 * Converts collected measurement data and parameters into the input records that the calculation
 * side consumes. toCalculationEFieldMode maps the collection field-mode union onto the calculation
 * union. getElsInfo uses it while assembling an ElsInfo from ELS constants, user parameters,
 * collected ELS results and electrode geometry. calcPs builds the full MeasurementInfo for one
 * measurement and attaches ELS input only when the parameters carry ELS constants.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using CalcMeasurement = TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement;
using Measurements = TORRETO.DynamoCore.Common.Measurements;
using UserParameters = TORRETO.DynamoCore.Common.UserParameters;
using SampleContainer = TORRETO.DynamoCore.Common.SampleContainer.Container;
using InstrumentConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants;
using State = TORRETO.DynamoCore.Instrument.State.State;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class MeasurementCalculations
    {
        internal static partial class Common
        {
            internal static FSharpOption<CalcMeasurement.ElsEFieldMode> toCalculationEFieldMode(MeasurementTypes.ElsCollectionEFieldMode fieldMode)
            {
                // Any case other than ConstantVoltage is cast to ConstantCurrent, so the result is
                // always Some and never None.
                if (fieldMode is MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)
                    return FSharpOption<CalcMeasurement.ElsEFieldMode>.Some(CalcMeasurement.ElsEFieldMode.NewConstantVoltage(((MeasurementTypes.ElsCollectionEFieldMode.ConstantVoltage)fieldMode)._voltageAmplitude));

                var currentAmplitude = ((MeasurementTypes.ElsCollectionEFieldMode.ConstantCurrent)fieldMode)._currentAmplitude;

                return FSharpOption<CalcMeasurement.ElsEFieldMode>.Some(CalcMeasurement.ElsEFieldMode.NewConstantCurrent(currentAmplitude));
            }

            internal static CalcMeasurement.ElsInfo getElsInfo(
              InstrumentConstants.ElsConstants constants, UserParameters.ElsParameters ps,
              MeasurementTypes.ElsCollectionResults data, State.IElectrodeState es)
            {
                // A null FSharpOption is None, so the field mode stays None when the collected
                // results carry no mode in bjz.
                FSharpOption<CalcMeasurement.ElsEFieldMode> eFieldMode = null;
                FSharpOption<MeasurementTypes.ElsCollectionEFieldMode> collectionEFieldMode = data.bjz;
                if (collectionEFieldMode != null)
                {
                    eFieldMode = toCalculationEFieldMode(collectionEFieldMode.Value);
                }

                var cycleTime = data.bka;
                // The post data and pre data are copied into ElsDataInfo from bjx and bjy, and
                // each stays None when it was not collected.
                FSharpOption<CalcMeasurement.ElsDataInfo> postData = null;
                FSharpOption<MeasurementTypes.ElsCollectionData> collectedPostData = data.bkc;
                if (collectedPostData != null)
                {
                    MeasurementTypes.ElsCollectionData v = collectedPostData.Value;
                    postData = FSharpOption<CalcMeasurement.ElsDataInfo>.Some(new CalcMeasurement.ElsDataInfo(v.bjx, v.bjy));
                }
                FSharpOption<CalcMeasurement.ElsDataInfo> preData = null;
                FSharpOption<MeasurementTypes.ElsCollectionData> collectedPreData = data.bkb;
                if (collectedPreData != null)
                {
                    MeasurementTypes.ElsCollectionData v = collectedPreData.Value;
                    preData = FSharpOption<CalcMeasurement.ElsDataInfo>.Some(new CalcMeasurement.ElsDataInfo(v.bjx, v.bjy));
                }

                // es is dereferenced for Distance, Area and PhaseFactor, so the caller must pass a
                // non-null electrode state.
                return new CalcMeasurement.ElsInfo(
                  constants, ps, eFieldMode, cycleTime,
                  es.Distance, es.Area, es.PhaseFactor,
                  preData, postData, data.bkd);
            }

            /// <summary>
            /// i becomes the measurement's index in the returned record, and acqs is wrapped with
            /// parameters.bjh into the DLS input.
            /// </summary>
            internal static CalcMeasurement.MeasurementInfo calcPs(int i, FSharpList<Measurements.DlsAcquisition> acqs, FSharpOption<MeasurementTypes.ElsCollectionResults> els, FSharpOption<Measurements.PressurizationData> pressurizationData, MeasurementTypes.MeasurementParameters parameters, FSharpOption<State.IElectrodeState> electrodeInfo)
            {
                var colIndex = i;
                var temperature = parameters.bjg;
                // The user's cuvette choice is wrapped as the cuvette case of the sample container
                // union.
                var container = SampleContainer.NewCuvetteType(parameters.userParameters.cuvette);
                var solvent = parameters.userParameters.solvent;
                var dlsInfo = new CalcMeasurement.DlsInfo(parameters.bjh, acqs);
                var slsParameters = parameters.userParameters.slsParameters;
                FSharpOption<CalcMeasurement.ElsInfo> elsInfo = null;
                FSharpOption<InstrumentConstants.ElsConstants> elsConstants = parameters.bji;
                // Without ELS constants in bji, elsInfo stays None even if ELS results were
                // collected.
                if (elsConstants != null)
                {
                    elsInfo = tryGetElsInfo(els, parameters, electrodeInfo, elsConstants.Value);
                }

                return new CalcMeasurement.MeasurementInfo(
                  colIndex, temperature, container, solvent, dlsInfo,
                  slsParameters, elsInfo, pressurizationData);
            }
        }
    }
}
