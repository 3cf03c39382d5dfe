/*
 * Defines the messages a state-monitoring actor accepts, plus two function objects it uses to test
 * instrument state. Each Msg case, numbered 0 through 6, is a subclass holding its payload in
 * readonly fields that its constructor sets once and matching properties read back. Several cases
 * carry an Akkling actor reference to which an answer of a stated type can be told. Each case has
 * a paired debug-view class that shows the same fields in the debugger. CheckElementFunc tests one
 * element against a captured state and yields a result only when that element is not good.
 * CheckStateAndNotifyFunc walks a captured element list, stops at the first such result and hands
 * it to notifyBadState with the receiver and logger.
 */
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using TORRETO.DynamoCore.Instrument.State;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Instrument.State.State;

namespace TORRETO.DynamoCore.Collection
{
  internal static partial class StateMonitor
  {
    internal partial class Msg : IEquatable<StateMonitor.Msg>, IComparable<StateMonitor.Msg>, IComparable, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
    {
      /// <summary>
      /// Message case carrying a single state element and no reply reference.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StateMonitor.Msg.StartMonitoringDebugView))]
      [CompilerGenerated]
      internal class StartMonitoring : StateMonitor.Msg
      {
        /// <summary>
        /// The element payload; the debugger does not list this field and shows it through
        /// StartMonitoringDebugView instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly InstrumentSettings.StateElement item;
        /// <summary>
        /// Passes 0 to the Msg base constructor. Each case passes its own number, the same number
        /// that opens its CompilationMapping attributes, so changing one means changing the other.
        /// </summary>
        [DebuggerNonUserCode]
        internal StartMonitoring(InstrumentSettings.StateElement item)
          : base(0)
        {
          this.item = item;
        }

        /// <summary>
        /// The mapping attribute records case 0, field 0, tying this property to the single
        /// constructor argument it returns.
        /// </summary>
        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        internal InstrumentSettings.StateElement Item
        {
          [DebuggerNonUserCode] get => this.item;
        }
      }

