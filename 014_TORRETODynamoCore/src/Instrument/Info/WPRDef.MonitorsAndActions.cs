/*
 * Builds the monitor bundles for the main control, PR, Dls and OS daemons, and resolves each
 * daemon's control and stream actor references out of F# maps. Each monitorsX method builds one
 * Monitors.ub from a daemon type, that daemon's control and stream refs, a starting internal
 * state, and F# lists of slice alarms, trigger alarms and data elements. Every trigger monitor in
 * a bundle has its control field set to the same control ref that the bundle gets. The
 * getMonitors* methods form a chain. getMonitorsPrMainCtl resolves one reference, and each later
 * method resolves one more and passes it on as an extra argument until getMonitors receives all of
 * them. A missing map entry stops the chain with a ConfigError, so only the first gap found is
 * reported; get3Actions does a single Dls lookup in the same way before building actions.
 */
using System;
using FsToolkit.ErrorHandling;
using TORRETO.DynamoCore.Daemon.Control;
using TORRETO.DynamoCore.Daemon.Streaming;
using static Akkling.ActorRefs;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using static TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;


namespace TORRETO.DynamoCore.Instrument.Info
{
    internal static partial class WPRDef 
    {
        /// <summary>
        /// Monitors for the main control service. It has no slice alarms, two trigger alarms, and
        /// three monitored data elements. FSharpList.Cons prepends, so the nesting yields the lists
        /// in the order written: ControlParametersMonitor first, then AutoAttenuationMonitor.
        /// </summary>
        internal static DynamoCore.Instrument.State.Monitors.ub<TTick, InternalStateControl, TData>
         monitorsControl<TTick, TData>(
              IActorRef<DaemonControl.ControlMsg> control
            , IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> stream
         )
        {
            // The same control ref goes both to ub and to each trigger monitor's control field, so
            // the bundle and its triggers share one control actor. monitorDataElements receives
            // the element factories in the order autoAttenuationState, laserPower,
            // attenuationLevel.
            return new DynamoCore.Instrument.State.Monitors.ub<TTick, InternalStateControl, TData>(
                DaemonType.WPRControl,
                control,
                stream,
                WPRDef.InternalStateControl.Default,
                Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmSliceMonitor<WPRDef.InternalStateControl>>.Empty,
                Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<TTick, WPRDef.InternalStateControl, TData>>.Cons(
                    new ControlParametersMonitor<TTick, TData> { control = control },
                    Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<TTick, WPRDef.InternalStateControl, TData>>.Cons(new AutoAttenuationMonitor<TTick, TData> { control = control }, Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<TTick, WPRDef.InternalStateControl, TData>>.Empty)
                    ),
                DefUtils.DataMonitoring.monitorDataElements(
                    Microsoft.FSharp.Collections.FSharpList<DefUtils.DataMonitoring.IDataSliceElementFactory<WPRDef.InternalStateControl>>.Cons(
                        DefUtils.DataMonitoring.autoAttenuationState<WPRDef.InternalStateControl>(),
                        Microsoft.FSharp.Collections.FSharpList<DefUtils.DataMonitoring.IDataSliceElementFactory<WPRDef.InternalStateControl>>.Cons(
                            DefUtils.DataMonitoring.laserPower<WPRDef.InternalStateControl>(),
                            Microsoft.FSharp.Collections.FSharpList<DefUtils.DataMonitoring.IDataSliceElementFactory<WPRDef.InternalStateControl>>.Cons(
                                DefUtils.DataMonitoring.attenuationLevel<WPRDef.InternalStateControl>(),
                                Microsoft.FSharp.Collections.FSharpList<DefUtils.DataMonitoring.IDataSliceElementFactory<WPRDef.InternalStateControl>>.Empty
                                )
                            )
                        )
                    )
            );
        }

