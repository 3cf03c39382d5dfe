using TORRETO.DynamoCore.Calculation;
using Xunit;

namespace TORRETO.Tests.Calculation
{
    public class CalculationTests
    {
        // 50 nm polystyrene in water through the native wtcanalysis stand-in: a positive
        // concentration from excess scatter, an error for scatter below the solvent's.
        [Theory]
        [InlineData(1e-5, true)]
        [InlineData(-1e-5, false)]
        public void ParticleConcentrationOfAMieSphere(double normIntensity, bool ok)
        {
            var input = new ParticleConcentration.CalcParticleConcentrationMieSphereInput(
                1.0, normIntensity, 0.0, 1.333, 1.59, 0.0, 658.0, 50.0, 90.0, 1.0, 10.0, 1e9);
            var result = ParticleConcentration.CalcParticleConcentrationMieSphere(input);
            Assert.Equal(ok, result.IsOk);
            // Only the order of magnitude is checked.
            if (ok) Assert.InRange(result.ResultValue, 1e-14, 1e-11);
        }

        [Fact]
        public void RadiusTooLargeForMieIsRefused()
        {
            var input = new ParticleConcentration.CalcParticleConcentrationMieSphereInput(
                1.0, 1e-5, 0.0, 1.333, 1.59, 0.0, 658.0, 200.0, 90.0, 1.0, 10.0, 1e9);
            Assert.True(ParticleConcentration.CalcParticleConcentrationMieSphere(input).IsError);
        }
    }
}
