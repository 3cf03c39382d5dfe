// Written from the callers: the peak search, initial estimates, fit selection, the least-squares
// module, the field, mobility and radius formulas, the configuration loading and the module's
// startup values (namespace c.m.Analysis) that the pieces of Els call by name were missing from
// this part. Units: E field in V/m, wavelength and radius in nm, viscosity in cP, temperature in
// degC, angles in degrees, mobility in m^2/(V s).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.Optimization;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using TORRETO.FsUtilities;
using c;

namespace TORRETO.Analysis
{
    /// <summary>
    /// Bounded Levenberg-Marquardt fit of a model f(ps, xs) to data, on MathNet.Numerics.
    /// </summary>
    internal static class NonlinearLeastSquares
    {
        internal sealed class FitOptions
        {
            internal readonly FSharpOption<FSharpFunc<Vector<double>, FSharpFunc<Vector<double>, Matrix<double>>>> jacobian;
            internal readonly FSharpOption<double[]> optScales;
            internal readonly FSharpOption<double[]> lowerBounds;
            internal readonly FSharpOption<double[]> upperBounds;
            internal readonly int maxIterations;
            internal readonly double gradientTolerance;
            internal readonly double stepTolerance;
            internal readonly double functionTolerance;

            internal FitOptions(FSharpOption<FSharpFunc<Vector<double>, FSharpFunc<Vector<double>, Matrix<double>>>> jacobian, FSharpOption<double[]> optScales, FSharpOption<double[]> lowerBounds, FSharpOption<double[]> upperBounds, int maxIterations, double gradientTolerance, double stepTolerance, double functionTolerance)
            {
                this.jacobian = jacobian;
                this.optScales = optScales;
                this.lowerBounds = lowerBounds;
                this.upperBounds = upperBounds;
                this.maxIterations = maxIterations;
                this.gradientTolerance = gradientTolerance;
                this.stepTolerance = stepTolerance;
                this.functionTolerance = functionTolerance;
            }
        }

        /// <summary>
        /// MathNet's defaults: numerical jacobian, no scales or bounds, its own iteration cap.
        /// </summary>
        internal static FitOptions defaultOptions { get; } = new FitOptions(null, null, null, null, -1, 1E-15, 1E-15, 1E-15);

        internal sealed class FitRes
        {
            internal readonly NonlinearMinimizationResult mle;
            internal readonly Vector<double> data;

            internal FitRes(NonlinearMinimizationResult mle, Vector<double> data)
            {
                this.mle = mle;
                this.data = data;
            }

            /// <summary>
            /// Sum of squared differences between the fitted model and the data.
            /// </summary>
            internal double Residual => (this.mle.MinimizedValues - this.data).DotProduct(this.mle.MinimizedValues - this.data);
        }

        internal static FitRes fitWithErr(FSharpFunc<Vector<double>, FSharpFunc<Vector<double>, Vector<double>>> model, double[] initPs, double[] xs, double[] ys, FitOptions options)
        {
            Vector<double> x = Vector<double>.Build.DenseOfArray(xs);
            Vector<double> y = Vector<double>.Build.DenseOfArray(ys);
            Func<Vector<double>, Vector<double>, Vector<double>> f = (ps, ws) => FSharpFunc<Vector<double>, Vector<double>>.InvokeFast(model, ps, ws);
            IObjectiveModel objective = options.jacobian == null
                ? ObjectiveFunction.NonlinearModel(f, x, y)
                : ObjectiveFunction.NonlinearModel(f, (ps, ws) => FSharpFunc<Vector<double>, Vector<double>>.InvokeFast(options.jacobian.Value, ps, ws), x, y);
            Vector<double> lower = options.lowerBounds == null ? null : Vector<double>.Build.DenseOfArray(options.lowerBounds.Value);
            Vector<double> upper = options.upperBounds == null ? null : Vector<double>.Build.DenseOfArray(options.upperBounds.Value);
            // The bounded minimizer needs a start inside the bounds, so the start is clamped into them.
            Vector<double> guess = Vector<double>.Build.DenseOfArray(initPs);
            guess.MapIndexedInplace((i, p) => Math.Min(upper == null ? p : upper[i], Math.Max(lower == null ? p : lower[i], p)));
            Vector<double> scales = options.optScales == null ? null : Vector<double>.Build.DenseOfArray(options.optScales.Value);
            LevenbergMarquardtMinimizer minimizer = new LevenbergMarquardtMinimizer(1E-3, options.gradientTolerance, options.stepTolerance, options.functionTolerance, options.maxIterations);
            return new FitRes(minimizer.FindMinimum(objective, guess, lower, upper, scales, null), y);
        }
    }

