/*
 * Holds static state for the partial NanostarDef class: a named NLog logger, a configuration
 * object and a counter.
 */
namespace g.m.DynamoCore.Instrument.Info;


using NLog;

using TORRETO.DynamoCore.Instrument.Info.Types;

static partial class NanostarDef
{
    internal static readonly Logger log = LogManager.GetLogger( "TORRETO.DynamoCore.Instrument.Info.NanostarDef" );

    internal static readonly IInstrumentConfig ic = new mk();

    /// <summary>
    /// Starts at zero, the default for a static int field.
    /// </summary>
    internal static int initCounter;

}
