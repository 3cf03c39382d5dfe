/*
 * Chains the steps that follow daemon start-up for the instrument info actor, each step joined to
 * the next with bindBase. Once the daemons are running and keyed by port, the instrument type is
 * worked out to get a config. The instrument constants are then loaded using a map from daemon
 * type to control actor, built from the port map. An interface covers creating daemon control and
 * data stream actors, each returning an option.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using NLog;
using Akkling;
using static Akkling.ActorRefs;
using Akka.Actor;
using WAkka;
using static WAkka.Common.CommonActions;
using static WAkka.Simple;
using TORRETO.FsUtilities;
using TORRETO.DynamoCore;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Daemon.Control.DaemonControl;
using static TORRETO.DynamoCore.Daemon.Control.Common;
using static TORRETO.DynamoCore.Daemon.Streaming.DataStreamer;
using static TORRETO.DynamoCore.Daemon.Streaming.Types;
using static TORRETO.DynamoCore.Daemon.Streaming.ConnectionState;
using TORRETO.DynamoCore.Instrument;
using static TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal;

namespace TORRETO.DynamoCore.Instrument.Info
{
    public static partial class InstrumentInfoActor
    {
        internal static partial class Internal
        {
            internal sealed partial class OnConfigLoaded : FSharpFunc<Types.IInstrumentConfig, ActionBase<Unit, SimpleExtra>>
            {
                public override ActionBase<Unit, SimpleExtra> Invoke(Types.IInstrumentConfig instDef)
                {
                    // Turns the port-keyed daemon map into one keyed by daemon type, using
                    // ToDaemonControl to pick each daemon's control actor; if two ports carry the
                    // same daemon type, Map.ofSeq keeps the later entry in port order.
                    var intermediates = MapModule.OfSeq<DaemonType, IActorRef<ControlMsg>>(SeqModule.Map<Tuple<int, DaemonActors>, Tuple<DaemonType, IActorRef<ControlMsg>>>(ToDaemonControl.Instance, MapModule.ToSeq<int, DaemonActors>(daemonsByPort)));
                    // getInstConsts runs first with this same map, and OnConstantsLoaded continues
                    // with its result together with the config, the port map and the type map.
                    return bindBase<InstrumentConstants.InstrumentInfo, Unit, SimpleExtra>(new OnConstantsLoaded(ctx, daemonsByPort, instDef, intermediates), getInstConsts(ctx, instDef, intermediates));
                }
            }

            [Serializable]
            internal sealed class AfterDaemonsStarted : FSharpFunc<FSharpMap<int, DaemonActors>, ActionBase<Unit, SimpleExtra>>
            {
                public Context ctx;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal AfterDaemonsStarted(Context ctx)
                {
                    this.ctx = ctx;
                }

                /// <summary>
                /// Receives the running daemons keyed by port; figureOutInstrumentType runs first,
                /// and OnConfigLoaded continues with the config it yields.
                /// </summary>
                public override ActionBase<Unit, SimpleExtra> Invoke(FSharpMap<int, DaemonActors> daemonsByPort)
                {
                    return bindBase<Types.IInstrumentConfig, Unit, SimpleExtra>(new OnConfigLoaded(ctx, daemonsByPort), figureOutInstrumentType(ctx, daemonsByPort));
                }
            }

            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
            internal interface IDaemonActorFactory
            {
                /// <summary>
                /// Returns an option, so callers must handle the case where no control actor is
                /// created for the endpoint.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1, 1 })]
                FSharpOption<IActorRef<ControlMsg>> DaemonControl(IActorRefFactory parent, EndPoint.HostPort endPoint, ICanTell<ConnectionState> connectionRecv);

                /// <summary>
                /// Like DaemonControl, returns an option; the stream reports its state to stateRecv
                /// and its data to dataRecv, sampling at the given period and starting enabled or
                /// not.
                /// </summary>
                [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1, 1, 1 })]
                FSharpOption<IActorRef<DataStreamerCommand>> DaemonStream(DaemonType daemon, IActorRefFactory parent, EndPoint.HostPort endPoint, double period, bool enabled, IActorRef<avn> stateRecv, IActorRef<DataMsg> dataRecv);
            }
        }
    }
}
