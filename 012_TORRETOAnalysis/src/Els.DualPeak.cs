/*
 * Fits a model of two Lorentz peaks on a constant offset to log-scaled samples using bounded
 * nonlinear least squares, and holds the value types and closures that fit needs. eval adds two
 * single-Lorentz contributions to a zero vector and then adds the offset. evalLogAndScaled turns
 * that sum into a scaled base-10 log, which is the model actually fitted, and jacobian gives that
 * model's derivatives column by column. fit packs a DualPeakFitParameters into a seven-entry
 * vector in its own order and bounds each entry around the given center. It then runs the solver
 * with LogAndScaledModel and a jacobian option and unpacks the minimizing point back into a
 * record. Failures inside the fit come back as an Error result, not as a thrown exception.
 */
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using TORRETO.FsUtilities;
using c;

namespace TORRETO.Analysis
{
    public static partial class Els
    {
        internal static partial class Private
        {
            internal partial struct SingleLorentzDerivativesCols : IEquatable<SingleLorentzDerivativesCols>, IStructuralEquatable, IComparable<SingleLorentzDerivativesCols>, IComparable, IStructuralComparable
            {
                // This piece reads the columns under these names.
                internal int tg => this._aCol;
                internal int th => this._w0Col;
                internal int ti => this._bCol;

                /// <summary>
                /// Orders by tg, then th, then ti. Each step turns a comparison into -1, 0 or 1 by
                /// subtracting two booleans, so raw ints are never subtracted. For example, tg 3
                /// against tg 5 gives 0 - 1 = -1 and stops there.
                /// </summary>
                public int CompareTo(SingleLorentzDerivativesCols obj)
                {
                    int c = (this.tg > obj.tg ? 1 : 0) - (this.tg < obj.tg ? 1 : 0);
                    if (c != 0) { return c; }
                    c = (this.th > obj.th ? 1 : 0) - (this.th < obj.th ? 1 : 0);
                    if (c != 0) { return c; }
                    return (this.ti > obj.ti ? 1 : 0) - (this.ti < obj.ti ? 1 : 0);
                }

                public int CompareTo(object obj)
                {
                    return this.CompareTo((SingleLorentzDerivativesCols)obj);
                }

                /// <summary>
                /// The comparer argument is ignored, and the object is cast directly. Any other
                /// type throws InvalidCastException.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    return this.CompareTo((SingleLorentzDerivativesCols)obj);
                }

                /// <summary>
                /// Folds ti, then th, then tg into one int by mixing in a fixed constant and
                /// shifted copies of the running value. The comparer argument is not used. Equal
                /// column triples always give equal hashes, which keeps this consistent with
                /// Equals.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    int num = 0;
                    num = -1640531527 + this.ti + ((num << 6) + (num >> 2));
                    num = -1640531527 + this.th + ((num << 6) + (num >> 2));
                    num = -1640531527 + this.tg + ((num << 6) + (num >> 2));
                    return num;
                }

                public override int GetHashCode()
                {
                    IEqualityComparer comp = LanguagePrimitives.GenericEqualityComparer;
                    return this.GetHashCode(comp);
                }

                /// <summary>
                /// Returns false for any object that is not a SingleLorentzDerivativesCols,
                /// including null. Otherwise it compares the three columns, and the comparer is
                /// unused.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (obj is SingleLorentzDerivativesCols)
                    {
                        SingleLorentzDerivativesCols singleLorentzDerivativesCols = (SingleLorentzDerivativesCols)obj;
                        return this.tg == singleLorentzDerivativesCols.tg && this.th == singleLorentzDerivativesCols.th && this.ti == singleLorentzDerivativesCols.ti;
                    }
                    return false;
                }

                public bool Equals(SingleLorentzDerivativesCols obj)
                {
                    return this.tg == obj.tg && this.th == obj.th && this.ti == obj.ti;
                }