        /// <summary>
        /// Monitors for the PR daemon, starting from InternalStatePR.Default. It has three slice
        /// alarms, listed as stageMoving, laserEnabled(true) and temperatureLock(true). It has two
        /// triggers, PRParametersMonitor then StageMovingMonitor, and two data elements,
        /// n2Pressure(true) then motorDoorState. The true arguments are passed through unchanged to
        /// the DefUtils factories.
        /// </summary>
        internal static DynamoCore.Instrument.State.Monitors.ub<TTick, InternalStatePR, TData> 
         monitorsPR<TTick, TData>(
              IActorRef<DaemonControl.ControlMsg> control
            , IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> stream
         )
        {            
            // Stage movement is covered twice: once as a slice alarm from
            // AlarmSliceMonitors.stageMoving, and once as a trigger through StageMovingMonitor,
            // which holds the control ref.
            return new DynamoCore.Instrument.State.Monitors.ub<TTick, InternalStatePR, TData>(
                DaemonType.PR,
                control,
                stream,
                WPRDef.InternalStatePR.Default,
                Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmSliceMonitor<WPRDef.InternalStatePR>>.Cons(
                    DefUtils.AlarmSliceMonitors.stageMoving<WPRDef.InternalStatePR>(),
                    Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmSliceMonitor<WPRDef.InternalStatePR>>.Cons(
                        DefUtils.AlarmSliceMonitors.laserEnabled<WPRDef.InternalStatePR>(true),
                        Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmSliceMonitor<WPRDef.InternalStatePR>>.Cons(
                            DefUtils.AlarmSliceMonitors.temperatureLock<WPRDef.InternalStatePR>(true),
                            Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmSliceMonitor<WPRDef.InternalStatePR>>.Empty
                        )
                    )
                ),
                Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<TTick, WPRDef.InternalStatePR, TData>>.Cons(
                    new PRParametersMonitor<TTick, TData> { control = control },
                    Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<TTick, WPRDef.InternalStatePR, TData>>.Cons(new StageMovingMonitor<TTick, TData> { control = control }, Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<TTick, WPRDef.InternalStatePR, TData>>.Empty)
                    ),
                DefUtils.DataMonitoring.monitorDataElements(
                    Microsoft.FSharp.Collections.FSharpList<DefUtils.DataMonitoring.IDataSliceElementFactory<WPRDef.InternalStatePR>>.Cons(
                        DefUtils.DataMonitoring.n2Pressure<WPRDef.InternalStatePR>(true),
                        Microsoft.FSharp.Collections.FSharpList<DefUtils.DataMonitoring.IDataSliceElementFactory<WPRDef.InternalStatePR>>.Cons(
                            DefUtils.DataMonitoring.motorDoorState<WPRDef.InternalStatePR>(),
                            Microsoft.FSharp.Collections.FSharpList<DefUtils.DataMonitoring.IDataSliceElementFactory<WPRDef.InternalStatePR>>.Empty
                            )
                        )
                    )                
            );
        }

        /// <summary>
        /// Monitors for the Dls daemon: no slice alarms, one trigger (DlsParametersMonitor), and
        /// noDataMonitoring in place of a data-element list. The starting state is built inline
        /// instead of from a Default: a numeric field of 0 and a DaemonConfig with no parameter
        /// values.
        /// </summary>
        internal static DynamoCore.Instrument.State.Monitors.ub<TTick, InternalStateDls, TData>
         monitorsDls<TTick, TData>(
              IActorRef<DaemonControl.ControlMsg> control
            , IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> stream
         )
        {
            // The starting state is constructed on each call, so two bundles made by separate
            // calls never share one InternalStateDls instance.
            return new DynamoCore.Instrument.State.Monitors.ub<TTick, InternalStateDls, TData>(
                DaemonType.Dls,
                control,
                stream,
                new WPRDef.InternalStateDls(0d, new DynamoCore.Daemon.DaemonTypes.DaemonConfig("", Array.Empty<DynamoCore.Daemon.DaemonTypes.ParameterValue>())),
                Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmSliceMonitor<WPRDef.InternalStateDls>>.Empty,
                Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<TTick, WPRDef.InternalStateDls, TData>>.Cons(
                    new DlsParametersMonitor<TTick, TData> { control = control },
                    Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<TTick, WPRDef.InternalStateDls, TData>>.Empty
                    ),
                DefUtils.DataMonitoring.noDataMonitoring<WPRDef.InternalStateDls>()
            );
        }

