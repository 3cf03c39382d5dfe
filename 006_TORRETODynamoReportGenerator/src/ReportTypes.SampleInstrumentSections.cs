/*
 * Builds the plain-text lines of a report's sample and instrument sections. SampleSectionLines is
 * a resumable sequence: each GenerateNext call advances the integer state in pc, stores one
 * "Label: value" line in current and returns 1, or returns 0 once the lines run out; optional
 * lines are skipped when their option is None. InstrumentSection holds instrument settings and
 * exposes its prepared fields through IReportSection with 1-based indexing, and it is changed by
 * building a new instance. The remaining small function objects each pull one value out of a
 * MeasurementResult, and the *Format classes turn numbers or flags into fixed-precision or Yes/No
 * text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core.CompilerServices;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

#nullable disable

namespace TORRETO.Dynamo.ReportGenerator
{
    public static partial class ReportTypes
    {
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class SampleSectionLines
          : GeneratedSequenceBase<string>
        {
            /// <summary>
            /// Owning sample section; the sequence reads only its timestamp and fileName, for the
            /// first two lines.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ReportTypes.SampleSection @this;
            /// <summary>
            /// The first three value fields are emitted unconditionally, so a null here becomes an
            /// empty value after the label rather than a skipped line.
            /// </summary>
            public string solvents;
            public string ris;
            public string viscosities;
            /// <summary>
            /// Optional fields from here on use None (null at runtime) to mean "omit this line";
            /// Some is always printed except where a later state adds an extra condition.
            /// </summary>
            public FSharpOption<string> concentrations;
            public FSharpOption<string> dndcs;
            public FSharpOption<string> dielectricConstantModels;
            public FSharpOption<string> dielectricConstants;
            public FSharpOption<string> zetaPotentialModel;
            public FSharpOption<string> ionicStrengths;
            public FSharpOption<string> zetaRh;
            /// <summary>
            /// Holds "Yes" or "No" text; state 12 compares it by ordinal string equality, so any
            /// other spelling or casing suppresses the Rh line.
            /// </summary>
            public FSharpOption<string> useRhFromDlsMeasurement;
            public FSharpOption<string> sampleNames;
            public FSharpOption<string> materialNames;
            public FSharpOption<string> realRIs;
            public FSharpOption<string> imaginaryRIs;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string current;

            /// <summary>
            /// Returns 1 when current holds a new line and 0 when the sequence is over; the next
            /// parameter is never assigned. The order of states fixes the order of lines in the
            /// report: date and time, file name, sample, solvent, solvent RI, viscosity, then the
            /// optional lines.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<string> next)
            {
                // The loop exists for the optional states: when one has nothing to emit it breaks
                // out of the switch with pc already advanced, and the loop re-enters at the next
                // state instead of returning an empty line.
                while (true)
                {
                    switch (this.pc)
                    {
                        case 1:
                            this.pc = 2;
                            this.current = "File Name: " + this.@this.fileName;
                            return 1;
                        case 2:
                            this.pc = 3;
                            // A missing sample name still yields a line, printed as "Sample: N/A",
                            // unlike the later optional values which drop the whole line.
                            this.current = "Sample: " + OptionModule.DefaultValue("N/A", this.sampleNames);
                            return 1;
                        case 3:
                            this.pc = 4;
                            this.current = "Solvent: " + this.solvents;
                            return 1;
                        case 4:
                            this.pc = 5;
                            this.current = "Solvent Refractive Index: " + this.ris;
                            return 1;
                        case 5:
                            this.pc = 6;
                            this.current = "Solvent Viscosity (cP): " + this.viscosities;
                            return 1;
                        case 6:
                            this.pc = 7;
                            // Example: with concentrations None and dndcs Some "0.185", this state
                            // sets pc to 7 and breaks, the loop enters case 7, and the call
                            // returns "dn/dc (mL/g): 0.185" in the same GenerateNext call.
                            if (this.concentrations != null)
                            {
                                this.current = "Concentration (mg/mL): " + this.concentrations.Value;
                                return 1;
                            }
                            // Falls through to the loop with pc already at 7, so a skipped line
                            // costs no extra call.
                            break;
                        case 7:
                            this.pc = 8;
                            if (this.dndcs != null)
                            {
                                this.current = "dn/dc (mL/g): " + this.dndcs.Value;
                                return 1;
                            }
                            break;
                        case 8:
                            this.pc = 9;
                            if (this.dielectricConstantModels != null)
                            {
                                this.current = "Dielectric Constant Model: " + this.dielectricConstantModels.Value;
                                return 1;
                            }
                            break;
                        case 9:
                            this.pc = 10;
                            if (this.dielectricConstants != null)
                            {
                                this.current = "Dielectric Constant: " + this.dielectricConstants.Value;
                                return 1;
                            }
                            break;
                        case 10:
                            this.pc = 11;
                            if (this.zetaPotentialModel != null)
                            {
                                this.current = "Zeta Potential Model: " + this.zetaPotentialModel.Value;
                                return 1;
                            }
                            break;
                        case 11:
                            this.pc = 12;
                            // Ionic strength is shown only for the "Henry" zeta potential model;
                            // with no model or any other model name the line is dropped even if a
                            // strength value is present.
                            if (this.ionicStrengths != null && this.zetaPotentialModel != null
                                && string.Equals(this.zetaPotentialModel.Value, "Henry"))
                            {
                                this.current = "Ionic Strength (mM): " + this.ionicStrengths.Value;
                                return 1;
                            }
                            break;
                        case 12:
                            this.pc = 13;
                            // Rh is printed only when the Rh-from-DLS flag is present and reads
                            // "No"; a "Yes" flag or a missing flag hides the line.
                            if (this.zetaRh != null && this.useRhFromDlsMeasurement != null
                                && string.Equals(this.useRhFromDlsMeasurement.Value, "No"))
                            {
                                this.current = "Rh (nm): " + this.zetaRh.Value;
                                return 1;
                            }
                            break;
                        case 13:
                            this.pc = 14;
                            if (this.materialNames != null)
                            {
                                this.current = "Material: " + this.materialNames.Value;
                                return 1;
                            }
                            break;
                        case 14:
                            this.pc = 15;
                            if (this.realRIs != null)
                            {
                                this.current = "Real Refractive Index: " + this.realRIs.Value;
                                return 1;
                            }
                            break;
                        case 15:
                            this.pc = 16;
                            if (this.imaginaryRIs != null)
                            {
                                this.current = "Imaginary Refractive Index: " + this.imaginaryRIs.Value;
                                return 1;
                            }
                            break;
                        // Every optional state has been tried, so the sequence ends here and moves
                        // to the terminal state.
                        case 16:
                            this.pc = 17;
                            this.current = null;
                            return 0;
                        // Terminal state: further calls keep returning 0, so enumerating past the
                        // end is harmless.
                        case 17:
                            this.current = null;
                            return 0;
                        // Entered only when pc is 0, that is on the first call after
                        // GetFreshEnumerator; it emits the date and time line and moves to state
                        // 1.
                        default:
                            this.pc = 1;
                            this.current = "Collection Date and Time: " + this.@this.timestamp;
                            return 1;
                    }
                }
            }

            /// <summary>
            /// Forces the terminal state so any later GenerateNext call reports the end at once.
            /// </summary>
            public override void Close()
            {
                this.pc = 17;
            }

            /// <summary>
            /// False because the sequence holds no resource that needs releasing when enumeration
            /// stops early.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    return false;
                }
            }

            /// <summary>
            /// Valid only after GenerateNext has returned 1; after the end it is null.
            /// </summary>
            [DebuggerNonUserCode]
            public override string LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Each enumeration gets its own copy of every captured value with pc 0 and current
            /// null, so two enumerations of the same sequence keep separate positions and both
            /// start at the date and time line.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<string> GetFreshEnumerator()
            {
                return new ReportTypes.SampleSectionLines(this.@this, this.solvents, this.ris, this.viscosities, this.concentrations, this.dndcs, this.dielectricConstantModels, this.dielectricConstants, this.zetaPotentialModel, this.ionicStrengths, this.zetaRh, this.useRhFromDlsMeasurement, this.sampleNames, this.materialNames, this.realRIs, this.imaginaryRIs, 0, null);
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.ObjectType)]
        public partial class InstrumentSection : IReportSection
        {
            internal FSharpOption<double> zetaScatteringAngle;
            internal double wavelength;
            internal string serialNumber;
            internal FSharpOption<double> pressure;
            internal FSharpOption<string> @operator;
            /// <summary>
            /// Measurement results this section was built from; UpdateOperatorAndComments hands
            /// them to the new section unchanged.
            /// </summary>
            internal FSharpList<ReportTypes.MeasurementResult> measurements;
            internal string instrumentType;
            internal FSharpOption<int> generation;
            internal double dlsScatteringAngle;
            internal FSharpOption<string> comments;
            /// <summary>
            /// Text rows served through IReportSection; the interface index n maps to fields[n -
            /// 1].
            /// </summary>
            internal FSharpList<string> fields;
            /// <summary>
            /// Empty string when no operator is set, so callers never receive null for a missing
            /// operator.
            /// </summary>
            public string Operator
            {
                get
                {
                    FSharpOption<string> a = this.@operator;
                    if (a != null)
                    {
                        return a.Value;
                    }
                    return "";
                }
            }
            /// <summary>
            /// Same None-to-empty-string rule as Operator.
            /// </summary>
            public string Comments
            {
                get
                {
                    FSharpOption<string> a = this.comments;
                    if (a != null)
                    {
                        return a.Value;
                    }
                    return "";
                }
            }

            /// <summary>
            /// Builds a new section with the same measurements, instrument data, angles,
            /// wavelength, generation and pressure, replacing only operator and comments; this
            /// instance is left as it is. The new strings go through mapStringToOption before they
            /// are stored as options.
            /// </summary>
            [CompilationArgumentCounts(new int[] { 1, 1 })]
            public ReportTypes.InstrumentSection UpdateOperatorAndComments(string newOperator, string newComments)
            {
                return new ReportTypes.InstrumentSection(this.measurements, this.instrumentType, this.serialNumber, this.dlsScatteringAngle, this.zetaScatteringAngle, this.wavelength, ReportTypes.mapStringToOption(newOperator), ReportTypes.mapStringToOption(newComments), this.generation, this.pressure);
            }
            /// <summary>
            /// Row count is the number of prepared fields, which Field indexes from 1 up to this
            /// value.
            /// </summary>
            int IReportSection.Length
            {
                get
                {
                    return this.fields.Length;
                }
            }

            /// <summary>
            /// One-based: Field(1) returns fields[0]; n of 0 or above Length lies outside the list.
            /// </summary>
            string IReportSection.Field(int n)
            {
                return this.fields[n - 1];
            }
        }

        /// <summary>
        /// Stateless selector that returns the measurement's collectedByVersion text; a single
        /// shared Instance is used.
        /// </summary>
        [Serializable]
        internal sealed class CollectedByText
          : FSharpFunc<ReportTypes.MeasurementResult, string>
        {
            [DebuggerNonUserCode]
            internal CollectedByText()
            {
            }

            /// <summary>
            /// Returns the stored string as is, with no formatting or null handling.
            /// </summary>
            public override string Invoke(ReportTypes.MeasurementResult meas)
            {
                return meas.collectedByVersion;
            }

            internal static readonly ReportTypes.CollectedByText Instance = new ReportTypes.CollectedByText();
        }

        [Serializable]
        internal sealed class SavedByText
          : FSharpFunc<ReportTypes.MeasurementResult, string>
        {
            [DebuggerNonUserCode]
            internal SavedByText()
            {
            }

            public override string Invoke(ReportTypes.MeasurementResult meas)
            {
                return meas.savedByVersion;
            }

            /// <summary>
            /// Shared instance of the savedByVersion selector, which works like CollectedByText but
            /// reads a different field.
            /// </summary>
            internal static readonly ReportTypes.SavedByText Instance = new ReportTypes.SavedByText();
        }

        [Serializable]
        internal sealed class FirmwareText
          : FSharpFunc<ReportTypes.MeasurementResult, string>
        {
            [DebuggerNonUserCode]
            internal FirmwareText()
            {
            }

            public override string Invoke(ReportTypes.MeasurementResult meas)
            {
                return meas.firmwareVersion;
            }

            /// <summary>
            /// Shared instance of the firmwareVersion selector; like the other version selectors it
            /// returns the stored string unchanged.
            /// </summary>
            internal static readonly ReportTypes.FirmwareText Instance = new ReportTypes.FirmwareText();
        }
        [Serializable]
        internal sealed class LaserPowerText
          : FSharpFunc<ReportTypes.MeasurementResult, string>
        {
            [DebuggerNonUserCode]
            internal LaserPowerText()
            {
            }

            public override string Invoke(ReportTypes.MeasurementResult meas)
            {
                // Formats laserPower with one decimal place, so 25.04 becomes "25.0".
                return PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string>("%.1f")).Invoke(meas.laserPower);
            }

            internal static readonly ReportTypes.LaserPowerText Instance = new ReportTypes.LaserPowerText();
        }
        [Serializable]
        internal sealed class DndcOption
          : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            [DebuggerNonUserCode]
            internal DndcOption()
            {
            }

            public override FSharpOption<string> Invoke(ReportTypes.MeasurementResult meas)
            {
                // None when the sample has no dndc value; a present value is turned into text by
                // FormatGeneralValue rather than by a fixed-precision format.
                return OptionModule.Map<double, string>(ReportTypes.FormatGeneralValue.Instance, meas.sample.dndc);
            }

            internal static readonly ReportTypes.DndcOption Instance = new ReportTypes.DndcOption();
        }

        [Serializable]
        internal sealed class DielectricConstantModelOption
          : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            [DebuggerNonUserCode]
            internal DielectricConstantModelOption()
            {
            }

            public override FSharpOption<string> Invoke(ReportTypes.MeasurementResult meas)
            {
                // Returns the sample's model option directly, so None passes through and the value
                // is not reformatted.
                return meas.sample.dielectricConstantModel;
            }

            internal static readonly ReportTypes.DielectricConstantModelOption Instance = new ReportTypes.DielectricConstantModelOption();
        }

        [Serializable]
        internal sealed class DielectricConstantFormat
          : FSharpFunc<double, string>
        {
            [DebuggerNonUserCode]
            internal DielectricConstantFormat()
            {
            }

            public override string Invoke(double d)
            {
                // One decimal place, so a dielectric constant of 78.54 becomes "78.5".
                return PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string>("%.1f")).Invoke(d);
            }

            internal static readonly ReportTypes.DielectricConstantFormat Instance = new ReportTypes.DielectricConstantFormat();
        }

        [Serializable]
        internal sealed class DielectricConstantOption
          : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            [DebuggerNonUserCode]
            internal DielectricConstantOption()
            {
            }

            public override FSharpOption<string> Invoke(ReportTypes.MeasurementResult meas)
            {
                // Map runs the formatter only for Some, so a missing dielectric constant stays
                // None rather than becoming text.
                return OptionModule.Map<double, string>(ReportTypes.DielectricConstantFormat.Instance, meas.sample.dielectricConstant);
            }

            internal static readonly ReportTypes.DielectricConstantOption Instance = new ReportTypes.DielectricConstantOption();
        }

        [Serializable]
        internal sealed class ZetaPotentialModelOption
          : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            [DebuggerNonUserCode]
            internal ZetaPotentialModelOption()
            {
            }

            public override FSharpOption<string> Invoke(ReportTypes.MeasurementResult meas)
            {
                // Passes the model name through unchanged; its exact text matters because a value
                // of "Henry" is what lets the ionic strength line appear.
                return meas.sample.zetaPotentialModel;
            }

            internal static readonly ReportTypes.ZetaPotentialModelOption Instance = new ReportTypes.ZetaPotentialModelOption();
        }
        [Serializable]
        internal sealed class IonicStrengthFormat
          : FSharpFunc<double, string>
        {
            [DebuggerNonUserCode]
            internal IonicStrengthFormat()
            {
            }

            public override string Invoke(double i)
            {
                // One decimal place, so 10 becomes "10.0".
                return PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string>("%.1f")).Invoke(i);
            }

            internal static readonly ReportTypes.IonicStrengthFormat Instance = new ReportTypes.IonicStrengthFormat();
        }

        [Serializable]
        internal sealed class IonicStrengthOption
          : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            [DebuggerNonUserCode]
            internal IonicStrengthOption()
            {
            }

            public override FSharpOption<string> Invoke(ReportTypes.MeasurementResult meas)
            {
                // None stays None; Some strength becomes Some one-decimal text via
                // IonicStrengthFormat.
                return OptionModule.Map<double, string>(ReportTypes.IonicStrengthFormat.Instance, meas.sample.ionicStrength);
            }

            internal static readonly ReportTypes.IonicStrengthOption Instance = new ReportTypes.IonicStrengthOption();
        }

        [Serializable]
        internal sealed class RhFormat
          : FSharpFunc<double, string>
        {
            [DebuggerNonUserCode]
            internal RhFormat()
            {
            }

            public override string Invoke(double rh)
            {
                // Two decimal places, so an Rh of 12.3 becomes "12.30".
                return PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string>("%.2f")).Invoke(rh);
            }

            internal static readonly ReportTypes.RhFormat Instance = new ReportTypes.RhFormat();
        }

        [Serializable]
        internal sealed class RhOption
          : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            [DebuggerNonUserCode]
            internal RhOption()
            {
            }

            public override FSharpOption<string> Invoke(ReportTypes.MeasurementResult meas)
            {
                // Reads the sample's zetaRh; a missing value stays None.
                return OptionModule.Map<double, string>(ReportTypes.RhFormat.Instance, meas.sample.zetaRh);
            }

            internal static readonly ReportTypes.RhOption Instance = new ReportTypes.RhOption();
        }

        [Serializable]
        internal sealed class YesNoFormat
          : FSharpFunc<bool, string>
        {
            [DebuggerNonUserCode]
            internal YesNoFormat()
            {
            }

            /// <summary>
            /// Maps true to "Yes" and false to "No", the exact strings the sample sequence compares
            /// against.
            /// </summary>
            public override string Invoke(bool rh)
            {
                if (rh)
                {
                    return "Yes";
                }
                return "No";
            }

            internal static readonly ReportTypes.YesNoFormat Instance = new ReportTypes.YesNoFormat();
        }

        [Serializable]
        internal sealed class UseRhFromDlsOption
          : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            [DebuggerNonUserCode]
            internal UseRhFromDlsOption()
            {
            }

            public override FSharpOption<string> Invoke(ReportTypes.MeasurementResult meas)
            {
                // Reads the flag from the measurement itself rather than from its sample; Some
                // true gives Some "Yes", Some false gives Some "No", and None stays None.
                return OptionModule.Map<bool, string>(ReportTypes.YesNoFormat.Instance, meas.useRhFromDlsMeasurement);
            }

            internal static readonly ReportTypes.UseRhFromDlsOption Instance = new ReportTypes.UseRhFromDlsOption();
        }

        [Serializable]
        internal sealed class SampleNameOption
          : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            [DebuggerNonUserCode]
            internal SampleNameOption()
            {
            }

            public override FSharpOption<string> Invoke(ReportTypes.MeasurementResult meas)
            {
                // Sample name option returned unchanged; the sample sequence shows "N/A" when it
                // is None.
                return meas.sample.name;
            }

            internal static readonly ReportTypes.SampleNameOption Instance = new ReportTypes.SampleNameOption();
        }

        [Serializable]
        internal sealed class MaterialNameOption
          : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            [DebuggerNonUserCode]
            internal MaterialNameOption()
            {
            }

            public override FSharpOption<string> Invoke(ReportTypes.MeasurementResult meas)
            {
                // Material name option returned unchanged, with no formatting.
                return meas.sample.materialName;
            }

            internal static readonly ReportTypes.MaterialNameOption Instance = new ReportTypes.MaterialNameOption();
        }
        [Serializable]
        internal sealed class RealRiFormat
          : FSharpFunc<double, string>
        {
            [DebuggerNonUserCode]
            internal RealRiFormat()
            {
            }

            public override string Invoke(double ri)
            {
                // Two decimal places, so a real refractive index of 1.5 becomes "1.50".
                return PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string>("%.2f")).Invoke(ri);
            }

            internal static readonly ReportTypes.RealRiFormat Instance = new ReportTypes.RealRiFormat();
        }

        [Serializable]
        internal sealed class RealRiOption
          : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            [DebuggerNonUserCode]
            internal RealRiOption()
            {
            }

            public override FSharpOption<string> Invoke(ReportTypes.MeasurementResult meas)
            {
                // Missing real RI stays None; present values get the two-decimal format.
                return OptionModule.Map<double, string>(ReportTypes.RealRiFormat.Instance, meas.sample.realRI);
            }

            internal static readonly ReportTypes.RealRiOption Instance = new ReportTypes.RealRiOption();
        }

        [Serializable]
        internal sealed class ImaginaryRiFormat
          : FSharpFunc<double, string>
        {
            [DebuggerNonUserCode]
            internal ImaginaryRiFormat()
            {
            }

            public override string Invoke(double ri)
            {
                // Same two-decimal format as the real part, so 0.001 becomes "0.00".
                return PrintfModule.PrintFormatToStringThen<FSharpFunc<double, string>>(new PrintfFormat<FSharpFunc<double, string>, Unit, string, string>("%.2f")).Invoke(ri);
            }

            internal static readonly ReportTypes.ImaginaryRiFormat Instance = new ReportTypes.ImaginaryRiFormat();
        }

        [Serializable]
        internal sealed class ImaginaryRiOption
          : FSharpFunc<MeasurementResult, FSharpOption<string>>
        {
            [DebuggerNonUserCode]
            internal ImaginaryRiOption()
            {
            }

            public override FSharpOption<string> Invoke(ReportTypes.MeasurementResult meas)
            {
                // Missing imaginary RI stays None; present values get the two-decimal format.
                return OptionModule.Map<double, string>(ReportTypes.ImaginaryRiFormat.Instance, meas.sample.imaginaryRI);
            }

            internal static readonly ReportTypes.ImaginaryRiOption Instance = new ReportTypes.ImaginaryRiOption();
        }
    }
}
