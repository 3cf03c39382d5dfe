using InstrumentType = TORRETO.FablePoc.WebGateway.Shared.InstrumentType;

namespace TORRETO.Dynamo.ClientManagement
{
    public static class InstrumentHandlers
    {
        public static InstrumentType translateInstTypeToFrontEnd (global::TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType instType)
        {
            return instType switch
            {
                { Tag: 0 } => InstrumentType.Nanostar,
                { Tag: 1 } => InstrumentType.NextGenDls,
                { Tag: 2 } => InstrumentType.ZetaStar,
                { Tag: 5 } => InstrumentType.WPR4,
                _ => throw new System.Exception($"Unknown instrument type: {instType}")
            };
        }
    }
}
