/*
 * Describes the HPLC instrument to the rest of the program: the state record it publishes, the
 * internal state its monitors keep, the program that reads its constants, and the
 * IInstrumentConfig that ties these to the HplcControl daemon. The constants program asks that
 * daemon for the serial number, then the firmware version, then the computer name.
 * AfterSerialNumber, AfterFirmwareVersion and AfterComputerName each carry the answers so far into
 * the next step. The state monitors pair the HplcControl control actor with its data stream and
 * start from InternalStateHplc.Default. They refresh the configuration when a parameters-updated
 * alarm fires and the network settings on a five-second poll. InstState changes only through
 * Update, which returns a new record for each change message; both records provide structural
 * equality, hashing and ordering.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using NLog;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using DataMsg = TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg;
using PubSub = TORRETO.AkkaUtilities.PubSub;
using Monitors = TORRETO.DynamoCore.Instrument.State.Monitors;
using StateActor = TORRETO.DynamoCore.Instrument.State.StateActor;
using InstrumentState = TORRETO.DynamoCore.Instrument.State.State;
using StateMessages = TORRETO.DynamoCore.Instrument.State.Messages;
using Lockout = TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal;
using InstrumentActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions;
using DataMapping = TORRETO.DynamoCore.Instrument.Data.DataMapping;

namespace TORRETO.DynamoCore.Instrument.Info
{
    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class HplcDef
    {
        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.Module)]
        internal static class Consts
        {
            /// <summary>
            /// Shared logger for the module; each read returns HplcDef.logger, so no new instance
            /// is made. makeGetInfoProgram writes an error here when the HplcControl daemon is
            /// absent from the map it is given.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Value)]
            internal static NLog.Logger log
            {
                get { return HplcDef.logger; }
            }
        }

        /// <summary>
        /// Builds the daemon action that gathers the instrument constants. It needs the HplcControl
        /// entry of daemons; without it the action ends at once with a MissingDaemon result. With
        /// it, the action first reads the SerialNumber parameter. The three continuation classes
        /// then issue the firmware and computer-name queries in turn, so the three requests go out
        /// in a fixed order and each later step sees every earlier reply.
        /// </summary>
        internal static TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult> makeGetInfoProgram(
          FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons)
        {
            // requireSome turns the optional map lookup into a Result: Some actor becomes Ok
            // actor, and None becomes Error MissingDaemon(HplcControl), which is the error value
            // the caller finally sees.
            FSharpResult<IActorRef<ControlMsg>, Types.InstrumentConstantsResult> hplcConnectResult = FsToolkit.ErrorHandling.Result.requireSome<Types.InstrumentConstantsResult, IActorRef<ControlMsg>>(
                Types.InstrumentConstantsResult.NewMissingDaemon(DaemonType.HplcControl),
                daemons.TryFind(DaemonType.HplcControl));
            // A successful lookup is wrapped in mz so the continuations can reach the actor
            // through its hplcConnect field; an error passes through with the same error value.
            FSharpResult<mz<IActorRef<ControlMsg>>, Types.InstrumentConstantsResult> daemonsResult = hplcConnectResult.IsOk
                ? FSharpResult<mz<IActorRef<ControlMsg>>, Types.InstrumentConstantsResult>.NewOk(new mz<IActorRef<ControlMsg>>(hplcConnectResult.ResultValue))
                : FSharpResult<mz<IActorRef<ControlMsg>>, Types.InstrumentConstantsResult>.NewError(hplcConnectResult.ErrorValue);
            // Missing daemon: the error is logged and returned inside a finished action, so the
            // caller still gets an Action and no query is sent to any daemon.
            if (daemonsResult.IsError)
            {
                Types.InstrumentConstantsResult error = daemonsResult.ErrorValue;
                HplcDef.Consts.log.Error($"Couldn't find daemon: {error}");
                return TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult>.NewDone(error);
            }
            mz<IActorRef<ControlMsg>> foundDaemons = daemonsResult.ResultValue;
            // bindAction runs the getParameter query first and hands its string reply to
            // AfterSerialNumber, which starts the next query.
            return TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.bindAction<string, Types.InstrumentConstantsResult>(
              new HplcDef.AfterSerialNumber(foundDaemons),
              TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common.getParameter(foundDaemons.hplcConnect, "SerialNumber"));
        }

        internal static int compareFromIpAddress(HplcDef.InstState @this, HplcDef.InstState obj, Unit unitVar)
        {
            int result = string.CompareOrdinal(@this._ipAddress, obj._ipAddress);
            if (result != 0)
                return result;
            result = string.CompareOrdinal(@this._subnetMask, obj._subnetMask);
            if (result != 0)
                return result;
            // The flags become 0 or 1, so a record with DHCP off sorts before one with DHCP on (0
            // - 1 = -1), and two equal flags give 0 and fall through to the port.
            result = (@this._dhcpEnabled ? 1 : 0) - (obj._dhcpEnabled ? 1 : 0);
            if (result != 0)
                return result;
            // int.CompareTo sets the port order; for example 9004 against 9005 gives a negative
            // result and ends the comparison.
            result = @this._port.CompareTo(obj._port);
            if (result != 0)
                return result;
            // The configuration maps compare through F#'s generic comparer, which walks their keys
            // and values and does not compare references.
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(LanguagePrimitives.GenericComparer, @this._configuration, obj._configuration);
        }

        /// <summary>
        /// Same ordering as compareFromIpAddress, but the final configuration comparison uses the
        /// caller's comparer, as IStructuralComparable expects for nested values.
        /// </summary>
        internal static int compareFromIpAddressWith(IComparer comp, HplcDef.InstState @this, HplcDef.InstState objTemp, Unit unitVar)
        {
            int result = string.CompareOrdinal(@this._ipAddress, objTemp._ipAddress);
            if (result != 0)
                return result;
            result = string.CompareOrdinal(@this._subnetMask, objTemp._subnetMask);
            if (result != 0)
                return result;
            result = (@this._dhcpEnabled ? 1 : 0) - (objTemp._dhcpEnabled ? 1 : 0);
            if (result != 0)
                return result;
            result = @this._port.CompareTo(objTemp._port);
            if (result != 0)
                return result;
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, @this._configuration, objTemp._configuration);
        }

        /// <summary>
        /// Hashes all fifteen InstState fields, from configuration back to startingUp, by folding
        /// each field's hash into a running value. Each step computes hash = K + value + (hash
        /// &lt;&lt; 6) + (hash &gt;&gt; 2), where K is the constant shown. Starting from 0,
        /// combining the value 1 gives K + 1. Because later steps shift the earlier bits, changing
        /// the field order changes every hash. Null strings count as 0; the map, the arrays and the
        /// doubles go through the supplied comparer.
        /// </summary>
        internal static int hashInstState(IEqualityComparer comp, HplcDef.InstState @this, Unit unitVar)
        {
            int hash = 0;
            void combine(int value)
            {
                hash = -1640531527 + (value + ((hash << 6) + (hash >> 2)));
            }
            combine(LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._configuration));
            combine(@this._port);
            combine(@this._dhcpEnabled ? 1 : 0);
            combine(@this._subnetMask == null ? 0 : @this._subnetMask.GetHashCode());
            combine(@this._ipAddress == null ? 0 : @this._ipAddress.GetHashCode());
            combine(LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._controlClients));
            combine(LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._lowPressureLimit));
            combine(LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._highPressureLimit));
            combine(LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._flowRate));
            combine(LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._flowRatios));
            combine(@this._pumpInitialized ? 1 : 0);
            combine(@this._pumpConnected ? 1 : 0);
            // The pump power enum is hashed by its underlying integer value.
            combine((int)@this._pumpPower);
            combine(@this._startupFailed ? 1 : 0);
            combine(@this._startingUp ? 1 : 0);
            return hash;
        }

        /// <summary>
        /// Second half of InstState.Equals(obj, comp). It runs after the startup flags, the pump
        /// fields and the flow ratios have matched, and it checks flow rate, both pressure limits,
        /// control clients, the network fields and the configuration. Doubles use plain ==, so a
        /// NaN value never equals itself here. Arrays and the map go through the supplied comparer.
        /// string.Equals compares ordinally and treats null as equal only to null.
        /// </summary>
        internal static bool equalsFromFlowRate(HplcDef.InstState @this, HplcDef.InstState obj, IEqualityComparer comp, Unit unitVar)
        {
            return @this._flowRate == obj._flowRate
                && @this._highPressureLimit == obj._highPressureLimit
                && @this._lowPressureLimit == obj._lowPressureLimit
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._controlClients, obj._controlClients)
                && string.Equals(@this._ipAddress, obj._ipAddress)
                && string.Equals(@this._subnetMask, obj._subnetMask)
                && @this._dhcpEnabled == obj._dhcpEnabled
                && @this._port == obj._port
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, @this._configuration, obj._configuration);
        }

        /// <summary>
        /// Equivalence-style check of the pressure limits, control clients, network fields and
        /// configuration. sameValue counts two NaN limits as equal, and the ER intrinsics use the
        /// same NaN rule inside the array and the map. Flow rate, flow ratios and the startup and
        /// pump fields are not examined here.
        /// </summary>
        internal static bool equalsFromHighPressureLimit(HplcDef.InstState @this, HplcDef.InstState obj, Unit unitVar)
        {
            // Example: sameValue(NaN, NaN) is true through the second test, while NaN == NaN alone
            // is false; 1.0 against 1.0 passes the first test.
            static bool sameValue(double x, double y) => x == y || (double.IsNaN(x) && double.IsNaN(y));
            return sameValue(@this._highPressureLimit, obj._highPressureLimit)
                && sameValue(@this._lowPressureLimit, obj._lowPressureLimit)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this._controlClients, obj._controlClients)
                && string.Equals(@this._ipAddress, obj._ipAddress)
                && string.Equals(@this._subnetMask, obj._subnetMask)
                && @this._dhcpEnabled == obj._dhcpEnabled
                && @this._port == obj._port
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this._configuration, obj._configuration);
        }

        /// <summary>
        /// Same folding hash as hashInstState, applied to all nine InternalStateHplc fields in
        /// reverse field order. The network and configuration records hash through their own
        /// GetHashCode(comp), so both must be non-null when this runs; the doubles and the flow
        /// ratio array go through the generic comparer.
        /// </summary>
        internal static int hashInternalStateHplc(IEqualityComparer comp, HplcDef.InternalStateHplc @this, Unit unitVar)
        {
            int hash = 0;
            void combine(int value)
            {
                hash = -1640531527 + (value + ((hash << 6) + (hash >> 2)));
            }
            combine(@this._configuration.GetHashCode(comp));
            combine(@this._network.GetHashCode(comp));
            combine(LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._lowPressureLimit));
            combine(LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._highPressureLimit));
            combine(LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._flowRate));
            combine(LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this._flowRatios));
            // Booleans fold in as 0 or 1, and the enum folds in as its integer value, just as in
            // hashInstState.
            combine(@this._pumpInitialized ? 1 : 0);
            combine(@this._pumpConnected ? 1 : 0);
            combine((int)@this._pumpPower);
            return hash;
        }

        /// <summary>
        /// Builds the monitor set for the HplcControl daemon. control is the actor that receives
        /// commands and stream supplies data. Monitoring starts from InternalStateHplc.Default. Two
        /// slice monitors track whether startup is running and whether it failed. Two trigger
        /// monitors refresh the configuration on an alarm and the network settings on a poll. The
        /// list of data-element factories is empty, so no per-element data monitoring is added.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static Monitors.ub<T1, HplcDef.InternalStateHplc, T2> monitorsHplc<T1, T2>(IActorRef<ControlMsg> control, IActorRef<PubSub.Subscribe<DataMsg>> stream)
        {
            return new Monitors.ub<T1, HplcDef.InternalStateHplc, T2>(
              DaemonType.HplcControl,
              control,
              stream,
              HplcDef.InternalStateHplc.Default,
              FSharpList<Monitors.IAlarmSliceMonitor<HplcDef.InternalStateHplc>>.Cons(
                DefUtils.AlarmSliceMonitors.startupCheckRunning<HplcDef.InternalStateHplc>(),
                FSharpList<Monitors.IAlarmSliceMonitor<HplcDef.InternalStateHplc>>.Cons(
                  DefUtils.AlarmSliceMonitors.startupCheckError<HplcDef.InternalStateHplc>(),
                  FSharpList<Monitors.IAlarmSliceMonitor<HplcDef.InternalStateHplc>>.Empty)),
              FSharpList<Monitors.IAlarmTriggerMonitor<T1, HplcDef.InternalStateHplc, T2>>.Cons(
                new HplcDef.ParametersUpdatedMonitor<T1, T2>(control),
                FSharpList<Monitors.IAlarmTriggerMonitor<T1, HplcDef.InternalStateHplc, T2>>.Cons(
                  new HplcDef.NetworkPollingMonitor<T1, T2>(control),
                  FSharpList<Monitors.IAlarmTriggerMonitor<T1, HplcDef.InternalStateHplc, T2>>.Empty)),
              DefUtils.DataMonitoring.monitorDataElements<HplcDef.InternalStateHplc>(FSharpList<DefUtils.DataMonitoring.IDataSliceElementFactory<HplcDef.InternalStateHplc>>.Empty));
        }

        /// <summary>
        /// The module's instrument configuration; each read returns HplcDef.Config.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static Types.IInstrumentConfig hplc
        {
            get { return HplcDef.Config; }
        }

        /// <summary>
        /// Needs the HplcControl data stream. Without it, returns Error MissingDaemonStream and
        /// builds nothing. With it, returns a one-element list holding the wrapped HPLC monitors,
        /// with both free type parameters fixed to object.
        /// </summary>
        internal static FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError> makeStateMonitors(
          FSharpMap<DaemonType, IActorRef<PubSub.Subscribe<DataMsg>>> streams,
          IActorRef<ControlMsg> hplcControl)
        {
            FSharpResult<IActorRef<PubSub.Subscribe<DataMsg>>, Types.ConfigError> streamResult = FsToolkit.ErrorHandling.Result.requireSome<Types.ConfigError, IActorRef<PubSub.Subscribe<DataMsg>>>(
                Types.ConfigError.NewMissingDaemonStream(DaemonType.HplcControl),
                streams.TryFind(DaemonType.HplcControl));
            if (streamResult.IsError)
                return FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(streamResult.ErrorValue);
            IActorRef<PubSub.Subscribe<DataMsg>> hplcStream = streamResult.ResultValue;
            return FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError>.NewOk(
              FSharpList<StateActor.MonitorsWrapper>.Cons(
                StateActor.wrapMonitors<object, HplcDef.InternalStateHplc, object>(HplcDef.monitorsHplc<object, object>(hplcControl, hplcStream)),
                FSharpList<StateActor.MonitorsWrapper>.Empty));
        }

        /// <summary>
        /// Immutable snapshot of the HPLC instrument's published state: startup flags, pump status,
        /// flow and pressure settings, control clients, network settings and the configuration for
        /// each daemon. It serves the startup, control, network, configuration and HPLC observer
        /// state interfaces. Update returns a changed copy and never mutates the record in place.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        [Serializable]
        internal sealed class InstState : IEquatable<HplcDef.InstState>, IStructuralEquatable, IComparable<HplcDef.InstState>, global::System.IComparable, IStructuralComparable, InstrumentState.IObserverHplcState, InstrumentState.IConfigurationState, InstrumentState.INetworkState, InstrumentState.IControlState, InstrumentState.IStartupState, InstrumentState.IState
        {
            /// <summary>
            /// True in both Default and StartState, so a new instrument state begins in the
            /// starting-up condition until a StartingUp change sets it otherwise.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _startingUp;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _startupFailed;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PumpPowerState _pumpPower;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _pumpConnected;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _pumpInitialized;

            /// <summary>
            /// The constructor stores this array reference as given. Update passes the same
            /// reference on to the copy unless a FlowRatios change replaces it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double[] _flowRatios;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _flowRate;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _highPressureLimit;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _lowPressureLimit;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ControlClient[] _controlClients;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _ipAddress;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal string _subnetMask;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _dhcpEnabled;

            /// <summary>
            /// 9004 in both Default and StartState; only equality, ordering and hashing read it in
            /// this type, since Update has no case that changes the port.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal int _port;

            /// <summary>
            /// Configuration for each daemon type. A Configuration change adds or replaces the
            /// entry for one daemon and keeps every other entry.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, DaemonConfig> _configuration;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal bool startingUp
            {
                [DebuggerNonUserCode]
                get { return _startingUp; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal bool startupFailed
            {
                [DebuggerNonUserCode]
                get { return _startupFailed; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal PumpPowerState pumpPower
            {
                [DebuggerNonUserCode]
                get { return _pumpPower; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal bool pumpConnected
            {
                [DebuggerNonUserCode]
                get { return _pumpConnected; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            internal bool pumpInitialized
            {
                [DebuggerNonUserCode]
                get { return _pumpInitialized; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            internal double[] flowRatios
            {
                [DebuggerNonUserCode]
                get { return _flowRatios; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            internal double flowRate
            {
                [DebuggerNonUserCode]
                get { return _flowRate; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            internal double highPressureLimit
            {
                [DebuggerNonUserCode]
                get { return _highPressureLimit; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            internal double lowPressureLimit
            {
                [DebuggerNonUserCode]
                get { return _lowPressureLimit; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 9)]
            internal ControlClient[] controlClients
            {
                [DebuggerNonUserCode]
                get { return _controlClients; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 10)]
            internal string ipAddress
            {
                [DebuggerNonUserCode]
                get { return _ipAddress; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 11)]
            internal string subnetMask
            {
                [DebuggerNonUserCode]
                get { return _subnetMask; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 12)]
            internal bool dhcpEnabled
            {
                [DebuggerNonUserCode]
                get { return _dhcpEnabled; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 13)]
            internal int port
            {
                [DebuggerNonUserCode]
                get { return _port; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 14)]
            internal FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, DaemonConfig> configuration
            {
                [DebuggerNonUserCode]
                get { return _configuration; }
            }

            /// <summary>
            /// Stores each argument as given, without checks. Default, StartState and every Update
            /// branch pass the fifteen values in this exact order, so adding a field means updating
            /// all of them.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(HplcDef.InstState))]
            internal InstState(bool startingUp, bool startupFailed, PumpPowerState pumpPower, bool pumpConnected, bool pumpInitialized, double[] flowRatios, double flowRate, double highPressureLimit, double lowPressureLimit, ControlClient[] controlClients, string ipAddress, string subnetMask, bool dhcpEnabled, int port, FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, DaemonConfig> configuration)
            {
                this._startingUp = startingUp;
                this._startupFailed = startupFailed;
                this._pumpPower = pumpPower;
                this._pumpConnected = pumpConnected;
                this._pumpInitialized = pumpInitialized;
                this._flowRatios = flowRatios;
                this._flowRate = flowRate;
                this._highPressureLimit = highPressureLimit;
                this._lowPressureLimit = lowPressureLimit;
                this._controlClients = controlClients;
                this._ipAddress = ipAddress;
                this._subnetMask = subnetMask;
                this._dhcpEnabled = dhcpEnabled;
                this._port = port;
                this._configuration = configuration;
            }

            /// <summary>
            /// Formats with F#'s %+A specifier, which prints field names together with their
            /// values, nested values included.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<HplcDef.InstState, string>>(new PrintfFormat<FSharpFunc<HplcDef.InstState, string>, Unit, string, string, HplcDef.InstState>("%+A"))
                    .Invoke(this);
            }

            /// <summary>
            /// Null-aware ordering: a record sorts after null and two nulls count as equal. For two
            /// records, the comparison of the fields is handed to bvs.
            /// </summary>
            public int CompareTo(HplcDef.InstState obj)
            {
                if (this != null)
                {
                    if (obj != null)
                        return HplcDef.bvs(this, obj, (Unit)null);
                    else
                        return 1;
                }
                else if (obj != null)
                    return -1;
                else
                    return 0;
            }

            /// <summary>
            /// Casts directly. An argument that is not an InstState throws InvalidCastException,
            /// while null casts to null and reaches the null branch.
            /// </summary>
            public int CompareTo([In] object obj)
            {
                return this.CompareTo((HplcDef.InstState)obj);
            }

            /// <summary>
            /// Same null rules as CompareTo(InstState). Here both the original object and the cast
            /// record are passed on with the caller's comparer, and a non-InstState argument also
            /// fails at the cast.
            /// </summary>
            public int CompareTo([In] object obj, [In] IComparer comp)
            {
                HplcDef.InstState instState = (HplcDef.InstState)obj;
                if (this != null)
                    return HplcDef.bvw(comp, this, obj, instState, (Unit)null);
                else if ((HplcDef.InstState)obj != null)
                    return -1;
                else
                    return 0;
            }

            /// <summary>
            /// Hands the caller's comparer to hashInstState, which folds in every field.
            /// </summary>
            public int GetHashCode([In] IEqualityComparer comp)
            {
                if (this != null)
                    return HplcDef.hashInstState(comp, this, (Unit)null);
                else
                    return 0;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer, so the arrays and the map hash by their
            /// contents and not by reference.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode((IEqualityComparer)LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Checks the cheap fields first: the two startup flags, pump power, pump connected and
            /// pump initialized. It then compares the flow ratios through comp and only after that
            /// calls equalsFromFlowRate for the remaining nine fields. The first mismatch returns
            /// false.
            /// </summary>
            internal bool Equals(HplcDef.InstState obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (this._startingUp == obj._startingUp)
                        {
                            if (this._startupFailed == obj._startupFailed)
                            {
                                if (this._pumpPower == obj._pumpPower)
                                {
                                    if (this._pumpConnected == obj._pumpConnected)
                                    {
                                        if (this._pumpInitialized == obj._pumpInitialized)
                                        {
                                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<double[]>(comp, this._flowRatios, obj._flowRatios))
                                                return HplcDef.equalsFromFlowRate(this, obj, comp, (Unit)null);
                                            else
                                                return false;
                                        }
                                        else
                                            return false;
                                    }
                                    else
                                        return false;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return obj == null;
            }

            /// <summary>
            /// Any argument that is not an InstState, null included, compares unequal; the as cast
            /// gives null instead of throwing.
            /// </summary>
            public bool Equals([In] object obj, [In] IEqualityComparer comp)
            {
                HplcDef.InstState instState = obj as HplcDef.InstState;
                if (instState != null)
                    return this.Equals(instState, comp);
                else
                    return false;
            }

            /// <summary>
            /// Builds a new record on each read: starting up, not failed, pump off, disconnected
            /// and uninitialized, empty flow ratios and control clients, zero flow and limits. The
            /// address and mask are empty, DHCP is off, the port is 9004 and there are no
            /// configuration entries. Each read makes new arrays, so callers never share them.
            /// </summary>
            internal static HplcDef.InstState Default
            {
                get
                {
                    return new HplcDef.InstState(true, false, PumpPowerState.Off, false, false, new double[0], 0.0, 0.0, 0.0, new ControlClient[0], string.Empty, string.Empty, false, 9004, MapModule.Empty<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, DaemonConfig>());
                }
            }

            /// <summary>
            /// Applies one state change. Each recognised Change case copies every field, replaces
            /// only the one it names and returns Some with the new record. A message with tag 65
            /// that matches no case returns Some this, so the state is unchanged but still
            /// reported. Any other unmatched message returns null, which is F#'s None.
            /// </summary>
            FSharpOption<InstrumentState.IState> InstrumentState.IState.Update(StateMessages.Change msg)
            {
                switch (msg)
                {
                    case StateMessages.Change.PumpConnected pumpConnected:
                        return FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)new HplcDef.InstState(this._startingUp, this._startupFailed, this._pumpPower, pumpConnected._connected, this._pumpInitialized, this._flowRatios, this._flowRate, this._highPressureLimit, this._lowPressureLimit, this._controlClients, this._ipAddress, this._subnetMask, this._dhcpEnabled, this._port, this._configuration));
                    case StateMessages.Change.PumpInitialized pumpInitialized:
                        return FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)new HplcDef.InstState(this._startingUp, this._startupFailed, this._pumpPower, this._pumpConnected, pumpInitialized._initialized, this._flowRatios, this._flowRate, this._highPressureLimit, this._lowPressureLimit, this._controlClients, this._ipAddress, this._subnetMask, this._dhcpEnabled, this._port, this._configuration));
                    case StateMessages.Change.PumpPower pumpPower:
                        PumpPowerState power = pumpPower.item;
                        return FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)new HplcDef.InstState(this._startingUp, this._startupFailed, power, this._pumpConnected, this._pumpInitialized, this._flowRatios, this._flowRate, this._highPressureLimit, this._lowPressureLimit, this._controlClients, this._ipAddress, this._subnetMask, this._dhcpEnabled, this._port, this._configuration));
                    case StateMessages.Change.FlowRatios flowRatios:
                        double[] ratios = flowRatios.item;
                        return FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)new HplcDef.InstState(this._startingUp, this._startupFailed, this._pumpPower, this._pumpConnected, this._pumpInitialized, ratios, this._flowRate, this._highPressureLimit, this._lowPressureLimit, this._controlClients, this._ipAddress, this._subnetMask, this._dhcpEnabled, this._port, this._configuration));
                    case StateMessages.Change.FlowRate flowRate:
                        double rate = flowRate.item;
                        return FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)new HplcDef.InstState(this._startingUp, this._startupFailed, this._pumpPower, this._pumpConnected, this._pumpInitialized, this._flowRatios, rate, this._highPressureLimit, this._lowPressureLimit, this._controlClients, this._ipAddress, this._subnetMask, this._dhcpEnabled, this._port, this._configuration));
                    case StateMessages.Change.HighPressureLimit highPressureLimit:
                        double highLimit = highPressureLimit.item;
                        return FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)new HplcDef.InstState(this._startingUp, this._startupFailed, this._pumpPower, this._pumpConnected, this._pumpInitialized, this._flowRatios, this._flowRate, highLimit, this._lowPressureLimit, this._controlClients, this._ipAddress, this._subnetMask, this._dhcpEnabled, this._port, this._configuration));
                    case StateMessages.Change.LowPressureLimit lowPressureLimit:
                        double lowLimit = lowPressureLimit.item;
                        return FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)new HplcDef.InstState(this._startingUp, this._startupFailed, this._pumpPower, this._pumpConnected, this._pumpInitialized, this._flowRatios, this._flowRate, this._highPressureLimit, lowLimit, this._controlClients, this._ipAddress, this._subnetMask, this._dhcpEnabled, this._port, this._configuration));
                    case StateMessages.Change.StartingUp startingUp:
                        bool starting = startingUp._starting;
                        return FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)new HplcDef.InstState(starting, this._startupFailed, this._pumpPower, this._pumpConnected, this._pumpInitialized, this._flowRatios, this._flowRate, this._highPressureLimit, this._lowPressureLimit, this._controlClients, this._ipAddress, this._subnetMask, this._dhcpEnabled, this._port, this._configuration));
                    case StateMessages.Change.StartupFailed startupFailed:
                        bool failed = startupFailed._failed;
                        return FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)new HplcDef.InstState(this._startingUp, failed, this._pumpPower, this._pumpConnected, this._pumpInitialized, this._flowRatios, this._flowRate, this._highPressureLimit, this._lowPressureLimit, this._controlClients, this._ipAddress, this._subnetMask, this._dhcpEnabled, this._port, this._configuration));
                    case StateMessages.Change.ControlClients controlClients:
                        ControlClient[] clients = controlClients.item;
                        return FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)new HplcDef.InstState(this._startingUp, this._startupFailed, this._pumpPower, this._pumpConnected, this._pumpInitialized, this._flowRatios, this._flowRate, this._highPressureLimit, this._lowPressureLimit, clients, this._ipAddress, this._subnetMask, this._dhcpEnabled, this._port, this._configuration));
                    case StateMessages.Change.IPAddress ipAddress:
                        string address = ipAddress.item;
                        return FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)new HplcDef.InstState(this._startingUp, this._startupFailed, this._pumpPower, this._pumpConnected, this._pumpInitialized, this._flowRatios, this._flowRate, this._highPressureLimit, this._lowPressureLimit, this._controlClients, address, this._subnetMask, this._dhcpEnabled, this._port, this._configuration));
                    case StateMessages.Change.SubnetMask subnetMask:
                        string mask = subnetMask.item;
                        return FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)new HplcDef.InstState(this._startingUp, this._startupFailed, this._pumpPower, this._pumpConnected, this._pumpInitialized, this._flowRatios, this._flowRate, this._highPressureLimit, this._lowPressureLimit, this._controlClients, this._ipAddress, mask, this._dhcpEnabled, this._port, this._configuration));
                    case StateMessages.Change.DHCPEnabled dhcpEnabled:
                        bool enabled = dhcpEnabled._enabled;
                        return FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)new HplcDef.InstState(this._startingUp, this._startupFailed, this._pumpPower, this._pumpConnected, this._pumpInitialized, this._flowRatios, this._flowRate, this._highPressureLimit, this._lowPressureLimit, this._controlClients, this._ipAddress, this._subnetMask, enabled, this._port, this._configuration));
                    case StateMessages.Change.Configuration configuration:
                        TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon = configuration._daemon;
                        DaemonConfig config = configuration._config;
                        // FSharpMap.Add inserts or replaces. Example: if HplcControl already has
                        // an entry, the map keeps its size and holds the new DaemonConfig; for a
                        // daemon type not yet present, the map grows by one entry.
                        return FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)new HplcDef.InstState(this._startingUp, this._startupFailed, this._pumpPower, this._pumpConnected, this._pumpInitialized, this._flowRatios, this._flowRate, this._highPressureLimit, this._lowPressureLimit, this._controlClients, this._ipAddress, this._subnetMask, this._dhcpEnabled, this._port, this._configuration.Add(daemon, config)));
                    default:
                        return msg.Tag == 65 ? FSharpOption<InstrumentState.IState>.Some((InstrumentState.IState)this) : null;
                }
            }

            /// <summary>
            /// The explicit interface members below expose the fields to code that sees this record
            /// only through one of its state interfaces; each one returns the stored field
            /// unchanged.
            /// </summary>
            bool InstrumentState.IStartupState.Starting
            {
                get { return this._startingUp; }
            }

            bool InstrumentState.IStartupState.Failed
            {
                get { return this._startupFailed; }
            }

            ControlClient[] InstrumentState.IControlState.ControlClients
            {
                get { return this._controlClients; }
            }

            string InstrumentState.INetworkState.IPAddress
            {
                get { return this._ipAddress; }
            }

            string InstrumentState.INetworkState.SubnetMask
            {
                get { return this._subnetMask; }
            }

            bool InstrumentState.INetworkState.DHCPEnabled
            {
                get { return this._dhcpEnabled; }
            }

            int InstrumentState.INetworkState.Port
            {
                get { return this._port; }
            }

            FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, DaemonConfig> InstrumentState.IConfigurationState.Configuration
            {
                get { return this._configuration; }
            }

            bool InstrumentState.IObserverHplcState.PumpConnected
            {
                get { return this._pumpConnected; }
            }

            bool InstrumentState.IObserverHplcState.PumpInitialized
            {
                get { return this._pumpInitialized; }
            }

            PumpPowerState InstrumentState.IObserverHplcState.PumpPower
            {
                get { return this._pumpPower; }
            }

            double[] InstrumentState.IObserverHplcState.FlowRatios
            {
                get { return this._flowRatios; }
            }

            double InstrumentState.IObserverHplcState.FlowRate
            {
                get { return this._flowRate; }
            }

            double InstrumentState.IObserverHplcState.HighPressureLimit
            {
                get { return this._highPressureLimit; }
            }

            double InstrumentState.IObserverHplcState.LowPressureLimit
            {
                get { return this._lowPressureLimit; }
            }

            /// <summary>
            /// Typed equality used by Equals(object). A null argument falls to the helper call, and
            /// the field test for two records is handed to bwa.
            /// </summary>
            public bool Equals([In] HplcDef.InstState obj)
            {
                if (this != null)
                    return HplcDef.bwa(this, obj, (Unit)null);
                else
                    return obj == null;
            }

            /// <summary>
            /// Anything that is not an InstState, null included, is unequal; the typed Equals is
            /// reached only for a real InstState.
            /// </summary>
            public sealed override bool Equals([In] object obj)
            {
                HplcDef.InstState instState = obj as HplcDef.InstState;
                if (instState != null)
                    return this.Equals(instState);
                else
                    return false;
            }
        }

        /// <summary>
        /// Immutable state the HPLC monitors keep between updates: pump status, flow and pressure
        /// settings, plus one NetworkConfig and one DaemonConfig for the HplcControl daemon. It has
        /// no startup fields. The network and configuration parts can be reached through the
        /// DefUtils state-element interfaces, whose Update members return copies with only that
        /// part replaced.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        [Serializable]
        internal sealed class InternalStateHplc : IEquatable<HplcDef.InternalStateHplc>, IStructuralEquatable, IComparable<HplcDef.InternalStateHplc>, global::System.IComparable, IStructuralComparable, DefUtils.InternalStateElements.INetworkConfigElement<HplcDef.InternalStateHplc>, DefUtils.InternalStateElements.IConfigurationElement<HplcDef.InternalStateHplc>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal PumpPowerState _pumpPower;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _pumpConnected;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal bool _pumpInitialized;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double[] _flowRatios;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _flowRate;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _highPressureLimit;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal double _lowPressureLimit;

            /// <summary>
            /// Network settings as a single record. The network element's Update replaces it as a
            /// whole, and hashInternalStateHplc calls its GetHashCode directly.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal NetworkConfig _network;

            /// <summary>
            /// Configuration of the HplcControl daemon alone, unlike InstState, which keeps a map
            /// for every daemon.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DaemonConfig _configuration;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal PumpPowerState pumpPower
            {
                [DebuggerNonUserCode]
                get { return _pumpPower; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal bool pumpConnected
            {
                [DebuggerNonUserCode]
                get { return _pumpConnected; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal bool pumpInitialized
            {
                [DebuggerNonUserCode]
                get { return _pumpInitialized; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            internal double[] flowRatios
            {
                [DebuggerNonUserCode]
                get { return _flowRatios; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            internal double flowRate
            {
                [DebuggerNonUserCode]
                get { return _flowRate; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 5)]
            internal double highPressureLimit
            {
                [DebuggerNonUserCode]
                get { return _highPressureLimit; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 6)]
            internal double lowPressureLimit
            {
                [DebuggerNonUserCode]
                get { return _lowPressureLimit; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 7)]
            internal NetworkConfig network
            {
                [DebuggerNonUserCode]
                get { return _network; }
            }

            [CompilationMapping(SourceConstructFlags.Field, 8)]
            internal DaemonConfig configuration
            {
                [DebuggerNonUserCode]
                get { return _configuration; }
            }

            /// <summary>
            /// Stores the arguments as given. The nine-argument order is repeated in Default and in
            /// both Update members, so a new field must be threaded through all three.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(HplcDef.InternalStateHplc))]
            internal InternalStateHplc(PumpPowerState pumpPower, bool pumpConnected, bool pumpInitialized, double[] flowRatios, double flowRate, double highPressureLimit, double lowPressureLimit, NetworkConfig network, DaemonConfig configuration)
            {
                _pumpPower = pumpPower;
                _pumpConnected = pumpConnected;
                _pumpInitialized = pumpInitialized;
                _flowRatios = flowRatios;
                _flowRate = flowRate;
                _highPressureLimit = highPressureLimit;
                _lowPressureLimit = lowPressureLimit;
                _network = network;
                _configuration = configuration;
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<HplcDef.InternalStateHplc, string>>(new PrintfFormat<FSharpFunc<HplcDef.InternalStateHplc, string>, Unit, string, string, HplcDef.InternalStateHplc>("%+A"))
                    .Invoke(this);
            }

            /// <summary>
            /// Orders first by pump power in enum order, then by pump connected, and hands the rest
            /// to bwc. greater and less are each 0 or 1, so powerOrder is -1, 0 or 1; for example,
            /// when this power is higher, greater is 1 and less is 0, giving 1. For the connection
            /// flag, false against true gives 0 - 1 = -1, which is returned at once. A result of 0
            /// or 1 is passed to bwc along with both records.
            /// </summary>
            public int CompareTo(HplcDef.InternalStateHplc obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        PumpPowerState pumpPowerState1 = _pumpPower;
                        PumpPowerState pumpPowerState2 = obj._pumpPower;
                        int greater = pumpPowerState1 <= pumpPowerState2 ? 0 : 1;
                        int less = pumpPowerState1 >= pumpPowerState2 ? 0 : 1;
                        int powerOrder = greater - less;
                        if (powerOrder < 0)
                            return powerOrder;
                        else if (powerOrder > 0)
                            return powerOrder;
                        else
                        {
                            int connected1 = _pumpConnected ? 1 : 0;
                            int connected2 = obj._pumpConnected ? 1 : 0;
                            int connectedOrder = connected1 - connected2;
                            return connectedOrder < 0 ? connectedOrder : HplcDef.bwc(this, obj, connectedOrder, (Unit)null);
                        }
                    }
                    else
                        return 1;
                }
                else if (obj != null)
                    return -1;
                else
                    return 0;
            }

            public int CompareTo([In] object obj)
            {
                return this.CompareTo((HplcDef.InternalStateHplc)obj);
            }

            /// <summary>
            /// Same ordering as the typed CompareTo, with comp passed on to bwe for the later
            /// fields. An argument that is not an InternalStateHplc throws at the cast, and null
            /// takes the null branches.
            /// </summary>
            public int CompareTo([In] object obj, [In] IComparer comp)
            {
                HplcDef.InternalStateHplc internalStateHplc = (HplcDef.InternalStateHplc)obj;
                if (this != null)
                {
                    if ((HplcDef.InternalStateHplc)obj != null)
                    {
                        PumpPowerState pumpPowerState1 = _pumpPower;
                        PumpPowerState pumpPowerState2 = internalStateHplc._pumpPower;
                        int greater = pumpPowerState1 <= pumpPowerState2 ? 0 : 1;
                        int less = pumpPowerState1 >= pumpPowerState2 ? 0 : 1;
                        int powerOrder = greater - less;
                        if (powerOrder < 0)
                            return powerOrder;
                        else if (powerOrder > 0)
                            return powerOrder;
                        else
                        {
                            int connected1 = _pumpConnected ? 1 : 0;
                            int connected2 = internalStateHplc._pumpConnected ? 1 : 0;
                            int connectedOrder = connected1 - connected2;
                            return connectedOrder < 0 ? connectedOrder : HplcDef.bwe(comp, this, internalStateHplc, connectedOrder, (Unit)null);
                        }
                    }
                    else
                        return 1;
                }
                else if ((HplcDef.InternalStateHplc)obj != null)
                    return -1;
                else
                    return 0;
            }

            /// <summary>
            /// Hands the caller's comparer to hashInternalStateHplc.
            /// </summary>
            public int GetHashCode([In] IEqualityComparer comp)
            {
                if (this != null)
                    return HplcDef.hashInternalStateHplc(comp, this, (Unit)null);
                else
                    return 0;
            }

            /// <summary>
            /// The default hash uses F#'s generic equality comparer, so the flow ratio array hashes
            /// by its contents.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode((IEqualityComparer)LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares pump power here and hands every other field to bwg with the same comparer;
            /// null equals only null.
            /// </summary>
            internal bool Equals(HplcDef.InternalStateHplc obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (this._pumpPower == obj._pumpPower)
                            return HplcDef.bwg(this, obj, comp, (Unit)null);
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return obj == null;
            }

            /// <summary>
            /// A non-InternalStateHplc argument, null included, compares unequal and is never cast.
            /// </summary>
            public bool Equals([In] object obj, [In] IEqualityComparer comp)
            {
                HplcDef.InternalStateHplc internalStateHplc = obj as HplcDef.InternalStateHplc;
                if (internalStateHplc != null)
                    return this.Equals(internalStateHplc, comp);
                else
                    return false;
            }

            /// <summary>
            /// Builds a new record on each read: pump off, disconnected and uninitialized, no flow
            /// ratios, zero flow and limits. The network is a NetworkConfig with an empty address
            /// and mask, DHCP off and port 9004. The configuration is a DaemonConfig with an empty
            /// string and no parameter values.
            /// </summary>
            internal static HplcDef.InternalStateHplc Default
            {
                get
                {
                    return new HplcDef.InternalStateHplc(PumpPowerState.Off, false, false, new double[0], 0.0, 0.0, 0.0, new NetworkConfig(string.Empty, string.Empty, false, 9004), new DaemonConfig(string.Empty, new ParameterValue[0]));
                }
            }

            /// <summary>
            /// Configuration element: Value returns the stored DaemonConfig, and Update returns a
            /// copy with only that value replaced, leaving this record untouched.
            /// </summary>
            DaemonConfig DefUtils.InternalStateElements.IStateElement<DefUtils.InternalStateElements.ConfigurationStateElementTag, HplcDef.InternalStateHplc, DaemonConfig>.Value
            {
                get { return this._configuration; }
            }

            HplcDef.InternalStateHplc DefUtils.InternalStateElements.IStateElement<DefUtils.InternalStateElements.ConfigurationStateElementTag, HplcDef.InternalStateHplc, DaemonConfig>.Update(
              DaemonConfig value)
            {
                return new HplcDef.InternalStateHplc(this._pumpPower, this._pumpConnected, this._pumpInitialized, this._flowRatios, this._flowRate, this._highPressureLimit, this._lowPressureLimit, this._network, value);
            }

            /// <summary>
            /// Network element: Value returns the stored NetworkConfig, and Update returns a copy
            /// with only the network replaced.
            /// </summary>
            NetworkConfig DefUtils.InternalStateElements.IStateElement<DefUtils.InternalStateElements.NetworkConfigStateElementTag, HplcDef.InternalStateHplc, NetworkConfig>.Value
            {
                get { return this._network; }
            }

            HplcDef.InternalStateHplc DefUtils.InternalStateElements.IStateElement<DefUtils.InternalStateElements.NetworkConfigStateElementTag, HplcDef.InternalStateHplc, NetworkConfig>.Update(
              NetworkConfig value)
            {
                return new HplcDef.InternalStateHplc(this._pumpPower, this._pumpConnected, this._pumpInitialized, this._flowRatios, this._flowRate, this._highPressureLimit, this._lowPressureLimit, value, this._configuration);
            }

            /// <summary>
            /// Checks pump power, connection, initialization and then the flow ratios in ER mode,
            /// where NaN entries match NaN. After that, the remaining fields are handed to bwh.
            /// </summary>
            public bool Equals([In] HplcDef.InternalStateHplc obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (this._pumpPower == obj._pumpPower)
                        {
                            if (this._pumpConnected == obj._pumpConnected)
                            {
                                if (this._pumpInitialized == obj._pumpInitialized)
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<double[]>(this._flowRatios, obj._flowRatios))
                                        return HplcDef.bwh(this, obj, (Unit)null);
                                    else
                                        return false;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return obj == null;
            }

            /// <summary>
            /// Anything that is not an InternalStateHplc, null included, is unequal.
            /// </summary>
            public sealed override bool Equals([In] object obj)
            {
                HplcDef.InternalStateHplc internalStateHplc = obj as HplcDef.InternalStateHplc;
                if (internalStateHplc != null)
                    return this.Equals(internalStateHplc);
                else
                    return false;
            }
        }

        /// <summary>
        /// Last step of the constants program. It holds the serial number and HPLC firmware version
        /// from the earlier replies and, when the computer name arrives, ends the action with
        /// GotConstants.
        /// </summary>
        [Serializable]
        internal sealed class AfterComputerName : FSharpFunc<string, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult>>
        {
            public string serialNum;
            public string hplcFirmwareVersion;

            [DebuggerNonUserCode]
            internal AfterComputerName(string serialNum, string hplcFirmwareVersion)
            {
                this.serialNum = serialNum;
                this.hplcFirmwareVersion = hplcFirmwareVersion;
            }

            /// <summary>
            /// Builds InstrumentInfo from the three answers. The firmware version becomes a single
            /// FirmwareVersion keyed by daemonTypeToIndex(HplcControl), with an empty array beside
            /// it. Every other position gets an empty string, null or false. No further query is
            /// sent, so the action is finished.
            /// </summary>
            public override TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult> Invoke(
              string compName)
            {
                return TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult>.NewDone(
                  Types.InstrumentConstantsResult.NewGotConstants(new InstrumentConstants.InstrumentInfo(this.serialNum,
                    string.Empty, compName, new InstrumentConstants.FirmwareVersions(
                      new InstrumentConstants.FirmwareVersion(
                        TORRETO.DynamoCore.Daemon.DaemonTypes.daemonTypeToIndex(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.HplcControl),
                        this.hplcFirmwareVersion), new InstrumentConstants.FirmwareVersion[0]),
                    string.Empty, null, null, null, null, null,
                    null, null, false, null)));
            }
        }

        /// <summary>
        /// Middle step of the constants program: it holds the daemons and the serial number and,
        /// when the firmware version arrives, asks for the computer name.
        /// </summary>
        [Serializable]
        internal sealed class AfterFirmwareVersion : FSharpFunc<string, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult>>
        {
            public mz<IActorRef<ControlMsg>> daemons;
            public string serialNum;

            [DebuggerNonUserCode]
            internal AfterFirmwareVersion(mz<IActorRef<ControlMsg>> daemons, string serialNum)
            {
                this.daemons = daemons;
                this.serialNum = serialNum;
            }

            public override TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult> Invoke(
              string hplcFirmwareVersion)
            {
                // Both earlier answers go into AfterComputerName, so the final step needs no
                // access to the daemons.
                return TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.bindAction<string, Types.InstrumentConstantsResult>(
                  (FSharpFunc<string, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult>>)new HplcDef.AfterComputerName(
                    this.serialNum, hplcFirmwareVersion),
                  TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common.getComputerName(this.daemons.hplcConnect));
            }
        }

        /// <summary>
        /// First continuation of the constants program. It holds only the daemons and, when the
        /// serial number arrives, asks the same hplcConnect actor for the firmware version.
        /// </summary>
        [Serializable]
        internal sealed class AfterSerialNumber : FSharpFunc<string, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult>>
        {
            public mz<IActorRef<ControlMsg>> daemons;

            [DebuggerNonUserCode]
            internal AfterSerialNumber(mz<IActorRef<ControlMsg>> daemons)
            {
                this.daemons = daemons;
            }

            public override TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult> Invoke(
              string serialNum)
            {
                // The serial number travels inside AfterFirmwareVersion, because the firmware
                // reply alone would not carry it forward.
                return TORRETO.DynamoCore.Daemon.DaemonActions.RunActions.bindAction<string, Types.InstrumentConstantsResult>(
                  (FSharpFunc<string, TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult>>)new HplcDef.AfterFirmwareVersion(this.daemons, serialNum),
                  TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common.getFirmwareVersion(this.daemons.hplcConnect));
            }
        }

        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        internal sealed partial class ParametersUpdatedMonitor<T1, T2> : Monitors.IAlarmTriggerMonitor<T1, HplcDef.InternalStateHplc, T2>
        {
            /// <summary>
            /// Control actor for the HplcControl daemon, which the handler passes to
            /// getConfiguration each time the alarm fires.
            /// </summary>
            public IActorRef<ControlMsg> control;

            Monitors.Trigger Monitors.IAlarmTriggerMonitor<T1, HplcDef.InternalStateHplc, T2>.Trigger
            {
                // Fires on the alarm named "Parameters updated"; each read builds a new Trigger
                // value.
                get { return Monitors.Trigger.NewAlarm("Parameters updated"); }
            }

            TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Monitors.ITriggerResult<HplcDef.InternalStateHplc>> Monitors.IAlarmTriggerMonitor<T1, HplcDef.InternalStateHplc, T2>.Handler
            {
                get
                {
                    // A handler list with one entry: getConfiguration reads the HplcControl
                    // configuration through control, and runTriggerHandlers turns the list into
                    // the single trigger result the monitor returns.
                    return DefUtils.Triggers.runTriggerHandlers<HplcDef.InternalStateHplc>((FSharpList<TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<DefUtils.Triggers.ITriggerUpdate<HplcDef.InternalStateHplc>>>)FSharpList<TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<DefUtils.Triggers.ITriggerUpdate<HplcDef.InternalStateHplc>>>.Cons(DefUtils.Triggers.getConfiguration<HplcDef.InternalStateHplc>(this.control, TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.HplcControl), FSharpList<TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<DefUtils.Triggers.ITriggerUpdate<HplcDef.InternalStateHplc>>>.Empty));
                }
            }
        }

        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        internal sealed partial class NetworkPollingMonitor<T1, T2> : Monitors.IAlarmTriggerMonitor<T1, HplcDef.InternalStateHplc, T2>
        {
            /// <summary>
            /// Control actor for the HplcControl daemon, passed to getNetworkConfig on every poll.
            /// </summary>
            public IActorRef<ControlMsg> control;

            Monitors.Trigger Monitors.IAlarmTriggerMonitor<T1, HplcDef.InternalStateHplc, T2>.Trigger
            {
                // A polling trigger every five seconds, so network settings are re-read on a timer
                // instead of waiting for an alarm.
                get { return Monitors.Trigger.NewPolling(TimeSpan.FromSeconds(5.0)); }
            }

            TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Monitors.ITriggerResult<HplcDef.InternalStateHplc>> Monitors.IAlarmTriggerMonitor<T1, HplcDef.InternalStateHplc, T2>.Handler
            {
                get
                {
                    // A handler list with one entry: getNetworkConfig fetches the network settings
                    // through control, and runTriggerHandlers returns them as the trigger result.
                    return DefUtils.Triggers.runTriggerHandlers<HplcDef.InternalStateHplc>(
                      (FSharpList<TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<DefUtils.Triggers.ITriggerUpdate<HplcDef.InternalStateHplc>>>)FSharpList<TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<DefUtils.Triggers.ITriggerUpdate<HplcDef.InternalStateHplc>>>.Cons(
                        DefUtils.Triggers.getNetworkConfig<HplcDef.InternalStateHplc>(this.control),
                        FSharpList<TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<DefUtils.Triggers.ITriggerUpdate<HplcDef.InternalStateHplc>>>.Empty));
                }
            }
        }

        /// <summary>
        /// The IInstrumentConfig for the HPLC instrument. Every member is either a fixed value or a
        /// call into the HplcDef functions above, and every daemon lookup here uses HplcControl.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Closure)]
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        internal sealed class HplcInstrumentConfig : Types.IInstrumentConfig
        {
            Types.InstrumentType Types.IInstrumentConfig.InstrumentType
            {
                get { return Types.InstrumentType.Hplc; }
            }

            Types.InstrumentCapabilities Types.IInstrumentConfig.Capabilities
            {
                get
                {
                    // Capability flags passed by position; changing one means counting its
                    // position in the InstrumentCapabilities constructor.
                    return new Types.InstrumentCapabilities(false, false, false, false, false, false, false, false, false, false, false, false, false, true, false, false, false, false, true, false, false, false);
                }
            }

            TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType Types.IInstrumentConfig.MainDaemon
            {
                get { return TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.HplcControl; }
            }

            Types.StreamType[] Types.IInstrumentConfig.StreamsNeeded
            {
                get
                {
                    // Exactly one required stream, from HplcControl, built new on each read.
                    return new Types.StreamType[1]
                    {
            new Types.StreamType(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.HplcControl, false)
                    };
                }
            }

            Types.StreamType[] Types.IInstrumentConfig.StreamsOptional
            {
                // No optional streams; a new empty array is returned on each read.
                get { return new Types.StreamType[0]; }
            }

            Lockout.LockoutType Types.IInstrumentConfig.LockoutType
            {
                get { return Lockout.LockoutType.LockoutCommand; }
            }

            InstrumentState.IState Types.IInstrumentConfig.StartState
            {
                get
                {
                    // Same values as InstState.Default, built here separately, so a change to one
                    // start state should be copied to the other.
                    return new HplcDef.InstState(true, false, TORRETO.DynamoCore.Daemon.DaemonTypes.PumpPowerState.Off, false, false, new double[0], 0, 0, 0, new ControlClient[0], string.Empty, string.Empty, false, 9004, MapModule.Empty<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, DaemonConfig>());
                }
            }

            TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<Types.InstrumentConstantsResult> Types.IInstrumentConfig.GetConstants(
              FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, IActorRef<ControlMsg>> daemons)
            {
                // The daemon lookup and its MissingDaemon error are handled inside
                // makeGetInfoProgram.
                return HplcDef.makeGetInfoProgram(daemons);
            }

            FSharpResult<InstrumentActions.Actions, Types.ConfigError> Types.IInstrumentConfig.CommandActions(
              Types.CommandActionsArgs args)
            {
                // Looks up the control actor in args.ckb. A missing entry becomes Error
                // MissingDaemonControl, and bwi is not called.
                FSharpResult<IActorRef<ControlMsg>, Types.ConfigError> fsharpResult1 = FsToolkit.ErrorHandling.Result.requireSome<Types.ConfigError, IActorRef<ControlMsg>>(Types.ConfigError.NewMissingDaemonControl(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.HplcControl), args.ckb.TryFind(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.HplcControl));
                FSharpResult<InstrumentActions.Actions, Types.ConfigError> fsharpResult2;
                if (fsharpResult1.IsOk)
                {
                    IActorRef<ControlMsg> hplcControl = fsharpResult1.ResultValue;
                    // With the actor found, the command actions come from bwi, which gets the
                    // whole args and that actor.
                    fsharpResult2 = FSharpResult<InstrumentActions.Actions, Types.ConfigError>.NewOk(HplcDef.bwi(args, hplcControl));
                }
                else
                    fsharpResult2 = FSharpResult<InstrumentActions.Actions, Types.ConfigError>.NewError(fsharpResult1.ErrorValue);
                return fsharpResult2;
            }

            FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError> Types.IInstrumentConfig.StateMonitors(
              FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, IActorRef<ControlMsg>> daemons,
              FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, IActorRef<PubSub.Subscribe<DataMsg>>> streams)
            {
                // The control actor is checked first. If both it and the stream are missing, the
                // error returned is MissingDaemonControl, and makeStateMonitors checks the stream
                // only once the actor is found.
                FSharpResult<IActorRef<ControlMsg>, Types.ConfigError> fsharpResult = FsToolkit.ErrorHandling.Result.requireSome<Types.ConfigError, IActorRef<ControlMsg>>(Types.ConfigError.NewMissingDaemonControl(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.HplcControl), daemons.TryFind(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.HplcControl));
                FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError> fsharpResult1;
                if (fsharpResult.IsOk)
                {
                    IActorRef<ControlMsg> hplcControl = fsharpResult.ResultValue;
                    fsharpResult1 = HplcDef.makeStateMonitors(streams, hplcControl);
                }
                else
                    fsharpResult1 = FSharpResult<FSharpList<StateActor.MonitorsWrapper>, Types.ConfigError>.NewError(fsharpResult.ErrorValue);
                return fsharpResult1;
            }

            DataMapping.SliceMappingInfo Types.IInstrumentConfig.DataMap(FSharpMap<TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType, IActorRef<ControlMsg>> daemons)
            {
                DataMapping.SliceMappingInfo sliceMappingInfo = DataMapping.SliceMappingInfo.Default;
                // Names the HPLC mapping for HplcControl with six channel labels, passed by
                // position as pump power, pump initialized, flow ratios, flow rate, high pressure
                // limit and low pressure limit.
                DataMapping.HplcMappingInfo hplcMappingInfo = new DataMapping.HplcMappingInfo(TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType.HplcControl, "Pump Power", "Pump Initialized", "Flow Ratios", "Flow Rate", "High Pressure Limit", "Low Pressure Limit");
                // Rebuilds the default mapping with only the HPLC slot set to Some; every other
                // slot keeps its value from SliceMappingInfo.Default.
                return new DataMapping.SliceMappingInfo(sliceMappingInfo.dcf, sliceMappingInfo.dcg, sliceMappingInfo.dch, FSharpOption<DataMapping.HplcMappingInfo>.Some(hplcMappingInfo), sliceMappingInfo.dcj, sliceMappingInfo.dck, sliceMappingInfo.dcl);
            }
        }
    }
}
