

/*
 * Holds measurement settings: a fixed gain, a grid spacing of 0.06 and a writable grid size.
 */
namespace e.k.DynamoCore.Calculation
{
    internal static class MeasurementCalculations
    {
        internal static readonly double gain = 1.5 / 1000000;
        internal static readonly double gridSpacing = ((double)60000) / (1000000);
        internal static int gridSize;
    }
}
