/*
 * Drives plate auto-leveling for DLS collection as a chain of WAkka event-sourced actions, where
 * each bindBase call takes the continuation first and the action whose result feeds it second.
 * autoLevelingLoop switches on the AutoLevelingState tag carried in AutoLevelingLoopParameters: it
 * runs a level check, ends with an Ok or Error result, or sets attenuation before handing off to
 * UpdateLaserPowerThenLoop. A level check receives messages through levelCheckHandler, and
 * LevelCheckLoopStep rebuilds that handler from each new wk state. handleInRange counts in-range
 * passes and re-enters the loop. performAutoLeveling and StartCollection first check a
 * prerequisite and send a workflow error to ctx.bgo when it is missing.
 */
using System;
using TORRETO.DynamoCore.Common;
using static TORRETO.DynamoCore.Common.Measurements;
using TORRETO.DynamoCore.Instrument.Control;
using TORRETO.FsUtilities;
using TORRETO.DynamoCore.Instrument.State;

namespace TORRETO.DynamoCore.Collection
{
    internal static partial class CollectDlsData
    {
        internal static partial class PlateAutoLeveling
        {
            /// <summary>
            /// Builds the message handler for one level-check step by pairing the current wk state
            /// with the shared LevelCheckLoop, so the receiver can produce the handler for the
            /// following state.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>> levelCheckHandler<TMsg>(wk<bool, int, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate> state)
            {
                // A single shared instance is enough because LevelCheckLoop holds no state of its
                // own; the per-step data travels in the receiver's state field.
                Microsoft.FSharp.Core.FSharpTypeFunc loop = CollectDlsData.PlateAutoLeveling.LevelCheckLoop.Instance;
                return new CollectDlsData.PlateAutoLeveling.LevelCheckReceiver<TMsg>(state, loop);
            }

            /// <summary>
            /// Starts a level check from a fresh state and returns the received wl value as an
            /// event-sourced action. Callers bind its result to decide the next loop step.
            /// </summary>
            internal static WAkka.Common.CommonActions.ActionBase<wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, WAkka.EventSourced.EventSourcedExtra<TExtra>> getIntensityAndAA<TExtra>(TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate update)
            {
                // The check always starts from false and 0 with the caller's StateUpdate, so no
                // flag or counter survives from an earlier check.
                var initialState = new wk<bool, int, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>(false, 0, update);

                // HandleMessages keeps calling the handler on incoming messages until the handler
                // yields a result, which becomes the action's value.
                var receiveMessages = WAkka.Simple.Actions.Receive.HandleMessages<object, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>(levelCheckHandler<object>(initialState));

                // persistSimple runs the receive through event-sourced persistence, so the
                // level-check outcome is recorded as an event.
                var effectAction = WAkka.EventSourced.Actions.persistSimple<wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, TExtra>(receiveMessages);

                return effectAction;
            }

            /// <summary>
            /// Runs one level check starting from the StateUpdate in ps.azs and hands the received
            /// wl value to HandleLatestState, which carries the same ps and decides the next step.
            /// </summary>
            internal static WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> handleLevelChecking<TExtra>(CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<TExtra> ps)
            {
                // The check itself is instantiated with NoSnapshotExtra rather than TExtra,
                // because the combined action's extra type is fixed to
                // EventSourcedExtra<NoSnapshotExtra>.
                var effectAction = WAkka.Common.CommonActions.bindBase<wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, Microsoft.FSharp.Core.FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(
                    new CollectDlsData.PlateAutoLeveling.HandleLatestState<TExtra>(ps),
                    getIntensityAndAA<WAkka.EventSourced.NoSnapshotExtra>(ps.azs)
                );

                return effectAction;
            }

            /// <summary>
            /// Sets the laser power to 0.0 through ps.azi and ps.azj first, and only then continues
            /// with uy, which receives the same parameters.
            /// </summary>
            internal static WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> handleAaRunning<TExtra>(CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<TExtra> ps)
            {
                return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(
                    new CollectDlsData.PlateAutoLeveling.uy<TExtra>(ps),
                    CollectDlsData.Private.setLaserPower<TExtra>(ps.azi, ps.azj, 0.0));
            }

