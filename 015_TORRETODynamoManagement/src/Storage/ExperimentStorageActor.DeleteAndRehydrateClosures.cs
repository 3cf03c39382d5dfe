/*
 * These are the function objects an experiment storage actor passes to Akkling as callbacks,
 * behaviours and filters. Each one keeps the values it needs in public fields set by its
 * constructor. Deleting an experiment runs a logging step that wraps the archive step in a
 * try/with whose handler logs the exception. The archive step moves the experiment's .dyno file
 * into the archive directory under a free name and removes its PDF report if one exists. Small
 * predicates compare experiments or ids against captured ids and lists. The rehydration type
 * functions build receive functions that forward each message, together with the captured
 * arguments, to rehydrating.
 */
using System;
using System.IO;
using Akka.Event;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using static TORRETO.Dynamo.Management.Storage.Protobuffers.LegacyExperiment.P2D;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using Experiment = TORRETO.Dynamo.Management.Storage.Experiments.Experiment;
using ReportGenerationActor = TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor;
using LogLevel = Akka.Event.LogLevel;

namespace TORRETO.Dynamo.Management.Storage
{
    public static partial class ExperimentStorageActor
    {
        internal sealed partial class RehydrationFailed : FSharpFunc<Exception, Effect<object>>
        {
            /// <summary>
            /// Logs the exception at error level through the actor's logger and returns Ignore
            /// instead of rethrowing, so the exception ends here.
            /// </summary>
            public override Effect<object> Invoke(Exception e)
            {
                // Interpolating the exception calls its ToString, so the logged text carries the
                // exception type, message and stack trace, not just the message.
                string message = $"Failed to rehydrate experiment: {e}";
                ctx.Log.Value.Log(LogLevel.ErrorLevel, message);
                return ActorEffect<object>.Ignore;
            }
        }

        /// <summary>
        /// Completion callback for loading a legacy experiment. It ignores its unit argument and
        /// only writes an info line naming the loaded experiment's id.
        /// </summary>
        internal sealed class LoadingDone : FSharpFunc<Unit, Effect<object>>
        {
            public ExperimentStorageActorArgs args;
            public Logger fileLogger;
            /// <summary>
            /// Of this record only experimentId is read here; the other generic arguments just fix
            /// the record's type to match what the loader supplies.
            /// </summary>
            public LoadLegacyExperimentArgs<int, IActorRef<PresetMsg>, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ExperimentLoadResult>, IActorRef<ReportGenerationActor.ReportDoneMsg>> info;

            internal LoadingDone(ExperimentStorageActorArgs args, Logger fileLogger, LoadLegacyExperimentArgs<int, IActorRef<PresetMsg>, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ExperimentLoadResult>, IActorRef<ReportGenerationActor.ReportDoneMsg>> info)
            {
                this.args = args;
                this.fileLogger = fileLogger;
                this.info = info;
            }

            public override Effect<object> Invoke(Unit unitVar)
            {
                logInfo(args, fileLogger, $"Done Loading experiment with id {info.experimentId}");
                return ActorEffect<object>.Ignore;
            }
        }

        /// <summary>
        /// Predicate true only for an experiment whose Id equals the captured id. For example, with
        /// id 7 it accepts experiments with Id 7 and rejects all others.
        /// </summary>
        internal sealed class HasId : FSharpFunc<Experiment, bool>
        {
            public int id;

            internal HasId(int id)
            {
                this.id = id;
            }

            public override bool Invoke(Experiment experiment)
            {
                return experiment.Id == id;
            }
        }

        /// <summary>
        /// Projects an experiment to its name field. It holds no state, so one shared Instance is
        /// enough and callers need not allocate new objects.
        /// </summary>
        internal sealed class FileNameOf : FSharpFunc<Experiment, string>
        {
            internal FileNameOf()
            {
            }

            public override string Invoke(Experiment e)
            {
                return e.name;
            }

            internal static readonly FileNameOf Instance = new FileNameOf();
        }

        /// <summary>
        /// Effect body that DeleteExperiment runs inside TryWith. An exception thrown by File.Move
        /// or File.Delete here reaches DeleteFailed instead of escaping the actor.
        /// </summary>
        internal sealed class ArchiveExperiment : FSharpFunc<Unit, Effect<object>>
        {
            public ExperimentStorageActorArgs args;
            /// <summary>
            /// Passed unchanged to findFirstAvailableName as the mapping from a candidate name to
            /// its path.
            /// </summary>
            public FSharpFunc<string, string> archiveFilePath;
            public Actor<object> ctx;
            public Experiment experiment;

            internal ArchiveExperiment(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath, Actor<object> ctx, Experiment experiment)
            {
                this.args = args;
                this.archiveFilePath = archiveFilePath;
                this.ctx = ctx;
                this.experiment = experiment;
            }

