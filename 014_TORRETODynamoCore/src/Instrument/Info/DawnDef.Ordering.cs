using System.Collections;
using Microsoft.FSharp.Core;
using LeaksOption = Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.State.Messages.LeaksDetected>;
using ConfigMap = Microsoft.FSharp.Collections.FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig>;

namespace TORRETO.DynamoCore.Instrument.Info;

/// <summary>
/// The last step of the InstState ordering that compare_state / compare_state_temp hand on to
/// (DawnDef.cs) but that no piece writes: the fields after vaporSensitivity, in declaration order
/// (vaporDetected, leaks, cometBadConnection, cometNotSonicating, configuration).
/// </summary>
internal static partial class DawnDef
{
    internal static int compare_state_rest(InstState obj, InstState objTemp, Unit unitArg)
    {
        return compare_state_rest_temp(LanguagePrimitives.GenericComparer, obj, objTemp, null);
    }

    internal static int compare_state_rest_temp(IComparer comp, InstState obj, InstState objTemp, Unit unitArg)
    {
        int c = (obj.vaporDetected ? 1 : 0) - (objTemp.vaporDetected ? 1 : 0);
        if (c != 0) return c;
        c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<LeaksOption>(comp, obj.leaks, objTemp.leaks);
        if (c != 0) return c;
        c = (obj.cometBadConnection ? 1 : 0) - (objTemp.cometBadConnection ? 1 : 0);
        if (c != 0) return c;
        c = (obj.cometNotSonicating ? 1 : 0) - (objTemp.cometNotSonicating ? 1 : 0);
        if (c != 0) return c;
        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ConfigMap>(comp, obj.configuration, objTemp.configuration);
    }
}
