// Written for the build: the DLS analysis MeasurementCalculations calls (Cumulants.CumulantsInput,
// CalculateCumulants, RegularizationInput, ReguParticleConcInput, CalculateRegularization) and no
// file or part holds, written from its callers: a cumulants fit of the ACF (ISO 22412) and a
// non-negative, Tikhonov-regularized inversion of it into a size distribution.
// Units: delay and decay times in ns, wavelength in nm, angle in degrees, temperature in deg C,
// viscosity in cP, radius in nm, diffusion coefficient in cm^2/s.
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.LinearAlgebra;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Common.Measurements;
using Solvent = TORRETO.DynamoCore.Common.Solvents.Solvent;
using Grid = e.k.DynamoCore.Calculation.MeasurementCalculations;

namespace TORRETO.DynamoCore.Calculation
{
    public static class Cumulants
    {
        /// <summary>What the fits need besides the ACF: optics, solvent and the fit's delay times.</summary>
        public sealed class CumulantsInput
        {
            public double scatteringAngle { get; }
            public double wavelength { get; }
            public Solvent solvent { get; }
            public double[] delayTimes { get; }

            public CumulantsInput(double scatteringAngle, double wavelength, Solvent solvent, double[] delayTimes)
            {
                this.scatteringAngle = scatteringAngle;
                this.wavelength = wavelength;
                this.solvent = solvent;
                this.delayTimes = delayTimes;
            }
        }

        /// <summary>SLS inputs for the particle concentration of each regularization peak.</summary>
        public sealed class ReguParticleConcInput
        {
            public double rawIntensity { get; }
            public double normIntensity { get; }
            public double intensityLimit { get; }
            public double solventOffsetIntensity { get; }
            public double solventRI { get; }
            public double sampleRealRI { get; }
            public double sampleImaginaryRI { get; }
            public double wavelength_nm { get; }
            public double scatteringAngle { get; }
            public double instCalConst { get; }

            public ReguParticleConcInput(double rawIntensity, double normIntensity, double intensityLimit, double solventOffsetIntensity, double solventRI, double sampleRealRI, double sampleImaginaryRI, double wavelength_nm, double scatteringAngle, double instCalConst)
            {
                this.rawIntensity = rawIntensity;
                this.normIntensity = normIntensity;
                this.intensityLimit = intensityLimit;
                this.solventOffsetIntensity = solventOffsetIntensity;
                this.solventRI = solventRI;
                this.sampleRealRI = sampleRealRI;
                this.sampleImaginaryRI = sampleImaginaryRI;
                this.wavelength_nm = wavelength_nm;
                this.scatteringAngle = scatteringAngle;
                this.instCalConst = instCalConst;
            }
        }

        public sealed class RegularizationInput
        {
            public int measurementIndex { get; }
            public double temperature { get; }
            public double[] acf { get; }
            public CumulantsInput cumulantsInput { get; }
            /// <summary>None: not requested; Some(Error): requested but its inputs are missing.</summary>
            public FSharpOption<FSharpResult<ReguParticleConcInput, string>> particleConc { get; }

            public RegularizationInput(int measurementIndex, double temperature, double[] acf, CumulantsInput cumulantsInput, FSharpOption<FSharpResult<ReguParticleConcInput, string>> particleConc)
            {
                this.measurementIndex = measurementIndex;
                this.temperature = temperature;
                this.acf = acf;
                this.cumulantsInput = cumulantsInput;
                this.particleConc = particleConc;
            }
        }

