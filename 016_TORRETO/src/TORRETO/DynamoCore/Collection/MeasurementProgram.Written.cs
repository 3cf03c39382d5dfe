using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static WAkka.Common.CommonActions;
using Extra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;
using UnitAction = WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>;
using Step = Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, WAkka.Common.CommonActions.ActionBase<Microsoft.FSharp.Core.Unit, WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>>>;
using ElectrodeState = TORRETO.DynamoCore.Instrument.State.State.IElectrodeState;
using CuvetteId = TORRETO.DynamoCore.Instrument.State.CuvetteId.yz;
using ElsParameters = TORRETO.DynamoCore.Common.UserParameters.ElsParameters;

namespace TORRETO.DynamoCore.Collection
{
    /// <summary>
    /// Written new: the MeasurementProgram pieces its files use and no file has.
    /// </summary>
    public static partial class MeasurementProgram
    {
        internal static partial class Common
        {
            /// <summary>The values SetInstrumentStateAndStartMonitoring (Common.cs) closes over.</summary>
            internal sealed partial class SetInstrumentStateAndStartMonitoring
            {
                private readonly MeasurementTypes.MeasurementParameters parameters;
                private readonly Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
                private readonly WorkflowActions.IWorkflowActions wfActions;
                private readonly Step doCollection;

                /// <summary>
                /// Only captures the values; constructing this starts nothing.
                /// </summary>
                internal SetInstrumentStateAndStartMonitoring(MeasurementTypes.MeasurementParameters parameters, Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, Step doCollection)
                {
                    this.parameters = parameters;
                    this.recv = recv;
                    this.wfActions = wfActions;
                    this.doCollection = doCollection;
                }
            }

            /// <summary>The end of a measurement run: the post-collection settings.</summary>
            internal sealed partial class MeasurementStep
            {
                /// <summary>
                /// The unit argument is ignored. Each call builds the finish-collection action from
                /// the same parameters and workflow actions.
                /// </summary>
                public override UnitAction Invoke(Unit unitVar) => acFinishCollection(parameters, wfActions);
            }
        }

        /// <summary>
        /// The ELS part of a run whose DLS and ELS are collected separately: once the dip cell is in
        /// and the ELS mode is set, each measurement's ELS data is collected and handed in.
        /// </summary>
        internal sealed class ElsModeSetStep : Step
        {
            /// <summary>
            /// All five values are captured at construction and only read in Invoke.
            /// </summary>
            private readonly MeasurementTypes.MeasurementParameters parameters;
            private readonly Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv;
            private readonly WorkflowActions.IWorkflowActions wfActions;
            private readonly Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv;
            private readonly ElsParameters elsPs;

            internal ElsModeSetStep(MeasurementTypes.MeasurementParameters parameters, Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv, WorkflowActions.IWorkflowActions wfActions, Akkling.ActorRefs.IActorRef<WorkflowTypes.WorkflowData> collectionDataRecv, ElsParameters elsPs)
            {
                this.parameters = parameters;
                this.recv = recv;
                this.wfActions = wfActions;
                this.collectionDataRecv = collectionDataRecv;
                this.elsPs = elsPs;
            }

