/*
 * Turns a configuration and an input into an ordered list of rule violations. Every rule in
 * Rules.rules is checked, and the ids that fire are collected in rule order. The input-specific
 * filter pipeline then transforms that list. The Filters helpers each take a violation array and
 * return either the same array or a reduced or reordered copy. Some of them look up rule metadata
 * such as severity and name through the shared rules table.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DataQuality.Rules;
using static TORRETO.DataQuality.Types;

namespace TORRETO.DataQuality;

using configuration = Configuration.configuration;

public static partial class Main
{
    public static Violation[] applyRules(configuration config, Input input)
    {
        var violations = (
            from r in Rules.rules
            where FSharpFunc<configuration, Input>.InvokeFast(r.checkForViolation, config, input)
            select r.violation).ToArray();
        // The filter chosen for this input gets the raw, unfiltered list of violations.
        return Filters.filterViolations(input).Invoke(violations);
    }

    internal static readonly Rule[] rules = Rules.rules;
    /// <summary>
    /// Built once when the type is initialised, with one entry per rule in rule order, giving
    /// callers each violation's severity, name and details.
    /// </summary>
    public static ViolationInfo[] violationInfo { get; } = (
        from r in rules
        select new ViolationInfo(r.violation, r.severity, r.name, r.details)).ToArray();

    internal static partial class Filters
    {
        internal static Rule getRuleForViolation(Violation violation)
        {
            // Does a linear search and returns the first rule whose violation id matches.
            return Array.Find(
                rules, r => r.violation == violation);
        }

        /// <summary>
        /// If IncompleteMeasurement fired and there are at most one acquisition, that violation
        /// replaces all others; for example, [X, IncompleteMeasurement] with numAcqs 1 gives
        /// [IncompleteMeasurement], and with numAcqs 3 it stays unchanged.
        /// </summary>
        internal static Violation[] checkIncompleteMeasurement(Input input, Violation[] violations)
        {
            var hasRule = false;
            foreach (var violation in violations)
            {
                // The break leaves hasRule true only when a match was found; otherwise the last
                // comparison leaves it false.
                hasRule = Violation.IncompleteMeasurement == violation;
                if (hasRule)
                {
                    break;
                }
            }
            if (hasRule && (input.numAcqs <= 1))
            {
                return new[]
                {Violation.IncompleteMeasurement};
            }
            return violations;
        }

        /// <summary>
        /// AllAcqsMarked, when present, suppresses every other violation.
        /// </summary>
        internal static Violation[] allAcqsMarkedFilter(Violation[] violations)
        {
            var hasRule = false;
            foreach (var violation in violations)
            {
                hasRule = Violation.AllAcqsMarked == violation;
                if (hasRule)
                {
                    break;
                }
            }
            if (hasRule)
            {
                return new[] { Violation.AllAcqsMarked };
            }
            return violations;
        }

        /// <summary>
        /// When NoParticlesDetected fired, only Error-severity violations and NoParticlesDetected
        /// itself are kept, so lower-severity ones are dropped.
        /// </summary>
        internal static Violation[] noParticlesDetectedFilter(Violation[] violations)
        {
            var hasRule = false;
            foreach (var violation in violations)
            {
                hasRule = Violation.NoParticlesDetected == violation;
                if (hasRule)
                {
                    break;
                }
            }
            if (hasRule)
            {
                return Array.FindAll(violations, v =>
                {
                    var severity = getRuleForViolation(v).severity;
                    return severity == Severity.Error || v == Violation.NoParticlesDetected;
                });
            }

            return violations;
        }

        /// <summary>
        /// ELS-related violations are kept only for a ZetaStar running an ELS measurement type; for
        /// any other instrument or measurement type, the five ids below are removed and the rest
        /// keep their order.
        /// </summary>
        internal static Violation[] elsFilter(Input input, Violation[] violations)
        {
            if (input.instrumentModel == InstrumentModel.ZetaStar)
            {
                if (input.measType == MeasurementType.ElsAndSize ||
                    input.measType == MeasurementType.ElsAndParticleConcentration)
                {
                    return violations;
                }
            }
            var elsRules = new FSharpSet<Violation>(new[]
            {
                Violation.UnmarkedElsReadingsTooLow, Violation.DopplerShiftTooLow, Violation.ConductivityTooLow,
                Violation.CurrentAmplitudeTooHigh, Violation.ElsAmplitudeTooLow
            });

            return Array.FindAll(violations, v => !elsRules.Contains(v));
        }

        /// <summary>
        /// Orders violations by their rules: higher severity first, then by rule name in ordinal
        /// order, so ties come out in a fixed order.
        /// </summary>
        internal static Violation[] sortViolations(Violation[] violations)
        {
            int compareRules(Rule rule1, Rule rule2)
            {
                if (rule1.severity != rule2.severity)
                {
                    // The arguments are swapped so that the higher severity value sorts first.
                    return rule2.severity.CompareTo(rule1.severity);
                }

                return string.CompareOrdinal(rule1.name, rule2.name);
            }

            var violationRules = new Rule[violations.Length];
            for (var i = 0; i < violationRules.Length; i++)
            {
                violationRules[i] = getRuleForViolation(violations[i]);
            }

            // SortWith returns a new sorted array and leaves violationRules unchanged.
            var sortedRules = ArrayModule.SortWith(FuncConvert.FromFunc<Rule, Rule, int>(compareRules), violationRules);
            return Array.ConvertAll(sortedRules, r => r.violation);
        }
    }
}
