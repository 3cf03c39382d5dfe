using System;
using Microsoft.FSharp.Core;

// Written for this build from the callers: members the files use that no file defines.
namespace TORRETO.Dynamo.ReportGenerator
{
  public static partial class API
  {
    /// <summary>
    /// What the HTML is made from: the report and the page data around it (fields as read by
    /// reportModelHashCode and the views).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ReportModel
    {
      internal ReportTypes.Report content;
      internal string stylesheetPath;
      internal string sampleName;
      internal FSharpOption<string> recordName;
      internal FSharpOption<string> userLocation;
      internal FSharpOption<string> userId;
      internal DateTime processedTime;
      // Read by the page title (the logo, base64 PNG) and ReportNotes; nothing in this program
      // supplies them, so generatePdf gives "" and None.
      internal string MelsaliaLogo;
      internal FSharpOption<string> PrimaryText;
      internal FSharpOption<string> SecondaryText;
      internal FSharpOption<string> TypeSpecificText;

      public ReportModel(ReportTypes.Report content, string stylesheetPath, string sampleName, FSharpOption<string> recordName, FSharpOption<string> userLocation, FSharpOption<string> userId, DateTime processedTime, string melsaliaLogo, FSharpOption<string> primaryText, FSharpOption<string> secondaryText, FSharpOption<string> typeSpecificText)
      {
        this.MelsaliaLogo = melsaliaLogo;
        this.PrimaryText = primaryText;
        this.SecondaryText = secondaryText;
        this.TypeSpecificText = typeSpecificText;
        this.content = content;
        this.stylesheetPath = stylesheetPath;
        this.sampleName = sampleName;
        this.recordName = recordName;
        this.userLocation = userLocation;
        this.userId = userId;
        this.processedTime = processedTime;
      }
    }
  }
}

namespace TORRETO.Dynamo.ReportGenerator
{
  using System.Collections;
  using System.Collections.Generic;
  using Microsoft.FSharp.Collections;

  public static partial class ReportTypes
  {
    /// <summary>A regularization size range (fields as read: aac index .. aaj particle concentration).</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Range : IEquatable<Range>, IStructuralEquatable
    {
      internal int aac;
      internal double aad;
      internal double aae;
      internal double aaf;
      internal double aag;
      internal double aah;
      internal double aai;
      internal FSharpOption<FSharpResult<double, string>> aaj;

      public Range(int index, double lowRadius, double highRadius, double radius, double percentPolydispersity, double percentIntensity, double percentMass, FSharpOption<FSharpResult<double, string>> particleConcentration)
      {
        aac = index; aad = lowRadius; aae = highRadius; aaf = radius; aag = percentPolydispersity; aah = percentIntensity; aai = percentMass; aaj = particleConcentration;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int index => aac;

      public int GetHashCode(IEqualityComparer comp) => hashRange(comp, this, null);
      public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      public bool Equals(object obj, IEqualityComparer comp) => equalsRange(this, obj, comp, null);
      public bool Equals(Range obj) => equalsRange(this, obj, LanguagePrimitives.GenericEqualityERComparer, null);
      public override bool Equals(object obj) => Equals(obj as Range);
    }

    /// <summary>Cumulants result: aak the mean size (read as avLength), aal the polydispersity in %.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Cumulants
    {
      internal double aak;
      internal double aal;
      public double avLength => aak;

      public Cumulants(double radius, double percentPolydispersity) { aak = radius; aal = percentPolydispersity; }
    }

    /// <summary>Zeta potential result, under the names its readers use.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class ZetaPotential
    {
      internal double conduct;
      internal FSharpOption<double> mu_avg;
      internal FSharpOption<double> zeta_pot_avg;
      internal FSharpOption<double> effectiveCharge;

      public ZetaPotential(double conductivity, FSharpOption<double> mobility, FSharpOption<double> potential, FSharpOption<double> effectiveCharge)
      {
        conduct = conductivity; mu_avg = mobility; zeta_pot_avg = potential; this.effectiveCharge = effectiveCharge;
      }
    }

    public sealed partial class Regularization
    {
      internal FSharpList<Range> aaq;
      internal FSharpList<ReguDataPoint> aar;
      public FSharpList<Range> Ranges => aaq;
      public FSharpList<ReguDataPoint> dataPoints => aar;

      public Regularization(FSharpList<Range> ranges, FSharpList<ReguDataPoint> rawResults) { aaq = ranges; aar = rawResults; }
    }

    public sealed partial class ReguDataPoint
    {
      public ReguDataPoint(double radius, double percentIntensity) { _radius = radius; _percentIntensity = percentIntensity; }

      Tuple<double, double> key => Tuple.Create(_radius, _percentIntensity);
      public int CompareTo(ReguDataPoint obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
      public int CompareTo(object obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);
      /// <summary>
      /// radius is compared first and percentIntensity only on a tie. obj must be a non-null
      /// ReguDataPoint, or the cast or the key read throws.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) => ((IStructuralComparable)key).CompareTo(((ReguDataPoint)obj).key, comp);
      public int GetHashCode(IEqualityComparer comp) => ((IStructuralEquatable)key).GetHashCode(comp);
      public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      public bool Equals(object obj, IEqualityComparer comp) => obj is ReguDataPoint o && ((IStructuralEquatable)key).Equals(o.key, comp);
      public bool Equals(ReguDataPoint obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);
      /// <summary>
      /// The ER comparer counts NaN as equal to NaN, so points holding NaN still equal themselves.
      /// </summary>
      public override bool Equals(object obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);
    }

    public sealed partial class MeasurementResult
    {
      /// <summary>
      /// This array order is the order of the hash and equality checks, and it lists every field. A
      /// new field must be added here too, or two results differing only in that field compare
      /// equal.
      /// </summary>
      object[] items => new object[] { ts, cups, zs, rgls, mgrp, cf, acfg, mw_, pc, nm, cbv, svbv, fmv, dqis, samp, cn, ctype, wc, sct, temp, ndi, lp, cvol, scsn, ccc, pcc, nssd, ssi, so, ctc, turb, zpa, zmt, zrh, eff, efm, uri, va, ca, ecp, mob, ec };
      public int GetHashCode(IEqualityComparer comp) => LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, items);
      public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      public bool Equals(object obj, IEqualityComparer comp) => obj is MeasurementResult o && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, items, o.items);
      public bool Equals(MeasurementResult obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);
      public override bool Equals(object obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);
    }
  }
}

namespace TORRETO.Dynamo.ReportGenerator
{
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;
  using Microsoft.FSharp.Collections;

  public static partial class ReportTypes
  {
    /// <summary>
    /// A 50 nm radius is shown as a 100 nm diameter. A radius passes through unchanged.
    /// </summary>
    internal static double sizeTransformFunction(bool sizeAsDiameter, double size) => sizeAsDiameter ? size * 2.0 : size;

