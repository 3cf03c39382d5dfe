// Members the files of this part call but that no file of the repo holds, written from their
// callers (see README): the anonymous records the messages carry, the start functions of the
// actors, the bodies of closures whose Invoke is missing, and DynamoConfig's reading and writing.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Akka.Actor;
using Akka.Event;
using Akkling;
using LiteDB;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.AkkaUtilities;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.Dynamo.Management.XML.Config;
using static WAkka.Simple.Actions;

namespace TORRETO.Dynamo.Management
{
    /// <summary>
    /// Base of the F# anonymous records ({| a; b |}): structural equality, hashing and ordering
    /// over the fields in their (alphabetical) order.
    /// </summary>
    [Serializable]
    public abstract class AnonymousRecord : IStructuralEquatable, IStructuralComparable, IComparable
    {
        /// <summary>
        /// The field order fixes the order of comparison. The records list their fields
        /// alphabetically by name, and a new field must take its alphabetical place.
        /// </summary>
        protected abstract object[] Fields { get; }

        /// <summary>
        /// Records of different runtime types are never equal, even with equal field values. The
        /// given comparer is applied to each field.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is AnonymousRecord other && other.GetType() == GetType() && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, Fields, other.Fields);

        /// <summary>
        /// This uses F#'s ER equality, under which a NaN field equals itself, so a record always
        /// equals itself.
        /// </summary>
        public override bool Equals(object obj) => Equals(obj, LanguagePrimitives.GenericEqualityERComparer);

        public int GetHashCode(IEqualityComparer comp) => LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, Fields);

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// obj must be an AnonymousRecord, or the cast throws. Fields are compared in order, and
        /// the first field that differs decides.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) =>
            LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, Fields, ((AnonymousRecord)obj).Fields);

        public int CompareTo(object obj) => CompareTo(obj, LanguagePrimitives.GenericComparer);

        /// <summary>
        /// A null field prints as empty text between its separators.
        /// </summary>
        public override string ToString() => "{| " + string.Join("; ", Fields.Select(f => f?.ToString())) + " |}";
    }

    public static partial class Encryption
    {
        internal static partial class Private
        {
            /// <summary>
            /// AES under the key of getKey; the random IV goes in front of the cipher text.
            /// </summary>
            internal static byte[] encryptBytes(byte[] data)
            {
                using (Aes aes = Aes.Create())
                {
                    aes.Key = getKey();
                    // Aes.Create supplies a fresh random IV for each call, so the same data
                    // encrypts differently each time while the key stays the same.
                    byte[] enc = aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
                    // The output layout is the 16-byte IV followed by the cipher text;
                    // decryptBytes relies on that split.
                    return aes.IV.Concat(enc).ToArray();
                }
            }

            internal static byte[] decryptBytes(byte[] encData)
            {
                using (Aes aes = Aes.Create())
                {
                    aes.Key = getKey();
                    // The first 16 bytes, one AES block, are the IV. Input shorter than 16 bytes
                    // cannot be decrypted.
                    aes.IV = encData.Take(16).ToArray();
                    // Both methods use the default mode and padding of Aes. Changing either on
                    // only one side stops stored data from being read.
                    return aes.CreateDecryptor().TransformFinalBlock(encData, 16, encData.Length - 16);
                }
            }
        }
    }
}

/// <summary>{| id; name |} of an experiment to export.</summary>
[Serializable]
public sealed class ExperimentInfo<TId, TName> : TORRETO.Dynamo.Management.AnonymousRecord
{
    public ExperimentInfo(TId id, TName name) { this.id = id; this.name = name; }
    public TId id { get; }
    public TName name { get; }
    protected override object[] Fields => new object[] { id, name };
}

/// <summary>{| drive; id; name; recv; replace |} of an export to a USB drive.</summary>
[Serializable]
public sealed class USBExportInfo<TDrive, TId, TName, TRecv, TReplace> : TORRETO.Dynamo.Management.AnonymousRecord
{
    public USBExportInfo(TDrive drive, TId id, TName name, TRecv recv, TReplace replace) { this.drive = drive; this.id = id; this.name = name; this.recv = recv; this.replace = replace; }
    public TDrive drive { get; }
    public TId id { get; }
    public TName name { get; }
    public TRecv recv { get; }
    public TReplace replace { get; }
    protected override object[] Fields => new object[] { drive, id, name, recv, replace };
}