    public static partial class Els
    {
        internal static readonly Peak emptyPeakValue = new Peak(0.0, 0.0, 0.0);

        /// <summary>
        /// Poise per centipoise.
        /// </summary>
        internal static readonly double cPInCgValue = 0.01;

        /// <summary>
        /// Statvolt per volt.
        /// </summary>
        internal static readonly double vInCgValue = 1.0 / 299.792458;

        /// <summary>
        /// Turns 6 pi eta[cP] r[nm] mu[m^2/(V s)] into elementary charges, through cgs units: cm per
        /// nm, cm^2 per m^2, then the elementary charge in esu.
        /// </summary>
        internal static readonly double chargeUnitsFactorValue = cPInCgValue * 1E-07 * 10000.0 / vInCgValue / 4.80320427E-10;

        /// <summary>
        /// Fit settings from the current configuration with the given data decimation factor.
        /// </summary>
        public static FitSettings getFitSettings(int decimationFactor)
        {
            Configuration cfg = Private.elsConfig;
            return new FitSettings(cfg.lf, cfg.lw, cfg.ld, FSharpOption<double>.Some(cfg.ly), FSharpOption<int>.Some(decimationFactor));
        }

        internal static double constantVoltageEField(ConstantVoltageParams ps) => ps.voltage * ps.phaseFactor / ps.electrodeDistance;

        internal static double constantCurrentEField(ConstantCurrentParams ps) => ps.current * ps.phaseFactor / (ps.conductivity * ps.electrodeArea);

        internal static double calcZetaPotential(SampleParams sample, double henrys, double mobility) => mobility * calcZetaFactor(sample, henrys, sample);

        [CompilationMapping(SourceConstructFlags.Module)]
        internal static class MobilityCalc
        {
            /// <summary>
            /// The field lies across the beam, so the Doppler shift is n v sin(yaw) cos(pitch) / wavelength.
            /// </summary>
            internal static double mobilityFromShift(double shift, double n, InstParams inst, double eField) =>
                shift * inst.wavelength * 1E-09 / (n * Math.Sin(inst.yaw * Math.PI / 180.0) * Math.Cos(inst.pitch * Math.PI / 180.0) * eField);

            internal static double constantVoltageMobility(double shift, double n, InstParams inst, ConstantVoltageParams ps) => mobilityFromShift(shift, n, inst, constantVoltageEField(ps));

            internal static double constantCurrentMobility(double shift, double n, InstParams inst, ConstantCurrentParams ps) => mobilityFromShift(shift, n, inst, constantCurrentEField(ps));

            /// <summary>
            /// Stokes-Einstein radius from the peak's full width at half maximum, D q^2 / pi, with the
            /// scattering angle from cos(theta) = cos(yaw) cos(pitch).
            /// </summary>
            internal static double calculateRadius(double width, SampleParams sample, InstParams inst)
            {
                double theta = Math.Acos(Math.Cos(inst.yaw * Math.PI / 180.0) * Math.Cos(inst.pitch * Math.PI / 180.0));
                double q = 4.0 * Math.PI * sample.n / (inst.wavelength * 1E-09) * Math.Sin(theta / 2.0);
                double diffusion = Math.PI * width / (q * q);
                return 1.38065043E-23 * (sample.temperature + 273.15) / (6.0 * Math.PI * sample.viscosity * 0.001 * diffusion) * 1E+09;
            }
        }

