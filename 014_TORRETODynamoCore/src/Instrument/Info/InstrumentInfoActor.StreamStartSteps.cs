/*
 * Builds the data path for one instrument device as a chain of actor actions: a pub-sub actor, a
 * publisher attached to it, a subscribe handle onto it, and last a daemon streamer that sends its
 * data to that publisher. StartStream is the entry step; each later step runs one factory function
 * through createChild, then binds the next step and hands on the context, endpoint,
 * connection-state receiver, stream settings and name it captured. The order follows data needs:
 * the publisher needs the pub-sub ref, and the streamer needs the publisher. The chain yields
 * Ok(StreamInfo) with the subscribe handle and streamer, or Error(daemonType) when no streamer
 * started. IsError, OkResult and ErrorResult are single-instance helpers that test and split
 * results that pair a daemon type with its created streams.
 */
using Akka.Actor;
using Akkling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using WAkka.Common;
using static WAkka.Simple;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using TORRETO.DynamoCore.Daemon.Streaming;
using static TORRETO.DynamoCore.Daemon.Streaming.ConnectionState;
using static TORRETO.DynamoCore.Daemon.Streaming.Types;
using static Akkling.ActorRefs;
using static WAkka.Common.CommonActions;
using static TORRETO.AkkaUtilities.PubSub;

namespace TORRETO.DynamoCore.Instrument.Info
{
    public static partial class InstrumentInfoActor
    {
        internal static partial class Internal
        {
            internal sealed partial class OnStreamCreated : FSharpFunc<FSharpOption<IActorRef<DataStreamerCommand>>, ActionBase<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>>
            {
                /// <summary>
                /// Last step of the chain. It receives what CreateDaemonStream returned and turns
                /// it into the chain's final result, using the streamInfo and sub this instance
                /// holds.
                /// </summary>
                public override ActionBase<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra> Invoke(FSharpOption<IActorRef<DataStreamerCommand>> stream)
                {
                    // F# encodes None as null, so a null here means DaemonStream did not start a
                    // streamer. The result is then an Error that carries the device type from
                    // streamInfo.daemon.daemonType, which lets callers tell which device failed.
                    if (stream == null)
                        return actor.Return<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>(FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>.NewError(this.streamInfo.daemon.daemonType));
                    // Past the null check the option is Some, so reading Value cannot meet a
                    // missing streamer.
                    FSharpOption<IActorRef<DataStreamerCommand>> fsharpOption = stream;
                    IActorRef<DataStreamerCommand> actorRef = fsharpOption.Value;
                    // The Ok value pairs the subscribe handle made two steps earlier with the new
                    // streamer, so a caller gets both the way to listen and the way to command the
                    // stream.
                    return actor.Return<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>(FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>.NewOk(new InstrumentInfoActor.Internal.StreamInfo(this.sub, actorRef)));
                }
            }

            /// <summary>
            /// Factory function that createChild runs with an actor ref factory to start the device
            /// streamer; it adds no logic beyond choosing the arguments.
            /// </summary>
            [Serializable]
            internal sealed class CreateDaemonStream : FSharpFunc<IActorRefFactory, FSharpOption<IActorRef<DataStreamerCommand>>>
            {
                /// <summary>
                /// Supplies factory.DaemonStream, the call that starts the streamer.
                /// </summary>
                public InstrumentInfoActor.Internal.Context ctx;
                /// <summary>
                /// Host and port the streamer is given as its endpoint.
                /// </summary>
                public FsUtilities.EndPoint.HostPort endPoint;
                /// <summary>
                /// Passed unchanged to DaemonStream as the receiver of connection-state messages.
                /// </summary>
                public IActorRef<avn> connStateRecv;
                /// <summary>
                /// Source of the daemon type, the daemon's frequency and the stream's monitor
                /// timeout.
                /// </summary>
                public InstrumentInfoActor.Internal.NeededStreamInfo streamInfo;
                /// <summary>
                /// Publisher from the earlier step; DaemonStream gets it as the sink for DataMsg
                /// values.
                /// </summary>
                public IActorRef<DataStreamer.DataMsg> pub;

                /// <summary>
                /// Only stores the captured values; nothing runs until Invoke.
                /// </summary>
                [DebuggerNonUserCode]
                internal CreateDaemonStream(
                  InstrumentInfoActor.Internal.Context ctx,
                  FsUtilities.EndPoint.HostPort endPoint,
                  IActorRef<avn> connStateRecv,
                  InstrumentInfoActor.Internal.NeededStreamInfo streamInfo,
                  IActorRef<DataStreamer.DataMsg> pub)
                {
                    this.ctx = ctx;
                    this.endPoint = endPoint;
                    this.connStateRecv = connStateRecv;
                    this.streamInfo = streamInfo;
                    this.pub = pub;
                }

