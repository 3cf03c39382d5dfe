/*
 * Defines immutable report data records inside ReportTypes: two-value data points, a mobility
 * graph that bundles arrays, point lists and two scalars, and a calibration triple. It also gives
 * equality, hashing and ordering members for Regularization. The records are filled by their
 * constructors and read through get-only properties backed by internal fields. Equality and
 * ordering are structural: fields are checked in a fixed order, and the first field that differs
 * decides the result. The overloads that take a comparer pass it down into nested lists and
 * arrays, while the plain overloads use F#'s generic comparer or equality.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace TORRETO.Dynamo.ReportGenerator
{
  public static partial class ReportTypes
  {
    public sealed partial class Regularization : IEquatable<Regularization>, System.Collections.IStructuralEquatable, IComparable<Regularization>, IComparable, System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Orders by aaq first and reads aar only when the aaq lists compare equal; both lists use
      /// F#'s generic comparer, so their elements are ordered structurally. A non-null instance
      /// sorts after null (returns 1), and null against null gives 0.
      /// </summary>
      public int CompareTo(Regularization obj) { if ((object)this != null) { if ((object)obj != null) { int num; FSharpList<Range> aaq = this.aaq; FSharpList<Range> aaq2 = obj.aaq; System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer; num = aaq.CompareTo(aaq2, genericComparer); if (num < 0) { return num; } else if (num > 0) { return num; } genericComparer = LanguagePrimitives.GenericComparer; FSharpList<ReguDataPoint> aar = this.aar; FSharpList<ReguDataPoint> aar2 = obj.aar; return aar.CompareTo(aar2, genericComparer); } else { return 1; } } else if ((object)obj != null) { return -1; } else { return 0; } }
      /// <summary>
      /// The cast means an argument of another type throws InvalidCastException instead of
      /// returning a result; null passes the cast and reaches the null branch of the typed
      /// overload.
      /// </summary>
      public int CompareTo(object obj) { return this.CompareTo((Regularization)obj); }
      /// <summary>
      /// Keeps the same order as the typed CompareTo, aaq then aar, but passes the caller's
      /// comparer into both list comparisons, so a custom IComparer decides how elements are
      /// ordered.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp) { var that = (Regularization)obj; if ((object)this != null) { if ((object)(Regularization)obj != null) { int num; FSharpList<Range> aaq = this.aaq; FSharpList<Range> aaq2 = that.aaq; num = aaq.CompareTo(aaq2, comp); if (num < 0) { return num; } else if (num > 0) { return num; } FSharpList<ReguDataPoint> aar = this.aar; FSharpList<ReguDataPoint> aar2 = that.aar; return aar.CompareTo(aar2, comp); } else { return 1; } } else if ((object)(Regularization)obj != null) { return -1; } else { return 0; } }
      /// <summary>
      /// Mixes aar first and aaq second: each step adds the field hash to the running value shifted
      /// left 6 plus the running value shifted right 2, then adds a fixed constant. Starting from
      /// 0, the first step reduces to the constant plus aar's hash. The arithmetic wraps on
      /// overflow under C#'s default unchecked context, and swapping the two fields' values changes
      /// the result.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp) { if ((object)this != null) { int num = 0; num = -1640531527 + (this.aar.GetHashCode(comp) + ((num << 6) + (num >> 2))); num = -1640531527 + (this.aaq.GetHashCode(comp) + ((num << 6) + (num >> 2))); return num; } else { return 0; } }
      /// <summary>
      /// Uses F#'s generic equality comparer so this hash agrees with the structural Equals, which
      /// keeps the type usable as a dictionary key or set member.
      /// </summary>
      public override sealed int GetHashCode() { return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
      /// <summary>
      /// Returns false for any argument that is not a Regularization; aar is checked only when aaq
      /// matches, and the given comparer is used for both lists.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp) { if ((object)this != null) { Regularization regularization = obj as Regularization; if (regularization != null) { FSharpList<Range> aaq = this.aaq; FSharpList<Range> aaq2 = regularization.aaq; if (aaq.Equals(aaq2, comp)) { FSharpList<ReguDataPoint> aar = this.aar; FSharpList<ReguDataPoint> aar2 = regularization.aar; return aar.Equals(aar2, comp); } else { return false; } } else { return false; } } else { return ((object)obj == null); } }
      /// <summary>
      /// Compares aaq and then aar with F#'s generic structural equality, stopping at the first
      /// list that differs.
      /// </summary>
      public bool Equals(Regularization obj) { if ((object)this != null) { if ((object)obj != null) { if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<Range>>(this.aaq, obj.aaq)) { return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<ReguDataPoint>>(this.aar, obj.aar); } else { return false; } } else { return false; } } else { return ((object)obj == null); } }
      /// <summary>
      /// An as-cast feeds the typed Equals, so null or an argument of another type yields false.
      /// </summary>
      public override sealed bool Equals(object obj) { Regularization regularization = obj as Regularization; if (regularization != null) { Regularization regularization2 = regularization; return this.Equals(regularization2); } else { return false; } }
    }

    /// <summary>
    /// Immutable record pairing a frequency with a spectrum value. Ordering sorts by frequency and
    /// breaks ties by spectrumData, so sorting a list of points puts them in frequency order.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MobilityDataPoint : IEquatable<MobilityDataPoint>, System.Collections.IStructuralEquatable, IComparable<MobilityDataPoint>, IComparable, System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Backing field for frequency, hidden from the debugger so only the property shows there.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _frequency;
      /// <summary>
      /// Backing field for spectrumData; the equality, comparison and hash members read it directly
      /// instead of going through the property.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _spectrumData;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double frequency { get { return this._frequency; } }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double spectrumData { get { return this._spectrumData; } }
      /// <summary>
      /// Stores both values as given, with no range or NaN check, so NaN or infinite values reach
      /// the comparison members.
      /// </summary>
      public MobilityDataPoint(double frequency, double spectrumData) { this._frequency = frequency; this._spectrumData = spectrumData; }
      /// <summary>
      /// Renders the record through F#'s "%+A" structured format, which prints it with its field
      /// names.
      /// </summary>
      public override string ToString() { return PrintFormatToString<FSharpFunc<MobilityDataPoint, string>>(new PrintfFormat<FSharpFunc<MobilityDataPoint, string>, Unit, string, string, MobilityDataPoint>("%+A")).Invoke(this); }
      /// <summary>
      /// For ordinary doubles, &lt;, &gt; and == decide the result; only when none of them holds,
      /// which happens when a NaN is involved, does the generic comparer decide. Example: (1.0,
      /// 2.0) against (1.0, 3.0) ties on frequency, then 2.0 &lt; 3.0 returns -1.
      /// </summary>
      public int CompareTo(MobilityDataPoint obj) { if ((object)this != null) { if ((object)obj != null) { int num; System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer; double num2 = this._frequency; double num3 = obj._frequency; num = ((num2 < num3) ? (-1) : ((num2 > num3) ? 1 : ((num2 == num3) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, num2, num3)))); if (num < 0) { return num; } else if (num > 0) { return num; } genericComparer = LanguagePrimitives.GenericComparer; num2 = this._spectrumData; num3 = obj._spectrumData; if (num2 < num3) { return -1; } else if (num2 > num3) { return 1; } else if (num2 == num3) { return 0; } else { return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, num2, num3); } } else { return 1; } } else if ((object)obj != null) { return -1; } else { return 0; } }
      public int CompareTo(object obj) { return this.CompareTo((MobilityDataPoint)obj); }
      /// <summary>
      /// Follows the typed CompareTo, but the supplied comparer decides the NaN case for both
      /// fields instead of the generic one.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp) { var that = (MobilityDataPoint)obj; if ((object)this != null) { if ((object)(MobilityDataPoint)obj != null) { int num; double num2 = this._frequency; double num3 = that._frequency; num = ((num2 < num3) ? (-1) : ((num2 > num3) ? 1 : ((num2 == num3) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num2, num3)))); if (num < 0) { return num; } else if (num > 0) { return num; } num2 = this._spectrumData; num3 = that._spectrumData; if (num2 < num3) { return -1; } else if (num2 > num3) { return 1; } else if (num2 == num3) { return 0; } else { return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num2, num3); } } else { return 1; } } else if ((object)(MobilityDataPoint)obj != null) { return -1; } else { return 0; } }
      /// <summary>
      /// Hashes spectrumData first and then frequency with the same shift-and-add mix as
      /// Regularization; each double is hashed through the given comparer.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp) { if ((object)this != null) { int num = 0; num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._spectrumData) + ((num << 6) + (num >> 2))); num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._frequency) + ((num << 6) + (num >> 2))); return num; } else { return 0; } }
      public override sealed int GetHashCode() { return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
      /// <summary>
      /// Compares the two fields with plain ==, frequency first, so a NaN in either field makes
      /// this overload return false.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp) { if ((object)this != null) { MobilityDataPoint mobilityDataPoint = obj as MobilityDataPoint; if (mobilityDataPoint != null) { if (this._frequency == mobilityDataPoint._frequency) { return this._spectrumData == mobilityDataPoint._spectrumData; } else { return false; } } else { return false; } } else { return ((object)obj == null); } }
      /// <summary>
      /// Lets NaN match NaN: x != x is true only for NaN, so the extra test accepts a pair of NaNs
      /// in each field. Example: (NaN, 1.0) equals (NaN, 1.0) here, although plain == alone would
      /// reject it.
      /// </summary>
      public bool Equals(MobilityDataPoint obj) { if ((object)this != null) { if ((object)obj != null) { double num = this._frequency; double num2 = obj._frequency; bool flag = (num == num2) || ((num != num) && (num2 != num2)); if (flag) { num = this._spectrumData; num2 = obj._spectrumData; if (num == num2) { return true; } else if ((num != num) && (num2 != num2)) { return true; } else { return false; } } else { return false; } } else { return false; } } else { return ((object)obj == null); } }
      /// <summary>
      /// Non-MobilityDataPoint arguments fail the as-cast and return false; anything else goes to
      /// the typed Equals.
      /// </summary>
      public override sealed bool Equals(object obj) { MobilityDataPoint mobilityDataPoint = obj as MobilityDataPoint; if (mobilityDataPoint != null) { MobilityDataPoint mobilityDataPoint2 = mobilityDataPoint; return this.Equals(mobilityDataPoint2); } else { return false; } }
    }

    /// <summary>
    /// Immutable bundle of plotting data: two double arrays, separate positive and negative point
    /// lists, an x-axis range and a shift value. The arrays are held by reference, so changing an
    /// element after construction also changes what equality, ordering and hashing see.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MobilityGraph : IEquatable<MobilityGraph>, System.Collections.IStructuralEquatable, IComparable<MobilityGraph>, IComparable, System.Collections.IStructuralComparable
    {
      /// <summary>
      /// First key in both ordering and equality.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double[] _dopplerShift;
      /// <summary>
      /// Compared only when the dopplerShift arrays match.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double[] _fittedData;
      /// <summary>
      /// Third key in ordering; the lists are compared element by element through
      /// MobilityDataPoint's comparison members.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpList<MobilityDataPoint> _positiveData;
      /// <summary>
      /// Checked in the comparer-based Equals only after positiveData matches.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpList<MobilityDataPoint> _negativeData;
      /// <summary>
      /// Compared with plain == in the comparer-based Equals, so a NaN here makes two graphs
      /// unequal there.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _xAxisRange;
      /// <summary>
      /// Last field checked in equality and the first one folded into the hash.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _shift;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double[] dopplerShift { get { return this._dopplerShift; } }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double[] fittedData { get { return this._fittedData; } }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public FSharpList<MobilityDataPoint> positiveData { get { return this._positiveData; } }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public FSharpList<MobilityDataPoint> negativeData { get { return this._negativeData; } }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double xAxisRange { get { return this._xAxisRange; } }
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double shift { get { return this._shift; } }
      /// <summary>
      /// Stores every argument as passed; no null or length check is made, so the two arrays need
      /// not have matching lengths.
      /// </summary>
      public MobilityGraph(double[] dopplerShift, double[] fittedData, FSharpList<MobilityDataPoint> positiveData, FSharpList<MobilityDataPoint> negativeData, double xAxisRange, double shift) { this._dopplerShift = dopplerShift; this._fittedData = fittedData; this._positiveData = positiveData; this._negativeData = negativeData; this._xAxisRange = xAxisRange; this._shift = shift; }
      public override string ToString() { return PrintFormatToString<FSharpFunc<MobilityGraph, string>>(new PrintfFormat<FSharpFunc<MobilityGraph, string>, Unit, string, string, MobilityGraph>("%+A")).Invoke(this); }
      /// <summary>
      /// Compares dopplerShift, then fittedData, then positiveData, and returns at the first
      /// non-zero result; when all three tie, ReportTypes.CompareMobilityGraphRest receives both
      /// graphs and decides.
      /// </summary>
      public int CompareTo(MobilityGraph obj) { if ((object)this != null) { if ((object)obj != null) { int num; int num2; int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(LanguagePrimitives.GenericComparer, this._dopplerShift, obj._dopplerShift); if (num3 < 0) { return num3; } else if (num3 > 0) { return num3; } num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(LanguagePrimitives.GenericComparer, this._fittedData, obj._fittedData); if (num < 0) { return num; } else if (num > 0) { return num; } FSharpList<MobilityDataPoint> positiveData = this._positiveData; FSharpList<MobilityDataPoint> positiveData2 = obj._positiveData; System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer; num2 = positiveData.CompareTo(positiveData2, genericComparer); if (num2 < 0) { return num2; } else if (num2 > 0) { return num2; } else { return ReportTypes.CompareMobilityGraphRest(this, obj, null); } } else { return 1; } } else if ((object)obj != null) { return -1; } else { return 0; } }
      public int CompareTo(object obj) { return this.CompareTo((MobilityGraph)obj); }
      /// <summary>
      /// Runs the same chain but passes the caller's comparer through the arrays, the list and
      /// ReportTypes.CompareMobilityGraphRestWithComparer.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp) { var that = (MobilityGraph)obj; if ((object)this != null) { if ((object)(MobilityGraph)obj != null) { int num; int num2; int num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(comp, this._dopplerShift, that._dopplerShift); if (num3 < 0) { return num3; } else if (num3 > 0) { return num3; } num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(comp, this._fittedData, that._fittedData); if (num < 0) { return num; } else if (num > 0) { return num; } FSharpList<MobilityDataPoint> positiveData = this._positiveData; FSharpList<MobilityDataPoint> positiveData2 = that._positiveData; num2 = positiveData.CompareTo(positiveData2, comp); if (num2 < 0) { return num2; } else if (num2 > 0) { return num2; } else { return ReportTypes.CompareMobilityGraphRestWithComparer(comp, this, that, null); } } else { return 1; } } else if ((object)(MobilityGraph)obj != null) { return -1; } else { return 0; } }
      /// <summary>
      /// Folds all six fields, shift first and dopplerShift last, so every field including the
      /// array contents feeds into the hash that the comparer-based Equals is paired with.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp) { if ((object)this != null) { int num = 0; num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._shift) + ((num << 6) + (num >> 2))); num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._xAxisRange) + ((num << 6) + (num >> 2))); num = -1640531527 + (this._negativeData.GetHashCode(comp) + ((num << 6) + (num >> 2))); num = -1640531527 + (this._positiveData.GetHashCode(comp) + ((num << 6) + (num >> 2))); num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, this._fittedData) + ((num << 6) + (num >> 2))); num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, this._dopplerShift) + ((num << 6) + (num >> 2))); return num; } else { return 0; } }
      public override sealed int GetHashCode() { return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
      /// <summary>
      /// Checks the fields in declaration order and stops at the first mismatch; the arrays and
      /// lists use the given comparer, and the two scalars use ==.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp) { if ((object)this != null) { MobilityGraph mobilityGraph = obj as MobilityGraph; if (mobilityGraph != null) { if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, this._dopplerShift, mobilityGraph._dopplerShift)) { if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, this._fittedData, mobilityGraph._fittedData)) { FSharpList<MobilityDataPoint> positiveData = this._positiveData; FSharpList<MobilityDataPoint> positiveData2 = mobilityGraph._positiveData; if (positiveData.Equals(positiveData2, comp)) { FSharpList<MobilityDataPoint> negativeData = this._negativeData; FSharpList<MobilityDataPoint> negativeData2 = mobilityGraph._negativeData; if (negativeData.Equals(negativeData2, comp)) { if (this._xAxisRange == mobilityGraph._xAxisRange) { return this._shift == mobilityGraph._shift; } else { return false; } } else { return false; } } else { return false; } } else { return false; } } else { return false; } } else { return false; } } else { return ((object)obj == null); } }
      /// <summary>
      /// A non-null instance hands the comparison to ReportTypes.EqualsMobilityGraph, passing null
      /// as the third argument.
      /// </summary>
      public bool Equals(MobilityGraph obj) { if ((object)this != null) { return ReportTypes.EqualsMobilityGraph(this, obj, null); } else { return ((object)obj == null); } }
      /// <summary>
      /// An as-cast guards the typed Equals, so null or an argument of another type gives false.
      /// </summary>
      public override sealed bool Equals(object obj) { MobilityGraph mobilityGraph = obj as MobilityGraph; if (mobilityGraph != null) { MobilityGraph mobilityGraph2 = mobilityGraph; return this.Equals(mobilityGraph2); } else { return false; } }
    }

    /// <summary>
    /// Immutable record pairing a time with a correlation value, ordered by time and then by
    /// correlation.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class AcfDataPoint : IEquatable<AcfDataPoint>, System.Collections.IStructuralEquatable, IComparable<AcfDataPoint>, IComparable, System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Read directly by the comparison, equality and hash members.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _time;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _correlation;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double time { get { return this._time; } }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double correlation { get { return this._correlation; } }
      /// <summary>
      /// Stores both values unchecked, so NaN passes through to the comparison members.
      /// </summary>
      public AcfDataPoint(double time, double correlation) { this._time = time; this._correlation = correlation; }
      public override string ToString() { return PrintFormatToString<FSharpFunc<AcfDataPoint, string>>(new PrintfFormat<FSharpFunc<AcfDataPoint, string>, Unit, string, string, AcfDataPoint>("%+A")).Invoke(this); }
      /// <summary>
      /// Time alone decides unless the times are equal. Example: (0.5, 0.9) against (0.25, 1.0)
      /// returns 1 from 0.5 &gt; 0.25 without reading correlation. A NaN falls through to the
      /// generic comparer.
      /// </summary>
      public int CompareTo(AcfDataPoint obj) { if ((object)this != null) { if ((object)obj != null) { int num; System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer; double num2 = this._time; double num3 = obj._time; num = ((num2 < num3) ? (-1) : ((num2 > num3) ? 1 : ((num2 == num3) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, num2, num3)))); if (num < 0) { return num; } else if (num > 0) { return num; } genericComparer = LanguagePrimitives.GenericComparer; num2 = this._correlation; num3 = obj._correlation; if (num2 < num3) { return -1; } else if (num2 > num3) { return 1; } else if (num2 == num3) { return 0; } else { return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, num2, num3); } } else { return 1; } } else if ((object)obj != null) { return -1; } else { return 0; } }
      /// <summary>
      /// Casts directly, so an argument of another type throws InvalidCastException.
      /// </summary>
      public int CompareTo(object obj) { return this.CompareTo((AcfDataPoint)obj); }
      /// <summary>
      /// Same ordering as the typed CompareTo, with the supplied comparer deciding only the NaN
      /// case.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp) { var that = (AcfDataPoint)obj; if ((object)this != null) { if ((object)(AcfDataPoint)obj != null) { int num; double num2 = this._time; double num3 = that._time; num = ((num2 < num3) ? (-1) : ((num2 > num3) ? 1 : ((num2 == num3) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num2, num3)))); if (num < 0) { return num; } else if (num > 0) { return num; } num2 = this._correlation; num3 = that._correlation; if (num2 < num3) { return -1; } else if (num2 > num3) { return 1; } else if (num2 == num3) { return 0; } else { return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num2, num3); } } else { return 1; } } else if ((object)(AcfDataPoint)obj != null) { return -1; } else { return 0; } }
      /// <summary>
      /// Hashes correlation first and time second with the shared shift-and-add mix; starting from
      /// 0, the first step is the constant plus correlation's hash.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp) { if ((object)this != null) { int num = 0; num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._correlation) + ((num << 6) + (num >> 2))); num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._time) + ((num << 6) + (num >> 2))); return num; } else { return 0; } }
      public override sealed int GetHashCode() { return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer); }
      /// <summary>
      /// Uses plain == on both fields, so a NaN time or correlation makes this overload return
      /// false.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp) { if ((object)this != null) { AcfDataPoint acfDataPoint = obj as AcfDataPoint; if (acfDataPoint != null) { if (this._time == acfDataPoint._time) { return this._correlation == acfDataPoint._correlation; } else { return false; } } else { return false; } } else { return ((object)obj == null); } }
      /// <summary>
      /// Adds the x != x test so that two NaNs count as equal, field by field, before moving on to
      /// correlation.
      /// </summary>
      public bool Equals(AcfDataPoint obj) { if ((object)this != null) { if ((object)obj != null) { double num = this._time; double num2 = obj._time; bool flag = (num == num2) || ((num != num) && (num2 != num2)); if (flag) { num = this._correlation; num2 = obj._correlation; if (num == num2) { return true; } else if ((num != num) && (num2 != num2)) { return true; } else { return false; } } else { return false; } } else { return false; } } else { return ((object)obj == null); } }
      /// <summary>
      /// Mismatched types fail the as-cast and return false.
      /// </summary>
      public override sealed bool Equals(object obj) { AcfDataPoint acfDataPoint = obj as AcfDataPoint; if (acfDataPoint != null) { AcfDataPoint acfDataPoint2 = acfDataPoint; return this.Equals(acfDataPoint2); } else { return false; } }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class TurbidityCalibration : IEquatable<TurbidityCalibration>, System.Collections.IStructuralEquatable, IComparable<TurbidityCalibration>, IComparable, System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Backing field for slope, hidden from the debugger view.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _slope;
      /// <summary>
      /// Backing field for offset, hidden from the debugger view.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _offset;
      /// <summary>
      /// Backing field for laserPower, hidden from the debugger view.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _laserPower;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double slope { get { return this._slope; } }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double offset { get { return this._offset; } }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double laserPower { get { return this._laserPower; } }
      /// <summary>
      /// Sets all three fields exactly as passed, with no range or sign check on any of them.
      /// </summary>
      public TurbidityCalibration(double slope, double offset, double laserPower) { this._slope = slope; this._offset = offset; this._laserPower = laserPower; }
    }
  }
}
