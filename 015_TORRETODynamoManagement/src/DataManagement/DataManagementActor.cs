/*
 * Builds and wires a group of child actors under one parent. start reads the XML configuration,
 * then spawns analytics storage, export, report generation, storage-space monitoring, three
 * settings actors and experiment storage in dependency order, because later children receive
 * earlier ones' references. A pub-sub pair connects the export actor's trigger callback to
 * experiment storage. Last, it spawns a management actor whose message type, ManagementMsg, has
 * one case per child message type. ActorBody packs the child references into Private.State, and
 * handleMessages passes each received message to MessageHandler. start returns that actor with six
 * subscription managers; the rest is structural equality, hashing and ordering.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akka.Actor;
using Akkling;
using static Akkling.ActorRefs;
using static Akkling.Actors;
using Akkling.Props;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.AkkaUtilities;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.Common.Directories;
using TORRETO.DynamoCore.Collection;
using static TORRETO.TouchPersistence.Persistence.IDynamoDatabase;
using static TORRETO.DynamoCore.Calculation.CalculationTypes;
using static TORRETO.Dynamo.Management.Types;
using TORRETO.Dynamo.Management.Export;
using TORRETO.Dynamo.Management.ReportGeneration;
using TORRETO.Dynamo.Management.Storage;
using static TORRETO.Dynamo.Management.Export.ExportActor;
using static TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor;
using static TORRETO.Dynamo.Management.Storage.AnalyticsStorageActor;
using static TORRETO.Dynamo.Management.Storage.Experiments;
using static TORRETO.Dynamo.Management.Storage.ExperimentStorageActor;
using static TORRETO.Dynamo.Management.Storage.StorageSpaceMonitor;
using static TORRETO.Dynamo.Management.XML.Config;
using static Akkling.Spawn;

namespace TORRETO.Dynamo.Management.DataManagement
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class DataManagementActor
    {
        /// <summary>
        /// Computes the structural hash of one ManagementMsg under the given comparer. It seeds num
        /// with the case tag, then mixes in the hash of the wrapped item, so the same item under
        /// two different cases gives two different hashes. The unitVar argument carries no data.
        /// GetHashCode(IEqualityComparer) calls this, and EqualsManagementMsg must agree with it:
        /// if the equality of a case changes, its hash step has to change the same way.
        /// </summary>
        internal static int HashManagementMsg(IEqualityComparer comp, DataManagementActor.ManagementMsg @this, Unit unitVar) {
          // The tag picks which case class the cast below targets. Each case constructor passes
          // its own fixed tag to the base, so tag and class always match.
          int tag = @this.Tag;
          int num;
          switch (tag) {
              case 0:
                  ManagementMsg.Analytics data2 = (ManagementMsg.Analytics) @this;
                  // Analytics and ExportSettings items are hashed through F#'s generic hash with
                  // the comparer. The other four cases call the item's own GetHashCode(comp).
                  num = 0;
                  // With num = 0 the mixing term (0 << 6) + (0 >> 2) is 0, so an Analytics hash is
                  // -1640531527 plus the item hash. The addition wraps on overflow in C#'s default
                  // unchecked context instead of throwing.
                  num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, data2.item) + ((num << 6) + (num >> 2)));
                  break;
              case 1:
                  ManagementMsg.ExperimentStorage data3 = (ManagementMsg.ExperimentStorage) @this;
                  num = 1;
                  // Seed 1 gives (1 << 6) + (1 >> 2) = 64 + 0 = 64, so an ExperimentStorage hash
                  // is -1640531527 + itemHash + 64.
                  num = -1640531527 + (data3.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                  break;
              case 2:
                  ManagementMsg.Export data4 = (ManagementMsg.Export) @this;
                  num = 2;
                  // Seed 2 gives 128 + 0 = 128, added to the constant and the item hash.
                  num = -1640531527 + (data4.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                  break;
              case 3:
                  ManagementMsg.ExportSettings data5 = (ManagementMsg.ExportSettings) @this;
                  num = 3;
                  // Seed 3 gives 192 + 0 = 192; this item goes through the generic hash, like case
                  // 0.
                  num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, data5.item) + ((num << 6) + (num >> 2)));
                  break;
              case 4:
                  ManagementMsg.ResultSettings data6 = (ManagementMsg.ResultSettings) @this;
                  num = 4;
                  // Seed 4 gives 256 + 1 = 257, added to the constant and the item hash.
                  num = -1640531527 + (data6.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                  break;
              // The default branch serves tag 5, TemperatureSettings. A tag outside 0 to 5 would
              // fail this cast, but no case class sets one.
              default:
                  ManagementMsg.TemperatureSettings data7 = (ManagementMsg.TemperatureSettings) @this;
                  num = 5;
                  // Seed 5 gives (5 << 6) + (5 >> 2) = 320 + 1 = 321, so the result is -1640531527
                  // + itemHash + 321.
                  num = -1640531527 + (
                      data7.item.GetHashCode(comp) +
                      ((num << 6) + (num >> 2)));
                  break;
          }

          return num;
        }

        /// <summary>
        /// Compares the payloads of two messages case by case under the given comparer.
        /// Precondition: both already have the same tag, which Equals(object, IEqualityComparer)
        /// checks before calling. With differing tags, the cast of that would throw
        /// InvalidCastException instead of returning false. The unitVar argument carries no data.
        /// </summary>
        internal static bool EqualsManagementMsg(DataManagementActor.ManagementMsg @this, DataManagementActor.ManagementMsg that, IEqualityComparer comp, Unit unitVar) {
          int tag = @this.Tag;
          switch (tag) {
              case 0:
                  ManagementMsg.Analytics data2_1 = (ManagementMsg.Analytics) @this;
                  ManagementMsg.Analytics data2_2 = (ManagementMsg.Analytics) that;
                  // Analytics and ExportSettings payloads go through F#'s generic equality with
                  // the comparer, matching the generic hash HashManagementMsg uses for these two
                  // cases.
                  return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, data2_1.item, data2_2.item);
              case 1:
                  ManagementMsg.ExperimentStorage data3_1 = (ManagementMsg.ExperimentStorage) @this;
                  ManagementMsg.ExperimentStorage data3_2 = (ManagementMsg.ExperimentStorage) that;
                  // The other four cases call the payload's own Equals(object, IEqualityComparer),
                  // matching their GetHashCode(comp) calls in the hash.
                  return data3_1.item.Equals((object) data3_2.item, comp);
              case 2:
                  ManagementMsg.Export data4_1 = (ManagementMsg.Export) @this;
                  ManagementMsg.Export data4_2 = (ManagementMsg.Export) that;
                  return data4_1.item.Equals((object) data4_2.item, comp);
              case 3:
                  ManagementMsg.ExportSettings data5_1 = (ManagementMsg.ExportSettings) @this;
                  ManagementMsg.ExportSettings data5_2 = (ManagementMsg.ExportSettings) that;
                  return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, data5_1.item, data5_2.item);
              case 4:
                  ManagementMsg.ResultSettings data6_1 = (ManagementMsg.ResultSettings) @this;
                  ManagementMsg.ResultSettings data6_2 = (ManagementMsg.ResultSettings) that;
                  return data6_1.item.Equals((object) data6_2.item, comp);
              // Tag 5 reaches the default branch, as in HashManagementMsg.
              default:
                  ManagementMsg.TemperatureSettings data7_1 = (ManagementMsg.TemperatureSettings) @this;
                  ManagementMsg.TemperatureSettings data7_2 = (ManagementMsg.TemperatureSettings) that;
                  return data7_1.item.Equals((object) data7_2.item, comp);
          }
        }

        /// <summary>
        /// Hashes a DataManagementActors record by folding its seven actor references into num one
        /// at a time. Each step computes -1640531527 + fieldHash + (num &lt;&lt; 6) + (num &gt;&gt;
        /// 2). Fields are mixed from _temperatureSettingsSubMgr back to _actor, the reverse of
        /// declaration order. The shifts make the fold order-sensitive, so this order must stay
        /// fixed, and a new field needs a step here as well as in both Equals methods.
        /// </summary>
        internal static int HashDataManagementActors(IEqualityComparer comp, DataManagementActor.DataManagementActors @this, Unit unitVar) {
          int num = 0;
          // With num = 0 the first step reduces to -1640531527 + h, where h is the
          // temperature-settings manager's hash. For h = 10 that gives -1640531517. The next step
          // shifts that value left by 6 and right by 2 (arithmetic, so the sign is kept) before
          // adding its own field hash.
          num = -1640531527 + (
                   LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<Subscribe<TemperatureSettings>>>(
                       comp,
                       @this._temperatureSettingsSubMgr) +
                   ((num << 6) + (num >> 2)));
          num = -1640531527 + (
                   LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<Subscribe<ResultsSettings>>>(
                       comp,
                       @this._resultsSettingsSubMgr) +
                   ((num << 6) + (num >> 2)));
          num = -1640531527 + (
                   LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<Subscribe<ExportSettings>>>(
                       comp,
                       @this._exportSettingsSubMgr) +
                   ((num << 6) + (num >> 2)));
          num = -1640531527 + (
                   LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IActorRef<Subscribe<ExportResult>>>(comp,
                       @this._exportSubMgr) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (
                   LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
                       IActorRef<Subscribe<FSharpList<Experiment>>>>(comp, @this._experimentSubMgr) + ((num << 6) + (num >> 2)));
          num = -1640531527 + (
                   LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
                       IActorRef<Subscribe<StorageSpaceMsg>>>(comp, @this._storageSpaceSubMgr) + ((num << 6) + (num >> 2)));
          // The management actor reference is folded in last; num after this step is the record's
          // hash.
          num = -1640531527 + (
                   LanguagePrimitives
                       .HashCompare.GenericHashWithComparerIntrinsic<IActorRef<DataManagementActor.ManagementMsg>>(comp,
                           @this._actor) + ((num << 6) + (num >> 2)));
          return num;
        }

        /// <summary>
        /// Creates the data management actor, which becomes the leader for Dynamo
        /// </summary>
        /// <param name="parent">The parent actor</param>
        /// <param name="calcActor">The calculation engine actor</param>
        /// <param name="instrumentDetectSub">The subscription manager, publishing information about instrument controllers detected</param>
        [CompilationArgumentCounts(new int[] {1, 1, 1})]
        public static DataManagementActor.DataManagementActors start(
          IActorRefFactory parent,
          IActorRef<CalculationMsg> calcActor,
          IActorRef<Subscribe<InstrumentMsg>> instrumentDetectSub) {
          // Creates a pub-sub actor named export-experiment-bridge-pub-sub for
          // ExperimentStorageActorMsg values, with no initial message (the null option). The
          // publisher below is built over it, and experiment storage receives its subscribe side,
          // so the two ends of this bridge meet here. It is created before the configuration is
          // read, because the export actor needs the trigger built from it.
          IActorRef<PubSubMsg<ExperimentStorageActorMsg>> pubSubLeader =
              PubSub.startPubSub<ExperimentStorageActorMsg>(parent, FSharpOption<string>.Some("export-experiment-bridge-pub-sub") ,(FSharpOption<ExperimentStorageActorMsg>) null);
          // Publisher named export-experiment-bridge-pub, created over pubSubLeader. It is the
          // only value ExportTrigger holds.
          IActorRef<ExperimentStorageActorMsg> pubLeader =
              PubSub.publisherAlwaysUpdateInitial<ExperimentStorageActorMsg>(parent, FSharpOption<string>.Some("export-experiment-bridge-pub"), pubSubLeader);
          // Retype gives a view of the same pub-sub actor, typed for Subscribe messages; no new
          // actor is created. This view is the end handed to experiment storage in its arguments.
          IActorRef<Subscribe<ExperimentStorageActorMsg>> subExp = pubSubLeader.Retype<Subscribe<ExperimentStorageActorMsg>>();
          // Wraps the publisher in an int -> unit function, which ExportActor.start receives as
          // its trigger.
          FSharpFunc<int, Unit> triggerFunc = new ExportTrigger(pubLeader);
          // The configuration is read once from the config file. The same parsed object goes to
          // the export, export-settings, results-settings and temperature-settings actors, and its
          // StorageSpaceSettings go to the space monitor.
          DynamoConfig dynamoConfig = DynamoConfig.FromXml(directories.ConfigFile);
          // Analytics storage gets only its directory and takes no references to the other
          // children, so it could be started at any point in this sequence.
          IActorRef<AnalyticsActorMsg> analytics = AnalyticsStorageActor.start(parent, directories.Analytics);
          // Export must come before report generation and export settings, because both receive
          // export.actor. The result pairs the actor with a subscription manager for ExportResult,
          // read here as actor and subMgr.
          mh<IActorRef<ExportActor.ExportActorMsg>, IActorRef<Subscribe<ExportResult>>> export = ExportActor.start(
              parent,
              triggerFunc,
              dynamoConfig.ExportSettings);
          // Report generation is started with the reports directory and the export actor. Its
          // handle goes both to experiment storage and into the management actor's State.
          IActorRef<ReportGenerationActor.ReportGenerationActorMsg> reportGenerationActor =
              ReportGenerationActor.start(parent, directories.Reports, export.actor);
          // The storage-space monitor is configured from StorageSpaceSettings. Its actor goes to
          // experiment storage, and its subscription manager is returned to the caller as
          // storageSpaceSubMgr.
          lp<IActorRef<StorageSpaceMonitorMsg>, IActorRef<Subscribe<StorageSpaceMsg>>> spaceMonitor =
              StorageSpaceMonitor.start(parent, dynamoConfig.StorageSpaceSettings);
          // Groups the experiments, experiments-archive and reports directories into the single
          // argument experiment storage takes.
          ExperimentDirectories experimentDirectories = new ExperimentDirectories(
              directories.Experiments,
              directories.ExperimentsArchive,
              directories.Reports);
          // Each of the three settings actors gets the parsed config and the config file path;
          // export settings also gets the export actor. All three subscription managers are
          // returned to the caller, and export settings' manager also goes to experiment storage.
          lp<IActorRef<ExportSettingsActor.ExportSettingsActorMsg>, IActorRef<Subscribe<ExportSettings>>> exportSettings =
              ExportSettingsActor.start(parent, export.actor, dynamoConfig, directories.ConfigFile);
          // Results settings depends on no other child, only on the config and its file path.
          lp<IActorRef<ResultsSettingsActor.ResultSettingsActorMsg>, IActorRef<Subscribe<ResultsSettings>>> resultsSettings =
              ResultsSettingsActor.start(parent, dynamoConfig, directories.ConfigFile);
          // Temperature settings likewise needs only the config and its file path.
          lp<IActorRef<TemperatureSettingsActor.TemperatureSettingsActorMsg>, IActorRef<Subscribe<TemperatureSettings>>> temperatureSettings =
              TemperatureSettingsActor.start(parent, dynamoConfig, directories.ConfigFile);
          // Experiment storage starts last among the children. Its arguments include the
          // calculation actor, report generation, the space monitor, the export actor, instrument
          // detection, the bridge's subscribe side, the export-settings subscription manager and
          // DatabaseFactory.Instance. Its actor comes back typed for object, so ActorBody retypes
          // it before putting it into State.
          lp<IActorRef<object>, IActorRef<Subscribe<FSharpList<Experiment>>>> experimentStorage = ExperimentStorageActor.start(
              new ExperimentStorageActorArgs(parent, experimentDirectories, calcActor, reportGenerationActor, spaceMonitor.actor, export.actor, instrumentDetectSub, subExp,
                  exportSettings.subscriptionManager,
                  DatabaseFactory.Instance));
          // Spawns the management actor as a child named data-management-actor. Akka refuses a
          // second child with the same name under one parent, so a second start with the same
          // parent fails at this point. ActorBody keeps the child handles and builds State when
          // the actor starts. The record arguments follow the constructor's order: actor, storage
          // space, experiments, export results, export settings, results settings, temperature
          // settings.
          return new DataManagementActors(
              Spawn.spawn<ManagementMsg>(parent, "data-management-actor",
                  Props<ManagementMsg>.Create<FunActor<ManagementMsg>, Actor<ManagementMsg>, ManagementMsg>(
                      (FSharpFunc<Actor<ManagementMsg>, Effect<ManagementMsg>>) new ActorBody(analytics, export, reportGenerationActor, exportSettings, resultsSettings, temperatureSettings, experimentStorage))),
              spaceMonitor.subscriptionManager, experimentStorage.subscriptionManager, export.subMgr, exportSettings.subscriptionManager, resultsSettings.subscriptionManager, temperatureSettings.subscriptionManager);
        }

        /// <summary>
        /// Message type of the management actor: a closed union of six cases, each wrapping one
        /// child actor's message. The cases are told apart by an integer tag: 0 Analytics, 1
        /// ExperimentStorage, 2 Export, 3 ExportSettings, 4 ResultSettings, 5 TemperatureSettings.
        /// Values are built through the New* factories, because the case constructors are internal.
        /// Equality and hashing first check the tag, then the wrapped item.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class ManagementMsg : IEquatable<ManagementMsg>, IStructuralEquatable
        {
            /// <summary>
            /// Case number, fixed at construction. It is readonly, so a message never changes case.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly int _tag;

            /// <summary>
            /// Internal, so only the nested case classes can create instances, each passing its own
            /// constant tag.
            /// </summary>
            [DebuggerNonUserCode]
            internal ManagementMsg(int _tag)
            {
                this._tag = _tag;
            }

            /// <summary>
            /// Factory for tag 0. It returns the base type, so callers hold a plain ManagementMsg
            /// and test the case with IsAnalytics or Tag.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static DataManagementActor.ManagementMsg NewAnalytics(
                AnalyticsStorageActor.AnalyticsActorMsg item)
            {
                return (DataManagementActor.ManagementMsg) new DataManagementActor.ManagementMsg.Analytics(item);
            }

            /// <summary>
            /// True only for Analytics, by comparing Tag with 0. Each Is* property below does the
            /// same for its own tag.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsAnalytics
            {
                [DebuggerNonUserCode] get { return this.Tag == 0; }
            }

            /// <summary>
            /// Factory for tag 1, wrapping an experiment-storage message.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static DataManagementActor.ManagementMsg NewExperimentStorage(
                ExperimentStorageActor.ExperimentStorageActorMsg item)
            {
                return (DataManagementActor.ManagementMsg) new DataManagementActor.ManagementMsg.ExperimentStorage(
                    item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsExperimentStorage
            {
                [DebuggerNonUserCode] get { return this.Tag == 1; }
            }

            /// <summary>
            /// Factory for tag 2, wrapping an export-actor message.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static DataManagementActor.ManagementMsg NewExport(ExportActor.ExportActorMsg item)
            {
                return (DataManagementActor.ManagementMsg) new DataManagementActor.ManagementMsg.Export(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsExport
            {
                [DebuggerNonUserCode] get { return this.Tag == 2; }
            }

            /// <summary>
            /// Factory for tag 3, wrapping an export-settings message.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            public static DataManagementActor.ManagementMsg NewExportSettings(
                ExportSettingsActor.ExportSettingsActorMsg item)
            {
                return (DataManagementActor.ManagementMsg) new DataManagementActor.ManagementMsg.ExportSettings(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsExportSettings
            {
                [DebuggerNonUserCode] get { return this.Tag == 3; }
            }

            /// <summary>
            /// Factory for tag 4. The case is named ResultSettings, while its payload type comes
            /// from ResultsSettingsActor.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
            public static DataManagementActor.ManagementMsg NewResultSettings(
                ResultsSettingsActor.ResultSettingsActorMsg item)
            {
                return (DataManagementActor.ManagementMsg) new DataManagementActor.ManagementMsg.ResultSettings(item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsResultSettings
            {
                [DebuggerNonUserCode] get { return this.Tag == 4; }
            }

            /// <summary>
            /// Factory for tag 5, wrapping a temperature-settings message.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
            public static DataManagementActor.ManagementMsg NewTemperatureSettings(
                TemperatureSettingsActor.TemperatureSettingsActorMsg item)
            {
                return (DataManagementActor.ManagementMsg) new DataManagementActor.ManagementMsg.TemperatureSettings(
                    item);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsTemperatureSettings
            {
                [DebuggerNonUserCode] get { return this.Tag == 5; }
            }

            /// <summary>
            /// Exposes _tag. The Is* properties and both equality paths read the case from it.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode] get { return this._tag; }
            }

            /// <summary>
            /// Text the debugger shows for a value through DebuggerDisplay. It uses F# structured
            /// printing with the format %+0.8A rather than the plain %+A that ToString uses.
            /// </summary>
            [SpecialName]
            [DebuggerNonUserCode]
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataManagementActor.ManagementMsg, string>>(
                    (PrintfFormat<FSharpFunc<DataManagementActor.ManagementMsg, string>, Unit, string, string>) new
                        PrintfFormat<FSharpFunc<DataManagementActor.ManagementMsg, string>, Unit, string, string,
                            string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name and wrapped item with F#'s %+A structured formatter, so the
            /// output depends on how the item prints.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataManagementActor.ManagementMsg, string>>(
                    (PrintfFormat<FSharpFunc<DataManagementActor.ManagementMsg, string>, Unit, string, string>) new
                        PrintfFormat<FSharpFunc<DataManagementActor.ManagementMsg, string>, Unit, string, string,
                            DataManagementActor.ManagementMsg>("%+A")).Invoke(this);
            }


            #region Equality and comparison functions

            /// <summary>
            /// Hash under a caller-supplied comparer, delegating to HashManagementMsg.
            /// GetHashCode() passes F#'s generic equality comparer, so both overloads give the same
            /// number for that comparer.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return DataManagementActor.HashManagementMsg(comp, this, (Unit) null);
                }
                return 0;
            }

            /// <summary>
            /// Sealed, so no case class can override it and lose agreement with Equals.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Structural equality under a comparer. obj must be a ManagementMsg with the same tag;
            /// only then does EqualsManagementMsg compare payloads, whose casts depend on that
            /// check. Null or any other type gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    DataManagementActor.ManagementMsg managementMsg = obj as DataManagementActor.ManagementMsg;
                    if (managementMsg != null)
                    {
                        int tag1 = this._tag;
                        int tag2 = managementMsg._tag;
                        // Differing tags return false here, before the casts in
                        // EqualsManagementMsg could throw.
                        if (tag1 == tag2)
                        {
                            return DataManagementActor.EqualsManagementMsg(this, managementMsg, comp, (Unit) null);
                        }
                        return false;
                    }
                    return false;
                }
                return (object) null == obj;
            }

            /// <summary>
            /// Typed equality, used by Equals(object). It makes the same null and tag checks as the
            /// comparer overload, then each case calls the payload's own Equals instead of going
            /// through a comparer.
            /// </summary>
            public bool Equals(DataManagementActor.ManagementMsg obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        int tag1 = this._tag;
                        int tag2 = obj._tag;
                        if (tag1 == tag2)
                        {
                            // The tags are equal here, so casting both sides to the same case
                            // class cannot fail.
                            switch (this.Tag)
                            {
                                case 0:
                                    DataManagementActor.ManagementMsg.Analytics data2_1 =
                                        (DataManagementActor.ManagementMsg.Analytics) this;
                                    DataManagementActor.ManagementMsg.Analytics data2_2 =
                                        (DataManagementActor.ManagementMsg.Analytics) obj;
                                    // Payload equality is whatever the wrapped message type
                                    // defines for Equals.
                                    return data2_1.item.Equals(data2_2.item);
                                case 1:
                                    DataManagementActor.ManagementMsg.ExperimentStorage data3_1 =
                                        (DataManagementActor.ManagementMsg.ExperimentStorage) this;
                                    DataManagementActor.ManagementMsg.ExperimentStorage data3_2 =
                                        (DataManagementActor.ManagementMsg.ExperimentStorage) obj;
                                    return data3_1.item.Equals(data3_2.item);
                                case 2:
                                    DataManagementActor.ManagementMsg.Export data4_1 =
                                        (DataManagementActor.ManagementMsg.Export) this;
                                    DataManagementActor.ManagementMsg.Export data4_2 =
                                        (DataManagementActor.ManagementMsg.Export) obj;
                                    return data4_1.item.Equals(data4_2.item);
                                case 3:
                                    DataManagementActor.ManagementMsg.ExportSettings data5_1 =
                                        (DataManagementActor.ManagementMsg.ExportSettings) this;
                                    DataManagementActor.ManagementMsg.ExportSettings data5_2 =
                                        (DataManagementActor.ManagementMsg.ExportSettings) obj;
                                    return data5_1.item.Equals(data5_2.item);
                                case 4:
                                    DataManagementActor.ManagementMsg.ResultSettings data6_1 =
                                        (DataManagementActor.ManagementMsg.ResultSettings) this;
                                    DataManagementActor.ManagementMsg.ResultSettings data6_2 =
                                        (DataManagementActor.ManagementMsg.ResultSettings) obj;
                                    return data6_1.item.Equals(data6_2.item);
                                // Tag 5, TemperatureSettings, reaches the default branch.
                                default:
                                    DataManagementActor.ManagementMsg.TemperatureSettings data7_1 =
                                        (DataManagementActor.ManagementMsg.TemperatureSettings) this;
                                    DataManagementActor.ManagementMsg.TemperatureSettings data7_2 =
                                        (DataManagementActor.ManagementMsg.TemperatureSettings) obj;
                                    return data7_1.item.Equals(data7_2.item);
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                return (object) null == obj;
            }

            /// <summary>
            /// Returns false for null and for objects that are not a ManagementMsg; otherwise it
            /// defers to the typed overload.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                DataManagementActor.ManagementMsg managementMsg = obj as DataManagementActor.ManagementMsg;
                if (managementMsg != null)
                {
                    return this.Equals(managementMsg);
                }
                return false;
            }

            #endregion

            /// <summary>
            /// Case 0, wrapping an analytics-storage message. Its constructor is internal, so
            /// values come from NewAnalytics. The debugger shows the payload through
            /// AnalyticsDebugView.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(DataManagementActor.ManagementMsg.AnalyticsDebugView))]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Analytics : DataManagementActor.ManagementMsg
            {
                /// <summary>
                /// Payload, set once in the constructor and exposed through Item. The hashing and
                /// equality code reads this field directly.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly AnalyticsStorageActor.AnalyticsActorMsg item;

                /// <summary>
                /// Passes tag 0 to the base, matching IsAnalytics and the case 0 branches in
                /// hashing and equality.
                /// </summary>
                [DebuggerNonUserCode]
                internal Analytics(AnalyticsStorageActor.AnalyticsActorMsg item)
                    : base(0)
                {
                    this.item = item;
                }

                /// <summary>
                /// Public, read-only access to the payload.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public AnalyticsStorageActor.AnalyticsActorMsg Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            /// <summary>
            /// Case 1, tag 1, wrapping an experiment-storage message. It is hashed and compared
            /// through the payload's own methods.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(DataManagementActor.ManagementMsg.ExperimentStorageDebugView))]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ExperimentStorage : DataManagementActor.ManagementMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly ExperimentStorageActor.ExperimentStorageActorMsg item;

                [DebuggerNonUserCode]
                internal ExperimentStorage(ExperimentStorageActor.ExperimentStorageActorMsg item)
                    : base(1)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public ExperimentStorageActor.ExperimentStorageActorMsg Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            /// <summary>
            /// Case 2, tag 2, wrapping an export-actor message.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(DataManagementActor.ManagementMsg.ExportDebugView))]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Export : DataManagementActor.ManagementMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly ExportActor.ExportActorMsg item;

                [DebuggerNonUserCode]
                internal Export(ExportActor.ExportActorMsg item)
                    : base(2)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public ExportActor.ExportActorMsg Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            /// <summary>
            /// Case 3, tag 3, wrapping an export-settings message. Like Analytics, its payload goes
            /// through F#'s generic hash and equality helpers rather than its own methods.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(DataManagementActor.ManagementMsg.ExportSettingsDebugView))]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ExportSettings : DataManagementActor.ManagementMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly ExportSettingsActor.ExportSettingsActorMsg item;

                [DebuggerNonUserCode]
                internal ExportSettings(ExportSettingsActor.ExportSettingsActorMsg item)
                    : base(3)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public ExportSettingsActor.ExportSettingsActorMsg Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            /// <summary>
            /// Case 4, tag 4, wrapping a results-settings message.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(DataManagementActor.ManagementMsg.ResultSettingsDebugView))]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class ResultSettings : DataManagementActor.ManagementMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly ResultsSettingsActor.ResultSettingsActorMsg item;

                [DebuggerNonUserCode]
                internal ResultSettings(ResultsSettingsActor.ResultSettingsActorMsg item)
                    : base(4)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public ResultsSettingsActor.ResultSettingsActorMsg Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            /// <summary>
            /// Case 5, tag 5, wrapping a temperature-settings message. The switches in hashing and
            /// equality reach it through their default branches.
            /// </summary>
            [Serializable]
            [DebuggerTypeProxy(typeof(DataManagementActor.ManagementMsg.TemperatureSettingsDebugView))]
            [SpecialName]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class TemperatureSettings : DataManagementActor.ManagementMsg
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly TemperatureSettingsActor.TemperatureSettingsActorMsg item;

                [DebuggerNonUserCode]
                internal TemperatureSettings(TemperatureSettingsActor.TemperatureSettingsActorMsg item)
                    : base(5)
                {
                    this.item = item;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                [DebuggerNonUserCode]
                public TemperatureSettingsActor.TemperatureSettingsActorMsg Item
                {
                    [DebuggerNonUserCode] get { return this.item; }
                }
            }

            /// <summary>
            /// Debugger proxy for Analytics. It shows only the payload as Item and hides the case
            /// object's internals.
            /// </summary>
            [SpecialName]
            internal class AnalyticsDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DataManagementActor.ManagementMsg.Analytics _obj;

                [DebuggerNonUserCode]
                public AnalyticsDebugView(DataManagementActor.ManagementMsg.Analytics obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public AnalyticsStorageActor.AnalyticsActorMsg Item
                {
                    [DebuggerNonUserCode] get { return this._obj.item; }
                }
            }

            /// <summary>
            /// Debugger proxy for ExperimentStorage, built the same way as AnalyticsDebugView.
            /// </summary>
            [SpecialName]
            internal class ExperimentStorageDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DataManagementActor.ManagementMsg.ExperimentStorage _obj;

                [DebuggerNonUserCode]
                public ExperimentStorageDebugView(DataManagementActor.ManagementMsg.ExperimentStorage obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public ExperimentStorageActor.ExperimentStorageActorMsg Item
                {
                    [DebuggerNonUserCode] get { return this._obj.item; }
                }
            }

            /// <summary>
            /// Debugger proxy for Export, showing its payload as Item.
            /// </summary>
            [SpecialName]
            internal class ExportDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DataManagementActor.ManagementMsg.Export _obj;

                [DebuggerNonUserCode]
                public ExportDebugView(DataManagementActor.ManagementMsg.Export obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public ExportActor.ExportActorMsg Item
                {
                    [DebuggerNonUserCode] get { return this._obj.item; }
                }
            }

            /// <summary>
            /// Debugger proxy for ExportSettings, showing its payload as Item.
            /// </summary>
            [SpecialName]
            internal class ExportSettingsDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DataManagementActor.ManagementMsg.ExportSettings _obj;

                [DebuggerNonUserCode]
                public ExportSettingsDebugView(DataManagementActor.ManagementMsg.ExportSettings obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
                [DebuggerNonUserCode]
                public ExportSettingsActor.ExportSettingsActorMsg Item
                {
                    [DebuggerNonUserCode] get { return this._obj.item; }
                }
            }

            /// <summary>
            /// Debugger proxy for ResultSettings, showing its payload as Item.
            /// </summary>
            [SpecialName]
            internal class ResultSettingsDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DataManagementActor.ManagementMsg.ResultSettings _obj;

                [DebuggerNonUserCode]
                public ResultSettingsDebugView(DataManagementActor.ManagementMsg.ResultSettings obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
                [DebuggerNonUserCode]
                public ResultsSettingsActor.ResultSettingsActorMsg Item
                {
                    [DebuggerNonUserCode] get { return this._obj.item; }
                }
            }

            /// <summary>
            /// Debugger proxy for TemperatureSettings, showing its payload as Item.
            /// </summary>
            [SpecialName]
            internal class TemperatureSettingsDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DataManagementActor.ManagementMsg.TemperatureSettings _obj;

                [DebuggerNonUserCode]
                public TemperatureSettingsDebugView(DataManagementActor.ManagementMsg.TemperatureSettings obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
                [DebuggerNonUserCode]
                public TemperatureSettingsActor.TemperatureSettingsActorMsg Item
                {
                    [DebuggerNonUserCode] get { return this._obj.item; }
                }
            }
        }

        /// <summary>
        /// Handles returned by start: the management actor and six subscription managers for
        /// storage-space messages, experiment lists, export results and the three kinds of
        /// settings. The fields are set only in the constructor. Equality covers all seven
        /// references. Ordering compares the first two fields, and after that uses what ot returns.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class DataManagementActors : IEquatable<DataManagementActor.DataManagementActors>,
            IStructuralEquatable, IComparable<DataManagementActor.DataManagementActors>, IComparable,
            IStructuralComparable
        {
            /// <summary>
            /// Reference to the spawned management actor; ManagementMsg values are sent here.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<DataManagementActor.ManagementMsg> _actor;

            /// <summary>
            /// Subscription manager for StorageSpaceMsg, taken from the storage-space monitor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.Storage.StorageSpaceMonitor.StorageSpaceMsg>> _storageSpaceSubMgr;

            /// <summary>
            /// Subscription manager for lists of experiments, taken from experiment storage.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment>>> _experimentSubMgr;

            /// <summary>
            /// Subscription manager for ExportResult, taken from the export actor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.Export.ExportActor.ExportResult>> _exportSubMgr;

            /// <summary>
            /// Subscription manager for export settings; the same reference was also handed to
            /// experiment storage.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.ExportSettings>> _exportSettingsSubMgr;

            /// <summary>
            /// Subscription manager for results settings.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.ResultsSettings>> _resultsSettingsSubMgr;

            /// <summary>
            /// Subscription manager for temperature settings.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.TemperatureSettings>> _temperatureSettingsSubMgr;

            /// <summary>
            /// Read-only accessors. The Field index in each CompilationMapping gives the record's
            /// field order, which both Equals methods follow.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public IActorRef<DataManagementActor.ManagementMsg> actor {
                get { return this._actor; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe
                    <TORRETO.Dynamo.Management.Storage.StorageSpaceMonitor.StorageSpaceMsg>>
                storageSpaceSubMgr
            {
                get { return this._storageSpaceSubMgr; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe
                    <FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment>>>
                experimentSubMgr
            {
                get { return this._experimentSubMgr; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe
                    <TORRETO.Dynamo.Management.Export.ExportActor.ExportResult>>
                exportSubMgr
            {
                get { return this._exportSubMgr; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe
                    <TORRETO.Dynamo.Management.XML.Config.ExportSettings>>
                exportSettingsSubMgr
            {
                get { return this._exportSettingsSubMgr; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe
                    <TORRETO.Dynamo.Management.XML.Config.ResultsSettings>>
                resultsSettingsSubMgr
            {
                get { return this._resultsSettingsSubMgr; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            public IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe
                    <TORRETO.Dynamo.Management.XML.Config.TemperatureSettings>>
                temperatureSettingsSubMgr
            {
                get { return this._temperatureSettingsSubMgr; }
            }

            /// <summary>
            /// Stores the seven references as given, with no checks. start passes them in this
            /// parameter order.
            /// </summary>
            public DataManagementActors(IActorRef<DataManagementActor.ManagementMsg> actor,
                IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe
                        <TORRETO.Dynamo.Management.Storage.StorageSpaceMonitor.StorageSpaceMsg>>
                    storageSpaceSubMgr,
                IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe
                        <FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment>>>
                    experimentSubMgr,
                IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe
                        <TORRETO.Dynamo.Management.Export.ExportActor.ExportResult>>
                    exportSubMgr,
                IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe
                        <TORRETO.Dynamo.Management.XML.Config.ExportSettings>>
                    exportSettingsSubMgr,
                IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe
                        <TORRETO.Dynamo.Management.XML.Config.ResultsSettings>>
                    resultsSettingsSubMgr,
                IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe
                        <TORRETO.Dynamo.Management.XML.Config.TemperatureSettings>>
                    temperatureSettingsSubMgr)
            {
                this._actor = actor;
                this._storageSpaceSubMgr = storageSpaceSubMgr;
                this._experimentSubMgr = experimentSubMgr;
                this._exportSubMgr = exportSubMgr;
                this._exportSettingsSubMgr = exportSettingsSubMgr;
                this._resultsSettingsSubMgr = resultsSettingsSubMgr;
                this._temperatureSettingsSubMgr = temperatureSettingsSubMgr;
            }

            /// <summary>
            /// Prints every field with F#'s %+A structured formatter.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DataManagementActor.DataManagementActors, string>>(
                    (PrintfFormat<FSharpFunc<DataManagementActor.DataManagementActors, string>, Unit, string, string>) new
                        PrintfFormat<FSharpFunc<DataManagementActor.DataManagementActors, string>, Unit, string, string,
                            DataManagementActor.DataManagementActors>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders two records by comparing _actor with F#'s generic comparer, then
            /// _storageSpaceSubMgr, returning at the first non-zero result. If both tie, the result
            /// is what ot returns for the pair. A null obj returns 1.
            /// </summary>
            public int CompareTo(DataManagementActor.DataManagementActors obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        // The first non-zero comparison decides. For example, -1 on _actor returns
                        // -1 without looking at later fields.
                        int num = LanguagePrimitives.HashCompare
                            .GenericComparisonWithComparerIntrinsic<
                                IActorRef<DataManagementActor.ManagementMsg>>(
                                LanguagePrimitives.GenericComparer,
                                this._actor, obj._actor);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        int _local = LanguagePrimitives.HashCompare
                            .GenericComparisonWithComparerIntrinsic<
                                IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.Storage.StorageSpaceMonitor.StorageSpaceMsg>>>(
                                LanguagePrimitives.GenericComparer, this._storageSpaceSubMgr, obj._storageSpaceSubMgr);
                        if (_local < 0)
                        {
                            return _local;
                        }
                        if (_local > 0)
                        {
                            return _local;
                        }
                        return DataManagementActor.ot(this, obj, (Unit) null);
                    }
                    return 1;
                }
                return (object) null != obj ? -1 : 0;
            }

            /// <summary>
            /// The explicit cast throws InvalidCastException for an object of another type. A null
            /// obj casts to null and yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((DataManagementActor.DataManagementActors) obj);
            }

            /// <summary>
            /// Same ordering as the typed overload, but under the supplied comparer, with ou taking
            /// over once the first two fields tie. The cast at the top throws for a different type.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                DataManagementActor.DataManagementActors managementActors =
                    (DataManagementActor.DataManagementActors) obj;
                if (this != null)
                {
                    if ((object) managementActors != null)
                    {
                        int num = LanguagePrimitives.HashCompare
                            .GenericComparisonWithComparerIntrinsic<
                                IActorRef<DataManagementActor.ManagementMsg>>(
                                comp, this._actor, managementActors._actor);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        int _local = LanguagePrimitives.HashCompare
                            .GenericComparisonWithComparerIntrinsic<
                                IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.Storage.StorageSpaceMonitor.StorageSpaceMsg>>>(
                                comp, this._storageSpaceSubMgr, managementActors._storageSpaceSubMgr);
                        if (_local < 0)
                        {
                            return _local;
                        }
                        if (_local > 0)
                        {
                            return _local;
                        }
                        // Both leading fields compared equal, so the result is what ou returns for
                        // the pair under comp.
                        return DataManagementActor.ou(comp, this, managementActors, (Unit) null);
                    }
                    return 1;
                }
                return (object) null != (object) managementActors ? -1 : 0;
            }

            /// <summary>
            /// Delegates to HashDataManagementActors with the supplied comparer.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return DataManagementActor.HashDataManagementActors(comp, this, (Unit) null);
                }
                return 0;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer, so two records built from the same references
            /// hash alike and compare equal with Equals(object).
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Field-by-field equality under the supplied comparer, in declaration order, stopping
            /// at the first mismatch. Each nested return false is the mismatch exit of one level.
            /// Null or another type gives false.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    DataManagementActor.DataManagementActors managementActors = obj as DataManagementActor.DataManagementActors;
                    if (managementActors != null)
                    {
                        if (LanguagePrimitives.HashCompare
                            .GenericEqualityWithComparerIntrinsic<
                                IActorRef<DataManagementActor.ManagementMsg>>(
                                comp, this._actor, managementActors._actor))
                        {
                            if (LanguagePrimitives.HashCompare
                                .GenericEqualityWithComparerIntrinsic<
                                    IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.Storage.StorageSpaceMonitor.StorageSpaceMsg>>>(
                                    comp, this._storageSpaceSubMgr, managementActors._storageSpaceSubMgr))
                            {
                                if (LanguagePrimitives.HashCompare
                                    .GenericEqualityWithComparerIntrinsic<
                                        IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment>>>>(
                                        comp, this._experimentSubMgr, managementActors._experimentSubMgr))
                                {
                                    if (LanguagePrimitives.HashCompare
                                        .GenericEqualityWithComparerIntrinsic<
                                            IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.Export.ExportActor.ExportResult>>>(
                                            comp, this._exportSubMgr, managementActors._exportSubMgr))
                                    {
                                        if (LanguagePrimitives.HashCompare
                                            .GenericEqualityWithComparerIntrinsic<
                                                IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.ExportSettings>>>(
                                                comp, this._exportSettingsSubMgr, managementActors._exportSettingsSubMgr))
                                        {
                                            if (LanguagePrimitives.HashCompare
                                                .GenericEqualityWithComparerIntrinsic<
                                                    IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.ResultsSettings>>>(
                                                    comp, this._resultsSettingsSubMgr, managementActors._resultsSettingsSubMgr))
                                            {
                                                return LanguagePrimitives.HashCompare
                                                    .GenericEqualityWithComparerIntrinsic<
                                                        IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.TemperatureSettings>>>(
                                                        comp, this._temperatureSettingsSubMgr, managementActors._temperatureSettingsSubMgr);
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return (object) null == obj;
            }

            /// <summary>
            /// Typed equality using F#'s default generic equality for each field instead of a
            /// supplied comparer. Otherwise it keeps the same field order and early exits as the
            /// comparer overload.
            /// </summary>
            public bool Equals(DataManagementActor.DataManagementActors obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare
                            .GenericEqualityERIntrinsic<IActorRef<DataManagementActor.ManagementMsg>>(this._actor,
                                obj._actor))
                        {
                            if (LanguagePrimitives.HashCompare
                                .GenericEqualityERIntrinsic<
                                    IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.Storage.StorageSpaceMonitor.StorageSpaceMsg>>>(
                                    this._storageSpaceSubMgr, obj._storageSpaceSubMgr))
                            {
                                if (LanguagePrimitives.HashCompare
                                    .GenericEqualityERIntrinsic<
                                        IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment>>>>(
                                        this._experimentSubMgr, obj._experimentSubMgr))
                                {
                                    if (LanguagePrimitives.HashCompare
                                        .GenericEqualityERIntrinsic<
                                            IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.Export.ExportActor.ExportResult>>>(
                                            this._exportSubMgr, obj._exportSubMgr))
                                    {
                                        if (LanguagePrimitives.HashCompare
                                            .GenericEqualityERIntrinsic<
                                                IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.ExportSettings>>>(
                                                this._exportSettingsSubMgr, obj._exportSettingsSubMgr))
                                        {
                                            if (LanguagePrimitives.HashCompare
                                                .GenericEqualityERIntrinsic<
                                                    IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.ResultsSettings>>>(
                                                    this._resultsSettingsSubMgr, obj._resultsSettingsSubMgr))
                                            {
                                                return LanguagePrimitives.HashCompare
                                                    .GenericEqualityERIntrinsic<
                                                        IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.TemperatureSettings>>>(
                                                        this._temperatureSettingsSubMgr, obj._temperatureSettingsSubMgr);
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return (object) null == obj;
            }

            /// <summary>
            /// Defers to the typed overload for a DataManagementActors; anything else, null
            /// included, gives false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                DataManagementActor.DataManagementActors managementActors = obj as DataManagementActor.DataManagementActors;
                if (managementActors != null)
                {
                    return this.Equals(managementActors);
                }
                return false;
            }
        }

        /// <summary>
        /// Handle messages regarding the whole DataManagementActor, which allows data to be stored, exported etc.
        /// </summary>
        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.Module)]
        internal static partial class Private
        {
            /// <summary>
            /// Hashes a State the same way HashDataManagementActors hashes its record. num starts
            /// at 0, and each reference is folded in as -1640531527 + hash + (num &lt;&lt; 6) +
            /// (num &gt;&gt; 2), here from _reportGeneration back to _analytics. Both Equals
            /// methods compare the same seven fields, so a field change must be made in all three.
            /// </summary>
            internal static int HashState(IEqualityComparer comp, DataManagementActor.Private.State @this,
                Unit unitVar)
            {
                int num = 0;
                num = -1640531527 + (
                         LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
                             IActorRef<TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportGenerationActorMsg>>(
                             comp, @this._reportGeneration) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (
                         LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
                             IActorRef<TemperatureSettingsActor.TemperatureSettingsActorMsg>>(
                             comp, @this._temperatureSettings) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (
                         LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
                             IActorRef<ResultsSettingsActor.ResultSettingsActorMsg>>(
                             comp, @this._resultsSettings) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (
                         LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
                             IActorRef<TORRETO.Dynamo.Management.Export.ExportSettingsActor.ExportSettingsActorMsg>>(
                             comp, @this._exportSettings) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (
                         LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
                             IActorRef<TORRETO.Dynamo.Management.Export.ExportActor.ExportActorMsg>>(comp, @this._export) +
                         ((num << 6) + (num >> 2)));
                num = -1640531527 + (
                         LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
                             IActorRef<TORRETO.Dynamo.Management.Storage.ExperimentStorageActor.ExperimentStorageActorMsg>>(
                             comp, @this._experimentStorage) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (
                         LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<
                             IActorRef<TORRETO.Dynamo.Management.Storage.AnalyticsStorageActor.AnalyticsActorMsg>>(
                             comp, @this._analytics) + ((num << 6) + (num >> 2)));
                return num;
            }

            /// <summary>
            /// Behaviour of the management actor for one receive. ctx.Receive() is bound to a
            /// MessageHandler holding state, so the next message is passed to it, and the result is
            /// combined with IgnoreEffect, whose Ignore effect follows. handleMessages itself never
            /// changes state.
            /// </summary>
            [CompilationArgumentCounts(new int[] {1, 1})]
            internal static Effect<DataManagementActor.ManagementMsg> handleMessages(Actor<DataManagementActor.ManagementMsg> ctx,
                DataManagementActor.Private.State state)
            {
                return ComputationExpressions.actor.Combine<DataManagementActor.ManagementMsg>(
                    ComputationExpressions.actor.Bind<DataManagementActor.ManagementMsg>(ctx.Receive(),
                        new DataManagementActor.Private.MessageHandler(state)),
                    DataManagementActor.Private.IgnoreEffect.Instance);
            }

            /// <summary>
            /// Bundle of the seven child actor references the message handler needs. The fields are
            /// set in the constructor, and ActorBody.Invoke builds one State when the actor starts.
            /// The representation is non-public, so only code in this module constructs it.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
            internal sealed class State : 
                IEquatable<DataManagementActor.Private.State>, IStructuralEquatable,
                IComparable<DataManagementActor.Private.State>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Analytics storage actor, taken as returned by AnalyticsStorageActor.start.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal IActorRef<AnalyticsStorageActor.AnalyticsActorMsg> _analytics;

                /// <summary>
                /// Experiment storage actor, retyped from the object-typed handle its start
                /// function returns.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal IActorRef<ExperimentStorageActor.ExperimentStorageActorMsg> _experimentStorage;

                /// <summary>
                /// Export actor, the same reference given to report generation and export settings.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal IActorRef<ExportActor.ExportActorMsg> _export;

                /// <summary>
                /// Export settings actor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal IActorRef<ExportSettingsActor.ExportSettingsActorMsg> _exportSettings;

                /// <summary>
                /// Results settings actor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal IActorRef<ResultsSettingsActor.ResultSettingsActorMsg> _resultsSettings;

                /// <summary>
                /// Temperature settings actor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal IActorRef<TemperatureSettingsActor.TemperatureSettingsActorMsg> _temperatureSettings;

                /// <summary>
                /// Report generation actor, also passed to experiment storage at startup.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal IActorRef<ReportGenerationActor.ReportGenerationActorMsg> _reportGeneration;

                /// <summary>
                /// Accessors mirroring the fields. Field indices 0 to 6 give the order that Equals
                /// and CompareTo walk.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                internal IActorRef<AnalyticsStorageActor.AnalyticsActorMsg> analytics {
                    get { return this._analytics; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                internal IActorRef<ExperimentStorageActor.ExperimentStorageActorMsg> experimentStorage {
                    get { return this._experimentStorage; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2)]
                internal IActorRef<ExportActor.ExportActorMsg> export {
                    get { return this._export; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 3)]
                internal IActorRef<ExportSettingsActor.ExportSettingsActorMsg> exportSettings {
                    get { return this._exportSettings; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 4)]
                internal IActorRef<ResultsSettingsActor.ResultSettingsActorMsg> resultsSettings {
                    get { return this._resultsSettings; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 5)]
                internal IActorRef<TemperatureSettingsActor.TemperatureSettingsActorMsg> temperatureSettings {
                    get { return this._temperatureSettings; }
                }

                [CompilationMapping(SourceConstructFlags.Field, 6)]
                internal IActorRef<ReportGenerationActor.ReportGenerationActorMsg> reportGeneration {
                    get { return this._reportGeneration; }
                }

                /// <summary>
                /// The parameter order puts analytics first, while HashState mixes it last. Only
                /// the order within each method must stay fixed, not the agreement between them.
                /// </summary>
                internal State(IActorRef<AnalyticsStorageActor.AnalyticsActorMsg> analytics,
                    IActorRef<ExperimentStorageActor.ExperimentStorageActorMsg> experimentStorage,
                    IActorRef<ExportActor.ExportActorMsg> export,
                    IActorRef<ExportSettingsActor.ExportSettingsActorMsg> exportSettings,
                    IActorRef<ResultsSettingsActor.ResultSettingsActorMsg> resultsSettings,
                    IActorRef<TemperatureSettingsActor.TemperatureSettingsActorMsg> temperatureSettings,
                    IActorRef<ReportGenerationActor.ReportGenerationActorMsg> reportGeneration)
                {
                    this._analytics = analytics;
                    this._experimentStorage = experimentStorage;
                    this._export = export;
                    this._exportSettings = exportSettings;
                    this._resultsSettings = resultsSettings;
                    this._temperatureSettings = temperatureSettings;
                    this._reportGeneration = reportGeneration;
                }

                /// <summary>
                /// Prints every field with F#'s %+A structured formatter.
                /// </summary>
                public override string ToString()
                {
                    return ExtraTopLevelOperators
                        .PrintFormatToString<
                            FSharpFunc<DataManagementActor.Private.State,
                                string>>((PrintfFormat<FSharpFunc<DataManagementActor.Private.State, string>,
                            Unit, string, string>)new
                            PrintfFormat<FSharpFunc<DataManagementActor.Private.State, string>, Unit, string, string,
                                DataManagementActor.Private.State>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Orders by _analytics, then _experimentStorage, with F#'s generic comparer,
                /// stopping at the first non-zero result. Otherwise it returns what pf gives for
                /// the pair. A null obj gives 1.
                /// </summary>
                public int CompareTo(DataManagementActor.Private.State obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            int num = LanguagePrimitives.HashCompare
                                .GenericComparisonWithComparerIntrinsic<
                                    IActorRef<TORRETO.Dynamo.Management.Storage.AnalyticsStorageActor.AnalyticsActorMsg>>(
                                    LanguagePrimitives.GenericComparer, this._analytics, obj._analytics);
                            if (num < 0)
                            {
                                return num;
                            }
                            else if (num > 0)
                            {
                                return num;
                            }
                            int _local = LanguagePrimitives.HashCompare
                                .GenericComparisonWithComparerIntrinsic
                                    <IActorRef<ExperimentStorageActor.ExperimentStorageActorMsg>>(
                                        LanguagePrimitives.GenericComparer, this._experimentStorage, obj._experimentStorage);
                            if (_local < 0)
                            {
                                return _local;
                            }
                            if (_local > 0)
                            {
                                return _local;
                            }
                            return DataManagementActor.Private.pf(this, obj, (Unit)null);
                        }
                        return 1;
                    }
                    return (object)null != (object)obj ? -1 : 0;
                }

                /// <summary>
                /// The explicit cast throws InvalidCastException for another type.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return this.CompareTo((DataManagementActor.Private.State)obj);
                }

                /// <summary>
                /// Comparer-taking variant of the same ordering, handing ties on the first two
                /// fields to pg.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    DataManagementActor.Private.State state = (DataManagementActor.Private.State) obj;
                    if (this != null)
                    {
                        if ((object) state != null)
                        {
                            int num = LanguagePrimitives.HashCompare
                                .GenericComparisonWithComparerIntrinsic<
                                    IActorRef<TORRETO.Dynamo.Management.Storage.AnalyticsStorageActor.AnalyticsActorMsg>>(
                                    comp, this._analytics, state._analytics);
                            if (num < 0)
                            {
                                return num;
                            }
                            if (num > 0)
                            {
                                return num;
                            }
                            int _local = LanguagePrimitives.HashCompare
                                .GenericComparisonWithComparerIntrinsic <
                                    IActorRef<ExperimentStorageActor.ExperimentStorageActorMsg>> (
                                        comp, this._experimentStorage, state._experimentStorage);
                            if (_local < 0)
                            {
                                return _local;
                            }
                            if (_local > 0)
                            {
                                return _local;
                            }
                            return DataManagementActor.Private.pg(comp, this, state, (Unit) null);
                        }
                        return 1;
                    }
                    return (object) null != (object) state ? -1 : 0;
                }

                /// <summary>
                /// Delegates to HashState with the supplied comparer.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        return DataManagementActor.Private.HashState(comp, this, (Unit)null);
                    }
                    return 0;
                }

                /// <summary>
                /// Uses F#'s generic equality comparer, consistent with Equals(object).
                /// </summary>
                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Field-by-field equality under comp, from _analytics to _reportGeneration. It
                /// returns false at the first mismatch or when obj is not a State.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        DataManagementActor.Private.State state = obj as DataManagementActor.Private.State;
                        if (state != null)
                        {
                            if (LanguagePrimitives.HashCompare
                                .GenericEqualityWithComparerIntrinsic<
                                    IActorRef<TORRETO.Dynamo.Management.Storage.AnalyticsStorageActor.AnalyticsActorMsg>>(
                                    comp, this._analytics, state._analytics))
                            {
                                if (LanguagePrimitives.HashCompare
                                    .GenericEqualityWithComparerIntrinsic<
                                        IActorRef<ExperimentStorageActor.ExperimentStorageActorMsg>>(
                                        comp, this._experimentStorage, state._experimentStorage))
                                {
                                    if (LanguagePrimitives.HashCompare
                                        .GenericEqualityWithComparerIntrinsic<
                                            IActorRef<ExportActor.ExportActorMsg>>(comp, this._export, state._export))
                                    {
                                        if (LanguagePrimitives.HashCompare
                                            .GenericEqualityWithComparerIntrinsic<
                                                IActorRef<ExportSettingsActor.ExportSettingsActorMsg>>(comp, this._exportSettings,
                                                state._exportSettings))
                                        {
                                            if (LanguagePrimitives.HashCompare
                                                .GenericEqualityWithComparerIntrinsic<
                                                    IActorRef<ResultsSettingsActor.ResultSettingsActorMsg>>(comp,
                                                    this._resultsSettings, state._resultsSettings))
                                            {
                                                if (LanguagePrimitives.HashCompare
                                                    .GenericEqualityWithComparerIntrinsic<
                                                        IActorRef<TemperatureSettingsActor.TemperatureSettingsActorMsg>>(
                                                        comp, this._temperatureSettings, state._temperatureSettings))
                                                {
                                                    return LanguagePrimitives.HashCompare
                                                        .GenericEqualityWithComparerIntrinsic<
                                                            IActorRef<ReportGenerationActor.ReportGenerationActorMsg>>(
                                                            comp, this._reportGeneration, state._reportGeneration);
                                                }
                                                return false;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return (object)null == obj;
                }

                /// <summary>
                /// Same field order and early exits, but using F#'s default generic equality.
                /// </summary>
                public bool Equals(DataManagementActor.Private.State obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            if (LanguagePrimitives.HashCompare
                                .GenericEqualityERIntrinsic<
                                    IActorRef<TORRETO.Dynamo.Management.Storage.AnalyticsStorageActor.AnalyticsActorMsg>>(
                                    this._analytics, obj._analytics))
                            {
                                if (LanguagePrimitives.HashCompare
                                    .GenericEqualityERIntrinsic<
                                        IActorRef<ExperimentStorageActor.ExperimentStorageActorMsg>>(
                                        this._experimentStorage, obj._experimentStorage))
                                {
                                    if (LanguagePrimitives.HashCompare
                                        .GenericEqualityERIntrinsic<IActorRef<ExportActor.ExportActorMsg>>(this._export,
                                            obj._export))
                                    {
                                        if (LanguagePrimitives.HashCompare
                                            .GenericEqualityERIntrinsic<
                                                IActorRef<ExportSettingsActor.ExportSettingsActorMsg>>(this._exportSettings, obj._exportSettings)
                                        )
                                        {
                                            if (LanguagePrimitives.HashCompare
                                                .GenericEqualityERIntrinsic<
                                                    IActorRef<ResultsSettingsActor.ResultSettingsActorMsg>>(this._resultsSettings,
                                                    obj._resultsSettings))
                                            {
                                                if (LanguagePrimitives.HashCompare
                                                    .GenericEqualityERIntrinsic<
                                                        IActorRef<TemperatureSettingsActor.TemperatureSettingsActorMsg>
                                                    >(this._temperatureSettings, obj._temperatureSettings))
                                                {
                                                    return LanguagePrimitives.HashCompare
                                                        .GenericEqualityERIntrinsic<
                                                            IActorRef<ReportGenerationActor.ReportGenerationActorMsg>>(
                                                            this._reportGeneration, obj._reportGeneration);
                                                }
                                                return false;
                                            }
                                            return false;
                                        }
                                        return false;
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return (object) null == obj;
                }

                /// <summary>
                /// False for null or another type; otherwise the typed overload decides.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    DataManagementActor.Private.State state = obj as DataManagementActor.Private.State;
                    if (state != null)
                    {
                        return this.Equals(state);
                    }
                    return false;
                }
            }

            [Serializable]
            internal sealed partial class MessageHandler : FSharpFunc<DataManagementActor.ManagementMsg, Effect<DataManagementActor.ManagementMsg>>
            {
                /// <summary>
                /// State the handler was created with, taken from the state argument of
                /// handleMessages.
                /// </summary>
                public State state;

                /// <summary>
                /// Captures the state for the handler's Invoke.
                /// </summary>
                [DebuggerNonUserCode]
                internal MessageHandler(DataManagementActor.Private.State state)
                {
                    this.state = state;
                }
            }

            /// <summary>
            /// Continuation that ignores its unit argument and returns the Ignore effect;
            /// handleMessages combines it after the receive. It holds no state, so one shared
            /// Instance serves every call.
            /// </summary>
            [Serializable]
            internal sealed class IgnoreEffect : FSharpFunc<Unit, Effect<DataManagementActor.ManagementMsg>>
            {
                [DebuggerNonUserCode]
                internal IgnoreEffect()
                {
                }

                /// <summary>
                /// Returns ActorEffect.Ignore every time, whatever came before it.
                /// </summary>
                public override Effect<DataManagementActor.ManagementMsg> Invoke(Unit unitVar)
                {
                    return ActorEffect<DataManagementActor.ManagementMsg>.Ignore;
                }

                /// <summary>
                /// Shared instance, created when the type is first used.
                /// </summary>
                internal static readonly DataManagementActor.Private.IgnoreEffect Instance = new DataManagementActor.Private.IgnoreEffect();
            }
        }

        [Serializable]
        internal sealed partial class ExportTrigger : FSharpFunc<int, Unit>
        {
            /// <summary>
            /// Publisher end of the experiment-storage bridge, created in start; it is the only
            /// field this function holds.
            /// </summary>
            public IActorRef<TORRETO.Dynamo.Management.Storage.ExperimentStorageActor.ExperimentStorageActorMsg> pub;

            /// <summary>
            /// Captures the publisher. start creates one ExportTrigger and passes it to
            /// ExportActor.start.
            /// </summary>
            [DebuggerNonUserCode]
            internal ExportTrigger(IActorRef<TORRETO.Dynamo.Management.Storage.ExperimentStorageActor.ExperimentStorageActorMsg> pub)
            {
                this.pub = pub;
            }
        }

        /// <summary>
        /// Opens databases for experiment storage: given a path and a read-only flag, it returns a
        /// new LiteDb-backed Database built from a Config holding those two values. It holds no
        /// state, so start passes the shared Instance in ExperimentStorageActorArgs.
        /// </summary>
        [Serializable]
        internal sealed class DatabaseFactory : OptimizedClosures.FSharpFunc<string, bool, IDatabase>
        {
            [DebuggerNonUserCode]
            internal DatabaseFactory()
            {
            }

            public override IDatabase Invoke(string path, bool @readonly)
            {
                return new TORRETO.TouchPersistence.Persistence.LiteDb.LiteDbDynamoDatabase.Database(
                    new TORRETO.TouchPersistence.Persistence.LiteDb.LiteDbDynamoDatabase.Config(path, @readonly));
            }

            /// <summary>
            /// Shared instance used by start.
            /// </summary>
            internal static readonly DataManagementActor.DatabaseFactory Instance = new DataManagementActor.DatabaseFactory();
        }

        /// <summary>
        /// Actor body given to Props when the management actor is spawned. It carries the child
        /// handles from start, and when invoked with the actor context it builds State from them
        /// and enters handleMessages.
        /// </summary>
        [Serializable]
        internal sealed class ActorBody : FSharpFunc<Actor<DataManagementActor.ManagementMsg>, Effect<DataManagementActor.ManagementMsg>>
        {
            /// <summary>
            /// Analytics storage handle, put into State as it is.
            /// </summary>
            public IActorRef<TORRETO.Dynamo.Management.Storage.AnalyticsStorageActor.AnalyticsActorMsg> analytics;
            /// <summary>
            /// Export pair from ExportActor.start; only its actor goes into State.
            /// </summary>
            public mh<IActorRef<TORRETO.Dynamo.Management.Export.ExportActor.ExportActorMsg>, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.Export.ExportActor.ExportResult>>> export;
            /// <summary>
            /// Report generation handle, put into State as it is.
            /// </summary>
            public IActorRef<TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportGenerationActorMsg> reportGenerationActor;
            /// <summary>
            /// Export settings pair; only its actor goes into State.
            /// </summary>
            public lp<IActorRef<TORRETO.Dynamo.Management.Export.ExportSettingsActor.ExportSettingsActorMsg>, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.ExportSettings>>> exportSettings;
            /// <summary>
            /// Results settings pair; only its actor goes into State.
            /// </summary>
            public lp<IActorRef<ResultsSettingsActor.ResultSettingsActorMsg>, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.ResultsSettings>>> resultsSettings;
            /// <summary>
            /// Temperature settings pair; only its actor goes into State.
            /// </summary>
            public lp<IActorRef<TemperatureSettingsActor.TemperatureSettingsActorMsg>, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.TemperatureSettings>>> temperatureSettings;
            /// <summary>
            /// Experiment storage pair. Its actor is typed for object and is retyped in Invoke.
            /// </summary>
            public lp<IActorRef<object>, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment>>>> experimentStorage;

            /// <summary>
            /// Stores the handles as given, with no checks.
            /// </summary>
            [DebuggerNonUserCode]
            internal ActorBody(IActorRef<TORRETO.Dynamo.Management.Storage.AnalyticsStorageActor.AnalyticsActorMsg> analytics, mh<IActorRef<TORRETO.Dynamo.Management.Export.ExportActor.ExportActorMsg>, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.Export.ExportActor.ExportResult>>> export, IActorRef<TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportGenerationActorMsg> reportGenerationActor, lp<IActorRef<TORRETO.Dynamo.Management.Export.ExportSettingsActor.ExportSettingsActorMsg>, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.ExportSettings>>> exportSettings, lp<IActorRef<ResultsSettingsActor.ResultSettingsActorMsg>, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.ResultsSettings>>> resultsSettings, lp<IActorRef<TemperatureSettingsActor.TemperatureSettingsActorMsg>, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.Dynamo.Management.XML.Config.TemperatureSettings>>> temperatureSettings, lp<IActorRef<object>, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<FSharpList<TORRETO.Dynamo.Management.Storage.Experiments.Experiment>>>> experimentStorage)
            {
                this.analytics = analytics;
                this.export = export;
                this.reportGenerationActor = reportGenerationActor;
                this.exportSettings = exportSettings;
                this.resultsSettings = resultsSettings;
                this.temperatureSettings = temperatureSettings;
                this.experimentStorage = experimentStorage;
            }

            /// <summary>
            /// Runs when the actor starts. The subscription managers in the pairs are not put into
            /// State; start returns them in DataManagementActors instead.
            /// </summary>
            public override Effect<DataManagementActor.ManagementMsg> Invoke(Actor<DataManagementActor.ManagementMsg> ctx)
            {
                // Retype changes only the static message type of the experiment-storage reference,
                // so it fits State's ExperimentStorageActorMsg field; the actor behind it is the
                // same.
                return DataManagementActor.Private.handleMessages(ctx, new Private.State(this.analytics, this.experimentStorage.actor.Retype<TORRETO.Dynamo.Management.Storage.ExperimentStorageActor.ExperimentStorageActorMsg>(), this.export.actor, this.exportSettings.actor, this.resultsSettings.actor, this.temperatureSettings.actor, this.reportGenerationActor));
            }
        }
    }
}
