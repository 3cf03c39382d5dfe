using TORRETO.DynamoCore.Common;
using Xunit;

namespace TORRETO.Tests.DynamoCoreCommon
{
    public class DynamoCoreCommonTests
    {
        [Fact]
        public void DefaultColorStoreIsTheBuiltInScheme()
        {
            var scheme = ColorStore.defaultColorStore;
            Assert.Equal("defaultColorStore", scheme.name);
            Assert.Equal(83, scheme.themeColors.selection.red);
        }

        [Theory]
        [InlineData(20.0, 1.0)]     // water is given as 1.0 cP at 20 degC
        [InlineData(25.0, 0.890)]   // and follows water's own curve elsewhere
        public void WaterViscosityFollowsTemperature(double temperature, double expected)
        {
            Assert.Equal(expected, Solvents.water.viscosity.ForTemperature(temperature), 2);
        }
    }
}
