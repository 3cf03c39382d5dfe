/*
 * Models an optimization time that is either a Manual number or a Parametrized set of three flags,
 * and turns either one into a double through Get. Tag and the Is properties tell the two cases
 * apart by type test, with Manual as 0 and Parametrized as 1. Equality, hashing and ordering first
 * split on that case and then compare that case's fields. Ordering of two values of the same case
 * is handed to CompareOptimizationTime or CompareOptimizationTimeWith at the bottom of the class.
 * Small debug-view classes expose each case's fields to the debugger.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.Analysis;

public static partial class TemperatureUtils
{
  /// <summary>
  /// Base of a union whose cases are Manual (index 0) and Parametrized (index 1). Every equality,
  /// hash and ordering member below checks the case before it reads case fields, because a cast to
  /// the wrong subclass would throw.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class OptimizationTime : 
    IEquatable<TemperatureUtils.OptimizationTime>,
    IStructuralEquatable,
    IComparable<TemperatureUtils.OptimizationTime>,
    IComparable,
    IStructuralComparable
  {
    /// <summary>
    /// Being internal, the constructor stops code outside this assembly from deriving further
    /// cases, so outside callers only ever meet Manual and Parametrized.
    /// </summary>
    [DebuggerNonUserCode]
    internal OptimizationTime()
    {
    }

    /// <summary>
    /// Any double is wrapped unchanged, including negative, infinite or NaN values; Get later
    /// returns it as it is.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static TemperatureUtils.OptimizationTime NewManual(double item)
    {
      return (TemperatureUtils.OptimizationTime) new TemperatureUtils.OptimizationTime.Manual(item);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsManual
    {
      [DebuggerNonUserCode] get => (object) this is TemperatureUtils.OptimizationTime.Manual;
    }

    /// <summary>
    /// The argument order here, captureImage then autoAttenuationEnabled then plateSls, is also the
    /// priority order used when two Parametrized values are compared.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static TemperatureUtils.OptimizationTime NewParametrized(
      bool _captureImage,
      bool _autoAttenuationEnabled,
      bool _plateSls)
    {
      return (TemperatureUtils.OptimizationTime) new TemperatureUtils.OptimizationTime.Parametrized(_captureImage, _autoAttenuationEnabled, _plateSls);
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsParametrized
    {
      [DebuggerNonUserCode] get => (object) this is TemperatureUtils.OptimizationTime.Parametrized;
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public int Tag
    {
      // Anything that is not Parametrized reports 0, which matches the UnionCase index of Manual;
      // CompareTo and hashing rely on the same 0/1 split through type tests.
      [DebuggerNonUserCode] get => (object) this is TemperatureUtils.OptimizationTime.Parametrized ? 1 : 0;
    }

    /// <summary>
    /// Both DebuggerDisplay attributes call this, so the debugger shows the value through F#
    /// structured formatting with the %+0.8A pattern, while ToString uses plain %+A.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => (object) ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TemperatureUtils.OptimizationTime, string>>(new PrintfFormat<FSharpFunc<TemperatureUtils.OptimizationTime, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TemperatureUtils.OptimizationTime, string>>(new PrintfFormat<FSharpFunc<TemperatureUtils.OptimizationTime, string>, Unit, string, string, TemperatureUtils.OptimizationTime>("%+A")).Invoke(this);

    /// <summary>
    /// Nulls sort first and two nulls tie. Values of different cases are ordered by subtracting
    /// their 0/1 case numbers, so Manual against Parametrized gives 0 - 1 = -1 and Manual sorts
    /// first; values of the same case go to CompareOptimizationTime.
    /// </summary>
    public int CompareTo(TemperatureUtils.OptimizationTime obj) => this != null ? (obj != null ? (!((this is TemperatureUtils.OptimizationTime.Parametrized ? 1 : 0) == (obj is TemperatureUtils.OptimizationTime.Parametrized ? 1 : 0)) ? (this is TemperatureUtils.OptimizationTime.Parametrized ? 1 : 0) - (obj is TemperatureUtils.OptimizationTime.Parametrized ? 1 : 0) : TemperatureUtils.CompareOptimizationTime(this, obj, (Unit) null)) : 1) : (obj != null ? -1 : 0);

    /// <summary>
    /// The explicit cast throws InvalidCastException for an argument of another type; a null
    /// argument passes the cast and yields 1.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((TemperatureUtils.OptimizationTime) obj);

    /// <summary>
    /// Same ordering as the typed overload, but the supplied comparer is forwarded so it can settle
    /// Manual values that fall through the ordinary numeric tests.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      TemperatureUtils.OptimizationTime optimizationTime = (TemperatureUtils.OptimizationTime) obj;
      return this != null ? (optimizationTime != null ? (!((this is TemperatureUtils.OptimizationTime.Parametrized ? 1 : 0) == (optimizationTime is TemperatureUtils.OptimizationTime.Parametrized ? 1 : 0)) ? (this is TemperatureUtils.OptimizationTime.Parametrized ? 1 : 0) - (optimizationTime is TemperatureUtils.OptimizationTime.Parametrized ? 1 : 0) : TemperatureUtils.CompareOptimizationTimeWith(comp, this, optimizationTime, (Unit) null)) : 1) : (optimizationTime != null ? -1 : 0);
    }

    /// <summary>
    /// Manual seeds the hash with 0 and mixes in the item's hash once. Parametrized seeds with 1
    /// and mixes plateSls, autoAttenuationEnabled, then captureImage, each as 0 or 1. Each step
    /// adds the field hash plus shifted copies of the running hash to the constant; for example, a
    /// first Parametrized step with plateSls false gives -1640531527 + (0 + 64 + 0) = -1640531463.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int hash = 0;
        if (this is TemperatureUtils.OptimizationTime.Manual manual)
        {
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, manual.item) + ((hash << 6) + (hash >> 2)));
          return hash;
        }
        TemperatureUtils.OptimizationTime.Parametrized parametrized = (TemperatureUtils.OptimizationTime.Parametrized) this;
        hash = 1;
        hash = -1640531527 + ((parametrized._plateSls ? 1 : 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((parametrized._autoAttenuationEnabled ? 1 : 0) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + ((parametrized._captureImage ? 1 : 0) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
      return 0;
    }

    /// <summary>
    /// Passes the F# generic equality comparer, so the parameterless hash matches the structural
    /// hash fed with that comparer.
    /// </summary>
    public sealed override int GetHashCode() => this.GetHashCode((IEqualityComparer) LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Both sides must be the same case. Manual items are then compared with ==, and Parametrized
    /// values are compared flag by flag.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this == null)
        return obj == null;
      return obj is TemperatureUtils.OptimizationTime optimizationTime && (this is TemperatureUtils.OptimizationTime.Parametrized ? 1 : 0) == (optimizationTime is TemperatureUtils.OptimizationTime.Parametrized ? 1 : 0) && (this is TemperatureUtils.OptimizationTime.Manual manual ? manual.item == ((TemperatureUtils.OptimizationTime.Manual) optimizationTime).item : ((TemperatureUtils.OptimizationTime.Parametrized) this)._captureImage == ((TemperatureUtils.OptimizationTime.Parametrized) optimizationTime)._captureImage && ((TemperatureUtils.OptimizationTime.Parametrized) this)._autoAttenuationEnabled == ((TemperatureUtils.OptimizationTime.Parametrized) optimizationTime)._autoAttenuationEnabled && ((TemperatureUtils.OptimizationTime.Parametrized) this)._plateSls == ((TemperatureUtils.OptimizationTime.Parametrized) optimizationTime)._plateSls);
    }

    /// <summary>
    /// Manual returns its stored number. Parametrized starts from 16 when an image is captured and
    /// from 6 otherwise, then adds 2 only when auto attenuation and plateSls are both set: (true,
    /// true, true) gives 18, (false, true, false) gives 6, and (false, true, true) gives 8.
    /// </summary>
    public double Get()
    {
      if (this is TemperatureUtils.OptimizationTime.Parametrized)
      {
        TemperatureUtils.OptimizationTime.Parametrized parametrized = (TemperatureUtils.OptimizationTime.Parametrized) this;
        bool plateSls = parametrized._plateSls;
        bool captureImage = parametrized._captureImage;
        bool attenuationEnabled = parametrized._autoAttenuationEnabled;
        return (captureImage ? 16.0 : 6.0) + (attenuationEnabled && plateSls ? 2.0 : 0.0);
      }
      return ((TemperatureUtils.OptimizationTime.Manual) this).item;
    }

    /// <summary>
    /// Unlike a bare ==, two NaN items count as equal here, so a Manual holding NaN equals itself.
    /// </summary>
    public bool Equals(TemperatureUtils.OptimizationTime obj)
    {
      if (this == null)
        return obj == null;
      if (obj == null || (this is TemperatureUtils.OptimizationTime.Parametrized ? 1 : 0) != (obj is TemperatureUtils.OptimizationTime.Parametrized ? 1 : 0))
        return false;
      if (this is TemperatureUtils.OptimizationTime.Manual manual)
      {
        double thisItem = manual.item;
        double objItem = ((TemperatureUtils.OptimizationTime.Manual) obj).item;
        return thisItem == objItem || (double.IsNaN(thisItem) && double.IsNaN(objItem));
      }
      TemperatureUtils.OptimizationTime.Parametrized parametrized1 = (TemperatureUtils.OptimizationTime.Parametrized) this;
      TemperatureUtils.OptimizationTime.Parametrized parametrized2 = (TemperatureUtils.OptimizationTime.Parametrized) obj;
      return parametrized1._captureImage == parametrized2._captureImage && parametrized1._autoAttenuationEnabled == parametrized2._autoAttenuationEnabled && parametrized1._plateSls == parametrized2._plateSls;
    }

    /// <summary>
    /// A null or a value of another type gives false before the typed overload is reached.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is TemperatureUtils.OptimizationTime && this.Equals((TemperatureUtils.OptimizationTime) obj);

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof (TemperatureUtils.OptimizationTime.ManualDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Manual : TemperatureUtils.OptimizationTime
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly double item;

      [DebuggerNonUserCode]
      internal Manual(double item) => this.item = item;

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public double Item => this.item;
    }

    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof (TemperatureUtils.OptimizationTime.ParametrizedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Parametrized : TemperatureUtils.OptimizationTime
    {
      /// <summary>
      /// All three flags are set once by the constructor and decide Get's result, the comparison
      /// order and the hash.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly bool _captureImage;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly bool _autoAttenuationEnabled;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly bool _plateSls;

      [DebuggerNonUserCode]
      internal Parametrized(bool _captureImage, bool _autoAttenuationEnabled, bool _plateSls)
      {
        this._captureImage = _captureImage;
        this._autoAttenuationEnabled = _autoAttenuationEnabled;
        this._plateSls = _plateSls;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public bool captureImage => this._captureImage;

      [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
      [DebuggerNonUserCode]
      public bool autoAttenuationEnabled => this._autoAttenuationEnabled;

      [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
      [DebuggerNonUserCode]
      public bool plateSls => this._plateSls;
    }

    [SpecialName]
    internal class ManualDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal TemperatureUtils.OptimizationTime.Manual _obj;

      [DebuggerNonUserCode]
      public ManualDebugView(TemperatureUtils.OptimizationTime.Manual obj) => this._obj = obj;

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public double Item => this._obj.item;
    }

    [SpecialName]
    internal class ParametrizedDebugView
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal TemperatureUtils.OptimizationTime.Parametrized _obj;

      [DebuggerNonUserCode]
      public ParametrizedDebugView(TemperatureUtils.OptimizationTime.Parametrized obj) => this._obj = obj;

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public bool captureImage => this._obj._captureImage;

      [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
      [DebuggerNonUserCode]
      public bool autoAttenuationEnabled => this._obj._autoAttenuationEnabled;

      [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
      [DebuggerNonUserCode]
      public bool plateSls => this._obj._plateSls;
    }
  }

  /// <summary>
  /// Both arguments must be non-null and of the same case, which CompareTo checks before calling;
  /// otherwise the cast to the second argument's case throws.
  /// </summary>
  internal static int CompareOptimizationTime(
    TemperatureUtils.OptimizationTime optimizationTime,
    TemperatureUtils.OptimizationTime obj,
    Unit unitVar)
  {
    if (optimizationTime is TemperatureUtils.OptimizationTime.Manual manual1)
    {
      TemperatureUtils.OptimizationTime.Manual manual2 = (TemperatureUtils.OptimizationTime.Manual) obj;
      IComparer genericComparer = LanguagePrimitives.GenericComparer;
      double d1 = manual1.item;
      double d2 = manual2.item;
      // The < and > tests settle ordinary numbers, and == catches ties, including 0.0 against
      // -0.0. Only a comparison involving NaN falls through to the F# generic comparer.
      return d1 < d2 ? -1 : (d1 > d2 ? 1 : (d1 == d2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, d1, d2)));
    }
    TemperatureUtils.OptimizationTime.Parametrized parametrized1 = (TemperatureUtils.OptimizationTime.Parametrized) optimizationTime;
    TemperatureUtils.OptimizationTime.Parametrized parametrized2 = (TemperatureUtils.OptimizationTime.Parametrized) obj;
    // Flags compare with false before true: captureImage first, then autoAttenuationEnabled, then
    // plateSls. For example, (true, false, false) against (false, true, true) returns 1 at this
    // first step.
    int captureImageOrder = (parametrized1._captureImage ? 1 : 0) - (parametrized2._captureImage ? 1 : 0);
    if (captureImageOrder < 0)
      return captureImageOrder;
    if (captureImageOrder > 0)
      return captureImageOrder;
    int attenuationOrder = (parametrized1._autoAttenuationEnabled ? 1 : 0) - (parametrized2._autoAttenuationEnabled ? 1 : 0);
    if (attenuationOrder < 0)
      return attenuationOrder;
    if (attenuationOrder > 0)
      return attenuationOrder;
    return (parametrized1._plateSls ? 1 : 0) - (parametrized2._plateSls ? 1 : 0);
  }

  /// <summary>
  /// Mirror of CompareOptimizationTime that hands the NaN case to the caller's comparer instead of
  /// the generic one.
  /// </summary>
  internal static int CompareOptimizationTimeWith(
    IComparer comp,
    TemperatureUtils.OptimizationTime optimizationTime,
    TemperatureUtils.OptimizationTime objTemp,
    Unit unitVar)
  {
    if (optimizationTime is TemperatureUtils.OptimizationTime.Manual manual1)
    {
      TemperatureUtils.OptimizationTime.Manual manual2 = (TemperatureUtils.OptimizationTime.Manual) objTemp;
      double d1 = manual1.item;
      double d2 = manual2.item;
      return d1 < d2 ? -1 : (d1 > d2 ? 1 : (d1 == d2 ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, d1, d2)));
    }
    TemperatureUtils.OptimizationTime.Parametrized parametrized1 = (TemperatureUtils.OptimizationTime.Parametrized) optimizationTime;
    TemperatureUtils.OptimizationTime.Parametrized parametrized2 = (TemperatureUtils.OptimizationTime.Parametrized) objTemp;
    int captureImageOrder = (parametrized1._captureImage ? 1 : 0) - (parametrized2._captureImage ? 1 : 0);
    if (captureImageOrder < 0)
      return captureImageOrder;
    if (captureImageOrder > 0)
      return captureImageOrder;
    int attenuationOrder = (parametrized1._autoAttenuationEnabled ? 1 : 0) - (parametrized2._autoAttenuationEnabled ? 1 : 0);
    if (attenuationOrder < 0)
      return attenuationOrder;
    if (attenuationOrder > 0)
      return attenuationOrder;
    return (parametrized1._plateSls ? 1 : 0) - (parametrized2._plateSls ? 1 : 0);
  }
}
