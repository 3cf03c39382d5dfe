/*
 * Converts the outcomes of a cuvette calibration calculation into CalibrationMsg values.
 * processResult handles a finished calculation's result, and workflowToCalibration handles the
 * event that ends the surrounding workflow. Both are pure mappings with no shared state, so they
 * can be called in any order. Every failure path wraps a CalibrationError in NewFailure, so
 * callers only need to tell failures apart from the success messages.
 */
namespace TORRETO.DynamoCore.Collection;

using System;

using WAkka.Common;
using static WAkka.EventSourced;
using Akka.Actor;
using Akkling;
using static Akkling.ActorRefs;
using TORRETO.DynamoCore.Calculation;
using Microsoft.FSharp.Core;
using NLog;
using Logger = NLog.Logger;
using static TORRETO.DynamoCore.Calculation.CalculationTypes.Cuvette;

/// <summary>
/// This is the section of code that represents the workflow to do a Calibration Cuvette acquisition.
/// </summary>
public static partial class CuvetteCalibrationWorkflow
{
  /// <summary>
  /// NLog logger for the cuvette calibration workflow.
  /// </summary>
  internal static Logger log { get; } = LogManager.GetLogger("TORRETO.DynamoCore.Collection.CuvetteCalibrationWorkflow");

  /// <summary>
  /// Maps a calculation result to a message. The parameters are read only to pass bmi along with a
  /// successful solvent offset; a calibration constant message carries just the value.
  /// </summary>
  internal static CuvetteCalibrationTypes.CalibrationMsg processResult(CuvetteCalibrationTypes.CalibrationParameters parameters,
    CalculationTypes.CalculationResult<CalibrationResult> res)
  {
    // Arms are tried top to bottom, so Failed wins before the IsCancelled guard. A Success whose
    // inner result is an error becomes a CalculationError carrying that ErrorValue, not a
    // CalculationFailed. Any result shape not listed here, at either level, throws
    // InvalidCastException instead of producing a message.
    return res switch
    {
      CalculationTypes.CalculationResult<CalibrationResult>.Failed failed =>
        CuvetteCalibrationTypes.CalibrationMsg.NewFailure(
          CuvetteCalibrationTypes.CalibrationError.NewCalculationFailed(failed.Item)),

      _ when res.IsCancelled =>
        CuvetteCalibrationTypes.CalibrationMsg.NewFailure(CuvetteCalibrationTypes.CalibrationError.CalculationCancelled),

      CalculationTypes.CalculationResult<CalibrationResult>.Success success =>
        success.Item switch
        {
          CalibrationResult.SolventOffset solventOffset =>
            solventOffset.Item.IsError
              ? CuvetteCalibrationTypes.CalibrationMsg.NewFailure(
                  CuvetteCalibrationTypes.CalibrationError.NewCalculationError(solventOffset.Item.ErrorValue))
              : CuvetteCalibrationTypes.CalibrationMsg.NewGotSolventOffset(solventOffset.Item.ResultValue, parameters.bmi),

          CalibrationResult.CalibrationConstant calibrationConstant =>
            calibrationConstant.Item.IsError
              ? CuvetteCalibrationTypes.CalibrationMsg.NewFailure(
                  CuvetteCalibrationTypes.CalibrationError.NewCalculationError(calibrationConstant.Item.ErrorValue))
              : CuvetteCalibrationTypes.CalibrationMsg.NewGotCalConst(calibrationConstant.Item.ResultValue),

          _ => throw new InvalidCastException()
        },

      _ => throw new InvalidCastException()
    };
  }

  /// <summary>
  /// Maps a workflow termination event to a message. When the workflow ended without being
  /// cancelled or failing, it reports WorkflowFinished and does not read the calculation result in
  /// the event.
  /// </summary>
  internal static CuvetteCalibrationTypes.CalibrationMsg workflowToCalibration(
    WorkflowTypes.WorkflowTerminatedEvent<CalculationTypes.CalculationResult<CalibrationResult>> wfTermEvent)
  {
    // The first matching arm wins. CalculationError and CalculationFailed keep their payload, and
    // each listed flag maps to a fixed error. Any other error kind falls through to the generic
    // WorkflowError, and any event that is neither cancelled nor an error becomes
    // WorkflowFinished.
    return wfTermEvent switch
    {
      WorkflowTypes.WorkflowTerminatedEvent<CalculationTypes.CalculationResult<CalibrationResult>>._WorkflowCancelled =>
        CuvetteCalibrationTypes.CalibrationMsg.NewFailure(CuvetteCalibrationTypes.CalibrationError.Cancelled),

      WorkflowTypes.WorkflowTerminatedEvent<CalculationTypes.CalculationResult<CalibrationResult>>.WorkflowError error =>
        error.item switch
        {
          WorkflowTypes.WorkflowErrorType.CalculationError calcError =>
            CuvetteCalibrationTypes.CalibrationMsg.NewFailure(
              CuvetteCalibrationTypes.CalibrationError.NewCalculationError(calcError.item)),

          WorkflowTypes.WorkflowErrorType.CalculationFailed calcFailed =>
            CuvetteCalibrationTypes.CalibrationMsg.NewFailure(
              CuvetteCalibrationTypes.CalibrationError.NewCalculationFailed(calcFailed.item)),

          { IsNonCalibratableCuvette: true } =>
            CuvetteCalibrationTypes.CalibrationMsg.NewFailure(CuvetteCalibrationTypes.CalibrationError
              .NonCalibratableCuvette),

          { IsSlsMissing: true } =>
            CuvetteCalibrationTypes.CalibrationMsg.NewFailure(CuvetteCalibrationTypes.CalibrationError.SlsMissing),

          { IsDoorOpen: true } =>
            CuvetteCalibrationTypes.CalibrationMsg.NewFailure(CuvetteCalibrationTypes.CalibrationError.DoorOpen),

          { IsLockoutFailedError: true } =>
            CuvetteCalibrationTypes.CalibrationMsg.NewFailure(CuvetteCalibrationTypes.CalibrationError.LockoutFailed),

          { IsStateChangeError: true } =>
            CuvetteCalibrationTypes.CalibrationMsg.NewFailure(CuvetteCalibrationTypes.CalibrationError.StateChangedError),

          { IsSetStateError: true } =>
            CuvetteCalibrationTypes.CalibrationMsg.NewFailure(CuvetteCalibrationTypes.CalibrationError.StateSetError),

          _ => CuvetteCalibrationTypes.CalibrationMsg.NewFailure(CuvetteCalibrationTypes.CalibrationError.WorkflowError)
        },

      _ => CuvetteCalibrationTypes.CalibrationMsg.WorkflowFinished
    };
  }
}
