/*
 * Helpers that gather daemon data streams and turn an instrument's configuration into its command
 * actions, written as WAkka actions. splitStreams folds each daemon's created streams into two
 * immutable maps: one of subscription refs and one of stream controller lists. mainSubscriber
 * narrows a subscriber entry to its main stream only. getInstrumentActions first obtains an actor
 * factory, then hands it to createCommandActions together with the stream controllers, daemon map
 * and state actors. createCommandActions asks the instrument config to build the actions; if that
 * fails, it logs the error, reports it to the informee and stops the actor.
 */
using System;
using System.Collections.Generic;
using Akka.Actor;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using WAkka.Common;
using static Akkling.ActorRefs;
using Actions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions;
using CommandRef = Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Streaming.Types.DataStreamerCommand>;
using CommandSent = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.CommandSent;
using ControlClient = TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using DaemonTypes = TORRETO.DynamoCore.Daemon.DaemonTypes;
using InstrumentControlMsg = TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal.InstrumentControlMsg;
using SimpleExtra = WAkka.Simple.SimpleExtra;
using SliceMapping = TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.SliceMapping;
using StateActorStop = TORRETO.DynamoCore.Instrument.State.StateActor.Stop;
using SubscribeRef = Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>;

namespace TORRETO.DynamoCore.Instrument.Info
{
    public static partial class InstrumentInfoActor
    {
        internal static partial class Internal
        {
            /// <summary>
            /// Shaped as a fold step over created streams. It returns a new accumulator pair and
            /// leaves the given maps unchanged, since FSharpMap.Add yields a new map. If the daemon
            /// type is already present, its earlier entries are replaced in both maps.
            /// </summary>
            internal static Tuple<FSharpMap<DaemonType, DaemonTypes.CreatedStreams<SubscribeRef>>, FSharpMap<DaemonType, FSharpList<CommandRef>>> splitStreams(
                Tuple<FSharpMap<DaemonType, DaemonTypes.CreatedStreams<SubscribeRef>>, FSharpMap<DaemonType, FSharpList<CommandRef>>> streams,
                DaemonType daemonType,
                DaemonTypes.CreatedStreams<StreamInfo> created)
            {
                var subscribers = streams.Item1;
                var controllers = streams.Item2;

                // A null FSharpOption is None, so a missing additional stream stays absent in the
                // subscriber record instead of being filled with a placeholder.
                FSharpOption<SubscribeRef> secondarySubscriber =
                    created.additionalStream == null
                        ? null
                        : FSharpOption<SubscribeRef>.Some(created.additionalStream.Value.sub);
                var createdSubscribers = new DaemonTypes.CreatedStreams<SubscribeRef>(created.mainStream.sub, secondarySubscriber);
                var updatedSubscribers = subscribers.Add(daemonType, createdSubscribers);

                // Controllers are listed main stream first, then the additional one, so each
                // daemon gets a list of one or two refs.
                var streamControllers = new List<CommandRef> { created.mainStream.actor };
                if (created.additionalStream != null)
                {
                    streamControllers.Add(created.additionalStream.Value.actor);
                }

                return Tuple.Create(updatedSubscribers, controllers.Add(daemonType, ListModule.OfSeq(streamControllers)));
            }

            /// <summary>
            /// daemonType is not used. The two-argument shape lets this serve as a per-key map
            /// function, turning a map of subscriber records into a map of main subscribers only.
            /// </summary>
            internal static SubscribeRef mainSubscriber(DaemonType daemonType, DaemonTypes.CreatedStreams<SubscribeRef> createdStreams)
            {
                return createdStreams.mainStream;
            }

            internal static CommonActions.ActionBase<Actions, SimpleExtra> createCommandActions(
                Context ctx,
                Types.IInstrumentConfig instDef,
                FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap,
                Logger log,
                FSharpMap<DaemonType, FSharpList<CommandRef>> streamActors,
                FSharpMap<DaemonType, SubscribeRef> streamSubsMainOnly,
                sd<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActorStop>> stateActors,
                SliceMapping sliceMapping,
                IActorRef<InstrumentControlMsg> lockout,
                IActorRefFactory actorParent)
            {
                // Flattens the per-daemon controller lists into one list. MapModule.ToList yields
                // entries in key order, so lists [a] and [b, c] under two keys become [a, b, c]
                // when the first key sorts lower.
                var allStreamActors = ListModule.Concat(
                    ListModule.Map(
                        FuncConvert.FromFunc<Tuple<DaemonType, FSharpList<CommandRef>>, FSharpList<CommandRef>>(entry => entry.Item2),
                        MapModule.ToList(streamActors)));
                var args = new Types.CommandActionsArgs(
                    actorParent,
                    daemonMap,
                    streamSubsMainOnly,
                    allStreamActors,
                    lockout,
                    stateActors.commandSent,
                    ctx.endPoint.hostname,
                    ctx.endPoint.hostname,
                    sliceMapping);

                // The instrument config decides the actions. Its result is an F# Result: Ok holds
                // the actions, and Error holds a value that is logged below.
                var result = instDef.CommandActions(args);
                if (result.IsOk)
                {
                    return WAkka.Simple.actor.Return<Actions, SimpleExtra>(result.ResultValue);
                }

                log.Error($"Failed to create command actions: {result.ErrorValue}");
                // bindBase runs the send first and then the stop, so the informee receives
                // ActionsError before the actor stops. The stop is typed to yield Actions so that
                // both branches have the same type.
                return CommonActions.bindBase<Unit, Actions, SimpleExtra>(
                    FuncConvert.FromFunc<Unit, CommonActions.ActionBase<Actions, SimpleExtra>>(_ => CommonActions.stop<Actions, SimpleExtra>()),
                    CommonActions.send<InstrumentInfoMsg, SimpleExtra>(ctx.recv.informee, InstrumentInfoMsg.ActionsError));
            }

            internal static CommonActions.ActionBase<Actions, SimpleExtra> getInstrumentActions(
                Context ctx,
                Types.IInstrumentConfig instDef,
                FSharpMap<DaemonType, IActorRef<ControlMsg>> daemonMap,
                Logger log,
                FSharpMap<DaemonType, FSharpList<CommandRef>> streamActors,
                FSharpMap<DaemonType, SubscribeRef> streamSubsMainOnly,
                sd<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActorStop>> stateActors,
                SliceMapping sliceMapping,
                IActorRef<InstrumentControlMsg> lockout)
            {
                // createChild with the identity function hands back the IActorRefFactory it
                // receives. That factory is then passed on as actorParent in the command-action
                // arguments.
                return CommonActions.bindBase<IActorRefFactory, Actions, SimpleExtra>(
                    FuncConvert.FromFunc<IActorRefFactory, CommonActions.ActionBase<Actions, SimpleExtra>>(actorParent =>
                        createCommandActions(
                            ctx,
                            instDef,
                            daemonMap,
                            log,
                            streamActors,
                            streamSubsMainOnly,
                            stateActors,
                            sliceMapping,
                            lockout,
                            actorParent)),
                    CommonActions.createChild<IActorRefFactory, SimpleExtra>(
                        FuncConvert.FromFunc<IActorRefFactory, IActorRefFactory>(x => x)));
            }

            /// <summary>
            /// Typed as an action yielding a lockout ref, so it fits where such a ref is expected,
            /// but it stops the actor rather than producing one.
            /// </summary>
            internal static CommonActions.ActionBase<IActorRef<InstrumentControlMsg>, SimpleExtra> stopWithoutLockout()
            {
                return CommonActions.stop<IActorRef<InstrumentControlMsg>, SimpleExtra>();
            }
        }
    }
}
