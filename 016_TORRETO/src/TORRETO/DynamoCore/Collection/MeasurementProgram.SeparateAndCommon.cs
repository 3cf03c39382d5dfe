/*
 * Builds the measurement collection workflow as a chain of event-sourced actions. Each class is an
 * F# function object that holds the values it captured and returns the next action in its Invoke
 * method. RunCollection starts the chain: it requires ELS parameters and then hands off to
 * StartWithElsParameters. That creates a progress child actor and passes it to
 * SeparateCollectAllMeasurements, which runs CollectNthMeasurement for each measurement number and
 * then hands off to StopProgressStep. The Common module adds helpers that read electrode and
 * cuvette state only when ELS parameters exist, plus small continuations for applying and logging
 * post-collection settings.
 */
using System;
using Akka.Actor;
using Akkling;
using ActorRefs = Akkling.ActorRefs;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using static WAkka.Common.CommonActions;
using UnitAction = WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>;
using Extra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using ElsParameters = TORRETO.DynamoCore.Common.UserParameters.ElsParameters;
using IState = TORRETO.DynamoCore.Instrument.State.State.IState;
using IElectrodeState = TORRETO.DynamoCore.Instrument.State.State.IElectrodeState;
using ICuvetteState = TORRETO.DynamoCore.Instrument.State.State.ICuvetteState;
using CuvetteId = TORRETO.DynamoCore.Instrument.State.CuvetteId.yz;

namespace TORRETO.DynamoCore.Collection;

public static partial class MeasurementProgram
{
    internal sealed partial class CollectNthMeasurement : FSharpFunc<int, UnitAction>
    {
        /// <summary>
        /// Reports the measurement number to the progress actor, then binds a CollectMeasurement
        /// action to a SendCollectionResultStep continuation that receives that measurement's data
        /// together with measNum.
        /// </summary>
        public override UnitAction Invoke(int measNum)
        {
            // measNum is zero-based, so it is logged one-based: index 0 of 3 appears as "1 of 3".
            log.Info($"Collecting measurement {measNum + 1} of {parameters.userParameters.numberOfMeasurements}");
            // This is sent before collection starts, so the progress actor knows which measurement
            // the acquisition and pressurization notifications that follow belong to.
            Progress.MeasProgress measProgress = Progress.MeasProgress.NewMeasNum(measNum);
            ((ActorRefs.ICanTell<Progress.MeasProgress>)progress).Tell(measProgress, ActorCell.GetCurrentSelfOrNoSender());
            // The DLS and pressurization parameters get the same "collect-{measNum}" actor name
            // and the same progress actor for their notifiers. The second MeasurementParameters
            // argument is null, which is F# None, so that part of the collection is not requested.
            return bindBase<MeasurementTypes.MeasurementData, Unit, Extra>(
                new SendCollectionResultStep(parameters, collectionDataRecv, measNum),
                wfActions.CollectMeasurement(
                    measNum.ToString(),
                    new CollectMeasurement.MeasurementParameters(
                        FSharpOption<MeasurementTypes.DlsCollectionParameters>.Some(
                            new MeasurementTypes.DlsCollectionParameters(
                                parameters.ActorName<string>($"collect-{measNum}"),
                                parameters.userParameters.numberOfAcquisitions,
                                parameters.userParameters.acquisitionTime,
                                new AcqDoneNotifier(progress),
                                true,
                                null)),
                        null,
                        FSharpOption<CollectPressurizationData.PressurizationCollectionParameters>.Some(
                            new CollectPressurizationData.PressurizationCollectionParameters(
                                parameters.ActorName<string>($"collect-{measNum}"),
                                new CollectPressurizationData.MeasurementWait(true, false),
                                new PressurizationReadingDoneNotifier(progress))))));
        }
    }

    /// <summary>
    /// Continuation that runs once the progress actor exists, and runs the whole sequence of
    /// measurements against it.
    /// </summary>
    [Serializable]
    internal sealed class SeparateCollectAllMeasurements : FSharpFunc<ActorRefs.IActorRef<Progress.MeasProgress>, UnitAction>
    {
        /// <summary>
        /// The constructor stores these fields only so they can be handed on to the continuations
        /// built in Invoke.
        /// </summary>
        public MeasurementTypes.MeasurementParameters parameters;
        public ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
        public WorkflowActions.IWorkflowActions wfActions;
        public ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
        public ElsParameters elsPs;

        [System.Diagnostics.DebuggerNonUserCode]
        internal SeparateCollectAllMeasurements(MeasurementTypes.MeasurementParameters parameters, ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, ElsParameters elsPs)
        {
            this.parameters = parameters;
            this.recv = recv;
            this.wfActions = wfActions;
            this.collectionDataRecv = collectionDataRecv;
            this.elsPs = elsPs;
        }

