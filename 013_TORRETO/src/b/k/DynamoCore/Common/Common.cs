using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using NLog;
using TORRETO.FsUtilities;
using TORRETO.DynamoCore.Instrument;
using Microsoft.FSharp.Core.CompilerServices;
using SolventOffset = TORRETO.DynamoCore.Common.Common.SolventOffset;


namespace b.k.DynamoCore.Common
{
    /// <summary>
    /// Known solvents as an immutable F# list built with Cons, so the order is Water, PBS, then
    /// Toluene, and F# callers can pattern-match or search it directly. Every entry currently
    /// carries the same factor, 0.0109641, stated at 25.0 degC. A raw reading of 100 would
    /// therefore scale to about 1.096.
    /// </summary>
    internal static class Common
    {
        /// <summary>
        /// First item is the solvent name
        /// The second item is a multiplication factor, if known, 
        ///     for the raw slocal that creates slocal values similar  to that that would be gotten
        ///     by measuring the input solvent with a PBS solvent correlation factor. May make parameters easier to find
        /// The third item is the temperature of the Solvent's stated multiplication factor's temperature  when that
        ///     value is set as non-zero, eg 25degC with PBS.
        /// </summary>
        internal static readonly FSharpList<SolventOffset> KnownSolventCorrectionList = FSharpList<SolventOffset>.Cons(new SolventOffset("Water", 0.0109641, 25.0),
            FSharpList<SolventOffset>.Cons(new SolventOffset("PBS", 0.0109641, 25.0), 
                FSharpList<SolventOffset>.Cons(new SolventOffset("Toluene", 0.0109641, 25.0),
                    FSharpList<SolventOffset>.Empty)));


    }
}