                public override FSharpOption<IActorRef<DataStreamerCommand>> Invoke(IActorRefFactory parent)
                {
                    // The daemon type, frequency and monitorTimeout all come from streamInfo, so
                    // two streams with the same endpoint can still differ in device type and
                    // timing. A None here is what OnStreamCreated turns into Error(daemonType).
                    return this.ctx.factory.DaemonStream(this.streamInfo.daemon.daemonType, parent, this.endPoint, this.streamInfo.daemon.daemonInfo.info.frequency, this.streamInfo.stream.monitorTimeout, this.connStateRecv, this.pub);
                }
            }

            /// <summary>
            /// Step that runs once the subscribe handle exists: it starts the daemon streamer and
            /// then finishes through OnStreamCreated.
            /// </summary>
            [Serializable]
            internal sealed class OnSubscriberCreated : FSharpFunc<IActorRef<Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>, ActionBase<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>>
            {
                /// <summary>
                /// Same captured values as CreateDaemonStream; this step only passes them on,
                /// together with the subscribe handle it receives.
                /// </summary>
                public InstrumentInfoActor.Internal.Context ctx;
                public FsUtilities.EndPoint.HostPort endPoint;
                public IActorRef<avn> connStateRecv;
                public InstrumentInfoActor.Internal.NeededStreamInfo streamInfo;
                public IActorRef<DataStreamer.DataMsg> pub;

                [DebuggerNonUserCode]
                internal OnSubscriberCreated(
                  InstrumentInfoActor.Internal.Context ctx,
                  FsUtilities.EndPoint.HostPort endPoint,
                  IActorRef<avn> connStateRecv,
                  InstrumentInfoActor.Internal.NeededStreamInfo streamInfo,
                  IActorRef<DataStreamer.DataMsg> pub)
                {
                    this.ctx = ctx;
                    this.endPoint = endPoint;
                    this.connStateRecv = connStateRecv;
                    this.streamInfo = streamInfo;
                    this.pub = pub;
                }

                /// <summary>
                /// The sub argument is not used to start the streamer; it is held by
                /// OnStreamCreated so it can go into the final StreamInfo.
                /// </summary>
                public override ActionBase<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra> Invoke(IActorRef<Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> sub)
                {
                    // createChild runs CreateDaemonStream first, then bindBase feeds its option
                    // result to OnStreamCreated, so the Ok or Error decision is made after the
                    // streamer attempt.
                    return CommonActions.bindBase<FSharpOption<IActorRef<DataStreamerCommand>>, FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>((FSharpFunc<FSharpOption<IActorRef<DataStreamerCommand>>, ActionBase<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>>)new InstrumentInfoActor.Internal.OnStreamCreated(this.streamInfo, sub), CommonActions.createChild<FSharpOption<IActorRef<DataStreamerCommand>>, SimpleExtra>((FSharpFunc<IActorRefFactory, FSharpOption<IActorRef<DataStreamerCommand>>>)new InstrumentInfoActor.Internal.CreateDaemonStream(this.ctx, this.endPoint, this.connStateRecv, this.streamInfo, this.pub)));
                }
            }

            /// <summary>
            /// Yields the handle through which listeners subscribe to stream data.
            /// </summary>
            [Serializable]
            internal sealed class CreateSubscriber<TName> : FSharpFunc<IActorRefFactory, IActorRef<Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>
            {
                /// <summary>
                /// Stored but not read by Invoke.
                /// </summary>
                public TName name;
                /// <summary>
                /// The pub-sub actor made by CreatePubSub; Invoke returns it under another message
                /// type.
                /// </summary>
                public IActorRef<PubSubMsg<DataStreamer.DataMsg>> pubSub;

                [DebuggerNonUserCode]
                internal CreateSubscriber(TName name, IActorRef<PubSubMsg<DataStreamer.DataMsg>> pubSub)
                {
                    this.name = name;
                    this.pubSub = pubSub;
                }

                /// <summary>
                /// The parent factory is ignored, so no new actor is created in this step.
                /// </summary>
                public override IActorRef<Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> Invoke(IActorRefFactory parent)
                {
                    // Retype gives the same pub-sub actor a reference typed for Subscribe messages
                    // only, so holders of the handle can subscribe but are not offered the other
                    // PubSubMsg cases.
                    return pubSub.Retype<Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>();
                }
            }