        /// <summary>
        /// Monitors for the OS daemon: one slice alarm (powerButtonReleased), one trigger
        /// (OsParametersMonitor), and no data monitoring. As in the Dls bundle, the starting state
        /// is constructed inline around a DaemonConfig that holds no parameter values.
        /// </summary>
        internal static DynamoCore.Instrument.State.Monitors.ub<TTick, InternalStateOs, TData>
         monitorsOs<TTick, TData>(
              IActorRef<DaemonControl.ControlMsg> control
            , IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> stream
         )
        {
            // Of the four bundles, only OS and PR carry slice alarms; main control and Dls pass
            // FSharpList.Empty in that position.
            return new DynamoCore.Instrument.State.Monitors.ub<TTick, InternalStateOs, TData>(
                DaemonType.OS,
                control,
                stream,
                new WPRDef.InternalStateOs(new DynamoCore.Daemon.DaemonTypes.DaemonConfig("", Array.Empty<DynamoCore.Daemon.DaemonTypes.ParameterValue>())),
                Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmSliceMonitor<WPRDef.InternalStateOs>>.Cons(
                    DefUtils.AlarmSliceMonitors.powerButtonReleased<WPRDef.InternalStateOs>(),
                    Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmSliceMonitor<WPRDef.InternalStateOs>>.Empty
                    ),
                Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<TTick, WPRDef.InternalStateOs, TData>>.Cons(
                    new OsParametersMonitor<TTick, TData> { control = control },
                    Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.Monitors.IAlarmTriggerMonitor<TTick, WPRDef.InternalStateOs, TData>>.Empty
                    ),
                DefUtils.DataMonitoring.noDataMonitoring<WPRDef.InternalStateOs>()
            );
        }

        /// <summary>
        /// Reads instrumentConfig from the WPRDef under the root Startup namespace on every get;
        /// nothing is cached here.
        /// </summary>
        internal static Types.IInstrumentConfig wpr3
        {
            // global:: makes name lookup start at the root namespace. Without it, Startup and
            // DynamoCore could bind to names nested under TORRETO, including this WPRDef class.
            get { return global::Startup.DynamoCore.Instrument.Info.WPRDef.instrumentConfig; }
        }

        /// <summary>
        /// Builds the instrument actions, which need the Dls daemon control in addition to the
        /// control passed in. The Dls entry is looked up in args.ckb, and requireSome turns a
        /// missing entry into Error(MissingDaemonControl Dls). That error is returned; otherwise
        /// getActions receives args, control and the found ref, and its result is wrapped in Ok.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpResult<DynamoCore.Instrument.Control.InstrumentActions.Actions, Types.ConfigError> get3Actions(
                Types.CommandActionsArgs args,
                IActorRef<DaemonControl.ControlMsg> control
            )
        {
            var daemonResult = Result.requireSome(Types.ConfigError.NewMissingDaemonControl(Dls), args.ckb.TryFind(Dls));             
            // Tag 1 is the Error case of an F# Result, and Ok is 0. The error is rewrapped rather
            // than returned as is, because the lookup result's Ok type is an actor ref, not
            // Actions.
            if(daemonResult.Tag == 1)
            {return Microsoft.FSharp.Core.FSharpResult<DynamoCore.Instrument.Control.InstrumentActions.Actions, Types.ConfigError>.NewError(daemonResult.ErrorValue);}
            // ResultValue is read only after the Tag check has ruled out the Error case, which
            // carries no Ok value.
            var dls = daemonResult.ResultValue;
            return Microsoft.FSharp.Core.FSharpResult<DynamoCore.Instrument.Control.InstrumentActions.Actions, Types.ConfigError>
                .NewOk(getActions(args, control, dls));
        }

