// Members of the protobuf conversion modules that their callers use but no file of the repo
// holds, written from the callers, the messages of 011 and the records of 013/014 (see README).
// Each P2D reader is the inverse of the D2P writer beside it.
using System;
using System.Globalization;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.FsUtilities;
using PB = TORRETO.Dynamo.ProtocolBuffers;
using D = TORRETO.DynamoCore.Common.Measurements;
using UP = TORRETO.DynamoCore.Common.UserParameters;
using IC = TORRETO.DynamoCore.Instrument.InstrumentConstants;
using CT = TORRETO.DynamoCore.Common.Common;
using Core = TORRETO.DynamoCore.Common;
using PlateTypes = TORRETO.DynamoCore.Instrument.PlateTypes;
using DaemonTypes = TORRETO.DynamoCore.Daemon.DaemonTypes;
using CuvetteId = TORRETO.DynamoCore.Instrument.State.CuvetteId.yz;
using ElsReading = TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    public static partial class Instrument
    {
        /// <summary>
        /// The model name of an instrument type, as the touch client names the models; types the
        /// client has no name for go by their case name.
        /// </summary>
        internal static string instrumentName(TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType instrumentType) =>
            instrumentType.IsNanostar ? "NanoStar I"
            : instrumentType.IsNanostar2 ? "NanoStar II"
            : instrumentType.IsZetaStar ? "ZetaStar"
            : instrumentType.IsWPR3 ? "Plate Reader IV"
            : instrumentType.ToString();

        /// <summary>
        /// The generation of an instrument type: 2 for the NanoStar II, 1 for the others.
        /// </summary>
        internal static int instrumentGeneration(TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType instrumentType) =>
            instrumentType.IsNanostar2 ? 2 : 1;

        public static partial class P2D
        {
            /// <summary>
            /// One stored angle is a single-angle instrument; two are Normal then Backscatter, the
            /// order makeInstrument writes them in. No stored angle reads as the scattering angle.
            /// </summary>
            public static IC.DlsAngles extractDlsAngles(PB.Instrument.Instrument instrument)
            {
                var angles = instrument.DlsAngles;
                // Only the first two stored angles are used; any further entries are ignored.
                if (angles.Count >= 2)
                {
                    // The order matches makeInstrument: index 0 is Normal and index 1 is
                    // Backscatter.
                    return IC.DlsAngles.NewMultiple(MapModule.OfSeq(new[]
                    {
                        Tuple.Create(DaemonTypes.DlsAngle.Normal, MeasurementUnits.addUnits(angles[0])),
                        Tuple.Create(DaemonTypes.DlsAngle.Backscatter, MeasurementUnits.addUnits(angles[1]))
                    }));
                }
                // With no stored angles the instrument's scattering angle is taken, so an
                // instrument message without an angle list still reads as single-angle.
                return IC.DlsAngles.NewSingle(MeasurementUnits.addUnits(angles.Count == 1 ? angles[0] : instrument.ScatteringAngle));
            }

            /// <summary>
            /// Delay times keep their stored order.
            /// </summary>
            public static double[] extractDlsDelayTimes(PB.Instrument.Instrument instrument) =>
                instrument.DelayTimes.Select(MeasurementUnits.addUnits).ToArray();

            /// <summary>
            /// The four values are passed in constructor order: pitch, yaw, centre frequency,
            /// low-conductivity threshold. They share one type, so a swap would compile and mix
            /// them up.
            /// </summary>
            public static IC.ElsConstants extractElsConstants(PB.Instrument.EmidaTecConstants els) =>
                new IC.ElsConstants(MeasurementUnits.addUnits(els.Pitch), MeasurementUnits.addUnits(els.Yaw), MeasurementUnits.addUnits(els.CenterFrequency), MeasurementUnits.addUnits(els.LowConductivityThreshold));

            /// <summary>
            /// MainDaemon must be set, because an unset message field is null and reading its
            /// members throws NullReferenceException. Other daemons keep their stored order.
            /// </summary>
            public static IC.FirmwareVersions extractFirmwareVersions(PB.Instrument.FirmwareVersions versions) =>
                new IC.FirmwareVersions(
                    new IC.FirmwareVersion(versions.MainDaemon.DaemonIndex, versions.MainDaemon.Version),
                    versions.OtherDaemons.Select(v => new IC.FirmwareVersion(v.DaemonIndex, v.Version)).ToArray());

            /// <summary>
            /// Inverse of makeInstState. The current temperature is not stored, so the set point
            /// stands in for it, and the cuvette is only known as disposable or quartz.
            /// </summary>
            public static D.InstrumentState extractInstrumentState(PB.Instrument.InstrumentState instState) =>
                new D.InstrumentState(
                    MeasurementUnits.addUnits(instState.TemperatureSetPoint),
                    MeasurementUnits.addUnits(instState.TemperatureRampRate),
                    MeasurementUnits.addUnits(instState.TemperatureSetPoint),
                    MeasurementUnits.addUnits(instState.LaserPower),
                    MeasurementUnits.addUnits(instState.DlsAcqPeriod),
                    MeasurementUnits.addUnits(instState.AttenuationLevel),
                    instState.DisposableCuvette ? CuvetteId.MelsaliaDisposable : CuvetteId.MelsaliaQuartz,
                    instState.DaemonConfigs.Select(c => new D.DaemonConfig(c.DaemonIndex, c.Config)).ToArray(),
                    intToAaOverride(instState.AaOverride),
                    instState.DlsAngle == 1 ? DaemonTypes.DlsAngle.Backscatter : DaemonTypes.DlsAngle.Normal,
                    instState.TemperatureLock == 1 ? D.TemperatureLock.SetButDontWait
                        : instState.TemperatureLock == 2 ? D.TemperatureLock.CurrentTemperature
                        : D.TemperatureLock.SetAndWait,
                    instState.DisableLaser);
        }
    }

    public static partial class Reading
    {
        public static partial class P2D
        {
            /// <summary>
            /// Fields map one to one with makeReading, so a stored reading round-trips field by
            /// field.
            /// </summary>
            public static D.DlsReading extractReading(PB.Readings.DlsReading reading) =>
                new D.DlsReading(
                    MeasurementUnits.addUnits(reading.Time),
                    MeasurementUnits.addUnits(reading.Temperature),
                    MeasurementUnits.addUnits(reading.DlsIntensity),
                    MeasurementUnits.addUnits(reading.N2Pressure),
                    MeasurementUnits.addUnits(reading.SlsIntensity),
                    MeasurementUnits.addUnits(reading.ForwardMonitor),
                    MeasurementUnits.addUnits(reading.LaserMonitor));

            /// <summary>
            /// Inverse of makeAcquisition; the timestamp must have the pattern it writes.
            /// </summary>
            public static D.DlsAcquisition extractAcquisition(PB.Readings.DlsAcquisition acq) =>
                new D.DlsAcquisition(
                    DateTime.ParseExact(acq.Timestamp, "yyyyMMddTHHmmss", CultureInfo.InvariantCulture),
                    Instrument.P2D.extractInstrumentState(acq.InstrumentState),
                    ListModule.OfSeq(acq.DlsReadings.Select(extractReading)),
                    acq.Acf.ToArray(),
                    acq.AutoAttenFailed);

            /// <summary>
            /// An unset message reads as None, while an empty pressure list reads as Some of an
            /// empty list.
            /// </summary>
            public static FSharpOption<D.PressurizationData> extractPressurizationData(PB.Readings.PressurizationData pressurization) =>
                pressurization == null
                    ? null
                    : FSharpOption<D.PressurizationData>.Some(new D.PressurizationData(ListModule.OfSeq(pressurization.Pressure.Select(MeasurementUnits.addUnits))));

            /// <summary>
            /// A stored phase factor of 0 is unset and reads as 1.
            /// </summary>
            public static D.ElectrodeInfo extractElectrodeInfo(PB.Readings.ElectrodeInfo electrodeInfo) =>
                new D.ElectrodeInfo(MeasurementUnits.addUnits(electrodeInfo.DistanceCm), MeasurementUnits.addUnits(electrodeInfo.AreaCm2), electrodeInfo.PhaseFactor == 0.0 ? 1.0 : electrodeInfo.PhaseFactor);

            /// <summary>
            /// HasConstantVoltage alone decides the mode. When it is not set the mode is constant
            /// current, with the current field's default value if that is unset too.
            /// </summary>
            public static D.ElsEFieldMode extractEFieldMode(PB.Readings.ElsEFieldMode eFieldMode) =>
                eFieldMode.HasConstantVoltage
                    ? D.ElsEFieldMode.NewConstantVoltage(MeasurementUnits.addUnits(eFieldMode.ConstantVoltage))
                    : D.ElsEFieldMode.NewConstantCurrent(MeasurementUnits.addUnits(eFieldMode.ConstantCurrent));

            /// <summary>
            /// The count travels as an unsigned field and the cast back to int does not check
            /// range, so only counts up to int.MaxValue come back unchanged.
            /// </summary>
            public static D.ElsData extractElsData(PB.Readings.ElsData elsData) =>
                new D.ElsData(
                    ListModule.OfSeq(elsData.Readings.Select(extractElsReading)),
                    new D.ElsFrequencies(MeasurementUnits.addUnits(elsData.Frequencies.Start), MeasurementUnits.addUnits(elsData.Frequencies.Increment), (int)elsData.Frequencies.Length));
        }

        public static partial class D2P
        {
            public static PB.Readings.DlsReading makeReading(D.DlsReading reading) =>
                new PB.Readings.DlsReading
                {
                    Time = MeasurementUnits.stripUnits(reading.time),
                    Temperature = MeasurementUnits.stripUnits(reading.temperature),
                    DlsIntensity = MeasurementUnits.stripUnits(reading.dlsIntensity),
                    N2Pressure = MeasurementUnits.stripUnits(reading.n2Pressure),
                    SlsIntensity = MeasurementUnits.stripUnits(reading.slsIntensity),
                    ForwardMonitor = MeasurementUnits.stripUnits(reading.forwardMonitor),
                    LaserMonitor = MeasurementUnits.stripUnits(reading.laserMonitor)
                };

            /// <summary>
            /// Inverse of extractElsReading.
            /// </summary>
            public static PB.Readings.ElsReading makeElsReading(ElsReading reading)
            {
                // The counts are stored unsigned, so only non-negative counts come back as the
                // same number; -1 would be written as 4294967295.
                var protoObj = new PB.Readings.ElsReading
                {
                    Time = MeasurementUnits.stripUnits(reading.time),
                    Temperature = MeasurementUnits.stripUnits(reading.temperature),
                    Intensity = MeasurementUnits.stripUnits(reading.intensity),
                    Current = MeasurementUnits.stripUnits(reading.current),
                    Voltage = MeasurementUnits.stripUnits(reading.voltage),
                    NumEFieldOscillations = (uint)reading.numEFieldOscillations,
                    IntervalNum = (uint)reading.intervalNum,
                    PalsAmplitude = MeasurementUnits.stripUnits(reading.palsAmplitude),
                    NumOfIntervalsLeft = (uint)reading.numIntervalsLeft
                };
                // Positive and negative data are copied as they are, while current and voltage
                // data are stripped of units. Each list keeps its order.
                protoObj.PosData.Add(reading.posData);
                protoObj.NegData.Add(reading.negData);
                protoObj.CurrentData.Add(reading.currentData.Select(MeasurementUnits.stripUnits));
                protoObj.VoltageData.Add(reading.voltageData.Select(MeasurementUnits.stripUnits));
                return protoObj;
            }

            public static PB.Readings.PressurizationData makePressurization(D.PressurizationData pressurization)
            {
                var protoObj = new PB.Readings.PressurizationData();
                // Pressures keep their order. The message is always created, so a value written
                // here never reads back as None.
                protoObj.Pressure.Add(pressurization.pressure.Select(MeasurementUnits.stripUnits));
                return protoObj;
            }

            /// <summary>
            /// The phase factor goes out unchanged, and extractElectrodeInfo reads a stored 0 back
            /// as 1.
            /// </summary>
            public static PB.Readings.ElectrodeInfo makeElectrodeInfo(D.ElectrodeInfo electrodeInfo) =>
                new PB.Readings.ElectrodeInfo { DistanceCm = MeasurementUnits.stripUnits(electrodeInfo.distance), AreaCm2 = MeasurementUnits.stripUnits(electrodeInfo.area), PhaseFactor = electrodeInfo.phaseFactor };

            public static PB.Readings.ElsData makeElsData(D.ElsData elsData)
            {
                // Frequencies are always written, so extractElsData finds them set. The count is
                // stored unsigned.
                var protoObj = new PB.Readings.ElsData
                {
                    Frequencies = new PB.Readings.ElsFrequencies
                    {
                        Start = MeasurementUnits.stripUnits(elsData.frequencies.start),
                        Increment = MeasurementUnits.stripUnits(elsData.frequencies.increment),
                        Length = (uint)elsData.frequencies.number
                    }
                };
                // Readings keep their order.
                protoObj.Readings.Add(elsData.readings.Select(makeElsReading));
                return protoObj;
            }
        }
    }

    public static partial class CalculatedResult
    {
        public static partial class P2D
        {
            /// <summary>
            /// Only OkResult yields values. Any other result type reads as an error carrying the
            /// stored message, and the value fields are then ignored.
            /// </summary>
            public static FSharpResult<D.CumulantsResults, string> extractCumulantsResult(PB.CalculatedResult.CumulantsResult c) =>
                c.ResultType == PB.Common.ResultType.OkResult
                    ? FSharpResult<D.CumulantsResults, string>.NewOk(new D.CumulantsResults(c.DecayTime.addUnits(), c.PercentPolyD.addUnits(), c.Radius.addUnits(), c.DiffCoeff.addUnits(), c.Baseline, c.Amplitude, c.SosError.addUnits()))
                    : FSharpResult<D.CumulantsResults, string>.NewError(c.ErrorMessage);

            public static D.RawResultDataPoint extractRawResultDataPoint(PB.CalculatedResult.RawResultDataPoint p) =>
                new D.RawResultDataPoint(p.PctIntensity.addUnits(), p.PctMass.addUnits(), p.PctNumber.addUnits(), p.DecayTime.addUnits(), p.Radius.addUnits());

            /// <summary>
            /// An unset particle concentration reads as None. A set one becomes Ok or Error by its
            /// own result type.
            /// </summary>
            public static D.PeakValue extractPeakValue(PB.CalculatedResult.PeakValue p) =>
                new D.PeakValue(
                    p.PctIntensity.addUnits(), p.PctMass.addUnits(), p.PctNumber.addUnits(), p.DecayTime.addUnits(), p.Radius.addUnits(),
                    p.FirstRawDataIndex, p.NumRawDataPoints, p.PctPolyDisp.addUnits(),
                    p.ParticleConcentration == null
                        ? null
                        : FSharpOption<FSharpResult<double, string>>.Some(p.ParticleConcentration.ResultType == PB.Common.ResultType.OkResult
                            ? FSharpResult<double, string>.NewOk(p.ParticleConcentration.Pc.addUnits())
                            : FSharpResult<double, string>.NewError(p.ParticleConcentration.ErrorMessage)));

            /// <summary>
            /// Raw results, each peak list and the fit values keep their stored order. As with
            /// cumulants, only OkResult yields values.
            /// </summary>
            public static FSharpResult<D.RegularizationResults, string> extractRegularizationResults(PB.CalculatedResult.RegularizationResults r) =>
                r.ResultType == PB.Common.ResultType.OkResult
                    ? FSharpResult<D.RegularizationResults, string>.NewOk(new D.RegularizationResults(
                        r.RawResults.Select(extractRawResultDataPoint).ToArray(),
                        r.IntensityPeaks.Select(extractPeakValue).ToArray(),
                        r.MassPeaks.Select(extractPeakValue).ToArray(),
                        r.NumberPeaks.Select(extractPeakValue).ToArray(),
                        r.FitValues.ToArray()))
                    : FSharpResult<D.RegularizationResults, string>.NewError(r.ErrorMessage);

            /// <summary>
            /// Inverse of makeElsDataAndResults.
            /// </summary>
            public static FSharpOption<D.ElsDataAndResults> extractElsDataAndResults(PB.CalculatedResult.ElsDataAndResults els) =>
                els == null
                    ? null
                    : FSharpOption<D.ElsDataAndResults>.Some(new D.ElsDataAndResults(
                        els.Conductivity.addUnits(),
                        els.EFieldMode == null ? null : FSharpOption<D.ElsEFieldMode>.Some(Reading.P2D.extractEFieldMode(els.EFieldMode)),
                        els.RadiusData == null ? null : FSharpOption<D.ElsData>.Some(Reading.P2D.extractElsData(els.RadiusData)),
                        els.MobilityData == null ? null : FSharpOption<D.ElsData>.Some(Reading.P2D.extractElsData(els.MobilityData)),
                        Reading.P2D.extractElectrodeInfo(els.ElectrodeInfo),
                        els.CenterFrequency.addUnits(),
                        els.ElsDetectorIsSaturated,
                        extractElsResults(els.Results)));
        }

        public static partial class D2P
        {
            public static PB.CalculatedResult.RawResultDataPoint makeRawResultDataPoint(D.RawResultDataPoint p) =>
                new PB.CalculatedResult.RawResultDataPoint { PctIntensity = p.pctIntensity.stripUnits(), PctMass = p.pctMass.stripUnits(), PctNumber = p.pctNumber.stripUnits(), DecayTime = p.decayTime.stripUnits(), Radius = p.radius.stripUnits() };

            /// <summary>
            /// The result type tag, the value of a succeeded calculation and the text of a failed
            /// one, as the three optional-calculation messages store them.
            /// </summary>
            private static Tuple<PB.Common.CalculationResultType, double, string> calculationParts(D.OptionalCalculation<double> calculation) =>
                calculation is D.OptionalCalculation<double>.CalculationSucceeded succeeded
                    ? Tuple.Create(PB.Common.CalculationResultType.OkCalculation, succeeded.Item.stripUnits(), "")
                    : calculation is D.OptionalCalculation<double>.CalculationFailed failed
                        ? Tuple.Create(PB.Common.CalculationResultType.ErrorCalculation, 0.0, failed.Item)
                        : Tuple.Create(PB.Common.CalculationResultType.NoCalculation, 0.0, "");

            /// <summary>
            /// All three optional calculations go through calculationParts. Both a missing
            /// calculation and a failure store 0 as the value, and only a failure stores text.
            /// </summary>
            public static PB.CalculatedResult.MolarMassCalculation makeMolarMassCalculation(D.OptionalCalculation<double> molarMass)
            {
                var parts = calculationParts(molarMass);
                return new PB.CalculatedResult.MolarMassCalculation { CalResultType = parts.Item1, MolarMass = parts.Item2, ErrorMessage = parts.Item3 };
            }

            public static PB.CalculatedResult.ParticleConcentrationCalculation makeParticleConcentrationCalculation(D.OptionalCalculation<double> particleConcentration)
            {
                var parts = calculationParts(particleConcentration);
                return new PB.CalculatedResult.ParticleConcentrationCalculation { CalResultType = parts.Item1, ParticleConcentration = parts.Item2, ErrorMessage = parts.Item3 };
            }

            public static PB.CalculatedResult.TurbidityCalculation makeTurbidityCalculation(D.OptionalCalculation<double> turbidity)
            {
                var parts = calculationParts(turbidity);
                return new PB.CalculatedResult.TurbidityCalculation { CalResultType = parts.Item1, Turbidity = parts.Item2, ErrorMessage = parts.Item3 };
            }
        }
    }

    public static partial class Plate
    {
        public static partial class P2D
        {
            /// <summary>
            /// When the info message is set, its Well must be set too, because an unset message
            /// field is null.
            /// </summary>
            public static FSharpOption<Core.Plates.CollectionInfo> extractPlateCollectionInfo(PB.Plate.PlateCollectionInfo info) =>
                info == null
                    ? null
                    : FSharpOption<Core.Plates.CollectionInfo>.Some(new Core.Plates.CollectionInfo(info.MeasId, info.MeasNum, info.ScanNum, new PlateTypes.Position(info.Well.Row, info.Well.Col)));

            /// <summary>
            /// Inverse of makePlate. A plate's offsets are stored without a temperature; they read
            /// back at the 20 °C reference.
            /// </summary>
            public static Core.Plates.Plate extractPlate(PB.Plate.Plate plate) =>
                new Core.Plates.Plate(
                    plate.Name,
                    ListModule.OfSeq(plate.PlateCalibrations.Select(c => new Core.Plates.PlateCalibration(MeasurementUnits.addUnits(c.AttenuationLevel), MeasurementUnits.addUnits(c.CalibrationConstant)))),
                    ListModule.OfSeq(plate.SolventOffsets.Select(o => new CT.SolventOffset(o.SolventName, MeasurementUnits.addUnits(o.Offset), 20.0))));
        }

        public static partial class D2P
        {
            public static PB.Plate.Plate makePlate(Core.Plates.Plate plate)
            {
                var protoObj = new PB.Plate.Plate { Name = plate.name };
                // extractPlate reads these offsets back with a temperature of 20.
                protoObj.SolventOffsets.Add(makePlateSolventOffsets(plate.solventOffsets));
                // Calibrations keep their order, so the list reads back as written.
                protoObj.PlateCalibrations.Add(makePlateCalConstant(plate.calibrations));
                return protoObj;
            }

            public static PB.Plate.PlateCollectionInfo makePlateCollectionInfo(Core.Plates.CollectionInfo info) =>
                new PB.Plate.PlateCollectionInfo { MeasId = info.measId, MeasNum = info.measNum, ScanNum = info.scanNum, Well = new PB.Plate.Position { Row = info.well.row, Col = info.well.col } };
        }
    }

    public static partial class Parameters
    {
        public static partial class P2D
        {
            /// <summary>
            /// A target needs both the end temperature and the step per scan; either one alone
            /// reads as no target.
            /// </summary>
            internal static FSharpOption<UP.TemperatureTarget> extractTemperatureTarget(PB.UserParameters.PlateUserParameters userParams, Unit unitVar) =>
                userParams.HasEndTemperature && userParams.HasDeltaTPerScan
                    ? FSharpOption<UP.TemperatureTarget>.Some(new UP.TemperatureTarget(MeasurementUnits.addUnits(userParams.EndTemperature), MeasurementUnits.addUnits(userParams.DeltaTPerScan)))
                    : null;

            public static UP.ElsParameters extractElsParameters(PB.Parameters.ElsParameters els) =>
                new UP.ElsParameters(
                    extractZetaPotentialModel(els.ZetaPotentialModel),
                    MeasurementUnits.addUnits(els.IonicStrength),
                    els.UseRhFromDlsMeasurement,
                    MeasurementUnits.addUnits(els.RH),
                    MeasurementUnits.addUnits(els.ElectricFieldFrequency),
                    MeasurementUnits.addUnits(els.ElsCollectionPeriod),
                    els.AdaptiveElsCollectionOn,
                    MeasurementUnits.addUnits(els.AdaptiveRelativeStdErrorThreshold),
                    MeasurementUnits.addUnits(els.AdaptiveAbsoluteStdErrorThreshold),
                    extractAdaptiveFieldStrength(els.AdaptiveFieldStrength),
                    MeasurementUnits.addUnits(els.MaxElsCollectionPeriod),
                    MeasurementUnits.addUnits(els.NominalFieldStrength));

            /// <summary>
            /// Inverse of the Sls / Pc fields makeCuvetteUserParameter writes: either, both or
            /// neither may be set.
            /// </summary>
            public static UP.SlsParameters extractSlsParameters(PB.Parameters.SlsParameters sls, PB.Parameters.ParticleConcParameters pc, IC.SlsConstants slsConstants, IC.WavelengthClass wavelengthClass)
            {
                // An unset Sls message means no molar-mass parameters. The SLS constants come from
                // the caller, not from the message.
                var molarMass = sls == null
                    ? null
                    : FSharpOption<UP.MolarMassParameters>.Some(new UP.MolarMassParameters(slsConstants, sls.RgModel, MeasurementUnits.addUnits(sls.A2), MeasurementUnits.addUnits(sls.C), MeasurementUnits.addUnits(sls.Dndc)));
                // The material name is read through extractPcMaterialName, using the wavelength
                // class passed in.
                var particleConc = pc == null
                    ? null
                    : FSharpOption<UP.ParticleConcParamaters>.Some(new UP.ParticleConcParamaters(slsConstants, extractPcMaterialName(pc, wavelengthClass), pc.SampleRealRi, pc.SampleImaginaryRi));
                // Both set gives the combined case, exactly one gives that case alone, and neither
                // gives NoSls. A message with only Pc set, for example, reads as
                // ParticleConcentration.
                if (molarMass != null && particleConc != null)
                {
                    return UP.SlsParameters.NewMolarMassAndParticleConcentration(new UP.MolarMassAndParticleConcParameters(molarMass, particleConc));
                }
                return molarMass != null ? UP.SlsParameters.NewMolarMass(molarMass.Value)
                    : particleConc != null ? UP.SlsParameters.NewParticleConcentration(particleConc.Value)
                    : UP.SlsParameters.NoSls;
            }
        }

        public static partial class D2P
        {
            public static PB.Parameters.SlsParameters makeSlsParameters(UP.MolarMassParameters molarMass) =>
                new PB.Parameters.SlsParameters { A2 = MeasurementUnits.stripUnits(molarMass.A2), C = MeasurementUnits.stripUnits(molarMass.C), Dndc = MeasurementUnits.stripUnits(molarMass.dndc), RgModel = molarMass.rgModel };

            /// <summary>
            /// The material properties version is always written as 1.
            /// </summary>
            public static PB.Parameters.ParticleConcParameters makeParticleConcentrationParams(UP.ParticleConcParamaters particleConc) =>
                new PB.Parameters.ParticleConcParameters { MaterialName = particleConc.material, SampleRealRi = particleConc.sampleRealRi, SampleImaginaryRi = particleConc.sampleImaginaryRi, MaterialPropertiesVersion = 1 };
        }
    }

    public static partial class UserParameters
    {
        public static partial class P2D
        {
            /// <summary>
            /// Inverse of makeCuvetteUserParameter.
            /// </summary>
            public static UP.CuvetteUserParameters extractUserCuvetteParameters(PB.UserParameters.CuvetteUserParameters userParams, IC.SlsConstants slsConstants) =>
                new UP.CuvetteUserParameters(
                    userParams.NumberOfMeasurements,
                    userParams.NumberOfAcquisitions,
                    MeasurementUnits.addUnits(userParams.AcquisitionTime),
                    MeasurementUnits.addUnits(userParams.Temperature),
                    Parameters.P2D.extractTemperatureLock(userParams.TemperatureLock),
                    userParams.Pressurize,
                    MeasurementUnits.addUnits(userParams.EquilibrationTime),
                    Solvent.P2D.extractSolvent(userParams.Solvent),
                    Cuvette.P2D.extractCuvette(userParams.Cuvette),
                    Parameters.P2D.extractSlsParameters(userParams.Sls, userParams.Pc, slsConstants, Parameters.P2D.extractWavelengthClass(userParams.WavelengthClass)),
                    userParams.HasPostCollectionSetpoint ? FSharpOption<double>.Some(MeasurementUnits.addUnits(userParams.PostCollectionSetpoint)) : null,
                    userParams.DisableLaser,
                    userParams.Els == null ? null : FSharpOption<UP.ElsParameters>.Some(Parameters.P2D.extractElsParameters(userParams.Els)));

            /// <summary>
            /// Inverse of makePlateUserParameter. The per-well parameters are not stored, so they
            /// read back empty.
            /// </summary>
            public static UP.PlateUserParameters extractPlateUserParameters(PB.UserParameters.PlateUserParameters userParams) =>
                new UP.PlateUserParameters(
                    userParams.NumberOfMeasurements,
                    userParams.NumberOfAcquisitions,
                    userParams.NumberOfScans,
                    MeasurementUnits.addUnits(userParams.AcquisitionTime),
                    Parameters.P2D.extractTemperatureRamp(userParams),
                    MeasurementUnits.addUnits(userParams.StartTemperature),
                    userParams.WaitForInitialTemperatureLock,
                    userParams.N2PurgeAlwaysOn,
                    userParams.CaptureImage,
                    MeasurementUnits.addUnits(userParams.TimeBetweenMeasurements),
                    MeasurementUnits.addUnits(userParams.TimeBetweenScans),
                    userParams.HasMeasurementsLabel ? FSharpOption<string>.Some(userParams.MeasurementsLabel) : null,
                    userParams.HasPostCollectionSetpoint ? FSharpOption<double>.Some(MeasurementUnits.addUnits(userParams.PostCollectionSetpoint)) : null,
                    userParams.DisableLaser,
                    userParams.AutoAttenuationEnable,
                    userParams.HasLaserPower ? FSharpOption<double>.Some(MeasurementUnits.addUnits(userParams.LaserPower)) : null,
                    userParams.HasAttenuationLevel ? FSharpOption<double>.Some(MeasurementUnits.addUnits(userParams.AttenuationLevel)) : null,
                    Parameters.P2D.extractWellCount(userParams.NumberOfWells),
                    ListModule.OfSeq(userParams.SelectedWells.Select(w => new PlateTypes.Position(w.Row, w.Col))),
                    FSharpList<UP.WellParameters>.Empty,
                    string.IsNullOrEmpty(userParams.PlateTemplateCsv) ? null : FSharpOption<string>.Some(userParams.PlateTemplateCsv),
                    Parameters.P2D.extractWorkflow(userParams.Workflow),
                    Plate.P2D.extractWellSealant(userParams.WellSealing),
                    userParams.SelectedPlate == null ? null : FSharpOption<Core.Plates.Plate>.Some(Plate.P2D.extractPlate(userParams.SelectedPlate)),
                    ListModule.OfSeq(userParams.Plates.Select(Plate.P2D.extractPlate)),
                    ListModule.OfSeq(userParams.Samples.Select(Sample.P2D.extractSample)),
                    ListModule.OfSeq(userParams.UserSolvents.Select(Solvent.P2D.extractSolvent)),
                    ListModule.OfSeq(userParams.UserDefinedParameters.Select(UserDefinedParam.P2D.extractUserDefinedParam)));
        }
    }

    public static class UserDefinedParam
    {
        public static class P2D
        {
            public static UP.UserDefinedParam extractUserDefinedParam(PB.Parameters.UserDefinedParam param) =>
                new UP.UserDefinedParam(param.Name, param.Value, param.Unit);
        }

        public static class D2P
        {
            /// <summary>
            /// Name, value and unit are copied as they are. Protobuf string setters throw on null,
            /// so each must be non-null.
            /// </summary>
            public static PB.Parameters.UserDefinedParam makeUserDefinedParam(UP.UserDefinedParam param) =>
                new PB.Parameters.UserDefinedParam { Name = param.name, Value = param.value, Unit = param.unit };
        }
    }

    public static partial class Presets
    {
        public static partial class P2D
        {
            /// <summary>
            /// A preset keeps only the names of its solvent and cuvette: a default solvent of that
            /// name is taken when there is one, else water's properties under the name, and the
            /// cuvette is the default quartz one under the name.
            /// </summary>
            public static UP.CuvetteUserParameters extractCuvettePreset(PB.Presets.CuvetteUserParametersPreset preset, IC.SlsConstants slsConstants)
            {
                var water = Core.Solvents.water;
                // The lookup compares names exactly, case included. With no match the solvent
                // keeps the preset's name and id 0, but takes water's refractive index, viscosity
                // and dielectric constant.
                var solvent = Core.Solvents.defaultSolvents.FirstOrDefault(s => s.name == preset.SolventName)
                    ?? new Core.Solvents.Solvent(0, preset.SolventName, water.refractiveIndex, water.viscosity, water.dielectricConstant);
                var quartz = Core.Cuvettes.defaultQuartz;
                // Only the name comes from the preset. Calibration, offsets, id, volume, turbidity
                // and serial number are those of the default quartz cuvette.
                var cuvette = new Core.Cuvettes.Cuvette(0, preset.CuvetteName, quartz.calibrationConstant, quartz.solventOffsets, quartz.cuvetteId, quartz.cuvetteVolume, quartz.turbidity, quartz.serialNumber);
                // DisableLaser is not kept in a preset and always reads as false. The
                // post-collection set point counts only when its Has flag is set.
                return new UP.CuvetteUserParameters(
                    preset.NumberOfMeasurements,
                    preset.NumberOfAcquisitions,
                    MeasurementUnits.addUnits(preset.AcquisitionTime),
                    MeasurementUnits.addUnits(preset.Temperature),
                    Parameters.P2D.extractTemperatureLock(preset.TemperatureLock),
                    preset.Pressurize,
                    MeasurementUnits.addUnits(preset.EquilibrationTime),
                    solvent,
                    cuvette,
                    Parameters.P2D.extractSlsParameters(preset.Sls, preset.Pc, slsConstants, Parameters.P2D.extractWavelengthClass(preset.WavelengthClass)),
                    preset.HasPostCollectionSetpoint ? FSharpOption<double>.Some(MeasurementUnits.addUnits(preset.PostCollectionSetpoint)) : null,
                    false,
                    preset.Els == null ? null : FSharpOption<UP.ElsParameters>.Some(Parameters.P2D.extractElsParameters(preset.Els)));
            }
        }

        public static partial class D2P
        {
            public static PB.Presets.CuvetteUserParametersPreset makeCuvettePreset(UP.CuvetteUserParameters userParams, TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType instrumentType)
            {
                // The solvent and cuvette go out by name only, so extractCuvettePreset rebuilds
                // them from defaults. The wavelength class comes from the instrument type, not
                // from the parameters.
                var preset = new PB.Presets.CuvetteUserParametersPreset
                {
                    NumberOfMeasurements = userParams.numberOfMeasurements,
                    NumberOfAcquisitions = userParams.numberOfAcquisitions,
                    AcquisitionTime = MeasurementUnits.stripUnits(userParams.acquisitionTime),
                    Temperature = MeasurementUnits.stripUnits(userParams.temperature),
                    EquilibrationTime = MeasurementUnits.stripUnits(userParams.equilibrationTime),
                    SolventName = userParams.solvent.name,
                    CuvetteName = userParams.cuvette.name,
                    TemperatureLock = Parameters.D2P.makeTemperatureLock(userParams.temperatureLock),
                    PostCollectionSetpoint = Parameters.D2P.makePostCollectionSetPoint(userParams.postCollectionSetPoint),
                    HasPostCollectionSetpoint = userParams.postCollectionSetPoint != null,
                    WavelengthClass = Parameters.D2P.makeWavelengthClass(Instrument.Common.instrumentTypeToWavelengthClass(instrumentType)),
                    Pressurize = userParams.pressurize
                };
                // Each optional block is written only when present, and the reader treats unset
                // messages as absent. Molar mass, particle concentration and ELS parameters
                // therefore round-trip independently.
                if (userParams.slsParameters.MolarMassParams != null)
                {
                    preset.Sls = Parameters.D2P.makeSlsParameters(userParams.slsParameters.MolarMassParams.Value);
                }
                if (userParams.slsParameters.ParticleConcentrationParams != null)
                {
                    preset.Pc = Parameters.D2P.makeParticleConcentrationParams(userParams.slsParameters.ParticleConcentrationParams.Value);
                }
                if (userParams.elsParameters != null)
                {
                    preset.Els = Parameters.D2P.makeElsParameters(userParams.elsParameters.Value);
                }
                return preset;
            }
        }
    }

    public static partial class LegacyParameters
    {
        public static class D2P
        {
            /// <summary>
            /// Both flags start false, so a reader can tell a missing parameter block from one
            /// filled with zeros.
            /// </summary>
            public static PB.Parameters.LegacySLSParameters makeLegacySlsParameters(UP.SlsParameters slsParameters)
            {
                var legacy = new PB.Parameters.LegacySLSParameters { HasParameters = false, HasParticleConcParameters = false };
                // The molar-mass fields are filled only together with their flag; otherwise they
                // keep their protobuf defaults.
                if (slsParameters.MolarMassParams != null)
                {
                    var molarMass = slsParameters.MolarMassParams.Value;
                    legacy.HasParameters = true;
                    legacy.A2 = MeasurementUnits.stripUnits(molarMass.A2);
                    legacy.C = MeasurementUnits.stripUnits(molarMass.C);
                    legacy.Dndc = MeasurementUnits.stripUnits(molarMass.dndc);
                    legacy.RgModel = molarMass.rgModel;
                }
                // The particle-concentration fields are filled only together with their flag.
                if (slsParameters.ParticleConcentrationParams != null)
                {
                    var particleConc = slsParameters.ParticleConcentrationParams.Value;
                    legacy.HasParticleConcParameters = true;
                    legacy.MaterialName = particleConc.material;
                    legacy.SampleRealRi = particleConc.sampleRealRi;
                    legacy.SampleImaginaryRi = particleConc.sampleImaginaryRi;
                    // This is the same version value makeParticleConcentrationParams writes.
                    legacy.MaterialPropertiesVersion = 1;
                }
                return legacy;
            }
        }
    }

    public static partial class LegacyReading
    {
        public static partial class P2D
        {
            /// <summary>
            /// Orders RehydrationLegacyElsData after the field mode: conductivity, electrode info,
            /// mobility data, radius data, saturation flag.
            /// </summary>
            internal static int compareRemaining(RehydrationLegacyElsData @this, RehydrationLegacyElsData obj, Unit unitVar) =>
                compareRemainingWith(LanguagePrimitives.GenericComparer, @this, obj, unitVar);

            internal static int compareRemainingWith(System.Collections.IComparer comp, RehydrationLegacyElsData @this, RehydrationLegacyElsData obj, Unit unitVar)
            {
                // Fields are compared in a fixed order, and the first non-zero result decides.
                // Changing the order changes how sorted collections of these records are ordered.
                int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._conductivity, obj._conductivity);
                if (result != 0) return result;
                result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._electrodeInfo, obj._electrodeInfo);
                if (result != 0) return result;
                result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._mobilityData, obj._mobilityData);
                if (result != 0) return result;
                result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._radiusData, obj._radiusData);
                if (result != 0) return result;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._elsDetectorIsSaturated, obj._elsDetectorIsSaturated);
            }
        }
    }

    public static partial class Experiment
    {
        public static partial class P2D
        {
            /// <summary>
            /// Continues the ordering after the wavelength: DLS angles, delay times, ELS and SLS
            /// constants, then the instrument name onwards.
            /// </summary>
            internal static int CompareFromDlsAngles(ExperimentInfoRehydrationInfo @this, ExperimentInfoRehydrationInfo obj, Unit unitVar)
            {
                // Unlike the chained form, any non-zero result from the constants is final here.
                int result = compareConstants(LanguagePrimitives.GenericComparer, @this, obj);
                if (result != 0) return result;
                // F# unit is passed as null.
                return CompareFromInstrumentName(@this, obj, null);
            }

            /// <summary>
            /// The chained form of CompareFromDlsAngles. A positive n from the fields before the
            /// DLS angles is returned at once, and these fields are then not compared.
            /// </summary>
            internal static int CompareFromDlsAnglesWith(System.Collections.IComparer comp, ExperimentInfoRehydrationInfo @this, ExperimentInfoRehydrationInfo obj, int n, Unit unitVar)
            {
                if (n > 0)
                {
                    return n;
                }
                // A negative result from the constants ends the comparison here. Zero or a
                // positive result is handed on as the running value to
                // CompareFromInstrumentNameWith.
                int result = compareConstants(comp, @this, obj);
                if (result < 0)
                {
                    return result;
                }
                return CompareFromInstrumentNameWith(comp, @this, obj, result, null);
            }

            private static int compareConstants(System.Collections.IComparer comp, ExperimentInfoRehydrationInfo @this, ExperimentInfoRehydrationInfo obj)
            {
                // DLS angles decide first, then delay times, ELS constants and SLS constants; the
                // first non-zero result is returned.
                int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.dlsAngles, obj.dlsAngles);
                if (result != 0) return result;
                result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.dlsDelayTimes, obj.dlsDelayTimes);
                if (result != 0) return result;
                result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.elsConstants, obj.elsConstants);
                if (result != 0) return result;
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this.slsConstants, obj.slsConstants);
            }
        }
    }
}

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    public static partial class LegacyReading
    {
        public static partial class P2D
        {
            /// <summary>
            /// Readings are read only when their frequency message is set. Without frequencies, the
            /// stored readings give no data. The same helper serves both the mobility and the
            /// radius data.
            /// </summary>
            private static FSharpOption<Reading.P2D.RehydrationElsReadingsData> readingsData(PB.Readings.ElsFrequencies frequencies, Google.Protobuf.Collections.RepeatedField<PB.Readings.ElsReading> readings) =>
                frequencies == null
                    ? null
                    : FSharpOption<Reading.P2D.RehydrationElsReadingsData>.Some(new Reading.P2D.RehydrationElsReadingsData(
                        ListModule.OfSeq(readings.Select(Reading.P2D.extractElsReading)),
                        new D.ElsFrequencies(MeasurementUnits.addUnits(frequencies.Start), MeasurementUnits.addUnits(frequencies.Increment), (int)frequencies.Length)));

            /// <summary>
            /// Inverse of makeLegacyEls, with the radius readings the legacy message may also hold.
            /// </summary>
            public static RehydrationLegacyElsData extractLegacyElsData(PB.Readings.LegacyElsData els) =>
                new RehydrationLegacyElsData(
                    els.EFieldModeCase == PB.Readings.LegacyElsData.EFieldModeOneofCase.ConstantVoltageV
                        ? FSharpOption<Reading.P2D.RehydrationElsEFieldMode>.Some(Reading.P2D.RehydrationElsEFieldMode.NewConstantVoltage(MeasurementUnits.addUnits(els.ConstantVoltageV)))
                        : els.EFieldModeCase == PB.Readings.LegacyElsData.EFieldModeOneofCase.ConstantCurrentMAmps
                            ? FSharpOption<Reading.P2D.RehydrationElsEFieldMode>.Some(Reading.P2D.RehydrationElsEFieldMode.NewConstantCurrent(MeasurementUnits.addUnits(els.ConstantCurrentMAmps)))
                            : null,
                    MeasurementUnits.addUnits(els.Conductivity),
                    els.ElectrodeInfo == null ? new D.ElectrodeInfo(0.0, 0.0, 1.0) : Reading.P2D.extractElectrodeInfo(els.ElectrodeInfo),
                    readingsData(els.MobilityFrequencies, els.Readings),
                    readingsData(els.ElsRadiusFrequencies, els.ElsRadiusReadings),
                    els.ElsDetectorIsSaturated);
        }
    }

    public static partial class LegacyMeasurement
    {
        public static partial class P2D
        {
            /// <summary>
            /// Every acquisition is matched against the same list of instrument states. An unset
            /// ELS message or unset pressurization reads as None.
            /// </summary>
            public static RehydrationLegacyMeasurement extractLegacyMeasurement(FSharpList<PB.Instrument.InstrumentState> instStates, PB.Measurement.LegacyMeasurement meas) =>
                new RehydrationLegacyMeasurement(
                    ListModule.OfSeq(meas.DlsAcquisitions.Select(acq => LegacyReading.P2D.extractLegacyAcquisition(acq, instStates))),
                    meas.Els == null ? null : FSharpOption<LegacyReading.P2D.RehydrationLegacyElsData>.Some(LegacyReading.P2D.extractLegacyElsData(meas.Els)),
                    Reading.P2D.extractPressurizationData(meas.Pressurization));
        }
    }

    public static partial class LegacyExperiment
    {
        public static partial class P2D
        {
            /// <summary>
            /// When the legacy experiment was collected: the time of its first acquisition, or of
            /// its first measurement when no acquisition is stored.
            /// </summary>
            public static FSharpOption<DateTime> extractLegacyCollectionTimestamp(PB.Experiment.LegacyExperimentList experimentList)
            {
                // This is the first measurement across all experiments, in file order. With none
                // stored there is no collection time.
                var measurement = experimentList.Experiments.SelectMany(e => e.Measurements).FirstOrDefault();
                if (measurement == null)
                {
                    return null;
                }
                // The first acquisition's timestamp wins. The measurement's own timestamp is used
                // only when it has no acquisitions.
                string timestamp = measurement.DlsAcquisitions.Count > 0 ? measurement.DlsAcquisitions[0].Timestamp : measurement.Timestamp;
                // TryParseExact is used rather than ParseExact, so a timestamp in any other form,
                // or an empty one, gives no collection time instead of throwing. The pattern has
                // no fraction or zone, so the result has whole seconds and
                // DateTimeKind.Unspecified.
                return DateTime.TryParseExact(timestamp, "yyyyMMddTHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime time)
                    ? FSharpOption<DateTime>.Some(time)
                    : null;
            }

            /// <summary>
            /// Everything needed to recompute and report a legacy experiment: its measurements and
            /// the instrument, sample and parameters of its first experiment.
            /// </summary>
            public static LegacyRehydrationInfo extractLegacyRehydrationInfo(PB.Experiment.LegacyExperimentList experimentList)
            {
                // The instrument message must be set. Its type and SLS constants are read once and
                // used for all measurements.
                var instrument = experimentList.Instrument;
                // The legacy file must hold at least one experiment, because indexing an empty
                // list throws. Instrument state, cuvette, solvent and SLS parameters all come from
                // this first experiment.
                var experiment = experimentList.Experiments[0];
                var instrumentType = Instrument.P2D.extractInstrumentType(instrument.InstrumentType);
                var slsConstants = Instrument.P2D.extractSlsConstants(instrument);
                // Every measurement of every experiment is read against the first experiment's
                // instrument states.
                var instStates = ListModule.OfSeq(experiment.InstrumentStates);
                // Measurements of all experiments are joined in file order. Missing firmware
                // versions or meta info read as empty text.
                return new LegacyRehydrationInfo(
                    ListModule.OfSeq(experimentList.Experiments.SelectMany(e => e.Measurements).Select(m => LegacyMeasurement.P2D.extractLegacyMeasurement(instStates, m))),
                    MeasurementUnits.addUnits(instrument.Wavelength),
                    new IC.DlsConstants(Instrument.P2D.extractDlsAngles(instrument), Instrument.P2D.extractDlsDelayTimes(instrument), 0.0),
                    Cuvette.P2D.extractCuvette(experiment.Cuvette),
                    Solvent.P2D.extractSolvent(experiment.Solvent),
                    LegacyParameters.P2D.extractLegacySlsParameters(experiment.SlsParamaters, slsConstants, instrumentType),
                    LegacyParameters.P2D.extractLegacyEls(experimentList),
                    instrumentType,
                    instrument.NetworkName,
                    instrument.SerialNumber,
                    instrument.FirmwareVersions?.MainDaemon?.Version ?? "",
                    MeasurementUnits.addUnits(experiment.EquilibrationTime),
                    experiment.Pressurized,
                    experimentList.ExperimentMetaInfo?.Operator ?? "",
                    experimentList.ExperimentMetaInfo?.Comments ?? "");
            }
        }

        public static partial class D2P
        {
            /// <summary>
            /// A legacy experiment file: one experiment with the measurements, the instrument and
            /// who ran it.
            /// </summary>
            public static PB.Experiment.LegacyExperimentList makeExperimentListFromCollections(MakeExperimentListFromCollectionsProps props)
            {
                // Protobuf string setters throw ArgumentNullException on null, so a missing
                // operator or comment is written as an empty string.
                var experimentList = new PB.Experiment.LegacyExperimentList
                {
                    Version = 1,
                    Instrument = Instrument.D2P.makeInstrumentFromInfo(props.instInfo),
                    ExperimentMetaInfo = new PB.Experiment.ExperimentMetaInfo { Operator = props.@operator ?? "", Comments = props.comments ?? "" }
                };
                // The file always holds exactly one experiment, which carries every measurement.
                experimentList.Experiments.Add(makeLegacyExperiment(props.measurements, props.userParameters, props.instInfo));
                return experimentList;
            }
        }
    }
}

