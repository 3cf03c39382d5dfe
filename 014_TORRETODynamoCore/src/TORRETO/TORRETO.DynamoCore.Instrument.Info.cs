/*
 * Builds the daemon actions that read instrument switches and stage positions and turn them into
 * state updates, and supplies factories for the alarm-slice monitors. Each trigger is a function
 * object whose Invoke returns a DaemonActions Action: either an already finished NewDone value, or
 * a daemon query chained through bindAction to the next function object. Results become
 * ITriggerUpdate values, each of which compares its captured values against a State and returns
 * the changed State together with the Change records it produced. ComputeDefinedFunctions wraps a
 * list of such updates in a TriggerResult, whose Update applies them all through
 * applyTriggerUpdates.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;

namespace TORRETO {
  namespace DynamoCore {
    namespace Instrument {
      namespace Info {
        using DynamoCore.Daemon;
        using DynamoCore.Daemon.Control;
        using DaemonActions = TORRETO.DynamoCore.Daemon.DaemonActions;
        using static DynamoCore.Instrument.State.Monitors;
        using static DynamoCore.Instrument.State.Messages;

        internal static partial class DefUtils {

          internal static partial class Triggers {

            internal sealed partial class DetectAlarmOutputSwitch : FSharpFunc<string[],DaemonActions.Types.Action<DaemonTypes.AlarmOutSwitchState>> {
              /// <summary>
              /// Exact, case-sensitive ordinal search of the reported switch names for
              /// "AlarmOutActiveLow"; only when that name is present is the daemon asked for the
              /// switch's value. An empty array, or one without the name, yields NotSwitchable at
              /// once without any daemon query. A null array throws ArgumentNullException instead.
              /// </summary>
              public override DaemonActions.Types.Action<DaemonTypes.AlarmOutSwitchState> Invoke(string[] switches)
              {
                bool found;
                if (switches == null)
                {
                  throw new ArgumentNullException("array");
                }
                else
                {
                  found = false;
                }

                int i = 0;
                // The scan stops at the first match, so a repeated name costs no extra
                // comparisons; i still advances past the matching index, but nothing reads it
                // afterwards.
                while (!found && i < switches.Length)
                {
                  found = string.Equals("AlarmOutActiveLow", switches[i]);
                  i++;
                }

                if (found)
                {
                  // The switch read returns a bool, and bindAction feeds it to the continuation
                  // pz.cid, which must produce the final AlarmOutSwitchState.
                  return DaemonActions.RunActions.bindAction<bool,DaemonTypes.AlarmOutSwitchState>(pz.cid, DaemonActions.Actions.Common.getSwitch(daemon, "AlarmOutActiveLow"));
                }
                else
                {
                  return DaemonActions.Types.Action<DaemonTypes.AlarmOutSwitchState>.NewDone(DaemonTypes.AlarmOutSwitchState.NotSwitchable);
                }
              }
            }

            /// <summary>
            /// Turns an already known optical fiber state into a single-value update of the state's
            /// optical fiber element, paired with an OpticalFiberSwitch change record. It holds no
            /// data, so one shared Instance per State type is enough.
            /// </summary>
            internal sealed class SetOpticalFiberSwitch<State> : FSharpFunc<DaemonTypes.OpticalFiberState,DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IOpticalFiberElement<State> {
              internal SetOpticalFiberSwitch() {
              }

              public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(DaemonTypes.OpticalFiberState opticalFiber) {
                return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.OpticalFiberStateElementTag,State,DaemonTypes.OpticalFiberState>(opticalFiber, Change.NewOpticalFiberSwitch(opticalFiber)));
              }

              internal static readonly SetOpticalFiberSwitch<State> Instance = new SetOpticalFiberSwitch<State>();
            }

            /// <summary>
            /// Maps the bool read from the "External Fiber" switch to a fiber state: true gives
            /// SwitchedExternal and false gives SwitchedInternal. NotSwitchable never comes from
            /// here; only DetectOpticalFiberSwitch returns it, when the switch is absent.
            /// </summary>
            internal sealed class SetOpticalFiberSwitchFromSignal : FSharpFunc<bool,DaemonActions.Types.Action<DaemonTypes.OpticalFiberState>> {
              internal SetOpticalFiberSwitchFromSignal() {
              }

              public override DaemonActions.Types.Action<DaemonTypes.OpticalFiberState> Invoke(bool external) {
                DaemonTypes.OpticalFiberState fiberState;
                if (external)
                {
                  fiberState = DaemonTypes.OpticalFiberState.SwitchedExternal;
                }
                else
                {
                  fiberState = DaemonTypes.OpticalFiberState.SwitchedInternal;
                }

                return DaemonActions.Types.Action<DaemonTypes.OpticalFiberState>.NewDone(fiberState);
              }

              internal static readonly SetOpticalFiberSwitchFromSignal Instance = new SetOpticalFiberSwitchFromSignal();
            }

            /// <summary>
            /// The daemon reference is kept so that Invoke can query the switch value only after
            /// the name has been found in the list.
            /// </summary>
            internal sealed class DetectOpticalFiberSwitch : FSharpFunc<string[],DaemonActions.Types.Action<DaemonTypes.OpticalFiberState>> {
              public Akkling.ActorRefs.IActorRef<DaemonControl.ControlMsg> daemon;

              internal DetectOpticalFiberSwitch(Akkling.ActorRefs.IActorRef<DaemonControl.ControlMsg> daemon) {
                this.daemon = daemon;
              }

              /// <summary>
              /// Mirrors the alarm-output detection, but looks for "External Fiber". For example,
              /// given ["AlarmOutActiveLow", "External Fiber"], the loop matches at index 1, reads
              /// the switch, and a true reading ends in SwitchedExternal. Given [] the result is
              /// NotSwitchable, with no daemon call.
              /// </summary>
              public override DaemonActions.Types.Action<DaemonTypes.OpticalFiberState> Invoke(string[] switches)
              {
                bool found;
                if (switches == null)
                {
                  throw new ArgumentNullException("array");
                }
                else
                {
                  found = false;
                }

                int i = 0;
                while (!found && i < switches.Length)
                {
                  found = string.Equals("External Fiber", switches[i]);
                  i++;
                }

                if (found)
                {
                  return DaemonActions.RunActions.bindAction<bool,DaemonTypes.OpticalFiberState>(SetOpticalFiberSwitchFromSignal.Instance, DaemonActions.Actions.Common.getSwitch(daemon, "External Fiber"));
                }
                else
                {
                  return DaemonActions.Types.Action<DaemonTypes.OpticalFiberState>.NewDone(DaemonTypes.OpticalFiberState.NotSwitchable);
                }
              }
            }

            /// <summary>
            /// Wraps the idle-mode-allowed flag as a single-value update with an IdleModeAllowed
            /// change. The State constraint guarantees that the target state carries that element.
            /// </summary>
            internal sealed class SetIdleModeAllowed<State> : FSharpFunc<bool,DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IIdleModeAllowedElement<State> {
              internal SetIdleModeAllowed() {
              }

              public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(bool allowed) {
                return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.IdleModeAllowedStateElementTag,State,bool>(allowed, Change.NewIdleModeAllowed(allowed)));
              }

              internal static readonly SetIdleModeAllowed<State> Instance = new SetIdleModeAllowed<State>();
            }

            /// <summary>
            /// The presence flag is stored under the Atlas-is-present element, but the change
            /// record it emits is PressurizationHardwarePresent, so listeners see it under that
            /// name.
            /// </summary>
            internal sealed class SetAtlasHardwareIsPresent<State> : FSharpFunc<bool,DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IAtlasIsPresentStateElement<State> {
              internal SetAtlasHardwareIsPresent() {
              }

              public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(bool isPresent) {
                return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.AtlasIsPresentElementTag,State,bool>(isPresent, Change.NewPressurizationHardwarePresent(isPresent)));
              }

              internal static readonly SetAtlasHardwareIsPresent<State> Instance = new SetAtlasHardwareIsPresent<State>();
            }

            /// <summary>
            /// Wraps a pressure state read elsewhere as a single-value update of the pressure
            /// element with a PressurizationState change.
            /// </summary>
            internal sealed class SetPressurizationState<State> : FSharpFunc<DaemonTypes.PressureState,DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IPressureStateElement<State> {
              internal SetPressurizationState() {
              }

              public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(DaemonTypes.PressureState switchState) {
                return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdateSingleValue<InternalStateElements.PressureStateElementTag,State,DaemonTypes.PressureState>(switchState, Change.NewPressurizationState(switchState)));
              }

              internal static readonly SetPressurizationState<State> Instance = new SetPressurizationState<State>();
            }

            /// <summary>
            /// Continuation for one step of a pressure-state lookup over a list of (switch name,
            /// pressure state) pairs. The captured state belongs to the switch that was just read,
            /// and rest holds the pairs not yet tried.
            /// </summary>
            internal sealed class ReduceSwitches : FSharpFunc<bool,DaemonActions.Types.Action<DaemonTypes.PressureState>> {
              public Akkling.ActorRefs.IActorRef<DaemonControl.ControlMsg> daemon;

              public DaemonTypes.PressureState state;

              public FSharpList<Tuple<string,DaemonTypes.PressureState>> rest;

              internal ReduceSwitches(Akkling.ActorRefs.IActorRef<DaemonControl.ControlMsg> daemon, DaemonTypes.PressureState state, FSharpList<Tuple<string,DaemonTypes.PressureState>> rest) {
                this.daemon = daemon;
                this.state = state;
                this.rest = rest;
              }

              /// <summary>
              /// A true reading settles the answer as the captured state. A false reading hands the
              /// remaining pairs back to readPressureState with the same daemon, so pairs are tried
              /// in list order.
              /// </summary>
              public override DaemonActions.Types.Action<DaemonTypes.PressureState> Invoke(bool switchValue)
              {
                if (switchValue)
                {
                  return DaemonActions.Types.Action<DaemonTypes.PressureState>.NewDone(state);
                }
                else
                {
                  return readPressureState(daemon, rest);
                }
              }
            }

            internal sealed partial class TriggerUpdate<State> : ITriggerUpdate<State> where State : InternalStateElements.IStageStateElements<State> {
              /// <summary>
              /// The three captured values are compared with the current state field by field in
              /// UpdateState.
              /// </summary>
              public PlateTypes.WellCount wellCount;

              public PlateTypes.WellPosition wellState;

              public PlateTypes.WellPosition cameraPos;

              /// <summary>
              /// Updates well count, then well position, then camera position, and the change list
              /// keeps that same order. A field is written and a change recorded only if force is
              /// true or its value differs by F# structural equality. Example: with force false, an
              /// equal count, a different position and an equal camera position, only one
              /// WellPosition change is returned. With force true, all three are always rewritten
              /// and reported. The result is always Ok.
              /// </summary>
              public FSharpResult<Tuple<FSharpList<Change>,State>,string> UpdateState(bool force,
                                                                                       State state) {
                ListCollector<Change> changes = default(ListCollector<Change>);
                // A mutable reference cell holds the state, so each step builds on the state
                // returned by the previous Update call.
                FSharpRef<State> newState = new FSharpRef<State>(state);
                if (force || !this.wellCount.Equals(newState.contents.WellCount,
                                                    LanguagePrimitives.GenericEqualityComparer))
                {
                  newState.contents = newState.contents.UpdateWellCount(this.wellCount);
                  changes.Add(Change.NewWellCount(this.wellCount));
                }

                if (force || !this.wellState.Equals(newState.contents.WellPosition,
                                                    LanguagePrimitives.GenericEqualityComparer))
                {
                  newState.contents = newState.contents.UpdateWellPosition(this.wellState);
                  changes.Add(Change.NewWellPosition(this.wellState));
                }

                if (force || !this.cameraPos.Equals(newState.contents.CameraPosition,
                                                    LanguagePrimitives.GenericEqualityComparer))
                {
                  newState.contents = newState.contents.UpdateCameraPosition(this.cameraPos);
                  changes.Add(Change.NewCameraPosition(this.cameraPos));
                }

                return FSharpResult<Tuple<FSharpList<Change>, State>, string>.NewOk(Tuple.Create<FSharpList<Change>,State>(changes.Close(), newState.contents));
              }
            }

            /// <summary>
            /// Last link of the stage chain: it has the well count and well position already,
            /// receives the camera position from the daemon, and packages all three into one
            /// TriggerUpdate.
            /// </summary>
            internal sealed class SetCameraPositionFromWellState<State> : FSharpFunc<PlateTypes.WellPosition,DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IStageStateElements<State> {
              public PlateTypes.WellCount wellCount;

              public PlateTypes.WellPosition wellState;

              internal SetCameraPositionFromWellState(PlateTypes.WellCount wellCount, PlateTypes.WellPosition wellState) {
                this.wellCount = wellCount;
                this.wellState = wellState;
              }

              /// <summary>
              /// No comparison happens here; deciding whether anything changed is left to
              /// TriggerUpdate.UpdateState when the update is applied.
              /// </summary>
              public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(PlateTypes.WellPosition cameraPos) {
                return DaemonActions.Types.Action<ITriggerUpdate<State>>.NewDone(new TriggerUpdate<State>(wellCount, wellState, cameraPos));
              }
            }

            /// <summary>
            /// Middle link of the stage chain. Given the well position, it asks the daemon for the
            /// camera position for the same well count, then passes both to
            /// SetCameraPositionFromWellState.
            /// </summary>
            internal sealed class SetPositionFromCount<State> : FSharpFunc<PlateTypes.WellPosition,DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IStageStateElements<State> {
              public Akkling.ActorRefs.IActorRef<DaemonControl.ControlMsg> daemon;

              public PlateTypes.WellCount wellCount;

              internal SetPositionFromCount(Akkling.ActorRefs.IActorRef<DaemonControl.ControlMsg> daemon, PlateTypes.WellCount wellCount) {
                this.daemon = daemon;
                this.wellCount = wellCount;
              }

              public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(PlateTypes.WellPosition wellState) {
                return DaemonActions.RunActions.bindAction<PlateTypes.WellPosition,ITriggerUpdate<State>>(new SetCameraPositionFromWellState<State>(wellCount, wellState), DaemonActions.Actions.Stage.getCameraPosition(daemon, wellCount));
              }
            }

            /// <summary>
            /// Entry point of the stage chain, invoked with a well count. It first queries the well
            /// position for that count, and each later link captures the values gathered so far, so
            /// the daemon queries run in sequence: well position, then camera position.
            /// </summary>
            internal sealed class SetPositionOnCountTrigger<State> : FSharpFunc<PlateTypes.WellCount,DaemonActions.Types.Action<ITriggerUpdate<State>>> where State : InternalStateElements.IStageStateElements<State> {
              public Akkling.ActorRefs.IActorRef<DaemonControl.ControlMsg> daemon;

              internal SetPositionOnCountTrigger(Akkling.ActorRefs.IActorRef<DaemonControl.ControlMsg> daemon) {
                this.daemon = daemon;
              }

              public override DaemonActions.Types.Action<ITriggerUpdate<State>> Invoke(PlateTypes.WellCount wellCount) {
                return DaemonActions.RunActions.bindAction<PlateTypes.WellPosition,ITriggerUpdate<State>>(new SetPositionFromCount<State>(daemon, wellCount), DaemonActions.Actions.Stage.getWellPosition(daemon, wellCount));
              }
            }

            internal sealed partial class GatherUpdates<State> : FSharpFunc<ITriggerUpdate<State>,DaemonActions.Types.Action<FSharpList<ITriggerUpdate<State>>>> {
              /// <summary>
              /// Updates already collected, held alongside the actions in rest whose updates are
              /// still to be gathered.
              /// </summary>
              public FSharpList<ITriggerUpdate<State>> updates;

              public FSharpList<DaemonActions.Types.Action<ITriggerUpdate<State>>> rest;

              internal GatherUpdates(FSharpList<ITriggerUpdate<State>> updates, FSharpList<DaemonActions.Types.Action<ITriggerUpdate<State>>> rest) {
                this.updates = updates;
                this.rest = rest;
              }
            }

            internal sealed partial class TriggerResult<State> : ITriggerResult<State> {
              public FSharpList<ITriggerUpdate<State>> updates;

              /// <summary>
              /// Starts applyTriggerUpdates with an empty change list and the given state, then
              /// rebuilds an equivalent result. Ok carries the accumulated changes and the final
              /// state; Error passes the message through unchanged.
              /// </summary>
              public FSharpResult<Tuple<FSharpList<Change>,State>,string> Update(bool force,
                                                                                  State state) {
                var result = applyTriggerUpdates<State>(force, this.updates, FSharpList<Change>.Empty, state);
                if (result.IsOk) {
                    var value = result.ResultValue;
                    var changes = value.Item1;
                    var newState = value.Item2;
                    return FSharpResult<Tuple<FSharpList<Change>, State>, string>.NewOk(Tuple.Create<FSharpList<Change>, State>(changes, newState));
                } else {
                    return FSharpResult<Tuple<FSharpList<Change>, State>, string>.NewError(result.ErrorValue);
                }
              }
            }

            /// <summary>
            /// Final step after the updates have been gathered: it wraps the list unchanged in a
            /// TriggerResult without applying it. Nothing touches a state until Update is called.
            /// </summary>
            internal sealed class ComputeDefinedFunctions<State> : FSharpFunc<FSharpList<ITriggerUpdate<State>>,DaemonActions.Types.Action<ITriggerResult<State>>> {
              internal ComputeDefinedFunctions() {
              }

              public override DaemonActions.Types.Action<ITriggerResult<State>> Invoke(FSharpList<ITriggerUpdate<State>> updates) {
                return DaemonActions.Types.Action<ITriggerResult<State>>.NewDone(new TriggerResult<State>(updates));
              }

              internal static readonly ComputeDefinedFunctions<State> Instance = new ComputeDefinedFunctions<State>();
            }

            /// <summary>
            /// One contribution to state: given the current State, it returns the new State plus
            /// the Change records describing what it altered, or an error string. force asks
            /// implementations to write and report values even when they are equal.
            /// </summary>
            internal interface ITriggerUpdate<State> {
              FSharpResult<Tuple<FSharpList<Change>,State>,string> UpdateState(bool force, State state);
            }
          }

          internal static partial class AlarmSliceMonitors {

            /// <summary>
            /// isPlateReader only decides the monitor's display name ("Laser" or "Laser State");
            /// see LaserEnabledMonitor.
            /// </summary>
            internal static IAlarmSliceMonitor<State> laserEnabled<State>(bool isPlateReader) {
              return new AlarmSliceMonitors.LaserEnabledMonitor<State>(isPlateReader);
            }

            internal static IAlarmSliceMonitor<State> temperatureLock<State>(bool isPlateReader) {
              return new AlarmSliceMonitors.TemperatureLockMonitor<State>(isPlateReader);
            }

            /// <summary>
            /// The monitor created here is the laser interlock monitor.
            /// </summary>
            internal static IAlarmSliceMonitor<State> doorOpen<State>() {
              return new AlarmSliceMonitors.LaserInterlockMonitor<State>();
            }

            internal static IAlarmSliceMonitor<State> vaporDetected<State>() {
              return new AlarmSliceMonitors.VaporMonitor<State>();
            }

            /// <summary>
            /// Returns two monitors in a fixed order: bad connection first, then not sonicating.
            /// </summary>
            internal static FSharpList<IAlarmSliceMonitor<State>> comet<State>() {
              return FSharpList<IAlarmSliceMonitor<State>>.Cons(new AlarmSliceMonitors.CometBadConnectionMonitor<State>(), FSharpList<IAlarmSliceMonitor<State>>.Cons(new AlarmSliceMonitors.CometNotSonicatingMonitor<State>(), FSharpList<IAlarmSliceMonitor<State>>.Empty));
            }

            internal static IAlarmSliceMonitor<State> startupCheckRunning<State>() {
              return new AlarmSliceMonitors.StartUpCheckRunningMonitor<State>();
            }

            internal static IAlarmSliceMonitor<State> startupCheckError<State>() {
              return new AlarmSliceMonitors.StartUpCheckErrorMonitor<State>();
            }

            /// <summary>
            /// This is the only factory here that constrains State, requiring the auto-injection
            /// count element that its monitor needs.
            /// </summary>
            internal static IAlarmSliceMonitor<State> autoInjectionState<State>() where State : InternalStateElements.IAutoInjectionCountElement<State> {
              return new AlarmSliceMonitors.AutoInjectMonitor<State>();
            }

            internal static IAlarmSliceMonitor<State> disposableCuvette<State>() {
              return new AlarmSliceMonitors.DisposableCuvetteMonitor<State>();
            }

            internal static IAlarmSliceMonitor<State> powerButtonReleased<State>() {
              return new AlarmSliceMonitors.PowerButtonReleasedMonitor<State>();
            }

            internal static IAlarmSliceMonitor<State> pressureLock<State>() {
              return new AlarmSliceMonitors.PressureLockMonitor<State>();
            }

            internal static IAlarmSliceMonitor<State> elsDetectorSaturated<State>() {
              return new AlarmSliceMonitors.ElsDetectorSaturatedMonitor<State>();
            }

            /// <summary>
            /// Returns six monitors, one per run status, in the order standby, idle, prerun,
            /// injecting, running, postrun.
            /// </summary>
            internal static FSharpList<IAlarmSliceMonitor<State>> hplcConnectRuningStatus<State>() {
              return FSharpList<IAlarmSliceMonitor<State>>.Cons(new AlarmSliceMonitors.StandbyMonitor<State>(), FSharpList<IAlarmSliceMonitor<State>>.Cons(new AlarmSliceMonitors.IdleMonitor<State>(), FSharpList<IAlarmSliceMonitor<State>>.Cons(new AlarmSliceMonitors.PrerunMonitor<State>(), FSharpList<IAlarmSliceMonitor<State>>.Cons(new AlarmSliceMonitors.InjectingMonitor<State>(), FSharpList<IAlarmSliceMonitor<State>>.Cons(new AlarmSliceMonitors.RunningMonitor<State>(), FSharpList<IAlarmSliceMonitor<State>>.Cons(new AlarmSliceMonitors.PostrunMonitor<State>(), FSharpList<IAlarmSliceMonitor<State>>.Empty))))));
            }

            internal static IAlarmSliceMonitor<State> stageMoving<State>() {
              return new AlarmSliceMonitors.StageMovingMonitor<State>();
            }

            internal sealed partial class LaserEnabledMonitor<State> : IAlarmSliceMonitor<State> {
              public bool isPlateReader;

              /// <summary>
              /// Implemented explicitly, so the name is reachable only through the
              /// IAlarmSliceMonitor interface, not through the class.
              /// </summary>
              string IAlarmSliceMonitor<State>.Name
              {
                get
                {
                  string name;
                  // bool.Equals(true, isPlateReader) resolves to object.Equals on the two boxed
                  // values and behaves the same as testing isPlateReader directly.
                  if (bool.Equals(true,
                                  isPlateReader))
                  {
                    name = "Laser";
                  }
                  else
                  {
                    name = "Laser State";
                  }

                  return name;
                }
              }
            }
          }
        }
      }
    }
  }
}
