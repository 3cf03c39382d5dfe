/*
 * Defines the messages the experiment storage actor accepts, shaped as an F# discriminated union.
 * An abstract base keeps an integer tag, and one nested subclass per case holds that case's
 * payload. Callers build messages through the New... factories or the shared
 * CancelExperimentProcessing instance, and receivers branch on Tag or the Is... properties, with
 * each case fixed to a tag from 0 to 8. Equality and hashing compare tags first and then pass the
 * payload to MsgEquals, MsgEqualsWithComparer or GetMsgHashCode, and text output goes through F#
 * %A formatting. Nested debug proxies show each case's payload in the debugger in place of its
 * hidden field.
 */
namespace TORRETO.Dynamo.Management.Storage;

using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static Akkling.ActorRefs;
using Experiment = Experiments.Experiment;
using ResultsRehydrationProgress = ResultsRehydrationActor.ResultsRehydrationProgress;
using ReportDoneMsg = TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportDoneMsg;
using InstrumentType = TORRETO.DynamoCore.Instrument.Info.Types.InstrumentType;
using InstrumentInfo = TORRETO.DynamoCore.Instrument.Info.Types.InstrumentInfo;
using Workflow = TORRETO.DynamoCore.Common.UserParameters.Workflow;
using CuvetteUserParameters = TORRETO.DynamoCore.Common.UserParameters.CuvetteUserParameters;
using Measurement = TORRETO.DynamoCore.Common.Measurements.Measurement;

public static partial class ExperimentStorageActor {
  public partial class ExperimentStorageActorMsg : IEquatable<ExperimentStorageActorMsg>, IStructuralEquatable {
    /// <summary>
    /// True only for tag 3, the LoadLegacyExperiment case. Like the other case tests, it is hidden
    /// from the debugger's member list, so a watch window shows the payload rather than a column of
    /// booleans.
    /// </summary>
    [DebuggerNonUserCodeAttribute]
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public bool IsLoadLegacyExperiment {
      [DebuggerNonUserCodeAttribute]
      get { return Tag == 3; }
    }

    /// <summary>
    /// The UnionCase index 4 matches the tag 4 that DeleteExperiments passes to its base
    /// constructor. Keep the two equal, because Tag checks and F# reflection over the union both
    /// identify the case by this number.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.UnionCase, 4)]
    public static ExperimentStorageActorMsg NewDeleteExperiments(FSharpList<int> _experimentIds) {
      return new DeleteExperiments(_experimentIds);
    }

    [DebuggerNonUserCodeAttribute]
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public bool IsDeleteExperiments {
      [DebuggerNonUserCodeAttribute]
      get { return Tag == 4; }
    }

    /// <summary>
    /// The id list is stored as passed, with no checks. An empty FSharpList still builds a valid
    /// tag 5 message.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.UnionCase, 5)]
    public static ExperimentStorageActorMsg NewQueueForAutoDelete(FSharpList<int> _experimentIds) {
      return new QueueForAutoDelete(_experimentIds);
    }

    [DebuggerNonUserCodeAttribute]
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public bool IsQueueForAutoDelete {
      [DebuggerNonUserCodeAttribute]
      get { return Tag == 5; }
    }

    /// <summary>
    /// DeleteExperiments, QueueForAutoDelete and FinishAutoDelete carry the same payload shape, so
    /// only the tag tells them apart. For example, DeleteExperiments [1;2] and FinishAutoDelete
    /// [1;2] compare unequal at the tag step (4 against 6) before their lists are looked at.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.UnionCase, 6)]
    public static ExperimentStorageActorMsg NewFinishAutoDelete(FSharpList<int> _experimentIds) {
      return new FinishAutoDelete(_experimentIds);
    }

    [DebuggerNonUserCodeAttribute]
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public bool IsFinishAutoDelete {
      [DebuggerNonUserCodeAttribute]
      get { return Tag == 6; }
    }

