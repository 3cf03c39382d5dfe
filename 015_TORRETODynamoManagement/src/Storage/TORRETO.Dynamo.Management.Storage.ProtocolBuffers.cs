/*
 * Defines immutable stored records for rehydration measurements. RehydrationElsEFieldMode is a
 * two-case union (ConstantCurrent, ConstantVoltage), and each case holds one double amplitude.
 * RehydrationElsData holds an optional mode, a conductivity, electrode info, two optional readings
 * values and a saturation flag. RehydrationMeasurement holds a list of DlsAcquisition values,
 * optional RehydrationElsData and optional pressurization data. Values are set once through
 * constructors and then only read. Equality, ordering and hashing go field by field, with nested
 * lists and options handled by F# LanguagePrimitives generic comparison and hashing, and for
 * ordering the first nonzero field result decides.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TORRETO.Dynamo.Management.Storage
{
  public static partial class ProtocolBuffers
  {
    public abstract partial class RehydrationElsEFieldMode : IEquatable<RehydrationElsEFieldMode>, global::System.Collections.IStructuralEquatable,
                                                     IComparable<RehydrationElsEFieldMode>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Two modes are equal only when they are the same case and their amplitudes match. The case
      /// is found by testing for ConstantVoltage, which gives tag 1 for that case and 0 otherwise.
      /// So ConstantCurrent(2.0) never equals ConstantVoltage(2.0), because the tags 0 and 1
      /// differ, even though the amplitudes agree.
      /// </summary>
      public bool Equals(RehydrationElsEFieldMode obj)
      {
        bool result;
        if (this != null)
        {
          if (obj != null)
          {
            int num = ((object)this is RehydrationElsEFieldMode.ConstantVoltage) ? 1 : 0;
            int num2 = ((object)obj is RehydrationElsEFieldMode.ConstantVoltage) ? 1 : 0;
            if (num == num2)
            {
              // The tags are equal at this point, so obj is cast to the same case that the
              // receiver is tested for.
              if ((object)this is RehydrationElsEFieldMode.ConstantCurrent)
              {
                RehydrationElsEFieldMode.ConstantCurrent constantCurrent = (RehydrationElsEFieldMode.ConstantCurrent)this;
                RehydrationElsEFieldMode.ConstantCurrent constantCurrent2 = (RehydrationElsEFieldMode.ConstantCurrent)obj;
                double currentAmplitude = constantCurrent._currentAmplitude;
                double currentAmplitude2 = constantCurrent2._currentAmplitude;
                // Amplitudes match when == holds or when both are NaN, since x != x is true only
                // for NaN. So ConstantCurrent(NaN) equals ConstantCurrent(NaN), while NaN against
                // 1.0 gives false.
                result = (currentAmplitude == currentAmplitude2 || (currentAmplitude != currentAmplitude && currentAmplitude2 != currentAmplitude2));
              }
              else
              {
                RehydrationElsEFieldMode.ConstantVoltage constantVoltage = (RehydrationElsEFieldMode.ConstantVoltage)this;
                RehydrationElsEFieldMode.ConstantVoltage constantVoltage2 = (RehydrationElsEFieldMode.ConstantVoltage)obj;
                double voltageAmplitude = constantVoltage._voltageAmplitude;
                double voltageAmplitude2 = constantVoltage2._voltageAmplitude;
                // Applies the same NaN-aware rule to the voltage amplitude: two NaN voltages count
                // as equal.
                result = (voltageAmplitude == voltageAmplitude2 || (voltageAmplitude != voltageAmplitude && voltageAmplitude2 != voltageAmplitude2));
              }
            }
            else
            {
              result = false;
            }
          }
          else
          {
            result = false;
          }
        }
        else
        {
          result = (obj == null);
        }
        return result;
      }

      /// <summary>
      /// Null, or any object that is not a RehydrationElsEFieldMode, gives false before the typed
      /// comparison runs. Because the override is sealed, neither case class can change this rule.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        RehydrationElsEFieldMode rehydrationElsEFieldMode = obj as RehydrationElsEFieldMode;
        return rehydrationElsEFieldMode != null && this.Equals(rehydrationElsEFieldMode);
      }



      /// <summary>
      /// Case 0 of the mode union, holding a current amplitude. The constructor is internal, so
      /// only code in this assembly can create instances, and the amplitude cannot change after
      /// construction.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(RehydrationElsEFieldMode.ConstantCurrentDebugTypeProxy))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      public class ConstantCurrent : RehydrationElsEFieldMode
      {
        /// <summary>
        /// Backing value read by the public getter, by the typed Equals and by the debugger proxy.
        /// It is hidden from the debugger's field view, so the amplitude shows up only through the
        /// proxy.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double _currentAmplitude;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ConstantCurrent(double _currentAmplitude)
        {
          this._currentAmplitude = _currentAmplitude;
        }

        /// <summary>
        /// Mapped as case 0, field 0 for F# reflection, which pairs this getter with the
        /// ConstantCurrent case.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double currentAmplitude
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._currentAmplitude;
          }
        }
      }

      /// <summary>
      /// Case 1 of the mode union, holding a voltage amplitude. Like the current case, it is built
      /// only through an internal constructor and stays read-only afterwards.
      /// </summary>
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(RehydrationElsEFieldMode.ConstantVoltageDebugTypeProxy))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      public class ConstantVoltage : RehydrationElsEFieldMode
      {
        /// <summary>
        /// Read directly by the typed Equals of the base class when both operands are
        /// ConstantVoltage.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly double _voltageAmplitude;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ConstantVoltage(double _voltageAmplitude)
        {
          this._voltageAmplitude = _voltageAmplitude;
        }

        /// <summary>
        /// Mapped as case 1, field 0 for F# reflection, which pairs this getter with the
        /// ConstantVoltage case.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double voltageAmplitude
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._voltageAmplitude;
          }
        }
      }
      /// <summary>
      /// Debugger view named by the DebuggerTypeProxyAttribute on ConstantCurrent. The debugger
      /// wraps the shown instance and displays currentAmplitude, read straight from the wrapped
      /// field.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class ConstantCurrentDebugTypeProxy
      {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal RehydrationElsEFieldMode.ConstantCurrent _obj;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ConstantCurrentDebugTypeProxy(RehydrationElsEFieldMode.ConstantCurrent obj)
        {
          this._obj = obj;
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double currentAmplitude
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._obj._currentAmplitude;
          }
        }
      }
      /// <summary>
      /// Debugger view for ConstantVoltage. It works the same way as the current proxy, exposing
      /// the wrapped instance's voltage amplitude.
      /// </summary>
      [global::System.Runtime.CompilerServices.SpecialName]
      internal class ConstantVoltageDebugTypeProxy
      {

        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal RehydrationElsEFieldMode.ConstantVoltage _obj;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public ConstantVoltageDebugTypeProxy(RehydrationElsEFieldMode.ConstantVoltage obj)
        {
          this._obj = obj;
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public double voltageAmplitude
        {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get
          {
            return this._obj._voltageAmplitude;
          }
        }
      }
    }

    /// <summary>
    /// Immutable six-field record, with fields numbered 0 to 5 by the mapping attributes. Equality,
    /// ordering and hashing each walk these fields. A field added to the record must be added to
    /// all of those methods, otherwise records that compare equal could hash differently.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class RehydrationElsData : IEquatable<RehydrationElsData>, global::System.Collections.IStructuralEquatable,
                                             IComparable<RehydrationElsData>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Optional mode. None and Some are both handled by the F# generic equality, comparison and
      /// hashing used below.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpOption<RehydrationElsEFieldMode> _eFieldMode;
      /// <summary>
      /// Compared with plain operators before any comparer is used. A NaN value takes the special
      /// paths shown in CompareTo and Equals.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal double _conductivity;
      /// <summary>
      /// Compared and hashed through the ElectrodeInfo type's own Equals and GetHashCode overloads.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal TORRETO.DynamoCore.Common.Measurements.ElectrodeInfo _electrodeInfo;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpOption<RehydrationElsReadingsData> _mobilityData;
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpOption<RehydrationElsReadingsData> _radiusData;
      /// <summary>
      /// Mixed into the hash first, as 1 for true and 0 for false.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal bool _elsDetectorIsSaturated;

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public FSharpOption<RehydrationElsEFieldMode> eFieldMode
      {
        get
        {
          return this._eFieldMode;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public double conductivity
      {
        get
        {
          return this._conductivity;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public TORRETO.DynamoCore.Common.Measurements.ElectrodeInfo electrodeInfo
      {
        get
        {
          return this._electrodeInfo;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
      public FSharpOption<RehydrationElsReadingsData> mobilityData
      {
        get
        {
          return this._mobilityData;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
      public FSharpOption<RehydrationElsReadingsData> radiusData
      {
        get
        {
          return this._radiusData;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
      public bool elsDetectorIsSaturated
      {
        get
        {
          return this._elsDetectorIsSaturated;
        }
      }

      /// <summary>
      /// Stores every argument as given, without checks. A null option argument is F#'s
      /// representation of None, so it reads as no value.
      /// </summary>
      public RehydrationElsData(FSharpOption<RehydrationElsEFieldMode> eFieldMode, double conductivity, 
                                TORRETO.DynamoCore.Common.Measurements.ElectrodeInfo electrodeInfo, 
                                FSharpOption<RehydrationElsReadingsData> mobilityData, 
                                FSharpOption<RehydrationElsReadingsData> radiusData, 
                                bool elsDetectorIsSaturated)
      {
        this._eFieldMode = eFieldMode;
        this._conductivity = conductivity;
        this._electrodeInfo = electrodeInfo;
        this._mobilityData = mobilityData;
        this._radiusData = radiusData;
        this._elsDetectorIsSaturated = elsDetectorIsSaturated;
      }

      /// <summary>
      /// Formats the whole record through F# printf with the %+A pattern, so the text follows F#
      /// structured printing rather than a hand-written layout.
      /// </summary>
      public override string ToString()
      {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<RehydrationElsData, string>>(
          new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<RehydrationElsData, string>, global::Microsoft.FSharp.Core.Unit, string, string, RehydrationElsData>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders records by E-field mode first, then by conductivity. A negative conductivity result
      /// is returned at once; otherwise the result comes from uz, given both records and the
      /// conductivity result. A null other gives 1, and this overload always uses the default F#
      /// comparer. For example, with equal modes and conductivities 0.5 against 1.2, the method
      /// returns -1 without calling uz.
      /// </summary>
      public int CompareTo(RehydrationElsData obj)
      {
        int result;
        if (this != null)
        {
          if (obj != null)
          {
            // Uses the default F# generic comparer; the three-argument overload passes the
            // comparer its caller supplies instead.
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<RehydrationElsEFieldMode>>(LanguagePrimitives.GenericComparer, this._eFieldMode, obj._eFieldMode);
            if (num < 0)
            {
              result = num;
            }
            else if (num > 0)
            {
              result = num;
            }
            else
            {
              int num2;
              global::System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer;
              double num3 = this._conductivity;
              double num4 = obj._conductivity;
              if (num3 < num4)
              {
                num2 = -1;
              }
              else if (num3 > num4)
              {
                num2 = 1;
              }
              else if (num3 == num4)
              {
                num2 = 0;
              }
              else
              {
                num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, num3, num4);
              }
              int num5 = num2;
              // Only a negative result stops here. Both zero and positive values go to uz as its
              // third argument.
              if (num5 < 0)
              {
                result = num5;
              }
              else
              {
                result = ProtocolBuffers.uz(this, obj, num5, null);
              }
            }
          }
          else
          {
            result = 1;
          }
        }
        else if (obj != null)
        {
          result = -1;
        }
        else
        {
          result = 0;
        }
        return result;
      }

      /// <summary>
      /// Casts directly, so an argument of another type throws InvalidCastException. Null passes
      /// the cast and yields 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((RehydrationElsData)obj);
      }

      /// <summary>
      /// Follows the same field order as the typed overload, but comp is used for the mode
      /// comparison and for the NaN fallback. The part after conductivity goes to va rather than
      /// uz.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp)
      {
        // The cast runs before any null check, so an argument of the wrong type throws here; null
        // survives the cast and is handled below.
        RehydrationElsData rehydrationElsData = (RehydrationElsData)obj;

        int result;
        if (this != null)
        {
          if ((RehydrationElsData)obj != null)
          {
            int hashCompare = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<RehydrationElsEFieldMode>>(comp, this._eFieldMode, rehydrationElsData._eFieldMode);
            if (hashCompare < 0)
            {
              result = hashCompare;
            }
            else if (hashCompare > 0)
            {
              result = hashCompare;
            }
            else
            {
              double num = this._conductivity;
              int num2;
              double num3 = rehydrationElsData._conductivity;
              if (num < num3)
              {
                num2 = -1;
              }
              else if (num > num3)
              {
                num2 = 1;
              }
              else if (num == num3)
              {
                num2 = 0;
              }
              else
              {
                num2 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, num, num3);
              }
              int num4 = num2;
              // Negative values return immediately; zero and positive values are passed on to va
              // together with comp and both records.
              if (num4 < 0)
              {
                result = num4;
              }
              else
              {
                result = ProtocolBuffers.va(comp, this, rehydrationElsData, num4, null);
              }
            }
          }
          else
          {
            result = 1;
          }
        }
        else if ((RehydrationElsData)obj != null)
        {
          result = -1;
        }
        else
        {
          result = 0;
        }
        return result;
      }

      /// <summary>
      /// Folds the fields in reverse declaration order, saturation flag first and mode last, into
      /// one accumulator. Each step computes h' = -1640531527 + fieldHash + (h &lt;&lt; 6) + (h
      /// &gt;&gt; 2). Changing the order changes every hash value, but equal records still hash
      /// alike as long as all fields stay included.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp)
      {
        int result;
        if (this != null)
        {
          int num = 0;
          int num2 = _elsDetectorIsSaturated ? 1 : 0;
          // Worked example: starting from 0 with the flag set, h becomes -1640531527 + 1 + 0 + 0 =
          // -1640531526. Arithmetic wraps silently in C#'s default unchecked context, and >> keeps
          // the sign of a negative accumulator.
          num = -1640531527 + (num2 + ((num << 6) + (num >> 2)));
          int num3 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<RehydrationElsReadingsData>>(comp, this._radiusData);
          num = -1640531527 + (num3 + ((num << 6) + (num >> 2)));
          int num4 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<RehydrationElsReadingsData>>(comp, this._mobilityData);
          num = -1640531527 + (num4 + ((num << 6) + (num >> 2)));
          // The electrode info hashes itself with the same comparer, so its hash matches how
          // Equals(object, comp) compares it.
          int num5 = _electrodeInfo.GetHashCode(comp); ;
          num = -1640531527 + (num5 + ((num << 6) + (num >> 2)));
          // Conductivity is hashed through the comparer rather than with double.GetHashCode.
          int num6 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this._conductivity);
          num = -1640531527 + (num6 + ((num << 6) + (num >> 2)));
          int num7 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<RehydrationElsEFieldMode>>(comp, this._eFieldMode);
          num = -1640531527 + (num7 + ((num << 6) + (num >> 2)));

          result = num;
        }
        else
        {
          result = 0;
        }
        return result;
      }

      /// <summary>
      /// Delegates to the comparer overload, passing F#'s GenericEqualityComparer.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode((global::System.Collections.IEqualityComparer)LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Checks fields in declaration order and stops at the first mismatch; an obj that is not a
      /// RehydrationElsData gives false. Conductivity uses plain ==, so two NaN conductivities are
      /// unequal here, while the typed Equals below counts them as equal.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
      {
        bool result;
        if (this != null)
        {
          RehydrationElsData rehydrationElsData = obj as RehydrationElsData;
          if (rehydrationElsData != null)
          {
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<RehydrationElsEFieldMode>>(comp, this._eFieldMode, rehydrationElsData._eFieldMode))
            {
              if (this._conductivity == rehydrationElsData._conductivity)
              {
                // Electrode info is compared with the same comparer that is passed on to the
                // option fields.
                if (this._electrodeInfo.Equals(rehydrationElsData._electrodeInfo, comp))
                {
                  if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<RehydrationElsReadingsData>>(comp, this._mobilityData, rehydrationElsData._mobilityData))
                  {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<RehydrationElsReadingsData>>(comp, this._radiusData, rehydrationElsData._radiusData))
                    {
                      result = (this._elsDetectorIsSaturated == rehydrationElsData._elsDetectorIsSaturated);
                    }
                    else
                    {
                      result = false;
                    }
                  }
                  else
                  {
                    result = false;
                  }
                }
                else
                {
                  result = false;
                }
              }
              else
              {
                result = false;
              }
            }
            else
            {
              result = false;
            }
          }
          else
          {
            result = false;
          }
        }
        else
        {
          result = (obj == null);
        }
        return result;
      }

      /// <summary>
      /// Uses F# ER equality for the option fields and a NaN-aware test for conductivity, so a
      /// record with NaN conductivity equals itself. Fields are checked in the same order as in the
      /// comparer overload, stopping at the first mismatch.
      /// </summary>
      public bool Equals(RehydrationElsData obj)
      {
        bool result;
        if (this != null)
        {
          if (obj != null)
          {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<RehydrationElsEFieldMode>>(this._eFieldMode, obj._eFieldMode))
            {
              double num = this._conductivity;
              double num2 = obj._conductivity;
              // With NaN on both sides, num != num and num2 != num2 are both true, so the check
              // passes even though == is false.
              if (num == num2 || (num != num && num2 != num2))
              {
                // This call passes no comparer, unlike the comparer overload, which hands comp to
                // the electrode info.
                if (this._electrodeInfo.Equals(obj._electrodeInfo))
                {
                  if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<RehydrationElsReadingsData>>(this._mobilityData, obj._mobilityData))
                  {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<RehydrationElsReadingsData>>(this._radiusData, obj._radiusData))
                    {
                      result = (this._elsDetectorIsSaturated == obj._elsDetectorIsSaturated);
                    }
                    else
                    {
                      result = false;
                    }
                  }
                  else
                  {
                    result = false;
                  }
                }
                else
                {
                  result = false;
                }
              }
              else
              {
                result = false;
              }
            }
            else
            {
              result = false;
            }
          }
          else
          {
            result = false;
          }
        }
        else
        {
          result = (obj == null);
        }
        return result;
      }

      /// <summary>
      /// Null, or any object of another type, gives false. Otherwise the NaN-aware typed Equals
      /// decides.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        RehydrationElsData rehydrationElsData = obj as RehydrationElsData;
        return rehydrationElsData != null && this.Equals(rehydrationElsData);
      }
    }

    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed partial class RehydrationMeasurement : IEquatable<RehydrationMeasurement>, global::System.Collections.IStructuralEquatable,
                                                 IComparable<RehydrationMeasurement>, global::System.IComparable,
                                                 global::System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Acquisitions in list order. Ordering, equality and hashing all go element by element, so
      /// the same acquisitions in a different order make a different record. The methods below call
      /// the list directly, so this field must not be null; an empty list is a valid value.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> _acqs;
      /// <summary>
      /// Optional ELS data. When present, its comparison and equality come from
      /// RehydrationElsData's own members.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpOption<RehydrationElsData> _elsData;
      /// <summary>
      /// Optional pressurization data, compared last and hashed first.
      /// </summary>
      [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      internal FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData> _pressurizationData;


      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> acqs
      {
        get
        {
          return this._acqs;
        }
      }
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public FSharpOption<RehydrationElsData> elsData
      {
        get
        {
          return this._elsData;
        }
      }

      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData> pressurizationData
      {
        get
        {
          return this._pressurizationData;
        }
      }

      /// <summary>
      /// Stores the arguments unchanged. acqs must be a real list, possibly empty, because
      /// CompareTo, GetHashCode and Equals call methods on it directly and would throw on null.
      /// </summary>
      public RehydrationMeasurement(FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> acqs, 
                                    FSharpOption<RehydrationElsData> elsData, 
                                    FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData> pressurizationData)
      {
        this._acqs = acqs;
        this._elsData = elsData;
        this._pressurizationData = pressurizationData;
      }

      /// <summary>
      /// Uses the same F# %+A structured formatting as RehydrationElsData, so any ELS data present
      /// is printed inside this text.
      /// </summary>
      public override string ToString()
      {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<RehydrationMeasurement, string>>(
          new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<RehydrationMeasurement, string>,
          global::Microsoft.FSharp.Core.Unit, string, string, RehydrationMeasurement>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by acquisitions, then ELS data, then pressurization data, all with the default F#
      /// generic comparer, and returns the first nonzero result. For example, with equal
      /// acquisition lists, ELS data of None against Some gives a nonzero result, and
      /// pressurization is never examined. A null other gives 1.
      /// </summary>
      public int CompareTo(RehydrationMeasurement obj)
      {
        int result;
        if (this != null)
        {
          if (obj != null)
          {
            int num;
            global::System.Collections.IComparer genericComparer = LanguagePrimitives.GenericComparer;
            FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> other = this._acqs;
            FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> other2 = obj._acqs;
            // The list compares itself element by element, so a shorter list that matches the
            // start of a longer one is decided by length.
            num = other.CompareTo(other2, genericComparer);
            if (num < 0)
            {
              result = num;
            }
            else if (num > 0)
            {
              result = num;
            }
            else
            {
              int num2 = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<RehydrationElsData>>(
                global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this._elsData, obj._elsData);
              if (num2 < 0)
              {
                result = num2;
              }
              else if (num2 > 0)
              {
                result = num2;
              }
              else
              {
                // The last field's result is returned unchanged, so zero here means the two
                // records are equal in order.
                result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData>>(
                global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer, this._pressurizationData, obj._pressurizationData);
              }
            }
          }
          else
          {
            result = 1;
          }
        }
        else if (obj != null)
        {
          result = -1;
        }
        else
        {
          result = 0;
        }
        return result;
      }

      /// <summary>
      /// A direct cast, so an argument of another type throws, while null passes through and yields
      /// 1.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((RehydrationMeasurement)obj);
      }

      /// <summary>
      /// Same field order as the typed overload, but every nested comparison, including the list
      /// and both options, uses comp.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp)
      {
        // The cast runs before the null checks, so an argument of the wrong type throws before any
        // comparison.
        RehydrationMeasurement rehydrationMeasurement = (RehydrationMeasurement)obj;

        int result;
        if (this != null)
        {
          if ((RehydrationMeasurement)obj != null)
          {
            int num;
            FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> other = this._acqs;
            FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> other2 = rehydrationMeasurement._acqs;
            num = other.CompareTo(other2, comp);
            if (num < 0)
            {
              result = num;
            }
            else if (num > 0)
            {
              result = num;
            }
            else
            {
              int hashCompare = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<RehydrationElsData>>(comp, this._elsData, rehydrationMeasurement._elsData);
              if (hashCompare < 0)
              {
                result = hashCompare;
              }
              else if (hashCompare > 0)
              {
                result = hashCompare;
              }
              else
              {
                result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData>>(comp, this._pressurizationData, rehydrationMeasurement._pressurizationData);
              }
            }
          }
          else
          {
            result = 1;
          }
        }
        else if ((RehydrationMeasurement)obj != null)
        {
          result = -1;
        }
        else
        {
          result = 0;
        }
        return result;
      }

      /// <summary>
      /// Uses the same mixing step as RehydrationElsData, in reverse field order: pressurization,
      /// then ELS data, then acquisitions. Equal records hash equally only while these three fields
      /// match those checked in Equals.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp)
      {
        int result;
        if (this != null)
        {
          int num = 0;
          int num2 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData>>(comp, this._pressurizationData);
          num = -1640531527 + (num2 + ((num << 6) + (num >> 2)));
          int num3 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<RehydrationElsData>>(comp, this._elsData);
          num = -1640531527 + (num3 + ((num << 6) + (num >> 2)));
          // The list hashes its elements with comp, so two lists with the same elements in the
          // same order produce the same value.
          int num4 = _acqs.GetHashCode(comp);
          num = -1640531527 + (num4 + ((num << 6) + (num >> 2)));

          result = num;
        }
        else
        {
          result = 0;
        }
        return result;
      }

      /// <summary>
      /// Delegates to the comparer overload, passing F#'s GenericEqualityComparer.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode((global::System.Collections.IEqualityComparer)LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Compares acquisitions, then ELS data, then pressurization data with comp, stopping at the
      /// first mismatch. An obj that is not a RehydrationMeasurement, including null, gives false.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
      {
        bool result;
        if (this != null)
        {
          RehydrationMeasurement rehydrationMeasurement = obj as RehydrationMeasurement;
          if (rehydrationMeasurement != null)
          {
            FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> other = this._acqs;
            FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition> other2 = rehydrationMeasurement._acqs;
            // The list compares element by element using comp, so differences in order or length
            // make the records unequal.
            if (other.Equals(other2, comp))
            {
              if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<RehydrationElsData>>(comp, this._elsData, rehydrationMeasurement._elsData))
              {
                result = LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<TORRETO.DynamoCore.Common.Measurements.PressurizationData>>(comp, this._pressurizationData, rehydrationMeasurement._pressurizationData);
              }
              else
              {
                result = false;
              }
            }
            else
            {
              result = false;
            }
          }
          else
          {
            result = false;
          }
        }
        else
        {
          result = (obj == null);
        }
        return result;
      }
    }

  }
}
