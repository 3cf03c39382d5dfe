/*
 * Holds a shared default threshold configuration and a startup state counter, both hidden from
 * debugger variable views.
 */
using System.Diagnostics;

namespace TORRETO.DataQuality.Startup
{
	internal static class Configuration
	{
		/// <summary>
		/// Built once when the class is first used, from positional constructor arguments whose
		/// order must match the constructor's parameters.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static readonly global::TORRETO.DataQuality.Configuration.configuration DefaultThresholds = new global::TORRETO.DataQuality.Configuration.configuration(5.0, 0.0, 1.02, 1.0, 0.05, 20000000.0, 0.0, 5.0, 90.0, 57.0, 11.35, 10.0, 100.0, 0.25, 0.25, 1.0, 0.025, 0.025, 0.1, 50.0, 12.0, 50.0, 175.0, 160.0, 175.0, 4000000.0, 4000000.0, 4000000.0, 5000000.0, 2000.0, 60000.0, 60000.0, 300000.0, 400000.0, 50.0, 20000000.0, 20000000.0, 10.0, 100.0, 10, 0.8, 140.0, 1.0, 10.0);

		/// <summary>
		/// Starts at zero, the default for static fields.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static int InitializationState;
	}
}
