/*
 * Prepares the instrument for ELS conductivity and runs one measurement, written as nested
 * bindBase steps where each step's action runs first and its result feeds the lambda holding the
 * remaining steps. The run order is: fetch the actor, watch that the door stays closed, report
 * SettingInstrumentParameters, apply the settings from makeSettings, watch those settings for
 * changes, read the cuvette id from monitored state, report CollectingConductivity, run the
 * measurement, then send the wrapped result to the collection receiver. Calculations unwraps that
 * same result from generic collection data, and Private supplies the logger and the cuvette
 * lookup.
 */
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using NLog;
using static Akkling.ActorRefs;
using CommonActions = WAkka.Common.CommonActions;
using EventSourcedNamespace = WAkka.EventSourced;
using DaemonTypes = TORRETO.DynamoCore.Daemon.DaemonTypes;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using State = TORRETO.DynamoCore.Instrument.State.State;
using RunConductivity = TORRETO.DynamoCore.Collection.CollectElsData.RunConductivity;

namespace TORRETO.DynamoCore.Collection
{
  public static partial class ConductivityProgram
  {
    /// <summary>
    /// Create a settings object for use in the workflow
    /// </summary>
    /// <param name="parameters">parameters</param>
    internal static FSharpList<InstrumentSettings.Settings> makeSettings(ConductivityTypes.ConductivityParameters parameters) {
      //Set the initial instrumentSettings
      ListCollector<InstrumentSettings.Settings> list = new ListCollector<InstrumentSettings.Settings>();
      // The dither setting names only the ELS measurement type, and it goes into the list wrapped
      // in SetOnly rather than directly.
      var arg00 = InstrumentSettings.Settings.NewLaserDither(InstrumentActions.DitherState.NewMeasurements(ListModule.OfArray(new InstrumentActions.MeasurementType[] { InstrumentActions.MeasurementType.Els })));
      var arg10 = InstrumentSettings.Settings.NewSetOnly(arg00);
      // ListCollector keeps insertion order, so the laser enable comes first, then dither, then
      // attenuation mode and enable; the list has five entries when dlsAngle is true and four
      // otherwise.
      list.Add(InstrumentSettings.Settings.NewLaserEnabled(true));
      list.Add(arg10);
      list.Add(InstrumentSettings.Settings.NewAutoAttenuationMode(DaemonTypes.AutoAttenuationOverride.Els));
      list.Add(InstrumentSettings.Settings.NewAutoAttenuationEnabled(true));
      // Instruments without the DLS angle capability get no angle setting at all, not a default
      // one.
      if (parameters.instrumentCapabilities.dlsAngle)
      {
        list.Add(InstrumentSettings.Settings.NewDlsAngleState(DaemonTypes.DlsAngle.Backscatter));
      }
      return list.Close();
    }
    
