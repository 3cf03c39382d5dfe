namespace TORRETO.Dynamo.ReportGenerator;

using System.Collections.Generic;
using Giraffe.ViewEngine;
using Microsoft.FSharp.Collections;
using static Giraffe.ViewEngine.HtmlElements;

/// <summary>
/// The methods are iterators, so headings are built on each enumeration, in column order.
/// </summary>
public static partial class API
{
  /// <summary>
  /// Column headings of the range tables
  /// </summary>
  /// <param name="tableHasCumulants">Show the cumulant columns</param>
  /// <param name="tableHasPc">Show the particle concentration columns</param>
  /// <param name="tableHasTurbidity">Show the turbidity column</param>
  /// <param name="tableHasMw">Show the molecular weight column</param>
  /// <param name="tableHasZeta">Show the zeta columns</param>
  /// <param name="sizeAsDiameter">Label sizes as diameter instead of radius</param>
  /// <param name="nRanges">Number of ranges</param>
  /// <param name="splitAfter">Number of ranges in one table</param>
  /// <returns></returns>
  internal static IEnumerable<XmlNode> getRangeTableHeadings(
    bool tableHasCumulants,
    bool tableHasPc,
    bool tableHasTurbidity,
    bool tableHasMw,
    bool tableHasZeta,
    bool sizeAsDiameter,
    int nRanges,
    int splitAfter)
  {
    var sizeLabel = sizeAsDiameter ? "Diameter" : "Radius";

    // The concentration column appears here only with cumulants, but each range group below adds
    // it whenever tableHasPc is set.
    if (tableHasCumulants)
    {
      yield return headingCell(sizeLabel, "(nm)");
      yield return headingCell("PD (%)");
      if (tableHasPc)
      {
        yield return headingCell("Part. Conc.", "(1/mL)");
      }
    }

    if (tableHasMw)
    {
      yield return headingCell("Mw-S", "(kDa)");
    }

    if (tableHasZeta)
    {
      yield return headingCell("Mobility", "(µm cm/s V)");
      yield return headingCell("Zeta Potential", "(mV)");
      yield return headingCell("Conductivity", "(mS/cm)");
    }

    // The loop runs to splitAfter, not nRanges, so every table gets the same number of range
    // groups. A zero or negative splitAfter adds none.
    for (var range = 1; range <= splitAfter; range++)
    {
      yield return headingCell(sizeLabel, "(nm)");
      yield return headingCell("PD (%)");
      yield return headingCell("% Intensity");
      if (tableHasPc)
      {
        yield return headingCell("Part. Conc.", "(1/mL)");
      }
    }

    // Turbidity is added only when one table holds every range (splitAfter >= nRanges). With 5
    // ranges split after 3, the tables get no turbidity heading.
    if (splitAfter >= nRanges && tableHasTurbidity)
    {
      yield return headingCell("Turbidity", "(NTU)");
    }
  }

  private static XmlNode headingCell(string label)
  {
    return headingCell(FSharpList<XmlNode>.Cons(XmlNode.NewText(label), FSharpList<XmlNode>.Empty));
  }

  /// <summary>
  /// The break puts the unit on its own line under the label.
  /// </summary>
  private static XmlNode headingCell(string label, string unit)
  {
    return headingCell(
      FSharpList<XmlNode>.Cons(XmlNode.NewText(label),
      FSharpList<XmlNode>.Cons(br.Invoke(FSharpList<XmlAttribute>.Empty),
      FSharpList<XmlNode>.Cons(XmlNode.NewText(unit), FSharpList<XmlNode>.Empty))));
  }

  /// <summary>
  /// Every heading is a column-scoped cell one column wide.
  /// </summary>
  private static XmlNode headingCell(FSharpList<XmlNode> content)
  {
    var attributes = FSharpList<XmlAttribute>.Cons(Attributes._scope.Invoke("col"),
      FSharpList<XmlAttribute>.Cons(Attributes._colspan.Invoke("1"), FSharpList<XmlAttribute>.Empty));
    return th.Invoke(attributes).Invoke(content);
  }
}
