/*
 * Turns daemon queries into trigger updates and applies those updates to instrument state. Each
 * get method chains a daemon query action to a continuation that turns the answer into an
 * ITriggerUpdate, using RunActions.bindAction; several go through two stages, first mapping or
 * detecting a value and then setting state. runTriggerHandlers runs a list of such actions and
 * passes the collected updates to ComputeDefinedFunctions. applyTriggerUpdates then folds the
 * updates over the state in list order and stops at the first error. PressurizationParamsUpdate is
 * one concrete update: it compares five stored values with the state and records a Change for each
 * value that differs.
 */
using Akkling;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers;
using TORRETO.DynamoCore.Daemon;
using TORRETO.FsUtilities;
using Microsoft.FSharp.Collections;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using Microsoft.FSharp.Control;
using static TORRETO.DynamoCore.Daemon.Control.DaemonControl;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using Microsoft.FSharp.Core.CompilerServices;
using static TORRETO.DynamoCore.Instrument.State.Monitors;
using StateMsg = TORRETO.DynamoCore.Instrument.State.Messages;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class DefUtils
    {
        internal static partial class Triggers
        {
            [Serializable]
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal sealed partial class PressurizationParamsUpdate<State> : ITriggerUpdate<State> where State : InternalStateElements.IPressurizationParamsStateElements<State>
            {
                /// <summary>
                /// These five values are compared with the state using plain inequality, so a NaN
                /// value always counts as changed, because NaN != NaN is true.
                /// </summary>
                public double hiResBias;

                public double pressurizationDuration;

                public double equilibrationDuration;

                public double leakCheckDuration;

                public double pressureDropThresh;

                /// <summary>
                /// Checks the five parameters in a fixed order: pressurization, equilibration, leak
                /// check, pressure-drop threshold, then HiResBias. Each differing or forced value
                /// updates the state and adds a Change. For example, with force false, a state
                /// duration of 30 and a field of 45 give one change and an updated duration; equal
                /// values give no change. This method only ever returns Ok.
                /// </summary>
                FSharpResult<Tuple<FSharpList<StateMsg.Change>, State>, string> ITriggerUpdate<State>.UpdateState(bool force, State state)
                {
                    // Holding the state in a ref cell lets each update build on the state left by
                    // the update before it, rather than on the original state.
                    FSharpRef<State> fSharpRef = new FSharpRef<State>(state);
                    FSharpList<StateMsg.Change> list;
                    // The collector keeps the order in which changes are added, so the change list
                    // follows the check order above.
                    ListCollector<StateMsg.Change> listCollector = new ListCollector<StateMsg.Change>();
                    if (force || pressurizationDuration != fSharpRef.contents.PressurizationDuration)
                    {
                        fSharpRef.contents = fSharpRef.contents.UpdatePressurizionDurState(pressurizationDuration);
                        listCollector.Add(StateMsg.Change.NewPressurizationDuration(pressurizationDuration));
                    }
                    if (force || equilibrationDuration != fSharpRef.contents.EquilibrationDuration)
                    {
                        fSharpRef.contents = fSharpRef.contents.UpdateEquilibrationDurState(equilibrationDuration);
                        listCollector.Add(StateMsg.Change.NewEquilibrationDuration(equilibrationDuration));
                    }
                    if (force || leakCheckDuration != fSharpRef.contents.LeakCheckDuration)
                    {
                        fSharpRef.contents = fSharpRef.contents.UpdateLeakCheckDurState(leakCheckDuration);
                        listCollector.Add(StateMsg.Change.NewLeakCheckDuration(leakCheckDuration));
                    }
                    if (force || pressureDropThresh != fSharpRef.contents.PressureDropThreshold)
                    {
                        fSharpRef.contents = fSharpRef.contents.UpdatePressureDropThreshState(pressureDropThresh);
                        listCollector.Add(StateMsg.Change.NewPressureDropThreshold(pressureDropThresh));
                    }
                    if (force || hiResBias != fSharpRef.contents.HiResBias)
                    {
                        fSharpRef.contents = fSharpRef.contents.UpdateHiResBias(hiResBias);
                        listCollector.Add(StateMsg.Change.NewHiResBias(hiResBias));
                    }
                    // The list is empty when force is false and every value already matches the
                    // state.
                    list = listCollector.Close();
                    return FSharpResult<Tuple<FSharpList<StateMsg.Change>, State>, string>.NewOk(new Tuple<FSharpList<StateMsg.Change>, State>(list, fSharpRef.contents));
                }
            }

            [Serializable]
            internal sealed partial class pressurizationParams<State> : FSharpFunc<double, Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IPressurizationParamsStateElements<State>
            {
                public string getPressDuration;
                public string getEquilibDuration;
                public string getLeakCheckDuration;
                public string getPressureDropThresh;

                /// <summary>
                /// The constructor only stores the four strings; nothing here reads them.
                /// </summary>
                [DebuggerNonUserCode]
                internal pressurizationParams(string getPressDuration, string getEquilibDuration, string getLeakCheckDuration, string getPressureDropThresh)
                {
                    this.getPressDuration = getPressDuration;
                    this.getEquilibDuration = getEquilibDuration;
                    this.getLeakCheckDuration = getLeakCheckDuration;
                    this.getPressureDropThresh = getPressureDropThresh;
                }
            }

            /// <summary>
            /// Starts with the Atlas pressurization-duration query and passes its result to
            /// pressurizationParams_events_4, which is built with the same daemon.
            /// </summary>
            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getPressurizationParams<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.IPressurizationParamsStateElements<State>
            {
                return RunActions.bindAction(new pressurizationParams_events_4<State>(daemon), Actions.Atlas.getPressuizationDuration(daemon));
            }


            /// <summary>
            /// Uses MinTemperatureWithoutN2 when the room is cold or N2 pressure is not above the
            /// limit, and TempInfo.minTemp otherwise. For example, a pressure of 5 with a limit of
            /// 5 is not above it, so the without-N2 value is used. A NaN pressure also fails the
            /// comparison and takes that branch.
            /// </summary>
            internal static double getMinTemp<State>(State state) where State : InternalStateElements.ITemperatureStateElements<State>
            {
                return state.ColdRoom || !(state.N2Pressure > state.N2PressureLimit) ? state.MinTemperatureWithoutN2 : state.TempInfo.minTemp;
            }

            [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getTempLimits<State>(IActorRef<ControlMsg> daemon, object cellTemperatureIndex, double defaultN2PressureLimit) where State : InternalStateElements.ITemperatureStateElements<State>
            {
                // Sends the same control-info query as getTempInfo; only the continuation differs.
                // defaultN2PressureLimit goes to the continuation, not to the query.
                return RunActions.bindAction(new temperatureUpdater_daemon<State>(daemon, defaultN2PressureLimit), Actions.Temperature.getControlInfo(daemon, cellTemperatureIndex));
            }

            [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getTempInfo<State>(IActorRef<ControlMsg> daemon, object cellTemperatureIndex, double defaultN2PressureLimit) where State : InternalStateElements.ITemperatureStateElements<State>
            {
                // Uses the same query and index as getTempLimits but a continuation that works
                // from target and ramp.
                return RunActions.bindAction(new temperatureUpdaterFromTargetAndRamp_daemon<State>(daemon, defaultN2PressureLimit), Actions.Temperature.getControlInfo(daemon, cellTemperatureIndex));
            }

            [CompilationArgumentCounts(new int[] { 1, 1 })]
            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getTemperatureSetPoint<State>(IActorRef<ControlMsg> daemon, int index) where State : InternalStateElements.ITemperatureStateElements<State>
            {
                // Reads the set point of the temperature channel at the given index.
                return RunActions.bindAction(pg<State>.chp, Temperature.getSetPoint(daemon, index));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getDlsIntegrationTime<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.IDlsIntegrationTimeElement<State>
            {
                return RunActions.bindAction(ph<State>.chq, Dls.getIntegrationTime(daemon));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getLaserDither<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.ILaserDitherStateElement<State>
            {
                // The switch is looked up by its display name, so this string must match the
                // daemon's switch name exactly.
                return RunActions.bindAction(pi<State>.chr, Common.getSwitch(daemon, "Laser Dither"));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getLaserConstantCurrent<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.ILaserConstantCurrentStateElement<State>
            {
                // Like getLaserDither, this relies on an exact switch name.
                return RunActions.bindAction(pj<State>.chs, Common.getSwitch(daemon, "Constant Current Mode"));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getNetworkConfig<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.INetworkConfigElement<State>
            {
                return RunActions.bindAction(pl<State>.cht, Common.getNetworkConfig(daemon));
            }

            [CompilationArgumentCounts(new int[] { 1, 1 })]
            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getConfiguration<State>(IActorRef<ControlMsg> daemon, DaemonType daemonType) where State : InternalStateElements.IConfigurationElement<State>
            {
                // The daemon type goes to the continuation; the configuration query itself takes
                // only the daemon.
                return RunActions.bindAction(new pm<State>(daemonType), Common.getConfiguration(daemon));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getAutoAttenuationOverride<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.IAutoAttenuationOverrideElement<State>
            {
                return RunActions.bindAction(pn<State>.chu, Attenuation.getAutoAttenuationOverride(daemon));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getAutoAttenuationConfig<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.IAutoAttenuationConfigElement<State>
            {
                return RunActions.bindAction(pp<State>.chv, Attenuation.getAutoAttenuationConfig(daemon));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getCollectionEnabled<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.ICollectionEnabledElement<State>
            {
                // The CollectionLockout parameter arrives as a string and is mapped to a bool
                // before the state continuation sees it.
                return RunActions.bindAction<bool, ITriggerUpdate<State>>(pq<State>.chw, Actions.mapAction<string, bool>(pt.chx, Actions.Common.getParameter(daemon, "CollectionLockout")));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getUsbExportEnabled<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.IUsbExportEnabledElement<State>
            {
                // Uses the same string-to-bool pattern as getCollectionEnabled, here for the
                // USBExportLockout parameter.
                return RunActions.bindAction(pu<State>.chy, Actions.mapAction<string, bool>(pv.chz, Actions.Common.getParameter(daemon, "USBExportLockout")));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getVaporSensitivity<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.IVaporSensitivityElement<State>
            {
                return RunActions.bindAction(pw<State>.cia, Actions.Vapor.getSensitivity(daemon));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getDlsAngle<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.IDlsAngleElement<State>
            {
                return RunActions.bindAction(px<State>.cib, Actions.DlsAngle.getDlsAngle(daemon));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getAlarmOutSwitchState<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.IAlarmOutSwitchElement<State>
            {
                // Runs in two stages: the switch list is first searched by
                // DetectAlarmOutputSwitch, which also holds the daemon, and that result is then
                // turned into a state update.
                return RunActions.bindAction(py<State>.cic, RunActions.bindAction(new DetectAlarmOutputSwitch(daemon), Actions.Common.getSwitchList(daemon)));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getOpticalFiberState<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.IOpticalFiberElement<State>
            {
                // Follows the same two-stage pattern as the alarm output switch, ending in the
                // shared SetOpticalFiberSwitch instance.
                return RunActions.bindAction(SetOpticalFiberSwitch<State>.Instance, RunActions.bindAction(new DetectOpticalFiberSwitch(daemon), Actions.Common.getSwitchList(daemon)));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getIdleModeAllowed<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.IIdleModeAllowedElement<State>
            {
                return RunActions.bindAction(SetIdleModeAllowed<State>.Instance, Actions.IdleMode.getAllowed(daemon));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getAtlasIsPresentState<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.IAtlasIsPresentStateElement<State>
            {
                return RunActions.bindAction(SetAtlasHardwareIsPresent<State>.Instance, Actions.Atlas.getAtlasIsPresentState(daemon));
            }

            /// <summary>
            /// Takes pairs of switch name and pressure state. For a non-empty list it queries the
            /// first named switch and gives ReduceSwitches that pair's pressure state and the
            /// remaining pairs. An empty list yields Load straight away, with no daemon query.
            /// </summary>
            internal static Daemon.DaemonActions.Types.Action<DaemonTypes.PressureState> readPressureState(IActorRef<ControlMsg> daemon, FSharpList<Tuple<string, PressureState>> values)
            {
                // A non-null tail means the list has at least one element, so the head reads below
                // are valid.
                if (values.TailOrNull != null)
                {
                    FSharpList<Tuple<string, PressureState>> tupledArg = values;
                    return RunActions.bindAction(new ReduceSwitches(daemon, tupledArg.HeadOrDefault.Item2, tupledArg.TailOrNull), Actions.Common.getSwitch(daemon, tupledArg.HeadOrDefault.Item1));
                }
                // Load is the result for an empty list.
                return Daemon.DaemonActions.Types.Action<PressureState>.NewDone(PressureState.Load);
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>> getStageState<State>(IActorRef<ControlMsg> daemon) where State : InternalStateElements.IStageStateElements<State>
            {
                // Reads the well-plate count and hands it, with the daemon, to
                // SetPositionOnCountTrigger.
                return RunActions.bindAction(new SetPositionOnCountTrigger<State>(daemon), Stage.getWellPlateCount(daemon));
            }

            /// <summary>
            /// Applies the head update to curState. On Error it returns that message at once and
            /// drops all changes gathered so far. On Ok it passes force, the changes so far, the
            /// rest of the updates and the head's new changes and state on to chj. An empty list
            /// returns the accumulated changes and the current state as Ok.
            /// </summary>
            internal static FSharpResult<Tuple<FSharpList<StateMsg.Change>, State>, string> applyTriggerUpdates<State>(bool force, FSharpList<ITriggerUpdate<State>> updates, FSharpList<StateMsg.Change> changes, State curState)
            {
                if (updates.TailOrNull != null)
                {
                    FSharpList<ITriggerUpdate<State>> tupledArg = updates;
                    FSharpResult<Tuple<FSharpList<StateMsg.Change>, State>, string> nextState = tupledArg.HeadOrDefault.UpdateState(force, curState);
                    // Tag 0 is the Ok case of FSharpResult, so any other tag is an Error.
                    if (nextState.Tag != 0)
                    {
                        return FSharpResult<Tuple<FSharpList<StateMsg.Change>, State>, string>.NewError(nextState.ErrorValue);
                    }
                    Tuple<FSharpList<StateMsg.Change>, State> resultValue = nextState.ResultValue;
                    return DefUtils.Triggers.chj<State>(force, changes, tupledArg.TailOrNull, resultValue.Item1, resultValue.Item2);
                }
                return FSharpResult<Tuple<FSharpList<StateMsg.Change>, State>, string>.NewOk(new Tuple<FSharpList<StateMsg.Change>, State>(changes, curState));
            }

            internal static Daemon.DaemonActions.Types.Action<ITriggerResult<State>> runTriggerHandlers<State>(FSharpList<Daemon.DaemonActions.Types.Action<ITriggerUpdate<State>>> handlers)
            {
                // Passes the handlers to chi with an empty update list, then binds its result to
                // the shared ComputeDefinedFunctions instance.
                return RunActions.bindAction(ComputeDefinedFunctions<State>.Instance, DefUtils.Triggers.chi<State>(handlers, FSharpList<ITriggerUpdate<State>>.Empty));
            }
        }
    }
}
