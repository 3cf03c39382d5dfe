/*
 * Builds the actor program that measures a plate and the pieces it is made of. program gets the
 * running actor, runs the workflow setup, then spawns a progress child and runs the measurements.
 * The work nests in three levels, each built with mapList over an index list from upTo or over the
 * well list: scans at one temperature step, wells within a scan, and measurements within a well.
 * Each measurement is built by aok and followed by a stage-moved check. All levels share one
 * FSharpRef<int> measurementId cell, created at 0 in cs.Invoke. Progress travels as MeasProgress
 * messages to the child, which turns them into CollectionMsg progress for recv.
 */
using System;
using System.Diagnostics;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using Extra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using UnitAction = WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>;
using ListAction = WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.Unit>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>;
using WellParameters = TORRETO.DynamoCore.Common.UserParameters.WellParameters;
using Position = TORRETO.DynamoCore.Instrument.PlateTypes.Position;

namespace TORRETO.DynamoCore.Collection
{
    /// <summary>
    /// Written new: the plate measurement program's functions and closure halves that
    /// its pieces call and no piece has. The plate is measured scan by scan (numberOfScans), each
    /// scan well by well (wellsParameters: move, set laser and attenuation, measure), each well
    /// numberOfMeasurements times; temperature ramps repeat the scans per temperature step.
    /// </summary>
    public static partial class PlateMeasurementProgram
    {
        /// <summary>
        /// The program: starts door monitoring and the workflow (setupWorkflow), then the progress
        /// child (which reports ProgressStopped back to this actor) and the measurements.
        /// </summary>
        internal static UnitAction program(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters,
            IActorRef<PlateMeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions,
            IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv)
        {
            var userParams = parameters.userParameters;
            // The attenuation type is derived once from the user parameters here and passed down
            // through cs to every scan, well and measurement closure.
            var attenuationType = LaserAndAttenuation.getAttenuationType(userParams);
            // getActor is bound first so self is the actor running this program. It is retyped to
            // ProgressStopped so the progress child can report back to it. cs runs only after
            // setupWorkflow has completed, so the workflow is set up before any progress child or
            // measurement exists.
            return bindBase(FSharpFunc<IActorRef<object>, UnitAction>.FromConverter(self =>
                    bindBase(new cs(parent, parameters, recv, wfActions, collectionDataRecv, self.Retype<Progress.ProgressStopped>(), attenuationType, userParams),
                        Progress.setupWorkflow(parameters, recv, wfActions))),
                getActor<object, Extra>());
        }

        /// <summary>All scans at one temperature step; logs the step when they are done.</summary>
        internal static ListAction collectAfterTemperatureLock<TTargetTemp>(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters,
            WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,
            LaserAndAttenuation.AttenuationType attenuationType, IActorRef<Progress.MeasProgress> progress, UnitAction disableCameraLight,
            FSharpRef<int> measurementId, TTargetTemp targetTemp, int tempIncrement)
        {
            // This is the last scan index, not a count. For example, 3 scans give 2, and upTo(2)
            // yields [0;1;2]. Zero scans give -1, so the list is empty and no scan runs at this
            // step. The same value is also passed to each plateMeasurement.
            int maxNumberOfScans = parameters.userParameters.numberOfScans - 1;
            // LogTempStepDone is bound after the mapList over all scan numbers, so the temperature
            // step is logged only once every scan at that step has finished.
            return bindBase(new LogTempStepDone<TTargetTemp, int>(targetTemp, tempIncrement),
                WAkka.EventSourced.mapList<int, Unit, WAkka.EventSourced.NoSnapshotExtra>(
                    FSharpFunc<int, UnitAction>.FromConverter(scanNum =>
                        plateMeasurement<int>(parent, parameters, wfActions, collectionDataRecv, attenuationType, progress, disableCameraLight,
                            measurementId, tempIncrement, maxNumberOfScans, scanNum)),
                    upTo(maxNumberOfScans)));
        }

