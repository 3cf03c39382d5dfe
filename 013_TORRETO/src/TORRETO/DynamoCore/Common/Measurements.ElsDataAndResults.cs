/*
 * Defines immutable records for ELS measurement inputs and results, pressure series and raw result
 * points, along with the voltage case of the field-mode union and debugger views of its cases.
 * Each record takes every field once in its constructor and exposes it through a read-only
 * property, so an instance does not change after it is built. Ordering and equality walk the
 * fields in declaration order and stop at the first difference. Hashing folds the fields in
 * reverse order. The typed Equals treats two NaN doubles as equal, but the comparer-based Equals
 * uses plain == and does not, so the two equality paths can disagree on NaN fields.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Common
{
    public static partial class Measurements
    {
        public abstract partial class ElsEFieldMode : IEquatable<global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode>, global::System.Collections.IStructuralEquatable, IComparable<global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            public partial class ConstantVoltage : global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode
            {
                /// <summary>
                /// Internal, so only code inside this assembly can build the voltage case; the
                /// amplitude is stored as given, with no range or NaN check.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal ConstantVoltage(double _voltageAmplitude)
                    : base()
                {
                    this._voltageAmplitude = _voltageAmplitude;
                }

                /// <summary>
                /// Maps this property to field 0 of union case 1 for F# reflection and printing;
                /// the ConstantCurrent members below are mapped to case 0.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public double voltageAmplitude
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return _voltageAmplitude;
                    }
                }
            }

            /// <summary>
            /// Wraps a ConstantCurrent and exposes only its amplitude as a read-only property,
            /// reading through the wrapped reference on every access.
            /// </summary>
            [global::System.Runtime.CompilerServices.CompilerGenerated]
            internal class ConstantCurrentDebugTypeProxy
            {
                /// <summary>
                /// Hidden from debugger windows so that only the amplitude property is listed for
                /// the wrapped value.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode.ConstantCurrent _obj;

                /// <summary>
                /// Stores the reference without a null check; reading currentAmplitude on a proxy
                /// built with null throws NullReferenceException.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCode]
                public ConstantCurrentDebugTypeProxy(global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode.ConstantCurrent obj)
                {
                    _obj = obj;
                }

                /// <summary>
                /// Same mapping as the case's own property: union case 0, field 0.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public double currentAmplitude
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return _obj._currentAmplitude;
                    }
                }
            }

            /// <summary>
            /// Same shape as the ConstantCurrent view, for the voltage case: one hidden reference
            /// and one read-through property.
            /// </summary>
            [global::System.Runtime.CompilerServices.CompilerGenerated]
            internal class ConstantVoltageDebugTypeProxy
            {
                /// <summary>
                /// Hidden from debugger windows, like the reference in the ConstantCurrent view.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                internal global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode.ConstantVoltage _obj;

                /// <summary>
                /// No null check here either; a null argument only fails later, when
                /// voltageAmplitude is read.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCode]
                public ConstantVoltageDebugTypeProxy(global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode.ConstantVoltage obj)
                {
                    _obj = obj;
                }

                /// <summary>
                /// Mapped as field 0 of case 1, matching ConstantVoltage.voltageAmplitude above.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                [global::System.Diagnostics.DebuggerNonUserCode]
                public double voltageAmplitude
                {
                    [global::System.Diagnostics.DebuggerNonUserCode]
                    get
                    {
                        return _obj._voltageAmplitude;
                    }
                }
            }
        }

        /// <summary>
        /// Immutable record of one ELS measurement with eight fields. Ordering, equality and
        /// hashing below all cover every field, so two instances are equal only when all eight
        /// match.
        /// </summary>
        [Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class ElsDataAndResults : IEquatable<global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults>, global::System.Collections.IStructuralEquatable, IComparable<global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing fields are internal and hidden from the debugger; the public read path is
            /// the properties below, and nothing in this type writes them after the constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _conductivity;

            /// <summary>
            /// F# represents None as null, so a null here means no field mode; the F# comparison,
            /// equality and hashing helpers used below accept that.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode> _eFieldMode;

            /// <summary>
            /// Optional like the field mode; it is compared before mobilityData, so a difference
            /// here decides the order first.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData> _radiusData;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData> _mobilityData;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::TORRETO.DynamoCore.Common.Measurements.ElectrodeInfo _electrodeInfo;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _centerFrequency;

            /// <summary>
            /// Takes part in ordering as an integer 0 or 1, so unsaturated sorts before saturated
            /// when all earlier fields tie.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal bool _elsDetectorIsSaturated;

            /// <summary>
            /// Holds either Ok with ElsResults or Error with a message string. It takes part in
            /// ordering, equality and hashing, so two records that differ only in error text are
            /// unequal.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpResult<global::TORRETO.DynamoCore.Common.Measurements.ElsResults, string> _results;

            /// <summary>
            /// The indices 0 to 7 on these properties fix the record's field order for F#
            /// reflection and printing; the comparison and equality members walk the fields in the
            /// same order.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public double conductivity
            {
                get
                {
                    return _conductivity;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode> eFieldMode
            {
                get
                {
                    return _eFieldMode;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData> radiusData
            {
                get
                {
                    return _radiusData;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            public FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData> mobilityData
            {
                get
                {
                    return _mobilityData;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
            public global::TORRETO.DynamoCore.Common.Measurements.ElectrodeInfo electrodeInfo
            {
                get
                {
                    return _electrodeInfo;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
            public double centerFrequency
            {
                get
                {
                    return _centerFrequency;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
            public bool elsDetectorIsSaturated
            {
                get
                {
                    return _elsDetectorIsSaturated;
                }
            }

            /// <summary>
            /// Last field by index, and the final tie-breaker in both CompareTo overloads.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
            public FSharpResult<global::TORRETO.DynamoCore.Common.Measurements.ElsResults, string> results
            {
                get
                {
                    return _results;
                }
            }

            /// <summary>
            /// Stores all eight arguments as given without validation; None options and null
            /// references are not rejected.
            /// </summary>
            public ElsDataAndResults(double conductivity, FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode> eFieldMode, FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData> radiusData, FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData> mobilityData, global::TORRETO.DynamoCore.Common.Measurements.ElectrodeInfo electrodeInfo, double centerFrequency, bool elsDetectorIsSaturated, FSharpResult<global::TORRETO.DynamoCore.Common.Measurements.ElsResults, string> results)
            {
                _conductivity = conductivity;
                _eFieldMode = eFieldMode;
                _radiusData = radiusData;
                _mobilityData = mobilityData;
                _electrodeInfo = electrodeInfo;
                _centerFrequency = centerFrequency;
                _elsDetectorIsSaturated = elsDetectorIsSaturated;
                _results = results;
            }

            /// <summary>
            /// Runs a "%+A" format on this instance, so the string is F#'s structured printout of
            /// every field, with nested options and results included.
            /// </summary>
            public override sealed string ToString()
            {
                PrintfFormat<FSharpFunc<global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults, string>, Unit, string, string> format = new PrintfFormat<FSharpFunc<global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults, string>, Unit, string, string, global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults>("%+A");
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults, string>>(format).Invoke(this);
            }

            /// <summary>
            /// Lexicographic order over the fields in declaration order: the first field that
            /// differs decides and later fields are not examined. For example, conductivity 1.0
            /// against 2.0 returns -1 at once, even if centerFrequency would order the other way.
            /// </summary>
            public int CompareTo(global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults obj)
            {
                // A non-null instance compared with null ranks above it and returns 1.
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = 0;
                        // Default F# comparer, used for the NaN fallback on doubles and for the
                        // option, record and result fields.
                        global::System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        double a = _conductivity;
                        double num2 = obj._conductivity;
                        int num3;
                        // Fast path for ordinary doubles; the three tests all fail only when at
                        // least one side is NaN.
                        if (a < num2)
                        {
                            num3 = -1;
                        }
                        else if (a > num2)
                        {
                            num3 = 1;
                        }
                        else if (a == num2)
                        {
                            num3 = 0;
                        }
                        else
                        {
                            // Example: NaN against 2.0 fails <, > and ==, so F# generic comparison
                            // decides the sign here instead of the simple tests.
                            num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, a, num2);
                        }
                        num = num3;
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        // Options compare through F# generic comparison, which handles a None
                        // (null) on either side.
                        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode>>(LanguagePrimitives.GenericComparer, _eFieldMode, obj._eFieldMode);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        // Radius data is compared before mobility data, which matters only when
                        // everything earlier ties.
                        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData>>(LanguagePrimitives.GenericComparer, _radiusData, obj._radiusData);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData>>(LanguagePrimitives.GenericComparer, _mobilityData, obj._mobilityData);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        genericComparer = (LanguagePrimitives.GenericComparer);
                        global::TORRETO.DynamoCore.Common.Measurements.ElectrodeInfo a2 = _electrodeInfo;
                        global::TORRETO.DynamoCore.Common.Measurements.ElectrodeInfo obj2 = obj._electrodeInfo;
                        // ElectrodeInfo supplies its own structural CompareTo and receives the
                        // same default comparer.
                        num = a2.CompareTo(obj2, genericComparer);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        genericComparer = (LanguagePrimitives.GenericComparer);
                        a = _centerFrequency;
                        num2 = obj._centerFrequency;
                        int num4;
                        // Same double rules as for conductivity, with the NaN fallback at the end.
                        if (a < num2)
                        {
                            num4 = -1;
                        }
                        else if (a > num2)
                        {
                            num4 = 1;
                        }
                        else if (a == num2)
                        {
                            num4 = 0;
                        }
                        else
                        {
                            num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, a, num2);
                        }
                        int num5 = num4;
                        if (num5 < 0)
                        {
                            return num5;
                        }
                        if (num5 > 0)
                        {
                            return num5;
                        }
                        genericComparer = LanguagePrimitives.GenericComparer;
                        int num6;
                        bool flag = this._elsDetectorIsSaturated;
                        bool flag2 = obj._elsDetectorIsSaturated;
                        // Maps the flags to 0 or 1 and subtracts them: true against false gives 1
                        // - 0 = 1, false against true gives -1, and equal flags give 0.
                        num6 = (flag == true ? 1 : 0) - (flag2 == true ? 1 : 0);
                        if (num6 < 0)
                        {
                            return num6;
                        }
                        if (num6 > 0)
                        {
                            return num6;
                        }
                        genericComparer = (LanguagePrimitives.GenericComparer);
                        FSharpResult<global::TORRETO.DynamoCore.Common.Measurements.ElsResults, string> a3 = _results;
                        FSharpResult<global::TORRETO.DynamoCore.Common.Measurements.ElsResults, string> obj3 = obj._results;
                        // The result's own structural comparison decides the final sign, including
                        // 0 when everything matches.
                        return a3.CompareTo(obj3, genericComparer);
                    }
                    // The argument is null while this instance is not, so this instance ranks
                    // higher.
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Casts first, so an argument of another type throws InvalidCastException; a null
            /// argument passes the cast and is then ranked below this instance.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults)obj);
            }

            /// <summary>
            /// Same field order and tie-breaking as the typed CompareTo, but every nested
            /// comparison and every NaN fallback uses the caller's comparer instead of the default
            /// one.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp)
            {
                // Unchecked cast: an argument of another type throws InvalidCastException before
                // any field is read.
                global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults elsDataAndResults = (global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults)obj;
                if (this != null)
                {
                    if ((global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults)obj != null)
                    {
                        int num = 0;
                        double a = _conductivity;
                        double num2 = elsDataAndResults._conductivity;
                        int num3;
                        if (a < num2)
                        {
                            num3 = -1;
                        }
                        else if (a > num2)
                        {
                            num3 = 1;
                        }
                        else if (a == num2)
                        {
                            num3 = 0;
                        }
                        else
                        {
                            // Only NaN reaches this line, so the caller's comparer decides how NaN
                            // orders against other values.
                            num3 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, num2);
                        }
                        num = num3;
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        // Option fields go through F# generic comparison with comp, which also
                        // handles None (null).
                        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode>>(comp, _eFieldMode, elsDataAndResults._eFieldMode);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData>>(comp, _radiusData, elsDataAndResults._radiusData);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData>>(comp, _mobilityData, elsDataAndResults._mobilityData);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        global::TORRETO.DynamoCore.Common.Measurements.ElectrodeInfo a2 = _electrodeInfo;
                        global::TORRETO.DynamoCore.Common.Measurements.ElectrodeInfo obj2 = elsDataAndResults._electrodeInfo;
                        // ElectrodeInfo receives the caller's comparer too, so a custom ordering
                        // reaches the nested record.
                        num = a2.CompareTo(obj2, comp);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        a = _centerFrequency;
                        num2 = elsDataAndResults._centerFrequency;
                        int num4;
                        if (a < num2)
                        {
                            num4 = -1;
                        }
                        else if (a > num2)
                        {
                            num4 = 1;
                        }
                        else if (a == num2)
                        {
                            num4 = 0;
                        }
                        else
                        {
                            num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, a, num2);
                        }
                        int num5 = num4;
                        if (num5 < 0)
                        {
                            return num5;
                        }
                        if (num5 > 0)
                        {
                            return num5;
                        }
                        int num6;
                        bool flag = _elsDetectorIsSaturated;
                        bool flag2 = elsDataAndResults._elsDetectorIsSaturated;
                        // Same boolean rule as the typed overload: false sorts before true.
                        num6 = (flag == true ? 1 : 0) - (flag2 == true ? 1 : 0);
                        if (num6 < 0)
                        {
                            return num6;
                        }
                        if (num6 > 0)
                        {
                            return num6;
                        }
                        FSharpResult<global::TORRETO.DynamoCore.Common.Measurements.ElsResults, string> a3 = _results;
                        FSharpResult<global::TORRETO.DynamoCore.Common.Measurements.ElsResults, string> obj3 = elsDataAndResults._results;
                        // The result union is compared with comp as the last tie-breaker.
                        return a3.CompareTo(obj3, comp);
                    }
                    return 1;
                }
                if ((global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Folds the field hashes from last to first. Starting at 0, each step sets a to
            /// -1640531527 plus the field hash plus (a &lt;&lt; 6) plus (a &gt;&gt; 2). With a
            /// results hash of 7, the first step gives -1640531527 + 7 + 0 = -1640531520, and that
            /// value feeds the saturation step.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int a = 0;
                    int num = -1640531527;
                    FSharpResult<global::TORRETO.DynamoCore.Common.Measurements.ElsResults, string> b = this._results;
                    a = num + (b.GetHashCode(comp) + ((a << 6) + (a >> 2)));
                    // The flag contributes 1 when set and 0 otherwise, with no hash call.
                    a = -1640531527 + ((_elsDetectorIsSaturated == true) ? 1 : 0) + ((a << 6) + (a >> 2));
                    // Doubles and options are hashed through F# generic hashing with comp, which
                    // accepts a None (null) option.
                    a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _centerFrequency) + ((a << 6) + (a >> 2)));
                    a = -1640531527 + (_electrodeInfo.GetHashCode(comp) + ((a << 6) + (a >> 2)));
                    a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData>>(comp, _mobilityData) + ((a << 6) + (a >> 2)));
                    a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData>>(comp, _radiusData) + ((a << 6) + (a >> 2)));
                    a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode>>(comp, _eFieldMode) + ((a << 6) + (a >> 2)));
                    // Conductivity is folded last, so its hash enters the result without being
                    // shifted by any later step.
                    a = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _conductivity) + ((a << 6) + (a >> 2)));
                    return a;
                }
                return 0;
            }

            /// <summary>
            /// Forwards to the comparer overload with F#'s generic equality comparer, so the
            /// default hash follows the same per-field rules as the structural members.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality under the caller's comparer. Fields are checked in declaration
            /// order and the check stops at the first mismatch; an argument that is null or of
            /// another type gives false.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults elsDataAndResults = obj as global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults;
                    if (elsDataAndResults != null)
                    {
                        // Plain == on doubles means that NaN conductivity on both sides counts as
                        // unequal here, unlike in the typed Equals below.
                        if (_conductivity == elsDataAndResults._conductivity && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode>>(comp, _eFieldMode, elsDataAndResults._eFieldMode))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData>>(comp, _radiusData, elsDataAndResults._radiusData))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData>>(comp, _mobilityData, elsDataAndResults._mobilityData))
                                {
                                    global::TORRETO.DynamoCore.Common.Measurements.ElectrodeInfo a = _electrodeInfo;
                                    global::TORRETO.DynamoCore.Common.Measurements.ElectrodeInfo obj2 = elsDataAndResults._electrodeInfo;
                                    // ElectrodeInfo's own structural Equals, with comp passed
                                    // down.
                                    if (a.Equals(obj2, comp))
                                    {
                                        // Also plain ==, so matching NaN centre frequencies make
                                        // the records unequal on this path.
                                        if (_centerFrequency == elsDataAndResults._centerFrequency)
                                        {
                                            if (_elsDetectorIsSaturated == elsDataAndResults._elsDetectorIsSaturated)
                                            {
                                                FSharpResult<global::TORRETO.DynamoCore.Common.Measurements.ElsResults, string> a2 = _results;
                                                FSharpResult<global::TORRETO.DynamoCore.Common.Measurements.ElsResults, string> obj3 = elsDataAndResults._results;
                                                // When every earlier field matches, the result
                                                // union's structural equality under comp decides.
                                                return a2.Equals(obj3, comp);
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Typed equality, also used by Equals(object). It checks the fields in the same order
            /// as the comparer overload, but uses F#'s equivalence-relation equality, under which
            /// NaN equals NaN.
            /// </summary>
            public bool Equals(global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        double num = _conductivity;
                        double num2 = obj._conductivity;
                        bool flag;
                        // Equivalence-relation rule for doubles: equal values match, and num !=
                        // num holds only for NaN. Example: NaN against NaN gives true; NaN against
                        // 3.0 gives false, because 3.0 == 3.0 makes the negation false.
                        if (num == num2)
                        {
                            flag = true;
                        }
                        else if (num != num)
                        {
                            flag = !(num2 == num2);
                        }
                        else
                        {
                            flag = false;
                        }
                        if (flag == true)
                        {
                            // Option fields use equivalence-relation equality, under which two
                            // None values (null) are equal.
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsEFieldMode>>(_eFieldMode, obj._eFieldMode))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData>>(_radiusData, obj._radiusData))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<global::TORRETO.DynamoCore.Common.Measurements.ElsData>>(_mobilityData, obj._mobilityData))
                                    {
                                        // ElectrodeInfo is compared here without an explicit
                                        // comparer.
                                        if (_electrodeInfo.Equals(obj._electrodeInfo))
                                        {
                                            num = _centerFrequency;
                                            num2 = obj._centerFrequency;
                                            bool flag2;
                                            // Same NaN-equal rule as for conductivity, applied to
                                            // centerFrequency.
                                            if (num == num2)
                                            {
                                                flag2 = true;
                                            }
                                            else if (num != num)
                                            {
                                                flag2 = !(num2 == num2);
                                            }
                                            else
                                            {
                                                flag2 = false;
                                            }
                                            if (flag2 == true)
                                            {
                                                if (_elsDetectorIsSaturated == obj._elsDetectorIsSaturated)
                                                {
                                                    // The result union decides last, also under
                                                    // equivalence-relation equality.
                                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpResult<global::TORRETO.DynamoCore.Common.Measurements.ElsResults, string>>(_results, obj._results);
                                                }
                                                return false;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Returns false for null or any other type and otherwise uses the typed Equals, so
            /// object equality also treats matching NaN fields as equal.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults obj2 = obj as global::TORRETO.DynamoCore.Common.Measurements.ElsDataAndResults;
                if (obj2 != null)
                {
                    return this.Equals(obj2);
                }
                return false;
            }
        }

        /// <summary>
        /// Immutable record wrapping one F# list of pressure values; ordering, equality and hashing
        /// all reduce to the list's own structural behaviour.
        /// </summary>
        [Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class PressurizationData : IEquatable<PressurizationData>, global::System.Collections.IStructuralEquatable, IComparable<PressurizationData>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Compared and hashed element by element through the list's structural members, so the
            /// order of the values matters.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpList<double> _pressure;

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public FSharpList<double> pressure
            {
                get
                {
                    return _pressure;
                }
            }

            /// <summary>
            /// Stores the list reference as given. F# lists are immutable, so the record cannot be
            /// changed through it; null is not rejected.
            /// </summary>
            public PressurizationData(FSharpList<double> pressure)
            {
                _pressure = pressure;
            }

            /// <summary>
            /// Structured "%+A" printout of the record and its list.
            /// </summary>
            public override sealed string ToString()
            {
                PrintfFormat<FSharpFunc<global::TORRETO.DynamoCore.Common.Measurements.PressurizationData, string>, Unit, string, string> format = new PrintfFormat<FSharpFunc<global::TORRETO.DynamoCore.Common.Measurements.PressurizationData, string>, Unit, string, string, global::TORRETO.DynamoCore.Common.Measurements.PressurizationData>("%+A");
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::TORRETO.DynamoCore.Common.Measurements.PressurizationData, string>>(format).Invoke(this);
            }

            /// <summary>
            /// Uses the list's structural CompareTo with the default F# comparer, which orders
            /// element by element; if one list is a prefix of the other, the shorter list ranks
            /// first.
            /// </summary>
            public int CompareTo(global::TORRETO.DynamoCore.Common.Measurements.PressurizationData obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        global::System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        FSharpList<double> a = _pressure;
                        FSharpList<double> obj2 = obj._pressure;
                        return a.CompareTo(obj2, genericComparer);
                    }
                    // A non-null instance ranks above a null argument.
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Casts first, so an argument of another type throws InvalidCastException; null passes
            /// through to the typed overload.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((global::TORRETO.DynamoCore.Common.Measurements.PressurizationData)obj);
            }

            /// <summary>
            /// Same as the typed overload, but the caller's comparer is passed to the list.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp)
            {
                global::TORRETO.DynamoCore.Common.Measurements.PressurizationData pressurizationData = (global::TORRETO.DynamoCore.Common.Measurements.PressurizationData)obj;
                if (this != null)
                {
                    if ((global::TORRETO.DynamoCore.Common.Measurements.PressurizationData)obj != null)
                    {
                        FSharpList<double> a = _pressure;
                        FSharpList<double> obj2 = pressurizationData._pressure;
                        return a.CompareTo(obj2, comp);
                    }
                    return 1;
                }
                if ((global::TORRETO.DynamoCore.Common.Measurements.PressurizationData)obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Hash over the single field under the caller's comparer.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int a = 0;
                    // Starting from 0 the shifts add nothing, so the hash is -1640531527 plus the
                    // list hash; a list hash of 5 gives -1640531522.
                    a = -1640531527 + (_pressure.GetHashCode(comp) + ((a << 6) + (a >> 2)));
                    return a;
                }
                return 0;
            }

            /// <summary>
            /// Default hash, computed with F#'s generic equality comparer.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Returns false for an argument that is null or of another type; otherwise the list's
            /// structural Equals under comp decides.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    global::TORRETO.DynamoCore.Common.Measurements.PressurizationData pressurizationData = obj as global::TORRETO.DynamoCore.Common.Measurements.PressurizationData;
                    if (pressurizationData != null)
                    {
                        FSharpList<double> a = _pressure;
                        FSharpList<double> obj2 = pressurizationData._pressure;
                        return a.Equals(obj2, comp);
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Equivalence-relation equality on the list, so lists holding NaN at the same
            /// positions compare equal here.
            /// </summary>
            public bool Equals(global::TORRETO.DynamoCore.Common.Measurements.PressurizationData obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<double>>(_pressure, obj._pressure);
                    }
                    return false;
                }
                return !(obj != null);
            }

            /// <summary>
            /// Returns false for null or another type and otherwise defers to the typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                global::TORRETO.DynamoCore.Common.Measurements.PressurizationData obj2 = obj as global::TORRETO.DynamoCore.Common.Measurements.PressurizationData;
                if (obj2 != null)
                {
                    return Equals(obj2);
                }
                return false;
            }
        }

        [Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed partial class RawResultDataPoint : IEquatable<global::TORRETO.DynamoCore.Common.Measurements.RawResultDataPoint>, global::System.Collections.IStructuralEquatable, IComparable<global::TORRETO.DynamoCore.Common.Measurements.RawResultDataPoint>, global::System.IComparable, global::System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The five doubles of one raw result point are stored as given; none is range-checked.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _pctIntensity;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _pctMass;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _pctNumber;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _decayTime;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _radius;

            /// <summary>
            /// Field indices 0 to 4 fix the record order for F# reflection and "%+A" printing.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public double pctIntensity
            {
                get
                {
                    return _pctIntensity;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public double pctMass
            {
                get
                {
                    return _pctMass;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public double pctNumber
            {
                get
                {
                    return _pctNumber;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            public double decayTime
            {
                get
                {
                    return _decayTime;
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
            public double radius
            {
                get
                {
                    return _radius;
                }
            }

            /// <summary>
            /// Stores the five arguments without validation, NaN included.
            /// </summary>
            public RawResultDataPoint(double pctIntensity, double pctMass, double pctNumber, double decayTime, double radius)
            {
                _pctIntensity = pctIntensity;
                _pctMass = pctMass;
                _pctNumber = pctNumber;
                _decayTime = decayTime;
                _radius = radius;
            }

            /// <summary>
            /// Structured "%+A" printout of all five fields.
            /// </summary>
            public override sealed string ToString()
            {
                PrintfFormat<FSharpFunc<global::TORRETO.DynamoCore.Common.Measurements.RawResultDataPoint, string>, Unit, string, string> format = new PrintfFormat<FSharpFunc<global::TORRETO.DynamoCore.Common.Measurements.RawResultDataPoint, string>, Unit, string, string, global::TORRETO.DynamoCore.Common.Measurements.RawResultDataPoint>("%+A");
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::TORRETO.DynamoCore.Common.Measurements.RawResultDataPoint, string>>(format).Invoke(this);
            }

            /// <summary>
            /// For a non-null instance the result comes from Measurements.eh, called with this, obj
            /// and null.
            /// </summary>
            public int CompareTo(global::TORRETO.DynamoCore.Common.Measurements.RawResultDataPoint obj)
            {
                if (this != null)
                {
                    return global::TORRETO.DynamoCore.Common.Measurements.eh(this, obj, null);
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Casts first, so an argument of another type throws InvalidCastException; null passes
            /// through to the typed overload.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((global::TORRETO.DynamoCore.Common.Measurements.RawResultDataPoint)obj);
            }
        }
    }
}
