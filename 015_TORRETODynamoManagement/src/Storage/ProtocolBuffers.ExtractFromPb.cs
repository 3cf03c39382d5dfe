/*
 * Converts legacy protocol-buffer messages into the F# domain records used to rehydrate stored
 * experiments and project-library items such as cuvettes, solvents, leak checks and turbidity
 * calibrations. extractMeasurements reads only the first experiment and pairs each measurement
 * with the instrument state at the same index. For each measurement it builds the DLS channel
 * readings, the optional backscatter and SLS readings, and the ELS data from extractElsData.
 * Optional pieces are returned as FSharpOption values, and assigning null gives F# None. Proto3
 * fields that read as 0.0 or "" when unset are usually treated as missing and replaced by
 * defaults. Unsupported enum values or counts either fall back to a default or throw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.FsUtilities.MeasurementUnits;
using Pb = TORRETO.Dynamo.ProtocolBuffers;
using TouchPb = TORRETO.Dynamo.TouchProtocolBuffers;
using DlsConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants;
using SlsConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants.SlsConstants;
using DlsAngles = TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsAngles;
using ElsConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants.ElsConstants;
using DlsAngle = TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle;
using ElsReading = TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading;
using DlsReading = TORRETO.DynamoCore.Instrument.Data.Readings.DlsReading;
using SlsReading = TORRETO.DynamoCore.Instrument.Data.Readings.SlsReading;
using ElsFrequencies = TORRETO.DynamoCore.Common.Measurements.ElsFrequencies;
using ElectrodeInfo = TORRETO.DynamoCore.Common.Measurements.ElectrodeInfo;
using SlsTurbidity = TORRETO.DynamoCore.Common.Measurements.SlsTurbidity;
using DlsReadingInfo = TORRETO.DynamoCore.Common.Measurements.DlsReadingInfo;
using ZetaPotentialModel = TORRETO.DynamoCore.Common.UserParameters.ZetaPotentialModel;
using ElsParameters = TORRETO.DynamoCore.Common.UserParameters.ElsParameters;
using SlsParameters = TORRETO.DynamoCore.Common.UserParameters.SlsParameters;
using MolarMassParameters = TORRETO.DynamoCore.Common.UserParameters.MolarMassParameters;
using ParticleConcParamaters = TORRETO.DynamoCore.Common.UserParameters.ParticleConcParamaters;
using TurbidityCalibration = TORRETO.DynamoCore.Common.Cuvettes.TurbidityCalibration;
using Cuvette = TORRETO.DynamoCore.Common.Cuvettes.Cuvette;
using SolventOffset = TORRETO.DynamoCore.Common.Cuvettes.SolventOffset;
using ChannelOffset = TORRETO.DynamoCore.Common.Cuvettes.ChannelOffset;
using CuvetteId = TORRETO.DynamoCore.Instrument.State.CuvetteId.CuvetteId;
using LeakCheck = TORRETO.DynamoCore.Common.LeakCheck.LeakCheck;
using Solvent = TORRETO.DynamoCore.Common.Solvents.Solvent;
using Viscosity = TORRETO.DynamoCore.Common.Solvents.Viscosity;
using DielectricConstant = TORRETO.DynamoCore.Common.Solvents.DielectricConstant;
using InstrumentType = TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType;
using BackscatterCoor = TORRETO.DynamoCore.Calculation.BackscatterCoor.BackscatterCoor;
using BackscatterCoorUpdateCoarse = TORRETO.DynamoCore.Calculation.BackscatterCoor.BackscatterCoorUpdateCoarse;

namespace TORRETO.Dynamo.Management.Storage
{
    public static partial class ProtocolBuffers
    {
        /// <summary>
        /// Builds the ELS part of one legacy measurement; it always returns Some, and each inner
        /// piece is None when its source sub-message or oneof member is absent, so a measurement
        /// with no ELS content still yields an ELS record.
        /// </summary>
        internal static FSharpOption<RehydrationElsData> extractElsData(Pb.Measurement.LegacyMeasurement measurement)
        {
            //eField mode
            FSharpOption<RehydrationElsEFieldMode> eFieldMode;
            // The oneof case chooses the field mode: constant current stored in mA or constant
            // voltage stored in V; when neither member is set, the mode stays None instead of
            // defaulting to one of them.
            if (measurement.Els.EFieldModeCase == Pb.Readings.LegacyElsData.EFieldModeOneofCase.ConstantCurrentMAmps)
            {
                eFieldMode = FSharpOption<RehydrationElsEFieldMode>.Some(RehydrationElsEFieldMode.NewConstantCurrent(addUnits(measurement.Els.ConstantCurrentMAmps)));
            }
            else if (measurement.Els.EFieldModeCase == Pb.Readings.LegacyElsData.EFieldModeOneofCase.ConstantVoltageV)
            {
                eFieldMode = FSharpOption<RehydrationElsEFieldMode>.Some(RehydrationElsEFieldMode.NewConstantVoltage(addUnits(measurement.Els.ConstantVoltageV)));
            }
            else
            {
                // Assigning null to an FSharpOption variable is how F# None is expressed from C#.
                eFieldMode = null;
            }

            // Conductivity is copied with units attached even when it was never written, so an
            // unset value arrives as 0.
            var conductance = addUnits(measurement.Els.Conductivity);

            //mobility readings
            FSharpOption<RehydrationElsReadingsData> mobilityReadings;
            // An absent frequency sub-message means no mobility data was stored; a present one
            // yields exactly Length readings, fetched by index from the same measurement through
            // getMobilityReading.
            if (measurement.Els.MobilityFrequencies == null)
            {
                mobilityReadings = null;
            }
            else
            {
                // The reading count and the count stored in ElsFrequencies come from the same
                // Length field, e.g. a Length of 3 gives readings for indices 0, 1 and 2 and an
                // ElsFrequencies whose count is 3.
                mobilityReadings = FSharpOption<RehydrationElsReadingsData>.Some(new RehydrationElsReadingsData(
                    SeqModule.ToList(Enumerable.Range(0, (int)measurement.Els.MobilityFrequencies.Length)
                                               .Select(i => getMobilityReading(measurement, i))),
                    new ElsFrequencies(
                        addUnits(measurement.Els.MobilityFrequencies.Start),
                        addUnits(measurement.Els.MobilityFrequencies.Increment),
                        (int)measurement.Els.MobilityFrequencies.Length)));
            }

            //electrode info
            var factor = measurement.Els.ElectrodeInfo.PhaseFactor;
            // A phase factor of exactly 0.0, which is what an unset proto3 double reads as, is
            // replaced by 1.0; any other value, including a negative one, is kept, e.g. 0.0
            // becomes 1.0 while 0.8 stays 0.8.
            var electrodeInfo = new ElectrodeInfo(
                addUnits(measurement.Els.ElectrodeInfo.DistanceCm),
                addUnits(measurement.Els.ElectrodeInfo.AreaCm2),
                factor == 0.0 ? 1.0 : factor);

            //electrode angle Radius readings
            FSharpOption<RehydrationElsReadingsData> electrodeAngleReadings;
            // Built the same way as the mobility readings, but from ElsRadiusFrequencies through
            // getAngleRadiusReading; either list can be present without the other.
            if (measurement.Els.ElsRadiusFrequencies == null)
            {
                electrodeAngleReadings = null;
            }
            else
            {
                electrodeAngleReadings = FSharpOption<RehydrationElsReadingsData>.Some(new RehydrationElsReadingsData(
                    SeqModule.ToList(Enumerable.Range(0, (int)measurement.Els.ElsRadiusFrequencies.Length)
                                               .Select(i => getAngleRadiusReading(measurement, i))),
                    new ElsFrequencies(
                        addUnits(measurement.Els.ElsRadiusFrequencies.Start),
                        addUnits(measurement.Els.ElsRadiusFrequencies.Increment),
                        (int)measurement.Els.ElsRadiusFrequencies.Length)));
            }

            //detector saturation
            var detectorIsSaturated = measurement.Els.ElsDetectorIsSaturated;

            // The constructor arguments are positional, so their order must match the record's
            // field order.
            var elsdata = new RehydrationElsData(
                eFieldMode,
                conductance,
                electrodeInfo,
                mobilityReadings,
                electrodeAngleReadings,
                detectorIsSaturated);
            // Some is returned unconditionally, so this method never gives None to
            // extractMeasurements.
            return FSharpOption<RehydrationElsData>.Some(elsdata);
        }

        /// Extracts a list of rehydration measurements (which contain all the data that
        /// is persisted in an experiment) from a list of experiments containing a list
        /// of measurements
        public static FSharpList<RehydrationMeasurement> extractMeasurements(Pb.Experiment.LegacyExperimentList experimentList)
        {
            // Only the first experiment is read, and an empty Experiments list makes the indexer
            // throw. Because the loop below indexes States[j] for every measurement j, the
            // experiment needs at least as many states as measurements.
            var experiment = experimentList.Experiments[0];
            // States are converted up front and in order, so that state[j] lines up with
            // Measurements[j] when the final record is built.
            var state = new List<Pb.Instrument.InstrumentState>();
            for (int i = 0; i < experiment.States.Count; i++)
            {
                state.Add(extractState(experiment, i));
            }
            var measurements = experiment.Measurements;

            var result = new List<RehydrationMeasurement>();
            for (int j = 0; j < measurements.Count; j++)
            {
                var measurement = measurements[j];
                // Each DLS channel's delay times are converted once per measurement. The resulting
                // array is passed as buffers to every reading of that channel, so all readings of
                // a channel receive the same array instance.
                var angleDelayTimes = measurement.Dls.AngleData.DelayTimes.Select(dt => addUnits(dt)).ToArray();
                var normalDelayTimes = measurement.Dls.NormalData.DelayTimes.Select(dt => addUnits(dt)).ToArray();
                var backscatterDelayTimes = measurement.Dls.BackscatterData.DelayTimes.Select(dt => addUnits(dt)).ToArray();

                //sls readings
                var turbidityRsquared = double.IsNormal(measurement.Sls.TurbidityRSquared) ? measurement.Sls.TurbidityRSquared : 0.0;

                // turbidityRsquared above keeps a stored R² only when it is a normal double. Zero,
                // NaN, infinities and subnormals become 0.0, e.g. NaN becomes 0.0 while 0.97 stays
                // 0.97; negative normal values are also kept.
                FSharpOption<SlsTurbidity> slsTurbidity;
                // Turbidity depends on the field's presence flag rather than its value, so a
                // stored zero turbidity still yields Some and only a missing one yields None.
                if (measurement.Sls.HasTurbidity)
                {
                    slsTurbidity = FSharpOption<SlsTurbidity>.Some(new SlsTurbidity(
                        turbidity: addUnits(measurement.Sls.Turbidity),
                        slsThreshold: addUnits(measurement.Sls.SlsThreshold),
                        rSquared: turbidityRsquared));
                }
                else
                {
                    slsTurbidity = null;
                }

                //dls radius readings
                FSharpOption<RehydrationReadingData> angleRadiusReadings;
                // A channel counts as measured only when it has delay times. With none, the
                // channel is None even if readings are stored; with delay times but no readings,
                // it becomes Some with an empty list.
                if (measurement.Dls.AngleData.DelayTimes.Count == 0)
                {
                    angleRadiusReadings = null;
                }
                else
                {
                    var angleReadings = new List<DlsReading>();
                    // Every reading takes the elapsed time from the measurement. Temperature,
                    // detector, flags, cuvette type and coefficient fields come from the reading
                    // itself, and an empty photon-count list is passed as null rather than as an
                    // empty array.
                    for (int i = 0; i < measurement.Dls.AngleData.Readings.Count; i++)
                    {
                        var reading = measurement.Dls.AngleData.Readings[i];
                        angleReadings.Add(new DlsReading(
                            buffers: angleDelayTimes,
                            measurementElapsedSeconds: addUnits(measurement.Dls.MeasurementElapsedTimeS),
                            autoCorrelation: reading.Data.ToArray(),
                            temperature: addUnits(reading.Temperature),
                            detector: reading.Detector,
                            warning: reading.Warning,
                            error: reading.Error,
                            backscatterFluctuation: reading.BackscatterFluctuation,
                            cuvetteType: (CuvetteId)reading.CuvetteType,
                            vbrDsCoefs: reading.VbrDsCoefs,
                            vbrDuCoefs: reading.VbrDuCoefs,
                            vbrSmCoefs: reading.VbrSmCoefs,
                            vbrVisCoefs: reading.VbrVisCoefs,
                            photonCounts: reading.PhotonCounts.Count == 0 ? null : reading.PhotonCounts.ToArray(),
                            isCoarse: reading.IsCoarse));
                    }
                    // The channel's scattering angle and dn/dc come from the channel message, once
                    // for all of its readings.
                    angleRadiusReadings = FSharpOption<RehydrationReadingData>.Some(new RehydrationReadingData(
                        ListModule.OfSeq(angleReadings),
                        new DlsReadingInfo(
                            angle: addUnits(measurement.Dls.AngleData.Angle),
                            dndcInMlPerG: addUnits(measurement.Dls.AngleData.Dndc))));
                }

                // The normal-angle channel is built exactly like the angle channel above, but from
                // NormalData.
                FSharpOption<RehydrationReadingData> normalRadiusReadings;
                if (measurement.Dls.NormalData.DelayTimes.Count == 0)
                {
                    normalRadiusReadings = null;
                }
                else
                {
                    var normalReadings = new List<DlsReading>();
                    for (int i = 0; i < measurement.Dls.NormalData.Readings.Count; i++)
                    {
                        var reading = measurement.Dls.NormalData.Readings[i];
                        normalReadings.Add(new DlsReading(
                            buffers: normalDelayTimes,
                            measurementElapsedSeconds: addUnits(measurement.Dls.MeasurementElapsedTimeS),
                            autoCorrelation: reading.Data.ToArray(),
                            temperature: addUnits(reading.Temperature),
                            detector: reading.Detector,
                            warning: reading.Warning,
                            error: reading.Error,
                            backscatterFluctuation: reading.BackscatterFluctuation,
                            cuvetteType: (CuvetteId)reading.CuvetteType,
                            vbrDsCoefs: reading.VbrDsCoefs,
                            vbrDuCoefs: reading.VbrDuCoefs,
                            vbrSmCoefs: reading.VbrSmCoefs,
                            vbrVisCoefs: reading.VbrVisCoefs,
                            photonCounts: reading.PhotonCounts.Count == 0 ? null : reading.PhotonCounts.ToArray(),
                            isCoarse: reading.IsCoarse));
                    }
                    normalRadiusReadings = FSharpOption<RehydrationReadingData>.Some(new RehydrationReadingData(
                        ListModule.OfSeq(normalReadings),
                        new DlsReadingInfo(
                            angle: addUnits(measurement.Dls.NormalData.Angle),
                            dndcInMlPerG: addUnits(measurement.Dls.NormalData.Dndc))));
                }

                // The backscatter channel is built the same way from BackscatterData; its detector
                // and temperature are read again below for the backscatter coordinate record.
                FSharpOption<RehydrationReadingData> backscatterRadiusReadings;
                if (measurement.Dls.BackscatterData.DelayTimes.Count == 0)
                {
                    backscatterRadiusReadings = null;
                }
                else
                {
                    var backscatterReadings = new List<DlsReading>();
                    for (int i = 0; i < measurement.Dls.BackscatterData.Readings.Count; i++)
                    {
                        var reading = measurement.Dls.BackscatterData.Readings[i];
                        backscatterReadings.Add(new DlsReading(
                            buffers: backscatterDelayTimes,
                            measurementElapsedSeconds: addUnits(measurement.Dls.MeasurementElapsedTimeS),
                            autoCorrelation: reading.Data.ToArray(),
                            temperature: addUnits(reading.Temperature),
                            detector: reading.Detector,
                            warning: reading.Warning,
                            error: reading.Error,
                            backscatterFluctuation: reading.BackscatterFluctuation,
                            cuvetteType: (CuvetteId)reading.CuvetteType,
                            vbrDsCoefs: reading.VbrDsCoefs,
                            vbrDuCoefs: reading.VbrDuCoefs,
                            vbrSmCoefs: reading.VbrSmCoefs,
                            vbrVisCoefs: reading.VbrVisCoefs,
                            photonCounts: reading.PhotonCounts.Count == 0 ? null : reading.PhotonCounts.ToArray(),
                            isCoarse: reading.IsCoarse));
                    }
                    backscatterRadiusReadings = FSharpOption<RehydrationReadingData>.Some(new RehydrationReadingData(
                        ListModule.OfSeq(backscatterReadings),
                        new DlsReadingInfo(
                            angle: addUnits(measurement.Dls.BackscatterData.Angle),
                            dndcInMlPerG: addUnits(measurement.Dls.BackscatterData.Dndc))));
                }

                // The timer settings come from the paired state and are passed both to the radius
                // measurement and to the final RehydrationMeasurement.
                var numTimers = experiment.States[j].Dls.NumberOfTimers;
                var tempTimer = experiment.States[j].Dls.TemperatureTimer;

                // These two flags come from the experiment's SLS parameters, so they are the same
                // for every measurement in the loop, unlike the per-state flags that decide the
                // optional SLS readings further down.
                var isMolarMassMeasurement = experiment.SlsParamaters.HasParameters;
                var isParticleConcentrationMeasurement = experiment.SlsParamaters.HasParticleConcParameters;

                // The linear fit values are copied as stored, with units added to the radius
                // values; Dft becomes an F# list in its stored order.
                var linear_estHydrodynamicRadiusCm = addUnits(measurement.Linear.EstHydrodynamicRadiusCm);
                var linear_minRadiusCm = addUnits(measurement.Linear.MinRadiusCm);
                var linear_stepSizeCm = addUnits(measurement.Linear.StepSizeCm);
                var linear_dft = ListModule.OfSeq(measurement.Linear.Dft);
                var linear_expectedErrorFraction = measurement.Linear.ExpectedErrorFraction;
                var linear_regularizationFactor = measurement.Linear.RegularizationFactor;
                var linear_numDataPointsUsed = measurement.Linear.NumDataPointsUsed;

                //radius measurement
                var radiusMeasurement = new RehydrationRadiusMeasurement(
                    experiment.States[j].Dls.Channel,
                    experiment.States[j].Dls.Attenuator,
                    normalRadiusReadings,
                    backscatterRadiusReadings,
                    angleRadiusReadings,
                    numTimers,
                    tempTimer);
                // The arguments are positional and must follow the record's field order.
                var dlsMeasurement = new RehydrationDlsMeasurement(
                    isMolarMassMeasurement,
                    isParticleConcentrationMeasurement,
                    radiusMeasurement,
                    linear_estHydrodynamicRadiusCm,
                    linear_minRadiusCm,
                    linear_stepSizeCm,
                    linear_dft,
                    linear_expectedErrorFraction,
                    linear_regularizationFactor,
                    linear_numDataPointsUsed);

                FSharpOption<RehydrationDlsBackscatter> backscatterMeasurement;
                // Backscatter coordinates are built only when the paired state holds a backscatter
                // sub-message. The coarse-update value is cast between enum types, which in C#
                // keeps the numeric value, so the two enums must share their numbering.
                if (experiment.States[j].HasBackscatter)
                {
                    var bs = experiment.States[j].Backscatter;
                    backscatterMeasurement = FSharpOption<RehydrationDlsBackscatter>.Some(new RehydrationDlsBackscatter(
                        new BackscatterCoor(
                            pitch: addUnits(bs.Pitch),
                            yaw: addUnits(bs.Yaw),
                            coarsePitch: addUnits(bs.CoarsePitch),
                            coarseYaw: addUnits(bs.CoarseYaw),
                            updateCoarse: (BackscatterCoorUpdateCoarse)bs.UpdateCoarse,
                            radius: addUnits(bs.Radius),
                            fractionalRadius: addUnits(bs.PercentRadius),
                            coarseSplit: addUnits(bs.CoarseSplit),
                            fineSplit: addUnits(bs.FineSplit)),
                        measurement.Dls.BackscatterData.Detector,
                        addUnits(measurement.Dls.BackscatterData.Temperature)));
                }
                else
                {
                    backscatterMeasurement = null;
                }

                FSharpOption<RehydrationMolarMassMeasurement> molarMassMeasurement;
                // Molar-mass and particle-concentration readings are both built from the same
                // three Sls fields of the measurement. Each is present only when the paired
                // state's own flag is set, so both, one or neither may appear.
                if (experiment.States[j].HasMolarMassMeasurement)
                {
                    molarMassMeasurement = FSharpOption<RehydrationMolarMassMeasurement>.Some(new RehydrationMolarMassMeasurement(
                        null,
                        new SlsReading(
                            intensity: addUnits(measurement.Sls.Intensity),
                            stdDev: addUnits(measurement.Sls.StdDev),
                            measurementTime: addUnits(measurement.Sls.MeasurementTimeS))));
                }
                else
                {
                    molarMassMeasurement = null;
                }

                FSharpOption<RehydrationParticleConcentrationMeasurement> particleConcMeasurement;
                if (experiment.States[j].HasParticleConcentrationMeasurement)
                {
                    particleConcMeasurement = FSharpOption<RehydrationParticleConcentrationMeasurement>.Some(new RehydrationParticleConcentrationMeasurement(
                        null, //particle conc sls isn't persisted yet
                        new SlsReading(
                            intensity: addUnits(measurement.Sls.Intensity),
                            stdDev: addUnits(measurement.Sls.StdDev),
                            measurementTime: addUnits(measurement.Sls.MeasurementTimeS))));
                }
                else
                {
                    particleConcMeasurement = null;
                }

                // Gathers the DLS, backscatter and the two optional SLS readings into one record;
                // the ELS data is extracted next and kept beside it rather than inside it.
                var readings = new RehydrationReadings(dlsMeasurement, backscatterMeasurement, molarMassMeasurement, particleConcMeasurement);
                //els
                var elsMeasurement = extractElsData(measurement);

                // The layout is year, month and day, a literal T, then the 24-hour hour, minute
                // and second, all zero-padded; leakCheckFromPb parses strings of this same layout.
                var measurementTime = measurement.MeasurementTime.Date.ToString("yyyyMMddTHHmmss");
                Console.WriteLine("measurementTime {0}", measurementTime);
                // Combines the paired state, the timers, the SLS turbidity, the readings, the ELS
                // data and the cuvette-position flag into one persisted measurement.
                var rehydrationMeasurement = new RehydrationMeasurement(
                    state[j],
                    measurementTime,
                    numTimers,
                    tempTimer,
                    slsTurbidity,
                    readings,
                    elsMeasurement,
                    measurement.Sls.WasSlsCuvettePositionChangedToHigh);
                result.Add(rehydrationMeasurement);
            }
            // Converted to an immutable F# list that keeps the measurement order.
            return ListModule.OfSeq(result);
        }

        /// <summary>
        /// Derives the DLS scattering geometry and the combined delay-time table from the
        /// instrument message alone.
        /// </summary>
        public static DlsConstants extractDlsConstants(Pb.Experiment.LegacyExperimentList experimentList)
        {
            var instr = experimentList.Instrument;
            DlsAngles scatteringAngle;
            // The number of stored angles chooses the geometry. None falls back to a single angle
            // of 90.0, one gives a single angle, two are read as normal then backscatter, and
            // three or more throw.
            switch (instr.DlsAngles.Count)
            {
                case 0:
                    scatteringAngle = DlsAngles.NewSingle(90.0);
                    break;
                case 1:
                    scatteringAngle = DlsAngles.NewSingle(addUnits(instr.DlsAngles[0]));
                    break;
                case 2:
                    scatteringAngle = DlsAngles.NewMultiple(
                        MapModule.OfSeq(new[]
                        {
                            Tuple.Create(DlsAngle.Normal, addUnits(instr.DlsAngles[0])),
                            Tuple.Create(DlsAngle.Backscatter, addUnits(instr.DlsAngles[1]))
                        }));
                    break;
                default:
                    var errorString = string.Format("Unable to support DlsAngles with {0} items", instr.DlsAngles.Count);
                    throw new Exception(errorString);
            }
            // Angle delays come first and backscatter delays are appended, e.g. 4 angle delays and
            // 2 backscatter delays give a 6-element array whose indices 4 and 5 hold the
            // backscatter values.
            var delayTimes = instr.DlsAngleDelays
                                  .Concat(instr.DlsBackscatterDelays)
                                  .Select(d => addUnits(d))
                                  .ToArray();
            return new DlsConstants(scatteringAngle, delayTimes, 0.0);
        }

        /// <summary>
        /// Reads the SLS scattering angle and the intensity limit from the instrument message.
        /// </summary>
        public static SlsConstants extractSlsConstants(Pb.Experiment.LegacyExperimentList experimentList)
        {
            var instr = experimentList.Instrument;
            var angle = addUnits(instr.ScatteringAngle);
            double intensityLimit;
            // A limit of 0.0, which is what an unset proto3 double reads as, is treated as missing
            // and replaced by a per-instrument default: Nanostar2 gets 10.0, and every other type,
            // Nanostar included, gets 11.35. A nonzero stored limit is used as given.
            if (instr.SlsIntensityLimit == 0.0)
            {
                switch (instr.InstrumentType)
                {
                    case Pb.Instrument.Instrument.Types.InstrumentType.Nanostar:
                        intensityLimit = 11.35;
                        break;
                    case Pb.Instrument.Instrument.Types.InstrumentType.Nanostar2:
                        intensityLimit = 10.0;
                        break;
                    default:
                        intensityLimit = 11.35;
                        break;
                }
            }
            else
            {
                intensityLimit = addUnits(instr.SlsIntensityLimit);
            }
            return new SlsConstants(angle, intensityLimit);
        }

        /// <summary>
        /// Combines the experiment's ELS user settings with the instrument's ELS constants. It
        /// dereferences both sub-messages, so it relies on extractEls having checked that they
        /// exist, and it always returns Some.
        /// </summary>
        internal static FSharpOption<RehydrationElsInfo> buildElsInfo(Pb.Instrument.Instrument instrument, Pb.Experiment.LegacyExperiment exp)
        {
            ZetaPotentialModel zetaModel;
            // An unrecognised zeta potential model falls back to Smoluchowski instead of failing.
            switch (exp.Els.ZetaPotentialModel)
            {
                case Pb.Parameters.ZetaPotentialModel.Smoluchowski:
                    zetaModel = ZetaPotentialModel.Smoluchowski;
                    break;
                case Pb.Parameters.ZetaPotentialModel.Huckel:
                    zetaModel = ZetaPotentialModel.Huckel;
                    break;
                case Pb.Parameters.ZetaPotentialModel.Henry:
                    zetaModel = ZetaPotentialModel.Henry;
                    break;
                default:
                    zetaModel = ZetaPotentialModel.Smoluchowski;
                    break;
            }
            var ionicStrength = addUnits(exp.Els.IonicStrength);
            var useRhFromDls = exp.Els.UseRhFromDlsMeasurement;
            var rh = addUnits(exp.Els.RH);
            var electricFieldFrequency = addUnits(exp.Els.ElectricFieldFrequency);
            var elsCollectionPeriod = addUnits(exp.Els.ElsCollectionPeriod);
            // The values are passed positionally into ElsParameters and ElsConstants, so their
            // order must match those records' fields; each scalar except the two booleans gains
            // units.
            var elsInfo = new RehydrationElsInfo(
                new ElsParameters(
                    zetaModel,
                    ionicStrength,
                    useRhFromDls,
                    rh,
                    electricFieldFrequency,
                    addUnits(exp.Els.CurrentAmplitude),
                    addUnits(exp.Els.VoltageAmplitude),
                    elsCollectionPeriod,
                    exp.Els.AdaptiveElsCollectionOn,
                    addUnits(exp.Els.AdaptiveRelativeStdErrorThreshold),
                    addUnits(exp.Els.AdaptiveAbsoluteStdErrorThreshold),
                    addUnits(exp.Els.MaxElsCollectionPeriod),
                    addUnits(exp.Els.ShortNominalFieldStrength),
                    addUnits(exp.Els.LongNominalFieldStrength)),
                new ElsConstants(
                    addUnits(instrument.ElsConstants.Pitch),
                    addUnits(instrument.ElsConstants.Yaw),
                    addUnits(instrument.ElsConstants.CenterFrequency),
                    addUnits(instrument.ElsConstants.LowConductivityThreshold)));
            return FSharpOption<RehydrationElsInfo>.Some(elsInfo);
        }

        //NOTE This supports only one ELS measurement per 'experiment'
        public static FSharpOption<RehydrationElsInfo> extractEls(Pb.Experiment.LegacyExperimentList experimentList)
        {
            // Experiments[0] is read before either check, so an empty list throws even when the
            // instrument has no ELS constants.
            var instrument = experimentList.Instrument;
            var experiment = experimentList.Experiments[0];
            // A protobuf message field reads as null when it was never written; a missing
            // instrument or experiment ELS message returns None.
            if (instrument.ElsConstants == null)
            {
                return null;
            }
            if (experiment.Els == null)
            {
                return null;
            }
            return buildElsInfo(instrument, experiment);
        }

        /// Functions for the project library
        public static TurbidityCalibration turbidityFromPb(Pb.Common.TurbidityCalibration turbidity)
        {
            // Each scalar gains units, and each repeated field is copied into a new array in its
            // stored order.
            var turbidityOffset = addUnits(turbidity.Offset);
            var turbiditySlope = addUnits(turbidity.Slope);
            var laserPower = addUnits(turbidity.LaserPower);
            var filterThreshold = addUnits(turbidity.FilterThreshold);
            // R² follows the same rule as measurement turbidity: values that are not normal
            // doubles, such as 0, NaN or infinity, become 0.0.
            var modelFitness = double.IsNormal(turbidity.RSquared) ? turbidity.RSquared : 0.0;
            var turbidityAngles = turbidity.Angles.ToArray();
            var turbidityResults = turbidity.PercentAbsorbedLight.ToArray();
            var passFail = turbidity.PassFail.ToArray();
            return new TurbidityCalibration(
                turbidityOffset,
                turbiditySlope,
                laserPower,
                filterThreshold,
                modelFitness,
                turbidityAngles,
                turbidityResults,
                passFail);
        }

        /// <summary>
        /// Builds a leak-check record with id 0 from a stored timestamp string and the start and
        /// end pressures.
        /// </summary>
        public static LeakCheck leakCheckFromPb(TouchPb.LeakCheck lCheck)
        {
            // The date must match the exact layout; otherwise ParseExact throws a FormatException.
            // The text form is the parsed DateTime formatted with the current culture's default
            // pattern, and the DateTime itself is passed alongside it.
            var eParsed = DateTime.ParseExact(lCheck.Date, "yyyyMMddTHHmmss", CultureInfo.InvariantCulture).ToString();
            return new LeakCheck(
                0,
                eParsed,
                DateTime.ParseExact(lCheck.Date, "yyyyMMddTHHmmss", CultureInfo.InvariantCulture),
                addUnits(lCheck.StartPressure),
                addUnits(lCheck.EndPressure));
        }

        /// <summary>
        /// Rebuilds a cuvette with id 0 from its stored name, calibration constant, solvent
        /// offsets, type, volume, turbidity calibration and serial number.
        /// </summary>
        public static Cuvette cuvetteFromPb(Pb.Cuvette.Cuvette cuvette)
        {
            var cuvetteId = 0;
            var cuvetteName = cuvette.Name;
            var calibrationConstant = cuvette.CalibrationConstant;
            FSharpOption<double> calibrationConst;
            // A value of -1.0, positive infinity or negative infinity means there is no usable
            // calibration constant and gives None; any other value, 0.0 included, gives Some with
            // units attached.
            if (calibrationConstant == -1.0)
            {
                calibrationConst = null;
            }
            else if (double.IsPositiveInfinity(calibrationConstant))
            {
                calibrationConst = null;
            }
            else if (double.IsNegativeInfinity(calibrationConstant))
            {
                calibrationConst = null;
            }
            else
            {
                calibrationConst = FSharpOption<double>.Some(addUnits(calibrationConstant));
            }

            // Each stored solvent offset becomes one SolventOffset, in stored order; temperature,
            // effective viscosity and effective refractive index gain units, and the solvent name
            // is copied as is.
            var solventOffset = new List<SolventOffset>();
            for (int i = 0; i < cuvette.SolventOffsets.Count; i++)
            {
                var offset = cuvette.SolventOffsets[i];
                var ch1 = new ChannelOffset(
                    vh: offset.Volts,
                    hnh: offset.Hnh,
                    hnhuu: offset.Hnhuu);
                var ch2 = new ChannelOffset(
                    vh: offset.Volts,
                    hnh: offset.Hnh,
                    hnhuu: offset.Hnhuu);
                solventOffset.Add(new SolventOffset(
                    temperature: addUnits(offset.Temperature),
                    solventName: offset.SolventName,
                    mu: addUnits(offset.EffectiveViscosity),
                    n: addUnits(offset.EffectiveRefractiveIndex),
                    channel1: ch1,
                    channel2: ch2));
            }

            var cuvetteType = translateCuvetteType(cuvette.CuvetteType);
            var cuvetteVolume = translateCuvetteVolume(cuvette.CuvetteVolume);

            FSharpOption<TurbidityCalibration> turbidityCalibration;
            // An absent turbidity calibration message gives None; a present one is converted
            // through turbidityFromPb.
            if (cuvette.TurbidityCalibration == null)
            {
                turbidityCalibration = null;
            }
            else
            {
                turbidityCalibration = FSharpOption<TurbidityCalibration>.Some(turbidityFromPb(cuvette.TurbidityCalibration));
            }

            FSharpOption<string> serialNumber;
            // An empty serial number, which is also what an unset proto3 string reads as, gives
            // None.
            if (!string.Equals(cuvette.SerialNumber, ""))
            {
                serialNumber = FSharpOption<string>.Some(cuvette.SerialNumber);
            }
            else
            {
                serialNumber = null;
            }

            return new Cuvette(
                cuvetteId,
                cuvetteName,
                calibrationConst,
                ListModule.OfSeq(solventOffset),
                cuvetteType,
                cuvetteVolume,
                turbidityCalibration,
                serialNumber);
        }

        /// <summary>
        /// Rebuilds a solvent with id 0, rejecting records without a name or refractive index and
        /// normalising the viscosity and dielectric models.
        /// </summary>
        public static Solvent solventFromPb(Pb.Solvent.Solvent solvent)
        {
            var solventId = 0;

            // An empty name, and a zero refractive index (which an unset field reads as), are
            // rejected with an exception rather than being stored.
            if (solvent.Name == "") throw new Exception("Solvent name cannot be empty.");
            var solventName = solvent.Name;

            if (solvent.RefractiveIndex589Nm20C == 0.0) throw new Exception("Solvent's refractive index cannot be 0.");
            var solventRefractiveIndex = solvent.RefractiveIndex589Nm20C;

            Viscosity solventViscosity;
            // Only the Constant model keeps a constant viscosity; every other enum value, unknown
            // ones included, uses the aqueous model with the stored viscosity and 20.0.
            switch (solvent.ViscosityTemperatureModel)
            {
                case Pb.Solvent.Solvent.Types.ViscosityTemperatureModel.Constant:
                    solventViscosity = Viscosity.NewConstant(addUnits(solvent.Viscosity));
                    break;
                default:
                    solventViscosity = Viscosity.NewAqueous(addUnits(solvent.Viscosity), 20.0);
                    break;
            }

            DielectricConstant dielectricModel;
            switch (solvent.DielectricConstantModel)
            {
                // Fixed values below 1.0 are raised to 1.0, e.g. 0.0 and 0.5 both become 1.0,
                // while 80.1 stays 80.1.
                case Pb.Solvent.Solvent.Types.DielectricConstantModel.Fixed:
                    // We can end up with 0.0 here if the dielectric constant is not present;
                    // this works around this.
                    dielectricModel = DielectricConstant.NewFixedDielectricConstant(solvent.DielectricConstant >= 1.0 ? solvent.DielectricConstant : 1.0);
                    break;
                case Pb.Solvent.Solvent.Types.DielectricConstantModel.Aqueous:
                    dielectricModel = DielectricConstant.AqueousDielectricConstant;
                    break;
                default:
                    // An unknown model is logged as a warning and replaced with a fixed 1.0, so
                    // loading continues instead of failing.
                    log.Warn(string.Format("Solvent {0} has unknown dielectric constant model, setting to Fixed 1.0", solvent.Name));
                    dielectricModel = DielectricConstant.NewFixedDielectricConstant(1.0);
                    break;
            }

            var result = new Solvent(
                solventId,
                solventName,
                solventRefractiveIndex,
                solventViscosity,
                dielectricModel);
            return result;
        }

        /// Extracts SlsParameters from a protobuf experiment for use
        /// by the project library.
        public static SlsParameters extractSlsParameters(Pb.Experiment.LegacyExperiment experiment, SlsConstants slsConstants, InstrumentType instrumentType)
        {
            // Molar-mass parameters take precedence: when both flags are set, the
            // particle-concentration parameters are ignored, and NoSls is returned when neither
            // flag is set.
            var slsProto = experiment.SlsParamaters;
            if (slsProto.HasParameters)
            {
                return SlsParameters.NewMolarMass(new MolarMassParameters(
                    slsConstants,
                    slsProto.RgModel,
                    addUnits(slsProto.A2),
                    addUnits(slsProto.C),
                    addUnits(slsProto.Dndc)));
            }
            if (slsProto.HasParticleConcParameters)
            {
                string materialName;
                // ZetaStar keeps the stored material name unchanged; on other instruments, the two
                // listed names can be remapped according to the stored properties version.
                if (instrumentType.Equals(InstrumentType.ZetaStar))
                {
                    materialName = slsProto.MaterialName;
                }
                else
                {
                    switch (slsProto.MaterialName)
                    {
                        case "Protein":
                        case "Extracellular Vesicle":
                            // A material properties version of 0 indicates an older project
                            // whose refractive index parameters are treated as "Other".
                            if (slsProto.MaterialPropertiesVersion == 0)
                            {
                                materialName = "Other";
                            }
                            else
                            {
                                materialName = slsProto.MaterialName;
                            }
                            break;
                        default:
                            materialName = slsProto.MaterialName;
                            break;
                    }
                }

                // The real and imaginary refractive index parts are passed without units,
                // alongside the given SLS constants and the resolved material name.
                return SlsParameters.NewParticleConcentration(new ParticleConcParamaters(
                    slsConstants,
                    materialName,
                    slsProto.SampleRealRi,
                    slsProto.SampleImaginaryRi));
            }
            return SlsParameters.NoSls;
        }

        ///Function to convert InstrumentType proto enums into dtf.
        public static InstrumentType extractInstrumentType(Pb.Instrument.Instrument.Types.InstrumentType instrumentType)
        {
            // Only three protobuf values are mapped; any other value throws, and the enum value's
            // name is placed in the message.
            switch (instrumentType)
            {
                case Pb.Instrument.Instrument.Types.InstrumentType.Nanostar:
                    return InstrumentType.Nanostar;
                case Pb.Instrument.Instrument.Types.InstrumentType.Nanostar2:
                    return InstrumentType.Nanostar2;
                case Pb.Instrument.Instrument.Types.InstrumentType.ZetaStar:
                    return InstrumentType.ZetaStar;
                default:
                    var errorString = string.Format("Unsupported instrument: {0}", instrumentType);
                    throw new Exception(errorString);
            }
        }
    }
}
