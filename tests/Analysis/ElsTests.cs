using System;
using System.Linq;
using Microsoft.FSharp.Core;
using TORRETO.Analysis;
using Xunit;
using static TORRETO.Analysis.Els;

namespace TORRETO.Tests.Analysis
{
    public class ElsTests
    {
        /// <summary>
        /// 201 frequencies from 0 to 2000 Hz in 10 Hz steps, so the 1000 Hz centre is index 100.
        /// </summary>
        static readonly double[] Freqs = Enumerable.Range(0, 201).Select(i => 10.0 * i).ToArray();

        /// <summary>
        /// Lorentzian with height amp above offset, centred at `at`. At f = at ± fwhm/2 the peak
        /// term is exactly amp/2, so fwhm is the full width at half maximum.
        /// </summary>
        static double[] Lorentz(double at, double fwhm, double amp, double offset) =>
            Freqs.Select(f => offset + amp * (fwhm * fwhm / 4) / (fwhm * fwhm / 4 + (f - at) * (f - at))).ToArray();

        /// <summary>
        /// A 650 Hz half width around the 1000 Hz centre covers both test peaks, at 940 and 1060
        /// Hz.
        /// </summary>
        static FitSettings Settings(double halfWidth = 650.0) => new FitSettings(10000, 1000, halfWidth, FSharpOption<double>.Some(1.0), null);

        static readonly InstParams Inst = new InstParams(658.0, 15.0, 0.0);

        static SampleParams Sample(ZetaModel model) => new SampleParams(25.0, 1.33, 0.89, 100.0, 78.5, 10.0, model);

        static readonly EFieldParams Field = EFieldParams.NewConstantVoltage(new ConstantVoltageParams(10.0, 0.004, 1.0));

