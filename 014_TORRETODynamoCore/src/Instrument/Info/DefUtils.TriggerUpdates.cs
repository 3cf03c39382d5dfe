using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon;
using TORRETO.DynamoCore.Daemon.DaemonActions;
using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions;
using static TORRETO.DynamoCore.Instrument.State.Monitors;
using Change = TORRETO.DynamoCore.Instrument.State.Messages.Change;

namespace TORRETO.DynamoCore.Instrument.Info
{
    /// <summary>
    /// Pieces of DefUtils.Triggers that its functions read but that are written nowhere (the
    /// closures that turn one daemon reading into a state update, the constructors of the update
    /// classes, and the helpers that gather and apply the updates). Written from their callers in
    /// Triggers.cs and src/TORRETO/TORRETO.DynamoCore.Instrument.Info.cs.
    /// </summary>
    internal static partial class DefUtils
    {
        internal static partial class Triggers
        {
            /// <summary>
            /// One state element read from a daemon: the state takes the value and the changes are
            /// reported when it differs from the stored one (or when forced).
            /// </summary>
            [Serializable]
            internal sealed class TriggerUpdateSingleValue<Tag, State, T> : ITriggerUpdate<State> where State : InternalStateElements.IStateElement<Tag, State, T>
            {
                public T value;

                public FSharpList<Change> changes;

                internal TriggerUpdateSingleValue(T value, Change change)
                {
                    this.value = value;
                    // A single change becomes a one-element list. The list is reported exactly as
                    // built and is never filtered against the old value.
                    this.changes = FSharpList<Change>.Cons(change, FSharpList<Change>.Empty);
                }

                internal TriggerUpdateSingleValue(T value, FSharpList<Change> changes)
                {
                    this.value = value;
                    // Several changes can share one stored value, as with the network or
                    // attenuation settings. The whole value is compared, so when any part differs
                    // every change in the list is reported, not just the parts that changed.
                    this.changes = changes;
                }

                public FSharpResult<Tuple<FSharpList<Change>, State>, string> UpdateState(bool force, State state)
                {
                    // Values are compared with F# generic equality, so records, unions and arrays
                    // compare by content rather than by reference. With force set, the changes are
                    // reported even when the value equals the stored one.
                    if (force || !LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(value, state.Value))
                    {
                        return FSharpResult<Tuple<FSharpList<Change>, State>, string>.NewOk(new Tuple<FSharpList<Change>, State>(changes, state.Update(value)));
                    }
                    // When nothing changed and nothing is forced, there are no changes and the
                    // same state instance comes back. The caller therefore has nothing to report.
                    return FSharpResult<Tuple<FSharpList<Change>, State>, string>.NewOk(new Tuple<FSharpList<Change>, State>(FSharpList<Change>.Empty, state));
                }
            }

            /// <summary>
            /// The Atlas valve state: the "Flush", "Leak Check" and "Pressurized" switches are read in
            /// that order and the first one on decides; none on is Load (readPressureState).
            /// </summary>
            internal static DaemonActions.Types.Action<ITriggerUpdate<State>> getPressureState<State>(Akkling.ActorRefs.IActorRef<Daemon.Control.DaemonControl.ControlMsg> daemon) where State : InternalStateElements.IPressureStateElement<State>
            {
                // The first switch that is on decides. For example, with both "Leak Check" and
                // "Pressurized" on, the state is LeakCheck, and with all three on it is Flush.
                FSharpList<Tuple<string, DaemonTypes.PressureState>> switches = ListModule.OfArray(new[] { Tuple.Create("Flush", DaemonTypes.PressureState.Flush), Tuple.Create("Leak Check", DaemonTypes.PressureState.LeakCheck), Tuple.Create("Pressurized", DaemonTypes.PressureState.Pressurize) });
                // The valve state that is read is passed on to SetPressurizationState, which
                // produces the update.
                return RunActions.bindAction(SetPressurizationState<State>.Instance, readPressureState(daemon, switches));
            }

            /// <summary>Continues applyTriggerUpdates with the changes of one update added after the earlier ones.</summary>
            internal static FSharpResult<Tuple<FSharpList<Change>, State>, string> chj<State>(bool force, FSharpList<Change> changes, FSharpList<ITriggerUpdate<State>> rest, FSharpList<Change> newChanges, State newState)
            {
                // Appending keeps the changes in the order the updates were applied. Each
                // following update is given newState, so it sees what the earlier ones changed.
                return applyTriggerUpdates(force, rest, ListModule.Append(changes, newChanges), newState);
            }

