// Members of the experiment storage actor that its callers use but no file of the repo holds,
// written from the callers (see README): the anonymous records its messages carry, the debugger
// views of the message cases, the message handlers and the receive loops.
using System;
using System.Diagnostics;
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
    using static Akkling.ActorRefs;
    using ResultsRehydrationProgress = ResultsRehydrationActor.ResultsRehydrationProgress;
    using ReportDoneMsg = TORRETO.Dynamo.Management.ReportGeneration.ReportGenerationActor.ReportDoneMsg;

    public static partial class ExperimentStorageActor
    {
        public partial class ExperimentStorageActorMsg
        {
            internal partial class LoadLegacyExperimentDebugProxy
            {
                public LoadLegacyExperimentDebugProxy(LoadLegacyExperiment obj) { _obj = obj; }

                public LoadLegacyExperimentArgs<int, IActorRef<PresetMsg>, FSharpOption<IActorRef<ResultsRehydrationProgress>>, IActorRef<ExperimentLoadResult>, IActorRef<ReportDoneMsg>> Item => _obj.item;
            }

            internal class DeleteExperimentsDebugProxy
            {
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