            public override Effect<object> Invoke(Unit unitVar)
            {
                // The trailing 0 is the starting index for the free-name search, so an existing
                // archive entry with the same name is not overwritten; the returned name, not
                // experiment.name, is what the archived file is stored under.
                string archivedName = DynamoExperimentFile.findFirstAvailableName(archiveFilePath, experiment.name, 0);
                // The source path uses the experiment's own name while the target uses
                // archivedName. When the free-name search has to pick another name, the two file
                // names differ.
                string source = Path.Combine(args.directories.experiments, experiment.name + ".dyno");
                string target = Path.Combine(args.directories.archive, archivedName + ".dyno");
                ctx.Log.Value.Log(LogLevel.DebugLevel, $"Moving {source} -> {target}");
                // File.Move throws if the source file is missing or the target already exists. The
                // effect then stops before the report step, so the PDF is kept whenever the move
                // fails.
                File.Move(source, target);
                // The report is looked up by the experiment's original name in the reports
                // directory, not by the name it was archived under.
                string report = Path.Combine(args.directories.reports, experiment.name + ".pdf");
                // A missing report is not an error: both branches return Ignore, and the only
                // difference is whether a delete happens.
                if (File.Exists(report))
                {
                    ctx.Log.Value.Log(LogLevel.DebugLevel, $"Deleting report: {report}");
                    File.Delete(report);
                    return ActorEffect<object>.Ignore;
                }
                return ActorEffect<object>.Ignore;
            }
        }

        /// <summary>
        /// TryWith handler for a failed delete. It logs the experiment's name and the full
        /// exception text at error level, then returns Ignore so the error goes no further.
        /// </summary>
        internal sealed class DeleteFailed : FSharpFunc<Exception, Effect<object>>
        {
            public Actor<object> ctx;
            public Experiment experiment;

            internal DeleteFailed(Actor<object> ctx, Experiment experiment)
            {
                this.ctx = ctx;
                this.experiment = experiment;
            }

            public override Effect<object> Invoke(Exception e)
            {
                string message = $"Failed to delete experiment {experiment.name}: {e}";
                ctx.Log.Value.Log(LogLevel.ErrorLevel, message);
                return ActorEffect<object>.Ignore;
            }
        }

        /// <summary>
        /// Per-experiment delete step, built once with the shared actor arguments and then applied
        /// to each experiment.
        /// </summary>
        internal sealed class DeleteExperiment : FSharpFunc<Experiment, Effect<object>>
        {
            public ExperimentStorageActorArgs args;
            public FSharpFunc<string, string> archiveFilePath;
            public Actor<object> ctx;

            internal DeleteExperiment(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath, Actor<object> ctx)
            {
                this.args = args;
                this.archiveFilePath = archiveFilePath;
                this.ctx = ctx;
            }

            public override Effect<object> Invoke(Experiment experiment)
            {
                ctx.Log.Value.Log(LogLevel.DebugLevel, $"Deleting experiment {experiment.name}");
                // A fresh ArchiveExperiment and DeleteFailed are built for every call. Each
                // failure is therefore logged under the name of the experiment whose move or
                // report delete actually threw.
                return ComputationExpressions.actor.TryWith<object>(
                    new ArchiveExperiment(args, archiveFilePath, ctx, experiment),
                    new DeleteFailed(ctx, experiment));
            }
        }

        /// <summary>
        /// Predicate that keeps experiments whose Id is not in experimentIds. ListModule.Contains
        /// scans the list linearly on each call, and an empty list keeps every experiment.
        /// </summary>
        internal sealed class NotSelected : FSharpFunc<Experiment, bool>
        {
            public FSharpList<int> experimentIds;

            internal NotSelected(FSharpList<int> experimentIds)
            {
                this.experimentIds = experimentIds;
            }

            public override bool Invoke(Experiment experiment)
            {
                return !ListModule.Contains(experiment.Id, experimentIds);
            }
        }

        internal sealed partial class DeleteSelected : FSharpFunc<Unit, Effect<object>>
        {
            /// <summary>
            /// Holds the same running-behaviour arguments that WithAutoDeleted carries, plus the
            /// ids chosen for deletion and a prebuilt namesStr.
            /// </summary>
            public ExperimentStorageActorArgs args;
            public FSharpFunc<string, string> archiveFilePath;
            public Logger fileLogger;
            public IActorRef<FSharpList<Experiment>> pub;
            public Actor<object> ctx;
            public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;
            public ExperimentStorageState state;
            public FSharpList<int> experimentIds;
            public string namesStr;

            internal DeleteSelected(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath, Logger fileLogger, IActorRef<FSharpList<Experiment>> pub, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, FSharpList<int> experimentIds, string namesStr)
            {
                this.args = args;
                this.archiveFilePath = archiveFilePath;
                this.fileLogger = fileLogger;
                this.pub = pub;
                this.ctx = ctx;
                this.reportStatusActor = reportStatusActor;
                this.state = state;
                this.experimentIds = experimentIds;
                this.namesStr = namesStr;
            }
        }

