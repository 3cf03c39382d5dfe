/*
 * Defines immutable record types that each hold one sample from an instrument channel (SlsReading,
 * DlsReading, MalsReading, HplcReading, ElsReading, PressurizationReading, HplcConnectReading,
 * CameraReading), plus two unions. Acf is a two-case union over a double array. Reading holds one
 * DlsReading, MalsReading, HplcReading, ElsReading, PressurizationReading, HplcConnectReading or
 * CameraReading, or a bare conductivity double, under a fixed integer tag. Every type implements
 * F# structural equality, ordering and hashing. The unions compare tags first and then call the
 * payload's own structural members; the records that compare inline do so field by field in
 * declaration order and stop at the first difference. Every hash folds fields from last to first
 * through one shared shift-and-add step, and some comparison, equality and hash work is handed to
 * static methods on Readings such as ElsReadingHash and PressurizationReadingHash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using TORRETO.DynamoCore.Daemon;


namespace TORRETO.DynamoCore.Instrument.Data
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class Readings
  {
    /// <summary>
    /// Computes ElsReading's structural hash for ElsReading.GetHashCode(IEqualityComparer). Each of
    /// the thirteen fields is folded in with the step num = -1640531527 + (fieldHash + (num
    /// &lt;&lt; 6) + (num &gt;&gt; 2)), starting from the last declared field and ending with time,
    /// so every field affects the result. The unit argument carries no data, and the caller shown
    /// passes null. Array fields hash through comp by their contents, so two readings whose arrays
    /// are different instances with equal elements hash alike.
    /// </summary>
    internal static int ElsReadingHash(IEqualityComparer comp, ElsReading @this, Unit unitVar)
    {
      // Starting at 0 makes the first step reduce to -1640531527 + intervalNum, because both
      // shifts of 0 are 0. For intervalNum = 5 that gives -1640531522 before palsAmplitude is
      // mixed in.
      int num = 0;
      // int fields are added as raw values without going through the comparer; only the doubles
      // and arrays use GenericHashWithComparerIntrinsic.
      num = -1640531527 + (@this._intervalNum + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._palsAmplitude) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (@this._numEFieldOscillations + ((num << 6) + (num >> 2)));
      num = -1640531527 + (@this._numIntervalsLeft + ((num << 6) + (num >> 2)));
      // The four double arrays are hashed through comp so that their contents, not their
      // references, drive the result, which matches the structural equality used by the Equals
      // overloads.
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._negData) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._posData) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._voltageData) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._currentData) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._voltage) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._current) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._intensity) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._temperature) + ((num << 6) + (num >> 2)));
      // time is added last and is not shifted afterwards; every earlier field has been through at
      // least one more shift step.
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._time) + ((num << 6) + (num >> 2)));
      return num;
    }
    /// <summary>
    /// Computes PressurizationReading's structural hash with the same fold as ElsReadingHash:
    /// valveTempControlPower goes in first and time last, and each field is hashed through comp.
    /// valveTemperatures is the only array and is hashed by its contents. A field folded in here
    /// must also take part in Equals, otherwise readings that compare equal could hash differently.
    /// </summary>
    internal static int PressurizationReadingHash(IEqualityComparer comp, PressurizationReading @this, Unit unitVar)
    {
      int num = 0;
      // First step: num is still 0, so the result is -1640531527 plus the hash of
      // valveTempControlPower.
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._valveTempControlPower) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._valveTemperatures) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._electronicsTemperature) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._chassisTemperature) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._highResolutionPressure) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._pressure) + ((num << 6) + (num >> 2)));
      num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._time) + ((num << 6) + (num >> 2)));
      return num;
    }
    /// <summary>
    /// Immutable record of three doubles, held optionally inside DlsReading. When both sides are
    /// non-null, ordering is delegated to Readings.SlsReadingCompare and
    /// Readings.SlsReadingCompareWith; equality and hashing are written out below. There are two
    /// kinds of equality: Equals(SlsReading) counts NaN as equal to NaN, while Equals(SlsReading,
    /// IEqualityComparer) uses == and so treats any NaN field as unequal.
    /// </summary>
    [Serializable, CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SlsReading : IEquatable<SlsReading>, IStructuralEquatable, IComparable<SlsReading>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// The backing fields are internal so the Readings helpers and the comparison code can read
      /// them directly. DebuggerBrowsable hides them so the debugger shows only the public
      /// properties.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _slsIntensity;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _forwardMonitor;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _laserMonitor;
      /// <summary>
      /// Each CompilationMapping Field index gives the property's position in the F# record (0, 1,
      /// 2). F# reflection and %A printing use it to order the fields.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double slsIntensity
      {
        [DebuggerNonUserCode]
        get
        {
          return _slsIntensity;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double forwardMonitor
      {
        [DebuggerNonUserCode]
        get
        {
          return _forwardMonitor;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double laserMonitor
      {
        [DebuggerNonUserCode]
        get
        {
          return _laserMonitor;
        }
      }
      /// <summary>
      /// Stores the three values unchanged with no range check. NaN or negative values are accepted
      /// and then affect equality as described on the Equals overloads.
      /// </summary>
      public SlsReading(double slsIntensity, double forwardMonitor, double laserMonitor)
      {
        this._slsIntensity = slsIntensity;
        this._forwardMonitor = forwardMonitor;
        this._laserMonitor = laserMonitor;
      }
      /// <summary>
      /// Uses F# %+A structured formatting, which prints the record as its field names and values.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SlsReading, string>>(new PrintfFormat<FSharpFunc<SlsReading, string>, Unit, string, string, SlsReading>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders null before any reading and treats two nulls as equal. When both sides are
      /// non-null, the field comparison is done by Readings.SlsReadingCompare, called with a null
      /// third argument.
      /// </summary>
      public int CompareTo(SlsReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            return Readings.SlsReadingCompare(this, obj, null);
          }
          return 1;
        }
        if(obj != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// The cast throws InvalidCastException when obj is not an SlsReading. A null obj casts
      /// without error and then ranks below this instance.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((Readings.SlsReading)obj);
      }
      /// <summary>
      /// Structural comparison for when an SlsReading is compared with a caller-chosen comparer.
      /// comp is passed through to Readings.SlsReadingCompareWith, so the caller's rules reach the
      /// fields.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        // The cast runs before the null checks, so an obj of the wrong type throws here before any
        // ordering is decided.
        SlsReading obj2 = (Readings.SlsReading)obj;
        if(this != null)
        {
          if((Readings.SlsReading)obj != null)
          {
            return Readings.SlsReadingCompareWith(comp, this, obj2, null);
          }
          return 1;
        }
        if((Readings.SlsReading)obj != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// Folds the three doubles in reverse field order: laserMonitor, then forwardMonitor, then
      /// slsIntensity. The last step is returned directly instead of being stored in num.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if(this != null)
        {
          int num = 0;
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _laserMonitor) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _forwardMonitor) + ((num << 6) + (num >> 2)));
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _slsIntensity) + ((num << 6) + (num >> 2)));
        }
        // Reached only when the method is called on a null reference; null hashes to 0.
        return 0;
      }
      /// <summary>
      /// Passes F#'s GenericEqualityComparer so the plain hash uses the same structural hashing as
      /// the comparer overload.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Equality with a comparer. The three doubles are checked with ==, so a NaN in either side's
      /// field makes the result false, while 0.0 and -0.0 match. comp is never consulted because no
      /// field needs it. Fields are checked in declaration order, and the first mismatch ends the
      /// check.
      /// </summary>
      public bool Equals(SlsReading obj, IEqualityComparer comp)
      {
        if(this != null)
        {
          if(obj != null)
          {
            if(_slsIntensity == obj._slsIntensity)
            {
              if(_forwardMonitor == obj._forwardMonitor)
              {
                return _laserMonitor == obj._laserMonitor;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        // Runs only when this is null: the result is true exactly when obj is null too, so null
        // equals only null.
        return !(obj != null);
      }
      /// <summary>
      /// as gives null for anything that is not an SlsReading, including a null obj, so both cases
      /// return false here.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        SlsReading objB = this;
        SlsReading slsReading = obj as SlsReading;
        if(slsReading != null)
        {
          return objB.Equals(slsReading, comp);
        }
        return false;
      }
      /// <summary>
      /// Equality behind IEquatable and Equals(object). Each double goes through the same three-way
      /// test: equal values match; if this side is NaN (num != num), it matches only when the other
      /// side is NaN too; otherwise there is no match. For example, a NaN _slsIntensity against a
      /// NaN _slsIntensity sets flag3 to true, and the check moves on to _forwardMonitor.
      /// </summary>
      public bool Equals(SlsReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            double num = _slsIntensity;
            double num2 = obj._slsIntensity;
            bool flag3;
            // num == num2 covers ordinary equal values; the branches below run only when they
            // differ.
            if(num == num2)
            {
              flag3 = true;
            }
            else if(num != num)
            {
              // num is NaN here, so a match needs num2 to be NaN as well. num2 == num2 is false
              // only for NaN.
              flag3 = !(num2 == num2);
            }
            else
            {
              // num is an ordinary number that differs from num2 (num2 may itself be NaN), so the
              // fields differ.
              flag3 = false;
            }
            if(flag3)
            {
              num = _forwardMonitor;
              num2 = obj._forwardMonitor;
              bool flag4;
              if(num == num2)
              {
                flag4 = true;
              }
              else if(num != num)
              {
                flag4 = !(num2 == num2);
              }
              else
              {
                flag4 = false;
              }
              if(flag4)
              {
                num = _laserMonitor;
                num2 = obj._laserMonitor;
                // laserMonitor is the last field, so its outcome is returned directly instead of
                // through a flag.
                if(num == num2)
                {
                  return true;
                }
                if(num != num)
                {
                  return !(num2 == num2);
                }
                return false;
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      /// <summary>
      /// Anything that is not an SlsReading, including null, is unequal. Otherwise the call goes to
      /// the NaN-tolerant Equals(SlsReading).
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        SlsReading slsReading = obj as SlsReading;
        if(slsReading != null)
        {
          return Equals(slsReading);
        }
        return false;
      }
    }
    /// <summary>
    /// Two-case union over a double array. Integrating and IntegrationDone carry the same kind of
    /// payload, and the case itself records which state the array is in. No tag is stored: Tag,
    /// CompareTo, Equals and GetHashCode all work it out from a type test, giving 1 for
    /// IntegrationDone and 0 otherwise. Both case constructors are internal, so code outside the
    /// assembly creates cases through NewIntegrating and NewIntegrationDone.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Acf : IEquatable<Acf>, IStructuralEquatable, IComparable<Acf>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Case 0. The wrapped array is kept by reference, so a caller that still holds it can change
      /// the contents seen through Item and Data, and with them the equality and hash results.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(IntegratingDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Integrating : Acf
      {
        /// <summary>
        /// readonly only fixes which array is referenced; its elements can still be written.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double[] item;
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Acf))]
        internal Integrating(double[] item)
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public double[] Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Case 1, with the same shape as Integrating. Being a separate class is what gives it Tag 1,
      /// which orders it after every Integrating value.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(IntegrationDoneDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class IntegrationDone : Acf
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double[] item;
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Acf))]
        internal IntegrationDone(double[] item)
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public double[] Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Internal, so classes outside this assembly cannot derive new cases. With no tag field, a
      /// case is identified only by its runtime type.
      /// </summary>
      [DebuggerNonUserCode]
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Acf))]
      internal Acf()
      {
      }
      /// <summary>
      /// Public factory for case 0. The array is wrapped as given, and null is not rejected.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static Acf NewIntegrating(double[] item)
      {
        return new Integrating(item);
      }
      /// <summary>
      /// Uses a type test rather than a tag comparison, because Acf stores no tag.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsIntegrating
      {
        [DebuggerNonUserCode]
        get
        {
          return this is Integrating;
        }
      }
      /// <summary>
      /// Public factory for case 1. The array is stored by reference, the same as for
      /// NewIntegrating.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static Acf NewIntegrationDone(double[] item)
      {
        return new IntegrationDone(item);
      }
      /// <summary>
      /// Type test on the class, matching the way Tag gives 1 for this case.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsIntegrationDone
      {
        [DebuggerNonUserCode]
        get
        {
          return this is IntegrationDone;
        }
      }
      /// <summary>
      /// Works out the tag: 1 for IntegrationDone and 0 otherwise. CompareTo subtracts these
      /// values, so Integrating ranks before IntegrationDone.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          int result;
          if(this is IntegrationDone)
          {
            result = 1;
          }
          else
          {
            result = 0;
          }
          return result;
        }
      }
      /// <summary>
      /// Debugger display string using F# %+0.8A formatting. The DebuggerDisplay attributes on Acf
      /// and both cases refer to it.
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Acf, string>>(new PrintfFormat<FSharpFunc<Acf, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      /// <summary>
      /// Prints the case name and its array through F# %+A structured formatting.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Acf, string>>(new PrintfFormat<FSharpFunc<Acf, string>, Unit, string, string, Acf>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders by case first, then by array contents, and null ranks below any value. When the
      /// tags match, the arrays are compared with F#'s GenericComparer. When they differ, the tag
      /// difference is returned; for example, Integrating (0) against IntegrationDone (1) gives 0 -
      /// 1 = -1.
      /// </summary>
      public int CompareTo(Acf obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            int num;
            Acf acf = this;
            int tag;
            if(acf is IntegrationDone)
            {
              tag = 1;
            }
            else
            {
              tag = 0;
            }

            num = tag;
            int num2;
            Acf acf2 = obj;
            int tag2;
            if(acf2 is IntegrationDone)
            {
              tag2 = 1;
            }
            else
            {
              tag2 = 0;
            }

            num2 = tag2;
            // Both sides are the same case, so the casts below cannot fail: if this is
            // Integrating, obj is too.
            if(num == num2)
            {
              Integrating integrating;
              if(this is Integrating)
              {
                integrating = (Integrating)this;
                Integrating integrating2 = (Integrating)(object)obj;
                // Compares the arrays structurally through F#'s generic comparer, not by
                // reference. Two distinct arrays with the same elements therefore compare as 0.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, integrating.item, integrating2.item);
              }

              IntegrationDone integrationDone = (IntegrationDone)this;
              IntegrationDone integrationDone2 = (IntegrationDone)(object)obj;
              return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, integrationDone.item, integrationDone2.item);
            }
            // The cases differ, and because tags are only 0 or 1, the result here is always -1 or
            // 1.
            return num - num2;
          }
          return 1;
        }
        if(obj != null)
        {
          return -1;
        }
        return 0;
      }
      public int CompareTo(object obj)
      {
        return CompareTo((Acf)obj);
      }
      /// <summary>
      /// Same case-then-array ordering as CompareTo(Acf), but the arrays are compared with the
      /// comparer passed in, so an enclosing comparison can apply its own rules. DlsReading's
      /// CompareTo overloads reach _acf through this overload.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        Acf acf = (Acf)obj;
        if(this != null)
        {
          if((Acf)obj != null)
          {
            int num;
            Acf acf2 = this;
            int tag;
            if(acf2 is IntegrationDone)
            {
              tag = 1;
            }
            else
            {
              tag = 0;
            }

            num = tag;
            int num2;
            Acf acf3 = acf;
            int tag2;
            if(acf3 is IntegrationDone)
            {
              tag2 = 1;
            }
            else
            {
              tag2 = 0;
            }

            num2 = tag2;
            if(num == num2)
            {
              Integrating integrating;
              if(this is Integrating)
              {
                integrating = (Integrating)this;
                Integrating integrating2 = (Integrating)(object)acf;
                // The arrays are compared with comp rather than GenericComparer; this is the only
                // difference from CompareTo(Acf).
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, integrating.item, integrating2.item);
              }

              IntegrationDone integrationDone = (IntegrationDone)this;
              IntegrationDone integrationDone2 = (IntegrationDone)(object)acf;
              return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, integrationDone.item, integrationDone2.item);
            }
            return num - num2;
          }
          return 1;
        }
        if((Acf)obj != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// Hashes the case and the array together: num is set to the tag and then folded once with
      /// the array's hash. For Integrating, num = 0 and both shifts are 0, giving -1640531527 +
      /// arrayHash. For IntegrationDone, num = 1 adds (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, giving
      /// -1640531527 + arrayHash + 64. Equal arrays in different cases therefore get different
      /// hashes.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if(this != null)
        {
          int num = 0;
          Integrating integrating;
          if(this is Integrating)
          {
            integrating = (Integrating)this;
            num = 0;
            return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, integrating.item) + ((num << 6) + (num >> 2)));
          }

          IntegrationDone integrationDone = (IntegrationDone)this;
          num = 1;
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, integrationDone.item) + ((num << 6) + (num >> 2)));
        }
        // Null hashes to 0.
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Equality with a comparer. Different cases are never equal; matching cases compare their
      /// arrays element by element through comp. DlsReading.Equals(DlsReading, IEqualityComparer)
      /// calls this overload for its _acf field.
      /// </summary>
      public bool Equals(Acf obj, IEqualityComparer comp)
      {
        if(this != null)
        {
          if(obj != null)
          {
            int num;
            Acf acf = this;
            int tag;
            if(acf is IntegrationDone)
            {
              tag = 1;
            }
            else
            {
              tag = 0;
            }

            num = tag;
            int num2;
            Acf acf2 = obj;
            int tag2;
            if(acf2 is IntegrationDone)
            {
              tag2 = 1;
            }
            else
            {
              tag2 = 0;
            }

            num2 = tag2;
            if(num == num2)
            {
              Integrating integrating;
              if(this is Integrating)
              {
                integrating = (Integrating)this;
                Integrating integrating2 = (Integrating)(object)obj;
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, integrating.item, integrating2.item);
              }

              IntegrationDone integrationDone = (IntegrationDone)this;
              IntegrationDone integrationDone2 = (IntegrationDone)(object)obj;
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, integrationDone.item, integrationDone2.item);
            }
            // The cases differ, so an Integrating and an IntegrationDone holding identical arrays
            // are unequal.
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      public bool Equals(object obj, IEqualityComparer comp)
      {
        Acf acf = obj as Acf;
        if(acf != null)
        {
          return Equals(acf, comp);
        }
        return false;
      }
      /// <summary>
      /// Returns the array from whichever case this is, so callers that do not care whether
      /// integration has finished can read the data without matching on the case. The result is the
      /// instance the case holds, not a copy.
      /// </summary>
      public double[] Data
      {
        get
        {
          if(this is IntegrationDone)
          {
          }
          else
          {
            return ((Integrating)(object)this).item;
          }
          return ((IntegrationDone)(object)this).item;
        }
      }
      /// <summary>
      /// Equality used by Equals(object) and by DlsReading.Equals(DlsReading). The cases must
      /// match; the arrays are then compared with GenericEqualityERIntrinsic, which compares them
      /// element by element and counts a NaN element as equal to a NaN element.
      /// </summary>
      public bool Equals(Acf obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            int num;
            Acf acf = this;
            int tag;
            if(acf is IntegrationDone)
            {
              tag = 1;
            }
            else
            {
              tag = 0;
            }

            num = tag;
            int num2;
            Acf acf2 = obj;
            int tag2;
            if(acf2 is IntegrationDone)
            {
              tag2 = 1;
            }
            else
            {
              tag2 = 0;
            }

            num2 = tag2;
            if(num == num2)
            {
              Integrating integrating;
              if(this is Integrating)
              {
                integrating = (Integrating)this;
                Integrating integrating2 = (Integrating)(object)obj;
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(integrating.item, integrating2.item);
              }

              IntegrationDone integrationDone = (IntegrationDone)this;
              IntegrationDone integrationDone2 = (IntegrationDone)(object)obj;
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(integrationDone.item, integrationDone2.item);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      public sealed override bool Equals(object obj)
      {
        Acf acf = obj as Acf;
        if(acf != null)
        {
          return Equals(acf);
        }
        return false;
      }
      /// <summary>
      /// Debugger proxy named by Integrating's DebuggerTypeProxy. The debugger shows this object in
      /// place of the case, and it exposes only Item.
      /// </summary>
      [SpecialName]
      internal class IntegratingDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Integrating _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Acf))]
        [DebuggerNonUserCode]
        public IntegratingDebugView(Integrating obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public double[] Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
      /// <summary>
      /// Debugger proxy for IntegrationDone, with the same role as IntegratingDebugView.
      /// </summary>
      [SpecialName]
      internal class IntegrationDoneDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal IntegrationDone _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Acf))]
        [DebuggerNonUserCode]
        public IntegrationDoneDebugView(IntegrationDone obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public double[] Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
    }
    /// <summary>
    /// Fifteen-field record: required doubles and a flag, the Acf payload, and optional values held
    /// as FSharpOption. CompareTo walks the fields in declaration order from time through _sls and
    /// then hands the rest to Readings.DlsReadingCompareRest. GetHashCode folds all fifteen fields
    /// in reverse order, and both Equals overloads check every field in declaration order. _acf is
    /// dereferenced without a null check in CompareTo, GetHashCode and both Equals overloads, so a
    /// reading must be built with a non-null Acf.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class DlsReading : IEquatable<DlsReading>, IStructuralEquatable, IComparable<DlsReading>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _time;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _integrationTime;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _temperature;
      /// <summary>
      /// Optional values use None for absence. Equality, ordering and hashing all treat None as a
      /// distinct value, and F# orders None before any Some.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> _systemTemperature;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> _benchTemperature;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _dlsIntensity;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _n2Pressure;
      /// <summary>
      /// CompareTo treats this flag as 0 or 1, so false orders before true.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _acfIntegrationStart;
      /// <summary>
      /// Must be non-null: CompareTo, GetHashCode and both Equals overloads call its members
      /// directly.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Acf _acf;
      /// <summary>
      /// Optional nested SlsReading. It is compared, hashed and checked for equality through the F#
      /// generic helpers rather than by calling SlsReading's members directly.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<SlsReading> _sls;
      /// <summary>
      /// Optional array. When present, it is compared and hashed by its contents.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double[]> _fanSpeed;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> _laserDriveCurrent;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> _palsAmplitude;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> _eFieldCurrent;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<double> _eFieldVoltage;
      /// <summary>
      /// Read-only properties with CompilationMapping indexes 0 to 14, which set the record's field
      /// order for F# reflection and printing.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double time
      {
        [DebuggerNonUserCode]
        get
        {
          return _time;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double integrationTime
      {
        [DebuggerNonUserCode]
        get
        {
          return _integrationTime;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double temperature
      {
        [DebuggerNonUserCode]
        get
        {
          return _temperature;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public FSharpOption<double> systemTemperature
      {
        [DebuggerNonUserCode]
        get
        {
          return _systemTemperature;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public FSharpOption<double> benchTemperature
      {
        [DebuggerNonUserCode]
        get
        {
          return _benchTemperature;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double dlsIntensity
      {
        [DebuggerNonUserCode]
        get
        {
          return _dlsIntensity;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public double n2Pressure
      {
        [DebuggerNonUserCode]
        get
        {
          return _n2Pressure;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public bool acfIntegrationStart
      {
        [DebuggerNonUserCode]
        get
        {
          return _acfIntegrationStart;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 8)]
      public Acf acf
      {
        [DebuggerNonUserCode]
        get
        {
          return _acf;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 9)]
      public FSharpOption<SlsReading> sls
      {
        [DebuggerNonUserCode]
        get
        {
          return _sls;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 10)]
      public FSharpOption<double[]> fanSpeed
      {
        [DebuggerNonUserCode]
        get
        {
          return _fanSpeed;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 11)]
      public FSharpOption<double> laserDriveCurrent
      {
        [DebuggerNonUserCode]
        get
        {
          return _laserDriveCurrent;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 12)]
      public FSharpOption<double> palsAmplitude
      {
        [DebuggerNonUserCode]
        get
        {
          return _palsAmplitude;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 13)]
      public FSharpOption<double> eFieldCurrent
      {
        [DebuggerNonUserCode]
        get
        {
          return _eFieldCurrent;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 14)]
      public FSharpOption<double> eFieldVoltage
      {
        [DebuggerNonUserCode]
        get
        {
          return _eFieldVoltage;
        }
      }
      /// <summary>
      /// Stores every argument as given, with no validation. The fanSpeed array and the Acf are
      /// kept by reference.
      /// </summary>
      public DlsReading(double time, double integrationTime, double temperature, FSharpOption<double> systemTemperature, FSharpOption<double> benchTemperature, double dlsIntensity, double n2Pressure, bool acfIntegrationStart, Acf acf, FSharpOption<SlsReading> sls, FSharpOption<double[]> fanSpeed, FSharpOption<double> laserDriveCurrent, FSharpOption<double> palsAmplitude, FSharpOption<double> eFieldCurrent, FSharpOption<double> eFieldVoltage)
      {
        this._time = time;
        this._integrationTime = integrationTime;
        this._temperature = temperature;
        this._systemTemperature = systemTemperature;
        this._benchTemperature = benchTemperature;
        this._dlsIntensity = dlsIntensity;
        this._n2Pressure = n2Pressure;
        this._acfIntegrationStart = acfIntegrationStart;
        this._acf = acf;
        this._sls = sls;
        this._fanSpeed = fanSpeed;
        this._laserDriveCurrent = laserDriveCurrent;
        this._palsAmplitude = palsAmplitude;
        this._eFieldCurrent = eFieldCurrent;
        this._eFieldVoltage = eFieldVoltage;
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DlsReading, string>>(new PrintfFormat<FSharpFunc<DlsReading, string>, Unit, string, string, DlsReading>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Lexicographic ordering: each field is compared in turn, and the first non-zero result is
      /// returned, so a later field matters only when all earlier ones are equal. For example,
      /// readings with time 1.0 and 2.0 return -1 at the first step, whatever their other fields
      /// hold. If every field through _sls ties, the result comes from
      /// Readings.DlsReadingCompareRest.
      /// </summary>
      public int CompareTo(DlsReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            int num;
            // GenericComparer is read again before each double field; it is used only for the NaN
            // fallback below.
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            double num2 = _time;
            double num3 = obj._time;
            int num4;
            // Fast path for ordinary doubles: <, > and == settle every pair unless a NaN is
            // involved.
            if(num2 < num3)
            {
              num4 = -1;
            }
            else if(num2 > num3)
            {
              num4 = 1;
            }
            else if(num2 == num3)
            {
              num4 = 0;
            }
            else
            {
              // Reached only when a NaN makes all three tests false; the generic comparer then
              // decides the order.
              num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num2, num3);
            }

            num = num4;
            // Either sign returns at once; only an exact tie (0) moves the comparison on to
            // integrationTime.
            if(num < 0)
            {
              return num;
            }
            if(num > 0)
            {
              return num;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            num2 = _integrationTime;
            num3 = obj._integrationTime;
            int num5;
            if(num2 < num3)
            {
              num5 = -1;
            }
            else if(num2 > num3)
            {
              num5 = 1;
            }
            else if(num2 == num3)
            {
              num5 = 0;
            }
            else
            {
              num5 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num2, num3);
            }

            int num6 = num5;
            if(num6 < 0)
            {
              return num6;
            }
            if(num6 > 0)
            {
              return num6;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            num2 = _temperature;
            num3 = obj._temperature;
            int num7;
            if(num2 < num3)
            {
              num7 = -1;
            }
            else if(num2 > num3)
            {
              num7 = 1;
            }
            else if(num2 == num3)
            {
              num7 = 0;
            }
            else
            {
              num7 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num2, num3);
            }

            int num8 = num7;
            if(num8 < 0)
            {
              return num8;
            }
            if(num8 > 0)
            {
              return num8;
            }
            // Options are compared by the generic comparer: None against Some, or the wrapped
            // doubles when both are Some.
            int num9 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, _systemTemperature, obj._systemTemperature);
            if(num9 < 0)
            {
              return num9;
            }
            if(num9 > 0)
            {
              return num9;
            }
            int num10 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, _benchTemperature, obj._benchTemperature);
            if(num10 < 0)
            {
              return num10;
            }
            if(num10 > 0)
            {
              return num10;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            num2 = _dlsIntensity;
            num3 = obj._dlsIntensity;
            int num11;
            if(num2 < num3)
            {
              num11 = -1;
            }
            else if(num2 > num3)
            {
              num11 = 1;
            }
            else if(num2 == num3)
            {
              num11 = 0;
            }
            else
            {
              num11 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num2, num3);
            }

            int num12 = num11;
            if(num12 < 0)
            {
              return num12;
            }
            if(num12 > 0)
            {
              return num12;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            num2 = _n2Pressure;
            num3 = obj._n2Pressure;
            int num13;
            if(num2 < num3)
            {
              num13 = -1;
            }
            else if(num2 > num3)
            {
              num13 = 1;
            }
            else if(num2 == num3)
            {
              num13 = 0;
            }
            else
            {
              num13 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num2, num3);
            }

            int num14 = num13;
            if(num14 < 0)
            {
              return num14;
            }
            if(num14 > 0)
            {
              return num14;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            int num15;
            var num16 = _acfIntegrationStart;
            var num17 = obj._acfIntegrationStart;
            // Branch-free three-way compare of two bools as 0/1, using (a - b) & ~(a & b). true
            // against false gives (1 - 0) & ~0 = 1, false against true gives (0 - 1) & ~0 = -1,
            // and equal values give 0 because a - b is 0. So false sorts before true.
            unchecked
            {
              num15 = (((num16 ? 1 : 0) - (num17 ? 1 : 0)) & ~((num16 ? 1 : 0) & (num17 ? 1 : 0)));
            }
            if(num15 < 0)
            {
              return num15;
            }
            if(num15 > 0)
            {
              return num15;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            int num18;
            Acf acf = _acf;
            Acf acf2 = obj._acf;
            // Calls Acf's structural CompareTo, which orders Integrating before IntegrationDone
            // and then compares the arrays.
            num18 = acf.CompareTo((object)acf2, genericComparer);
            if(num18 < 0)
            {
              return num18;
            }
            if(num18 > 0)
            {
              return num18;
            }
            // The optional SlsReading is compared by the generic comparer, so None sorts before
            // Some.
            int num19 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, _sls, obj._sls);
            if(num19 < 0)
            {
              return num19;
            }
            if(num19 > 0)
            {
              return num19;
            }
            // Every field through _sls tied, so the final result is whatever
            // Readings.DlsReadingCompareRest returns for these two readings.
            return Readings.DlsReadingCompareRest(this, obj, null);
          }
          return 1;
        }
        if(obj != null)
        {
          return -1;
        }
        return 0;
      }
      public int CompareTo(object obj)
      {
        return CompareTo((DlsReading)obj);
      }
      /// <summary>
      /// Same field order and early-exit rule as CompareTo(DlsReading), but every NaN fallback and
      /// nested comparison uses the comparer passed in. Reading.CompareTo calls this overload for
      /// its Dls case.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        // The cast runs before the null checks, so an obj of another type throws
        // InvalidCastException here.
        DlsReading obj2 = (DlsReading)obj;
        if(this != null)
        {
          if((DlsReading)obj != null)
          {
            int num;
            double num2 = _time;
            double num3 = obj2._time;
            int num4;
            if(num2 < num3)
            {
              num4 = -1;
            }
            else if(num2 > num3)
            {
              num4 = 1;
            }
            else if(num2 == num3)
            {
              num4 = 0;
            }
            else
            {
              num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num2, num3);
            }

            num = num4;
            if(num < 0)
            {
              return num;
            }
            if(num > 0)
            {
              return num;
            }
            num2 = _integrationTime;
            num3 = obj2._integrationTime;
            int num5;
            if(num2 < num3)
            {
              num5 = -1;
            }
            else if(num2 > num3)
            {
              num5 = 1;
            }
            else if(num2 == num3)
            {
              num5 = 0;
            }
            else
            {
              num5 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num2, num3);
            }

            int num6 = num5;
            if(num6 < 0)
            {
              return num6;
            }
            if(num6 > 0)
            {
              return num6;
            }
            num2 = _temperature;
            num3 = obj2._temperature;
            int num7;
            if(num2 < num3)
            {
              num7 = -1;
            }
            else if(num2 > num3)
            {
              num7 = 1;
            }
            else if(num2 == num3)
            {
              num7 = 0;
            }
            else
            {
              num7 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num2, num3);
            }

            int num8 = num7;
            if(num8 < 0)
            {
              return num8;
            }
            if(num8 > 0)
            {
              return num8;
            }
            int num9 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _systemTemperature, obj2._systemTemperature);
            if(num9 < 0)
            {
              return num9;
            }
            if(num9 > 0)
            {
              return num9;
            }
            int num10 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _benchTemperature, obj2._benchTemperature);
            if(num10 < 0)
            {
              return num10;
            }
            if(num10 > 0)
            {
              return num10;
            }
            num2 = _dlsIntensity;
            num3 = obj2._dlsIntensity;
            int num11;
            if(num2 < num3)
            {
              num11 = -1;
            }
            else if(num2 > num3)
            {
              num11 = 1;
            }
            else if(num2 == num3)
            {
              num11 = 0;
            }
            else
            {
              num11 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num2, num3);
            }

            int num12 = num11;
            if(num12 < 0)
            {
              return num12;
            }
            if(num12 > 0)
            {
              return num12;
            }
            num2 = _n2Pressure;
            num3 = obj2._n2Pressure;
            int num13;
            if(num2 < num3)
            {
              num13 = -1;
            }
            else if(num2 > num3)
            {
              num13 = 1;
            }
            else if(num2 == num3)
            {
              num13 = 0;
            }
            else
            {
              num13 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num2, num3);
            }

            int num14 = num13;
            if(num14 < 0)
            {
              return num14;
            }
            if(num14 > 0)
            {
              return num14;
            }
            int num15;
            var num16 = _acfIntegrationStart;
            var num17 = obj2._acfIntegrationStart;
            unchecked
            {
              num15 = (((num16 ? 1 : 0) - (num17 ? 1 : 0)) & ~((num16 ? 1 : 0) & (num17 ? 1 : 0)));
            }
            if(num15 < 0)
            {
              return num15;
            }
            if(num15 > 0)
            {
              return num15;
            }
            int num18;
            Acf acf = _acf;
            Acf acf2 = obj2._acf;
            // Passes comp into Acf so its array comparison follows the same rules.
            num18 = acf.CompareTo((object)acf2, comp);
            if(num18 < 0)
            {
              return num18;
            }
            if(num18 > 0)
            {
              return num18;
            }
            int num19 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _sls, obj2._sls);
            if(num19 < 0)
            {
              return num19;
            }
            if(num19 > 0)
            {
              return num19;
            }
            // When every field through _sls ties, the comparison finishes in
            // Readings.DlsReadingCompareRestWith, which also receives comp.
            return Readings.DlsReadingCompareRestWith(comp, this, obj2, null);
          }
          return 1;
        }
        if((DlsReading)obj != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// Folds all fifteen fields in reverse declaration order, eFieldVoltage first and time last.
      /// Options, arrays and doubles hash through comp, the bool is added as 0 or 1, and Acf
      /// contributes its own hash, which includes its case.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if(this != null)
        {
          int num = 0;
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _eFieldVoltage) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _eFieldCurrent) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _palsAmplitude) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _laserDriveCurrent) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _fanSpeed) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _sls) + ((num << 6) + (num >> 2)));
          // Calls Acf.GetHashCode(comp) directly, so _acf must not be null here.
          num = -1640531527 + (_acf.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          // The flag is mixed in as 1 for true and 0 for false.
          num = -1640531527 + ((_acfIntegrationStart ? 1 : 0) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _n2Pressure) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _dlsIntensity) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _benchTemperature) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _systemTemperature) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _temperature) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _integrationTime) + ((num << 6) + (num >> 2)));
          // time is the last field folded in, and its step is returned without being stored in
          // num.
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _time) + ((num << 6) + (num >> 2)));
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Equality with a comparer over all fifteen fields in declaration order. Plain doubles use
      /// ==, so a NaN in any of them makes the readings unequal. Options, arrays and the nested
      /// SlsReading go through comp, and _acf goes through Acf.Equals(Acf, IEqualityComparer). The
      /// first mismatch returns false.
      /// </summary>
      public bool Equals(DlsReading obj, IEqualityComparer comp)
      {
        if(this != null)
        {
          if(obj != null)
          {
            if(_time == obj._time)
            {
              if(_integrationTime == obj._integrationTime)
              {
                if(_temperature == obj._temperature)
                {
                  if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _systemTemperature, obj._systemTemperature))
                  {
                    if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _benchTemperature, obj._benchTemperature))
                    {
                      if(_dlsIntensity == obj._dlsIntensity)
                      {
                        if(_n2Pressure == obj._n2Pressure)
                        {
                          if(_acfIntegrationStart == obj._acfIntegrationStart)
                          {
                            Acf acf = _acf;
                            Acf acf2 = obj._acf;
                            // This check depends on the case: an Integrating and an
                            // IntegrationDone with the same array are unequal.
                            if(acf.Equals(acf2, comp))
                            {
                              if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _sls, obj._sls))
                              {
                                if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _fanSpeed, obj._fanSpeed))
                                {
                                  if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _laserDriveCurrent, obj._laserDriveCurrent))
                                  {
                                    if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _palsAmplitude, obj._palsAmplitude))
                                    {
                                      if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _eFieldCurrent, obj._eFieldCurrent))
                                      {
                                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _eFieldVoltage, obj._eFieldVoltage);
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
        // Runs only when this is null: the result is true exactly when obj is null too.
        return !(obj != null);
      }
      public bool Equals(object obj, IEqualityComparer comp)
      {
        DlsReading dlsReading = obj as DlsReading;
        if(dlsReading != null)
        {
          return Equals(dlsReading, comp);
        }
        return false;
      }
      /// <summary>
      /// Equality behind IEquatable and Equals(object). Doubles use the NaN-tolerant three-way test
      /// (NaN matches NaN). Options and arrays use GenericEqualityERIntrinsic, which applies the
      /// same NaN rule, and _acf uses Acf.Equals(Acf). The nesting follows declaration order, and
      /// the first mismatch returns false.
      /// </summary>
      public bool Equals(DlsReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            double num = _time;
            double num2 = obj._time;
            bool flag3;
            // Same three-way double test as in SlsReading: equal values match, a NaN on this side
            // matches only a NaN on the other side, and anything else fails.
            if(num == num2)
            {
              flag3 = true;
            }
            else if(num != num)
            {
              flag3 = !(num2 == num2);
            }
            else
            {
              flag3 = false;
            }
            if(flag3)
            {
              num = _integrationTime;
              num2 = obj._integrationTime;
              bool flag4;
              if(num == num2)
              {
                flag4 = true;
              }
              else if(num != num)
              {
                flag4 = !(num2 == num2);
              }
              else
              {
                flag4 = false;
              }
              if(flag4)
              {
                num = _temperature;
                num2 = obj._temperature;
                bool flag5;
                if(num == num2)
                {
                  flag5 = true;
                }
                else if(num != num)
                {
                  flag5 = !(num2 == num2);
                }
                else
                {
                  flag5 = false;
                }
                if(flag5)
                {
                  // ER equality on options: None equals None, and two Some values match when the
                  // wrapped doubles do, with NaN counting as equal.
                  if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_systemTemperature, obj._systemTemperature))
                  {
                    if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_benchTemperature, obj._benchTemperature))
                    {
                      num = _dlsIntensity;
                      num2 = obj._dlsIntensity;
                      bool flag6;
                      if(num == num2)
                      {
                        flag6 = true;
                      }
                      else if(num != num)
                      {
                        flag6 = !(num2 == num2);
                      }
                      else
                      {
                        flag6 = false;
                      }
                      if(flag6)
                      {
                        num = _n2Pressure;
                        num2 = obj._n2Pressure;
                        bool flag7;
                        if(num == num2)
                        {
                          flag7 = true;
                        }
                        else if(num != num)
                        {
                          flag7 = !(num2 == num2);
                        }
                        else
                        {
                          flag7 = false;
                        }
                        if(flag7)
                        {
                          if(_acfIntegrationStart == obj._acfIntegrationStart)
                          {
                            // Acf.Equals(Acf) also compares the case first and then the array
                            // contents element by element.
                            if(_acf.Equals(obj._acf))
                            {
                              if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_sls, obj._sls))
                              {
                                if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_fanSpeed, obj._fanSpeed))
                                {
                                  if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_laserDriveCurrent, obj._laserDriveCurrent))
                                  {
                                    if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_palsAmplitude, obj._palsAmplitude))
                                    {
                                      if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_eFieldCurrent, obj._eFieldCurrent))
                                      {
                                        return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_eFieldVoltage, obj._eFieldVoltage);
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
        return !(obj != null);
      }
      public sealed override bool Equals(object obj)
      {
        DlsReading dlsReading = obj as DlsReading;
        if(dlsReading != null)
        {
          return Equals(dlsReading);
        }
        return false;
      }
    }
    /// <summary>
    /// Seven-field record with two arrays (lsDetectors, auxInputs) and an int counter. Once both
    /// sides are non-null, ordering goes entirely to Readings.MalsReadingCompare or
    /// MalsReadingCompareWith. Equals(MalsReading) checks only time itself before handing the rest
    /// to Readings.MalsReadingEqualsRest. Hashing and equality with a comparer are written out
    /// here.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class MalsReading : IEquatable<MalsReading>, IStructuralEquatable, IComparable<MalsReading>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _time;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _temperature;
      /// <summary>
      /// Array kept by reference; equality and hashing compare its contents.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double[] _lsDetectors;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _laserMonitor;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _forwardMonitor;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double[] _auxInputs;
      /// <summary>
      /// Plain int. It is hashed by its own value and compared with == in Equals(MalsReading,
      /// IEqualityComparer).
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _autoInjectCounter;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double time
      {
        [DebuggerNonUserCode]
        get
        {
          return _time;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double temperature
      {
        [DebuggerNonUserCode]
        get
        {
          return _temperature;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double[] lsDetectors
      {
        [DebuggerNonUserCode]
        get
        {
          return _lsDetectors;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double laserMonitor
      {
        [DebuggerNonUserCode]
        get
        {
          return _laserMonitor;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double forwardMonitor
      {
        [DebuggerNonUserCode]
        get
        {
          return _forwardMonitor;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double[] auxInputs
      {
        [DebuggerNonUserCode]
        get
        {
          return _auxInputs;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public int autoInjectCounter
      {
        [DebuggerNonUserCode]
        get
        {
          return _autoInjectCounter;
        }
      }
      /// <summary>
      /// DynamicDependency keeps MalsReading's fields and properties when the assembly is trimmed,
      /// since F# printing and reflection read them by reflection. The constructor stores each
      /// argument as given, with both arrays kept by reference.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MalsReading))]
      public MalsReading(double time, double temperature, double[] lsDetectors, double laserMonitor, double forwardMonitor, double[] auxInputs, int autoInjectCounter)
      {
        this._time = time;
        this._temperature = temperature;
        this._lsDetectors = lsDetectors;
        this._laserMonitor = laserMonitor;
        this._forwardMonitor = forwardMonitor;
        this._auxInputs = auxInputs;
        this._autoInjectCounter = autoInjectCounter;
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MalsReading, string>>(new PrintfFormat<FSharpFunc<MalsReading, string>, Unit, string, string, MalsReading>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Null sorts before any reading. Two non-null readings are ordered by
      /// Readings.MalsReadingCompare; this method adds only the null handling.
      /// </summary>
      public int CompareTo(MalsReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            return Readings.MalsReadingCompare(this, obj, null);
          }
          return 1;
        }
        if(obj != null)
        {
          return -1;
        }
        return 0;
      }
      public int CompareTo(object obj)
      {
        return CompareTo((MalsReading)obj);
      }
      /// <summary>
      /// Passes the caller's comparer on to Readings.MalsReadingCompareWith. Reading.CompareTo uses
      /// this overload for its Mals case.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        MalsReading obj2 = (MalsReading)obj;
        if(this != null)
        {
          if((MalsReading)obj != null)
          {
            return Readings.MalsReadingCompareWith(comp, this, obj2, null);
          }
          return 1;
        }
        if((MalsReading)obj != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// Reverse-order fold, with autoInjectCounter first and time last. With num starting at 0,
      /// the first step is just -1640531527 + autoInjectCounter; for example, a counter of 3 gives
      /// -1640531524 before auxInputs and the remaining fields are mixed in.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if(this != null)
        {
          int num = 0;
          num = -1640531527 + (_autoInjectCounter + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _auxInputs) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _forwardMonitor) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _laserMonitor) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _lsDetectors) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _temperature) + ((num << 6) + (num >> 2)));
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _time) + ((num << 6) + (num >> 2)));
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Checks all seven fields in declaration order. Doubles use ==, so NaN never matches, and
      /// arrays are compared element by element through comp.
      /// </summary>
      public bool Equals(MalsReading obj, IEqualityComparer comp)
      {
        if(this != null)
        {
          if(obj != null)
          {
            if(_time == obj._time)
            {
              if(_temperature == obj._temperature)
              {
                // The arrays are compared by contents through comp, not by reference.
                if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _lsDetectors, obj._lsDetectors))
                {
                  if(_laserMonitor == obj._laserMonitor)
                  {
                    if(_forwardMonitor == obj._forwardMonitor)
                    {
                      if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _auxInputs, obj._auxInputs))
                      {
                        return _autoInjectCounter == obj._autoInjectCounter;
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
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      public bool Equals(object obj, IEqualityComparer comp)
      {
        MalsReading objB = this;
        MalsReading malsReading = obj as MalsReading;
        if(malsReading != null)
        {
          return objB.Equals(malsReading, comp);
        }
        return false;
      }
      /// <summary>
      /// time is checked here with the NaN-tolerant three-way test. If it matches,
      /// Readings.MalsReadingEqualsRest judges the other six fields.
      /// </summary>
      public bool Equals(MalsReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            double num = _time;
            double num2 = obj._time;
            bool flag3;
            if(num == num2)
            {
              flag3 = true;
            }
            else if(num != num)
            {
              flag3 = !(num2 == num2);
            }
            else
            {
              flag3 = false;
            }
            if(flag3)
            {
              // Reached only after time has matched.
              return Readings.MalsReadingEqualsRest(this, obj, null);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      public sealed override bool Equals(object obj)
      {
        MalsReading malsReading = obj as MalsReading;
        if(malsReading != null)
        {
          return Equals(malsReading);
        }
        return false;
      }
    }
    /// <summary>
    /// Seven-field record: a time, the pump power state from DaemonTypes, an initialized flag, a
    /// flow ratio array, a flow rate and two pressure limits. Ordering goes entirely through
    /// Readings.HplcReadingCompare or HplcReadingCompareWith. Equals(HplcReading) checks time and
    /// pumpPower here and passes the rest to Readings.HplcReadingEqualsRest.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class HplcReading : IEquatable<HplcReading>, IStructuralEquatable, IComparable<HplcReading>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _time;
      /// <summary>
      /// Hashed as its int value and compared with == in both Equals overloads.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal DaemonTypes.PumpPowerState _pumpPower;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool _pumpInitialized;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double[] _flowRatios;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _flowRate;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _highPressureLimit;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _lowPressureLimit;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double time
      {
        [DebuggerNonUserCode]
        get
        {
          return _time;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public DaemonTypes.PumpPowerState pumpPower
      {
        [DebuggerNonUserCode]
        get
        {
          return _pumpPower;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public bool pumpInitialized
      {
        [DebuggerNonUserCode]
        get
        {
          return _pumpInitialized;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double[] flowRatios
      {
        [DebuggerNonUserCode]
        get
        {
          return _flowRatios;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double flowRate
      {
        [DebuggerNonUserCode]
        get
        {
          return _flowRate;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double highPressureLimit
      {
        [DebuggerNonUserCode]
        get
        {
          return _highPressureLimit;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public double lowPressureLimit
      {
        [DebuggerNonUserCode]
        get
        {
          return _lowPressureLimit;
        }
      }
      /// <summary>
      /// DynamicDependency keeps HplcReading's members when the assembly is trimmed. The
      /// constructor stores flowRatios by reference and checks no values.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(HplcReading))]
      public HplcReading(double time, DaemonTypes.PumpPowerState pumpPower, bool pumpInitialized, double[] flowRatios, double flowRate, double highPressureLimit, double lowPressureLimit)
      {
        this._time = time;
        this._pumpPower = pumpPower;
        this._pumpInitialized = pumpInitialized;
        this._flowRatios = flowRatios;
        this._flowRate = flowRate;
        this._highPressureLimit = highPressureLimit;
        this._lowPressureLimit = lowPressureLimit;
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<HplcReading, string>>(new PrintfFormat<FSharpFunc<HplcReading, string>, Unit, string, string, HplcReading>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Null ordering is handled here; non-null pairs go to Readings.HplcReadingCompare.
      /// </summary>
      public int CompareTo(HplcReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            return Readings.HplcReadingCompare(this, obj, null);
          }
          return 1;
        }
        if(obj != null)
        {
          return -1;
        }
        return 0;
      }
      public int CompareTo(object obj)
      {
        return CompareTo((HplcReading)obj);
      }
      public int CompareTo(object obj, IComparer comp)
      {
        HplcReading obj2 = (HplcReading)obj;
        if(this != null)
        {
          if((HplcReading)obj != null)
          {
            return Readings.HplcReadingCompareWith(comp, this, obj2, null);
          }
          return 1;
        }
        if((HplcReading)obj != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// Reverse fold from lowPressureLimit to time. pumpInitialized enters as 0 or 1 and pumpPower
      /// as its int value, both added without the comparer; the doubles and the flowRatios array
      /// use comp.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if(this != null)
        {
          int num = 0;
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _lowPressureLimit) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _highPressureLimit) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _flowRate) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _flowRatios) + ((num << 6) + (num >> 2)));
          num = -1640531527 + ((_pumpInitialized ? 1 : 0) + ((num << 6) + (num >> 2)));
          num = -1640531527 + ((int)_pumpPower + ((num << 6) + (num >> 2)));
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _time) + ((num << 6) + (num >> 2)));
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Checks fields in declaration order, using == for the doubles, pumpPower and the flag, and
      /// comp for flowRatios. Any NaN double makes the readings unequal.
      /// </summary>
      public bool Equals(HplcReading obj, IEqualityComparer comp)
      {
        if(this != null)
        {
          if(obj != null)
          {
            if(_time == obj._time)
            {
              if(_pumpPower == obj._pumpPower)
              {
                if(_pumpInitialized == obj._pumpInitialized)
                {
                  if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _flowRatios, obj._flowRatios))
                  {
                    if(_flowRate == obj._flowRate)
                    {
                      if(_highPressureLimit == obj._highPressureLimit)
                      {
                        return _lowPressureLimit == obj._lowPressureLimit;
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
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      public bool Equals(object obj, IEqualityComparer comp)
      {
        HplcReading objB = this;
        HplcReading hplcReading = obj as HplcReading;
        if(hplcReading != null)
        {
          return objB.Equals(hplcReading, comp);
        }
        return false;
      }
      /// <summary>
      /// Checks time (NaN matches NaN) and then pumpPower. Only after both match does
      /// Readings.HplcReadingEqualsRest see the pair.
      /// </summary>
      public bool Equals(HplcReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            double num = _time;
            double num2 = obj._time;
            bool flag3;
            if(num == num2)
            {
              flag3 = true;
            }
            else if(num != num)
            {
              flag3 = !(num2 == num2);
            }
            else
            {
              flag3 = false;
            }
            if(flag3)
            {
              if(_pumpPower == obj._pumpPower)
              {
                return Readings.HplcReadingEqualsRest(this, obj, null);
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      public sealed override bool Equals(object obj)
      {
        HplcReading hplcReading = obj as HplcReading;
        if(hplcReading != null)
        {
          return Equals(hplcReading);
        }
        return false;
      }
    }
    /// <summary>
    /// Thirteen-field record: six scalar doubles, four double arrays and three ints. Its
    /// comparison, equality and hash code is split between this class and Readings helpers.
    /// CompareTo compares time here and hands on the rest; GetHashCode calls
    /// Readings.ElsReadingHash; both Equals overloads check the leading fields here before handing
    /// off to Readings.ElsReadingEqualsRest or ElsReadingEqualsRestWith.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ElsReading : IEquatable<ElsReading>, IStructuralEquatable, IComparable<ElsReading>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _time;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _temperature;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _intensity;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _current;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _voltage;
      /// <summary>
      /// Arrays kept by reference; equality and hashing look at their contents.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double[] _currentData;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double[] _voltageData;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double[] _posData;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double[] _negData;
      /// <summary>
      /// The three int fields are hashed by their raw values in Readings.ElsReadingHash.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _numIntervalsLeft;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _numEFieldOscillations;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _palsAmplitude;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int _intervalNum;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double time
      {
        [DebuggerNonUserCode]
        get
        {
          return _time;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double temperature
      {
        [DebuggerNonUserCode]
        get
        {
          return _temperature;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double intensity
      {
        [DebuggerNonUserCode]
        get
        {
          return _intensity;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double current
      {
        [DebuggerNonUserCode]
        get
        {
          return _current;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double voltage
      {
        [DebuggerNonUserCode]
        get
        {
          return _voltage;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double[] currentData
      {
        [DebuggerNonUserCode]
        get
        {
          return _currentData;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public double[] voltageData
      {
        [DebuggerNonUserCode]
        get
        {
          return _voltageData;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public double[] posData
      {
        [DebuggerNonUserCode]
        get
        {
          return _posData;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 8)]
      public double[] negData
      {
        [DebuggerNonUserCode]
        get
        {
          return _negData;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 9)]
      public int numIntervalsLeft
      {
        [DebuggerNonUserCode]
        get
        {
          return _numIntervalsLeft;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 10)]
      public int numEFieldOscillations
      {
        [DebuggerNonUserCode]
        get
        {
          return _numEFieldOscillations;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 11)]
      public double palsAmplitude
      {
        [DebuggerNonUserCode]
        get
        {
          return _palsAmplitude;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 12)]
      public int intervalNum
      {
        [DebuggerNonUserCode]
        get
        {
          return _intervalNum;
        }
      }
      public ElsReading(double time, double temperature, double intensity, double current, double voltage, double[] currentData, double[] voltageData, double[] posData, double[] negData, int numIntervalsLeft, int numEFieldOscillations, double palsAmplitude, int intervalNum)
      {
        this._time = time;
        this._temperature = temperature;
        this._intensity = intensity;
        this._current = current;
        this._voltage = voltage;
        this._currentData = currentData;
        this._voltageData = voltageData;
        this._posData = posData;
        this._negData = negData;
        this._numIntervalsLeft = numIntervalsLeft;
        this._numEFieldOscillations = numEFieldOscillations;
        this._palsAmplitude = palsAmplitude;
        this._intervalNum = intervalNum;
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ElsReading, string>>(new PrintfFormat<FSharpFunc<ElsReading, string>, Unit, string, string, ElsReading>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Only time is compared here, with the usual three-way double test and the NaN fallback. A
      /// negative result returns at once. A zero or positive result is passed as the third argument
      /// to Readings.ElsReadingCompareRest, which produces the final answer.
      /// </summary>
      public int CompareTo(ElsReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            int num;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            double num2 = _time;
            double num3 = obj._time;
            int num4;
            if(num2 < num3)
            {
              num4 = -1;
            }
            else if(num2 > num3)
            {
              num4 = 1;
            }
            else if(num2 == num3)
            {
              num4 = 0;
            }
            else
            {
              num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num2, num3);
            }

            num = num4;
            if(num < 0)
            {
              return num;
            }
            // num is 0 or positive at this point, never negative.
            return Readings.ElsReadingCompareRest(this, obj, num, null);
          }
          return 1;
        }
        if(obj != null)
        {
          return -1;
        }
        return 0;
      }
      public int CompareTo(object obj)
      {
        return CompareTo((ElsReading)obj);
      }
      public int CompareTo(object obj, IComparer comp)
      {
        ElsReading obj2 = (ElsReading)obj;
        if(this != null)
        {
          // Only the null-this case is handled locally. Everything else, including a null obj, is
          // decided by Readings.ElsReadingCompareWith, which receives both the raw obj and its
          // cast form.
          return Readings.ElsReadingCompareWith(comp, this, obj, obj2, null);
        }
        if((ElsReading)obj != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// The fold itself is done by Readings.ElsReadingHash, in reverse field order from
      /// intervalNum to time.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if(this != null)
        {
          return Readings.ElsReadingHash(comp, this, null);
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Checks time, temperature, intensity and current with ==, so NaN never matches. The
      /// remaining fields are then passed, with comp, to Readings.ElsReadingEqualsRestWith.
      /// </summary>
      public bool Equals(ElsReading obj, IEqualityComparer comp)
      {
        if(this != null)
        {
          if(obj != null)
          {
            if(_time == obj._time)
            {
              if(_temperature == obj._temperature)
              {
                if(_intensity == obj._intensity)
                {
                  if(_current == obj._current)
                  {
                    return Readings.ElsReadingEqualsRestWith(this, obj, comp, null);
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
        return !(obj != null);
      }
      public bool Equals(object obj, IEqualityComparer comp)
      {
        ElsReading objB = this;
        ElsReading elsReading = obj as ElsReading;
        if(elsReading != null)
        {
          return objB.Equals(elsReading, comp);
        }
        return false;
      }
      /// <summary>
      /// Checks only time here, with NaN matching NaN, and leaves the other twelve fields to
      /// Readings.ElsReadingEqualsRest.
      /// </summary>
      public bool Equals(ElsReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            double num = _time;
            double num2 = obj._time;
            bool flag3;
            if(num == num2)
            {
              flag3 = true;
            }
            else if(num != num)
            {
              flag3 = !(num2 == num2);
            }
            else
            {
              flag3 = false;
            }
            if(flag3)
            {
              return Readings.ElsReadingEqualsRest(this, obj, null);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      public sealed override bool Equals(object obj)
      {
        ElsReading elsReading = obj as ElsReading;
        if(elsReading != null)
        {
          return Equals(elsReading);
        }
        return false;
      }
    }
    /// <summary>
    /// Seven-field record: time, two pressure values, two temperatures, a valve temperature array
    /// and a valve control power. CompareTo compares time and pressure here and hands the rest to
    /// Readings.PressurizationReadingCompareRest, and GetHashCode calls
    /// Readings.PressurizationReadingHash. Equals(PressurizationReading) checks time and pressure
    /// before calling Readings.PressurizationReadingEqualsRest, while the comparer overload checks
    /// all seven fields itself.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class PressurizationReading : IEquatable<PressurizationReading>, IStructuralEquatable, IComparable<PressurizationReading>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _time;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _pressure;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _highResolutionPressure;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _chassisTemperature;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _electronicsTemperature;
      /// <summary>
      /// Kept by reference; equality and hashing use its contents.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double[] _valveTemperatures;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _valveTempControlPower;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double time
      {
        [DebuggerNonUserCode]
        get
        {
          return _time;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double pressure
      {
        [DebuggerNonUserCode]
        get
        {
          return _pressure;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double highResolutionPressure
      {
        [DebuggerNonUserCode]
        get
        {
          return _highResolutionPressure;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double chassisTemperature
      {
        [DebuggerNonUserCode]
        get
        {
          return _chassisTemperature;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double electronicsTemperature
      {
        [DebuggerNonUserCode]
        get
        {
          return _electronicsTemperature;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public double[] valveTemperatures
      {
        [DebuggerNonUserCode]
        get
        {
          return _valveTemperatures;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public double valveTempControlPower
      {
        [DebuggerNonUserCode]
        get
        {
          return _valveTempControlPower;
        }
      }
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PressurizationReading))]
      public PressurizationReading(double time, double pressure, double highResolutionPressure, double chassisTemperature, double electronicsTemperature, double[] valveTemperatures, double valveTempControlPower)
      {
        this._time = time;
        this._pressure = pressure;
        this._highResolutionPressure = highResolutionPressure;
        this._chassisTemperature = chassisTemperature;
        this._electronicsTemperature = electronicsTemperature;
        this._valveTemperatures = valveTemperatures;
        this._valveTempControlPower = valveTempControlPower;
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PressurizationReading, string>>(new PrintfFormat<FSharpFunc<PressurizationReading, string>, Unit, string, string, PressurizationReading>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Compares time and returns on any difference, then compares pressure. A negative pressure
      /// result returns here; zero or positive goes as the fourth argument to
      /// Readings.PressurizationReadingCompareRest. For example, equal times with pressures 2.0 and
      /// 1.5 give num6 = 1, which is passed on rather than returned.
      /// </summary>
      public int CompareTo(PressurizationReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            int num;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            double num2 = _time;
            double num3 = obj._time;
            int num4;
            if(num2 < num3)
            {
              num4 = -1;
            }
            else if(num2 > num3)
            {
              num4 = 1;
            }
            else if(num2 == num3)
            {
              num4 = 0;
            }
            else
            {
              num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num2, num3);
            }

            num = num4;
            // A time difference in either direction settles the order; only a tie reaches
            // pressure.
            if(num < 0)
            {
              return num;
            }
            if(num > 0)
            {
              return num;
            }
            genericComparer = LanguagePrimitives.GenericComparer;
            num2 = _pressure;
            num3 = obj._pressure;
            int num5;
            if(num2 < num3)
            {
              num5 = -1;
            }
            else if(num2 > num3)
            {
              num5 = 1;
            }
            else if(num2 == num3)
            {
              num5 = 0;
            }
            else
            {
              num5 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num2, num3);
            }

            int num6 = num5;
            if(num6 < 0)
            {
              return num6;
            }
            return Readings.PressurizationReadingCompareRest(this, obj, num6, null);
          }
          return 1;
        }
        if(obj != null)
        {
          return -1;
        }
        return 0;
      }
      public int CompareTo(object obj)
      {
        return CompareTo((PressurizationReading)obj);
      }
      /// <summary>
      /// Same steps as CompareTo(PressurizationReading), with comp used for the NaN fallbacks and
      /// passed to Readings.PressurizationReadingCompareRestWith.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        PressurizationReading obj2 = (PressurizationReading)obj;
        if(this != null)
        {
          if((PressurizationReading)obj != null)
          {
            int num;
            double num2 = _time;
            double num3 = obj2._time;
            int num4;
            if(num2 < num3)
            {
              num4 = -1;
            }
            else if(num2 > num3)
            {
              num4 = 1;
            }
            else if(num2 == num3)
            {
              num4 = 0;
            }
            else
            {
              num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num2, num3);
            }

            num = num4;
            if(num < 0)
            {
              return num;
            }
            if(num > 0)
            {
              return num;
            }
            num2 = _pressure;
            num3 = obj2._pressure;
            int num5;
            if(num2 < num3)
            {
              num5 = -1;
            }
            else if(num2 > num3)
            {
              num5 = 1;
            }
            else if(num2 == num3)
            {
              num5 = 0;
            }
            else
            {
              num5 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num2, num3);
            }

            int num6 = num5;
            if(num6 < 0)
            {
              return num6;
            }
            return Readings.PressurizationReadingCompareRestWith(comp, this, obj2, num6, null);
          }
          return 1;
        }
        if((PressurizationReading)obj != null)
        {
          return -1;
        }
        return 0;
      }
      public int GetHashCode(IEqualityComparer comp)
      {
        if(this != null)
        {
          return Readings.PressurizationReadingHash(comp, this, null);
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Checks all seven fields in declaration order. Doubles use ==, so a NaN field gives false,
      /// and the valve temperature array is compared by contents through comp.
      /// </summary>
      public bool Equals(PressurizationReading obj, IEqualityComparer comp)
      {
        if(this != null)
        {
          if(obj != null)
          {
            if(_time == obj._time)
            {
              if(_pressure == obj._pressure)
              {
                if(_highResolutionPressure == obj._highResolutionPressure)
                {
                  if(_chassisTemperature == obj._chassisTemperature)
                  {
                    if(_electronicsTemperature == obj._electronicsTemperature)
                    {
                      if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _valveTemperatures, obj._valveTemperatures))
                      {
                        return _valveTempControlPower == obj._valveTempControlPower;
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
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      public bool Equals(object obj, IEqualityComparer comp)
      {
        PressurizationReading objB = this;
        PressurizationReading pressurizationReading = obj as PressurizationReading;
        if(pressurizationReading != null)
        {
          return objB.Equals(pressurizationReading, comp);
        }
        return false;
      }
      /// <summary>
      /// time and pressure are checked with the NaN-tolerant test;
      /// Readings.PressurizationReadingEqualsRest judges the remaining five fields.
      /// </summary>
      public bool Equals(PressurizationReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            double num = _time;
            double num2 = obj._time;
            bool flag3;
            if(num == num2)
            {
              flag3 = true;
            }
            else if(num != num)
            {
              flag3 = !(num2 == num2);
            }
            else
            {
              flag3 = false;
            }
            if(flag3)
            {
              num = _pressure;
              num2 = obj._pressure;
              bool flag4;
              if(num == num2)
              {
                flag4 = true;
              }
              else if(num != num)
              {
                flag4 = !(num2 == num2);
              }
              else
              {
                flag4 = false;
              }
              if(flag4)
              {
                return Readings.PressurizationReadingEqualsRest(this, obj, null);
              }
              return false;
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      public sealed override bool Equals(object obj)
      {
        PressurizationReading pressurizationReading = obj as PressurizationReading;
        if(pressurizationReading != null)
        {
          return Equals(pressurizationReading);
        }
        return false;
      }
    }
    /// <summary>
    /// Five-field record: time, pressure, ripple, floatRate and a uv array. Comparison goes through
    /// Readings.HplcConnectReadingCompare and HplcConnectReadingCompareWith, and
    /// Equals(HplcConnectReading) goes through Readings.HplcConnectReadingEquals. Hashing and
    /// equality with a comparer are written out here.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class HplcConnectReading : IEquatable<HplcConnectReading>, IStructuralEquatable, IComparable<HplcConnectReading>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _time;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _pressure;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _ripple;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double _floatRate;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double[] _uv;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public double time
      {
        [DebuggerNonUserCode]
        get
        {
          return _time;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public double pressure
      {
        [DebuggerNonUserCode]
        get
        {
          return _pressure;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public double ripple
      {
        [DebuggerNonUserCode]
        get
        {
          return _ripple;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double floatRate
      {
        [DebuggerNonUserCode]
        get
        {
          return _floatRate;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double[] uv
      {
        [DebuggerNonUserCode]
        get
        {
          return _uv;
        }
      }
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(HplcConnectReading))]
      public HplcConnectReading(double time, double pressure, double ripple, double floatRate, double[] uv)
      {
        this._time = time;
        this._pressure = pressure;
        this._ripple = ripple;
        this._floatRate = floatRate;
        this._uv = uv;
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<HplcConnectReading, string>>(new PrintfFormat<FSharpFunc<HplcConnectReading, string>, Unit, string, string, HplcConnectReading>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Only the null-this case is settled here. For a non-null this, the result comes from
      /// Readings.HplcConnectReadingCompare, whether obj is null or not.
      /// </summary>
      public int CompareTo(HplcConnectReading obj)
      {
        if(this != null)
        {
          return Readings.HplcConnectReadingCompare(this, obj, null);
        }
        if(obj != null)
        {
          return -1;
        }
        return 0;
      }
      public int CompareTo(object obj)
      {
        return CompareTo((HplcConnectReading)obj);
      }
      /// <summary>
      /// Same split as CompareTo(HplcConnectReading). The helper
      /// Readings.HplcConnectReadingCompareWith receives comp, the raw obj and its cast form.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        HplcConnectReading obj2 = (HplcConnectReading)obj;
        if(this != null)
        {
          return Readings.HplcConnectReadingCompareWith(comp, this, obj, obj2, null);
        }
        if((HplcConnectReading)obj != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// Reverse fold: the uv array first, then floatRate, ripple and pressure, with time added
      /// last.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if(this != null)
        {
          int num = 0;
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _uv) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _floatRate) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _ripple) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _pressure) + ((num << 6) + (num >> 2)));
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _time) + ((num << 6) + (num >> 2)));
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// The four scalar doubles are compared with ==, so NaN makes the readings unequal; the uv
      /// array is then compared by contents through comp.
      /// </summary>
      public bool Equals(HplcConnectReading obj, IEqualityComparer comp)
      {
        if(this != null)
        {
          if(obj != null)
          {
            if(_time == obj._time)
            {
              if(_pressure == obj._pressure)
              {
                if(_ripple == obj._ripple)
                {
                  if(_floatRate == obj._floatRate)
                  {
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _uv, obj._uv);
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
        return !(obj != null);
      }
      public bool Equals(object obj, IEqualityComparer comp)
      {
        HplcConnectReading hplcConnectReading = obj as HplcConnectReading;
        if(hplcConnectReading != null)
        {
          return Equals(hplcConnectReading, comp);
        }
        return false;
      }
      /// <summary>
      /// Null handling happens here; two non-null readings are compared by
      /// Readings.HplcConnectReadingEquals.
      /// </summary>
      public bool Equals(HplcConnectReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            return Readings.HplcConnectReadingEquals(this, obj, null);
          }
          return false;
        }
        return !(obj != null);
      }
      public sealed override bool Equals(object obj)
      {
        HplcConnectReading hplcConnectReading = obj as HplcConnectReading;
        if(hplcConnectReading != null)
        {
          return Equals(hplcConnectReading);
        }
        return false;
      }
    }
    /// <summary>
    /// Two-field record: an optional taskID and a byte array, jpegBytes. Ordering, equality and
    /// hashing are all written out here: taskID first, then the byte array, both through the F#
    /// generic helpers.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class CameraReading : IEquatable<CameraReading>, IStructuralEquatable, IComparable<CameraReading>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// None or Some id; F# ordering puts None before any Some.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpOption<int> _taskID;
      /// <summary>
      /// Byte array kept by reference. Ordering and equality walk its contents rather than
      /// comparing references.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal byte[] _jpegBytes;
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public FSharpOption<int> taskID
      {
        [DebuggerNonUserCode]
        get
        {
          return _taskID;
        }
      }
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public byte[] jpegBytes
      {
        [DebuggerNonUserCode]
        get
        {
          return _jpegBytes;
        }
      }
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CameraReading))]
      public CameraReading(FSharpOption<int> taskID, byte[] jpegBytes)
      {
        this._taskID = taskID;
        this._jpegBytes = jpegBytes;
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CameraReading, string>>(new PrintfFormat<FSharpFunc<CameraReading, string>, Unit, string, string, CameraReading>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders by taskID and, only on a tie, by the byte arrays under F#'s generic comparer. Null
      /// sorts before any reading.
      /// </summary>
      public int CompareTo(CameraReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, _taskID, obj._taskID);
            if(num < 0)
            {
              return num;
            }
            if(num > 0)
            {
              return num;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, _jpegBytes, obj._jpegBytes);
          }
          return 1;
        }
        if(obj != null)
        {
          return -1;
        }
        return 0;
      }
      public int CompareTo(object obj)
      {
        return CompareTo((CameraReading)obj);
      }
      public int CompareTo(object obj, IComparer comp)
      {
        CameraReading obj2 = (CameraReading)obj;
        if(this != null)
        {
          if((CameraReading)obj != null)
          {
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _taskID, obj2._taskID);
            if(num < 0)
            {
              return num;
            }
            if(num > 0)
            {
              return num;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, _jpegBytes, obj2._jpegBytes);
          }
          return 1;
        }
        if((CameraReading)obj != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// jpegBytes is folded first and taskID last. With num at 0, the first step is -1640531527
      /// plus the hash of the bytes.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if(this != null)
        {
          int num = 0;
          num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _jpegBytes) + ((num << 6) + (num >> 2)));
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _taskID) + ((num << 6) + (num >> 2)));
        }
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Checks that the task ids are equal through comp, then compares the byte arrays element by
      /// element.
      /// </summary>
      public bool Equals(CameraReading obj, IEqualityComparer comp)
      {
        if(this != null)
        {
          if(obj != null)
          {
            if(LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _taskID, obj._taskID))
            {
              return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _jpegBytes, obj._jpegBytes);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      public bool Equals(object obj, IEqualityComparer comp)
      {
        CameraReading cameraReading = obj as CameraReading;
        if(cameraReading != null)
        {
          return Equals(cameraReading, comp);
        }
        return false;
      }
      /// <summary>
      /// ER equality on both fields: the options are compared by their wrapped ids and the arrays
      /// by their elements.
      /// </summary>
      public bool Equals(CameraReading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            if(LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_taskID, obj._taskID))
            {
              return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_jpegBytes, obj._jpegBytes);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      public sealed override bool Equals(object obj)
      {
        CameraReading cameraReading = obj as CameraReading;
        if(cameraReading != null)
        {
          return Equals(cameraReading);
        }
        return false;
      }
    }
    /// <summary>
    /// Union over the channel readings. Each nested case class wraps one payload and passes its
    /// fixed tag (Dls 0 through CameraImage 7) to the base constructor, which stores it in _tag.
    /// Equality, ordering and hashing switch on that tag and then call the payload's own structural
    /// members. Different cases are never equal, and they are ordered by the difference of their
    /// tags.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Reading : IEquatable<Reading>, IStructuralEquatable, IComparable<Reading>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Case 0, wrapping a DlsReading. Code outside the assembly creates it through
      /// Reading.NewDls.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(DlsDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Dls : Reading
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DlsReading item;
        /// <summary>
        /// base(0) sets the tag that IsDls, the switches and the hash all depend on; tags must stay
        /// distinct across the cases.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        internal Dls(DlsReading item) : base(0)
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public DlsReading Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Case 1, with a MalsReading payload.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(MalsDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Mals : Reading
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly MalsReading item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        internal Mals(MalsReading item) : base(1)
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public MalsReading Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Case 2, with an HplcReading payload.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(HplcDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Hplc : Reading
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly HplcReading item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        internal Hplc(HplcReading item) : base(2)
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public HplcReading Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Case 3, with an ElsReading payload.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(ElsDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Els : Reading
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ElsReading item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        internal Els(ElsReading item) : base(3)
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public ElsReading Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Case 4. This is the only case whose payload is a bare double rather than a record, so
      /// comparison, equality and hashing handle it inline.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(ConductivityDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Conductivity : Reading
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        internal Conductivity(double item) : base(4)
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public double Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Case 5, with a PressurizationReading payload.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(PressurizationDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class Pressurization : Reading
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PressurizationReading item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        internal Pressurization(PressurizationReading item) : base(5)
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public PressurizationReading Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Case 6, with an HplcConnectReading payload.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(HplcConnectDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class HplcConnect : Reading
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly HplcConnectReading item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        internal HplcConnect(HplcConnectReading item) : base(6)
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public HplcConnectReading Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Case 7, with a CameraReading payload.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerTypeProxy(typeof(CameraImageDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      public class CameraImage : Reading
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly CameraReading item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        internal CameraImage(CameraReading item) : base(7)
        {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public CameraReading Item
        {
          [DebuggerNonUserCode]
          get
          {
            return item;
          }
        }
      }
      /// <summary>
      /// Set once by the case class's constructor. CompareTo and Equals compare it directly before
      /// any cast, so the casts in each switch branch match the actual runtime type.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// Internal, so only classes in this assembly can add cases; each case shown passes its own
      /// constant.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
      [DebuggerNonUserCode]
      internal Reading(int _tag)
      {
        this._tag = _tag;
      }
      /// <summary>
      /// The public factories are how code outside the assembly builds each case. None of them
      /// checks the payload for null.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static Reading NewDls(DlsReading item)
      {
        return new Dls(item);
      }
      /// <summary>
      /// Like the other Is properties, this compares the stored tag instead of testing the type.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsDls
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 0;
        }
      }
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      public static Reading NewMals(MalsReading item)
      {
        return new Mals(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsMals
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 1;
        }
      }
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static Reading NewHplc(HplcReading item)
      {
        return new Hplc(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsHplc
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 2;
        }
      }
      [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
      public static Reading NewEls(ElsReading item)
      {
        return new Els(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsEls
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 3;
        }
      }
      [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
      public static Reading NewConductivity(double item)
      {
        return new Conductivity(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsConductivity
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 4;
        }
      }
      [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
      public static Reading NewPressurization(PressurizationReading item)
      {
        return new Pressurization(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsPressurization
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 5;
        }
      }
      [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
      public static Reading NewHplcConnect(HplcConnectReading item)
      {
        return new HplcConnect(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsHplcConnect
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 6;
        }
      }
      [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
      public static Reading NewCameraImage(CameraReading item)
      {
        return new CameraImage(item);
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsCameraImage
      {
        [DebuggerNonUserCode]
        get
        {
          return Tag == 7;
        }
      }
      /// <summary>
      /// Returns the stored tag, which is 0 through 7 for the cases shown.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          return _tag;
        }
      }
      /// <summary>
      /// DebuggerDisplay text using F# %+0.8A formatting.
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Reading, string>>(new PrintfFormat<FSharpFunc<Reading, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      /// <summary>
      /// Prints the case name and its payload through F# %+A structured formatting.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Reading, string>>(new PrintfFormat<FSharpFunc<Reading, string>, Unit, string, string, Reading>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders by tag first and payload second. Different cases return the tag difference; for
      /// example, a Dls (0) against a CameraImage (7) gives -7. Matching cases call the payload's
      /// IStructuralComparable CompareTo with F#'s GenericComparer, so Reading ordering follows
      /// each record's own field order. Null sorts before any value.
      /// </summary>
      public int CompareTo(Reading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            // Compared through the fields rather than Tag, and before any cast; the casts below
            // happen only once both tags match.
            int num = _tag;
            int num2 = obj._tag;
            if(num == num2)
            {
              switch(Tag)
              {
                case 0:
                  {
                    Dls dls = (Dls)(object)this;
                    Dls dls2 = (Dls)(object)obj;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    DlsReading dlsReading = dls.item;
                    DlsReading obj2 = dls2.item;
                    return dlsReading.CompareTo((object)obj2, genericComparer);
                  }
                case 1:
                  {
                    Mals mals = (Mals)(object)this;
                    Mals mals2 = (Mals)(object)obj;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    MalsReading malsReading = mals.item;
                    MalsReading obj2 = mals2.item;
                    return malsReading.CompareTo((object)obj2, genericComparer);
                  }
                case 2:
                  {
                    Hplc hplc = (Hplc)(object)this;
                    Hplc hplc2 = (Hplc)(object)obj;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    HplcReading hplcReading = hplc.item;
                    HplcReading obj2 = hplc2.item;
                    return hplcReading.CompareTo((object)obj2, genericComparer);
                  }
                case 3:
                  {
                    Els els = (Els)(object)this;
                    Els els2 = (Els)(object)obj;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    ElsReading elsReading = els.item;
                    ElsReading obj2 = els2.item;
                    return elsReading.CompareTo((object)obj2, genericComparer);
                  }
                // Conductivity's double is compared inline: <, > and == cover ordinary values, and
                // the generic comparer settles NaN.
                case 4:
                  {
                    Conductivity conductivity = (Conductivity)(object)this;
                    Conductivity conductivity2 = (Conductivity)(object)obj;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    double num3 = conductivity.item;
                    double num4 = conductivity2.item;
                    if(num3 < num4)
                    {
                      return -1;
                    }
                    if(num3 > num4)
                    {
                      return 1;
                    }
                    if(num3 == num4)
                    {
                      return 0;
                    }
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num3, num4);
                  }
                case 5:
                  {
                    Pressurization pressurization = (Pressurization)(object)this;
                    Pressurization pressurization2 = (Pressurization)(object)obj;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    PressurizationReading pressurizationReading = pressurization.item;
                    PressurizationReading obj2 = pressurization2.item;
                    return pressurizationReading.CompareTo((object)obj2, genericComparer);
                  }
                case 6:
                  {
                    HplcConnect hplcConnect = (HplcConnect)(object)this;
                    HplcConnect hplcConnect2 = (HplcConnect)(object)obj;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    HplcConnectReading hplcConnectReading = hplcConnect.item;
                    HplcConnectReading obj2 = hplcConnect2.item;
                    return hplcConnectReading.CompareTo((object)obj2, genericComparer);
                  }
                case 7:
                  {
                    CameraImage cameraImage = (CameraImage)(object)this;
                    CameraImage cameraImage2 = (CameraImage)(object)obj;
                    IComparer genericComparer = LanguagePrimitives.GenericComparer;
                    CameraReading cameraReading = cameraImage.item;
                    CameraReading obj2 = cameraImage2.item;
                    return cameraReading.CompareTo((object)obj2, genericComparer);
                  }
              }
              // Code after the switch runs only if the tag were outside 0..7, in which case both
              // sides are treated as Dls.
              Dls dls3 = (Dls)(object)this;
              Dls dls4 = (Dls)(object)obj;
              IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
              DlsReading item = dls3.item;
              DlsReading obj3 = dls4.item;
              return item.CompareTo((object)obj3, genericComparer2);
            }
            // The tags differ, so the result's size is the tag gap, not just -1 or 1.
            return num - num2;
          }
          return 1;
        }
        if(obj != null)
        {
          return -1;
        }
        return 0;
      }
      public int CompareTo(object obj)
      {
        return CompareTo((Reading)obj);
      }
      /// <summary>
      /// Same tag-then-payload order as CompareTo(Reading), but the caller's comparer is passed
      /// into each payload comparison and into the Conductivity NaN fallback.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        Reading reading = (Reading)obj;
        if(this != null)
        {
          if((Reading)obj != null)
          {
            int num = _tag;
            int num2 = reading._tag;
            if(num == num2)
            {
              switch(Tag)
              {
                case 0:
                  {
                    Dls dls = (Dls)(object)this;
                    Dls dls2 = (Dls)(object)reading;
                    DlsReading dlsReading = dls.item;
                    DlsReading obj2 = dls2.item;
                    return dlsReading.CompareTo((object)obj2, comp);
                  }
                case 1:
                  {
                    Mals mals = (Mals)(object)this;
                    Mals mals2 = (Mals)(object)reading;
                    MalsReading malsReading = mals.item;
                    MalsReading obj2 = mals2.item;
                    return malsReading.CompareTo((object)obj2, comp);
                  }
                case 2:
                  {
                    Hplc hplc = (Hplc)(object)this;
                    Hplc hplc2 = (Hplc)(object)reading;
                    HplcReading hplcReading = hplc.item;
                    HplcReading obj2 = hplc2.item;
                    return hplcReading.CompareTo((object)obj2, comp);
                  }
                case 3:
                  {
                    Els els = (Els)(object)this;
                    Els els2 = (Els)(object)reading;
                    ElsReading elsReading = els.item;
                    ElsReading obj2 = els2.item;
                    return elsReading.CompareTo((object)obj2, comp);
                  }
                case 4:
                  {
                    Conductivity conductivity = (Conductivity)(object)this;
                    Conductivity conductivity2 = (Conductivity)(object)reading;
                    double num3 = conductivity.item;
                    double num4 = conductivity2.item;
                    if(num3 < num4)
                    {
                      return -1;
                    }
                    if(num3 > num4)
                    {
                      return 1;
                    }
                    if(num3 == num4)
                    {
                      return 0;
                    }
                    return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num3, num4);
                  }
                case 5:
                  {
                    Pressurization pressurization = (Pressurization)(object)this;
                    Pressurization pressurization2 = (Pressurization)(object)reading;
                    PressurizationReading pressurizationReading = pressurization.item;
                    PressurizationReading obj2 = pressurization2.item;
                    return pressurizationReading.CompareTo((object)obj2, comp);
                  }
                case 6:
                  {
                    HplcConnect hplcConnect = (HplcConnect)(object)this;
                    HplcConnect hplcConnect2 = (HplcConnect)(object)reading;
                    HplcConnectReading hplcConnectReading = hplcConnect.item;
                    HplcConnectReading obj2 = hplcConnect2.item;
                    return hplcConnectReading.CompareTo((object)obj2, comp);
                  }
                case 7:
                  {
                    CameraImage cameraImage = (CameraImage)(object)this;
                    CameraImage cameraImage2 = (CameraImage)(object)reading;
                    CameraReading cameraReading = cameraImage.item;
                    CameraReading obj2 = cameraImage2.item;
                    return cameraReading.CompareTo((object)obj2, comp);
                  }
              }
              Dls dls3 = (Dls)(object)this;
              Dls dls4 = (Dls)(object)reading;
              DlsReading item = dls3.item;
              DlsReading obj3 = dls4.item;
              return item.CompareTo((object)obj3, comp);
            }
            return num - num2;
          }
          return 1;
        }
        if((Reading)obj != null)
        {
          return -1;
        }
        return 0;
      }
      /// <summary>
      /// Sets num to the tag, then folds in the payload's hash once. The tag term is (tag &lt;&lt;
      /// 6) + (tag &gt;&gt; 2): 0 for Dls, 64 for Mals, 128 for Hplc, 192 for Els, 257 for
      /// Conductivity (256 + 1), 321 for Pressurization, 385 for HplcConnect and 449 for
      /// CameraImage. Payloads with equal hashes in different cases therefore still get different
      /// results.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if(this != null)
        {
          int num = 0;
          switch(Tag)
          {
            case 0:
              {
                Dls dls = (Dls)(object)this;
                num = 0;
                num = -1640531527 + (dls.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
              }
            case 1:
              {
                Mals mals = (Mals)(object)this;
                num = 1;
                num = -1640531527 + (mals.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
              }
            case 2:
              {
                Hplc hplc = (Hplc)(object)this;
                num = 2;
                num = -1640531527 + (hplc.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
              }
            case 3:
              {
                Els els = (Els)(object)this;
                num = 3;
                num = -1640531527 + (els.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
              }
            case 4:
              {
                Conductivity conductivity = (Conductivity)(object)this;
                num = 4;
                // Conductivity has no record to call, so its double is hashed through comp
                // directly.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, conductivity.item) + ((num << 6) + (num >> 2)));
                return num;
              }
            case 5:
              {
                Pressurization pressurization = (Pressurization)(object)this;
                num = 5;
                num = -1640531527 + (pressurization.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
              }
            case 6:
              {
                HplcConnect hplcConnect = (HplcConnect)(object)this;
                num = 6;
                num = -1640531527 + (hplcConnect.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
              }
            case 7:
              {
                CameraImage cameraImage = (CameraImage)(object)this;
                num = 7;
                num = -1640531527 + (cameraImage.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
              }
          }
        }
        // Reached for a null this or a tag outside 0..7; both hash to 0.
        return 0;
      }
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// The tags must match; the payloads are then compared with their comparer-taking Equals.
      /// Different cases never equal each other, whatever their payloads hold.
      /// </summary>
      public bool Equals(Reading obj, IEqualityComparer comp)
      {
        if(this != null)
        {
          if(obj != null)
          {
            int num = _tag;
            int num2 = obj._tag;
            if(num == num2)
            {
              switch(Tag)
              {
                case 0:
                  {
                    Dls dls = (Dls)(object)this;
                    Dls dls2 = (Dls)(object)obj;
                    DlsReading obj2 = dls.item;
                    DlsReading obj3 = dls2.item;
                    return obj2.Equals(obj3, comp);
                  }
                case 1:
                  {
                    Mals mals = (Mals)(object)this;
                    Mals mals2 = (Mals)(object)obj;
                    MalsReading obj2 = mals.item;
                    MalsReading obj3 = mals2.item;
                    return obj2.Equals(obj3, comp);
                  }
                case 2:
                  {
                    Hplc hplc = (Hplc)(object)this;
                    Hplc hplc2 = (Hplc)(object)obj;
                    HplcReading obj2 = hplc.item;
                    HplcReading obj3 = hplc2.item;
                    return obj2.Equals(obj3, comp);
                  }
                case 3:
                  {
                    Els els = (Els)(object)this;
                    Els els2 = (Els)(object)obj;
                    ElsReading obj2 = els.item;
                    ElsReading obj3 = els2.item;
                    return obj2.Equals(obj3, comp);
                  }
                case 4:
                  {
                    Conductivity conductivity = (Conductivity)(object)this;
                    Conductivity conductivity2 = (Conductivity)(object)obj;
                    // == on the doubles, so a NaN conductivity is not equal to itself under this
                    // overload.
                    return conductivity.item == conductivity2.item;
                  }
                case 5:
                  {
                    Pressurization pressurization = (Pressurization)(object)this;
                    Pressurization pressurization2 = (Pressurization)(object)obj;
                    PressurizationReading objA = pressurization.item;
                    PressurizationReading objB = pressurization2.item;
                    return objA.Equals(objB, comp);
                  }
                case 6:
                  {
                    HplcConnect hplcConnect = (HplcConnect)(object)this;
                    HplcConnect hplcConnect2 = (HplcConnect)(object)obj;
                    HplcConnectReading objA = hplcConnect.item;
                    HplcConnectReading objB = hplcConnect2.item;
                    return objA.Equals(objB, comp);
                  }
                case 7:
                  {
                    CameraImage cameraImage = (CameraImage)(object)this;
                    CameraImage cameraImage2 = (CameraImage)(object)obj;
                    CameraReading objA = cameraImage.item;
                    CameraReading objB = cameraImage2.item;
                    return objA.Equals(objB, comp);
                  }
              }
              Dls dls3 = (Dls)(object)this;
              Dls dls4 = (Dls)(object)obj;
              DlsReading objA2 = dls3.item;
              DlsReading objB2 = dls4.item;
              return objA2.Equals(objB2, comp);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      public bool Equals(object obj, IEqualityComparer comp)
      {
        Reading reading = obj as Reading;
        if(reading != null)
        {
          return Equals(reading, comp);
        }
        return false;
      }
      /// <summary>
      /// Same tag check, then each payload's NaN-tolerant Equals; Equals(object) uses this
      /// overload.
      /// </summary>
      public bool Equals(Reading obj)
      {
        if(this != null)
        {
          if(obj != null)
          {
            int num = _tag;
            int num2 = obj._tag;
            if(num == num2)
            {
              switch(Tag)
              {
                case 0:
                  {
                    Dls dls = (Dls)(object)this;
                    Dls dls2 = (Dls)(object)obj;
                    return dls.item.Equals(dls2.item);
                  }
                case 1:
                  {
                    Mals mals = (Mals)(object)this;
                    Mals mals2 = (Mals)(object)obj;
                    return mals.item.Equals(mals2.item);
                  }
                case 2:
                  {
                    Hplc hplc = (Hplc)(object)this;
                    Hplc hplc2 = (Hplc)(object)obj;
                    return hplc.item.Equals(hplc2.item);
                  }
                case 3:
                  {
                    Els els = (Els)(object)this;
                    Els els2 = (Els)(object)obj;
                    return els.item.Equals(els2.item);
                  }
                case 4:
                  {
                    Conductivity conductivity = (Conductivity)(object)this;
                    Conductivity conductivity2 = (Conductivity)(object)obj;
                    // Three-way double test: NaN equals NaN here, unlike in Equals(Reading,
                    // IEqualityComparer).
                    double num3 = conductivity.item;
                    double num4 = conductivity2.item;
                    if(num3 == num4)
                    {
                      return true;
                    }
                    if(num3 != num3)
                    {
                      return !(num4 == num4);
                    }
                    return false;
                  }
                case 5:
                  {
                    Pressurization pressurization = (Pressurization)(object)this;
                    Pressurization pressurization2 = (Pressurization)(object)obj;
                    return pressurization.item.Equals(pressurization2.item);
                  }
                case 6:
                  {
                    HplcConnect hplcConnect = (HplcConnect)(object)this;
                    HplcConnect hplcConnect2 = (HplcConnect)(object)obj;
                    return hplcConnect.item.Equals(hplcConnect2.item);
                  }
                case 7:
                  {
                    CameraImage cameraImage = (CameraImage)(object)this;
                    CameraImage cameraImage2 = (CameraImage)(object)obj;
                    return cameraImage.item.Equals(cameraImage2.item);
                  }
              }
              Dls dls3 = (Dls)(object)this;
              Dls dls4 = (Dls)(object)obj;
              return dls3.item.Equals(dls4.item);
            }
            return false;
          }
          return false;
        }
        return !(obj != null);
      }
      /// <summary>
      /// Anything that is not a Reading, including null, is unequal; otherwise the call goes to
      /// Equals(Reading).
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        Reading reading = obj as Reading;
        if(reading != null)
        {
          return Equals(reading);
        }
        return false;
      }
      /// <summary>
      /// Debugger proxy classes, one per case, each named by its case's DebuggerTypeProxy; each
      /// exposes only the wrapped Item.
      /// </summary>
      [SpecialName]
      internal class DlsDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Dls _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        public DlsDebugView(Dls obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public DlsReading Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
      [SpecialName]
      internal class MalsDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Mals _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        public MalsDebugView(Mals obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public MalsReading Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
      [SpecialName]
      internal class HplcDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Hplc _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        public HplcDebugView(Hplc obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public HplcReading Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
      [SpecialName]
      internal class ElsDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Els _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        public ElsDebugView(Els obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public ElsReading Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
      /// <summary>
      /// Proxy for the Conductivity case, showing the raw double.
      /// </summary>
      [SpecialName]
      internal class ConductivityDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Conductivity _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        public ConductivityDebugView(Conductivity obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public double Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
      [SpecialName]
      internal class PressurizationDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Pressurization _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        public PressurizationDebugView(Pressurization obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public PressurizationReading Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
      [SpecialName]
      internal class HplcConnectDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal HplcConnect _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        public HplcConnectDebugView(HplcConnect obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public HplcConnectReading Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
      /// <summary>
      /// Proxy for CameraImage, exposing the CameraReading so the debugger shows taskID and
      /// jpegBytes.
      /// </summary>
      [SpecialName]
      internal class CameraImageDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CameraImage _obj;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Reading))]
        [DebuggerNonUserCode]
        public CameraImageDebugView(CameraImage obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public CameraReading Item
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj.item;
          }
        }
      }
    }
  }
}