        /// <summary>
        /// Normalises the window to its maximum, finds the peaks in it and fits them.
        /// </summary>
        internal static FSharpResult<PeakFitResult, FitError> fitPeakWindow(double[] frequencies, FitSettings fitSettings, double[] data, double center, double[] freqs, IEnumerable<double> dataSeq, Unit unitVar)
        {
            double[] windowData = ArrayModule.OfSeq(dataSeq);
            if (windowData.Length == 0)
                return FSharpResult<PeakFitResult, FitError>.NewError(FitError.NotEnoughData);
            double lMax = windowData.Max();
            if (!(lMax > 0.0))
                return FSharpResult<PeakFitResult, FitError>.NewError(FitError.NonPositiveData);
            double[] normData = windowData.Select(y => y / lMax).ToArray();
            Private.PeakLimits[] peaks = Private.findPeakLimits(normData);
            if (peaks.Length == 0)
                return FSharpResult<PeakFitResult, FitError>.NewError(FitError.NoPeaksFound);
            return fitFromPeakLimits(frequencies, fitSettings, data, center, freqs, dataSeq, lMax, normData, peaks, null);
        }

        /// <summary>
        /// Single peak result in the units of the data: amplitude and offset scaled back by lMax.
        /// </summary>
        internal static PeakFitResult iy(double lMax, Private.SinglePeak.FitParameters ps, IFitResult fit) =>
            PeakFitResult.NewSingle(new SinglePeakFitResult(fit, lMax * ps.a, MeasurementUnits.addUnits(ps.w), MeasurementUnits.addUnits(Math.Abs(ps.b)), lMax * ps.d));

        internal static PeakFitResult iz(double lMax, bool fixedCenter, Private.DualPeakFitParameters ps, IFitResult fit) =>
            PeakFitResult.NewDual(new DualPeakFitResult(fixedCenter, fit, lMax * ps.a1, MeasurementUnits.addUnits(ps.w1), MeasurementUnits.addUnits(Math.Abs(ps.b1)), lMax * ps.a2, MeasurementUnits.addUnits(Math.Abs(ps.b2)), MeasurementUnits.addUnits(ps.w2), lMax * ps.d));

        /// <summary>
        /// False when the fitted peak is higher than twoPeakMinAmpMult times the data at its position.
        /// </summary>
        internal static bool io(double[] frequencies, double[] data, double lMax, double a1, double w1)
        {
            int i = Private.nearestIndex(frequencies, MeasurementUnits.stripUnits(w1));
            return lMax * a1 <= Private.elsConfig.li * data[i];
        }

        /// <summary>
        /// Chooses between two successful fits: the dual fit only when the two-peak model is on and
        /// its residual is lower than the single fit's by more than twoPeakResidualDiffLimit (relative).
        /// </summary>
        internal static FSharpResult<PeakFitResult, TError> jb<TDual, TError>(double lMax, Private.SinglePeak.FitParameters singleParams, IFitResult singleFit, TDual dualParams, IFitResult dualFit, FSharpFunc<TDual, FSharpFunc<IFitResult, PeakFitResult>> constructPeakFitResult)
        {
            bool chooseDual = Private.elsConfig.lc && dualFit.Residual < singleFit.Residual * (1.0 - Private.elsConfig.lg);
            logger.Value.Debug($"Fit {Private.fitNum.Value}: chose {(chooseDual ? "DUAL FIXED" : "SINGLE")}, SSE single = {singleFit.Residual}, dual = {dualFit.Residual}");
            return FSharpResult<PeakFitResult, TError>.NewOk(chooseDual ? FSharpFunc<TDual, IFitResult>.InvokeFast(constructPeakFitResult, dualParams, dualFit) : iy(lMax, singleParams, singleFit));
        }

        [Serializable]
        internal sealed class ax : OptimizedClosures.FSharpFunc<Private.DualPeakFitParameters, IFitResult, PeakFitResult>
        {
            public double lMax;

            internal ax(double lMax)
            {
                this.lMax = lMax;
            }