    /// <summary>
    /// The payload's progress reference is an FSharpOption, so it may be None. The
    /// IActorRef&lt;ReportDoneMsg&gt; reference is not optional.
    /// </summary>
    [CompilationMappingAttribute(SourceConstructFlags.UnionCase, 7)]
    public static ExperimentStorageActorMsg NewUpdateNameOperatorComments(ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationProgress>>, IActorRef<ReportDoneMsg>> item) {
      return new UpdateNameOperatorComments(item);
    }

    [DebuggerNonUserCodeAttribute]
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public bool IsUpdateNameOperatorComments {
      [DebuggerNonUserCodeAttribute]
      get { return Tag == 7; }
    }

    /// <summary>
    /// This payloadless case is served from one shared instance instead of a new object per call,
    /// so every caller receives the same reference. It carries tag 8.
    /// </summary>
    [DebuggerNonUserCodeAttribute]
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public static ExperimentStorageActorMsg CancelExperimentProcessing {
      [CompilationMappingAttribute(SourceConstructFlags.UnionCase, 8)]
      get { return _unique_CancelExperimentProcessing; }
    }

    [DebuggerNonUserCodeAttribute]
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public bool IsCancelExperimentProcessing {
      [DebuggerNonUserCodeAttribute]
      get { return Tag == 8; }
    }

    /// <summary>
    /// Tag is the only discriminator the base class keeps. Values 0 to 8 map in order to
    /// AddExperimentFile, UpdateExperiment, GenerateExperimentFile, LoadLegacyExperiment,
    /// DeleteExperiments, QueueForAutoDelete, FinishAutoDelete, UpdateNameOperatorComments and
    /// CancelExperimentProcessing.
    /// </summary>
    [DebuggerNonUserCodeAttribute]
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    public int Tag {
      [DebuggerNonUserCodeAttribute]
      get {
        return _tag;
      }
    }

