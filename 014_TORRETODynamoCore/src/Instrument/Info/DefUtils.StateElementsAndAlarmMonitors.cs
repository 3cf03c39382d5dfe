/*
 * Declares interfaces for reading instrument state values, each paired with an Update method that
 * returns a State, plus a set of alarm slice monitors that turn one boolean alarm reading into a
 * state-change message. A monitor's Changed method receives the alarm flag and the current State
 * and returns a pair: the Change to publish and an optional replacement State. A null second item
 * is F#'s None and leaves the State as it was. Only AutoInjectMonitor reads and replaces the
 * State; the others build their message from the flag alone, some inverting it, and the HPLC
 * run-status monitors ignore it entirely.
 */
using System;
using Microsoft.FSharp.Core;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class DefUtils
    {
        internal static partial class InternalStateElements
        {
            /// <summary>
            /// State element used to store pressurization paramaters:
            /// pressurization, equilibration and leak check durations, pressure drop threshold, high resolution bias
            /// </summary>
            internal interface IPressurizationParamsStateElements<State>
            {
                /// <summary>
                /// Each getter here is paired with an Update method that takes the new value and
                /// returns a State rather than void, so a caller must keep and use the returned
                /// State for the change to take effect.
                /// </summary>
                double PressurizationDuration { get; }
                State UpdatePressurizionDurState(double value);
                double EquilibrationDuration { get; }
                State UpdateEquilibrationDurState(double value);
                double LeakCheckDuration { get; }
                State UpdateLeakCheckDurState(double value);
                double PressureDropThreshold { get; }
                State UpdatePressureDropThreshState(double value);
                double HiResBias { get; }
                State UpdateHiResBias(double value);
            }

            /// <summary>
            /// Stage placement state: the current well position, the camera position and the
            /// plate's well count. Each is read through a getter and replaced through an Update
            /// method that returns the resulting State.
            /// </summary>
            internal interface IStageStateElements<State>
            {
                /// <summary>
                /// WellPosition and CameraPosition share the type PlateTypes.WellPosition, so the
                /// compiler will not catch a value passed to the wrong one of the two Update
                /// methods.
                /// </summary>
                PlateTypes.WellPosition WellPosition { get; }
                State UpdateWellPosition(PlateTypes.WellPosition value);
                PlateTypes.WellPosition CameraPosition { get; }
                State UpdateCameraPosition(PlateTypes.WellPosition value);
                PlateTypes.WellCount WellCount { get; }
                State UpdateWellCount(PlateTypes.WellCount value);
            }

            /// <summary>
            /// State element with type T2.
            /// </summary>
            internal interface IStateElement<Tag, State, T2>
            {
                /// <summary>
                /// Tag appears in no member, so it only makes each closed interface type distinct.
                /// One State type can implement IStateElement several times with the same T2 as
                /// long as the Tag differs, and a caller selects the element by naming its Tag.
                /// </summary>
                T2 Value { get; }
                /// <summary>
                /// Returns the State that holds the new value; the instance it was called on is not
                /// documented to change.
                /// </summary>
                State Update(T2 value);
            }

            /// <summary>
            /// Temperature-control state: controller info, setpoint and ramp rate, nitrogen
            /// pressure and its limit, and a cold-room flag.
            /// </summary>
            internal interface ITemperatureStateElements<State>
            {
                /// <summary>
                /// MinTemperatureWithoutN2 and DefaultN2PressureLimit have no Update method, so
                /// through this interface they are read-only. N2PressureLimit, by contrast, can be
                /// replaced.
                /// </summary>
                double MinTemperatureWithoutN2 { get; }
                /// <summary>
                /// The whole TempCtrlInfo value is replaced as one unit by UpdateTempInfo, while
                /// Target and RampRate have their own separate Update methods.
                /// </summary>
                Daemon.DaemonTypes.TempCtrlInfo TempInfo { get; }
                State UpdateTempInfo(Daemon.DaemonTypes.TempCtrlInfo value);
                double Target { get; }
                State UpdateTarget(double value);
                double RampRate { get; }
                State UpdateRampRate(double value);
                double DefaultN2PressureLimit { get; }
                double N2PressureLimit { get; }
                State UpdateN2PressureLimit(double value);
                double N2Pressure { get; }
                State UpdateN2Pressure(double value);
                /// <summary>
                /// Boolean flag with its own Update, kept apart from the numeric temperature and
                /// pressure values.
                /// </summary>
                bool ColdRoom { get; }
                State UpdateColdRoom(bool value);
            }
        }

        internal static partial class AlarmSliceMonitors
        {
            internal sealed partial class LaserEnabledMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                /// <summary>
                /// Passes the alarm flag straight into LaserEnabled, so an active alarm reads as
                /// laser enabled and a cleared one as disabled. The null second item leaves State
                /// unchanged.
                /// </summary>
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewLaserEnabled(alarmState), null);
                }
            }
            internal sealed class TemperatureLockMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                /// <summary>
                /// Set only by the constructor and read only by Name, so it changes the monitor's
                /// display label and not the message Changed produces.
                /// </summary>
                public bool isPlateReader = false;
                internal TemperatureLockMonitor(bool isPlateReader)
                {
                    this.isPlateReader = isPlateReader;
                }
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        // For example, a monitor built with true is labelled "Temp Lock", and one
                        // built with false is labelled "Cell Temperature Lock".
                        return isPlateReader ? "Temp Lock" : "Cell Temperature Lock";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // The flag is inverted: an active alarm yields TemperatureLocked(false) and a
                    // cleared alarm yields TemperatureLocked(true).
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewTemperatureLocked(!alarmState), null);
                }
            }
            internal sealed class LaserInterlockMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Laser Interlock";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // The flag is inverted, so an active interlock alarm is reported as
                    // DoorClosed(false) and a cleared one as DoorClosed(true).
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewDoorClosed(!alarmState), null);
                }
            }
            internal sealed class VaporMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Vapor";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // Not inverted: an active alarm yields VaporDetected(true).
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewVaporDetected(alarmState), null);
                }
            }
            internal sealed class CometBadConnectionMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "COMET Bad Connection";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // The flag is wrapped twice, first in Comet.BadConnection and then in
                    // Change.Comet, so consumers match on the Comet case before reading the flag.
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewComet(Instrument.State.Messages.Comet.NewBadConnection(alarmState)), null);
                }
            }
            internal sealed class CometNotSonicatingMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "COMET Not Sonicating";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // Same two-level wrapping as the bad-connection monitor, using the
                    // NotSonicating case instead.
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewComet(Instrument.State.Messages.Comet.NewNotSonicating(alarmState)), null);
                }
            }
            internal sealed class StartUpCheckRunningMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Start Up Check Running";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // The flag is passed through as StartingUp, so the start-up check reads as
                    // running exactly while the alarm is active.
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewStartingUp(alarmState), null);
                }
            }
            internal sealed class StartUpCheckErrorMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Start Up Check Error";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // The flag is passed through as StartupFailed with no inversion.
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewStartupFailed(alarmState), null);
                }
            }
            /// <summary>
            /// The constraint lets Changed read the current count through state.Value and build the
            /// next State through state.Update, without knowing the concrete State type.
            /// </summary>
            internal sealed class AutoInjectMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State> where State : InternalStateElements.IAutoInjectionCountElement<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Auto Inject";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // Each call made with true adds one, so the count grows once per reported
                    // alarm and not once per transition. For example, Value 3 with true gives 4,
                    // and Value 3 with false gives 3 again. At int.MaxValue the addition wraps to
                    // int.MinValue in C#'s default unchecked context.
                    int count = alarmState ? state.Value + 1 : state.Value;
                    // The same count goes into both the message and the updated State, so the two
                    // stay in step. This is the only monitor here that returns Some, meaning it
                    // replaces the State even when the count did not change.
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewAutoInjectionCount(count), FSharpOption<State>.Some(state.Update(count)));
                }
            }
            internal sealed class DisposableCuvetteMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Disposable Cuvette";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // An active alarm selects the quartz cuvette id and a cleared alarm selects
                    // the disposable one. The flag is never published directly; it only chooses
                    // between these two fixed values.
                    var alarmValue = alarmState ? Instrument.State.CuvetteId.yz.MelsaliaQuartz : Instrument.State.CuvetteId.yz.MelsaliaDisposable;
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewCuvetteId(alarmValue), null);
                }
            }
            internal sealed class PowerButtonReleasedMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Power Button Released";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // The flag is passed through as PowerButtonReleased with no inversion.
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewPowerButtonReleased(alarmState), null);
                }
            }
            internal sealed class PressureLockMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Atlas Pressure Lock";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // The flag is inverted: an active alarm reports PressureLocked(false) and a
                    // cleared one reports PressureLocked(true).
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewPressureLocked(!alarmState), null);
                }
            }
            internal sealed class ElsDetectorSaturatedMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "ELS Detector Saturated";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // The flag is passed through as ElsDetectorSaturated, so saturation is
                    // reported while the alarm is active.
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewElsDetectorSaturated(alarmState), null);
                }
            }
            internal sealed class StandbyMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Standby";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // alarmState is ignored: every call publishes Standby, including the call made
                    // when the alarm clears. Which status ends up current therefore depends on
                    // which of these run-status monitors is called last.
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewHplcConnectRunningState(Instrument.State.Messages.HplcConnectRunningStatus.Standby), null);
                }
            }
            internal sealed class IdleMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Idle";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // alarmState is ignored here as well; every call publishes the Idle status.
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewHplcConnectRunningState(Instrument.State.Messages.HplcConnectRunningStatus.Idle), null);
                }
            }
            internal sealed class PrerunMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Prerun";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // alarmState is ignored; every call publishes the Prerun status.
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewHplcConnectRunningState(Instrument.State.Messages.HplcConnectRunningStatus.Prerun), null);
                }
            }
            internal sealed class InjectingMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Injecting";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // alarmState is ignored; every call publishes the Injecting status.
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewHplcConnectRunningState(Instrument.State.Messages.HplcConnectRunningStatus.Injecting), null);
                }
            }
            internal sealed class RunningMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Running";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // alarmState is ignored; every call publishes the Running status.
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewHplcConnectRunningState(Instrument.State.Messages.HplcConnectRunningStatus.Running), null);
                }
            }
            internal sealed class PostrunMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Postrun";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // alarmState is ignored; every call publishes the Postrun status.
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewHplcConnectRunningState(Instrument.State.Messages.HplcConnectRunningStatus.Postrun), null);
                }
            }
            internal sealed class StageMovingMonitor<State> : Instrument.State.Monitors.IAlarmSliceMonitor<State>
            {
                string Instrument.State.Monitors.IAlarmSliceMonitor<State>.Name
                {
                    get
                    {
                        return "Stage Moving";
                    }
                }
                Tuple<Instrument.State.Messages.Change, FSharpOption<State>> Instrument.State.Monitors.IAlarmSliceMonitor<State>.Changed(bool alarmState, State state)
                {
                    // The flag is passed through as StageMoving, so the stage reads as moving
                    // while the alarm is active. The null second item leaves State unchanged.
                    return new Tuple<Instrument.State.Messages.Change, FSharpOption<State>>(Instrument.State.Messages.Change.NewStageMoving(alarmState), null);
                }
            }

        }
    }
}
