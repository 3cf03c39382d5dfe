// Written for the build: members of DataQuality that the part's files call and no file holds,
// written from their callers: the data-quality run of a measurement through 003's rules
// (CalculateDataQuality) and the DataQualityInput ordering and equality helpers.
using System;
using System.Collections;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static TORRETO.DataQuality.Types;
using static TORRETO.DynamoCore.Common.Measurements;
using static TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement;
using DataQualityMain = TORRETO.DataQuality.Main;

namespace TORRETO.DynamoCore.Calculation
{
    public static partial class DataQuality
    {
        /// <summary>
        /// Applies the data-quality rules (with the configuration in use) to the measurement and
        /// returns the violations found and their worst severity (NotApplicable when none is a
        /// Caution or an Error). A measurement with ELS counts as a ZetaStar, else a NanoStar2.
        /// </summary>
        public static TORRETO.DynamoCore.Common.Measurements.DataQuality CalculateDataQuality(DataQualityInput input)
        {
            // An Error result gives None here, so every cumulant-derived input below falls back to
            // 0.0 rather than failing.
            FSharpOption<CumulantsResults> cumulants = input.cumulants.IsOk ? FSharpOption<CumulantsResults>.Some(input.cumulants.ResultValue) : null;
            double fromCumulants(Func<CumulantsResults, double> field) => cumulants == null ? 0.0 : field(cumulants.Value);
            // With no ELS results every ELS-derived input reads 0.0.
            double fromEls(FSharpFunc<ElsResults, double> field) => OptionModule.DefaultValue(0.0, OptionModule.Map(field, input.elsResults));
            // An empty acquisition list gives None, so the laser counts as enabled (1) and the
            // laser power as 0.0.
            FSharpOption<DlsAcquisition> first = ListModule.TryHead(input.acqs);
            FSharpOption<FSharpResult<double, string>> molarMass = input.molarMass;
            // A molar mass that was never computed (None) does not count as failed; only an Error
            // result does.
            bool molarMassFailed = molarMass != null && molarMass.Value.IsError;
            // A null option means no ELS info, which is what selects NanoStar2 below.
            ElsInfo els = input.elsInfo?.Value;

            // Input takes its arguments by position only, so each value must stay at its slot;
            // swapping two of the same type still compiles but feeds the wrong rule. Only the
            // exact error text "Intensity too low" gives 0 in its slot; success or any other
            // failure gives 1.
            Input rulesInput = new Input(
                els != null ? InstrumentModel.ZetaStar : InstrumentModel.NanoStar2,
                Software.DYNAMO,
                first != null && first.Value.instState.disableLaser ? 0 : 1,
                0,
                input.cuvetteId.IsNoCuvette ? 0 : 1,
                input.cuvetteId.IsMelsaliaDisposable || input.cuvetteId.IsMelsaliaDisposableZetaCell ? 1 : 0,
                first != null ? first.Value.instState.laserPower : 0.0,
                input.forwardMonitor,
                fromCumulants(c => c.baseline),
                fromCumulants(c => c.amplitude),
                input.countRate,
                fromCumulants(c => c.percentPolyD),
                input.slsIntensity,
                fromCumulants(c => c.sosError),
                0.0,
                fromCumulants(c => c.radius),
                input.normCountRate,
                input.measType,
                0,
                input.acqs.Length,
                0,
                1,
                0,
                molarMassFailed ? 1 : 0,
                IntPtr.Zero,
                0,
                0.0,
                input.hasCalibration ? 1 : 0,
                input.hasSolventOffset ? 1 : 0,
                input.haveTurbidityCalibration ? 1 : 0,
                molarMassFailed && molarMass.Value.ErrorValue == "Intensity too low" ? 0 : 1,
                input.autoAttenuationFailed ? 1 : 0,
                OptionModule.DefaultValue(0, OptionModule.Bind(AcquisitionOrderCountFunc.Instance, input.elsInfo)),
                fromEls(AbsoluteShiftFunc.Instance),
                fromEls(AmplitudeFunc.Instance),
                OptionModule.DefaultValue(0.0, OptionModule.Map(VoltageFunc.Instance, input.measuredVoltage)),
                getCuvetteIdIndex(input.cuvetteId),
                OptionModule.DefaultValue(0.0, OptionModule.Map(AveragedConductivityFunc.Instance, input.elsInfo)),
                OptionModule.DefaultValue(0.0, OptionModule.Map(LowConductivityThresholdFunc.Instance, input.elsInfo)),
                OptionModule.DefaultValue(0, OptionModule.Bind(FieldModeFunc.Instance, input.elsInfo)),
                fromEls(WidthFunc.Instance),
                OptionModule.DefaultValue(ZetaModel.Smoluchowski, OptionModule.Map(ZetaModelFunc.Instance, input.elsInfo)),
                OptionModule.DefaultValue(0, OptionModule.Map(IgnoreConductivityFunc.Instance, input.elsInfo)));

            // Each rule result is paired with its ViolationInfo by findViolationInfo before
            // severities are read.
            ViolationInfo[] violations = DataQualityMain.applyRules(dqConfig, rulesInput).Select(findViolationInfo).ToArray();
            // Error outranks Caution: one Caution and one Error give Error. Any other severity
            // found leaves NotApplicable.
            Severity severity = violations.Any(v => v.severity == Severity.Error) ? Severity.Error
                : violations.Any(v => v.severity == Severity.Caution) ? Severity.Caution
                : Severity.NotApplicable;
            return new TORRETO.DynamoCore.Common.Measurements.DataQuality(severity, violations);
        }