/// <summary>{| path; recv; usernameAndPassword |} of a network location to check.</summary>
[Serializable]
public sealed class NetworkLocationInfo<TPath, TRecv, TUser> : TORRETO.Dynamo.Management.AnonymousRecord
{
    public NetworkLocationInfo(TPath path, TRecv recv, TUser usernameAndPassword) { this.path = path; this.recv = recv; this.usernameAndPassword = usernameAndPassword; }
    public TPath path { get; }
    public TRecv recv { get; }
    public TUser usernameAndPassword { get; }
    protected override object[] Fields => new object[] { path, recv, usernameAndPassword };
}

/// <summary>{| actor; subscriptionManager |} returned by the settings actors' start.</summary>
[Serializable]
public sealed class lp<TActor, TSub> : TORRETO.Dynamo.Management.AnonymousRecord
{
    public lp(TActor actor, TSub subscriptionManager) { this.actor = actor; this.subscriptionManager = subscriptionManager; }
    public TActor actor { get; }
    public TSub subscriptionManager { get; }
    protected override object[] Fields => new object[] { actor, subscriptionManager };
}

/// <summary>{| actor; subMgr |} returned by ExportActor.start.</summary>
[Serializable]
public sealed class mh<TActor, TSub> : TORRETO.Dynamo.Management.AnonymousRecord
{
    public mh(TActor actor, TSub subMgr) { this.actor = actor; this.subMgr = subMgr; }
    public TActor actor { get; }
    public TSub subMgr { get; }
    protected override object[] Fields => new object[] { actor, subMgr };
}

namespace TORRETO.Dynamo.Management.XML
{
    public static partial class Config
    {
        public partial class DynamoConfig
        {
            /// <summary>
            /// Every section starts with its defaults, so a file that lacks one (or no file at
            /// all) still gives a full configuration.
            /// </summary>
            public DynamoConfig()
            {
                // Thresholds are percentages of the drive in use; StorageSpaceMonitor treats zero
                // as unset.
                storageSpaceSettings = new StorageSpaceSettings { AlmostFull = 90.0, Full = 95.0 };
                exportSettings = new ExportSettings { NetworkExportLocation = "", NetworkExportUsername = "", NetworkExportPasswordEnc = "" };
                analyticsSettings = new AnalyticsSettings();
                resultsSettings = new ResultsSettings { MaxNumberOfMeasurements = 100, MaxNumberOfGraphTraces = 10 };
                temperatureSettings = new TemperatureSettings();
            }

            /// <summary>
            /// Reads the configuration file; a missing file gives the defaults.
            /// </summary>
            public static DynamoConfig FromXml(string path)
            {
                if (!File.Exists(path))
                {
                    return new DynamoConfig();
                }
                using (XmlReader reader = XmlReader.Create(path))
                {
                    // A file that exists but does not hold a valid DynamoConfig throws here rather
                    // than falling back to the defaults.
                    return (DynamoConfig)serializer.Deserialize(reader);
                }
            }

            /// <summary>
            /// The configuration as the XML text the file holds.
            /// </summary>
            public string Xml
            {
                get
                {
                    StringBuilder sb = new StringBuilder();
                    using (XmlWriter writer = XmlWriter.Create(sb, xmlWriterSettings))
                    {
                        // The writer is disposed before ToString so that its buffered output
                        // reaches the builder.
                        serializer.Serialize(writer, this);
                    }
                    return sb.ToString();
                }
            }
        }
    }
}

namespace TORRETO.Dynamo.Management.Export
{
    public static partial class ExportActor
    {
        /// <summary>
        /// Starts the export actor and the pub-sub that tells subscribers the export results.
        /// </summary>
        public static mh<IActorRef<ExportActorMsg>, IActorRef<Subscribe<ExportResult>>> start(IActorRefFactory parent, FSharpFunc<int, Unit> autoDelete, ExportSettings exportSettings)
        {
            // The pub-sub is created before the actor so its publisher can be handed in. The null
            // is F#'s None, so no initial result is set, unlike the settings pub-subs.
            PubSubSystem<ExportResult> pubSub = startPubSubSystemNoInitStateChanges<string, ExportResult>(parent, FSharpOption<string>.Some("export-result"), null);
            IActorRef<ExportActorMsg> actor = Spawn.spawn(parent, "export-actor",
                Akkling.Props.Props<ExportActorMsg>.Create<FunActor<ExportActorMsg>, Actor<ExportActorMsg>, ExportActorMsg>(new ExportActorBehavior(autoDelete, exportSettings, pubSub.pub)));
            return new mh<IActorRef<ExportActorMsg>, IActorRef<Subscribe<ExportResult>>>(actor, pubSub.sub);
        }

