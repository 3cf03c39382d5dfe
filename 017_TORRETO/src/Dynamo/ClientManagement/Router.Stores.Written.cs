using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using static TORRETO.Dynamo.ClientManagement.Router.Private;
using ClientMsg = TORRETO.FablePoc.WebGateway.Shared.ClientMsg;
using Shared = TORRETO.FablePoc.WebGateway.Shared;
using Experiment = TORRETO.Dynamo.Management.Storage.Experiments.Experiment;
using ManagementMsg = TORRETO.Dynamo.Management.DataManagement.DataManagementActor.ManagementMsg;
using ExperimentStorageActor = TORRETO.Dynamo.Management.Storage.ExperimentStorageActor;
using ExportSettingsActor = TORRETO.Dynamo.Management.Export.ExportSettingsActor;
using ExportActor = TORRETO.Dynamo.Management.Export.ExportActor;
using ResultsSettingsActor = TORRETO.Dynamo.Management.DataManagement.ResultsSettingsActor;
using ItemStorageActor = TORRETO.Dynamo.Management.Database.ItemStorageActor;
using DynamoPreset = TORRETO.DynamoCore.Common.Presets.DynamoPreset;
using IDatabase = TORRETO.TouchPersistence.Persistence.IDynamoDatabase.IDatabase;
using ResultsRehydrationProgress = TORRETO.Dynamo.Management.Storage.ResultsRehydrationActor.ResultsRehydrationProgress;
using ReportDoneMsg = TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportDoneMsg;

namespace TORRETO.Dynamo.ClientManagement
{
    /// <summary>
    /// Written for the build: the experiment, result, preset and export store requests of
    /// handleServerRequest. Experiment files are read and updated by ExperimentFileHandlers on a
    /// task whose cancellation source the router keeps (ExperimentFileMsg); the lists and settings
    /// live in 015's data-management actors, whose subscriptions bring the changes to the client.
    /// </summary>
    internal static partial class Router
    {
        /// <summary>
        /// Runs an experiment file task; its cancellation source and end go back to the router as
        /// ExperimentFileMsg, a failure is logged.
        /// </summary>
        internal static FSharpFunc<string, FSharpFunc<FSharpFunc<CancellationToken, Task<FSharpResult<Unit, Exception>>>, CancellationTokenSource>> runTask(Eventsourced<object> ctx)
        {
            // Retyped so ExperimentFileMsg values can be told to the router itself.
            var self = ctx.Self.Retype<ExperimentFileHandlers.ExperimentFileMsg>();
            var log = ctx.Log.Value;
            FSharpFunc<Unit, Unit> onDone = FuncConvert.FromFunc((Unit _) =>
            {
                // At the end of a task, the router is told to drop the cancellation source it
                // keeps.
                self.Tell(ExperimentFileHandlers.ExperimentFileMsg.RemoveCancellationToken, Akka.Actor.ActorRefs.NoSender);
                return (Unit)null;
            });
            FSharpFunc<Tuple<string, string>, Unit> errWrap = FuncConvert.FromFunc((Tuple<string, string> err) =>
            {
                // A failure is logged as "context: message" and is not sent to the client.
                log.Log(LogLevel.ErrorLevel, $"{err.Item1}: {err.Item2}");
                return (Unit)null;
            });
            return new RunTaskWithErrorHandling(onDone, errWrap);
        }

        /// <summary>
        /// The source reaches the router as a message to itself, so it enters the state through the
        /// router's own message handling.
        /// </summary>
        internal static void keepMonitor(Eventsourced<object> ctx, CancellationTokenSource monitor) =>
            ctx.Self.Retype<ExperimentFileHandlers.ExperimentFileMsg>().Tell(ExperimentFileHandlers.ExperimentFileMsg.NewGotNewCancellationToken(monitor), ctx.Self.Underlying);

        /// <summary>
        /// For "Run1" this gives Run1.dyno under the experiments archive directory.
        /// </summary>
        internal static string archiveFilePath(string expName) =>
            Path.Combine(TORRETO.Common.Directories.directories.ExperimentsArchive, expName + ".dyno");

