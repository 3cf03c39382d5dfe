/*
 * Starts calculations on a separate calculation actor and waits for their replies, for
 * measurements and for two kinds of cuvette calibration (cal const and solvent offset). Each start
 * action first gets the running actor's own reference and builds a CalculationId from that
 * reference and an index. It then sends a Start message to the calculation actor, with the same
 * reference retyped as the reply target, and yields the id. The matching getResults takes that id
 * and waits in waitForResult for a result message carrying an equal id. So the start and the wait
 * must run in the same actor, or the reply goes elsewhere and the ids never match.
 */
namespace TORRETO.DynamoCore.Collection
{
    using System;
    using System.Threading;
    using Microsoft.FSharp.Core;
    using NLog;
    using WAkka.Common;
    using static WAkka.EventSourced;
    using static WAkka.Simple;
    using TORRETO.DynamoCore.Calculation;

    internal static class Calculations
    {
        /// <summary>
        /// Actions for one measurement calculation, whose result is either MeasurementResults or a
        /// CalculationError.
        /// </summary>
        internal static class Measurement
        {
            internal static NLog.Logger log =
                NLog.LogManager.GetCurrentClassLogger();

            /// <summary>
            /// Returns an action rather than acting at once: nothing is sent until the workflow
            /// runs it, and its value is the id to pass later to getResults.
            /// </summary>
            internal static CommonActions.ActionBase<CalculationTypes.CalculationId, EventSourcedExtra> startCalculation(
                Akkling.ActorRefs.IActorRef<CalculationTypes.CalculationMsg> calcActor,
                CalculationTypes.Measurement.MeasurementInfo info) =>
                    CommonActions.bindBase(FuncConvert.FromFunc((Akkling.ActorRefs.IActorRef<object> self) =>
                    {
                        log.Info($"Starting measurement calculation for measurement {info.measIndex}");
                        ulong measIndex = ((ulong)info.measIndex);
                        // Replies are typed messages, so the untyped self reference is retyped to
                        // the exact result message type that the waitForResult below receives.
                        Akkling.ActorRefs.IActorRef<CalculationTypes.CalculationResultMsg<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>>> resultRef = self.Retype<CalculationTypes.CalculationResultMsg<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>>>();
                        // The measurement's own index becomes the id index, so measurement 7
                        // started by this actor yields CalculationId.Make(self, 7).
                        CalculationTypes.CalculationId calcId = CalculationTypes.CalculationId.Make(self, measIndex);
                        // bindBase runs the send action given as its second argument first; only
                        // after it completes does this continuation log and yield calcId.
                        return CommonActions.bindBase(FuncConvert.FromFunc((Unit sent) =>
                        {
                            log.Info($"Started measurement calculation for measurement {info.measIndex}, calcId = {calcId}");
                            return WAkka.EventSourced.actor.Return<CalculationTypes.CalculationId, EventSourcedExtra>(calcId);
                        }), CommonActions.send<CalculationTypes.CalculationMsg, EventSourcedExtra>(calcActor, CalculationTypes.CalculationMsg.NewStart(new CalculationTypes.StartCalculation(calcId, CalculationTypes.Calculation.NewMeasurementCalculation(info, resultRef)))));
                    }), CommonActions.getActor<object, EventSourcedExtra>());

            /// <summary>
            /// Waits in a simple (non event-sourced) action for the result with this calcId; the
            /// unit parameter only lets the method call itself again in the same way.
            /// </summary>
            internal static CommonActions.ActionBase<CalculationTypes.CalculationResult<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>>, SimpleExtra> waitForResult(
                CalculationTypes.CalculationId calcId, Unit unit) =>
                    CommonActions.bindBase(FuncConvert.FromFunc((CalculationTypes.CalculationResultMsg<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>> msg) =>
                    {
                        log.Debug($"Got results for {msg.id}");
                        // Result messages for other calculations of the same type can reach this
                        // actor, so only an equal id ends the wait.
                        if (msg.id.Equals(calcId))
                        {
                            // Before returning, the messages stashed while waiting are unstashed
                            // so the actor can handle them again afterwards.
                            return CommonActions.bindBase(FuncConvert.FromFunc((Unit unstashed) => WAkka.Simple.actor.Return<CalculationTypes.CalculationResult<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>>, SimpleExtra>(msg.result)), WAkka.Simple.Actions.unstashAll());
                        }
                        // A result with a different id is stashed, not dropped, and the wait
                        // starts over. For example, if results for ids 3 and 5 arrive while
                        // waiting for 5, id 3 is stashed, and then unstashed once 5 arrives.
                        return CommonActions.bindBase(FuncConvert.FromFunc((Unit stashed) => waitForResult(calcId, null)), WAkka.Simple.Actions.stash());
                    }), WAkka.Simple.Actions.Receive.Only<CalculationTypes.CalculationResultMsg<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>>>(null));

