using Akka.Actor;
using Akka.Event;
using Akkling;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;
using WAkka.Common;
using static WAkka.EventSourced;
using TORRETO.Analysis;
using TORRETO.DataQuality;
using TORRETO.DynamoCore.Common;
using FsToolkit.ErrorHandling;
using TORRETO.FsUtilities;
using TORRETO.DynamoCore.Calculation;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;

namespace TORRETO.DynamoCore.Collection;

using AttenuationType = PlateMeasurementProgram.LaserAndAttenuation.AttenuationType;
using PlateMeasurementParameters = PlateMeasurementTypes.PlateMeasurementParameters;
using CollectionMsg = PlateMeasurementTypes.CollectionMsg;
using IWorkflowActions = WorkflowActions.IWorkflowActions;
using WorkflowData = WorkflowTypes.WorkflowData;
using PlateUserParameters = TORRETO.DynamoCore.Common.UserParameters.PlateUserParameters;
using TemperatureTarget = TORRETO.DynamoCore.Common.UserParameters.TemperatureTarget;

public static partial class PlateMeasurementProgram
{
    /// <summary>
    /// Helper functions for Temperature Functions and Actions
    /// </summary>
    [AutoOpen]
    internal static partial class Temperature
    {

        /// <summary>
        /// Calculate the temperature ramp rate and the total time taken for the temperature 
        /// ramping based on measurement parameters.
        /// </summary>
        /// <returns>
        /// A tuple containing the temperature ramp rate (rampRate) and the total time taken
        /// for temperature ramping (totalTime).
        /// In case of an error or failure to calculate, the function returns (0.0, 0.0), 
        /// providing default values for the ramp rate and total time. It also logs an error 
        /// message in such cases to indicate the failure to calculate temperature ramp rate 
        /// and total time.
        /// </returns>
        internal static Tuple<double, double> calculateTempRampRate(
            PlateUserParameters userParams,
            AttenuationType attenuationType,
            TemperatureTarget tempTarget)
        {
            var temperatureRampRateParameters = new RampRate.RampRateParameters(
                userParams.startingTemperature, // startTemp
                tempTarget.endingTemperature, // targetTemp
                userParams.acquisitionTime, // integrationTime
                userParams.numberOfAcquisitions, // numberOfScans
                userParams.wellsParameters.Length, // numberOfActiveRows
                tempTarget.deltaTPerScan, // deltaTemperature
                userParams.captureImage ? 1 : 0, // isImageCaptureOn (0 or 1). F# type is a int
                attenuationType is AttenuationType._AutoLeveling ? 1 : 0, // islaserPowerAutoLevelingOn
                attenuationType is AttenuationType._AutoLeveling ? 1 : 0, // islaserPowerScanLevelingOn
                -1d); // standardFileExistsWithCondition

            // Note: calculateEstimates should only fail if one of the input parameters is invalid
            var estimateResultsOption = RampRate.calculateEstimates(temperatureRampRateParameters);

            // A null option means the estimate failed. In that case the function falls back to 0.0
            // for both values and logs an error.
            if (estimateResultsOption != null)
            {
                var estimate = estimateResultsOption.Value;
                return new Tuple<double, double>(estimate.rampRate, estimate.totalTime);
            }

            Private.log.Error(
                "Failed to calculate temperature ramp rate." +
                " Defaulting to 0.0 degC/min and 0.0 min total time.");

            return new Tuple<double, double>(0d, 0d);
        }

        /// <summary>
        /// A measurement program is built as a sequence of steps, each
        /// increasing or decreasing the temperature by a step temp delta.
        /// When initially set, the first measurement program is not
        /// locked when doing a discrete temperature scan.
        /// including the end of the program which may or may not have
        /// a partial temp delta that must be taken into account.
        /// Lastly, the programs are locked for each delta except the last
        /// step for the initial program.
        /// </summary>
        internal abstract partial record DiscreteTempStepType
        {
            /// <summary>
            /// The private constructor keeps the set of step kinds closed to the nested records, so
            /// the switch over steps can cover them all.
            /// </summary>
            private DiscreteTempStepType()
            {
            }