        /// <summary>
        /// Predicate true when id is in the autoDeletedExps list of the state captured at
        /// construction. A later state that the actor moves to is not seen by this instance.
        /// </summary>
        internal sealed class IsAutoDeleted : FSharpFunc<int, bool>
        {
            public ExperimentStorageState state;

            internal IsAutoDeleted(ExperimentStorageState state)
            {
                this.state = state;
            }

            public override bool Invoke(int id)
            {
                // This is a linear membership test, and duplicates in the list do not change the
                // result.
                return ListModule.Contains(id, state.autoDeletedExps);
            }
        }

        /// <summary>
        /// The id-level counterpart of NotSelected. For example, with experimentIds [1; 2], ids 1
        /// and 2 give false and id 3 gives true.
        /// </summary>
        internal sealed class IsNotSelected : FSharpFunc<int, bool>
        {
            public FSharpList<int> experimentIds;

            internal IsNotSelected(FSharpList<int> experimentIds)
            {
                this.experimentIds = experimentIds;
            }

            public override bool Invoke(int id)
            {
                return !ListModule.Contains(id, experimentIds);
            }
        }

        /// <summary>
        /// Continuation that returns the actor to its running behaviour once a new auto-delete list
        /// has been worked out.
        /// </summary>
        internal sealed class WithAutoDeleted : FSharpFunc<Unit, Effect<object>>
        {
            public ExperimentStorageActorArgs args;
            public FSharpFunc<string, string> archiveFilePath;
            public Logger fileLogger;
            public IActorRef<FSharpList<Experiment>> pub;
            public Actor<object> ctx;
            public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;
            public ExperimentStorageState state;
            /// <summary>
            /// This list replaces state.autoDeletedExps outright rather than being merged with it,
            /// so the caller must pass the complete list.
            /// </summary>
            public FSharpList<int> newAutoDeletedExps;

            internal WithAutoDeleted(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath, Logger fileLogger, IActorRef<FSharpList<Experiment>> pub, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, FSharpList<int> newAutoDeletedExps)
            {
                this.args = args;
                this.archiveFilePath = archiveFilePath;
                this.fileLogger = fileLogger;
                this.pub = pub;
                this.ctx = ctx;
                this.reportStatusActor = reportStatusActor;
                this.state = state;
                this.newAutoDeletedExps = newAutoDeletedExps;
            }

            public override Effect<object> Invoke(Unit unitVar)
            {
                // Only the auto-delete list changes; the rest of the captured state carries over.
                return running(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor,
                    new ExperimentStorageState(state.experimentList, newAutoDeletedExps, state.actions, state.rehydrationActor, state.sizeAsDiameter));
            }
        }

        /// <summary>
        /// Predicate matching the experiment currently being rehydrated, by comparing its Id with
        /// info.experimentId.
        /// </summary>
        internal sealed class IsRehydrated : FSharpFunc<Experiment, bool>
        {
            public ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ReportGenerationActor.ReportDoneMsg>> info;

            internal IsRehydrated(ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ReportGenerationActor.ReportDoneMsg>> info)
            {
                this.info = info;
            }

            public override bool Invoke(Experiment experiment)
            {
                return experiment.Id == info.experimentId;
            }
        }

        /// <summary>
        /// Type function for the rehydrating behaviour. Specialize&lt;T&gt; builds a receive
        /// function for any message type T from one set of captured arguments.
        /// </summary>
        internal sealed class Rehydrating : FSharpTypeFunc
        {
            public ExperimentStorageActorArgs args;
            public Logger fileLogger;
            public Actor<object> ctx;
            public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;
            public ExperimentStorageState state;
            public ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ReportGenerationActor.ReportDoneMsg>> info;
            public LegacyRehydrationInfo rehydrationInfo;
            public Actor<object> measurementsRecvCtx;

            internal Rehydrating(ExperimentStorageActorArgs args, Logger fileLogger, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ReportGenerationActor.ReportDoneMsg>> info, LegacyRehydrationInfo rehydrationInfo, Actor<object> measurementsRecvCtx)
            {
                this.args = args;
                this.fileLogger = fileLogger;
                this.ctx = ctx;
                this.reportStatusActor = reportStatusActor;
                this.state = state;
                this.info = info;
                this.rehydrationInfo = rehydrationInfo;
                this.measurementsRecvCtx = measurementsRecvCtx;
            }

            public override object Specialize<T>()
            {
                // Passes this as owner. The receive function built here reads its arguments from
                // the owner when it runs, not from its own copies.
                return new RehydratingReceive<T>(args, fileLogger, ctx, reportStatusActor, state, info, rehydrationInfo, measurementsRecvCtx, this);
            }
        }

