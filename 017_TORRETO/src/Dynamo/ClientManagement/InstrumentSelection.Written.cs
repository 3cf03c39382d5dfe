using System;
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
using SelectedInstrument = TORRETO.Dynamo.Management.Types.SelectedInstrument;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// Written for the build: the selecting state (ahe), the bodies of the started, got-info and
    /// terminating handlers, the stop step and startImpl were missing; they follow the states and
    /// events the other InstrumentSelection functions use. Selecting publishes the detected
    /// instruments; a Select is persisted as Selected and starts the instrument actors; the info
    /// actor's GotInformation publishes InstrumentSelected (persisted as GotInfo); any other info
    /// message is a failed connection (published, persisted as ConnectionFailed, back to selecting
    /// with the next index).
    /// </summary>
    public static partial class InstrumentSelection
    {
        /// <summary>
        /// Entered at start and after every failed connection. Each entry starts a fresh detector,
        /// which is stopped again whenever selecting is left.
        /// </summary>
        internal static Effect<object> ahe(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter,
        FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor,
        FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, int index) {
            var detector = startInstDetector.Invoke(parent);
            // Self is retyped as a detection-message receiver, and this actor is also the sender,
            // so detected lists arrive in this actor's mailbox.
            detector.Tell(Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>.NewSubscribe(ctx.Self.Retype<InstrumentDetectionActor.InstrumentDetectionMsg>()), ctx.Self.Underlying);
            return selecting(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, detector);
        }

        internal static Effect<object> selecting(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter,
        FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor,
        FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, int index,
        IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>> detector) {
            return Akkling.ComputationExpressions.actor.Bind<object>(ctx.Receive(), new SelectingHandler(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, detector));
        }

        /// <summary>
        /// Both the pub-sub and this actor are created under parent. Akka child names must be
        /// unique, so a second startImpl under the same parent fails on the fixed actor name.
        /// </summary>
        internal static Actors startImpl(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter,
        FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor,
        FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector) {
            var pubSub = PubSub.startPubSubSystemAlwaysUpdateInitial<string, InstrumentMsg>(parent, FSharpOption<string>.Some("instrument-selection"), null);
            var impl = Akkling.Spawn.spawn<object>(parent, "instrument-selection", Akkling.Props.Props<object>.Create<FunPersistentActor<object>, Eventsourced<object>, object>(new InitialBehavior(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub)));
            // Callers get only the Select side of the persistent actor and the subscribe side of
            // the pub-sub.
            return new Actors(impl.Retype<Types.SelectInstrument>(), pubSub.sub);
        }

        /// <summary>Unsubscribes from the detector and stops it.</summary>
        internal static void stopDetector(Eventsourced<object> ctx, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>> detector) {
            // The unsubscribe is sent before the PoisonPill. The cast throws InvalidCastException
            // if the reference is not a TypedActorRef.
            detector.Tell(Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>.NewUnsubscribe(ctx.Self.Retype<InstrumentDetectionActor.InstrumentDetectionMsg>()), ctx.Self.Underlying);
            ((TypedActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>)detector).Underlying.Tell(PoisonPill.Instance, ActorRefs.NoSender);
        }

        /// <summary>The TestStop step shared by the states: stop the session publisher and wait for its actors.</summary>
        internal static Effect<object> testStop(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter,
        FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor,
        FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx) {
            // Logged at error level so that it shows up in logs filtered to errors.
            LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, "Got TestStop");
            pubSub.stop.Invoke(null);
            var subRef = ((TypedActorRef<Subscribe<InstrumentMsg>>)pubSub.sub).Underlying;
            var pubRef = ((TypedActorRef<InstrumentMsg>)pubSub.pub).Underlying;
            // The two actors are kept in a shared cell. The terminating state removes each one as
            // its Terminated arrives.
            var terms = new FSharpRef<FSharpSet<IActorRef>>(new FSharpSet<IActorRef>(FSharpList<IActorRef>.Cons(subRef, FSharpList<IActorRef>.Cons(pubRef, FSharpList<IActorRef>.Empty))));
            // The actor watches every listed actor first, then continues with the
            // terminate-after-watch step.
            return Akkling.ComputationExpressions.actor.Combine<object>(
                Akkling.ComputationExpressions.actor.For<IActorRef, object>(terms.contents, new WatchTerm(ctx)),
                new TerminateAfterWatch(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, terms));
        }

        internal sealed partial class SelectingHandler {
            public override Effect<object> Invoke(object msg) {
                if (msg is InstrumentDetectionActor.InstrumentDetectionMsg detected) {
                    // Detected instrument lists are forwarded unchanged, with self as the sender.
                    pubSub.pub.Tell(InstrumentMsg.NewInstrumentDetected(detected.Item), ctx.Self.Underlying);
                    return ActorEffect<object>.Ignore;
                }
                if (msg is Types.SelectInstrument select) {
                    LoggingExtensions.Log(ctx.Log.Value, LogLevel.InfoLevel, $"Instrument selected: {select.ip}");
                    // The Select itself changes nothing. The detector stops only when the
                    // persisted Selected event comes back through this handler.
                    return PersistentEffect<object>.NewPersist(Private.Evt.NewSelected(select.ip));
                }
                if (msg is Private.Evt evt) {
                    if (evt.IsSelected) {
                        stopDetector(ctx, detector);
                        // StartInst is queued before switching states, so it is handled by the
                        // starting-instrument state.
                        ctx.Self.Tell(Private.StartInst.Instance, ctx.Self.Underlying);
                        // The same reporter fills both the errorReporter and errorReporter0 slots.
                        return startingInstrument(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, ((Private.Evt.Selected)evt).item, errorReporter);
                    }
                    LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, $"Got unexpected event while selecting (ignoring): {evt}");
                    return ActorEffect<object>.Ignore;
                }
                // A non-null match here stops the actor in every state.
                if (PersistenceError.__na466c1886c6adcd87dfd251c(ctx.System, msg) != null) {
                    return ActorEffect<object>.Stop;
                }
                if (msg is TestStop) {
                    // The detector must be stopped here too, because testStop only stops the
                    // instrument pub-sub.
                    stopDetector(ctx, detector);
                    return testStop(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx);
                }
                return ActorEffect<object>.Ignore;
            }
        }

        internal sealed partial class StopActors {
            /// <summary>
            /// This stops the instrument, then the data, state and connection pub-subs, then both
            /// raw-alarm actors. It does not change state; the caller decides what comes next.
            /// </summary>
            public override Effect<object> Invoke(Unit unitVar) {
                actors.stop.Tell(new InstrumentInfoActor.StopInstrument(), ActorRefs.NoSender);
                actors.data.stop.Invoke(null);
                actors.state.stop.Invoke(null);
                actors.connection.stop.Invoke(null);
                ((TypedActorRef<TORRETO.DynamoCore.Instrument.Info.Types.RawAlarmUpdate>)actors.rawAlarms.recv).Underlying.Tell(PoisonPill.Instance, ActorRefs.NoSender);
                ((TypedActorRef<Subscribe<FSharpList<TORRETO.DynamoCore.Instrument.Info.Types.RawAlarmUpdate>>>)actors.rawAlarms.sub).Underlying.Tell(PoisonPill.Instance, ActorRefs.NoSender);
                return ActorEffect<object>.Ignore;
            }
        }

        /// <summary>
        /// Shared by the started and got-info states: a new Select stops the running instrument and
        /// is persisted; the Selected event starts the new one.
        /// </summary>
        internal static Effect<object> runningInstrument(IActorRefFactory parent, string sessionGuid, FSharpOption<string> initInstrumentIp, FSharpOption<int> mainDaemonPort, CatastrophicError.Reporter errorReporter,
        FSharpFunc<IActorRefFactory, FSharpFunc<EndPoint, FSharpFunc<InstrumentInfoActor.LockoutInfo, FSharpFunc<InstrumentInfoActor.Receivers, IActorRef<InstrumentInfoActor.StopInstrument>>>>> startInstActor,
        FSharpFunc<IActorRefFactory, IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>>> startInstDetector, PubSubSystem<InstrumentMsg> pubSub, Eventsourced<object> ctx, int index,
        string instrumentIp, CatastrophicError.Reporter errorReporter0, FSharpOption<Private.InternalActors> actors, object msg, FSharpFunc<Unit, Effect<object>> otherwise) {
            if (msg is Types.SelectInstrument select) {
                LoggingExtensions.Log(ctx.Log.Value, LogLevel.InfoLevel, $"Instrument selected: {select.ip} (was {instrumentIp})");
                // The actors option may be None in the got-info state, in which case there is
                // nothing to stop.
                if (actors != null) {
                    new StopActors(actors.Value).Invoke(null);
                }
                // The running actors are already stopped before the event is persisted. The new
                // instrument starts only when the event returns.
                return PersistentEffect<object>.NewPersist(Private.Evt.NewSelected(select.ip));
            }
            if (msg is Private.Evt evt) {
                if (evt.IsSelected) {
                    // The next index, as after a failed connection: the stopped instrument's actors
                    // keep their names until they have stopped.
                    ctx.Self.Tell(Private.StartInst.Instance, ctx.Self.Underlying);
                    return startingInstrument(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index + 1, ((Private.Evt.Selected)evt).item, errorReporter0);
                }
                if (evt.IsConnectionFailed) {
                    // Goes back to selecting with a new detector and the next index.
                    return ahe(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index + 1);
                }
                if (evt.IsGotInfo) {
                    // GotInfo keeps the same index, ip and actors.
                    return gotInfo(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, instrumentIp, errorReporter0, actors);
                }
                LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, $"Got unexpected event (ignoring): {evt}");
                return ActorEffect<object>.Ignore;
            }
            if (PersistenceError.__na466c1886c6adcd87dfd251c(ctx.System, msg) != null) {
                return ActorEffect<object>.Stop;
            }
            // The detector was already stopped when selecting was left, so only the instrument
            // actors are stopped here.
            if (msg is TestStop) {
                if (actors != null) {
                    new StopActors(actors.Value).Invoke(null);
                }
                return testStop(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx);
            }
            // Anything not shared between states falls through to the state's own handling.
            return otherwise.Invoke(null);
        }

        internal sealed partial class StartedHandler {
            public override Effect<object> Invoke(object msg) {
                return runningInstrument(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, instrumentIp, errorReporter0, FSharpOption<Private.InternalActors>.Some(actors), msg,
                    FuncConvert.FromFunc((Unit _) => {
                        if (msg is InstrumentInfoActor.InstrumentInfoMsg infoMsg) {
                            // The selection is published before GotInfo is persisted, so
                            // subscribers may see it even if persisting fails.
                            if (infoMsg is InstrumentInfoActor.InstrumentInfoMsg.GotInformation got) {
                                var info = got.Item;
                                LoggingExtensions.Log(ctx.Log.Value, LogLevel.InfoLevel, $"Got instrument information for {instrumentIp}: {info.instrumentType}");
                                var selected = new SelectedInstrument(info, actors.stop, info.actions, actors.data.sub, actors.data.pub, actors.state.sub, actors.connection.sub, actors.rawAlarms.sub);
                                pubSub.pub.Tell(InstrumentMsg.NewInstrumentSelected(selected), ctx.Self.Underlying);
                                return (Effect<object>)PersistentEffect<object>.NewPersist(Private.Evt.GotInfo);
                            }
                            // Any info message other than GotInformation counts as a failed
                            // connection. The actors are stopped, the failure is published, and
                            // the ConnectionFailed event leads back to selecting.
                            LoggingExtensions.Log(ctx.Log.Value, LogLevel.ErrorLevel, $"Failed to connect to instrument {instrumentIp}: {infoMsg}");
                            new StopActors(actors).Invoke(null);
                            pubSub.pub.Tell(InstrumentMsg.InstrumentConnectionFailed, ctx.Self.Underlying);
                            return PersistentEffect<object>.NewPersist(Private.Evt.ConnectionFailed);
                        }
                        // Messages of any other type are dropped in this state.
                        return ActorEffect<object>.Ignore;
                    }));
            }
        }

        internal sealed partial class GotInfoHandler {
            public override Effect<object> Invoke(object msg) {
                return runningInstrument(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, index, instrumentIp, errorReporter0, actors, msg,
                    FuncConvert.FromFunc((Unit _) => {
                        // Without actors a repeated GotInformation is dropped, because a
                        // SelectedInstrument cannot be built.
                        if (msg is InstrumentInfoActor.InstrumentInfoMsg.GotInformation got && actors != null) {
                            // The info actor reports again (after a reconnection): the clients get
                            // the new information.
                            var info = got.Item;
                            var a = actors.Value;
                            pubSub.pub.Tell(InstrumentMsg.NewInstrumentSelected(new SelectedInstrument(info, a.stop, info.actions, a.data.sub, a.data.pub, a.state.sub, a.connection.sub, a.rawAlarms.sub)), ctx.Self.Underlying);
                        }
                        return (Effect<object>)ActorEffect<object>.Ignore;
                    }));
            }
        }

        internal sealed partial class TerminatingHandler {
            public override Effect<object> Invoke(object msg) {
                // A non-null match carries the terminated actor as Item1.
                var terminated = Akkling.MessagePatterns.__n82f3c05996c55cb86bdd0193<object>(msg);
                if (terminated != null) {
                    // Removing an actor that is not in the set leaves the set unchanged.
                    var remaining = actors.Remove(((TypedActorRef<object>)terminated.Value.Item1).Underlying);
                    // recv is told unit (null) before stopping, and only once the last watched
                    // actor has terminated.
                    if (remaining.IsEmpty) {
                        recv.Tell(null, ctx.Self.Underlying);
                        return ActorEffect<object>.Stop;
                    }
                    return terminating(parent, sessionGuid, initInstrumentIp, mainDaemonPort, errorReporter, startInstActor, startInstDetector, pubSub, ctx, remaining, recv);
                }
                // All other messages, including a new Select, are dropped while terminating.
                return ActorEffect<object>.Ignore;
            }
        }

        /// <summary>
        /// The UDP port instruments answer detection queries on (the instrument stand-in's; no file
        /// of the code names one).
        /// </summary>
        internal const int detectionPort = 30000;

        /// <summary>
        /// The subscribable instrument detector (StartInstrumentDetector's default): 014's detector
        /// publishes the detected instrument list to a pub-sub that gives the latest list to each
        /// new subscriber.
        /// </summary>
        internal static IActorRef<Subscribe<InstrumentDetectionActor.InstrumentDetectionMsg>> startInstrumentDetector(IActorRefFactory parent)
        {
            var ps = startPubSubSystemAlwaysUpdateInitial<string, InstrumentDetectionActor.InstrumentDetectionMsg>(parent, FSharpOption<string>.Some("instrument-detection"), null);
            // The detection actor publishes to ps.pub. Callers get only the subscribe side.
            InstrumentDetectionActor.start(parent, detectionPort, ps.pub);
            return ps.sub;
        }
    }
}