    /// <summary>The one value all measurements share, "Multiple" when they differ, None when none
    /// has it (makeUniqueOptionalField's "" for all missing becomes None through mapStringToOption).</summary>
    internal static FSharpOption<string> uniqueField(FSharpList<MeasurementResult> measurements, FSharpFunc<MeasurementResult, FSharpOption<string>> field) =>
      OptionModule.Bind(FuncConvert.FromFunc<string, FSharpOption<string>>(mapStringToOption), makeUniqueOptionalField(ListModule.Map(field, measurements)));

    internal static FSharpOption<string> uniqueText(FSharpList<MeasurementResult> measurements, Func<MeasurementResult, string> text) =>
      uniqueField(measurements, FuncConvert.FromFunc<MeasurementResult, FSharpOption<string>>(m => FSharpOption<string>.Some(text(m))));

    internal static string formatG(double value) => FormatGeneralValue.Instance.Invoke(value);

    /// <summary>Section with the sample details of the measurements.</summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public class SampleSection : IReportSection
    {
      internal string fileName;
      internal string timestamp;
      internal FSharpList<string> fields;

      public SampleSection(FSharpList<MeasurementResult> measurements, string fileName)
      {
        this.fileName = fileName;
        // Each distinct second appears once, in the order first seen, in invariant format so the
        // result does not depend on the machine's culture. With no measurements the result is "".
        this.timestamp = measurements.IsEmpty ? "" : string.Join(", ", measurements.Select(m => m.timestamp.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).Distinct());
        FSharpOption<string> unique(FSharpFunc<MeasurementResult, FSharpOption<string>> f) => uniqueField(measurements, f);
        // "N/A" stands in wherever uniqueText gives None.
        string text(Func<MeasurementResult, string> f) => OptionModule.DefaultValue("N/A", uniqueText(measurements, f));
        this.fields = SeqModule.ToList(new SampleSectionLines(this,
          text(m => m.sample.solvent), text(m => formatG(m.sample.ri)), text(m => formatG(m.sample.viscosity)),
          unique(FuncConvert.FromFunc<MeasurementResult, FSharpOption<string>>(m => OptionModule.Map(FormatGeneralValue.Instance, m.sample.concentration))),
          unique(DndcOption.Instance), unique(DielectricConstantModelOption.Instance), unique(DielectricConstantOption.Instance),
          unique(ZetaPotentialModelOption.Instance), unique(IonicStrengthOption.Instance), unique(RhOption.Instance), unique(UseRhFromDlsOption.Instance),
          unique(SampleNameOption.Instance), unique(MaterialNameOption.Instance), unique(RealRiOption.Instance), unique(ImaginaryRiOption.Instance), 0, null));
      }

      int IReportSection.Length => fields.Length;
      /// <summary>
      /// Field numbers are 1-based: Field(1) is fields[0]. sectionView counts from 1 to match.
      /// </summary>
      string IReportSection.Field(int n) => fields[n - 1];
    }

    internal sealed partial class SampleSectionLines
    {
      public SampleSectionLines(SampleSection @this, string solvents, string ris, string viscosities, FSharpOption<string> concentrations, FSharpOption<string> dndcs, FSharpOption<string> dielectricConstantModels, FSharpOption<string> dielectricConstants, FSharpOption<string> zetaPotentialModel, FSharpOption<string> ionicStrengths, FSharpOption<string> zetaRh, FSharpOption<string> useRhFromDlsMeasurement, FSharpOption<string> sampleNames, FSharpOption<string> materialNames, FSharpOption<string> realRIs, FSharpOption<string> imaginaryRIs, int pc, string current)
      {
        this.@this = @this; this.solvents = solvents; this.ris = ris; this.viscosities = viscosities; this.concentrations = concentrations; this.dndcs = dndcs;
        this.dielectricConstantModels = dielectricConstantModels; this.dielectricConstants = dielectricConstants; this.zetaPotentialModel = zetaPotentialModel;
        this.ionicStrengths = ionicStrengths; this.zetaRh = zetaRh; this.useRhFromDlsMeasurement = useRhFromDlsMeasurement; this.sampleNames = sampleNames;
        this.materialNames = materialNames; this.realRIs = realRIs; this.imaginaryRIs = imaginaryRIs; this.pc = pc; this.current = current;
      }
    }

    public partial class InstrumentSection
    {
      public InstrumentSection(FSharpList<MeasurementResult> measurements, string instrumentType, string serialNumber, double dlsScatteringAngle, FSharpOption<double> zetaScatteringAngle, double wavelength, FSharpOption<string> @operator, FSharpOption<string> comments, FSharpOption<int> generation, FSharpOption<double> pressure)
      {
        this.measurements = measurements; this.instrumentType = instrumentType; this.serialNumber = serialNumber; this.dlsScatteringAngle = dlsScatteringAngle;
        this.zetaScatteringAngle = zetaScatteringAngle; this.wavelength = wavelength; this.@operator = @operator; this.comments = comments;
        this.generation = generation; this.pressure = pressure;
        string text(FSharpFunc<MeasurementResult, string> f) => OptionModule.DefaultValue("N/A", uniqueText(measurements, f.Invoke));
        // Some 3 gives " Gen 3". None gives "", so nothing is appended.
        string genStr = generation == null ? "" : " Gen " + generation.Value.ToString(CultureInfo.InvariantCulture);
        this.fields = SeqModule.ToList(InstrumentFields(this, text(CollectedByText.Instance), text(SavedByText.Instance), text(FirmwareText.Instance), text(LaserPowerText.Instance), genStr));
      }
    }

    /// <summary>
    /// An empty list gives 0.0, because Enumerable.Average throws on an empty sequence.
    /// </summary>
    internal static double meanOf(FSharpList<MeasurementResult> measurements, Func<MeasurementResult, double> value) =>
      measurements.IsEmpty ? 0.0 : measurements.Average(value);

    public partial class SizeSection
    {
      public SizeSection(FSharpList<MeasurementResult> measurements, double percentDLSData, FSharpOption<double> equilibrationTime, FSharpOption<bool> pressurized)
      {
        // The well count comes from the first measurement only. The others are not compared.
        FSharpOption<int> wellCount = measurements.IsEmpty ? null : measurements.Head.wellCount;
        this.fields = SeqModule.ToList(SizeFields(measurements, percentDLSData, equilibrationTime, pressurized,
          uniqueField(measurements, FuncConvert.FromFunc<MeasurementResult, FSharpOption<string>>(CuvetteNameOf)),
          uniqueField(measurements, FuncConvert.FromFunc<MeasurementResult, FSharpOption<string>>(CuvetteVolumeOf)),
          uniqueField(measurements, FuncConvert.FromFunc<MeasurementResult, FSharpOption<string>>(SampleCellsOf)),
          string.Join(", ", measurements.Select(TemperatureText).Distinct()), wellCount, meanOf(measurements, m => m.normalizedDLSIntensity) * 0.001));
      }
    }

    public partial class TurbiditySection
    {
      public TurbiditySection(FSharpList<MeasurementResult> measurements)
      {
        this.fields = SeqModule.ToList(TurbidityFields(uniqueField(measurements, FuncConvert.FromFunc<MeasurementResult, FSharpOption<string>>(CalibrationTextOf))));
      }
    }

