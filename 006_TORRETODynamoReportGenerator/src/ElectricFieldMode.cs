/*
 * Defines the equality, hashing, comparison and display behaviour of ElectricFieldMode, an
 * abstract type whose two nested cases, ConstantCurrent and ConstantVoltage, each carry one double
 * amplitude. Tag tells the cases apart, and the hash and both equality paths check the case before
 * reading the amplitude, so equal numbers in different cases never match. Ordering is handed to
 * ReportTypes.compareElectricFieldMode and compareElectricFieldModeWith. Text output goes through
 * F# structured printf formatting, and each case has a companion class that the debugger shows in
 * place of the object.
 */
using System;
using Microsoft.FSharp.Core;


namespace TORRETO.Dynamo.ReportGenerator
{

public static partial class ReportTypes
{

public abstract partial class ElectricFieldMode : IEquatable<ElectricFieldMode>, global::System.Collections.IStructuralEquatable, global::System.IComparable<ElectricFieldMode>, global::System.IComparable, global::System.Collections.IStructuralComparable
{
  [global::System.Diagnostics.DebuggerNonUserCode]
  [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
  public int Tag
  {
    [global::System.Diagnostics.DebuggerNonUserCode]
    get
{
  // Any instance that is not ConstantVoltage reads as 0, so ConstantCurrent gets 0; the same test
  // is repeated inline in both Equals overloads, and all copies must stay in step if a case is
  // added.
  int expr = (this is ReportTypes.ElectricFieldMode.ConstantVoltage) ? 1 : 0;
  return expr;
}
  }

  /// <summary>
  /// Backs the DebuggerDisplay attribute on both case classes ("{__DebugDisplay(),nq}"), formatting
  /// the value with F# %A-style printing under a different format string from ToString.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerNonUserCode]
  internal object __DebugDisplay()
  {
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<ReportTypes.ElectricFieldMode, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
  }

  public override string ToString()
  {
    // The text comes from FSharp.Core's %+A structured printing of this value, not from any
    // formatting code here.
    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<ReportTypes.ElectricFieldMode, string>, global::Microsoft.FSharp.Core.Unit, string, string, ReportTypes.ElectricFieldMode>("%+A")).Invoke(this);
  }

  public int CompareTo(ReportTypes.ElectricFieldMode obj) {
    if (this != null) {
      // Ordering is delegated to ReportTypes.compareElectricFieldMode, so changes to sort order
      // belong there.
      int result = ReportTypes.compareElectricFieldMode(this, obj, null);
      return result;
    }
    if (obj != null) return -1;
    return 0;
  }

  public int CompareTo(object obj) {
    // The cast throws InvalidCastException for an argument that is not an ElectricFieldMode; a
    // null argument casts to null and is passed on.
    return CompareTo((ReportTypes.ElectricFieldMode) obj);
  }

  public int CompareTo(object obj, global::System.Collections.IComparer comp) {
    ReportTypes.ElectricFieldMode y = (ReportTypes.ElectricFieldMode) obj;
    if (this != null) {
      // Hands the caller's comparer on, together with both the raw object and its cast form y, to
      // compareElectricFieldModeWith.
      int result = ReportTypes.compareElectricFieldModeWith(comp, this, obj, y, null);
      return result;
    }
    if ((ReportTypes.ElectricFieldMode) obj != null) return -1;
    return 0;
  }

