using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Common;
using TORRETO.DynamoCore.Instrument;
using Xunit;
using AutoAttenuationOverride = TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride;
using CuvetteId = TORRETO.DynamoCore.Instrument.State.CuvetteId.yz;
using DlsAngle = TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle;
using Severity = TORRETO.DataQuality.Types.Severity;
using ViolationInfo = TORRETO.DataQuality.Types.ViolationInfo;

namespace TORRETO.Tests.DynamoCoreCommon
{
    using Common = TORRETO.DynamoCore.Common.Common;

    public class DynamoCoreCommonTests
    {
        [Fact]
        public void DefaultColorStoreIsTheBuiltInScheme()
        {
            var scheme = ColorStore.defaultColorStore;
            Assert.Equal("defaultColorStore", scheme.name);
            Assert.Equal(83, scheme.themeColors.selection.red);
        }

        [Theory]
        [InlineData(20.0, 1.0)]     // water is given as 1.0 cP at 20 degC
        [InlineData(25.0, 0.890)]   // and follows water's own curve elsewhere
        public void WaterViscosityFollowsTemperature(double temperature, double expected)
        {
            // Compared to two decimals only.
            Assert.Equal(expected, Solvents.water.viscosity.ForTemperature(temperature), 2);
        }

        [Fact]
        public void DefaultSolventsStartWithWaterAndHoldTheCompendium()
        {
            var solvents = Solvents.defaultSolvents;
            // The list holds the water instance itself, not an equal copy.
            Assert.Same(Solvents.water, solvents.Head);
            var acetone = solvents.Single(s => s.name == "Acetone 1%");
            Assert.Equal(1.3337, acetone.refractiveIndex);
        }

        [Fact]
        public void DefaultCuvettesAreTheSevenBuiltInCells()
        {
            var cuvettes = Cuvettes.defaultCuvettes.ToList();
            // Compared in sequence, so the list order (8 before 7) is part of what is pinned.
            Assert.Equal(new[] { 2, 3, 4, 5, 6, 8, 7 }, cuvettes.Select(c => c.Id));
            Assert.Equal("Quartz Cuvette", Cuvettes.defaultQuartz.name);
            Assert.Equal(CuvetteId.MelsaliaQuartz, Cuvettes.defaultQuartz.cuvetteId);
        }

        [Theory]
        [InlineData(25.0, 0.15)]    // between two entries: linear interpolation
        [InlineData(20.0, 0.10)]    // at an entry: that entry
        [InlineData(40.0, 0.20)]    // beyond the last entry: the nearest one
        public void CuvetteInterpolatesItsSolventOffsets(double temperature, double expected)
        {
            // The Water offsets are out of temperature order, and the Toluene entry must not
            // affect Water. At 25 °C the result lies halfway between 0.10 at 20 °C and 0.20 at 30
            // °C, giving 0.15.
            var offsets = ListModule.OfArray(new[]
            {
                new Common.SolventOffset("Water", 0.20, 30.0),
                new Common.SolventOffset("Toluene", 9.0, 25.0),
                new Common.SolventOffset("Water", 0.10, 20.0),
            });
            Common.ISampleContainer cuvette = new Cuvettes.Cuvette(9, "Mine", FSharpOption<double>.Some(1.5), offsets,
                CuvetteId.MelsaliaQuartz, Cuvettes.CuvetteVolume.FourtyFiveMicroLiters, null, null);

            Assert.Equal(expected, cuvette.InterpolateSolventOffset("Water", temperature).Value, 6);
            // A solvent without offsets gives None, which appears here as null.
            Assert.Null(cuvette.InterpolateSolventOffset("PBS", temperature));
            // The fixed constant 1.5 is returned for attenuation 0.0.
            Assert.Equal(1.5, cuvette.CalibrationConstant(0.0).Value);
        }

        [Fact]
        public void LegacyPresetFindsItsSolventAndFallsBackToTheQuartzCuvette()
        {
            var constants = new InstrumentConstants.SlsConstants(90.0, 1.0e6);
            // The cuvette name matches no default cuvette, which forces the quartz fallback.
            var legacy = new Presets.Preset(7, "old", 0L, 3, 10, 5.0, 25.0, null, UserParameters.TemperatureLock.SetAndWait,
                false, 60.0, "Acetone 1%", "no such cuvette",
                Presets.PresetSlsParameters.NewMolarMass(new Presets.PresetMolarMassParameters(1, 0.0, 0.5, 0.185)),
                null, InstrumentConstants.WavelengthClass.NanostarDefault);

            var preset = Presets.DynamoPreset.FromLegacy(legacy, constants, Solvents.defaultSolvents, Cuvettes.defaultCuvettes);

            var ps = ((Presets.PresetUserParameters.CuvetteParameters)preset.userParameters).Item;
            Assert.Equal("Acetone 1%", ps.solvent.name);
            Assert.Same(Cuvettes.defaultQuartz, ps.cuvette);
            var molarMass = ps.slsParameters.MolarMassParams.Value;
            // The constants passed to FromLegacy are the ones that end up in the molar mass
            // parameters.
            Assert.Equal(constants, molarMass.constants);
            Assert.Equal(0.185, molarMass.dndc);
            Assert.Equal(7, preset.id);
        }

