// Written from the callers: the record helpers below (the compare, equality and hash tails that
// the record types of Els call by name, FitError, the anonymous record types in namespace c and
// the missing members of Cpp.MobilityResult) were missing from this part.
using System;
using System.Collections;
using Microsoft.FSharp.Core;
using c;

namespace TORRETO.Analysis
{
    /// <summary>
    /// Field-by-field helpers over the boxed fields of a record, in declaration order, using F#
    /// generic comparison, equality and hashing.
    /// </summary>
    internal static class RecordFields
    {
        /// <summary>
        /// Compares fields from start onward in array order, and the first nonzero result decides.
        /// Both arrays must come from the same fields overload, so ys is at least as long as xs. A
        /// start at or past the length compares nothing and gives 0.
        /// </summary>
        internal static int compare(IComparer comp, object[] xs, object[] ys, int start)
        {
            for (int i = start; i < xs.Length; i++)
            {
                int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, xs[i], ys[i]);
                if (c != 0)
                    return c;
            }
            return 0;
        }

        /// <summary>
        /// A positive result already found decides; otherwise the fields from start decide.
        /// </summary>
        internal static int compareAfter(IComparer comp, object[] xs, object[] ys, int start, int res) =>
            res > 0 ? res : compare(comp, xs, ys, start);