    public partial class MolarMassSection
    {
      public MolarMassSection(FSharpList<MeasurementResult> measurements)
      {
        // A measurement without plate constants gives None rather than an empty string.
        FSharpOption<string> plateConstants = uniqueField(measurements, FuncConvert.FromFunc<MeasurementResult, FSharpOption<string>>(m =>
          m.plateCalibrationConstant.IsEmpty ? null : FSharpOption<string>.Some(string.Join(", ", IdentityList.Instance.Invoke(MapValueList.Instance.Invoke(m))))));
        this.fields = SeqModule.ToList(new InstrumentSettingsSequence(measurements, uniqueField(measurements, RawTextSelector.Instance),
          uniqueField(measurements, MapFirstGeneralOption.Instance), Private.mean(SeqModule.ToList(new SelectedMeasurementValues(measurements, null, 0, 0.0))),
          uniqueField(measurements, MapKiloCountOption.Instance), uniqueField(measurements, MapSecondGeneralOption.Instance), plateConstants, 0.0, 0, null));
      }
    }

    public partial class ParticleConcSection
    {
      public ParticleConcSection(FSharpList<MeasurementResult> measurements)
      {
        this.fields = SeqModule.ToList(new DetectorLines(measurements, uniqueField(measurements, RawTextSelector.Instance),
          uniqueField(measurements, GeneralTextSelector.Instance), Private.mean(SeqModule.ToList(new MeasuredValues(measurements, null, 0, 0.0))),
          uniqueField(measurements, SecondaryTextSelector.Instance), 0.0, 0, null));
      }
    }

    public partial class SingleResultsSection
    {
      public SingleResultsSection(MeasurementResult meas, bool sizeAsDiameter)
      {
        this.sizeAsDiameter = sizeAsDiameter;
        this.fields = SeqModule.ToList(new SingleResultsFieldSequence(this, meas, null, 0, null));
      }
    }

    internal sealed partial class SingleResultsFieldSequence
    {
      public SingleResultsFieldSequence(SingleResultsSection @this, MeasurementResult meas, IEnumerator<string> @enum, int pc, string current)
      {
        this.@this = @this; this.meas = meas; this.@enum = @enum; this.pc = pc; this.current = current;
      }
    }

    public partial class ZetaResultsSection
    {
      public ZetaResultsSection(MeasurementResult meas)
      {
        this.fields = SeqModule.ToList(new ZetaResultsFieldSequence(meas, null, 0, null));
      }
    }

    public partial class ZetaSection
    {
      public ZetaSection(FSharpList<MeasurementResult> measurements, double percentELSData, bool showMeasurementDetails, bool isUsingAdaptiveCollection)
      {
        var lines = new List<string>();
        if (showMeasurementDetails)
        {
          // The count and temperature lines appear only when showMeasurementDetails is set. The
          // ELS line below always appears.
          lines.Add("Number of Measurements: " + measurements.Length.ToString(CultureInfo.InvariantCulture));
          lines.Add("Temperature (°C): " + string.Join(", ", measurements.Select(TemperatureText).Distinct()));
        }
        // "Mean " is prefixed unless there is exactly one measurement, including when there are
        // none. F1 gives one decimal, so 87.26 becomes "87.3".
        lines.Add((measurements.Length == 1 ? "" : "Mean ") + "% ELS Data Used for Calculations: " + percentELSData.ToString("F1", CultureInfo.InvariantCulture));
        lines.AddRange(new ElectricFieldLines(isUsingAdaptiveCollection, uniqueField(measurements, FirstValueField.Instance),
          uniqueField(measurements, new ElectricFieldModeField { @this = this }), uniqueField(measurements, SecondValueField.Instance),
          uniqueField(measurements, ThirdValueField.Instance), uniqueField(measurements, OneDecimalTextSelector.Instance), null, null, null, null, 0, null));
        this.fields = ListModule.OfSeq(lines);
      }
    }

    public partial class SingleResultTable
    {
      public SingleResultTable(FSharpList<Range> ranges, bool sizeAsDiameter)
      {
        this.ranges = ranges;
        this.sizeAsDiameter = sizeAsDiameter;
        // The same hasPc feeds both the headers and the rows. If they differed, the cells would
        // not line up under their headings.
        bool hasPc = ListModule.Exists(RangeHasValue.Instance, ranges);
        this.headers = SeqModule.ToList(new ResultTableHeaders(this, hasPc, 0, null));
        this.fields = SeqModule.ToList(new RangeRowsSequence(this, hasPc, null, 0, null));
      }
    }

    internal sealed partial class ResultTableHeaders
    {
      public ResultTableHeaders(SingleResultTable @this, bool hasPc, int pc, string current) { this.@this = @this; this.hasPc = hasPc; this.pc = pc; this.current = current; }
    }

    internal sealed partial class RangeRowSequence
    {
      public RangeRowSequence(SingleResultTable @this, bool hasPc, Range range, int pc, string current) { this.@this = @this; this.hasPc = hasPc; this.range = range; this.pc = pc; this.current = current; }
    }

    internal sealed partial class RangeRowsSequence
    {
      public RangeRowsSequence(SingleResultTable @this, bool hasPc, IEnumerator<Range> @enum, int pc, FSharpList<string> current) { this.@this = @this; this.hasPc = hasPc; this.@enum = @enum; this.pc = pc; this.current = current; }
    }

    public partial class MultipleResultsTable
    {
      public MultipleResultsTable(FSharpList<MeasurementResult> results, bool sizeAsDiameter)
      {
        // A measurement with no result, an Error result or a None value is skipped. The lists can
        // therefore be shorter than results, and their positions do not match measurement
        // positions.
        FSharpList<double> oks<T>(Func<MeasurementResult, FSharpOption<FSharpResult<T, string>>> get, Func<T, FSharpOption<double>> value) =>
          ListModule.OfSeq(results.Select(get).Where(r => r != null && r.Value.IsOk).Select(r => value(r.Value.ResultValue)).Where(v => v != null).Select(v => v.Value));
        this.sizeAsDiameter = sizeAsDiameter;
        this.hasCumulants = ListModule.Exists(ResultPresentFilter.Instance, results);
        this.hasTurbidity = ListModule.Exists(SecondResultPresentFilter.Instance, results);
        // These flags are true even when a measurement's only value is an Error. The result lists
        // below keep only Ok values.
        this.hasMw = results.Any(m => m.mw != null);
        this.hasPc = results.Any(m => m.particleConcentration != null);
        this.hasZeta = results.Any(m => m.zeta != null);
        this.radiusResults = oks(m => m.cumulants, c => FSharpOption<double>.Some(sizeTransformFunction(sizeAsDiameter, c.aak)));
        this.polyDResults = oks(m => m.cumulants, c => FSharpOption<double>.Some(c.aal));
        this.pcResults = oks(m => m.particleConcentration, FSharpOption<double>.Some);
        // The molar mass is scaled by 0.001, so 150000 becomes 150.
        this.mwResults = oks(m => m.mw, v => FSharpOption<double>.Some(v * 0.001));
        this.turbidityResults = oks(m => m.turbidity, FSharpOption<double>.Some);
        this.zetaMobilityResults = oks(m => m.zeta, z => z.mu_avg);
        this.zetaPotentialResults = oks(m => m.zeta, z => z.zeta_pot_avg);
        this.zetaConductivityResults = oks(m => m.zeta, z => FSharpOption<double>.Some(z.conduct));
        this.zetaEffectiveCharge = oks(m => m.zeta, z => z.effectiveCharge);
        // Ranges of every Ok regularization are concatenated. Missing or Error regularizations add
        // nothing.
        this.ranges = ListModule.OfSeq(results.Where(m => m.regularization != null && m.regularization.Value.IsOk).SelectMany(m => m.regularization.Value.ResultValue.Ranges));
        // Distinct indices in ascending order: ranges with indices 2, 1, 2 give [1, 2].
        this.rangeIndicies = ListModule.OfSeq(this.ranges.Select(r => r.aac).Distinct().OrderBy(i => i));
        this.statNames = ListModule.OfArray(new[] { "Mean", "S", "%S", "Min", "Max" });
      }
    }
  }
}

