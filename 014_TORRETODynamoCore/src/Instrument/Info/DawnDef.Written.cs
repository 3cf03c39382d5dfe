using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using ControlRef = Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>;

namespace TORRETO.DynamoCore.Instrument.Info;

/// <summary>
/// Constructors that DawnDef.cs calls (monitorsNeon, dawnDef) for its partial closures but no
/// piece writes; each stores its arguments in the fields the closure declares.
/// </summary>
internal static partial class DawnDef
{
    internal sealed partial class ParametersUpdatedTrigger<a, b>
    {
        internal ParametersUpdatedTrigger(DaemonType daemonType, ControlRef control)
        {
            this.daemonType = daemonType;
            this.control = control;
        }
    }

    internal sealed partial class NetworkPollingTrigger<a, b>
    {
        internal NetworkPollingTrigger(ControlRef control)
        {
            this.control = control;
        }
    }

    internal sealed partial class MamidaTecConfig
    {
        internal MamidaTecConfig(Types.MalsType malsType, DaemonType mainDaemonType)
        {
            this.malsType = malsType;
            this.mainDaemonType = mainDaemonType;
        }
    }
}
