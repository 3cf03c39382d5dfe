/*
 * Builds daemon-driven trigger updates for an instrument's pressurization and temperature state as
 * chains of F# function objects. Each step receives one value, asks the daemon actor for the next
 * setting, and uses bindAction to pass the reply into the next function object. That next object
 * stores in its fields everything gathered so far. The last step wraps a finished ITriggerUpdate
 * in Action.NewDone. The resulting updaters compare their captured values with the current state
 * and return the new state plus a list of Change events, emitting every event when force is set.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using md = TORRETO.DynamoCore.Daemon.Control.DaemonControl;
using TORRETO.DynamoCore.Daemon;
using static TORRETO.DynamoCore.Instrument.State.Messages;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using static TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common;
using static TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Internal;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class DefUtils
    {
        internal static partial class Triggers
        {
            internal sealed partial class pressurizationParams<State> : FSharpFunc<double, Action<ITriggerUpdate<State>>> where State : InternalStateElements.IPressurizationParamsStateElements<State>
            {
                /// <summary>
                /// Last step of the pressurization chain. The four strings gathered earlier become
                /// numbers through mapStringWithDefaultFloat, with 300, 5, 30 and 0.25 passed as
                /// the respective defaults. hiResBias is the double produced by the daemon's hi-res
                /// bias query in the previous step.
                /// </summary>
                public override Action<ITriggerUpdate<State>> Invoke(double hiResBias)
                {
                    // The three durations go through addUnits, so they reach
                    // PressurizationParamsUpdate as unit-tagged values.
                    var pDurationInMin = FsUtilities.MeasurementUnits.addUnits(mapStringWithDefaultFloat(FSharpOption<string>.Some(getPressDuration), 300));
                    var eDurationInMin = FsUtilities.MeasurementUnits.addUnits(mapStringWithDefaultFloat(FSharpOption<string>.Some(getEquilibDuration), 5));
                    var lDurationInMin = FsUtilities.MeasurementUnits.addUnits(mapStringWithDefaultFloat(FSharpOption<string>.Some(getLeakCheckDuration), 30));
                    // The pressure-drop threshold skips addUnits and stays a plain double.
                    var pressureDropThresh = mapStringWithDefaultFloat(FSharpOption<string>.Some(getPressureDropThresh), 0.25);

                    // NewDone ends the chain, so no further daemon query runs after this update is
                    // built.
                    return Action<ITriggerUpdate<State>>.NewDone(
                        new PressurizationParamsUpdate<State>(hiResBias, pDurationInMin, eDurationInMin, lDurationInMin, pressureDropThresh));
                }
            }

            /// <summary>
            /// Fourth step of the pressurization chain. It holds the press, equilibration and
            /// leak-check duration strings. Once the pressure-drop threshold string arrives, it
            /// queries the hi-res bias and binds the result into pressurizationParams.
            /// </summary>
            [System.Serializable]
            internal sealed class pressurizationParams_events<State> : FSharpFunc<string, Action<ITriggerUpdate<State>>> where State : InternalStateElements.IPressurizationParamsStateElements<State>
            {
                /// <summary>
                /// The same daemon reference is handed unchanged down the chain so each step can
                /// issue its own query.
                /// </summary>
                public Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon;
                public string getPressDuration;
                public string getEquilibDuration;
                public string getLeakCheckDuration;
                internal pressurizationParams_events(Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon, string getPressDuration, string getEquilibDuration, string getLeakCheckDuration)
                {
                    this.daemon = daemon;
                    this.getPressDuration = getPressDuration;
                    this.getEquilibDuration = getEquilibDuration;
                    this.getLeakCheckDuration = getLeakCheckDuration;
                }
                public override Action<ITriggerUpdate<State>> Invoke(string getPressureDropThresh)
                {
                    // The four strings are captured in a new pressurizationParams, and bindAction
                    // feeds it the double returned by Atlas.getHiResBias.
                    return bindAction<double, ITriggerUpdate<State>>(new pressurizationParams<State>(getPressDuration, getEquilibDuration, getLeakCheckDuration, getPressureDropThresh),
                                Atlas.getHiResBias(daemon));
                }
            }

            /// <summary>
            /// Third step: given the leak-check duration string, it queries the pressure-drop
            /// threshold and binds that string into pressurizationParams_events.
            /// </summary>
            [System.Serializable]
            internal sealed class pressurizationParams_events_2<State> : FSharpFunc<string, Action<ITriggerUpdate<State>>> where State : InternalStateElements.IPressurizationParamsStateElements<State>
            {
                public Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon;
                public string getPressDuration;
                public string getEquilibDuration;
                internal pressurizationParams_events_2(Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon, string getPressDuration, string getEquilibDuration)
                {
                    this.daemon = daemon;
                    this.getPressDuration = getPressDuration;
                    this.getEquilibDuration = getEquilibDuration;
                }
                /// <summary>
                /// Carries the two strings already held plus the incoming one forward, so no
                /// earlier reply is lost between queries.
                /// </summary>
                public override Action<ITriggerUpdate<State>> Invoke(string getLeakCheckDuration)
                {
                    return bindAction<string, ITriggerUpdate<State>>(new pressurizationParams_events<State>(daemon, getPressDuration, getEquilibDuration, getLeakCheckDuration),
                                Atlas.getPressureDropThreshold(daemon));
                }
            }

            /// <summary>
            /// Second step: given the equilibration duration string, it queries the leak-check
            /// duration and passes it on to pressurizationParams_events_2.
            /// </summary>
            [System.Serializable]
            internal sealed class pressurizationParams_events_3<State> : FSharpFunc<string, Action<ITriggerUpdate<State>>> where State : InternalStateElements.IPressurizationParamsStateElements<State>
            {
                public Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon;
                public string getPressDuration;
                internal pressurizationParams_events_3(Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon, string getPressDuration)
                {
                    this.daemon = daemon;
                    this.getPressDuration = getPressDuration;
                }
                public override Action<ITriggerUpdate<State>> Invoke(string getEquilibDuration)
                {
                    return bindAction<string, ITriggerUpdate<State>>(new pressurizationParams_events_2<State>(daemon, getPressDuration, getEquilibDuration),
                                Atlas.getLeakCheckDuration(daemon));
                }
            }

            /// <summary>
            /// Entry step of the pressurization chain, holding only the daemon. Its Invoke takes
            /// the press duration string, so the action that produces that string must be bound to
            /// it. From here the queries run in a fixed order: equilibration duration, leak-check
            /// duration, pressure-drop threshold, then hi-res bias, each one only after the
            /// previous reply.
            /// </summary>
            [System.Serializable]
            internal sealed class pressurizationParams_events_4<State> : FSharpFunc<string, Action<ITriggerUpdate<State>>> where State : InternalStateElements.IPressurizationParamsStateElements<State>
            {
                public Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon;
                internal pressurizationParams_events_4(Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon)
                {
                    this.daemon = daemon;
                }
                public override Action<ITriggerUpdate<State>> Invoke(string getPressDuration)
                {
                    // Atlas.getEquilibrationDuration is the first daemon query this chain issues
                    // itself.
                    return bindAction<string, ITriggerUpdate<State>>(new pressurizationParams_events_3<State>(daemon, getPressDuration),
                                Atlas.getEquilibrationDuration(daemon));
                }
            }

            /// <summary>
            /// Finished temperature update built from daemon values: the temperature-control info,
            /// the N2 pressure limit and the cold-room flag. When applied, it reports changes to
            /// the minimum and maximum temperature.
            /// </summary>
            [System.Serializable]
            internal sealed class temperatureUpdater<State> : ITriggerUpdate<State> where State : InternalStateElements.ITemperatureStateElements<State>
            {
                public DaemonTypes.TempCtrlInfo tempInfo;
                public double n2PressureLimit;
                public bool coldRoom;
                internal temperatureUpdater(DaemonTypes.TempCtrlInfo tempInfo, double n2PressureLimit, bool coldRoom)
                {
                    this.tempInfo = tempInfo;
                    this.n2PressureLimit = n2PressureLimit;
                    this.coldRoom = coldRoom;
                }
                /// <summary>
                /// Works through an FSharpRef holding the state, replacing it step by step. If
                /// nothing differs and force is false, the same state instance comes back with an
                /// empty change list.
                /// </summary>
                FSharpResult<System.Tuple<FSharpList<Change>, State>, string> ITriggerUpdate<State>.UpdateState(bool force, State state)
                {
                    var changes = ListModule.Empty<Change>();
                    FSharpRef<State> state_ = new FSharpRef<State>(state);
                    // TempInfo is compared with F# structural equality through
                    // GenericEqualityComparer, so a reply with equal contents in a different
                    // instance is not treated as a change.
                    if (force || !tempInfo.Equals(state_.contents.TempInfo, LanguagePrimitives.GenericEqualityComparer))
                    {
                        state_.contents = state_.contents.UpdateTempInfo(tempInfo);
                    }
                    // This is a plain double comparison. A NaN limit is unequal to itself, so it
                    // is rewritten on every call.
                    if ((force || state_.contents.N2PressureLimit != n2PressureLimit))
                    {
                        state_.contents = state_.contents.UpdateN2PressureLimit(n2PressureLimit);
                    }
                    if ((force || state_.contents.ColdRoom != coldRoom))
                    {
                        state_.contents = state_.contents.UpdateColdRoom(coldRoom);
                    }
                    // The minimum temperature is derived from the state as a whole. It is computed
                    // from the original state and from the updated one, and the two are compared,
                    // instead of tracking which field moved. Example: if only ColdRoom flips and
                    // getMinTemp gives 10 before and 5 after, one MinimumTemperature 5 change is
                    // produced.
                    double oldMinTemp = getMinTemp(state);
                    double newMinTemp = getMinTemp(state_.contents);
                    if (force || newMinTemp != oldMinTemp)
                    {
                        changes = FSharpList<Change>.Cons(Change.NewMinimumTemperature(newMinTemp), changes);
                    }
                    // The maximum is read directly from TempInfo.efp, comparing the updated state
                    // with the original state argument.
                    if (force || state_.contents.TempInfo.efp != state.TempInfo.efp)
                    {
                        changes = FSharpList<Change>.Cons(Change.NewMaximumTemperature(state_.contents.TempInfo.efp), changes);
                    }
                    // Changes were consed onto the front of the list, so Reverse puts them back in
                    // emission order, minimum before maximum. The result is always Ok, since no
                    // path here builds an error string.
                    return FSharpResult<System.Tuple<FSharpList<Change>, State>, string>.NewOk(new System.Tuple<FSharpList<Change>, State>(ListModule.Reverse<Change>(changes), state_.contents));
                }
            }

            /// <summary>
            /// Final step of the temperature chain: receives the parsed ColdRoom flag and wraps a
            /// temperatureUpdater holding all three values in NewDone.
            /// </summary>
            [System.Serializable]
            internal sealed class temperatureUpdater_1<State> : FSharpFunc<bool, Action<ITriggerUpdate<State>>> where State : InternalStateElements.ITemperatureStateElements<State>
            {
                public DaemonTypes.TempCtrlInfo tempInfo;
                public double n2PressureLimit;
                internal temperatureUpdater_1(DaemonTypes.TempCtrlInfo tempInfo, double n2PressureLimit)
                {
                    this.tempInfo = tempInfo;
                    this.n2PressureLimit = n2PressureLimit;
                }
                public override Action<ITriggerUpdate<State>> Invoke(bool coldRoom)
                {
                    return Action<ITriggerUpdate<State>>.NewDone(new temperatureUpdater<State>(tempInfo, n2PressureLimit, coldRoom));
                }
            }

            /// <summary>
            /// Parses the ColdRoom parameter text with parseBool through parseWithDefault, passing
            /// false as the default. It captures nothing, so the static constructor creates one
            /// shared instance.
            /// </summary>
            [System.Serializable]
            internal sealed class temperatureUpdater_e_1 : FSharpFunc<string, bool>
            {
                internal static readonly temperatureUpdater_e_1 Instance;
                public override bool Invoke(string valueStr)
                {
                    return parseWithDefault(Internal.parseBool, false, valueStr);
                }
                static temperatureUpdater_e_1()
                {
                    temperatureUpdater_e_1.Instance = new temperatureUpdater_e_1();
                }
            }

            /// <summary>
            /// Second step of the temperature chain. It keeps the temperature info and, given the
            /// parsed N2 pressure limit, reads the ColdRoom parameter. It then maps the parameter
            /// to a bool and binds it into temperatureUpdater_1.
            /// </summary>
            [System.Serializable]
            internal sealed class temperatureUpdater_coldRoom<State> : FSharpFunc<double, Action<ITriggerUpdate<State>>> where State : InternalStateElements.ITemperatureStateElements<State>
            {
                public Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon;
                public DaemonTypes.TempCtrlInfo tempInfo;
                internal temperatureUpdater_coldRoom(Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon, DaemonTypes.TempCtrlInfo tempInfo)
                {
                    this.daemon = daemon;
                    this.tempInfo = tempInfo;
                }
                public override Action<ITriggerUpdate<State>> Invoke(double n2PressureLimit)
                {
                    return bindAction<bool, ITriggerUpdate<State>>(
                        new temperatureUpdater_1<State>(tempInfo, n2PressureLimit),
                        mapAction<string, bool>(
                        temperatureUpdater_e_1.Instance,
                        getParameter(daemon, "ColdRoom")));
                }
            }

            /// <summary>
            /// Stateless wrapper that exposes parseFloat as an F# function, so it can be passed as
            /// the parser of temperatureUpdater_n2PressureLimit.
            /// </summary>
            [System.Serializable]
            internal sealed class temperatureUpdater_e1_3 : FSharpFunc<string, FSharpOption<double>>
            {
                internal static readonly temperatureUpdater_e1_3 Instance = new temperatureUpdater_e1_3();
                public override FSharpOption<double> Invoke(string s)
                {
                    return parseFloat(s);
                }
            }

            /// <summary>
            /// Converts the N2PressureLimit parameter text to a double with the stored parser,
            /// passing defaultN2PressureLimit to parseWithDefault as the fallback.
            /// </summary>
            [System.Serializable]
            internal sealed class temperatureUpdater_n2PressureLimit : FSharpFunc<string, double>
            {
                public double defaultN2PressureLimit;
                public FSharpFunc<string, FSharpOption<double>> parser;
                internal temperatureUpdater_n2PressureLimit(double defaultN2PressureLimit, FSharpFunc<string, FSharpOption<double>> parser)
                {
                    this.defaultN2PressureLimit = defaultN2PressureLimit;
                    this.parser = parser;
                }
                public override double Invoke(string valueStr)
                {
                    return parseWithDefault(parser, defaultN2PressureLimit, valueStr);
                }
            }

            /// <summary>
            /// Entry step of the temperature chain. Invoke takes the TempCtrlInfo already obtained,
            /// then reads N2PressureLimit and, only after that, ColdRoom, both through getParameter
            /// on the same daemon.
            /// </summary>
            [System.Serializable]
            internal sealed class temperatureUpdater_daemon<State> : FSharpFunc<DaemonTypes.TempCtrlInfo, Action<ITriggerUpdate<State>>> where State : InternalStateElements.ITemperatureStateElements<State>
            {
                public Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon;
                public double defaultN2PressureLimit;
                internal temperatureUpdater_daemon(Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon, double defaultN2PressureLimit)
                {
                    this.daemon = daemon;
                    this.defaultN2PressureLimit = defaultN2PressureLimit;
                }
                public override Action<ITriggerUpdate<State>> Invoke(DaemonTypes.TempCtrlInfo tempInfo)
                {
                    // mapAction converts the raw parameter string before bindAction passes it on,
                    // so the next step receives a double, not text.
                    return bindAction<double, ITriggerUpdate<State>>(
                        new DefUtils.Triggers.temperatureUpdater_coldRoom<State>(daemon, tempInfo),
                        mapAction<string, double>(
                        new DefUtils.Triggers.temperatureUpdater_n2PressureLimit(defaultN2PressureLimit, temperatureUpdater_e1_3.Instance),
                        getParameter(daemon, "N2PressureLimit")));
                }
            }

            [System.Serializable]
            internal sealed partial class temperatureUpdater_tempResult<State> : ITriggerUpdate<State> where State : InternalStateElements.ITemperatureStateElements<State>
            {
                public DaemonTypes.TemperatureResult temp;
            }

            /// <summary>
            /// Works like temperatureUpdater, and in addition writes the target and ramp rate into
            /// the state and emits TemperatureTarget and TemperatureRampRate changes when TempInfo
            /// changes.
            /// </summary>
            [System.Serializable]
            internal sealed class temperatureUpdaterFromTargetAndRamp<State> : ITriggerUpdate<State> where State : InternalStateElements.ITemperatureStateElements<State>
            {
                public DaemonTypes.TempCtrlInfo tempInfo;
                public double n2PressureLimit;
                public bool coldRoom;
                internal temperatureUpdaterFromTargetAndRamp(DaemonTypes.TempCtrlInfo tempInfo, double n2PressureLimit, bool coldRoom)
                {
                    this.tempInfo = tempInfo;
                    this.n2PressureLimit = n2PressureLimit;
                    this.coldRoom = coldRoom;
                }
                /// <summary>
                /// Returns the updated state and the changes in the order they were detected; the
                /// state argument itself is only read, and all updates go through state_.
                /// </summary>
                FSharpResult<System.Tuple<FSharpList<Change>, State>, string> ITriggerUpdate<State>.UpdateState(bool force, State state)
                {
                    var changes = ListModule.Empty<Change>();
                    FSharpRef<State> state_ = new FSharpRef<State>(state);
                    // The target and ramp-rate checks are nested inside this branch. Without force
                    // they run only when the whole TempInfo differs, and each then compares one
                    // field of the captured info with the original state.
                    if (force || !tempInfo.Equals(state_.contents.TempInfo, LanguagePrimitives.GenericEqualityComparer))
                    {
                        state_.contents = state_.contents.UpdateTempInfo(tempInfo);
                        if (force || tempInfo.efm != state.TempInfo.efm)
                        {
                            // efm is stored through UpdateTarget as well as inside TempInfo, and
                            // is reported as a TemperatureTarget change.
                            state_.contents = state_.contents.UpdateTarget(tempInfo.efm);
                            changes = FSharpList<Change>.Cons(Change.NewTemperatureTarget(tempInfo.efm), changes);
                        }
                        if (force || tempInfo.efn != state.TempInfo.efn)
                        {
                            // The ramp-rate change reads efn back from the updated state, after
                            // both UpdateTempInfo and UpdateRampRate have been applied.
                            state_.contents = state_.contents.UpdateRampRate(tempInfo.efn);
                            changes = FSharpList<Change>.Cons(Change.NewTemperatureRampRate(state_.contents.TempInfo.efn), changes);
                        }
                    }
                    // The N2 pressure limit and cold-room flag are checked whether or not TempInfo
                    // changed, just as in temperatureUpdater.
                    if ((force || state_.contents.N2PressureLimit != n2PressureLimit))
                    {
                        state_.contents = state_.contents.UpdateN2PressureLimit(n2PressureLimit);
                    }
                    if ((force || state_.contents.ColdRoom != coldRoom))
                    {
                        state_.contents = state_.contents.UpdateColdRoom(coldRoom);
                    }
                    double oldMinTemp = getMinTemp(state);
                    double newMinTemp = getMinTemp(state_.contents);
                    // After Reverse, the emission order is target, ramp rate, minimum, maximum.
                    // Example: unforced, efm goes from 20 to 25 while getMinTemp and efp stay the
                    // same, which yields a single TemperatureTarget 25.
                    if (force || newMinTemp != oldMinTemp)
                    {
                        changes = FSharpList<Change>.Cons(Change.NewMinimumTemperature(newMinTemp), changes);
                    }
                    if (force || state_.contents.TempInfo.efp != state.TempInfo.efp)
                    {
                        changes = FSharpList<Change>.Cons(Change.NewMaximumTemperature(state_.contents.TempInfo.efp), changes);
                    }
                    // The result is always Ok, with changes reversed into detection order.
                    return FSharpResult<System.Tuple<FSharpList<Change>, State>, string>.NewOk(new System.Tuple<FSharpList<Change>, State>(ListModule.Reverse<Change>(changes), state_.contents));
                }
            }

            /// <summary>
            /// Final step of the target-and-ramp chain: wraps a temperatureUpdaterFromTargetAndRamp
            /// with the parsed cold-room flag in NewDone.
            /// </summary>
            [System.Serializable]
            internal sealed class temperatureUpdaterFromTargetAndRamp_1<State> : FSharpFunc<bool, Action<ITriggerUpdate<State>>> where State : InternalStateElements.ITemperatureStateElements<State>
            {
                public DaemonTypes.TempCtrlInfo tempInfo;
                public double n2PressureLimit;
                internal temperatureUpdaterFromTargetAndRamp_1(DaemonTypes.TempCtrlInfo tempInfo, double n2PressureLimit)
                {
                    this.tempInfo = tempInfo;
                    this.n2PressureLimit = n2PressureLimit;
                }
                public override Action<ITriggerUpdate<State>> Invoke(bool coldRoom)
                {
                    return Action<ITriggerUpdate<State>>.NewDone(new temperatureUpdaterFromTargetAndRamp<State>(tempInfo, n2PressureLimit, coldRoom));
                }
            }

            /// <summary>
            /// Parses the ColdRoom text to a bool with false as the default. It captures nothing,
            /// so a single static instance serves every call.
            /// </summary>
            [System.Serializable]
            internal sealed class temperatureUpdaterFromTargetAndRamp_e_1 : FSharpFunc<string, bool>
            {
                internal static readonly temperatureUpdaterFromTargetAndRamp_e_1 Instance;
                public override bool Invoke(string valueStr)
                {
                    return parseWithDefault(Internal.parseBool, false, valueStr);
                }
                static temperatureUpdaterFromTargetAndRamp_e_1()
                {
                    temperatureUpdaterFromTargetAndRamp_e_1.Instance = new temperatureUpdaterFromTargetAndRamp_e_1();
                }
            }

            /// <summary>
            /// Given the N2 pressure limit, reads and parses the ColdRoom parameter and binds it
            /// into temperatureUpdaterFromTargetAndRamp_1.
            /// </summary>
            [System.Serializable]
            internal sealed class temperatureUpdaterFromTargetAndRamp_coldRoom<State> : FSharpFunc<double, Action<ITriggerUpdate<State>>> where State : InternalStateElements.ITemperatureStateElements<State>
            {
                public Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon;
                public DaemonTypes.TempCtrlInfo tempInfo;
                internal temperatureUpdaterFromTargetAndRamp_coldRoom(Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon, DaemonTypes.TempCtrlInfo tempInfo)
                {
                    this.daemon = daemon;
                    this.tempInfo = tempInfo;
                }
                public override Action<ITriggerUpdate<State>> Invoke(double n2PressureLimit)
                {
                    return bindAction<bool, ITriggerUpdate<State>>(
                        new temperatureUpdaterFromTargetAndRamp_1<State>(tempInfo, n2PressureLimit),
                        mapAction<string, bool>(
                        temperatureUpdaterFromTargetAndRamp_e_1.Instance,
                        getParameter(daemon, "ColdRoom")));
                }
            }

            /// <summary>
            /// Stateless parseFloat wrapper used as the parser for the N2PressureLimit text in this
            /// chain.
            /// </summary>
            [System.Serializable]
            internal sealed class temperatureUpdaterFromTargetAndRamp_e1_3 : FSharpFunc<string, FSharpOption<double>>
            {
                internal static readonly temperatureUpdaterFromTargetAndRamp_e1_3 Instance = new temperatureUpdaterFromTargetAndRamp_e1_3();
                public override FSharpOption<double> Invoke(string s)
                {
                    return parseFloat(s);
                }
            }

            /// <summary>
            /// Turns the N2PressureLimit text into a double, with defaultN2PressureLimit passed to
            /// parseWithDefault as the fallback.
            /// </summary>
            [System.Serializable]
            internal sealed class temperatureUpdaterFromTargetAndRamp_n2PressureLimit : FSharpFunc<string, double>
            {
                public double defaultN2PressureLimit;
                public FSharpFunc<string, FSharpOption<double>> parser;
                internal temperatureUpdaterFromTargetAndRamp_n2PressureLimit(double defaultN2PressureLimit, FSharpFunc<string, FSharpOption<double>> parser)
                {
                    this.defaultN2PressureLimit = defaultN2PressureLimit;
                    this.parser = parser;
                }
                public override double Invoke(string valueStr)
                {
                    return parseWithDefault(parser, defaultN2PressureLimit, valueStr);
                }
            }

            /// <summary>
            /// Entry step of the target-and-ramp chain. It follows the same order as
            /// temperatureUpdater_daemon, N2PressureLimit and then ColdRoom, but ends in the
            /// updater that also reports target and ramp-rate changes.
            /// </summary>
            [System.Serializable]
            internal sealed class temperatureUpdaterFromTargetAndRamp_daemon<State> : FSharpFunc<DaemonTypes.TempCtrlInfo, Action<ITriggerUpdate<State>>> where State : InternalStateElements.ITemperatureStateElements<State>
            {
                public Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon;
                public double defaultN2PressureLimit;
                internal temperatureUpdaterFromTargetAndRamp_daemon(Akkling.ActorRefs.IActorRef<md.ControlMsg> daemon, double defaultN2PressureLimit)
                {
                    this.daemon = daemon;
                    this.defaultN2PressureLimit = defaultN2PressureLimit;
                }
                public override Action<ITriggerUpdate<State>> Invoke(DaemonTypes.TempCtrlInfo tempInfo)
                {
                    return bindAction<double, ITriggerUpdate<State>>(
                        new DefUtils.Triggers.temperatureUpdaterFromTargetAndRamp_coldRoom<State>(daemon, tempInfo),
                        mapAction<string, double>(
                        new DefUtils.Triggers.temperatureUpdaterFromTargetAndRamp_n2PressureLimit(defaultN2PressureLimit, temperatureUpdaterFromTargetAndRamp_e1_3.Instance),
                        getParameter(daemon, "N2PressureLimit")));
                }
            }
        }
    }
}
