/*
 * Converts plate-template traits to and from CSV text. fillTraitListWithDefaults completes a
 * well's trait list from the sample named by its Sample trait, or from a default sample when no
 * sample matches. translateWellPlateCsvToWellTraits hands CSV parsing to the shared parser.
 * TraitTemplatesToCsv works the other way: each well's traits become CsvEntry values, and a fold
 * gathers them into a CsvData holding the union of all headers plus one WellData per well. That
 * CsvData is then rendered as a header line and one comma-separated line per well. The small
 * FSharpFunc subclasses carry the per-element logic handed to the list, set and map functions, and
 * those with fields hold the values they need.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FsToolkit.ErrorHandling;
using TORRETO.FablePoc.WebGateway;
using static TORRETO.FablePoc.WebGateway.Shared;
using static TORRETO.FablePoc.WebGateway.Shared.PlateTraitTemplate;
using static TORRETO.FablePoc.WebGateway.Shared.Samples;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Common;
using UserParameters = TORRETO.DynamoCore.Common.UserParameters;
using static TORRETO.FablePoc.WebGateway.CsvToTraitTemplate;
using static TORRETO.Dynamo.ClientManagement.ParametersHandlers;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

namespace TORRETO.Dynamo.ClientManagement
{
  [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class PlateTemplateHandlers
  {
    /// <summary>
    /// Maps a trait's union case to its CSV header text, which fillTraitListWithDefaults uses as
    /// the identity for deciding whether a trait is already present. Tag 0, and any tag not listed,
    /// falls to the default arm and gives the SolventName header. An Other trait gets "Other: "
    /// plus its own name, so it never matches one of the nine default headers.
    /// </summary>
    internal static string traitHeaderName(Trait trt)
    {
      return trt.Tag switch
      {
        1 => CsvTraitType.DnDc.HeaderName,
        2 => CsvTraitType.Concentration.HeaderName,
        3 => CsvTraitType.A2.HeaderName,
        4 => CsvTraitType.ParticleShape.HeaderName,
        5 => CsvTraitType.Material.HeaderName,
        6 => CsvTraitType.ParticleCoreRealRI.HeaderName,
        7 => CsvTraitType.ParticleCoreImaginaryRI.HeaderName,
        8 => CsvTraitType.Sample.HeaderName,
        9 => CsvTraitType.ParticleConcentrationCalculation.HeaderName,
        10 => $"Other: {((Trait.OtherTrait)trt)._name}",
        _ => CsvTraitType.SolventName.HeaderName,
      };
    }

    /// <summary>
    /// Walks the F# list from its head and stops at the first element that is ordinally equal to
    /// value, returning true; the empty list returns false. The loop replaces recursion by moving
    /// xs1 to its tail on each pass, so long lists add no stack depth.
    /// </summary>
    internal static bool listContains<T>(string value, T e, FSharpList<string> xs1)
    {
      while (true)
      {
        FSharpList<string> list = xs1;
        // An F# list node whose TailOrNull is null is the empty list, so reaching it means every
        // element was checked without a match.
        if (list.TailOrNull != null) {
          FSharpList<string> tail = list.TailOrNull;
          string head = list.HeadOrDefault;
          if (string.Equals(value, head)) { return true; }
          else {
            xs1 = tail;
          }
        }
        else { return false; }
      }
    }

    /// <summary>
    /// Returns the given traits unchanged, followed by the default traits whose header names are
    /// not already among them. Example: traits [Sample "S1"; Concentration 2.0] with a sample named
    /// "S1" in samples produces those two traits, then S1's solvent, dn/dc, A2, particle shape,
    /// material, real RI, imaginary RI and particle-concentration calculation traits. Its
    /// concentration is dropped because a Concentration header already exists.
    /// </summary>
    public static FSharpList<Trait> fillTraitListWithDefaults(FSharpList<Trait> traits, FSharpList<Sample> samples)
    {
      FSharpFunc<Trait, string> headerNameOfTrait = TraitHeaderNameOf.Instance;
      // TryPick returns the first Sample trait's name, so a later Sample trait in the same list is
      // ignored.
      var result = Microsoft.FSharp.Collections.ListModule.TryPick(SampleNameOfTrait.Instance, traits);
      string sampleName;
      // With no Sample trait the lookup below searches for an empty name, and the default sample
      // is used unless some sample's name equals it.
      if (result == null) { sampleName = ""; }
      else { string v = result.Value; sampleName = v; }
      // TryFind takes the first sample whose name is ordinally equal to sampleName, so a duplicate
      // name resolves to its earliest entry.
      var result0 = Microsoft.FSharp.Collections.ListModule.TryFind(new SampleHasName(sampleName), samples);
      // The default is built before the lookup result is checked, so it is computed even when a
      // matching sample exists.
      Sample defaultSample = ParametersHandlers.translateSampleToFrontEnd(UserParameters.Samples.Default);
      Sample sample;
      if (result0 == null) { sample = defaultSample; }
      else { Sample v0 = result0.Value; sample = v0; }
      // Header names of the traits already present. IsMissingTrait compares the candidate defaults
      // against these names, not against whole trait values, so a trait with a different value
      // still blocks its default.
      FSharpList<string> existingTraits = Microsoft.FSharp.Collections.ListModule.Map(headerNameOfTrait, traits);
      // The nine candidates are built in a fixed order and keep that order after filtering. They
      // are appended after the caller's traits, so existing traits keep their positions. A Sample
      // trait is never among the defaults.
      return Microsoft.FSharp.Core.Operators.op_Append(traits, Microsoft.FSharp.Collections.ListModule.Filter(new IsMissingTrait(existingTraits), FSharpList<Trait>.Cons(Trait.NewSolventTrait(sample.solvent), FSharpList<Trait>.Cons(Trait.NewConcentrationTrait(sample.concentration), FSharpList<Trait>.Cons(Trait.NewDnDcTrait(sample.dndc), FSharpList<Trait>.Cons(Trait.NewA2Trait(sample.a2), FSharpList<Trait>.Cons(Trait.NewParticleShapeTrait(sample.particleShape.ToString()), FSharpList<Trait>.Cons(Trait.NewMaterialNameTrait(sample.materialName), FSharpList<Trait>.Cons(Trait.NewRealRiTrait(sample.realRi), FSharpList<Trait>.Cons(Trait.NewImaginaryRiTrait(sample.imaginaryRi), FSharpList<Trait>.Cons(Trait.NewPcCalculationTrait(sample.particleConcentrationCalculation), FSharpList<Trait>.Empty)))))))))));
    }

    /// <summary>
    /// Exposed as a curried function value: callers can apply the well count first and the CSV text
    /// later, or both at once through the optimized two-argument Invoke.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static FSharpFunc<WellCount, FSharpFunc<string, FSharpList<WellTraits>>> translateWellPlateCsvToWellTraits { get { return TranslateWellPlateCsv.Instance; } }

    /// <summary>
    /// Singleton closure behind translateWellPlateCsvToWellTraits. Deriving from the two-argument
    /// optimized closure lets a full application skip building the intermediate partial function.
    /// </summary>
    [Serializable]
    internal sealed class TranslateWellPlateCsv : OptimizedClosures.FSharpFunc<WellCount, string, FSharpList<WellTraits>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal TranslateWellPlateCsv() { }
      /// <summary>
      /// Parsing, validation and error handling all belong to parseWellTraitsFromCsvString. This
      /// method only forwards both arguments to it.
      /// </summary>
      public override FSharpList<WellTraits> Invoke(WellCount wellCount, string wellPlateCsv)
      {
        return CsvToTraitTemplate.CsvParsing.parseWellTraitsFromCsvString(wellCount, wellPlateCsv);
      }
      internal static readonly TranslateWellPlateCsv Instance = new TranslateWellPlateCsv();
    }

    /// <summary>
    /// Stateless wrapper that lets traitHeaderName be passed to ListModule.Map, so a single shared
    /// instance is enough.
    /// </summary>
    [Serializable]
    internal sealed class TraitHeaderNameOf : FSharpFunc<Trait, string>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal TraitHeaderNameOf() { }
      public override string Invoke(Trait trt) { return PlateTemplateHandlers.traitHeaderName(trt); }
      internal static readonly TraitHeaderNameOf Instance = new TraitHeaderNameOf();
    }
    /// <summary>
    /// Selector for ListModule.TryPick: returns Some name for a Sample trait and None for every
    /// other case.
    /// </summary>
    [Serializable]
    internal sealed class SampleNameOfTrait : FSharpFunc<Trait, FSharpOption<string>>
    {
      [System.Diagnostics.DebuggerNonUserCode()]
      internal SampleNameOfTrait() { }
      public override FSharpOption<string> Invoke(Trait trait)
      {
        // Tag 8 is the SampleTrait case, the same tag traitHeaderName maps to the Sample header. A
        // null return is how FSharpOption represents None.
        if (trait.Tag == 8) { var name = ((Trait.SampleTrait)trait); return FSharpOption<string>.Some(name.item); }
        return null;
      }
      internal static readonly SampleNameOfTrait Instance = new SampleNameOfTrait();
    }
    /// <summary>
    /// Predicate for ListModule.TryFind that holds the sample name being looked for. It compares
    /// with string.Equals, which is ordinal and case-sensitive.
    /// </summary>
    [Serializable]
    internal sealed class SampleHasName : FSharpFunc<Sample, bool>
    {
      public string sampleName;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal SampleHasName(string sampleName) { this.sampleName = sampleName; }
      public override bool Invoke(Sample sample) { return string.Equals(sample.name, sampleName); }
    }
    /// <summary>
    /// Filter predicate holding the header names already present. It keeps a default trait only
    /// when its header name is absent from that list.
    /// </summary>
    [Serializable]
    internal sealed class IsMissingTrait : FSharpFunc<Trait, bool>
    {
      public FSharpList<string> existingTraits;
      [System.Diagnostics.DebuggerNonUserCode()]
      internal IsMissingTrait(FSharpList<string> existingTraits) { this.existingTraits = existingTraits; }
      public override bool Invoke(Trait sampleTrait)
      {
        var traitName = PlateTemplateHandlers.traitHeaderName(sampleTrait);
        // The second argument is required only by listContains's generic signature. The match
        // itself uses the header-name string alone.
        return !PlateTemplateHandlers.listContains<string>(traitName, traitName, existingTraits);
      }
    }
    /// <summary>
    /// Renders a list of WellTraits as plate CSV. The steps are: traits to entries, entries folded
    /// into CsvData, headers sorted, and lines joined.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    internal static class TraitTemplatesToCsv
    {
      /// <summary>
      /// Produces a one-entry list for each trait, so ListModule.Collect can flatten every trait of
      /// a well into entries. Numeric values are formatted with the invariant culture, giving 0.5
      /// as "0.5" in every locale. Null strings become empty fields. Tag 1, and any tag not listed,
      /// falls to the default DnDc arm. An Other trait's name becomes its own column type, so each
      /// distinct name gets its own column.
      /// </summary>
      internal static FSharpList<TraitTemplatesToCsv.CsvEntry> traitToCsv(TORRETO.FablePoc.WebGateway.Shared.PlateTraitTemplate.Trait t)
      {
        return t.Tag switch
        {
          0 => FSharpList<CsvEntry>.Cons(new CsvEntry(CsvTraitType.SolventName, ((Trait.SolventTrait)t).item == null ? "" : ((Trait.SolventTrait)t).item), FSharpList<CsvEntry>.Empty),
          2 => FSharpList<CsvEntry>.Cons(new CsvEntry(CsvTraitType.Concentration, ((Trait.ConcentrationTrait)t).item.ToString(null, System.Globalization.CultureInfo.InvariantCulture)), FSharpList<CsvEntry>.Empty),
          3 => FSharpList<CsvEntry>.Cons(new CsvEntry(CsvTraitType.A2, ((Trait.A2Trait)t).item.ToString(null, System.Globalization.CultureInfo.InvariantCulture)), FSharpList<CsvEntry>.Empty),
          4 => FSharpList<CsvEntry>.Cons(new CsvEntry(CsvTraitType.ParticleShape, ((Trait.ParticleShapeTrait)t).item == null ? "" : ((Trait.ParticleShapeTrait)t).item), FSharpList<CsvEntry>.Empty),
          5 => FSharpList<CsvEntry>.Cons(new CsvEntry(CsvTraitType.Material, ((Trait.MaterialNameTrait)t).item == null ? "" : ((Trait.MaterialNameTrait)t).item), FSharpList<CsvEntry>.Empty),
          6 => FSharpList<CsvEntry>.Cons(new CsvEntry(CsvTraitType.ParticleCoreRealRI, ((Trait.RealRiTrait)t).item.ToString(null, System.Globalization.CultureInfo.InvariantCulture)), FSharpList<CsvEntry>.Empty),
          7 => FSharpList<CsvEntry>.Cons(new CsvEntry(CsvTraitType.ParticleCoreImaginaryRI, ((Trait.ImaginaryRiTrait)t).item.ToString(null, System.Globalization.CultureInfo.InvariantCulture)), FSharpList<CsvEntry>.Empty),
          8 => FSharpList<CsvEntry>.Cons(new CsvEntry(CsvTraitType.Sample, ((Trait.SampleTrait)t).item == null ? "" : ((Trait.SampleTrait)t).item), FSharpList<CsvEntry>.Empty),
          9 => FSharpList<CsvEntry>.Cons(new CsvEntry(CsvTraitType.ParticleConcentrationCalculation, ((Trait.PcCalculationTrait)t).item.ToString()), FSharpList<CsvEntry>.Empty),
          10 => FSharpList<CsvEntry>.Cons(new CsvEntry(CsvTraitType.NewOther(((Trait.OtherTrait)t)._name), ((Trait.OtherTrait)t)._value == null ? "" : ((Trait.OtherTrait)t)._value), FSharpList<CsvEntry>.Empty),
          _ => FSharpList<CsvEntry>.Cons(new CsvEntry(CsvTraitType.DnDc, ((Trait.DnDcTrait)t).item.ToString(null, System.Globalization.CultureInfo.InvariantCulture)), FSharpList<CsvEntry>.Empty),
        };
      }

      /// <summary>
      /// Folds the wells into one CsvData, starting from an empty header set and an empty well
      /// list. The result holds every trait type used by any well, plus the wells in input order.
      /// </summary>
      internal static CsvData collectCsvData(FSharpList<WellTraits> wellTraits)
      {
        return Microsoft.FSharp.Collections.ListModule.Fold(AddWellTraits.Instance, new CsvData(Microsoft.FSharp.Collections.SetModule.Empty<CsvTraitType>(), FSharpList<WellData>.Empty), wellTraits);
      }

      /// <summary>
      /// Builds the whole CSV text. The header set is turned into a list, sorted by HeaderOrder,
      /// and used for both the header line and every well line, so columns line up. Example: well
      /// A1 has only header H1 and well A2 has H1 and H2. The output is a "Well,H1,H2" header line,
      /// A1's line with an empty last field, and A2's line with both values. Lines are joined with
      /// Environment.NewLine, so the separator depends on the platform. With no wells the result is
      /// the header line alone.
      /// </summary>
      internal static string wellTraitsToCsv(WellCount wellCount, FSharpList<WellTraits> wellTraits)
      {
        var collectCsvData = TraitTemplatesToCsv.collectCsvData(wellTraits);
        // SetModule.ToList yields the set's own ascending order. SortBy is stable, so types that
        // HeaderOrder gives equal keys keep that set order.
        var sortedHeaders = ListModule.SortBy(HeaderOrder.Instance, Microsoft.FSharp.Collections.SetModule.ToList(collectCsvData._headersSet));
        // Every well line is built against the same sortedHeaders list, which keeps each value
        // under its header.
        var wellCsvLines = ListModule.Map(new WellToCsvLine(wellCount, sortedHeaders), collectCsvData._wellData);

        // The Well column is placed first and is not part of the header set, because each line
        // starts with the well position.
        string headerLine = Microsoft.FSharp.Core.StringModule.Concat(",", ListModule.Map(HeaderNameOf.Instance, FSharpList<CsvTraitType>.Cons(CsvTraitType.Well, sortedHeaders)));

        FSharpList<string> allPlateLines = FSharpList<string>.Cons(headerLine, wellCsvLines);
        return Microsoft.FSharp.Core.StringModule.Concat(Environment.NewLine, allPlateLines);
      }

      /// <summary>
      /// Record pairing a CSV column type with one well's text value for it.
      /// </summary>
      [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.RecordType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
      [Serializable]
      internal sealed class CsvEntry : IEquatable<CsvEntry>, IStructuralEquatable, IComparable<CsvEntry>, IComparable, IStructuralComparable
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal CsvTraitType _traitType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string _value;
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        internal CsvTraitType traitType { get { return _traitType; } }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        internal string value { get { return _value; } }
        internal CsvEntry(CsvTraitType traitType, string value)
        {
          this._traitType = traitType;
          this._value = value;
        }

        override public string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<CsvEntry, string>, Unit, string, string, CsvEntry>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by trait type first, then by ordinal comparison of the value strings. A null
        /// argument compares as smaller, so this returns 1.
        /// </summary>
        public int CompareTo(CsvEntry obj)
        {
          if (obj != null)
          {
            var res = _traitType.CompareTo(obj._traitType, LanguagePrimitives.GenericComparer);
            if (res < 0) { return res; }
            else { if (res > 0) { return res; } }
            // CompareOrdinal compares UTF-16 code units, so "Z" sorts before "a" and the order
            // does not depend on culture.
            return string.CompareOrdinal(_value, obj._value);
          }
          else { return 1; }
        }

        /// <summary>
        /// A non-null argument that is not a CsvEntry makes the cast throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
          return this.CompareTo((CsvEntry)obj);
        }

        /// <summary>
        /// Same ordering as the typed CompareTo, except that the supplied comparer is used for the
        /// trait type. The value strings are still compared ordinally.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          var other = (CsvEntry)obj;
          if (other != null)
          {
            int res = _traitType.CompareTo(other._traitType, comp);
            if (res < 0) { return res; }
            else { if (res > 0) { return res; } }
            return string.CompareOrdinal(_value, other._value);
          }
          else { return 1; }
        }

        /// <summary>
        /// Combines the value's hash and then the trait type's hash, each step folding in shifted
        /// copies of the running hash. A null value contributes 0.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          int hash = 0;
          hash = -1640531527 + (((((_value == null) ? 0 : _value.GetHashCode()) + ((hash << 6) + (hash >> 2)))));
          hash = -1640531527 + ((((_traitType.GetHashCode(comp) + ((hash << 6) + (hash >> 2)))))); return hash;
        }

        public sealed override int GetHashCode()
        {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal only to another CsvEntry with an equal trait type under comp and an ordinally
        /// equal value. Any other object, or null, gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          var other = obj as CsvEntry;
          if (other != null) { return _traitType.Equals(other._traitType, comp) && string.Equals(_value, other._value); } else { return false; }
        }

        public bool Equals(CsvEntry obj)
        {
          if (obj != null) { return _traitType.Equals(obj._traitType) && string.Equals(_value, obj._value); } else { return false; }
        }

        public sealed override bool Equals(object obj)
        {
          CsvEntry other = obj as CsvEntry;
          return other != null && this.Equals(other);
        }
      }

      /// <summary>
      /// Record for one well's row: its position and a map from column type to cell text. Columns
      /// missing from the map are rendered as empty cells.
      /// </summary>
      [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.RecordType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
      [Serializable]
      internal sealed class WellData : IEquatable<WellData>, IStructuralEquatable, IComparable<WellData>, IComparable, IStructuralComparable
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Position _well;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpMap<CsvTraitType, string> _entries;
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        internal Position well { get { return _well; } }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        internal FSharpMap<CsvTraitType, string> entries { get { return _entries; } }
        internal WellData(Position well, FSharpMap<CsvTraitType, string> entries)
        {
          this._well = well;
          this._entries = entries;
        }
        override public string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<WellData, string>, Unit, string, string, WellData>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by well position first, then by structural comparison of the entry maps.
        /// </summary>
        public int CompareTo(WellData obj)
        {
          if (obj != null)
          {
            var res = _well.CompareTo(obj._well, LanguagePrimitives.GenericComparer);
            if (res < 0) { return res; }
            else { if (res > 0) { return res; } }
            // The map comparison only decides the order between entries that share the same well
            // position.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, _entries, obj._entries);
          }
          else { return 1; }
        }

        public int CompareTo(object obj)
        {
          return this.CompareTo((WellData)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
          var other = (WellData)obj;
          if (other != null)
          {
            int res = _well.CompareTo(other._well, comp);
            if (res < 0) { return res; }
            else { if (res > 0) { return res; } }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _entries, other._entries);
          }
          else { return 1; }
        }

        /// <summary>
        /// Hashes the entry map first, then folds in the position's hash, using the same mixing
        /// scheme as CsvEntry.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          int hash = 0;
          hash = -1640531527 + (((((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _entries)) + ((hash << 6) + (hash >> 2)))))); hash = -1640531527 + ((((_well.GetHashCode(comp) + ((hash << 6) + (hash >> 2)))))); return hash;
        }
        public sealed override int GetHashCode()
        {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
          var other = obj as WellData;
          if (other != null)
          { 
            return _well.Equals(other._well, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _entries, other._entries); 
          }
          else 
          { 
            return false; 
          }
        }

        /// <summary>
        /// Structural equality: the same position and maps holding equal key/value pairs.
        /// </summary>
        public bool Equals(WellData obj)
        {
          if (obj != null) { return _well.Equals(obj._well) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_entries, obj._entries); } else { return false; }
        }

        public sealed override bool Equals(object obj)
        {
          WellData other = obj as WellData;
          return other != null && this.Equals(other);
        }
      }
      /// <summary>
      /// Fold accumulator: the set of every column type seen so far and the rows gathered so far.
      /// The set removes duplicate headers across wells, while the list keeps one row per well.
      /// </summary>
      [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.RecordType | Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
      [Serializable]
      internal sealed class CsvData : IEquatable<CsvData>, IStructuralEquatable, IComparable<CsvData>, IComparable, IStructuralComparable
      {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpSet<CsvTraitType> _headersSet;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpList<WellData> _wellData;
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        internal FSharpSet<CsvTraitType> headersSet { get { return _headersSet; } }
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        internal FSharpList<WellData> wellData { get { return _wellData; } }
        internal CsvData(FSharpSet<CsvTraitType> headersSet, FSharpList<WellData> wellData)
        {
          this._headersSet = headersSet;
          this._wellData = wellData;
        }
        override public string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<CsvData, string>, Unit, string, string, CsvData>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Compares the header sets first, then the row lists element by element.
        /// </summary>
        public int CompareTo(CsvData obj)
        {
          if (obj != null)
          {
            var res = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, _headersSet, obj._headersSet);
            if (res < 0) { return res; }
            else { if (res > 0) { return res; } }
            return _wellData.CompareTo(obj._wellData, LanguagePrimitives.GenericComparer);
          }
          else { return 1; }
        }

        public int CompareTo(object obj)
        {
          return this.CompareTo((CsvData)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
          var other = (CsvData)obj;
          if (other != null)
          {
            var res = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _headersSet, other._headersSet);
            if (res < 0) { return res; }
            else { if (res > 0) { return res; } }
            return _wellData.CompareTo(other._wellData, comp);
          }
          else { return 1; }
        }

        public int GetHashCode(IEqualityComparer comp)
        {
          int hash = 0;
          // The row list is hashed before the header set, the reverse of the field order used by
          // CompareTo and Equals. This does not affect correctness, since hashing only has to
          // agree with equality.
          hash = -1640531527 + ((((_wellData.GetHashCode(comp) + ((hash << 6) + (hash >> 2)))))); hash = -1640531527 + (((((LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _headersSet)) + ((hash << 6) + (hash >> 2)))))); return hash;
        }
        public sealed override int GetHashCode()
        {
          return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
          var other = obj as CsvData;
          if (other != null)
          { return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _headersSet, other._headersSet) && _wellData.Equals(other._wellData, comp); }
          else { return false; }
        }

        public bool Equals(CsvData obj)
        {
          if (obj != null) { return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_headersSet, obj._headersSet) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_wellData, obj._wellData); } else { return false; }
        }

        public sealed override bool Equals(object obj)
        {
          CsvData other = obj as CsvData;
          return other != null && this.Equals(other);
        }
      }

      /// <summary>
      /// Stateless adapter so traitToCsv can be passed to ListModule.Collect.
      /// </summary>
      [Serializable]
      internal sealed class TraitToCsvEntries : FSharpFunc<Trait, FSharpList<CsvEntry>>
      {
        [System.Diagnostics.DebuggerNonUserCode()]
        internal TraitToCsvEntries() { }
        public override FSharpList<CsvEntry> Invoke(Trait t) { return TraitTemplatesToCsv.traitToCsv(t); }
        internal static readonly TraitToCsvEntries Instance = new TraitToCsvEntries();
      }
      [Serializable]
      internal sealed class EntryTraitType : FSharpFunc<CsvEntry, CsvTraitType>
      {
        [System.Diagnostics.DebuggerNonUserCode()]
        internal EntryTraitType() { }
        public override CsvTraitType Invoke(CsvEntry e) { return e._traitType; }
        internal static readonly EntryTraitType Instance = new EntryTraitType();
      }
      [Serializable]
      internal sealed class EntryToPair : FSharpFunc<CsvEntry, Tuple<CsvTraitType, string>>
      {
        [System.Diagnostics.DebuggerNonUserCode()]
        internal EntryToPair() { }
        public override Tuple<CsvTraitType, string> Invoke(CsvEntry e) { return new Tuple<CsvTraitType, string>(e._traitType, e._value); }
        internal static readonly EntryToPair Instance = new EntryToPair();
      }
      /// <summary>
      /// Fold step over one well. It adds the well's column types to the accumulated set and
      /// appends a WellData row for the well. The row is added to the end, so rows come out in the
      /// same order as the input wells.
      /// </summary>
      [Serializable]
      internal sealed class AddWellTraits : OptimizedClosures.FSharpFunc<CsvData, WellTraits, CsvData>
      {
        [System.Diagnostics.DebuggerNonUserCode()]
        internal AddWellTraits() { }
        public override CsvData Invoke(CsvData acc, WellTraits wellTrait)
        {
          // Collect flattens the one-entry lists from traitToCsv into a single list of entries for
          // this well.
          var wellTraits = Microsoft.FSharp.Collections.ListModule.Collect(TraitToCsvEntries.Instance, wellTrait.traits);
          var templateTraitTypes = Microsoft.FSharp.Collections.ListModule.Map(EntryTraitType.Instance, wellTraits);
          var newTraitHeaders = new FSharpSet<CsvTraitType>(templateTraitTypes);
          // Set union: a column used by any well appears once in the final header line.
          var traitHeaderSet = acc._headersSet + newTraitHeaders;

          // MapModule.OfList lets a later pair replace an earlier one with the same key. If a well
          // has two entries of equal column type, only the last value is written.
          var wellTraitsData = new WellData(wellTrait.well, MapModule.OfList(ListModule.Map(EntryToPair.Instance, wellTraits)));
          // Appends after the existing rows rather than consing onto the front, which keeps input
          // order without a final reverse.
          var wellData = Microsoft.FSharp.Core.Operators.op_Append(acc._wellData, FSharpList<WellData>.Cons(wellTraitsData, FSharpList<WellData>.Empty));

          return new CsvData(traitHeaderSet, wellData);
        }
        internal static readonly AddWellTraits Instance = new AddWellTraits();
      }
      /// <summary>
      /// Sort key for the header columns. Tags 1 to 16 map to their own number. Every other tag,
      /// including 0, maps to 0 and so sorts ahead of all of them.
      /// </summary>
      [Serializable]
      internal sealed class HeaderOrder : FSharpFunc<CsvTraitType, int>
      {
        [System.Diagnostics.DebuggerNonUserCode()]
        internal HeaderOrder() { }
        public override int Invoke(CsvTraitType t)
        {
          switch (t.Tag)
          {
            case 1: return 1;
            case 2: return 2;
            case 3: return 3;
            case 4: return 4;
            case 5: return 5;
            case 6: return 6;
            case 7: return 7;
            case 8: return 8;
            case 9: return 9;
            case 10: return 10;
            case 11: return 11;
            case 12: return 12;
            case 13: return 13;
            case 14: return 14;
            case 15: return 15;
            case 16: return 16;
            // All tags that land here share key 0, so the stable sort keeps them in the header
            // set's order.
            default: return 0;
          }
        }
        internal static readonly HeaderOrder Instance = new HeaderOrder();
      }

      /// <summary>
      /// Looks up one column for one well. A column with no entry becomes an empty string, so every
      /// line has one field per header.
      /// </summary>
      [Serializable]
      internal sealed class WellValueOf : FSharpFunc<CsvTraitType, string>
      {
        public TraitTemplatesToCsv.WellData wellData;
        [System.Diagnostics.DebuggerNonUserCode()]
        internal WellValueOf(TraitTemplatesToCsv.WellData wellData) { this.wellData = wellData; }
        public override string Invoke(CsvTraitType t)
        {
          var found = MapModule.TryFind(t, wellData._entries);
          string value;
          // TryFind returns null for None, which is the missing-column case.
          if (found == null) { value = ""; }
          else { var value1 = found.Value; value = value1; }
          return value;
        }
      }
      /// <summary>
      /// Builds one CSV line: the well position formatted for the plate's wellCount, followed by
      /// one field per header in the given order.
      /// </summary>
      [Serializable]
      internal sealed class WellToCsvLine : FSharpFunc<WellData, string>
      {
        public WellCount wellCount;
        public FSharpList<CsvTraitType> traitHeaders;
        [System.Diagnostics.DebuggerNonUserCode()]
        internal WellToCsvLine(WellCount wellCount, FSharpList<CsvTraitType> traitHeaders) { this.wellCount = wellCount; this.traitHeaders = traitHeaders; }
        public override string Invoke(WellData wellData)
        {
          var wellData1 = ListModule.Map(new WellValueOf(wellData), traitHeaders);
          // The position text comes first, matching the Well header that wellTraitsToCsv places at
          // the front of the header line.
          FSharpList<string> lineData = FSharpList<string>.Cons(wellData._well.ToString(wellCount), wellData1);

          return Microsoft.FSharp.Core.StringModule.Concat(",", lineData);
        }
      }
      /// <summary>
      /// Stateless adapter from a column type to its header text, used to build the header line.
      /// </summary>
      [Serializable]
      internal sealed class HeaderNameOf : FSharpFunc<CsvTraitType, string>
      {
        [System.Diagnostics.DebuggerNonUserCode()]
        internal HeaderNameOf() { }
        public override string Invoke(CsvTraitType t) { return t.HeaderName; }
        internal static readonly HeaderNameOf Instance = new HeaderNameOf();
      }
    }
  }
}