        /// <summary>
        /// Numbers the measurements 0 through numberOfMeasurements - 1. It maps each number to a
        /// CollectNthMeasurement action and binds the resulting list of unit results to
        /// StopProgressStep, which also receives the progress actor.
        /// </summary>
        public override UnitAction Invoke(ActorRefs.IActorRef<Progress.MeasProgress> progress)
        {
            // This is an F# inclusive range with step 1, so a count of 3 gives [0; 1; 2]. A count
            // of 0 gives the empty range 0..-1, so no measurement actions run and control goes
            // straight to StopProgressStep.
            FSharpList<int> measurementNumbers = SeqModule.ToList<int>(
                Operators.CreateSequence<int>(
                    Operators.OperatorIntrinsics.RangeInt32(0, 1, parameters.userParameters.numberOfMeasurements - 1)));
            return bindBase<FSharpList<Unit>, Unit, Extra>(
                new StopProgressStep(parameters, recv, wfActions, collectionDataRecv, elsPs, progress),
                WAkka.EventSourced.mapList<int, Unit, WAkka.EventSourced.NoSnapshotExtra>(
                    new CollectNthMeasurement(parameters, wfActions, collectionDataRecv, progress),
                    measurementNumbers));
        }
    }

    /// <summary>
    /// Factory passed to createChild, so the progress actor is created as a child of the workflow's
    /// actor.
    /// </summary>
    [Serializable]
    internal sealed class SeparateCreateProgressActor : FSharpFunc<IActorRefFactory, ActorRefs.IActorRef<Progress.MeasProgress>>
    {
        public MeasurementTypes.MeasurementParameters parameters;
        public ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;

        [System.Diagnostics.DebuggerNonUserCode]
        internal SeparateCreateProgressActor(MeasurementTypes.MeasurementParameters parameters, ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv)
        {
            this.parameters = parameters;
            this.recv = recv;
        }

        public override ActorRefs.IActorRef<Progress.MeasProgress> Invoke(IActorRefFactory parent)
        {
            // The child is named "progress". The count passed is numberOfAcquisitions + 1, so 10
            // acquisitions pass 11. Its messages are converted by ToProgressMessage and forwarded
            // to recv.
            return Progress.progressActor<string>(parent, "progress", parameters, parameters.userParameters.numberOfAcquisitions + 1, ToProgressMessage.Instance, recv);
        }
    }

    /// <summary>
    /// Continuation that receives the resolved ELS parameters and starts the progress-and-collect
    /// part of the chain.
    /// </summary>
    [Serializable]
    internal sealed class StartWithElsParameters : FSharpFunc<ElsParameters, UnitAction>
    {
        public MeasurementTypes.MeasurementParameters parameters;
        public ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
        public WorkflowActions.IWorkflowActions wfActions;
        public ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;

        [System.Diagnostics.DebuggerNonUserCode]
        internal StartWithElsParameters(MeasurementTypes.MeasurementParameters parameters, ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv)
        {
            this.parameters = parameters;
            this.recv = recv;
            this.wfActions = wfActions;
            this.collectionDataRecv = collectionDataRecv;
        }

        public override UnitAction Invoke(ElsParameters elsPs)
        {
            // The progress actor has to exist before any measurement runs, because every
            // CollectNthMeasurement sends to it and gives it to its notifiers. That is why
            // createChild is the first action and SeparateCollectAllMeasurements is its
            // continuation.
            return bindBase<ActorRefs.IActorRef<Progress.MeasProgress>, Unit, Extra>(
                new SeparateCollectAllMeasurements(parameters, recv, wfActions, collectionDataRecv, elsPs),
                createChild<ActorRefs.IActorRef<Progress.MeasProgress>, Extra>(new SeparateCreateProgressActor(parameters, recv)));
        }
    }

    /// <summary>
    /// Entry continuation for a collection run. It resolves the ELS parameters from the user
    /// parameters, then continues with StartWithElsParameters.
    /// </summary>
    [Serializable]
    internal sealed class RunCollection : FSharpFunc<Unit, UnitAction>
    {
        public MeasurementTypes.MeasurementParameters parameters;
        public ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
        public WorkflowActions.IWorkflowActions wfActions;
        public ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;

        [System.Diagnostics.DebuggerNonUserCode]
        internal RunCollection(MeasurementTypes.MeasurementParameters parameters, ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv)
        {
            this.parameters = parameters;
            this.recv = recv;
            this.wfActions = wfActions;
            this.collectionDataRecv = collectionDataRecv;
        }

