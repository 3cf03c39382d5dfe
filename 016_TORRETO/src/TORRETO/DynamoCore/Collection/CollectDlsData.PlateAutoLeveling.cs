/*
 * Carries out the steps of a plate auto-leveling loop that sets laser power and attenuation so
 * that measured intensity sits between a lower and an upper target. Each step is an F# function
 * object bound into WAkka event-sourced actions. Each one reads an immutable
 * AutoLevelingLoopParameters record, builds a new record with changed levels or state, and passes
 * it back into autoLevelingLoop. HandleLatestState sends each new reading to a handler for one of
 * four cases: auto-attenuation running, above range, below range or in range.
 * ReduceLaserPowerOrFail steps the levels down. UpdateLaserPowerThenLoop sends a laser command
 * only when the value changed, then loops again in the WaitingToBeInRange state.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Collection
{
  internal static partial class CollectDlsData
  {
    internal static partial class PlateAutoLeveling
    {
      internal partial class AutoLevelingState : IEquatable<CollectDlsData.PlateAutoLeveling.AutoLevelingState>, IStructuralEquatable, IComparable<CollectDlsData.PlateAutoLeveling.AutoLevelingState>, IComparable, IStructuralComparable
      {
        internal partial class up
        {
          [DebuggerNonUserCode]
          [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
          public string Item => _obj.item;
        }
      }

      /// <summary>
      /// Predicate that matches one exact level, captured when it is built. It compares with ==, so
      /// a level of NaN never matches, and values that differ only by rounding do not match either.
      /// </summary>
      [Serializable]
      internal sealed class IsLevel : FSharpFunc<double, bool>
      {
        /// <summary>
        /// The level that Invoke compares against. It is public and mutable, so changing it after
        /// construction changes what later calls match.
        /// </summary>
        public double current;

        [DebuggerNonUserCode]
        internal IsLevel(double current) => this.current = current;

        /// <summary>
        /// Exact floating-point equality. For example, with current 50.0, Invoke(50.0) is true and
        /// Invoke(49.999) is false.
        /// </summary>
        public override bool Invoke(double level) => level == current;
      }

      [Serializable]
      [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
      internal sealed partial class AutoLevelingLoopParameters<wfResult> : IEquatable<AutoLevelingLoopParameters<wfResult>>, IStructuralEquatable
      {
        /// <summary>
        /// Workflow context. It is passed on unchanged to every rebuilt record and to
        /// setLaserPower.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal WorkflowTypes.Context<wfResult> _ctx;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ILaserActions _laser;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IAttenuationActions _attenuator;

        /// <summary>
        /// Lower and upper intensity bounds. HandleLatestState treats a reading strictly below this
        /// bound as low and strictly above _upperTarget as high, so values equal to either bound
        /// count as in range.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _lowerTarget;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _upperTarget;

        /// <summary>
        /// The previous values are the levels last applied to the instrument.
        /// UpdateLaserPowerThenLoop compares _previousLaserPower with _currentLaserPower to decide
        /// whether a laser command is needed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _previousAttenuation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _previousLaserPower;

        /// <summary>
        /// The current values are the levels the loop wants to apply next. ReduceLaserPowerOrFail
        /// lowers them, and UpdateLaserPowerThenLoop makes them become the new previous values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _currentAttenuation;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _currentLaserPower;

        /// <summary>
        /// Step of the loop to run next. Handlers pick the next step by building a record with a
        /// different state, for example SetInstrumentLevels, WaitingToBeInRange or
        /// AutoLevelingFailed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal CollectDlsData.PlateAutoLeveling.AutoLevelingState _state;

        /// <summary>
        /// Latest state update. HandleLatestState replaces it with the update carried by each new
        /// reading before it dispatches.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate _update;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        internal WorkflowTypes.Context<wfResult> ctx => _ctx;

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        internal TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ILaserActions laser => _laser;

        [CompilationMapping(SourceConstructFlags.Field, 2)]
        internal TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IAttenuationActions attenuator => _attenuator;

        [CompilationMapping(SourceConstructFlags.Field, 3)]
        internal double lowerTarget => _lowerTarget;

        [CompilationMapping(SourceConstructFlags.Field, 4)]
        internal double upperTarget => _upperTarget;

        [CompilationMapping(SourceConstructFlags.Field, 5)]
        internal double previousAttenuation => _previousAttenuation;

        [CompilationMapping(SourceConstructFlags.Field, 6)]
        internal double previousLaserPower => _previousLaserPower;

        [CompilationMapping(SourceConstructFlags.Field, 7)]
        internal double currentAttenuation => _currentAttenuation;

        [CompilationMapping(SourceConstructFlags.Field, 8)]
        internal double currentLaserPower => _currentLaserPower;

        [CompilationMapping(SourceConstructFlags.Field, 9)]
        internal CollectDlsData.PlateAutoLeveling.AutoLevelingState state => _state;

        [CompilationMapping(SourceConstructFlags.Field, 10)]
        internal TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate update => _update;

        /// <summary>
        /// Stores all eleven values in the order of the Field mapping indices 0 to 10. Every step
        /// of the loop builds a fresh record through this constructor instead of mutating one.
        /// </summary>
        internal AutoLevelingLoopParameters(WorkflowTypes.Context<wfResult> ctx, TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ILaserActions laser, TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IAttenuationActions attenuator, double lowerTarget, double upperTarget, double previousAttenuation, double previousLaserPower, double currentAttenuation, double currentLaserPower, CollectDlsData.PlateAutoLeveling.AutoLevelingState state, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate update)
        {
          _ctx = ctx;
          _laser = laser;
          _attenuator = attenuator;
          _lowerTarget = lowerTarget;
          _upperTarget = upperTarget;
          _previousAttenuation = previousAttenuation;
          _previousLaserPower = previousLaserPower;
          _currentAttenuation = currentAttenuation;
          _currentLaserPower = currentLaserPower;
          _state = state;
          _update = update;
        }

        /// <summary>
        /// Formats the record with F#'s structured "%+A" printer, so every field, including the
        /// nested state, shows up in the text.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AutoLevelingLoopParameters<wfResult>, string>, Unit, string, string, AutoLevelingLoopParameters<wfResult>>("%+A")).Invoke(this);

        /// <summary>
        /// Combines the field hashes from _update back to _ctx. Each step adds a constant to the
        /// field hash plus the running hash shifted left by 6 and right by 2, so the order of
        /// fields changes the result. The doubles and the two action interfaces are hashed through
        /// comp.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          int hash = 0;
          hash = -1640531527 + (_update.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (_state.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _currentLaserPower) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _currentAttenuation) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _previousLaserPower) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _previousAttenuation) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _upperTarget) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _lowerTarget) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _attenuator) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, _laser) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (_ctx.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer, so the plain hash agrees with the comparer-based
        /// overload.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Structural equality under a given comparer. A non-matching type or null gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (!(obj is AutoLevelingLoopParameters<wfResult> parameters))
            return false;

          // Doubles are compared with == here, so a NaN in any level or target field makes this
          // overload return false. The typed Equals below returns true in the same case.
          return _ctx.Equals((object)parameters._ctx, comp)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _laser, parameters._laser)
            && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _attenuator, parameters._attenuator)
            && _lowerTarget == parameters._lowerTarget
            && _upperTarget == parameters._upperTarget
            && _previousAttenuation == parameters._previousAttenuation
            && _previousLaserPower == parameters._previousLaserPower
            && _currentAttenuation == parameters._currentAttenuation
            && _currentLaserPower == parameters._currentLaserPower
            && _state.Equals((object)parameters._state, comp)
            && _update.Equals((object)parameters._update, comp);
        }

        public bool Equals(AutoLevelingLoopParameters<wfResult> obj)
        {
          // A null argument is unequal. The fields are then compared in declaration order, and the
          // check stops at the first mismatch.
          if (obj == null)
            return false;

          // double.Equals treats two NaN values as equal
          return _ctx.Equals(obj._ctx)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_laser, obj._laser)
            && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_attenuator, obj._attenuator)
            && _lowerTarget.Equals(obj._lowerTarget)
            && _upperTarget.Equals(obj._upperTarget)
            && _previousAttenuation.Equals(obj._previousAttenuation)
            && _previousLaserPower.Equals(obj._previousLaserPower)
            && _currentAttenuation.Equals(obj._currentAttenuation)
            && _currentLaserPower.Equals(obj._currentLaserPower)
            && _state.Equals(obj._state)
            && _update.Equals(obj._update);
        }

        /// <summary>
        /// Sends same-typed objects to the typed Equals, so this overload follows its double.Equals
        /// rules. Any other object gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          if (obj is AutoLevelingLoopParameters<wfResult> parameters)
            return Equals(parameters);

          return false;
        }
      }

      /// <summary>
      /// Continuation that runs once the laser power step has produced a value. It captures the
      /// record and the attenuation to store as the new previous attenuation.
      /// </summary>
      [Serializable]
      internal sealed class LoopWithPreviousLevels<wfResult> : FSharpFunc<double, WAkka.Common.CommonActions.ActionBase<FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
      {
        public CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult> ps;

        /// <summary>
        /// Attenuation that becomes previousAttenuation in the next iteration's record.
        /// </summary>
        public double newPrevAtten;

        [DebuggerNonUserCode]
        internal LoopWithPreviousLevels(CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult> ps, double newPrevAtten)
        {
          this.ps = ps;
          this.newPrevAtten = newPrevAtten;
        }

        /// <summary>
        /// Re-enters autoLevelingLoop with both previous levels replaced and the current levels
        /// kept. The state is reset to WaitingToBeInRange, so the next iteration waits for a
        /// reading instead of setting levels again.
        /// </summary>
        public override WAkka.Common.CommonActions.ActionBase<FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(double newPrevLaserPower) => CollectDlsData.PlateAutoLeveling.autoLevelingLoop(new CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult>(ps.ctx, ps.laser, ps.attenuator, ps.lowerTarget, ps.upperTarget, newPrevAtten, newPrevLaserPower, ps.currentAttenuation, ps.currentLaserPower, CollectDlsData.PlateAutoLeveling.AutoLevelingState.WaitingToBeInRange, ps.update));
      }

      /// <summary>
      /// Continuation after setLaserPower. It ignores the Unit result, writes a trace line and
      /// yields the power that was requested.
      /// </summary>
      [Serializable]
      internal sealed class LogAndReturnLaserPower<wfResult> : FSharpFunc<Unit, WAkka.Common.CommonActions.ActionBase<double, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
      {
        public CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult> ps;

        [DebuggerNonUserCode]
        internal LogAndReturnLaserPower(CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult> ps) => this.ps = ps;

        /// <summary>
        /// The yielded currentLaserPower becomes newPrevLaserPower in LoopWithPreviousLevels. This
        /// records that the instrument now holds this power.
        /// </summary>
        public override WAkka.Common.CommonActions.ActionBase<double, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit _)
        {
          CollectDlsData.Private.log.Trace(PrintfModule.PrintFormatToStringThen<string>((PrintfFormat<string, Unit, string, string>)new PrintfFormat<string, Unit, string, string, double>("AutoLeveling: Set laser power to %P() percent", new object[1]
          {
            ps.currentLaserPower
          }, null)));
          // Returns the requested value rather than one read back from the instrument.
          return WAkka.EventSourced.actor.Return<double, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(ps.currentLaserPower);
        }
      }

      /// <summary>
      /// Given the attenuation to record as previous, applies the laser power if it changed and
      /// then continues the loop.
      /// </summary>
      [Serializable]
      internal sealed class UpdateLaserPowerThenLoop<wfResult> : FSharpFunc<double, WAkka.Common.CommonActions.ActionBase<FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
      {
        public CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult> ps;

        [DebuggerNonUserCode]
        internal UpdateLaserPowerThenLoop(CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult> ps) => this.ps = ps;

        /// <summary>
        /// Either way, the value that reaches LoopWithPreviousLevels equals ps.currentLaserPower.
        /// For example, with previous 0 and current 29, setLaserPower(29) runs and 29 is passed on.
        /// With previous and current both 29, no command is sent and 29 is passed on.
        /// </summary>
        public override WAkka.Common.CommonActions.ActionBase<FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(double newPrevAtten)
        {
          CollectDlsData.PlateAutoLeveling.LoopWithPreviousLevels<wfResult> loop = new CollectDlsData.PlateAutoLeveling.LoopWithPreviousLevels<wfResult>(ps, newPrevAtten);
          WAkka.Common.CommonActions.ActionBase<double, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> laserPowerAction;
          // Plain != on doubles, so a NaN in either field counts as a change and leads to a laser
          // command.
          if (ps.previousLaserPower != ps.currentLaserPower)
          {
            // Sends the command first, then logs and yields the new power once the command's
            // action completes.
            laserPowerAction = WAkka.Common.CommonActions.bindBase(new CollectDlsData.PlateAutoLeveling.LogAndReturnLaserPower<wfResult>(ps), CollectDlsData.Private.setLaserPower(ps.ctx, ps.laser, ps.currentLaserPower));
          }
          else
          {
            // No instrument call. The unchanged power is wrapped as an action so that both
            // branches have the same type for the bind below.
            laserPowerAction = WAkka.EventSourced.actor.Return<double, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(ps.previousLaserPower);
          }

          // Binds the loop continuation after whichever laser action was chosen, so the next
          // iteration starts only after any laser command has finished.
          return WAkka.Common.CommonActions.bindBase(loop, laserPowerAction);
        }
      }

      /// <summary>
      /// Continuation that writes a trace line for the requested attenuation and yields that same
      /// value as its result.
      /// </summary>
      [Serializable]
      internal sealed class LogAndReturnAttenuation<wfResult> : FSharpFunc<Unit, WAkka.Common.CommonActions.ActionBase<double, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
      {
        public CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult> ps;

        [DebuggerNonUserCode]
        internal LogAndReturnAttenuation(CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult> ps) => this.ps = ps;

        /// <summary>
        /// Ignores its Unit input and returns ps.currentAttenuation, not a value read back from the
        /// attenuator.
        /// </summary>
        public override WAkka.Common.CommonActions.ActionBase<double, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit _)
        {
          CollectDlsData.Private.log.Trace(PrintfModule.PrintFormatToStringThen<string>((PrintfFormat<string, Unit, string, string>)new PrintfFormat<string, Unit, string, string, double>("AutoLeveling: Set attenuation to %P() percent", new object[1]
          {
            ps.currentAttenuation
          }, null)));
          return WAkka.EventSourced.actor.Return<double, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(ps.currentAttenuation);
        }
      }

      /// <summary>
      /// Handles one reading from the instrument. It stores the reading's update in the record and
      /// then picks a handler.
      /// </summary>
      [Serializable]
      internal sealed class HandleLatestState<wfResult> : FSharpFunc<wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, WAkka.Common.CommonActions.ActionBase<FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
      {
        public CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult> ps;

        [DebuggerNonUserCode]
        internal HandleLatestState(CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult> ps) => this.ps = ps;

        public override WAkka.Common.CommonActions.ActionBase<FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate> latest)
        {
          // Rebuilds the record with only update replaced, so every handler sees the state update
          // from this reading.
          CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult> ps = new CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult>(this.ps.ctx, this.ps.laser, this.ps.attenuator, this.ps.lowerTarget, this.ps.upperTarget, this.ps.previousAttenuation, this.ps.previousLaserPower, this.ps.currentAttenuation, this.ps.currentLaserPower, this.ps.state, latest.update);
          // Auto-attenuation is checked first, so while it runs the intensity is not compared with
          // the targets at all.
          if (latest.isAaRunning)
          {
            CollectDlsData.Private.log.Trace("AutoLeveling: Auto-attenuation is running.");
            return CollectDlsData.PlateAutoLeveling.handleAaRunning(ps);
          }
          else if (latest.intensity > ps.upperTarget)
          {
            // Intensity strictly above the upper target. For example, with targets 100 and 200, a
            // reading of 250 goes to handleUpperRange.
            CollectDlsData.Private.log.Trace(PrintfModule.PrintFormatToStringThen<string>((PrintfFormat<string, Unit, string, string>)new PrintfFormat<string, Unit, string, string, Tuple<double, double>>("AutoLeveling: Intensity %P() greater than upper target %P()", new object[2]
            {
              latest.intensity,
              ps.upperTarget
            }, null)));
            return CollectDlsData.PlateAutoLeveling.handleUpperRange(ps);
          }
          else if (latest.intensity < ps.lowerTarget)
          {
            // Intensity strictly below the lower target. handleLowerRange also gets the measured
            // value, unlike the other handlers.
            CollectDlsData.Private.log.Trace(PrintfModule.PrintFormatToStringThen<string>((PrintfFormat<string, Unit, string, string>)new PrintfFormat<string, Unit, string, string, Tuple<double, double>>("AutoLeveling: Intensity %P() less than lower target %P()", new object[2]
            {
              latest.intensity,
              ps.lowerTarget
            }, null)));
            return CollectDlsData.PlateAutoLeveling.handleLowerRange(ps, latest.intensity);
          }
          else
          {
            // Covers readings equal to either target and any reading between them. It also covers
            // a NaN intensity, because both comparisons above are false for NaN.
            return CollectDlsData.PlateAutoLeveling.handleInRange(ps);
          }
        }
      }

      /// <summary>
      /// Lowers the laser power by a fixed step of 11. Below a floor of 20 it clamps the levels,
      /// and it fails once attenuation is also at 99 or more.
      /// </summary>
      [Serializable]
      internal sealed class ReduceLaserPowerOrFail<wfResult> : FSharpFunc<Unit, WAkka.Common.CommonActions.ActionBase<FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>
      {
        public CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult> ps;

        [DebuggerNonUserCode]
        internal ReduceLaserPowerOrFail(CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult> ps) => this.ps = ps;

        public override WAkka.Common.CommonActions.ActionBase<FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Unit _)
        {
          // For example, 40 gives 29, which is above 20, so the last branch sets laser power to 29
          // and leaves attenuation unchanged.
          double reducedLaserPower = ps.currentLaserPower - 11.0;
          // For example, 30 gives 19, which is at or below 20, so the step cannot be taken in full
          // and the attenuation check decides the outcome.
          if (reducedLaserPower <= 20.0)
          {
            // With attenuation already at 99 or more and power too low to step down, the loop is
            // re-entered with an AutoLevelingFailed state carrying the message. All levels stay
            // unchanged.
            if (ps.currentAttenuation >= 99.0)
              return CollectDlsData.PlateAutoLeveling.autoLevelingLoop(new CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult>(ps.ctx, ps.laser, ps.attenuator, ps.lowerTarget, ps.upperTarget, ps.previousAttenuation, ps.previousLaserPower, ps.currentAttenuation, ps.currentLaserPower, CollectDlsData.PlateAutoLeveling.AutoLevelingState.NewAutoLevelingFailed("At maximum attenuation and minimum laser power... so Failing Algorithm ..."), ps.update));

            // Clamps to attenuation 99 and laser power 20. The previous values 100 and 0 both
            // differ from these, so a comparison of previous and current levels sees a change for
            // each.
            return CollectDlsData.PlateAutoLeveling.autoLevelingLoop(new CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult>(ps.ctx, ps.laser, ps.attenuator, ps.lowerTarget, ps.upperTarget, 100.0, 0.0, 99.0, 20.0, CollectDlsData.PlateAutoLeveling.AutoLevelingState.SetInstrumentLevels, ps.update));
          }
          else
          {
            // The previous laser power of 0 differs from any reduced power here, which is always
            // above 20. A comparison such as the one in UpdateLaserPowerThenLoop therefore sends
            // the new power.
            return CollectDlsData.PlateAutoLeveling.autoLevelingLoop(new CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<wfResult>(ps.ctx, ps.laser, ps.attenuator, ps.lowerTarget, ps.upperTarget, 100.0, 0.0, ps.currentAttenuation, reducedLaserPower, CollectDlsData.PlateAutoLeveling.AutoLevelingState.SetInstrumentLevels, ps.update));
          }
        }
      }

      /// <summary>
      /// Function that discards a bool result and returns unit, so a bool-returning action can be
      /// used where a Unit result is expected.
      /// </summary>
      [Serializable]
      internal sealed class IgnoreResult : FSharpFunc<bool, Unit>
      {
        /// <summary>
        /// Shared single instance. The class has no state, so one object serves every caller.
        /// </summary>
        internal static readonly CollectDlsData.PlateAutoLeveling.IgnoreResult Instance = new CollectDlsData.PlateAutoLeveling.IgnoreResult();

        [DebuggerNonUserCode]
        internal IgnoreResult()
        {
        }

        public override Unit Invoke(bool _)
        {
          // Null is how F# represents the unit value at runtime.
          return null;
        }
      }
    }
  }
}