        /// <summary>One temperature increment of a continuous ramp (TemperatureRampStep).</summary>
        internal static UnitAction rampToNextTemperature(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters,
            WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,
            LaserAndAttenuation.AttenuationType attenuationType, IActorRef<Progress.MeasProgress> progress, UnitAction disableCameraLight,
            FSharpRef<int> measurementId, FSharpRef<int> temperatureIncrement, Unit unitVar) =>
            new TemperatureRampStep(parent, parameters, wfActions, collectionDataRecv, attenuationType, progress, disableCameraLight,
                measurementId, temperatureIncrement).Invoke(null);

        /// <summary>One scan: every well of wellsParameters in turn (MeasureWell).</summary>
        internal static ListAction plateMeasurementCore<TIncrement>(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters,
            WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,
            LaserAndAttenuation.AttenuationType attenuationType, IActorRef<Progress.MeasProgress> progress, UnitAction disableCameraLight,
            FSharpRef<int> measurementId, int scanNum, TIncrement tempIncrement) =>
            WAkka.EventSourced.mapList<WellParameters, Unit, WAkka.EventSourced.NoSnapshotExtra>(
                new MeasureWell<TIncrement>(parent, parameters, wfActions, collectionDataRecv, attenuationType, progress, disableCameraLight,
                    measurementId, scanNum, tempIncrement),
                parameters.userParameters.wellsParameters);

        /// <summary>One well: numberOfMeasurements measurements (MeasurementAcquisition).</summary>
        internal static ListAction plateMeasureWell<TIncrement>(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters,
            WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,
            LaserAndAttenuation.AttenuationType attenuationType, IActorRef<Progress.MeasProgress> progress, UnitAction disableCameraLight,
            FSharpRef<int> measurementId, int scanNum, Position well, TIncrement tempIncrement)
        {
            // This is the last measurement index. For example, 4 measurements give 3, and upTo(3)
            // yields [0;1;2;3]. MeasurementAcquisition also receives the value, so each
            // acquisition step can compare its measNum against it.
            int maxNumberOfMeas = parameters.userParameters.numberOfMeasurements - 1;
            // mapList runs one MeasurementAcquisition per index in ascending order and collects
            // their unit results into the returned list.
            return WAkka.EventSourced.mapList<int, Unit, WAkka.EventSourced.NoSnapshotExtra>(
                new MeasurementAcquisition<TIncrement>(parent, parameters, wfActions, collectionDataRecv, attenuationType, progress,
                    disableCameraLight, measurementId, scanNum, well, tempIncrement, maxNumberOfMeas),
                upTo(maxNumberOfMeas));
        }

        /// <summary>0 .. last (empty when last is negative).</summary>
        private static FSharpList<int> upTo(int last)
        {
            // The list is built by prepending from last down to 0, so it comes out ascending. For
            // example, last = 2 conses 2, then 1, then 0, giving [0;1;2].
            var list = FSharpList<int>.Empty;
            // When last is negative the loop body never runs and the empty list is returned.
            for (int i = last; i >= 0; i--)
                list = FSharpList<int>.Cons(i, list);
            return list;
        }

        /// <summary>The plate settings set (and then monitored) when the workflow starts.</summary>
        internal static FSharpList<InstrumentSettings.Settings> makeSettings(TORRETO.DynamoCore.Common.UserParameters.PlateUserParameters userParams) =>
            ListModule.OfArray(new[]
            {
                InstrumentSettings.Settings.NewWellCount(userParams.wellCount),
                InstrumentSettings.Settings.NewLaserEnabled(true),
                InstrumentSettings.Settings.NewEnableN2Purge(userParams.n2PurgeAlwaysOn),
            });

