/*
 * Fits Lorentzian line shapes to spectral data held as scaled base-10 logarithms, using either one
 * peak plus a constant offset or two peaks whose second position is held fixed. For each model,
 * eval sums Lorentz terms into a zero vector and adds the offset, evalLogAndScaled maps that
 * through logScale*log10, and jacobian builds the matching derivative matrix for the log form. fit
 * packs starting values and box bounds into raw arrays and hands evalLogAndScaled and jacobian to
 * NonlinearLeastSquares.fitWithErr. It then returns an F# Result: Ok with reordered parameters and
 * a wrapped fit result when checkFitRes accepts the fit, and Error on rejection or on an
 * exception. Both fit methods read settings from elsConfig and log through logger, tagging
 * messages with fitNum.
 */
using System;
using MathNet.Numerics.LinearAlgebra;
using Microsoft.FSharp.Core;
using TORRETO.FsUtilities;

namespace TORRETO.Analysis
{
    public static partial class Els
    {
        internal static partial class Private
        {
            internal static partial class SinglePeak
            {
                /// <summary>
                /// The parameter vector is laid out as a, w, b, d (indices 0 to 3), matching the
                /// raw array built in fit; ps[0..2] form the Lorentz term and ps[3] is added
                /// equally to every sample.
                /// </summary>
                internal static Vector<double> eval(Vector<double> ps, Vector<double> ws)
                {
                    var a = Vector<double>.Build.Dense(ws.Count, 0.0);
                    addSingleLorentz(new SingleLorentzParameters(ps[0], ps[1], ps[2]), ws, a);
                    var d = ps[3];
                    a.MapInplace(y => y + d);
                    return a;
                }

                /// <summary>
                /// Puts the model in the same scaled log form as the fitted data; under Math.Log10
                /// a model value of zero gives negative infinity and a negative one gives NaN.
                /// </summary>
                internal static Vector<double> evalLogAndScaled(Vector<double> ps, Vector<double> ws)
                {
                    var scale = elsConfig.logScale;
                    var res = eval(ps, ws);
                    res.MapInplace(l => scale * Math.Log10(l));
                    return res;
                }

                /// <summary>
                /// Full gives each of the three Lorentz parameters its own column, since a, w and b
                /// are all free in this model.
                /// </summary>
                internal static SingleLorentzDerivativesCols derivResultCols =>
                    SingleLorentzDerivativesCols.Full;

                /// <summary>
                /// By the chain rule, the derivative of scale*log10(f) with respect to any
                /// parameter is a per-row factor times df; that factor, bt/f with bt combining
                /// baseConv and logScale, is computed once per sample and handed to
                /// addSingleLorentzDerivatives.
                /// </summary>
                internal static Matrix<double> jacobian(Vector<double> ps, Vector<double> ws)
                {
                    var scale = elsConfig.logScale;
                    var bt = baseConv * scale;
                    var evaluated = eval(ps, ws);
                    evaluated.MapInplace(l => bt / l);

                    // One row per sample and one column per parameter (ws.Count by 4 here),
                    // prefilled with 1.0 before the peak columns are written.
                    var result = Matrix<double>.Build.Dense(ws.Count, ps.Count, 1.0);

                    addSingleLorentzDerivatives(evaluated, new SingleLorentzParameters(ps[0], ps[1], ps[2]), ws, derivResultCols, result);

                    // Column 3 is the offset d, whose derivative of f is 1, so its log-space
                    // derivative is just the row factor; for a model value of 2 the entry is bt/2.
                    for (var i = 0; i < ws.Count; i++)
                    {
                        result[i, 3] = evaluated[i];
                    }
                    return result;
                }

