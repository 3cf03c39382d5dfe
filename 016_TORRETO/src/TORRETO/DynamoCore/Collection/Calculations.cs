/*
 * Wraps the start-then-wait exchange with a calculation actor as composable WAkka actions for
 * event-sourced workflows, covering measurement calculations and cuvette calibration constant and
 * solvent offset calculations. A start action reads the running actor's own reference and builds a
 * CalculationId from it and an index. It then sends a Start message whose reply address is that
 * same actor, retyped to the result message type, and returns the id. The caller must keep that id
 * and pass it to getResults. getResults waits for the result with the matching id, stashing any
 * others, and runs that wait through WorkflowTypes.persistAction with the workflow context.
 */
using System;

using Microsoft.FSharp.Core;

using NLog;
using Logger = NLog.Logger;

using Akkling;

using WAkka.Common;
using static WAkka.Simple;
using static WAkka.EventSourced;

using static TORRETO.DynamoCore.Calculation.CalculationTypes;
using CalculationTypes = TORRETO.DynamoCore.Calculation.CalculationTypes;
using static TORRETO.DynamoCore.Calculation.CalculationTypes.Cuvette;

using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static WAkka.Simple.Actions;
using static TORRETO.DynamoCore.Calculation.CalculationTypes.Measurement;


namespace TORRETO.DynamoCore.Collection {
  static class Calculations {
    internal static class Measurement {
      public static Logger log { get; } = LogManager.GetCurrentClassLogger();

      /// <summary>
      /// The id index is info.measIndex, not a counter, so two starts for the same measIndex from
      /// the same actor give equal ids; for example measIndex 3 yields CalculationId.Make(self, 3).
      /// </summary>
      public static ActionBase<CalculationId, EventSourcedExtra<a>>
      startCalculation<a>(
        IActorRef<CalculationMsg> calcActor,
        MeasurementInfo info
      ) =>
        bindBase(FuncConvert.FromFunc((IActorRef<object> self) => {
          log.Info(
            $"Starting measurement calculation for measurement {info.measIndex}"
          );
          var calcId = CalculationId.Make(self, (ulong)info.measIndex);
          // bindBase runs the send first and the continuation after it, so the id is only returned
          // once the Start message has gone out.
          return bindBase(
            FuncConvert.FromFunc((Unit _) => {
              log.Info(
                $"Started measurement calculation for measurement {info.measIndex}, calcId = {calcId}"
              );
              return WAkka.EventSourced.actor.Return<CalculationId, EventSourcedExtra<a>>(calcId);
            }),
            send<CalculationMsg, EventSourcedExtra<a>>(
              calcActor,
              CalculationMsg.NewStart(new StartCalculation(
                calcId, 
                CalculationTypes.Calculation
                .NewMeasurementCalculation(
                  info,
                  self.Retype<CalculationResultMsg<FSharpResult<MeasurementResults, CalculationError>>>()
                )
              ))
            )
          );
        }), getActor<object, EventSourcedExtra<a>>());

      /// <summary>
      /// Loops by recursion, one message per step, until the awaited id arrives. For example, if
      /// results for ids 4 and then 5 arrive while waiting for 5, result 4 is stashed and 5 is
      /// returned. unstashAll then redelivers 4, so a later receive for it can still find it.
      /// </summary>
      public static ActionBase<CalculationResult<FSharpResult<MeasurementResults, CalculationError>>, SimpleExtra>
      receiveMeasurementResult(CalculationId calcId) =>
        bindBase(
          FuncConvert.FromFunc((CalculationResultMsg<FSharpResult<MeasurementResults, CalculationError>> msg) => {
            log.Debug($"Got results for {msg.id}");
            // Uses F# generic equality, so ids are compared by value rather than by reference.
            if (msg.id.Equals(calcId, LanguagePrimitives.GenericEqualityComparer)) {
              return bindBase(
                FuncConvert.FromFunc((Unit _) =>
                  WAkka.Simple.actor.Return<CalculationResult<FSharpResult<MeasurementResults, CalculationError>>, SimpleExtra>(msg.result)
                ),
                unstashAll()
              );
            } else {
              return bindBase(
                FuncConvert.FromFunc((Unit _) => receiveMeasurementResult(calcId)),
                stash()
              );
            }
          }),
          Receive.Only<CalculationResultMsg<FSharpResult<MeasurementResults, CalculationError>>>(null)
        );

      /// <summary>
      /// The actor reference from getActor is ignored here. persistAction lifts the SimpleExtra
      /// receive into an EventSourcedExtra&lt;NoSnapshotExtra&gt; action, so it can run inside the
      /// workflow.
      /// </summary>
      public static ActionBase<CalculationResult<FSharpResult<MeasurementResults, CalculationError>>, EventSourcedExtra<NoSnapshotExtra>>
      getResults<a>(
        WorkflowTypes.Context<a> ctx,
        CalculationId calcId
      ) =>
        bindBase(FuncConvert.FromFunc((IActorRef<object> _) => {
          log.Info($"Getting result for {calcId}");
          return
            bindBase(
              FuncConvert.FromFunc((CalculationResult<FSharpResult<MeasurementResults, CalculationError>> res) => {
                log.Info($"Got result for {calcId}");
                return WAkka.EventSourced.actor.Return<CalculationResult<FSharpResult<MeasurementResults, CalculationError>>, EventSourcedExtra<NoSnapshotExtra>>(res);
              }),
              WorkflowTypes.persistAction<a, CalculationResult<FSharpResult<MeasurementResults, CalculationError>>>(
                ctx,
                receiveMeasurementResult(calcId)
              )
            );
        }), getActor<object, EventSourcedExtra<NoSnapshotExtra>>());
    }

