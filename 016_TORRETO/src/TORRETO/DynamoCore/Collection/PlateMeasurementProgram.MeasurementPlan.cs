/*
 * Builds a plate measurement as a chain of event-sourced WAkka actions, where each step is a
 * serializable F# function object whose Invoke returns the next action.
 * CommonActions.bindBase(next, action) runs action first and hands its result to next.Invoke.
 * MeasureWithProgress picks one of three paths from the temperature ramp setting: discrete
 * increments mapped over a list of steps, a continuous ramp, or one collection at the starting
 * temperature, and it ends every path with StopMonitoringAndFinish. The measurementId ref cell and
 * a per-path stepCounter are mutable state shared by every step closure in a run.
 */
using System;
using Akka.Actor;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Common;
using TORRETO.DynamoCore.Instrument;
using Extra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using UnitAction = WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>;
using TargetAction = WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.FSharpOption<double>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class PlateMeasurementProgram
    {
        internal sealed partial class TemperatureRampStep : FSharpFunc<Unit, UnitAction>
        {
            /// <summary>
            /// Reads temperatureIncrement.contents at the moment this step runs, so any change an
            /// earlier step made to the ref is seen here.
            /// </summary>
            public override UnitAction Invoke(Unit unitArg)
            {
                // The list of unit results from collectAfterTemperatureLock is handed to
                // TemperatureIncrementDone. The same increment value is given for both of its last
                // two arguments.
                return WAkka.Common.CommonActions.bindBase<FSharpList<Unit>, Unit, Extra>(
                    new TemperatureIncrementDone(parent, parameters, wfActions, collectionDataRecv, attenuationType, progress, disableCameraLight, measurementId, temperatureIncrement),
                    collectAfterTemperatureLock<int>(parent, parameters, wfActions, collectionDataRecv, attenuationType, progress, disableCameraLight, measurementId, temperatureIncrement.contents, temperatureIncrement.contents));
            }
        }

        /// <summary>
        /// Continuation that throws away the result of the ramp and ends the continuous-measurement
        /// branch with unit.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnitAfterMeasurement : FSharpFunc<Unit, UnitAction>
        {
            internal ReturnUnitAfterMeasurement()
            {
            }

            public override UnitAction Invoke(Unit unitArg)
            {
                // In C#, the F# unit value is null, so this returns unit.
                return WAkka.EventSourced.actor.Return<Unit, Extra>(null);
            }

            /// <summary>
            /// Holds no state, so one shared instance serves every bind.
            /// </summary>
            internal static readonly ReturnUnitAfterMeasurement Instance = new ReturnUnitAfterMeasurement();
        }

        /// <summary>
        /// Receives the target temperature produced by SetContinuousTemperatureTarget and starts
        /// the temperature ramp from that point.
        /// </summary>
        [Serializable]
        internal sealed class RunContinuousMeasurement : FSharpFunc<FSharpOption<double>, UnitAction>
        {
            public IActorRefFactory parent;
            public PlateMeasurementTypes.PlateMeasurementParameters parameters;
            public WorkflowActions.IWorkflowActions wfActions;
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public LaserAndAttenuation.AttenuationType attenuationType;
            /// <summary>
            /// The same ref cell is passed on to every step, so the id changes made by one
            /// measurement are visible to the next.
            /// </summary>
            public FSharpRef<int> measurementId;
            public IActorRef<Progress.MeasProgress> progress;
            /// <summary>
            /// An action value built by MeasureWithProgress. It is only passed along here, not run.
            /// </summary>
            public UnitAction disableCameraLight;

            internal RunContinuousMeasurement(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, LaserAndAttenuation.AttenuationType attenuationType, FSharpRef<int> measurementId, IActorRef<Progress.MeasProgress> progress, UnitAction disableCameraLight)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.attenuationType = attenuationType;
                this.measurementId = measurementId;
                this.progress = progress;
                this.disableCameraLight = disableCameraLight;
            }

            /// <summary>
            /// targetTemp is accepted so this can bind after ReturnTargetTemperature, but it is not
            /// used.
            /// </summary>
            public override UnitAction Invoke(FSharpOption<double> targetTemp)
            {
                // A fresh counter starting at 0 on each Invoke, so counting restarts if this
                // continuation runs again.
                var stepCounter = new FSharpRef<int>(0);
                // The last argument is null, which is None for an F# option.
                return WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(
                    ReturnUnitAfterMeasurement.Instance,
                    rampToNextTemperature(parent, parameters, wfActions, collectionDataRecv, attenuationType, progress, disableCameraLight, measurementId, stepCounter, null));
            }
        }

        /// <summary>
        /// Passes the target option through unchanged, so the result of
        /// performSetTargetWithoutLocking reaches RunContinuousMeasurement.
        /// </summary>
        [Serializable]
        internal sealed class ReturnTargetTemperature : FSharpFunc<FSharpOption<double>, TargetAction>
        {
            internal ReturnTargetTemperature()
            {
            }

            public override TargetAction Invoke(FSharpOption<double> targetTemp)
            {
                return WAkka.EventSourced.actor.Return<FSharpOption<double>, Extra>(targetTemp);
            }

            internal static readonly ReturnTargetTemperature Instance = new ReturnTargetTemperature();
        }

        [Serializable]
        internal sealed class SetContinuousTemperatureTarget : FSharpFunc<Unit, TargetAction>
        {
            public WorkflowActions.IWorkflowActions wfActions;
            public UserParameters.PlateUserParameters userParams;
            public UserParameters.TemperatureTarget target;
            /// <summary>
            /// Comes from Item1 of Temperature.calculateTempRampRate.
            /// </summary>
            public double rampRate;

            internal SetContinuousTemperatureTarget(WorkflowActions.IWorkflowActions wfActions, UserParameters.PlateUserParameters userParams, UserParameters.TemperatureTarget target, double rampRate)
            {
                this.wfActions = wfActions;
                this.userParams = userParams;
                this.target = target;
                this.rampRate = rampRate;
            }

            /// <summary>
            /// Runs only after changeStartingTemp has finished. The log line and the setpoint
            /// therefore appear after any initial lock, not when the plan is built.
            /// </summary>
            public override TargetAction Invoke(Unit unitVar)
            {
                // The format string has two %P() holes, filled in order with endingTemperature and
                // rampRate.
                Private.log.Info(
                    PrintfModule.PrintFormatToStringThen<string>(
                        new PrintfFormat<string, Unit, string, string, Tuple<double, double>>(
                            "Setting temperature target of %P() with ramp rate %P()",
                            new object[] { target.endingTemperature, rampRate },
                            null)));
                // Unlike the no-ramp path, the rate is given as Some(rampRate) here, and the
                // target is the ramp's ending temperature rather than the starting one.
                return WAkka.Common.CommonActions.bindBase<FSharpOption<double>, FSharpOption<double>, Extra>(
                    ReturnTargetTemperature.Instance,
                    Temperature.performSetTargetWithoutLocking(wfActions, userParams.n2PurgeAlwaysOn, target.endingTemperature, FSharpOption<double>.Some(rampRate)));
            }
        }

        /// <summary>
        /// Continuation that turns the result of StopMonitoringState into unit.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnitAfterMonitoringStop : FSharpFunc<Unit, UnitAction>
        {
            internal ReturnUnitAfterMonitoringStop()
            {
            }

            public override UnitAction Invoke(Unit unitArg)
            {
                return WAkka.EventSourced.actor.Return<Unit, Extra>(null);
            }

            internal static readonly ReturnUnitAfterMonitoringStop Instance = new ReturnUnitAfterMonitoringStop();
        }

        /// <summary>
        /// Bound after performInitialTempLock in the continuous path, so it runs once the starting
        /// temperature has been handled.
        /// </summary>
        [Serializable]
        internal sealed class StopTemperatureMonitoring : FSharpFunc<Unit, UnitAction>
        {
            public WorkflowActions.IWorkflowActions wfActions;
            public UserParameters.PlateUserParameters userParams;

            internal StopTemperatureMonitoring(WorkflowActions.IWorkflowActions wfActions, UserParameters.PlateUserParameters userParams)
            {
                this.wfActions = wfActions;
                this.userParams = userParams;
            }

            public override UnitAction Invoke(Unit unitArg)
            {
                // Passes two state elements to StopMonitoringState: TemperatureLocked(true) and
                // the user's startingTemperature as TemperatureTarget.
                return WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(
                    ReturnUnitAfterMonitoringStop.Instance,
                    wfActions.StopMonitoringState(
                        ListModule.OfArray(
                            new InstrumentSettings.StateElement[]
                            {
                                InstrumentSettings.StateElement.NewTemperatureLocked(true),
                                InstrumentSettings.StateElement.NewTemperatureTarget(userParams.startingTemperature)
                            }
                        )
                    ));
            }
        }

        /// <summary>
        /// Builds the whole measurement once the progress actor ref is known, then chains
        /// StopMonitoringAndFinish after it.
        /// </summary>
        [Serializable]
        internal sealed class MeasureWithProgress : FSharpFunc<IActorRef<Progress.MeasProgress>, UnitAction>
        {
            public IActorRefFactory parent;
            public PlateMeasurementTypes.PlateMeasurementParameters parameters;
            public IActorRef<PlateMeasurementTypes.CollectionMsg> recv;
            public WorkflowActions.IWorkflowActions wfActions;
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public LaserAndAttenuation.AttenuationType attenuationType;
            public UserParameters.PlateUserParameters userParams;
            public FSharpRef<int> measurementId;

            internal MeasureWithProgress(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, IActorRef<PlateMeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, LaserAndAttenuation.AttenuationType attenuationType, UserParameters.PlateUserParameters userParams, FSharpRef<int> measurementId)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.recv = recv;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.attenuationType = attenuationType;
                this.userParams = userParams;
                this.measurementId = measurementId;
            }

            public override UnitAction Invoke(IActorRef<Progress.MeasProgress> progress)
            {
                // Only builds the action here. The step closures that receive it decide if and
                // when it runs.
                UnitAction disableCameraLight;
                // Light control needs a camera. Without one, a no-op action is used so every step
                // can still bind it the same way.
                if (parameters.bhx.camera != null)
                {
                    // Turns off both the top light and the camera light in a single SetState call,
                    // then turns the result into unit.
                    disableCameraLight = WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(
                        ReturnUnit.Instance,
                        wfActions.SetState(
                            ListModule.OfArray(
                                new InstrumentSettings.Settings[]
                                {
                                    InstrumentSettings.Settings.NewEnableTopLight(false),
                                    InstrumentSettings.Settings.NewEnableCameraLight(false)
                                }
                            )
                        ));
                }
                else
                {
                    Private.log.Debug("Camera actions not available, lights cannot be disabled");
                    // Zero is an action that does nothing and yields unit.
                    disableCameraLight = WAkka.EventSourced.actor.Zero<Extra>();
                }

                // Holds progress, so the finish step can report to the same progress actor that
                // the steps use.
                var finishMeasurement = new StopMonitoringAndFinish(parameters, wfActions, progress);
                var temperatureRamp = userParams.temperatureRamp;
                UnitAction measurement;
                // Discrete increments take precedence. Continuous ramps are handled next, and any
                // other ramp value falls through to a single collection at the starting
                // temperature.
                if (temperatureRamp is UserParameters.TemperatureRamp.DiscreteTempIncrement discrete)
                {
                    var target = discrete.Item;
                    // Each element of this list becomes one RunDiscreteTemperatureStep call, in
                    // list order.
                    var steps = Temperature.getDiscreteTemperatureSteps(userParams, target);
                    // One counter is shared by every RunDiscreteTemperatureStep call in this run,
                    // so each step sees the count left by the steps before it.
                    var stepCounter = new FSharpRef<int>(0);
                    // mapList collects one unit per step. ignoreResult drops that list so the
                    // branch yields unit like the other two branches.
                    measurement = WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(
                        ReturnUnit.Instance,
                        WAkka.Common.CommonActions.ignoreResult<FSharpList<Unit>, Extra>(
                            WAkka.EventSourced.mapList<Temperature.DiscreteTempStepType, Unit, WAkka.EventSourced.NoSnapshotExtra>(
                                new RunDiscreteTemperatureStep(parent, parameters, recv, wfActions, collectionDataRecv, attenuationType, userParams, measurementId, progress, disableCameraLight, stepCounter),
                                steps)));
                }
                else if (temperatureRamp is UserParameters.TemperatureRamp.ContinuousTempRamp continuous)
                {
                    var target = continuous.Item;
                    // Only the first element of the returned tuple, the rate, is used.
                    var rampRate = Temperature.calculateTempRampRate(userParams, attenuationType, target).Item1;
                    var runMeasurement = new RunContinuousMeasurement(parent, parameters, wfActions, collectionDataRecv, attenuationType, measurementId, progress, disableCameraLight);
                    var setTarget = new SetContinuousTemperatureTarget(wfActions, userParams, target, rampRate);

                    // Ramp directly to the starting temperature first, unless asked to leave the temperature as is
                    UnitAction changeStartingTemp;
                    // When waiting for a lock, the initial lock runs first. Its option result is
                    // discarded, and StopTemperatureMonitoring then runs before the ramp target is
                    // set.
                    if (userParams.waitForInitialTempLock)
                    {
                        changeStartingTemp = WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(
                            new StopTemperatureMonitoring(wfActions, userParams),
                            WAkka.Common.CommonActions.ignoreResult<FSharpOption<double>, Extra>(
                                Temperature.performInitialTempLock(wfActions, userParams.n2PurgeAlwaysOn, userParams.startingTemperature, recv)));
                    }
                    else
                    {
                        changeStartingTemp = WAkka.EventSourced.actor.Zero<Extra>();
                    }

                    // Order of execution: changeStartingTemp, then setTarget, then
                    // ReturnTargetTemperature, then runMeasurement with that target.
                    measurement = WAkka.Common.CommonActions.bindBase<FSharpOption<double>, Unit, Extra>(
                        runMeasurement,
                        WAkka.Common.CommonActions.bindBase<Unit, FSharpOption<double>, Extra>(setTarget, changeStartingTemp));
                }
                else
                {
                    // Receives the option that the starting-temperature action yields.
                    var measureAtTemperature = new CollectAtInitialTemperature(parent, parameters, wfActions, collectionDataRecv, attenuationType, measurementId, progress, disableCameraLight);
                    TargetAction reachStartingTemp;
                    if (userParams.waitForInitialTempLock)
                    {
                        // Unlike the continuous path, the lock result is kept and passed on to
                        // CollectAtInitialTemperature.
                        reachStartingTemp = Temperature.performInitialTempLock(wfActions, userParams.n2PurgeAlwaysOn, userParams.startingTemperature, recv);
                    }
                    else
                    {
                        // A null rate (None) is passed here, while the continuous path passes
                        // Some(rampRate).
                        reachStartingTemp = Temperature.performSetTargetWithoutLocking(wfActions, userParams.n2PurgeAlwaysOn, userParams.startingTemperature, null);
                    }
                    measurement = WAkka.Common.CommonActions.bindBase<FSharpOption<double>, Unit, Extra>(measureAtTemperature, reachStartingTemp);
                }

                // Measurement first, then StopMonitoringAndFinish, and the chain yields unit.
                return WAkka.Common.CommonActions.bindBase<Unit, Unit, Extra>(finishMeasurement, measurement);
            }
        }

        /// <summary>
        /// Creates the progress actor under whatever factory Invoke is given, not a stored one.
        /// </summary>
        [Serializable]
        internal sealed class SpawnProgressActor : FSharpFunc<IActorRefFactory, IActorRef<Progress.MeasProgress>>
        {
            public PlateMeasurementTypes.PlateMeasurementParameters parameters;
            public IActorRef<PlateMeasurementTypes.CollectionMsg> recv;
            /// <summary>
            /// Given to progressActor, of type IActorRef&lt;Progress.ProgressStopped&gt;.
            /// </summary>
            public IActorRef<Progress.ProgressStopped> self;

            internal SpawnProgressActor(PlateMeasurementTypes.PlateMeasurementParameters parameters, IActorRef<PlateMeasurementTypes.CollectionMsg> recv, IActorRef<Progress.ProgressStopped> self)
            {
                this.parameters = parameters;
                this.recv = recv;
                this.self = self;
            }

            /// <summary>
            /// The string "progress" and the stored parameters and recv are passed straight to
            /// Progress.progressActor.
            /// </summary>
            public override IActorRef<Progress.MeasProgress> Invoke(IActorRefFactory parent)
            {
                return Progress.progressActor<string>(parent, self, "progress", parameters, recv);
            }
        }

        [Serializable]
        internal sealed partial class cs : FSharpFunc<Unit, UnitAction>
        {
            /// <summary>
            /// cs holds the arguments of MeasureWithProgress apart from measurementId, plus self,
            /// which SpawnProgressActor needs.
            /// </summary>
            public IActorRefFactory parent;
            public PlateMeasurementTypes.PlateMeasurementParameters parameters;
            public IActorRef<PlateMeasurementTypes.CollectionMsg> recv;
            public WorkflowActions.IWorkflowActions wfActions;
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            /// <summary>
            /// Of type IActorRef&lt;Progress.ProgressStopped&gt;, the same type SpawnProgressActor
            /// takes for its self argument.
            /// </summary>
            public IActorRef<Progress.ProgressStopped> self;
            public LaserAndAttenuation.AttenuationType attenuationType;
            /// <summary>
            /// Its temperatureRamp, startingTemperature, waitForInitialTempLock and n2PurgeAlwaysOn
            /// values are what MeasureWithProgress uses to choose and build a path.
            /// </summary>
            public UserParameters.PlateUserParameters userParams;

            internal cs(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, IActorRef<PlateMeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, IActorRef<Progress.ProgressStopped> self, LaserAndAttenuation.AttenuationType attenuationType, UserParameters.PlateUserParameters userParams)
            {
                this.parent = parent;
                this.parameters = parameters;
                this.recv = recv;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.self = self;
                this.attenuationType = attenuationType;
                this.userParams = userParams;
            }
        }
    }
}
