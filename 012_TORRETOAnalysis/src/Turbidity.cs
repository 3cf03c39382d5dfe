// Written for the build: the turbidity module 008 DynamoCore.Calculation calls
// (TORRETO.Analysis.Turbidity.calculate, Turbidity.Calibration) and no part holds, written from
// its caller.
using System;
using System.Linq;
using Microsoft.FSharp.Core;

namespace TORRETO.Analysis
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Turbidity
    {
        /// <summary>
        /// A cuvette's turbidity calibration: turbidity = offset + slope * normalized signal.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Calibration
        {
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double offset { get; }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double slope { get; }

            public Calibration(double offset, double slope)
            {
                this.offset = offset;
                this.slope = slope;
            }
        }

        /// <summary>
        /// Turbidity of a sample from its normalized signals: the calibration applied to the
        /// signal level at the given percentile (0 to 100, linear interpolation between readings),
        /// which keeps the few readings spiked by dust from setting the result. No signals give NaN.
        /// </summary>
        public static double calculate(Calibration calibration, double percentile, ReadOnlySpan<double> signals)
        {
            if (signals.IsEmpty)
                return double.NaN;
            double[] sorted = signals.ToArray();
            Array.Sort(sorted);
            double position = Math.Clamp(percentile, 0.0, 100.0) / 100.0 * (sorted.Length - 1);
            int below = (int)Math.Floor(position);
            int above = Math.Min(below + 1, sorted.Length - 1);
            double level = sorted[below] + (position - below) * (sorted[above] - sorted[below]);
            return calibration.offset + calibration.slope * level;
        }
    }
}