        /// <summary>The settings applied after the final scan: laser off and the post-collection set point, each if asked for.</summary>
        internal static FSharpList<InstrumentSettings.Settings> makePostCollectionSettings(PlateMeasurementTypes.PlateMeasurementParameters parameters)
        {
            // A mutable list is used because either entry may be absent. The result can hold zero,
            // one or two settings, and the laser entry comes before the temperature target when
            // both are present.
            var settings = new System.Collections.Generic.List<InstrumentSettings.Settings>();
            if (parameters.userParameters.disableLaser)
                settings.Add(InstrumentSettings.Settings.NewLaserEnabled(false));
            // postCollectionSetPoint is an F# option, and None is represented as null, so this
            // test means "a set point was given".
            if (parameters.userParameters.postCollectionSetPoint != null)
                settings.Add(InstrumentSettings.Settings.NewTemperatureTarget(parameters.userParameters.postCollectionSetPoint.Value));
            // If neither disableLaser nor a set point is given, the result is the empty list.
            return ListModule.OfSeq(settings);
        }

        /// <summary>After SetStateWithError of the laser and attenuation settings: a failure is logged and the measurement goes on.</summary>
        [Serializable]
        internal sealed class eq : FSharpFunc<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, UnitAction>
        {
            /// <summary>
            /// The settings are kept only so the error log can show which settings failed.
            /// </summary>
            public FSharpList<InstrumentSettings.Settings> settings;

            internal eq(FSharpList<InstrumentSettings.Settings> settings) => this.settings = settings;

            /// <summary>
            /// The result of setting laser and attenuation arrives here. An error is logged but not
            /// propagated, because Zero is returned in both cases, so the following steps run
            /// regardless.
            /// </summary>
            public override UnitAction Invoke(FSharpResult<Unit, WorkflowTypes.WorkflowErrorType> res)
            {
                // The error value is interpolated into the log message alongside the settings.
                if (res.IsError)
                    Private.log.Error($"Failed to set laser and attenuation {settings}: {res.ErrorValue}");
                return WAkka.EventSourced.actor.Zero<Extra>();
            }
        }

        /// <summary>
        /// One measurement at a well: reports which measurement it is (MeasInfo), then collects
        /// numberOfAcquisitions DLS acquisitions, each reported as AcqDone; auto-leveling only when
        /// asked (the first measurement of a well with auto-leveling).
        /// </summary>
        internal static ActionBase<MeasurementTypes.MeasurementData, Extra> aok<a, TTempIncrement>(PlateMeasurementTypes.PlateMeasurementParameters parameters,
            WorkflowActions.IWorkflowActions wfActions, IActorRef<Progress.MeasProgress> progress, FSharpRef<int> measurementId,
            Position well, int measNum, int scanNum, bool useAutoLeveling, TTempIncrement tempIncrement)
        {
            var userParams = parameters.userParameters;
            // The id is read from the shared cell once, when the action is built. The same number
            // then names the child actor ("collect-" plus id) and identifies the measurement to
            // CollectMeasurement, so the two always match.
            int measId = measurementId.contents;
            // Scan, well, measurement index and temperature increment are logged so the id can be
            // tied back to its place in the plate run.
            Private.log.Info($"Collecting measurement {measId} (scan {scanNum}, well {well}, measurement {measNum}, temperature increment {tempIncrement})");
            // The acquisition index passed in is ignored. Each call tells progress AcqDone, with
            // the current actor as sender when one is running and no sender otherwise.
            var onAcqDone = FuncConvert.FromAction<int>(_ => progress.Tell(Progress.MeasProgress.AcqDone, ActorCell.GetCurrentSelfOrNoSender()));
            // The DLS parameters carry the acquisition count and time from the user parameters,
            // the AcqDone callback, and the auto-leveling flag wrapped as Some, so the flag is
            // always supplied explicitly.
            var dls = new MeasurementTypes.DlsCollectionParameters(parameters.ActorName($"collect-{measId}"), userParams.numberOfAcquisitions,
                userParams.acquisitionTime, onAcqDone, false, FSharpOption<ags<bool>>.Some(new ags<bool>(useAutoLeveling)));
            // MeasInfo (id, measurement index) is sent to progress first, and only then is the
            // collection started. The measurement data returned by CollectMeasurement becomes this
            // action's result.
            return bindBase(FSharpFunc<Unit, ActionBase<MeasurementTypes.MeasurementData, Extra>>.FromConverter(_ =>
                    wfActions.CollectMeasurement(measId.ToString(), new CollectMeasurement.MeasurementParameters(FSharpOption<MeasurementTypes.DlsCollectionParameters>.Some(dls), null, null))),
                send<Progress.MeasProgress, Extra>(progress, Progress.MeasProgress.NewMeasInfo(new Pair<int, int>(measId, measNum))));
        }