        [Fact]
        public void SlsParametersPreferTheMolarMassConstants()
        {
            var mmConstants = new InstrumentConstants.SlsConstants(90.0, 1.0);
            var pcConstants = new InstrumentConstants.SlsConstants(173.0, 2.0);
            var both = UserParameters.SlsParameters.NewMolarMassAndParticleConcentration(
                new UserParameters.MolarMassAndParticleConcParameters(
                    FSharpOption<UserParameters.MolarMassParameters>.Some(new UserParameters.MolarMassParameters(mmConstants, 1, 0.0, 0.5, 0.185)),
                    FSharpOption<UserParameters.ParticleConcParamaters>.Some(new UserParameters.ParticleConcParamaters(pcConstants, "Gold", 0.2, 3.3))));

            // With both present, the molar mass constants (90°) win over the particle
            // concentration ones (173°).
            Assert.Equal(mmConstants, both.Constants.Value);
            Assert.Null(UserParameters.SlsParameters.NoSls.Constants);
            Assert.Equal("<default>", UserParameters.Samples.Default.name);
            Assert.Equal("Water", UserParameters.Samples.Default.solvent);
        }

        private static Measurements.InstrumentState State(double laserPower, double attenuation) =>
            new Measurements.InstrumentState(25.0, 0.0, 25.0, laserPower, 1.0, attenuation, CuvetteId.NoCuvette,
                new Measurements.DaemonConfig[0], AutoAttenuationOverride.NoOverride, DlsAngle.Normal,
                Measurements.TemperatureLock.CurrentTemperature, false);

        [Fact]
        public void AcquisitionAveragesItsReadingsAndNormalisesTheDlsIntensity()
        {
            var readings = ListModule.OfArray(new[]
            {
                //                           time temp  dls    n2   sls  fwd  laser
                new Measurements.DlsReading(0.0, 24.0, 150.0, 1.0, 2.0, 5.0, 200.0),
                new Measurements.DlsReading(1.0, 26.0, 250.0, 1.0, 6.0, 5.0, 200.0),
            });
            var acq = new Measurements.DlsAcquisition(DateTime.Now, State(2.0, 0.2), readings, new double[0], false);

            // Mean of 24 and 26.
            Assert.Equal(25.0, acq.Temperature);
            Assert.Equal(0.02, acq.NormalizedStaticIntensity, 10);
            Assert.Equal(2.5, acq.ForwardMonitorPct, 10);
            Assert.Equal(200.0 / 2.0 / 0.8, acq.NormalizedDLSIntensity, 10); // mean / laser power / (1 - attenuation)
        }

        [Fact]
        public void PlateWellTakesTheCalibrationOfItsAttenuationLevel()
        {
            var plate = new Plates.Plate("P1", ListModule.OfArray(new[] { new Plates.PlateCalibration(0.5, 7.0), new Plates.PlateCalibration(0.9, 11.0) }),
                ListModule.OfArray(new[] { new Common.SolventOffset("Water", 0.3, 25.0) }));
            Common.ISampleContainer well = new Plates.WellContainer(new PlateTypes.Position(1, 2), FSharpOption<Plates.Plate>.Some(plate), PlateTypes.WellCount.W96);

            // The calibration is picked by exact attenuation level. 0.7 lies between the two
            // levels and gets none, with no interpolation.
            Assert.Equal(11.0, well.CalibrationConstant(0.9).Value);
            Assert.Null(well.CalibrationConstant(0.7));
            // The single Water offset at 25 °C is also used at 30 °C.
            Assert.Equal(0.3, well.InterpolateSolventOffset("Water", 30.0).Value);
        }

        private static Measurements.Measurement PlateMeasurement(int scan, PlateTypes.Position well, double radius) =>
            new Measurements.Measurement(DateTime.Now,
                FSharpResult<Measurements.CumulantsResults, string>.NewOk(new Measurements.CumulantsResults(1.0, 10.0, radius, 2.0, 1.0, 0.9, 0.01)),
                FSharpResult<Measurements.RegularizationResults, string>.NewError("not run"),
                Measurements.OptionalCalculation<double>.NotCalculated, Measurements.OptionalCalculation<double>.NotCalculated,
                new Measurements.DataQuality(Severity.Caution, new ViolationInfo[0]), FSharpList<Measurements.DlsAcquisition>.Empty,
                Measurements.OptionalCalculation<double>.NotCalculated, null, null, null,
                FSharpOption<Plates.CollectionInfo>.Some(new Plates.CollectionInfo(1, 0, scan, well)), null);

        [Fact]
        public void SpectralDataCollectsPlateMeasurementsPerScanAndWell()
        {
            var a1 = new PlateTypes.Position(0, 0);
            var set = SpectralData.SpectralDataSet.Default
                .Update(PlateMeasurement(1, a1, 10.0))
                .Update(PlateMeasurement(1, a1, 20.0))
                .Update(PlateMeasurement(3, a1, 40.0));

            // The highest index seen is 3, although scan 2 never came.
            Assert.Equal(3, set.highestScanIndex);
            var scan1 = set.perScanData[1];
            // Both scan-1 measurements of the well are averaged: (10 + 20) / 2 = 15. Scan 3's 40
            // stays out of scan 1.
            Assert.Equal(15.0, scan1.averages[a1].radius.ToAverage().Value);
            Assert.Equal(20.0, scan1.minMax.radius.Value.max);
            Assert.Equal(1.0, scan1.minMax.dataQuality.Value.max); // a Caution ranks 1
        }

        [Fact]
        public void LeakCheckReportsThePressureLostInPercent()
        {
            var result = new LeakCheck.LeakCheckResult(1, "check", DateTime.Now, 100.0, 95.0);
            // (100 − 95) / 100 = 5 %.
            Assert.Equal(5.0, result.GetPercentChange, 10);
            Assert.True(LeakCheck.defaultLeakCheck.CompareTo(result) < 0);
        }
    }
}