            /// <summary>Runs the handlers one after another, collecting their updates in handler order.</summary>
            internal static DaemonActions.Types.Action<FSharpList<ITriggerUpdate<State>>> chi<State>(FSharpList<DaemonActions.Types.Action<ITriggerUpdate<State>>> handlers, FSharpList<ITriggerUpdate<State>> updates)
            {
                // TailOrNull is null only for the empty list, so this branch means at least one
                // handler is left to run.
                if (handlers.TailOrNull != null)
                {
                    // The head handler runs first. GatherUpdates then pushes its update onto the
                    // front of the list and continues with the remaining handlers.
                    return RunActions.bindAction(new GatherUpdates<State>(updates, handlers.TailOrNull), handlers.HeadOrDefault);
                }
                // updates was built by pushing each result onto the front, so it is reversed here
                // to restore handler order. For handlers A, B and C the list is [C; B; A] before
                // the reverse and [A; B; C] after it. With no handlers the result is an empty
                // list.
                return DaemonActions.Types.Action<FSharpList<ITriggerUpdate<State>>>.NewDone(ListModule.Reverse(updates));
            }

            internal sealed partial class DetectAlarmOutputSwitch
            {
                public Akkling.ActorRefs.IActorRef<Daemon.Control.DaemonControl.ControlMsg> daemon;

                internal DetectAlarmOutputSwitch(Akkling.ActorRefs.IActorRef<Daemon.Control.DaemonControl.ControlMsg> daemon)
                {
                    this.daemon = daemon;
                }
            }

            internal sealed partial class GatherUpdates<State>
            {
                public override DaemonActions.Types.Action<FSharpList<ITriggerUpdate<State>>> Invoke(ITriggerUpdate<State> update)
                {
                    // Consing onto the front is constant time. The reverse in chi at the end puts
                    // the updates back into handler order.
                    return chi(rest, FSharpList<ITriggerUpdate<State>>.Cons(update, updates));
                }
            }

            internal sealed partial class TriggerResult<State>
            {
                internal TriggerResult(FSharpList<ITriggerUpdate<State>> updates)
                {
                    this.updates = updates;
                }
            }

            internal sealed partial class TriggerUpdate<State>
            {
                internal TriggerUpdate(PlateTypes.WellCount wellCount, PlateTypes.WellPosition wellState, PlateTypes.WellPosition cameraPos)
                {
                    this.wellCount = wellCount;
                    this.wellState = wellState;
                    this.cameraPos = cameraPos;
                }
            }

            internal sealed partial class PressurizationParamsUpdate<State>
            {
                internal PressurizationParamsUpdate(double hiResBias, double pressurizationDuration, double equilibrationDuration, double leakCheckDuration, double pressureDropThresh)
                {
                    this.hiResBias = hiResBias;
                    this.pressurizationDuration = pressurizationDuration;
                    this.equilibrationDuration = equilibrationDuration;
                    this.leakCheckDuration = leakCheckDuration;
                    this.pressureDropThresh = pressureDropThresh;
                }
            }

            /// <summary>A set point read: the target and the ramp rate, each reported when it changed.</summary>
            internal sealed partial class temperatureUpdater_tempResult<State>
            {
                internal temperatureUpdater_tempResult(DaemonTypes.TemperatureResult temp)
                {
                    this.temp = temp;
                }

                FSharpResult<Tuple<FSharpList<Change>, State>, string> ITriggerUpdate<State>.UpdateState(bool force, State state)
                {
                    State newState = state;
                    FSharpList<Change> changes = FSharpList<Change>.Empty;
                    // Target and ramp rate are checked separately. If only the ramp rate differs,
                    // only the ramp rate change is reported, and the stored target is kept.
                    if (force || temp.target != state.Target)
                    {
                        // newState is chained, so the ramp rate update below builds on the state
                        // that already has the new target.
                        newState = newState.UpdateTarget(temp.target);
                        changes = FSharpList<Change>.Cons(Change.NewTemperatureTarget(temp.target), changes);
                    }
                    if (force || temp.rampRate != state.RampRate)
                    {
                        newState = newState.UpdateRampRate(temp.rampRate);
                        changes = FSharpList<Change>.Cons(Change.NewTemperatureRampRate(temp.rampRate), changes);
                    }
                    // The changes were pushed onto the front, so the reverse puts the target
                    // change before the ramp rate change. If neither changed and nothing is
                    // forced, the list is empty and the original state is returned.
                    return FSharpResult<Tuple<FSharpList<Change>, State>, string>.NewOk(new Tuple<FSharpList<Change>, State>(ListModule.Reverse(changes), newState));
                }
            }

