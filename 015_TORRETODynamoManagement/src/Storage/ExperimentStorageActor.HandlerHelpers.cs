namespace TORRETO.Dynamo.Management.Storage {

 using System;
 using Akka.Event;
 using static Akkling.ActorRefs;
 using static Akkling.Actors;
 using Microsoft.FSharp.Collections;
 using Microsoft.FSharp.Core;
 using NLog;
 using LogLevel = Akka.Event.LogLevel;

 public static partial class ExperimentStorageActor {

   /// logs a failed experiment file generation and reports it.
   internal static Effect<object> OnExperimentFileFailed(
     ExperimentStorageActorArgs args,
     Logger fileLogger,
     Actor<object> ctx,
     GenerateExperimentFileArgs<IActorRef<ExperimentIdMsg>, TORRETO.DynamoCore.Instrument.Info.Types.InstrumentInfo, FSharpList<TORRETO.DynamoCore.Common.Measurements.Measurement>, string, IActorRef<ReportGeneration.ReportGenerationActor.ReportDoneMsg>, TORRETO.DynamoCore.Common.UserParameters.CuvetteUserParameters> info,
     Exception e) {
     // Logs the whole exception through the actor's own logger; the report below carries only the
     // experiment name, not the exception.
     ctx.Log.Value.Log(LogLevel.ErrorLevel, $"Failed to generate experiment file: {e}");
     ReportFailure(args, fileLogger, $"Failed Generating experiment file for {info.name}");
     // Ignore leaves the current behavior in place, so one failed file neither stops the actor nor
     // changes its handler.
     return ActorEffect<object>.Ignore;
   }

   /// true when the experiment is the one the rehydration asks for.
   internal static bool IsRequestedExperiment(
     LoadLegacyExperimentArgs<int, IActorRef<PresetMsg>, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ExperimentLoadResult>, IActorRef<ReportGeneration.ReportGenerationActor.ReportDoneMsg>> info,
     Experiments.Experiment experiment) {
     // Matches on the id alone, so two experiments sharing an id would both count as requested.
     return experiment.Id == info.experimentId;
   }

   /// once the measurements receiver is known, handle messages while the experiment is rehydrating.
   internal static Effect<object> BecomeRehydrating(
     ExperimentStorageActorArgs args,
     Actor<object> ctx,
     IActorRef<ReportGeneration.ReportGenerationActor.ReportStatusMsg> reportStatusActor,
     ExperimentStorageState state,
     LoadLegacyExperimentArgs<int, IActorRef<PresetMsg>, FSharpOption<IActorRef<ResultsRehydrationActor.ResultsRehydrationProgress>>, IActorRef<ExperimentLoadResult>, IActorRef<ReportGeneration.ReportGenerationActor.ReportDoneMsg>> info,
     Experiments.Experiment experiment,
     TORRETO.Dynamo.Management.Storage.Protobuffers.LegacyExperiment.P2D.LegacyRehydrationInfo rehydrationInfo,
     Actor<object> measurementsRecvCtx) {
     // Swaps the actor's handler via Akkling's Become; later messages go to
     // HandleRehydrationMessage, which captures these arguments as they are now, until it returns
     // another effect.
     return new Become<object>(
       FuncConvert.FromFunc<object, Effect<object>>(message =>
         HandleRehydrationMessage<object>(args, ctx, reportStatusActor, state, info, experiment, rehydrationInfo, measurementsRecvCtx, message)));
   }
 }
}