        /// <summary>
        /// After a collection: asks the stage monitor whether the stage moved while it ran (the
        /// answer is persisted) and if so reports StageMoved; the measurement goes on.
        /// </summary>
        internal static ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<T>> handleStageMovingDuringCollection<T>(StateMonitoring.StateMonitoringActor stageMovingMonitor,
            IActorRef<Progress.MeasProgress> progress)
        {
            // check is a simple, non-persisted action. It gets its own actor ref, sends that ref
            // to the monitor's act as the reply address, and then waits only for a
            // StateCheckResult, ignoring other messages.
            var check = bindBase(FSharpFunc<IActorRef<object>, ActionBase<StateMonitor.StateCheckResult, WAkka.Simple.SimpleExtra>>.FromConverter(self =>
                    bindBase(FSharpFunc<Unit, ActionBase<StateMonitor.StateCheckResult, WAkka.Simple.SimpleExtra>>.FromConverter(_ =>
                            WAkka.Simple.Actions.Receive.Only<StateMonitor.StateCheckResult>(null)),
                        send<IActorRef<StateMonitor.StateCheckResult>, WAkka.Simple.SimpleExtra>(stageMovingMonitor.act, self.Retype<StateMonitor.StateCheckResult>()))),
                getActor<object, WAkka.Simple.SimpleExtra>());
            // persistSimple runs check and stores its StateCheckResult as an event before the
            // continuation decides what to do with it.
            return bindBase(FSharpFunc<StateMonitor.StateCheckResult, ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<T>>>.FromConverter(res =>
                {
                    // When the stage stayed put, Zero is returned and nothing is sent, so the
                    // measurement continues silently.
                    if (!res.IsStateBad)
                        return WAkka.EventSourced.actor.Zero<WAkka.EventSourced.EventSourcedExtra<T>>();
                    // A warning is logged and progress receives StageMoved, but no error is
                    // raised, so the measurement chain goes on.
                    Private.log.Warn("Stage moved during collection");
                    return send<Progress.MeasProgress, WAkka.EventSourced.EventSourcedExtra<T>>(progress, Progress.MeasProgress.StageMoved);
                }),
                WAkka.EventSourced.Actions.persistSimple<StateMonitor.StateCheckResult, T>(check));
        }

        /// <summary>After the stage monitor is started: the collection at the well (doCollection).</summary>
        [Serializable]
        internal sealed class MoveAndCalculate<TIncrement> : FSharpFunc<StateMonitoring.StateMonitoringActor, UnitAction>
        {
            /// <summary>
            /// These fields are the state captured for one measurement at one well. The constructor
            /// copies them unchanged so Invoke can hand them to doCollection.
            /// </summary>
            public PlateMeasurementTypes.PlateMeasurementParameters parameters;
            public WorkflowActions.IWorkflowActions wfActions;
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public IActorRef<Progress.MeasProgress> progress;
            public FSharpRef<int> measurementId;
            public int scanNum;
            public Position well;
            public TIncrement tempIncrement;
            public int maxNumberOfMeas;
            public int measNum;
            public bool useAutoLeveling;