        internal static partial class Private
        {
            internal sealed partial class PublishResult
            {
                public override Effect<ExportActorMsg> Invoke(Unit unitVar)
                {
                    publisher.Tell(result, Akka.Actor.ActorRefs.NoSender);
                    return ActorEffect<ExportActorMsg>.Ignore;
                }
            }

            internal sealed partial class ReplyUSBExport
            {
                public override Effect<ExportActorMsg> Invoke(Unit unitVar)
                {
                    info.recv.Tell(ExportResult.Success, Akka.Actor.ActorRefs.NoSender);
                    return ActorEffect<ExportActorMsg>.Ignore;
                }
            }

            internal sealed partial class USBExportFailed
            {
                /// <summary>
                /// The failure is logged and answered with the result its exception maps to.
                /// </summary>
                public override Effect<ExportActorMsg> Invoke(Exception e)
                {
                    // The exception is thrown again inside the function so that catchExportErrors
                    // maps it like any other export error. Only the requester is told.
                    ExportResult result = catchExportErrors(ctx, FSharpFunc<Unit, ExportResult>.FromConverter(_ => throw e));
                    info.recv.Tell(result, Akka.Actor.ActorRefs.NoSender);
                    return ActorEffect<ExportActorMsg>.Ignore;
                }
            }

            internal sealed partial class HandleMessage
            {
                public override Effect<ExportActorMsg> Invoke(ExportActorMsg msg)
                {
                    switch (msg)
                    {
                        case ExportActorMsg.NetworkExport networkExport:
                        {
                            // With network export off, the message is dropped: nothing is
                            // published and no one is answered.
                            if (!exportSettings.NetworkExportEnabled)
                            {
                                return ActorEffect<ExportActorMsg>.Ignore;
                            }
                            ExperimentInfo<int, string> info = networkExport.Item;
                            // An unset password is passed on as empty rather than decrypted.
                            string password = string.IsNullOrEmpty(exportSettings.NetworkExportPasswordEnc) ? "" : Encryption.decryptStringFromBase64(exportSettings.NetworkExportPasswordEnc);
                            ExportResult result = runAsUser(ctx, exportSettings.NetworkExportUsername, password, new NetworkExportWork(ctx, exportSettings, info), ExportResult.UnknownError);
                            // Deletion follows only a successful export, and only with the setting
                            // on. The result is published either way.
                            if (result.Equals(ExportResult.Success) && exportSettings.AutoDeleteAfterNetworkExport)
                            {
                                autoDelete.Invoke(info.id);
                            }
                            return new PublishResult(publisher, result).Invoke(null);
                        }
                        case ExportActorMsg.USBExport usbExport:
                            // Any exception from the copy goes to USBExportFailed, which still
                            // answers the requester.
                            return ComputationExpressions.actor.TryWith(new CopyToUSB(autoDelete, exportSettings, usbExport.Item), new USBExportFailed(ctx, usbExport.Item));
                        case ExportActorMsg.ValidateNetworkExportLocation validate:
                        {
                            var info = validate.Item;
                            // With credentials, the check runs as that user; without them, it runs
                            // directly with null (None) in their place.
                            ExportResult result = info.usernameAndPassword != null
                                ? runAsUser(ctx, info.usernameAndPassword.Value.Item1, info.usernameAndPassword.Value.Item2, new ValidateLocationWork(ctx, info), ExportResult.UnknownError)
                                : validateNetworkLocation(ctx, info, null);
                            // The requester is optional. The result is published whether or not a
                            // requester is given.
                            if (info.recv != null)
                            {
                                info.recv.Value.Tell(result, Akka.Actor.ActorRefs.NoSender);
                            }
                            return new PublishResult(publisher, result).Invoke(null);
                        }
                        default:
                        {
                            // Every case not matched above must be MobileQRExported. A new message
                            // case that reaches this point throws an invalid cast.
                            var mobile = (ExportActorMsg.MobileQRExported)msg;
                            if (exportSettings.AutoDeleteAfterMobileExport)
                            {
                                autoDelete.Invoke(mobile.experimentId);
                            }
                            return ActorEffect<ExportActorMsg>.Ignore;
                        }
                    }
                }
            }
        }
    }
}