namespace TORRETO.Dynamo.Management.Storage.Protobuffers.Cuvette
{
    public static class P2D
    {
        /// <summary>
        /// Inverse of makeCuvette. A calibration constant of -1 or an infinity means none; the
        /// per-solvent offset groups are flattened.
        /// </summary>
        public static Core.Cuvettes.Cuvette extractCuvette(PB.Cuvette.Cuvette cuvette)
        {
            double constant = cuvette.CalibrationConstant;
            // makeCuvette writes -1 for no constant, and an infinite value is also taken as none.
            // Any other value, 0 included, is read as a real constant.
            var calibrationConstant = constant == -1.0 || double.IsInfinity(constant) ? null : FSharpOption<double>.Some(MeasurementUnits.addUnits(constant));
            // Groups are flattened in stored order, and each offset takes its group's solvent
            // name. Offsets of one solvent therefore come back next to each other, whatever their
            // order when written.
            var solventOffsets = ListModule.OfSeq(cuvette.SolventOffsets.SelectMany(group =>
                group.Offsets.Select(o => new CT.SolventOffset(group.SolventName, MeasurementUnits.addUnits(o.Offset), MeasurementUnits.addUnits(o.Temperature)))));
            // The array is indexed by the stored cuvette type, so its order must stay the case
            // order of the cuvette id, which makeCuvette writes as the union Tag. A stored value
            // past the last entry throws IndexOutOfRangeException.
            var cuvetteId = new[] { CuvetteId.NoCuvette, CuvetteId.PEEKZetaCell, CuvetteId.MelsaliaQuartz, CuvetteId.MelsaliaDisposable, CuvetteId.MelsaliaDisposableZetaCell, CuvetteId.DipCell, CuvetteId.GenericDlsEls, CuvetteId.GenericDlsOnly }[(int)cuvette.CuvetteType];
            // Any stored volume other than the two known sizes reads as Unknown.
            var cuvetteVolume = cuvette.CuvetteVolume == PB.Cuvette.Cuvette.Types.CuvetteVolume.TwoMicrol ? Core.Cuvettes.CuvetteVolume.TwoMicroLiters
                : cuvette.CuvetteVolume == PB.Cuvette.Cuvette.Types.CuvetteVolume.FourtyfiveMicrol ? Core.Cuvettes.CuvetteVolume.FourtyFiveMicroLiters
                : Core.Cuvettes.CuvetteVolume.Unknown;
            // No calibration message means no turbidity calibration. When one is present, its
            // three arrays keep their stored order.
            var turbidity = cuvette.TurbidityCalibration == null ? null : FSharpOption<CT.TurbidityCalibration>.Some(new CT.TurbidityCalibration(
                MeasurementUnits.addUnits(cuvette.TurbidityCalibration.Offset),
                MeasurementUnits.addUnits(cuvette.TurbidityCalibration.Slope),
                MeasurementUnits.addUnits(cuvette.TurbidityCalibration.LaserPower),
                MeasurementUnits.addUnits(cuvette.TurbidityCalibration.FilterThreshold),
                cuvette.TurbidityCalibration.RSquared,
                cuvette.TurbidityCalibration.NormalizedVoltage.Select(MeasurementUnits.addUnits).ToArray(),
                cuvette.TurbidityCalibration.TurbidityData.Select(MeasurementUnits.addUnits).ToArray(),
                cuvette.TurbidityCalibration.GoodData.Select(g => g != 0).ToArray()));
            // makeCuvette writes a missing serial number as an empty string, so an empty serial
            // number reads as none.
            var serialNumber = cuvette.SerialNumber == "" ? null : FSharpOption<string>.Some(cuvette.SerialNumber);
            // The record id is not stored; every cuvette read here has id 0.
            return new Core.Cuvettes.Cuvette(0, cuvette.Name, calibrationConstant, solventOffsets, cuvetteId, cuvetteVolume, turbidity, serialNumber);
        }
    }