            internal MoveAndCalculate(PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions,
                IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, IActorRef<Progress.MeasProgress> progress, FSharpRef<int> measurementId,
                int scanNum, Position well, TIncrement tempIncrement, int maxNumberOfMeas, int measNum, bool useAutoLeveling)
            {
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.progress = progress;
                this.measurementId = measurementId;
                this.scanNum = scanNum;
                this.well = well;
                this.tempIncrement = tempIncrement;
                this.maxNumberOfMeas = maxNumberOfMeas;
                this.measNum = measNum;
                this.useAutoLeveling = useAutoLeveling;
            }

            /// <summary>
            /// The stage monitor arrives only as the Invoke argument, once it has been started. It
            /// is passed to doCollection together with the captured fields, so the collection can
            /// later ask the monitor whether the stage moved.
            /// </summary>
            public override UnitAction Invoke(StateMonitoring.StateMonitoringActor stageMovingMonitor) =>
                doCollection<TIncrement>(parameters, wfActions, measurementId, collectionDataRecv, progress, maxNumberOfMeas, measNum, scanNum, well,
                    tempIncrement, useAutoLeveling, stageMovingMonitor);
        }

        internal sealed partial class MeasureWell<TIncrement>
        {
            /// <summary>Reports the move to the well, then moves there (MoveToWellStep).</summary>
            public override UnitAction Invoke(WellParameters wellParams) =>
                bindBase(new MoveToWellStep<TIncrement>(parent, parameters, wfActions, collectionDataRecv, attenuationType, progress,
                        disableCameraLight, measurementId, scanNum, tempIncrement, wellParams),
                    send<Progress.MeasProgress, Extra>(progress, Progress.MeasProgress.NewMovingToWell(wellParams.well)));
        }

        internal sealed partial class CompletionStep
        {
            /// <summary>
            /// Returns unit and ends the chain; nothing further runs after this step.
            /// </summary>
            public override UnitAction Invoke(Unit unitVar) => WAkka.EventSourced.actor.Return<Unit, Extra>(null);
        }

        internal sealed partial class StopMonitoringAndFinish
        {
            /// <summary>
            /// The captured parameters, workflow actions and progress ref are what the finishing
            /// steps need after monitoring is stopped.
            /// </summary>
            public PlateMeasurementTypes.PlateMeasurementParameters parameters;
            public WorkflowActions.IWorkflowActions wfActions;
            public IActorRef<Progress.MeasProgress> progress;

            internal StopMonitoringAndFinish(PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, IActorRef<Progress.MeasProgress> progress)
            {
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.progress = progress;
            }
        }

        /// <summary>After all monitoring is stopped: the post-collection state and the progress stop.</summary>
        [Serializable]
        internal sealed class FinishMeasurements : FSharpFunc<Unit, UnitAction>
        {
            /// <summary>
            /// These are the same three values StopMonitoringAndFinish holds; they are forwarded
            /// unchanged to plateMeasurementFinish.
            /// </summary>
            public PlateMeasurementTypes.PlateMeasurementParameters parameters;
            public WorkflowActions.IWorkflowActions wfActions;
            public IActorRef<Progress.MeasProgress> progress;

            internal FinishMeasurements(PlateMeasurementTypes.PlateMeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, IActorRef<Progress.MeasProgress> progress)
            {
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.progress = progress;
            }

            /// <summary>
            /// Delegates to plateMeasurementFinish, which applies the post-collection state and
            /// stops progress, per the class summary.
            /// </summary>
            public override UnitAction Invoke(Unit unitVar) => plateMeasurementFinish(parameters, wfActions, progress);
        }

        internal sealed partial class cs
        {
            /// <summary>After setupWorkflow: the progress child, then the measurements with it.</summary>
            public override UnitAction Invoke(Unit unitVar) =>
                bindBase(new MeasureWithProgress(parent, parameters, recv, wfActions, collectionDataRecv, attenuationType, userParams, new FSharpRef<int>(0)),
                    createChild<IActorRef<Progress.MeasProgress>, Extra>(new SpawnProgressActor(parameters, recv, self)));
        }