namespace TORRETO.Dynamo.Management.DataManagement
{
    public static partial class TemperatureSettingsActor
    {
        /// <summary>
        /// Starts the temperature settings actor; its subscribers get the settings at once and
        /// after every change.
        /// </summary>
        public static lp<IActorRef<TemperatureSettingsActorMsg>, IActorRef<Subscribe<TemperatureSettings>>> start(IActorRefFactory parent, DynamoConfig config, string configPath)
        {
            // Subscribers get the settings as they were loaded at start, then after each message.
            PubSubSystem<TemperatureSettings> pubSub = startPubSubSystemAlwaysUpdateInitial<string, TemperatureSettings>(parent, FSharpOption<string>.Some("temperature-settings"), FSharpOption<TemperatureSettings>.Some(config.TemperatureSettings));
            IActorRef<TemperatureSettingsActorMsg> actor = WAkka.Spawn.spawn<TemperatureSettingsActorMsg>(parent, WAkka.Common.Props.Named("temperature-settings-actor"),
                WAkka.Spawn.notPersisted(WAkka.Simple.Actions.Receive.HandleMessages(new TemperatureSettingsHandler(config, configPath, pubSub.pub))));
            return new lp<IActorRef<TemperatureSettingsActorMsg>, IActorRef<Subscribe<TemperatureSettings>>>(actor, pubSub.sub);
        }

        internal sealed partial class TemperatureSettingsHandler
        {
            /// <summary>
            /// A change is written to the configuration file (a failed write is only logged) and
            /// the settings are published again.
            /// </summary>
            public override HandleMessagesResult<TemperatureSettingsActorMsg, Unit> Invoke(TemperatureSettingsActorMsg msg)
            {
                if (msg is TemperatureSettingsActorMsg.N2PurgeAlwaysOn n2Purge)
                {
                    // This changes the shared config object and then writes the whole
                    // configuration, not only this section.
                    config.TemperatureSettings.N2PurgeAlwaysOn = n2Purge.Item;
                    try
                    {
                        File.WriteAllText(configPath, config.Xml);
                    }
                    catch (Exception e)
                    {
                        logger.Error($"Failed to write to config file: {e}");
                    }
                }
                // The settings are published for every message, so any other message republishes
                // the current ones. After a failed write, subscribers see a value the file does
                // not hold.
                pub.Tell(config.TemperatureSettings, Akka.Actor.ActorRefs.NoSender);
                return HandleMessagesResult<TemperatureSettingsActorMsg, Unit>.Continue;
            }
        }
    }

    public static partial class ResultsSettingsActor
    {
        /// <summary>
        /// Starts the results settings actor; each change is written to the configuration file
        /// and published.
        /// </summary>
        public static lp<IActorRef<ResultSettingsActorMsg>, IActorRef<Subscribe<ResultsSettings>>> start(IActorRefFactory parent, DynamoConfig config, string configPath)
        {
            PubSubSystem<ResultsSettings> pubSub = startPubSubSystemAlwaysUpdateInitial<string, ResultsSettings>(parent, FSharpOption<string>.Some("results-settings"), FSharpOption<ResultsSettings>.Some(config.ResultsSettings));
            IActorRef<ResultSettingsActorMsg> actor = WAkka.Spawn.spawn<ResultSettingsActorMsg>(parent, WAkka.Common.Props.Named("results-settings-actor"),
                WAkka.Spawn.notPersisted(WAkka.Simple.Actions.Receive.HandleMessages(FSharpFunc<ResultSettingsActorMsg, HandleMessagesResult<ResultSettingsActorMsg, Unit>>.FromConverter(msg =>
                {
                    if (msg is ResultSettingsActorMsg.MaxNumberOfMeasurements measurements)
                    {
                        config.ResultsSettings.MaxNumberOfMeasurements = measurements.Item;
                    }
                    else
                    {
                        // Any message other than MaxNumberOfMeasurements is taken as
                        // MaxNumberOfGraphTraces, so a new case would throw here.
                        config.ResultsSettings.MaxNumberOfGraphTraces = ((ResultSettingsActorMsg.MaxNumberOfGraphTraces)msg).Item;
                    }
                    try
                    {
                        // The whole configuration is written. A failed write is only logged and
                        // the change is still published, so it lives only in memory until the next
                        // successful write.
                        File.WriteAllText(configPath, config.Xml);
                    }
                    catch (Exception e)
                    {
                        logger.Error($"Failed to write to config file: {e}");
                    }
                    pubSub.pub.Tell(config.ResultsSettings, Akka.Actor.ActorRefs.NoSender);
                    return HandleMessagesResult<ResultSettingsActorMsg, Unit>.Continue;
                }))));
            return new lp<IActorRef<ResultSettingsActorMsg>, IActorRef<Subscribe<ResultsSettings>>>(actor, pubSub.sub);
        }
    }
}

