/*
 * Spawns and drives an actor that tracks one instrument's daemon, turning alarm bits and data
 * slices from its stream into lists of Change values sent to a receiver actor. start spawns it,
 * and StartTracker loads alarm names and slice elements through the daemon control.
 * SubscribeToData, SchedulePollingTriggers, AwaitFirstSlice and HandleFirstSlice then chain in
 * that order: they subscribe, schedule one PollingTriggerMsg per polling trigger, await the first
 * data slice and derive the initial state. StartTrackingLoop enters trackingLoop, which takes one
 * message at a time, and each continuation hands the updated state back to it. Failed trigger runs
 * are retried, and lasting failures throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static TORRETO.DynamoCore.Instrument.State.DaemonTracking.Private;
using CommonActions = WAkka.Common.CommonActions;
using Logger = WAkka.Common.Logger;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using Alarm = TORRETO.DynamoCore.Daemon.DaemonTypes.Alarm;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using SliceElement = TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement;
using DataMsg = TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg;
using AlarmSlice = TORRETO.DynamoCore.Daemon.Streaming.Slices.AlarmSlice;
using DataSlice = TORRETO.DynamoCore.Daemon.Streaming.Slices.DataSlice;
using Slice = TORRETO.DynamoCore.Daemon.Streaming.Slices.Slice;
using SlicePayload = TORRETO.DynamoCore.Daemon.Streaming.Slices.SlicePayload;
using ActionError = TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionError;
using Change = TORRETO.DynamoCore.Instrument.State.Messages.Change;

namespace TORRETO.DynamoCore.Instrument.State
{
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class DaemonTracking
    {
        /// <summary>
        /// Picks the state that follows a monitor's report. The result is the new state when
        /// newState is Some and the unchanged input state otherwise, paired with the change exactly
        /// as given. Example: (c, None, s0) gives (c, s0), and (c, Some s1, s0) gives (c, s1).
        /// handleAlarms calls this after each IAlarmSliceMonitor.Changed call to merge the
        /// monitor's answer into the running state.
        /// </summary>
        internal static Tuple<Change, State> updateState<State>(Change update0, FSharpOption<State> newState, State state)
        {
            Change update;
            update = update0;
            State resultState;
            // An F# option's None is null at run time, so a failing null test is the None case and
            // the old state is kept.
            if (newState != null)
            {
                resultState = newState.Value;
            }
            else
            {
                resultState = state;
            }

            return new Tuple<Change, State>(update, resultState);
        }

        /// <summary>
        /// Builds a daemon Action that runs the given alarm trigger monitors one after another,
        /// each seeing the state left by the previous one. An empty list finishes at once with
        /// Done(state), which also ends the recursion. For a non-empty list the head's Handler
        /// action runs first. Its ITriggerResult goes to HandleTriggerResult, which applies it,
        /// sends the resulting changes and then calls back here through ContinueTriggers with the
        /// tail and the new state. An error from any trigger stops the walk, so the triggers after
        /// it do not run in that attempt.
        /// </summary>
        internal static TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<State> iterTriggers<R, State, I>(IActorRef<FSharpList<Change>> changeReceiver, Logger log, bool forceChanges, FSharpList<Monitors.IAlarmTriggerMonitor<R, State, I>> triggers, State state)
        {
            if (ListModule.IsEmpty(triggers))
            {
                return TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<State>.NewDone(state);
            }
            else
            {
                // Head and Tail cannot throw here because the empty case has already returned.
                Monitors.IAlarmTriggerMonitor<R, State, I> trigger = ListModule.Head<Monitors.IAlarmTriggerMonitor<R, State, I>>(triggers);
                FSharpList<Monitors.IAlarmTriggerMonitor<R, State, I>> rest = ListModule.Tail<Monitors.IAlarmTriggerMonitor<R, State, I>>(triggers);
                // bindAction runs trigger.Handler first and only then feeds its result to
                // HandleTriggerResult, so the rest of the list and the current state travel inside
                // that function object rather than in any shared field.
                return TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.bindAction<Monitors.ITriggerResult<State>, State>(new HandleTriggerResult<R, State, I>(changeReceiver, log, forceChanges, state, trigger, rest), trigger.Handler);
            }
        }

        /// <summary>
        /// Runs iterTriggers as a WAkka action and decides what to do with its outcome. runActions
        /// executes the daemon Action with StashWhileRunningTriggers, which answers Stash(true) for
        /// any message that arrives meanwhile, so no tracking message is handled in the middle of a
        /// trigger run. The ActionResult then goes to HandleTriggersOutcome. On success it returns
        /// the final state, while numErrors is below 2 it retries, and otherwise it reports a
        /// communication error and throws. numErrors counts the failures already seen for this same
        /// trigger list and starting state.
        /// </summary>
        internal static ActionBase<State, SimpleExtra> runTriggersWithRetries<R, State, I>(IActorRef<FSharpList<Change>> changeReceiver, Logger log, bool forceChanges, int numErrors, FSharpList<Monitors.IAlarmTriggerMonitor<R, State, I>> triggers, State state)
        {
            // iterTriggers is built from the original triggers and state. A retry through
            // RetryTriggers therefore starts again from the first trigger and from the state
            // before the failed attempt, and changes already sent during that attempt can be sent
            // a second time.
            return CommonActions.bindBase<TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<State>, State, SimpleExtra>(new HandleTriggersOutcome<R, State, I>(changeReceiver, log, forceChanges, numErrors, triggers, state), TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.runActions<State>(StashWhileRunningTriggers.Instance, iterTriggers<R, State, I>(changeReceiver, log, forceChanges, triggers, state)));
        }

        /// <summary>
        /// One turn of the tracking actor's main loop. It waits for the next message of any type
        /// and hands it to HandleTrackingMessage, together with every piece of configuration and
        /// the current state. Nothing is mutated between turns. ContinueTrackingAfterSend,
        /// ContinueTrackingWithState, ContinueTrackingAfterCommand, ContinueTrackingAfterPolling
        /// and StartTrackingLoop each call back into this method with the state they received, and
        /// that is how the state survives from one message to the next. The type parameter a is the
        /// result type the loop is declared to produce.
        /// </summary>
        internal static ActionBase<a, SimpleExtra> trackingLoop<triggerResult, state, triggerInfo, a>(IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor, IActorRef<PollingTriggerMsg> self, state currentState)
        {
            // Receive.Any accepts a message of any type, so the message reaches
            // HandleTrackingMessage as a plain object and telling the message types apart happens
            // there.
            return CommonActions.bindBase<object, a, SimpleExtra>(new HandleTrackingMessage<triggerResult, state, triggerInfo, a>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self, currentState), WAkka.Simple.Actions.Receive.Any());
        }

        /// <summary>
        /// Folds the alarm slice monitors over one slice's alarm bit field, collecting one Change
        /// per monitor and threading the state from monitor to monitor. Each pair holds a bit
        /// position and a monitor. The monitor is told whether its bit is set and returns a change
        /// plus an optional new state, which updateState merges. Changes are consed onto the front,
        /// so the result lists them in reverse order of the monitors, ahead of whatever changes
        /// were passed in. An empty monitor list returns the inputs unchanged.
        /// </summary>
        internal static Tuple<FSharpList<Change>, State> handleAlarms<State>(Slice firstSlice, FSharpList<Tuple<int, Monitors.IAlarmSliceMonitor<State>>> monitors, FSharpList<Change> changes, State state)
        {
            // The list is walked with a loop that reassigns monitors, changes and state, so a long
            // monitor list does not deepen the call stack.
            while (!ListModule.IsEmpty(monitors))
            {
                FSharpList<Tuple<int, Monitors.IAlarmSliceMonitor<State>>> rest = ListModule.Tail<Tuple<int, Monitors.IAlarmSliceMonitor<State>>>(monitors);
                // The int half of the pair is used as a bit position in sliceAlarms, not as a
                // position in the monitor list.
                int alarmIndex = ListModule.Head<Tuple<int, Monitors.IAlarmSliceMonitor<State>>>(monitors).Item1;
                Monitors.IAlarmSliceMonitor<State> alarm = ListModule.Head<Tuple<int, Monitors.IAlarmSliceMonitor<State>>>(monitors).Item2;
                // Example: alarmIndex 3 gives mask 8 (binary 1000). With sliceAlarms 10 (binary
                // 1010), 10 & 8 is 8, which is non-zero, so the alarm counts as present. For a
                // ulong, C# uses only the low six bits of the shift count, so distinct bits exist
                // only for positions 0 to 63.
                ulong mask = 1UL << alarmIndex;
                bool slicePresent = (firstSlice.sliceAlarms & mask) != 0UL;
                // Changed is called for every monitor whether or not its bit is set, so each
                // monitor contributes exactly one Change for this slice.
                Tuple<Change, FSharpOption<State>> changed = alarm.Changed(slicePresent, state);
                Tuple<Change, State> updated = updateState<State>(changed.Item1, changed.Item2, state);
                State newState = updated.Item2;
                Change change = updated.Item1;
                // Consing keeps each step constant-time. With monitors for keys 1 then 2 and an
                // empty starting list, the result is [change for 2; change for 1].
                FSharpList<Change> newChanges = FSharpList<Change>.Cons(change, changes);
                state = newState;
                changes = newChanges;
                monitors = rest;
            }

            return new Tuple<FSharpList<Change>, State>(changes, state);
        }

        /// <summary>
        /// Waits for the next DataMsg whose slice carries a data payload and returns that slice
        /// together with its DataSlice. Receive.Only with stashOthers stashes every message that is
        /// not a DataMsg, so polling and other messages are kept while waiting. A DataMsg with any
        /// other payload makes SelectDataSlice call this method again, which consumes and drops
        /// that message. The unit parameter only delays building the action until the method is
        /// called.
        /// </summary>
        internal static ActionBase<Tuple<Slice, DataSlice>, SimpleExtra> awaitDataSlice(Microsoft.FSharp.Core.Unit unitVar)
        {
            return CommonActions.bindBase<DataMsg, Tuple<Slice, DataSlice>, SimpleExtra>(SelectDataSlice.Instance, WAkka.Simple.Actions.Receive.Only<DataMsg>(FSharpOption<WAkka.Simple.Actions.IOtherMsgStrategy>.Some(WAkka.Simple.Actions.stashOthers)));
        }

        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        internal static IActorRef<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.CommandSent> start<triggerResult, state, triggerInfo>(string instName, Monitors.ub<triggerResult, state, triggerInfo> monitors, Akka.Actor.IActorRefFactory actorFactory, IActorRef<FSharpList<Change>> changeReceiver)
        {
            // The format arguments fill the holes in order, the daemon name first and the
            // instrument name second.
            return WAkka.Spawn.spawn<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.CommandSent>(actorFactory, WAkka.Common.Props.Named(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, Tuple<string, string>>("%s%P()-tracker-%s%P()", new object[] { monitors.daemon.Name, instName }, null))), WAkka.Spawn.notPersisted(CommonActions.bindBase<Logger, Microsoft.FSharp.Core.Unit, SimpleExtra>(new StartTracker<triggerResult, state, triggerInfo>(instName, monitors, actorFactory, changeReceiver), CommonActions.getLogger<SimpleExtra>())));
        }

        /// <summary>
        /// Maps a null string to "" and returns every other string unchanged, including strings
        /// that are already empty.
        /// </summary>
        [Serializable]
        internal sealed class NullToEmpty : FSharpFunc<string, string>
        {
            [DebuggerNonUserCode]
            internal NullToEmpty()
            {
            }

            public override string Invoke(string value)
            {
                // string.Equals with a null second argument is true only when value is also null.
                if (string.Equals(value, null))
                {
                    return "";
                }
                else
                {
                    return value;
                }
            }

            /// <summary>
            /// One shared instance is enough because the function captures nothing.
            /// </summary>
            internal static readonly NullToEmpty Instance = new NullToEmpty();
        }

        [Serializable]
        internal sealed partial class SliceElementToString : FSharpFunc<SliceElement, string>
        {
            /// <summary>
            /// Function object from SliceElement to string. It captures nothing, so the single
            /// Instance below is shared by all callers.
            /// </summary>
            [DebuggerNonUserCode]
            internal SliceElementToString()
            {
            }

            internal static readonly SliceElementToString Instance = new SliceElementToString();
        }

        /// <summary>
        /// Identity function over optional (bit index, alarm slice monitor) pairs, the element
        /// shape that IndexedAlarmMonitors yields. Invoke returns its argument untouched, whether
        /// it is Some or None.
        /// </summary>
        [Serializable]
        internal sealed class AlarmMonitorOptionIdentity<state> : FSharpFunc<FSharpOption<Tuple<int, Monitors.IAlarmSliceMonitor<state>>>, FSharpOption<Tuple<int, Monitors.IAlarmSliceMonitor<state>>>>
        {
            [DebuggerNonUserCode]
            internal AlarmMonitorOptionIdentity()
            {
            }

            public override FSharpOption<Tuple<int, Monitors.IAlarmSliceMonitor<state>>> Invoke(FSharpOption<Tuple<int, Monitors.IAlarmSliceMonitor<state>>> x)
            {
                return x;
            }

            internal static readonly AlarmMonitorOptionIdentity<state> Instance = new AlarmMonitorOptionIdentity<state>();
        }

        /// <summary>
        /// Predicate that tests a candidate name against the captured monitor's Name.
        /// IndexedAlarmMonitors passes it to Array.tryFindIndex to locate a monitor among the
        /// daemon's alarm names, so a position in that array becomes the monitor's index.
        /// </summary>
        [Serializable]
        internal sealed class MatchesAlarmMonitorName<state> : FSharpFunc<string, bool>
        {
            /// <summary>
            /// The monitor whose Name is compared; a new predicate is created for each monitor
            /// being looked up.
            /// </summary>
            public Monitors.IAlarmSliceMonitor<state> alarm;

            [DebuggerNonUserCode]
            internal MatchesAlarmMonitorName(Monitors.IAlarmSliceMonitor<state> alarm)
            {
                this.alarm = alarm;
            }

            public override bool Invoke(string n)
            {
                // string.Equals(string, string) compares ordinally and is case-sensitive, so
                // "Alarm" and "alarm" do not match, while two nulls do match.
                return string.Equals(n, alarm.Name);
            }
        }

        /// <summary>
        /// Lazy sequence that walks monitors.alarms. For each alarm slice monitor it yields
        /// Some(index, monitor), where index is the first position of the monitor's Name in the
        /// alarms array, or it logs "Alarm '...' is missing" and yields None when the name is
        /// absent. It is a hand-driven state machine: pc 0 means not started, 1 means the inner
        /// enumerator was just created, 2 and 3 mean a Some or a None was just handed out, and 4
        /// means finished. Every monitor produces exactly one element.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class IndexedAlarmMonitors<triggerResult, state, triggerInfo> : GeneratedSequenceBase<FSharpOption<Tuple<int, Monitors.IAlarmSliceMonitor<state>>>>
        {
            /// <summary>
            /// Supplies the alarms collection that is enumerated on the first step; each fresh
            /// enumerator reads it again.
            /// </summary>
            public Monitors.ub<triggerResult, state, triggerInfo> monitors;

            /// <summary>
            /// Used only to report monitors whose names are not found in alarms.
            /// </summary>
            public Logger log;

            /// <summary>
            /// Names searched for each monitor; an element's position here becomes the index in the
            /// yielded pair.
            /// </summary>
            public string[] alarms;

            /// <summary>
            /// Inner enumerator over monitors.alarms; null before the first step and again after
            /// completion.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<Monitors.IAlarmSliceMonitor<state>> @enum;

            /// <summary>
            /// Progress marker of the state machine, taking the values described on the class.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Element handed out by the last step that returned 1; set back to null, meaning None,
            /// when the sequence ends.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<Tuple<int, Monitors.IAlarmSliceMonitor<state>>> current;

            public IndexedAlarmMonitors(Monitors.ub<triggerResult, state, triggerInfo> monitors, Logger log, string[] alarms, IEnumerator<Monitors.IAlarmSliceMonitor<state>> @enum, int pc, FSharpOption<Tuple<int, Monitors.IAlarmSliceMonitor<state>>> current)
            {
                this.monitors = monitors;
                this.log = log;
                this.alarms = alarms;
                this.@enum = @enum;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Advances the sequence by one element. A return value of 1 means LastGenerated holds
            /// the next element, and 0 means the sequence is over. The next parameter is never
            /// assigned, because this sequence never hands off to another one. Example with alarms
            /// ["A"; "B"] and monitors named B then C: the first call yields Some(1, B). The second
            /// logs C as missing and yields None. The third finds no more monitors, disposes the
            /// enumerator and returns 0.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<FSharpOption<Tuple<int, Monitors.IAlarmSliceMonitor<state>>>> next)
            {
                // Once finished, further calls keep returning 0 without touching the disposed
                // enumerator.
                if (pc == 4)
                {
                    current = null;
                    return 0;
                }

                if (pc != 1)
                {
                    // The inner enumerator is created on the first call only; later calls resume
                    // with the same one.
                    if (pc == 0)
                    {
                        @enum = ((IEnumerable<Monitors.IAlarmSliceMonitor<state>>)monitors.alarms).GetEnumerator();
                        pc = 1;
                    }

                    if (@enum.MoveNext())
                    {
                        Monitors.IAlarmSliceMonitor<state> monitor = @enum.Current;
                        // TryFindIndex returns the first match, so a name that appears twice in
                        // alarms always maps to its lower position.
                        FSharpOption<int> index = ArrayModule.TryFindIndex<string>(new MatchesAlarmMonitorName<state>(monitor), alarms);
                        if (index != null)
                        {
                            int i = index.Value;
                            pc = 2;
                            current = FSharpOption<Tuple<int, Monitors.IAlarmSliceMonitor<state>>>.Some(new Tuple<int, Monitors.IAlarmSliceMonitor<state>>(i, monitor));
                            return 1;
                        }
                        else
                        {
                            // A monitor with no matching alarm name still produces an element,
                            // None, so the sequence keeps one element per monitor.
                            log.Info(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, string>("Alarm '%P()' is missing", new object[] { monitor.Name }, null)));
                            pc = 3;
                            current = null;
                            return 1;
                        }
                    }
                }

                // Reached when MoveNext returns false. It marks the machine finished and releases
                // the inner enumerator before signalling the end.
                pc = 4;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Monitors.IAlarmSliceMonitor<state>>>(@enum);
                @enum = null;
                current = null;
                return 0;
            }

            /// <summary>
            /// Disposes the inner enumerator if enumeration had started and forces the finished
            /// state. The body sets pc to 4 before calling Dispose, so even a throwing Dispose ends
            /// the loop after one pass. Any exception from Dispose is kept and thrown only after
            /// that pass.
            /// </summary>
            public override void Close()
            {
                Exception e = null;
                while (pc != 4)
                {
                    try
                    {
                        if (pc != 0)
                        {
                            pc = 4;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Monitors.IAlarmSliceMonitor<state>>>(@enum);
                        }

                        pc = 4;
                        current = null;
                    }
                    catch (Exception exception)
                    {
                        // When a RuntimeWrappedException is caught, its inner object is cast to
                        // Exception and rethrown in place of the wrapper.
                        e = exception is RuntimeWrappedException ? (Exception)((RuntimeWrappedException)exception).WrappedException : exception;
                    }
                }

                if (e != null)
                {
                    throw e;
                }
            }

            /// <summary>
            /// True only while enumeration is under way (pc 1, 2 or 3), the states in which Close
            /// still has an inner enumerator to dispose.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (pc)
                    {
                        case 0:
                        case 4:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            /// <summary>
            /// The element produced by the most recent GenerateNext call that returned 1.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpOption<Tuple<int, Monitors.IAlarmSliceMonitor<state>>> LastGenerated
            {
                get
                {
                    return current;
                }
            }

            /// <summary>
            /// Each new enumeration starts from a copy with pc 0 and no inner enumerator, sharing
            /// monitors, log and alarms. Enumerating twice therefore walks monitors.alarms twice
            /// and logs each missing name twice.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<FSharpOption<Tuple<int, Monitors.IAlarmSliceMonitor<state>>>> GetFreshEnumerator()
            {
                return new IndexedAlarmMonitors<triggerResult, state, triggerInfo>(monitors, log, alarms, null, 0, null);
            }
        }

        /// <summary>
        /// Identity function over optional (bit index, alarm trigger monitor) pairs, the element
        /// shape of IndexedAlarmTriggers. Invoke returns Some and None alike unchanged.
        /// </summary>
        [Serializable]
        internal sealed class AlarmTriggerOptionIdentity<triggerResult, state, triggerInfo> : FSharpFunc<FSharpOption<Tuple<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>>, FSharpOption<Tuple<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>>>
        {
            [DebuggerNonUserCode]
            internal AlarmTriggerOptionIdentity()
            {
            }

            public override FSharpOption<Tuple<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>> Invoke(FSharpOption<Tuple<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>> x)
            {
                return x;
            }

            internal static readonly AlarmTriggerOptionIdentity<triggerResult, state, triggerInfo> Instance = new AlarmTriggerOptionIdentity<triggerResult, state, triggerInfo>();
        }

        /// <summary>
        /// Predicate comparing a candidate name with the captured alarmName, ordinally and
        /// case-sensitively. IndexedAlarmTriggers uses it to find a trigger's alarm in the alarm
        /// name array.
        /// </summary>
        [Serializable]
        internal sealed class MatchesAlarmName : FSharpFunc<string, bool>
        {
            /// <summary>
            /// Name taken from the item of a Monitors.Trigger.Alarm case.
            /// </summary>
            public string alarmName;

            [DebuggerNonUserCode]
            internal MatchesAlarmName(string alarmName)
            {
                this.alarmName = alarmName;
            }

            public override bool Invoke(string n)
            {
                return string.Equals(n, alarmName);
            }
        }

        /// <summary>
        /// Lazy sequence over monitors.triggers that considers only triggers whose Trigger is the
        /// Alarm case. For each such trigger it yields Some(index, monitor) when the alarm name
        /// occurs in alarms, or None without logging when it does not. Triggers of any other case
        /// produce no element at all. pc 0 means not started, 1 means the inner enumerator exists,
        /// 2 means an element was just handed out, and 3 means finished. Example: triggers [Alarm
        /// "X"; a non-alarm trigger; Alarm "Y"] with alarms ["Y"] yield None and then Some(0, third
        /// trigger).
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class IndexedAlarmTriggers<triggerResult, state, triggerInfo> : GeneratedSequenceBase<FSharpOption<Tuple<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>>>
        {
            /// <summary>
            /// Supplies the triggers collection that is enumerated on the first step.
            /// </summary>
            public Monitors.ub<triggerResult, state, triggerInfo> monitors;

            /// <summary>
            /// Names searched for each alarm trigger; a position here becomes the index in the
            /// yielded pair.
            /// </summary>
            public string[] alarms;

            /// <summary>
            /// Inner enumerator over monitors.triggers; null before the first step and after
            /// completion.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> @enum;

            /// <summary>
            /// Progress marker with the values described on the class.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Last element handed out; set back to null when the sequence ends.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<Tuple<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>> current;

            public IndexedAlarmTriggers(Monitors.ub<triggerResult, state, triggerInfo> monitors, string[] alarms, IEnumerator<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> @enum, int pc, FSharpOption<Tuple<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>> current)
            {
                this.monitors = monitors;
                this.alarms = alarms;
                this.@enum = @enum;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 with LastGenerated set for each alarm trigger met, found or not, and 0
            /// once the trigger list is exhausted. The next parameter is not used.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<FSharpOption<Tuple<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>>> next)
            {
                if (pc == 3)
                {
                    current = null;
                    return 0;
                }

                if (pc != 1)
                {
                    if (pc == 0)
                    {
                        @enum = ((IEnumerable<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>)monitors.triggers).GetEnumerator();
                        pc = 1;
                    }

                    // This is a while loop, unlike the single if in IndexedAlarmMonitors, so
                    // non-alarm triggers are skipped within one call instead of yielding an
                    // element.
                    while (@enum.MoveNext())
                    {
                        Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo> monitor = @enum.Current;
                        Monitors.Trigger trigger = monitor.Trigger;
                        // Only the Alarm case takes this branch; its item field is the alarm's
                        // name.
                        if (trigger is Monitors.Trigger.Alarm alarm)
                        {
                            string alarmName = alarm.item;
                            FSharpOption<int> index = ArrayModule.TryFindIndex<string>(new MatchesAlarmName(alarmName), alarms);
                            // pc is set to 2 before the element is chosen, so the next call skips
                            // initialisation and resumes MoveNext on the same enumerator.
                            pc = 2;
                            FSharpOption<Tuple<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>> indexedTrigger;
                            if (index != null)
                            {
                                int i = index.Value;
                                indexedTrigger = FSharpOption<Tuple<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>>.Some(new Tuple<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>(i, monitor));
                            }
                            else
                            {
                                indexedTrigger = null;
                            }

                            this.current = indexedTrigger;
                            return 1;
                        }
                    }
                }

                // End of the triggers: mark the machine finished, release the enumerator and
                // report no more elements.
                pc = 3;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>>(@enum);
                @enum = null;
                current = null;
                return 0;
            }

            /// <summary>
            /// Same cleanup as IndexedAlarmMonitors.Close with 3 as the finished value. It disposes
            /// the inner enumerator if enumeration started, keeps any exception from Dispose and
            /// throws it afterwards.
            /// </summary>
            public override void Close()
            {
                Exception e = null;
                while (pc != 3)
                {
                    try
                    {
                        if (pc != 0)
                        {
                            pc = 3;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>>(@enum);
                        }

                        pc = 3;
                        current = null;
                    }
                    catch (Exception exception)
                    {
                        e = exception is RuntimeWrappedException ? (Exception)((RuntimeWrappedException)exception).WrappedException : exception;
                    }
                }

                if (e != null)
                {
                    throw e;
                }
            }

            /// <summary>
            /// True for pc 1 and 2, the states in which an inner enumerator may still need
            /// disposing.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (pc)
                    {
                        case 0:
                        case 3:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            /// <summary>
            /// The element produced by the most recent step that returned 1.
            /// </summary>
            [DebuggerNonUserCode]
            public override FSharpOption<Tuple<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>> LastGenerated
            {
                get
                {
                    return current;
                }
            }

            /// <summary>
            /// A new enumeration with pc 0 over the same monitors and alarms, so each enumeration
            /// rereads monitors.triggers from the start.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<FSharpOption<Tuple<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>>> GetFreshEnumerator()
            {
                return new IndexedAlarmTriggers<triggerResult, state, triggerInfo>(monitors, alarms, null, 0, null);
            }
        }

        [Serializable]
        internal sealed partial class ChangeToString : FSharpFunc<Change, string>
        {
            /// <summary>
            /// Function object from Change to string. SendInitialChanges maps it over the initial
            /// changes to build one debug line.
            /// </summary>
            [DebuggerNonUserCode]
            internal ChangeToString()
            {
            }

            internal static readonly ChangeToString Instance = new ChangeToString();
        }

        /// <summary>
        /// Continuation run after a trigger's changes have been sent. It resumes iterTriggers with
        /// the remaining triggers and the state produced by the trigger just handled. Because it
        /// runs only after the send action completes, one trigger's changes are sent before the
        /// next trigger's handler starts.
        /// </summary>
        [Serializable]
        internal sealed class ContinueTriggers<R, State, I> : FSharpFunc<Microsoft.FSharp.Core.Unit, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<State>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public bool forceChanges;

            /// <summary>
            /// Triggers still to run, the tail of the list iterTriggers was given.
            /// </summary>
            public FSharpList<Monitors.IAlarmTriggerMonitor<R, State, I>> rest;

            /// <summary>
            /// State returned by the last trigger's Update; it becomes the input state of the next
            /// trigger.
            /// </summary>
            public State newState;

            [DebuggerNonUserCode]
            internal ContinueTriggers(IActorRef<FSharpList<Change>> changeReceiver, Logger log, bool forceChanges, FSharpList<Monitors.IAlarmTriggerMonitor<R, State, I>> rest, State newState)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.forceChanges = forceChanges;
                this.rest = rest;
                this.newState = newState;
            }

            public override TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<State> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return iterTriggers<R, State, I>(changeReceiver, log, forceChanges, rest, newState);
            }
        }

        /// <summary>
        /// Applies one trigger's result to the state and decides whether the walk continues. Update
        /// receives forceChanges and the state in force before this trigger ran. An Error result is
        /// logged with the trigger and message and turned into an ActionError.CommandError, which
        /// stops the walk. An Ok result's changes are sent to changeReceiver, and the walk
        /// continues through ContinueTriggers.
        /// </summary>
        [Serializable]
        internal sealed class HandleTriggerResult<R, State, I> : FSharpFunc<Monitors.ITriggerResult<State>, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<State>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public bool forceChanges;

            /// <summary>
            /// State before this trigger ran, which is what Update is applied to.
            /// </summary>
            public State state;

            /// <summary>
            /// The trigger just run, kept for the error log line.
            /// </summary>
            public Monitors.IAlarmTriggerMonitor<R, State, I> trigger;

            public FSharpList<Monitors.IAlarmTriggerMonitor<R, State, I>> rest;

            [DebuggerNonUserCode]
            internal HandleTriggerResult(IActorRef<FSharpList<Change>> changeReceiver, Logger log, bool forceChanges, State state, Monitors.IAlarmTriggerMonitor<R, State, I> trigger, FSharpList<Monitors.IAlarmTriggerMonitor<R, State, I>> rest)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.forceChanges = forceChanges;
                this.state = state;
                this.trigger = trigger;
                this.rest = rest;
            }

            public override TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<State> Invoke(Monitors.ITriggerResult<State> update)
            {
                // Update returns an F# Result: Ok holds the changes and the new state, and Error
                // holds a message.
                FSharpResult<Tuple<FSharpList<Change>, State>, string> result = update.Update(forceChanges, state);
                if (result.IsError)
                {
                    string error = result.ErrorValue;
                    log.Error(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, Tuple<Monitors.Trigger, string>>("Got error for trigger %P(): %P()", new object[] { trigger.Trigger, error }, null)));
                    // NewError ends iterTriggers here, and the failure reaches
                    // HandleTriggersOutcome through runActions as a non-success ActionResult.
                    return TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<State>.NewError(ActionError.NewCommandError(error));
                }
                else
                {
                    State newState = result.ResultValue.Item2;
                    FSharpList<Change> changes = result.ResultValue.Item1;
                    // The changes list is sent even when it is empty, unlike in
                    // SendChangesAndContinue, which skips the send for an empty list. withWAkka
                    // wraps the WAkka send so that bindAction can sequence it inside the daemon
                    // Action.
                    return TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.bindAction<Microsoft.FSharp.Core.Unit, State>(new ContinueTriggers<R, State, I>(changeReceiver, log, forceChanges, rest, newState), TORRETO.DynamoCore.Daemon.DaemonActions.Actions.withWAkka<Microsoft.FSharp.Core.Unit>(CommonActions.send<FSharpList<Change>, SimpleExtra>(changeReceiver, changes)));
                }
            }
        }

        /// <summary>
        /// Continuation run after the two-second pause. It runs the same trigger list from the same
        /// starting state again, with the error count raised by one. Example: a first failure with
        /// numErrors 0 retries with 1, and a failure there retries with 2.
        /// </summary>
        [Serializable]
        internal sealed class RetryTriggers<R, State, I> : FSharpFunc<Microsoft.FSharp.Core.Unit, ActionBase<State, SimpleExtra>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool forceChanges;

            /// <summary>
            /// Failures seen so far; the retry is made with numErrors + 1.
            /// </summary>
            public int numErrors;

            public FSharpList<Monitors.IAlarmTriggerMonitor<R, State, I>> triggers;

            public State state;

            [DebuggerNonUserCode]
            internal RetryTriggers(IActorRef<FSharpList<Change>> changeReceiver, Logger log, bool forceChanges, int numErrors, FSharpList<Monitors.IAlarmTriggerMonitor<R, State, I>> triggers, State state)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.forceChanges = forceChanges;
                this.numErrors = numErrors;
                this.triggers = triggers;
                this.state = state;
            }

            public override ActionBase<State, SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return runTriggersWithRetries<R, State, I>(changeReceiver, log, forceChanges, numErrors + 1, triggers, state);
            }
        }

        /// <summary>
        /// Final step once retries are used up, run after the FwCommunicationError change has been
        /// sent. It logs the failing ActionResult and throws an Exception with the message
        /// "restart". The retry count in the log text is the constant 2, the same limit
        /// HandleTriggersOutcome tests, not a value read from a counter.
        /// </summary>
        [Serializable]
        internal sealed class RestartAfterTriggerFailure<State> : FSharpFunc<Microsoft.FSharp.Core.Unit, ActionBase<State, SimpleExtra>>
        {
            public Logger log;

            /// <summary>
            /// The last failing result, included in the log text.
            /// </summary>
            public TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<State> res;

            [DebuggerNonUserCode]
            internal RestartAfterTriggerFailure(Logger log, TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<State> res)
            {
                this.log = log;
                this.res = res;
            }

            public override ActionBase<State, SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                log.Error(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, Tuple<int, TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<State>>>("Triggers failure persists after %P() retries (restarts tracking actor): %P()", new object[] { 2, res }, null)));
                // Throwing ends the current actor computation; the log line before it ties the
                // exception to a restart of the tracking actor.
                throw new System.Exception("restart");
            }
        }

        /// <summary>
        /// Interprets the ActionResult of one attempt to run the trigger list. Success returns the
        /// final state as the action's result. Any other result is logged. With numErrors 0 or 1
        /// the actor sleeps two seconds and then retries through RetryTriggers. From numErrors 2
        /// on, it turns the result into a text, sends a single FwCommunicationError change carrying
        /// that text to changeReceiver, and then RestartAfterTriggerFailure throws. Starting from
        /// 0, three failed attempts in a row lead to the throw.
        /// </summary>
        [Serializable]
        internal sealed class HandleTriggersOutcome<R, State, I> : FSharpFunc<TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<State>, ActionBase<State, SimpleExtra>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool forceChanges;

            public int numErrors;

            public FSharpList<Monitors.IAlarmTriggerMonitor<R, State, I>> triggers;

            public State state;

            [DebuggerNonUserCode]
            internal HandleTriggersOutcome(IActorRef<FSharpList<Change>> changeReceiver, Logger log, bool forceChanges, int numErrors, FSharpList<Monitors.IAlarmTriggerMonitor<R, State, I>> triggers, State state)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.forceChanges = forceChanges;
                this.numErrors = numErrors;
                this.triggers = triggers;
                this.state = state;
            }

            public override ActionBase<State, SimpleExtra> Invoke(TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<State> res)
            {
                if (res is TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<State>.Success success)
                {
                    return WAkka.Simple.actor.Return<State, SimpleExtra>(success.item);
                }
                else
                {
                    log.Error(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<State>>("Got error while running triggers: %P()", new object[] { res }, null)));
                    if (numErrors < 2)
                    {
                        // Sleeping with stashOthers holds back every other message for the two
                        // seconds, so nothing is handled between the failed attempt and its retry.
                        return CommonActions.bindBase<Microsoft.FSharp.Core.Unit, State, SimpleExtra>(new RetryTriggers<R, State, I>(changeReceiver, log, forceChanges, numErrors, triggers, state), WAkka.Simple.Actions.sleep(TimeSpan.FromSeconds(2), WAkka.Simple.Actions.stashOthers));
                    }
                    else
                    {
                        string error;
                        // A cancelled result gets a fixed text. Any ActionResult case other than
                        // Cancelled or Error leaves the text empty.
                        if (res is TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<State>._Cancelled)
                        {
                            error = "Action was cancelled";
                        }
                        else if (res is TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<State>.Error errorResult)
                        {
                            ActionError e = errorResult.item;
                            // Tag 1 carries a decode message and tags 2 and 3 map to fixed texts.
                            // Every other tag is read as a CommandError's message, which is the
                            // case HandleTriggerResult creates.
                            switch (e.Tag)
                            {
                                case 1:
                                    error = ((ActionError.DecodeError)e).item;
                                    break;
                                case 2:
                                    error = "Unable to send the trigger to the firmware";
                                    break;
                                case 3:
                                    error = "Communication timed out";
                                    break;
                                default:
                                    error = ((ActionError.CommandError)e).item;
                                    break;
                            }
                        }
                        else
                        {
                            error = "";
                        }

                        // The error change is sent first and RestartAfterTriggerFailure runs after
                        // it, so the receiver is told of the failure before the exception is
                        // thrown.
                        return CommonActions.bindBase<Microsoft.FSharp.Core.Unit, State, SimpleExtra>(new RestartAfterTriggerFailure<State>(log, res), CommonActions.send<FSharpList<Change>, SimpleExtra>(changeReceiver, FSharpList<Change>.Cons(Change.NewFwCommunicationError(FSharpOption<string>.Some(error)), FSharpList<Change>.Empty)));
                    }
                }
            }
        }

        /// <summary>
        /// Message policy for runActions while triggers run: every incoming message, whatever its
        /// type, gets Stash(true). StashWhileLoadingAlarms passes false instead; what the flag
        /// means is defined by MessageAction.
        /// </summary>
        [Serializable]
        internal sealed class StashWhileRunningTriggers : FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction>
        {
            [DebuggerNonUserCode]
            internal StashWhileRunningTriggers()
            {
            }

            public override TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction Invoke(object a)
            {
                return TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction.NewStash(true);
            }

            internal static readonly StashWhileRunningTriggers Instance = new StashWhileRunningTriggers();
        }

        /// <summary>
        /// Lazy sequence yielding the trigger monitor of each PollingTriggerInfo in array order,
        /// one element per entry. pc 0 means not started, 1 means the enumerator exists, 2 means an
        /// element was just handed out, and 3 means finished.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class PollingTriggerMonitors<triggerResult, state, triggerInfo> : GeneratedSequenceBase<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>
        {
            /// <summary>
            /// Source array; each fresh enumerator walks it from the start.
            /// </summary>
            public PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers;

            /// <summary>
            /// Inner enumerator over pollingTriggers; null before the first step and after
            /// completion.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IEnumerator<PollingTriggerInfo<triggerResult, state, triggerInfo>> @enum;

            /// <summary>
            /// Progress marker with the values described on the class.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Trigger monitor handed out last; null once the sequence ends.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo> current;

            public PollingTriggerMonitors(PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, IEnumerator<PollingTriggerInfo<triggerResult, state, triggerInfo>> @enum, int pc, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo> current)
            {
                this.pollingTriggers = pollingTriggers;
                this.@enum = @enum;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 for each array entry, with LastGenerated set to that entry's trigger, and
            /// then 0. An empty array ends on the first call.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> next)
            {
                if (pc == 3)
                {
                    current = null;
                    return 0;
                }

                if (pc != 1)
                {
                    if (pc == 0)
                    {
                        @enum = ((IEnumerable<PollingTriggerInfo<triggerResult, state, triggerInfo>>)pollingTriggers).GetEnumerator();
                        pc = 1;
                    }

                    if (@enum.MoveNext())
                    {
                        PollingTriggerInfo<triggerResult, state, triggerInfo> ptrigger = @enum.Current;
                        pc = 2;
                        this.current = ptrigger.trigger;
                        return 1;
                    }
                }

                pc = 3;
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<PollingTriggerInfo<triggerResult, state, triggerInfo>>>(@enum);
                @enum = null;
                current = null;
                return 0;
            }

            /// <summary>
            /// Same cleanup as the other sequences, with 3 as the finished value: dispose if
            /// started, then throw any kept exception.
            /// </summary>
            public override void Close()
            {
                Exception e = null;
                while (pc != 3)
                {
                    try
                    {
                        if (pc != 0)
                        {
                            pc = 3;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<PollingTriggerInfo<triggerResult, state, triggerInfo>>>(@enum);
                        }

                        pc = 3;
                        current = null;
                    }
                    catch (Exception exception)
                    {
                        e = exception is RuntimeWrappedException ? (Exception)((RuntimeWrappedException)exception).WrappedException : exception;
                    }
                }

                if (e != null)
                {
                    throw e;
                }
            }

            /// <summary>
            /// True for pc 1 and 2, the states in which an inner enumerator may still need
            /// disposing.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (pc)
                    {
                        case 0:
                        case 3:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            /// <summary>
            /// The trigger monitor produced by the most recent step that returned 1.
            /// </summary>
            [DebuggerNonUserCode]
            public override Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo> LastGenerated
            {
                get
                {
                    return current;
                }
            }

            /// <summary>
            /// A new enumeration with pc 0 over the same array.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> GetFreshEnumerator()
            {
                return new PollingTriggerMonitors<triggerResult, state, triggerInfo>(pollingTriggers, null, 0, null);
            }
        }

        /// <summary>
        /// Continuation that re-enters trackingLoop with the state computed for the message just
        /// handled, once any changes for that message have been sent.
        /// </summary>
        [Serializable]
        internal sealed class ContinueTrackingAfterSend<triggerResult, state, triggerInfo, a> : FSharpFunc<Microsoft.FSharp.Core.Unit, ActionBase<a, SimpleExtra>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors;

            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers;

            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers;

            public PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers;

            public FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor;

            public IActorRef<PollingTriggerMsg> self;

            /// <summary>
            /// State carried into the next loop turn.
            /// </summary>
            public state newState;

            [DebuggerNonUserCode]
            internal ContinueTrackingAfterSend(IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor, IActorRef<PollingTriggerMsg> self, state newState)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
                this.self = self;
                this.newState = newState;
            }

            public override ActionBase<a, SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return trackingLoop<triggerResult, state, triggerInfo, a>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self, newState);
            }
        }

        /// <summary>
        /// Ignores the unit result of a send and returns unit, which turns the send into a unit
        /// action that SendChangesAndContinue can bind.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnit : FSharpFunc<Microsoft.FSharp.Core.Unit, ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra>>
        {
            [DebuggerNonUserCode]
            internal ReturnUnit()
            {
            }

            public override ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return WAkka.Simple.actor.Return<Microsoft.FSharp.Core.Unit, SimpleExtra>(null);
            }

            internal static readonly ReturnUnit Instance = new ReturnUnit();
        }

        /// <summary>
        /// Takes a (changes, new state) pair, sends the changes to changeReceiver when there are
        /// any, and then continues the loop with the new state through ContinueTrackingAfterSend.
        /// An empty list produces no message at all, so the receiver never gets an empty change
        /// list from this path.
        /// </summary>
        [Serializable]
        internal sealed class SendChangesAndContinue<triggerResult, state, triggerInfo, a> : FSharpFunc<Tuple<FSharpList<Change>, state>, ActionBase<a, SimpleExtra>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors;

            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers;

            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers;

            public PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers;

            public FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor;

            public IActorRef<PollingTriggerMsg> self;

            [DebuggerNonUserCode]
            internal SendChangesAndContinue(IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor, IActorRef<PollingTriggerMsg> self)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
                this.self = self;
            }

            public override ActionBase<a, SimpleExtra> Invoke(Tuple<FSharpList<Change>, state> changesAndState)
            {
                state newState = changesAndState.Item2;
                FSharpList<Change> changes = changesAndState.Item1;
                ContinueTrackingAfterSend<triggerResult, state, triggerInfo, a> thenActions = new ContinueTrackingAfterSend<triggerResult, state, triggerInfo, a>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self, newState);
                ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra> sendChanges;
                // Zero is the do-nothing unit action, so both branches yield the same action type.
                if (ListModule.IsEmpty(changes))
                {
                    sendChanges = WAkka.Simple.actor.Zero<SimpleExtra>();
                }
                else
                {
                    sendChanges = CommonActions.bindBase<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, SimpleExtra>(ReturnUnit.Instance, CommonActions.send<FSharpList<Change>, SimpleExtra>(changeReceiver, changes));
                }

                // Binding the send before the continuation keeps the order: the changes for this
                // message are sent before the next message is received.
                return CommonActions.bindBase<Microsoft.FSharp.Core.Unit, a, SimpleExtra>(thenActions, sendChanges);
            }
        }

        /// <summary>
        /// Unpacks the ActionResult of a run that produces changes and a new state. Success passes
        /// both on unchanged. Any other result is logged and an Exception with the message
        /// "restart" is thrown, so this path has no retry, unlike HandleTriggersOutcome.
        /// </summary>
        [Serializable]
        internal sealed class HandleSliceResult<state> : FSharpFunc<TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Tuple<FSharpList<Change>, state>>, ActionBase<Tuple<FSharpList<Change>, state>, SimpleExtra>>
        {
            public Logger log;

            [DebuggerNonUserCode]
            internal HandleSliceResult(Logger log)
            {
                this.log = log;
            }

            public override ActionBase<Tuple<FSharpList<Change>, state>, SimpleExtra> Invoke(TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Tuple<FSharpList<Change>, state>> res)
            {
                if (res is TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Tuple<FSharpList<Change>, state>>.Success success)
                {
                    state newMonitorState = success.item.Item2;
                    FSharpList<Change> updates = success.item.Item1;
                    return WAkka.Simple.actor.Return<Tuple<FSharpList<Change>, state>, SimpleExtra>(new Tuple<FSharpList<Change>, state>(updates, newMonitorState));
                }
                else
                {
                    log.Error(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Tuple<FSharpList<Change>, state>>>("Got error while running triggers(restarts tracking actor): %P()", new object[] { res }, null)));
                    throw new System.Exception("restart");
                }
            }
        }

        /// <summary>
        /// Message policy that answers Stash(true) for every message, the same answer as
        /// StashWhileRunningTriggers and StashWhileMonitoringFirstSlice.
        /// </summary>
        [Serializable]
        internal sealed class StashWhileHandlingSlice : FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction>
        {
            [DebuggerNonUserCode]
            internal StashWhileHandlingSlice()
            {
            }

            public override TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction Invoke(object a)
            {
                return TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction.NewStash(true);
            }

            internal static readonly StashWhileHandlingSlice Instance = new StashWhileHandlingSlice();
        }

        /// <summary>
        /// Continuation that re-enters trackingLoop with the state returned by the preceding
        /// action. HandleAlarmTrigger binds it after its trigger step.
        /// </summary>
        [Serializable]
        internal sealed class ContinueTrackingWithState<triggerResult, state, triggerInfo, a> : FSharpFunc<state, ActionBase<a, SimpleExtra>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors;

            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers;

            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers;

            public PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers;

            public FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor;

            public IActorRef<PollingTriggerMsg> self;

            [DebuggerNonUserCode]
            internal ContinueTrackingWithState(IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor, IActorRef<PollingTriggerMsg> self)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
                this.self = self;
            }

            public override ActionBase<a, SimpleExtra> Invoke(state newState)
            {
                return trackingLoop<triggerResult, state, triggerInfo, a>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self, newState);
            }
        }

        /// <summary>
        /// Given the monitor state, looks up a trigger for the slice's alarm id in alarmTriggers.
        /// When one exists, it logs the slice and the trigger at debug level and runs cli with that
        /// single trigger and forceChanges false. When none exists, the state is returned
        /// unchanged. Either way the resulting state continues the loop through
        /// ContinueTrackingWithState.
        /// </summary>
        [Serializable]
        internal sealed class HandleAlarmTrigger<triggerResult, state, triggerInfo, a> : FSharpFunc<state, ActionBase<a, SimpleExtra>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors;

            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers;

            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers;

            public PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers;

            public FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor;

            public IActorRef<PollingTriggerMsg> self;

            /// <summary>
            /// The whole slice, kept only for the debug log.
            /// </summary>
            public Slice slice;

            /// <summary>
            /// Alarm part of the slice; its alarmId is the key into alarmTriggers.
            /// </summary>
            public AlarmSlice alarm;

            [DebuggerNonUserCode]
            internal HandleAlarmTrigger(IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor, IActorRef<PollingTriggerMsg> self, Slice slice, AlarmSlice alarm)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
                this.self = self;
                this.slice = slice;
                this.alarm = alarm;
            }

            public override ActionBase<a, SimpleExtra> Invoke(state monitorState)
            {
                ContinueTrackingWithState<triggerResult, state, triggerInfo, a> newActions = new ContinueTrackingWithState<triggerResult, state, triggerInfo, a>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self);
                // Map.tryFind gives None, which is null, when no trigger is registered for this
                // alarm id.
                FSharpOption<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> foundTrigger = MapModule.TryFind<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>(alarm.alarmId, alarmTriggers);
                ActionBase<state, SimpleExtra> triggerActions;
                if (foundTrigger != null)
                {
                    Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo> trigger = foundTrigger.Value;
                    log.Debug("Got trigger due to alarm:");
                    log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, Slice>("slice = %P()", new object[] { slice }, null)));
                    log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>("trigger = %P()", new object[] { trigger }, null)));
                    // A one-element list, so only the trigger for this alarm runs, not every alarm
                    // trigger.
                    triggerActions = cli<triggerResult, state, triggerInfo>(changeReceiver, log, false, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>.Cons(trigger, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>.Empty), monitorState);
                }
                else
                {
                    triggerActions = WAkka.Simple.actor.Return<state, SimpleExtra>(monitorState);
                }

                return CommonActions.bindBase<state, a, SimpleExtra>(newActions, triggerActions);
            }
        }

        /// <summary>
        /// Ignores its unit argument and returns the captured state as the action's result.
        /// </summary>
        [Serializable]
        internal sealed class ReturnState<state> : FSharpFunc<Microsoft.FSharp.Core.Unit, ActionBase<state, SimpleExtra>>
        {
            public state newState;

            [DebuggerNonUserCode]
            internal ReturnState(state newState)
            {
                this.newState = newState;
            }

            public override ActionBase<state, SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return WAkka.Simple.actor.Return<state, SimpleExtra>(newState);
            }
        }

        /// <summary>
        /// Continuation that re-enters trackingLoop with the state returned by the preceding
        /// action; its body is the same as ContinueTrackingWithState's.
        /// </summary>
        [Serializable]
        internal sealed class ContinueTrackingAfterCommand<triggerResult, state, triggerInfo, a> : FSharpFunc<state, ActionBase<a, SimpleExtra>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors;

            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers;

            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers;

            public PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers;

            public FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor;

            public IActorRef<PollingTriggerMsg> self;

            [DebuggerNonUserCode]
            internal ContinueTrackingAfterCommand(IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor, IActorRef<PollingTriggerMsg> self)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
                this.self = self;
            }

            public override ActionBase<a, SimpleExtra> Invoke(state newState)
            {
                return trackingLoop<triggerResult, state, triggerInfo, a>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self, newState);
            }
        }

        /// <summary>
        /// Continuation bound after the polling trigger run in RunPollingTrigger; it re-enters
        /// trackingLoop with the resulting state.
        /// </summary>
        [Serializable]
        internal sealed class ContinueTrackingAfterPolling<triggerResult, state, triggerInfo, a> : FSharpFunc<state, ActionBase<a, SimpleExtra>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors;

            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers;

            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers;

            public PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers;

            public FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor;

            public IActorRef<PollingTriggerMsg> self;

            [DebuggerNonUserCode]
            internal ContinueTrackingAfterPolling(IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor, IActorRef<PollingTriggerMsg> self)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
                this.self = self;
            }

            public override ActionBase<a, SimpleExtra> Invoke(state newState)
            {
                return trackingLoop<triggerResult, state, triggerInfo, a>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self, newState);
            }
        }

        /// <summary>
        /// Runs one polling trigger and then resumes the loop. The trigger's monitor is wrapped in
        /// a one-element list and given to cli with forceChanges false and the state captured at
        /// construction. The state that cli produces flows into ContinueTrackingAfterPolling.
        /// </summary>
        [Serializable]
        internal sealed class RunPollingTrigger<triggerResult, TState, triggerInfo, a> : FSharpFunc<Microsoft.FSharp.Core.Unit, ActionBase<a, SimpleExtra>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public FSharpMap<int, Monitors.IAlarmSliceMonitor<TState>> alarmMonitors;

            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, TState, triggerInfo>> alarmTriggers;

            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, TState, triggerInfo>> commandTriggers;

            public PollingTriggerInfo<triggerResult, TState, triggerInfo>[] pollingTriggers;

            public FSharpOption<Monitors.IDataSliceMonitor<TState>> dataMonitor;

            public IActorRef<PollingTriggerMsg> self;

            public TState state;

            /// <summary>
            /// Entry from pollingTriggers; only its trigger monitor is used here, not its period.
            /// </summary>
            public PollingTriggerInfo<triggerResult, TState, triggerInfo> trigger;

            [DebuggerNonUserCode]
            internal RunPollingTrigger(IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<TState>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, TState, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, TState, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, TState, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<TState>> dataMonitor, IActorRef<PollingTriggerMsg> self, TState state, PollingTriggerInfo<triggerResult, TState, triggerInfo> trigger)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
                this.self = self;
                this.state = state;
                this.trigger = trigger;
            }

            public override ActionBase<a, SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // The trigger runs with the state captured when this function object was built,
                // not any state reached later.
                return CommonActions.bindBase<TState, a, SimpleExtra>(new ContinueTrackingAfterPolling<triggerResult, TState, triggerInfo, a>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self), cli<triggerResult, TState, triggerInfo>(changeReceiver, log, false, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, TState, triggerInfo>>.Cons(trigger.trigger, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, TState, triggerInfo>>.Empty), state));
            }
        }

        [Serializable]
        internal sealed partial class HandleTrackingMessage<triggerResult, TState, triggerInfo, a> : FSharpFunc<object, ActionBase<a, SimpleExtra>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            /// <summary>
            /// Alarm slice monitors keyed by bit position in a slice's alarm field, the way
            /// handleAlarms reads them.
            /// </summary>
            public FSharpMap<int, Monitors.IAlarmSliceMonitor<TState>> alarmMonitors;

            /// <summary>
            /// Alarm trigger monitors keyed by alarm id; HandleAlarmTrigger looks them up by that
            /// id.
            /// </summary>
            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, TState, triggerInfo>> alarmTriggers;

            /// <summary>
            /// Trigger monitors kept as a list in their given order.
            /// </summary>
            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, TState, triggerInfo>> commandTriggers;

            /// <summary>
            /// Array whose positions are the indices carried by PollingTriggerMsg, as numbered by
            /// SchedulePollingTriggers.
            /// </summary>
            public PollingTriggerInfo<triggerResult, TState, triggerInfo>[] pollingTriggers;

            /// <summary>
            /// Optional data slice monitor; None when no data monitoring is configured.
            /// </summary>
            public FSharpOption<Monitors.IDataSliceMonitor<TState>> dataMonitor;

            /// <summary>
            /// This actor's own reference, typed for PollingTriggerMsg; SchedulePollingTrigger
            /// addresses the scheduled messages to it.
            /// </summary>
            public IActorRef<PollingTriggerMsg> self;

            /// <summary>
            /// State current when this message was received.
            /// </summary>
            public TState state;

            [DebuggerNonUserCode]
            internal HandleTrackingMessage(IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<TState>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, TState, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, TState, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, TState, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<TState>> dataMonitor, IActorRef<PollingTriggerMsg> self, TState state)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
                this.self = self;
                this.state = state;
            }
        }

        /// <summary>
        /// Continuation that receives the state after the initial triggers, logs it at debug level
        /// and enters trackingLoop for the first time, fixing the loop's result type to unit.
        /// </summary>
        [Serializable]
        internal sealed class StartTrackingLoop<triggerResult, state, triggerInfo> : FSharpFunc<state, ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors;

            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers;

            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers;

            public PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers;

            public FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor;

            public IActorRef<PollingTriggerMsg> self;

            [DebuggerNonUserCode]
            internal StartTrackingLoop(IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor, IActorRef<PollingTriggerMsg> self)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
                this.self = self;
            }

            public override ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra> Invoke(state initialState)
            {
                log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, state>("Ran initial triggers, initial state = %P()", new object[] { initialState }, null)));
                return trackingLoop<triggerResult, state, triggerInfo, Microsoft.FSharp.Core.Unit>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self, initialState);
            }
        }

        [Serializable]
        internal sealed partial class RunInitialTriggers<triggerResult, state, triggerInfo> : FSharpFunc<Microsoft.FSharp.Core.Unit, ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors;

            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers;

            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers;

            public PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers;

            public FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor;

            public IActorRef<PollingTriggerMsg> self;

            /// <summary>
            /// State after the first slice's alarm and data monitoring, before any initial trigger
            /// runs.
            /// </summary>
            public state initialAlarmState;

            [DebuggerNonUserCode]
            internal RunInitialTriggers(IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor, IActorRef<PollingTriggerMsg> self, state initialAlarmState)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
                this.self = self;
                this.initialAlarmState = initialAlarmState;
            }
        }

        /// <summary>
        /// Receives the changes and state derived from the first slice. It logs the changes as one
        /// comma-separated debug line, sends them to changeReceiver and then continues with
        /// RunInitialTriggers, which carries the state. The send happens even when the list is
        /// empty, so the receiver always gets one change message at startup.
        /// </summary>
        [Serializable]
        internal sealed class SendInitialChanges<triggerResult, state, triggerInfo> : FSharpFunc<Tuple<FSharpList<Change>, state>, ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra>>
        {
            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors;

            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers;

            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers;

            public PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers;

            public FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor;

            public IActorRef<PollingTriggerMsg> self;

            [DebuggerNonUserCode]
            internal SendInitialChanges(IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor, IActorRef<PollingTriggerMsg> self)
            {
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
                this.self = self;
            }

            public override ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra> Invoke(Tuple<FSharpList<Change>, state> initialResult)
            {
                state initialAlarmState = initialResult.Item2;
                FSharpList<Change> alarmChanges = initialResult.Item1;
                // Example: two changes that print as X and Y log as "Initial changes: X, Y", while
                // an empty list logs the prefix followed by nothing.
                log.Debug(PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Microsoft.FSharp.Core.Unit, string, string, string>("Initial changes: %s")).Invoke(StringModule.Concat(", ", SeqModule.Map<Change, string>(ChangeToString.Instance, alarmChanges))));
                return CommonActions.bindBase<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, SimpleExtra>(new RunInitialTriggers<triggerResult, state, triggerInfo>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self, initialAlarmState), CommonActions.send<FSharpList<Change>, SimpleExtra>(changeReceiver, alarmChanges));
            }
        }

        /// <summary>
        /// Merges the data monitor's first result with the alarm changes already computed. On
        /// Success the data updates come first and the alarm changes follow, and the data monitor's
        /// state becomes the new state. Any other result is logged and an Exception with the
        /// message "restart" is thrown, so startup does not continue past a failed first data
        /// check.
        /// </summary>
        [Serializable]
        internal sealed class HandleInitialDataResult<state> : FSharpFunc<TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Tuple<FSharpList<Change>, state>>, ActionBase<Tuple<FSharpList<Change>, state>, SimpleExtra>>
        {
            public Logger log;

            /// <summary>
            /// Changes from handleAlarms on the first slice, appended after the data monitor's
            /// updates.
            /// </summary>
            public FSharpList<Change> alarmChanges;

            [DebuggerNonUserCode]
            internal HandleInitialDataResult(Logger log, FSharpList<Change> alarmChanges)
            {
                this.log = log;
                this.alarmChanges = alarmChanges;
            }

            public override ActionBase<Tuple<FSharpList<Change>, state>, SimpleExtra> Invoke(TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Tuple<FSharpList<Change>, state>> res)
            {
                if (res is TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Tuple<FSharpList<Change>, state>>.Success success)
                {
                    state newMonitorState = success.item.Item2;
                    FSharpList<Change> updates = success.item.Item1;
                    // ListModule.Append puts updates first: updates [d1] and alarmChanges [a2; a1]
                    // give [d1; a2; a1].
                    return WAkka.Simple.actor.Return<Tuple<FSharpList<Change>, state>, SimpleExtra>(new Tuple<FSharpList<Change>, state>(ListModule.Append<Change>(updates, alarmChanges), newMonitorState));
                }
                else
                {
                    log.Error(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Tuple<FSharpList<Change>, state>>>("Got error while running triggers(restarts tracking actor): %P()", new object[] { res }, null)));
                    throw new System.Exception("restart");
                }
            }
        }

        /// <summary>
        /// Answers Stash(true) for every message that arrives while the data monitor handles the
        /// first slice, so those messages are stashed rather than handled during that run.
        /// </summary>
        [Serializable]
        internal sealed class StashWhileMonitoringFirstSlice : FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction>
        {
            [DebuggerNonUserCode]
            internal StashWhileMonitoringFirstSlice()
            {
            }

            public override TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction Invoke(object a)
            {
                return TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction.NewStash(true);
            }

            internal static readonly StashWhileMonitoringFirstSlice Instance = new StashWhileMonitoringFirstSlice();
        }

        /// <summary>
        /// Builds the initial state from the first data slice. handleAlarms folds every alarm slice
        /// monitor over the slice's alarm bits, in ascending key order, starting from
        /// monitors.initialState. If a data monitor exists, its Monitor action then runs on the
        /// same alarm bits, the slice data and that state, with the first flag true, and
        /// HandleInitialDataResult merges its updates. Without a data monitor the alarm result is
        /// used as it is. The pair then goes to SendInitialChanges.
        /// </summary>
        [Serializable]
        internal sealed class HandleFirstSlice<triggerResult, state, triggerInfo> : FSharpFunc<Tuple<Slice, DataSlice>, ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra>>
        {
            public Monitors.ub<triggerResult, state, triggerInfo> monitors;

            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors;

            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers;

            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers;

            public PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers;

            public FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor;

            public IActorRef<PollingTriggerMsg> self;

            [DebuggerNonUserCode]
            internal HandleFirstSlice(Monitors.ub<triggerResult, state, triggerInfo> monitors, IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor, IActorRef<PollingTriggerMsg> self)
            {
                this.monitors = monitors;
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
                this.self = self;
            }

            public override ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra> Invoke(Tuple<Slice, DataSlice> slices)
            {
                Slice firstSlice = slices.Item1;
                // Both values come from one DataMsg: awaitDataSlice returns the message's slice
                // and the DataSlice inside its payload.
                DataSlice secondSlice = slices.Item2;
                log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, Slice>("Got first slice: %P()", new object[] { firstSlice }, null)));
                SendInitialChanges<triggerResult, state, triggerInfo> onceActions = new SendInitialChanges<triggerResult, state, triggerInfo>(changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self);
                // MapModule.ToList lists entries in ascending key order, so monitors run from the
                // lowest bit position up and their changes end up highest position first.
                Tuple<FSharpList<Change>, state> alarmResult = handleAlarms<state>(firstSlice, MapModule.ToList<int, Monitors.IAlarmSliceMonitor<state>>(alarmMonitors), FSharpList<Change>.Empty, monitors.initialState);
                state newMonitorState = alarmResult.Item2;
                FSharpList<Change> changes = alarmResult.Item1;
                ActionBase<Tuple<FSharpList<Change>, state>, SimpleExtra> initialResult;
                if (dataMonitor != null)
                {
                    Monitors.IDataSliceMonitor<state> monitor = dataMonitor.Value;
                    // The first argument, true, marks this as the monitor's first slice; the alarm
                    // bits passed are those of the same slice handleAlarms just read.
                    initialResult = CommonActions.bindBase<TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Tuple<FSharpList<Change>, state>>, Tuple<FSharpList<Change>, state>, SimpleExtra>(new HandleInitialDataResult<state>(log, changes), TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.runActions<Tuple<FSharpList<Change>, state>>(StashWhileMonitoringFirstSlice.Instance, monitor.Monitor(true, firstSlice.sliceAlarms, secondSlice.sliceData, newMonitorState)));
                }
                else
                {
                    initialResult = WAkka.Simple.actor.Return<Tuple<FSharpList<Change>, state>, SimpleExtra>(new Tuple<FSharpList<Change>, state>(changes, newMonitorState));
                }

                return CommonActions.bindBase<Tuple<FSharpList<Change>, state>, Microsoft.FSharp.Core.Unit, SimpleExtra>(onceActions, initialResult);
            }
        }

        /// <summary>
        /// Accepts a DataMsg only if its slice payload is the Data case, and then returns the slice
        /// and its DataSlice. Any other payload is dropped, and awaitDataSlice waits for the next
        /// DataMsg. Example: a message whose payload is another case, followed by a data message,
        /// results in the second message's pair.
        /// </summary>
        [Serializable]
        internal sealed class SelectDataSlice : FSharpFunc<DataMsg, ActionBase<Tuple<Slice, DataSlice>, SimpleExtra>>
        {
            [DebuggerNonUserCode]
            internal SelectDataSlice()
            {
            }

            public override ActionBase<Tuple<Slice, DataSlice>, SimpleExtra> Invoke(DataMsg msg)
            {
                SlicePayload payload = msg.slice.slicePayload;
                if (payload is SlicePayload.Data data)
                {
                    DataSlice secondSlice = data.item;
                    return WAkka.Simple.actor.Return<Tuple<Slice, DataSlice>, SimpleExtra>(new Tuple<Slice, DataSlice>(msg.slice, secondSlice));
                }
                else
                {
                    // This recursion builds a new receive action rather than looping, so each
                    // skipped message costs one more receive step.
                    return awaitDataSlice(null);
                }
            }

            internal static readonly SelectDataSlice Instance = new SelectDataSlice();
        }

        /// <summary>
        /// Runs after the polling triggers are scheduled. It waits for the first DataMsg with a
        /// data payload and hands it, with the full configuration, to HandleFirstSlice.
        /// </summary>
        [Serializable]
        internal sealed class AwaitFirstSlice<triggerResult, state, triggerInfo> : FSharpFunc<Microsoft.FSharp.Core.Unit, ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra>>
        {
            public Monitors.ub<triggerResult, state, triggerInfo> monitors;

            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors;

            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers;

            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers;

            public PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers;

            public FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor;

            public IActorRef<PollingTriggerMsg> self;

            [DebuggerNonUserCode]
            internal AwaitFirstSlice(Monitors.ub<triggerResult, state, triggerInfo> monitors, IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor, IActorRef<PollingTriggerMsg> self)
            {
                this.monitors = monitors;
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
                this.self = self;
            }

            public override ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return CommonActions.bindBase<Tuple<Slice, DataSlice>, Microsoft.FSharp.Core.Unit, SimpleExtra>(new HandleFirstSlice<triggerResult, state, triggerInfo>(monitors, changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self), awaitDataSlice(null));
            }
        }

        /// <summary>
        /// Drops the result of the schedule step and returns unit, so each iteration in
        /// SchedulePollingTriggers is a unit action.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnitAfterSchedule : FSharpFunc<Microsoft.FSharp.Core.Unit, ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra>>
        {
            [DebuggerNonUserCode]
            internal ReturnUnitAfterSchedule()
            {
            }

            public override ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                return WAkka.Simple.actor.Return<Microsoft.FSharp.Core.Unit, SimpleExtra>(null);
            }

            internal static readonly ReturnUnitAfterSchedule Instance = new ReturnUnitAfterSchedule();
        }

        /// <summary>
        /// Schedules one PollingTriggerMsg for one polling trigger, addressed to self, with the
        /// trigger's period as the delay. The message carries the trigger's position in
        /// pollingTriggers, so the receiver can find the trigger again by index. The ICancelable
        /// returned by schedule is discarded, so nothing in this code can cancel the scheduled
        /// message.
        /// </summary>
        [Serializable]
        internal sealed class SchedulePollingTrigger<triggerResult, state, triggerInfo> : FSharpFunc<Tuple<int, PollingTriggerInfo<triggerResult, state, triggerInfo>>, ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra>>
        {
            public IActorRef<PollingTriggerMsg> self;

            [DebuggerNonUserCode]
            internal SchedulePollingTrigger(IActorRef<PollingTriggerMsg> self)
            {
                this.self = self;
            }

            public override ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra> Invoke(Tuple<int, PollingTriggerInfo<triggerResult, state, triggerInfo>> indexedTrigger)
            {
                PollingTriggerInfo<triggerResult, state, triggerInfo> ptrigger = indexedTrigger.Item2;
                // Index from Seq.indexed: 0 for the first array entry, 1 for the next, and so on,
                // so with two entries the messages carry 0 and 1.
                int index = indexedTrigger.Item1;
                // schedule returns an ICancelable, ignoreResult discards it, and
                // ReturnUnitAfterSchedule then yields unit.
                return CommonActions.bindBase<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, SimpleExtra>(ReturnUnitAfterSchedule.Instance, CommonActions.ignoreResult<Akka.Actor.ICancelable, SimpleExtra>(CommonActions.schedule<PollingTriggerMsg, SimpleExtra>(ptrigger.period, self, new PollingTriggerMsg(index))));
            }
        }

        /// <summary>
        /// Runs after the stream subscription. It schedules one message per polling trigger, in
        /// array order, and then moves on to AwaitFirstSlice. Scheduling happens before the first
        /// slice is handled, and a PollingTriggerMsg that comes early is not a DataMsg, so
        /// awaitDataSlice stashes it instead of losing it.
        /// </summary>
        [Serializable]
        internal sealed class SchedulePollingTriggers<triggerResult, state, triggerInfo> : FSharpFunc<Microsoft.FSharp.Core.Unit, ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra>>
        {
            public Monitors.ub<triggerResult, state, triggerInfo> monitors;

            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors;

            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers;

            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers;

            public PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers;

            public FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor;

            public IActorRef<PollingTriggerMsg> self;

            [DebuggerNonUserCode]
            internal SchedulePollingTriggers(Monitors.ub<triggerResult, state, triggerInfo> monitors, IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor, IActorRef<PollingTriggerMsg> self)
            {
                this.monitors = monitors;
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
                this.self = self;
            }

            public override ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra> Invoke(Microsoft.FSharp.Core.Unit unitVar)
            {
                // actor.For runs SchedulePollingTrigger for each (index, info) pair; an empty
                // array schedules nothing and goes straight to waiting for the first slice.
                return CommonActions.bindBase<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, SimpleExtra>(new AwaitFirstSlice<triggerResult, state, triggerInfo>(monitors, changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self), WAkka.Simple.actor.For<Tuple<int, PollingTriggerInfo<triggerResult, state, triggerInfo>>>(SeqModule.Indexed<PollingTriggerInfo<triggerResult, state, triggerInfo>>(pollingTriggers), new SchedulePollingTrigger<triggerResult, state, triggerInfo>(self)));
            }
        }

        /// <summary>
        /// Given this actor's reference, subscribes it to monitors.stream for DataMsg and then
        /// schedules the polling triggers. The subscription carries self retyped to DataMsg,
        /// because the same actor is also addressed as a PollingTriggerMsg receiver, and both
        /// message types arrive in the same mailbox.
        /// </summary>
        [Serializable]
        internal sealed class SubscribeToData<triggerResult, state, triggerInfo> : FSharpFunc<IActorRef<PollingTriggerMsg>, ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra>>
        {
            public Monitors.ub<triggerResult, state, triggerInfo> monitors;

            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            public FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors;

            public FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers;

            public FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers;

            public PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers;

            public FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor;

            [DebuggerNonUserCode]
            internal SubscribeToData(Monitors.ub<triggerResult, state, triggerInfo> monitors, IActorRef<FSharpList<Change>> changeReceiver, Logger log, FSharpMap<int, Monitors.IAlarmSliceMonitor<state>> alarmMonitors, FSharpMap<int, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> alarmTriggers, FSharpList<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>> commandTriggers, PollingTriggerInfo<triggerResult, state, triggerInfo>[] pollingTriggers, FSharpOption<Monitors.IDataSliceMonitor<state>> dataMonitor)
            {
                this.monitors = monitors;
                this.changeReceiver = changeReceiver;
                this.log = log;
                this.alarmMonitors = alarmMonitors;
                this.alarmTriggers = alarmTriggers;
                this.commandTriggers = commandTriggers;
                this.pollingTriggers = pollingTriggers;
                this.dataMonitor = dataMonitor;
            }

            public override ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra> Invoke(IActorRef<PollingTriggerMsg> self)
            {
                // Subscribing before scheduling means data messages can start arriving before the
                // timers are set; they stay in the mailbox until awaitDataSlice receives them.
                return CommonActions.bindBase<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit, SimpleExtra>(new SchedulePollingTriggers<triggerResult, state, triggerInfo>(monitors, changeReceiver, log, alarmMonitors, alarmTriggers, commandTriggers, pollingTriggers, dataMonitor, self), CommonActions.send<TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>, SimpleExtra>(monitors.stream, TORRETO.AkkaUtilities.PubSub.Subscribe<DataMsg>.NewSubscribe(self.Retype<DataMsg>())));
            }
        }

        [Serializable]
        internal sealed partial class SetUpTracking<triggerResult, state, triggerInfo> : FSharpFunc<Tuple<string[], SliceElement[]>, ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra>>
        {
            /// <summary>
            /// Configuration that StartTracker hands on to the next setup step: the monitors, the
            /// change receiver and the logger. Its input is the (alarm names, slice elements) pair
            /// from HandleAlarmInfoResult.
            /// </summary>
            public Monitors.ub<triggerResult, state, triggerInfo> monitors;

            public IActorRef<FSharpList<Change>> changeReceiver;

            public Logger log;

            [DebuggerNonUserCode]
            internal SetUpTracking(Monitors.ub<triggerResult, state, triggerInfo> monitors, IActorRef<FSharpList<Change>> changeReceiver, Logger log)
            {
                this.monitors = monitors;
                this.changeReceiver = changeReceiver;
                this.log = log;
            }
        }

        /// <summary>
        /// On Success, returns the (alarm names, slice elements) pair. Any other result stops the
        /// actor through CommonActions.stop, so a tracker that cannot load its alarms ends rather
        /// than throwing, unlike the "restart" paths.
        /// </summary>
        [Serializable]
        internal sealed class HandleAlarmInfoResult : FSharpFunc<TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Tuple<string[], SliceElement[]>>, ActionBase<Tuple<string[], SliceElement[]>, SimpleExtra>>
        {
            [DebuggerNonUserCode]
            internal HandleAlarmInfoResult()
            {
            }

            public override ActionBase<Tuple<string[], SliceElement[]>, SimpleExtra> Invoke(TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Tuple<string[], SliceElement[]>> res)
            {
                if (res is TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Tuple<string[], SliceElement[]>>.Success success)
                {
                    SliceElement[] slice = success.item.Item2;
                    string[] alarmNames = success.item.Item1;
                    return WAkka.Simple.actor.Return<Tuple<string[], SliceElement[]>, SimpleExtra>(new Tuple<string[], SliceElement[]>(alarmNames, slice));
                }
                else
                {
                    return CommonActions.stop<Tuple<string[], SliceElement[]>, SimpleExtra>();
                }
            }

            internal static readonly HandleAlarmInfoResult Instance = new HandleAlarmInfoResult();
        }

        /// <summary>
        /// Message policy while alarms and slice elements load: every message gets Stash(false),
        /// the only policy in this code that passes false.
        /// </summary>
        [Serializable]
        internal sealed class StashWhileLoadingAlarms : FSharpFunc<object, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction>
        {
            [DebuggerNonUserCode]
            internal StashWhileLoadingAlarms()
            {
            }

            public override TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction Invoke(object a)
            {
                return TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction.NewStash(false);
            }

            internal static readonly StashWhileLoadingAlarms Instance = new StashWhileLoadingAlarms();
        }

        /// <summary>
        /// Final loading step. It copies the name of each Alarm, in order, into a new string array
        /// and completes with that array paired with the slice elements. A null alarms array throws
        /// ArgumentNullException with the parameter name "array", and an empty array gives an empty
        /// name array. Example: alarms named P and Q give ["P"; "Q"], so a later name lookup maps Q
        /// to index 1.
        /// </summary>
        [Serializable]
        internal sealed class CollectAlarmNames : FSharpFunc<SliceElement[], TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Tuple<string[], SliceElement[]>>>
        {
            public Alarm[] alarms;

            [DebuggerNonUserCode]
            internal CollectAlarmNames(Alarm[] alarms)
            {
                this.alarms = alarms;
            }

            public override TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Tuple<string[], SliceElement[]>> Invoke(SliceElement[] sliceElems)
            {
                // The check runs before any element is read, so a null array fails here and not
                // inside the copy loop.
                if (alarms == null)
                {
                    throw new System.ArgumentNullException("array");
                }

                string[] alarmNames;
                string[] names = new string[alarms.Length];
                {
                    int i = 0;
                    // names has the same length as alarms, so every index i is valid in both
                    // arrays.
                    while (i < names.Length)
                    {
                        names[i] = alarms[i].name;
                        i = i + 1;
                    }
                }

                alarmNames = names;
                return TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Tuple<string[], SliceElement[]>>.NewDone(new Tuple<string[], SliceElement[]>(alarmNames, sliceElems));
            }
        }

        /// <summary>
        /// After the daemon's alarms are fetched, fetches its slice elements through
        /// monitors.control and lets CollectAlarmNames combine both results into one pair.
        /// </summary>
        [Serializable]
        internal sealed class LoadSliceElements<triggerResult, state, triggerInfo> : FSharpFunc<Alarm[], TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Tuple<string[], SliceElement[]>>>
        {
            public Monitors.ub<triggerResult, state, triggerInfo> monitors;

            [DebuggerNonUserCode]
            internal LoadSliceElements(Monitors.ub<triggerResult, state, triggerInfo> monitors)
            {
                this.monitors = monitors;
            }

            public override TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Tuple<string[], SliceElement[]>> Invoke(Alarm[] alarms)
            {
                return TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.bindAction<SliceElement[], Tuple<string[], SliceElement[]>>(new CollectAlarmNames(alarms), TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common.getSliceElements(monitors.control));
            }
        }

        /// <summary>
        /// First step inside the spawned actor. It logs the instrument, daemon, factory, receiver
        /// and monitors, then loads the alarms and slice elements and passes the pair to
        /// SetUpTracking. Loading runs as daemon actions in a fixed order: getAlarms, then
        /// getSliceElements, then CollectAlarmNames. runActions executes them with
        /// StashWhileLoadingAlarms, and HandleAlarmInfoResult checks the outcome.
        /// </summary>
        [Serializable]
        internal sealed class StartTracker<triggerResult, state, triggerInfo> : FSharpFunc<Logger, ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra>>
        {
            public string instName;

            public Monitors.ub<triggerResult, state, triggerInfo> monitors;

            public Akka.Actor.IActorRefFactory actorFactory;

            public IActorRef<FSharpList<Change>> changeReceiver;

            [DebuggerNonUserCode]
            internal StartTracker(string instName, Monitors.ub<triggerResult, state, triggerInfo> monitors, Akka.Actor.IActorRefFactory actorFactory, IActorRef<FSharpList<Change>> changeReceiver)
            {
                this.instName = instName;
                this.monitors = monitors;
                this.actorFactory = actorFactory;
                this.changeReceiver = changeReceiver;
            }

            public override ActionBase<Microsoft.FSharp.Core.Unit, SimpleExtra> Invoke(Logger log)
            {
                log.Info(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, Tuple<string, DaemonType>>("Starting tracker for instrument %s%P() daemon %A%P()", new object[] { instName, monitors.daemon }, new Type[] { typeof(DaemonType) })));
                log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, Akka.Actor.IActorRefFactory>("factory = %A%P()", new object[] { actorFactory }, new Type[] { typeof(Akka.Actor.IActorRefFactory) })));
                log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, IActorRef<FSharpList<Change>>>("receiver = %A%P()", new object[] { changeReceiver }, new Type[] { typeof(IActorRef<FSharpList<Change>>) })));
                log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, Monitors.ub<triggerResult, state, triggerInfo>>("monitors = %A%P()", new object[] { monitors }, new Type[] { typeof(Monitors.ub<triggerResult, state, triggerInfo>) })));
                // Read from the inside out: the innermost bindAction fetches the alarms first, so
                // the slice elements are requested only after the alarms have arrived.
                return CommonActions.bindBase<Tuple<string[], SliceElement[]>, Microsoft.FSharp.Core.Unit, SimpleExtra>(new SetUpTracking<triggerResult, state, triggerInfo>(monitors, changeReceiver, log), CommonActions.bindBase<TORRETO.DynamoCore.Daemon.DaemonActions.Types.ActionResult<Tuple<string[], SliceElement[]>>, Tuple<string[], SliceElement[]>, SimpleExtra>(HandleAlarmInfoResult.Instance, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.runActions<Tuple<string[], SliceElement[]>>(StashWhileLoadingAlarms.Instance, TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.bindAction<Alarm[], Tuple<string[], SliceElement[]>>(new LoadSliceElements<triggerResult, state, triggerInfo>(monitors), TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common.getAlarms(monitors.control)))));
            }
        }

        /// <summary>
        /// Record types used by the tracker: the polling trigger configuration and the timer
        /// message that names a polling trigger by index.
        /// </summary>
        [AutoOpen()]
        [CompilationMapping(SourceConstructFlags.Module)]
        internal static class Private
        {
            /// <summary>
            /// Immutable record pairing a polling period with the trigger monitor to run. Equality
            /// and hashing are structural over both fields, with the period compared before the
            /// trigger, and ToString prints the record with F#'s %+A format.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class PollingTriggerInfo<triggerResult, state, triggerInfo> : IEquatable<PollingTriggerInfo<triggerResult, state, triggerInfo>>, IStructuralEquatable
            {
                /// <summary>
                /// Delay passed to schedule for this trigger's PollingTriggerMsg.
                /// </summary>
                [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal TimeSpan periodField;

                /// <summary>
                /// Monitor that RunPollingTrigger runs and that PollingTriggerMonitors yields.
                /// </summary>
                [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo> triggerField;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal TimeSpan period
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return periodField;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo> trigger
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return triggerField;
                    }
                }

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PollingTriggerInfo<, , >))]
                internal PollingTriggerInfo(TimeSpan period, Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo> trigger)
                {
                    this.periodField = period;
                    this.triggerField = trigger;
                }

                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PollingTriggerInfo<triggerResult, state, triggerInfo>, string>>(new PrintfFormat<FSharpFunc<PollingTriggerInfo<triggerResult, state, triggerInfo>, string>, Microsoft.FSharp.Core.Unit, string, string, PollingTriggerInfo<triggerResult, state, triggerInfo>>("%+A")).Invoke(this);
                }

                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this == null)
                    {
                        return 0;
                    }
                    else
                    {
                        int num = 0;
                        // Hash combining starts from num 0, so after this step num is -1640531527
                        // plus the trigger's hash. The next line mixes in the period's hash
                        // together with num shifted left by 6 and right by 2.
                        num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>(comp, this.triggerField) + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TimeSpan>(comp, this.periodField) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                }

                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Comparer-based equality: false for a null other; otherwise the periods must be
                /// equal before the triggers are compared.
                /// </summary>
                internal bool Equals(PollingTriggerInfo<triggerResult, state, triggerInfo> obj, IEqualityComparer comp)
                {
                    if (this == null)
                    {
                        return !(obj != null);
                    }
                    else
                    {
                        if (obj != null)
                        {
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<TimeSpan>(comp, this.periodField, obj.periodField))
                            {
                                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>(comp, this.triggerField, obj.triggerField);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                /// <summary>
                /// Anything that is not a PollingTriggerInfo, including null, compares unequal.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    PollingTriggerInfo<triggerResult, state, triggerInfo> other = obj as PollingTriggerInfo<triggerResult, state, triggerInfo>;
                    if (other != null)
                    {
                        return this.Equals(other, comp);
                    }
                    else
                    {
                        return false;
                    }
                }

                /// <summary>
                /// Same field order as the comparer version, but both fields are compared with
                /// GenericEqualityERIntrinsic.
                /// </summary>
                public bool Equals(PollingTriggerInfo<triggerResult, state, triggerInfo> obj)
                {
                    if (this == null)
                    {
                        return !(obj != null);
                    }
                    else
                    {
                        if (obj != null)
                        {
                            if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TimeSpan>(this.periodField, obj.periodField))
                            {
                                return Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Monitors.IAlarmTriggerMonitor<triggerResult, state, triggerInfo>>(this.triggerField, obj.triggerField);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                public sealed override bool Equals(object obj)
                {
                    PollingTriggerInfo<triggerResult, state, triggerInfo> other = obj as PollingTriggerInfo<triggerResult, state, triggerInfo>;
                    if (other != null)
                    {
                        return this.Equals(other);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Message naming a polling trigger by its index in pollingTriggers;
            /// SchedulePollingTrigger schedules one per trigger, addressed to the tracker. It is a
            /// record whose equality, hashing and ordering depend on triggerIndex alone.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class PollingTriggerMsg : IEquatable<PollingTriggerMsg>, IStructuralEquatable, IComparable<PollingTriggerMsg>, System.IComparable, System.Collections.IStructuralComparable
            {
                [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int triggerIndexField;

                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal int triggerIndex
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return triggerIndexField;
                    }
                }

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PollingTriggerMsg))]
                internal PollingTriggerMsg(int triggerIndex)
                {
                    this.triggerIndexField = triggerIndex;
                }

                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PollingTriggerMsg, string>>(new PrintfFormat<FSharpFunc<PollingTriggerMsg, string>, Microsoft.FSharp.Core.Unit, string, string, PollingTriggerMsg>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Orders messages by triggerIndex, and a null other sorts first. Example: index 3
                /// against 5 gives 0 + (-1) = -1, index 5 against 3 gives 1 + 0 = 1, and equal
                /// indices give 0.
                /// </summary>
                public int CompareTo(PollingTriggerMsg obj)
                {
                    if (this == null)
                    {
                        if (object.ReferenceEquals(obj, null))
                        {
                            return 0;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        if (!object.ReferenceEquals(obj, null))
                        {
                            int num = this.triggerIndexField;
                            int num_1 = obj.triggerIndexField;
                            return (num > num_1 ? 1 : 0) + (num < num_1 ? -1 : 0);
                        }
                        else
                        {
                            return 1;
                        }
                    }
                }

                /// <summary>
                /// The cast throws InvalidCastException when obj is of another type; null casts to
                /// null and compares as 1.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return this.CompareTo((PollingTriggerMsg)obj);
                }

                /// <summary>
                /// Same ordering as CompareTo(PollingTriggerMsg); comp is never consulted because
                /// the only field is an int.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    PollingTriggerMsg that = (PollingTriggerMsg)obj;
                    if (this == null)
                    {
                        if (!object.ReferenceEquals(obj, null))
                        {
                            return -1;
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        if (!object.ReferenceEquals(obj, null))
                        {
                            int thisVal = this.triggerIndexField;
                            int thatVal = that.triggerIndexField;
                            return (thisVal > thatVal ? 1 : 0) + (thisVal < thatVal ? -1 : 0);
                        }
                        else
                        {
                            return 1;
                        }
                    }
                }

                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this == null)
                    {
                        return 0;
                    }
                    else
                    {
                        int num = 0;
                        // With num starting at 0, the hash is -1640531527 + triggerIndex; index 2
                        // gives -1640531525.
                        num = -1640531527 + (this.triggerIndexField + ((num << 6) + (num >> 2)));
                        return num;
                    }
                }

                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Two messages are equal exactly when their indices match; comp is not needed for
                /// an int.
                /// </summary>
                internal bool Equals(PollingTriggerMsg obj, IEqualityComparer comp)
                {
                    if (this == null)
                    {
                        return !(obj != null);
                    }
                    else
                    {
                        if (obj != null)
                        {
                            return this.triggerIndexField == obj.triggerIndexField;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                /// <summary>
                /// Objects that are not a PollingTriggerMsg, and null, compare unequal.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    PollingTriggerMsg thisVal = this;
                    PollingTriggerMsg other = obj as PollingTriggerMsg;
                    if (other != null)
                    {
                        return thisVal.Equals(other, comp);
                    }
                    else
                    {
                        return false;
                    }
                }

                public bool Equals(PollingTriggerMsg obj)
                {
                    if (this == null)
                    {
                        return !(obj != null);
                    }
                    else
                    {
                        if (obj != null)
                        {
                            return this.triggerIndexField == obj.triggerIndexField;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                public sealed override bool Equals(object obj)
                {
                    PollingTriggerMsg other = obj as PollingTriggerMsg;
                    if (other != null)
                    {
                        return this.Equals(other);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }
    }
}
