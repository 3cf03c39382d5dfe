/*
 * Builds the report's results section as Giraffe ViewEngine HTML nodes: a data-quality paragraph,
 * an optional range title, and a results table whose header and body cells come from singleHeader
 * and singleField. It also builds base64 PNG image nodes from graphImage. The cell and row helpers
 * are lazy iterators. SingleResultsSection turns them into F# lists with SeqModule.ToList before
 * nesting them in thead, tbody and table. A multiple-results table gets zero rows and zero
 * columns, so it renders as an empty table.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;
using TORRETO.Dynamo.ReportGenerator;
using TORRETO.Dynamo;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using NLog;
using Giraffe.ViewEngine;
using static Giraffe.ViewEngine.HtmlElements;

namespace TORRETO.Dynamo.ReportGenerator
{
  public static partial class API
  {
    /// <summary>
    /// Applies the curried F# tag function first to the attributes and then to the children, so a
    /// C# caller can build an element in one call.
    /// </summary>
    private static XmlNode BuildElement(FSharpFunc<FSharpList<XmlAttribute>, FSharpFunc<FSharpList<XmlNode>, XmlNode>> tag, FSharpList<XmlAttribute> attributes, FSharpList<XmlNode> children)
    {
      return tag.Invoke(attributes).Invoke(children);
    }

    internal static IEnumerable<XmlNode> HeaderCells(ReportModel model, int nCols)
    {
      for (int col = 1; col <= nCols; col++)
      {
        // Column numbers are 1-based; any doubled "<br><br>" in the header text is collapsed to a
        // single "<br>".
        yield return BuildElement(
          th,
          ListModule.Singleton(Attributes._scope.Invoke("col")),
          ListModule.Singleton(XmlNode.NewText(singleHeader(model, col).Replace("<br><br>", "<br>"))));
      }
    }

    internal static IEnumerable<XmlNode> BodyCells(ReportModel model, int nCols, int row)
    {
      for (int col = 1; col <= nCols; col++)
      {
        // The field key packs row and column as row*100+col, so row 2, column 3 reads field 203;
        // keys stay distinct only while nCols is under 100.
        yield return BuildElement(
          td,
          FSharpList<XmlAttribute>.Empty,
          ListModule.Singleton(XmlNode.NewText(singleField(model, row * 100 + col))));
      }
    }

    internal static IEnumerable<XmlNode> BodyRows(ReportModel model, int nRows, int nCols)
    {
      for (int row = 1; row <= nRows; row++)
      {
        yield return BuildElement(
          tr,
          FSharpList<XmlAttribute>.Empty,
          SeqModule.ToList(BodyCells(model, nCols, row)));
      }
    }

    internal static IEnumerable<XmlNode> SingleResultsSection(ReportModel model)
    {
      // The tuple's Item2 is the issue count shown in the title, and Item1 is the detail text.
      var dq = model.content.DataQualityIssuesInfo(210);
      yield return BuildElement(
        HtmlElements.p,
        ListModule.Singleton(Attributes._id.Invoke("data-quality-title")),
        ListModule.Singleton(XmlNode.NewText("Data Quality: " + $"{dq.Item2} issues detected")));

      // The detail paragraph appears only when at least one issue was counted.
      if (dq.Item2 > 0)
      {
        yield return BuildElement(
          HtmlElements.p,
          ListModule.Singleton(Attributes._id.Invoke("data-quality-content")),
          ListModule.Singleton(XmlNode.NewText(dq.Item1)));
      }

      ReportTypes.ReportTable resultTable = model.content.table;
      bool hasRanges;
      // The two table cases keep their ranges in different fields, so the title check reads
      // rangeIndicies or ranges depending on the case.
      if (resultTable is ReportTypes.ReportTable.MultipleResultsTableCase multipleCase)
      {
        hasRanges = multipleCase.item.rangeIndicies.Length > 0;
      }
      else
      {
        // Any table that is not the multiple-results case is cast to the single-result case.
        hasRanges = ((ReportTypes.ReportTable.SingleResultTableCase)resultTable).item.ranges.Length > 0;
      }

      if (hasRanges)
      {
        yield return BuildElement(
          HtmlElements.p,
          ListModule.Singleton(Attributes._class.Invoke("column-title")),
          ListModule.Singleton(XmlNode.NewText("Size (Regularization)")));
      }

      resultTable = model.content.table;
      int nRows;
      if (resultTable is ReportTypes.ReportTable.MultipleResultsTableCase)
      {
        nRows = 0;
      }
      else
      {
        // There is one body row per range, so a single-result table with no ranges gets an empty
        // tbody.
        nRows = ((ReportTypes.ReportTable.SingleResultTableCase)resultTable).item.ranges.Length;
      }

      resultTable = model.content.table;
      int nCols;
      if (resultTable is ReportTypes.ReportTable.MultipleResultsTableCase)
      {
        nCols = 0;
      }
      else
      {
        // The column count comes from the headers, and both header and body rows use it.
        nCols = ((ReportTypes.ReportTable.SingleResultTableCase)resultTable).item.headers.Length;
      }

      XmlNode header = BuildElement(
        thead,
        FSharpList<XmlAttribute>.Empty,
        ListModule.Singleton(BuildElement(tr, FSharpList<XmlAttribute>.Empty, SeqModule.ToList(HeaderCells(model, nCols)))));
      XmlNode body = BuildElement(
        tbody,
        FSharpList<XmlAttribute>.Empty,
        SeqModule.ToList(BodyRows(model, nRows, nCols)));

      // The table's children are the thead followed by the tbody.
      yield return BuildElement(
        table,
        ListModule.Singleton(Attributes._id.Invoke("single-results-section-table")),
        FSharpList<XmlNode>.Cons(header, ListModule.Singleton(body)));
    }

    internal static IEnumerable<XmlNode> GraphImages(ReportModel model, int numGraphs)
    {
      for (int graph = 1; graph <= numGraphs; graph++)
      {
        string image = graphImage(model, graph);
        // A null image becomes an empty data URI rather than a null src.
        yield return img.Invoke(ListModule.Singleton(Attributes._src.Invoke("data:image/png;base64," + (image ?? ""))));
      }
    }
  }
}
