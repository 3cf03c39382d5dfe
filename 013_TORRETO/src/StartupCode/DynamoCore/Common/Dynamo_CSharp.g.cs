namespace StartupCode.DynamoCore.Common
{
    using System;
    using System.Diagnostics;
    using Microsoft.FSharp.Core;

    static class ColorStore
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly static TORRETO.DynamoCore.Common.ColorStore.ColorScheme DefaultColorStore = new TORRETO.DynamoCore.Common.ColorStore.ColorScheme(0, "defaultColorStore", new TORRETO.DynamoCore.Common.ColorStore.ThemeColor(new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(246, 247, 255), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(255, 255, 255), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(83, 109, 254), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(83, 109, 154), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(37, 37, 38), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(212, 51, 51), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(204, 75, 15), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(113, 113, 117), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(113, 113, 118)), new TORRETO.DynamoCore.Common.ColorStore.WellSelectionColor(new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(203, 203, 203), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(156, 202, 244), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(21, 104, 179), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(255, 193, 7), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(255, 193, 7), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(21, 104, 179), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(156, 202, 244), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(0, 0, 0)), new TORRETO.DynamoCore.Common.ColorStore.WellDataQualityColor(new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(67, 160, 71), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(255, 234, 0), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(255, 0, 0), new TORRETO.DynamoCore.Common.ColorStore.ColorRGB(255, 0, 0)));
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int InitFlag;
    }

}


namespace TORRETO.DynamoCore.Common
{
    using System;
    using System.Diagnostics;
    using Microsoft.FSharp.Core;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Utilities
    {
        public static DateTime getActorTime(WAkka.Common.IActorContext act)
        {
            return ((Akka.Actor.ITimeProvider)act.Scheduler).Now.DateTime.ToLocalTime();
        }
    }

}
