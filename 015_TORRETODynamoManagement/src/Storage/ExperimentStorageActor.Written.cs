// Members of the experiment storage actor that its callers use but no file of the repo holds,
// written from the callers (see README): the anonymous records its messages carry, the debugger
// views of the message cases, the message handlers and the receive loops.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Google.Protobuf;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

/// <summary>{| date; idRecv; instrumentType; name; workflow |} of an experiment file to add.</summary>
[Serializable]
public sealed class AddExperimentFileArgs<TDate, TIdRecv, TInstrumentType, TName, TWorkflow> : TORRETO.Dynamo.Management.AnonymousRecord
{
    public AddExperimentFileArgs(TDate date, TIdRecv idRecv, TInstrumentType instrumentType, TName name, TWorkflow workflow) { this.date = date; this.idRecv = idRecv; this.instrumentType = instrumentType; this.name = name; this.workflow = workflow; }
    public TDate date { get; }
    public TIdRecv idRecv { get; }
    public TInstrumentType instrumentType { get; }
    public TName name { get; }
    public TWorkflow workflow { get; }
    /// <summary>
    /// Fields follows the record's alphabetical field order, as in the constructor; keep that order
    /// when a field is added.
    /// </summary>
    protected override object[] Fields => new object[] { date, idRecv, instrumentType, name, workflow };
}

/// <summary>{| idRecv; instInfo; measurements; name; reportRecv; userParameters |} of a legacy experiment file to write.</summary>
[Serializable]
public sealed class GenerateExperimentFileArgs<TIdRecv, TInstInfo, TMeasurements, TName, TReportRecv, TUserParameters> : TORRETO.Dynamo.Management.AnonymousRecord
{
    public GenerateExperimentFileArgs(TIdRecv idRecv, TInstInfo instInfo, TMeasurements measurements, TName name, TReportRecv reportRecv, TUserParameters userParameters) { this.idRecv = idRecv; this.instInfo = instInfo; this.measurements = measurements; this.name = name; this.reportRecv = reportRecv; this.userParameters = userParameters; }
    public TIdRecv idRecv { get; }
    public TInstInfo instInfo { get; }
    public TMeasurements measurements { get; }
    public TName name { get; }
    public TReportRecv reportRecv { get; }
    public TUserParameters userParameters { get; }
    protected override object[] Fields => new object[] { idRecv, instInfo, measurements, name, reportRecv, userParameters };
}

/// <summary>{| experimentId; presetRecv; progressRecv; recv; reportRecv |} of a legacy experiment to load.</summary>
[Serializable]
public sealed class LoadLegacyExperimentArgs<TExperimentId, TPresetRecv, TProgressRecv, TRecv, TReportRecv> : TORRETO.Dynamo.Management.AnonymousRecord
{
    public LoadLegacyExperimentArgs(TExperimentId experimentId, TPresetRecv presetRecv, TProgressRecv progressRecv, TRecv recv, TReportRecv reportRecv) { this.experimentId = experimentId; this.presetRecv = presetRecv; this.progressRecv = progressRecv; this.recv = recv; this.reportRecv = reportRecv; }
    public TExperimentId experimentId { get; }
    public TPresetRecv presetRecv { get; }
    public TProgressRecv progressRecv { get; }
    public TRecv recv { get; }
    public TReportRecv reportRecv { get; }
    protected override object[] Fields => new object[] { experimentId, presetRecv, progressRecv, recv, reportRecv };
}

/// <summary>{| comments; experimentId; name; operator; progressRecv; reportRecv |} of an experiment whose details change.</summary>
[Serializable]
public sealed class ExperimentRehydrationInfo<TComments, TExperimentId, TName, TOperator, TProgressRecv, TReportRecv> : TORRETO.Dynamo.Management.AnonymousRecord
{
    public ExperimentRehydrationInfo(TComments comments, TExperimentId experimentId, TName name, TOperator @operator, TProgressRecv progressRecv, TReportRecv reportRecv) { this.comments = comments; this.experimentId = experimentId; this.name = name; this.@operator = @operator; this.progressRecv = progressRecv; this.reportRecv = reportRecv; }
    public TComments comments { get; }
    public TExperimentId experimentId { get; }
    public TName name { get; }
    public TOperator @operator { get; }
    public TProgressRecv progressRecv { get; }
    public TReportRecv reportRecv { get; }
    protected override object[] Fields => new object[] { comments, experimentId, name, @operator, progressRecv, reportRecv };
}

namespace TORRETO.Dynamo.Management.Storage
{
    using Akka.Event;
    using static Akkling.ActorRefs;
    using static Akkling.Actors;
    using static TORRETO.AkkaUtilities.PubSub;
    using NLog;
    using LogLevel = Akka.Event.LogLevel;
    using Protobuffers;
    using Experiment = Experiments.Experiment;
    using Measurement = TORRETO.DynamoCore.Common.Measurements.Measurement;
    using InstrumentMsg = TORRETO.Dynamo.Management.Types.InstrumentMsg;
    using ExportSettings = TORRETO.Dynamo.Management.XML.Config.ExportSettings;
    using LegacyExperimentList = TORRETO.Dynamo.ProtocolBuffers.Experiment.LegacyExperimentList;
    using LegacyRehydrationInfo = Protobuffers.LegacyExperiment.P2D.LegacyRehydrationInfo;
    using ReportGenerationActor = TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor;
    using ResultsRehydrationProgress = ResultsRehydrationActor.ResultsRehydrationProgress;
    using ReportDoneMsg = TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportDoneMsg;
    using ExperimentUpdate = ExperimentRehydrationInfo<string, int, string, string, FSharpOption<Akkling.ActorRefs.IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, Akkling.ActorRefs.IActorRef<TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportDoneMsg>>;
    using LoadInfo = LoadLegacyExperimentArgs<int, Akkling.ActorRefs.IActorRef<ExperimentStorageActor.PresetMsg>, FSharpOption<Akkling.ActorRefs.IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, Akkling.ActorRefs.IActorRef<ExperimentStorageActor.ExperimentLoadResult>, Akkling.ActorRefs.IActorRef<TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportDoneMsg>>;
    using GenerateInfo = GenerateExperimentFileArgs<Akkling.ActorRefs.IActorRef<ExperimentStorageActor.ExperimentIdMsg>, TORRETO.DynamoCore.Instrument.Info.Types.InstrumentInfo, FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement>, string, Akkling.ActorRefs.IActorRef<TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportDoneMsg>, TORRETO.DynamoCore.Common.UserParameters.CuvetteUserParameters>;

