/*
 * Turns the instrument's system action interfaces (pressurization, stage, door, idle mode,
 * lockout, auto-inject counter, observer display and camera) into actions that drive the
 * instrument. Most methods build a text command and hand it, with the stored instrument-control
 * and daemon actor references, to implementCmdAction, sendCommand or setSwitch. Where
 * implementCmdAction is used, a reply converter turns the daemon's reply string into an
 * FSharpResult. Many converters ignore the reply and return Ok. Lockout is handled by messaging
 * the instrument-control actor directly rather than by a daemon command. Multi-step operations are
 * chained with bindAction, and WAkka steps are wrapped with withWAkka.
 */
using System;
using Akka.Actor;
using Akkling;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Daemon.Control;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions;
using Microsoft.FSharp.Core;
using static WAkka.Simple;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Internal;
using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using static WAkka.Common.CommonActions;
using static WAkka.Simple.Actions;


namespace TORRETO.DynamoCore.Instrument.Control
{
    using InstrumentControlMsg = InstrumentControl.Internal.InstrumentControlMsg;
    using LockoutResult = InstrumentControl.LockoutResult;

    public static partial class InstrumentActions
    {
        internal static partial class Implementations
        {
            /// <summary>
            /// Its commands take values straight from the arguments. SetHiResBias formats its
            /// double with FormattableString.Invariant, so 0.5 is always sent as "SetHiResBias 0.5"
            /// and never as "0,5" under a culture that uses a decimal comma.
            /// </summary>
            [Serializable]
            internal class PressurizationSystemDefault : InstrumentActions.IPressurizationSystemActions
            {
                /// <summary>
                /// The instrument-control actor. It is always the first argument to
                /// implementCmdAction, ahead of the daemon reference.
                /// </summary>
                internal IActorRef<InstrumentControlMsg> instControl;
                /// <summary>
                /// The daemon control actor that the command strings are addressed through. It is
                /// paired with instControl in every call of this class.
                /// </summary>
                internal IActorRef<DaemonControl.ControlMsg> daemon;

                /// <summary>
                /// Stores both references as given, with no null check.
                /// </summary>
                internal PressurizationSystemDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<DaemonControl.ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                // Written from IPressurizationSystemActions: the high resolution pressure bias.
                DaemonActions.Types.Action<Unit> InstrumentActions.IPressurizationSystemActions.SetHiResBias(double bias) =>
                    implementCmdAction(instControl, daemon, FormattableString.Invariant($"SetHiResBias {bias}"),
                                       FSharpFunc<string, FSharpResult<Unit, string>>.FromConverter(s => FSharpResult<Unit, string>.NewOk(null)));

                /// <summary>
                /// Sends the pressure state as its Index, a number, under the command name
                /// SetValveState. The reply is discarded and the result is always Ok.
                /// </summary>
                DaemonActions.Types.Action<Unit> InstrumentActions.IPressurizationSystemActions.SetPressureState(DaemonTypes.PressureState state) =>
                    implementCmdAction(instControl, daemon, $"SetValveState {state.Index}",
                                       FSharpFunc<string, FSharpResult<Unit, string>>.FromConverter(s => FSharpResult<Unit, string>.NewOk(null)));


                /// <summary>
                /// The boolean is sent as 1 or 0. For example, true becomes "SetLeakAlarm 1".
                /// </summary>
                DaemonActions.Types.Action<Unit> InstrumentActions.IPressurizationSystemActions.SetLeakAlarm(bool state) =>
                    implementCmdAction(instControl, daemon, $"SetLeakAlarm {(state ? 1 : 0)}",
                                       FSharpFunc<string, FSharpResult<Unit, string>>.FromConverter(s => FSharpResult<Unit, string>.NewOk(null)));
            }

            /// <summary>
            /// Stage commands name the plate layout by wellCount.ToString(). When a target well is
            /// given, the command also carries the position text from ToInstrumentString for that
            /// layout.
            /// </summary>
            [Serializable]
            internal class StageSystemDefault : InstrumentActions.IStageSystemActions
            {
                internal IActorRef<InstrumentControlMsg> instControl;
                internal IActorRef<DaemonControl.ControlMsg> daemon;