                internal static FSharpResult<Tuple<FitParameters, IFitResult>, Exception> fit(
                    double center,
                    double[] ws,
                    double[] logAndScaledData,
                    FitParameters initPs,
                    int maxIterations)
                {
                    logger.Value.Debug($"Fit {fitNum.Value}: start single, initPs = {initPs}, maxIterations = {maxIterations}");
                    FSharpResult<Tuple<FitParameters, IFitResult>, Exception> result;
                    try
                    {
                        // The raw order is a, w, b, d, which swaps w and b relative to the
                        // FitParameters constructor (a, b, w, d); the result construction swaps
                        // them back.
                        var initPsRaw = new[] { initPs.fa, initPs.fw, initPs.fb, initPs.fd };
                        // Example: for a center of 1500, w may move within [1300, 1700], while a
                        // stays in [0, 1], b in [0, 5000] and d in [0, 100].
                        var lowerBounds = new[] { 0.0, MeasurementUnits.stripUnits(center) - 200.0, 0.0, 0.0 };
                        var upperBounds = new[] { 1.0, MeasurementUnits.stripUnits(center) + 200.0, 5000.0, 100.0 };

                        var opt = FSharpOption<double[]>.Some(lowerBounds);
                        var oub = FSharpOption<double[]>.Some(upperBounds);
                        // The sample positions have their units removed, the analytic jacobian is
                        // supplied instead of numeric differences, and elsConfig.tolerance is used
                        // for all three stopping tolerances.
                        var fitRes =
                            NonlinearLeastSquares.fitWithErr(
                                FuncConvert.FromFunc<Vector<double>, Vector<double>, Vector<double>>(evalLogAndScaled),
                                initPsRaw,
                                MeasurementUnits.removeUnitsFromArray(ws),
                                logAndScaledData,
                                new NonlinearLeastSquares.FitOptions(
                                    FSharpOption<FSharpFunc<Vector<double>, FSharpFunc<Vector<double>, Matrix<double>>>>.Some(
                                        FuncConvert.FromFunc<Vector<double>, Vector<double>, Matrix<double>>(jacobian)),
                                    NonlinearLeastSquares.defaultOptions.optScales,
                                    opt,
                                    oub,
                                    maxIterations,
                                    elsConfig.tolerance,
                                    elsConfig.tolerance,
                                    elsConfig.tolerance));

                        // checkFitRes decides acceptance; a rejected fit becomes an Error carrying
                        // the optimizer's exit reason.
                        if (checkFitRes(fitRes))
                        {
                            var fitPs = new FitParameters(fitRes.mle.MinimizingPoint[0], fitRes.mle.MinimizingPoint[2], fitRes.mle.MinimizingPoint[1], fitRes.mle.MinimizingPoint[3]);
                            logger.Value.Debug($"single peak fit final iterations {fitRes.mle.Iterations}");
                            result = FSharpResult<Tuple<FitParameters, IFitResult>, Exception>.NewOk(
                                new Tuple<FitParameters, IFitResult>(fitPs, wrapNonLinearFitResult(fitRes)));
                        }
                        else
                        {
                            result = FSharpResult<Tuple<FitParameters, IFitResult>, Exception>.NewError(
                                new Exception($"Bad reason for exit: {fitRes.mle.ReasonForExit}"));
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception thrown in the try block, including one from model
                        // evaluation inside the optimizer, reaches the caller as an Error instead
                        // of propagating.
                        result = FSharpResult<Tuple<FitParameters, IFitResult>, Exception>.NewError(e);
                    }

                    logger.Value.Debug($"Fit {fitNum.Value}: done single, result = {logFitRes(result)}");
                    return result;
                }

                [Serializable]
                internal sealed partial class FitParameters
                {
                    /// <summary>
                    /// Serializable holder for one fitted single peak; a, b, w and d are read-only
                    /// aliases of these fields.
                    /// </summary>
                    internal double fa;
                    internal double fb;
                    internal double fw;
                    internal double fd;

                    internal double a => fa;
                    internal double b => fb;
                    internal double w => fw;
                    internal double d => fd;

                    /// <summary>
                    /// Arguments come in the order a, b, w, d, not in the raw vector's a, w, b, d
                    /// order.
                    /// </summary>
                    internal FitParameters(double a, double b, double w, double d)
                    {
                        fa = a;
                        fb = b;
                        fw = w;
                        fd = d;
                    }

                    public override string ToString()
                    {
                        return $"{{ a = {a}; b = {b}; w = {w}; d = {d} }}";
                    }
                }
            }