        internal sealed partial class SeverityViolationMatch
        {
            /// <summary>
            /// A ViolationInfo matches when its result equals the captured violation.
            /// </summary>
            public override bool Invoke(ViolationInfo info) => info.result == violation;
        }

        internal sealed partial class ViolationMatch
        {
            public override bool Invoke(ViolationInfo info) => info.result == violation;
        }

        /// <summary>
        /// DataQualityInput ordering after forwardMonitor: a positive n is kept, then the remaining
        /// fields in declaration order.
        /// </summary>
        internal static int gp(DataQualityInput @this, DataQualityInput obj, int n, Unit unitVar) => gu(GenericComparer, @this, obj, n, unitVar);

        /// <summary>
        /// A positive n is returned as is. Otherwise the fields of restFields are compared in turn,
        /// and the first nonzero result decides. If all are equal the result is 0.
        /// </summary>
        internal static int gu(IComparer comp, DataQualityInput @this, DataQualityInput obj, int n, Unit unitVar)
        {
            if (n > 0)
                return n;
            // Both arrays come from restFields, so they have the same length and matching
            // positions.
            object[] these = restFields(@this), those = restFields(obj);
            for (int i = 0; i < these.Length; i++)
            {
                int order = HashCompare.GenericComparisonWithComparerIntrinsic(comp, these[i], those[i]);
                if (order != 0)
                    return order;
            }
            return 0;
        }

        /// <summary>DataQualityInput equality from forwardMonitor on (ER: NaN equals NaN).</summary>
        internal static bool hb(DataQualityInput @this, DataQualityInput obj, Unit unitVar) =>
            HashCompare.GenericEqualityERIntrinsic(@this.forwardMonitorTemp, obj.forwardMonitorTemp)
            && HashCompare.GenericEqualityERIntrinsic(@this.countRateTemp, obj.countRateTemp)
            && HashCompare.GenericEqualityERIntrinsic(@this.slsIntensityTemp, obj.slsIntensityTemp)
            && HashCompare.GenericEqualityERIntrinsic(@this.normCountRateTemp, obj.normCountRateTemp)
            && @this.hasCalibrationTemp == obj.hasCalibrationTemp
            && @this.hasSolventOffsetTemp == obj.hasSolventOffsetTemp
            && ha(@this, obj, GenericEqualityERComparer, unitVar);

        /// <summary>DataQualityInput equality from cuvetteId on, with the given comparer.</summary>
        internal static bool ha(DataQualityInput @this, DataQualityInput that, IEqualityComparer comp, Unit unitVar) =>
            @this.cuvetteIdTemp.Equals(that.cuvetteIdTemp, comp)
            && @this.measTypeTemp == that.measTypeTemp
            && @this.haveTurbidityCalibrationTemp == that.haveTurbidityCalibrationTemp
            && HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.solventCuvetteCalTemp, that.solventCuvetteCalTemp)
            && @this.autoAttenuationFailedTemp == that.autoAttenuationFailedTemp
            && HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.elsInfoTemp, that.elsInfoTemp)
            && HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.elsResultsTemp, that.elsResultsTemp)
            && HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this.measuredVoltageTemp, that.measuredVoltageTemp);

        /// <summary>
        /// The order of this array is the order in which fields break ties in gu. Moving an entry
        /// changes how inputs sort.
        /// </summary>
        private static object[] restFields(DataQualityInput input) => new object[]
        {
            input.countRateTemp, input.slsIntensityTemp, input.normCountRateTemp, input.hasCalibrationTemp,
            input.hasSolventOffsetTemp, input.cuvetteIdTemp, input.measTypeTemp, input.haveTurbidityCalibrationTemp,
            input.solventCuvetteCalTemp, input.autoAttenuationFailedTemp, input.elsInfoTemp, input.elsResultsTemp,
            input.measuredVoltageTemp
        };
    }
}
