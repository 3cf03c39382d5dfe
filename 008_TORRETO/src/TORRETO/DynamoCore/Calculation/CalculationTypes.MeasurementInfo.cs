/*
 * Gives a measurement info value equality, ordering and hashing over its measIndex, wavelength,
 * cuvette, solvent, DLS, SLS, optional ELS and optional pressurization fields, and derives
 * averaged readings from its DLS acquisitions. Each scalar reading sums one value over every
 * acquisition and divides by the acquisition count. Acf averages the correlation arrays entry by
 * entry after cutting each to the shortest length, using the small function objects AcfSelector,
 * TruncatedSum and AddValues with F# list and array helpers. A two-case calibration result, either
 * a calibration constant or a solvent offset, each wrapping a result of a double or a calculation
 * error, gets comparison and hashing that order by case tag first. Comparer-taking overloads pass
 * the given comparer down to nested fields, while the plain overloads use the F# generic defaults.
 */
namespace TORRETO.DynamoCore.Calculation
{
  using System;
  using System.Collections;
  using System.Diagnostics;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using TORRETO.DynamoCore.Common;

  public static partial class CalculationTypes
  {
    public static partial class Measurement
    {
      public sealed partial class MeasurementInfo : IEquatable<CalculationTypes.Measurement.MeasurementInfo>, System.Collections.IStructuralEquatable, IComparable<CalculationTypes.Measurement.MeasurementInfo>, System.IComparable, System.Collections.IStructuralComparable, IFormattable
      {
        /// <summary>
        /// Casts obj directly, so an object of another type throws InvalidCastException, while a
        /// null argument returns 1 and sorts this instance after it.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
          CalculationTypes.Measurement.MeasurementInfo other = (CalculationTypes.Measurement.MeasurementInfo) obj;
          if (other == null)
            return 1;
          // Ordering is by measIndex first, then wavelength, then each remaining field in declaration
          // order; changing this order changes how sorted collections arrange infos.
          int result = this._measIndex < other._measIndex ? -1 : (this._measIndex > other._measIndex ? 1 : 0);
          if (result != 0)
            return result;
          double temperature = this._wavelength;
          double temperatureOther = other._wavelength;
          // The three explicit tests cover every pair of ordinary numbers. Only when either
          // wavelength is NaN do all three fail, and then the comparer passed in decides the
          // result.
          if (temperature < temperatureOther)
            result = -1;
          else if (temperature > temperatureOther)
            result = 1;
          else if (temperature == temperatureOther)
            result = 0;
          else
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, temperature, temperatureOther);
          if (result != 0)
            return result;
          // Nested fields use their own comparer-taking CompareTo, so comp reaches every level of
          // the structure.
          result = this._cuvette.CompareTo(other._cuvette, comp);
          if (result != 0)
            return result;
          result = this._solvent.CompareTo(other._solvent, comp);
          if (result != 0)
            return result;
          result = this._dls.CompareTo(other._dls, comp);
          if (result != 0)
            return result;
          result = this._sls.CompareTo(other._sls, comp);
          if (result != 0)
            return result;
          // The optional ELS and pressurization values go through the generic comparer, which also
          // handles an absent (None) value.
          result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<CalculationTypes.Measurement.ElsInfo>>(comp, this._els, other._els);
          if (result != 0)
            return result;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<Measurements.PressurizationData>>(comp, this._pressurization, other._pressurization);
        }

