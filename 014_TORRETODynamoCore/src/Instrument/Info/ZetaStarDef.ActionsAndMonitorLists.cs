/*
 * Builds the two sets of wiring that the ZetaStar instrument needs from its daemon actors: the
 * command actions record and the list of state monitors. Each of the two is a chain of small
 * methods. Each link checks for one required actor or mapping, returns an error as soon as one is
 * missing, and otherwise passes everything it has on to the next link. brl starts the actions
 * chain (brl → brk → brj → bri), and brq starts the monitors chain (brq → brp → bro → brn → brm).
 * The last method in each chain is the only one that builds anything, and it runs only after every
 * earlier check has passed.
 */
using System;
using Akkling;
using Akkling.Persistence;
using Dyn52Types = TORRETO.DynamoCore.Daemon.DaemonTypes;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using StateActor = TORRETO.DynamoCore.Instrument.State.StateActor;

using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;

namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class ZetaStarDef
    {
        /// <summary>
        /// Last link of the actions chain, reached only after neon control, the ELS mapping and the
        /// ELS stream have all been found. It starts from the shared default actions and swaps in
        /// ZetaStar implementations for laser, attenuation, temperature, correlator, alarm out,
        /// vapor, DLS angle, ELS and, when atlas is present, pressurization. The remaining slots
        /// come unchanged from the defaults.
        /// </summary>
        internal static InstrumentActions.Actions bri(Types.CommandActionsArgs args, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> dls, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> neon, FSharpOption<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> atlas, TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping elsMapping, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> elsStream)
        {
            // Gives the daemons, lockout, optical fiber, idle mode, comet, back panel,
            // auto-inject, observer, HPLC, stage, motor door, camera and n2 slots that this method
            // does not override.
            InstrumentActions.Actions defaults = InstrumentActions.defaultActions(new TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations.DaemonDefault(args.cke, args.ckb, args.ckd), new TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations.LockoutDefault(args.cke));
            // Every override except the correlator talks to the neon control actor. Only the
            // correlator is given the dls actor.
            var laser = FSharpOption<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ILaserActions>.Some((TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ILaserActions)new TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations.LaserZetaStarDefault(args.cke, neon));
            // The two Make factories return values that go straight into the Actions constructor.
            // The other overrides are wrapped in Some by hand here.
            var attenuation = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations.AttenuationDefault.Make(args.cke, neon, args.ckf, true);
            var temperature = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations.TemperatureDefault.Make(args.cke, neon, 0, FSharpOption<int>.Some(2));
            // The only override that is bound to the dls control actor and not to neon.
            var correlator = FSharpOption<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ICorrelatorActions>.Some((TORRETO.DynamoCore.Instrument.Control.InstrumentActions.ICorrelatorActions)new TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations.CorrelatorDefault(args.cke, dls));
            var vapor = FSharpOption<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IVaporActions>.Some((TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IVaporActions)new TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations.VaporDefault(args.cke, neon));
            // Arguments are positional, so their order must match the Actions constructor exactly;
            // swapping two slots of the same option type would still compile. An F# None option is
            // represented as null, so `atlas is null` means no atlas daemon was found. In that
            // case the pressurization slot is None, and with an atlas it holds a
            // PressurizationSystemDefault bound to that actor.
            return new InstrumentActions.Actions(defaults.daemons, defaults.lockout, laser, attenuation, temperature, correlator, defaults.opticalFiber, FSharpOption<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IAlarmOutActions>.Some((TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IAlarmOutActions)new TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations.AlarmOutDefault(args.cke, neon)), vapor, defaults.idleMode, defaults.comet, defaults.backPanelOutputs, defaults.autoInjectCounter, defaults.observerProgressDisplay, defaults.observerHplc, defaults.hplcConnect, FSharpOption<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IDlsAngleActions>.Some((TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IDlsAngleActions)new TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations.DlsAngleDefault(args.cke, neon)), TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations.ElsDefault.Make(args.cke, neon, elsStream, elsMapping, args.cka), atlas is null ? (FSharpOption<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IPressurizationSystemActions>)null : FSharpOption<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IPressurizationSystemActions>.Some((TORRETO.DynamoCore.Instrument.Control.InstrumentActions.IPressurizationSystemActions)new TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Implementations.PressurizationSystemDefault(args.cke, atlas.Value)), defaults.stageSystem, defaults.motorDoor, defaults.camera, defaults.n2);
        }

        /// <summary>
        /// Third link of the actions chain. It resolves the ELS data stream that bri hands to the
        /// ELS implementation, and it reports a missing stream as a ConfigError instead of building
        /// actions without it.
        /// </summary>
        internal static FSharpResult<InstrumentActions.Actions, Types.ConfigError> brj(Types.CommandActionsArgs args, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> dls, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> neon, FSharpOption<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> atlas, TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping elsMapping)
        {
            // The stream is looked up in args.ckc under the key carried by the ELS mapping
            // (elsMapping.dgc), not under a fixed daemon type. The same key goes into the
            // MissingDaemonStream error, so the error names the exact daemon that was looked up.
            FSharpResult<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>, Types.ConfigError> elsStreamResult = FsToolkit.ErrorHandling.Result.requireSome<Types.ConfigError, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>(Types.ConfigError.NewMissingDaemonStream(elsMapping.dgc), args.ckc.TryFind(elsMapping.dgc));
            // Tag 1 is the Error case of an F# Result; the error value is re-wrapped because the
            // success type here differs from the lookup's.
            if (elsStreamResult.Tag == 1)
            {
                return FSharpResult<InstrumentActions.Actions, Types.ConfigError>.NewError(elsStreamResult.ErrorValue);
            }
            Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> elsStream = elsStreamResult.ResultValue;
            // Every dependency is now in hand, so building the actions cannot fail here and the
            // result is always Ok.
            return FSharpResult<InstrumentActions.Actions, Types.ConfigError>.NewOk(bri(args, dls, neon, atlas, elsMapping, elsStream));
        }

        /// <summary>
        /// Second link of the actions chain. It gathers the optional atlas control and the required
        /// ELS slice mapping, then hands both to brj.
        /// </summary>
        internal static FSharpResult<InstrumentActions.Actions, Types.ConfigError> brk(Types.CommandActionsArgs args, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> dls, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> neon)
        {
            // Atlas is optional: a missing entry gives None and no error, and it later only leaves
            // the pressurization slot empty.
            FSharpOption<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> atlas = args.ckb.TryFind(Dyn52Types.DaemonType.Atlas);
            // The ELS mapping comes from args.cki.els. If it is absent, the chain stops with
            // MissingSliceMapping(ElsMapping), and the ELS stream is never looked up, because its
            // key comes from this mapping.
            FSharpResult<TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping, Types.ConfigError> elsMappingResult = FsToolkit.ErrorHandling.Result.requireSome<Types.ConfigError, TORRETO.DynamoCore.Instrument.Data.DataMapping.Internal.ElsMapping>(Types.ConfigError.NewMissingSliceMapping(Types.SliceMappingType.ElsMapping), args.cki.els);
            if (elsMappingResult.Tag == 1)
            {
                return FSharpResult<InstrumentActions.Actions, Types.ConfigError>.NewError(elsMappingResult.ErrorValue);
            }
            return brj(args, dls, neon, atlas, elsMappingResult.ResultValue);
        }

        /// <summary>
        /// Entry point of the actions chain; the caller supplies the dls control actor, and the
        /// other dependencies are read from args. The checks run in a fixed order: neon control,
        /// then the ELS mapping, then the ELS stream. Only the first failure is reported. For
        /// example, with both neon control and the ELS mapping missing, the result is
        /// MissingDaemonControl(ZetaStarNeon).
        /// </summary>
        internal static FSharpResult<InstrumentActions.Actions, Types.ConfigError> brl(Types.CommandActionsArgs args, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> dls)
        {
            // Neon control is required because nearly every ZetaStar override in bri sends its
            // commands through it.
            FSharpResult<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>, Types.ConfigError> neonResult = FsToolkit.ErrorHandling.Result.requireSome<Types.ConfigError, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>>(Types.ConfigError.NewMissingDaemonControl(Dyn52Types.DaemonType.ZetaStarNeon), args.ckb.TryFind(Dyn52Types.DaemonType.ZetaStarNeon));
            if (neonResult.Tag == 1)
            {
                // The whole chain stops here on a missing neon control, so no later lookup runs.
                return FSharpResult<InstrumentActions.Actions, Types.ConfigError>.NewError(neonResult.ErrorValue);
            }
            return brk(args, dls, neonResult.ResultValue);
        }

        /// <summary>
        /// Builds the monitor list once all four required control/stream pairs (neon, dls, os, war)
        /// are known. It adds a fifth atlas monitor only when atlas appears in both maps. The
        /// result always has the four required monitors in the order neon, dls, os, war, followed
        /// by atlas when present, so it holds either 4 or 5 entries.
        /// </summary>
        internal static FSharpList<StateActor.MonitorsWrapper> brm(FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> daemons, FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>> streams, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> dlsControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> neonControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> osControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> warControl, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> dlsStream, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> neonStream, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> osStream, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> warStream)
        {
            // Atlas is looked up in the maps passed in and not among the parameters. Either lookup
            // may yield None (null), and neither case is an error.
            FSharpOption<Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> atlasControl = daemons.TryFind(Dyn52Types.DaemonType.Atlas);
            FSharpOption<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>> atlasStream = streams.TryFind(Dyn52Types.DaemonType.Atlas);
            // A default ListCollector starts empty and collects entries in the order they are
            // added.
            ListCollector<StateActor.MonitorsWrapper> monitors = default;
            // Each typed monitor set is wrapped into the common MonitorsWrapper type so that sets
            // with different internal state types can share one list.
            monitors.Add(StateActor.wrapMonitors<object, InternalStateNeon, object>(monitorsNeon<object, object>(neonControl, neonStream)));
            monitors.Add(StateActor.wrapMonitors<object, InternalStateDls, object>(monitorsDls<object, object>(dlsControl, dlsStream)));
            monitors.Add(StateActor.wrapMonitors<object, InternalStateOs, object>(monitorsOs<object, object>(osControl, osStream)));
            monitors.Add(StateActor.wrapMonitors<object, InternalStateWAR, object>(monitorsWAR<object, object>(warControl, warStream)));
            // Both checks must pass. With an atlas control but no atlas stream (or the reverse),
            // the atlas monitor is silently left out and the list keeps 4 entries.
            if (atlasControl is not null)
            {
                if (atlasStream is not null)
                {
                    Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> stream = atlasStream.Value;
                    Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control = atlasControl.Value;
                    monitors.Add(StateActor.wrapMonitors<object, InternalStateAtlas, object>(monitorsAtlas<object, object>(control, stream)));
                }
            }
            // Close turns the collected entries into an F# list in insertion order.
            return monitors.Close();
        }

        /// <summary>
        /// Fourth link of the monitors chain. It requires the WAR stream, and on success passes all
        /// four streams to brm, which cannot fail.
        /// </summary>
        internal static FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError> brn(FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> daemons, FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>> streams, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> dlsControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> neonControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> osControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> warControl, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> dlsStream, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> neonStream, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> osStream)
        {
            // The WAR control actor arrives as a parameter; only its stream is checked here, under
            // DaemonType.WAR.
            FSharpResult<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>, Types.ConfigError> warStreamResult = FsToolkit.ErrorHandling.Result.requireSome<Types.ConfigError, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>(Types.ConfigError.NewMissingDaemonStream(Dyn52Types.DaemonType.WAR), streams.TryFind(Dyn52Types.DaemonType.WAR));
            if (warStreamResult.Tag == 1)
            {
                return FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(warStreamResult.ErrorValue);
            }
            Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> warStream = warStreamResult.ResultValue;
            // The maps are passed on unchanged so that brm can still look up the optional atlas
            // entries.
            return FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError>.NewOk(brm(daemons, streams, dlsControl, neonControl, osControl, warControl, dlsStream, neonStream, osStream, warStream));
        }

        /// <summary>
        /// Third link of the monitors chain. It requires the OS stream before moving on to the WAR
        /// check in brn.
        /// </summary>
        internal static FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError> bro(FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> daemons, FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>> streams, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> dlsControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> neonControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> osControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> warControl, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> dlsStream, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> neonStream)
        {
            // A missing OS stream yields MissingDaemonStream(OS). WAR is then never checked, so an
            // error reports only the first gap in the order dls, neon, os, war.
            FSharpResult<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>, Types.ConfigError> osStreamResult = FsToolkit.ErrorHandling.Result.requireSome<Types.ConfigError, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>(Types.ConfigError.NewMissingDaemonStream(Dyn52Types.DaemonType.OS), streams.TryFind(Dyn52Types.DaemonType.OS));
            if (osStreamResult.Tag == 1)
            {
                return FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(osStreamResult.ErrorValue);
            }
            return brn(daemons, streams, dlsControl, neonControl, osControl, warControl, dlsStream, neonStream, osStreamResult.ResultValue);
        }

        /// <summary>
        /// Second link of the monitors chain. It requires the neon stream, looked up under
        /// DaemonType.ZetaStarNeon, the same key used for neon control in the actions chain.
        /// </summary>
        internal static FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError> brp(FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> daemons, FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>> streams, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> dlsControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> neonControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> osControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> warControl, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> dlsStream)
        {
            FSharpResult<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>, Types.ConfigError> neonStreamResult = FsToolkit.ErrorHandling.Result.requireSome<Types.ConfigError, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>(Types.ConfigError.NewMissingDaemonStream(Dyn52Types.DaemonType.ZetaStarNeon), streams.TryFind(Dyn52Types.DaemonType.ZetaStarNeon));
            if (neonStreamResult.Tag == 1)
            {
                return FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(neonStreamResult.ErrorValue);
            }
            // The resolved neon stream is added to the parameter list, and the remaining stream
            // checks continue in bro.
            return bro(daemons, streams, dlsControl, neonControl, osControl, warControl, dlsStream, neonStreamResult.ResultValue);
        }

        /// <summary>
        /// Entry point of the monitors chain. The four control actors are passed in already
        /// resolved, and the streams are checked here in the order dls, neon, os, war. For example,
        /// if streams holds Dls and ZetaStarNeon but not OS, the result is Error
        /// MissingDaemonStream(OS) and WAR is never looked up.
        /// </summary>
        internal static FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError> brq(FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>> daemons, FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>> streams, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> dlsControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> neonControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> osControl, Akkling.ActorRefs.IActorRef<TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> warControl)
        {
            // The DLS stream is required first; without it, none of the other stream checks run.
            FSharpResult<Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>, Types.ConfigError> dlsStreamResult = FsToolkit.ErrorHandling.Result.requireSome<Types.ConfigError, Akkling.ActorRefs.IActorRef<TORRETO.AkkaUtilities.PubSub.Subscribe<TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>(Types.ConfigError.NewMissingDaemonStream(Dyn52Types.DaemonType.Dls), streams.TryFind(Dyn52Types.DaemonType.Dls));
            if (dlsStreamResult.Tag == 1)
            {
                return FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(dlsStreamResult.ErrorValue);
            }
            return brp(daemons, streams, dlsControl, neonControl, osControl, warControl, dlsStreamResult.ResultValue);
        }
    }
}
