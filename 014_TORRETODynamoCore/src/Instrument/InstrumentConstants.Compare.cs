// Written new for the build: the comparison and equality helpers that the InstrumentConstants
// records call for the fields after the ones they compare themselves (not among the sources).
// Fields in declaration order, as F# records compare them.
namespace TORRETO.DynamoCore.Instrument
{
    using System.Collections;
    using Microsoft.FSharp.Core;

    public static partial class InstrumentConstants
    {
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

        private static bool EqualFields(IEqualityComparer comp, object[] a, object[] b)
        {
            for (int i = 0; i < a.Length; i++)
                if (!(comp == null ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(a[i], b[i]) : LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a[i], b[i])))
                    return false;
            return true;
        }

        // ElsConstants: pitch is compared by the record; these take yaw, centerFrequency, lowConductivityThreshold.
        internal static int CompareElsConstantsTail(ElsConstants @this, ElsConstants obj, Unit unitVar) =>
            CompareElsConstantsTailWithComparer(LanguagePrimitives.GenericComparer, @this, obj, unitVar);

        internal static int CompareElsConstantsTailWithComparer(IComparer comp, ElsConstants @this, ElsConstants obj, Unit unitVar) =>
            CompareFields(comp, new object[] { @this._yaw, @this._centerFrequency, @this._lowConductivityThreshold }, new object[] { obj._yaw, obj._centerFrequency, obj._lowConductivityThreshold });

        internal static bool EqualsElsConstants(ElsConstants @this, ElsConstants obj, Unit unitVar) =>
            EqualFields(null, new object[] { @this._pitch, @this._yaw, @this._centerFrequency, @this._lowConductivityThreshold }, new object[] { obj._pitch, obj._yaw, obj._centerFrequency, obj._lowConductivityThreshold });

        // AutoAttenuationDefaults: all four targets and thresholds.
        internal static int CompareAutoAttenuationDefaults(AutoAttenuationDefaults @this, AutoAttenuationDefaults obj, Unit unitVar) =>
            CompareFields(LanguagePrimitives.GenericComparer, new object[] { @this._lowerTarget, @this._lowerThreshold, @this._upperTarget, @this._upperThreshold }, new object[] { obj._lowerTarget, obj._lowerThreshold, obj._upperTarget, obj._upperThreshold });

        internal static int CompareAutoAttenuationDefaultsWithComparer(AutoAttenuationDefaults @this, AutoAttenuationDefaults obj, Unit unitVar) =>
            CompareAutoAttenuationDefaults(@this, obj, unitVar);

        // InstrumentInfo: the fields after productionModelNumber (result is its comparison, not negative).
        private static object[] InstrumentInfoTail(InstrumentInfo i) =>
            new object[] { i._laser, i._fanControl, i._attenuationDefaults, i._dlsConstants, i._slsConstants, i._malsConstants, i._elsConstants, i._hasComet, i._backPanelOutputs };

        internal static int CompareInstrumentInfoTail(InstrumentInfo @this, InstrumentInfo obj, int result, Unit unitVar) =>
            CompareInstrumentInfoTailWithComparer(LanguagePrimitives.GenericComparer, @this, obj, result, unitVar);

        internal static int CompareInstrumentInfoTailWithComparer(IComparer comp, InstrumentInfo @this, InstrumentInfo obj, int result, Unit unitVar) =>
            result > 0 ? result : CompareFields(comp, InstrumentInfoTail(@this), InstrumentInfoTail(obj));

        internal static bool EquamidaTecInfoTailWithComparer(InstrumentInfo @this, InstrumentInfo obj, IEqualityComparer comp, Unit unitVar) =>
            EqualFields(comp, InstrumentInfoTail(@this), InstrumentInfoTail(obj));
    }
}
