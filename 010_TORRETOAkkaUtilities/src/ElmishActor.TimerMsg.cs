/*
 * Holds the internal records and F# function objects behind an Elmish-style actor. ActionState is
 * an immutable record with a ulong counter, a list of timers (each a TimerId, a ulong index and an
 * ICancelable handle), and a list of unit-to-unit functions. TimerMsg pairs a timer id and index
 * with a message and compares structurally. Components bundles the init, update, child-creation
 * and message-mapping functions. The other classes are curried function objects: one chain formats
 * an action list and passes the text to a continuation such as DebugLog; the other passes an
 * ActionState and actions to handleActions and returns an optional new state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Akka.Actor;
using Akkling;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using Akka.Event;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace TORRETO.AkkaUtilities;

public static partial class ElmishActor {
  internal static partial class Private {
    internal sealed partial class ActionState {
      /// <summary>
      /// Read-only, like every field of this record, so a changed counter or list means building a
      /// new ActionState. The ulong type matches TimerMsg.msgIndex and the middle element of each
      /// timerMsgs entry.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      internal ulong nextTimerMsgIndex {
        [DebuggerNonUserCode]
        get {
          return kk;
        }
      }

      /// <summary>
      /// Each entry pairs a TimerId and a ulong index with the ICancelable handle that Akka returns
      /// for a scheduled delivery; calling Cancel on it stops a delivery that is still pending.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 1)]
      internal FSharpList<Tuple<TimerId, ulong, ICancelable>> timerMsgs {
        [DebuggerNonUserCode]
        get {
          return kl;
        }
      }

      /// <summary>
      /// F# lists are immutable, so adding an action yields a new list and leaves any earlier
      /// ActionState unchanged.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 2)]
      internal FSharpList<FSharpFunc<Unit, Unit>> stopActions {
        [DebuggerNonUserCode]
        get {
          return km;
        }
      }

      /// <summary>
      /// Keeps the record's fields and properties from being trimmed away, because the
      /// reflection-based %+A printing in ToString reads them at run time.
      /// </summary>
      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ActionState))]
      internal ActionState(ulong nextTimerMsgIndex, FSharpList<Tuple<TimerId, ulong, ICancelable>> timerMsgs, FSharpList<FSharpFunc<Unit, Unit>> stopActions) {
        kk = nextTimerMsgIndex;
        kl = timerMsgs;
        km = stopActions;
      }

      public override string ToString() {
        // %+A prints the record with its field names through F# structured formatting, which helps
        // when the state is logged or inspected.
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ActionState, string>, Unit, string, string, ActionState>("%+A")).Invoke(this);
      }
    }

    /// <summary>
    /// An F# string -&gt; unit function that writes each string it is given to the captured actor's
    /// logger at debug level.
    /// </summary>
    [Serializable]
    internal sealed class DebugLog : FSharpFunc<string, Unit> {
      public Actor<object> actor;

      [DebuggerNonUserCode]
      internal DebugLog(Actor<object> actor) {
        this.actor = actor;
      }

      public override Unit Invoke(string msg) {
        // The logging adapter is read from the actor on every call, so each message goes through
        // the actor's current logger.
        actor.Log.Value.Log(LogLevel.DebugLevel, msg);
        // F# represents the Unit value as null, so returning null is the normal way to end a
        // unit-returning function.
        return null;
      }
    }

    /// <summary>
    /// Given a format string, returns a function that waits for the action list, formats it to a
    /// string and hands that string to continuation. For example, with a DebugLog as the
    /// continuation, the formatted list ends up in the debug log.
    /// </summary>
    [Serializable]
    internal sealed class PrintfToStringThen<@int, createActor, T2> : FSharpFunc<PrintfFormat<FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit>, Unit, string, Unit>, FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, Unit> continuation;

      [DebuggerNonUserCode]
      internal PrintfToStringThen(FSharpFunc<string, Unit> continuation) {
        this.continuation = continuation;
      }

      public override FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit> Invoke(PrintfFormat<FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit>, Unit, string, Unit> format) {
        return PrintfModule.PrintFormatToStringThen<Unit, FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit>>(continuation, format);
      }
    }

    /// <summary>
    /// An adapter that only forwards the list to clo2 unchanged. Its job is to give the result the
    /// exact function type that the callers expect.
    /// </summary>
    [Serializable]
    internal sealed class ActionListPrinter<@int, createActor, T2> : FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit> clo2;

      [DebuggerNonUserCode]
      internal ActionListPrinter(FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit> clo2) {
        this.clo2 = clo2;
      }

      public override Unit Invoke(FSharpList<Action<@int, T2, createActor>> arg20) {
        return clo2.Invoke(arg20);
      }
    }

    /// <summary>
    /// Equality, hashing and ordering all use the three fields structurally, in the order timerId,
    /// msgIndex, msg.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
    internal sealed class TimerMsg<@int> : IEquatable<TimerMsg<@int>>, IStructuralEquatable, IComparable<TimerMsg<@int>>, IComparable, IStructuralComparable {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal TimerId kr;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ulong ks;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal @int kt;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      internal TimerId timerId {
        [DebuggerNonUserCode]
        get {
          return kr;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      internal ulong msgIndex {
        [DebuggerNonUserCode]
        get {
          return ks;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      internal @int msg {
        [DebuggerNonUserCode]
        get {
          return kt;
        }
      }

      [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TimerMsg<>))]
      internal TimerMsg(TimerId timerId, ulong msgIndex, @int msg) {
        kr = timerId;
        ks = msgIndex;
        kt = msg;
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TimerMsg<@int>, string>, Unit, string, string, TimerMsg<@int>>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Lexicographic ordering: msgIndex is compared only if the timer ids are equal, and msg only
      /// if both earlier fields are equal. For example, with the same id and indices 3 and 5, the
      /// result is -1 and msg is never looked at. A non-null value sorts after null, and two nulls
      /// compare equal.
      /// </summary>
      public int CompareTo(TimerMsg<@int> obj) {
        if (this != null) {
          if (obj != null) {
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, kr, obj.kr);

            if (num < 0) {
              return num;
            }

            if (num > 0) {
              return num;
            }

            ulong num2 = ks;
            ulong msgIndex = obj.ks;
            // A three-way test is used instead of subtraction, because the difference of two
            // ulongs cannot be represented as an int.
            num = (num2 > msgIndex) ? 1 : ((num2 < msgIndex) ? (-1) : 0);

            if (num < 0) {
              return num;
            }

            if (num > 0) {
              return num;
            }

            @int @int = kt;
            @int int2 = obj.kt;

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @int, int2);
          }

          return 1;
        }

        if (obj != null) {
          return -1;
        }

        return 0;
      }

      public int CompareTo(object obj) {
        // The cast throws InvalidCastException for objects of any other type. A null argument
        // casts to null, so the result is 1.
        return CompareTo((TimerMsg<@int>)obj);
      }

      /// <summary>
      /// Uses the same order as the typed overload, but timerId and msg are compared with the
      /// supplied comparer. msgIndex is always compared directly.
      /// </summary>
      public int CompareTo(object obj, IComparer comp) {
        TimerMsg<@int> other = (TimerMsg<@int>)obj;

        if (this != null) {
          if (other != null) {
            int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, kr, other.kr);

            if (num < 0) {
              return num;
            }

            if (num > 0) {
              return num;
            }

            ulong num2 = ks;
            ulong msgIndex = other.ks;
            num = (num2 > msgIndex) ? 1 : ((num2 < msgIndex) ? (-1) : 0);

            if (num < 0) {
              return num;
            }

            if (num > 0) {
              return num;
            }

            @int @int = kt;
            @int int2 = other.kt;

            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @int, int2);
          }

          return 1;
        }

        if (other != null) {
          return -1;
        }

        return 0;
      }

      /// <summary>
      /// Folds the field hashes in reverse order (msg, then msgIndex, then timerId). At each step
      /// the running value is shifted left by 6 and right by 2 and added to the field hash and the
      /// fixed constant. This way swapping field values usually changes the result.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp) {
        if (this != null) {
          int num = 0;
          int num2 = -1640531527;
          @int @int = kt;
          num = num2 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @int) + ((num << 6) + (num >> 2)));
          int num3 = -1640531527;
          ulong num4 = ks;
          // The 64-bit index is folded by XOR-ing its low and high 32 bits. For example, index 5
          // gives 5, and index 2^32 gives 0 ^ 1 = 1.
          num = num3 + (((int)num4 ^ (int)(num4 >> 32)) + ((num << 6) + (num >> 2)));
          return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, kr) + ((num << 6) + (num >> 2)));
        }

        return 0;
      }

      public sealed override int GetHashCode() {
        // Uses F#'s generic equality comparer, so the hash agrees with Equals(TimerMsg) and the
        // record works as a dictionary or set key.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Returns false for any object that isn't a TimerMsg. Otherwise fields are checked in
      /// declaration order and the check stops at the first mismatch; msgIndex is always compared
      /// with ==, while the other two fields use comp.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp) {
        if (this != null) {
          if (obj is TimerMsg<@int> other) {
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, kr, other.kr)) {
              if (ks == other.ks) {
                @int @int = kt;
                @int other2 = other.kt;
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @int, other2);
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return obj == null;
      }

      /// <summary>
      /// Uses F#'s ER equality semantics, under which a floating NaN equals itself. This keeps
      /// equality reflexive and consistent with GetHashCode.
      /// </summary>
      public bool Equals(TimerMsg<@int> obj) {
        if (this != null) {
          if (obj != null) {
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(kr, obj.kr)) {
              if (ks == obj.ks) {
                @int a = kt;
                @int b = obj.kt;

                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(a, b);
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return obj == null;
      }

      /// <summary>
      /// A null argument or an object of another type gives false.
      /// </summary>
      public sealed override bool Equals(object obj) {
        if (obj is TimerMsg<@int> other) {
          return Equals(other);
        }

        return false;
      }
    }

    /// <summary>
    /// The first step of the formatting chain. It accepts the full five-parameter format, which
    /// derives from the four-parameter PrintfFormat that clo1 takes, so it can be passed straight
    /// through. The resulting printer is then wrapped in an ActionListPrinter.
    /// </summary>
    [Serializable]
    internal sealed class ActionListPrintfFormatter<@int, createActor, T2> : FSharpFunc<PrintfFormat<FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit>, Unit, string, Unit, FSharpList<Action<@int, T2, createActor>>>, FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<PrintfFormat<FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit>, Unit, string, Unit>, FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit>> clo1;

      [DebuggerNonUserCode]
      internal ActionListPrintfFormatter(FSharpFunc<PrintfFormat<FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit>, Unit, string, Unit>, FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit>> clo1) {
        this.clo1 = clo1;
      }

      public override FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit> Invoke(PrintfFormat<FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit>, Unit, string, Unit, FSharpList<Action<@int, T2, createActor>>> arg10) {
        FSharpFunc<FSharpList<Action<@int, T2, createActor>>, Unit> arg2 = clo1.Invoke(arg10);
        return new ActionListPrinter<@int, createActor, T2>(arg2);
      }
    }

    /// <summary>
    /// A two-argument closure that captures the actor, the components and the init flag, so callers
    /// only supply the current state and the actions. The option result comes straight from
    /// handleActions.
    /// </summary>
    [Serializable]
    internal sealed class RunActionClosure<state, @int, ext, createActor, T4> : OptimizedClosures.FSharpFunc<ActionState, IEnumerable<Action<@int, T4, createActor>>, FSharpOption<ActionState>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Actor<object> actor;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Components<state, @int, ext, createActor> comps;

      /// <summary>
      /// Forwarded unchanged to every handleActions call made through this closure.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool isInit;

      [DebuggerNonUserCode]
      internal RunActionClosure(Actor<object> actor, Components<state, @int, ext, createActor> comps, bool isInit) {
        this.actor = actor;
        this.comps = comps;
        this.isInit = isInit;
      }

      public override FSharpOption<ActionState> Invoke(ActionState curState, IEnumerable<Action<@int, T4, createActor>> curActions) {
        return handleActions<state, @int, ext, createActor, T4>(actor, comps, isInit, curState, curActions);
      }
    }

    /// <summary>
    /// Accepts an F# list and passes it on as an IEnumerable, which FSharpList implements. This
    /// lets a list-typed caller reuse a runner that takes any sequence.
    /// </summary>
    [Serializable]
    internal sealed class ActionListRunner<@int, createActor, T2> : FSharpFunc<FSharpList<Action<@int, T2, createActor>>, FSharpOption<ActionState>> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<IEnumerable<Action<@int, T2, createActor>>, FSharpOption<ActionState>> clo1;

      [DebuggerNonUserCode]
      internal ActionListRunner(FSharpFunc<IEnumerable<Action<@int, T2, createActor>>, FSharpOption<ActionState>> clo1) {
        this.clo1 = clo1;
      }

      public override FSharpOption<ActionState> Invoke(FSharpList<Action<@int, T2, createActor>> arg10) {
        return clo1.Invoke(arg10);
      }
    }

    /// <summary>
    /// Partial application in two steps: Invoke(state) returns a function that waits for the action
    /// list. When runAction is a RunActionClosure, CurriedActionRunner(r).Invoke(s).Invoke(list)
    /// ends up calling handleActions with s and list.
    /// </summary>
    [Serializable]
    internal sealed class CurriedActionRunner<@int, createActor, T2> : FSharpFunc<ActionState, FSharpFunc<FSharpList<Action<@int, T2, createActor>>, FSharpOption<ActionState>>> {
      public FSharpFunc<ActionState, FSharpFunc<IEnumerable<Action<@int, T2, createActor>>, FSharpOption<ActionState>>> runAction;

      [DebuggerNonUserCode]
      internal CurriedActionRunner(FSharpFunc<ActionState, FSharpFunc<IEnumerable<Action<@int, T2, createActor>>, FSharpOption<ActionState>>> runAction) {
        this.runAction = runAction;
      }

      public override FSharpFunc<FSharpList<Action<@int, T2, createActor>>, FSharpOption<ActionState>> Invoke(ActionState arg00) {
        FSharpFunc<IEnumerable<Action<@int, T2, createActor>>, FSharpOption<ActionState>> arg2 = runAction.Invoke(arg00);
        return new ActionListRunner<@int, createActor, T2>(arg2);
      }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
    internal sealed class Components<state, @int, ext, T3> {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpFunc<IActorRef<object>, Tuple<state, Action<@int, ext, T3>>> kn;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpFunc<state, FSharpFunc<Msg<@int, ext>, Tuple<state, Action<@int, ext, T3>>>> ko;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpFunc<IActorRefFactory, FSharpFunc<IActorRef<ext>, FSharpFunc<T3, @int>>> kp;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal FSharpFunc<object, FSharpOption<@int>> kq;

      [CompilationMapping(SourceConstructFlags.Field, 0)]
      internal FSharpFunc<IActorRef<object>, Tuple<state, Action<@int, ext, T3>>> init {
        [DebuggerNonUserCode]
        get {
          return kn;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      internal FSharpFunc<state, FSharpFunc<Msg<@int, ext>, Tuple<state, Action<@int, ext, T3>>>> update {
        [DebuggerNonUserCode]
        get {
          return ko;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      internal FSharpFunc<IActorRefFactory, FSharpFunc<IActorRef<ext>, FSharpFunc<T3, @int>>> createActor {
        [DebuggerNonUserCode]
        get {
          return kp;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      internal FSharpFunc<object, FSharpOption<@int>> mapMessage {
        [DebuggerNonUserCode]
        get {
          return kq;
        }
      }

      internal Components(FSharpFunc<IActorRef<object>, Tuple<state, Action<@int, ext, T3>>> init, FSharpFunc<state, FSharpFunc<Msg<@int, ext>, Tuple<state, Action<@int, ext, T3>>>> update, FSharpFunc<IActorRefFactory, FSharpFunc<IActorRef<ext>, FSharpFunc<T3, @int>>> createActor, FSharpFunc<object, FSharpOption<@int>> mapMessage) {
        kn = init;
        ko = update;
        kp = createActor;
        kq = mapMessage;
      }

      /// <summary>
      /// Printing with %+A renders each function field through F# structured formatting rather than
      /// showing its contents.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<Components<state, @int, ext, T3>, string>, Unit, string, string, Components<state, @int, ext, T3>>("%+A")).Invoke(this);
      }
    }

    [Serializable]
    internal sealed partial class am : FSharpFunc<string, Unit> {
      public Actor<object> actor;

      [DebuggerNonUserCode]
      internal am(Actor<object> actor) {
        this.actor = actor;
      }
    }
  }
}