            /// <summary>
            /// Step that runs once the publisher exists: it gets the subscribe handle and then goes
            /// on to start the streamer.
            /// </summary>
            [Serializable]
            internal sealed class OnPublisherCreated<TName> : FSharpFunc<IActorRef<DataStreamer.DataMsg>, ActionBase<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>>
            {
                /// <summary>
                /// Same context, endpoint, receiver and settings as the later steps, plus name and
                /// the pub-sub ref that CreateSubscriber needs.
                /// </summary>
                public InstrumentInfoActor.Internal.Context ctx;
                public FsUtilities.EndPoint.HostPort endPoint;
                public IActorRef<avn> connStateRecv;
                public InstrumentInfoActor.Internal.NeededStreamInfo streamInfo;
                public TName name;
                public IActorRef<PubSubMsg<DataStreamer.DataMsg>> pubSub;

                [DebuggerNonUserCode]
                internal OnPublisherCreated(
                  InstrumentInfoActor.Internal.Context ctx,
                  FsUtilities.EndPoint.HostPort endPoint,
                  IActorRef<avn> connStateRecv,
                  InstrumentInfoActor.Internal.NeededStreamInfo streamInfo,
                  TName name,
                  IActorRef<PubSubMsg<DataStreamer.DataMsg>> pubSub)
                {
                    this.ctx = ctx;
                    this.endPoint = endPoint;
                    this.connStateRecv = connStateRecv;
                    this.streamInfo = streamInfo;
                    this.name = name;
                    this.pubSub = pubSub;
                }

                /// <summary>
                /// The pub argument is kept for the streamer step, where it becomes the streamer's
                /// data sink.
                /// </summary>
                public override ActionBase<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra> Invoke(IActorRef<DataStreamer.DataMsg> pub)
                {
                    // The subscribe handle is obtained before the streamer starts, and
                    // OnSubscriberCreated receives both it and the publisher.
                    return CommonActions.bindBase<IActorRef<Subscribe<DataStreamer.DataMsg>>, FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>((FSharpFunc<IActorRef<Subscribe<DataStreamer.DataMsg>>, ActionBase<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>>)new InstrumentInfoActor.Internal.OnSubscriberCreated(this.ctx, this.endPoint, this.connStateRecv, this.streamInfo, pub), CommonActions.createChild<IActorRef<Subscribe<DataStreamer.DataMsg>>, SimpleExtra>((FSharpFunc<IActorRefFactory, IActorRef<Subscribe<DataStreamer.DataMsg>>>)new InstrumentInfoActor.Internal.CreateSubscriber<TName>(this.name, this.pubSub)));
                }
            }

            /// <summary>
            /// Factory function that starts the publisher actor feeding the pub-sub actor.
            /// </summary>
            [Serializable]
            internal sealed class CreatePublisher<TName> : FSharpFunc<IActorRefFactory, IActorRef<DataStreamer.DataMsg>>
            {
                public TName name;
                public IActorRef<PubSubMsg<DataStreamer.DataMsg>> pubSub;

                [DebuggerNonUserCode]
                internal CreatePublisher(TName name, IActorRef<PubSubMsg<DataStreamer.DataMsg>> pubSub)
                {
                    this.name = name;
                    this.pubSub = pubSub;
                }

                /// <summary>
                /// The name goes into the actor name; string.Format turns it with ToString, so a
                /// name "A" gives "stream-pub-A", and a null name gives "stream-pub-".
                /// </summary>
                public override IActorRef<DataStreamer.DataMsg> Invoke(IActorRefFactory parent)
                {
                    // The publisher is tied to the pub-sub ref passed in, which is why this step
                    // can only run after CreatePubSub has returned.
                    return TORRETO.AkkaUtilities.PubSub.publisherNoInitStateChanges<DataStreamer.DataMsg>(parent, FSharpOption<string>.Some(string.Format("stream-pub-{0}", (object)name)), this.pubSub);
                }
            }

            /// <summary>
            /// Step that runs once the pub-sub actor exists: it starts the publisher and continues
            /// through OnPublisherCreated.
            /// </summary>
            [Serializable]
            internal sealed class OnPubSubCreated<TName> : FSharpFunc<IActorRef<PubSubMsg<DataStreamer.DataMsg>>, ActionBase<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>>
            {
                public InstrumentInfoActor.Internal.Context ctx;
                public FsUtilities.EndPoint.HostPort endPoint;
                public IActorRef<avn> connStateRecv;
                public InstrumentInfoActor.Internal.NeededStreamInfo streamInfo;
                public TName name;

