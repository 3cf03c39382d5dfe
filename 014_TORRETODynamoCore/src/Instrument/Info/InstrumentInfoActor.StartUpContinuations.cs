/*
 * Continuation steps of the instrument info actor's start-up workflow, each written as a function
 * object that WAkka's bindBase runs after the action passed as bindBase's second argument,
 * receiving that action's result. State such as the context, the instrument config, daemon maps
 * and constants moves forward in constructor-set fields, so each step builds the next step's
 * object with only the values still needed. OnStreamsCreated starts the instrument actors,
 * OnActorsStarted then runs sendInfo with the resulting actions, and WaitForStop holds the
 * workflow until a StopInstrument message arrives before "Actor stopped" is logged. If the config
 * cannot produce state monitors, the informee is told what is missing and the chain continues with
 * StopStep.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using WAkka.Common;
using static WAkka.Simple;

using static Akkling.ActorRefs;
using static Microsoft.FSharp.Core.PrintfModule;
using static WAkka.Common.CommonActions;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;

using TORRETO.DynamoCore.Instrument.Control;
using TORRETO.DynamoCore.Instrument.State;

namespace TORRETO.DynamoCore.Instrument.Info
{
  public static partial class InstrumentInfoActor
  {
    internal static partial class Internal
    { 
      internal sealed partial class ActorWithLogger : FSharpFunc<Logger, ActionBase<InstrumentActions.Actions, SimpleExtra>>
      {
        /// <summary>
        /// Runs once the logger is available and decides between starting the state actor and
        /// reporting a config error.
        /// </summary>
        public override ActionBase<InstrumentActions.Actions, SimpleExtra> Invoke(Logger log)
        {
          // One fold over the created streams, starting from a pair of empty maps, fills two maps
          // at once. The first holds each daemon type's CreatedStreams of subscribe references and
          // the second holds each daemon type's list of streamer command references. An empty
          // streams map leaves both maps empty.
          FSharpFunc<Tuple<FSharpMap<Daemon.DaemonTypes.DaemonType, CreatedStreams<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>>>, FSharpMap<Daemon.DaemonTypes.DaemonType, FSharpList<IActorRef<Daemon.Streaming.Types.DataStreamerCommand>>>>, FSharpFunc<Daemon.DaemonTypes.DaemonType, FSharpFunc<CreatedStreams<StreamInfo>, Tuple<FSharpMap<Daemon.DaemonTypes.DaemonType, CreatedStreams<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>>>, FSharpMap<Daemon.DaemonTypes.DaemonType, FSharpList<IActorRef<Daemon.Streaming.Types.DataStreamerCommand>>>>>>> folder = StreamsFolder.bhg;
          Tuple<FSharpMap<Daemon.DaemonTypes.DaemonType, CreatedStreams<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>>>, FSharpMap<Daemon.DaemonTypes.DaemonType, FSharpList<IActorRef<Daemon.Streaming.Types.DataStreamerCommand>>>> folded = MapModule.Fold(folder, new Tuple<FSharpMap<Daemon.DaemonTypes.DaemonType, CreatedStreams<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>>>, FSharpMap<Daemon.DaemonTypes.DaemonType, FSharpList<IActorRef<Daemon.Streaming.Types.DataStreamerCommand>>>>(MapModule.Empty<Daemon.DaemonTypes.DaemonType, CreatedStreams<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>>>(), MapModule.Empty<Daemon.DaemonTypes.DaemonType, FSharpList<IActorRef<Daemon.Streaming.Types.DataStreamerCommand>>>()), streams);
          FSharpMap<Daemon.DaemonTypes.DaemonType, CreatedStreams<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>>> subscribers = folded.Item1;
          FSharpMap<Daemon.DaemonTypes.DaemonType, FSharpList<IActorRef<Daemon.Streaming.Types.DataStreamerCommand>>> commanders = folded.Item2;
          // The map's result type leaves one subscribe reference per daemon type, which is the
          // form the config's StateMonitors call takes.
          FSharpFunc<Daemon.DaemonTypes.DaemonType, FSharpFunc<CreatedStreams<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>>, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>>> toSubscriber = (FSharpFunc<Daemon.DaemonTypes.DaemonType, FSharpFunc<CreatedStreams<IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>>, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>>>)ds.bhh;
          FSharpMap<Daemon.DaemonTypes.DaemonType, IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<Daemon.Streaming.DataStreamer.DataMsg>>> subscriberMap = MapModule.Map(toSubscriber, subscribers);
          // The config builds its state monitors from the daemon control map and the subscriber
          // map. Any ConfigError is reported below instead of starting actors.
          FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError> monitorsResult = instDef.StateMonitors(daemonMap, subscriberMap);
          if (monitorsResult.IsOk)
          {
            // StartStateActor is created as a child with the monitors. StateActorsStarted is built
            // with the subscriber and commander maps from the fold, so that step receives the
            // child's result together with them.
            FSharpList<StateActor.MonitorsWrapper> monitors = monitorsResult.ResultValue;
            log.Debug("Starting instrument actors");
            return CommonActions.bindBase(new StateActorsStarted(ctx, instDef, daemonMap, instConsts, log, subscribers, commanders, subscriberMap), CommonActions.createChild<sd<IActorRef<InstrumentActions.CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>>, SimpleExtra>(new StartStateActor(ctx, instDef, monitors)));
          }
          else
          {
            Types.ConfigError error = monitorsResult.ErrorValue;
            log.Error(PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Types.ConfigError>("Failed to get instrument actor inputs: %P()", new object[] { error }, null)));
            InstrumentInfoActor.InstrumentInfoMsg errorMsg;
            int errorKind;
            // errorKind only selects the switch case. MissingDaemonStream gives 1,
            // MissingSliceMapping gives 0, and every other error gives 2 and is read as
            // MissingDaemonControl.
            if (error.IsMissingDaemonStream)
              errorKind = 1;
            else
              if (error.IsMissingSliceMapping)
              errorKind = 0;
              else
                errorKind = 2;
            switch (errorKind)
            {
              case 0:
                errorMsg = InstrumentInfoActor.InstrumentInfoMsg.NewMissingSliceMapping(((Types.ConfigError.MissingSliceMapping)error).Item);
                break;
              case 1:
                // Missing streams and missing control both become MissingDaemon messages carrying
                // the error's item, so the informee cannot tell these two cases apart.
                errorMsg = InstrumentInfoActor.InstrumentInfoMsg.NewMissingDaemon(((Types.ConfigError.MissingDaemonStream)error).Item);
                break;
              default:
                errorMsg = InstrumentInfoActor.InstrumentInfoMsg.NewMissingDaemon(((Types.ConfigError.MissingDaemonControl)error).Item);
                break;
            }
            // The error message goes to ctx.recv.informee first, and StopStep is bound as the step
            // that follows that send.
            return CommonActions.bindBase(StopStep.Instance, CommonActions.send<InstrumentInfoActor.InstrumentInfoMsg, SimpleExtra>(ctx.recv.informee, errorMsg));
          }
        }
      }

      /// <summary>
      /// Ends a chain with unit. One shared instance serves every use because the class holds no
      /// state.
      /// </summary>
      [Serializable]
      internal sealed class ReturnUnit : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
      {
        [DebuggerNonUserCode]
        internal ReturnUnit()
        { }
        public override ActionBase<Unit, SimpleExtra> Invoke(Unit unit)
        {
          return actor.Return<Unit, SimpleExtra>((Unit)null);
        }

        internal static readonly ReturnUnit Instance = new ReturnUnit();
      }

      /// <summary>
      /// Puts every stashed message back into the mailbox, then finishes with unit through
      /// ReturnUnit.
      /// </summary>
      [Serializable]
      internal sealed class UnstashAllThenReturn : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
      {
        [DebuggerNonUserCode]
        internal UnstashAllThenReturn()
        { }
        public override ActionBase<Unit, SimpleExtra> Invoke(Unit unit)
        {
          return CommonActions.bindBase(ReturnUnit.Instance, Actions.unstashAll());
        }

        internal static readonly UnstashAllThenReturn Instance = new UnstashAllThenReturn();
      }

      /// <summary>
      /// Logs the info and its receivers, then delivers the info to the informee. The context and
      /// info are captured when the step is built.
      /// </summary>
      [Serializable]
      internal sealed class SendInfoWithLogger : FSharpFunc<Logger, ActionBase<Unit, SimpleExtra>>
      {
        public InstrumentInfoActor.Internal.Context ctx;
        public Types.InstrumentInfo info;
        [DebuggerNonUserCode]
        internal SendInfoWithLogger(InstrumentInfoActor.Internal.Context ctx, Types.InstrumentInfo info)
        {
          this.ctx = ctx;
          this.info = info;
        }
        public override ActionBase<Unit, SimpleExtra> Invoke(Logger log)
        {
          log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<InstrumentInfoActor.Receivers, Types.InstrumentInfo>>("Sending info to %P(): %P()", new object[] { ctx.recv, info }, null)));
          // The send happens before the unstash, so messages stashed during start-up are only
          // handled after the informee has been sent GotInformation.
          return CommonActions.bindBase(UnstashAllThenReturn.Instance, CommonActions.send<InstrumentInfoActor.InstrumentInfoMsg, SimpleExtra>(ctx.recv.informee, InstrumentInfoActor.InstrumentInfoMsg.NewGotInformation(info)));
        }
      }

      /// <summary>
      /// Turns one (port, DaemonActors) entry into a (daemon type, control reference) pair. The int
      /// key is dropped, so only the daemon's own type identifies it afterwards. For example, (5,
      /// d) gives (d.daemonType, d.control).
      /// </summary>
      [Serializable]
      internal sealed class ToDaemonControl : FSharpFunc<Tuple<int, DaemonActors>, Tuple<Daemon.DaemonTypes.DaemonType, IActorRef<Daemon.Control.DaemonControl.ControlMsg>>>
      {
        [DebuggerNonUserCode]
        internal ToDaemonControl()
        { }
        public override Tuple<Daemon.DaemonTypes.DaemonType, IActorRef<Daemon.Control.DaemonControl.ControlMsg>> Invoke(Tuple<int, DaemonActors> tupledArg)
        {
          DaemonActors daemon = tupledArg.Item2;
          return new Tuple<Daemon.DaemonTypes.DaemonType, IActorRef<Daemon.Control.DaemonControl.ControlMsg>>(daemon.daemonType, daemon.control);
        }

        internal static readonly ToDaemonControl Instance = new ToDaemonControl();
      }

      /// <summary>
      /// Logs the stop at Info level and returns Zero, which ends the chain with no further action.
      /// </summary>
      [Serializable]
      internal sealed class LogActorStopped : FSharpFunc<Logger, ActionBase<Unit, SimpleExtra>>
      {
        [DebuggerNonUserCode]
        internal LogActorStopped()
        { }
        public override ActionBase<Unit, SimpleExtra> Invoke(Logger log)
        {
          log.Info("Actor stopped");
          return actor.Zero<SimpleExtra>();
        }

        internal static readonly LogActorStopped Instance = new LogActorStopped();
      }

      /// <summary>
      /// Fetches the actor's logger and passes it to LogActorStopped.
      /// </summary>
      [Serializable]
      internal sealed class GetLoggerOnStop : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
      {
        [DebuggerNonUserCode]
        internal GetLoggerOnStop()
        { }
        public override ActionBase<Unit, SimpleExtra> Invoke(Unit unit)
        {
          return CommonActions.bindBase(LogActorStopped.Instance, CommonActions.getLogger<SimpleExtra>());
        }

        internal static readonly GetLoggerOnStop Instance = new GetLoggerOnStop();
      }

      /// <summary>
      /// Holds the workflow until a StopInstrument message is received, and discards that message.
      /// The null option is F# None, so no other-message strategy is given.
      /// </summary>
      [Serializable]
      internal sealed class WaitForStop : FSharpFunc<Unit, ActionBase<Unit, SimpleExtra>>
      {
        [DebuggerNonUserCode]
        internal WaitForStop()
        { }
        public override ActionBase<Unit, SimpleExtra> Invoke(Unit unit)
        {
          return CommonActions.bindBase(GetLoggerOnStop.Instance, CommonActions.ignoreResult(Actions.Receive.Only<StopInstrument>((FSharpOption<Actions.IOtherMsgStrategy>)null)));
        }

        internal static readonly WaitForStop Instance = new WaitForStop();
      }

      /// <summary>
      /// Runs once the instrument actors have started. It receives their actions and passes them to
      /// sendInfo with the captured context, config, constants and daemons, then waits for a stop.
      /// </summary>
      [Serializable]
      internal sealed class OnActorsStarted : FSharpFunc<InstrumentActions.Actions, ActionBase<Unit, SimpleExtra>>
      {
        public InstrumentInfoActor.Internal.Context ctx;
        public Types.IInstrumentConfig instDef;
        public InstrumentConstants.InstrumentInfo instConsts;
        /// <summary>
        /// Daemon actor list passed through unchanged to sendInfo.
        /// </summary>
        public FSharpList<DaemonActors> daemons;
        [DebuggerNonUserCode]
        internal OnActorsStarted(InstrumentInfoActor.Internal.Context ctx, Types.IInstrumentConfig instDef, InstrumentConstants.InstrumentInfo instConsts, FSharpList<DaemonActors> daemons)
        {
          this.ctx = ctx;
          this.instDef = instDef;
          this.instConsts = instConsts;
          this.daemons = daemons;
        }
        public override ActionBase<Unit, SimpleExtra> Invoke(InstrumentActions.Actions actions)
        {
          return CommonActions.bindBase(WaitForStop.Instance, InstrumentInfoActor.Internal.sendInfo(ctx, instDef, instConsts, daemons, actions));
        }
      }

      /// <summary>
      /// Runs once the daemon streams exist. It starts the instrument actors from those streams and
      /// hands their actions to OnActorsStarted.
      /// </summary>
      [Serializable]
      internal sealed class OnStreamsCreated : FSharpFunc<FSharpMap<Daemon.DaemonTypes.DaemonType, CreatedStreams<InstrumentInfoActor.Internal.StreamInfo>>, ActionBase<Unit, SimpleExtra>>
      {
        public InstrumentInfoActor.Internal.Context ctx;
        public Types.IInstrumentConfig instDef;
        /// <summary>
        /// Daemon control reference per daemon type. It is passed to startInstrumentActors, which
        /// needs it for the config's StateMonitors call.
        /// </summary>
        public FSharpMap<Daemon.DaemonTypes.DaemonType, IActorRef<Daemon.Control.DaemonControl.ControlMsg>> daemonMap;
        public InstrumentConstants.InstrumentInfo instConsts;
        /// <summary>
        /// Kept only so the next step, OnActorsStarted, can pass it on to sendInfo.
        /// </summary>
        public FSharpList<DaemonActors> daemons;
        [DebuggerNonUserCode]
        internal OnStreamsCreated(InstrumentInfoActor.Internal.Context ctx, Types.IInstrumentConfig instDef, FSharpMap<Daemon.DaemonTypes.DaemonType, IActorRef<Daemon.Control.DaemonControl.ControlMsg>> daemonMap, InstrumentConstants.InstrumentInfo instConsts, FSharpList<DaemonActors> daemons)
        {
          this.ctx = ctx;
          this.instDef = instDef;
          this.daemonMap = daemonMap;
          this.instConsts = instConsts;
          this.daemons = daemons;
        }
        public override ActionBase<Unit, SimpleExtra> Invoke(FSharpMap<Daemon.DaemonTypes.DaemonType, CreatedStreams<InstrumentInfoActor.Internal.StreamInfo>> streams)
        {
          return CommonActions.bindBase(new OnActorsStarted(ctx, instDef, instConsts, daemons), InstrumentInfoActor.Internal.startInstrumentActors(ctx, instDef, daemonMap, streams, instConsts));
        }
      }

      [Serializable]
      internal sealed partial class OnConstantsLoaded : FSharpFunc<InstrumentConstants.InstrumentInfo, ActionBase<Unit, SimpleExtra>>
      {
        /// <summary>
        /// Context shared by every step, including the receivers whose informee gets the start-up
        /// result.
        /// </summary>
        public InstrumentInfoActor.Internal.Context ctx;
        /// <summary>
        /// Daemon actors keyed by an int port. ToDaemonControl drops this key when it turns an
        /// entry into a daemon-type pair.
        /// </summary>
        public FSharpMap<int, DaemonActors> daemonsByPort;
        public Types.IInstrumentConfig instDef;
        /// <summary>
        /// Control reference for each daemon type, carried forward to the stream and actor start-up
        /// steps.
        /// </summary>
        public FSharpMap<Daemon.DaemonTypes.DaemonType, IActorRef<Daemon.Control.DaemonControl.ControlMsg>> daemonMap;
        [DebuggerNonUserCode]
        internal OnConstantsLoaded(InstrumentInfoActor.Internal.Context ctx, FSharpMap<int, DaemonActors> daemonsByPort, Types.IInstrumentConfig instDef, FSharpMap<Daemon.DaemonTypes.DaemonType, IActorRef<Daemon.Control.DaemonControl.ControlMsg>> daemonMap)
        {
          this.ctx = ctx;
          this.daemonsByPort = daemonsByPort;
          this.instDef = instDef;
          this.daemonMap = daemonMap;
        }
      }

      [Serializable]
      internal sealed partial class OnConfigLoaded : FSharpFunc<Types.IInstrumentConfig, ActionBase<Unit, SimpleExtra>>
      {
        /// <summary>
        /// Same context that every later step receives.
        /// </summary>
        public InstrumentInfoActor.Internal.Context ctx;
        /// <summary>
        /// Daemon actors keyed by port, carried forward to OnConstantsLoaded together with the
        /// loaded config.
        /// </summary>
        public FSharpMap<int, DaemonActors> daemonsByPort;
        [DebuggerNonUserCode]
        internal OnConfigLoaded(InstrumentInfoActor.Internal.Context ctx, FSharpMap<int, DaemonActors> daemonsByPort)
        {
          this.ctx = ctx;
          this.daemonsByPort = daemonsByPort;
        }
      }
    }
  }
}
