using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Triggers = TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers;
using TempCtrlInfo = TORRETO.DynamoCore.Daemon.DaemonTypes.TempCtrlInfo;
using Change = TORRETO.DynamoCore.Instrument.State.Messages.Change;
using ControlRef = Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using Implementations = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class NanostarDef
    {
        /// <summary>
        /// The command actions of the single NanostarControl daemon (NanostarConfig.CommandActions
        /// calls it; written nowhere): the defaults with the Nanostar laser, attenuation,
        /// temperature (cell 0) and correlator bound to that daemon.
        /// </summary>
        internal static InstrumentActions.Actions makeCommandActions(Types.CommandActionsArgs args, ControlRef control)
        {
            InstrumentActions.Actions defaults = InstrumentActions.defaultActions(
                new Implementations.DaemonDefault(args.cke, args.ckb, args.ckd),
                new Implementations.LockoutDefault(args.cke));
            return new InstrumentActions.Actions(
                defaults.daemons,
                defaults.lockout,
                FSharpOption<InstrumentActions.ILaserActions>.Some(new Implementations.LaserNanostarDefault(args.cke, control)),
                Implementations.AttenuationDefault.Make(args.cke, control, args.ckf, false),
                Implementations.TemperatureDefault.Make(args.cke, control, 0, null),
                FSharpOption<InstrumentActions.ICorrelatorActions>.Some(new Implementations.CorrelatorDefault(args.cke, control)),
                defaults.opticalFiber, defaults.alarmOut, defaults.vapor, defaults.idleMode, defaults.comet,
                defaults.backPanelOutputs, defaults.autoInjectCounter, defaults.observerProgressDisplay, defaults.observerHplc,
                defaults.hplcConnect, defaults.dlsAngle, defaults.els, defaults.pressurizationSystem, defaults.stageSystem,
                defaults.motorDoor, defaults.camera, defaults.n2);
        }

        internal static partial class MonitorInternal
        {
            /// <summary>
            /// The update of the temperature limits read on a cuvette change (NanostarDef.cs
            /// getDisposableCuvette), written from its caller: the new limits go into TempInfo, and
            /// the minimum and maximum temperatures are reported when they changed (or when forced).
            /// </summary>
            internal sealed partial class TemperatureLimitsUpdate<State>
            {
                public FSharpResult<Tuple<FSharpList<Change>, State>, string> UpdateState(bool force, State state)
                {
                    TempCtrlInfo old = state.TempInfo;
                    State newState = state.UpdateTempInfo(new TempCtrlInfo(old.targetSetPoint, old.rampRate, minimumTemperature, maximumTemperature, old.tempLockRange));
                    FSharpList<Change> changes = FSharpList<Change>.Empty;
                    if (force || old.maxTemp != maximumTemperature)
                        changes = FSharpList<Change>.Cons(Change.NewMaximumTemperature(maximumTemperature), changes);
                    double oldMin = Triggers.getMinTemp(state);
                    double newMin = Triggers.getMinTemp(newState);
                    if (force || oldMin != newMin)
                        changes = FSharpList<Change>.Cons(Change.NewMinimumTemperature(newMin), changes);
                    return FSharpResult<Tuple<FSharpList<Change>, State>, string>.NewOk(new Tuple<FSharpList<Change>, State>(changes, newState));
                }
            }
        }
    }
}