        /// <summary>
        /// Cumulants fit: the baseline B is the mean of the last tenth of the ACF, then
        /// ln(y - B) = ln A - 2 Gamma t + mu2 t^2 is fitted (weights (y - B)^2) over the points still
        /// above a tenth of the initial amplitude. Rh follows from Gamma by Stokes-Einstein.
        /// </summary>
        public static FSharpResult<CumulantsResults, string> CalculateCumulants(int measIndex, CumulantsInput input, double temperature, double[] acf)
        {
            // A null fit covers both too few points and a non-decaying ACF; both are reported as
            // the same error.
            Fit fit = fitCumulants(input.delayTimes, acf);
            if (fit == null)
                return FSharpResult<CumulantsResults, string>.NewError("Cumulants fit failed");
            double radius = radiusForDecayRate(input, temperature, fit.gamma);
            double q = scatteringVector(input);
            // Gamma in 1/ns times 1e9 is in 1/s, dividing by q^2 in 1/m^2 gives m^2/s, and times
            // 1e4 gives cm^2/s.
            double diffCoeff = fit.gamma * 1e9 / (q * q) * 1e4;
            // A negative mu2 is clamped to zero, giving 0 % polydispersity instead of NaN.
            double percentPolyD = 100.0 * Math.Sqrt(Math.Max(fit.mu2, 0.0)) / fit.gamma;
            // The radius is checked after the other values are derived, because it is the only one
            // that can become non-finite from an extreme viscosity or temperature.
            if (!double.IsFinite(radius) || !(radius > 0.0))
                return FSharpResult<CumulantsResults, string>.NewError("Cumulants fit failed");
            return FSharpResult<CumulantsResults, string>.NewOk(
                new CumulantsResults(1.0 / fit.gamma, percentPolyD, radius, diffCoeff, fit.baseline, fit.amplitude, fit.sosError));
        }

        /// <summary>
        /// Inverts g1(t) = sqrt((y - B) / A) (B, A from the cumulants fit) into intensity weights
        /// on a grid of decay times spaced Grid.gridSpacing decades apart, by non-negative least
        /// squares with a second-difference penalty of strength Grid.gain. Peaks are the runs of
        /// non-zero weight; mass and number weights are the intensity weights over R^3 and R^6
        /// (Rayleigh scatterers).
        /// </summary>
        public static FSharpResult<RegularizationResults, string> CalculateRegularization(RegularizationInput input)
        {
            // The same cumulants fit as CalculateCumulants is rerun here only to get the baseline
            // B and amplitude A that turn the ACF into g1; if it fails, no inversion is attempted.
            double[] times = input.cumulantsInput.delayTimes;
            Fit fit = fitCumulants(times, input.acf);
            if (fit == null)
                return FSharpResult<RegularizationResults, string>.NewError("Regularization failed: no decay in ACF");

            // g1 = sqrt((y - B) / A), clamped at zero so points that dip below the baseline give 0
            // instead of NaN; for example, y = B + 0.25 A gives g1 = 0.5.
            double[] g1 = input.acf.Select(y => Math.Sqrt(Math.Max(0.0, (y - fit.baseline) / fit.amplitude))).ToArray();
            // The decay-time grid spans one decade beyond the measured delay range on each side;
            // delays from 1e2 to 1e7 ns give lo = 1 and hi = 8.
            double lo = Math.Log10(times[0]) - 1.0;
            double hi = Math.Log10(times[times.Length - 1]) + 1.0;
            // With lo = 1, hi = 8 and a spacing of 0.25, n = ceil(7 / 0.25) + 1 = 29 grid points.
            // The ceiling makes the last point reach or pass hi.
            int n = (int)Math.Ceiling((hi - lo) / Grid.gridSpacing) + 1;
            // Writes the grid length back to Grid.gridSize, so code reading it afterwards sees
            // this run's size; each call overwrites it.
            Grid.gridSize = n;
            double[] decay = Enumerable.Range(0, n).Select(i => Math.Pow(10.0, lo + i * Grid.gridSpacing)).ToArray();

            // Each kernel column is one exponential exp(-t / tau) sampled at every delay time, so
            // kernel times x is a sum of exponential decays weighted by x.
            Matrix<double> kernel = Matrix<double>.Build.Dense(times.Length, n, (j, i) => Math.Exp(-times[j] / decay[i]));
            // Scaling the penalty by the squared Frobenius norm of the kernel keeps Grid.gain a
            // relative strength, independent of how many delays or grid points there are.
            double alpha = Grid.gain * kernel.FrobeniusNorm() * kernel.FrobeniusNorm();
            // Each of the n - 2 rows is the second difference [1, -2, 1] over three neighbouring
            // grid points, so this penalty punishes curvature in the distribution, not its level.
            Matrix<double> penalty = Matrix<double>.Build.Dense(n - 2, n, (r, c) => c == r || c == r + 2 ? 1.0 : (c == r + 1 ? -2.0 : 0.0));
            // Stacking [K; sqrt(alpha) D] against [g1; 0] makes a plain least-squares problem
            // equal to minimizing |Kx - g1|^2 + alpha |Dx|^2, solved with x >= 0.
            Matrix<double> a = kernel.Stack(penalty.Multiply(Math.Sqrt(alpha)));
            Vector<double> b = Vector<double>.Build.Dense(times.Length + n - 2, k => k < times.Length ? g1[k] : 0.0);
            Vector<double> x = nnls(a, b);
            double total = x.Sum();
            if (!(total > 0.0) || !double.IsFinite(total))
                return FSharpResult<RegularizationResults, string>.NewError("Regularization failed: empty distribution");

            // Each grid decay time tau is treated as a rate of 1 / tau, so a longer decay time
            // gives a larger radius.
            double[] radius = decay.Select(d => radiusForDecayRate(input.cumulantsInput, input.temperature, 1.0 / d)).ToArray();
            // Dividing intensity by R^3 and R^6 gives the mass and number weights; each column
            // below is normalized separately to sum to 100.
            double[] mass = Enumerable.Range(0, n).Select(i => x[i] / Math.Pow(radius[i], 3)).ToArray();
            double[] number = Enumerable.Range(0, n).Select(i => x[i] / Math.Pow(radius[i], 6)).ToArray();
            double massTotal = mass.Sum(), numberTotal = number.Sum();
            RawResultDataPoint[] raw = Enumerable.Range(0, n).Select(i =>
                new RawResultDataPoint(100.0 * x[i] / total, 100.0 * mass[i] / massTotal, 100.0 * number[i] / numberTotal, decay[i], radius[i])).ToArray();

            // Weights up to a thousandth of the largest count as empty, so numerical crumbs from
            // the NNLS do not split or create peaks.
            double threshold = 1e-3 * x.Maximum();
            var peaks = new List<PeakValue>();
            // Each maximal run of consecutive points above the threshold becomes one peak; for
            // example, x = [0, 5, 3, 0, 2] gives the peaks 1..2 and 4..4. The inner while advances
            // i to the run's last index.
            for (int i = 0; i < n; i++)
            {
                if (!(x[i] > threshold))
                    continue;
                int first = i;
                while (i + 1 < n && x[i + 1] > threshold)
                    i++;
                peaks.Add(makePeak(raw, first, i, input.particleConc));
            }

            Vector<double> fitted = kernel.Multiply(x);
            // The fitted g1 is mapped back to the ACF scale by the inverse of the g1 transform, B
            // + A g1^2, so it can be compared with the measured ACF.
            double[] fitValues = fitted.Select(g => fit.baseline + fit.amplitude * g * g).ToArray();
            return FSharpResult<RegularizationResults, string>.NewOk(new RegularizationResults(
                raw,
                peaks.OrderByDescending(p => p.pctIntensity).ToArray(),
                peaks.OrderByDescending(p => p.pctMass).ToArray(),
                peaks.OrderByDescending(p => p.pctNumber).ToArray(),
                fitValues));
        }