            //Sets the target temperature with no lock for the particular step.
            //This is the single measurement program case and
            //only in the initial step when we are taking 
            //multiple measurements while doing a temperature
            //ramp program.
            internal record SetTargetWithoutLocking(double _targetTemp) : DiscreteTempStepType;
            
            //Used only when the user wants to know that the instrument
            //will never stop scanning to indicate a waiting on temp lock is occurring.
            internal record InitialTempLock(double _targetTemp) : DiscreteTempStepType;

            //Indictes the target temp will be set and then wait for the temperature lock until
            //the instrument is stable at the specified temperature
            internal record SetAndWaitForLock(double _targetTemp, double _previousTemp) : DiscreteTempStepType;
        }
        
        /// <summary>
        /// Get the discrete temperatures steps based on the user's temperature information and
        /// settings.
        /// If the initial temperature and end temperature don't divide into the temperature delta,
        /// a partial step to the end temperature is added.
        /// </summary>
        /// <returns>List of temperature steps</returns>
        internal static FSharpList<DiscreteTempStepType> getDiscreteTemperatureSteps(
            PlateUserParameters userParams, TemperatureTarget tempTarget)
        {
            // The starting temperature becomes the first step. It waits for lock only when the
            // user asked to wait for the initial temperature lock.
            DiscreteTempStepType initialDiscTemp = userParams.waitForInitialTempLock
                ? new DiscreteTempStepType.InitialTempLock(userParams.startingTemperature)
                : new DiscreteTempStepType.SetTargetWithoutLocking(
                    userParams.startingTemperature);

            var temperatures = SeqModule.ToList(temperatureSequence(userParams, tempTarget));

            // Only the first entry uses the initial step, which either locks or does not lock
            // depending on waitForInitialTempLock. Every later entry locks and carries the entry
            // before it as its previous temperature. That previous temperature is what the lock
            // step stops monitoring.
            var tempSteps = ListModule.OfSeq(temperatures.Select((temp, i) =>
                i == 0
                    ? initialDiscTemp
                    : new DiscreteTempStepType.SetAndWaitForLock(temp, temperatures[i - 1])));
            
            // This is the last whole-step temperature. It becomes the previous temperature of the
            // partial step, so the partial step stops monitoring the right target.
            var lastTemp = ListModule.Last(temperatures);

            var delta = Math.Abs(tempTarget.endingTemperature - userParams.startingTemperature);
            // Because delta is already non-negative here, remainder is the overshoot past the last
            // whole step. Example: start 20, end 27, delta per scan 2 gives remainder 1, so a
            // final step to 27 is added after 26. When deltaTPerScan is zero the result is NaN,
            // and NaN > 0 is false, so no partial step is added.
            var remainder = Math.Abs(delta) % tempTarget.deltaTPerScan;

            return remainder > 0 ?
                ListModule.Append(tempSteps,                // Returning a list with the remainder
                    FSharpList<DiscreteTempStepType>.Cons(      // add the partial step
                        new DiscreteTempStepType.SetAndWaitForLock(        // wait for partial temperature lock
                            tempTarget.endingTemperature,               // the final end temperature
                            lastTemp),                      // the previous temp
                        FSharpList<DiscreteTempStepType>.Empty))
                : tempSteps;    // Otherwise return the temperature section.

            static IEnumerable<double> temperatureSequence(
                PlateUserParameters userParams, TemperatureTarget tempTarget)
            {
                // Ties count as increasing. When start equals end, stepCount is 0 and only the
                // starting temperature is produced.
                var direction =
                    tempTarget.endingTemperature >= userParams.startingTemperature ? 1.0 : -1.0;
                // Floor drops the partial step, and the caller adds that step separately. Example:
                // start 20, end 27, delta 2 gives a count of 3, which yields 20, 22, 24, 26.
                var stepCount = (int)Math.Floor(
                    Math.Abs(tempTarget.endingTemperature - userParams.startingTemperature) /
                    tempTarget.deltaTPerScan);

                // The starting temperature is always produced, so the list is never empty. This
                // keeps ListModule.Last and the index-0 initial step valid.
                yield return userParams.startingTemperature;

                for (var i = 1; i <= stepCount; i++)
                {
                    yield return userParams.startingTemperature +
                                 direction * i * tempTarget.deltaTPerScan;
                }
            }
        }

