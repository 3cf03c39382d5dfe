// Written for the build: members of MeasurementCalculations and MolarMass that the part's files
// call and no file holds, written from their callers.
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using DlsAngle = TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle;
using DlsAngles = TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsAngles;
using CuvetteId = TORRETO.DynamoCore.Instrument.State.CuvetteId.yz;
using ISampleContainer = TORRETO.DynamoCore.Common.Common.ISampleContainer;
using SampleContainer = TORRETO.DynamoCore.Common.SampleContainer.Container;
using TurbidityCalibration = TORRETO.DynamoCore.Common.Common.TurbidityCalibration;

namespace TORRETO.DynamoCore.Calculation
{
    using static CalculationTypes.Measurement;

    public static partial class MeasurementCalculations
    {
        /// <summary>
        /// The single-size particle concentration is only calculated when the SLS parameters ask
        /// for particle concentration.
        /// </summary>
        internal static bool skipParticleConcCalc(MeasurementInfo info) => info.sls.ParticleConcentrationParams == null;

        internal static partial class Private
        {
            /// <summary>
            /// The sample container of a measurement (a cuvette or a plate well) as the calculations
            /// read it: its calibration constant at the attenuation of the first acquisition, its
            /// solvent offsets and turbidity calibration, and the cuvette id (NoCuvette for a well).
            /// </summary>
            internal sealed class ContainerInfo
            {
                private readonly ISampleContainer container;
                private readonly double attenuationLevel;
                internal readonly CuvetteId cuvetteId;

                internal ContainerInfo(MeasurementInfo info)
                {
                    if (info.cuvette is SampleContainer.CuvetteType cuvette)
                    {
                        container = cuvette.Item;
                        cuvetteId = cuvette.Item.cuvetteId;
                    }
                    else
                    {
                        container = ((SampleContainer.WellType)info.cuvette).Item;
                        cuvetteId = CuvetteId.NoCuvette;
                    }
                    attenuationLevel = info.dls.acquisitions.IsEmpty ? double.NaN : info.dls.acquisitions.Head.instState.attenuationLevel;
                }

                internal FSharpOption<double> calibrationConstant => container.CalibrationConstant(attenuationLevel);

                internal FSharpOption<double> InterpolateSolventOffset(string solventName, double temperature) =>
                    container.InterpolateSolventOffset(solventName, temperature);

                internal FSharpOption<TurbidityCalibration> turbidity => container.Turbidity;
            }

            internal static ContainerInfo sampleContainer(MeasurementInfo info) => new ContainerInfo(info);

            /// <summary>
            /// The DLS scattering angle of a measurement: the settings' single angle, or for an
            /// instrument with several DLS angles the one the instrument was at (None if the
            /// settings hold no angle for it).
            /// </summary>
            internal static FSharpOption<double> getDlsAngle(DlsAngles settingsAngle, DlsAngle instrumentAngle)
            {
                if (settingsAngle is DlsAngles.Single single)
                    return FSharpOption<double>.Some(single.Item);
                return MapModule.TryFind(instrumentAngle, ((DlsAngles.Multiple)settingsAngle).Item);
            }

            /// <summary>
            /// The height of a fitted Lorentzian peak relative to the baseline it sits on.
            /// </summary>
            internal static double calcLorentzianOffset(double amplitude, double offset) => amplitude / offset;
        }
    }

    public static partial class MolarMass
    {
        /// <summary>
        /// The index of a molecular model name (see rgModelNameMap), or None for a name it does not
        /// hold.
        /// </summary>
        public static FSharpOption<int> rgModelNameToValue(string name) => MapModule.TryFind(name, Private.rgModelNameMap);

        /// <summary>
        /// Molar mass with Rh through the native library. Raw intensity above the limit is refused,
        /// and a negative or non-finite result (no excess scatter) is reported as too low.
        /// </summary>
        public static FSharpResult<double, string> CalcMwWithRh(MwWithRhInput input)
        {
            if (input.rawIntensity > input.intensityLimit)
                return FSharpResult<double, string>.NewError("Intensity too high");
            double mw = Private.CalcMwWithRh(input.calConst, input.wavelength_cm_sqrd, input.solventOffsetVoltage,
                (uint)input.rgModel, input.Rh, input.A2, input.C, input.n, input.dndc, input.normIntensity);
            if (!double.IsFinite(mw) || mw < 0.0)
                return FSharpResult<double, string>.NewError("Intensity too low");
            return FSharpResult<double, string>.NewOk(mw);
        }
    }
}
