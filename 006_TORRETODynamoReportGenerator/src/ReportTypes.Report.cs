/*
 * Holds one immutable report: a report kind, a required sample section and instrument section,
 * seven optional measurement sections, a table, a list of per-measurement results and two flags,
 * all set once by the constructor. Equality and hashing cover every field, so reports built from
 * equal parts compare equal and hash alike. Read-only helpers turn the kind into a display label,
 * report whether any result carries a given graph, and build a length-limited summary of data
 * quality issue names. The helper class at the end gives mean, sample standard deviation, relative
 * deviation and minimum over lists of doubles, with an empty option for an empty list.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
namespace TORRETO.Dynamo.ReportGenerator
{
    public static partial class ReportTypes
    {
        /// <summary>
        /// A record-shaped value: the CompilationMapping attributes let F# reflection and printing
        /// see the fourteen properties as record fields in the numbered order, and no member
        /// changes a field after construction.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Report : IEquatable<Report>, global::System.Collections.IStructuralEquatable
        {
            internal ReportTypes.ReportType _reportType;
            internal ReportTypes.SampleSection _sampleSection;
            internal ReportTypes.InstrumentSection _instrumentSection;
            /// <summary>
            /// The optional sections are F# options, where null stands for None, so an absent
            /// section is stored as null and is not an error.
            /// </summary>
            internal FSharpOption<ReportTypes.SizeSection> _sizeSection;
            internal FSharpOption<ReportTypes.MolarMassSection> _molarMassSection;
            internal FSharpOption<ReportTypes.SingleResultsSection> _singleResultsSection;
            internal FSharpOption<ReportTypes.ZetaResultsSection> _zetaResultsSection;
            internal FSharpOption<ReportTypes.ZetaSection> _zetaSection;
            internal FSharpOption<ReportTypes.ParticleConcSection> _particleConcSection;
            internal FSharpOption<ReportTypes.TurbiditySection> _turbiditySection;
            internal ReportTypes.ReportTable _table;
            /// <summary>
            /// Per-measurement results; the graph checks and the data quality summary scan this
            /// list, and an empty list gives false or an empty summary.
            /// </summary>
            internal FSharpList<ReportTypes.MeasurementResult> _results;
            /// <summary>
            /// The two flags are only stored and compared here; nothing in this type reads them for
            /// its own output.
            /// </summary>
            internal bool _autoscaleAcfs;
            internal bool _sizeAsDiameter;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public ReportTypes.ReportType reportType { get { return _reportType; } }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public ReportTypes.SampleSection sampleSection { get { return _sampleSection; } }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public ReportTypes.InstrumentSection instrumentSection { get { return _instrumentSection; } }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public FSharpOption<ReportTypes.SizeSection> sizeSection { get { return _sizeSection; } }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public FSharpOption<ReportTypes.MolarMassSection> molarMassSection { get { return _molarMassSection; } }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public FSharpOption<ReportTypes.SingleResultsSection> singleResultsSection { get { return _singleResultsSection; } }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public FSharpOption<ReportTypes.ZetaResultsSection> zetaResultsSection { get { return _zetaResultsSection; } }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public FSharpOption<ReportTypes.ZetaSection> zetaSection { get { return _zetaSection; } }

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public FSharpOption<ReportTypes.ParticleConcSection> particleConcSection { get { return _particleConcSection; } }

            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public FSharpOption<ReportTypes.TurbiditySection> turbiditySection { get { return _turbiditySection; } }

            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public ReportTypes.ReportTable table { get { return _table; } }

            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public FSharpList<ReportTypes.MeasurementResult> results { get { return _results; } }

            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public bool autoscaleAcfs { get { return _autoscaleAcfs; } }

            [CompilationMapping(SourceConstructFlags.Field, 13)]
            public bool sizeAsDiameter { get { return _sizeAsDiameter; } }

            /// <summary>
            /// Stores each argument as given, with no checks or copying; callers pass null for a
            /// section option to leave that section out.
            /// </summary>
            public Report(ReportTypes.ReportType reportType, ReportTypes.SampleSection sampleSection, ReportTypes.InstrumentSection instrumentSection, FSharpOption<ReportTypes.SizeSection> sizeSection, FSharpOption<ReportTypes.MolarMassSection> molarMassSection, FSharpOption<ReportTypes.SingleResultsSection> singleResultsSection, FSharpOption<ReportTypes.ZetaResultsSection> zetaResultsSection, FSharpOption<ReportTypes.ZetaSection> zetaSection, FSharpOption<ReportTypes.ParticleConcSection> particleConcSection, FSharpOption<ReportTypes.TurbiditySection> turbiditySection, ReportTypes.ReportTable table, FSharpList<ReportTypes.MeasurementResult> results, bool autoscaleAcfs, bool sizeAsDiameter)
            {
                _reportType = reportType;
                _sampleSection = sampleSection;
                _instrumentSection = instrumentSection;
                _sizeSection = sizeSection;
                _molarMassSection = molarMassSection;
                _singleResultsSection = singleResultsSection;
                _zetaResultsSection = zetaResultsSection;
                _zetaSection = zetaSection;
                _particleConcSection = particleConcSection;
                _turbiditySection = turbiditySection;
                _table = table;
                _results = results;
                _autoscaleAcfs = autoscaleAcfs;
                _sizeAsDiameter = sizeAsDiameter;
            }

            /// <summary>
            /// Formats the whole record with the F# "%+A" structured printer, so the text lists
            /// every field, including nested sections and results.
            /// </summary>
            public override string ToString()
            {
                var format = new PrintfFormat<FSharpFunc<Report, string>, Unit, string, string, Report>("%+A");
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Report, string>>(format).Invoke(this);
            }

            /// <summary>
            /// Mixes one field hash into the running total by adding the value to the total shifted
            /// left by six and right by two, plus a fixed constant; the order of calls changes the
            /// result.
            /// </summary>
            private static int CombineHash(int hash, int value)
            {
                return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
            }

            /// <summary>
            /// Folds the fields in reverse declaration order, from sizeAsDiameter back to
            /// reportType, starting from zero; booleans count as 1 or 0 and the report kind as its
            /// integer value. It must stay in step with Equals: any field added to equality has to
            /// be hashed too, or equal reports could hash differently.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int hash = 0;
                hash = CombineHash(hash, _sizeAsDiameter ? 1 : 0);
                hash = CombineHash(hash, _autoscaleAcfs ? 1 : 0);
                hash = CombineHash(hash, _results.GetHashCode(comp));
                hash = CombineHash(hash, _table.GetHashCode(comp));
                // Options go through the generic hasher with the given comparer so that a null
                // (None) section hashes without being dereferenced.
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _turbiditySection));
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _particleConcSection));
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _zetaSection));
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _zetaResultsSection));
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _singleResultsSection));
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _molarMassSection));
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _sizeSection));
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _instrumentSection));
                hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _sampleSection));
                hash = CombineHash(hash, (int)_reportType);
                return hash;
            }

            /// <summary>
            /// Uses the F# generic equality comparer, so the plain hash matches structural
            /// comparison of the nested sections and lists.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality with a caller-supplied comparer; any object that is not a
            /// Report, null included, gives false. The report kind and sections are checked first,
            /// and the &amp;&amp; chain stops at the first field that differs.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                Report other = obj as Report;
                if (other == null)
                {
                    return false;
                }
                return _reportType == other._reportType
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _sampleSection, other._sampleSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _instrumentSection, other._instrumentSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _sizeSection, other._sizeSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _molarMassSection, other._molarMassSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _singleResultsSection, other._singleResultsSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _zetaResultsSection, other._zetaResultsSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _zetaSection, other._zetaSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _particleConcSection, other._particleConcSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _turbiditySection, other._turbiditySection)
                    && _table.Equals((object)other._table, comp)
                    && _results.Equals((object)other._results, comp)
                    && _autoscaleAcfs == other._autoscaleAcfs
                    && _sizeAsDiameter == other._sizeAsDiameter;
            }

            /// <summary>
            /// Display label for the report kind; any kind not listed here, including a future enum
            /// member, yields the empty string rather than throwing.
            /// </summary>
            public string Type
            {
                get
                {
                    switch (_reportType)
                    {
                        case ReportTypes.ReportType.Size:
                            return "Size";
                        case ReportTypes.ReportType.SizeMw:
                            return "Size - Molar Mass";
                        case ReportTypes.ReportType.Zeta:
                            return "Zeta Potential";
                        case ReportTypes.ReportType.SizeZeta:
                            return "Size - Zeta Potential";
                        case ReportTypes.ReportType.SizePc:
                            return "Size - Particle Concentration";
                        case ReportTypes.ReportType.ZetaPc:
                            return "Zeta Potential - Particle Concentration";
                        default:
                            return "";
                    }
                }
            }

            /// <summary>
            /// True when at least one result has a regularization value and that value is an Ok
            /// result; a regularization that holds an error does not count.
            /// </summary>
            public bool HasReguGraph
            {
                get
                {
                    return ListModule.Exists(FuncConvert.FromFunc<ReportTypes.MeasurementResult, bool>(result =>
                        result.regularization != null && result.regularization.Value.IsOk), _results);
                }
            }

            /// <summary>
            /// True when any result has a mobility graph, that is, its option is not None.
            /// </summary>
            public bool HasMobilityGraph
            {
                get
                {
                    return ListModule.Exists(FuncConvert.FromFunc<ReportTypes.MeasurementResult, bool>(result =>
                        result.mobilityGraph != null), _results);
                }
            }

            /// <summary>
            /// True when any result has an autocorrelation graph option set; an empty result list
            /// gives false.
            /// </summary>
            public bool HasAcfGraph
            {
                get
                {
                    return ListModule.Exists(FuncConvert.FromFunc<ReportTypes.MeasurementResult, bool>(result =>
                        result.acfGraph != null), _results);
                }
            }

            /// <summary>
            /// Returns a comma-separated list of distinct issue names trimmed to fit roughly
            /// noOfCharacters, plus the total number of issues across all results. The count
            /// includes repeated names, so it can exceed the number of names shown.
            /// </summary>
            public Tuple<string, int> DataQualityIssuesInfo(int noOfCharacters)
            {
                FSharpList<ReportTypes.MeasurementDataQuality> issues;
                if (_results.IsEmpty)
                {
                    issues = FSharpList<ReportTypes.MeasurementDataQuality>.Empty;
                }
                else
                {
                    // Flattens every result's data quality issues into one list, keeping the order
                    // of results.
                    var allIssues = ListModule.Collect(
                        FuncConvert.FromFunc<ReportTypes.MeasurementResult, FSharpList<ReportTypes.MeasurementDataQuality>>(result => SeqModule.ToList(result.dataQualityIssues)),
                        _results);
                    // The comparer returns -1 when a has the higher severity, so the list runs
                    // from the most severe issue down; the F# list sort is stable, so equal
                    // severities keep their collected order.
                    issues = ListModule.SortWith(
                        FuncConvert.FromFunc<ReportTypes.MeasurementDataQuality, ReportTypes.MeasurementDataQuality, int>((a, b) =>
                        {
                            int severityB = (int)b.severity;
                            int severityA = (int)a.severity;
                            if (severityB < severityA)
                            {
                                return -1;
                            }
                            return severityB > severityA ? 1 : 0;
                        }),
                        allIssues);
                }

                string text;
                if (issues.IsEmpty)
                {
                    text = "";
                }
                else
                {
                    // Distinct keeps the first occurrence of each name, so each name sits at the
                    // place of its most severe entry.
                    FSharpList<string> descriptions = ListModule.Distinct(ListModule.Map(
                        FuncConvert.FromFunc<ReportTypes.MeasurementDataQuality, string>(quality => quality.name),
                        issues));
                    // Three characters are set aside up front for the "..." marker that may be
                    // appended.
                    int availableCharacters = noOfCharacters - "...".Length;
                    // The predicate lowers a shared budget by each name plus a two-character
                    // separator and stops at the first name that leaves it at zero or below.
                    // Example: noOfCharacters 20 gives a budget of 17; a 14-character name leaves
                    // 1 and is kept, a following 9-character name would leave -10, so the text
                    // becomes the first name followed by ", ...". A name that brings the budget to
                    // exactly 0 is dropped.
                    FSharpList<string> shown = ListModule.TakeWhile(FuncConvert.FromFunc<string, bool>(quality =>
                    {
                        availableCharacters = availableCharacters - (quality.Length + ", ".Length);
                        return availableCharacters > 0;
                    }), descriptions);
                    // When every name fit, no marker is added. When none fit but issues exist,
                    // shown is empty and the text is just "...".
                    if (shown.Length == descriptions.Length)
                    {
                        text = string.Join(", ", shown);
                    }
                    else
                    {
                        FSharpList<string> truncated = ListModule.Append(shown, FSharpList<string>.Cons("...", FSharpList<string>.Empty));
                        text = string.Join(", ", truncated);
                    }
                }
                return new Tuple<string, int>(text, issues.Length);
            }

            /// <summary>
            /// Typed equality using F# equivalence-relation comparison on the sections and results,
            /// with the table using its own typed Equals; a null argument gives false.
            /// </summary>
            public bool Equals(Report obj)
            {
                if (obj == null)
                {
                    return false;
                }
                return _reportType == obj._reportType
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_sampleSection, obj._sampleSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_instrumentSection, obj._instrumentSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_sizeSection, obj._sizeSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_molarMassSection, obj._molarMassSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_singleResultsSection, obj._singleResultsSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_zetaResultsSection, obj._zetaResultsSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_zetaSection, obj._zetaSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_particleConcSection, obj._particleConcSection)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_turbiditySection, obj._turbiditySection)
                    && _table.Equals(obj._table)
                    && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_results, obj._results)
                    && _autoscaleAcfs == obj._autoscaleAcfs
                    && _sizeAsDiameter == obj._sizeAsDiameter;
            }

            /// <summary>
            /// Routes any Report to the typed Equals above; other types and null return false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                Report other = obj as Report;
                if (other != null)
                {
                    return Equals(other);
                }
                return false;
            }
        }
        [AutoOpen]
        internal static partial class Private
        {
            /// <summary>
            /// Arithmetic mean; an empty list gives None, so callers never divide by zero. Example:
            /// [2; 4; 9] sums to 15 and returns Some 5.
            /// </summary>
            internal static FSharpOption<double> mean(FSharpList<double> items)
            {
                if (items.Length == 0)
                {
                    return null;
                }
                double sum = 0d;
                foreach (double item in items)
                {
                    sum = sum + item;
                }
                return FSharpOption<double>.Some(sum / items.Length);
            }

            /// <summary>
            /// Sample standard deviation around the mean with n - 1 degrees of freedom: empty gives
            /// None, and a single value gives Some 0 so the n - 1 divisor is never zero.
            /// </summary>
            internal static FSharpOption<double> stddev(FSharpList<double> items)
            {
                if (items.Length == 0)
                {
                    return null;
                }
                if (items.Length == 1)
                {
                    return FSharpOption<double>.Some(0d);
                }
                double degreesOfFreedom = items.Length - 1;
                // The mean is computed once and handed to StddevAroundMean together with the list
                // and the degrees of freedom; a None mean would pass through unchanged.
                return OptionModule.Map(new StddevAroundMean(items, degreesOfFreedom), mean(items));
            }

            /// <summary>
            /// Relative standard deviation built on the mean; empty gives None and one value gives
            /// Some 0.
            /// </summary>
            internal static FSharpOption<double> pct_stddev(FSharpList<double> items)
            {
                if (items.Length == 0)
                {
                    return null;
                }
                if (items.Length == 1)
                {
                    return FSharpOption<double>.Some(0d);
                }
                // Bind rather than Map lets RelativeStddev itself return None, so a non-empty list
                // can still yield no value.
                return OptionModule.Bind(new RelativeStddev(items), mean(items));
            }

            /// <summary>
            /// Smallest value by a linear scan that starts from the head and compares the rest; an
            /// empty list gives None. Example: [3; -1; 2] keeps 3, then -1, and returns Some -1.
            /// </summary>
            internal static FSharpOption<double> min(FSharpList<double> items)
            {
                if (items.Length > 0)
                {
                    double smallest = items.Head;
                    foreach (double item in items.Tail)
                    {
                        if (item < smallest)
                        {
                            smallest = item;
                        }
                    }
                    return FSharpOption<double>.Some(smallest);
                }
                return null;
            }
        }
    }
}