        /// <summary>
        /// Used to wait for the temperature lock.
        /// </summary>
        /// <param name="wfActions">Workflow actions.</param>
        /// <param name="targetTemp"> the target temperature</param>
        /// <param name="recv"> the collection message receiver that gets updates while
        /// waiting for the temperature lock</param>
        /// <returns>Action that waits for the temperature lock with progress</returns>
        internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> waitForTempLockWithProgress(
            IWorkflowActions wfActions,
            double targetTemp,
            IActorRef<CollectionMsg> recv)
        {
            return wfActions.WaitForTempLock(new LockProgressReporter(targetTemp, recv));
        }

        internal static ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> setNewTempTarget(
            IWorkflowActions wfActions,
            bool n2PurgeAlwaysOn,
            double targetTemp,
            FSharpOption<double> rampRateOpt)
        {
            // When a setting fails, it is reported as a low-N2 temperature error for this target.
            var customError =
                SetInstrumentState.OnErrorType.NewCustomError(
                    WorkflowTypes.WorkflowErrorType.NewLowN2Temperature(targetTemp));

            var NoRetry =
                SetInstrumentState.RetryStrategy.NoRetry;
            
            var DefaultRetry =
                SetInstrumentState.RetryStrategy.DefaultRetry;

            var settings = new ListCollector<InstrumentSettings.Settings>();

            if (rampRateOpt != null)
            {
                // The rate is rounded to 5 decimals with its units stripped, then the units are
                // put back. Rounding removes float noise before the rate is sent as a setting.
                var rampRate = MeasurementUnits.addUnits(
                    Math.Round(MeasurementUnits.stripUnits(rampRateOpt.Value), 5));
                settings.Add(
                    InstrumentSettings.Settings.NewTemperatureTargetWithLowN2TempCheck(
                        new InstrumentSettings.LowN2TempCheckRecord<FSharpOption<double>, double>
                        (
                            Ramp: FSharpOption<double>.Some(rampRate),
                            TargetTemp: targetTemp
                        )
                    )
                );
            }
            else
            {
                settings.Add(
                    InstrumentSettings.Settings.NewTemperatureTargetWithLowN2TempCheck(
                        new InstrumentSettings.LowN2TempCheckRecord<FSharpOption<double>, double>
                        (
                            Ramp: null,
                            TargetTemp: targetTemp
                        )
                    )
                );
            }

            // The N2 purge setting always goes into the same batch as the temperature target.
            settings.Add(InstrumentSettings.Settings.NewEnableN2Purge(n2PurgeAlwaysOn));

            // The same list is used both to set the state and to wait for it. This way the wait
            // checks exactly the values that were sent.
            var settingsList = settings.Close();

            // Setting the state is not retried. The second strategy is the default one.
            return wfActions.SetState(new SetInstrumentState.SetInstrumentStateParameters(
                    settingsList,
                    customError,
                    NoRetry,
                    DefaultRetry))
                .Bind(_ => wfActions.WaitForState(ListModule.Choose(FuncConvert.FromFunc<InstrumentSettings.Settings, FSharpOption<InstrumentSettings.StateElement>>(InstrumentSettings.settingToElement), settingsList)));
        }
        
        /// <summary>
        /// Setting the target temp and ramp rate without waiting for a temp lock, so
        /// the instruments progress during the measurement.
        /// </summary>
        internal static ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>> 
            performSetTargetWithoutLocking(
                IWorkflowActions wfActions,
                bool n2PurgeAlwaysOn,
                double targetTemp,
                FSharpOption<double> rampRateOpt)
        {
            // No lock is waited on, so scanning can go on while the temperature moves. No ramp
            // rate is reported back.
            return setNewTempTarget(wfActions, n2PurgeAlwaysOn, targetTemp, rampRateOpt)
                .Bind(_ =>
                    ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>.NewDone(
                        FSharpOption<double>.None));
        }
        
