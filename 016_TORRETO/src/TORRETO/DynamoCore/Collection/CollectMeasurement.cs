using Akka.Actor;
using Akkling;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq.RuntimeHelpers;

namespace TORRETO.DynamoCore.Collection;

using FsToolkit.ErrorHandling;
using NLog;
using Logger = NLog.Logger;
using WAkka;
using WAkka.Common;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Common.Measurements;
using static TORRETO.DynamoCore.Common.Utilities;
using Extra = WAkka.EventSourced.EventSourcedExtra<WAkka.EventSourced.NoSnapshotExtra>;

internal static partial class CollectMeasurement
{
    internal static Logger log = LogManager.GetLogger("TORRETO.DynamoCore.Collection.CollectMeasurement");

    internal record MeasurementParameters(
        FSharpOption<MeasurementTypes.DlsCollectionParameters> dls,
        FSharpOption<CollectElsData.ElsCollectionParameters> els,
        FSharpOption<CollectPressurizationData.PressurizationCollectionParameters> pressurization);

    internal interface IActorFactory<wfResult>
    {
        void Dls(IActorRefFactory parent, WorkflowTypes.Context<wfResult> ctx, MeasurementTypes.DlsCollectionParameters parameters, IActorRef<DataMsg> recv);
        void Els(IActorRefFactory parent, WorkflowTypes.Context<wfResult> ctx, CollectElsData.ElsCollectionParameters parameters, IActorRef<DataMsg> recv);
        IActorRef<t> Pressurization<t>(IActorRefFactory parent, WorkflowTypes.Context<wfResult> ctx, CollectPressurizationData.PressurizationCollectionParameters parameters, IActorRef<DataMsg> recv);
    }
    internal record Data(
        DataState<FSharpList<DlsAcquisition>> dls,
        DataState<MeasurementTypes.ElsCollectionResults> els,
        DataState<PressurizationData> pressurization)
    {
        internal bool IsDone => !dls.CurrentlyCollecting && !els.CurrentlyCollecting && !pressurization.CurrentlyCollecting;
    }

    internal abstract record DataMsg
    {
        internal record DlsDone(FSharpList<DlsAcquisition> Item) : DataMsg;
        internal bool IsDlsDone => this is DlsDone;
        internal record ElsDone(MeasurementTypes.ElsCollectionResults Item) : DataMsg;
        internal bool IsElsDone => this is ElsDone;
        internal record PressurizationDone(PressurizationData Item) : DataMsg;
        internal bool IsPressurizationDone => this is PressurizationDone;
    }

    internal abstract record DataState<T0>
    {
        internal record _NotNeeded : DataState<T0>;
        internal static readonly DataState<T0> _unique_NotNeeded = new _NotNeeded();

        internal static DataState<T0> NotNeeded => _unique_NotNeeded;

        internal bool IsNotNeeded => this is _NotNeeded;
        internal record _Collecting : DataState<T0>;
        internal static readonly DataState<T0> _unique_Collecting = new _Collecting();

        internal static DataState<T0> Collecting => _unique_Collecting;

        internal bool IsCollecting => this is _Collecting;

        internal static DataState<T0> NewCollected(T0 item) => new Collected(item);

        internal record Collected(T0 item) : DataState<T0>;

        internal bool IsCollected => this is Collected;
        internal bool CurrentlyCollecting => Equals(Collecting);
        internal FSharpOption<T0> Data
        {
            get
            {
                switch (this)
                {
                    case _Collecting _:
                        return null;
                    case Collected collected:
                        {
                            var firstvar = collected.item;
                            return FSharpOption<T0>.Some(firstvar);
                        }
                    default: return null;
                }
            }
        }
    };

