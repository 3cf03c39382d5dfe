// Written for the build: the ordering and equality helpers of PresetMolarMassParameters that its
// members call and no file holds (F# record semantics; Equals treats NaN as NaN).
using System;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace TORRETO.DynamoCore.Common
{
    public static partial class Presets
    {
        /// <summary>PresetMolarMassParameters after rgModel: a2, c, dndc.</summary>
        internal static int jh(PresetMolarMassParameters @this, PresetMolarMassParameters obj, Unit unitVar) => ji(GenericComparer, @this, obj, unitVar);

        internal static int ji(System.Collections.IComparer comp, PresetMolarMassParameters @this, PresetMolarMassParameters obj, Unit unitVar)
            => RecordRest.Compare(comp, 0, Tuple.Create(@this._a2, @this._c, @this._dndc), Tuple.Create(obj._a2, obj._c, obj._dndc));

        internal static bool jj(PresetMolarMassParameters @this, PresetMolarMassParameters obj, Unit unitVar)
            => obj != null && RecordRest.Equal(Tuple.Create(@this._rgModel, @this._a2, @this._c, @this._dndc), Tuple.Create(obj._rgModel, obj._a2, obj._c, obj._dndc));
    }
}
