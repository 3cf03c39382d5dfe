/*
 * Defines record-like holders: an argument bundle of measurements, user parameters, instrument
 * info, operator and comments; a pair of ELS parameters and constants; a pair of an ELS readings
 * list and ELS frequencies; and a two-case electric-field mode holding either a current or a
 * voltage amplitude. Each type implements structural equality and hashing by visiting its fields
 * in a fixed order and stopping at the first mismatch. RehydrationElsInfo and
 * RehydrationElsReadingsData also order lexicographically, while the field mode passes its
 * ordering to helper methods. Hashes fold each field's hash into a running integer with a
 * shift-and-add mix, so the order in which fields are visited shapes the result. Text forms come
 * from F# structured formatting.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using TORRETO.DynamoCore.Common.Measurements;
using TORRETO.DynamoCore.Common.UserParameters;
using TORRETO.DynamoCore.Instrument.Data.Readings;
using TORRETO.DynamoCore.Instrument.InstrumentConstants;
using TORRETO.DynamoCore.Instrument.Info.Types;

namespace TORRETO.Dynamo.Management.Storage
{
  public static partial class ProtocolBuffers
  {
    public sealed partial class MakeExperimentListFromCollectionsProps : IEquatable<MakeExperimentListFromCollectionsProps>, IStructuralEquatable
    {
      /// <summary>
      /// Read-only view of the operator text passed to the constructor; the @ prefix lets the C#
      /// keyword serve as the property name.
      /// </summary>
      public string @operator
      {
        get
        {
          return wh;
        }
      }

      /// <summary>
      /// Returns the comments string given at construction; it may be null, which the hashing code
      /// below handles explicitly.
      /// </summary>
      public string comments
      {
        get
        {
          return wi;
        }
      }

      /// <summary>
      /// Stores the five arguments with no checks, so null or empty values pass through unchanged.
      /// </summary>
      public MakeExperimentListFromCollectionsProps(Microsoft.FSharp.Collections.FSharpList<Measurement> measurements, UserParameters userParameters, InstrumentInfo instInfo, string @operator, string comments)
      {
        this.we = measurements;
        this.wf = userParameters;
        this.wg = instInfo;
        this.wh = @operator;
        this.wi = comments;

      }

      /// <summary>
      /// Produces the F# %+A structured rendering of the instance, which prints field names
      /// alongside their values.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MakeExperimentListFromCollectionsProps, string>>(new PrintfFormat<FSharpFunc<MakeExperimentListFromCollectionsProps, string>, Unit, string, string, MakeExperimentListFromCollectionsProps>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Folds five field hashes into one integer, starting from zero and visiting comments,
      /// operator, instrument info, user parameters, then measurements; each step computes
      /// -1640531527 + fieldHash + (acc &lt;&lt; 6) + (acc &gt;&gt; 2). Only the last three fields
      /// receive comp, while the two strings use their own GetHashCode.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = default;
          int num3 = -1640531527;
          // A null string contributes 0, so with null comments the first step yields -1640531527 +
          // 0 + (0 + 0) = -1640531527.
          string text = wi;
          int num4;
          if (text != null)
          {
            num4 = ((object)text).GetHashCode();
          }
          else
          {
            num4 = 0;
          }

          num = num3 + (num4 + ((num << 6) + (num >> 2)))
    ;
          int num5 = -1640531527;
          text = wh;
          int num6;
          if (text != null)
          {
            num6 = ((object)text).GetHashCode();
          }
          else
          {
            num6 = 0;
          }

          // The last three fields are mixed with the same formula but are dereferenced without
          // null checks, so a null instInfo, userParameters or measurements throws
          // NullReferenceException here.
          num = num5 + (num6 + ((num << 6) + (num >> 2)))
    ; num = -1640531527 + (wg.GetHashCode(comp) + ((num << 6) + (num >> 2)))
    ; num = -1640531527 + (wf.GetHashCode(comp) + ((num << 6) + (num >> 2)))
    ; num = -1640531527 + (we.GetHashCode(comp) + ((num << 6) + (num >> 2)))
    ;
          return num;
        }

        return 0;
      }

      /// <summary>
      /// Routes through the comparer overload with F#'s generic equality comparer, so both hashing
      /// entry points share one formula.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Returns false when obj is null or not this type. Otherwise it compares measurements, user
      /// parameters and instrument info with comp, then operator and comments by ordinal string
      /// equality, stopping at the first mismatch.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          MakeExperimentListFromCollectionsProps t = obj as MakeExperimentListFromCollectionsProps;
          if (t != null)
          {
            var we = this.we;
            var we2 = t.we;
            if (we.Equals(we2, comp))
            {
              var wf = this.wf;
              var wf2 = t.wf;
              if (wf.Equals(wf2, comp))
              {
                var wg = this.wg;
                var wg2 = t.wg;
                if (wg.Equals(wg2, comp))
                {
                  if (string.Equals(wh, t.wh))
                  {
                    return string.Equals(wi, t.wi);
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

        return (obj != null) ? false : true;
      }

      /// <summary>
      /// Typed equality in the same field order as the comparer overload. Measurements go through
      /// F# generic equality and the next two fields through their own Equals, so no external
      /// comparer is involved; a null argument returns false.
      /// </summary>
      public bool Equals(MakeExperimentListFromCollectionsProps obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(we, obj.we))
            {
              if (wf.Equals(obj.wf))
              {
                if (wg.Equals(obj.wg))
                {
                  if (wh == obj.wh)
                  {
                    return wi == obj.wi;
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

        return (obj != null) ? false : true;
      }

      /// <summary>
      /// Null and objects of any other type are unequal; otherwise the typed overload decides.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        MakeExperimentListFromCollectionsProps t = obj as MakeExperimentListFromCollectionsProps;
        if (t != null)
        {
          return Equals(t);
        }

        return false;
      }
    }

    /// <summary>
    /// Pairs ELS parameters with ELS constants and gives the pair structural equality, hashing and
    /// ordering built from those two fields.
    /// </summary>
    [Serializable]
    public sealed class RehydrationElsInfo : IEquatable<RehydrationElsInfo>, IStructuralEquatable, IComparable<RehydrationElsInfo>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// The backing fields are internal, so code in the same assembly can reach them directly; the
      /// public getters below only read them.
      /// </summary>
      internal ElsParameters _parameters;

      internal ElsConstants _constants;

      public ElsParameters parameters
      {
        get
        {
          return _parameters;
        }
      }

      public ElsConstants constants
      {
        get
        {
          return _constants;
        }
      }

      /// <summary>
      /// Stores both values without checks. A null field later throws NullReferenceException in
      /// comparison, hashing and typed equality, which call into it directly.
      /// </summary>
      public RehydrationElsInfo(ElsParameters parameters, ElsConstants constants)
      {
        _parameters = parameters;
        _constants = constants;
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RehydrationElsInfo, string>>(new PrintfFormat<FSharpFunc<RehydrationElsInfo, string>, Unit, string, string, RehydrationElsInfo>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders lexicographically: parameters decide unless they tie at zero, then constants
      /// decide, both through F#'s generic comparer. A non-null instance sorts after null (returns
      /// 1). For example, if the parameters compare as -3, the result is -3 and the constants are
      /// never examined.
      /// </summary>
      public int CompareTo(RehydrationElsInfo obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int num = default;
            IComparer comp = LanguagePrimitives.GenericComparer;
            var thisParameters = this._parameters;
            var otherParameters = obj._parameters;
            num = thisParameters.CompareTo(otherParameters, comp);
            if (num < 0)
            {
              return num;
            }

            if (num > 0)
            {
              return num;
            }

            // Reassigning the same generic comparer keeps the constants on the same ordering rules
            // as the parameters.
            comp = LanguagePrimitives.GenericComparer;
            var thisConstants = this._constants;
            var otherConstants = obj._constants;
            return thisConstants.CompareTo(otherConstants, comp);
          }

          return 1;
        }

        if (obj != null)
        {
          return -1;
        }

        return 0;
      }

      /// <summary>
      /// Casts and reuses the typed comparison. Null casts to null and yields 1, while an object of
      /// another type throws InvalidCastException at the cast.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((RehydrationElsInfo)obj);
      }

      /// <summary>
      /// Same lexicographic order as the typed overload, but the caller-supplied comparer goes to
      /// both field comparisons. The cast on entry throws InvalidCastException for a non-null
      /// object of another type.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp)
      {
        RehydrationElsInfo t = (RehydrationElsInfo)obj;
        if (this != null)
        {
          if ((RehydrationElsInfo)obj != null)
          {
            int num = default;
            var thisParameters = this._parameters;
            var otherParameters = t._parameters;
            num = thisParameters.CompareTo(otherParameters, comp);
            if (num < 0)
            {
              return num;
            }

            if (num > 0)
            {
              return num;
            }

            var thisConstants = this._constants;
            var otherConstants = t._constants;
            return thisConstants.CompareTo(otherConstants, comp);
          }

          return 1;
        }

        if ((RehydrationElsInfo)obj != null)
        {
          return -1;
        }

        return 0;
      }

      /// <summary>
      /// Mixes constants first and parameters second, the reverse of the comparison order. Because
      /// each step shifts the running value, swapping the two would change the hash. Starting from
      /// zero, the first step is -1640531527 + hash(constants).
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = default;
          int num3 = -1640531527;
          var thisConstants = this._constants;
          num = num3 + (thisConstants.GetHashCode(comp) + ((num << 6) + (num >> 2)))
    ;
          int num4 = -1640531527;
          var thisParameters = this._parameters;
          num = num4 + (thisParameters.GetHashCode(comp) + ((num << 6) + (num >> 2)))
    ;
          return num;
        }

        return 0;
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Comparer-aware equality: parameters must match under comp before constants are checked,
      /// and null or a different type gives false.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          RehydrationElsInfo t = obj as RehydrationElsInfo;
          if (t != null)
          {
            var thisParameters = this._parameters;
            var otherParameters = t._parameters;
            if (thisParameters.Equals(otherParameters, comp))
            {
              var thisConstants = this._constants;
              var otherConstants = t._constants;
              return thisConstants.Equals(otherConstants, comp);
            }

            return false;
          }

          return false;
        }

        return (obj != null) ? false : true;
      }

      /// <summary>
      /// Typed equality using each field's own Equals, parameters before constants; a null argument
      /// gives false.
      /// </summary>
      public bool Equals(RehydrationElsInfo obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (_parameters.Equals(obj._parameters))
            {
              return _constants.Equals(obj._constants);
            }

            return false;
          }

          return false;
        }

        return (obj != null) ? false : true;
      }

      /// <summary>
      /// Null and objects of other types are unequal; otherwise the typed overload decides.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        RehydrationElsInfo t = obj as RehydrationElsInfo;
        if (t != null)
        {
          return Equals(t);
        }

        return false;
      }
    }

    /// <summary>
    /// Pairs an F# list of ELS readings with an ELS frequencies value, with structural equality,
    /// hashing and ordering over those two fields.
    /// </summary>
    [Serializable]
    public sealed class RehydrationElsReadingsData : IEquatable<RehydrationElsReadingsData>, IStructuralEquatable, IComparable<RehydrationElsReadingsData>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// An immutable F# list; an empty list is an ordinary value here and takes part in
      /// comparison, hashing and equality like any other.
      /// </summary>
      internal Microsoft.FSharp.Collections.FSharpList<ElsReading> _readings;

      internal ElsFrequencies _frequencies;

      public Microsoft.FSharp.Collections.FSharpList<ElsReading> readings
      {
        get
        {
          return _readings;
        }
      }

      public ElsFrequencies frequencies
      {
        get
        {
          return _frequencies;
        }
      }

      /// <summary>
      /// Stores both references unchanged; nothing here checks the readings against the
      /// frequencies.
      /// </summary>
      public RehydrationElsReadingsData(Microsoft.FSharp.Collections.FSharpList<ElsReading> readings, ElsFrequencies frequencies)
      {
        _readings = readings;
        _frequencies = frequencies;
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RehydrationElsReadingsData, string>>(new PrintfFormat<FSharpFunc<RehydrationElsReadingsData, string>, Unit, string, string, RehydrationElsReadingsData>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Lexicographic order: the readings lists are compared element by element through F#'s list
      /// comparison, and only on a tie do the frequencies decide. A non-null instance sorts after
      /// null.
      /// </summary>
      public int CompareTo(RehydrationElsReadingsData obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int num = default;
            IComparer comp = LanguagePrimitives.GenericComparer;
            var thisReadings = this._readings;
            var otherReadings = obj._readings;
            num = thisReadings.CompareTo(otherReadings, comp);
            if (num < 0)
            {
              return num;
            }

            if (num > 0)
            {
              return num;
            }

            // Reassigning the generic comparer keeps the frequencies on the same ordering rules as
            // the readings.
            comp = LanguagePrimitives.GenericComparer;
            var thisFrequencies = this._frequencies;
            var otherFrequencies = obj._frequencies;
            return thisFrequencies.CompareTo(otherFrequencies, comp);
          }

          return 1;
        }

        if (obj != null)
        {
          return -1;
        }

        return 0;
      }

      /// <summary>
      /// Null casts to null and yields 1, while a non-null object of another type throws
      /// InvalidCastException.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((RehydrationElsReadingsData)obj);
      }

      /// <summary>
      /// Same order as the typed overload, but with the caller-supplied comparer; an invalid cast
      /// throws before any comparison runs.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp)
      {
        RehydrationElsReadingsData t = (RehydrationElsReadingsData)obj;
        if (this != null)
        {
          if ((RehydrationElsReadingsData)obj != null)
          {
            int num = default;
            var thisReadings = this._readings;
            var otherReadings = t._readings;
            num = thisReadings.CompareTo(otherReadings, comp);
            if (num < 0)
            {
              return num;
            }

            if (num > 0)
            {
              return num;
            }

            var thisFrequencies = this._frequencies;
            var otherFrequencies = t._frequencies;
            return thisFrequencies.CompareTo(otherFrequencies, comp);
          }

          return 1;
        }

        if ((RehydrationElsReadingsData)obj != null)
        {
          return -1;
        }

        return 0;
      }

      /// <summary>
      /// Frequencies are mixed in first and readings second, each hashed with comp, using the same
      /// seed and shift formula as the other types.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = default;
          int num3 = -1640531527;
          var thisFrequencies = this._frequencies;
          num = num3 + (thisFrequencies.GetHashCode(comp) + ((num << 6) + (num >> 2)))
    ;
          int num4 = -1640531527;
          var thisReadings = this._readings;
          num = num4 + (thisReadings.GetHashCode(comp) + ((num << 6) + (num >> 2)))
    ;
          return num;
        }

        return 0;
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Readings must be equal under comp before the frequencies are compared; null or another
      /// type gives false.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          RehydrationElsReadingsData t = obj as RehydrationElsReadingsData;
          if (t != null)
          {
            var thisReadings = this._readings;
            var otherReadings = t._readings;
            if (thisReadings.Equals(otherReadings, comp))
            {
              var thisFrequencies = this._frequencies;
              var otherFrequencies = t._frequencies;
              return thisFrequencies.Equals(otherFrequencies, comp);
            }

            return false;
          }

          return false;
        }

        return (obj != null) ? false : true;
      }

      /// <summary>
      /// Typed equality: readings via F# generic equality on the list, then frequencies via their
      /// own Equals; a null argument gives false.
      /// </summary>
      public bool Equals(RehydrationElsReadingsData obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_readings, obj._readings))
            {
              return _frequencies.Equals(obj._frequencies);
            }

            return false;
          }

          return false;
        }

        return (obj != null) ? false : true;
      }

      /// <summary>
      /// Null and objects of other types are unequal; otherwise the typed overload decides.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        RehydrationElsReadingsData t = obj as RehydrationElsReadingsData;
        if (t != null)
        {
          return Equals(t);
        }

        return false;
      }
    }

    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract partial class RehydrationElsEFieldMode : IEquatable<RehydrationElsEFieldMode>, IStructuralEquatable, IComparable<RehydrationElsEFieldMode>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// The internal constructor limits derived cases to this assembly; values are created through
      /// the two New factory methods, each producing one concrete case.
      /// </summary>
      [System.Diagnostics.DebuggerNonUserCode]
      internal RehydrationElsEFieldMode()
      {
      }

      /// <summary>
      /// Creates the constant-current case carrying its amplitude; no range check happens here, so
      /// negative, zero or NaN amplitudes are accepted.
      /// </summary>
      public static RehydrationElsEFieldMode NewConstantCurrent(double _currentAmplitude)
      {
        return new RehydrationElsEFieldMode.ConstantCurrent(_currentAmplitude);
      }

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      [System.Diagnostics.DebuggerNonUserCode]
      public bool IsConstantCurrent
      {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return this is RehydrationElsEFieldMode.ConstantCurrent;
        }
      }

      /// <summary>
      /// Creates the constant-voltage case; like the current factory, it puts no limit on the
      /// amplitude.
      /// </summary>
      public static RehydrationElsEFieldMode NewConstantVoltage(double _voltageAmplitude)
      {
        return new RehydrationElsEFieldMode.ConstantVoltage(_voltageAmplitude);
      }

      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      [System.Diagnostics.DebuggerNonUserCode]
      public bool IsConstantVoltage
      {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
          return this is RehydrationElsEFieldMode.ConstantVoltage;
        }
      }

      /// <summary>
      /// Numeric case index: 1 for ConstantVoltage and 0 otherwise, so ConstantCurrent maps to 0.
      /// The hash below seeds its accumulator with the same numbers.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
      [System.Diagnostics.DebuggerNonUserCode]
      public int Tag
      {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
          int num;
          if (this is RehydrationElsEFieldMode.ConstantVoltage)
          {
            num = 1;
          }
          else
          {
            num = 0;
          }

          return num;
        }
      }

      /// <summary>
      /// Backs the DebuggerDisplay attribute on the type and uses a different F# format string from
      /// ToString.
      /// </summary>
      [System.Runtime.CompilerServices.SpecialName]
      [System.Diagnostics.DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RehydrationElsEFieldMode, string>>(new PrintfFormat<FSharpFunc<RehydrationElsEFieldMode, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RehydrationElsEFieldMode, string>>(new PrintfFormat<FSharpFunc<RehydrationElsEFieldMode, string>, Unit, string, string, RehydrationElsEFieldMode>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Typed ordering passes this, obj and null to ux and returns its result unchanged.
      /// </summary>
      public int CompareTo(RehydrationElsEFieldMode obj)
      {
        if (this != null)
        {
          return ux(this, obj, null);
        }

        if (obj != null)
        {
          return -1;
        }

        return 0;
      }

      public int CompareTo(object obj)
      {
        return CompareTo((RehydrationElsEFieldMode)obj);
      }

      /// <summary>
      /// Casts obj first, so a non-null object of another type throws InvalidCastException before
      /// uy receives the comparer, this, both the raw and the cast argument, and null.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp)
      {
        RehydrationElsEFieldMode t = (RehydrationElsEFieldMode)obj;
        if (this != null)
        {
          return uy(comp, this, obj, t, null);
        }

        if ((RehydrationElsEFieldMode)obj != null)
        {
          return -1;
        }

        return 0;
      }

      /// <summary>
      /// Seeds the accumulator with the case tag, then mixes in the amplitude hashed with comp. For
      /// ConstantCurrent, seed 0 gives -1640531527 + h. For ConstantVoltage, seed 1 gives (1
      /// &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, so the result is -1640531527 + h + 64, which separates
      /// the cases even when their amplitudes are equal.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = default;
          if (this is RehydrationElsEFieldMode.ConstantCurrent)
          {
            RehydrationElsEFieldMode.ConstantCurrent constantCurrent = (RehydrationElsEFieldMode.ConstantCurrent)this;
            num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, constantCurrent._currentAmplitude) + ((num << 6) + (num >> 2)))
    ;
            return num;
          }

          // Reaching here means the instance is not ConstantCurrent. The cast assumes
          // ConstantVoltage and would throw for any other subclass.
          RehydrationElsEFieldMode.ConstantVoltage constantVoltage = (RehydrationElsEFieldMode.ConstantVoltage)this;
          num = 1;
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, constantVoltage._voltageAmplitude) + ((num << 6) + (num >> 2)))
    ;
          return num;
        }

        return 0;
      }

      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Compares case tags first, so a current mode never equals a voltage mode with the same
      /// amplitude. Within a case, the amplitudes are compared with == without using comp, so a NaN
      /// amplitude makes a value unequal to itself.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp)
      {
        if (this != null)
        {
          RehydrationElsEFieldMode t = obj as RehydrationElsEFieldMode;
          if (t != null)
          {
            int num;
            if (this is RehydrationElsEFieldMode.ConstantVoltage)
            {
              num = 1;
            }
            else
            {
              num = 0;
            }

            int num2;
            if (t is RehydrationElsEFieldMode.ConstantVoltage)
            {
              num2 = 1;
            }
            else
            {
              num2 = 0;
            }

            if (num == num2)
            {
              // Once the tags match, checking this alone fixes the case for both operands, so
              // casting t to the same case cannot fail.
              if (this is RehydrationElsEFieldMode.ConstantCurrent)
              {
                RehydrationElsEFieldMode.ConstantCurrent constantCurrent = (RehydrationElsEFieldMode.ConstantCurrent)this;
                RehydrationElsEFieldMode.ConstantCurrent constantCurrent2 = (RehydrationElsEFieldMode.ConstantCurrent)t;
                return constantCurrent._currentAmplitude == constantCurrent2._currentAmplitude;
              }

              RehydrationElsEFieldMode.ConstantVoltage constantVoltage = (RehydrationElsEFieldMode.ConstantVoltage)this;
              RehydrationElsEFieldMode.ConstantVoltage constantVoltage2 = (RehydrationElsEFieldMode.ConstantVoltage)t;
              return constantVoltage._voltageAmplitude == constantVoltage2._voltageAmplitude;
            }

            return false;
          }

          return false;
        }

        return (obj != null) ? false : true;
      }
    }
  }
}
