/*
 * Defines immutable report records for a turbidity calibration, an ACF graph and a sample, plus a
 * two-case electric field mode, with structural equality, ordering and hashing in the form F#
 * records and unions use. The three records each offer typed and object Equals and CompareTo
 * overloads, plus IStructuralEquatable and IStructuralComparable overloads that take an outer
 * comparer. The object and parameterless forms forward to the typed or comparer forms, and
 * GetHashCode() routes through the comparer form with F#'s GenericEqualityComparer. Sample and
 * TurbidityCalibration pass part of their comparison, equality and hashing to static ReportTypes
 * helpers that receive both records. AcfGraph adds SmoothedAcf, which splits its points into time
 * and correlation arrays, smooths both over one shared interval and zips them back into a new
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TORRETO.Dynamo.ReportGenerator {
    public static partial class ReportTypes {
        /// <summary> Info about a turbidity calibration. </summary>
        public sealed partial class TurbidityCalibration : IEquatable<ReportTypes.TurbidityCalibration>, IComparable<ReportTypes.TurbidityCalibration>, IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable {
            /// <summary>
            /// Formats the record with F# structured printing using the %+A format, so the text
            /// follows the record's fields rather than a hand-written layout.
            /// </summary>
            public override string ToString() {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<ReportTypes.TurbidityCalibration, string>>((global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ReportTypes.TurbidityCalibration, string>, Microsoft.FSharp.Core.Unit, string, string>)new global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ReportTypes.TurbidityCalibration, string>, global::Microsoft.FSharp.Core.Unit, string, string, ReportTypes.TurbidityCalibration>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders two calibrations. A null argument sorts before any instance, so this returns
            /// 1 when obj is null. When both exist, CompareTurbidityCalibrations decides the order.
            /// </summary>
            public int CompareTo(ReportTypes.TurbidityCalibration? obj) {
                if ((this == null) && (obj == null))
                    return 0;
                else if ((this != null) && (obj != null))
                    return (int)ReportTypes.CompareTurbidityCalibrations(this!, obj!, null);
                else if (this == null)
                    return -1;
                else
                    return 1;
            }

            /// <summary>
            /// The cast throws InvalidCastException when obj is a non-null object of another type.
            /// A null obj passes through the cast and yields 1.
            /// </summary>
            public int CompareTo(object? obj) {
                return (int)CompareTo((ReportTypes.TurbidityCalibration?)obj);
            }

            /// <summary>
            /// Structural form: the caller's comparer comp is passed to
            /// CompareTurbidityCalibrationsWith so nested comparisons follow the caller's rules.
            /// The null test is made on obj itself, so a null argument returns 1.
            /// </summary>
            public int CompareTo(object? obj, System.Collections.IComparer comp) {
                // Runs before the null checks. A non-null argument of another type therefore
                // throws here rather than being ordered.
                ReportTypes.TurbidityCalibration obj2 = (ReportTypes.TurbidityCalibration)obj;
                if ((this == null) && (obj == null))
                    return 0;
                else if ((this != null) && (obj != null))
                    return (int)ReportTypes.CompareTurbidityCalibrationsWith(comp, this!, obj2, null);
                else if (this == null)
                    return -1;
                else
                    return 1;
            }

            /// <summary>
            /// Combines the three field hashes, each taken through comp, so the hash agrees with
            /// the comparer's notion of equality.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                if (this == null) {
                    return 0;
                }
                else {
                    // Example trace: starting from num = 0, the first step leaves the constant
                    // plus the laser power hash. Each later step adds the next field's hash, the
                    // constant, num shifted left by 6 and num shifted right by 2. The result
                    // therefore depends on the order laserPower, offset, slope.
                    int num = 0;
                    num = -1640531527 + (int)global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _laserPower) + (num << 6) + (num >> 2);
                    num = -1640531527 + (int)global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _offset) + (num << 6) + (num >> 2);
                    num = -1640531527 + (int)global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, _slope) + (num << 6) + (num >> 2);
                    return num;
                }
            }

            /// <summary>
            /// Uses F#'s GenericEqualityComparer, so the default hash covers the same three fields
            /// that Equals(TurbidityCalibration) compares.
            /// </summary>
            public sealed override int GetHashCode() {
                return (int)GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares slope, offset and laser power with ==, so a NaN in any field makes two
            /// instances unequal here. An obj of another type, or a null obj, gives false.
            /// </summary>
            public bool Equals(object? obj, System.Collections.IEqualityComparer comp) {
                if (this == null) {
                    return obj == null;
                }
                else {
                    ReportTypes.TurbidityCalibration obj2 = obj as ReportTypes.TurbidityCalibration;
                    return (obj2 != null) && (_slope == obj2._slope) && (_offset == obj2._offset) && (_laserPower == obj2._laserPower);
                }
            }

            /// <summary>
            /// Uses double.Equals, under which NaN equals NaN. Two calibrations holding NaN in the
            /// same field are therefore equal through this overload, while the == comparisons in
            /// the comparer overload above report them unequal.
            /// </summary>
            public bool Equals(ReportTypes.TurbidityCalibration? obj) {
                if (this != null) {
                    if (obj != null)
                        return this._slope.Equals(obj._slope) && this._offset.Equals(obj._offset) && this._laserPower.Equals(obj._laserPower);
                    else
                        return false;
                }
                else
                    return obj == null;
            }

            /// <summary>
            /// Forwards to the typed Equals after an as-cast. Any object that is not a
            /// TurbidityCalibration, including null, returns false.
            /// </summary>
            public sealed override bool Equals(object? obj) {
                ReportTypes.TurbidityCalibration? obj2 = obj as ReportTypes.TurbidityCalibration;
                return obj2 is not null && Equals(obj2);

            }
        }

        /// <summary>
        /// Immutable record pairing a minimum cutoff with a list of ACF points. Equality, ordering
        /// and hashing cover both fields. SmoothedAcf derives a new smoothed list and leaves the
        /// record unchanged.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class AcfGraph : IEquatable<ReportTypes.AcfGraph>, IComparable<ReportTypes.AcfGraph>, IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable {
            /// <summary>
            /// Backing field for minCutoff, assigned only in the constructor.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _minCutoff;
            /// <summary>
            /// Backing field for data, an immutable F# list stored exactly as passed in; its order
            /// is the order SmoothedAcf reads the points.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpList<AcfDataPoint> _data;
            /// <summary>
            /// Field index 0 marks minCutoff as the first record field, matching its position in
            /// the constructor.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public double minCutoff {
                get {
                    return this._minCutoff;
                }
            }
            /// <summary>
            /// Field index 1 marks data as the second record field.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public FSharpList<AcfDataPoint> data {
                get {
                    return this._data;
                }
            }
            /// <summary>
            /// Stores both values as given, with no check on the range of minCutoff or on the
            /// length or order of data.
            /// </summary>
            public AcfGraph(double minCutoff, FSharpList<AcfDataPoint> data) {
                this._minCutoff = minCutoff;
                this._data = data;
            }

            public override string ToString() {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<ReportTypes.AcfGraph, string>>((global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ReportTypes.AcfGraph, string>, Microsoft.FSharp.Core.Unit, string, string>)new global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ReportTypes.AcfGraph, string>, global::Microsoft.FSharp.Core.Unit, string, string, ReportTypes.AcfGraph>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Lexicographic order: minCutoff decides first, then the two data lists through F#
            /// GenericComparer, which compares lists element by element. Example: cutoffs 0.1 and
            /// 0.2 give a negative result without looking at data.
            /// </summary>
            public int CompareTo(ReportTypes.AcfGraph? obj) {
                if ((this == null) && (obj == null))
                    return 0;
                else if ((this != null) && (obj != null)) {
                    // Any nonzero result is returned as is, so callers should test its sign rather
                    // than expect exactly -1 or 1.
                    int num = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, _minCutoff, obj._minCutoff);
                    if (num < 0)
                        return num;
                    else if (num > 0)
                        return num;
                    else
                        return global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer.Compare((object?)this._data, (object?)obj._data);
                }
                else if (this == null)
                    return -1;
                else
                    return 1;
            }

            /// <summary>
            /// The cast throws InvalidCastException for a non-null object of another type.
            /// </summary>
            public int CompareTo(object? obj) {
                return (int)CompareTo((ReportTypes.AcfGraph?)obj);
            }

            /// <summary>
            /// Same order as CompareTo(AcfGraph), but comp is threaded into both the cutoff
            /// comparison and the list comparison.
            /// </summary>
            public int CompareTo(object? obj, System.Collections.IComparer comp) {
                ReportTypes.AcfGraph obj2 = (ReportTypes.AcfGraph)obj;
                if ((this == null) && (obj == null))
                    return 0;
                else if ((this != null) && (obj != null)) {
                    int num = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this._minCutoff, obj2._minCutoff);
                    if (num < 0)
                        return num;
                    else if (num > 0)
                        return num;
                    else
                        return (int)this._data.CompareTo((object)obj2._data, comp);
                }
                else if (this == null)
                    return -1;
                else
                    return 1;
            }

            /// <summary>
            /// Hashes data first and minCutoff second, using the same shift-and-add step as
            /// TurbidityCalibration. The order is part of the result, so swapping the two steps
            /// changes every hash.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                if (this == null) {
                    return 0;
                }
                else {
                    int num = 0;
                    num = -1640531527 + (int)global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpList<ReportTypes.AcfDataPoint>>(comp, _data) + (num << 6) + (num >> 2);
                    num = -1640531527 + (int)global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._minCutoff) + (num << 6) + (num >> 2);
                    return num;
                }
            }

            /// <summary>
            /// Default hash through GenericEqualityComparer, covering both fields.
            /// </summary>
            public sealed override int GetHashCode() {
                return (int)GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Uses == on minCutoff, so a NaN cutoff is unequal here. The lists are compared
            /// structurally under comp, which keeps this consistent with GetHashCode(comp) over the
            /// same two fields.
            /// </summary>
            public bool Equals(object? obj, System.Collections.IEqualityComparer comp) {
                if (this == null) {
                    return obj == null;
                }
                else {
                    ReportTypes.AcfGraph obj2 = obj as ReportTypes.AcfGraph;
                    return (obj2 != null) && (this._minCutoff == obj2._minCutoff) && this._data.Equals((object)obj2._data, comp);
                }
            }

            /// <summary>Returns the smoothed ACF as a F# list</summary>
            public FSharpList<AcfDataPoint> SmoothedAcf() {
                // Splits the points into parallel arrays in list order, so index i in time and in
                // correlation refers to the same point.
                var time = ListModule.ToArray(ListModule.Map(FuncConvert.FromFunc<AcfDataPoint, double>(dataPoint => dataPoint.time), data));
                var correlation = ListModule.ToArray(ListModule.Map(FuncConvert.FromFunc<AcfDataPoint, double>(dataPoint => dataPoint.correlation), data));
                // One interval, derived from the time axis, is used for both smoothings below so
                // the smoothed times and correlations stay aligned point for point.
                var smoothingInterval = AcfSmoothing.calcSmoothingInterval(time);
                var smoothedCorrelation = AcfSmoothing.smoothAcf(smoothingInterval, correlation);
                // The time values lose their measurement units before being smoothed. The
                // correlation array is passed to smoothAcf directly.
                var timewithoutunits = TORRETO.FsUtilities.MeasurementUnits.removeUnitsFromArray(time);
                var smoothedTime = AcfSmoothing.smoothAcf(smoothingInterval, timewithoutunits);
                // Builds one point from each smoothed time and correlation pair.
                Func<double, double, AcfDataPoint> func = (pointTime, pointCorrelation) => new AcfDataPoint(pointTime * 1.0, pointCorrelation);
                // Array.map2 pairs elements by index and raises ArgumentException if the two
                // smoothed arrays differ in length. The result is a fresh F# list in the same
                // order.
                return ArrayModule.ToList(ArrayModule.Map2(FuncConvert.FromFunc(func), smoothedTime, smoothedCorrelation));
            }

            /// <summary>
            /// Compares minCutoff with double.Equals and the lists with F# equivalence-relation
            /// equality. Under both, NaN values match each other.
            /// </summary>
            public bool Equals(ReportTypes.AcfGraph? obj) {
                if (this != null) {
                    if (obj != null)
                        return this._minCutoff.Equals(obj._minCutoff) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<AcfDataPoint>>(this._data, obj._data);
                    else
                        return false;
                }
                else
                    return obj == null;
            }

            /// <summary>
            /// As-cast then typed Equals; null or another type returns false.
            /// </summary>
            public sealed override bool Equals(object? obj) {
                ReportTypes.AcfGraph? obj2 = obj as ReportTypes.AcfGraph;
                return obj2 is not null && Equals(obj2);

            }
        }

        /// <summary>
        /// Immutable record for a sample with three plain values (solvent, ri, viscosity) and
        /// eleven optional values held as F# options. Ordering puts solvent first, and the
        /// remaining fields are compared, equated and hashed through ReportTypes helpers.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Sample : IEquatable<ReportTypes.Sample>, IComparable<ReportTypes.Sample>, IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable {
            /// <summary>
            /// Solvent text. The constructor accepts null and stores it unchanged. Ordinal
            /// comparison sorts a null solvent before any string, and string equality treats two
            /// nulls as equal.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal string _solvent;
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _ri;
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal double _viscosity;
            /// <summary>
            /// The optional fields use FSharpOption, and F# represents None as a null reference. An
            /// absent value is therefore null here and should be read through FSharpOption helpers
            /// rather than through .Value.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<double> _concentration;
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<double> _dndc;
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<double> _dielectricConstant;
            /// <summary>
            /// An option of a nullable string, so Some(null) and None are distinct states.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<string?> _dielectricConstantModel;
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<double> _ionicStrength;
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<string?> _name;
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<string?> _materialName;
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<double> _realRI;
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<double> _imaginaryRI;
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<string?> _zetaPotentialModel;
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            internal FSharpOption<double> _zetaRh;
            /// <summary>
            /// The field indexes 0 to 13 on these properties follow the constructor's parameter
            /// order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string solvent {
                get {
                    return this._solvent;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public double ri {
                get {
                    return this._ri;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public double viscosity {
                get {
                    return this._viscosity;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public FSharpOption<double> concentration {
                get {
                    return this._concentration;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public FSharpOption<double> dndc {
                get {
                    return this._dndc;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public FSharpOption<double> dielectricConstant {
                get {
                    return this._dielectricConstant;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public FSharpOption<string?> dielectricConstantModel {
                get {
                    return this._dielectricConstantModel;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            public FSharpOption<double> ionicStrength {
                get {
                    return this._ionicStrength;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            public FSharpOption<string?> name {
                get {
                    return this._name;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 9)]
            public FSharpOption<string?> materialName {
                get {
                    return this._materialName;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 10)]
            public FSharpOption<double> realRI {
                get {
                    return this._realRI;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 11)]
            public FSharpOption<double> imaginaryRI {
                get {
                    return this._imaginaryRI;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 12)]
            public FSharpOption<string?> zetaPotentialModel {
                get {
                    return this._zetaPotentialModel;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 13)]
            public FSharpOption<double> zetaRh {
                get {
                    return this._zetaRh;
                }
            }
            /// <summary>
            /// Takes all fourteen fields in declared order and stores them unchanged. Optional
            /// values must be passed explicitly, as None when absent, and nothing is validated.
            /// </summary>
            public Sample(string? solvent, double ri, double viscosity, FSharpOption<double> concentration, FSharpOption<double> dndc, FSharpOption<double> dielectricConstant, FSharpOption<string?> dielectricConstantModel, FSharpOption<double> ionicStrength, FSharpOption<string?> name, FSharpOption<string?> materialName, FSharpOption<double> realRI, FSharpOption<double> imaginaryRI, FSharpOption<string?> zetaPotentialModel, FSharpOption<double> zetaRh) {
                this._solvent = solvent;
                this._ri = ri;
                this._viscosity = viscosity;
                this._concentration = concentration;
                this._dndc = dndc;
                this._dielectricConstant = dielectricConstant;
                this._dielectricConstantModel = dielectricConstantModel;
                this._ionicStrength = ionicStrength;
                this._name = name;
                this._materialName = materialName;
                this._realRI = realRI;
                this._imaginaryRI = imaginaryRI;
                this._zetaPotentialModel = zetaPotentialModel;
                this._zetaRh = zetaRh;

            }

            public override string ToString() {
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<ReportTypes.Sample, string>>((global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ReportTypes.Sample, string>, Microsoft.FSharp.Core.Unit, string, string>)new global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ReportTypes.Sample, string>, global::Microsoft.FSharp.Core.Unit, string, string, ReportTypes.Sample>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Solvent decides the order first. Only equal solvents, for example both "water", fall
            /// through to CompareSampleFields for the remaining fields.
            /// </summary>
            public int CompareTo(ReportTypes.Sample? obj) {
                if ((this == null) && (obj == null))
                    return 0;
                else if ((this != null) && (obj != null)) {
                    // CompareOrdinal compares UTF-16 code units, so "Water" sorts before "water"
                    // regardless of culture, and the magnitude of a nonzero result is not limited
                    // to 1.
                    int num = string.CompareOrdinal(this._solvent, obj._solvent);
                    if (num < 0)
                        return num;
                    else if (num > 0)
                        return num;
                    else
                        return (int)ReportTypes.CompareSampleFields(this!, obj!, null);
                }
                else if (this == null)
                    return -1;
                else
                    return 1;
            }

            /// <summary>
            /// The cast throws InvalidCastException for a non-null object of another type.
            /// </summary>
            public int CompareTo(object? obj) {
                return (int)CompareTo((ReportTypes.Sample?)obj);
            }

            /// <summary>
            /// Structural form of the same order, with comp passed to CompareSampleFieldsWith for
            /// the fields after solvent.
            /// </summary>
            public int CompareTo(object? obj, System.Collections.IComparer comp) {
                // Runs before the null checks, so an argument of another type throws here.
                ReportTypes.Sample obj2 = (ReportTypes.Sample)obj;
                if ((this == null) && (obj == null))
                    return 0;
                else if ((this != null) && (obj != null)) {
                    int num = string.CompareOrdinal(this._solvent, obj2._solvent);
                    if (num < 0)
                        return num;
                    else if (num > 0)
                        return num;
                    else
                        return (int)ReportTypes.CompareSampleFieldsWith(comp, this!, obj2, null);
                }
                else if (this == null)
                    return -1;
                else
                    return 1;
            }

            /// <summary>
            /// The whole hash comes from hashSample, using the caller's comparer.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp) {
                if (this == null) {
                    return 0;
                }
                else {
                    return (int)ReportTypes.hashSample(comp, this!, null);
                }
            }

            /// <summary>
            /// Default hash through GenericEqualityComparer.
            /// </summary>
            public sealed override int GetHashCode() {
                return (int)GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Null or another type gives false.
            /// </summary>
            public bool Equals(object? obj, System.Collections.IEqualityComparer comp) {
                if (this == null) {
                    return obj == null;
                }
                else {
                    ReportTypes.Sample obj2 = obj as ReportTypes.Sample;
                    // Checks solvent, ri and viscosity directly, then concentration, dndc and
                    // dielectricConstant through comp, then the remaining fields through
                    // SampleFieldsEqualWith. Because && stops at the first mismatch, the helper
                    // runs only when these earlier fields already match.
                    return (obj2 != null) && this._solvent == obj2._solvent && this._ri == obj2._ri && this._viscosity == obj2._viscosity && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, this._concentration, obj2._concentration) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, this._dndc, obj2._dndc) && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, this._dielectricConstant, obj2._dielectricConstant) && (bool)ReportTypes.SampleFieldsEqualWith(this!, obj2!, comp, null);
                }
            }

            /// <summary>
            /// A null argument gives false.
            /// </summary>
            public bool Equals(ReportTypes.Sample? obj) {
                if (this != null) {
                    // string.Equals is ordinal and treats two null solvents as equal.
                    // Concentration uses F# equivalence-relation equality, and the fields after it
                    // are checked in SampleFieldsEqual.
                    if (obj != null)
                        return string.Equals(_solvent, obj._solvent) && _ri.Equals(obj._ri) && _viscosity.Equals(obj._viscosity) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(this._concentration, obj._concentration) && (bool)ReportTypes.SampleFieldsEqual(this!, obj!, null);
                    else
                        return false;
                }
                else
                    return obj == null;
            }

            /// <summary>
            /// As-cast then typed Equals; null or another type returns false.
            /// </summary>
            public sealed override bool Equals(object? obj) {
                ReportTypes.Sample? obj2 = obj as ReportTypes.Sample;
                return obj2 is not null && Equals(obj2);

            }
        }

        [Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
        public abstract partial class ElectricFieldMode : IEquatable<ReportTypes.ElectricFieldMode>, IComparable<ReportTypes.ElectricFieldMode>, IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable {
            /// <summary>
            /// The internal constructor limits subclasses to this assembly. Code outside the
            /// assembly gets instances only through the static New factories.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal ElectricFieldMode() {
            }

            /// <summary>
            /// Case 0 wraps a current amplitude without checking its sign or magnitude.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            public static ElectricFieldMode NewConstantCurrent(double _currentAmplitude) {
                return new ReportTypes.ElectricFieldMode.ConstantCurrent((double)_currentAmplitude);
            }

            /// <summary>
            /// Tests the runtime subclass, so the case cannot change after construction.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsConstantCurrent {
                [System.Diagnostics.DebuggerNonUserCode]
                get {
                    return this is ReportTypes.ElectricFieldMode.ConstantCurrent;
                }
            }

            /// <summary>
            /// Case 1 wraps a voltage amplitude without checking its sign or magnitude.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            public static ElectricFieldMode NewConstantVoltage(double _voltageAmplitude) {
                return new ReportTypes.ElectricFieldMode.ConstantVoltage((double)_voltageAmplitude);
            }

            /// <summary>
            /// True only for instances made by NewConstantVoltage, tested on the runtime subclass.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Diagnostics.DebuggerBrowsable((System.Diagnostics.DebuggerBrowsableState)System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool IsConstantVoltage {
                [System.Diagnostics.DebuggerNonUserCode]
                get {
                    return this is ReportTypes.ElectricFieldMode.ConstantVoltage;
                }
            }
        }
    }
}
