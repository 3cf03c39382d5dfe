// Written for the build: the PlateQuickMeasurementParameters names its readers use (bha = field 1,
// bhd = field 4) and the equality helpers of its Equals (bgx, bgy) that nothing defined.
using System.Collections;
using Microsoft.FSharp.Core;
using UserPlateQuickMeasurementParameters = TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class PlateQuickMeasurementTypes
    {
        public sealed partial class PlateQuickMeasurementParameters
        {
            internal UserPlateQuickMeasurementParameters bha => _userParameters;
            internal TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions bhd => _actions;
        }

        /// <summary>The fields after id and userParameters, with the given comparer.</summary>
        internal static bool bgx(PlateQuickMeasurementParameters a, PlateQuickMeasurementParameters b, IEqualityComparer comp, Unit _) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a._wavelength, b._wavelength)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a._dlsConstants, b._dlsConstants)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a._actions, b._actions)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a._data, b._data)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a._dataPub, b._dataPub)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a._state, b._state)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a._calculation, b._calculation)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a._instrumentCapabilities, b._instrumentCapabilities);

        /// <summary>The same with F# default equality.</summary>
        internal static bool bgy(PlateQuickMeasurementParameters a, PlateQuickMeasurementParameters b, Unit _) =>
            bgx(a, b, LanguagePrimitives.GenericEqualityERComparer, null);
    }
}
