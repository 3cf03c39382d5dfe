/*
 * Defines what a leak check carries and the states it goes through. LeakCheckData holds progress,
 * starting pressure and current pressure. LeakCheckResult records how a finished check ended.
 * LeakCheckState is a tagged union whose cases carry nothing, a double, a LeakCheckData, a
 * LeakCheckError or a LeakCheckResult. Each union value stores an integer tag, set once by its
 * constructor, and the Is* properties, the debugger proxies and CompareTo all branch on that tag.
 * Equality, hashing and ordering work by value: states order first by case number and then by
 * payload, and nested payloads use their own CompareTo with the generic comparer.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace TORRETO.FablePoc.WebGateway;

public static partial class Shared
{
  public abstract partial class LeakCheckResult : IEquatable<LeakCheckResult>, IStructuralEquatable, IComparable<LeakCheckResult>, IComparable, IStructuralComparable
  {
    public partial class PressureLow : LeakCheckResult
    {
      /// <summary>
      /// Exposes the LeakCheckData held by the PressureLow case, which is case index 1 of
      /// LeakCheckResult; PressureLowDebugTypeProxy reads the same item field directly.
      /// </summary>
      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public LeakCheckResultData Item
      {
        [DebuggerNonUserCode]
        get
        {
          return item;
        }
      }
    }

    /// <summary>
    /// Case with tag 2, carrying a LeakCheckData. The debugger shows it through
    /// PressureHighDebugTypeProxy and the __DebugDisplay text instead of its raw fields.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(PressureHighDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class PressureHigh : LeakCheckResult
    {
      /// <summary>
      /// Hidden from the debugger so only the proxy's Item entry appears. It is readonly, so the
      /// payload is fixed once the case is built.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly LeakCheckResultData item;

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public LeakCheckResultData Item
      {
        [DebuggerNonUserCode]
        get
        {
          return item;
        }
      }

      /// <summary>
      /// Passes 2 to the base constructor; that is the tag that tag-based checks and comparisons
      /// read. Being internal, it cannot be called from outside the assembly.
      /// </summary>
      [DebuggerNonUserCode]
      internal PressureHigh(LeakCheckResultData item)
          : base(2)
      {
        this.item = item;
      }
    }

    /// <summary>
    /// Case with tag 3. It carries a string instead of LeakCheckData, so a failed check reports
    /// text and no pressure readings.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(FailedDebugTypeProxy))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Failed : LeakCheckResult
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string item;

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      public string Item
      {
        [DebuggerNonUserCode]
        get
        {
          return item;
        }
      }

      /// <summary>
      /// Stores the string as given; nothing here rejects null or empty text.
      /// </summary>
      [DebuggerNonUserCode]
      internal Failed(string item)
          : base(3)
      {
        this.item = item;
      }
    }

    /// <summary>
    /// Debugger view for the Success case, index 0. It reads the internal item field directly, so
    /// the debugger shows the payload as a single Item entry.
    /// </summary>
    [SpecialName]
    internal class SuccessDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Success _obj;

      [DebuggerNonUserCode]
      public SuccessDebugTypeProxy(Success obj)
      {
        _obj = obj;
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      public LeakCheckResultData Item
      {
        [DebuggerNonUserCode]
        get
        {
          return _obj.item;
        }
      }
    }

    /// <summary>
    /// Debugger view for PressureLow, shaped the same way as the Success proxy.
    /// </summary>
    [SpecialName]
    internal class PressureLowDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal PressureLow _obj;

      [DebuggerNonUserCode]
      public PressureLowDebugTypeProxy(PressureLow obj)
      {
        _obj = obj;
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      public LeakCheckResultData Item
      {
        [DebuggerNonUserCode]
        get
        {
          return _obj.item;
        }
      }
    }

    /// <summary>
    /// Debugger view for PressureHigh, registered by the DebuggerTypeProxy attribute on that case.
    /// </summary>
    [SpecialName]
    internal class PressureHighDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal PressureHigh _obj;

      [DebuggerNonUserCode]
      public PressureHighDebugTypeProxy(PressureHigh obj)
      {
        _obj = obj;
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
      public LeakCheckResultData Item
      {
        [DebuggerNonUserCode]
        get
        {
          return _obj.item;
        }
      }
    }

    /// <summary>
    /// Debugger view for Failed; its Item is the failure string, not a LeakCheckData.
    /// </summary>
    [SpecialName]
    internal class FailedDebugTypeProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Failed _obj;

      [DebuggerNonUserCode]
      public FailedDebugTypeProxy(Failed obj)
      {
        _obj = obj;
      }

      [DebuggerNonUserCode]
      [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
      public string Item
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
  /// Record of three doubles. No member of this type writes the backing fields after construction,
  /// and equality, hashing and ordering all use the three values.
  /// </summary>
  [Serializable]
  [CompilationMapping(SourceConstructFlags.RecordType)]
  public sealed class LeakCheckData : IEquatable<LeakCheckData>, IStructuralEquatable, IComparable<LeakCheckData>, IComparable, IStructuralComparable
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal double _progress;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal double _startingPressure;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal double _currentPressure;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public double progress
    {
      get
      {
        return _progress;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public double startingPressure
    {
      get
      {
        return _startingPressure;
      }
    }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public double currentPressure
    {
      get
      {
        return _currentPressure;
      }
    }

    /// <summary>
    /// Keeps the arguments as given with no range check, so negative progress or NaN pressures are
    /// stored unchanged.
    /// </summary>
    public LeakCheckData(double progress, double startingPressure, double currentPressure)
    {
      _progress = progress;
      _startingPressure = startingPressure;
      _currentPressure = currentPressure;
    }

    public override string ToString()
    {
      // The %+A format prints the record with its field names and values.
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LeakCheckData, string>, Unit, string, string, LeakCheckData>("%+A")).Invoke(this);
    }

    /// <summary>
    /// A null sorts before any instance, and two nulls are equal. When both sides exist, the result
    /// is whatever Shared.bna returns, called with a null third argument.
    /// </summary>
    public int CompareTo(LeakCheckData obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          return Shared.bna(this, obj, null);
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
    /// The cast comes first, so a non-null object of another type throws InvalidCastException. A
    /// null passes through and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
      return CompareTo((LeakCheckData)obj);
    }

    /// <summary>
    /// Follows the same null rules, but passes the caller's comparer on to Shared.bnb. A non-null
    /// obj of another type throws at the cast.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
      LeakCheckData leakCheckData = (LeakCheckData)obj;
      if (this != null)
      {
        if ((LeakCheckData)obj != null)
        {
          return Shared.bnb(comp, this, leakCheckData, null);
        }
        return 1;
      }
      if ((LeakCheckData)obj != null)
      {
        return -1;
      }
      return 0;
    }

    public int GetHashCode(IEqualityComparer comp)
    {
      if (this != null)
      {
        int num = 0;
        // Mixes the fields in the order currentPressure, startingPressure, progress. Each step
        // adds the constant, the field's hash, and the running value shifted left 6 and right 2.
        // With num at 0, the first step is just the constant plus the hash of currentPressure, and
        // that result feeds the shifts of the next step. Arithmetic wraps on overflow.
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _currentPressure) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _startingPressure) + ((num << 6) + (num >> 2)));
        return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _progress) + ((num << 6) + (num >> 2)));
      }
      // A null receiver hashes to 0.
      return 0;
    }

    public sealed override int GetHashCode()
    {
      // Uses the generic equality comparer, so values that Equals finds equal also hash the same.
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares the fields with ==, so a NaN in any field makes this overload return false even
    /// against an identical record. An obj that is not a LeakCheckData also gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
      if (this != null)
      {
        if (obj is LeakCheckData leakCheckData)
        {
          if (_progress == leakCheckData._progress)
          {
            if (_startingPressure == leakCheckData._startingPressure)
            {
              return _currentPressure == leakCheckData._currentPressure;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return (object)obj == null;
    }

    public bool Equals(LeakCheckData obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          // Unlike Equals(object, IEqualityComparer), NaN matches NaN here. For example, two
          // records with progress NaN and identical pressures are equal.
          bool flag = _progress == obj._progress || (double.IsNaN(_progress) && double.IsNaN(obj._progress));
          if (flag && (_startingPressure == obj._startingPressure || (double.IsNaN(_startingPressure) && double.IsNaN(obj._startingPressure))))
          {
            if (_currentPressure == obj._currentPressure || (double.IsNaN(_currentPressure) && double.IsNaN(obj._currentPressure)))
            {
              return true;
            }
            return false;
          }
          return false;
        }
        return false;
      }
      return (object)obj == null;
    }

    public sealed override bool Equals(object obj)
    {
      // Any object that is not a LeakCheckData, null included, gives false before the typed
      // overload runs.
      if (obj is LeakCheckData obj2)
      {
        return Equals(obj2);
      }
      return false;
    }
  }

  [Serializable]
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public partial class LeakCheckState : IEquatable<LeakCheckState>, IStructuralEquatable, IComparable<LeakCheckState>, IComparable, IStructuralComparable
  {
    /// <summary>
    /// Case number from 0 to 6, matching the UnionCase index on each factory. Subclasses pass it to
    /// the internal constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Case 0 has no payload, so one shared instance is reused and every WaitForValidCuvette value
    /// is the same reference.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal static readonly LeakCheckState _unique_WaitForValidCuvette = new LeakCheckState(0);

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static LeakCheckState WaitForValidCuvette
    {
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      get
      {
        return _unique_WaitForValidCuvette;
      }
    }

    /// <summary>
    /// Case tests read Tag rather than the runtime type, so they agree with the switch in
    /// CompareTo.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWaitForValidCuvette
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 0;
      }
    }

    /// <summary>
    /// Each factory returns a new subclass instance. Two calls with the same double give distinct
    /// objects that still compare as 0.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static LeakCheckState NewWaitingForThermalEquilibration(double item)
    {
      return new WaitingForThermalEquilibration(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWaitingForThermalEquilibration
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 1;
      }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static LeakCheckState NewWaitingForPressurization(double item)
    {
      return new WaitingForPressurization(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWaitingForPressurization
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 2;
      }
    }

    /// <summary>
    /// The running case is the only one that carries a full LeakCheckData snapshot.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static LeakCheckState NewRunningLeakCheck(LeakCheckData item)
    {
      return new RunningLeakCheck(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsRunningLeakCheck
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 3;
      }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    public static LeakCheckState NewWaitingForFlush(double item)
    {
      return new WaitingForFlush(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsWaitingForFlush
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 4;
      }
    }

    /// <summary>
    /// Wraps a Shared.LeakCheckError value; the nested case class of the same name holds it in its
    /// item field.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    public static LeakCheckState NewLeakCheckError(Shared.LeakCheckError item)
    {
      return new LeakCheckError(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLeakCheckError
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 5;
      }
    }

    /// <summary>
    /// The final state carries the LeakCheckResult, so any of its cases can end a check.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    public static LeakCheckState NewLeakCheckFinished(LeakCheckResult item)
    {
      return new LeakCheckFinished(item);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsLeakCheckFinished
    {
      [DebuggerNonUserCode]
      get
      {
        return Tag == 6;
      }
    }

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
    /// Internal, so outside code builds states only through WaitForValidCuvette and the New*
    /// factories.
    /// </summary>
    [DebuggerNonUserCode]
    internal LeakCheckState(int _tag)
    {
      this._tag = _tag;
    }

    [DebuggerNonUserCode]
    [SpecialName]
    internal object __DebugDisplay()
    {
      // Text for the DebuggerDisplay attribute; it uses a different format string from ToString.
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LeakCheckState, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<LeakCheckState, string>, Unit, string, string, LeakCheckState>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Values of different cases order by tag difference. For example, WaitForValidCuvette (0)
    /// against LeakCheckFinished (6) gives 0 - 6 = -6, so states sort in case order. Values of the
    /// same case compare by payload.
    /// </summary>
    public int CompareTo(LeakCheckState obj)
    {
      if (this != null)
      {
        if (obj != null)
        {
          int tag = _tag;
          int tag2 = obj._tag;
          if (tag == tag2)
          {
            switch (Tag)
            {
              // WaitForValidCuvette has no payload, so two of them fall through to 0.
              case 0:
                break;
              case 1:
              {
                WaitingForThermalEquilibration waitingForThermalEquilibration = (WaitingForThermalEquilibration)this;
                WaitingForThermalEquilibration waitingForThermalEquilibration2 = (WaitingForThermalEquilibration)obj;
                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                double num = waitingForThermalEquilibration.item;
                double num2 = waitingForThermalEquilibration2.item;
                if (num < num2)
                {
                  return -1;
                }
                if (num > num2)
                {
                  return 1;
                }
                // This is reached only when neither < nor > holds. If the values are not ==
                // either, at least one is NaN and the generic comparison decides.
                if (num == num2)
                {
                  return 0;
                }
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num, num2);
              }
              case 2:
              {
                WaitingForPressurization waitingForPressurization = (WaitingForPressurization)this;
                WaitingForPressurization waitingForPressurization2 = (WaitingForPressurization)obj;
                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                double num = waitingForPressurization.item;
                double num2 = waitingForPressurization2.item;
                if (num < num2)
                {
                  return -1;
                }
                if (num > num2)
                {
                  return 1;
                }
                if (num == num2)
                {
                  return 0;
                }
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num, num2);
              }
              case 3:
              {
                RunningLeakCheck runningLeakCheck = (RunningLeakCheck)this;
                RunningLeakCheck runningLeakCheck2 = (RunningLeakCheck)obj;
                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                LeakCheckData leakCheckData = runningLeakCheck.item;
                LeakCheckData obj2 = runningLeakCheck2.item;
                // Uses LeakCheckData's comparer overload, with the null rules described there.
                return leakCheckData.CompareTo(obj2, genericComparer);
              }
              case 4:
              {
                WaitingForFlush waitingForFlush = (WaitingForFlush)this;
                WaitingForFlush waitingForFlush2 = (WaitingForFlush)obj;
                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                double num = waitingForFlush.item;
                double num2 = waitingForFlush2.item;
                if (num < num2)
                {
                  return -1;
                }
                if (num > num2)
                {
                  return 1;
                }
                if (num == num2)
                {
                  return 0;
                }
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(genericComparer, num, num2);
              }
              case 5:
              {
                LeakCheckError leakCheckError = (LeakCheckError)this;
                LeakCheckError leakCheckError2 = (LeakCheckError)obj;
                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                Shared.LeakCheckError obj3 = leakCheckError.item;
                Shared.LeakCheckError leakCheckError3 = leakCheckError2.item;
                // Defers to Shared.LeakCheckError's own comparer overload with the generic
                // comparer.
                return obj3.CompareTo(leakCheckError3, genericComparer);
              }
              case 6:
              {
                LeakCheckFinished leakCheckFinished = (LeakCheckFinished)this;
                LeakCheckFinished leakCheckFinished2 = (LeakCheckFinished)obj;
                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                LeakCheckResult leakCheckResult = leakCheckFinished.item;
                LeakCheckResult leakCheckResult2 = leakCheckFinished2.item;
                // Defers to LeakCheckResult's comparer overload with the generic comparer.
                return leakCheckResult.CompareTo(leakCheckResult2, genericComparer);
              }
            }
            return 0;
          }
          // Tags range only from 0 to 6, so this subtraction cannot overflow.
          return tag - tag2;
        }
        // Any instance sorts after a null argument.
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
      // The cast comes first, so a non-null value of another type throws InvalidCastException. A
      // null passes through and yields 1.
      return CompareTo((LeakCheckState)obj);
    }
  }
}
