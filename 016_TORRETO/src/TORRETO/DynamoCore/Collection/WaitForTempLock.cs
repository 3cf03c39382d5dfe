/*
 * Runs an actor workflow step that waits until the instrument reports its temperature as locked,
 * and passes temperature readings to a caller-supplied callback while it waits. waitForTempLock
 * gets the actor's own reference and sleeps one second. It then asks ctx.stateMonitor to report
 * when the TemperatureLocked state element is true, and subscribes the same reference to
 * ctx.readings. getInitTemp takes the first Dls reading as the starting temperature, or returns
 * Locked if the state reply arrives first. After a starting temperature, waitForLock keeps passing
 * the starting and latest temperatures to the callback until the state reply arrives.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using WAkka.Common;
using static WAkka.EventSourced;
using static WAkka.Simple;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.DynamoCore.Instrument.Data.Readings;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;

namespace TORRETO.DynamoCore.Collection
{
  [CompilationMapping(SourceConstructFlags.Module)]
  internal static class WaitForTempLock
  {

    /// <summary>
    /// Shared logger for every step class in this module: Info marks the start and end of the wait,
    /// Debug the steps in between, and Error any unexpected state reply.
    /// </summary>
    internal static readonly NLog.Logger log = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Builds a one-message step. Receive.Any takes the next message of any type, and
    /// HandleLockMessage either finishes with TemperatureLocked or returns a fresh waitForLock to
    /// keep waiting. initTemp is carried unchanged through every iteration so it can be passed
    /// alongside each new Dls temperature. Callers pass null for unitVar0.
    /// </summary>
    internal static ActionBase<TemperatureLocked, SimpleExtra> waitForLock(FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate, double initTemp, Unit unitVar0)
    {
      // bindBase takes the continuation first and the action second, so the message is received
      // before HandleLockMessage runs on it.
      return CommonActions.bindBase<object,TemperatureLocked,SimpleExtra>
        (
          new HandleLockMessage(temperatureUpdate, initTemp)
        , (ActionBase<object,SimpleExtra>)(
            WAkka.Simple.Actions.Receive.Any()));
    }
    /// <summary>
    /// Reads messages until the first decisive one. A Dls reading yields InitTemp with its
    /// temperature and a matching state reply yields Locked. Anything else loops by returning a new
    /// getInitTemp step.
    /// </summary>
    internal static ActionBase<InitResult, SimpleExtra> getInitTemp(FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate, Unit unitVar0)
    {
      return CommonActions.bindBase<object,InitResult,SimpleExtra>(new HandleInitMessage(temperatureUpdate), (ActionBase<object,SimpleExtra>)(
        WAkka.Simple.Actions.Receive.Any()));
    }
    /// <summary>
    /// Entry point. getActor yields the running actor's own reference, typed for StateWaitResult
    /// messages, and StartWait builds the rest of the chain from it. The returned action completes
    /// with unit once the lock is seen, whether the lock was reported before the first reading or
    /// later.
    /// </summary>
    internal static ActionBase<Unit,EventSourcedExtra<NoSnapshotExtra>> waitForTempLock<T>(WorkflowTypes.Context<T> ctx, FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate)
    {
      return CommonActions.bindBase<IActorRef<StateMonitor.StateWaitResult>,Unit,EventSourcedExtra<NoSnapshotExtra>>(new StartWait<T>(ctx, temperatureUpdate), CommonActions.getActor<StateMonitor.StateWaitResult,EventSourcedExtra<NoSnapshotExtra>>());
    }

    /// <summary>
    /// Two-case result of the initial read. InitTemp (tag 0) holds the first Dls temperature, and
    /// Locked (tag 1) means the state reply arrived before any Dls reading. Equality, ordering and
    /// hashing work on the tag and then the temperature.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    internal abstract class InitResult : IEquatable<InitResult>, IComparable<InitResult>, IComparable, IStructuralEquatable, IStructuralComparable
    {


      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly InitResult _unique_Locked = new InitResult._Locked();
      [DebuggerNonUserCode]
      internal InitResult()
      {
      }
      /// <summary>
      /// Builds a new InitTemp instance on every call, unlike the shared Locked value.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      internal static InitResult NewInitTemp(double _temp)
      {
        return new InitResult.InitTemp(_temp);
      }
      /// <summary>
      /// A type test that is true for every InitTemp, whatever its temperature.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool IsInitTemp
      {
        [DebuggerNonUserCode]
        get
        {
          InitResult initResult = this;
          return initResult is InitResult.InitTemp;
        }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static InitResult Locked
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        get
        {
          return InitResult._unique_Locked;
        }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool IsLocked
      {
        [DebuggerNonUserCode]
        get
        {
          InitResult initResult = this;
          return initResult is InitResult._Locked;
        }
      }
      /// <summary>
      /// Derived from the runtime subclass: 1 for _Locked and 0 otherwise, so InitTemp is 0.
      /// CompareTo and GetHashCode repeat the same mapping inline.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          int result;
          if (this is InitResult._Locked)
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
      [DebuggerNonUserCode]
      [SpecialName]
      internal object __DebugDisplay()
      {
        // Debugger display text, built with F# structured %A formatting of the whole value.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InitResult, string>>(new PrintfFormat<FSharpFunc<InitResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      public override string ToString()
      {
        // Prints the case name and its field with F# "%+A" formatting; the Debug log line in
        // HandleInitResult interpolates this text.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InitResult, string>>(new PrintfFormat<FSharpFunc<InitResult, string>, Unit, string, string, InitResult>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Orders by tag first, so Locked sorts after every InitTemp: for example, InitTemp 20.0
      /// against Locked gives 0 - 1 = -1. A null argument sorts lower, so the result is 1. Two
      /// InitTemp values compare by temperature.
      /// </summary>
      public int CompareTo(InitResult obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int num;
            InitResult initResult = this;
            int result;
            if (initResult is InitResult._Locked)
            {
              result = 1;
            }
            else
            {
              result = 0;
            }
            num = result;
            int num2;
            InitResult initResult2 = obj;
            int result2;
            if (initResult2 is InitResult._Locked)
            {
              result2 = 1;
            }
            else
            {
              result2 = 0;
            }
            num2 = result2;
            // Same tag. For Locked there is no field, so the values are equal.
            if (num == num2)
            {
              if (this is InitResult.InitTemp)
              {
                InitResult.InitTemp temp = (InitResult.InitTemp)this;
                InitResult.InitTemp temp2 = (InitResult.InitTemp)obj;
                IComparer genericComparer = LanguagePrimitives.GenericComparer;
                double temp3 = temp._temp;
                double temp4 = temp2._temp;
                // For example, 20.5 against 21.0 returns -1. Only when none of <, > or == holds,
                // which happens when a NaN is involved, does the comparison defer to F#'s generic
                // comparer.
                return (temp3 < temp4) ? -1 : ((temp3 > temp4) ? 1 : ((temp3 == temp4) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(genericComparer, temp3, temp4)));
              }
              return 0;
            }
            else
            {
              // Different tags, so the result is -1 or 1.
              return num - num2;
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
          return 0;
        }
      }
      /// <summary>
      /// Casts the argument, so a non-InitResult argument throws InvalidCastException, while null
      /// reaches the null branch.
      /// </summary>
      public int CompareTo(object obj)
      {
        return this.CompareTo((InitResult)obj);
      }
      /// <summary>
      /// Same ordering as CompareTo(InitResult), except that the NaN fallback uses the supplied
      /// comparer instead of LanguagePrimitives.GenericComparer.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        InitResult initResult = (InitResult)obj;
        if (this != null)
        {
          if ((InitResult)obj != null)
          {
            int num;
            InitResult initResult2 = this;
            int result;
            if (initResult2 is InitResult._Locked)
            {
              result = 1;
            }
            else
            {
              result = 0;
            }
            num = result;
            int num2;
            InitResult initResult3 = initResult;
            int result2;
            if (initResult3 is InitResult._Locked)
            {
              result2 = 1;
            }
            else
            {
              result2 = 0;
            }
            num2 = result2;
            if (num == num2)
            {
              if (this is InitResult.InitTemp)
              {
                InitResult.InitTemp temp = (InitResult.InitTemp)this;
                InitResult.InitTemp temp2 = (InitResult.InitTemp)initResult;
                double temp3 = temp._temp;
                double temp4 = temp2._temp;
                return (temp3 < temp4) ? -1 : ((temp3 > temp4) ? 1 : ((temp3 == temp4) ? 0 : LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<double>(comp, temp3, temp4)));
              }
              return 0;
            }
            else
            {
              return num - num2;
            }
          }
          else
          {
            return 1;
          }
        }
        else
        {
          if ((InitResult)obj != null)
          {
            return -1;
          }
          return 0;
        }
      }
      /// <summary>
      /// InitTemp hashes to a fixed constant plus the comparer's hash of the temperature; the
      /// shifted num term adds nothing because num is 0. Locked hashes to its tag, 1.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          int num = 0;
          if (this is InitResult.InitTemp)
          {
            InitResult.InitTemp temp = (InitResult.InitTemp)this;
            num = 0;
            return (-1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, temp._temp)) + ((num << 6) + (num >> 2));
          }
          InitResult initResult = this;
          int result;
          if (initResult is InitResult._Locked)
          {
            result = 1;
          }
          else
          {
            result = 0;
          }
          return result;
        }
        return 0;
      }
      [SpecialName]
      public sealed override int GetHashCode()
      {
        // Delegates to the comparer-based hash with F#'s generic equality comparer.
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// Values are equal when the tags match and, for InitTemp, the temperatures match. Null
      /// equals only null. Unlike Equals(object, IEqualityComparer), two NaN temperatures count as
      /// equal here.
      /// </summary>
      public bool Equals(InitResult obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int num;
            InitResult initResult = this;
            int result;
            if (initResult is InitResult._Locked)
            {
              result = 1;
            }
            else
            {
              result = 0;
            }
            num = result;
            int num2;

            InitResult initResult2 = obj;
            int result2;
            if (initResult2 is InitResult._Locked)
            {
              result2 = 1;
            }
            else
            {
              result2 = 0;
            }
            num2 = result2;
            if (num == num2)
            {
              if (this is InitResult.InitTemp)
              {
                InitResult.InitTemp temp = (InitResult.InitTemp)this;
                InitResult.InitTemp temp2 = (InitResult.InitTemp)obj;
                double temp3 = temp._temp;
                double temp4 = temp2._temp;
                if (temp3 == temp4)
                {
                  return true;
                }
                // Reached only when == says the temperatures differ. Since x != x holds only for
                // NaN, the result is true only when both temperatures are NaN.
                return (temp3 != temp3) ? (temp4 != temp4) : false;
              }
              return true;
            }
            else {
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
          if (obj != null)
          {
            return false;
          }
          return true;
        }
      }
      /// <summary>
      /// Uses plain ==, so an InitTemp holding NaN never equals another here. An obj that is not an
      /// InitResult gives false instead of throwing.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          InitResult initResult = obj as InitResult;
          if (initResult != null)
          {
            int num;
            InitResult initResult2 = this;
            int result;
            if (initResult2 is InitResult._Locked)
            {
              result = 1;
            }
            else
            {
              result = 0;
            }
            num = result;
            int num2;
            InitResult initResult3 = initResult;
            int result2;
            if (initResult3 is InitResult._Locked)
            {
              result2 = 1;
            }
            else
            {
              result2 = 0;
            }
            num2 = result2;
            if (num == num2)
            {
              if (this is InitResult.InitTemp)
              {
                InitResult.InitTemp temp = (InitResult.InitTemp)this;
                InitResult.InitTemp temp2 = (InitResult.InitTemp)initResult;
                return temp._temp == temp2._temp;
              }
              return true;
            }
            else {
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
          if (obj != null)
          {
            return false;
          }
          return true;
        }
      }
      /// <summary>
      /// Gives false for null or any other type; otherwise it uses the typed Equals, which treats
      /// two NaN temperatures as equal.
      /// </summary>
      [SpecialName]
      public sealed override bool Equals(object obj)
      {
        InitResult initResult = obj as InitResult;
        return initResult != null && this.Equals(initResult);
      }

      /// <summary>
      /// Case holding the first Dls temperature. HandleInitResult reads _temp directly, and the
      /// temp property exposes the same field.
      /// </summary>
      [Serializable]
      [DebuggerTypeProxy(typeof(InitResult.InitTempDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [SpecialName]
      internal class InitTemp : InitResult
      {


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly double _temp;
        [DebuggerNonUserCode]
        internal InitTemp(double _temp)
        {
          this._temp = _temp;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        internal double temp
        {
          [DebuggerNonUserCode]
          get
          {
            return _temp;
          }
        }
      }

      /// <summary>
      /// Case with no fields. The only instance the shown code creates is the shared
      /// _unique_Locked.
      /// </summary>
      [Serializable]
      [DebuggerTypeProxy(typeof(InitResult.LockedDebugView))]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [SpecialName]
      internal class _Locked : InitResult
      {


        [DebuggerNonUserCode]
        internal _Locked()
        {
        }
      }

      /// <summary>
      /// Debugger proxy that shows an InitTemp's temperature as temp.
      /// </summary>
      [SpecialName]
      internal class InitTempDebugView
      {

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal InitResult.InitTemp _obj;
        [DebuggerNonUserCode]
        public InitTempDebugView(InitResult.InitTemp obj)
        {
          _obj = obj;
        }
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public double temp
        {
          [DebuggerNonUserCode]
          get
          {
            return _obj._temp;
          }
        }
      }

      /// <summary>
      /// Debugger proxy for Locked; it exposes nothing because the case has no fields.
      /// </summary>
      [SpecialName]
      internal class LockedDebugView
      {

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal InitResult._Locked _obj;
        [DebuggerNonUserCode]
        public LockedDebugView(InitResult._Locked obj)
        {
          _obj = obj;
        }
      }
    }

    /// <summary>
    /// Single-value result of the sleep-and-send step. Every non-null instance is equal, compares
    /// as 0 and hashes to 0.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    internal sealed class SleepDone : IEquatable<SleepDone>, IComparable<SleepDone>, IComparable, IStructuralEquatable, IStructuralComparable
    {


      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly SleepDone _unique_SleepDone = new SleepDone();
      [DebuggerNonUserCode]
      internal SleepDone()
      {
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static SleepDone Instance
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get
        {
          return SleepDone._unique_SleepDone;
        }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          return 0;
        }
      }
      [DebuggerNonUserCode]
      [SpecialName]
      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SleepDone, string>>(new PrintfFormat<FSharpFunc<SleepDone, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SleepDone, string>>(new PrintfFormat<FSharpFunc<SleepDone, string>, Unit, string, string, SleepDone>("%+A")).Invoke(this);
      }
      /// <summary>
      /// Any two non-null values compare as 0, and a null argument sorts lower.
      /// </summary>
      public int CompareTo(SleepDone obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            return 0;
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
          return 0;
        }
      }
      public int CompareTo(object obj)
      {
        return this.CompareTo((SleepDone)obj);
      }
      public int CompareTo(object obj, IComparer comp)
      {
        SleepDone obj2 = (SleepDone)obj;
        if (this != null)
        {
          if ((SleepDone)obj != null)
          {
            return 0;
          }
          else
          {
            return 1;
          }
        }
        else
        {
          if ((SleepDone)obj != null)
          {
            return -1;
          }
          return 0;
        }
      }
      /// <summary>
      /// Both branches return 0, so every value has the same hash.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          return 0;
        }
        return 0;
      }
      [SpecialName]
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      /// <summary>
      /// True when both sides are non-null or both are null.
      /// </summary>
      public bool Equals(SleepDone obj)
      {
        if (this != null)
        {
          return obj != null;
        }
        return obj == null;
      }
      /// <summary>
      /// True for any SleepDone, false for null or any other type.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          return obj is SleepDone;
        }
        return obj == null;
      }
      [SpecialName]
      public sealed override bool Equals(object obj)
      {
        SleepDone obj2 = obj as SleepDone;
        return obj2 != null && this.Equals(obj2);
      }
    }

    /// <summary>
    /// Single-value result of waitForLock, returned only after a matching state reply. Equality,
    /// ordering and hashing behave as in SleepDone.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    internal sealed class TemperatureLocked : IEquatable<TemperatureLocked>, IComparable<TemperatureLocked>, IComparable, IStructuralEquatable, IStructuralComparable
    {


      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly TemperatureLocked _unique_TemperatureLocked = new TemperatureLocked();
      [DebuggerNonUserCode]
      internal TemperatureLocked()
      {
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static TemperatureLocked Instance
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get
        {
          return TemperatureLocked._unique_TemperatureLocked;
        }
      }
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          return 0;
        }
      }
      [DebuggerNonUserCode]
      [SpecialName]
      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TemperatureLocked, string>>(new PrintfFormat<FSharpFunc<TemperatureLocked, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
      }
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TemperatureLocked, string>>(new PrintfFormat<FSharpFunc<TemperatureLocked, string>, Unit, string, string, TemperatureLocked>("%+A")).Invoke(this);
      }
      public int CompareTo(TemperatureLocked obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            return 0;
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
          return 0;
        }
      }
      public int CompareTo(object obj)
      {
        return this.CompareTo((TemperatureLocked)obj);
      }
      public int CompareTo(object obj, IComparer comp)
      {
        TemperatureLocked obj2 = (TemperatureLocked)obj;
        if (this != null)
        {
          if ((TemperatureLocked)obj != null)
          {
            return 0;
          }
          else
          {
            return 1;
          }
        }
        else
        {
          if ((TemperatureLocked)obj != null)
          {
            return -1;
          }
          return 0;
        }
      }
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          return 0;
        }
        return 0;
      }
      [SpecialName]
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }
      public bool Equals(TemperatureLocked obj)
      {
        if (this != null)
        {
          return obj != null;
        }
        return obj == null;
      }
      public bool Equals(object obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          return obj is TemperatureLocked;
        }
        return obj == null;
      }
      [SpecialName]
      public sealed override bool Equals(object obj)
      {
        TemperatureLocked obj2 = obj as TemperatureLocked;
        return obj2 != null && this.Equals(obj2);
      }
    }

    /// <summary>
    /// Last continuation in HandleInitResult: it logs at Info and finishes with an empty action. It
    /// runs on both branches, so the message also appears when the lock was reported before any
    /// reading.
    /// </summary>
    [Serializable]
    internal sealed class LogGotLock : FSharpFunc<Unit, ActionBase<Unit,EventSourcedExtra<NoSnapshotExtra>>>
    {


      internal static readonly LogGotLock Instance;
      [DebuggerNonUserCode]
      internal LogGotLock()
      {
      }
      public override ActionBase<Unit,EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitVar)
      {
        WaitForTempLock.log.Info("Got temperature lock");
        return WAkka.EventSourced.actor.Zero<EventSourcedExtra<NoSnapshotExtra>>();
      }
      /// <summary>
      /// Creates the shared instance once; the class holds no per-call state.
      /// </summary>
      static LogGotLock()
      {
        
        Instance = new LogGotLock();
      }
    }

    /// <summary>
    /// Continuation used after a reading has been handled. It starts a fresh waitForLock with the
    /// same callback and starting temperature, which makes the wait a loop.
    /// </summary>
    [Serializable]
    internal sealed class WaitAgain : FSharpFunc<Unit, ActionBase<TemperatureLocked,SimpleExtra>>
    {
      public FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate;
      public double initTemp;
      [DebuggerNonUserCode]
      internal WaitAgain(FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate, double initTemp)
      {
        this.temperatureUpdate = temperatureUpdate;
        this.initTemp = initTemp;
      }
      public override ActionBase<TemperatureLocked,SimpleExtra> Invoke(Unit unitVar)
      {
        return WaitForTempLock.waitForLock(this.temperatureUpdate, this.initTemp, null);
      }
    }

    /// <summary>
    /// Handles each message received while waiting for the lock; initTemp and the callback are
    /// captured from waitForLock.
    /// </summary>
    [Serializable]
    internal sealed class HandleLockMessage : FSharpFunc<object, ActionBase<TemperatureLocked,SimpleExtra>>
    {
      public FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate;
      public double initTemp;
      [DebuggerNonUserCode]
      internal HandleLockMessage(FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate, double initTemp)
      {
        this.temperatureUpdate = temperatureUpdate;
        this.initTemp = initTemp;
      }
      public override ActionBase<TemperatureLocked,SimpleExtra> Invoke(object message)
      {
        if (message is StateMonitor.StateWaitResult stateWaitResult)
        {
          // Item 0 is the same value passed as the first argument of NewWaitForState in
          // SendWaitForState. Any other StateWaitResult, whether another case or another item, is
          // logged as an error and the wait continues.
          if (stateWaitResult is StateMonitor.StateWaitResult.StateIsCorrect stateIsCorrect && stateIsCorrect.item == 0)
          {
            return WAkka.Simple.actor.Return<TemperatureLocked,SimpleExtra>(TemperatureLocked.Instance);
          }
          WaitForTempLock.log.Error($"Expected StateIsCorrect, but got {stateWaitResult}");
          return WaitForTempLock.waitForLock(this.temperatureUpdate, this.initTemp, null);
        }
        // Readings reach this actor because AfterWaitSent subscribed its reference to
        // ctx.readings.
        if (message is TORRETO.DynamoCore.Instrument.Data.Readings.Reading reading)
        {
          WaitAgain waitAgain = new WaitAgain(temperatureUpdate, initTemp);
          ActionBase<Unit,SimpleExtra> update;
          // Tag 0 is the Dls case, cast on the next line. Other reading kinds skip the callback
          // and just loop.
          if (reading.Tag == 0)
          {
            TORRETO.DynamoCore.Instrument.Data.Readings.Reading.Dls dls = (TORRETO.DynamoCore.Instrument.Data.Readings.Reading.Dls)reading;
            DlsReading item = dls.Item;
            // The callback gets the starting temperature first and the new reading second:
            // starting at 20.0, a reading of 20.4 calls temperatureUpdate(20.0)(20.4). The call
            // happens at once, while this continuation is being invoked.
            temperatureUpdate.Invoke(initTemp).Invoke(item.temperature);
            update = WAkka.Simple.actor.Zero<SimpleExtra>();
          }
          else
          {
            update = WAkka.Simple.actor.Zero<SimpleExtra>();
          }
          // Zero completes immediately, then waitAgain waits for the next message.
          return CommonActions.bindBase<Unit,TemperatureLocked,SimpleExtra>(waitAgain, update);
        }
        // Messages of any other type are dropped by looping.
        return WaitForTempLock.waitForLock(this.temperatureUpdate, this.initTemp, null);
      }
    }

    /// <summary>
    /// Continuation that yields unit after the TemperatureLocked result has been discarded by
    /// ignoreResult.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnit : FSharpFunc<Unit, ActionBase<Unit,EventSourcedExtra<NoSnapshotExtra>>>
    {


      internal static readonly ReturnUnit Instance;
      [DebuggerNonUserCode]
      internal ReturnUnit()
      {
      }
      public override ActionBase<Unit,EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitVar)
      {
        return WAkka.EventSourced.actor.Return<Unit,EventSourcedExtra<NoSnapshotExtra>>(null);
      }
      static ReturnUnit()
      {
        
        Instance = new ReturnUnit();
      }
    }

    /// <summary>
    /// Chooses how to continue once the initial read has produced an InitResult.
    /// </summary>
    [Serializable]
    internal sealed class HandleInitResult<T> : FSharpFunc<InitResult, ActionBase<Unit,EventSourcedExtra<NoSnapshotExtra>>>
    {
      public WorkflowTypes.Context<T> ctx;
      public FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate;
      [DebuggerNonUserCode]
      internal HandleInitResult(WorkflowTypes.Context<T> ctx, FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate)
      {
        this.ctx = ctx;
        this.temperatureUpdate = temperatureUpdate;
      }
      public override ActionBase<Unit,EventSourcedExtra<NoSnapshotExtra>> Invoke(InitResult initRes)
      {
        WaitForTempLock.log.Debug($"Got initial result {initRes}");
        LogGotLock logGotLock = WaitForTempLock.LogGotLock.Instance;
        ActionBase<Unit,EventSourcedExtra<NoSnapshotExtra>> waitAction;
        // Locked case: the lock was reported before any Dls reading, so there is nothing more to
        // wait for.
        if (!initRes.IsInitTemp)
        {
          waitAction = WAkka.EventSourced.actor.Return<Unit,EventSourcedExtra<NoSnapshotExtra>>(null);
        }
        else
        {
          InitResult.InitTemp initTemp = (InitResult.InitTemp)initRes;
          double temp = initTemp._temp;
          // InitTemp case: runs waitForLock from the captured temperature inside persistAction,
          // drops the TemperatureLocked result with ignoreResult, and then ReturnUnit yields unit.
          waitAction = CommonActions.bindBase<Unit,Unit,EventSourcedExtra<NoSnapshotExtra>>
          (
            WaitForTempLock.ReturnUnit.Instance
          , CommonActions.ignoreResult<TemperatureLocked,EventSourcedExtra<NoSnapshotExtra>>
            (
              WorkflowTypes.persistAction<T,TemperatureLocked>(ctx, WaitForTempLock.waitForLock(temperatureUpdate, temp, null))
            )
          );
        }
        // LogGotLock runs after whichever waitAction was chosen above.
        return CommonActions.bindBase<Unit,Unit,EventSourcedExtra<NoSnapshotExtra>>(logGotLock, waitAction);
      }
    }

    /// <summary>
    /// Handles each message during the initial read.
    /// </summary>
    [Serializable]
    internal sealed class HandleInitMessage : FSharpFunc<object, ActionBase<InitResult,SimpleExtra>>
    {
      public FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate;
      [DebuggerNonUserCode]
      internal HandleInitMessage(FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate)
      {
        this.temperatureUpdate = temperatureUpdate;
      }
      public override ActionBase<InitResult,SimpleExtra> Invoke(object message)
      {
        if (message is StateMonitor.StateWaitResult stateWaitResult)
        {
          // Same item check as in HandleLockMessage. A matching reply ends the read with Locked
          // and no temperature.
          if (stateWaitResult is StateMonitor.StateWaitResult.StateIsCorrect stateIsCorrect && stateIsCorrect.item == 0)
          {
            return WAkka.Simple.actor.Return<InitResult,SimpleExtra>(InitResult.Locked);
          }
          WaitForTempLock.log.Error($"Expected StateIsCorrect, but got {stateWaitResult}");
          return WaitForTempLock.getInitTemp(this.temperatureUpdate, null);
        }
        if (message is TORRETO.DynamoCore.Instrument.Data.Readings.Reading reading)
        {
          if (reading.Tag == 0)
          {
            TORRETO.DynamoCore.Instrument.Data.Readings.Reading.Dls dls = (TORRETO.DynamoCore.Instrument.Data.Readings.Reading.Dls)reading;
            DlsReading item = dls.Item;
            // The first Dls reading serves as both the starting and the current temperature: a
            // reading of 20.0 calls temperatureUpdate(20.0)(20.0) and returns InitTemp 20.0.
            temperatureUpdate.Invoke(item.temperature).Invoke(item.temperature);
            return WAkka.Simple.actor.Return<InitResult,SimpleExtra>(InitResult.NewInitTemp(item.temperature));
          }
          // Non-Dls readings are skipped and the read starts over.
          return WaitForTempLock.getInitTemp(this.temperatureUpdate, null);
        }
        return WaitForTempLock.getInitTemp(this.temperatureUpdate, null);
      }
    }

    /// <summary>
    /// Runs after the Subscribe message is sent. It logs the readings target, runs getInitTemp
    /// inside persistAction, and passes the resulting InitResult to HandleInitResult.
    /// </summary>
    [Serializable]
    internal sealed class AfterSubscribe<T> : FSharpFunc<Unit, ActionBase<Unit,EventSourcedExtra<NoSnapshotExtra>>>
    {
      public WorkflowTypes.Context<T> ctx;
      public FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate;
      [DebuggerNonUserCode]
      internal AfterSubscribe(WorkflowTypes.Context<T> ctx, FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate)
      {
        this.ctx = ctx;
        this.temperatureUpdate = temperatureUpdate;
      }
      public override ActionBase<Unit,EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitVar)
      {
        WaitForTempLock.log.Debug($"Subscribed to {this.ctx.readings}");
        HandleInitResult<T> handleInitResult = new HandleInitResult<T>(ctx, temperatureUpdate);
        return CommonActions.bindBase<InitResult,Unit,EventSourcedExtra<NoSnapshotExtra>>(handleInitResult, WorkflowTypes.persistAction<T,InitResult>(ctx, WaitForTempLock.getInitTemp(temperatureUpdate, null)));
      }
    }

    /// <summary>
    /// Runs after the persisted sleep-and-send step. It sends Subscribe to ctx.readings with self
    /// retyped to Reading, so readings reach the same actor that will get the state reply, and then
    /// continues with AfterSubscribe.
    /// </summary>
    [Serializable]
    internal sealed class AfterWaitSent<T> : FSharpFunc<Unit, ActionBase<Unit,EventSourcedExtra<NoSnapshotExtra>>>
    {
      public WorkflowTypes.Context<T> ctx;
      public FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate;
      public IActorRef<StateMonitor.StateWaitResult> self;
      [DebuggerNonUserCode]
      internal AfterWaitSent(WorkflowTypes.Context<T> ctx, FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate, IActorRef<StateMonitor.StateWaitResult> self)
      {
        this.ctx = ctx;
        this.temperatureUpdate = temperatureUpdate;
        this.self = self;
      }
      public override ActionBase<Unit,EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit unitVar)
      {
        WaitForTempLock.log.Debug("Sent wait for state message");
        return CommonActions.bindBase<Unit,Unit,EventSourcedExtra<NoSnapshotExtra>>(new AfterSubscribe<T>(this.ctx, this.temperatureUpdate), CommonActions.send<Subscribe<Reading>,EventSourcedExtra<NoSnapshotExtra>>(this.ctx.readings, Subscribe<Reading>.NewSubscribe(this.self.Retype<Reading>())));
      }
    }

    /// <summary>
    /// Yields the shared SleepDone once the WaitForState message has been sent.
    /// </summary>
    [Serializable]
    internal sealed class ReturnSleepDone : FSharpFunc<Unit, ActionBase<SleepDone,SimpleExtra>>
    {


      internal static readonly ReturnSleepDone Instance;
      [DebuggerNonUserCode]
      internal ReturnSleepDone()
      {
      }
      public override ActionBase<SleepDone,SimpleExtra> Invoke(Unit unitVar)
      {
        return WAkka.Simple.actor.Return<SleepDone,SimpleExtra>(SleepDone.Instance);
      }
      static ReturnSleepDone()
      {
        
        Instance = new ReturnSleepDone();
      }
    }

    /// <summary>
    /// Sends WaitForState to ctx.stateMonitor with 0 as its first argument, a one-element list
    /// requiring TemperatureLocked true, null as the third argument and self as the last. It then
    /// returns SleepDone.
    /// </summary>
    [Serializable]
    internal sealed class SendWaitForState<T> : FSharpFunc<Unit, ActionBase<SleepDone,SimpleExtra>>
    {
      public WorkflowTypes.Context<T> ctx;
      public IActorRef<StateMonitor.StateWaitResult> self;
      [DebuggerNonUserCode]
      internal SendWaitForState(WorkflowTypes.Context<T> ctx, IActorRef<StateMonitor.StateWaitResult> self)
      {
        this.ctx = ctx;
        this.self = self;
      }
      public override ActionBase<SleepDone,SimpleExtra> Invoke(Unit unitVar)
      {
        return CommonActions.bindBase<Unit,SleepDone,SimpleExtra>(ReturnSleepDone.Instance, CommonActions.send<StateMonitor.Msg,SimpleExtra>(this.ctx.stateMonitor, StateMonitor.Msg.NewWaitForState(0, FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewTemperatureLocked(true), FSharpList<InstrumentSettings.StateElement>.Empty), null, this.self)));
      }
    }

    /// <summary>
    /// First step after getActor; it captures ctx and the callback for every later continuation.
    /// </summary>
    [Serializable]
    internal sealed class StartWait<T> : FSharpFunc<IActorRef<StateMonitor.StateWaitResult>, ActionBase<Unit,EventSourcedExtra<NoSnapshotExtra>>>
    {
      public WorkflowTypes.Context<T> ctx;
      public FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate;
      [DebuggerNonUserCode]
      internal StartWait(WorkflowTypes.Context<T> ctx, FSharpFunc<double, FSharpFunc<double, Unit>> temperatureUpdate)
      {
        this.ctx = ctx;
        this.temperatureUpdate = temperatureUpdate;
      }
      public override ActionBase<Unit,EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorRef<StateMonitor.StateWaitResult> self)
      {
        WaitForTempLock.log.Info("Starting wait for temp lock");
        // Calls the callback with 0.0 for both arguments before any reading has been taken.
        this.temperatureUpdate.Invoke(0.0).Invoke(0.0);
        // Inside a single persistAction, the step sleeps one second while ignoring other messages,
        // sends WaitForState, and returns SleepDone; AfterWaitSent follows. The state request goes
        // out before the readings subscription, so the state reply can arrive before any reading,
        // which leads to the Locked branch.
        return CommonActions.bindBase<Unit,Unit,EventSourcedExtra<NoSnapshotExtra>>
        (
          new AfterWaitSent<T>(this.ctx, this.temperatureUpdate, self)
        , CommonActions.ignoreResult<SleepDone,EventSourcedExtra<NoSnapshotExtra>>
          (
            WorkflowTypes.persistAction<T,SleepDone>
            (
              ctx
            , CommonActions.bindBase<Unit,SleepDone,SimpleExtra>
              (
                new SendWaitForState<T>(this.ctx, self)
              , WAkka.Simple.Actions.sleep(TimeSpan.FromSeconds(1.0), WAkka.Simple.Actions.ignoreOthers)
              )
            )
          )
        );
      }
    }
  }
}
