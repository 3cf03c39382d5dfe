using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static TORRETO.FablePoc.WebGateway.Shared;

namespace TORRETO.Dynamo.ClientManagement {
  using CollectionInfo = TORRETO.DynamoCore.Common.Plates.CollectionInfo;
  using Experiment = TORRETO.Dynamo.Management.Storage.Experiments.Experiment;
  using ExperimentInfoMessage = TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo;
  using ExperimentInfoId = TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.ExperimentInfo.ExperimentInfoIdTag>;
  using ExperimentInfoRehydrationInfo = TORRETO.Dynamo.Management.Storage.Protobuffers.Experiment.P2D.ExperimentInfoRehydrationInfo;
  using ExperimentP2D = TORRETO.Dynamo.Management.Storage.Protobuffers.Experiment.P2D;
  using IDynamoDatabase = TORRETO.TouchPersistence.Persistence.IDynamoDatabase.IDatabase;
  using ImageId = TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Image.ImageIdTag>;
  using MeasurementResult = TORRETO.DynamoCore.Common.Measurements.Measurement;
  using MeasurementP2D = TORRETO.Dynamo.Management.Storage.Protobuffers.Measurement.P2D;
  using MeasurementId = TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>;
  using MeasurementUserParameters = TORRETO.DynamoCore.Common.UserParameters.MeasurementUserParameters;
  using SpectralData = TORRETO.DynamoCore.Common.SpectralData.SpectralDataSet;
  using TypedExperimentInfoData = TORRETO.TouchPersistence.Persistence.IDatabaseCrud.TypedBinaryData<TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentInfo, TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.ExperimentInfo.ExperimentInfoIdTag>>;

  /// <summary>The experiment-info record of a file with its id.</summary>
  internal sealed record ExperimentInfoWithId(ExperimentInfoRehydrationInfo expInfo, ExperimentInfoId id);

  /// <summary>
  /// Written for the build: the reads and writes of an experiment file that
  /// ExperimentFileHandlers calls as DynamoExperimentFile.getExperimentInfoWithId / getMeasurements
  /// / updateExperimentInfo / getFirstMeasurement, which 015's DynamoExperimentFile does not have.
  /// </summary>
  internal static class ExperimentFileDb {
    static FSharpResult<T, Exception> okR<T>(T v) => FSharpResult<T, Exception>.NewOk(v);
    static FSharpResult<T, Exception> errR<T>(Exception e) => FSharpResult<T, Exception>.NewError(e);

    /// <summary>
    /// Only the first experiment-info record is used and any others are ignored. An empty table is
    /// an error, and so is a record that fails extraction; the extraction's message string becomes
    /// the exception text.
    /// </summary>
    internal static async Task<FSharpResult<ExperimentInfoWithId, Exception>> getExperimentInfoWithId(IDynamoDatabase db, CancellationToken cancel) {
      var all = await db.ExperimentInfos.Crud.GetAll(cancel);
      if (all.IsError) return errR<ExperimentInfoWithId>(all.ErrorValue);
      // FirstOrDefault gives null when GetAll returned no records.
      var first = all.ResultValue.FirstOrDefault();
      if (first == null) return errR<ExperimentInfoWithId>(new Exception("No Experiment Info found"));
      var info = ExperimentP2D.extractExperimentInfo(first.data);
      return info.IsError ? errR<ExperimentInfoWithId>(new Exception(info.ErrorValue)) : okR(new ExperimentInfoWithId(info.ResultValue, first.id));
    }

    /// <summary>
    /// Returns every measurement paired with its id, in the order GetAll gives them. A file with no
    /// measurements yields Ok with an empty list, not an error.
    /// </summary>
    internal static async Task<FSharpResult<FSharpList<Tuple<MeasurementId, MeasurementResult>>, Exception>> getMeasurements(IDynamoDatabase db, CancellationToken cancel) {
      var all = await db.Measurements.Crud.GetAll(cancel);
      if (all.IsError) return errR<FSharpList<Tuple<MeasurementId, MeasurementResult>>>(all.ErrorValue);
      // ListModule.OfSeq consumes the lazy Select here, so every record is extracted before this
      // method returns rather than later by the caller.
      return okR(ListModule.OfSeq(all.ResultValue.Select(m => Tuple.Create(m.id, MeasurementP2D.extractMeasurement(m.data)))));
    }