            public override PeakFitResult Invoke(Private.DualPeakFitParameters ps, IFitResult fit) => iz(this.lMax, true, ps, fit);
        }

        /// <summary>
        /// The data goes through the model's transform, logFloor * log10(y); a value that is not
        /// positive has no logarithm and throws.
        /// </summary>
        [Serializable]
        internal sealed class at : FSharpFunc<Unit, FSharpResult<double[], FitError>>
        {
            public double[] normData;
            public double logFloor;

            internal at(double[] normData, double logFloor)
            {
                this.normData = normData;
                this.logFloor = logFloor;
            }

            public override FSharpResult<double[], FitError> Invoke(Unit unitVar)
            {
                double scale = this.logFloor;
                return FSharpResult<double[], FitError>.NewOk(this.normData.Select(y => y > 0.0 ? scale * Math.Log10(y) : throw new ArgumentOutOfRangeException(nameof(normData), y, "Data must be positive")).ToArray());
            }
        }

        [Serializable]
        internal sealed class au : FSharpFunc<Exception, FSharpResult<double[], FitError>>
        {
            internal static readonly au mx = new au();

            public override FSharpResult<double[], FitError> Invoke(Exception ex) => FSharpResult<double[], FitError>.NewError(FitError.NonPositiveData);
        }

        /// <summary>
        /// The lines of the fit-info CSV: one "frequency,value" line per point, then the initial
        /// parameters. pc and current are the generated sequence's start state and are not used.
        /// </summary>
        [Serializable]
        internal sealed class ar : IEnumerable<string>
        {
            public double[] freqs;
            public IEnumerable<double> dataSeq;
            public ce<double, double, double, double, double, double, double> initPs;

            internal ar(double[] freqs, IEnumerable<double> dataSeq, ce<double, double, double, double, double, double, double> initPs, int pc, string current)
            {
                this.freqs = freqs;
                this.dataSeq = dataSeq;
                this.initPs = initPs;
            }

            public IEnumerator<string> GetEnumerator() =>
                this.freqs.Zip(this.dataSeq, (f, y) => string.Format(CultureInfo.InvariantCulture, "{0},{1}", f, y)).Append($"initPs,{this.initPs}").GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
        }

        internal static partial class Private
        {
            internal static double eChargeSqrd => 1.602176487E-19 * 1.602176487E-19;

            internal static string toTuple<T>(T[] xs) => "(" + string.Join(", ", xs.Select(x => string.Format(CultureInfo.InvariantCulture, "{0}", x))) + ")";

            internal static string tq<T>(T[] xs) => toTuple(xs);

            internal static int nearestIndex(double[] xs, double x)
            {
                int best = 0;
                for (int i = 1; i < xs.Length; i++)
                    if (Math.Abs(xs[i] - x) < Math.Abs(xs[best] - x))
                        best = i;
                return best;
            }

            /// <summary>
            /// A fit counts only if the minimizer stopped on one of its convergence tests.
            /// </summary>
            internal static bool checkFitRes(NonlinearLeastSquares.FitRes fitRes)
            {
                ExitCondition reason = fitRes.mle.ReasonForExit;
                return reason != ExitCondition.None && reason != ExitCondition.InvalidValues && reason != ExitCondition.ExceedIterations && reason != ExitCondition.ManuallyStopped;
            }

            /// <summary>
            /// Runs of the smoothed data (moving average over smoothingAverageWidth points) above
            /// min + peakThresholdMultiplier * (max - min).
            /// </summary>
            internal static PeakLimits[] findPeakLimits(double[] normData)
            {
                int half = Math.Max(elsConfig.la, 1) / 2;
                double[] smoothed = normData.Select((_, i) => normData.Skip(Math.Max(0, i - half)).Take(Math.Min(normData.Length, i + half + 1) - Math.Max(0, i - half)).Average()).ToArray();
                double min = smoothed.Min();
                double threshold = min + elsConfig.kz * (smoothed.Max() - min);
                List<PeakLimits> peaks = new List<PeakLimits>();
                int first = -1;
                for (int i = 0; i <= smoothed.Length; i++)
                {
                    bool above = i < smoothed.Length && smoothed[i] > threshold;
                    if (above && first < 0)
                        first = i;
                    else if (!above && first >= 0)
                    {
                        peaks.Add(new PeakLimits(first, i - 1));
                        first = -1;
                    }
                }
                return peaks.ToArray();
            }