namespace TORRETO.Dynamo.Management.Export
{
    public static partial class ExportSettingsActor
    {
        /// <summary>
        /// Starts the export settings actor; subscribers get the export settings.
        /// </summary>
        public static lp<IActorRef<ExportSettingsActorMsg>, IActorRef<Subscribe<ExportSettings>>> start(IActorRefFactory parent, IActorRef<ExportActor.ExportActorMsg> export, DynamoConfig config, string configPath)
        {
            PubSubSystem<ExportSettings> pubSub = startPubSubSystemAlwaysUpdateInitial<string, ExportSettings>(parent, FSharpOption<string>.Some("export-settings"), FSharpOption<ExportSettings>.Some(config.ExportSettings));
            IActorRef<ExportSettingsActorMsg> actor = Spawn.spawn(parent, "export-settings-actor",
                Akkling.Props.Props<ExportSettingsActorMsg>.Create<FunActor<ExportSettingsActorMsg>, Actor<ExportSettingsActorMsg>, ExportSettingsActorMsg>(
                    FSharpFunc<Actor<ExportSettingsActorMsg>, Effect<ExportSettingsActorMsg>>.FromConverter(ctx => Private.handleMessages(ctx, pubSub.pub, export, config, configPath))));
            return new lp<IActorRef<ExportSettingsActorMsg>, IActorRef<Subscribe<ExportSettings>>>(actor, pubSub.sub);
        }
    }
}

namespace TORRETO.Dynamo.Management.Database
{
    public static partial class DatabaseActor
    {
        internal static partial class Private
        {
            internal sealed partial class InitializeContinuation<T>
            {
                public override Effect<ManagementMsg<T>> Invoke(Unit unitVar)
                {
                    // The whole table is read once here. After that, each change keeps the list in
                    // step instead of reading the table again.
                    FSharpList<T> documents = ListModule.OfSeq(table.FindAll());
                    publisher.Tell(documents, Akka.Actor.ActorRefs.NoSender);
                    return handleMessages(ctx, publisher, table, getId, documents);
                }
            }

            internal sealed partial class AddDocument<T>
            {
                /// <summary>
                /// The record goes in under the next free number, as in seeding.
                /// </summary>
                public override Effect<ManagementMsg<T>> Invoke(Unit unitVar)
                {
                    // The id is one above the current largest; for example, a largest id of 7
                    // gives 8. The table is written before the list changes or anything is
                    // published, so if Insert throws, neither changes.
                    table.Insert(new BsonValue(table.Max().AsInt32 + 1), document);
                    // The document is appended at the end, so the list keeps insertion order.
                    FSharpList<T> newDocuments = ListModule.Append(documents, FSharpList<T>.Cons(document, FSharpList<T>.Empty));
                    publisher.Tell(newDocuments, Akka.Actor.ActorRefs.NoSender);
                    return new AddContinuation<T>(ctx, publisher, table, getId, newDocuments).Invoke(null);
                }
            }

            internal sealed partial class RemoveDocument<T>
            {
                public override Effect<ManagementMsg<T>> Invoke(Unit unitVar)
                {
                    table.Delete(new BsonValue(id));
                    // An id that is not in the table leaves both the table and the list unchanged.
                    FSharpList<T> newDocuments = ListModule.Filter(new HasOtherId<T>(getId, id), documents);
                    publisher.Tell(newDocuments, Akka.Actor.ActorRefs.NoSender);
                    return handleMessages(ctx, publisher, table, getId, newDocuments);
                }
            }