        /// <summary>
        /// ER equality: NaN equals NaN.
        /// </summary>
        internal static bool equalsER(object[] xs, object[] ys, int start)
        {
            // An empty range, with start at or past the length, counts as equal.
            for (int i = start; i < xs.Length; i++)
                if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(xs[i], ys[i]))
                    return false;
            return true;
        }

        /// <summary>
        /// PER equality, as ==: NaN equals nothing.
        /// </summary>
        internal static bool equalsPER(object[] xs, object[] ys, int start)
        {
            for (int i = start; i < xs.Length; i++)
                if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(xs[i], ys[i]))
                    return false;
            return true;
        }

        /// <summary>
        /// Each field goes through the supplied comparer, so the caller decides how NaN and nested
        /// structures compare.
        /// </summary>
        internal static bool equalsWith(IEqualityComparer comp, object[] xs, object[] ys, int start)
        {
            for (int i = start; i < xs.Length; i++)
                if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, xs[i], ys[i]))
                    return false;
            return true;
        }

        /// <summary>
        /// Folds from the last field to the first, the same scheme InstrumentState.GetHashCode
        /// uses. Example: a one-field array whose field hashes to 7 gives -1640531527 + (7 + (0 +
        /// 0)) = -1640531520. An empty array gives 0. Sums and shifts wrap on overflow in the
        /// default unchecked context.
        /// </summary>
        internal static int hash(IEqualityComparer comp, object[] xs)
        {
            int num = 0;
            // Walking back to front means the first field is folded in last and enters unshifted.
            for (int i = xs.Length - 1; i >= 0; i--)
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, xs[i]) + ((num << 6) + (num >> 2)));
            return num;
        }
    }

    public static partial class Els
    {
        /// <summary>
        /// Why a fit gave no result. The tags follow Cpp.translateError.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class FitError : IEquatable<FitError>, IComparable<FitError>, IComparable
        {
            /// <summary>
            /// Each tag value must match its index in names and the tag given to its static
            /// instance below, because ToString reads names[_tag].
            /// </summary>
            public static class Tags { public const int NoData = 0; public const int XYSizeMismatch = 1; public const int NonPositiveData = 2; public const int NoPeaksFound = 3; public const int FitFailed = 4; public const int NotEnoughData = 5; public const int ModelMismatch = 6; public const int Infinity = 7; public const int BadData = 8; }
            private static readonly string[] names = { "NoData", "XYSizeMismatch", "NonPositiveData", "NoPeaksFound", "FitFailed", "NotEnoughData", "ModelMismatch", "Infinity", "BadData" };

            internal readonly int _tag;

            /// <summary>
            /// Equals and GetHashCode go by the tag alone, so two instances with the same tag are
            /// interchangeable.
            /// </summary>
            internal FitError(int tag)
            {
                _tag = tag;
            }

            public int Tag => _tag;

            public static FitError NoData { get; } = new FitError(0);
            public static FitError XYSizeMismatch { get; } = new FitError(1);
            public static FitError NonPositiveData { get; } = new FitError(2);
            public static FitError NoPeaksFound { get; } = new FitError(3);
            public static FitError FitFailed { get; } = new FitError(4);
            public static FitError NotEnoughData { get; } = new FitError(5);
            public static FitError ModelMismatch { get; } = new FitError(6);
            public static FitError Infinity { get; } = new FitError(7);
            public static FitError BadData { get; } = new FitError(8);

            /// <summary>
            /// A tag outside 0 to 8 indexes past names and throws IndexOutOfRangeException.
            /// </summary>
            public override string ToString() => names[_tag];

            public bool Equals(FitError obj) => obj != null && obj._tag == _tag;

            public override bool Equals(object obj) => Equals(obj as FitError);

            public override int GetHashCode() => _tag;

            /// <summary>
            /// Null sorts before any FitError. Otherwise the order follows the tag numbers, so
            /// NoData sorts first and BadData last.
            /// </summary>
            public int CompareTo(FitError obj) => obj == null ? 1 : _tag.CompareTo(obj._tag);

            /// <summary>
            /// This is a direct cast, so a non-FitError obj throws InvalidCastException. Null goes
            /// on to the typed overload and gives 1.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((FitError)obj);
        }

        /// <summary>
        /// The anonymous record {| ecFactor; henrys; kappa; ncFactor |} made by henrysFunc.
        /// </summary>
        [Serializable]
        internal sealed class HenryFactors<TEcFactor, THenrys, TKappa, TNcFactor>
        {
            /// <summary>
            /// There is no Equals or GetHashCode override, so two instances compare by reference
            /// even with equal fields.
            /// </summary>
            internal HenryFactors(TEcFactor ecFactor, THenrys henrys, TKappa kappa, TNcFactor ncFactor)
            {
                this.ecFactor = ecFactor;
                this.henrys = henrys;
                this.kappa = kappa;
                this.ncFactor = ncFactor;
            }

            public TEcFactor ecFactor { get; }
            public THenrys henrys { get; }
            public TKappa kappa { get; }
            public TNcFactor ncFactor { get; }
        }

        /// <summary>
        /// The array order is the order in which the helpers compare, test and hash the fields, so
        /// reordering an entry changes sorting and hashes. Each call boxes every field into a new
        /// array.
        /// </summary>
        private static object[] fields(InstParams p) => new object[] { p.nf, p.ng, p.nh };
        private static object[] fields(SampleParams p) => new object[] { p.ni, p.nj, p.nk, p.nl, p.nm, p.nn, p.no };
        private static object[] fields(Peak p) => new object[] { p.np, p.nq, p.nr };
        private static object[] fields(MobilityCalcResult p) => new object[] { p.ns, p.nt, p.nu, p.nv, p.nw, p.nx, p.ny };
        private static object[] fields(FrequencyToMobilityCurrentParams p) => new object[] { p._current, p._conductivity, p._electrodeArea, p._phaseFactor, p._n, p._wavelength, p._yaw, p._pitch };
        private static object[] fields(FrequencyToMobilityVoltageParams p) => new object[] { p._voltage, p._electrodeDistance, p._phaseFactor, p._n, p._wavelength, p._yaw, p._pitch };
        private static object[] fields(Private.SinglePeak.FitParameters p) => new object[] { p.fa, p.fb, p.fw, p.fd };
        private static object[] fields(FitSettings p) => new object[] { p._onePeakMaxIterations, p._twoPeakMaxIterations, p._fitWindowHalfWidth, p._fitIterationsScaleFactor, p._decimationFactor };

        private static object[] fields(Configuration p) => new object[]
        {
            p.kz, p.la, p.lb, p.lc, p.ld, p.le, p.lf, p.lg, p.lh, p.li, p.lj, p.lk, p.ll, p.lm,
            p.ln, p.lo, p.lp, p.lq, p.lr, p.ls, p.lt, p.lu, p.lv, p.lw, p.lx, p.ly, p.lz, p.ma
        };

        internal static int jo(InstParams @this, InstParams obj, Unit unitVar) => RecordFields.compare(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 0);
        internal static int jp(IComparer comp, InstParams @this, InstParams obj, Unit unitVar) => RecordFields.compare(comp, fields(@this), fields(obj), 0);

        /// <summary>
        /// Fields 0 and 1 are not read here; the caller's res stands in for them. Only a positive
        /// res skips fields 2 to 6.
        /// </summary>
        internal static int jr(SampleParams @this, SampleParams obj, int res, Unit unitVar) => RecordFields.compareAfter(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 2, res);
        internal static int jt(IComparer comp, SampleParams @this, SampleParams obj, int res, Unit unitVar) => RecordFields.compareAfter(comp, fields(@this), fields(obj), 2, res);
        /// <summary>
        /// ER equality from field 2: NaN equals NaN, and fields 0 and 1 are not read.
        /// </summary>
        internal static bool ju(SampleParams @this, SampleParams obj, Unit unitVar) => RecordFields.equalsER(fields(@this), fields(obj), 2);

        internal static int jw(Peak @this, Peak obj, Unit unitVar) => RecordFields.compare(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 0);
        internal static int jx(IComparer comp, Peak @this, Peak obj, Unit unitVar) => RecordFields.compare(comp, fields(@this), fields(obj), 0);

        internal static int jz(MobilityCalcResult @this, MobilityCalcResult obj, int res, Unit unitVar) => RecordFields.compareAfter(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 2, res);
        internal static int kb(IComparer comp, MobilityCalcResult @this, MobilityCalcResult obj, int res, Unit unitVar) => RecordFields.compareAfter(comp, fields(@this), fields(obj), 2, res);
        internal static bool kd(MobilityCalcResult @this, MobilityCalcResult obj, Unit unitVar) => RecordFields.equalsER(fields(@this), fields(obj), 3);

        internal static int kl(FrequencyToMobilityCurrentParams @this, FrequencyToMobilityCurrentParams obj, Unit unitVar) => RecordFields.compare(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 0);
        internal static int ko(IComparer comp, FrequencyToMobilityCurrentParams @this, FrequencyToMobilityCurrentParams obj, Unit unitVar) => RecordFields.compare(comp, fields(@this), fields(obj), 0);
        internal static int kp(IEqualityComparer comp, FrequencyToMobilityCurrentParams @this, Unit unitVar) => RecordFields.hash(comp, fields(@this));
        /// <summary>
        /// A null or foreign obj gives false. Otherwise PER equality runs over all eight fields, so
        /// a NaN field makes the record unequal even to itself.
        /// </summary>
        internal static bool kq(FrequencyToMobilityCurrentParams @this, object obj, Unit unitVar) => obj is FrequencyToMobilityCurrentParams other && RecordFields.equalsPER(fields(@this), fields(other), 0);
        /// <summary>
        /// ER equality over all eight fields, so NaN matches NaN here, unlike kq.
        /// </summary>
        internal static bool ks(FrequencyToMobilityCurrentParams @this, FrequencyToMobilityCurrentParams obj, Unit unitVar) => RecordFields.equalsER(fields(@this), fields(obj), 0);

        internal static int ku(FrequencyToMobilityVoltageParams @this, FrequencyToMobilityVoltageParams obj, int res, Unit unitVar) => RecordFields.compareAfter(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 2, res);
        internal static int kw(IComparer comp, FrequencyToMobilityVoltageParams @this, FrequencyToMobilityVoltageParams obj, int res, Unit unitVar) => RecordFields.compareAfter(comp, fields(@this), fields(obj), 2, res);
        internal static int kx(IEqualityComparer comp, FrequencyToMobilityVoltageParams @this, Unit unitVar) => RecordFields.hash(comp, fields(@this));
        internal static bool ky(FrequencyToMobilityVoltageParams @this, FrequencyToMobilityVoltageParams obj, Unit unitVar) => RecordFields.equalsER(fields(@this), fields(obj), 3);

        /// <summary>
        /// Start 1 leaves fa out, so only fb, fw and fd are compared.
        /// </summary>
        internal static int tu(Private.SinglePeak.FitParameters @this, Private.SinglePeak.FitParameters obj, Unit unitVar) => RecordFields.compare(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 1);
        internal static int tv(IComparer comp, Private.SinglePeak.FitParameters @this, Private.SinglePeak.FitParameters obj, Unit unitVar) => RecordFields.compare(comp, fields(@this), fields(obj), 1);
        internal static bool tw(Private.SinglePeak.FitParameters @this, Private.SinglePeak.FitParameters obj, Unit unitVar) => RecordFields.equalsER(fields(@this), fields(obj), 0);

        internal static int CompareConfigurationTail(Configuration @this, Configuration obj, Unit unitVar) => RecordFields.compare(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 2);
        internal static int CompareConfigurationTailWithComparer(IComparer comp, Configuration @this, Configuration obj, Unit unitVar) => RecordFields.compare(comp, fields(@this), fields(obj), 1);
        internal static bool EqualsConfigurationTail(Configuration @this, Configuration obj, Unit unitVar) => RecordFields.equalsPER(fields(@this), fields(obj), 1);
        /// <summary>
        /// ER equality over all 28 fields, from kz to ma.
        /// </summary>
        internal static bool EqualsConfiguration(Configuration @this, Configuration obj, Unit unitVar) => RecordFields.equalsER(fields(@this), fields(obj), 0);

        internal static int CompareFitSettingsTail(FitSettings @this, FitSettings obj, Unit unitVar) => RecordFields.compare(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 1);
        internal static int CompareFitSettingsTailWithComparer(IComparer comp, FitSettings @this, FitSettings obj, Unit unitVar) => RecordFields.compare(comp, fields(@this), fields(obj), 1);

        public static partial class Cpp
        {
            private static object[] fields(AnalysisParams p) => new object[]
            {
                p._measIndex, p._readingIndex, p._centerFreq, p._constantCurrent, p._current, p._conductivity, p._electrodeArea, p._voltage,
                p._electrodeDistance, p._phaseFactor, p._temperature, p._n, p._viscosity, p._rh, p._solventDielectricConstant, p._ionicStrength,
                p._zetaPotentialModel, p._wavelength, p._yaw, p._pitch, p._numPositiveValues, p._numNegativeValues, p._numRadiusValues
            };

            /// <summary>
            /// Start 1 leaves _measIndex out of the comparison.
            /// </summary>
            internal static int ph(AnalysisParams @this, AnalysisParams obj, Unit unitVar) => RecordFields.compare(LanguagePrimitives.GenericComparer, fields(@this), fields(obj), 1);
            internal static int pp(IComparer comp, AnalysisParams @this, AnalysisParams obj, Unit unitVar) => RecordFields.compare(comp, fields(@this), fields(obj), 1);
            internal static bool pt(AnalysisParams @this, AnalysisParams obj, Unit unitVar) => RecordFields.equalsPER(fields(@this), fields(obj), 5);
            internal static bool px(AnalysisParams @this, AnalysisParams obj, Unit unitVar) => RecordFields.equalsER(fields(@this), fields(obj), 4);

            public partial struct MobilityResult
            {
                // The Equals piece reads the fields under these names.
                internal AnalysisError qv => err;
                internal double qw => mobility;
                internal double qx => zetaPotential;
                internal double qy => kappa;
                internal double qz => henrys;
                internal double ra => netCharge;
                internal double rb => effectiveCharge;
                internal double rc => eFieldStrength;
                internal int rd => posNumPeaks;
                internal double re => posShift1;
                internal double rf => posWidth1;
                internal double rg => posAmp1;
                internal double ri => posShift2;
                internal double rj => posWidth2;
                internal double rk => posAmp2;
                internal double rl => posOffset;
                internal double rm => posResidual;
                internal double rn => posRSquared;
                internal int ro => negNumPeaks;
                internal double rp => negShift1;
                internal double rq => negWidth1;
                internal double rr => negAmp1;
                internal double rs => negShift2;
                internal double rt => negWidth2;
                internal double ru => negAmp2;
                internal double rv => negOffset;
                internal double rw => negResidual;
                internal double rx => negRSquared;
                internal AnalysisError ry => radiusErr;
                internal int rz => radiusNumPeaks;
                internal double sa => radiusShift1;
                internal double sb => radiusWidth1;
                internal double sc => radiusAmp1;
                internal double sd => radiusShift2;
                internal double se => radiusWidth2;
                internal double sf => radiusAmp2;
                internal double sg => radiusOffset;
                internal double sh => radiusResidual;
                internal double si => radiusRSquared;
                internal double sj => radius;

                /// <summary>
                /// This order, 40 entries from err to radius, fixes both the comparison order and
                /// the hash folding order.
                /// </summary>
                private object[] fields => new object[]
                {
                    qv, qw, qx, qy, qz, ra, rb, rc, rd, re, rf, rg, ri, rj, rk, rl, rm, rn, ro, rp,
                    rq, rr, rs, rt, ru, rv, rw, rx, ry, rz, sa, sb, sc, sd, se, sf, sg, sh, si, sj
                };

                public int CompareTo(MobilityResult obj) => RecordFields.compare(LanguagePrimitives.GenericComparer, this.fields, obj.fields, 0);

                /// <summary>
                /// This is an unboxing cast: a null obj throws NullReferenceException and another
                /// type throws InvalidCastException.
                /// </summary>
                public int CompareTo(object obj) => this.CompareTo((MobilityResult)obj);

                public int CompareTo(object obj, IComparer comp) => RecordFields.compare(comp, this.fields, ((MobilityResult)obj).fields, 0);

                public int GetHashCode(IEqualityComparer comp) => RecordFields.hash(comp, this.fields);

                /// <summary>
                /// Hashes with the F# generic equality comparer, so the hash follows F# generic
                /// equality of each field.
                /// </summary>
                public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
        }
    }
}

