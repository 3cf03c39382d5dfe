/*
 * Tests the client manager started on a real Akka actor system in which most of the parts it talks
 * to are recording actors. The fixture connects one client by answering its challenge; tests then
 * send server requests in that client's name and check either what a named recorder received or
 * what was dispatched back to the client. Messages to the client queue in a blocking collection
 * that Next drains, while messages to recorders collect in a shared list that Received scans under
 * a lock, marking each match as taken so that no later call sees it again. On first construction,
 * the instrument tests feed an instrument selection and empty item lists to the subscribers the
 * manager registered, and the advanced settings and conductivity tests depend on that. The
 * migration test runs outside the actor system against a LiteDB file in a temporary directory.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Generic = System.Collections.Generic;
using Akka.Actor;
using Akka.Configuration;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.Dynamo.ClientManagement;
using TORRETO.Dynamo.Management.DataManagement;
using TORRETO.Dynamo.Management.Database;
using Xunit;
using static Akkling.ActorRefs;
using S = TORRETO.FablePoc.WebGateway.Shared;
using ConductivityTypes = TORRETO.DynamoCore.Collection.ConductivityTypes;
using ActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using InfoTypes = TORRETO.DynamoCore.Instrument.Info.Types;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using InstrumentControl = TORRETO.DynamoCore.Instrument.Control.InstrumentControl;
using InstrumentConstants = TORRETO.DynamoCore.Instrument.InstrumentConstants;
using ManagementMsg = TORRETO.Dynamo.Management.DataManagement.DataManagementActor.ManagementMsg;
using IDynamoDatabase = TORRETO.TouchPersistence.Persistence.IDynamoDatabase.IDatabase;
using LiteDbDynamoDatabase = TORRETO.TouchPersistence.Persistence.LiteDb.LiteDbDynamoDatabase;
using ExperimentD2P = TORRETO.Dynamo.Management.Storage.Protobuffers.Experiment.D2P;
using StorageTests = TORRETO.Tests.DynamoManagement.DynamoManagementStorageTests;

namespace TORRETO.Tests.ClientManagement
{
    /// <summary>
    /// One client connected to the client manager (ClientManager.start on a real actor system);
    /// the program's other parts (data management, item stores, instrument selection) are
    /// recording actors.
    /// </summary>
    public sealed class ClientManagerFixture : IDisposable
    {
        /// <summary>
        /// Stores every message it gets, under the name it was created with, in the fixture's
        /// shared list and never replies, so a test can only observe what the manager sent to a
        /// part.
        /// </summary>
        sealed class Recorder : ReceiveActor
        {
            /// <summary>
            /// ReceiveAny matches every message type, so nothing sent to this part is dropped
            /// unrecorded.
            /// </summary>
            public Recorder(string name, ClientManagerFixture f) => ReceiveAny(m => f.Record(name, m));
        }

        /// <summary>
        /// The persistence plugins point at an in-memory journal and no snapshot store, so any
        /// persistent actor started here keeps nothing between runs; WARNING keeps routine log
        /// output out of the test run.
        /// </summary>
        public readonly ActorSystem System = ActorSystem.Create("client-manager-tests", ConfigurationFactory.ParseString(
            "akka.persistence.journal.plugin = \"akka.persistence.journal.inmem\"\n" +
            "akka.persistence.snapshot-store.plugin = \"akka.persistence.no-snapshot-store\"\n" +
            "akka.loglevel = WARNING"));
        /// <summary>
        /// Every recorded (part name, message) pair in arrival order. The list only grows, which
        /// keeps indexes stored in taken valid; its monitor is what Record pulses and Received
        /// waits on.
        /// </summary>
        readonly Generic.List<(string, object)> seen = new Generic.List<(string, object)>();
        /// <summary>
        /// Indexes into seen that Received has already returned, so two calls with the same
        /// criteria get successive matches rather than the same one twice.
        /// </summary>
        readonly Generic.HashSet<int> taken = new Generic.HashSet<int>();
        /// <summary>
        /// Every message the manager dispatches to the fixture's client, in order; Next removes
        /// them, including the ones it skips.
        /// </summary>
        public readonly BlockingCollection<S.ClientMsg> ToClient = new BlockingCollection<S.ClientMsg>();
        public readonly IActorRef<ClientManager.Cmd> Manager;
        public readonly FSharpFunc<S.ClientMsg, Unit> Dispatch;
        public readonly int ClientId;
        public readonly S.ClientMsg.RegistrationNeeded Registration;
        /// <summary>
        /// Set by the first ClientManagerInstrumentTests constructor, so the instrument selection
        /// is sent only once for this fixture instance.
        /// </summary>
        public bool InstrumentReady;

        /// <summary>
        /// Creates a top-level recorder, so each name can be used only once per system, because
        /// Akka rejects a duplicate top-level actor name. The typed wrapper only satisfies the
        /// typed parameters the manager expects; the recorder itself accepts anything.
        /// </summary>
        IActorRef<T> Rec<T>(string name) => new TypedActorRef<T>(System.ActorOf(Props.Create(() => new Recorder(name, this)), name));

        /// <summary>
        /// Two recorders per store: name gets the item messages and name plus "-sub" gets
        /// subscriptions, which is why the instrument tests look up subscribers under names such as
        /// "cuvettes-sub".
        /// </summary>
        ItemStorageActor.DatabaseActors<T> Store<T>(string name) =>
            new ItemStorageActor.DatabaseActors<T>(Rec<ItemStorageActor.Msg<T>>(name), Rec<TORRETO.AkkaUtilities.PubSub.Subscribe<FSharpList<T>>>(name + "-sub"));

        public ClientManagerFixture()
        {
            // Data management is one recorder for management messages, named "data-management",
            // which most store tests inspect, plus one recorder for each subscription point.
            var dataManagement = new DataManagementActor.DataManagementActors(Rec<ManagementMsg>("data-management"),
                Rec<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.Storage.StorageSpaceMonitor.StorageSpaceMsg>>("storage-space"),
                Rec<TORRETO.AkkaUtilities.PubSub.Subscribe<FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment>>>("experiments"),
                Rec<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.Export.ExportActor.ExportResult>>("export"),
                Rec<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.ExportSettings>>("export-settings"),
                Rec<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.ResultsSettings>>("results-settings"),
                Rec<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.TemperatureSettings>>("temperature-settings"));
            // The server address and port given here come back to the client in
            // RegistrationNeeded, which ChallengedClientIsAskedToRegisterWithTheServer compares.
            var ps = Types.Parameters.Make("session", "10.0.0.2", 8085,
                Rec<TORRETO.DynamoCore.Calculation.CalculationTypes.CalculationMsg>("calculation"),
                Rec<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.Types.InstrumentMsg>>("instrument"),
                Rec<Types.SelectInstrument>("instrument-select"),
                Rec<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.Polling.PollingActor.PollingMsg>>("polling"),
                Store<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>("cuvettes"), Store<TORRETO.DynamoCore.Common.Solvents.Solvent>("solvents"),
                Store<TORRETO.DynamoCore.Common.Presets.DynamoPreset>("presets"), Store<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult>("leak-checks"),
                Store<TORRETO.DynamoCore.Common.ColorStore.ColorScheme>("colors"), dataManagement, new CatastrophicError.Reporter(System),
                Rec<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.ConnectionMonitor.FwCommunicationMonitor.FwCommunicationMonitorMsg>>("fw-communication"),
                startConductivity: FSharpOption<FSharpFunc<IActorRefFactory, FSharpFunc<ConductivityTypes.ConductivityParameters, FSharpFunc<IActorRef<ConductivityTypes.ConductivityMsg>, IActorRef<TORRETO.DynamoCore.Collection.Workflow.Cancel>>>>>.Some(
                    FuncConvert.FromFunc((IActorRefFactory parent, ConductivityTypes.ConductivityParameters p, IActorRef<ConductivityTypes.ConductivityMsg> recv) =>
                    {
                        // The measurement: 0.25 mS/cm, then done.
                        recv.Tell(ConductivityTypes.ConductivityMsg.NewGotConductivity(ConductivityTypes.ConductivityResult.NewSuccess(0.25)), ActorRefs.NoSender);
                        // Both results are told to the receiver before the factory returns, so the
                        // workflow sees success then finish without any real measurement.
                        recv.Tell(ConductivityTypes.ConductivityMsg.FinishedConductivity, ActorRefs.NoSender);
                        // The cancel handle is a recorder named with the workflow id, so a second
                        // conductivity run would not collide with the first actor name.
                        return Rec<TORRETO.DynamoCore.Collection.Workflow.Cancel>("conductivity-cancel-" + p.id);
                    })));
            // The manager is started only after all parts exist, because it gets their references
            // through ps.
            Manager = ClientManager.start(System, ps);
            // The manager calls this function for each message to the fixture's client; it simply
            // queues the message for Next.
            Dispatch = FuncConvert.FromAction<S.ClientMsg>(ToClient.Add);

            // Registering a client makes the manager send it a Challenge, which must be answered
            // before the client's requests are served.
            Manager.Tell(ClientManager.Cmd.NewNewClient(Dispatch), ActorRefs.NoSender);
            var challenge = (S.ClientMsg.Challenge)Next<S.ClientMsg.Challenge>();
            ClientId = challenge.index;
            // Echoing the challenge index back completes the handshake; the manager then asks the
            // client to register.
            Send(S.ServerRequest.NewChallengeResponse(ClientId));
            Registration = (S.ClientMsg.RegistrationNeeded)Next<S.ClientMsg.RegistrationNeeded>();
        }

        /// <summary>
        /// Every request goes out as this client, with its id and its dispatch function, so any
        /// answers land in ToClient.
        /// </summary>
        public void Send(S.ServerRequest request) =>
            Manager.Tell(ClientManager.Cmd.NewServer(Dispatch, new S.ServerMsg(ClientId, request)), ActorRefs.NoSender);

        /// <summary>The next message to the client of type T (others are skipped).</summary>
        public S.ClientMsg Next<T>(Func<T, bool> matches = null) where T : S.ClientMsg
        {
            // One 10 s deadline covers the whole search, not each message, so a stream of
            // non-matching messages cannot extend the wait.
            var until = DateTime.Now.AddSeconds(10);
            // The remaining time is clamped at zero because TryTake throws on a negative timeout
            // other than minus one millisecond; a zero timeout still returns any message already
            // queued.
            while (ToClient.TryTake(out var msg, until - DateTime.Now > TimeSpan.Zero ? until - DateTime.Now : TimeSpan.Zero))
                if (msg is T t && (matches == null || matches(t)))
                    return msg;
            // Reached when the queue stays empty until the deadline; the test then fails instead
            // of hanging.
            throw new TimeoutException($"No {typeof(T).Name} for the client");
        }

        void Record(string name, object msg)
        {
            // Adding and pulsing under the same lock that Received holds while scanning means no
            // message can arrive between a scan and the following wait unnoticed.
            lock (seen) { seen.Add((name, msg)); Monitor.PulseAll(seen); }
        }

        /// <summary>The first message of type T (not yet taken) that the part named target received.</summary>
        public T Received<T>(string target, Func<T, bool> matches = null)
        {
            // A single deadline for the whole wait; each wake-up rescans and waits only for the
            // time left.
            var until = DateTime.Now.AddSeconds(10);
            lock (seen)
                while (true)
                {
                    // Each pass rescans from the start, so the earliest untaken match wins even if
                    // it arrived before this call.
                    for (int i = 0; i < seen.Count; i++)
                        if (!taken.Contains(i) && seen[i].Item1 == target && seen[i].Item2 is T t && (matches == null || matches(t)))
                        {
                            // Marks the index taken before returning, so a later call, even from
                            // another test sharing the fixture, cannot get this message again.
                            taken.Add(i);
                            return t;
                        }
                    var left = until - DateTime.Now;
                    // Monitor.Wait releases the lock while waiting and returns false when the time
                    // runs out without a pulse; a pulse leads to another scan.
                    if (left <= TimeSpan.Zero || !Monitor.Wait(seen, left))
                        throw new TimeoutException($"{target} received no {typeof(T).Name}");
                }
        }

        /// <summary>The actor whose name starts with subscriber that subscribed to the part named target.</summary>
        public IActorRef<T> Subscriber<T>(string target, string subscriber) =>
            ((TORRETO.AkkaUtilities.PubSub.Subscribe<T>.SubscribeCase)Received<TORRETO.AkkaUtilities.PubSub.Subscribe<T>>(target,
                s => s is TORRETO.AkkaUtilities.PubSub.Subscribe<T>.SubscribeCase c && c.Item.Path.Name.StartsWith(subscriber))).Item;

        /// <summary>
        /// Stops the actor system and every actor in it, waiting at most 10 s for shutdown.
        /// </summary>
        public void Dispose() => System.Terminate().Wait(TimeSpan.FromSeconds(10));
    }

    /// The client manager: a client is challenged and started, then each store it serves takes
    /// the client's request to the part that keeps it (or answers the client).
    [Collection("ClientManager")]
    public class ClientManagerTests : IClassFixture<ClientManagerFixture>
    {
        readonly ClientManagerFixture f;
        public ClientManagerTests(ClientManagerFixture f) => this.f = f;

        [Fact]
        public void ChallengedClientIsAskedToRegisterWithTheServer() =>
            Assert.Equal(("10.0.0.2", 8085), (f.Registration.serverIp, f.Registration.port));

        [Fact]
        public void InstrumentStoreConnectsToTheChosenInstrument()
        {
            f.Send(S.ServerRequest.NewInstrumentStoreRequest(S.InstrumentStoreRequestMsg.NewConnectToInstrument("10.0.0.9")));
            // The connect request reaches the instrument selection part with the same address the
            // client sent.
            var select = f.Received<Types.SelectInstrument>("instrument-select");
            Assert.Equal("10.0.0.9", select.ip);
            // Next throws after 10 s if the client never gets a connecting state; other client
            // messages are skipped.
            f.Next<S.ClientMsg.InstrumentStoreResponse>(r => r.Item is S.InstrumentStoreResponseMsg.ConnectingState);
        }

        [Fact]
        public void WorkflowStoreAddsANewCuvette()
        {
            f.Send(S.ServerRequest.NewWorkflowStoreRequest(S.WorkflowStoreRequestMsg.NewNewCuvette(
                new agt<S.CuvetteVolume, string, FSharpOption<string>>(S.CuvetteVolume.FourtyFiveMicroLiters, "quartz", FSharpOption<string>.Some("Q1")))));
            // The cast fails the test if the first cuvette message is anything other than Add.
            var add = (ItemStorageActor.Msg<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>.Add)f.Received<ItemStorageActor.Msg<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>>("cuvettes");
            Assert.Equal("quartz", add.document.name);
        }

        [Fact]
        public void ExperimentStoreDeletesExperiments()
        {
            f.Send(S.ServerRequest.NewExperimentStoreRequest(S.ExperimentStoreRequestMsg.NewDeleteExperiments(ListModule.OfSeq(new[] { 3, 4 }))));
            // The filter skips other management messages the manager may send to the same
            // recorder, for example on start.
            var msg = f.Received<ManagementMsg>("data-management", m => m is ManagementMsg.ExperimentStorage);
            var delete = ((ManagementMsg.ExperimentStorage)msg).Item;
            Assert.True(delete.IsDeleteExperiments);
        }

        [Fact]
        public void ResultStoreSetsTheGraphTraceLimit()
        {
            f.Send(S.ServerRequest.NewResultStoreRequest(S.ResultStoreRequestMsg.NewSetMaxNumberOfGraphTraces(7)));
            // Only checks that a result settings message reaches data management, not what it
            // carries.
            f.Received<ManagementMsg>("data-management", m => m is ManagementMsg.ResultSettings);
        }

        [Fact]
        public void PresetStoreDeletesPresets()
        {
            f.Send(S.ServerRequest.NewPresetStoreRequest(S.PresetStoreRequestMsg.NewDeletePresets(ListModule.OfSeq(new[] { 5 }))));
            var remove = f.Received<ItemStorageActor.Msg<TORRETO.DynamoCore.Common.Presets.DynamoPreset>>("presets");
            Assert.Equal(5, ((ItemStorageActor.Msg<TORRETO.DynamoCore.Common.Presets.DynamoPreset>.Remove)remove).id);
        }

        [Fact]
        public void ExportStoreChangesTheExportSettings()
        {
            f.Send(S.ServerRequest.NewExportStoreRequest(S.ExportStoreRequestMsg.NewSetUSBSaveEnabled(true)));
            f.Received<ManagementMsg>("data-management", m => m is ManagementMsg.ExportSettings);
        }

        [Fact]
        public void AnalyticsStoreRecordsAPageChangeByPageName()
        {
            // The page values are turned into their names before they reach the analytics storage.
            f.Send(S.ServerRequest.NewAnalyticsStoreRequest(S.AnalyticsStoreRequestMsg.NewRecordPageChange(S.Page.Cuvette, S.Page.Results, false)));
            var msg = (ManagementMsg.Analytics)f.Received<ManagementMsg>("data-management", m => m is ManagementMsg.Analytics);
            var change = (TORRETO.Dynamo.Management.Storage.AnalyticsStorageActor.AnalyticsActorMsg.RecordPageChange)msg.Item;
            Assert.Equal(("Cuvette", "Results"), (change.fromPage, change.toPage));
        }

        [Fact]
        public void TemperatureSettingsStoreSetsTheN2Purge()
        {
            f.Send(S.ServerRequest.NewTemperatureSettingsRequest(S.TemperatureSettingsRequestMsg.NewSetN2PurgeAlwaysOn(true)));
            f.Received<ManagementMsg>("data-management", m => m is ManagementMsg.TemperatureSettings);
        }

        [Fact]
        public void AlarmStoreSendsNoAlarmsWithoutAnInstrument()
        {
            f.Send(S.ServerRequest.NewAlarmStoreRequest(S.AlarmStoreRequestMsg.GetAlarms));
            // With no instrument selected in this fixture, the manager still answers with an alarm
            // state, and it is empty.
            var msg = (S.ClientMsg.InstrumentStoreResponse)f.Next<S.ClientMsg.InstrumentStoreResponse>(r => r.Item is S.InstrumentStoreResponseMsg.AlarmState);
            Assert.True(((S.InstrumentStoreResponseMsg.AlarmState)msg.Item).Item.IsEmpty);
        }
    }

    /// The advanced settings store needs an instrument: its command goes to the selected
    /// instrument's daemon and the daemon's answer goes back to the client.
    [Collection("ClientManager")]
    public class ClientManagerInstrumentTests : IClassFixture<ClientManagerFixture>
    {
        /// A daemon that lists the arguments "a" and "b" for every command.
        sealed class Daemons : InstrumentActions.IDaemonActions, InstrumentActions.ILockoutActions
        {
            /// <summary>
            /// Every member except GetCommandParameters fails with SendError, so only the command
            /// help path can succeed.
            /// </summary>
            static ActionTypes.Action<T> Fail<T>() => ActionTypes.Action<T>.NewError(ActionTypes.ActionError.SendError);
            public ActionTypes.Action<string> SendCommand(DaemonType d, string cmd) => Fail<string>();
            public ActionTypes.Action<res> SendAction<res>(DaemonType d, FSharpFunc<IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>, ActionTypes.Action<res>> f) => Fail<res>();
            /// <summary>
            /// Returns a and b whatever the daemon or command, which is what the advanced settings
            /// test expects back.
            /// </summary>
            public ActionTypes.Action<string[]> GetCommandParameters(DaemonType d, string cmd) => ActionTypes.Action<string[]>.NewDone(new[] { "a", "b" });
            public ActionTypes.Action<string> GetParameter(DaemonType d, string name) => Fail<string>();
            public ActionTypes.Action<string> PauseDataStreamTimeoutMonitoring(TORRETO.DynamoCore.Daemon.Streaming.Types.TimeoutMonitoringPauseMsg m) => Fail<string>();
            public ActionTypes.Action<InstrumentControl.LockoutResult> AcquireLockout(Akka.Actor.IActorRef a, bool force) => Fail<InstrumentControl.LockoutResult>();
            public ActionTypes.Action<Unit> ReleaseLockout(Akka.Actor.IActorRef a) => Fail<Unit>();
        }

        readonly ClientManagerFixture f;

        /// The instrument is selected (for the client's router and the workflow manager) and the
        /// workflow manager gets empty cuvette, solvent and leak check lists.
        public ClientManagerInstrumentTests(ClientManagerFixture f)
        {
            // xUnit builds this class once per test, but the fixture is shared, so the flag keeps
            // the setup below from running twice; the subscriptions it needs are marked taken on
            // the first run and could not be found again.
            this.f = f;
            if (f.InstrumentReady)
                return;
            f.InstrumentReady = true;
            var daemons = new Daemons();
            // The same object serves as both daemon actions and lockout actions; every other
            // action group is null.
            var actions = new InstrumentActions.Actions(daemons, daemons, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            var constants = new InstrumentConstants.InstrumentInfo("SN", "B", "pc", new InstrumentConstants.FirmwareVersions(new InstrumentConstants.FirmwareVersion(0, "1.0"), new InstrumentConstants.FirmwareVersion[0]),
                "model", null, null, null, null, null, null, null, false, null);
            var info = new InfoTypes.InstrumentInfo(InfoTypes.InstrumentType.ZetaStar, constants,
                new InfoTypes.InstrumentCapabilities(false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false),
                MapModule.Empty<DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.CommandDescription[]>(), actions);
            // Gives a null of a named type, so each constructor argument below has the type the
            // selection expects.
            T None<T>() where T : class => null;
            var selected = TORRETO.Dynamo.Management.Types.InstrumentMsg.NewInstrumentSelected(new TORRETO.Dynamo.Management.Types.SelectedInstrument(info,
                None<IActorRef<TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.StopInstrument>>(), actions,
                None<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>>(), None<IActorRef<TORRETO.DynamoCore.Instrument.Data.Readings.Reading>>(),
                None<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Instrument.State.StateActor.StateUpdate>>>(),
                None<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<InfoTypes.ConnectionState>>>(),
                None<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<FSharpList<InfoTypes.RawAlarmUpdate>>>>()));
            // Subscriber waits up to 10 s for the actor whose name starts with the given prefix to
            // subscribe to the instrument part, and the selection is then sent straight to it as
            // if that part had published it.
            foreach (var subscriber in new[] { "router-", "workflow-mgr" })
                f.Subscriber<TORRETO.Dynamo.Management.Types.InstrumentMsg>("instrument", subscriber).Tell(selected, ActorRefs.NoSender);
            // The workflow manager is given empty cuvette, solvent and leak check lists by the
            // same direct route.
            f.Subscriber<FSharpList<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>>("cuvettes-sub", "workflow-mgr").Tell(FSharpList<TORRETO.DynamoCore.Common.Cuvettes.Cuvette>.Empty, ActorRefs.NoSender);
            f.Subscriber<FSharpList<TORRETO.DynamoCore.Common.Solvents.Solvent>>("solvents-sub", "workflow-mgr").Tell(FSharpList<TORRETO.DynamoCore.Common.Solvents.Solvent>.Empty, ActorRefs.NoSender);
            f.Subscriber<FSharpList<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult>>("leak-checks-sub", "workflow-mgr").Tell(FSharpList<TORRETO.DynamoCore.Common.LeakCheck.LeakCheckResult>.Empty, ActorRefs.NoSender);
        }

        [Fact]
        public void AdvancedSettingsStoreAnswersWithTheDaemonsCommandArguments()
        {
            // The request names a daemon and a command; the test daemon answers any such pair with
            // the same arguments.
            f.Send(S.ServerRequest.NewAdvancedSettingsStoreRequest(S.AdvancedSettingsStoreRequestMsg.NewGetCommandHelp(S.Daemon.Dls, "SetLaser")));
            var answer = (S.ClientMsg.AdvancedSettingsStoreResponse)f.Next<S.ClientMsg.AdvancedSettingsStoreResponse>();
            Assert.Equal(new[] { "a", "b" }, ((S.AdvancedSettingsStoreResponseMsg.CommandArguments)answer.Item).Item);
        }

        /// The workflow manager runs the client's conductivity workflow (016's measurement is a
        /// stand-in that reports 0.25 and finishes) and its result reaches the client.
        [Fact]
        public void WorkflowStoreRunsAConductivityMeasurement()
        {
            f.Send(S.ServerRequest.NewWorkflowStoreRequest(S.WorkflowStoreRequestMsg.PerformConductivity));
            // Intermediate conductivity states are skipped until the finished one arrives, or Next
            // times out after 10 s.
            var state = (S.ClientMsg.WorkflowStoreResponse)f.Next<S.ClientMsg.WorkflowStoreResponse>(r =>
                r.Item is S.WorkflowStoreResponseMsg.ConductivityState c && c.Item is S.ConductivityState.ConductivityFinished);
            var finished = (S.ConductivityState.ConductivityFinished)((S.WorkflowStoreResponseMsg.ConductivityState)state.Item).Item;
            // The value is the 0.25 that the fixture's conductivity factory reported.
            Assert.Equal(0.25, finished.Item);
        }
    }

    /// An experiment file is migrated to the next version when the experiment store loads it.
    public sealed class ExperimentFileMigrationTests : IDisposable
    {
        /// <summary>
        /// A fresh temporary directory for each test instance, removed with its files in Dispose.
        /// </summary>
        readonly string dir = Directory.CreateTempSubdirectory("experiment-file-tests").FullName;

        public void Dispose() => Directory.Delete(dir, true);

        static IDynamoDatabase Open(string path) => new LiteDbDynamoDatabase.Database(new LiteDbDynamoDatabase.Config(path, false));

        /// A version 1 file (no experiment timestamp) takes the step from version 1 to version 2.
        [Fact]
        public void LoadingAVersion1FileRecordsVersion2()
        {
            string path = Path.Combine(dir, "exp-1.dyno");
            // The database is disposed before the handler runs, so the file is closed when the
            // handler opens it.
            using (var db = Open(path))
                db.ExperimentInfos.UpdateExperimentInfo(ExperimentD2P.makeExperimentInfo(new ExperimentD2P.MakeExperimentInfoProps(
                    TORRETO.DynamoCore.Common.UserParameters.MeasurementUserParameters.NewCuvettePs(StorageTests.CuvetteParameters),
                    TORRETO.Dynamo.Management.Storage.Protobuffers.Instrument.D2P.makeInstrumentFromInfo(StorageTests.InstrumentInfo()),
                    InfoTypes.InstrumentType.Nanostar, "", "", null, 1)), CancellationToken.None).Wait();
            // The experiment name exp-1 matches the file written above through the name-to-path
            // function passed below.
            var experiment = new TORRETO.Dynamo.Management.Storage.Experiments.Experiment(1, "exp-1", 0L, InfoTypes.InstrumentType.Nanostar, TORRETO.DynamoCore.Common.UserParameters.Workflow.Size);
            // The first argument runs each task at once with no cancellation and returns its
            // result, so the handler finishes before the assertion.
            var result = ExperimentFileHandlers.handleLoadExperiment(
                FuncConvert.FromFunc((string _) => FuncConvert.FromFunc((FSharpFunc<CancellationToken, Task<FSharpResult<Unit, Exception>>> task) => task.Invoke(CancellationToken.None).Result)),
                (FuncConvert.FromAction<S.ClientMsg>(_ => { }), FuncConvert.FromFunc((string name) => Path.Combine(dir, name + ".dyno")), 1, ListModule.OfSeq(new[] { experiment }),
                    FuncConvert.FromFunc((string name) => Path.Combine(dir, name + ".archive")), FuncConvert.FromFunc<string, IDynamoDatabase>(Open),
                    typed<ExperimentFileHandlers.ExperimentFileMsg>(Akka.Actor.ActorRefs.Nobody)));
            // On failure, the error value becomes the assertion message.
            Assert.True(result.IsOk, result.IsOk ? "" : result.ErrorValue.ToString());
            // Reopening after the handler shows what it wrote; Single fails unless exactly one
            // experiment info is stored.
            using (var db = Open(path))
                Assert.Equal(2, db.ExperimentInfos.Crud.GetAll(CancellationToken.None).Result.ResultValue.Single().data.Version);
        }
    }
}
