/*
 * Holds the data types for ELS measurements: a frequency grid, Lorentzian fit parameters, per-run
 * results, averaged results, and a pairing of optional results. ElsFrequencies keeps a start, an
 * increment and a count, and ToArray builds the grid by calling Measurements.frequencyAt once per
 * index.
 */
namespace TORRETO.DynamoCore.Common;

using System;
using Microsoft.FSharp.Core;

public static partial class Measurements
{

    public sealed partial class ElsFrequencies
    {
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int number => _nIncrements;

        /// <summary>
        /// Stores the arguments as given; a negative number is not rejected until ToArray is read.
        /// </summary>
        public ElsFrequencies(double start, double increment, int number)
        {
            _start = start;
            _increment = increment;
            _nIncrements = number;
        }

        public double[] ToArray
        {
            get
            {
                var count = _nIncrements;
                // A negative count throws an ArgumentException naming "count"; zero yields an
                // empty array.
                if (count < 0)
                {
                    var message = string.Format("{0}\n{1} = {2}",
                        LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count", count);
                    throw new ArgumentException(message, "count");
                }

                var frequencies = new double[count];
                for (var i = 0; i < frequencies.Length; i++)
                {
                    // Indices run from 0 to count-1, so number 3 gives calls with 0, 1 and 2.
                    frequencies[i] = Measurements.frequencyAt(this, i);
                }
                return frequencies;
            }
        }
    }

    public sealed record LorentzianParams(double shift, double width, double amplitude, double relativeAmplitude)
    {
    }

    public sealed record ElsResults(double mobility, double zetaPotential,
        UserParameters.ZetaPotentialModel zetaPotentialModel, double[] dopplerShift, double[] mobilityGraphData,
        double shift, double width, double amplitude, double eFieldStrength)
    {
    }

    public sealed record ElsAveragedResults(double conductivity, double[] positiveSpectrum, double[] negativeSpectrum,
        double[] elsFrequencies, double centralFrequency, double measuredVoltage)
    {
    }

    public sealed partial class ElsDataForDataQuality(FSharpOption<ElsResults> elsCalcResults,
        FSharpOption<ElsAveragedResults> elsAveragedResults)
    {
        /// <summary>
        /// hb and hc hold the constructor arguments unchanged, and the public properties return
        /// them, so either may be None.
        /// </summary>
        internal readonly FSharpOption<ElsResults> hb = elsCalcResults;
        internal readonly FSharpOption<ElsAveragedResults> hc = elsAveragedResults;
        public FSharpOption<ElsResults> elsCalcResults => hb;
        public FSharpOption<ElsAveragedResults> elsAveragedResults => hc;
    }
}