namespace c
{
    /// <summary>
    /// The anonymous record {| a1; a2; b1; b2; d; w1; w2 |} of initial fit parameters.
    /// </summary>
    [Serializable]
    public sealed class ce<TA1, TA2, TB1, TB2, TD, TW1, TW2>
    {
        /// <summary>
        /// There is no Equals or GetHashCode override, so instances compare by reference.
        /// </summary>
        public ce(TA1 a1, TA2 a2, TB1 b1, TB2 b2, TD d, TW1 w1, TW2 w2)
        {
            this.a1 = a1;
            this.a2 = a2;
            this.b1 = b1;
            this.b2 = b2;
            this.d = d;
            this.w1 = w1;
            this.w2 = w2;
        }

        public TA1 a1 { get; }
        public TA2 a2 { get; }
        public TB1 b1 { get; }
        public TB2 b2 { get; }
        public TD d { get; }
        public TW1 w1 { get; }
        public TW2 w2 { get; }

        /// <summary>
        /// The doubled braces print as single ones, giving output like {| a1 = 1; ...; w2 = 2 |}.
        /// </summary>
        public override string ToString() => $"{{| a1 = {a1}; a2 = {a2}; b1 = {b1}; b2 = {b2}; d = {d}; w1 = {w1}; w2 = {w2} |}}";
    }