                internal StageSystemDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<DaemonControl.ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                // Written from IStageSystemActions: the well position is read back as "Row" and
                // "Column" (zero based); a negative row is the load and eject position (-1), out of
                // bounds (-2) or an error.
                DaemonActions.Types.Action<PlateTypes.WellPosition> InstrumentActions.IStageSystemActions.GetWellPosition(PlateTypes.WellCount wellCount) =>
                    implementCmdAction(instControl, daemon, $"GetWellPosition {wellCount.ToString()}",
                                       FSharpFunc<string, FSharpResult<PlateTypes.WellPosition, string>>.FromConverter(ret =>
                                       {
                                           // Wraps parseInt as an F# function so that getResult
                                           // can use it to read an integer field out of the split
                                           // reply.
                                           var parse = FSharpFunc<string, FSharpOption<int>>.FromConverter(s => parseInt(s));
                                           // The row is read first because its sign decides
                                           // whether a column is expected at all. A missing or
                                           // unparsable Row turns the whole result into an error
                                           // carrying getResult's message.
                                           var row = getResult(parse, "Row", "well row", splitResults(ret));
                                           if (row.IsError)
                                               return FSharpResult<PlateTypes.WellPosition, string>.NewError(row.ErrorValue);
                                           // Any negative row ends parsing here without looking
                                           // for a Column field. For example, -3 maps to
                                           // WellPositionError even if the reply also holds a
                                           // valid column.
                                           if (row.ResultValue < 0)
                                               return FSharpResult<PlateTypes.WellPosition, string>.NewOk(
                                                   row.ResultValue == -1 ? PlateTypes.WellPosition.LoadEject
                                                   : row.ResultValue == -2 ? PlateTypes.WellPosition.OutOfBound
                                                   : PlateTypes.WellPosition.WellPositionError);
                                           // The reply is split again because splitResults is
                                           // called once per field. For a reply giving Row 2 and
                                           // Column 5, the result is AtPosition(Position(2, 5)).
                                           var col = getResult(parse, "Column", "well column", splitResults(ret));
                                           return col.IsError
                                               ? FSharpResult<PlateTypes.WellPosition, string>.NewError(col.ErrorValue)
                                               : FSharpResult<PlateTypes.WellPosition, string>.NewOk(PlateTypes.WellPosition.NewAtPosition(new PlateTypes.Position(row.ResultValue, col.ResultValue)));
                                       }));

                /// <summary>
                /// Sets the plate layout on the instrument. The reply is ignored, so success here
                /// only means the command action completed.
                /// </summary>
                DaemonActions.Types.Action<Unit> InstrumentActions.IStageSystemActions.SetWellPlateCount(PlateTypes.WellCount wellCount) =>
                    implementCmdAction(instControl, daemon, $"SetWellPlateCount {wellCount.ToString()}",
                                       FSharpFunc<string, FSharpResult<Unit, string>>.FromConverter(a => FSharpResult<Unit, string>.NewOk(null)));

                /// <summary>
                /// The command joins the layout and the position with a colon, in the form
                /// "MoveToWell &lt;count&gt;:&lt;position text&gt;".
                /// </summary>
                DaemonActions.Types.Action<Unit> InstrumentActions.IStageSystemActions.MoveToWell(PlateTypes.WellCount wellCount,
                                                                                                  PlateTypes.Position position) =>
                    implementCmdAction(instControl, daemon,
                                       $"MoveToWell {wellCount.ToString()}:{position.ToInstrumentString(wellCount)}",
                                       FSharpFunc<string, FSharpResult<Unit, string>>.FromConverter(ret =>
                                       {
                                           // The reply must hold an integer "Return value". "Move
                                           // to well" is the label that getResult uses in its
                                           // error text.
                                           var res1 = getResult(FSharpFunc<string, FSharpOption<int>>.FromConverter(s => parseInt(s)),
                                                                "Return value", "Move to well",
                                                                splitResults(ret));
                                           // A parse failure is returned as it is. A parsed code
                                           // is judged by checkMoveToWellResult, which alone
                                           // decides whether the move counts as Ok.
                                           return res1.IsError
                                               ? FSharpResult<Unit, string>.NewError(res1.ErrorValue)
                                               : checkMoveToWellResult(res1.ResultValue);
                                       }));
            }

            /// <summary>
            /// Door commands take no reply data. Each method sends a fixed command and returns Ok
            /// whatever the reply says.
            /// </summary>
            [Serializable]
            internal class MotorDoorDefault : InstrumentActions.IMotorDoorActions
            {
                internal IActorRef<InstrumentControlMsg> instControl;
                internal IActorRef<DaemonControl.ControlMsg> daemon;

                internal MotorDoorDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<DaemonControl.ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                /// <summary>
                /// Sends the bare command "OpenDoor" with no arguments. CloseDoor below follows the
                /// same pattern.
                /// </summary>
                DaemonActions.Types.Action<Unit> InstrumentActions.IMotorDoorActions.OpenDoor() =>
                    implementCmdAction(instControl, daemon,
                                       "OpenDoor",
                                       FSharpFunc<string, FSharpResult<Unit, string>>.FromConverter(a => FSharpResult<Unit, string>.NewOk(null)));