      /// <summary>
      /// Case carrying a list of elements plus the actor that should receive a StateCheckResult.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StateMonitor.Msg.StartMonitoringAndCheckDebugView))]
      [CompilerGenerated]
      internal class StartMonitoringAndCheck : StateMonitor.Msg
      {
        /// <summary>
        /// An immutable F# list; it may be empty, and nothing here checks its length or contents.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<InstrumentSettings.StateElement> item1;
        /// <summary>
        /// Reply target typed to StateCheckResult, so only that result type can be told to it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly IActorRef<StateMonitor.StateCheckResult> item2;
        /// <summary>
        /// Passes case number 1; both fields are assigned once here and never changed afterwards.
        /// </summary>
        [DebuggerNonUserCode]
        internal StartMonitoringAndCheck(FSharpList<InstrumentSettings.StateElement> item1, IActorRef<StateMonitor.StateCheckResult> item2)
          : base(1)
        {
          this.item1 = item1;
          this.item2 = item2;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        internal FSharpList<InstrumentSettings.StateElement> Item1
        {
          [DebuggerNonUserCode] get => this.item1;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        internal IActorRef<StateMonitor.StateCheckResult> Item2
        {
          [DebuggerNonUserCode] get => this.item2;
        }
      }

      /// <summary>
      /// Case with four positional fields: an int, the elements to wait on, an optional timeout and
      /// the actor for the StateWaitResult.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StateMonitor.Msg.WaitForStateDebugView))]
      [CompilerGenerated]
      internal class WaitForState : StateMonitor.Msg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<InstrumentSettings.StateElement> item2;
        /// <summary>
        /// An F# option, so null here means None, that is no timeout was supplied, and not a broken
        /// message.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<TimeSpan> item3;
        /// <summary>
        /// Actor that receives the StateWaitResult for this request.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly IActorRef<StateMonitor.StateWaitResult> item4;
        /// <summary>
        /// Passes case number 2; the field order item1 to item4 matches mapping indexes 0 to 3 on
        /// the properties below.
        /// </summary>
        [DebuggerNonUserCode]
        internal WaitForState(
          int item1,
          FSharpList<InstrumentSettings.StateElement> item2,
          FSharpOption<TimeSpan> item3,
          IActorRef<StateMonitor.StateWaitResult> item4)
          : base(2)
        {
          this.item1 = item1;
          this.item2 = item2;
          this.item3 = item3;
          this.item4 = item4;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        internal int Item1
        {
          [DebuggerNonUserCode] get => this.item1;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        internal FSharpList<InstrumentSettings.StateElement> Item2
        {
          [DebuggerNonUserCode] get => this.item2;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
        internal FSharpOption<TimeSpan> Item3
        {
          [DebuggerNonUserCode] get => this.item3;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
        internal IActorRef<StateMonitor.StateWaitResult> Item4
        {
          [DebuggerNonUserCode] get => this.item4;
        }
      }

      /// <summary>
      /// Case wrapping a StopMonitoringMsg with no reply reference.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StateMonitor.Msg.StopMonitoringDebugView))]
      [CompilerGenerated]
      internal class StopMonitoring : StateMonitor.Msg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly StateMonitor.StopMonitoringMsg item;
        /// <summary>
        /// Passes case number 3.
        /// </summary>
        [DebuggerNonUserCode]
        internal StopMonitoring(StateMonitor.StopMonitoringMsg item)
          : base(3)
        {
          this.item = item;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        internal StateMonitor.StopMonitoringMsg Item
        {
          [DebuggerNonUserCode] get => this.item;
        }
      }

      /// <summary>
      /// Case asking for the current state; the reference is typed IActorRef&lt;IState&gt;, so the
      /// reply sent to it is an IState.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StateMonitor.Msg.GetStateDebugView))]
      [CompilerGenerated]
      internal class GetState : StateMonitor.Msg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly IActorRef<IState> item;
        /// <summary>
        /// Passes case number 4.
        /// </summary>
        [DebuggerNonUserCode]
        internal GetState(IActorRef<IState> item)
          : base(4)
        {
          this.item = item;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        internal IActorRef<IState> Item
        {
          [DebuggerNonUserCode] get => this.item;
        }
      }

      /// <summary>
      /// Case pairing the elements to watch with the actor that receives StateBadMsg notifications.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StateMonitor.Msg.StartNotificationDebugView))]
      [CompilerGenerated]
      internal class StartNotification : StateMonitor.Msg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpList<InstrumentSettings.StateElement> item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly IActorRef<StateMonitor.StateBadMsg> item2;
        /// <summary>
        /// Passes case number 5.
        /// </summary>
        [DebuggerNonUserCode]
        internal StartNotification(FSharpList<InstrumentSettings.StateElement> item1, IActorRef<StateMonitor.StateBadMsg> item2)
          : base(5)
        {
          this.item1 = item1;
          this.item2 = item2;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        internal FSharpList<InstrumentSettings.StateElement> Item1
        {
          [DebuggerNonUserCode] get => this.item1;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
        internal IActorRef<StateMonitor.StateBadMsg> Item2
        {
          [DebuggerNonUserCode] get => this.item2;
        }
      }

      /// <summary>
      /// Case pairing a StopMonitoringMsg with the same kind of StateBadMsg receiver that
      /// StartNotification carries.
      /// </summary>
      [Serializable]
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof (StateMonitor.Msg.StopNotificationDebugView))]
      [CompilerGenerated]
      internal class StopNotification : StateMonitor.Msg
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly StateMonitor.StopMonitoringMsg item1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly IActorRef<StateMonitor.StateBadMsg> item2;
        /// <summary>
        /// Passes case number 6.
        /// </summary>
        [DebuggerNonUserCode]
        internal StopNotification(StateMonitor.StopMonitoringMsg item1, IActorRef<StateMonitor.StateBadMsg> item2)
          : base(6)
        {
          this.item1 = item1;
          this.item2 = item2;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        internal StateMonitor.StopMonitoringMsg Item1
        {
          [DebuggerNonUserCode] get => this.item1;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
        internal IActorRef<StateMonitor.StateBadMsg> Item2
        {
          [DebuggerNonUserCode] get => this.item2;
        }
      }

      /// <summary>
      /// Debugger proxy named by the DebuggerTypeProxy attribute on StartMonitoring; it reads the
      /// message's field directly so the debugger shows Item instead of raw fields.
      /// </summary>
      [CompilerGenerated]
      internal class StartMonitoringDebugView
      {
        /// <summary>
        /// The message being displayed, held only for reading.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StateMonitor.Msg.StartMonitoring _obj;
        [DebuggerNonUserCode]
        public StartMonitoringDebugView(StateMonitor.Msg.StartMonitoring obj) => this._obj = obj;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public InstrumentSettings.StateElement Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger proxy for StartMonitoringAndCheck, exposing both fields under their property
      /// names.
      /// </summary>
      [CompilerGenerated]
      internal class StartMonitoringAndCheckDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StateMonitor.Msg.StartMonitoringAndCheck _obj;
        [DebuggerNonUserCode]
        public StartMonitoringAndCheckDebugView(StateMonitor.Msg.StartMonitoringAndCheck obj) => this._obj = obj;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public FSharpList<InstrumentSettings.StateElement> Item1
        {
          [DebuggerNonUserCode] get => this._obj.item1;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        public IActorRef<StateMonitor.StateCheckResult> Item2
        {
          [DebuggerNonUserCode] get => this._obj.item2;
        }
      }

      /// <summary>
      /// Debugger proxy for WaitForState; its four properties keep the same mapping indexes as the
      /// message's own properties.
      /// </summary>
      [CompilerGenerated]
      internal class WaitForStateDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StateMonitor.Msg.WaitForState _obj;
        [DebuggerNonUserCode]
        public WaitForStateDebugView(StateMonitor.Msg.WaitForState obj) => this._obj = obj;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public int Item1
        {
          [DebuggerNonUserCode] get => this._obj.item1;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        public FSharpList<InstrumentSettings.StateElement> Item2
        {
          [DebuggerNonUserCode] get => this._obj.item2;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
        public FSharpOption<TimeSpan> Item3
        {
          [DebuggerNonUserCode] get => this._obj.item3;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
        public IActorRef<StateMonitor.StateWaitResult> Item4
        {
          [DebuggerNonUserCode] get => this._obj.item4;
        }
      }

      /// <summary>
      /// Debugger proxy for StopMonitoring, showing its single payload.
      /// </summary>
      [CompilerGenerated]
      internal class StopMonitoringDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StateMonitor.Msg.StopMonitoring _obj;
        [DebuggerNonUserCode]
        public StopMonitoringDebugView(StateMonitor.Msg.StopMonitoring obj) => this._obj = obj;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        public StateMonitor.StopMonitoringMsg Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger proxy for GetState, showing the reply reference.
      /// </summary>
      [CompilerGenerated]
      internal class GetStateDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StateMonitor.Msg.GetState _obj;
        [DebuggerNonUserCode]
        public GetStateDebugView(StateMonitor.Msg.GetState obj) => this._obj = obj;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        public IActorRef<IState> Item
        {
          [DebuggerNonUserCode] get => this._obj.item;
        }
      }

      /// <summary>
      /// Debugger proxy for StartNotification, showing the element list and the receiver.
      /// </summary>
      [CompilerGenerated]
      internal class StartNotificationDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StateMonitor.Msg.StartNotification _obj;
        [DebuggerNonUserCode]
        public StartNotificationDebugView(StateMonitor.Msg.StartNotification obj) => this._obj = obj;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        public FSharpList<InstrumentSettings.StateElement> Item1
        {
          [DebuggerNonUserCode] get => this._obj.item1;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
        public IActorRef<StateMonitor.StateBadMsg> Item2
        {
          [DebuggerNonUserCode] get => this._obj.item2;
        }
      }

      /// <summary>
      /// Debugger proxy for StopNotification, showing the stop message and the receiver.
      /// </summary>
      [CompilerGenerated]
      internal class StopNotificationDebugView
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal StateMonitor.Msg.StopNotification _obj;
        [DebuggerNonUserCode]
        public StopNotificationDebugView(StateMonitor.Msg.StopNotification obj) => this._obj = obj;

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        public StateMonitor.StopMonitoringMsg Item1
        {
          [DebuggerNonUserCode] get => this._obj.item1;
        }

        [DebuggerNonUserCode]
        [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
        public IActorRef<StateMonitor.StateBadMsg> Item2
        {
          [DebuggerNonUserCode] get => this._obj.item2;
        }
      }
    }

    /// <summary>
    /// Function object from one element to an optional check result, closing over a state snapshot
    /// so it can be passed wherever such an F# function is expected.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class CheckElementFunc
      : FSharpFunc<StateMonitor.Private.ElementType, FSharpOption<StateMonitor.Private.ElementCheckResult>>
    {
      /// <summary>
      /// The state every invocation checks against; public and writable, first set by the
      /// constructor.
      /// </summary>
      public IState state;

      [DebuggerNonUserCode]
      internal CheckElementFunc(IState state) => this.state = state;

      /// <summary>
      /// Runs checkElement and turns a good outcome into None. For example, if checkElement reports
      /// IsStateIsGood the caller gets null, which F# reads as None. Any other outcome comes back
      /// as Some(result), so the caller can see which check failed.
      /// </summary>
      public override FSharpOption<StateMonitor.Private.ElementCheckResult> Invoke(
        StateMonitor.Private.ElementType element)
      {
        StateMonitor.Private.ElementCheckResult checkResult = StateMonitor.Private.checkElement(this.state, element);
        // F# represents None as null for option types, so callers must test for null rather than
        // read Value.
        return checkResult.IsStateIsGood
          ? (FSharpOption<StateMonitor.Private.ElementCheckResult>) null
          : FSharpOption<StateMonitor.Private.ElementCheckResult>.Some(checkResult);
      }
    }

    /// <summary>
    /// Two-argument function object taking the receiver and the state, closing over the logger and
    /// the element list.
    /// </summary>
    [Serializable]
    [CompilerGenerated]
    internal sealed class CheckStateAndNotifyFunc
      : OptimizedClosures.FSharpFunc<ICanTell<StateMonitor.StateBadMsg>, IState, FSharpList<object>>
    {
      public Logger log;
      /// <summary>
      /// Elements are checked in list order; the order matters because only the first failing one
      /// is reported.
      /// </summary>
      public FSharpList<StateMonitor.Private.ElementType> elements;

      [DebuggerNonUserCode]
      internal CheckStateAndNotifyFunc(Logger log, FSharpList<StateMonitor.Private.ElementType> elements)
      {
        this.log = log;
        this.elements = elements;
      }

      /// <summary>
      /// Returns the list produced by notifyBadState, or an empty list when nothing needs
      /// reporting.
      /// </summary>
      public override FSharpList<object> Invoke(ICanTell<StateMonitor.StateBadMsg> recv, IState state)
      {
        // TryPick applies the function from transformFrom(state) to each element in turn and stops
        // at the first Some. For example, with elements [a; b; c] where a is good and b and c are
        // not, the result is Some(result for b) and c is never checked. With an empty list or
        // all-good elements the result is None.
        FSharpOption<StateMonitor.Private.ElementCheckResult> optionalCheckResult1 =
          ListModule.TryPick<StateMonitor.Private.ElementType, StateMonitor.Private.ElementCheckResult>(
            StateMonitor.transformFrom(state), this.elements);
        // notifyBadState is called only when a failing element was found; it also returns an
        // option, so a None from it is handled the same as no failure.
        FSharpOption<FSharpList<object>> fsharpOption = optionalCheckResult1 == null
          ? (FSharpOption<FSharpList<object>>) null
          : StateMonitor.notifyBadState(this.log, recv, optionalCheckResult1.Value);
        // Default result for both None paths, so the caller always gets a list and never null.
        FSharpList<object> fsharpList = FSharpList<object>.Empty;
        if (fsharpOption == null)
          return fsharpList;
        return fsharpOption.Value;
      }
    }
  }
}