namespace TORRETO.Dynamo.ReportGenerator
{
  using System.Collections.Generic;
  using System.Globalization;
  using Giraffe.ViewEngine;
  using Microsoft.FSharp.Collections;
  using static Giraffe.ViewEngine.HtmlElements;
  using static TORRETO.Dynamo.ReportGenerator.ReportTypes;

  public static partial class ReportTypes
  {
    internal static partial class Private
    {
      internal sealed partial class FloatFormatter1 { public override string Invoke(double value) => format.Invoke(value); }
      internal sealed partial class FloatFormatter2 { public override string Invoke(double value) => format.Invoke(value); }
      internal sealed partial class FloatFormatter3 { public override string Invoke(double value) => format.Invoke(value); }
    }
  }

  public static partial class API
  {
    internal sealed partial class SizeSectionText { public override string Invoke(SizeSection s) => ((IReportSection)s).Field(n); }
    internal sealed partial class MolarMassSectionText { public override string Invoke(MolarMassSection s) => ((IReportSection)s).Field(n); }
    internal sealed partial class ZetaSectionDiameterText { public override string Invoke(ZetaSection s) => ((IReportSection)s).Field(n); }
    internal sealed partial class ParticleConcSectionText { public override string Invoke(ParticleConcSection s) => ((IReportSection)s).Field(n); }
    internal sealed partial class TurbiditySectionText { public override string Invoke(TurbiditySection s) => ((IReportSection)s).Field(n); }
    internal sealed partial class ZetaSectionPotentialText { public override string Invoke(ZetaSection s) => ((IReportSection)s).Field(n); }
    internal sealed partial class SingleResultsSectionText { public override string Invoke(SingleResultsSection s) => ((IReportSection)s).Field(n); }
    internal sealed partial class ZetaResultsSectionText { public override string Invoke(ZetaResultsSection s) => ((IReportSection)s).Field(n); }

    /// <summary>The title lines: report kind, sample name, record, processing time and user.</summary>
    internal sealed partial class ModelTextSequence
    {
      public ReportModel model;
      public int pc;
      public string current;

      public ModelTextSequence(ReportModel model, int pc, string current) { this.model = model; this.pc = pc; this.current = current; }

      public override int GenerateNext(ref IEnumerable<string> next)
      {
        this.pc = 4;
        next = lines(model);
        return 2;
      }

      public override void Close() { this.pc = 4; }

      static IEnumerable<string> lines(ReportModel model)
      {
        yield return model.content.Type + " Report";
        yield return "Sample: " + model.sampleName;
        // The Record line appears only when recordName is set. Processed always follows the Sample
        // line.
        if (model.recordName != null) yield return "Record: " + model.recordName.Value;
        // The invariant format keeps the time independent of the machine's culture. " by" and "
        // at" are added only when the user id or location is set.
        yield return "Processed: " + model.processedTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
          + (model.userId == null ? "" : " by " + model.userId.Value) + (model.userLocation == null ? "" : " at " + model.userLocation.Value);
      }
    }

    /// <summary>The title column: the first title line as the heading, the others as paragraphs.</summary>
    internal sealed partial class an
    {
      public ReportModel model;
      public int pc;
      public XmlNode current;

      public an(ReportModel model, int pc, XmlNode current) { this.model = model; this.pc = pc; this.current = current; }

      public override int GenerateNext(ref IEnumerable<XmlNode> next)
      {
        this.pc = 1;
        // Only the first line, "<Type> Report", gets the report-title id. The rest are plain
        // paragraphs.
        next = SeqModule.MapIndexed(FuncConvert.FromFunc<int, string, XmlNode>((i, line) =>
          HtmlElements.p.Invoke(i == 0 ? ListModule.Singleton(Attributes._id.Invoke("report-title")) : FSharpList<XmlAttribute>.Empty).Invoke(ListModule.Singleton(str.Invoke(line)))),
          new ModelTextSequence(model, 0, null));
        return 2;
      }

      public override void Close() { this.pc = 1; }
    }

    internal sealed partial class ResultsTableSequence
    {
      public override int GenerateNext(ref IEnumerable<XmlNode> next)
      {
        this.pc = 8;
        // A single-result table never has the particle-concentration column and has zero
        // statistics rows.
        bool tableHasPc = model.content.table is ReportTable.MultipleResultsTableCase m && m.item.hasPc;
        int nStats = model.content.table is ReportTable.MultipleResultsTableCase t ? t.item.statNames.Length : 0;
        next = tableHistBodyRows(model, tableHasCumulants, tableHasPc, tableHasTurbidity, tableHasMw, tableHasZeta, nRanges, nStats, splitAfter);
        return 2;
      }
    }

    internal sealed partial class ResultsTableColumnsSequence
    {
      public override int GenerateNext(ref IEnumerable<XmlNode> next)
      {
        this.pc = 1;
        next = getRangeTableHeadings(tableHasCumulants, tableHasPc, tableHasTurbidity, tableHasMw, tableHasZeta, sizeAsDiameter, nRanges, splitAfter);
        return 2;
      }

      public override void Close() { this.pc = 1; }
      public override bool CheckClose => false;
      public override XmlNode LastGenerated => this.current;
      /// <summary>
      /// The new instance starts at pc 0 with no current value, so every enumeration rebuilds the
      /// headings from the start.
      /// </summary>
      public override IEnumerator<XmlNode> GetFreshEnumerator() =>
        new ResultsTableColumnsSequence(tableHasCumulants, tableHasPc, tableHasTurbidity, tableHasMw, tableHasZeta, sizeAsDiameter, nRanges, splitAfter, null, 0, null);
    }