        /// <summary>
        /// Folds the field hashes one at a time as hash = constant + (fieldHash + (hash &lt;&lt; 6)
        /// + (hash &gt;&gt; 2)), so each step mixes the previous total into the next one.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
          int hash = 0;
          // Fields are folded in reverse declaration order, so measIndex goes in last. On this
          // first step hash is 0, so both shift terms are 0 and the result is just the constant
          // plus the pressurization hash.
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<Measurements.PressurizationData>>(comp, this._pressurization) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<CalculationTypes.Measurement.ElsInfo>>(comp, this._els) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (this._sls.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (this._dls.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (this._solvent.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (this._cuvette.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._wavelength) + ((hash << 6) + (hash >> 2)));
          // measIndex is added as its raw int value rather than through the comparer. The sums
          // wrap on overflow in the default unchecked context.
          hash = -1640531527 + (this._measIndex + ((hash << 6) + (hash >> 2)));
          return hash;
        }

        public sealed override int GetHashCode()
        {
          // Uses the F# generic equality comparer, so the result matches GetHashCode(comp) when
          // called with that same comparer.
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns false for null or for any object that is not a MeasurementInfo. Wavelengths are
        /// compared with ==, so two NaN wavelengths make the infos unequal here, while the typed
        /// Equals below treats them as equal.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
          MeasurementInfo other = obj as MeasurementInfo;
          if (other == null)
            return false;
          return this._measIndex == other._measIndex
            && this._wavelength == other._wavelength
            && this._cuvette.Equals(other._cuvette, comp)
            && this._solvent.Equals(other._solvent, comp)
            && this._dls.Equals(other._dls, comp)
            && this._sls.Equals(other._sls, comp)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<CalculationTypes.Measurement.ElsInfo>>(comp, this._els, other._els)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<Measurements.PressurizationData>>(comp, this._pressurization, other._pressurization);
        }

        /// <summary>
        /// Example: three acquisitions with ACF lengths 5, 4 and 4 give minLength 4. Reduce then
        /// adds the first four entries across all three arrays, and each of the four sums is
        /// divided by 3. With no acquisitions, an empty array is returned.
        /// </summary>
        public double[] Acf
        {
          get
          {
            FSharpList<double[]> acfs = ListModule.Map<Measurements.DlsAcquisition, double[]>(AcfSelector.Instance, this._dls.acquisitions);
            if (acfs.IsEmpty)
              return new double[0];
            // Every ACF is cut to the shortest length, so TruncatedSum never reads past the end of
            // a shorter array.
            int minLength = acfs.Min(acf => acf.Length);
            double[] sum = ListModule.Reduce<double[]>(new TruncatedSum(minLength), acfs);
            if (sum == null)
              throw new System.ArgumentNullException("array");
            double[] average = new double[sum.Length];
            for (int index = 0; index < average.Length; ++index)
              average[index] = sum[index] / acfs.Length;
            return average;
          }
        }

        /// <summary>
        /// Mean temperature over all DLS acquisitions. With no acquisitions, 0.0 divided by a count
        /// of 0 is floating-point division and yields NaN rather than throwing. The other averaging
        /// properties below behave the same way.
        /// </summary>
        public double Temperature
        {
          get
          {
            double sum = 0.0;
            foreach (Measurements.DlsAcquisition dlsAcquisition in this._dls.acquisitions)
              sum += dlsAcquisition.Temperature;
            return sum / this._dls.acquisitions.Length;
          }
        }

        /// <summary>
        /// Averages each acquisition's normalized static intensity in the same way as Temperature.
        /// </summary>
        public double NormalizedStaticIntensity
        {
          get
          {
            double sum = 0.0;
            foreach (Measurements.DlsAcquisition dlsAcquisition in this._dls.acquisitions)
              sum += dlsAcquisition.NormalizedStaticIntensity;
            return sum / this._dls.acquisitions.Length;
          }
        }

        /// <summary>
        /// Mean DLS intensity across the acquisitions, computed freshly on every read because
        /// nothing is cached.
        /// </summary>
        public double DlsIntensity
        {
          get
          {
            double sum = 0.0;
            foreach (Measurements.DlsAcquisition dlsAcquisition in this._dls.acquisitions)
              sum += dlsAcquisition.DlsIntensity;
            return sum / this._dls.acquisitions.Length;
          }
        }

        /// <summary>
        /// Mean SLS intensity, read from the DLS acquisitions list rather than from the _sls field.
        /// </summary>
        public double SlsIntensity
        {
          get
          {
            double sum = 0.0;
            foreach (Measurements.DlsAcquisition dlsAcquisition in this._dls.acquisitions)
              sum += dlsAcquisition.SlsIntensity;
            return sum / this._dls.acquisitions.Length;
          }
        }

        public double NormalizedDLSIntensity
        {
          get
          {
            double sum = 0.0;
            foreach (Measurements.DlsAcquisition dlsAcquisition in this._dls.acquisitions)
              sum += dlsAcquisition.NormalizedDLSIntensity;
            return sum / this._dls.acquisitions.Length;
          }
        }

        /// <summary>
        /// Mean forward monitor percentage over every DLS acquisition.
        /// </summary>
        public double ForwardMonitorPct
        {
          get
          {
            double sum = 0.0;
            foreach (Measurements.DlsAcquisition dlsAcquisition in this._dls.acquisitions)
              sum += dlsAcquisition.ForwardMonitorPct;
            return sum / this._dls.acquisitions.Length;
          }
        }

        /// <summary>
        /// Exposes ToString as a property, giving the same type-name and measIndex text.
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
          // Prints only the runtime type name and measIndex, so distinct infos with the same measIndex print
          // identically.
          return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, System.Tuple<string, int>>("%P(), measIndex = %P()", new object[2]
          {
            this.GetType().ToString(),
            this._measIndex
          }, null));
        }

        /// <summary>
        /// Ignores both the format string and the provider, so formatted output is always the plain
        /// ToString text.
        /// </summary>
        string IFormattable.ToString(string _format, IFormatProvider _formatProvider)
        {
          return this.ToString();
        }

