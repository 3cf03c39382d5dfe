/*
 * Holds shared static state, hidden from debugger views: a named logger, one config instance
 * created when the type initializes, and an integer index.
 */
using System.Diagnostics;
using NLog;
using static TORRETO.DynamoCore.Instrument.Info.Types;
namespace g.m.DynamoCore.Instrument.Info
{
	internal static class HplcDawnDef
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly Logger _logger = LogManager.GetLogger("TORRETO.DynamoCore.Instrument.Info.HplcDawnDef");

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly IInstrumentConfig _instrCfg = new TORRETO.DynamoCore.Instrument.Info.HplcDawnDef.HplcDawnConfig();

		/// <summary>
		/// Not readonly and never assigned here, so it is 0 until other code sets it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static int _maxInstrumentLineIndex;
	}
}