    internal static partial class Graphing
    {
      /// <summary>A chart point as the chart renderer reads it.</summary>
      [Serializable]
      internal sealed class ChartPoint<X, Y>
      {
        public X x { get; }
        public Y y { get; }
        public ChartPoint(X x, Y y) { this.x = x; this.y = y; }
      }

      /// <summary>A chart series as the chart renderer reads it.</summary>
      [Serializable]
      internal sealed class ChartSeries<C, D, N, T>
      {
        public C color { get; }
        public D data { get; }
        public N name { get; }
        public T type { get; }
        public ChartSeries(C color, D data, N name, T type) { this.color = color; this.data = data; this.name = name; this.type = type; }
      }
    }
  }
}

namespace TORRETO.Dynamo.ReportGenerator
{
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using Microsoft.FSharp.Collections;
  using TORRETO.FsUtilities;
  using Pb = TORRETO.Dynamo.ProtocolBuffers;

  public static partial class Cpp
  {
    internal static partial class Private
    {
      // The messages follow "default means absent": zero, false and "" stand for no value.
      internal static FSharpOption<double> getFloatOption(double value) => value == 0.0 ? null : FSharpOption<double>.Some(value);

      /// <summary>
      /// A genuine zero is also read as absent. A concentration of 0, for example, becomes None.
      /// </summary>
      internal static FSharpOption<int> getIntOption(int value) => value == 0 ? null : FSharpOption<int>.Some(value);

      /// <summary>
      /// Both null and "" become None.
      /// </summary>
      internal static FSharpOption<string> getStringOption(string value) => string.IsNullOrEmpty(value) ? null : FSharpOption<string>.Some(value);

      internal static FSharpOption<FSharpResult<ReportTypes.Cumulants, string>> getCumulants(Pb.Report.Cumulants c) =>
        c == null ? null : getOptionalResult(c.ResultType, FSharpFunc<Unit, ReportTypes.Cumulants>.FromConverter(_ =>
          new ReportTypes.Cumulants(MeasurementUnits.addUnits(c.Radius), c.PercentPolydispersity)));

      internal static FSharpOption<FSharpResult<ReportTypes.Regularization, string>> getRegularization(Pb.Report.Regularization r) =>
        r == null ? null : getOptionalResult(r.ResultType, FSharpFunc<Unit, ReportTypes.Regularization>.FromConverter(_ =>
          new ReportTypes.Regularization(getRanges(r.Ranges), getRawResults(r.RawResults))));

      internal static FSharpOption<ReportTypes.MobilityGraph> getMobilityGraph(Pb.Report.MobilityGraph g)
      {
        // A graph is absent when HasMobilityGraph is false, even if the message holds data.
        if (g == null || !g.HasMobilityGraph)
          return null;
        FSharpList<ReportTypes.MobilityDataPoint> points(IEnumerable<Pb.Report.MobilityDataPoint> data) =>
          ListModule.OfSeq(data.Select(p => new ReportTypes.MobilityDataPoint(p.Frequency, p.Spectrum)));
        return FSharpOption<ReportTypes.MobilityGraph>.Some(new ReportTypes.MobilityGraph(g.DopplerShift.ToArray(), g.FittedGraphData.ToArray(),
          points(g.PositiveData), points(g.NegativeData), g.XAxisRange, g.Shift));
      }

      /// <summary>
      /// An ACF with no points counts as no graph, so it is neither drawn nor counted.
      /// </summary>
      internal static FSharpOption<ReportTypes.AcfGraph> getAcfGraph(Pb.Report.AcfGraph g) =>
        g == null || g.Data.Count == 0 ? null : FSharpOption<ReportTypes.AcfGraph>.Some(new ReportTypes.AcfGraph(g.MinCutoff,
          ListModule.OfSeq(g.Data.Select(p => new ReportTypes.AcfDataPoint(p.Time, p.Correlation)))));

      internal static ReportTypes.Sample getSample(Pb.Sample.Sample s)
      {
        // A missing sample reads as a default message. Every optional field is then None, while
        // solvent, ri and viscosity keep their defaults.
        s = s ?? new Pb.Sample.Sample();
        return new ReportTypes.Sample(s.Solvent, s.Ri, s.Visc, getFloatOption(s.Concentration), getFloatOption(s.Dndc), getFloatOption(s.DielectricConstant),
          getStringOption(s.DielectricConstantModel), getFloatOption(s.IonicStrength), getStringOption(s.Name), getStringOption(s.MaterialName),
          getFloatOption(s.RealRI), getFloatOption(s.ImaginaryRI), getStringOption(s.ZetaPotentialModel), getFloatOption(s.ZetaRH));
      }

      internal static FSharpOption<ReportTypes.TurbidityCalibration> getTurbidityCalibration(Pb.Common.TurbidityCalibration t) =>
        t == null ? null : FSharpOption<ReportTypes.TurbidityCalibration>.Some(new ReportTypes.TurbidityCalibration(t.Slope, t.Offset, t.LaserPower));
    }
  }

  public static partial class ReportTypes
  {
    // Field-by-field structural comparison and equality for the records whose generated
    // comparers are called but not present.
    static object[] sampleItems(Sample s) => new object[] { s._ri, s._viscosity, s._concentration, s._dndc, s._dielectricConstant, s._dielectricConstantModel, s._ionicStrength, s._name, s._materialName, s._realRI, s._imaginaryRI, s._zetaPotentialModel, s._zetaRh };
    static object[] turbidityItems(TurbidityCalibration t) => new object[] { t._slope, t._offset, t._laserPower };
    static object[] mobilityRest(MobilityGraph g) => new object[] { g._negativeData, g._xAxisRange, g._shift };

    /// <summary>
    /// Arrays are compared element by element in order, and the first difference decides. The order
    /// of the item arrays above therefore sets the comparison priority.
    /// </summary>
    static int compareItems(IComparer comp, object[] a, object[] b) => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, a, b);

