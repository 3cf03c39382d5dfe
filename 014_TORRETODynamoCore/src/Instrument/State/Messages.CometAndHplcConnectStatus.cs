/*
 * Defines value equality and hashing for the Comet status hierarchy, whose three cases IsPresent,
 * BadConnection and NotSonicating each carry one bool. It also defines HplcConnectRunningStatus, a
 * closed set of seven run states held as shared instances, each numbered by an integer tag. Comet
 * equality first maps both sides to a case index (NotSonicating 2, BadConnection 1, anything else
 * 0) and compares the bool only when the indexes match. The Comet hash mixes that same index with
 * the bool. HplcConnectRunningStatus compares, equates and hashes by tag alone, so its ordering
 * follows Standby through Unknown. Nested debugger proxies and DebuggerDisplay attributes shape
 * how the debugger shows these values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.State
{
  public static partial class Messages
  {
    public abstract partial class Comet : IEquatable<Comet>, IStructuralEquatable, IComparable<Comet>, IComparable,
      IStructuralComparable
    {
      /// <summary>
      /// Hashes a Comet from its case index and its bool; the comparer argument is never read.
      /// Worked example: a BadConnection holding true starts at 1, (1 &lt;&lt; 6) + (1 &gt;&gt; 2)
      /// is 64, adding the bool gives 65, and the result is -1640531527 + 65 = -1640531462. A
      /// NotSonicating holding true gives 128 + 1 = 129, so -1640531398, and an IsPresent holding
      /// false gives -1640531527 + 0.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          var num = 0;
          if (this is BadConnection badConnection)
          {
            num = 1;
            num = -1640531527 + ((badConnection._badConnection ? 1 : 0) + ((num << 6) + (num >> 2)));
            return num;
          }

          if (this is NotSonicating notSonicating)
          {
            num = 2;
            num = -1640531527 + ((notSonicating._notSonicating ? 1 : 0) + ((num << 6) + (num >> 2)));
            return num;
          }

          // A value that is neither BadConnection nor NotSonicating reaches this point and is
          // hashed as IsPresent with case index 0, the same index Equals gives it.
          var present = (IsPresent) this;
          num = 0;
          num = -1640531527 + ((present._present ? 1 : 0) + ((num << 6) + (num >> 2)));
          return num;
        }

        return 0;
      }

      /// <summary>
      /// Passes FSharp.Core's generic equality comparer to the overload above, so both hash entry
      /// points return the same number for the same value.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Two Comet values are equal only when they are the same case and carry the same bool; comp
      /// is not consulted, because each case holds nothing but a bool. Example: BadConnection(true)
      /// against NotSonicating(true) yields indexes 1 and 2, so the result is false without either
      /// bool being read.
      /// </summary>
      public bool Equals(Comet obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            var obj1 = this;
            int num1;
            // The case index order NotSonicating 2, BadConnection 1, otherwise 0 is the same
            // numbering the hash starts from, which keeps equal values hashing alike.
            if (obj1 is NotSonicating)
              num1 = 2;
            else if (obj1 is BadConnection)
              num1 = 1;
            else
              num1 = 0;
            var num2 = num1;
            var obj2 = obj;
            int num4;
            if (obj2 is NotSonicating)
              num4 = 2;
            else if (obj2 is BadConnection)
              num4 = 1;
            else
              num4 = 0;
            var num5 = num4;
            // Different case indexes end the test with false; only matching cases go on to compare
            // their bool fields.
            if (num2 == num5)
            {
              // The indexes already match here, so casting obj to the same case as this succeeds
              // for each of the three cases.
              if (this is BadConnection badConnection)
              {
                var badConnection1 = (BadConnection) obj;
                return badConnection._badConnection == badConnection1._badConnection;
              }

              if (this is NotSonicating notSonicating)
              {
                var notSonicating1 = (NotSonicating) obj;
                return notSonicating._notSonicating == notSonicating1._notSonicating;
              }

              var isPresent = (IsPresent) this;
              var isPresent1 = (IsPresent) obj;
              return isPresent._present == isPresent1._present;
            }

            return false;
          }

          return false;
        }

        return obj == null;
      }

      /// <summary>
      /// The pattern match rejects null and any non-Comet object, so those return false before the
      /// typed overload runs.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        var comet = this;
        if (obj is Comet comet1)
          return comet.Equals(comet1, comp);
        return false;
      }

      /// <summary>
      /// Applies the same case-then-bool test as the comparer overload and serves as the
      /// IEquatable&lt;Comet&gt; implementation.
      /// </summary>
      public bool Equals(Comet obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            var obj1 = this;
            int num1;
            if (obj1 is NotSonicating)
              num1 = 2;
            else if (obj1 is BadConnection)
              num1 = 1;
            else
              num1 = 0;
            var num2 = num1;
            var obj2 = obj;
            int num4;
            if (obj2 is NotSonicating)
              num4 = 2;
            else if (obj2 is BadConnection)
              num4 = 1;
            else
              num4 = 0;
            var num5 = num4;
            if (num2 == num5)
            {
              if (this is BadConnection badConnection)
              {
                var badConnection1 = (BadConnection) obj;
                return badConnection._badConnection == badConnection1._badConnection;
              }

              if (this is NotSonicating notSonicating)
              {
                var notSonicating1 = (NotSonicating) obj;
                return notSonicating._notSonicating == notSonicating1._notSonicating;
              }

              var isPresent = (IsPresent) this;
              var isPresent1 = (IsPresent) obj;
              return isPresent._present == isPresent1._present;
            }

            return false;
          }

          return false;
        }

        return obj == null;
      }

      /// <summary>
      /// Routes Comet arguments to the typed Equals and returns false for anything else, matching
      /// the sealed GetHashCode override so equal values share a hash.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        if (obj is Comet comet)
          return Equals(comet);
        return false;
      }

      /// <summary>
      /// Comet case holding one bool in _present, exposed read-only through present; the internal
      /// constructor limits creation to this assembly.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(IsPresentDebugTypeProxy))]
      public class IsPresent : Comet
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _present;

        /// <summary>
        /// DynamicDependency keeps Comet's public and non-public fields and properties whenever
        /// trimming keeps this constructor.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(Comet))]
        [DebuggerNonUserCode]
        internal IsPresent(bool _present)
        {
          this._present = _present;
        }

        /// <summary>
        /// CompilationMapping tags this property as field 0 of its case, the metadata FSharp.Core
        /// reads to find a case's fields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public bool present => _present;
      }

      /// <summary>
      /// Case index 1 in both equality and hashing; its single bool lives in _badConnection.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(BadConnectionDebugTypeProxy))]
      public class BadConnection : Comet
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly bool _badConnection;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(Comet))]
        [DebuggerNonUserCode]
        internal BadConnection(bool _badConnection)
        {
          this._badConnection = _badConnection;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public bool badConnection => this._badConnection;
      }

      /// <summary>
      /// Case index 2 in both equality and hashing, the first case tested when mapping a value to
      /// its index.
      /// </summary>
      [Serializable]
      [SpecialName]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(NotSonicatingDebugTypeProxy))]
      public class NotSonicating : Comet
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal readonly bool _notSonicating;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(Comet))]
        [DebuggerNonUserCode]
        internal NotSonicating(bool _notSonicating)
        {
          this._notSonicating = _notSonicating;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public bool notSonicating => _notSonicating;
      }

      /// <summary>
      /// Debugger view for IsPresent, picked by the DebuggerTypeProxy attribute on that class; it
      /// shows present while the backing field stays hidden.
      /// </summary>
      [SpecialName]
      internal class IsPresentDebugTypeProxy
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal IsPresent _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(Comet))]
        [DebuggerNonUserCode]
        public IsPresentDebugTypeProxy(IsPresent obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public bool present => _obj._present;
      }

      /// <summary>
      /// Debugger view for BadConnection that surfaces badConnection from the wrapped instance.
      /// </summary>
      [SpecialName]
      internal class BadConnectionDebugTypeProxy
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal BadConnection _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(Comet))]
        [DebuggerNonUserCode]
        public BadConnectionDebugTypeProxy(BadConnection obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public bool badConnection => _obj._badConnection;
      }

      /// <summary>
      /// Debugger view for NotSonicating that surfaces notSonicating from the wrapped instance.
      /// </summary>
      [SpecialName]
      internal class NotSonicatingDebugTypeProxy
      {
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        internal NotSonicating _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                           DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(Comet))]
        [DebuggerNonUserCode]
        public NotSonicatingDebugTypeProxy(NotSonicating obj)
        {
          _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public bool notSonicating => _obj._notSonicating;
      }
    }

    /// <summary>
    /// Seven-state run status with no case data. Each state is one instance created once in a
    /// static field, and Tag (0 to 6) is the only thing that equality, ordering and hashing read.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class HplcConnectRunningStatus : IEquatable<HplcConnectRunningStatus>, IStructuralEquatable,
      IComparable<HplcConnectRunningStatus>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// Case number fixed at construction: Standby 0, Idle 1, Prerun 2, Injecting 3, Running 4,
      /// Postrun 5, Unknown 6.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly int _tag;

      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal static readonly HplcConnectRunningStatus _unique_Standby = new HplcConnectRunningStatus(0);

      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal static readonly HplcConnectRunningStatus _unique_Idle = new HplcConnectRunningStatus(1);

      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal static readonly HplcConnectRunningStatus _unique_Prerun = new HplcConnectRunningStatus(2);

      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal static readonly HplcConnectRunningStatus _unique_Injecting = new HplcConnectRunningStatus(3);

      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal static readonly HplcConnectRunningStatus _unique_Running = new HplcConnectRunningStatus(4);

      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal static readonly HplcConnectRunningStatus _unique_Postrun = new HplcConnectRunningStatus(5);

      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal static readonly HplcConnectRunningStatus _unique_Unknown = new HplcConnectRunningStatus(6);

      /// <summary>
      /// Stores any int without a range check; the seven static fields are the instances built here
      /// with tags 0 to 6.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                         DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
                         DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(HplcConnectRunningStatus))]
      [DebuggerNonUserCode]
      internal HplcConnectRunningStatus(int _tag)
      {
        this._tag = _tag;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public static HplcConnectRunningStatus Standby
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get => _unique_Standby;
      }

      /// <summary>
      /// The Is* properties test Tag rather than reference identity, so any instance carrying tag 0
      /// counts as Standby.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public bool IsStandby => Tag == 0;

      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public static HplcConnectRunningStatus Idle
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get => _unique_Idle;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public bool IsIdle => Tag == 1;

      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public static HplcConnectRunningStatus Prerun
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        get => _unique_Prerun;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public bool IsPrerun => Tag == 2;

      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public static HplcConnectRunningStatus Injecting
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        get => _unique_Injecting;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public bool IsInjecting => Tag == 3;

      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public static HplcConnectRunningStatus Running
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
        get => _unique_Running;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public bool IsRunning => Tag == 4;

      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public static HplcConnectRunningStatus Postrun
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
        get => _unique_Postrun;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public bool IsPostrun => Tag == 5;

      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public static HplcConnectRunningStatus Unknown
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
        get => _unique_Unknown;
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public bool IsUnknown => Tag == 6;

      /// <summary>
      /// Single source for every Is* check and for callers that switch on the state number.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      public int Tag => _tag;

      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        // Called through the DebuggerDisplay attribute; it formats this value with FSharp.Core's
        // structured %A printer using the given flags.
        return ExtraTopLevelOperators.PrintFormatToString(
          new PrintfFormat<FSharpFunc<HplcConnectRunningStatus, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }

      public override string ToString()
      {
        // Formats with FSharp.Core's %A printer, so the text comes from that formatter rather than
        // a hand-written case switch.
        return ExtraTopLevelOperators.PrintFormatToString(
          new PrintfFormat<FSharpFunc<HplcConnectRunningStatus, string>, Unit, string, string,
            HplcConnectRunningStatus>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders by tag difference, so declaration order is sort order. Running (4) against Idle (1)
      /// returns 3, Idle against Running returns -3, and two equal tags return 0. A non-null value
      /// compares as greater than null and returns 1.
      /// </summary>
      public int CompareTo(HplcConnectRunningStatus obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            var num = _tag;
            var tag = obj._tag;
            if (num == tag)
              return 0;
            return num - tag;
          }

          return 1;
        }

        if (obj != null) return -1;
        return 0;
      }

      public int CompareTo(object obj)
      {
        // The cast throws InvalidCastException for an object of another type; a null argument
        // casts to null and so yields 1.
        return CompareTo((HplcConnectRunningStatus) obj);
      }

      /// <summary>
      /// The comparer is never read; the result is the same tag difference as
      /// CompareTo(HplcConnectRunningStatus).
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        var hplcConnectRunningStatus = (HplcConnectRunningStatus) obj;
        if (this != null)
        {
          if ((HplcConnectRunningStatus) obj != null)
          {
            var num = _tag;
            var tag = hplcConnectRunningStatus._tag;
            if (num == tag)
              return 0;
            return num - tag;
          }

          return 1;
        }

        if ((HplcConnectRunningStatus) obj != null) return -1;
        return 0;
      }

      /// <summary>
      /// The hash is the tag itself, for example Postrun hashes to 5, which agrees with tag-only
      /// equality.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
          return _tag;
        return 0;
      }

      /// <summary>
      /// Passes FSharp.Core's generic equality comparer to the overload above, so both hash entry
      /// points agree.
      /// </summary>
      public sealed override int GetHashCode()
      {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Equal exactly when the tags match; comp is unused because an int tag needs no custom
      /// comparer.
      /// </summary>
      public bool Equals(HplcConnectRunningStatus obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            var num = _tag;
            var tag = obj._tag;
            return num == tag;
          }

          return false;
        }

        return obj == null;
      }

      /// <summary>
      /// The pattern match sends null and objects of other types to false before the typed overload
      /// runs.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        var hplcConnectRunningStatus = this;
        if (obj is HplcConnectRunningStatus hplcConnectRunningStatus1)
          return hplcConnectRunningStatus.Equals(hplcConnectRunningStatus1, comp);
        return false;
      }

      public bool Equals(HplcConnectRunningStatus obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            var num = _tag;
            var tag = obj._tag;
            return num == tag;
          }

          return false;
        }

        return obj == null;
      }

      /// <summary>
      /// Object override routed to the typed Equals, paired with the sealed GetHashCode that
      /// returns the tag.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        if (obj is HplcConnectRunningStatus hplcConnectRunningStatus)
          return Equals(hplcConnectRunningStatus);
        return false;
      }
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public partial class Change : IEquatable<Change>, IStructuralEquatable, IComparable<Change>, IComparable,
      IStructuralComparable
    {
      /// <summary>
      /// Readonly per-instance integer, declared the same way as the _tag that
      /// HplcConnectRunningStatus uses as its case number.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly int _tag;
    }
  }
}
