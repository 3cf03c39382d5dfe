/*
 * Defines the message values for instrument state: a four-case attenuation status, a record of
 * four leak flags, and a three-case Comet status whose cases each carry one flag. The types follow
 * F# union and record conventions from Microsoft.FSharp.Core. AutoAttenuationState and
 * LeaksDetected compare, order and hash by their contents rather than by reference, while Comet
 * orders by case and then by payload. In every ordering, null sorts below any instance and false
 * sorts below true. ToString and the debugger view both go through F# structured formatting, so
 * the text shows case names and field values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
namespace TORRETO.DynamoCore.Instrument.State{
[CompilationMapping(SourceConstructFlags.Module)]
public static partial class Messages
{
  /// <summary>
  /// A four-case status with no payload. Each case is a shared instance picked out by a tag from 0
  /// to 3, so cases are told apart by _tag and not by subclass.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public sealed class AutoAttenuationState : IEquatable<Messages.AutoAttenuationState>, IStructuralEquatable, IComparable<Messages.AutoAttenuationState>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Case index: 0 is Disabled, 1 is NotRunning, 2 is Running and 3 is Failed. Equality, ordering
    /// and hashing read only this value.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;
    /// <summary>
    /// The static properties below return these cached instances, so callers reuse one object per
    /// case instead of allocating a new one.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Messages.AutoAttenuationState _unique_Disabled = new Messages.AutoAttenuationState(0);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Messages.AutoAttenuationState _unique_NotRunning = new Messages.AutoAttenuationState(1);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Messages.AutoAttenuationState _unique_Running = new Messages.AutoAttenuationState(2);
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly Messages.AutoAttenuationState _unique_Failed = new Messages.AutoAttenuationState(3);

    /// <summary>
    /// The constructor is internal, so code outside the assembly can only obtain the four cached
    /// cases. DynamicDependency keeps this type's fields, properties and nested types from being
    /// trimmed away.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (Messages.AutoAttenuationState))]
    [DebuggerNonUserCode]
    internal AutoAttenuationState(int _tag) : base()
    {
      this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static Messages.AutoAttenuationState Disabled
    {
      // Returns the cached instance, so every read of Disabled yields the same reference.
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => Messages.AutoAttenuationState._unique_Disabled;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsDisabled
    {
      // Tests the tag rather than reference identity, so any instance built with tag 0 reports
      // Disabled.
      [DebuggerNonUserCode] get => this.Tag == 0;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static Messages.AutoAttenuationState NotRunning
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => Messages.AutoAttenuationState._unique_NotRunning;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNotRunning
    {
      [DebuggerNonUserCode] get => this.Tag == 1;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static Messages.AutoAttenuationState Running
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => Messages.AutoAttenuationState._unique_Running;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRunning
    {
      [DebuggerNonUserCode] get => this.Tag == 2;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static Messages.AutoAttenuationState Failed
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get => Messages.AutoAttenuationState._unique_Failed;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsFailed
    {
      [DebuggerNonUserCode] get => this.Tag == 3;
    }

    /// <summary>
    /// Exposes the case index. It follows the order of the static case properties and is what the
    /// Is properties and CompareTo rely on.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
      [DebuggerNonUserCode] get => this._tag;
    }

    /// <summary>
    /// Supplies the debugger text named in the class's DebuggerDisplay attribute, using F# "%+0.8A"
    /// formatting.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Messages.AutoAttenuationState, string>>((PrintfFormat<FSharpFunc<Messages.AutoAttenuationState, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<Messages.AutoAttenuationState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Uses F# "%+A" structured formatting, which prints the case name.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Messages.AutoAttenuationState, string>>((PrintfFormat<FSharpFunc<Messages.AutoAttenuationState, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<Messages.AutoAttenuationState, string>, Unit, string, string, Messages.AutoAttenuationState>("%+A")).Invoke(this);

    /// <summary>
    /// Orders cases by the difference of their tags, so the sign follows declaration order. For
    /// example, Failed (3) against Running (2) gives 1, and Disabled (0) against Failed (3) gives
    /// -3. Callers should read only the sign, not the magnitude.
    /// </summary>
    public int CompareTo(Messages.AutoAttenuationState obj)
    {
      if (this != null)
      {
        // A null argument yields 1, which places every instance above null.
        if (obj != null)
        {
          // Tags lie in 0..3, so the difference stays between -3 and 3 and cannot overflow.
          int a = this._tag;
          int b = obj._tag;
          return a - b;
        }
        else
          return 1;
      }
      else
        return obj != null ? -1 : 0;
    }

    /// <summary>
    /// Casts directly, so an argument of another type throws InvalidCastException. A null argument
    /// passes the cast and gets 1.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((Messages.AutoAttenuationState) obj);

    /// <summary>
    /// Uses the same tag-difference ordering as the typed overload. The IComparer is never
    /// consulted because the cases carry no data.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      Messages.AutoAttenuationState state = (Messages.AutoAttenuationState) obj;
      if (this != null)
      {
        if ((Messages.AutoAttenuationState) obj != null)
        {
          int b = this._tag;
          int c = state._tag;
          return b - c;
        }
        else
          return 1;
      }
      else
        return (Messages.AutoAttenuationState) obj != null ? -1 : 0;
    }

    /// <summary>
    /// The hash is the tag itself, 0 to 3, so Disabled hashes to 0, the same value returned for
    /// null. The comparer is ignored.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      return !(this == (AutoAttenuationState) null) ? this._tag : 0;
    }

    /// <summary>
    /// Delegates to the structural overload with F#'s generic comparer, so both hash paths give the
    /// same number.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Two values are equal exactly when their tags match. The comparer is unused.
    /// </summary>
    public bool Equals(Messages.AutoAttenuationState obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int a = this._tag;
          int b = obj._tag;
          return a == b;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// Returns false for null or any other type, because the as-cast yields null. Otherwise it
    /// falls back to tag equality.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      Messages.AutoAttenuationState obj1 = this;
      Messages.AutoAttenuationState obj2 = obj as Messages.AutoAttenuationState;
      return (object) obj2 != null && obj1.Equals(obj2, comp);
    }

    /// <summary>
    /// Performs the same tag check as the comparer overload. IEquatable callers and the object
    /// override both reach this method.
    /// </summary>
    public bool Equals(Messages.AutoAttenuationState obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int a = this._tag;
          int b = obj._tag;
          return a == b;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// The type pattern rejects null and foreign types before the typed comparison runs.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Messages.AutoAttenuationState b && this.Equals(b);
  }

  /// <summary>
  /// A record of four leak flags. The field order fixes both the sort order and the hash mixing
  /// order, so reordering the fields changes what CompareTo and GetHashCode return.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class LeaksDetected : IEquatable<Messages.LeaksDetected>, IStructuralEquatable, IComparable<Messages.LeaksDetected>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The backing fields are assigned in the constructor and read through the lowercase
    /// properties.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool _chassis;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool _front;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool _bench;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal bool _flowPath;

    /// <summary>
    /// This is a getter only; the public surface has no setters, so recording a different flag
    /// means building a new LeaksDetected.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public bool chassis
    {
      [DebuggerNonUserCode] get => this._chassis;
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public bool front
    {
      [DebuggerNonUserCode] get => this._front;
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public bool bench
    {
      [DebuggerNonUserCode] get => this._bench;
    }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public bool flowPath
    {
      [DebuggerNonUserCode] get => this._flowPath;
    }

    /// <summary>
    /// Stores the four flags in order without validation, so every combination of flags is
    /// accepted.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (Messages.LeaksDetected))]
    public LeaksDetected(bool chassis, bool front, bool bench, bool flowPath)
    {
      this._chassis = chassis;
      this._front = front;
      this._bench = bench;
      this._flowPath = flowPath;
    }

    /// <summary>
    /// Prints the record together with its field names, using F# "%+A" formatting.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Messages.LeaksDetected, string>>((PrintfFormat<FSharpFunc<Messages.LeaksDetected, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<Messages.LeaksDetected, string>, Unit, string, string, Messages.LeaksDetected>("%+A")).Invoke(this);

    /// <summary>
    /// Compares lexicographically over chassis, front, bench and flowPath, mapping each flag to 0
    /// or 1, and the first field that differs decides. For example, (true,false,false,false)
    /// against (false,true,true,true) returns 1 from chassis alone, and the later fields are never
    /// read.
    /// </summary>
    public int CompareTo(Messages.LeaksDetected obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          bool flag0 = this._chassis;
          bool flag1 = obj._chassis;
          // The difference is -1, 0 or 1. Both the negative and positive branches return it
          // unchanged, so only 0 moves on to the next field.
          int num2 = (flag0 ? 1 : 0) - (flag1 ? 1 : 0);
          if (num2 >= 0)
          {
            if (num2 <= 0)
            {
              flag0 = this._front;
              flag1 = obj._front;
              int num3 = (flag0 ? 1 : 0) - (flag1 ? 1 : 0);
              if (num3 >= 0)
              {
                if (num3 <= 0)
                {
                  flag0 = this._bench;
                  flag1 = obj._bench;
                  int num4 = (flag0 ? 1 : 0) - (flag1 ? 1 : 0);
                  if (num4 >= 0)
                  {
                    if (num4 <= 0)
                    {
                      // The last field decides outright. Its difference is returned even when it
                      // is 0, which then means all four flags match.
                      flag0 = this._flowPath;
                      flag1 = obj._flowPath;
                      return (flag0 ? 1 : 0) - (flag1 ? 1 : 0);
                    }
                    else
                      return num4;
                  }
                  else
                    return num4;
                }
                else
                  return num3;
              }
              else
                return num3;
            }
            else
              return num2;
          }
          else
            return num2;
        }
        else
          return 1;
      }
      else
        return obj != null ? -1 : 0;
    }

    /// <summary>
    /// Casts directly, so an argument that is not a LeaksDetected throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((Messages.LeaksDetected) obj);

    /// <summary>
    /// Uses the same field order and false-below-true rule as the typed overload. The comparer is
    /// not used because every field is a bool.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      Messages.LeaksDetected obj1 = (Messages.LeaksDetected) obj;
      if (this != null)
      {
        if ((Messages.LeaksDetected) obj != null)
        {
          int num1 = this._chassis ? 1 : 0;
          bool other = obj1._chassis;
          int num2 = other ? 1 : 0;
          int num3 = num1 - num2;
          // A negative result is returned at once and a positive one reaches the matching else
          // branch. Only zero continues on to front.
          if (num3 < 0)
          {
            return num3;
          }
          else
          {
            if (num3 <= 0)
            {
              int num4 = this._front ? 1 : 0;
              other = obj1._front;
              int num5 = other ? 1 : 0;
              int num6 = num4 - num5;
              if (num6 < 0)
              {
                return num6;
              }
              else
              {
                if (num6 <= 0)
                {
                  int num7 = this._bench ? 1 : 0;
                  other = obj1._bench;
                  int num8 = other ? 1 : 0;
                  int num9 = num7 - num8;
                  if (num9 < 0)
                  {
                    return num9;
                  }
                  else
                  {
                    if (num9 <= 0)
                    {
                      int num10 = this._flowPath ? 1 : 0;
                      other = obj1._flowPath;
                      int num11 = other ? 1 : 0;
                      return num10 - num11;
                    }
                    else
                      return num9;
                  }
                }
                else
                  return num6;
              }
            }
            else
              return num3;
          }
        }
        else
          return 1;
      }
      else
        return (Messages.LeaksDetected) obj != null ? -1 : 0;
    }

    /// <summary>
    /// Mixes the flags from the last field to the first. Each step shifts the running value left by
    /// 6 and right by 2, adds the flag as 0 or 1, then adds the constant. For example, the first
    /// step with flowPath true gives 1 + (0 + 0) - 1640531527 = -1640531526.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
      // A null instance hashes to 0. Otherwise all four flags feed the result, so records that are
      // equal by Equals also hash the same.
      if (!(this == (LeaksDetected) null))
      {
        int num = 0;
        num = -1640531527 + ((this._flowPath ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((this._bench ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((this._front ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((this._chassis ? 1 : 0) + ((num << 6) + (num >> 2)));
        return num;
      }
      else
        return 0;
    }

    /// <summary>
    /// Routes through the structural overload with F#'s generic comparer, so both hash paths give
    /// one value.
    /// </summary>
    public sealed override int GetHashCode()
    {
      return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Equal only when all four flags match. They are checked in field order, returning false at
    /// the first mismatch, and a null argument is never equal to an instance.
    /// </summary>
    public bool Equals(Messages.LeaksDetected obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (this._chassis == obj._chassis)
          {
            if (this._front == obj._front)
            {
              if (this._bench == obj._bench)
                return this._flowPath == obj._flowPath;
              else
                return false;
            }
            else
              return false;
          }
          else
            return false;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// A null argument or one of another type gives false before any field is compared.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      Messages.LeaksDetected obj1 = this;
      Messages.LeaksDetected obj2 = obj as Messages.LeaksDetected;
      return (object) obj2 != null && obj1.Equals(obj2, comp);
    }

    /// <summary>
    /// Builds a fresh all-false record on every read. Two reads are equal by Equals but are
    /// distinct objects.
    /// </summary>
    public static Messages.LeaksDetected Default => new Messages.LeaksDetected(false, false, false, false);

    /// <summary>
    /// Performs the same field-by-field check as the comparer overload, with the same early exit on
    /// the first differing flag.
    /// </summary>
    public bool Equals(Messages.LeaksDetected obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          if (this._chassis == obj._chassis)
          {
            if (this._front == obj._front)
            {
              if (this._bench == obj._bench)
                return this._flowPath == obj._flowPath;
              else
                return false;
            }
            else
              return false;
          }
          else
            return false;
        }
        else
          return false;
      }
      else
        return obj == null;
    }

    /// <summary>
    /// The pattern rejects null and other types before comparing the flags.
    /// </summary>
    public sealed override bool Equals(object obj) => obj is Messages.LeaksDetected b && this.Equals(b);
  }

  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract partial class Comet : IEquatable<Messages.Comet>, IStructuralEquatable, IComparable<Messages.Comet>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// The constructor is internal, so code outside the assembly obtains Comet values only through
    /// the New factory methods.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof (Messages.Comet))]
    [DebuggerNonUserCode]
    internal Comet() : base()
    {
    }

    /// <summary>
    /// Each factory wraps one flag in its case subclass and returns it typed as Comet. Cases are
    /// told apart by runtime type, not by a stored tag.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static Messages.Comet NewIsPresent(bool _present) => (Messages.Comet) new Messages.Comet.IsPresent(_present);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsIsPresent
    {
      [DebuggerNonUserCode] get => (object) this is Messages.Comet.IsPresent;
    }

    /// <summary>
    /// Wraps the flag in a BadConnection case, which Tag reports as 1.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static Messages.Comet NewBadConnection(bool _badConnection) => (Messages.Comet) new Messages.Comet.BadConnection(_badConnection);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsBadConnection
    {
      [DebuggerNonUserCode] get => (object) this is Messages.Comet.BadConnection;
    }

    /// <summary>
    /// Wraps the flag in a NotSonicating case, which Tag reports as 2.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static Messages.Comet NewNotSonicating(bool _notSonicating) => (Messages.Comet) new Messages.Comet.NotSonicating(_notSonicating);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNotSonicating
    {
      [DebuggerNonUserCode] get => (object) this is Messages.Comet.NotSonicating;
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
      // Derives the tag from the runtime type: NotSonicating is 2, BadConnection is 1 and anything
      // else is 0, which covers IsPresent values.
      [DebuggerNonUserCode] get => !((object) this is Messages.Comet.NotSonicating) ? (!((object) this is Messages.Comet.BadConnection) ? 0 : 1) : 2;
    }

    /// <summary>
    /// Supplies the debugger text, using F# "%+0.8A" formatting.
    /// </summary>
    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Messages.Comet, string>>((PrintfFormat<FSharpFunc<Messages.Comet, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<Messages.Comet, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Messages.Comet, string>>((PrintfFormat<FSharpFunc<Messages.Comet, string>, Unit, string, string>) new PrintfFormat<FSharpFunc<Messages.Comet, string>, Unit, string, string, Messages.Comet>("%+A")).Invoke(this);

    /// <summary>
    /// Orders by case index first, then by the case's flag with false below true. For example,
    /// NewIsPresent(true) against NewBadConnection(false) gives 0 - 1 = -1 from the case alone,
    /// while BadConnection(true) against BadConnection(false) gives 1.
    /// </summary>
    public int CompareTo(Messages.Comet obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          // Repeats the same type test as Tag, inline for both sides.
          int num1 = this is Messages.Comet.NotSonicating ? 2 : (!(this is Messages.Comet.BadConnection) ? 0 : 1);
          int num2 = obj is Messages.Comet.NotSonicating ? 2 : (!(obj is Messages.Comet.BadConnection) ? 0 : 1);
          if (num1 == num2)
          {
            // The tags are equal at this point, so the cast of obj matches this value's case.
            switch (this)
            {
              case Messages.Comet.BadConnection thisBadConnection:
                Messages.Comet.BadConnection objBadConnection = (Messages.Comet.BadConnection) obj;
                return (thisBadConnection._badConnection ? 1 : 0) - (objBadConnection._badConnection ? 1 : 0);
              case Messages.Comet.NotSonicating thisNotSonicating:
                Messages.Comet.NotSonicating objNotSonicating = (Messages.Comet.NotSonicating) obj;
                return (thisNotSonicating._notSonicating ? 1 : 0) - (objNotSonicating._notSonicating ? 1 : 0);
              // Tag 0 lands here, and both sides are cast to IsPresent.
              default:
                Messages.Comet.IsPresent thisIsPresent = (Messages.Comet.IsPresent) this;
                Messages.Comet.IsPresent objIsPresent = (Messages.Comet.IsPresent) obj;
                return (thisIsPresent._present ? 1 : 0) - (objIsPresent._present ? 1 : 0);
            }
          }
          else
            return num1 - num2;
        }
        else
          return 1;
      }
      else
        return obj != null ? -1 : 0;
    }

    /// <summary>
    /// Casts directly, so an argument of another type throws InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => this.CompareTo((Messages.Comet) obj);

    /// <summary>
    /// Uses the same two-level ordering as the typed overload. The IComparer is ignored because
    /// each payload is a bool.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      Messages.Comet comet = (Messages.Comet) obj;
      if (this != null)
      {
        if ((Messages.Comet) obj != null)
        {
          int num1 = this is Messages.Comet.NotSonicating ? 2 : (!(this is Messages.Comet.BadConnection) ? 0 : 1);
          int num2 = comet is Messages.Comet.NotSonicating ? 2 : (!(comet is Messages.Comet.BadConnection) ? 0 : 1);
          if (num1 == num2)
          {
            // Reached only when both tags match; each branch compares the two payload flags as 0
            // or 1.
            switch (this)
            {
              case Messages.Comet.BadConnection thisBadConnection:
                Messages.Comet.BadConnection cometBadConnection = (Messages.Comet.BadConnection) comet;
                return (thisBadConnection._badConnection ? 1 : 0) - (cometBadConnection._badConnection ? 1 : 0);
              case Messages.Comet.NotSonicating thisNotSonicating:
                Messages.Comet.NotSonicating cometNotSonicating = (Messages.Comet.NotSonicating) comet;
                return (thisNotSonicating._notSonicating ? 1 : 0) - (cometNotSonicating._notSonicating ? 1 : 0);
              default:
                Messages.Comet.IsPresent thisIsPresent = (Messages.Comet.IsPresent) this;
                Messages.Comet.IsPresent cometIsPresent = (Messages.Comet.IsPresent) comet;
                return (thisIsPresent._present ? 1 : 0) - (cometIsPresent._present ? 1 : 0);
            }
          }
          else
            return num1 - num2;
        }
        else
          return 1;
      }
      else
        return (Messages.Comet) obj != null ? -1 : 0;
    }
  }
}
}
