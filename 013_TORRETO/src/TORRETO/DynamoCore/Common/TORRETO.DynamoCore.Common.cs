/*
 * Defines immutable value types, built in F# record and union style, that carry the results of a
 * scattered-light size measurement: raw data points, peaks, a regularization result that bundles
 * arrays of both, a data-quality summary, and a three-way calculation outcome. Each record keeps
 * its state in internal fields that are set once by the constructor and read through getter-only
 * properties. Equality, hashing and ordering are structural and field by field; each method has a
 * typed form, an object form, and a form that takes an external comparer. Several of these methods
 * hand the field-by-field work to static helpers on Measurements, so any field added or reordered
 * must be reflected in those helpers and in the hash methods below.
 */
using Microsoft.FSharp.Core;
using System;
using System.Runtime.InteropServices;
using Unit = Microsoft.FSharp.Core.Unit;

namespace TORRETO.DynamoCore.Common
{
    /// <summary>
    /// A collection of assorted "measurement" related types and data structures.
    /// </summary>
    public static partial class Measurements
    {
        /// <summary>
        /// Records the raw data from a measurement as an array of 
        /// RawResultDataPoint. Though L2K raw data is for <i>scattered light</i>, an idealized 
        /// mapping of raw results to distributions on equivalent particle sizes is assumed. 
        /// It is up to subsequent code to account for the different ways given a diameter 
        /// <i>d</i> may be interpreted in diameter Vs intensity, diameter Vs volume, and 
        /// diameter Vs number distributions. For instance, the raw scattered light results in 
        /// L2K partially depend on the material in the solvent in which a sample is suspended 
        /// (or analogously, on refractive indices in the wet cell), and partially on the 
        /// distribution of those particles sizes. The workflow code splits-out the latter 
        /// part, giving us a <i>diameter Vs intensity</i> distribution, and then may apply 
        /// additional, optional Mie scattering corrections to that result to yield a diameter 
        /// Vs volume distribution, and a diameter Vs number distribution.</summary>
        public sealed partial class RawResultDataPoint  : System.IEquatable<RawResultDataPoint>, System.Collections.IStructuralEquatable, 
                                                  System.IComparable<RawResultDataPoint>, System.IComparable, 
                                                  System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Orders this point against another using the supplied comparer. The cast accepts
            /// null, but an argument of any other type throws InvalidCastException before any
            /// comparison is made.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp)
            {
                RawResultDataPoint objTyped = (RawResultDataPoint)obj;
                int Result;
                {
                    // The null-receiver branch returns 0 when both sides are null and -1
                    // otherwise, so null sorts first. In every other case
                    // CompareRawResultDataPoint does the work; it gets both the untyped and the
                    // cast argument, so the cast result can be used without a second type test.
                    Result = object.Equals(this, null) ? (object.Equals(objTyped, null) ? 0 : -1) : Measurements.CompareRawResultDataPoint(comp, this, obj, objTyped, null);
                }
                return Result;
            }

            /// <summary>
            /// Folds the same five fields that Equals compares into one int, so two points that
            /// Equals treats as equal hash alike under the same comparer.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                bool obj = this == null;
                int Result;
                // The null branch yields 0; otherwise each field's hash is mixed into a running
                // total.
                if (obj)
                {
                    Result = 0;
                }
                else
                {
                    int num = 0;
                    // Each step adds the fixed constant, the field hash, and the running total
                    // shifted left by 6 and right by 2. From a start of 0 the shifts add nothing,
                    // so the first step gives h(_radius) - 1640531527; a hash of 1527, for
                    // example, yields -1640530000. Arithmetic wraps in the default unchecked
                    // context, and >> keeps the sign of a negative total.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _radius) + ((num << 6) + (num >> 2)));
                    // Fields are mixed in a fixed order: _radius, _decayTime, _pctNumber,
                    // _pctMass, then _pctIntensity. Changing that order changes every hash value,
                    // although equality stays the same.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _decayTime) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _pctNumber) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _pctMass) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _pctIntensity) + ((num << 6) + (num >> 2)));
                    Result = num;
                }
                return Result;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer, so the parameterless hash agrees with the
            /// comparer-based overload.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares all five double fields and ignores comp for them. The fields are tested
            /// with ==, so a NaN in any field makes two points unequal here, even a point compared
            /// with itself.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                bool obj2 = this == null;
                bool Result;
                if (obj2)
                {
                    // With no receiver, the result is true only when obj is null as well.
                    Result = obj == null;
                }
                else
                {
                    // Using as means an object of any other type, or null, returns false instead
                    // of throwing.
                    RawResultDataPoint y = obj as RawResultDataPoint;
                    bool flag = y != null;
                    if (flag)
                    {
                        // The && chain stops at the first field that differs, testing
                        // _pctIntensity first and _radius last.
                        Result = (_pctIntensity == y._pctIntensity && (_pctMass == y._pctMass && (_pctNumber == y._pctNumber && (_decayTime == y._decayTime && _radius == y._radius))));
                    }
                    else
                    {
                        Result = false;
                    }
                }
                return Result;
            }

