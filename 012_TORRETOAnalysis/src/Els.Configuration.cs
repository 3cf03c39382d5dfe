/*
 * Holds three immutable F# record types nested in the Els module: Configuration with 28 read-only
 * analysis settings, FitSettings with iteration limits, a window width and two optional values,
 * and SinglePeakFitResult, which pairs an IFitResult with four fitted numbers. Each record gets
 * its values through a positional constructor, and the type itself has no setters. Configuration
 * exposes every field twice: once through a public property and once through an internal short
 * alias that other Els code reads. Equality, hashing and ordering compare field values in
 * declaration order and stop at the first difference, with part of that work handed to Els helper
 * methods. FitSettings.FitIterations scales an iteration limit by an optional factor and rounds it
 * up.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace TORRETO.Analysis
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class Els
    {
        /// <summary>
        /// Equality and ordering look at field values rather than object identity. The first field
        /// is checked here, and the rest is handed to the Els helpers CompareConfigurationTail,
        /// EqualsConfigurationTail, EqualsConfiguration and configurationHashCode.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Configuration : IEquatable<Configuration>, IStructuralEquatable, IComparable<Configuration>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The backing fields are set by the constructor and hidden from the debugger's
            /// variable view, which shows the properties instead. Because they are internal, code
            /// elsewhere in the assembly can reach them directly, while outside callers read them
            /// only through the properties.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _peakThresholdMultiplier;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _smoothingAverageWidth;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _dataScaleFactor;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _useTwoPeakModel;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _fitWindowHalfWidth;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _onePeakResidualDiffLimit;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _onePeakMaxIterations;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _twoPeakResidualDiffLimit;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _twoPeakMinFwhm;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _twoPeakMinAmpMult;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _twoPeakMinAmpCdfCutoff;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _twoPeakFixSecond;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _dumpInitPs;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _disableSingle;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _initA1Div;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _tryPeakSwitch;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _initPsAsSolution;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _minBForTwoPeak;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _maxB2ForTwoPeak;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _useGregInitPs;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _infUpperBounds;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _twoPeakADiv;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _twoPeakB1Mult;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _twoPeakMaxIterations;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _logFitData;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _fitIterationsScaleFactor;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _dataDecimationFactor;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _singlePeakConvergenceTolerance;

            /// <summary>
            /// The CompilationMapping Field indexes run from 0 to 27 and give the record field
            /// order that F# reflection uses. They match the constructor's parameter order, so a
            /// new field needs the next index and a constructor parameter in the same position.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double peakThresholdMultiplier => _peakThresholdMultiplier;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public int smoothingAverageWidth => _smoothingAverageWidth;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double dataScaleFactor => _dataScaleFactor;

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public bool useTwoPeakModel => _useTwoPeakModel;

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public double fitWindowHalfWidth => _fitWindowHalfWidth;

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public double onePeakResidualDiffLimit => _onePeakResidualDiffLimit;

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public int onePeakMaxIterations => _onePeakMaxIterations;

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public double twoPeakResidualDiffLimit => _twoPeakResidualDiffLimit;

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public double twoPeakMinFwhm => _twoPeakMinFwhm;

            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public double twoPeakMinAmpMult => _twoPeakMinAmpMult;

            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public double twoPeakMinAmpCdfCutoff => _twoPeakMinAmpCdfCutoff;

            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public bool twoPeakFixSecond => _twoPeakFixSecond;

            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public bool dumpInitPs => _dumpInitPs;

            [CompilationMapping(SourceConstructFlags.Field, 13)]
            public bool disableSingle => _disableSingle;

            [CompilationMapping(SourceConstructFlags.Field, 14)]
            public double initA1Div => _initA1Div;

            [CompilationMapping(SourceConstructFlags.Field, 15)]
            public bool tryPeakSwitch => _tryPeakSwitch;

            [CompilationMapping(SourceConstructFlags.Field, 16)]
            public bool initPsAsSolution => _initPsAsSolution;

            [CompilationMapping(SourceConstructFlags.Field, 17)]
            public double minBForTwoPeak => _minBForTwoPeak;

            [CompilationMapping(SourceConstructFlags.Field, 18)]
            public double maxB2ForTwoPeak => _maxB2ForTwoPeak;

            [CompilationMapping(SourceConstructFlags.Field, 19)]
            public bool useGregInitPs => _useGregInitPs;

            [CompilationMapping(SourceConstructFlags.Field, 20)]
            public bool infUpperBounds => _infUpperBounds;

            [CompilationMapping(SourceConstructFlags.Field, 21)]
            public double twoPeakADiv => _twoPeakADiv;

            [CompilationMapping(SourceConstructFlags.Field, 22)]
            public double twoPeakB1Mult => _twoPeakB1Mult;

            [CompilationMapping(SourceConstructFlags.Field, 23)]
            public int twoPeakMaxIterations => _twoPeakMaxIterations;

            [CompilationMapping(SourceConstructFlags.Field, 24)]
            public bool logFitData => _logFitData;

            [CompilationMapping(SourceConstructFlags.Field, 25)]
            public double fitIterationsScaleFactor => _fitIterationsScaleFactor;

            [CompilationMapping(SourceConstructFlags.Field, 26)]
            public int dataDecimationFactor => _dataDecimationFactor;

            [CompilationMapping(SourceConstructFlags.Field, 27)]
            public double singlePeakConvergenceTolerance => _singlePeakConvergenceTolerance;

            // The other pieces of Els read the fields under these names.
            internal double kz => _peakThresholdMultiplier;
            /// <summary>
            /// Each alias is an expression-bodied getter over one backing field, so it returns the
            /// field's current value. Starting with kz, the aliases follow the field declaration
            /// order one to one, ending with ma for _singlePeakConvergenceTolerance.
            /// </summary>
            internal int la => _smoothingAverageWidth;
            internal double lb => _dataScaleFactor;
            internal bool lc => _useTwoPeakModel;
            internal double ld => _fitWindowHalfWidth;
            internal double le => _onePeakResidualDiffLimit;
            internal int lf => _onePeakMaxIterations;
            internal double lg => _twoPeakResidualDiffLimit;
            internal double lh => _twoPeakMinFwhm;
            internal double li => _twoPeakMinAmpMult;
            internal double lj => _twoPeakMinAmpCdfCutoff;
            internal bool lk => _twoPeakFixSecond;
            internal bool ll => _dumpInitPs;
            internal bool lm => _disableSingle;
            internal double ln => _initA1Div;
            internal bool lo => _tryPeakSwitch;
            internal bool lp => _initPsAsSolution;
            internal double lq => _minBForTwoPeak;
            internal double lr => _maxB2ForTwoPeak;
            internal bool ls => _useGregInitPs;
            internal bool lt => _infUpperBounds;
            internal double lu => _twoPeakADiv;
            internal double lv => _twoPeakB1Mult;
            internal int lw => _twoPeakMaxIterations;
            internal bool lx => _logFitData;
            internal double ly => _fitIterationsScaleFactor;
            internal int lz => _dataDecimationFactor;
            internal double ma => _singlePeakConvergenceTolerance;
            /// <summary>
            /// These are second names for fields that already have aliases. logScale reads the same
            /// field as lb, tolerance the same as ma, amplitudeScale the same as ln, wMin the same
            /// as lq and logFits the same as lx. Retyping or removing one of these fields affects
            /// every name that reads it.
            /// </summary>
            internal double logScale => _dataScaleFactor;
            internal double tolerance => _singlePeakConvergenceTolerance;
            internal double amplitudeScale => _initA1Div;
            internal double wMin => _minBForTwoPeak;
            internal bool logFits => _logFitData;

            /// <summary>
            /// Arguments are stored exactly as given, with no range checks, so zero or negative
            /// widths, iteration limits or factors are kept unchanged. Many neighbouring parameters
            /// share the type double or bool, so a swapped pair still compiles, and callers must
            /// keep the positional order right.
            /// </summary>
            public Configuration(double peakThresholdMultiplier, int smoothingAverageWidth, double dataScaleFactor, bool useTwoPeakModel, double fitWindowHalfWidth, double onePeakResidualDiffLimit, int onePeakMaxIterations, double twoPeakResidualDiffLimit, double twoPeakMinFwhm, double twoPeakMinAmpMult, double twoPeakMinAmpCdfCutoff, bool twoPeakFixSecond, bool dumpInitPs, bool disableSingle, double initA1Div, bool tryPeakSwitch, bool initPsAsSolution, double minBForTwoPeak, double maxB2ForTwoPeak, bool useGregInitPs, bool infUpperBounds, double twoPeakADiv, double twoPeakB1Mult, int twoPeakMaxIterations, bool logFitData, double fitIterationsScaleFactor, int dataDecimationFactor, double singlePeakConvergenceTolerance)
            {
                _peakThresholdMultiplier = peakThresholdMultiplier;
                _smoothingAverageWidth = smoothingAverageWidth;
                _dataScaleFactor = dataScaleFactor;
                _useTwoPeakModel = useTwoPeakModel;
                _fitWindowHalfWidth = fitWindowHalfWidth;
                _onePeakResidualDiffLimit = onePeakResidualDiffLimit;
                _onePeakMaxIterations = onePeakMaxIterations;
                _twoPeakResidualDiffLimit = twoPeakResidualDiffLimit;
                _twoPeakMinFwhm = twoPeakMinFwhm;
                _twoPeakMinAmpMult = twoPeakMinAmpMult;
                _twoPeakMinAmpCdfCutoff = twoPeakMinAmpCdfCutoff;
                _twoPeakFixSecond = twoPeakFixSecond;
                _dumpInitPs = dumpInitPs;
                _disableSingle = disableSingle;
                _initA1Div = initA1Div;
                _tryPeakSwitch = tryPeakSwitch;
                _initPsAsSolution = initPsAsSolution;
                _minBForTwoPeak = minBForTwoPeak;
                _maxB2ForTwoPeak = maxB2ForTwoPeak;
                _useGregInitPs = useGregInitPs;
                _infUpperBounds = infUpperBounds;
                _twoPeakADiv = twoPeakADiv;
                _twoPeakB1Mult = twoPeakB1Mult;
                _twoPeakMaxIterations = twoPeakMaxIterations;
                _logFitData = logFitData;
                _fitIterationsScaleFactor = fitIterationsScaleFactor;
                _dataDecimationFactor = dataDecimationFactor;
                _singlePeakConvergenceTolerance = singlePeakConvergenceTolerance;
            }

            public override string ToString()
            {
                // Formats the record with F# structured printing ("%+A"), which writes out the
                // fields by name with their values.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Configuration, string>>(new PrintfFormat<FSharpFunc<Configuration, string>, Unit, string, string, Configuration>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders first by _peakThresholdMultiplier, then by _smoothingAverageWidth, and passes
            /// any remaining tie to CompareConfigurationTail. A null sorts before any instance, so
            /// x.CompareTo(null) returns 1.
            /// </summary>
            public int CompareTo(Configuration obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int result;
                        // The generic comparer is used only in the fallback below, when the plain
                        // double tests cannot order the two values.
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        double value = _peakThresholdMultiplier;
                        double otherValue = obj._peakThresholdMultiplier;
                        // The three plain tests settle every ordered pair; for example, 1.5
                        // against 2.0 gives -1. Only when a NaN is involved do all three tests
                        // fail, and the F# generic comparer then decides the result.
                        result = ((value < otherValue) ? (-1) : ((value > otherValue) ? 1 : ((value == otherValue) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, value, otherValue))));
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        // Subtracting the two 0-or-1 test results gives -1, 0 or 1 without the
                        // overflow a plain subtraction can hit. For example, 3 against 5 gives 0 -
                        // 1 = -1, whereas int.MinValue - 1 would wrap to a positive number and
                        // reverse the order.
                        int widthResult = ((_smoothingAverageWidth > obj._smoothingAverageWidth) ? 1 : 0) - ((_smoothingAverageWidth < obj._smoothingAverageWidth) ? 1 : 0);
                        if (widthResult < 0)
                        {
                            return widthResult;
                        }
                        if (widthResult > 0)
                        {
                            return widthResult;
                        }
                        // This point is reached only when both leading fields tie, and the third
                        // argument passed is null.
                        return CompareConfigurationTail(this, obj, null);
                    }
                    // This instance is non-null and the argument is null, so this instance sorts
                    // after it.
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// The direct cast throws InvalidCastException for any object that is not a
            /// Configuration. A null argument casts to null, and the typed overload then returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((Els.Configuration)obj);
            }

            /// <summary>
            /// This is the structural comparison. The caller's comparer is used for the NaN
            /// fallback and is passed on to CompareConfigurationTailWithComparer. After
            /// _peakThresholdMultiplier, the tail helper receives the tie directly, without the
            /// separate _smoothingAverageWidth step that the typed overload performs.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                // The cast happens before any null test, so a non-Configuration argument throws
                // here, while null passes through to the null branches below.
                Els.Configuration configuration = (Els.Configuration)obj;
                if (this != null)
                {
                    if ((Els.Configuration)obj != null)
                    {
                        int result;
                        double value = _peakThresholdMultiplier;
                        double otherValue = configuration._peakThresholdMultiplier;
                        result = ((value < otherValue) ? (-1) : ((value > otherValue) ? 1 : ((value == otherValue) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, value, otherValue))));
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        return CompareConfigurationTailWithComparer(comp, this, configuration, null);
                    }
                    return 1;
                }
                if ((Els.Configuration)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// The hash is computed entirely by configurationHashCode using the given comparer,
            /// with null passed as the third argument.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return configurationHashCode(comp, this, null);
                }
                return 0;
            }

            /// <summary>
            /// Calls the comparer overload with F#'s generic equality comparer, so both hash entry
            /// points go through configurationHashCode.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Any object that is not a Configuration, including null, gives false. The first field
            /// is rejected early with !=, so two NaN values in _peakThresholdMultiplier make the
            /// records unequal here. The remaining fields are left to EqualsConfigurationTail,
            /// which is not given comp.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj is Els.Configuration configuration)
                    {
                        if (_peakThresholdMultiplier != configuration._peakThresholdMultiplier)
                        {
                            return false;
                        }
                        return EqualsConfigurationTail(this, configuration, null);
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// A null argument gives false, and every field comparison is delegated to
            /// EqualsConfiguration.
            /// </summary>
            public bool Equals(Configuration obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return EqualsConfiguration(this, obj, null);
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Pattern matching sends only Configuration instances on to the typed Equals, so null
            /// and objects of other types give false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (obj is Els.Configuration configuration)
                {
                    return Equals(configuration);
                }
                return false;
            }
        }

        /// <summary>
        /// Contains five fields, two of them F# options. In FSharpOption, None is represented as
        /// null, so a null option field means that no value was supplied.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class FitSettings : IEquatable<FitSettings>, IStructuralEquatable, IComparable<FitSettings>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _onePeakMaxIterations;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _twoPeakMaxIterations;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _fitWindowHalfWidth;

            /// <summary>
            /// When this is None, FitIterations returns the stored limits unchanged.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<double> _fitIterationsScaleFactor;

            /// <summary>
            /// Equality and hashing go through F# generic comparison, so None and Some values are
            /// told apart.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpOption<int> _decimationFactor;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public int onePeakMaxIterations => _onePeakMaxIterations;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public int twoPeakMaxIterations => _twoPeakMaxIterations;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double fitWindowHalfWidth => _fitWindowHalfWidth;

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public FSharpOption<double> fitIterationsScaleFactor => _fitIterationsScaleFactor;

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public FSharpOption<int> decimationFactor => _decimationFactor;

            /// <summary>
            /// No validation is done; pass null or FSharpOption.None for an option that is not set.
            /// </summary>
            public FitSettings(int onePeakMaxIterations, int twoPeakMaxIterations, double fitWindowHalfWidth, FSharpOption<double> fitIterationsScaleFactor, FSharpOption<int> decimationFactor)
            {
                _onePeakMaxIterations = onePeakMaxIterations;
                _twoPeakMaxIterations = twoPeakMaxIterations;
                _fitWindowHalfWidth = fitWindowHalfWidth;
                _fitIterationsScaleFactor = fitIterationsScaleFactor;
                _decimationFactor = decimationFactor;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FitSettings, string>>(new PrintfFormat<FSharpFunc<FitSettings, string>, Unit, string, string, FitSettings>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by _onePeakMaxIterations and passes ties to CompareFitSettingsTail; for
            /// example, 100 against 200 returns -1. A null sorts first.
            /// </summary>
            public int CompareTo(FitSettings obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int result;
                        int value = _onePeakMaxIterations;
                        int otherValue = obj._onePeakMaxIterations;
                        // This is the same overflow-free sign test used in Configuration: (a > b)
                        // minus (a < b).
                        result = ((value > otherValue) ? 1 : 0) - ((value < otherValue) ? 1 : 0);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        return CompareFitSettingsTail(this, obj, null);
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            public int CompareTo(object obj)
            {
                return CompareTo((Els.FitSettings)obj);
            }

            /// <summary>
            /// In this structural overload, the int field needs no comparer, so comp is used only
            /// by CompareFitSettingsTailWithComparer. A non-FitSettings argument throws at the
            /// cast.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Els.FitSettings fitSettings = (Els.FitSettings)obj;
                if (this != null)
                {
                    if ((Els.FitSettings)obj != null)
                    {
                        int result;
                        int value = _onePeakMaxIterations;
                        int otherValue = fitSettings._onePeakMaxIterations;
                        result = ((value > otherValue) ? 1 : 0) - ((value < otherValue) ? 1 : 0);
                        if (result < 0)
                        {
                            return result;
                        }
                        if (result > 0)
                        {
                            return result;
                        }
                        return CompareFitSettingsTailWithComparer(comp, this, fitSettings, null);
                    }
                    return 1;
                }
                if ((Els.FitSettings)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Folds the fields in reverse declaration order, from _decimationFactor to
            /// _onePeakMaxIterations. At each step the previous hash is mixed with (hash &lt;&lt;
            /// 6) + (hash &gt;&gt; 2), the field's hash is added, and the constant is added.
            /// Starting from 0, both shifts are 0, so the first step gives -1640531527 plus the
            /// hash of _decimationFactor. The int arithmetic wraps silently when it overflows.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _decimationFactor) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _fitIterationsScaleFactor) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _fitWindowHalfWidth) + ((hash << 6) + (hash >> 2)));
                    // The two int fields enter the hash as their own values, while the double and
                    // the options are hashed through comp.
                    hash = -1640531527 + (_twoPeakMaxIterations + ((hash << 6) + (hash >> 2)));
                    return -1640531527 + (_onePeakMaxIterations + ((hash << 6) + (hash >> 2)));
                }
                return 0;
            }

            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Fields are checked in declaration order, and the method returns at the first
            /// mismatch. The width is compared with ==, so two NaN widths count as unequal here,
            /// and the two options are compared through comp.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj is Els.FitSettings fitSettings)
                    {
                        if (_onePeakMaxIterations == fitSettings._onePeakMaxIterations)
                        {
                            if (_twoPeakMaxIterations == fitSettings._twoPeakMaxIterations)
                            {
                                if (_fitWindowHalfWidth == fitSettings._fitWindowHalfWidth)
                                {
                                    if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _fitIterationsScaleFactor, fitSettings._fitIterationsScaleFactor))
                                    {
                                        return false;
                                    }
                                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _decimationFactor, fitSettings._decimationFactor);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// CompilationArgumentCounts lets F# callers see this method as taking its two
            /// arguments separately. With None the limit is returned as is. With Some factor the
            /// result is iterations * factor rounded up; for example, 10 with Some 0.25 gives 2.5
            /// and then 3, 10 with Some 1.0 gives 10, and a factor of 0 gives 0.
            /// </summary>
            [CompilationArgumentCounts(new int[] { 1, 1 })]
            public static int FitIterations(int iterations, FSharpOption<double> scaleFactor)
            {
                // Math.Ceiling rounds any fractional product up, so a small positive product such
                // as 0.1 still becomes 1 iteration.
                FSharpOption<int> scaledIterations = (scaleFactor == null) ? null : FSharpOption<int>.Some((int)Math.Ceiling(iterations * scaleFactor.Value));
                if (scaledIterations == null)
                {
                    return iterations;
                }
                return scaledIterations.Value;
            }

            /// <summary>
            /// This is recalculated on every read from the stored limit and the optional factor,
            /// and the result is not cached.
            /// </summary>
            public int OnePeakIterations => FitSettings.FitIterations(_onePeakMaxIterations, _fitIterationsScaleFactor);

            public int TwoPeakIterations => FitSettings.FitIterations(_twoPeakMaxIterations, _fitIterationsScaleFactor);

            /// <summary>
            /// Unlike the comparer overload, this typed Equals treats two NaN widths as equal
            /// through the width != width test. It also compares the options with F#'s
            /// equivalence-relation equality. So NaN against NaN is equal here but unequal in
            /// Equals(object, comp).
            /// </summary>
            public bool Equals(FitSettings obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (_onePeakMaxIterations == obj._onePeakMaxIterations)
                        {
                            if (_twoPeakMaxIterations == obj._twoPeakMaxIterations)
                            {
                                double width = _fitWindowHalfWidth;
                                double otherWidth = obj._fitWindowHalfWidth;
                                if (width == otherWidth || (width != width && otherWidth != otherWidth))
                                {
                                    if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_fitIterationsScaleFactor, obj._fitIterationsScaleFactor))
                                    {
                                        return false;
                                    }
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_decimationFactor, obj._decimationFactor);
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return obj == null;
            }

            /// <summary>
            /// Only FitSettings instances reach the typed Equals, so null and objects of other
            /// types give false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                if (obj is Els.FitSettings fitSettings)
                {
                    return Equals(fitSettings);
                }
                return false;
            }
        }

        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class SinglePeakFitResult : IEquatable<SinglePeakFitResult>, IStructuralEquatable
        {
            /// <summary>
            /// This field holds the fit result object, kept alongside the four fitted doubles that
            /// follow, and all five are set together by the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IFitResult _fitResult;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _amp;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _center;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _fwhm;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _offset;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public IFitResult fitResult => _fitResult;

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double amp => _amp;

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double center => _center;

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public double fwhm => _fwhm;

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public double offset => _offset;

            /// <summary>
            /// Values are stored without checks, and fitResult may be null.
            /// </summary>
            public SinglePeakFitResult(IFitResult fitResult, double amp, double center, double fwhm, double offset)
            {
                _fitResult = fitResult;
                _amp = amp;
                _center = center;
                _fwhm = fwhm;
                _offset = offset;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SinglePeakFitResult, string>>(new PrintfFormat<FSharpFunc<SinglePeakFitResult, string>, Unit, string, string, SinglePeakFitResult>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Uses the same fold as FitSettings, applied in reverse field order from _offset to
            /// _fitResult. Every field, including the IFitResult reference, is hashed through comp,
            /// so the last step depends on whatever hash the comparer produces for that object.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _offset) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _fwhm) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _center) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _amp) + ((hash << 6) + (hash >> 2)));
                    return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _fitResult) + ((hash << 6) + (hash >> 2)));
                }
                return 0;
            }

            /// <summary>
            /// Calls the comparer overload with F#'s generic equality comparer, so both hash entry
            /// points give the same value.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
        }
    }
}
