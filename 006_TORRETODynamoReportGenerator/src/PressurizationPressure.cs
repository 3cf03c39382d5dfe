/*
 * Models a pressurization setting as an abstract two-case type: Pressure, built by NewPressure
 * around one double, and NotPressurizing, a single shared instance. Tag numbers the cases, and
 * every equality, hash and comparison method tests the case first and reads the double only when
 * both sides are Pressure. Ordering puts every Pressure before NotPressurizing, then orders
 * pressures numerically, with NaN left to FSharp.Core's generic comparison. Display goes through
 * F# structured printf, and each case has a debugger view class.
 */
using System;
using Microsoft.FSharp.Core;


namespace TORRETO.Dynamo.ReportGenerator
{

public static partial class ReportTypes
{

[Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public abstract class PressurizationPressure : IEquatable<ReportTypes.PressurizationPressure>, global::System.Collections.IStructuralEquatable, global::System.IComparable<ReportTypes.PressurizationPressure>, global::System.IComparable, global::System.Collections.IStructuralComparable
{
  /// <summary>
  /// Created once when the type initializes and returned by NotPressurizing, so callers share one
  /// reference; equality does not rely on that, since any two _NotPressurizing values are equal by
  /// tag.
  /// </summary>
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  internal static readonly ReportTypes.PressurizationPressure _unique_NotPressurizing = new _NotPressurizing();

  /// <summary>
  /// The internal constructor limits new cases to this assembly; any subclass added must also be
  /// handled in every tag test and cast below.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal PressurizationPressure()
  {
  }

  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
  public static ReportTypes.PressurizationPressure NewPressure(double item)
  {
    return new ReportTypes.PressurizationPressure.Pressure(item);
  }

  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsPressure
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get
{
  bool expr = this is ReportTypes.PressurizationPressure.Pressure;
  return expr;
}
  }

  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static ReportTypes.PressurizationPressure NotPressurizing
  {
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    get
{
  return _unique_NotPressurizing;
}
  }

  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsNotPressurizing
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get
{
  bool expr = this is ReportTypes.PressurizationPressure._NotPressurizing;
  return expr;
}
  }

  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int Tag
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get
{
  // Pressure is 0 and NotPressurizing 1; comparisons order cases by this number, so swapping it
  // reverses which case sorts first.
  int expr = (this is ReportTypes.PressurizationPressure._NotPressurizing) ? 1 : 0;
  return expr;
}
  }

  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal object __DebugDisplay()
  {
    // Backs the DebuggerDisplay attribute on the case classes, using a different F# format string
    // from ToString.
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<ReportTypes.PressurizationPressure, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
  }