            internal sealed partial class UpdateDocument<T>
            {
                public override Effect<ManagementMsg<T>> Invoke(Unit unitVar)
                {
                    table.Update(new BsonValue(id), newDocument);
                    // The document is replaced in place, so it keeps its position in the list.
                    FSharpList<T> newDocuments = ListModule.Map(new ReplaceById<T>(getId, newDocument, id), documents);
                    publisher.Tell(newDocuments, Akka.Actor.ActorRefs.NoSender);
                    return new UpdateContinuation<T>(ctx, publisher, table, getId, newDocuments).Invoke(null);
                }
            }
        }
    }
}

namespace TORRETO.Dynamo.Management.Polling
{
    public static partial class PollingActor
    {
        /// <summary>
        /// Starts the polling actor with the given drive query; subscribers get the list of
        /// removable drives at once and whenever it changes.
        /// </summary>
        internal static IActorRef<Subscribe<PollingMsg>> startImpl(IActorRefFactory parent, FSharpFunc<Unit, USBDevice[]> getUSBDevices)
        {
            // Subscribers start with an empty drive list until the first poll.
            IActorRef<PubSubMsg<PollingMsg>> pubSub = startPubSub<PollingMsg>(parent, FSharpOption<string>.Some("usb-polling-pub-sub"), FSharpOption<PollingMsg>.Some(PollingMsg.NewAvailableUSBDevices(new USBDevice[] { })));
            IActorRef<PollingMsg> pub = publisherAlwaysUpdateInitial<PollingMsg>(parent, FSharpOption<string>.Some("usb-polling-pub"), pubSub);
            IActorRef<Private.Countdown> actor = Spawn.spawn(parent, "usb-polling-actor",
                Akkling.Props.Props<Private.Countdown>.Create<FunActor<Private.Countdown>, Actor<Private.Countdown>, Private.Countdown>(new StartActor(getUSBDevices, pub)));
            // Only the first tick is sent from here; the handler schedules every later one, so the
            // chain needs this tick to start.
            actor.Tell(Private.Countdown.Tick, Akka.Actor.ActorRefs.NoSender);
            return pubSub.Retype<Subscribe<PollingMsg>>();
        }

        internal sealed partial class PubSubCleanup
        {
            public override Unit Invoke(Unit unitVar)
            {
                // The stop is not awaited, and the null returned is F#'s unit.
                pubSub.GracefulStop();
                return null;
            }
        }

        internal static partial class Private
        {
            internal sealed partial class HandleMessage
            {
                /// <summary>
                /// Each tick reads the drives, publishes the list when it differs from the last
                /// one, and asks for the next tick a second later.
                /// </summary>
                public override Effect<Countdown> Invoke(Countdown tick)
                {
                    USBDevice[] devices = getUSBDevices.Invoke(null);
                    // Arrays compare element by element, so the same drives in another order count
                    // as a change.
                    if (!LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(devices, state.availableUSBDevices))
                    {
                        publisher.Tell(PollingMsg.NewAvailableUSBDevices(devices), Akka.Actor.ActorRefs.NoSender);
                    }
                    // The next tick comes a second after this one was handled, so the period is
                    // one second plus the time the query takes.
                    ctx.Schedule(TimeSpan.FromSeconds(1.0), ctx.Self, Countdown.Tick);
                    // The new list becomes the state even when it has not changed.
                    return handleMessages(ctx, publisher, getUSBDevices, new State(devices));
                }
            }
        }
    }
}

namespace TORRETO.Dynamo.Management.Storage
{
    public static partial class StorageSpaceMonitor
    {
        /// <summary>
        /// Starts the storage space monitor; a CheckStorageSpace message makes it check the drive
        /// of the experiments folder and publish the outcome.
        /// </summary>
        public static lp<IActorRef<StorageSpaceMonitorMsg>, IActorRef<Subscribe<StorageSpaceMsg>>> start(IActorRefFactory parent, StorageSpaceSettings storageSpaceSettings)
        {
            // Subscribers see SpaceRemaining until the first check publishes.
            PubSubSystem<StorageSpaceMsg> pubSub = startPubSubSystemAlwaysUpdateInitial<string, StorageSpaceMsg>(parent, FSharpOption<string>.Some("storage-space"), FSharpOption<StorageSpaceMsg>.Some(StorageSpaceMsg.SpaceRemaining));
            IActorRef<StorageSpaceMonitorMsg> actor = Spawn.spawn(parent, "storage-space-monitor",
                Akkling.Props.Props<StorageSpaceMonitorMsg>.Create<FunActor<StorageSpaceMonitorMsg>, Actor<StorageSpaceMonitorMsg>, StorageSpaceMonitorMsg>(new MonitorBehavior(storageSpaceSettings, pubSub.pub)));
            return new lp<IActorRef<StorageSpaceMonitorMsg>, IActorRef<Subscribe<StorageSpaceMsg>>>(actor, pubSub.sub);
        }

