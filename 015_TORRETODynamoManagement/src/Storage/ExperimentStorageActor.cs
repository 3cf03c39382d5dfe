/*
 * Runs an Akka actor that keeps the list of stored experiments and publishes it to subscribers,
 * and provides the helpers it uses to read experiment files and to rebuild presets and results
 * from them. start creates a pub-sub channel and a publisher under the parent actor, then spawns
 * the storage actor; its running loop hands each message to MessageHandler, which returns the next
 * behaviour. All mutable data travels in an ExperimentStorageState that is passed whole from one
 * call of running to the next, so a change means building a new state record. Legacy files are
 * parsed from protobuf bytes, and newer ones from experiment info plus a database; each yields an
 * ExperimentFileMetaInfo with a creation time. While results are rehydrated, separate behaviours
 * wait for a measurement list or a Stop message.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Akka.Event;
using Akkling;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using static Akkling.ComputationExpressions;
using Akkling.Props;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using Experiment = TORRETO.Dynamo.Management.Storage.Experiments.Experiment;
using static TORRETO.DynamoCore.Common.UserParameters;
using static TORRETO.DynamoCore.Common.Cuvettes;
using static TORRETO.DynamoCore.Common.Solvents;
using TORRETO.DynamoCore.Instrument;
using TORRETO.DynamoCore.Instrument.Control;
using TORRETO.Dynamo.Management.ReportGeneration;
using TORRETO.Dynamo.ProtocolBuffers.Experiment;
using TORRETO.Dynamo.ProtocolBuffers.Measurement;
using static TORRETO.TouchPersistence.Persistence.IDynamoDatabase;
using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.Dynamo.Management.Storage.Protobuffers.Experiment.P2D;
using LegacyRehydrationInfo = TORRETO.Dynamo.Management.Storage.Protobuffers.LegacyExperiment.P2D.LegacyRehydrationInfo;
using LegacyProtobuffersExperiment = TORRETO.Dynamo.ProtocolBuffers.Experiment;
using LogLevel = Akka.Event.LogLevel;
namespace TORRETO.Dynamo.Management.Storage
{
    public static partial class ExperimentStorageActor
    {
        /// <summary>
        /// Wires the actors together and returns the storage actor paired with the pub-sub actor,
        /// through which callers subscribe to experiment-list updates.
        /// </summary>
        public static lp<IActorRef<object>, IActorRef<Subscribe<FSharpList<Experiment>>>> start(ExperimentStorageActorArgs args)
        {
            // A dedicated logger name, so file-level messages can be routed separately from the
            // actor's own log.
            var fileLogger = LogManager.GetLogger("TORRETO.Dynamo.Management.Storage.ExperimentStorageActor.Files");
            // The pub-sub and the publisher get fixed child names under args.parent, so calling
            // start twice with the same parent would clash on those names.
            var publisher = startPubSub<FSharpList<Experiment>>(args.parent, FSharpOption<string>.Some("experiments-pub-sub"), null);
            // Experiment lists sent to this publisher are forwarded to the pub-sub; the storage
            // behaviour receives this reference so it can push each new list.
            IActorRef<FSharpList<Experiment>> experimentsPub = publisherAlwaysUpdateInitial<FSharpList<Experiment>>(args.parent, FSharpOption<string>.Some("experiments-pub"), publisher);
            // The behaviour object receives the args, the archive path mapping built from them,
            // the file logger and the publisher.
            var actorRef = Spawn.spawn(args.parent, "experiment-storage-actor",
                Props<object>.Create<FunActor<object>, Actor<object>, object>(new ExperimentStorageBehavior(args, new ArchiveFilePath(args), fileLogger, experimentsPub)));
            // The pub-sub reference is retyped so that callers see it only as a receiver of
            // Subscribe messages for experiment lists.
            return new lp<IActorRef<object>, IActorRef<Subscribe<FSharpList<Experiment>>>>(actorRef, publisher.Retype<Subscribe<FSharpList<Experiment>>>());
        }

        /// <summary>
        /// Reads a whole legacy experiment file and returns its meta info, or None (null in F#
        /// option form) when the file has no collection timestamp or cannot be read or parsed.
        /// </summary>
        internal static FSharpOption<ExperimentFileMetaInfo> tryParseLegacyExperimentFile(string experimentFile)
        {
            var logger = LogManager.GetLogger("TORRETO.Dynamo.Management.Storage.ExperimentStorageActor.tryParseLegacyExperimentFile");
            try
            {
                var bytes = File.ReadAllBytes(experimentFile);
                var experiment = LegacyProtobuffersExperiment.LegacyExperimentList.Parser.ParseFrom(bytes);
                var maybeCreatedTimestamp = Protobuffers.LegacyExperiment.P2D.extractLegacyCollectionTimestamp(experiment);
                // A file without an extractable collection timestamp is skipped rather than given
                // a guessed time.
                if (!FSharpOption<DateTime>.get_IsSome(maybeCreatedTimestamp)) return null;
                var createdTimestamp = maybeCreatedTimestamp.Value;
                return FSharpOption<ExperimentFileMetaInfo>.Some(legacyExperimentFileMetaInfo(experimentFile, experiment, createdTimestamp));
            }
            catch (Exception e)
            {
                // Any failure, whether I/O or protobuf parsing, is logged only at debug level and
                // reported the same way as a missing timestamp, so a bad file never stops a scan
                // of many files.
                logger.Debug($"Could not extract workflow/timestamp from file {experimentFile}: {e}");
                return null;
            }
        }

        /// <summary>
        /// Turns an optional ExperimentInfo into a result: None becomes an error with the text "No
        /// Experiment Info found", and Some is passed on for extraction.
        /// </summary>
        internal static FSharpResult<ExperimentInfoRehydrationInfo, string> tryParseLegacyExperimentInfo(FSharpOption<ExperimentInfo> resultOption)
        {
            var maybeResult = FsToolkit.ErrorHandling.Result.requireSome<string, ExperimentInfo>("No Experiment Info found", resultOption);

            if (maybeResult.IsError)
            {
                return FSharpResult<ExperimentInfoRehydrationInfo, string>.NewError(maybeResult.ErrorValue);
            }
            var result = maybeResult.ResultValue;
            // Errors raised during extraction are returned as they are, so a caller gets either
            // the missing-info message or the extractor's own message.
            return Protobuffers.Experiment.P2D.extractExperimentInfo(result);
        }

        /// <summary>
        /// Looks up the time of the first measurement stored in the database and returns None when
        /// the lookup fails or no timestamp can be taken from it.
        /// </summary>
        internal static FSharpOption<DateTime> tryGetCollectionTime(IDatabase db, CancellationTokenSource cts, Unit unitVar0)
        {
            FSharpOption<FSharpOption<Measurement>> maybeMeasurement = null;
            // Blocks the calling thread until the query finishes; cancelling cts ends the wait
            // through its token.
            var measurement = db.Measurements.GetFirst(cts.Token).Result;
            // A failed query maps to None, while a successful one wraps the inner optional
            // measurement, so an empty store still reaches the timestamp helper.
            var maybeFirstNonNoneMeasurement = measurement.IsError ? null : FSharpOption<FSharpOption<Measurement>>.Some(measurement.ResultValue);
            maybeMeasurement = maybeFirstNonNoneMeasurement;
            if (maybeMeasurement == null)
            {
                return null;
            }
            var timestampOption = maybeMeasurement.Value;
            // The inner option may itself be None when the database holds no measurement; that
            // decision is left to tryGetMeasurementTimestamp.
            return tryGetMeasurementTimestamp(timestampOption);
        }

        /// <summary>
        /// Builds meta info for a newer experiment file. The creation time is chosen in order: the
        /// timestamp stored in the info, then the first measurement time in the database, then the
        /// file's last write time.
        /// </summary>
        internal static FSharpResult<FSharpOption<ExperimentFileMetaInfo>, string> tryParseNextGenExperimentInfo(string experimentFile,
            IDatabase db, CancellationTokenSource cts, ExperimentInfoRehydrationInfo expInfo)
        {
            var maybeStartTime = expInfo.timestamp;
            DateTime createdTimestamp;
            // Example: with no stored timestamp and an empty measurement store, the file's
            // LastWriteTime (local time) becomes the creation time.
            if (FSharpOption<DateTime>.get_IsSome(maybeStartTime))
            {
                createdTimestamp = maybeStartTime.Value;
            }
            else
            {
                var maybeCollectionTime = tryGetCollectionTime(db, cts, null);
                createdTimestamp = FSharpOption<DateTime>.get_IsSome(maybeCollectionTime)
                                         ? maybeCollectionTime.Value
                                         : new FileInfo(experimentFile).LastWriteTime;
            }

            // Cuvette experiments derive their workflow from the SLS and ELS parameters, while
            // plate experiments store it directly; either branch produces Ok.
            var maybeWorkflow =
                expInfo.userParameters switch
                {
                    MeasurementUserParameters.CuvettePs cuvetteParams => FSharpResult<Workflow, string>.NewOk(translateWorkflowFromSlsAndEls<ElsParameters>(cuvetteParams.Item.slsParameters, cuvetteParams.Item.elsParameters)),
                    MeasurementUserParameters.PlatePs platePs => FSharpResult<Workflow, string>.NewOk(platePs.Item.workflow)
                };


            if (maybeWorkflow.IsError)
            {
                return FSharpResult<FSharpOption<ExperimentFileMetaInfo>, string>.NewError(maybeWorkflow.ErrorValue);
            }
            var wfile = maybeWorkflow.ResultValue;
            // The meta info combines the file path, the chosen workflow, the instrument type and
            // the chosen creation time.
            return FSharpResult<FSharpOption<ExperimentFileMetaInfo>, string>.NewOk(FSharpOption<ExperimentFileMetaInfo>.Some(new ExperimentFileMetaInfo(experimentFile, wfile, expInfo.instrumentType, createdTimestamp)));
        }


        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed partial class LegacyPreset : IEquatable<LegacyPreset>, IStructuralEquatable, IComparable<LegacyPreset>, IComparable, IStructuralComparable
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int sy;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string sz;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DateTime ta;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal Workflow tb;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CuvetteUserParameters tc;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal InstrumentConstants.WavelengthClass td;
            /// <summary>
            /// The CompilationMapping indexes 0 to 5 give each property's position in the F# record
            /// and match the order of the constructor parameters.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public int id
            {
                get
                {
                    return sy;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string name
            {
                get
                {
                    return sz;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public DateTime date
            {
                get
                {
                    return ta;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public Workflow workflow
            {
                get
                {
                    return tb;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public CuvetteUserParameters userParameters
            {
                get
                {
                    return tc;
                }
            }
            [CompilationMapping(SourceConstructFlags.Field, 5)]
            public InstrumentConstants.WavelengthClass wavelengthClass
            {
                get
                {
                    return td;
                }
            }
            /// <summary>
            /// Stores the six values unchanged; the record has no setters, so a changed preset
            /// needs a new instance.
            /// </summary>
            public LegacyPreset(int id, string name, DateTime date, Workflow workflow, CuvetteUserParameters userParameters, InstrumentConstants.WavelengthClass wavelengthClass)
            {
                this.sy = id;
                this.sz = name;
                this.ta = date;
                this.tb = workflow;
                this.tc = userParameters;
                this.td = wavelengthClass;
            }
            /// <summary>
            /// Uses the F# "%+A" format, which prints the record with its field names.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LegacyPreset, string>>(new PrintfFormat<FSharpFunc<LegacyPreset, string>, Unit, string, string, LegacyPreset>("%+A")).Invoke(this);
            }
        }

        /// <summary>
        /// Rebuilds a cuvette preset from legacy rehydration info. When the info holds no
        /// measurements, or its first measurement has no acquisitions, the instrument-state values
        /// fall back to fixed defaults.
        /// </summary>
        internal static LegacyPreset LegacyPresetHydrate(LegacyRehydrationInfo rehydrationInfo, Experiment experiment, int id)
        {
            // Each later step reads the first acquisition of the first measurement, so these flags
            // guard against empty lists before Head is used.
            var hasRehydrationInfo = rehydrationInfo.measurements.Length > 0;
            var hasResults = hasRehydrationInfo ? rehydrationInfo.measurements.Head.acqs.Length > 0 : false;
            var firstInstState = hasResults ? rehydrationInfo.measurements.Head.acqs.Head.instState : null;
            // The instrument measurement count is the number of acquisitions in the first
            // measurement only, or 0 when there are none.
            int numberOfInstrumentMeasurements = hasResults ? rehydrationInfo.measurements.Head.acqs.Length : 0;
            var workflow = experiment.workflow;
            int numberOfMeasurements;
            // For ElsAndParticleConcentration the stored list is treated as holding two entries
            // per measurement, so 6 entries give 3 measurements and 7 give 3 through integer
            // division.
            if (workflow.Equals(Workflow.ElsAndParticleConcentration, LanguagePrimitives.GenericEqualityComparer))
            {
                numberOfMeasurements = rehydrationInfo.measurements.Length / 2;
            }
            else
            {
                numberOfMeasurements = rehydrationInfo.measurements.Length;
            }
            // The defaults without results are a DLS acquisition period of 10.0 and a set point of
            // 25.0.
            var timePerDlsMeasurement = hasResults ? firstInstState.dlsAcqPeriod : 10.0;
            // The set point is rounded to one decimal place, so 24.96 becomes 25.0.
            var tempSetPoint = hasResults ? TORRETO.FsUtilities.MeasurementUnits.addUnits(Math.Round(firstInstState.temperatureSetPoint, 1)) : 25.0;
            // The union tags 0, 1 and 2 map to the three lock modes, and any other tag falls back
            // to SetAndWait.
            var tempLock = hasResults ? (firstInstState.temperatureLock.Tag switch
            {
                0 => TemperatureLock.SetAndWait,
                1 => TemperatureLock.SetButDontWait,
                2 => TemperatureLock.CurrentTemperature,
                _ => TemperatureLock.SetAndWait //Default will be SetAndWait
            }
                                ) : TemperatureLock.SetAndWait;

            var pressurize = rehydrationInfo.pressurized;
            var equilibrationTime = rehydrationInfo.equilibrationTime;
            var solvent = rehydrationInfo.solvent;
            var cuvette = rehydrationInfo.cuvette;
            var slsParameters = rehydrationInfo.slsParameters;
            // Unlike tempSetPoint, this optional set point is None when there are no results,
            // instead of defaulting to 25.0.
            var temperatureSetPoint = hasResults ? FSharpOption<double>.Some(TORRETO.FsUtilities.MeasurementUnits.addUnits(Math.Round(firstInstState.temperatureSetPoint, 1))) : null;
            var disableLaser = hasResults ? firstInstState.disableLaser : false;
            var maybeElsInfo = rehydrationInfo.elsParameters;
            // Most ELS values come from the stored parameters, but the two standard-error
            // thresholds and the maximum collection period come from shared constants; without
            // stored ELS info the value is None.
            var elsParameters = maybeElsInfo != null ?
                                                    FSharpOption<ElsParameters>.Some(new ElsParameters(
                                                      maybeElsInfo.Value.parameters.zetaPotentialModel,
                                                      maybeElsInfo.Value.parameters.ionicStrength,
                                                      maybeElsInfo.Value.parameters.useRhFromDlsMeasurement,
                                                      maybeElsInfo.Value.parameters.rH,
                                                      maybeElsInfo.Value.parameters.electricFieldFrequency,
                                                      maybeElsInfo.Value.parameters.elsCollectionPeriod,
                                                      maybeElsInfo.Value.parameters.adaptiveElsCollectionOn,
                                                      Protobuffers.Parameters.adaptiveElsConstants.relativeStandardErrorThreshold,
                                                      Protobuffers.Parameters.adaptiveElsConstants.absoluteStandardErrorThreshold,
                                                      maybeElsInfo.Value.parameters.adaptiveFieldStrength,
                                                      Protobuffers.Parameters.adaptiveElsConstants.maxCollectionPeriod,
                                                      maybeElsInfo.Value.parameters.nominalFieldStrength)
                                                    ) : null;
            // The wavelength class is derived from the stored instrument type, not from the
            // experiment.
            var wavelengthClass = Protobuffers.Instrument.Common.instrumentTypeToWavelengthClass(rehydrationInfo.instrumentType);

            // The preset's date is the time of hydration, not a time read from the legacy data.
            return new LegacyPreset(id, experiment.name, DateTime.Now, workflow, new CuvetteUserParameters(numberOfMeasurements, numberOfInstrumentMeasurements,
                                        timePerDlsMeasurement, tempSetPoint, tempLock, pressurize, equilibrationTime, solvent, cuvette, slsParameters, temperatureSetPoint, disableLaser, elsParameters)
                                            , wavelengthClass);
        }


        /// <summary>
        /// Behaviour used while legacy results are rehydrated: a measurement list moves on to
        /// rehydrateMeasurements, Stop ends the actor, and anything else is logged and ignored.
        /// </summary>
        internal static Effect<T> rehydratingResults<T>(ExperimentStorageActorArgs args, Actor<object> ctx,
            IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state,
            LoadLegacyExperimentArgs<int, IActorRef<PresetMsg>, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>,
                IActorRef<ExperimentLoadResult>, IActorRef<ReportGenerationActor.ReportDoneMsg>> info, Experiment experiment,
            LegacyRehydrationInfo rehydrationInfo, Actor<object> measurementsRecvCtx, object message)
        {
            switch (message)
            {
                case FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement> _:
                    {
                        // The message is passed on as the raw object; the type check here only
                        // chooses the branch.
                        return rehydrateMeasurements<T>(args, ctx, reportStatusActor, state, info, experiment, rehydrationInfo, message, null);
                    }
                case ResultsRehydrationActor.Stop _:
                    {
                        // Stop here stops the actor that runs this behaviour, not the storage
                        // actor.
                        return ActorEffect<T>.Stop;
                    }
                default:
                    {
                        var errorMsg = string.Format("Received unexpected message of {0}", message);
                        measurementsRecvCtx.Log.Value.Log(LogLevel.DebugLevel, errorMsg);
                        // Becoming the same behaviour with unchanged arguments keeps the actor
                        // waiting, so stray messages never lose the rehydration context.
                        return new Become<T>(FuncConvert.FromFunc<T, Effect<T>>(msg =>
                                         rehydratingResults<T>(args, ctx, reportStatusActor, state, info, experiment, rehydrationInfo, measurementsRecvCtx, msg)));
                    }
            }

        }

        /// <summary>
        /// Same waiting behaviour as rehydratingResults, but for archived experiments; it also
        /// carries the file logger that rehydrateArchivedMeasurements needs.
        /// </summary>
        internal static Effect<T> rehydratingArchivedResults<T>(ExperimentStorageActorArgs args, NLog.Logger fileLogger, Actor<object> ctx,
            IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state,
            ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>,
                IActorRef<ReportGenerationActor.ReportDoneMsg>> info,
            LegacyRehydrationInfo rehydrationInfo, Actor<object> measurementsRecvCtx, object msg)
        {
            switch (msg)
            {
                case FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement> _:
                    {
                        // Archived rehydration takes its context from the
                        // ExperimentRehydrationInfo instead of an Experiment and a load request.
                        return rehydrateArchivedMeasurements<T>(args, fileLogger, ctx, reportStatusActor, state, info, rehydrationInfo, msg, null);
                    }
                case ResultsRehydrationActor.Stop _:
                    {
                        return ActorEffect<T>.Stop;
                    }
                default:
                    {
                        var errorMsg = string.Format("Received unexpected message of {0}", msg);
                        measurementsRecvCtx.Log.Value.Log(LogLevel.DebugLevel, errorMsg);
                        // Unexpected messages are logged at debug level, and the actor keeps
                        // waiting with the same arguments.
                        return new Become<T>(FuncConvert.FromFunc<T, Effect<T>>(nextMsg =>
                                         rehydratingArchivedResults<T>(args, fileLogger, ctx, reportStatusActor, state, info, rehydrationInfo, measurementsRecvCtx, nextMsg)));
                    }
            }
        }

        /// <summary>
        /// Main receive loop: each message goes to MessageHandler, which returns the next behaviour.
        /// </summary>
        internal static Effect<object> running(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath,
            NLog.Logger fileLogger, IActorRef<FSharpList<Experiment>> pub, Actor<object> ctx,
            IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state)
        {
            // The handler captures the current state, so each message is processed against the
            // state passed into this call.
            return actor.Bind<object>(ctx.Receive(), new MessageHandler(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state));
        }

        /// <summary>
        /// Only InstrumentSelected changes the state, by storing the selected instrument's actions;
        /// every other instrument message leaves the state as it is.
        /// </summary>
        internal static Effect<object> handleInstrumentMsg(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath,
            NLog.Logger fileLogger, IActorRef<FSharpList<Experiment>> pub, Actor<object> ctx,
            IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, Types.InstrumentMsg msg)
        {
            switch (msg)
            {
                case Types.InstrumentMsg.InstrumentSelected iM:
                    var selectedInstrument = iM.item;
                    ctx.Log.Value.Log(LogLevel.InfoLevel,
                    string.Format("Instrument selected: {0}", selectedInstrument));
                    return running(args, archiveFilePath,
                                    fileLogger, pub, ctx,
                                    reportStatusActor, new ExperimentStorageState(state.experimentList, state.autoDeletedExps, FSharpOption<InstrumentActions.Actions>.Some(selectedInstrument.actions),
                                                        state.rehydrationActor, state.sizeAsDiameter));
            }
            // Unmatched instrument messages return to the receive loop with the same state.
            return running(args, archiveFilePath,
                            fileLogger, pub, ctx,
                            reportStatusActor, state);
        }
    }
}
