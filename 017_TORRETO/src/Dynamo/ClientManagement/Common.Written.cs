using Microsoft.FSharp.Core;

namespace TORRETO.Dynamo.ClientManagement
{
  /// <summary>
  /// Written for the build: pickFirstResult, which the workflow message handlers (conductivity,
  /// cuvette calibration, plate quick measurement) call but which was missing.
  /// </summary>
  public static partial class Common
  {
    /// <summary>
    /// The first result a workflow reports is the one kept: with none yet, make gives it; a later
    /// one is logged and dropped.
    /// </summary>
    public static FSharpOption<T> pickFirstResult<T>(NLog.Logger logger, FSharpOption<T> result, FSharpFunc<Unit, FSharpOption<T>> make)
    {
      if (result == null)
        return make.Invoke(null);
      logger.Warn("Got more than one result, keeping the first one");
      return result;
    }
  }
}
