/*
 * Holds the experiment storage actor's steps as F# function objects: each class takes its values
 * through its constructor and does its work in Invoke, returning an Akkling effect.
 * StartMeasurementsReceive builds a receive loop for a measurements context and switches to it,
 * and MeasurementsReceiveHandler passes each message, with the loop's captured values, to
 * HandleMeasurementsMessage. WriteUpdatedExperiment writes the updated experiment list under the
 * experiment's name with failures logged, then continues with AfterExperimentWritten. The delete,
 * write and detail-update failure handlers log the error and return Ignore. ReportStatus spawns
 * the report status child actor and runs its receive step.
 */
namespace TORRETO.Dynamo.Management.Storage {
    using System;
    using System.IO;
    using Akka.Event;
    using Akkling;
    using Google.Protobuf;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using NLog;
    using LogLevel = Akka.Event.LogLevel;
    using TORRETO.Dynamo.Management.ReportGeneration;
    using TORRETO.Dynamo.Management.Storage.Protobuffers;
    using TORRETO.Dynamo.ProtocolBuffers.Experiment;
    using LegacyExperiment = TORRETO.Dynamo.Management.Storage.Protobuffers.LegacyExperiment;
    using TORRETO.DynamoCore.Instrument.Control;
    using static Akkling.Actors;
    using static Akkling.ActorRefs;
    using ExperimentUpdate = ExperimentRehydrationInfo<string, int, string, string, Microsoft.FSharp.Core.FSharpOption<Akkling.ActorRefs.IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, Akkling.ActorRefs.IActorRef<TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportDoneMsg>>;

    public static partial class ExperimentStorageActor {

        /// <summary>
        /// Message handler for the measurements receive behavior; it carries the full set of values
        /// HandleMeasurementsMessage needs, plus the receive loop it was built for.
        /// </summary>
        internal sealed class MeasurementsReceiveHandler<T> : FSharpFunc<object, Effect<T>> {
            public ExperimentStorageActorArgs args;
            public Actor<object> ctx;
            public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;
            public ExperimentStorageState state;
            public ExperimentUpdate info;
            public LegacyExperiment.P2D.LegacyRehydrationInfo rehydrationInfo;
            public Actor<object> measurementsRecvCtx;
            public Logger fileLogger;
            public MeasurementsReceiveLoop receiveLoop;

            internal MeasurementsReceiveHandler(ExperimentStorageActorArgs args, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentUpdate info, LegacyExperiment.P2D.LegacyRehydrationInfo rehydrationInfo, Actor<object> measurementsRecvCtx, Logger fileLogger, MeasurementsReceiveLoop receiveLoop) {
                this.args = args;
                this.ctx = ctx;
                this.reportStatusActor = reportStatusActor;
                this.state = state;
                this.info = info;
                this.rehydrationInfo = rehydrationInfo;
                this.measurementsRecvCtx = measurementsRecvCtx;
                this.fileLogger = fileLogger;
                this.receiveLoop = receiveLoop;
            }

            /// <summary>
            /// Every argument is read from the held receive loop rather than from this handler's
            /// own fields, so the loop's values are the ones that reach HandleMeasurementsMessage.
            /// </summary>
            public override Effect<T> Invoke(object msg) {
                MeasurementsReceiveLoop loop = receiveLoop;
                return HandleMeasurementsMessage<T>(loop.args, loop.fileLogger, loop.ctx, loop.reportStatusActor, loop.state, loop.info, loop.rehydrationInfo, loop.measurementsRecvCtx, msg);
            }
        }

        /// <summary>
        /// Runs once a measurements receive context exists and puts that context together with the
        /// values captured here into a receive loop.
        /// </summary>
        internal sealed class StartMeasurementsReceive : FSharpFunc<Actor<object>, Effect<object>> {
            public ExperimentStorageActorArgs args;
            public Logger fileLogger;
            public Actor<object> ctx;
            public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;
            public ExperimentStorageState state;
            public ExperimentUpdate info;
            public LegacyExperiment.P2D.LegacyRehydrationInfo rehydrationInfo;

            internal StartMeasurementsReceive(ExperimentStorageActorArgs args, Logger fileLogger, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentUpdate info, LegacyExperiment.P2D.LegacyRehydrationInfo rehydrationInfo) {
                this.args = args;
                this.fileLogger = fileLogger;
                this.ctx = ctx;
                this.reportStatusActor = reportStatusActor;
                this.state = state;
                this.info = info;
                this.rehydrationInfo = rehydrationInfo;
            }