            /// <summary>
            /// Typed equality. It tests _pctIntensity with double.Equals, under which NaN equals
            /// NaN, and hands the remaining fields to EqualsRawResultDataPointRest.
            /// </summary>
            public bool Equals(RawResultDataPoint obj)
            {
                bool obj2 = this == null;
                bool Result;
                if (obj2)
                {
                    Result = object.Equals(obj, null);
                }
                else
                {
                    // A null argument gives false against a non-null receiver.
                    bool flag = !object.Equals(obj, null);
                    if (flag)
                    {
                        // The short circuit skips the helper call whenever the intensities already
                        // differ.
                        Result = _pctIntensity.Equals(obj._pctIntensity) && Measurements.EqualsRawResultDataPointRest(this, obj, null);
                    }
                    else
                    {
                        Result = false;
                    }
                }
                return Result;
            }

            /// <summary>
            /// Converts obj with as, so a null or a foreign type gives false without reaching the
            /// typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                RawResultDataPoint y = obj as RawResultDataPoint;
                bool flag = y != null;
                return flag && Equals(y);
            }
        }




        /// <summary>
        /// Describes one peak as nine immutable values: five doubles matching the raw-point
        /// quantities, an int start index and an int count, pctPolyDisp, and an optional
        /// concentration result. The constructor stores every value as given and checks none of
        /// them.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class PeakValue : System.IEquatable<PeakValue>, System.Collections.IStructuralEquatable, 
                                        System.IComparable<PeakValue>, System.IComparable, 
                                        System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Backing field for pctIntensity. The DebuggerBrowsable attribute hides every backing
            /// field from debugger views, so only the properties appear there.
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
            /// Stored exactly as passed; nothing here checks it against the length of any
            /// raw-results array.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int _firstRawDataIndex;


            /// <summary>
            /// Stored exactly as passed; zero or negative values are not rejected.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int _numRawDataPoints;


            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _pctPolyDisp;


            /// <summary>
            /// Holds three states: None when no concentration exists, Some of Ok with the value, or
            /// Some of Error with a message string. Readers must handle all three.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<FSharpResult<double, string>> _particleConcentration;


            /// <summary>
            /// The CompilationMapping index gives this property's position in the record's field
            /// order, from 0 to 8 here. That order also sets the constructor's parameter order.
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


            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
            public int firstRawDataIndex
            {
                get
                {
                    return _firstRawDataIndex;
                }
            }


            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
            public int numRawDataPoints
            {
                get
                {
                    return _numRawDataPoints;
                }
            }


            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
            public double pctPolyDisp
            {
                get
                {
                    return _pctPolyDisp;
                }
            }


            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
            public FSharpOption<FSharpResult<double, string>> particleConcentration
            {
                get
                {
                    return _particleConcentration;
                }
            }


            /// <summary>
            /// Copies the arguments into the fields one to one. The object cannot change after
            /// this, since no member writes to these fields afterwards.
            /// </summary>
            public PeakValue(double pctIntensity, double pctMass, double pctNumber, double decayTime, double radius, int firstRawDataIndex, int numRawDataPoints, double pctPolyDisp, FSharpOption<FSharpResult<double, string>> particleConcentration)
            {
                _pctIntensity = pctIntensity;
                _pctMass = pctMass;
                _pctNumber = pctNumber;
                _decayTime = decayTime;
                _radius = radius;
                _firstRawDataIndex = firstRawDataIndex;
                _numRawDataPoints = numRawDataPoints;
                _pctPolyDisp = pctPolyDisp;
                _particleConcentration = particleConcentration;
            }


            /// <summary>
            /// Renders the whole record through F# printf structured formatting with the "%+A"
            /// specifier, rather than by building a string by hand.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PeakValue, string>, Unit, string, string, PeakValue>("%+A")).Invoke(this);
            }


            /// <summary>
            /// Typed ordering. A null argument sorts before any instance, giving 1, and
            /// ComparePeakValue decides between two instances.
            /// </summary>
            public int CompareTo(PeakValue obj)
            {
                bool obj2 = this == null;
                int Result;
                if (obj2)
                {
                    // Two nulls compare equal (0); a null receiver against a value gives -1.
                    Result = object.Equals(obj, null) ? 0 : -1;
                }
                else
                {
                    Result = (object.Equals(obj, null) ? 1 : Measurements.ComparePeakValue(this, obj, null));
                }
                return Result;
            }


            /// <summary>
            /// Casts and then delegates to the typed CompareTo. A null argument casts to null and
            /// yields 1, while a non-PeakValue throws InvalidCastException.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((PeakValue)obj);
            }


            /// <summary>
            /// Follows the same rules on null as the typed overload, but passes comp on to
            /// ComparePeakValueWith so that nested values are ordered by the caller's comparer.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp)
            {
                // The cast runs before the null checks, so a wrong type throws even when the
                // receiver would take the null branch.
                PeakValue y = (PeakValue)obj;
                bool obj2 = this == null;
                int Result;
                if (obj2)
                {
                    Result = (object.Equals(obj, null) ? 0 : -1);
                }
                else
                {
                    Result = (object.Equals(obj, null) ? 1 : Measurements.ComparePeakValueWith(comp, this, y, null));
                }
                return Result;
            }


            /// <summary>
            /// Delegates the field mixing to PeakValueHashCode with the given comparer; a null
            /// receiver hashes to 0.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                bool obj = this == null;
                int Result;
                if (obj)
                {
                    Result = 0;
                }
                else
                {
                    Result = Measurements.PeakValueHashCode(comp, this, null);
                }
                return Result;
            }


            /// <summary>
            /// Routes to the comparer overload with F#'s generic equality comparer, which keeps it
            /// consistent with Equals(object).
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }


            /// <summary>
            /// Comparer-based equality. A non-PeakValue argument gives false, and a matching
            /// instance is compared field by field in EqualsPeakValueWith.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                bool obj2 = this == null;
                bool Result;
                if (obj2)
                {
                    Result = (obj == null);
                }
                else
                {
                    PeakValue peakValue = obj as PeakValue;
                    bool flag = peakValue != null;
                    if (flag)
                    {
                        // comp is passed along so that the nested option and result in
                        // particleConcentration are compared with the same comparer.
                        Result = Measurements.EqualsPeakValueWith(this, peakValue, comp, null);
                    }
                    else
                    {
                        Result = false;
                    }
                }
                return Result;
            }


            /// <summary>
            /// Compares pctIntensity, pctMass and pctNumber inline with double.Equals, then hands
            /// the other six fields to EqualsPeakValueRest. The inline tests stop the check early
            /// at the first difference.
            /// </summary>
            public bool Equals(PeakValue obj)
            {
                bool obj2 = this == null;
                bool Result;
                if (obj2)
                {
                    Result = object.Equals(obj, null);
                }
                else
                {
                    bool flag = !object.Equals(obj, null);
                    if (flag)
                    {
                        Result = _pctIntensity.Equals(obj._pctIntensity) && _pctMass.Equals(obj._pctMass) && _pctNumber.Equals(obj._pctNumber) && Measurements.EqualsPeakValueRest(this, obj, null);
                    }
                    else
                    {
                        Result = false;
                    }
                }
                return Result;
            }


            /// <summary>
            /// Converts with as, so a null or a wrong type returns false before the typed Equals
            /// runs.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                PeakValue peakValue = obj as PeakValue;
                bool flag = peakValue != null;
                return flag && Equals(peakValue);
            }
        }




        /// <summary>
        /// Groups one regularization run: the raw points, three peak arrays (intensity, mass and
        /// number) and the fit values. Equality, ordering and hashing follow the array contents
        /// structurally, using F# generic operations, and not array references.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class RegularizationResults : System.IEquatable<RegularizationResults>, 
                                                    System.Collections.IStructuralEquatable, 
                                                    System.IComparable<RegularizationResults>, System.IComparable, 
                                                    System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The array reference passed to the constructor is kept as is, so later writes to that
            /// array by the caller change this record as well.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal RawResultDataPoint[] _rawResults;


            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal PeakValue[] _intensityPeaks;


            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal PeakValue[] _massPeaks;


            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal PeakValue[] _numberPeaks;


            /// <summary>
            /// Passed straight through from the constructor; no relation in length to rawResults is
            /// enforced.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double[] _fitValues;


            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public RawResultDataPoint[] rawResults
            {
                get
                {
                    return _rawResults;
                }
            }


            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public PeakValue[] intensityPeaks
            {
                get
                {
                    return _intensityPeaks;
                }
            }


            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
            public PeakValue[] massPeaks
            {
                get
                {
                    return _massPeaks;
                }
            }


            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
            public PeakValue[] numberPeaks
            {
                get
                {
                    return _numberPeaks;
                }
            }


            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
            public double[] fitValues
            {
                get
                {
                    return _fitValues;
                }
            }


            /// <summary>
            /// Assigns the five array references without copying them and without checks for null
            /// or length.
            /// </summary>
            public RegularizationResults(RawResultDataPoint[] rawResults, PeakValue[] intensityPeaks, PeakValue[] massPeaks, PeakValue[] numberPeaks, double[] fitValues)
            {
                _rawResults = rawResults;
                _intensityPeaks = intensityPeaks;
                _massPeaks = massPeaks;
                _numberPeaks = numberPeaks;
                _fitValues = fitValues;
            }

            /// <summary>
            /// Formats with F# "%+A" structured printing, which walks into every array; large
            /// arrays give long strings.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RegularizationResults, string>, Unit, string, string, RegularizationResults>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Null sorts first: a null argument gives 1 and two nulls give 0.
            /// CompareRegularizationResults orders two instances.
            /// </summary>
            public int CompareTo(RegularizationResults obj)
            {
                bool obj2 = this == null;
                int Result;
                if (obj2)
                {
                    Result = (object.Equals(obj, null) ? 0 : -1);
                }
                else
                {
                    Result = (object.Equals(obj, null) ? 1 : Measurements.CompareRegularizationResults(this, obj, null));
                }
                return Result;
            }

            /// <summary>
            /// Casts to RegularizationResults first, so an object of any other type throws
            /// InvalidCastException and null yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((RegularizationResults)obj);
            }

            /// <summary>
            /// Same as the typed form except that comp reaches CompareRegularizationResultsWith and
            /// through it the array elements.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp)
            {
                RegularizationResults y = (RegularizationResults)obj;
                bool obj2 = this == null;
                int Result;
                if (obj2)
                {
                    Result = (object.Equals(obj, null) ? 0 : -1);
                }
                else
                {
                    Result = (object.Equals(obj, null) ? 1 : Measurements.CompareRegularizationResultsWith(comp, this, y, null));
                }
                return Result;
            }

            /// <summary>
            /// Mixes the hashes of the five arrays in reverse field order, _fitValues first and
            /// _rawResults last, using the same shift-and-add step as the raw data point hash.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                bool obj = this == null;
                int Result;
                if (obj)
                {
                    Result = 0;
                }
                else
                {
                    int num = 0;
                    // With a running total of 0, the first step is just the _fitValues hash minus
                    // 1640531527. Each later step also adds the total shifted left by 6 and right
                    // by 2, with wrapping arithmetic.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _fitValues) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _numberPeaks) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _massPeaks) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _intensityPeaks) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _rawResults) + ((num << 6) + (num >> 2)));
                    Result = num;
                }
                return Result;
            }

            /// <summary>
            /// Uses the generic equality comparer, so two records whose arrays have the same
            /// contents hash alike.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// A foreign type or null gives false. Otherwise all five arrays must be equal under
            /// comp, in field order, and the check stops at the first mismatch.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                bool obj2 = this == null;
                bool Result;
                if (obj2)
                {
                    Result = (obj == null);
                }
                else
                {
                    RegularizationResults regularizationResults = obj as RegularizationResults;
                    bool flag = regularizationResults != null;
                    if (flag)
                    {
                        // GenericEqualityWithComparerIntrinsic compares the array contents, so two
                        // separate arrays with equal elements count as equal.
                        Result = (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _rawResults, regularizationResults._rawResults) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _intensityPeaks, regularizationResults._intensityPeaks) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _massPeaks, regularizationResults._massPeaks) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _numberPeaks, regularizationResults._numberPeaks) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _fitValues, regularizationResults._fitValues));
                    }
                    else
                    {
                        Result = false;
                    }
                }
                return Result;
            }

            /// <summary>
            /// Typed equality with the same short-circuit order, rawResults through fitValues, but
            /// it uses the F# ER equality form instead of a caller comparer.
            /// </summary>
            public bool Equals(RegularizationResults obj)
            {
                bool obj2 = this == null;
                bool Result;
                if (obj2)
                {
                    Result = object.Equals(obj, null);
                }
                else
                {
                    bool flag = !object.Equals(obj, null);
                    if (flag)
                    {
                        Result = (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_rawResults, obj._rawResults) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_intensityPeaks, obj._intensityPeaks) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_massPeaks, obj._massPeaks) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_numberPeaks, obj._numberPeaks) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_fitValues, obj._fitValues));
                    }
                    else
                    {
                        Result = false;
                    }
                }
                return Result;
            }

            /// <summary>
            /// Converts obj with as, so a null or wrong type returns false before the typed Equals
            /// runs.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                RegularizationResults obj2 = obj as RegularizationResults;
                bool flag = obj2 != null;
                return flag && Equals(obj2);
            }
        }




        /// <summary>Data quality summary used by the DQ Veto node.</summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public sealed class DataQuality : System.IEquatable<DataQuality>, 
                                          System.Collections.IStructuralEquatable, 
                                          System.IComparable<DataQuality>, System.IComparable, 
                                          System.Collections.IStructuralComparable
        {
            /// <summary>
            /// The ordering below looks at this field first, with the relational operators, so its
            /// order alone decides any pair whose severities differ.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TORRETO.DataQuality.Types.Severity _severity;


            /// <summary>
            /// Compared and hashed as a whole array through F# generic operations, so element order
            /// matters for equality.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal TORRETO.DataQuality.Types.ViolationInfo[] _violations;


            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
            public TORRETO.DataQuality.Types.Severity severity
            {
                get
                {
                    return _severity;
                }
            }


            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
            public TORRETO.DataQuality.Types.ViolationInfo[] violations
            {
                get
                {
                    return _violations;
                }
            }


            /// <summary>
            /// Stores both values as given; the array is not copied.
            /// </summary>
            public DataQuality(TORRETO.DataQuality.Types.Severity severity, TORRETO.DataQuality.Types.ViolationInfo[] violations)
            {
                _severity = severity;
                _violations = violations;
            }


            /// <summary>
            /// Prints severity and violations with F# "%+A" structured formatting.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DataQuality, string>, Unit, string, string, DataQuality>("%+A")).Invoke(this);
            }


            /// <summary>
            /// Orders by severity and then, only on a tie, by violations.
            /// </summary>
            public int CompareTo(DataQuality obj)
            {
                bool obj2 = this == null;
                int Result;
                if (obj2)
                {
                    Result = (object.Equals(obj, null) ? 0 : -1);
                }
                else
                {
                    // (a > b ? 1 : 0) - (a < b ? 1 : 0) gives 1 when this severity is greater, -1
                    // when it is less, and 0 when they are equal. A nonzero value is returned as
                    // it is; 0 falls to the generic comparison of the two violation arrays with
                    // LanguagePrimitives.GenericComparer.
                    Result = (object.Equals(obj, null) ? 1 : ((_severity > obj._severity ? 1 : 0) - (_severity < obj._severity ? 1 : 0)) switch
                    {
                        var x when x < 0 => x,
                        var x when x > 0 => x,
                        _ => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, _violations, obj._violations)
                    });
                }
                return Result;
            }


            /// <summary>
            /// Casts before comparing, so a non-DataQuality argument throws InvalidCastException
            /// and null yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return CompareTo((DataQuality)obj);
            }


            /// <summary>
            /// Same two-level ordering as the typed CompareTo, but the violation arrays are
            /// compared with the caller's comp.
            /// </summary>
            public int CompareTo(object obj, global::System.Collections.IComparer comp)
            {
                DataQuality y = (DataQuality)obj;
                bool obj2 = this == null;
                int Result;
                if (obj2)
                {
                    Result = (object.Equals(obj, null) ? 0 : -1);
                }
                else
                {
                    // The null test is inverted here: a non-null argument goes through the
                    // severity switch, and the final ": 1" is the null-argument result.
                    Result = ((!object.Equals(obj, null)) ? ((_severity > y._severity ? 1 : 0) - (_severity < y._severity ? 1 : 0)) switch
                    {
                        var x when x < 0 => x,
                        var x when x > 0 => x,
                        _ => LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _violations, y._violations)
                    } : 1);
                }
                return Result;
            }


            /// <summary>
            /// Mixes violations first and severity second; a null receiver gives 0.
            /// </summary>
            public int GetHashCode(global::System.Collections.IEqualityComparer comp)
            {
                bool obj = this == null;
                int Result;
                if (obj)
                {
                    Result = 0;
                }
                else
                {
                    int num = 0;
                    // Starting from 0, this step gives h(_violations) - 1640531527, which the next
                    // line folds in with its shifts.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _violations) + ((num << 6) + (num >> 2)));
                    // Severity is hashed with GenericHashIntrinsic and without comp, so a custom
                    // comparer affects only the violations part of the hash.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashIntrinsic(_severity) + ((num << 6) + (num >> 2)));
                    Result = num;
                }
                return Result;
            }


            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }


            /// <summary>
            /// Requires severities equal by == and violation arrays equal under comp; a foreign
            /// type or null gives false.
            /// </summary>
            public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
            {
                bool obj2 = this == null;
                bool Result;
                if (obj2)
                {
                    Result = obj == null;
                }
                else
                {
                    DataQuality x = obj as DataQuality;
                    bool flag = x != null;
                    if (flag)
                    {
                        // Severity is tested first so that the array comparison runs only when the
                        // severities already match.
                        bool left = _severity == x._severity;
                        Result = (left && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _violations, x._violations));
                    }
                    else
                    {
                        Result = false;
                    }
                }
                return Result;
            }


            /// <summary>
            /// Typed form of the same two checks, comparing the arrays with the F# ER equality form
            /// instead of a caller comparer.
            /// </summary>
            public bool Equals(DataQuality obj)
            {
                bool obj2 = this == null;
                bool Result;
                if (obj2)
                {
                    Result = object.Equals(obj, null);
                }
                else
                {
                    bool flag = !object.Equals(obj, null);
                    if (flag)
                    {
                        bool left = _severity == obj._severity;
                        Result = (left && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_violations, obj._violations));
                    }
                    else
                    {
                        Result = false;
                    }
                }
                return Result;
            }


            /// <summary>
            /// Converts with as, so a null or wrong type returns false before the typed Equals
            /// runs.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                DataQuality x = obj as DataQuality;
                bool flag = x != null;
                return flag && Equals(x);
            }
        }


        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        public abstract partial class OptionalCalculation<result> : 
                  System.IEquatable<OptionalCalculation<result>>, 
                  System.Collections.IStructuralEquatable, 
                  System.IComparable<OptionalCalculation<result>>, 
                  System.IComparable, 
                  System.Collections.IStructuralComparable
        {
            /// <summary>
            /// OptionalCalculation has three cases: NotCalculated with no data,
            /// CalculationSucceeded with a result, and CalculationFailed with a string. This one
            /// shared NotCalculated instance is held per closed generic type, so each result type
            /// has its own.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal static readonly OptionalCalculation<result> _unique_NotCalculated = new _NotCalculated();


            /// <summary>
            /// Always returns the same cached instance instead of allocating a new one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public static OptionalCalculation<result> NotCalculated
            {
                [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_NotCalculated;
                }
            }


            /// <summary>
            /// Tests the runtime type rather than reference identity, so it recognises any instance
            /// of the NotCalculated case class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsNotCalculated
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this is _NotCalculated;
                }
            }


            /// <summary>
            /// Wraps item in a new CalculationSucceeded case on every call; no check is made for
            /// null.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            public static OptionalCalculation<result> NewCalculationSucceeded(result item)
            {
                return new CalculationSucceeded(item);
            }


            /// <summary>
            /// True only for instances of the CalculationSucceeded case class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsCalculationSucceeded
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this is CalculationSucceeded;
                }
            }


            /// <summary>
            /// Wraps the message in a new CalculationFailed case; the string is stored as given.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            public static OptionalCalculation<result> NewCalculationFailed(string item)
            {
                return new CalculationFailed(item);
            }


            /// <summary>
            /// True only for instances of the CalculationFailed case class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsCalculationFailed
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this is CalculationFailed;
                }
            }


            /// <summary>
            /// The internal constructor keeps code outside this assembly from deriving new cases,
            /// so the three cases above are the only ones outside callers can get.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal OptionalCalculation()
            {
            }
        }
    }
}