    internal static CommonActions.ActionBase<Data, Extra> waitForData<wfResult>(WorkflowTypes.Context<wfResult> ctx, FSharpOption<IActorRef<CollectPressurizationData.MeasurementDone>> pressurizationActorRef, Data data)
    {
        if (data.IsDone)
        {
            return WAkka.EventSourced.actor.Return<Data, Extra>(data);
        }
        return CommonActions.bindBase(
            FuncConvert.FromFunc((DataMsg msg) =>
            {
                CommonActions.ActionBase<Data, Extra> updated;
                switch (msg)
                {
                    case DataMsg.ElsDone elsDone:
                        updated = CommonActions.bindBase(
                            FuncConvert.FromFunc((Unit _) => WAkka.EventSourced.actor.Return<Data, Extra>(
                                data with { els = DataState<MeasurementTypes.ElsCollectionResults>.NewCollected(elsDone.Item) })),
                            sendIfPresent<WAkka.EventSourced.NoSnapshotExtra>(pressurizationActorRef, CollectPressurizationData.MeasurementDone.ElsDone));
                        break;
                    case DataMsg.PressurizationDone pressurizationDone:
                        updated = WAkka.EventSourced.actor.Return<Data, Extra>(
                            data with { pressurization = DataState<PressurizationData>.NewCollected(pressurizationDone.Item) });
                        break;
                    default:
                        var dlsDone = (DataMsg.DlsDone)msg;
                        updated = CommonActions.bindBase(
                            FuncConvert.FromFunc((Unit _) => WAkka.EventSourced.actor.Return<Data, Extra>(
                                data with { dls = DataState<FSharpList<DlsAcquisition>>.NewCollected(dlsDone.Item) })),
                            sendIfPresent<WAkka.EventSourced.NoSnapshotExtra>(pressurizationActorRef, CollectPressurizationData.MeasurementDone.DlsDone));
                        break;
                }
                return CommonActions.bindBase(
                    FuncConvert.FromFunc((Data newData) => waitForData(ctx, pressurizationActorRef, newData)),
                    updated);
            }),
            WorkflowTypes.persistAction<wfResult, DataMsg>(ctx, WAkka.Simple.Actions.Receive.Only<DataMsg>(null)));
    }

    internal static CommonActions.ActionBase<MeasurementTypes.MeasurementData, Extra> collectMeasurementImpl<wfResult>(WorkflowTypes.Context<wfResult> ctx, MeasurementParameters parameters, IActorFactory<wfResult> factory)
    {
        return CommonActions.bindBase(
            FuncConvert.FromFunc((WAkka.Common.IActorContext actorCtx) =>
            {
                var start = getActorTime(actorCtx);
                log.Info($"Started measurement collection at {start}");
                return CommonActions.bindBase(
                    FuncConvert.FromFunc((IActorRef<object> self) =>
                    {
                        CommonActions.ActionBase<bool, Extra> startDls;
                        if (parameters.dls != null)
                        {
                            var dls = parameters.dls.Value;
                            startDls = CommonActions.bindBase(
                                FuncConvert.FromFunc((Unit _) => WAkka.EventSourced.actor.Return<bool, Extra>(true)),
                                CommonActions.createChild<Unit, Extra>(FuncConvert.FromFunc((IActorRefFactory parent) =>
                                {
                                    factory.Dls(parent, ctx, dls, self.Retype<DataMsg>());
                                    return (Unit)null;
                                })));
                        }
                        else
                        {
                            startDls = WAkka.EventSourced.actor.Return<bool, Extra>(false);
                        }
                        return CommonActions.bindBase(
                            FuncConvert.FromFunc((bool doDls) =>
                            {
                                CommonActions.ActionBase<bool, Extra> startEls;
                                if (parameters.els != null)
                                {
                                    var els = parameters.els.Value;
                                    startEls = CommonActions.bindBase(
                                        FuncConvert.FromFunc((Unit _) => WAkka.EventSourced.actor.Return<bool, Extra>(true)),
                                        CommonActions.createChild<Unit, Extra>(FuncConvert.FromFunc((IActorRefFactory parent) =>
                                        {
                                            factory.Els(parent, ctx, els, self.Retype<DataMsg>());
                                            return (Unit)null;
                                        })));
                                }
                                else
                                {
                                    startEls = WAkka.EventSourced.actor.Return<bool, Extra>(false);
                                }
                                return CommonActions.bindBase(
                                    FuncConvert.FromFunc((bool doEls) =>
                                    {
                                        CommonActions.ActionBase<FSharpOption<IActorRef<CollectPressurizationData.MeasurementDone>>, Extra> startPressurization;
                                        if (parameters.pressurization != null)
                                        {
                                            var pressurization = parameters.pressurization.Value;
                                            startPressurization = CommonActions.bindBase(
                                                FuncConvert.FromFunc((IActorRef<CollectPressurizationData.MeasurementDone> actorRef) =>
                                                    WAkka.EventSourced.actor.Return<FSharpOption<IActorRef<CollectPressurizationData.MeasurementDone>>, Extra>(
                                                        FSharpOption<IActorRef<CollectPressurizationData.MeasurementDone>>.Some(actorRef))),
                                                CommonActions.createChild<IActorRef<CollectPressurizationData.MeasurementDone>, Extra>(FuncConvert.FromFunc((IActorRefFactory parent) =>
                                                    factory.Pressurization<CollectPressurizationData.MeasurementDone>(parent, ctx, pressurization, self.Retype<DataMsg>()))));
                                        }
                                        else
                                        {
                                            startPressurization = WAkka.EventSourced.actor.Return<FSharpOption<IActorRef<CollectPressurizationData.MeasurementDone>>, Extra>(null);
                                        }
                                        return CommonActions.bindBase(
                                            FuncConvert.FromFunc((FSharpOption<IActorRef<CollectPressurizationData.MeasurementDone>> pressurizationActorRef) =>
                                                CommonActions.bindBase(
                                                    FuncConvert.FromFunc((Data data) =>
                                                    {
                                                        log.Info($"Measurement collection done: {data}");
                                                        var dlsData = data.dls.Data;
                                                        var acquisitions = dlsData != null ? dlsData.Value : FSharpList<DlsAcquisition>.Empty;
                                                        return WAkka.EventSourced.actor.Return<MeasurementTypes.MeasurementData, Extra>(
                                                            new MeasurementTypes.MeasurementData(
                                                                start,
                                                                acquisitions,
                                                                data.els.Data,
                                                                data.pressurization.Data));
                                                    }),
                                                    waitForData(
                                                        ctx,
                                                        pressurizationActorRef,
                                                        new Data(
                                                            doDls ? DataState<FSharpList<DlsAcquisition>>.Collecting : DataState<FSharpList<DlsAcquisition>>.NotNeeded,
                                                            doEls ? DataState<MeasurementTypes.ElsCollectionResults>.Collecting : DataState<MeasurementTypes.ElsCollectionResults>.NotNeeded,
                                                            pressurizationActorRef != null ? DataState<PressurizationData>.Collecting : DataState<PressurizationData>.NotNeeded)))),
                                            startPressurization);
                                    }),
                                    startEls);
                            }),
                            startDls);
                    }),
                    CommonActions.getActor<object, Extra>());
            }),
            CommonActions.unsafeGetActorCtx<Extra>());
    }