        /// <summary>
        /// Last link of the lookup chain. By now every control ref and the PR and Dls streams are
        /// resolved, and only the OS stream is still taken from streams. The daemons map is not a
        /// parameter, because no control lookup remains. mainStream is never looked up anywhere in
        /// the chain; it is used exactly as the caller gave it.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.StateActor.MonitorsWrapper>, Types.ConfigError> getMonitors3(
                Microsoft.FSharp.Collections.FSharpMap<DaemonType, IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>>> streams,
                IActorRef<DaemonControl.ControlMsg> mainControl,
                IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> mainStream,
                IActorRef<DaemonControl.ControlMsg> prControl,
                IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> prStream,
                IActorRef<DaemonControl.ControlMsg> dlsControl,
                IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> dlsStream,
                IActorRef<DaemonControl.ControlMsg> osControl
            )
        {
            // Example: if streams has no OS key, the result is Error(MissingDaemonStream OS) and
            // getMonitors is never called, even when every other ref was found.
            var streamOsRes = Result.requireSome(Types.ConfigError.NewMissingDaemonStream(OS), streams.TryFind(OS));
            if(streamOsRes.Tag == 1)
            {return Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(streamOsRes.ErrorValue);}
            var streamOs = streamOsRes.ResultValue;
            return Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.StateActor.MonitorsWrapper>, Types.ConfigError>.NewOk(
                getMonitors(mainControl, mainStream, prControl, prStream, dlsControl, dlsStream, osControl, streamOs)
                );
        }

        /// <summary>
        /// Resolves the OS control from daemons and hands it to getMonitors3 as osControl, along
        /// with the streams map for the final OS stream lookup.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.StateActor.MonitorsWrapper>, Types.ConfigError> getMonitorsOs(
                Microsoft.FSharp.Collections.FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons,
                Microsoft.FSharp.Collections.FSharpMap<DaemonType, IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>>> streams,
                IActorRef<DaemonControl.ControlMsg> mainControl,
                IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> mainStream,
                IActorRef<DaemonControl.ControlMsg> prControl,
                IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> prStream,
                IActorRef<DaemonControl.ControlMsg> dlsControl,
                IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> dlsStream
            ){
                var daemonOsRes = Result.requireSome(Types.ConfigError.NewMissingDaemonControl(OS), daemons.TryFind(OS));
                // A missing OS control ends the chain here, so a missing OS stream at the same
                // time goes unreported: the caller sees MissingDaemonControl(OS) only.
                if(daemonOsRes.Tag == 1)
                {return Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(daemonOsRes.ErrorValue);}
                return getMonitors3(
                    streams,
                    mainControl,
                    mainStream,
                    prControl,
                    prStream,
                    dlsControl,
                    dlsStream,
                    daemonOsRes.ResultValue
                );
            }

        /// <summary>
        /// Resolves the Dls stream, keyed by Dls in streams, and passes it as dlsStream to
        /// getMonitorsOs. dlsControl arrives already resolved from getMonitorsPR.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.StateActor.MonitorsWrapper>, Types.ConfigError> getMonitorsDls(
                Microsoft.FSharp.Collections.FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons,
                Microsoft.FSharp.Collections.FSharpMap<DaemonType, IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>>> streams,
                IActorRef<DaemonControl.ControlMsg> mainControl,
                IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> mainStream,
                IActorRef<DaemonControl.ControlMsg> prControl,
                IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> prStream,
                IActorRef<DaemonControl.ControlMsg> dlsControl
            ){
                // The Dls stream is checked before the OS control. Example: with the Dls stream
                // and the OS control both absent, the result is MissingDaemonStream(Dls).
                var streamDlsRes = Result.requireSome(Types.ConfigError.NewMissingDaemonStream(Dls), streams.TryFind(Dls));
                if(streamDlsRes.Tag == 1)
                {return Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(streamDlsRes.ErrorValue);}
                return getMonitorsOs(
                    daemons,
                    streams,
                    mainControl,
                    mainStream,
                    prControl,
                    prStream,
                    dlsControl,
                    streamDlsRes.ResultValue
                );
            }
        
        /// <summary>
        /// Resolves the Dls control from daemons and passes it to getMonitorsDls with the PR refs
        /// found earlier. Lookup order decides only which error is reported: with both the Dls
        /// control and the Dls stream absent, the result is MissingDaemonControl(Dls).
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.StateActor.MonitorsWrapper>, Types.ConfigError> getMonitorsPR(
                Microsoft.FSharp.Collections.FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons,
                Microsoft.FSharp.Collections.FSharpMap<DaemonType, IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>>> streams,
                IActorRef<DaemonControl.ControlMsg> mainControl,
                IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> mainStream,
                IActorRef<DaemonControl.ControlMsg> prControl,
                IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> prStream
            ){
                // The lookup key comes from the static import of DaemonType, so Dls here is the
                // same union case as DaemonType.Dls used when building the Dls bundle.
                var daemonDlsRes = Result.requireSome(Types.ConfigError.NewMissingDaemonControl(Dls), daemons.TryFind(Dls));
                if(daemonDlsRes.Tag == 1)
                {return Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(daemonDlsRes.ErrorValue);}
                return getMonitorsDls(
                    daemons,
                    streams,
                    mainControl,
                    mainStream,
                    prControl,
                    prStream,
                    daemonDlsRes.ResultValue
                );
            }

        /// <summary>
        /// Second link: resolves the PR stream from streams and passes it as prStream to
        /// getMonitorsPR. The PR control has already been found by getMonitorsPrMainCtl.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.StateActor.MonitorsWrapper>, Types.ConfigError> getMonitorsPrMain(
            Microsoft.FSharp.Collections.FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons,
            Microsoft.FSharp.Collections.FSharpMap<DaemonType, IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>>> streams,
            IActorRef<DaemonControl.ControlMsg> mainControl,
            IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> mainStream,
            IActorRef<DaemonControl.ControlMsg> prControl
        ){
            // An Error here stops the chain before any Dls or OS lookup, so gaps in those entries
            // are not reported in the same call.
            var streamPrRes = Result.requireSome(Types.ConfigError.NewMissingDaemonStream(DaemonType.PR), streams.TryFind(DaemonType.PR));
            if(streamPrRes.Tag == 1) return Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(streamPrRes.ErrorValue);
            var streamPr = streamPrRes.ResultValue;
            return getMonitorsPR(
                daemons,
                streams,
                mainControl,
                mainStream,
                prControl,
                streamPr
            );
        }

        /// <summary>
        ///   All the monitors
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.StateActor.MonitorsWrapper>, Types.ConfigError> getMonitorsPrMainCtl(
            Microsoft.FSharp.Collections.FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons,
            Microsoft.FSharp.Collections.FSharpMap<DaemonType, IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>>> streams,
            IActorRef<DaemonControl.ControlMsg> mainControl,
            IActorRef<AkkaUtilities.PubSub.Subscribe<DataStreamer.DataMsg>> mainStream
        ){
            // Entry point of the chain: the caller supplies the main control and stream directly,
            // and every other daemon ref comes from the two maps. Example: maps holding PR and Dls
            // entries but no OS control give Error(MissingDaemonControl OS). Maps with nothing in
            // them give Error(MissingDaemonControl PR), the first check.
            var prDaemonRes = Result.requireSome(Types.ConfigError.NewMissingDaemonControl(DaemonType.PR), daemons.TryFind(DaemonType.PR));
            if(prDaemonRes.Tag == 1) return Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Collections.FSharpList<DynamoCore.Instrument.State.StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(prDaemonRes.ErrorValue);
            var prDaemon = prDaemonRes.ResultValue;
            // The PR control is passed as the last argument, and each later link appends one more
            // resolved ref in the same way.
            return getMonitorsPrMain(
                daemons,
                streams,
                mainControl,
                mainStream,
                prDaemon
            );
        }        
    }
}