            /// <summary>
            /// Two-peak model with six parameters: the first peak's a1, w1 and b1 are all free,
            /// while the second peak has a free amplitude and b but its position fixed at the
            /// center argument, plus a shared offset.
            /// </summary>
            internal static class DualPeakSecondFixed
            {
                /// <summary>
                /// ps is laid out as a1, w1, b1, a2, b2, d; the second peak takes its position from
                /// center, not from ps.
                /// </summary>
                internal static Vector<double> eval(
                    double center,
                    Vector<double> ps,
                    Vector<double> ws)
                {
                    var a = Vector<double>.Build.Dense(ws.Count, 0.0);
                    addSingleLorentz(new SingleLorentzParameters(ps[0], ps[1], ps[2]), ws, a);
                    addSingleLorentz(new SingleLorentzParameters(ps[3], center, ps[4]), ws, a);
                    var d = ps[5];
                    a.MapInplace(y => y + d);
                    return a;
                }

                internal static Vector<double> evalLogAndScaled(
                    double center,
                    Vector<double> ps,
                    Vector<double> ws)
                {
                    var scale = elsConfig.logScale;
                    var res = eval(center, ps, ws);
                    res.MapInplace(l => scale * Math.Log10(l));
                    return res;
                }

                internal static SingleLorentzDerivativesCols derivResultColsPeak1 =>
                    SingleLorentzDerivativesCols.Full;

                /// <summary>
                /// The second peak's amplitude and b go to columns 3 and 4, with -1 in the position
                /// slot because the fixed center has no column.
                /// </summary>
                internal static SingleLorentzDerivativesCols derivResultColsPeak2 =>
                    new SingleLorentzDerivativesCols(3, -1, 4);

                /// <summary>
                /// The matrix is ws.Count by 6; both peaks share the same per-row factor bt/f,
                /// because the log is taken of their sum.
                /// </summary>
                internal static Matrix<double> jacobian(
                    double center,
                    Vector<double> ps,
                    Vector<double> ws)
                {
                    var scale = elsConfig.logScale;
                    var bt = baseConv * scale;
                    var evaluated = eval(center, ps, ws);
                    evaluated.MapInplace(l => bt / l);

                    var result = Matrix<double>.Build.Dense(ws.Count, ps.Count, 1.0);

                    var peak1Ps = new SingleLorentzParameters(ps[0], ps[1], ps[2]);

                    addSingleLorentzDerivatives(evaluated, peak1Ps, ws, derivResultColsPeak1, result);

                    var peak2Ps = new SingleLorentzParameters(ps[3], center, ps[4]);

                    addSingleLorentzDerivatives(evaluated, peak2Ps, ws, derivResultColsPeak2, result);

                    // Column 5 is the shared offset, filled with the row factor for the same
                    // reason as in the single-peak jacobian.
                    for (var i = 0; i < ws.Count; i++)
                    {
                        result[i, 5] = evaluated[i];
                    }
                    return result;
                }

                /// <summary>
                /// Upper bound for the second peak's b, index 4 in the raw vector.
                /// </summary>
                internal static double upperBoundB2 =>
                    10000.0;

