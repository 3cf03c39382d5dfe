/*
 * Wires data streams for an instrument's slices as a chain of WAkka Simple actor steps that each
 * yield Result<SliceMapping, string>. MapSlicesWithLog receives a logger and runs mapSlices.
 * SliceResultThen then sends an Ok mapping to SetupSliceStreams and an Error to SliceErrorReturn.
 * SetupSliceStreams spawns a child only when the slice has a dls mapping, then uses UnitResultThen
 * to continue into CreateFirstChildStep or FirstChildError. LoggerResultThen and LoggerErrorReturn
 * make the same Ok/Error split for a Result carrying a Logger. SliceErrorReturn and
 * LoggerErrorReturn pass the error string through unchanged, so no later step runs.
 */
#pragma warning disable IDE1006 // Naming Styles
namespace TORRETO.DynamoCore.Instrument.Info
{
  using FsToolkit.ErrorHandling;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Collections;
  using System;
  using System.Diagnostics;
  using Unit = Microsoft.FSharp.Core.Unit;
  using static TORRETO.DynamoCore.Instrument.Data.DataMapping;
  using static TORRETO.DynamoCore.Daemon.DaemonTypes;
  using static TORRETO.DynamoCore.Instrument.Data.Readings;
  using TORRETO.DynamoCore.Daemon.Control;
  using TORRETO.DynamoCore.Daemon.Streaming;
  using static WAkka.Simple;
  using WAkka.Common;
  using static TORRETO.DynamoCore.Daemon.Streaming.Types;
  using static TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal;
  using static Akkling.ActorRefs;
  using static WAkka.Common.CommonActions;
  using static TORRETO.AkkaUtilities.PubSub;

  public static partial class InstrumentInfoActor
  {
    internal static partial class Internal
    {
      internal sealed partial class UnitResultThen : FSharpFunc<FSharpResult<Unit, string>, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>>
      {
        /// <summary>
        /// Stores the two continuations for a Result&lt;Unit, string&gt;; okF takes F# unit and
        /// errorF takes the message.
        /// </summary>
        [DebuggerNonUserCode]
        internal UnitResultThen(FSharpFunc<Unit, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>> okF, FSharpFunc<string, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>> errorF)
        {
          this.okF = okF;
          this.errorF = errorF;
        }

        /// <summary>
        /// Result.either calls exactly one branch: okF when x is Ok, errorF with the string when x
        /// is Error. The returned action becomes the rest of the workflow.
        /// </summary>
        public override ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra> Invoke(FSharpResult<Unit, string> x)
        {
          return Result.either<Unit, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>, string>(this.okF, this.errorF, x);
        }
      }

      /// <summary>
      /// Runs after mapSlices succeeds. Every field is captured at construction and forwarded,
      /// because the sliceMapping it acts on only arrives in Invoke.
      /// </summary>
      [Serializable]
      internal sealed class SetupSliceStreams : FSharpFunc<SliceMapping, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>>
      {
        public SliceMappingInfo mapping;
        public InstrumentConstants.InstrumentInfo instConsts;
        public IActorRef<Reading> dataRecv;
        /// <summary>
        /// Not used here; it is passed on only to CreateFirstChildStep.
        /// </summary>
        public FSharpMap<DaemonType, CreatedStreams<IActorRef<Subscribe<DataStreamer.DataMsg>>>> streams;
        /// <summary>
        /// Passed both to the child created for a dls slice and to CreateFirstChildStep.
        /// </summary>
        public FSharpMap<DaemonType, IActorRef<Subscribe<DataStreamer.DataMsg>>> mainStreamsOnly;
        public Logger log;

        [DebuggerNonUserCode]
        internal SetupSliceStreams(SliceMappingInfo mapping, InstrumentConstants.InstrumentInfo instConsts, IActorRef<Reading> dataRecv, FSharpMap<DaemonType, CreatedStreams<IActorRef<Subscribe<DataStreamer.DataMsg>>>> streams, FSharpMap<DaemonType, IActorRef<Subscribe<DataStreamer.DataMsg>>> mainStreamsOnly, Logger log)
        {
          this.mapping = mapping;
          this.instConsts = instConsts;
          this.dataRecv = dataRecv;
          this.streams = streams;
          this.mainStreamsOnly = mainStreamsOnly;
          this.log = log;
        }

