/*
 * Fits a single-peak model and a two-peak model to log-transformed, normalized data, then turns
 * the outcome into a PeakFitResult or a FitError. Control enters at fitFromPeakLimits, which
 * derives initial parameters, logs them, can record them to a CSV, and hands off to
 * fitWithInitialParams. That method either builds a dual result straight from the initial
 * parameters or transforms the data and calls fitPeaks. fitPeaks runs both fits, passes the
 * two-peak parameters through a chain of bound checks, logs both outcomes and chooses between
 * them. Behaviour is switched by flags on the shared Private.elsConfig, and log lines carry the
 * shared Private.fitNum value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Microsoft.FSharp.Core;
using NLog;
using TORRETO.FsUtilities;
using c;
using m = c.m;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

namespace TORRETO.Analysis
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class Els
  {
    /// <summary>
    /// Read-only; each read returns the value held in m.Analysis.Els.ud.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static string configPath
    {
      get
      {
        return m.Analysis.Els.ud;
      }
    }

    /// <summary>
    /// Each thread that reads logger.Value gets its own Logger instance, so the debug logging in
    /// fitPeaks needs no locking between threads.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Value)]
    public static ThreadLocal<Logger> logger
    {
      get
      {
        return m.Analysis.Els.ue;
      }
    }

    /// <summary>
    /// Combines the field hashes into one int. Each step shifts the running hash left by 6 and
    /// right by 2, then adds the field's contribution and a fixed constant, so the order of fields
    /// changes the result. In the default unchecked context the sums wrap on overflow. Double
    /// fields are hashed through comp, bool fields contribute 1 or 0, and the remaining fields are
    /// added directly. Example of the first step: starting from 0, hash becomes the constant plus
    /// the hash of ma.
    /// </summary>
    internal static int configurationHashCode(IEqualityComparer comp, Configuration @this, Unit unitVar0)
    {
      int hash = 0;
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.ma) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (@this.lz + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.ly) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.lx ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (@this.lw + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.lv) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.lu) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.lt ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.ls ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.lr) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.lq) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.lp ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.lo ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.ln) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.lm ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.ll ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.lk ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.lj) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.li) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.lh) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.lg) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (@this.lf + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.le) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.ld) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this.lc ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.lb) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (@this.la + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this.kz) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    /// <summary>
    /// Uses the same mixing scheme as configurationHashCode on the nine DualPeakFitResult fields.
    /// _fitResult also feeds the hash through comp, so the fit object affects the hash, not only
    /// the numbers.
    /// </summary>
    internal static int dualPeakFitResultHashCode(IEqualityComparer comp, DualPeakFitResult @this, Unit unitVar0)
    {
      int hash = 0;
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this._offset) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this._center2) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this._fwhm2) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this._amp2) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this._fwhm) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this._center) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<double>(comp, @this._amp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (GenericHashWithComparerIntrinsic<IFitResult>(comp, @this._fitResult) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((@this._fixedCenter ? 1 : 0) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    internal static FSharpResult<PeakFitResult, FitError> dualResultFromInitialParams(
      double center,
      double lMax,
      ce<double, double, double, double, double, double, double> initPs,
      Unit unitVar0)
    {
      // No fit was run, so fixedCenter is false and the fit object is null. Callers must not
      // dereference the fit object in this result.
      bool fixedCenter = false;
      IFitResult fitResult = null;
      double amplitude1;
      // When elsConfig.ls is set, the parameters are read in squared form: amplitude is
      // lMax·2a²/(π·b²), width is b² and offset is d². Otherwise amplitude is lMax·a, width is |b|
      // and offset is d. Example with ls set, a1 = 1, b1 = 2 and lMax = 10: a1Squared = 1,
      // amplitude1 = 10 × 2/π/2/2 ≈ 1.59, and rawWidth1 = 4.
      if (Private.elsConfig.ls)
      {
        double a1Squared = initPs.a1 * initPs.a1;
        amplitude1 = lMax * (2.0 * a1Squared / Math.PI / initPs.b1 / initPs.b1);
      }
      else
        amplitude1 = lMax * initPs.a1;
      // The first position and both widths go through addUnits, but position2 takes center as it
      // was passed in, with no conversion.
      double position1 = MeasurementUnits.addUnits(initPs.w1);
      double rawWidth1;
      if (Private.elsConfig.ls)
        rawWidth1 = initPs.b1 * initPs.b1;
      else
        rawWidth1 = Math.Abs(initPs.b1);
      double width1 = MeasurementUnits.addUnits(rawWidth1);
      double amplitude2;
      if (Private.elsConfig.ls)
      {
        double a2Squared = initPs.a2 * initPs.a2;
        amplitude2 = lMax * (2.0 * a2Squared / Math.PI / initPs.b2 / initPs.b2);
      }
      else
        amplitude2 = lMax * initPs.a2;
      double rawWidth2;
      if (Private.elsConfig.ls)
        rawWidth2 = initPs.b2 * initPs.b2;
      else
        rawWidth2 = Math.Abs(initPs.b2);
      double width2 = MeasurementUnits.addUnits(rawWidth2);
      // The second peak sits exactly at center, the same point that seeds the sixth dual-fit
      // parameter in fitPeaks.
      double position2 = center;
      double offset;
      if (Private.elsConfig.ls)
        offset = initPs.d * initPs.d;
      else
        offset = initPs.d;
      // The offset is multiplied by lMax only here, after the ls choice above. This function has
      // no error path and always returns Ok.
      return FSharpResult<PeakFitResult, FitError>.NewOk(PeakFitResult.NewDual(new DualPeakFitResult(fixedCenter, fitResult, amplitude1, position1, width1, amplitude2, width2, position2, lMax * offset)));
    }

    /// <summary>
    /// Last link of the validation chain. It passes frequencies, data, lMax, res.tj and res.tl
    /// (converted with addUnits) to io, and a false answer becomes an "amp too high" error. On
    /// success the parameters and fit object are returned unchanged as an Ok tuple.
    /// </summary>
    internal static FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception> checkAmplitude(
      double[] frequencies,
      double[] data,
      double lMax,
      Private.DualPeakFitParameters res,
      IFitResult fit,
      Unit _arg12)
    {
      bool amplitudeOk = io(frequencies, data, lMax, res.tj, MeasurementUnits.addUnits(res.tl));
      // requireTrue gives Ok(unit) when amplitudeOk is true and gives Error with the supplied
      // exception otherwise. Tag 0 is Ok, so any other tag is forwarded as the error.
      FSharpResult<Unit, Exception> fsharpResult = FsToolkit.ErrorHandling.Result.requireTrue<Exception>(new Exception("amp too high"), amplitudeOk);
      if (fsharpResult.Tag != 0)
        return FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception>.NewError(fsharpResult.ErrorValue);
      return FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception>.NewOk(new Tuple<Private.DualPeakFitParameters, IFitResult>(res, fit));
    }

    /// <summary>
    /// Rejects the fit when res.tp is within a relative 1e-5 of its bound of 1.0; otherwise control
    /// moves to checkAmplitude. Example: tp = 0.999995 gives (1 − 0.999995)/1 = 5e-6, which is not
    /// above 1e-5, so "d saturated" is returned, while tp = 0.99 passes. A value at or above 1.0
    /// also fails.
    /// </summary>
    internal static FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception> checkDSaturation(
      double[] frequencies,
      double[] data,
      double lMax,
      Private.DualPeakFitParameters res,
      IFitResult fit,
      Unit _arg11)
    {
      FSharpResult<Unit, Exception> fsharpResult1 = FsToolkit.ErrorHandling.Result.requireTrue<Exception>(new Exception("d saturated"), (1.0 - res.tp) / 1.0 > 1E-05);
      return fsharpResult1.Tag == 1 ? FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception>.NewError(fsharpResult1.ErrorValue) : checkAmplitude(frequencies, data, lMax, res, fit, fsharpResult1.ResultValue);
    }

    /// <summary>
    /// Applies the same relative-gap test to res.tn against DualPeakSecondFixed.upperBoundB2. A
    /// value at or above that bound fails, and on success control moves to checkDSaturation.
    /// </summary>
    internal static FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception> checkB2Saturation(
      double[] frequencies,
      double[] data,
      double lMax,
      Private.DualPeakFitParameters res,
      IFitResult fit,
      Unit _arg10)
    {
      FSharpResult<Unit, Exception> fsharpResult1 = FsToolkit.ErrorHandling.Result.requireTrue<Exception>(new Exception("b2 saturated"), (Private.DualPeakSecondFixed.upperBoundB2 - res.tn) / Private.DualPeakSecondFixed.upperBoundB2 > 1E-05);
      return fsharpResult1.Tag == 1 ? FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception>.NewError(fsharpResult1.ErrorValue) : checkDSaturation(frequencies, data, lMax, res, fit, fsharpResult1.ResultValue);
    }

    /// <summary>
    /// Applies the relative-gap test to res.tm with a bound of 100.0, then continues to
    /// checkB2Saturation.
    /// </summary>
    internal static FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception> checkA2Saturation(
      double[] frequencies,
      double[] data,
      double lMax,
      Private.DualPeakFitParameters res,
      IFitResult fit,
      Unit _arg9)
    {
      FSharpResult<Unit, Exception> fsharpResult1 = FsToolkit.ErrorHandling.Result.requireTrue<Exception>(new Exception("a2 saturated"), (100.0 - res.tm) / 100.0 > 1E-05);
      return fsharpResult1.Tag == 1 ? FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception>.NewError(fsharpResult1.ErrorValue) : checkB2Saturation(frequencies, data, lMax, res, fit, fsharpResult1.ResultValue);
    }

    /// <summary>
    /// The bound for res.tl is not constant: it is center with units stripped, plus 200. Example:
    /// center 1000 gives a bound of 1200, and tl = 1199.99 yields 0.01/1200 ≈ 8.3e-6, so "w1
    /// saturated" is returned. center is used here only for this bound and is not passed further
    /// down.
    /// </summary>
    internal static FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception> checkW1Saturation(
      double[] frequencies,
      double[] data,
      double center,
      double lMax,
      Private.DualPeakFitParameters res,
      IFitResult fit,
      Unit _arg8)
    {
      double upperBoundW1 = MeasurementUnits.stripUnits(center) + 200.0;
      FSharpResult<Unit, Exception> fsharpResult1 = FsToolkit.ErrorHandling.Result.requireTrue<Exception>(new Exception("w1 saturated"), (upperBoundW1 - res.tl) / upperBoundW1 > 1E-05);
      return fsharpResult1.Tag == 1 ? FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception>.NewError(fsharpResult1.ErrorValue) : checkA2Saturation(frequencies, data, lMax, res, fit, fsharpResult1.ResultValue);
    }

    /// <summary>
    /// Second check of the chain that fitPeaks starts after its a1 test: res.tk must stay more than
    /// a relative 1e-5 below 500.0. Each failure short-circuits, so only the first saturated
    /// parameter is reported. The overall order is a1, b1, w1, a2, b2, d, then amplitude.
    /// </summary>
    internal static FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception> checkB1Saturation(
      double[] frequencies,
      double[] data,
      double center,
      double lMax,
      Private.DualPeakFitParameters res,
      IFitResult fit,
      Unit _arg7)
    {
      FSharpResult<Unit, Exception> fsharpResult1 = FsToolkit.ErrorHandling.Result.requireTrue<Exception>(new Exception("b1 saturated"), (500.0 - res.tk) / 500.0 > 1E-05);
      return fsharpResult1.Tag == 1 ? FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception>.NewError(fsharpResult1.ErrorValue) : checkW1Saturation(frequencies, data, center, lMax, res, fit, fsharpResult1.ResultValue);
    }

    /// <summary>
    /// Builds the debug text for a single-peak outcome. On Ok it prints the parameters, the shift
    /// of tz from the center with units stripped, and the fit's Residual and RSquared. On Error it
    /// prints the error value.
    /// </summary>
    internal static string describeSinglePeakResult<TError>(
      double center,
      FSharpResult<Tuple<Private.SinglePeak.FitParameters, IFitResult>, TError> res)
    {
      // Tag 1 is the Error case, so this branch handles Ok.
      if (res.Tag != 1)
      {
        Private.SinglePeak.FitParameters peakParams = res.ResultValue.Item1;
        IFitResult fitResult = res.ResultValue.Item2;
        return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<Private.SinglePeak.FitParameters, double, double, double>>("Ok: (%P(), shift = %P() SSE = %P(), RSquared = %P())", new object[4]
        {
          peakParams,
          peakParams.tz - MeasurementUnits.stripUnits(center),
          fitResult.Residual,
          fitResult.RSquared
        }, null));
      }
      TError errorValue = res.ErrorValue;
      return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, TError>("Err: %P()", new object[1] { errorValue }, null));
    }

    /// <summary>
    /// Dual-peak counterpart of describeSinglePeakResult, which reports both peak positions tl and
    /// to as a pair of offsets from the center. Example: center 1000, tl 990 and to 1000 give
    /// shifts (−10, 0).
    /// </summary>
    internal static string describeDualPeakResult<TError>(
      double center,
      FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, TError> res)
    {
      if (res.Tag != 1)
      {
        Private.DualPeakFitParameters peakParams = res.ResultValue.Item1;
        IFitResult fitResult = res.ResultValue.Item2;
        ch<double, double> peakLocationsRelativeToCenter = new ch<double, double>(peakParams.tl - MeasurementUnits.stripUnits(center), peakParams.to - MeasurementUnits.stripUnits(center));
        return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<Private.DualPeakFitParameters, ch<double, double>, double, double>>("Ok: (%P(), shifts = %P(), SSE = %P(), RSquared = %P())", new object[4]
        {
          peakParams,
          peakLocationsRelativeToCenter,
          fitResult.Residual,
          fitResult.RSquared
        }, null));
      }
      TError errorValue = res.ErrorValue;
      return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, TError>("Err: %P()", new object[1] { errorValue }, null));
    }

    /// <summary>
    /// Runs both fits on the same freqs and logData, then chooses the outcome. When both succeed,
    /// jb makes the choice; when only one succeeds, that one is used; when neither does, the result
    /// is FitError.FitFailed. frequencies and data reach only the amplitude check at the end of the
    /// validation chain, while the fits themselves use freqs and logData.
    /// </summary>
    internal static FSharpResult<PeakFitResult, FitError> fitPeaks(
      double[] frequencies,
      FitSettings fitSettings,
      double[] data,
      double center,
      double[] freqs,
      double lMax,
      ce<double, double, double, double, double, double, double> initPs,
      double[] logData)
    {
      FSharpResult<Tuple<Private.SinglePeak.FitParameters, IFitResult>, Exception> singleResult;
      // When elsConfig.lm is set, the single-peak fit is not run and an error takes its place, so
      // the decision below can only pick the dual fit or fail.
      if (!Private.elsConfig.lm)
        singleResult = Private.SinglePeak.fit(center, freqs, logData, new Private.SinglePeak.FitParameters(initPs.a1, initPs.b1, initPs.w1, initPs.d), FitSettings.FitIterations(fitSettings.onePeakMaxIterations, fitSettings.fitIterationsScaleFactor));
      else
        singleResult = FSharpResult<Tuple<Private.SinglePeak.FitParameters, IFitResult>, Exception>.NewError(new Exception("Single peak is disabled"));
      // The dual fit is seeded from the same initial values, with both a values divided by
      // elsConfig.lu, b1 multiplied by elsConfig.lv, and the sixth parameter set to the center
      // without units. Each fit gets its own maximum iteration count, and both are scaled by
      // fitIterationsScaleFactor.
      FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception> dualFitResult = Private.DualPeakSecondFixed.fit(freqs, logData, new Private.DualPeakFitParameters(initPs.a1 / Private.elsConfig.lu, initPs.b1 * Private.elsConfig.lv, initPs.w1, initPs.a2 / Private.elsConfig.lu, initPs.b2, MeasurementUnits.stripUnits(center), initPs.d), FitSettings.FitIterations(fitSettings.twoPeakMaxIterations, fitSettings.fitIterationsScaleFactor));
      FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception> dualResult;
      // A failed dual fit skips every saturation check. A successful one enters the chain with the
      // a1 test, which uses the same 1e-5 relative gap below 100.0 as the later bounds.
      if (dualFitResult.Tag != 0)
      {
        dualResult = FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception>.NewError(dualFitResult.ErrorValue);
      }
      else
      {
        Private.DualPeakFitParameters dualParams = dualFitResult.ResultValue.Item1;
        IFitResult dualFit = dualFitResult.ResultValue.Item2;
        FSharpResult<Unit, Exception> a1Check = FsToolkit.ErrorHandling.Result.requireTrue<Exception>(new Exception("a1 saturated"), (100.0 - dualParams.tj) / 100.0 > 1E-05);
        dualResult = a1Check.Tag == 1 ? FSharpResult<Tuple<Private.DualPeakFitParameters, IFitResult>, Exception>.NewError(a1Check.ErrorValue) : checkB1Saturation(frequencies, data, center, lMax, dualParams, dualFit, a1Check.ResultValue);
      }
      // Both outcomes are logged before any choice is made, each tagged with the current
      // Private.fitNum value so the lines for one fit can be grouped.
      logger.Value.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<long, string>>("Fit %P(): Single peak result %P()", new object[2]
      {
        (object) Private.fitNum.Value,
        (object) describeSinglePeakResult(center, singleResult)
      }, null)));
      logger.Value.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<long, string>>("Fit %P(): Two peaks fixed result %P()", new object[2]
      {
        (object) Private.fitNum.Value,
        (object) describeDualPeakResult(center, dualResult)
      }, null)));
      // This function object is passed only to jb, on the path where both fits succeeded.
      FSharpFunc<Private.DualPeakFitParameters, FSharpFunc<IFitResult, PeakFitResult>> constructPeakFitResult = new ax(lMax);
      if (singleResult.Tag == 0)
      {
        if (dualResult.Tag == 0)
          return jb<Private.DualPeakFitParameters, FitError>(lMax, singleResult.ResultValue.Item1, singleResult.ResultValue.Item2, dualResult.ResultValue.Item1, dualResult.ResultValue.Item2, constructPeakFitResult);
        Private.SinglePeak.FitParameters singleParams = singleResult.ResultValue.Item1;
        IFitResult singleFit = singleResult.ResultValue.Item2;
        logger.Value.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, long>("Fit %P(): chose SINGLE based on DUAL FIXED failure", new object[1]
        {
          (object) Private.fitNum.Value
        }, null)));
        // Single is chosen here because the dual fit or one of its checks failed.
        return FSharpResult<PeakFitResult, FitError>.NewOk(iy(lMax, singleParams, singleFit));
      }
      if (dualResult.Tag != 0)
      {
        logger.Value.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, long>("Fit %P(): all failed", new object[1]
        {
          (object) Private.fitNum.Value
        }, null)));
        return FSharpResult<PeakFitResult, FitError>.NewError(FitError.FitFailed);
      }
      Private.DualPeakFitParameters chosenParams = dualResult.ResultValue.Item1;
      IFitResult chosenFit = dualResult.ResultValue.Item2;
      logger.Value.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, long>("Fit %P(): chose DUAL FIXED due to SINGLE failure", new object[1]
      {
        (object) Private.fitNum.Value
      }, null)));
      // Dual is chosen here because the single fit failed or was disabled by elsConfig.lm. iz
      // receives true along with the parameters and fit.
      return FSharpResult<PeakFitResult, FitError>.NewOk(iz(lMax, true, chosenParams, chosenFit));
    }

    /// <summary>
    /// When elsConfig.lp is set, no fitting happens and the result is built directly from initPs.
    /// Otherwise normData is transformed into logData and handed to fitPeaks.
    /// </summary>
    internal static FSharpResult<PeakFitResult, FitError> fitWithInitialParams(
      double[] frequencies,
      FitSettings fitSettings,
      double[] data,
      double center,
      double[] freqs,
      double lMax,
      double[] normData,
      ce<double, double, double, double, double, double, double> initPs,
      Unit unitVar0)
    {
      if (Private.elsConfig.lp)
        return dualResultFromInitialParams(center, lMax, initPs, null);
      double logFloor = Private.elsConfig.lb;
      // The transform built from normData and the floor elsConfig.lb runs inside TryWith. An
      // exception thrown while computing it becomes a FitError through au.mx instead of escaping.
      FSharpResult<double[], FitError> logData = FsToolkit.ErrorHandling.ResultCE.result.TryWith<double[], FitError>((FSharpFunc<Unit, FSharpResult<double[], FitError>>) new at(normData, logFloor), (FSharpFunc<Exception, FSharpResult<double[], FitError>>) au.mx);
      if (logData.Tag != 0)
        return FSharpResult<PeakFitResult, FitError>.NewError(logData.ErrorValue);
      return fitPeaks(frequencies, fitSettings, data, center, freqs, lMax, initPs, logData.ResultValue);
    }

    /// <summary>
    /// Entry point of the fit path: it finds initial parameters from the peak limits, logs them,
    /// can record them to a file, then continues to fitWithInitialParams. dataSeq is used only for
    /// that file record.
    /// </summary>
    internal static FSharpResult<PeakFitResult, FitError> fitFromPeakLimits(
      double[] frequencies,
      FitSettings fitSettings,
      double[] data,
      double center,
      double[] freqs,
      IEnumerable<double> dataSeq,
      double lMax,
      double[] normData,
      Private.PeakLimits[] peaks,
      Unit _arg4)
    {
      ce<double, double, double, double, double, double, double> initPs = Private.findInitialParams(center, freqs, normData, peaks);
      logger.Value.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, ce<double, double, double, double, double, double, double>>("Initial parameters: %P()", new object[1] { initPs }, null)));
      FSharpResult<Unit, FitError> csvResult;
      // When elsConfig.ll is set, the lines produced by ar from freqs, dataSeq and initPs are
      // appended to a CSV file at a fixed path. An IO exception there is not caught and leaves
      // this function.
      if (Private.elsConfig.ll)
      {
        File.AppendAllLines("C:\\ProgramData\\TORRETO\\DYNAMICS 8\\els-fit-info.csv", (IEnumerable<string>) new ar(freqs, dataSeq, initPs, 0, null));
        csvResult = FSharpResult<Unit, FitError>.NewOk((Unit) null);
      }
      else
        csvResult = FSharpResult<Unit, FitError>.NewOk((Unit) null);
      // csvResult is Ok in both branches above, so control always continues to
      // fitWithInitialParams.
      return csvResult.Tag == 1 ? FSharpResult<PeakFitResult, FitError>.NewError(csvResult.ErrorValue) : fitWithInitialParams(frequencies, fitSettings, data, center, freqs, lMax, normData, initPs, csvResult.ResultValue);
    }
  }
}
