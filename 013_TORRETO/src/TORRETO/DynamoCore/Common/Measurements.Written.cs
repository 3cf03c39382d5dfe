// Written for the build: members of Measurements the part's files call and no file holds (written from their callers).
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace TORRETO.DynamoCore.Common
{
    public static partial class Measurements
    {
        // The field-by-field ordering and equality helpers the records' members call (F# record
        // semantics: fields in declaration order; "Rest" helpers take over after the fields the
        // caller already compared, keeping a positive result passed in; Equals treats NaN as NaN).

        internal static int CompareDlsReadingRest(DlsReading @this, DlsReading obj, int result, Unit unitVar)
            => CompareDlsReadingRestWith(GenericComparer, @this, obj, result, unitVar);

        /// <summary>
        /// The caller's running result is passed on together with DlsIntensityIndex,
        /// N2PressureIndex, SlsIntensityIndex, ForwardMonitorIndex and LaserMonitorIndex in
        /// declaration order. Both tuples must list the same fields in the same order.
        /// </summary>
        internal static int CompareDlsReadingRestWith(IComparer comp, DlsReading @this, DlsReading obj, int result, Unit unitVar)
            => RecordRest.Compare(comp, result,
                Tuple.Create(@this.DlsIntensityIndex, @this.N2PressureIndex, @this.SlsIntensityIndex, @this.ForwardMonitorIndex, @this.LaserMonitorIndex),
                Tuple.Create(obj.DlsIntensityIndex, obj.N2PressureIndex, obj.SlsIntensityIndex, obj.ForwardMonitorIndex, obj.LaserMonitorIndex));

        /// <summary>
        /// DlsIntensityIndex is not in this tuple, although the compare helper includes it. The
        /// caller has to have matched DlsIntensityIndex already, or two readings that differ only
        /// there count as equal.
        /// </summary>
        internal static bool EqualsDlsReadingRest(DlsReading @this, DlsReading obj, Unit unitVar)
            => RecordRest.Equal(Tuple.Create(@this.N2PressureIndex, @this.SlsIntensityIndex, @this.ForwardMonitorIndex, @this.LaserMonitorIndex),
                Tuple.Create(obj.N2PressureIndex, obj.SlsIntensityIndex, obj.ForwardMonitorIndex, obj.LaserMonitorIndex));

        internal static int CompareCumulantsResultsRest(CumulantsResults @this, CumulantsResults obj, int result, Unit unitVar)
            => CompareCumulantsResultsRestWith(GenericComparer, @this, obj, result, unitVar);

        /// <summary>
        /// Same shape as the DlsReading helper: the result passed in goes on with _radius through
        /// _sosError.
        /// </summary>
        internal static int CompareCumulantsResultsRestWith(IComparer comp, CumulantsResults @this, CumulantsResults obj, int result, Unit unitVar)
            => RecordRest.Compare(comp, result,
                Tuple.Create(@this._radius, @this._diffCoeff, @this._baseline, @this._amplitude, @this._sosError),
                Tuple.Create(obj._radius, obj._diffCoeff, obj._baseline, obj._amplitude, obj._sosError));

        /// <summary>
        /// _radius is left out here, so the caller must compare it first.
        /// </summary>
        internal static bool EqualsCumulantsResultsRest(CumulantsResults @this, CumulantsResults obj, Unit unitVar)
            => RecordRest.Equal(Tuple.Create(@this._diffCoeff, @this._baseline, @this._amplitude, @this._sosError),
                Tuple.Create(obj._diffCoeff, obj._baseline, obj._amplitude, obj._sosError));

        /// <summary>ElectrodeInfo ordering: distance, area, phase factor.</summary>
        internal static int ec(ElectrodeInfo @this, ElectrodeInfo obj, Unit unitVar) => ed(GenericComparer, @this, obj, unitVar);

        /// <summary>
        /// The starting result is 0, so distance decides first, then area, then phase factor.
        /// </summary>
        internal static int ed(IComparer comp, ElectrodeInfo @this, ElectrodeInfo obj, Unit unitVar)
            => RecordRest.Compare(comp, 0, Tuple.Create(@this._distance, @this._area, @this._phaseFactor), Tuple.Create(obj._distance, obj._area, obj._phaseFactor));

        /// <summary>RawResultDataPoint ordering (a null obj sorts first).</summary>
        internal static int eh(RawResultDataPoint @this, RawResultDataPoint obj, Unit unitVar)
            => CompareRawResultDataPoint(GenericComparer, @this, obj, obj, unitVar);

        /// <summary>
        /// obj is only tested for null and every field is read from objTyped, so both must be the
        /// same object, as eh passes them. A null obj gives 1, which sorts this after null.
        /// </summary>
        internal static int CompareRawResultDataPoint(IComparer comp, RawResultDataPoint @this, object obj, RawResultDataPoint objTyped, Unit unitVar)
            => obj == null ? 1 : RecordRest.Compare(comp, 0,
                Tuple.Create(@this._pctIntensity, @this._pctMass, @this._pctNumber, @this._decayTime, @this._radius),
                Tuple.Create(objTyped._pctIntensity, objTyped._pctMass, objTyped._pctNumber, objTyped._decayTime, objTyped._radius));

        /// <summary>
        /// _pctIntensity is left out, so the caller must have matched it already.
        /// </summary>
        internal static bool EqualsRawResultDataPointRest(RawResultDataPoint @this, RawResultDataPoint obj, Unit unitVar)
            => RecordRest.Equal(Tuple.Create(@this._pctMass, @this._pctNumber, @this._decayTime, @this._radius),
                Tuple.Create(obj._pctMass, obj._pctNumber, obj._decayTime, obj._radius));

        /// <summary>
        /// The eighth item of Tuple.Create becomes the tail of the tuple. _pctPolyDisp and
        /// _particleConcentration are grouped there and are compared after the first seven fields.
        /// </summary>
        private static object PeakValueFields(PeakValue p)
            => Tuple.Create(p._pctIntensity, p._pctMass, p._pctNumber, p._decayTime, p._radius, p._firstRawDataIndex, p._numRawDataPoints,
                Tuple.Create(p._pctPolyDisp, p._particleConcentration));

        internal static int ComparePeakValue(PeakValue @this, PeakValue obj, Unit unitVar) => ComparePeakValueWith(GenericComparer, @this, obj, unitVar);

        internal static int ComparePeakValueWith(IComparer comp, PeakValue @this, PeakValue obj, Unit unitVar)
            => RecordRest.Compare(comp, 0, PeakValueFields(@this), PeakValueFields(obj));

        internal static bool EqualsPeakValueWith(PeakValue @this, PeakValue obj, IEqualityComparer comp, Unit unitVar)
            => RecordRest.Equal(comp, PeakValueFields(@this), PeakValueFields(obj));

        /// <summary>
        /// Starts at _decayTime, so _pctIntensity, _pctMass and _pctNumber have to be settled by
        /// the caller.
        /// </summary>
        internal static bool EqualsPeakValueRest(PeakValue @this, PeakValue obj, Unit unitVar)
            => RecordRest.Equal(Tuple.Create(@this._decayTime, @this._radius, @this._firstRawDataIndex, @this._numRawDataPoints, @this._pctPolyDisp, @this._particleConcentration),
                Tuple.Create(obj._decayTime, obj._radius, obj._firstRawDataIndex, obj._numRawDataPoints, obj._pctPolyDisp, obj._particleConcentration));

        internal static int CompareRegularizationResults(RegularizationResults @this, RegularizationResults obj, Unit unitVar)
            => CompareRegularizationResultsWith(GenericComparer, @this, obj, unitVar);

        /// <summary>
        /// Starts from 0, so raw results decide first and fit values decide last.
        /// </summary>
        internal static int CompareRegularizationResultsWith(IComparer comp, RegularizationResults @this, RegularizationResults obj, Unit unitVar)
            => RecordRest.Compare(comp, 0,
                Tuple.Create(@this._rawResults, @this._intensityPeaks, @this._massPeaks, @this._numberPeaks, @this._fitValues),
                Tuple.Create(obj._rawResults, obj._intensityPeaks, obj._massPeaks, obj._numberPeaks, obj._fitValues));

        /// <summary>ElsResults ordering after mobility, zeta potential and model (result: the model's).</summary>
        internal static int dp(ElsResults @this, ElsResults obj, int result, Unit unitVar) => ds(GenericComparer, @this, obj, result, unitVar);

        /// <summary>
        /// The result passed in is the one from the model comparison. Doppler shift, mobility graph
        /// data, shift, width, amplitude and field strength follow in that order.
        /// </summary>
        internal static int ds(IComparer comp, ElsResults @this, ElsResults obj, int result, Unit unitVar)
            => RecordRest.Compare(comp, result,
                Tuple.Create(@this.dopplerShift, @this.mobilityGraphData, @this.shift, @this.width, @this.amplitude, @this.eFieldStrength),
                Tuple.Create(obj.dopplerShift, obj.mobilityGraphData, obj.shift, obj.width, obj.amplitude, obj.eFieldStrength));

        /// <summary>The i-th frequency of an ELS frequency set: start + i * increment.</summary>
        internal static double frequencyAt(ElsFrequencies frequencies, int i) => frequencies._start + frequencies._increment * i;

        public sealed partial class ElsFrequencies
        {
            public int CompareTo(ElsFrequencies obj) => this.CompareTo(obj, GenericComparer);
            public int CompareTo(object obj) => this.CompareTo((ElsFrequencies)obj, GenericComparer);
            /// <summary>
            /// The order is start, then increment, then the increment count. A null obj gives 1,
            /// and any other type throws InvalidCastException at the cast.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                ElsFrequencies other = (ElsFrequencies)obj;
                if (other == null) return 1;
                int c = HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this._start, other._start);
                if (c != 0) return c;
                c = HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this._increment, other._increment);
                if (c != 0) return c;
                return this._nIncrements.CompareTo(other._nIncrements);
            }
            /// <summary>
            /// Folds the count first and start last, the reverse of the comparison order. With num
            /// starting at 0 the first step is -1640531527 + _nIncrements, so 10 increments give
            /// -1640531517.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int num = 0;
                num = -1640531527 + (this._nIncrements + ((num << 6) + (num >> 2)));
                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._increment) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._start) + ((num << 6) + (num >> 2)));
                return num;
            }
            public override int GetHashCode() => this.GetHashCode(GenericEqualityComparer);
            public bool Equals(object obj, IEqualityComparer comp) => obj is ElsFrequencies other && this.Equals(other);
            /// <summary>
            /// Plain == on the doubles, so a set whose start or increment is NaN is not equal to
            /// itself.
            /// </summary>
            public bool Equals(ElsFrequencies obj) => obj != null && this._start == obj._start && this._increment == obj._increment && this._nIncrements == obj._nIncrements;
            public override bool Equals(object obj) => obj is ElsFrequencies other && this.Equals(other);
        }

        public abstract partial class OptionalCalculation<result>
        {
            /// <summary>
            /// These values must stay equal to what Tag returns, because CompareTo orders the cases
            /// by Tag.
            /// </summary>
            public static class Tags
            {
                public const int NotCalculated = 0;
                public const int CalculationSucceeded = 1;
                public const int CalculationFailed = 2;
            }

            /// <summary>
            /// Case order for CompareTo: NotCalculated 0, CalculationSucceeded 1, CalculationFailed
            /// 2.
            /// </summary>
            public int Tag => this is CalculationFailed ? 2 : this is CalculationSucceeded ? 1 : 0;

            /// <summary>
            /// The calculation as an optional result: NotCalculated is None, CalculationSucceeded x is
            /// Some (Ok x), CalculationFailed e is Some (Error e).
            /// </summary>
            public FSharpOption<FSharpResult<result, string>> ToOptionResult =>
                this is CalculationSucceeded a ? FSharpOption<FSharpResult<result, string>>.Some(FSharpResult<result, string>.NewOk(a.item))
                : this is CalculationFailed f ? FSharpOption<FSharpResult<result, string>>.Some(FSharpResult<result, string>.NewError(f.item))
                : null;

            /// <summary>
            /// Carries no data. Any two instances compare 0, hash to 0 and are equal.
            /// </summary>
            [Serializable]
            internal class _NotCalculated : OptionalCalculation<result>
            {
                internal _NotCalculated() { }
            }

            [Serializable]
            public class CalculationSucceeded : OptionalCalculation<result>
            {
                internal readonly result item;
                internal CalculationSucceeded(result item) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                public result Item => this.item;
            }

            [Serializable]
            public class CalculationFailed : OptionalCalculation<result>
            {
                internal readonly string item;
                internal CalculationFailed(string item) { this.item = item; }
                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                public string Item => this.item;
            }

            public int CompareTo(OptionalCalculation<result> obj) => this.CompareTo((object)obj, GenericComparer);
            public int CompareTo(object obj) => this.CompareTo(obj, GenericComparer);
            public int CompareTo(object obj, IComparer comp)
            {
                OptionalCalculation<result> other = (OptionalCalculation<result>)obj;
                if (other == null) return 1;
                // Tags lie in 0 to 2, so the difference stays between -2 and 2 and cannot
                // overflow. For example, Failed against NotCalculated gives 2.
                if (this.Tag != other.Tag) return this.Tag - other.Tag;
                if (this is CalculationSucceeded a) return HashCompare.GenericComparisonWithComparerIntrinsic<result>(comp, a.item, ((CalculationSucceeded)other).item);
                // Ordinal comparison of the messages. A null message sorts before any non-null
                // one.
                if (this is CalculationFailed f) return string.CompareOrdinal(f.item, ((CalculationFailed)other).item);
                return 0;
            }
            public int GetHashCode(IEqualityComparer comp)
            {
                // The tag is folded in as the seed: (1 << 6) + (1 >> 2) = 64 for
                // CalculationSucceeded, added to the item hash.
                if (this is CalculationSucceeded a) return -1640531527 + (HashCompare.GenericHashWithComparerIntrinsic<result>(comp, a.item) + ((1 << 6) + (1 >> 2)));
                // For CalculationFailed the seed term is (2 << 6) + (2 >> 2) = 128. A null message
                // contributes 0.
                if (this is CalculationFailed f) return -1640531527 + ((f.item == null ? 0 : f.item.GetHashCode()) + ((2 << 6) + (2 >> 2)));
                return 0;
            }
            public override int GetHashCode() => this.GetHashCode(GenericEqualityComparer);
            public bool Equals(object obj, IEqualityComparer comp)
            {
                OptionalCalculation<result> other = obj as OptionalCalculation<result>;
                // Different cases are never equal, and this check also makes the casts below
                // valid.
                if (other == null || this.Tag != other.Tag) return false;
                if (this is CalculationSucceeded a) return HashCompare.GenericEqualityWithComparerIntrinsic<result>(comp, a.item, ((CalculationSucceeded)other).item);
                // Ordinal, case-sensitive comparison. Two null messages are equal.
                if (this is CalculationFailed f) return string.Equals(f.item, ((CalculationFailed)other).item);
                return true;
            }
            public bool Equals(OptionalCalculation<result> obj) => this.Equals(obj, GenericEqualityComparer);
            public override bool Equals(object obj) => this.Equals(obj, GenericEqualityComparer);
            public override string ToString() => this is CalculationSucceeded a ? $"CalculationSucceeded {a.item}" : this is CalculationFailed f ? $"CalculationFailed \"{f.item}\"" : "NotCalculated";
            [DebuggerNonUserCode]
            internal object __DebugDisplay() => this.ToString();
        }
    }
}
