/*
 * Holds the records and small function objects that the experiment storage actor is built from.
 * ExperimentFileMetaInfo pairs an experiment file's path with a workflow, an instrument type and a
 * timestamp, and gives equality, hashing and ordering over those four values. ToExperiment turns
 * such a record and an index into an Experiments.Experiment, and ReplaceExperiment swaps one
 * experiment for another by Id. ExperimentStorageActorArgs bundles everything the actor is created
 * with. MessageHandler dispatches each untyped message by its runtime type, passing the same
 * captured values and the current ExperimentStorageState, or a copy with one field replaced, on to
 * the next handler; StartHandler, InfoHandler and FailureHandler declare the values they capture.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Akka.Actor;
using Akkling;
using NLog;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using TORRETO.DynamoCore.Calculation;
using static TORRETO.DynamoCore.Common.Measurements;
using static TORRETO.DynamoCore.Common.UserParameters;
using TORRETO.Dynamo.Management.Export;
using TORRETO.Dynamo.Management.ReportGeneration;
using static TORRETO.Dynamo.Management.XML.Config;
using static TORRETO.AkkaUtilities.PubSub;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Instrument.Info.Types;

namespace TORRETO.Dynamo.Management.Storage {
  public static partial class ExperimentStorageActor {
    internal sealed partial class ExperimentFileMetaInfo: IEquatable<ExperimentFileMetaInfo>, IComparable<ExperimentFileMetaInfo>, System.Collections.IStructuralEquatable, System.IComparable, System.Collections.IStructuralComparable {
      /// <summary>
      /// Returns the timestamp the constructor stored. It is the last key CompareTo checks and the
      /// first value mixed into the hash.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 3)]
      internal System.DateTime timestamp {
        get {
          return tt;
        }
      }

      /// <summary>
      /// Stores the four values as given, with no checks. A null path is kept: it compares lowest
      /// under ordinal comparison, hashes as 0, and equals another null path.
      /// </summary>
      internal ExperimentFileMetaInfo(string path, Workflow workflow, InstrumentType instrumentType, System.DateTime timestamp) {
        tq = path;
        tr = workflow;
        ts = instrumentType;
        tt = timestamp;
      }

      /// <summary>
      /// F#'s "%+A" format prints the record structurally, with field names, so the text follows
      /// the field values rather than a hand-written layout.
      /// </summary>
      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExperimentFileMetaInfo, string>>((PrintfFormat<FSharpFunc<ExperimentFileMetaInfo, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<ExperimentFileMetaInfo, string>, Unit, string, string, ExperimentFileMetaInfo>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Compares four keys in turn and returns the first non-zero result: the path (ordinal,
      /// case-sensitive code-point order), then the workflow through F#'s generic comparer, then
      /// the instrument type, then the timestamp. For example, "B.dyno" against "a.dyno" is
      /// negative, because 'B' precedes 'a' by code point, whatever the other fields hold. Equal
      /// paths, workflows and types with timestamps 10:00 and 11:00 give DateTime.Compare's -1.
      /// </summary>
      public int CompareTo(ExperimentFileMetaInfo obj) {
        if (this != null) {
          if (obj != null) {
            var left = this;
            ExperimentFileMetaInfo right = obj;
            int num;
            System.Collections.IComparer genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
            num = string.CompareOrdinal(left.path, right.path);
            if (num < 0) {
              return num;
            }
            else if (num > 0) {
              return num;
            }
            else {
              genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
              int num2;
              Workflow leftWorkflow = left.workflow;
              Workflow rightWorkflow = right.workflow;
              num2 = leftWorkflow.CompareTo((object)rightWorkflow, genericComparer);
              if (num2 < 0) {
                return num2;
              }
              else if (num2 > 0) {
                return num2;
              }
              else {
                genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                int num3;
                InstrumentType leftInstrumentType = left.instrumentType;
                InstrumentType rightInstrumentType = right.instrumentType;
                num3 = leftInstrumentType.CompareTo(rightInstrumentType);
                if (num3 < 0) {
                  return num3;
                }
                else if (num3 > 0) {
                  return num3;
                }
                else {
                  return System.DateTime.Compare(left.timestamp, right.timestamp);
                }
              }
            }
          }
          else {
            // A non-null instance sorts after a null one, so nulls come first in an ascending
            // sort.
            return 1;
          }
        }
        else if (obj != null) {
          return -1;
        }
        else {
          return 0;
        }
      }

      /// <summary>
      /// The cast throws InvalidCastException for an argument of another type. A null argument
      /// casts to null and reaches the typed overload, which returns 1.
      /// </summary>
      public int CompareTo(object obj) {
        return CompareTo((ExperimentStorageActor.ExperimentFileMetaInfo)obj);
      }

      /// <summary>
      /// Same key order and null rules as the typed CompareTo, but here the workflow is compared
      /// with the comparer passed in rather than F#'s generic one. Path, instrument type and
      /// timestamp ignore comp.
      /// </summary>
      public int CompareTo(object obj, System.Collections.IComparer comp) {
        var other = (ExperimentStorageActor.ExperimentFileMetaInfo)obj;
        if (this != null) {
          if ((ExperimentStorageActor.ExperimentFileMetaInfo)obj != null) {
            int num = string.CompareOrdinal(path, other.path);
            if (num < 0) {
              return num;
            }
            else if (num > 0) {
              return num;
            }
            else {
              int num2;
              Workflow leftWorkflow = workflow;
              Workflow rightWorkflow = other.workflow;
              num2 = leftWorkflow.CompareTo((object)rightWorkflow, comp);
              if (num2 < 0) {
                return num2;
              }
              else if (num2 > 0) {
                return num2;
              }
              else {
                int num3;
                InstrumentType leftInstrumentType = instrumentType;
                InstrumentType rightInstrumentType = other.instrumentType;
                num3 = leftInstrumentType.CompareTo(rightInstrumentType);
                if (num3 < 0) {
                  return num3;
                }
                else if (num3 > 0) {
                  return num3;
                }
                else {
                  return System.DateTime.Compare(timestamp, other.timestamp);
                }
              }
            }
          }
          else {
            return 1;
          }
        }
        else if ((ExperimentStorageActor.ExperimentFileMetaInfo)obj != null) {
          return -1;
        }
        else {
          return 0;
        }
      }

      /// <summary>
      /// Folds the fields into one int in reverse key order: timestamp, instrument type, workflow,
      /// then path. Each step adds the constant, the field's hash and the previous hash shifted
      /// left 6 plus shifted right 2, so swapping two field values changes the result. Only the
      /// first three fields use comp. The path uses string.GetHashCode, which agrees with the
      /// ordinal string.Equals in Equals; on runtimes that randomize string hashing, the value
      /// differs between processes.
      /// </summary>
      public int GetHashCode(System.Collections.IEqualityComparer comp) {
        if (this != null) {
          int hash = 0;
          hash = (-1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<System.DateTime>(comp, timestamp) + ((hash << 6) + (hash >> 2))));
          hash = (-1640531527 + (instrumentType.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
          hash = (-1640531527 + (workflow.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
          int seed = -1640531527;
          string text = path;
          int pathHash;
          // A null path contributes 0 instead of throwing.
          if (text == null) {
            pathHash = 0;
          }
          else {
            pathHash = text.GetHashCode();
          }
          hash = (seed + (pathHash + ((hash << 6) + (hash >> 2))));
          return hash;
        }
        else {
          return 0;
        }
      }

      /// <summary>
      /// Uses F#'s generic equality comparer, so records that Equals treats as equal get equal
      /// hashes.
      /// </summary>
      public override int GetHashCode() {
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Structural equality: path, workflow, instrument type and timestamp must all match, checked
      /// in that order and stopping at the first mismatch. Workflow and instrument type are
      /// compared through comp. Null or an object of another type gives false.
      /// </summary>
      public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
        if (this != null) {
          var left = this;
          bool result;
          var right = obj as ExperimentStorageActor.ExperimentFileMetaInfo;
          if (right != null) {
            if (string.Equals(left.path, right.path)) {
              Workflow leftWorkflow = left.workflow;
              Workflow rightWorkflow = right.workflow;
              if (leftWorkflow.Equals((object)rightWorkflow, comp)) {
                InstrumentType leftInstrumentType = left.instrumentType;
                InstrumentType rightInstrumentType = right.instrumentType;
                if (leftInstrumentType.Equals((object)rightInstrumentType, comp)) {
                  result = System.DateTime.Equals(left.timestamp, right.timestamp);
                  return result;
                }
                else {
                  result = false;
                  return result;
                }
              }
              else {
                result = false;
                return result;
              }
            }
            else {
              result = false;
              return result;
            }
          }
          else {
            result = false;
            return result;
          }
        }
        else {
          return !(obj != null);
        }
      }

      /// <summary>
      /// Same four fields in the same order as the comparer-taking overload, but workflow and
      /// instrument type use their own Equals. A null argument gives false.
      /// </summary>
      public bool Equals(ExperimentFileMetaInfo obj) {
        if (this != null) {
          if (obj != null) {
            var left = this;
            ExperimentFileMetaInfo right = obj;
            if (string.Equals(left.path, right.path)) {
              if (left.workflow.Equals(right.workflow)) {
                if (left.instrumentType.Equals(right.instrumentType)) {
                  return System.DateTime.Equals(left.timestamp, right.timestamp);
                }
                else {
                  return false;
                }
              }
              else {
                return false;
              }
            }
            else {
              return false;
            }
          }
          else {
            return false;
          }
        }
        else {
          return !(obj != null);
        }
      }

      /// <summary>
      /// Anything that is not an ExperimentFileMetaInfo, null included, is unequal. Everything else
      /// goes to the typed Equals.
      /// </summary>
      public override bool Equals(object obj) {
        ExperimentFileMetaInfo other = obj as ExperimentFileMetaInfo;
        if (other != null) {
          return Equals(other);
        }
        else {
          return false;
        }
      }
    }

    /// <summary>
    /// Immutable set of dependencies for the storage actor: the parent IActorRefFactory, the
    /// experiment directories, references to the calculation, report generation, storage space
    /// monitor and export actors, three subscription endpoints, and a database factory. ToString
    /// prints it with the same "%+A" structural format as the meta-info record.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ExperimentStorageActorArgs {
      [CompilationMapping(SourceConstructFlags.Field, 0)]
      public IActorRefFactory parent { get; }

      [CompilationMapping(SourceConstructFlags.Field, 1)]
      public ExperimentDirectories directories { get; }

      [CompilationMapping(SourceConstructFlags.Field, 2)]
      public IActorRef<CalculationTypes.CalculationMsg> calcActor { get; }

      [CompilationMapping(SourceConstructFlags.Field, 3)]
      public IActorRef<ReportGenerationActor.ReportGenerationActorMsg> reportGenerationActor { get; }

      [CompilationMapping(SourceConstructFlags.Field, 4)]
      public IActorRef<StorageSpaceMonitor.StorageSpaceMonitorMsg> storageSpaceMonitor { get; }

      [CompilationMapping(SourceConstructFlags.Field, 5)]
      public IActorRef<ExportActor.ExportActorMsg> exportActor { get; }

      /// <summary>
      /// The three Subscribe endpoints carry instrument messages, storage actor messages and export
      /// settings. These are the message types MessageHandler dispatches on.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 6)]
      public IActorRef<Subscribe<Types.InstrumentMsg>> instrumentDetectSub { get; }

      [CompilationMapping(SourceConstructFlags.Field, 7)]
      public IActorRef<Subscribe<ExperimentStorageActorMsg>> experimentStorageSub { get; }

      [CompilationMapping(SourceConstructFlags.Field, 8)]
      public IActorRef<Subscribe<ExportSettings>> exportSettingsSub { get; }

      /// <summary>
      /// Curried function: it is applied first to a string and then to a bool, and both must be
      /// supplied before an IDatabase comes back.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.Field, 9)]
      public FSharpFunc<string, FSharpFunc<bool, TORRETO.TouchPersistence.Persistence.IDynamoDatabase.IDatabase>> getDynamoDatabase { get; }

      public ExperimentStorageActorArgs(IActorRefFactory parent, ExperimentDirectories directories, IActorRef<CalculationTypes.CalculationMsg> calcActor, IActorRef<ReportGenerationActor.ReportGenerationActorMsg> reportGenerationActor, IActorRef<StorageSpaceMonitor.StorageSpaceMonitorMsg> storageSpaceMonitor, IActorRef<ExportActor.ExportActorMsg> exportActor, IActorRef<Subscribe<Types.InstrumentMsg>> instrumentDetectSub, IActorRef<Subscribe<ExperimentStorageActorMsg>> experimentStorageSub, IActorRef<Subscribe<ExportSettings>> exportSettingsSub, FSharpFunc<string, FSharpFunc<bool, TORRETO.TouchPersistence.Persistence.IDynamoDatabase.IDatabase>> getDynamoDatabase) {
        this.parent = parent;
        this.directories = directories;
        this.calcActor = calcActor;
        this.reportGenerationActor = reportGenerationActor;
        this.storageSpaceMonitor = storageSpaceMonitor;
        this.exportActor = exportActor;
        this.instrumentDetectSub = instrumentDetectSub;
        this.experimentStorageSub = experimentStorageSub;
        this.exportSettingsSub = exportSettingsSub;
        this.getDynamoDatabase = getDynamoDatabase;
      }

      public override string ToString() {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExperimentStorageActorArgs, string>>((PrintfFormat<FSharpFunc<ExperimentStorageActorArgs, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<ExperimentStorageActorArgs, string>, Unit, string, string, ExperimentStorageActorArgs>("%+A")).Invoke(this);
      }
    }

    /// <summary>
    /// Maps an experiment name to its file in the archive directory; the ".dyno" extension is
    /// always appended, so the name must be passed without it.
    /// </summary>
    [Serializable]
    internal sealed class ArchiveFilePath : FSharpFunc<string, string> {
      /// <summary>
      /// Only args.directories.archive is read from these arguments here.
      /// </summary>
      public ExperimentStorageActorArgs args;

      internal ArchiveFilePath(ExperimentStorageActorArgs args) {
        this.args = args;
      }

      /// <summary>
      /// If name is itself a rooted path, Path.Combine drops the archive directory and the result
      /// is just that path with ".dyno" added.
      /// </summary>
      public override string Invoke(string name) {
        // For example, name "exp42" with archive "/data/art" gives "/data/art/exp42.dyno".
        return System.IO.Path.Combine(args.directories.archive, name + ".dyno");
      }
    }

    /// <summary>
    /// Failure branch for getting an experiment file's meta info. It logs at Debug level and
    /// returns null, which F# treats as None, so the caller gets an empty option instead of an
    /// exception.
    /// </summary>
    [Serializable]
    internal sealed class LogMetaInfoFailure : FSharpFunc<Unit, FSharpOption<ExperimentFileMetaInfo>> {
      public string experimentFile;

      public Logger logger;

      internal LogMetaInfoFailure(string experimentFile, Logger logger) {
        this.experimentFile = experimentFile;
        this.logger = logger;
      }

      /// <summary>
      /// The argument is Unit, so its "%P()" hole prints only "()"; the file name is the one real
      /// detail in the message.
      /// </summary>
      public override FSharpOption<ExperimentFileMetaInfo> Invoke(Unit err) {
        logger.Debug(PrintfModule.PrintFormatToStringThen<string>((PrintfFormat<string, Unit, string, string>)(new PrintfFormat<string, Unit, string, string, Tuple<string, Unit>>("Could not extract workflow/timestamp from file %P(): %P()",
                                                              new object[]
                                                              {
                                                                experimentFile,
                                                                err
                                                              },
                                                              null))));
        return null;
      }
    }

    /// <summary>
    /// Builds an Experiments.Experiment from an index and a meta-info record, passing the index, a
    /// name, the timestamp, the instrument type and the workflow. The name is the path's file name
    /// with the extension text removed. The timestamp goes through DateTime.ToBinary, which keeps
    /// the DateTimeKind with the ticks, so DateTime.FromBinary restores both.
    /// </summary>
    [Serializable]
    internal sealed class ToExperiment : OptimizedClosures.FSharpFunc<int, ExperimentFileMetaInfo, Experiments.Experiment> {
      internal ToExperiment() {
      }

      public override Experiments.Experiment Invoke(int index, ExperimentFileMetaInfo info) {
        // Replace removes every ".dyno" in the file name, not only a trailing one. For example,
        // "/data/art/exp42.dyno" gives "exp42", and "a.dynob.dyno" gives "ab".
        return new Experiments.Experiment(index, System.IO.Path.GetFileName(info.path).Replace(".dyno", ""), info.timestamp.ToBinary(), info.instrumentType, info.workflow);
      }

      /// <summary>
      /// The closure holds no state, so one shared instance serves every use.
      /// </summary>
      internal static readonly ToExperiment Instance = new ToExperiment();
    }

    [Serializable]
    internal sealed class TimestampOf : FSharpFunc<ExperimentFileMetaInfo, System.DateTime> {
      internal TimestampOf() {
      }

      public override System.DateTime Invoke(ExperimentFileMetaInfo info) {
        return info.timestamp;
      }

      internal static readonly TimestampOf Instance = new TimestampOf();
    }

    [Serializable]
    internal sealed class IdentityOption : FSharpFunc<FSharpOption<ExperimentFileMetaInfo>, FSharpOption<ExperimentFileMetaInfo>> {
      internal IdentityOption() {
      }

      public override FSharpOption<ExperimentFileMetaInfo> Invoke(FSharpOption<ExperimentFileMetaInfo> x) {
        return x;
      }

      internal static readonly IdentityOption Instance = new IdentityOption();
    }

    /// <summary>
    /// Behavior for an actor that receives ReportStatusMsg. Each call with the actor context hands
    /// control to ReportStatus.runReportStatus and returns that effect unchanged.
    /// </summary>
    [Serializable]
    internal sealed class ReportStatusBehavior : FSharpFunc<Actor<ReportGenerationActor.ReportStatusMsg>, Effect<ReportGenerationActor.ReportStatusMsg>> {
      internal ReportStatusBehavior() {
      }

      public override Effect<ReportGenerationActor.ReportStatusMsg> Invoke(Actor<ReportGenerationActor.ReportStatusMsg> ctx) {
        return ExperimentStorageActor.ReportStatus.runReportStatus(ctx);
      }

      internal static readonly ReportStatusBehavior Instance = new ReportStatusBehavior();
    }

    /// <summary>
    /// Untyped receive function of the storage actor. It captures the actor arguments, the archive
    /// path function, the file logger, a reference that accepts experiment lists, the actor
    /// context, the report status actor and the state it was built with. Each branch returns the
    /// effect produced by the next handler.
    /// </summary>
    [Serializable]
    internal sealed class MessageHandler : FSharpFunc<object, Effect<object>> {
      public ExperimentStorageActorArgs args;

      public FSharpFunc<string, string> archiveFilePath;

      public Logger fileLogger;

      public IActorRef<FSharpList<Experiments.Experiment>> pub;

      public Actor<object> ctx;

      public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;

      /// <summary>
      /// Snapshot of the state at the time this handler was built. It is never modified in place;
      /// the branches that change state build a new ExperimentStorageState and pass that on.
      /// </summary>
      public ExperimentStorageState state;

      internal MessageHandler(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath, Logger fileLogger, IActorRef<FSharpList<Experiments.Experiment>> pub, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state) {
        this.args = args;
        this.archiveFilePath = archiveFilePath;
        this.fileLogger = fileLogger;
        this.pub = pub;
        this.ctx = ctx;
        this.reportStatusActor = reportStatusActor;
        this.state = state;
      }

      /// <summary>
      /// The type tests run in order and the first match wins. A message of none of the four types
      /// yields the Ignore effect, so the state stays as it was.
      /// </summary>
      public override Effect<object> Invoke(object msg) {
        // Storage actor messages go to sw and instrument messages go to sx, each with the captured
        // state unchanged.
        if (msg is ExperimentStorageActorMsg) {
          return ExperimentStorageActor.sw(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state, (ExperimentStorageActorMsg)msg);
        }
        if (msg is Types.InstrumentMsg) {
          return ExperimentStorageActor.sx(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state, (Types.InstrumentMsg)msg);
        }
        if (msg is ExperimentStorageInternalMsg) {
          // RehydrationDone: the rehydration actor is gone; the rest of the state carries over.
          ExperimentStorageState state2 = withRehydrationActor(state, FSharpOption<IActorRef<object>>.None);
          return ExperimentStorageActor.so(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state2);
        }
        if (msg is ExportSettings) {
          ExportSettings exportSettings = (ExportSettings)msg;
          // Only the size-as-diameter flag (reports) is taken from the export settings.
          ExperimentStorageState state3 = new ExperimentStorageState(state.experimentList, state.autoDeletedExps, state.actions, state.rehydrationActor, exportSettings.SizeAsDiameter);
          return ExperimentStorageActor.so(args, archiveFilePath, fileLogger, pub, ctx, reportStatusActor, state3);
        }
        return ActorEffect<object>.Ignore;
      }
    }

    [Serializable]
    internal sealed partial class StartHandler : FSharpFunc<Unit, Effect<object>> {
      /// <summary>
      /// Captures only the actor arguments. Its Unit input carries nothing, so everything it needs
      /// comes from args.
      /// </summary>
      public ExperimentStorageActorArgs args;

      internal StartHandler(ExperimentStorageActorArgs args) {
        this.args = args;
      }
    }

    [Serializable]
    internal sealed class ReplaceExperiment : FSharpFunc<Experiments.Experiment, Experiments.Experiment> {
      public Experiments.Experiment newExperiment;

      internal ReplaceExperiment(Experiments.Experiment newExperiment) {
        this.newExperiment = newExperiment;
      }

      public override Experiments.Experiment Invoke(Experiments.Experiment exp) {
        // Only Id is compared, so the new experiment replaces the old one even when its name,
        // timestamp or other fields differ.
        if (exp.Id == this.newExperiment.Id) {
            return this.newExperiment;
        }
        else {
          return exp;
        }
      }
    }

    [Serializable]
    internal sealed partial class InfoHandler : FSharpFunc<Unit, Effect<object>> {
      /// <summary>
      /// Captures the same values as MessageHandler, plus the arguments of one experiment file
      /// generation in info.
      /// </summary>
      public ExperimentStorageActorArgs args;

      public FSharpFunc<string, string> archiveFilePath;

      public Logger fileLogger;

      public IActorRef<FSharpList<Experiments.Experiment>> pub;

      public Actor<object> ctx;

      public IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor;

      public ExperimentStorageState state;

      /// <summary>
      /// The generic arguments fix the generation arguments to an ExperimentIdMsg reference,
      /// instrument info, a measurement list, a string, a ReportDoneMsg reference and cuvette user
      /// parameters.
      /// </summary>
      public GenerateExperimentFileArgs<IActorRef<ExperimentIdMsg>, InstrumentInfo, FSharpList<Measurement>, string, IActorRef<ReportGenerationActor.ReportDoneMsg>, CuvetteUserParameters> info;

      internal InfoHandler(ExperimentStorageActorArgs args, FSharpFunc<string, string> archiveFilePath, Logger fileLogger, IActorRef<FSharpList<Experiments.Experiment>> pub, Actor<object> ctx, IActorRef<ReportGenerationActor.ReportStatusMsg> reportStatusActor, ExperimentStorageState state, GenerateExperimentFileArgs<IActorRef<ExperimentIdMsg>, InstrumentInfo, FSharpList<Measurement>, string, IActorRef<ReportGenerationActor.ReportDoneMsg>, CuvetteUserParameters> info) {
        this.args = args;
        this.archiveFilePath = archiveFilePath;
        this.fileLogger = fileLogger;
        this.pub = pub;
        this.ctx = ctx;
        this.reportStatusActor = reportStatusActor;
        this.state = state;
        this.info = info;
      }
    }

    [Serializable]
    internal sealed partial class FailureHandler : FSharpFunc<Exception, Effect<object>> {
      /// <summary>
      /// Receives an exception instead of Unit. It captures the actor arguments, the file logger,
      /// the context and the generation info, but not the state or the experiment list reference.
      /// </summary>
      public ExperimentStorageActorArgs args;

      public Logger fileLogger;

      public Actor<object> ctx;

      public GenerateExperimentFileArgs<IActorRef<ExperimentIdMsg>, InstrumentInfo, FSharpList<Measurement>, string, IActorRef<ReportGenerationActor.ReportDoneMsg>, CuvetteUserParameters> info;
    }
  }
}