                public override bool Equals(object obj)
                {
                    if (obj is SingleLorentzDerivativesCols)
                    {
                        SingleLorentzDerivativesCols obj2 = (SingleLorentzDerivativesCols)obj;
                        return this.Equals(obj2);
                    }
                    return false;
                }
            }

            /// <summary>
            /// Exposes a solver result through IFitResult. Residual is passed straight through.
            /// RSquared is recomputed on every read by comparing the fitted values
            /// (MinimizedValues) against the observed data kept in res.
            /// </summary>
            [System.Serializable]
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal sealed class bj : TORRETO.Analysis.Els.IFitResult
            {
                /// <summary>
                /// Public and assigned by whoever builds the object; both interface members read it
                /// on each access.
                /// </summary>
                public NonlinearLeastSquares.FitRes res;

                double TORRETO.Analysis.Els.IFitResult.Residual => this.res.Residual;

                double TORRETO.Analysis.Els.IFitResult.RSquared => MathNet.Numerics.GoodnessOfFit.CoefficientOfDetermination(this.res.mle.MinimizedValues, this.res.data);
            }

            /// <summary>
            /// Holds the seven parameters of two peaks plus the offset d. fit packs them into the
            /// solver vector in the order a1, w1, b1, a2, w2, b2, d, which differs from the field
            /// order here. Each unpacking must mirror that packing.
            /// </summary>
            [System.Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class DualPeakFitParameters : IEquatable<DualPeakFitParameters>, IStructuralEquatable, IComparable<DualPeakFitParameters>, IComparable, IStructuralComparable
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _a1;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal double a1 => this._a1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _b1;

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal double b1 => this._b1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _w1;

                [CompilationMapping(SourceConstructFlags.Field, 2)]
                internal double w1 => this._w1;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _a2;

                [CompilationMapping(SourceConstructFlags.Field, 3)]
                internal double a2 => this._a2;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _b2;

                [CompilationMapping(SourceConstructFlags.Field, 4)]
                internal double b2 => this._b2;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _w2;

                [CompilationMapping(SourceConstructFlags.Field, 5)]
                internal double w2 => this._w2;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal double _d;

                [CompilationMapping(SourceConstructFlags.Field, 6)]
                internal double d => this._d;

                // The other pieces of Els read the fields under these names.
                internal double tj => this._a1;
                internal double tk => this._b1;
                internal double tl => this._w1;
                internal double tm => this._a2;
                internal double tn => this._b2;
                internal double to => this._w2;
                internal double tp => this._d;

                /// <summary>
                /// Arguments follow the field order a1, b1, w1, a2, b2, w2, d, not the solver
                /// vector order used in fit.
                /// </summary>
                internal DualPeakFitParameters(double a1, double b1, double w1, double a2, double b2, double w2, double d)
                {
                    this._a1 = a1;
                    this._b1 = b1;
                    this._w1 = w1;
                    this._a2 = a2;
                    this._b2 = b2;
                    this._w2 = w2;
                    this._d = d;
                }

                /// <summary>
                /// Formats the whole record with the F# %+A printer; fit's debug log uses this.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DualPeakFitParameters, string>>(new PrintfFormat<FSharpFunc<DualPeakFitParameters, string>, Unit, string, string, DualPeakFitParameters>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Gives -1, 1 or 0 for ordered values. All three tests fail only when a NaN is
                /// involved, and then the decision goes to the F# generic comparison with the
                /// supplied comparer.
                /// </summary>
                private static int compareField(double x, double y, IComparer comp)
                {
                    if (x < y)
                    {
                        return -1;
                    }
                    if (x > y)
                    {
                        return 1;
                    }
                    if (x == y)
                    {
                        return 0;
                    }
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, x, y);
                }

                /// <summary>
                /// Two NaNs count as equal here, so records holding NaN in the same field compare
                /// equal through Equals(DualPeakFitParameters). Zero and negative zero are equal by
                /// ==.
                /// </summary>
                private static bool equalsField(double x, double y)
                {
                    return x == y || (double.IsNaN(x) && double.IsNaN(y));
                }

                /// <summary>
                /// A null argument makes this instance sort after it, so the method returns 1.
                /// </summary>
                public int CompareTo(DualPeakFitParameters obj)
                {
                    if (obj != null)
                    {
                        return this.CompareTo(obj, LanguagePrimitives.GenericComparer);
                    }
                    return 1;
                }

                /// <summary>
                /// The cast throws for other types; a null argument casts to null and yields 1.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return this.CompareTo((DualPeakFitParameters)obj);
                }

                /// <summary>
                /// Compares field by field in declaration order a1, b1, w1, a2, b2, w2, d, and the
                /// first nonzero result decides. For example, records equal in a1 but with b1 of
                /// 2.0 against 3.0 give -1 without looking further.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    DualPeakFitParameters other = (DualPeakFitParameters)obj;
                    if (other == null)
                    {
                        return 1;
                    }
                    int num = compareField(this._a1, other._a1, comp);
                    if (num != 0)
                    {
                        return num;
                    }
                    num = compareField(this._b1, other._b1, comp);
                    if (num != 0)
                    {
                        return num;
                    }
                    num = compareField(this._w1, other._w1, comp);
                    if (num != 0)
                    {
                        return num;
                    }
                    num = compareField(this._a2, other._a2, comp);
                    if (num != 0)
                    {
                        return num;
                    }
                    num = compareField(this._b2, other._b2, comp);
                    if (num != 0)
                    {
                        return num;
                    }
                    num = compareField(this._w2, other._w2, comp);
                    if (num != 0)
                    {
                        return num;
                    }
                    return compareField(this._d, other._d, comp);
                }

                /// <summary>
                /// Folds the fields from d back to a1, each hashed through the given comparer. The
                /// parameterless overload supplies the F# generic equality comparer.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    int num = 0;
                    num = -1640531527 + comp.GetHashCode(this._d) + ((num << 6) + (num >> 2));
                    num = -1640531527 + comp.GetHashCode(this._w2) + ((num << 6) + (num >> 2));
                    num = -1640531527 + comp.GetHashCode(this._b2) + ((num << 6) + (num >> 2));
                    num = -1640531527 + comp.GetHashCode(this._a2) + ((num << 6) + (num >> 2));
                    num = -1640531527 + comp.GetHashCode(this._w1) + ((num << 6) + (num >> 2));
                    num = -1640531527 + comp.GetHashCode(this._b1) + ((num << 6) + (num >> 2));
                    return -1640531527 + comp.GetHashCode(this._a1) + ((num << 6) + (num >> 2));
                }

                public override int GetHashCode()
                {
                    IEqualityComparer comp = LanguagePrimitives.GenericEqualityComparer;
                    return this.GetHashCode(comp);
                }

                /// <summary>
                /// Uses plain == for each field, so a NaN in any field makes this return false.
                /// This differs from Equals(DualPeakFitParameters), which goes through equalsField.
                /// The comparer is unused.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    DualPeakFitParameters dualPeakFitParameters = obj as DualPeakFitParameters;
                    return dualPeakFitParameters != null && this._a1 == dualPeakFitParameters._a1 && this._b1 == dualPeakFitParameters._b1 && this._w1 == dualPeakFitParameters._w1 && this._a2 == dualPeakFitParameters._a2 && this._b2 == dualPeakFitParameters._b2 && this._w2 == dualPeakFitParameters._w2 && this._d == dualPeakFitParameters._d;
                }

                /// <summary>
                /// A null argument gives false. Otherwise every field must match under equalsField.
                /// </summary>
                public bool Equals(DualPeakFitParameters obj)
                {
                    return obj != null
                        && equalsField(this._a1, obj._a1)
                        && equalsField(this._b1, obj._b1)
                        && equalsField(this._w1, obj._w1)
                        && equalsField(this._a2, obj._a2)
                        && equalsField(this._b2, obj._b2)
                        && equalsField(this._w2, obj._w2)
                        && equalsField(this._d, obj._d);
                }

                public override bool Equals(object obj)
                {
                    DualPeakFitParameters dualPeakFitParameters = obj as DualPeakFitParameters;
                    return dualPeakFitParameters != null && this.Equals(dualPeakFitParameters);
                }
            }

            /// <summary>
            /// A predicate that returns true for every entry whose index differs from centerPeak's
            /// index. Only entries sharing that index are rejected.
            /// </summary>
            [System.Serializable]
            internal sealed class bk : FSharpFunc<cf<int, int, double, PeakLimits>, bool>
            {
                public cf<int, int, double, PeakLimits> centerPeak;

                [DebuggerNonUserCode]
                internal bk(cf<int, int, double, PeakLimits> centerPeak)
                {
                    this.centerPeak = centerPeak;
                }

                public override bool Invoke(cf<int, int, double, PeakLimits> p)
                {
                    return p.index != this.centerPeak.index;
                }
            }

            /// <summary>
            /// Maps an (index, value) pair to (index, |value - halfMax - offset|), the distance
            /// from the level halfMax + offset. For example, (4, 7.0) with halfMax 5 and offset 1
            /// becomes (4, 1.0). The index is kept so that the smallest distance still carries its
            /// sample index.
            /// </summary>
            [System.Serializable]
            internal sealed class bl : FSharpFunc<Tuple<int, double>, Tuple<int, double>>
            {
                public double offset;
                public double halfMax;

                [DebuggerNonUserCode]
                internal bl(double offset, double halfMax)
                {
                    this.offset = offset;
                    this.halfMax = halfMax;
                }

                public override Tuple<int, double> Invoke(Tuple<int, double> tupledArg)
                {
                    int item = tupledArg.Item1;
                    double item2 = tupledArg.Item2;
                    return new Tuple<int, double>(item, Math.Abs(item2 - this.halfMax - this.offset));
                }
            }

            [CompilationMapping(SourceConstructFlags.Module)]
            internal static partial class DualPeak
            {
                /// <summary>
                /// Evaluates a dual floating fitting.
                /// </summary>
                [CompilationArgumentCounts(new int[]
                {
            1,
            1
                })]
                internal static Vector<double> eval(Vector<double> ps, Vector<double> ws)
                {
                    // Starts from zeros because the two addSingleLorentz calls return nothing.
                    // Their contributions reach the output only through this vector, one entry per
                    // sample in ws.
                    Vector<double> vector = Vector<double>.Build.Dense(ws.Count, 0.0);

                    // Entries 0 to 2 describe the first peak, 3 to 5 the second, and 6 the offset,
                    // matching the packing done in fit.
                    Private.addSingleLorentz(new SingleLorentzParameters(ps[0], ps[1], ps[2]), ws, vector);

                    Private.addSingleLorentz(new SingleLorentzParameters(ps[3], ps[4], ps[5]), ws, vector);

                    double d = ps[6];

                    // Adds the offset to every sample. For example, a peak sum of 0.25 with d =
                    // 0.1 gives 0.35.
                    vector.MapInplace(new Func<double, double>(new AddOffset(d).Invoke), Zeros.AllowSkip);

                    return vector;
                }

                [System.Serializable]
                [CompilationMapping(SourceConstructFlags.Closure)]
                internal sealed class AddOffset
                {
                    /// <summary>
                    /// Captured offset added by Invoke.
                    /// </summary>
                    public double d;

                    public AddOffset(double d)
                    {
                        this.d = d;
                    }

                    internal double Invoke(double y)
                    {
                        return y + this.d;
                    }
                }

                /// <summary>
                /// Scaled base-10 logarithm of the result of <see cref="eval"/>.
                /// </summary>
                [CompilationArgumentCounts(new int[]
                {
            1,
            1
                })]
                internal static Vector<double> evalLogAndScaled(Vector<double> ps, Vector<double> ws)
                {
                    // The scale is read from elsConfig on each call, so a configuration change
                    // takes effect at the next evaluation.
                    double scale = Private.elsConfig.lb;
                    Vector<double> vec = eval(ps, ws);
                    // Each entry becomes scale * log10(model). For example, a scale of 10 and a
                    // model value of 100 give 20. A model value of 0 gives -Infinity and a
                    // negative one gives NaN, as Math.Log10 does.
                    vec.MapInplace(new Func<double, double>(new ScaleLog10(scale).Invoke), Zeros.AllowSkip);
                    return vec;
                }

                [System.Serializable]
                [CompilationMapping(SourceConstructFlags.Closure)]
                internal sealed class ScaleLog10
                {
                    public double scale;

                    public ScaleLog10(double scale)
                    {
                        this.scale = scale;
                    }

                    internal double Invoke(double l)
                    {
                        // l is a model value from eval; the log is taken after the offset has been
                        // added.
                        return this.scale * Math.Log10(l);
                    }
                }

                /// <summary>
                /// Config used for calculating derivatives in <see cref="jacobian"/>.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Value)]
                internal static Els.Private.SingleLorentzDerivativesCols derivResultColsPeak1 => c.m.Analysis.Els.ur;

                /// <summary>
                /// Config used for calculating derivatives in <see cref="jacobian"/>.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Value)]
                internal static Els.Private.SingleLorentzDerivativesCols derivResultColsPeak2 => c.m.Analysis.Els.us;

                /// <summary>
                /// Evaluates the jacobian of a dual floating fitting.
                /// </summary>
                /// <see cref="eval"/>
                [CompilationArgumentCounts(new int[]
                {
            1,
            1
                })]
                internal static Matrix<double> jacobian(Vector<double> ps, Vector<double> ws)
                {
                    // lb is the same scale used by evalLogAndScaled, so the derivatives match the
                    // model the solver fits.
                    double lb = Private.elsConfig.lb;
                    double factor = Private.baseConv * lb;
                    Vector<double> vector = eval(ps, ws);
                    // Each entry becomes factor divided by the model value at that sample. This
                    // per-row factor is handed to both derivative calls and reused for the offset
                    // column. A model value of 0 makes the entry infinite.
                    vector.MapInplace(new Func<double, double>(new ScaleReciprocal(factor).Invoke), Zeros.AllowSkip);

                    // One row per sample and one column per parameter, with every entry preset to
                    // 1.0 before the columns are written.
                    Matrix<double> m = Matrix<double>.Build.Dense(ws.Count, ps.Count, 1.0);

                    SingleLorentzParameters p = new SingleLorentzParameters(ps[0], ps[1], ps[2]);
                    // Writes the first peak's derivatives into the columns named by
                    // derivResultColsPeak1, using the per-row factors in vector.
                    Private.addSingleLorentzDerivatives(vector, p, ws, DualPeak.derivResultColsPeak1, m);

                    SingleLorentzParameters p2 = new SingleLorentzParameters(ps[3], ps[4], ps[5]);
                    // Same for the second peak, into the columns named by derivResultColsPeak2.
                    // The two column sets and column 6 together cover the matrix.
                    Private.addSingleLorentzDerivatives(vector, p2, ws, DualPeak.derivResultColsPeak2, m);

                    // eval adds d to every sample, so the model's derivative with respect to d is
                    // 1. Column 6 therefore gets just the per-row factor. When ws is empty, last
                    // is -1 and the guard skips the do-while, which would otherwise run once and
                    // index row 0.
                    int last = ws.Count - 1;
                    if (last >= 0)
                    {
                        int row = 0;
                        do
                        {
                            m[row, 6] = vector[row];
                            row++;
                        }
                        while (row != last + 1);
                    }

                    return m;
                }

                [System.Serializable]
                [CompilationMapping(SourceConstructFlags.Closure)]
                internal sealed class ScaleReciprocal
                {
                    public double factor;

                    public ScaleReciprocal(double factor)
                    {
                        this.factor = factor;
                    }

                    internal double Invoke(double l)
                    {
                        // Divides the fixed factor by the model value l.
                        return this.factor / l;
                    }
                }

                /// <summary>
                /// A stateless two-argument F# function over evalLogAndScaled. Because it keeps no
                /// state, one shared Instance serves every fit as the solver's model.
                /// </summary>
                [System.Serializable]
                internal sealed class LogAndScaledModel : OptimizedClosures.FSharpFunc<Vector<double>, Vector<double>, Vector<double>>
                {
                    [DebuggerNonUserCode]
                    internal LogAndScaledModel()
                    {
                    }

                    public override Vector<double> Invoke(Vector<double> ps, Vector<double> ws)
                    {
                        return Private.DualPeak.evalLogAndScaled(ps, ws);
                    }

                    internal static readonly LogAndScaledModel Instance = new LogAndScaledModel();
                }

                [System.Serializable]
                internal sealed partial class bq : OptimizedClosures.FSharpFunc<Vector<double>, Vector<double>, Matrix<double>>
                {
                    [DebuggerNonUserCode]
                    internal bq()
                    {
                    }

                    /// <summary>
                    /// Forwards to jacobian, so the solver gets derivatives of the same log-scaled
                    /// model that LogAndScaledModel evaluates.
                    /// </summary>
                    public override Matrix<double> Invoke(Vector<double> ps, Vector<double> ws)
                    {
                        return Private.DualPeak.jacobian(ps, ws);
                    }
                }
                /// <summary>
                /// Fits a dual floating model.
                /// <param name="center">
                /// Initial center param.
                /// </param>
                /// <param name="ws">
                /// X axis samples.
                /// </param>
                /// <param name="logAndScaledData">
                /// Log and scaled samples.
                /// </param>
                /// <param name="initPs">
                /// Initial parameters.
                /// </param>
                /// </summary>
                [CompilationArgumentCounts(new int[]
                {
            1,
            1,
            1,
            1
                })]
                internal static FSharpResult<Tuple<DualPeakFitParameters, TORRETO.Analysis.Els.IFitResult>, Exception> fit(double center, double[] ws, double[] logAndScaledData, DualPeakFitParameters initPs)
                {
                    // fitNum tags every log line of one fit, so the start, bounds and result
                    // entries can be matched up.
                    Els.logger.Value.Debug($"Fit {Private.fitNum.Value}: start dual floating, initPs = {initPs}");

                    FSharpResult<Tuple<DualPeakFitParameters, TORRETO.Analysis.Els.IFitResult>, Exception> result;
                    try
                    {
                        // Strips units from center to get a plain double for the position bounds
                        // below.
                        double d = MeasurementUnits.stripUnits(center);

                        // Packs the record into solver order a1, w1, b1, a2, w2, b2, d. Positions
                        // 1 and 4 therefore hold the widths w1 and w2, which are bounded around
                        // the center below.
                        double[] initPs2 = new double[7];
                        initPs2[0] = initPs._a1;
                        initPs2[2] = initPs._b1;
                        initPs2[1] = initPs._w1;
                        initPs2[3] = initPs._a2;
                        initPs2[5] = initPs._b2;
                        initPs2[4] = initPs._w2;
                        initPs2[6] = initPs._d;

                        Els.logger.Value.Debug($"Fit {Private.fitNum.Value}: set initial ps = {tq<double>(initPs2)}");

                        // With center 1000, positions 1 and 4 are limited to [800, 1200].
                        // Positions 0 and 3 get [0, 100], positions 2 and 5 get [0, 500], and the
                        // offset at position 6 gets [0, 1].
                        double[] lowerBounds = new double[7];
                        lowerBounds[0] = 0.0;
                        lowerBounds[2] = 0.0;
                        lowerBounds[1] = d - 200.0;
                        lowerBounds[6] = 0.0;
                        lowerBounds[3] = 0.0;
                        lowerBounds[5] = 0.0;
                        lowerBounds[4] = d - 200.0;

                        Els.logger.Value.Debug($"Fit {Private.fitNum.Value}: lowerBounds = {tq<double>(lowerBounds)}");

                        double[] upperBounds = new double[7];
                        upperBounds[0] = 100.0;
                        upperBounds[2] = 500.0;
                        upperBounds[1] = d + 200.0;
                        upperBounds[6] = 1.0;
                        upperBounds[3] = 100.0;
                        upperBounds[5] = 500.0;
                        upperBounds[4] = d + 200.0;

                        Els.logger.Value.Debug($"Fit {Private.fitNum.Value}: upperBounds = {tq<double>(upperBounds)}");

                        // Runs the bounded fit of LogAndScaledModel against the already log-scaled
                        // data, with unit-free ws, the packed start vector and a jacobian option.
                        // Tolerances and scales come from the solver defaults and
                        // Private.elsConfig.lw.
                        NonlinearLeastSquares.FitRes fitRes = NonlinearLeastSquares.fitWithErr(LogAndScaledModel.Instance, initPs2, MeasurementUnits.removeUnitsFromArray(ws), logAndScaledData, new NonlinearLeastSquares.FitOptions(FSharpOption<FSharpFunc<Vector<double>, FSharpFunc<Vector<double>, Matrix<double>>>>.Some(bq.ts), NonlinearLeastSquares.defaultOptions.optScales, FSharpOption<double[]>.Some(lowerBounds), FSharpOption<double[]>.Some(upperBounds), Private.elsConfig.lw, NonlinearLeastSquares.defaultOptions.gradientTolerance, NonlinearLeastSquares.defaultOptions.stepTolerance, NonlinearLeastSquares.defaultOptions.functionTolerance));

                        // checkFitRes decides whether the solver's exit is acceptable. If not, the
                        // reason for exit is turned into an Error instead of returning parameters.
                        if (Private.checkFitRes(fitRes))
                        {
                            // Unpacks the minimizing point with the inverse of the packing above:
                            // positions 0, 2 and 1 become a1, b1 and w1, and so on for the second
                            // peak.
                            DualPeakFitParameters item = new DualPeakFitParameters(fitRes.mle.MinimizingPoint[0], fitRes.mle.MinimizingPoint[2], fitRes.mle.MinimizingPoint[1], fitRes.mle.MinimizingPoint[3], fitRes.mle.MinimizingPoint[5], fitRes.mle.MinimizingPoint[4], fitRes.mle.MinimizingPoint[6]);
                            result = FSharpResult<Tuple<DualPeakFitParameters, TORRETO.Analysis.Els.IFitResult>, Exception>.NewOk(new Tuple<DualPeakFitParameters, TORRETO.Analysis.Els.IFitResult>(item, Private.wrapNonLinearFitResult(fitRes)));
                        }
                        else
                        {
                            result = FSharpResult<Tuple<DualPeakFitParameters, TORRETO.Analysis.Els.IFitResult>, Exception>.NewError(new Exception($"Bad reason for exit: {fitRes.mle.ReasonForExit}"));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unwraps a RuntimeWrappedException to the exception it carries, so the
                        // Error holds the underlying failure.
                        object maybeWrappedException = ex is RuntimeWrappedException wrappedException ? wrappedException.WrappedException : ex;
                        result = FSharpResult<Tuple<DualPeakFitParameters, TORRETO.Analysis.Els.IFitResult>, Exception>.NewError((Exception)maybeWrappedException);
                    }

                    // Logs both outcomes, Ok or Error, before returning.
                    Els.logger.Value.Debug($"Fit {Private.fitNum.Value}: done dual floating, result = {Private.logFitRes<DualPeakFitParameters>(result)}");
                    return result;
                }
            }
        }
    }
}
