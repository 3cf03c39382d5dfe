/*
 * Builds the HTML for a report's results area as Giraffe view-engine nodes from a ReportModel.
 * ResultsSections yields one div per measurement section, each filled by another view function.
 * ResultsColumns yields paragraph titles plus one metric label per row of the single and zeta
 * result sections. Both are lazy iterators, so nodes are produced in the order written only when a
 * caller enumerates them. Section presence is read from F# option fields, where None is null, so
 * each null check means the option holds a value.
 */
using System.Collections.Generic;
using System.Linq;
using Giraffe.ViewEngine;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using NLog.FSharp;
using static Giraffe.ViewEngine.HtmlElements;

namespace TORRETO.Dynamo.ReportGenerator
{
public static partial class API
{
    /// <summary>
    /// Emits up to five section divs in a fixed order: size, molar mass, zeta, particle
    /// concentration, turbidity. Without a size section only the zeta div can appear, so molar
    /// mass, concentration and turbidity data are not emitted by this method in that case.
    /// </summary>
    public static IEnumerable<XmlNode> ResultsSections(ReportModel model)
    {
        if (null != model.content.sizeSection)
        {
            //size section
            yield return div(FSharpList<XmlAttribute>.Cons(_id("size-column"),FSharpList<XmlAttribute>.Empty),SeqModule.ToList(new at(model, null, 0, null)));
            if (null != model.content.molarMassSection)
            {
                //molar mass section
                yield return div(FSharpList<XmlAttribute>.Cons(_id("molar-mass-column"),FSharpList<XmlAttribute>.Empty),SeqModule.ToList(new au(model, null, 0, null)));
            }
            if (null != model.content.zetaSection)
            {
                //zeta potential
                yield return div(FSharpList<XmlAttribute>.Cons(_id("zeta-column"),FSharpList<XmlAttribute>.Empty),SeqModule.ToList(zetaPotentialView(model)));
            }
            if (null != model.content.particleConcSection)
            {
                //particle concentration section
                yield return div(FSharpList<XmlAttribute>.Cons(_id("pc-column"),FSharpList<XmlAttribute>.Empty),SeqModule.ToList(pcView(model)));
            }
            if (null != model.content.turbiditySection)
            {
                //turbidity section
                yield return div(FSharpList<XmlAttribute>.Cons(_id("turbidity-section"),FSharpList<XmlAttribute>.Empty),SeqModule.ToList(turbidityView(model)));
            }
        }
        else
        {
            if (null != model.content.zetaSection)
            {
                //zeta potential
                yield return div(FSharpList<XmlAttribute>.Cons(_id("zeta-column"),FSharpList<XmlAttribute>.Empty),SeqModule.ToList(zetaPotentialView(model)));
            }
        }
    }
    /// <summary>
    /// Yields the results title, a heading for the first column, then one label per row. Headings
    /// for later sections are interleaved just before the row they belong to, so the output order
    /// is also the layout order.
    /// </summary>
    public static IEnumerable<XmlNode> ResultsColumns(ReportModel model)
    {
        //"Results" section title
        yield return p(FSharpList<XmlAttribute>.Cons(_id("results-title"),FSharpList<XmlAttribute>.Empty),FSharpList<XmlNode>.Cons(XmlNode.NewText("Results"),FSharpList<XmlNode>.Empty));
        // single result sections titles
        if (null != model.content.sizeSection)
        {
            //size section title
            yield return p(FSharpList<XmlAttribute>.Cons(_class("column-title"),FSharpList<XmlAttribute>.Empty),FSharpList<XmlNode>.Cons(XmlNode.NewText("Size (Cumulants)"),FSharpList<XmlNode>.Empty));
        }
        else
        {
            //zeta potential
            yield return p(FSharpList<XmlAttribute>.Cons(_class("column-title"),FSharpList<XmlAttribute>.Empty),FSharpList<XmlNode>.Cons(XmlNode.NewText("Zeta Potential"),FSharpList<XmlNode>.Empty));
        }
        int singleResultsSectionLength = 0;
        FSharpOption<ReportTypes.SingleResultsSection> a = model.content.singleResultsSection;
        // An absent single results section gives zero rows, so the loop below yields nothing and
        // no mid-column or turbidity titles appear.
        singleResultsSectionLength = ((a == null) ? 0 :
        ((ReportTypes.IReportSection)a.Value).Length);
        for (int n = 1; n <= singleResultsSectionLength; n++)
        {
            //column 3 -> mM
            if (3 == n)
            {
                // With five rows, the Molar Mass and Particle Concentration titles come before row
                // 3 and Turbidity before row 5. With exactly three rows, all three titles stack
                // before row 3. With fewer than three rows, the row-3 titles are never yielded.
                if (null != model.content.molarMassSection)
                {
                    //molar mass section title
                    yield return p(FSharpList<XmlAttribute>.Cons(_class("column-title"),FSharpList<XmlAttribute>.Empty),FSharpList<XmlNode>.Cons(XmlNode.NewText("Molar Mass"),FSharpList<XmlNode>.Empty));
                }
                if (null != model.content.particleConcSection)
                {
                    //Particle Concentration
                    yield return p(FSharpList<XmlAttribute>.Cons(_class("column-title"),FSharpList<XmlAttribute>.Empty),FSharpList<XmlNode>.Cons(XmlNode.NewText("Particle Concentration"),FSharpList<XmlNode>.Empty));
                }
            }
            //last column -> turbidity
            if (singleResultsSectionLength == n)
            {
                if (null != model.content.turbiditySection)
                {
                    //turbidity section title
                    yield return p(FSharpList<XmlAttribute>.Cons(_class("column-title"),FSharpList<XmlAttribute>.Empty),FSharpList<XmlNode>.Cons(XmlNode.NewText("Turbidity"),FSharpList<XmlNode>.Empty));
                }
            }
            //metrics description
            yield return p(FSharpList<XmlAttribute>.Empty,FSharpList<XmlNode>.Cons(XmlNode.NewText(singleResultsField(model,n)),FSharpList<XmlNode>.Empty));
        }
        // ELS results columns
        if (null != model.content.zetaResultsSection)
        {
            // ELS labels appear only when both the zeta results and zeta sections are present. The
            // ELS heading is emitted once, ahead of the first label, and a zero-length results
            // section yields nothing.
            if (null != model.content.zetaSection)
            {
                FSharpOption<ReportTypes.ZetaResultsSection> b = model.content.zetaResultsSection;
                int i;
                if (b == null)
                {
                    i = 0;
                }
                else
                {
                    FSharpOption<ReportTypes.ZetaResultsSection> c = b;
                    ReportTypes.ZetaResultsSection s = c.Value;
                    // The row count comes from the section's IReportSection Length; rows are
                    // numbered from 1 when passed to zetaResultsField.
                    i = ((ReportTypes.IReportSection)s).Length;
                }
                for (int n0 = 1; n0 <= i; n0++)
                {
                    //first column
                    if (1 == n0)
                    {
                        if (null != model.content.zetaSection)
                        {
                            //Zeta results section
                            yield return p(FSharpList<XmlAttribute>.Cons(_class("column-title"),FSharpList<XmlAttribute>.Empty),FSharpList<XmlNode>.Cons(XmlNode.NewText("ELS"),FSharpList<XmlNode>.Empty));
                        }
                    }
                    //metrics description
                    yield return p(FSharpList<XmlAttribute>.Empty,FSharpList<XmlNode>.Cons(XmlNode.NewText(zetaResultsField(model,n0)),FSharpList<XmlNode>.Empty));
                }
            }
        }
    }
    private static XmlNode div(FSharpList<XmlAttribute> attributes, FSharpList<XmlNode> children)
    {
        // InvokeFast applies the curried F# element function to both arguments in one call instead
        // of invoking it twice.
        return FSharpFunc<FSharpList<XmlAttribute>, FSharpList<XmlNode>>.InvokeFast(HtmlElements.div, attributes, children);
    }
    private static XmlNode p(FSharpList<XmlAttribute> attributes, FSharpList<XmlNode> children)
    {
        return FSharpFunc<FSharpList<XmlAttribute>, FSharpList<XmlNode>>.InvokeFast(HtmlElements.p, attributes, children);
    }
    private static XmlAttribute _id(string value)
    {
        // Attribute builders are F# function values, so Invoke applies one to the string to
        // produce the XmlAttribute.
        return Attributes._id.Invoke(value);
    }
    private static XmlAttribute _class(string value)
    {
        return Attributes._class.Invoke(value);
    }
}
}