                internal static FSharpResult<Tuple<DualPeakFitParameters, IFitResult>, Exception> fit(
                    double[] ws,
                    double[] logAndScaledData,
                    DualPeakFitParameters initPs,
                    int maxIterations)
                {
                    logger.Value.Debug($"Fit {fitNum.Value}: start dual fixed, initPs = {initPs}, maxIterations = {maxIterations}");
                    FSharpResult<Tuple<DualPeakFitParameters, IFitResult>, Exception> result;
                    try
                    {
                        // The starting w2 becomes the fixed second position for the whole fit and
                        // also anchors the bounds on the first peak's position.
                        var centerFreq = initPs.w2;

                        var initPsRaw = new double[6];
                        // Only the first amplitude's starting value is divided by amplitudeScale;
                        // the second amplitude and the offset start unscaled. The data are not
                        // scaled, so the fitted a1 comes back in the data's units.
                        initPsRaw[0] = initPs.a1 / elsConfig.amplitudeScale;
                        // The starting b1 is raised to at least elsConfig.wMin before fitting.
                        initPsRaw[2] = initPs.b1 >= elsConfig.wMin ? initPs.b1 : elsConfig.wMin;
                        initPsRaw[1] = initPs.w1;
                        initPsRaw[3] = initPs.a2;
                        initPsRaw[4] = initPs.b2;
                        initPsRaw[5] = initPs.d;

                        logger.Value.Debug($"Fit {fitNum.Value}: set initial ps = {toTuple(initPsRaw)}");

                        // Example: with centerFreq 1500, w1 may move within [1300, 1700], a1
                        // within [0, 100], b1 within [10, 500], a2 within [0.05, 100], b2 within
                        // [0, 10000] and d within [0, 1].
                        var lowerBounds = new double[6];
                        lowerBounds[0] = 0.0;
                        lowerBounds[2] = 10.0;
                        lowerBounds[1] = centerFreq - 200.0;
                        lowerBounds[5] = 0.0;
                        lowerBounds[3] = 0.05;
                        lowerBounds[4] = 0.0;

                        logger.Value.Debug($"Fit {fitNum.Value}: lowerBounds = {toTuple(lowerBounds)}");

                        var upperBounds = new double[6];
                        upperBounds[0] = 100.0;
                        upperBounds[2] = 500.0;
                        upperBounds[1] = centerFreq + 200.0;
                        upperBounds[5] = 1.0;
                        upperBounds[3] = 100.0;
                        upperBounds[4] = upperBoundB2;

                        logger.Value.Debug($"Fit {fitNum.Value}: upperBounds = {toTuple(upperBounds)}");

                        var opt = FSharpOption<double[]>.Some(lowerBounds);
                        var oub = FSharpOption<double[]>.Some(upperBounds);
                        // The lambdas capture centerFreq, so the optimizer sees plain two-argument
                        // model and jacobian functions; this fit uses the library's default
                        // stopping tolerances rather than elsConfig.tolerance.
                        var fitRes =
                            NonlinearLeastSquares.fitWithErr(
                                FuncConvert.FromFunc<Vector<double>, Vector<double>, Vector<double>>((ps, xs) => evalLogAndScaled(centerFreq, ps, xs)),
                                initPsRaw,
                                MeasurementUnits.removeUnitsFromArray(ws),
                                logAndScaledData,
                                new NonlinearLeastSquares.FitOptions(
                                    FSharpOption<FSharpFunc<Vector<double>, FSharpFunc<Vector<double>, Matrix<double>>>>.Some(
                                        FuncConvert.FromFunc<Vector<double>, Vector<double>, Matrix<double>>((ps, xs) => jacobian(centerFreq, ps, xs))),
                                    NonlinearLeastSquares.defaultOptions.optScales,
                                    opt,
                                    oub,
                                    maxIterations,
                                    NonlinearLeastSquares.defaultOptions.gradientTolerance,
                                    NonlinearLeastSquares.defaultOptions.stepTolerance,
                                    NonlinearLeastSquares.defaultOptions.functionTolerance));

                        if (checkFitRes(fitRes))
                        {
                            // Entries 1 and 2 are swapped back as in the single-peak fit, and the
                            // second position is copied from initPs.w2 because it was never a
                            // fitted parameter.
                            var fitPs = new DualPeakFitParameters(fitRes.mle.MinimizingPoint[0], fitRes.mle.MinimizingPoint[2], fitRes.mle.MinimizingPoint[1], fitRes.mle.MinimizingPoint[3], fitRes.mle.MinimizingPoint[4], initPs.w2, fitRes.mle.MinimizingPoint[5]);
                            logger.Value.Debug($"dual peak fit final iterations {fitRes.mle.Iterations}");
                            result = FSharpResult<Tuple<DualPeakFitParameters, IFitResult>, Exception>.NewOk(
                                new Tuple<DualPeakFitParameters, IFitResult>(fitPs, wrapNonLinearFitResult(fitRes)));
                        }
                        else
                        {
                            result = FSharpResult<Tuple<DualPeakFitParameters, IFitResult>, Exception>.NewError(
                                new Exception($"Bad reason for exit: {fitRes.mle.ReasonForExit}"));
                        }
                    }
                    catch (Exception e)
                    {
                        // As in the single-peak fit, any exception in the try block is returned as
                        // an Error.
                        result = FSharpResult<Tuple<DualPeakFitParameters, IFitResult>, Exception>.NewError(e);
                    }

                    logger.Value.Debug($"Fit {fitNum.Value}: done dual, result = {logFitRes(result)}");
                    return result;
                }
            }
        }
    }
}