        /// <summary>
        /// Typed equality. It checks measIndex first as a cheap early exit, then the wavelength
        /// with NaN counted as equal to NaN, then the nested fields in declaration order using
        /// their default equality.
        /// </summary>
        public bool Equals(CalculationTypes.Measurement.MeasurementInfo obj)
        {
          if (obj == null)
            return false;
          if (this._measIndex != obj._measIndex)
            return false;
          bool sameTemperature = this._wavelength == obj._wavelength || (double.IsNaN(this._wavelength) && double.IsNaN(obj._wavelength));
          return sameTemperature
            && this._cuvette.Equals(obj._cuvette)
            && this._solvent.Equals(obj._solvent)
            && this._dls.Equals(obj._dls)
            && this._sls.Equals(obj._sls)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<CalculationTypes.Measurement.ElsInfo>>(this._els, obj._els)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<Measurements.PressurizationData>>(this._pressurization, obj._pressurization);
        }

        /// <summary>
        /// Routes any MeasurementInfo to the typed Equals, so object equality shares its NaN
        /// handling. Null or another type gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          CalculationTypes.Measurement.MeasurementInfo other = obj as CalculationTypes.Measurement.MeasurementInfo;
          if (other != null)
            return this.Equals(other);
          return false;
        }
      }

      /// <summary>
      /// Function object passed to ListModule.Map in Acf to pull each acquisition's acf array. It
      /// holds no state, so the single shared Instance is reused.
      /// </summary>
      [Serializable]
      internal sealed class AcfSelector : FSharpFunc<Measurements.DlsAcquisition, double[]>
      {
        [DebuggerNonUserCode]
        internal AcfSelector()
        {
        }

        /// <summary>
        /// Auto Correlation Function
        /// </summary>
        public override double[] Invoke(Measurements.DlsAcquisition d)
        {
          return d.acf;
        }

        internal static readonly CalculationTypes.Measurement.AcfSelector Instance = new CalculationTypes.Measurement.AcfSelector();
      }

      /// <summary>
      /// Two-argument function object that adds doubles. TruncatedSum passes it to ArrayModule.Map2
      /// for entry-by-entry addition.
      /// </summary>
      [Serializable]
      internal sealed class AddValues : OptimizedClosures.FSharpFunc<double, double, double>
      {
        [DebuggerNonUserCode]
        internal AddValues()
        {
        }

        public override double Invoke(double x, double y)
        {
          return x + y;
        }

        internal static readonly CalculationTypes.Measurement.AddValues Instance = new CalculationTypes.Measurement.AddValues();
      }

      /// <summary>
      /// Reduction step for Acf. It holds the shortest ACF length and adds two arrays over only
      /// that prefix.
      /// </summary>
      [Serializable]
      internal sealed class TruncatedSum : OptimizedClosures.FSharpFunc<double[], double[], double[]>
      {
        public int minLength;

        [DebuggerNonUserCode]
        internal TruncatedSum(int minLength)
        {
          this.minLength = minLength;
        }

        public override double[] Invoke(double[] acf1, double[] acf2)
        {
          // GetSubArray takes the first minLength entries of each array, and Map2 pairs them index
          // by index. Because Reduce feeds each result back as acf1, the running sum stays at
          // minLength entries. Example: minLength 2 with [1;2;3] and [4;5] gives [5;7].
          return ArrayModule.Map2<double, double, double>(AddValues.Instance, ArrayModule.GetSubArray<double>(acf1, 0, this.minLength), ArrayModule.GetSubArray<double>(acf2, 0, this.minLength));
        }
      }
    }

    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class Cuvette
    {
      [CompilationMapping(SourceConstructFlags.SumType)]
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
      public abstract partial class CalibrationResult : IEquatable<CalculationTypes.Cuvette.CalibrationResult>, System.Collections.IStructuralEquatable, IComparable<CalculationTypes.Cuvette.CalibrationResult>, System.IComparable, System.Collections.IStructuralComparable
      {
        /// <summary>
        /// Abstract base of a two-case union. Instances come from NewCalibrationConstant or
        /// NewSolventOffset, and the case is told apart by runtime type.
        /// </summary>
        [DebuggerNonUserCode]
        internal CalibrationResult()
        {
        }

        /// <summary>
        /// Builds the tag-0 case around a result that holds either a calibration constant or a
        /// calculation error.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static CalculationTypes.Cuvette.CalibrationResult NewCalibrationConstant(FSharpResult<double, CalculationError> item)
        {
          return new CalculationTypes.Cuvette.CalibrationResult.CalibrationConstant(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCalibrationConstant
        {
          [DebuggerNonUserCode]
          get
          {
            return this is CalculationTypes.Cuvette.CalibrationResult.CalibrationConstant;
          }
        }

        /// <summary>
        /// Builds the tag-1 case around a result that holds either a solvent offset or a
        /// calculation error.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static CalculationTypes.Cuvette.CalibrationResult NewSolventOffset(FSharpResult<double, CalculationError> item)
        {
          return new CalculationTypes.Cuvette.CalibrationResult.SolventOffset(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSolventOffset
        {
          [DebuggerNonUserCode]
          get
          {
            return this is CalculationTypes.Cuvette.CalibrationResult.SolventOffset;
          }
        }

        /// <summary>
        /// 0 for CalibrationConstant and 1 for SolventOffset. Any instance that is not a
        /// SolventOffset reports 0, and comparison and hashing rely on these values.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
          [DebuggerNonUserCode]
          get
          {
            int num;
            if (this is CalculationTypes.Cuvette.CalibrationResult.SolventOffset)
              num = 1;
            else
              num = 0;
            return num;
          }
        }

        /// <summary>
        /// Debugger display text, built with the %+0.8A structured format and invoked on this
        /// instance.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalculationTypes.Cuvette.CalibrationResult, string>>(new PrintfFormat<FSharpFunc<CalculationTypes.Cuvette.CalibrationResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CalculationTypes.Cuvette.CalibrationResult, string>>(new PrintfFormat<FSharpFunc<CalculationTypes.Cuvette.CalibrationResult, string>, Unit, string, string, CalculationTypes.Cuvette.CalibrationResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders by case first, so every CalibrationConstant sorts before every SolventOffset (the
        /// tag difference is -1 or 1). Within one case, the wrapped results are compared with the
        /// F# generic comparer.
        /// </summary>
        public int CompareTo(CalculationTypes.Cuvette.CalibrationResult obj)
        {
          if (obj == null)
            return 1;
          int tag = this.Tag;
          int tagOther = obj.Tag;
          if (tag != tagOther)
            return tag - tagOther;
          System.Collections.IComparer comparer = LanguagePrimitives.GenericComparer;
          if (this is CalculationTypes.Cuvette.CalibrationResult.CalibrationConstant calibrationConstant)
            return calibrationConstant.item.CompareTo(((CalculationTypes.Cuvette.CalibrationResult.CalibrationConstant) obj).item, comparer);
          return ((CalculationTypes.Cuvette.CalibrationResult.SolventOffset) this).item.CompareTo(((CalculationTypes.Cuvette.CalibrationResult.SolventOffset) obj).item, comparer);
        }

        public int CompareTo(object obj)
        {
          // A null argument reaches the typed overload and returns 1. A non-CalibrationResult
          // throws InvalidCastException at the cast.
          return this.CompareTo((CalculationTypes.Cuvette.CalibrationResult) obj);
        }

        /// <summary>
        /// Same ordering as the typed CompareTo, but the caller's comparer is passed into the
        /// comparison of the wrapped results.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp)
        {
          CalculationTypes.Cuvette.CalibrationResult other = (CalculationTypes.Cuvette.CalibrationResult) obj;
          if (other == null)
            return 1;
          int tag = this.Tag;
          int tagOther = other.Tag;
          if (tag != tagOther)
            return tag - tagOther;
          if (this is CalculationTypes.Cuvette.CalibrationResult.CalibrationConstant calibrationConstant)
            return calibrationConstant.item.CompareTo(((CalculationTypes.Cuvette.CalibrationResult.CalibrationConstant) other).item, comp);
          return ((CalculationTypes.Cuvette.CalibrationResult.SolventOffset) this).item.CompareTo(((CalculationTypes.Cuvette.CalibrationResult.SolventOffset) other).item, comp);
        }

        /// <summary>
        /// Mixes the case tag into the wrapped result's hash. For tag 0 the shift terms are 0,
        /// giving constant + itemHash. For tag 1, (1 &lt;&lt; 6) + (1 &gt;&gt; 2) is 64, giving
        /// constant + itemHash + 64, so equal items in different cases usually hash apart.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
          if (this is CalculationTypes.Cuvette.CalibrationResult.CalibrationConstant calibrationConstant)
          {
            int constantTag = 0;
            return -1640531527 + (calibrationConstant.item.GetHashCode(comp) + ((constantTag << 6) + (constantTag >> 2)));
          }
          CalculationTypes.Cuvette.CalibrationResult.SolventOffset solventOffset = (CalculationTypes.Cuvette.CalibrationResult.SolventOffset) this;
          int offsetTag = 1;
          return -1640531527 + (solventOffset.item.GetHashCode(comp) + ((offsetTag << 6) + (offsetTag >> 2)));
        }

        public sealed override int GetHashCode()
        {
          // Uses the F# generic equality comparer, matching the comparer-taking overload above.
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
      }
    }
  }
}