        internal static partial class Private
        {
            internal sealed partial class CheckSpace
            {
                /// <summary>
                /// The thresholds are percentages of the drive in use; a zero threshold is unset.
                /// AlmostFull carries the free space in MB and how many experiments of the average
                /// size still fit before the drive is full.
                /// </summary>
                public override Effect<StorageSpaceMonitorMsg> Invoke(Unit unitVar)
                {
                    string experimentsFolder = TORRETO.Common.Directories.directories.Experiments;
                    // First throws when no drive matches the experiments folder, and nothing is
                    // published for that check.
                    DriveInfo drive = DriveInfo.GetDrives().First(new IsExperimentsDrive(experimentsFolder).Invoke);
                    // Multiplying by 100.0 first turns the byte counts into double, so the product
                    // cannot overflow a long. Example: 100,000 MB total with 8,000 MB free gives
                    // 92 percent in use.
                    double usedPercent = 100.0 * (drive.TotalSize - drive.AvailableFreeSpace) / drive.TotalSize;
                    double availableMB = drive.AvailableFreeSpace / 1048576.0;
                    StorageSpaceMsg msg;
                    // Full is tested first, so a drive past both thresholds reports Full and never
                    // AlmostFull.
                    if (storageSpaceSettings.Full > 0.0 && usedPercent >= storageSpaceSettings.Full)
                    {
                        msg = StorageSpaceMsg.Full;
                    }
                    else if (storageSpaceSettings.AlmostFull > 0.0 && usedPercent >= storageSpaceSettings.AlmostFull)
                    {
                        // A missing experiments folder counts as having no experiments.
                        FileInfo[] experiments = Directory.Exists(experimentsFolder) ? new DirectoryInfo(experimentsFolder).GetFiles("*.dyno") : new FileInfo[0];
                        // With no .dyno files, each experiment counts as 1 MB. The 0.001 MB floor
                        // keeps empty files from making the divisor zero.
                        double averageMB = experiments.Length == 0 ? 1.0 : Math.Max(experiments.Average(f => f.Length) / 1048576.0, 0.001);
                        // With Full unset, the drive counts as full only at 100 percent.
                        double fullPercent = storageSpaceSettings.Full > 0.0 ? storageSpaceSettings.Full : 100.0;
                        // This is the space left before the Full threshold, never negative.
                        // Example: 100,000 MB total with 92 percent used and Full at 95 leaves
                        // 3,000 MB; with experiments averaging 150 MB, the count is 20.
                        double leftMB = Math.Max(drive.TotalSize * (fullPercent - usedPercent) / 100.0 / 1048576.0, 0.0);
                        // The count is truncated toward zero, so an experiment that would only
                        // partly fit is not counted.
                        msg = StorageSpaceMsg.NewAlmostFull(new Tuple<double, int>(availableMB, (int)(leftMB / averageMB)));
                    }
                    else
                    {
                        msg = StorageSpaceMsg.SpaceRemaining;
                    }
                    publisher.Tell(msg, Akka.Actor.ActorRefs.NoSender);
                    return ActorEffect<StorageSpaceMonitorMsg>.Ignore;
                }
            }
        }
    }
}

namespace TORRETO.Dynamo.Management
{
    public static partial class LiteDbWrapper
    {
        public partial class FSharpBsonMapper
        {
            public FSharpBsonMapper()
            {
                @this = new FSharpRef<FSharpBsonMapper>(this);
                logger = NLog.LogManager.GetCurrentClassLogger();
                defaultTransforms = new System.Collections.Generic.Dictionary<Type, FSharpFunc<object, object>>();
            }
        }

        internal partial class CaseFieldSerializer<field, value>
        {
            internal CaseFieldSerializer(TypeShape.Core.Core.ShapeMember<field, value> mem)
            {
                this.mem = mem;
            }

            /// <summary>
            /// The case field goes into a document under its label, which Read takes it back from.
            /// </summary>
            BsonValue ICaseFieldSerializer<field>.Write(BsonMapper mapper, field union)
            {
                BsonDocument doc = new BsonDocument();
                // The field is stored under its label and read back by the same label. After a
                // field is renamed, values stored under the old label are no longer found.
                doc[mem.Label] = mapper.Serialize<value>(mem.Get(union));
                return doc;
            }