            [Serializable]
            internal sealed class pg<State> : FSharpFunc<DaemonTypes.TemperatureResult, DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.ITemperatureStateElements<State>
            {
                public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(DaemonTypes.TemperatureResult temp)
                {
                    return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new temperatureUpdater_tempResult<State>(temp));
                }

                /// <summary>
                /// The closure captures nothing, so one shared instance for each State type serves
                /// every call.
                /// </summary>
                internal static readonly pg<State> chp = new pg<State>();
            }

            [Serializable]
            internal sealed class ph<State> : FSharpFunc<double, DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IDlsIntegrationTimeElement<State>
            {
                public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(double time)
                {
                    // The DLS integration time is reported as the correlator integration time
                    // change.
                    return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.DlsIntegrationTimeStateElementTag, State, double>(time, Change.NewCorrelatorIntegrationTime(time)));
                }

                internal static readonly ph<State> chq = new ph<State>();
            }

            [Serializable]
            internal sealed class pi<State> : FSharpFunc<bool, DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.ILaserDitherStateElement<State>
            {
                public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(bool enabled)
                {
                    return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.LaserDitherStateElementTag, State, bool>(enabled, Change.NewLaserDitherEnabled(enabled)));
                }

                internal static readonly pi<State> chr = new pi<State>();
            }

            [Serializable]
            internal sealed class pj<State> : FSharpFunc<bool, DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.ILaserConstantCurrentStateElement<State>
            {
                public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(bool constantCurrent)
                {
                    return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.LaserConstantCurrentStateElementTag, State, bool>(constantCurrent, Change.NewConstantCurrentMode(constantCurrent)));
                }

                internal static readonly pj<State> chs = new pj<State>();
            }

            /// <summary>The network settings are reported as their four changes.</summary>
            [Serializable]
            internal sealed class pl<State> : FSharpFunc<DaemonTypes.NetworkConfig, DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.INetworkConfigElement<State>
            {
                public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(DaemonTypes.NetworkConfig network)
                {
                    // All four network changes go out together, in this order, whenever the stored
                    // network settings differ in any part.
                    FSharpList<Change> changes = ListModule.OfArray(new Change[] { Change.NewIPAddress(network.ipAddress), Change.NewSubnetMask(network.subnetMask), Change.NewDHCPEnabled(network.dhcpEnabled), Change.NewPort(network.port) });
                    return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.NetworkConfigStateElementTag, State, DaemonTypes.NetworkConfig>(network, changes));
                }

                internal static readonly pl<State> cht = new pl<State>();
            }

            [Serializable]
            internal sealed class pm<State> : FSharpFunc<DaemonTypes.DaemonConfig, DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IConfigurationElement<State>
            {
                public DaemonTypes.DaemonType daemonType;

                internal pm(DaemonTypes.DaemonType daemonType)
                {
                    this.daemonType = daemonType;
                }

                public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(DaemonTypes.DaemonConfig config)
                {
                    // The change carries the daemon type along with the configuration, so a
                    // receiver can tell which daemon it belongs to. pm holds that type, which is
                    // why it has no shared static instance like the other closures.
                    return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.ConfigurationStateElementTag, State, DaemonTypes.DaemonConfig>(config, Change.NewConfiguration(daemonType, config)));
                }
            }

            [Serializable]
            internal sealed class pn<State> : FSharpFunc<DaemonTypes.AutoAttenuationOverride, DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IAutoAttenuationOverrideElement<State>
            {
                public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(DaemonTypes.AutoAttenuationOverride aaOverride)
                {
                    return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.AutoAttenuationOverrideStateElementTag, State, DaemonTypes.AutoAttenuationOverride>(aaOverride, Change.NewAAOverride(aaOverride)));
                }

                internal static readonly pn<State> chu = new pn<State>();
            }

            /// <summary>The auto attenuation settings are reported as their four limits.</summary>
            [Serializable]
            internal sealed class pp<State> : FSharpFunc<DaemonTypes.AutoAttenuationConfig, DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IAutoAttenuationConfigElement<State>
            {
                public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(DaemonTypes.AutoAttenuationConfig config)
                {
                    // All four attenuation limits go out together, in this order, whenever the
                    // stored configuration differs in any part.
                    FSharpList<Change> changes = ListModule.OfArray(new Change[] { Change.NewAttenuationLowerTarget(config.lowerTarget), Change.NewAttenuationLowerThreshold(config.lowerThreshold), Change.NewAttenuationUpperTarget(config.upperTarget), Change.NewAttenuationUpperThreshold(config.upperThreshold) });
                    return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.AutoAttenuationConfigStateElementTag, State, DaemonTypes.AutoAttenuationConfig>(config, changes));
                }

                internal static readonly pp<State> chv = new pp<State>();
            }

            [Serializable]
            internal sealed class pq<State> : FSharpFunc<bool, DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.ICollectionEnabledElement<State>
            {
                public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(bool enabled)
                {
                    return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.CollectionEnabledStateElementTag, State, bool>(enabled, Change.NewCollectionEnabled(enabled)));
                }

                internal static readonly pq<State> chw = new pq<State>();
            }

            /// <summary>"CollectionLockout": a set lockout (1) disables collection; anything else leaves it enabled.</summary>
            [Serializable]
            internal sealed class pt : FSharpFunc<string, bool>
            {
                public override bool Invoke(string lockout)
                {
                    // The key holds a lockout, not an enable flag, so the parsed value is negated.
                    // false is passed as the default, so a value that cannot be read counts as no
                    // lockout and collection stays enabled.
                    return !Actions.Internal.parseWithDefault<string, bool>(Actions.Internal.parseBool, false, lockout);
                }

                internal static readonly pt chx = new pt();
            }

            [Serializable]
            internal sealed class pu<State> : FSharpFunc<bool, DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IUsbExportEnabledElement<State>
            {
                public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(bool enabled)
                {
                    return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.UsbExportStateElementTag, State, bool>(enabled, Change.NewUSBExportEnabled(enabled)));
                }

                internal static readonly pu<State> chy = new pu<State>();
            }

            /// <summary>"USBExportLockout": a set lockout (1) disables the USB export.</summary>
            [Serializable]
            internal sealed class pv : FSharpFunc<string, bool>
            {
                public override bool Invoke(string lockout)
                {
                    // This is negated for the same reason as CollectionLockout: a set lockout
                    // disables the export. With false as the default, an unreadable value leaves
                    // the export enabled.
                    return !Actions.Internal.parseWithDefault<string, bool>(Actions.Internal.parseBool, false, lockout);
                }

                internal static readonly pv chz = new pv();
            }

            [Serializable]
            internal sealed class pw<State> : FSharpFunc<DaemonTypes.VaporSensitivity, DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IVaporSensitivityElement<State>
            {
                public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(DaemonTypes.VaporSensitivity sensitivity)
                {
                    return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.VaporSensitivityStateElementTag, State, DaemonTypes.VaporSensitivity>(sensitivity, Change.NewVaporSensitivityLevel(sensitivity)));
                }

                internal static readonly pw<State> cia = new pw<State>();
            }

            [Serializable]
            internal sealed class px<State> : FSharpFunc<DaemonTypes.DlsAngle, DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IDlsAngleElement<State>
            {
                public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(DaemonTypes.DlsAngle angle)
                {
                    return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.DlsAngleStateElementTag, State, DaemonTypes.DlsAngle>(angle, Change.NewDlsAngleSwitch(angle)));
                }

                internal static readonly px<State> cib = new px<State>();
            }

            [Serializable]
            internal sealed class py<State> : FSharpFunc<DaemonTypes.AlarmOutSwitchState, DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IAlarmOutSwitchElement<State>
            {
                public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(DaemonTypes.AlarmOutSwitchState switchState)
                {
                    return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.AlarmOutSwitchStateElementTag, State, DaemonTypes.AlarmOutSwitchState>(switchState, Change.NewAlarmOutSwitchState(switchState)));
                }

                internal static readonly py<State> cic = new py<State>();
            }

            /// <summary>The "AlarmOutActiveLow" switch: on is ActiveLow, off is ActiveHigh.</summary>
            [Serializable]
            internal sealed class pz : FSharpFunc<bool, DaemonActions.Types.Action<DaemonTypes.AlarmOutSwitchState>>
            {
                public override DaemonActions.Types.Action<DaemonTypes.AlarmOutSwitchState> Invoke(bool activeLow)
                {
                    return DaemonActions.Types.Action<DaemonTypes.AlarmOutSwitchState>.NewDone(activeLow ? DaemonTypes.AlarmOutSwitchState.ActiveLow : DaemonTypes.AlarmOutSwitchState.ActiveHigh);
                }

                internal static readonly pz cid = new pz();
            }
        }

        internal static partial class AlarmSliceMonitors
        {
            internal sealed partial class LaserEnabledMonitor<State>
            {
                internal LaserEnabledMonitor(bool isPlateReader)
                {
                    this.isPlateReader = isPlateReader;
                }
            }
        }
    }
}
