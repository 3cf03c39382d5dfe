/*
 * Describes an instrument made of an HPLC Connect daemon and an HPLC Dawn daemon, and how the
 * instrument layer starts it up, tracks its state and reads its constants. The instrument layer
 * reaches everything through the HplcDawnConfig interface implementation. Each method there looks
 * up the daemons and streams it needs in the maps it is given, and stops at the first one that is
 * missing. Reading constants runs as a chain of bound actions (OnHplcConnectInit,
 * OnInstrumentInfo, OnSerialNumber, OnFirmwareVersion, OnComputerName), and each step fires only
 * after the previous reply arrives. InstState and InternalStateHplcConnect are immutable records:
 * every update returns a new instance.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using NLog;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using static Akkling.ActorRefs;

using FsToolkit.ErrorHandling;

using static TORRETO.AkkaUtilities.PubSub;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using static TORRETO.DynamoCore.Instrument.State.Monitors;

using ControlMsg = TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg;
using DataStreamer = TORRETO.DynamoCore.Daemon.Streaming.DataStreamer;
using ActionTypes = TORRETO.DynamoCore.Daemon.DaemonActions.Types;
using RunActions = TORRETO.DynamoCore.Daemon.DaemonActions.RunActions;
using Common = TORRETO.DynamoCore.Daemon.DaemonActions.Actions.Common;
using HplcConnect = TORRETO.DynamoCore.Daemon.DaemonActions.Actions.HplcConnect;

using CommandActions = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.Actions;
using LockoutType = TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal.LockoutType;
using Change = TORRETO.DynamoCore.Instrument.State.Messages.Change;
using HplcConnectRunningStatus = TORRETO.DynamoCore.Instrument.State.Messages.HplcConnectRunningStatus;
using IState = TORRETO.DynamoCore.Instrument.State.State.IState;
using IHplcConnectState = TORRETO.DynamoCore.Instrument.State.State.IHplcConnectState;
using IConfigurationState = TORRETO.DynamoCore.Instrument.State.State.IConfigurationState;
using IControlState = TORRETO.DynamoCore.Instrument.State.State.IControlState;
using MonitorsWrapper = TORRETO.DynamoCore.Instrument.State.StateActor.MonitorsWrapper;

using SliceMappingInfo = TORRETO.DynamoCore.Instrument.Data.DataMapping.SliceMappingInfo;
using HplcConnectMappingInfo = TORRETO.DynamoCore.Instrument.Data.DataMapping.HplcConnectMappingInfo;
using MalsMappingInfo = TORRETO.DynamoCore.Instrument.Data.DataMapping.MalsMappingInfo;

namespace TORRETO.DynamoCore.Instrument.Info
{
    static partial class HplcDawnDef
    {
        /// <summary>
        /// Holds the logger. It is auto-opened, so the rest of this type can write log.Error
        /// without qualifying it.
        /// </summary>
        [AutoOpen]
        internal static class Consts
        {
            /// <summary>
            /// Every log call in this file goes through this getter, which returns one shared
            /// static Logger.
            /// </summary>
            internal static Logger log { [CompilerGenerated, DebuggerNonUserCode()] get => g.m.DynamoCore.Instrument.Info.HplcDawnDef._logger; }
        }

        /// <summary>
        /// The instrument-level state record. It implements the running-status, configuration and
        /// control-client state interfaces, so one object can serve each of those views. It has
        /// structural equality and ordering, and it changes only through IState.Update, which
        /// returns a fresh instance.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class InstState : IEquatable<HplcDawnDef.InstState>, IStructuralEquatable, IComparable<HplcDawnDef.InstState>, IComparable, IStructuralComparable, IHplcConnectState, IConfigurationState, IControlState, IState
        {
            /// <summary>
            /// The last HPLC Connect running status taken from a HplcConnectRunningState change. It
            /// starts as Unknown.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly HplcConnectRunningStatus _runningStatus;

            /// <summary>
            /// The current control clients. A ControlClients change replaces the whole array rather
            /// than merging into it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ControlClient[] _controlClients;

            /// <summary>
            /// Per-daemon configuration keyed by DaemonType. A Configuration change adds or
            /// overwrites one entry.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpMap<DaemonType, DaemonConfig> _configuration;

            /// <summary>
            /// Stores the three fields as given, with no null checks and no copy of the array.
            /// Callers must not change the array after passing it in, because that would change the
            /// record's equality and hash.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InstState))]
            internal InstState(HplcConnectRunningStatus runningStatus, ControlClient[] controlClients, FSharpMap<DaemonType, DaemonConfig> configuration)
            {
                this._runningStatus = runningStatus;
                this._controlClients = controlClients;
                this._configuration = configuration;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal HplcConnectRunningStatus runningStatus { [DebuggerNonUserCode()] [CompilerGenerated()] get => this._runningStatus; }
            
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal ControlClient[] controlClients { [DebuggerNonUserCode()] [CompilerGenerated()] get => this._controlClients; }
            
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            internal FSharpMap<DaemonType, DaemonConfig> configuration { [DebuggerNonUserCode()] [CompilerGenerated()] get => this._configuration; }
            
            /// <summary>
            /// Formats the record with F#'s %+A pattern, which prints each field with its name.
            /// This is meant for logs and debugging.
            /// </summary>
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<HplcDawnDef.InstState, string>>((PrintfFormat<FSharpFunc<InstState, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<InstState, string>, Unit, string, string, HplcDawnDef.InstState>("%+A")).Invoke(this);
            
            /// <summary>
            /// Orders records by running status first, then control clients, then configuration. A
            /// later field is compared only when every earlier field is equal.
            /// </summary>
            public int CompareTo(HplcDawnDef.InstState obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        IComparer comparer = LanguagePrimitives.GenericComparer;
                        int result = this._runningStatus.CompareTo(obj._runningStatus, comparer);
                        if (result != 0) { return result; }
                        // F# generic comparison compares arrays by length first and then element
                        // by element. The map is compared structurally the same way.
                        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ControlClient[]>(comparer, this._controlClients, obj._controlClients);
                        if (result != 0) { return result; }
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<DaemonType, DaemonConfig>>(comparer, this._configuration, obj._configuration);
                    }
                    // Any non-null record sorts after null.
                    return 1;
                }
                // Two nulls compare equal, and null sorts before any record.
                return (obj == null) ? 0 : (-1);
            }
            
            /// <summary>
            /// The argument is cast directly, so passing an object of another type throws
            /// InvalidCastException. Passing null casts to null, and the method then returns 1.
            /// </summary>
            public int CompareTo(object obj) => this.CompareTo((HplcDawnDef.InstState)obj);

            /// <summary>
            /// Follows the same field order as CompareTo(InstState), but uses the comparer the
            /// caller supplies instead of the generic comparer.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                HplcDawnDef.InstState other = (HplcDawnDef.InstState)obj;
                if (this != null)
                {
                    if (other != null)
                    {
                        int result = this._runningStatus.CompareTo(other._runningStatus, comp);
                        if (result != 0) { return result; }
                        result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<ControlClient[]>(comp, this._controlClients, other._controlClients);
                        if (result != 0) { return result; }
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpMap<DaemonType, DaemonConfig>>(comp, this._configuration, other._configuration);
                    }
                    return 1;
                }
                return (other == null) ? 0 : (-1);
            }
            
            /// <summary>
            /// Mixes the three field hashes in the reverse of the comparison order. Equal records
            /// still get equal hashes, because Equals uses the same three fields.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null) { return 0; }
                int num = 0;
                // Each step computes num = constant + (fieldHash + (num << 6) + (num >> 2)). On
                // this first step num is 0, so the shift terms add nothing and the result is the
                // constant plus the map's hash.
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpMap<DaemonType, DaemonConfig>>(comp, this._configuration) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ControlClient[]>(comp, this._controlClients) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this._runningStatus.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }

            public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

            /// <summary>
            /// Requires all three fields to be equal under the supplied comparer. It stops at the
            /// first field that differs.
            /// </summary>
            internal bool Equals(HplcDawnDef.InstState obj, IEqualityComparer comp)
            {
                bool result;
                if (this != null)
                {
                    if (obj != null)
                    {
                        result = this._runningStatus.Equals(obj._runningStatus, comp) &&
                                 LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ControlClient[]>(comp, this._controlClients, obj._controlClients) &&
                                 LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpMap<DaemonType, DaemonConfig>>(comp, this._configuration, obj._configuration);
                    }
                    else { result = false; }
                    return result;
                }
                result = (obj == null);
                return result;
            }
            
            /// <summary>
            /// Returns false for null or for any object that is not an InstState, instead of
            /// throwing as CompareTo(object) does.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                HplcDawnDef.InstState other = obj as HplcDawnDef.InstState;
                return other != null && this.Equals(other, comp);
            }

            /// <summary>
            /// Gives an empty starting state: running status Unknown, no control clients, no
            /// configuration.
            /// </summary>
            internal static InstState Default
            {
                get
                {
                    HplcConnectRunningStatus runningHplcStatus = HplcConnectRunningStatus.Unknown;
                    FSharpList<ControlClient> clients = FSharpList<ControlClient>.Empty;
                    FSharpMap<DaemonType, DaemonConfig> config = MapModule.Empty<DaemonType, DaemonConfig>();

                    // Turning the empty F# list into an array gives a zero-length array. This
                    // matches StartState, which uses Array.Empty.
                    return new InstState(runningHplcStatus, clients.ToArray(), config);
                }
            }

            /// <summary>
            /// Applies one Change by reading its union tag. Only four tags are handled. Each
            /// handled tag returns Some with a new or the same record. Any other tag falls through
            /// and returns null, which F# reads as None.
            /// </summary>
            FSharpOption<IState> IState.Update(Change msg)
            {
                switch (msg.Tag)
                {
                    // This case replaces the control clients and keeps the other two fields
                    // unchanged.
                    case 22:
                        {
                            Change.ControlClients controlClients = (Change.ControlClients)msg;
                            ControlClient[] item = controlClients.item;
                            return FSharpOption<IState>.Some(new InstState(this._runningStatus, item, this._configuration));
                        }
                    // This case adds one daemon's configuration to the map.
                    case 29:
                        {
                            Change.Configuration configuration = (Change.Configuration)msg;
                            DaemonType daemon = configuration._daemon;
                            DaemonConfig config = configuration._config;
                            // F# Map.Add overwrites an existing key. If a second Configuration
                            // change arrives for the same daemon, it replaces the first, so the
                            // map holds at most one entry per daemon.
                            return FSharpOption<IState>.Some(new InstState(this._runningStatus, this._controlClients, this._configuration.Add(daemon, config)));
                        }
                    // This case sets the running status and keeps clients and configuration as
                    // they were.
                    case 61:
                        {
                            Change.HplcConnectRunningState hplcConnectRunningState = (Change.HplcConnectRunningState)msg;
                            HplcConnectRunningStatus item2 = hplcConnectRunningState.item;
                            return FSharpOption<IState>.Some(new InstState(item2, this._controlClients, this._configuration));
                        }
                    // This tag is accepted but changes nothing, so the same instance is returned.
                    case 65:
                        return FSharpOption<IState>.Some(this);
                }
                // Null here is F# None, meaning this state does not handle the change.
                return null;
            }

            /// <summary>
            /// The IControlState view of the record exposes the stored array directly.
            /// </summary>
            ControlClient[] TORRETO.DynamoCore.Instrument.State.State.IControlState.ControlClients 
                => this._controlClients;

            /// <summary>
            /// The IConfigurationState view returns the per-daemon configuration map.
            /// </summary>
            FSharpMap<DaemonType, DaemonConfig> TORRETO.DynamoCore.Instrument.State.State.IConfigurationState.Configuration
                => this._configuration;

            /// <summary>
            /// The IHplcConnectState view returns the running status.
            /// </summary>
            HplcConnectRunningStatus TORRETO.DynamoCore.Instrument.State.State.IHplcConnectState.RunningStatus
                => this._runningStatus;

            /// <summary>
            /// Typed equality using F# generic equality. This compares the arrays element by
            /// element and the maps by their contents, not by reference.
            /// </summary>
            public bool Equals(HplcDawnDef.InstState obj)
            {
                return this != null ? obj != null && 
                                        this._runningStatus.Equals(obj._runningStatus) && 
                                        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ControlClient[]>(this._controlClients, obj._controlClients) && 
                                        LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpMap<DaemonType, DaemonConfig>>(this._configuration, obj._configuration)
                    : obj == null;
            }

            /// <summary>
            /// Returns false for null or for objects of other types. Otherwise it defers to the
            /// typed Equals.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                HplcDawnDef.InstState block = obj as HplcDawnDef.InstState;
                if (block != null)
                {
                    return this.Equals(block);
                }
                return false;
            }
        }

        /// <summary>
        /// The per-daemon internal state kept by the HPLC Connect monitors. It pairs that daemon's
        /// DaemonConfig with its running status. Through IConfigurationElement, generic monitor
        /// code can read and replace the configuration without knowing about this type.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class InternalStateHplcConnect : IEquatable<InternalStateHplcConnect>, IStructuralEquatable, IComparable<InternalStateHplcConnect>, IComparable, IStructuralComparable, DefUtils.InternalStateElements.IConfigurationElement<InternalStateHplcConnect>
        {
            /// <summary>
            /// The daemon configuration that IStateElement.Value exposes and IStateElement.Update
            /// replaces.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly DaemonConfig _configuration;

            /// <summary>
            /// The running status. Update leaves it unchanged.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly HplcConnectRunningStatus _runningStatus;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(InternalStateHplcConnect))]
            internal InternalStateHplcConnect(DaemonConfig configuration, HplcConnectRunningStatus runningStatus)
            {
                this._configuration = configuration;
                this._runningStatus = runningStatus;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal DaemonConfig configuration
            { [DebuggerNonUserCode()] [CompilerGenerated()] get => this._configuration; }
            
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            internal HplcConnectRunningStatus runningStatus
            { [DebuggerNonUserCode()] [CompilerGenerated()] get => this._runningStatus; }
            
            public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<HplcDawnDef.InternalStateHplcConnect, string>>((PrintfFormat<FSharpFunc<InternalStateHplcConnect, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<InternalStateHplcConnect, string>, Unit, string, string, HplcDawnDef.InternalStateHplcConnect>("%+A")).Invoke(this);
            
            /// <summary>
            /// Orders by configuration first, then by running status.
            /// </summary>
            public int CompareTo(HplcDawnDef.InternalStateHplcConnect obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        IComparer comparer = LanguagePrimitives.GenericComparer;
                        int result = this._configuration.CompareTo(obj._configuration, comparer);
                        if (result != 0) { return result; }
                        return this._runningStatus.CompareTo(obj._runningStatus, comparer);
                    }
                    return 1;
                }
                // Null sorts before any instance, and two nulls are equal.
                return (obj == null) ? 0 : (-1);
            }
            
            /// <summary>
            /// The argument is cast directly, so an object of another type throws
            /// InvalidCastException.
            /// </summary>
            public int CompareTo(object obj) => this.CompareTo((HplcDawnDef.InternalStateHplcConnect)obj);

            public int CompareTo(object obj, IComparer comp)
            {
                HplcDawnDef.InternalStateHplcConnect other = (HplcDawnDef.InternalStateHplcConnect)obj;
                if (this != null)
                {
                    if (other != null)
                    {
                        int result = this._configuration.CompareTo(other._configuration, comp);
                        if (result != 0) { return result; }
                        return this._runningStatus.CompareTo(other._runningStatus, comp);
                    }
                    return 1;
                }
                return (other == null) ? 0 : (-1);
            }
            
            /// <summary>
            /// Hashes running status first and then configuration, using the same mixing step as
            /// InstState.GetHashCode. Both fields that Equals compares are covered, so equal
            /// instances get equal hashes.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this == null) { return 0; }
                int num = 0;
                num = -1640531527 + (this._runningStatus.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (this._configuration.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return num;
            }
            
            public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            
            /// <summary>
            /// Both fields must be equal under the given comparer. Running status is checked first.
            /// </summary>
            internal bool Equals(HplcDawnDef.InternalStateHplcConnect obj, IEqualityComparer comp)
            {
                bool result;
                if (this != null) { if (obj != null) { result = this._runningStatus.Equals(obj._runningStatus, comp) && this._configuration.Equals(obj._configuration, comp); } else { result = false; } return result; }
                result = (obj == null);
                return result;
            }
            
            public bool Equals(object obj, IEqualityComparer comp)
            {
                HplcDawnDef.InternalStateHplcConnect other = obj as HplcDawnDef.InternalStateHplcConnect;
                return other != null && this.Equals(other, comp);
            }

            /// <summary>
            /// The starting state that monitorsHplc gives the HPLC Connect monitors: a DaemonConfig
            /// built from an empty string with no parameters, and running status Unknown. A new
            /// instance is built on every read.
            /// </summary>
            internal static InternalStateHplcConnect Default =>
                new InternalStateHplcConnect(new DaemonConfig("", Array.Empty<ParameterValue>()), HplcConnectRunningStatus.Unknown);

            /// <summary>
            /// Generic configuration-element code reads the daemon configuration through this
            /// property.
            /// </summary>
            DaemonConfig DefUtils.InternalStateElements.IStateElement<DefUtils.InternalStateElements.ConfigurationStateElementTag, InternalStateHplcConnect, DaemonConfig>.Value =>
                this._configuration;

            /// <summary>
            /// Returns a new instance with the given configuration and the current running status.
            /// The original instance is not changed.
            /// </summary>
            InternalStateHplcConnect DefUtils.InternalStateElements.IStateElement<DefUtils.InternalStateElements.ConfigurationStateElementTag, InternalStateHplcConnect, DaemonConfig>.Update(DaemonConfig value)
                => new InternalStateHplcConnect(value, this._runningStatus);

            /// <summary>
            /// Typed equality over configuration and then running status.
            /// </summary>
            public bool Equals(InternalStateHplcConnect obj)
            {
                return this != null ? obj != null && this._configuration.Equals(obj._configuration) && this._runningStatus.Equals(obj._runningStatus) : obj == null;
            }

            public sealed override bool Equals(object obj)
            {
                HplcDawnDef.InternalStateHplcConnect block = obj as HplcDawnDef.InternalStateHplcConnect;
                if (block != null) { return this.Equals(block); }
                return false;
            }

        }

        /// <summary>
        /// Checks that the daemon map contains an HplcDawnControl entry and fails with
        /// MissingDaemon(HplcDawnControl) if it does not. On success, the Dawn actor that was found
        /// is only used for the check. The mz value wraps the hplcConnect actor passed in.
        /// </summary>
        internal static FSharpResult<mz<IActorRef<ControlMsg>>, Types.InstrumentConstantsResult> requireDawnDaemon
        (FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons,
         IActorRef<ControlMsg> hplcConnect)
        {
            FSharpResult<IActorRef<ControlMsg>, Types.InstrumentConstantsResult> result =
                Result.requireSome<Types.InstrumentConstantsResult, IActorRef<ControlMsg>>(Types.InstrumentConstantsResult.NewMissingDaemon(DaemonType.HplcDawnControl), daemons.TryFind(DaemonType.HplcDawnControl));
            if (result.IsError)
            {
                // The error from requireSome is carried into the result type this method returns.
                return FSharpResult<mz<IActorRef<ControlMsg>>, Types.InstrumentConstantsResult>.NewError(result.ErrorValue);
            }
            return FSharpResult<mz<IActorRef<ControlMsg>>, Types.InstrumentConstantsResult>.NewOk(new mz<IActorRef<ControlMsg>>(hplcConnect));
        }

        /// <summary>
        /// Builds the action that reads the instrument constants. HplcConnectControl is checked
        /// first and HplcDawnControl second, so if both are missing the error names
        /// HplcConnectControl. If a daemon is missing, the error is logged and returned as a
        /// finished action. Otherwise HPLC Connect initialisation is started and the rest of the
        /// chain hangs off OnHplcConnectInit.
        /// </summary>
        internal static ActionTypes.Action<Types.InstrumentConstantsResult> makeGetInfoProgram(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons)
        {
            FSharpResult<IActorRef<ControlMsg>, Types.InstrumentConstantsResult> hplcConnectResult =
                Result.requireSome<Types.InstrumentConstantsResult, IActorRef<ControlMsg>>(Types.InstrumentConstantsResult.NewMissingDaemon(DaemonType.HplcConnectControl), daemons.TryFind(DaemonType.HplcConnectControl));
            // The Dawn check runs only after the HPLC Connect lookup has succeeded. An earlier
            // error is passed through without change.
            FSharpResult<mz<IActorRef<ControlMsg>>, Types.InstrumentConstantsResult> result = hplcConnectResult.IsError
                ? FSharpResult<mz<IActorRef<ControlMsg>>, Types.InstrumentConstantsResult>.NewError(hplcConnectResult.ErrorValue)
                : HplcDawnDef.requireDawnDaemon(daemons, hplcConnectResult.ResultValue);
            if (result.IsError)
            {
                Types.InstrumentConstantsResult error = result.ErrorValue;
                // A missing daemon is logged here. The caller still gets the error inside a Done
                // action rather than an exception.
                Consts.log.Error($"Couldn't find daemon: {error}");
                return ActionTypes.Action<Types.InstrumentConstantsResult>.NewDone(error);
            }
            mz<IActorRef<ControlMsg>> found = result.ResultValue;
            // HplcConnect.Init yields a bool. When it completes, OnHplcConnectInit receives that
            // value and decides whether to continue the constants chain.
            return RunActions.bindAction<bool, Types.InstrumentConstantsResult>(new OnHplcConnectInit(found), HplcConnect.Init(found.hplcConnect));
        }

        /// <summary>
        /// The last step of the StateMonitors chain. It requires the HplcDawnControl stream and, if
        /// it is present, builds the monitor list from both daemons' control actors and streams.
        /// </summary>
        internal static FSharpResult<FSharpList<MonitorsWrapper>, Types.ConfigError> requireDawnStream
        (FSharpMap<DaemonType, IActorRef<Subscribe<DataStreamer.DataMsg>>> streams,
         IActorRef<ControlMsg> hplcConnectControl,
         IActorRef<Subscribe<DataStreamer.DataMsg>> hplcConnectStream,
         IActorRef<ControlMsg> dawnControl)
        {
            // A missing Dawn stream is reported as MissingDaemonStream(HplcDawnControl).
            FSharpResult<IActorRef<Subscribe<DataStreamer.DataMsg>>, Types.ConfigError> result =
                Result.requireSome<Types.ConfigError, IActorRef<Subscribe<DataStreamer.DataMsg>>>(Types.ConfigError.NewMissingDaemonStream(DaemonType.HplcDawnControl), streams.TryFind(DaemonType.HplcDawnControl));
            if (result.IsError)
            {
                return FSharpResult<FSharpList<MonitorsWrapper>, Types.ConfigError>.NewError(result.ErrorValue);
            }
            IActorRef<Subscribe<DataStreamer.DataMsg>> subscribe = result.ResultValue;
            // All four actors are known at this point: HPLC Connect control and stream, and Dawn
            // control and stream. They are handed to cfv together.
            return FSharpResult<FSharpList<MonitorsWrapper>, Types.ConfigError>.NewOk(
                HplcDawnDef.cfv(hplcConnectControl, hplcConnectStream, dawnControl, subscribe));
        }

        /// <summary>
        /// The third step of the StateMonitors chain. It requires the HplcDawnControl daemon and
        /// then continues to the Dawn stream check.
        /// </summary>
        internal static FSharpResult<FSharpList<MonitorsWrapper>, Types.ConfigError> requireDawnControl
        (FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons,
         FSharpMap<DaemonType, IActorRef<Subscribe<DataStreamer.DataMsg>>> streams,
         IActorRef<ControlMsg> hplcConnectControl,
         IActorRef<Subscribe<DataStreamer.DataMsg>> hplcConnectStream)
        {
            // A missing Dawn control actor is reported as MissingDaemonControl(HplcDawnControl),
            // which is a different error from a missing stream.
            FSharpResult<IActorRef<ControlMsg>, Types.ConfigError> result =
                Result.requireSome<Types.ConfigError, IActorRef<ControlMsg>>(Types.ConfigError.NewMissingDaemonControl(DaemonType.HplcDawnControl), daemons.TryFind(DaemonType.HplcDawnControl));
            if (result.IsError)
            {
                return FSharpResult<FSharpList<MonitorsWrapper>, Types.ConfigError>.NewError(result.ErrorValue);
            }
            return HplcDawnDef.requireDawnStream(streams, hplcConnectControl, hplcConnectStream, result.ResultValue);
        }

        /// <summary>
        /// The second step of the StateMonitors chain. It requires the HplcConnectControl stream
        /// and then passes control to requireDawnControl.
        /// </summary>
        internal static FSharpResult<FSharpList<MonitorsWrapper>, Types.ConfigError> requireHplcConnectStream
        (FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons,
         FSharpMap<DaemonType, IActorRef<Subscribe<DataStreamer.DataMsg>>> streams,
         IActorRef<ControlMsg> hplcConnectControl)
        {
            FSharpResult<IActorRef<Subscribe<DataStreamer.DataMsg>>, Types.ConfigError> result =
                Result.requireSome<Types.ConfigError, IActorRef<Subscribe<DataStreamer.DataMsg>>>(Types.ConfigError.NewMissingDaemonStream(DaemonType.HplcConnectControl), streams.TryFind(DaemonType.HplcConnectControl));
            if (result.IsError)
            {
                return FSharpResult<FSharpList<MonitorsWrapper>, Types.ConfigError>.NewError(result.ErrorValue);
            }
            // The stream that was found is carried forward, so the final step receives every actor
            // it needs.
            return HplcDawnDef.requireDawnControl(daemons, streams, hplcConnectControl, result.ResultValue);
        }

        /// <summary>
        /// Returns a stored IInstrumentConfig. The same instance is returned on every read rather
        /// than a new one being built.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static Types.IInstrumentConfig hplcDawn { [CompilerGenerated] [DebuggerNonUserCode()] get => g.m.DynamoCore.Instrument.Info.HplcDawnDef._instrCfg; }

        /// <summary>
        /// The IInstrumentConfig for this instrument. It states the daemons and streams it needs
        /// and its start state. It also decides how constants, command actions, data mapping and
        /// state monitors are built from the daemons that are running.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class HplcDawnConfig : Types.IInstrumentConfig
        {
            Types.InstrumentType Types.IInstrumentConfig.InstrumentType => Types.InstrumentType.HplcDawn;

            /// <summary>
            /// All 22 capability flags are false.
            /// </summary>
            Types.InstrumentCapabilities Types.IInstrumentConfig.Capabilities
                => new Types.InstrumentCapabilities(false, false, false, false, false, 
                                                    false, false, false, false, false, 
                                                    false, false, false, false, false, 
                                                    false, false, false, false, false, 
                                                    false, false);

            /// <summary>
            /// HPLC Connect is the main daemon. The constants chain and the command actions both
            /// talk to it.
            /// </summary>
            DaemonType Types.IInstrumentConfig.MainDaemon => DaemonType.HplcConnectControl;

            /// <summary>
            /// Both daemons' streams are required. There are no optional streams.
            /// </summary>
            Types.StreamType[] Types.IInstrumentConfig.StreamsNeeded
                => new Types.StreamType[] { new Types.StreamType(DaemonType.HplcConnectControl, false),
                                            new Types.StreamType(DaemonType.HplcDawnControl, false) };

            Types.StreamType[] Types.IInstrumentConfig.StreamsOptional => new Types.StreamType[0];

            LockoutType Types.IInstrumentConfig.LockoutType => LockoutType.LockoutCommand;

            /// <summary>
            /// Builds the same empty state as InstState.Default: status Unknown, no clients, no
            /// configuration.
            /// </summary>
            IState Types.IInstrumentConfig.StartState
                => new InstState(HplcConnectRunningStatus.Unknown, Array.Empty<ControlClient>(), MapModule.Empty<DaemonType, DaemonConfig>());

            /// <summary>
            /// Delegates to makeGetInfoProgram. Missing daemons therefore come back as a Done
            /// action carrying the error, not as an exception.
            /// </summary>
            ActionTypes.Action<Types.InstrumentConstantsResult> Types.IInstrumentConfig.GetConstants(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons)
                => makeGetInfoProgram(daemons);

            /// <summary>
            /// Command actions need only the HplcConnectControl actor from args.ckb. If it is
            /// absent, the result is MissingDaemonControl(HplcConnectControl).
            /// </summary>
            FSharpResult<CommandActions, Types.ConfigError> Types.IInstrumentConfig.CommandActions(Types.CommandActionsArgs args)
            {
                FSharpResult<IActorRef<ControlMsg>, Types.ConfigError> result =
                    Result.requireSome<Types.ConfigError, IActorRef<ControlMsg>>(Types.ConfigError.NewMissingDaemonControl(DaemonType.HplcConnectControl), args.ckb.TryFind(DaemonType.HplcConnectControl));

                if (result.IsError)
                {
                    return FSharpResult<CommandActions, Types.ConfigError>.NewError(result.ErrorValue);
                }
                IActorRef<ControlMsg> hplcConnect = result.ResultValue;
                // The args and the HPLC Connect actor that was found are handed to cfu, which
                // builds the CommandActions.
                return FSharpResult<CommandActions, Types.ConfigError>.NewOk(HplcDawnDef.cfu(args, hplcConnect));

            }

            /// <summary>
            /// Starts from SliceMappingInfo.Default and fills in only the MALS and HPLC Connect
            /// mappings. Every other slot is copied from the default.
            /// </summary>
            SliceMappingInfo Types.IInstrumentConfig.DataMap(FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons)
            {
                SliceMappingInfo defaults = SliceMappingInfo.Default;
                // Names the HPLC Connect channels to map from the HplcConnectControl daemon:
                // pressure, ripple, flow rate and UV signal.
                HplcConnectMappingInfo hplcConnectMapping = new HplcConnectMappingInfo(DaemonType.HplcConnectControl, "Pressure", "Ripple", "Flow Rate", "UV Signal");
                // Names the six MALS channels read from the HplcDawnControl daemon.
                MalsMappingInfo malsMapping = new MalsMappingInfo(DaemonType.HplcDawnControl, "Flow Cell Temperature", "LS Detector", "Laser Monitor", "Forward Monitor", "Aux Input", "Auto Inject Counter");
                // The constructor is positional. The MALS mapping goes in the second slot and the
                // HPLC Connect mapping in the fifth, and the other slots keep their default
                // values.
                return new SliceMappingInfo(defaults.dcf, FSharpOption<MalsMappingInfo>.Some(malsMapping), defaults.dch, defaults.dci,
                                            FSharpOption<HplcConnectMappingInfo>.Some(hplcConnectMapping), defaults.dck, defaults.dcl);
            }

            /// <summary>
            /// Starts the chain of required lookups for the state monitors. The order is: HPLC
            /// Connect control, HPLC Connect stream, Dawn control, Dawn stream. The first one
            /// missing produces the error that is returned.
            /// </summary>
            FSharpResult<FSharpList<MonitorsWrapper>, Types.ConfigError> Types.IInstrumentConfig.StateMonitors(
                FSharpMap<DaemonType, IActorRef<ControlMsg>> daemons,
                FSharpMap<DaemonType, IActorRef<Subscribe<DataStreamer.DataMsg>>> streams)
            {
                // A missing HPLC Connect control actor is reported here, before any stream is
                // checked.
                FSharpResult<IActorRef<ControlMsg>, Types.ConfigError> result =
                    Result.requireSome<Types.ConfigError, IActorRef<ControlMsg>>(Types.ConfigError.NewMissingDaemonControl(DaemonType.HplcConnectControl), daemons.TryFind(DaemonType.HplcConnectControl));
                if (result.IsError)
                {
                    return FSharpResult<FSharpList<MonitorsWrapper>, Types.ConfigError>.NewError(result.ErrorValue);
                }
                return HplcDawnDef.requireHplcConnectStream(daemons, streams, result.ResultValue);
            }
        }

        /// <summary>
        /// Builds the monitor set for the HPLC Connect daemon. It uses the default internal state,
        /// the shared running-status alarm monitor, a single "Parameters updated" alarm trigger and
        /// an empty list of data-slice elements.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1 })]
        internal static ub<TA, InternalStateHplcConnect, TB> monitorsHplc<TA, TB>(
        IActorRef<ControlMsg> control,
        IActorRef<Subscribe<DataStreamer.DataMsg>> stream)
        {
            // The control actor and stream are passed through unchanged. InternalStateHplcConnect
            // is the state type that these monitors read and update.
            return new ub<TA, InternalStateHplcConnect, TB>(DaemonType.HplcConnectControl, control, stream,
                                                            InternalStateHplcConnect.Default,
                                                            DefUtils.AlarmSliceMonitors.hplcConnectRuningStatus<InternalStateHplcConnect>(),
                                                            ListModule.OfArray(new IAlarmTriggerMonitor<TA, InternalStateHplcConnect, TB>[1] { new ParametersUpdatedMonitor<TA, TB>() }),
                                                            DefUtils.DataMonitoring.monitorDataElements<InternalStateHplcConnect>(FSharpList<DefUtils.DataMonitoring.IDataSliceElementFactory<InternalStateHplcConnect>>.Empty));
        }

        /// <summary>
        /// An alarm trigger monitor with no update handlers. It raises the "Parameters updated"
        /// alarm and then runs an empty handler list.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ParametersUpdatedMonitor<TA, TB> : IAlarmTriggerMonitor<TA, InternalStateHplcConnect, TB>
        {
            /// <summary>
            /// The alarm text is fixed. Every instance reports the same message.
            /// </summary>
            Trigger IAlarmTriggerMonitor<TA, InternalStateHplcConnect, TB>.Trigger =>
                Trigger.NewAlarm("Parameters updated");

            /// <summary>
            /// The handler list is empty, so running the handlers makes no change to
            /// InternalStateHplcConnect.
            /// </summary>
            ActionTypes.Action<ITriggerResult<InternalStateHplcConnect>>
                IAlarmTriggerMonitor<TA, InternalStateHplcConnect, TB>.Handler =>
                DefUtils.Triggers.runTriggerHandlers<InternalStateHplcConnect>(
                    FSharpList<ActionTypes.Action<DefUtils.Triggers.ITriggerUpdate<InternalStateHplcConnect>>>.Empty
                    );
        }

        /// <summary>
        /// The last step of the constants chain. It receives the computer name and builds the
        /// finished GotConstants result.
        /// </summary>
        internal sealed class OnComputerName : FSharpFunc<string, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {
            [DebuggerNonUserCode()]
            internal OnComputerName(string serialNum, string hplcFirmwareVersion)
            {
                this.serialNum = serialNum;
                this.hplcFirmwareVersion = hplcFirmwareVersion;
            }

            /// <summary>
            /// Assembles InstrumentInfo from the serial number, an empty string, the computer name
            /// and one firmware entry. That entry is the HPLC Connect version, keyed by
            /// daemonTypeToIndex(HplcConnectControl), with an empty extra list. The remaining
            /// fields are empty, null or false.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(string compName)
            {
                return ActionTypes.Action<Types.InstrumentConstantsResult>.NewDone(
                    Types.InstrumentConstantsResult.NewGotConstants(
                        new InstrumentConstants.InstrumentInfo(this.serialNum, string.Empty,
                                                    compName,
                                                    new InstrumentConstants.FirmwareVersions(
                                                                                new InstrumentConstants.FirmwareVersion(daemonTypeToIndex(DaemonType.HplcConnectControl), 
                                                                                this.hplcFirmwareVersion), 
                                                                                new InstrumentConstants.FirmwareVersion[0]),
                                                                                string.Empty, null, null, null, null, null, null, null, false, null)));
            }

            /// <summary>
            /// The serial number and firmware version are captured by the earlier steps, so this
            /// step can build the result without further requests.
            /// </summary>
            public string serialNum;
            public string hplcFirmwareVersion;
        }

        /// <summary>
        /// The fourth step of the constants chain. It receives the HPLC Connect firmware version
        /// and then asks the same daemon for the computer name.
        /// </summary>
        internal sealed class OnFirmwareVersion : FSharpFunc<string, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {
            [DebuggerNonUserCode()]
            internal OnFirmwareVersion(mz<IActorRef<ControlMsg>> daemons, string serialNum)
            {
                this.daemons = daemons;
                this.serialNum = serialNum;
            }

            /// <summary>
            /// Passes the serial number and firmware version forward into OnComputerName, so both
            /// are still available when the name arrives.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(string hplcFirmwareVersion)
            {
                return RunActions.bindAction<string, Types.InstrumentConstantsResult>(new OnComputerName(this.serialNum, hplcFirmwareVersion), Common.getComputerName(this.daemons.hplcConnect));
            }

            public mz<IActorRef<ControlMsg>> daemons;
            public string serialNum;
        }

        /// <summary>
        /// The third step of the constants chain. It receives the serial number and then asks HPLC
        /// Connect for its firmware version.
        /// </summary>
        internal sealed class OnSerialNumber : FSharpFunc<string, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {
            [DebuggerNonUserCode()]
            internal OnSerialNumber(mz<IActorRef<ControlMsg>> daemons)
            {
                this.daemons = daemons;
            }

            /// <summary>
            /// Keeps the daemons and the serial number for OnFirmwareVersion. The firmware request
            /// goes only to the HPLC Connect actor.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(string serialNum)
            {
                return RunActions.bindAction<string, Types.InstrumentConstantsResult>(new OnFirmwareVersion(this.daemons, serialNum), Common.getFirmwareVersion(this.daemons.hplcConnect));
            }

            public mz<IActorRef<ControlMsg>> daemons;
        }

        /// <summary>
        /// The second step of the constants chain. It runs after the instrument info reply arrives.
        /// </summary>
        internal sealed class OnInstrumentInfo : FSharpFunc<Common.InstrumentInfo, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {
            [DebuggerNonUserCode()]
            internal OnInstrumentInfo(mz<IActorRef<ControlMsg>> daemons)
            {
                this.daemons = daemons;
            }

            /// <summary>
            /// The InstrumentInfo value that arrives is not read. This step only requests the
            /// "SerialNumber" parameter from HPLC Connect and continues in OnSerialNumber.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(Common.InstrumentInfo info)
            {
                return RunActions.bindAction<string, Types.InstrumentConstantsResult>(new OnSerialNumber(this.daemons), Common.getParameter(this.daemons.hplcConnect, "SerialNumber"));
            }

            public mz<IActorRef<ControlMsg>> daemons;
        }

        /// <summary>
        /// The first step of the constants chain. It decides from the result of HPLC Connect
        /// initialisation whether to go on.
        /// </summary>
        internal sealed class OnHplcConnectInit : FSharpFunc<bool, ActionTypes.Action<Types.InstrumentConstantsResult>>
        {
            [DebuggerNonUserCode()]
            internal OnHplcConnectInit(mz<IActorRef<ControlMsg>> daemons)
            {
                this.daemons = daemons;
            }

            /// <summary>
            /// If initialisation succeeded, it requests the instrument info and continues in
            /// OnInstrumentInfo. If not, it stops right away with HplcConnectInitFail, and no
            /// further requests are sent.
            /// </summary>
            public override ActionTypes.Action<Types.InstrumentConstantsResult> Invoke(bool initialized)
            {
                return initialized ? RunActions.bindAction<Common.InstrumentInfo, Types.InstrumentConstantsResult>(new OnInstrumentInfo(this.daemons), Common.getInstrumentInfo(this.daemons.hplcConnect)) : 
                                     ActionTypes.Action<Types.InstrumentConstantsResult>.NewDone(Types.InstrumentConstantsResult.HplcConnectInitFail);
            }

            public mz<IActorRef<ControlMsg>> daemons;
        }
    }
}