  public override string ToString()
  {
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<ReportTypes.PressurizationPressure, string>, global::Microsoft.FSharp.Core.Unit, string, string, ReportTypes.PressurizationPressure>("%+A")).Invoke(this);
  }

  /// <summary>
  /// A null argument gives 1. Mixed cases order by tag, e.g. Pressure(5.0) against NotPressurizing
  /// is 0.CompareTo(1) = -1. Two NotPressurizing values give 0. Two pressures compare with &lt;,
  /// &gt; and ==; only when none holds, which needs a NaN on either side, does FSharp.Core's
  /// GenericComparisonWithComparerIntrinsic decide, using GenericComparer.
  /// </summary>
  public int CompareTo(ReportTypes.PressurizationPressure obj) {
    if (this != null) {
      if (obj != null) {
        int thisTag;
        if (this is ReportTypes.PressurizationPressure._NotPressurizing) thisTag = 1; else thisTag = 0;
        int objTag;
        if (obj is ReportTypes.PressurizationPressure._NotPressurizing) objTag = 1; else objTag = 0;
        if (thisTag == objTag) {
          if (this is ReportTypes.PressurizationPressure.Pressure) {
            ReportTypes.PressurizationPressure.Pressure target = (ReportTypes.PressurizationPressure.Pressure) this;
            ReportTypes.PressurizationPressure.Pressure targetObj = (ReportTypes.PressurizationPressure.Pressure) obj;
            global::System.Collections.IComparer comp = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            double thisValue = target.item;
            double objValue = targetObj.item;
            if (thisValue < objValue)
            {
              int result = -1;
              return result;
            }
            if (thisValue > objValue)
            {
              int result_1 = 1;
              return result_1;
            }
            {
              if (thisValue == objValue)
              {
                int result_2 = 0;
                return result_2;
              }
              // Reached only when at least one value is NaN, since for any other pair one of the
              // three tests above holds.
              int result_3 = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, thisValue, objValue);
              return result_3;
            }
          }
          int result_4 = 0;
          return result_4;
        }
        int result_5 = thisTag.CompareTo(objTag);
        return result_5;
      }
      return 1;
    }
    if (obj != null) return -1;
    return 0;
  }

  public int CompareTo(object obj) {
    // The cast throws InvalidCastException for an argument that is not a PressurizationPressure;
    // null passes through and sorts before any value.
    return CompareTo((ReportTypes.PressurizationPressure) obj);
  }

  /// <summary>
  /// Same ordering as the typed overload, but the NaN fallback uses the caller's comparer instead
  /// of GenericComparer; obj is cast up front, so a foreign type throws before any comparison.
  /// </summary>
  public int CompareTo(object obj, global::System.Collections.IComparer comp) {
    ReportTypes.PressurizationPressure y = (ReportTypes.PressurizationPressure) obj;
    if (this != null) {
      if ((ReportTypes.PressurizationPressure) obj != null) {
        int thisTag;
        if (this is ReportTypes.PressurizationPressure._NotPressurizing) thisTag = 1; else thisTag = 0;
        int objTag;
        if (y is ReportTypes.PressurizationPressure._NotPressurizing) objTag = 1; else objTag = 0;
        if (thisTag == objTag) {
          if (this is ReportTypes.PressurizationPressure.Pressure) {
            ReportTypes.PressurizationPressure.Pressure target = (ReportTypes.PressurizationPressure.Pressure) this;
            ReportTypes.PressurizationPressure.Pressure targetObj = (ReportTypes.PressurizationPressure.Pressure) obj;
            double thisValue = target.item;
            double objValue = targetObj.item;
            if (thisValue < objValue)
            {
              int result = -1;
              return result;
            }
            if (thisValue > objValue)
            {
              int result_1 = 1;
              return result_1;
            }
            {
              if (thisValue == objValue)
              {
                int result_2 = 0;
                return result_2;
              }
              int result_3 = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, thisValue, objValue);
              return result_3;
            }
          }
          int result_4 = 0;
          return result_4;
        }
        int result_5 = thisTag.CompareTo(objTag);
        return result_5;
      }
      return 1;
    }
    if ((ReportTypes.PressurizationPressure) obj != null) return -1;
    return 0;
  }

  /// <summary>
  /// Pressure hashes as -1640531527 + H(item), since the seed is 0 and (0 &lt;&lt; 6) + (0 &gt;&gt;
  /// 2) adds nothing. NotPressurizing hashes to the constant 1, matching the rule that all
  /// NotPressurizing values are equal.
  /// </summary>
  public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    if (this != null) {
      int hash = 0;
      if (this is ReportTypes.PressurizationPressure.Pressure)
      {
        var pressure = (ReportTypes.PressurizationPressure.Pressure) this;
        hash = 0;
        hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, pressure.item) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
      int result = (this is ReportTypes.PressurizationPressure._NotPressurizing) ? 1 : 0;
      return result;
    }

    return 0;
  }

  public sealed override int GetHashCode() {
    return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// Same case test as the typed overload, but pressures are compared with plain == only, so
  /// Pressure(NaN) is unequal to Pressure(NaN) here; two NotPressurizing values are always equal.
  /// </summary>
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    if (this != null) {
      ReportTypes.PressurizationPressure objTemp = obj as ReportTypes.PressurizationPressure;
      if (objTemp != null) {
        int thisTag;
        if (this is ReportTypes.PressurizationPressure._NotPressurizing) thisTag = 1; else thisTag = 0;
        int objTag;
        if (objTemp is ReportTypes.PressurizationPressure._NotPressurizing) objTag = 1; else objTag = 0;
        if (thisTag == objTag) {
          if (this is ReportTypes.PressurizationPressure.Pressure) {
            ReportTypes.PressurizationPressure.Pressure target = (ReportTypes.PressurizationPressure.Pressure) this;
            ReportTypes.PressurizationPressure.Pressure targetObj = (ReportTypes.PressurizationPressure.Pressure) objTemp;
            double thisValue = target.item;
            double objValue = targetObj.item;
            bool result = thisValue == objValue;
            return result;
          }
          bool result_1 = true;
          return result_1;
        }
        return false;
      }
      return false;
    }
    bool result_2 = obj == null;
    return result_2;
  }

  /// <summary>
  /// Two pressures are equal when == holds or both are NaN, so Pressure(NaN) equals Pressure(NaN)
  /// here. NotPressurizing equals any NotPressurizing; mixed cases and a null argument give false.
  /// </summary>
  public bool Equals(ReportTypes.PressurizationPressure obj) {
    if (this != null) {
      if (obj != null) {
        int thisTag;
        if (this is ReportTypes.PressurizationPressure._NotPressurizing) thisTag = 1; else thisTag = 0;
        int objTag;
        if (obj is ReportTypes.PressurizationPressure._NotPressurizing) objTag = 1; else objTag = 0;
        if (thisTag == objTag) {
          if (this is ReportTypes.PressurizationPressure.Pressure) {
            ReportTypes.PressurizationPressure.Pressure target = (ReportTypes.PressurizationPressure.Pressure) this;
            ReportTypes.PressurizationPressure.Pressure targetObj = (ReportTypes.PressurizationPressure.Pressure) obj;
            {
              double thisValue = target.item;
              double objValue = targetObj.item;
              bool result = thisValue == objValue || double.IsNaN(thisValue) && double.IsNaN(objValue);
              return result;
            }
          }
          bool result_1 = true;
          return result_1;
        }
        return false;
      }
      return false;
    }
    bool result_2 = obj == null;
    return result_2;
  }

  /// <summary>
  /// Null and any non-PressurizationPressure argument are unequal; everything else uses the typed
  /// overload and its NaN rule.
  /// </summary>
  public sealed override bool Equals(object obj) {
    ReportTypes.PressurizationPressure objTemp = obj as ReportTypes.PressurizationPressure;
    if (objTemp != null) {
      return Equals(objTemp);
    }
    return false;
  }

  /// <summary>
  /// The double is readonly and set only by the internal constructor, reached through NewPressure,
  /// so a Pressure never changes after creation and its hash stays valid in dictionaries and sets.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [global::System.Diagnostics.DebuggerTypeProxy(typeof(ReportTypes.PressurizationPressure._Pressure))]
  public class Pressure : ReportTypes.PressurizationPressure
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly double item;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal Pressure(double item)
    {
      this.item = item;
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public double Item
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
{
  return this.item;
}
    }
  }

  /// <summary>
  /// Carries no data; being internal, outside code sees it only through the NotPressurizing
  /// property and detects it with IsNotPressurizing or Tag.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [global::System.Diagnostics.DebuggerTypeProxy(typeof(ReportTypes.PressurizationPressure._NotPressurizingView))]
  internal class _NotPressurizing : ReportTypes.PressurizationPressure
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal _NotPressurizing()
    {
    }
  }

  /// <summary>
  /// Debugger view for Pressure, showing Item read from the backing field.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class _Pressure
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal ReportTypes.PressurizationPressure.Pressure _obj;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public _Pressure(ReportTypes.PressurizationPressure.Pressure obj)
    {
      this._obj = obj;
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public double Item
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
{
  return this._obj.item;
}
    }
  }

  /// <summary>
  /// Debugger view for NotPressurizing; it holds the instance but exposes no members, since the
  /// case carries no data.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class _NotPressurizingView
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal ReportTypes.PressurizationPressure._NotPressurizing _obj;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public _NotPressurizingView(ReportTypes.PressurizationPressure._NotPressurizing obj)
    {
      this._obj = obj;
    }
  }
}
}
}