        /// <summary>
        /// Builds a two-stage action. It first creates a child or skips that, then continues with
        /// the first-child step, and the whole thing still yields the SliceMapping result.
        /// </summary>
        public override ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra> Invoke(SliceMapping sliceMapping)
        {
          ActionBase<FSharpResult<Unit, string>, SimpleExtra> createDataStreamsErrorOrOK;
          // Uses F# structural equality, so any dls value other than NoDls leads to a child being
          // created.
          if (!sliceMapping.dls.Equals(DlsMapping.NoDls, LanguagePrimitives.GenericEqualityComparer))
          {
            /** Create anew a datastream forwarding actor for this new slice **/
            createDataStreamsErrorOrOK = createChild<FSharpResult<Unit, string>, SimpleExtra>(new cp(this.instConsts, this.dataRecv, this.mainStreamsOnly, this.log, sliceMapping));
          }
          else
          {
            // Without dls, no child is made. An immediate Ok unit is returned instead, so both
            // branches go through the same continuation below (F# unit is represented as null).
            createDataStreamsErrorOrOK = actor.Return<FSharpResult<Unit, string>, SimpleExtra>(FSharpResult<Unit, string>.NewOk(null));
          }

          // Carries this sliceMapping, the one produced by mapSlices, into the next step, along
          // with the original mapping info.
          FSharpFunc<Unit, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>> onCreated = new CreateFirstChildStep(this.mapping, this.dataRecv, this.streams, this.mainStreamsOnly, this.log, sliceMapping);
          FSharpFunc<string, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>> onError = FirstChildError.Instance;
          // bindBase runs the child-creation action first and feeds its Result to UnitResultThen.
          // A failed child creation therefore goes to FirstChildError and skips
          // CreateFirstChildStep.
          return bindBase<FSharpResult<Unit, string>, FSharpResult<SliceMapping, string>, SimpleExtra>(new UnitResultThen(onCreated, onError), createDataStreamsErrorOrOK);
        }
      }

      /// <summary>
      /// Stateless, so one shared Instance serves every use.
      /// </summary>
      [Serializable]
      internal sealed class SliceErrorReturn : FSharpFunc<string, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>>
      {
        internal static readonly SliceErrorReturn Instance = new SliceErrorReturn();

        [DebuggerNonUserCode]
        internal SliceErrorReturn()
        {
        }

        public override ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra> Invoke(string value)
        {
          // Re-wraps the message as the Error case of the SliceMapping result type, which lets a
          // mapSlices failure end the chain with the same result type.
          return actor.Return<FSharpResult<SliceMapping, string>, SimpleExtra>(FSharpResult<SliceMapping, string>.NewError(value));
        }
      }

      /// <summary>
      /// The same Ok/Error dispatcher as UnitResultThen, but the Ok branch receives the
      /// SliceMapping value.
      /// </summary>
      [Serializable]
      internal sealed class SliceResultThen : FSharpFunc<FSharpResult<SliceMapping, string>, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>>
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<SliceMapping, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>> okF;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>> errorF;

        [DebuggerNonUserCode]
        internal SliceResultThen(FSharpFunc<SliceMapping, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>> okF, FSharpFunc<string, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>> errorF)
        {
          this.okF = okF;
          this.errorF = errorF;
        }

        public override ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra> Invoke(FSharpResult<SliceMapping, string> x)
        {
          // For Ok m this calls okF m, which is SetupSliceStreams when built by MapSlicesWithLog.
          // For Error e it calls errorF e.
          return Result.either<SliceMapping, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>, string>(this.okF, this.errorF, x);
        }
      }

      /// <summary>
      /// The logger is not a field; it arrives as the Invoke argument and is only forwarded to
      /// SetupSliceStreams.
      /// </summary>
      [Serializable]
      internal sealed class MapSlicesWithLog : FSharpFunc<Logger, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>>
      {
        public IActorRef<InstrumentInfoActor.InstrumentInfoMsg> infoRecv;
        public SliceMappingInfo mapping;
        /// <summary>
        /// Used only by mapSlices, together with infoRecv and mapping. The remaining fields are
        /// just handed on to later steps.
        /// </summary>
        public FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> controls;
        public InstrumentConstants.InstrumentInfo instConsts;
        public IActorRef<Reading> dataRecv;
        public FSharpMap<DaemonType, CreatedStreams<IActorRef<Subscribe<DataStreamer.DataMsg>>>> streams;
        public FSharpMap<DaemonType, IActorRef<Subscribe<DataStreamer.DataMsg>>> mainStreamsOnly;