            /// <summary>
            /// The measurements context arrives only as the Invoke argument, so the loop is built
            /// here rather than in the constructor.
            /// </summary>
            public override Effect<object> Invoke(Actor<object> measurementsRecvCtx) {
                var receiveLoop = new MeasurementsReceiveLoop(args, ctx, reportStatusActor, state, info, rehydrationInfo, measurementsRecvCtx, fileLogger);
                // Become swaps the actor's behavior for the loop's object-typed handler; the cast
                // is needed because Become takes an FSharpFunc from object to Effect of object.
                return new Become<object>((FSharpFunc<object, Effect<object>>)receiveLoop.Specialize<object>());
            }
        }

        /// <summary>
        /// Deletes the experiment file at the captured path when invoked with unit; it is shaped to
        /// be the guarded body of a try-with effect, with a failure handler such as
        /// LogDeleteFailure.
        /// </summary>
        internal sealed class DeleteOldExperimentFile : FSharpFunc<Unit, Effect<object>> {
            public string oldPath;

            internal DeleteOldExperimentFile(string oldPath) {
                this.oldPath = oldPath;
            }

            public override Effect<object> Invoke(Unit unitVar) {
                // File.Delete does not throw when the file is absent, but it does throw for a
                // missing directory, an invalid path or a locked file, and those exceptions reach
                // whatever handler guards this step.
                File.Delete(oldPath);
                return ActorEffect<object>.Ignore;
            }
        }

        /// <summary>
        /// Failure handler for a file delete; it keeps the actor running by logging instead of
        /// rethrowing.
        /// </summary>
        internal sealed class LogDeleteFailure : FSharpFunc<Exception, Effect<object>> {
            public Actor<object> ctx;
            public string oldPath;

            internal LogDeleteFailure(Actor<object> ctx, string oldPath) {
                this.ctx = ctx;
                this.oldPath = oldPath;
            }

            public override Effect<object> Invoke(Exception err) {
                string message = $"Error Delting old experiment file '{oldPath}' : {err}";
                // Logs at error level through the actor's own logger, with the path and the full
                // exception text, then returns Ignore so the behavior stays unchanged.
                ctx.Log.Value.Log(LogLevel.ErrorLevel, message);
                return ActorEffect<object>.Ignore;
            }
        }

        /// <summary>
        /// Writes the whole protobuf experiment list to the captured path as one file.
        /// </summary>
        internal sealed class WriteExperimentFile : FSharpFunc<Unit, Effect<object>> {
            public LegacyExperimentList updatedPbExperimentList;
            public string newPath;

            internal WriteExperimentFile(LegacyExperimentList updatedPbExperimentList, string newPath) {
                this.updatedPbExperimentList = updatedPbExperimentList;
                this.newPath = newPath;
            }

            public override Effect<object> Invoke(Unit unitVar) {
                // ToByteArray serializes the complete list in memory, and WriteAllBytes creates
                // the file or replaces an existing one, so the file ends up holding only this
                // list.
                File.WriteAllBytes(newPath, updatedPbExperimentList.ToByteArray());
                return ActorEffect<object>.Ignore;
            }
        }

        /// <summary>
        /// Failure handler for the experiment file write, paired with WriteExperimentFile in
        /// WriteUpdatedExperiment.
        /// </summary>
        internal sealed class LogWriteFailure : FSharpFunc<Exception, Effect<object>> {
            public Actor<object> ctx;
            public string newPath;

            internal LogWriteFailure(Actor<object> ctx, string newPath) {
                this.ctx = ctx;
                this.newPath = newPath;
            }

            public override Effect<object> Invoke(Exception err) {
                // The message holds the target path and the exception, which tells a reader which
                // name the write was attempted under.
                string message = $"Error writing experiment to {newPath}: {err}";
                ctx.Log.Value.Log(LogLevel.ErrorLevel, message);
                return ActorEffect<object>.Ignore;
            }
        }

        /// <summary>
        /// Mapping function that captures the update and is applied to one experiment at a time.
        /// </summary>
        internal sealed class RenameExperiment : FSharpFunc<Experiments.Experiment, Experiments.Experiment> {
            public ExperimentUpdate info;

            internal RenameExperiment(ExperimentUpdate info) {
                this.info = info;
            }

