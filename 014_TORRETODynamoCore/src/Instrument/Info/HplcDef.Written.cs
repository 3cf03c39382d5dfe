using static Akkling.ActorRefs;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using Implementations = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations;

namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// Members of HplcDef that hplcDef.cs calls but no piece writes: the trigger monitors'
    /// constructors (monitorsHplc) and the command actions (HplcInstrumentConfig.CommandActions).
    /// </summary>
    internal static partial class HplcDef
    {
        internal sealed partial class ParametersUpdatedMonitor<T1, T2>
        {
            internal ParametersUpdatedMonitor(IActorRef<ControlMsg> control) { this.control = control; }
        }

        internal sealed partial class NetworkPollingMonitor<T1, T2>
        {
            internal NetworkPollingMonitor(IActorRef<ControlMsg> control) { this.control = control; }
        }

        /// <summary>
        /// The HPLC pump's command actions: the default set (daemon and lockout actions). Control
        /// offers no IObserverHplcActions implementation, so observerHplc stays None.
        /// </summary>
        internal static InstrumentActions.Actions bwi(Types.CommandActionsArgs args, IActorRef<ControlMsg> hplcControl)
        {
            return InstrumentActions.defaultActions(
                new Implementations.DaemonDefault(args.cke, args.ckb, args.ckd),
                new Implementations.LockoutDefault(args.cke));
        }
    }
}
