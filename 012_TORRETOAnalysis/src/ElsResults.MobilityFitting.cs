/*
 * Holds one mobility fitting result as a serializable value type and renders it as readable text.
 * The record carries a shared error code and overall values, then three parallel groups of up to
 * two peaks each, named pos, neg and radius. Each group has its own peak count, shift, width and
 * amplitude pairs, offset, residual and R-squared. The radius group also carries its own error
 * code and a final radius value. The constructor fills every property in declaration order, and
 * ToString prints them all in that same order, one per line, using culture-independent number
 * formatting.
 */
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace TORRETO.Analysis;

public static partial class Els
{
    public static partial class Cpp
    {
        [Serializable]
        public partial struct MobilityResult
        {
            /// <summary>
            /// Error code for the result as a whole; the radius group keeps a separate radiusErr,
            /// so the two codes can differ.
            /// </summary>
            public AnalysisError err { get; set; }
            public double mobility { get; set; }
            public double zetaPotential { get; set; }
            public double kappa { get; set; }
            public double henrys { get; set; }
            public double netCharge { get; set; }
            public double effectiveCharge { get; set; }
            public double eFieldStrength { get; set; }
            /// <summary>
            /// Start of the pos group; slots 1 and 2 form two peak parameter sets, and posNumPeaks
            /// records how many were set, which need not be two.
            /// </summary>
            public int posNumPeaks { get; set; }
            public double posShift1 { get; set; }
            public double posWidth1 { get; set; }
            public double posAmp1 { get; set; }
            public double posShift2 { get; set; }
            public double posWidth2 { get; set; }
            public double posAmp2 { get; set; }
            public double posOffset { get; set; }
            public double posResidual { get; set; }
            public double posRSquared { get; set; }
            /// <summary>
            /// The neg group mirrors the pos group field for field, so a change to one group's
            /// layout should be made to the other, the constructor and ToString.
            /// </summary>
            public int negNumPeaks { get; set; }
            public double negShift1 { get; set; }
            public double negWidth1 { get; set; }
            public double negAmp1 { get; set; }
            public double negShift2 { get; set; }
            public double negWidth2 { get; set; }
            public double negAmp2 { get; set; }
            public double negOffset { get; set; }
            public double negResidual { get; set; }
            public double negRSquared { get; set; }
            /// <summary>
            /// Error code specific to the radius group, set independently of err.
            /// </summary>
            public AnalysisError radiusErr { get; set; }
            public int radiusNumPeaks { get; set; }
            public double radiusShift1 { get; set; }
            public double radiusWidth1 { get; set; }
            public double radiusAmp1 { get; set; }
            public double radiusShift2 { get; set; }
            public double radiusWidth2 { get; set; }
            public double radiusAmp2 { get; set; }
            public double radiusOffset { get; set; }
            public double radiusResidual { get; set; }
            public double radiusRSquared { get; set; }
            /// <summary>
            /// Last property; a default(MobilityResult) leaves this and every other numeric
            /// property at zero and both error codes at their default value.
            /// </summary>
            public double radius { get; set; }

            /// <summary>
            /// Takes all 40 values positionally, so callers must pass them in exactly this order;
            /// several adjacent parameters share the type double, and a swapped pair compiles
            /// without complaint.
            /// </summary>
            public MobilityResult(AnalysisError err, double mobility, double zetaPotential, double kappa, double henrys, double netCharge, double effectiveCharge, double eFieldStrength, int posNumPeaks, double posShift1, double posWidth1, double posAmp1, double posShift2, double posWidth2, double posAmp2, double posOffset, double posResidual, double posRSquared, int negNumPeaks, double negShift1, double negWidth1, double negAmp1, double negShift2, double negWidth2, double negAmp2, double negOffset, double negResidual, double negRSquared, AnalysisError radiusErr, int radiusNumPeaks, double radiusShift1, double radiusWidth1, double radiusAmp1, double radiusShift2, double radiusWidth2, double radiusAmp2, double radiusOffset, double radiusResidual, double radiusRSquared, double radius)
            {
                this.err = err;
                this.mobility = mobility;
                this.zetaPotential = zetaPotential;
                this.kappa = kappa;
                this.henrys = henrys;
                this.netCharge = netCharge;
                this.effectiveCharge = effectiveCharge;
                this.eFieldStrength = eFieldStrength;
                this.posNumPeaks = posNumPeaks;
                this.posShift1 = posShift1;
                this.posWidth1 = posWidth1;
                this.posAmp1 = posAmp1;
                this.posShift2 = posShift2;
                this.posWidth2 = posWidth2;
                this.posAmp2 = posAmp2;
                this.posOffset = posOffset;
                this.posResidual = posResidual;
                this.posRSquared = posRSquared;
                this.negNumPeaks = negNumPeaks;
                this.negShift1 = negShift1;
                this.negWidth1 = negWidth1;
                this.negAmp1 = negAmp1;
                this.negShift2 = negShift2;
                this.negWidth2 = negWidth2;
                this.negAmp2 = negAmp2;
                this.negOffset = negOffset;
                this.negResidual = negResidual;
                this.negRSquared = negRSquared;
                this.radiusErr = radiusErr;
                this.radiusNumPeaks = radiusNumPeaks;
                this.radiusShift1 = radiusShift1;
                this.radiusWidth1 = radiusWidth1;
                this.radiusAmp1 = radiusAmp1;
                this.radiusShift2 = radiusShift2;
                this.radiusWidth2 = radiusWidth2;
                this.radiusAmp2 = radiusAmp2;
                this.radiusOffset = radiusOffset;
                this.radiusResidual = radiusResidual;
                this.radiusRSquared = radiusRSquared;
                this.radius = radius;
            }