            /// <summary>
            /// Dispatches one iteration of the auto-leveling loop on the state in ps.azr. Each
            /// branch either returns a finished Result or builds further actions that end by
            /// calling back into this method with new parameters.
            /// </summary>
            internal static WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> autoLevelingLoop<TExtra>(CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<TExtra> ps)
            {
                CollectDlsData.PlateAutoLeveling.AutoLevelingState b = ps.azr;
                // Tag 2 is InRange, Tag 3 is AutoLevelingDone and Tag 4 is AutoLevelingFailed, as
                // the casts and constructors in this document show. Every other tag falls to the
                // default branch.
                switch (b.Tag)
                {
                    // An InRange state still needs more checks before leveling counts as done, so
                    // it shares the level-check path with tag 1.
                    case 1:
                    case 2:
                        return handleLevelChecking<TExtra>(ps);

                    // Reached after handleInRange has switched the state to AutoLevelingDone.
                    case 3:
                        {
                            CollectDlsData.Private.log.Info("AutoLeveling: Complete");
                            // The final state is built from ps.azo and ps.azn with a literal 0 as
                            // its third argument. It is paired with the latest StateUpdate in
                            // ps.azs.
                            var finalState = new CollectDlsData.Private.AutoLevelingFinalState(ps.azo, ps.azn, 0);
                            return WAkka.EventSourced.actor.Return<Microsoft.FSharp.Core.FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(
                                Microsoft.FSharp.Core.FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>.NewOk(
                                    new Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>(finalState, ps.azs)));
                        }

                    // Failure is returned as Error carrying the formatted text, so callers get a
                    // string rather than the failure value itself.
                    case 4:
                        {
                            var f = ((CollectDlsData.PlateAutoLeveling.AutoLevelingState.AutoLevelingFailed)b).item;
                            // The %P() placeholder is filled from the args array, so the failure
                            // value f is rendered into the message that is both logged and
                            // returned.
                            var i = Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, string>("AutoLeveling: failed with reason - %P()", new object[] { f }, null));
                            CollectDlsData.Private.log.Error(i);
                            return WAkka.EventSourced.actor.Return<Microsoft.FSharp.Core.FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(
                                Microsoft.FSharp.Core.FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>.NewError(i));
                        }

                    // Applies the attenuation level in ps.azp when it differs from the current one
                    // in ps.azn. The resulting level is then handed to UpdateLaserPowerThenLoop.
                    default:
                        {
                            var next = new CollectDlsData.PlateAutoLeveling.UpdateLaserPowerThenLoop<TExtra>(ps);
                            WAkka.Common.CommonActions.ActionBase<double, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> setLevel;
                            // The comparison is exact floating-point equality, so the attenuator
                            // is commanded only when the two levels differ at all.
                            if (ps.azn != ps.azp)
                            {
                                // setAttenuationLevel runs first through ps.azi and ps.azk.
                                // LogAndReturnAttenuation then supplies the double that flows on
                                // to the next step.
                                setLevel = WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit, double, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(
                                    new CollectDlsData.PlateAutoLeveling.LogAndReturnAttenuation<TExtra>(ps),
                                    CollectDlsData.Private.setAttenuationLevel<TExtra>(ps.azi, ps.azk, ps.azp));
                            }
                            else
                            {
                                // No hardware call is made when nothing changes; the current level
                                // ps.azn is passed through unchanged.
                                setLevel = WAkka.EventSourced.actor.Return<double, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(ps.azn);
                            }
                            return WAkka.Common.CommonActions.bindBase<double, Microsoft.FSharp.Core.FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(next, setLevel);
                        }
                }
            }

            /// <summary>
            /// Returns the attenuation level that follows the one matching current in
            /// Constants.attenuationLevels. It returns None (null) when current is not found or is
            /// already the last entry.
            /// </summary>
            internal static Microsoft.FSharp.Core.FSharpOption<double> tryGetNextAttenuationLevel(double current)
            {
                // Matching is done by the IsLevel predicate rather than plain equality, and
                // TryFindIndex gives the first matching index or None.
                var a = Microsoft.FSharp.Collections.ListModule.TryFindIndex<double>(new CollectDlsData.PlateAutoLeveling.IsLevel(current), CollectDlsData.PlateAutoLeveling.Constants.attenuationLevels);

                if (a != null)
                {
                    // Guards against stepping past the end. With three levels, a match at index 1
                    // yields the element at index 2, while a match at index 2 fails 2 < 2 and
                    // falls through to None.
                    if (a.Value < CollectDlsData.PlateAutoLeveling.Constants.attenuationLevels.Length - 1)
                    {
                        var c = a.Value;
                        // Indexing an F# list walks it from the head, which stays cheap for a
                        // short constant table.
                        return Microsoft.FSharp.Core.FSharpOption<double>.Some(CollectDlsData.PlateAutoLeveling.Constants.attenuationLevels[c + 1]);
                    }
                }

                return null;
            }

