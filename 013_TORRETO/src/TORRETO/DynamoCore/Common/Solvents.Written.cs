// Written for the build: the Invoke of Solvents.Internal.Multiplier, which no piece holds.
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Common
{
    public static partial class Solvents
    {
        internal static partial class Internal
        {
            /// <summary>
            /// Viscosity at a temperature (degC) of an aqueous solvent whose viscosity is given at
            /// a reference temperature: scaled by water's viscosity ratio between the two
            /// temperatures, water's viscosity (cP) being evalCorrectionPoly(1/T), T in K (1.0 at 20 degC,
            /// 0.888 at 25 degC).
            /// </summary>
            internal static FSharpFunc<double, double> correctVisc(double reference, double referenceTemperature)
            {
                static double water(double t) => evalCorrectionPoly.Invoke(1.0 / (t + 273.15));
                return new Multiplier(reference / water(referenceTemperature)).Compose(water);
            }

            internal sealed partial class Multiplier
            {
                public override double Invoke(double x) => x * this.mult;

                internal FSharpFunc<double, double> Compose(System.Func<double, double> f) => FSharpFunc<double, double>.FromConverter(t => this.Invoke(f(t)));
            }
        }
    }
}
