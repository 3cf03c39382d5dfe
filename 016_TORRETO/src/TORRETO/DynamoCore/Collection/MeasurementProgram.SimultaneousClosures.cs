/*
 * Builds the event-sourced action chain that runs a series of measurements, each collecting DLS,
 * ELS and pressurization data together, and reports their progress and results. Each class is a
 * function object that continues the chain. Control starts in fp, which fetches electrode info.
 * OnElectrodeInfo then fetches the cuvette id, and OnCuvetteId creates a child progress actor and
 * continues into the per-measurement work. fx maps CollectSingleMeasurement over the measurement
 * indices and drops the resulting list of units. Each measurement's data flows through
 * SendMeasurementResult to the collection data receiver, while the Report callbacks and the
 * measurement-number message feed the shared progress actor.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Akka.Actor;
using Akkling;
using static Akkling.ActorRefs;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka;
using WAkka.Common;
using TORRETO.DynamoCore.Common;
using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Instrument.State;
using static WAkka.Common.CommonActions;
using static WAkka.EventSourced;

namespace TORRETO.DynamoCore.Collection
{
    public static partial class MeasurementProgram
    {
        /// <summary>
        /// Converts an (int, double) pair into a MeasurementProgress collection message, and
        /// CreateProgressActor hands it to Progress.progressActor; it captures nothing, so the
        /// single Instance is reused by every caller.
        /// </summary>
        [Serializable]
        internal sealed class ToProgressMessage : FSharpFunc<Tuple<int, double>, MeasurementTypes.CollectionMsg>
        {
            internal static readonly ToProgressMessage Instance = new ToProgressMessage();

            [DebuggerNonUserCode]
            internal ToProgressMessage()
            {
            }

            /// <summary>
            /// Item1 and Item2 are passed through in order with no scaling or range check, so (3,
            /// 0.5) becomes NewMeasurementProgress(3, 0.5).
            /// </summary>
            public override MeasurementTypes.CollectionMsg Invoke(Tuple<int, double> tupledArg)
            {
                int progress = tupledArg.Item1;
                double progress2 = tupledArg.Item2;
                return MeasurementTypes.CollectionMsg.NewMeasurementProgress(progress, progress2);
            }
        }

        /// <summary>
        /// Function run with the parent actor factory to create the child actor named "progress"
        /// for a measurement series; it captures the run's parameters and the receiver of
        /// collection messages.
        /// </summary>
        [Serializable]
        internal sealed class CreateProgressActor : FSharpFunc<IActorRefFactory, IActorRef<Progress.MeasProgress>>
        {
            public MeasurementTypes.MeasurementParameters parameters;
            public IActorRef<MeasurementTypes.CollectionMsg> recv;

            [DebuggerNonUserCode]
            internal CreateProgressActor(MeasurementTypes.MeasurementParameters parameters, IActorRef<MeasurementTypes.CollectionMsg> recv)
            {
                this.parameters = parameters;
                this.recv = recv;
            }

            /// <summary>
            /// The integer given to progressActor is the ELS collection period plus the number of
            /// acquisitions plus one when ELS parameters are set, and the number of acquisitions
            /// plus one otherwise.
            /// </summary>
            public override IActorRef<Progress.MeasProgress> Invoke(IActorRefFactory parent)
            {
                IActorRefFactory parent2 = parent;
                string actorName = "progress";
                MeasurementTypes.MeasurementParameters progressParameters = parameters;
                FSharpOption<UserParameters.ElsParameters> elsParameters = parameters.userParameters.elsParameters;
                int arg;
                // A null FSharpOption is None, so this branch runs only when ELS parameters were
                // supplied.
                if (elsParameters != null)
                {
                    FSharpOption<UserParameters.ElsParameters> elsPs = elsParameters;
                    UserParameters.ElsParameters value = elsPs.Value;
                    // Example: elsCollectionPeriod 10 and numberOfAcquisitions 5 give 10 + 5 + 1 =
                    // 16; the period is cast to int before the addition.
                    arg = (int)value.elsCollectionPeriod + parameters.userParameters.numberOfAcquisitions + 1;
                }
                else
                {
                    arg = parameters.userParameters.numberOfAcquisitions + 1;
                }

                // ToProgressMessage produces CollectionMsg values, which is the message type recv
                // accepts, so the mapper and recv are passed as a matching pair.
                return Progress.progressActor<string>(parent2, actorName, progressParameters, arg, ToProgressMessage.Instance, recv);
            }
        }

        /// <summary>
        /// Third step of the chain: given the cuvette id, it first creates the progress child actor
        /// and then hands that actor to CollectAllMeasurements along with everything captured so
        /// far.
        /// </summary>
        [Serializable]
        internal sealed class OnCuvetteId : FSharpFunc<CuvetteId.yz, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public MeasurementTypes.MeasurementParameters parameters;
            public IActorRef<MeasurementTypes.CollectionMsg> recv;
            public WorkflowActions.IWorkflowActions wfActions;
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public FSharpOption<State.IElectrodeState> electrodeInfo;

            [DebuggerNonUserCode]
            internal OnCuvetteId(MeasurementTypes.MeasurementParameters parameters, IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, FSharpOption<State.IElectrodeState> electrodeInfo)
            {
                this.parameters = parameters;
                this.recv = recv;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.electrodeInfo = electrodeInfo;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(CuvetteId.yz cuvetteId)
            {
                // bindBase runs the createChild action and feeds its result, the new progress
                // actor reference, into CollectAllMeasurements, so the progress actor exists
                // before any measurement work starts.
                return CommonActions.bindBase(new CollectAllMeasurements(parameters, wfActions, collectionDataRecv, electrodeInfo, cuvetteId), CommonActions.createChild<IActorRef<Progress.MeasProgress>, EventSourcedExtra<NoSnapshotExtra>>(new CreateProgressActor(parameters, recv)));
            }
        }

        /// <summary>
        /// Second step of the chain: it receives the optional electrode state and continues by
        /// asking for the cuvette id, carrying the electrode state forward into OnCuvetteId.
        /// </summary>
        [Serializable]
        internal sealed class OnElectrodeInfo : FSharpFunc<FSharpOption<State.IElectrodeState>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public MeasurementTypes.MeasurementParameters parameters;
            public IActorRef<MeasurementTypes.CollectionMsg> recv;
            public WorkflowActions.IWorkflowActions wfActions;
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;

            [DebuggerNonUserCode]
            internal OnElectrodeInfo(MeasurementTypes.MeasurementParameters parameters, IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv)
            {
                this.parameters = parameters;
                this.recv = recv;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(FSharpOption<State.IElectrodeState> electrodeInfo)
            {
                // The electrode state may be None and is passed on unchanged;
                // CollectSingleMeasurement later leaves out adaptive ELS parameters when it is
                // absent.
                return CommonActions.bindBase(new OnCuvetteId(parameters, recv, wfActions, collectionDataRecv, electrodeInfo), Common.getCuvetteId(parameters, wfActions));
            }
        }

        /// <summary>
        /// Entry step of the chain, taking unit; it captures the run's parameters, the collection
        /// message receiver, the workflow actions and the data receiver that the later steps need.
        /// </summary>
        [Serializable]
        internal sealed class fp : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public MeasurementTypes.MeasurementParameters parameters;
            public IActorRef<MeasurementTypes.CollectionMsg> recv;
            public WorkflowActions.IWorkflowActions wfActions;
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;

            [DebuggerNonUserCode]
            internal fp(MeasurementTypes.MeasurementParameters parameters, IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv)
            {
                this.parameters = parameters;
                this.recv = recv;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit _unit)
            {
                // Electrode info is fetched before the cuvette id because OnElectrodeInfo is the
                // continuation that goes on to call Common.getCuvetteId.
                return CommonActions.bindBase(new OnElectrodeInfo(parameters, recv, wfActions, collectionDataRecv), Common.getElectrodeInfo(parameters, wfActions));
            }
        }

        /// <summary>
        /// Continuation after all measurements. Each per-measurement result is unit, so the list
        /// carries no data and the action just completes; being stateless, one Instance is shared.
        /// </summary>
        [Serializable]
        internal sealed class IgnoreMeasurementResults : FSharpFunc<FSharpList<Unit>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            internal static readonly IgnoreMeasurementResults Instance = new IgnoreMeasurementResults();

            [DebuggerNonUserCode]
            internal IgnoreMeasurementResults()
            {
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(FSharpList<Unit> _results)
            {
                // null is F#'s representation of unit, so this is the plain completed action with
                // no value.
                return actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(null);
            }
        }

        /// <summary>
        /// Continuation after one measurement result has been sent; it discards the send's unit
        /// result and finishes.
        /// </summary>
        [Serializable]
        internal sealed class IgnoreSendResult : FSharpFunc<Unit, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            internal static readonly IgnoreSendResult Instance = new IgnoreSendResult();

            [DebuggerNonUserCode]
            internal IgnoreSendResult()
            {
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(Unit _unit)
            {
                return actor.Return<Unit, EventSourcedExtra<NoSnapshotExtra>>(null);
            }
        }

        /// <summary>
        /// Continuation for one collected measurement: it wraps the data with the run parameters,
        /// the measurement index and the electrode state, then sends it to the collection data
        /// receiver.
        /// </summary>
        [Serializable]
        internal sealed class SendMeasurementResult : FSharpFunc<MeasurementTypes.MeasurementData, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public MeasurementTypes.MeasurementParameters parameters;
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public FSharpOption<State.IElectrodeState> electrodeInfo;
            public int measNum;

            [DebuggerNonUserCode]
            internal SendMeasurementResult(MeasurementTypes.MeasurementParameters parameters, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, FSharpOption<State.IElectrodeState> electrodeInfo, int measNum)
            {
                this.parameters = parameters;
                this.collectionDataRecv = collectionDataRecv;
                this.electrodeInfo = electrodeInfo;
                this.measNum = measNum;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(MeasurementTypes.MeasurementData result)
            {
                // The nesting is MeasurementCollectionResult inside CollectionData inside
                // WorkflowData, which is the type collectionDataRecv accepts; measNum is the
                // zero-based index taken from fx's range.
                return CommonActions.bindBase(IgnoreSendResult.Instance, CommonActions.send<WorkflowTypes.WorkflowData, EventSourcedExtra<NoSnapshotExtra>>(collectionDataRecv, WorkflowTypes.WorkflowData.NewCollectionData(WorkflowTypes.CollectionData.NewMeasurementCollectionResult(new MeasurementTypes.MeasurementCollectionResult(parameters, result, measNum, electrodeInfo)))));
            }
        }

        /// <summary>
        /// Callback placed in the DLS parameters; each call tells the progress actor that one
        /// acquisition finished and ignores the acquisition number.
        /// </summary>
        [Serializable]
        internal sealed class ReportAcquisitionDone : FSharpFunc<int, Unit>
        {
            public IActorRef<Progress.MeasProgress> progress2;

            [DebuggerNonUserCode]
            internal ReportAcquisitionDone(IActorRef<Progress.MeasProgress> progress2)
            {
                this.progress2 = progress2;
            }

            public override Unit Invoke(int _acqNum)
            {
                Progress.MeasProgress measProgress = Progress.MeasProgress.AcqDone;
                // GetCurrentSelfOrNoSender uses the running actor as sender when called inside an
                // actor and no sender otherwise, so the callback works from either context.
                progress2.Tell(measProgress, ActorCell.GetCurrentSelfOrNoSender());
                return null;
            }
        }

        /// <summary>
        /// Callback placed in the ELS collection parameters; each call reports ElsReadingDone to
        /// the progress actor and ignores the reading number.
        /// </summary>
        [Serializable]
        internal sealed class ReportElsReadingDone : FSharpFunc<int, Unit>
        {
            public IActorRef<Progress.MeasProgress> progress2;

            [DebuggerNonUserCode]
            internal ReportElsReadingDone(IActorRef<Progress.MeasProgress> progress2)
            {
                this.progress2 = progress2;
            }

            public override Unit Invoke(int _readingNum)
            {
                Progress.MeasProgress measProgress = Progress.MeasProgress.ElsReadingDone;
                progress2.Tell(measProgress, ActorCell.GetCurrentSelfOrNoSender());
                return null;
            }
        }

        /// <summary>
        /// Callback placed in the pressurization parameters; each call reports
        /// PressurizationReadingDone to the progress actor and ignores the reading number.
        /// </summary>
        [Serializable]
        internal sealed class ReportPressurizationReadingDone : FSharpFunc<int, Unit>
        {
            public IActorRef<Progress.MeasProgress> progress2;

            [DebuggerNonUserCode]
            internal ReportPressurizationReadingDone(IActorRef<Progress.MeasProgress> progress2)
            {
                this.progress2 = progress2;
            }

            public override Unit Invoke(int _readingNum)
            {
                Progress.MeasProgress measProgress = Progress.MeasProgress.PressurizationReadingDone;
                progress2.Tell(measProgress, ActorCell.GetCurrentSelfOrNoSender());
                return null;
            }
        }

        /// <summary>
        /// Runs one measurement for a zero-based index. It reports the index to the progress actor
        /// and assembles the DLS, ELS and pressurization collection parameters. It then starts them
        /// through the workflow actions' CollectMeasurement and binds the outcome to
        /// SendMeasurementResult.
        /// </summary>
        [Serializable]
        internal sealed class CollectSingleMeasurement : FSharpFunc<int, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public MeasurementTypes.MeasurementParameters parameters;
            public WorkflowActions.IWorkflowActions wfActions;
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            /// <summary>
            /// This is the unwrapped ELS parameter record, not an option, so every measurement
            /// built here includes ELS collection.
            /// </summary>
            public UserParameters.ElsParameters elsPs;
            public FSharpOption<State.IElectrodeState> electrodeInfo;
            public CuvetteId.yz cuvetteId;
            public IActorRef<Progress.MeasProgress> progress2;

            [DebuggerNonUserCode]
            internal CollectSingleMeasurement(MeasurementTypes.MeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, UserParameters.ElsParameters elsPs, FSharpOption<State.IElectrodeState> electrodeInfo, CuvetteId.yz cuvetteId, IActorRef<Progress.MeasProgress> progress2)
            {
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.elsPs = elsPs;
                this.electrodeInfo = electrodeInfo;
                this.cuvetteId = cuvetteId;
                this.progress2 = progress2;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(int measNum)
            {
                // The log is one-based: with three measurements, measNum 0 logs "Collecting
                // measurement 1 of 3".
                log.Info(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, Unit, string, string, Tuple<int, int>>("Collecting measurement %P() of %P()", new object[]
                {
                    measNum + 1,
                    parameters.userParameters.numberOfMeasurements
                }, null)));
                // Unlike the log, the progress actor receives the zero-based index.
                Progress.MeasProgress measProgress = Progress.MeasProgress.NewMeasNum(measNum);
                progress2.Tell(measProgress, ActorCell.GetCurrentSelfOrNoSender());
                // Example: with 3 measurements, measNum 0, 1 and 2 give actorIndex 3, 4 and 5,
                // which is used for this measurement's name and its collector actor names.
                int actorIndex = measNum + parameters.userParameters.numberOfMeasurements;
                SendMeasurementResult sendResult = new SendMeasurementResult(parameters, collectionDataRecv, electrodeInfo, measNum);
                WorkflowActions.IWorkflowActions workflowActions = wfActions;
                // The measurement name is just actorIndex as text, e.g. "4".
                string measurementName = global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, Unit, string, string, int>("%P()", new object[] { actorIndex }, null));
                // DLS settings: a collector name built by ActorName from "collect-<actorIndex>",
                // the acquisition count and time from the user parameters, and
                // ReportAcquisitionDone as the per-acquisition callback.
                FSharpOption<MeasurementTypes.DlsCollectionParameters> dlsParameters = FSharpOption<MeasurementTypes.DlsCollectionParameters>.Some(new MeasurementTypes.DlsCollectionParameters(parameters.ActorName<string>(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, Unit, string, string, int>("collect-%P()", new object[] { actorIndex }, null))), parameters.userParameters.numberOfAcquisitions, parameters.userParameters.acquisitionTime, new ReportAcquisitionDone(progress2), true, null));
                uint elsCollectionPeriod = (uint)elsPs.elsCollectionPeriod;
                double electricFieldFrequency = elsPs.electricFieldFrequency;
                CuvetteId.yz cuvette = cuvetteId;
                FSharpFunc<int, Unit> elsReadingDone = new ReportElsReadingDone(progress2);
                bool adaptiveElsCollectionOn = elsPs.adaptiveElsCollectionOn;
                double adaptiveRelStdErrorThreshold = elsPs.adaptiveRelStdErrorThreshold;
                double adaptiveAbsStdErrorThreshold = elsPs.adaptiveAbsStdErrorThreshold;
                uint maxElsCollectionPeriod = (uint)elsPs.maxElsCollectionPeriod;
                double lowConductivityThreshold;
                // parameters.bji is an optional ElsConstants record; when it is None the
                // low-conductivity threshold falls back to 0.05.
                FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.ElsConstants> elsConstantsOption = parameters.bji;
                if (elsConstantsOption != null)
                {
                    FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.ElsConstants> candidate = elsConstantsOption;
                    FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.ElsConstants> elsConstants = candidate;
                    lowConductivityThreshold = elsConstants.Value.lowConductivityThreshold;
                }
                else
                {
                    lowConductivityThreshold = 0.05;
                }

                FSharpOption<ElsReadingActor.AdaptiveElsParameters> adaptiveParameters;
                elsConstantsOption = parameters.bji;
                // Adaptive ELS parameters need both the electrode state and the ElsConstants; if
                // either is None, the ELS collection gets None for them.
                if (electrodeInfo != null)
                {
                    FSharpOption<State.IElectrodeState> electrodeOption = electrodeInfo;
                    if (elsConstantsOption != null)
                    {
                        FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.ElsConstants> candidate2 = elsConstantsOption;
                        FSharpOption<TORRETO.DynamoCore.Instrument.InstrumentConstants.ElsConstants> elsConstants2 = candidate2;
                        TORRETO.DynamoCore.Instrument.InstrumentConstants.ElsConstants instrumentConstants = elsConstants2.Value;
                        FSharpOption<State.IElectrodeState> electrodeInfo2 = electrodeOption;
                        State.IElectrodeState value = electrodeInfo2.Value;
                        // Combines electrode distance, area and phase factor; solvent refractive
                        // index, viscosity and dielectric constant with ionic strength; the zeta
                        // model and error thresholds; instrument yaw, pitch and center frequency;
                        // and the nominal and adaptive field strengths.
                        adaptiveParameters = FSharpOption<ElsReadingActor.AdaptiveElsParameters>.Some(new ElsReadingActor.AdaptiveElsParameters(0.0, new ElsReadingActor.ElectrodeInfo(value.Distance, value.Area, value.PhaseFactor), new ElsReadingActor.SampleInfo(parameters.userParameters.solvent.refractiveIndex, parameters.userParameters.solvent.viscosity, parameters.userParameters.solvent.dielectricConstant, elsPs.ionicStrength), new ElsReadingActor.ElsParameters(elsPs.zetaPotentialModel, elsPs.adaptiveRelStdErrorThreshold, elsPs.adaptiveAbsStdErrorThreshold, parameters.bjg), new ElsReadingActor.InstParameters(instrumentConstants.yaw, instrumentConstants.pitch, instrumentConstants.centerFrequency), elsPs.nominalFieldStrength, elsPs.adaptiveFieldStrength));
                    }
                    else
                    {
                        adaptiveParameters = null;
                    }
                }
                else
                {
                    adaptiveParameters = null;
                }

                // All three collection kinds are passed as Some, so CollectMeasurement gets DLS,
                // ELS and pressurization together. The pressurization collector uses the same
                // "collect-<actorIndex>" name as DLS, and sendResult receives the measurement data
                // when it returns.
                return CommonActions.bindBase(sendResult, workflowActions.CollectMeasurement(measurementName, new CollectMeasurement.MeasurementParameters(dlsParameters, FSharpOption<CollectElsData.ElsCollectionParameters>.Some(new CollectElsData.ElsCollectionParameters(elsCollectionPeriod, electricFieldFrequency, cuvette, elsReadingDone, adaptiveElsCollectionOn, adaptiveRelStdErrorThreshold, adaptiveAbsStdErrorThreshold, maxElsCollectionPeriod, adaptiveParameters, lowConductivityThreshold)), FSharpOption<CollectPressurizationData.PressurizationCollectionParameters>.Some(new CollectPressurizationData.PressurizationCollectionParameters(parameters.ActorName<string>(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, Unit, string, string, int>("collect-%P()", new object[] { actorIndex }, null))), new CollectPressurizationData.MeasurementWait(true, true), new ReportPressurizationReadingDone(progress2))))));
            }
        }

        /// <summary>
        /// Runs with the progress actor reference and drives the whole measurement series with it,
        /// capturing the ELS parameters and cuvette id that CollectSingleMeasurement needs.
        /// </summary>
        [Serializable]
        internal sealed class fx : FSharpFunc<IActorRef<Progress.MeasProgress>, ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>>>
        {
            public MeasurementTypes.MeasurementParameters parameters;
            public WorkflowActions.IWorkflowActions wfActions;
            public IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            public UserParameters.ElsParameters elsPs;
            public FSharpOption<State.IElectrodeState> electrodeInfo;
            public CuvetteId.yz cuvetteId;

            [DebuggerNonUserCode]
            internal fx(MeasurementTypes.MeasurementParameters parameters, WorkflowActions.IWorkflowActions wfActions, IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, UserParameters.ElsParameters elsPs, FSharpOption<State.IElectrodeState> electrodeInfo, CuvetteId.yz cuvetteId)
            {
                this.parameters = parameters;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.elsPs = elsPs;
                this.electrodeInfo = electrodeInfo;
                this.cuvetteId = cuvetteId;
            }

            public override ActionBase<Unit, EventSourcedExtra<NoSnapshotExtra>> Invoke(IActorRef<Progress.MeasProgress> progress2)
            {
                // RangeInt32(0, 1, n - 1) yields 0 through n - 1, for example 0, 1, 2 for three
                // measurements, and an empty list when n is zero. mapList applies
                // CollectSingleMeasurement to each index, and IgnoreMeasurementResults then drops
                // the list of units.
                return CommonActions.bindBase(IgnoreMeasurementResults.Instance, EventSourced.mapList(new CollectSingleMeasurement(parameters, wfActions, collectionDataRecv, elsPs, electrodeInfo, cuvetteId, progress2), SeqModule.ToList(Operators.CreateSequence(Operators.OperatorIntrinsics.RangeInt32(0, 1, parameters.userParameters.numberOfMeasurements - 1)))));
            }
        }
    }
}
