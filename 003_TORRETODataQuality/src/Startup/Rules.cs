/*
 * Builds one fixed table of 34 data-quality rules when the type is first used, and keeps it in a
 * static array for the rest of the process. Each entry pairs a violation kind with a severity, a
 * short title, advice text for the user, and a check object taken from that check type's shared
 * Instance. Two advice strings are built first, because they are longer or depend on
 * configuration, and then placed into the table. Code that reads the table gets it whole, since
 * the runtime finishes the static constructor before any static member of the class can be read.
 * The table is the only place in this file where a violation is tied to its wording and severity.
 */
namespace TORRETO.DataQuality.Startup;

using System;
using System.Buffers;
using System.Globalization;
using System.Linq;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Reflection;
using static Microsoft.FSharp.Core.ByRefKinds;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.Operators;
using static Microsoft.FSharp.Collections.ListModule;

/// <summary>
/// Static holder for the rule table. It has no instance members and no methods besides its static
/// constructor, so callers only read its fields. Because it is internal, only code in the same
/// assembly can reach the table through this class.
/// </summary>
internal static class Rules
{
    /// <summary>
    /// The ordered rule table that the rest of the data-quality code reads. Each violation value
    /// appears once, so a violation maps to exactly one entry. Titles are not unique and cannot be
    /// used as keys: "Scattering intensity out of range" appears four times, "Instrument forward
    /// monitor too low" three times, and "SLS detector saturated", "Low signal" and "Radius too
    /// large" twice each. The readonly modifier fixes which array the field refers to once the
    /// static constructor ends. It does not stop the array's entries from being replaced, so any
    /// change to a rule belongs in this constructor.
    /// </summary>
    internal static readonly TORRETO.DataQuality.Rules.Rule[] rules;

    internal static int initState;

