/*
 * Builds the Giraffe HTML nodes for a statistics table section and holds two small graphing
 * helpers. StatisticsTableColumn wraps StatisticsTableSection in a div. That section always yields
 * the main table's div, and adds a second table for the ranges after the split only when some
 * ranges lie past it. The second table's body comes from SplitTableRows, which makes one row per
 * statistic, filled by SplitTableCells. Graphing supplies a series-name formatter that shortens
 * names when there are many series.
 */
using System.Collections.Generic;
using Giraffe.ViewEngine;
using static Giraffe.ViewEngine.HtmlElements;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.ReportGenerator
{
    public static partial class API
    {
        private static XmlNode RenderTag(
            FSharpFunc<FSharpList<XmlAttribute>, FSharpFunc<FSharpList<XmlNode>, XmlNode>> tag,
            FSharpList<XmlAttribute> attributes,
            IEnumerable<XmlNode> children)
        {
            // The curried F# tag function is applied to both arguments in one call, and the
            // children are first materialized into an F# list, which is the type the tag expects.
            return FSharpFunc<FSharpList<XmlAttribute>, FSharpList<XmlNode>>.InvokeFast(tag, attributes, SeqModule.ToList(children));
        }

        private static FSharpList<XmlAttribute> WithId(string id)
        {
            // Returns a one-element attribute list carrying only the id.
            return FSharpList<XmlAttribute>.Cons(Attributes._id.Invoke(id), FSharpList<XmlAttribute>.Empty);
        }

        /// <summary>
        /// The cells of one statistics row of the table holding the ranges after the split.
        /// </summary>
        internal static IEnumerable<XmlNode> SplitTableCells(ReportModel model, bool tableHasTurbidity, int nRanges, int splitAfterInc, int i)
        {
            yield return TextCell(statName(model, i));

            // The range loop includes nRanges and gives three cells per range, so a row has 1 + 3
            // × (nRanges − splitAfterInc + 1) cells, plus one for turbidity. For example, nRanges
            // 5 and splitAfterInc 4 cover ranges 4 and 5, giving 7 cells, or 8 with turbidity.
            for (int j = splitAfterInc; j <= nRanges; j++)
            {
                // Statistic and range are combined into one key as i * 100 + j, so statistic 2 and
                // range 5 give 205.
                yield return TextCell(reguRadiusStat(model, i * 100 + j));
                yield return TextCell(reguPolyDStat(model, i * 100 + j));
                yield return TextCell(reguIntensityStat(model, i * 100 + j));
            }

            if (tableHasTurbidity)
            {
                yield return TextCell(turbidityStat(model, i));
            }
        }

        /// <summary>
        /// One row per statistic in the table holding the ranges after the split.
        /// </summary>
        internal static IEnumerable<XmlNode> SplitTableRows(ReportModel model, bool tableHasTurbidity, int nRanges, int nStats, int splitAfterInc)
        {
            // Statistics are numbered from 1 to nStats inclusive, and an nStats of 0 produces an
            // empty body.
            for (int i = 1; i <= nStats; i++)
            {
                yield return RenderTag(HtmlElements.tr, FSharpList<XmlAttribute>.Empty, SplitTableCells(model, tableHasTurbidity, nRanges, splitAfterInc, i));
            }
        }

        internal static IEnumerable<XmlNode> StatisticsTableSection(
            ReportModel model,
            bool tableHasCumulants,
            bool tableHasPc,
            bool tableHasTurbidity,
            bool tableHasMw,
            bool tableHasZeta,
            bool hasNoRanges,
            bool sizeAsDiameter,
            int nRanges,
            int nStats,
            int splitAfter,
            int splitAfterInc)
        {
            yield return RenderTag(
                HtmlElements.div,
                WithId("statistics-table-section"),
                StatisticsTable(model, tableHasCumulants, tableHasPc, tableHasTurbidity, tableHasMw, tableHasZeta, hasNoRanges, sizeAsDiameter, nRanges, nStats, splitAfter));

            // The second table is emitted only when ranges remain past the split, so with
            // splitAfter equal to nRanges the section holds just the main table's div.
            if (splitAfter < nRanges)
            {
                yield return RenderTag(
                    HtmlElements.table,
                    WithId("splitAfter-less-than-nRanges"),
                    new[]
                    {
                        RenderTag(HtmlElements.thead, FSharpList<XmlAttribute>.Empty, SplitTableHeadings(model, tableHasTurbidity, sizeAsDiameter, nRanges, splitAfterInc)),
                        RenderTag(HtmlElements.tbody, FSharpList<XmlAttribute>.Empty, SplitTableRows(model, tableHasTurbidity, nRanges, nStats, splitAfterInc)),
                    });
            }
        }

        internal static IEnumerable<XmlNode> StatisticsTableColumn(
            ReportModel model,
            bool tableHasCumulants,
            bool tableHasPc,
            bool tableHasTurbidity,
            bool tableHasMw,
            bool tableHasZeta,
            bool hasNoRanges,
            bool sizeAsDiameter,
            int nRanges,
            int nStats,
            int splitAfter,
            int splitAfterInc)
        {
            // Returns a one-element sequence so callers can splice the column in wherever a
            // sequence of nodes is expected.
            return SeqModule.Singleton(
                RenderTag(
                    HtmlElements.div,
                    WithId("statistics-table-column"),
                    StatisticsTableSection(model, tableHasCumulants, tableHasPc, tableHasTurbidity, tableHasMw, tableHasZeta, hasNoRanges, sizeAsDiameter, nRanges, nStats, splitAfter, splitAfterInc)));
        }

        internal static partial class Graphing
        {
            /// <summary>
            /// A series name formatter according to the number of series.
            /// </summary>
            internal static FSharpFunc<string, string> seriesNameFormatter(int numSeries)
            {
                // With more than six series, each name is cut to its first three characters and
                // "..." is appended. For example, "Sample A" becomes "Sam..." and "AB" becomes
                // "AB...".
                if (numSeries > 6)
                {
                    return FuncConvert.FromFunc<string, string>(name =>
                    {
                        string text = name ?? string.Empty;
                        return (text.Length > 3 ? text.Substring(0, 3) : text) + "...";
                    });
                }

                // With six or fewer series, names pass through unchanged, except that null becomes
                // an empty string.
                return FuncConvert.FromFunc<string, string>(name => name ?? string.Empty);
            }

            internal static FSharpList<string> graphColors => StartupCode.API.graphColors;
        }
    }
}
