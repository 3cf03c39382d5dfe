/*
 * Converts protocol buffer calculation and ELS messages back into F# measurement types. The three
 * calculation extractors map a CalculationResultType to OptionalCalculation. OkCalculation becomes
 * CalculationSucceeded with the value wrapped by addUnits, ErrorCalculation becomes
 * CalculationFailed with the message, and NoCalculation or any other value becomes NotCalculated.
 * ELS results map to an F# Result, with the zeta potential model handed to Parameters.P2D.
 * Averaged ELS results map to an F# option built from a message that may be null. One member works
 * in the other direction, building a message from F# averaged results.
 */
using System.Collections.Generic;
using System.Linq;
using TORRETO.Dynamo.ProtocolBuffers;
using PB = TORRETO.Dynamo.ProtocolBuffers;
using R = TORRETO.Dynamo.ProtocolBuffers.CalculatedResult;
using D = TORRETO.DynamoCore.Common.Measurements;
using TORRETO.FsUtilities;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    public static partial class CalculatedResult
    {
        public static partial class P2D
        {
            /// <summary>
            /// Only the OkCalculation case reads MolarMass, so a stored value is ignored unless the
            /// result type says the calculation succeeded.
            /// </summary>
            public static D.OptionalCalculation<double> 
                            extractMolarMassCalculation(R.MolarMassCalculation molarMassCal)
            {
                switch (molarMassCal.CalResultType)
                {
                    // Breaks out to the shared NotCalculated return below, which also catches any
                    // enum value not listed in the switch.
                    case PB.Common.CalculationResultType.NoCalculation:
                        break;

                    case PB.Common.CalculationResultType.OkCalculation:
                        return D.OptionalCalculation<double>
                                .NewCalculationSucceeded(molarMassCal.MolarMass.addUnits());

                    case PB.Common.CalculationResultType.ErrorCalculation:
                        return D.OptionalCalculation<double>.NewCalculationFailed(molarMassCal.ErrorMessage);
                }
                return D.OptionalCalculation<double>.NotCalculated;
            }

            /// <summary>
            /// Uses the same mapping as the molar mass extractor, reading ParticleConcentration on
            /// success and ErrorMessage on failure.
            /// </summary>
            public static D.OptionalCalculation<double> 
                            extractParticleConcentrationCalculation(R.ParticleConcentrationCalculation particleConcentrationCal)
            {
                switch (particleConcentrationCal.CalResultType)
                {
                    case PB.Common.CalculationResultType.NoCalculation:
                        break;

                    case PB.Common.CalculationResultType.OkCalculation:
                        return D.OptionalCalculation<double>.NewCalculationSucceeded(particleConcentrationCal.ParticleConcentration.addUnits());

                    case PB.Common.CalculationResultType.ErrorCalculation:
                        return D.OptionalCalculation<double>.NewCalculationFailed(particleConcentrationCal.ErrorMessage);
                }
                return D.OptionalCalculation<double>.NotCalculated;
            }

            /// <summary>
            /// Uses the same mapping again for turbidity, reading Turbidity only when the
            /// calculation succeeded.
            /// </summary>
            public static D.OptionalCalculation<double> 
                            extractTurbidityCalculation(R.TurbidityCalculation turbidityCal)
            {
                switch (turbidityCal.CalResultType)
                {
                    case PB.Common.CalculationResultType.NoCalculation:
                        break;

                    case PB.Common.CalculationResultType.OkCalculation:
                        return D.OptionalCalculation<double>.NewCalculationSucceeded(turbidityCal.Turbidity.addUnits());

                    case PB.Common.CalculationResultType.ErrorCalculation:
                        return D.OptionalCalculation<double>.NewCalculationFailed(turbidityCal.ErrorMessage);
                }
                return D.OptionalCalculation<double>.NotCalculated;
            }

            /// <summary>
            /// Any ResultType other than OkResult, including values not listed, yields an Error
            /// carrying ErrorMessage. On success, DopplerShift and MobilityGraphData are copied
            /// into new arrays as they are, while the scalar unit values go through addUnits. The
            /// constructor arguments follow the F# record's field order.
            /// </summary>
            public static FSharpResult<D.ElsResults, string> extractElsResults(R.ElsResults elsResults)
            {
                switch (elsResults.ResultType)
                {
                    case PB.Common.ResultType.OkResult:
                        return FSharpResult<D.ElsResults, string>.NewOk(
                        new D.ElsResults(
                            elsResults.Mobility.addUnits(),
                            elsResults.ZetaPotential.addUnits(),
                            Parameters.P2D.extractZetaPotentialModel(elsResults.ZetaPotentialModel),
                            elsResults.DopplerShift.ToArray(),
                            elsResults.MobilityGraphData.ToArray(),
                            elsResults.Shift,
                            elsResults.Width,
                            elsResults.Amplitude,
                            elsResults.ElectricFieldStrength.addUnits()
                            )
                        );
                    case PB.Common.ResultType.ErrorResult:
                        break;
                }
                return FSharpResult<D.ElsResults, string>.NewError(elsResults.ErrorMessage);
            }

            /// <summary>
            /// Builds a message from F# averaged results in the same way as
            /// D2P.makeElsAveragedResults, so the spectra keep their order and length.
            /// </summary>
            public static R.ElsAveragedResults makeElsAveragedResults(D.ElsAveragedResults elsAveragedResults)
			{
                var imports = new R.ElsAveragedResults
                {
                    Conductivity = elsAveragedResults.conductivity.stripUnits(),
                    CentralFrequency = elsAveragedResults.centralFrequency.stripUnits(),
                    MeasuredVoltage = elsAveragedResults.measuredVoltage.stripUnits()
                };
                imports.PositiveSpectrum.AddRange(elsAveragedResults.positiveSpectrum.Select(x => x.stripUnits()));
                imports.NegativeSpectrum.AddRange(elsAveragedResults.negativeSpectrum.Select(x => x.stripUnits()));
                imports.ElsFrequencies.AddRange(elsAveragedResults.elsFrequencies.Select(x => x.stripUnits()));
                return imports;
            }

            /// <summary>
            /// A null message means no averaged results are present and maps to null, which F#
            /// reads as None. Otherwise every spectrum is converted per element into an array. The
            /// constructor takes conductivity, then the three spectra, then central frequency and
            /// measured voltage, which differs from the message's field order.
            /// </summary>
            public static FSharpOption<D.ElsAveragedResults> extractElsAveragedResults(R.ElsAveragedResults elsAveragedResults)
			{
                if (elsAveragedResults != null)
                {
                    return FSharpOption<D.ElsAveragedResults>.Some(
                        new D.ElsAveragedResults(
                            elsAveragedResults.Conductivity.addUnits(),
                            elsAveragedResults.PositiveSpectrum
                                .Select(x => x.addUnits()).ToArray(),
                            elsAveragedResults.NegativeSpectrum
                                .Select(x => x.addUnits()).ToArray(),
                            elsAveragedResults.ElsFrequencies
                                .Select(x => x.addUnits()).ToArray(),
                            elsAveragedResults.CentralFrequency.addUnits(),
                            elsAveragedResults.MeasuredVoltage.addUnits())
                    );
                }
                else
                    return null;
			}
        }
    }
}