    public static class D2P
    {
        /// <summary>
        /// Offsets are grouped per solvent name in their first-seen order; no calibration
        /// constant is written as -1.
        /// </summary>
        public static PB.Cuvette.Cuvette makeCuvette(Core.Cuvettes.Cuvette cuvette)
        {
            // CuvetteType is the cuvette id's union Tag cast to the enum, so the proto enum's
            // numbering, the case order and the table in extractCuvette must all stay in step.
            var protoObj = new PB.Cuvette.Cuvette
            {
                Name = cuvette.name,
                CalibrationConstant = cuvette.calibrationConstant == null ? -1.0 : MeasurementUnits.stripUnits(cuvette.calibrationConstant.Value),
                CuvetteType = (PB.Cuvette.CuvetteType)cuvette.cuvetteId.Tag,
                CuvetteVolume = cuvette.cuvetteVolume.IsTwoMicroLiters ? PB.Cuvette.Cuvette.Types.CuvetteVolume.TwoMicrol
                    : cuvette.cuvetteVolume.IsFourtyFiveMicroLiters ? PB.Cuvette.Cuvette.Types.CuvetteVolume.FourtyfiveMicrol
                    : PB.Cuvette.Cuvette.Types.CuvetteVolume.Unknown,
                SerialNumber = cuvette.serialNumber == null ? "" : cuvette.serialNumber.Value
            };
            // GroupBy keeps the order in which names first appear and the order of offsets within
            // each name. Names compare exactly, so names differing only in case form separate
            // groups.
            foreach (var group in cuvette.solventOffsets.GroupBy(o => o.name))
            {
                var offsets = new PB.Cuvette.SolventOffsets { SolventName = group.Key };
                offsets.Offsets.Add(group.Select(o => new PB.Cuvette.SolventOffset { Temperature = MeasurementUnits.stripUnits(o.temperature), Offset = MeasurementUnits.stripUnits(o.offset) }));
                protoObj.SolventOffsets.Add(offsets);
            }
            // The turbidity message is written only when a calibration exists, and extractCuvette
            // reads its absence as none.
            if (cuvette.turbidity != null)
            {
                var turbidity = cuvette.turbidity.Value;
                var calibration = new PB.Common.TurbidityCalibration
                {
                    Offset = MeasurementUnits.stripUnits(turbidity.offset),
                    Slope = MeasurementUnits.stripUnits(turbidity.slope),
                    LaserPower = MeasurementUnits.stripUnits(turbidity.laserPower),
                    FilterThreshold = MeasurementUnits.stripUnits(turbidity.filterThreshold),
                    RSquared = turbidity.rSquared
                };
                calibration.NormalizedVoltage.Add(turbidity.normalizedVoltage.Select(MeasurementUnits.stripUnits));
                calibration.TurbidityData.Add(turbidity.turbidity.Select(MeasurementUnits.stripUnits));
                // Flags are stored as the integers 1 and 0. extractCuvette treats any non-zero
                // value as good, so these two values round-trip.
                calibration.GoodData.Add(turbidity.goodData.Select(g => g ? 1 : 0));
                protoObj.TurbidityCalibration = calibration;
            }
            return protoObj;
        }
    }
}

