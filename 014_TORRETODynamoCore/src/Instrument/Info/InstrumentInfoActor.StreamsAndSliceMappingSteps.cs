/*
 * Builds the streams an instrument-info workflow needs and turns per-daemon slice elements into a
 * slice mapping, written as chained function objects. Stream creation starts a connection-state
 * tracker over the end points, fetches the logger, runs CreateStream over every needed-stream
 * entry with mapList, and passes the result list to CollectCreatedStreams. Slice mapping runs
 * through MapSliceElements, which returns a finished daemon action carrying either a SliceMapping
 * or an InstrumentInfoMsg error. HandleMappingResult then turns that outcome into a string-error
 * Result, logging each failure and sending an InstrumentInfoMsg to infoRecv before the error value
 * is returned.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static WAkka.Common.CommonActions;
using static WAkka.Simple;
using Logger = WAkka.Common.Logger;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using DaemonTypes = TORRETO.DynamoCore.Daemon.DaemonTypes;
using SliceElement = TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement;
using Types = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using MessageAction = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.MessageAction;
using ConnectionStateMsg = TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn;
using SliceMappingInfo = TORRETO.DynamoCore.Instrument.Data.DataMapping.SliceMappingInfo;
using SliceMapping = TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping;
using EndPoint = TORRETO.FsUtilities.EndPoint.HostPort;

namespace TORRETO.DynamoCore.Instrument.Info
{
    public static partial class InstrumentInfoActor
    {
        internal static partial class Internal
        {
            internal sealed partial class CreateStreamsWithLog : FSharpFunc<Logger, ActionBase<global::Microsoft.FSharp.Collections.FSharpMap<DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, SimpleExtra>>
            {
                /// <summary>
                /// Runs once the logger is known and captures it for the collecting step, so
                /// logging in CollectCreatedStreams uses the workflow's own logger.
                /// </summary>
                public override ActionBase<global::Microsoft.FSharp.Collections.FSharpMap<DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, SimpleExtra> Invoke(Logger log)
                {
                    {
                        // bindBase takes the continuation first and the action second, so mapList
                        // runs CreateStream on every needed-stream entry before
                        // CollectCreatedStreams receives the resulting list.
                        return global::WAkka.Common.CommonActions.bindBase(new CollectCreatedStreams(ctx, log), mapList(new CreateStream(ctx, connStateRecv), streamsNeededInfo));
                    }
                     
                }   
            }

            /// <summary>
            /// Continuation applied to the connection-state actor reference, which holds the
            /// context and needed-stream list until that reference exists.
            /// </summary>
            [global::System.Serializable]
            internal sealed class CreateStreamsWithConnState : FSharpFunc<global::Akkling.ActorRefs.IActorRef<ConnectionStateMsg>, ActionBase<global::Microsoft.FSharp.Collections.FSharpMap<DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, SimpleExtra>>
            {
                /// <summary>
                /// Shared workflow context that is passed unchanged to CreateStreamsWithLog.
                /// </summary>
                public Context ctx;
                /// <summary>
                /// Needed-stream entries captured here and mapped over later; an empty list still
                /// goes through mapList and the collecting step.
                /// </summary>
                public FSharpList<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.NeededStreamInfo> streamsNeededInfo;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal CreateStreamsWithConnState(Context ctx, FSharpList<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.NeededStreamInfo> streamsNeededInfo)
                {
                    this.ctx = ctx;
                    this.streamsNeededInfo = streamsNeededInfo;
                }
                /// <summary>
                /// The actor reference received here is the one every CreateStream call is given,
                /// so all created streams report to the same tracker.
                /// </summary>
                public override ActionBase<global::Microsoft.FSharp.Collections.FSharpMap<DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, SimpleExtra> Invoke(global::Akkling.ActorRefs.IActorRef<ConnectionStateMsg> connStateRecv)
                {
                    {
                        // Fetches the logger before stream creation begins, so
                        // CreateStreamsWithLog gets the context, the list and the tracker
                        // reference together.
                        return global::WAkka.Common.CommonActions.bindBase(new CreateStreamsWithLog(ctx, streamsNeededInfo, connStateRecv), getLogger<SimpleExtra>());
                    }
                     
                }   
            }

            /// <summary>
            /// Factory that starts the connection-state tracker under whatever actor factory calls
            /// it.
            /// </summary>
            [global::System.Serializable]
            internal sealed class StartConnectionStateTracker : FSharpFunc<global::Akka.Actor.IActorRefFactory, global::Akkling.ActorRefs.IActorRef<ConnectionStateMsg>>
            {
                /// <summary>
                /// Only its recv.connection member is read, as the tracker's third argument.
                /// </summary>
                public Context ctx;
                /// <summary>
                /// Maps each end point to the daemon type it serves and is handed to the tracker
                /// unchanged.
                /// </summary>
                public FSharpMap<EndPoint, DaemonTypes.DaemonType> endPoints;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal StartConnectionStateTracker(Context ctx, FSharpMap<EndPoint, DaemonTypes.DaemonType> endPoints)
                {
                    this.ctx = ctx;
                    this.endPoints = endPoints;
                }
                /// <summary>
                /// The parent decides where the tracker actor is created; this object only supplies
                /// the end points and connection receiver.
                /// </summary>
                public override global::Akkling.ActorRefs.IActorRef<ConnectionStateMsg> Invoke(global::Akka.Actor.IActorRefFactory parent)
                {
                    {
                        // Returns the tracker's reference, which later becomes the connStateRecv
                        // that CreateStreamsWithConnState receives.
                        return ConnectionStateTracker.start(parent, endPoints, ctx.recv.connection);
                    }
                     
                }   
            }

            [global::System.Serializable]
            internal sealed partial class CreateNeededStreams : FSharpFunc<FSharpList<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.NeededStreamInfo>, ActionBase<global::Microsoft.FSharp.Collections.FSharpMap<DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, SimpleExtra>>
            {
                /// <summary>
                /// Context captured for building the needed streams from the list this function
                /// receives.
                /// </summary>
                public Context ctx;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal CreateNeededStreams(Context ctx)
                {
                    this.ctx = ctx;
                }   
            }

            /// <summary>
            /// Deferred error result, invoked with unit after err has been sent to infoRecv in
            /// HandleMappingResult.
            /// </summary>
            [global::System.Serializable]
            internal sealed class ReturnMappingError : FSharpFunc<global::Microsoft.FSharp.Core.Unit, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>>
            {
                /// <summary>
                /// Mapping error carried from the failed SliceMapping result and rendered into the
                /// returned text.
                /// </summary>
                public InstrumentInfoMsg err;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal ReturnMappingError(InstrumentInfoMsg err)
                {
                    this.err = err;
                }
                /// <summary>
                /// The unit argument only sequences this step after the send, so the Error value is
                /// produced after the notification.
                /// </summary>
                public override ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra> Invoke(global::Microsoft.FSharp.Core.Unit _)
                {
                    {
                        // Formats the same prefix and value that HandleMappingResult logs, so the
                        // returned text matches the log line.
                        return global::WAkka.Simple.actor.Return<FSharpResult<SliceMapping, string>, SimpleExtra>(FSharpResult<SliceMapping, string>.NewError(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, InstrumentInfoMsg>("Got error while mapping data slices: %P()", new object[] { err }, null))));
                    }
                     
                }   
            }

            /// <summary>
            /// Deferred error result for workflow outcomes other than Success, run after the
            /// workflow-error notification.
            /// </summary>
            [global::System.Serializable]
            internal sealed class ReturnWorkflowError : FSharpFunc<global::Microsoft.FSharp.Core.Unit, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>>
            {
                /// <summary>
                /// The whole non-Success action result, kept so its case and contents appear in the
                /// message.
                /// </summary>
                public Daemon.DaemonActions.Types.ActionResult<FSharpResult<SliceMapping, InstrumentInfoMsg>> res;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal ReturnWorkflowError(Daemon.DaemonActions.Types.ActionResult<FSharpResult<SliceMapping, InstrumentInfoMsg>> res)
                {
                    this.res = res;
                }
                /// <summary>
                /// Invoked with unit once ReportWorkflowError's send has finished.
                /// </summary>
                public override ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra> Invoke(global::Microsoft.FSharp.Core.Unit _)
                {
                    {
                        // Embeds the entire action result rather than a single error value,
                        // because a non-Success outcome carries no mapping error.
                        return global::WAkka.Simple.actor.Return<FSharpResult<SliceMapping, string>, SimpleExtra>(FSharpResult<SliceMapping, string>.NewError(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, Daemon.DaemonActions.Types.ActionResult<FSharpResult<SliceMapping, InstrumentInfoMsg>>>("Got workflow error: %P()", new object[] { res }, null))));
                    }
                     
                }   
            }

            /// <summary>
            /// Handles action results that are not Success, which are logged before infoRecv is
            /// told.
            /// </summary>
            [global::System.Serializable]
            internal sealed class ReportWorkflowError : FSharpFunc<Logger, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>>
            {
                /// <summary>
                /// Receiver that gets the fixed workflow-error message.
                /// </summary>
                public global::Akkling.ActorRefs.IActorRef<InstrumentInfoMsg> infoRecv;
                /// <summary>
                /// Failed action result that is both logged and rendered into the returned string.
                /// </summary>
                public Daemon.DaemonActions.Types.ActionResult<FSharpResult<SliceMapping, InstrumentInfoMsg>> res;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal ReportWorkflowError(global::Akkling.ActorRefs.IActorRef<InstrumentInfoMsg> infoRecv, Daemon.DaemonActions.Types.ActionResult<FSharpResult<SliceMapping, InstrumentInfoMsg>> res)
                {
                    this.infoRecv = infoRecv;
                    this.res = res;
                }
                /// <summary>
                /// Gets the logger through getLogger in HandleMappingResult, because that path has
                /// no logger captured in this object.
                /// </summary>
                public override ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra> Invoke(Logger log)
                {
                    {
                        // Logging comes first, so the full result is recorded even though infoRecv
                        // only gets a fixed message.
                        log.Error(PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, Daemon.DaemonActions.Types.ActionResult<FSharpResult<SliceMapping, InstrumentInfoMsg>>>("Got workflow error: %P()", new object[] { res }, null)));
                        // infoRecv receives this one constant for every non-Success result, so the
                        // details stay only in the log and the returned string.
                        InstrumentInfoMsg err = InstrumentInfoMsg.ConstantsWorkflowError;
                        // The send runs first; ReturnWorkflowError then produces the Error string
                        // as the value of the whole step.
                        return global::WAkka.Common.CommonActions.bindBase(new ReturnWorkflowError(res), send<InstrumentInfoMsg, SimpleExtra>(infoRecv, err));
                    }
                     
                }   
            }

            /// <summary>
            /// Turns a daemon action result holding a mapping outcome into Ok(SliceMapping) or
            /// Error(string), and notifies infoRecv on both kinds of failure.
            /// </summary>
            [global::System.Serializable]
            internal sealed class HandleMappingResult : FSharpFunc<Daemon.DaemonActions.Types.ActionResult<FSharpResult<SliceMapping, InstrumentInfoMsg>>, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>>
            {
                /// <summary>
                /// Receives the mapping error itself, or the workflow-error constant through
                /// ReportWorkflowError.
                /// </summary>
                public global::Akkling.ActorRefs.IActorRef<InstrumentInfoMsg> infoRecv;
                /// <summary>
                /// Logger used only for mapping errors; the workflow-error path fetches its own.
                /// </summary>
                public Logger log;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal HandleMappingResult(global::Akkling.ActorRefs.IActorRef<InstrumentInfoMsg> infoRecv, Logger log)
                {
                    this.infoRecv = infoRecv;
                    this.log = log;
                }
                /// <summary>
                /// Example: Success(Ok m) gives Ok m with nothing sent; Success(Error e) logs e,
                /// sends e and gives Error text; any other case goes through ReportWorkflowError.
                /// </summary>
                public override ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra> Invoke(Daemon.DaemonActions.Types.ActionResult<FSharpResult<SliceMapping, InstrumentInfoMsg>> res)
                {
                    {
                        // Only the Success case holds a mapping result; every other case of the
                        // action result falls through to the workflow-error path.
                        if ((object)res is Daemon.DaemonActions.Types.ActionResult<FSharpResult<SliceMapping, InstrumentInfoMsg>>.Success)
                        {
                            Daemon.DaemonActions.Types.ActionResult<FSharpResult<SliceMapping, InstrumentInfoMsg>>.Success success = (Daemon.DaemonActions.Types.ActionResult<FSharpResult<SliceMapping, InstrumentInfoMsg>>.Success)(object)res;
                            // Inner Result from MapSliceElements, with an InstrumentInfoMsg on
                            // failure.
                            FSharpResult<SliceMapping, InstrumentInfoMsg> mappingRes = success.Item;
                            {
                                // Tag 1 is the Error case of an F# Result; the empty branch falls
                                // through to the error handling after this if.
                                if (mappingRes.Tag == 1)
                                {
                                }
                                else
                                {
                                    // A successful mapping is returned directly, with no log entry
                                    // and no message to infoRecv.
                                    return global::WAkka.Simple.actor.Return<FSharpResult<SliceMapping, string>, SimpleExtra>(FSharpResult<SliceMapping, string>.NewOk(mappingRes.ResultValue));
                                }
                                // Reached only for Tag 1, so reading ErrorValue here matches the
                                // case.
                                InstrumentInfoMsg err = mappingRes.ErrorValue;
                                // Logs before sending, so the error is recorded even if the send
                                // step never finishes.
                                log.Error(PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, InstrumentInfoMsg>("Got error while mapping data slices: %P()", new object[] { err }, null)));
                                // Forwards the original error message unchanged to infoRecv, then
                                // ReturnMappingError returns it as text.
                                return global::WAkka.Common.CommonActions.bindBase(new ReturnMappingError(err), send<InstrumentInfoMsg, SimpleExtra>(infoRecv, err));
                            }
                        }
                        // Any non-Success result lands here and needs a logger, which getLogger
                        // supplies to ReportWorkflowError.
                        return global::WAkka.Common.CommonActions.bindBase(new ReportWorkflowError(infoRecv, res), getLogger<SimpleExtra>());
                    }
                     
                }   
            }

            /// <summary>
            /// Message handler that stashes every incoming message whatever its content, keeping it
            /// for later instead of dropping it.
            /// </summary>
            [global::System.Serializable]
            internal sealed class StashAll : FSharpFunc<object, MessageAction>
            {
                /// <summary>
                /// Holds no state, so one shared instance covers every use.
                /// </summary>
                internal static readonly StashAll Instance = new StashAll();
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal StashAll()
                {
                }
                /// <summary>
                /// The message argument is ignored; the decision is the same for every message.
                /// </summary>
                public override MessageAction Invoke(object a)
                {
                    {
                        // Builds the Stash action with its flag set to true for every message.
                        return MessageAction.NewStash(true);
                    }
                     
                }   
            }

            [global::System.Serializable]
            internal sealed partial class CollectSliceElements : FSharpFunc<SliceElement[], Daemon.DaemonActions.Types.Action<FSharpResult<FSharpMap<DaemonTypes.DaemonType, SliceElement[]>, InstrumentInfoMsg>>>
            {
                /// <summary>
                /// Control actor for each daemon type, keyed the same way as the returned element
                /// map.
                /// </summary>
                public FSharpMap<DaemonTypes.DaemonType, global::Akkling.ActorRefs.IActorRef<ControlMsg>> controls;
                /// <summary>
                /// Map of slice elements kept so far, one array per daemon type.
                /// </summary>
                public FSharpMap<DaemonTypes.DaemonType, SliceElement[]> cur;
                /// <summary>
                /// Daemon types still to be handled after daemonType.
                /// </summary>
                public FSharpList<DaemonTypes.DaemonType> rest;
                /// <summary>
                /// Daemon type whose elements this function receives as its SliceElement array.
                /// </summary>
                public DaemonTypes.DaemonType daemonType;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal CollectSliceElements(FSharpMap<DaemonTypes.DaemonType, global::Akkling.ActorRefs.IActorRef<ControlMsg>> controls, FSharpMap<DaemonTypes.DaemonType, SliceElement[]> cur, FSharpList<DaemonTypes.DaemonType> rest, DaemonTypes.DaemonType daemonType)
                {
                    this.controls = controls;
                    this.cur = cur;
                    this.rest = rest;
                    this.daemonType = daemonType;
                }   
            }

            /// <summary>
            /// Last step of the slice-mapping action: turns the collected elements into a
            /// SliceMapping and finishes at once.
            /// </summary>
            [global::System.Serializable]
            internal sealed class MapSliceElements : FSharpFunc<FSharpResult<FSharpMap<DaemonTypes.DaemonType, SliceElement[]>, InstrumentInfoMsg>, Daemon.DaemonActions.Types.Action<FSharpResult<SliceMapping, InstrumentInfoMsg>>>
            {
                /// <summary>
                /// Mapping description handed to mapSlices along with the collected elements.
                /// </summary>
                public SliceMappingInfo mapping;
                /// <summary>
                /// Debug logger for the received elements.
                /// </summary>
                public Logger log;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal MapSliceElements(SliceMappingInfo mapping, Logger log)
                {
                    this.mapping = mapping;
                    this.log = log;
                }
                /// <summary>
                /// Both failure sources end up as InstrumentInfoMsg: earlier errors pass through
                /// and mapSlices string errors are wrapped.
                /// </summary>
                public override Daemon.DaemonActions.Types.Action<FSharpResult<SliceMapping, InstrumentInfoMsg>> Invoke(FSharpResult<FSharpMap<DaemonTypes.DaemonType, SliceElement[]>, InstrumentInfoMsg> elemsRes)
                {
                    {
                        // Logs the whole Result, errors included, before any branching.
                        log.Debug(PrintfModule.PrintFormatToStringThen(new PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, FSharpResult<FSharpMap<DaemonTypes.DaemonType, SliceElement[]>, InstrumentInfoMsg>>("Got slice elements: %A%P()", new object[] { elemsRes }, new global::System.Type[] { typeof(FSharpResult<FSharpMap<DaemonTypes.DaemonType, SliceElement[]>, InstrumentInfoMsg>) })));
                        FSharpResult<SliceMapping, InstrumentInfoMsg> res;
                        // Tag 0 is Ok, so mapSlices only runs when every element was collected.
                        if (elemsRes.Tag == 0)
                        {
                            FSharpMap<DaemonTypes.DaemonType, SliceElement[]> elems = elemsRes.ResultValue;
                            // mapSlices reports failures as plain strings, so the outcome is
                            // converted below.
                            FSharpResult<SliceMapping, string> mappedSlices = global::TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.mapSlices(elems, mapping);
                            {
                                // Ok from mapSlices becomes the Ok of the daemon-level Result with
                                // no change.
                                if (mappedSlices.Tag == 0)
                                {
                                    SliceMapping mappedSlice = mappedSlices.ResultValue;
                                    res = FSharpResult<SliceMapping, InstrumentInfoMsg>.NewOk(mappedSlice);
                                }
                                else
                                {
                                    string e = mappedSlices.ErrorValue;
                                    // Wraps the string in DataSliceMappingError, which
                                    // HandleMappingResult logs and sends to infoRecv.
                                    res = FSharpResult<SliceMapping, InstrumentInfoMsg>.NewError(InstrumentInfoMsg.NewDataSliceMappingError(e));
                                }
                            }
                        }
                        else
                        {
                            // An error from collecting elements is kept as the same
                            // InstrumentInfoMsg and is not wrapped again.
                            res = FSharpResult<SliceMapping, InstrumentInfoMsg>.NewError(elemsRes.ErrorValue);
                        }
                        // Done ends the daemon action with res, so no more messages are awaited
                        // after this step.
                        return Daemon.DaemonActions.Types.Action<FSharpResult<SliceMapping, InstrumentInfoMsg>>.NewDone(res);
                    }
                     
                }   
            }

            [global::System.Serializable]
            internal sealed partial class GetSliceMapping : FSharpFunc<Logger, ActionBase<FSharpResult<SliceMapping, string>, SimpleExtra>>
            {
                /// <summary>
                /// Receiver that HandleMappingResult notifies about mapping and workflow failures.
                /// </summary>
                public global::Akkling.ActorRefs.IActorRef<InstrumentInfoMsg> infoRecv;
                /// <summary>
                /// Mapping description that reaches MapSliceElements.
                /// </summary>
                public SliceMappingInfo mapping;
                /// <summary>
                /// Control actors for each daemon type, the same kind of map CollectSliceElements
                /// holds.
                /// </summary>
                public FSharpMap<DaemonTypes.DaemonType, global::Akkling.ActorRefs.IActorRef<ControlMsg>> controls;
                [global::System.Diagnostics.DebuggerNonUserCode]
                internal GetSliceMapping(global::Akkling.ActorRefs.IActorRef<InstrumentInfoMsg> infoRecv, SliceMappingInfo mapping, FSharpMap<DaemonTypes.DaemonType, global::Akkling.ActorRefs.IActorRef<ControlMsg>> controls)
                {
                    this.infoRecv = infoRecv;
                    this.mapping = mapping;
                    this.controls = controls;
                }   
            }
        }
    }
}
