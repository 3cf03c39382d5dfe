namespace TORRETO.Dynamo.ClientManagement;

using NLog;

/// <summary>
/// Counter is a plain static field, so concurrent increments need Interlocked or a lock.
/// </summary>
static partial class PlateCommon { internal static readonly Logger Log = LogManager.GetLogger("TORRETO.Dynamo.ClientManagement.PlateCommon"); internal static int Counter = 0; }
