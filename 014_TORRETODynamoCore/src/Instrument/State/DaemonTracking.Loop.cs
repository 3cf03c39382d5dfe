// Written new for the build: the Invoke bodies of the daemon tracker's closures that
// DaemonTracking.cs declares without them (setting up the maps of monitors, the initial trigger
// run and the message dispatch of the tracking loop). Written from the closures they hand on to.
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static TORRETO.DynamoCore.Instrument.State.DaemonTracking.Private;
using CommonActions = WAkka.Common.CommonActions;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using SliceElement = TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement;
using DataMsg = TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg;
using SlicePayload = TORRETO.DynamoCore.Daemon.Streaming.Slices.SlicePayload;
using RunActions = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using CommandSent = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.CommandSent;
using Change = TORRETO.DynamoCore.Instrument.State.Messages.Change;

namespace TORRETO.DynamoCore.Instrument.State
{
    internal static partial class DaemonTracking
    {
        internal sealed partial class SliceElementToString
        {
            /// <summary>
            /// The log line uses this through a method group to turn each slice element into text.
            /// </summary>
            public override string Invoke(SliceElement element) => element.ToString();
        }

        internal sealed partial class ChangeToString
        {
            public override string Invoke(Change change) => change.ToString();
        }

        /// <summary>Runs the given triggers once (no retry count yet).</summary>
        internal static ActionBase<State, SimpleExtra> cli<R, State, I>(IActorRef<FSharpList<Change>> changeReceiver, WAkka.Common.Logger log, bool forceChanges, FSharpList<Monitors.IAlarmTriggerMonitor<R, State, I>> triggers, State state)
        {
            // The retry count is fixed at 0. forceChanges, the triggers and the state pass through
            // unchanged.
            return runTriggersWithRetries<R, State, I>(changeReceiver, log, forceChanges, 0, triggers, state);
        }

        internal sealed partial class SetUpTracking<triggerResult, state, triggerInfo>
        {
            /// <summary>
            /// With the daemon's alarm names and slice elements: indexes the alarm monitors and
            /// alarm triggers by alarm number, sorts out the command and polling triggers, creates
            /// the data monitor, then subscribes to the data stream under its own reference.
            /// </summary>
            public override ActionBase<Unit, SimpleExtra> Invoke(Tuple<string[], SliceElement[]> alarmInfo)
            {
                string[] alarms = alarmInfo.Item1;
                SliceElement[] elements = alarmInfo.Item2;
                // The joined string is built before the call whatever the log level. With no
                // elements, the line ends right after the colon.
                log.Debug("Slice elements: " + string.Join(", ", elements.Select(SliceElementToString.Instance.Invoke)));
                // Choose drops alarms that yield no monitor. When two entries share an alarm
                // number, Map.ofSeq keeps the last one.
                FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors = MapModule.OfSeq(SeqModule.Choose(AlarmMonitorOptionIdentity<state>.Instance, new IndexedAlarmMonitors<triggerResult, state, triggerInfo>(monitors, log, alarms, null, 0, null)));
                FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers = MapModule.OfSeq(SeqModule.Choose(AlarmTriggerOptionIdentity<triggerResult, state, triggerInfo>.Instance, new IndexedAlarmTriggers<triggerResult, state, triggerInfo>(monitors, alarms, null, 0, null)));
                // Command triggers keep the order of monitors.triggers, and the Filter on a sent
                // command keeps that order too.
                FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers = ListModule.OfSeq(monitors.triggers.Where(t => t.Trigger.IsCommand));
                // A polling trigger's position in this array is the triggerIndex its ticks carry,
                // so the array must not be reordered or filtered once ticks refer to it. The cast
                // cannot fail because of the IsPolling filter just above.
                PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers = monitors.triggers
                    .Where(t => t.Trigger.IsPolling)
                    .Select(t => new PollingTriggerInfo<triggerResult, state, triggerInfo>(((Monitors.Trigger.Polling)t.Trigger).period, t))
                    .ToArray();
                FSharpResult<Monitors.IDataSliceMonitor<state>, string> created = monitors.data.CreateMonitor(alarms, elements);
                // Without a data monitor there is no subscription. The error is logged, then
                // thrown out of the action.
                if (created.IsError)
                {
                    log.Error("Could not create the data monitor (restarts tracking actor): " + created.ErrorValue);
                    throw new Exception(created.ErrorValue);
                }
                // This is always Some on this path, although the loop's data case still checks it
                // for null.
                FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor = FSharpOption<Monitors.IDataSliceMonitor<state>>.Some(created.ResultValue);
                // The actor's own reference is fetched first, typed for PollingTriggerMsg, so that
                // ticks can later be scheduled back to it.
                return CommonActions.bindBase<IActorRef<PollingTriggerMsg>, Unit, SimpleExtra>(new SubscribeToData<triggerResult, state, triggerInfo>(monitors, changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor), CommonActions.getActor<PollingTriggerMsg, SimpleExtra>());
            }
        }

