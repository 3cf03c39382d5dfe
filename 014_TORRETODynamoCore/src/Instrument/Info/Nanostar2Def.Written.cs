using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using static TORRETO.AkkaUtilities.PubSub;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using DataMsg = TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg;
using Change = TORRETO.DynamoCore.Instrument.State.Messages.Change;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using Implementations = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations;
using MonitorsWrapper = TORRETO.DynamoCore.Instrument.State.StateActor.MonitorsWrapper;
using StateActor = TORRETO.DynamoCore.Instrument.State.StateActor;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions;

namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// Functions of Nanostar2Def that its pieces call (Nanostar2Def.MonitorsAndActions.cs, .InternalStateWarAndMonitors.cs) but that no piece
    /// writes; written from those callers after ZetaStarDef's equivalents (the same Neon/Dls/OS/WAR
    /// daemon family).
    /// </summary>
    internal static partial class Nanostar2Def
    {
        /// <summary>
        /// The cell's maximum temperature, read from the Neon daemon's temperature control info
        /// (CellMaxTemperatureUpdate, the Cell ID data monitor).
        /// </summary>
        internal static DaemonActions.Types.Action<FSharpList<Change>> updateMaxTemp<c>(IActorRef<ControlMsg> control, c cellId)
        {
            return DaemonActions.RunActions.bindAction<Daemon.DaemonTypes.TempCtrlInfo, FSharpList<Change>>(
                MaxTemperatureChange.Instance, DaemonActions.Actions.Temperature.getControlInfo<c>(control, cellId));
        }

        /// <summary>
        /// The command actions once the Dls and Nanostar2Neon controls are known: the defaults with
        /// the Neon laser, attenuation (with the DLS-only override), temperature, vapor and the Dls
        /// correlator, as ZetaStarDef.bri builds them for the same daemons.
        /// </summary>
        internal static InstrumentActions.Actions assignNeonActions(Types.CommandActionsArgs args, IActorRef<ControlMsg> dls, IActorRef<ControlMsg> neon)
        {
            InstrumentActions.Actions defaults = InstrumentActions.defaultActions(
                new Implementations.DaemonDefault(args.cke, args.ckb, args.ckd),
                new Implementations.LockoutDefault(args.cke));
            return new InstrumentActions.Actions(
                defaults.daemons,
                defaults.lockout,
                FSharpOption<InstrumentActions.ILaserActions>.Some(new Implementations.LaserNanostarDefault(args.cke, neon)),
                Implementations.AttenuationDefault.Make(args.cke, neon, args.ckf, true),
                Implementations.TemperatureDefault.Make(args.cke, neon, 0, FSharpOption<int>.Some(2)),
                FSharpOption<InstrumentActions.ICorrelatorActions>.Some(new Implementations.CorrelatorDefault(args.cke, dls)),
                defaults.opticalFiber,
                defaults.alarmOut,
                FSharpOption<InstrumentActions.IVaporActions>.Some(new Implementations.VaporDefault(args.cke, neon)),
                defaults.idleMode, defaults.comet, defaults.backPanelOutputs, defaults.autoInjectCounter,
                defaults.observerProgressDisplay, defaults.observerHplc, defaults.hplcConnect, defaults.dlsAngle,
                defaults.els, defaults.pressurizationSystem, defaults.stageSystem, defaults.motorDoor, defaults.camera,
                defaults.n2);
        }

        /// <summary>The four daemons' monitor sets, wrapped (the end of the createNeonMonitors chain).</summary>
        internal static FSharpList<MonitorsWrapper> createMonitorList(IActorRef<ControlMsg> dlsControl, IActorRef<ControlMsg> neonControl,
                                                                      IActorRef<ControlMsg> osControl, IActorRef<ControlMsg> warControl,
                                                                      IActorRef<Subscribe<DataMsg>> dlsStream, IActorRef<Subscribe<DataMsg>> neonStream,
                                                                      IActorRef<Subscribe<DataMsg>> osStream, IActorRef<Subscribe<DataMsg>> warStream)
        {
            return ListModule.OfArray(new[]
            {
                StateActor.wrapMonitors<object, InternalStateNeon, object>(monitorsNeon<object, object>(neonControl, neonStream)),
                StateActor.wrapMonitors<object, InternalStateDls, object>(monitorsDls<object, object>(dlsControl, dlsStream)),
                StateActor.wrapMonitors<object, InternalStateOs, object>(monitorsOs<object, object>(osControl, osStream)),
                StateActor.wrapMonitors<object, InternalStateWAR, object>(monitorsWAR<object, object>(warControl, warStream))
            });
        }
    }
}