            /// <summary>
            /// The steps run in this order: electrode info, cuvette id, the progress child, one
            /// collection per measurement, then StopProgress to that child. Each bindBase runs its
            /// second argument first and hands the result to the function, so the nesting reads
            /// from the inside out.
            /// </summary>
            public override UnitAction Invoke(Unit unitVar)
            {
                log.Info("ELS mode set, collecting ELS data");
                // Measurements are numbered 0 to numberOfMeasurements - 1, for example 0, 1 and 2
                // for three. With zero or fewer, the range is empty and nothing is collected. The
                // progress child counts (int)elsCollectionPeriod + 1 items per measurement, and
                // the cast truncates, so a period of 4.7 gives 5.
                return bindBase(FSharpFunc<FSharpOption<ElectrodeState>, UnitAction>.FromConverter(electrodeInfo =>
                    bindBase(FSharpFunc<CuvetteId, UnitAction>.FromConverter(cuvetteId =>
                        bindBase(FSharpFunc<Akkling.ActorRefs.IActorRef<Progress.MeasProgress>, UnitAction>.FromConverter(progress =>
                            bindBase(FSharpFunc<FSharpList<Unit>, UnitAction>.FromConverter(_ =>
                                    send<Progress.MeasProgress, Extra>(progress, Progress.MeasProgress.StopProgress)),
                                WAkka.EventSourced.mapList<int, Unit, WAkka.EventSourced.NoSnapshotExtra>(
                                    FSharpFunc<int, UnitAction>.FromConverter(measNum =>
                                    {
                                        // This is told directly with no sender rather than through
                                        // send.
                                        progress.Tell(Progress.MeasProgress.NewMeasNum(measNum), Akka.Actor.ActorRefs.NoSender);
                                        // The trailing null is None for the last option argument.
                                        var els = makeElsCollectionParameters(parameters, electrodeInfo, cuvetteId, progress, FSharpOption<ElsParameters>.Some(elsPs), null);
                                        // Each collection is named els-<n>, for example els-0 for
                                        // the first. Only the ELS slot of the parameters is filled
                                        // and the other two are None. The result then goes to
                                        // SendMeasurementResult with the same measNum.
                                        return bindBase(new SendMeasurementResult(parameters, collectionDataRecv, electrodeInfo, measNum),
                                            wfActions.CollectMeasurement($"els-{measNum}", new CollectMeasurement.MeasurementParameters(null, els, null)));
                                    }),
                                    SeqModule.ToList(Operators.CreateSequence(Operators.OperatorIntrinsics.RangeInt32(0, 1, parameters.userParameters.numberOfMeasurements - 1)))))),
                            createChild<Akkling.ActorRefs.IActorRef<Progress.MeasProgress>, Extra>(FSharpFunc<Akka.Actor.IActorRefFactory, Akkling.ActorRefs.IActorRef<Progress.MeasProgress>>.FromConverter(parent =>
                                Progress.progressActor<string>(parent, "els-progress", parameters, (int)elsPs.elsCollectionPeriod + 1, ToProgressMessage.Instance, recv))))),
                        Common.getCuvetteId(parameters, wfActions))),
                    Common.getElectrodeInfo(parameters, wfActions));
            }
        }

        internal static partial class Progress
        {
            /// <summary>
            /// Starts the event-sourced progress child: it counts MeasProgress messages and sends
            /// makeMsg(measurement number, percent) to recv whenever the percentage rises. The total
            /// is itemsPerMeasurement for each of the numberOfMeasurements measurements.
            /// </summary>
            internal static Akkling.ActorRefs.IActorRef<MeasProgress> progressActor<a>(Akka.Actor.IActorRefFactory parent, string name,
                MeasurementTypes.MeasurementParameters parameters, int itemsPerMeasurement,
                FSharpFunc<System.Tuple<int, double>, MeasurementTypes.CollectionMsg> makeMsg,
                Akkling.ActorRefs.IActorRef<MeasurementTypes.CollectionMsg> recv)
            {
                // The product is computed in double, so it cannot overflow int. Example: 5 items
                // per measurement and 3 measurements give 15.
                double totalItems = (double)itemsPerMeasurement * parameters.userParameters.numberOfMeasurements;
                // The child gets a fixed name under parent, and Akka rejects a second live child
                // with the same name there. Invoke(null) passes unit.
                return WAkka.Spawn.spawn<MeasProgress>(parent, WAkka.Common.Props.Named(name),
                    WAkka.Spawn.eventSourced(new StartProgress(itemsPerMeasurement, makeMsg, recv, totalItems).Invoke(null)));
            }
        }

        internal static partial class Common
        {
            /// <summary>After StopMonitoringStateAll: applies the post-collection settings.</summary>
            internal static FSharpFunc<Unit, UnitAction> setPostCollectionSettings(WorkflowActions.IWorkflowActions wfActions, FSharpList<InstrumentSettings.Settings> finalSettings) =>
                FSharpFunc<Unit, UnitAction>.FromConverter(_ => wfActions.SetState(finalSettings));

            /// <summary>After the post-collection settings are applied: logs them; the collection is done.</summary>
            internal static FSharpFunc<Unit, UnitAction> afterPostCollectionSettings(FSharpList<InstrumentSettings.Settings> finalSettings) =>
                FSharpFunc<Unit, UnitAction>.FromConverter(_ =>
                {
                    log.Info($"Post collection settings applied: {finalSettings}");
                    // Zero ends the chain with no further action.
                    return WAkka.EventSourced.actor.Zero<Extra>();
                });
        }
    }
}
