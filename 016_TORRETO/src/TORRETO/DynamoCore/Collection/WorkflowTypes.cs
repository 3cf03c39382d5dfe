/*
 * Supplies the structural hashing and equality for three workflow types, plus a helper that lets
 * simple actions run in event-sourced workflows and a single-value marker union. The error union,
 * the context record and the collection-data union each get two methods. The hash method switches
 * on the case tag and folds each field into a running value with one shift-and-add mix. The
 * equality method compares the same fields. Hash and equality must stay in step: a field added to
 * one needs adding to the other, or equal values could hash differently. The equality switches
 * cast the second value to the first one's case, so both values must already share a tag.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static WAkka.Simple;
using static WAkka.EventSourced;
using static TORRETO.AkkaUtilities.PubSub;
using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Instrument.State;
using TORRETO.DynamoCore.Instrument.Data;
using TORRETO.DynamoCore.Instrument.Control;
using TORRETO.DynamoCore.Calculation;
using TORRETO.DynamoCore.Daemon;
using static Akkling.ActorRefs;

namespace TORRETO.DynamoCore.Collection
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class WorkflowTypes
  {
    /// <summary>
    /// Hashes a workflow error according to its case. Cases with no fields return their stored tag,
    /// so two errors of case 3 both hash to 3. Cases with fields seed the running hash with their
    /// tag number and mix in each field through comp. Different cases with equal payloads therefore
    /// still get different starting points.
    /// </summary>
    internal static int HashWorkflowError(IEqualityComparer comp, WorkflowTypes.WorkflowErrorType @this, Unit unitVar)
    {
      int hash = 0;
      switch (@this.Tag)
      {
        // Each of these field-less branches returns the tag as the whole hash; nothing else
        // distinguishes two values of the same case.
        case 0:
          return @this._tag;
        case 1:
          return @this._tag;
        case 2:
          return @this._tag;
        case 3:
          return @this._tag;
        case 4:
          return @this._tag;
        case 5:
          return @this._tag;
        case 6:
          return @this._tag;
        case 7:
          WorkflowTypes.WorkflowErrorType.CollectionFailed collectionFailed = (WorkflowTypes.WorkflowErrorType.CollectionFailed) @this;
          hash = 7;
          // Worked value: with hash = 7 the mix term is (7 << 6) + (7 >> 2) = 448 + 1 = 449. The
          // result is the constant plus the exception's hash plus 449. Under C#'s default
          // unchecked arithmetic the sum wraps around instead of throwing.
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, collectionFailed.item) + ((hash << 6) + (hash >> 2)));
          return hash;
        case 8:
          WorkflowTypes.WorkflowErrorType.CalculationError calculationError = (WorkflowTypes.WorkflowErrorType.CalculationError) @this;
          hash = 8;
          hash = -1640531527 + (calculationError.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        case 9:
          WorkflowTypes.WorkflowErrorType.CalculationFailed calculationFailed = (WorkflowTypes.WorkflowErrorType.CalculationFailed) @this;
          hash = 9;
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, calculationFailed.item) + ((hash << 6) + (hash >> 2)));
          return hash;
        case 10:
          return @this._tag;
        case 11:
          return @this._tag;
        case 12:
          return @this._tag;
        case 13:
          WorkflowTypes.WorkflowErrorType.RecoveryError recoveryError = (WorkflowTypes.WorkflowErrorType.RecoveryError) @this;
          hash = 13;
          // Message is mixed in before reason. Swapping these two lines would change every
          // RecoveryError hash. Equal errors would still hash alike, because both sides follow the
          // same order.
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<object>(comp, recoveryError._message) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, recoveryError._reason) + ((hash << 6) + (hash >> 2)));
          return hash;
        case 14:
          WorkflowTypes.WorkflowErrorType.PersistentRejection persistentRejection = (WorkflowTypes.WorkflowErrorType.PersistentRejection) @this;
          hash = 14;
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<object>(comp, persistentRejection._result) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Exception>(comp, persistentRejection._reason) + ((hash << 6) + (hash >> 2)));
          return hash;
        case 15:
          WorkflowTypes.WorkflowErrorType.ActionError actionError = (WorkflowTypes.WorkflowErrorType.ActionError) @this;
          hash = 15;
          hash = -1640531527 + (actionError.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        case 16:
          WorkflowTypes.WorkflowErrorType.StateMissingError stateMissingError = (WorkflowTypes.WorkflowErrorType.StateMissingError) @this;
          hash = 16;
          string missingState = stateMissingError.item;
          // Uses the string's own hash rather than comp and maps a null state name to 0, so a
          // missing name hashes without throwing.
          int missingStateHash = missingState != null ? missingState.GetHashCode() : 0;
          hash = -1640531527 + (missingStateHash + ((hash << 6) + (hash >> 2)));
          return hash;
        case 17:
          WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvette tooLowForCuvette = (WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvette) @this;
          hash = 17;
          hash = -1640531527 + (tooLowForCuvette.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        case 18:
          return @this._tag;
        case 19:
          return @this._tag;
        case 20:
          WorkflowTypes.WorkflowErrorType.MoveToWellFailed moveToWellFailed = (WorkflowTypes.WorkflowErrorType.MoveToWellFailed) @this;
          hash = 20;
          // Mixes item2 before item1, the reverse of the order equality checks them in. Only the
          // hash value depends on this order; equal errors hash the same either way.
          hash = -1640531527 + (moveToWellFailed.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          hash = -1640531527 + (moveToWellFailed.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        case 21:
          return @this._tag;
        case 22:
          WorkflowTypes.WorkflowErrorType.LowN2Temperature lowN2Temperature = (WorkflowTypes.WorkflowErrorType.LowN2Temperature) @this;
          hash = 22;
          // The double target goes through the generic hasher with comp, like the exception fields
          // above.
          hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<double>(comp, lowN2Temperature._target) + ((hash << 6) + (hash >> 2)));
          return hash;
        // Any tag not matched above also hashes to its bare tag value.
        default:
          return @this._tag;
      }
    }

    internal static bool EqualsWorkflowErrorWithComparer(
      WorkflowTypes.WorkflowErrorType @this,
      WorkflowTypes.WorkflowErrorType that,
      IEqualityComparer comp,
      Unit unitVar)
    {
      // Only the cases that carry fields have their own branch here; the rest fall to the default.
      switch (@this.Tag)
      {
        case 7:
          WorkflowTypes.WorkflowErrorType.CollectionFailed collectionFailed1 = (WorkflowTypes.WorkflowErrorType.CollectionFailed) @this;
          WorkflowTypes.WorkflowErrorType.CollectionFailed collectionFailed2 = (WorkflowTypes.WorkflowErrorType.CollectionFailed) that;
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, collectionFailed1.item, collectionFailed2.item);
        case 8:
          WorkflowTypes.WorkflowErrorType.CalculationError calculationError1 = (WorkflowTypes.WorkflowErrorType.CalculationError) @this;
          WorkflowTypes.WorkflowErrorType.CalculationError calculationError2 = (WorkflowTypes.WorkflowErrorType.CalculationError) that;
          CalculationTypes.CalculationError leftCalculationError = calculationError1.item;
          CalculationTypes.CalculationError rightCalculationError = calculationError2.item;
          return leftCalculationError.Equals(rightCalculationError, comp);
        case 9:
          WorkflowTypes.WorkflowErrorType.CalculationFailed calculationFailed1 = (WorkflowTypes.WorkflowErrorType.CalculationFailed) @this;
          WorkflowTypes.WorkflowErrorType.CalculationFailed calculationFailed2 = (WorkflowTypes.WorkflowErrorType.CalculationFailed) that;
          return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, calculationFailed1.item, calculationFailed2.item);
        case 13:
          WorkflowTypes.WorkflowErrorType.RecoveryError recoveryError1 = (WorkflowTypes.WorkflowErrorType.RecoveryError) @this;
          WorkflowTypes.WorkflowErrorType.RecoveryError recoveryError2 = (WorkflowTypes.WorkflowErrorType.RecoveryError) that;
          // Reason is checked first and message only when the reasons match, so a differing reason
          // returns false without touching the messages.
          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, recoveryError1._reason, recoveryError2._reason))
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, recoveryError1._message, recoveryError2._message);
          return false;
        case 14:
          WorkflowTypes.WorkflowErrorType.PersistentRejection persistentRejection1 = (WorkflowTypes.WorkflowErrorType.PersistentRejection) @this;
          WorkflowTypes.WorkflowErrorType.PersistentRejection persistentRejection2 = (WorkflowTypes.WorkflowErrorType.PersistentRejection) that;
          // Same two-step check as RecoveryError: reason first, then the result object.
          if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Exception>(comp, persistentRejection1._reason, persistentRejection2._reason))
            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<object>(comp, persistentRejection1._result, persistentRejection2._result);
          return false;
        case 15:
          WorkflowTypes.WorkflowErrorType.ActionError actionError1 = (WorkflowTypes.WorkflowErrorType.ActionError) @this;
          WorkflowTypes.WorkflowErrorType.ActionError actionError2 = (WorkflowTypes.WorkflowErrorType.ActionError) that;
          TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError leftActionError = actionError1.item;
          TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError rightActionError = actionError2.item;
          return leftActionError.Equals(rightActionError, comp);
        case 16:
          WorkflowTypes.WorkflowErrorType.StateMissingError stateMissingError1 = (WorkflowTypes.WorkflowErrorType.StateMissingError) @this;
          WorkflowTypes.WorkflowErrorType.StateMissingError stateMissingError2 = (WorkflowTypes.WorkflowErrorType.StateMissingError) that;
          string str1 = stateMissingError1.item;
          string str2 = stateMissingError2.item;
          // The static string.Equals compares ordinally, treats two null names as equal and one
          // null as unequal. This agrees with the hash mapping null to 0.
          return string.Equals(str1, str2);
        case 17:
          WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvette tooLowForCuvette1 = (WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvette) @this;
          WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvette tooLowForCuvette2 = (WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvette) that;
          CuvetteId.yz leftCuvette = tooLowForCuvette1.item;
          CuvetteId.yz rightCuvette = tooLowForCuvette2.item;
          return leftCuvette.Equals(rightCuvette, comp);
        case 20:
          WorkflowTypes.WorkflowErrorType.MoveToWellFailed moveToWellFailed1 = (WorkflowTypes.WorkflowErrorType.MoveToWellFailed) @this;
          WorkflowTypes.WorkflowErrorType.MoveToWellFailed moveToWellFailed2 = (WorkflowTypes.WorkflowErrorType.MoveToWellFailed) that;
          PlateTypes.WellCount wellCount1 = moveToWellFailed1.item1;
          PlateTypes.WellCount wellCount2 = moveToWellFailed2.item1;
          // Well count is compared first; the position is compared only when the counts agree.
          if (wellCount1.Equals(wellCount2, comp))
          {
            PlateTypes.Position position1 = moveToWellFailed1.item2;
            PlateTypes.Position position2 = moveToWellFailed2.item2;
            return position1.Equals(position2, comp);
          }
          return false;
        case 22:
          WorkflowTypes.WorkflowErrorType.LowN2Temperature lowN2Temperature1 = (WorkflowTypes.WorkflowErrorType.LowN2Temperature) @this;
          WorkflowTypes.WorkflowErrorType.LowN2Temperature lowN2Temperature2 = (WorkflowTypes.WorkflowErrorType.LowN2Temperature) that;
          // Plain == on the doubles, so in this overload a NaN target does not equal another NaN.
          return lowN2Temperature1._target == lowN2Temperature2._target;
        // Every other tag carries nothing compared here, so matching tags alone make the errors
        // equal.
        default:
          return true;
      }
    }

    internal static bool EqualsWorkflowError(WorkflowTypes.WorkflowErrorType @this, WorkflowTypes.WorkflowErrorType obj, Unit unitVar)
    {
      switch (@this.Tag)
      {
        case 7:
          WorkflowTypes.WorkflowErrorType.CollectionFailed collectionFailed1 = (WorkflowTypes.WorkflowErrorType.CollectionFailed) @this;
          WorkflowTypes.WorkflowErrorType.CollectionFailed collectionFailed2 = (WorkflowTypes.WorkflowErrorType.CollectionFailed) obj;
          // Exceptions are compared through the generic equality helper rather than a direct
          // reference check.
          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(collectionFailed1.item, collectionFailed2.item);
        case 8:
          WorkflowTypes.WorkflowErrorType.CalculationError calculationError1 = (WorkflowTypes.WorkflowErrorType.CalculationError) @this;
          WorkflowTypes.WorkflowErrorType.CalculationError calculationError2 = (WorkflowTypes.WorkflowErrorType.CalculationError) obj;
          return calculationError1.item.Equals(calculationError2.item);
        case 9:
          WorkflowTypes.WorkflowErrorType.CalculationFailed calculationFailed1 = (WorkflowTypes.WorkflowErrorType.CalculationFailed) @this;
          WorkflowTypes.WorkflowErrorType.CalculationFailed calculationFailed2 = (WorkflowTypes.WorkflowErrorType.CalculationFailed) obj;
          return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(calculationFailed1.item, calculationFailed2.item);
        case 13:
          WorkflowTypes.WorkflowErrorType.RecoveryError recoveryError1 = (WorkflowTypes.WorkflowErrorType.RecoveryError) @this;
          WorkflowTypes.WorkflowErrorType.RecoveryError recoveryError2 = (WorkflowTypes.WorkflowErrorType.RecoveryError) obj;
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(recoveryError1._reason, recoveryError2._reason))
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<object>(recoveryError1._message, recoveryError2._message);
          return false;
        case 14:
          WorkflowTypes.WorkflowErrorType.PersistentRejection persistentRejection1 = (WorkflowTypes.WorkflowErrorType.PersistentRejection) @this;
          WorkflowTypes.WorkflowErrorType.PersistentRejection persistentRejection2 = (WorkflowTypes.WorkflowErrorType.PersistentRejection) obj;
          if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Exception>(persistentRejection1._reason, persistentRejection2._reason))
            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<object>(persistentRejection1._result, persistentRejection2._result);
          return false;
        case 15:
          WorkflowTypes.WorkflowErrorType.ActionError actionError1 = (WorkflowTypes.WorkflowErrorType.ActionError) @this;
          WorkflowTypes.WorkflowErrorType.ActionError actionError2 = (WorkflowTypes.WorkflowErrorType.ActionError) obj;
          return actionError1.item.Equals(actionError2.item);
        case 16:
          WorkflowTypes.WorkflowErrorType.StateMissingError stateMissingError1 = (WorkflowTypes.WorkflowErrorType.StateMissingError) @this;
          WorkflowTypes.WorkflowErrorType.StateMissingError stateMissingError2 = (WorkflowTypes.WorkflowErrorType.StateMissingError) obj;
          string missingState1 = stateMissingError1.item;
          string missingState2 = stateMissingError2.item;
          return string.Equals(missingState1, missingState2);
        case 17:
          WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvette tooLowForCuvette1 = (WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvette) @this;
          WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvette tooLowForCuvette2 = (WorkflowTypes.WorkflowErrorType.ConductivityTooLowForCuvette) obj;
          return tooLowForCuvette1.item.Equals(tooLowForCuvette2.item);
        case 20:
          WorkflowTypes.WorkflowErrorType.MoveToWellFailed moveToWellFailed1 = (WorkflowTypes.WorkflowErrorType.MoveToWellFailed) @this;
          WorkflowTypes.WorkflowErrorType.MoveToWellFailed moveToWellFailed2 = (WorkflowTypes.WorkflowErrorType.MoveToWellFailed) obj;
          // flag gathers the result of the two-step check on well count and then position into a
          // single return.
          bool flag;
          if (moveToWellFailed1.item1.Equals(moveToWellFailed2.item1))
          {
            PlateTypes.Position position1 = moveToWellFailed1.item2;
            PlateTypes.Position position2 = moveToWellFailed2.item2;
            flag = position1.Equals(position2);
          }
          else
            flag = false;
          return flag;
        case 22:
          WorkflowTypes.WorkflowErrorType.LowN2Temperature lowN2Temperature1 = (WorkflowTypes.WorkflowErrorType.LowN2Temperature) @this;
          WorkflowTypes.WorkflowErrorType.LowN2Temperature lowN2Temperature2 = (WorkflowTypes.WorkflowErrorType.LowN2Temperature) obj;
          double target1 = lowN2Temperature1._target;
          double target2 = lowN2Temperature2._target;
          // The second clause makes two NaN targets equal, since x != x holds only for NaN.
          // Example: 77.0 against 77.0 passes the first clause, and NaN against NaN passes the
          // second. NaN against 77.0 fails both.
          return target1 == target2 || target1 != target1 && target2 != target2;
        // Tags without compared fields are equal once the tags agree.
        default:
          return true;
      }
    }

    /// <summary>
    /// Hashes a workflow context from all seven of its members, seeded at 0 and mixed in a fixed
    /// order. The order is state subscription, readings actor, data subscription, calculation
    /// actor, actions, state monitor, then end-state actor. Each actor reference is hashed through
    /// comp by the generic helper.
    /// </summary>
    internal static int HashContext<wfResult>(IEqualityComparer comp, WorkflowTypes.Context<wfResult> @this, Unit unitVar)
    {
      int hash = 0;
      // From the seed of 0 the mix term is (0 << 6) + (0 >> 2) = 0, so the first step yields the
      // constant plus the state subscription's hash. Each later step shifts the running value
      // before adding the next member.
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<Subscribe<StateActor.StateUpdate>>>(comp, @this.StateSubscription) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<Readings.Reading>>(comp, @this.ReadingsActor) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<Subscribe<Readings.Reading>>>(comp, @this.DataSubscription) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<CalculationTypes.CalculationMsg>>(comp, @this.CalculationActor) + ((hash << 6) + (hash >> 2)));
      // Actions is the one member hashed through its own GetHashCode(comp) rather than the generic
      // helper, matching its Equals(…, comp) in the equality method.
      hash = -1640531527 + (@this.Actions.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<StateMonitor.Msg>>(comp, @this.StateMonitorActor) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<WorkflowTypes.WorkflowTerminatedEvent<wfResult>>>(comp, @this.EndStateActor) + ((hash << 6) + (hash >> 2)));
      return hash;
    }

    /// <summary>
    /// Returns false for null or for any object that is not a Context with the same wfResult. It
    /// then compares the same seven members as the hash, in a different order, and stops at the
    /// first mismatch.
    /// </summary>
    internal static bool EqualsContext<wfResult>(
      WorkflowTypes.Context<wfResult> @this,
      object obj,
      IEqualityComparer comp,
      Unit unitVar)
    {
      // The as-cast gives null for both a null obj and a wrong type, so one check covers both.
      WorkflowTypes.Context<wfResult> context = obj as WorkflowTypes.Context<wfResult>;
      if (context == null)
        return false;
      IActorRef<WorkflowTypes.WorkflowTerminatedEvent<wfResult>> endStateActor1 = @this.EndStateActor;
      IActorRef<WorkflowTypes.WorkflowTerminatedEvent<wfResult>> endStateActor2 = context.EndStateActor;
      if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<WorkflowTypes.WorkflowTerminatedEvent<wfResult>>>(comp, endStateActor1, endStateActor2))
        return false;
      IActorRef<StateMonitor.Msg> stateMonitor1 = @this.StateMonitorActor;
      IActorRef<StateMonitor.Msg> stateMonitor2 = context.StateMonitorActor;
      if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<StateMonitor.Msg>>(comp, stateMonitor1, stateMonitor2))
        return false;
      InstrumentActions.Actions action1 = @this.Actions;
      InstrumentActions.Actions action2 = context.Actions;
      if (!action1.Equals(action2, comp))
        return false;
      IActorRef<CalculationTypes.CalculationMsg> calculationActor1 = @this.CalculationActor;
      IActorRef<CalculationTypes.CalculationMsg> calculationActor2 = context.CalculationActor;
      // Three comparisons are joined by || on their negations, so the first mismatch returns false
      // and the later ones are not evaluated.
      if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<CalculationTypes.CalculationMsg>>(comp, calculationActor1, calculationActor2) || !LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<Subscribe<Readings.Reading>>>(comp, @this.DataSubscription, context.DataSubscription) || !LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<Readings.Reading>>(comp, @this.ReadingsActor, context.ReadingsActor))
        return false;
      IActorRef<Subscribe<StateActor.StateUpdate>> stateSubscription1 = @this.StateSubscription;
      IActorRef<Subscribe<StateActor.StateUpdate>> stateSubscription2 = context.StateSubscription;
      // Reaching this line means the other six members matched, so the state subscription alone
      // decides the result.
      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<Subscribe<StateActor.StateUpdate>>>(comp, stateSubscription1, stateSubscription2);
    }

    /// <summary>
    /// Hashes collection data by case. Tags 1 to 5 each have a branch; the default branch handles
    /// MeasurementCollectionResult with a seed of 0. Each branch seeds with its tag and mixes in
    /// the one payload's own GetHashCode(comp). For tag 2 the mix term is (2 &lt;&lt; 6) + (2
    /// &gt;&gt; 2) = 128 + 0 = 128.
    /// </summary>
    internal static int HashCollectionData(IEqualityComparer comp, WorkflowTypes.CollectionData @this, Unit unitVar)
    {
      int hash = 0;
      // Unlike the error hash, every branch here carries a payload, so no branch returns the bare
      // tag.
      switch (@this.Tag)
      {
        case 1:
          WorkflowTypes.CollectionData.PlateMeasurementCollectionResult plateMeasurementResult = (WorkflowTypes.CollectionData.PlateMeasurementCollectionResult) @this;
          hash = 1;
          hash = -1640531527 + (plateMeasurementResult.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        case 2:
          WorkflowTypes.CollectionData.CalibrationCollectionResult calibrationResult = (WorkflowTypes.CollectionData.CalibrationCollectionResult) @this;
          hash = 2;
          hash = -1640531527 + (calibrationResult.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        case 3:
          WorkflowTypes.CollectionData.ConductivityCollectionResult conductivityResult = (WorkflowTypes.CollectionData.ConductivityCollectionResult) @this;
          hash = 3;
          hash = -1640531527 + (conductivityResult.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        case 4:
          WorkflowTypes.CollectionData.LeakCheckCollectionResult leakCheckResult = (WorkflowTypes.CollectionData.LeakCheckCollectionResult) @this;
          hash = 4;
          hash = -1640531527 + (leakCheckResult.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        case 5:
          WorkflowTypes.CollectionData.PlateQuickMeasurementCollectionResult plateQuickResult = (WorkflowTypes.CollectionData.PlateQuickMeasurementCollectionResult) @this;
          hash = 5;
          hash = -1640531527 + (plateQuickResult.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
        // The default branch casts unconditionally, so any tag outside 1 to 5 is taken to be a
        // MeasurementCollectionResult. A new case in the union needs its own branch here and in
        // the equality below, or this cast fails.
        default:
          WorkflowTypes.CollectionData.MeasurementCollectionResult measurementCollectionResult = (WorkflowTypes.CollectionData.MeasurementCollectionResult) @this;
          hash = 0;
          hash = -1640531527 + (measurementCollectionResult.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
          return hash;
      }
    }

    internal static bool EqualsCollectionData(
      WorkflowTypes.CollectionData @this,
      WorkflowTypes.CollectionData that,
      IEqualityComparer comp,
      Unit unitVar)
    {
      // Branches match the hash method one for one, so equal values always take the same hash
      // branch.
      switch (@this.Tag)
      {
        case 1:
          WorkflowTypes.CollectionData.PlateMeasurementCollectionResult collectionResult1 = (WorkflowTypes.CollectionData.PlateMeasurementCollectionResult) @this;
          WorkflowTypes.CollectionData.PlateMeasurementCollectionResult collectionResult2 = (WorkflowTypes.CollectionData.PlateMeasurementCollectionResult) that;
          PlateMeasurementTypes.MeasurementCollectionResult item1 = collectionResult1.item;
          PlateMeasurementTypes.MeasurementCollectionResult item2 = collectionResult2.item;
          return item1.Equals(item2, comp);
        case 2:
          WorkflowTypes.CollectionData.CalibrationCollectionResult collectionResult3 = (WorkflowTypes.CollectionData.CalibrationCollectionResult) @this;
          WorkflowTypes.CollectionData.CalibrationCollectionResult collectionResult4 = (WorkflowTypes.CollectionData.CalibrationCollectionResult) that;
          CuvetteCalibrationTypes.CalibrationCollectionResult item3 = collectionResult3.item;
          CuvetteCalibrationTypes.CalibrationCollectionResult item4 = collectionResult4.item;
          return item3.Equals(item4, comp);
        case 3:
          WorkflowTypes.CollectionData.ConductivityCollectionResult collectionResult5 = (WorkflowTypes.CollectionData.ConductivityCollectionResult) @this;
          WorkflowTypes.CollectionData.ConductivityCollectionResult collectionResult6 = (WorkflowTypes.CollectionData.ConductivityCollectionResult) that;
          ConductivityTypes.ConductivityCollectionResult item5 = collectionResult5.item;
          ConductivityTypes.ConductivityCollectionResult item6 = collectionResult6.item;
          return item5.Equals(item6, comp);
        case 4:
          WorkflowTypes.CollectionData.LeakCheckCollectionResult collectionResult7 = (WorkflowTypes.CollectionData.LeakCheckCollectionResult) @this;
          WorkflowTypes.CollectionData.LeakCheckCollectionResult collectionResult8 = (WorkflowTypes.CollectionData.LeakCheckCollectionResult) that;
          LeakCheckTypes.LeakCheckCollectionResult item7 = collectionResult7.item;
          LeakCheckTypes.LeakCheckCollectionResult item8 = collectionResult8.item;
          return item7.Equals(item8, comp);
        case 5:
          WorkflowTypes.CollectionData.PlateQuickMeasurementCollectionResult collectionResult9 = (WorkflowTypes.CollectionData.PlateQuickMeasurementCollectionResult) @this;
          WorkflowTypes.CollectionData.PlateQuickMeasurementCollectionResult collectionResult10 = (WorkflowTypes.CollectionData.PlateQuickMeasurementCollectionResult) that;
          PlateQuickMeasurementTypes.PlateQuickMeasurementCollectionResult item9 = collectionResult9.item;
          PlateQuickMeasurementTypes.PlateQuickMeasurementCollectionResult item10 = collectionResult10.item;
          return item9.Equals(item10, comp);
        // Default again covers MeasurementCollectionResult and mirrors the hash's default branch.
        default:
          WorkflowTypes.CollectionData.MeasurementCollectionResult measurementCollectionResult1 = (WorkflowTypes.CollectionData.MeasurementCollectionResult) @this;
          WorkflowTypes.CollectionData.MeasurementCollectionResult measurementCollectionResult2 = (WorkflowTypes.CollectionData.MeasurementCollectionResult) that;
          MeasurementTypes.MeasurementCollectionResult item11 = measurementCollectionResult1.item;
          MeasurementTypes.MeasurementCollectionResult item12 = measurementCollectionResult2.item;
          return item11.Equals(item12, comp);
      }
    }

    /// <summary>
    /// Adapts an action typed for SimpleExtra into one typed for EventSourcedExtra&lt;evt&gt;,
    /// keeping its result type, so a simple step can be used inside an event-sourced workflow. ctx
    /// is passed along with the action.
    /// </summary>
    internal static CommonActions.ActionBase<result, EventSourcedExtra<evt>> LiftSimpleAction<wfResult, result, evt>(
      Context<wfResult> ctx,
      CommonActions.ActionBase<result, SimpleExtra> action,
      Unit unitVar0)
    {
      // bindBase is given getLogger for the event-sourced extra, typed to yield a Logger, followed
      // by a PersistActionBinder built from ctx and action, which continues to the result. The
      // returned action therefore has the event-sourced extra type that the workflow expects.
      return CommonActions.bindBase<Logger, result, EventSourcedExtra<evt>>(new WorkflowTypes.PersistActionBinder<wfResult, result, evt>(ctx, action), CommonActions.getLogger<EventSourcedExtra<evt>>());
    }

    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
    internal sealed partial class NoResult : IEquatable<NoResult>, IStructuralEquatable, IComparable<NoResult>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// The single shared value of this one-case union, created once when the type is initialised
      /// and handed out by Instance.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static readonly NoResult _unique_NoResult = new NoResult();

      /// <summary>
      /// The constructor is internal, so code outside this assembly can reach a value only through
      /// Instance.
      /// </summary>
      [DebuggerNonUserCode]
      internal NoResult()
      {
      }

      /// <summary>
      /// Always returns the same cached object, so every NoResult obtained this way is
      /// reference-equal to every other.
      /// </summary>
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal static NoResult Instance
      {
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        get { return NoResult._unique_NoResult; }
      }

      /// <summary>
      /// With only one case the tag is fixed at 0, so any switch on Tag sees that value alone.
      /// </summary>
      [DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int Tag
      {
        [DebuggerNonUserCode]
        get { return 0; }
      }
    }
  }
}
