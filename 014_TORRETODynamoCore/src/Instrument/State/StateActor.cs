/*
 * Runs one Akka.NET persistent actor per instrument that holds the instrument's IState and reports
 * to a StateUpdate receiver. start spawns it under the given parent, with a StartFunc behaviour
 * that captures the start state, the wrapped monitors and the receiver. It then hands back three
 * typed references to that single actor, for CommandSent, ControlClient[] and Stop messages. The
 * created and active receive loops each wait for one message and pass it, with the receiver,
 * context, actor list and state, to their own receive function. wrapMonitors packs each
 * Monitors.ub into a MonitorsWrapper so monitors with different type arguments fit in one list,
 * and MakeMonitorFunc applies a wrapper's function to the actor's context. StateUpdate, Stop and
 * the private Event union are the values passed between these parts, with structural equality and
 * hashing, plus ordering for Stop and Event.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Akka.Actor;
using Akkling;
using static Akkling.Actors;
using static Akkling.ActorRefs;
using Akkling.Persistence;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ControlClient = TORRETO.DynamoCore.Daemon.DaemonTypes.ControlClient;
using DaemonType = TORRETO.DynamoCore.Daemon.DaemonTypes.DaemonType;
using CommandSent = TORRETO.DynamoCore.Instrument.Control.InstrumentActions.CommandSent;
using M = TORRETO.DynamoCore.Instrument.State.Messages;
using NLog;
using static TORRETO.DynamoCore.Instrument.State.State;

namespace TORRETO.DynamoCore.Instrument.State
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class StateActor
    {
        /// <summary>
        /// Shared NLog logger for the whole module, named after the enclosing class by
        /// GetCurrentClassLogger; start writes its Info and Debug lines here.
        /// </summary>
        internal static Logger log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Hides the three type arguments of a Monitors.ub by capturing it in a WrapMonitorsFunc,
        /// so monitors with different workflowResult, state and info types can sit together in the
        /// FSharpList&lt;MonitorsWrapper&gt; that start takes. Nothing is started here:
        /// DaemonTracking.start runs only when the wrapped function is later invoked with a factory
        /// and a change receiver.
        /// </summary>
        public static StateActor.MonitorsWrapper wrapMonitors<workflowResult, state, info>(Monitors.ub<workflowResult, state, info> monitors)
        {
            return StateActor.MonitorsWrapper.NewMonitorsWrapper(new WrapMonitorsFunc<workflowResult, state, info>(monitors));
        }

        /// <summary>
        /// Builds one step of the created loop. Receive suspends until the next message arrives,
        /// and Bind passes that message to CreatedReceiveFunc, which holds the receiver, context,
        /// actor list and state so it can pick the next effect. CreatedFunc calls this again with
        /// the same four values, so re-entering the loop needs nothing beyond what it captured.
        /// </summary>
        internal static Effect<object> created(IActorRef<StateUpdate> stateRecv, Eventsourced<object> ctx, FSharpList<IActorRef<object>> actors, IState state)
        {
            return ComputationExpressions.actor.Bind<object>(((Actor<object>)ctx).Receive(), new CreatedReceiveFunc(stateRecv, ctx, actors, state));
        }

        /// <summary>
        /// Same shape as created, with the received message going to ActiveReceiveFunc instead. The
        /// two loops differ only in which receive function decides what to do with the message;
        /// both take the same four values.
        /// </summary>
        internal static Effect<object> active(IActorRef<StateUpdate> stateRecv, Eventsourced<object> ctx, FSharpList<IActorRef<object>> actors, IState state)
        {
            return ComputationExpressions.actor.Bind<object>(((Actor<object>)ctx).Receive(), new ActiveReceiveFunc(stateRecv, ctx, actors, state));
        }

        /// <summary>
        /// Spawns the instrument's state actor under parent and returns three typed references to
        /// it. The actor name is derived from instName, so instName must be unique among the
        /// children of parent, because Akka refuses to spawn a second child with a name already in
        /// use.
        /// </summary>
        public static Tuple<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>> start(IActorRefFactory parent, string instName, IState startState, FSharpList<StateActor.MonitorsWrapper> monitors, IActorRef<StateUpdate> stateRecv)
        {
            log.Info("Starting instrument state actor");
            // Each Debug line formats one argument with %A, the F# structural printer, so lists,
            // records and unions show their contents rather than only a type name.
            log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, IActorRefFactory>("parent = %A%P()", new object[] { parent }, new Type[] { typeof(IActorRefFactory) })));
            log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, string>("instrument = %A%P()", new object[] { instName }, new Type[] { typeof(string) })));
            log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, IState>("startState = %A%P()", new object[] { startState }, new Type[] { typeof(IState) })));
            log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, FSharpList<StateActor.MonitorsWrapper>>("monitors = %A%P()", new object[] { monitors }, new Type[] { typeof(FSharpList<StateActor.MonitorsWrapper>) })));
            log.Debug(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, IActorRef<StateUpdate>>("stateRecv = %A%P()", new object[] { stateRecv }, new Type[] { typeof(IActorRef<StateUpdate>) })));

            // The actor name is instName followed by "-state". %s inserts the string unchanged, so
            // an instName of "inst1" gives "inst1-state".
            string name = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, string>("%s%P()-state", new object[] { instName }, null));
            // The behaviour function receives the persistent actor's Eventsourced context when
            // Akkling starts the actor. It captures the start state, the monitors and the
            // receiver, so none of them has to travel in a message.
            FSharpFunc<Eventsourced<object>, Effect<object>> start = new StartFunc(startState, monitors, stateRecv);
            // Props.Create builds a FunPersistentActor that runs start, which makes the actor
            // event-sourced. Spawn.spawn returns an untyped IActorRef<object>, which is narrowed
            // to specific message types below.
            IActorRef<object> stateActor = Spawn.spawn<object>(parent, name, Akkling.Props.Props<object>.Create<FunPersistentActor<object>, Eventsourced<object>, object>(start));
            // Retype changes only the static message type of the reference. stopper and the two
            // references in the returned tuple all point at the one actor spawned above, so a
            // message sent through any of them reaches the same mailbox.
            IActorRef<StateActor.Stop> stopper = stateActor.Retype<StateActor.Stop>();
            return new Tuple<IActorRef<CommandSent>, IActorRef<ControlClient[]>, IActorRef<StateActor.Stop>>(stateActor.Retype<CommandSent>(), stateActor.Retype<ControlClient[]>(), stopper);
        }

        /// <summary>
        /// Single-case union holding a curried monitor factory. Given an IActorRefFactory and then
        /// a receiver for change lists, the function returns the reference that accepts CommandSent
        /// messages together with the monitor's DaemonType. The constructor is internal, so values
        /// are made by wrapMonitors through NewMonitorsWrapper.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
        public sealed class MonitorsWrapper
        {
            /// <summary>
            /// Curried function: the factory is applied first and the receiver second.
            /// MakeMonitorFunc supplies the first argument from the actor context, and ReceiverFunc
            /// carries the rest.
            /// </summary>
            internal readonly FSharpFunc<IActorRefFactory, FSharpFunc<IActorRef<FSharpList<M.Change>>, Tuple<IActorRef<CommandSent>, DaemonType>>> item;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(MonitorsWrapper))]
            internal MonitorsWrapper(FSharpFunc<IActorRefFactory, FSharpFunc<IActorRef<FSharpList<M.Change>>, Tuple<IActorRef<CommandSent>, DaemonType>>> item)
            {
                this.item = item;
            }

            /// <summary>
            /// Read-only view of item, for code that unpacks the single union case.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            internal FSharpFunc<IActorRefFactory, FSharpFunc<IActorRef<FSharpList<M.Change>>, Tuple<IActorRef<CommandSent>, DaemonType>>> Item => item;
            /// <summary>
            /// Stores the function without calling it, so building a wrapper starts no actors.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            internal static MonitorsWrapper NewMonitorsWrapper(FSharpFunc<IActorRefFactory, FSharpFunc<IActorRef<FSharpList<M.Change>>, Tuple<IActorRef<CommandSent>, DaemonType>>> item)
            {
                return new MonitorsWrapper(item);
            }

            /// <summary>
            /// Only one case exists, so the tag is fixed at 0.
            /// </summary>
            internal int Tag => 0;
            /// <summary>
            /// Text shown by the debugger through the DebuggerDisplay attribute; ToString below
            /// uses the plain %+A form, which includes field names.
            /// </summary>
            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MonitorsWrapper, string>>(new PrintfFormat<FSharpFunc<MonitorsWrapper, string>, Unit, string, string>("%+0.8A")).Invoke(this);
            }

            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<MonitorsWrapper, string>>(new PrintfFormat<FSharpFunc<MonitorsWrapper, string>, Unit, string, string>("%+A")).Invoke(this);
            }
        }

        /// <summary>
        /// Two-argument function object. Deriving from OptimizedClosures.FSharpFunc lets callers
        /// pass both arguments at once through Invoke(parent, receiver), while the curried
        /// one-at-a-time form that MonitorsWrapper's field type expects still works.
        /// </summary>
        [Serializable]
        internal sealed class WrapMonitorsFunc<workflowResult, state, info> : OptimizedClosures.FSharpFunc<IActorRefFactory, IActorRef<FSharpList<M.Change>>, Tuple<IActorRef<CommandSent>, DaemonType>>
        {
            /// <summary>
            /// The monitor set captured at wrap time; its daemon value is returned unchanged with
            /// every call.
            /// </summary>
            public Monitors.ub<workflowResult, state, info> monitors;

            internal WrapMonitorsFunc(Monitors.ub<workflowResult, state, info> monitors)
            {
                this.monitors = monitors;
            }

            /// <summary>
            /// Calls DaemonTracking.start with "inst", the captured monitors, parent and receiver,
            /// then pairs the returned command reference with monitors.daemon. Nothing is cached,
            /// so each call starts tracking again.
            /// </summary>
            public override Tuple<IActorRef<CommandSent>, DaemonType> Invoke(IActorRefFactory parent, IActorRef<FSharpList<M.Change>> receiver)
            {
                return new Tuple<IActorRef<CommandSent>, DaemonType>(DaemonTracking.start<workflowResult, state, info>("inst", monitors, parent, receiver), monitors.daemon);
            }
        }

        /// <summary>
        /// Record passed to stateRecv that pairs a list of M.Change values with an IState. Equality
        /// and hashing are structural over both fields.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class StateUpdate : IEquatable<StateUpdate>, IStructuralEquatable
        {
            /// <summary>
            /// Backing fields for the record, set only by the constructor and read through the
            /// changes and state properties.
            /// </summary>
            internal FSharpList<M.Change> _changes;
            internal IState _state;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public FSharpList<M.Change> changes => this._changes;
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public IState state => this._state;

            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(StateUpdate))]
            public StateUpdate(FSharpList<M.Change> changes, IState state)
            {
                this._changes = changes;
                this._state = state;
            }
            /// <summary>
            /// Prints the record with field names through %+A.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StateUpdate, string>>(new PrintfFormat<FSharpFunc<StateUpdate, string>, Unit, string, string>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Folds the fields into num with num = -1640531527 + fieldHash + ((num &lt;&lt; 6) +
            /// (num &gt;&gt; 2)), taking state first and changes second. With num starting at 0,
            /// the first step gives -1640531527 + hash(state). That value is then shifted and mixed
            /// into the second step, so swapping the two fields' values changes the result.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    num = -1640531527 + LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<IState>(comp, this.state) + ((num << 6) + (num >> 2));
                    num = -1640531527 + this.changes.GetHashCode(comp) + ((num << 6) + (num >> 2));
                    return num;
                }
                return 0;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer, so this hash agrees with the structural Equals
            /// overloads below.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Compares changes first and compares state only when the lists are equal, both
            /// through comp. Two nulls are equal, and a null against a value is not.
            /// </summary>
            public bool Equals(StateUpdate obj, IEqualityComparer comp)
            {
                if (this != null)
                    if (obj != null)
                    {
                        FSharpList<M.Change> a = this.changes;
                        FSharpList<M.Change> b = obj.changes;
                        if (a.Equals((object)b, comp) != false)
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<IState>(comp, this.state, obj.state);
                        }
                        return false;
                    }
                    else
                        return false;
                return !(obj != null);
            }

            /// <summary>
            /// Same order of checks as the comparer overload, but both fields use F# ER equality,
            /// under which NaN values count as equal to themselves.
            /// </summary>
            public bool Equals(StateUpdate obj)
            {
                if (this != null)
                    if (obj != null)
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<M.Change>>(this.changes, obj.changes))
                        {
                            return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<IState>(this.state, obj.state);
                        }
                        return false;
                    }
                    else
                        return false;
                return !(obj != null);
            }

            /// <summary>
            /// Any object that is not a StateUpdate, including null, is unequal, so the typed
            /// overload only ever sees a StateUpdate.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                StateUpdate a = obj as StateUpdate;
                if (a != null)
                {
                    return this.Equals(a, comp);
                }
                return false;
            }
            /// <summary>
            /// Same type check as above, then the typed overload that uses ER equality.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                StateUpdate a = obj as StateUpdate;
                if (a != null)
                {
                    return this.Equals(a);
                }
                return false;
            }
        }

        /// <summary>
        /// Message type with a single value; the third reference that start returns accepts it. All
        /// instances compare equal, hash to 0 and order as 0 against each other, so any Stop
        /// matches any other.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class  Stop : IEquatable<Stop>, IStructuralEquatable, IComparable<Stop>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// The one shared value. The constructor is internal, so code outside the assembly
            /// sends Stop.Instance.
            /// </summary>
            public static Stop Instance
            {
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                get
                {
                    return _unique_Stop;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal static readonly Stop _unique_Stop = new StateActor.Stop();


            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Stop))]
            internal Stop()
            {
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag => 0;


            internal object __DebugDisplay()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Stop, string>>(new PrintfFormat<FSharpFunc<Stop, string>, Unit, string, string>("%+0.8A")).Invoke(this);
            }
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Stop, string>>(new PrintfFormat<FSharpFunc<Stop, string>, Unit, string, string>("%+A")).Invoke(this);
            }
            /// <summary>
            /// Any two non-null Stops compare as 0. A non-null value sorts after null (1), and null
            /// sorts before a value (-1).
            /// </summary>
            public int CompareTo(Stop obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        return 0;
                    }
                    return 1;
                }
                else
                {
                    if (obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Casts obj to Stop, so an argument of another type throws InvalidCastException
            /// instead of producing a result.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((Stop)obj);
            }

            /// <summary>
            /// comp is not used, because Stop has no fields to compare. The null rules match
            /// CompareTo(Stop).
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                Stop other = (Stop)obj;
                if (this != null)
                {
                    if ((Stop)obj != null)
                    {
                        return 0;
                    }
                    return 1;
                }
                else
                {
                    if ((Stop)obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
            }

            /// <summary>
            /// Always 0, which is consistent with every Stop being equal to every other.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this != null)
                {
                    return 0;
                }
                return 0;
            }

            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Equal whenever obj is also a non-null Stop; comp has nothing to compare.
            /// </summary>
            public bool Equals(Stop obj, IEqualityComparer comp)
            {
                if (this != null)
                    return obj != null;
                return !(obj != null);
            }
            /// <summary>
            /// Non-Stop objects and null give false before the typed overload runs.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                Stop b = this;
                Stop a = obj as Stop;
                if (a != null)
                {
                    return b.Equals(a, comp);
                }
                return false;
            }
            /// <summary>
            /// Same rule as the comparer overload: any two non-null Stops are equal.
            /// </summary>
            public bool Equals(Stop obj)
            {
                if (this != null)
                    return obj != null;
                else
                    return !(obj != null);
            }
            /// <summary>
            /// Used by hash-based collections together with GetHashCode(), which always yields 0
            /// for a Stop.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                Stop a = obj as Stop;
                if (a != null)
                {
                    return this.Equals(a);
                }
                return false;
            }
        }


        /// <summary>
        /// One-argument wrapper that forwards its argument to clo1 and returns its result
        /// unchanged. MakeMonitorFunc uses it to hand back the remaining half of a curried monitor
        /// factory.
        /// </summary>
        [Serializable]
        internal sealed class ReceiverFunc : FSharpFunc<IActorRef<FSharpList<M.Change>>, Tuple<IActorRef<CommandSent>, DaemonType>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<IActorRef<FSharpList<M.Change>>, Tuple<IActorRef<CommandSent>, DaemonType>> clo1;

            internal ReceiverFunc(FSharpFunc<IActorRef<FSharpList<M.Change>>, Tuple<IActorRef<CommandSent>, DaemonType>> clo1)
            {
                this.clo1 = clo1;
            }

            public override Tuple<IActorRef<CommandSent>, DaemonType> Invoke(IActorRef<FSharpList<M.Change>> arg10)
            {
                return this.clo1.Invoke(arg10);
            }
        }

        /// <summary>
        /// Adapts a MonitorsWrapper's factory-first function so that it takes the actor's
        /// Eventsourced context instead of a separate factory.
        /// </summary>
        [Serializable]
        internal sealed class MakeMonitorFunc : FSharpFunc<Eventsourced<object>, FSharpFunc<IActorRef<FSharpList<M.Change>>, Tuple<IActorRef<CommandSent>, DaemonType>>>
        {
            public FSharpFunc<IActorRefFactory, FSharpFunc<IActorRef<FSharpList<M.Change>>, Tuple<IActorRef<CommandSent>, DaemonType>>> make;

            internal MakeMonitorFunc(FSharpFunc<IActorRefFactory, FSharpFunc<IActorRef<FSharpList<M.Change>>, Tuple<IActorRef<CommandSent>, DaemonType>>> make)
            {
                this.make = make;
            }

            /// <summary>
            /// The context is cast to IActorRefFactory and passed as the factory, so whatever the
            /// monitor spawns is created through this actor's context. The partial result still
            /// needs the change receiver, which the caller supplies to the returned ReceiverFunc.
            /// </summary>
            public override FSharpFunc<IActorRef<FSharpList<M.Change>>, Tuple<IActorRef<CommandSent>, DaemonType>> Invoke(Eventsourced<object> arg00)
            {
                FSharpFunc<IActorRef<FSharpList<M.Change>>, Tuple<IActorRef<CommandSent>, DaemonType>> clo = this.make.Invoke((IActorRefFactory)arg00);
                return new ReceiverFunc(clo);
            }
        }

        [Serializable]
        internal sealed partial class SendToActorFunc : FSharpFunc<IActorRef<object>, Effect<object>>
        {
            /// <summary>
            /// The command this function carries. The function is applied to an
            /// IActorRef&lt;object&gt; and yields an Effect.
            /// </summary>
            public CommandSent sent;

            internal SendToActorFunc(CommandSent sent)
            {
                this.sent = sent;
            }
        }

        /// <summary>
        /// Unit-taking function that calls created with the four values it captured. Invoking it
        /// re-enters the created loop with the same receiver, context, actor list and state.
        /// </summary>
        [Serializable]
        internal sealed class CreatedFunc : FSharpFunc<Unit, Effect<object>>
        {
            public IActorRef<StateUpdate> stateRecv;
            public Eventsourced<object> ctx;
            /// <summary>
            /// Immutable F# list of untyped actor references, passed unchanged into created when
            /// Invoke runs.
            /// </summary>
            public FSharpList<IActorRef<object>> actors;
            public IState state;

            internal CreatedFunc(IActorRef<StateUpdate> stateRecv, Eventsourced<object> ctx, FSharpList<IActorRef<object>> actors, IState state)
            {
                this.stateRecv = stateRecv;
                this.ctx = ctx;
                this.actors = actors;
                this.state = state;
            }

            public override Effect<object> Invoke(Unit unitVar)
            {
                return StateActor.created(this.stateRecv, this.ctx, this.actors, this.state);
            }
        }

        [Serializable]
        internal sealed partial class CreatedReceiveFunc : FSharpFunc<object, Effect<object>>
        {
            /// <summary>
            /// Receive function of the created loop. It holds the same four values created was
            /// called with, so the handler for the next message can read the current state, use the
            /// context and reach stateRecv.
            /// </summary>
            public IActorRef<StateUpdate> stateRecv;
            public Eventsourced<object> ctx;
            public FSharpList<IActorRef<object>> actors;
            public IState state;

            internal CreatedReceiveFunc(IActorRef<StateUpdate> stateRecv, Eventsourced<object> ctx, FSharpList<IActorRef<object>> actors, IState state)
            {
                this.stateRecv = stateRecv;
                this.ctx = ctx;
                this.actors = actors;
                this.state = state;
            }
        }

        [Serializable]
        internal sealed partial class ActiveReceiveFunc : FSharpFunc<object, Effect<object>>
        {
            /// <summary>
            /// Receive function of the active loop, holding the same four values as its created
            /// counterpart.
            /// </summary>
            public IActorRef<StateUpdate> stateRecv;
            public Eventsourced<object> ctx;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpList<IActorRef<object>> actors;
            public IState state;

            internal ActiveReceiveFunc(IActorRef<StateUpdate> stateRecv, Eventsourced<object> ctx, FSharpList<IActorRef<object>> actors, IState state)
            {
                this.stateRecv = stateRecv;
                this.ctx = ctx;
                this.actors = actors;
                this.state = state;
            }
        }

        [Serializable]
        internal sealed partial class StartFunc : FSharpFunc<Eventsourced<object>, Effect<object>>
        {
            /// <summary>
            /// Values the start behaviour closes over: the initial IState, the list of wrapped
            /// monitors and the receiver for StateUpdate messages.
            /// </summary>
            public IState startState;
            public FSharpList<StateActor.MonitorsWrapper> monitors;
            public IActorRef<StateUpdate> stateRecv;

            internal StartFunc(IState startState, FSharpList<StateActor.MonitorsWrapper> monitors, IActorRef<StateUpdate> stateRecv)
            {
                this.startState = startState;
                this.monitors = monitors;
                this.stateRecv = stateRecv;
            }
        }

        /// <summary>
        /// Module holding the Event union. AutoOpen makes its members usable inside StateActor
        /// without qualifying them with PrivatePer.
        /// </summary>
        [AutoOpen]
        [CompilationMapping(SourceConstructFlags.Module)]
        internal static class PrivatePer
        {
            /// <summary>
            /// Two-case union. StopEvent is a shared case with no data and tag 0, and
            /// StateChangeEvent carries a list of M.Change and has tag 1. Tags decide the order, so
            /// any StopEvent sorts before any StateChangeEvent, and two StateChangeEvents order by
            /// their change lists.
            /// </summary>
            [Serializable]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [CompilationMapping(SourceConstructFlags.SumType | SourceConstructFlags.NonPublicRepresentation)]
            internal abstract class Event : IEquatable<Event>, IStructuralEquatable, IComparable<Event>, IComparable, IStructuralComparable
            {
                /// <summary>
                /// Case class for StopEvent. Only the single _unique_StopEvent instance is created
                /// here, and it is reached through the StopEvent property.
                /// </summary>
                [SpecialName]
                [Serializable]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                [DebuggerTypeProxy(typeof(StopEventProxy))]
                internal class _StopEvent : Event
                {
                    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
                    internal _StopEvent()
                    {
                    }
                }

                /// <summary>
                /// Debugger view for StopEvent; the case has no fields to show.
                /// </summary>
                [SpecialName]
                internal class StopEventProxy
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal _StopEvent _obj;
                    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
                    public StopEventProxy(_StopEvent obj)
                    {
                        this._obj = obj;
                    }
                }

                /// <summary>
                /// Shared StopEvent value. IsStopEvent tests the runtime type, so it is true for
                /// any _StopEvent instance, not only this one.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static readonly Event _unique_StopEvent = new StateActor.PrivatePer.Event._StopEvent();

                [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
                internal Event()
                {
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal static Event StopEvent

                {
                    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                    get => _unique_StopEvent;
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool IsStopEvent => this is Event._StopEvent;

                /// <summary>
                /// Creates a new StateChangeEvent on every call and stores the list as given.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                internal static Event NewStateChangeEvent(FSharpList<M.Change> item)
                {
                    return new Event.StateChangeEvent(item);
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal bool IsStateChangeEvent => this is Event.StateChangeEvent;

                /// <summary>
                /// Case class for StateChangeEvent. Its item field is readonly, so the change list
                /// cannot be replaced after construction.
                /// </summary>
                [SpecialName]
                [Serializable]
                [DebuggerDisplay("{__DebugDisplay(),nq}")]
                [DebuggerTypeProxy(typeof(StateChangeEventProxy))]
                internal class StateChangeEvent : Event
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal readonly FSharpList<M.Change> item;
                    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]
                    internal StateChangeEvent(FSharpList<M.Change> item)
                    {
                        this.item = item;
                    }
                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                    internal FSharpList<M.Change> Item => item;
                }

                /// <summary>
                /// Debugger view that exposes the change list as Item.
                /// </summary>
                [SpecialName]
                internal class StateChangeEventProxy
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    internal StateChangeEvent _obj;
                    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Event))]

                    public StateChangeEventProxy(StateChangeEvent obj)
                    {
                        this._obj = obj;
                    }

                    [CompilationMapping(SourceConstructFlags.Field, 1, 0)]

                    public FSharpList<M.Change> Item => this._obj.item;
                }

                /// <summary>
                /// 1 for StateChangeEvent and 0 for anything else, which here is StopEvent.
                /// CompareTo, Equals and GetHashCode compute the same numbers inline.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal int Tag
                {
                    get
                    {
                        int a;
                        if (this is StateActor.PrivatePer.Event.StateChangeEvent)
                        {
                            a = 1;
                        }
                        else
                        {
                            a = 0;
                        }
                        return a;
                    }
                }
                [SpecialName]
                internal object __DebugDisplay()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StateActor.PrivatePer.Event, string>>(new PrintfFormat<FSharpFunc<StateActor.PrivatePer.Event, string>, Unit, string, string>("%+0.8A")).Invoke(this);
                }
                public override string ToString()
                {
                    return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<StateActor.PrivatePer.Event, string>>(new PrintfFormat<FSharpFunc<StateActor.PrivatePer.Event, string>, Unit, string, string>("%+A")).Invoke(this);
                }
                /// <summary>
                /// Orders by tag first, then by content. For example, StopEvent against
                /// StateChangeEvent gives a = 0 and c = 1, so the result is 0 - 1 = -1. Two
                /// StateChangeEvents compare their lists with F#'s generic comparer, and two
                /// StopEvents return 0. Null sorts before any event.
                /// </summary>
                public int CompareTo(Event obj)
                {
                    if (this != null)
                    {
                        if (obj != null)
                        {
                            int a;
                            Event thisEvent = this;
                            int r;
                            if (thisEvent is Event.StateChangeEvent)
                            {
                                r = 1;
                            }
                            else
                            {
                                r = 0;
                            }
                            a = r;
                            int c;
                            Event otherEvent = obj;
                            int s;
                            if (otherEvent is Event.StateChangeEvent)
                            {
                                s = 1;
                            }
                            else
                            {
                                s = 0;
                            }
                            c = s;
                            if (a == c)
                            {
                                if (this is Event.StateChangeEvent)
                                {
                                    Event.StateChangeEvent x_StateChangeEvent = (Event.StateChangeEvent)this;
                                    Event.StateChangeEvent y_StateChangeEvent = (Event.StateChangeEvent)obj;
                                    IComparer comparer2 = LanguagePrimitives.GenericComparer;
                                    FSharpList<M.Change> item = x_StateChangeEvent.item;
                                    FSharpList<M.Change> item2 = y_StateChangeEvent.item;
                                    // F# lists compare element by element; when one list is a
                                    // prefix of the other, the shorter list sorts first.
                                    return item.CompareTo((object)item2, comparer2);
                                }
                                return 0;
                            }
                            else
                            {
                                return a - c;
                            }
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    if (obj != null)
                    {
                        return -1;
                    }
                    return 0;
                }
                /// <summary>
                /// Casts obj to Event, so an argument of another type throws InvalidCastException.
                /// </summary>
                public int CompareTo(object obj)
                {
                    return this.CompareTo((Event)obj);
                }
                /// <summary>
                /// Same ordering as CompareTo(Event), except that the change lists are compared
                /// with the caller's comp instead of the generic comparer.
                /// </summary>
                public int CompareTo(object obj, IComparer comp)
                {
                    Event other = (Event)obj;
                    if (this != null)
                    {
                        if ((StateActor.PrivatePer.Event)obj != null)
                        {
                            int a;
                            Event thisEvent = this;
                            int r;
                            if (thisEvent is Event.StateChangeEvent)
                            {
                                r = 1;
                            }
                            else
                            {
                                r = 0;
                            }
                            a = r;
                            int c;
                            Event otherEvent = (StateActor.PrivatePer.Event)obj;
                            int s;
                            if (otherEvent is Event.StateChangeEvent)
                            {
                                s = 1;
                            }
                            else
                            {
                                s = 0;
                            }
                            c = s;
                            if (a == c)
                            {
                                if (this is Event.StateChangeEvent)
                                {
                                    Event.StateChangeEvent x_StateChangeEvent = (Event.StateChangeEvent)this;
                                    Event.StateChangeEvent y_StateChangeEvent = (Event.StateChangeEvent)obj;
                                    FSharpList<M.Change> item = x_StateChangeEvent.item;
                                    FSharpList<M.Change> item2 = y_StateChangeEvent.item;
                                    return item.CompareTo((object)item2, comp);
                                }
                                return 0;
                            }
                            else
                            {
                                return a - c;
                            }
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        if ((StateActor.PrivatePer.Event)obj != null)
                        {
                            return -1;
                        }
                        return 0;
                    }
                }
                /// <summary>
                /// For a StateChangeEvent, num starts at 1, its tag, so the result is -1640531527 +
                /// hash(list) + ((1 &lt;&lt; 6) + (1 &gt;&gt; 2)), which is -1640531527 +
                /// hash(list) + 64. Any StopEvent takes the later path.
                /// </summary>
                public int GetHashCode(IEqualityComparer comp)
                {
                    if (this != null)
                    {
                        int num = 0;
                        if (this is Event.StateChangeEvent)
                        {
                            Event.StateChangeEvent _StateChangeEvent = (Event.StateChangeEvent)this;
                            num = 1;
                            num = -1640531527 + (_StateChangeEvent.item.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                            return num;
                        }
                        // Reached only for StopEvent, so this always yields 0 and every StopEvent
                        // hashes alike.
                        Event source = this;
                        return (source is Event.StateChangeEvent) ? 1 : 0;
                    }
                    return 0;
                }

                public sealed override int GetHashCode()
                {
                    return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
                }

                /// <summary>
                /// Events with different tags are never equal. Two StopEvents are always equal, and
                /// two StateChangeEvents are equal when their lists are equal under comp.
                /// </summary>
                internal bool Equals(Event obj, IEqualityComparer comp)
                {
                    if (this != null)
                        if (obj != null)
                        {
                            int a;
                            Event thisEvent = this;
                            int o;
                            if (thisEvent is Event.StateChangeEvent)
                            {
                                o = 1;
                            }
                            else
                            {
                                o = 0;
                            }
                            a = o;
                            int c;
                            Event otherEvent = obj;
                            int r;
                            if (otherEvent is Event.StateChangeEvent)
                            {
                                r = 1;
                            }
                            else
                            {
                                r = 0;
                            }
                            c = r;
                            if (a == c)
                            {
                                if (this is Event.StateChangeEvent)
                                {
                                    Event.StateChangeEvent x_StateChangeEvent = (Event.StateChangeEvent)this;
                                    Event.StateChangeEvent y_StateChangeEvent = (Event.StateChangeEvent)obj;
                                    FSharpList<M.Change> item = x_StateChangeEvent.item;
                                    FSharpList<M.Change> item2 = y_StateChangeEvent.item;
                                    return item.Equals((object)item2, comp);
                                }
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                            return false;
                    return !(obj != null);
                }
                /// <summary>
                /// Non-Event objects and null give false before the typed overload runs.
                /// </summary>
                public bool Equals(object obj, IEqualityComparer comp)
                {
                    Event b = this;
                    Event a = obj as Event;
                    if (a != null)
                    {
                        return b.Equals(a, comp);
                    }
                    return false;
                }

                /// <summary>
                /// Same rules as the comparer overload, but the lists are compared with F# ER
                /// equality instead of a caller-supplied comparer.
                /// </summary>
                public bool Equals(Event obj)
                {
                    if (this != null)
                        if (obj != null)
                        {
                            int a;
                            Event thisEvent = this;
                            int i;
                            if (thisEvent is Event.StateChangeEvent)
                            {
                                i = 1;
                            }
                            else
                            {
                                i = 0;
                            }
                            a = i;
                            int c;
                            Event otherEvent = obj;
                            int n;
                            if (otherEvent is Event.StateChangeEvent)
                            {
                                n = 1;
                            }
                            else
                            {
                                n = 0;
                            }
                            c = n;
                            if (a == c)
                            {
                                if (this is Event.StateChangeEvent)
                                {
                                    Event.StateChangeEvent x_StateChangeEvent = (Event.StateChangeEvent)this;
                                    Event.StateChangeEvent y_StateChangeEvent = (Event.StateChangeEvent)obj;
                                    return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<M.Change>>(x_StateChangeEvent.item, y_StateChangeEvent.item);
                                }
                                return true;
                            }
                            return false;
                        }
                        return false;
                    return !(obj != null);
                }
                /// <summary>
                /// Used by hash-based collections together with GetHashCode(), which relies on the
                /// generic equality comparer, so equal events also share a hash.
                /// </summary>
                public sealed override bool Equals(object obj)
                {
                    StateActor.PrivatePer.Event a = obj as StateActor.PrivatePer.Event;
                    if (a != null)
                    {
                        return this.Equals(a);
                    }
                    return false;
                }
            }

        }
    }
}
