/*
 * Turns a measurement result into the text lines of the report's size, zeta-potential and
 * electric-field sections. SingleResultsFieldSequence and ZetaResultsFieldSequence are resumable
 * sequences. Each call to GenerateNext yields one labelled line, storing the resume point in pc
 * and the line in current; the caller reads LastGenerated after each call that returns 1 and stops
 * on 0. Each optional result is handled three ways: an absent value yields no line, an error
 * yields the label with "-", and a value is formatted through formatFloatEx with a small printf
 * closure. The small FSharpFunc classes are those closures, plus mappers that turn optional
 * measurement values into optional strings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions;
using static Microsoft.FSharp.Core.PrintfModule;
using static Microsoft.FSharp.Collections.SeqModule;

namespace TORRETO.Dynamo.ReportGenerator {
 public static partial class ReportTypes {
  internal sealed partial class SingleResultsFieldSequence : GeneratedSequenceBase<string> {
   /// <summary>
   /// Resumes from pc: 0 starts over, 1–2 are inside the size lines, 3–4 resume at particle
   /// concentration, 5–6 at turbidity, 7–8 finish, and 9 means done. Returns 1 with a line in
   /// current, or 0 when exhausted.
   /// </summary>
   public override int GenerateNext(ref IEnumerable<string> next) {
    // Any pc outside 1..9, including the initial 0, restarts from the cumulants step.
    int stage = (pc >= 1 && pc <= 9) ? pc : 0;
    if (stage == 0) {
     // Cumulants decide the size lines: absent gives none, an error gives a "-" size line followed
     // by the missing-polydispersity lines, and a value gives the formatted average length
     // followed by the polydispersity lines.
     FSharpOption<FSharpResult<Cumulants,string>> cumulantsResult = meas.cumulants;
     IEnumerable<string> fields;
     if (cumulantsResult == null) {
      fields = Empty<string>();
     } else {
      FSharpResult<Cumulants,string> result = cumulantsResult.Value;
      if (result.IsError) {
       fields = Append<string>(Singleton<string>(this.@this.sprintfSize("-")), Delay<string>(MissingPolydispersityLine.Instance));
      } else {
       Cumulants cumulants = result.ResultValue;
       // The average length goes through sizeTransform, is formatted to one decimal place with
       // "%.1f", and sprintfSize wraps the text into the size line.
       double averageLength = this.@this.sizeTransform(cumulants.avLength);
       FSharpFunc<double,string> format = PrintFormatToStringThen<FSharpFunc<double,string>>(new PrintfFormat<FSharpFunc<double,string>, Unit, string, string, double>("%.1f"));
       fields = Append<string>(Singleton<string>(this.@this.sprintfSize(ReportTypes.Private.formatFloatEx(averageLength, new WrappedFormatterA(format)))), Delay<string>(new PolydispersityLine(cumulants)));
      }
     }
     // pc is 1 while the inner enumerator is open, so Close knows it must dispose it.
     this.@enum = fields.GetEnumerator();
     this.pc = 1;
     stage = 2;
    }
    if (stage == 2) {
     // Each inner line is yielded with pc 2, so the next call lands back here and keeps draining
     // the enumerator.
     if (this.@enum.MoveNext()) {
      string field = this.@enum.Current;
      this.pc = 2;
      this.current = field;
      return 1;
     }
     stage = 1;
    }
    if (stage == 1) {
     // pc becomes 9 before disposing, so a later Close does not dispose the same enumerator a
     // second time.
     this.pc = 9;
     Dispose<IEnumerator<string>>(this.@enum);
     this.@enum = null;
     // An absent molar mass skips its line and falls through to particle concentration.
     FSharpOption<FSharpResult<double,string>> molarMass = meas.mw;
     if (molarMass != null) {
      FSharpResult<double,string> result = molarMass.Value;
      if (result.IsError) {
       // pc 3 and 4 both resume at particle concentration; they only record which branch produced
       // the line.
       this.pc = 4;
       this.current = "Molar Mass (kDa): -";
       return 1;
      }
      this.pc = 3;
      // Molar mass is scaled by 0.001 before "%.2f" formatting, e.g. 150000 becomes 150 before it
      // is formatted.
      this.current = PrintFormatToStringThen<FSharpFunc<string,string>>(new PrintfFormat<FSharpFunc<string,string>, Unit, string, string, string>("Molar Mass (kDa): %s")).Invoke(ReportTypes.Private.formatFloatEx(result.ResultValue * 0.001, new WrappedFormatterC(PrintFormatToStringThen<FSharpFunc<double,string>>(new PrintfFormat<FSharpFunc<double,string>, Unit, string, string, double>("%.2f")))));
      return 1;
     }
     stage = 3;
    }
    // Reached either by resuming after a molar-mass line or by falling through when molar mass is
    // absent.
    if (stage == 3 || stage == 4) {
     FSharpOption<FSharpResult<double,string>> particleConcentration = meas.particleConcentration;
     if (particleConcentration != null) {
      FSharpResult<double,string> result = particleConcentration.Value;
      if (result.IsError) {
       this.pc = 6;
       this.current = "Particle Concentration (1/mL): -";
       return 1;
      }
      this.pc = 5;
      // Particle concentration is printed unscaled with one decimal place.
      this.current = PrintFormatToStringThen<FSharpFunc<string,string>>(new PrintfFormat<FSharpFunc<string,string>, Unit, string, string, string>("Particle Concentration (1/mL): %s")).Invoke(ReportTypes.Private.formatFloatEx(result.ResultValue, new WrappedFormatterD(PrintFormatToStringThen<FSharpFunc<double,string>>(new PrintfFormat<FSharpFunc<double,string>, Unit, string, string, double>("%.1f")))));
      return 1;
     }
     stage = 5;
    }
    if (stage == 5 || stage == 6) {
     FSharpOption<FSharpResult<double,string>> turbidity = meas.turbidity;
     if (turbidity != null) {
      FSharpResult<double,string> result = turbidity.Value;
      if (result.IsError) {
       this.pc = 8;
       this.current = "Turbidity (NTU): -";
       return 1;
      }
      this.pc = 7;
      // Turbidity is printed unscaled with two decimal places.
      this.current = PrintFormatToStringThen<FSharpFunc<string,string>>(new PrintfFormat<FSharpFunc<string,string>, Unit, string, string, string>("Turbidity (NTU): %s")).Invoke(ReportTypes.Private.formatFloatEx(result.ResultValue, new WrappedFormatterE(PrintFormatToStringThen<FSharpFunc<double,string>>(new PrintfFormat<FSharpFunc<double,string>, Unit, string, string, double>("%.2f")))));
      return 1;
     }
     stage = 7;
    }
    // After turbidity, or its absence, the sequence is finished; pc 9 makes every later call
    // return 0.
    if (stage == 7 || stage == 8) {
     this.pc = 9;
    }
    this.current = null;
    return 0;
   }
   /// <summary>
   /// Disposes the inner size enumerator if enumeration stopped while it was open, then marks the
   /// sequence finished. pc is set to 9 before Dispose runs, so the loop ends after one pass even
   /// when Dispose throws; that exception is kept and rethrown afterwards.
   /// </summary>
   public override void Close() {
    Exception error = null;
    while (this.pc != 9) {
     try {
      if (this.pc == 1 || this.pc == 2) {
       this.pc = 9;
       Dispose<IEnumerator<string>>(this.@enum);
      }
      this.pc = 9;
      this.current = null;
     } catch (Exception e) {
      error = e;
     }
    }
    if (error != null) throw error;
   }
   /// <summary>
   /// True only while the inner size enumerator is open and still needs disposing.
   /// </summary>
   public override bool CheckClose => this.pc == 1 || this.pc == 2;
   [DebuggerNonUserCode] public override string LastGenerated => this.current;
   /// <summary>
   /// Each new enumeration starts at pc 0 with no enumerator or current line, sharing only the
   /// owner and the measurement.
   /// </summary>
   [DebuggerNonUserCode] public override IEnumerator<string> GetFreshEnumerator() => new SingleResultsFieldSequence(this.@this, meas, null, 0, null);
  }
  /// sections
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public partial class ZetaResultsSection : IReportSection {
   /// Section fields values
   internal FSharpList<string> fields;
   /// <summary>
   /// Length counts the stored lines, and Field is 1-based: Field(1) returns the first line, and n
   /// outside 1..Length makes the list indexer throw.
   /// </summary>
   int IReportSection.Length => this.fields.Length;
   string IReportSection.Field(int n) => this.fields[n - 1];
  }
  [Serializable] internal sealed class ZetaPotentialFormat : FSharpFunc<double,string> {
   /// <summary>
   /// Holds the printf closure; Invoke forwards the value to it unchanged.
   /// </summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<double,string> clo1;
   [DebuggerNonUserCode] internal ZetaPotentialFormat(FSharpFunc<double,string> clo1) => this.clo1 = clo1;
   public override string Invoke(double arg10) => this.clo1.Invoke(arg10);
  }
  [Serializable] internal sealed class ZetaPotentialFormatter : FSharpFunc<double,string> {
   [DebuggerNonUserCode] internal ZetaPotentialFormatter() {}
   /// <summary>
   /// Formats a zeta potential to two decimals through formatFloatEx; one shared Instance serves
   /// all callers because the formatter holds no state.
   /// </summary>
   public override string Invoke(double value) => ReportTypes.Private.formatFloatEx(value, new ZetaPotentialFormat(PrintFormatToStringThen<FSharpFunc<double,string>>(new PrintfFormat<FSharpFunc<double,string>, Unit, string, string, double>("%.2f"))));
   internal static readonly ZetaPotentialFormatter Instance = new ZetaPotentialFormatter();
  }
  [Serializable] internal sealed class MobilityFormat : FSharpFunc<double,string> {
   [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<double,string> clo1;
   [DebuggerNonUserCode] internal MobilityFormat(FSharpFunc<double,string> clo1) => this.clo1 = clo1;
   public override string Invoke(double arg10) => this.clo1.Invoke(arg10);
  }
  [Serializable] internal sealed class MobilityFormatter : FSharpFunc<double,string> {
   [DebuggerNonUserCode] internal MobilityFormatter() {}
   /// <summary>
   /// Mobility uses the same two-decimal formatting as zeta potential.
   /// </summary>
   public override string Invoke(double value) => ReportTypes.Private.formatFloatEx(value, new MobilityFormat(PrintFormatToStringThen<FSharpFunc<double,string>>(new PrintfFormat<FSharpFunc<double,string>, Unit, string, string, double>("%.2f"))));
   internal static readonly MobilityFormatter Instance = new MobilityFormatter();
  }
  [Serializable] internal sealed class ConductivityFormat : FSharpFunc<double,string> {
   [DebuggerBrowsable(DebuggerBrowsableState.Never)] public FSharpFunc<double,string> clo1;
   /// <summary>
   /// Wraps the two-decimal closure used for the conductivity line.
   /// </summary>
   [DebuggerNonUserCode] internal ConductivityFormat(FSharpFunc<double,string> clo1) => this.clo1 = clo1;
   public override string Invoke(double arg10) => this.clo1.Invoke(arg10);
  }
  [Serializable]
  [CompilationMapping(SourceConstructFlags.Closure)]
  internal sealed class ZetaResultsFieldSequence : GeneratedSequenceBase<string> {
   /// <summary>
   /// Measurement whose zeta result drives the lines.
   /// </summary>
   public MeasurementResult meas;
   /// <summary>
   /// Successful zeta result kept between calls; it is set with the first line and cleared after
   /// the conductivity line.
   /// </summary>
   public ZetaPotential zeta;
   [DebuggerBrowsable(DebuggerBrowsableState.Never)] public int pc;
   [DebuggerBrowsable(DebuggerBrowsableState.Never)] public string current;
   public ZetaResultsFieldSequence(MeasurementResult meas, ZetaPotential zeta, int pc, string current) {
    this.meas = meas;
    this.zeta = zeta;
    this.pc = pc;
    this.current = current;
   }
   /// <summary>
   /// Yields three lines in fixed order: zeta potential, mobility, conductivity. pc 1–3 follow the
   /// success path, 4–6 the error path where all three lines end in "-", and 7 is finished; an
   /// absent zeta result yields nothing.
   /// </summary>
   public override int GenerateNext(ref IEnumerable<string> next) {
    switch (this.pc) {
     case 1:
      this.pc = 2;
      // Average mobility goes through formatOptional with the two-decimal mobility formatter.
      this.current = PrintFormatToStringThen<FSharpFunc<string,string>>(new PrintfFormat<FSharpFunc<string,string>, Unit, string, string, string>("Mobility (μm cm/s V): %s")).Invoke(ReportTypes.formatOptional<double>(MobilityFormatter.Instance).Invoke(this.zeta.mu_avg));
      return 1;
     case 2:
      this.pc = 3;
      // Conductivity is formatted directly with formatFloatEx, not through formatOptional.
      this.current = PrintFormatToStringThen<FSharpFunc<string,string>>(new PrintfFormat<FSharpFunc<string,string>, Unit, string, string, string>("Conductivity (mS/cm): %s")).Invoke(ReportTypes.Private.formatFloatEx(this.zeta.conduct, new ConductivityFormat(PrintFormatToStringThen<FSharpFunc<double,string>>(new PrintfFormat<FSharpFunc<double,string>, Unit, string, string, double>("%.2f")))));
      return 1;
     case 3:
      // All three lines have been produced, so the stored result is dropped before finishing.
      this.zeta = null;
      this.pc = 7;
      break;
     case 4:
      this.pc = 5;
      this.current = "Mobility (μm cm/s V): -";
      return 1;
     case 5:
      this.pc = 6;
      this.current = "Conductivity (mS/cm): -";
      return 1;
     case 6:
      this.pc = 7;
      break;
     case 7:
      break;
     default:
      // pc 0, or any unmatched value, starts here by inspecting the zeta result.
      FSharpOption<FSharpResult<ZetaPotential,string>> zetaResult = meas.zeta;
      if (zetaResult == null) {
       this.pc = 7;
       break;
      }
      FSharpResult<ZetaPotential,string> result = zetaResult.Value;
      if (result.IsError) {
       this.pc = 4;
       this.current = "Zeta Potential (mV): -";
       return 1;
      }
      this.zeta = result.ResultValue;
      this.pc = 1;
      this.current = PrintFormatToStringThen<FSharpFunc<string,string>>(new PrintfFormat<FSharpFunc<string,string>, Unit, string, string, string>("Zeta Potential (mV): %s")).Invoke(ReportTypes.formatOptional<double>(ZetaPotentialFormatter.Instance).Invoke(this.zeta.zeta_pot_avg));
      return 1;
    }
    this.current = null;
    return 0;
   }
   public override void Close() {
    this.pc = 7;
   }
   /// <summary>
   /// No inner enumerator is ever opened, so there is nothing to dispose and Close only marks the
   /// sequence finished.
   /// </summary>
   public override bool CheckClose => false;
   [DebuggerNonUserCode] public override string LastGenerated => this.current;
   [DebuggerNonUserCode] public override IEnumerator<string> GetFreshEnumerator() => new ZetaResultsFieldSequence(meas, null, 0, null);
  }
  [Serializable] internal sealed class OptionFormatter<T> : FSharpFunc<FSharpOption<T>,string> {
   public FSharpFunc<T,string> formatter;
   [DebuggerNonUserCode] internal OptionFormatter(FSharpFunc<T,string> formatter) => this.formatter = formatter;
   /// <summary>
   /// An absent value, which F# options represent as null, renders as "-"; a present one goes
   /// through the wrapped formatter.
   /// </summary>
   public override string Invoke(FSharpOption<T> value) {
    if (value == null) return "-";
    return this.formatter.Invoke(value.Value);
   }
  }
  /// sections
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public partial class ZetaSection : IReportSection {
   /// Section fields values
   internal FSharpList<string> fields;
   int IReportSection.Length => this.fields.Length;
   string IReportSection.Field(int n) => this.fields[n - 1];
   /// <summary>
   /// Only ConstantVoltage gets "Constant Voltage"; every other mode is reported as "Constant
   /// Current".
   /// </summary>
   internal string getElectricFieldModeName(ElectricFieldMode efm) => (efm.IsConstantVoltage) ? ("Constant Voltage") : ("Constant Current");
  }
  [Serializable] internal sealed class FirstValueFormat : FSharpFunc<double,string> {
   [DebuggerNonUserCode] internal FirstValueFormat() {}
   public override string Invoke(double v) => PrintFormatToStringThen<FSharpFunc<double,string>>(new PrintfFormat<FSharpFunc<double,string>, Unit, string, string, double>("%.1f")).Invoke(v);
   internal static readonly FirstValueFormat Instance = new FirstValueFormat();
  }
  [Serializable] internal sealed class FirstValueField : FSharpFunc<MeasurementResult,FSharpOption<string>> {
   [DebuggerNonUserCode] internal FirstValueField() {}
   /// <summary>
   /// Formats the electric-field frequency with one decimal place; an absent frequency stays None
   /// instead of becoming "-".
   /// </summary>
   public override FSharpOption<string> Invoke(MeasurementResult meas) => OptionModule.Map<double,string>(
    FirstValueFormat.Instance, meas.electricFieldFrequency
   );
   internal static readonly FirstValueField Instance = new FirstValueField();
  }
  [Serializable] internal sealed class ElectricFieldModeFormat : FSharpFunc<ElectricFieldMode,string> {
   /// <summary>
   /// Section whose getElectricFieldModeName supplies the text; it must be set before Invoke.
   /// </summary>
   [DebuggerBrowsable(DebuggerBrowsableState.Never)] public ZetaSection @this;
   /// <summary>
   /// "%s" passes the mode name through unchanged.
   /// </summary>
   public override string Invoke(ElectricFieldMode v) => PrintFormatToStringThen<FSharpFunc<string,string>>(new PrintfFormat<FSharpFunc<string,string>, Unit, string, string, string>("%s")).Invoke(this.@this.getElectricFieldModeName(v));
  }
  [Serializable] internal sealed class ElectricFieldModeField : FSharpFunc<MeasurementResult,FSharpOption<string>> {
   [DebuggerBrowsable(DebuggerBrowsableState.Never)] public ZetaSection @this;
   public override FSharpOption<string> Invoke(MeasurementResult meas) => OptionModule.Map<ElectricFieldMode,string>(
    new ElectricFieldModeFormat { @this = this.@this }, meas.electricFieldMode
   );
  }
  [Serializable] internal sealed class SecondValueFormat : FSharpFunc<double,string> {
   [DebuggerNonUserCode] internal SecondValueFormat() {}
   public override string Invoke(double v) => PrintFormatToStringThen<FSharpFunc<double,string>>(new PrintfFormat<FSharpFunc<double,string>, Unit, string, string, double>("%.1f")).Invoke(v);
   internal static readonly SecondValueFormat Instance = new SecondValueFormat();
  }
  [Serializable] internal sealed class SecondValueField : FSharpFunc<MeasurementResult,FSharpOption<string>> {
   [DebuggerNonUserCode] internal SecondValueField() {}
   /// <summary>
   /// Formats the voltage amplitude to one decimal place; an absent amplitude stays None.
   /// </summary>
   public override FSharpOption<string> Invoke(MeasurementResult meas) => OptionModule.Map<double,string>(
    SecondValueFormat.Instance, meas.voltageAmplitude
   );
   internal static readonly SecondValueField Instance = new SecondValueField();
  }
  [Serializable] internal sealed class ThirdValueFormat : FSharpFunc<double,string> {
   [DebuggerNonUserCode] internal ThirdValueFormat() {}
   /// <summary>
   /// One decimal place, the same as the first and second value formats.
   /// </summary>
   public override string Invoke(double v) => PrintFormatToStringThen<FSharpFunc<double,string>>(new PrintfFormat<FSharpFunc<double,string>, Unit, string, string, double>("%.1f")).Invoke(v);
   internal static readonly ThirdValueFormat Instance = new ThirdValueFormat();
  }
  [Serializable] internal sealed partial class ThirdValueField : FSharpFunc<MeasurementResult,FSharpOption<string>> {
   [DebuggerNonUserCode] internal ThirdValueField() {}
  }
 }
}