        internal sealed partial class RunInitialTriggers<triggerResult, state, triggerInfo>
        {
            /// <summary>
            /// Runs every trigger once (alarm, command and polling ones) with forced changes, so
            /// the receiver gets the whole starting state, then enters the tracking loop.
            /// </summary>
            public override ActionBase<Unit, SimpleExtra> Invoke(Unit unitVar)
            {
                // The first run goes in this order: alarm triggers by ascending alarm number
                // (Map.toList returns keys sorted), then command triggers, then polling triggers.
                FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> triggers = ListModule.OfSeq(
                    MapModule.ToList(alarmTriggers).Select(t => t.Item2)
                        .Concat(commandTriggers)
                        .Concat(new PollingTriggerMonitors<triggerResult, state, triggerInfo>(pollingTriggers, null, 0, null)));
                // Only this first run passes true for forceChanges; the command path in the loop
                // passes false.
                return CommonActions.bindBase<state, Unit, SimpleExtra>(new StartTrackingLoop<triggerResult, state, triggerInfo>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self), runTriggersWithRetries(changeReceiver, log, true, 0, triggers, initialAlarmState));
            }
        }

        internal sealed partial class HandleTrackingMessage<triggerResult, TState, triggerInfo, a>
        {
            /// <summary>
            /// Each handled message continues the loop with the state it produced.
            /// </summary>
            private ActionBase<a, SimpleExtra> Loop(TState s) =>
                trackingLoop<triggerResult, TState, triggerInfo, a>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self, s);

            /// <summary>
            /// One message of the tracking loop: an alarm slice updates its alarm monitor and runs
            /// the trigger of that alarm; a data slice goes through the data monitor; a sent command
            /// runs the command triggers that match it; a polling tick runs its trigger and is
            /// scheduled again. Anything else is dropped. Changes go to the receiver as they come.
            /// </summary>
            public override ActionBase<a, SimpleExtra> Invoke(object msg)
            {
                switch (msg)
                {
                    case DataMsg dataMsg when dataMsg.slice.slicePayload is SlicePayload.Alarm alarmPayload:
                    {
                        var alarm = alarmPayload.item;
                        HandleAlarmTrigger<triggerResult, TState, triggerInfo, a> runTrigger = new HandleAlarmTrigger<triggerResult, TState, triggerInfo, a>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self, dataMsg.slice, alarm);
                        // TryFind yields null for None. An alarm with no monitor still runs its
                        // trigger, but the state is unchanged and no change is sent for it.
                        FSharpOption<Monitors.IAlarmSliceMonitor<TState>> monitor = MapModule.TryFind(alarm.alarmId, alarmMonitors);
                        if (monitor == null)
                            return runTrigger.Invoke(state);
                        Tuple<Change, TState> updated = updateState(monitor.Value.Changed(alarm.alarmState, state).Item1, monitor.Value.Changed(alarm.alarmState, state).Item2, state);
                        // The alarm's change reaches the receiver before the trigger runs, and the
                        // trigger then works on the updated state.
                        return CommonActions.bindBase<Unit, a, SimpleExtra>(
                            FuncConvert.FromFunc<Unit, ActionBase<a, SimpleExtra>>(_ => runTrigger.Invoke(updated.Item2)),
                            CommonActions.send<FSharpList<Change>, SimpleExtra>(changeReceiver, FSharpList<Change>.Cons(updated.Item1, FSharpList<Change>.Empty)));
                    }
                    // With no data monitor, a data slice fails this guard and the default case
                    // drops it.
                    case DataMsg dataMsg when dataMsg.slice.slicePayload is SlicePayload.Data dataPayload && dataMonitor != null:
                    {
                        ActionBase<Tuple<FSharpList<Change>, TState>, SimpleExtra> result = CommonActions.bindBase(
                            new HandleSliceResult<TState>(log),
                            RunActions.runActions(StashWhileHandlingSlice.Instance, dataMonitor.Value.Monitor(false, dataMsg.slice.sliceAlarms, dataPayload.item.sliceData, state)));
                        return CommonActions.bindBase(new SendChangesAndContinue<triggerResult, TState, triggerInfo, a>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self), result);
                    }
                    case CommandSent sent:
                    {
                        FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, TState, triggerInfo>> matching = ListModule.Filter(
                            FuncConvert.FromFunc<Monitors.IAlarmTriggerMonitor<triggerResult, TState, triggerInfo>, bool>(t => t.Trigger is Monitors.Trigger.Command command && command.Item.Invoke(sent)),
                            commandTriggers);
                        // When no trigger matches, the state stays as it is and nothing is sent.
                        if (matching.IsEmpty)
                            return Loop(state);
                        // Changes are not forced here, unlike the initial run.
                        return CommonActions.bindBase(new ContinueTrackingAfterCommand<triggerResult, TState, triggerInfo, a>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self), cli(changeReceiver, log, false, matching, state));
                    }
                    // A tick whose index lies outside pollingTriggers falls through to the default
                    // case instead of throwing. With 3 polling triggers, only indexes 0 to 2 are
                    // handled.
                    case PollingTriggerMsg tick when tick.triggerIndex >= 0 && tick.triggerIndex < pollingTriggers.Length:
                    {
                        PollingTriggerInfo<triggerResult, TState, triggerInfo> trigger = pollingTriggers[tick.triggerIndex];
                        // The next tick is scheduled before this trigger runs. The period
                        // therefore counts from when this tick is handled, not from when the
                        // trigger finishes.
                        return CommonActions.bindBase<Unit, a, SimpleExtra>(
                            new RunPollingTrigger<triggerResult, TState, triggerInfo, a>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self, state, trigger),
                            CommonActions.ignoreResult(CommonActions.schedule<PollingTriggerMsg, SimpleExtra>(trigger.period, self, new PollingTriggerMsg(tick.triggerIndex))));
                    }
                    // This also catches slices with any other payload, and the state carries over
                    // unchanged.
                    default:
                        return Loop(state);
                }
            }
        }
    }
}
