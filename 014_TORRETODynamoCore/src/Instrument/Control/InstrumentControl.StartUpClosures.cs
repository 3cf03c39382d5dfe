/*
 * Builds the start-up sequence of the instrument-control actor as a chain of F# function objects,
 * each capturing the configuration it passes on to the next. The chain fetches the logger, sets
 * the client name on the main daemon, stops the actor if that fails, schedules one UpdateClients
 * tick, runs a first control-client update from State.Start, and then loops by handing each
 * resulting State to receiveMessage. Steps are joined with CommonActions.bindBase, so each runs
 * only after the previous action yields its result. UpdateClients is the field-less refresh
 * message, and StashWithStopCheck decides which messages arriving during a pending daemon action
 * end it and which are stashed.
 */
using System;
using static Akkling.ActorRefs;
using Akkling;
using Akka.Actor;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Reflection;
using Microsoft.FSharp.Quotations;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using TORRETO.DynamoCore.Daemon;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using WAkka.Common;
using static WAkka.Simple;


namespace TORRETO.DynamoCore.Instrument.Control
{
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static partial class InstrumentControl
  {
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    internal static partial class Internal
    {
      /// <summary>
      /// Single-case union with no fields, so every instance is interchangeable; the code passes
      /// around the shared Value instance as the refresh tick sent to the updateClients ref.
      /// </summary>
      [global::System.Serializable()]
      [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
      [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType | global::Microsoft.FSharp.Core.SourceConstructFlags.NonPublicRepresentation)]
      internal sealed class UpdateClients : global::System.IEquatable<UpdateClients>, global::System.IComparable<UpdateClients>, global::System.IComparable, global::System.Collections.IStructuralEquatable, global::System.Collections.IStructuralComparable
      {
          /// <summary>
          /// The one instance that Value returns and that ScheduleClientsRefresh schedules for
          /// delivery.
          /// </summary>
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal static readonly UpdateClients _unique_UpdateClients = new UpdateClients();
          [global::System.Diagnostics.DebuggerNonUserCode()]
          internal UpdateClients()
          {
          }
          /// <summary>
          /// Always returns the same object, so reference equality and the structural equality
          /// below agree for values taken from here.
          /// </summary>
          [global::System.Diagnostics.DebuggerNonUserCode()]
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal static UpdateClients Value
          {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            get
            { return _unique_UpdateClients; }
          }
          /// <summary>
          /// There is only one case, so Tag is always 0; code that switches on Tag never sees
          /// another value.
          /// </summary>
          [global::System.Diagnostics.DebuggerNonUserCode()]
          [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
          internal int Tag
          {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get
            {
              return 0;
            }
          }
          /// <summary>
          /// Debugger display text, produced by F# printf %A structured formatting with the "+"
          /// flag and a precision of 8.
          /// </summary>
          [global::System.Runtime.CompilerServices.SpecialName()]
          [global::System.Diagnostics.DebuggerNonUserCode()]
          internal object __DebugDisplay()
          {
            return PrintFormatToString<FSharpFunc<UpdateClients, string>>(new PrintfFormat<FSharpFunc<UpdateClients, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
          }
          /// <summary>
          /// Same %A formatting as the debugger text, without the precision setting.
          /// </summary>
          public override string ToString()
          {
              return PrintFormatToString<FSharpFunc<UpdateClients, string>>(new PrintfFormat<FSharpFunc<UpdateClients, string>, Unit, string, string, UpdateClients>("%+A")).Invoke(this);
          }
          /// <summary>
          /// With no fields to order by, two non-null instances always compare as 0, and a non-null
          /// instance compares as 1 against null.
          /// </summary>
          public int CompareTo(UpdateClients obj) {
            if (this != null)
            {
              if (obj != null) return 0;
              return 1;
            }
            if (obj != null) return -1;
            return 0;
          }
          /// <summary>
          /// The cast throws InvalidCastException for an object of any other type; a null argument
          /// passes the cast and yields 1.
          /// </summary>
          public int CompareTo(object obj)
          { return CompareTo((UpdateClients)obj); }
          /// <summary>
          /// Same rule as the typed overload; the comparer is never consulted because there are no
          /// fields to compare.
          /// </summary>
          public int CompareTo(object obj, global::System.Collections.IComparer comp) {
            UpdateClients other = (UpdateClients)obj;
            if (this != null)
            {
              if (other != null) return 0;
              return 1;
            }
            if (other != null) return -1;
            return 0;
          }
          /// <summary>
          /// Constant hash of 0, consistent with every instance being equal to every other.
          /// </summary>
          public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
            return 0;
          }
          /// <summary>
          /// Routes through the F# generic equality comparer so both hash overloads give the same
          /// value.
          /// </summary>
          public sealed override int GetHashCode() {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
          }
          /// <summary>
          /// True for any non-null UpdateClients and false for null or any other type; comp goes
          /// unused because there are no fields.
          /// </summary>
          public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
          {
                if (this == null)
                {
                    return ((object)null == obj);
                }
                else
                {
                  var obj2 = obj as InstrumentControl.Internal.UpdateClients;
                  if (object.ReferenceEquals(obj2, null))
                  {
                    return false;
                  }
                  else
                  {
                    return true;
                  }
                }
          }
          /// <summary>
          /// Any two non-null instances are equal; only a null argument makes this false.
          /// </summary>
          public bool Equals(UpdateClients obj)
          {
            if (this == null)
            {
              return (obj == null);
            }
            else
            {
              return !object.ReferenceEquals(obj, null);
            }
          }
          /// <summary>
          /// Null or an object of another type gives false before the typed overload is reached.
          /// </summary>
          public sealed override bool Equals(object obj) {
              var obj2 = obj as InstrumentControl.Internal.UpdateClients;
              if (obj2 == null)
              {
                return false;
              }
              return Equals(obj2);
          }
      }
      internal sealed partial class State : global::System.IEquatable<State>, global::System.Collections.IStructuralEquatable, global::System.IComparable<State>, global::System.IComparable, global::System.Collections.IStructuralComparable
      {
          /// <summary>
          /// Structural equality that checks heartbeatIndex first, then the refs map, then status,
          /// stopping at the first mismatch; a null argument gives false.
          /// </summary>
          public bool Equals(State obj)
          {
            if (this == null)
            {
              return (obj == null);
            }
            else
            {
              if (obj == null)
              {
                return false;
              }
              else
              {
                if(this.heartbeatIndex == obj.heartbeatIndex)
                {
                  // The IActorRef-to-int map is compared with F# generic equality, so two maps
                  // with the same keys and counts are equal even when they are separate objects.
                  if (HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Collections.FSharpMap<Akka.Actor.IActorRef, int>>(this.refs, obj.refs))
                  {
                    return this.status.Equals(obj.status);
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
            }
          }
          /// <summary>
          /// Any argument that is not a State, null included, is unequal without comparing fields.
          /// </summary>
          public sealed override bool Equals(object obj)
          {
              var state = obj as TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal.State;
              if (state == null)
              {
                return false;
              }
              return Equals(state);
          }
      }
      /// <summary>
      /// Message filter given to runActions while a daemon action is pending; it captures nothing,
      /// so one shared Instance serves every caller.
      /// </summary>
      [global::System.Serializable()]
      internal sealed class StashWithStopCheck : FSharpFunc<object, DaemonActions.RunActions.MessageAction>
      {
        internal static readonly StashWithStopCheck Instance = new StashWithStopCheck();
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal StashWithStopCheck()
        {
        }
        /// <summary>
        /// Example: an InstrumentControlMsg whose Tag is 0 returns Stop; one with Tag 1 returns
        /// NewStash(true), as does any message of another type, UpdateClients included.
        /// </summary>
        public override DaemonActions.RunActions.MessageAction Invoke(object msg)
        {
              var controlMsg = msg as TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal.InstrumentControlMsg;
              // A failed "as" cast leaves controlMsg null, so messages of other types go to the
              // else branch and are stashed instead of throwing.
              if (controlMsg != null) {
                if (controlMsg.Tag == 0)
                {
                  return DaemonActions.RunActions.MessageAction.Stop;
                }
                else
                {
                  return DaemonActions.RunActions.MessageAction.NewStash(true);
                }
              }
              else
              {
                return DaemonActions.RunActions.MessageAction.NewStash(true);
              }
        }
      }
      /// <summary>
      /// Final link of the start-up chain: turns each State produced by a previous action into the
      /// receiveMessage action that handles the next message.
      /// </summary>
      [global::System.Serializable()]
      internal sealed class RunManageLoop : FSharpFunc<TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal.State, CommonActions.ActionBase<Unit, SimpleExtra>>
      {
        public Internal.Parameters ps;
        public TimeSpan refreshTime;
        public string releaseCmd;
        public string lockoutCmd;
        public string forceCmd;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public IActorRef<Internal.UpdateClients> updateClients;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public Logger logger;
        /// <summary>
        /// The same StashWithStopCheck instance chosen in SetClientNameWithLogger, carried
        /// unchanged through every later step.
        /// </summary>
        public FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck;
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal RunManageLoop(Internal.Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, IActorRef<Internal.UpdateClients> updateClients, Logger logger, FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck)
        {
          this.ps = ps;
          this.refreshTime = refreshTime;
          this.releaseCmd = releaseCmd;
          this.lockoutCmd = lockoutCmd;
          this.forceCmd = forceCmd;
          this.updateClients = updateClients;
          this.logger = logger;
          this.stashWithStopCheck = stashWithStopCheck;
        }
        /// <summary>
        /// Fields are copied to locals and handed to receiveMessage together with the new state;
        /// nothing here changes them.
        /// </summary>
        public override CommonActions.ActionBase<Unit, SimpleExtra> Invoke(TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal.State state)
        {
          Internal.Parameters ps = this.ps;
          TimeSpan refreshTime = this.refreshTime;
          string releaseCmd = this.releaseCmd;
          string lockoutCmd = this.lockoutCmd;
          string forceCmd = this.forceCmd;
          IActorRef<Internal.UpdateClients> updateClients = this.updateClients;
          Logger logger = this.logger;
          FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck = this.stashWithStopCheck;
          return Internal.receiveMessage<Unit>(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, updateClients, logger, stashWithStopCheck, state);
        }
      }
      /// <summary>
      /// Runs the first control-client update, starting from State.Start with the flags true and
      /// false, and then enters the receive loop with the State that update yields.
      /// </summary>
      [global::System.Serializable()]
      internal sealed class StartLockoutCheck : FSharpFunc<Unit, CommonActions.ActionBase<Unit, SimpleExtra>>
      {
        public Internal.Parameters ps;
        public TimeSpan refreshTime;
        public string releaseCmd;
        public string lockoutCmd;
        public string forceCmd;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public IActorRef<Internal.UpdateClients> updateClients;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public Logger logger;
        public FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck;
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal StartLockoutCheck(Internal.Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, IActorRef<Internal.UpdateClients> updateClients, Logger logger, FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck)
        {
          this.ps = ps;
          this.refreshTime = refreshTime;
          this.releaseCmd = releaseCmd;
          this.lockoutCmd = lockoutCmd;
          this.forceCmd = forceCmd;
          this.updateClients = updateClients;
          this.logger = logger;
          this.stashWithStopCheck = stashWithStopCheck;
        }
        public override CommonActions.ActionBase<Unit, SimpleExtra> Invoke(Unit unitVar)
        {
          // bindBase takes the continuation first and the action second, so updateControlClients
          // runs before RunManageLoop receives its State.
          return CommonActions.bindBase(new Internal.RunManageLoop(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, updateClients, logger, stashWithStopCheck), Internal.updateControlClients(ps, forceCmd, logger, stashWithStopCheck, Internal.State.Start, true, false));
        }
      }
      /// <summary>
      /// Schedules the first refresh tick, then continues into the initial control-client update.
      /// </summary>
      [global::System.Serializable()]
      internal sealed class ScheduleClientsRefresh : FSharpFunc<Unit, CommonActions.ActionBase<Unit, SimpleExtra>>
      {
        public Internal.Parameters ps;
        public TimeSpan refreshTime;
        public string releaseCmd;
        public string lockoutCmd;
        public string forceCmd;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public IActorRef<Internal.UpdateClients> updateClients;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public Logger logger;
        public FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck;
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal ScheduleClientsRefresh(Internal.Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, IActorRef<Internal.UpdateClients> updateClients, Logger logger, FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck)
        {
          this.ps = ps;
          this.refreshTime = refreshTime;
          this.releaseCmd = releaseCmd;
          this.lockoutCmd = lockoutCmd;
          this.forceCmd = forceCmd;
          this.updateClients = updateClients;
          this.logger = logger;
          this.stashWithStopCheck = stashWithStopCheck;
        }
        public override CommonActions.ActionBase<Unit, SimpleExtra> Invoke(Unit unitVar)
        {
          // Only some fields are copied to locals; the rest are read from the fields directly when
          // StartLockoutCheck is built, with the same values.
          Internal.Parameters ps = this.ps;
          string forceCmd = this.forceCmd;
          FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck = this.stashWithStopCheck;
          Logger logger = this.logger;
          // Delivers UpdateClients.Value to updateClients once, after one second; the returned
          // ICancelable is discarded, so the tick cannot be cancelled here. It is scheduled before
          // the first update runs, and because UpdateClients is not an InstrumentControlMsg, a
          // tick that arrives while runActions is using stashWithStopCheck is stashed instead of
          // ending the action.
          return CommonActions.bindBase(new Internal.StartLockoutCheck(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, updateClients, logger, stashWithStopCheck), CommonActions.ignoreResult<ICancelable, SimpleExtra>(CommonActions.schedule<Internal.UpdateClients, SimpleExtra>(TimeSpan.FromSeconds(1d), updateClients, Internal.UpdateClients.Value)));
        }
      }
      /// <summary>
      /// Checks the result of setting the client name; the start-up chain goes on only when this
      /// returns normally.
      /// </summary>
      [global::System.Serializable()]
      internal sealed class CheckSetNameResult : FSharpFunc<DaemonActions.Types.ActionResult<Unit>, CommonActions.ActionBase<Unit, SimpleExtra>>
      {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public Logger logger;
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal CheckSetNameResult(Logger logger)
        {
          this.logger = logger;
        }
        public override CommonActions.ActionBase<Unit, SimpleExtra> Invoke(DaemonActions.Types.ActionResult<Unit> result)
        {
              // Only the Success case lets start-up continue; any other result is logged with the
              // whole result value and the actor is stopped, so the tick scheduling and the first
              // control update never run.
              if (result is TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Microsoft.FSharp.Core.Unit>.Success)
              {
                return WAkka.Simple.actor.Return<Unit, SimpleExtra>(null);
              }
              else
              {
                logger.Error(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, DaemonActions.Types.ActionResult<Unit>>("Error setting client name: %P()", new object[] { result }, null)));
                return CommonActions.stop<Unit, SimpleExtra>();
              }
        }
      }
      /// <summary>
      /// Sets this actor's client name on the main daemon once the logger is known.
      /// </summary>
      [global::System.Serializable()]
      internal sealed class SetClientNameWithLogger : FSharpFunc<Logger, CommonActions.ActionBase<Unit, SimpleExtra>>
      {
        public Internal.Parameters ps;
        public TimeSpan refreshTime;
        public string releaseCmd;
        public string lockoutCmd;
        public string forceCmd;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public IActorRef<Internal.UpdateClients> updateClients;
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal SetClientNameWithLogger(Internal.Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd, IActorRef<Internal.UpdateClients> updateClients)
        {
          this.ps = ps;
          this.refreshTime = refreshTime;
          this.releaseCmd = releaseCmd;
          this.lockoutCmd = lockoutCmd;
          this.forceCmd = forceCmd;
          this.updateClients = updateClients;
        }
        public override CommonActions.ActionBase<Unit, SimpleExtra> Invoke(Logger logger)
        {
          // The filter is chosen here and captured by every later step, so the name-setting call
          // and the receive loop use the same stop/stash rule.
          FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck = Internal.StashWithStopCheck.Instance;
          // Read from the innermost call out: runActions sends setClientName for ps.clientId to
          // ps.mainDaemon, CheckSetNameResult inspects the outcome, and ScheduleClientsRefresh
          // follows only on success.
          return CommonActions.bindBase(new Internal.ScheduleClientsRefresh(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, updateClients, logger, stashWithStopCheck), CommonActions.bindBase(new Internal.CheckSetNameResult(logger), DaemonActions.RunActions.runActions<Unit>(stashWithStopCheck, DaemonActions.Actions.Common.setClientName<string>(ps.mainDaemon, ps.clientId))));
        }
      }
      /// <summary>
      /// Entry point of the start-up chain: given the ref that receives refresh ticks, it fetches
      /// the actor's logger and passes both on.
      /// </summary>
      [global::System.Serializable()]
      internal sealed class GetLoggerForClients : FSharpFunc<IActorRef<Internal.UpdateClients>, CommonActions.ActionBase<Unit, SimpleExtra>>
      {
        public Internal.Parameters ps;
        public TimeSpan refreshTime;
        public string releaseCmd;
        public string lockoutCmd;
        public string forceCmd;
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal GetLoggerForClients(Internal.Parameters ps, TimeSpan refreshTime, string releaseCmd, string lockoutCmd, string forceCmd)
        {
          this.ps = ps;
          this.refreshTime = refreshTime;
          this.releaseCmd = releaseCmd;
          this.lockoutCmd = lockoutCmd;
          this.forceCmd = forceCmd;
        }
        public override CommonActions.ActionBase<Unit, SimpleExtra> Invoke(IActorRef<Internal.UpdateClients> updateClients)
        {
          // getLogger runs first; its logger becomes the argument of
          // SetClientNameWithLogger.Invoke.
          return CommonActions.bindBase(new Internal.SetClientNameWithLogger(ps, refreshTime, releaseCmd, lockoutCmd, forceCmd, updateClients), CommonActions.getLogger<SimpleExtra>());
        }
      }
      /// <summary>
      /// Turns the result of a lockout command into a bool, logging the command on failure; unlike
      /// CheckSetNameResult it never stops the actor.
      /// </summary>
      [global::System.Serializable()]
      internal sealed class CheckLockoutResult : FSharpFunc<DaemonActions.Types.ActionResult<Unit>, CommonActions.ActionBase<bool, SimpleExtra>>
      {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public Logger logger;
        public string cmd;
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal CheckLockoutResult(Logger logger, string cmd)
        {
          this.logger = logger;
          this.cmd = cmd;
        }
        public override CommonActions.ActionBase<bool, SimpleExtra> Invoke(DaemonActions.Types.ActionResult<Unit> result)
        {
            // Success gives true; any other result is logged with cmd and the result and gives
            // false, so callers decide how to react to a failed command.
            if (result is TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Microsoft.FSharp.Core.Unit>.Success)
            {
                return WAkka.Simple.actor.Return<bool, SimpleExtra>(true);
            }
            else
            {
                logger.Error(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<string, DaemonActions.Types.ActionResult<Unit>>>("Got error in lockout command %P(): %P()", new object[] { cmd, result }, null)));
                return WAkka.Simple.actor.Return<bool, SimpleExtra>(false);
            }
        }
      }
      /// <summary>
      /// Predicate that is true for any control client whose control level is anything other than
      /// NoControl; it captures nothing, so one shared Instance is used.
      /// </summary>
      [global::System.Serializable()]
      internal sealed class HasAnyControl : FSharpFunc<DaemonTypes.ControlClient, bool>
      {
        internal static readonly HasAnyControl Instance = new HasAnyControl();
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal HasAnyControl()
        {
        }
        public override bool Invoke(DaemonTypes.ControlClient c)
        {
              DaemonTypes.ClientControlLevel level = c.controlLevel;
              DaemonTypes.ClientControlLevel noControl = DaemonTypes.ClientControlLevel.NoControl;
              // Compared with F# generic equality instead of reference equality, so an equal
              // NoControl value from another source also counts as no control.
              return !level.Equals((object)noControl, GenericEqualityComparer);
        }
      }
      [global::System.Serializable()]
      internal sealed partial class RegainControlStep : FSharpFunc<bool, CommonActions.ActionBase<TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal.State, SimpleExtra>>
      {
        /// <summary>
        /// Captures the same arguments that StartLockoutCheck passes to updateControlClients
        /// (parameters, force command, logger, stash filter, state and two flags) and maps a bool
        /// to an action that produces a new State.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public Internal.Parameters ps;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public string forceCmd;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public Logger logger;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck;
        /// <summary>
        /// The State in effect when this step was built, together with the two flags that travel
        /// with it.
        /// </summary>
        public Internal.State state;
        public bool firstTime;
        public bool regainControlIfLost;
        [global::System.Diagnostics.DebuggerNonUserCode()]
        internal RegainControlStep(Internal.Parameters ps, string forceCmd, Logger logger, FSharpFunc<object, DaemonActions.RunActions.MessageAction> stashWithStopCheck, Internal.State state, bool firstTime, bool regainControlIfLost)
        {
          this.ps = ps;
          this.forceCmd = forceCmd;
          this.logger = logger;
          this.stashWithStopCheck = stashWithStopCheck;
          this.state = state;
          this.firstTime = firstTime;
          this.regainControlIfLost = regainControlIfLost;
        }
      }
    }
  }
}
