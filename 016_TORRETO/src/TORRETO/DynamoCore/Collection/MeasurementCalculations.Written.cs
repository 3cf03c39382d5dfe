// Written for the build: tryGetElsInfo, which calcPs calls and nothing defined.
using Microsoft.FSharp.Core;
using CalcMeasurement = TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement;
using InstrumentConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants;
using State = TORRETO.DynamoCore.Instrument.State.State;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class MeasurementCalculations
    {
        internal static partial class Common
        {
            /// <summary>
            /// ELS input for the calculation, or None when there are no collected ELS results, no
            /// ELS user parameters or no electrode state.
            /// </summary>
            internal static FSharpOption<CalcMeasurement.ElsInfo> tryGetElsInfo(
                FSharpOption<MeasurementTypes.ElsCollectionResults> els, MeasurementTypes.MeasurementParameters parameters,
                FSharpOption<State.IElectrodeState> electrodeInfo, InstrumentConstants.ElsConstants constants)
            {
                var ps = parameters.userParameters.elsParameters;
                if (els == null || ps == null || electrodeInfo == null)
                    return null;
                return FSharpOption<CalcMeasurement.ElsInfo>.Some(getElsInfo(constants, ps.Value, els.Value, electrodeInfo.Value));
            }
        }
    }
}
