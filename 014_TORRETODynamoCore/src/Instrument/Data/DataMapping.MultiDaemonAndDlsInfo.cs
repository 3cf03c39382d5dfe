/*
 * Gives three mapping types their structural equality, ordering and hashing, using the F# core
 * comparers in LanguagePrimitives: a multi-daemon entry keyed by das and dat, the aggregation
 * record holding a target frequency, a DLS daemon and per-element mappings, and a union with three
 * cases. The record comparisons check fields in a fixed order and return at the first nonzero
 * result, so earlier fields outrank later ones when sorting. Hashes fold each field's hash into
 * one int with the same shift-and-add step. Each parameterless GetHashCode passes the F# generic
 * equality comparer to its comparer overload, so plain and structural hashing agree. The union
 * ranks its cases by tag (NoDls, SingleDaemon, MultiDaemonAggregation) before it compares
 * payloads.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;

namespace TORRETO.DynamoCore.Instrument.Data;

public static partial class DataMapping
{
  public sealed partial class MultiDaemonMappingInfo : IEquatable<MultiDaemonMappingInfo>, IStructuralEquatable, IComparable<MultiDaemonMappingInfo>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Orders by das first with string.CompareOrdinal, which compares char codes, is case-sensitive
    /// and ignores culture. Only when das is ordinally equal does dat decide, through its
    /// IStructuralComparable with the F# generic comparer. CompareOrdinal can return any magnitude,
    /// not just -1 or 1, so only the sign of the result carries meaning.
    /// </summary>
    public int CompareTo(MultiDaemonMappingInfo obj)
    {
      if ((MultiDaemonMappingInfo)this != null)
      {
        if (obj != null)
        {
          IComparer genericComparer = LanguagePrimitives.GenericComparer;
          // For example, "a" against "b" gives a negative value and returns at once, so dat is
          // never examined unless the two das values match exactly.
          int num = string.CompareOrdinal(das, obj.das);
          if (num < 0)
          {
            return num;
          }
          if (num > 0)
          {
            return num;
          }
          genericComparer = LanguagePrimitives.GenericComparer;
          DaemonType obj2 = dat;
          DaemonType obj3 = obj.dat;
          // With das equal, the sign of DaemonType's structural comparison is the final answer.
          return ((IStructuralComparable)obj2).CompareTo(obj3, genericComparer);
        }
        // A non-null instance always ranks above a null argument.
        return 1;
      }
      if (obj != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// If obj is not a MultiDaemonMappingInfo, the cast throws InvalidCastException. A null obj
    /// casts to null, so the typed overload returns 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return CompareTo((MultiDaemonMappingInfo)obj);
    }

    /// <summary>
    /// Uses the same das-then-dat order as the typed overload. The caller's comp goes only to dat's
    /// structural comparison, and das is still compared ordinally whatever comp is.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      // The cast runs before any null check, so a wrong-typed obj throws here rather than
      // comparing as unequal.
      MultiDaemonMappingInfo multiDaemonMappingInfo = (MultiDaemonMappingInfo)obj;
      if ((MultiDaemonMappingInfo)this != null)
      {
        if ((MultiDaemonMappingInfo)obj != null)
        {
          int num = string.CompareOrdinal(das, multiDaemonMappingInfo.das);
          if (num < 0)
          {
            return num;
          }
          if (num > 0)
          {
            return num;
          }
          DaemonType obj2 = dat;
          DaemonType obj3 = multiDaemonMappingInfo.dat;
          return ((IStructuralComparable)obj2).CompareTo(obj3, comp);
        }
        return 1;
      }
      if ((MultiDaemonMappingInfo)obj != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Folds dat, then das, into num with num = C + (h + (num &lt;&lt; 6) + (num &gt;&gt; 2)),
    /// where C is the fixed constant. Because num starts at 0, the first step gives C + hash(dat).
    /// das is then mixed in with its string hash, or 0 when das is null, so an entry with a null
    /// das still hashes without error.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if ((MultiDaemonMappingInfo)this != null)
      {
        int num = 0;
        num = -1640531527 + (((IStructuralEquatable)dat).GetHashCode(comp) + ((num << 6) + (num >> 2)));
        int num2 = -1640531527;
        string obj = das;
        int obj2;
        if (obj == null)
        {
          obj2 = 0;
        }
        else
        {
          string text = obj;
          // The das part uses the string's own GetHashCode and not comp, so a comparer passed in
          // affects only the dat part.
          obj2 = ((object)text).GetHashCode();
        }
        num = num2 + (obj2 + ((num << 6) + (num >> 2)));
        return num;
      }
      return 0;
    }

    /// <summary>
    /// Routes through the comparer overload with the F# generic equality comparer, so this hash
    /// stays consistent with the structural Equals.
    /// </summary>
    public override int GetHashCode()
    {
      MultiDaemonMappingInfo obj = (MultiDaemonMappingInfo)this;
      return ((IStructuralEquatable)obj).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Two entries are equal when das matches by the static string.Equals, which is ordinal and
    /// treats two nulls as equal, and dat is structurally equal under comp. das is checked first,
    /// so dat is never compared when das differs.
    /// </summary>
    public bool Equals(MultiDaemonMappingInfo obj, IEqualityComparer comp)
    {
      if ((MultiDaemonMappingInfo)this != null)
      {
        if (obj != null)
        {
          if (string.Equals(das, obj.das))
          {
            DaemonType obj2 = dat;
            DaemonType obj3 = obj.dat;
            return ((IStructuralEquatable)obj2).Equals(obj3, comp);
          }
          return false;
        }
        return false;
      }
      return (object)obj == null;
    }

    /// <summary>
    /// Any argument that is not a MultiDaemonMappingInfo, null included, counts as unequal.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (obj is MultiDaemonMappingInfo obj2)
      {
        return Equals(obj2, comp);
      }
      return false;
    }

    /// <summary>
    /// Applies the same das-then-dat rule as the comparer overload, except that dat uses its own
    /// Equals instead of a supplied comparer.
    /// </summary>
    public bool Equals(MultiDaemonMappingInfo obj)
    {
      if ((MultiDaemonMappingInfo)this != null)
      {
        if (obj != null)
        {
          if (string.Equals(das, obj.das))
          {
            return dat.Equals(obj.dat);
          }
          return false;
        }
        return false;
      }
      return (object)obj == null;
    }

    public override bool Equals(object obj)
    {
      if (obj is MultiDaemonMappingInfo obj2)
      {
        return Equals(obj2);
      }
      return false;
    }
  }

  /// <summary>
  /// An immutable record linking a target data frequency and a DLS daemon to the per-element
  /// mappings. The constructor sets all three fields once, and they are exposed read-only.
  /// Equality, ordering and hashing all cover every field.
  /// </summary>
  [global::Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.RecordType)]
  [Serializable]
  public sealed class DlsMappingMultiDaemonAggregation : IEquatable<DlsMappingMultiDaemonAggregation>, IStructuralEquatable, IComparable<DlsMappingMultiDaemonAggregation>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The backing fields are internal, so code in this assembly can read them directly, as the
    /// comparison members below do. Nothing in this type writes them after construction.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal double _targetDataFrequency;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DaemonType _dlsDaemon;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal DlsMappingInfo<MultiDaemonMappingInfo> _elements;

    [global::Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Field, 0)]
    public double targetDataFrequency
    {
      [DebuggerNonUserCode]
      get
      {
        return _targetDataFrequency;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Field, 1)]
    public DaemonType dlsDaemon
    {
      [DebuggerNonUserCode]
      get
      {
        return _dlsDaemon;
      }
    }

    [global::Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.Field, 2)]
    public DlsMappingInfo<MultiDaemonMappingInfo> elements
    {
      [DebuggerNonUserCode]
      get
      {
        return _elements;
      }
    }
    /// <summary>
    /// dau, dav and daw return the same backing fields as targetDataFrequency, dlsDaemon and
    /// elements, in that order.
    /// </summary>
    internal double dau => _targetDataFrequency;
    internal DaemonType dav => _dlsDaemon;
    internal DlsMappingInfo<MultiDaemonMappingInfo> daw => _elements;

    /// <summary>
    /// Stores the three arguments exactly as passed, with no checks or conversions.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DlsMappingMultiDaemonAggregation))]
    public DlsMappingMultiDaemonAggregation(double targetDataFrequency, DaemonType dlsDaemon, DlsMappingInfo<MultiDaemonMappingInfo> elements)
    {
      _targetDataFrequency = targetDataFrequency;
      _dlsDaemon = dlsDaemon;
      _elements = elements;
    }

    /// <summary>
    /// Formats the whole record with the F# "%+A" structured printer, through PrintFormatToString.
    /// </summary>
    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DlsMappingMultiDaemonAggregation, string>, Unit, string, string, DlsMappingMultiDaemonAggregation>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by targetDataFrequency, then dlsDaemon, then elements, passing the F# generic
    /// comparer to each nested comparison, and stops at the first nonzero result. For example, 50.0
    /// against 100.0 returns -1 without looking at the daemon or the elements.
    /// </summary>
    public int CompareTo(DlsMappingMultiDaemonAggregation obj)
    {
      if ((DlsMappingMultiDaemonAggregation)this != null)
      {
        if (obj != null)
        {
          IComparer genericComparer = LanguagePrimitives.GenericComparer;
          double num = _targetDataFrequency;
          double num2 = obj._targetDataFrequency;
          int num3;
          // These branches handle ordinary doubles directly. The final else runs only when none of
          // <, > or == holds, which happens only if at least one value is NaN, and the F# generic
          // comparison then decides.
          if (num < num2)
          {
            num3 = -1;
          }
          else if (num > num2)
          {
            num3 = 1;
          }
          else if (num == num2)
          {
            num3 = 0;
          }
          else
          {
            int num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num, num2);
            num3 = num4;
          }
          int num5 = num3;
          if (num5 < 0)
          {
            return num5;
          }
          if (num5 > 0)
          {
            return num5;
          }
          genericComparer = LanguagePrimitives.GenericComparer;
          int num6;
          DaemonType obj2 = _dlsDaemon;
          DaemonType obj3 = obj._dlsDaemon;
          num6 = ((IStructuralComparable)obj2).CompareTo(obj3, genericComparer);
          if (num6 < 0)
          {
            return num6;
          }
          if (num6 > 0)
          {
            return num6;
          }
          genericComparer = LanguagePrimitives.GenericComparer;
          DlsMappingInfo<MultiDaemonMappingInfo> obj4 = _elements;
          DlsMappingInfo<MultiDaemonMappingInfo> obj5 = obj._elements;
          return ((IStructuralComparable)obj4).CompareTo(obj5, genericComparer);
        }
        return 1;
      }
      if (obj != null)
      {
        return -1;
      }
      return 0;
    }

    public int CompareTo(object obj)
    {
      return CompareTo((DlsMappingMultiDaemonAggregation)obj);
    }

    /// <summary>
    /// Follows the same frequency, daemon, elements order as the typed overload. The caller's comp
    /// is passed both to the NaN fallback and to the two nested structural comparisons.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      // The cast runs before any null check, so an argument of another type throws
      // InvalidCastException.
      DlsMappingMultiDaemonAggregation dlsMappingMultiDaemonAggregation = (DlsMappingMultiDaemonAggregation)obj;
      if ((DlsMappingMultiDaemonAggregation)this != null)
      {
        if ((DlsMappingMultiDaemonAggregation)obj != null)
        {
          int num;
          double num2 = _targetDataFrequency;
          double num3 = dlsMappingMultiDaemonAggregation._targetDataFrequency;
          int num4;
          if (num2 < num3)
          {
            num4 = -1;
          }
          else if (num2 > num3)
          {
            num4 = 1;
          }
          else if (num2 == num3)
          {
            num4 = 0;
          }
          else
          {
            int num5 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, num2, num3);
            num4 = num5;
          }
          num = num4;
          if (num < 0)
          {
            return num;
          }
          if (num > 0)
          {
            return num;
          }
          int num6;
          DaemonType obj2 = _dlsDaemon;
          DaemonType obj3 = dlsMappingMultiDaemonAggregation._dlsDaemon;
          num6 = ((IStructuralComparable)obj2).CompareTo(obj3, comp);
          if (num6 < 0)
          {
            return num6;
          }
          if (num6 > 0)
          {
            return num6;
          }
          DlsMappingInfo<MultiDaemonMappingInfo> obj4 = _elements;
          DlsMappingInfo<MultiDaemonMappingInfo> obj5 = dlsMappingMultiDaemonAggregation._elements;
          return ((IStructuralComparable)obj4).CompareTo(obj5, comp);
        }
        return 1;
      }
      if ((DlsMappingMultiDaemonAggregation)obj != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Hashes the fields in the reverse of the comparison order: elements, then dlsDaemon, then
    /// targetDataFrequency. Each is folded as C + (h + (num &lt;&lt; 6) + (num &gt;&gt; 2)).
    /// Reordering these lines changes the hash values but not which records hash alike.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if ((DlsMappingMultiDaemonAggregation)this != null)
      {
        int num = 0;
        num = -1640531527 + (((IStructuralEquatable)_elements).GetHashCode(comp) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (((IStructuralEquatable)_dlsDaemon).GetHashCode(comp) + ((num << 6) + (num >> 2)));
        // The frequency is hashed through the F# generic hasher with comp, not through
        // double.GetHashCode.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _targetDataFrequency) + ((num << 6) + (num >> 2)));
        return num;
      }
      return 0;
    }

    public sealed override int GetHashCode()
    {
      DlsMappingMultiDaemonAggregation obj = (DlsMappingMultiDaemonAggregation)this;
      return ((IStructuralEquatable)obj).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares the frequencies with plain !=, so here a NaN frequency equals nothing, not even
    /// another NaN; the parameterless Equals below treats NaN differently. dlsDaemon and elements
    /// are then compared structurally under comp, in that order, stopping at the first mismatch.
    /// </summary>
    public bool Equals(DlsMappingMultiDaemonAggregation obj, IEqualityComparer comp)
    {
      if ((DlsMappingMultiDaemonAggregation)this != null)
      {
        if ((DlsMappingMultiDaemonAggregation)obj != null)
        {
          if (_targetDataFrequency != obj._targetDataFrequency)
          {
            return false;
          }
          if (!((IStructuralEquatable)_dlsDaemon).Equals(obj._dlsDaemon, comp))
          {
            return false;
          }
          return ((IStructuralEquatable)_elements).Equals(obj._elements, comp);
        }
        return false;
      }
      return (object)obj == null;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (obj is DlsMappingMultiDaemonAggregation obj2)
      {
        return Equals(obj2, comp);
      }
      return false;
    }

    /// <summary>
    /// Compares the frequencies with NaN counted as equal to NaN, then compares dlsDaemon and
    /// elements with their own Equals, returning false at the first difference.
    /// </summary>
    public bool Equals(DlsMappingMultiDaemonAggregation obj)
    {
      if ((DlsMappingMultiDaemonAggregation)this != null)
      {
        if ((DlsMappingMultiDaemonAggregation)obj != null)
        {
          double num = _targetDataFrequency;
          double num2 = obj._targetDataFrequency;
          bool num3;
          if (num == num2)
          {
            num3 = true;
          }
          else if (num != num)
          {
            num3 = num2 != num2;
          }
          else
          {
            num3 = false;
          }
          if (!num3)
          {
            return false;
          }
          if (!_dlsDaemon.Equals(obj._dlsDaemon))
          {
            return false;
          }
          return _elements.Equals(obj._elements);
        }
        return false;
      }
      return (object)obj == null;
    }

    /// <summary>
    /// An argument that is null or of another type returns false without any field comparison.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
      if (obj is DlsMappingMultiDaemonAggregation obj2)
      {
        return Equals(obj2);
      }
      return false;
    }
  }

  [global::Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.SumType)]
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  public abstract partial class DlsMappingInfo : IEquatable<DlsMappingInfo>, IStructuralEquatable, IComparable<DlsMappingInfo>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The single shared NoDls value. Because it is static readonly, the NoDls property returns
    /// this same instance on every call.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly DlsMappingInfo _unique_NoDls = new _NoDls();

    /// <summary>
    /// The internal constructor lets only types in this assembly derive from DlsMappingInfo. The
    /// public ways shown here to obtain a value are NoDls, NewSingleDaemon and
    /// NewMultiDaemonAggregation.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DlsMappingInfo))]
    [DebuggerNonUserCode]
    internal DlsMappingInfo()
    {
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static DlsMappingInfo NoDls
    {
      [global::Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get
      {
        return _unique_NoDls;
      }
    }

    /// <summary>
    /// Tests the type rather than comparing against the shared instance, so any _NoDls object
    /// counts as NoDls.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNoDls
    {
      [DebuggerNonUserCode]
      get
      {
        return (object)this is _NoDls;
      }
    }

    /// <summary>
    /// Returns a new SingleDaemon on each call, so two calls give distinct objects that still
    /// compare equal when their items are structurally equal.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static DlsMappingInfo NewSingleDaemon(DlsMappingSingleDaemon item)
    {
      return new SingleDaemon(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSingleDaemon
    {
      [DebuggerNonUserCode]
      get
      {
        return (object)this is SingleDaemon;
      }
    }

    /// <summary>
    /// Returns a new MultiDaemonAggregation on each call. Its equality and ordering come from the
    /// wrapped DlsMappingMultiDaemonAggregation.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static DlsMappingInfo NewMultiDaemonAggregation(DlsMappingMultiDaemonAggregation item)
    {
      return new MultiDaemonAggregation(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsMultiDaemonAggregation
    {
      [DebuggerNonUserCode]
      get
      {
        return (object)this is MultiDaemonAggregation;
      }
    }

    /// <summary>
    /// Works out the case number by type tests: 2 for MultiDaemonAggregation, 1 for SingleDaemon
    /// and 0 otherwise, which covers NoDls. CompareTo, GetHashCode and Equals repeat this same
    /// mapping inline, so a change to the numbering must be made in each of them.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
      [DebuggerNonUserCode]
      get
      {
        if (this is MultiDaemonAggregation)
        {
          return 2;
        }
        if (this is SingleDaemon)
        {
          return 1;
        }
        return 0;
      }
    }

    [DebuggerNonUserCode]
    [SpecialName]
    internal object __DebugDisplay()
    {
      // Supplies the DebuggerDisplay text using the "%+0.8A" format.
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DlsMappingInfo, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DlsMappingInfo, string>, Unit, string, string, DlsMappingInfo>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by case first, using the tag difference, so NoDls &lt; SingleDaemon &lt;
    /// MultiDaemonAggregation. For example, NoDls against MultiDaemonAggregation returns 0 - 2 =
    /// -2. Payloads are compared, with the F# generic comparer, only when the tags are equal.
    /// </summary>
    public int CompareTo(DlsMappingInfo obj)
    {
      if ((DlsMappingInfo)this != null)
      {
        if (obj != null)
        {
          DlsMappingInfo dlsMappingInfo = this;
          int tag_ = ((!(dlsMappingInfo is MultiDaemonAggregation)) ? ((!(dlsMappingInfo is SingleDaemon)) ? 0 : 1) : 2);
          DlsMappingInfo dlsMappingInfo2 = obj;
          int tag_2 = ((!(dlsMappingInfo2 is MultiDaemonAggregation)) ? ((!(dlsMappingInfo2 is SingleDaemon)) ? 0 : 1) : 2);
          if (tag_ == tag_2)
          {
            IComparer genericComparer;
            DlsMappingInfo dlsMappingInfo3 = this;
            // The tags already match, so obj is the same case and the casts below cannot fail.
            // When this is neither payload case it is NoDls, and two NoDls values compare as 0.
            if (!(dlsMappingInfo3 is SingleDaemon singleDaemon))
            {
              if (!(dlsMappingInfo3 is MultiDaemonAggregation multiDaemonAggregation))
              {
                return 0;
              }
              MultiDaemonAggregation multiDaemonAggregation2 = (MultiDaemonAggregation)(object)obj;
              genericComparer = LanguagePrimitives.GenericComparer;
              DlsMappingMultiDaemonAggregation item = multiDaemonAggregation.item;
              DlsMappingMultiDaemonAggregation obj2 = multiDaemonAggregation2.item;
              return ((IStructuralComparable)item).CompareTo(obj2, genericComparer);
            }
            SingleDaemon singleDaemon3 = (SingleDaemon)(object)obj;
            genericComparer = LanguagePrimitives.GenericComparer;
            DlsMappingSingleDaemon item2 = singleDaemon.item;
            DlsMappingSingleDaemon obj3 = singleDaemon3.item;
            return ((IStructuralComparable)item2).CompareTo(obj3, genericComparer);
          }
          return tag_ - tag_2;
        }
        return 1;
      }
      if (obj != null)
      {
        return -1;
      }
      return 0;
    }

    public int CompareTo(object obj)
    {
      return CompareTo((DlsMappingInfo)obj);
    }

    /// <summary>
    /// Uses the same case-then-payload order as the typed overload, but passes the caller's comp to
    /// the payload comparison. A null obj ranks below this.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      // The cast runs before the null checks, so an argument of another type throws
      // InvalidCastException.
      DlsMappingInfo dlsMappingInfo = (DlsMappingInfo)obj;
      if ((DlsMappingInfo)this != null)
      {
        if ((DlsMappingInfo)dlsMappingInfo != null)
        {
          DlsMappingInfo dlsMappingInfo2 = this;
          int tag_ = ((!(dlsMappingInfo2 is MultiDaemonAggregation)) ? ((!(dlsMappingInfo2 is SingleDaemon)) ? 0 : 1) : 2);
          DlsMappingInfo dlsMappingInfo3 = dlsMappingInfo;
          int tag_2 = ((!(dlsMappingInfo3 is MultiDaemonAggregation)) ? ((!(dlsMappingInfo3 is SingleDaemon)) ? 0 : 1) : 2);
          if (tag_ == tag_2)
          {
            DlsMappingInfo dlsMappingInfo4 = this;
            if (!(dlsMappingInfo4 is SingleDaemon singleDaemon))
            {
              if (!(dlsMappingInfo4 is MultiDaemonAggregation multiDaemonAggregation))
              {
                return 0;
              }
              MultiDaemonAggregation multiDaemonAggregation2 = (MultiDaemonAggregation)(object)dlsMappingInfo;
              DlsMappingMultiDaemonAggregation item = multiDaemonAggregation.item;
              DlsMappingMultiDaemonAggregation obj2 = multiDaemonAggregation2.item;
              return ((IStructuralComparable)item).CompareTo(obj2, comp);
            }
            SingleDaemon singleDaemon3 = (SingleDaemon)(object)dlsMappingInfo;
            DlsMappingSingleDaemon item2 = singleDaemon.item;
            DlsMappingSingleDaemon obj3 = singleDaemon3.item;
            return ((IStructuralComparable)item2).CompareTo(obj3, comp);
          }
          return tag_ - tag_2;
        }
        return 1;
      }
      if ((DlsMappingInfo)dlsMappingInfo != null)
      {
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// NoDls hashes to its tag, 0. Each payload case seeds num with its tag and folds in the
    /// payload hash once. For SingleDaemon, (1 &lt;&lt; 6) + (1 &gt;&gt; 2) = 64, giving C +
    /// hash(item) + 64. For MultiDaemonAggregation, (2 &lt;&lt; 6) + (2 &gt;&gt; 2) = 128, giving C
    /// + hash(item) + 128.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      if ((DlsMappingInfo)this != null)
      {
        int num = 0;
        DlsMappingInfo dlsMappingInfo = this;
        if (!(dlsMappingInfo is SingleDaemon singleDaemon))
        {
          if (!(dlsMappingInfo is MultiDaemonAggregation multiDaemonAggregation))
          {
            // Reached only for NoDls, so the recomputed tag, and the hash, is 0.
            DlsMappingInfo dlsMappingInfo2 = this;
            int tag_ = ((!(dlsMappingInfo2 is MultiDaemonAggregation)) ? ((!(dlsMappingInfo2 is SingleDaemon)) ? 0 : 1) : 2);
            return tag_;
          }
          num = 2;
          num = -1640531527 + (((IStructuralEquatable)multiDaemonAggregation.item).GetHashCode(comp) + ((num << 6) + (num >> 2)));
          return num;
        }
        num = 1;
        num = -1640531527 + (((IStructuralEquatable)singleDaemon.item).GetHashCode(comp) + ((num << 6) + (num >> 2)));
        return num;
      }
      return 0;
    }

    /// <summary>
    /// Uses the F# generic equality comparer, so values that are structurally equal get the same
    /// hash.
    /// </summary>
    public sealed override int GetHashCode()
    {
      DlsMappingInfo obj = (DlsMappingInfo)this;
      return ((IStructuralEquatable)obj).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Two values are equal only when their tags match and, for the payload cases, their items are
    /// structurally equal under comp. Two NoDls values are equal, and a null obj is never equal to
    /// a non-null instance.
    /// </summary>
    public bool Equals(DlsMappingInfo obj, IEqualityComparer comp)
    {
      if ((DlsMappingInfo)this != null)
      {
        if (obj != null)
        {
          DlsMappingInfo dlsMappingInfo = this;
          int num = ((!(dlsMappingInfo is MultiDaemonAggregation)) ? ((!(dlsMappingInfo is SingleDaemon)) ? 0 : 1) : 2);
          DlsMappingInfo dlsMappingInfo2 = obj;
          int num2 = ((!(dlsMappingInfo2 is MultiDaemonAggregation)) ? ((!(dlsMappingInfo2 is SingleDaemon)) ? 0 : 1) : 2);
          if (num == num2)
          {
            DlsMappingInfo dlsMappingInfo3 = this;
            if (!(dlsMappingInfo3 is SingleDaemon singleDaemon))
            {
              if (!(dlsMappingInfo3 is MultiDaemonAggregation multiDaemonAggregation))
              {
                // Neither payload case matched and the tags are equal, so both values are NoDls.
                return true;
              }
              MultiDaemonAggregation multiDaemonAggregation2 = (MultiDaemonAggregation)(object)obj;
              DlsMappingMultiDaemonAggregation item = multiDaemonAggregation.item;
              DlsMappingMultiDaemonAggregation obj2 = multiDaemonAggregation2.item;
              return ((IStructuralEquatable)item).Equals(obj2, comp);
            }
            SingleDaemon singleDaemon3 = (SingleDaemon)(object)obj;
            DlsMappingSingleDaemon item2 = singleDaemon.item;
            DlsMappingSingleDaemon obj3 = singleDaemon3.item;
            return ((IStructuralEquatable)item2).Equals(obj3, comp);
          }
          return false;
        }
        return false;
      }
      return (object)obj == null;
    }
  }
}
