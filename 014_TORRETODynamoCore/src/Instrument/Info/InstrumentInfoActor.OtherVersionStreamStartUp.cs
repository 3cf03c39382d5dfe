/*
 * Builds, as chained WAkka actions, the daemon data streams an instrument info actor needs. For
 * each needed stream, a main stream is opened on the configured hostname and port. For a
 * SyncMiniHubDx daemon that has a high resolution port, a second stream is also opened. The two
 * results are folded into one entry keyed by the stream's daemon type. All entries are then
 * checked together: if every one succeeded they become a map; otherwise the failed types are
 * logged, a FactoryError is sent to the actor itself and the actor stops.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static WAkka.Common.CommonActions;
using ConnStateRecvRef = Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Streaming.ConnectionState.avn>;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using EndPoint = TORRETO.FsUtilities.EndPoint.HostPort;
using Logger = WAkka.Common.Logger;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using CreatedStreamsInfo = TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>;
using StreamResult = Microsoft.FSharp.Core.FSharpResult<TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType>;
using StreamsEntry = System.Tuple<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>;
using EntryResult = Microsoft.FSharp.Core.FSharpResult<System.Tuple<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType>;
using StreamsMap = Microsoft.FSharp.Collections.FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>;

namespace TORRETO.DynamoCore.Instrument.Info {

    public static partial class InstrumentInfoActor {
        internal static partial class Internal {

            /// <summary>
            /// Combine the main stream and the optional high resolution stream into one entry.
            /// </summary>
            /// <param name="streamInfo"></param>
            /// <param name="mainStream"></param>
            /// <param name="additionalStream"></param>
            /// <returns></returns>
            private static ActionBase<EntryResult, SimpleExtra> combineStreams(NeededStreamInfo streamInfo
                                                                              , StreamResult mainStream
                                                                              , FSharpOption<StreamResult> additionalStream) {
                // A null FSharpOption is F#'s None, so this only fires when a high resolution
                // stream was attempted and failed. Because it is tested before the main stream,
                // the additional stream's daemon type is reported when both fail.
                if (additionalStream != null && additionalStream.Value.IsError) {
                    // The error carries only a DaemonType, so the caller learns which daemon
                    // failed but not why.
                    return WAkka.Simple.actor.Return<EntryResult, SimpleExtra>(
                        EntryResult.NewError(additionalStream.Value.ErrorValue));
                }

                // Reached only when the additional stream is absent or succeeded.
                if (mainStream.IsError) {
                    // A failed main stream fails the whole entry, even if a high resolution stream
                    // was created successfully.
                    return WAkka.Simple.actor.Return<EntryResult, SimpleExtra>(
                        EntryResult.NewError(mainStream.ErrorValue));
                }

                // Unwraps the additional result into an optional StreamInfo, keeping None when no
                // high resolution stream was requested.
                FSharpOption<StreamInfo> highResStream =
                    additionalStream == null
                        ? null
                        : FSharpOption<StreamInfo>.Some(additionalStream.Value.ResultValue);

                // The entry is keyed by the needed stream's daemon type, and checkStreamResults
                // turns these entries into the map's keys.
                return WAkka.Simple.actor.Return<EntryResult, SimpleExtra>(
                    EntryResult.NewOk(new StreamsEntry(streamInfo.stream.datType,
                                                       new CreatedStreamsInfo(mainStream.ResultValue, highResStream))));
            }

            /// <summary>
            /// Also create the additional stream if it needs it.
            /// </summary>
            /// <param name="ctx"></param>
            /// <param name="connStateRecv"></param>
            /// <param name="streamInfo"></param>
            /// <param name="mainStream"></param>
            /// <returns></returns>
            private static ActionBase<EntryResult, SimpleExtra> createAdditionalStream(Context ctx
                                                                                      , ConnStateRecvRef connStateRecv
                                                                                      , NeededStreamInfo streamInfo
                                                                                      , StreamResult mainStream) {
                // Either a real stream creation wrapped in Some, or an immediate None, so both
                // branches feed the same bind below.
                ActionBase<FSharpOption<StreamResult>, SimpleExtra> additionalStream;
                // The high resolution port is optional config; without it no second stream is
                // made, whatever the daemon type.
                FSharpOption<int> highResPort = streamInfo.stream.config.ports.highResPort;

                // Both conditions are required. Any other daemon type, or a SyncMiniHubDx without
                // highResPort, takes the else branch.
                if (streamInfo.daemon.daemonType.IsSyncMiniHubDx && highResPort != null) {
                    // This runs after the main stream action regardless of its outcome, so a high
                    // resolution stream is attempted even when the main one failed. The "-highRes"
                    // suffix keeps its name apart from the main stream's.
                    additionalStream = bindBase(
                        FuncConvert.FromFunc<StreamResult, ActionBase<FSharpOption<StreamResult>, SimpleExtra>>(
                            stream => WAkka.Simple.actor.Return<FSharpOption<StreamResult>, SimpleExtra>(
                                FSharpOption<StreamResult>.Some(stream))),
                        createStream<string>(ctx,
                                             new EndPoint(ctx.config.hostname, highResPort.Value),
                                             connStateRecv,
                                             streamInfo,
                                             $"{streamInfo.stream.datType.Name}-highRes"));
                } else {
                    // Returns None straight away, so combineStreams sees no additional stream and
                    // the entry's high resolution slot stays empty.
                    additionalStream = WAkka.Simple.actor.Return<FSharpOption<StreamResult>, SimpleExtra>(null);
                }

                // The main result travels through the closure, so combineStreams gets both results
                // at once.
                return bindBase(
                    FuncConvert.FromFunc<FSharpOption<StreamResult>, ActionBase<EntryResult, SimpleExtra>>(
                        additional => combineStreams(streamInfo, mainStream, additional)),
                    additionalStream);
            }

            /// <summary>
            /// Create the main stream for a needed stream, then its additional stream.
            /// </summary>
            /// <param name="ctx"></param>
            /// <param name="connStateRecv"></param>
            /// <param name="streamInfo"></param>
            /// <returns></returns>
            private static ActionBase<EntryResult, SimpleExtra> createStreams(Context ctx
                                                                             , ConnStateRecvRef connStateRecv
                                                                             , NeededStreamInfo streamInfo) {
                // Creates the main stream first, named after the daemon type and opened on the
                // regular port, and then hands its result on to createAdditionalStream.
                return bindBase(
                    FuncConvert.FromFunc<StreamResult, ActionBase<EntryResult, SimpleExtra>>(
                        mainStream => createAdditionalStream(ctx, connStateRecv, streamInfo, mainStream)),
                    createStream<string>(ctx,
                                         new EndPoint(ctx.config.hostname, streamInfo.stream.config.ports.port),
                                         connStateRecv,
                                         streamInfo,
                                         $"{streamInfo.stream.datType.Name}"));
            }

            /// <summary>
            /// Returns all the new streams if none failed, otherwise logs the failed ones,
            /// reports a factory error and stops.
            /// </summary>
            /// <param name="ctx"></param>
            /// <param name="log"></param>
            /// <param name="results"></param>
            /// <returns></returns>
            private static ActionBase<StreamsMap, SimpleExtra> checkStreamResults(Context ctx
                                                                                 , Logger log
                                                                                 , FSharpList<EntryResult> results) {
                // TryFind returns None only when no result is an error; an empty results list also
                // passes and gives an empty map.
                if (ListModule.TryFind(FuncConvert.FromFunc<EntryResult, bool>(result => result.IsError), results) == null) {
                    // Every result is Ok here, so Choose keeps them all. With OfList, a later
                    // entry with the same daemon type replaces an earlier one.
                    return WAkka.Simple.actor.Return<StreamsMap, SimpleExtra>(
                        MapModule.OfList(
                            ListModule.Choose(
                                FuncConvert.FromFunc<EntryResult, FSharpOption<StreamsEntry>>(
                                    result => result.IsOk ? FSharpOption<StreamsEntry>.Some(result.ResultValue) : null),
                                results)));
                }

                // Collects the daemon type of each failed entry for the log message.
                FSharpList<DaemonType> failed =
                    ListModule.Choose(
                        FuncConvert.FromFunc<EntryResult, FSharpOption<DaemonType>>(
                            result => result.IsError ? FSharpOption<DaemonType>.Some(result.ErrorValue) : null),
                        results);
                // The F# list is formatted by its own ToString, so the message shows the failed
                // daemon types inline.
                log.Error($"Got error starting daemon stream for: {failed}");

                // The FactoryError message is sent to the actor itself before stopping. Stop's
                // result type only makes the branch type-check, since no map is produced.
                return bindBase(
                    FuncConvert.FromFunc<Unit, ActionBase<StreamsMap, SimpleExtra>>(
                        _ => stop<StreamsMap, SimpleExtra>()),
                    send<InstrumentInfoMsg, SimpleExtra>(ctx.refs.selfRef, InstrumentInfoMsg.FactoryError));
            }

            /// <summary>
            /// Create the streams for all the needed stream information, keyed by daemon type.
            /// </summary>
            /// <param name="ctx"></param>
            /// <param name="streamsNeededInfo"></param>
            /// <param name="connStateRecv"></param>
            /// <returns></returns>
            internal static FSharpFunc<Logger, ActionBase<StreamsMap, SimpleExtra>> getEmptyStreams(Context ctx
                                                                                                  , FSharpList<NeededStreamInfo> streamsNeededInfo
                                                                                                  , ConnStateRecvRef connStateRecv) {
                // Deferring on the logger lets the caller supply one later. Every needed stream is
                // turned into an entry action, the entries are gathered into one list, and only
                // then are the results judged, so a single failure discards the whole map.
                return FuncConvert.FromFunc<Logger, ActionBase<StreamsMap, SimpleExtra>>(
                    log => bindBase(
                        FuncConvert.FromFunc<FSharpList<EntryResult>, ActionBase<StreamsMap, SimpleExtra>>(
                            results => checkStreamResults(ctx, log, results)),
                        traverseSetAction(
                            FuncConvert.FromFunc<NeededStreamInfo, ActionBase<EntryResult, SimpleExtra>>(
                                streamInfo => createStreams(ctx, connStateRecv, streamInfo)),
                            streamsNeededInfo)));
            }
        }
    }
}
