// Written for the build: the PlateMeasurementTypes names its readers use and nothing defined:
// Measurement bik/bil (fields 0/1), PlateMeasurementCalibrationData bit..biw (fields 0..3),
// the PlateMeasurementParameters equality helpers bhn/bho and the PlateDlsError case-field
// comparisons CompareCaseFields(With).
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using PlateTypes = TORRETO.DynamoCore.Instrument.PlateTypes;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class PlateMeasurementTypes
    {
        public sealed partial class Measurement
        {
            /// <summary>
            /// Aliases for Measurement fields 0 and 1, returned unchanged.
            /// </summary>
            internal System.DateTime bik => _timestamp;
            internal FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> bil => _acqs;
        }

        public sealed partial class PlateMeasurementCalibrationData
        {
            internal CalibrationTypes.CalibrationMode bit => modeValue;
            internal double biu => wavelengthValue;
            internal CalibrationTypes.CalibrationCollectionData biv => dataValue;
            internal PlateTypes.Position biw => wellValue;
        }

        /// <summary>
        /// Goes through the supplied comparer, so ER or PER semantics follow the caller.
        /// </summary>
        private static bool Eq<T>(IEqualityComparer comp, T a, T b) =>
            LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, a, b);

        /// <summary>PlateMeasurementParameters: the fields after id and userParameters.</summary>
        internal static bool bhn(PlateMeasurementParameters a, PlateMeasurementParameters b, IEqualityComparer comp, Unit _) =>
            Eq(comp, a._wavelength, b._wavelength) && Eq(comp, a._dlsConstants, b._dlsConstants)
            && Eq(comp, a._actions, b._actions) && Eq(comp, a._data, b._data) && Eq(comp, a._dataPub, b._dataPub)
            && Eq(comp, a._state, b._state) && Eq(comp, a._calculation, b._calculation)
            && Eq(comp, a._instrumentCapabilities, b._instrumentCapabilities);

        /// <summary>
        /// The ER comparer treats NaN as equal to NaN, so two parameter sets with NaN wavelengths
        /// are equal here. The PER comparer would give unequal for them.
        /// </summary>
        internal static bool bho(PlateMeasurementParameters a, PlateMeasurementParameters b, Unit _) =>
            bhn(a, b, LanguagePrimitives.GenericEqualityERComparer, null);

        /// <summary>
        /// Uses the F# generic comparer; null stands for the unit argument.
        /// </summary>
        internal static int CompareCaseFields(PlateDlsError a, PlateDlsError b, Unit _) =>
            CompareCaseFieldsWith(LanguagePrimitives.GenericComparer, a, b, null);

        /// <summary>Two PlateDlsErrors of the same case: their fields in order (field-less cases are equal).</summary>
        internal static int CompareCaseFieldsWith(IComparer comp, PlateDlsError a, PlateDlsError b, Unit _)
        {
            // a and b must be the same case, or the cast of b throws InvalidCastException.
            switch (a)
            {
                case PlateDlsError.MoveToWellFailed x:
                {
                    var y = (PlateDlsError.MoveToWellFailed)b;
                    // item1 decides, and item2 only breaks a tie.
                    int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x.item1, y.item1);
                    return c != 0 ? c : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x.item2, y.item2);
                }
                case PlateDlsError.LowN2Temperature x:
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x._target, ((PlateDlsError.LowN2Temperature)b)._target);
                case PlateDlsError.WorkflowError x:
                    // The ordinal comparison ignores comp and culture, and a null string sorts
                    // before any other. The result can be any int, so only its sign counts.
                    return string.CompareOrdinal(x.item, ((PlateDlsError.WorkflowError)b).item);
                default:
                    return 0;
            }
        }
    }
}

namespace TORRETO.DynamoCore.Collection
{
    public static partial class PlateMeasurementTypes
    {
        /// <summary>Written new: the record fields under the other names its readers use
        /// (bht ... bhx = fields 0 ... 4; settings and userParams = userParameters).</summary>
        public sealed partial class PlateMeasurementParameters
        {
            internal string bht => _id;
            internal TORRETO.DynamoCore.Common.UserParameters.PlateUserParameters bhu => _userParameters;
            internal double bhv => _wavelength;
            internal TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants bhw => _dlsConstants;
            internal TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions bhx => _actions;
            /// <summary>
            /// settings and userParams return the same field as bhu, so all three always agree.
            /// </summary>
            internal TORRETO.DynamoCore.Common.UserParameters.PlateUserParameters settings => _userParameters;
            internal TORRETO.DynamoCore.Common.UserParameters.PlateUserParameters userParams => _userParameters;
        }
    }
}