    internal static int CompareTurbidityCalibrations(TurbidityCalibration @this, TurbidityCalibration obj, Unit unitVar) => compareItems(LanguagePrimitives.GenericComparer, turbidityItems(@this), turbidityItems(obj));
    internal static int CompareTurbidityCalibrationsWith(IComparer comp, TurbidityCalibration @this, TurbidityCalibration obj, Unit unitVar) => compareItems(comp, turbidityItems(@this), turbidityItems(obj));
    // After the solvent, which the callers compare first.
    internal static int CompareSampleFields(Sample @this, Sample obj, Unit unitVar) => compareItems(LanguagePrimitives.GenericComparer, sampleItems(@this), sampleItems(obj));
    internal static int CompareSampleFieldsWith(IComparer comp, Sample @this, Sample obj, Unit unitVar) => compareItems(comp, sampleItems(@this), sampleItems(obj));
    // After the solvent, ri, viscosity and concentration, which the caller checks first.
    internal static bool SampleFieldsEqual(Sample @this, Sample obj, Unit unitVar) => LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(sampleItems(@this).Skip(3).ToArray(), sampleItems(obj).Skip(3).ToArray());
    // After the fields up to the dielectric constant, which the caller checks first.
    internal static bool SampleFieldsEqualWith(Sample @this, Sample obj, IEqualityComparer comp, Unit unitVar) => LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, sampleItems(@this).Skip(5).ToArray(), sampleItems(obj).Skip(5).ToArray());
    // negativeData, xAxisRange and shift, after the fields the callers compare first.
    internal static int CompareMobilityGraphRest(MobilityGraph @this, MobilityGraph obj, Unit unitVar) => compareItems(LanguagePrimitives.GenericComparer, mobilityRest(@this), mobilityRest(obj));
    internal static int CompareMobilityGraphRestWithComparer(IComparer comp, MobilityGraph @this, MobilityGraph obj, Unit unitVar) => compareItems(comp, mobilityRest(@this), mobilityRest(obj));
    /// <summary>
    /// A null obj is unequal. All six fields are checked here, not just the rest that the comparers
    /// use.
    /// </summary>
    internal static bool EqualsMobilityGraph(MobilityGraph @this, MobilityGraph obj, Unit unitVar) =>
      obj != null && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(new object[] { @this._dopplerShift, @this._fittedData, @this._positiveData, @this._negativeData, @this._xAxisRange, @this._shift },
                                                                             new object[] { obj._dopplerShift, obj._fittedData, obj._positiveData, obj._negativeData, obj._xAxisRange, obj._shift });

    internal static partial class AcfSmoothing
    {
      /// <summary>Moving average over `interval` points (MovingAverageStep); an interval of 1 or more
      /// than the data leaves the data as it is.</summary>
      internal static double[] smoothAcf(int interval, double[] data)
      {
        // The same array is returned, not a copy. This also covers empty data, since any interval
        // above 1 then exceeds the length.
        if (interval <= 1 || interval > data.Length)
          return data;
        double sum = 0.0;
        // The first window's sum seeds the unfold state (0, interval, sum). For example, interval
        // 3 over [1, 2, 4, 8] starts with sum 7.
        for (int i = 0; i < interval; i++) sum += data[i];
        return ArrayModule.Unfold(new MovingAverageStep(data, interval), Tuple.Create(0, interval, sum));
      }
    }

    internal static partial class Private
    {
      /// <summary>One term of the sample variance: the squared distance from the mean over the degrees of freedom.</summary>
      internal static double ahv(double div, double mean, double value) => (value - mean) * (value - mean) / div;
    }
  }
}

namespace TORRETO.Dynamo.ReportGenerator
{
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using Giraffe.ViewEngine;
  using Microsoft.FSharp.Collections;
  using Newtonsoft.Json;
  using static Giraffe.ViewEngine.HtmlElements;
  using static TORRETO.Dynamo.ReportGenerator.ReportTypes;

  public static partial class API
  {
    /// <summary>
    /// An absent section has 0 fields, so its view shows only the title.
    /// </summary>
    static int sectionLength<T>(FSharpOption<T> section) where T : IReportSection => section == null ? 0 : section.Value.Length;

    /// <summary>A results column: its title, then one paragraph per field of the section.</summary>
    static IEnumerable<XmlNode> sectionView(string title, int length, Func<int, string> field)
    {
      yield return HtmlElements.p.Invoke(ListModule.Singleton(Attributes._class.Invoke("column-title"))).Invoke(ListModule.Singleton(str.Invoke(title)));
      // Runs from 1 to length inclusive, because IReportSection.Field is 1-based.
      for (int n = 1; n <= length; n++)
        yield return HtmlElements.p.Invoke(FSharpList<XmlAttribute>.Empty).Invoke(ListModule.Singleton(str.Invoke(field(n))));
    }

    internal static IEnumerable<XmlNode> zetaPotentialView(ReportModel model) => sectionView("Zeta Potential", sectionLength(model.content.zetaSection), n => zetaField(model, n));

    internal static IEnumerable<XmlNode> pcView(ReportModel model) => sectionView("Particle Concentration", sectionLength(model.content.particleConcSection), n => concField(model, n));

    internal static IEnumerable<XmlNode> turbidityView(ReportModel model) => sectionView("Turbidity", sectionLength(model.content.turbiditySection), n => turbidityField(model, n));

    /// <summary>The statistics names of a multiple-results table (none for a single result).</summary>
    internal static IEnumerable<string> StatsHeaders(ReportModel model) =>
      model.content.table is ReportTable.MultipleResultsTableCase m ? (IEnumerable<string>)m.item.statNames : Enumerable.Empty<string>();

    /// <summary>The regularization ranges of the statistics table: "Range i: [low - high nm]" lines.</summary>
    internal static IEnumerable<XmlNode> StatisticsHeader(ReportModel model)
    {
      if (!(model.content.table is ReportTable.MultipleResultsTableCase m))
        yield break;
      // Ranges are numbered from 1 up to m.item.Ranges inclusive. rangeIndex maps each position to
      // the index that is shown.
      for (int i = 1; i <= m.item.Ranges; i++)
      {
        yield return str.Invoke("Range " + rangeIndex(model, i).ToString(CultureInfo.InvariantCulture) + ": " + m.item.ReguRange(i));
        yield return br.Invoke(FSharpList<XmlAttribute>.Empty);
      }
    }

    /// <summary>The statistics table: headings, then one row per statistic (ranges up to the split).</summary>
    internal static IEnumerable<XmlNode> StatisticsTable(ReportModel model, bool tableHasCumulants, bool tableHasPc, bool tableHasTurbidity, bool tableHasMw, bool tableHasZeta, bool hasNoRanges, bool sizeAsDiameter, int nRanges, int nStats, int splitAfter)
    {
      // The empty first heading sits above the column of statistic names.
      var headings = FSharpList<XmlNode>.Cons(th.Invoke(FSharpList<XmlAttribute>.Empty).Invoke(FSharpList<XmlNode>.Empty),
        SeqModule.ToList(getRangeTableHeadings(tableHasCumulants, tableHasPc, tableHasTurbidity, tableHasMw, tableHasZeta, sizeAsDiameter, nRanges, splitAfter)));
      yield return table.Invoke(ListModule.Singleton(Attributes._id.Invoke("statistics-table"))).Invoke(ListModule.OfArray(new[]
      {
        thead.Invoke(FSharpList<XmlAttribute>.Empty).Invoke(ListModule.Singleton(tr.Invoke(FSharpList<XmlAttribute>.Empty).Invoke(headings))),
        tbody.Invoke(FSharpList<XmlAttribute>.Empty).Invoke(SeqModule.ToList(tableHistBodyRows(model, tableHasCumulants, tableHasPc, tableHasTurbidity, tableHasMw, tableHasZeta, nRanges, nStats, splitAfter)))
      }));
    }

