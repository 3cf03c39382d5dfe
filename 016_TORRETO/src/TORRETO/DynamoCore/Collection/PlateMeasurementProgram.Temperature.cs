/*
 * Models the steps of a plate temperature program and the pieces that build and track them.
 * DiscreteTempStepType is a three-case union with tag-based equality, hashing and ordering: set a
 * target without locking, an initial lock, and set-and-wait with the temperature it leaves from.
 * TemperatureRangeSequence lazily yields the scan temperatures from the user's starting
 * temperature to the target's ending temperature. DiscreteStepMapper turns an (index, temperature)
 * pair into a step, linking each step to the previous entry of the same list. LockProgressReporter
 * converts a current reading into a percentage of the way to the target and tells it to a
 * collection actor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;

using Akkling;
using Akka.Event;
using TORRETO.DynamoCore.Common;
using static TORRETO.DynamoCore.Common.UserParameters;
using static WAkka.Common.CommonActions;
using static WAkka.EventSourced;

namespace TORRETO.DynamoCore.Collection
{
  public static partial class PlateMeasurementProgram
  {
    internal static partial class Temperature
    {
      internal abstract partial class DiscreteTempStepType : IEquatable<DiscreteTempStepType>, IStructuralEquatable, IComparable<DiscreteTempStepType>, IComparable, IStructuralComparable
      {
        /// <summary>
        /// True only for the InitialTempLock case; the case checks all use runtime type tests, so
        /// they agree with Tag.
        /// </summary>
        [DebuggerNonUserCode]
        internal bool IsInitialTempLock
        {
          [DebuggerNonUserCode]
          get
          {
            return this is DiscreteTempStepType.InitialTempLock;
          }
        }

        /// <summary>
        /// Factory for the two-field case: the target to lock on and the temperature the step
        /// starts from, which DiscreteStepMapper fills from the preceding list entry.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        internal static DiscreteTempStepType NewSetAndWaitForLock(double _targetTemp, double _previousTemp)
        {
          return new DiscreteTempStepType.SetAndWaitForLock(_targetTemp, _previousTemp);
        }

        [DebuggerNonUserCode]
        internal bool IsSetAndWaitForLock
        {
          [DebuggerNonUserCode]
          get
          {
            return this is DiscreteTempStepType.SetAndWaitForLock;
          }
        }

        /// <summary>
        /// Case number in declaration order: SetTargetWithoutLocking is 0, InitialTempLock is 1 and
        /// SetAndWaitForLock is 2. The comparison, hashing and equality members below recompute the
        /// same numbers inline, so a new case must be added to every one of them.
        /// </summary>
        [DebuggerNonUserCode]
        internal int Tag
        {
          [DebuggerNonUserCode]
          get
          {
            // Any instance that is neither of the two tested cases falls through to 0, i.e.
            // SetTargetWithoutLocking.
            if (this is DiscreteTempStepType.SetAndWaitForLock)
              return 2;
            if (this is DiscreteTempStepType.InitialTempLock)
              return 1;
            else
              return 0;
          }
        }

        /// <summary>
        /// Feeds the DebuggerDisplay attribute on each case, so the debugger shows the structured
        /// %A rendering instead of a type name.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
          return (object)ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DiscreteTempStepType, string>>(new PrintfFormat<FSharpFunc<DiscreteTempStepType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
          // Prints the case name with its field values via the F# %A format, e.g. a
          // SetTargetWithoutLocking step with its target.
          return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DiscreteTempStepType, string>>(new PrintfFormat<FSharpFunc<DiscreteTempStepType, string>, Unit, string, string, DiscreteTempStepType>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders first by case tag, then within a case by apj; a null reference sorts before any
        /// step.
        /// </summary>
        public int CompareTo(DiscreteTempStepType obj)
        {
          if (this == null)
          {
            // Two nulls compare equal; a null left side is smaller.
            if (obj == null)
              return 0;
            else
              return -1;
          }
          else if (obj == null)
            return 1;
          else
          {
            int local = this is DiscreteTempStepType.SetAndWaitForLock ? 2 : (this is DiscreteTempStepType.InitialTempLock ? 1 : 0);
            int num = obj is DiscreteTempStepType.SetAndWaitForLock ? 2 : (obj is DiscreteTempStepType.InitialTempLock ? 1 : 0);
            // Different cases compare by tag difference, e.g. InitialTempLock (1) against
            // SetAndWaitForLock (2) gives 1 - 2 = -1, so it sorts first whatever the temperatures
            // are.
            if (local == num)
              return PlateMeasurementProgram.Temperature.apj(this, obj, null);
            else
              return local - num;
          }
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is some other type, which is how the
        /// non-generic IComparable contract rejects foreign values.
        /// </summary>
        public int CompareTo(object obj)
        {
          return this.CompareTo((DiscreteTempStepType)obj);
        }

        /// <summary>
        /// Structural variant of the tag-first ordering; the supplied comparer is passed to apk and
        /// is only reached when both sides share a case.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
          // Cast once up front so a foreign type fails before any null handling.
          DiscreteTempStepType discreteTempStepType = (DiscreteTempStepType)obj;
          if (this == null)
          {
            if ((DiscreteTempStepType)obj == null)
              return 0;
            else
              return -1;
          }
          else if ((DiscreteTempStepType)obj == null)
            return 1;
          else
          {
            int local = this is DiscreteTempStepType.SetAndWaitForLock ? 2 : (this is DiscreteTempStepType.InitialTempLock ? 1 : 0);
            int num = discreteTempStepType is DiscreteTempStepType.SetAndWaitForLock ? 2 : (discreteTempStepType is DiscreteTempStepType.InitialTempLock ? 1 : 0);
            if (local == num)
              return PlateMeasurementProgram.Temperature.apk(comp, this, discreteTempStepType, null);
            else
              return local - num;
          }
        }

        /// <summary>
        /// Seeds the hash with the case tag, then folds in each field through the comparer with a
        /// fixed add-and-shift mix, so steps with equal temperatures in different cases still hash
        /// apart.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
          // A null reference hashes to 0, matching the null handling in Equals.
          if (this == null)
            return 0;
          int num1 = 0;
          DiscreteTempStepType discreteTempStepType = this;
          if (!(discreteTempStepType is DiscreteTempStepType.SetTargetWithoutLocking))
          {
            if (!(discreteTempStepType is DiscreteTempStepType.InitialTempLock))
            {
              // Only SetAndWaitForLock remains here, so the unchecked cast cannot fail.
              DiscreteTempStepType.SetAndWaitForLock andWaitForLock = (DiscreteTempStepType.SetAndWaitForLock)this;
              num1 = 2;
              // previousTemp is mixed in before targetTemp; the order matters because swapping the
              // two values generally changes the hash.
              num1 = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, andWaitForLock._previousTemp) + (num1 << 6) + (num1 >> 2);
              num1 = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, andWaitForLock._targetTemp) + (num1 << 6) + (num1 >> 2);
              return num1;
            }
            // Single-field case seeded with tag 1 so it differs from a SetTargetWithoutLocking
            // with the same target.
            DiscreteTempStepType.InitialTempLock initialTempLock = (DiscreteTempStepType.InitialTempLock)this;
            num1 = 1;
            num1 = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, initialTempLock._targetTemp) + (num1 << 6) + (num1 >> 2);
            return num1;
          }
          // Tag 0 case; the mix step matches the other branches, only the seed differs.
          DiscreteTempStepType.SetTargetWithoutLocking targetWithoutLocking = (DiscreteTempStepType.SetTargetWithoutLocking)this;
          num1 = 0;
          num1 = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, targetWithoutLocking._targetTemp) + (num1 << 6) + (num1 >> 2);
          return num1;
        }

        /// <summary>
        /// Routes the plain hash through F#'s generic equality comparer, so it agrees with the
        /// structural overload and with Equals.
        /// </summary>
        public sealed override int GetHashCode()
        {
          return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality: a different type or a different case is unequal, otherwise fields
        /// are compared with ==, so 0.0 equals -0.0 and a NaN field never equals anything; the
        /// comparer argument is not consulted for the doubles.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
          if (this == null)
            return obj == null;
          DiscreteTempStepType discreteTempStepType = obj as DiscreteTempStepType;
          if (discreteTempStepType == null)
            return false;
          // Tags are compared first so the casts below always see two instances of the same case.
          int num1 = this is DiscreteTempStepType.SetAndWaitForLock ? 2 : (this is DiscreteTempStepType.InitialTempLock ? 1 : 0);
          int num2 = discreteTempStepType is DiscreteTempStepType.SetAndWaitForLock ? 2 : (discreteTempStepType is DiscreteTempStepType.InitialTempLock ? 1 : 0);
          if (num1 != num2)
            return false;
          DiscreteTempStepType discreteTempStepType1 = this;
          if (!(discreteTempStepType1 is DiscreteTempStepType.SetTargetWithoutLocking))
          {
            if (!(discreteTempStepType1 is DiscreteTempStepType.InitialTempLock))
            {
              // Kept for completeness; after matching tags and the two earlier tests this branch
              // cannot see any other case.
              if (!(discreteTempStepType1 is DiscreteTempStepType.SetAndWaitForLock))
                return false;
              DiscreteTempStepType.SetAndWaitForLock andWaitForLock1 = (DiscreteTempStepType.SetAndWaitForLock)this;
              DiscreteTempStepType.SetAndWaitForLock andWaitForLock2 = (DiscreteTempStepType.SetAndWaitForLock)discreteTempStepType;
              // Both targetTemp and previousTemp must match; same target from a different starting
              // point is a different step.
              if (andWaitForLock1._targetTemp == andWaitForLock2._targetTemp)
                return andWaitForLock1._previousTemp == andWaitForLock2._previousTemp;
              else
                return false;
            }
            DiscreteTempStepType.InitialTempLock initialTempLock1 = (DiscreteTempStepType.InitialTempLock)this;
            DiscreteTempStepType.InitialTempLock initialTempLock2 = (DiscreteTempStepType.InitialTempLock)discreteTempStepType;
            return initialTempLock1._targetTemp == initialTempLock2._targetTemp;
          }
          DiscreteTempStepType.SetTargetWithoutLocking targetWithoutLocking1 = (DiscreteTempStepType.SetTargetWithoutLocking)this;
          DiscreteTempStepType.SetTargetWithoutLocking targetWithoutLocking2 = (DiscreteTempStepType.SetTargetWithoutLocking)discreteTempStepType;
          return targetWithoutLocking1._targetTemp == targetWithoutLocking2._targetTemp;
        }

        /// <summary>
        /// Typed equality: null equals only null, unequal tags short-circuit, and matching cases
        /// are passed to apl.
        /// </summary>
        public bool Equals(DiscreteTempStepType obj)
        {
          if (this == null)
            return obj == null;
          if (obj == null)
            return false;
          int num1 = this is DiscreteTempStepType.SetAndWaitForLock ? 2 : (this is DiscreteTempStepType.InitialTempLock ? 1 : 0);
          int num2 = obj is DiscreteTempStepType.SetAndWaitForLock ? 2 : (obj is DiscreteTempStepType.InitialTempLock ? 1 : 0);
          if (num1 != num2)
            return false;
          else
            return PlateMeasurementProgram.Temperature.apl(this, obj, null);
        }

        /// <summary>
        /// Any non-DiscreteTempStepType argument, including null, yields false before the typed
        /// overload runs.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
          DiscreteTempStepType discreteTempStepType = obj as DiscreteTempStepType;
          if (discreteTempStepType != null)
            return this.Equals(discreteTempStepType);
          else
            return false;
        }

        /// <summary>
        /// Case 0: drive the controller to a target without waiting for it to settle.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PlateMeasurementProgram.Temperature.DiscreteTempStepType.SetTargetWithoutLockingDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class SetTargetWithoutLocking : DiscreteTempStepType
        {
          /// <summary>
          /// Backing field hidden from the debugger; the targetTemp property and the debug view
          /// expose it instead.
          /// </summary>
          [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
          internal readonly double _targetTemp;

          [DebuggerNonUserCode]
          internal SetTargetWithoutLocking(double _targetTemp)
            : base()
          {
            this._targetTemp = _targetTemp;
          }

          [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
          [DebuggerNonUserCode]
          internal double targetTemp
          {
            [DebuggerNonUserCode]
            get
            {
              return this._targetTemp;
            }
          }
        }

        /// <summary>
        /// Case 1: lock on a single target temperature, with no starting temperature recorded.
        /// </summary>
        [DebuggerTypeProxy(typeof(PlateMeasurementProgram.Temperature.DiscreteTempStepType.InitialTempLockDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [Serializable]
        [SpecialName]
        internal class InitialTempLock : DiscreteTempStepType
        {
          [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
          internal readonly double _targetTemp;

          [DebuggerNonUserCode]
          internal InitialTempLock(double _targetTemp)
            : base()
          {
            this._targetTemp = _targetTemp;
          }

          [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
          [DebuggerNonUserCode]
          internal double targetTemp
          {
            [DebuggerNonUserCode]
            get
            {
              return this._targetTemp;
            }
          }
        }

        /// <summary>
        /// Case 2: the only case that also carries the temperature the step departs from, used to
        /// measure progress toward the target.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [SpecialName]
        [DebuggerTypeProxy(typeof(PlateMeasurementProgram.Temperature.DiscreteTempStepType.SetAndWaitForLockDebugView))]
        internal class SetAndWaitForLock : DiscreteTempStepType
        {
          [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
          internal readonly double _targetTemp;
          [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
          internal readonly double _previousTemp;

          [DebuggerNonUserCode]
          internal SetAndWaitForLock(double _targetTemp, double _previousTemp)
            : base()
          {
            // Both values are fixed at construction; the union cases are immutable, which keeps
            // hashes stable for use as keys.
            this._targetTemp = _targetTemp;
            this._previousTemp = _previousTemp;
          }

          [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
          [DebuggerNonUserCode]
          internal double targetTemp
          {
            [DebuggerNonUserCode]
            get
            {
              return this._targetTemp;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
          [DebuggerNonUserCode]
          internal double previousTemp
          {
            [DebuggerNonUserCode]
            get
            {
              return this._previousTemp;
            }
          }
        }

        /// <summary>
        /// Debugger proxy that shows the hidden backing field as a readable targetTemp property.
        /// </summary>
        [SpecialName]
        internal class SetTargetWithoutLockingDebugView
        {
          [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
          internal PlateMeasurementProgram.Temperature.DiscreteTempStepType.SetTargetWithoutLocking _obj;

          [DebuggerNonUserCode]
          public SetTargetWithoutLockingDebugView(PlateMeasurementProgram.Temperature.DiscreteTempStepType.SetTargetWithoutLocking obj)
          {
            this._obj = obj;
          }

          [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
          [DebuggerNonUserCode]
          public double targetTemp
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj._targetTemp;
            }
          }
        }

        /// <summary>
        /// Same debugger proxy arrangement for the initial-lock case.
        /// </summary>
        [SpecialName]
        internal class InitialTempLockDebugView
        {
          [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
          internal PlateMeasurementProgram.Temperature.DiscreteTempStepType.InitialTempLock _obj;

          [DebuggerNonUserCode]
          public InitialTempLockDebugView(PlateMeasurementProgram.Temperature.DiscreteTempStepType.InitialTempLock obj)
          {
            this._obj = obj;
          }

          [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
          [DebuggerNonUserCode]
          public double targetTemp
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj._targetTemp;
            }
          }
        }

        /// <summary>
        /// Debugger proxy showing both temperatures of a set-and-wait step.
        /// </summary>
        [SpecialName]
        internal class SetAndWaitForLockDebugView
        {
          [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
          internal PlateMeasurementProgram.Temperature.DiscreteTempStepType.SetAndWaitForLock _obj;

          [DebuggerNonUserCode]
          public SetAndWaitForLockDebugView(PlateMeasurementProgram.Temperature.DiscreteTempStepType.SetAndWaitForLock obj)
          {
            this._obj = obj;
          }

          [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
          [DebuggerNonUserCode]
          public double targetTemp
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj._targetTemp;
            }
          }

          [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
          [DebuggerNonUserCode]
          public double previousTemp
          {
            [DebuggerNonUserCode]
            get
            {
              return this._obj._previousTemp;
            }
          }
        }
      }

      /// <summary>
      /// Lazy sequence state machine whose only output is the inclusive range startingTemperature
      /// .. deltaTPerScan .. endingTemperature, read when enumeration starts rather than at
      /// construction.
      /// </summary>
      [SpecialName]
      [Serializable]
      [CompilationMapping(SourceConstructFlags.Closure)]
      internal sealed class TemperatureRangeSequence : GeneratedSequenceBase<double>
      {
        /// <summary>
        /// Supplies the first temperature of the range.
        /// </summary>
        public PlateUserParameters userParams;
        /// <summary>
        /// Supplies the step size and the last temperature.
        /// </summary>
        public TemperatureTarget tempTarget;
        /// <summary>
        /// State: 0 is not started, 1 is delegating to the range, 2 is finished.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public int pc;
        /// <summary>
        /// Never assigned a yielded value, since every element comes from the delegated range;
        /// reset to 0.0 on completion.
        /// </summary>
        [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
        public double current;

        public TemperatureRangeSequence(PlateUserParameters userParams, TemperatureTarget tempTarget, int pc, double current)
        {
          this.userParams = userParams;
          this.tempTarget = tempTarget;
          this.pc = pc;
          this.current = current;
        }

        /// <summary>
        /// Returns 2 to hand enumeration over to the range in next, and 0 to end; it never yields
        /// an element itself.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<double> next)
        {
          switch (this.pc - 1)
          {
            // pc 1: the range has been fully consumed, so mark finished and fall through to stop.
            case 0:
              this.pc = 2;
              break;
            // pc 2: already finished; stop again without changes.
            case 1:
              break;
            default:
              // pc 0: first call. For example, start 20, step 5, end 35 yields 20, 25, 30, 35; a
              // step that moves away from the end gives an empty range.
              double startingTemperature = this.userParams.startingTemperature;
              double deltaTPerScan = this.tempTarget.deltaTPerScan;
              double endingTemperature = tempTarget.endingTemperature;
              // Set before returning so the next call, made after the range ends, takes the
              // finishing branch.
              this.pc = 1;
              next = Microsoft.FSharp.Core.Operators.OperatorIntrinsics.RangeDouble(startingTemperature, deltaTPerScan, endingTemperature);
              return 2;
          }
          this.current = 0.0;
          return 0;
        }

        /// <summary>
        /// Disposal simply marks the machine finished; there is no resource of its own to release.
        /// </summary>
        public override void Close()
        {
          this.pc = 2;
        }

        /// <summary>
        /// Reports false for every state, so closing never has extra work to run.
        /// </summary>
        public override bool CheckClose
        {
          get
          {
            switch (this.pc)
            {
              case 0:
              case 2:
                return false;
              case 1:
                break;
            }
            return false;
          }
        }

        [DebuggerNonUserCode]
        public override double LastGenerated
        {
          get
          {
            return this.current;
          }
        }

        /// <summary>
        /// Each new enumeration gets its own state machine at pc 0 with the same captured
        /// parameters, so the sequence can be enumerated repeatedly and re-reads the parameter
        /// values each time.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<double> GetFreshEnumerator()
        {
          double num = 0.0;
          return new PlateMeasurementProgram.Temperature.TemperatureRangeSequence(this.userParams, this.tempTarget, 0, num);
        }
      }

      /// <summary>
      /// Index-and-value mapping function that links each temperature to its predecessor in temps,
      /// which is expected to be the list being mapped.
      /// </summary>
      [Serializable]
      internal sealed class DiscreteStepMapper : OptimizedClosures.FSharpFunc<int, double, PlateMeasurementProgram.Temperature.DiscreteTempStepType>
      {
        /// <summary>
        /// Returned unchanged for index 0, so the caller decides how the program begins.
        /// </summary>
        public PlateMeasurementProgram.Temperature.DiscreteTempStepType startingStep;
        public FSharpList<double> temps;

        [DebuggerNonUserCode]
        internal DiscreteStepMapper(PlateMeasurementProgram.Temperature.DiscreteTempStepType startingStep, FSharpList<double> temps)
          : base()
        {
          this.startingStep = startingStep;
          this.temps = temps;
        }

        /// <summary>
        /// For temps [20; 25; 30] the outputs are startingStep, SetAndWaitForLock(25, 20) and
        /// SetAndWaitForLock(30, 25); the value t at index 0 is ignored.
        /// </summary>
        public override PlateMeasurementProgram.Temperature.DiscreteTempStepType Invoke(int i, double t)
        {
          if (i == 0)
            return this.startingStep;
          else
            return PlateMeasurementProgram.Temperature.DiscreteTempStepType.NewSetAndWaitForLock(t, this.temps[i - 1]);
        }
      }

      /// <summary>
      /// Two-argument callback that turns an initial and a current reading into a lock-progress
      /// message for one target.
      /// </summary>
      [Serializable]
      internal sealed class LockProgressReporter : OptimizedClosures.FSharpFunc<double, double, Unit>
      {
        public double targetTemp;
        /// <summary>
        /// Actor that receives each TempLockProgress message.
        /// </summary>
        public Akkling.ActorRefs.IActorRef<PlateMeasurementTypes.CollectionMsg> recv;

        [DebuggerNonUserCode]
        internal LockProgressReporter(double targetTemp, Akkling.ActorRefs.IActorRef<PlateMeasurementTypes.CollectionMsg> recv)
          : base()
        {
          this.targetTemp = targetTemp;
          this.recv = recv;
        }

        /// <summary>
        /// init is the reading when the lock began, cur the latest reading; progress is 100 minus
        /// the remaining distance as a percentage of the initial distance.
        /// </summary>
        public override Unit Invoke(double init, double cur)
        {
          double val2_1 = Math.Abs(this.targetTemp - cur);
          double val2_2 = Math.Abs(this.targetTemp - init);
          // Example: target 37, init 25, cur 31 gives 100 - 6/12*100 = 50. Drifting farther away
          // than at the start goes below zero and is clamped to 0, and starting exactly on target
          // avoids the division and reports 100.
          double num = val2_2 == 0.0 ? 100.0 : Math.Max(0.0, 100.0 - val2_1 / val2_2 * 100.0);
          PlateMeasurementTypes.CollectionMsg collectionMsg = PlateMeasurementTypes.CollectionMsg.NewTempLockProgress(num);
          ((Akkling.ActorRefs.ICanTell<PlateMeasurementTypes.CollectionMsg>)this.recv).Tell(collectionMsg, Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
          // Returns the F# unit value, which is represented as null.
          return null;
        }
      }

      [Serializable]
      internal sealed partial class da : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
      {
        /// <summary>
        /// Parameterless constructor; the class holds no captured state.
        /// </summary>
        [DebuggerNonUserCode]
        internal da()
          : base()
        {
        }
      }
    }
  }
}
