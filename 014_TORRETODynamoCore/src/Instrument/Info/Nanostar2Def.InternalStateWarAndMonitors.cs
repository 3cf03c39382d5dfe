/*
 * Holds the Nanostar2 pieces that keep instrument state in step with its daemons. These are the OS
 * and WAR internal-state records, a function that turns temperature info into a
 * maximum-temperature change, the trigger monitors and the instrument configuration. The records
 * are immutable: their configuration Update returns a new instance and leaves the other fields as
 * they are. Each monitor holds a daemon control actor and pairs a Trigger (an alarm named
 * "Parameters updated" or a 5-second poll) with a Handler that binds Triggers helpers to that
 * actor and combines them through runTriggerHandlers. Nanostar2Config looks up the DLS control
 * actor before it builds command actions and returns a MissingDaemonControl error when that daemon
 * is absent.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Akkling.ActorRefs;
using static TORRETO.DynamoCore.Instrument.Info.DefUtils.InternalStateElements;
using FsToolkit.ErrorHandling;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using TORRETO.DynamoCore.Daemon.Control;
using static TORRETO.DynamoCore.Daemon.DaemonTypes;
using TORRETO.DynamoCore.Instrument.Control;
using static TORRETO.DynamoCore.Instrument.Control.InstrumentControl.Internal;
using static TORRETO.DynamoCore.Instrument.State.Messages;
using static TORRETO.DynamoCore.Instrument.State.Monitors;
using static TORRETO.DynamoCore.Instrument.State.State;
using Triggers = TORRETO.DynamoCore.Instrument.Info.DefUtils.Triggers;

namespace TORRETO.DynamoCore.Instrument.Info
{
    using static TORRETO.DynamoCore.Daemon.DaemonActions.Types;

    internal static partial class Nanostar2Def
    {
        internal sealed partial class InternalStateOs : IEquatable<InternalStateOs>, IStructuralEquatable, IComparable<InternalStateOs>, IComparable, IStructuralComparable, IConfigurationElement<InternalStateOs>
        {
            /// <summary>
            /// Two OS states are equal only when their cbz flags match and their configurations are
            /// equal under the supplied comparer. A null argument gives false.
            /// </summary>
            internal bool Equals(InternalStateOs obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (this.cbz == obj.cbz)
                        {
                            DaemonConfig thisConfig = this.cca;
                            DaemonConfig otherConfig = obj.cca;
                            return thisConfig.Equals(otherConfig, comp);
                        }
                        else return false;
                    }
                    else return false;
                }
                else
                {
                    return !(obj != null);
                }
            }

            /// <summary>
            /// Any object that is not an InternalStateOs, null included, compares unequal here
            /// rather than throwing.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                InternalStateOs other = obj as InternalStateOs;
                if (other != null) return this.Equals(other, comp);
                return false;
            }

            /// <summary>
            /// A new instance is built on every read, with cbz false and a configuration holding an
            /// empty string and an empty ParameterValue array.
            /// </summary>
            internal static InternalStateOs Default
            {
                get
                {
                    return new InternalStateOs(false, new DaemonConfig("", Array.Empty<ParameterValue>()));
                }
            }

            /// <summary>
            /// Exposes the configuration to generic code that works with any configuration state
            /// element through ConfigurationStateElementTag.
            /// </summary>
            DaemonConfig IStateElement<ConfigurationStateElementTag, InternalStateOs, DaemonConfig>.Value => this.cca;

            InternalStateOs IStateElement<ConfigurationStateElementTag,
                InternalStateOs, DaemonConfig>.
                Update(DaemonConfig value)
            {
                // Copies cbz unchanged, so a configuration update can never alter the flag. Only
                // the DaemonConfig is replaced.
                return new InternalStateOs(this.cbz, value);
            }

            /// <summary>
            /// Same test as the comparer overload, except that the configurations are compared with
            /// DaemonConfig's own Equals rather than a caller-supplied comparer.
            /// </summary>
            public bool Equals(InternalStateOs obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (this.cbz == obj.cbz)
                        {
                            DaemonConfig thisConfig = this.cca;
                            DaemonConfig otherConfig = obj.cca;
                            return thisConfig.Equals(otherConfig);
                        }
                        else return false;
                    }
                    else return false;
                }
                else
                {
                    return !(obj != null);
                }
            }

            /// <summary>
            /// Routes through the typed Equals. A non-InternalStateOs argument gives false.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                InternalStateOs other = obj as InternalStateOs;
                if (other != null) return this.Equals(other);
                return false;
            }
        }

        /// <summary>
        /// Immutable holder of a single DaemonConfig for the WAR daemon. Equality, ordering and
        /// hashing all delegate to that configuration, so two instances with equal configurations
        /// behave as the same value.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType | SourceConstructFlags.NonPublicRepresentation)]
        internal sealed class InternalStateWAR :
            IEquatable<InternalStateWAR>, IStructuralEquatable, IComparable<InternalStateWAR>, IComparable,
            IStructuralComparable, IConfigurationElement<InternalStateWAR>
        {
            /// <summary>
            /// Backing store for the configuration. Only the constructor writes it, and the
            /// configuration property and the interface Value read it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal DaemonConfig _configuration;

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            internal DaemonConfig configuration => this._configuration;

            /// <summary>
            /// DynamicDependency keeps this type's fields and properties from being trimmed, so
            /// they stay available to reflection such as the %+A formatting in ToString.
            /// </summary>
            [DynamicDependency(
                DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
                DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
                typeof(InternalStateWAR))]
            internal InternalStateWAR(DaemonConfig configuration)
            {
                this._configuration = configuration;
            }

            /// <summary>
            /// "%+A" prints the record in F# structured form, including its non-public
            /// representation, which makes the configuration visible in logs and the debugger.
            /// </summary>
            public override string ToString()
            {
                PrintfFormat<FSharpFunc<InternalStateWAR, string>, Unit, string, string, InternalStateWAR>
                    _fmtString =
                        new PrintfFormat<FSharpFunc<InternalStateWAR, string>, Unit, string, string,
                            InternalStateWAR>("%+A");
                return ExtraTopLevelOperators.PrintFormatToString(_fmtString).Invoke(this);
            }

            /// <summary>
            /// Null sorts first: an instance compared with null returns 1. Otherwise the result is
            /// DaemonConfig's ordering under F#'s GenericComparer.
            /// </summary>
            public int CompareTo(InternalStateWAR obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        IComparer comparer = LanguagePrimitives.GenericComparer;

                        DaemonConfig thisConfig = this._configuration;
                        DaemonConfig otherConfig = obj._configuration;
                        return thisConfig.CompareTo((object)otherConfig, comparer);
                    }
                    else return 1;
                }
                else
                {
                    return obj == null ? 0 : -1;
                }
            }

            public int CompareTo(object obj)
            {
                // Uses a direct cast, so an argument of another type throws InvalidCastException
                // instead of returning a value.
                return this.CompareTo((InternalStateWAR)obj);
            }

            /// <summary>
            /// Same ordering as the typed CompareTo, but the configurations are compared with the
            /// caller's comparer. The cast also throws for an argument of another type.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                InternalStateWAR other = (InternalStateWAR)obj;
                if (this != null)
                {
                    if ((InternalStateWAR)obj != null)
                    {
                        DaemonConfig thisConfig = this._configuration;
                        DaemonConfig otherConfig = other._configuration;
                        return thisConfig.CompareTo((object)otherConfig, comp);
                    }
                    else return 1;
                }
                else
                {
                    return ((InternalStateWAR)obj) == null ? 0 : -1;
                }
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int hash = 0;
                    // hash starts at 0, so the shift term adds nothing and the result is
                    // -1640531527 plus the configuration's hash. For a configuration hash of 10
                    // that gives -1640531517. The addition wraps on overflow in the default
                    // unchecked context.
                    hash = (-1640531527 + (this._configuration.GetHashCode(comp) + ((hash << 6) + (hash >> 2))));
                    return hash;
                }
                else return 0;
            }

            public sealed override int GetHashCode()
            {
                // Uses GenericEqualityComparer, so this hash agrees with Equals(object, comparer)
                // when that comparer is passed.
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equality rests only on the configurations under comp. A null argument gives false.
            /// </summary>
            internal bool Equals(InternalStateWAR obj, IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        DaemonConfig thisConfig = this._configuration;
                        DaemonConfig otherConfig = obj._configuration;
                        return thisConfig.Equals(otherConfig, comp);
                    }
                    else return false;
                }
                else
                {
                    return !(obj != null);
                }
            }

            /// <summary>
            /// Any object that is not an InternalStateWAR, null included, gives false rather than
            /// throwing.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                InternalStateWAR other = obj as InternalStateWAR;
                if (other != null) return this.Equals(other, comp);
                return false;
            }

            internal static InternalStateWAR Default
            {
                get
                {
                    // Same blank configuration as the OS default: an empty string and an empty
                    // ParameterValue array. A new instance is returned on each read.
                    DaemonConfig config = new DaemonConfig("", Array.Empty<ParameterValue>());
                    return new InternalStateWAR(config);
                }
            }

            /// <summary>
            /// Lets generic state-element code read the configuration without knowing the WAR type.
            /// </summary>
            DaemonConfig IStateElement<ConfigurationStateElementTag, InternalStateWAR, DaemonConfig>.Value =>
                this._configuration;

            InternalStateWAR
                IStateElement<ConfigurationStateElementTag, InternalStateWAR, DaemonConfig>.Update(
                    DaemonConfig value)
            {
                // Returns a fresh instance, so any holder of the old state still sees the previous
                // configuration.
                return new InternalStateWAR(value);
            }

            public bool Equals(InternalStateWAR obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        DaemonConfig thisConfig = this._configuration;
                        // Uses DaemonConfig's own Equals, with no external comparer.
                        return thisConfig.Equals(obj._configuration);
                    }
                    else return false;
                }
                else
                {
                    return !(obj != null);
                }
            }

            public sealed override bool Equals(object obj)
            {
                // Routes through the typed Equals. Other types compare unequal.
                InternalStateWAR other = obj as InternalStateWAR;
                if (other != null) return this.Equals(other);
                return false;
            }
        }

        /// <summary>
        /// Function object from TempCtrlInfo to an Action that holds exactly one change, a maximum
        /// temperature taken from tempInfo.efp. It sends nothing to any daemon.
        /// </summary>
        [Serializable]
        internal sealed class MaxTemperatureChange : FSharpFunc<TempCtrlInfo, Action<FSharpList<Change>>>
        {
            [DebuggerNonUserCode]
            internal MaxTemperatureChange()
            {
            }

            public override Action<FSharpList<Change>> Invoke(TempCtrlInfo tempInfo)
            {
                // Builds a one-element list: the NewMaximumTemperature change followed by the
                // empty list.
                FSharpList<Change> changes = FSharpList<Change>.Cons(Change.NewMaximumTemperature(tempInfo.efp),
                    FSharpList<Change>.Empty);
                // The Done case of Action carries the change list directly, with no further step
                // to run.
                return Action<FSharpList<Change>>.NewDone(changes);
            }

            /// <summary>
            /// The class holds no state, so this one shared instance serves every caller.
            /// </summary>
            internal static readonly MaxTemperatureChange Instance = new MaxTemperatureChange();
        }

        /// <summary>
        /// Neon monitor fired by the "Parameters updated" alarm. Each time it fires, it re-reads a
        /// broad set of Neon settings into InternalStateNeon.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class NeonParametersMonitor<T1, T2> :
            IAlarmTriggerMonitor<T1, InternalStateNeon, T2>
        {
            /// <summary>
            /// Public field read by Handler on every access, so it must be assigned before Handler
            /// is used or the helpers are bound to null.
            /// </summary>
            public IActorRef<DaemonControl.ControlMsg> control;

            Trigger
                IAlarmTriggerMonitor<T1, InternalStateNeon, T2>.
                Trigger
            {
                get
                {
                    // The DLS, OS and WAR parameter monitors use the same alarm text. A new
                    // Trigger value is built on each read.
                    return Trigger.NewAlarm("Parameters updated");
                }
            }

            Action<ITriggerResult<InternalStateNeon>>
                IAlarmTriggerMonitor<T1, InternalStateNeon, T2>.Handler
            {
                get
                {
                    // Eleven handlers in a fixed order, each bound to the same control actor. The
                    // set point and temperature limit helpers take extra arguments (0, and 0 with
                    // 20.0), and getConfiguration is told the daemon type is Nanostar2Neon.
                    FSharpList<Action<Triggers.ITriggerUpdate<InternalStateNeon>>> handlers =
                        ListModule.OfArray(new Action<Triggers.ITriggerUpdate<InternalStateNeon>>[]
                        {
                            Triggers.getTemperatureSetPoint<InternalStateNeon>(this.control, 0),
                            Triggers.getLaserDither<InternalStateNeon>(this.control),
                            Triggers.getLaserConstantCurrent<InternalStateNeon>(this.control),
                            Triggers.getTempLimits<InternalStateNeon>(this.control, 0, 20.0),
                            Triggers.getAutoAttenuationConfig<InternalStateNeon>(this.control),
                            Triggers.getConfiguration<InternalStateNeon>(this.control, DaemonType.Nanostar2Neon),
                            Triggers.getAutoAttenuationOverride<InternalStateNeon>(this.control),
                            Triggers.getCollectionEnabled<InternalStateNeon>(this.control),
                            Triggers.getUsbExportEnabled<InternalStateNeon>(this.control),
                            Triggers.getVaporSensitivity<InternalStateNeon>(this.control),
                            Triggers.getOpticalFiberState<InternalStateNeon>(this.control)
                        });
                    // runTriggerHandlers combines the list into one action over
                    // ITriggerResult<InternalStateNeon>. The list is rebuilt on each Handler read.
                    return Triggers.runTriggerHandlers<InternalStateNeon>(handlers);
                }
            }
        }

        /// <summary>
        /// Second Neon monitor, driven by time rather than by an alarm. It refreshes only the
        /// network settings.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class NeonNetworkMonitor<T1, T2> :
            IAlarmTriggerMonitor<T1, InternalStateNeon, T2>
        {
            public IActorRef<DaemonControl.ControlMsg> control;

            Trigger
                IAlarmTriggerMonitor<T1, InternalStateNeon, T2>.
                Trigger
            {
                get
                {
                    // Polls every 5 seconds, so network changes reach InternalStateNeon within
                    // about that interval.
                    TimeSpan interval = TimeSpan.FromSeconds(5.0);
                    return Trigger.NewPolling(interval);
                }
            }

            Action<ITriggerResult<InternalStateNeon>>
                IAlarmTriggerMonitor<T1, InternalStateNeon, T2>.Handler
            {
                get
                {
                    // Network configuration is the only helper here. It is kept apart from the
                    // parameter monitor's eleven, which run only on the alarm.
                    Action<Triggers.ITriggerUpdate<InternalStateNeon>> networkConfig =
                        Triggers.getNetworkConfig<InternalStateNeon>(this.control);

                    FSharpList<Action<Triggers.ITriggerUpdate<InternalStateNeon>>> handlers =
                        FSharpList<Action<Triggers.ITriggerUpdate<InternalStateNeon>>>.Cons(networkConfig,
                            FSharpList<Action<Triggers.ITriggerUpdate<InternalStateNeon>>>.Empty);
                    return Triggers.runTriggerHandlers<InternalStateNeon>(handlers);
                }
            }
        }

        /// <summary>
        /// Function object from an integer cell id to an Action, with the control actor fixed by
        /// the constructor.
        /// </summary>
        [Serializable]
        internal sealed class CellMaxTemperatureUpdate : FSharpFunc<int, Action<FSharpList<Change>>>
        {
            public IActorRef<DaemonControl.ControlMsg> control;

            [DebuggerNonUserCode]
            internal CellMaxTemperatureUpdate(IActorRef<DaemonControl.ControlMsg> control)
            {
                this.control = control;
            }

            public override Action<FSharpList<Change>> Invoke(int _cellId)
            {
                // Passes the stored actor and the cell id straight to updateMaxTemp, so the whole
                // behaviour lives there.
                return Nanostar2Def.updateMaxTemp<int>(this.control, _cellId);
            }
        }

        /// <summary>
        /// DLS monitor on the "Parameters updated" alarm. It refreshes the integration time and the
        /// DLS configuration.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class DlsParametersMonitor<T1, T2> :
            IAlarmTriggerMonitor<T1, InternalStateDls, T2>
        {
            public IActorRef<DaemonControl.ControlMsg> control;

            Trigger
                IAlarmTriggerMonitor<T1, InternalStateDls, T2>.
                Trigger
            {
                get
                {
                    return Trigger.NewAlarm("Parameters updated");
                }
            }

            Action<ITriggerResult<InternalStateDls>>
                IAlarmTriggerMonitor<T1, InternalStateDls, T2>.Handler
            {
                get
                {
                    // Integration time is listed first, then configuration. runTriggerHandlers
                    // receives them in that order.
                    Action<Triggers.ITriggerUpdate<InternalStateDls>> integrationTime =
                        Triggers.getDlsIntegrationTime<InternalStateDls>(this.control);

                    // DaemonType.Dls tells getConfiguration which daemon's configuration to fetch
                    // for InternalStateDls.
                    Action<Triggers.ITriggerUpdate<InternalStateDls>> configuration =
                        Triggers.getConfiguration<InternalStateDls>(this.control, DaemonType.Dls);

                    FSharpList<Action<Triggers.ITriggerUpdate<InternalStateDls>>> handlers =
                        FSharpList<Action<Triggers.ITriggerUpdate<InternalStateDls>>>.Cons(integrationTime,
                            FSharpList<Action<Triggers.ITriggerUpdate<InternalStateDls>>>.Cons(configuration,
                                FSharpList<Action<Triggers.ITriggerUpdate<InternalStateDls>>>.Empty));
                    return Triggers.runTriggerHandlers<InternalStateDls>(handlers);
                }
            }
        }

        /// <summary>
        /// OS monitor on the "Parameters updated" alarm. Its only work is refreshing the
        /// configuration held in InternalStateOs.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class OsParametersMonitor<T1, T2> :
            IAlarmTriggerMonitor<T1, InternalStateOs, T2>
        {
            public IActorRef<DaemonControl.ControlMsg> control;

            Trigger
                IAlarmTriggerMonitor<T1, InternalStateOs, T2>.
                Trigger
            {
                get
                {
                    return Trigger.NewAlarm("Parameters updated");
                }
            }

            Action<ITriggerResult<InternalStateOs>>
                IAlarmTriggerMonitor<T1, InternalStateOs, T2>.Handler
            {
                get
                {
                    // DaemonType.OS selects the daemon whose configuration fills the cca element
                    // of InternalStateOs.
                    Action<Triggers.ITriggerUpdate<InternalStateOs>> configuration =
                        Triggers.getConfiguration<InternalStateOs>(this.control, DaemonType.OS);

                    // Single-element list, so runTriggerHandlers has just the configuration update
                    // to run.
                    FSharpList<Action<Triggers.ITriggerUpdate<InternalStateOs>>> handlers =
                        FSharpList<Action<Triggers.ITriggerUpdate<InternalStateOs>>>.Cons(configuration,
                            FSharpList<Action<Triggers.ITriggerUpdate<InternalStateOs>>>.Empty);
                    return Triggers.runTriggerHandlers<InternalStateOs>(handlers);
                }
            }
        }

        /// <summary>
        /// WAR monitor with the same shape as the OS monitor, differing only in state type and
        /// daemon type.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class WarParametersMonitor<T1, T2> :
            IAlarmTriggerMonitor<T1, InternalStateWAR, T2>
        {
            public IActorRef<DaemonControl.ControlMsg> control;

            Trigger
                IAlarmTriggerMonitor<T1, InternalStateWAR, T2>.
                Trigger
            {
                get
                {
                    return Trigger.NewAlarm("Parameters updated");
                }
            }

            Action<ITriggerResult<InternalStateWAR>>
                IAlarmTriggerMonitor<T1, InternalStateWAR, T2>.Handler
            {
                get
                {
                    // DaemonType.WAR selects the daemon. The result lands in InternalStateWAR's
                    // configuration through its Update.
                    Action<Triggers.ITriggerUpdate<InternalStateWAR>> configuration =
                        Triggers.getConfiguration<InternalStateWAR>(this.control, DaemonType.WAR);

                    FSharpList<Action<Triggers.ITriggerUpdate<InternalStateWAR>>> handlers =
                        FSharpList<Action<Triggers.ITriggerUpdate<InternalStateWAR>>>.Cons(configuration,
                            FSharpList<Action<Triggers.ITriggerUpdate<InternalStateWAR>>>.Empty);
                    // Runs the single configuration handler. Nothing else in InternalStateWAR is
                    // refreshed by this monitor.
                    return Triggers.runTriggerHandlers<InternalStateWAR>(handlers);
                }
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class Nanostar2Config : Types.IInstrumentConfig
        {
            /// <summary>
            /// Fixed instrument identity used by the code that selects this configuration.
            /// </summary>
            Types.InstrumentType Types.IInstrumentConfig.InstrumentType
            {
                get
                {
                    return Types.InstrumentType.Nanostar2;
                }
            }

            Types.InstrumentCapabilities Types.IInstrumentConfig.Capabilities
            {
                get
                {
                    // Twenty-two positional flags in InstrumentCapabilities constructor order.
                    // Changing the order silently changes which capability each value sets.
                    return new Types.InstrumentCapabilities(true, true, true, true, true, true, true, false, false,
                        true, true, false, true, true, false, false, false, false, false, false, false, false);
                }
            }

            /// <summary>
            /// The Neon daemon is the main daemon. It is also the first stream in StreamsNeeded.
            /// </summary>
            DaemonType Types.IInstrumentConfig.MainDaemon => DaemonType.Nanostar2Neon;

            Types.StreamType[] Types.IInstrumentConfig.StreamsNeeded
            {
                get
                {
                    // Four required streams, one per daemon (Neon, DLS, WAR, OS), each with its
                    // flag set to false. A new array is built on each read.
                    return new[]
                    {
                        new Types.StreamType(DaemonType.Nanostar2Neon, false),
                        new Types.StreamType(DaemonType.Dls, false),
                        new Types.StreamType(DaemonType.WAR, false),
                        new Types.StreamType(DaemonType.OS, false)
                    };
                }
            }

            Types.StreamType[] Types.IInstrumentConfig.StreamsOptional
            {
                get
                {
                    // No optional streams, so every stream this instrument uses is in the required
                    // list above.
                    return Array.Empty<Types.StreamType>();
                }
            }

            /// <summary>
            /// LockoutCommand is the lockout mode reported for this instrument.
            /// </summary>
            LockoutType Types.IInstrumentConfig.LockoutType => LockoutType.LockoutCommand;

            /// <summary>
            /// Instruments of this type start from InstState.Default.
            /// </summary>
            IState Types.IInstrumentConfig.StartState => Nanostar2Def.InstState.Default;

            Action<Types.InstrumentConstantsResult> Types.IInstrumentConfig.
                GetConstants(FSharpMap<DaemonType, IActorRef<DaemonControl.ControlMsg>> daemons)
            {
                // Builds the program that gathers instrument constants from the given map of
                // daemon control actors.
                return Nanostar2Def.makeGetInfoProgram(daemons);
            }

            FSharpResult<InstrumentActions.Actions, Types.ConfigError>
                Types.IInstrumentConfig.CommandActions(Types.CommandActionsArgs args)
            {
                // TryFind returns None when args.ckb has no DLS entry, and requireSome turns that
                // into a MissingDaemonControl(Dls) error.
                FSharpResult<IActorRef<DaemonControl.ControlMsg>, Types.ConfigError> dlsControl = Result.requireSome(
                    Types.ConfigError.NewMissingDaemonControl(DaemonType.Dls),
                    args.ckb.TryFind(DaemonType.Dls));
                FSharpResult<InstrumentActions.Actions, Types.ConfigError> result;
                // When the DLS actor is missing, the error is passed through unchanged and no
                // actions are built.
                if (!dlsControl.IsOk)
                {
                    Types.ConfigError error = dlsControl.ErrorValue;
                    result = FSharpResult<InstrumentActions.Actions, Types.ConfigError>.NewError(error);
                }
                else
                {
                    IActorRef<DaemonControl.ControlMsg> control = dlsControl.ResultValue;
                    // Only the DLS actor is checked here. It goes to assignNeonActions together
                    // with the original args.
                    result = Nanostar2Def.assignNeonActions(args, control);
                }

                return result;
            }
        }
    }
}