            object ICaseFieldSerializer<field>.Read(BsonMapper mapper, BsonDocument doc)
            {
                return mapper.Deserialize<value>(doc[mem.Label]);
            }
        }

        /// <summary>
        /// Builds the writer and reader of a union whose cases hold at most one field each.
        /// </summary>
        [Serializable]
        internal sealed class UnionShapeVisitor : TypeShape.Core.Core.ITypeVisitor<Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>>
        {
            public FSharpBsonMapper @this;

            internal UnionShapeVisitor(FSharpBsonMapper @this)
            {
                this.@this = @this;
            }

            Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>> TypeShape.Core.Core.ITypeVisitor<Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>>.Visit<du>()
            {
                // The union shape is obtained through the active pattern by reflection. For a type
                // that is not a union, the option is None (null), and reading its value throws.
                var shape = (TypeShape.Core.Core.ShapeFSharpUnion<du>)((FSharpOption<TypeShape.Core.Core.IShapeFSharpUnion>)typeof(TypeShape.Core.Core.Shape).GetMethod("|FSharpUnion|_|").Invoke(null, new object[] { TypeShape.Core.Core.TypeShape.Create(typeof(du)) })).Value;
                var cases = shape.UnionCases;
                var elements = new FSharpOption<ICaseFieldSerializer<du>>[cases.Length];
                var nameTags = MapModule.Empty<string, int>();
                var ctors = MapModule.Empty<string, FSharpFunc<object[], object>>();
                for (int i = 0; i < cases.Length; i++)
                {
                    // This is checked for every case when the mapper is built, not when a value is
                    // written, so a single case with two fields rejects the whole type.
                    if (cases[i].Arity > 1)
                    {
                        throw new NotSupportedException($"Union case {cases[i].CaseInfo.Name} of {typeof(du)} has more than one field");
                    }
                    // A case without fields has no serializer; null stands for None.
                    elements[i] = cases[i].Arity == 0 ? null : FSharpOption<ICaseFieldSerializer<du>>.Some(cases[i].Fields[0].Accept(new MemberVisitor<du>()));
                    // Cases are looked up by name when read, so renaming a case breaks stored data
                    // while reordering cases does not.
                    nameTags = nameTags.Add(cases[i].CaseInfo.Name, i);
                    // The constructors and the tag reader are computed once per type, not once per
                    // value.
                    var ctor = Microsoft.FSharp.Reflection.FSharpValue.PreComputeUnionConstructor(cases[i].CaseInfo, null);
                    ctors = ctors.Add(cases[i].CaseInfo.Name, FSharpFunc<object[], object>.FromConverter(args => ctor.Invoke(args)));
                }
                var tagReader = Microsoft.FSharp.Reflection.FSharpValue.PreComputeUnionTagReader(typeof(du), null);
                return new Tuple<FSharpFunc<object, BsonValue>, FSharpFunc<BsonValue, object>>(
                    new UnionReconstructor<du> { @this = @this, shape = shape, getTag = FSharpFunc<object, int>.FromConverter(u => tagReader.Invoke(u)), elements = elements },
                    new UnionDeconstructor<du> { @this = @this, nameTags = nameTags, ctors = ctors, elements = elements });
            }
        }
    }
}

namespace TORRETO.Dynamo.Management.Storage
{
    public static partial class AnalyticsStorageActor
    {
        /// <summary>
        /// The id for a new entry: one more than the largest id in the table (1 for an empty one).
        /// </summary>
        internal static int nextId<T>(ILiteCollection<T> table) where T : class
        {
            // Example: ids 1, 4 and 9 give 10. Gaps are not reused, and every call reads the whole
            // table.
            return table.FindAll().Select(e => (int)table.EntityMapper.Id.Getter(e)).DefaultIfEmpty(0).Max() + 1;
        }
    }
}

namespace TORRETO.FsUtilities
{
    /// <summary>
    /// The unit conversions of MeasurementUnits in the postfix form the protobuf modules call.
    /// </summary>
    internal static class MeasurementUnitsExtensions
    {
        internal static double stripUnits(this double x) => MeasurementUnits.stripUnits(x);

        internal static double addUnits(this double x) => MeasurementUnits.addUnits(x);
    }
}
