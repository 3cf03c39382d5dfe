/*
 * Tests the data-quality rules: applying them to a measurement, reading their configuration, and
 * calling them through the Cpp entry points. Meas.Make builds an Input whose defaults break no
 * rule, so each test changes only the fields a rule looks at and compares the violation array from
 * Meas.Apply. Configurations come from name = value lines, read either from a file by loadConfig
 * or from strings by readConfig, which also lists its errors. The Cpp tests pass a handle from
 * Cpp.loadConfig and a pinned, caller-owned buffer to Cpp.applyRules, which returns a count or a
 * negative code, and release handles with Cpp.freeConfig.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using TORRETO.DataQuality;
using Xunit;
using static TORRETO.DataQuality.Types;

namespace TORRETO.Tests.DataQuality
{
    /// <summary>A measurement that breaks no rule under the default configuration, with the fields the tests vary.</summary>
    internal static class Meas
    {
        /// <summary>
        /// Named optional parameters cover the fields the tests vary, and the rest of the Input's
        /// positional arguments are fixed. fluct defaults to a zero pointer, paired with numFluct
        /// 0.
        /// </summary>
        public static Input Make(InstrumentModel model = InstrumentModel.NanoStar, MeasurementType measType = MeasurementType.SizeOnly,
            double forwardMonitor = 95, int cuvetteDetected = 1, double acfBaseline = 1.0, double acfAmplitude = 0.5,
            double countRate = 1e5, double normCountRate = 1e6, double polydispersity = 10, double sosError = 1,
            double forwardMonitorPALS = 0, int numPalsReadings = 0, int lowlaserMode = 0, int allAcqsMarked = 0,
            int numAcqs = 10, int completeMeasurement = 1, int attenuationFailed = 0, IntPtr fluct = default,
            int numFluct = 0, int elsUnmarked = 20)
            => new Input(model, Software.DYNAMO, 1, lowlaserMode, cuvetteDetected, 0, 50, forwardMonitor, acfBaseline,
                acfAmplitude, countRate, polydispersity, 1.0, sosError, forwardMonitorPALS, 5.0, normCountRate, measType,
                allAcqsMarked, numAcqs, numPalsReadings, completeMeasurement, 0, 0, fluct, numFluct, 1.0, 0, 0, 0, 1,
                attenuationFailed, elsUnmarked, 1.0, 2.0, 0, 0, 0, 0, 0, 20, ZetaModel.Smoluchowski, 0);

        /// <summary>
        /// A null config means defaultConfiguration.
        /// </summary>
        public static Violation[] Apply(Input input, Configuration.configuration config = null)
            => Main.applyRules(config ?? Configuration.defaultConfiguration, input);
    }

    public class DataQualityJobTests
    {
        [Fact]
        public void ApplyRules_ReportsBrokenRulesErrorsFirstThenByName()
        {
            // The defaults break no rule, which every other test relies on.
            Assert.Empty(Meas.Apply(Meas.Make()));
            // Three rules broken at once come back with errors first, then by name.
            Assert.Equal(new[] { Violation.AcfAmplitudeTooHigh, Violation.AcfBaselineHigh, Violation.PolydispersityHigh },
                Meas.Apply(Meas.Make(acfBaseline: 1.05, polydispersity: 60, acfAmplitude: 1.2)));
        }

        [Fact]
        public void ViolationInfo_HasOneEntryPerViolation()
        {
            // Sorting both sides compares them as multisets: each Violation value has exactly one
            // entry, with none missing or repeated.
            Assert.Equal(Enum.GetValues<Violation>().OrderBy(v => v), Main.violationInfo.Select(i => i.result).OrderBy(v => v));
            Assert.Equal(Severity.Error, Main.violationInfo.Single(i => i.result == Violation.CountRateTooLow).severity);
        }

        [Fact]
        public void LoadConfig_OverridesNamedValuesAndDefaultsTheRest()
        {
            string path = Path.GetTempFileName();
            // Spaces around = are optional, and any name not listed keeps its default.
            File.WriteAllLines(path, new[] { "polydispersityHighThreshold = 30", "elsUnmarkedReadingsMinThreshold=4" });
            var config = Configuration.loadConfig(path).ResultValue;
            File.Delete(path);
            Assert.Equal(30.0, config.polydispersityHighThreshold);
            Assert.Equal(4, config.elsUnmarkedReadingsMinThreshold);
            Assert.Equal(Configuration.defaultConfiguration.acfBaselineHighThreshold, config.acfBaselineHighThreshold);
            // With the threshold lowered to 30, a polydispersity of 40 breaks the rule, where
            // Make's default of 10 did not.
            Assert.Equal(new[] { Violation.PolydispersityHigh }, Meas.Apply(Meas.Make(polydispersity: 40), config));
        }

        [Fact]
        public void LoadConfig_EmptyPathIsErrorMissingFileGivesDefaults()
        {
            // An empty path is an Error, but a missing file is Ok and gives the defaults.
            Assert.Equal("Path is empty", Configuration.loadConfig("").ErrorValue);
            Assert.Equal(Configuration.defaultConfiguration, Configuration.loadConfig("/nonexistent/dq.cfg").ResultValue);
        }

        [Fact]
        public void ReadConfig_ReportsBadLinesAndValuesAndKeepsDefaults()
        {
            // Bad lines are reported with their 1-based position and listed before bad values. 3.0
            // is rejected for the integer setting, and a=b=c counts as a bad line. The asserted
            // config shows that none of these lines changes a default.
            var read = Configuration.readConfig(Configuration.defaultConfiguration,
                new[] { "no separator", "acfBaselineHighThreshold = x", "elsUnmarkedReadingsMinThreshold = 3.0", "a=b=c" });
            Assert.Equal(new[] { "Bad line at 1: no separator", "Bad line at 4: a=b=c", "Bad value for acfBaselineHighThreshold: x",
                "Bad value for elsUnmarkedReadingsMinThreshold: 3.0" }, read.errors);
            Assert.Equal(Configuration.defaultConfiguration, read.config);
        }
    }

    public class DataQualityRuleTests
    {
        /// <summary>
        /// The default configuration with only countRateHighThresholdNG lowered, so a count rate of
        /// 3.5e6 is too high for NanoStar2 but not for NanoStar.
        /// </summary>
        private static readonly Configuration.configuration NgLower =
            Configuration.readConfig(Configuration.defaultConfiguration, new[] { "countRateHighThresholdNG = 3000000" }).config;

        /// <summary>
        /// Make's defaults are a count rate of 1e5 and a normalised count rate of 1e6. WPR1 at
        /// 4.5e6 breaks nothing, yet a failed attenuation gives CountRateHigh even at 1e5. On
        /// NanoStar a normalised rate of 1000 gives TooLow and 30000 gives Low, and on Mobius
        /// 200000 gives Low.
        /// </summary>
        [Theory]
        [InlineData(InstrumentModel.NanoStar2, 3.5e6, 1e6, 0, new[] { Violation.CountRateHigh })] // its own NG threshold
        [InlineData(InstrumentModel.NanoStar, 3.5e6, 1e6, 0, new Violation[0])]
        [InlineData(InstrumentModel.Mobius, 4e6, 1e6, 0, new[] { Violation.CountRateHigh })] // inclusive
        [InlineData(InstrumentModel.WPR1, 4.5e6, 1e6, 0, new Violation[0])]
        [InlineData(InstrumentModel.WPR1, 1e5, 1e6, 1, new[] { Violation.CountRateHigh })] // attenuation failed
        [InlineData(InstrumentModel.NanoStar, 1e5, 1000, 0, new[] { Violation.CountRateTooLow })]
        [InlineData(InstrumentModel.NanoStar, 1e5, 30000, 0, new[] { Violation.CountRateLow })]
        [InlineData(InstrumentModel.Mobius, 1e5, 200000, 0, new[] { Violation.CountRateLow })]
        public void CountRateRules(InstrumentModel model, double countRate, double normCountRate, int attenuationFailed, Violation[] expected)
        {
            // Every row runs against NgLower, not the defaults.
            Assert.Equal(expected, Meas.Apply(Meas.Make(model, countRate: countRate, normCountRate: normCountRate,
                attenuationFailed: attenuationFailed), NgLower));
        }

        /// <summary>
        /// On NanoStar a forward monitor of 4.0 is too low, 5.0 is low and 91.0 passes; NanoStar2
        /// skips the check when no cuvette is detected. The PALS rows keep the forward monitor at
        /// 95, so only the PALS value varies. In normal laser mode 0.2 is too low and 0.5 is low,
        /// while in low-laser mode 0.05 is low and 0.2 passes. With zero PALS readings, 0.2 breaks
        /// nothing.
        /// </summary>
        [Theory]
        [InlineData(InstrumentModel.NanoStar, 1, 4.0, 0, 0.0, 0, new[] { Violation.ForwardMonitorTooLow })]
        [InlineData(InstrumentModel.NanoStar, 1, 5.0, 0, 0.0, 0, new[] { Violation.ForwardMonitorLow })] // inclusive
        [InlineData(InstrumentModel.NanoStar, 1, 91.0, 0, 0.0, 0, new Violation[0])]
        [InlineData(InstrumentModel.NanoStar2, 0, 4.0, 0, 0.0, 0, new Violation[0])] // no cuvette detected
        [InlineData(InstrumentModel.NanoStar2, 1, 4.0, 0, 0.0, 0, new[] { Violation.ForwardMonitorTooLow })]
        [InlineData(InstrumentModel.Mobius, 1, 95.0, 0, 0.2, 5, new[] { Violation.ForwardMonitorTooLowPALS })]
        [InlineData(InstrumentModel.Mobius, 1, 95.0, 0, 0.5, 5, new[] { Violation.ForwardMonitorLowPALS })]
        [InlineData(InstrumentModel.Mobius, 1, 95.0, 1, 0.05, 5, new[] { Violation.ForwardMonitorLowPALS })] // low-laser limits
        [InlineData(InstrumentModel.Mobius, 1, 95.0, 1, 0.2, 5, new Violation[0])]
        [InlineData(InstrumentModel.Mobius, 1, 95.0, 0, 0.2, 0, new Violation[0])] // no PALS readings
        public void ForwardMonitorRules(InstrumentModel model, int cuvetteDetected, double fm, int lowLaser, double pals, int palsReadings, Violation[] expected)
        {
            Assert.Equal(expected, Meas.Apply(Meas.Make(model, forwardMonitor: fm, cuvetteDetected: cuvetteDetected,
                lowlaserMode: lowLaser, forwardMonitorPALS: pals, numPalsReadings: palsReadings)));
        }

        /// <summary>
        /// Every row sets acfBaseline to 1.05, which alone breaks AcfBaselineHigh. An incomplete
        /// measurement with two acquisitions adds IncompleteMeasurement to that. When all
        /// acquisitions are marked, only AllAcqsMarked remains. With sosError 1e7, AcfBaselineHigh
        /// drops out, and 500 adds CumulantsFitErrorHigh beside it.
        /// </summary>
        [Theory]
        [InlineData(1, 0, 0, 1.0, 0.5, new[] { Violation.IncompleteMeasurement })] // replaces the others
        [InlineData(2, 0, 0, 1.0, 0.5, new[] { Violation.IncompleteMeasurement, Violation.AcfBaselineHigh })]
        [InlineData(10, 1, 1, 1.0, 0.5, new[] { Violation.AllAcqsMarked })]
        [InlineData(10, 1, 0, 1e7, 1.2, new[] { Violation.AcfAmplitudeTooHigh, Violation.NoParticlesDetected })] // errors kept, sentinel not a fit error
        [InlineData(10, 1, 0, 500.0, 0.5, new[] { Violation.AcfBaselineHigh, Violation.CumulantsFitErrorHigh })]
        public void ViolationFilters(int numAcqs, int complete, int allMarked, double sosError, double acfAmplitude, Violation[] expected)
        {
            Assert.Equal(expected, Meas.Apply(Meas.Make(acfBaseline: 1.05, numAcqs: numAcqs, completeMeasurement: complete,
                allAcqsMarked: allMarked, sosError: sosError, acfAmplitude: acfAmplitude)));
        }

        [Theory]
        [InlineData(InstrumentModel.ZetaStar, MeasurementType.ElsAndSize, true)]
        [InlineData(InstrumentModel.ZetaStar, MeasurementType.SizeOnly, false)]
        [InlineData(InstrumentModel.NanoStar, MeasurementType.ElsAndSize, false)]
        public void ElsRulesOnlyForZetaStarElsMeasurements(InstrumentModel model, MeasurementType measType, bool reported)
        {
            // elsUnmarked of 2, against Make's default of 20, breaks the unmarked-readings rule,
            // which only ZetaStar with ElsAndSize reports.
            Assert.Equal(reported ? new[] { Violation.UnmarkedElsReadingsTooLow } : new Violation[0],
                Meas.Apply(Meas.Make(model, measType, elsUnmarked: 2)));
        }

        [Theory]
        [InlineData(InstrumentModel.NanoStar, 12.0, true)]
        [InlineData(InstrumentModel.NanoStar, 10.0, false)]
        [InlineData(InstrumentModel.Mobius, 12.0, false)]
        public void IntensityFluctuationRule(InstrumentModel model, double largest, bool reported)
        {
            // The largest of the three values decides: on NanoStar 12.0 is reported and 10.0 is
            // not, and Mobius reports neither.
            var values = new[] { 3.0, largest, 1.0 };
            // The array is pinned so that it stays at one address while the rules read it through
            // the raw pointer, and it is freed in finally.
            var pin = GCHandle.Alloc(values, GCHandleType.Pinned);
            try
            {
                Assert.Equal(reported ? new[] { Violation.IntensityFluctuationTooHigh } : new Violation[0],
                    Meas.Apply(Meas.Make(model, fluct: pin.AddrOfPinnedObject(), numFluct: values.Length)));
            }
            finally { pin.Free(); }
        }
    }

    public class DataQualityCppTests
    {
        [Fact]
        public unsafe void Cpp_LoadConfigApplyRulesFreeConfig()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "acfBaselineHighThreshold = 1.5\n");
            // A nonzero handle means the file was read into a config.
            nint config = Cpp.loadConfig(path);
            File.Delete(path);
            Assert.NotEqual(0, config);
            // The buffer has room for every Violation value.
            var results = new Violation[Enum.GetValues<Violation>().Length];
            fixed (Violation* p = results)
            {
                // With acfBaselineHighThreshold raised to 1.5, a baseline of 1.2 passes, so the
                // count is 1 and only PolydispersityHigh is written.
                Assert.Equal(1, Cpp.applyRules(config, Meas.Make(acfBaseline: 1.2, polydispersity: 60), results.Length, p));
            }
            Assert.Equal(Violation.PolydispersityHigh, results[0]);
            Cpp.freeConfig(config);
        }

        [Fact]
        public unsafe void Cpp_ErrorCodes()
        {
            // An empty path gives a zero handle, and freeing zero returns without throwing.
            Assert.Equal(0, Cpp.loadConfig(""));
            Cpp.freeConfig(0);
            var results = new Violation[Enum.GetValues<Violation>().Length];
            // A missing file still gives a handle holding the defaults, which serves as the valid
            // config below.
            nint config = Cpp.loadConfig("/nonexistent/dq.cfg");
            // A live GCHandle to a string gives a nonzero handle that does not hold a config.
            nint notAConfig = GCHandle.ToIntPtr(GCHandle.Alloc("not a config"));
            fixed (Violation* p = results)
            {
                // The codes are -1 for a zero handle, -2 when the buffer is one short of the
                // Violation count even though Make() breaks no rule, and -3 for a handle that is
                // not a config.
                Assert.Equal(-1, Cpp.applyRules(0, Meas.Make(), results.Length, p));
                Assert.Equal(-2, Cpp.applyRules(config, Meas.Make(), results.Length - 1, p));
                Assert.Equal(-3, Cpp.applyRules(notAConfig, Meas.Make(), results.Length, p));
            }
            // Both handles go back through freeConfig, the non-config one included.
            Cpp.freeConfig(config);
            Cpp.freeConfig(notAConfig);
        }
    }
}