            /// <summary>
            /// Records one in-range reading and re-enters autoLevelingLoop, either still in InRange
            /// with an updated count or in AutoLevelingDone.
            /// </summary>
            internal static WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.FSharpResult<Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> handleInRange<TExtra>(CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<TExtra> ps)
            {
                CollectDlsData.PlateAutoLeveling.AutoLevelingState state = ps.azr;
                int goodCount;
                // The count only grows across consecutive InRange states; arriving from any other
                // state restarts it.
                if (state.Tag == 2)
                {
                    var inRange = (CollectDlsData.PlateAutoLeveling.AutoLevelingState.InRange)state;
                    goodCount = inRange._goodCount + 1;
                }
                else
                {
                    // The first in-range reading counts as 0, not 1. Coming from another state the
                    // counts go 0, 1, 2, 3, so leveling finishes on the fourth consecutive
                    // in-range reading.
                    goodCount = 0;
                }

                // The threshold of 3 compares the count after the increment. An InRange state
                // holding 2 becomes 3 here and ends the loop.
                if (goodCount >= 3)
                {
                    CollectDlsData.Private.log.Info("Auto-leveling complete");
                    // All other parameters are copied unchanged, so the Done branch reports the
                    // current ps.azo, ps.azn and ps.azs.
                    return autoLevelingLoop<TExtra>(new CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<TExtra>(ps.azi, ps.azj, ps.azk, ps.azl, ps.azm, ps.azn, ps.azo, ps.azp, ps.azq, CollectDlsData.PlateAutoLeveling.AutoLevelingState.AutoLevelingDone, ps.azs));
                }

                // Re-entering with InRange (tag 2) sends the loop into another level check, which
                // eventually returns here with the stored count.
                return autoLevelingLoop<TExtra>(new CollectDlsData.PlateAutoLeveling.AutoLevelingLoopParameters<TExtra>(ps.azi, ps.azj, ps.azk, ps.azl, ps.azm, ps.azn, ps.azo, ps.azp, ps.azq, CollectDlsData.PlateAutoLeveling.AutoLevelingState.NewInRange(goodCount), ps.azs));
            }

            /// <summary>
            /// Adapts a handler taking object into one typed on TMsg by forwarding each message
            /// unchanged to clo1.
            /// </summary>
            [System.Serializable]
            internal sealed class MessageAdapter1<TMsg> : Microsoft.FSharp.Core.FSharpFunc<TMsg, WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>> {
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                public Microsoft.FSharp.Core.FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>> clo1;
                [System.Diagnostics.DebuggerNonUserCode]
                internal MessageAdapter1(Microsoft.FSharp.Core.FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>> clo1) {
                    this.clo1 = clo1;
                }
                /// <summary>
                /// The TMsg message is passed where object is expected, so any value of TMsg is
                /// accepted and the wrapped handler's result is returned as is.
                /// </summary>
                public override WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> Invoke(TMsg message) {
                    return clo1.Invoke(message);
                }
            }

            /// <summary>
            /// Same forwarding wrapper as MessageAdapter1: each TMsg message goes straight to clo1.
            /// </summary>
            [System.Serializable]
            internal sealed class MessageAdapter2<TMsg> : Microsoft.FSharp.Core.FSharpFunc<TMsg, WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>> {
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                public Microsoft.FSharp.Core.FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>> clo1;
                [System.Diagnostics.DebuggerNonUserCode]
                internal MessageAdapter2(Microsoft.FSharp.Core.FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>> clo1) {
                    this.clo1 = clo1;
                }
                public override WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> Invoke(TMsg message) {
                    return clo1.Invoke(message);
                }
            }

            /// <summary>
            /// Same forwarding wrapper again: Invoke returns exactly what clo1 returns for the
            /// message.
            /// </summary>
            [System.Serializable]
            internal sealed class MessageAdapter3<TMsg> : Microsoft.FSharp.Core.FSharpFunc<TMsg, WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>> {
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                public Microsoft.FSharp.Core.FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>> clo1;
                [System.Diagnostics.DebuggerNonUserCode]
                internal MessageAdapter3(Microsoft.FSharp.Core.FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>> clo1) {
                    this.clo1 = clo1;
                }
                public override WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> Invoke(TMsg message) {
                    return clo1.Invoke(message);
                }
            }

