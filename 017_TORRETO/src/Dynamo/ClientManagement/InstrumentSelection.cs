/*
 * Runs one persistent, event-sourced actor that picks an instrument endpoint, starts the actors
 * that serve it, and rebuilds that choice from its journal after a restart. Each behavior is a
 * function that binds ctx.Receive() to a handler object carrying the same configuration fields,
 * and each handler returns the next behavior. During recovery, ReplayingHandler folds replayed
 * events into an index, an optional ip and the last event, stashing live requests. replayDone then
 * unstashes and resumes in startingInstrument, instrumentStarted, gotInfo or ahe. startInstrument
 * spawns the per-instrument pub/sub systems, alarm aggregator, lockout sink and info actor, and
 * persists them in an InstrumentStarted event. A TestStop while starting stops the outer pub/sub,
 * watches its two actors and moves to terminating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akka.Actor;
using Akka.Event;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.AkkaUtilities;
using TORRETO.DynamoCore.Instrument.Info;
using TORRETO.DynamoCore.Instrument.Polling;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using static TORRETO.AkkaUtilities.PubSub;
using EndPoint = TORRETO.FsUtilities.EndPoint.HostPort;
using InstrumentMsg = TORRETO.Dynamo.Management.Types.InstrumentMsg;
using Reading = TORRETO.DynamoCore.Instrument.Data.Readings.Reading;
using StateActor = TORRETO.DynamoCore.Instrument.State.StateActor;
using ConnectionState = TORRETO.DynamoCore.Instrument.Info.Types.ConnectionState;
using LockoutStatus = TORRETO.DynamoCore.Instrument.Control.InstrumentControl.LockoutStatus;

namespace TORRETO.Dynamo.ClientManagement
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class InstrumentSelection {
        /// <summary>
        /// Runs once, when ReplayingHandler sees the replay-succeeded lifecycle event. It picks the
        /// live behavior from the last replayed event (curEvt) and the ip folded so far
        /// (instrumentIp). For example, journal [Selected "h:4001"] gives curEvt = Selected, so the
        /// start is re-triggered. Journal [Selected, InstrumentStarted] resumes with the stored
        /// actors. An empty journal with initInstrumentIp "h" gives curEvt None and instrumentIp
        /// Some "h", so it also starts. An empty journal with no initInstrumentIp goes to ahe.
        /// </summary>
        internal static Effect<object> replayDone(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter,
        FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor,
        FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, int index,
        FSharpOption<string> instrumentIp, FSharpOption<Private.Evt> curEvt, Unit unitVar) {
            LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, $"Replay Done: {curEvt}");
            // Messages stashed while replaying, such as SelectInstrument and detection messages,
            // go back to the mailbox here. The behavior returned below is the one that handles
            // them, not the replaying handler.
            ctx.UnstashAll();
            // An F# option is null when it is None. A null curEvt means no event was replayed
            // since the start or since the last ConnectionFailed, because ReplayingHandler clears
            // it on that event.
            if (curEvt != null) {
                var evt = curEvt.Value;
                // A Selected event without a later InstrumentStarted means the start never
                // finished or never persisted. Telling StartInst to self before switching is what
                // makes startingInstrument actually call startInstrument, because that behavior
                // only starts on receiving StartInst.
                if (evt.IsSelected) {
                    var ip = ((Private.Evt.Selected)evt).item;
                    ctx.Self.Tell(Private.StartInst.Instance, ctx.Self.Underlying);
                    return startingInstrument(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, ip, errorReporter);
                }
                // The InstrumentStarted event carries the InternalActors record built by
                // startInstrument. The behavior resumes with those refs and with the ip stored in
                // the event, not with the folded instrumentIp, which this event does not update
                // during replay.
                if (evt.IsInstrumentStarted) {
                    var started = (Private.Evt.InstrumentStarted)evt;
                    return instrumentStarted(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, started._ip, errorReporter, started.item2);
                }
                // Hands off to ahe with the current index and no ip or actors.
                if (evt.IsConnectionFailed) {
                    return ahe(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index);
                }
                // Any other last event, such as GotInfo, with a known ip resumes in gotInfo. No
                // actor record is carried, so the actors option is None (null).
                if (instrumentIp != null) {
                    return gotInfo(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, instrumentIp.Value, errorReporter, null);
                }
                return ahe(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index);
            }
            // No event to resume from, but an ip is known. This happens when initInstrumentIp
            // seeded it in InitialBehavior and no ConnectionFailed cleared it. As with a replayed
            // Selected, StartInst is queued to self first so that startingInstrument starts the
            // instrument at once.
            if (instrumentIp != null) {
                ctx.Self.Tell(Private.StartInst.Instance, ctx.Self.Underlying);
                return startingInstrument(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, instrumentIp.Value, errorReporter);
            }
            return ahe(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index);
        }
        /// <summary>
        /// Behavior while the journal is replayed. Every replayed event makes ReplayingHandler call
        /// this again with updated values, so index, instrumentIp and curEvt act as an accumulator
        /// that is threaded from one message to the next rather than stored in fields of the actor.
        /// </summary>
        internal static Effect<object> replaying(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter,
        FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor,
        FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, int index,
        FSharpOption<string> instrumentIp, FSharpOption<Private.Evt> curEvt) {
            // Bind waits for the next message and passes it to the handler. The handler's return
            // value becomes the actor's next behavior.
            return Akkling.ComputationExpressions.actor.Bind<object>(ctx.Receive(), new ReplayingHandler(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, instrumentIp, curEvt));
        }
        /// <summary>
        /// Builds the actor set for one instrument and returns a Persist effect rather than
        /// switching behavior directly. Akkling then feeds the persisted InstrumentStarted back
        /// through the current receive, where StartingHandler moves to instrumentStarted. The same
        /// event arriving during replay is handled by ReplayingHandler instead. Side effects here
        /// happen before the persist, so the actors exist even if persisting fails.
        /// </summary>
        internal static Effect<object> startInstrument(IActorRefFactory parent, string sessionGuid, FSharpOption<int> mainDaemonPort,
        FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor,
        Eventsourced<object> ctx, int index, string instrumentIp, Unit unitVar) {
            // instrumentIp may be "host" or "host:port". Split yields one or more parts; only the
            // first two parts are used, so "a:b:c" reads port "b".
            var ipAndPort = instrumentIp.Split(':');
            // Port precedence: mainDaemonPort if set, else the text after the first colon, else
            // 23. With mainDaemonPort None, "h:4001" gives 4001 and "h" gives 23. With Some 5000,
            // both give 5000. A non-numeric port text makes ParseInt32 throw, which fails the
            // message handling.
            var port = mainDaemonPort != null ? mainDaemonPort.Value : ipAndPort.Length > 1 ? LanguagePrimitives.ParseInt32(ipAndPort[1]) : 23;
            // The host is everything before the first colon, or the whole string if there is none.
            var ip = ipAndPort[0];
            LoggingExtensions.Log(ctx.Log.Value, LogLevel.InfoLevel, $"Got endpoint {ip}:{port}");
            // The three pub/sub systems get names with the same index, so index 2 gives "data-2",
            // "state-2" and "conn-2". ReplayingHandler raises index after each ConnectionFailed,
            // so a restart after failures uses names unlike those of earlier attempts.
            var data = PubSub.startPubSubSystemNoInitStateChanges<string, Reading>(parent, FSharpOption<string>.Some($"data-{index}"), null);
            var state = PubSub.startPubSubSystemAlwaysUpdateInitial<string, StateActor.StateUpdate>(parent, FSharpOption<string>.Some($"state-{index}"), null);
            var connection = PubSub.startPubSubSystemAlwaysUpdateInitial<string, ConnectionState>(parent, FSharpOption<string>.Some($"conn-{index}"), null);
            // The alarm aggregator is started with the same index. Its recv ref is passed to the
            // info actor below.
            var rawAlarms = RawAlarmAggregator.start(parent, index);
            // The lockout identity combines the machine name with a fixed suffix and this
            // session's guid.
            var lockoutInfo = new InstrumentInfoActor.LockoutInfo($"@{Environment.MachineName}@DYNAMICS Touch", sessionGuid);
            // Spawned unnamed (null name) with IgnoreLockoutStatus, whose behavior returns Ignore
            // and never receives. The info actor gets a lockout receiver, but this module acts on
            // none of its updates.
            var lockoutStatus = Akkling.Spawn.spawn<LockoutStatus>(parent, null, Akkling.Props.Props<LockoutStatus>.Create<FunActor<LockoutStatus>, Actor<LockoutStatus>, LockoutStatus>(IgnoreLockoutStatus.Instance));
            // The positional order must match the Receivers constructor: self (retyped for info
            // messages), data publisher, state publisher, lockout sink, connection publisher, then
            // the alarm receiver. Passing ctx.Self lets the info actor report back to this
            // selection actor.
            var receivers = new InstrumentInfoActor.Receivers(ctx.Self.Retype<InstrumentInfoActor.InstrumentInfoMsg>(), data.pub, state.pub, lockoutStatus, connection.pub, rawAlarms.recv);
            // Calls the injected factory, which is StartInstrumentInfo in production via start.
            // Tests can substitute another one through startImpl. The returned ref is kept so the
            // instrument can be stopped later.
            var stop = FSharpFunc<IActorRefFactory, EndPoint>.InvokeFast<InstrumentInfoActor.LockoutInfo, InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>(startInstActor, parent, new EndPoint(ip, port), lockoutInfo, receivers);
            var actors = new Private.InternalActors(stop, data, state, connection, rawAlarms);
            // The event stores the original instrumentIp string, port part included, not the split
            // host. A replay therefore reproduces exactly the text that was selected.
            return PersistentEffect<object>.NewPersist(Private.Evt.NewInstrumentStarted(instrumentIp, actors));
        }
        /// <summary>
        /// Waits for the StartInst self-message that triggers startInstrument. errorReporter0 is a
        /// second reporter passed along unchanged to later behaviors.
        /// </summary>
        internal static Effect<object> startingInstrument(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter,
        FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor,
        FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx,
        int index, string instrumentIp, CatastrophicError.Reporter errorReporter0) {
            return Akkling.ComputationExpressions.actor.Bind<object>(ctx.Receive(), new StartingHandler(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, instrumentIp, errorReporter0));
        }
        /// <summary>
        /// Running state: the instrument's actors are held in actors, taken from the
        /// InstrumentStarted event either live or replayed.
        /// </summary>
        internal static Effect<object> instrumentStarted(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter,
        FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor,
        FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, int index,
        string instrumentIp, CatastrophicError.Reporter errorReporter0, Private.InternalActors actors) {
            return Akkling.ComputationExpressions.actor.Bind<object>(ctx.Receive(), new StartedHandler(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, instrumentIp, errorReporter0, actors));
        }
        /// <summary>
        /// Like instrumentStarted, but the actor record is optional. replayDone enters it with None
        /// when the journal ended on an event other than Selected, InstrumentStarted or
        /// ConnectionFailed.
        /// </summary>
        internal static Effect<object> gotInfo(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter,
        FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor,
        FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, int index,
        string instrumentIp, CatastrophicError.Reporter errorReporter0, FSharpOption<Private.InternalActors> actors) {
            return Akkling.ComputationExpressions.actor.Bind<object>(ctx.Receive(), new GotInfoHandler(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, instrumentIp, errorReporter0, actors));
        }
        /// <summary>
        /// Shutdown state. actors is the set of refs still being watched, and recv is the sender
        /// captured when shutdown began, kept so that it can be answered later.
        /// </summary>
        internal static Effect<object> terminating(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter,
        FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor,
        FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx,
        FSharpSet<IActorRef> actors, IActorRef<Unit> recv) {
            return Akkling.ComputationExpressions.actor.Bind<object>(ctx.Receive(), new TerminatingHandler(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, actors, recv));
        }
        /// <summary>
        /// Public entry point. It wires the production factories for the instrument info actor and
        /// the instrument detector into startImpl and returns the Actors record through which
        /// callers select an instrument and subscribe to its messages.
        /// </summary>
        [CompilationArgumentCounts(new[]{1, 1, 1, 1, 1})]
        public static Actors start(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter) {
            return startImpl(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, StartInstrumentInfo.Instance, StartInstrumentDetector.Instance);
        }
        /// <summary>
        /// Single-case message with no data, used to start shutdown while an instrument is
        /// starting. Because it has no fields, every instance equals every other, hashes to 0 and
        /// compares as 0. Only the shared Instance is meant to be sent, but a fresh instance would
        /// match the same type test.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class TestStop : IEquatable<TestStop>, IStructuralEquatable, IComparable<TestStop>, IComparable, IStructuralComparable {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly TestStop _unique_TestStop = new TestStop();
            [DebuggerNonUserCode]
            internal TestStop() {
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static TestStop Instance {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get {
                    return _unique_TestStop;
                }
            }
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int Tag {
                [DebuggerNonUserCode]
                get {
                    return 0;
                }
            }
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TestStop, string>>(new PrintfFormat<FSharpFunc<TestStop, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
            }
            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TestStop, string>>(new PrintfFormat<FSharpFunc<TestStop, string>, Unit, string, string, TestStop>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Compares two non-null values as 0 since there is nothing to order. A null argument
            /// sorts below a non-null receiver (returns 1).
            /// </summary>
            public int CompareTo(TestStop obj) {
                if (this != null) {
                    if (obj != null) {
                        return 0;
                    } else {
                        return 1;
                    }
                } else {
                    if (obj != null) {
                        return -1;
                    } else {
                        return 0;
                    }
                }
            }
            public int CompareTo(object obj) {
                return this.CompareTo((TestStop) obj);
            }
            /// <summary>
            /// Same ordering as the typed CompareTo. The comparer goes unused because there are no
            /// fields, and the cast throws if obj is some other type.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) {
                if (this != null) {
                    if ((TestStop) obj != null) {
                        return 0;
                    } else {
                        return 1;
                    }
                } else {
                    if ((TestStop) obj != null) {
                        return -1;
                    } else {
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Both branches return 0, so all TestStop values share one hash bucket, as their
            /// equality requires.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (this != null) {
                    return 0;
                } else {
                    return 0;
                }
            }
            public sealed override int GetHashCode() {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Any TestStop counts as equal; any other type, or null, does not.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) {
                if (this != null) {
                    if (obj is TestStop) {
                        return true;
                    } else {
                        return false;
                    }
                } else {
                    return obj == null;
                }
            }
            public bool Equals(TestStop obj) {
                if (this != null) {
                    return obj != null;
                } else {
                    return obj == null;
                }
            }
            public sealed override bool Equals(object obj) {
                return this.Equals(obj as TestStop);
            }
        }
        /// <summary>
        /// Public result of start: select accepts SelectInstrument requests for this actor, and sub
        /// takes subscriptions to InstrumentMsg. Equality, hashing and ordering are structural over
        /// these two refs, select first.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class Actors : IEquatable<Actors>, IStructuralEquatable, IComparable<Actors>, IComparable, IStructuralComparable {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<Types.SelectInstrument> impl;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<Subscribe<InstrumentMsg>> iSub;
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public IActorRef<Types.SelectInstrument> select {
                get {
                    return impl;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public IActorRef<Subscribe<InstrumentMsg>> sub {
                get {
                    return iSub;
                }
            }
            public Actors(IActorRef<Types.SelectInstrument> select, IActorRef<Subscribe<InstrumentMsg>> sub) {
                this.impl = select;
                this.iSub = sub;
            }
            public override string ToString() {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Actors, string>>(new PrintfFormat<FSharpFunc<Actors, string>, Unit, string, string, Actors>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Lexicographic order: the select refs decide unless they compare equal, and only then
            /// are the sub refs compared. A null argument sorts below a non-null receiver.
            /// </summary>
            public int CompareTo(Actors obj) {
                if (this != null) {
                    if (obj != null) {
                        var unitVar0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<Types.SelectInstrument>>(LanguagePrimitives.GenericComparer, impl, obj.impl);
                        if (unitVar0 < 0) {
                            return unitVar0;
                        } else {
                            if (unitVar0 > 0) {
                                return unitVar0;
                            } else {
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<Subscribe<InstrumentMsg>>>(LanguagePrimitives.GenericComparer, iSub, obj.iSub);
                            }
                        }
                    } else {
                        return 1;
                    }
                } else {
                    if (obj != null) {
                        return -1;
                    } else {
                        return 0;
                    }
                }
            }
            public int CompareTo(object obj) {
                return this.CompareTo((Actors) obj);
            }
            /// <summary>
            /// Same ordering, but uses the supplied comparer for both fields instead of the generic
            /// one. The cast on the first line throws if obj is not an Actors.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) {
                Actors tupledArg = (Actors) obj;
                if (this != null) {
                    if ((Actors) obj != null) {
                        var unitVar0 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<Types.SelectInstrument>>(comp, impl, tupledArg.impl);
                        if (unitVar0 < 0) {
                            return unitVar0;
                        } else {
                            if (unitVar0 > 0) {
                                return unitVar0;
                            } else {
                                return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<IActorRef<Subscribe<InstrumentMsg>>>(comp, iSub, tupledArg.iSub);
                            }
                        }
                    } else {
                        return 1;
                    }
                } else {
                    if ((Actors) obj != null) {
                        return -1;
                    } else {
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Mixes the fields in reverse order, sub then select. Each step computes constant +
            /// fieldHash + (hash &lt;&lt; 6) + (hash &gt;&gt; 2), with arithmetic that wraps on
            /// overflow. Starting from 0, the first step yields just the constant plus the sub
            /// hash, and the second step folds the select hash into that.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) {
                if (this != null) {
                    var hash0 = 0;
                    hash0 = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<Subscribe<InstrumentMsg>>>(comp, iSub) + (hash0 << 6) + (hash0 >> 2);
                    hash0 = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<Types.SelectInstrument>>(comp, impl) + (hash0 << 6) + (hash0 >> 2);
                    return hash0;
                } else {
                    return 0;
                }
            }
            public sealed override int GetHashCode() {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }
            /// <summary>
            /// Returns false for any obj that is not an Actors, including null. Both refs must be
            /// equal under the given comparer.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp) {
                if (this != null) {
                    var tupledArg = obj as Actors;
                    if (tupledArg != null) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<Types.SelectInstrument>>(comp, impl, tupledArg.impl)) {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IActorRef<Subscribe<InstrumentMsg>>>(comp, iSub, tupledArg.iSub);
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return obj == null;
                }
            }
            /// <summary>
            /// Typed equality using ER semantics for both refs. It short-circuits when the select
            /// refs differ.
            /// </summary>
            public bool Equals(Actors obj) {
                if (this != null) {
                    if (obj != null) {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<Types.SelectInstrument>>(impl, obj.impl)) {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IActorRef<Subscribe<InstrumentMsg>>>(iSub, obj.iSub);
                        } else {
                            return false;
                        }
                    } else {
                        return false;
                    }
                } else {
                    return obj == null;
                }
            }
            public sealed override bool Equals(object obj) {
                return this.Equals(obj as Actors);
            }
        }
        /// <summary>
        /// Receive handler for recovery. Its fields are the configuration threaded unchanged
        /// through every behavior, plus the three accumulated values index, instrumentIp and
        /// curEvt.
        /// </summary>
        [Serializable]
        internal sealed class ReplayingHandler : FSharpFunc<object, Effect<object>> {
            public IActorRefFactory parent;
            public string sessionGuid;
            public FSharpOption<string> initInstrumentIp;
            public FSharpOption<int> mainDaemonPort;
            public CatastrophicError.Reporter errorReporter;
            public FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor;
            public FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector;
            public PubSubSystem<InstrumentMsg> pubSub;
            public Eventsourced<object> ctx;
            public int index;
            public FSharpOption<string> instrumentIp;
            public FSharpOption<Private.Evt> curEvt;
            [DebuggerNonUserCode]
            internal ReplayingHandler(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter, FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor, FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, int index, FSharpOption<string> instrumentIp, FSharpOption<Private.Evt> curEvt) {
                this.parent = parent;
                this.sessionGuid = sessionGuid;
                this.initInstrumentIp = initInstrumentIp;
                this.mainDaemonPort = mainDaemonPort;
                this.errorReporter = errorReporter;
                this.startInstActor = startInstActor;
                this.startInstDetector = startInstDetector;
                this.pubSub = pubSub;
                this.ctx = ctx;
                this.index = index;
                this.instrumentIp = instrumentIp;
                this.curEvt = curEvt;
            }
            /// <summary>
            /// Replayed events come first, then the lifecycle event marking the end of replay. Live
            /// requests arriving meanwhile are stashed so that none is handled before the state is
            /// rebuilt.
            /// </summary>
            public override Effect<object> Invoke(object msg) {
                var evt = msg as Private.Evt;
                if (evt != null) {
                    LoggingExtensions.Log(ctx.Log.Value, LogLevel.DebugLevel, $"Replay: {evt}");
                    // Selected sets both the ip and the last event. A later InstrumentStarted then
                    // keeps this ip while replacing curEvt.
                    if (evt.IsSelected) {
                        var ip = ((Private.Evt.Selected)evt).item;
                        return InstrumentSelection.replaying(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, FSharpOption<string>.Some(ip), FSharpOption<Private.Evt>.Some(evt));
                    }
                    // ConnectionFailed raises the index and forgets both the ip and the last
                    // event. For example, journal [Selected, ConnectionFailed, ConnectionFailed]
                    // ends with index 2 and no ip, so replayDone goes to ahe with index 2.
                    if (evt.IsConnectionFailed) {
                        return InstrumentSelection.replaying(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index + 1, null, null);
                    }
                    // Other events, such as InstrumentStarted and GotInfo, replace the last event
                    // but leave instrumentIp as it was.
                    return InstrumentSelection.replaying(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, instrumentIp, FSharpOption<Private.Evt>.Some(evt));
                }
                var lifecycleEvent = msg as PersistentLifecycleEvent;
                // Only the replay-succeeded lifecycle event ends recovery. Other lifecycle events
                // fall through to the checks below.
                if (lifecycleEvent != null && lifecycleEvent.IsReplaySucceed) {
                    return InstrumentSelection.replayDone(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, instrumentIp, curEvt, null);
                }
                // When PersistenceError.__na466c1886c6adcd87dfd251c returns non-null for this
                // message, the actor stops instead of continuing the replay.
                if (PersistenceError.__na466c1886c6adcd87dfd251c(ctx.System, msg) != null) {
                    return ActorEffect<object>.Stop;
                }
                // Detection messages are stashed, not handled, until replayDone unstashes them.
                // The error-level log records that they came early.
                if (msg is InstrumentDetectionActor.InstrumentDetectionMsg) {
                    var detectMsg = (InstrumentDetectionActor.InstrumentDetectionMsg)msg;
                    LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, $"Got inst detected while replaying: {detectMsg}");
                    ctx.Stash();
                    return ActorEffect<object>.Ignore;
                }
                // Selection requests are stashed the same way, so a SelectInstrument sent during
                // recovery is delivered to whatever behavior replayDone picks.
                if (msg is Types.SelectInstrument) {
                    var select = (Types.SelectInstrument)msg;
                    LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, $"Got Select while replaying: {select}");
                    ctx.Stash();
                    return ActorEffect<object>.Ignore;
                }
                // Any other message during replay is dropped without a log.
                return ActorEffect<object>.Ignore;
            }
        }
        /// <summary>
        /// Loop body for actor.For: registers a death watch on one ref and yields Ignore, so the
        /// loop produces no behavior change of its own.
        /// </summary>
        [Serializable]
        internal sealed class WatchTerm : FSharpFunc<IActorRef, Effect<object>> {
            public Eventsourced<object> ctx;
            [DebuggerNonUserCode]
            internal WatchTerm(Eventsourced<object> ctx) {
                this.ctx = ctx;
            }
            public override Effect<object> Invoke(IActorRef term) {
                ((ICanWatch)ctx).Watch(term);
                return ActorEffect<object>.Ignore;
            }
        }
        /// <summary>
        /// Continuation run after the watch loop. It switches to terminating with the watched set
        /// and with the sender of the message being handled, which is captured now because Sender
        /// changes with every message.
        /// </summary>
        [Serializable]
        internal sealed class TerminateAfterWatch : FSharpFunc<Unit, Effect<object>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRefFactory parent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string sessionGuid;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<string> initInstrumentIp;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<int> mainDaemonPort;
            public CatastrophicError.Reporter errorReporter;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor;
            public FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector;
            public PubSubSystem<InstrumentMsg> pubSub;
            public Eventsourced<object> ctx;
            /// <summary>
            /// A mutable cell holding the watched set. The continuation reads terms.contents when
            /// it runs, not when it is built.
            /// </summary>
            public FSharpRef<FSharpSet<IActorRef>> terms;
            [DebuggerNonUserCode]
            internal TerminateAfterWatch(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter, FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor, FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, FSharpRef<FSharpSet<IActorRef>> terms) {
                this.parent = parent;
                this.sessionGuid = sessionGuid;
                this.initInstrumentIp = initInstrumentIp;
                this.mainDaemonPort = mainDaemonPort;
                this.errorReporter = errorReporter;
                this.startInstActor = startInstActor;
                this.startInstDetector = startInstDetector;
                this.pubSub = pubSub;
                this.ctx = ctx;
                this.terms = terms;
            }
            public override Effect<object> Invoke(Unit unitVar) {
                return InstrumentSelection.terminating(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, terms.contents, ctx.Sender<Unit>());
            }
        }
        [Serializable]
        internal sealed partial class SelectingHandler : FSharpFunc<object, Effect<object>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRefFactory parent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string sessionGuid;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<string> initInstrumentIp;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<int> mainDaemonPort;
            public CatastrophicError.Reporter errorReporter;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor;
            public FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector;
            public PubSubSystem<InstrumentMsg> pubSub;
            public Eventsourced<object> ctx;
            public int index;
            /// <summary>
            /// Subscription ref of the instrument detector that this state works with.
            /// </summary>
            public IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>> detector;
            [DebuggerNonUserCode]
            internal SelectingHandler(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter, FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor, FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, int index, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>> detector) {
                this.parent = parent;
                this.sessionGuid = sessionGuid;
                this.initInstrumentIp = initInstrumentIp;
                this.mainDaemonPort = mainDaemonPort;
                this.errorReporter = errorReporter;
                this.startInstActor = startInstActor;
                this.startInstDetector = startInstDetector;
                this.pubSub = pubSub;
                this.ctx = ctx;
                this.index = index;
                this.detector = detector;
            }
        }
        /// <summary>
        /// Behavior for the lockout sink spawned in startInstrument. It returns Ignore without
        /// receiving, so lockout status sent to that actor is not acted on.
        /// </summary>
        [Serializable]
        internal sealed class IgnoreLockoutStatus : FSharpFunc<Actor<LockoutStatus>, Effect<LockoutStatus>> {
            [DebuggerNonUserCode]
            internal IgnoreLockoutStatus() {
            }
            public override Effect<LockoutStatus> Invoke(Actor<LockoutStatus> context) {
                return ActorEffect<LockoutStatus>.Ignore;
            }
            internal static readonly IgnoreLockoutStatus Instance = new IgnoreLockoutStatus();
        }
        /// <summary>
        /// Watch-loop body used by StartingHandler on TestStop. It registers a death watch on each
        /// ref in the set.
        /// </summary>
        [Serializable]
        internal sealed class StartingWatchTerm : FSharpFunc<IActorRef, Effect<object>> {
            public Eventsourced<object> ctx;
            [DebuggerNonUserCode]
            internal StartingWatchTerm(Eventsourced<object> ctx) {
                this.ctx = ctx;
            }
            public override Effect<object> Invoke(IActorRef term) {
                ((ICanWatch)ctx).Watch(term);
                return ActorEffect<object>.Ignore;
            }
        }
        /// <summary>
        /// Continuation that StartingHandler's TestStop path runs after the watches are in place.
        /// It enters terminating with the watched refs and the TestStop sender.
        /// </summary>
        [Serializable]
        internal sealed class StartingTerminate : FSharpFunc<Unit, Effect<object>> {
            public IActorRefFactory parent;
            public string sessionGuid;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<string> initInstrumentIp;
            public FSharpOption<int> mainDaemonPort;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public CatastrophicError.Reporter errorReporter;
            public FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector;
            public PubSubSystem<InstrumentMsg> pubSub;
            public Eventsourced<object> ctx;
            public FSharpRef<FSharpSet<IActorRef>> terms;
            [DebuggerNonUserCode]
            internal StartingTerminate(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter, FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor, FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, FSharpRef<FSharpSet<IActorRef>> terms) {
                this.parent = parent;
                this.sessionGuid = sessionGuid;
                this.initInstrumentIp = initInstrumentIp;
                this.mainDaemonPort = mainDaemonPort;
                this.errorReporter = errorReporter;
                this.startInstActor = startInstActor;
                this.startInstDetector = startInstDetector;
                this.pubSub = pubSub;
                this.ctx = ctx;
                this.terms = terms;
            }
            public override Effect<object> Invoke(Unit unitVar) {
                return InstrumentSelection.terminating(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, terms.contents, ctx.Sender<Unit>());
            }
        }
        /// <summary>
        /// Handler while waiting to start an instrument, and while the InstrumentStarted event from
        /// startInstrument is being persisted and fed back.
        /// </summary>
        [Serializable]
        internal sealed class StartingHandler : FSharpFunc<object, Effect<object>> {
            public IActorRefFactory parent;
            public string sessionGuid;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<string> initInstrumentIp;
            public FSharpOption<int> mainDaemonPort;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public CatastrophicError.Reporter errorReporter;
            public FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector;
            public PubSubSystem<InstrumentMsg> pubSub;
            public Eventsourced<object> ctx;
            public int index;
            public string instrumentIp;
            public CatastrophicError.Reporter errorReporter0;
            [DebuggerNonUserCode]
            internal StartingHandler(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter, FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor, FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, int index, string instrumentIp, CatastrophicError.Reporter errorReporter0) {
                this.parent = parent;
                this.sessionGuid = sessionGuid;
                this.initInstrumentIp = initInstrumentIp;
                this.mainDaemonPort = mainDaemonPort;
                this.errorReporter = errorReporter;
                this.startInstActor = startInstActor;
                this.startInstDetector = startInstDetector;
                this.pubSub = pubSub;
                this.ctx = ctx;
                this.index = index;
                this.instrumentIp = instrumentIp;
                this.errorReporter0 = errorReporter0;
            }
            /// <summary>
            /// A SelectInstrument arriving in this state is not matched by any branch, so it
            /// reaches the final Ignore and is dropped, not stashed.
            /// </summary>
            public override Effect<object> Invoke(object msg) {
                // Sent to self by replayDone just before entering this state. The Persist effect
                // from startInstrument is returned as the actor's next step.
                if (msg is Private.StartInst) {
                    return InstrumentSelection.startInstrument(parent, sessionGuid, mainDaemonPort, startInstActor, ctx, index, instrumentIp, null);
                }
                if (msg is Private.Evt) {
                    var evt = (Private.Evt)msg;
                    // The InstrumentStarted event, delivered after persisting, carries the new
                    // actor record. The ip read back from the event is the one startInstrument was
                    // called with.
                    if (evt.IsInstrumentStarted) {
                        var started = (Private.Evt.InstrumentStarted)evt;
                        return InstrumentSelection.instrumentStarted(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, started._ip, errorReporter0, started.item2);
                    }
                    // Events of any other kind are logged at error level and dropped. The state
                    // stays the same because Ignore keeps the current behavior.
                    LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, $"Got unexpected event in startInst (ignoring): {evt}");
                    return ActorEffect<object>.Ignore;
                }
                // When PersistenceError.__na466c1886c6adcd87dfd251c returns non-null, for example
                // on a persist failure of the InstrumentStarted event, the actor stops.
                if (PersistenceError.__na466c1886c6adcd87dfd251c(ctx.System, msg) != null) {
                    return ActorEffect<object>.Stop;
                }
                var testStop = msg as TestStop;
                if (testStop != null) {
                    LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, "Got TestStop");
                    // null is the F# unit value, so this invokes the pub/sub system's stop
                    // function.
                    pubSub.stop.Invoke(null);
                    // The typed refs are unwrapped to untyped IActorRef because Watch and the set
                    // of watched refs use the untyped form. The cast assumes the refs are
                    // TypedActorRef instances.
                    var subRef = ((TypedActorRef<Subscribe<InstrumentMsg>>)pubSub.sub).Underlying;
                    var pubRef = ((TypedActorRef<InstrumentMsg>)pubSub.pub).Underlying;
                    // The watched set starts with exactly these two actors. Kept in a ref cell, it
                    // is read by StartingTerminate when that continuation runs.
                    var terms = new FSharpRef<FSharpSet<IActorRef>>(new FSharpSet<IActorRef>(FSharpList<IActorRef>.Cons(subRef, FSharpList<IActorRef>.Cons(pubRef, FSharpList<IActorRef>.Empty))));
                    // Combine runs the watch loop first and then the continuation. Every watch is
                    // therefore registered before terminating is entered, so no termination can
                    // arrive unseen.
                    return Akkling.ComputationExpressions.actor.Combine<object>(
                        Akkling.ComputationExpressions.actor.For<IActorRef, object>(terms.contents, new StartingWatchTerm(ctx)),
                        new StartingTerminate(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, terms));
                }
                return ActorEffect<object>.Ignore;
            }
        }
        [Serializable]
        internal sealed partial class StopActors : FSharpFunc<Unit, Effect<object>> {
            /// <summary>
            /// The instrument's actor record, whose members this continuation acts on when it runs.
            /// </summary>
            public Private.InternalActors actors;
            [DebuggerNonUserCode]
            internal StopActors(Private.InternalActors actors) {
                this.actors = actors;
            }
        }
        /// <summary>
        /// Watch-loop body for the running state. It registers a death watch on each given ref.
        /// </summary>
        [Serializable]
        internal sealed class StartedWatchTerm : FSharpFunc<IActorRef, Effect<object>> {
            public Eventsourced<object> ctx;
            [DebuggerNonUserCode]
            internal StartedWatchTerm(Eventsourced<object> ctx) {
                this.ctx = ctx;
            }
            public override Effect<object> Invoke(IActorRef term) {
                ((ICanWatch)ctx).Watch(term);
                return ActorEffect<object>.Ignore;
            }
        }
        /// <summary>
        /// Continuation for the running state. After the watch loop it enters terminating with the
        /// watched set and the current sender.
        /// </summary>
        [Serializable]
        internal sealed class StartedTerminate : FSharpFunc<Unit, Effect<object>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRefFactory parent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string sessionGuid;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<string> initInstrumentIp;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<int> mainDaemonPort;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public CatastrophicError.Reporter errorReporter;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector;
            public PubSubSystem<InstrumentMsg> pubSub;
            public Eventsourced<object> ctx;
            public FSharpRef<FSharpSet<IActorRef>> terms;
            [DebuggerNonUserCode]
            internal StartedTerminate(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter, FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor, FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, FSharpRef<FSharpSet<IActorRef>> terms) {
                this.parent = parent;
                this.sessionGuid = sessionGuid;
                this.initInstrumentIp = initInstrumentIp;
                this.mainDaemonPort = mainDaemonPort;
                this.errorReporter = errorReporter;
                this.startInstActor = startInstActor;
                this.startInstDetector = startInstDetector;
                this.pubSub = pubSub;
                this.ctx = ctx;
                this.terms = terms;
            }
            public override Effect<object> Invoke(Unit unitVar) {
                return InstrumentSelection.terminating(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, terms.contents, ctx.Sender<Unit>());
            }
        }
        [Serializable]
        internal sealed partial class StartedHandler : FSharpFunc<object, Effect<object>> {
            public IActorRefFactory parent;
            public string sessionGuid;
            public FSharpOption<string> initInstrumentIp;
            public FSharpOption<int> mainDaemonPort;
            public CatastrophicError.Reporter errorReporter;
            public FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor;
            public FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector;
            public PubSubSystem<InstrumentMsg> pubSub;
            public Eventsourced<object> ctx;
            public int index;
            public string instrumentIp;
            public CatastrophicError.Reporter errorReporter0;
            /// <summary>
            /// The record came from an InstrumentStarted event, either just persisted or replayed.
            /// </summary>
            public Private.InternalActors actors;
            [DebuggerNonUserCode]
            internal StartedHandler(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter, FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor, FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, int index, string instrumentIp, CatastrophicError.Reporter errorReporter0, Private.InternalActors actors) {
                this.parent = parent;
                this.sessionGuid = sessionGuid;
                this.initInstrumentIp = initInstrumentIp;
                this.mainDaemonPort = mainDaemonPort;
                this.errorReporter = errorReporter;
                this.startInstActor = startInstActor;
                this.startInstDetector = startInstDetector;
                this.pubSub = pubSub;
                this.ctx = ctx;
                this.index = index;
                this.instrumentIp = instrumentIp;
                this.errorReporter0 = errorReporter0;
                this.actors = actors;
            }
        }
        /// <summary>
        /// Watch-loop body for the gotInfo state. It registers a death watch on each given ref.
        /// </summary>
        [Serializable]
        internal sealed class GotInfoWatchTerm : FSharpFunc<IActorRef, Effect<object>> {
            public Eventsourced<object> ctx;
            [DebuggerNonUserCode]
            internal GotInfoWatchTerm(Eventsourced<object> ctx) {
                this.ctx = ctx;
            }
            public override Effect<object> Invoke(IActorRef term) {
                ((ICanWatch)ctx).Watch(term);
                return ActorEffect<object>.Ignore;
            }
        }
        /// <summary>
        /// Continuation for the gotInfo state. It enters terminating with the ref set that was
        /// being watched and with the sender of the current message.
        /// </summary>
        [Serializable]
        internal sealed class GotInfoTerminate : FSharpFunc<Unit, Effect<object>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRefFactory parent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string sessionGuid;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<string> initInstrumentIp;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<int> mainDaemonPort;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public CatastrophicError.Reporter errorReporter;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector;
            public PubSubSystem<InstrumentMsg> pubSub;
            public Eventsourced<object> ctx;
            public FSharpRef<FSharpSet<IActorRef>> terms;
            [DebuggerNonUserCode]
            internal GotInfoTerminate(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter, FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor, FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, FSharpRef<FSharpSet<IActorRef>> terms) {
                this.parent = parent;
                this.sessionGuid = sessionGuid;
                this.initInstrumentIp = initInstrumentIp;
                this.mainDaemonPort = mainDaemonPort;
                this.errorReporter = errorReporter;
                this.startInstActor = startInstActor;
                this.startInstDetector = startInstDetector;
                this.pubSub = pubSub;
                this.ctx = ctx;
                this.terms = terms;
            }
            public override Effect<object> Invoke(Unit unitVar) {
                return InstrumentSelection.terminating(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, terms.contents, ctx.Sender<Unit>());
            }
        }
        [Serializable]
        internal sealed partial class GotInfoHandler : FSharpFunc<object, Effect<object>> {
            public IActorRefFactory parent;
            public string sessionGuid;
            public FSharpOption<string> initInstrumentIp;
            public FSharpOption<int> mainDaemonPort;
            public CatastrophicError.Reporter errorReporter;
            public FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor;
            public FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector;
            public PubSubSystem<InstrumentMsg> pubSub;
            public Eventsourced<object> ctx;
            public int index;
            public string instrumentIp;
            public CatastrophicError.Reporter errorReporter0;
            /// <summary>
            /// Null (None) when no instrument actors are known in this state.
            /// </summary>
            public FSharpOption<Private.InternalActors> actors;
            [DebuggerNonUserCode]
            internal GotInfoHandler(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter, FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor, FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, int index, string instrumentIp, CatastrophicError.Reporter errorReporter0, FSharpOption<Private.InternalActors> actors) {
                this.parent = parent;
                this.sessionGuid = sessionGuid;
                this.initInstrumentIp = initInstrumentIp;
                this.mainDaemonPort = mainDaemonPort;
                this.errorReporter = errorReporter;
                this.startInstActor = startInstActor;
                this.startInstDetector = startInstDetector;
                this.pubSub = pubSub;
                this.ctx = ctx;
                this.index = index;
                this.instrumentIp = instrumentIp;
                this.errorReporter0 = errorReporter0;
                this.actors = actors;
            }
        }
        [Serializable]
        internal sealed partial class TerminatingHandler : FSharpFunc<object, Effect<object>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public IActorRefFactory parent;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string sessionGuid;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<string> initInstrumentIp;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<int> mainDaemonPort;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public CatastrophicError.Reporter errorReporter;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public PubSubSystem<InstrumentMsg> pubSub;
            public Eventsourced<object> ctx;
            /// <summary>
            /// Refs still being watched. The set starts as the refs that were watched when shutdown
            /// began.
            /// </summary>
            public FSharpSet<IActorRef> actors;
            /// <summary>
            /// Sender of the message that started shutdown, taken with ctx.Sender at that moment.
            /// </summary>
            public IActorRef<Unit> recv;
            [DebuggerNonUserCode]
            internal TerminatingHandler(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter, FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor, FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, FSharpSet<IActorRef> actors, IActorRef<Unit> recv) {
                this.parent = parent;
                this.sessionGuid = sessionGuid;
                this.initInstrumentIp = initInstrumentIp;
                this.mainDaemonPort = mainDaemonPort;
                this.errorReporter = errorReporter;
                this.startInstActor = startInstActor;
                this.startInstDetector = startInstDetector;
                this.pubSub = pubSub;
                this.ctx = ctx;
                this.actors = actors;
                this.recv = recv;
            }
        }
        /// <summary>
        /// Entry behavior given to the persistent actor. It captures configuration and the outer
        /// pub/sub system, and receives the actor context when the actor starts.
        /// </summary>
        [Serializable]
        internal sealed class InitialBehavior : FSharpFunc<Eventsourced<object>, Effect<object>> {
            public IActorRefFactory parent;
            public string sessionGuid;
            public FSharpOption<string> initInstrumentIp;
            public FSharpOption<int> mainDaemonPort;
            public CatastrophicError.Reporter errorReporter;
            public FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor;
            public FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector;
            public PubSubSystem<InstrumentMsg> pubSub;
            [DebuggerNonUserCode]
            internal InitialBehavior(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter, FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor, FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub) {
                this.parent = parent;
                this.sessionGuid = sessionGuid;
                this.initInstrumentIp = initInstrumentIp;
                this.mainDaemonPort = mainDaemonPort;
                this.errorReporter = errorReporter;
                this.startInstActor = startInstActor;
                this.startInstDetector = startInstDetector;
                this.pubSub = pubSub;
            }
            public override Effect<object> Invoke(Eventsourced<object> ctx) {
                // Replay starts with index 0, the configured initial ip as the folded ip, and no
                // last event. Thus a fresh journal with initInstrumentIp set leads straight to a
                // start in replayDone.
                return InstrumentSelection.replaying(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, 0, initInstrumentIp, null);
            }
        }
        /// <summary>
        /// Production factory for the instrument info actor, taking all four arguments at once.
        /// start passes its single Instance into startImpl.
        /// </summary>
        [Serializable]
        internal sealed class StartInstrumentInfo : OptimizedClosures.FSharpFunc<IActorRefFactory, EndPoint, InstrumentInfoActor.LockoutInfo, InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>> {
            [DebuggerNonUserCode]
            internal StartInstrumentInfo() {
            }
            public override IActorRef<InstrumentInfoActor.StopInstrument> Invoke(IActorRefFactory parent, EndPoint endPoint, InstrumentInfoActor.LockoutInfo lockoutInfo, InstrumentInfoActor.Receivers recv) {
                // Forwards directly to InstrumentInfoActor.start. The returned ref accepts
                // StopInstrument messages.
                return InstrumentInfoActor.start(parent, endPoint, lockoutInfo, recv);
            }
            internal static readonly StartInstrumentInfo Instance = new StartInstrumentInfo();
        }
        /// <summary>
        /// Production factory for the instrument detector. It forwards to startInstrumentDetector
        /// and returns the ref used to subscribe to detection messages.
        /// </summary>
        [Serializable]
        internal sealed class StartInstrumentDetector : FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> {
            [DebuggerNonUserCode]
            internal StartInstrumentDetector() {
            }
            public override IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>> Invoke(IActorRefFactory parent) {
                return startInstrumentDetector(parent);
            }
            internal static readonly StartInstrumentDetector Instance = new StartInstrumentDetector();
        }
        /// <summary>
        /// Types used only inside this actor: the actor record kept per instrument, the persisted
        /// events and the self-message that triggers a start.
        /// </summary>
        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.Module)]
        internal static class Private {
            /// <summary>
            /// Everything startInstrument spawns for one instrument, kept in the InstrumentStarted
            /// event and later handed to the running state.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class InternalActors {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal IActorRef<InstrumentInfoActor.StopInstrument> _stop;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal PubSubSystem<Reading> _data;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal PubSubSystem<StateActor.StateUpdate> _state;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal PubSubSystem<ConnectionState> _connection;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal RawAlarmAggregator.Actors _rawAlarms;
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal IActorRef<InstrumentInfoActor.StopInstrument> stop {
                    get {
                        return _stop;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal PubSubSystem<Reading> data {
                    get {
                        return _data;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 2)]
                internal PubSubSystem<StateActor.StateUpdate> state {
                    get {
                        return _state;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 3)]
                internal PubSubSystem<ConnectionState> connection {
                    get {
                        return _connection;
                    }
                }
                [CompilationMapping(SourceConstructFlags.Field, 4)]
                internal RawAlarmAggregator.Actors rawAlarms {
                    get {
                        return _rawAlarms;
                    }
                }
                internal InternalActors(IActorRef<InstrumentInfoActor.StopInstrument> stop, PubSubSystem<Reading> data, PubSubSystem<StateActor.StateUpdate> state, PubSubSystem<ConnectionState> connection, RawAlarmAggregator.Actors rawAlarms) {
                    this._stop = stop;
                    this._data = data;
                    this._state = state;
                    this._connection = connection;
                    this._rawAlarms = rawAlarms;
                }
                public override string ToString() {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InternalActors, string>>(new PrintfFormat<FSharpFunc<InternalActors, string>, Unit, string, string, InternalActors>("%+A")).Invoke(this);
                }
            }
            /// <summary>
            /// Journaled events, told apart by the tag: 0 Selected, 1 InstrumentStarted, 2
            /// ConnectionFailed, 3 GotInfo. The cases without data share one static instance each,
            /// while Selected and InstrumentStarted are subclasses holding their data. The Is*
            /// properties test only the tag, so a cast to a subclass is valid only after the
            /// matching check.
            /// </summary>
            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
            internal class Evt {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly int _tag;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly Evt _unique_ConnectionFailed = new Evt(2);
                /// <summary>
                /// Shared instance for the data-free GotInfo case.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly Evt _unique_GotInfo = new Evt(3);
                [DebuggerNonUserCode]
                internal Evt(int _tag) {
                    this._tag = _tag;
                }
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                internal static Evt NewSelected(string item) {
                    return new Evt.Selected(item);
                }
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool IsSelected {
                    [DebuggerNonUserCode]
                    get {
                        return this.Tag == 0;
                    }
                }
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                internal static Evt NewInstrumentStarted(string _ip, InternalActors item2) {
                    return new Evt.InstrumentStarted(_ip, item2);
                }
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool IsInstrumentStarted {
                    [DebuggerNonUserCode]
                    get {
                        return this.Tag == 1;
                    }
                }
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static Evt ConnectionFailed {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                    get {
                        return _unique_ConnectionFailed;
                    }
                }
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool IsConnectionFailed {
                    [DebuggerNonUserCode]
                    get {
                        return this.Tag == 2;
                    }
                }
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static Evt GotInfo {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                    get {
                        return _unique_GotInfo;
                    }
                }
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool IsGotInfo {
                    [DebuggerNonUserCode]
                    get {
                        return this.Tag == 3;
                    }
                }
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int Tag {
                    [DebuggerNonUserCode]
                    get {
                        return this._tag;
                    }
                }
                [SpecialName]
                [DebuggerNonUserCode]
                internal object __DebugDisplay() {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Evt, string>>(new PrintfFormat<FSharpFunc<Evt, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                }
                public override string ToString() {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Evt, string>>(new PrintfFormat<FSharpFunc<Evt, string>, Unit, string, string, Evt>("%+A")).Invoke(this);
                }
                /// <summary>
                /// Tag 0. item holds the selected ip string, which replay copies into instrumentIp.
                /// </summary>
                [Serializable]
                [SpecialName]
                [DebuggerTypeProxy(typeof(Evt.SelectedDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                internal class Selected : Evt {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string item;
                    [DebuggerNonUserCode]
                    internal Selected(string item) : base(0)  {
                        this.item = item;
                    }
                    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                    [DebuggerNonUserCode]
                    internal string Item {
                        [DebuggerNonUserCode]
                        get {
                            return this.item;
                        }
                    }
                }
                /// <summary>
                /// Tag 1. _ip is the ip string given to startInstrument, and item2 is the actor
                /// record that the running state receives.
                /// </summary>
                [Serializable]
                [SpecialName]
                [DebuggerTypeProxy(typeof(Evt.InstrumentStartedDebugTypeProxy))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                internal class InstrumentStarted : Evt {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string _ip;
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly InternalActors item2;
                    [DebuggerNonUserCode]
                    internal InstrumentStarted(string _ip, InternalActors item2) : base(1)  {
                        this._ip = _ip;
                        this.item2 = item2;
                    }
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    [DebuggerNonUserCode]
                    internal string ip {
                        [DebuggerNonUserCode]
                        get {
                            return this._ip;
                        }
                    }
                    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                    [DebuggerNonUserCode]
                    internal InternalActors Item2 {
                        [DebuggerNonUserCode]
                        get {
                            return this.item2;
                        }
                    }
                }
                /// <summary>
                /// Debugger view of a Selected event that shows only its ip.
                /// </summary>
                [SpecialName]
                internal class SelectedDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal Evt.Selected _obj;
                    [DebuggerNonUserCode]
                    public SelectedDebugTypeProxy(Evt.Selected obj) {
                        this._obj = obj;
                    }
                    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                    [DebuggerNonUserCode]
                    public string Item {
                        [DebuggerNonUserCode]
                        get {
                            return this._obj.item;
                        }
                    }
                }
                /// <summary>
                /// Debugger view of an InstrumentStarted event that shows its ip and actor record.
                /// </summary>
                [SpecialName]
                internal class InstrumentStartedDebugTypeProxy {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal Evt.InstrumentStarted _obj;
                    [DebuggerNonUserCode]
                    public InstrumentStartedDebugTypeProxy(Evt.InstrumentStarted obj) {
                        this._obj = obj;
                    }
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    [DebuggerNonUserCode]
                    public string ip {
                        [DebuggerNonUserCode]
                        get {
                            return this._obj._ip;
                        }
                    }
                    [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                    [DebuggerNonUserCode]
                    public InternalActors Item2 {
                        [DebuggerNonUserCode]
                        get {
                            return this._obj.item2;
                        }
                    }
                }
            }
            /// <summary>
            /// Message an actor tells itself to trigger startInstrument in startingInstrument. It
            /// has no fields, so every instance equals every other, hashes to 0 and compares as 0.
            /// Senders use the shared Instance.
            /// </summary>
            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class StartInst : IEquatable<StartInst>, IStructuralEquatable, IComparable<StartInst>, IComparable, IStructuralComparable {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly StartInst _unique_StartInst = new StartInst();
                [DebuggerNonUserCode]
                internal StartInst() {
                }
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static StartInst Instance {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                    get {
                        return _unique_StartInst;
                    }
                }
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int Tag {
                    [DebuggerNonUserCode]
                    get {
                        return 0;
                    }
                }
                [SpecialName]
                [DebuggerNonUserCode]
                internal object __DebugDisplay() {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StartInst, string>>(new PrintfFormat<FSharpFunc<StartInst, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
                }
                public override string ToString() {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StartInst, string>>(new PrintfFormat<FSharpFunc<StartInst, string>, Unit, string, string, StartInst>("%+A")).Invoke(this);
                }
                /// <summary>
                /// Non-null values compare equal. A null argument sorts below a non-null receiver.
                /// </summary>
                public int CompareTo(StartInst obj) {
                    if (this != null) {
                        if (obj != null) {
                            return 0;
                        } else {
                            return 1;
                        }
                    } else {
                        if (obj != null) {
                            return -1;
                        } else {
                            return 0;
                        }
                    }
                }
                public int CompareTo(object obj) {
                    return this.CompareTo((StartInst) obj);
                }
                public int CompareTo(object obj, IComparer comp) {
                    if (this != null) {
                        if ((StartInst) obj != null) {
                            return 0;
                        } else {
                            return 1;
                        }
                    } else {
                        if ((StartInst) obj != null) {
                            return -1;
                        } else {
                            return 0;
                        }
                    }
                }
                /// <summary>
                /// Both branches return 0, consistent with all instances being equal.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp) {
                    if (this != null) {
                        return 0;
                    } else {
                        return 0;
                    }
                }
                public sealed override int GetHashCode() {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }
                /// <summary>
                /// Returns true for any StartInst and false for other types or null.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp) {
                    if (this != null) {
                        if (obj is StartInst) {
                            return true;
                        } else {
                            return false;
                        }
                    } else {
                        return obj == null;
                    }
                }
                public bool Equals(StartInst obj) {
                    if (this != null) {
                        return obj != null;
                    } else {
                        return obj == null;
                    }
                }
                public sealed override bool Equals(object obj) {
                    return this.Equals(obj as StartInst);
                }
            }
        }
    }
}
