using System.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Daemon
{
    /// <summary>
    /// Field-wise comparison and equality helpers the record types of DaemonTypes call, written
    /// from their callers: fields in declaration order, the first difference decides.
    /// </summary>
    public static partial class DaemonTypes
    {
        /// <summary>
        /// This yields -1, 0 or 1 without subtracting, so int.MinValue against a positive value
        /// can't overflow into the wrong sign.
        /// </summary>
        private static int cmpInt(int x, int y) => (x > y ? 1 : 0) - (x < y ? 1 : 0);

        /// <summary>
        /// Ordinary doubles are settled by &lt;, &gt; and ==. Only when either side is NaN do all
        /// three tests fail, so the comparer passed in decides where NaN sorts.
        /// </summary>
        private static int cmpDouble(IComparer comp, double x, double y) =>
            x < y ? -1 : x > y ? 1 : x == y ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x, y);

        /// <summary>
        /// Equal as F# = does it: NaN equals NaN.
        /// </summary>
        private static bool eqDouble(double x, double y) => x == y || (x != x && y != y);

        internal static int eed(AutoAttenuationConfig @this, AutoAttenuationConfig obj, Unit unitVar) => eee(@this, obj, unitVar);

        internal static int eee(AutoAttenuationConfig @this, AutoAttenuationConfig obj, Unit unitVar)
        {
            // The order is lower target, lower threshold, upper target, upper threshold, and the
            // first difference decides. Reordering these changes how configs sort.
            int c = cmpInt(@this._lowerTarget, obj._lowerTarget);
            if (c != 0) return c;
            c = cmpInt(@this._lowerThreshold, obj._lowerThreshold);
            if (c != 0) return c;
            c = cmpInt(@this._upperTarget, obj._upperTarget);
            if (c != 0) return c;
            return cmpInt(@this._upperThreshold, obj._upperThreshold);
        }

        internal static int CompareTempCtrlInfo(TempCtrlInfo @this, TempCtrlInfo obj, IComparer unused) =>
            CompareTempCtrlInfoWithComparer(LanguagePrimitives.GenericComparer, @this, obj, obj, unused);

        internal static int CompareTempCtrlInfoWithComparer(IComparer comp, TempCtrlInfo @this, object obj, TempCtrlInfo other, IComparer unused)
        {
            // Any instance sorts after null.
            if (other == null) return 1;
            // All five fields are compared here, starting at efm, whereas EqualsTempCtrlInfo
            // starts at efn.
            int c = cmpDouble(comp, @this.efm, other.efm);
            if (c != 0) return c;
            c = cmpDouble(comp, @this.efn, other.efn);
            if (c != 0) return c;
            c = cmpDouble(comp, @this.efo, other.efo);
            if (c != 0) return c;
            c = cmpDouble(comp, @this.efp, other.efp);
            if (c != 0) return c;
            return cmpDouble(comp, @this.efq, other.efq);
        }

        /// <summary>
        /// The fields after the set point, which the caller has already compared.
        /// </summary>
        internal static bool EqualsTempCtrlInfo(TempCtrlInfo @this, TempCtrlInfo obj, IEqualityComparer unused) =>
            eqDouble(@this.efn, obj.efn) && eqDouble(@this.efo, obj.efo) && eqDouble(@this.efp, obj.efp) && eqDouble(@this.efq, obj.efq);

        /// <summary>
        /// The fields after the flow rate, which the caller has already compared.
        /// </summary>
        internal static int ComparePumpConfigRest(PumpConfig @this, PumpConfig obj, Unit unitVar) =>
            ComparePumpConfigRestWithComparer(LanguagePrimitives.GenericComparer, @this, obj, unitVar);

        internal static int ComparePumpConfigRestWithComparer(IComparer comp, PumpConfig @this, PumpConfig obj, Unit unitVar)
        {
            // Flow ratios are compared generically and decide before either pressure limit.
            int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._flowRatios, obj._flowRatios);
            if (c != 0) return c;
            c = cmpDouble(comp, @this._highPressureLimit, obj._highPressureLimit);
            if (c != 0) return c;
            return cmpDouble(comp, @this._lowPressureLimit, obj._lowPressureLimit);
        }

        /// <summary>
        /// Every field is checked here, including enabled and flow rate. NaN limits count as equal
        /// through eqDouble.
        /// </summary>
        internal static bool EqualsPumpConfig(PumpConfig @this, PumpConfig obj, Unit unitVar) =>
            @this._enabled == obj._enabled
            && eqDouble(@this._flowRate, obj._flowRate)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this._flowRatios, obj._flowRatios)
            && eqDouble(@this._highPressureLimit, obj._highPressureLimit)
            && eqDouble(@this._lowPressureLimit, obj._lowPressureLimit);
    }
}
