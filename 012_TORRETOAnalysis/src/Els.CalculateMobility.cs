/*
 * Fits a spectral peak inside a window around a centre frequency and turns the fitted peak
 * positions into mobility, zeta potential, charge and radius results. A public call to fit runs
 * through a chain of checks (data present, matching lengths, a wide enough window) before handing
 * a sliced window to fitPeakWindow; each step either returns the first FitError or passes its Unit
 * result on to the next. calculateMobility decimates the positive and negative spectra, fits the
 * positive one first and fits the negative one only if that succeeds. The two fitted centres give
 * a shift, and calculateMobilityFromShift uses it with the Henry factors to build the final
 * result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using TORRETO.FsUtilities;
namespace TORRETO.Analysis {
  public static partial class Els {
    /// <summary>
    /// Takes the window starting at startI with dataLength points. xData is copied into a new
    /// array, while yData is a lazy skip/take over data that is enumerated again each time it is
    /// read (once for logging, then by fitPeakWindow). The logging step always yields Ok, so
    /// control always reaches fitPeakWindow, which also receives the full arrays.
    /// </summary>
    internal static FSharpResult<Els.PeakFitResult, FitError> peakFit(double[] frequencies, Els.FitSettings fitSettings, double[] data, double center, int startI, int dataLength, Unit unitArg) {
      double[] xData = Microsoft.FSharp.Collections.ArrayModule.GetSubArray<double>(frequencies, startI, dataLength);
      IEnumerable<double> yData = Microsoft.FSharp.Collections.SeqModule.Take<double>(dataLength, Microsoft.FSharp.Collections.SeqModule.Skip<double>(startI, ((IEnumerable<double>)(data))));
      FSharpResult<Unit, FitError> logged;
      if (Private.elsConfig.logFits) {
        string farr = String.Join(",", xData.Select(x => x.ToString(CultureInfo.InvariantCulture)));
        logger.Value.Debug($"Frequencies: {farr}");
        string yarr = String.Join(",", yData.Select(y => y.ToString(CultureInfo.InvariantCulture)));
        logger.Value.Debug($"Data: {yarr}");
        logged = FSharpResult<Unit, FitError>.NewOk(null);
      }
      else {
        logged = FSharpResult<Unit, FitError>.NewOk(null);
      }
      if (logged.IsError) {
        return FSharpResult<Els.PeakFitResult, FitError>.NewError(logged.ErrorValue);
      }
      return fitPeakWindow(frequencies, fitSettings, data, center, xData, yData, logged.ResultValue);
    }

    /// <summary>
    /// Chooses the window from the first frequency above center minus the half-width to the first
    /// frequency above center plus the half-width. If no frequency is above the low limit, the
    /// window starts at 0; if none is above the high limit, it ends at the last index. Example:
    /// frequencies 0,10,20,…, center 1000, half-width 500 gives indices 51 and 151, so dataLength
    /// is 100. sideWindow is 250/10 = 25, and 100 &gt;= 4*25 passes.
    /// </summary>
    internal static FSharpResult<PeakFitResult, FitError> peakFitPrep(double[] frequencies, FitSettings fitSettings, double[] data, double center, Unit unitArg) {
      double adjLowLimit = ((center - (fitSettings.fitWindowHalfWidth)));
      int lowLimitWithDefault;
      FSharpOption<int> lowIndex = Microsoft.FSharp.Collections.ArrayModule.TryFindIndex<double>(FuncConvert.FromFunc((Func<double, bool>)(x => x > adjLowLimit)), frequencies);
      if (lowIndex != null) {
        lowLimitWithDefault = lowIndex.Value;
      }
      else {
        lowLimitWithDefault = 0;
      }
      double adjHighLimit = ((center + (fitSettings.fitWindowHalfWidth)));
      int highLimitWithDefault;
      FSharpOption<int> highIndex = Microsoft.FSharp.Collections.ArrayModule.TryFindIndex<double>(FuncConvert.FromFunc((Func<double, bool>)(x => x > adjHighLimit)), frequencies);
      if (highIndex != null) {
        highLimitWithDefault = highIndex.Value;
      }
      else {
        highLimitWithDefault = ((frequencies.Length - 1));
      }
      // Assumes evenly spaced frequencies and reads the step from the first two entries, so at
      // least two frequencies are required.
      double freqStep = ((frequencies[1]) - (frequencies[0]));
      int sideWindow = (int)(250 / freqStep);
      // The end index is exclusive, so the point at highLimitWithDefault itself is not part of the
      // window.
      int dataLength = ((highLimitWithDefault - lowLimitWithDefault));
      FSharpResult<Unit, FitError> isBigEnough = FsToolkit.ErrorHandling.Result.requireTrue<FitError>(FitError.NotEnoughData, dataLength >= (4 * sideWindow));
      if (isBigEnough.IsError) {
        return FSharpResult<Els.PeakFitResult, FitError>.NewError(isBigEnough.ErrorValue);
      }
      return Els.peakFit(frequencies, fitSettings, data, center, lowLimitWithDefault, dataLength, isBigEnough.ResultValue);
    }

    /// <summary>
    /// Runs after the empty check and before any indexing, so the window search can rely on both
    /// arrays covering the same indices.
    /// </summary>
    internal static FSharpResult<PeakFitResult, FitError> checkSizesAndFit(double[] frequencies, FitSettings fitSettings, double[] data, double center, Unit unitArg) {
      FSharpResult<Unit, FitError> xyMatch = FsToolkit.ErrorHandling.Result.requireTrue<FitError>(FitError.XYSizeMismatch, data.Length == frequencies.Length);
      if (xyMatch.IsError) {
        return FSharpResult<Els.PeakFitResult, FitError>.NewError(xyMatch.ErrorValue);
      }
      return Els.peakFitPrep(frequencies, fitSettings, data, center, xyMatch.ResultValue);
    }

    /// <summary>
    /// Public entry point for a single peak fit. Errors come back in a fixed order: NoData, then
    /// XYSizeMismatch, then NotEnoughData; only the data array is checked for being empty.
    /// </summary>
    public static FSharpResult<Els.PeakFitResult, FitError> fit(double center, double[] frequencies, double[] data, Els.FitSettings fitSettings) {
      FSharpResult<Unit, FitError> dataNonEmpty = FsToolkit.ErrorHandling.Result.requireNotEmpty<FitError, IEnumerable<double>, double>(FitError.NoData, (IEnumerable<double>)data);
      if (dataNonEmpty.IsError) {
        return FSharpResult<Els.PeakFitResult, FitError>.NewError(dataNonEmpty.ErrorValue);
      }
      return Els.checkSizesAndFit(frequencies, fitSettings, data, center, dataNonEmpty.ResultValue);
    }

    /// <summary>
    /// Temperature is converted to kelvin, ion concentration is divided by 1000, and kappa is the
    /// square root of kappaSqrd scaled down by 1e9. q and henrys depend only on kappaRe: for large
    /// kappaRe, exp(-kappaRe) tends to 0 and q tends to 1, so henrys tends to 1.5; for small
    /// kappaRe, q grows large and henrys tends to 1.
    /// </summary>
    internal static HenryFactors<double, double, double, double> henrysFunc(Els.SampleParams sample) {
      double t;
      t = ((sample.temperature + 273.15)) * 1.0;
      double surfaceConcentration = ((sample.ionConcentration / 1000.0));
      double kappaSqrd = 2.0 * 6.02214179e+23 * Private.eChargeSqrd * surfaceConcentration / (8.854187817e-12 * sample.dispersantRelPerm * 1.38065043e-23 * t) * 1.0 * 1000.0;
      double kappa = ((Math.Sqrt((kappaSqrd))) / 1e9);
      double kappaRe = ((kappa * sample.hydrodynamicRadius));
      double q = ((1.0 + (5.0 / (2.0 * kappaRe * (1.0 + 2.0 * Math.Exp(0.0 - kappaRe))))));
      double henrys = ((1.0 + (1.0 / (2.0 * q * q * q))));
      // The constructor gets 6·π·nRelPerm·radius first, then henrys, then kappa, and last that
      // same product times (1 + radius·kappa) divided by henrys.
      return new HenryFactors<double, double, double, double>(6.0 * Math.PI * sample.nRelPerm * sample.hydrodynamicRadius, henrys, kappa, 6.0 * Math.PI * sample.nRelPerm * sample.hydrodynamicRadius * (1.0 + sample.hydrodynamicRadius * kappa) / henrys);
    }

    /// <summary>
    /// Each model divides nRelPerm by the permittivity term. Huckel adds a factor of 3/2, and Henry
    /// also divides by henrys. Any other model value throws. Apart from the Henry numerator, the
    /// factors are read from s, not from sample.
    /// </summary>
    internal static double calcZetaFactor(Els.SampleParams sample, double henrys, Els.SampleParams s) {
      double zetaFactor;
      switch (sample.zetaModel) {
        case ZetaModel.Smoluchowski:
        {
          zetaFactor = (s.nRelPerm / (8.854187817e-12 * s.dispersantRelPerm));
          break;
        }

        case ZetaModel.Huckel:
        {
          zetaFactor = (((3.0 * s.nRelPerm)) / (2.0 * 8.854187817e-12 * s.dispersantRelPerm));
          break;
        }

        case ZetaModel.Henry:
        {
          zetaFactor = (((3.0 * sample.nRelPerm)) / (2.0 * 8.854187817e-12 * s.dispersantRelPerm * henrys));
          break;
        }

        default:
        {
          throw new Exception("Unexpected zeta potential model");
        }
      }

      // The trailing constants multiply to 0.001.
      return zetaFactor * 0.01 * (1.0 * 100.0 * 0.001 / 1.0);
    }

    public static Els.Peak emptyPeak {
      get {
        return emptyPeakValue;
      }
    }

    /// <summary>
    /// Folds the seven fields in a fixed order. Each step adds a constant and the field's hash to
    /// the running value shifted left by 6 and right by 2, so reordering the lines changes every
    /// hash. Overflow wraps silently under default unchecked arithmetic.
    /// </summary>
    internal static int hash(IEqualityComparer comp, Els.MobilityCalcResult value, Unit unitVar) {
      int combinedHash = 0;
      combinedHash = ((-1640531527 + ((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, value.eFieldStrength)))) + ((combinedHash << 6)) + ((combinedHash >> 2)));
      combinedHash = ((-1640531527 + ((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, value.effectiveCharge)))) + ((combinedHash << 6)) + ((combinedHash >> 2)));
      combinedHash = ((-1640531527 + ((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, value.netCharge)))) + ((combinedHash << 6)) + ((combinedHash >> 2)));
      combinedHash = ((-1640531527 + ((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, value.henrys)))) + ((combinedHash << 6)) + ((combinedHash >> 2)));
      combinedHash = ((-1640531527 + ((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, value.kappa)))) + ((combinedHash << 6)) + ((combinedHash >> 2)));
      combinedHash = ((-1640531527 + ((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, value.zetaPotential)))) + ((combinedHash << 6)) + ((combinedHash >> 2)));
      combinedHash = ((-1640531527 + ((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, value.mobility)))) + ((combinedHash << 6)) + ((combinedHash >> 2)));
      return combinedHash;
    }

    internal static double cPInCg {
      get {
        return cPInCgValue;
      }
    }

    internal static double vInCg {
      get {
        return vInCgValue;
      }
    }

    /// <summary>
    /// Applied to both charge factors in calcMobilityResult, so a change here scales net and
    /// effective charge together.
    /// </summary>
    internal static double chargeUnitsFactor {
      get {
        return chargeUnitsFactorValue;
      }
    }

    /// <summary>
    /// Always returns Ok. Net and effective charge are the two Henry factor products multiplied by
    /// mobility and chargeUnitsFactor, and the zeta potential comes from calcZetaPotential using
    /// the same henrys.
    /// </summary>
    internal static FSharpResult<Els.MobilityCalcResult, FitError> calcMobilityResult(Els.SampleParams sample, double mobility, double eFieldStrength, Unit unitArg) {
      HenryFactors<double, double, double, double> factors = henrysFunc(sample);
      double ncFactor = ((factors.ncFactor * mobility * chargeUnitsFactor));
      double ecFactor = ((factors.ecFactor * mobility * chargeUnitsFactor));
      double zetaPotential = calcZetaPotential(sample, factors.henrys, mobility);
      return FSharpResult<Els.MobilityCalcResult, FitError>.NewOk(new Els.MobilityCalcResult(mobility, zetaPotential, factors.kappa, factors.henrys, ncFactor, ecFactor, eFieldStrength));
    }

    /// <summary>
    /// Mobility and field strength are each chosen by the field kind. Any eField that is not
    /// ConstantVoltage is cast to ConstantCurrent, so a different case throws InvalidCastException.
    /// </summary>
    public static FSharpResult<Els.MobilityCalcResult, FitError> calculateMobilityFromShift(Els.EFieldParams eField, Els.SampleParams sample, Els.InstParams inst, double avgShift) {
      double emob;
      if (eField is EFieldParams.ConstantVoltage v) {
        emob = MobilityCalc.constantVoltageMobility(avgShift, sample.refractiveIndex, inst, v.Item);
      }
      else {
        EFieldParams.ConstantCurrent current = (EFieldParams.ConstantCurrent)eField;
        emob = MobilityCalc.constantCurrentMobility(avgShift, sample.refractiveIndex, inst, current.Item);
      }
      double efield;
      if (eField is EFieldParams.ConstantVoltage voltage) {
        efield = Els.constantVoltageEField(voltage.Item);
      }
      else {
        EFieldParams.ConstantCurrent current = (EFieldParams.ConstantCurrent)eField;
        efield = Els.constantCurrentEField(current.Item);
      }
      FSharpResult<Unit, FitError> mobilityCheck;
      // Only an exact positive infinity is rejected. NaN compares unequal to it and negative
      // infinity differs, so both continue into calcMobilityResult.
      if (emob == MeasurementUnits.addUnits(Double.PositiveInfinity)) {
        mobilityCheck = FSharpResult<Unit, FitError>.NewError(FitError.Infinity);
      }
      else {
        mobilityCheck = FSharpResult<Unit, FitError>.NewOk(null);
      }
      if (mobilityCheck.IsError) {
        return FSharpResult<Els.MobilityCalcResult, FitError>.NewError(mobilityCheck.ErrorValue);
      }
      return Els.calcMobilityResult(sample, emob, efield, mobilityCheck.ResultValue);
    }

    /// <summary>
    /// Yields srcArray[first], srcArray[first+step], … up to and including last. It is lazy, yields
    /// nothing when first &gt; last, and needs a positive step to finish.
    /// </summary>
    internal static IEnumerable<T> sliceInc4<T>(T[] srcArray, int first, int step, int last) {
      for (int x = first; x <= last; x += step) {
        yield return srcArray[x];
      }
    }

    /// <summary>
    /// With a decimationFactor of 2 or more, the array is cut into fifths. The outer fifths are
    /// sampled every v³ points, the next fifths every v² points, and the middle fifth is kept
    /// whole. Example: length 100, v = 2 gives firstInc 20 and indices 0,8,16 | 21,25,…,37 | 41..60
    /// | 61,…,77 | 81,89,97, which is 36 points. With no factor, or a factor below 2, the original
    /// array is returned unchanged.
    /// </summary>
    internal static T[] measureDataCompletenessSrv<T>(Els.FitSettings fitSettings, T[] srcArray) {
      FSharpOption<int> completeness = fitSettings.decimationFactor;
      if (completeness != null) {
        if (completeness.Value >= 2) {
          int v = completeness.Value;
          int v2 = ((int)Math.Pow((double)(v), 2.0));
          int v3 = ((int)Math.Pow((double)(v), 3.0));
          int firstInc = srcArray.Length / 5;
          IEnumerable<T> firstSeq = Els.sliceInc4<T>(srcArray, 0, v3, firstInc);
          IEnumerable<T> secondSeq = Els.sliceInc4<T>(srcArray, firstInc + 1, v2, firstInc * 2);
          IEnumerable<T> middleSeq = Els.sliceInc4<T>(srcArray, (firstInc * 2) + 1, 1, firstInc * 3);
          IEnumerable<T> fourthSeq = Els.sliceInc4<T>(srcArray, (firstInc * 3) + 1, v2, firstInc * 4);
          IEnumerable<T> fifthSeq = Els.sliceInc4<T>(srcArray, (firstInc * 4) + 1, v3, srcArray.Length - 1);
          FSharpList<IEnumerable<T>> parts = FSharpList<IEnumerable<T>>.Cons(firstSeq, FSharpList<IEnumerable<T>>.Cons(secondSeq, FSharpList<IEnumerable<T>>.Cons(middleSeq, FSharpList<IEnumerable<T>>.Cons(fourthSeq, FSharpList<IEnumerable<T>>.Cons(fifthSeq, FSharpList<IEnumerable<T>>.Empty)))));
          return Microsoft.FSharp.Collections.ArrayModule.OfSeq<T>(Microsoft.FSharp.Collections.SeqModule.Concat<IEnumerable<T>, T>(parts));
        }
      }
      return srcArray;
    }

    internal static FSharpResult<Els.MobilityResult, FitError> finishCalculation(Els.SampleParams sample, Els.InstParams inst, Els.EFieldParams eField, Els.PeakFitResult resPos, Els.PeakFitResult resNeg) {
      // Half the distance between the two fitted centres: positive centre 980 and negative centre
      // 1020 give a shift of 20.
      double shift = ((resNeg.Center - resPos.Center)) / 2.0;
      FSharpResult<Els.MobilityCalcResult, FitError> result = calculateMobilityFromShift(eField, sample, inst, shift);
      if (result.IsError) {
        return FSharpResult<Els.MobilityResult, FitError>.NewError(result.ErrorValue);
      }
      Els.MobilityCalcResult v = result.ResultValue;
      return FSharpResult<Els.MobilityResult, FitError>.NewOk(new Els.MobilityResult(resPos, resNeg, shift, v));
    }

    /// <summary>
    /// Runs only after a successful positive fit. It uses the same centre frequency and settings,
    /// and a failure here discards the positive result and returns only the error.
    /// </summary>
    internal static FSharpResult<Els.MobilityResult, FitError> doNegFit(Els.SampleParams sample, Els.InstParams inst, Els.FitSettings fitSettings, Els.EFieldParams eField, double centerFreq, double[] negData, double[] freqsNegForFit, Els.PeakFitResult resPos) {
      logger.Value.Debug($"Fit {Private.fitNum.Value}: negative fit on {negData.Length} points");
      FSharpResult<Els.PeakFitResult, FitError> peakNeg = Els.fit(centerFreq, freqsNegForFit, negData, fitSettings);
      if (peakNeg.IsError) {
        return FSharpResult<Els.MobilityResult, FitError>.NewError(peakNeg.ErrorValue);
      }
      Els.PeakFitResult resNeg = ((peakNeg.ResultValue));
      return finishCalculation(sample, inst, eField, resPos, resNeg);
    }

    public static FSharpResult<Els.MobilityResult, FitError> calculateMobility(double centerFreq, double[] freqsPos, double[] freqsNeg, double[] dataPositive, double[] dataNegative, Els.EFieldParams eField, Els.SampleParams sample, Els.InstParams inst, Els.FitSettings fitSettings) {
      // Interlocked.Increment gives each call a distinct number even under concurrent calls; the
      // log lines use it to tell fits apart.
      Private.fitNum.Value = Interlocked.Increment(ref Private.nextFitNum);
      double[] processData(Func<double[], double[]> f, double[] xs) => f(measureDataCompletenessSrv<double>(fitSettings, xs));
      DateTime start = DateTime.Now;
      // The data arrays have their units stripped and the frequency arrays pass through unchanged.
      // All four are decimated the same way, so a data array and its frequency array of equal
      // length stay aligned point for point.
      double[] dataPos = processData(arr => MeasurementUnits.removeUnitsFromArray(arr), dataPositive);
      double[] dataNeg = processData(arr => MeasurementUnits.removeUnitsFromArray(arr), dataNegative);
      double[] freqsPosForFit = processData(arr => arr, freqsPos);
      double[] freqsNegForFit = processData(arr => arr, freqsNeg);
      logger.Value.Debug($"Fit {Private.fitNum.Value}: positive fit on {dataPos.Length} points");
      // Size and emptiness checks run on the decimated arrays, so a short input can fall below the
      // NotEnoughData limit only after decimation.
      FSharpResult<Els.PeakFitResult, FitError> peakPos = Els.fit(centerFreq, freqsPosForFit, dataPos, fitSettings);
      FSharpResult<Els.MobilityResult, FitError> fullResult;
      if (peakPos.IsError) {
        fullResult = FSharpResult<Els.MobilityResult, FitError>.NewError(peakPos.ErrorValue);
      }
      else {
        fullResult = doNegFit(sample, inst, fitSettings, eField, centerFreq, dataNeg, freqsNegForFit, peakPos.ResultValue);
      }
      // The elapsed time is logged whether the fits succeeded or failed.
      DateTime resultTime = DateTime.Now;
      logger.Value.Debug($"Calculations took {(resultTime - start).TotalMilliseconds}ms");
      return fullResult;
    }

    /// <summary>
    /// Fits one spectrum with the same checks as fit, without decimation, and derives the radius
    /// from the fitted peak width.
    /// </summary>
    public static FSharpResult<Els.RadiusResult, FitError> calculateRadius(double centerFreq, double[] freqs, double[] data, Els.SampleParams sample, Els.InstParams inst, Els.FitSettings fitSettings) {
      FSharpResult<Els.PeakFitResult, FitError> fitResult = Els.fit(centerFreq, freqs, data, fitSettings);
      if (fitResult.IsError) {
        return FSharpResult<Els.RadiusResult, FitError>.NewError(fitResult.ErrorValue);
      }
      Els.PeakFitResult result = fitResult.ResultValue;
      return FSharpResult<Els.RadiusResult, FitError>.NewOk(new Els.RadiusResult(result, MobilityCalc.calculateRadius(result.Width, sample, inst)));
    }
  }
}
