/*
 * Builds protocol buffer messages from the Core user-parameter and leak-check records, and
 * rebuilds a Core leak-check result from its protocol buffer message. The D2P builders copy scalar
 * fields, strip units from measured quantities and turn union cases into Proto enum values.
 * Optional Core values become sub-messages or fields only when present, so absent ones keep the
 * message defaults. Leak-check dates go both ways through the same "yyyyMMddTHHmmss" pattern,
 * which lets one direction read what the other wrote.
 */
using System;
using System.Globalization;
using System.Linq;
using TORRETO.FsUtilities;
using Core = TORRETO.DynamoCore.Common;
using Proto = TORRETO.Dynamo.ProtocolBuffers;

namespace TORRETO.Dynamo.Management.Storage.Protobuffers
{
    public static partial class UserParameters
    {
        public static partial class P2D
        {
        }

        /// <summary>
        /// Each builder here makes a new Proto message from a Core record. The wavelength class
        /// comes from the instrument type passed in, not from the user parameters.
        /// </summary>
        public static class D2P
        {
            /// <summary>
            /// Temperature-lock cases other than SetAndWait and SetButDontWait are stored as
            /// CurrentTemperature. HasPostCollectionSetpoint records whether a post-collection
            /// setpoint was given, so a reader can tell a missing setpoint from a default value.
            /// </summary>
            public static Proto.UserParameters.CuvetteUserParameters makeCuvetteUserParameter(Core.UserParameters.CuvetteUserParameters userParams, TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType instrumentType)
            {
                var p = new Proto.UserParameters.CuvetteUserParameters
                {
                    WavelengthClass = Parameters.D2P.makeWavelengthClass(Instrument.Common.instrumentTypeToWavelengthClass(instrumentType)),
                    NumberOfMeasurements = userParams.numberOfMeasurements,
                    NumberOfAcquisitions = userParams.numberOfAcquisitions,
                    AcquisitionTime = MeasurementUnits.stripUnits(userParams.acquisitionTime),
                    Temperature = MeasurementUnits.stripUnits(userParams.temperature),
                    PostCollectionSetpoint = Parameters.D2P.makePostCollectionSetPoint(userParams.postCollectionSetPoint),
                    HasPostCollectionSetpoint = userParams.postCollectionSetPoint != null,
                    TemperatureLock = userParams.temperatureLock.IsSetAndWait ? Proto.Parameters.TemperatureLock.SetAndWait
                                    : userParams.temperatureLock.IsSetButDontWait ? Proto.Parameters.TemperatureLock.SetButDontWait
                                    : Proto.Parameters.TemperatureLock.CurrentTemperature,
                    EquilibrationTime = MeasurementUnits.stripUnits(userParams.equilibrationTime),
                    Solvent = Solvent.D2P.makeSolvent(userParams.solvent),
                    Cuvette = Cuvette.D2P.makeCuvette(userParams.cuvette),
                    DisableLaser = userParams.disableLaser
                };

                // Molar-mass and particle-concentration settings both come from slsParameters but
                // are checked separately. Either, both or neither of Sls and Pc may end up set.
                var molarParams = userParams.slsParameters.MolarMassParams;
                if (molarParams != null)
                {
                    p.Sls = Parameters.D2P.makeSlsParameters(molarParams.Value);
                }

                var pcParams = userParams.slsParameters.ParticleConcentrationParams;
                if (pcParams != null)
                {
                    p.Pc = Parameters.D2P.makeParticleConcentrationParams(pcParams.Value);
                }

                // With no ELS parameters, Els stays unset on the message.
                var elsParams = userParams.elsParameters;
                if (elsParams != null)
                {
                    p.Els = Parameters.D2P.makeElsParameters(elsParams.Value);
                }

                return p;
            }

