/*
 * Builds the HTML body of a generated report as a lazily yielded sequence of Giraffe view-engine
 * nodes, and lists the report's optional note strings. Element applies a curried F# tag function
 * to one attribute and a child list, and Section and Divider are thin wrappers around it.
 * ReportBody yields its blocks in a fixed order with dividers between them. ReportNotes yields
 * whichever texts are present, in a fixed order.
 */
using System.Collections.Generic;
using System.Linq;
using Giraffe.ViewEngine;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Giraffe.ViewEngine.HtmlElements;

namespace TORRETO.Dynamo.ReportGenerator
{
    public static partial class API
    {
        /// <summary>
        /// The tag is curried: it is invoked first with a one-item F# attribute list, then with the
        /// children turned into an F# list, which enumerates the children at this point.
        /// </summary>
        private static XmlNode Element(
            FSharpFunc<FSharpList<XmlAttribute>, FSharpFunc<FSharpList<XmlNode>, XmlNode>> tag,
            XmlAttribute attribute,
            IEnumerable<XmlNode> children) =>
            tag.Invoke(FSharpList<XmlAttribute>.Cons(attribute, FSharpList<XmlAttribute>.Empty))
               .Invoke(ListModule.OfSeq(children));

        private static XmlNode Section(string id, IEnumerable<XmlNode> children) =>
            Element(HtmlElements.div, Attributes._id.Invoke(id), children);

        private static XmlNode Divider() =>
            Element(HtmlElements.div, Attributes._class.Invoke("divider"), Enumerable.Empty<XmlNode>());

        /// <summary>
        /// Sections making up the body of a generated report.
        /// </summary>
        internal static IEnumerable<XmlNode> ReportBody(
            ReportModel model,
            bool tableHasCumulants,
            bool tableHasPc,
            bool tableHasTurbidity,
            bool tableHasMw,
            bool tableHasZeta,
            bool hasNoRanges,
            bool sizeAsDiameter,
            int numGraphs)
        {
            // As an iterator, nothing is built until the caller enumerates, and each enumeration
            // rebuilds every node. The logo is embedded inline as a data URI by prefixing the
            // base64 PNG header to model.MelsaliaLogo.
            yield return Section("title-section", new[]
            {
                Section("title-column", new an(model, 0, null)),
                img.Invoke(ListModule.OfArray(new[]
                {
                    Attributes._src.Invoke("data:image/png;base64," + model.MelsaliaLogo),
                    Attributes._id.Invoke("melsalia-logo")
                }))
            });

            yield return Divider();

            yield return Section("details-section", new[]
            {
                Section("sample-column", new ap(model, null, 0, null)),
                Section("instrument-column", new ar(model, null, 0, null))
            });

            yield return Divider();

            yield return Section("measurements-column", new[]
            {
                Element(HtmlElements.p, Attributes._class.Invoke("section-title"), new[] { str.Invoke("Measurements") }),
                Section("size-section", ResultsSections(model))
            });

            yield return Divider();

            // A null singleResultsSection means there is nothing to show, so the results block is
            // replaced by a single explanatory paragraph rather than being omitted.
            if (model.content.singleResultsSection != null)
            {
                yield return Section("results-section", new[]
                {
                    Section("results-column", ResultsColumns(model)),
                    Section("data-quality-column", SingleResultsSection(model))
                });
            }
            else
            {
                yield return Element(HtmlElements.p, Attributes._id.Invoke("no-peaks-text"), new[]
                {
                    XmlNode.NewText("No peaks to display in selected size ranges")
                });
            }

            // For every table case except the single-result one, the nodes from generateResults
            // are streamed inline into this same sequence, before the final divider. The flags are
            // passed through unchanged, and the last argument is null.
            if (!(model.content.table is ReportTypes.ReportTable.SingleResultTableCase))
            {
                foreach (var node in generateResults(model, tableHasCumulants, tableHasPc, tableHasTurbidity, tableHasMw, tableHasZeta, hasNoRanges, sizeAsDiameter, null))
                {
                    yield return node;
                }
            }

            yield return Divider();

            yield return Section("graphs-section", GraphImages(model, numGraphs));
        }

        /// <summary>
        /// Optional texts of the report; the type specific one is left out for some report types.
        /// </summary>
        internal static IEnumerable<string> ReportNotes(ReportModel model)
        {
            // An F# None option is null at runtime, so Value is read only for texts that are
            // present.
            if (model.PrimaryText != null)
            {
                yield return model.PrimaryText.Value;
            }

            if (model.SecondaryText != null)
            {
                yield return model.SecondaryText.Value;
            }

            // Timeline, Comparison and Stability reports never get the type-specific text. Every
            // other type yields it last, after the primary and secondary texts, when present.
            switch (model.content.reportType)
            {
                case ReportTypes.ReportType.Timeline:
                case ReportTypes.ReportType.Comparison:
                case ReportTypes.ReportType.Stability:
                    break;
                default:
                    if (model.TypeSpecificText != null)
                    {
                        yield return model.TypeSpecificText.Value;
                    }
                    break;
            }
        }
    }
}
