// Written for the build: the field-by-field ordering and equality helpers of UserParameters records
// that their members call and no file holds (F# record semantics: fields in declaration order;
// "rest" helpers take over after the fields the caller already compared; Equals treats NaN as NaN).
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace TORRETO.DynamoCore.Common
{
    public static partial class UserParameters
    {
        /// <summary>MolarMassParameters after constants and rgModel: A2, C, dndc.</summary>
        internal static int CompareMolarMassParameters(MolarMassParameters @this, MolarMassParameters obj, Unit unitVar)
            => CompareMolarMassParametersWith(GenericComparer, @this, obj, unitVar);

        internal static int CompareMolarMassParametersWith(IComparer comp, MolarMassParameters @this, MolarMassParameters obj, Unit unitVar)
            => RecordRest.Compare(comp, 0, Tuple.Create(@this.a2Field, @this.cField, @this.dndcField), Tuple.Create(obj.a2Field, obj.cField, obj.dndcField));

        internal static bool EqualsMolarMassParameters(MolarMassParameters @this, MolarMassParameters obj, Unit unitVar)
            => RecordRest.Equal(Tuple.Create(@this.constantsField, @this.rgModelField, @this.a2Field, @this.cField, @this.dndcField),
                Tuple.Create(obj.constantsField, obj.rgModelField, obj.a2Field, obj.cField, obj.dndcField));

        /// <summary>PlateUserParameters after the plate: plates, samples, user solvents, user-defined parameters.</summary>
        internal static int kt(PlateUserParameters @this, PlateUserParameters obj, Unit unitVar) => ku(GenericComparer, @this, obj, 0, unitVar);

        internal static int ku(IComparer comp, PlateUserParameters @this, PlateUserParameters obj, int result, Unit unitVar)
            => RecordRest.Compare(comp, result, Tuple.Create(@this.ns, @this.nt, @this.nu, @this.nv), Tuple.Create(obj.ns, obj.nt, obj.nu, obj.nv));

        private static object PlateQuickRest(PlateQuickMeasurementParameters p)
            => Tuple.Create(p._wellSelection, p._solvent, p._acquisitionTime, p._numberOfAcquisitions, p._autoAttenuationEnabled, p._laserPower, p._attenuationLevel,
                Tuple.Create(p._n2AlwaysOn));

        /// <summary>PlateQuickMeasurementParameters after the well count.</summary>
        internal static int kw(PlateQuickMeasurementParameters @this, PlateQuickMeasurementParameters obj, Unit unitVar) => ky(GenericComparer, @this, obj, unitVar);

        internal static int ky(IComparer comp, PlateQuickMeasurementParameters @this, PlateQuickMeasurementParameters obj, Unit unitVar)
            => RecordRest.Compare(comp, 0, PlateQuickRest(@this), PlateQuickRest(obj));

        internal static bool la(PlateQuickMeasurementParameters @this, PlateQuickMeasurementParameters obj, IEqualityComparer comp, Unit unitVar)
            => RecordRest.Equal(comp, PlateQuickRest(@this), PlateQuickRest(obj));

        internal static bool lb(PlateQuickMeasurementParameters @this, PlateQuickMeasurementParameters obj, Unit unitVar)
            => RecordRest.Equal(PlateQuickRest(@this), PlateQuickRest(obj));
    }
}
