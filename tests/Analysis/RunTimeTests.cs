using System;
using System.Runtime.InteropServices;
using TORRETO.Analysis;
using Xunit;

namespace TORRETO.Tests.Analysis
{
    public class RunTimeTests
    {
        static RampRate.RampRateParameters Ramp(int wells, double optimizationTime) =>
            new RampRate.RampRateParameters(20.0, 30.0, 4.0, 3, wells, 1.0, 0, 0, 0, optimizationTime);

        [Fact]
        public void RampRateEstimatesLoopsOverAllWells()
        {
            // 3 x 4 s plus 6 s optimization is 0.3 min per well, 28.8 min per loop of 96 wells.
            RampRate.EstimateResults r = RampRate.calculateEstimates(Ramp(96, -1.0)).Value;
            Assert.Equal(0.3, r.timePerWell, 12);
            Assert.Equal(1.0 / 28.8, r.rampRate, 12);
            Assert.Equal(10, r.totalLoops);
            Assert.Equal(288.0, r.totalTime, 9);
            Assert.Equal(22.0 / 60.0, RampRate.calculateEstimates(Ramp(1, 10.0)).Value.timePerWell, 12);
        }

        [Theory]
        [InlineData(false, false, false, 6.0)]
        [InlineData(true, false, false, 16.0)]
        [InlineData(false, true, false, 6.0)]
        [InlineData(true, true, true, 18.0)]
        public void OptimizationTimeFollowsTheFlags(bool captureImage, bool autoAttenuation, bool plateSls, double expected) =>
            Assert.Equal(expected, TemperatureUtils.OptimizationTime.NewParametrized(captureImage, autoAttenuation, plateSls).Get());

        [Fact]
        public unsafe void RampRateCppWritesMinusOneWhenNoEstimate()
        {
            IntPtr buffer = Marshal.AllocHGlobal(32);
            try
            {
                RampRate.calculateEstimatesCpp(Ramp(0, -1.0), (void*)buffer);
                Assert.Equal(-1.0, BitConverter.Int64BitsToDouble(Marshal.ReadInt64(buffer, 0)));
                Assert.Equal(-1, Marshal.ReadInt32(buffer, 8));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        [Theory]
        [InlineData("fixed", 40.0, 152)]
        [InlineData("discrete", 40.0, 458)]
        [InlineData("discrete", 45.0, 610)]
        [InlineData("discrete", double.NaN, -1)]
        [InlineData("continuous", 45.0, 456)]
        public unsafe void RunTimeCppWritesWholeSeconds(string mode, double endingTemperature, int expected)
        {
            // One well: (3 x 2 s + 5 s image + 1 min wait) x 2 measurements = 142 s, plus 10 s per well.
            var ps = new RunTime.RunTimeParameters(1, 1, 2, 3, 2.0, 1.0, 0.0, 20.0, endingTemperature, 10.0, 0, 1, 0);
            int seconds = 0;
            if (mode == "fixed")
                RunTime.calculateFixedTemperatureSecondsCpp(ps, &seconds);
            else if (mode == "discrete")
                RunTime.calculateDiscreteIncrementSecondsCpp(ps, &seconds);
            else
                RunTime.calculateContinuousRampSecondsCpp(ps, &seconds);
            Assert.Equal(expected, seconds);
        }

        [Theory]
        [InlineData("fixed", 144)]
        [InlineData("discrete", 135)]
        [InlineData("continuous", 288)]
        public unsafe void RunTimeCountsEachScanOnce(string mode, int expected)
        {
            // Two scans 1 min apart, one well of one 2 s acquisition: 12 s per plate read. Fixed is
            // 2 x (12 + 60) s; a discrete ramp from 20 to 40 degC in steps of 10 is
            // 2 x (3 x 12 s + 2 x 0.83 s) + 60 s; a continuous one is 2 reads of the fixed time.
            var ps = new RunTime.RunTimeParameters(2, 1, 1, 1, 2.0, 0.0, 1.0, 20.0, 40.0, 10.0, 0, 0, 0);
            int seconds = 0;
            if (mode == "fixed")
                RunTime.calculateFixedTemperatureSecondsCpp(ps, &seconds);
            else if (mode == "discrete")
                RunTime.calculateDiscreteIncrementSecondsCpp(ps, &seconds);
            else
                RunTime.calculateContinuousRampSecondsCpp(ps, &seconds);
            Assert.Equal(expected, seconds);
        }
    }
}