        /// <summary>Moved from PlateMeasurementProgram.Temperature.cs (left out of the build): the
        /// lock-progress callback waitForTempLockWithProgress
        /// (PlateMeasurementProgram.TemperatureRampAndLock.cs) hands to WaitForTempLock.</summary>
        internal static partial class Temperature
        {
      /// <summary>
      /// Reports temperature-lock progress to the collecting actor, given the initial and current
      /// readings, as a percentage toward targetTemp.
      /// </summary>
      [Serializable]
      internal sealed class LockProgressReporter : OptimizedClosures.FSharpFunc<double, double, Unit>
      {
        /// <summary>
        /// The target the percentage is measured against. The same value is used for every reading
        /// this reporter receives.
        /// </summary>
        public double targetTemp;
        /// <summary>
        /// The actor that receives TempLockProgress messages.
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
        /// init is the reading when the wait began and cur is the latest reading; both are in the
        /// same units as targetTemp.
        /// </summary>
        public override Unit Invoke(double init, double cur)
        {
          // Absolute differences make the percentage independent of whether the run is heating or
          // cooling toward the target.
          double remaining = Math.Abs(this.targetTemp - cur);
          double startDistance = Math.Abs(this.targetTemp - init);
          // Progress is 100 minus the remaining distance as a percentage of the starting distance,
          // floored at 0. Example: target 37, init 25, cur 34 gives 100 - 3/12*100 = 75. A reading
          // that overshoots further from target than the start clamps to 0 rather than going
          // negative. When init already equals the target the divisor is zero, so 100 is reported
          // instead of dividing.
          double percent = startDistance == 0.0 ? 100.0 : Math.Max(0.0, 100.0 - remaining / startDistance * 100.0);
          // The computed percentage, from 0 to 100, is wrapped as TempLockProgress and told to
          // recv, with the current actor as sender when one is running.
          PlateMeasurementTypes.CollectionMsg collectionMsg = PlateMeasurementTypes.CollectionMsg.NewTempLockProgress(percent);
          ((Akkling.ActorRefs.ICanTell<PlateMeasurementTypes.CollectionMsg>)this.recv).Tell(collectionMsg, Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
          // null is how the F# unit value is represented, so this returns unit.
          return null;
        }
      }
        }

        internal static partial class Progress
        {
            /// <summary>Delay progress (elapsed, total) to recv as toMsg(percent elapsed).</summary>
            [Serializable]
            internal sealed class eg<T> : OptimizedClosures.FSharpFunc<TimeSpan, TimeSpan, Unit>
            {
                /// <summary>
                /// Target for the progress messages; the message type T is chosen by the caller
                /// through toMsg.
                /// </summary>
                public IActorRef<T> recv;
                /// <summary>
                /// Converts a percentage into the caller's message type. For example, it could wrap
                /// the value in a CollectionMsg.
                /// </summary>
                public FSharpFunc<double, T> toMsg;

                internal eg(IActorRef<T> recv, FSharpFunc<double, T> toMsg)
                {
                    this.recv = recv;
                    this.toMsg = toMsg;
                }

                public override Unit Invoke(TimeSpan elapsed, TimeSpan total)
                {
                    // The percentage is elapsed over total seconds times 100. For example, 30 s
                    // elapsed of 120 s total sends toMsg(25.0).
                    recv.Tell(toMsg.Invoke(elapsed.TotalSeconds / total.TotalSeconds * 100.0), ActorCell.GetCurrentSelfOrNoSender());
                    return null;
                }
            }

            /// <summary>ProgressState order: collectionInfo, numItems, measurementId, lastProgress.</summary>
            internal static int apw(ProgressState @this, ProgressState obj, Unit unitVar) =>
                apx(LanguagePrimitives.GenericComparer, @this, obj, obj, null);