            [System.Serializable]
            internal sealed partial class LevelCheckReceiver<TMsg> : Microsoft.FSharp.Core.FSharpFunc<object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>> {
                /// <summary>
                /// The wk state this receiver was built with; levelCheckHandler supplies it,
                /// starting from getIntensityAndAA's initial value.
                /// </summary>
                public wk<bool, int, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate> state;
                /// <summary>
                /// Always LevelCheckLoop.Instance as set by levelCheckHandler. Specializing it to
                /// TMsg yields the step that builds the next handler from a new state.
                /// </summary>
                public Microsoft.FSharp.Core.FSharpTypeFunc loop;
                [System.Diagnostics.DebuggerNonUserCode]
                internal LevelCheckReceiver(wk<bool, int, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate> state, Microsoft.FSharp.Core.FSharpTypeFunc loop) {
                    this.state = state;
                    this.loop = loop;
                }
            }

            /// <summary>
            /// A generic function value that takes no data: Specialize returns a LevelCheckLoopStep
            /// for the requested message type, bound back to this loop.
            /// </summary>
            [System.Serializable]
            internal sealed class LevelCheckLoop : Microsoft.FSharp.Core.FSharpTypeFunc {
                [System.Diagnostics.DebuggerNonUserCode]
                internal LevelCheckLoop() {
                }
                [System.Diagnostics.DebuggerNonUserCode]
                public override object Specialize<TMsg>() {
                    return new CollectDlsData.PlateAutoLeveling.LevelCheckLoopStep<TMsg>(this);
                }
                /// <summary>
                /// Shared by every level check, which is possible because specializing it allocates
                /// a new step each time and never mutates this object.
                /// </summary>
                internal static readonly CollectDlsData.PlateAutoLeveling.LevelCheckLoop Instance = new CollectDlsData.PlateAutoLeveling.LevelCheckLoop();
            }

            /// <summary>
            /// A two-argument step that takes a state and a message, so the loop can advance
            /// without capturing the previous receiver.
            /// </summary>
            [System.Serializable]
            internal sealed class LevelCheckLoopStep<TMsg> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<wk<bool, int, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, object, WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>> {
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                public CollectDlsData.PlateAutoLeveling.LevelCheckLoop loopFunc;
                [System.Diagnostics.DebuggerNonUserCode]
                internal LevelCheckLoopStep(CollectDlsData.PlateAutoLeveling.LevelCheckLoop loop) {
                    loopFunc = loop;
                }
                /// <summary>
                /// Builds a fresh receiver for the given state through levelCheckHandler and
                /// applies the message to it at once. Each iteration therefore sees only the state
                /// passed in.
                /// </summary>
                public override WAkka.Simple.Actions.HandleMessagesResult<TMsg, wl<double, bool, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>> Invoke(wk<bool, int, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate> state, object msg) {
                    return CollectDlsData.PlateAutoLeveling.levelCheckHandler<TMsg>(state).Invoke(msg);
                }
            }