            /// <summary>
            /// The ramp maps to ContinuousTempRamp or DiscreteTempIncrement by its runtime type.
            /// Any other case is stored as FixedTemp.
            /// </summary>
            public static Proto.UserParameters.PlateUserParameters makePlateUserParameter(Core.UserParameters.PlateUserParameters userParams, TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType instrumentType)
            {
                var p = new Proto.UserParameters.PlateUserParameters
                {
                    WavelengthClass = Parameters.D2P.makeWavelengthClass(Instrument.Common.instrumentTypeToWavelengthClass(instrumentType)),
                    NumberOfMeasurements = userParams.numberOfMeasurements,
                    NumberOfAcquisitions = userParams.numberOfAcquisitions,
                    NumberOfScans = userParams.numberOfScans,
                    Workflow = Parameters.D2P.makeWorkflow(userParams.workflow),
                    AcquisitionTime = MeasurementUnits.stripUnits(userParams.acquisitionTime),
                    TemperatureRamp = userParams.temperatureRamp is Core.UserParameters.TemperatureRamp.ContinuousTempRamp ? Proto.Parameters.TemperatureRamp.ContinuousTempRamp
                                    : userParams.temperatureRamp is Core.UserParameters.TemperatureRamp.DiscreteTempIncrement ? Proto.Parameters.TemperatureRamp.DiscreteTempIncrement
                                    : Proto.Parameters.TemperatureRamp.FixedTemp,
                    StartTemperature = MeasurementUnits.stripUnits(userParams.startingTemperature)
                };

                // Both ramp cases carry a TemperatureTarget in Item. For a fixed temperature,
                // target stays null, so EndTemperature and DeltaTPerScan keep their message
                // defaults.
                Core.UserParameters.TemperatureTarget target = null;
                if (userParams.temperatureRamp is Core.UserParameters.TemperatureRamp.DiscreteTempIncrement discrete)
                {
                    target = discrete.Item;
                }
                else if (userParams.temperatureRamp is Core.UserParameters.TemperatureRamp.ContinuousTempRamp continuous)
                {
                    target = continuous.Item;
                }
                if (target != null)
                {
                    p.EndTemperature = MeasurementUnits.stripUnits(target.endingTemperature);
                    p.DeltaTPerScan = MeasurementUnits.stripUnits(target.deltaTPerScan);
                }

                // Each optional value below is written only when present. Otherwise the field
                // keeps the protocol buffer default.
                if (userParams.postCollectionSetPoint != null)
                {
                    p.PostCollectionSetpoint = MeasurementUnits.stripUnits(userParams.postCollectionSetPoint.Value);
                }
                if (userParams.laserPower != null)
                {
                    p.LaserPower = MeasurementUnits.stripUnits(userParams.laserPower.Value);
                }
                if (userParams.attenuationLevel != null)
                {
                    p.AttenuationLevel = MeasurementUnits.stripUnits(userParams.attenuationLevel.Value);
                }
                if (userParams.plate != null)
                {
                    p.SelectedPlate = Plate.D2P.makePlate(userParams.plate.Value);
                }
                if (userParams.measurementsLabel != null)
                {
                    p.MeasurementsLabel = userParams.measurementsLabel.Value;
                }

                // Remaining scalar settings are copied directly, with units stripped from the two
                // time intervals.
                p.WaitForInitialTemperatureLock = userParams.waitForInitialTempLock;
                p.TimeBetweenMeasurements = MeasurementUnits.stripUnits(userParams.timeBetweenMeasurements);
                p.TimeBetweenScans = MeasurementUnits.stripUnits(userParams.timeBetweenScans);
                p.DisableLaser = userParams.disableLaser;
                p.AutoAttenuationEnable = userParams.autoAttenuationEnabled;
                // Selected wells are appended to the repeated field of the freshly created
                // message, so the result holds exactly the converted list.
                p.SelectedWells.AddRange(Parameters.D2P.makeSelectedWells(userParams.selectedWells));
                // A missing well-plate CSV is written as an empty string, so an absent CSV and an
                // empty one look the same in the message.
                p.PlateTemplateCsv = userParams.wellPlateCsv != null ? userParams.wellPlateCsv.Value : "";
                p.WavelengthClass = Parameters.D2P.makeWavelengthClass(Instrument.Common.instrumentTypeToWavelengthClass(instrumentType));
                // Any count other than 96 or 384 is stored as 1536 wells.
                p.NumberOfWells = userParams.wellCount.IsW96 ? Proto.Plate.WellCount._96
                                : userParams.wellCount.IsW384 ? Proto.Plate.WellCount._384
                                : Proto.Plate.WellCount._1536;
                // Any sealing other than sealing tape or oil is stored as no sealant.
                p.WellSealing = userParams.wellSealing.IsSealingTape ? Proto.Plate.WellSealant.SealingTape
                              : userParams.wellSealing.IsOil ? Proto.Plate.WellSealant.Oil
                              : Proto.Plate.WellSealant.NoSealant;
                // Every plate in the plates list is converted and appended, separately from the
                // single SelectedPlate set above when plate is present.
                p.Plates.AddRange(userParams.plates.Select(Plate.D2P.makePlate));
                // Samples, user solvents and user-defined parameters are each converted item by
                // item, keeping their order.
                p.Samples.AddRange(userParams.samples.Select(Sample.D2P.makeSample));
                p.UserSolvents.AddRange(userParams.userSolvents.Select(Solvent.D2P.makeSolvent));
                p.CaptureImage = userParams.captureImage;
                p.N2PurgeAlwaysOn = userParams.n2PurgeAlwaysOn;
                p.UserDefinedParameters.AddRange(userParams.userDefinedParameters.Select(UserDefinedParam.D2P.makeUserDefinedParam));
                return p;
            }
        }
    }

