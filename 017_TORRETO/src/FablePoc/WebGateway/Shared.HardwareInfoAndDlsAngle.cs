/*
 * Gives HardwareInfo value equality and hashing over sixteen fields, and defines VaporSensitivity
 * and DlsAngle as four-case F# unions whose equality, hashing and ordering all come down to one
 * integer tag; PressureState holds the same kind of tag. HardwareInfo's Equals overloads check the
 * fields in one fixed order and return false at the first mismatch, while its GetHashCode folds
 * the same fields in reverse order into one int. Each parameterless GetHashCode goes through the
 * IEqualityComparer overload with F#'s generic equality comparer. Each Equals(object) narrows its
 * argument with an as-cast before calling the typed Equals. The union cases are shared static
 * instances returned by static properties, and every Is* property only tests Tag.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TORRETO.FablePoc.WebGateway
{
  public static partial class Shared
  {
    public sealed partial class HardwareInfo : IEquatable<HardwareInfo>, IStructuralEquatable, IComparable<HardwareInfo>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Folds the fields from buj down to btu into one int. Each step adds the field's hash to the
      /// running value shifted left 6 plus the running value shifted right 2, then adds
      /// -1640531527. Booleans count as 1 or 0 and null strings as 0. Strings use their own
      /// GetHashCode rather than comp, while bty, btw, bud and buj go through comp with F# generic
      /// hashing, and the nested InstrumentType, WavelengthClass and AttenuationDefaults values
      /// receive comp.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int _result_ = 0;
          // The running value starts at 0, so both shifts add nothing here. For example, if buj
          // hashed to 5, this step gives -1640531527 + (5 + 0 + 0) = -1640531522, which the next
          // step shifts and mixes.
          _result_ = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, buj) + ((_result_ << 6) + (_result_ >> 2)));
          // Under C#'s default unchecked arithmetic, later sums wrap around the int range instead
          // of throwing. The right shift of a negative running value keeps its sign bit.
          _result_ = -1640531527 + (bui.GetHashCode(comp) + ((_result_ << 6) + (_result_ >> 2)));
          _result_ = -1640531527 + ((buh ? 1 : 0) + ((_result_ << 6) + (_result_ >> 2)));
          _result_ = -1640531527 + ((bug ? 1 : 0) + ((_result_ << 6) + (_result_ >> 2)));
          _result_ = -1640531527 + ((buf ? 1 : 0) + ((_result_ << 6) + (_result_ >> 2)));
          _result_ = -1640531527 + (bue.GetHashCode(comp) + ((_result_ << 6) + (_result_ >> 2)));
          _result_ = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bud) + ((_result_ << 6) + (_result_ >> 2)));
          // The null check gives a null string a hash of 0 instead of a call on null, so instances
          // whose buc is null still hash alike.
          _result_ = -1640531527 + ((buc != null ? buc.GetHashCode() : 0) + ((_result_ << 6) + (_result_ >> 2)));
          _result_ = -1640531527 + ((bub != null ? bub.GetHashCode() : 0) + ((_result_ << 6) + (_result_ >> 2)));
          _result_ = -1640531527 + (bua.GetHashCode(comp) + ((_result_ << 6) + (_result_ >> 2)));
          _result_ = -1640531527 + ((btz != null ? btz.GetHashCode() : 0) + ((_result_ << 6) + (_result_ >> 2)));
          _result_ = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, bty) + ((_result_ << 6) + (_result_ >> 2)));
          _result_ = -1640531527 + ((btx != null ? btx.GetHashCode() : 0) + ((_result_ << 6) + (_result_ >> 2)));
          _result_ = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, btw) + ((_result_ << 6) + (_result_ >> 2)));
          _result_ = -1640531527 + ((btv != null ? btv.GetHashCode() : 0) + ((_result_ << 6) + (_result_ >> 2)));
          // btu is folded last. A change in btu therefore alters only this final step, while a
          // change in buj passes through all sixteen steps.
          _result_ = -1640531527 + ((btu ? 1 : 0) + ((_result_ << 6) + (_result_ >> 2)));
          return _result_;
        }
        else
        {
          // This null branch returns 0, the same as the union types' GetHashCode does in that
          // branch.
          return 0;
        }
      }

      /// <summary>
      /// Hashes with LanguagePrimitives.GenericEqualityComparer, so .NET hashing through this
      /// override gives the same value as the comparer-taking overload called with that comparer.
      /// </summary>
      public override sealed int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Comparer-aware equality reached through IStructuralEquatable. obj must be a HardwareInfo,
      /// and fields are compared from btu through buj. bty and buj go through comp, and comp is
      /// passed down to the nested types. Strings use ordinal string.Equals, and the doubles btw
      /// and bud use ==, under which NaN never equals NaN.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          // The as-cast turns null or any other type into null, which leads to the false result in
          // the outer else branch.
          HardwareInfo _that_ = obj as HardwareInfo;

          if (_that_ != null)
          {
            // Every test must pass for a true result, so this order only decides which mismatch is
            // found first, not the outcome.
            if (btu == _that_.btu)
            {
              if (string.Equals(btv, _that_.btv))
              {
                // btw is a double compared with ==, so two NaN values make this test fail, unlike
                // in the typed Equals.
                if (btw == _that_.btw)
                {
                  if (string.Equals(btx, _that_.btx))
                  {
                    // bty is compared through comp, so the rules of the caller's comparer apply to
                    // it rather than a fixed equality.
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, bty, _that_.bty))
                    {
                      if (string.Equals(btz, _that_.btz))
                      {
                        // The nested values are compared with their comparer-taking Equals so comp
                        // reaches their inner fields as well.
                        InstrumentType _lhs = bua;
                        InstrumentType _rhs = _that_.bua;
                        if (_lhs.Equals(_rhs, comp))
                        {
                          if (string.Equals(bub, _that_.bub))
                          {
                            if (string.Equals(buc, _that_.buc))
                            {
                              // The same == rule as btw applies to bud, so a NaN in bud on both
                              // sides gives false here.
                              if (bud == _that_.bud)
                              {
                                WavelengthClass _lhs_ = bue;
                                WavelengthClass _rhs_ = _that_.bue;
                                if (_lhs_.Equals(_rhs_, comp))
                                {
                                  if (buf == _that_.buf)
                                  {
                                    if (bug == _that_.bug)
                                    {
                                      if (buh == _that_.buh)
                                      {
                                        AttenuationDefaults _lhs__1 = bui;
                                        AttenuationDefaults _rhs__1 = _that_.bui;
                                        if (_lhs__1.Equals(_rhs__1, comp))
                                        {
                                          // buj is the last field, and its comparison result
                                          // becomes the method's result once every earlier field
                                          // matched.
                                          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, buj, _that_.buj);
                                        }
                                        else
                                        {
                                          return false;
                                        }
                                      }
                                      else
                                      {
                                        return false;
                                      }
                                    }
                                    else
                                    {
                                      return false;
                                    }
                                  }
                                  else
                                  {
                                    return false;
                                  }
                                }
                                else
                                {
                                  return false;
                                }
                              }
                              else
                              {
                                return false;
                              }
                            }
                            else
                            {
                              return false;
                            }
                          }
                          else
                          {
                            return false;
                          }
                        }
                        else
                        {
                          return false;
                        }
                      }
                      else
                      {
                        return false;
                      }
                    }
                    else
                    {
                      return false;
                    }
                  }
                  else
                  {
                    return false;
                  }
                }
                else
                {
                  return false;
                }
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          // In this branch the method reports equality only when obj is also null.
          return (object)obj == null;
        }
      }

      /// <summary>
      /// Typed equality used by IEquatable&lt;HardwareInfo&gt; and by Equals(object). It checks the
      /// same fields in the same order as the comparer version. bty and buj use the
      /// equivalence-relation form of F# generic equality, and the nested types use their own typed
      /// Equals. A null argument gives false.
      /// </summary>
      public bool Equals(HardwareInfo obj)
      {
        if (this != null)
        {
          if ((object)obj != null)
          {
            if (btu == obj.btu)
            {
              if (string.Equals(btv, obj.btv))
              {
                // Two NaN values count as equal here. For example, btw = NaN on both sides makes
                // == false but both IsNaN calls true, so the test passes, while 1.0 against NaN
                // fails.
                bool _result_ = btw == obj.btw || (double.IsNaN(btw) && double.IsNaN(obj.btw));
                if (_result_)
                {
                  if (string.Equals(btx, obj.btx))
                  {
                    // The equivalence-relation form treats NaN as equal to NaN wherever bty holds
                    // floating values, matching the double rule used for btw and bud.
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(bty, obj.bty))
                    {
                      if (string.Equals(btz, obj.btz))
                      {
                        // No comparer is passed here; the nested types apply their own typed
                        // equality.
                        if (bua.Equals(obj.bua))
                        {
                          if (string.Equals(bub, obj.bub))
                          {
                            if (string.Equals(buc, obj.buc))
                            {
                              // Same NaN rule as for btw. A NaN bud on both sides passes, so an
                              // instance holding NaN still equals itself.
                              bool _result__1 = bud == obj.bud || (double.IsNaN(bud) && double.IsNaN(obj.bud));
                              if (_result__1)
                              {
                                if (bue.Equals(obj.bue))
                                {
                                  if (buf == obj.buf)
                                  {
                                    if (bug == obj.bug)
                                    {
                                      if (buh == obj.buh)
                                      {
                                        if (bui.Equals(obj.bui))
                                        {
                                          // buj is compared last with the same
                                          // equivalence-relation equality as bty.
                                          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(buj, obj.buj);
                                        }
                                        else
                                        {
                                          return false;
                                        }
                                      }
                                      else
                                      {
                                        return false;
                                      }
                                    }
                                    else
                                    {
                                      return false;
                                    }
                                  }
                                  else
                                  {
                                    return false;
                                  }
                                }
                                else
                                {
                                  return false;
                                }
                              }
                              else
                              {
                                return false;
                              }
                            }
                            else
                            {
                              return false;
                            }
                          }
                          else
                          {
                            return false;
                          }
                        }
                        else
                        {
                          return false;
                        }
                      }
                      else
                      {
                        return false;
                      }
                    }
                    else
                    {
                      return false;
                    }
                  }
                  else
                  {
                    return false;
                  }
                }
                else
                {
                  return false;
                }
              }
              else
              {
                return false;
              }
            }
            else
            {
              return false;
            }
          }
          else
          {
            return false;
          }
        }
        else
        {
          // In this branch the method reports equality only when obj is also null.
          return (object)obj == null;
        }
      }

      /// <summary>
      /// Anything that is not a HardwareInfo, including null, gives false. Otherwise the typed
      /// Equals runs, so NaN fields compare equal through this override, for example in a
      /// Dictionary key lookup.
      /// </summary>
      public override sealed bool Equals(object obj)
      {
        HardwareInfo _that_ = obj as HardwareInfo;

        if (_that_ != null)
        {
          return Equals(_that_);
        }
        else
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Four cases without fields, tagged NotSupported 0, Low 1, Medium 2 and High 3. Each case is
    /// one static readonly instance, and the static property for a case returns it. Equality,
    /// hashing and ordering read only the tag, never object identity, so NotSupported &lt; Low &lt;
    /// Medium &lt; High.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class VaporSensitivity :
      IEquatable<VaporSensitivity>,
      IStructuralEquatable,
      IComparable<VaporSensitivity>,
      IComparable,
      IStructuralComparable
    {
      /// <summary>
      /// The tag is the only state a value carries. It is readonly, so a value's case cannot change
      /// after construction.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// <summary>
      /// This instance is shared by every use of NotSupported, so reading the property allocates
      /// nothing.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly VaporSensitivity _unique_NotSupported = new VaporSensitivity(0);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly VaporSensitivity _unique_Low = new VaporSensitivity(1);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly VaporSensitivity _unique_Medium = new VaporSensitivity(2);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly VaporSensitivity _unique_High = new VaporSensitivity(3);

      /// <summary>
      /// Stores the tag without a range check; the four static fields pass 0 through 3.
      /// </summary>
      [DebuggerNonUserCode]
      internal VaporSensitivity(int _tag)
      {
        this._tag = _tag;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static VaporSensitivity NotSupported
      {
        // The UnionCase mapping with index 0 ties this getter to the first case for FSharp.Core
        // reflection.
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get
        {
          return _unique_NotSupported;
        }
      }
      /// <summary>
      /// Check if this is the <c>NotSupported</c> case.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsNotSupported
      {
        [DebuggerNonUserCode]
        get
        {
          // Reads Tag rather than comparing references, so any instance built with tag 0 counts as
          // NotSupported.
          return this.Tag == 0;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static VaporSensitivity Low
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get
        {
          return _unique_Low;
        }
      }
      /// <summary>
      /// Check if this is the <c>Low</c> case.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsLow
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 1;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static VaporSensitivity Medium
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get
        {
          return _unique_Medium;
        }
      }
      /// <summary>
      /// Check if this is the <c>Medium</c> case.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsMedium
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 2;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static VaporSensitivity High
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get
        {
          return _unique_High;
        }
      }
      /// <summary>
      /// Check if this is the <c>High</c> case.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsHigh
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 3;
        }
      }

      /// <summary>
      /// Gets the tag associated with this union.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          // Every Is* property, Equals, GetHashCode and CompareTo in this type ends up reading
          // this value.
          return this._tag;
        }
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        // The debugger display calls this. It formats the value with F# %A structured printing,
        // which for a case without fields gives its case name, such as Medium.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<VaporSensitivity, string>, Unit, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString()
      {
        // Uses the same %A printing as the debugger display, so ToString of High yields its case
        // name.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<VaporSensitivity, string>, Unit, string, string, VaporSensitivity>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by tag difference, so the sign gives declaration order. For example, Low (1)
      /// against High (3) returns -2, and High against NotSupported returns 3. A null argument
      /// returns 1, placing every value after null.
      /// </summary>
      public int CompareTo(VaporSensitivity obj)
      {
        if (this != null)
        {
          if ((object)obj != null)
          {
            int _tag__ = _tag;
            int _thatTag = obj._tag;
            if (_tag__ == _thatTag)
            {
              return 0;
            }
            // With the tags 0 to 3 used by the static fields, the difference stays between -3 and
            // 3 and cannot overflow.
            return _tag__ - _thatTag;
          }
          else
          {
            return 1;
          }
        }
        else if ((object)obj != null)
        {
          return -1;
        }
        else
        {
          return 0;
        }
      }

      public int CompareTo(object obj)
      {
        // The direct cast makes an argument of another type throw InvalidCastException. null casts
        // through and returns 1.
        return this.CompareTo((VaporSensitivity)obj);
      }

      /// <summary>
      /// comp is never consulted, so the result equals the typed CompareTo. As there, the cast
      /// throws for an argument of another type.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        VaporSensitivity _that_ = (VaporSensitivity)obj;
        if (this != null)
        {
          if ((VaporSensitivity)obj != null)
          {
            int _tag__ = this._tag;
            int _thatTag = _that_._tag;
            if (_tag__ == _thatTag)
            {
              return 0;
            }
            return _tag__ - _thatTag;
          }
          else
          {
            return 1;
          }
        }
        else if ((VaporSensitivity)obj != null)
        {
          return -1;
        }
        else
        {
          return 0;
        }
      }

      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          // The hash is the tag itself, so the four cases hash to 0, 1, 2 and 3.
          return _tag;
        }
        else
        {
          return 0;
        }
      }

      public override sealed int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// comp is not used; two values are equal exactly when their tags match.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          VaporSensitivity _that_ = obj as VaporSensitivity;

          if (_that_ != null)
          {
            int _tag__ = _tag;
            int _thatTag = _that_._tag;
            return _tag__ == _thatTag;
          }
          else
          {
            return false;
          }
        }
        else
        {
          return (object)obj == null;
        }
      }

      /// <summary>
      /// Two values are equal exactly when their tags match, and a null argument gives false.
      /// </summary>
      public bool Equals(VaporSensitivity obj)
      {
        if (this != null)
        {
          if ((object)obj != null)
          {
            int _tag__ = _tag;
            int _thatTag = obj._tag;
            return _tag__ == _thatTag;
          }
          else
          {
            return false;
          }
        }
        else
        {
          return (object)obj == null;
        }
      }

      public override sealed bool Equals(object obj)
      {
        // The as-cast returns null for another type, so a DlsAngle with the same tag is not equal
        // even though its hash matches.
        VaporSensitivity _that_ = obj as VaporSensitivity;

        if (_that_ != null)
        {
          return Equals(_that_);
        }
        else
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Four cases without fields, tagged UnknownDlsAngle 0, Normal 1, ExternalFiber 2 and
    /// Backscatter 3, each held in one shared static instance. Equality, hashing and ordering all
    /// read only the tag, so UnknownDlsAngle &lt; Normal &lt; ExternalFiber &lt; Backscatter.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class DlsAngle : IEquatable<DlsAngle>, IStructuralEquatable, IComparable<DlsAngle>, IComparable, IStructuralComparable
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      /// <summary>
      /// This instance is shared by every use of UnknownDlsAngle, so reading the property allocates
      /// nothing.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly DlsAngle _unique_UnknownDlsAngle = new DlsAngle(0);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly DlsAngle _unique_Normal = new DlsAngle(1);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly DlsAngle _unique_ExternalFiber = new DlsAngle(2);

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly DlsAngle _unique_Backscatter = new DlsAngle(3);

      /// <summary>
      /// Stores the tag without a range check; the four static fields pass 0 through 3.
      /// </summary>
      [DebuggerNonUserCode]
      internal DlsAngle(int _tag)
      {
        this._tag = _tag;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static DlsAngle UnknownDlsAngle
      {
        // The UnionCase mapping with index 0 ties this getter to the first case for FSharp.Core
        // reflection.
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get
        {
          return _unique_UnknownDlsAngle;
        }
      }
      /// <summary>
      /// Check if this is the <c>UnknownDlsAngle</c> case.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsUnknownDlsAngle
      {
        [DebuggerNonUserCode]
        get
        {
          // Reads Tag rather than comparing references, so any instance built with tag 0 counts as
          // UnknownDlsAngle.
          return this.Tag == 0;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static DlsAngle Normal
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get
        {
          return _unique_Normal;
        }
      }
      /// <summary>
      /// Check if this is the <c>Normal</c> case.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsNormal
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 1;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static DlsAngle ExternalFiber
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get
        {
          return _unique_ExternalFiber;
        }
      }
      /// <summary>
      /// Check if this is the <c>ExternalFiber</c> case.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsExternalFiber
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 2;
        }
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public static DlsAngle Backscatter
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get
        {
          return _unique_Backscatter;
        }
      }
      /// <summary>
      /// Check if this is the <c>Backscatter</c> case.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsBackscatter
      {
        [DebuggerNonUserCode]
        get
        {
          return this.Tag == 3;
        }
      }

      /// <summary>
      /// Gets the tag associated with this union.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          return this._tag;
        }
      }

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        // The debugger display calls this. It formats the value with F# %A structured printing,
        // which for a case without fields gives its case name.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DlsAngle, string>, Unit, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString()
      {
        // Uses the same %A printing as the debugger display, so ToString of Normal yields its case
        // name.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<DlsAngle, string>, Unit, string, string, DlsAngle>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by tag difference. For example, Normal (1) against Backscatter (3) returns -2, and
      /// Backscatter against UnknownDlsAngle returns 3. A null argument returns 1.
      /// </summary>
      public int CompareTo(DlsAngle obj)
      {
        if (this != null)
        {
          if ((object)obj != null)
          {
            int _tag__ = _tag;
            int _thatTag = obj._tag;
            if (_tag__ == _thatTag)
            {
              return 0;
            }
            return _tag__ - _thatTag;
          }
          else
          {
            return 1;
          }
        }
        else if ((object)obj != null)
        {
          return -1;
        }
        else
        {
          return 0;
        }
      }

      public int CompareTo(object obj)
      {
        // The direct cast makes an argument of another type throw InvalidCastException rather than
        // return an ordering.
        return this.CompareTo((DlsAngle)obj);
      }

      /// <summary>
      /// comp is never consulted, so the result equals the typed CompareTo.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        DlsAngle _that_ = (DlsAngle)obj;
        if (this != null)
        {
          if ((DlsAngle)obj != null)
          {
            int _tag__ = this._tag;
            int _thatTag = _that_._tag;
            if (_tag__ == _thatTag)
            {
              return 0;
            }
            return _tag__ - _thatTag;
          }
          else
          {
            return 1;
          }
        }
        else if ((DlsAngle)obj != null)
        {
          return -1;
        }
        else
        {
          return 0;
        }
      }

      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          // The hash is the tag, from 0 to 3, the same values the VaporSensitivity cases produce.
          return _tag;
        }
        else
        {
          return 0;
        }
      }

      public override sealed int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// comp is not used; only the tags are compared once obj is known to be a DlsAngle.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          // The as-cast makes a value of any other type, even one with the same tag, unequal.
          DlsAngle _that_ = obj as DlsAngle;

          if (_that_ != null)
          {
            int _tag__ = _tag;
            int _thatTag = _that_._tag;
            return _tag__ == _thatTag;
          }
          else
          {
            return false;
          }
        }
        else
        {
          return (object)obj == null;
        }
      }

      /// <summary>
      /// Two values are equal exactly when their tags match, and a null argument gives false.
      /// </summary>
      public bool Equals(DlsAngle obj)
      {
        if (this != null)
        {
          if ((object)obj != null)
          {
            int _tag__ = _tag;
            int _thatTag = obj._tag;
            return _tag__ == _thatTag;
          }
          else
          {
            return false;
          }
        }
        else
        {
          return (object)obj == null;
        }
      }

      public override sealed bool Equals(object obj)
      {
        // The as-cast returns null for null or another type, which leads to the false result
        // below.
        DlsAngle _that_ = obj as DlsAngle;

        if (_that_ != null)
        {
          return Equals(_that_);
        }
        else
        {
          return false;
        }
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed partial class PressureState :
      IEquatable<PressureState>,
      IStructuralEquatable,
      IComparable<PressureState>,
      IComparable,
      IStructuralComparable
    {
      /// <summary>
      /// The case number of this PressureState. It is readonly, so a value keeps its case for its
      /// whole lifetime.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
    }
  }
}