            /// <summary>
            /// Entry point for auto-leveling. It requires the attenuator state in update.state,
            /// reads its lower and upper targets, and passes them as a tuple to uz together with
            /// ctx, laser, attenuator and update.
            /// </summary>
            [Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
            internal static WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.FSharpResult<System.Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> performAutoLeveling<wfResult>(WorkflowTypes.Context<wfResult> ctx, TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ILaserActions laser, TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IAttenuationActions attenuator, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate update) {
                CollectDlsData.PlateAutoLeveling.uz<wfResult> d = new CollectDlsData.PlateAutoLeveling.uz<wfResult>(ctx, laser, attenuator, update);
                // requireSome turns a missing attenuator state (None) into an Error of
                // StateMissingError("attenuator state"), so the branch below handles both outcomes
                // through one Result.
                Microsoft.FSharp.Core.FSharpResult<TORRETO.DynamoCore.Instrument.State.State.IAttenuationState, WorkflowTypes.WorkflowErrorType> a = FsToolkit.ErrorHandling.Result.requireSome<WorkflowTypes.WorkflowErrorType, TORRETO.DynamoCore.Instrument.State.State.IAttenuationState>(WorkflowTypes.WorkflowErrorType.NewStateMissingError("attenuator state"), TORRETO.DynamoCore.Instrument.State.State.getAttenuationState.Invoke(update.state));
                WAkka.Common.CommonActions.ActionBase<System.Tuple<int, int>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> e;
                // Tag 1 of an F# Result is Error. On this path the workflow is told it failed
                // before any leveling action runs.
                if (a.Tag == 1) {
                    WorkflowTypes.WorkflowErrorType c = a.ErrorValue;
                    // The WorkflowError is sent to ctx.bgo first, and only afterwards does va.azu
                    // continue in place of the target tuple.
                    e = WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit, System.Tuple<int, int>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(CollectDlsData.PlateAutoLeveling.va.azu, WAkka.Common.CommonActions.send<WorkflowTypes.WorkflowTerminatedEvent<wfResult>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(ctx.bgo, WorkflowTypes.WorkflowTerminatedEvent<wfResult>.NewWorkflowError(c)));
                }
                else {
                    TORRETO.DynamoCore.Instrument.State.State.IAttenuationState b = a.ResultValue;
                    // LowerTarget comes first and UpperTarget second; the continuation receives
                    // them in this order.
                    e = WAkka.EventSourced.actor.Return<System.Tuple<int, int>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new System.Tuple<int, int>(b.LowerTarget, b.UpperTarget));
                }
                // uz runs only after e completes, so both the failure notification and the target
                // lookup finish before any leveling step.
                return WAkka.Common.CommonActions.bindBase<System.Tuple<int, int>, Microsoft.FSharp.Core.FSharpResult<System.Tuple<CollectDlsData.Private.AutoLevelingFinalState, TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>, string>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(d, e);
            }
        }

        /// <summary>
        /// Starts DLS data collection for the actor passed as self. The correlator actions must be
        /// present before the attenuator step can run and produce the list of DlsAcquisition
        /// values.
        /// </summary>
        [System.Serializable]
        internal sealed class StartCollection<wfResult> : Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>, WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>> {
            public WorkflowTypes.Context<wfResult> ctx;
            public MeasurementTypes.DlsCollectionParameters parameters;
            [System.Diagnostics.DebuggerNonUserCode]
            internal StartCollection(WorkflowTypes.Context<wfResult> ctx, MeasurementTypes.DlsCollectionParameters parameters) {
                this.ctx = ctx;
                this.parameters = parameters;
            }
            /// <summary>
            /// The AttenuatorStep continuation is built first but runs only after the correlator
            /// actions have been resolved by f.
            /// </summary>
            public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Akkling.ActorRefs.IActorRef<object> self) {
                CollectDlsData.Private.log.Info("Starting DLS data collection");
                CollectDlsData.AttenuatorStep<wfResult> d = new CollectDlsData.AttenuatorStep<wfResult>(ctx, parameters, self);
                // correlator is an F# option, and a null reference here means None.
                Microsoft.FSharp.Core.FSharpOption<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ICorrelatorActions> a = ctx.bgq.correlator;
                WAkka.Common.CommonActions.ActionBase<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ICorrelatorActions, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> f;
                // Without correlator actions the step logs, sends NoActionsError to ctx.bgo as a
                // WorkflowError and then continues with StopWithoutCorrelator instead of the
                // attenuator step.
                if (a == null) {
                    CollectDlsData.Private.log.Error("Missing correlator actions");
                    CollectDlsData.StopWithoutCorrelator e = CollectDlsData.StopWithoutCorrelator.Instance;
                    WorkflowTypes.WorkflowErrorType c = WorkflowTypes.WorkflowErrorType.NoActionsError;
                    f = WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit, TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ICorrelatorActions, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(e, WAkka.Common.CommonActions.send<WorkflowTypes.WorkflowTerminatedEvent<wfResult>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(ctx.bgo, WorkflowTypes.WorkflowTerminatedEvent<wfResult>.NewWorkflowError(c)));
                }
                else {
                    // The unwrapped correlator actions become the value that AttenuatorStep
                    // receives.
                    f = WAkka.EventSourced.actor.Return<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ICorrelatorActions, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(a.Value);
                }
                // Binding AttenuatorStep to f makes the collection proceed only through the
                // correlator resolution above, whichever branch produced it.
                return WAkka.Common.CommonActions.bindBase<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ICorrelatorActions, Microsoft.FSharp.Collections.FSharpList<TORRETO.DynamoCore.Common.Measurements.DlsAcquisition>, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(d, f);
            }
        }
    }
}
