using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.Analysis;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Common;
using TORRETO.DynamoCore.Instrument;
using Xunit;
using static TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement;
using AutoAttenuationOverride = TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride;
using CuvetteId = TORRETO.DynamoCore.Instrument.State.CuvetteId.yz;
using DlsAngle = TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle;
using ElsReading = TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading;
using SolventOffset = TORRETO.DynamoCore.Common.Common.SolventOffset;

namespace TORRETO.Tests.Calculation
{
    /// <summary>
    /// A made-up measurement of 50 nm spheres in water at 25 degC (658 nm laser, 90 degree
    /// detector) run through the part's measurement calculation.
    /// </summary>
    public class MeasurementCalculationTests
    {
        /// <summary>
        /// 200 delays spaced logarithmically from 25 to 25 * 4e8 = 1e10 ns, each 4e8^(1/199) times
        /// the one before.
        /// </summary>
        static readonly double[] Delays = Enumerable.Range(0, 200).Select(k => 25.0 * Math.Pow(4e8, k / 199.0)).ToArray();

        /// <summary>Decay rate (1/ns) of spheres of the given radius by Stokes-Einstein.</summary>
        static double Gamma(double radiusNm)
        {
            // q = 4 pi n / lambda * sin(theta / 2), with n = 1.333, lambda = 658 nm and theta = 90
            // degrees, in 1/m.
            double q = 4.0 * Math.PI * 1.333 / 658e-9 * Math.Sin(Math.PI / 4.0);
            // The 1e-3 puts the table viscosity in the same SI units as the Boltzmann constant and
            // the radius in metres.
            double eta = Solvents.water.viscosity.ForTemperature(25.0) * 1e-3;
            // Gamma = D q^2 with D = kT / (6 pi eta r). The final 1e-9 turns 1/s into 1/ns, to
            // match the delays.
            return 1.380649e-23 * 298.15 / (6.0 * Math.PI * eta * radiusNm * 1e-9) * q * q * 1e-9;
        }

        /// <summary>
        /// Baseline 1 and amplitude 0.8. The exponent uses 2 Gamma, the decay of the intensity
        /// correlation for a field decaying at Gamma.
        /// </summary>
        static double[] Acf(double radiusNm, int length = 200) =>
            Delays.Take(length).Select(t => 1.0 + 0.8 * Math.Exp(-2.0 * Gamma(radiusNm) * t)).ToArray();

        static Measurements.DlsAcquisition Acquisition(double[] acf, double sls) =>
            new Measurements.DlsAcquisition(DateTime.Now,
                new Measurements.InstrumentState(25.0, 0.0, 25.0, 1.0, 1.0, 0.0, CuvetteId.MelsaliaQuartz,
                    new Measurements.DaemonConfig[0], AutoAttenuationOverride.NoOverride, DlsAngle.Normal,
                    Measurements.TemperatureLock.CurrentTemperature, false),
                ListModule.OfArray(new[] { new Measurements.DlsReading(0.0, 25.0, 1e5, 1.0, sls, 50.0, 1.0) }),
                acf, false);

        static MeasurementInfo Info(double[] acf, UserParameters.SlsParameters sls, FSharpOption<ElsInfo> els = null,
            bool calibrated = true)
        {
            // The calibration constant 1e-3, or none. Without it, the molar mass step returns an
            // error.
            var cuvette = new Cuvettes.Cuvette(9, "Mine", calibrated ? FSharpOption<double>.Some(1e-3) : null,
                ListModule.OfArray(new[] { new SolventOffset("Water", 0.01, 25.0) }),
                CuvetteId.MelsaliaQuartz, Cuvettes.CuvetteVolume.FourtyFiveMicroLiters, null, null);
            var dls = new DlsInfo(new InstrumentConstants.DlsConstants(InstrumentConstants.DlsAngles.NewSingle(90.0), Delays, 1.0),
                ListModule.OfArray(new[] { Acquisition(acf, 0.021762) }));
            return new MeasurementInfo(1, 658.0, SampleContainer.Container.NewCuvetteType(cuvette), Solvents.water, dls, sls, els, null);
        }

        [Fact]
        public void CumulantsAndRegularizationGiveTheParticleSize()
        {
            var results = MeasurementCalculations.calculateMeasurement(Info(Acf(50.0), UserParameters.SlsParameters.NoSls));

            Assert.True(results.cumulants.IsOk);
            // A single exponential gives the radius back to within 0.05 nm, with almost no
            // polydispersity.
            Assert.Equal(50.0, results.cumulants.ResultValue.radius, 1);
            Assert.InRange(results.cumulants.ResultValue.percentPolyD, 0.0, 5.0);
            Assert.Equal(1.0, results.cumulants.ResultValue.baseline, 3);
            Assert.True(results.regularization.IsOk);
            var peak = results.regularization.ResultValue.intensityPeaks[0];
            Assert.InRange(peak.radius, 45.0, 55.0);
            Assert.InRange(peak.pctIntensity, 90.0, 100.0);
            // The regularization percentages always add up to 100.
            Assert.Equal(100.0, results.regularization.ResultValue.rawResults.Sum(p => p.pctIntensity), 6);
        }