            /// <summary>
            /// Full width at half maximum: the points nearest half height above the offset on each
            /// side of the maximum; at least one frequency step.
            /// </summary>
            internal static double peakWidth(double[] freqs, double[] normData, double offset, cf<int, int, double, PeakLimits> peak)
            {
                bl distance = new bl(offset, (peak.maxValue - offset) / 2.0);
                Tuple<int, double>[] dists = Enumerable.Range(peak.peak.first, peak.peak.last - peak.peak.first + 1).Select(i => distance.Invoke(new Tuple<int, double>(i, normData[i]))).ToArray();
                int left = dists.Where(t => t.Item1 <= peak.maxIndex).OrderBy(t => t.Item2).First().Item1;
                int right = dists.Where(t => t.Item1 >= peak.maxIndex).OrderBy(t => t.Item2).First().Item1;
                double width = freqs[right] - freqs[left];
                return width > 0.0 ? width : Math.Abs(freqs[1] - freqs[0]);
            }

            /// <summary>
            /// Estimates from the peaks found: the offset is the data minimum, peak 1 is the highest
            /// peak, peak 2 the highest of the others or, if there is none, the data at the centre.
            /// </summary>
            internal static ce<double, double, double, double, double, double, double> findInitialParams(double center, double[] freqs, double[] normData, PeakLimits[] peaks)
            {
                double d = normData.Min();
                cf<int, int, double, PeakLimits>[] found = peaks.Select((p, i) =>
                {
                    int maxIndex = Enumerable.Range(p.first, p.last - p.first + 1).OrderByDescending(j => normData[j]).First();
                    return new cf<int, int, double, PeakLimits>(i, maxIndex, normData[maxIndex], p);
                }).ToArray();
                cf<int, int, double, PeakLimits> centerPeak = found.OrderByDescending(p => p.maxValue).First();
                cf<int, int, double, PeakLimits>[] others = ArrayModule.Filter(new bk(centerPeak), found);
                double b1 = peakWidth(freqs, normData, d, centerPeak);
                if (others.Length > 0)
                {
                    cf<int, int, double, PeakLimits> second = others.OrderByDescending(p => p.maxValue).First();
                    return new ce<double, double, double, double, double, double, double>(centerPeak.maxValue - d, second.maxValue - d, b1, peakWidth(freqs, normData, d, second), d, freqs[centerPeak.maxIndex], freqs[second.maxIndex]);
                }
                double c = MeasurementUnits.stripUnits(center);
                return new ce<double, double, double, double, double, double, double>(centerPeak.maxValue - d, normData[nearestIndex(freqs, c)] - d, b1, b1, d, freqs[centerPeak.maxIndex], c);
            }

            internal partial struct SingleLorentzDerivativesCols
            {
                /// <summary>
                /// One peak fitted alone: a, w0 and b in columns 0, 1 and 2.
                /// </summary>
                internal static SingleLorentzDerivativesCols Full => new SingleLorentzDerivativesCols(0, 1, 2);
            }

            internal static partial class DualPeak
            {
                internal sealed partial class bq
                {
                    internal static readonly bq ts = new bq();
                }
            }

            internal static class LogManager
            {
                internal static Logger unsafeCreateLogger(Type type) => NLog.LogManager.GetLogger(type.FullName);
            }

            /// <summary>
            /// Configuration values by field name, over a base configuration.
            /// </summary>
            internal static class ReadConfiguration
            {
                internal sealed class Result
                {
                    internal readonly Configuration config;

                    internal Result(Configuration config)
                    {
                        this.config = config;
                    }
                }