    /// <summary>
    /// Any non-success outcome of Update becomes an exception whose message holds only the
    /// outcome's case type name.
    /// </summary>
    internal static async Task<FSharpResult<Unit, Exception>> updateExperimentInfo(IDynamoDatabase db, ExperimentInfoId id, ExperimentInfoMessage info, CancellationToken cancel) {
      var res = await db.ExperimentInfos.Crud.Update(new TypedExperimentInfoData(id, info), cancel);
      // From C#, null is the only value of F# unit, so Ok null is the unit success.
      return res.IsSuccess ? okR<Unit>(null) : errR<Unit>(new Exception($"Could not update the experiment info ({res.GetType().Name})"));
    }

    /// <summary>
    /// Ok None (null from C#) means the file holds no measurement. Only a failed read is an error.
    /// </summary>
    internal static async Task<FSharpResult<FSharpOption<MeasurementResult>, Exception>> getFirstMeasurement(IDynamoDatabase db, CancellationToken cancel) {
      var first = await db.Measurements.GetFirst(cancel);
      if (first.IsError) return errR<FSharpOption<MeasurementResult>>(first.ErrorValue);
      return okR(first.ResultValue == null ? null : FSharpOption<MeasurementResult>.Some(MeasurementP2D.extractMeasurement(first.ResultValue.Value)));
    }
  }

  /// <summary>
  /// Written for the build: the tasks the experiment store runs (load an experiment, load
  /// measurements of wells, load a well image, update an experiment's name / operator / comments)
  /// and the sending of a loaded experiment, which were missing.
  /// </summary>
  public static partial class ExperimentFileHandlers {
    /// <summary>
    /// Matches on Id and takes the first match if several share it. On error the out value is null
    /// and must not be used.
    /// </summary>
    static FSharpResult<Unit, Exception> findExperiment(FSharpList<Experiment> experiments, int experimentId, out Experiment experiment) {
      experiment = experiments.FirstOrDefault(e => e.Id == experimentId);
      return experiment == null ? error(new Exception($"Experiment {experimentId} not found")) : ok(null);
    }

    static ClientMsg progress(ExperimentLoadingProgress p) =>
      ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewExperimentLoadingProgress(p));

    /// <summary>
    /// Loads experiment experimentId for the client: its measurement count, migration, then
    /// sendExperimentMeasurements.
    /// </summary>
    internal static Task<FSharpResult<Unit, Exception>> loadExperiment(
        (FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, FSharpFunc<string, string> getArchiveFilePath, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, ActorRefs.IActorRef<ExperimentFileMsg> self) ps,
        CancellationToken cancel) =>
      Task.Run(() => {
        // An unknown id fails before ExpLoadingStart is sent, so the client sees no progress at
        // all.
        var found = findExperiment(ps.experiments, ps.experimentId, out var experiment);
        if (found.IsError) return found;
        ps.dispatch.Invoke(progress(ExperimentLoadingProgress.ExpLoadingStart));
        // This handle is only for the count. It is closed at the end of the block, before
        // migrateAndLoadExperiment is called.
        using (var db = ps.getDynamoDatabase.Invoke(ps.experimentFilePath.Invoke(experiment.name))) {
          var count = dispatchMeasurementCount(ps, cancel, experiment, db);
          if (count.IsError) return count;
        }
        return migrateAndLoadExperiment(ps, cancel, experiment);
      }, cancel);

