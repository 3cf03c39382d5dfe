/*
 * Builds a lookup from each instrument state to a numeric index, based on the order in which
 * acquisitions appear across a list of measurements.
 */
namespace TORRETO.Dynamo.Management.Storage.Protobuffers;

using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.DynamoCore.Common.Measurements;

/// <summary>Provides backwards compatible instrument configuration types and
/// conversion routines.</summary>
public static class LegacyInstrument
{
    /// <summary>Conversion routines that map from tables to the proto-buffers.</summary>
    public static class D2P
    {
        /// <summary>
        /// Flattens every measurement's acquisitions in list order, numbering them from zero. When
        /// several acquisitions share a state, the later entry overwrites the earlier one. For
        /// example, states [s1, s2, s1] give s1→2 and s2→1. An empty list gives an empty map.
        /// </summary>
        public static FSharpMap<InstrumentState, int> makeLegacyInstStateMap(FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement> measurements) =>
            MapModule.OfList(
                ListModule.MapIndexed(
                    FuncConvert.FromFunc<int, InstrumentState, System.Tuple<InstrumentState, int>>((
                        id,
                        instState
                    ) => new System.Tuple<InstrumentState, int>(instState, id)),
                    ListModule.Collect(
                        FuncConvert.FromFunc<TORRETO.DynamoCore.Common.Measurements.Measurement, FSharpList<InstrumentState>>(meas => ListModule.Map(FuncConvert.FromFunc<DlsAcquisition, InstrumentState>(acq => acq.instState), meas.acqs)),
                        measurements
                    )
                )
            );
    }
}