        /// <summary>
        /// Holds the cumulants coefficients together with the baseline used, so callers can reuse B
        /// and A. sosError is the mean squared residual times 1e6.
        /// </summary>
        private sealed class Fit
        {
            internal double baseline, amplitude, gamma, mu2, sosError;
        }

        private static Fit fitCumulants(double[] times, double[] acf)
        {
            // Needs at least four points; if the arrays differ in length, only their common prefix
            // is used.
            int count = Math.Min(times.Length, acf.Length);
            if (count < 4)
                return null;
            // The baseline is the mean of the last tenth of the points, at least one; 50 points
            // use the last 5.
            int tail = Math.Max(1, count / 10);
            double baseline = acf.Skip(count - tail).Take(tail).Average();
            double start = acf[0] - baseline;
            // Without a positive initial amplitude above the baseline there is no decay to fit,
            // and the logarithm below would be undefined.
            if (!(start > 0.0))
                return null;
            // Weighted normal equations for ln(y - B) = c0 + c1 t + c2 t^2.
            Matrix<double> m = Matrix<double>.Build.Dense(3, 3);
            Vector<double> v = Vector<double>.Build.Dense(3);
            int used = 0;
            // The loop stops at the first point within 10 % of the initial amplitude above the
            // baseline, so later points that rise above it again are not used. Weighting each log
            // point by d^2 gives the large early points more influence than the small, noisy ones
            // near the cut.
            for (int j = 0; j < count && acf[j] - baseline > 0.1 * start; j++)
            {
                double d = acf[j] - baseline, w = d * d, t = times[j];
                double[] basis = { 1.0, t, t * t };
                for (int r = 0; r < 3; r++)
                {
                    v[r] += w * basis[r] * Math.Log(d);
                    for (int c = 0; c < 3; c++)
                        m[r, c] += w * basis[r] * basis[c];
                }
                used++;
            }
            // Three coefficients need at least three points.
            if (used < 3)
                return null;
            // Scale the time columns so the 3x3 solve stays well conditioned.
            double scale = times[used - 1];
            // Solving (S M S) y = S v and taking c = S y gives the same c as M c = v, but with
            // columns near unit size; a last time of 1e4 ns scales the t^2 entries down by 1e8.
            Matrix<double> s = Matrix<double>.Build.DenseOfDiagonalArray(new[] { 1.0, 1.0 / scale, 1.0 / (scale * scale) });
            Vector<double> c0 = s * (s * m * s).Solve(s * v);
            // The exponent is ln A - 2 Gamma t + mu2 t^2, so Gamma is minus half the linear
            // coefficient, and mu2 is the quadratic coefficient itself.
            var fit = new Fit { baseline = baseline, amplitude = Math.Exp(c0[0]), gamma = -c0[1] / 2.0, mu2 = c0[2] };
            // A non-positive decay rate would give a negative or infinite radius downstream, so
            // the fit is rejected.
            if (!(fit.gamma > 0.0) || !double.IsFinite(fit.amplitude))
                return null;
            double sos = 0.0;
            // The residual is taken on the linear ACF scale, over the same points that were
            // fitted.
            for (int j = 0; j < used; j++)
            {
                double model = baseline + fit.amplitude * Math.Exp(-2.0 * fit.gamma * times[j] + fit.mu2 * times[j] * times[j]);
                sos += (acf[j] - model) * (acf[j] - model);
            }
            fit.sosError = 1e6 * sos / used;
            return fit;
        }

