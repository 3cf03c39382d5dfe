/*
 * Keeps one shared instrument configuration for each of the UltraDawn, Dawn and Heleos types, all
 * built by the same dawnDef call, along with a named NLog logger.
 */
using static TORRETO.DynamoCore.Instrument.Info.Types;

namespace g.m.DynamoCore.Instrument.Info;

internal static class DawnDef
{
    internal static readonly NLog.Logger           logger           = NLog.LogManager.GetLogger("TORRETO.DynamoCore.Instrument.Info.DawnDef");
    /// <summary>
    /// Built once, when this class is first initialised.
    /// </summary>
    internal static readonly IInstrumentConfig     ultraDawnConfig  = TORRETO.DynamoCore.Instrument.Info.DawnDef.dawnDef(MalsType.UltraDawn);
    internal static readonly IInstrumentConfig     dawnConfig       = TORRETO.DynamoCore.Instrument.Info.DawnDef.dawnDef(MalsType.Dawn);
    internal static readonly IInstrumentConfig     heleosConfig     = TORRETO.DynamoCore.Instrument.Info.DawnDef.dawnDef(MalsType.Heleos);
    /// <summary>
    /// Starts at zero.
    /// </summary>
    internal static          int                   initState;
}
