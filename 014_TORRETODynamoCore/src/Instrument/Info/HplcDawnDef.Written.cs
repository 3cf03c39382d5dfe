using Microsoft.FSharp.Collections;
using static Akkling.ActorRefs;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using DataStreamer = TORRETO.DynamoCore.Daemon.Streaming.DataStreamer;
using CommandActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using MonitorsWrapper = TORRETO.DynamoCore.Instrument.State.StateActor.MonitorsWrapper;
using StateActor = TORRETO.DynamoCore.Instrument.State.StateActor;

namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// The two steps HplcDawnConfig calls at the end of its lookup chains (HplcDawnDef.cs
    /// requireDawnStream, CommandActions) but that no piece writes.
    /// </summary>
    static partial class HplcDawnDef
    {
        /// <summary>
        /// The state monitors: the HPLC Connect daemon's (monitorsHplc) and the DAWN's, which are
        /// DawnDef's Neon monitors bound to the HplcDawnControl daemon.
        /// </summary>
        internal static FSharpList<MonitorsWrapper> cfv(IActorRef<ControlMsg> hplcConnectControl, IActorRef<Subscribe<DataStreamer.DataMsg>> hplcConnectStream,
                                                       IActorRef<ControlMsg> dawnControl, IActorRef<Subscribe<DataStreamer.DataMsg>> dawnStream)
        {
            return ListModule.OfArray(new[]
            {
                StateActor.wrapMonitors<object, InternalStateHplcConnect, object>(monitorsHplc<object, object>(hplcConnectControl, hplcConnectStream)),
                StateActor.wrapMonitors<object, DawnDef.InternalStateNeon, object>(DawnDef.monitorsNeon<object, object>(DaemonType.HplcDawnControl, dawnControl, dawnStream))
            });
        }

        /// <summary>
        /// The command actions: the default set (daemon and lockout actions only); Control offers no
        /// HPLC Connect implementation, so every optional slot stays None.
        /// </summary>
        internal static CommandActions cfu(Types.CommandActionsArgs args, IActorRef<ControlMsg> hplcConnect)
        {
            return InstrumentActions.defaultActions(
                new InstrumentActions.Implementations.DaemonDefault(args.cke, args.ckb, args.ckd),
                new InstrumentActions.Implementations.LockoutDefault(args.cke));
        }
    }
}
