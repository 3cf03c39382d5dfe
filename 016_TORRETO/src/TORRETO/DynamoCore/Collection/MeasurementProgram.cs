/*
 * Builds the instrument setting lists and the per-measurement workflow steps for a measurement
 * program that always collects DLS data, adds ELS data when ELS parameters are given, and always
 * requests pressurization data. makeSettings and makePostCollectionSettings turn the user
 * parameters into ordered setting lists for before and after collection. collectMeasurement turns
 * one zero-based measurement index into a workflow action that logs, reports progress and asks the
 * workflow actions to collect the data. CollectAllMeasurements maps CollectAndSendMeasurement over
 * indices 0 to numberOfMeasurements - 1, and SendCollectionResult wraps each result and sends it
 * to the collection data receiver. The reporter classes hold the progress actor and forward a
 * fixed message each time they are invoked, while dlsElsSimultanous and dlsElsSeparate both hand
 * off to Common.measurementProgram and differ only in the callback object they pass.
 */
namespace TORRETO.DynamoCore.Collection {
  using System;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static partial class MeasurementProgram {
    /// <summary>
    /// Reads the logger held by Startup.MeasurementProgram on every access, so everything logged in
    /// this module goes to that logger.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::NLog.Logger log {
      get {
        return TORRETO.DynamoCore.Collection.Startup.MeasurementProgram.logger;
      }
    }
    /// <summary>
    /// Builds the pre-collection setting list from the user parameters and, when present, the bjo
    /// capabilities; entries appear in the order they are added here, and Close returns them in
    /// that order.
    /// </summary>
    internal static global::Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings> makeSettings(MeasurementTypes.MeasurementParameters parameters) {
      // Collects setting entries in insertion order; starts empty and is turned into an immutable
      // list by Close at the end.
      global::Microsoft.FSharp.Core.CompilerServices.ListCollector<InstrumentSettings.Settings> settings = default;
      // Measurement types are gathered separately so they can be closed into a single laser dither
      // entry after all optional types are known.
      global::Microsoft.FSharp.Core.CompilerServices.ListCollector<global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.MeasurementType> measurementTypes = default;
      // Laser enable is always the first entry of the returned list.
      settings.Add(InstrumentSettings.Settings.NewLaserEnabled(true));
      // DLS is always present, so the dither list is never empty.
      measurementTypes.Add(global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.MeasurementType.Dls);
      // SLS molar mass is included only when its parameters are Some.
      if ((object)parameters.userParameters.slsParameters.MolarMassParams != null) {
        measurementTypes.Add(global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.MeasurementType.NewSls(global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.SlsMeasurement.MolarMass));
      } else {
      }
      // SLS particle concentration is checked independently, so both SLS types can be present
      // together.
      if ((object)parameters.userParameters.slsParameters.ParticleConcentrationParams != null) {
        measurementTypes.Add(global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.MeasurementType.NewSls(global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.SlsMeasurement.ParticleConcentration));
      } else {
      }
      // ELS parameters being Some adds ELS to the dither list and also steers the attenuation mode
      // and DLS angle choice below.
      if ((object)parameters.userParameters.elsParameters != null) {
        measurementTypes.Add(global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.MeasurementType.Els);
      } else {
      }
      // Example: with molar mass and ELS parameters set but no particle concentration, the dither
      // list is [Dls; Sls MolarMass; Els]; the dither setting is wrapped in SetOnly.
      settings.Add(InstrumentSettings.Settings.NewSetOnly(InstrumentSettings.Settings.NewLaserDither(global::TORRETO.DynamoCore.Instrument.Control.InstrumentActions.DitherState.NewMeasurements(measurementTypes.Close()))));
      // A temperature target is added for every lock mode except CurrentTemperature; with that
      // mode the list has no temperature entry at all.
      if (!(parameters.userParameters.temperatureLock).Equals(global::TORRETO.DynamoCore.Common.UserParameters.TemperatureLock.CurrentTemperature)) {
        settings.Add(InstrumentSettings.Settings.NewTemperatureTarget(parameters.userParameters.temperature));
      } else {
      }
      // Mode choice by case: ELS and SLS both set gives SlsDls, ELS alone gives Els, SLS alone
      // gives SlsDls, neither gives DlsOnly; the `&` evaluates both sides, which is harmless as
      // neither has side effects.
      settings.Add(InstrumentSettings.Settings.NewAutoAttenuationMode(((object)parameters.userParameters.elsParameters != null) & (parameters.userParameters.slsParameters.HasParameters) ? global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride.SlsDls : (((object)parameters.userParameters.elsParameters != null) ? global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride.Els : (parameters.userParameters.slsParameters.HasParameters ? global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride.SlsDls : global::TORRETO.DynamoCore.Daemon.DaemonTypes.AutoAttenuationOverride.DlsOnly))));
      // Auto attenuation is always enabled, after its mode has been set.
      settings.Add(InstrumentSettings.Settings.NewAutoAttenuationEnabled(true));
      {
        // When bjo is None, no DLS angle, optical fiber or constant current entry is added, so the
        // list ends with auto attenuation enabled.
        var matchValue = parameters.bjo;
        if (null != matchValue) {
          var capabilities = matchValue.Value;
          // The dlsAngle capability takes precedence; the optical switch is only considered when
          // it is false.
          if (capabilities.dlsAngle) {
            // The angle state depends on the cuvette and on whether ELS is requested, so the same
            // cuvette can give different states with and without ELS.
            var dlsAngleState = Private.getDlsAngleFromCuvetteType(parameters.userParameters.cuvette, (object)parameters.userParameters.elsParameters != null);
            settings.Add(InstrumentSettings.Settings.NewDlsAngleState(dlsAngleState));
          } else {
            if (capabilities.opticalSwitch) {
              // Sets the optical fiber to not external.
              settings.Add(InstrumentSettings.Settings.NewOpticalFiberExternal(false));
            } else {
            }
          }
          // Instruments with the els capability always get constant current mode on; otherwise it
          // is on only when no SLS parameters are given, e.g. a molar mass run on such an
          // instrument gets false.
          if (capabilities.els) {
            settings.Add(InstrumentSettings.Settings.NewConstantCurrentMode(true));
          } else {
            settings.Add(InstrumentSettings.Settings.NewConstantCurrentMode(!parameters.userParameters.slsParameters.HasParameters));
          }
        } else {
        }
      }
      // Freezes the collected entries into the returned list.
      return settings.Close();
    }
    /// <summary>
    /// Builds the settings applied after collection; every entry is optional, so with laser kept
    /// on, no post-collection set point and no pressurize flag the list is empty.
    /// </summary>
    internal static global::Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings> makePostCollectionSettings(MeasurementTypes.MeasurementParameters parameters) {
      global::Microsoft.FSharp.Core.CompilerServices.ListCollector<InstrumentSettings.Settings> settings = default;
      // Laser off comes first when requested, ahead of any temperature change.
      if (parameters.userParameters.disableLaser) {
        settings.Add(InstrumentSettings.Settings.NewLaserEnabled(false));
      } else {
      }
      // The post-collection set point is optional; when None no temperature entry is added.
      if ((object)parameters.userParameters.postCollectionSetPoint != null) {
        double temperature = parameters.userParameters.postCollectionSetPoint.Value;
        settings.Add(InstrumentSettings.Settings.NewTemperatureTarget(temperature));
      } else {
      }
      // Pressurize adds a Flush pressurization state as the last entry.
      if (parameters.userParameters.pressurize) {
        settings.Add(InstrumentSettings.Settings.NewPressurizationState(global::TORRETO.DynamoCore.Daemon.DaemonTypes.PressureState.Flush));
      } else {
      }
      return settings.Close();
    }
    /// <summary>
    /// Assembles the ELS collection parameters from the user ELS settings, the optional bji values
    /// and the optional electrode state; unitVar is not used, and the result is always Some.
    /// </summary>
    internal static global::Microsoft.FSharp.Core.FSharpOption<CollectElsData.ElsCollectionParameters> makeElsCollectionParameters(MeasurementTypes.MeasurementParameters parameters, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IElectrodeState> electrodeInfo, global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz cuvetteId, global::Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Common.UserParameters.ElsParameters> arg, global::Microsoft.FSharp.Core.Unit unitVar) {
      // arg must be Some; collectMeasurement only calls this when elsParameters is non-null.
      var elsParameters = arg.Value;
      var collectionPeriod = (uint)elsParameters.elsCollectionPeriod;
      var fieldFrequency = elsParameters.electricFieldFrequency;
      // Called by the ELS collection with a reading number, which the reporter ignores while
      // sending ElsReadingDone to the progress actor.
      global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit> elsReadingDone = new ElsReadingDoneReporter(progress);
      var adaptiveCollectionOn = elsParameters.adaptiveElsCollectionOn;
      var relStdErrorThreshold = elsParameters.adaptiveRelStdErrorThreshold;
      var absStdErrorThreshold = elsParameters.adaptiveAbsStdErrorThreshold;
      var maxCollectionPeriod = (uint)elsParameters.maxElsCollectionPeriod;
      // Uses the bji low conductivity threshold when bji is Some, otherwise the fixed fallback
      // 0.05.
      var lowConductivityThreshold = (object)parameters.bji != null ? parameters.bji.Value.lowConductivityThreshold : 0.05;
      // Adaptive parameters exist only when both electrodeInfo and bji are Some; otherwise None is
      // passed even if adaptiveCollectionOn is true. The thresholds appear both here and as
      // top-level fields of the result.
      var adaptiveParameters = (object)electrodeInfo != null && (object)parameters.bji != null ? new global::Microsoft.FSharp.Core.FSharpOption<ElsReadingActor.AdaptiveElsParameters>(new ElsReadingActor.AdaptiveElsParameters(0, new ElsReadingActor.ElectrodeInfo(electrodeInfo.Value.Distance, electrodeInfo.Value.Area, electrodeInfo.Value.PhaseFactor), new ElsReadingActor.SampleInfo(parameters.userParameters.solvent.refractiveIndex, parameters.userParameters.solvent.viscosity, parameters.userParameters.solvent.dielectricConstant, elsParameters.ionicStrength), new ElsReadingActor.ElsParameters(elsParameters.zetaPotentialModel, elsParameters.adaptiveRelStdErrorThreshold, elsParameters.adaptiveAbsStdErrorThreshold, parameters.bjg), new ElsReadingActor.InstParameters(parameters.bji.Value.yaw, parameters.bji.Value.pitch, parameters.bji.Value.centerFrequency), elsParameters.nominalFieldStrength, elsParameters.adaptiveFieldStrength)) : null;
      // Fields are positional; collection period and max period are the uint values converted
      // above.
      return new global::Microsoft.FSharp.Core.FSharpOption<CollectElsData.ElsCollectionParameters>(new CollectElsData.ElsCollectionParameters(collectionPeriod, fieldFrequency, cuvetteId, elsReadingDone, adaptiveCollectionOn, relStdErrorThreshold, absStdErrorThreshold, maxCollectionPeriod, adaptiveParameters, lowConductivityThreshold));
    }
    /// <summary>
    /// Builds the workflow action for one measurement with zero-based index measNum; the action
    /// yields the collected MeasurementData.
    /// </summary>
    internal static WAkka.Common.CommonActions.ActionBase<MeasurementTypes.MeasurementData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> collectMeasurement(MeasurementTypes.MeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IElectrodeState> electrodeInfo, global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz cuvetteId, global::Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress, int measNum) {
      // The log uses a one-based count, e.g. measNum 0 of 3 measurements logs "Collecting
      // measurement 1 of 3".
      log.Info(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, Tuple<int, int>>("Collecting measurement %P() of %P()", new object[]{measNum + 1, parameters.userParameters.numberOfMeasurements}, null)));
      // The progress actor receives the zero-based index, unlike the log line.
      var msg = MeasurementProgram.Progress.MeasProgress.NewMeasNum(measNum);
      progress.Tell(msg, global::Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
      var returnResult = ReturnMeasurementData.Instance;
      // The measurement name is the zero-based index as text, e.g. "2" for the third measurement.
      var measurementName = global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, int>("%P()", new object[]{measNum}, null));
      // DLS parameters use an actor name derived from "collect-N", the user acquisition count and
      // time, an acquisition reporter, a flag telling whether ELS is requested, and None for the
      // last field.
      var dlsParameters = global::Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.DlsCollectionParameters>.Some(new MeasurementTypes.DlsCollectionParameters(parameters.ActorName<string>(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, int>("collect-%P()", new object[]{measNum}, null))), parameters.userParameters.numberOfAcquisitions, parameters.userParameters.acquisitionTime, new AcqDoneReporter(progress), (object)parameters.userParameters.elsParameters != null, null));
      // ELS collection parameters are None when no ELS parameters are given, which is also the
      // guard that keeps makeElsCollectionParameters from reading a None value.
      var elsCollectionParameters = (object)parameters.userParameters.elsParameters != null ? makeElsCollectionParameters(parameters, electrodeInfo, cuvetteId, progress, parameters.userParameters.elsParameters, null) : null;
      // The pressurization actor name comes from the same "collect-N" text as the DLS actor name.
      var pressurizationActorName = parameters.ActorName<string>(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, int>("collect-%P()", new object[]{measNum}, null)));
      global::Microsoft.FSharp.Core.FSharpFunc<int, global::Microsoft.FSharp.Core.Unit> pressurizationReadingDone = new PressurizationReadingDoneReporter(progress);
      // Pressurization parameters are always Some, with a wait flag of true and a second flag set
      // when ELS is requested; binding to ReturnMeasurementData makes the action yield the
      // collected data unchanged.
      return global::WAkka.Common.CommonActions.bindBase(returnResult, wfActions.CollectMeasurement(measurementName, new CollectMeasurement.MeasurementParameters(dlsParameters, elsCollectionParameters, global::Microsoft.FSharp.Core.FSharpOption<CollectPressurizationData.PressurizationCollectionParameters>.Some(new CollectPressurizationData.PressurizationCollectionParameters(pressurizationActorName, new CollectPressurizationData.MeasurementWait(true, (object)parameters.userParameters.elsParameters != null), pressurizationReadingDone)))));
    }
    /// <summary>
    /// Runs the common measurement program with an fp instance built from the same parameters,
    /// receivers and workflow actions.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[]{1, 1, 1, 1, 1})]
    internal static WAkka.Common.CommonActions.ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> dlsElsSimultanous(global::Akka.Actor.IActorRefFactory parent, MeasurementTypes.MeasurementParameters parameters, global::Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, global::Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv) {
      return TORRETO.DynamoCore.Collection.MeasurementProgram.Common.measurementProgram(parent, parameters, recv, wfActions, new fp(parameters, recv, wfActions, collectionDataRecv));
    }
    /// <summary>
    /// Same as dlsElsSimultanous except that the common program gets a RunCollection instance as
    /// its callback.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[]{1, 1, 1, 1, 1})]
    internal static WAkka.Common.CommonActions.ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> dlsElsSeparate(global::Akka.Actor.IActorRefFactory parent, MeasurementTypes.MeasurementParameters parameters, global::Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, global::Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv) {
      return TORRETO.DynamoCore.Collection.MeasurementProgram.Common.measurementProgram(parent, parameters, recv, wfActions, new RunCollection(parameters, recv, wfActions, collectionDataRecv));
    }
    /// <summary>
    /// Continuation that wraps collected MeasurementData back into a workflow action without
    /// changing it; it holds no state, so the shared Instance is reused.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnMeasurementData : global::Microsoft.FSharp.Core.FSharpFunc<MeasurementTypes.MeasurementData, WAkka.Common.CommonActions.ActionBase<MeasurementTypes.MeasurementData,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReturnMeasurementData() : base() {
      }
      public override WAkka.Common.CommonActions.ActionBase<MeasurementTypes.MeasurementData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(MeasurementTypes.MeasurementData result) {
        return WAkka.EventSourced.actor.Return<MeasurementTypes.MeasurementData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(result);
      }
      internal static readonly ReturnMeasurementData Instance = new ReturnMeasurementData();
    }
    /// <summary>
    /// Acquisition callback for DLS collection; it keeps only the progress actor.
    /// </summary>
    [System.Serializable]
    internal sealed class AcqDoneReporter : global::Microsoft.FSharp.Core.FSharpFunc<int,Microsoft.FSharp.Core.Unit> {
      public global::Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AcqDoneReporter(global::Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress) : base() {
        this.progress = progress;
      }
      /// <summary>
      /// The acquisition number is ignored; every call sends the same AcqDone message.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(int _acqNum) {
        var msg = TORRETO.DynamoCore.Collection.MeasurementProgram.Progress.MeasProgress.AcqDone;
        // The sender is the current actor's self when called inside an actor, otherwise no sender.
        this.progress.Tell(msg, global::Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
        return null;
      }
    }
    /// <summary>
    /// ELS reading callback; each call sends ElsReadingDone regardless of the reading number.
    /// </summary>
    [System.Serializable]
    internal sealed class ElsReadingDoneReporter : global::Microsoft.FSharp.Core.FSharpFunc<int,Microsoft.FSharp.Core.Unit> {
      public global::Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ElsReadingDoneReporter(global::Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress) : base() {
        this.progress = progress;
      }
      public override Microsoft.FSharp.Core.Unit Invoke(int _arg1) {
        var msg = TORRETO.DynamoCore.Collection.MeasurementProgram.Progress.MeasProgress.ElsReadingDone;
        this.progress.Tell(msg, global::Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
        return null;
      }
    }
    /// <summary>
    /// Pressurization reading callback; each call sends PressurizationReadingDone regardless of the
    /// reading number.
    /// </summary>
    [System.Serializable]
    internal sealed class PressurizationReadingDoneReporter : global::Microsoft.FSharp.Core.FSharpFunc<int,Microsoft.FSharp.Core.Unit> {
      public global::Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PressurizationReadingDoneReporter(global::Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress) : base() {
        this.progress = progress;
      }
      public override Microsoft.FSharp.Core.Unit Invoke(int _arg2) {
        var msg = TORRETO.DynamoCore.Collection.MeasurementProgram.Progress.MeasProgress.PressurizationReadingDone;
        this.progress.Tell(msg, global::Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
        return null;
      }
    }
    /// <summary>
    /// Continuation that discards the list of unit results from mapping over all measurements and
    /// yields a single unit.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnUnitFromList : global::Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.Unit>, WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReturnUnitFromList() : base() {
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.Unit> _arg7) {
        return WAkka.EventSourced.actor.Return<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(null);
      }
      internal static readonly ReturnUnitFromList Instance = new ReturnUnitFromList();
    }
    /// <summary>
    /// Continuation that turns the unit result of a send into a unit-returning workflow action.
    /// </summary>
    [System.Serializable]
    internal sealed class ReturnUnit : global::Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>> {
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ReturnUnit() : base() {
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg6) {
        return WAkka.EventSourced.actor.Return<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(null);
      }
      internal static readonly ReturnUnit Instance = new ReturnUnit();
    }
    /// <summary>
    /// Continuation run after one measurement; it holds the per-measurement context needed to label
    /// the result.
    /// </summary>
    [System.Serializable]
    internal sealed class SendCollectionResult : global::Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementData, WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>> {
      public MeasurementTypes.MeasurementParameters parameters;
      public global::Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
      public global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IElectrodeState> electrodeInfo;
      public int measNum;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal SendCollectionResult(MeasurementTypes.MeasurementParameters parameters, global::Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IElectrodeState> electrodeInfo, int measNum) : base() {
        this.parameters = parameters;
        this.collectionDataRecv = collectionDataRecv;
        this.electrodeInfo = electrodeInfo;
        this.measNum = measNum;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(TORRETO.DynamoCore.Collection.MeasurementTypes.MeasurementData result) {
        // Wraps the data with parameters, measurement index and electrode state into a
        // MeasurementCollectionResult, nests it in CollectionData and WorkflowData, sends it to
        // collectionDataRecv, then yields unit.
        var sendResult = WAkka.Common.CommonActions.bindBase(ReturnUnit.Instance, WAkka.Common.CommonActions.send<WorkflowTypes.WorkflowData, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(this.collectionDataRecv, TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowData.NewCollectionData(WorkflowTypes.CollectionData.NewMeasurementCollectionResult(new MeasurementTypes.MeasurementCollectionResult(this.parameters, result, this.measNum, this.electrodeInfo)))));
        return sendResult;
      }
    }
    /// <summary>
    /// Per-index step used by CollectAllMeasurements; it holds everything collectMeasurement needs
    /// except the index.
    /// </summary>
    [System.Serializable]
    internal sealed class CollectAndSendMeasurement : global::Microsoft.FSharp.Core.FSharpFunc<int, WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>> {
      public MeasurementTypes.MeasurementParameters parameters;
      public WorkflowActions.IWorkflowActions wfActions;
      public global::Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
      public global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IElectrodeState> electrodeInfo;
      public global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz cuvetteId;
      public global::Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CollectAndSendMeasurement(MeasurementTypes.MeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, global::Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IElectrodeState> electrodeInfo, global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz cuvetteId, global::Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress> progress) : base() {
        this.parameters = parameters;
        this.wfActions = wfActions;
        this.collectionDataRecv = collectionDataRecv;
        this.electrodeInfo = electrodeInfo;
        this.cuvetteId = cuvetteId;
        this.progress = progress;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(int measNum) {
        // collectMeasurement runs first and its MeasurementData feeds SendCollectionResult, so
        // each result is sent with the same measNum it was collected under.
        return WAkka.Common.CommonActions.bindBase(new SendCollectionResult(this.parameters, this.collectionDataRecv, this.electrodeInfo, measNum), TORRETO.DynamoCore.Collection.MeasurementProgram.collectMeasurement(this.parameters, this.wfActions, this.electrodeInfo, this.cuvetteId, this.progress, measNum));
      }
    }
    /// <summary>
    /// Runs every measurement once the progress actor is supplied as the argument; the other
    /// context is fixed at construction.
    /// </summary>
    [System.Serializable]
    internal sealed class CollectAllMeasurements : global::Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<MeasurementProgram.Progress.MeasProgress>, WAkka.Common.CommonActions.ActionBase<Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>> {
      public MeasurementTypes.MeasurementParameters parameters;
      public WorkflowActions.IWorkflowActions wfActions;
      public global::Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
      public global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IElectrodeState> electrodeInfo;
      public global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz cuvetteId;
      [System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CollectAllMeasurements(MeasurementTypes.MeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, global::Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Instrument.State.State.IElectrodeState> electrodeInfo, global::TORRETO.DynamoCore.Instrument.State.CuvetteId.yz cuvetteId) : base() {
        this.parameters = parameters;
        this.wfActions = wfActions;
        this.collectionDataRecv = collectionDataRecv;
        this.electrodeInfo = electrodeInfo;
        this.cuvetteId = cuvetteId;
      }
      public override WAkka.Common.CommonActions.ActionBase<Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Collection.MeasurementProgram.Progress.MeasProgress> progress) {
        // Indices run from 0 to numberOfMeasurements - 1 in steps of 1, e.g. 3 gives [0; 1; 2];
        // zero or a negative count gives an empty list, so nothing is collected and the action
        // just yields unit.
        var allMeasurements = WAkka.Common.CommonActions.bindBase(ReturnUnitFromList.Instance, WAkka.EventSourced.mapList<int, Unit, WAkka.EventSourced.NoSnapshotExtra>(new CollectAndSendMeasurement(this.parameters, this.wfActions, this.collectionDataRecv, this.electrodeInfo, this.cuvetteId, progress), global::Microsoft.FSharp.Collections.SeqModule.ToList<int>(global::Microsoft.FSharp.Core.Operators.CreateSequence<int>(global::Microsoft.FSharp.Core.Operators.OperatorIntrinsics.RangeInt32(0, 1, this.parameters.userParameters.numberOfMeasurements - 1)))));
        return allMeasurements;
      }
    }
  }
}
