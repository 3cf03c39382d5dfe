/*
 * Declares one NLog logger for the ProtocolBuffers class, fetched once under the class's full
 * name.
 */
namespace TORRETO.Dynamo.Management.Storage
{
  public static partial class ProtocolBuffers
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::NLog.Logger logger = global::NLog.LogManager.GetLogger("TORRETO.Dynamo.Management.Storage.ProtocolBuffers");
  }
}