    internal static class CuvetteCalibration {
      public static Logger log { get; } = LogManager.GetCurrentClassLogger();

      /// <summary>
      /// Static, so one counter is shared by every actor in the process and by both calibration
      /// kinds. The first start after load gets index 1.
      /// </summary>
      private static int indexValue = 0;

      /// <summary>
      /// Setting this moves where the next ids start: after setting 10, the next start uses 11. The
      /// setter is a plain write, unlike the interlocked increment used by the start actions.
      /// </summary>
      public static int index { get => indexValue; set => indexValue = value; }

      public static ActionBase<CalculationId, EventSourcedExtra<a>>
      startCalculationCalConst<a>(
        IActorRef<CalculationMsg> calcActor,
        double wavelength,
        CalibrationTypes.CalibrationCollectionData data
      ) =>
        bindBase(FuncConvert.FromFunc((IActorRef<object> self) => {
          log.Info($"Starting cal const calculation");
          // The same CalibrationInfo shape serves both calibration kinds. It carries the bmt and
          // bmu data from the collection, the fixed 25.0, and the actor itself as the reply
          // target.
          var calc =
            CalculationTypes.Calculation
            .NewCuvetteCalibration(
              new CalibrationInfo(
                wavelength,
                data.bmt,
                data.bmu,
                25.0,
                self.Retype<CalculationResultMsg<CalibrationResult>>()
              )
            );
          // Interlocked.Increment gives concurrent starts from different actors distinct values.
          // This local shadows the static index property of the same name.
          var index = System.Threading.Interlocked.Increment(ref indexValue);
          var calcId = CalculationId.Make(self, (ulong)index);
          return bindBase(
            FuncConvert.FromFunc((Unit _) => {
              log.Info($"Started cal const calculation, calcId = {calcId}");
              return WAkka.EventSourced.actor.Return<CalculationId, EventSourcedExtra<a>>(calcId);
            }),
            send<CalculationMsg, EventSourcedExtra<a>>(
              calcActor,
              CalculationMsg.NewStart(new StartCalculation(
                calcId, 
                calc
              ))
            )
          );
        }), getActor<object, EventSourcedExtra<a>>());

      public static ActionBase<CalculationId, EventSourcedExtra<a>>
      startCalculationSolventOffset<a>(
        IActorRef<CalculationMsg> calcActor,
        CalibrationTypes.CalibrationCollectionData data
      ) =>
        bindBase(FuncConvert.FromFunc((IActorRef<object> self) => {
          log.Info($"Starting solvent offset calculation");
          // Solvent offset reuses the CalibrationInfo layout but passes 0 where the cal const path
          // passes the wavelength.
          var calc =
            CalculationTypes.Calculation
            .NewSolventOffset(
              new CalibrationInfo(
                0,
                data.bmt,
                data.bmu,
                25.0,
                self.Retype<CalculationResultMsg<CalibrationResult>>()
              )
            );
          // Draws from the same counter as startCalculationCalConst, so cal const and solvent
          // offset ids never repeat an index while the counter only increases.
          var index = System.Threading.Interlocked.Increment(ref indexValue);
          var calcId = CalculationId.Make(self, (ulong)index);
          return bindBase(
            FuncConvert.FromFunc((Unit _) => {
              log.Info($"Started solvent offset calculation, calcId = {calcId}");
              return WAkka.EventSourced.actor.Return<CalculationId, EventSourcedExtra<a>>(calcId);
            }),
            send<CalculationMsg, EventSourcedExtra<a>>(
              calcActor,
              CalculationMsg.NewStart(new StartCalculation(
                calcId, 
                calc
              ))
            )
          );
        }), getActor<object, EventSourcedExtra<a>>());
        
      /// <summary>
      /// Follows the same stash-and-recurse pattern as receiveMeasurementResult, but logs nothing
      /// per message.
      /// </summary>
      public static ActionBase<CalculationResult<CalibrationResult>, SimpleExtra>
      receiveCalResult(CalculationId calcId) =>
        bindBase(
          FuncConvert.FromFunc((CalculationResultMsg<CalibrationResult> msg) => {
            if (msg.id.Equals(calcId, LanguagePrimitives.GenericEqualityComparer)) {
              return bindBase(
                FuncConvert.FromFunc((Unit _) =>
                  WAkka.Simple.actor.Return<CalculationResult<CalibrationResult>, SimpleExtra>(msg.result)
                ),
                unstashAll()
              );
            } else {
              return bindBase(
                FuncConvert.FromFunc((Unit _) => receiveCalResult(calcId)),
                stash()
              );
            }
          }),
          Receive.Only<CalculationResultMsg<CalibrationResult>>(null)
        );

      /// <summary>
      /// Must be given the id returned by a calibration start action. An id that never receives a
      /// reply leaves this action waiting, stashing every other calibration result as it arrives.
      /// </summary>
      public static ActionBase<CalculationResult<CalibrationResult>, EventSourcedExtra<NoSnapshotExtra>>
      getResults<a>(
        WorkflowTypes.Context<a> ctx,
        CalculationId calcId
      ) =>
        bindBase(FuncConvert.FromFunc((IActorRef<object> _) => {
          log.Info($"Getting result for {calcId}");
          return
            bindBase(
              FuncConvert.FromFunc((CalculationResult<CalibrationResult> res) => {
                log.Info($"Got result for {calcId}");
                return WAkka.EventSourced.actor.Return<CalculationResult<CalibrationResult>, EventSourcedExtra<NoSnapshotExtra>>(res);
              }),
              WorkflowTypes.persistAction<a, CalculationResult<CalibrationResult>>(
                ctx,
                receiveCalResult(calcId)
              )
            );
        }), getActor<object, EventSourcedExtra<NoSnapshotExtra>>());
    }
  }
}
