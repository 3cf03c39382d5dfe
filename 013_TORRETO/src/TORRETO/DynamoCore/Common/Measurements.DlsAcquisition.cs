/*
 * Defines immutable F# style record types for DLS measurement data: individual readings, an
 * acquisition that groups readings with instrument state and an autocorrelation array, the outputs
 * of a cumulants fit, and a frequency range. Equality, hashing and ordering follow F# record
 * rules. Fields are compared in declaration order, and the first non-zero result decides. The
 * IStructural* overloads pass a caller-supplied comparer down into nested values, and the plain
 * overloads use F#'s generic comparer or equality. The typed Equals overloads treat NaN as equal
 * to NaN, while the comparer-based Equals overloads use plain ==. Later fields of DlsReading and
 * CumulantsResults are handled by helper methods on Measurements.
 */
using System;
using System.Collections;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using TORRETO.FsUtilities;

namespace TORRETO.DynamoCore.Common
{
    public static partial class Measurements
    {
        /// <summary>
        /// Represents a single DLS reading
        /// </summary>
        public sealed partial class DlsReading : IEquatable<DlsReading>, IStructuralEquatable, IComparable<DlsReading>, IComparable, IStructuralComparable
        {
          /// <summary>
          /// Orders readings by TimeIndex first, then by TemperatureIndex. Each double is tested
          /// with &lt;, &gt; and ==, and only when all three are false (a NaN is involved) does it
          /// fall back to the F# generic comparer. For example, times 1.0 and 2.0 give -1 without
          /// reading the temperatures.
          /// </summary>
          public int CompareTo(DlsReading obj)
          {
            if (this == null)
              return obj == null ? 0 : -1;
            // A null argument sorts before this reading, so the result is 1.
            if (obj == null)
              return 1;
            IComparer comp = LanguagePrimitives.GenericComparer;
            int result = this.TimeIndex < obj.TimeIndex ? -1 : this.TimeIndex > obj.TimeIndex ? 1 : this.TimeIndex == obj.TimeIndex ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.TimeIndex, obj.TimeIndex);
            if (result != 0)
              return result;
            comp = LanguagePrimitives.GenericComparer;
            result = this.TemperatureIndex < obj.TemperatureIndex ? -1 : this.TemperatureIndex > obj.TemperatureIndex ? 1 : this.TemperatureIndex == obj.TemperatureIndex ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.TemperatureIndex, obj.TemperatureIndex);
            // Only a negative temperature result returns here. A zero or positive result is
            // passed, with both readings, into CompareDlsReadingRest, and its return value becomes
            // the result.
            if (result < 0)
              return result;
            return Measurements.CompareDlsReadingRest(this, obj, result, null);
          }

          public int CompareTo(object obj)
          {
            // A non-DlsReading argument throws InvalidCastException. Null casts to null, and the
            // typed overload then returns 1.
            return this.CompareTo((DlsReading) obj);
          }

