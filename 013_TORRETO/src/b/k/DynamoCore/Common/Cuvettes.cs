/*
 * Defines the built-in cuvette records as static read-only fields, plus one F# list of defaults.
 * Each record pairs an id from 2 to 8 with a display name and a CuvetteId case, has no solvent
 * offsets, and uses the forty-five microlitre volume. The list is built once, when the type
 * initializes.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Instrument.State;
using Microsoft.FSharp.Control;
using Cuvette = TORRETO.DynamoCore.Common.Cuvettes.Cuvette;
using CuvetteVolume = TORRETO.DynamoCore.Common.Cuvettes.CuvetteVolume;
using SolventOffset = TORRETO.DynamoCore.Common.Common.SolventOffset;
using DefaultCuvettes = TORRETO.DynamoCore.Common.Cuvettes;

namespace b.k.DynamoCore.Common;

static class Cuvettes
{
    /// <summary>
    /// Ids run 2 through 8 in declaration order, and every entry shares the same empty offset list
    /// and null arguments, so a new entry can copy this argument order.
    /// </summary>
    internal readonly static Cuvette defaultDisposable = new Cuvette(2, "DLS Disposable Cuvette", null, FSharpList<SolventOffset>.Empty, CuvetteId.yz.MelsaliaDisposable, CuvetteVolume.FourtyFiveMicroLiters, null, null);

    internal readonly static Cuvette defaultQuartz =
        new(3, "Quartz Cuvette", null, FSharpList<SolventOffset>.Empty, CuvetteId.yz.MelsaliaQuartz, CuvetteVolume.FourtyFiveMicroLiters, null, null);

    internal readonly static Cuvette defaultPeekZeta =
        new(4, "Flow Cell", null, FSharpList<SolventOffset>.Empty, CuvetteId.yz.PEEKZetaCell, CuvetteVolume.FourtyFiveMicroLiters, null, null);

    internal readonly static Cuvette defaultZetaDisposable =
        new(5, "Zeta Disposable Cell", null, FSharpList<SolventOffset>.Empty, CuvetteId.yz.MelsaliaDisposableZetaCell, CuvetteVolume.FourtyFiveMicroLiters, null, null);

    internal readonly static Cuvette defaultDipcell =
        new(6, "Dip Cell", null, FSharpList<SolventOffset>.Empty, CuvetteId.yz.DipCell, CuvetteVolume.FourtyFiveMicroLiters, null, null);

    internal readonly static Cuvette defaultGenericDlsOnly =
        new Cuvette(7, "Generic DLS Cell", null, FSharpList<SolventOffset>.Empty, CuvetteId.yz.GenericDlsOnly, CuvetteVolume.FourtyFiveMicroLiters, null, null);

    /// <summary>
    /// Id 8 pairs the zeta display name with the GenericDlsEls case, while id 7 above pairs the DLS
    /// name with GenericDlsOnly.
    /// </summary>
    internal readonly static Cuvette defaultGenericDlsEls =
        new(8, "Generic Zeta Cell", null, FSharpList<SolventOffset>.Empty, CuvetteId.yz.GenericDlsEls, CuvetteVolume.FourtyFiveMicroLiters, null, null);

    /// <summary>
    /// Cons prepends, so the innermost call is the list's end, giving the order Disposable, Quartz,
    /// PeekZeta, ZetaDisposable, Dipcell, GenericDlsEls, GenericDlsOnly, with id 8 before id 7.
    /// Entries are read through the DefaultCuvettes alias rather than from this class's fields.
    /// </summary>
    internal readonly static FSharpList<Cuvette> defaultCuvettes =
        FSharpList<Cuvette>.Cons(DefaultCuvettes.defaultDisposable, FSharpList<Cuvette>.Cons(DefaultCuvettes.defaultQuartz, FSharpList<Cuvette>.Cons(DefaultCuvettes.defaultPeekZeta, FSharpList<Cuvette>.Cons(DefaultCuvettes.defaultZetaDisposable, FSharpList<Cuvette>.Cons(DefaultCuvettes.defaultDipcell, FSharpList<Cuvette>.Cons(DefaultCuvettes.defaultGenericDlsEls, FSharpList<Cuvette>.Cons(DefaultCuvettes.defaultGenericDlsOnly, FSharpList<Cuvette>.Empty)))))));
    internal static int init;
}