        // The ACF and the delay list come from the same correlator, so they have the same length;
        // an ACF with fewer points than delays cannot be lined up with them.
        [Theory]
        [InlineData(200, true)]
        [InlineData(199, false)]
        public void CumulantsNeedAnAcfPointForEveryDelay(int acfLength, bool ok)
        {
            // 199 ACF points against 200 delays is one point short.
            var cumulants = MeasurementCalculations.Private.calcCumulants(Info(Acf(50.0, acfLength), UserParameters.SlsParameters.NoSls));
            Assert.Equal(ok, cumulants.IsOk);
            if (!ok)
                Assert.Equal("Not enough data points in ACF", cumulants.ErrorValue);
        }

        // 1 mg/mL, dn/dc 0.185, excess Rayleigh ratio 1e-3 * (0.021762 - 0.01) /cm, sphere model
        // with Rh = 50 nm: Kc/R = 1/(Mw P) gives 66 kg/mol. Without a calibration constant the
        // molar mass is not calculated and says why.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void MolarMassFromTheStaticIntensity(bool calibrated)
        {
            var sls = UserParameters.SlsParameters.NewMolarMass(
                new UserParameters.MolarMassParameters(new InstrumentConstants.SlsConstants(90.0, 1e6), 1, 0.0, 1.0, 0.185));
            var results = MeasurementCalculations.calculateMeasurement(
                Info(Acf(50.0), sls, calibrated: calibrated));

            var molarMass = results.molarMass.ToOptionResult.Value;
            Assert.Equal(calibrated, molarMass.IsOk);
            if (calibrated)
                Assert.InRange(molarMass.ResultValue, 65000.0, 67000.0);
            else
                Assert.Equal("Missing calibration constant", molarMass.ErrorValue);
        }

        // Positive and negative spectra peak 60 Hz either side of the 1000 Hz centre under a
        // constant 10 V across 4 mm: the shift, and the mobility and (Smoluchowski) zeta potential
        // the analysis gives for that shift and field.
        [Fact]
        public void ElsZetaPotentialFromTheDopplerShift()
        {
            double[] freqs = Enumerable.Range(0, 201).Select(i => 10.0 * i).ToArray();
            // 400 = 20^2, so each peak is 40 Hz wide at half height and 100 high above a baseline
            // of 1.
            double[] Lorentz(double at) => freqs.Select(f => 1.0 + 100.0 * 400.0 / (400.0 + (f - at) * (f - at))).ToArray();
            var reading = new ElsReading(0.0, 25.0, 1e5, 0.001, 10.0, new double[0], new double[0], Lorentz(940.0), Lorentz(1060.0), 0, 0, 0.0, 0);
            // Two identical readings. The axis of 201 points from 0 in 10 Hz steps matches freqs.
            var data = new ElsDataInfo(ListModule.OfArray(new[] { reading, reading }), new Measurements.ElsFrequencies(0.0, 10.0, 201));
            var parameters = new UserParameters.ElsParameters(UserParameters.ZetaPotentialModel.Smoluchowski, 10.0, false, 0.0, 10.0, 30.0,
                false, 0.1, 0.1, UserParameters.ElsAdaptiveFieldStrength.Medium, 60.0, 2500.0);
            var els = new ElsInfo(new InstrumentConstants.ElsConstants(0.0, 15.0, 1000.0, 0.0), parameters,
                FSharpOption<ElsEFieldMode>.Some(ElsEFieldMode.NewConstantVoltage(10.0)), 1.0, 0.004, 1e-5, 1.0, null,
                FSharpOption<ElsDataInfo>.Some(data), false);

            var results = MeasurementCalculations.calculateMeasurement(Info(Acf(50.0), UserParameters.SlsParameters.NoSls, FSharpOption<ElsInfo>.Some(els)));

            Assert.True(results.els.IsCalculationSucceeded);
            var zeta = results.els.ToOptionResult.Value.ResultValue;
            Assert.Equal(60.0, zeta.shift, 1);
            var water = new Els.SampleParams(25.0, 1.333, Solvents.water.viscosity.ForTemperature(25.0), 0.0,
                Solvents.water.dielectricConstant.ForTemperature(25.0), 10.0, Els.ZetaModel.Smoluchowski);
            // The expected values come straight from the analysis, with the same 10 V over 0.004 m
            // and water at 25 degC.
            var expected = Els.calculateMobilityFromShift(Els.EFieldParams.NewConstantVoltage(new Els.ConstantVoltageParams(10.0, 0.004, 1.0)),
                water, new Els.InstParams(658.0, 15.0, 0.0), 60.0).ResultValue;
            // Mobility and zeta must agree to within 0.1 % of the expected value.
            Assert.Equal(expected.mobility, zeta.mobility, 1e-3 * Math.Abs(expected.mobility));
            Assert.Equal(expected.zetaPotential, zeta.zetaPotential, 1e-3 * Math.Abs(expected.zetaPotential));
            Assert.Equal(10.0, results.elsAveragedResults.ToOptionResult.Value.ResultValue.measuredVoltage);
        }
    }
}