    /// <summary>
    /// Sends a loaded experiment: the map of its plate measurements (to the router, for later
    /// queries), its operator and comments, its name and id, and its results: for a cuvette
    /// experiment all measurements, for a plate experiment the spectral data of all wells and the
    /// measurements and image of the first well.
    /// </summary>
    internal static Unit sendExperimentMeasurements(
        (FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, FSharpFunc<string, string> getArchiveFilePath, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, ActorRefs.IActorRef<ExperimentFileMsg> self) ps,
        CancellationToken cancel, Experiment experiment, IDynamoDatabase db, ExperimentInfoRehydrationInfo expInfo,
        FSharpList<Tuple<MeasurementId, MeasurementResult>> measurementsWithId) {
      // The client's progress order is MigratingDone, UpdateMeasDone, then TranslateScansDone for
      // plates only, then ProcessingDone and Finish.
      ps.dispatch.Invoke(progress(ExperimentLoadingProgress.ExpLoadingMigratingDone));
      // The id map goes to this actor, not the client, and is added when that message is
      // processed, after this method returns.
      ps.self.Tell(ExperimentFileMsg.NewAddMeasurementIdMap(Private.createMeasurementIdMap(measurementsWithId)), Akka.Actor.ActorRefs.NoSender);
      ps.dispatch.Invoke(ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewExperimentMetaInfo(new ExperimentMetaInfo(expInfo.@operator, expInfo.comments))));
      ps.dispatch.Invoke(ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewCollectionName(experiment.name)));
      ps.dispatch.Invoke(ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewCollectionId(experiment.Id)));

      FSharpList<MeasurementResult> measurements;
      // Plate or cuvette is decided only by the userParameters case. Every non-plate case takes
      // the cuvette path.
      if (expInfo.userParameters is MeasurementUserParameters.PlatePs plate) {
        var acc = SpectralData.Default;
        var idx = 0;
        foreach (var measurementWithId in measurementsWithId) {
          // Cancellation is checked between measurements and throws OperationCanceledException out
          // of this method.
          cancel.ThrowIfCancellationRequested();
          (acc, idx) = accumulateSpectralData(ps, measurementsWithId, acc, idx, measurementWithId);
        }
        ps.dispatch.Invoke(progress(ExperimentLoadingProgress.ExpLoadingUpdateMeasDone));
        var spectralData = acc;
        var translated = PlateCommon.translatePlateSpectralData(FuncConvert.FromFunc((int scansDone) => dispatchScanProgress(ps, spectralData, scansDone)), spectralData);
        ps.dispatch.Invoke(progress(ExperimentLoadingProgress.ExpLoadingTranslateScansDone));
        ps.dispatch.Invoke(ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewPlateSpectralData(translated)));
        // From here on, data quality, measurement list and image cover only the first well, while
        // the spectral data above covers all wells.
        measurements = Private.getMeasurementsFromFirstWell(plate.Item, measurementsWithId);
      } else {
        // Cuvette experiments send every measurement in stored order.
        measurements = ListModule.Map(FuncConvert.FromFunc((Tuple<MeasurementId, MeasurementResult> m) => m.Item2), measurementsWithId);
        ps.dispatch.Invoke(progress(ExperimentLoadingProgress.ExpLoadingUpdateMeasDone));
      }
      ps.dispatch.Invoke(ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewDataQuality(
        MeasurementCommon.DataQualityCalculation.translateDataQuality(ListModule.Map(FuncConvert.FromFunc((MeasurementResult m) => m.dataQuality), measurements)))));
      ps.dispatch.Invoke(ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewMeasurements(MeasurementCommon.translateMeasurements(measurements))));
      ps.dispatch.Invoke(progress(ExperimentLoadingProgress.ExpLoadingProcessingDone));
      // The image result is discarded, so a failed image fetch does not stop loading and
      // ExpLoadingFinish is still sent. Waiting on .Result blocks this thread, and an exception
      // from the task surfaces as AggregateException.
      if (expInfo.userParameters.IsPlatePs)
        _ = Private.sendFirstWellImage(cancel, db, ps.dispatch, measurements).Result;
      ps.dispatch.Invoke(progress(ExperimentLoadingProgress.ExpLoadingFinish));
      return null;
    }

    /// <summary>The measurements of the queried wells and scans (and the first one's image).</summary>
    internal static Task<FSharpResult<Unit, Exception>> loadMeasurements(
        (FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, FSharpMap<CollectionInfo, MeasurementId> measurementIdsMap, FSharpList<MeasurementsQuery> queries, ActorRefs.IActorRef<ExperimentFileMsg> self) ps,
        CancellationToken cancel) =>
      Task.Run(() => {
        var found = findExperiment(ps.experiments, ps.experimentId, out var experiment);
        if (found.IsError) return found;
        // Ids from all queries are concatenated in query order. A query that maps to no id adds
        // nothing.
        var ids = ListModule.Collect(FuncConvert.FromFunc((MeasurementsQuery query) => measurementIdsOfQuery(ps, query)), ps.queries);
        // The database stays open until the lambda ends because sendMeasurements receives it.
        using var db = ps.getDynamoDatabase.Invoke(ps.experimentFilePath.Invoke(experiment.name));
        var fetched = db.Measurements.FetchOrderedMeasurements(ids, cancel).Result;
        if (fetched.IsError) return error(fetched.ErrorValue);
        sendMeasurements(ps, cancel, db, ListModule.Map(FuncConvert.FromFunc<TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement, MeasurementResult>(MeasurementP2D.extractMeasurement), fetched.ResultValue));
        return ok(null);
      }, cancel);

    /// <summary>The image of the queried well and scan.</summary>
    internal static Task<FSharpResult<Unit, Exception>> loadWellImage(
        (FSharpFunc<ClientMsg, Unit> dispatch, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, FSharpMap<CollectionInfo, MeasurementId> measurementIdsMap, MeasurementsQuery query, ActorRefs.IActorRef<ExperimentFileMsg> self) ps,
        CancellationToken cancel) =>
      Task.Run(() => {
        var found = findExperiment(ps.experiments, ps.experimentId, out var experiment);
        if (found.IsError) return found;
        // Matching needs the query's well as an instrument Position.
        var well = new TORRETO.DynamoCore.Instrument.PlateTypes.Position(ps.query.well.row, ps.query.well.col);
        // F# Map enumerates in key order, so the ids follow CollectionInfo ordering, not the order
        // in which they were added.
        var ids = ListModule.OfSeq(MapModule.ToSeq(ps.measurementIdsMap).Where(e => isQueriedCollection(ps, well, e.Item1)).Select(e => e.Item2));
        using var db = ps.getDynamoDatabase.Invoke(ps.experimentFilePath.Invoke(experiment.name));
        var fetched = db.Measurements.FetchOrderedMeasurements(ids, cancel).Result;
        if (fetched.IsError) return error(fetched.ErrorValue);
        var measurements = ListModule.Map(FuncConvert.FromFunc<TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement, MeasurementResult>(MeasurementP2D.extractMeasurement), fetched.ResultValue);
        // Unlike during a full load, the image result here is the task's result. If no fetched
        // measurement has a parsable image id, nothing is sent and the result is Ok.
        return Private.sendFirstWellImage(cancel, db, ps.dispatch, measurements).Result;
      }, cancel);

    /// <summary>
    /// Saves a new name, operator and comments into experiment experimentId's file, renames the
    /// file when the name changed, and updates the experiment in the list.
    /// </summary>
    internal static Task<FSharpResult<Unit, Exception>> updateExperiment(
        (string comments, ActorRefs.IActorRef<TORRETO.Dynamo.Management.DataManagement.DataManagementActor.ManagementMsg> dataManagementActor, FSharpFunc<string, string> experimentFilePath, int experimentId, FSharpList<Experiment> experiments, string experimentName, FSharpFunc<string, IDynamoDatabase> getDynamoDatabase, string @operator) ps,
        CancellationToken cancel) =>
      Task.Run(() => {
        var found = findExperiment(ps.experiments, ps.experimentId, out var experiment);
        if (found.IsError) return found;
        // The file's info is written first. If the rename then fails, that error is returned with
        // the stored info already changed and the storage actor not told.
        var updated = updateExperimentInfoInFile(ps, cancel, experiment);
        if (updated.IsError) return error(updated.ErrorValue);
        var (newExperiment, oldExperiment) = updated.ResultValue;
        // This is an ordinal, case-sensitive comparison, so a change of letter case alone renames
        // the file.
        if (!string.Equals(newExperiment.name, oldExperiment.name)) {
          var renamed = renameExperimentFile(ps.experimentFilePath.Invoke(oldExperiment.name), ps.experimentFilePath.Invoke(newExperiment.name));
          if (renamed.IsError) return renamed;
        }
        // The storage actor is told only after both the save and any rename succeed. This is
        // fire-and-forget with no reply.
        ps.dataManagementActor.Tell(TORRETO.Dynamo.Management.DataManagement.DataManagementActor.ManagementMsg.NewExperimentStorage(
          TORRETO.Dynamo.Management.Storage.ExperimentStorageActor.ExperimentStorageActorMsg.NewUpdateExperiment(newExperiment)), Akka.Actor.ActorRefs.NoSender);
        return ok(null);
      }, cancel);

    internal static partial class Private {
      /// <summary>
      /// Sends the image of the first of measurements that has one (position and bytes); none is
      /// not an error.
      /// </summary>
      internal static async Task<FSharpResult<Unit, Exception>> sendFirstWellImage(CancellationToken cancel, IDynamoDatabase db, FSharpFunc<ClientMsg, Unit> dispatch, FSharpList<MeasurementResult> measurements) {
        // Measurements with no image id, or with one that does not parse, are skipped. The first
        // remaining one is used.
        var withImage = measurements.FirstOrDefault(m => m.imageId != null && ImageId.TryParse(m.imageId.Value) != null);
        if (withImage == null) return ok(null);
        // This parse succeeded in the filter above, so Value is present.
        var imageId = ImageId.TryParse(withImage.imageId.Value).Value;
        var images = await db.Images.FetchOrderedImages(FSharpList<ImageId>.Cons(imageId, FSharpList<ImageId>.Empty), cancel);
        if (images.IsError) return error(images.ErrorValue);
        var image = ListModule.TryHead(images.ResultValue);
        // An id with no stored image is not an error, and nothing is sent.
        if (image == null) return ok(null);
        var info = withImage.plateCollectionInfo;
        // The position is None when the measurement has no plate collection info.
        dispatch.Invoke(ClientMsg.NewResultStoreResponse(ResultStoreResponseMsg.NewImage(
          info == null ? null : FSharpOption<Position>.Some(new Position(info.Value.well.row, info.Value.well.col)),
          FSharpOption<byte[]>.Some(image.Value.data))));
        return ok(null);
      }
    }
  }
}