    public static partial class ExperimentStorageActor
    {
        /// <summary>
        /// LegacyPreset ordering after id and name (c is the name comparison): date, then workflow,
        /// user parameters and wavelength class by the F# generic comparison.
        /// </summary>
        internal static int sa(LegacyPreset x, LegacyPreset y, int c, object _) =>
            c != 0 ? c : sb(LanguagePrimitives.GenericComparer, x, y, null, false);

        internal static int sb(System.Collections.IComparer comp, LegacyPreset x, LegacyPreset y, object _, bool byName = true)
        {
            // byName is false when called from sa, which already holds the name comparison in c.
            // Ordinal comparison keeps the order independent of culture.
            int c = byName ? string.CompareOrdinal(x.sz, y.sz) : 0;
            // Each later key is compared only while all earlier ones are equal; the first nonzero
            // result decides.
            if (c == 0) c = x.ta.CompareTo(y.ta);
            if (c == 0) c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x.tb, y.tb);
            if (c == 0) c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x.tc, y.tc);
            if (c == 0) c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, x.td, y.td);
            return c;
        }

        internal sealed partial class RehydrationFailed
        {
            public Actor<object> ctx;
            internal RehydrationFailed(Actor<object> ctx) { this.ctx = ctx; }
        }

        /// <summary>
        /// The workflow a cuvette experiment ran, from its SLS and ELS parameters (as the legacy
        /// files' workflow is read): ELS without SLS is Els, particle concentration with ELS is
        /// ElsAndParticleConcentration, molar mass (with or without particle concentration) is
        /// MolarMass, no SLS and no ELS is Size.
        /// </summary>
        internal static TORRETO.DynamoCore.Common.UserParameters.Workflow translateWorkflowFromSlsAndEls<T>(TORRETO.DynamoCore.Common.UserParameters.SlsParameters sls, FSharpOption<T> els)
        {
            // An F# option None is null, so a non-null els means ELS parameters are present.
            bool hasEls = els != null;
            // Particle concentration is checked first. ELS turns it into
            // ElsAndParticleConcentration.
            if (sls.IsParticleConcentration)
                return hasEls ? TORRETO.DynamoCore.Common.UserParameters.Workflow.ElsAndParticleConcentration : TORRETO.DynamoCore.Common.UserParameters.Workflow.ParticleConcentration;
            // Molar mass gives MolarMass whether or not ELS is present.
            if (sls.IsMolarMass || sls.IsMolarMassAndParticleConcentration)
                return TORRETO.DynamoCore.Common.UserParameters.Workflow.MolarMass;
            // ELS decides between Els and Size only when the SLS parameters are neither particle
            // concentration nor molar mass.
            return hasEls ? TORRETO.DynamoCore.Common.UserParameters.Workflow.Els : TORRETO.DynamoCore.Common.UserParameters.Workflow.Size;
        }

        internal static void logInfo(ExperimentStorageActorArgs args, Logger fileLogger, string message) => fileLogger.Info(message);

        internal static void LogFileMessage(ExperimentStorageActorArgs args, Logger fileLogger, string message) => fileLogger.Info(message);

        /// <summary>
        /// Failures are only logged at error level. The requester gets no answer.
        /// </summary>
        internal static void ReportFailure(ExperimentStorageActorArgs args, Logger fileLogger, string message) => fileLogger.Error(message);

        /// <summary>
        /// The file of an experiment is always its name plus ".dyno" in the experiments folder:
        /// name "run1" is run1.dyno there. Renaming an experiment moves its file to keep this true.
        /// </summary>
        private static string experimentPath(ExperimentStorageActorArgs args, string name) => Path.Combine(args.directories.experiments, name + ".dyno");

        /// <summary>
        /// The state is immutable; each change builds a new state with one field replaced.
        /// </summary>
        private static ExperimentStorageState withExperiments(ExperimentStorageState state, FSharpList<Experiment> experiments) =>
            new ExperimentStorageState(experiments, state.autoDeletedExps, state.actions, state.rehydrationActor, state.sizeAsDiameter);

        private static ExperimentStorageState withRehydrationActor(ExperimentStorageState state, FSharpOption<IActorRef<object>> rehydrationActor) =>
            new ExperimentStorageState(state.experimentList, state.autoDeletedExps, state.actions, rehydrationActor, state.sizeAsDiameter);

        /// <summary>
        /// The next free experiment id: one more than the largest id in use.
        /// </summary>
        private static int nextId(ExperimentStorageState state) =>
            state.experimentList.IsEmpty ? 0 : state.experimentList.Max(e => e.Id) + 1;

        /// <summary>
        /// The meta information of an experiment file: a file the experiment saving actor wrote
        /// (a database holding the experiment information), else a legacy protobuf file. Files
        /// that are neither are left out.
        /// </summary>
        internal static FSharpOption<ExperimentFileMetaInfo> tryReadExperimentFileMetaInfo(ExperimentStorageActorArgs args, string experimentFile)
        {
            var logger = LogManager.GetLogger("TORRETO.Dynamo.Management.Storage.ExperimentStorageActor.tryReadExperimentFileMetaInfo");
            try
            {
                // LiteDB cuts a file that is no database even when it opens it read-only: only its own files are opened.
                if (!isLiteDbFile(experimentFile)) return tryParseLegacyExperimentFile(experimentFile);
                // The second argument is true here and in loadExperiment, which only read.
                // UpdateExperimentDetails, which writes the info back, passes false.
                using (var db = args.getDynamoDatabase.Invoke(experimentFile).Invoke(true))
                using (var cts = new System.Threading.CancellationTokenSource())
                {
                    // .Result blocks the actor until the read completes. The token source is never
                    // cancelled in these methods.
                    var expInfo = db.ExperimentInfos.GetExperimentInfo(cts.Token).Result;
                    // A failed read is passed on as null rather than thrown.
                    var rehydrationInfo = tryParseLegacyExperimentInfo(expInfo.IsOk ? expInfo.ResultValue : null);
                    // When the stored experiment info doesn't parse, control leaves the using
                    // blocks and the file is tried as a legacy protobuf file at the end.
                    if (rehydrationInfo.IsOk)
                    {
                        var metaInfo = tryParseNextGenExperimentInfo(experimentFile, db, cts, rehydrationInfo.ResultValue);
                        // A database whose meta info doesn't parse returns None here, with no
                        // legacy fallback, so it is left out of the list.
                        return metaInfo.IsOk ? metaInfo.ResultValue : null;
                    }
                }
            }
            catch (Exception e)
            {
                // Debug level, because files that are not experiment databases are expected in the
                // folder.
                logger.Debug($"{experimentFile} is not an experiment database: {e.Message}");
            }
            // Reached after an exception, and after a database whose experiment info doesn't
            // parse.
            return tryParseLegacyExperimentFile(experimentFile);
        }

        /// <summary>A LiteDB file has "** This is a LiteDB file **" at byte 32 of its header page.</summary>
        public static bool isLiteDbFile(string file)
        {
            const string headerInfo = "** This is a LiteDB file **";
            // The buffer holds the 32 bytes before the marker plus the marker: 32 + 27 = 59 bytes.
            var header = new byte[32 + headerInfo.Length];
            using (var stream = File.OpenRead(file))
            {
                // With throwOnEndOfStream false, a file shorter than 59 bytes returns a smaller
                // count and is not taken as LiteDB, instead of throwing.
                return stream.ReadAtLeast(header, header.Length, false) == header.Length
                    && System.Text.Encoding.ASCII.GetString(header, 32, headerInfo.Length) == headerInfo;
            }
        }

        /// <summary>
        /// The experiments of the experiments folder, oldest first, numbered in that order.
        /// </summary>
        internal static FSharpList<Experiment> loadExperiments(ExperimentStorageActorArgs args)
        {
            // Creating the folder first keeps GetFiles from throwing on a first start.
            Directory.CreateDirectory(args.directories.experiments);
            // Files whose meta info can't be read are dropped without an entry in the list.
            var metaInfos = Directory.GetFiles(args.directories.experiments, "*.dyno")
                .Select(file => tryReadExperimentFileMetaInfo(args, file))
                .Where(info => info != null)
                .Select(info => info.Value)
                .OrderBy(TimestampOf.Instance.Invoke);
            // The index after sorting by timestamp goes to ToExperiment. It depends on which files
            // are in the folder at this start, so the same file can get a different index on
            // another start.
            return ListModule.OfSeq(metaInfos.Select((info, index) => ToExperiment.Instance.Invoke(index, info)));
        }

        internal static ExperimentFileMetaInfo legacyExperimentFileMetaInfo(string experimentFile, LegacyExperimentList experimentList, DateTime createdTimestamp) =>
            new ExperimentFileMetaInfo(experimentFile, LegacyParameters.P2D.extractLegacyWorkflow(experimentList), Protobuffers.Instrument.P2D.extractInstrumentType(experimentList.Instrument.InstrumentType), createdTimestamp);

        /// <summary>
        /// ParseExact throws a FormatException for any timestamp not in exactly this form. None
        /// gives None.
        /// </summary>
        internal static FSharpOption<DateTime> tryGetMeasurementTimestamp(FSharpOption<TORRETO.Dynamo.ProtocolBuffers.Measurement.Measurement> measurement) =>
            measurement == null ? null : FSharpOption<DateTime>.Some(DateTime.ParseExact(measurement.Value.Timestamp, "yyyyMMddTHHmmss", System.Globalization.CultureInfo.InvariantCulture));

        /// <summary>
        /// The report request of an experiment; its status goes to the report status actor, which
        /// answers reportRecv once all reports of the experiment are done.
        /// </summary>
        private static void generateReport(ExperimentStorageActorArgs args, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, int experimentId, string name, FSharpList<Measurement> measurements, LegacyRehydrationInfo info, IActorRef<ReportDoneMsg> reportRecv)
        {
            // Generating goes to the status actor before the request goes out. The pending count
            // is then raised before the generation actor can answer with Ready or Error.
            reportStatusActor.Tell(ReportGenerationActor.ReportStatusMsg.NewGenerating(experimentId, reportRecv), Akka.Actor.ActorRefs.NoSender);
            // The ELS option is unwrapped to its parameters field; None stays None.
            args.reportGenerationActor.Tell(ReportGenerationActor.ReportGenerationActorMsg.NewGenerateReport(new ReportGenerationActor.ReportGenerationInfo(
                name, info.@operator, info.comments, measurements, info.wavelength, info.dlsConstants,
                TORRETO.DynamoCore.Common.SampleContainer.Container.NewCuvetteType(info.cuvette), info.solvent, info.slsParameters,
                info.elsParameters == null ? null : FSharpOption<TORRETO.DynamoCore.Common.UserParameters.ElsParameters>.Some(info.elsParameters.Value.parameters),
                info.instrumentType, info.networkName, info.serialNumber, info.firmwareVersion, info.equilibrationTime, info.pressurized,
                experimentId, FSharpOption<IActorRef<ReportGenerationActor.ReportStatusMsg>>.Some(reportStatusActor), state.sizeAsDiameter)), Akka.Actor.ActorRefs.NoSender);
        }

        /// <summary>
        /// The main receive loop (also reached as running).
        /// </summary>
        internal static Effect<object> so(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath, Logger fileLogger, IActorRef<FSharpList<Experiment>> pub, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state) =>
            running(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state);

        internal static Effect<object> sx(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath, Logger fileLogger, IActorRef<FSharpList<Experiment>> pub, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, InstrumentMsg msg) =>
            handleInstrumentMsg(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state, msg);

        /// <summary>
        /// The storage requests.
        /// </summary>
        internal static Effect<object> sw(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath, Logger fileLogger, IActorRef<FSharpList<Experiment>> pub, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentStorageActorMsg msg)
        {
            switch (msg)
            {
                // The file already exists when this arrives; only the list changes.
                case ExperimentStorageActorMsg.AddExperimentFile add:
                {
                    var info = add.Item;
                    // Ids are the largest id in use plus one, so deleting the highest experiment
                    // frees its id for reuse. Ids 0, 1, 4 give 5; an empty list gives 0.
                    int id = nextId(state);
                    logInfo(args, fileLogger, $"Adding experiment {info.name} with id {id}");
                    // The experiment goes at the end, so the list keeps the order in which
                    // experiments were added. The date is stored as DateTime.ToBinary.
                    var experiments = ListModule.Append(state.experimentList, FSharpList<Experiment>.Cons(new Experiment(id, info.name, info.date.ToBinary(), info.instrumentType, info.workflow), FSharpList<Experiment>.Empty));
                    // Subscribers always get the whole list, not just the change.
                    pub.Tell(experiments, Akka.Actor.ActorRefs.NoSender);
                    // The id is told after the new list is published.
                    info.idRecv.Tell(ExperimentIdMsg.NewExperimentId(id), Akka.Actor.ActorRefs.NoSender);
                    return running(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, withExperiments(state, experiments));
                }
                case ExperimentStorageActorMsg.UpdateExperiment update:
                {
                    // An experiment whose id matches nothing leaves the list as it was, but the
                    // list is still published.
                    var experiments = ListModule.Map(new ReplaceExperiment(update.experiment), state.experimentList);
                    pub.Tell(experiments, Akka.Actor.ActorRefs.NoSender);
                    return running(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, withExperiments(state, experiments));
                }
                case ExperimentStorageActorMsg.GenerateExperimentFile generate:
                    // An exception while writing goes to FailureHandler instead of failing the
                    // actor.
                    return Akkling.ComputationExpressions.actor.TryWith<object>(
                        new InfoHandler(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state, generate.Item),
                        new FailureHandler(args, fileLogger, ctx, generate.Item));
                case ExperimentStorageActorMsg.LoadLegacyExperiment load:
                    return loadExperiment(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state, load.Item);
                case ExperimentStorageActorMsg.DeleteExperiments delete:
                {
                    // Names are read before the deletion, for the log line.
                    string names = string.Join(", ", state.experimentList.Where(e => delete.experimentIds.Contains(e.Id)).Select(e => e.name));
                    // F# unit is null, so null is the unit argument here.
                    return new DeleteSelected(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state, delete.experimentIds, names).Invoke(null);
                }
                case ExperimentStorageActorMsg.QueueForAutoDelete queue:
                    // Queued ids are appended as they come; an id queued twice stays in the queue
                    // twice.
                    return new WithAutoDeleted(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state, ListModule.Append(state.autoDeletedExps, queue.experimentIds)).Invoke(null);
                case ExperimentStorageActorMsg.FinishAutoDelete finish:
                {
                    // Only ids already queued for auto delete are deleted; other ids in the
                    // message are ignored.
                    var selected = ListModule.Filter(new IsAutoDeleted(state), finish.experimentIds);
                    // The deleted ids leave the queue, and the rest stay queued.
                    var remaining = ListModule.Filter(new IsNotSelected(finish.experimentIds), state.autoDeletedExps);
                    var newState = new ExperimentStorageState(state.experimentList, remaining, state.actions, state.rehydrationActor, state.sizeAsDiameter);
                    string names = string.Join(", ", state.experimentList.Where(e => selected.Contains(e.Id)).Select(e => e.name));
                    return new DeleteSelected(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, newState, selected, names).Invoke(null);
                }
                case ExperimentStorageActorMsg.UpdateNameOperatorComments update:
                {
                    var experiment = ListModule.TryFind(new IsRehydrated(update.Item), state.experimentList);
                    // When no experiment matches, only a failure is logged and the state stays as
                    // it was.
                    if (experiment == null)
                    {
                        ReportFailure(args, fileLogger, $"No experiment with id {update.Item.experimentId} to update");
                        return ActorEffect<object>.Ignore;
                    }
                    return Akkling.ComputationExpressions.actor.TryWith<object>(
                        new UpdateExperimentDetails(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state, update.Item, experiment.Value),
                        new LogUpdateDetailsFailure(args, fileLogger, ctx, update.Item));
                }
                // Every case not matched above is taken as a cancel. The rehydration actor is
                // cleared even when none was running.
                default:
                    // CancelExperimentProcessing: a running rehydration is stopped.
                    if (state.rehydrationActor != null)
                    {
                        // Stop goes to the rehydration actor; its results receiver is not stopped
                        // here.
                        state.rehydrationActor.Value.Tell(ResultsRehydrationActor.Stop.Instance, Akka.Actor.ActorRefs.NoSender);
                    }
                    return running(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, withRehydrationActor(state, null));
            }
        }

        /// <summary>
        /// Loads an experiment for the client: the measurements and meta information of a file the
        /// saving actor wrote are read back as they are; a legacy file's measurements are
        /// recomputed by a results rehydration actor first.
        /// </summary>
        private static Effect<object> loadExperiment(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath, Logger fileLogger, IActorRef<FSharpList<Experiment>> pub, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, LoadInfo info)
        {
            // When several experiments match, the first one is loaded.
            var found = state.experimentList.Where(e => IsRequestedExperiment(info, e)).ToList();
            if (found.Count == 0)
            {
                ReportFailure(args, fileLogger, $"No experiment with id {info.experimentId} to load");
                return ActorEffect<object>.Ignore;
            }
            Experiment experiment = found[0];
            string file = experimentPath(args, experiment.name);
            LegacyExperimentList experimentList = null;
            try
            {
                // The legacy protobuf parse is tried first. A database file either throws
                // InvalidProtocolBufferException or parses to a list with no experiments, and both
                // cases mean "not legacy". Other exceptions, such as IO errors, leave this method.
                experimentList = LegacyExperimentList.Parser.ParseFrom(File.ReadAllBytes(file));
                if (experimentList.Experiments.Count == 0)
                {
                    experimentList = null;
                }
            }
            catch (InvalidProtocolBufferException)
            {
            }
            if (experimentList == null)
            {
                using (var db = args.getDynamoDatabase.Invoke(file).Invoke(true))
                using (var cts = new System.Threading.CancellationTokenSource())
                {
                    var expInfo = tryParseLegacyExperimentInfo(db.ExperimentInfos.GetExperimentInfo(cts.Token).Result.ResultValue).ResultValue;
                    // Measurements of a database file are read back as stored and not recomputed,
                    // so no report is generated for them here.
                    var measurements = ListModule.OfSeq(db.Measurements.Crud.GetAll(cts.Token).Result.ResultValue.Select(m => Protobuffers.Measurement.P2D.extractMeasurement(m.data)));
                    info.recv.Tell(new ExperimentLoadResult(measurements, new ExperimentMetaInfo(expInfo.@operator, expInfo.comments)), Akka.Actor.ActorRefs.NoSender);
                    // Only cuvette user parameters yield a preset; other parameters get no preset
                    // message.
                    if (expInfo.userParameters is TORRETO.DynamoCore.Common.UserParameters.MeasurementUserParameters.CuvettePs cuvettePs)
                    {
                        info.presetRecv.Tell(PresetMsg.NewDynamoPreset(new TORRETO.DynamoCore.Common.Presets.DynamoPreset(experiment.Id, experiment.name, experiment.date,
                            TORRETO.DynamoCore.Common.Presets.PresetUserParameters.NewCuvetteParameters(cuvettePs.Item),
                            Protobuffers.Instrument.Common.instrumentTypeToWavelengthClass(expInfo.instrumentType))), Akka.Actor.ActorRefs.NoSender);
                    }
                }
                // The state is unchanged and no rehydration actor is recorded.
                logInfo(args, fileLogger, $"Done Loading experiment with id {info.experimentId}");
                return ActorEffect<object>.Ignore;
            }
            var rehydrationInfo = Protobuffers.LegacyExperiment.P2D.extractLegacyRehydrationInfo(experimentList);
            // The preset is sent before the instrument check, so the client gets it even when the
            // load stops below.
            info.presetRecv.Tell(PresetMsg.NewLegacyPreset(LegacyPresetHydrate(rehydrationInfo, experiment, experiment.Id)), Akka.Actor.ActorRefs.NoSender);
            // Recomputing the results needs the selected instrument's actions.
            if (state.actions == null)
            {
                ReportFailure(args, fileLogger, $"Cannot load experiment {experiment.name}: no instrument is selected");
                return ActorEffect<object>.Ignore;
            }
            // A child actor receives the recomputed results and hands them to BecomeRehydrating.
            var recv = Akkling.Spawn.spawnAnonymous(ctx, Akkling.Props.Props<object>.Create<FunActor<object>, Actor<object>, object>(
                FuncConvert.FromFunc<Actor<object>, Effect<object>>(measurementsRecvCtx => BecomeRehydrating(args, ctx, reportStatusActor, state, info, experiment, rehydrationInfo, measurementsRecvCtx))));
            var rehydrationActor = ResultsRehydrationActor.start(ctx, args.calcActor, recv, info.progressRecv, state.actions.Value, rehydrationInfo);
            // The rehydration actor is kept in the state so a cancel can stop it.
            return running(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, withRehydrationActor(state, FSharpOption<IActorRef<object>>.Some(rehydrationActor)));
        }

        internal static Effect<T> HandleRehydrationMessage<T>(ExperimentStorageActorArgs args, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, LoadInfo info, Experiment experiment, LegacyRehydrationInfo rehydrationInfo, Actor<object> measurementsRecvCtx, object message) =>
            rehydratingResults<T>(args, ctx, reportStatusActor, state, info, experiment, rehydrationInfo, measurementsRecvCtx, message);

        internal static Effect<T> rehydrating<T>(ExperimentStorageActorArgs args, Logger fileLogger, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentUpdate info, LegacyRehydrationInfo rehydrationInfo, Actor<object> measurementsRecvCtx, object msg) =>
            rehydratingArchivedResults<T>(args, fileLogger, ctx, reportStatusActor, state, info, rehydrationInfo, measurementsRecvCtx, msg);

        internal static Effect<T> HandleMeasurementsMessage<T>(ExperimentStorageActorArgs args, Logger fileLogger, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentUpdate info, LegacyRehydrationInfo rehydrationInfo, Actor<object> measurementsRecvCtx, object msg) =>
            rehydratingArchivedResults<T>(args, fileLogger, ctx, reportStatusActor, state, info, rehydrationInfo, measurementsRecvCtx, msg);

        /// <summary>
        /// The recomputed measurements of a loaded legacy experiment go to the client with the
        /// experiment's meta information, and its report is generated.
        /// </summary>
        internal static Effect<T> rehydrateMeasurements<T>(ExperimentStorageActorArgs args, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, LoadInfo info, Experiment experiment, LegacyRehydrationInfo rehydrationInfo, object message, Unit unitVar)
        {
            // The cast throws when anything other than a measurement list reaches this handler.
            var measurements = (FSharpList<Measurement>)message;
            info.recv.Tell(new ExperimentLoadResult(measurements, new ExperimentMetaInfo(rehydrationInfo.@operator, rehydrationInfo.comments)), Akka.Actor.ActorRefs.NoSender);
            generateReport(args, reportStatusActor, state, experiment.Id, experiment.name, measurements, rehydrationInfo, info.reportRecv);
            // RehydrationDone goes to the storage actor, whose stash loop then unstashes the
            // waiting requests.
            ctx.Self.Tell(ExperimentStorageInternalMsg.RehydrationDone, Akka.Actor.ActorRefs.NoSender);
            // Stop ends the child that received the results.
            return ActorEffect<T>.Stop;
        }

        /// <summary>
        /// The recomputed measurements of an experiment whose name or details changed: only its
        /// report is generated again.
        /// </summary>
        internal static Effect<T> rehydrateArchivedMeasurements<T>(ExperimentStorageActorArgs args, Logger fileLogger, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentUpdate info, LegacyRehydrationInfo rehydrationInfo, object msg, Unit unitVar)
        {
            // The cast throws when anything other than a measurement list reaches this handler.
            var measurements = (FSharpList<Measurement>)msg;
            logInfo(args, fileLogger, $"Regenerating the report of experiment {info.name}");
            generateReport(args, reportStatusActor, state, info.experimentId, info.name, measurements, rehydrationInfo, info.reportRecv);
            // RehydrationDone releases the requests stashed in the storage actor.
            ctx.Self.Tell(ExperimentStorageInternalMsg.RehydrationDone, Akka.Actor.ActorRefs.NoSender);
            return ActorEffect<T>.Stop;
        }

        /// <summary>
        /// The receive loop is generic in the effect type; each specialization builds its own
        /// handler over the same captured values.
        /// </summary>
        [Serializable]
        internal sealed class MeasurementsReceiveLoop : FSharpTypeFunc
        {
            public ExperimentStorageActorArgs args;
            public Actor<object> ctx;
            public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;
            public ExperimentStorageState state;
            public ExperimentUpdate info;
            public LegacyRehydrationInfo rehydrationInfo;
            public Actor<object> measurementsRecvCtx;
            public Logger fileLogger;

            internal MeasurementsReceiveLoop(ExperimentStorageActorArgs args, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentUpdate info, LegacyRehydrationInfo rehydrationInfo, Actor<object> measurementsRecvCtx, Logger fileLogger)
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
                // Each call gives a new handler, with this loop as its owner.
                return new MeasurementsReceiveHandler<T>(args, ctx, reportStatusActor, state, info, rehydrationInfo, measurementsRecvCtx, fileLogger, this);
            }
        }

        /// <summary>
        /// While the experiment's results are recomputed, other requests wait in the stash; the
        /// end of the rehydration brings them back.
        /// </summary>
        [Serializable]
        internal sealed class RehydratingStashReceive<T> : FSharpFunc<object, Effect<T>>
        {
            public ExperimentStorageActorArgs args;
            public Actor<object> ctx;
            public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;
            public ExperimentStorageState state;
            public ExperimentUpdate info;
            public LegacyRehydrationInfo rehydrationInfo;
            public Actor<object> measurementsRecvCtx;
            public Logger fileLogger;
            public RehydratingStash owner;

            internal RehydratingStashReceive(ExperimentStorageActorArgs args, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, ExperimentUpdate info, LegacyRehydrationInfo rehydrationInfo, Actor<object> measurementsRecvCtx, Logger fileLogger, RehydratingStash owner)
            {
                this.args = args;
                this.ctx = ctx;
                this.reportStatusActor = reportStatusActor;
                this.state = state;
                this.info = info;
                this.rehydrationInfo = rehydrationInfo;
                this.measurementsRecvCtx = measurementsRecvCtx;
                this.fileLogger = fileLogger;
                this.owner = owner;
            }

            public override Effect<T> Invoke(object msg)
            {
                // Any internal message, not only RehydrationDone, brings the stashed messages
                // back.
                if (msg is ExperimentStorageInternalMsg)
                {
                    // UnstashAll puts the stashed messages back at the front of the mailbox, in
                    // their original order.
                    ctx.UnstashAll();
                    // The untyped Ignore is cast to the effect type this handler returns.
                    return (Effect<T>)(object)ActorEffect<object>.Ignore;
                }
                // Every other message, including new storage requests, waits in the stash.
                ctx.Stash();
                return ActorEffect<T>.Ignore;
            }
        }

        internal sealed partial class StartHandler
        {
            /// <summary>
            /// The experiment, archive and report folders exist from the start.
            /// </summary>
            public override Effect<object> Invoke(Unit unitVar)
            {
                // CreateDirectory does nothing for a folder that already exists.
                Directory.CreateDirectory(args.directories.experiments);
                Directory.CreateDirectory(args.directories.archive);
                Directory.CreateDirectory(args.directories.reports);
                return ActorEffect<object>.Ignore;
            }
        }

        internal sealed partial class InfoHandler
        {
            /// <summary>
            /// Writes the measurements as a legacy experiment file under a free name, adds the
            /// experiment to the list, tells its id and generates its report.
            /// </summary>
            public override Effect<object> Invoke(Unit unitVar)
            {
                var experimentList = Protobuffers.LegacyExperiment.D2P.makeExperimentListFromCollections(
                    new Protobuffers.LegacyExperiment.D2P.MakeExperimentListFromCollectionsProps(info.measurements, info.userParameters, info.instInfo, "", ""));
                // The free name can differ from the requested one. Everything below uses name, not
                // info.name.
                string name = DynamoExperimentFile.findFirstAvailableName(FuncConvert.FromFunc<string, string>(n => experimentPath(args, n)), info.name, 0);
                // An exception after this line leaves the file written, but the experiment is not
                // added to the list.
                File.WriteAllBytes(experimentPath(args, name), experimentList.ToByteArray());
                LogFileMessage(args, fileLogger, $"Generated experiment file {name}");
                // The storage check runs after the write, so it sees the new file.
                args.storageSpaceMonitor.Tell(StorageSpaceMonitor.StorageSpaceMonitorMsg.CheckStorageSpace, Akka.Actor.ActorRefs.NoSender);
                int id = nextId(state);
                // The date is the time of generation, not a timestamp from the measurements.
                var experiments = ListModule.Append(state.experimentList, FSharpList<Experiment>.Cons(
                    new Experiment(id, name, DateTime.Now.ToBinary(), info.instInfo.instrumentType, LegacyParameters.P2D.extractLegacyWorkflow(experimentList)), FSharpList<Experiment>.Empty));
                pub.Tell(experiments, Akka.Actor.ActorRefs.NoSender);
                info.idRecv.Tell(ExperimentIdMsg.NewExperimentId(id), Akka.Actor.ActorRefs.NoSender);
                var newState = withExperiments(state, experiments);
                // The report reads the rehydration info taken from the list just written, so it
                // matches the file.
                generateReport(args, reportStatusActor, newState, id, name, info.measurements, Protobuffers.LegacyExperiment.P2D.extractLegacyRehydrationInfo(experimentList), info.reportRecv);
                return running(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, newState);
            }
        }

        internal sealed partial class FailureHandler
        {
            internal FailureHandler(ExperimentStorageActorArgs args, Logger fileLogger, Actor<object> ctx, GenerateInfo info)
            {
                this.args = args;
                this.fileLogger = fileLogger;
                this.ctx = ctx;
                this.info = info;
            }

            public override Effect<object> Invoke(Exception e) => OnExperimentFileFailed(args, fileLogger, ctx, info, e);
        }

        internal sealed partial class DeleteSelected
        {
            /// <summary>
            /// Archives the selected experiments and publishes the list without them.
            /// </summary>
            public override Effect<object> Invoke(Unit unitVar)
            {
                logInfo(args, fileLogger, $"Deleting experiments {namesStr}");
                // Each selected experiment is archived before the list is filtered; ids with no
                // experiment are ignored.
                var delete = new DeleteExperiment(args, archiveFilePath, ctx);
                foreach (Experiment experiment in state.experimentList.Where(e => experimentIds.Contains(e.Id)))
                {
                    delete.Invoke(experiment);
                }
                var experiments = ListModule.Filter(new NotSelected(experimentIds), state.experimentList);
                // The list is published once, after all the selected experiments are archived.
                pub.Tell(experiments, Akka.Actor.ActorRefs.NoSender);
                return running(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, withExperiments(state, experiments));
            }
        }

        internal sealed partial class UpdateExperimentDetails
        {
            /// <summary>
            /// Writes the new name, operator and comments into the experiment's file (renaming it
            /// when the name changed) and publishes the renamed experiment; a legacy experiment's
            /// report is then generated again from its recomputed results.
            /// </summary>
            public override Effect<object> Invoke(Unit unitVar)
            {
                // The old path comes from the current name, before the rename.
                string oldPath = experimentPath(args, experiment.name);
                LegacyExperimentList experimentList = null;
                try
                {
                    // The same legacy detection as in loadExperiment: an unparseable file or an
                    // empty experiment list is taken as a database file.
                    experimentList = LegacyExperimentList.Parser.ParseFrom(File.ReadAllBytes(oldPath));
                    if (experimentList.Experiments.Count == 0)
                    {
                        experimentList = null;
                    }
                }
                catch (InvalidProtocolBufferException)
                {
                }
                if (experimentList != null)
                {
                    // The meta info is replaced as a whole, with the new operator and comments.
                    experimentList.ExperimentMetaInfo = new TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentMetaInfo { Operator = info.@operator, Comments = info.comments };
                    var rehydrationInfo = Protobuffers.LegacyExperiment.P2D.extractLegacyRehydrationInfo(experimentList);
                    // Without a selected instrument there is no receiver, so the results are not
                    // recomputed and the report is not generated again.
                    IActorRef<object> recv = state.actions == null
                        ? null
                        : Akkling.Spawn.spawnAnonymous(ctx, Akkling.Props.Props<object>.Create<FunActor<object>, Actor<object>, object>(
                            new StartMeasurementsReceive(args, fileLogger, ctx, reportStatusActor, state, info, rehydrationInfo)));
                    return new WriteUpdatedExperiment(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state, info, state.actions?.Value, experimentList, rehydrationInfo, recv).Invoke(null);
                }
                // Opened writable (false), because the info is written back.
                using (var db = args.getDynamoDatabase.Invoke(oldPath).Invoke(false))
                using (var cts = new System.Threading.CancellationTokenSource())
                {
                    var expInfo = db.ExperimentInfos.GetExperimentInfo(cts.Token).Result.ResultValue.Value;
                    expInfo.ExperimentMetaInfo = new TORRETO.Dynamo.ProtocolBuffers.Experiment.ExperimentMetaInfo { Operator = info.@operator, Comments = info.comments };
                    // Wait blocks until the write completes, before the file is moved.
                    db.ExperimentInfos.UpdateExperimentInfo(expInfo, cts.Token).Wait();
                }
                string newPath = experimentPath(args, info.name);
                // Only a changed name moves the file. File.Move throws when the target exists, and
                // LogUpdateDetailsFailure then gets the exception.
                if (oldPath != newPath)
                {
                    // The database is disposed at the end of the using blocks above, before the
                    // move. Moving the file while the database still holds it open would fail on a
                    // file that is in use.
                    File.Move(oldPath, newPath);
                }
                // The list is renamed only after the file has moved, so the list and the folder
                // agree.
                var experiments = ListModule.Map(new RenameExperiment(info), state.experimentList);
                pub.Tell(experiments, Akka.Actor.ActorRefs.NoSender);
                LogFileMessage(args, fileLogger, $"Updated name, operator, and comments for experiment {info.name}");
                return running(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, withExperiments(state, experiments));
            }
        }

        internal sealed partial class AfterExperimentWritten
        {
            /// <summary>
            /// Once the updated file is written: the old file goes when the name changed, the
            /// renamed experiment is published, and its results are recomputed for the report.
            /// </summary>
            public override Effect<object> Invoke(Unit unitVar)
            {
                // The old name comes from the list, which still holds the name from before the
                // rename made below.
                string oldPath = experimentPath(args, ListModule.Find(new IsRehydrated(info), state.experimentList).name);
                // The old file is deleted only after the new one is written, and only when the
                // path changed. A failed delete is logged and the update goes on.
                var deleteOld = oldPath != experimentPath(args, info.name)
                    ? Akkling.ComputationExpressions.actor.TryWith<object>(new DeleteOldExperimentFile(oldPath), new LogDeleteFailure(ctx, oldPath))
                    : ActorEffect<object>.Ignore;
                var experiments = ListModule.Map(new RenameExperiment(info), state.experimentList);
                pub.Tell(experiments, Akka.Actor.ActorRefs.NoSender);
                LogFileMessage(args, fileLogger, $"Updated name, operator, and comments for experiment {info.name}");
                var newState = withExperiments(state, experiments);
                if (recv != null)
                {
                    // The rehydration actor is recorded so a cancel can stop it.
                    newState = withRehydrationActor(newState, FSharpOption<IActorRef<object>>.Some(ResultsRehydrationActor.start(ctx, args.calcActor, recv, info.progressRecv, actions, rehydrationInfo)));
                }
                // Combine runs the deletion first, then continues in the running loop with the new
                // state.
                return Akkling.ComputationExpressions.actor.Combine<object>(deleteOld,
                    FuncConvert.FromFunc<Unit, Effect<object>>(_ => running(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, newState)));
            }
        }

        internal sealed partial class ExperimentStorageBehavior
        {
            /// <summary>
            /// Subscribes to the instrument selection, the export bridge and the export settings,
            /// starts the report status actor and publishes the experiments found in the
            /// experiments folder.
            /// </summary>
            public override Effect<object> Invoke(Actor<object> ctx)
            {
                // The folders exist before loadExperiments reads the experiments folder.
                new StartHandler(args).Invoke(null);
                args.storageSpaceMonitor.Tell(StorageSpaceMonitor.StorageSpaceMonitorMsg.CheckStorageSpace, Akka.Actor.ActorRefs.NoSender);
                // Each subscription gets the actor retyped to the message type it publishes.
                args.instrumentDetectSub.Tell(Subscribe<InstrumentMsg>.NewSubscribe(ctx.Self.Retype<InstrumentMsg>()), Akka.Actor.ActorRefs.NoSender);
                args.experimentStorageSub.Tell(Subscribe<ExperimentStorageActorMsg>.NewSubscribe(ctx.Self.Retype<ExperimentStorageActorMsg>()), Akka.Actor.ActorRefs.NoSender);
                args.exportSettingsSub.Tell(Subscribe<ExportSettings>.NewSubscribe(ctx.Self.Retype<ExportSettings>()), Akka.Actor.ActorRefs.NoSender);
                // The report status actor exists before any report can be requested.
                var reportStatusActor = ReportStatus.reportStatusActor(ctx);
                var experiments = loadExperiments(args);
                pub.Tell(experiments, Akka.Actor.ActorRefs.NoSender);
                // The initial state has nothing queued for auto delete, no instrument actions
                // until an instrument is selected, no rehydration running, and sizeAsDiameter
                // false.
                var state = new ExperimentStorageState(experiments, FSharpList<int>.Empty, null, null, false);
                return running(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state);
            }
        }

        internal static partial class ReportStatus
        {
            /// <summary>
            /// -1 as the current experiment matches no experiment, since nextId hands out ids from
            /// 0 upward. No receiver is told before the first Generating.
            /// </summary>
            internal static Effect<ReportGenerationActor.ReportStatusMsg> runReportStatus(Actor<ReportGenerationActor.ReportStatusMsg> ctx) =>
                loop(ctx, new ReportState(-1, null, MapModule.Empty<int, ReportInfo>()));

            internal sealed partial class ReportStatusHandler
            {
                /// <summary>
                /// Counts the reports pending per experiment; when the last report of the
                /// experiment asked about last is done (or failed), its receiver is told.
                /// </summary>
                public override Effect<ReportGenerationActor.ReportStatusMsg> Invoke(ReportGenerationActor.ReportStatusMsg msg)
                {
                    var pending = state.expIdAndInfoMap;
                    // An id with no entry counts as 0 pending reports.
                    int pendingOf(int id) => pending.ContainsKey(id) ? pending[id].noOfPendingReports : 0;
                    switch (msg)
                    {
                        case ReportGenerationActor.ReportStatusMsg.Generating generating:
                            // A Generating makes this experiment the current one and its receiver
                            // the latest, and adds one to its count. Two Generating for the same
                            // id leave a count of 2, so the receiver is told only after the second
                            // Ready or Error.
                            return loop(ctx, new ReportState(generating.Item1, FSharpOption<IActorRef<ReportGenerationActor.ReportDoneMsg>>.Some(generating.Item2),
                                pending.Add(generating.Item1, new ReportInfo(pendingOf(generating.Item1) + 1))));
                        case ReportGenerationActor.ReportStatusMsg.Ready ready:
                            return done(ready.Item, ReportGenerationActor.ReportDoneMsg.NewReportReady(ready.Item), pendingOf(ready.Item));
                        case ReportGenerationActor.ReportStatusMsg.Error error:
                            ctx.Log.Value.Log(LogLevel.ErrorLevel, $"Report of experiment {error.Item1} failed: {error.Item2}");
                            return done(error.Item1, ReportGenerationActor.ReportDoneMsg.ReportCancel, pendingOf(error.Item1));
                        default:
                            return loop(ctx, state);
                    }
                }

                private Effect<ReportGenerationActor.ReportStatusMsg> done(int id, ReportGenerationActor.ReportDoneMsg doneMsg, int pendingReports)
                {
                    // The count is clamped at zero, so a Ready or Error for an id with nothing
                    // pending leaves zero rather than a negative count. For example, pending 2
                    // gives 1 and no answer; the next one gives 0 and the receiver is told.
                    int left = Math.Max(pendingReports - 1, 0);
                    // Only the experiment named by the latest Generating is answered. Reports that
                    // finish for an experiment asked about earlier lower its count but tell
                    // nobody, because its receiver was replaced.
                    if (left == 0 && id == state.currentExperimentId && state.latestStatusRecv != null)
                    {
                        state.latestStatusRecv.Value.Tell(doneMsg, Akka.Actor.ActorRefs.NoSender);
                    }
                    // The entry stays in the map at 0 rather than being removed, so a later
                    // Generating for the same id counts up from 0.
                    return loop(ctx, new ReportState(state.currentExperimentId, state.latestStatusRecv, state.expIdAndInfoMap.Add(id, new ReportInfo(left))));
                }
            }
        }

        public partial class ExperimentStorageActorMsg
        {
            /// <summary>The single field each case carries.</summary>
            private static object payload(ExperimentStorageActorMsg m) => m switch
            {
                AddExperimentFile x => x.item,
                UpdateExperiment x => x._experiment,
                GenerateExperimentFile x => x.item,
                LoadLegacyExperiment x => x.item,
                DeleteExperiments x => x._experimentIds,
                QueueForAutoDelete x => x._experimentIds,
                FinishAutoDelete x => x._experimentIds,
                UpdateNameOperatorComments x => x.item,
                _ => null
            };

            /// <summary>
            /// The tag is mixed into the hash, so cases with equal payloads hash apart: tag 2 with
            /// payload hash 10 gives 72. Cases without a field hash the null payload.
            /// </summary>
            internal static int GetMsgHashCode(System.Collections.IEqualityComparer comp, ExperimentStorageActorMsg m, object _) =>
                m._tag * 31 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, payload(m));

            internal static bool MsgEqualsWithComparer(ExperimentStorageActorMsg x, ExperimentStorageActorMsg y, System.Collections.IEqualityComparer comp, object _) =>
                LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, payload(x), payload(y));

            internal static bool MsgEquals(ExperimentStorageActorMsg x, ExperimentStorageActorMsg y, object _) =>
                LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(payload(x), payload(y));

            internal partial class LoadLegacyExperimentDebugProxy
            {
                public LoadLegacyExperimentDebugProxy(LoadLegacyExperiment obj) { _obj = obj; }

                public LoadLegacyExperimentArgs<int, IActorRef<PresetMsg>, FSharpOption<IActorRef<ResultsRehydrationProgress>>, IActorRef<ExperimentLoadResult>, IActorRef<ReportDoneMsg>> Item => _obj.item;
            }

            internal class DeleteExperimentsDebugProxy
            {
                /// <summary>
                /// Never hides the wrapped message, so the debugger shows only the field below.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal DeleteExperiments _obj;

                public DeleteExperimentsDebugProxy(DeleteExperiments obj) { _obj = obj; }

                public FSharpList<int> experimentIds => _obj._experimentIds;
            }

            internal class QueueForAutoDeleteDebugProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal QueueForAutoDelete _obj;

                public QueueForAutoDeleteDebugProxy(QueueForAutoDelete obj) { _obj = obj; }

                public FSharpList<int> experimentIds => _obj._experimentIds;
            }

            internal class FinishAutoDeleteDebugProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal FinishAutoDelete _obj;

                public FinishAutoDeleteDebugProxy(FinishAutoDelete obj) { _obj = obj; }

                public FSharpList<int> experimentIds => _obj._experimentIds;
            }

            internal class UpdateNameOperatorCommentsDebugProxy
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal UpdateNameOperatorComments _obj;

                public UpdateNameOperatorCommentsDebugProxy(UpdateNameOperatorComments obj) { _obj = obj; }

                public ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationProgress>>, IActorRef<ReportDoneMsg>> Item => _obj.item;
            }
        }
    }
}
