/*
 * Converts a domain measurement into the current protobuf measurement message. The timestamp is
 * written as text. Cumulants, regularization, molar mass, particle concentration, turbidity and
 * data quality are converted by their helpers. Each DLS acquisition is converted with the
 * instrument's firmware versions. ELS data, averaged ELS results, pressurization, plate collection
 * info and image id are set only when present. Measurement.P2D reverses this.
 */
using System.Globalization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using DomainDlsAcquisition = TORRETO.DynamoCore.Common.Measurements.DlsAcquisition;
using DomainMeasurement = TORRETO.DynamoCore.Common.Measurements.Measurement;
using InstrumentConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants;
using PbDlsAcquisition = TORRETO.Dynamo.ProtocolBuffers.Readings.DlsAcquisition;
using PbMeasurement = TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    public static partial class Measurement
    {
        public static class D2P
        {
            public static PbMeasurement makeMeasurement(InstrumentConstants.FirmwareVersions firmwareVersions, DomainMeasurement meas)
            {
                var inst = new PbMeasurement();
                // The same pattern is parsed back by Measurement.P2D. Sub-second precision and
                // time zone are not kept.
                inst.Timestamp = meas.timestamp.ToString("yyyyMMddTHHmmss", CultureInfo.InvariantCulture);
                inst.CumulantsResults = CalculatedResult.D2P.makeCumulantsResult(meas.cumulants);
                inst.RegularizationResults = CalculatedResult.D2P.makeRegularizationResults(meas.regularization);
                inst.MolarMassResult = CalculatedResult.D2P.makeMolarMassCalculation(meas.molarMass);
                inst.ParticleConcentrationResult = CalculatedResult.D2P.makeParticleConcentrationCalculation(meas.particleConcentration);
                inst.DataQuality = DataQuality.D2P.makeDataQuality(meas.dataQuality);

                // Each acquisition is converted with the same firmwareVersions value, and the
                // message keeps the order of meas.acqs.
                inst.DlsAcquisitions.Add(
                    ListModule.Map(
                        FuncConvert.FromFunc<DomainDlsAcquisition, PbDlsAcquisition>(acq => Reading.D2P.makeAcquisition(firmwareVersions, acq)),
                        meas.acqs));

                inst.TurbidityResult = CalculatedResult.D2P.makeTurbidityCalculation(meas.turbidity);

                // A null FSharpOption is None, so each optional field below is left unset in the
                // message when the domain measurement has no value.
                if (meas.els != null)
                {
                    inst.ElsDataAndResults = CalculatedResult.D2P.makeElsDataAndResults(meas.els.Value);
                }

                if (meas.elsAveragedResults != null)
                {
                    inst.ElsAveragedResults = CalculatedResult.D2P.makeElsAveragedResults(meas.elsAveragedResults.Value);
                }

                if (meas.pressurization != null)
                {
                    inst.Pressurization = Reading.D2P.makePressurization(meas.pressurization.Value);
                }

                if (meas.plateCollectionInfo != null)
                {
                    inst.PlateCollectionInfo = Plate.D2P.makePlateCollectionInfo(meas.plateCollectionInfo.Value);
                }

                if (meas.imageId != null)
                {
                    // Only the string inside the option is copied. An image id of Some("") is
                    // written as an empty string, which P2D reads back as None.
                    inst.ImageId = meas.imageId.Value;
                }

                return inst;
            }
        }
    }
}
