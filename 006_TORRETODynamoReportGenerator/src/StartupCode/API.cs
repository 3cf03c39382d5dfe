/*
 * Holds static values for report generation: the system temp path, a 20-entry colour palette, the
 * report.css path and a mutable counter.
 */
using System.IO;
using Microsoft.FSharp.Collections;

namespace TORRETO.Dynamo.ReportGenerator.StartupCode
{
    internal static class API
    {
        internal static readonly string tempPath = Path.GetTempPath();
        /// <summary>
        /// The grey #a9a9a9 appears fifth and twentieth, so series at those positions share a
        /// colour when indexed in order.
        /// </summary>
        internal static readonly FSharpList<string> graphColors =
            ListModule.OfArray(
                new[]
                {
                    "#006ddb",
                    "#db6d00",
                    "#009292",
                    "#6db6ff",
                    "#a9a9a9",
                    "#920000",
                    "#490092",
                    "#924900",
                    "#D2042D",
                    "#00008b",
                    "#FFEA00",
                    "#008000",
                    "#ffc0cb",
                    "#808000",
                    "#90ee90",
                    "#ffd700",
                    "#8b0000",
                    "#ff8c00",
                    "#006400",
                    "#a9a9a9",
                }
            );

        /// <summary>
        /// Takes tempPath from the public API class, not from the field declared above.
        /// </summary>
        internal static readonly string cssFile = Path.Combine(global::TORRETO.Dynamo.ReportGenerator.API.tempPath, "report.css");

        /// <summary>
        /// Not readonly and has no initializer, so it starts at 0 and can change at runtime.
        /// </summary>
        internal static int legacyGraphCount;
    }
}