        [DebuggerNonUserCode]
        internal MapSlicesWithLog(IActorRef<InstrumentInfoActor.InstrumentInfoMsg> infoRecv, SliceMappingInfo mapping, FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> controls, InstrumentConstants.InstrumentInfo instConsts, IActorRef<Reading> dataRecv, FSharpMap<DaemonType, CreatedStreams<IActorRef<Subscribe<DataStreamer.DataMsg>>>> streams, FSharpMap<DaemonType, IActorRef<Subscribe<DataStreamer.DataMsg>>> mainStreamsOnly)
        {
          this.infoRecv = infoRecv;
          this.mapping = mapping;
          this.controls = controls;
          this.instConsts = instConsts;
          this.dataRecv = dataRecv;
          this.streams = streams;
          this.mainStreamsOnly = mainStreamsOnly;
        }

        public override ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra> Invoke(Logger log)
        {
          // mapSlices yields an action whose result is the SliceMapping or an error string, and
          // that result decides which branch runs next.
          var a = InstrumentInfoActor.Internal.mapSlices(this.infoRecv, this.mapping, this.controls);
          FSharpFunc<SliceMapping, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>> f1 = new SetupSliceStreams(this.mapping, this.instConsts, this.dataRecv, this.streams, this.mainStreamsOnly, log);
          var f2 = SliceErrorReturn.Instance;
          // Sequences mapSlices before stream setup: bindBase waits for its Result, then
          // SliceResultThen picks SetupSliceStreams or SliceErrorReturn.
          return bindBase<FSharpResult<SliceMapping, string>, FSharpResult<SliceMapping, string>, SimpleExtra>(new SliceResultThen(f1, f2), a);
        }
      }

      /// <summary>
      /// Stateless singleton, like SliceErrorReturn. It handles the error branch of a Result
      /// carrying a Logger.
      /// </summary>
      [Serializable]
      internal sealed class LoggerErrorReturn : FSharpFunc<string, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>>
      {
        internal static readonly LoggerErrorReturn Instance = new LoggerErrorReturn();

        [DebuggerNonUserCode]
        internal LoggerErrorReturn()
        {
        }

        public override ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra> Invoke(string value)
        {
          // Converts the message into the SliceMapping-typed Error, so a missing logger ends the
          // chain without running mapSlices.
          return actor.Return<FSharpResult<SliceMapping, string>, SimpleExtra>(FSharpResult<SliceMapping, string>.NewError(value));
        }
      }

      /// <summary>
      /// Dispatcher for Result&lt;Logger, string&gt;. Its okF type matches MapSlicesWithLog and its
      /// errorF type matches LoggerErrorReturn.
      /// </summary>
      [Serializable]
      internal sealed class LoggerResultThen : FSharpFunc<FSharpResult<Logger, string>, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>>
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<Logger, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>> okF;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public FSharpFunc<string, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>> errorF;

        [DebuggerNonUserCode]
        internal LoggerResultThen(FSharpFunc<Logger, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>> okF, FSharpFunc<string, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>> errorF)
        {
          this.okF = okF;
          this.errorF = errorF;
        }

        public override ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra> Invoke(FSharpResult<Logger, string> x)
        {
          // On Ok the logger is passed to okF; on Error the string is passed to errorF.
          return Result.either<Logger, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>, string>(this.okF, this.errorF, x);
        }
      }

      [Serializable]
      internal sealed partial class StreamsFolder : OptimizedClosures.FSharpFunc<Tuple<FSharpMap<DaemonType, CreatedStreams<IActorRef<Subscribe<DataStreamer.DataMsg>>>>, FSharpMap<DaemonType, FSharpList<IActorRef<DataStreamerCommand>>>>, DaemonType, CreatedStreams<StreamInfo>, Tuple<FSharpMap<DaemonType, CreatedStreams<IActorRef<Subscribe<DataStreamer.DataMsg>>>>, FSharpMap<DaemonType, FSharpList<IActorRef<DataStreamerCommand>>>>>
      {
        /// <summary>
        /// Stateless folder whose shape fits a map fold. It takes the accumulated pair
        /// (subscribable streams per daemon, DataStreamerCommand actor lists per daemon), a
        /// DaemonType and its CreatedStreams&lt;StreamInfo&gt;, and returns the updated pair.
        /// </summary>
        [DebuggerNonUserCode]
        internal StreamsFolder()
        {
        }
      }
    }
  }
}
#pragma warning restore IDE1006 // Naming Styles
