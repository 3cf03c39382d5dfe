/*
 * Sanitizes a double measurement value: it strips units, replaces infinity or NaN with 0.0, and
 * otherwise restores units to the stripped number.
 */
using Microsoft.FSharp.Core;

using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Common;
using SSamples = TORRETO.FablePoc.WebGateway.Shared.Samples;
using S = TORRETO.FablePoc.WebGateway.Shared;

using TORRETO.FsUtilities;

namespace TORRETO.Dynamo.ClientManagement
{
  public static partial class Common
  {

    // converts a value to something sensible
    public static double convWithInfHandling(double value)
    {
      var stripped = MeasurementUnits.stripUnits(value);
      // Non-finite input returns plain 0.0 without going through addUnits.
      if (double.IsInfinity(stripped) || double.IsNaN(stripped))
        return 0.0;
      return MeasurementUnits.addUnits(stripped);
    }
    
  }
}
