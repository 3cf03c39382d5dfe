namespace TORRETO.DynamoCore.Collection
{
    /// <summary>
    /// Written new: the calibration records' fields under the names their readers use
    /// (the obfuscated bmg ... bms in field order, and the names of other versions).
    /// </summary>
    public static partial class CuvetteCalibrationTypes
    {
        public sealed partial class CalibrationParameters
        {
            internal string bmg => _id;
            internal double bmh => _wavelength;
            internal double bmi => _temperature;
            internal double bmj => _duration;
            internal double collectTime => _duration;
            internal Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>> readingPublisher => _data;
            internal CalibrationTypes.CalibrationMode bmp => _mode;
        }

        public sealed partial class CalibrationCollectionResult
        {
            internal CalibrationParameters bmr => _parameters;
            internal CalibrationTypes.CalibrationCollectionData bms => _data;
        }
    }

    public static partial class CuvetteCalibrationProgram
    {
        /// <summary>
        /// Written new from its caller (program): the instrument state a cuvette
        /// calibration collects in: the laser on at the calibration temperature.
        /// </summary>
        internal static Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings> makeSettings(CuvetteCalibrationTypes.CalibrationParameters parameters) =>
            Microsoft.FSharp.Collections.ListModule.OfArray(new[]
            {
                InstrumentSettings.Settings.NewLaserEnabled(true),
                InstrumentSettings.Settings.NewTemperatureTarget(parameters._temperature)
            });
    }
}