        /// <summary>
        /// The experiment of that id when its file is no LiteDB database (else null): a legacy protobuf
        /// file (a collection's experiment), read and edited by the experiment storage actor, not by
        /// ExperimentFileHandlers.
        /// </summary>
        internal static Experiment legacyExperiment(FSharpList<Experiment> experiments, int experimentId)
        {
            // An unknown id gives null, and so does a missing file, so such requests go on to
            // ExperimentFileHandlers.
            var experiment = experiments.FirstOrDefault(e => e.Id == experimentId);
            var file = experiment == null ? null : ExperimentFilePath.Instance.Invoke(experiment.name);
            // The file must exist and must not be a LiteDB file for the experiment to count as
            // legacy.
            return file != null && File.Exists(file) && !ExperimentStorageActor.isLiteDbFile(file) ? experiment : null;
        }

        /// <summary>
        /// A short-lived actor for the experiment storage's replies about a legacy experiment: its
        /// preset, its load progress and results (sent to the client as ExperimentFileHandlers sends
        /// a loaded database experiment's), then its report's readiness, which ends it, as does a
        /// cancelled load.
        /// </summary>
        internal static IActorRef<object> legacyExperimentReceiver(Eventsourced<object> ctx, FSharpFunc<ClientMsg, Unit> dispatch, Experiment experiment)
        {
            void result(Shared.ResultStoreResponseMsg msg) => dispatch.Invoke(ClientMsg.NewResultStoreResponse(msg));
            // After each handled message the loop binds Receive again; only the Stop cases end the
            // actor.
            Effect<object> loop(Actor<object> rctx) => Akkling.ComputationExpressions.actor.Bind(rctx.Receive(), FuncConvert.FromFunc((object msg) =>
            {
                switch (msg)
                {
                    case ExperimentStorageActor.PresetMsg.LegacyPreset preset:
                        dispatch.Invoke(ClientMsg.NewWorkflowStoreResponse(Shared.WorkflowStoreResponseMsg.NewLastLoadedExperiment(PresetHandlers.translateLegacyPresetForExpActor(preset.Item))));
                        break;
                    // Start and cancel are matched by their Is flags; InProgress carries the
                    // progress value.
                    case ResultsRehydrationProgress progress when progress.IsRehydrationStart:
                        result(Shared.ResultStoreResponseMsg.NewExperimentLoadingProgress(Shared.ExperimentLoadingProgress.ExpLoadingStart));
                        break;
                    case ResultsRehydrationProgress.RehydrationInProgress progress:
                        result(Shared.ResultStoreResponseMsg.NewExperimentLoadingProgress(Shared.ExperimentLoadingProgress.NewExpLoadingInProgress(progress.Item)));
                        break;
                    // A cancelled load stops the receiver without a message to the client.
                    case ResultsRehydrationProgress progress when progress.IsRehydrationCancel:
                        return (Effect<object>)ActorEffect<object>.Stop;
                    // Only the load path routes load results here, and it passes a non-null
                    // experiment; the save path passes null and gets only report replies.
                    case ExperimentStorageActor.ExperimentLoadResult loaded:
                        // Client order: count and name, meta info, name and id, data quality,
                        // measurements, then ExpLoadingFinish last.
                        result(Shared.ResultStoreResponseMsg.NewLoadingExperiment(new Shared.ResultLoadData(loaded.measurements.Length, experiment.name)));
                        result(Shared.ResultStoreResponseMsg.NewExperimentMetaInfo(new Shared.ExperimentMetaInfo(loaded.info.@operator, loaded.info.comments)));
                        result(Shared.ResultStoreResponseMsg.NewCollectionName(experiment.name));
                        result(Shared.ResultStoreResponseMsg.NewCollectionId(experiment.Id));
                        result(Shared.ResultStoreResponseMsg.NewDataQuality(MeasurementCommon.DataQualityCalculation.translateDataQuality(
                            ListModule.Map(FuncConvert.FromFunc((TORRETO.DynamoCore.Common.Measurements.Measurement m) => m.dataQuality), loaded.measurements))));
                        result(Shared.ResultStoreResponseMsg.NewMeasurements(MeasurementCommon.translateMeasurements(loaded.measurements)));
                        result(Shared.ResultStoreResponseMsg.NewExperimentLoadingProgress(Shared.ExperimentLoadingProgress.ExpLoadingFinish));
                        break;
                    case ReportDoneMsg.ReportReady ready:
                        result(Shared.ResultStoreResponseMsg.NewReportReady(ready.Item));
                        // A ready report is forwarded and ends the receiver; any other
                        // ReportDoneMsg ends it silently.
                        return (Effect<object>)ActorEffect<object>.Stop;
                    case ReportDoneMsg _:
                        return (Effect<object>)ActorEffect<object>.Stop;
                }
                // Messages of any other type are ignored and the loop keeps waiting.
                return loop(rctx);
            }));
            return Akkling.Spawn.spawnAnonymous(ctx, Akkling.Props.Props<object>.Create<FunActor<object>, Actor<object>, object>(FuncConvert.FromFunc<Actor<object>, Effect<object>>(loop)));
        }

