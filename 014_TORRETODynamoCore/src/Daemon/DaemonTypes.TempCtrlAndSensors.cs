/*
 * Defines settings types for temperature control and sensors. TempCtrlInfo is an immutable record
 * of five doubles with its own equality, ordering and hashing, and some of that work is handed to
 * DaemonTypes helpers. VaporSensitivity, OpticalFiberState and AlarmOutSwitchState are three-case
 * enumerations. Each one is backed by an integer tag and by three cached instances, which the
 * static case properties return. For VaporSensitivity and OpticalFiberState, equality, ordering
 * and hashing all go by tag. Text output for the types comes from the FSharp.Core structured
 * formatter.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TORRETO.DynamoCore.Daemon
{
  public static partial class DaemonTypes
  {
    public sealed partial class TempCtrlInfo : IEquatable<TempCtrlInfo>, IStructuralEquatable, IComparable<TempCtrlInfo>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Read-only view of efp, which the constructor fills from its maxTemp argument.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public double maxTemp
      {
        [DebuggerNonUserCode]
        get
        {
          return this.efp;
        }
      }

      /// <summary>
      /// Read-only view of efq, which the constructor fills from its tempLockRange argument.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public double tempLockRange
      {
        [DebuggerNonUserCode]
        get
        {
          return this.efq;
        }
      }

      /// <summary>
      /// Stores the five arguments in efm to efq in argument order, with no range or NaN check, so
      /// any double pair (for example minTemp above maxTemp) is kept exactly as given.
      /// DynamicDependency keeps the fields and properties of TempCtrlInfo from being trimmed away.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TempCtrlInfo))]
      public TempCtrlInfo(double targetSetPoint, double rampRate, double minTemp, double maxTemp, double tempLockRange)
      {
        this.efm = targetSetPoint;
        this.efn = rampRate;
        this.efo = minTemp;
        this.efp = maxTemp;
        this.efq = tempLockRange;
      }

      public override string ToString()
      {
        // Formats with the FSharp.Core "%+A" structured printer, building a new string on each
        // call.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TempCtrlInfo, string>>((PrintfFormat<FSharpFunc<TempCtrlInfo, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<TempCtrlInfo, string>, Unit, string, string, TempCtrlInfo>("%+A")).Invoke(this);
      }

      public int CompareTo(TempCtrlInfo obj)
      {
        // Both sides null compare as equal; a null receiver sorts before any non-null value.
        if (this == null)
          return obj == null ? 0 : -1;
        // For a non-null receiver, CompareTempCtrlInfo decides the ordering, including what a null
        // obj gives. No comparer is passed to it.
        return DaemonTypes.CompareTempCtrlInfo(this, obj, (IComparer) null);
      }

      /// <summary>
      /// Non-generic entry point. It forwards to the typed overload, so both overloads give the
      /// same order for the same pair.
      /// </summary>
      public int CompareTo(object obj)
      {
        // The direct cast throws InvalidCastException when obj is not a TempCtrlInfo; a null obj
        // passes through as null.
        return this.CompareTo((TempCtrlInfo) obj);
      }

      /// <summary>
      /// Structural comparison overload. It hands the comparer on to
      /// CompareTempCtrlInfoWithComparer instead of using it here.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        // The direct cast throws InvalidCastException for a non-TempCtrlInfo argument, before the
        // receiver is checked for null.
        TempCtrlInfo other = (TempCtrlInfo) obj;
        // Passes both the cast value and the raw obj, so the helper gets the typed fields and the
        // original argument.
        if (this != null)
          return DaemonTypes.CompareTempCtrlInfoWithComparer(comp, this, obj, other, (IComparer) null);
        // Reached only when the receiver is null. Null equals null, and null sorts first
        // otherwise.
        return (TempCtrlInfo) obj == null ? 0 : -1;
      }

      public int GetHashCode(IEqualityComparer comp)
      {
        if (this == null)
          return 0;
        // Seed is zero, so the first shift-and-add term contributes nothing and the first step
        // reduces to the constant plus the hash of efq.
        int num = 0;
        int hashWithComparerIntrinsic1 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.efq);
        // Order-dependent hash combine: each step folds the previous accumulator with (h << 6) +
        // (h >> 2) and the constant -1640531527 (0x9E3779B9 as a signed int). Fields are mixed
        // starting from tempLockRange and ending with targetSetPoint, so swapping two field values
        // changes the hash. Arithmetic wraps on overflow, which is intended here.
        int comparerIntrinsic1 = -1640531527 + (hashWithComparerIntrinsic1 + ((num << 6) + (num >> 2)));
        // Worked step: with comparerIntrinsic1 = 64, the mix adds (64 << 6) + (64 >> 2) = 4096 +
        // 16 = 4112 to efp's hash before the constant. For a negative accumulator, >> keeps the
        // sign, so that term stays negative.
        int hashWithComparerIntrinsic2 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.efp);
        int comparerIntrinsic2 = -1640531527 + (hashWithComparerIntrinsic2 + ((comparerIntrinsic1 << 6) + (comparerIntrinsic1 >> 2)));
        int hashWithComparerIntrinsic3 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.efo);
        int comparerIntrinsic3 = -1640531527 + (hashWithComparerIntrinsic3 + ((comparerIntrinsic2 << 6) + (comparerIntrinsic2 >> 2)));
        int hashWithComparerIntrinsic4 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.efn);
        int comparerIntrinsic4 = -1640531527 + (hashWithComparerIntrinsic4 + ((comparerIntrinsic3 << 6) + (comparerIntrinsic3 >> 2)));
        int hashWithComparerIntrinsic5 = LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, this.efm);
        // efm, filled from targetSetPoint, is mixed last, so it has the least spread through the
        // shifts of all five fields.
        return -1640531527 + (hashWithComparerIntrinsic5 + ((comparerIntrinsic4 << 6) + (comparerIntrinsic4 >> 2)));
      }

      public sealed override int GetHashCode()
      {
        // Uses the generic equality comparer, so the hash is the same as the comparer-based
        // overload's.
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Structural equality. It checks fields in constructor order from efm to efq and stops at
      /// the first mismatch.
      /// </summary>
      public bool Equals(TempCtrlInfo obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            // Plain == on doubles, so a NaN in any field makes this overload return false even
            // when both sides hold NaN.
            if (this.efm == obj.efm && this.efn == obj.efn && this.efo == obj.efo)
            {
              // efp is copied into locals before comparing; the result is the same as comparing
              // the fields directly.
              double num1 = this.efp;
              double num2 = obj.efp;
              // All five fields must match. The comparer argument is not consulted, so it has no
              // effect on equality.
              if (num1 == num2 && this.efq == obj.efq)
                return true;
            }
            // Reached when any field differs, or when any field on either side is NaN.
            return false;
          }
          // A non-null receiver never equals null.
          return false;
        }
        // Only reachable with a null receiver, which equals only a null argument.
        return obj == null;
      }

      public bool Equals(object obj, IEqualityComparer comp)
      {
        // The as-cast turns a non-TempCtrlInfo argument into null, so it compares unequal to any
        // non-null instance instead of throwing.
        return this.Equals(obj as TempCtrlInfo, comp);
      }

      /// <summary>
      /// IEquatable equality, which is also what Equals(object) uses. Unlike the comparer overload,
      /// it treats two NaN set points as equal.
      /// </summary>
      public bool Equals(TempCtrlInfo obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            double efm = this.efm;
            double num1 = obj.efm;
            bool flag1;
            // Trace: for 20.0 vs 20.0, flag1 is true at once. For 20.0 vs 25.0 the else branch
            // runs, 20.0 != 20.0 is false, flag1 becomes false, and the method returns false
            // without calling EqualsTempCtrlInfo.
            if (efm == num1)
            {
              flag1 = true;
            }
            else
            {
              double num2 = num1;
              // efm != efm holds only for NaN. Together with num3 != num3 this makes two NaN set
              // points count as equal here, unlike the comparer-based Equals above, where NaN
              // never equals NaN.
              if (efm != efm)
              {
                // Trace for NaN vs NaN: num3 is NaN, num3 == num3 is false, so flag1 is true and
                // comparison goes on to the other fields.
                double num3 = num2;
                flag1 = !(num3 == num3);
              }
              else
                flag1 = false;
            }
            // Only the set point is checked inline; the remaining fields are compared by
            // EqualsTempCtrlInfo with a null comparer.
            if (flag1)
              return DaemonTypes.EqualsTempCtrlInfo(this, obj, (IEqualityComparer) null);
            // The set points differ, so the other fields are never examined.
            return false;
          }
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// The as-cast makes any other type null, so Equals returns false for a non-null receiver
      /// instead of throwing.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        return this.Equals(obj as TempCtrlInfo);
      }
    }

    /// <summary>
    /// Three-case enumeration Low, Medium, High carried as tags 0, 1 and 2. The static properties
    /// always hand out the same cached object for each case.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [SerializableAttribute]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class VaporSensitivity : IEquatable<VaporSensitivity>, IStructuralEquatable, IComparable<VaporSensitivity>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Case tag, the only per-instance state. Equality, ordering and hashing are all computed
      /// from it.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// Cached Low instance with tag 0, returned by the Low property. The next two fields cache
      /// Medium and High the same way.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly VaporSensitivity _unique_Low = new VaporSensitivity(0);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly VaporSensitivity _unique_Medium = new VaporSensitivity(1);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly VaporSensitivity _unique_High = new VaporSensitivity(2);

      /// <summary>
      /// Returns the shared instance, so repeated reads give the same reference.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static VaporSensitivity Low
      {
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get
        {
          return DaemonTypes.VaporSensitivity._unique_Low;
        }
      }

      /// <summary>
      /// Tests the tag rather than the reference, so it is true for any instance carrying tag 0.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsLow
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 0;
        }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static VaporSensitivity Medium
      {
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get
        {
          return DaemonTypes.VaporSensitivity._unique_Medium;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsMedium
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 1;
        }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static VaporSensitivity High
      {
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get
        {
          return DaemonTypes.VaporSensitivity._unique_High;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsHigh
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 2;
        }
      }

      /// <summary>
      /// Raw case number, 0 for Low, 1 for Medium and 2 for High for the cached instances.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          return this._tag;
        }
      }

      /// <summary>
      /// Called by the DebuggerDisplay attribute to build the debugger's display text. It uses the
      /// "%+0.8A" format.
      /// </summary>
      [DebuggerNonUserCode]
      [SpecialName]
      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<VaporSensitivity, string>>((PrintfFormat<FSharpFunc<VaporSensitivity, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<VaporSensitivity, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// Internal so that only the three cached instances exist; equality still compares tags, not
      /// references.
      /// </summary>
      [DebuggerNonUserCode]
      internal VaporSensitivity(int _tag)
      {
        this._tag = _tag;
      }

      /// <summary>
      /// Structured "%+A" text of the case, built on each call.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<VaporSensitivity, string>>((PrintfFormat<FSharpFunc<VaporSensitivity, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<VaporSensitivity, string>, Unit, string, string, VaporSensitivity>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders cases by tag, so Low &lt; Medium &lt; High.
      /// </summary>
      public int CompareTo(VaporSensitivity obj)
      {
        if (this == null)
          return obj == null ? 0 : -1;
        // A non-null value sorts after null.
        if (obj == null)
          return 1;
        int tag1 = this._tag;
        int tag2 = obj._tag;
        // Worked: High vs Medium gives 2 - 1 = 1, and Low vs High gives 0 - 2 = -2. The order is
        // therefore the declaration order Low, Medium, High.
        if (tag1 == tag2)
          return 0;
        // Tags lie between 0 and 2, so the difference cannot overflow. Callers should test only
        // the sign, because the magnitude can be 2, as in High vs Low.
        return tag1 - tag2;
      }

      /// <summary>
      /// Direct cast: a null obj goes through as null, and a wrong type throws
      /// InvalidCastException.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((VaporSensitivity) obj);
      }

      public int CompareTo(object obj, IComparer comp)
      {
        // Casts before the null check, so a wrong type throws even when the receiver is null. The
        // comparer is ignored.
        VaporSensitivity vaporSensitivity = (VaporSensitivity) obj;
        if (this != null)
        {
          if ((VaporSensitivity) obj != null)
          {
            int tag1 = this._tag;
            int tag2 = vaporSensitivity._tag;
            if (tag1 == tag2)
              return 0;
            return tag1 - tag2;
          }
          return 1;
        }
        return (VaporSensitivity) obj == null ? 0 : -1;
      }

      public int GetHashCode(IEqualityComparer comp)
      {
        // The tag serves as the hash, so the three cases hash to 0, 1 and 2. A null receiver also
        // hashes to 0, the same as Low.
        if (this != null)
          return this._tag;
        return 0;
      }

      /// <summary>
      /// Forwards with the generic equality comparer, so it returns the same tag-based hash.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Tag comparison only; the comparer argument is never used.
      /// </summary>
      public bool Equals(VaporSensitivity obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
            return this._tag == obj._tag;
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// A non-VaporSensitivity argument becomes null through the as-cast and compares unequal to a
      /// non-null receiver.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        return this.Equals(obj as VaporSensitivity, comp);
      }

      public int Index
      {
        get
        {
          // Maps the tag one-to-one. Any tag outside 0..2 falls back to 0, the Low index.
          switch (this.Tag)
          {
            case 0:
              return 0;
            case 1:
              return 1;
            case 2:
              return 2;
            default:
              return 0;
          }
        }
      }

      /// <summary>
      /// Same tag test as the comparer overload, so both Equals paths agree for every pair.
      /// </summary>
      public bool Equals(VaporSensitivity obj)
      {
        if (this != null)
        {
          if (obj != null)
            return this._tag == obj._tag;
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// The as-cast makes a wrong type yield false rather than an exception.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        return this.Equals(obj as VaporSensitivity);
      }
    }

    /// <summary>
    /// Three-case enumeration NotSwitchable, SwitchedInternal and SwitchedExternal, with tags 0 to
    /// 2. It also derives switchability and internal or external routing from the tag.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [SerializableAttribute]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class OpticalFiberState : IEquatable<OpticalFiberState>, IStructuralEquatable, IComparable<OpticalFiberState>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Case tag. Every comparison, the hash and the derived Is properties rest on it.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// Cached case instances with tags 0, 1 and 2, returned by the matching static properties.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly OpticalFiberState _unique_NotSwitchable = new OpticalFiberState(0);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly OpticalFiberState _unique_SwitchedInternal = new OpticalFiberState(1);
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly OpticalFiberState _unique_SwitchedExternal = new OpticalFiberState(2);

      /// <summary>
      /// Returns the shared NotSwitchable instance; IsSwitchable tests against this case.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      public static OpticalFiberState NotSwitchable
      {
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get
        {
          return DaemonTypes.OpticalFiberState._unique_NotSwitchable;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsNotSwitchable
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 0;
        }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static OpticalFiberState SwitchedInternal
      {
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get
        {
          return DaemonTypes.OpticalFiberState._unique_SwitchedInternal;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSwitchedInternal
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 1;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      public static OpticalFiberState SwitchedExternal
      {
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get
        {
          return DaemonTypes.OpticalFiberState._unique_SwitchedExternal;
        }
      }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsSwitchedExternal
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 2;
        }
      }

      /// <summary>
      /// Raw case number: 0 NotSwitchable, 1 SwitchedInternal, 2 SwitchedExternal.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          return this._tag;
        }
      }

      /// <summary>
      /// Display text for the DebuggerDisplay attribute, built with the "%+0.8A" format.
      /// </summary>
      [DebuggerNonUserCode]
      [SpecialName]
      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OpticalFiberState, string>>((PrintfFormat<FSharpFunc<OpticalFiberState, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<OpticalFiberState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      /// <summary>
      /// DynamicDependency keeps fields, nested types and properties of OpticalFiberState from
      /// being trimmed away. The constructor only records the tag.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (OpticalFiberState))]
      [DebuggerNonUserCode]
      internal OpticalFiberState(int _tag)
      {
        this._tag = _tag;
      }

      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<OpticalFiberState, string>>((PrintfFormat<FSharpFunc<OpticalFiberState, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<OpticalFiberState, string>, Unit, string, string, OpticalFiberState>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders NotSwitchable &lt; SwitchedInternal &lt; SwitchedExternal. A non-null value sorts
      /// after null.
      /// </summary>
      public int CompareTo(OpticalFiberState obj)
      {
        if (this == null)
          return obj == null ? 0 : -1;
        if (obj == null)
          return 1;
        int tag1 = this._tag;
        int tag2 = obj._tag;
        if (tag1 == tag2)
          return 0;
        // Worked: SwitchedExternal vs NotSwitchable gives 2 - 0 = 2, so only the sign should be
        // relied on.
        return tag1 - tag2;
      }

      /// <summary>
      /// A direct cast, so a wrong type throws InvalidCastException, while null goes through to the
      /// typed overload.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((OpticalFiberState) obj);
      }

      public int CompareTo(object obj, IComparer comp)
      {
        // The cast throws on a wrong type before any null check. The comparer argument is ignored.
        OpticalFiberState opticalFiberState = (OpticalFiberState) obj;
        if (this != null)
        {
          if ((OpticalFiberState) obj != null)
          {
            int tag1 = this._tag;
            int tag2 = opticalFiberState._tag;
            if (tag1 == tag2)
              return 0;
            return tag1 - tag2;
          }
          return 1;
        }
        return (OpticalFiberState) obj == null ? 0 : -1;
      }

      public int GetHashCode(IEqualityComparer comp)
      {
        // Hash equals the tag, 0 to 2. A null receiver gives 0, which collides with NotSwitchable.
        if (this != null)
          return this._tag;
        return 0;
      }

      /// <summary>
      /// Same tag-based hash as the comparer overload.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Tag equality; the comparer argument has no effect.
      /// </summary>
      public bool Equals(OpticalFiberState obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
            return this._tag == obj._tag;
          return false;
        }
        return obj == null;
      }

      public bool Equals(object obj, IEqualityComparer comp)
      {
        return this.Equals(obj as OpticalFiberState, comp);
      }

      /// <summary>
      /// True for both switched cases.
      /// </summary>
      public bool IsSwitchable
      {
        // Goes through the comparer Equals overload, so it compares by tag. Tags 1 and 2 give
        // true, and tag 0 gives false.
        get
        {
          return !this.Equals(DaemonTypes.OpticalFiberState.NotSwitchable, LanguagePrimitives.GenericEqualityComparer);
        }
      }

      /// <summary>
      /// True for everything except SwitchedExternal, NotSwitchable included. A path that cannot be
      /// switched counts as internal.
      /// </summary>
      public bool IsInternal
      {
        get
        {
          // Worked: NotSwitchable (tag 0) and SwitchedInternal (tag 1) both differ from tag 2 and
          // return true. Only SwitchedExternal returns false.
          return !this.Equals(DaemonTypes.OpticalFiberState.SwitchedExternal, LanguagePrimitives.GenericEqualityComparer);
        }
      }

      /// <summary>
      /// Exactly the negation of IsInternal.
      /// </summary>
      public bool IsExternal
      {
        get
        {
          // True only when the tag is 2.
          return this.Equals(DaemonTypes.OpticalFiberState.SwitchedExternal, LanguagePrimitives.GenericEqualityComparer);
        }
      }

      /// <summary>
      /// Same tag test as the comparer overload, so both Equals paths agree.
      /// </summary>
      public bool Equals(OpticalFiberState obj)
      {
        if (this != null)
        {
          if (obj != null)
            return this._tag == obj._tag;
          return false;
        }
        return obj == null;
      }

      /// <summary>
      /// The as-cast turns a wrong type into null, so the result is false instead of an exception.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        return this.Equals(obj as OpticalFiberState);
      }
    }

    [CompilationMapping(SourceConstructFlags.SumType)]
    [SerializableAttribute]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed partial class AlarmOutSwitchState : IEquatable<AlarmOutSwitchState>, IStructuralEquatable, IComparable<AlarmOutSwitchState>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Case tag of the three-case alarm output enumeration: 0 NotSwitchable, 1 ActiveLow, 2
      /// ActiveHigh.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
      /// <summary>
      /// Cached NotSwitchable instance with tag 0.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly AlarmOutSwitchState _unique_NotSwitchable = new AlarmOutSwitchState(0);
      /// <summary>
      /// Cached ActiveLow instance with tag 1.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly AlarmOutSwitchState _unique_ActiveLow = new AlarmOutSwitchState(1);
      /// <summary>
      /// Cached ActiveHigh instance with tag 2.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly AlarmOutSwitchState _unique_ActiveHigh = new AlarmOutSwitchState(2);

      /// <summary>
      /// DynamicDependency keeps the type's fields, nested types and properties from being trimmed
      /// away. The internal constructor only records the tag given.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (AlarmOutSwitchState))]
      [DebuggerNonUserCode]
      internal AlarmOutSwitchState(int _tag)
      {
        this._tag = _tag;
      }
    }
  }
}
