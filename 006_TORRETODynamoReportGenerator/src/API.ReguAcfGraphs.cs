/*
 * Builds chart data for two report graphs from a list of measurement results: regularization
 * curves of intensity against radius or diameter, and autocorrelation (ACF) curves. For each graph
 * an iterator walks the results with a 1-based counter, keeps only results that carry the needed
 * data, and names each series from the result's name or "Measurement i". The regularization path
 * turns data points into chart points and coloured spline traces. The ACF path can divide each
 * curve's correlation by a shared range before names and scaled data go to renderAcfGraphTraces.
 * Both render methods return null (F# None) when no result contributed a series, and SeriesInfo
 * holds one named series with structural equality, ordering and hashing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.ReportGenerator
{
    public static partial class API
    {
        internal static partial class Graphing
        {
            /// <summary>
            /// Returns null when no result has an Ok regularization; otherwise every kept series,
            /// including empty ones, is passed on together with a flag saying whether any of them
            /// has points.
            /// </summary>
            internal static FSharpOption<string> renderReguGraph(int width, int height, FSharpList<ReportTypes.MeasurementResult> results, bool sizeAsDiameter)
            {
                FSharpList<SeriesInfo<FSharpList<ReportTypes.ReguDataPoint>>> namesAndGraphData =
                    ListModule.OfSeq(reguSeriesData(results));

                bool atLeastOneDatasetHasData = namesAndGraphData.Any(d => d.hasPlotableData);

                if (namesAndGraphData.Length > 0)
                {
                    return renderReguGraphTraces(width, height, sizeAsDiameter, namesAndGraphData, atLeastOneDatasetHasData, null);
                }

                return null;
            }

            /// <summary>
            /// Lazy iterator over the results. The counter is 1-based and counts every result, so a
            /// default name reflects the position in the full list: if only the third result has
            /// regularization data, its series is "Measurement 3". Results whose regularization is
            /// None or an Error are skipped.
            /// </summary>
            private static IEnumerable<SeriesInfo<FSharpList<ReportTypes.ReguDataPoint>>> reguSeriesData(FSharpList<ReportTypes.MeasurementResult> results)
            {
                for (int i = 1; i <= results.Length; i++)
                {
                    ReportTypes.MeasurementResult result = results[i - 1];
                    FSharpOption<FSharpResult<ReportTypes.Regularization, string>> regularization = result.regularization;

                    // An F# None option is represented as null, so the null check must come before
                    // reading Value.
                    if (regularization != null && regularization.Value.IsOk)
                    {
                        ReportTypes.Regularization resultData = regularization.Value.ResultValue;

                        string seriesName = OptionModule.DefaultValue($"Measurement {i}", result.name);

                        // A result with an empty point list is still yielded, with hasPlotableData
                        // set to false.
                        yield return new SeriesInfo<FSharpList<ReportTypes.ReguDataPoint>>(
                            seriesName,
                            resultData.dataPoints,
                            !resultData.dataPoints.IsEmpty);
                    }
                }
            }

            /// <summary>
            /// The x value is the radius, or twice the radius when sizeAsDiameter is set, and the y
            /// value is the percent intensity; for example radius 3.5 gives x = 7.0 as a diameter
            /// or 3.5 otherwise.
            /// </summary>
            internal static ChartPoint<double, double> reguGraphPoint(bool sizeAsDiameter, ReportTypes.ReguDataPoint dataPoint)
            {
                double height;
                if (sizeAsDiameter)
                {
                    height = dataPoint.radius * 2.0;
                }
                else
                {
                    height = dataPoint.radius;
                }

                return new ChartPoint<double, double>(height, dataPoint.percent_intensity);
            }

            /// <summary>
            /// The index i picks the colour by modulo, so colours repeat once there are more series
            /// than entries in graphColors. The name formatter is chosen from the total number of
            /// series rather than from this series alone.
            /// </summary>
            internal static ChartSeries<string, FSharpList<ChartPoint<double, double>>, string, string> reguTrace(
                bool sizeAsDiameter,
                FSharpList<SeriesInfo<FSharpList<ReportTypes.ReguDataPoint>>> namesAndGraphData,
                int i,
                SeriesInfo<FSharpList<ReportTypes.ReguDataPoint>> graphData)
            {
                FSharpList<ChartPoint<double, double>> dataPoints =
                    ListModule.OfSeq(graphData.data.Select(dataPoint => reguGraphPoint(sizeAsDiameter, dataPoint)));

                string seriesName = seriesNameFormatter(namesAndGraphData.Length).Invoke(graphData.name);

                return new ChartSeries<string, FSharpList<ChartPoint<double, double>>, string, string>(
                    graphColors[i % graphColors.Length],
                    dataPoints,
                    seriesName,
                    "spline");
            }

            /// <summary>
            /// True when any value is at or below graphMinMaxEpsilon, which includes zero and
            /// negative values; an empty array gives false.
            /// </summary>
            internal static bool mobilityDataContainsX0(double[] mobilityData)
            {
                return mobilityData.Any(mData => mData <= graphMinMaxEpsilon);
            }

            /// <summary>
            /// Calculates the range of graph points from min and max values.
            /// </summary>
            internal static FSharpList<double> calculateXAxisRange(FSharpList<ReportTypes.AcfGraph> graphs, Unit unitVar0)
            {
                // Takes the peak correlation of each graph. Enumerable.Max throws on an empty
                // sequence, so every graph must have at least one point here.
                FSharpList<double> largestValues =
                    ListModule.OfSeq(graphs.Select(graphData => graphData.data.Max(dp => dp.correlation)));

                // Both start at 0.0, so peaks at or below zero never replace either value.
                double maxVal = 0.0;
                double maxValLessThan2 = 0.0;

                foreach (double value in largestValues)
                {
                    setMaxValues(ref maxVal, ref maxValLessThan2, value);
                }

                double xRange;
                // Prefers the largest peak that does not exceed 2 whenever some peak exceeds 2.
                // For example, peaks 1.0, 1.8 and 3.0 give maxVal 3.0 and maxValLessThan2 1.8, so
                // the range is 1.8. If every peak is above 2, maxValLessThan2 stays 0 and the
                // overall maximum is used.
                if (maxVal > 2.0 && maxValLessThan2 > 0.0)
                {
                    xRange = maxValLessThan2;
                }
                else
                {
                    xRange = maxVal;
                }

                // Every graph gets the same range, repeated once per graph so the list can be
                // zipped with the graphs.
                return ListModule.OfSeq(largestValues.Select(_ => xRange));
            }

            /// <summary>
            /// Updates the running maximum and the running maximum among values no greater than
            /// 2.0; a value of exactly 2.0 counts for both.
            /// </summary>
            internal static void setMaxValues(ref double maxVal, ref double maxValLessThan2, double value)
            {
                if (value > maxVal)
                {
                    maxVal = value;
                }

                if (value > maxValLessThan2 && value <= 2.0)
                {
                    maxValLessThan2 = value;
                }
            }

            /// <summary>
            /// Returns one list of points per graph, each with its time unchanged and its
            /// correlation divided by that graph's range.
            /// </summary>
            internal static FSharpList<FSharpList<ReportTypes.AcfDataPoint>> calcDisplayAcfs(bool autoscaleACFs, FSharpList<ReportTypes.AcfGraph> graphs)
            {
                FSharpList<double> xAxisRange;
                if (autoscaleACFs)
                {
                    xAxisRange = calculateXAxisRange(graphs, null);
                }
                else
                {
                    // use a pre-determined value of 1.0 to keep the graph scaled at what it was originally styled to appear
                    xAxisRange = ListModule.Replicate(graphs.Length, 1.0);
                }

                FSharpList<ReportTypes.AcfDataPoint> calcDisplayAcf(ReportTypes.AcfGraph graph, double range)
                {
                    return ListModule.OfSeq(
                        graph.data.Select(dp => new ReportTypes.AcfDataPoint(
                            dp.time,
                            dp.correlation / range)));
                }

                // Map2 needs both lists to have the same length; both branches above build exactly
                // graphs.Length ranges.
                return ListModule.Map2(
                    FuncConvert.FromFunc<ReportTypes.AcfGraph, double, FSharpList<ReportTypes.AcfDataPoint>>(calcDisplayAcf),
                    graphs,
                    xAxisRange);
            }

            /// <summary>
            /// The scaling runs before the emptiness check; with no ACF graphs both lists are empty
            /// and nothing is scaled.
            /// </summary>
            internal static FSharpOption<string> renderAcfGraph(bool autoScale, int width, int height, FSharpList<ReportTypes.MeasurementResult> results)
            {
                FSharpList<Tuple<string, ReportTypes.AcfGraph>> graphNameData = ListModule.OfSeq(acfGraphNameData(results));

                // Only the first 10 graphs are scaled, while graphNameData, passed on in full, can
                // hold more entries than displayAcf.
                FSharpList<ReportTypes.AcfGraph> graphs =
                    ListModule.OfSeq(graphNameData.Select(nameData => nameData.Item2).Take(10));

                FSharpList<FSharpList<ReportTypes.AcfDataPoint>> displayAcf = calcDisplayAcfs(autoScale, graphs);

                if (graphNameData.Length > 0)
                {
                    return renderAcfGraphTraces(width, height, graphNameData, displayAcf, null);
                }

                return null;
            }

            /// <summary>
            /// Lazy iterator that yields a name and graph for each result with an ACF graph and
            /// skips the rest, using the same 1-based positional default name as the regularization
            /// series.
            /// </summary>
            private static IEnumerable<Tuple<string, ReportTypes.AcfGraph>> acfGraphNameData(FSharpList<ReportTypes.MeasurementResult> results)
            {
                for (int i = 1; i <= results.Length; i++)
                {
                    ReportTypes.MeasurementResult result = results[i - 1];
                    FSharpOption<ReportTypes.AcfGraph> graphResult = result.acfGraph;

                    if (graphResult != null)
                    {
                        string seriesName = OptionModule.DefaultValue($"Measurement {i}", result.name);

                        // Truncate the name if it exceeds 17 characters
                        string truncatedName = API.truncateStringMiddle(17, seriesName);

                        yield return Tuple.Create(truncatedName, graphResult.Value);
                    }
                }
            }

            /// <summary>
            /// Immutable holder for one series: a display name, its data and whether it has points
            /// to plot. Equality, hashing and ordering all use the three fields in the orders given
            /// below.
            /// </summary>
            [Serializable]
            internal sealed class SeriesInfo<T> : IEquatable<SeriesInfo<T>>, IStructuralEquatable, IComparable<SeriesInfo<T>>, IComparable, IStructuralComparable
            {
                internal SeriesInfo(string name, T data, bool hasPlotableData)
                {
                    this.name = name;
                    this.data = data;
                    this.hasPlotableData = hasPlotableData;
                }

                internal string name { get; }

                internal T data { get; }

                internal bool hasPlotableData { get; }

                public override string ToString()
                {
                    return $"{{ name = \"{name}\"; data = {data}; hasPlotableData = {(hasPlotableData ? "true" : "false")} }}";
                }

                public int CompareTo(SeriesInfo<T> obj)
                {
                    return CompareTo(obj, LanguagePrimitives.GenericComparer);
                }

                public int CompareTo(object obj)
                {
                    return CompareTo((SeriesInfo<T>)obj);
                }

                /// <summary>
                /// Orders by name (ordinal), then by data using the supplied comparer, then by the
                /// flag, where false sorts before true. A null other sorts this instance after it,
                /// and an object of another type fails the cast.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    SeriesInfo<T> other = (SeriesInfo<T>)obj;
                    if (other == null)
                    {
                        return 1;
                    }

                    int result = string.CompareOrdinal(name, other.name);
                    if (result != 0)
                    {
                        return result;
                    }

                    result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, data, other.data);
                    if (result != 0)
                    {
                        return result;
                    }

                    return hasPlotableData.CompareTo(other.hasPlotableData);
                }

                public int GetHashCode(IEqualityComparer comp)
                {
                    unchecked
                    {
                        int hash = 0;
                        // Folds the fields into the hash in the order flag, data, name, each step
                        // mixing the previous hash by shifts; a null name contributes 0.
                        hash = -1640531527 + ((hasPlotableData ? 1 : 0) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, data) + ((hash << 6) + (hash >> 2)));
                        hash = -1640531527 + ((name != null ? name.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                }

                public override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Compares data with the supplied comparer, whereas the typed overload below uses
                /// F# generic equivalence-relation equality.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    return obj is SeriesInfo<T> other
                        && string.Equals(name, other.name)
                        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, data, other.data)
                        && hasPlotableData == other.hasPlotableData;
                }

                public bool Equals(SeriesInfo<T> obj)
                {
                    return obj != null
                        && string.Equals(name, obj.name)
                        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(data, obj.data)
                        && hasPlotableData == obj.hasPlotableData;
                }

                public override bool Equals(object obj)
                {
                    return obj is SeriesInfo<T> other && Equals(other);
                }
            }
        }
    }
}