    internal static CommonActions.ActionBase<MeasurementTypes.MeasurementData, Extra> collectMeasurement<wfResult>(WorkflowTypes.Context<wfResult> ctx, string measName, MeasurementParameters parameters)
    {
        var factory = new ActorFactories<wfResult>(measName);
        return collectMeasurementImpl(ctx, parameters, factory);
    }

    internal sealed class ActorFactories<wfResult> : IActorFactory<wfResult>
    {
        public string measName;

        internal ActorFactories(string measName)
        {
            this.measName = measName;
        }

        void IActorFactory<wfResult>.Dls(IActorRefFactory parent, WorkflowTypes.Context<wfResult> ctx, MeasurementTypes.DlsCollectionParameters parameters, IActorRef<DataMsg> recv)
        {
            WAkka.Spawn.spawn<object>(
                parent,
                WAkka.Common.Props.Named($"dls-{measName}"),
                WAkka.Spawn.eventSourced(
                    CommonActions.bindBase(
                        FuncConvert.FromFunc((FSharpList<DlsAcquisition> acqs) =>
                            CommonActions.bindBase(
                                FuncConvert.FromFunc((Unit _) => WAkka.EventSourced.actor.Return<Unit, Extra>(null)),
                                CommonActions.send<DataMsg, Extra>(recv, new DataMsg.DlsDone(acqs)))),
                        CollectDlsData.collectDls(ctx, parameters))));
        }

        void IActorFactory<wfResult>.Els(IActorRefFactory parent, WorkflowTypes.Context<wfResult> ctx, CollectElsData.ElsCollectionParameters parameters, IActorRef<DataMsg> recv)
        {
            WAkka.Spawn.spawn<object>(
                parent,
                WAkka.Common.Props.Named($"els-{measName}"),
                WAkka.Spawn.eventSourced(
                    CommonActions.bindBase(
                        FuncConvert.FromFunc((MeasurementTypes.ElsCollectionResults data) =>
                            CommonActions.bindBase(
                                FuncConvert.FromFunc((Unit _) => WAkka.EventSourced.actor.Return<Unit, Extra>(null)),
                                CommonActions.send<DataMsg, Extra>(recv, new DataMsg.ElsDone(data)))),
                        CollectElsData.collectEls(ctx, parameters))));
        }

        IActorRef<t> IActorFactory<wfResult>.Pressurization<t>(IActorRefFactory parent, WorkflowTypes.Context<wfResult> ctx, CollectPressurizationData.PressurizationCollectionParameters parameters, IActorRef<DataMsg> recv)
        {
            return WAkka.Spawn.spawn<t>(
                parent,
                WAkka.Common.Props.Named($"pressurization-{measName}"),
                WAkka.Spawn.eventSourced(
                    CommonActions.bindBase(
                        FuncConvert.FromFunc((PressurizationData data) =>
                            CommonActions.bindBase(
                                FuncConvert.FromFunc((Unit _) => WAkka.EventSourced.actor.Return<Unit, Extra>(null)),
                                CommonActions.send<DataMsg, Extra>(recv, new DataMsg.PressurizationDone(data)))),
                        CollectPressurizationData.collectPressurization(ctx, parameters))));
        }
    }
}