        internal static HandleServerRequestResult handleExperimentStoreRequest(Types.Parameters ps, Eventsourced<object> ctx, State state, FSharpFunc<ClientMsg, Unit> dispatch, Shared.ExperimentStoreRequestMsg req)
        {
            void tell(ExperimentStorageActor.ExperimentStorageActorMsg msg) =>
                ps.dataManagement.actor.Tell(ManagementMsg.NewExperimentStorage(msg), ctx.Self.Underlying);
            var experiments = state.experimentStorageState.experiments;
            var self = ctx.Self.Retype<ExperimentFileHandlers.ExperimentFileMsg>();
            FSharpFunc<string, string> experimentFilePath = ExperimentFilePath.Instance;
            FSharpFunc<string, IDatabase> getDynamoDatabase = OpenExperimentDatabase.Instance;
            // Without an id map, an empty map is passed to the measurement and image loads.
            var idMap = state.experimentStorageState.idMap != null
                ? state.experimentStorageState.idMap.Value
                : MapModule.Empty<TORRETO.DynamoCore.Common.Plates.CollectionInfo, TORRETO.TouchPersistence.Persistence.ObjectId.Tag<TORRETO.TouchPersistence.Persistence.Measurement.MeasurementIdTag>>();
            switch (req)
            {
                case Shared.ExperimentStoreRequestMsg.DeleteExperiments delete:
                    tell(ExperimentStorageActor.ExperimentStorageActorMsg.NewDeleteExperiments(delete.Item));
                    break;
                case Shared.ExperimentStoreRequestMsg.TryAutoDeleteExperiments autoDelete:
                    tell(ExperimentStorageActor.ExperimentStorageActorMsg.NewQueueForAutoDelete(autoDelete.Item));
                    break;
                case Shared.ExperimentStoreRequestMsg.LoadExperiment load:
                    // The file task of an earlier load is stopped before the new load starts, on
                    // both the legacy and the database path.
                    stopMonitor(state, null);
                    var legacy = legacyExperiment(experiments, load.experimentId);
                    if (legacy != null)
                    {
                        // Each load gets its own receiver; the same actor, retyped, takes the
                        // preset, progress, load result and report replies.
                        var recv = legacyExperimentReceiver(ctx, dispatch, legacy);
                        tell(ExperimentStorageActor.ExperimentStorageActorMsg.NewLoadLegacyExperiment(new LoadLegacyExperimentArgs<int, IActorRef<ExperimentStorageActor.PresetMsg>, FSharpOption<IActorRef<ResultsRehydrationProgress>>, IActorRef<ExperimentStorageActor.ExperimentLoadResult>, IActorRef<ReportDoneMsg>>(
                            load.experimentId, recv.Retype<ExperimentStorageActor.PresetMsg>(), FSharpOption<IActorRef<ResultsRehydrationProgress>>.Some(recv.Retype<ResultsRehydrationProgress>()), recv.Retype<ExperimentStorageActor.ExperimentLoadResult>(), recv.Retype<ReportDoneMsg>())));
                        break;
                    }
                    // runTask is built again for each request; keepMonitor hands the returned
                    // cancellation source to the router.
                    keepMonitor(ctx, ExperimentFileHandlers.handleLoadExperiment(runTask(ctx),
                        (dispatch, experimentFilePath, load.experimentId, experiments, FuncConvert.FromFunc<string, string>(archiveFilePath), getDynamoDatabase, self)));
                    break;
                case Shared.ExperimentStoreRequestMsg.LoadMeasurements measurements:
                    keepMonitor(ctx, ExperimentFileHandlers.handleLoadMeasurements(runTask(ctx),
                        (dispatch, experimentFilePath, measurements.experimentId, experiments, getDynamoDatabase, idMap, measurements.queries, self)));
                    break;
                case Shared.ExperimentStoreRequestMsg.LoadWellImage image:
                    keepMonitor(ctx, ExperimentFileHandlers.handleLoadWellImage(runTask(ctx),
                        (dispatch, experimentFilePath, image.experimentId, experiments, getDynamoDatabase, idMap, image.query, self)));
                    break;
                case Shared.ExperimentStoreRequestMsg.CancelExperimentLoad _:
                    // Both are stopped, as the load may run either as a file task or in the
                    // storage actor.
                    stopMonitor(state, null);
                    tell(ExperimentStorageActor.ExperimentStorageActorMsg.CancelExperimentProcessing);
                    break;
            }
            // Store requests are never persisted; every case ends with MsgIgnored.
            return HandleServerRequestResult.MsgIgnored;
        }

