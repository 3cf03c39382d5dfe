/*
 * Builds the laser and attenuation actions for several instrument families, each as a typed daemon
 * action made from a command string and a reply parser. Every class keeps the instrument-control
 * actor and the daemon actor passed to its constructor, and each action hands them to
 * implementCmdAction or setSwitch with a command and a converter from the reply text to an F#
 * Result. Dither and constant-current helpers hold a reference back to the laser that created them
 * and read its actor fields when they build their action. Optional capabilities are returned as
 * Some, or as null, which F# reads as None.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using TORRETO.DynamoCore.Daemon.Control;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using TORRETO.DynamoCore.Instrument;
using static Akkling.ActorRefs;
using DaemonTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
namespace TORRETO.DynamoCore.Instrument.Control{
    using InstrumentControlMsg = InstrumentControl.Internal.InstrumentControlMsg;

    /// <summary>
    ///     Opaque Modules of Instrument Control Actions.
    /// </summary>
    public static partial class InstrumentActions
    {
        /// <summary>
        ///     Internal Module of Instrument Control Actions Implemenations.
        /// </summary>
        internal static partial class Implementations
        {
            /// <summary>
            ///     Actions to control a laser
            ///     implemented for the NanoStar.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            internal class LaserNanostarDefault : ILaserActions
            {
                /// <summary>
                /// Internal rather than private so the dither and constant-current helper classes
                /// can read these actors through their laser reference.
                /// </summary>
                internal IActorRef<InstrumentControlMsg> instControl;
                internal IActorRef<ControlMsg> daemon;

                internal LaserNanostarDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                #region Interface Implementations

                // Written from ILaserActions: the on/off state is sent as 1 or 0 and the reply is
                // not inspected, as for the Dawn.
                DaemonTypes.Action<Unit> ILaserActions.Enable(bool enable)
                {
                    return implementCmdAction(instControl,
                        daemon,
                        $"SetLaser {(enable ? 1 : 0)}",
                        FuncConvert.FromFunc<string, FSharpResult<Unit, string>>(res => FSharpResult<Unit, string>.NewOk(null))
                        );
                }

                /// <summary>
                /// Callers give a percentage and the daemon gets a fraction. For power 50 the
                /// command is "SetLaserPower 0.5", and a parsed reply of 0.5 comes back as Ok 50.
                /// </summary>
                DaemonTypes.Action<double> ILaserActions.SetPower(double power)
                {
                    // FormattableString.Invariant keeps the decimal separator a dot whatever the
                    // current culture is, so the daemon always gets the same number format.
                    return implementCmdAction(instControl,
                        daemon,
                        FormattableString.Invariant($"SetLaserPower {power / 100}"),
                        FuncConvert.FromFunc<string, FSharpResult<double, string>>(results =>
                        {
                            // The reply is split, then given to getResult with the float parser
                            // and the labels "PercentPower Set" and "power set"; the result is a
                            // Result holding the parsed fraction or an error text.
                            var p = DaemonActions.Actions.Internal.getResult(FuncConvert.FromFunc<string, FSharpOption<double>>(DaemonActions.Actions.Internal.parseFloat),
                                "PercentPower Set", "power set",
                                DaemonActions.Actions.Internal.splitResults(results));
                            // Only the Ok branch is scaled back to a percentage; an error message
                            // is passed through unchanged as an Error of the new type.
                            return p.IsOk
                                ? FSharpResult<double, string>.NewOk(p.ResultValue * 100)
                                : FSharpResult<double, string>.NewError(p.ErrorValue);
                        }));
                }
                /// <summary>
                /// A new helper is made on each access; it holds this laser and uses its actors
                /// when EnableDither is called.
                /// </summary>
                FSharpOption<ILaserDitherActions> ILaserActions.Dither => FSharpOption<ILaserDitherActions>.Some(
                    new LaserDitherActions(this));

                FSharpOption<ILaserConstantCurrentModeActions> ILaserActions.ConstantCurrentMode => FSharpOption
                    <ILaserConstantCurrentModeActions>.Some(new LaserConstantCurrentModeActions(this));

                #endregion
            }

            /// <summary>
            ///     Dither actions of a laser whose dither
            ///     depends on the requested measurements.
            /// </summary>
            [Serializable]
            internal sealed class LaserDitherActions : ILaserDitherActions
            {
                /// <summary>
                /// Typed as LaserNanostarDefault, so its instControl and daemon are the base-class
                /// fields, even when the laser is a ZetaStar.
                /// </summary>
                public LaserNanostarDefault laser;

                internal LaserDitherActions(LaserNanostarDefault laser)
                {
                    this.laser = laser;
                }

                /// <summary>
                /// Turns the requested dither state into one on/off switch value. Disable gives
                /// off; a measurement list gives on only when some entry asks for dither; any other
                /// state gives on.
                /// </summary>
                DaemonTypes.Action<Unit> ILaserDitherActions.EnableDither(DitherState ditherState)
                {
                    bool enable;
                    if (ditherState.IsDisable)
                    {
                        enable = false;
                    }
                    else if (ditherState is DitherState.Measurements measurements)
                    {
                        // For an Sls measurement the test is on its inner Tag (anything but 1
                        // counts); every other measurement counts only if its own Tag is 3. An
                        // empty list matches nothing, so dither is switched off.
                        enable = ListModule.Exists(FuncConvert.FromFunc<MeasurementType, bool>(measurement =>
                                measurement is MeasurementType.Sls sls
                                    ? sls.Item.Tag != 1
                                    : measurement.Tag == 3),
                            measurements.Item);
                    }
                    else
                    {
                        enable = true;
                    }
                    // The switch is named "Laser Dither"; the NoMeasOption variant sends the same
                    // name, so both drive the same daemon setting.
                    return setSwitch(laser.instControl, laser.daemon, "Laser Dither", enable);
                }
            }

            /// <summary>
            ///     Constant current mode actions of a laser.
            /// </summary>
            [Serializable]
            internal sealed class LaserConstantCurrentModeActions : ILaserConstantCurrentModeActions
            {
                /// <summary>
                /// Filled by LaserNanostarDefault.ConstantCurrentMode; a ZetaStar inherits that
                /// property and passes itself here as well.
                /// </summary>
                public LaserNanostarDefault laser;

                internal LaserConstantCurrentModeActions(LaserNanostarDefault laser)
                {
                    this.laser = laser;
                }

                /// <summary>
                /// The bool goes straight through as the state of the "Constant Current Mode"
                /// switch.
                /// </summary>
                DaemonTypes.Action<Unit> ILaserConstantCurrentModeActions.SetConstantCurrentMode(bool constantCurrent)
                {
                    return setSwitch(laser.instControl, laser.daemon, "Constant Current Mode", constantCurrent);
                }
            }

            /// <summary>
            ///     Actions to control a laser
            ///     implemented for the ZetaStar.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            internal class LaserZetaStarDefault : LaserNanostarDefault, ILaserActions
            {
                /// <summary>
                /// These hide the inherited fields of the same name. The constructor gives the base
                /// fields and these the same actors, and both sets are read: the inherited Enable,
                /// SetPower and ConstantCurrentMode use the base fields, while
                /// LaserDitherActionsNoMeasOption uses these. Keep the two sets in step if either
                /// is changed.
                /// </summary>
                internal new IActorRef<InstrumentControlMsg> instControl;
                internal new IActorRef<ControlMsg> daemon;

                /// <summary>
                /// Re-implementing ILaserActions while defining only Dither means C# maps Enable,
                /// SetPower and ConstantCurrentMode to the explicit implementations inherited from
                /// LaserNanostarDefault.
                /// </summary>
                internal LaserZetaStarDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon)
                    : base(instControl, daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                #region Interface Implementations

                /// <summary>
                /// Swaps in the dither helper that ignores per-measurement choices; everything else
                /// behaves as on the NanoStar.
                /// </summary>
                FSharpOption<ILaserDitherActions> ILaserActions.Dither => FSharpOption<ILaserDitherActions>.Some(
                    new LaserDitherActionsNoMeasOption(this));

                #endregion
            }

            /// <summary>
            ///     Dither actions of a laser without
            ///     a per measurement dither option.
            /// </summary>
            [Serializable]
            internal sealed class LaserDitherActionsNoMeasOption : ILaserDitherActions
            {
                public LaserZetaStarDefault laser;

                internal LaserDitherActionsNoMeasOption(LaserZetaStarDefault laser)
                {
                    this.laser = laser;
                }

                /// <summary>
                /// There is no per-measurement dither here, so a measurement list is treated like
                /// Disable. Only a state that is neither of the two switches dither on.
                /// </summary>
                DaemonTypes.Action<Unit> ILaserDitherActions.EnableDither(DitherState ditherState)
                {
                    bool enable = !(ditherState.IsDisable || ditherState is DitherState.Measurements);
                    return setSwitch(laser.instControl, laser.daemon, "Laser Dither", enable);
                }
            }

            /// <summary>
            ///     Actions to control a laser
            ///     implemented for the Dawn.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            internal class LaserDawnDefault : ILaserActions
            {
                /// <summary>
                /// Same actor pair as the NanoStar laser, but this class has no helper objects that
                /// read these fields.
                /// </summary>
                internal IActorRef<InstrumentControlMsg> instControl;
                internal IActorRef<ControlMsg> daemon;

                internal LaserDawnDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                #region Interface Implementations

                // Written from ILaserActions: this laser has no dither and no constant current mode
                // (None).
                FSharpOption<ILaserDitherActions> ILaserActions.Dither => null;

                FSharpOption<ILaserConstantCurrentModeActions> ILaserActions.ConstantCurrentMode => null;

                /// <summary>
                /// Same "SetLaser" command and ignored reply as the NanoStar, so the action always
                /// yields Ok once the command has been handled.
                /// </summary>
                DaemonTypes.Action<Unit> ILaserActions.Enable(bool enable)
                {
                    return implementCmdAction(instControl,
                        daemon,
                        $"SetLaser {(enable ? 1 : 0)}",
                        FuncConvert.FromFunc<string, FSharpResult<Unit, string>>(res => FSharpResult<Unit, string>.NewOk(null))
                        );
                }
                /// <summary>
                /// Sends the fraction through a different command name. For power 20 the command is
                /// "SetPercentLaserPower 0.2", and a reply of 0.2 gives Ok 20.
                /// </summary>
                DaemonTypes.Action<double> ILaserActions.SetPower(double power)
                {
                    return implementCmdAction(instControl,
                        daemon,
                        FormattableString.Invariant($"SetPercentLaserPower {power * .01}"),
                        FuncConvert.FromFunc<string, FSharpResult<double, string>>(res =>
                        {
                            // Uses the same labels as the NanoStar parser, so the reply is
                            // expected in the same shape even though the command differs.
                            var p = DaemonActions.Actions.Internal.getResult(FuncConvert.FromFunc<string, FSharpOption<double>>(DaemonActions.Actions.Internal.parseFloat),
                                "PercentPower Set", "power set",
                                DaemonActions.Actions.Internal.splitResults(res));
                            return p.IsOk
                                ? FSharpResult<double, string>.NewOk(p.ResultValue * 100)
                                : FSharpResult<double, string>.NewError(p.ErrorValue);
                        })
                        );
                }

                #endregion
            }

            /// <summary>
            ///     Actions to control a laser
            ///     implemented for the PlateReaders.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            internal class LaserPlateReaderDefault : ILaserActions
            {
                /// <summary>
                /// Same actor pair as the Dawn laser; neither class supports dither or
                /// constant-current mode.
                /// </summary>
                internal IActorRef<InstrumentControlMsg> instControl;
                internal IActorRef<ControlMsg> daemon;

                internal LaserPlateReaderDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon)
                {
                    this.instControl = instControl;
                    this.daemon = daemon;
                }

                #region Interface Implementations

                // Written from ILaserActions: this laser has no dither and no constant current mode
                // (None).
                FSharpOption<ILaserDitherActions> ILaserActions.Dither => null;

                FSharpOption<ILaserConstantCurrentModeActions> ILaserActions.ConstantCurrentMode => null;

                /// <summary>
                /// Plate readers take "EnableLaser" rather than "SetLaser". The argument is still 1
                /// or 0, and the reply is ignored.
                /// </summary>
                DaemonTypes.Action<Unit> ILaserActions.Enable(bool enable)
                {
                    return implementCmdAction(instControl,
                        daemon,
                        $"EnableLaser {(enable ? 1 : 0)}",
                        FuncConvert.FromFunc<string, FSharpResult<Unit, string>>(res => FSharpResult<Unit, string>.NewOk(null))
                        );
                }
                /// <summary>
                /// Command text matches the NanoStar's "SetLaserPower" with the same fraction, e.g.
                /// 75 becomes "SetLaserPower 0.75".
                /// </summary>
                DaemonTypes.Action<double> ILaserActions.SetPower(double power)
                {
                    return implementCmdAction(instControl,
                        daemon,
                        FormattableString.Invariant($"SetLaserPower {power * .01}"),
                        FuncConvert.FromFunc<string, FSharpResult<double, string>>(res =>
                        {
                            // Only the first label differs from the NanoStar parser: the reply is
                            // read under "Value Set", and the value is scaled by 100 back to a
                            // percentage.
                            var p = DaemonActions.Actions.Internal.getResult(FuncConvert.FromFunc<string, FSharpOption<double>>(DaemonActions.Actions.Internal.parseFloat),
                                "Value Set", "power set",
                                DaemonActions.Actions.Internal.splitResults(res));
                            return p.IsOk
                                ? FSharpResult<double, string>.NewOk(p.ResultValue * 100)
                                : FSharpResult<double, string>.NewError(p.ErrorValue);
                        })
                        );
                }

                #endregion
            }

            /// <summary>
            ///     Actions to control an attenuation/dls
            ///     implemented for the NanoStar.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            internal class AttenuationDefault : IAttenuationActions
            {
                /// <summary>
                /// Passed to the four target and threshold setters in AttenuationCommon; SetLevel,
                /// EnableAuto and TriggerAuto do not use it.
                /// </summary>
                internal IActorRef<CommandSent> stateTracker;
                internal IActorRef<InstrumentControlMsg> instControl;
                /// <summary>
                /// Decides whether DlsOnly returns a helper or None; it is fixed at construction.
                /// </summary>
                internal bool hasDlsOnly;
                internal IActorRef<ControlMsg> daemon;

                internal AttenuationDefault(IActorRef<InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon, IActorRef<CommandSent> stateTracker, bool hasDlsOnly)
                {
                    this.stateTracker = stateTracker;
                    this.instControl = instControl;
                    this.hasDlsOnly = hasDlsOnly;
                    this.daemon = daemon;
                }

                // Written from its callers (the instrument definitions): always Some.
                internal static FSharpOption<IAttenuationActions> Make(IActorRef<InstrumentControlMsg> instControl, IActorRef<ControlMsg> daemon, IActorRef<CommandSent> stateTracker, bool hasDlsOnly)
                {
                    return FSharpOption<IAttenuationActions>.Some(new AttenuationDefault(instControl, daemon, stateTracker, hasDlsOnly));
                }

                #region Interface Implementations

                // Written from IAttenuationActions, through the AttenuationCommon functions.
                DaemonTypes.Action<double> IAttenuationActions.SetLevel(double level) => AttenuationCommon.setLevel(instControl, daemon, level);

                /// <summary>
                /// The four target and threshold setters share one pattern: instControl, daemon,
                /// stateTracker and the integer are passed on unchanged, and AttenuationCommon does
                /// the work.
                /// </summary>
                DaemonTypes.Action<Unit> IAttenuationActions.SetLowerTarget(int value) => AttenuationCommon.setLowerTarget(instControl, daemon, stateTracker, value);

                DaemonTypes.Action<Unit> IAttenuationActions.SetLowerThreshold(int value) => AttenuationCommon.setLowerThreshold(instControl, daemon, stateTracker, value);

                DaemonTypes.Action<Unit> IAttenuationActions.SetUpperTarget(int value) => AttenuationCommon.setUpperTarget(instControl, daemon, stateTracker, value);

                DaemonTypes.Action<Unit> IAttenuationActions.SetUpperThreshold(int value) => AttenuationCommon.setUpperThreshold(instControl, daemon, stateTracker, value);

                /// <summary>
                /// Sends 1 or 0. Unlike the laser Enable actions, the reply is parsed as a bool
                /// under the labels "Success" and "success", so the caller gets the daemon's answer
                /// rather than a fixed Ok.
                /// </summary>
                DaemonTypes.Action<bool> IAttenuationActions.EnableAuto(bool enable)
                {
                    return implementCmdAction(instControl,
                        daemon,
                        $"EnableAutoAttenuation {(enable ? 1 : 0)}",
                        FuncConvert.FromFunc<string, FSharpResult<bool, string>>(results =>
                            DaemonActions.Actions.Internal.getResult(DaemonActions.Actions.Internal.parseBool, "Success", "success", DaemonActions.Actions.Internal.splitResults(results)))
                        );
                }
                /// <summary>
                /// Starts an automatic attenuation run; the reply text is not inspected, so any
                /// handled reply yields Ok.
                /// </summary>
                DaemonTypes.Action<Unit> IAttenuationActions.TriggerAuto()
                {
                    return implementCmdAction(instControl,
                        daemon,
                        "DoAutoAttenuation",
                        FuncConvert.FromFunc<string, FSharpResult<Unit, string>>(res => FSharpResult<Unit, string>.NewOk(null))
                        );
                }
                /// <summary>
                /// Always Some, with a new helper made on each access that holds this instance.
                /// </summary>
                FSharpOption<IAttenuationOverrideActions> IAttenuationActions.AttenuationOverride =>
                    FSharpOption<IAttenuationOverrideActions>.Some(
                        new AttenuationOverrideActions(this));

                FSharpOption<IAttenuationDlsOnlyActions> IAttenuationActions.DlsOnly
                {
                    get
                    {
                        // With hasDlsOnly false this is None (null); callers must check the option
                        // before using the helper.
                        return (hasDlsOnly)
                            ? FSharpOption<IAttenuationDlsOnlyActions>.Some(
                                new AttenuationDlsOnlyActions(this))
                            : (FSharpOption<IAttenuationDlsOnlyActions>)null;
                    }
                }

                #endregion
            }
        }
    }
}