        /// <summary>
        /// Receive function produced by Rehydrating.Specialize. Its fields are filled with the same
        /// values as the owner's, but Invoke reads only through owner.
        /// </summary>
        internal sealed class RehydratingReceive<T> : FSharpFunc<object, Effect<T>>
        {
            public ExperimentStorageActorArgs args;
            public Logger fileLogger;
            public Actor<object> ctx;
            public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;
            public ExperimentStorageState state;
            public ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ReportGenerationActor.ReportDoneMsg>> info;
            public LegacyRehydrationInfo rehydrationInfo;
            public Actor<object> measurementsRecvCtx;
            public Rehydrating owner;

            internal RehydratingReceive(ExperimentStorageActorArgs args, Logger fileLogger, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ReportGenerationActor.ReportDoneMsg>> info, LegacyRehydrationInfo rehydrationInfo, Actor<object> measurementsRecvCtx, Rehydrating owner)
            {
                this.args = args;
                this.fileLogger = fileLogger;
                this.ctx = ctx;
                this.reportStatusActor = reportStatusActor;
                this.state = state;
                this.info = info;
                this.rehydrationInfo = rehydrationInfo;
                this.measurementsRecvCtx = measurementsRecvCtx;
                this.owner = owner;
            }

            public override Effect<T> Invoke(object msg)
            {
                // Every argument to rehydrating is taken from owner, so only the Rehydrating
                // instance's fields decide what the next message sees.
                Rehydrating source = owner;
                return rehydrating<T>(source.args, source.fileLogger, source.ctx, source.reportStatusActor, source.state, source.info, source.rehydrationInfo, source.measurementsRecvCtx, msg);
            }
        }

        /// <summary>
        /// Does the same forwarding to rehydrating, but uses its own captured fields and a message
        /// already typed as T, with no owner in between.
        /// </summary>
        internal sealed class RehydratingContinue<T> : FSharpFunc<T, Effect<T>>
        {
            public ExperimentStorageActorArgs args;
            public Logger fileLogger;
            public Actor<object> ctx;
            public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;
            public ExperimentStorageState state;
            public ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ReportGenerationActor.ReportDoneMsg>> info;
            public LegacyRehydrationInfo rehydrationInfo;
            public Actor<object> measurementsRecvCtx;

            internal RehydratingContinue(ExperimentStorageActorArgs args, Logger fileLogger, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ReportGenerationActor.ReportDoneMsg>> info, LegacyRehydrationInfo rehydrationInfo, Actor<object> measurementsRecvCtx)
            {
                this.args = args;
                this.fileLogger = fileLogger;
                this.ctx = ctx;
                this.reportStatusActor = reportStatusActor;
                this.state = state;
                this.info = info;
                this.rehydrationInfo = rehydrationInfo;
                this.measurementsRecvCtx = measurementsRecvCtx;
            }

            public override Effect<T> Invoke(T msg)
            {
                // Each call hands the unchanged captured arguments to rehydrating with the new
                // message. The state only changes if rehydrating returns a different behaviour.
                return rehydrating<T>(args, fileLogger, ctx, reportStatusActor, state, info, rehydrationInfo, measurementsRecvCtx, msg);
            }
        }

        /// <summary>
        /// Type function for the rehydration stash receive. Its constructor takes fileLogger last,
        /// unlike Rehydrating, so positional calls must follow this order.
        /// </summary>
        internal sealed class RehydratingStash : FSharpTypeFunc
        {
            public ExperimentStorageActorArgs args;
            public Actor<object> ctx;
            public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;
            public ExperimentStorageState state;
            public ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ReportGenerationActor.ReportDoneMsg>> info;
            public LegacyRehydrationInfo rehydrationInfo;
            public Actor<object> measurementsRecvCtx;
            public Logger fileLogger;

            internal RehydratingStash(ExperimentStorageActorArgs args, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ReportGenerationActor.ReportDoneMsg>> info, LegacyRehydrationInfo rehydrationInfo, Actor<object> measurementsRecvCtx, Logger fileLogger)
            {
                this.args = args;
                this.ctx = ctx;
                this.reportStatusActor = reportStatusActor;
                this.state = state;
                this.info = info;
                this.rehydrationInfo = rehydrationInfo;
                this.measurementsRecvCtx = measurementsRecvCtx;
                this.fileLogger = fileLogger;
            }

            public override object Specialize<T>()
            {
                // Builds RehydratingStashReceive<T> with this as owner, following the same pattern
                // as Rehydrating.Specialize.
                return new RehydratingStashReceive<T>(args, ctx, reportStatusActor, state, info, rehydrationInfo, measurementsRecvCtx, fileLogger, this);
            }
        }
    }
}