    /// <summary>
    /// The anonymous record {| index; maxIndex; maxValue; peak |} for one found peak.
    /// </summary>
    [Serializable]
    public sealed class cf<TIndex, TMaxIndex, TMaxValue, TPeak>
    {
        /// <summary>
        /// With no ToString, Equals or GetHashCode override, printing shows the type name and
        /// equality is by reference.
        /// </summary>
        public cf(TIndex index, TMaxIndex maxIndex, TMaxValue maxValue, TPeak peak)
        {
            this.index = index;
            this.maxIndex = maxIndex;
            this.maxValue = maxValue;
            this.peak = peak;
        }

        public TIndex index { get; }
        public TMaxIndex maxIndex { get; }
        public TMaxValue maxValue { get; }
        public TPeak peak { get; }
    }

    /// <summary>
    /// The anonymous record {| peak1; peak2 |} of the two peak shifts logged for a dual fit.
    /// </summary>
    [Serializable]
    public sealed class ch<TPeak1, TPeak2>
    {
        public ch(TPeak1 peak1, TPeak2 peak2)
        {
            this.peak1 = peak1;
            this.peak2 = peak2;
        }

        public TPeak1 peak1 { get; }
        public TPeak2 peak2 { get; }

        public override string ToString() => $"{{| peak1 = {peak1}; peak2 = {peak2} |}}";
    }
}