                DaemonActions.Types.Action<Unit> InstrumentActions.IMotorDoorActions.CloseDoor() =>
                    implementCmdAction(instControl, daemon,
                                       "CloseDoor",
                                       FSharpFunc<string, FSharpResult<Unit, string>>.FromConverter(a => FSharpResult<Unit, string>.NewOk(null)));


                /// <summary>
                /// The heater flag is sent as 1 or 0, in the same way as the other boolean commands
                /// in this file.
                /// </summary>
                DaemonActions.Types.Action<Unit> InstrumentActions.IMotorDoorActions.EnableDoorHeater(bool enable) =>
                    implementCmdAction(instControl, daemon,
                                       $"EnableDoorHeater {(enable ? 1 : 0)}",
                                       FSharpFunc<string, FSharpResult<Unit, string>>.FromConverter(a => FSharpResult<Unit, string>.NewOk(null)));
            }

            [Serializable]
            internal class IdleModeDefault : InstrumentActions.IIdleModeActions
            {
                internal IActorRef<InstrumentControlMsg> instControl;
                internal IActorRef<DaemonControl.ControlMsg> daemon;

                internal IdleModeDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<DaemonControl.ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                /// <summary>
                /// Note that the command name is AllowInstrumentIdleMode, not the interface
                /// method's name. For example, allowed = false sends "AllowInstrumentIdleMode 0".
                /// </summary>
                DaemonActions.Types.Action<Unit> InstrumentActions.IIdleModeActions.SetIdleModeAllowed(bool allowed) =>
                    implementCmdAction(instControl, daemon,
                                       $"AllowInstrumentIdleMode {(allowed ? 1 : 0)}",
                                       FSharpFunc<string, FSharpResult<Unit, string>>.FromConverter(a => FSharpResult<Unit, string>.NewOk(null)));
            }

            /// <summary>
            /// Keeps no daemon reference because lockout is negotiated only with the
            /// instrument-control actor, through its messages.
            /// </summary>
            [Serializable]
            internal class LockoutDefault : InstrumentActions.ILockoutActions
            {
                /// <summary>
                /// The only actor this class talks to. Both acquire and release go to it.
                /// </summary>
                internal IActorRef<InstrumentControlMsg> instControl;

                internal LockoutDefault(IActorRef<InstrumentControlMsg> instControl)
                {
                    this.instControl = instControl;
                }

                /// <summary>
                /// First fetches the actor running the action with getActor. bindBase then passes
                /// it to AcquireLockoutClosure together with owner and force. withWAkka lifts the
                /// combined WAkka action into a daemon action that yields a LockoutResult.
                /// </summary>
                DaemonActions.Types.Action<LockoutResult> InstrumentActions.ILockoutActions.AcquireLockout(IActorRef owner, bool force) =>
                    withWAkka(
                        bindBase(new AcquireLockoutClosure(this, owner, force),
                                 getActor<LockoutResult, SimpleExtra>()));

                // Written from ILockoutActions: the owner's hold on the lockout is given back.
                DaemonActions.Types.Action<Unit> InstrumentActions.ILockoutActions.ReleaseLockout(IActorRef owner) =>
                    withWAkka(send<InstrumentControlMsg, SimpleExtra>(instControl, InstrumentControlMsg.NewReleaseLockout(owner)));
            }

            /// <summary>
            /// Wraps the single counter-reset command. Like the door commands, it returns Ok
            /// whatever the reply is.
            /// </summary>
            [Serializable]
            internal class AutoInjectCounterDefault : InstrumentActions.IAutoInjectCounterActions
            {
                internal IActorRef<InstrumentControlMsg> instControl;
                internal IActorRef<DaemonControl.ControlMsg> daemon;

                internal AutoInjectCounterDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<DaemonControl.ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                DaemonActions.Types.Action<Unit> InstrumentActions.IAutoInjectCounterActions.Reset() =>
                    implementCmdAction(instControl, daemon,
                                       "ResetAutoInjectCounter",
                                       FSharpFunc<string, FSharpResult<Unit, string>>.FromConverter(a => FSharpResult<Unit, string>.NewOk(null)));
            }

            /// <summary>
            /// The display link is set up through plain daemon commands whose replies are thrown
            /// away by ignoreResult. Failures in the reply text therefore do not reach the caller
            /// as errors.
            /// </summary>
            [Serializable]
            internal class ObserverProgressDisplayDefault : InstrumentActions.IObserverProgressDisplayActions
            {
                internal IActorRef<InstrumentControlMsg> instControl;
                internal IActorRef<DaemonControl.ControlMsg> daemon;