    /// <summary>
    /// Workflow for making Conductivity measurements
    /// </summary>
    /// <param name="recv">Where to send any output. Informational only.</param>
    /// <param name="wfActions">WorkflowActions instance</param>
    /// <param name="collectionDataRecv">Where to send the final result</param>
    internal static CommonActions.ActionBase<Unit, EventSourcedNamespace.EventSourcedExtra<EventSourcedNamespace.NoSnapshotExtra>> program(ConductivityTypes.ConductivityParameters parameters, IActorRef<ConductivityTypes.ConductivityMsg> recv, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv) {
      // bindBase runs its second argument first and passes the result to its lambda, so the chain
      // reads inside-out: the trailing argument of each lambda is the step that happens before
      // that lambda's body.
      return CommonActions.bindBase(FuncConvert.FromFunc((IActorRef<object> x) =>
        {
          Private.log.Info("Starting Conductivity workflow");
          //Monitor door state
          return CommonActions.bindBase(FuncConvert.FromFunc((Unit _) =>
          {
            // Door monitoring starts before any setting is changed, so a door opening during setup
            // or measurement is raised with the DoorOpen error type.
            return CommonActions.bindBase(FuncConvert.FromFunc((Unit _) =>
            {
              //Specify system state
              var settings = makeSettings(parameters);
              // SetState runs before monitoring of these settings starts, so the watched values
              // begin from the state already applied here.
              return CommonActions.bindBase(FuncConvert.FromFunc((Unit _) =>
              {
                //Start monitoring specific state elements
                var monitoredState = ListModule.Choose(FuncConvert.FromFunc((InstrumentSettings.Settings x) => InstrumentSettings.settingToElement(x)), settings);
                // Choose keeps only settings that settingToElement maps to Some element; those
                // mapping to None are applied but not watched. The log message below runs only
                // once SetState and this monitoring have both completed.
                return CommonActions.bindBase(FuncConvert.FromFunc((Unit _) =>
                  {
                    //Set instrument state and start monitoring
                    Private.log.Info("Set instrument state and started monitoring");
                    // getCuvetteId terminates the workflow when monitored state has no cuvette
                    // entry, so this lambda runs only with a real cuvette id.
                    return CommonActions.bindBase(FuncConvert.FromFunc((TORRETO.DynamoCore.Instrument.State.CuvetteId.yz cuvetteId) =>
                      {
                        // The threshold handed to RunConductivity is elsConstants'
                        // lowConductivityThreshold, or 0.05 when elsConstants is None, which
                        // appears as null in C#.
                        return CommonActions.bindBase(FuncConvert.FromFunc((Unit _) =>
                        {
                          //Run conductivity
                          return CommonActions.bindBase(FuncConvert.FromFunc((ConductivityTypes.ConductivityResult conductivity) =>
                              {
                                // The result reaches collectionDataRecv wrapped as the
                                // ConductivityCollectionResult case, the same case
                                // performCalculations unwraps; the program itself yields unit.
                                return CommonActions.bindBase(FuncConvert.FromFunc((Unit _) => EventSourcedNamespace.actor.Return<Unit, EventSourcedNamespace.EventSourcedExtra<EventSourcedNamespace.NoSnapshotExtra>>(null)),
                                  CommonActions.send<WorkflowTypes.WorkflowData, EventSourcedNamespace.EventSourcedExtra<EventSourcedNamespace.NoSnapshotExtra>>(collectionDataRecv, WorkflowTypes.WorkflowData.NewCollectionData(WorkflowTypes.CollectionData.NewConductivityCollectionResult(new ConductivityTypes.ConductivityCollectionResult(conductivity)))));
                              }),
                              wfActions.RunConductivity(new RunConductivity.RunConductivityParameters(cuvetteId, parameters.elsConstants == null ? (double)(0.05) : parameters.elsConstants.Value.lowConductivityThreshold)));
                        }), CommonActions.send<ConductivityTypes.ConductivityMsg, EventSourcedNamespace.EventSourcedExtra<EventSourcedNamespace.NoSnapshotExtra>>(recv, ConductivityTypes.ConductivityMsg.CollectingConductivity));
                      }), Private.getCuvetteId(wfActions));
                  }), wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.StateChangeError, monitoredState));
              }), wfActions.SetState(settings));
            }), CommonActions.send<ConductivityTypes.ConductivityMsg, EventSourcedNamespace.EventSourcedExtra<EventSourcedNamespace.NoSnapshotExtra>>(recv, ConductivityTypes.ConductivityMsg.SettingInstrumentParameters));
          }), wfActions.StartMonitoringState(WorkflowTypes.WorkflowErrorType.DoorOpen,
            ListModule.OfArray(new InstrumentSettings.StateElement[] {
              InstrumentSettings.StateElement.NewDoorClosed(true)
            })));
        }), CommonActions.getActor<object, EventSourcedNamespace.EventSourcedExtra<EventSourcedNamespace.NoSnapshotExtra>>());
    }
    
    
    /// <summary>
    /// Perform any required calculations on the conductivity data
    /// </summary>
    public static class Calculations
    {
      /// <summary>
      /// Only the conductivity case of collectionData is accepted; any other case terminates the
      /// workflow with UnexpectedCollectionDataType instead of producing a result.
      /// </summary>
      internal static CommonActions.ActionBase<ConductivityTypes.ConductivityResult, EventSourcedNamespace.EventSourcedExtra<EventSourcedNamespace.NoSnapshotExtra>> performCalculations(Akka.Actor.IActorRefFactory _parent, WorkflowActions.IWorkflowActions wfActions, WorkflowTypes.CollectionData collectionData)
      {
        return CommonActions.bindBase(FuncConvert.FromFunc((IActorRef<object> x) =>
          {
            // The bound lambda returns the measurement unchanged, so the result equals the
            // unwrapped conductivity data.
            return CommonActions.bindBase(FuncConvert.FromFunc((ConductivityTypes.ConductivityResult measurement) => {
              return EventSourcedNamespace.actor.Return<ConductivityTypes.ConductivityResult, EventSourcedNamespace.EventSourcedExtra<EventSourcedNamespace.NoSnapshotExtra>>(measurement);
            }),
            collectionData.IsConductivityCollectionResult
              ? EventSourcedNamespace.actor.Return<ConductivityTypes.ConductivityResult, EventSourcedNamespace.EventSourcedExtra<EventSourcedNamespace.NoSnapshotExtra>>(((WorkflowTypes.CollectionData.ConductivityCollectionResult)collectionData).Item.data)
              : wfActions.TerminateWorkflow<ConductivityTypes.ConductivityResult>(WorkflowTypes.WorkflowErrorType.UnexpectedCollectionDataType));
          }), CommonActions.getActor<object, EventSourcedNamespace.EventSourcedExtra<EventSourcedNamespace.NoSnapshotExtra>>());
      }
      
    
    } // Closing tags for module Calculations
    /// <summary>
    /// Private helpers
    /// </summary>
    [Microsoft.FSharp.Core.AutoOpenAttribute]
    internal static class Private
    {
      private static readonly Logger logger = LogManager.GetCurrentClassLogger();
      
      /// <summary>
      /// Gives program and the helpers one shared logger, named after this Private class by
      /// GetCurrentClassLogger.
      /// </summary>
      internal static Logger log {
        get {
          return logger;
        }
      }
      
      
      /// <summary>
      /// Reads the monitored state and takes the CuvetteId from its cuvette entry; when
      /// getCuvetteState yields None (null) the workflow terminates with
      /// StateMissingError("cuvette") rather than returning a value.
      /// </summary>
      internal static CommonActions.ActionBase<TORRETO.DynamoCore.Instrument.State.CuvetteId.yz, EventSourcedNamespace.EventSourcedExtra<EventSourcedNamespace.NoSnapshotExtra>> getCuvetteId(WorkflowActions.IWorkflowActions wfActions)
      {
        return CommonActions.bindBase(FuncConvert.FromFunc((State.IState x) => {
          return State.getCuvetteState.Invoke(x) != null
            ? EventSourcedNamespace.actor.Return<TORRETO.DynamoCore.Instrument.State.CuvetteId.yz, EventSourcedNamespace.EventSourcedExtra<EventSourcedNamespace.NoSnapshotExtra>>(State.getCuvetteState.Invoke(x).Value.CuvetteId)
            : wfActions.TerminateWorkflow<TORRETO.DynamoCore.Instrument.State.CuvetteId.yz>(WorkflowTypes.WorkflowErrorType.NewStateMissingError("cuvette"));
        }), wfActions.GetMonitoredState());
      }
      
    }
  }
}