        internal static HandleServerRequestResult handleResultStoreRequest(Types.Parameters ps, Eventsourced<object> ctx, State state, FSharpFunc<ClientMsg, Unit> dispatch, Shared.ResultStoreRequestMsg req)
        {
            switch (req)
            {
                case Shared.ResultStoreRequestMsg.SaveExperimentAs save:
                {
                    // The second tuple element is not used here.
                    var (experimentId, _, name, @operator, comments) = save.Item;
                    if (legacyExperiment(state.experimentStorageState.experiments, experimentId) != null)
                    {
                        // No experiment is passed; this receiver only takes the report reply,
                        // which also ends it.
                        var recv = legacyExperimentReceiver(ctx, dispatch, null);
                        // The progress option is null (None), so no progress is reported for a
                        // save.
                        ps.dataManagement.actor.Tell(ManagementMsg.NewExperimentStorage(ExperimentStorageActor.ExperimentStorageActorMsg.NewUpdateNameOperatorComments(
                            new ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationProgress>>, IActorRef<ReportDoneMsg>>(comments, experimentId, name, @operator, null, recv.Retype<ReportDoneMsg>()))), ctx.Self.Underlying);
                        break;
                    }
                    // Database experiments are updated by ExperimentFileHandlers on a task, as
                    // loads are.
                    keepMonitor(ctx, ExperimentFileHandlers.handleUpdateExperiment(runTask(ctx),
                        (comments, ps.dataManagement.actor, (FSharpFunc<string, string>)ExperimentFilePath.Instance, experimentId, state.experimentStorageState.experiments, name, (FSharpFunc<string, IDatabase>)OpenExperimentDatabase.Instance, @operator)));
                    break;
                }
                case Shared.ResultStoreRequestMsg.SetMaxNumberOfGraphTraces traces:
                    ps.dataManagement.actor.Tell(ManagementMsg.NewResultSettings(ResultsSettingsActor.ResultSettingsActorMsg.NewMaxNumberOfGraphTraces(traces.Item)), ctx.Self.Underlying);
                    break;
                case Shared.ResultStoreRequestMsg.SetMaxNumberOfMeasurements measurements:
                    ps.dataManagement.actor.Tell(ManagementMsg.NewResultSettings(ResultsSettingsActor.ResultSettingsActorMsg.NewMaxNumberOfMeasurements(measurements.Item)), ctx.Self.Underlying);
                    break;
            }
            return HandleServerRequestResult.MsgIgnored;
        }