namespace TORRETO.Dynamo.Management.Storage.Protobuffers.Color
{
    using Colors = TORRETO.DynamoCore.Common.ColorStore;
    using TouchPb = TORRETO.Dynamo.TouchProtocolBuffers;

    public static class P2D
    {
        /// <summary>
        /// Every colour message must be set, because an unset one is null and reading its channels
        /// throws NullReferenceException.
        /// </summary>
        private static Colors.ColorRGB colorFromPb(TouchPb.ColorRGB color) => new Colors.ColorRGB(color.Red, color.Green, color.Blue);

        /// <summary>
        /// The message holds the colours only; the store's id and name are set by the caller.
        /// </summary>
        public static Colors.ColorScheme colorStoreFromPb(TouchPb.ColorStore store) =>
            new Colors.ColorScheme(
                0,
                "",
                new Colors.ThemeColor(colorFromPb(store.Background), colorFromPb(store.Card), colorFromPb(store.Selection), colorFromPb(store.Banner), colorFromPb(store.Text), colorFromPb(store.ErrorText), colorFromPb(store.WarningText), colorFromPb(store.TopToolbar), colorFromPb(store.SecondaryText)),
                new Colors.WellSelectionColor(colorFromPb(store.WellBlank), colorFromPb(store.WellSelected), colorFromPb(store.WellProgressCollected), colorFromPb(store.WellProgressCollecting), colorFromPb(store.WellResultsSelected), colorFromPb(store.WellResultsMax), colorFromPb(store.WellResultsMin), colorFromPb(store.WellResultsInvalid)),
                new Colors.WellDataQualityColor(colorFromPb(store.WellDataQualityGood), colorFromPb(store.WellDataQualityCaution), colorFromPb(store.WellDataQualityError), colorFromPb(store.WellDataQualityUnknown)));
    }