        [Fact]
        public void CalculateMobilityTakesHalfTheDistanceBetweenThePeaks()
        {
            // The peaks are 120 Hz apart, so the average shift is 60 Hz.
            var res = calculateMobility(1000.0, Freqs, Freqs, Lorentz(940.0, 40.0, 100.0, 1.0), Lorentz(1060.0, 40.0, 100.0, 1.0), Field, Sample(ZetaModel.Smoluchowski), Inst, Settings());
            Assert.True(res.IsOk);
            MobilityResult r = res.ResultValue;
            Assert.Equal(60.0, r.avgShift, 3);
            Assert.Equal(940.0, r.positive.Center, 3);
            Assert.Equal(40.0, r.positive.Width, 3);
            Assert.True(r.calculationResults.mobility > 0.0);
            // Smoluchowski: zeta = mobility * viscosity / (eps0 * epsR), scaled by 0.001.
            Assert.Equal(r.calculationResults.mobility * 0.89 / (8.854187817e-12 * 78.5) * 0.001, r.calculationResults.zetaPotential, 12);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void FitTakesTheSecondPeakOnlyWhenItIsThere(bool secondPeakAtCentre)
        {
            double[] data = Lorentz(940.0, 40.0, 100.0, 1.0);
            if (secondPeakAtCentre)
                data = data.Zip(Lorentz(1000.0, 30.0, 30.0, 0.0), (a, b) => a + b).ToArray();
            var res = fit(1000.0, Freqs, data, Settings());
            Assert.True(res.IsOk);
            Assert.Equal(secondPeakAtCentre, res.ResultValue.IsDual);
            Assert.Equal(940.0, res.ResultValue.Center, 1);
            if (secondPeakAtCentre)
                Assert.Equal(1000.0, res.ResultValue.Center2);
        }

        [Theory]
        [InlineData("empty", "NoData")]
        [InlineData("mismatch", "XYSizeMismatch")]
        [InlineData("narrow", "NotEnoughData")]
        [InlineData("zeros", "NonPositiveData")]
        [InlineData("flat", "NoPeaksFound")]
        public void FitRejectsBadData(string input, string error)
        {
            double[] data = input switch
            {
                "empty" => new double[0],
                "mismatch" => Lorentz(940.0, 40.0, 100.0, 1.0).Skip(1).ToArray(),
                "zeros" => new double[Freqs.Length],
                "flat" => Freqs.Select(_ => 5.0).ToArray(),
                _ => Lorentz(940.0, 40.0, 100.0, 1.0),
            };
            // "narrow" keeps the good data but uses a 100 Hz half width, and must give
            // NotEnoughData.
            var res = fit(1000.0, Freqs, data, Settings(input == "narrow" ? 100.0 : 650.0));
            Assert.True(res.IsError);
            // Errors are compared by their case name.
            Assert.Equal(error, res.ErrorValue.ToString());
        }

        [Fact]
        public void ZetaModelsScaleTheSameMobility()
        {
            MobilityCalcResult Calc(ZetaModel m) => calculateMobilityFromShift(Field, Sample(m), Inst, 60.0).ResultValue;
            MobilityCalcResult smol = Calc(ZetaModel.Smoluchowski), huckel = Calc(ZetaModel.Huckel), henry = Calc(ZetaModel.Henry);
            Assert.Equal(smol.mobility, henry.mobility);
            // For the same mobility, Huckel zeta is 1.5 times Smoluchowski. Henry's factor lies
            // between 1 and 1.5, and Henry zeta is Huckel zeta divided by it.
            Assert.Equal(1.5, huckel.zetaPotential / smol.zetaPotential, 12);
            Assert.InRange(henry.henrys, 1.0, 1.5);
            Assert.Equal(huckel.zetaPotential / henry.henrys, henry.zetaPotential, 12);
        }

        [Fact]
        public void NoFieldGivesInfinityError()
        {
            // 0 V gives no field. The mobility is then reported as FitError.Infinity instead of as
            // a number.
            var noField = EFieldParams.NewConstantVoltage(new ConstantVoltageParams(0.0, 0.004, 1.0));
            var res = calculateMobilityFromShift(noField, Sample(ZetaModel.Smoluchowski), Inst, 60.0);
            Assert.True(res.IsError);
            Assert.Equal(FitError.Infinity, res.ErrorValue);
        }

        [Fact]
        public void RadiusFollowsThePeakWidth()
        {
            double Radius(double fwhm) => calculateRadius(1000.0, Freqs, Lorentz(1000.0, fwhm, 100.0, 1.0), Sample(ZetaModel.Smoluchowski), Inst, Settings()).ResultValue.radius;
            double r40 = Radius(40.0);
            Assert.True(r40 > 0.0);
            // Radius is inversely proportional to the peak width: doubling fwhm from 40 to 80
            // halves it.
            Assert.Equal(2.0, r40 / Radius(80.0), 3);
        }

        [Theory]
        [InlineData(null, 100)]
        [InlineData(1, 100)]
        [InlineData(2, 36)]
        public void DecimationThinsTheOuterBands(int? factor, int expected)
        {
            // No factor or a factor of 1 keeps all 100 points. A factor of 2 leaves 36, while
            // indices 41 to 60 stay complete.
            var settings = new FitSettings(1, 1, 1.0, null, factor.HasValue ? FSharpOption<int>.Some(factor.Value) : null);
            int[] thinned = measureDataCompletenessSrv(settings, Enumerable.Range(0, 100).ToArray());
            Assert.Equal(expected, thinned.Length);
            Assert.Equal(Enumerable.Range(41, 20), thinned.Where(i => i > 40 && i <= 60));
        }

        [Theory]
        [InlineData(7, 1.5, 11)]
        [InlineData(10, 0.25, 3)]
        [InlineData(5, null, 5)]
        public void FitIterationsRoundUp(int iterations, double? scale, int expected) =>
            Assert.Equal(expected, FitSettings.FitIterations(iterations, scale.HasValue ? FSharpOption<double>.Some(scale.Value) : null));

        [Fact]
        public void ConfigFileOverridesNamedFieldsAndRejectsUnknownOnes()
        {
            // Comment and blank lines are skipped. Fields not named keep their default values.
            Configuration cfg = Private.ReadConfiguration.readConfig(Private.defaultConfiguration, new[] { "# ELS", "", "peakThresholdMultiplier = 0.5" }).config;
            Assert.Equal(0.5, cfg.peakThresholdMultiplier);
            Assert.Equal(Private.defaultConfiguration.smoothingAverageWidth, cfg.smoothingAverageWidth);
            // An unknown field name throws rather than being ignored.
            Assert.Throws<FormatException>(() => Private.ReadConfiguration.readConfig(Private.defaultConfiguration, new[] { "noSuchField = 1" }));
        }

        [Fact]
        public void CppErrorsKeepTheFitErrorNames()
        {
            // Every FitError case must keep its name after translation.
            foreach (FitError err in new[] { FitError.NoData, FitError.XYSizeMismatch, FitError.NonPositiveData, FitError.NoPeaksFound, FitError.FitFailed, FitError.NotEnoughData, FitError.ModelMismatch, FitError.Infinity, FitError.BadData })
                Assert.Equal(err.ToString(), Cpp.translateError(err).ToString());
        }
    }
}
