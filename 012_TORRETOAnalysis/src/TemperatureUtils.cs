/*
 * Derives a ramp rate from RampRateParameters, returns None when the caller's isValueValid rejects
 * it, and otherwise hands the intermediate values to gc.
 */
using Microsoft.FSharp.Core;

namespace TORRETO.Analysis;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class TemperatureUtils {
    /// <summary>
    /// Estimates the timing parameters for a temperature ramp rate given the parameters
    /// </summary>
    [CompilationArgumentCounts(new int[2]{ 1, 1 })]
    public static FSharpOption<TemperatureUtils.EstimateResults> calculateEstimates(FSharpFunc<double, bool> isValueValid, TemperatureUtils.RampRateParameters parameters) {
      double optimizationTime = parameters._optimizationTime.Get();
      // Example: 3 acquisitions of 10 plus a Parametrized(false, false, false) time of 6 gives (30
      // + 6) / 60 = 0.6; with 10 wells loopTime is 6, and a deltaTPerScan of 0.5 gives a rampRate
      // of about 0.083.
      double timePerWell = ((double) parameters._numAcqs * parameters._acqTime + optimizationTime) / 60.0;
      double loopTime = timePerWell * (double) parameters._selectedWells;
      double rampRate = parameters._deltaTPerScan / loopTime;
      FSharpOption<double> validRampRate;
      // Zero wells makes loopTime 0, so rampRate becomes infinite or NaN, and isValueValid alone
      // decides whether it passes.
      if (isValueValid.Invoke(rampRate))
        validRampRate = new FSharpOption<double>(rampRate);
      else
        validRampRate = null;
      if (validRampRate != null) {}
      else
        return null;
      return TemperatureUtils.gc(isValueValid, parameters, timePerWell, loopTime, validRampRate.Value);
    }
}
