/*
 * Turns optional measurement values into the labelled text lines and table headers of a particle
 * concentration report. Small function objects each pull one optional number or string from a
 * MeasurementResult and format it, leaving None as None. The string sequences ElectricFieldLines,
 * DetectorLines and ResultTableHeaders emit one line per value that is present, in a fixed order.
 * MeasuredValues yields scattering values from selected measurements. Each sequence is a state
 * machine: GenerateNext advances the int pc, stores the produced item in current and returns 1, or
 * returns 0 at the end, and GetFreshEnumerator starts a new copy at pc 0 so every enumeration
 * restarts from the first item.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace TORRETO.Dynamo.ReportGenerator
{
    public static partial class ReportTypes
    {
        internal sealed partial class ThirdValueField : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            /// <summary>
            /// A None currentAmplitude gives None; a Some value is passed through
            /// ThirdValueFormat.Instance, so missing data never produces text.
            /// </summary>
            public override FSharpOption<string> Invoke(MeasurementResult meas)
            {
                return OptionModule.Map<double, string>(ThirdValueFormat.Instance, meas.currentAmplitude);
            }

            /// <summary>
            /// One shared instance is enough because the function holds no state.
            /// </summary>
            internal static readonly ThirdValueField Instance = new ThirdValueField();
        }

        [Serializable]
        internal sealed class OneDecimalFormatter : FSharpFunc<double, string>
        {
            internal OneDecimalFormatter()
            {
            }

            public override string Invoke(double v)
            {
                // Formats with exactly one digit after the decimal point, so 12.346 becomes "12.3"
                // and 5.0 becomes "5.0"; a new format object is built on every call.
                return PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("%.1f")).Invoke(v);
            }

            /// <summary>
            /// Assigned once by the static constructor and shared by every caller.
            /// </summary>
            internal static readonly OneDecimalFormatter Instance;

            static OneDecimalFormatter()
            {
                Instance = new OneDecimalFormatter();
            }
        }

        [Serializable]
        internal sealed class OneDecimalTextSelector : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            internal OneDecimalTextSelector()
            {
            }

            public override FSharpOption<string> Invoke(MeasurementResult meas)
            {
                // Maps elsCollectionPeriod through the one-decimal formatter, so Some 30.0 gives
                // Some "30.0" and None stays None.
                return OptionModule.Map<double, string>(OneDecimalFormatter.Instance, meas.elsCollectionPeriod);
            }

            internal static readonly OneDecimalTextSelector Instance;

            static OneDecimalTextSelector()
            {
                Instance = new OneDecimalTextSelector();
            }
        }

        [Serializable]
        public partial class ParticleConcSection : IReportSection
        {
            /// <summary>
            /// The section length is the number of stored lines, so an empty list reports a length
            /// of zero.
            /// </summary>
            int ReportTypes.IReportSection.Length => fields.Length;

            /// <summary>
            /// n is 1-based: Field(1) returns the first line, and n of 0 or above Length is outside
            /// the list.
            /// </summary>
            string ReportTypes.IReportSection.Field(int n) => fields[n - 1];

            /// <summary>
            /// The lines, in the order they are served by Field.
            /// </summary>
            internal FSharpList<string> fields;
        }

        /// <summary>
        /// Lazily yields up to five lines in a fixed order: frequency, mode, voltage amplitude,
        /// current amplitude and ELS period. Each line appears only when its option is Some.
        /// Voltage appears only when the mode is "Constant Voltage" and current only when the mode
        /// is "Constant Current". When isUsingAdaptiveCollection is set, every line except
        /// frequency shows "Adaptive" instead of the value.
        /// </summary>
        [Serializable]
        internal sealed class ElectricFieldLines : GeneratedSequenceBase<string>
        {
            public bool isUsingAdaptiveCollection;

            public FSharpOption<string> electricFieldFrequency;

            public FSharpOption<string> electricFieldMode;

            public FSharpOption<string> voltageAmplitude;

            public FSharpOption<string> currentAmplitude;

            public FSharpOption<string> elsCollectionPeriod;

            /// <summary>
            /// Scratch copies of the unwrapped values, held only while the line that used them is
            /// current and cleared on the next step.
            /// </summary>
            public string efm;

            public string va;

            public string ca;

            public string ecp;

            /// <summary>
            /// 0 is the start, 1 is after frequency, 2 or 3 after mode, 4 or 5 after voltage, 6 or
            /// 7 after current, 8 or 9 after period, and 10 is finished; the even or odd choice in
            /// each pair records whether the adaptive text was used.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// The most recently yielded line, or null once the sequence has ended.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string current;

            public ElectricFieldLines(bool isUsingAdaptiveCollection, FSharpOption<string> electricFieldFrequency, FSharpOption<string> electricFieldMode, FSharpOption<string> voltageAmplitude, FSharpOption<string> currentAmplitude, FSharpOption<string> elsCollectionPeriod, string efm, string va, string ca, string ecp, int pc, string current)
            {
                this.isUsingAdaptiveCollection = isUsingAdaptiveCollection;
                this.electricFieldFrequency = electricFieldFrequency;
                this.electricFieldMode = electricFieldMode;
                this.voltageAmplitude = voltageAmplitude;
                this.currentAmplitude = currentAmplitude;
                this.elsCollectionPeriod = elsCollectionPeriod;
                this.efm = efm;
                this.va = va;
                this.ca = ca;
                this.ecp = ecp;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Each step checks pc against an upper bound rather than one value, so a resumed call
            /// skips lines already produced and falls through any missing ones. For example, with
            /// frequency Some "50", mode Some "Constant Current", voltage Some "10", current Some
            /// "2.5", no period and adaptive off, it yields the frequency, mode and current lines
            /// and then returns 0.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<string> next)
            {
                // Frequency can only be the first line, so it is produced only from the start
                // state and never shows "Adaptive".
                if (pc == 0 && electricFieldFrequency != null)
                {
                    pc = 1;
                    current = "Electric Field Frequency (Hz): " + electricFieldFrequency.Value;
                    return 1;
                }

                // pc <= 1 lets the mode line follow the frequency line or come first when
                // frequency is None.
                if (pc <= 1 && electricFieldMode != null)
                {
                    efm = electricFieldMode.Value;
                    if (isUsingAdaptiveCollection)
                    {
                        pc = 2;
                        current = "Electric Field Mode: " + "Adaptive";
                        return 1;
                    }

                    pc = 3;
                    current = "Electric Field Mode: " + efm;
                    return 1;
                }

                // Leaving the mode step drops the scratch copy before later steps run.
                if (pc == 2 || pc == 3)
                    efm = null;

                if (pc <= 3 && voltageAmplitude != null)
                {
                    va = voltageAmplitude.Value;
                    // The comparison is exact and case-sensitive, and a None mode skips the
                    // voltage line even when a voltage value exists.
                    if (electricFieldMode != null && string.Equals(electricFieldMode.Value, "Constant Voltage"))
                    {
                        if (isUsingAdaptiveCollection)
                        {
                            pc = 4;
                            current = "Voltage Amplitude (V): " + "Adaptive";
                            return 1;
                        }

                        pc = 5;
                        current = "Voltage Amplitude (V): " + va;
                        return 1;
                    }

                    // The value was unwrapped but no line was emitted, so the scratch copy is
                    // cleared before falling through to the current step.
                    va = null;
                }

                if (pc == 4 || pc == 5)
                    va = null;

                if (pc <= 5 && currentAmplitude != null)
                {
                    ca = currentAmplitude.Value;
                    // Mirrors the voltage step: the current line needs the mode text to be exactly
                    // "Constant Current".
                    if (electricFieldMode != null && string.Equals(electricFieldMode.Value, "Constant Current"))
                    {
                        if (isUsingAdaptiveCollection)
                        {
                            pc = 6;
                            current = "Current Amplitude (mA): " + "Adaptive";
                            return 1;
                        }

                        pc = 7;
                        current = "Current Amplitude (mA): " + ca;
                        return 1;
                    }

                    // The current amplitude was present but the mode did not match, so nothing is
                    // emitted and the copy is dropped.
                    ca = null;
                }

                if (pc == 6 || pc == 7)
                    ca = null;

                // Unlike voltage and current, the ELS period line does not depend on the mode.
                if (pc <= 7 && elsCollectionPeriod != null)
                {
                    ecp = elsCollectionPeriod.Value;
                    if (isUsingAdaptiveCollection)
                    {
                        pc = 8;
                        current = "ELS Collection Period (s): " + "Adaptive";
                        return 1;
                    }

                    pc = 9;
                    current = "ELS Collection Period (s): " + ecp;
                    return 1;
                }

                if (pc == 8 || pc == 9)
                    ecp = null;

                // State 10 fails every pc check above, so further calls keep returning 0 with
                // current null.
                pc = 10;
                current = null;
                return 0;
            }

            /// <summary>
            /// Jumps to the finished state; there is nothing to release.
            /// </summary>
            public override void Close()
            {
                pc = 10;
            }

            /// <summary>
            /// Nothing is held open, so callers never need to call Close.
            /// </summary>
            public override bool CheckClose => false;

            [DebuggerNonUserCode]
            public override string LastGenerated => current;

            [DebuggerNonUserCode]
            public override IEnumerator<string> GetFreshEnumerator()
            {
                // Copies only the inputs and resets the scratch fields, pc and current, so each
                // enumeration re-reads the options from the first line.
                return new ElectricFieldLines(isUsingAdaptiveCollection, electricFieldFrequency, electricFieldMode, voltageAmplitude, currentAmplitude, elsCollectionPeriod, null, null, null, null, 0, null);
            }
        }

        [Serializable]
        internal sealed class RawTextSelector : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            internal RawTextSelector()
            {
            }

            public override FSharpOption<string> Invoke(MeasurementResult meas)
            {
                // The serial number is already text and is returned unchanged, including None.
                return meas.sampleCellSerialNumber;
            }

            internal static readonly RawTextSelector Instance;

            static RawTextSelector()
            {
                Instance = new RawTextSelector();
            }
        }

        [Serializable]
        internal sealed class GeneralFormatter : FSharpFunc<double, string>
        {
            internal GeneralFormatter()
            {
            }

            public override string Invoke(double c)
            {
                // %g picks a compact general notation for the number; a new format object is built
                // on each call.
                return PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("%g")).Invoke(c);
            }

            internal static readonly GeneralFormatter Instance;

            static GeneralFormatter()
            {
                Instance = new GeneralFormatter();
            }
        }

        [Serializable]
        internal sealed class GeneralTextSelector : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            internal GeneralTextSelector()
            {
            }

            public override FSharpOption<string> Invoke(MeasurementResult meas)
            {
                // Same pattern as the other selectors: None passes through, and Some calibration
                // constant is formatted with %g.
                return OptionModule.Map<double, string>(GeneralFormatter.Instance, meas.cuvetteCalibrationConstant);
            }

            internal static readonly GeneralTextSelector Instance;

            static GeneralTextSelector()
            {
                Instance = new GeneralTextSelector();
            }
        }

        /// <summary>
        /// Lazily yields normalizedStaticScatteringDetector from each measurement in list order. A
        /// measurement is skipped when its cuvetteType tag is 1, 4 or 5, or when the value is None.
        /// </summary>
        [Serializable]
        internal sealed class MeasuredValues : GeneratedSequenceBase<double>
        {
            public FSharpList<MeasurementResult> measurements;

            /// <summary>
            /// The live list enumerator, open only while pc is 1 or 2 and disposed when the walk
            /// ends or Close runs.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<MeasurementResult> @enum;

            /// <summary>
            /// 0 is not started, 1 is iterating, 2 is just yielded, and 3 is finished with the
            /// enumerator disposed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public double current;

            public MeasuredValues(FSharpList<MeasurementResult> measurements, IEnumerator<MeasurementResult> @enum, int pc, double current)
            {
                this.measurements = measurements;
                this.@enum = @enum;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// From pc 0 the enumerator is opened; from pc 1 or 2 the loop resumes where it left
            /// off; pc 3 goes straight to the end result.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<double> next)
            {
                if (pc != 3)
                {
                    if (pc != 1)
                    {
                        if (pc != 2)
                        {
                            IEnumerable<MeasurementResult> source = measurements;
                            @enum = source.GetEnumerator();
                            pc = 1;
                        }

                        while (@enum.MoveNext())
                        {
                            var meas = @enum.Current;
                            int tag = meas.cuvetteType.Tag;
                            // These tag values are skipped before the value is even read.
                            if (tag == 1 || tag == 4 || tag == 5)
                                continue;

                            FSharpOption<double> valueOption = meas.normalizedStaticScatteringDetector;
                            // With three measurements whose tags are 0, 4 and 0 and whose values
                            // are Some 1.2, Some 3.0 and None, only 1.2 is yielded, so the count
                            // can be smaller than the list length.
                            if (valueOption != null)
                            {
                                pc = 2;
                                current = valueOption.Value;
                                return 1;
                            }
                        }
                    }

                    // Once the list is exhausted the enumerator is disposed and nulled, so Close
                    // will not dispose it a second time.
                    pc = 3;
                    @enum?.Dispose();
                    @enum = null;
                }

                // When nothing more is produced, current resets to 0.0 and 0 signals the end.
                current = 0.0;
                return 0;
            }

            /// <summary>
            /// Loops until the finished state, disposing the enumerator only if the walk had
            /// started. Any exception from Dispose is kept and rethrown after pc is final, so a
            /// failed Close does not retry forever.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (pc != 3)
                {
                    try
                    {
                        if (pc != 0)
                        {
                            pc = 3;
                            @enum?.Dispose();
                        }

                        pc = 3;
                        current = 0.0;
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                }

                if (error != null)
                    throw error;
            }

            /// <summary>
            /// True only while an enumerator may still be open, which tells the caller that Close
            /// must run to dispose it.
            /// </summary>
            public override bool CheckClose => pc != 0 && pc != 3;

            [DebuggerNonUserCode]
            public override double LastGenerated => current;

            [DebuggerNonUserCode]
            public override IEnumerator<double> GetFreshEnumerator()
            {
                double a = default;
                // Starts over from pc 0 with no enumerator, so the list is walked again from the
                // beginning.
                return new MeasuredValues(measurements, null, 0, a);
            }
        }

        [Serializable]
        internal sealed class SecondaryFormatter : FSharpFunc<double, string>
        {
            internal SecondaryFormatter()
            {
            }

            public override string Invoke(double s)
            {
                // Same %g formatting as GeneralFormatter, used here for solvent offsets.
                return PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("%g")).Invoke(s);
            }

            internal static readonly SecondaryFormatter Instance;

            static SecondaryFormatter()
            {
                Instance = new SecondaryFormatter();
            }
        }

        [Serializable]
        internal sealed class SecondaryTextSelector : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            internal SecondaryTextSelector()
            {
            }

            public override FSharpOption<string> Invoke(MeasurementResult meas)
            {
                // A None solventOffset stays None; Some is formatted with %g.
                return OptionModule.Map<double, string>(SecondaryFormatter.Instance, meas.solventOffset);
            }

            internal static readonly SecondaryTextSelector Instance;

            static SecondaryTextSelector()
            {
                Instance = new SecondaryTextSelector();
            }
        }

        /// <summary>
        /// Lazily yields up to four lines, each only when its option is Some: serial number,
        /// calibration constant, static scattering and solvent offset.
        /// </summary>
        [Serializable]
        internal sealed class DetectorLines : GeneratedSequenceBase<string>
        {
            public FSharpList<MeasurementResult> measurements;

            public FSharpOption<string> serialNumbers;

            public FSharpOption<string> cuvetteCalibrationConstants;

            public FSharpOption<double> normalizedStaticScatteringDetector;

            public FSharpOption<string> solventOffsets;

            /// <summary>
            /// The scattering value, held while its line is current and reset to 0.0 afterwards.
            /// </summary>
            public double n;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string current;

            public DetectorLines(FSharpList<MeasurementResult> measurements, FSharpOption<string> serialNumbers, FSharpOption<string> cuvetteCalibrationConstants, FSharpOption<double> normalizedStaticScatteringDetector, FSharpOption<string> solventOffsets, double n, int pc, string current)
            {
                this.measurements = measurements;
                this.serialNumbers = serialNumbers;
                this.cuvetteCalibrationConstants = cuvetteCalibrationConstants;
                this.normalizedStaticScatteringDetector = normalizedStaticScatteringDetector;
                this.solventOffsets = solventOffsets;
                this.n = n;
                this.pc = pc;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<string> next)
            {
                if (pc == 0 && serialNumbers != null)
                {
                    pc = 1;
                    current = "Cuvette Serial Number: " + serialNumbers.Value;
                    return 1;
                }

                if (pc <= 1 && cuvetteCalibrationConstants != null)
                {
                    pc = 2;
                    current = "Cuvette Calibration Constant (1 / V cm): " + cuvetteCalibrationConstants.Value;
                    return 1;
                }

                if (pc <= 2 && normalizedStaticScatteringDetector != null)
                {
                    n = normalizedStaticScatteringDetector.Value;
                    // The label depends only on the list size. Exactly one measurement gives
                    // "Normalized ...", while zero or several give "Mean ..."; the value itself is
                    // used as passed in, so with two measurements and n = 0.5 the line reads "Mean
                    // Normalized Static Scattering Detector (V): 0.5".
                    if (measurements.Length == 1)
                    {
                        pc = 3;
                        current = PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("Normalized Static Scattering Detector (V): %g")).Invoke(n);
                        return 1;
                    }

                    pc = 4;
                    current = PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string, double>("Mean Normalized Static Scattering Detector (V): %g")).Invoke(n);
                    return 1;
                }

                // Leaving the scattering step clears the scratch value before the offset step.
                if (pc == 3 || pc == 4)
                    n = 0.0;

                // pc <= 4 lets the offset line follow any earlier line or come first when all
                // earlier options are None.
                if (pc <= 4 && solventOffsets != null)
                {
                    pc = 5;
                    current = "Solvent Offset (V): " + solventOffsets.Value;
                    return 1;
                }

                // State 6 fails every check above, so later calls also return 0.
                pc = 6;
                current = null;
                return 0;
            }

            public override void Close()
            {
                pc = 6;
            }

            public override bool CheckClose => false;

            [DebuggerNonUserCode]
            public override string LastGenerated => current;

            [DebuggerNonUserCode]
            public override IEnumerator<string> GetFreshEnumerator()
            {
                double a = default;
                // Resets n, pc and current, keeping the inputs, so a new enumeration starts at the
                // serial number line.
                return new DetectorLines(measurements, serialNumbers, cuvetteCalibrationConstants, normalizedStaticScatteringDetector, solventOffsets, a, 0, null);
            }
        }

        [Serializable]
        public partial class SingleResultTable
        {
            /// <summary>
            /// Rows counts ranges, not fields.
            /// </summary>
            public int Rows => ranges.Length;

            public int Cols => headers.Length;

            /// <summary>
            /// Column numbers are 1-based: ColumnHeader(1) is the first header.
            /// </summary>
            public string ColumnHeader(int n) => headers[n - 1];

            /// <summary>
            /// Both indices are 1-based, so Field(1, 1) is the first cell of the first row.
            /// </summary>
            public string Field(int row, int col) => fields[row - 1][col - 1];

            internal bool sizeAsDiameter;

            internal FSharpList<Range> ranges;

            internal FSharpList<string> headers;

            internal FSharpList<FSharpList<string>> fields;

            /// <summary>
            /// Passes the table's sizeAsDiameter flag along with the size to sizeTransformFunction.
            /// </summary>
            internal double sizeTransform(double size) => sizeTransformFunction(sizeAsDiameter, size);
        }

        [Serializable]
        internal sealed class RangeHasValue : FSharpFunc<Range, bool>
        {
            internal RangeHasValue()
            {
            }

            /// <summary>
            /// A Range counts as having a value when its aaj field is non-null.
            /// </summary>
            public override bool Invoke(Range range)
            {
                return range.aaj != null;
            }

            internal static readonly RangeHasValue Instance;

            static RangeHasValue()
            {
                Instance = new RangeHasValue();
            }
        }

        [Serializable]
        internal sealed partial class ResultTableHeaders : GeneratedSequenceBase<string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public SingleResultTable @this;

            /// <summary>
            /// Chooses whether the last, particle concentration column is included.
            /// </summary>
            public bool hasPc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string current;

            public override int GenerateNext(ref IEnumerable<string> next)
            {
                // The default branch handles pc 0 and emits "Range" first; the numbered cases each
                // emit the next header.
                switch (pc)
                {
                    case 1:
                        if (@this.sizeAsDiameter)
                        {
                            pc = 2;
                            current = "Diameter (nm)";
                            return 1;
                        }

                        pc = 3;
                        current = "Radius (nm)";
                        return 1;
                    case 2:
                    case 3:
                        pc = 4;
                        current = "% Polydispersity";
                        return 1;
                    case 4:
                        pc = 5;
                        current = "% Intensity";
                        return 1;
                    case 5:
                        pc = 6;
                        current = "% Mass";
                        return 1;
                    case 6:
                        // Without hasPc the sequence ends here, directly after "% Mass".
                        if (hasPc)
                        {
                            pc = 7;
                            // The header text embeds two HTML line breaks, so it is meant for HTML
                            // output.
                            current = "Part. Conc.<br><br>(1/mL)";
                            return 1;
                        }

                        pc = 8;
                        current = null;
                        return 0;
                    // Both the concentration state and the finished state end the sequence, so
                    // repeated calls keep returning 0.
                    case 7:
                    case 8:
                        pc = 8;
                        current = null;
                        return 0;
                    default:
                        pc = 1;
                        current = "Range";
                        return 1;
                }
            }

            public override void Close()
            {
                // Jumps to the finished state; nothing needs releasing.
                pc = 8;
            }

            public override bool CheckClose => false;

            [DebuggerNonUserCode]
            public override string LastGenerated => current;

            [DebuggerNonUserCode]
            public override IEnumerator<string> GetFreshEnumerator()
            {
                // A new copy starting at pc 0 with no current header, reusing the same table and
                // flag.
                return new ResultTableHeaders(@this, hasPc, 0, null);
            }
        }

        /// <summary>
        /// Wraps another double-to-string function and returns its result unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ForwardingFormatter : FSharpFunc<double, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<double, string> inner;

            [DebuggerNonUserCode]
            internal ForwardingFormatter(FSharpFunc<double, string> inner)
            {
                this.inner = inner;
            }

            public override string Invoke(double value)
            {
                return inner.Invoke(value);
            }
        }
    }
}