            /// <summary>
            /// Connects the simple wait to the event-sourced workflow: persistAction runs
            /// waitForResult with ctx, and its result is returned as an EventSourcedExtra action.
            /// </summary>
            internal static CommonActions.ActionBase<CalculationTypes.CalculationResult<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>>, EventSourcedExtra> getResults<T>(
                WorkflowTypes.Context<T> ctx,
                CalculationTypes.CalculationId calcId) =>
                    CommonActions.bindBase(FuncConvert.FromFunc((Akkling.ActorRefs.IActorRef<object> self) =>
                    {
                        log.Info($"Getting result for {calcId}");
                        return CommonActions.bindBase(FuncConvert.FromFunc((CalculationTypes.CalculationResult<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>> result) =>
                        {
                            log.Info($"Got result for {calcId}");
                            return WAkka.EventSourced.actor.Return<CalculationTypes.CalculationResult<FSharpResult<CalculationTypes.Measurement.MeasurementResults, CalculationTypes.CalculationError>>, EventSourcedExtra>(result);
                        }), WorkflowTypes.persistAction(ctx, waitForResult(calcId, null)));
                    }), CommonActions.getActor<object, EventSourcedExtra>());
        }

        /// <summary>
        /// Actions for cuvette calibration. Both kinds send a CalibrationInfo built from the
        /// cuvette data and wait for a CalibrationResult, so they share one reply type and one
        /// wait.
        /// </summary>
        internal static class CuvetteCalibration
        {
            internal static NLog.Logger log =
                NLog.LogManager.GetCurrentClassLogger();

            /// <summary>
            /// Counter shared by every actor in the process that starts a cuvette calculation. It
            /// supplies the id index because, unlike a measurement, a calibration has no index of
            /// its own.
            /// </summary>
            internal static int index;

            /// <summary>
            /// Starts the cal const calculation for the given wavelength and yields the id to pass
            /// to getResults.
            /// </summary>
            internal static CommonActions.ActionBase<CalculationTypes.CalculationId, EventSourcedExtra> startCalculationCalConst(
                Akkling.ActorRefs.IActorRef<CalculationTypes.CalculationMsg> calcActor,
                double wavelength,
                CuvetteCalibrationTypes.CuvetteData data) =>
                    CommonActions.bindBase(FuncConvert.FromFunc((Akkling.ActorRefs.IActorRef<object> self) =>
                    {
                        log.Info("Starting cal const calculation");
                        // The calibration info carries the wavelength, the asc and asd values from
                        // the cuvette data, the constant 25.0, and this actor retyped as the
                        // receiver of the CalibrationResult reply.
                        CalculationTypes.Calculation calculation = CalculationTypes.Calculation.NewCuvetteCalibration(new CalculationTypes.Cuvette.CalibrationInfo(wavelength, data.asc, data.asd, 25.0, self.Retype<CalculationTypes.CalculationResultMsg<CalculationTypes.Cuvette.CalibrationResult>>()));
                        // Interlocked.Increment makes the increment atomic and returns the new
                        // value, so two concurrent starts never read the same index. Starting from
                        // the default 0, the first calculation gets index 1, the next 2, and so
                        // on.
                        int newValue = Interlocked.Increment(ref index);
                        ulong calcIndex = ((ulong)newValue);
                        CalculationTypes.CalculationId calcId = CalculationTypes.CalculationId.Make(self, calcIndex);
                        return CommonActions.bindBase(FuncConvert.FromFunc((Unit sent) =>
                        {
                            log.Info($"Started cal const calculation, calcId = {calcId}");
                            return WAkka.EventSourced.actor.Return<CalculationTypes.CalculationId, EventSourcedExtra>(calcId);
                        }), CommonActions.send<CalculationTypes.CalculationMsg, EventSourcedExtra>(calcActor, CalculationTypes.CalculationMsg.NewStart(new CalculationTypes.StartCalculation(calcId, calculation))));
                    }), CommonActions.getActor<object, EventSourcedExtra>());