                internal ObserverProgressDisplayDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<DaemonControl.ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                // Written from IObserverProgressDisplayActions: the counterpart of Connect.
                DaemonActions.Types.Action<Unit> InstrumentActions.IObserverProgressDisplayActions.Disconnect() =>
                    ignoreResult(sendCommand(instControl, daemon, "ConnectObserver 0"));

                /// <summary>
                /// The nested binds run from the outermost argument inward. The setAdvancedMode
                /// command is sent first, then SetParameter ObserverUiGateway with the endpoint,
                /// then "ConnectObserver 1", and the chain finishes with Done. For example, host
                /// lab-pc and port 5000 send "SetParameter ObserverUiGateway lab-pc:5000".
                /// Disconnect only sends "ConnectObserver 0" and does not undo the gateway
                /// parameter or the mode.
                /// </summary>
                DaemonActions.Types.Action<Unit> InstrumentActions.IObserverProgressDisplayActions.Connect(TORRETO.FsUtilities.EndPoint.HostPort endPoint) =>
                    bindAction(FSharpFunc<Unit, DaemonActions.Types.Action<Unit>>.FromConverter(_arg1 =>
                                   bindAction(FSharpFunc<Unit, DaemonActions.Types.Action<Unit>>.FromConverter(_arg2 =>
                                                  bindAction(FSharpFunc<Unit, DaemonActions.Types.Action<Unit>>.FromConverter(_arg3 =>
                                                                 DaemonActions.Types.Action<Unit>.NewDone(null)),
                                                             ignoreResult(sendCommand(instControl, daemon, "ConnectObserver 1")))),
                                              ignoreResult(sendCommand(instControl, daemon,
                                                                       $"SetParameter ObserverUiGateway {endPoint.hostname}:{endPoint.port}")))),
                               ignoreResult(sendCommand(instControl, daemon, "setAdvancedMode <ADVANCED_MODE_CODE>")));
            }

            /// <summary>
            /// Lights are switched through setSwitch by their switch names. Movement and image
            /// capture use implementCmdAction with reply parsing.
            /// </summary>
            [Serializable]
            internal class CameraSystemDefault : InstrumentActions.ICameraActions
            {
                internal IActorRef<InstrumentControlMsg> instControl;
                internal IActorRef<DaemonControl.ControlMsg> daemon;

                internal CameraSystemDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<DaemonControl.ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                // Written from ICameraActions: the lights are switches of the daemon.
                DaemonActions.Types.Action<Unit> InstrumentActions.ICameraActions.EnableCameraLight(bool enable) =>
                    setSwitch(instControl, daemon, "Camera Light", enable);

                DaemonActions.Types.Action<Unit> InstrumentActions.ICameraActions.EnableTopLight(bool enable) =>
                    setSwitch(instControl, daemon, "Top Light", enable);

                /// <summary>
                /// Mirrors the stage MoveToWell in its command format and reply handling. The
                /// difference is that the returned code is judged by checkMoveCameraToWellResult
                /// instead.
                /// </summary>
                DaemonActions.Types.Action<Unit> InstrumentActions.ICameraActions.MoveCameraToWell(PlateTypes.WellCount wellCount,
                                                                                                   PlateTypes.Position position) =>
                    implementCmdAction(instControl, daemon,
                                       $"MoveCameraToWell {wellCount.ToString()}:{position.ToInstrumentString(wellCount)}",
                                       FSharpFunc<string, FSharpResult<Unit, string>>.FromConverter(ret =>
                                       {
                                           // Reads the integer "Return value" under the same "Move
                                           // to well" label as the stage move. Error messages from
                                           // the two moves therefore read the same way.
                                           var res1 = getResult(FSharpFunc<string, FSharpOption<int>>.FromConverter(s => parseInt(s)),
                                                                "Return value", "Move to well",
                                                                splitResults(ret));
                                           return res1.IsError
                                               ? FSharpResult<Unit, string>.NewError(res1.ErrorValue)
                                               : checkMoveCameraToWellResult(res1.ResultValue);
                                       }));


                /// <summary>
                /// The reply is parsed by the shared ParseAcquireImageStatus.Instance converter
                /// into an AcquireImageStatus rather than a Unit result.
                /// </summary>
                DaemonActions.Types.Action<AcquireImageStatus> InstrumentActions.ICameraActions.AcquireWellImage(PlateTypes.WellCount wellCount,
                                                                                            PlateTypes.Position position) =>
                    implementCmdAction(instControl, daemon,
                                       $"AcquireWellImage {wellCount.ToString()}:{position.ToInstrumentString(wellCount)}",
                                       // The reply is the job number of the image, or a negative code for an error.
                                       ParseAcquireImageStatus.Instance);
            }
        }
    }
}
