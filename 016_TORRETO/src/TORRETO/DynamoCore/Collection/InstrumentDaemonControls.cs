/*
 * Runs a helper actor that keeps a daemon's data-stream timeout monitoring paused while a watched
 * actor is alive. pauseDataStreamTimeoutMonitoring captures the calling actor and spawns an
 * anonymous, non-persisted child. The child schedules a SendTimeout to itself at once and then
 * every 10 seconds, watches the caller, and loops on waitForMessage. Each tick sends a pause
 * request through the daemon actions. A Terminated from the caller or a Stop request sends
 * ResumeMonitoring and ends the loop, while StopWithoutResumeTimeoutMonitoringAction ends it
 * without a daemon call; each of these exits cancels the schedule before anything else.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akka.Actor;
using Microsoft.FSharp.Core;
using NLog;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using static TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using ActorRefs = Akkling.ActorRefs;
using CommonActions = WAkka.Common.CommonActions;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using EventSourced = WAkka.EventSourced;
using StreamingTypes = TORRETO.DynamoCore.Daemon.Streaming.Types;

namespace TORRETO.DynamoCore.Collection
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class InstrumentDaemonControls
    {
        /// <summary>
        /// While a daemon call is in progress, a Terminated or stop request is kept for the loop to
        /// handle once the call is done; any other message, a SendTimeout included, is discarded.
        /// </summary>
        private static readonly FSharpFunc<object, RunActions.MessageAction> stashEndRequests =
            FSharpFunc<object, RunActions.MessageAction>.FromConverter(msg =>
                msg is Terminated || msg is PauseDataStreamTimeoutMonitoringMsg ? RunActions.MessageAction.NewStash(true) : RunActions.MessageAction.Ignore);

        /// <summary>
        /// Continuation that completes with unit and binds no further action, so placing it after a
        /// step ends the receive loop and with it the child's action.
        /// </summary>
        private static readonly FSharpFunc<Unit, CommonActions.ActionBase<Unit, SimpleExtra>> finish =
            FSharpFunc<Unit, CommonActions.ActionBase<Unit, SimpleExtra>>.FromConverter(_ => WAkka.Simple.actor.Return<Unit, SimpleExtra>(null));

        /// <summary>
        /// Runs one daemon pause or resume call and drops its string result. While the call is
        /// pending, runActions filters each incoming message through stashEndRequests, so surplus
        /// ticks are dropped rather than queuing repeat daemon calls.
        /// </summary>
        private static CommonActions.ActionBase<Unit, SimpleExtra> sendPauseMsg(IDaemonActions daemonsAction, StreamingTypes.TimeoutMonitoringPauseMsg msg)
        {
            return CommonActions.ignoreResult<Types.ActionResult<string>, SimpleExtra>(
                RunActions.runActions<string>(stashEndRequests, daemonsAction.PauseDataStreamTimeoutMonitoring(msg)));
        }

        /// <summary>
        /// One step of the child's loop: takes the next message of any type and hands it to
        /// handleMessage, which either binds back to this method to keep looping or returns an
        /// action that ends.
        /// </summary>
        internal static CommonActions.ActionBase<Unit, SimpleExtra> waitForMessage(IDaemonActions daemonsAction, ICancelable cancel)
        {
            return CommonActions.bindBase<object, Unit, SimpleExtra>(
                FSharpFunc<object, CommonActions.ActionBase<Unit, SimpleExtra>>.FromConverter(msg => handleMessage(daemonsAction, cancel, msg)),
                WAkka.Simple.Actions.Receive.Any());
        }

        private static CommonActions.ActionBase<Unit, SimpleExtra> handleMessage(IDaemonActions daemonsAction, ICancelable cancel, object msg)
        {
            // Scheduler tick: send the same pause request again, then go back to waiting, so the
            // pause is renewed on every tick for as long as the loop runs.
            if (msg is Private.SendTimeout)
            {
                StreamingTypes.TimeoutMonitoringPauseMsg pause = StreamingTypes.TimeoutMonitoringPauseMsg.NewPauseMonitoring(35.0);
                return CommonActions.bindBase<Unit, Unit, SimpleExtra>(
                    FSharpFunc<Unit, CommonActions.ActionBase<Unit, SimpleExtra>>.FromConverter(_ => waitForMessage(daemonsAction, cancel)),
                    sendPauseMsg(daemonsAction, pause));
            }

            // The watched caller has stopped; the watch that delivers this was set up in
            // startMonitoring.
            if (msg is Terminated)
            {
                Private.log.Info("Ending periodic pause timeout monitoring message due to Terminated message");
                // Cancelling before the resume call stops the scheduler posting more ticks; ticks
                // already in the mailbox are ignored by stashEndRequests during the call, and the
                // loop does not receive again after finish.
                cancel.Cancel();
                // Resume first, then finish, so monitoring is restored once and no further
                // waitForMessage is bound.
                return CommonActions.bindBase<Unit, Unit, SimpleExtra>(
                    finish,
                    sendPauseMsg(daemonsAction, StreamingTypes.TimeoutMonitoringPauseMsg.ResumeMonitoring));
            }

            // Stop request sent to the ref returned by pauseDataStreamTimeoutMonitoring.
            if (msg is PauseDataStreamTimeoutMonitoringMsg stopMsg)
            {
                CommonActions.ActionBase<Unit, SimpleExtra> stopAction;
                // Without-resume case: cancel the ticks and end with Zero, making no daemon call,
                // so the daemon is left in whatever state the last pause request put it in.
                if (stopMsg.IsStopWithoutResumeTimeoutMonitoringAction)
                {
                    Private.log.Info("Stopping PauseDataStream actor and without sending resume monitoring message");
                    cancel.Cancel();
                    stopAction = WAkka.Simple.actor.Zero<SimpleExtra>();
                }
                else
                {
                    // Plain Stop follows the same path as Terminated: cancel, resume, finish.
                    Private.log.Info("Stopping PauseDataStream actor and send resume monitoring message");
                    cancel.Cancel();
                    stopAction = CommonActions.bindBase<Unit, Unit, SimpleExtra>(
                        finish,
                        sendPauseMsg(daemonsAction, StreamingTypes.TimeoutMonitoringPauseMsg.ResumeMonitoring));
                }
                // Both branches are followed by finish, so neither stop case binds another
                // waitForMessage and the loop ends here.
                return CommonActions.bindBase<Unit, Unit, SimpleExtra>(finish, stopAction);
            }

            // Any other message type is dropped and the loop keeps waiting.
            return waitForMessage(daemonsAction, cancel);
        }

        /// <summary>
        /// Sets up the child: schedule the ticks, watch the caller, then enter the loop. The
        /// ICancelable returned by scheduleRepeatedly is threaded into every later step so each
        /// exit path can stop the ticks.
        /// </summary>
        private static CommonActions.ActionBase<Unit, SimpleExtra> startMonitoring(
            IDaemonActions daemonsAction,
            ActorRefs.IActorRef<object> actorToMonitor,
            ActorRefs.IActorRef<Private.SendTimeout> self)
        {
            TimeSpan interval = TimeSpan.FromSeconds(10.0);
            Private.log.Info("Starting periodic pause timeout monitoring message");
            // An initial delay of zero makes the first pause request go out as soon as the child
            // starts, not after one interval. The watch is registered after scheduling; a tick
            // that arrives first stays in the mailbox until waitForMessage reads it.
            return CommonActions.bindBase<ICancelable, Unit, SimpleExtra>(
                FSharpFunc<ICancelable, CommonActions.ActionBase<Unit, SimpleExtra>>.FromConverter(cancel =>
                    CommonActions.bindBase<Unit, Unit, SimpleExtra>(
                        FSharpFunc<Unit, CommonActions.ActionBase<Unit, SimpleExtra>>.FromConverter(_ => waitForMessage(daemonsAction, cancel)),
                        CommonActions.watch<object, SimpleExtra>(actorToMonitor))),
                CommonActions.scheduleRepeatedly<Private.SendTimeout, SimpleExtra>(TimeSpan.FromSeconds(0.0), interval, self, Private.SendTimeout.Instance));
        }

        /// <summary>
        /// Runs inside an event-sourced actor. getActor yields that actor's own ref, which becomes
        /// the watched actorToMonitor. An anonymous child is then spawned under parent, with a
        /// non-persisted body that runs startMonitoring with the child's own ref. The spawn takes
        /// place only when the returned action runs, after getActor, not when this method is
        /// called. The result is the child's ref, and sending it a
        /// PauseDataStreamTimeoutMonitoringMsg stops it.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        public static CommonActions.ActionBase<ActorRefs.IActorRef<TMsg>, EventSourced.EventSourcedExtra<TEvent>> pauseDataStreamTimeoutMonitoring<TMsg, TEvent>(IDaemonActions daemonsAction, IActorRefFactory parent)
        {
            // The child ref is typed as TMsg for the caller, while inside the child messages are
            // received as object; only SendTimeout, Terminated and
            // PauseDataStreamTimeoutMonitoringMsg are acted on.
            return CommonActions.bindBase<ActorRefs.IActorRef<object>, ActorRefs.IActorRef<TMsg>, EventSourced.EventSourcedExtra<TEvent>>(
                FSharpFunc<ActorRefs.IActorRef<object>, CommonActions.ActionBase<ActorRefs.IActorRef<TMsg>, EventSourced.EventSourcedExtra<TEvent>>>.FromConverter(actorToMonitor =>
                    WAkka.EventSourced.actor.Return<ActorRefs.IActorRef<TMsg>, EventSourced.EventSourcedExtra<TEvent>>(
                        WAkka.Spawn.spawn<TMsg>(
                            parent,
                            WAkka.Common.Props.Anonymous,
                            WAkka.Spawn.notPersisted(
                                CommonActions.bindBase<ActorRefs.IActorRef<Private.SendTimeout>, Unit, SimpleExtra>(
                                    FSharpFunc<ActorRefs.IActorRef<Private.SendTimeout>, CommonActions.ActionBase<Unit, SimpleExtra>>.FromConverter(self => startMonitoring(daemonsAction, actorToMonitor, self)),
                                    CommonActions.getActor<Private.SendTimeout, SimpleExtra>()))))),
                CommonActions.getActor<object, EventSourced.EventSourcedExtra<TEvent>>());
        }

        /// <summary>
        /// Two-case union of stop requests. Each case is a shared singleton, so equality, hashing
        /// and ordering all reduce to _tag.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class PauseDataStreamTimeoutMonitoringMsg : IEquatable<InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg>, IStructuralEquatable, IComparable<InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Case number: 0 for Stop, 1 for StopWithoutResumeTimeoutMonitoringAction; set only
            /// through the internal constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg _unique_Stop = new InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg(0);

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg _unique_StopWithoutResumeTimeoutMonitoringAction = new InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg(1);

            /// <summary>
            /// Returns the shared instance rather than a new object, so reference equality and tag
            /// equality agree for this case.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg Stop
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg._unique_Stop;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsStop
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._tag == 0;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg StopWithoutResumeTimeoutMonitoringAction
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                get
                {
                    return InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg._unique_StopWithoutResumeTimeoutMonitoringAction;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public bool IsStopWithoutResumeTimeoutMonitoringAction
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._tag == 1;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [DebuggerNonUserCode]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._tag;
                }
            }

            /// <summary>
            /// Internal, so outside callers get only the two singletons created above.
            /// </summary>
            [DebuggerNonUserCode]
            internal PauseDataStreamTimeoutMonitoringMsg(int _tag)
            {
                this._tag = _tag;
            }

            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                // Backs DebuggerDisplay, formatting the value with F# structured printing.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PauseDataStreamTimeoutMonitoringMsg, string>>(new PrintfFormat<FSharpFunc<PauseDataStreamTimeoutMonitoringMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<PauseDataStreamTimeoutMonitoringMsg, string>>(new PrintfFormat<FSharpFunc<PauseDataStreamTimeoutMonitoringMsg, string>, Unit, string, string, PauseDataStreamTimeoutMonitoringMsg>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by tag, and a null argument sorts before any case. Example:
            /// Stop.CompareTo(StopWithoutResumeTimeoutMonitoringAction) gives 0 - 1 = -1.
            /// </summary>
            public int CompareTo(PauseDataStreamTimeoutMonitoringMsg obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int tag1 = this._tag;
                        int tag2 = obj._tag;
                        if (tag1 == tag2)
                            return 0;
                        return tag1 - tag2;
                    }
                    return 1;
                }
                else
                {
                    if (obj != null)
                        return -1;
                    return 0;
                }
            }

            /// <summary>
            /// Casts without a type check, so a non-null object of another type throws
            /// InvalidCastException; null passes the cast and compares as in the typed overload.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg)obj);
            }

            /// <summary>
            /// Same ordering as the typed overload; the comparer argument is not consulted.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg other = (InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg)obj;
                if (this != null)
                {
                    if ((InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg)obj != null)
                    {
                        int tag1 = this._tag;
                        int tag2 = other._tag;
                        if (tag1 == tag2)
                            return 0;
                        return tag1 - tag2;
                    }
                    return 1;
                }
                else
                {
                    if ((InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg)obj != null)
                        return -1;
                    return 0;
                }
            }

            /// <summary>
            /// The hash is the tag, so the two cases hash to 0 and 1.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                    return this._tag;
                return 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// The comparer is unused; the result is true only for the same type with the same tag.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                    return obj is InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg pauseDataStreamTimeoutMonitoringMsg && this._tag == pauseDataStreamTimeoutMonitoringMsg._tag;
                return obj == null;
            }

            public bool Equals(InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg obj)
            {
                if (this != null)
                {
                    if (obj != null)
                        return this._tag == obj._tag;
                    return false;
                }
                else
                    return obj == null;
            }

            /// <summary>
            /// Objects of other types, and null, give false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return obj is InstrumentDaemonControls.PauseDataStreamTimeoutMonitoringMsg other && this.Equals(other);
            }
        }

        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.Module)]
        internal static class Private
        {
            /// <summary>
            /// Shared logger read from a static field defined elsewhere; every log call in the loop
            /// goes through it.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Value)]
            internal static Logger log
            {
                get
                {
                    return g.m.DynamoCore.Collection.InstrumentDaemonControls.m_log;
                }
            }

            /// <summary>
            /// Single-case tick message with one shared Instance. All values compare equal, hash to
            /// 0 and order the same, so only its type matters to handleMessage.
            /// </summary>
            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class SendTimeout : IEquatable<InstrumentDaemonControls.Private.SendTimeout>, IStructuralEquatable, IComparable<InstrumentDaemonControls.Private.SendTimeout>, IComparable, IStructuralComparable
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly InstrumentDaemonControls.Private.SendTimeout _unique_SendTimeout = new InstrumentDaemonControls.Private.SendTimeout();

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static InstrumentDaemonControls.Private.SendTimeout Instance
                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                    get
                    {
                        return InstrumentDaemonControls.Private.SendTimeout._unique_SendTimeout;
                    }
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                [DebuggerNonUserCode]
                internal int Tag
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return 0;
                    }
                }

                [DebuggerNonUserCode]
                internal SendTimeout()
                {
                }

                [SpecialName]
                [DebuggerNonUserCode]
                internal object __DebugDisplay()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InstrumentDaemonControls.Private.SendTimeout, string>>(new PrintfFormat<FSharpFunc<InstrumentDaemonControls.Private.SendTimeout, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                }

                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InstrumentDaemonControls.Private.SendTimeout, string>>(new PrintfFormat<FSharpFunc<InstrumentDaemonControls.Private.SendTimeout, string>, Unit, string, string, InstrumentDaemonControls.Private.SendTimeout>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Any two non-null values compare as 0, and null sorts first.
                /// </summary>
                public int CompareTo(InstrumentDaemonControls.Private.SendTimeout obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                            return 0;
                        return 1;
                    }
                    else
                    {
                        if (obj != null)
                            return -1;
                        return 0;
                    }
                }

                public int CompareTo(object obj)
                {
                    return this.CompareTo((InstrumentDaemonControls.Private.SendTimeout)obj);
                }

                public int CompareTo(object obj, IComparer comp)
                {
                    InstrumentDaemonControls.Private.SendTimeout sendTimeout = (InstrumentDaemonControls.Private.SendTimeout)obj;
                    if (this != null)
                    {
                        if ((InstrumentDaemonControls.Private.SendTimeout)obj != null)
                            return 0;
                        return 1;
                    }
                    else
                    {
                        if ((InstrumentDaemonControls.Private.SendTimeout)obj != null)
                            return -1;
                        return 0;
                    }
                }

                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this != null)
                        return 0;
                    return 0;
                }

                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// True for any SendTimeout, since the type carries no data; the comparer is
                /// unused.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (this != null)
                        return obj is InstrumentDaemonControls.Private.SendTimeout;
                    return obj == null;
                }

                public bool Equals(InstrumentDaemonControls.Private.SendTimeout obj)
                {
                    if (this != null)
                        return obj != null;
                    else
                        return obj == null;
                }

                public sealed override bool Equals(object obj)
                {
                    return obj is InstrumentDaemonControls.Private.SendTimeout other && this.Equals(other);
                }
            }
        }
    }
}