    /// <summary>
    /// Backs the DebuggerDisplay attribute on every case class. It renders the message through F#
    /// structured %A formatting with extra flags, so the debugger shows case and field names
    /// inline.
    /// </summary>
    [SpecialNameAttribute]
    [DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExperimentStorageActorMsg, string>
        >(new PrintfFormat<FSharpFunc<ExperimentStorageActorMsg, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// The %+A format prints the case name followed by its payload's structure. Log output
    /// therefore depends on how each payload type formats itself.
    /// </summary>
    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ExperimentStorageActorMsg, string>
        >(new PrintfFormat<FSharpFunc<ExperimentStorageActorMsg, string>, Unit, string, string, ExperimentStorageActorMsg>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Per-case hashing is delegated to GetMsgHashCode, which receives the comparer and this
    /// message. The comparer lets IStructuralEquatable callers control how payload values are
    /// hashed.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      return this == null ? 0 : GetMsgHashCode(comp, this, null);
    }

    /// <summary>
    /// Sealed so that no case class can change hashing apart from Equals. Passing F#'s generic
    /// equality comparer keeps this hash consistent with the structural Equals overloads below.
    /// </summary>
    public sealed override int GetHashCode() {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// A non-message obj gives false, and differing tags also give false without touching the
    /// payloads. Only when tags match does MsgEqualsWithComparer compare payloads. For example,
    /// UpdateExperiment (tag 1) against DeleteExperiments (tag 4) stops at the tag test.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      var cond = this;
      return cond != null
        ? (obj is ExperimentStorageActorMsg _tmp1
          ? (_tag == _tmp1._tag ? MsgEqualsWithComparer(this, _tmp1, comp, null) : false)
          : false)
        : obj == null;
    }

    /// <summary>
    /// A null obj yields false. Otherwise the tags must match before MsgEquals compares payloads,
    /// so the cheap integer test filters most mismatches.
    /// </summary>
    public bool Equals(ExperimentStorageActorMsg obj) {
      var cond = this;
      return cond != null
        ? obj != null
          ? (_tag == obj._tag ? MsgEquals(this, obj, null) : false)
          : false
        : !(obj != null);
    }

    /// <summary>
    /// Forwards to the typed overload. Anything that is not an ExperimentStorageActorMsg, including
    /// null, compares unequal.
    /// </summary>
    public sealed override bool Equals(object obj) {
      var _tmp1 = obj as ExperimentStorageActorMsg;
      return _tmp1 != null ? Equals(_tmp1) : false;
    }
    /// <summary>
    /// The tag 0 case, carrying the arguments for adding an experiment file. Its single field is
    /// hidden from the debugger and shown through AddExperimentFileDebugProxy instead.
    /// </summary>
    [SpecialNameAttribute]
    [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [SerializableAttribute]
    [DebuggerTypeProxyAttribute(typeof(ExperimentStorageActorMsg.AddExperimentFileDebugProxy))]
    public class AddExperimentFile : ExperimentStorageActorMsg {
      /// <summary>
      /// The field is readonly, so its reference is fixed once the constructor runs. That keeps
      /// equality and hashing stable for the message's lifetime, as far as the payload itself does
      /// not change.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly AddExperimentFileArgs<DateTime, IActorRef<ExperimentIdMsg>, InstrumentType, string, Workflow> item;

      [DebuggerNonUserCodeAttribute]
      internal AddExperimentFile(AddExperimentFileArgs<DateTime, IActorRef<ExperimentIdMsg>, InstrumentType, string, Workflow> item) : base(0) {
        this.item = item;
      }
      [CompilationMappingAttribute(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCodeAttribute]
      public AddExperimentFileArgs<DateTime, IActorRef<ExperimentIdMsg>, InstrumentType, string, Workflow> Item {
        [DebuggerNonUserCodeAttribute]
        get { return item; }
      }
    }
    [SpecialNameAttribute]
    [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [SerializableAttribute]
    [DebuggerTypeProxyAttribute(typeof(ExperimentStorageActorMsg.UpdateExperimentDebugProxy))]
    public class UpdateExperiment : ExperimentStorageActorMsg {
      /// <summary>
      /// The tag 1 case. The field name and the lowercase experiment property follow the union
      /// field's own name rather than the usual Item.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly Experiment _experiment;

      [DebuggerNonUserCodeAttribute]
      internal UpdateExperiment(Experiment _experiment) : base(1) {
        this._experiment = _experiment;
      }
      [CompilationMappingAttribute(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCodeAttribute]
      public Experiment experiment {
        [DebuggerNonUserCodeAttribute]
        get { return _experiment; }
      }
    }
    [SpecialNameAttribute]
    [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [SerializableAttribute]
    [DebuggerTypeProxyAttribute(typeof(ExperimentStorageActorMsg.GenerateExperimentFileDebugProxy))]
    public class GenerateExperimentFile : ExperimentStorageActorMsg {
      /// <summary>
      /// The tag 2 case. Its payload includes the measurement list, instrument info, user
      /// parameters and a reference to notify with ReportDoneMsg.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly GenerateExperimentFileArgs<IActorRef<ExperimentIdMsg>, InstrumentInfo, FSharpList<Measurement>, string, IActorRef<ReportDoneMsg>, CuvetteUserParameters> item;

      [DebuggerNonUserCodeAttribute]
      internal GenerateExperimentFile(GenerateExperimentFileArgs<IActorRef<ExperimentIdMsg>, InstrumentInfo, FSharpList<Measurement>, string, IActorRef<ReportDoneMsg>, CuvetteUserParameters> item) : base(2) {
        this.item = item;
      }
      [CompilationMappingAttribute(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCodeAttribute]
      public GenerateExperimentFileArgs<IActorRef<ExperimentIdMsg>, InstrumentInfo, FSharpList<Measurement>, string, IActorRef<ReportDoneMsg>, CuvetteUserParameters> Item {
        [DebuggerNonUserCodeAttribute]
        get { return item; }
      }
    }
    [SpecialNameAttribute]
    [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [SerializableAttribute]
    [DebuggerTypeProxyAttribute(typeof(ExperimentStorageActorMsg.LoadLegacyExperimentDebugProxy))]
    public class LoadLegacyExperiment : ExperimentStorageActorMsg {
      /// <summary>
      /// The tag 3 case. Its payload carries a reply reference typed for ExperimentLoadResult and
      /// an optional progress reference, which may be None.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly LoadLegacyExperimentArgs<int, IActorRef<PresetMsg>, FSharpOption<IActorRef<ResultsRehydrationProgress>>, IActorRef<ExperimentLoadResult>, IActorRef<ReportDoneMsg>> item;

      [DebuggerNonUserCodeAttribute]
      internal LoadLegacyExperiment(LoadLegacyExperimentArgs<int, IActorRef<PresetMsg>, FSharpOption<IActorRef<ResultsRehydrationProgress>>, IActorRef<ExperimentLoadResult>, IActorRef<ReportDoneMsg>> item) : base(3) {
        this.item = item;
      }
      [CompilationMappingAttribute(SourceConstructFlags.Field, 3, 0)]
      [DebuggerNonUserCodeAttribute]
      public LoadLegacyExperimentArgs<int, IActorRef<PresetMsg>, FSharpOption<IActorRef<ResultsRehydrationProgress>>, IActorRef<ExperimentLoadResult>, IActorRef<ReportDoneMsg>> Item {
        [DebuggerNonUserCodeAttribute]
        get { return item; }
      }
    }
    [SpecialNameAttribute]
    [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [SerializableAttribute]
    [DebuggerTypeProxyAttribute(typeof(ExperimentStorageActorMsg.DeleteExperimentsDebugProxy))]
    public class DeleteExperiments : ExperimentStorageActorMsg {
      /// <summary>
      /// The tag 4 case. It holds the ids exactly as supplied, with no deduplication or ordering.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly FSharpList<int> _experimentIds;

      [DebuggerNonUserCodeAttribute]
      internal DeleteExperiments(FSharpList<int> _experimentIds) : base(4) {
        this._experimentIds = _experimentIds;
      }
      [CompilationMappingAttribute(SourceConstructFlags.Field, 4, 0)]
      [DebuggerNonUserCodeAttribute]
      public FSharpList<int> experimentIds {
        [DebuggerNonUserCodeAttribute]
        get { return _experimentIds; }
      }
    }
    [SpecialNameAttribute]
    [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [SerializableAttribute]
    [DebuggerTypeProxyAttribute(typeof(ExperimentStorageActorMsg.QueueForAutoDeleteDebugProxy))]
    public class QueueForAutoDelete : ExperimentStorageActorMsg {
      /// <summary>
      /// The tag 5 case, holding an id list of the same shape as DeleteExperiments.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly FSharpList<int> _experimentIds;

      [DebuggerNonUserCodeAttribute]
      internal QueueForAutoDelete(FSharpList<int> _experimentIds) : base(5) {
        this._experimentIds = _experimentIds;
      }
      [CompilationMappingAttribute(SourceConstructFlags.Field, 5, 0)]
      [DebuggerNonUserCodeAttribute]
      public FSharpList<int> experimentIds {
        [DebuggerNonUserCodeAttribute]
        get { return _experimentIds; }
      }
    }
    [SpecialNameAttribute]
    [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [SerializableAttribute]
    [DebuggerTypeProxyAttribute(typeof(ExperimentStorageActorMsg.FinishAutoDeleteDebugProxy))]
    public class FinishAutoDelete : ExperimentStorageActorMsg {
      /// <summary>
      /// The tag 6 case. Its payload shape matches the other two id-list cases, so receivers must
      /// distinguish them by tag.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly FSharpList<int> _experimentIds;

      [DebuggerNonUserCodeAttribute]
      internal FinishAutoDelete(FSharpList<int> _experimentIds) : base(6) {
        this._experimentIds = _experimentIds;
      }
      [CompilationMappingAttribute(SourceConstructFlags.Field, 6, 0)]
      [DebuggerNonUserCodeAttribute]
      public FSharpList<int> experimentIds {
        [DebuggerNonUserCodeAttribute]
        get { return _experimentIds; }
      }
    }
    [SpecialNameAttribute]
    [DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [SerializableAttribute]
    [DebuggerTypeProxyAttribute(typeof(ExperimentStorageActorMsg.UpdateNameOperatorCommentsDebugProxy))]
    public class UpdateNameOperatorComments : ExperimentStorageActorMsg {
      /// <summary>
      /// The tag 7 case, whose payload is the same six-argument ExperimentRehydrationInfo that its
      /// factory takes.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal readonly ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationProgress>>, IActorRef<ReportDoneMsg>> item;

      [DebuggerNonUserCodeAttribute]
      internal UpdateNameOperatorComments(ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationProgress>>, IActorRef<ReportDoneMsg>> item) : base(7) {
        this.item = item;
      }
      [CompilationMappingAttribute(SourceConstructFlags.Field, 7, 0)]
      [DebuggerNonUserCodeAttribute]
      public ExperimentRehydrationInfo<string, int, string, string, FSharpOption<IActorRef<ResultsRehydrationProgress>>, IActorRef<ReportDoneMsg>> Item {
        [DebuggerNonUserCodeAttribute]
        get { return item; }
      }
    }
    /// <summary>
    /// The debugger shows this proxy in place of AddExperimentFile. Its Item property reads the
    /// case's internal field directly, which works because both types are nested in the same class.
    /// </summary>
    [SpecialNameAttribute]
    internal class AddExperimentFileDebugProxy {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal ExperimentStorageActorMsg.AddExperimentFile _obj;

      [DebuggerNonUserCodeAttribute]
      public AddExperimentFileDebugProxy(ExperimentStorageActorMsg.AddExperimentFile obj) {
        _obj = obj;
      }
      [CompilationMappingAttribute(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCodeAttribute]
      public AddExperimentFileArgs<DateTime, IActorRef<ExperimentIdMsg>, InstrumentType, string, Workflow> Item {
        [DebuggerNonUserCodeAttribute]
        get { return _obj.item; }
      }
    }
    /// <summary>
    /// The proxy for UpdateExperiment. It exposes the experiment through a property named like the
    /// union field.
    /// </summary>
    [SpecialNameAttribute]
    internal class UpdateExperimentDebugProxy {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal ExperimentStorageActorMsg.UpdateExperiment _obj;

      [DebuggerNonUserCodeAttribute]
      public UpdateExperimentDebugProxy(ExperimentStorageActorMsg.UpdateExperiment obj) {
        _obj = obj;
      }
      [CompilationMappingAttribute(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCodeAttribute]
      public Experiment experiment {
        [DebuggerNonUserCodeAttribute]
        get { return _obj._experiment; }
      }
    }
    /// <summary>
    /// The proxy for GenerateExperimentFile. It returns the same payload reference that the case
    /// holds.
    /// </summary>
    [SpecialNameAttribute]
    internal class GenerateExperimentFileDebugProxy {
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal ExperimentStorageActorMsg.GenerateExperimentFile _obj;

      [DebuggerNonUserCodeAttribute]
      public GenerateExperimentFileDebugProxy(ExperimentStorageActorMsg.GenerateExperimentFile obj) {
        _obj = obj;
      }
      [CompilationMappingAttribute(SourceConstructFlags.Field, 2, 0)]
      [DebuggerNonUserCodeAttribute]
      public GenerateExperimentFileArgs<IActorRef<ExperimentIdMsg>, InstrumentInfo, FSharpList<Measurement>, string, IActorRef<ReportDoneMsg>, CuvetteUserParameters> Item {
        [DebuggerNonUserCodeAttribute]
        get { return _obj.item; }
      }
    }
    [SpecialNameAttribute]
    internal partial class LoadLegacyExperimentDebugProxy {
      /// <summary>
      /// Holds the LoadLegacyExperiment instance whose payload the debugger displays through this
      /// proxy.
      /// </summary>
      [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
      internal ExperimentStorageActorMsg.LoadLegacyExperiment _obj;
    }
  }
}
