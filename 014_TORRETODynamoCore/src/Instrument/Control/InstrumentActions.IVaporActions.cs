/*
 * Declares the vapor sensitivity operation an instrument exposes, returned as a daemon action.
 */
using TORRETO.DynamoCore.Daemon;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions;

namespace TORRETO.DynamoCore.Instrument.Control;

public static partial class InstrumentActions
{
    public interface IVaporActions
    {
        /// <summary>
        /// The F# Unit type argument means the returned action carries no meaningful result value.
        /// </summary>
        public DaemonActions.Types.Action<Microsoft.FSharp.Core.Unit> SetSensitivityLevel(DaemonTypes.VaporSensitivity sensitivity);
    }
}