        /// <summary>q = 4 pi n / lambda sin(theta / 2), in 1/m.</summary>
        private static double scatteringVector(CumulantsInput input) =>
            4.0 * Math.PI * input.solvent.refractiveIndex / (input.wavelength * 1e-9) * Math.Sin(input.scatteringAngle * Math.PI / 360.0);

        /// <summary>Stokes-Einstein: R = k T / (6 pi eta D), D = Gamma / q^2; gamma in 1/ns, R in nm.</summary>
        private static double radiusForDecayRate(CumulantsInput input, double temperature, double gamma)
        {
            // The factor 1e-9 below turns the wavelength from nm into m; theta / 2 in radians is
            // angle * pi / 360. For n = 1.33, lambda = 633 nm and 90 degrees, q is about 1.867e7
            // per m.
            double q = scatteringVector(input);
            // The decay rate is converted from 1/ns to 1/s by the factor 1e9, so D is in m^2/s.
            double diffusion = gamma * 1e9 / (q * q);
            // The solvent viscosity, in cP at the given temperature, is converted to Pa s by the
            // factor 1e-3.
            double viscosity = input.solvent.viscosity.ForTemperature(temperature) * 1e-3;
            // 1.380649e-23 is the Boltzmann constant in J/K, and the result is converted from m to
            // nm. With q = 1.867e7 per m, Gamma = 1e-5 per ns, 25 deg C and 0.89 cP, D is about
            // 2.87e-11 m^2/s and R about 8.55 nm.
            return 1.380649e-23 * (temperature + 273.15) / (6.0 * Math.PI * viscosity * diffusion) * 1e9;
        }

