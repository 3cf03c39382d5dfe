/*
 * Shared static state for HplcDef: a logger, a config instance and a counter, all set when the
 * type initializes.
 */
namespace TORRETO.DynamoCore.Instrument.Info
{
	using static TORRETO.DynamoCore.Instrument.Info.Types;
	using NLog;

	/// <summary>
	/// Hplc constants.
	/// </summary>
	internal static partial class HplcDef
	{
		/// <summary>
		/// Named by the class's full type name.
		/// </summary>
		internal static readonly Logger logger =
			LogManager.GetLogger(typeof(HplcDef).ToString())
		;
		
		/// <summary>
		/// Created once and shared by every user of HplcDef.
		/// </summary>
		internal static readonly IInstrumentConfig Config =
			new HplcInstrumentConfig()
		;
		
		/// <summary>
		/// Starts at zero by default.
		/// </summary>
		internal static int CloseCounter;
	}
}
