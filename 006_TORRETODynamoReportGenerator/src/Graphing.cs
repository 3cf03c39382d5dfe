/*
 * Turns a list of measurement results into chart series for mobility and autocorrelation (ACF)
 * graphs, plus warning text. Mobility graphs are first wrapped as named SeriesInfo values.
 * mobilityToMobilityGraphData then filters them, thins their points by a descaling factor and
 * colours them from the palette. ACF graphs are collected and rescaled so their early peaks line
 * up with the largest one, then emitted as coloured line series. Unnamed measurements are labelled
 * by their 1-based position in the results list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using MeasurementResult = TORRETO.Dynamo.ReportGenerator.ReportTypes.MeasurementResult;
using MobilityGraph = TORRETO.Dynamo.ReportGenerator.ReportTypes.MobilityGraph;
using AcfGraph = TORRETO.Dynamo.ReportGenerator.ReportTypes.AcfGraph;
using AcfDataPoint = TORRETO.Dynamo.ReportGenerator.ReportTypes.AcfDataPoint;

namespace TORRETO.Dynamo.ReportGenerator
{
    public static partial class API
    {
        internal static partial class Graphing
        {
            internal static IEnumerable<SeriesInfo<MobilityGraph>> createMobilityGraphs(FSharpList<MeasurementResult> results)
            {
                var xAxisRange = 0.0;

                // The local iterator runs lazily, so results are walked again each time the
                // returned sequence is enumerated.
                IEnumerable<SeriesInfo<MobilityGraph>> mobilityGraphs()
                {
                    for (var i = 1; i <= results.Length; i++)
                    {
                        var measurementData = results[i - 1];
                        if (measurementData.mobilityGraph == null)
                        {
                            continue;
                        }

                        var graph = measurementData.mobilityGraph.Value;
                        // The label uses i, the position in results, not the number of graphs
                        // yielded so far. An unnamed third result is "Measurement 3" even if the
                        // first two had no graph.
                        var seriesName = OptionModule.DefaultValue($"Measurement {i}", measurementData.name);

                        xAxisRange = Math.Max(xAxisRange, graph.xAxisRange);

                        yield return new SeriesInfo<MobilityGraph>(seriesName, graph, hasGoodQuality(graph.fittedData));
                    }
                }

                return mobilityGraphs();
            }

            internal static IEnumerable<string> lowConductivityWarnings(FSharpList<MeasurementResult> results)
            {
                // Each matching issue yields one copy of the message, so two flagged results give
                // two identical strings, and results without the issue add nothing.
                return results
                    .SelectMany(result => result.dataQualityIssues)
                    .Where(issue => string.Equals(issue.name, "Conductivity is too low for sample cell"))
                    .Select(_issue => "Conductivity is too low for sample cell");
            }

            // Descaling factor for graph points so we never send more than 1,000 chart points
            internal static double getDescalingFactor(int sampleSize)
            {
                // Worked: 999 gives 1 (every point), 1000 gives 2, and 2500 gives floor(2.5) + 1 =
                // 3, which keeps every third point.
                if (sampleSize >= 1000)
                {
                    return Math.Floor(sampleSize / 1000.0) + 1.0;
                }

                return 1.0;
            }

            internal static IEnumerable<ChartPoint<double, double>> createGraphDataFor(SeriesInfo<MobilityGraph> graphData)
            {
                // The step is chosen from the full length. Points outside (-500, 500) are dropped
                // afterwards, so the output can be well below the sampled count.
                var descalingFactor = (int)getDescalingFactor(graphData.data.dopplerShift.Length);

                for (var i = 0; i <= graphData.data.dopplerShift.Length - 1; i++)
                {
                    var mobCond = graphData.data.dopplerShift[i];
                    if (mobCond > -500.0 && mobCond < 500.0 && i % descalingFactor == 0)
                    {
                        // fittedData is read at the same index as dopplerShift, so it must be at
                        // least as long.
                        yield return new ChartPoint<double, double>(graphData.data.dopplerShift[i], graphData.data.fittedData[i]);
                    }
                }
            }

            internal static FSharpList<ChartSeries<string, ChartPoint<double, double>[], string, string>> mobilityToMobilityGraphData(FSharpList<SeriesInfo<MobilityGraph>> graphs)
            {
                // A series with empty fittedData, or with only zero values, is dropped because Any
                // returns false.
                var graphsWithData = graphs
                    .Where(d => d.hasPlotableData)
                    .Where(d => d.data.fittedData.Any(mobData => mobData != 0.0));

                // The colour index i counts only kept series and wraps around the palette, so with
                // 20 colours the 21st series reuses the first.
                return ListModule.OfSeq(graphsWithData.Select((graphData, i) =>
                    new ChartSeries<string, ChartPoint<double, double>[], string, string>(
                        graphColors[i % graphColors.Length],
                        createGraphDataFor(graphData).ToArray(),
                        graphData.name,
                        "line")));
            }

            internal static FSharpList<ChartSeries<string, FSharpList<ChartPoint<double, double>>, string, string>> createAcfData(FSharpList<MeasurementResult> results)
            {
                // Drops points earlier than minCutoff and stretches each correlation's distance
                // from 1 by scaleFactor, so 1 stays at 1. With a factor of 2.5, a correlation of
                // 1.2 becomes 1.5.
                FSharpList<AcfDataPoint> filteredSmoothedAcf(AcfGraph graph, double scaleFactor)
                {
                    return ListModule.OfSeq(
                        graph.SmoothedAcf()
                            .Where(dataPoint => dataPoint.time >= graph.minCutoff)
                            .Select(dataPoint => new AcfDataPoint(dataPoint.time, ((dataPoint.correlation - 1.0) * scaleFactor) + 1.0)));
                }

                // The peak is the third smoothed point minus 1, taken before the minCutoff filter.
                // With fewer than three points it is 0.
                double getPeakValue(AcfGraph graph)
                {
                    var smoothedAcf = graph.SmoothedAcf();

                    if (smoothedAcf.Length > 2)
                    {
                        return smoothedAcf[2].correlation - 1.0;
                    }

                    return 0.0;
                }

                IEnumerable<Tuple<string, AcfGraph>> acfGraphs()
                {
                    for (var i = 1; i <= results.Length; i++)
                    {
                        var measurementData = results[i - 1];
                        if (measurementData.acfGraph == null)
                        {
                            continue;
                        }

                        var graph = measurementData.acfGraph.Value;
                        yield return Tuple.Create(OptionModule.DefaultValue($"Measurement {i}", measurementData.name), graph);
                    }
                }

                var namesAndGraphData = ListModule.OfSeq(acfGraphs());
                var graphs = namesAndGraphData.Select(tupledArg => tupledArg.Item2).ToList();
                var peakValues = graphs.Select(getPeakValue).ToList();
                // DefaultIfEmpty keeps Max from throwing when no result has an ACF graph.
                var max = peakValues.DefaultIfEmpty(0.0).Max();

                // Scales each curve so its peak matches the largest: peaks 0.2 and 0.5 give
                // factors 2.5 and 1. Peaks at or below 1e-8, including zero and negatives, keep
                // factor 1 rather than being divided by.
                double getConversionFactor(double value) => value <= 1.0e-8 ? 1.0 : (max / value);

                var conversionFactors = peakValues.Select(getConversionFactor).ToList();
                // graphs, conversionFactors and namesAndGraphData share one order, so
                // displayAcfs[i] belongs to the i-th name below.
                var displayAcfs = graphs.Zip(conversionFactors, filteredSmoothedAcf).ToList();

                // The name formatter is given the total series count as well as each series name.
                return ListModule.OfSeq(namesAndGraphData.Select((tupledArg, i) =>
                    new ChartSeries<string, FSharpList<ChartPoint<double, double>>, string, string>(
                        graphColors[i % graphColors.Length],
                        ListModule.OfSeq(displayAcfs[i].Select(dataPoint => new ChartPoint<double, double>(dataPoint.time, dataPoint.correlation))),
                        seriesNameFormatter(namesAndGraphData.Length).Invoke(tupledArg.Item1),
                        "line")));
            }
        }
    }
}