        private static PeakValue makePeak(RawResultDataPoint[] raw, int first, int last, FSharpOption<FSharpResult<ReguParticleConcInput, string>> particleConc)
        {
            var points = raw.Skip(first).Take(last - first + 1).ToArray();
            // The peak's intensity is the sum of its points' percentages. Mean radius, mean decay
            // time and spread are all intensity-weighted over the run.
            double intensity = points.Sum(p => p.pctIntensity);
            double meanRadius = points.Sum(p => p.pctIntensity * p.radius) / intensity;
            double meanDecay = points.Sum(p => p.pctIntensity * p.decayTime) / intensity;
            double spread = Math.Sqrt(points.Sum(p => p.pctIntensity * (p.radius - meanRadius) * (p.radius - meanRadius)) / intensity);
            // A null value is the F# None, which stands for concentration not requested; this is
            // also why the null check on particleConc is the None test.
            FSharpOption<FSharpResult<double, string>> concentration = null;
            if (particleConc != null)
            {
                FSharpResult<ReguParticleConcInput, string> pc = particleConc.Value;
                // Missing SLS inputs pass their error message through unchanged. Otherwise the
                // whole distribution is passed as fractions, together with this peak's index
                // range, mean radius and intensity fraction.
                concentration = FSharpOption<FSharpResult<double, string>>.Some(pc.IsError
                    ? FSharpResult<double, string>.NewError(pc.ErrorValue)
                    : ParticleConcentration.CalcParticleConcentrationFromDistributionMieSphere(
                        new ParticleConcentration.CalcParticleConcentrationFromDistributionMieSphereInput(
                            pc.ResultValue.rawIntensity, pc.ResultValue.normIntensity, pc.ResultValue.intensityLimit,
                            pc.ResultValue.solventOffsetIntensity, pc.ResultValue.solventRI, pc.ResultValue.sampleRealRI,
                            pc.ResultValue.sampleImaginaryRI, pc.ResultValue.wavelength_nm, pc.ResultValue.scatteringAngle,
                            pc.ResultValue.instCalConst, meanRadius, intensity / 100.0,
                            raw.Select(p => p.radius).ToArray(), raw.Select(p => p.pctIntensity / 100.0).ToArray(),
                            first, last, 0.05)));
            }
            // The width is reported as the relative spread, as a percentage of the mean radius.
            return new PeakValue(intensity, points.Sum(p => p.pctMass), points.Sum(p => p.pctNumber), meanDecay, meanRadius,
                first, last - first + 1, 100.0 * spread / meanRadius, concentration);
        }

        /// <summary>Non-negative least squares, Lawson-Hanson active set.</summary>
        private static Vector<double> nnls(Matrix<double> a, Vector<double> b)
        {
            int n = a.ColumnCount;
            var x = Vector<double>.Build.Dense(n);
            var passive = new bool[n];
            // Each outer pass adds one variable to the passive set; the loop is capped at 3n
            // passes.
            for (int iteration = 0; iteration < 3 * n; iteration++)
            {
                // w is the negative gradient of |Ax - b|^2 / 2; a positive entry means raising
                // that variable from zero would lower the residual.
                Vector<double> w = a.TransposeThisAndMultiply(b - a * x);
                int best = -1;
                for (int i = 0; i < n; i++)
                    if (!passive[i] && w[i] > 1e-12 && (best < 0 || w[i] > w[best]))
                        best = i;
                // No zero variable can still improve the fit, which is the stopping point of the
                // active-set method.
                if (best < 0)
                    break;
                passive[best] = true;
                while (true)
                {
                    int[] cols = Enumerable.Range(0, n).Where(i => passive[i]).ToArray();
                    // Unconstrained least-squares solution over the passive columns only; the
                    // other variables stay at zero.
                    Vector<double> zp = Matrix<double>.Build.DenseOfColumnVectors(cols.Select(a.Column)).Solve(b);
                    var z = Vector<double>.Build.Dense(n);
                    for (int k = 0; k < cols.Length; k++)
                        z[cols[k]] = zp[k];
                    // If every passive variable is positive, the trial point is feasible and
                    // becomes the new x.
                    if (cols.All(i => z[i] > 0.0))
                    {
                        x = z;
                        break;
                    }
                    // Steps from x toward z only as far as the first passive variable reaching
                    // zero; for example, x_i = 2 and z_i = -2 give step 0.5, and x_i lands on 0.
                    double step = cols.Where(i => z[i] <= 0.0).Min(i => x[i] / (x[i] - z[i]));
                    x = x + (z - x) * step;
                    // Variables driven to about zero leave the passive set, and the inner loop
                    // solves again without them.
                    foreach (int i in cols)
                        if (x[i] <= 1e-15)
                        {
                            x[i] = 0.0;
                            passive[i] = false;
                        }
                }
            }
            return x;
        }
    }
}