        /// <summary>
        /// Initial temperature ramp program must capture the initial data.
        /// </summary>
        internal static ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>> 
            performInitialTempLock(
                IWorkflowActions wfActions,
                bool n2PurgeAlwaysOn,
                double targetTemp,
                IActorRef<CollectionMsg> recv)
        {
            // The initial lock target is set without a ramp. The step then waits for the lock
            // before it returns.
            return setNewTempTarget(wfActions, n2PurgeAlwaysOn, targetTemp, null)
                .Bind(_ => waitForTempLockWithProgress(wfActions, targetTemp, recv))
                .Bind(_ =>
                    ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>.NewDone(
                        FSharpOption<double>.None));
        }
        

        /// <summary>
        /// Set the target temperature and optionally reset the ramp rate and wait for the temperature lock
        /// </summary>
        /// <param name="step">Discrete temperature step</param>
        /// <param name="wfActions">The workflow action</param>
        /// <param name="recv">message received update</param>
        /// <returns>A F# option with the optional ramp rate</returns>
        internal static ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>
            setupDiscreteTemperatureStep(
                IWorkflowActions wfActions,
                IActorRef<CollectionMsg> recv,
                bool n2PurgeAlwaysOn,
                DiscreteTempStepType step)
        {
            switch (step)
            {
                case DiscreteTempStepType.SetTargetWithoutLocking currentStep:
                    return performSetTargetWithoutLocking(wfActions, n2PurgeAlwaysOn, currentStep._targetTemp, null);
                // When we are in the initial temperature step of a temperature ramp program
                // and coordinate the ramp rate selection, we must wait for the initial
                // temperature lock. This step does not set the target temp twice.
                case DiscreteTempStepType.InitialTempLock{ _targetTemp: var targetTemp }:
                    return performInitialTempLock(wfActions, n2PurgeAlwaysOn, targetTemp, recv);
                case DiscreteTempStepType.SetAndWaitForLock lockStep:
                    var targetTemperature = lockStep._targetTemp;
                    var previousTemp = lockStep._previousTemp;

                    // Monitoring of the lock and of the previous target is stopped before the new
                    // target is set. Without this, the change of target and the loss of lock could
                    // be treated as a watched state breaking.
                    var actionChain = wfActions.StopMonitoringState(
                        FSharpList<InstrumentSettings.StateElement>.Cons(
                            InstrumentSettings.StateElement.NewTemperatureLocked(true),
                            FSharpList<InstrumentSettings.StateElement>.Cons(
                                InstrumentSettings.StateElement.NewTemperatureTarget(
                                    previousTemp),
                                FSharpList<InstrumentSettings.StateElement>.Empty)));
                    
                    // Monitor the temperature state and pass it to the next action
                    return actionChain
                        .Bind(tState =>
                        {
                            // The ramp rate is derived from the new target and the target the
                            // instrument currently reports. This is why the current state is read
                            // before the new target is set.
                            FSharpOption<double> rampRate = null;

                            var actionChainAfterTemperatureMonitoring = setNewTempTarget(
                                wfActions, n2PurgeAlwaysOn, targetTemperature, rampRate);

                            return actionChainAfterTemperatureMonitoring.Bind(_ =>
                                waitForTempLockWithProgress(
                                    wfActions, targetTemperature, recv)).Bind(
                                _ =>
                                {
                                    // The scan is restarted only after the lock at the new target
                                    // is reached. It is also sent before lock monitoring resumes.

                                    // Only the lock state is monitored again, and the old target
                                    // is not included. This lets later target changes proceed
                                    // without tripping the monitor.
                                    return wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.StateChangeError,
                                        FSharpList<InstrumentSettings.StateElement>.Cons(
                                            InstrumentSettings.StateElement.NewTemperatureLocked(
                                                true),
                                            FSharpList<InstrumentSettings.StateElement>.Empty));
                                }).Bind(_ =>
                                ActionBase<FSharpOption<double>, EventSourcedExtra<NoSnapshotExtra>>.NewDone(
                                    rampRate));
                        });
                default:
                    // Every subtype is matched above. The private constructor limits subtypes to
                    // nested types.
                    throw new ArgumentException("Unknown step type", nameof(step));
            }
        }
    }
}