                [DebuggerNonUserCode]
                internal OnPubSubCreated(
                  InstrumentInfoActor.Internal.Context ctx,
                  FsUtilities.EndPoint.HostPort endPoint,
                  IActorRef<avn> connStateRecv,
                  InstrumentInfoActor.Internal.NeededStreamInfo streamInfo,
                  TName name)
                {
                    this.ctx = ctx;
                    this.endPoint = endPoint;
                    this.connStateRecv = connStateRecv;
                    this.streamInfo = streamInfo;
                    this.name = name;
                }

                /// <summary>
                /// The pubSub argument is passed both to CreatePublisher and on to
                /// OnPublisherCreated, because the subscribe handle later comes from the same
                /// actor.
                /// </summary>
                public override ActionBase<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra> Invoke(
                  IActorRef<PubSubMsg<DataStreamer.DataMsg>> pubSub)
                {
                    // Publisher first, then the next step; the same name is used so the publisher
                    // and pub-sub actor names share one suffix.
                    return CommonActions.bindBase<IActorRef<DataStreamer.DataMsg>, FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>((FSharpFunc<IActorRef<DataStreamer.DataMsg>, ActionBase<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>>)new InstrumentInfoActor.Internal.OnPublisherCreated<TName>(this.ctx, this.endPoint, this.connStateRecv, this.streamInfo, this.name, pubSub), CommonActions.createChild<IActorRef<DataStreamer.DataMsg>, SimpleExtra>((FSharpFunc<IActorRefFactory, IActorRef<DataStreamer.DataMsg>>)new InstrumentInfoActor.Internal.CreatePublisher<TName>(this.name, pubSub)));
                }
            }

            /// <summary>
            /// Factory function for the first actor of the chain, the pub-sub actor that carries
            /// DataMsg values.
            /// </summary>
            [Serializable]
            internal sealed class CreatePubSub<TName> : FSharpFunc<IActorRefFactory, IActorRef<PubSubMsg<DataStreamer.DataMsg>>>
            {
                public TName name;

                [DebuggerNonUserCode]
                internal CreatePubSub(TName name)
                {
                    this.name = name;
                }

                /// <summary>
                /// Names the actor "stream-pubsub-" plus the name, for example "stream-pubsub-A"
                /// for name "A".
                /// </summary>
                public override IActorRef<PubSubMsg<DataStreamer.DataMsg>> Invoke(
                  IActorRefFactory parent)
                {
                    // The null last argument is F# None, so the pub-sub actor starts with no
                    // initial DataMsg value.
                    return TORRETO.AkkaUtilities.PubSub.startPubSub<DataStreamer.DataMsg>(parent, FSharpOption<string>.Some(string.Format("stream-pubsub-{0}", (object)name)), (FSharpOption<DataStreamer.DataMsg>)null);
                }
            }

            /// <summary>
            /// Entry step of the stream setup; it takes a logger and returns the action that yields
            /// Ok(StreamInfo) or Error(daemonType).
            /// </summary>
            [Serializable]
            internal sealed class StartStream<TName> : FSharpFunc<Logger, ActionBase<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>>
            {
                /// <summary>
                /// Captured once here and handed down through every later step, so all pieces of
                /// one stream share the same context, endpoint, receiver, settings and name.
                /// </summary>
                public InstrumentInfoActor.Internal.Context ctx;
                public FsUtilities.EndPoint.HostPort endPoint;
                public IActorRef<avn> connStateRecv;
                public InstrumentInfoActor.Internal.NeededStreamInfo streamInfo;
                public TName name;

                [DebuggerNonUserCode]
                internal StartStream(
                  InstrumentInfoActor.Internal.Context ctx,
                  FsUtilities.EndPoint.HostPort endPoint,
                  IActorRef<avn> connStateRecv,
                  InstrumentInfoActor.Internal.NeededStreamInfo streamInfo,
                  TName name)
                {
                    this.ctx = ctx;
                    this.endPoint = endPoint;
                    this.connStateRecv = connStateRecv;
                    this.streamInfo = streamInfo;
                    this.name = name;
                }

