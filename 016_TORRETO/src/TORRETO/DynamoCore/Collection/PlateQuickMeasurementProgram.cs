/*
 * Runs a plate quick measurement as one chain of event-sourced WAkka actions. program fetches the
 * actor reference and hands control to StartCollection; each nested class is a continuation that
 * bindBase calls with the result of the previous action, and each one builds the next step. The
 * chain starts door monitoring, records whether the laser was on, applies and monitors the
 * settings from makeSettings, moves to the selected well, watches for stage movement, turns the
 * lights off when a camera is present, runs a DLS collection and sends its result on. Afterwards
 * it stops all monitoring and sets the laser back to the recorded state. The parameters, both
 * actor references, the workflow actions and the recorded laser flag are copied from each
 * continuation into the next, so every step sees the same values.
 */
namespace TORRETO.DynamoCore.Collection{
	/// <summary>
	/// Static module holding the settings builder, the entry point and the continuation classes.
	/// Each bindBase call takes the continuation first and the action that feeds it second, so a
	/// nested call runs from the innermost action outward.
	/// </summary>
	[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
	public static class PlateQuickMeasurementProgram{
		/// <summary>
		/// Builds the settings applied before collection, in a fixed order: well count, laser on,
		/// N2 purge, then the auto-attenuation flag. Only when auto-attenuation is off does it add
		/// the attenuation level and the laser power, and each of those only when present. With
		/// auto-attenuation on, the list always has four entries and any level or power is ignored.
		/// With it off, a level of Some 5 and no laser power gives five entries.
		/// </summary>
		internal static Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings> makeSettings(PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters){
			// ListCollector appends in call order, so Close returns the settings in the order they
			// are added below.
			var _listCollector=new Microsoft.FSharp.Core.CompilerServices.ListCollector<InstrumentSettings.Settings>();
			_listCollector.Add(InstrumentSettings.Settings.NewWellCount(parameters.bha.wellCount));
			// The laser is switched on for collection whatever its state was. ReadLaserState
			// records the earlier value first, and RestorePostCollectionState puts it back at the
			// end.
			_listCollector.Add(InstrumentSettings.Settings.NewLaserEnabled(true));
			// Purge follows n2AlwaysOn directly, so a false value sends an explicit disable rather
			// than leaving the setting out.
			_listCollector.Add(InstrumentSettings.Settings.NewEnableN2Purge(parameters.bha.n2AlwaysOn));
			_listCollector.Add(InstrumentSettings.Settings.NewAutoAttenuationEnabled(parameters.bha.autoAttenuationEnabled));
			// The manual attenuation values are used only when auto-attenuation is disabled. With
			// it enabled they are skipped, even if they are set.
			if(!parameters.bha.autoAttenuationEnabled){
				var attenuationLevelValue=parameters.bha.attenuationLevel;
				// A null F# option is None, so an absent attenuation level adds no entry to the
				// list.
				if(attenuationLevelValue!=null){
					var value=attenuationLevelValue;
					var x=value.Value;
					_listCollector.Add(InstrumentSettings.Settings.NewAttenuationLevel(x));
				}
				var laserPowerValue=parameters.bha.laserPower;
				// Laser power follows the same rule: None adds nothing, and Some adds a LaserPower
				// entry after any attenuation level.
				if(laserPowerValue!=null){
					var value=laserPowerValue;
					var x=value.Value;
					_listCollector.Add(InstrumentSettings.Settings.NewLaserPower(x));
				}
			}
			return _listCollector.Close();
		}
		/// <summary>
		/// Entry point. It returns the action for the whole program. getActor supplies this actor's
		/// reference, and StartCollection then begins the chain with the parameters, the message
		/// receiver, the workflow actions and the data receiver passed in here.
		/// </summary>
		[Microsoft.FSharp.Core.CompilationArgumentCounts(new int[]{1,1,1,1,1})]
		internal static WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> program(Akka.Actor.IActorRefFactory _parent,PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters,Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv){
			return WAkka.Common.CommonActions.bindBase<Akkling.ActorRefs.IActorRef<object>,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new StartCollection(parameters,recv,wfActions,collectionDataRecv),WAkka.Common.CommonActions.getActor<object,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>());
		}
		/// <summary>
		/// Function object given to List.choose in MonitorSettingsState. It maps a setting to the
		/// state element to watch. A setting for which settingToElement returns None is left out of
		/// monitoring. It holds no state, so the single shared Instance serves every call.
		/// </summary>
		[global::System.Serializable]
		internal sealed class SettingToElement:Microsoft.FSharp.Core.FSharpFunc<InstrumentSettings.Settings,Microsoft.FSharp.Core.FSharpOption<InstrumentSettings.StateElement>>{
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal SettingToElement(){
			}
			public override Microsoft.FSharp.Core.FSharpOption<InstrumentSettings.StateElement> Invoke(InstrumentSettings.Settings setting){
				return InstrumentSettings.settingToElement(setting);
			}
			internal static readonly SettingToElement Instance=new SettingToElement();
		}
		/// <summary>
		/// Last continuation of the restore step. It ignores its input and yields unit; null is the
		/// runtime value of F# unit.
		/// </summary>
		[global::System.Serializable]
		internal sealed class ReturnUnitAfterRestore:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ReturnUnitAfterRestore(){
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit unitVar){
				return WAkka.EventSourced.actor.Return<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(null);
			}
			internal static readonly ReturnUnitAfterRestore Instance=new ReturnUnitAfterRestore();
		}
		/// <summary>
		/// Runs after the restored settings have been applied and monitoring has been stopped
		/// again. It logs the list that was applied and adds no instrument action of its own.
		/// </summary>
		[global::System.Serializable]
		internal sealed class LogPostCollectionState:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			/// <summary>
			/// The settings the restore applied, kept here only so the log line can show them.
			/// </summary>
			public Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings> postCollectionSettings;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal LogPostCollectionState(Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings> postCollectionSettings){
				this.postCollectionSettings=postCollectionSettings;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg16){
				// %P() fills the captured list into the message. Zero then completes the step with
				// unit.
				Private.log.Info(Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string,Microsoft.FSharp.Core.Unit,string,string,Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings>>("Set post collection state: %P()",new object[]{postCollectionSettings},null)));
				return WAkka.EventSourced.actor.Zero<WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>();
			}
		}
		/// <summary>
		/// Yields unit once the second StopMonitoringStateAll has finished, so
		/// StopMonitoringAfterRestore completes with no value.
		/// </summary>
		[global::System.Serializable]
		internal sealed class ReturnUnitAfterStop:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ReturnUnitAfterStop(){
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg15){
				return WAkka.EventSourced.actor.Return<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(null);
			}
			internal static readonly ReturnUnitAfterStop Instance=new ReturnUnitAfterStop();
		}
		/// <summary>
		/// Runs after SetState has put the laser back. It stops all monitoring again, a second time
		/// after the stop in StopMonitoringAfterCollection, before LogPostCollectionState runs.
		/// </summary>
		[global::System.Serializable]
		internal sealed class StopMonitoringAfterRestore:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			public WorkflowActions.IWorkflowActions wfActions;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal StopMonitoringAfterRestore(WorkflowActions.IWorkflowActions wfActions){
				this.wfActions=wfActions;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg14){
				return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(PlateQuickMeasurementProgram.ReturnUnitAfterStop.Instance,wfActions.StopMonitoringStateAll());
			}
		}
		/// <summary>
		/// Puts the laser back to the state read before collection. By the time this runs,
		/// StopMonitoringAfterCollection has stopped all monitoring, so the monitors started on the
		/// collection settings are no longer active when this step changes the laser.
		/// </summary>
		[global::System.Serializable]
		internal sealed class RestorePostCollectionState:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			public WorkflowActions.IWorkflowActions wfActions;
			/// <summary>
			/// Laser-enabled flag read by getLaserState before makeSettings switched the laser on.
			/// It is carried unchanged through every continuation since ApplyInstrumentSettings.
			/// </summary>
			public bool prevLaserState;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal RestorePostCollectionState(WorkflowActions.IWorkflowActions wfActions,bool prevLaserState){
				this.wfActions=wfActions;
				this.prevLaserState=prevLaserState;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg13){
				// Only the laser setting is restored. Well count, purge, attenuation and the
				// lights switched off in DisableLights stay as the collection left them.
				var postCollectionSettings=Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings>.Cons(InstrumentSettings.Settings.NewLaserEnabled(prevLaserState),Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings>.Empty);
				var returnUnit=PlateQuickMeasurementProgram.ReturnUnitAfterRestore.Instance;
				WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> restore;
				// The list built above has exactly one entry, so this branch is the one taken. Its
				// order is SetState, then stop all monitoring, then log.
				if(postCollectionSettings.Length>0){
					restore=WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new LogPostCollectionState(postCollectionSettings),WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new StopMonitoringAfterRestore(wfActions),wfActions.SetState(postCollectionSettings)));
				}
				else{
					restore=WAkka.EventSourced.actor.Zero<WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>();
				}
				// returnUnit runs after whichever restore action was built, so this step always
				// ends with unit.
				return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(returnUnit,restore);
			}
		}
		/// <summary>
		/// Runs once the collection result has been sent. It logs the end of collection and stops
		/// all state monitoring, which covers the door, settings and stage monitors started
		/// earlier, before the restore changes the laser.
		/// </summary>
		[global::System.Serializable]
		internal sealed class StopMonitoringAfterCollection:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			public WorkflowActions.IWorkflowActions wfActions;
			/// <summary>
			/// Recorded laser flag, passed on to RestorePostCollectionState.
			/// </summary>
			public bool prevLaserState;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal StopMonitoringAfterCollection(WorkflowActions.IWorkflowActions wfActions,bool prevLaserState){
				this.wfActions=wfActions;
				this.prevLaserState=prevLaserState;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg12){
				Private.log.Info("Done Collecting measurements");
				return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new RestorePostCollectionState(wfActions,prevLaserState),wfActions.StopMonitoringStateAll());
			}
		}
		/// <summary>
		/// Receives the measurement data produced by CollectMeasurement and sends it to
		/// collectionDataRecv as collection data, bundled with the run parameters. The shutdown
		/// sequence starts only after that send action has completed.
		/// </summary>
		[global::System.Serializable]
		internal sealed class SendCollectionResult:Microsoft.FSharp.Core.FSharpFunc<MeasurementTypes.MeasurementData,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			public PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters;
			public WorkflowActions.IWorkflowActions wfActions;
			/// <summary>
			/// Receiver for the workflow data. The result is delivered here and not to recv.
			/// </summary>
			public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
			/// <summary>
			/// The same object as parameters.bha, since StartCollection passes that value as
			/// userPs.
			/// </summary>
			public TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs;
			public bool prevLaserState;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal SendCollectionResult(PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs,bool prevLaserState){
				this.parameters=parameters;
				this.wfActions=wfActions;
				this.collectionDataRecv=collectionDataRecv;
				this.userPs=userPs;
				this.prevLaserState=prevLaserState;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(MeasurementTypes.MeasurementData collectionRes){
				// CollectionInfo gets zeros for its first three values and the user's well
				// selection for the last. Only the well selection comes from this run.
				return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new StopMonitoringAfterCollection(wfActions,prevLaserState),WAkka.Common.CommonActions.send<WorkflowTypes.WorkflowData,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(collectionDataRecv,WorkflowTypes.WorkflowData.NewCollectionData(WorkflowTypes.CollectionData.NewPlateQuickMeasurementCollectionResult(new PlateQuickMeasurementTypes.PlateQuickMeasurementCollectionResult(parameters,collectionRes,new TORRETO.DynamoCore.Common.Plates.CollectionInfo(0,0,0,userPs.wellSelection))))));
			}
		}
		/// <summary>
		/// Callback handed to the DLS collection parameters. Each time the collection calls it with
		/// an acquisition number, it tells recv DoneCollectingDls. The number itself is ignored, so
		/// the messages do not say which acquisition finished.
		/// </summary>
		[global::System.Serializable]
		internal sealed class NotifyAcquisitionDone:Microsoft.FSharp.Core.FSharpFunc<int,Microsoft.FSharp.Core.Unit>{
			public Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal NotifyAcquisitionDone(Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv){
				this.recv=recv;
			}
			public override Microsoft.FSharp.Core.Unit Invoke(int _acqNum){
				// This runs as a plain callback and not as an action, so the message goes out with
				// an immediate Tell from the current actor context, or with no sender outside one.
				var _arg11=PlateQuickMeasurementTypes.PlateQuickMeasurementMsg.DoneCollectingDls;
				((Akkling.ActorRefs.ICanTell<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg>)recv).Tell(_arg11,Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
				return null;
			}
		}
		/// <summary>
		/// Reports progress, starts a DLS collection using the acquisition count and time from
		/// parameters.bha, and passes the resulting measurement data to SendCollectionResult.
		/// </summary>
		[global::System.Serializable]
		internal sealed class CollectDlsMeasurement:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			public PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters;
			public Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv;
			public WorkflowActions.IWorkflowActions wfActions;
			public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
			public TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs;
			public bool prevLaserState;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal CollectDlsMeasurement(PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters,Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs,bool prevLaserState){
				this.parameters=parameters;
				this.recv=recv;
				this.wfActions=wfActions;
				this.collectionDataRecv=collectionDataRecv;
				this.userPs=userPs;
				this.prevLaserState=prevLaserState;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit unitVar){
				// Built before the collection starts, so it captures the current values for the
				// result send and the shutdown that follows.
				var performCollection=new PlateQuickMeasurementProgram.SendCollectionResult(parameters,wfActions,collectionDataRecv,userPs,prevLaserState);
				// CollectingDls is told directly when this continuation runs, not through a send
				// action like the earlier progress messages. It therefore reaches recv before the
				// collection action is executed.
				var _arg10=PlateQuickMeasurementTypes.PlateQuickMeasurementMsg.CollectingDls;
				((Akkling.ActorRefs.ICanTell<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg>)recv).Tell(_arg10,Akka.Actor.ActorCell.GetCurrentSelfOrNoSender());
				Private.log.Info("Collecting quick collection measurement dls collection");
				// The measurement parameters carry only the DLS part. It is named for this
				// program, uses numberOfAcquisitions and acquisitionTime from parameters.bha, and
				// includes the callback that reports each finished acquisition to recv. The
				// remaining two arguments are null.
				return WAkka.Common.CommonActions.bindBase<MeasurementTypes.MeasurementData,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(performCollection,wfActions.CollectMeasurement("0",new CollectMeasurement.MeasurementParameters(Microsoft.FSharp.Core.FSharpOption<MeasurementTypes.DlsCollectionParameters>.Some(new MeasurementTypes.DlsCollectionParameters("plate-quick-measurement-collection",parameters.bha.numberOfAcquisitions,parameters.bha.acquisitionTime,new PlateQuickMeasurementProgram.NotifyAcquisitionDone(recv),true,Microsoft.FSharp.Core.FSharpOption<ags<bool>>.Some(new ags<bool>(false)))),null,null)));
			}
		}
		/// <summary>
		/// Logs once the top light and camera light have been switched off. It is used only in the
		/// camera branch of DisableLights.
		/// </summary>
		[global::System.Serializable]
		internal sealed class LogLightsDisabled:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal LogLightsDisabled(){
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg10){
				Private.log.Info("Disabled top light and camera light before quick measurement");
				return WAkka.EventSourced.actor.Zero<WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>();
			}
			internal static readonly LogLightsDisabled Instance=new LogLightsDisabled();
		}
		/// <summary>
		/// Switches off the top light and camera light when parameters.bhd.camera is present.
		/// Otherwise it logs at debug level and continues with an empty action, so collection
		/// proceeds in both cases.
		/// </summary>
		[global::System.Serializable]
		internal sealed class DisableLights:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			public PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters;
			public Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv;
			public WorkflowActions.IWorkflowActions wfActions;
			public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
			public TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs;
			public bool prevLaserState;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal DisableLights(PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters,Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs,bool prevLaserState){
				this.parameters=parameters;
				this.recv=recv;
				this.wfActions=wfActions;
				this.collectionDataRecv=collectionDataRecv;
				this.userPs=userPs;
				this.prevLaserState=prevLaserState;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg9){
				// Built first so that both branches below hand over to the same collection step.
				var collectDls=new PlateQuickMeasurementProgram.CollectDlsMeasurement(parameters,recv,wfActions,collectionDataRecv,userPs,prevLaserState);
				WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> disableLights;
				// The light settings are sent only when a camera is present. A null camera takes
				// the Zero branch and no light settings are sent.
				if(parameters.bhd.camera!=null){
					// Both lights are turned off in one SetState call, top light first. The log
					// step follows only after the state has been set.
					disableLights=WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(PlateQuickMeasurementProgram.LogLightsDisabled.Instance,wfActions.SetState(Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings>.Cons(InstrumentSettings.Settings.NewEnableTopLight(false),Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings>.Cons(InstrumentSettings.Settings.NewEnableCameraLight(false),Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings>.Empty))));
				}
				else{
					// This message is written when the continuation runs, before the empty action
					// is executed.
					Private.log.Debug("Camera actions not available, lights cannot be disabled");
					disableLights=WAkka.EventSourced.actor.Zero<WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>();
				}
				// collectDls runs after either branch, with the same captured values.
				return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(collectDls,disableLights);
			}
		}
		/// <summary>
		/// Starts after MoveToWell completes, so the stage motion of that move is over before this
		/// monitor is active. From here on, a stage that is moving counts as
		/// StageMovedDuringCollection.
		/// </summary>
		[global::System.Serializable]
		internal sealed class MonitorStage:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			public PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters;
			public Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv;
			public WorkflowActions.IWorkflowActions wfActions;
			public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
			public TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs;
			public bool prevLaserState;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal MonitorStage(PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters,Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs,bool prevLaserState){
				this.parameters=parameters;
				this.recv=recv;
				this.wfActions=wfActions;
				this.collectionDataRecv=collectionDataRecv;
				this.userPs=userPs;
				this.prevLaserState=prevLaserState;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg8){
				return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new PlateQuickMeasurementProgram.DisableLights(parameters,recv,wfActions,collectionDataRecv,userPs,prevLaserState),wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.StageMovedDuringCollection,Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewStageMoving(false),Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.StateElement>.Empty)));
			}
		}
		/// <summary>
		/// Moves to the well given by userPs.wellCount and userPs.wellSelection, both taken from
		/// parameters.bha. It continues with MonitorStage only once the move has completed.
		/// </summary>
		[global::System.Serializable]
		internal sealed class MoveToSelectedWell:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			public PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters;
			public Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv;
			public WorkflowActions.IWorkflowActions wfActions;
			public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
			public TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs;
			public bool prevLaserState;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal MoveToSelectedWell(PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters,Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs,bool prevLaserState){
				this.parameters=parameters;
				this.recv=recv;
				this.wfActions=wfActions;
				this.collectionDataRecv=collectionDataRecv;
				this.userPs=userPs;
				this.prevLaserState=prevLaserState;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg7){
				return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new PlateQuickMeasurementProgram.MonitorStage(parameters,recv,wfActions,collectionDataRecv,userPs,prevLaserState),wfActions.MoveToWell(userPs.wellCount,userPs.wellSelection));
			}
		}
		/// <summary>
		/// Runs once the settings are applied and monitored. It logs that, tells recv MovingToWell
		/// through a send action, and only then starts the move.
		/// </summary>
		[global::System.Serializable]
		internal sealed class NotifyMovingToWell:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			public PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters;
			public Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv;
			public WorkflowActions.IWorkflowActions wfActions;
			public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
			public TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs;
			public bool prevLaserState;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal NotifyMovingToWell(PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters,Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs,bool prevLaserState){
				this.parameters=parameters;
				this.recv=recv;
				this.wfActions=wfActions;
				this.collectionDataRecv=collectionDataRecv;
				this.userPs=userPs;
				this.prevLaserState=prevLaserState;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg6){
				Private.log.Info("Set instrument state and started monitoring");
				return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new PlateQuickMeasurementProgram.MoveToSelectedWell(parameters,recv,wfActions,collectionDataRecv,userPs,prevLaserState),WAkka.Common.CommonActions.send<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(recv,PlateQuickMeasurementTypes.PlateQuickMeasurementMsg.MovingToWell));
			}
		}
		/// <summary>
		/// Runs after SetState has applied the collection settings. It starts monitoring the state
		/// elements derived from those same settings under StateChangeError, so a later drift away
		/// from them is reported with that error.
		/// </summary>
		[global::System.Serializable]
		internal sealed class MonitorSettingsState:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			public PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters;
			public Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv;
			public WorkflowActions.IWorkflowActions wfActions;
			public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
			public TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs;
			public bool prevLaserState;
			/// <summary>
			/// The exact list applied by SetState. Monitoring is derived from it so that what is
			/// watched matches what was set.
			/// </summary>
			public Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings> settings;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal MonitorSettingsState(PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters,Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs,bool prevLaserState,Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.Settings> settings){
				this.parameters=parameters;
				this.recv=recv;
				this.wfActions=wfActions;
				this.collectionDataRecv=collectionDataRecv;
				this.userPs=userPs;
				this.prevLaserState=prevLaserState;
				this.settings=settings;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg5){
				// List.choose keeps the order and drops settings that have no state element.
				// monitoredElements can therefore be shorter than settings, down to empty.
				var monitoredElements=Microsoft.FSharp.Collections.ListModule.Choose<InstrumentSettings.Settings,InstrumentSettings.StateElement>(PlateQuickMeasurementProgram.SettingToElement.Instance,settings);
				return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new PlateQuickMeasurementProgram.NotifyMovingToWell(parameters,recv,wfActions,collectionDataRecv,userPs,prevLaserState),wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.StateChangeError,monitoredElements));
			}
		}
		/// <summary>
		/// Receives the laser flag from getLaserState, builds the collection settings, applies them
		/// with SetState and then starts monitoring them. This is where prevLaserState enters the
		/// captured values that later reach the restore.
		/// </summary>
		[global::System.Serializable]
		internal sealed class ApplyInstrumentSettings:Microsoft.FSharp.Core.FSharpFunc<bool,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			public PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters;
			public Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv;
			public WorkflowActions.IWorkflowActions wfActions;
			public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
			public TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ApplyInstrumentSettings(PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters,Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs){
				this.parameters=parameters;
				this.recv=recv;
				this.wfActions=wfActions;
				this.collectionDataRecv=collectionDataRecv;
				this.userPs=userPs;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(bool prevLaserState){
				// Built once and passed both to SetState and to MonitorSettingsState, so the
				// applied list and the monitored list are the same.
				var settings=PlateQuickMeasurementProgram.makeSettings(parameters);
				return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new PlateQuickMeasurementProgram.MonitorSettingsState(parameters,recv,wfActions,collectionDataRecv,userPs,prevLaserState,settings),wfActions.SetState(settings));
			}
		}
		/// <summary>
		/// Reads the laser-enabled flag before anything changes it. This must come before
		/// ApplyInstrumentSettings: makeSettings switches the laser on, so a later read would only
		/// ever see it enabled.
		/// </summary>
		[global::System.Serializable]
		internal sealed class ReadLaserState:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			public PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters;
			public Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv;
			public WorkflowActions.IWorkflowActions wfActions;
			public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
			public TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ReadLaserState(PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters,Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs){
				this.parameters=parameters;
				this.recv=recv;
				this.wfActions=wfActions;
				this.collectionDataRecv=collectionDataRecv;
				this.userPs=userPs;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg3){
				return WAkka.Common.CommonActions.bindBase<bool,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new PlateQuickMeasurementProgram.ApplyInstrumentSettings(parameters,recv,wfActions,collectionDataRecv,userPs),Private.getLaserState(wfActions));
			}
		}
		/// <summary>
		/// Runs once door monitoring has started. It tells recv SettingInstrumentParameters through
		/// a send action, then goes on to read the laser state.
		/// </summary>
		[global::System.Serializable]
		internal sealed class NotifySettingParameters:Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			public PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters;
			public Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv;
			public WorkflowActions.IWorkflowActions wfActions;
			public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
			public TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal NotifySettingParameters(PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters,Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv,TORRETO.DynamoCore.Common.UserParameters.PlateQuickMeasurementParameters userPs){
				this.parameters=parameters;
				this.recv=recv;
				this.wfActions=wfActions;
				this.collectionDataRecv=collectionDataRecv;
				this.userPs=userPs;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Microsoft.FSharp.Core.Unit _arg2){
				Private.log.Info("Started monitoring door");
				return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new PlateQuickMeasurementProgram.ReadLaserState(parameters,recv,wfActions,collectionDataRecv,userPs),WAkka.Common.CommonActions.send<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(recv,PlateQuickMeasurementTypes.PlateQuickMeasurementMsg.SettingInstrumentParameters));
			}
		}
		/// <summary>
		/// First step of the chain, called with the actor reference from getActor. Before any
		/// instrument setting changes, it starts monitoring that MotorDoorClosed stays true, and a
		/// breach is reported as DoorOpen.
		/// </summary>
		[global::System.Serializable]
		internal sealed class StartCollection:Microsoft.FSharp.Core.FSharpFunc<Akkling.ActorRefs.IActorRef<object>,WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
			public PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters;
			public Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv;
			public WorkflowActions.IWorkflowActions wfActions;
			public Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal StartCollection(PlateQuickMeasurementTypes.PlateQuickMeasurementParameters parameters,Akkling.ActorRefs.IActorRef<PlateQuickMeasurementTypes.PlateQuickMeasurementMsg> recv,WorkflowActions.IWorkflowActions wfActions,Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv){
				this.parameters=parameters;
				this.recv=recv;
				this.wfActions=wfActions;
				this.collectionDataRecv=collectionDataRecv;
			}
			public override WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(Akkling.ActorRefs.IActorRef<object> _arg1){
				// parameters.bha is passed on as userPs, so every later userPs field reads the
				// same values as parameters.bha.
				var parameters_=parameters.bha;
				Private.log.Info("Starting plate quick measurement collection");
				return WAkka.Common.CommonActions.bindBase<Microsoft.FSharp.Core.Unit,Microsoft.FSharp.Core.Unit,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new PlateQuickMeasurementProgram.NotifySettingParameters(parameters,recv,wfActions,collectionDataRecv,parameters_),wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.DoorOpen,Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.StateElement>.Cons(InstrumentSettings.StateElement.NewMotorDoorClosed(true),Microsoft.FSharp.Collections.FSharpList<InstrumentSettings.StateElement>.Empty)));
			}
		}
		/// <summary>
		/// Helpers shared by the continuations: the logger and the laser-state read. AutoOpen makes
		/// them reachable from the code above under the Private name.
		/// </summary>
		[Microsoft.FSharp.Core.AutoOpen]
		[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
		internal static class Private{
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
			internal static NLog.Logger log{
				get{
					return g.m.DynamoCore.Collection.PlateQuickMeasurementProgram.ass;
				}
			}
			/// <summary>
			/// Fetches the monitored instrument state and turns it into the laser-enabled flag
			/// through ExtractLaserEnabled, yielding an action of bool for ApplyInstrumentSettings.
			/// </summary>
			internal static WAkka.Common.CommonActions.ActionBase<bool,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> getLaserState(WorkflowActions.IWorkflowActions wfActions){
				return WAkka.Common.CommonActions.bindBase<TORRETO.DynamoCore.Instrument.State.State.IState,bool,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(new ExtractLaserEnabled(wfActions),wfActions.GetMonitoredState());
			}
			/// <summary>
			/// Extracts the laser part of the instrument state. If the state holds no laser
			/// information, this step terminates the workflow with a StateMissingError instead of
			/// guessing a prior laser state.
			/// </summary>
			[global::System.Serializable]
			internal sealed class ExtractLaserEnabled:Microsoft.FSharp.Core.FSharpFunc<TORRETO.DynamoCore.Instrument.State.State.IState,WAkka.Common.CommonActions.ActionBase<bool,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>{
				public WorkflowActions.IWorkflowActions wfActions;
				[global::System.Diagnostics.DebuggerNonUserCode]
				internal ExtractLaserEnabled(WorkflowActions.IWorkflowActions wfActions){
					this.wfActions=wfActions;
				}
				public override WAkka.Common.CommonActions.ActionBase<bool,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>> Invoke(TORRETO.DynamoCore.Instrument.State.State.IState state){
					var laser=TORRETO.DynamoCore.Instrument.State.State.getLaserState.Invoke(state);
					// A null option is None, meaning the state carries no laser entry.
					if(laser!=null){
						var laserValue=laser;
						var laserState=laserValue.Value;
						// Only the Enabled flag is kept. That flag is all the restore step sets
						// back.
						return WAkka.EventSourced.actor.Return<bool,WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>(laserState.Enabled);
					}
					else{
						// TerminateWorkflow is typed as an action of bool, so both branches return
						// the same action type. The error names the laser state as the missing
						// item.
						return wfActions.TerminateWorkflow<bool>(WorkflowTypes.WorkflowErrorType.NewStateMissingError("laser state"));
					}
				}
			}
		}
	}
}
