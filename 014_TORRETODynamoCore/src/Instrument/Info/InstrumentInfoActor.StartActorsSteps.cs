/*
 * Builds an instrument info actor's start-up chain as serializable F# function objects, most of
 * which return a WAkka action bound to the object for the following step. StartStateActor spawns
 * the state actors and yields their three refs. StateActorsStarted spawns a control-client poller
 * for the main daemon and then runs StartDataActorsStep, which spawns one raw alarm tracker per
 * main stream before calling startDataActors. HandleSliceMapping takes that Result, reports a
 * failure to the informee, and feeds a SliceMapping to the eh step. Context, config, daemon map,
 * constants, logger and stream maps are handed from step to step through constructor fields, and
 * StopStep ends the actor.
 */
using System;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static WAkka.Simple;
using TORRETO.AkkaUtilities;
using TORRETO.DynamoCore.Instrument.Polling;
using TORRETO.DynamoCore.Instrument.State;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Daemon.Control.DaemonControl;
using static TORRETO.DynamoCore.Daemon.Streaming.DataStreamer;
using static TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using SliceMapping = TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping;
using DataStreamerCommand = TORRETO.DynamoCore.Daemon.Streaming.Types.DataStreamerCommand;
using Actions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions;

namespace TORRETO.DynamoCore.Instrument.Info
{
    public static partial class InstrumentInfoActor
    {
        internal static partial class Internal
        {
            /// <summary>
            /// Last step of the data start-up: it gets startDataActors' Result and always continues
            /// into eh, whether the Result is Ok or Error.
            /// </summary>
            [Serializable]
            internal sealed class HandleSliceMapping : FSharpFunc<FSharpResult<SliceMapping, string>, ActionBase<Actions, SimpleExtra>>
            {
                /// <summary>
                /// Carries ctx.recv, whose informee gets the error report and which is passed on to
                /// eh.
                /// </summary>
                public Context ctx;
                public Types.IInstrumentConfig instDef;
                public FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap;
                public InstrumentConstants.InstrumentInfo instConsts;
                public Logger log;
                /// <summary>
                /// Stream subscription maps are passed untouched to eh; this step only forwards
                /// them.
                /// </summary>
                public FSharpMap<DaemonType, CreatedStreams<IActorRef<PubSub.Subscribe<DataMsg>>>> streamSubs;
                public FSharpMap<DaemonType, FSharpList<IActorRef<DataStreamerCommand>>> streamActors;
                public FSharpMap<DaemonType, IActorRef<PubSub.Subscribe<DataMsg>>> streamSubsMainOnly;
                /// <summary>
                /// State actor refs produced by StartStateActor, carried through so eh gets them
                /// too.
                /// </summary>
                public sd<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>> stateActors;

                internal HandleSliceMapping(
                    Context ctx,
                    Types.IInstrumentConfig instDef,
                    FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap,
                    InstrumentConstants.InstrumentInfo instConsts,
                    Logger log,
                    FSharpMap<DaemonType, CreatedStreams<IActorRef<PubSub.Subscribe<DataMsg>>>> streamSubs,
                    FSharpMap<DaemonType, FSharpList<IActorRef<DataStreamerCommand>>> streamActors,
                    FSharpMap<DaemonType, IActorRef<PubSub.Subscribe<DataMsg>>> streamSubsMainOnly,
                    sd<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>> stateActors)
                {
                    this.ctx = ctx;
                    this.instDef = instDef;
                    this.daemonMap = daemonMap;
                    this.instConsts = instConsts;
                    this.log = log;
                    this.streamSubs = streamSubs;
                    this.streamActors = streamActors;
                    this.streamSubsMainOnly = streamSubsMainOnly;
                    this.stateActors = stateActors;
                }

