/*
 * Pulls flat sequences of values out of an F# list of measurement results for report building.
 * Each getter reads one optional Result field from each measurement. It skips measurements where
 * that field is None or holds an Error, and also skips them where the inner value is None. The
 * output can therefore be shorter than the input, and positions no longer line up with
 * measurements. Queries run lazily and keep list order.
 */
#pragma warning disable 0884
namespace TORRETO.Dynamo.ReportGenerator
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Google.Protobuf;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using pb = global::Google.Protobuf;

    public static partial class ReportTypes
    {
        public static IEnumerable<double> getZetaPotentials(FSharpList<MeasurementResult> measurements)
        {
            // Example with three measurements whose zeta is None, Error, and Ok with zeta_pot_avg
            // Some 1.5: the result is [1.5].
            return from measurement in measurements
                   select measurement.zeta into activeResult
                   from acc in FSharpOption<FSharpResult<ZetaPotential, String>>.get_IsNone(activeResult) || !activeResult.Value.IsOk ? Enumerable.Empty<double>() : FSharpOption<double>.get_IsNone((((ZetaPotential)activeResult.Value.ResultValue).zeta_pot_avg)) ? Enumerable.Empty<double>() : SeqModule.Singleton<double>(((ZetaPotential)activeResult.Value.ResultValue).zeta_pot_avg.Value)
                   select acc;
        }

        /// <summary>
        /// Same filtering as the zeta average, applied to PotentialVariation.
        /// </summary>
        public static IEnumerable<double> getZetaPotentialVariations(FSharpList<MeasurementResult> measurements)
        {
            return from measurement in measurements
                   select measurement.zeta into activeResult
                   from acc in FSharpOption<FSharpResult<ZetaPotential, String>>.get_IsNone(activeResult) || !activeResult.Value.IsOk ? Enumerable.Empty<double>() : FSharpOption<double>.get_IsNone((((ZetaPotential)activeResult.Value.ResultValue).PotentialVariation)) ? Enumerable.Empty<double>() : SeqModule.Singleton<double>(((ZetaPotential)activeResult.Value.ResultValue).PotentialVariation.Value)
                   select acc;
        }

        /// <summary>
        /// IntensityMean is not optional, so each Ok zeta yields exactly one value.
        /// </summary>
        public static IEnumerable<double> getIntensityMeans(FSharpList<MeasurementResult> measurements)
        {
            return from measurement in measurements
                   select measurement.zeta into activeResult
                   from acc in FSharpOption<FSharpResult<ZetaPotential, String>>.get_IsNone(activeResult) || !activeResult.Value.IsOk ? Enumerable.Empty<double>() : SeqModule.Singleton<double>(((ZetaPotential)activeResult.Value.ResultValue).IntensityMean)
                   select acc;
        }

        /// <summary>
        /// Flattens the ranges: each Ok regularization adds all of its Ranges in order, which may
        /// be none or many.
        /// </summary>
        public static IEnumerable<Range> getRegularizationRanges(FSharpList<MeasurementResult> measurements)
        {
            return from measurement in measurements
                   select measurement.regularization into activeResult
                   from regularization in FSharpOption<FSharpResult<Regularization, String>>.get_IsNone(activeResult) || !activeResult.Value.IsOk ? Enumerable.Empty<Range>() : ((Regularization)activeResult.Value.ResultValue).Ranges
                   select regularization;
        }

        /// <summary>
        /// RelativeResidual is a plain option with no Result wrapper, so only None entries are
        /// dropped.
        /// </summary>
        public static IEnumerable<double> getRelativeResiduals(FSharpList<MeasurementResult> measurements)
        {
            return from measurement in measurements
                   let or = measurement.RelativeResidual
                   where FSharpOption<double>.get_IsSome(or)
                   select or.Value;
        }
    }
}
