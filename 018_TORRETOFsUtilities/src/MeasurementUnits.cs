/*
 * Holds read-only conversion factors, each computed once at type initialization; the first two
 * pairs are reciprocals of each other.
 */
using System;

namespace TORRETO.FsUtilities
{
    public static partial class MeasurementUnits
    {
        /// <summary>
        /// Evaluates to 1e-7, and nmInCm below to 1e7, so multiplying by both returns the original
        /// value.
        /// </summary>
        public static double cmInNm { get; } = 100.0 / Math.Pow(10.0, 9);
        public static double nmInCm { get; } = Math.Pow(10.0, 9) / 100.0;

        public static double radiansPerDegree { get; } = Math.PI / 180.0;
        public static double degreesPerRadian { get; } = 1.0 / MeasurementUnits.radiansPerDegree;

        public static double sqrtMgInSqrtG { get; } = Math.Sqrt(1000.0) * 1.0;
        public static double psiInBar { get; } = 1.0 / 0.06894757;

    }
}