        public override UnitAction Invoke(Unit unitVar0)
        {
            StartWithElsParameters withEls = new StartWithElsParameters(parameters, recv, wfActions, collectionDataRecv);
            FSharpOption<ElsParameters> elsParameters = parameters.userParameters.elsParameters;
            WAkka.Common.CommonActions.ActionBase<ElsParameters, Extra> getEls;
            // An F# option that is None is null in C#, so this branch covers user parameters
            // without ELS settings.
            if (elsParameters is null)
            {
                // Without ELS parameters the run cannot go on, so the workflow is terminated with
                // InitialActionError instead of producing a value.
                getEls = wfActions.TerminateWorkflow<ElsParameters>(WorkflowTypes.WorkflowErrorType.InitialActionError);
            }
            else
            {
                // The parameters are already known, so they are wrapped in an action that returns
                // them right away.
                getEls = WAkka.EventSourced.actor.Return<ElsParameters, Extra>(elsParameters.Value);
            }
            // Both branches have the same action type, so one bind feeds either the ELS value or
            // the termination into StartWithElsParameters.
            return bindBase<ElsParameters, Unit, Extra>(withEls, getEls);
        }
    }

    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class Common
    {
        /// <summary>
        /// With ELS parameters, reads the monitored instrument state and extracts the electrode
        /// state, terminating the workflow if it is missing. Without them, returns None and does
        /// not read any state.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static WAkka.Common.CommonActions.ActionBase<FSharpOption<IElectrodeState>, Extra> getElectrodeInfo(MeasurementTypes.MeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions)
        {
            if (parameters.userParameters.elsParameters is not null)
            {
                return bindBase<IState, FSharpOption<IElectrodeState>, Extra>(new ElectrodeStateOf(wfActions), wfActions.GetMonitoredState());
            }
            return WAkka.EventSourced.actor.Return<FSharpOption<IElectrodeState>, Extra>(null);
        }

        /// <summary>
        /// Same pattern as getElectrodeInfo, but for the cuvette id: a run without ELS parameters
        /// gets CuvetteId.NoCuvette instead of reading state.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static WAkka.Common.CommonActions.ActionBase<CuvetteId, Extra> getCuvetteId(MeasurementTypes.MeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions)
        {
            if (parameters.userParameters.elsParameters is not null)
            {
                return bindBase<IState, CuvetteId, Extra>(new CuvetteIdOf(wfActions), wfActions.GetMonitoredState());
            }
            return WAkka.EventSourced.actor.Return<CuvetteId, Extra>(CuvetteId.NoCuvette);
        }

        /// <summary>
        /// Gets the workflow's own actor ref first, then passes it to StartMeasCollection along
        /// with the parameters, recv, wfActions and the doCollection continuation that performs the
        /// actual collection.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1, 1 })]
        internal static UnitAction measurementProgram(IActorRefFactory parent, MeasurementTypes.MeasurementParameters parameters, ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, FSharpFunc<Unit, UnitAction> doCollection)
        {
            return bindBase<ActorRefs.IActorRef<object>, Unit, Extra>(
                new StartMeasCollection(parameters, recv, wfActions, doCollection),
                getActor<object, Extra>());
        }

        /// <summary>
        /// Continuation for getElectrodeInfo that turns the monitored state into an electrode state
        /// or a termination.
        /// </summary>
        [Serializable]
        internal sealed class ElectrodeStateOf : FSharpFunc<IState, WAkka.Common.CommonActions.ActionBase<FSharpOption<IElectrodeState>, Extra>>
        {
            public WorkflowActions.IWorkflowActions wfActions;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ElectrodeStateOf(WorkflowActions.IWorkflowActions wfActions)
            {
                this.wfActions = wfActions;
            }

            /// <summary>
            /// A missing electrode state does not become None here. It terminates the workflow with
            /// a state-missing error tagged "electrode", so the None result from getElectrodeInfo
            /// only ever means there were no ELS parameters.
            /// </summary>
            public override WAkka.Common.CommonActions.ActionBase<FSharpOption<IElectrodeState>, Extra> Invoke(IState state)
            {
                FSharpOption<IElectrodeState> electrodeState = TORRETO.DynamoCore.Instrument.State.State.getElectrodeState.Invoke(state);
                if (electrodeState is not null)
                {
                    return WAkka.EventSourced.actor.Return<FSharpOption<IElectrodeState>, Extra>(FSharpOption<IElectrodeState>.Some(electrodeState.Value));
                }
                return wfActions.TerminateWorkflow<FSharpOption<IElectrodeState>>(WorkflowTypes.WorkflowErrorType.NewStateMissingError("electrode"));
            }
        }

        /// <summary>
        /// Continuation for getCuvetteId that takes the id out of the cuvette state.
        /// </summary>
        [Serializable]
        internal sealed class CuvetteIdOf : FSharpFunc<IState, WAkka.Common.CommonActions.ActionBase<CuvetteId, Extra>>
        {
            public WorkflowActions.IWorkflowActions wfActions;

            [System.Diagnostics.DebuggerNonUserCode]
            internal CuvetteIdOf(WorkflowActions.IWorkflowActions wfActions)
            {
                this.wfActions = wfActions;
            }

            /// <summary>
            /// If the state has no cuvette part, the workflow is terminated with a state-missing
            /// error tagged "cuvette". Otherwise only the CuvetteId field of the cuvette state is
            /// returned.
            /// </summary>
            public override WAkka.Common.CommonActions.ActionBase<CuvetteId, Extra> Invoke(IState state)
            {
                FSharpOption<ICuvetteState> cuvetteState = TORRETO.DynamoCore.Instrument.State.State.getCuvetteState.Invoke(state);
                if (cuvetteState is not null)
                {
                    return WAkka.EventSourced.actor.Return<CuvetteId, Extra>(cuvetteState.Value.CuvetteId);
                }
                return wfActions.TerminateWorkflow<CuvetteId>(WorkflowTypes.WorkflowErrorType.NewStateMissingError("cuvette"));
            }
        }

        /// <summary>
        /// Stateless wrapper that lets InstrumentSettings.settingToElement be passed around as an
        /// F# function value. The shared Instance avoids creating a new object at each use.
        /// </summary>
        [Serializable]
        internal sealed class SettingToElement : FSharpFunc<InstrumentSettings.Settings, FSharpOption<InstrumentSettings.StateElement>>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal SettingToElement()
            {
            }

            public override FSharpOption<InstrumentSettings.StateElement> Invoke(InstrumentSettings.Settings setting)
            {
                return InstrumentSettings.settingToElement(setting);
            }

            internal static readonly SettingToElement Instance = new SettingToElement();
        }