        /// <summary>
        /// A preset is translated with the cuvettes and solvents the router knows and stored (a new
        /// one when its id is 0); the preset subscription brings the new list to the clients.
        /// </summary>
        internal static HandleServerRequestResult handlePresetStoreRequest(Types.Parameters ps, Eventsourced<object> ctx, State state, FSharpFunc<ClientMsg, Unit> dispatch, Shared.PresetStoreRequestMsg req)
        {
            switch (req)
            {
                case Shared.PresetStoreRequestMsg.SavePreset save:
                {
                    // Translated against the router's current cuvettes, selected instrument and
                    // solvents.
                    var preset = PresetHandlers.translatePresetToBackEnd((state.cuvettes, save.Item, state.selectedInstrument, state.solvents));
                    // A failed translation is only logged; nothing is stored and the client gets
                    // no answer.
                    if (preset.IsError)
                        ctx.Log.Value.Log(LogLevel.ErrorLevel, $"Cannot save preset {save.Item.name}: {preset.ErrorValue}");
                    else if (save.Item.id == 0)
                        ps.preset.actor.Tell(ItemStorageActor.Msg<DynamoPreset>.NewAdd(preset.ResultValue), ctx.Self.Underlying);
                    else
                        ps.preset.actor.Tell(ItemStorageActor.Msg<DynamoPreset>.NewUpdate(save.Item.id, preset.ResultValue), ctx.Self.Underlying);
                    break;
                }
                case Shared.PresetStoreRequestMsg.DeletePresets delete:
                    // One Remove per id; an empty list sends nothing.
                    foreach (var id in delete.Item)
                        ps.preset.actor.Tell(ItemStorageActor.Msg<DynamoPreset>.NewRemove(id), ctx.Self.Underlying);
                    break;
            }
            return HandleServerRequestResult.MsgIgnored;
        }

        /// <summary>The directory error behind an export result (for the validation answer).</summary>
        internal static Shared.DirectoryError directoryErrorOf(ExportActor.ExportResult result) =>
            result.IsDirectoryNotFound ? Shared.DirectoryError.DirectoryNotFound
            : result.IsFileNotFound ? Shared.DirectoryError.FileNotFound
            : result.IsUnauthorizedAccess ? Shared.DirectoryError.UnauthorizedAccess
            : result.IsInvalidCredentials ? Shared.DirectoryError.InvalidCredentials
            : result.IsNotOnNetwork ? Shared.DirectoryError.NotOnNetwork
            : result.IsNetworkPathNotFound ? Shared.DirectoryError.NetworkPathNotFound
            : Shared.DirectoryError.UnknownError;

        /// <summary>A short-lived actor that answers the client with the first export result it gets.</summary>
        internal static IActorRef<ExportActor.ExportResult> exportResultReceiver(Eventsourced<object> ctx, Func<ExportActor.ExportResult, ClientMsg> answer, FSharpFunc<ClientMsg, Unit> dispatch) =>
            Akkling.Spawn.spawnAnonymous(ctx, Akkling.Props.Props<ExportActor.ExportResult>.Create<FunActor<ExportActor.ExportResult>, Actor<ExportActor.ExportResult>, ExportActor.ExportResult>(
                FuncConvert.FromFunc((Actor<ExportActor.ExportResult> rctx) =>
                    Akkling.ComputationExpressions.actor.Bind(rctx.Receive(), FuncConvert.FromFunc((ExportActor.ExportResult result) =>
                    {
                        // Only the first result is answered; the actor then stops, and later
                        // results go to dead letters.
                        dispatch.Invoke(answer(result));
                        return (Effect<ExportActor.ExportResult>)ActorEffect<ExportActor.ExportResult>.Stop;
                    })))));