            public override Experiments.Experiment Invoke(Experiments.Experiment experiment) {
                // Only the experiment whose id matches the update is rebuilt, with the new name
                // and its id, date, instrument type and workflow kept; every other experiment is
                // returned unchanged, so mapping this over a list renames at most the matching
                // entries.
                if (experiment.Id == info.experimentId) {
                    return new Experiments.Experiment(experiment.Id, info.name, experiment.date, experiment.instrumentType, experiment.workflow);
                }
                return experiment;
            }
        }

        internal sealed partial class AfterExperimentWritten : FSharpFunc<Unit, Effect<object>> {
            public ExperimentStorageActorArgs args;
            public FSharpFunc<string, string> archiveFilePath;
            public Logger fileLogger;
            public IActorRef<FSharpList<Experiments.Experiment>> pub;
            public Actor<object> ctx;
            public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;
            public ExperimentStorageState state;
            public ExperimentUpdate info;
            public InstrumentActions.Actions actions;
            public LegacyExperiment.P2D.LegacyRehydrationInfo rehydrationInfo;
            public IActorRef<object> recv;

            /// <summary>
            /// Captures the values needed by the step that follows a successful or handled
            /// experiment file write, including the archive path function, the publisher of
            /// experiment lists, instrument actions and the receiver actor.
            /// </summary>
            internal AfterExperimentWritten(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath, Logger fileLogger, IActorRef<FSharpList<Experiments.Experiment>> pub, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentUpdate info, InstrumentActions.Actions actions, LegacyExperiment.P2D.LegacyRehydrationInfo rehydrationInfo, IActorRef<object> recv) {
                this.args = args;
                this.archiveFilePath = archiveFilePath;
                this.fileLogger = fileLogger;
                this.pub = pub;
                this.ctx = ctx;
                this.reportStatusActor = reportStatusActor;
                this.state = state;
                this.info = info;
                this.actions = actions;
                this.rehydrationInfo = rehydrationInfo;
                this.recv = recv;
            }
        }

        /// <summary>
        /// Writes the updated experiment list for the renamed experiment and then moves on to the
        /// after-write step, all as one combined effect.
        /// </summary>
        internal sealed class WriteUpdatedExperiment : FSharpFunc<Unit, Effect<object>> {
            public ExperimentStorageActorArgs args;
            public FSharpFunc<string, string> archiveFilePath;
            public Logger fileLogger;
            public IActorRef<FSharpList<Experiments.Experiment>> pub;
            public Actor<object> ctx;
            public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;
            public ExperimentStorageState state;
            public ExperimentUpdate info;
            public InstrumentActions.Actions actions;
            public LegacyExperimentList updatedPbExperimentList;
            public LegacyExperiment.P2D.LegacyRehydrationInfo rehydrationInfo;
            public IActorRef<object> recv;

            internal WriteUpdatedExperiment(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath, Logger fileLogger, IActorRef<FSharpList<Experiments.Experiment>> pub, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentUpdate info, InstrumentActions.Actions actions, LegacyExperimentList updatedPbExperimentList, LegacyExperiment.P2D.LegacyRehydrationInfo rehydrationInfo, IActorRef<object> recv) {
                this.args = args;
                this.archiveFilePath = archiveFilePath;
                this.fileLogger = fileLogger;
                this.pub = pub;
                this.ctx = ctx;
                this.reportStatusActor = reportStatusActor;
                this.state = state;
                this.info = info;
                this.actions = actions;
                this.updatedPbExperimentList = updatedPbExperimentList;
                this.rehydrationInfo = rehydrationInfo;
                this.recv = recv;
            }

            public override Effect<object> Invoke(Unit unitVar) {
                // The file name is the experiment's new name plus the .dyno extension inside the
                // experiments directory; for a name of Run A the path is the experiments directory
                // joined with Run A.dyno.
                string newPath = Path.Combine(args.directories.experiments, string.Concat(info.name, ".dyno"));
                // The write is wrapped in TryWith so an IO exception goes to LogWriteFailure,
                // which logs and returns Ignore instead of propagating; Combine then chains that
                // guarded write with AfterExperimentWritten, which receives the same captured
                // values except the list itself.
                return ComputationExpressions.actor.Combine<object>(
                    ComputationExpressions.actor.TryWith<object>(
                        new WriteExperimentFile(updatedPbExperimentList, newPath),
                        new LogWriteFailure(ctx, newPath)),
                    new AfterExperimentWritten(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state, info, actions, rehydrationInfo, recv));
            }
        }