                /// <summary>
                /// Builds a configuration from the named values; a field not named keeps its value in
                /// baseConfig. An unknown name, a bad value, or a missing field without a base throws.
                /// </summary>
                internal static Configuration withValues(Configuration baseConfig, IEnumerable<KeyValuePair<string, string>> values)
                {
                    ConstructorInfo ctor = typeof(Configuration).GetConstructors().Single();
                    ParameterInfo[] ps = ctor.GetParameters();
                    object[] args = ps.Select(p => baseConfig == null ? null : typeof(Configuration).GetProperty(p.Name).GetValue(baseConfig)).ToArray();
                    foreach (KeyValuePair<string, string> kv in values)
                    {
                        int i = Array.FindIndex(ps, p => string.Equals(p.Name, kv.Key.Trim(), StringComparison.OrdinalIgnoreCase));
                        if (i < 0)
                            throw new FormatException($"Unknown ELS configuration field '{kv.Key}'");
                        args[i] = Convert.ChangeType(kv.Value.Trim(), ps[i].ParameterType, CultureInfo.InvariantCulture);
                    }
                    int missing = Array.IndexOf(args, null);
                    if (missing >= 0)
                        throw new FormatException($"ELS configuration field '{ps[missing].Name}' is missing");
                    return (Configuration)ctor.Invoke(args);
                }

                /// <summary>
                /// Lines "name = value"; blank lines and lines starting with # are skipped.
                /// </summary>
                internal static Result readConfig(Configuration baseConfig, string[] lines)
                {
                    IEnumerable<KeyValuePair<string, string>> values = lines.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")).Select(l =>
                    {
                        int eq = l.IndexOf('=');
                        if (eq < 0)
                            throw new FormatException($"Bad ELS configuration line '{l}'");
                        return new KeyValuePair<string, string>(l.Substring(0, eq), l.Substring(eq + 1));
                    });
                    return new Result(withValues(baseConfig, values));
                }
            }

            internal static class configuration
            {
                /// <summary>
                /// Reads the named JSON resource of this assembly (an object of field names and
                /// values); throws if it is missing or incomplete.
                /// </summary>
                internal static Configuration unsafeLoadConfig(FSharpOption<string> name)
                {
                    using (Stream stream = typeof(Configuration).Assembly.GetManifestResourceStream(name.Value) ?? throw new FileNotFoundException("Missing configuration resource", name.Value))
                    using (JsonDocument doc = JsonDocument.Parse(stream))
                        return ReadConfiguration.withValues(null, doc.RootElement.EnumerateObject().Select(p => new KeyValuePair<string, string>(p.Name, p.Value.ToString())));
                }
            }
        }
    }
}

namespace c.m.Analysis
{
    /// <summary>
    /// Start-up values of module Els. Starting it loads the ELS configuration file and watches it.
    /// </summary>
    internal static class Els
    {
        internal static readonly string ud = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TORRETO", "DYNAMICS 8");

        internal static readonly ThreadLocal<Logger> ue = new ThreadLocal<Logger>(() => LogManager.GetLogger("TORRETO.Analysis.Els"));

        internal static readonly TORRETO.Analysis.Els.Private.SingleLorentzDerivativesCols ur = new TORRETO.Analysis.Els.Private.SingleLorentzDerivativesCols(0, 1, 2);

        internal static readonly TORRETO.Analysis.Els.Private.SingleLorentzDerivativesCols us = new TORRETO.Analysis.Els.Private.SingleLorentzDerivativesCols(3, 4, 5);

        static Els()
        {
            TORRETO.Analysis.Els.Private.loadConfig();
            if (Directory.Exists(ud))
            {
                FileSystemWatcher watcher = new FileSystemWatcher(ud, "dynamics_els_config");
                watcher.Changed += TORRETO.Analysis.Els.Private.onConfigFileChanged;
                watcher.Created += TORRETO.Analysis.Els.Private.onConfigFileChanged;
                watcher.EnableRaisingEvents = true;
                TORRETO.Analysis.Els.Private.watcher = watcher;
            }
        }
    }
}
