/*
 * Models two tagged unions with structural equality, ordering and hashing: MeasurementType, whose
 * tag-1 Sls case carries an SlsMeasurement, and DitherState, which is Enable, Disable, or a
 * Measurements case holding a list of MeasurementType values. The typed ordering and equality
 * methods first compare case tags numerically. They look at a payload only when both sides share a
 * payload-carrying case, then delegate to that payload's own CompareTo, GetHashCode or Equals. The
 * IComparer and IEqualityComparer overloads pass the caller's comparer into the payload, while the
 * parameterless ones use the generic comparers from FSharp.Core. Text output goes through the
 * FSharp.Core "%A" structured formatter.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Control
{
  public static partial class InstrumentActions
  {
    public partial class MeasurementType : IEquatable<MeasurementType>, IStructuralEquatable, IComparable<MeasurementType>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Tag 1 is the Sls case, the only MeasurementType tag whose payload is consulted by the
      /// comparison, hashing and equality methods below.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSls => this.Tag == 1;

      /// <summary>
      /// Returns a cached static instance rather than allocating a new one. Equality below still
      /// compares tags, not references.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static MeasurementType Els
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get => MeasurementType._unique_Els;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsEls => this.Tag == 2;

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static MeasurementType Calibration
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get => MeasurementType._unique_Calibration;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCalibration => this.Tag == 3;

      /// <summary>
      /// This integer drives every ordering below: Sls is 1, Els 2, Calibration 3, and a lower tag
      /// sorts first.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag => this._tag;

      /// <summary>
      /// Feeds the DebuggerDisplay text through the FSharp.Core formatter, using a different format
      /// string from ToString.
      /// </summary>
      [DebuggerNonUserCode]
      [SpecialName]
      internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MeasurementType, string>>((PrintfFormat<FSharpFunc<MeasurementType, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<MeasurementType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MeasurementType, string>>((PrintfFormat<FSharpFunc<MeasurementType, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<MeasurementType, string>, Unit, string, string, MeasurementType>("%+A")).Invoke(this);

      /// <summary>
      /// Orders by tag difference first, so Els against Calibration returns 2 - 3 = -1. Equal tags
      /// other than 1 return 0, and two Sls values are ordered by their SlsMeasurement payloads
      /// using the generic comparer. A non-null value sorts after null.
      /// </summary>
      public int CompareTo(MeasurementType obj)
      {
        if (this == null)
          return obj == null ? 0 : -1;
        if (obj == null)
          return 1;
        int tag1 = this._tag;
        int tag2 = obj._tag;
        if (tag1 != tag2)
          return tag1 - tag2;
        if (this.Tag != 1)
          return 0;
        MeasurementType.Sls sls1 = (MeasurementType.Sls) this;
        MeasurementType.Sls sls2 = (MeasurementType.Sls) obj;
        IComparer genericComparer = LanguagePrimitives.GenericComparer;
        SlsMeasurement slsMeasurementObj = sls1.item;
        SlsMeasurement slsMeasurementObj1 = sls2.item;
        return slsMeasurementObj.CompareTo((object) slsMeasurementObj1, genericComparer);
      }

      /// <summary>
      /// Casts directly, so an argument that is not a MeasurementType throws InvalidCastException
      /// instead of returning a result. Null passes the cast and is handled as in the typed
      /// overload.
      /// </summary>
      public int CompareTo(object obj) => this.CompareTo((MeasurementType) obj);

      /// <summary>
      /// Follows the same ordering as the typed overload, but hands the caller's comparer to the
      /// SlsMeasurement payload, so custom comparison rules reach nested values.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        MeasurementType measurementType = (MeasurementType) obj;
        if (this == null)
          return (MeasurementType) obj == null ? 0 : -1;
        if ((MeasurementType) obj == null)
          return 1;
        int tag1 = this._tag;
        int tag2 = measurementType._tag;
        if (tag1 != tag2)
          return tag1 - tag2;
        if (this.Tag != 1)
          return 0;
        MeasurementType.Sls sls1 = (MeasurementType.Sls) this;
        MeasurementType.Sls sls2 = (MeasurementType.Sls) measurementType;
        SlsMeasurement slsMeasurementObj = sls1.item;
        SlsMeasurement slsMeasurementObj1 = sls2.item;
        return slsMeasurementObj.CompareTo((object) slsMeasurementObj1, comp);
      }

      /// <summary>
      /// A non-Sls value hashes to its tag alone, so Calibration hashes to 3. For Sls, num is 1,
      /// giving (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64 + 0 = 64, and the result is -1640531527 plus
      /// the payload hash plus 64.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
          return 0;
        int num = 0;
        if (this.Tag != 1)
          return this._tag;
        MeasurementType.Sls sls = (MeasurementType.Sls) this;
        num = 1;
        return -1640531527 + (sls.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      }

      /// <summary>
      /// Routes through the comparer overload, using FSharp.Core's generic equality comparer.
      /// </summary>
      public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

      /// <summary>
      /// Values with different tags are never equal, and equal tags other than 1 are always equal.
      /// Two Sls values defer to SlsMeasurement.Equals, receiving the caller's comparer.
      /// </summary>
      public bool Equals(MeasurementType obj, IEqualityComparer comp)
      {
        if (this == null)
          return obj == null;
        if (obj == null)
          return false;
        int tag1 = this._tag;
        int tag2 = obj._tag;
        if (tag1 != tag2)
          return false;
        if (this.Tag != 1)
          return true;
        MeasurementType.Sls sls1 = (MeasurementType.Sls) this;
        MeasurementType.Sls sls2 = (MeasurementType.Sls) obj;
        return sls1.item.Equals(sls2.item, comp);
      }

      /// <summary>
      /// Uses "as", so null or any non-MeasurementType argument yields false rather than throwing.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        MeasurementType measurementType = obj as MeasurementType;
        return measurementType != null && this.Equals(measurementType, comp);
      }

      /// <summary>
      /// Applies the same tag rules as the comparer overload, but compares Sls payloads with
      /// SlsMeasurement's own Equals and no comparer.
      /// </summary>
      public bool Equals(MeasurementType obj)
      {
        if (this == null)
          return obj == null;
        if (obj == null)
          return false;
        int tag1 = this._tag;
        int tag2 = obj._tag;
        if (tag1 != tag2)
          return false;
        if (this.Tag != 1)
          return true;
        MeasurementType.Sls sls1 = (MeasurementType.Sls) this;
        MeasurementType.Sls sls2 = (MeasurementType.Sls) obj;
        return sls1.item.Equals(sls2.item);
      }

      /// <summary>
      /// Unlike CompareTo(object), an argument of a foreign type gives false here, not an
      /// exception.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        MeasurementType measurementType = obj as MeasurementType;
        return measurementType != null && this.Equals(measurementType);
      }

      /// <summary>
      /// The Sls case: its constructor passes tag 1 to the base, which keeps Tag, IsSls and the
      /// payload branches above in agreement.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(MeasurementType.SlsDebugProxy))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Sls : MeasurementType
      {
        /// <summary>
        /// Read directly by the comparison, hashing and equality methods above and by
        /// SlsDebugProxy. It is hidden from the debugger, which shows it as Item through the proxy
        /// instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly SlsMeasurement item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof (MeasurementType))]
        [DebuggerNonUserCode]
        internal Sls(SlsMeasurement item)
          : base(1)
        {
          this.item = item;
        }

        [DebuggerNonUserCode]
        [property: CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public SlsMeasurement Item => this.item;
      }

      /// <summary>
      /// Debugger view for Sls values that exposes the payload as Item while the raw field stays
      /// hidden.
      /// </summary>
      [SpecialName]
      internal class SlsDebugProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal MeasurementType.Sls _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof (MeasurementType))]
        [DebuggerNonUserCode]
        public SlsDebugProxy(MeasurementType.Sls obj) {
          this._obj = obj;
        }

        [DebuggerNonUserCode]
        [property: CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public SlsMeasurement Item => this._obj.item;
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class DitherState : IEquatable<DitherState>, IStructuralEquatable, IComparable<DitherState>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Enable and Disable carry no data, so each is kept in one static field and returned by the
      /// Enable and Disable properties.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly DitherState _unique_Enable = (DitherState) new DitherState._Enable();
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly DitherState _unique_Disable = (DitherState) new DitherState._Disable();

      /// <summary>
      /// The internal constructor keeps case creation inside this assembly. Outside code obtains
      /// values from Enable, Disable or NewMeasurements.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicNestedTypes, typeof (DitherState))]
      [DebuggerNonUserCode]
      internal DitherState() {}

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static DitherState Enable
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get => DitherState._unique_Enable;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsEnable => this is DitherState._Enable;

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static DitherState Disable
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get => DitherState._unique_Disable;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsDisable => this is DitherState._Disable;

      /// <summary>
      /// Creates a new Measurements case on each call. An empty list is accepted and still yields
      /// tag 2, so it never equals Disable or Enable.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static DitherState NewMeasurements(FSharpList<MeasurementType> item) => (DitherState) new DitherState.Measurements(item);

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsMeasurements => this is DitherState.Measurements;

      /// <summary>
      /// The tag is derived from the runtime type rather than stored: Measurements is 2, _Disable
      /// is 1, and anything else, which here is _Enable, is 0.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag => this is DitherState.Measurements ? 2 : (this is DitherState._Disable ? 1 : 0);

      [DebuggerNonUserCode]
      [SpecialName]
      internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DitherState, string>>((PrintfFormat<FSharpFunc<DitherState, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<DitherState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

      public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DitherState, string>>((PrintfFormat<FSharpFunc<DitherState, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<DitherState, string>, Unit, string, string, DitherState>("%+A")).Invoke(this);

      /// <summary>
      /// Orders Enable &lt; Disable &lt; Measurements by tag difference, so Enable against
      /// Measurements gives 0 - 2 = -2. Two Measurements compare their lists lexicographically with
      /// the generic comparer, so a shorter list that is a prefix of the other sorts first.
      /// </summary>
      public int CompareTo(DitherState obj)
      {
        if (this == null)
          return obj == null ? 0 : -1;
        if (obj == null)
          return 1;
        int num1 = this is DitherState.Measurements ? 2 : (this is DitherState._Disable ? 1 : 0);
        DitherState ditherState = obj;
        int num2 = ditherState is DitherState.Measurements ? 2 : (ditherState is DitherState._Disable ? 1 : 0);
        if (num1 != num2)
          return num1 - num2;
        if (!(this is DitherState.Measurements))
          return 0;
        DitherState.Measurements measurements1 = (DitherState.Measurements) this;
        DitherState.Measurements measurements2 = (DitherState.Measurements) obj;
        IComparer genericComparer = LanguagePrimitives.GenericComparer;
        FSharpList<MeasurementType> measurementTypeList = measurements1.item;
        FSharpList<MeasurementType> obj1 = measurements2.item;
        return measurementTypeList.CompareTo((object) obj1, genericComparer);
      }

      /// <summary>
      /// Casts directly, so a non-DitherState argument throws InvalidCastException rather than
      /// returning a result.
      /// </summary>
      public int CompareTo(object obj) => this.CompareTo((DitherState) obj);

      /// <summary>
      /// Follows the same ordering as the typed overload, but passes the caller's comparer into the
      /// list comparison.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        DitherState ditherState = (DitherState) obj;
        if (this == null)
          return (DitherState) obj == null ? 0 : -1;
        if ((DitherState) obj == null)
          return 1;
        int num1 = this is DitherState.Measurements ? 2 : (this is DitherState._Disable ? 1 : 0);
        DitherState ditherState1 = ditherState;
        int num2 = ditherState1 is DitherState.Measurements ? 2 : (ditherState1 is DitherState._Disable ? 1 : 0);
        if (num1 != num2)
          return num1 - num2;
        if (!(this is DitherState.Measurements))
          return 0;
        DitherState.Measurements measurements1 = (DitherState.Measurements) this;
        DitherState.Measurements measurements2 = (DitherState.Measurements) ditherState;
        FSharpList<MeasurementType> measurementTypeList = measurements1.item;
        FSharpList<MeasurementType> obj1 = measurements2.item;
        return measurementTypeList.CompareTo((object) obj1, comp);
      }

      /// <summary>
      /// Enable and Disable hash to their tags, 0 and 1. For Measurements, num is 2, giving (2
      /// &lt;&lt; 6) + (2 &gt;&gt; 2) = 128 + 0 = 128, and the hash is -1640531527 plus the list
      /// hash plus 128.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
          return 0;
        int num = 0;
        if (!(this is DitherState.Measurements))
          return this is DitherState.Measurements ? 2 : (this is DitherState._Disable ? 1 : 0);
        DitherState.Measurements measurements = (DitherState.Measurements) this;
        num = 2;
        return -1640531527 + (measurements.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
      }

      public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

      /// <summary>
      /// Different cases are never equal. Enable equals Enable and Disable equals Disable whichever
      /// instances are involved, and two Measurements compare their lists element by element with
      /// the caller's comparer.
      /// </summary>
      public bool Equals(DitherState obj, IEqualityComparer comp)
      {
        if (this == null)
          return obj == null;
        if (obj == null)
          return false;
        int num1 = this is DitherState.Measurements ? 2 : (this is DitherState._Disable ? 1 : 0);
        DitherState ditherState = obj;
        int num2 = ditherState is DitherState.Measurements ? 2 : (ditherState is DitherState._Disable ? 1 : 0);
        if (num1 != num2)
          return false;
        if (!(this is DitherState.Measurements))
          return true;
        DitherState.Measurements measurements1 = (DitherState.Measurements) this;
        DitherState.Measurements measurements2 = (DitherState.Measurements) obj;
        return measurements1.item.Equals((object) measurements2.item, comp);
      }

      /// <summary>
      /// Uses "as", so null or a foreign type returns false before any tag is read.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        DitherState ditherState = obj as DitherState;
        return ditherState != null && this.Equals(ditherState, comp);
      }

      /// <summary>
      /// Applies the same case rules, but compares two Measurements lists with the
      /// equivalence-relation form of FSharp.Core generic equality instead of a supplied comparer.
      /// </summary>
      public bool Equals(DitherState obj)
      {
        if (this == null)
          return obj == null;
        if (obj == null)
          return false;
        int num1 = this is DitherState.Measurements ? 2 : (this is DitherState._Disable ? 1 : 0);
        DitherState ditherState = obj;
        int num2 = ditherState is DitherState.Measurements ? 2 : (ditherState is DitherState._Disable ? 1 : 0);
        if (num1 != num2)
          return false;
        if (!(this is DitherState.Measurements))
          return true;
        DitherState.Measurements measurements1 = (DitherState.Measurements) this;
        DitherState.Measurements measurements2 = (DitherState.Measurements) obj;
        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<MeasurementType>>(measurements1.item, measurements2.item);
      }

      /// <summary>
      /// A null or foreign argument yields false rather than throwing.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        DitherState ditherState = obj as DitherState;
        return ditherState != null && this.Equals(ditherState);
      }

      /// <summary>
      /// Payload-free Enable case, normally reached through the shared _unique_Enable instance. The
      /// Tag logic maps it to 0 because it is neither Measurements nor _Disable.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof (DitherState.zb))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class _Enable : DitherState
      {
        [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof (DitherState))]
        [DebuggerNonUserCode]
        internal _Enable() {}
      }

      /// <summary>
      /// Payload-free Disable case, normally reached through _unique_Disable. Type tests on it give
      /// tag 1.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof (DitherState.zc))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      internal class _Disable : DitherState
      {
        [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof (DitherState))]
        [DebuggerNonUserCode]
        internal _Disable() {}
      }

      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof (DitherState.zd))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public partial class Measurements : DitherState
      {
        /// <summary>
        /// The list of measurement types for this case, set once in the constructor and compared
        /// and hashed as a whole by the methods above.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<MeasurementType> item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicProperties | DynamicallyAccessedMemberTypes.PublicProperties, typeof (DitherState))]
        [DebuggerNonUserCode]
        internal Measurements(FSharpList<MeasurementType> item) => this.item = item;
      }
    }
  }
}