    public static class D2P
    {
        private static TouchPb.ColorRGB colorToPb(Colors.ColorRGB color) => new TouchPb.ColorRGB { Red = color.red, Green = color.green, Blue = color.blue };

        /// <summary>
        /// All 21 colours are always written, so colorStoreFromPb finds each one set. The scheme's
        /// id and name are not stored.
        /// </summary>
        public static TouchPb.ColorStore colorStoreToPb(Colors.ColorScheme store) =>
            new TouchPb.ColorStore
            {
                Background = colorToPb(store.themeColors.background),
                Card = colorToPb(store.themeColors.card),
                Selection = colorToPb(store.themeColors.selection),
                Banner = colorToPb(store.themeColors.banner),
                Text = colorToPb(store.themeColors.text),
                ErrorText = colorToPb(store.themeColors.errorText),
                WarningText = colorToPb(store.themeColors.warningText),
                TopToolbar = colorToPb(store.themeColors.topToolbar),
                SecondaryText = colorToPb(store.themeColors.secondaryText),
                WellBlank = colorToPb(store.wellSelectionColors.blank),
                WellSelected = colorToPb(store.wellSelectionColors.selected),
                WellProgressCollected = colorToPb(store.wellSelectionColors.progressCollected),
                WellProgressCollecting = colorToPb(store.wellSelectionColors.progressCollecting),
                WellResultsSelected = colorToPb(store.wellSelectionColors.resultsSelected),
                WellResultsMax = colorToPb(store.wellSelectionColors.resultsMax),
                WellResultsMin = colorToPb(store.wellSelectionColors.resultsMin),
                WellResultsInvalid = colorToPb(store.wellSelectionColors.resultsInvalid),
                WellDataQualityGood = colorToPb(store.wellDataQualityColors.good),
                WellDataQualityCaution = colorToPb(store.wellDataQualityColors.caution),
                WellDataQualityError = colorToPb(store.wellDataQualityColors.error),
                WellDataQualityUnknown = colorToPb(store.wellDataQualityColors.unknown)
            };
    }
}
