using System;
using System.Collections.Generic;
using System.Linq;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using Shared = TORRETO.FablePoc.WebGateway.Shared;
using DaemonTypes = TORRETO.DynamoCore.Daemon.DaemonTypes;
using Readings = TORRETO.DynamoCore.Instrument.Data.Readings;
using InfoTypes = TORRETO.DynamoCore.Instrument.Info.Types;
using PubSub = TORRETO.AkkaUtilities.PubSub;
using Config = TORRETO.Dynamo.Management.XML.Config;
using ColorStore = TORRETO.DynamoCore.Common.ColorStore;
using ExportResult = TORRETO.Dynamo.Management.Export.ExportActor.ExportResult;
using FwCommunicationMonitorMsg = TORRETO.Dynamo.Management.ConnectionMonitor.FwCommunicationMonitor.FwCommunicationMonitorMsg;
using StorageSpaceMsg = TORRETO.Dynamo.Management.Storage.StorageSpaceMonitor.StorageSpaceMsg;
using WorkflowAlarm = TORRETO.DynamoCore.Collection.WorkflowTypes.WorkflowAlarm;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// {| dispatch; exportSub; fwCommunicationSub; index; parent; storageSpaceSub; workflowAlarmSub |},
    /// what the software alarm actor of a client needs (F# anonymous record).
    /// </summary>
    [Serializable]
    internal sealed class pr<a, b, c, d, e, f, g> : TORRETO.Dynamo.Management.AnonymousRecord
    {
        /// <summary>
        /// The type parameters follow the field names in alphabetical order, one parameter per
        /// field.
        /// </summary>
        internal pr(a dispatch, b exportSub, c fwCommunicationSub, d index, e parent, f storageSpaceSub, g workflowAlarmSub)
        {
            this.dispatch = dispatch; this.exportSub = exportSub; this.fwCommunicationSub = fwCommunicationSub; this.index = index;
            this.parent = parent; this.storageSpaceSub = storageSpaceSub; this.workflowAlarmSub = workflowAlarmSub;
        }
        internal a dispatch { get; }
        internal b exportSub { get; }
        internal c fwCommunicationSub { get; }
        internal d index { get; }
        internal e parent { get; }
        internal f storageSpaceSub { get; }
        internal g workflowAlarmSub { get; }
        /// <summary>
        /// Fields lists the values in the same order as the constructor parameters.
        /// </summary>
        protected override object[] Fields => new object[] { dispatch, exportSub, fwCommunicationSub, index, parent, storageSpaceSub, workflowAlarmSub };
    }

    /// <summary>
    /// Written for the build: the generic dispatcher actor (startWithState and its receive step),
    /// the dispatchers of the presets, settings, USB drives and colour store, the alarm mapping and
    /// the software alarm actor's start and clear timer, which the other Dispatcher members call.
    /// </summary>
    internal static partial class Dispatcher
    {
        /// <summary>How long a firmware communication alarm stays without a new error.</summary>
        internal static readonly TimeSpan fwCommErrorClearPeriod = TimeSpan.FromSeconds(30.0);

        /// <summary>
        /// Spawns a dispatcher: it subscribes itself to subMgr and applies dispatch to each message,
        /// carrying the state from one message to the next.
        /// </summary>
        internal static IActorRef<t> startWithState<t, s>(IActorRefFactory parent, string name, IActorRef<PubSub.Subscribe<t>> subMgr, s initState, FSharpFunc<s, FSharpFunc<Tuple<t, Actor<t>>, s>> dispatch)
        {
            // The actor is spawned first so that a reference exists to subscribe. The Subscribe is
            // then sent with the new actor itself as sender.
            var actor = Akkling.Spawn.spawn<t>(parent, name, Akkling.Props.Props<t>.Create<FunActor<t>, Actor<t>, t>(new Dispatcher.InitialLoop<t, s>(initState, dispatch)));
            subMgr.Tell(PubSub.Subscribe<t>.NewSubscribe(actor), actor.Underlying);
            return actor;
        }

        internal sealed partial class ReceiveHandler<t, s>
        {
            public override Effect<t> Invoke(t msg) =>
                Dispatcher.loop<t, s>(this.dispatch, this.ctx, this.dispatch.Invoke(this.state).Invoke(Tuple.Create(msg, this.ctx)));
        }

        /// <summary>
        /// Each settings dispatcher's name carries the client index, so the dispatchers of several
        /// clients can share a parent.
        /// </summary>
        internal static IActorRef<FSharpList<TORRETO.DynamoCore.Common.Presets.DynamoPreset>> startPreset<a>(IActorRefFactory parent, a index, IActorRef<PubSub.Subscribe<FSharpList<TORRETO.DynamoCore.Common.Presets.DynamoPreset>>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch) =>
            Dispatcher.start(parent, $"dispatch-presets-{index}", subMgr, new Dispatcher.PresetsDispatcher(dispatch));

        internal static IActorRef<Config.ExportSettings> startExportSettings<a>(IActorRefFactory parent, a index, IActorRef<PubSub.Subscribe<Config.ExportSettings>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch) =>
            Dispatcher.start(parent, $"dispatch-export-settings-{index}", subMgr, new Dispatcher.ExportSettingsDispatcher(dispatch));

        internal static IActorRef<Config.ResultsSettings> startResultsSettings<a>(IActorRefFactory parent, a index, IActorRef<PubSub.Subscribe<Config.ResultsSettings>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch) =>
            Dispatcher.start(parent, $"dispatch-results-settings-{index}", subMgr, new Dispatcher.ResultsSettingsDispatcher(dispatch));

        internal static IActorRef<Config.TemperatureSettings> startTemperatureSettings<a>(IActorRefFactory parent, a index, IActorRef<PubSub.Subscribe<Config.TemperatureSettings>> subMgr, FSharpFunc<Shared.ClientMsg, Unit> dispatch) =>
            Dispatcher.start(parent, $"dispatch-temperature-settings-{index}", subMgr, new Dispatcher.TemperatureSettingsDispatcher(dispatch));

        internal sealed partial class PresetsDispatcher
        {
            /// <summary>
            /// ListModule.Map keeps the order of the presets, so the client gets them in store
            /// order.
            /// </summary>
            public override Unit Invoke(FSharpList<TORRETO.DynamoCore.Common.Presets.DynamoPreset> presets) =>
                this.dispatch.Invoke(Shared.ClientMsg.NewPresetStoreResponse(Shared.PresetStoreResponseMsg.NewPresets(ListModule.Map(Dispatcher.TranslatePreset.Instance, presets))));
        }

        internal sealed partial class ExportSettingsDispatcher
        {
            public override Unit Invoke(Config.ExportSettings s) =>
                this.dispatch.Invoke(Shared.ClientMsg.NewExportStoreResponse(Shared.ExportStoreResponseMsg.NewExportSettings(new Shared.ExportSettings(
                    s.NetworkExportEnabled, s.AutoDeleteAfterNetworkExport, s.NetworkExportLocation, s.NetworkExportUsername, s.USBExportEnabled,
                    s.AutoDeleteAfterUSBExport, s.MobileExportEnabled, s.AutoDeleteAfterMobileExport, s.MobileEnabled, s.SizeAsDiameter))));
        }

        internal sealed partial class ResultsSettingsDispatcher
        {
            public override Unit Invoke(Config.ResultsSettings s) =>
                this.dispatch.Invoke(Shared.ClientMsg.NewResultStoreResponse(Shared.ResultStoreResponseMsg.NewResultsSettings(new Shared.ResultsSettings(s.MaxNumberOfMeasurements, s.MaxNumberOfGraphTraces))));
        }

        internal sealed partial class TemperatureSettingsDispatcher
        {
            public override Unit Invoke(Config.TemperatureSettings s) =>
                this.dispatch.Invoke(Shared.ClientMsg.NewWorkflowStoreResponse(Shared.WorkflowStoreResponseMsg.NewN2PurgeAlwaysOnUpdate(s.N2PurgeAlwaysOn)));
        }

        /// <summary>The USB drives the polling actor finds are the drives the client can export to.</summary>
        internal sealed partial class PollingDispatcher
        {
            /// <summary>
            /// Each polling message carries the complete drive list and is sent on as an array.
            /// </summary>
            public override Unit Invoke(TORRETO.Dynamo.Management.Polling.PollingActor.PollingMsg msg) =>
                this.dispatch.Invoke(Shared.ClientMsg.NewExportStoreResponse(Shared.ExportStoreResponseMsg.NewAvailableDrives(
                    msg.Item.Select(d => new Shared.Drive(d.availableSpace, d.name, d.volumeLabel)).ToArray())));
        }

        internal static Shared.ColorRGB translateColorToFrontEnd(ColorStore.ColorRGB c) => new Shared.ColorRGB(c.red, c.green, c.blue);

        internal static ColorStore.ColorRGB translateColorToBackEnd(Shared.ColorRGB c) => new ColorStore.ColorRGB(c.red, c.green, c.blue);

        internal static Shared.ColorStore translateColorStoreToFrontEnd(ColorStore.ColorScheme s)
        {
            // The front-end and back-end colour stores are filled field by field in the same
            // order. A colour added to one side must be mapped in both translations.
            Shared.ColorRGB f(ColorStore.ColorRGB c) => translateColorToFrontEnd(c);
            var t = s.themeColors;
            var w = s.wellSelectionColors;
            var q = s.wellDataQualityColors;
            return new Shared.ColorStore(s.Id, s.name,
                new Shared.ThemeColors(f(t.background), f(t.card), f(t.selection), f(t.banner), f(t.text), f(t.errorText), f(t.warningText), f(t.topToolbar), f(t.secondaryText)),
                new Shared.WellSelectionColorStore(f(w.blank), f(w.selected), f(w.progressCollected), f(w.progressCollecting), f(w.resultsSelected), f(w.resultsMax), f(w.resultsMin), f(w.resultsInvalid)),
                new Shared.WellDataQualityColorStore(f(q.good), f(q.caution), f(q.error), f(q.unknown)));
        }

        internal static ColorStore.ColorScheme translateColorStoreToBackEnd(Shared.ColorStore s)
        {
            ColorStore.ColorRGB b(Shared.ColorRGB c) => translateColorToBackEnd(c);
            var t = s.themeColors;
            var w = s.wellSelectionColors;
            var q = s.wellDataQualityColors;
            return new ColorStore.ColorScheme(s.id, s.name,
                new ColorStore.ThemeColor(b(t.background), b(t.card), b(t.selection), b(t.banner), b(t.text), b(t.errorText), b(t.warningText), b(t.topToolbar), b(t.secondaryText)),
                new ColorStore.WellSelectionColor(b(w.blank), b(w.selected), b(w.progressCollected), b(w.progressCollecting), b(w.resultsSelected), b(w.resultsMax), b(w.resultsMin), b(w.resultsInvalid)),
                new ColorStore.WellDataQualityColor(b(q.good), b(q.caution), b(q.error), b(q.unknown)));
        }

        /// <summary>The colour store list holds one scheme; the first goes to the client.</summary>
        internal static void axf(FSharpFunc<Shared.ClientMsg, Unit> dispatch, FSharpList<ColorStore.ColorScheme> cStore, Unit unitVar) =>
            dispatch.Invoke(Shared.ClientMsg.NewWorkflowStoreResponse(Shared.WorkflowStoreResponseMsg.NewColorStoreUpdate(translateColorStoreToFrontEnd(cStore.Head))));

        /// <summary>The timer that clears a firmware communication alarm when no new error comes.</summary>
        internal static ICancelable axk(Actor<object> ctx, Unit unitVar) =>
            ctx.Schedule(fwCommErrorClearPeriod, ctx.Self.Retype<FwCommunicationMonitorMsg>(), FwCommunicationMonitorMsg.NoError);

        internal static r getStateValue<st, sub, r>(FSharpFunc<st, FSharpOption<sub>> getSubState, FSharpFunc<sub, r> getValue, r defaultValue, st state)
        {
            var subState = getSubState.Invoke(state);
            // An F# None is null in C#, so a missing sub-state yields defaultValue and getValue is
            // never called.
            return subState != null ? getValue.Invoke(subState.Value) : defaultValue;
        }

        internal static Shared.ElsReading translateElsReading(Readings.ElsReading reading) =>
            new Shared.ElsReading(Common.convWithInfHandling(reading.current), Common.convWithInfHandling(reading.voltage));

        internal static IActorRef<object> startSoftwareAlarms(pr<FSharpFunc<Shared.ClientMsg, Unit>, IActorRef<PubSub.Subscribe<ExportResult>>, IActorRef<PubSub.Subscribe<FwCommunicationMonitorMsg>>, int, IActorRefFactory, IActorRef<PubSub.Subscribe<StorageSpaceMsg>>, IActorRef<PubSub.Subscribe<WorkflowAlarm>>> ps)
        {
            // The index keeps the name unique per client under the parent. One actor of type
            // object takes all four alarm sources. Each subscription gets a view retyped to that
            // channel's message type and is sent with the actor as sender.
            var actor = Akkling.Spawn.spawn<object>(ps.parent, $"software-alarms-{ps.index}", Akkling.Props.Props<object>.Create<FunActor<object>, Actor<object>, object>(new Dispatcher.SoftwareAlarmsStart(ps)));
            ps.exportSub.Tell(PubSub.Subscribe<ExportResult>.NewSubscribe(actor.Retype<ExportResult>()), actor.Underlying);
            ps.fwCommunicationSub.Tell(PubSub.Subscribe<FwCommunicationMonitorMsg>.NewSubscribe(actor.Retype<FwCommunicationMonitorMsg>()), actor.Underlying);
            ps.storageSpaceSub.Tell(PubSub.Subscribe<StorageSpaceMsg>.NewSubscribe(actor.Retype<StorageSpaceMsg>()), actor.Underlying);
            ps.workflowAlarmSub.Tell(PubSub.Subscribe<WorkflowAlarm>.NewSubscribe(actor.Retype<WorkflowAlarm>()), actor.Underlying);
            return actor;
        }

        /// <summary>
        /// Each daemon's alarms get the bit of their position in its list (alarm id i is bit i);
        /// the alarms not shown for the instrument type are left out.
        /// </summary>
        internal sealed partial class MappedAlarmsSequence
        {
            /// <summary>
            /// pc 0 opens the enumerator once, and pc 1 yields one daemon per call. pc 3 is the
            /// end: the enumerator is disposed and every later call returns 0.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<Tuple<DaemonTypes.DaemonType, Dispatcher.MappedAlarm[]>> next)
            {
                if (this.pc == 0)
                {
                    this.@enum = this.alarms.GetEnumerator();
                    this.pc = 1;
                }
                if (this.pc == 1 && this.@enum.MoveNext())
                {
                    var (daemon, defs) = this.@enum.Current;
                    // The ignored set depends only on the instrument type, so every daemon is
                    // filtered against the same set.
                    var ignored = Dispatcher.ignoredAlarms(this.instType);
                    // Each bit comes from the alarm's position in the full list, taken before
                    // ignored alarms are filtered out. So leaving an alarm out never shifts the
                    // bits of the alarms after it. Example: with alarm 1 ignored, alarm 2 keeps
                    // bitmask 4.
                    this.current = Tuple.Create(daemon, defs
                        .Select((alarm, i) => new Dispatcher.MappedAlarm(alarm, 1UL << i))
                        .Where(m => !ignored.Contains(m.alarm.btn))
                        .ToArray());
                    return 1;
                }
                this.pc = 3;
                this.@enum?.Dispose();
                this.@enum = null;
                this.current = null;
                return 0;
            }
        }

        /// <summary>
        /// Applies alarm bit updates to the active alarms of each daemon and sends the client the
        /// active alarms of all daemons (an empty update list sends the current ones again).
        /// </summary>
        internal sealed partial class AlarmsDispatcher
        {
            public override FSharpMap<DaemonTypes.DaemonType, Shared.Alarm[]> Invoke(FSharpMap<DaemonTypes.DaemonType, Shared.Alarm[]> state, Tuple<FSharpList<InfoTypes.RawAlarmUpdate>, Actor<FSharpList<InfoTypes.RawAlarmUpdate>>> tupledArg)
            {
                var active = state;
                foreach (var update in tupledArg.Item1)
                {
                    var mapped = MapModule.TryFind(update.daemon, this.mappedAlarms);
                    // Ids outside 0..63 are skipped because a 64-bit mask has no bit for them. C#
                    // also reduces a ulong shift count modulo 64, so 1UL << 64 is 1 and would
                    // match alarm 0. Updates for daemons with no mapping are skipped as well.
                    if (mapped == null || update.alarmId < 0 || update.alarmId >= 64)
                        continue;
                    // Example: alarm id 3 looks for bitmask 8, which is the fourth definition of
                    // that daemon. If that alarm was left out as ignored, no match is found and
                    // the update is dropped.
                    var alarm = mapped.Value.FirstOrDefault(m => m.bitmask == 1UL << update.alarmId);
                    if (alarm == null)
                        continue;
                    var current = MapModule.TryFind(update.daemon, active);
                    // The alarm is removed first and appended again only when active. So a
                    // repeated activation never lists it twice, and deactivating an alarm that is
                    // not active leaves the list unchanged.
                    var others = current != null ? current.Value.Where(a => !a.Equals(alarm.alarm)).ToArray() : new Shared.Alarm[0];
                    active = MapModule.Add(update.daemon, update.active ? others.Append(alarm.alarm).ToArray() : others, active);
                }
                // The whole active set is sent after every batch, even an empty one. The map's key
                // order groups the alarms by daemon, and within a daemon the most recently
                // activated alarm comes last.
                this.dispatch.Invoke(Shared.ClientMsg.NewInstrumentStoreResponse(Shared.InstrumentStoreResponseMsg.NewAlarmState(
                    ListModule.OfSeq(MapModule.ToList(active).SelectMany(t => t.Item2)))));
                return active;
            }
        }
    }
}
