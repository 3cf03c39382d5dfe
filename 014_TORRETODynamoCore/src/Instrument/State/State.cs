/*
 * Turns an instrument state object into the list of Change messages that describe it, by checking
 * which sub-state interfaces that one object implements. Each get accessor is an F# function that
 * type-tests the IState against one interface and returns Some of the same object or None. Each
 * has accessor runs the same test and returns a bool. getAllChanges calls the get accessors in a
 * fixed order, converts each present sub-state into its Change values through the private Map
 * helper, and appends every result to one ListCollector. Absent sub-states add nothing, so the
 * output depends only on which interfaces the concrete state type implements and on the values it
 * holds.
 */
namespace TORRETO.DynamoCore.Instrument.State
{
  using Akkling;
  using System;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using Instrument = TORRETO.DynamoCore.Instrument.State; // the file names Messages as Instrument.Messages

  public static partial class State
  {

    /// <summary>
    /// Works like Option.map for a mapping that returns a list of changes: it reads option.Value
    /// without checking it and wraps the mapping result in Some. It therefore needs a Some. F#
    /// represents None as null at runtime, and each call below goes through ?., so a missing
    /// sub-state short-circuits to null before this body runs. Making it an extension method lets
    /// those ?. chains read as one expression per sub-state.
    /// </summary>
    private static FSharpOption<FSharpList<Instrument.Messages.Change>> Map<T>(this FSharpOption<T> option, Func<T, FSharpList<Instrument.Messages.Change>> mapping)
    {
      // The mapping runs once per call, and its list becomes the Some payload. An empty list still
      // comes back as Some, and the caller then appends it as nothing.
      return FSharpOption<FSharpList<Instrument.Messages.Change>>.Some(mapping(option.Value));
    }

    /// <summary>
    /// Builds the full change list by visiting 27 sub-states in a fixed order. Each block has the
    /// same shape: ask the get accessor, map a present sub-state to a fixed list of Change cases,
    /// replace a null result with the empty list, then append. Example: a state that implements
    /// only ILaserState and IDoorState yields [LaserPower; LaserEnabled; DoorClosed]. A state that
    /// implements no sub-state interface yields the empty list. The block order here, not the
    /// interface declaration order, decides the output order, so moving a block changes the
    /// sequence callers receive.
    /// </summary>
    public static FSharpList<Instrument.Messages.Change> getAllChanges(State.IState state)
    {
      // Since messages are applied with the first one on top we use a ListCollector because we cannot
      // preprend a list but rather need to append it.
      var listCollector = new Microsoft.FSharp.Core.CompilerServices.ListCollector<Instrument.Messages.Change>();

      // Startup comes first, as StartingUp followed by StartupFailed. Invoke applies the
      // FSharpFunc stored in the property. When the state lacks IStartupState the accessor returns
      // None, which is null, so ?. skips Map and someChanges becomes null.
      FSharpOption<FSharpList<Instrument.Messages.Change>> someChanges = State.getStartupState.Invoke(state)?.Map(startupState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewStartingUp(startupState.Starting),
            FSharpList<Instrument.Messages.Change>.Cons(
                Instrument.Messages.Change.NewStartupFailed(startupState.Failed),
                FSharpList<Instrument.Messages.Change>.Empty));
      });

      // Null here only means the sub-state is absent. Substituting the empty list keeps the
      // AddMany call the same in every block, so no block needs its own branch.
      FSharpList<Instrument.Messages.Change> changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      // AddMany appends after everything added so far. Each block's list therefore lands behind
      // the earlier blocks' entries and keeps its own internal order.
      listCollector.AddMany(changes);

      // someChanges is reused by every block and is assigned before each read, so a value left
      // over from the previous sub-state cannot reach this one. The laser block emits LaserPower
      // before LaserEnabled.
      someChanges = State.getLaserState.Invoke(state)?.Map(laserState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewLaserPower(laserState.Power),
            FSharpList<Instrument.Messages.Change>.Cons(
                Instrument.Messages.Change.NewLaserEnabled(laserState.Enabled),
                FSharpList<Instrument.Messages.Change>.Empty));
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value ;
      listCollector.AddMany(changes);

