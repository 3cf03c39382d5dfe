/*
 * Builds the text lines for the instrument, size, turbidity and molar-mass parts of a report. The
 * generator methods yield "Label: value" strings in report order and leave out a line when its F#
 * option input is None, which appears here as null. Numbers are formatted with the invariant
 * culture. The section classes hold a finished list of lines and expose it through IReportSection
 * with 1-based field numbers. Small accessors read single values from a MeasurementResult, and
 * CalibrationTextOf turns a turbidity calibration into the text that TurbidityFields prints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

namespace TORRETO.Dynamo.ReportGenerator
{
  public static partial class ReportTypes
  {
    /// <summary>
    /// Lines of the instrument section, in report order
    /// </summary>
    internal static IEnumerable<string> InstrumentFields(InstrumentSection section, string collectedBy, string savedBy, string firmware, string laserPower, string genStr)
    {
      // genStr is appended directly to the type, with no separator added here.
      yield return "Type: " + section.instrumentType + genStr;
      yield return "Serial Number: " + section.serialNumber;
      // Invariant culture keeps '.' as the decimal mark on every locale; "F1" gives one decimal,
      // so 90 prints as "90.0°".
      yield return "DLS Scattering Angle: " + section.dlsScatteringAngle.ToString("F1", CultureInfo.InvariantCulture) + "°";
      // The zeta angle and pressure lines appear only when their options hold a value, so the
      // instrument section's line count varies.
      if (section.zetaScatteringAngle != null)
        yield return "Zeta Scattering Angle: " + section.zetaScatteringAngle.Value.ToString("F1", CultureInfo.InvariantCulture) + "°";
      yield return "Laser Power (%): " + laserPower;
      yield return "Laser Wavelength (nm): " + section.wavelength.ToString("F1", CultureInfo.InvariantCulture);
      if (section.pressure != null)
        yield return "Pressure (bar): " + section.pressure.Value.ToString("F2", CultureInfo.InvariantCulture);
      yield return "Collected By: " + collectedBy;
      yield return "Last Saved By: " + savedBy;
      yield return "Firmware version: " + firmware;
      // A missing operator or comment prints as "N/A" rather than dropping the line, so these two
      // lines are always present.
      yield return "Operator: " + OptionModule.DefaultValue("N/A", section.@operator);
      yield return "Comments: " + OptionModule.DefaultValue("N/A", section.comments);
    }


    /// <summary>
    /// Section detailing salient details of the size measurement.
    /// </summary>
    public partial class SizeSection : IReportSection
    {
      /// <summary>
      /// Finished lines in display order; Length and Field both read this list.
      /// </summary>
      internal FSharpList<string> fields;
      int IReportSection.Length => fields.Length;

      /// <summary>
      /// Field numbers are 1-based: n = 1 returns the first line, so valid n runs from 1 to Length.
      /// </summary>
      string IReportSection.Field(int n) => fields[n - 1];
    }

    /// <summary>
    /// Returns the measurement's option unchanged; None means no cuvette name was recorded.
    /// </summary>
    internal static FSharpOption<string> CuvetteNameOf(MeasurementResult meas) => meas.cuvetteName;

    internal static FSharpOption<string> CuvetteVolumeOf(MeasurementResult meas) => meas.cuvetteVolume;

    internal static FSharpOption<string> SampleCellsOf(MeasurementResult meas) => meas.sampleCellType;

    /// <summary>
    /// The temperature is rendered with one decimal, for example 25 becomes "25.0".
    /// </summary>
    internal static string TemperatureText(MeasurementResult meas) => meas.temperature.ToString("F1", CultureInfo.InvariantCulture);

    /// <summary>
    /// Lines of the size section, in report order
    /// </summary>
    internal static IEnumerable<string> SizeFields(FSharpList<MeasurementResult> measurements, double percentDLSData, FSharpOption<double> equilibrationTime, FSharpOption<bool> pressurized, FSharpOption<string> cuvetteName, FSharpOption<string> cuvetteVolume, FSharpOption<string> sampleCells, string temperatures, FSharpOption<int> wellCount, double normalizedDLSIntensity)
    {
      // The count of measurements also decides the wording of the last two lines.
      yield return "Number of Measurements: " + measurements.Length.ToString(CultureInfo.InvariantCulture);
      // Only one container line is written, in priority order. With no cuvette name and a well
      // count of 96, "Well Count: 96" is written and sampleCells is ignored.
      if (cuvetteName != null)
        yield return "Cuvette Name: " + cuvetteName.Value;
      else if (wellCount != null)
        yield return "Well Count: " + wellCount.Value.ToString(CultureInfo.InvariantCulture);
      else if (sampleCells != null)
        yield return "Cuvette Type: " + sampleCells.Value;
      // Volume is independent of the container choice above and is printed whenever present.
      if (cuvetteVolume != null)
        yield return "Cuvette Volume (μL): " + cuvetteVolume.Value;
      // temperatures is taken as already formatted text.
      yield return "Temperature (°C): " + temperatures;
      if (pressurized != null)
        yield return "Pressurize: " + (pressurized.Value ? "On" : "Off");
      if (equilibrationTime != null)
        yield return "Equilibration Time (s): " + equilibrationTime.Value.ToString("F1", CultureInfo.InvariantCulture);
      // One measurement gets the plain label; any other count, including zero, gets the "Mean"
      // label. The value is printed the same way in both cases.
      if (measurements.Length == 1)
        yield return "% Data Used for Calculations: " + percentDLSData.ToString("F1", CultureInfo.InvariantCulture);
      else
        yield return "Mean % Data Used for Calculations: " + percentDLSData.ToString("F1", CultureInfo.InvariantCulture);
      if (measurements.Length == 1)
        yield return "Normalized Scattering Intensity (kCnt/s): " + normalizedDLSIntensity.ToString("F1", CultureInfo.InvariantCulture);
      else
        yield return "Mean Normalized Scattering Intensity (kCnt/s): " + normalizedDLSIntensity.ToString("F1", CultureInfo.InvariantCulture);
    }


    /// <summary>
    /// Section detailing the turbidity measurement data
    /// </summary>
    public partial class TurbiditySection : IReportSection
    {
      internal FSharpList<string> fields;
      int IReportSection.Length => fields.Length;

      string IReportSection.Field(int n) => fields[n - 1];
    }

    /// <summary>
    /// "G4" keeps at most four significant digits, so offset 0.5 and slope 1.25 give "0.5V +
    /// 1.25V/NTU * T".
    /// </summary>
    internal static string CalibrationText(TurbidityCalibration c) =>
      c.offset.ToString("G4", CultureInfo.InvariantCulture) + "V + " + c.slope.ToString("G4", CultureInfo.InvariantCulture) + "V/NTU * T";

    /// <summary>
    /// A measurement without a calibration yields None, which makes TurbidityFields produce no
    /// lines.
    /// </summary>
    internal static FSharpOption<string> CalibrationTextOf(MeasurementResult meas) =>
      meas.cuvetteTurbidityCalibration == null ? null : FSharpOption<string>.Some(CalibrationText(meas.cuvetteTurbidityCalibration.Value));

    /// <summary>
    /// Lines of the turbidity section, in report order
    /// </summary>
    internal static IEnumerable<string> TurbidityFields(FSharpOption<string> turbidityCalibrationConstants)
    {
      // This is the section's only line, so without calibration constants the turbidity section is
      // empty.
      if (turbidityCalibrationConstants != null)
        yield return "Cuvette Calibration: " + turbidityCalibrationConstants.Value;
    }


    /// <summary>
    /// Section detailing the molar mass measurement data
    /// </summary>
    public partial class MolarMassSection : IReportSection
    {
      internal FSharpList<string> fields;
      int IReportSection.Length => fields.Length;

      string IReportSection.Field(int n) => fields[n - 1];
    }

    /// <summary>
    /// Passes the measurement's molar mass model option through unchanged.
    /// </summary>
    internal static FSharpOption<string> MolarMassModelOf(MeasurementResult meas) => meas.molarMassModel;
  }
}
