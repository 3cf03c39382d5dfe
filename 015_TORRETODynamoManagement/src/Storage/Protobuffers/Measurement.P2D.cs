/*
 * Rebuilds a domain measurement from the current protobuf measurement message, mirroring
 * Measurement.D2P. The timestamp text is parsed, and each calculated result, DLS acquisition, ELS,
 * pressurization and plate section is handed to its own P2D helper. The results are then passed in
 * order to the domain Measurement constructor.
 */
using System;
using System.Globalization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using DomainDlsAcquisition = TORRETO.DynamoCore.Common.Measurements.DlsAcquisition;
using DomainMeasurement = TORRETO.DynamoCore.Common.Measurements.Measurement;
using PbDlsAcquisition = TORRETO.Dynamo.ProtocolBuffers.Readings.DlsAcquisition;
using PbMeasurement = TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    public static partial class Measurement
    {
        public static class P2D
        {
            public static DomainMeasurement extractMeasurement(PbMeasurement measurement)
            {
                // ParseExact throws FormatException unless the text matches "yyyyMMddTHHmmss"
                // exactly. The resulting DateTime has Kind Unspecified, because the text carries
                // no time zone.
                var timestamp =
                    DateTime.ParseExact(measurement.Timestamp, "yyyyMMddTHHmmss", CultureInfo.InvariantCulture);

                var cumulants =
                    CalculatedResult.P2D.extractCumulantsResult(measurement.CumulantsResults);

                var regularization =
                    CalculatedResult.P2D.extractRegularizationResults(measurement.RegularizationResults);

                var molarMass =
                    CalculatedResult.P2D.extractMolarMassCalculation(measurement.MolarMassResult);

                var particleConc =
                    CalculatedResult.P2D.extractParticleConcentrationCalculation(measurement.ParticleConcentrationResult);

                var dataQuality = DataQuality.P2D.extractDataQuality(measurement.DataQuality);

                FSharpList<DomainDlsAcquisition> acqs;
                // An empty repeated field maps straight to the empty F# list, without building a
                // copy.
                if (SeqModule.IsEmpty(measurement.DlsAcquisitions))
                {
                    acqs = FSharpList<DomainDlsAcquisition>.Empty;
                }
                else
                {
                    // SeqModule.ToList copies the repeated field into an F# list in message order.
                    // Map then converts each element, so acquisition order is kept.
                    acqs = ListModule.Map(
                        FuncConvert.FromFunc<PbDlsAcquisition, DomainDlsAcquisition>(acq => Reading.P2D.extractAcquisition(acq)),
                        SeqModule.ToList(measurement.DlsAcquisitions));
                }

                var turbidity =
                    CalculatedResult.P2D.extractTurbidityCalculation(measurement.TurbidityResult);

                var els =
                    CalculatedResult.P2D.extractElsDataAndResults(measurement.ElsDataAndResults);

                var elsAvg =
                    CalculatedResult.P2D.extractElsAveragedResults(measurement.ElsAveragedResults);

                var pressurization =
                    Reading.P2D.extractPressurizationData(measurement.Pressurization);

                var plateCollectionInfo =
                    Plate.P2D.extractPlateCollectionInfo(measurement.PlateCollectionInfo);

                FSharpOption<string> imageId;
                // An unset or empty image id becomes None. As a result, an image id of Some("")
                // does not survive the round trip through D2P.
                if (String.IsNullOrEmpty(measurement.ImageId))
                {
                    imageId = FSharpOption<string>.None;
                }
                else
                {
                    imageId = FSharpOption<string>.Some(measurement.ImageId);
                }

                // Arguments are positional and must follow the domain Measurement constructor's
                // field order. Swapping two that share a type would still compile.
                return new DomainMeasurement(
                    timestamp,
                    cumulants,
                    regularization,
                    molarMass,
                    particleConc,
                    dataQuality,
                    acqs,
                    turbidity,
                    els,
                    elsAvg,
                    pressurization,
                    plateCollectionInfo,
                    imageId);
            }
        }
    }
}