            /// <summary>
            /// Builds a multi-line "{ name = value ... }" listing of every property, meant for logs
            /// and debugging rather than for parsing back.
            /// </summary>
            public override string ToString()
            {
                // Pairs each property name with its boxed value so a single loop can format them;
                // a property added to the struct appears in the output only after it is added
                // here.
                var fields = new (string Name, object Value)[]
                {
                    (nameof(err), err),
                    (nameof(mobility), mobility),
                    (nameof(zetaPotential), zetaPotential),
                    (nameof(kappa), kappa),
                    (nameof(henrys), henrys),
                    (nameof(netCharge), netCharge),
                    (nameof(effectiveCharge), effectiveCharge),
                    (nameof(eFieldStrength), eFieldStrength),
                    (nameof(posNumPeaks), posNumPeaks),
                    (nameof(posShift1), posShift1),
                    (nameof(posWidth1), posWidth1),
                    (nameof(posAmp1), posAmp1),
                    (nameof(posShift2), posShift2),
                    (nameof(posWidth2), posWidth2),
                    (nameof(posAmp2), posAmp2),
                    (nameof(posOffset), posOffset),
                    (nameof(posResidual), posResidual),
                    (nameof(posRSquared), posRSquared),
                    (nameof(negNumPeaks), negNumPeaks),
                    (nameof(negShift1), negShift1),
                    (nameof(negWidth1), negWidth1),
                    (nameof(negAmp1), negAmp1),
                    (nameof(negShift2), negShift2),
                    (nameof(negWidth2), negWidth2),
                    (nameof(negAmp2), negAmp2),
                    (nameof(negOffset), negOffset),
                    (nameof(negResidual), negResidual),
                    (nameof(negRSquared), negRSquared),
                    (nameof(radiusErr), radiusErr),
                    (nameof(radiusNumPeaks), radiusNumPeaks),
                    (nameof(radiusShift1), radiusShift1),
                    (nameof(radiusWidth1), radiusWidth1),
                    (nameof(radiusAmp1), radiusAmp1),
                    (nameof(radiusShift2), radiusShift2),
                    (nameof(radiusWidth2), radiusWidth2),
                    (nameof(radiusAmp2), radiusAmp2),
                    (nameof(radiusOffset), radiusOffset),
                    (nameof(radiusResidual), radiusResidual),
                    (nameof(radiusRSquared), radiusRSquared),
                    (nameof(radius), radius),
                };

                // Opens the brace with a trailing space so the first name sits on the same line as
                // "{".
                var sb = new StringBuilder("{ ");
                for (int i = 0; i < fields.Length; i++)
                {
                    // Puts a newline plus two-space indent before every entry except the first.
                    // For example, err and mobility produce "{ err = ...", then a new line, then "
                    // mobility = ...".
                    if (i > 0)
                    {
                        sb.Append("\n  ");
                    }
                    // Formats through the invariant culture so a mobility of 1.5 prints as "1.5"
                    // even on a machine whose culture uses a comma as the decimal separator.
                    sb.Append(fields[i].Name)
                      .Append(" = ")
                      .Append(string.Format(CultureInfo.InvariantCulture, "{0}", fields[i].Value));
                }
                // Closes on the same line as the last entry, so the text ends with "radius =
                // <value> }".
                sb.Append(" }");
                return sb.ToString();
            }
        }
    }
}