    /// <summary>The heading row of the table holding the ranges after the split.</summary>
    internal static IEnumerable<XmlNode> SplitTableHeadings(ReportModel model, bool tableHasTurbidity, bool sizeAsDiameter, int nRanges, int splitAfterInc)
    {
      // The empty first cell lines up with the row-label column, as in StatisticsTable.
      var cells = new List<XmlNode> { th.Invoke(FSharpList<XmlAttribute>.Empty).Invoke(FSharpList<XmlNode>.Empty) };
      // Inclusive at both ends. With splitAfterInc 4 and nRanges 6, ranges 4, 5 and 6 give nine
      // cells after the empty one, plus one more for turbidity.
      for (int range = splitAfterInc; range <= nRanges; range++)
      {
        cells.Add(headingCell(sizeAsDiameter ? "Diameter" : "Radius", "(nm)"));
        cells.Add(headingCell("PD (%)"));
        cells.Add(headingCell("% Intensity"));
      }
      if (tableHasTurbidity)
        cells.Add(headingCell("Turbidity", "(NTU)"));
      yield return tr.Invoke(FSharpList<XmlAttribute>.Empty).Invoke(ListModule.OfSeq(cells));
    }

    internal const int graphWidth = 600;
    internal const int graphHeight = 400;

    /// <summary>Graph n (1-based) of those the report shows, ACF, size distribution and mobility in
    /// that order, as a base64 PNG from the chart renderer; null when there is none.</summary>
    internal static string graphImage(ReportModel model, int n)
    {
      var graphs = new List<Func<FSharpOption<string>>>();
      ReportTypes.Report report = model.content;
      if (report.HasAcfGraph) graphs.Add(() => Graphing.renderAcfGraph(report.autoscaleAcfs, graphWidth, graphHeight, report.results));
      if (report.HasReguGraph) graphs.Add(() => Graphing.renderReguGraph(graphWidth, graphHeight, report.results, report.sizeAsDiameter));
      if (report.HasMobilityGraph) graphs.Add(() => Graphing.renderMobilityGraph(graphWidth, graphHeight, report.results));
      // Only the graphs the report shows are counted, so the numbering shifts. Without an ACF
      // graph, n = 1 is the size distribution and n = 2 the mobility graph. n past the count gives
      // null. n = 0 or less throws, because graphs[n - 1] is out of range. Only the requested
      // graph is rendered.
      FSharpOption<string> image = n <= graphs.Count ? graphs[n - 1]() : null;
      return image == null ? null : image.Value;
    }

    /// <summary>
    /// Writes the report's stylesheet (report.css, embedded in this assembly) to the cssFile that
    /// each report links, through a file of its own renamed over it, so that reports printed at the
    /// same time never read a half-written stylesheet.
    /// </summary>
    internal static void writeStylesheet()
    {
      // The temporary name sits in the same folder as cssFile, so the Move below is a rename on
      // one volume, and the GUID keeps two writers from sharing a part file.
      string part = StartupCode.API.cssFile + "." + Guid.NewGuid().ToString("N");
      // GetManifestResourceStream returns null when no resource is named "report.css". CopyTo then
      // throws, and generatePdf turns that into an Error.
      using (Stream css = typeof(API).Assembly.GetManifestResourceStream("report.css"))
      using (FileStream file = File.Create(part))
        css.CopyTo(file);
      // Overwriting rename: a reader of cssFile sees either the old whole stylesheet or the new
      // one, never a partial copy. The last writer wins, and every copy has the same embedded
      // content.
      File.Move(part, StartupCode.API.cssFile, true);
    }

    /// <summary>The report as PDF bytes: its HTML (generateHtml) printed by headless Chromium.</summary>
    public static FSharpResult<byte[], string> generatePdf(ReportTypes.Report report)
    {
      try
      {
        FSharpOption<string> sampleName = uniqueField(report.results, SampleNameOption.Instance);
        // recordName is the sample section's file name, so the "Record:" title line is always
        // present here. The user id and location, the logo ("") and the three texts are left
        // empty. The time is local DateTime.Now.
        var model = new ReportModel(report, StartupCode.API.cssFile, OptionModule.DefaultValue("N/A", sampleName),
          FSharpOption<string>.Some(report.sampleSection.fileName), null, null, DateTime.Now, "", null, null, null);
        string html = generateHtml(model);
        // The stylesheet must be on disk before Pdf.print, because Chromium loads the page's
        // linked cssFile while printing. Writing it after generateHtml means a failed render never
        // touches the file.
        writeStylesheet();
        return FSharpResult<byte[], string>.NewOk(Pdf.print(html));
      }
      catch (Exception e)
      {
        // Any failure becomes an Error carrying only the exception message: missing Chromium, a
        // timeout, an empty PDF or a render error. The stack trace is dropped.
        return FSharpResult<byte[], string>.NewError(e.Message);
      }
    }

    internal static partial class Graphing
    {
      internal const double graphMinMaxEpsilon = 1e-9;

      /// <summary>A series is worth drawing when it has values and all of them are numbers.</summary>
      internal static bool hasGoodQuality(double[] data) => data.Length > 0 && data.All(double.IsFinite);

      /// <summary>Asks the chart renderer (Highcharts.renderGraph) for a PNG of these series.</summary>
      internal static FSharpOption<string> renderChart<T>(int width, int height, string title, string xTitle, bool xLog, string yTitle, IEnumerable<T> series)
      {
        // The property names are the lower-case keys the chart renderer reads. Renaming them
        // changes the JSON it receives.
        var options = new
        {
          chart = new { width, height },
          title = new { text = title },
          xAxis = new { title = new { text = xTitle }, type = xLog ? "logarithmic" : "linear" },
          yAxis = new { title = new { text = yTitle } },
          series = series.ToArray()
        };
        // The result is always Some. Whatever renderGraph returns is passed on wrapped.
        return FSharpOption<string>.Some(Highcharts.renderGraph(JsonConvert.SerializeObject(new { infile = options, type = "png", width })));
      }

      internal static FSharpOption<string> renderReguGraphTraces(int width, int height, bool sizeAsDiameter, FSharpList<SeriesInfo<FSharpList<ReportTypes.ReguDataPoint>>> namesAndGraphData, bool atLeastOneDatasetHasData, Unit unitVar) =>
        renderChart(width, height, "Size Distribution", sizeAsDiameter ? "Diameter (nm)" : "Radius (nm)", true, atLeastOneDatasetHasData ? "% Intensity" : "% Intensity (no data)",
          namesAndGraphData.Select((graphData, i) => reguTrace(sizeAsDiameter, namesAndGraphData, i, graphData)));

      internal static FSharpOption<string> renderAcfGraphTraces(int width, int height, FSharpList<Tuple<string, ReportTypes.AcfGraph>> graphNameData, FSharpList<FSharpList<ReportTypes.AcfDataPoint>> displayAcf, Unit unitVar) =>
        renderChart(width, height, "Autocorrelation", "Time (s)", true, "Correlation",
          graphNameData.Zip(displayAcf, (nameData, acf) => (nameData.Item1, acf)).Select((nameAcf, i) =>
            new ChartSeries<string, FSharpList<ChartPoint<double, double>>, string, string>(graphColors[i % graphColors.Length],
              ListModule.OfSeq(nameAcf.acf.Select(dp => new ChartPoint<double, double>(dp.time, dp.correlation))),
              seriesNameFormatter(graphNameData.Length).Invoke(nameAcf.Item1), "line")));

