using System;
using System.Collections;
using System.Linq;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using TORRETO.AkkaUtilities;
using DaemonTypes = TORRETO.DynamoCore.Daemon.DaemonTypes;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using DataMsg = TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg;
using StateChange = TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn;
using RunActions = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using ActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using CommonDaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using SliceMapping = TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping;
using SliceMappingInfo = TORRETO.DynamoCore.Instrument.Data.DataMapping.SliceMappingInfo;
using SliceElement = TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement;
using Reading = TORRETO.DynamoCore.Instrument.Data.Readings.Reading;
using SubscribeRef = Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>;
using CommandRef = Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Streaming.Types.DataStreamerCommand>;
using InstrumentActionsT = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions;
using InstrumentControlMsg = TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal.InstrumentControlMsg;
using EntryResult = Microsoft.FSharp.Core.FSharpResult<System.Tuple<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType>;
using StreamsMap = Microsoft.FSharp.Collections.FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>;
using SliceAction = WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.FSharpResult<TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping, string>, WAkka.Simple.SimpleExtra>;
using UnitResult = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, string>;

namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// Pieces of InstrumentInfoActor that its files read but that are written nowhere: the
    /// receivers record, the stop message, the actor start, and the steps of the start-up chain
    /// (connect to the daemons, read their info, pick the instrument definition, read its
    /// constants, start the data streams, the data actors, the state actor and the instrument
    /// actions, then report GotInformation). Written from their callers in the other
    /// InstrumentInfoActor files; the short names are the ones the callers use.
    /// </summary>
    public static partial class InstrumentInfoActor
    {
        /// <summary>Where the info actor sends what it learns and what the instrument reports.</summary>
        [Serializable]
        public sealed class Receivers : IEquatable<Receivers>, IStructuralEquatable
        {
            public Receivers(IActorRef<InstrumentInfoMsg> informee, IActorRef<Reading> data, IActorRef<State.StateActor.StateUpdate> state, IActorRef<Control.InstrumentControl.LockoutStatus> lockout, IActorRef<Types.ConnectionState> connection, IActorRef<Types.RawAlarmUpdate> rawAlarms)
            {
                this.informee = informee;
                this.data = data;
                this.state = state;
                this.lockout = lockout;
                this.connection = connection;
                this.rawAlarms = rawAlarms;
            }

            public IActorRef<InstrumentInfoMsg> informee { get; }

            public IActorRef<Reading> data { get; }

            public IActorRef<State.StateActor.StateUpdate> state { get; }

            public IActorRef<Control.InstrumentControl.LockoutStatus> lockout { get; }

            public IActorRef<Types.ConnectionState> connection { get; }

            public IActorRef<Types.RawAlarmUpdate> rawAlarms { get; }

            /// <summary>
            /// Two Receivers are equal only when all six references are equal.
            /// </summary>
            public bool Equals(Receivers obj) => obj != null && informee.Equals(obj.informee) && data.Equals(obj.data) && state.Equals(obj.state) && lockout.Equals(obj.lockout) && connection.Equals(obj.connection) && rawAlarms.Equals(obj.rawAlarms);
            public override bool Equals(object obj) => Equals(obj as Receivers);
            public bool Equals(object obj, IEqualityComparer comp) => Equals(obj as Receivers);
            /// <summary>
            /// The comparer is not used. Structural hashing falls back to GetHashCode, which
            /// matches Equals above.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp) => GetHashCode();
            /// <summary>
            /// The same six references are combined, so equal Receivers hash alike.
            /// </summary>
            public override int GetHashCode() => HashCode.Combine(informee, data, state, lockout, connection, rawAlarms);

            public override string ToString() => $"Receivers {{ informee = {informee}; data = {data}; state = {state}; lockout = {lockout}; connection = {connection}; rawAlarms = {rawAlarms} }}";
        }

        /// <summary>Tells the instrument info actor to stop (and with it every actor it started).</summary>
        [Serializable]
        public sealed class StopInstrument
        {
        }

        internal sealed partial class DaemonActorFactory
        {
            internal DaemonActorFactory(LockoutInfo lockoutInfo)
            {
                this.lockoutInfo = lockoutInfo;
            }
        }

        /// <summary>Starts the info actor, which runs the start-up chain and then waits for StopInstrument.</summary>
        internal static IActorRef<StopInstrument> startImpl(IActorRefFactory parent, FsUtilities.EndPoint.HostPort endPoint, LockoutInfo lockoutInfo, Receivers recv, Internal.IDaemonActorFactory factory, Types.IInstrumentConfig[] instrumentDefs)
        {
            // The context takes the client and session ids from lockoutInfo. The lockout actor is
            // later started with these ids.
            Internal.Context ctx = new Internal.Context(factory, endPoint, lockoutInfo.clientId, lockoutInfo.sessionId, recv, instrumentDefs);
            return WAkka.Spawn.spawn<StopInstrument>(parent, WAkka.Common.Props.Anonymous, WAkka.Spawn.notPersisted(Internal.runActor(ctx)));
        }

        public partial class InstrumentInfoMsg
        {
            internal class u
            {
                internal MissingDaemon _obj;

                public u(MissingDaemon obj) { _obj = obj; }

                public DaemonType Item => _obj.item;
            }

            internal class w
            {
                internal MissingSliceMapping _obj;

                public w(MissingSliceMapping obj) { _obj = obj; }

                public Types.SliceMappingType Item => _obj.item;
            }

            internal class z
            {
                internal DataSliceMappingError _obj;

                public z(DataSliceMappingError obj) { _obj = obj; }

                public string Item => _obj.item;
            }

            internal class aa
            {
                internal InfoWorkflowError _obj;

                public aa(InfoWorkflowError obj) { _obj = obj; }

                public ActionTypes.ActionResult<DaemonInfo> Item => _obj.item;
            }

            internal class ab
            {
                internal DataActorsError _obj;

                public ab(DataActorsError obj) { _obj = obj; }

                public string Item => _obj.item;
            }
        }

        internal static partial class Internal
        {
            /// <summary>A stream the instrument needs: the daemon that serves it and how.</summary>
            [Serializable]
            internal sealed class NeededStreamInfo
            {
                internal NeededStreamInfo(DaemonActors daemon, Types.StreamType stream)
                {
                    this.daemon = daemon;
                    this.stream = stream;
                }

                internal DaemonActors daemon { get; }

                internal Types.StreamType stream { get; }

                /// <summary>
                /// Only the daemon's type is printed, not its actors.
                /// </summary>
                public override string ToString() => $"NeededStreamInfo {{ daemon = {daemon.daemonType}; stream = {stream} }}";
            }

            /// <summary>Tells the informee, then stops the actor.</summary>
            internal static ActionBase<T, SimpleExtra> informAndStop<T>(Context ctx, InstrumentInfoMsg msg)
            {
                // The message is sent before stop, so the informee learns why the actor ended.
                // Because T is generic, this can end a step whatever type that step was meant to
                // return.
                return bindBase(FuncConvert.FromFunc<Unit, ActionBase<T, SimpleExtra>>(_ => stop<T, SimpleExtra>()), send<InstrumentInfoMsg, SimpleExtra>(ctx.recv.informee, msg));
            }

            // ---- makeInfoProgram: instrument info, then commands, then alarms

            [Serializable]
            internal sealed class ag : FSharpFunc<CommonDaemonActions.InstrumentInfo, ActionTypes.Action<DaemonInfo>>
            {
                public IActorRef<ControlMsg> daemon;

                internal ag(IActorRef<ControlMsg> daemon)
                {
                    this.daemon = daemon;
                }

                public override ActionTypes.Action<DaemonInfo> Invoke(CommonDaemonActions.InstrumentInfo info)
                {
                    // The daemon is queried in a fixed order: instrument info, then the command
                    // list, then the alarms. A DaemonInfo is built only once all three have
                    // answered.
                    return RunActions.bindAction(new ah(daemon, info), CommonDaemonActions.listCommands(daemon));
                }
            }

            [Serializable]
            internal sealed class ah : FSharpFunc<DaemonTypes.CommandDescription[], ActionTypes.Action<DaemonInfo>>
            {
                public IActorRef<ControlMsg> daemon;
                public CommonDaemonActions.InstrumentInfo info;

                internal ah(IActorRef<ControlMsg> daemon, CommonDaemonActions.InstrumentInfo info)
                {
                    this.daemon = daemon;
                    this.info = info;
                }

                public override ActionTypes.Action<DaemonInfo> Invoke(DaemonTypes.CommandDescription[] commands)
                {
                    return RunActions.bindAction(FuncConvert.FromFunc<DaemonTypes.Alarm[], ActionTypes.Action<DaemonInfo>>(alarms => ActionTypes.Action<DaemonInfo>.NewDone(new DaemonInfo(info, commands, alarms))), CommonDaemonActions.getAlarms(daemon));
                }
            }

            // ---- connectToDaemons: the control actor of one daemon, its info, then the next daemon

            /// <summary>
            /// Passes a daemon control connection's state on to the connection receiver; only the
            /// main daemon's connection is reported this way (the data streams report the rest).
            /// </summary>
            [Serializable]
            internal sealed class ControlConnectionState : ICanTell<Daemon.Control.Common.ConnectionState>
            {
                internal readonly IActorRef<Types.ConnectionState> recv;

                internal ControlConnectionState(IActorRef<Types.ConnectionState> recv)
                {
                    this.recv = recv;
                }

                public void Tell(Daemon.Control.Common.ConnectionState state, Akka.Actor.IActorRef sender)
                {
                    // The other daemons' control connections (no receiver) are not reported.
                    if (recv == null)
                        return;
                    Types.ConnectionState msg;
                    // Any state other than Connected is read as Connecting. The Connecting case's
                    // second field tells a timed-out attempt apart from one still in progress.
                    if (state.IsConnected)
                        msg = Types.ConnectionState.Connected;
                    else if (((Daemon.Control.Common.ConnectionState.Connecting)state).item2.IsConnectionTimeout)
                        msg = Types.ConnectionState.ConnectionTimeout;
                    else
                        msg = Types.ConnectionState.Connecting;
                    recv.Tell(msg, sender);
                }

                public Microsoft.FSharp.Control.FSharpAsync<R> Ask<R>(Daemon.Control.Common.ConnectionState msg, FSharpOption<TimeSpan> timeout)
                {
                    // Connection states flow one way into this sink, so Ask is refused.
                    throw new NotSupportedException("connection states are only told");
                }
            }

            [Serializable]
            internal sealed class ap : FSharpFunc<Logger, ActionBase<FSharpMap<int, DaemonActors>, SimpleExtra>>
            {
                public Context ctx;
                public FSharpMap<int, DaemonActors> daemons;
                public int port;
                public bool isMainDaemon;

                internal ap(Context ctx, FSharpMap<int, DaemonActors> daemons, int port, bool isMainDaemon)
                {
                    this.ctx = ctx;
                    this.daemons = daemons;
                    this.port = port;
                    this.isMainDaemon = isMainDaemon;
                }

                public override ActionBase<FSharpMap<int, DaemonActors>, SimpleExtra> Invoke(Logger log)
                {
                    // Every daemon sits on the host of the main endpoint, and only the port
                    // changes.
                    FsUtilities.EndPoint.HostPort endPoint = new FsUtilities.EndPoint.HostPort(ctx.endPoint.hostname, port);
                    log.Debug($"Connecting to daemon at {endPoint.hostname}:{endPoint.port}");
                    Context ctx1 = ctx;
                    bool isMain = isMainDaemon;
                    FSharpFunc<IActorRefFactory, FSharpOption<IActorRef<ControlMsg>>> create = FuncConvert.FromFunc<IActorRefFactory, FSharpOption<IActorRef<ControlMsg>>>(parent =>
                        ctx1.factory.DaemonControl(parent, endPoint, isMain ? (ICanTell<Daemon.Control.Common.ConnectionState>)new ControlConnectionState(ctx1.recv.connection) : new ControlConnectionState(null)));
                    return bindBase(new aw(ctx, daemons, port, isMainDaemon, log), createChild<FSharpOption<IActorRef<ControlMsg>>, SimpleExtra>(create));
                }
            }

            [Serializable]
            internal sealed class aw : FSharpFunc<FSharpOption<IActorRef<ControlMsg>>, ActionBase<FSharpMap<int, DaemonActors>, SimpleExtra>>
            {
                public Context ctx;
                public FSharpMap<int, DaemonActors> daemons;
                public int port;
                public bool isMainDaemon;
                public Logger log;

                internal aw(Context ctx, FSharpMap<int, DaemonActors> daemons, int port, bool isMainDaemon, Logger log)
                {
                    this.ctx = ctx;
                    this.daemons = daemons;
                    this.port = port;
                    this.isMainDaemon = isMainDaemon;
                    this.log = log;
                }

                public override ActionBase<FSharpMap<int, DaemonActors>, SimpleExtra> Invoke(FSharpOption<IActorRef<ControlMsg>> control)
                {
                    // An FSharpOption of None is null here. Without a control actor the daemon
                    // cannot be queried, so the whole start-up ends with FactoryError.
                    if (control == null)
                    {
                        log.Error($"Could not create the control actor for port {port}");
                        return informAndStop<FSharpMap<int, DaemonActors>>(ctx, InstrumentInfoMsg.FactoryError);
                    }
                    IActorRef<ControlMsg> daemon = control.Value;
                    Context ctx1 = ctx;
                    FSharpMap<int, DaemonActors> daemons1 = daemons;
                    int port1 = port;
                    bool isMain = isMainDaemon;
                    Logger log1 = log;
                    return bindBase(FuncConvert.FromFunc<ActionTypes.ActionResult<DaemonInfo>, ActionBase<FSharpMap<int, DaemonActors>, SimpleExtra>>(result =>
                    {
                        if (result is ActionTypes.ActionResult<DaemonInfo>.Success success)
                        {
                            DaemonInfo info = success.Item;
                            // The daemon type is derived from both the reported type index and
                            // whether this is the main daemon.
                            DaemonType daemonType = DaemonTypes.daemonTypeFromIndex(info.info.instType, isMain);
                            log1.Info($"Port {port1} is daemon {daemonType}");
                            // The daemon is added before its next port is followed, so a daemon
                            // that names its own port is not connected twice.
                            FSharpMap<int, DaemonActors> found = daemons1.Add(port1, new DaemonActors(daemonType, daemon, info));
                            int next = info.info.nextCommandPort;
                            // Daemons form a chain in which each one reports the next command
                            // port. A port of 0 or less ends the chain, and so does a port already
                            // in the map, which prevents loops. For example, 5000 -> 5001 -> 5000
                            // stops after 5001.
                            if (next > 0 && !found.ContainsKey(next))
                                return connectToDaemons(ctx1, found, next, false);
                            return WAkka.Simple.actor.Return<FSharpMap<int, DaemonActors>, SimpleExtra>(found);
                        }
                        log1.Error($"Getting the info of the daemon on port {port1} failed: {result}");
                        // Only a failure on the main daemon is fatal. A secondary daemon that
                        // cannot be read is left out of the map, and the chain is not followed
                        // past it.
                        if (isMain)
                            return informAndStop<FSharpMap<int, DaemonActors>>(ctx1, InstrumentInfoMsg.NewInfoWorkflowError(result));
                        return WAkka.Simple.actor.Return<FSharpMap<int, DaemonActors>, SimpleExtra>(daemons1);
                    }), RunActions.runActions(StashAll.Instance, makeInfoProgram(daemon)));
                }
            }

            // ---- the instrument definition and its constants

            [Serializable]
            internal sealed class aq : FSharpFunc<Types.IInstrumentConfig, bool>
            {
                public Types.InstrumentType instType;

                internal aq(Types.InstrumentType instType)
                {
                    this.instType = instType;
                }

                public override bool Invoke(Types.IInstrumentConfig config)
                {
                    // Definitions are matched on InstrumentType alone.
                    return config.InstrumentType.Equals(instType);
                }
            }

            [Serializable]
            internal sealed class at : FSharpFunc<Logger, ActionBase<Types.IInstrumentConfig, SimpleExtra>>
            {
                public Context ctx;
                public FSharpResult<Types.IInstrumentConfig, InstrumentInfoMsg> instTypeAttempt;

                internal at(Context ctx, FSharpResult<Types.IInstrumentConfig, InstrumentInfoMsg> instTypeAttempt)
                {
                    this.ctx = ctx;
                    this.instTypeAttempt = instTypeAttempt;
                }

                public override ActionBase<Types.IInstrumentConfig, SimpleExtra> Invoke(Logger log)
                {
                    // The instrument type was worked out beforehand. This step only logs the
                    // outcome, then either goes on with the definition or reports the stored error
                    // and stops.
                    if (instTypeAttempt.IsOk)
                    {
                        log.Info($"Instrument is {instTypeAttempt.ResultValue.InstrumentType}");
                        return WAkka.Simple.actor.Return<Types.IInstrumentConfig, SimpleExtra>(instTypeAttempt.ResultValue);
                    }
                    log.Error($"Could not work out the instrument type: {instTypeAttempt.ErrorValue}");
                    return informAndStop<Types.IInstrumentConfig>(ctx, instTypeAttempt.ErrorValue);
                }
            }

            [Serializable]
            internal sealed class bb : FSharpFunc<Logger, ActionBase<InstrumentConstants.InstrumentInfo, SimpleExtra>>
            {
                public Context ctx;
                public Types.IInstrumentConfig instDef;
                public FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap;

                internal bb(Context ctx, Types.IInstrumentConfig instDef, FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap)
                {
                    this.ctx = ctx;
                    this.instDef = instDef;
                    this.daemonMap = daemonMap;
                }

                public override ActionBase<InstrumentConstants.InstrumentInfo, SimpleExtra> Invoke(Logger log)
                {
                    Context ctx1 = ctx;
                    return bindBase(FuncConvert.FromFunc<ActionTypes.ActionResult<Types.InstrumentConstantsResult>, ActionBase<InstrumentConstants.InstrumentInfo, SimpleExtra>>(result =>
                    {
                        if (result is ActionTypes.ActionResult<Types.InstrumentConstantsResult>.Success success)
                        {
                            Types.InstrumentConstantsResult consts = success.Item;
                            // Only GotConstants lets start-up continue. Every other answer stops
                            // the actor with a message of its own.
                            if (consts is Types.InstrumentConstantsResult.GotConstants got)
                                return WAkka.Simple.actor.Return<InstrumentConstants.InstrumentInfo, SimpleExtra>(got.Item);
                            log.Error($"Could not get the instrument constants: {consts}");
                            if (consts is Types.InstrumentConstantsResult.MissingDaemon missing)
                                return informAndStop<InstrumentConstants.InstrumentInfo>(ctx1, InstrumentInfoMsg.NewMissingDaemon(missing.Item));
                            if (consts.IsMissingWavelength)
                                return informAndStop<InstrumentConstants.InstrumentInfo>(ctx1, InstrumentInfoMsg.MissingWavelength);
                            // Any constants answer not matched above is reported as
                            // HplcConnectInitError.
                            return informAndStop<InstrumentConstants.InstrumentInfo>(ctx1, InstrumentInfoMsg.HplcConnectInitError);
                        }
                        // This is the case where the constants workflow itself failed, as opposed
                        // to answering with a problem.
                        log.Error($"Getting the instrument constants failed: {result}");
                        return informAndStop<InstrumentConstants.InstrumentInfo>(ctx1, InstrumentInfoMsg.ConstantsWorkflowError);
                    }), RunActions.runActions(StashAll.Instance, instDef.GetConstants(daemonMap)));
                }
            }

            // ---- OnConstantsLoaded: the streams, then the actors

            internal sealed partial class OnConstantsLoaded
            {
                public override ActionBase<Unit, SimpleExtra> Invoke(InstrumentConstants.InstrumentInfo instConsts)
                {
                    // An F# Map lists its entries in key order, so the daemons come out sorted by
                    // ascending port.
                    FSharpList<DaemonActors> daemons = ListModule.OfSeq(MapModule.ToList(daemonsByPort).Select(entry => entry.Item2));
                    return bindBase(new OnStreamsCreated(ctx, instDef, daemonMap, instConsts, daemons), startStreams(ctx, instDef, daemons));
                }
            }

            /// <summary>
            /// The daemons serving the streams the instrument needs; a needed stream whose daemon
            /// did not answer stops the actor with MissingDaemon, an optional one is left out.
            /// </summary>
            internal static ActionBase<FSharpList<NeededStreamInfo>, SimpleExtra> getStreamsNeededInfo(Context ctx, Types.IInstrumentConfig instDef, FSharpList<DaemonActors> daemons)
            {
                System.Collections.Generic.List<NeededStreamInfo> needed = new System.Collections.Generic.List<NeededStreamInfo>();
                foreach (Types.StreamType stream in instDef.StreamsNeeded)
                {
                    FSharpOption<DaemonActors> daemon = ListModule.TryFind(FuncConvert.FromFunc<DaemonActors, bool>(d => d.daemonType.Equals(stream.daemon)), daemons);
                    // A needed stream whose daemon did not answer ends the step at once, and the
                    // streams after it are not examined.
                    if (daemon == null)
                        return informAndStop<FSharpList<NeededStreamInfo>>(ctx, InstrumentInfoMsg.NewMissingDaemon(stream.daemon));
                    needed.Add(new NeededStreamInfo(daemon.Value, stream));
                }
                foreach (Types.StreamType stream in instDef.StreamsOptional)
                {
                    FSharpOption<DaemonActors> daemon = ListModule.TryFind(FuncConvert.FromFunc<DaemonActors, bool>(d => d.daemonType.Equals(stream.daemon)), daemons);
                    if (daemon != null)
                        needed.Add(new NeededStreamInfo(daemon.Value, stream));
                }
                // Needed streams come first and optional ones after them, each group in the order
                // the definition lists them.
                return WAkka.Simple.actor.Return<FSharpList<NeededStreamInfo>, SimpleExtra>(ListModule.OfSeq(needed));
            }

            internal static FsUtilities.EndPoint.HostPort dataEndPoint(Context ctx, NeededStreamInfo streamInfo)
            {
                // The data stream uses the data port the daemon reported in its info, not its
                // command port, on the same host.
                return new FsUtilities.EndPoint.HostPort(ctx.endPoint.hostname, streamInfo.daemon.daemonInfo.info.dataPort);
            }

            internal sealed partial class CreateNeededStreams
            {
                public override ActionBase<StreamsMap, SimpleExtra> Invoke(FSharpList<NeededStreamInfo> streamsNeededInfo)
                {
                    // The map is keyed by endpoint. If two streams share a data endpoint they
                    // collapse into one entry, and the later stream's daemon type wins.
                    FSharpMap<FsUtilities.EndPoint.HostPort, DaemonType> endPoints = MapModule.OfSeq(streamsNeededInfo.Select(info => Tuple.Create(dataEndPoint(ctx, info), info.daemon.daemonType)));
                    // The connection state tracker is started first, so that every stream created
                    // afterwards can report to it.
                    return bindBase(new CreateStreamsWithConnState(ctx, streamsNeededInfo), createChild<IActorRef<StateChange>, SimpleExtra>(new StartConnectionStateTracker(ctx, endPoints)));
                }
            }

            internal sealed partial class CreateStreamsWithLog
            {
                public Context ctx;
                public FSharpList<NeededStreamInfo> streamsNeededInfo;
                public IActorRef<StateChange> connStateRecv;

                internal CreateStreamsWithLog(Context ctx, FSharpList<NeededStreamInfo> streamsNeededInfo, IActorRef<StateChange> connStateRecv)
                {
                    this.ctx = ctx;
                    this.streamsNeededInfo = streamsNeededInfo;
                    this.connStateRecv = connStateRecv;
                }
            }

            /// <summary>Starts the data stream of one needed daemon.</summary>
            [Serializable]
            internal sealed class CreateStream : FSharpFunc<NeededStreamInfo, ActionBase<EntryResult, SimpleExtra>>
            {
                public Context ctx;
                public IActorRef<StateChange> connStateRecv;

                internal CreateStream(Context ctx, IActorRef<StateChange> connStateRecv)
                {
                    this.ctx = ctx;
                    this.connStateRecv = connStateRecv;
                }

                public override ActionBase<EntryResult, SimpleExtra> Invoke(NeededStreamInfo streamInfo)
                {
                    // On failure the daemon type travels in the error, so the failure log can name
                    // the daemon. The stream is named after the daemon type's text.
                    return mapResult(FuncConvert.FromFunc<FSharpResult<StreamInfo, DaemonType>, EntryResult>(res =>
                        res.IsOk
                            ? EntryResult.NewOk(Tuple.Create(streamInfo.daemon.daemonType, new DaemonTypes.CreatedStreams<StreamInfo>(res.ResultValue, null)))
                            : EntryResult.NewError(res.ErrorValue)),
                        createStream<string>(ctx, dataEndPoint(ctx, streamInfo), connStateRecv, streamInfo, streamInfo.daemon.daemonType.ToString()));
                }
            }

            /// <summary>All streams started: the map of them; any failed: FactoryError and stop.</summary>
            [Serializable]
            internal sealed class CollectCreatedStreams : FSharpFunc<FSharpList<EntryResult>, ActionBase<StreamsMap, SimpleExtra>>
            {
                public Context ctx;
                public Logger log;

                internal CollectCreatedStreams(Context ctx, Logger log)
                {
                    this.ctx = ctx;
                    this.log = log;
                }

                public override ActionBase<StreamsMap, SimpleExtra> Invoke(FSharpList<EntryResult> results)
                {
                    // This is all or nothing: if any stream failed there is no map. The informee
                    // is told FactoryError, and then StartStreams.Instance stops the actor.
                    if (!ListModule.Exists(IsError.Instance, results))
                        return WAkka.Simple.actor.Return<StreamsMap, SimpleExtra>(MapModule.OfList(ListModule.Choose(OkResult.Instance, results)));
                    log.Error($"Got error starting daemon stream for: {ListModule.Choose(ErrorResult.Instance, results)}");
                    return bindBase(StartStreams.Instance, send<InstrumentInfoMsg, SimpleExtra>(ctx.recv.informee, InstrumentInfoMsg.FactoryError));
                }
            }

            internal sealed partial class StartStreams
            {
                internal static readonly StartStreams Instance = new StartStreams();

                public override ActionBase<StreamsMap, SimpleExtra> Invoke(Unit _)
                {
                    // This stop is reached only after the failure has been reported to the
                    // informee.
                    return stop<StreamsMap, SimpleExtra>();
                }
            }

            internal sealed partial class OnStreamCreated
            {
                public NeededStreamInfo streamInfo;
                public SubscribeRef sub;

                internal OnStreamCreated(NeededStreamInfo streamInfo, SubscribeRef sub)
                {
                    this.streamInfo = streamInfo;
                    this.sub = sub;
                }
            }

            // ---- the data actors

            [Serializable]
            internal sealed class co : FSharpFunc<Logger, FSharpResult<Logger, string>>
            {
                public override FSharpResult<Logger, string> Invoke(Logger log)
                {
                    // This always returns Ok and passes the logger through unchanged.
                    return FSharpResult<Logger, string>.NewOk(log);
                }

                internal static readonly co bgy = new co();
            }

            /// <summary>The main stream's subscriber of each daemon (mainSubscriber).</summary>
            [Serializable]
            internal sealed class cn : OptimizedClosures.FSharpFunc<DaemonType, DaemonTypes.CreatedStreams<SubscribeRef>, SubscribeRef>
            {
                public override SubscribeRef Invoke(DaemonType daemonType, DaemonTypes.CreatedStreams<SubscribeRef> createdStreams)
                {
                    return mainSubscriber(daemonType, createdStreams);
                }

                internal static readonly cn bgx = new cn();
            }

            [Serializable]
            internal sealed class ds : OptimizedClosures.FSharpFunc<DaemonType, DaemonTypes.CreatedStreams<SubscribeRef>, SubscribeRef>
            {
                public override SubscribeRef Invoke(DaemonType daemonType, DaemonTypes.CreatedStreams<SubscribeRef> createdStreams)
                {
                    return mainSubscriber(daemonType, createdStreams);
                }

                internal static readonly ds bhh = new ds();
            }

            internal sealed partial class StreamsFolder
            {
                internal static readonly StreamsFolder bhg = new StreamsFolder();

                public override Tuple<FSharpMap<DaemonType, DaemonTypes.CreatedStreams<SubscribeRef>>, FSharpMap<DaemonType, FSharpList<CommandRef>>> Invoke(Tuple<FSharpMap<DaemonType, DaemonTypes.CreatedStreams<SubscribeRef>>, FSharpMap<DaemonType, FSharpList<CommandRef>>> streams, DaemonType daemonType, DaemonTypes.CreatedStreams<StreamInfo> created)
                {
                    return splitStreams(streams, daemonType, created);
                }
            }

            internal static string showError<e>(e error)
            {
                // %A prints F# values structurally, so the error text shows the union case and its
                // fields.
                return PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, Unit, string, string, e>("%A", new object[] { error }, new Type[] { typeof(e) }));
            }

            internal static UnitResult unitResult<a, e>(FSharpResult<a, e> result)
            {
                // The Ok value is dropped. Only success, or the error's text, is kept.
                return result.IsOk ? UnitResult.NewOk(null) : UnitResult.NewError(showError(result.ErrorValue));
            }

            /// <summary>Starts the DLS data actor.</summary>
            [Serializable]
            internal sealed class cp : FSharpFunc<IActorRefFactory, UnitResult>
            {
                public InstrumentConstants.InstrumentInfo instConsts;
                public IActorRef<Reading> dataRecv;
                public FSharpMap<DaemonType, SubscribeRef> mainStreamsOnly;
                public Logger log;
                public SliceMapping sliceMapping;

                internal cp(InstrumentConstants.InstrumentInfo instConsts, IActorRef<Reading> dataRecv, FSharpMap<DaemonType, SubscribeRef> mainStreamsOnly, Logger log, SliceMapping sliceMapping)
                {
                    this.instConsts = instConsts;
                    this.dataRecv = dataRecv;
                    this.mainStreamsOnly = mainStreamsOnly;
                    this.log = log;
                    this.sliceMapping = sliceMapping;
                }

                public override UnitResult Invoke(IActorRefFactory parent)
                {
                    // Of the four data actors, only the DLS actor is given the instrument
                    // constants.
                    return unitResult(Data.Dls.create(parent, instConsts, sliceMapping.dls, dataRecv, mainStreamsOnly));
                }
            }

            /// <summary>Starts the MALS data actor.</summary>
            [Serializable]
            internal sealed class cq : FSharpFunc<IActorRefFactory, UnitResult>
            {
                public IActorRef<Reading> dataRecv;
                public FSharpMap<DaemonType, SubscribeRef> mainStreamsOnly;
                public Logger log;
                public SliceMapping sliceMapping;

                internal cq(IActorRef<Reading> dataRecv, FSharpMap<DaemonType, SubscribeRef> mainStreamsOnly, Logger log, SliceMapping sliceMapping)
                {
                    this.dataRecv = dataRecv;
                    this.mainStreamsOnly = mainStreamsOnly;
                    this.log = log;
                    this.sliceMapping = sliceMapping;
                }

                public override UnitResult Invoke(IActorRefFactory parent)
                {
                    return unitResult(Data.Mals.create(parent, sliceMapping.mals, dataRecv, mainStreamsOnly));
                }
            }

            /// <summary>Starts the pressurization (Atlas) data actor.</summary>
            [Serializable]
            internal sealed class cr : FSharpFunc<IActorRefFactory, UnitResult>
            {
                public IActorRef<Reading> dataRecv;
                public FSharpMap<DaemonType, SubscribeRef> mainStreamsOnly;
                public Logger log;
                public SliceMapping sliceMapping;

                internal cr(IActorRef<Reading> dataRecv, FSharpMap<DaemonType, SubscribeRef> mainStreamsOnly, Logger log, SliceMapping sliceMapping)
                {
                    this.dataRecv = dataRecv;
                    this.mainStreamsOnly = mainStreamsOnly;
                    this.log = log;
                    this.sliceMapping = sliceMapping;
                }

                public override UnitResult Invoke(IActorRefFactory parent)
                {
                    return unitResult(Data.Pressurization.create(parent, sliceMapping.pressurization, dataRecv, mainStreamsOnly));
                }
            }

            /// <summary>Starts the HPLC Connect data actor.</summary>
            [Serializable]
            internal sealed class ct : FSharpFunc<IActorRefFactory, UnitResult>
            {
                public IActorRef<Reading> dataRecv;
                public FSharpMap<DaemonType, SubscribeRef> mainStreamsOnly;
                public Logger log;
                public SliceMapping sliceMapping;

                internal ct(IActorRef<Reading> dataRecv, FSharpMap<DaemonType, SubscribeRef> mainStreamsOnly, Logger log, SliceMapping sliceMapping)
                {
                    this.dataRecv = dataRecv;
                    this.mainStreamsOnly = mainStreamsOnly;
                    this.log = log;
                    this.sliceMapping = sliceMapping;
                }

                public override UnitResult Invoke(IActorRefFactory parent)
                {
                    return unitResult(Data.HplcConnect.create(parent, sliceMapping.hplcConnect, dataRecv, mainStreamsOnly));
                }
            }

            [Serializable]
            internal sealed class cy : FSharpFunc<Unit, SliceAction>
            {
                public SliceMappingInfo mapping;
                public IActorRef<Reading> dataRecv;
                public FSharpMap<DaemonType, DaemonTypes.CreatedStreams<SubscribeRef>> streams;
                public Logger log;
                public SliceMapping sliceMapping;

                internal cy(SliceMappingInfo mapping, IActorRef<Reading> dataRecv, FSharpMap<DaemonType, DaemonTypes.CreatedStreams<SubscribeRef>> streams, Logger log, SliceMapping sliceMapping)
                {
                    this.mapping = mapping;
                    this.dataRecv = dataRecv;
                    this.streams = streams;
                    this.log = log;
                    this.sliceMapping = sliceMapping;
                }

                public override SliceAction Invoke(Unit _)
                {
                    return createChannels(mapping, dataRecv, streams, log, sliceMapping);
                }
            }

            [Serializable]
            internal sealed class cz : FSharpFunc<string, SliceAction>
            {
                public override SliceAction Invoke(string value)
                {
                    // This turns an error text into a failed slice mapping instead of stopping the
                    // actor.
                    return WAkka.Simple.actor.Return<FSharpResult<SliceMapping, string>, SimpleExtra>(FSharpResult<SliceMapping, string>.NewError(value));
                }

                internal static readonly cz bha = new cz();
            }

            [Serializable]
            internal sealed class da : FSharpFunc<UnitResult, SliceAction>
            {
                public FSharpFunc<Unit, SliceAction> okF;
                public FSharpFunc<string, SliceAction> errorF;

                internal da(FSharpFunc<Unit, SliceAction> okF, FSharpFunc<string, SliceAction> errorF)
                {
                    this.okF = okF;
                    this.errorF = errorF;
                }

                public override SliceAction Invoke(UnitResult x)
                {
                    // Ok goes on to okF and Error goes to errorF with its text.
                    return FsToolkit.ErrorHandling.Result.either<Unit, SliceAction, string>(okF, errorF, x);
                }
            }

            /// <summary>The camera's readings: the camera data actor on the camera daemon's stream.</summary>
            internal static UnitResult createChannelChildren(IActorRefFactory parent, SliceMappingInfo mapping, IActorRef<Reading> dataRecv, FSharpMap<DaemonType, DaemonTypes.CreatedStreams<SubscribeRef>> streams, Logger log)
            {
                // This requires mapping.dcl to be Some, because Value on None throws.
                DaemonType cameraDaemon = mapping.dcl.Value.daemon;
                log.Debug($"Camera readings from {cameraDaemon}");
                return unitResult(Data.Camera.CameraDaemon.start(parent, cameraDaemon, streams, dataRecv));
            }

            /// <summary>Reads the slice description of each needed daemon, in list order.</summary>
            internal static ActionTypes.Action<FSharpResult<FSharpMap<DaemonType, SliceElement[]>, InstrumentInfoMsg>> collectSlices(FSharpMap<DaemonType, IActorRef<ControlMsg>> controls, FSharpList<DaemonType> daemons, FSharpMap<DaemonType, SliceElement[]> cur)
            {
                // TailOrNull is null only for the empty list. At that point every daemon has been
                // read and the map built so far is the result.
                if (daemons.TailOrNull == null)
                    return ActionTypes.Action<FSharpResult<FSharpMap<DaemonType, SliceElement[]>, InstrumentInfoMsg>>.NewDone(FSharpResult<FSharpMap<DaemonType, SliceElement[]>, InstrumentInfoMsg>.NewOk(cur));
                DaemonType daemonType = daemons.HeadOrDefault;
                FSharpOption<IActorRef<ControlMsg>> control = controls.TryFind(daemonType);
                // A listed daemon without a control actor ends the walk with MissingDaemon. Any
                // slices already read are dropped.
                if (control == null)
                    return ActionTypes.Action<FSharpResult<FSharpMap<DaemonType, SliceElement[]>, InstrumentInfoMsg>>.NewDone(FSharpResult<FSharpMap<DaemonType, SliceElement[]>, InstrumentInfoMsg>.NewError(InstrumentInfoMsg.NewMissingDaemon(daemonType)));
                // Daemons are read one at a time, and the next one is read only after this
                // daemon's slice elements arrive.
                return RunActions.bindAction(new CollectSliceElements(controls, cur, daemons.TailOrNull, daemonType), CommonDaemonActions.getSliceElements(control.Value));
            }

            internal sealed partial class CollectSliceElements
            {
                public override ActionTypes.Action<FSharpResult<FSharpMap<DaemonType, SliceElement[]>, InstrumentInfoMsg>> Invoke(SliceElement[] elements)
                {
                    // Add replaces any entry for the same daemon, so a daemon listed twice keeps
                    // its last reading.
                    return collectSlices(controls, rest, cur.Add(daemonType, elements));
                }
            }

            // ---- the instrument actions

            /// <summary>
            /// With the slice mapping known: starts the lockout actor on the main daemon, then
            /// builds the instrument's command actions.
            /// </summary>
            [Serializable]
            internal sealed class eh : FSharpFunc<SliceMapping, ActionBase<InstrumentActionsT, SimpleExtra>>
            {
                public Context ctx;
                public Types.IInstrumentConfig instDef;
                public FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap;
                public InstrumentConstants.InstrumentInfo instConsts;
                public Logger log;
                public FSharpMap<DaemonType, DaemonTypes.CreatedStreams<SubscribeRef>> streamSubs;
                public FSharpMap<DaemonType, FSharpList<CommandRef>> streamActors;
                public FSharpMap<DaemonType, SubscribeRef> streamSubsMainOnly;
                public sd<IActorRef<Control.InstrumentActions.CommandSent>, IActorRef<DaemonTypes.ControlClient[]>, IActorRef<State.StateActor.Stop>> stateActors;

                internal eh(Context ctx, Types.IInstrumentConfig instDef, FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap, InstrumentConstants.InstrumentInfo instConsts, Logger log, FSharpMap<DaemonType, DaemonTypes.CreatedStreams<SubscribeRef>> streamSubs, FSharpMap<DaemonType, FSharpList<CommandRef>> streamActors, FSharpMap<DaemonType, SubscribeRef> streamSubsMainOnly, sd<IActorRef<Control.InstrumentActions.CommandSent>, IActorRef<DaemonTypes.ControlClient[]>, IActorRef<State.StateActor.Stop>> stateActors)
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

                public override ActionBase<InstrumentActionsT, SimpleExtra> Invoke(SliceMapping sliceMapping)
                {
                    FSharpOption<IActorRef<ControlMsg>> mainDaemon = daemonMap.TryFind(instDef.MainDaemon);
                    ActionBase<IActorRef<InstrumentControlMsg>, SimpleExtra> lockout;
                    // Without control of the main daemon no lockout actor can start, and
                    // stopWithoutLockout takes its place.
                    if (mainDaemon == null)
                    {
                        log.Error($"No control of the main daemon {instDef.MainDaemon} for the lockout");
                        lockout = stopWithoutLockout();
                    }
                    else
                    {
                        Context ctx1 = ctx;
                        Types.IInstrumentConfig instDef1 = instDef;
                        IActorRef<ControlMsg> main = mainDaemon.Value;
                        // The lockout actor talks only to the main daemon and reports to the
                        // lockout receiver. It uses the client and session ids given at start.
                        lockout = createChild<IActorRef<InstrumentControlMsg>, SimpleExtra>(FuncConvert.FromFunc<IActorRefFactory, IActorRef<InstrumentControlMsg>>(parent =>
                            Control.InstrumentControl.Internal.start(new Control.InstrumentControl.Internal.Parameters(instDef1.LockoutType, parent, ctx1.endPoint.hostname, ctx1.clientId, ctx1.sessionId, main, ctx1.recv.lockout))));
                    }
                    // These locals hold the values the closure below uses.
                    Context c = ctx;
                    Types.IInstrumentConfig d = instDef;
                    FSharpMap<DaemonType, IActorRef<ControlMsg>> m = daemonMap;
                    Logger l = log;
                    FSharpMap<DaemonType, FSharpList<CommandRef>> a = streamActors;
                    FSharpMap<DaemonType, SubscribeRef> s = streamSubsMainOnly;
                    sd<IActorRef<Control.InstrumentActions.CommandSent>, IActorRef<DaemonTypes.ControlClient[]>, IActorRef<State.StateActor.Stop>> st = stateActors;
                    // The instrument actions are built only once the lockout actor exists, because
                    // they take its reference.
                    return bindBase(FuncConvert.FromFunc<IActorRef<InstrumentControlMsg>, ActionBase<InstrumentActionsT, SimpleExtra>>(lockoutRef =>
                        getInstrumentActions(c, d, m, l, a, s, st, sliceMapping, lockoutRef)), lockout);
                }
            }

            [Serializable]
            internal sealed class ei : FSharpFunc<Unit, ActionBase<SliceMapping, SimpleExtra>>
            {
                public override ActionBase<SliceMapping, SimpleExtra> Invoke(Unit _)
                {
                    return stop<SliceMapping, SimpleExtra>();
                }

                internal static readonly ei bhn = new ei();
            }

            /// <summary>Tells the informee what the instrument is, with its actions.</summary>
            internal static ActionBase<Unit, SimpleExtra> sendInfo(Context ctx, Types.IInstrumentConfig instDef, InstrumentConstants.InstrumentInfo instConsts, FSharpList<DaemonActors> daemons, InstrumentActionsT actions)
            {
                // Commands are keyed by daemon type. If two daemons share a type, the commands of
                // the one later in the list win.
                FSharpMap<DaemonType, DaemonTypes.CommandDescription[]> commands = MapModule.OfSeq(daemons.Select(d => Tuple.Create(d.daemonType, d.daemonInfo.commands)));
                Types.InstrumentInfo info = new Types.InstrumentInfo(instDef.InstrumentType, instConsts, instDef.Capabilities, commands, actions);
                // The logger is fetched first, and SendInfoWithLogger then sends the info.
                return bindBase(new SendInfoWithLogger(ctx, info), getLogger<SimpleExtra>());
            }
        }
    }
}