          /// <summary>
          /// Uses the same field order as the typed CompareTo, but NaN cases use the supplied
          /// comparer, and the remaining fields go to CompareDlsReadingRestWith with that same
          /// comparer.
          /// </summary>
          public int CompareTo(object obj, IComparer comp)
          {
            DlsReading dlsReading = (DlsReading) obj;
            if (this == null)
              return dlsReading == null ? 0 : -1;
            if (dlsReading == null)
              return 1;
            int result = this.TimeIndex < dlsReading.TimeIndex ? -1 : this.TimeIndex > dlsReading.TimeIndex ? 1 : this.TimeIndex == dlsReading.TimeIndex ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.TimeIndex, dlsReading.TimeIndex);
            if (result != 0)
              return result;
            result = this.TemperatureIndex < dlsReading.TemperatureIndex ? -1 : this.TemperatureIndex > dlsReading.TemperatureIndex ? 1 : this.TemperatureIndex == dlsReading.TemperatureIndex ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this.TemperatureIndex, dlsReading.TemperatureIndex);
            if (result < 0)
              return result;
            return Measurements.CompareDlsReadingRestWith(comp, this, dlsReading, result, null);
          }

          /// <summary>
          /// Static light scattering intensity relative to the laser monitor for this one reading.
          /// For example, 500 / 250 gives 2.0. A zero laser monitor gives infinity or NaN under
          /// double rules rather than an exception.
          /// </summary>
          public double NormalizedStaticIntensity
          {
            get
            {
              return this.SlsIntensityIndex / this.LaserMonitorIndex;
            }
          }

          /// <summary>
          /// Forward monitor as a percentage of the laser monitor. For example, 30 * 100 / 120
          /// gives 25.
          /// </summary>
          public double ForwardMonitorPct
          {
            get
            {
              return this.ForwardMonitorIndex * 100.0 / this.LaserMonitorIndex;
            }
          }

          /// <summary>
          /// The hash is computed entirely by DlsReadingHashCode, which receives the caller's
          /// comparer.
          /// </summary>
          public int GetHashCode(IEqualityComparer comp)
          {
            if (this == null)
              return 0;

            return Measurements.DlsReadingHashCode(comp, this, null);
          }

          public override int GetHashCode()
          {
            // Routes through the structural overload with F#'s generic equality comparer, so both
            // hash paths produce the same value.
            return ((IStructuralEquatable)(object)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
          }

          public bool Equals(object obj, IEqualityComparer comp)
          {
            if (this == null)
              return obj == null;
            DlsReading dlsReading = obj as DlsReading;
            // Compares all seven fields with ==, so a NaN in any field makes two readings unequal,
            // even a reading compared with itself. The typed Equals below instead treats NaN as
            // equal for its fields.
            return dlsReading != null && (this.TimeIndex == dlsReading.TimeIndex && this.TemperatureIndex == dlsReading.TemperatureIndex && (this.DlsIntensityIndex == dlsReading.DlsIntensityIndex && this.N2PressureIndex == dlsReading.N2PressureIndex) && (this.SlsIntensityIndex == dlsReading.SlsIntensityIndex && this.ForwardMonitorIndex == dlsReading.ForwardMonitorIndex && this.LaserMonitorIndex == dlsReading.LaserMonitorIndex));
          }

          /// <summary>
          /// Typed equality. TimeIndex, TemperatureIndex and DlsIntensityIndex count as equal when
          /// both values are NaN. The remaining fields are decided by EqualsDlsReadingRest.
          /// </summary>
          public bool Equals(DlsReading obj)
          {
            if (this == null)
              return obj == null;
            if (obj == null)
              return false;
            return (this.TimeIndex == obj.TimeIndex || double.IsNaN(this.TimeIndex) && double.IsNaN(obj.TimeIndex))
              && (this.TemperatureIndex == obj.TemperatureIndex || double.IsNaN(this.TemperatureIndex) && double.IsNaN(obj.TemperatureIndex))
              && (this.DlsIntensityIndex == obj.DlsIntensityIndex || double.IsNaN(this.DlsIntensityIndex) && double.IsNaN(obj.DlsIntensityIndex))
              && Measurements.EqualsDlsReadingRest(this, obj, null);
          }

          public override bool Equals(object obj)
          {
            // The type test comes before the cast, so an argument of another type returns false
            // instead of throwing.
            return this == null ? obj == null : obj is DlsReading && this.Equals((DlsReading) obj);
          }
        }

        /// <summary>
        /// One acquisition: when it was taken, the instrument state, the list of readings, the
        /// autocorrelation array and whether auto-attenuation failed. The StructuredFormatDisplay
        /// attribute makes F# %A printing show the Stringify property.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        [StructuredFormatDisplay("{Stringify}")]
        public sealed class DlsAcquisition : IEquatable<DlsAcquisition>, IStructuralEquatable, IComparable<DlsAcquisition>, IComparable, IStructuralComparable, IFormattable
        {
          /// <summary>
          /// Stores the list and the array references exactly as passed. Later changes to the
          /// caller's array elements are therefore visible through this record, even though the
          /// field is readonly.
          /// </summary>
          public DlsAcquisition(DateTime timestamp, InstrumentState instState, FSharpList<DlsReading> dlsReadings, double[] acf, bool autoAttenFailed)
          {
            this._timestamp = timestamp;
            this._instState = instState;
            this._dlsReadings = dlsReadings;
            this._acf = acf;
            this._autoAttenFailed = autoAttenFailed;
          }

          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly DateTime _timestamp;

          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly InstrumentState _instState;

          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly FSharpList<DlsReading> _dlsReadings;

          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly double[] _acf;

          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly bool _autoAttenFailed;
          /// <summary>
          /// The CompilationMapping indices 0 to 4 record the F# declaration order of the fields.
          /// CompareTo walks the fields in the same order.
          /// </summary>
          [CompilationMapping(SourceConstructFlags.Field, 0)]
          public DateTime timestamp
          {
            get
            {
              return this._timestamp;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 1)]
          public InstrumentState instState
          {
            get
            {
              return this._instState;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 2)]
          public FSharpList<DlsReading> dlsReadings
          {
            get
            {
              return this._dlsReadings;
            }
          }

          /// <summary>
          /// Returns the stored array instance itself, so a caller can change its elements and
          /// thereby change this record's equality, hash and ordering.
          /// </summary>
          [CompilationMapping(SourceConstructFlags.Field, 3)]
          public global::System.Double[] acf
          {
            get
            {
              return this._acf;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 4)]
          public bool autoAttenFailed
          {
            get
            {
              return this._autoAttenFailed;
            }
          }

          public int CompareTo(DlsAcquisition obj)
          {
            // Delegates to the structural overload with F#'s generic comparer, so both comparison
            // paths agree.
            return this.CompareTo((object) obj, LanguagePrimitives.GenericComparer);
          }

          public int CompareTo(object obj)
          {
            // A wrong type throws InvalidCastException. Null becomes a null DlsAcquisition, which
            // sorts first.
            return this.CompareTo((DlsAcquisition) obj);
          }

          /// <summary>
          /// Lexicographic order: timestamp, then instrument state, then the readings list, then
          /// the ACF array, then the failure flag, and the first non-zero step wins. The list and
          /// array comparisons use the supplied comparer.
          /// </summary>
          public int CompareTo(object obj, IComparer comp)
          {
            DlsAcquisition dlsAcquisition = (DlsAcquisition) obj;
            if (this == null)
              return dlsAcquisition == null ? 0 : -1;
            if (dlsAcquisition == null)
              return 1;
            int result = DateTime.Compare(this._timestamp, dlsAcquisition._timestamp);
            if (result != 0)
              return result;
            result = this._instState.CompareTo((object) dlsAcquisition._instState, comp);
            if (result != 0)
              return result;
            result = this._dlsReadings.CompareTo((object) dlsAcquisition._dlsReadings, comp);
            if (result != 0)
              return result;
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double[]>(comp, this._acf, dlsAcquisition._acf);
            if (result != 0)
              return result;
            // Orders false before true: true against false gives 1 - 0 = 1, and false against true
            // gives -1.
            return (this._autoAttenFailed ? 1 : 0) - (dlsAcquisition._autoAttenFailed ? 1 : 0);
          }

          public int GetHashCode(IEqualityComparer comp)
          {
            if (this == null)
              return 0;
            int hash = 0;
            // Mixes the same five fields that Equals compares, in the reverse of comparison order.
            // The flag goes in first and the timestamp last. Each step adds the field's hash to
            // the running hash shifted left by 6 and right by 2, plus a fixed constant. Starting
            // from 0 with the flag true, the first step gives -1640531527 + 1 = -1640531526.
            // Changing the order of these steps changes every hash value.
            hash = -1640531527 + ((this._autoAttenFailed ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double[]>(comp, this._acf) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (this._dlsReadings.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (this._instState.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, this._timestamp) + ((hash << 6) + (hash >> 2)));
            return hash;
          }

          public override int GetHashCode()
          {
            // Uses F#'s generic equality comparer through the structural overload, so both hash
            // paths agree.
            return ((IStructuralEquatable)(object)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
          }

          public bool Equals(object obj, IEqualityComparer comp)
          {
            if (this == null)
              return obj == null;
            DlsAcquisition dlsAcquisition = obj as DlsAcquisition;
            // Passes the comparer into the instrument state, the readings list and the ACF array.
            // The timestamp and the flag are compared directly.
            return dlsAcquisition != null && DateTime.Equals(this._timestamp, dlsAcquisition._timestamp) && (this._instState.Equals((object) dlsAcquisition._instState, comp) && this._dlsReadings.Equals((object) dlsAcquisition._dlsReadings, comp) && (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, this._acf, dlsAcquisition._acf) && this._autoAttenFailed == dlsAcquisition._autoAttenFailed));
          }

          /// <summary>
          /// Exposes the same array instance as acf.
          /// </summary>
          public double[] Acf
          {
            get
            {
              return this._acf;
            }
          }

          public double Temperature
          {
            get
            {
              // Arithmetic mean of TemperatureIndex across the readings. For example, 25.0 and
              // 25.4 give 25.2. An empty list gives 0 / 0, which is NaN.
              return Enumerable.Sum(this._dlsReadings, dr => dr.TemperatureIndex) / this._dlsReadings.Length;
            }
          }

          public double NormalizedStaticIntensity
          {
            get
            {
              // Mean of per-reading ratios, not the ratio of totals. Readings (100, 50) and (300,
              // 100) give (2 + 3) / 2 = 2.5, whereas 400 / 150 would be about 2.67. Each term
              // equals DlsReading.NormalizedStaticIntensity.
              return Enumerable.Sum(this._dlsReadings, dr => dr.SlsIntensityIndex / dr.LaserMonitorIndex) / this._dlsReadings.Length;
            }
          }

          public double DlsIntensity
          {
            get
            {
              // Mean DLS intensity over the readings. An empty list gives NaN.
              return Enumerable.Sum(this._dlsReadings, dr => dr.DlsIntensityIndex) / this._dlsReadings.Length;
            }
          }

          public double SlsIntensity
          {
            get
            {
              // Mean SLS intensity over the readings. An empty list gives NaN.
              return Enumerable.Sum(this._dlsReadings, dr => dr.SlsIntensityIndex) / this._dlsReadings.Length;
            }
          }

          /// <summary>
          /// Mean DLS intensity per unit of laser power, scaled up by 1 / (1 - attenuation level)
          /// when that factor is positive. For example, 200 / 50 = 4, and an attenuation of 0.75
          /// leaves 0.25, so the result is 16.
          /// </summary>
          public double NormalizedDLSIntensity
          {
            get
            {
              DlsAcquisition dlsAcquisition = this;
              double num = dlsAcquisition.DlsIntensity * 1.0 / this._instState.LaserPowerIndex;
              double x = 1.0 - MeasurementUnits.stripUnits(this._instState.AttenuationLevelIndex);
              // An attenuation of 1.0 or more, or a NaN attenuation, fails this test, and the
              // unscaled value is returned, which avoids dividing by zero or by a negative number.
              if (x > 0.0)
                return num / x;
              else
                return num;
            }
          }

          public double ForwardMonitorPct
          {
            get
            {
              // Mean of per-reading percentages. Readings 30/120 and 60/120 give 25 and 50, so the
              // result is 37.5.
              return Enumerable.Sum(this._dlsReadings, dr => dr.ForwardMonitorIndex * 100.0 / dr.LaserMonitorIndex) / this._dlsReadings.Length;
            }
          }

          /// <summary>
          /// Read by the StructuredFormatDisplay attribute, so F# structured printing shows this
          /// short text.
          /// </summary>
          public string Stringify
          {
            get
            {
              return this.ToString();
            }
          }

          public override string ToString()
          {
            // Produces the type's full name, then ", timestamp = ", then the timestamp. The
            // readings, the instrument state and the ACF array are left out.
            return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, DateTime>>("%P(), timestamp = %P()", new object[] { this.GetType().ToString(), this._timestamp }, null));
          }

          string IFormattable.ToString(string _format, IFormatProvider _formatProvider)
          {
            // Ignores the format string and the provider, and returns the same text as ToString.
            return this.ToString();
          }
          /// <summary>
          /// Typed equality. The readings list and the ACF array use F#'s equivalence-relation
          /// equality, in which NaN equals NaN, unlike the comparer-based Equals above. The
          /// instrument state uses its own Equals.
          /// </summary>
          public bool Equals(DlsAcquisition obj)
          {
            if (this == null)
              return obj == null;
            if (obj == null)
              return false;
            return DateTime.Equals(this._timestamp, obj._timestamp)
              && this._instState.Equals(obj._instState)
              && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<DlsReading>>(this._dlsReadings, obj._dlsReadings)
              && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double[]>(this._acf, obj._acf)
              && this._autoAttenFailed == obj._autoAttenFailed;
          }

          public override bool Equals(object obj)
          {
            // Checks the type before casting, so any other type, or null when this is non-null,
            // yields false.
            return this == null ? obj == null : obj is DlsAcquisition && this.Equals((DlsAcquisition) obj);
          }
        
        }

        /// <summary>
        /// Represents the results of a Cumulants calculation.
        /// </summary>
        /// <remarks>
        /// This is the format in which we'll save cumulants results,
        /// so that it can go into ELS and it is replicable.
        /// </remarks>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class CumulantsResults : IEquatable<CumulantsResults>, IStructuralEquatable, IComparable<CumulantsResults>, IComparable, IStructuralComparable
        {
          /// <summary>
          /// Stores the seven fitted values unchanged. The class does no validation or derivation
          /// of its own.
          /// </summary>
          public CumulantsResults(double decayTime, double percentPolyD, double radius, double diffCoeff, double baseline, double amplitude, double sosError)
          {
            this._decayTime = decayTime;
            this._percentPolyD = percentPolyD;
            this._radius = radius;
            this._diffCoeff = diffCoeff;
            this._baseline = baseline;
            this._amplitude = amplitude;
            this._sosError = sosError;
          }

          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly double _decayTime;

          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly double _percentPolyD;

          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly double _radius;

          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly double _diffCoeff;

          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly double _baseline;

          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly double _amplitude;

          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly double _sosError;
          
          [CompilationMapping(SourceConstructFlags.Field, 0)]
          public double decayTime
          {
            get
            {
              return this._decayTime;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 1)]
          public double percentPolyD
          {
            get
            {
              return this._percentPolyD;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 2)]
          public double radius
          {
            get
            {
              return this._radius;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 3)]
          public double diffCoeff
          {
            get
            {
              return this._diffCoeff;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 4)]
          public double baseline
          {
            get
            {
              return this._baseline;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 5)]
          public double amplitude
          {
            get
            {
              return this._amplitude;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 6)]
          public double sosError
          {
            get
            {
              return this._sosError;
            }
          }
          public override string ToString()
          {
            // Uses F#'s %+A structured formatting, which prints every field in record syntax.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CumulantsResults, string>>(new PrintfFormat<FSharpFunc<CumulantsResults, string>, Unit, string, string, CumulantsResults>("%+A")).Invoke(this);
          }

          /// <summary>
          /// Orders by decayTime, then by percentPolyD, testing with &lt;, &gt; and == and falling
          /// back to the generic comparer only for NaN. As in DlsReading, only a negative
          /// percentPolyD result returns early. A zero or positive result goes to
          /// CompareCumulantsResultsRest.
          /// </summary>
          public int CompareTo(CumulantsResults obj)
          {
            if (this == null)
              return obj == null ? 0 : -1;
            if (obj == null)
              return 1;
            IComparer comp = LanguagePrimitives.GenericComparer;
            int result = this._decayTime < obj._decayTime ? -1 : this._decayTime > obj._decayTime ? 1 : this._decayTime == obj._decayTime ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this._decayTime, obj._decayTime);
            if (result != 0)
              return result;
            comp = LanguagePrimitives.GenericComparer;
            result = this._percentPolyD < obj._percentPolyD ? -1 : this._percentPolyD > obj._percentPolyD ? 1 : this._percentPolyD == obj._percentPolyD ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this._percentPolyD, obj._percentPolyD);
            if (result < 0)
              return result;
            return Measurements.CompareCumulantsResultsRest(this, obj, result, null);
          }

          public int CompareTo(object obj)
          {
            // A non-CumulantsResults argument throws InvalidCastException, and null sorts first.
            return this.CompareTo((CumulantsResults) obj);
          }

          /// <summary>
          /// Uses the same order as the typed overload, with NaN cases and the remaining fields
          /// handled by the supplied comparer through CompareCumulantsResultsRestWith.
          /// </summary>
          public int CompareTo(object obj, IComparer comp)
          {
            CumulantsResults cumulantsResults = (CumulantsResults) obj;
            if (this == null)
              return cumulantsResults == null ? 0 : -1;
            if (cumulantsResults == null)
              return 1;
            int result = this._decayTime < cumulantsResults._decayTime ? -1 : this._decayTime > cumulantsResults._decayTime ? 1 : this._decayTime == cumulantsResults._decayTime ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this._decayTime, cumulantsResults._decayTime);
            if (result != 0)
              return result;
            result = this._percentPolyD < cumulantsResults._percentPolyD ? -1 : this._percentPolyD > cumulantsResults._percentPolyD ? 1 : this._percentPolyD == cumulantsResults._percentPolyD ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, this._percentPolyD, cumulantsResults._percentPolyD);
            if (result < 0)
              return result;
            return Measurements.CompareCumulantsResultsRestWith(comp, this, cumulantsResults, result, null);
          }

          public int GetHashCode(IEqualityComparer comp)
          {
            if (this == null)
              return 0;
            // The hash comes entirely from CumulantsResultsHashCode, called with the caller's
            // comparer.
            return Measurements.CumulantsResultsHashCode(comp, this, null);
          }

          public override int GetHashCode()
          {
            // Uses the generic equality comparer so both hash overloads agree.
            return ((IStructuralEquatable) this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
          }

          public bool Equals(object obj, IEqualityComparer comp)
          {
            if (this == null)
              return obj == null;
            CumulantsResults cumulantsResults = obj as CumulantsResults;
            // Plain == on all seven doubles, so a NaN anywhere makes the results unequal, even to
            // themselves.
            return cumulantsResults != null && (this._decayTime == cumulantsResults._decayTime && this._percentPolyD == cumulantsResults._percentPolyD && (this._radius == cumulantsResults._radius && this._diffCoeff == cumulantsResults._diffCoeff) && (this._baseline == cumulantsResults._baseline && this._amplitude == cumulantsResults._amplitude && this._sosError == cumulantsResults._sosError));
          }

          /// <summary>
          /// decayTime, percentPolyD and radius match when both are NaN. The other four fields are
          /// settled by EqualsCumulantsResultsRest.
          /// </summary>
          public bool Equals(CumulantsResults obj)
          {
            if (this == null)
              return obj == null;
            if (obj == null)
              return false;
            return (this._decayTime == obj._decayTime || double.IsNaN(this._decayTime) && double.IsNaN(obj._decayTime))
              && (this._percentPolyD == obj._percentPolyD || double.IsNaN(this._percentPolyD) && double.IsNaN(obj._percentPolyD))
              && (this._radius == obj._radius || double.IsNaN(this._radius) && double.IsNaN(obj._radius))
              && Measurements.EqualsCumulantsResultsRest(this, obj, null);
          }

          public override bool Equals(object obj)
          {
            // A type test guards the cast, so other types return false.
            return this == null ? obj == null : obj is CumulantsResults && this.Equals((CumulantsResults) obj);
          }
        }

        /// <summary>
        /// Represents an Extended Laplace Inversion Plot - a set of DLS frequencies for which to get results.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class ElsFrequencies : IEquatable<ElsFrequencies>, IStructuralEquatable, IComparable<ElsFrequencies>, IComparable, IStructuralComparable
        {
          /// <summary>
          /// Unlike the other records here, these fields are not readonly, so code in the same
          /// assembly can change them after creation.
          /// </summary>
          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal double _start;

          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal double _increment;

          /// <summary>
          /// Number of increments stored alongside the start and the step size.
          /// </summary>
          [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal int _nIncrements;

          /// <summary>
          /// The accessors expose the start value and the step size at F# field indices 0 and 1.
          /// </summary>
          [CompilationMapping(SourceConstructFlags.Field, 0)]
          public double start
          {
            get
            {
              return this._start;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 1)]
          public double increment
          {
            get
            {
              return this._increment;
            }
          }
        }
    }
}
