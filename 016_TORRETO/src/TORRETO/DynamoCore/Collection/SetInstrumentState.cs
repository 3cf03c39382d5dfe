/*
 * Drives an instrument to a requested list of settings from inside an actor workflow and reports
 * whether the instrument reached that state. Each setting becomes a daemon command, and the whole
 * batch runs as one unit. The state monitor is then asked to confirm the resulting state within a
 * timeout. sendCommands retries the batch up to the send retry limit. trySetState sends the
 * commands and then posts a WaitForState message tagged with the current retry number.
 * waitCorrectState waits for a reply with the same tag and restarts trySetState on timeout, up to
 * the wait retry limit. setStateImpl runs that loop through WorkflowTypes.persistAction on an
 * event-sourced actor, and setStateWithError and setStateWithAbort turn the final StateSetResult
 * into a Result value, or into a terminated-workflow event followed by stopping the actor.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using TORRETO.DynamoCore.Daemon;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions;
using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Instrument.Control;
using static WAkka.Common.CommonActions;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using EventSourcedExtra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;

namespace TORRETO.DynamoCore.Collection
{
    internal static class SetInstrumentState
    {
        /// <summary>
        /// Data-less marker type: every instance is equal to every other, hashes to 0 and compares
        /// as 0, so only its type carries meaning.
        /// </summary>
        internal sealed class StageDone : IEquatable<StageDone>, IComparable<StageDone>, IComparable
        {
            internal static readonly StageDone Instance = new StageDone();

            internal StageDone()
            {
            }

            internal int Tag => 0;

            /// <summary>
            /// True for any non-null StageDone, because the type has no fields to compare.
            /// </summary>
            public bool Equals(StageDone obj) => obj != null;

            public override bool Equals(object obj) => obj is StageDone;

            public override int GetHashCode() => 0;

            /// <summary>
            /// Returns 0 for any instance and 1 for null, so null sorts before an instance.
            /// </summary>
            public int CompareTo(StageDone obj) => obj != null ? 0 : 1;

            /// <summary>
            /// A non-null object of another type makes the cast throw InvalidCastException, while
            /// null passes through the cast and yields 1.
            /// </summary>
            public int CompareTo(object obj) => CompareTo((StageDone)obj);
        }

        /// <summary>
        /// Second data-less marker with the same equality, hash and ordering rules as StageDone.
        /// </summary>
        internal sealed class StageFinished : IEquatable<StageFinished>, IComparable<StageFinished>, IComparable
        {
            internal static readonly StageFinished Instance = new StageFinished();

            internal StageFinished()
            {
            }

            internal int Tag => 0;

            public bool Equals(StageFinished obj) => obj != null;

            public override bool Equals(object obj) => obj is StageFinished;

            public override int GetHashCode() => 0;

            public int CompareTo(StageFinished obj) => obj != null ? 0 : 1;

            public int CompareTo(object obj) => CompareTo((StageFinished)obj);
        }

        /// <summary>
        /// Two-case choice of which error value a failed state change reports: DefaultError carries
        /// nothing, and CustomError carries a WorkflowErrorType. setStateWithError and
        /// setStateWithAbort read it through GetErrorMsg.
        /// </summary>
        internal abstract class OnErrorType : IEquatable<OnErrorType>
        {
            /// <summary>
            /// DefaultError always returns this one shared DefaultErrorCase instance, while
            /// NewCustomError creates a new object on each call.
            /// </summary>
            private static readonly OnErrorType defaultError = new DefaultErrorCase();

            internal OnErrorType()
            {
            }

            internal static OnErrorType DefaultError => defaultError;

            internal static OnErrorType NewCustomError(WorkflowTypes.WorkflowErrorType item) => new CustomError(item);

            internal bool IsDefaultError => this is DefaultErrorCase;

            internal bool IsCustomError => this is CustomError;

            internal int Tag => this is CustomError ? 1 : 0;

            /// <summary>
            /// A CustomError yields its stored item, and DefaultError falls back to
            /// WorkflowErrorType.SetStateError.
            /// </summary>
            internal WorkflowTypes.WorkflowErrorType GetErrorMsg()
            {
                if (this is CustomError custom)
                    return custom.Item;
                return WorkflowTypes.WorkflowErrorType.SetStateError;
            }

            /// <summary>
            /// Tags are compared first, so a default and a custom case are never equal. Two custom
            /// cases are equal only when their items are equal.
            /// </summary>
            public bool Equals(OnErrorType obj)
            {
                if (obj == null || Tag != obj.Tag)
                    return false;
                if (this is CustomError custom)
                    return custom.Item.Equals(((CustomError)obj).Item);
                return true;
            }

            public override bool Equals(object obj) => obj is OnErrorType other && Equals(other);

            /// <summary>
            /// The unchecked sum wraps on overflow. For example, an item hash of 0 gives
            /// -1640531527 + 0 + 64 = -1640531463, and DefaultError hashes to its tag, 0.
            /// </summary>
            public override int GetHashCode()
            {
                if (this is CustomError custom)
                    return unchecked(-1640531527 + custom.Item.GetHashCode() + 64);
                return Tag;
            }

            internal class DefaultErrorCase : OnErrorType
            {
                internal DefaultErrorCase()
                {
                }
            }

            internal class CustomError : OnErrorType
            {
                internal CustomError(WorkflowTypes.WorkflowErrorType item)
                {
                    Item = item;
                }

                internal WorkflowTypes.WorkflowErrorType Item { get; }
            }
        }

        /// <summary>
        /// Three-case retry policy whose GetRetryLimit caps attempt counts: DefaultRetry allows 5,
        /// CustomRetry allows its own number, and NoRetry allows 0.
        /// </summary>
        internal abstract class RetryStrategy : IEquatable<RetryStrategy>, IComparable<RetryStrategy>, IComparable
        {
            private static readonly RetryStrategy defaultRetry = new DefaultRetryCase();
            private static readonly RetryStrategy noRetry = new NoRetryCase();

            internal RetryStrategy()
            {
            }

            internal static RetryStrategy DefaultRetry => defaultRetry;

            internal static RetryStrategy NewCustomRetry(int item) => new CustomRetry(item);

            internal static RetryStrategy NoRetry => noRetry;

            internal bool IsDefaultRetry => this is DefaultRetryCase;

            internal bool IsCustomRetry => this is CustomRetry;

            internal bool IsNoRetry => this is NoRetryCase;

            /// <summary>
            /// Tag 0 is default, 1 is custom and 2 is no-retry. CompareTo orders by tag, and Equals
            /// and GetHashCode use it to tell cases apart.
            /// </summary>
            internal int Tag
            {
                get
                {
                    if (this is NoRetryCase)
                        return 2;
                    if (this is CustomRetry)
                        return 1;
                    return 0;
                }
            }

            /// <summary>
            /// The limit is compared with a zero-based attempt number plus one, so it is the total
            /// number of attempts. NoRetry, CustomRetry(1) and any custom value of 0 or below all
            /// allow a single attempt.
            /// </summary>
            internal int GetRetryLimit()
            {
                if (this is CustomRetry custom)
                    return custom.Item;
                if (this is NoRetryCase)
                    return 0;
                return 5;
            }

            /// <summary>
            /// Orders by case first and then by the custom count. DefaultRetry &lt; CustomRetry(1)
            /// &lt; NoRetry, and CustomRetry(2) vs CustomRetry(7) gives a negative result.
            /// </summary>
            public int CompareTo(RetryStrategy obj)
            {
                if (obj == null)
                    return 1;
                // Tags are in the range 0..2, so the subtraction cannot overflow.
                if (Tag != obj.Tag)
                    return Tag - obj.Tag;
                if (this is CustomRetry custom)
                    return custom.Item.CompareTo(((CustomRetry)obj).Item);
                return 0;
            }

            public int CompareTo(object obj) => CompareTo((RetryStrategy)obj);

            public bool Equals(RetryStrategy obj)
            {
                if (obj == null || Tag != obj.Tag)
                    return false;
                if (this is CustomRetry custom)
                    return custom.Item == ((CustomRetry)obj).Item;
                return true;
            }

            public override bool Equals(object obj) => obj is RetryStrategy other && Equals(other);

            /// <summary>
            /// A custom count of 3 gives -1640531527 + 3 + 64, wrapping unchecked. DefaultRetry
            /// hashes to 0 and NoRetry to 2.
            /// </summary>
            public override int GetHashCode()
            {
                if (this is CustomRetry custom)
                    return unchecked(-1640531527 + custom.Item + 64);
                return Tag;
            }

            internal class DefaultRetryCase : RetryStrategy
            {
                internal DefaultRetryCase()
                {
                }
            }

            internal class CustomRetry : RetryStrategy
            {
                internal CustomRetry(int item)
                {
                    Item = item;
                }

                internal int Item { get; }
            }

            internal class NoRetryCase : RetryStrategy
            {
                internal NoRetryCase()
                {
                }
            }
        }

        /// <summary>
        /// Inputs for one state change: the settings to apply, in list order, the error to report
        /// on failure, and separate retry policies for sending commands and for waiting until the
        /// state is confirmed.
        /// </summary>
        internal sealed class SetInstrumentStateParameters : IEquatable<SetInstrumentStateParameters>
        {
            internal SetInstrumentStateParameters(
                FSharpList<InstrumentSettings.Settings> settings,
                OnErrorType onError,
                RetryStrategy sendCmdRetry,
                RetryStrategy waitForStateRetry)
            {
                this.settings = settings;
                this.onError = onError;
                this.sendCmdRetry = sendCmdRetry;
                this.waitForStateRetry = waitForStateRetry;
            }

            internal FSharpList<InstrumentSettings.Settings> settings { get; }
            internal OnErrorType onError { get; }
            internal RetryStrategy sendCmdRetry { get; }
            internal RetryStrategy waitForStateRetry { get; }

            /// <summary>
            /// Each member is dereferenced without a null check, so a null constructor argument
            /// makes Equals and GetHashCode throw NullReferenceException.
            /// </summary>
            public bool Equals(SetInstrumentStateParameters obj)
            {
                if (obj == null)
                    return false;
                return settings.Equals(obj.settings)
                    && onError.Equals(obj.onError)
                    && sendCmdRetry.Equals(obj.sendCmdRetry)
                    && waitForStateRetry.Equals(obj.waitForStateRetry);
            }

            public override bool Equals(object obj) => obj is SetInstrumentStateParameters other && Equals(other);

            /// <summary>
            /// Folds the four member hashes in reverse declaration order, each step being C +
            /// (memberHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)). The first step starts from 0,
            /// giving -1640531527 + waitForStateRetry hash, and overflow wraps inside unchecked.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    int hash = 0;
                    hash = -1640531527 + (waitForStateRetry.GetHashCode() + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (sendCmdRetry.GetHashCode() + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (onError.GetHashCode() + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (settings.GetHashCode() + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
            }
        }

        internal static class Private
        {
            internal static readonly Logger log = LogManager.GetCurrentClassLogger();

            /// <summary>
            /// A temperature read back from SetTemperatureAndRampRate that equals this value
            /// exactly is turned into an action error.
            /// </summary>
            private const double LowN2Temp = -275.0;

            /// <summary>
            /// When the optional subsystem is present (F# None is null), runs f on it and discards
            /// the result. Otherwise it returns an action yielding unit, so a setting for hardware
            /// the instrument lacks is skipped without error.
            /// </summary>
            internal static DaemonActions.Types.Action<Unit> bindOption<T, TResult>(
                FSharpOption<T> sub,
                Func<T, DaemonActions.Types.Action<TResult>> f)
            {
                if (sub != null)
                    return DaemonActions.Actions.ignoreResult(f(sub.Value));
                return DaemonActions.Actions.wrapValue<Unit>(null);
            }

            /// <summary>
            /// Maps one setting case to the command on the matching optional subsystem of
            /// ctx.actions. A case not listed here throws ArgumentOutOfRangeException.
            /// </summary>
            internal static DaemonActions.Types.Action<Unit> getAction(InstrumentActions.Actions actions, InstrumentSettings.Settings setting)
            {
                switch (setting)
                {
                    case InstrumentSettings.Settings.AutoAttenuationEnabled enabled:
                        return bindOption(actions.attenuation, a => a.EnableAuto(enabled.Item));
                    case InstrumentSettings.Settings.AttenuationLevel level:
                        return bindOption(actions.attenuation, a => a.SetLevel(level.Item));
                    case InstrumentSettings.Settings.LaserEnabled laser:
                        return bindOption(actions.laser, a => a.Enable(laser.enabled));
                    case InstrumentSettings.Settings.LaserPower power:
                        return bindOption(actions.laser, a => a.SetPower(power.Item));
                    case InstrumentSettings.Settings.LaserDither dither:
                        // Dither sits inside the optional laser, so a missing laser or a missing
                        // dither both pass None and skip the setting.
                        return bindOption(
                            actions.laser != null ? actions.laser.Value.Dither : null,
                            a => a.EnableDither(dither.ditherState));
                    case InstrumentSettings.Settings.TemperatureTarget target:
                        // A plain temperature target always sends a ramp rate of 0.0.
                        return bindOption(actions.temperature, a => a.SetTemperatureAndRampRate(target.Item, 0.0));
                    case InstrumentSettings.Settings.TemperatureTargetWithLowN2TempCheck withCheck:
                    {
                        var targetInfo = withCheck.Item;
                        // Uses the supplied ramp rate when it is Some and 0.0 otherwise.
                        var ramp = Operators.DefaultArg(targetInfo.rampRate, 0.0);
                        // Chains a check onto the temperature command. Any other returned value
                        // passes through unchanged, and bindOption then discards it. An exact
                        // match with LowN2Temp is logged and fails with a DecodeError, which makes
                        // the whole command batch fail.
                        return bindOption(actions.temperature, a =>
                            DaemonActions.RunActions.bindAction(
                                FuncConvert.FromFunc<double, DaemonActions.Types.Action<double>>(res =>
                                {
                                    if (res != LowN2Temp)
                                        return DaemonActions.RunActions.daemonActions.Return<double>(res);
                                    var errMsg = $"Temperature is at low N2 temp ({LowN2Temp})";
                                    log.Error(errMsg);
                                    return DaemonActions.Actions.error<double>(DaemonActions.Types.ActionError.NewDecodeError(errMsg));
                                }),
                                a.SetTemperatureAndRampRate(targetInfo.temp, ramp)));
                    }
                    case InstrumentSettings.Settings.DlsIntegrationTime dlsTime:
                        return bindOption(actions.correlator, a => a.SetIntegrationTime(dlsTime.Item));
                    case InstrumentSettings.Settings.AutoAttenuationMode mode:
                        // Override mode lives inside the optional attenuation subsystem, so both
                        // levels must be present for a command to be sent.
                        return bindOption(
                            actions.attenuation != null ? actions.attenuation.Value.AttenuationOverride : null,
                            a => a.SetOverrideMode(mode.Item));
                    case InstrumentSettings.Settings.OpticalFiberExternal external:
                        return bindOption(actions.opticalFiber, a => a.SetExternal(external.Item));
                    case InstrumentSettings.Settings.AlarmOutPolarity active:
                        return bindOption(actions.alarmOut, a => a.SetAlarmOutActiveLow(active.Item));
                    case InstrumentSettings.Settings.ConstantCurrentMode currentMode:
                        return bindOption(
                            actions.laser != null ? actions.laser.Value.ConstantCurrentMode : null,
                            l => l.SetConstantCurrentMode(currentMode.Item));
                    // Only the wrapper is removed here. The command sent is the one for the
                    // wrapped setting.
                    case InstrumentSettings.Settings.SetOnly setOnly:
                        return getAction(actions, setOnly.Item);
                    case InstrumentSettings.Settings.DlsAngleState dlsAngle:
                        return bindOption(actions.dlsAngle, l => l.SetDlsAngle(dlsAngle.Item));
                    case InstrumentSettings.Settings.PressurizationState pressure:
                        return bindOption(actions.pressurizationSystem, l => l.SetPressureState(pressure.Item));
                    case InstrumentSettings.Settings.WellCount count:
                        return bindOption(actions.stageSystem, l => l.SetWellPlateCount(count.Item));
                    case InstrumentSettings.Settings.EnableCameraLight cameraLight:
                        return bindOption(actions.camera, l => l.EnableCameraLight(cameraLight.Item));
                    case InstrumentSettings.Settings.EnableTopLight topLight:
                        return bindOption(actions.camera, l => l.EnableTopLight(topLight.Item));
                    case InstrumentSettings.Settings.DoorHeaterEnabled doorHeater:
                        return bindOption(actions.motorDoor, md => md.EnableDoorHeater(doorHeater.Item));
                    case InstrumentSettings.Settings.EnableN2Purge purge:
                        return bindOption(actions.n2, a => a.EnableN2Purge(purge.Item));
                    default:
                        throw new ArgumentOutOfRangeException(nameof(setting));
                }
            }

            /// <summary>
            /// Outcome of the set-and-confirm loop, with one shared instance per tag. Equality,
            /// hash and ordering use only the tag.
            /// </summary>
            internal sealed class StateSetResult : IEquatable<StateSetResult>, IComparable<StateSetResult>, IComparable
            {
                private readonly int _tag;

                internal static readonly StateSetResult StateWasSet = new StateSetResult(0);
                internal static readonly StateSetResult TooManySendRetries = new StateSetResult(1);
                internal static readonly StateSetResult TooManyWaitRetries = new StateSetResult(2);

                internal StateSetResult(int tag)
                {
                    _tag = tag;
                }

                internal int Tag => _tag;

                internal bool IsStateWasSet => Tag == 0;

                internal bool IsTooManySendRetries => Tag == 1;

                internal bool IsTooManyWaitRetries => Tag == 2;

                /// <summary>
                /// The tag difference puts StateWasSet &lt; TooManySendRetries &lt;
                /// TooManyWaitRetries, and null sorts first.
                /// </summary>
                public int CompareTo(StateSetResult obj) => obj == null ? 1 : _tag - obj._tag;

                public int CompareTo(object obj) => CompareTo((StateSetResult)obj);

                public bool Equals(StateSetResult obj) => obj != null && _tag == obj._tag;

                public override bool Equals(object obj) => obj is StateSetResult other && Equals(other);

                public override int GetHashCode() => _tag;
            }
        }

        /// <summary>
        /// Wraps bindBase with the action first and the continuation second, so each step reads as
        /// action, then next.
        /// </summary>
        private static ActionBase<TResult, TExtra> andThen<TValue, TResult, TExtra>(
            ActionBase<TValue, TExtra> action,
            Func<TValue, ActionBase<TResult, TExtra>> next) =>
            bindBase(FuncConvert.FromFunc(next), action);

        /// <summary>
        /// Runs every setting's command in list order as one daemon batch. A failure of the batch
        /// reruns it from the first setting, with numTries counting from 0. The result is true once
        /// a batch succeeds and false when the send retry limit is used up.
        /// </summary>
        internal static ActionBase<bool, SimpleExtra> sendCommands<T>(SetInstrumentStateParameters ps, WorkflowTypes.Context<T> ctx, int numTries)
        {
            var commands =
                DaemonActions.RunActions.daemonActions.For(
                    ps.settings,
                    FuncConvert.FromFunc<InstrumentSettings.Settings, DaemonActions.Types.Action<Unit>>(setting =>
                        DaemonActions.RunActions.bindAction(
                            FuncConvert.FromFunc<Unit, DaemonActions.Types.Action<Unit>>(_ => DaemonActions.RunActions.daemonActions.Return<Unit>(null)),
                            Private.getAction(ctx.actions, setting))));

            var cmdAction =
                DaemonActions.RunActions.runActions<Unit>(
                    FuncConvert.FromFunc<object, DaemonActions.RunActions.MessageAction>(_ => DaemonActions.RunActions.MessageAction.NewStash(true)),
                    commands);

            return andThen(cmdAction, cmdRes =>
            {
                if (cmdRes.IsSuccess)
                {
                    Private.log.Debug("Commands sent");
                    return WAkka.Simple.actor.Return<bool, SimpleExtra>(true);
                }

                Private.log.Error($"Error sending commands: {cmdRes}");
                // With the default limit of 5, batches run with numTries 0 through 4. After the
                // failure at 4, 5 < 5 is false and false is returned.
                if (numTries + 1 < ps.sendCmdRetry.GetRetryLimit())
                    return sendCommands(ps, ctx, numTries + 1);
                // False reaches trySetState, which reports TooManySendRetries.
                return WAkka.Simple.actor.Return<bool, SimpleExtra>(false);
            });
        }

        /// <summary>
        /// Waits for the state monitor's verdict on the attempt tagged numRetries, stashing every
        /// other message type. Replies carrying an older tag are dropped, so late answers from
        /// earlier attempts cannot decide the current one.
        /// </summary>
        internal static ActionBase<Private.StateSetResult, SimpleExtra> waitCorrectState<T>(
            SetInstrumentStateParameters ps,
            WorkflowTypes.Context<T> ctx,
            Akkling.ActorRefs.IActorRef<object> self,
            int numRetries)
        {
            var receive =
                WAkka.Simple.Actions.Receive.Only<StateMonitor.StateWaitResult>(
                    FSharpOption<WAkka.Simple.Actions.IOtherMsgStrategy>.Some(WAkka.Simple.Actions.stashOthers));

            return andThen(receive, res =>
            {
                // Success counts only when the confirmation carries this attempt's number.
                if (res is StateMonitor.StateWaitResult.StateIsCorrect correct && correct.Item == numRetries)
                {
                    Private.log.Info("State is correct");
                    return WAkka.Simple.actor.Return<Private.StateSetResult, SimpleExtra>(Private.StateSetResult.StateWasSet);
                }

                // A timeout for this attempt restarts the whole cycle through trySetState, so the
                // commands are resent as well as awaited again.
                if (res is StateMonitor.StateWaitResult.WaitTimeout timeout && timeout.Item1 == numRetries)
                {
                    Private.log.Error($"Got timeout waiting for state {ps.settings}");
                    Private.log.Error($"\tincorrect elements: {timeout.Item2}");

                    var retryNum = numRetries + 1;

                    Private.log.Error($"retrying ({retryNum} of {ps.waitForStateRetry.GetRetryLimit()})");

                    // With the default limit of 5, waits are tagged 0 to 4. A timeout on 4 gives
                    // retryNum 5, which is not below 5, so the result is TooManyWaitRetries. Under
                    // NoRetry the first timeout ends the loop.
                    if (retryNum < ps.waitForStateRetry.GetRetryLimit())
                        return trySetState(ps, ctx, self, retryNum);
                    return WAkka.Simple.actor.Return<Private.StateSetResult, SimpleExtra>(Private.StateSetResult.TooManyWaitRetries);
                }

                // Any other reply, such as one with a stale tag, is ignored and the receive starts
                // again. This loop has no timer of its own and depends on the monitor sending a
                // timeout reply.
                return waitCorrectState(ps, ctx, self, numRetries);
            });
        }

        /// <summary>
        /// One attempt: send the commands with a fresh send counter, so send retries reset on every
        /// wait retry. Then ask the monitor to confirm the state and wait for a reply tagged with
        /// numRetries.
        /// </summary>
        internal static ActionBase<Private.StateSetResult, SimpleExtra> trySetState<T>(
            SetInstrumentStateParameters ps,
            WorkflowTypes.Context<T> ctx,
            Akkling.ActorRefs.IActorRef<object> self,
            int numRetries)
        {
            return andThen(sendCommands(ps, ctx, 0), success =>
            {
                if (!success)
                    return WAkka.Simple.actor.Return<Private.StateSetResult, SimpleExtra>(Private.StateSetResult.TooManySendRetries);

                // Keeps only the settings for which settingToElement returns Some, so settings
                // without a state element are sent but not checked.
                var elements =
                    ListModule.Choose(
                        FuncConvert.FromFunc<InstrumentSettings.Settings, FSharpOption<InstrumentSettings.StateElement>>(
                            setting => InstrumentSettings.settingToElement(setting)),
                        ps.settings);

                // The request carries the attempt number as its tag, a 10-second timeout, and self
                // retyped so the monitor's StateWaitResult reply comes back to this actor.
                var waitForState =
                    StateMonitor.Msg.NewWaitForState(
                        numRetries,
                        elements,
                        FSharpOption<TimeSpan>.Some(TimeSpan.FromSeconds(10)),
                        self.Retype<StateMonitor.StateWaitResult>());

                // The request is sent before the wait starts, so the receive in waitCorrectState
                // is set up for the reply to this request.
                return andThen(
                    send<StateMonitor.Msg, SimpleExtra>(ctx.monitor, waitForState),
                    _ => waitCorrectState(ps, ctx, self, numRetries));
            });
        }

        /// <summary>
        /// Logs the requested settings joined with commas, for example "A,B". It then runs the
        /// retry loop as a simple-actor action through WorkflowTypes.persistAction and yields its
        /// StateSetResult to the event-sourced workflow.
        /// </summary>
        internal static ActionBase<Private.StateSetResult, EventSourcedExtra> setStateImpl<T>(WorkflowTypes.Context<T> ctx, SetInstrumentStateParameters ps)
        {
            // The event-sourced actor reference obtained here is discarded. The loop uses the
            // simple-actor reference fetched inside persistAction as its self.
            return andThen(getActor<object, EventSourcedExtra>(), _ =>
            {
                var stateString =
                    string.Join(",", ps.settings.Select(s => InstrumentSettings.Settings.toString(s)));

                Private.log.Info($"Setting state: {stateString}");

                var settingState =
                    WorkflowTypes.persistAction(
                        ctx,
                        andThen(getActor<object, SimpleExtra>(), self => trySetState(ps, ctx, self, 0)));

                return andThen(settingState, res => WAkka.EventSourced.actor.Return<Private.StateSetResult, EventSourcedExtra>(res));
            });
        }

        /// <summary>
        /// StateWasSet becomes Ok. Both TooManySendRetries and TooManyWaitRetries become the same
        /// Error value taken from ps.onError, so callers cannot tell which stage failed.
        /// </summary>
        internal static ActionBase<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, EventSourcedExtra> setStateWithError<T>(WorkflowTypes.Context<T> ctx, SetInstrumentStateParameters ps)
        {
            return andThen(setStateImpl(ctx, ps), res =>
            {
                if (res.IsStateWasSet)
                    return WAkka.EventSourced.actor.Return<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, EventSourcedExtra>(
                        FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>.NewOk(null));

                return WAkka.EventSourced.actor.Return<FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>, EventSourcedExtra>(
                    FSharpResult<Unit, WorkflowTypes.WorkflowErrorType>.NewError(ps.onError.GetErrorMsg()));
            });
        }

        /// <summary>
        /// On success it returns unit. On either failure it reports a WorkflowError built from
        /// ps.onError to ctx.eventLoop and then stops the actor.
        /// </summary>
        internal static ActionBase<Unit, EventSourcedExtra> setStateWithAbort<T>(WorkflowTypes.Context<T> ctx, SetInstrumentStateParameters ps)
        {
            return andThen(setStateImpl(ctx, ps), res =>
            {
                if (res.IsStateWasSet)
                    return WAkka.EventSourced.actor.Return<Unit, EventSourcedExtra>(null);

                var errMsg = ps.onError.GetErrorMsg();

                // The terminated event is sent before stop, so the event loop is told before the
                // actor stops.
                return andThen(
                    send<WorkflowTypes.WorkflowTerminatedEvent<T>, EventSourcedExtra>(
                        ctx.eventLoop,
                        WorkflowTypes.WorkflowTerminatedEvent<T>.NewWorkflowError(errMsg)),
                    _ => stop<Unit, EventSourcedExtra>());
            });
        }
    }
}
