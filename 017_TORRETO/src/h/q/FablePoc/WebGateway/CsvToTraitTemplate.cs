/*
 * Holds a shared regex that finds position codes anywhere within a string.
 */
using System.Text.RegularExpressions;

namespace h.q.FablePoc.WebGateway {
    internal static class CsvToTraitTemplate {
        /// <summary>
        /// "b07C3" gives groups b, 07, C and 3.
        /// </summary>
        internal static readonly Regex WellPositionPattern = new Regex("([A-Ha-h])(0?[1-9]|1[0-2])([A-Da-d])([1-4])");
        internal static int initState;
    }
}
