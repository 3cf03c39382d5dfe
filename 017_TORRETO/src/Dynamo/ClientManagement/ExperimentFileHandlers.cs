/*
 * Loads, updates and migrates experiment database files, and reports progress and results to a
 * client through a dispatch function. Each handle* method gives a caller-supplied runTask runner a
 * label and a cancellable task; its parameters arrive as a named tuple holding dispatch, path
 * lookup and database opener functions. migrateAndLoadExperiment runs
 * Migration.handleDatabaseMigration, which checks the stored info version, archives a copy and
 * steps the version forward in transactions, before the file is reopened and read. Database calls
 * return tasks whose Result is waited on synchronously, and failures return early as FSharpResult
 * errors. ExperimentFileMsg is a hand-written union of file-actor messages with structural
 * equality.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using TORRETO.Dynamo.Management.Storage;
using TORRETO.DynamoCore.Instrument;
using static TORRETO.FablePoc.WebGateway.Shared;


namespace TORRETO.Dynamo.ClientManagement {
  using CollectionInfo = TORRETO.DynamoCore.Common.Plates.CollectionInfo;
  using DataQuality = TORRETO.DynamoCore.Common.Measurements.DataQuality;
  using Experiment = TORRETO.Dynamo.Management.Storage.Experiments.Experiment;
  using ExperimentD2P = TORRETO.Dynamo.Management.Storage.Protobuffers.Experiment.D2P;
  using ExperimentInfoRehydrationInfo = TORRETO.Dynamo.Management.Storage.Protobuffers.Experiment.P2D.ExperimentInfoRehydrationInfo;
  using IDynamoDatabase = TORRETO.TouchPersistence.Persistence.IDynamoDatabase.IDatabase;
  using InstrumentD2P = TORRETO.Dynamo.Management.Storage.Protobuffers.Instrument.D2P;
  using ManagementMsg = TORRETO.Dynamo.Management.DataManagement.DataManagementActor.ManagementMsg;
  using MeasurementResult = TORRETO.DynamoCore.Common.Measurements.Measurement;
  using MeasurementD2P = TORRETO.Dynamo.Management.Storage.Protobuffers.Measurement.D2P;
  using MeasurementId = TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>;
  using PlateUserParameters = TORRETO.DynamoCore.Common.UserParameters.PlateUserParameters;
  using Position = TORRETO.DynamoCore.Instrument.PlateTypes.Position;
  using SpectralData = TORRETO.DynamoCore.Common.SpectralData.SpectralDataSet;
  using TypedMeasurementData = TORRETO.TouchPersistence.Persistence.IDatabaseCrud.TypedBinaryData<TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement, TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>>;
  using UpdateMeasurementsResult = TORRETO.TouchPersistence.Persistence.IDatabaseCrud.UpdateOrNewMultiplesWithBinaryResult<TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement, TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>>;

  public static partial class ExperimentFileHandlers {
    /// <summary>
    /// Shared by the handlers and the nested Migration class, so their log entries all carry this
    /// class's name.
    /// </summary>
    public static Logger logger { get; } = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Builds a successful Unit result; callers pass null, which is how F# unit is represented from
    /// C#.
    /// </summary>
    static FSharpResult<Unit, Exception> ok(Unit value) => FSharpResult<Unit, Exception>.NewOk(value);

    static FSharpResult<Unit, Exception> error(Exception err) => FSharpResult<Unit, Exception>.NewError(err);

    /// <summary>
    /// Rebuilds the instrument record from stored experiment info so the info can be rewritten. DLS
    /// angles, delay times, SLS constants and wavelength are always wrapped in Some, so the rebuilt
    /// record always has them set.
    /// </summary>
    static TORRETO.Dynamo.ProtocolBuffers.Instrument.Instrument makeInstrumentFromExpInfo(ExperimentInfoRehydrationInfo expInfo) =>
      InstrumentD2P.makeInstrument(new InstrumentD2P.MakeInstrumentArgs(
        FSharpOption<InstrumentConstants.DlsAngles>.Some(expInfo.dlsAngles),
        FSharpOption<double[]>.Some(expInfo.dlsDelayTimes),
        expInfo.elsConstants,
        expInfo.firmwareVersion,
        expInfo.instrumentName,
        expInfo.instrumentType,
        expInfo.networkName,
        expInfo.serialNumber,
        FSharpOption<InstrumentConstants.SlsConstants>.Some(expInfo.slsConstants),
        FSharpOption<double>.Some(expInfo.wavelength)));

    /// <summary>
    /// Reads the measurement count from the already open database and tells the client that loading
    /// has started, with that count and the experiment name. If the count query fails, its error is
    /// returned and nothing is dispatched.
    /// </summary>
    internal static FSharpResult<Unit, Exception> dispatchMeasurementCount(
        (FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, FSharpFunc<string, string> getArchiveFilePath, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, ActorRefs.IActorRef<ExperimentFileMsg> self) ps,
        CancellationToken cancel, Experiment experiment, IDynamoDatabase db) {
      // Result blocks the calling thread until the query finishes; an exception thrown inside the
      // task surfaces as an AggregateException rather than as an Error result.
      var measCountRes = db.Measurements.GetMeasurementCount(cancel).Result;
      if (measCountRes.IsError) return error(measCountRes.ErrorValue);
      var measCount = measCountRes.ResultValue;

      var result = ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewLoadingExperiment(new ResultLoadData(measCount, experiment.name)));
      ps.dispatch.Invoke(result);

      return ok(null);
    }

    /// <summary>
    /// The steps run in a fixed order: a details-done progress message, migration of the file,
    /// reopening the database, reading info and measurements, then sendExperimentMeasurements. Each
    /// failure returns its error at once, after the client has already received the details-done
    /// message.
    /// </summary>
    internal static FSharpResult<Unit, Exception> migrateAndLoadExperiment(
        (FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, FSharpFunc<string, string> getArchiveFilePath, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, ActorRefs.IActorRef<ExperimentFileMsg> self) ps,
        CancellationToken cancel, Experiment experiment) {
      var result = ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewExperimentLoadingProgress(ExperimentLoadingProgress.ExpLoadingDetailsDone));
      ps.dispatch.Invoke(result);

      // Migration opens and disposes its own database handle, so the handle used for reading is
      // opened only after the file is at the current version.
      var migrationResult = Migration.handleDatabaseMigration((cancel, ps.experimentFilePath.Invoke(experiment.name), ps.getArchiveFilePath, ps.getDynamoDatabase));
      if (migrationResult.IsError) return error(migrationResult.ErrorValue);

      // The using declaration disposes the database on every return path, including early error
      // returns and after the measurements have been sent.
      using var db = ps.getDynamoDatabase.Invoke(ps.experimentFilePath.Invoke(experiment.name));

      var expInfoWithIdResult = ExperimentFileDb.getExperimentInfoWithId(db, cancel).Result;
      if (expInfoWithIdResult.IsError) return error(expInfoWithIdResult.ErrorValue);
      var expInfo = expInfoWithIdResult.ResultValue.expInfo;

      var measurementsResult = ExperimentFileDb.getMeasurements(db, cancel).Result;
      if (measurementsResult.IsError) return error(measurementsResult.ErrorValue);
      var measurementsWithId = measurementsResult.ResultValue;

      sendExperimentMeasurements(ps, cancel, experiment, db, expInfo, measurementsWithId);

      return ok(null);
    }

    /// <summary>
    /// One fold step: adds a measurement to the accumulated spectral data and returns the new data
    /// with the 1-based count of measurements processed, since idx is zero-based.
    /// </summary>
    internal static Tuple<SpectralData, int> accumulateSpectralData(
        (FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, FSharpFunc<string, string> getArchiveFilePath, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, ActorRefs.IActorRef<ExperimentFileMsg> self) ps,
        FSharpList<Tuple<MeasurementId, MeasurementResult>> measurementsWithId,
        SpectralData accSpectralData, int idx,
        Tuple<MeasurementId, MeasurementResult> measurementWithId) {
      var spectralData = accSpectralData.Update(measurementWithId.Item2);
      var measNum = idx + 1;

      // Progress goes out every 24 measurements. With 50 measurements, updates are sent at 24 and
      // 48, and the final count of 50 is not reported here.
      if (measNum % 24 == 0) {
        var result = ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewExperimentLoadingProgress(ExperimentLoadingProgress.NewExpLoadingUpdateMeas(measNum, measurementsWithId.Length)));
        ps.dispatch.Invoke(result);
      }

      return new Tuple<SpectralData, int>(spectralData, measNum);
    }

    /// <summary>
    /// Reports how many scans have been translated out of the number of per-scan entries in the
    /// spectral data. It returns dispatch's Unit so it can stand where an F# function result is
    /// expected.
    /// </summary>
    internal static Unit dispatchScanProgress(
        (FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, FSharpFunc<string, string> getArchiveFilePath, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, ActorRefs.IActorRef<ExperimentFileMsg> self) ps,
        SpectralData spectralData, int scansDone) {
      var result = ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewExperimentLoadingProgress(ExperimentLoadingProgress.NewExpLoadingTranslateScans(scansDone, spectralData.perScanData.Count)));
      return ps.dispatch.Invoke(result);
    }

    /// <summary>
    /// runTask is curried: it is applied first to a label and then to a function from a token to a
    /// task. Item3 of the tuple is experimentId, so the log line and the label name the
    /// experiment's id.
    /// </summary>
    public static TResult handleLoadExperiment<TResult>(
        FSharpFunc<string, FSharpFunc<FSharpFunc<CancellationToken, Task<FSharpResult<Unit, Exception>>>, TResult>> runTask,
        (FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, FSharpFunc<string, string> getArchiveFilePath, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, ActorRefs.IActorRef<ExperimentFileMsg> self) ps) {
      logger.Debug($"Loading experiment with id {ps.Item3}");
      return runTask.Invoke($"Loading Experiment {ps.Item3}").Invoke(
        FuncConvert.FromFunc<CancellationToken, Task<FSharpResult<Unit, Exception>>>(cancel => loadExperiment(ps, cancel)));
    }

    /// <summary>
    /// Sends the data-quality summary first, then the translated measurements, then the first well
    /// image. It waits for the image send and discards that Result, so only an exception from it
    /// can reach the caller.
    /// </summary>
    internal static void sendMeasurements(
        (FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, FSharpMap<CollectionInfo, MeasurementId> measurementIdsMap, FSharpList<MeasurementsQuery> queries, ActorRefs.IActorRef<ExperimentFileMsg> self) ps,
        CancellationToken cancel, IDynamoDatabase db, FSharpList<MeasurementResult> measurements) {
      var dataQualities = ListModule.Map(FuncConvert.FromFunc<MeasurementResult, DataQuality>(meas => meas.dataQuality), measurements);

      var result = ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewDataQuality(MeasurementCommon.DataQualityCalculation.translateDataQuality(dataQualities)));
      ps.dispatch.Invoke(result);

      result = ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewMeasurements(MeasurementCommon.translateMeasurements(measurements)));
      ps.dispatch.Invoke(result);

      _ = Private.sendFirstWellImage(cancel, db, ps.dispatch, measurements).Result;
    }

    /// <summary>
    /// Returns the ids of the measurements whose collection info has the query's well and scan
    /// number. For example, a query for row 2, column 3, scan 1 drops the entries from every other
    /// scan or well.
    /// </summary>
    internal static FSharpList<MeasurementId> measurementIdsOfQuery(
        (FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, FSharpMap<CollectionInfo, MeasurementId> measurementIdsMap, FSharpList<MeasurementsQuery> queries, ActorRefs.IActorRef<ExperimentFileMsg> self) ps,
        MeasurementsQuery query) {
      // The query's well and scan number must both match; the query's well gives the row and
      // column of the position.
      var well = new Position(query.well.row, query.well.col);
      var measurementIdsMap = ps.measurementIdsMap;

      var requested = MapModule.Filter(
        FuncConvert.FromFunc<CollectionInfo, MeasurementId, bool>((collectionInfo, _) => collectionInfo.well.Equals(well) && collectionInfo.scanNum == query.scanNum),
        measurementIdsMap);

      // Each filtered key is looked up again in the full map it came from, so every lookup finds
      // its id. The list follows the map's key order.
      return ListModule.Choose(
        FuncConvert.FromFunc<Tuple<CollectionInfo, MeasurementId>, FSharpOption<MeasurementId>>(collInfo => MapModule.TryFind(collInfo.Item1, measurementIdsMap)),
        MapModule.ToList(requested));
    }

    /// <summary>
    /// Same pattern as handleLoadExperiment, running loadMeasurements; here ps carries the
    /// collection-info-to-id map and the list of queries.
    /// </summary>
    public static T handleLoadMeasurements<T>(
        FSharpFunc<string, FSharpFunc<FSharpFunc<CancellationToken, Task<FSharpResult<Unit, Exception>>>, T>> runTask,
        (FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, FSharpMap<CollectionInfo, MeasurementId> measurementIdsMap, FSharpList<MeasurementsQuery> queries, ActorRefs.IActorRef<ExperimentFileMsg> self) ps) {
      logger.Debug($"Loading measurements with id {ps.Item3}");

      return runTask.Invoke($"Loading measurements {ps.Item3}").Invoke(
        FuncConvert.FromFunc<CancellationToken, Task<FSharpResult<Unit, Exception>>>(cancel => loadMeasurements(ps, cancel)));
    }

    /// <summary>
    /// Matches a collection against a well supplied by the caller and against the scan number of
    /// ps.query, so the caller can build the Position once and reuse it for every entry.
    /// </summary>
    internal static bool isQueriedCollection(
        (FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, FSharpMap<CollectionInfo, MeasurementId> measurementIdsMap, MeasurementsQuery query, ActorRefs.IActorRef<ExperimentFileMsg> self) ps,
        Position well, CollectionInfo collectionInfo) =>
      collectionInfo.well.Equals(well) && collectionInfo.scanNum == ps.query.scanNum;

    /// <summary>
    /// Runs loadWellImage; unlike handleLoadMeasurements, ps holds a single query rather than a
    /// list.
    /// </summary>
    public static T handleLoadWellImage<T>(
      FSharpFunc<string, FSharpFunc<FSharpFunc<CancellationToken, Task<FSharpResult<Unit, Exception>>>, T>> runTask,
      (FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, FSharpMap<CollectionInfo, MeasurementId> measurementIdsMap, MeasurementsQuery query, ActorRefs.IActorRef<ExperimentFileMsg> self) ps) {
      logger.Debug($"Loading image for experiment with id {ps.Item3}");

      return runTask.Invoke($"Loading Image from Experiment {ps.Item3}").Invoke(
        FuncConvert.FromFunc<CancellationToken, Task<FSharpResult<Unit, Exception>>>(cancel => loadWellImage(ps, cancel)));
    }

    /// <summary>
    /// Rewrites the stored experiment info with the new operator and comments and keeps its other
    /// fields. It returns the renamed record together with the original. The file itself is not
    /// moved here; renameExperimentFile does that separately.
    /// </summary>
    internal static FSharpResult<(Experiment newExperiment, Experiment oldExperiment), Exception> updateExperimentInfoInFile(
        (string comments, ActorRefs.IActorRef<ManagementMsg> dataManagementActor, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, string experimentName, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, string @operator) ps,
        CancellationToken cancel, Experiment experiment) {
      var newFilePath = ps.experimentFilePath.Invoke(ps.experimentName);
      // string.Equals compares ordinally, so a name that differs only in letter case counts as a
      // rename.
      var isRenamed = !string.Equals(experiment.name, ps.experimentName);

      // Only a rename needs this check, because an unchanged name points at the experiment's own
      // file. The check runs before the database is opened.
      if (isRenamed && File.Exists(newFilePath))
        return FSharpResult<(Experiment, Experiment), Exception>.NewError(new Exception($"Cannot rename experiment file. A file with the name '{ps.experimentName}' already exists."));

      // Opened under the old name, because the file has not yet been moved.
      using var db = ps.getDynamoDatabase.Invoke(ps.experimentFilePath.Invoke(experiment.name));

      var expInfoWithIdResult = ExperimentFileDb.getExperimentInfoWithId(db, cancel).Result;
      if (expInfoWithIdResult.IsError) return FSharpResult<(Experiment, Experiment), Exception>.NewError(expInfoWithIdResult.ErrorValue);
      var expId = expInfoWithIdResult.ResultValue.id;
      var expInfo = expInfoWithIdResult.ResultValue.expInfo;

      // The timestamp and version are copied from the stored info, so values written by migration
      // stay in place and only the operator and comments change.
      var experimentInfo = ExperimentD2P.makeExperimentInfo(new ExperimentD2P.MakeExperimentInfoProps(
        expInfo.userParameters,
        makeInstrumentFromExpInfo(expInfo),
        expInfo.instrumentType,
        ps.@operator,
        ps.comments,
        expInfo.timestamp,
        expInfo.version));

      var updateResult = ExperimentFileDb.updateExperimentInfo(db, expId, experimentInfo, cancel).Result;
      if (updateResult.IsError) return FSharpResult<(Experiment, Experiment), Exception>.NewError(updateResult.ErrorValue);

      // Only the name changes; the id, date, instrument type and workflow come from the original
      // record.
      var renamedExperiment = new Experiment(experiment.Id, ps.experimentName, experiment.date, experiment.instrumentType, experiment.workflow);
      return FSharpResult<(Experiment, Experiment), Exception>.NewOk((renamedExperiment, experiment));
    }

    /// <summary>
    /// If File.Move throws, for example because the destination exists or the source is missing,
    /// the exception text is returned as an Error instead of propagating.
    /// </summary>
    internal static FSharpResult<Unit, Exception> renameExperimentFile(string oldPath, string newPath) {
      try {
        File.Move(oldPath, newPath);
        return ok(null);
      } catch (Exception err) {
        return error(new Exception($"Error renaming experiment file from '{oldPath}' to '{newPath}' : {err}"));
      }
    }

    /// <summary>
    /// Runs updateExperiment; the label and the log line use the new experiment name instead of the
    /// id.
    /// </summary>
    public static T handleUpdateExperiment<T>(
        FSharpFunc<string, FSharpFunc<FSharpFunc<CancellationToken, Task<FSharpResult<Unit, Exception>>>, T>> runTask,
        (string comments, ActorRefs.IActorRef<ManagementMsg> dataManagementActor, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, string experimentName, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, string @operator) ps) {
      logger.Debug($"Updating experiment `{ps.experimentName}`");

      return runTask.Invoke($"Updating experiment `{ps.experimentName}`").Invoke(
        FuncConvert.FromFunc<CancellationToken, Task<FSharpResult<Unit, Exception>>>(cancel => updateExperiment(ps, cancel)));
    }

    /// <summary>
    /// Union of three cases: RemoveCancellationToken with no data, GotNewCancellationToken carrying
    /// a token source, and AddMeasurementIdMap carrying a map. The internal constructor limits the
    /// cases to the nested classes.
    /// </summary>
    [Serializable]
    public abstract class ExperimentFileMsg : IEquatable<ExperimentFileMsg>, IStructuralEquatable {
      /// <summary>
      /// The no-data case is a single shared instance, so every RemoveCancellationToken value is
      /// the same object.
      /// </summary>
      static readonly ExperimentFileMsg uniqueRemoveCancellationToken = new RemoveCancellationTokenCase();

      internal ExperimentFileMsg() { }

      public static ExperimentFileMsg RemoveCancellationToken => uniqueRemoveCancellationToken;

      public static ExperimentFileMsg NewGotNewCancellationToken(CancellationTokenSource item) => new GotNewCancellationToken(item);

      public static ExperimentFileMsg NewAddMeasurementIdMap(FSharpMap<CollectionInfo, MeasurementId> item) => new AddMeasurementIdMap(item);

      /// <summary>
      /// Tag is 0 for RemoveCancellationToken, 1 for GotNewCancellationToken and 2 for
      /// AddMeasurementIdMap. Equality compares tags before comparing items.
      /// </summary>
      public int Tag => this is AddMeasurementIdMap ? 2 : this is GotNewCancellationToken ? 1 : 0;

      /// <summary>
      /// Mixes the case tag into the item's hash with a fixed constant. For tag 2, (2 &lt;&lt; 6) +
      /// (2 &gt;&gt; 2) = 128 + 0 = 128, so the result is the constant plus itemHash plus 128.
      /// </summary>
      static int combineHash(int tag, int itemHash) => -1640531527 + (itemHash + ((tag << 6) + (tag >> 2)));

      public int GetHashCode(IEqualityComparer comp) {
        switch (this) {
          case GotNewCancellationToken msg:
            return combineHash(1, LanguagePrimitives.GenericHashWithComparer(comp, msg.Item));
          case AddMeasurementIdMap msg:
            return combineHash(2, LanguagePrimitives.GenericHashWithComparer(comp, msg.Item));
          // The no-data case hashes to its tag, 0.
          default:
            return Tag;
        }
      }

      public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

      public bool Equals(object obj, IEqualityComparer comp) {
        // Values with different tags are never equal, and matching tags mean the same case, so the
        // casts below cannot fail.
        if (!(obj is ExperimentFileMsg other) || Tag != other.Tag) return false;

        switch (this) {
          case GotNewCancellationToken msg:
            return LanguagePrimitives.GenericEqualityWithComparer(comp, msg.Item, ((GotNewCancellationToken)other).Item);
          case AddMeasurementIdMap msg:
            return LanguagePrimitives.GenericEqualityWithComparer(comp, msg.Item, ((AddMeasurementIdMap)other).Item);
          default:
            return true;
        }
      }

      /// <summary>
      /// Uses F#'s ER equality, under which NaN equals itself, unlike the comparer-based overload.
      /// </summary>
      public bool Equals(ExperimentFileMsg obj) {
        if (ReferenceEquals(obj, null) || Tag != obj.Tag) return false;

        switch (this) {
          case GotNewCancellationToken msg:
            return LanguagePrimitives.GenericEqualityER(msg.Item, ((GotNewCancellationToken)obj).Item);
          case AddMeasurementIdMap msg:
            return LanguagePrimitives.GenericEqualityER(msg.Item, ((AddMeasurementIdMap)obj).Item);
          default:
            return true;
        }
      }

      /// <summary>
      /// Returns false for null or non-message objects and otherwise delegates to the typed Equals.
      /// </summary>
      public sealed override bool Equals(object obj) {
        var other = obj as ExperimentFileMsg;
        return !ReferenceEquals(other, null) && Equals(other);
      }

      [Serializable]
      internal class RemoveCancellationTokenCase : ExperimentFileMsg {
        internal RemoveCancellationTokenCase() { }
      }

      [Serializable]
      public class GotNewCancellationToken : ExperimentFileMsg {
        /// <summary>
        /// Set once in the constructor and exposed read-only through Item.
        /// </summary>
        internal readonly CancellationTokenSource item;

        internal GotNewCancellationToken(CancellationTokenSource item) {
          this.item = item;
        }

        public CancellationTokenSource Item => item;
      }

      [Serializable]
      public class AddMeasurementIdMap : ExperimentFileMsg {
        /// <summary>
        /// The map of collection info to measurement id is carried unchanged to the receiver.
        /// </summary>
        internal readonly FSharpMap<CollectionInfo, MeasurementId> item;

        internal AddMeasurementIdMap(FSharpMap<CollectionInfo, MeasurementId> item) {
          this.item = item;
        }

        public FSharpMap<CollectionInfo, MeasurementId> Item => item;
      }
    }

    /// <summary>
    /// Upgrades an experiment file's database one version at a time, from 0 to 1 and from 1 to 2.
    /// </summary>
    internal static class Migration {
      /// <summary>
      /// Any stored version other than 0 or 1 maps to NoMigrationNeeded.
      /// </summary>
      internal enum MigrationCheckResult {
        NoMigrationNeeded,
        MigrateFromV0,
        MigrateFromV1
      }

      /// <summary>
      /// Reads the stored info version. 0 and 1 each map to a migration step; 2, higher values and
      /// any other number mean no migration. A read error is passed through.
      /// </summary>
      internal static FSharpResult<MigrationCheckResult, Exception> checkIfMigrationNeeded(IDynamoDatabase db, CancellationToken cancel) {
        var expInfoWithIdResult = ExperimentFileDb.getExperimentInfoWithId(db, cancel).Result;
        if (expInfoWithIdResult.IsError) return FSharpResult<MigrationCheckResult, Exception>.NewError(expInfoWithIdResult.ErrorValue);

        var checkResult = expInfoWithIdResult.ResultValue.expInfo.version switch {
          0 => MigrationCheckResult.MigrateFromV0,
          1 => MigrationCheckResult.MigrateFromV1,
          _ => MigrationCheckResult.NoMigrationNeeded
        };

        return FSharpResult<MigrationCheckResult, Exception>.NewOk(checkResult);
      }

      /// <summary>
      /// Copies the experiment file into the archive before any migration writes. The archive name
      /// comes from the file name without its extension, resolved by findFirstAvailableName and
      /// mapped to a path by getArchiveFilePath.
      /// </summary>
      internal static FSharpResult<Unit, Exception> makeArchiveCopy(FSharpFunc<string, string> getArchiveFilePath, string experimentFilePath) {
        var fileName = Path.GetFileNameWithoutExtension(experimentFilePath);
        var archiveFilePath = getArchiveFilePath.Invoke(DynamoExperimentFile.findFirstAvailableName(getArchiveFilePath, fileName, 0));

        logger.Info($"Archiving experiment file '{experimentFilePath}' to '{archiveFilePath}' before migration.");

        try {
          // File.Copy without overwrite throws if the target exists. That and any other copy
          // exception is logged at debug level and returned as an Error.
          File.Copy(experimentFilePath, archiveFilePath);
          return ok(null);
        } catch (Exception ex) {
          logger.Debug($"Error while archiving experiment file before migration: {ex}");
          return error(new Exception($"Error while archiving experiment file before migration: {ex}"));
        }
      }

      /// <summary>
      /// Renumbers every measurement's collection info by its position in the list, writes the
      /// measurements back in chunks, then stores info at version 1 with no timestamp.
      /// </summary>
      internal static FSharpResult<Unit, Exception> migrateDatabaseFromV0ToV1(IDynamoDatabase db, CancellationToken cancel) {
        logger.Info("Migrating database from version 0 to version 1");

        var expInfoWithIdResult = ExperimentFileDb.getExperimentInfoWithId(db, cancel).Result;
        if (expInfoWithIdResult.IsError) return error(expInfoWithIdResult.ErrorValue);
        var currentExpInfoWithId = expInfoWithIdResult.ResultValue;
        var currentExpInfo = currentExpInfoWithId.expInfo;

        var measurementsResult = ExperimentFileDb.getMeasurements(db, cancel).Result;
        if (measurementsResult.IsError) return error(measurementsResult.ErrorValue);
        var measurementsWithId = measurementsResult.ResultValue;

        // i is the zero-based position in the list from getMeasurements, so the third measurement
        // gets 2. Measurements without collection info keep none.
        var renumberedMeasurements = ListModule.MapIndexed(
          FuncConvert.FromFunc<int, Tuple<MeasurementId, MeasurementResult>, TypedMeasurementData>((i, measurementWithId) => {
            var (measurementId, measurement) = measurementWithId;
            var collInfo = measurement.plateCollectionInfo;
            // A null FSharpOption is F#'s None, so a measurement with no collection info stays
            // without one.
            var plateCollectionInfo = collInfo == null
              ? null
              : FSharpOption<CollectionInfo>.Some(new CollectionInfo(i, collInfo.Value.measNum, collInfo.Value.scanNum, collInfo.Value.well));

            var renumbered = new MeasurementResult(
              measurement.timestamp,
              measurement.cumulants,
              measurement.regularization,
              measurement.molarMass,
              measurement.particleConcentration,
              measurement.dataQuality,
              measurement.acqs,
              measurement.turbidity,
              measurement.els,
              measurement.elsAveragedResults,
              measurement.pressurization,
              plateCollectionInfo,
              measurement.imageId);

            // Re-encoded with the firmware version from the experiment info and kept under its
            // existing id, so the update overwrites the stored record.
            return new TypedMeasurementData(measurementId, MeasurementD2P.makeMeasurement(currentExpInfo.firmwareVersion, renumbered));
          }),
          measurementsWithId);

        // traverseResultM stops at the first chunk that returns an Error. With 120 measurements,
        // the chunks hold 50, 50 and 20, and cancellation is checked before each chunk.
        var chunksResult = FsToolkit.ErrorHandling.List.traverseResultM(
          FuncConvert.FromFunc<FSharpList<TypedMeasurementData>, FSharpResult<Unit, Exception>>(chunk => {
            cancel.ThrowIfCancellationRequested();
            var updateResult = db.Measurements.Crud.UpdateOrNewMultiples(chunk, cancel).Result;

            // Only the empty-id and unknown-error cases become Errors; every other update result
            // counts as success.
            if (updateResult.IsEmptyId)
              return error(new Exception("Measurement has an empty id, this should not happen"));
            if (updateResult is UpdateMeasurementsResult.UnknownError unknownError)
              return error(new Exception($"Error while updating measurements during migration: {unknownError.Item}"));

            return ok(null);
          }),
          ListModule.ChunkBySize(50, renumberedMeasurements));
        if (chunksResult.IsError) return error(chunksResult.ErrorValue);

        // The timestamp is passed as null (None), and version 1 makes the next check select the
        // V1-to-V2 step, which fills the timestamp in.
        var experimentInfo = ExperimentD2P.makeExperimentInfo(new ExperimentD2P.MakeExperimentInfoProps(
          currentExpInfo.userParameters,
          makeInstrumentFromExpInfo(currentExpInfo),
          currentExpInfo.instrumentType,
          currentExpInfo.@operator,
          currentExpInfo.comments,
          null,
          1));

        var infoUpdateResult = ExperimentFileDb.updateExperimentInfo(db, currentExpInfoWithId.id, experimentInfo, cancel).Result;
        if (infoUpdateResult.IsError) return error(infoUpdateResult.ErrorValue);

        return ok(null);
      }

      /// <summary>
      /// Fills in the experiment timestamp and stores version 2, keeping the other info fields.
      /// </summary>
      internal static FSharpResult<Unit, Exception> migrateDatabaseFromV1ToV2(IDynamoDatabase db, CancellationToken cancel, string expFilePath) {
        logger.Info("Migrating database from version 1 to version 2");

        var expInfoWithIdResult = ExperimentFileDb.getExperimentInfoWithId(db, cancel).Result;
        if (expInfoWithIdResult.IsError) return error(expInfoWithIdResult.ErrorValue);
        var currentExpInfoWithId = expInfoWithIdResult.ResultValue;
        var currentExpInfo = currentExpInfoWithId.expInfo;

        var firstMeasResult = ExperimentFileDb.getFirstMeasurement(db, cancel).Result;
        if (firstMeasResult.IsError) return error(firstMeasResult.ErrorValue);
        var firstMeas = firstMeasResult.ResultValue;

        // Uses the first measurement's timestamp. When there are no measurements, it uses the
        // file's last write time, which File APIs report in local time.
        var timestamp = firstMeas != null ? firstMeas.Value.timestamp : new FileInfo(expFilePath).LastWriteTime;

        var experimentInfo = ExperimentD2P.makeExperimentInfo(new ExperimentD2P.MakeExperimentInfoProps(
          currentExpInfo.userParameters,
          makeInstrumentFromExpInfo(currentExpInfo),
          currentExpInfo.instrumentType,
          currentExpInfo.@operator,
          currentExpInfo.comments,
          FSharpOption<DateTime>.Some(timestamp),
          2));

        var updateResult = ExperimentFileDb.updateExperimentInfo(db, currentExpInfoWithId.id, experimentInfo, cancel).Result;
        if (updateResult.IsError) return error(updateResult.ErrorValue);

        return ok(null);
      }

      /// <summary>
      /// If BeginTrans returns false, the action does not run and an Error is returned. The
      /// action's result is committed whether it is Ok or Error. An exception rolls back, is logged
      /// and is rethrown, so it does not become an Error result.
      /// </summary>
      internal static FSharpResult<T, Exception> runAsTransaction<T>(IDynamoDatabase db, FSharpFunc<Unit, FSharpResult<T, Exception>> action) {
        try {
          if (db.Client.BeginTrans()) {
            var result = action.Invoke(null);
            db.Client.Commit();
            return result;
          }

          return FSharpResult<T, Exception>.NewError(new Exception("Failed to begin transaction"));
        } catch (Exception e) {
          logger.Debug($"Error during migration: {e}");
          db.Client.Rollback();
          throw;
        }
      }

      /// <summary>
      /// Re-reads the version after each step. Version 0 runs V0-to-V1, the next check sees 1 and
      /// runs V1-to-V2, then a check sees 2 and returns Ok. Each step has its own transaction, so a
      /// failure in the second leaves the first committed.
      /// </summary>
      static FSharpResult<Unit, Exception> migrateToCurrentVersion(CancellationToken cancel, string experimentFilePath, IDynamoDatabase db) {
        while (true) {
          // Cancellation throws OperationCanceledException instead of returning an Error.
          cancel.ThrowIfCancellationRequested();

          var checkResult = checkIfMigrationNeeded(db, cancel);
          if (checkResult.IsError) return error(checkResult.ErrorValue);

          FSharpResult<Unit, Exception> migrationResult;
          switch (checkResult.ResultValue) {
            case MigrationCheckResult.MigrateFromV0:
              migrationResult = runAsTransaction(db, FuncConvert.FromFunc<Unit, FSharpResult<Unit, Exception>>(_ => migrateDatabaseFromV0ToV1(db, cancel)));
              break;
            case MigrationCheckResult.MigrateFromV1:
              migrationResult = runAsTransaction(db, FuncConvert.FromFunc<Unit, FSharpResult<Unit, Exception>>(_ => migrateDatabaseFromV1ToV2(db, cancel, experimentFilePath)));
              break;
            default:
              return ok(null);
          }

          if (migrationResult.IsError) return error(migrationResult.ErrorValue);
        }
      }

      /// <summary>
      /// Opens the database once, checks the version, and returns Ok without archiving if the file
      /// is current. Otherwise it archives, then migrates on the same handle, which is disposed
      /// when the method returns.
      /// </summary>
      internal static FSharpResult<Unit, Exception> handleDatabaseMigration(
          (CancellationToken cancel, string experimentFilePath, FSharpFunc<string, string> getArchiveFilePath, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase) ps) {
        using var db = ps.getDynamoDatabase.Invoke(ps.experimentFilePath);

        var checkResult = checkIfMigrationNeeded(db, ps.cancel);
        if (checkResult.IsError) return error(checkResult.ErrorValue);
        if (checkResult.ResultValue == MigrationCheckResult.NoMigrationNeeded) return ok(null);

        // An archive failure stops the process before any migration write, so the file is left
        // unchanged.
        var archiveResult = makeArchiveCopy(ps.getArchiveFilePath, ps.experimentFilePath);
        if (archiveResult.IsError) return error(archiveResult.ErrorValue);

        return migrateToCurrentVersion(ps.cancel, ps.experimentFilePath, db);
      }
    }

    internal static partial class Private {
      /// <summary>
      /// Maps collection info to measurement id and skips measurements without collection info. If
      /// two measurements share the same collection info, Map.ofList keeps the later one.
      /// </summary>
      internal static FSharpMap<CollectionInfo, MeasurementId> createMeasurementIdMap(FSharpList<Tuple<MeasurementId, MeasurementResult>> measurementsWithId) {
        return MapModule.OfList(ListModule.Choose(
          FuncConvert.FromFunc<Tuple<MeasurementId, MeasurementResult>, FSharpOption<Tuple<CollectionInfo, MeasurementId>>>(e =>
            e.Item2.plateCollectionInfo == null
              ? null
              : FSharpOption<Tuple<CollectionInfo, MeasurementId>>.Some(new Tuple<CollectionInfo, MeasurementId>(e.Item2.plateCollectionInfo.Value, e.Item1))),
          measurementsWithId));
      }

      /// <summary>
      /// Returns, in list order, the measurements from scan 0 at the first selected well. It
      /// returns an empty list when no wells are selected.
      /// </summary>
      internal static FSharpList<MeasurementResult> getMeasurementsFromFirstWell<T>(PlateUserParameters platePs, FSharpList<Tuple<T, MeasurementResult>> measurementsWithId) {
        var firstSelectedWell = ListModule.TryHead(platePs.selectedWells);
        if (firstSelectedWell == null) return FSharpList<MeasurementResult>.Empty;

        var firstWellInfo = (scanNum: 0, well: firstSelectedWell.Value);

        bool Predicate(Tuple<T, MeasurementResult> tuple) {
          var (_, measurement) = tuple;
          var collInfo = measurement.plateCollectionInfo;

          // A measurement without collection info never matches. For example, with the first
          // selected well at row 0, column 1, only scan-0 measurements at that position are kept.
          return collInfo != null && collInfo.Value.scanNum == firstWellInfo.scanNum && collInfo.Value.well.Equals(firstWellInfo.well);
        }

        var measurementsFromFirstWell = ListModule.Map(
          FuncConvert.FromFunc<Tuple<T, MeasurementResult>, MeasurementResult>(e => e.Item2),
          ListModule.Filter(FuncConvert.FromFunc<Tuple<T, MeasurementResult>, bool>(Predicate), measurementsWithId));
        return measurementsFromFirstWell;
      }
    }
  }
}