            /// <summary>
            /// Starts the solvent offset calculation, which takes no wavelength from the caller.
            /// </summary>
            internal static CommonActions.ActionBase<CalculationTypes.CalculationId, EventSourcedExtra> startCalculationSolventOffset(
                Akkling.ActorRefs.IActorRef<CalculationTypes.CalculationMsg> calcActor,
                CuvetteCalibrationTypes.CuvetteData data) =>
                    CommonActions.bindBase(FuncConvert.FromFunc((Akkling.ActorRefs.IActorRef<object> self) =>
                    {
                        log.Info("Starting solvent offset calculation");
                        // Uses the same CalibrationInfo shape as the cal const start but passes
                        // 0.0 as the wavelength and wraps it in NewSolventOffset, so the
                        // calculation actor can tell the two kinds apart.
                        CalculationTypes.Calculation calculation = CalculationTypes.Calculation.NewSolventOffset(new CalculationTypes.Cuvette.CalibrationInfo(0.0, data.asc, data.asd, 25.0, self.Retype<CalculationTypes.CalculationResultMsg<CalculationTypes.Cuvette.CalibrationResult>>()));
                        // Draws from the same counter as startCalculationCalConst, so ids from
                        // both kinds share one sequence and stay distinct within this actor.
                        int newValue = Interlocked.Increment(ref index);
                        ulong calcIndex = ((ulong)newValue);
                        CalculationTypes.CalculationId calcId = CalculationTypes.CalculationId.Make(self, calcIndex);
                        return CommonActions.bindBase(FuncConvert.FromFunc((Unit sent) =>
                        {
                            log.Info($"Started solvent offset calculation, calcId = {calcId}");
                            return WAkka.EventSourced.actor.Return<CalculationTypes.CalculationId, EventSourcedExtra>(calcId);
                        }), CommonActions.send<CalculationTypes.CalculationMsg, EventSourcedExtra>(calcActor, CalculationTypes.CalculationMsg.NewStart(new CalculationTypes.StartCalculation(calcId, calculation))));
                    }), CommonActions.getActor<object, EventSourcedExtra>());

            /// <summary>
            /// Same stash-and-retry wait as the measurement version, but it receives
            /// CalibrationResult messages and does not log each arrival.
            /// </summary>
            internal static CommonActions.ActionBase<CalculationTypes.CalculationResult<CalculationTypes.Cuvette.CalibrationResult>, SimpleExtra> waitForResult(
                CalculationTypes.CalculationId calcId, Unit unit) =>
                    CommonActions.bindBase(FuncConvert.FromFunc((CalculationTypes.CalculationResultMsg<CalculationTypes.Cuvette.CalibrationResult> msg) =>
                    {
                        // Solvent offset and cal const results have the same message type, so only
                        // the id comparison tells which calculation this reply answers.
                        if (msg.id.Equals(calcId))
                        {
                            return CommonActions.bindBase(FuncConvert.FromFunc((Unit unstashed) => WAkka.Simple.actor.Return<CalculationTypes.CalculationResult<CalculationTypes.Cuvette.CalibrationResult>, SimpleExtra>(msg.result)), WAkka.Simple.Actions.unstashAll());
                        }
                        // A non-matching reply is stashed and the wait repeats; the stash is
                        // released by unstashAll only after the matching reply arrives.
                        return CommonActions.bindBase(FuncConvert.FromFunc((Unit stashed) => waitForResult(calcId, null)), WAkka.Simple.Actions.stash());
                    }), WAkka.Simple.Actions.Receive.Only<CalculationTypes.CalculationResultMsg<CalculationTypes.Cuvette.CalibrationResult>>(null));

            /// <summary>
            /// Call with the id returned by either cuvette start action; the wait runs under
            /// persistAction with ctx, and its result comes back unchanged after logging.
            /// </summary>
            internal static CommonActions.ActionBase<CalculationTypes.CalculationResult<CalculationTypes.Cuvette.CalibrationResult>, EventSourcedExtra> getResults<T>(
                WorkflowTypes.Context<T> ctx,
                CalculationTypes.CalculationId calcId) =>
                    CommonActions.bindBase(FuncConvert.FromFunc((Akkling.ActorRefs.IActorRef<object> self) =>
                    {
                        log.Info($"Getting result for {calcId}");
                        return CommonActions.bindBase(FuncConvert.FromFunc((CalculationTypes.CalculationResult<CalculationTypes.Cuvette.CalibrationResult> result) =>
                        {
                            log.Info($"Got result for {calcId}");
                            return WAkka.EventSourced.actor.Return<CalculationTypes.CalculationResult<CalculationTypes.Cuvette.CalibrationResult>, EventSourcedExtra>(result);
                        }), WorkflowTypes.persistAction(ctx, waitForResult(calcId, null)));
                    }), CommonActions.getActor<object, EventSourcedExtra>());
        }
    }
}