            internal static int apx(System.Collections.IComparer comp, ProgressState @this, object obj, ProgressState other, Unit unitVar)
            {
                // A null other orders after any non-null state: this returns 1, so the non-null
                // state compares greater.
                if (other == null) return 1;
                // Fields are compared in order, and the first non-zero result decides.
                // collectionInfo uses the supplied comparer because it is not a primitive.
                int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._collectionInfo, other._collectionInfo);
                if (c != 0) return c;
                // numItems and measurementId are compared with their own CompareTo and are reached
                // only when the earlier fields tie.
                c = @this._numItems.CompareTo(other._numItems);
                if (c != 0) return c;
                c = @this._measurementId.CompareTo(other._measurementId);
                if (c != 0) return c;
                // lastProgress decides last, again through the comparer. Two states are equal only
                // when all four fields tie.
                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._lastProgress, other._lastProgress);
            }

            /// <summary>
            /// The progress child: folds the MeasProgress messages into CollectionMsg progress for
            /// recv (ProgressLoop) and tells parentRcv ProgressStopped when it stops. A well counts
            /// numberOfAcquisitions + 1 items per measurement.
            /// </summary>
            internal static IActorRef<MeasProgress> progressActor<T>(IActorRefFactory parent, IActorRef<ProgressStopped> parentRcv, string name,
                PlateMeasurementTypes.PlateMeasurementParameters parameters, IActorRef<PlateMeasurementTypes.CollectionMsg> recv)
            {
                var userParams = parameters.userParameters;
                // This is the number of progress items one well produces. For example, 3
                // measurements with 10 acquisitions each give 3 × 11 = 33. The cast to double
                // makes the product, and later ratios built from it, floating point.
                double totalItemsPerWell = (double)userParams.numberOfMeasurements * (userParams.numberOfAcquisitions + 1);
                // The child is spawned event-sourced under the given name. It starts from
                // ProgressState.Default(0, 0), and ProgressLoop folds each MeasProgress into that
                // state.
                return WAkka.Spawn.spawn<MeasProgress>(parent, WAkka.Common.Props.Named(name),
                    WAkka.Spawn.eventSourced(ProgressLoop<Unit, WAkka.EventSourced.NoSnapshotExtra>(parentRcv, recv, totalItemsPerWell, ProgressState.Default(0, 0))));
            }
        }
    }

    public static partial class PlateMeasurementWorkflow
    {
        /// <summary>Runs a plate measurement; recv gets its progress, each well's measurement and the end.</summary>
        public static IActorRef<Workflow.Cancel> start(IActorRefFactory parent, PlateMeasurementTypes.PlateMeasurementParameters parameters, IActorRef<PlateMeasurementTypes.CollectionMsg> recv) =>
            Workflow.runWorkflow(new Workflow.RunWorkflowParameters<PlateMeasurementTypes.CalculatedMeasurement, PlateMeasurementTypes.CollectionMsg, object>(
                parameters.ActorName("main"), parent, parameters.calculation, parameters.data, parameters.dataPub, parameters.state, parameters.actions,
                WorkflowStart.program<PlateMeasurementTypes.CalculatedMeasurement>((wfActions, collectionDataRecv) => PlateMeasurementProgram.program(parent, parameters, recv, wfActions, collectionDataRecv)),
                FSharpFunc<PlateMeasurementTypes.CalculatedMeasurement, PlateMeasurementTypes.CollectionMsg>.FromConverter(PlateMeasurementTypes.CollectionMsg.NewGotMeasurement),
                FSharpFunc<WorkflowTypes.WorkflowTerminatedEvent<PlateMeasurementTypes.CalculatedMeasurement>, PlateMeasurementTypes.CollectionMsg>.FromConverter(workflowToDls),
                WorkflowStart.calculations<PlateMeasurementTypes.CalculatedMeasurement>((wfActions, collectionData) => PlateMeasurementCalculations.performCalculations(parent, null, wfActions, collectionData)),
                null,
                WorkflowStart.cancelled<PlateMeasurementTypes.CalculatedMeasurement>(),
                recv));
    }
}
