/*
 * Builds the measurement workflow as chained event-sourced actions: optional pressurization, then
 * collection, then post-collection settings, plus the temperature-lock and equilibration steps.
 * Each step is joined with bindBase, which runs its second argument first and passes control to
 * the continuation given as its first argument. So nested bindBase calls read inside-out: the
 * innermost action happens first. Progress is reported as percentages in CollectionMsg values told
 * to the recv actor, both at each step's start and from callbacks during waits.
 */
using System;
using Akka.Actor;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using TORRETO.DynamoCore.Daemon;

using static WAkka.Common.CommonActions;
using EsExtra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using EsAction = WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class MeasurementProgram
    {
        internal static partial class Common
        {
            // Post-collection settings, applied after all state monitoring is stopped
            internal static EsAction acFinishCollection(
                MeasurementTypes.MeasurementParameters parameters,
                WorkflowActions.IWorkflowActions wfActions)
            {
                log.Info("Done Collecting measurements");

                var finalSettings = makePostCollectionSettings(parameters);
                // With no post-collection settings, monitoring is stopped and nothing further
                // happens.
                if (finalSettings.Length > 0)
                {
                    // Runs inside-out: stop all state monitoring, then apply the settings, then
                    // run afterPostCollectionSettings on the same list.
                    return bindBase(afterPostCollectionSettings(finalSettings),
                        bindBase(setPostCollectionSettings(wfActions, finalSettings),
                            wfActions.StopMonitoringStateAll()));
                }
                return wfActions.StopMonitoringStateAll();
            }

            internal static EsAction acCollectAndFinish(
                MeasurementTypes.MeasurementParameters parameters,
                WorkflowActions.IWorkflowActions wfActions,
                FSharpFunc<Unit, EsAction> doCollection)
            {
                // Wrapped as a continuation so the finishing actions are only built after
                // doCollection's action has finished.
                var acFinished = FuncConvert.FromFunc((Unit _) => acFinishCollection(parameters, wfActions));
                // doCollection is invoked with null, the unit value in F#, to get the collection
                // action that runs before finishing.
                return bindBase(acFinished, doCollection.Invoke(null));
            }

            internal static EsAction acPressurizeAndCollect(
                MeasurementTypes.MeasurementParameters parameters,
                Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv,
                WorkflowActions.IWorkflowActions wfActions,
                FSharpFunc<Unit, EsAction> doCollection)
            {
                // Collection and finishing come after pressurization, or immediately if it is
                // skipped.
                var acCollect = FuncConvert.FromFunc((Unit _) => acCollectAndFinish(parameters, wfActions, doCollection));

                EsAction acPressurize;
                if (parameters.userParameters.pressurize)
                {
                    // The requested state is a one-element F# list holding only the Pressurize
                    // setting.
                    var acSetPressurize = wfActions.SetState(
                        FSharpList<InstrumentSettings.Settings>.Cons(
                            InstrumentSettings.Settings.NewPressurizationState(DaemonTypes.PressureState.Pressurize),
                            FSharpList<InstrumentSettings.Settings>.Empty));
                    // Ends the pressurize chain with a plain unit result, so acCollect's
                    // continuation receives unit either way.
                    var acPressurizeDone = FuncConvert.FromFunc((Unit _) => WAkka.EventSourced.actor.Return<Unit, EsExtra>(null));
                    var acPressurizeAfterSet = FuncConvert.FromFunc((Unit _) => pressurize(recv, wfActions));
                    // Order: set the pressurization state, then wait in pressurize, then return
                    // unit.
                    acPressurize = bindBase(acPressurizeDone, bindBase(acPressurizeAfterSet, acSetPressurize));
                }
                else
                {
                    // With pressurization turned off, an empty action lets acCollect run at once.
                    acPressurize = WAkka.EventSourced.actor.Zero<EsExtra>();
                }
                return bindBase(acCollect, acPressurize);
            }

            internal static EsAction pressurize(
                Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv,
                WorkflowActions.IWorkflowActions wfActions)
            {
                var pressurizationProgress = FuncConvert.FromAction((TimeSpan elapsed, TimeSpan duration) =>
                {
                    // Percentage of the wait elapsed; for example 4 s of the 16 s delay gives 25.
                    var progress = elapsed.TotalSeconds / duration.TotalSeconds * 100.0;
                    // Told from the delay callback rather than sent as a workflow action, with the
                    // current actor as sender if there is one, otherwise no sender.
                    recv.Tell(MeasurementTypes.CollectionMsg.NewPressurizationProgress(progress), ActorCell.GetCurrentSelfOrNoSender());
                });

                var acPressurizationDone = FuncConvert.FromFunc((Unit _) =>
                {
                    log.Info("Pressurization done");
                    return WAkka.EventSourced.actor.Zero<EsExtra>();
                });

                var acWaitForPressurization = FuncConvert.FromFunc((Unit _) =>
                    bindBase(acPressurizationDone, wfActions.Delay(TimeSpan.FromSeconds(16.0), pressurizationProgress)));

                // A 0% progress message goes out first so the receiver sees pressurization start
                // before the fixed 16 second delay and its progress callbacks.
                return bindBase(acWaitForPressurization,
                    send<MeasurementTypes.CollectionMsg, EsExtra>(recv, MeasurementTypes.CollectionMsg.NewPressurizationProgress(0.0)));
            }

            internal static EsAction acEquilibrateAndWaitForLock(
                MeasurementTypes.MeasurementParameters parameters,
                Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv,
                WorkflowActions.IWorkflowActions wfActions)
            {
                var acIfTemperatureLocked = FuncConvert.FromFunc((Unit _) => acEquilibrate(parameters, recv, wfActions));
                // Monitoring is started with the expected TemperatureLocked(true) state and
                // StateChangeError as its error type. acEquilibrate runs only after this action
                // completes.
                return bindBase(acIfTemperatureLocked,
                    wfActions.StartMonitoringState(
                        WorkflowTypes.WorkflowErrorType.StateChangeError,
                        FSharpList<InstrumentSettings.StateElement>.Cons(
                            InstrumentSettings.StateElement.NewTemperatureLocked(true),
                            FSharpList<InstrumentSettings.StateElement>.Empty)));
            }

            internal static EsAction acEquilibrate(
                MeasurementTypes.MeasurementParameters parameters,
                Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv,
                WorkflowActions.IWorkflowActions wfActions)
            {
                log.Info("Temperature locked");

                // An equilibration time of zero or less skips the wait and sends no equilibration
                // progress.
                if (parameters.userParameters.equilibrationTime > 0.0)
                {
                    var acWaitForTemperatureProgress = FuncConvert.FromFunc((Unit _) => acWaitForEquilibration(parameters, recv, wfActions));
                    // A 0% message is sent before the timed wait begins.
                    return bindBase(acWaitForTemperatureProgress,
                        send<MeasurementTypes.CollectionMsg, EsExtra>(recv, MeasurementTypes.CollectionMsg.NewEquilibrationProgress(0.0)));
                }
                return WAkka.EventSourced.actor.Zero<EsExtra>();
            }

            internal static EsAction acWaitForEquilibration(
                MeasurementTypes.MeasurementParameters parameters,
                Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv,
                WorkflowActions.IWorkflowActions wfActions)
            {
                var equilibrationProgress = FuncConvert.FromAction((TimeSpan elapsed, TimeSpan duration) =>
                {
                    // For example, 30 s elapsed of a 120 s equilibration time gives 25.
                    var progress = elapsed.TotalSeconds / duration.TotalSeconds * 100.0;
                    recv.Tell(MeasurementTypes.CollectionMsg.NewEquilibrationProgress(progress), ActorCell.GetCurrentSelfOrNoSender());
                });

                var acEquilibrationDone = FuncConvert.FromFunc((Unit _) =>
                {
                    log.Info("Equilibration done");
                    return WAkka.EventSourced.actor.Zero<EsExtra>();
                });

                // The delay length is the user's equilibrationTime in seconds, and the log line
                // runs after the delay finishes.
                return bindBase(acEquilibrationDone,
                    wfActions.Delay(TimeSpan.FromSeconds(parameters.userParameters.equilibrationTime), equilibrationProgress));
            }

            // Progress towards the target temperature, from the initial to the current temperature
            internal static FSharpFunc<double, FSharpFunc<double, Unit>> tempLockProgress(
                MeasurementTypes.MeasurementParameters parameters,
                Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv)
            {
                // Curried as init then cur, so callers pass the starting temperature and then each
                // current reading.
                return FuncConvert.FromAction((double init, double cur) =>
                {
                    // Distances are absolute, so the same formula works whether the target is
                    // above or below the starting temperature.
                    var remaining = Math.Abs(parameters.userParameters.temperature - cur);
                    var total = Math.Abs(parameters.userParameters.temperature - init);
                    double progress;
                    // A zero total means the start was already at the target, so progress is 100
                    // and division by zero is avoided. Otherwise, with target 37, start 25 and
                    // current 31, remaining 6 of 12 gives 50. Drifting away, to 19, gives -50,
                    // which is clamped to 0. Overshooting the target to 40 gives 75, and the
                    // result never exceeds 100.
                    if (total == 0.0)
                        progress = 100.0;
                    else
                        progress = Math.Max(0.0, 100.0 - remaining / total * 100.0);
                    recv.Tell(MeasurementTypes.CollectionMsg.NewTempLockProgress(progress), ActorCell.GetCurrentSelfOrNoSender());
                });
            }
        }
    }
}
