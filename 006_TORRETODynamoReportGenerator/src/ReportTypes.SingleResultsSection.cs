/*
 * Turns measurement results into the text lines of a single-results report section.
 * SingleResultsSection holds finished lines and serves them through IReportSection by 1-based
 * position; its sizeAsDiameter flag drives both the size label and the size conversion. The small
 * function objects map optional measurement values to strings. SelectedMeasurementValues and
 * InstrumentSettingsSequence are lazy sequences that keep their resume point in pc and their last
 * output in current, so each GenerateNext call continues where the previous one stopped. The
 * polydispersity producers each yield one line, either a dash or a formatted value.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core.CompilerServices;
using TORRETO.Dynamo.ReportGenerator;

namespace TORRETO.Dynamo.ReportGenerator
{
  public static partial class ReportTypes
  {
    [Serializable]
    public partial class SingleResultsSection : IReportSection
    {
      /// <summary>
      /// Length is the count of the fields list, so together with Field a caller can read positions
      /// 1 through Length.
      /// </summary>
      int IReportSection.Length
      {
        get
        {
          return fields.Length;
        }
      }
      /// <summary>
      /// Field is 1-based: n = 1 returns the head of fields and n = Length returns the last entry,
      /// while any n outside that range makes the list indexer throw. Indexing an F# list walks
      /// from the head, so reading every field in turn costs time quadratic in the field count.
      /// </summary>
      string IReportSection.Field(int n)
      {
        return fields[n - 1];
      }
      /// <summary>
      /// Chooses the label in sprintfSize and is also passed to sizeTransformFunction, so the label
      /// and the converted number follow the same setting.
      /// </summary>
      internal bool sizeAsDiameter;
      /// <summary>
      /// The section's text fields, in the order Field returns them.
      /// </summary>
      internal FSharpList<string> fields;

      /// Labels a size string as a diameter or a radius.
      internal string sprintfSize(string size)
      {
        // The size arrives already formatted and is only prefixed. For "12.3", a true flag gives
        // "Diameter (nm): 12.3" and a false one gives "Radius (nm): 12.3".
        if (sizeAsDiameter)
        {
          return PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Diameter (nm): %s")).Invoke(size);
        }
        return PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Radius (nm): %s")).Invoke(size);
      }

      /// Transform a radius to the output units.
      internal double sizeTransform(double size)
      {
        // The conversion itself lives in sizeTransformFunction; this method only supplies the
        // section's own flag, so callers cannot pass a mismatched one.
        return sizeTransformFunction(sizeAsDiameter, size);
      }
    }
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [SpecialName]
    internal sealed partial class SingleResultsFieldSequence : GeneratedSequenceBase<string> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public ReportTypes.SingleResultsSection @this;
      public ReportTypes.MeasurementResult meas;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public IEnumerator<string> @enum;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public int pc;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public string current;
    }

    internal sealed partial class FormatGeneralValue : FSharpFunc<double, string> {
      /// <summary>
      /// "%g" prints the shorter of fixed or exponent notation with six significant digits, so 0.5
      /// becomes "0.5".
      /// </summary>
      public override string Invoke(double c) {
        return PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("%g")).Invoke(c);
      }
      /// <summary>
      /// Holds no state, so one shared instance serves every call.
      /// </summary>
      internal static readonly FormatGeneralValue Instance = new FormatGeneralValue();
    }
    [Serializable]
    internal sealed class MapFirstGeneralOption : FSharpFunc<MeasurementResult, FSharpOption<string>> {
      [DebuggerNonUserCode]
      internal MapFirstGeneralOption() {}
      /// <summary>
      /// None stays None, so a missing cuvette constant yields no text, while Some 0.5 becomes Some
      /// "0.5".
      /// </summary>
      public override FSharpOption<string> Invoke(MeasurementResult meas) {
        return OptionModule.Map(FormatGeneralValue.Instance, meas.cuvetteCalibrationConstant);
      }
      internal static readonly MapFirstGeneralOption Instance = new MapFirstGeneralOption();
    }
    [Serializable] [SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal sealed class SelectedMeasurementValues : GeneratedSequenceBase<double> {
      /// <summary>
      /// Source list; each fresh enumerator walks it again from the start.
      /// </summary>
      public FSharpList<MeasurementResult> measurements;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public IEnumerator<MeasurementResult> @enum;
      /// <summary>
      /// Resume point: 0 means not started, 1 means the enumerator is open, 2 means a value was
      /// just yielded, and 3 means finished.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public int pc;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public double current;

      public SelectedMeasurementValues(FSharpList<MeasurementResult> measurements, IEnumerator<MeasurementResult> @enum, int pc, double current) {
        this.measurements = measurements;
        this.@enum = @enum;
        this.pc = pc;
        this.current = current;
      }

      /// <summary>
      /// Returns 1 with current set to the next value, or 0 at the end; next is never assigned. For
      /// cuvette tags [0, 1, 2] with detector values [Some 3.0, Some 9.0, None], only 3.0 is
      /// yielded: the second entry is skipped by its tag and the third because it is None.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<double> next) {
        if (pc == 3) {
          current = 0.0;
          return 0;
        }
        if (pc != 1) {
          if (pc != 2) {
            // The enumerator is opened only on the first call; with pc 2, the call drops straight
            // into the while loop and continues after the last returned item.
            @enum = ((IEnumerable<MeasurementResult>)measurements).GetEnumerator();
            pc = 1;
          }
          while (@enum.MoveNext()) {
            MeasurementResult measurementResult = @enum.Current;
            int tag = measurementResult.cuvetteType.Tag;
            // Measurements with cuvette tags 1, 4 or 5 are dropped whatever their detector value.
            if (tag == 1 || tag == 4 || tag == 5) continue;
            FSharpOption<double> value = measurementResult.normalizedStaticScatteringDetector;
            if (value == null) continue;
            // Setting pc to 2 before returning keeps the open enumerator in use on the next call
            // instead of restarting the list.
            pc = 2;
            current = value.Value;
            return 1;
          }
        }
        // The list is exhausted here. The enumerator is disposed once and pc becomes 3, so any
        // later call returns 0 at the top without touching it.
        pc = 3;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<MeasurementResult>>(@enum);
        @enum = null;
        current = 0.0;
        return 0;
      }

      /// <summary>
      /// The enumerator is disposed only if enumeration began. pc is set to 3 before Dispose, so a
      /// throwing Dispose still ends the loop, and its exception is rethrown after current is
      /// cleared.
      /// </summary>
      public override void Close() {
        Exception error = null;
        while (pc != 3) {
          try {
            if (pc != 0) {
              pc = 3;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<MeasurementResult>>(@enum);
            }
            pc = 3;
            current = 0.0;
          } catch (Exception ex) {
            error = ex;
          }
        }
        if (error != null) throw error;
      }

      /// <summary>
      /// True only at pc 1 or 2, the states in which an enumerator may still be open.
      /// </summary>
      public override bool CheckClose {
        get {
          return pc != 0 && pc != 3;
        }
      }

      [DebuggerNonUserCode]
      public override double LastGenerated {
        get {
          return current;
        }
      }

      [DebuggerNonUserCode]
      public override IEnumerator<double> GetFreshEnumerator() {
        double n = default(double);
        return (IEnumerator<double>) new ReportTypes.SelectedMeasurementValues(measurements, (IEnumerator<MeasurementResult>) null, 0, n);
      }
    }
    [Serializable]
    internal sealed class FormatKiloCounts : FSharpFunc<double, string> {
      [DebuggerNonUserCode]
      internal FormatKiloCounts() {}
      public override string Invoke(double s) {
        // The value is scaled by 0.001 before printing with one decimal, so 12340.0 becomes
        // "12.3".
        return PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("%.1f")).Invoke(s * 0.001);
      }
      internal static readonly FormatKiloCounts Instance = new FormatKiloCounts();
    }
    [Serializable]
    internal sealed class MapKiloCountOption : FSharpFunc<MeasurementResult, FSharpOption<string>> {
      [DebuggerNonUserCode]
      internal MapKiloCountOption() {}
      public override FSharpOption<string> Invoke(MeasurementResult meas) {
        // A missing solventScatteringIntensity stays None; Some values become kilo-scaled text.
        return OptionModule.Map(FormatKiloCounts.Instance, meas.solventScatteringIntensity);
      }
      internal static readonly MapKiloCountOption Instance = new MapKiloCountOption();
    }
    [Serializable]
    internal sealed class FormatOtherGeneralValue : FSharpFunc<double, string> {
      [DebuggerNonUserCode]
      internal FormatOtherGeneralValue() {}
      public override string Invoke(double s) {
        // Uses the same "%g" formatting as FormatGeneralValue, applied here to solventOffset.
        return PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("%g")).Invoke(s);
      }
      internal static readonly FormatOtherGeneralValue Instance = new FormatOtherGeneralValue();
    }
    [Serializable]
    internal sealed class MapSecondGeneralOption : FSharpFunc<MeasurementResult, FSharpOption<string>> {
      [DebuggerNonUserCode]
      internal MapSecondGeneralOption() {}
      public override FSharpOption<string> Invoke(MeasurementResult meas) {
        return OptionModule.Map(FormatOtherGeneralValue.Instance, meas.solventOffset);
      }
      internal static readonly MapSecondGeneralOption Instance = new MapSecondGeneralOption();
    }
    [Serializable]
    internal sealed class IdentityList : FSharpFunc<FSharpList<string>, FSharpList<string>> {
      [DebuggerNonUserCode]
      internal IdentityList() {}
      /// <summary>
      /// Returns the list it receives unchanged.
      /// </summary>
      public override FSharpList<string> Invoke(FSharpList<string> x) {
        return x;
      }
      internal static readonly IdentityList Instance = new IdentityList();
    }
    [Serializable]
    internal sealed class FormatFourSignificant : FSharpFunc<double, string> {
      [DebuggerNonUserCode]
      internal FormatFourSignificant() {}
      public override string Invoke(double s) {
        // "%.4g" keeps four significant digits, so 0.0123456 becomes "0.01235".
        return PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("%.4g")).Invoke(s);
      }
      internal static readonly FormatFourSignificant Instance = new FormatFourSignificant();
    }
    [Serializable]
    internal sealed class MapValueList : FSharpFunc<MeasurementResult, FSharpList<string>> {
      [DebuggerNonUserCode]
      internal MapValueList() {}
      public override FSharpList<string> Invoke(MeasurementResult meas) {
        // Formats every element of plateCalibrationConstant in order; an empty list gives an empty
        // list.
        return ListModule.Map(FormatFourSignificant.Instance, meas.plateCalibrationConstant);
      }
      internal static readonly MapValueList Instance = new MapValueList();
    }
    [Serializable] [SpecialName]
    [StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal sealed class InstrumentSettingsSequence : GeneratedSequenceBase<string> {
      public FSharpList<MeasurementResult> measurements;
      /// <summary>
      /// Each option field stands for one optional line, and None means that line is skipped.
      /// </summary>
      public FSharpOption<string> serialNumbers;
      public FSharpOption<string> cuvetteCalibrationConstants;
      public FSharpOption<double> normalizedStaticScatteringDetector;
      public FSharpOption<string> solventScatteringIntensities;
      public FSharpOption<string> solventOffsets;
      public FSharpOption<string> plateCalibrationConstants;
      /// <summary>
      /// Holds the detector value while its line is produced and is reset to 0 afterwards.
      /// </summary>
      public double n;
      /// <summary>
      /// Resume point from 0 to 8: after each line, pc holds that line's position, and 8 means
      /// done.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public int pc;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)] public string current;

      public InstrumentSettingsSequence(FSharpList<MeasurementResult> measurements, FSharpOption<string> serialNumbers, FSharpOption<string> cuvetteCalibrationConstants, FSharpOption<double> normalizedStaticScatteringDetector, FSharpOption<string> solventScatteringIntensities, FSharpOption<string> solventOffsets, FSharpOption<string> plateCalibrationConstants, double n, int pc, string current) {
        this.measurements = measurements;
        this.serialNumbers = serialNumbers;
        this.cuvetteCalibrationConstants = cuvetteCalibrationConstants;
        this.normalizedStaticScatteringDetector = normalizedStaticScatteringDetector;
        this.solventScatteringIntensities = solventScatteringIntensities;
        this.solventOffsets = solventOffsets;
        this.plateCalibrationConstants = plateCalibrationConstants;
        this.n = n;
        this.pc = pc;
        this.current = current;
      }

      /// <summary>
      /// Lines come out in a fixed order: serial number, cuvette constant, plate constant,
      /// detector, solvent intensity, then solvent offset. Each `pc &lt;= k` test resumes just past
      /// the last line emitted and skips any None. With only the cuvette constant and solvent
      /// offsets set, call one yields the cuvette line (pc 2), call two skips three empty options
      /// and yields the offset line (pc 7), and call three returns 0.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<string> next) {
        if (pc == 0 && serialNumbers != null) {
          pc = 1;
          current = "Cuvette Serial Number: " + serialNumbers.Value;
          return 1;
        }
        if (pc <= 1 && cuvetteCalibrationConstants != null) {
          pc = 2;
          current = "Cuvette Calibration Constant (1 / V cm): " + cuvetteCalibrationConstants.Value;
          return 1;
        }
        if (pc <= 2 && plateCalibrationConstants != null) {
          pc = 3;
          // This format string has no placeholder, so the printf call yields the literal label and
          // the value is appended to it.
          current = PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, Unit, string, string, Unit>("Plate Calibration Constant (s/(Cnt * cm)): ")) + plateCalibrationConstants.Value;
          return 1;
        }
        if (pc <= 3 && normalizedStaticScatteringDetector != null) {
          n = normalizedStaticScatteringDetector.Value;
          // One measurement gets the plain label and several get the "Mean" label; pc 4 and 5 both
          // continue to the same later tests.
          if (measurements.Length == 1) {
            pc = 4;
            current = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("Normalized Static Scattering Detector (V): %g")).Invoke(n);
            return 1;
          }
          pc = 5;
          current = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("Mean Normalized Static Scattering Detector (V): %g")).Invoke(n);
          return 1;
        }
        if (pc == 4 || pc == 5) {
          // Clears n once the detector line has been emitted.
          n = default(double);
        }
        if (pc <= 5 && solventScatteringIntensities != null) {
          pc = 6;
          current = "Solvent Offset (kCnt/s): " + solventScatteringIntensities.Value;
          return 1;
        }
        if (pc <= 6 && solventOffsets != null) {
          pc = 7;
          current = PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, Unit, string, string, Unit>("Solvent Offset (V): ")) + solventOffsets.Value;
          return 1;
        }
        // Every optional line has been tried; current is cleared and 0 signals the end.
        pc = 8;
        current = (string) null;
        return 0;
      }

      /// <summary>
      /// Close only marks the sequence finished, because it holds nothing that needs disposal.
      /// </summary>
      public override void Close() {
        pc = 8;
      }

      public override bool CheckClose {
        get {
          // No inner enumerator is ever opened, so there is never anything to close.
          return false;
        }
      }

      [DebuggerNonUserCode]
      public override string LastGenerated {
        get {
          return current;
        }
      }

      [DebuggerNonUserCode]
      public override IEnumerator<string> GetFreshEnumerator() {
        // A fresh enumerator restarts at pc 0 with the same option values and a cleared n.
        double n = default(double);
        return (IEnumerator<string>) new InstrumentSettingsSequence(measurements, serialNumbers, cuvetteCalibrationConstants, normalizedStaticScatteringDetector, solventScatteringIntensities, solventOffsets, plateCalibrationConstants, n, 0, (string) null);
      }
    }
    [Serializable]
    internal sealed class MissingPolydispersityLine : FSharpFunc<Unit, IEnumerable<string>> {
      [DebuggerNonUserCode]
      internal MissingPolydispersityLine() {}
      public override IEnumerable<string> Invoke(Unit unitVar) {
        // Produces exactly one line, with a dash in place of a value; the "(%)" here is plain
        // text, not a format string.
        return (IEnumerable<string>) SeqModule.Singleton<string>("Polydispersity (%): -");
      }
      internal static readonly MissingPolydispersityLine Instance = new MissingPolydispersityLine();
    }
    /// <summary>
    /// Forwards each call unchanged to the formatter it wraps.
    /// </summary>
    [Serializable]
    internal sealed class WrappedFormatterA : FSharpFunc<double, string> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<double, string> inner;
      [DebuggerNonUserCode]
      internal WrappedFormatterA(FSharpFunc<double, string> inner) {
        this.inner = inner;
      }
      /// <summary>
      /// Passes the value straight through to inner.
      /// </summary>
      public override string Invoke(double value) {
        return this.inner.Invoke(value);
      }
    }
    [Serializable]
    internal sealed class WrappedFormatterB : FSharpFunc<double, string> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<double, string> inner;
      [DebuggerNonUserCode]
      internal WrappedFormatterB(FSharpFunc<double, string> inner) {
        this.inner = inner;
      }
      /// <summary>
      /// Passes the value straight through to inner; PolydispersityLine uses this wrapper around
      /// its "%.2f" formatter.
      /// </summary>
      public override string Invoke(double value) {
        return this.inner.Invoke(value);
      }
    }
    [Serializable]
    internal sealed class PolydispersityLine : FSharpFunc<Unit, IEnumerable<string>> {
      /// <summary>
      /// Source of the aal value printed on the polydispersity line.
      /// </summary>
      public Cumulants c;
      [DebuggerNonUserCode]
      internal PolydispersityLine(Cumulants c) {
        this.c = c;
      }
      public override IEnumerable<string> Invoke(Unit unitVar) {
        // "%%" escapes the percent sign, so the label reads "Polydispersity (%): " followed by the
        // text.
        FSharpFunc<string, string> fsharpFunc1 = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Polydispersity (%%): %s"));
        double num1 = this.c.aal;
        FSharpFunc<double, string> fsharpFunc2 = PrintfModule.PrintFormatToStringThen(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("%.2f"));
        double n = num1;
        FSharpFunc<double, string> addZeros = new WrappedFormatterB(fsharpFunc2);
        // The value and the wrapped "%.2f" formatter go to Private.formatFloatEx, and its string
        // result is inserted into the label.
        string str = Private.formatFloatEx(n, addZeros);
        // Wraps the finished line as a one-element sequence, matching the shape
        // MissingPolydispersityLine returns.
        return (IEnumerable<string>) SeqModule.Singleton<string>((string) fsharpFunc1.Invoke(str));
      }
    }
    /// <summary>
    /// Forwards each call unchanged to the formatter it wraps.
    /// </summary>
    [Serializable]
    internal sealed class WrappedFormatterC : FSharpFunc<double, string> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<double, string> inner;
      [DebuggerNonUserCode]
      internal WrappedFormatterC(FSharpFunc<double, string> inner) {
        this.inner = inner;
      }
      public override string Invoke(double value) {
        return this.inner.Invoke(value);
      }
    }
    /// <summary>
    /// Forwards each call unchanged to the formatter it wraps.
    /// </summary>
    [Serializable]
    internal sealed class WrappedFormatterD : FSharpFunc<double, string> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<double, string> inner;
      [DebuggerNonUserCode]
      internal WrappedFormatterD(FSharpFunc<double, string> inner) {
        this.inner = inner;
      }
      public override string Invoke(double value) {
        return this.inner.Invoke(value);
      }
    }
    /// <summary>
    /// Forwards each call unchanged to the formatter it wraps.
    /// </summary>
    [Serializable]
    internal sealed class WrappedFormatterE : FSharpFunc<double, string> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<double, string> inner;
      [DebuggerNonUserCode]
      internal WrappedFormatterE(FSharpFunc<double, string> inner) {
        this.inner = inner;
      }
      public override string Invoke(double value) {
        return this.inner.Invoke(value);
      }
    }
  }
}
