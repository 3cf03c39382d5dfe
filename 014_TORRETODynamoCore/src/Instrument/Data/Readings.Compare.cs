// Written new for the build: the comparison and equality helpers that the reading records call
// (for all their fields, or for the fields after the ones they compare themselves); not among the
// sources. Fields in declaration order, as F# records compare them.
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Data
{
  public static partial class Readings
  {
    /// <summary>
    /// Both arrays must come from the same Fields or RestFields function so that their lengths
    /// match. A shorter b throws IndexOutOfRangeException. The first nonzero field comparison wins,
    /// and empty arrays compare as 0.
    /// </summary>
    private static int CompareFields(IComparer comp, object[] a, object[] b)
    {
      for (int i = 0; i < a.Length; i++)
      {
        int r = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a[i], b[i]);
        if (r != 0)
          return r;
      }
      return 0;
    }

    /// <summary>With comp null: F# equivalence-relation equality (NaN equals NaN).</summary>
    private static bool EqualFields(IEqualityComparer comp, object[] a, object[] b)
    {
      // This stops at the first unequal field. Empty arrays are equal.
      for (int i = 0; i < a.Length; i++)
        if (!(comp == null ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(a[i], b[i]) : LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a[i], b[i])))
          return false;
      return true;
    }

    /// <summary>
    /// The order of this array sets the comparison priority. SlsReading compares slsIntensity
    /// before forwardMonitor, which is the reverse of the order in the aia mapping record.
    /// </summary>
    private static object[] Fields(SlsReading r) => new object[] { r._slsIntensity, r._forwardMonitor, r._laserMonitor };
    /// <summary>
    /// This covers only the DlsReading fields after sls. The caller compares the earlier ones
    /// itself.
    /// </summary>
    private static object[] RestFields(DlsReading r) => new object[] { r._fanSpeed, r._laserDriveCurrent, r._palsAmplitude, r._eFieldCurrent, r._eFieldVoltage };
    private static object[] Fields(MalsReading r) => new object[] { r._time, r._temperature, r._lsDetectors, r._laserMonitor, r._forwardMonitor, r._auxInputs, r._autoInjectCounter };
    private static object[] Fields(HplcReading r) => new object[] { r._time, r._pumpPower, r._pumpInitialized, r._flowRatios, r._flowRate, r._highPressureLimit, r._lowPressureLimit };
    private static object[] Fields(ElsReading r) => new object[] { r._time, r._temperature, r._intensity, r._current, r._voltage, r._currentData, r._voltageData, r._posData, r._negData, r._numIntervalsLeft, r._numEFieldOscillations, r._palsAmplitude, r._intervalNum };
    private static object[] Fields(PressurizationReading r) => new object[] { r._time, r._pressure, r._highResolutionPressure, r._chassisTemperature, r._electronicsTemperature, r._valveTemperatures, r._valveTempControlPower };
    private static object[] Fields(HplcConnectReading r) => new object[] { r._time, r._pressure, r._ripple, r._floatRate, r._uv };

    /// <summary>
    /// Drops the first `first` fields, which the caller has already compared or equated. For
    /// example, From(Fields(malsReading), 1) skips _time and starts at _temperature.
    /// </summary>
    private static object[] From(object[] fields, int first) => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(fields, first));

    internal static int SlsReadingCompare(SlsReading @this, SlsReading obj, Unit unitVar) => SlsReadingCompareWith(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
    internal static int SlsReadingCompareWith(IComparer comp, SlsReading @this, SlsReading obj, Unit unitVar) => CompareFields(comp, Fields(@this), Fields(obj));

    // DlsReading: the fields after sls.
    internal static int DlsReadingCompareRest(DlsReading @this, DlsReading obj, Unit unitVar) => DlsReadingCompareRestWith(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
    internal static int DlsReadingCompareRestWith(IComparer comp, DlsReading @this, DlsReading obj, Unit unitVar) => CompareFields(comp, RestFields(@this), RestFields(obj));

    internal static int MalsReadingCompare(MalsReading @this, MalsReading obj, Unit unitVar) => MalsReadingCompareWith(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
    internal static int MalsReadingCompareWith(IComparer comp, MalsReading @this, MalsReading obj, Unit unitVar) => CompareFields(comp, Fields(@this), Fields(obj));
    /// <summary>
    /// Only the MALS fields after _time are checked, always with equivalence-relation equality.
    /// </summary>
    internal static bool MalsReadingEqualsRest(MalsReading @this, MalsReading obj, Unit unitVar) => EqualFields(null, From(Fields(@this), 1), From(Fields(obj), 1));

    internal static int HplcReadingCompare(HplcReading @this, HplcReading obj, Unit unitVar) => HplcReadingCompareWith(LanguagePrimitives.GenericComparer, @this, obj, unitVar);
    internal static int HplcReadingCompareWith(IComparer comp, HplcReading @this, HplcReading obj, Unit unitVar) => CompareFields(comp, Fields(@this), Fields(obj));
    /// <summary>
    /// Skips _time and _pumpPower, and equates from _pumpInitialized on.
    /// </summary>
    internal static bool HplcReadingEqualsRest(HplcReading @this, HplcReading obj, Unit unitVar) => EqualFields(null, From(Fields(@this), 2), From(Fields(obj), 2));

    // ElsReading: result is the (non-negative) comparison of time.
    internal static int ElsReadingCompareRest(ElsReading @this, ElsReading obj, int result, Unit unitVar) =>
      result > 0 ? result : CompareFields(LanguagePrimitives.GenericComparer, From(Fields(@this), 1), From(Fields(obj), 1));
    /// <summary>
    /// Only null is tested on obj. The fields compared come from other, so callers pass the same
    /// reading as both.
    /// </summary>
    internal static int ElsReadingCompareWith(IComparer comp, ElsReading @this, object obj, ElsReading other, Unit unitVar) =>
      obj == null ? 1 : CompareFields(comp, Fields(@this), Fields(other));
    /// <summary>
    /// Skips _time, _temperature, _intensity and _current, and equates from _voltage on using comp.
    /// </summary>
    internal static bool ElsReadingEqualsRestWith(ElsReading @this, ElsReading obj, IEqualityComparer comp, Unit unitVar) => EqualFields(comp, From(Fields(@this), 4), From(Fields(obj), 4));
    /// <summary>
    /// Skips only _time.
    /// </summary>
    internal static bool ElsReadingEqualsRest(ElsReading @this, ElsReading obj, Unit unitVar) => EqualFields(null, From(Fields(@this), 1), From(Fields(obj), 1));

    // PressurizationReading: result is the (non-negative) comparison of pressure.
    internal static int PressurizationReadingCompareRest(PressurizationReading @this, PressurizationReading obj, int result, Unit unitVar) =>
      PressurizationReadingCompareRestWith(LanguagePrimitives.GenericComparer, @this, obj, result, unitVar);
    /// <summary>
    /// A positive result is returned as it is. Otherwise the comparison goes on from
    /// _highResolutionPressure, skipping _time and _pressure.
    /// </summary>
    internal static int PressurizationReadingCompareRestWith(IComparer comp, PressurizationReading @this, PressurizationReading obj, int result, Unit unitVar) =>
      result > 0 ? result : CompareFields(comp, From(Fields(@this), 2), From(Fields(obj), 2));
    internal static bool PressurizationReadingEqualsRest(PressurizationReading @this, PressurizationReading obj, Unit unitVar) => EqualFields(null, From(Fields(@this), 2), From(Fields(obj), 2));

    /// <summary>
    /// obj is passed twice: once as the null-tested object and once as the typed reading.
    /// </summary>
    internal static int HplcConnectReadingCompare(HplcConnectReading @this, HplcConnectReading obj, Unit unitVar) => HplcConnectReadingCompareWith(LanguagePrimitives.GenericComparer, @this, obj, obj, unitVar);
    internal static int HplcConnectReadingCompareWith(IComparer comp, HplcConnectReading @this, object obj, HplcConnectReading other, Unit unitVar) =>
      obj == null ? 1 : CompareFields(comp, Fields(@this), Fields(other));
    /// <summary>
    /// All five fields are equated, with NaN equal to NaN.
    /// </summary>
    internal static bool HplcConnectReadingEquals(HplcConnectReading @this, HplcConnectReading obj, Unit unitVar) => EqualFields(null, Fields(@this), Fields(obj));
  }
}
