// Written for the build: the record comparison/equality helpers LeakCheckTypes.cs calls and nothing
// defined. Fields are compared in declaration order, as F# records do.
using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection
{
  public static partial class LeakCheckTypes
  {
    /// <summary>
    /// Compares through the supplied comparer, so a caller's comparer reaches every field.
    /// </summary>
    private static int Cmp<T>(IComparer comp, T a, T b) =>
      LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a, b);

    /// <summary>
    /// Returns the first nonzero result, or 0 when all results are zero or none are given. Every
    /// argument is computed before the call, so all fields are compared even after an earlier one
    /// differs.
    /// </summary>
    private static int Chain(params int[] cs)
    {
      foreach (var c in cs) if (c != 0) return c;
      return 0;
    }

    /// <summary>
    /// Uses the F# generic comparer; null stands for the unit argument.
    /// </summary>
    internal static int CompareInstrumentParametersTail(LeakCheckIntrumentParameters a, LeakCheckIntrumentParameters b, Unit _) =>
      CompareInstrumentParametersTailWith(LanguagePrimitives.GenericComparer, a, b, null);

    /// <summary>
    /// _equilibrationDuration is not compared here, although EquamidaTecParameters includes it.
    /// </summary>
    internal static int CompareInstrumentParametersTailWith(IComparer comp, LeakCheckIntrumentParameters a, LeakCheckIntrumentParameters b, Unit _) =>
      Chain(Cmp(comp, a._leakCheckDuration, b._leakCheckDuration),
        Cmp(comp, a._pressurizationDuration, b._pressurizationDuration),
        Cmp(comp, a._pressureDropThreshold, b._pressureDropThreshold));

    /// <summary>
    /// Each field uses its own Equals rather than a comparer. a must not be null.
    /// </summary>
    internal static bool EquamidaTecParameters(LeakCheckIntrumentParameters a, LeakCheckIntrumentParameters b, Unit _) =>
      a._equilibrationDuration.Equals(b._equilibrationDuration) && a._leakCheckDuration.Equals(b._leakCheckDuration)
      && a._pressurizationDuration.Equals(b._pressurizationDuration) && a._pressureDropThreshold.Equals(b._pressureDropThreshold);

    internal static int CompareResultDataTail(LeakCheckResultData a, LeakCheckResultData b, Unit _) =>
      CompareResultDataTailWith(LanguagePrimitives.GenericComparer, a, b, null);

    /// <summary>
    /// _startPressure is not compared, and _timestamp goes through its own CompareTo rather than
    /// comp.
    /// </summary>
    internal static int CompareResultDataTailWith(IComparer comp, LeakCheckResultData a, LeakCheckResultData b, Unit _) =>
      Chain(Cmp(comp, a._endPressure, b._endPressure), Cmp(comp, a._percentChange, b._percentChange),
        a._timestamp.CompareTo(b._timestamp));

    /// <summary>
    /// A null b gives false. a must not be null.
    /// </summary>
    internal static bool EqualsResultData(LeakCheckResultData a, LeakCheckResultData b, Unit _) =>
      b != null && a._startPressure.Equals(b._startPressure) && a._endPressure.Equals(b._endPressure)
      && a._percentChange.Equals(b._percentChange) && a._timestamp.Equals(b._timestamp);

    internal static int CompareLeakCheckData(LeakCheckData a, LeakCheckData b, Unit _) =>
      CompareLeakCheckDataWith(LanguagePrimitives.GenericComparer, a, b, null);

    internal static int CompareLeakCheckDataWith(IComparer comp, LeakCheckData a, LeakCheckData b, Unit _) =>
      Chain(Cmp(comp, a._progress, b._progress), Cmp(comp, a._startingPressure, b._startingPressure),
        Cmp(comp, a._currentPressure, b._currentPressure));
  }
}