  /// <summary>
  /// Mixes a per-case seed into the amplitude hash as -1640531527 + H(amplitude) + ((seed &lt;&lt;
  /// 6) + (seed &gt;&gt; 2)). ConstantCurrent uses seed 0, so the shift term adds nothing;
  /// ConstantVoltage uses seed 1, adding (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, so the same
  /// amplitude hashes 64 apart in the two cases.
  /// </summary>
  public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
    if (this != null) {
      int hash = 0;
      if (this is ReportTypes.ElectricFieldMode.ConstantCurrent)
      {
        var constantCurrent = (ReportTypes.ElectricFieldMode.ConstantCurrent) this;
        hash = 0;
        hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, constantCurrent.currentAmplitude) + ((hash << 6) + (hash >> 2)));
        return hash;
      }
      var constantVoltage = (ReportTypes.ElectricFieldMode.ConstantVoltage) this;
      hash = 1;
      hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, constantVoltage.voltageAmplitude) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    return 0;
  }

  public sealed override int GetHashCode() {
    // Delegates to the comparer-taking overload with FSharp.Core's GenericEqualityComparer, so
    // both hash entry points give the same number for a value.
    return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
  }

  /// <summary>
  /// A null or non-ElectricFieldMode obj gives false, as do differing tags; otherwise the
  /// amplitudes are compared with plain ==, so two NaN amplitudes are unequal here although
  /// Equals(ElectricFieldMode) treats them as equal.
  /// </summary>
  public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
    if (this != null) {
      ReportTypes.ElectricFieldMode objTemp = obj as ReportTypes.ElectricFieldMode;
      if (objTemp != null) {
        int thisTag;
        if (this is ReportTypes.ElectricFieldMode.ConstantVoltage) thisTag = 1; else thisTag = 0;
        int objTag;
        if (objTemp is ReportTypes.ElectricFieldMode.ConstantVoltage) objTag = 1; else objTag = 0;
        // Checking tags first keeps ConstantCurrent(2.0) from being cast to ConstantVoltage and
        // from matching ConstantVoltage(2.0).
        if (thisTag == objTag) {
          if (this is ReportTypes.ElectricFieldMode.ConstantCurrent) {
            ReportTypes.ElectricFieldMode.ConstantCurrent target = (ReportTypes.ElectricFieldMode.ConstantCurrent) this;
            ReportTypes.ElectricFieldMode.ConstantCurrent targetObj = (ReportTypes.ElectricFieldMode.ConstantCurrent) objTemp;
            double thisAmplitude = target.currentAmplitude;
            double objAmplitude = targetObj.currentAmplitude;
            bool result = thisAmplitude == objAmplitude;
            return result;
          }
          ReportTypes.ElectricFieldMode.ConstantVoltage target_1 = (ReportTypes.ElectricFieldMode.ConstantVoltage) this;
          ReportTypes.ElectricFieldMode.ConstantVoltage targetObj_1 = (ReportTypes.ElectricFieldMode.ConstantVoltage) objTemp;
          double thisVoltage = target_1.voltageAmplitude;
          double objVoltage = targetObj_1.voltageAmplitude;
          bool result_1 = thisVoltage == objVoltage;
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
  /// Same rules as the structural overload except that two NaN amplitudes count as equal:
  /// ConstantCurrent(NaN) equals ConstantCurrent(NaN) here but not through Equals(object,
  /// comparer).
  /// </summary>
  public bool Equals(ReportTypes.ElectricFieldMode obj) {
    if (this != null) {
      if (obj != null) {
        int thisTag;
        if (this is ReportTypes.ElectricFieldMode.ConstantVoltage) thisTag = 1; else thisTag = 0;
        int objTag;
        if (obj is ReportTypes.ElectricFieldMode.ConstantVoltage) objTag = 1; else objTag = 0;
        if (thisTag == objTag) {
          if (this is ReportTypes.ElectricFieldMode.ConstantCurrent) {
            ReportTypes.ElectricFieldMode.ConstantCurrent target = (ReportTypes.ElectricFieldMode.ConstantCurrent) this;
            ReportTypes.ElectricFieldMode.ConstantCurrent targetObj = (ReportTypes.ElectricFieldMode.ConstantCurrent) obj;
            {
              double thisAmplitude = target.currentAmplitude;
              double objAmplitude = targetObj.currentAmplitude;
              bool result = thisAmplitude == objAmplitude || double.IsNaN(thisAmplitude) && double.IsNaN(objAmplitude);
              return result;
            }
          }
          ReportTypes.ElectricFieldMode.ConstantVoltage target_1 = (ReportTypes.ElectricFieldMode.ConstantVoltage) this;
          ReportTypes.ElectricFieldMode.ConstantVoltage targetObj_1 = (ReportTypes.ElectricFieldMode.ConstantVoltage) obj;
          {
            double thisVoltage = target_1.voltageAmplitude;
            double objVoltage = targetObj_1.voltageAmplitude;
            bool result_1 = thisVoltage == objVoltage || double.IsNaN(thisVoltage) && double.IsNaN(objVoltage);
            return result_1;
          }
        }
        return false;
      }
      return false;
    }
    bool result_2 = obj == null;
    return result_2;
  }

  /// <summary>
  /// Null and any non-ElectricFieldMode argument are unequal; everything else goes to the typed
  /// overload, NaN rule included.
  /// </summary>
  public sealed override bool Equals(object obj) {
    ReportTypes.ElectricFieldMode objTemp = obj as ReportTypes.ElectricFieldMode;
    if (objTemp != null) {
      return Equals(objTemp);
    }
    return false;
  }

  /// <summary>
  /// Its constructor is internal, so instances come only from code in this assembly, and the
  /// readonly amplitude never changes after construction, which keeps the hash stable.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [global::System.Diagnostics.DebuggerTypeProxy(typeof(ReportTypes.ElectricFieldMode._ConstantCurrent))]
  public class ConstantCurrent : ReportTypes.ElectricFieldMode
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly double _currentAmplitude;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ConstantCurrent(double _currentAmplitude)
    {
      this._currentAmplitude = _currentAmplitude;
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public double currentAmplitude
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
{
  return this._currentAmplitude;
}
    }
  }

  /// <summary>
  /// Debugger view named in ConstantCurrent's DebuggerTypeProxy attribute; it shows only
  /// currentAmplitude, read straight from the hidden backing field.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class _ConstantCurrent
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal ReportTypes.ElectricFieldMode.ConstantCurrent _obj;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public _ConstantCurrent(ReportTypes.ElectricFieldMode.ConstantCurrent obj)
    {
      this._obj = obj;
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public double currentAmplitude
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
{
  return this._obj._currentAmplitude;
}
    }
  }

  /// <summary>
  /// Voltage counterpart of ConstantCurrent: one readonly amplitude, internal constructor, Tag 1
  /// and hash seed 1.
  /// </summary>
  [Serializable]
  [global::System.Runtime.CompilerServices.SpecialName]
  [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
  [global::System.Diagnostics.DebuggerTypeProxy(typeof(ReportTypes.ElectricFieldMode._ConstantVoltage))]
  public class ConstantVoltage : ReportTypes.ElectricFieldMode
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly double _voltageAmplitude;
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ConstantVoltage(double _voltageAmplitude)
    {
      this._voltageAmplitude = _voltageAmplitude;
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public double voltageAmplitude
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
{
  return this._voltageAmplitude;
}
    }
  }

  /// <summary>
  /// Debugger view for ConstantVoltage, exposing voltageAmplitude the same way _ConstantCurrent
  /// exposes the current.
  /// </summary>
  [global::System.Runtime.CompilerServices.SpecialName]
  internal class _ConstantVoltage
  {
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal ReportTypes.ElectricFieldMode.ConstantVoltage _obj;
    [global::System.Diagnostics.DebuggerNonUserCode]
    public _ConstantVoltage(ReportTypes.ElectricFieldMode.ConstantVoltage obj)
    {
      this._obj = obj;
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public double voltageAmplitude
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
{
  return this._obj._voltageAmplitude;
}
    }
  }
}
}
}