        internal sealed partial class UpdateExperimentDetails : FSharpFunc<Unit, Effect<object>> {
            /// <summary>
            /// Captures the values used when updating an experiment's name, operator and comments,
            /// along with the experiment being updated.
            /// </summary>
            public ExperimentStorageActorArgs args;
            public FSharpFunc<string, string> archiveFilePath;
            public Logger fileLogger;
            public IActorRef<FSharpList<Experiments.Experiment>> pub;
            public Actor<object> ctx;
            public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;
            public ExperimentStorageState state;
            public ExperimentUpdate info;
            public Experiments.Experiment experiment;

            internal UpdateExperimentDetails(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath, Logger fileLogger, IActorRef<FSharpList<Experiments.Experiment>> pub, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentUpdate info, Experiments.Experiment experiment) {
                this.args = args;
                this.archiveFilePath = archiveFilePath;
                this.fileLogger = fileLogger;
                this.pub = pub;
                this.ctx = ctx;
                this.reportStatusActor = reportStatusActor;
                this.state = state;
                this.info = info;
                this.experiment = experiment;
            }
        }

        /// <summary>
        /// Failure handler for updating an experiment's name, operator and comments; it records the
        /// failure in two logs.
        /// </summary>
        internal sealed class LogUpdateDetailsFailure : FSharpFunc<Exception, Effect<object>> {
            public ExperimentStorageActorArgs args;
            public Logger fileLogger;
            public Actor<object> ctx;
            public ExperimentUpdate info;

            internal LogUpdateDetailsFailure(ExperimentStorageActorArgs args, Logger fileLogger, Actor<object> ctx, ExperimentUpdate info) {
                this.args = args;
                this.fileLogger = fileLogger;
                this.ctx = ctx;
                this.info = info;
            }

            public override Effect<object> Invoke(Exception e) {
                // The file log gets a short line naming the experiment by its update name, without
                // exception detail.
                LogFileMessage(args, fileLogger, $"Failed Updating name, operator, and comments for experiment {info.name}");
                string message = $"Failed to update experiment with new name, operator, and comments: {e}";
                // The actor log gets the full exception at error level; returning Ignore
                // afterwards leaves the behavior as it was, so the actor keeps handling later
                // messages.
                ctx.Log.Value.Log(LogLevel.ErrorLevel, message);
                return ActorEffect<object>.Ignore;
            }
        }

        internal sealed partial class ExperimentStorageBehavior : FSharpFunc<Actor<object>, Effect<object>> {
            /// <summary>
            /// Holds the values the storage actor's behavior is built from: the actor arguments,
            /// the function that maps a file path to its archive path, the file logger and the
            /// publisher of experiment lists.
            /// </summary>
            public ExperimentStorageActorArgs args;
            public FSharpFunc<string, string> archiveFilePath;
            public Logger fileLogger;
            public IActorRef<FSharpList<Experiments.Experiment>> pub;

            internal ExperimentStorageBehavior(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath, Logger fileLogger, IActorRef<FSharpList<Experiments.Experiment>> pub) {
                this.args = args;
                this.archiveFilePath = archiveFilePath;
                this.fileLogger = fileLogger;
                this.pub = pub;
            }
        }

        internal static partial class ReportStatus {
            /// <summary>
            /// One receive step: waits for the next report status message and hands it, together
            /// with the current state, to ReportStatusHandler.
            /// </summary>
            internal static Effect<ReportGenerationActor.ReportStatusMsg> loop(Actor<ReportGenerationActor.ReportStatusMsg> ctx, ReportState state) {
                // ctx.Receive suspends the actor until the next message arrives, and Bind passes
                // that message to a ReportStatusHandler built with this context and state.
                return ComputationExpressions.actor.Bind<ReportGenerationActor.ReportStatusMsg>(ctx.Receive(), new ReportStatusHandler(ctx, state));
            }

            /// <summary>
            /// Spawns the report status actor as a child of the given parent, with
            /// ReportStatusBehavior as its behavior.
            /// </summary>
            internal static IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor(Akka.Actor.IActorRefFactory parent) {
                // The child name is fixed, and Akka requires sibling names to be unique, so
                // calling this twice with the same parent while the first child is alive throws an
                // invalid actor name error.
                return Akkling.Spawn.spawn<ReportGenerationActor.ReportStatusMsg>(
                    parent,
                    "report-status-actor",
                    Akkling.Props.Props<ReportGenerationActor.ReportStatusMsg>.Create<FunActor<ReportGenerationActor.ReportStatusMsg>, Actor<ReportGenerationActor.ReportStatusMsg>, ReportGenerationActor.ReportStatusMsg>(ReportStatusBehavior.Instance));
            }
        }
    }
}