                /// <summary>
                /// On Ok the mapping is wrapped as an action unchanged; on Error, a SliceMapping
                /// action is built from the reporting send. Either way the result is bound into eh,
                /// so the rest of the chain always runs.
                /// </summary>
                public override ActionBase<Actions, SimpleExtra> Invoke(FSharpResult<SliceMapping, string> sliceMappingRes)
                {
                    // The eh step is built with the same nine values this step holds, in the same
                    // order as this constructor takes them.
                    var next = new eh(ctx, instDef, daemonMap, instConsts, log, streamSubs, streamActors, streamSubsMainOnly, stateActors);
                    ActionBase<SliceMapping, SimpleExtra> sliceMapping;
                    // Error case: the text is logged and also sent to the informee so the failure
                    // is visible outside this actor.
                    if (sliceMappingRes.IsError)
                    {
                        string error = sliceMappingRes.ErrorValue;
                        log.Error($"Got error starting data daemons: \"{error}\"");
                        // Sending NewDataActorsError to ctx.recv.informee comes first; ei.bhn then turns
                        // its Unit result into the SliceMapping value that the next step receives.
                        sliceMapping = CommonActions.bindBase<Unit, SliceMapping, SimpleExtra>(
                            ei.bhn,
                            CommonActions.send<InstrumentInfoMsg, SimpleExtra>(ctx.recv.informee, InstrumentInfoMsg.NewDataActorsError(error)));
                    }
                    else
                    {
                        // Ok case: actor.Return lifts the plain mapping into an action so both
                        // branches have the same type for the bind below.
                        sliceMapping = actor.Return<SliceMapping, SimpleExtra>(sliceMappingRes.ResultValue);
                    }
                    // bindBase runs sliceMapping first and passes its value to next.
                    return CommonActions.bindBase<SliceMapping, Actions, SimpleExtra>(next, sliceMapping);
                }
            }

            /// <summary>
            /// Step run after the control-client poller has been created: it starts alarm tracking
            /// on the main streams, then the data actors.
            /// </summary>
            [Serializable]
            internal sealed class StartDataActorsStep : FSharpFunc<Unit, ActionBase<Actions, SimpleExtra>>
            {
                /// <summary>
                /// Same fields as HandleSliceMapping, stored only to build that object once
                /// startDataActors returns.
                /// </summary>
                public Context ctx;
                public Types.IInstrumentConfig instDef;
                public FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap;
                public InstrumentConstants.InstrumentInfo instConsts;
                public Logger log;
                public FSharpMap<DaemonType, CreatedStreams<IActorRef<PubSub.Subscribe<DataMsg>>>> streamSubs;
                public FSharpMap<DaemonType, FSharpList<IActorRef<DataStreamerCommand>>> streamActors;
                /// <summary>
                /// Per-daemon main-stream subscribe refs; each entry gets its own raw alarm tracker
                /// in Invoke.
                /// </summary>
                public FSharpMap<DaemonType, IActorRef<PubSub.Subscribe<DataMsg>>> streamSubsMainOnly;
                public sd<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>> stateActors;

                internal StartDataActorsStep(
                    Context ctx,
                    Types.IInstrumentConfig instDef,
                    FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap,
                    InstrumentConstants.InstrumentInfo instConsts,
                    Logger log,
                    FSharpMap<DaemonType, CreatedStreams<IActorRef<PubSub.Subscribe<DataMsg>>>> streamSubs,
                    FSharpMap<DaemonType, FSharpList<IActorRef<DataStreamerCommand>>> streamActors,
                    FSharpMap<DaemonType, IActorRef<PubSub.Subscribe<DataMsg>>> streamSubsMainOnly,
                    sd<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>> stateActors)
                {
                    this.ctx = ctx;
                    this.instDef = instDef;
                    this.daemonMap = daemonMap;
                    this.instConsts = instConsts;
                    this.log = log;
                    this.streamSubs = streamSubs;
                    this.streamActors = streamActors;
                    this.streamSubsMainOnly = streamSubsMainOnly;
                    this.stateActors = stateActors;
                }