                /// <summary>
                /// Logging happens as soon as the step is invoked, before any actor is made, so the
                /// message appears even if a later step fails.
                /// </summary>
                public override ActionBase<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra> Invoke(Logger log)
                {
                    // The endpoint is formatted with its ToString.
                    log.Debug(string.Format("Starting stream for {0}", (object)endPoint));
                    // Creates the pub-sub actor first and binds OnPubSubCreated to its ref, which
                    // starts the rest of the chain in the order pub-sub, publisher, subscribe
                    // handle, streamer.
                    return CommonActions.bindBase<IActorRef<PubSubMsg<DataStreamer.DataMsg>>, FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>((FSharpFunc<IActorRef<PubSubMsg<DataStreamer.DataMsg>>, ActionBase<FSharpResult<InstrumentInfoActor.Internal.StreamInfo, DaemonType>, SimpleExtra>>)new InstrumentInfoActor.Internal.OnPubSubCreated<TName>(this.ctx, this.endPoint, this.connStateRecv, this.streamInfo, this.name), CommonActions.createChild<IActorRef<PubSubMsg<DataStreamer.DataMsg>>, SimpleExtra>((FSharpFunc<IActorRefFactory, IActorRef<PubSubMsg<DataStreamer.DataMsg>>>)new InstrumentInfoActor.Internal.CreatePubSub<TName>(this.name)));
                }
            }

            /// <summary>
            /// Predicate over a result that holds either a daemon type paired with its created
            /// streams or, on failure, a daemon type alone; true only for the Error case.
            /// </summary>
            [global::System.Serializable]
            internal sealed class IsError : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType>, bool>
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                internal IsError()
                {
                }

                /// <summary>
                /// Works on any such result, with no further checks of its content.
                /// </summary>
                public override bool Invoke(global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType> x)
                {
                    // Uses isError from FsToolkit.ErrorHandling instead of reading Tag directly.
                    return global::FsToolkit.ErrorHandling.Result.isError<global::System.Tuple<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType>(x);
                }

                /// <summary>
                /// A single shared instance, since the function holds no state.
                /// </summary>
                internal static readonly global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.IsError Instance = new global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.IsError();
            }

            /// <summary>
            /// Keeps only the Ok content of a result, giving None for Error, so it can be used to
            /// pick out successes from a list of results.
            /// </summary>
            [global::System.Serializable]
            internal sealed class OkResult : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>>>
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                internal OkResult()
                {
                }

                public override global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>> Invoke(global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType> r)
                {
                    // In F# results Tag 1 is the Error case and Tag 0 is Ok.
                    if (r.Tag == 1)
                    {
                        // Null is how F# encodes None, so an Error input yields None.
                        return null;
                    }
                    // For Ok, the daemon type and its created streams are wrapped in Some
                    // unchanged.
                    return global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>>.Some(r.ResultValue);
                }

                /// <summary>
                /// A single shared instance, since the function holds no state.
                /// </summary>
                internal static readonly global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.OkResult Instance = new global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.OkResult();
            }

            /// <summary>
            /// Mirror of OkResult: keeps only the failed daemon type, giving None for Ok results.
            /// </summary>
            [global::System.Serializable]
            internal sealed class ErrorResult : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType>, global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType>>
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                internal ErrorResult()
                {
                }

                public override global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType> Invoke(global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType> r)
                {
                    // Tag 1 marks the Error case of an F# result.
                    if (r.Tag == 1)
                    {
                        // The error value is the daemon type whose stream could not be made, as
                        // set by OnStreamCreated.
                        return global::Microsoft.FSharp.Core.FSharpOption<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType>.Some(r.ErrorValue);
                    }
                    // Null encodes None, so every Ok input yields None.
                    return null;
                }

                /// <summary>
                /// A single shared instance, since the function holds no state.
                /// </summary>
                internal static readonly global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.ErrorResult Instance = new global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.ErrorResult();
            }

            [global::System.Serializable]
            internal sealed partial class StartStreams : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::WAkka.Common.CommonActions.ActionBase<global::Microsoft.FSharp.Collections.FSharpMap<global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, global::TORRETO.DynamoCore.Daemon.DaemonTypes.CreatedStreams<global::TORRETO.DynamoCore.Instrument.Info.InstrumentInfoActor.Internal.StreamInfo>>, global::WAkka.Simple.SimpleExtra>>
            {
                /// <summary>
                /// By its type, StartStreams takes unit and gives an action whose result maps each
                /// daemon type to the streams created for it; this constructor takes no captured
                /// values.
                /// </summary>
                [global::System.Diagnostics.DebuggerNonUserCode()]
                internal StartStreams()
                {
                }
            }
        }
    }
}