    /// <summary>
    /// Converts leak-check results in both directions between the TouchProtocolBuffers message and
    /// the Core record.
    /// </summary>
    public static class LeakCheck
    {
        public static class P2D
        {
            /// <summary>
            /// Date must match "yyyyMMddTHHmmss" exactly under the invariant culture, or ParseExact
            /// throws a FormatException.
            /// </summary>
            public static Core.LeakCheck.LeakCheckResult extractLeakCheck(TORRETO.Dynamo.TouchProtocolBuffers.LeakCheck lCheck)
            {
                // This text form uses DateTime.ToString() with no format, so its wording follows
                // the current culture at runtime.
                var dateTime = DateTime.ParseExact(lCheck.Date, "yyyyMMddTHHmmss", CultureInfo.InvariantCulture).ToString();
                // Raw pressure numbers from the message are given units again for the Core record.
                var startPressure = MeasurementUnits.addUnits(lCheck.StartPressure);
                var endPressure = MeasurementUnits.addUnits(lCheck.EndPressure);
                // Date is parsed a second time to pass the DateTime value itself alongside its
                // text form. The first argument is always 0.
                return new Core.LeakCheck.LeakCheckResult(
                    0, dateTime, DateTime.ParseExact(lCheck.Date, "yyyyMMddTHHmmss", CultureInfo.InvariantCulture), startPressure, endPressure);
            }
        }

        public static class D2P
        {
            /// <summary>
            /// The date is written with the same pattern extractLeakCheck parses, so fractional
            /// seconds are dropped and a round trip keeps whole seconds only.
            /// </summary>
            public static TORRETO.Dynamo.TouchProtocolBuffers.LeakCheck makeLeakCheck(Core.LeakCheck.LeakCheckResult check)
            {
                return new TORRETO.Dynamo.TouchProtocolBuffers.LeakCheck
                {
                    StartPressure = MeasurementUnits.stripUnits(check.startPressure),
                    EndPressure = MeasurementUnits.stripUnits(check.endPressure),
                    Date = check.date.ToString("yyyyMMddTHHmmss", CultureInfo.InvariantCulture)
                };
            }
        }
    }
}
