/*
 * Renders a report model as an HTML string with Giraffe.ViewEngine. generateHtml reads the model's
 * table once per flag, storing whether it has cumulants, Pc, turbidity, Mw or zeta data, whether
 * it has any ranges, and how many plots to show. It then passes these values to ReportBody, which
 * fills the report container in the page body. The many small accessors take the model and an
 * index n, which is either 1-based or packs two numbers, and return one piece of text for a cell
 * or field. They return an empty string when the table kind or optional section does not apply.
 * generateResults builds the statistics header block and defers building the table columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Giraffe.ViewEngine;
using static Giraffe.ViewEngine.HtmlElements;
using static Giraffe.ViewEngine.Attributes;

namespace TORRETO.Dynamo.ReportGenerator
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class API
  {
    /// <summary>
    /// Shortens a string longer than maxLength by keeping maxLength / 2 characters from each end
    /// around "...". For maxLength 10 and "abcdefghijklmno" (15 characters) this gives
    /// "abcde...klmno". Strings no longer than maxLength are returned unchanged.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static string truncateStringMiddle(int maxLength, string str) {
      if (str.Length > maxLength)
      {
        return str.Substring(0, maxLength / 2) + "..." + str.Substring(str.Length - maxLength / 2, maxLength / 2);
      }    
      return str;
    }

    /// <summary>
    /// Exposes the temporary-folder path held by StartupCode.API; this property stores nothing
    /// itself.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static string tempPath
    {
      get
      {
        return StartupCode.API.tempPath;
      }
    }

    /// <summary>
    /// Hashes a ReportModel by folding seven fields in a fixed order. At each step the previous
    /// value is mixed with its own left and right shifts before the next field's hash is added, so
    /// reordering the steps changes the result. Fields of option type are hashed through the
    /// supplied comparer. A null sampleName or stylesheetPath adds 0, and content hashes itself
    /// with the same comparer.
    /// </summary>
    internal static int reportModelHashCode(IEqualityComparer comp, ReportModel @this, Unit unitVar)
    {
      int num = 0;
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, @this.processedTime) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, @this.userId) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, @this.userLocation) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, @this.recordName) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (((object)@this.sampleName != null ? @this.sampleName.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (((object)@this.stylesheetPath != null ? @this.stylesheetPath.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (@this.content.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      return num;
    }

    /// <summary>
    /// Fetches the "Radius" statistic for 1-based row n from a multiple-results table. Any table
    /// that is not the single-result case is cast to the multiple-results case; a single-result
    /// table yields "".
    /// </summary>
    internal static string radiusStat(ReportModel model, int n) {
      ReportTypes.ReportTable reportTable = model.content.table;

      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        return ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.GetStat("Radius", n);
      }
      return "";
    }

    /// <summary>
    /// Same lookup as radiusStat, keyed "PolyD".
    /// </summary>
    internal static string polyDStat(ReportModel model, int n) {
      ReportTypes.ReportTable reportTable = model.content.table;

      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        return ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.GetStat("PolyD", n);
      }
      return "";
    }

    internal static string pcStat(ReportModel model, int n) {
      ReportTypes.ReportTable reportTable = model.content.table;

      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        return ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.GetStat("Pc", n);
      }
      return "";
    }

    /// <summary>
    /// Same lookup keyed "Mws"; the other keyed accessors below differ only in the key passed to
    /// GetStat.
    /// </summary>
    internal static string mwsStat(ReportModel model, int n) {
      ReportTypes.ReportTable reportTable = model.content.table;

      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        return ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.GetStat("Mws", n);
      }
      return "";
    }

    internal static string mobilityStat(ReportModel model, int n) {
      ReportTypes.ReportTable reportTable = model.content.table;

      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        return ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.GetStat("Mobility", n);
      }
      return "";
    }

    internal static string zetaPotentialStat(ReportModel model, int n) {
      ReportTypes.ReportTable reportTable = model.content.table;

      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        return ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.GetStat("ZetaPotential", n);
      }
      return "";
    }

    internal static string conductivityStat(ReportModel model, int n) {
      ReportTypes.ReportTable reportTable = model.content.table;

      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        return ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.GetStat("Conductivity", n);
      }
      return "";
    }

    /// <summary>
    /// The regularization lookups pack two indices into n: n / 100 is the first and n % 100 the
    /// second. For example, n = 305 asks GetReguStat for 3 and 5, so the second index must stay
    /// below 100 to decode correctly.
    /// </summary>
    internal static string reguRadiusStat(ReportModel model, int n) {
      ReportTypes.ReportTable reportTable = model.content.table;

      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        return ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.GetReguStat("Radius", n / 100, n % 100);
      }
      return "";
    }

    internal static string reguPolyDStat(ReportModel model, int n) {
      ReportTypes.ReportTable reportTable = model.content.table;

      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        return ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.GetReguStat("PolyD", n / 100, n % 100);
      }
      return "";
    }

    /// <summary>
    /// Same packed-index lookup as reguRadiusStat, keyed "Intensity".
    /// </summary>
    internal static string reguIntensityStat(ReportModel model, int n) {
      ReportTypes.ReportTable reportTable = model.content.table;

      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        return ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.GetReguStat("Intensity", n / 100, n % 100);
      }
      return "";
    }

    internal static string reguPcStat(ReportModel model, int n) {
      ReportTypes.ReportTable reportTable = model.content.table;

      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        return ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.GetReguStat("Pc", n / 100, n % 100);
      }
      return "";
    }

    /// <summary>
    /// Plain lookup like radiusStat, keyed "Turbidity", not a packed regularization lookup.
    /// </summary>
    internal static string turbidityStat(ReportModel model, int n) {
      ReportTypes.ReportTable reportTable = model.content.table;

      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        return ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.GetStat("Turbidity", n);
      }
      return "";
    }

    /// <summary>
    /// Returns the stored range index for 1-based position n, so n = 1 reads element 0. A
    /// single-result table gives 0.
    /// </summary>
    internal static int rangeIndex(ReportModel model, int n)
    {
      ReportTypes.ReportTable reportTable = model.content.table;
      return !(reportTable is ReportTypes.ReportTable.SingleResultTableCase) ? ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.rangeIndicies[n - 1] : 0;
    }

    /// <summary>
    /// Returns the 1-based nth statistic name of a multiple-results table, or "" for a
    /// single-result table.
    /// </summary>
    internal static string statName(ReportModel model, int n)
    {
      ReportTypes.ReportTable reportTable = model.content.table;
      return !(reportTable is ReportTypes.ReportTable.SingleResultTableCase) ? ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.statNames[n - 1] : "";
    }

    /// <summary>
    /// Picks the nth header from StatsHeaders. When there are exactly three headers the first is
    /// dropped, and a position past the end gives "". For headers A, B, C the shown list is B, C: n
    /// = 2 gives "C" and n = 3 gives "".
    /// </summary>
    internal static string statsHeader(ReportModel model, int n)
    {
      FSharpList<string> headers = SeqModule.ToList<string>(StatsHeaders(model));
      FSharpList<string> shownHeaders = headers.Length != 3 ? headers : headers.Tail;
      return n - 1 >= shownHeaders.Length ? "" : shownHeaders[n - 1];
    }

    /// <summary>
    /// Each field accessor maps an optional section through a text object built with n. If the
    /// model lacks that section the result is "".
    /// </summary>
    internal static string cumulantsField(ReportModel model, int n) => OptionModule.DefaultValue<string>("", OptionModule.Map<ReportTypes.SizeSection, string>(new SizeSectionText(n), model.content.sizeSection));

    internal static string mwsField(ReportModel model, int n) => OptionModule.DefaultValue<string>("", OptionModule.Map<ReportTypes.MolarMassSection, string>(new MolarMassSectionText(n), model.content.molarMassSection));

    internal static string zetaField(ReportModel model, int n) => OptionModule.DefaultValue<string>("", OptionModule.Map<ReportTypes.ZetaSection, string>(new ZetaSectionDiameterText(n), model.content.zetaSection));

    internal static string concField(ReportModel model, int n) => OptionModule.DefaultValue<string>("", OptionModule.Map<ReportTypes.ParticleConcSection, string>(new ParticleConcSectionText(n), model.content.particleConcSection));

    internal static string turbidityField(ReportModel model, int n) => OptionModule.DefaultValue<string>("", OptionModule.Map<ReportTypes.TurbiditySection, string>(new TurbiditySectionText(n), model.content.turbiditySection));

    /// <summary>
    /// Reads the same zetaSection as zetaField but maps it with ZetaSectionPotentialText, so both
    /// fields come from one section.
    /// </summary>
    internal static string conductivityField(ReportModel model, int n) => OptionModule.DefaultValue<string>("", OptionModule.Map<ReportTypes.ZetaSection, string>(new ZetaSectionPotentialText(n), model.content.zetaSection));

    internal static string singleResultsField(ReportModel model, int n) => OptionModule.DefaultValue<string>("", OptionModule.Map<ReportTypes.SingleResultsSection, string>(new SingleResultsSectionText(n), model.content.singleResultsSection));

    internal static string zetaResultsField(ReportModel model, int n) => OptionModule.DefaultValue<string>("", OptionModule.Map<ReportTypes.ZetaResultsSection, string>(new ZetaResultsSectionText(n), model.content.zetaResultsSection));

    /// <summary>
    /// The test is inverted relative to the stat accessors: every case other than multiple-results
    /// is cast to the single-result case. A multiple-results table yields "".
    /// </summary>
    internal static string singleHeader(ReportModel model, int n)
    {
      ReportTypes.ReportTable reportTable = model.content.table;
      return !(reportTable is ReportTypes.ReportTable.MultipleResultsTableCase) ? ((ReportTypes.ReportTable.SingleResultTableCase)reportTable).item.headers[n - 1] : "";
    }

    /// <summary>
    /// Decodes n as row n / 100 and column n % 100, both 1-based. For example, n = 203 reads
    /// fields[1][2]. A multiple-results table yields "".
    /// </summary>
    internal static string singleField(ReportModel model, int n)
    {
      ReportTypes.ReportTable reportTable = model.content.table;
      if (!(reportTable is ReportTypes.ReportTable.MultipleResultsTableCase))
      {
        var singleResultTableCase = (ReportTypes.ReportTable.SingleResultTableCase) reportTable;
        var fields = singleResultTableCase.item.fields;
        int index1 = n / 100;
        int index2 = n % 100;
        return fields[index1 - 1][index2 - 1];
      }
      return "";
    }

    /// <summary>
    /// Derives nRanges, nStats and the split point from the table, then builds the statistics
    /// section from them.
    /// </summary>
    internal static IEnumerable<XmlNode> generateResults(ReportModel model, bool tableHasCumulants, bool tableHasPc, bool tableHasTurbidity, bool tableHasMw, bool tableHasZeta, bool hasNoRanges, bool sizeAsDiameter, Unit unitVar)
    {
      ReportTypes.ReportTable reportTable = model.content.table;
      int nRanges;
      if (!(reportTable is ReportTypes.ReportTable.MultipleResultsTableCase))
      {
        var singleResultTableCase = (ReportTypes.ReportTable.SingleResultTableCase) reportTable;
        // The range count comes from ranges for a single-result table and from rangeIndicies
        // otherwise. Both counts are passed on as nRanges.
        nRanges = singleResultTableCase.item.ranges.Length;
      }
      else
      {
        var resultsTableCase = (ReportTypes.ReportTable.MultipleResultsTableCase) reportTable;
        var multipleResultsTable = resultsTableCase.item;
        nRanges = multipleResultsTable.rangeIndicies.Length;
      }
      // Each derived value re-reads the table and makes its own type test, so the three values are
      // computed independently of one another.
      reportTable = model.content.table;
      int nStats;
      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        var resultsTableCase = (ReportTypes.ReportTable.MultipleResultsTableCase)reportTable ;
        var multipleResultsTable = resultsTableCase.item ;
        // Only multiple-results tables have stat names and a split point. For a single table both
        // are 0, so splitAfterInc, the first range after the split, is 1.
        nStats = multipleResultsTable.statNames.Length;
      }
      else
        nStats = 0;
      reportTable = model.content.table;
      int splitAfterRange;
      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        var resultsTableCase = (ReportTypes.ReportTable.MultipleResultsTableCase) reportTable;
        splitAfterRange = resultsTableCase.item.SplitAfterRange;
      }
      else
        splitAfterRange = 0;
      // splitAfterInc is the 1-based index of the range that starts the second part of a split table.
      int splitAfterInc = splitAfterRange + 1;
      // The header div is built as soon as generateResults runs. StatisticsTableColumn is wrapped
      // in Delay, so the column nodes are only produced when the caller enumerates the sequence.
      return SeqModule.Append<XmlNode>(
        SeqModule.Singleton<XmlNode>(HtmlElements.div.Invoke(FSharpList<XmlAttribute>.Cons(Attributes._id.Invoke("statistics-header-section"), FSharpList<XmlAttribute>.Empty)).Invoke(FSharpList<XmlNode>.Cons(HtmlElements.p.Invoke(FSharpList<XmlAttribute>.Empty).Invoke(FSharpList<XmlNode>.Cons(XmlNode.NewText("Results - Statistics Table"), FSharpList<XmlNode>.Empty)), FSharpList<XmlNode>.Cons(HtmlElements.p.Invoke(FSharpList<XmlAttribute>.Empty).Invoke(SeqModule.ToList<XmlNode>(StatisticsHeader(model))), FSharpList<XmlNode>.Empty)))),
        SeqModule.Delay<XmlNode>(FuncConvert.FromFunc((Unit _) => StatisticsTableColumn(model, tableHasCumulants, tableHasPc, tableHasTurbidity, tableHasMw, tableHasZeta, hasNoRanges, sizeAsDiameter, nRanges, nStats, splitAfterRange, splitAfterInc))));
    }

    /// <summary>
    /// Same lookup as rangeIndex: 1-based position n, or 0 for a single-result table.
    /// </summary>
    internal static int resultRangeIndex(ReportModel model, int n)
    {
      ReportTypes.ReportTable reportTable = model.content.table;
      return !(reportTable is ReportTypes.ReportTable.SingleResultTableCase) ? ((ReportTypes.ReportTable.MultipleResultsTableCase)reportTable).item.rangeIndicies[n - 1] : 0;
    }

    /// <summary>
    /// Builds the complete HTML page for the model and returns it as a string.
    /// </summary>
    public static string generateHtml(ReportModel model)
    {
      bool tableHasCumulants;
      bool tableHasPc;
      bool tableHasTurbidity;
      bool tableHasMw;
      bool tableHasZeta;
      bool hasNoRanges;
      int numPlotToDisplay;

      // The five content flags exist only on a multiple-results table; a single-result table sets
      // each one to false.
      ReportTypes.ReportTable reportTable = model.content.table;
      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        var multipleResultsTableCase = (ReportTypes.ReportTable.MultipleResultsTableCase)reportTable;
        tableHasCumulants = multipleResultsTableCase.item.hasCumulants;
      }
      else
        tableHasCumulants = false;
      reportTable = model.content.table;
      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        var multipleResultsTableCase = (ReportTypes.ReportTable.MultipleResultsTableCase)reportTable;
        tableHasPc = multipleResultsTableCase.item.hasPc;
      }
      else
        tableHasPc = false;
      reportTable = model.content.table;
      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        var multipleResultsTableCase = (ReportTypes.ReportTable.MultipleResultsTableCase)reportTable;
        tableHasTurbidity = multipleResultsTableCase.item.hasTurbidity;
      }
      else
        tableHasTurbidity = false;
      reportTable = model.content.table;
      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        var multipleResultsTableCase = (ReportTypes.ReportTable.MultipleResultsTableCase)reportTable;
        tableHasMw = multipleResultsTableCase.item.hasMw;
      }
      else
        tableHasMw = false;
      reportTable = model.content.table;
      if (!(reportTable is ReportTypes.ReportTable.SingleResultTableCase))
      {
        var multipleResultsTableCase = (ReportTypes.ReportTable.MultipleResultsTableCase)reportTable;
        tableHasZeta = multipleResultsTableCase.item.hasZeta;
      }
      else
        tableHasZeta = false;
      // hasNoRanges is true when the table's range collection is empty. It checks ranges for a
      // single-result table and rangeIndicies for a multiple-results table.
      reportTable = model.content.table;
      if (!(reportTable is ReportTypes.ReportTable.MultipleResultsTableCase))
      {
        var singleResultTableCase = (ReportTypes.ReportTable.SingleResultTableCase) reportTable;
        hasNoRanges = singleResultTableCase.item.ranges.Length == 0;
      }
      else
      {
        var resultsTableCase = (ReportTypes.ReportTable.MultipleResultsTableCase) reportTable;
        var multipleResultsTable = resultsTableCase.item;
        hasNoRanges = multipleResultsTable.rangeIndicies.Length == 0;
      }
      bool sizeAsDiameter = model.content.sizeAsDiameter;
      // Counts which of the ACF, regularization and mobility graphs the content reports as
      // present, capped at 2. All three present gives 2; only the ACF graph gives 1.
      numPlotToDisplay = Math.Min(2, ListModule.Filter<bool>(FuncConvert.FromFunc<bool, bool>(shown => shown), FSharpList<bool>.Cons(model.content.HasAcfGraph, FSharpList<bool>.Cons(model.content.HasReguGraph, FSharpList<bool>.Cons(model.content.HasMobilityGraph, FSharpList<bool>.Empty)))).Length);
      // The page has a header element holding a stylesheet link to model.stylesheetPath, then a
      // body. In the body, a report-container div holds the nodes from ReportBody, which are
      // materialized into a list here.
      return RenderView.AsString.htmlDocument(html.Invoke(FSharpList<XmlAttribute>.Empty).Invoke(FSharpList<XmlNode>.Cons(header.Invoke(FSharpList<XmlAttribute>.Empty).Invoke(FSharpList<XmlNode>.Cons(XmlNode.NewVoidElement(new Tuple<string, XmlAttribute[]>("link", ArrayModule.OfList<XmlAttribute>(FSharpList<XmlAttribute>.Cons(_rel.Invoke("stylesheet"), FSharpList<XmlAttribute>.Cons(_type.Invoke("text/css"), FSharpList<XmlAttribute>.Cons(_href.Invoke(model.stylesheetPath), FSharpList<XmlAttribute>.Empty)))))), FSharpList<XmlNode>.Empty)), FSharpList<XmlNode>.Cons(body.Invoke(FSharpList<XmlAttribute>.Empty).Invoke(FSharpList<XmlNode>.Cons(HtmlElements.div.Invoke(FSharpList<XmlAttribute>.Cons(Attributes._id.Invoke("report-container"), FSharpList<XmlAttribute>.Empty)).Invoke(SeqModule.ToList<XmlNode>(ReportBody(model, tableHasCumulants, tableHasPc, tableHasTurbidity, tableHasMw, tableHasZeta, hasNoRanges, sizeAsDiameter, numPlotToDisplay))), FSharpList<XmlNode>.Empty)), FSharpList<XmlNode>.Empty))));
    }
  }
}