        /// <summary>
        /// Continuation that logs which post-collection settings were applied, then finishes with
        /// an empty unit action.
        /// </summary>
        [Serializable]
        internal sealed class LogPostCollectionSettings : FSharpFunc<Unit, UnitAction>
        {
            public FSharpList<InstrumentSettings.Settings> postCollectionSettings;

            [System.Diagnostics.DebuggerNonUserCode]
            internal LogPostCollectionSettings(FSharpList<InstrumentSettings.Settings> postCollectionSettings)
            {
                this.postCollectionSettings = postCollectionSettings;
            }

            public override UnitAction Invoke(Unit unit)
            {
                // The list is put into the message through its string form.
                log.Info($"Set post collection state: {postCollectionSettings}");
                return WAkka.EventSourced.actor.Zero<Extra>();
            }
        }

        /// <summary>
        /// Continuation that ignores its input and completes with unit. It is shared through the
        /// Instance singleton.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnit : FSharpFunc<Unit, UnitAction>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal ReturnUnit()
            {
            }

            public override UnitAction Invoke(Unit unit)
            {
                // F# unit is represented as null in C#, so this returns the unit value.
                return WAkka.EventSourced.actor.Return<Unit, Extra>(null);
            }

            internal static readonly ReturnUnit Instance = new ReturnUnit();
        }

        /// <summary>
        /// Continuation that applies the post-collection settings to the instrument through
        /// wfActions.SetState, then completes with unit.
        /// </summary>
        [Serializable]
        internal sealed class ApplyPostCollectionSettings : FSharpFunc<Unit, UnitAction>
        {
            public WorkflowActions.IWorkflowActions wfActions;
            public FSharpList<InstrumentSettings.Settings> postCollectionSettings;

            [System.Diagnostics.DebuggerNonUserCode]
            internal ApplyPostCollectionSettings(WorkflowActions.IWorkflowActions wfActions, FSharpList<InstrumentSettings.Settings> postCollectionSettings)
            {
                this.wfActions = wfActions;
                this.postCollectionSettings = postCollectionSettings;
            }

            public override UnitAction Invoke(Unit unit)
            {
                // SetState runs first, and ReturnUnit runs only after it has completed.
                return bindBase<Unit, Unit, Extra>(ReturnUnit.Instance, wfActions.SetState(postCollectionSettings));
            }
        }

        [Serializable]
        internal sealed partial class MeasurementStep : FSharpFunc<Unit, UnitAction>
        {
            /// <summary>
            /// These fields hold the measurement parameters and workflow actions for the
            /// measurement step. Its Invoke is declared in another part of this partial class.
            /// </summary>
            public MeasurementTypes.MeasurementParameters parameters;
            public WorkflowActions.IWorkflowActions wfActions;

            [System.Diagnostics.DebuggerNonUserCode]
            internal MeasurementStep(MeasurementTypes.MeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions)
            {
                this.parameters = parameters;
                this.wfActions = wfActions;
            }
        }
    }
}
