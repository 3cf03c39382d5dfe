/*
 * Bundles what is needed to watch a daemon's state and defines the Trigger union and the monitor
 * interfaces that bundle refers to. The seven-field record ub carries a DaemonType, a control
 * actor reference, a stream-subscription actor reference, a starting state, a list of alarm-slice
 * monitors, a list of alarm-trigger monitors and a data-slice monitor factory. Trigger has three
 * cases: a string, a predicate over sent commands, or a polling period. Record equality compares
 * the fields in declaration order and stops at the first mismatch, and hashing folds the same
 * seven fields in reverse order. The five interfaces are contracts whose results are F# Result,
 * option or list values.
 */
namespace TORRETO.DynamoCore.Instrument.State
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.FSharp.Core;



    /// <summary>
    /// Marked as an F# module, so F# code sees these members as module-level values and types. It
    /// holds the comparer-based equality helper for ub as well as the nested union, record and
    /// interfaces.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class Monitors
    {
        /// <summary>
        /// Compares two ub records field by field in declaration order: daemon, control, stream,
        /// initialState, alarms, triggers, data. It returns false at the first field that differs,
        /// and returns true only when all seven match. Neither record is null-checked here, so
        /// callers must filter out nulls first, as Equals(ub, comp) does. The extra unit argument
        /// takes no part in the result. The same comparer is passed to every nested comparison, so
        /// the caller's equality semantics also reach the state value and the monitor lists.
        /// </summary>
        internal static bool EqualsWithComparer<workflowResult, state, triggerInfo>(TORRETO.DynamoCore.Instrument.State.Monitors.ub<workflowResult, state, triggerInfo> @this, TORRETO.DynamoCore.Instrument.State.Monitors.ub<workflowResult, state, triggerInfo> obj, IEqualityComparer comp, global::Microsoft.FSharp.Core.Unit unitVar)
        {
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon = @this._daemon;
            global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon2 = obj._daemon;
            bool result;
            // DaemonType has its own comparer-aware Equals, which is called directly instead of
            // going through the generic helper used for the other fields.
            if (!daemon.Equals(daemon2, comp))
            {
                result = false;
            }
            else
            {
                Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control = @this._control;
                Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control2 = obj._control;
                // Actor references go through F# generic equality with the supplied comparer. For
                // types without structural equality this falls back to their own Equals, so the
                // two references must be equal by whatever rule the reference type defines.
                if (!global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>>(comp, control, control2))
                {
                    result = false;
                }
                else
                {
                    Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> stream = @this._stream;
                    Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> stream2 = obj._stream;
                    if (!global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>(comp, stream, stream2))
                    {
                        result = false;
                    }
                    else
                    {
                        state initialState = @this._initialState;
                        state initialState2 = obj._initialState;
                        // The state type is generic, so generic equality dispatches on the runtime
                        // value. An F# record or union state is compared structurally, and any
                        // other type is compared through its Equals.
                        if (!global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<state>(comp, initialState, initialState2))
                        {
                            result = false;
                        }
                        else
                        {
                            global::Microsoft.FSharp.Collections.FSharpList<Monitors.IAlarmSliceMonitor<state>> alarms = @this._alarms;
                            global::Microsoft.FSharp.Collections.FSharpList<Monitors.IAlarmSliceMonitor<state>> alarms2 = obj._alarms;
                            // F# lists compare element by element with the given comparer. Lists
                            // of different length are unequal, and two empty lists are equal. The
                            // elements are interface values, so each pair compares by whatever
                            // equality the implementing objects have.
                            if (!alarms.Equals((object)alarms2, comp))
                            {
                                result = false;
                            }
                            else
                            {
                                global::Microsoft.FSharp.Collections.FSharpList<Monitors.IAlarmTriggerMonitor<workflowResult, state, triggerInfo>> triggers = @this._triggers;
                                global::Microsoft.FSharp.Collections.FSharpList<Monitors.IAlarmTriggerMonitor<workflowResult, state, triggerInfo>> triggers2 = obj._triggers;
                                if (!triggers.Equals((object)triggers2, comp))
                                {
                                    result = false;
                                }
                                else
                                {
                                    Monitors.IDataSliceMonitorFactory<state> data = @this._data;
                                    Monitors.IDataSliceMonitorFactory<state> data2 = obj._data;
                                    // This is the last field checked, so its equality result
                                    // becomes the method's answer directly.
                                    result = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Monitors.IDataSliceMonitorFactory<state>>(comp, data, data2);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A three-case union: Alarm (tag 0), Command (tag 1) and Polling (tag 2). Each case is a
        /// sealed-off nested subclass, and the static New* methods are the public way to build one
        /// because the constructors are internal.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class Trigger
            {
                /// <summary>
                /// The internal constructor limits derived types to this assembly. The
                /// DynamicDependency attribute keeps the fields, properties and nested case types
                /// from being removed by trimming, because F# reflection and printing look them up
                /// at run time.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.State.Monitors.Trigger))]
                [DebuggerNonUserCode]
                internal Trigger()
                {
                }

                /// <summary>
                /// Builds the Alarm case. The string is stored as given with no check, so a null or
                /// empty string becomes the payload unchanged.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                public static TORRETO.DynamoCore.Instrument.State.Monitors.Trigger NewAlarm(string item)
                {
                    return new TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.Alarm(item);
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsAlarm
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        // A plain type test, so it is true exactly for instances of the nested
                        // Alarm class.
                        return this is TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.Alarm;
                    }
                }

                /// <summary>
                /// Builds the Command case around a predicate that takes a CommandSent and returns
                /// a bool. The function is stored, not called, so it runs only when some consumer
                /// applies it.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                public static TORRETO.DynamoCore.Instrument.State.Monitors.Trigger NewCommand(FSharpFunc<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.CommandSent, bool> item)
                {
                    return new TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.Command(item);
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsCommand
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this is TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.Command;
                    }
                }

                /// <summary>
                /// Builds the Polling case. The TimeSpan is not validated here, so a zero or
                /// negative period is stored exactly as passed.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                public static TORRETO.DynamoCore.Instrument.State.Monitors.Trigger NewPolling(global::System.TimeSpan _period)
                {
                    return new TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.Polling(_period);
                }

                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public bool IsPolling
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this is TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.Polling;
                    }
                }

                /// <summary>
                /// Returns the case number used by F# pattern matching and reflection. It is worked
                /// out by type tests, not stored.
                /// </summary>
                [DebuggerNonUserCode]
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public int Tag
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        int result;
                        // Polling is tested first, then Command. Anything else falls through to 0.
                        // For example, NewPolling(TimeSpan.FromSeconds(5)).Tag gives 2,
                        // NewCommand(f).Tag gives 1, and NewAlarm("x").Tag gives 0 through the
                        // final branch.
                        if (this is TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.Polling)
                        {
                            result = 2;
                        }
                        else if (this is TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.Command)
                        {
                            result = 1;
                        }
                        else
                        {
                            result = 0;
                        }
                        return result;
                    }
                }

                /// <summary>
                /// Supplies the text shown by the DebuggerDisplay attribute. It uses the F#
                /// structured format "%+0.8A", which differs from the plain "%+A" that ToString
                /// uses.
                /// </summary>
                [SpecialName]
                [DebuggerNonUserCode]
                internal object __DebugDisplay()
                {
                    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TORRETO.DynamoCore.Instrument.State.Monitors.Trigger, string>>(new PrintfFormat<FSharpFunc<TORRETO.DynamoCore.Instrument.State.Monitors.Trigger, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
                }

                /// <summary>
                /// Formats the case with F# "%+A" structured printing, so the result names the case
                /// and prints its payload in F# syntax.
                /// </summary>
                public override string ToString()
                {
                    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TORRETO.DynamoCore.Instrument.State.Monitors.Trigger, string>>(new PrintfFormat<FSharpFunc<TORRETO.DynamoCore.Instrument.State.Monitors.Trigger, string>, global::Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Instrument.State.Monitors.Trigger>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Case 0 of the union, holding one string. DebuggerTypeProxy makes the debugger
                /// show AlarmDebugView, which exposes Item, in place of the hidden raw field.
                /// </summary>
                [SpecialName]
                [Serializable]
                [DebuggerTypeProxy(typeof(TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.AlarmDebugView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class Alarm : TORRETO.DynamoCore.Instrument.State.Monitors.Trigger
                {
                    /// <summary>
                    /// Readonly and hidden from the debugger. Item is the public way to read it.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly string item;

                    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.State.Monitors.Trigger))]
                    [DebuggerNonUserCode]
                    internal Alarm(string item)
                    {
                        this.item = item;
                    }
                    /// <summary>
                    /// The mapping Field(0, 0) marks this as field 0 of union case 0. That lets F#
                    /// pattern matching and reflection connect Item back to the Alarm case.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                    [DebuggerNonUserCode]
                    public string Item
                    {
                        [DebuggerNonUserCode]
                        get
                        {
                            return item;
                        }
                    }
                }

                /// <summary>
                /// Case 1 of the union, holding a predicate over CommandSent values. Its debugger
                /// view is CommandDebugView.
                /// </summary>
                [SpecialName]
                [Serializable]
                [DebuggerTypeProxy(typeof(TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.CommandDebugView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class Command : TORRETO.DynamoCore.Instrument.State.Monitors.Trigger
                {
                    /// <summary>
                    /// Holds the predicate function object. It is readonly, so the case keeps the
                    /// same function for its whole life.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly FSharpFunc<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.CommandSent, bool> item;
                    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.State.Monitors.Trigger))]
                    [DebuggerNonUserCode]
                    internal Command(FSharpFunc<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.CommandSent, bool> item)
                    {
                        this.item = item;
                    }
                    /// <summary>
                    /// The mapping Field(1, 0) marks this as the single field of union case 1, so
                    /// F# code matching on Command binds this value.
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    [DebuggerNonUserCode]
                    public FSharpFunc<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.CommandSent, bool> Item
                    {
                        [DebuggerNonUserCode]
                        get
                        {
                            return item;
                        }
                    }
                }

                /// <summary>
                /// Case 2 of the union, holding a polling interval as a TimeSpan. Its debugger view
                /// is PollingDebugView.
                /// </summary>
                [SpecialName]
                [Serializable]
                [DebuggerTypeProxy(typeof(TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.PollingDebugView))]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                public class Polling : TORRETO.DynamoCore.Instrument.State.Monitors.Trigger
                {
                    /// <summary>
                    /// TimeSpan is a value type, so the case keeps its own copy of the period
                    /// passed to NewPolling.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly global::System.TimeSpan _period;
                    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.State.Monitors.Trigger))]
                    [DebuggerNonUserCode]
                    internal Polling(global::System.TimeSpan _period)
                    {
                        this._period = _period;
                    }
                    /// <summary>
                    /// The lowercase property name follows the F# field name "period". F# pattern
                    /// matching and reflection find it through the mapping Field(2, 0).
                    /// </summary>
                    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                    [DebuggerNonUserCode]
                    public global::System.TimeSpan period
                    {
                        [DebuggerNonUserCode]
                        get
                        {
                            return _period;
                        }
                    }
                }

                /// <summary>
                /// The debugger proxy for Alarm. The debugger builds it around the case object and
                /// shows its Item property instead of the hidden internal field.
                /// </summary>
                [SpecialName]
                internal class AlarmDebugView
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.Alarm _obj;
                    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.State.Monitors.Trigger))]
                    [DebuggerNonUserCode]
                    public AlarmDebugView(TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.Alarm obj)
                    {
                        // Keeps the case object so the Item getter can read the internal field on
                        // demand.
                        _obj = obj;
                    }
                    [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                    [DebuggerNonUserCode]
                    public string Item
                    {
                        [DebuggerNonUserCode]
                        get
                        {
                            return _obj.item;
                        }
                    }
                }

                /// <summary>
                /// The debugger proxy for Command. It exposes the stored predicate as Item so the
                /// debugger can show it.
                /// </summary>
                [SpecialName]
                internal class CommandDebugView
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.Command _obj;
                    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.State.Monitors.Trigger))]
                    [DebuggerNonUserCode]
                    public CommandDebugView(TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.Command obj)
                    {
                        _obj = obj;
                    }
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    [DebuggerNonUserCode]
                    public FSharpFunc<TORRETO.DynamoCore.Instrument.Control.InstrumentActions.CommandSent, bool> Item
                    {
                        [DebuggerNonUserCode]
                        get
                        {
                            return _obj.item;
                        }
                    }
                }

                /// <summary>
                /// The debugger proxy for Polling. It exposes the stored TimeSpan through a period
                /// property that matches the case's own property name.
                /// </summary>
                [SpecialName]
                internal class PollingDebugView
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.Polling _obj;
                    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.State.Monitors.Trigger))]
                    [DebuggerNonUserCode]
                    public PollingDebugView(TORRETO.DynamoCore.Instrument.State.Monitors.Trigger.Polling obj)
                    {
                        _obj = obj;
                    }
                    [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                    [DebuggerNonUserCode]
                    public global::System.TimeSpan period
                    {
                        [DebuggerNonUserCode]
                        get
                        {
                            return _obj._period;
                        }
                    }
                }
            }

            /// <summary>
            /// ub is an immutable record. Fields are set only in the constructor and
            /// exposed read-only. It bundles everything a monitor needs: the daemon, the control
            /// and stream handles, the starting state, the alarm and trigger watchers, and the
            /// factory for live-data watchers.
            /// </summary>
            [Serializable]
            [CompilationMapping(SourceConstructFlags.RecordType)]
            public sealed class ub<workflowResult, state, triggerInfo> : global::System.IEquatable<TORRETO.DynamoCore.Instrument.State.Monitors.ub<workflowResult, state, triggerInfo>>, IStructuralEquatable
            {
                /// <summary>
                /// Compared first in both Equals paths and hashed last in GetHashCode.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType _daemon;
                /// <summary>
                /// An Akkling typed actor reference that accepts ControlMsg messages.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> _control;
                /// <summary>
                /// An Akkling typed actor reference that accepts Subscribe messages carrying the
                /// DataMsg type. Equality uses only the reference, not any messages sent through
                /// it.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> _stream;
                /// <summary>
                /// A value of the generic state type. Equality and hashing treat it through F#
                /// generic equality, so its runtime type decides how it compares.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal state _initialState;
                /// <summary>
                /// An F# list of alarm-slice monitors. Equality depends on the order of elements as
                /// well as the elements themselves.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal global::Microsoft.FSharp.Collections.FSharpList<Monitors.IAlarmSliceMonitor<state>> _alarms;
                /// <summary>
                /// An F# list of trigger monitors, each pairing a Trigger with a handler. Like the
                /// alarm list, it is compared in order.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal global::Microsoft.FSharp.Collections.FSharpList<Monitors.IAlarmTriggerMonitor<workflowResult, state, triggerInfo>> _triggers;
                /// <summary>
                /// The factory used to build data-slice monitors from alarm names and slice
                /// elements. It is the last field compared and the first field hashed.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal TORRETO.DynamoCore.Instrument.State.Monitors.IDataSliceMonitorFactory<state> _data;
                /// <summary>
                /// The Field indices 0 to 6 on these getters record the field order. F# uses that
                /// order for record construction syntax, printing and reflection.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0)]
                public global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _daemon;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1)]
                public Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _control;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2)]
                public Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> stream
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _stream;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 3)]
                public state initialState
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _initialState;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 4)]
                public global::Microsoft.FSharp.Collections.FSharpList<Monitors.IAlarmSliceMonitor<state>> alarms
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _alarms;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 5)]
                public global::Microsoft.FSharp.Collections.FSharpList<Monitors.IAlarmTriggerMonitor<workflowResult, state, triggerInfo>> triggers
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _triggers;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 6)]
                public TORRETO.DynamoCore.Instrument.State.Monitors.IDataSliceMonitorFactory<state> data
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return _data;
                    }
                }

                /// <summary>
                /// Stores every argument exactly as given, with no null checks. If the alarms or
                /// triggers list is null, GetHashCode and the comparer-based Equals will throw a
                /// NullReferenceException, because both call methods on those lists.
                /// </summary>
                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TORRETO.DynamoCore.Instrument.State.Monitors.ub<, , >))]
                public ub(global::TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType daemon, Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg> control, Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>> stream, state initialState, global::Microsoft.FSharp.Collections.FSharpList<Monitors.IAlarmSliceMonitor<state>> alarms, global::Microsoft.FSharp.Collections.FSharpList<Monitors.IAlarmTriggerMonitor<workflowResult, state, triggerInfo>> triggers, TORRETO.DynamoCore.Instrument.State.Monitors.IDataSliceMonitorFactory<state> data)
                {
                    this._daemon = daemon;
                    this._control = control;
                    this._stream = stream;
                    this._initialState = initialState;
                    this._alarms = alarms;
                    this._triggers = triggers;
                    this._data = data;
                }
                /// <summary>
                /// Prints the record with "%+A" F# structured formatting, which lists each field
                /// name with its value.
                /// </summary>
                public override string ToString()
                {
                    return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<TORRETO.DynamoCore.Instrument.State.Monitors.ub<workflowResult, state, triggerInfo>, string>>(new PrintfFormat<FSharpFunc<TORRETO.DynamoCore.Instrument.State.Monitors.ub<workflowResult, state, triggerInfo>, string>, global::Microsoft.FSharp.Core.Unit, string, string, TORRETO.DynamoCore.Instrument.State.Monitors.ub<workflowResult, state, triggerInfo>>("%+A")).Invoke(this);
                }

                /// <summary>
                /// Folds the seven field hashes in reverse declaration order: data, triggers,
                /// alarms, initialState, stream, control, and daemon last. Each step adds the
                /// constant, the field hash, num shifted left by 6, and num shifted right by 2 (an
                /// arithmetic shift, because num is an int). For example, if _data hashes to 7, the
                /// first step gives -1640531527 + (7 + 0 + 0) = -1640531520. Sums past the int
                /// range wrap around in the default unchecked context. The supplied comparer is
                /// passed to every field, so the hash follows the same semantics as comparer-based
                /// equality.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this !=null)
                    {
                        int num = 0;
                        // Starting from num = 0, both shift terms are zero, so the first step is
                        // just the constant plus the data factory's hash.
                        num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<TORRETO.DynamoCore.Instrument.State.Monitors.IDataSliceMonitorFactory<state>>(comp, _data) + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (_triggers.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (_alarms.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        // The constant is held in a local before the generic state value is
                        // hashed. The arithmetic is the same as in the other steps.
                        int num2 = -1640531527;
                        state initialState = _initialState;
                        num = num2 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<state>(comp, initialState) + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>(comp, _stream) + ((num << 6) + (num >> 2)));
                        num = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>>(comp, _control) + ((num << 6) + (num >> 2)));
                        // The daemon is folded in last, so a change in it changes the final value
                        // without any further mixing.
                        num = -1640531527 + (_daemon.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return num;
                    }
                    return 0;
                }

                /// <summary>
                /// Hashes through F# LanguagePrimitives.GenericEqualityComparer. This gives the
                /// same result as hashing the record through F# generic hashing with that comparer.
                /// </summary>
                public sealed override int GetHashCode()
                {
                    return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Handles nulls before the field walk. A non-null record compared with a null
                /// argument gives false. Two non-null records are passed to EqualsWithComparer
                /// along with the caller's comparer.
                /// </summary>
                public bool Equals(TORRETO.DynamoCore.Instrument.State.Monitors.ub<workflowResult, state, triggerInfo> obj, IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            return Monitors.EqualsWithComparer<workflowResult, state, triggerInfo>(this, obj, comp, null);
                        }
                        return false;
                    }
                    // This branch is reached only when the receiver is null, and then the result
                    // is true only if the argument is also null.
                    return obj is null;
                }

                public bool Equals(object obj, IEqualityComparer comp)
                {
                    TORRETO.DynamoCore.Instrument.State.Monitors.ub<workflowResult, state, triggerInfo> config = obj as TORRETO.DynamoCore.Instrument.State.Monitors.ub<workflowResult, state, triggerInfo>;
                    // Any object that is null or of another type, including a ub with
                    // different type arguments, is unequal.
                    return config != null && this.Equals(config, comp);
                }

                /// <summary>
                /// Walks the same fields in the same order as EqualsWithComparer, but uses F#
                /// equivalence-relation equality instead of a supplied comparer. Under that rule a
                /// floating-point NaN inside the state or a list element counts as equal to itself,
                /// which keeps equality consistent with hashing for dictionary and set keys.
                /// </summary>
                public bool Equals(TORRETO.DynamoCore.Instrument.State.Monitors.ub<workflowResult, state, triggerInfo> obj)
                {
                    bool result;
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            // The daemon is checked with its own Equals before any generic
                            // comparison, so a daemon mismatch is decided before the actor
                            // references are looked at.
                            if (!this._daemon.Equals(obj._daemon))
                            {
                                result = false;
                            }
                            else if (!global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Akkling.ActorRefs.IActorRef<global::TORRETO.DynamoCore.Daemon.Control.DaemonControl.ControlMsg>>(this._control, obj._control))
                            {
                                result = false;
                            }
                            else if (!global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Akkling.ActorRefs.IActorRef<global::TORRETO.AkkaUtilities.PubSub.Subscribe<global::TORRETO.DynamoCore.Daemon.Streaming.DataStreamer.DataMsg>>>(this._stream, obj._stream))
                            {
                                result = false;
                            }
                            else
                            {
                                // The state is copied into locals before the generic comparison.
                                // Equality still depends on the runtime type of the state value.
                                state initialState = this._initialState;
                                state initialState2 = obj._initialState;
                                if (!global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<state>(initialState, initialState2))
                                {
                                    result = false;
                                }
                                else if (!global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<Monitors.IAlarmSliceMonitor<state>>>(this._alarms, obj._alarms))
                                {
                                    result = false;
                                }
                                else if (!global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<Monitors.IAlarmTriggerMonitor<workflowResult, state, triggerInfo>>>(this._triggers, obj._triggers))
                                {
                                    result = false;
                                }
                                else
                                {
                                    TORRETO.DynamoCore.Instrument.State.Monitors.IDataSliceMonitorFactory<state> data = this._data;
                                    TORRETO.DynamoCore.Instrument.State.Monitors.IDataSliceMonitorFactory<state> data2 = obj._data;
                                    // The data factories are compared last, and this result alone
                                    // decides the outcome once all the earlier fields have
                                    // matched.
                                    result = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<TORRETO.DynamoCore.Instrument.State.Monitors.IDataSliceMonitorFactory<state>>(data, data2);
                                }
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        // Reached only for a null receiver, and then only a null argument counts
                        // as equal.
                        result = (obj is null);
                    }
                    return result;
                }

                /// <summary>
                /// Overrides object equality. It casts with "as", so a null argument or an object
                /// of another type, including a ub with different type arguments, gives false
                /// before the typed Equals runs.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    TORRETO.DynamoCore.Instrument.State.Monitors.ub<workflowResult, state, triggerInfo> config = obj as TORRETO.DynamoCore.Instrument.State.Monitors.ub<workflowResult, state, triggerInfo>;
                    return config != null && this.Equals(config);
                }
            }

            /// <summary>
            /// Contract for a named monitor that reacts to an alarm flag together with the current
            /// state.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            public interface IAlarmSliceMonitor<State>
            {
                /// <summary>
                /// A text name for the monitor. Record equality does not read it, because the list
                /// compares the monitor objects themselves.
                /// </summary>
                string Name
                {
                    get;
                }
                /// <summary>
                /// Takes the alarm flag and the current state and returns a Change paired with an
                /// optional state. None leaves the option empty. The CompilationArgumentCounts
                /// attribute marks the two parameters as separate curried arguments, so F# callers
                /// write m.Changed flag st.
                /// </summary>
                [CompilationArgumentCounts(new int[] { 1, 1 })]
                global::System.Tuple<Messages.Change, FSharpOption<State>> Changed(bool alarmState, State state);
            }

            /// <summary>
            /// Contract for a monitor that pairs a Trigger, meaning the alarm string, command
            /// predicate or polling period described above, with a handler. The triggers list in ub
            /// holds values of this type.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            public interface IAlarmTriggerMonitor<result, state, info>
            {
                /// <summary>
                /// The Trigger case for this monitor. Consumers can tell which kind it is through
                /// Tag or the Is* properties.
                /// </summary>
                TORRETO.DynamoCore.Instrument.State.Monitors.Trigger Trigger
                {
                    get;
                }
                /// <summary>
                /// A daemon Action whose result is an ITriggerResult. Running the action yields an
                /// object whose Update produces the changes and the next state.
                /// </summary>
                global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<TORRETO.DynamoCore.Instrument.State.Monitors.ITriggerResult<state>> Handler
                {
                    get;
                }
            }

            /// <summary>
            /// Contract for building a data-slice monitor. The single factory in ub is used to
            /// create monitors from alarm names and slice elements.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            public interface IDataSliceMonitorFactory<state>
            {
                /// <summary>
                /// Takes an array of alarm strings and an array of SliceElement values as two
                /// curried arguments. It returns the F# Result Ok case with a new monitor, or the
                /// Error case with a message string when the monitor cannot be built.
                /// </summary>
                [CompilationArgumentCounts(new int[] { 1, 1 })]
                global::Microsoft.FSharp.Core.FSharpResult<TORRETO.DynamoCore.Instrument.State.Monitors.IDataSliceMonitor<state>, string> CreateMonitor(string[] alarms, global::TORRETO.DynamoCore.Daemon.DaemonTypes.SliceElement[] sliceElements);
            }

            /// <summary>
            /// Contract for a monitor created by IDataSliceMonitorFactory, which processes one data
            /// update together with the current state.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            public interface IDataSliceMonitor<state>
            {
                /// <summary>
                /// Takes four curried arguments: a bool, a ulong, a double array and the current
                /// state. It returns a daemon Action that yields a list of Change values together
                /// with the resulting state.
                /// </summary>
                [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
                global::TORRETO.DynamoCore.Daemon.DaemonActions.Types.Action<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<Messages.Change>, state>> Monitor(bool _arg1, ulong _arg2, double[] _arg3, state _arg4);
            }

            /// <summary>
            /// Contract for the outcome of a trigger handler. Calling Update with a flag and the
            /// current state either advances the state or reports an error.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.ObjectType)]
            public interface ITriggerResult<state>
            {
                /// <summary>
                /// Takes a bool and the current state as two curried arguments. It returns Ok with
                /// a list of changes and the new state, or Error with a message string, so callers
                /// must handle both cases of the F# Result.
                /// </summary>
                [CompilationArgumentCounts(new int[] { 1, 1 })]
                global::Microsoft.FSharp.Core.FSharpResult<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<Messages.Change>, state>, string> Update(bool _arg1, state _arg2);
            }
    }
}