                /// <summary>
                /// createChild runs first, so all tracker subscriptions are sent before
                /// startDataActors begins; the started value it yields is Unit and is not used.
                /// </summary>
                public override ActionBase<Actions, SimpleExtra> Invoke(Unit _)
                {
                    // A raw alarm tracker per daemon, subscribed to its main stream, passes the
                    // alarm slices on to ctx.recv.rawAlarms; then startDataActors runs and its
                    // Result goes to HandleSliceMapping. The data map is computed from daemonMap
                    // at this point, not when the step is built.
                    return CommonActions.bindBase<Unit, Actions, SimpleExtra>(FuncConvert.FromFunc<Unit, ActionBase<Actions, SimpleExtra>>(started =>
                        CommonActions.bindBase<FSharpResult<SliceMapping, string>, Actions, SimpleExtra>(
                            new HandleSliceMapping(ctx, instDef, daemonMap, instConsts, log, streamSubs, streamActors, streamSubsMainOnly, stateActors),
                            startDataActors(ctx.recv.informee, instDef.DataMap(daemonMap), daemonMap, instConsts, ctx.recv.data, streamSubs))),
                        CommonActions.createChild<Unit, SimpleExtra>(FuncConvert.FromFunc<IActorRefFactory, Unit>(parent =>
                        {
                            // An empty map starts no trackers and the chain still goes on to
                            // startDataActors.
                            foreach (var daemon in streamSubsMainOnly)
                            {
                                // Each tracker is created under the parent factory given by
                                // createChild and is keyed by the daemon it watches.
                                var tracker = RawAlarmTracker.start(parent, daemon.Key, ctx.recv.rawAlarms);
                                // The tracker's untyped ref is given as sender, so the stream sees
                                // the tracker as the one subscribing.
                                daemon.Value.Tell(PubSub.Subscribe<DataMsg>.NewSubscribe(tracker), tracker.Underlying);
                            }
                            // F# unit is represented as null, so null is the Unit value that
                            // createChild expects.
                            return null;
                        })));
                }
            }

            /// <summary>
            /// Child factory that attaches a control-client poller to the main daemon, if that
            /// daemon is present.
            /// </summary>
            [Serializable]
            internal sealed class StartControlClientPoller : FSharpFunc<IActorRefFactory, Unit>
            {
                public Types.IInstrumentConfig instDef;
                public FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap;
                /// <summary>
                /// Only its controlClients member is used here, as the poller's target.
                /// </summary>
                public sd<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>> stateActors;

                internal StartControlClientPoller(
                    Types.IInstrumentConfig instDef,
                    FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap,
                    sd<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>> stateActors)
                {
                    this.instDef = instDef;
                    this.daemonMap = daemonMap;
                    this.stateActors = stateActors;
                }

                public override Unit Invoke(IActorRefFactory parent)
                {
                    // TryFind looks up instDef.MainDaemon in daemonMap; a missing key yields None,
                    // which is null on this side.
                    FSharpOption<IActorRef<ControlMsg>> mainDaemon = MapModule.TryFind(instDef.MainDaemon, daemonMap);
                    // Without a main daemon entry no poller is started, with no log or error, and
                    // the chain continues normally.
                    if (mainDaemon != null)
                    {
                        // The poller is created under the factory that createChild supplies, talks
                        // to the main daemon's control ref and reports to
                        // stateActors.controlClients.
                        ControlClientPoller.start<object>(parent, mainDaemon.Value, stateActors.controlClients);
                    }
                    return null;
                }
            }

            /// <summary>
            /// Receives the state actor refs that StartStateActor returns and sets up the control
            /// poller and data actors that use them.
            /// </summary>
            [Serializable]
            internal sealed class StateActorsStarted : FSharpFunc<sd<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>>, ActionBase<Actions, SimpleExtra>>
            {
                public Context ctx;
                public Types.IInstrumentConfig instDef;
                public FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap;
                public InstrumentConstants.InstrumentInfo instConsts;
                public Logger log;
                public FSharpMap<DaemonType, CreatedStreams<IActorRef<PubSub.Subscribe<DataMsg>>>> streamSubs;
                public FSharpMap<DaemonType, FSharpList<IActorRef<DataStreamerCommand>>> streamActors;
                public FSharpMap<DaemonType, IActorRef<PubSub.Subscribe<DataMsg>>> streamSubsMainOnly;

                internal StateActorsStarted(
                    Context ctx,
                    Types.IInstrumentConfig instDef,
                    FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap,
                    InstrumentConstants.InstrumentInfo instConsts,
                    Logger log,
                    FSharpMap<DaemonType, CreatedStreams<IActorRef<PubSub.Subscribe<DataMsg>>>> streamSubs,
                    FSharpMap<DaemonType, FSharpList<IActorRef<DataStreamerCommand>>> streamActors,
                    FSharpMap<DaemonType, IActorRef<PubSub.Subscribe<DataMsg>>> streamSubsMainOnly)
                {
                    this.ctx = ctx;
                    this.instDef = instDef;
                    this.daemonMap = daemonMap;
                    this.instConsts = instConsts;
                    this.log = log;
                    this.streamSubs = streamSubs;
                    this.streamActors = streamActors;
                    this.streamSubsMainOnly = streamSubsMainOnly;
                }

