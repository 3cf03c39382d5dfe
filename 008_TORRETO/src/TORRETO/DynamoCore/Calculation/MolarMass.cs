using System;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Calculation
{
    /// <summary>
    /// Dynamo module used for Astra laser scanning muti-angle light scattering
    /// device - calculates molar mass using various equations
    /// </summary>
    public static partial class MolarMass
    {
        /// <summary>
        /// Signatures here must match the native exports in wtcanalysis.dll argument for argument.
        /// Reordering or retyping a parameter still compiles but passes wrong values. No
        /// CallingConvention is given, so the platform default applies.
        /// </summary>
        internal static class Private
        {
            /// <summary>
            /// Calculates the molar mass of the solute without calculation Rh. MwNoRh
            /// is required to calculate Rh with the 'rayleigh correction method'
            /// </summary>
            [DllImport("wtcanalysis.dll", EntryPoint = "CalcMwNoRh")]
            internal static extern double CalcMwNoRh(double sampleIntensity,
                                                     double solventOffsetIntensity,
                                                     double A2,
                                                     double C,
                                                     double n,
                                                     double dndc,
                                                     double wavelength_nm,
                                                     double instCalcConst);

            /// <summary>
            /// Calculates the molar mass of the solute and
            /// solvent calculated from Rh using the "Rayleigh Ratio"
            /// method.
            /// </summary>
            [DllImport("wtcanalysis.dll", EntryPoint = "CalcMwWithRh")]
            internal static extern double CalcMwWithRh(double calConst,
                                                       double wavelength_cm_sqrd,
                                                       double solventOffsetVoltage,
                                                       uint rgModel,
                                                       double Rh,
                                                       double A2,
                                                       double C,
                                                       double n,
                                                       double dndc,
                                                       double normVoltage);

            /// <summary>
            /// Molecular model names and their index values
            /// </summary>
            internal static readonly FSharpMap<string, int> rgModelNameMap =
                new FSharpMap<string, int>(new[]
                {
                    Tuple.Create("Hollow Sphere", 0),
                    Tuple.Create("Sphere", 1),
                    Tuple.Create("Random Coil", 2),
                    Tuple.Create("Regular Star - 2 Arms", 3),
                    Tuple.Create("Regular Star - 4 Arms", 4),
                    Tuple.Create("Regular Star - 5 Arms", 5),
                    Tuple.Create("Num Values", 6)
                });
        }

        /// <summary>
        /// Returns the molecular model name associated with index or None
        /// </summary>
        public static FSharpOption<string> rgModelValueToName(int index)
        {
            // Matches on the value rather than the key, scanning keys in sorted order. Values are
            // unique, so at most one name matches; an index outside 0 to 6 returns None instead of
            // throwing.
            return MapModule.TryFindKey(
                FuncConvert.FromFunc(new Func<string, int, bool>((name, value) => value == index)),
                Private.rgModelNameMap);
        }
    }
}