      internal static FSharpOption<string> renderMobilityGraph(int width, int height, FSharpList<ReportTypes.MeasurementResult> results)
      {
        var series = mobilityToMobilityGraphData(ListModule.OfSeq(createMobilityGraphs(results)));
        // With no mobility series the graph is None, so graphImage gives null for it.
        return series.IsEmpty ? null : renderChart(width, height, "Mobility", "Frequency Shift (Hz)", false, "Spectrum", series);
      }
    }
  }
}

namespace TORRETO.Dynamo.ReportGenerator
{
  using System.Diagnostics;
  using System.IO;
  using System.Linq;

  /// <summary>
  /// HTML to PDF with headless Chromium (Debian's `chromium`; the CHROMIUM environment variable
  /// may name another binary): the page is written to a temporary folder and printed there.
  /// </summary>
  internal static class Pdf
  {
    internal static string chromium()
    {
      // A non-empty CHROMIUM overrides the search with no existence check. A wrong path only fails
      // when the process is started.
      string named = Environment.GetEnvironmentVariable("CHROMIUM");
      if (!string.IsNullOrEmpty(named))
        return named;
      var dirs = (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator);
      // All PATH folders are tried for "chromium" before any for "chromium-browser", then
      // "google-chrome". An unset PATH splits to [""], which checks each bare name in the current
      // directory.
      return new[] { "chromium", "chromium-browser", "google-chrome" }
        .SelectMany(name => dirs.Select(dir => Path.Combine(dir, name))).FirstOrDefault(File.Exists)
        ?? throw new Exception("Chromium was not found (install Debian's chromium, or set CHROMIUM)");
    }

    internal static byte[] print(string html)
    {
      // Each print gets its own folder, so concurrent prints never share the page, the PDF or the
      // browser profile.
      string dir = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(dir);
      try
      {
        string htmlFile = Path.Combine(dir, "report.html");
        string pdfFile = Path.Combine(dir, "report.pdf");
        File.WriteAllText(htmlFile, html);
        var startInfo = new ProcessStartInfo(chromium()) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        // The profile lives inside the folder, so it is deleted with it. ArgumentList passes each
        // argument as is, without shell quoting. The page is given as a file URI built from its
        // full path.
        foreach (string arg in new[] { "--headless", "--no-sandbox", "--disable-gpu", "--disable-dev-shm-usage", "--no-pdf-header-footer",
                                       "--user-data-dir=" + Path.Combine(dir, "profile"), "--print-to-pdf=" + pdfFile, new Uri(htmlFile).AbsoluteUri })
          startInfo.ArgumentList.Add(arg);
        using (var proc = Process.Start(startInfo))
        {
          // Both streams are drained while Chromium runs, because a full, unread pipe could block
          // it before it exits. stdout is discarded, and stderr only goes into the error message.
          var stderr = proc.StandardError.ReadToEndAsync();
          proc.StandardOutput.ReadToEndAsync();
          // 120000 ms is 2 minutes. Kill(true) also stops Chromium's child processes.
          if (!proc.WaitForExit(120000))
          {
            proc.Kill(true);
            throw new Exception("Chromium did not print the report within 2 minutes");
          }
          // A missing or zero-length PDF counts as failure even if Chromium exited. stderr.Result
          // waits for the rest of the error output.
          if (!File.Exists(pdfFile) || new FileInfo(pdfFile).Length == 0)
            throw new Exception("Chromium printed no PDF: " + stderr.Result);
        }
        return File.ReadAllBytes(pdfFile);
      }
      finally
      {
        // Only IOException is swallowed, so a leftover folder does not replace the PDF or the
        // original exception. Other exceptions from Delete still propagate.
        try { Directory.Delete(dir, true); } catch (IOException) { }
      }
    }
  }

  public static partial class ReportTypes
  {
    // Read by ReportTypes.MeasurementGetters.cs and MolarMassModelOf: the report data (the
    // ReportFields messages and the records above) carries none of these, so they are always
    // absent.
    public sealed partial class MeasurementResult
    {
      /// <summary>
      /// Always None here, so readers never show these values.
      /// </summary>
      public FSharpOption<double> RelativeResidual => null;
      public FSharpOption<string> molarMassModel => null;
    }

    public sealed partial class ZetaPotential
    {
      public FSharpOption<double> PotentialVariation => null;
      /// <summary>
      /// Always NaN. A formatted or averaged value built from it is NaN too.
      /// </summary>
      public double IntensityMean => double.NaN;
    }

    /// <summary>A statistic's value as the statistics table shows it, with `decimals` places
    /// (very small or large values in exponent form, as formatFloatEx does).</summary>
    internal static FSharpFunc<double, string> statFormat(int decimals) =>
      FuncConvert.FromFunc<double, string>(value => Private.formatFloatEx(value,
        FuncConvert.FromFunc<double, string>(v => v.ToString("F" + decimals.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture))));
  }
}

namespace TORRETO.Dynamo.ReportGenerator
{
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Reflection;
  using System.Runtime.InteropServices;

  public static partial class Cpp
  {
    /// <summary>This thread's message of its last failed generateReport ("" when none).</summary>
    [return: MarshalAs(UnmanagedType.LPWStr)]
    public static string getLastGenerateReportError() => lastGenerateReportError.Value ?? "";

    /// <summary>This thread's message of its last failed startHighchartsServer ("" when none).</summary>
    [return: MarshalAs(UnmanagedType.LPStr)]
    public static string getLastStartHighchartsError() => lastStartHighchartsError.Value ?? "";

    /// <summary>The version of this report generator.</summary>
    [return: MarshalAs(UnmanagedType.LPWStr)]
    public static string getReportGeneratorVersion()
    {
      Assembly assembly = typeof(Cpp).Assembly;
      // The informational version is preferred and the assembly version is the fallback. The text
      // is kept in lastReportGeneratorVersion as well as returned.
      lastReportGeneratorVersion.Value = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? assembly.GetName().Version.ToString();
      return lastReportGeneratorVersion.Value;
    }

    /// <summary>The product version of the chart renderer in the highcharts folder beside this
    /// assembly ("" when there is none).</summary>
    [return: MarshalAs(UnmanagedType.LPStr)]
    public static string getHighchartsVersion()
    {
      string dir = Highcharts.Private.highchartsPath;
      // Files are taken in ordinal name order, and the first non-empty ProductVersion wins. A
      // missing folder, or no file with a version, gives "".
      lastHighchartsVersion.Value = !Directory.Exists(dir) ? "" : Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
        .Select(f => FileVersionInfo.GetVersionInfo(f).ProductVersion).FirstOrDefault(v => !string.IsNullOrEmpty(v)) ?? "";
      return lastHighchartsVersion.Value;
    }
  }
}