                /// <summary>
                /// The stateActors argument is not stored in a field; it is passed straight into
                /// the two objects built below.
                /// </summary>
                public override ActionBase<Actions, SimpleExtra> Invoke(sd<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>> stateActors)
                {
                    // The poller is created first; StartDataActorsStep then runs with the same
                    // state refs, so every later step sees those refs.
                    return CommonActions.bindBase<Unit, Actions, SimpleExtra>(
                        new StartDataActorsStep(ctx, instDef, daemonMap, instConsts, log, streamSubs, streamActors, streamSubsMainOnly, stateActors),
                        CommonActions.createChild<Unit, SimpleExtra>(new StartControlClientPoller(instDef, daemonMap, stateActors)));
                }
            }

            /// <summary>
            /// Child factory that starts the state actors and returns their refs as an sd value for
            /// StateActorsStarted.
            /// </summary>
            [Serializable]
            internal sealed class StartStateActor : FSharpFunc<IActorRefFactory, sd<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>>>
            {
                public Context ctx;
                public Types.IInstrumentConfig instDef;
                /// <summary>
                /// Monitor wrappers handed unchanged to StateActor.start.
                /// </summary>
                public FSharpList<StateActor.MonitorsWrapper> monitors;

                internal StartStateActor(Context ctx, Types.IInstrumentConfig instDef, FSharpList<StateActor.MonitorsWrapper> monitors)
                {
                    this.ctx = ctx;
                    this.instDef = instDef;
                    this.monitors = monitors;
                }

                public override sd<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>> Invoke(IActorRefFactory parent)
                {
                    // StateActor.start gets the fixed name "inst-state", the configured start
                    // state, the monitors and ctx.recv.state, and returns a three-item
                    // System.Tuple.
                    Tuple<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>> actors = StateActor.start(parent, "inst-state", instDef.StartState, monitors, ctx.recv.state);
                    // The tuple's items go into sd in their original order: CommandSent ref,
                    // ControlClient[] ref, Stop ref.
                    return new sd<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>>(actors.Item1, actors.Item2, actors.Item3);
                }
            }

            /// <summary>
            /// Step that ignores its Unit input and ends the actor.
            /// </summary>
            [Serializable]
            internal sealed class StopStep : FSharpFunc<Unit, ActionBase<Actions, SimpleExtra>>
            {
                /// <summary>
                /// Holds no state, so one shared instance serves every use.
                /// </summary>
                internal static readonly StopStep Instance = new StopStep();

                internal StopStep()
                {
                }

                public override ActionBase<Actions, SimpleExtra> Invoke(Unit _)
                {
                    // The Actions type argument only makes stop fit where a step of this type is
                    // expected.
                    return CommonActions.stop<Actions, SimpleExtra>();
                }
            }

            [Serializable]
            internal sealed partial class ActorWithLogger : FSharpFunc<Logger, ActionBase<Actions, SimpleExtra>>
            {
                /// <summary>
                /// Fields set once by the constructor; they are the values later steps are built
                /// from.
                /// </summary>
                public Context ctx;
                public Types.IInstrumentConfig instDef;
                public FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap;
                /// <summary>
                /// Created streams for each daemon, kept as StreamInfo values, unlike the subscribe
                /// refs held by the later steps.
                /// </summary>
                public FSharpMap<DaemonType, CreatedStreams<StreamInfo>> streams;
                /// <summary>
                /// Instrument constants, passed on later to startDataActors through the step chain.
                /// </summary>
                public InstrumentConstants.InstrumentInfo instConsts;

                internal ActorWithLogger(
                    Context ctx,
                    Types.IInstrumentConfig instDef,
                    FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap,
                    FSharpMap<DaemonType, CreatedStreams<StreamInfo>> streams,
                    InstrumentConstants.InstrumentInfo instConsts)
                {
                    this.ctx = ctx;
                    this.instDef = instDef;
                    this.daemonMap = daemonMap;
                    this.streams = streams;
                    this.instConsts = instConsts;
                }
            }
        }
    }
}