        internal static HandleServerRequestResult handleExportStoreRequest(Types.Parameters ps, Eventsourced<object> ctx, State state, FSharpFunc<ClientMsg, Unit> dispatch, Shared.ExportStoreRequestMsg req)
        {
            void settings(ExportSettingsActor.ExportSettingsActorMsg msg) =>
                ps.dataManagement.actor.Tell(ManagementMsg.NewExportSettings(msg), ctx.Self.Underlying);
            void export(ExportActor.ExportActorMsg msg) =>
                ps.dataManagement.actor.Tell(ManagementMsg.NewExport(msg), ctx.Self.Underlying);
            FSharpOption<Tuple<string, string>> credentials(FSharpOption<Shared.UsernameAndPassword> up) =>
                up != null ? FSharpOption<Tuple<string, string>>.Some(Tuple.Create(up.Value.username, up.Value.password)) : null;
            switch (req)
            {
                case Shared.ExportStoreRequestMsg.EnableMobile m:
                    settings(new ExportSettingsActor.ExportSettingsActorMsg.MobileEnabled(m.enable));
                    break;
                case Shared.ExportStoreRequestMsg.ExportToDrive e:
                {
                    // InProgress goes out before the export is asked for; the receiver sends the
                    // final status.
                    dispatch.Invoke(ClientMsg.NewExportStoreResponse(Shared.ExportStoreResponseMsg.NewDriveExportStatus(Shared.ExportStatus.InProgress)));
                    var recv = exportResultReceiver(ctx, result => ClientMsg.NewExportStoreResponse(Shared.ExportStoreResponseMsg.NewDriveExportStatus(
                        result.IsSuccess ? Shared.ExportStatus.Success : Shared.ExportStatus.WriteError)), dispatch);
                    export(ExportActor.ExportActorMsg.NewUSBExport(new global::USBExportInfo<string, int, string, IActorRef<ExportActor.ExportResult>, bool>(e.driveName, e.experimentId, e.experimentName, recv, e.replace)));
                    break;
                }
                case Shared.ExportStoreRequestMsg.SetNetworkExportAutoDeleteEnabled e:
                    settings(new ExportSettingsActor.ExportSettingsActorMsg.AutoDeleteAfterNetworkExport(e.Item));
                    break;
                case Shared.ExportStoreRequestMsg.SetNetworkExportEnabled e:
                    settings(new ExportSettingsActor.ExportSettingsActorMsg.NetworkExportEnabled(e.Item));
                    break;
                case Shared.ExportStoreRequestMsg.SetNetworkExportLocation e:
                    settings(new ExportSettingsActor.ExportSettingsActorMsg.NetworkExportLocation(e.location, credentials(e.usernameAndPassword)));
                    break;
                case Shared.ExportStoreRequestMsg.SetQRAutoDeleteEnabled e:
                    settings(new ExportSettingsActor.ExportSettingsActorMsg.AutoDeleteAfterMobileExport(e.Item));
                    break;
                case Shared.ExportStoreRequestMsg.SetQRDownloadEnabled e:
                    settings(new ExportSettingsActor.ExportSettingsActorMsg.MobileExportEnabled(e.Item));
                    break;
                case Shared.ExportStoreRequestMsg.SetUSBAutoDeleteEnabled e:
                    settings(new ExportSettingsActor.ExportSettingsActorMsg.AutoDeleteAfterUSBExport(e.Item));
                    break;
                case Shared.ExportStoreRequestMsg.SetUSBSaveEnabled e:
                    settings(new ExportSettingsActor.ExportSettingsActorMsg.USBExportEnabled(e.Item));
                    break;
                case Shared.ExportStoreRequestMsg.SizeAsDiameter e:
                    settings(new ExportSettingsActor.ExportSettingsActorMsg.SizeAsDiameter(e.Item));
                    break;
                case Shared.ExportStoreRequestMsg.ValidateNetworkExportLocation v:
                {
                    var recv = exportResultReceiver(ctx, result => ClientMsg.NewExportStoreResponse(Shared.ExportStoreResponseMsg.NewNetworkExportValidationResponse(
                        result.IsValid || result.IsSuccess ? Shared.NetworkExportValidationResponse.Success : Shared.NetworkExportValidationResponse.NewError(directoryErrorOf(result)))), dispatch);
                    export(ExportActor.ExportActorMsg.NewValidateNetworkExportLocation(new global::NetworkLocationInfo<string, FSharpOption<IActorRef<ExportActor.ExportResult>>, FSharpOption<Tuple<string, string>>>(
                        v.location, FSharpOption<IActorRef<ExportActor.ExportResult>>.Some(recv), credentials(v.usernameAndPassword))));
                    break;
                }
                default:
                    // DownloadExperiments: the experiments are served by the QR download page
                    // (HTTP), nothing to do here.
                    ctx.Log.Value.Log(LogLevel.DebugLevel, $"Export request handled by the download page: {req.GetType().Name}");
                    break;
            }
            return HandleServerRequestResult.MsgIgnored;
        }
    }
}
