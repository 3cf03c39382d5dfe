using Google.Protobuf;
using Xunit;
using TORRETO.Dynamo.ProtocolBuffers.CalculatedResult;
using TORRETO.Dynamo.ProtocolBuffers.Readings;
using TORRETO.Dynamo.ProtocolBuffers.UserParameters;
using TORRETO.Dynamo.TouchProtocolBuffers;
using ProtoExperimentInfo = TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo;
using ProtoMeasurement = TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement;
using ProtoInstrument = TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument;
using ProtoSolvent = TORRETO.Dynamo.ProtocolBuffers.Solvent.Solvent;
using ProtoViolation = TORRETO.Dynamo.ProtocolBuffers.DataQuality.Violation;

namespace TORRETO.Tests.ProtocolBuffers
{
    public class ProtocolBuffersTests
    {
        // A stored measurement (as the persistence part keeps it) comes back field for field
        // from its bytes: nested readings, results, data quality and the optional image id.
        [Fact]
        public void MeasurementRoundTripsThroughItsBinaryEncoding()
        {
            // Nested messages, repeated doubles and repeated enums are all set, so the equality
            // after parsing covers each kind of field.
            var acq = new DlsAcquisition { Timestamp = "20240131T142530", AutoAttenFailed = true,
                InstrumentState = new TORRETO.Dynamo.ProtocolBuffers.Instrument.InstrumentState { Id = 3, LaserPower = 80, TemperatureRampRate = 0.5 } };
            acq.Acf.Add(new[] { 1.9, 1.5, 1.0 });
            acq.DlsReadings.Add(new DlsReading { Time = 1, Temperature = 25, DlsIntensity = 1.2e5 });
            var m = new ProtoMeasurement {
                Timestamp = "20240131T142530",
                CumulantsResults = new CumulantsResult { Radius = 4.2, PercentPolyD = 12.5,
                    ResultType = TORRETO.Dynamo.ProtocolBuffers.Common.ResultType.ErrorResult, ErrorMessage = "fit" },
                MolarMassResult = new MolarMassCalculation { MolarMass = 66.4,
                    CalResultType = TORRETO.Dynamo.ProtocolBuffers.Common.CalculationResultType.OkCalculation },
                DataQuality = new TORRETO.Dynamo.ProtocolBuffers.DataQuality.DataQuality { Violations = { ProtoViolation.CountRateLow, ProtoViolation.ElsDetectorSaturated } },
                Pressurization = new PressurizationData { Pressure = { 1.1, 1.2 } },
                ImageId = "",
            };
            m.DlsAcquisitions.Add(acq);

            var back = ProtoMeasurement.Parser.ParseFrom(m.ToByteArray());

            Assert.Equal(m, back);
            // ImageId was set to "", the default, yet it comes back as present: the field tracks
            // presence instead of treating the default as unset.
            Assert.True(back.HasImageId);
            Assert.Equal(80, back.DlsAcquisitions[0].InstrumentState.LaserPower);
            Assert.Equal(new[] { ProtoViolation.CountRateLow, ProtoViolation.ElsDetectorSaturated }, back.DataQuality.Violations);
        }

        // The descriptors of all schema files build and agree with the classes: an experiment
        // info with its oneof user parameters goes to JSON and back unchanged.
        [Fact]
        public void ExperimentInfoRoundTripsThroughJson()
        {
            var info = new ProtoExperimentInfo {
                Version = 2, DynamoVersion = "3.1", Timestamp = "20240131T142530",
                Instrument = new ProtoInstrument { SerialNumber = "N-1", InstrumentType = ProtoInstrument.Types.InstrumentType.Wpr3, DlsAngles = { 90, 150 } },
                CuvetteUserParameters = new CuvetteUserParameters {
                    NumberOfMeasurements = 3,
                    TemperatureLock = TORRETO.Dynamo.ProtocolBuffers.Parameters.TemperatureLock.SetButDontWait,
                    Solvent = new ProtoSolvent { Name = "Water", RefractiveIndex589Nm20C = 1.333,
                        ViscosityTemperatureModel = ProtoSolvent.Types.ViscosityTemperatureModel.Aqueous },
                    Els = new TORRETO.Dynamo.ProtocolBuffers.Parameters.ElsParameters { IonicStrength = 0.01,
                        ZetaPotentialModel = TORRETO.Dynamo.ProtocolBuffers.Parameters.ZetaPotentialModel.Henry },
                },
            };

            var json = JsonFormatter.Default.Format(info);
            var back = JsonParser.Default.Parse<ProtoExperimentInfo>(json);

            // The JSON name differs in case from the C# property, so renaming the schema field
            // breaks this check.
            Assert.Contains("\"refractiveIndex589nm20C\": 1.333", json);
            Assert.Equal(info, back);
            // The oneof case survives the trip, so the parser chose the cuvette branch.
            Assert.Equal(ProtoExperimentInfo.UserParametersOneofCase.CuvetteUserParameters, back.UserParametersCase);
        }

        // A stored colour scheme keeps the colours that are set and leaves the others absent.
        [Fact]
        public void ColorStoreRoundTripsThroughItsBinaryEncoding()
        {
            var store = new ColorStore {
                Background = new ColorRGB { Red = 246, Green = 247, Blue = 255 },
                WellDataQualityUnknown = new ColorRGB { Red = 255 },
            };

            var back = ColorStore.Parser.ParseFrom(store.ToByteArray());

            // Only two colours are set, and Background's blue of 255 must survive.
            Assert.Equal(store, back);
            Assert.Equal(247, back.Background.Green);
            Assert.Equal(255, back.WellDataQualityUnknown.Red);
            // A colour never set stays null after parsing rather than becoming an empty colour.
            Assert.Null(back.Card);
        }
    }
}
