using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection
{
    /// <summary>
    /// Written new: the record fields of MeasurementTypes under the names the
    /// obfuscated readers use (bje ... bkh, in field order).
    /// </summary>
    public static partial class MeasurementTypes
    {
        public sealed partial class MeasurementParameters
        {
            /// <summary>
            /// Each alias returns its record field as it stands and adds no state.
            /// </summary>
            internal string bje => id;
            internal TORRETO.DynamoCore.Common.UserParameters.CuvetteUserParameters bjf => userParameters;
            internal double bjg => wavelength;
            internal TORRETO.DynamoCore.Instrument.InstrumentConstants.DlsConstants bjh => dlsConstants;
            internal FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.ElsConstants> bji => elsConstants;
            internal FSharpOption<TORRETO.DynamoCore.Instrument.Info.Types.InstrumentCapabilities> bjo => instrumentCapabilities;
        }

        internal sealed partial class DlsCollectionParameters
        {
            internal string bjp => name;
            internal int bjq => numAcqs;
            internal double bjr => acqTime;
            internal FSharpFunc<int, Unit> bjs => onAcqDone;
            internal bool bjt => isDlsEls;
            internal FSharpOption<ags<bool>> bju => plateCollectionInfo;
        }

        public sealed partial class ElsCollectionData
        {
            internal FSharpList<TORRETO.DynamoCore.Instrument.Data.Readings.ElsReading> bjx => readings;
            internal TORRETO.DynamoCore.Common.Measurements.ElsFrequencies bjy => frequencies;
        }

        public sealed partial class ElsCollectionResults
        {
            internal FSharpOption<ElsCollectionEFieldMode> bjz => eFieldMode;
            internal double bka => conductivity;
            internal FSharpOption<ElsCollectionData> bkb => radiusData;
            internal FSharpOption<ElsCollectionData> bkc => mobilityData;
            internal bool bkd => elsDetectorIsSaturated;
        }

        public sealed partial class MeasurementData
        {
            internal System.DateTime bke => measurementStart;
            internal FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> bkf => dlsAcqs;
            internal FSharpOption<ElsCollectionResults> bkg => elsData;
            internal FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData> bkh => pressurizationData;
        }
    }
}

namespace TORRETO.DynamoCore.Collection
{
    /// <summary>Written new: the ElsCollectionResults comparison helpers its CompareTo calls.</summary>
    public static partial class MeasurementTypes
    {
        /// <summary>
        /// Uses the F# generic comparer; null stands for the unit argument.
        /// </summary>
        internal static int CompareElsCollectionResultsRest(ElsCollectionResults a, ElsCollectionResults b, Microsoft.FSharp.Core.Unit _) =>
            CompareElsCollectionResultsRestWithComparer(Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, a, b, null);

        /// <summary>Fields after eFieldMode, in declaration order.</summary>
        internal static int CompareElsCollectionResultsRestWithComparer(System.Collections.IComparer comp, ElsCollectionResults a, ElsCollectionResults b, Microsoft.FSharp.Core.Unit _)
        {
            // eFieldMode is not compared here, only the fields after it, in declaration order.
            int c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.conductivity, b.conductivity);
            if (c != 0) return c;
            // Under the generic comparer None sorts before any Some, so a result without radius
            // data comes first.
            c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.radiusData, b.radiusData);
            if (c != 0) return c;
            c = Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a.mobilityData, b.mobilityData);
            if (c != 0) return c;
            // bool.CompareTo ignores comp and orders false before true, so an unsaturated result
            // sorts first on a tie.
            return a.elsDetectorIsSaturated.CompareTo(b.elsDetectorIsSaturated);
        }
    }
}
