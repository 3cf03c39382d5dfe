/*
 * Gathers the default instrument configurations into one array and translates a daemon type into
 * the instrument type it controls. The translation tests the daemon's union case flags in turn and
 * returns the first match wrapped in an F# option. Three separate daemon cases all map to the Mals
 * instrument type, each with its own MalsType: Heleos, Dawn or UltraDawn. Any daemon type without
 * an arm yields null, which F# code reads as None, so callers must handle that result rather than
 * expect an exception.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static TORRETO.DynamoCore.Instrument.Info.Types;
using static TORRETO.DynamoCore.Instrument.Info.NanostarDef;
using static TORRETO.DynamoCore.Instrument.Info.Nanostar2Def;
using static TORRETO.DynamoCore.Instrument.Info.ZetaStarDef;
using static TORRETO.DynamoCore.Instrument.Info.DawnDef;
using static TORRETO.DynamoCore.Instrument.Info.HplcDef;
using static TORRETO.DynamoCore.Instrument.Info.WPRDef;
using static TORRETO.DynamoCore.Instrument.Info.HplcDawnDef;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;

namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// Both members are static and read-only, so they need no instance and no setup call before
    /// use.
    /// </summary>
    internal static class InstrumentDefs
    {
        /// <summary>
        /// Built once by the static initializer from the nine configs brought in through the static
        /// usings. The property has no setter, but the getter returns the same array instance on
        /// every call. Its order follows this listing, not the order of the arms in
        /// instrumentTypeFromDaemon.
        /// </summary>
        internal static IInstrumentConfig[] defaultInstrumentDefs { get; } = new IInstrumentConfig[]{
                nanostar,
                nanostar2,
                zetaStar,
                ultraDawn,
                dawn,
                heleos,
                hplc,
                wpr3,
                hplcDawn
            };

        /**
         * Mapping between DaemonType and InstrumentType.
         * Will return None instrument type is not a backend daemon type.
         */
        internal static FSharpOption<InstrumentType> instrumentTypeFromDaemon(DaemonType mainDaemonType)
        => mainDaemonType switch
        {
            var nanostar when nanostar.IsNanostarControl => Microsoft.FSharp.Core.FSharpOption<InstrumentType>.Some(InstrumentType.Nanostar),
            var nanostar2 when nanostar2.IsNanostar2Neon => Microsoft.FSharp.Core.FSharpOption<InstrumentType>.Some(InstrumentType.Nanostar2),
            var zetaStar when zetaStar.IsZetaStarNeon => Microsoft.FSharp.Core.FSharpOption<InstrumentType>.Some(InstrumentType.ZetaStar),
            var malsHeleos when malsHeleos.IsHeleosEos => Microsoft.FSharp.Core.FSharpOption<InstrumentType>.Some(InstrumentType.NewMals(MalsType.Heleos)),
            var malsDawn when malsDawn.IsDawnNeon => Microsoft.FSharp.Core.FSharpOption<InstrumentType>.Some(InstrumentType.NewMals(MalsType.Dawn)),
            var malsUltraDawn when malsUltraDawn.IsUltradawnNeon => Microsoft.FSharp.Core.FSharpOption<InstrumentType>.Some(InstrumentType.NewMals(MalsType.UltraDawn)),
            var hplc when hplc.IsHplcControl => Microsoft.FSharp.Core.FSharpOption<InstrumentType>.Some(InstrumentType.Hplc),
            var wpr3 when wpr3.IsWPRControl => Microsoft.FSharp.Core.FSharpOption<InstrumentType>.Some(InstrumentType.WPR3),
            var hplcDawn when hplcDawn.IsHplcDawnControl => Microsoft.FSharp.Core.FSharpOption<InstrumentType>.Some(InstrumentType.HplcDawn),
            _ => null //Has no match. Use null for None.
        };


    }
}