      // Attenuation emits seven changes in this order: Level, AutoAttenuationState, LowerTarget,
      // LowerThreshold, UpperTarget, UpperThreshold, AAOverride. That order differs from the
      // property order declared in IAttenuationState.
      var attenuationState = State.getAttenuationState.Invoke(state);
      someChanges = attenuationState?.Map(attenuationState =>
      {
        // Cons builds from the head, so the outermost Cons is the first element of the list.
        // Adding a change means inserting one more Cons level and one more closing parenthesis at
        // the end.
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewAttenuationLevel(attenuationState.Level),
            FSharpList<Instrument.Messages.Change>.Cons(
                Instrument.Messages.Change.NewAttenuationAutoState(attenuationState.AutoAttenuationState),
                FSharpList<Instrument.Messages.Change>.Cons(
                    Instrument.Messages.Change.NewAttenuationLowerTarget(attenuationState.LowerTarget),
                    FSharpList<Instrument.Messages.Change>.Cons(
                        Instrument.Messages.Change.NewAttenuationLowerThreshold(attenuationState.LowerThreshold),
                        FSharpList<Instrument.Messages.Change>.Cons(
                            Instrument.Messages.Change.NewAttenuationUpperTarget(attenuationState.UpperTarget),
                            FSharpList<Instrument.Messages.Change>.Cons(
                                Instrument.Messages.Change.NewAttenuationUpperThreshold(attenuationState.UpperThreshold),
                                FSharpList<Instrument.Messages.Change>.Cons(
                                    Instrument.Messages.Change.NewAAOverride(attenuationState.AAOverride),
                                    FSharpList<Instrument.Messages.Change>.Empty)))))));
      });

      // Same fallback as above: a state without IAttenuationState contributes none of the seven
      // changes rather than a partial set.
      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var temperatureState = State.getTemperatureState.Invoke(state);
      // Temperature emits four changes in this order: TemperatureLocked, TemperatureTarget,
      // TemperatureRampRate, TemperatureLockRange.
      someChanges = temperatureState?.Map(temperatureState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewTemperatureLocked(temperatureState.Locked),
            FSharpList<Instrument.Messages.Change>.Cons(
                Instrument.Messages.Change.NewTemperatureTarget(temperatureState.Target),
                FSharpList<Instrument.Messages.Change>.Cons(
                    Instrument.Messages.Change.NewTemperatureRampRate(temperatureState.RampRate),
                    FSharpList<Instrument.Messages.Change>.Cons(
                        Instrument.Messages.Change.NewTemperatureLockRange(temperatureState.LockRange),
                        FSharpList<Instrument.Messages.Change>.Empty))));
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var correlatorState = State.getCorrelatorState.Invoke(state);
      // The correlator block emits a single IntegrationTime change, taken directly from the
      // property.
      someChanges = correlatorState?.Map(correlatorState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewCorrelatorIntegrationTime(correlatorState.IntegrationTime),
            FSharpList<Instrument.Messages.Change>.Empty);
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var doorState = State.getDoorState.Invoke(state);
      // The door block emits one DoorClosed change holding the Closed flag exactly as the state
      // reports it.
      someChanges = doorState?.Map(doorState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewDoorClosed(doorState.Closed),
            FSharpList<Instrument.Messages.Change>.Empty);
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var motorDoorState = State.getMotorDoorState.Invoke(state);
      // The motor door block emits the MotorDoorState value unchanged as a single MotorDoorState
      // change.
      someChanges = motorDoorState?.Map(motorDoorState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewMotorDoorState(motorDoorState.MotorDoorState),
            FSharpList<Instrument.Messages.Change>.Empty);
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var cuvetteState = State.getCuvetteState.Invoke(state);
      // The cuvette block emits a single CuvetteId change, passing the CuvetteId property through
      // unchanged.
      someChanges = cuvetteState?.Map(cuvetteState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewCuvetteId(cuvetteState.CuvetteId),
            FSharpList<Instrument.Messages.Change>.Empty);
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var controlState = State.getControlState.Invoke(state);
      // The whole ControlClients array becomes one change, not one change per client. An empty
      // array still yields exactly one ControlClients entry.
      someChanges = controlState?.Map(controlState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewControlClients(controlState.ControlClients),
            FSharpList<Instrument.Messages.Change>.Empty);
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var powerButtonState = State.getPowerButtonState.Invoke(state);
      // The power button block emits one PowerButtonReleased change from the matching flag.
      someChanges = powerButtonState?.Map(powerButtonState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewPowerButtonReleased(powerButtonState.PowerButtonReleased),
            FSharpList<Instrument.Messages.Change>.Empty);
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var networkState = State.getNetworkState.Invoke(state);
      // Network emits four changes in this order: IPAddress, SubnetMask, DHCPEnabled, Port. All
      // values are forwarded unchanged, and no check is made that the address strings are well
      // formed.
      someChanges = networkState?.Map(networkState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewIPAddress(networkState.IPAddress),
            FSharpList<Instrument.Messages.Change>.Cons(
                Instrument.Messages.Change.NewSubnetMask(networkState.SubnetMask),
                FSharpList<Instrument.Messages.Change>.Cons(
                    Instrument.Messages.Change.NewDHCPEnabled(networkState.DHCPEnabled),
                    FSharpList<Instrument.Messages.Change>.Cons(
                        Instrument.Messages.Change.NewPort(networkState.Port),
                        FSharpList<Instrument.Messages.Change>.Empty))));
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var spModeSettingsState = State.getSPModeSettingsState.Invoke(state);
      // The SP mode settings block emits CollectionEnabled followed by USBExportEnabled.
      someChanges = spModeSettingsState?.Map(spModeSettingsState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
          Instrument.Messages.Change.NewCollectionEnabled(spModeSettingsState.CollectionEnabled),
          FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewUSBExportEnabled(spModeSettingsState.USBExportEnabled),
            FSharpList<Instrument.Messages.Change>.Empty));
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var configurationState = State.getConfigurationState.Invoke(state);
      // Unlike the other blocks, this one produces a variable-length list with one Configuration
      // change per map entry. MapModule.ToList returns the pairs in ascending key order, so the
      // output follows DaemonType ordering. Example: a map holding two daemon entries yields two
      // Configuration changes, each carrying its key and config. An empty map gives Some of an
      // empty list, which appends nothing.
      someChanges = configurationState?.Map(dls => ListModule.Map(
        FuncConvert.FromFunc<Tuple<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig>, Instrument.Messages.Change>(
          tupledArg => Instrument.Messages.Change.NewConfiguration(tupledArg.Item1, tupledArg.Item2)),
        MapModule.ToList(dls.Configuration)));

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var opticalFiberState = State.getOpticalFiberState.Invoke(state);
      // The optical fiber block emits its State value as a single OpticalFiberSwitch change.
      someChanges = opticalFiberState?.Map(opticalFiberState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewOpticalFiberSwitch(opticalFiberState.State),
            FSharpList<Instrument.Messages.Change>.Empty);
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var dlsAngleState = State.getDlsAngleState.Invoke(state);
      // The DLS angle block emits its State value as a single DlsAngleSwitch change.
      someChanges = dlsAngleState?.Map(dlsAngleState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewDlsAngleSwitch(dlsAngleState.State),
            FSharpList<Instrument.Messages.Change>.Empty);
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var electrodeState = State.getElectrodeState.Invoke(state);
      // Electrode emits three changes in this order: ElectrodeDistance, ElectrodeArea,
      // ElsPhaseFactor. The PhaseFactor property feeds the case named ElsPhaseFactor.
      someChanges = electrodeState?.Map(electrodeState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewElectrodeDistance(electrodeState.Distance),
            FSharpList<Instrument.Messages.Change>.Cons(
                Instrument.Messages.Change.NewElectrodeArea(electrodeState.Area),
                FSharpList<Instrument.Messages.Change>.Cons(
                    Instrument.Messages.Change.NewElsPhaseFactor(electrodeState.PhaseFactor),
                    FSharpList<Instrument.Messages.Change>.Empty)));
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var vaporState = State.getVaporState.Invoke(state);
      // Vapor emits VaporSensitivityLevel from Sensitivity first, then VaporDetected.
      someChanges = vaporState?.Map(vaporState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewVaporSensitivityLevel(vaporState.Sensitivity),
            FSharpList<Instrument.Messages.Change>.Cons(
                Instrument.Messages.Change.NewVaporDetected(vaporState.Detected),
                FSharpList<Instrument.Messages.Change>.Empty));
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var alarmOutSwitchState = State.getAlarmOutSwitchState.Invoke(state);
      // The alarm output block emits its State value as a single AlarmOutSwitchState change.
      someChanges = alarmOutSwitchState?.Map(alarmOutSwitchState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewAlarmOutSwitchState(alarmOutSwitchState.State),
            FSharpList<Instrument.Messages.Change>.Empty);
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var idleModeState = State.getIdleModeState.Invoke(state);
      // The idle mode block emits one IdleModeAllowed change from the Allowed flag.
      someChanges = idleModeState?.Map(idleModeState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewIdleModeAllowed(idleModeState.Allowed),
            FSharpList<Instrument.Messages.Change>.Empty);
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var leakState = State.getLeakState.Invoke(state);
      // Leaks is an option and is forwarded as it is. A state that implements ILeakState therefore
      // emits a Leak change even when Leaks is None: the presence of the interface decides whether
      // the change appears, and the value does not.
      someChanges = leakState?.Map(leakState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewLeak(leakState.Leaks),
            FSharpList<Instrument.Messages.Change>.Empty);
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var cometState = State.getCometState.Invoke(state);
      // Each flag is first wrapped in its own Comet case and then in Change.NewComet. The result
      // is three Comet changes rather than one change with three fields, so consumers must match
      // on the inner Comet case to tell them apart. Their order is IsPresent, BadConnection,
      // NotSonicating.
      someChanges = cometState?.Map(cometState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewComet(Instrument.Messages.Comet.NewIsPresent(cometState.IsPresent)),
            FSharpList<Instrument.Messages.Change>.Cons(
                Instrument.Messages.Change.NewComet(Instrument.Messages.Comet.NewBadConnection(cometState.BadConnection)),
                FSharpList<Instrument.Messages.Change>.Cons(
                    Instrument.Messages.Change.NewComet(Instrument.Messages.Comet.NewNotSonicating(cometState.NotSonicating)),
                    FSharpList<Instrument.Messages.Change>.Empty)));
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var observerHplcState = State.getObserverHplcState.Invoke(state);
      // Observer HPLC emits seven changes in this order: PumpConnected, PumpInitialized,
      // PumpPower, FlowRatios, FlowRate, HighPressureLimit, LowPressureLimit. The FlowRatios array
      // is carried as one change, whatever its length.
      someChanges = observerHplcState?.Map(observerHplcState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewPumpConnected(observerHplcState.PumpConnected),
            FSharpList<Instrument.Messages.Change>.Cons(
                Instrument.Messages.Change.NewPumpInitialized(observerHplcState.PumpInitialized),
                FSharpList<Instrument.Messages.Change>.Cons(
                    Instrument.Messages.Change.NewPumpPower(observerHplcState.PumpPower),
                    FSharpList<Instrument.Messages.Change>.Cons(
                        Instrument.Messages.Change.NewFlowRatios(observerHplcState.FlowRatios),
                        FSharpList<Instrument.Messages.Change>.Cons(
                            Instrument.Messages.Change.NewFlowRate(observerHplcState.FlowRate),
                            FSharpList<Instrument.Messages.Change>.Cons(
                                Instrument.Messages.Change.NewHighPressureLimit(observerHplcState.HighPressureLimit),
                                FSharpList<Instrument.Messages.Change>.Cons(
                                    Instrument.Messages.Change.NewLowPressureLimit(observerHplcState.LowPressureLimit),
                                    FSharpList<Instrument.Messages.Change>.Empty)))))));
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var pressurizationState = State.getPressurizationState.Invoke(state);
      // Pressurization emits eight changes. The State property maps to PressurizationState,
      // IsHardwarePresent to PressurizationHardwarePresent, the three durations and the drop
      // threshold to their own cases, then HiResBias, with Locked last as PressureLocked.
      someChanges = pressurizationState?.Map(pressurizationState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
          Instrument.Messages.Change.NewPressurizationState(pressurizationState.State),
          FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewPressurizationHardwarePresent(pressurizationState.IsHardwarePresent),
            FSharpList<Instrument.Messages.Change>.Cons(
              Instrument.Messages.Change.NewPressurizationDuration(pressurizationState.PressurizationDuration),
              FSharpList<Instrument.Messages.Change>.Cons(
                Instrument.Messages.Change.NewEquilibrationDuration(pressurizationState.EquilibrationDuration),
                FSharpList<Instrument.Messages.Change>.Cons(
                  Instrument.Messages.Change.NewLeakCheckDuration(pressurizationState.LeakCheckDuration),
                  FSharpList<Instrument.Messages.Change>.Cons(
                    Instrument.Messages.Change.NewPressureDropThreshold(pressurizationState.PressureDropThreshold),
                    FSharpList<Instrument.Messages.Change>.Cons(
                      Instrument.Messages.Change.NewHiResBias(pressurizationState.HiResBias),
                      FSharpList<Instrument.Messages.Change>.Cons(
                        Instrument.Messages.Change.NewPressureLocked(pressurizationState.Locked),
                        FSharpList<Instrument.Messages.Change>.Empty))))))));
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var autoInjection = State.getAutoInjectionState.Invoke(state);
      // The auto injection block emits one AutoInjectionCount change carrying InjectionCount
      // unchanged.
      someChanges = autoInjection?.Map(autoInjection =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewAutoInjectionCount(autoInjection.InjectionCount),
            FSharpList<Instrument.Messages.Change>.Empty);
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var elsDetectorState = State.getElsDetectorState.Invoke(state);
      // The ELS detector block emits one ElsDetectorSaturated change from IsSaturated.
      someChanges = elsDetectorState?.Map(elsDetectorState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewElsDetectorSaturated(elsDetectorState.IsSaturated),
            FSharpList<Instrument.Messages.Change>.Empty);
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var fwCommunicationError = State.getFwCommunicationError.Invoke(state);
      // As with leaks, Error is an option forwarded as it is. A state implementing
      // IFwCommunicationError always produces a FwCommunicationError change, including one
      // carrying None.
      someChanges = fwCommunicationError?.Map(fwCommunicationError =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewFwCommunicationError(fwCommunicationError.Error),
            FSharpList<Instrument.Messages.Change>.Empty);
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      var stageState = State.getStageState.Invoke(state);
      // Stage comes last and emits WellPosition, WellCount, StageMoving, then CameraPosition.
      // WellPosition and CameraPosition share one type, so only the Change case tells them apart.
      someChanges = stageState?.Map(stageState =>
      {
        return FSharpList<Instrument.Messages.Change>.Cons(
            Instrument.Messages.Change.NewWellPosition(stageState.WellPosition),
            FSharpList<Instrument.Messages.Change>.Cons(
              Instrument.Messages.Change.NewWellCount(stageState.WellCount),
              FSharpList<Instrument.Messages.Change>.Cons(
                Instrument.Messages.Change.NewStageMoving(stageState.StageMoving),
                FSharpList<Instrument.Messages.Change>.Cons(
                  Instrument.Messages.Change.NewCameraPosition(stageState.CameraPosition),
                  FSharpList<Instrument.Messages.Change>.Empty))));
      });

      changes = someChanges == null ? FSharpList<Instrument.Messages.Change>.Empty : someChanges.Value;
      listCollector.AddMany(changes);

      // Passing the empty list adds nothing. AddManyAndClose then finishes the collector and
      // returns everything appended above. ListCollector is a struct, so it must stay this single
      // local variable: copying it would split the accumulated list between the copies.
      return listCollector.AddManyAndClose(FSharpList<Instrument.Messages.Change>.Empty);
    }

    // Written from their callers below: a sub-state is the state object itself seen through one
    // of the sub-state interfaces.
    internal static bool hasSubState<T>(State.IState state) => state is T;
    /// <summary>
    /// A type test with pattern binding. On success, Some wraps the same object typed as T. On
    /// failure the result is null, which F# sees as None. hasSubState, just above, gives the
    /// matching answer as a bool without allocating an option.
    /// </summary>
    internal static FSharpOption<T> getSubState<T>(State.IState state) => state is T sub ? FSharpOption<T>.Some(sub) : null;

    /// <summary>
    /// Each property holds one FSharpFunc, created once when the class is initialized. F# code can
    /// apply it directly to a state, and getAllChanges calls Invoke on the same instance. Each
    /// has/get pair tests the same interface, so hasX returns true exactly when getX returns Some.
    /// </summary>
    public static FSharpFunc<State.IState, bool> hasStartupState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IStartupState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IStartupState>> getStartupState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IStartupState>>(state => getSubState<IStartupState>(state));
    public static FSharpFunc<State.IState, bool> hasLaserState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<ILaserState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.ILaserState>> getLaserState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.ILaserState>>(state => getSubState<ILaserState>(state));
    public static FSharpFunc<State.IState, bool> hasAttenuationState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IAttenuationState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IAttenuationState>> getAttenuationState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IAttenuationState>>(state => getSubState<IAttenuationState>(state));
    public static FSharpFunc<State.IState, bool> hasTemperatureState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<ITemperatureState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.ITemperatureState>> getTemperatureState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.ITemperatureState>>(state => getSubState<ITemperatureState>(state));
    public static FSharpFunc<State.IState, bool> hasCorrelatorState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<ICorrelatorState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.ICorrelatorState>> getCorrelatorState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.ICorrelatorState>>(state => getSubState<ICorrelatorState>(state));
    public static FSharpFunc<State.IState, bool> hasDoorState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IDoorState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IDoorState>> getDoorState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IDoorState>>(state => getSubState<IDoorState>(state));
    public static FSharpFunc<State.IState, bool> hasMotorDoorState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IMotorDoorState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IMotorDoorState>> getMotorDoorState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IMotorDoorState>>(state => getSubState<IMotorDoorState>(state));
    public static FSharpFunc<State.IState, bool> hasCuvetteState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<ICuvetteState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.ICuvetteState>> getCuvetteState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.ICuvetteState>>(state => getSubState<ICuvetteState>(state));
    public static FSharpFunc<State.IState, bool> hasControlState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IControlState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IControlState>> getControlState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IControlState>>(state => getSubState<IControlState>(state));
    public static FSharpFunc<State.IState, bool> hasPowerButtonState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IPowerButtonState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IPowerButtonState>> getPowerButtonState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IPowerButtonState>>(state => getSubState<IPowerButtonState>(state));
    public static FSharpFunc<State.IState, bool> hasNetworkState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<INetworkState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.INetworkState>> getNetworkState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.INetworkState>>(state => getSubState<INetworkState>(state));
    public static FSharpFunc<State.IState, bool> hasSPModeSettingsState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<ISPModeSettingsState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.ISPModeSettingsState>> getSPModeSettingsState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.ISPModeSettingsState>>(state => getSubState<ISPModeSettingsState>(state));
    /// <summary>
    /// The configuration accessor tests only for the interface. hasConfigurationState is true even
    /// when the map inside is empty, although getAllChanges then emits no Configuration change for
    /// it.
    /// </summary>
    public static FSharpFunc<State.IState, bool> hasConfigurationState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IConfigurationState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IConfigurationState>> getConfigurationState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IConfigurationState>>(state => getSubState<IConfigurationState>(state));
    public static FSharpFunc<State.IState, bool> hasOpticalFiberState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IOpticalFiberState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IOpticalFiberState>> getOpticalFiberState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IOpticalFiberState>>(state => getSubState<IOpticalFiberState>(state));
    public static FSharpFunc<State.IState, bool> hasAlarmOutSwitchState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IAlarmOutSwitchState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IAlarmOutSwitchState>> getAlarmOutSwitchState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IAlarmOutSwitchState>>(state => getSubState<IAlarmOutSwitchState>(state));
    public static FSharpFunc<State.IState, bool> hasDlsAngleState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IDlsAngleState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IDlsAngleState>> getDlsAngleState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IDlsAngleState>>(state => getSubState<IDlsAngleState>(state));
    public static FSharpFunc<State.IState, bool> hasPressurizationState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IPressurizationState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IPressurizationState>> getPressurizationState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IPressurizationState>>(state => getSubState<IPressurizationState>(state));
    public static FSharpFunc<State.IState, bool> hasElectrodeState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IElectrodeState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IElectrodeState>> getElectrodeState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IElectrodeState>>(state => getSubState<IElectrodeState>(state));
    public static FSharpFunc<State.IState, bool> hasVaporState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IVaporState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IVaporState>> getVaporState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IVaporState>>(state => getSubState<IVaporState>(state));
    public static FSharpFunc<State.IState, bool> hasIdleModeState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IIdleModeState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IIdleModeState>> getIdleModeState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IIdleModeState>>(state => getSubState<IIdleModeState>(state));
    public static FSharpFunc<State.IState, bool> hasLeakState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<ILeakState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.ILeakState>> getLeakState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.ILeakState>>(state => getSubState<ILeakState>(state));
    public static FSharpFunc<State.IState, bool> hasCometState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<ICometState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.ICometState>> getCometState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.ICometState>>(state => getSubState<ICometState>(state));
    public static FSharpFunc<State.IState, bool> hasAutoInjectionState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IAutoInjectionState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IAutoInjectionState>> getAutoInjectionState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IAutoInjectionState>>(state => getSubState<IAutoInjectionState>(state));
    public static FSharpFunc<State.IState, bool> hasObserverHplcState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IObserverHplcState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IObserverHplcState>> getObserverHplcState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IObserverHplcState>>(state => getSubState<IObserverHplcState>(state));
    public static FSharpFunc<State.IState, bool> hasElsDetectorState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IElsDetectorState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IElsDetectorState>> getElsDetectorState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IElsDetectorState>>(state => getSubState<IElsDetectorState>(state));
    public static FSharpFunc<State.IState, bool> hasStageState { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IStageState>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IStageState>> getStageState { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IStageState>>(state => getSubState<IStageState>(state));
    /// <summary>
    /// The error accessor follows the same pattern. hasFwCommunicationError is true even when the
    /// contained Error is None, because it tests only for the interface.
    /// </summary>
    public static FSharpFunc<State.IState, bool> hasFwCommunicationError { get; } = FuncConvert.FromFunc<State.IState, bool>(state => hasSubState<IFwCommunicationError>(state));
    public static FSharpFunc<State.IState, FSharpOption<State.IFwCommunicationError>> getFwCommunicationError { get; } = FuncConvert.FromFunc<State.IState, FSharpOption<State.IFwCommunicationError>>(state => getSubState<IFwCommunicationError>(state));

    public interface IAlarmOutSwitchState
    {
      TORRETO.DynamoCore.Daemon.DaemonTypes.AlarmOutSwitchState State { get; }
    }

    /// <summary>
    /// Implementing this interface makes getAllChanges emit seven changes. Adding a member here
    /// adds no change unless the attenuation block in getAllChanges is extended as well.
    /// </summary>
    public interface IAttenuationState
    {
      Messages.AutoAttenuationState AutoAttenuationState { get; }
      double Level { get; }
      int LowerTarget { get; }
      int LowerThreshold { get; }
      int UpperTarget { get; }
      int UpperThreshold { get; }
      TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride AAOverride { get; }
    }

    public interface IAutoInjectionState
    {
      int InjectionCount { get; }

    }
    /// <summary>
    /// getAllChanges turns these three flags into three separate Comet-wrapped changes, not one
    /// combined change.
    /// </summary>
    public interface ICometState
    {
      bool IsPresent { get; }
      bool BadConnection { get; }
      bool NotSonicating { get; }
    }

    /// <summary>
    /// The map is keyed by DaemonType, so each daemon type holds at most one config. getAllChanges
    /// emits one Configuration change per key.
    /// </summary>
    public interface IConfigurationState
    {
      Microsoft.FSharp.Collections.FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonConfig> Configuration { get; }
    }

    /// <summary>
    /// The array is handed to a single ControlClients change in getAllChanges, whatever its length.
    /// </summary>
    public interface IControlState
    {
      TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient[] ControlClients { get; }
    }

    public interface ICorrelatorState
    {
      double IntegrationTime { get; }

    }
    public interface ICuvetteState
    {
      CuvetteId.yz CuvetteId { get; }
    }

    public interface IDlsAngleState
    {
      TORRETO.DynamoCore.Daemon.DaemonTypes.DlsAngle State { get; }
    }

    /// <summary>
    /// Closed becomes the only change of the door block in getAllChanges.
    /// </summary>
    public interface IDoorState
    {
      bool Closed { get; }
    }

    public interface IElectrodeState
    {
      double Distance { get; }
      double Area { get; }
      double PhaseFactor { get; }
    }

    public interface IElsDetectorState
    {
      bool IsSaturated { get; }
    }

    /// <summary>
    /// Error is optional. getAllChanges forwards it unchanged, so the interface's presence, not a
    /// Some value, is what produces the change.
    /// </summary>
    public interface IFwCommunicationError
    {
      Microsoft.FSharp.Core.FSharpOption<string> Error { get; }
    }

    public interface IHplcConnectState
    {
      Messages.HplcConnectRunningStatus RunningStatus { get; }
    }

    public interface IIdleModeState
    {
      bool Allowed { get; }
    }

    public interface ILaserState
    {
      bool Enabled { get; }
      double Power { get; }
      bool DitherEnabled { get; }
      bool ConstantCurrentMode { get; }
    }

    /// <summary>
    /// Leaks is optional and forwarded unchanged, so a Leak change appears even when it holds None.
    /// </summary>
    public interface ILeakState
    {
      Microsoft.FSharp.Core.FSharpOption<Messages.LeaksDetected> Leaks { get; }
    }

    public interface IMotorDoorState
    {
      PlateTypes.MotorDoorState MotorDoorState { get; }
    }

    /// <summary>
    /// All four values become their own changes in getAllChanges, in the order IPAddress,
    /// SubnetMask, DHCPEnabled, Port.
    /// </summary>
    public interface INetworkState
    {
      string IPAddress { get; }
      string SubnetMask { get; }
      bool DHCPEnabled { get; }
      int Port { get; }
    }

    /// <summary>
    /// getAllChanges reads all seven members. FlowRatios stays one array inside one change rather
    /// than one change per ratio.
    /// </summary>
    public interface IObserverHplcState
    {
      bool PumpConnected { get; }
      bool PumpInitialized { get; }
      TORRETO.DynamoCore.Daemon.DaemonTypes.PumpPowerState PumpPower { get; }
      double[] FlowRatios { get; }
      double FlowRate { get; }
      double HighPressureLimit { get; }
      double LowPressureLimit { get; }
    }

    public interface IOpticalFiberState
    {
      TORRETO.DynamoCore.Daemon.DaemonTypes.OpticalFiberState State { get; }
    }

    public interface IPowerButtonState
    {
      bool PowerButtonReleased { get; }
    }

    /// <summary>
    /// Two members map to changes with different names: State becomes PressurizationState and
    /// Locked becomes PressureLocked. The durations, threshold and bias keep their own names.
    /// </summary>
    public interface IPressurizationState
    {
      TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState State { get; }
      bool IsHardwarePresent { get; }
      double PressurizationDuration { get; }
      double EquilibrationDuration { get; }
      double LeakCheckDuration { get; }
      double PressureDropThreshold { get; }
      double HiResBias { get; }
      bool Locked { get; }
    }

    public interface ISPModeSettingsState
    {
      bool CollectionEnabled { get; }
      bool USBExportEnabled { get; }
    }

    /// <summary>
    /// WellPosition and CameraPosition share the WellPosition type. Only the Change case chosen in
    /// getAllChanges distinguishes them.
    /// </summary>
    public interface IStageState
    {
      PlateTypes.WellCount WellCount { get; }
      PlateTypes.WellPosition WellPosition { get; }
      bool StageMoving { get; }
      PlateTypes.WellPosition CameraPosition { get; }
    }

    /// <summary>
    /// getAllChanges emits these two flags first, as StartingUp then StartupFailed, ahead of every
    /// other sub-state.
    /// </summary>
    public interface IStartupState
    {
      bool Starting { get; }
      bool Failed { get; }
    }

    /// <summary>
    /// The root type that every accessor accepts. Sub-states are other interfaces implemented by
    /// the same object, not properties reached through this one.
    /// </summary>
    public interface IState
    {
      /// <summary>
      /// Takes one Change, the same type getAllChanges produces, and returns an optional IState.
      /// </summary>
      Microsoft.FSharp.Core.FSharpOption<State.IState> Update(Messages.Change p0);
    }

    /// <summary>
    /// getAllChanges emits four temperature changes, starting with TemperatureLocked ahead of
    /// Target.
    /// </summary>
    public interface ITemperatureState
    {
      double Target { get; }
      double RampRate { get; }
      bool Locked { get; }
      double Minimum { get; }
      double Maximum { get; }
      double LockRange { get; }
    }

    /// <summary>
    /// Sensitivity is emitted as VaporSensitivityLevel before Detected in getAllChanges.
    /// </summary>
    public interface IVaporState
    {
      TORRETO.DynamoCore.Daemon.DaemonTypes.VaporSensitivity Sensitivity { get; }
      bool Detected { get; }
    }
  }
}