    /// <summary>
    /// Runs once per application domain, before the first read of a static member of this class,
    /// and fills the rule table. If anything in it throws, such as reading the default
    /// configuration, the runtime marks the type as failed. Every later use of Rules then raises
    /// TypeInitializationException instead of returning a partly built table. Order matters inside
    /// it: both advice strings must exist before the array initializer that refers to them runs.
    /// </summary>
    static Rules()
    {
        // Advice shared by two rules, the negative molar-mass rule and the rule for when Mw-S
        // cannot be calculated, so both show the same guidance word for word. Each piece but the
        // last ends with a space, so the joined text reads as separate sentences. Concatenating
        // five pieces gives "...less than 0. Check the calibration..." with no doubled or missing
        // spaces. If a piece is added or removed, keep the trailing spaces, or sentences will run
        // together.
        string slsIntensityAdvice = string.Concat(new string[]
        {
            "The SLS measurement resulted in a calculated molar mass less than 0. ",
            "Check the calibration constant and calibration data. ",
            "Ensure the solvent offset was measured for clean solvent ",
            "and that the sample scattering intensity is greater than the solvent offset. ",
            "Increase sample concentration if necessary."
        });

        // Advice for the too-few-unmarked-readings rule, with the minimum count written into the
        // text. The number comes from the default configuration and is read once, here, while the
        // type is being set up. The message therefore shows that default even if a measurement is
        // later checked against a different threshold. The invariant culture keeps the number's
        // format the same on every machine, so a threshold of 10 always yields "Must have at least
        // 10 unmarked readings." whatever the user's locale settings are.
        string unmarkedReadingsAdvice = string.Format(
            CultureInfo.InvariantCulture,
            "Must have at least {0} unmarked readings. Check the cleanliness of the sample cell. Widen the data filter thresholds.",
            TORRETO.DataQuality.Configuration.defaultConfiguration.elsUnmarkedReadingsMinThreshold);

        // Each entry takes, in order, the violation kind, its severity, the title, the advice, and
        // the check instance that decides whether the violation applies. Severities in use are
        // Caution and Error, plus NotApplicable, which only the all-acquisitions-marked rule uses.
        // Each rule gets its own check type; no check instance appears twice in the table. Several
        // rules reuse a title but differ in advice or check. For example, the Mobius,
        // plate-reader, NanoStar2/ZetaStar and incomplete-measurement entries all read "Scattering
        // intensity out of range", and the last two share identical advice as well. The array's
        // order is kept as written, so any code that walks the table sees rules in this sequence.
        // When adding a rule, give it a violation value not already in the list, so that a
        // violation still maps to exactly one entry.
        rules = new TORRETO.DataQuality.Rules.Rule[]
        {
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.RhTooLarge, TORRETO.DataQuality.Types.Severity.Caution,
                "Incorrect Molar Mass & Size",
                "The \"Molar Mass & Size\" Measurement Type is not recommended for particles with radius >50 nm.  For accurate results, set the Measurement Type to \"Size\" or \"Particle Concentration & Size\" in the Instrument Parameters when measuring particles with radius >50 nm.",
                TORRETO.DataQuality.Rules.MolarMassLimitCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.ForwardMonitorTooLow, TORRETO.DataQuality.Types.Severity.Error,
                "Instrument forward monitor too low",
                "Check for air bubbles in the sample cell. Check the cleanliness or position of the sample cell. Clean the sample cell and reload samples.",
                TORRETO.DataQuality.Rules.BelowRangeCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.AcfBaselineHigh, TORRETO.DataQuality.Types.Severity.Caution,
                "Autocorrelation function baseline high",
                "Centrifuge or filter samples to remove possible very large aggregates and/or particulates. You may shorten acquisition time to avoid number fluctuation.",
                TORRETO.DataQuality.Rules.MinimumLimitCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.AcfAmplitudeTooHigh, TORRETO.DataQuality.Types.Severity.Error,
                "Autocorrelation function amplitude >1",
                "Check the cleanliness of the sample. Check the sample is loaded correctly and with no air bubbles.",
                TORRETO.DataQuality.Rules.UpperLimitCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.AcfAmplitudeTooLow, TORRETO.DataQuality.Types.Severity.Caution,
                "Low signal",
                "Sample concentration is low or sample size is very small. Increase the concentration if applicable. Sample may be fluoresecent.",
                TORRETO.DataQuality.Rules.LowerLimitCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.MwsNegative, TORRETO.DataQuality.Types.Severity.Caution,
                "SLS intensity too low",
                slsIntensityAdvice,
                TORRETO.DataQuality.Rules.UnflaggedSetupCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.MwsNotCalculatable, TORRETO.DataQuality.Types.Severity.Caution,
                "Mw-S cannot be calculated",
                slsIntensityAdvice,
                TORRETO.DataQuality.Rules.FlaggedSetupCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.CountRateTooHighMobius, TORRETO.DataQuality.Types.Severity.Error,
                "Scattering intensity out of range",
                "Check the sample is loaded correctly and with no air bubbles. Sample may be too concentrated or too large. Dilute samples if possible. Centrifuge or filter samples to remove very large aggregates and/or particulates if needed.",
                TORRETO.DataQuality.Rules.MobiusLimitCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.ForwardMonitorLow, TORRETO.DataQuality.Types.Severity.Caution,
                "Instrument forward monitor too low",
                "Check the cleanliness or position of the sample cell. Check the concentration of samples. Dilute if the sample is turbid.",
                TORRETO.DataQuality.Rules.WithinRangeCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.PolydispersityHigh, TORRETO.DataQuality.Types.Severity.Caution,
                "Multimodal",
                "Sample contains more than one size distribution. Check the regularization results for more details.",
                TORRETO.DataQuality.Rules.ExcessCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.IntensityTooHigh, TORRETO.DataQuality.Types.Severity.Caution,
                "SLS detector saturated",
                "Check the sample concentration and dilute accordingly. Check the cleanliness of the sample cell and/or sample. Centrifuge or filter samples to remove possible very large aggregates and/or particulates.",
                TORRETO.DataQuality.Rules.UnflaggedExcessCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.IntensityTooHighTurbidity, TORRETO.DataQuality.Types.Severity.Caution,
                "SLS detector saturated",
                "Mw-S, particle concentration, and turbidity cannot be calculated. Dilute the sample if possible. Check the cleanliness of the sample cell and/or sample. Centrifuge or filter samples to remove possible very large aggregates and/or particulates.",
                TORRETO.DataQuality.Rules.FlaggedExcessCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.CumulantsFitErrorHigh, TORRETO.DataQuality.Types.Severity.Caution,
                "High Cumulants fit error",
                "Data may be noisy. The cumulant radius may not be accurate. Or the sample is multimodal.",
                TORRETO.DataQuality.Rules.LimitWithoutSentinelCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.ForwardMonitorTooLowPALS, TORRETO.DataQuality.Types.Severity.Error,
                "Instrument forward monitor too low",
                "Check for air bubbles in the sample cell. Check the cleanliness or position of the sample cell. Clean the sample cell and reload samples.",
                TORRETO.DataQuality.Rules.MobiusBelowLimitCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.ForwardMonitorLowPALS, TORRETO.DataQuality.Types.Severity.Caution,
                "Instrument forward monitor low",
                "The instrument's forward monitor is partially obstructed. Check the cleanliness or position of the sample cell. Check the concentration of the sample. Dilute the sample if it is cloudy or turbid.",
                TORRETO.DataQuality.Rules.MobiusWithinRangeCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.NoParticlesDetected, TORRETO.DataQuality.Types.Severity.Caution,
                "No particles detected",
                "No particles have been detected. The amplitude of the autocorrelation function is 0.",
                TORRETO.DataQuality.Rules.SentinelValueCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.CannotCalculateMWs, TORRETO.DataQuality.Types.Severity.Caution,
                "Radius too large",
                "The radius is too large for Mw-S determination.",
                TORRETO.DataQuality.Rules.DynamicsLimitCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.CannotCalculateParticleConc, TORRETO.DataQuality.Types.Severity.Caution,
                "Radius too large",
                "The radius is too large for particle concentration determination.",
                TORRETO.DataQuality.Rules.DynamicsSecondLimitCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.CountRateHigh, TORRETO.DataQuality.Types.Severity.Caution,
                "High scattering intensity",
                "The results may be adversely influenced. Set auto-attenuation to \"Yes\" or adjust laser power and attenuation manually to reduce intensity. Dilute sample if applicable.",
                TORRETO.DataQuality.Rules.MinimumOrFlagCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.CountRateTooLow, TORRETO.DataQuality.Types.Severity.Error,
                "No scattering detected",
                "Check that sample and/or solvent is loaded correctly with no air bubbles. Check the laser power and enable auto-attenuation.",
                TORRETO.DataQuality.Rules.BelowMinimumCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.CountRateLow, TORRETO.DataQuality.Types.Severity.Caution,
                "Low signal",
                "Scattering intensity is similar to pure solvent. Increase the sample concentration if applicable.",
                TORRETO.DataQuality.Rules.WithinInstrumentRangeCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.AllAcqsMarked, TORRETO.DataQuality.Types.Severity.NotApplicable,
                "All acquisitions are marked",
                "See data filter settings for why these failed.",
                TORRETO.DataQuality.Rules.NonZeroFlagCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.CountRateTooHighDpnWpr, TORRETO.DataQuality.Types.Severity.Error,
                "Scattering intensity out of range",
                "Check the sample is loaded correctly and with no air bubbles. Sample may be too concentrated or too large. Dilute samples if possible. Centrifuge or filter samples to remove very large aggregates and/or particulates if needed.",
                TORRETO.DataQuality.Rules.NanoStarAndPlateReaderLimitCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.CountRateTooHighNG, TORRETO.DataQuality.Types.Severity.Error,
                "Scattering intensity out of range",
                "The DLS detector is saturated. Check the sample is loaded correctly and with no air bubbles. Sample may be too concentrated or too large. Dilute sample if possible. Centrifuge or filter sample to remove very large aggregates and/or particulates if needed.",
                TORRETO.DataQuality.Rules.NanoStar2AndZetaStarLimitCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.IncompleteMeasurement, TORRETO.DataQuality.Types.Severity.Error,
                "Scattering intensity out of range",
                "The DLS detector is saturated. Check the sample is loaded correctly and with no air bubbles. Sample may be too concentrated or too large. Dilute sample if possible. Centrifuge or filter sample to remove very large aggregates and/or particulates if needed.",
                TORRETO.DataQuality.Rules.MissingValuesCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.IntensityFluctuationTooHigh, TORRETO.DataQuality.Types.Severity.Caution,
                "High SLS intensity fluctuation",
                "Check the cleanliness of the sample cell and/or sample with no air bubbles. Clean the sample cell and/or centrifuge or filter samples to remove possible very large aggregates and/or particulates. ",
                TORRETO.DataQuality.Rules.AdditionalConditionCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.BimodalFitErrorHigh, TORRETO.DataQuality.Types.Severity.Caution,
                "High Bimodal fit error",
                "The auto-correlation is not fit by the Bimodal analysis. Data may be multimodal, and the Bimodal radii may be inaccurate.",
                TORRETO.DataQuality.Rules.SecondLimitWithoutSentinelCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.UnmarkedElsReadingsTooLow, TORRETO.DataQuality.Types.Severity.Caution,
                "Number of unmarked readings too low",
                unmarkedReadingsAdvice,
                TORRETO.DataQuality.Rules.BelowFirstLimitCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.DopplerShiftTooLow, TORRETO.DataQuality.Types.Severity.Caution,
                "No charge detected",
                "Disable Adaptive Collection Mode and manually enter higher Default Current Amplitude and Default Voltage Amplitude. Sample under test may have no charge.",
                TORRETO.DataQuality.Rules.BelowSecondLimitCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.ConductivityTooLow, TORRETO.DataQuality.Types.Severity.Error,
                "Conductivity is too low for sample cell",
                "Measure in the flowcell or dipcell.",
                TORRETO.DataQuality.Rules.ModeComparisonCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.CurrentAmplitudeTooHigh, TORRETO.DataQuality.Types.Severity.Error,
                "Current amplitude is too high",
                "Disable Adaptive Collection Mode and manually enter a lower Default Current Amplitude.",
                TORRETO.DataQuality.Rules.FlaggedLimitCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.ElsAmplitudeTooLow, TORRETO.DataQuality.Types.Severity.Caution,
                "ELS signal is too low",
                "Increase the concentration. Check the position of the sample cell. Dilute if the sample is turbid.",
                TORRETO.DataQuality.Rules.CombinedLowLimitCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.DlsFailedNoRh, TORRETO.DataQuality.Types.Severity.Error,
                "No Rh is available",
                "Unable to calculate zeta potential using Henry's model. Check DLS data filter settings. Enter the Rh manually in the Sample definition or select a different Zeta Potential model.",
                TORRETO.DataQuality.Rules.ZetaStarSizeModeCheck.Instance),
            new TORRETO.DataQuality.Rules.Rule(TORRETO.DataQuality.Types.Violation.ElsDetectorSaturated, TORRETO.DataQuality.Types.Severity.Error,
                "ELS Detector Saturated",
                "ELS detector was saturated during collection and ELS results are not valid.",
                TORRETO.DataQuality.Rules.ZetaStarElsModeCheck.Instance)
        };
    }
}
