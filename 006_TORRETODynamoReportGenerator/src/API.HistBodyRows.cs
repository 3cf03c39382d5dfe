/*
 * Builds the body rows of a statistics table as Giraffe view-engine HTML nodes. tableHistBodyRows
 * yields one tr per statistic index, and GenerateHistBodyRows supplies that row's cells: a name
 * cell, then column groups switched on by the flags, in a fixed order.
 */
namespace TORRETO.Dynamo.ReportGenerator
{
    using System.Collections.Generic;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Collections;
    using Giraffe.ViewEngine;
    using static Giraffe.ViewEngine.HtmlElements;

    public static partial class API
    {
        /// <summary>
        /// Wraps plain text in a td element with no attributes.
        /// </summary>
        private static XmlNode TextCell(string text)
        {
            return FSharpFunc<FSharpList<XmlAttribute>, FSharpList<XmlNode>>.InvokeFast(td, FSharpList<XmlAttribute>.Empty, FSharpList<XmlNode>.Cons(XmlNode.NewText(text), FSharpList<XmlNode>.Empty));
        }

        public static IEnumerable<XmlNode> tableHistBodyRows(ReportModel model, bool tableHasCumulants, bool tableHasPc, bool tableHasTurbidity, bool tableHasMw, bool tableHasZeta, int nRanges, int nStats, int splitAfter)
        {
            // The range runs from 1 to nStats inclusive, so an nStats of zero or less yields no
            // rows.
            foreach (int i in Microsoft.FSharp.Core.Operators.OperatorIntrinsics.RangeInt32(1, 1, nStats))
            {
                // The cell sequence is turned into an F# list because tr takes its children as a
                // list.
                FSharpList<XmlNode> cells = SeqModule.ToList(GenerateHistBodyRows(model, tableHasCumulants, tableHasPc, tableHasTurbidity, tableHasMw, tableHasZeta, nRanges, splitAfter, i));
                yield return FSharpFunc<FSharpList<XmlAttribute>, FSharpList<XmlNode>>.InvokeFast(tr, FSharpList<XmlAttribute>.Empty, cells);
            }
        }

        public static IEnumerable<XmlNode> GenerateHistBodyRows(ReportModel model, bool tableHasCumulants, bool tableHasPc, bool tableHasTurbidity, bool tableHasMw, bool tableHasZeta, int nRanges, int splitAfter, int i)
        {
            yield return TextCell(statName(model, i));
            if (tableHasCumulants)
            {
                yield return TextCell(radiusStat(model, i));
                yield return TextCell(polyDStat(model, i));
                // The pc cell appears only when cumulant columns are also shown.
                if (tableHasPc)
                {
                    yield return TextCell(pcStat(model, i));
                }
            }
            if (tableHasMw)
            {
                yield return TextCell(mwsStat(model, i));
            }
            if (tableHasZeta)
            {
                yield return TextCell(mobilityStat(model, i));
                yield return TextCell(zetaPotentialStat(model, i));
                yield return TextCell(conductivityStat(model, i));
            }
            // Each range j from 1 to splitAfter looks up its values by the key i * 100 + j. For
            // example, i = 2 and j = 3 gives 203. Keys stay distinct only while j is below 100.
            foreach (int j in Microsoft.FSharp.Core.Operators.OperatorIntrinsics.RangeInt32(1, 1, splitAfter))
            {
                yield return TextCell(reguRadiusStat(model, i * 100 + j));
                yield return TextCell(reguPolyDStat(model, i * 100 + j));
                yield return TextCell(reguIntensityStat(model, i * 100 + j));
                if (tableHasPc)
                {
                    yield return TextCell(reguPcStat(model, i * 100 + j));
                }
            }
            // The turbidity cell is added only when this table reaches past the last range, that
            // is, when splitAfter >= nRanges.
            if (splitAfter >= nRanges && tableHasTurbidity)
            {
                yield return TextCell(turbidityStat(model, i));
            }
        }
    }
}
