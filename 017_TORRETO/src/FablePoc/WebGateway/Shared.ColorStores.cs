/*
 * Defines the gateway's immutable colour records. One store holds eight ColorRGB values in fields
 * bzw through cad. A second holds four data-quality colours. ColorStore bundles an id, a name,
 * ThemeColors and one of each of the other two stores. Each record gets structural equality,
 * hashing and ordering by walking its fields in a fixed order and calling the components' own
 * Equals, GetHashCode and CompareTo, so ColorStore's results depend on how its nested stores
 * behave. Comparison stops at the first field that differs, and hashing folds the fields in
 * reverse order into one integer. A union type for workflow store request messages is also
 * declared, with its case tag field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway {
  public static partial class Shared
  {
    public sealed partial class WellSelectionColorStore : IEquatable<WellSelectionColorStore>, IStructuralEquatable, IComparable<WellSelectionColorStore>, IComparable, IStructuralComparable {
      /// <summary>
      /// Orders two selection stores field by field in the fixed sequence bzw, bzx, bzy, bzz, caa,
      /// cab, cac, cad. It returns the first nonzero ColorRGB result unchanged, so callers should
      /// test only its sign. Each step uses the F# generic comparer, fetched again before every
      /// field although it is the same object. Example: if bzw and bzx tie but bzy compares lower,
      /// the result is that negative value and caa onwards are never read.
      /// </summary>
      public int CompareTo(WellSelectionColorStore obj) {
        if (this != null)
        {
          if (obj != null)
          {
            int num = 0;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            ColorRGB left = this.bzw;
            ColorRGB right = obj.bzw;
            // Only an exact tie (zero) on bzw lets the comparison move on to bzx; any other sign
            // decides the order at once.
            num = left.CompareTo(right, genericComparer);
            if (num < 0)
            {
              return num;
            }
            else
            {
              if (num > 0)
              {
                return num;
              }
              else
              {
                genericComparer = LanguagePrimitives.GenericComparer;
                left = this.bzx;
                right = obj.bzx;
                int num2 = left.CompareTo(right, genericComparer);
                if (num2 < 0)
                {
                  return num2;
                }
                else
                {
                  if (num2 > 0)
                  {
                    return num2;
                  }
                  else
                  {
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = this.bzy;
                    right = obj.bzy;
                    int num3 = left.CompareTo(right, genericComparer);
                    if (num3 < 0)
                    {
                      return num3;
                    }
                    else
                    {
                      if (num3 > 0)
                      {
                        return num3;
                      }
                      else
                      {
                        genericComparer = LanguagePrimitives.GenericComparer;
                        left = this.bzz;
                        right = obj.bzz;
                        int num4 = left.CompareTo(right, genericComparer);
                        if (num4 < 0)
                        {
                          return num4;
                        }
                        else
                        {
                          if (num4 > 0)
                          {
                            return num4;
                          }
                          else
                          {
                            genericComparer = LanguagePrimitives.GenericComparer;
                            left = this.caa;
                            right = obj.caa;
                            int num5 = left.CompareTo(right, genericComparer);
                            if (num5 < 0)
                            {
                              return num5;
                            }
                            else
                            {
                              if (num5 > 0)
                              {
                                return num5;
                              }
                              else
                              {
                                genericComparer = LanguagePrimitives.GenericComparer;
                                left = this.cab;
                                right = obj.cab;
                                int num6 = left.CompareTo(right, genericComparer);
                                if (num6 < 0)
                                {
                                  return num6;
                                }
                                else
                                {
                                  if (num6 > 0)
                                  {
                                    return num6;
                                  }
                                  else
                                  {
                                    genericComparer = LanguagePrimitives.GenericComparer;
                                    left = this.cac;
                                    right = obj.cac;
                                    int num7 = left.CompareTo(right, genericComparer);
                                    if (num7 < 0)
                                    {
                                      return num7;
                                    }
                                    else
                                    {
                                      if (num7 > 0)
                                      {
                                        return num7;
                                      }
                                      else
                                      {
                                        genericComparer = LanguagePrimitives.GenericComparer;
                                        left = this.cad;
                                        right = obj.cad;
                                        // The last field's result is returned as is, so zero here
                                        // means all eight colours tied.
                                        return left.CompareTo(right, genericComparer);
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          else
          {
            // Any instance ranks above a null argument.
            return 1;
          }
        }
        else
        {
          if (obj != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }

      /// <summary>
      /// Casts before comparing, so an argument of another type throws InvalidCastException. Null
      /// casts cleanly and yields 1 from the typed overload.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((WellSelectionColorStore)obj);
      }

      /// <summary>
      /// Structural overload used when an outer comparer is supplied, for example by ColorStore's
      /// CompareTo(object, IComparer). It keeps the same eight-field order as the typed overload
      /// but passes the caller's comp down to every ColorRGB comparison instead of the generic
      /// comparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        // The cast happens before the null checks, so a wrongly typed obj throws instead of
        // comparing.
        WellSelectionColorStore other = (WellSelectionColorStore)obj;
        if (this != null)
        {
          if (other != null)
          {
            int num = 0;
            ColorRGB left = this.bzw;
            ColorRGB right = other.bzw;
            // Same early-exit pattern as the typed overload: a tie on bzw is the only way to reach
            // bzx.
            num = left.CompareTo(right, comp);
            if (num < 0)
            {
              return num;
            }
            else
            {
              if (num > 0)
              {
                return num;
              }
              else
              {
                left = this.bzx;
                right = other.bzx;
                int num2 = left.CompareTo(right, comp);
                if (num2 < 0)
                {
                  return num2;
                }
                else
                {
                  if (num2 > 0)
                  {
                    return num2;
                  }
                  else
                  {
                    left = this.bzy;
                    right = other.bzy;
                    int num3 = left.CompareTo(right, comp);
                    if (num3 < 0)
                    {
                      return num3;
                    }
                    else
                    {
                      if (num3 > 0)
                      {
                        return num3;
                      }
                      else
                      {
                        left = this.bzz;
                        right = other.bzz;
                        int num4 = left.CompareTo(right, comp);
                        if (num4 < 0)
                        {
                          return num4;
                        }
                        else
                        {
                          if (num4 > 0)
                          {
                            return num4;
                          }
                          else
                          {
                            left = this.caa;
                            right = other.caa;
                            int num5 = left.CompareTo(right, comp);
                            if (num5 < 0)
                            {
                              return num5;
                            }
                            else
                            {
                              if (num5 > 0)
                              {
                                return num5;
                              }
                              else
                              {
                                left = this.cab;
                                right = other.cab;
                                int num6 = left.CompareTo(right, comp);
                                if (num6 < 0)
                                {
                                  return num6;
                                }
                                else
                                {
                                  if (num6 > 0)
                                  {
                                    return num6;
                                  }
                                  else
                                  {
                                    left = this.cac;
                                    right = other.cac;
                                    int num7 = left.CompareTo(right, comp);
                                    if (num7 < 0)
                                    {
                                      return num7;
                                    }
                                    else
                                    {
                                      if (num7 > 0)
                                      {
                                        return num7;
                                      }
                                      else
                                      {
                                        left = this.cad;
                                        right = other.cad;
                                        // Zero from cad means the two stores tie on every colour
                                        // under comp.
                                        return left.CompareTo(right, comp);
                                      }
                                    }
                                  }
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          else
          {
            // A null other ranks below this instance, as in the typed overload.
            return 1;
          }
        }
        else
        {
          if (other != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }

      /// <summary>
      /// Combines the eight colour hashes with one mixing step: num = -1640531527 + (fieldHash +
      /// (num &lt;&lt; 6) + (num &gt;&gt; 2)), starting from num = 0 and taking the fields from cad
      /// back to bzw. On the first step the shifts of 0 add nothing, so num becomes -1640531527
      /// plus cad's hash. Overflow wraps in C#'s default unchecked context. Because each step
      /// shifts the running value, swapping two colours normally changes the hash.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null)
        {
          int num = 0;
          // The right shift is arithmetic on int, so a negative running value keeps its sign bit.
          num = -1640531527 + (this.cad.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (this.cac.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (this.cab.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (this.caa.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (this.bzz.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (this.bzy.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (this.bzx.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          // bzw is folded last, and its sum is returned directly instead of being stored.
          return -1640531527 + (this.bzw.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }
        return 0;
      }

      /// <summary>
      /// Sends the default hash through the structural overload with the F# generic equality
      /// comparer, so both paths share one mixing sequence.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Structural equality under a caller-supplied comparer. obj must be a
      /// WellSelectionColorStore; anything else, null included, gives false. Then all eight colours
      /// must match pairwise under comp, checked from bzw to cad and stopping at the first
      /// mismatch.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this != null)
        {
          WellSelectionColorStore wellSelectionColorStore = obj as WellSelectionColorStore;
          if (wellSelectionColorStore != null)
          {
            ColorRGB left = this.bzw;
            ColorRGB right = wellSelectionColorStore.bzw;
            // Each later colour is tested only after every earlier one matched, so a difference in
            // bzw ends the check at once.
            if (left.Equals(right, comp))
            {
              left = this.bzx;
              right = wellSelectionColorStore.bzx;
              if (left.Equals(right, comp))
              {
                left = this.bzy;
                right = wellSelectionColorStore.bzy;
                if (left.Equals(right, comp))
                {
                  left = this.bzz;
                  right = wellSelectionColorStore.bzz;
                  if (left.Equals(right, comp))
                  {
                    left = this.caa;
                    right = wellSelectionColorStore.caa;
                    if (left.Equals(right, comp))
                    {
                      left = this.cab;
                      right = wellSelectionColorStore.cab;
                      if (left.Equals(right, comp))
                      {
                        left = this.cac;
                        right = wellSelectionColorStore.cac;
                        if (left.Equals(right, comp))
                        {
                          left = this.cad;
                          right = wellSelectionColorStore.cad;
                          return left.Equals(right, comp);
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

      /// <summary>
      /// Typed equality: false for a null argument, otherwise true only when every one of the eight
      /// colours matches by ColorRGB's own Equals, in the same order that comparison uses.
      /// </summary>
      public bool Equals(WellSelectionColorStore obj) {
        if (this != null)
        {
          if (obj != null)
          {
            // No comparer is involved here; each colour pair is judged by ColorRGB's own equality.
            if (this.bzw.Equals(obj.bzw))
            {
              if (this.bzx.Equals(obj.bzx))
              {
                if (this.bzy.Equals(obj.bzy))
                {
                  if (this.bzz.Equals(obj.bzz))
                  {
                    if (this.caa.Equals(obj.caa))
                    {
                      if (this.cab.Equals(obj.cab))
                      {
                        if (this.cac.Equals(obj.cac))
                        {
                          return this.cad.Equals(obj.cad);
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

      /// <summary>
      /// An object that is not a WellSelectionColorStore, null included, is unequal; otherwise the
      /// typed overload decides.
      /// </summary>
      public sealed override bool Equals(object obj) {
        WellSelectionColorStore wellSelectionColorStore = obj as WellSelectionColorStore;
        if (wellSelectionColorStore != null)
        {
          return this.Equals(wellSelectionColorStore);
        }
        return false;
      }
    }

    /// <summary>
    /// Immutable F# record of four colours: good, caution, error and unknown. CompilationMapping
    /// marks it as a record, and the Field indexes 0 to 3 on its properties fix the order that F#
    /// tooling sees. Equality, hashing and ordering all walk the fields in that same order, using
    /// the same pattern as the selection store.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class WellDataQualityColorStore : IEquatable<WellDataQualityColorStore>, IStructuralEquatable, IComparable<WellDataQualityColorStore>, IComparable, IStructuralComparable {
      /// <summary>
      /// The backing fields are readonly and hidden from the debugger, which shows the public
      /// properties instead. Being internal, they can be read directly by other types in the
      /// assembly. This type's own comparison and equality members read these fields rather than
      /// the properties.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ColorRGB _good;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ColorRGB _caution;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ColorRGB _error;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ColorRGB _unknown;

      /// <summary>
      /// The properties only read the backing fields and have no setters, so a different colour
      /// needs a new instance.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public ColorRGB good {
        get
        {
          return this._good;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public ColorRGB caution {
        get
        {
          return this._caution;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public ColorRGB error {
        get
        {
          return this._error;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public ColorRGB unknown {
        get
        {
          return this._unknown;
        }
      }

      /// <summary>
      /// Takes the four colours in record order and stores them as given, without checking any of
      /// them.
      /// </summary>
      public WellDataQualityColorStore(ColorRGB good, ColorRGB caution, ColorRGB error, ColorRGB unknown) {
        this._good = good;
        this._caution = caution;
        this._error = error;
        this._unknown = unknown;
      }

      /// <summary>
      /// Formats with the F# "%+A" structured printer, which writes the record's field names with
      /// their values. The format object is built again on every call.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<WellDataQualityColorStore, string>>(new PrintfFormat<FSharpFunc<WellDataQualityColorStore, string>, Unit, string, string, WellDataQualityColorStore>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by good, then caution, then error, then unknown, returning the first nonzero
      /// ColorRGB result unchanged; a null argument ranks below this instance. Example: two stores
      /// whose good colours tie but whose caution colours differ are ordered solely by caution.
      /// </summary>
      public int CompareTo(WellDataQualityColorStore obj) {
        if (this != null)
        {
          if (obj != null)
          {
            int num = 0;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            ColorRGB left = this._good;
            ColorRGB right = obj._good;
            // The sign from good decides unless it is exactly zero.
            num = left.CompareTo(right, genericComparer);
            if (num < 0)
            {
              return num;
            }
            else
            {
              if (num > 0)
              {
                return num;
              }
              else
              {
                genericComparer = LanguagePrimitives.GenericComparer;
                left = this._caution;
                right = obj._caution;
                int num2 = left.CompareTo(right, genericComparer);
                if (num2 < 0)
                {
                  return num2;
                }
                else
                {
                  if (num2 > 0)
                  {
                    return num2;
                  }
                  else
                  {
                    genericComparer = LanguagePrimitives.GenericComparer;
                    left = this._error;
                    right = obj._error;
                    int num3 = left.CompareTo(right, genericComparer);
                    if (num3 < 0)
                    {
                      return num3;
                    }
                    else
                    {
                      if (num3 > 0)
                      {
                        return num3;
                      }
                      else
                      {
                        genericComparer = LanguagePrimitives.GenericComparer;
                        left = this._unknown;
                        right = obj._unknown;
                        // Zero only when all four colours tie.
                        return left.CompareTo(right, genericComparer);
                      }
                    }
                  }
                }
              }
            }
          }
          else
          {
            // Any instance ranks above null.
            return 1;
          }
        }
        else
        {
          if (obj != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }

      /// <summary>
      /// Casts first, so a non-matching type throws InvalidCastException, while null gives 1
      /// through the typed overload.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo((WellDataQualityColorStore)obj);
      }

      /// <summary>
      /// Same four-field order as the typed overload, but the caller's comp is passed to each
      /// ColorRGB comparison. ColorStore's structural comparison reaches this overload with its own
      /// comparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        WellDataQualityColorStore other = (WellDataQualityColorStore)obj;
        if (this != null)
        {
          if (other != null)
          {
            int num = 0;
            ColorRGB left = this._good;
            ColorRGB right = other._good;
            // Only a tie on good under comp moves on to caution.
            num = left.CompareTo(right, comp);
            if (num < 0)
            {
              return num;
            }
            else
            {
              if (num > 0)
              {
                return num;
              }
              else
              {
                left = this._caution;
                right = other._caution;
                int num2 = left.CompareTo(right, comp);
                if (num2 < 0)
                {
                  return num2;
                }
                else
                {
                  if (num2 > 0)
                  {
                    return num2;
                  }
                  else
                  {
                    left = this._error;
                    right = other._error;
                    int num3 = left.CompareTo(right, comp);
                    if (num3 < 0)
                    {
                      return num3;
                    }
                    else
                    {
                      if (num3 > 0)
                      {
                        return num3;
                      }
                      else
                      {
                        left = this._unknown;
                        right = other._unknown;
                        return left.CompareTo(right, comp);
                      }
                    }
                  }
                }
              }
            }
          }
          else
          {
            return 1;
          }
        }
        else
        {
          if (other != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }

      /// <summary>
      /// Folds unknown, error, caution and good, in that order, with the same step the selection
      /// store uses. Starting from 0, the first step gives -1640531527 plus unknown's hash. Each
      /// later step adds the running value shifted left by 6 and right by 2 before adding the next
      /// field's hash.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null)
        {
          int num = 0;
          num = -1640531527 + (this._unknown.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (this._error.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (this._caution.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          // good is folded last, and its result is returned without being stored.
          return -1640531527 + (this._good.GetHashCode(comp) + ((num << 6) + (num >> 2)));
        }
        return 0;
      }

      /// <summary>
      /// Default hash through the structural overload with the F# generic equality comparer.
      /// </summary>
      public sealed override int GetHashCode() {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// A non-matching type or a null obj gives false. Otherwise the four colours are compared
      /// under comp in record order, stopping at the first mismatch.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this != null)
        {
          WellDataQualityColorStore wellDataQualityColorStore = obj as WellDataQualityColorStore;
          if (wellDataQualityColorStore != null)
          {
            ColorRGB left = this._good;
            ColorRGB right = wellDataQualityColorStore._good;
            if (left.Equals(right, comp))
            {
              left = this._caution;
              right = wellDataQualityColorStore._caution;
              if (left.Equals(right, comp))
              {
                left = this._error;
                right = wellDataQualityColorStore._error;
                if (left.Equals(right, comp))
                {
                  left = this._unknown;
                  right = wellDataQualityColorStore._unknown;
                  return left.Equals(right, comp);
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
      /// Typed equality: false for null, otherwise each colour must match by ColorRGB's own Equals,
      /// from good through unknown.
      /// </summary>
      public bool Equals(WellDataQualityColorStore obj) {
        if (this != null)
        {
          if (obj != null)
          {
            if (this._good.Equals(obj._good))
            {
              if (this._caution.Equals(obj._caution))
              {
                if (this._error.Equals(obj._error))
                {
                  return this._unknown.Equals(obj._unknown);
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
      /// Anything that is not a WellDataQualityColorStore, null included, is unequal; otherwise the
      /// typed overload decides.
      /// </summary>
      public sealed override bool Equals(object obj) {
        WellDataQualityColorStore wellDataQualityColorStore = obj as WellDataQualityColorStore;
        if (wellDataQualityColorStore != null)
        {
          return this.Equals(wellDataQualityColorStore);
        }
        return false;
      }
    }

    /// <summary>
    /// Immutable record for one complete colour configuration: an integer id, a name, the theme
    /// colours, one selection store and one data-quality store. Equality, hash and order cover all
    /// five fields, with id and name checked before the nested colour sets. Two stores with
    /// different ids are therefore never equal, even when every colour matches.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ColorStore : IEquatable<ColorStore>, IStructuralEquatable, IComparable<ColorStore>, IComparable, IStructuralComparable {
      /// <summary>
      /// _id is the first key for ordering, and it is added unmixed as the final term of the hash.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _id;

      /// <summary>
      /// _name may be null. Ordering uses string.CompareOrdinal, which ranks null before any
      /// string. Equality uses the static string.Equals, under which two nulls are equal. Hashing
      /// counts a null name as 0.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _name;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly ThemeColors _themeColors;

      /// <summary>
      /// The nested stores are compared, hashed and tested for equality through their own members,
      /// so this record's results take on their field orders.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly WellSelectionColorStore _wellSelectionColors;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly WellDataQualityColorStore _wellDataQualityColors;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public int id {
        get
        {
          return this._id;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public string name {
        get
        {
          return this._name;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public ThemeColors themeColors {
        get
        {
          return this._themeColors;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public WellSelectionColorStore wellSelectionColors {
        get
        {
          return this._wellSelectionColors;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public WellDataQualityColorStore wellDataQualityColors {
        get
        {
          return this._wellDataQualityColors;
        }
      }

      /// <summary>
      /// Stores the five values exactly as passed; no argument is checked.
      /// </summary>
      public ColorStore(int id, string name, ThemeColors themeColors, WellSelectionColorStore wellSelectionColors, WellDataQualityColorStore wellDataQualityColors) {
        this._id = id;
        this._name = name;
        this._themeColors = themeColors;
        this._wellSelectionColors = wellSelectionColors;
        this._wellDataQualityColors = wellDataQualityColors;
      }

      public override string ToString() {
        // Structured "%+A" printing, which also prints the nested records inside this one.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ColorStore, string>>(new PrintfFormat<FSharpFunc<ColorStore, string>, Unit, string, string, ColorStore>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by id, then name, then theme colours, then selection colours, then data-quality
      /// colours. The id step yields exactly -1, 0 or 1: for ids 3 and 7, (3 &gt; 7 ? 1 : 0) - (3
      /// &lt; 7 ? 1 : 0) = 0 - 1 = -1. Names use ordinal comparison, which can return values other
      /// than plus or minus one, so callers should check only the sign.
      /// </summary>
      public int CompareTo(ColorStore obj) {
        if (this != null)
        {
          if (obj != null)
          {
            int num = 0;
            IComparer genericComparer = LanguagePrimitives.GenericComparer;
            int left = this._id;
            int right = obj._id;
            // A difference of two flags cannot overflow, unlike left - right, which would for ids
            // of opposite sign far apart, such as int.MinValue against 1.
            num = (left > right ? 1 : 0) - (left < right ? 1 : 0);
            if (num < 0)
            {
              return num;
            }
            else
            {
              if (num > 0)
              {
                return num;
              }
              else
              {
                genericComparer = LanguagePrimitives.GenericComparer;
                // Ordinal comparison works on code units, so "B" sorts before "a" because
                // uppercase letters have lower values. Equal names, or two nulls, give 0 and pass
                // on to the theme colours.
                int num2 = string.CompareOrdinal(this._name, obj._name);
                if (num2 < 0)
                {
                  return num2;
                }
                else
                {
                  if (num2 > 0)
                  {
                    return num2;
                  }
                  else
                  {
                    genericComparer = LanguagePrimitives.GenericComparer;
                    // The nested records receive the F# generic comparer through their structural
                    // CompareTo overloads.
                    num = this._themeColors.CompareTo(obj._themeColors, genericComparer);
                    if (num < 0)
                    {
                      return num;
                    }
                    else
                    {
                      if (num > 0)
                      {
                        return num;
                      }
                      else
                      {
                        genericComparer = LanguagePrimitives.GenericComparer;
                        // Reached only when id, name and theme colours all tie.
                        int num3 = this._wellSelectionColors.CompareTo(obj._wellSelectionColors, genericComparer);
                        if (num3 < 0)
                        {
                          return num3;
                        }
                        else
                        {
                          if (num3 > 0)
                          {
                            return num3;
                          }
                          else
                          {
                            genericComparer = LanguagePrimitives.GenericComparer;
                            // The data-quality store decides last; its result, zero included, is
                            // returned unchanged.
                            return this._wellDataQualityColors.CompareTo(obj._wellDataQualityColors, genericComparer);
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          else
          {
            return 1;
          }
        }
        else
        {
          if (obj != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }

      public int CompareTo(object obj) {
        return this.CompareTo((ColorStore)obj);
      }

      /// <summary>
      /// Structural comparison with the caller's comp. The id and name steps ignore comp and work
      /// as in the typed overload; comp is passed only to the three nested records.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        // A wrongly typed obj throws InvalidCastException here, before any field is read.
        ColorStore other = (ColorStore)obj;
        if (this != null)
        {
          if (other != null)
          {
            int num = 0;
            int left = this._id;
            int right = other._id;
            num = (left > right ? 1 : 0) - (left < right ? 1 : 0);
            if (num < 0)
            {
              return num;
            }
            else
            {
              if (num > 0)
              {
                return num;
              }
              else
              {
                int num2 = string.CompareOrdinal(this._name, other._name);
                if (num2 < 0)
                {
                  return num2;
                }
                else
                {
                  if (num2 > 0)
                  {
                    return num2;
                  }
                  else
                  {
                    num = this._themeColors.CompareTo(other._themeColors, comp);
                    if (num < 0)
                    {
                      return num;
                    }
                    else
                    {
                      if (num > 0)
                      {
                        return num;
                      }
                      else
                      {
                      int num3 = this._wellSelectionColors.CompareTo(other._wellSelectionColors, comp);
                        if (num3 < 0)
                        {
                          return num3;
                        }
                        else
                        {
                          if (num3 > 0)
                          {
                            return num3;
                          }
                          else
                          {
                          return this._wellDataQualityColors.CompareTo(other._wellDataQualityColors, comp);
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
          else
          {
            // Any instance ranks above null.
            return 1;
          }
        }
        else
        {
          if (other != null)
          {
            return -1;
          }
          else
          {
            return 0;
          }
        }
      }

      /// <summary>
      /// Folds the data-quality store, the selection store and the theme colours, then the name,
      /// and finally the id, using the same mixing step as the other records. The name is hashed
      /// with string's own GetHashCode rather than comp, and a null name contributes 0. On runtimes
      /// that randomize string hashes, such as .NET Core, the result can differ between processes,
      /// so it should not be stored or sent elsewhere.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null)
        {
          int num = 0;
          num = -1640531527 + (this._wellDataQualityColors.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (this._wellSelectionColors.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (this._themeColors.GetHashCode(comp) + ((num << 6) + (num >> 2)));
          // The constant is held in num2 so the null check on the name can run before the name's
          // hash step is built.
          int num2 = -1640531527;
          string name = this._name;
          int num3;
          if (name == null)
          {
            num3 = 0;
          }
          else
          {
            num3 = ((object)name).GetHashCode();
          }
          num = num2 + (num3 + ((num << 6) + (num >> 2)));
          // The id enters as a plain addend: for ids 1 and 2 with everything else equal, the
          // hashes differ by exactly 1.
          return -1640531527 + (this._id + ((num << 6) + (num >> 2)));
        }
        return 0;
      }

      public sealed override int GetHashCode() {
        // Default hash through the structural overload with the F# generic equality comparer.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Checks the id, then the name by ordinal string.Equals, then passes comp to the three
      /// nested records in order. A non-ColorStore obj, or null, gives false.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this != null)
        {
          ColorStore colorStore = obj as ColorStore;
          if (colorStore != null)
          {
            if (this._id == colorStore._id)
            {
              if (string.Equals(this._name, colorStore._name))
              {
                if (this._themeColors.Equals(colorStore._themeColors, comp))
                {
                  if (this._wellSelectionColors.Equals(colorStore._wellSelectionColors, comp))
                  {
                    return this._wellDataQualityColors.Equals(colorStore._wellDataQualityColors, comp);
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

      /// <summary>
      /// Typed equality in the same order as the structural overload, but the nested records use
      /// their own Equals without a comparer. A null argument gives false.
      /// </summary>
      public bool Equals(ColorStore obj) {
        if (this != null)
        {
          if (obj != null)
          {
            if (this._id == obj._id)
            {
              if (string.Equals(this._name, obj._name))
              {
                if (this._themeColors.Equals(obj._themeColors))
                {
                  if (this._wellSelectionColors.Equals(obj._wellSelectionColors))
                  {
                    return this._wellDataQualityColors.Equals(obj._wellDataQualityColors);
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

      public sealed override bool Equals(object obj) {
        // Anything that is not a ColorStore, null included, is unequal; otherwise the typed
        // overload decides.
        ColorStore colorStore = obj as ColorStore;
        if (colorStore != null)
        {
          return this.Equals(colorStore);
        }
        return false;
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class WorkflowStoreRequestMsg : IEquatable<WorkflowStoreRequestMsg>, IStructuralEquatable, IComparable<WorkflowStoreRequestMsg>, IComparable, IStructuralComparable {
      /// <summary>
      /// Integer that identifies which case of the F# union an instance holds. It is readonly, so
      /// an instance's case is fixed once it is constructed.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
    }
  }
}
